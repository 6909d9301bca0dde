namespace Verifier.Settings {
    public partial class OptionsViewControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hier werden alle verwendeten Ressourcen bereinigt.
        ///	</summary>
        ///	<param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen; sonst false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode
        /// OptionsViewControl.InitializeComponent() darf nicht mit dem Code-Editor bearbeitet werden.
        /// </summary>
        private void InitializeComponent() {
            this.checkShowOutputWindows = new System.Windows.Forms.CheckBox();
            this.checkShowDetailedParameterSpecification = new System.Windows.Forms.CheckBox();
            this.checkSuppressActivatingReceivedDocuments = new System.Windows.Forms.CheckBox();
            this.labelDefaultMultiIndividualView = new System.Windows.Forms.Label();
            this.comboDefaultMultiIndividualView = new System.Windows.Forms.ComboBox();
            this.labelDefaultSingleView = new System.Windows.Forms.Label();
            this.comboDefaultSingleView = new System.Windows.Forms.ComboBox();
            this.checkShowAccuratePrecision = new System.Windows.Forms.CheckBox();
            this.checkSingleModeActive = new System.Windows.Forms.CheckBox();
            this.checkShowLightWindows = new System.Windows.Forms.CheckBox();
            this.textHomePage = new System.Windows.Forms.TextBox();
            this.checkShowCompanyHomePage = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkShowOutputWindows
            // 
            this.checkShowOutputWindows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkShowOutputWindows.Location = new System.Drawing.Point(328, 157);
            this.checkShowOutputWindows.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkShowOutputWindows.Name = "checkShowOutputWindows";
            this.checkShowOutputWindows.Size = new System.Drawing.Size(273, 28);
            this.checkShowOutputWindows.TabIndex = 11;
            this.checkShowOutputWindows.Text = "Show output windows";
            this.checkShowOutputWindows.UseVisualStyleBackColor = true;
            // 
            // checkShowDetailedParameterSpecification
            // 
            this.checkShowDetailedParameterSpecification.Location = new System.Drawing.Point(4, 4);
            this.checkShowDetailedParameterSpecification.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkShowDetailedParameterSpecification.Name = "checkShowDetailedParameterSpecification";
            this.checkShowDetailedParameterSpecification.Size = new System.Drawing.Size(783, 28);
            this.checkShowDetailedParameterSpecification.TabIndex = 0;
            this.checkShowDetailedParameterSpecification.Text = "Show detailed configuration dialog for parameter specification.";
            this.checkShowDetailedParameterSpecification.UseVisualStyleBackColor = true;
            // 
            // checkSuppressActivatingReceivedDocuments
            // 
            this.checkSuppressActivatingReceivedDocuments.Location = new System.Drawing.Point(4, 33);
            this.checkSuppressActivatingReceivedDocuments.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkSuppressActivatingReceivedDocuments.Name = "checkSuppressActivatingReceivedDocuments";
            this.checkSuppressActivatingReceivedDocuments.Size = new System.Drawing.Size(783, 28);
            this.checkSuppressActivatingReceivedDocuments.TabIndex = 1;
            this.checkSuppressActivatingReceivedDocuments.Text = "Suppress activating received documents. Opened documents are always activated.";
            this.checkSuppressActivatingReceivedDocuments.UseVisualStyleBackColor = true;
            // 
            // labelDefaultMultiIndividualView
            // 
            this.labelDefaultMultiIndividualView.Location = new System.Drawing.Point(173, 101);
            this.labelDefaultMultiIndividualView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelDefaultMultiIndividualView.Name = "labelDefaultMultiIndividualView";
            this.labelDefaultMultiIndividualView.Size = new System.Drawing.Size(613, 28);
            this.labelDefaultMultiIndividualView.TabIndex = 5;
            this.labelDefaultMultiIndividualView.Text = "View of single measurements for multiple measurements.";
            // 
            // comboDefaultMultiIndividualView
            // 
            this.comboDefaultMultiIndividualView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDefaultMultiIndividualView.FormattingEnabled = true;
            this.comboDefaultMultiIndividualView.Location = new System.Drawing.Point(4, 97);
            this.comboDefaultMultiIndividualView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboDefaultMultiIndividualView.Name = "comboDefaultMultiIndividualView";
            this.comboDefaultMultiIndividualView.Size = new System.Drawing.Size(160, 24);
            this.comboDefaultMultiIndividualView.TabIndex = 4;
            // 
            // labelDefaultSingleView
            // 
            this.labelDefaultSingleView.Location = new System.Drawing.Point(173, 68);
            this.labelDefaultSingleView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelDefaultSingleView.Name = "labelDefaultSingleView";
            this.labelDefaultSingleView.Size = new System.Drawing.Size(495, 28);
            this.labelDefaultSingleView.TabIndex = 3;
            this.labelDefaultSingleView.Text = "View of single measurements.";
            // 
            // comboDefaultSingleView
            // 
            this.comboDefaultSingleView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDefaultSingleView.FormattingEnabled = true;
            this.comboDefaultSingleView.Location = new System.Drawing.Point(4, 64);
            this.comboDefaultSingleView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboDefaultSingleView.Name = "comboDefaultSingleView";
            this.comboDefaultSingleView.Size = new System.Drawing.Size(160, 24);
            this.comboDefaultSingleView.TabIndex = 2;
            // 
            // checkShowAccuratePrecision
            // 
            this.checkShowAccuratePrecision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkShowAccuratePrecision.Location = new System.Drawing.Point(328, 128);
            this.checkShowAccuratePrecision.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkShowAccuratePrecision.Name = "checkShowAccuratePrecision";
            this.checkShowAccuratePrecision.Size = new System.Drawing.Size(273, 28);
            this.checkShowAccuratePrecision.TabIndex = 10;
            this.checkShowAccuratePrecision.Text = "Show accurate precision";
            this.checkShowAccuratePrecision.UseVisualStyleBackColor = true;
            // 
            // checkSingleModeActive
            // 
            this.checkSingleModeActive.Location = new System.Drawing.Point(4, 128);
            this.checkSingleModeActive.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkSingleModeActive.Name = "checkSingleModeActive";
            this.checkSingleModeActive.Size = new System.Drawing.Size(320, 28);
            this.checkSingleModeActive.TabIndex = 8;
            this.checkSingleModeActive.Text = "Single Mode Enable";
            this.checkSingleModeActive.UseVisualStyleBackColor = true;
            // 
            // checkShowLightWindows
            // 
            this.checkShowLightWindows.Checked = true;
            this.checkShowLightWindows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowLightWindows.Location = new System.Drawing.Point(4, 157);
            this.checkShowLightWindows.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkShowLightWindows.Name = "checkShowLightWindows";
            this.checkShowLightWindows.Size = new System.Drawing.Size(316, 28);
            this.checkShowLightWindows.TabIndex = 9;
            this.checkShowLightWindows.Text = "Show light windows";
            this.checkShowLightWindows.UseVisualStyleBackColor = true;
            this.checkShowLightWindows.Visible = false;
            // 
            // textHomePage
            // 
            this.textHomePage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textHomePage.Location = new System.Drawing.Point(27, 221);
            this.textHomePage.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.textHomePage.Name = "textHomePage";
            this.textHomePage.Size = new System.Drawing.Size(575, 22);
            this.textHomePage.TabIndex = 13;
            this.textHomePage.Visible = false;
            // 
            // checkShowCompanyHomePage
            // 
            this.checkShowCompanyHomePage.Location = new System.Drawing.Point(4, 189);
            this.checkShowCompanyHomePage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkShowCompanyHomePage.Name = "checkShowCompanyHomePage";
            this.checkShowCompanyHomePage.Size = new System.Drawing.Size(597, 28);
            this.checkShowCompanyHomePage.TabIndex = 12;
            this.checkShowCompanyHomePage.Text = "Show company home page in department.";
            this.checkShowCompanyHomePage.UseVisualStyleBackColor = true;
            this.checkShowCompanyHomePage.Visible = false;
            // 
            // OptionsViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textHomePage);
            this.Controls.Add(this.checkShowCompanyHomePage);
            this.Controls.Add(this.checkSingleModeActive);
            this.Controls.Add(this.comboDefaultSingleView);
            this.Controls.Add(this.labelDefaultSingleView);
            this.Controls.Add(this.comboDefaultMultiIndividualView);
            this.Controls.Add(this.labelDefaultMultiIndividualView);
            this.Controls.Add(this.checkSuppressActivatingReceivedDocuments);
            this.Controls.Add(this.checkShowDetailedParameterSpecification);
            this.Controls.Add(this.checkShowAccuratePrecision);
            this.Controls.Add(this.checkShowOutputWindows);
            this.Controls.Add(this.checkShowLightWindows);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "OptionsViewControl";
            this.Size = new System.Drawing.Size(620, 296);
            this.Load += new System.EventHandler(this.OptionsViewControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.CheckBox checkShowOutputWindows;
        private System.Windows.Forms.CheckBox checkShowDetailedParameterSpecification;
        private System.Windows.Forms.CheckBox checkSuppressActivatingReceivedDocuments;
        private System.Windows.Forms.Label labelDefaultMultiIndividualView;
        private System.Windows.Forms.ComboBox comboDefaultMultiIndividualView;
        private System.Windows.Forms.Label labelDefaultSingleView;
        private System.Windows.Forms.ComboBox comboDefaultSingleView;
        private System.Windows.Forms.CheckBox checkShowAccuratePrecision;
        private System.Windows.Forms.CheckBox checkSingleModeActive;
        private System.Windows.Forms.CheckBox checkShowLightWindows;
        private System.Windows.Forms.TextBox textHomePage;
        private System.Windows.Forms.CheckBox checkShowCompanyHomePage;
    }
}
