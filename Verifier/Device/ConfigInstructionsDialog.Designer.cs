namespace Verifier.Device
{
    partial class ConfigInstructionsDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton radioFilenameAsJob;
        private System.Windows.Forms.CheckBox checkDirectToFilename;
        private System.Windows.Forms.RadioButton radioDirectToDirectory;
        private System.Windows.Forms.RadioButton radioDirectToFilename;
        private System.Windows.Forms.TextBox textUseFilename;
        private System.Windows.Forms.TextBox textUseDirectory;
        private System.Windows.Forms.RadioButton radioDirectoryAsJob;
        private System.Windows.Forms.Button buttonBrowseDirectory;
        private System.Windows.Forms.Panel panelDirectToDirectory;
        private System.Windows.Forms.Panel panelDirectToFilename;
        private System.Windows.Forms.CheckBox checkDirectToDirectory;
        private System.Windows.Forms.CheckBox checkShowPreInstruction;
        private System.Windows.Forms.Panel panelPreInstruction;
        private System.Windows.Forms.TextBox textPreInstructionCaption;
        private System.Windows.Forms.CheckBox checkShowPostInstruction;
        private System.Windows.Forms.Panel panelPostInstruction;
        private System.Windows.Forms.TextBox textPostInstructionText;
        private System.Windows.Forms.Label labelPreInstructionText;
        private System.Windows.Forms.Label labelPreInstructionCaption;
        private System.Windows.Forms.TextBox textPreInstructionText;
        private System.Windows.Forms.Label labelPostInstructionText;
        private System.Windows.Forms.Label labelPostInstructionCaption;
        private System.Windows.Forms.TextBox textPostInstructionCaption;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.radioFilenameAsJob = new System.Windows.Forms.RadioButton();
            this.checkDirectToFilename = new System.Windows.Forms.CheckBox();
            this.textUseFilename = new System.Windows.Forms.TextBox();
            this.radioDirectToFilename = new System.Windows.Forms.RadioButton();
            this.radioDirectToDirectory = new System.Windows.Forms.RadioButton();
            this.radioDirectoryAsJob = new System.Windows.Forms.RadioButton();
            this.textUseDirectory = new System.Windows.Forms.TextBox();
            this.buttonBrowseDirectory = new System.Windows.Forms.Button();
            this.panelDirectToDirectory = new System.Windows.Forms.Panel();
            this.panelDirectToFilename = new System.Windows.Forms.Panel();
            this.checkDirectToDirectory = new System.Windows.Forms.CheckBox();
            this.checkShowPreInstruction = new System.Windows.Forms.CheckBox();
            this.panelPreInstruction = new System.Windows.Forms.Panel();
            this.labelPreInstructionText = new System.Windows.Forms.Label();
            this.labelPreInstructionCaption = new System.Windows.Forms.Label();
            this.textPreInstructionText = new System.Windows.Forms.TextBox();
            this.textPreInstructionCaption = new System.Windows.Forms.TextBox();
            this.checkShowPostInstruction = new System.Windows.Forms.CheckBox();
            this.panelPostInstruction = new System.Windows.Forms.Panel();
            this.textPostInstructionCaption = new System.Windows.Forms.TextBox();
            this.labelPostInstructionText = new System.Windows.Forms.Label();
            this.labelPostInstructionCaption = new System.Windows.Forms.Label();
            this.textPostInstructionText = new System.Windows.Forms.TextBox();
            this.panelDirectToDirectory.SuspendLayout();
            this.panelDirectToFilename.SuspendLayout();
            this.panelPreInstruction.SuspendLayout();
            this.panelPostInstruction.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.buttonOK.Location = new System.Drawing.Point(593, 465);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 24);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(593, 495);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // radioFilenameAsJob
            // 
            this.radioFilenameAsJob.Checked = true;
            this.radioFilenameAsJob.Location = new System.Drawing.Point(3, 3);
            this.radioFilenameAsJob.Name = "radioFilenameAsJob";
            this.radioFilenameAsJob.Size = new System.Drawing.Size(337, 18);
            this.radioFilenameAsJob.TabIndex = 0;
            this.radioFilenameAsJob.TabStop = true;
            this.radioFilenameAsJob.Text = "similar to name of job-file";
            this.radioFilenameAsJob.UseVisualStyleBackColor = true;
            this.radioFilenameAsJob.CheckedChanged += new System.EventHandler(this.radioFilenameAsJob_CheckedChanged);
            // 
            // checkDirectToFilename
            // 
            this.checkDirectToFilename.AutoSize = true;
            this.checkDirectToFilename.Location = new System.Drawing.Point(12, 96);
            this.checkDirectToFilename.Name = "checkDirectToFilename";
            this.checkDirectToFilename.Size = new System.Drawing.Size(111, 17);
            this.checkDirectToFilename.TabIndex = 2;
            this.checkDirectToFilename.Text = "Direct to filename:";
            this.checkDirectToFilename.UseVisualStyleBackColor = true;
            this.checkDirectToFilename.CheckedChanged += new System.EventHandler(this.checkDirectToFilename_CheckedChanged);
            // 
            // textUseFilename
            // 
            this.textUseFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textUseFilename.Location = new System.Drawing.Point(15, 27);
            this.textUseFilename.Name = "textUseFilename";
            this.textUseFilename.Size = new System.Drawing.Size(669, 20);
            this.textUseFilename.TabIndex = 2;
            // 
            // radioDirectToFilename
            // 
            this.radioDirectToFilename.Location = new System.Drawing.Point(346, 3);
            this.radioDirectToFilename.Name = "radioDirectToFilename";
            this.radioDirectToFilename.Size = new System.Drawing.Size(337, 18);
            this.radioDirectToFilename.TabIndex = 1;
            this.radioDirectToFilename.Text = "Direct into explizit filename";
            this.radioDirectToFilename.UseVisualStyleBackColor = true;
            this.radioDirectToFilename.CheckedChanged += new System.EventHandler(this.radioDirectToFilename_CheckedChanged);
            // 
            // radioDirectToDirectory
            // 
            this.radioDirectToDirectory.Location = new System.Drawing.Point(346, 3);
            this.radioDirectToDirectory.Name = "radioDirectToDirectory";
            this.radioDirectToDirectory.Size = new System.Drawing.Size(337, 18);
            this.radioDirectToDirectory.TabIndex = 1;
            this.radioDirectToDirectory.Text = "Direct result into directory";
            this.radioDirectToDirectory.UseVisualStyleBackColor = true;
            this.radioDirectToDirectory.CheckedChanged += new System.EventHandler(this.radioDirectToDirectory_CheckedChanged);
            // 
            // radioDirectoryAsJob
            // 
            this.radioDirectoryAsJob.Checked = true;
            this.radioDirectoryAsJob.Location = new System.Drawing.Point(3, 3);
            this.radioDirectoryAsJob.Name = "radioDirectoryAsJob";
            this.radioDirectoryAsJob.Size = new System.Drawing.Size(337, 18);
            this.radioDirectoryAsJob.TabIndex = 0;
            this.radioDirectoryAsJob.TabStop = true;
            this.radioDirectoryAsJob.Text = "Same directory as job";
            this.radioDirectoryAsJob.UseVisualStyleBackColor = true;
            this.radioDirectoryAsJob.CheckedChanged += new System.EventHandler(this.radioDirectoryAsJob_CheckedChanged);
            // 
            // textUseDirectory
            // 
            this.textUseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textUseDirectory.Location = new System.Drawing.Point(15, 27);
            this.textUseDirectory.Name = "textUseDirectory";
            this.textUseDirectory.Size = new System.Drawing.Size(631, 20);
            this.textUseDirectory.TabIndex = 2;
            // 
            // buttonBrowseDirectory
            // 
            this.buttonBrowseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.buttonBrowseDirectory.Location = new System.Drawing.Point(652, 26);
            this.buttonBrowseDirectory.Name = "buttonBrowseDirectory";
            this.buttonBrowseDirectory.Size = new System.Drawing.Size(32, 20);
            this.buttonBrowseDirectory.TabIndex = 3;
            this.buttonBrowseDirectory.Text = "...";
            this.buttonBrowseDirectory.UseVisualStyleBackColor = true;
            // 
            // panelDirectToDirectory
            // 
            this.panelDirectToDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.panelDirectToDirectory.Controls.Add(this.radioDirectoryAsJob);
            this.panelDirectToDirectory.Controls.Add(this.buttonBrowseDirectory);
            this.panelDirectToDirectory.Controls.Add(this.radioDirectToDirectory);
            this.panelDirectToDirectory.Controls.Add(this.textUseDirectory);
            this.panelDirectToDirectory.Location = new System.Drawing.Point(18, 35);
            this.panelDirectToDirectory.Name = "panelDirectToDirectory";
            this.panelDirectToDirectory.Size = new System.Drawing.Size(687, 55);
            this.panelDirectToDirectory.TabIndex = 1;
            // 
            // panelDirectToFilename
            // 
            this.panelDirectToFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.panelDirectToFilename.Controls.Add(this.textUseFilename);
            this.panelDirectToFilename.Controls.Add(this.radioFilenameAsJob);
            this.panelDirectToFilename.Controls.Add(this.radioDirectToFilename);
            this.panelDirectToFilename.Location = new System.Drawing.Point(18, 119);
            this.panelDirectToFilename.Name = "panelDirectToFilename";
            this.panelDirectToFilename.Size = new System.Drawing.Size(687, 57);
            this.panelDirectToFilename.TabIndex = 3;
            // 
            // checkDirectToDirectory
            // 
            this.checkDirectToDirectory.AutoSize = true;
            this.checkDirectToDirectory.Location = new System.Drawing.Point(12, 12);
            this.checkDirectToDirectory.Name = "checkDirectToDirectory";
            this.checkDirectToDirectory.Size = new System.Drawing.Size(112, 17);
            this.checkDirectToDirectory.TabIndex = 0;
            this.checkDirectToDirectory.Text = "Direct to directory:";
            this.checkDirectToDirectory.UseVisualStyleBackColor = true;
            this.checkDirectToDirectory.CheckedChanged += new System.EventHandler(this.checkDirectToDirectory_CheckedChanged);
            // 
            // checkShowPreInstruction
            // 
            this.checkShowPreInstruction.AutoSize = true;
            this.checkShowPreInstruction.Location = new System.Drawing.Point(12, 182);
            this.checkShowPreInstruction.Name = "checkShowPreInstruction";
            this.checkShowPreInstruction.Size = new System.Drawing.Size(251, 17);
            this.checkShowPreInstruction.TabIndex = 4;
            this.checkShowPreInstruction.Text = "Show instruction message before job execution:";
            this.checkShowPreInstruction.UseVisualStyleBackColor = true;
            this.checkShowPreInstruction.CheckedChanged += new System.EventHandler(this.checkShowPreInstruction_CheckedChanged);
            // 
            // panelPreInstruction
            // 
            this.panelPreInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.panelPreInstruction.Controls.Add(this.labelPreInstructionText);
            this.panelPreInstruction.Controls.Add(this.labelPreInstructionCaption);
            this.panelPreInstruction.Controls.Add(this.textPreInstructionText);
            this.panelPreInstruction.Controls.Add(this.textPreInstructionCaption);
            this.panelPreInstruction.Location = new System.Drawing.Point(18, 205);
            this.panelPreInstruction.Name = "panelPreInstruction";
            this.panelPreInstruction.Size = new System.Drawing.Size(687, 107);
            this.panelPreInstruction.TabIndex = 5;
            // 
            // labelPreInstructionText
            // 
            this.labelPreInstructionText.AutoSize = true;
            this.labelPreInstructionText.Location = new System.Drawing.Point(3, 32);
            this.labelPreInstructionText.Name = "labelPreInstructionText";
            this.labelPreInstructionText.Size = new System.Drawing.Size(31, 13);
            this.labelPreInstructionText.TabIndex = 2;
            this.labelPreInstructionText.Text = "Text:";
            // 
            // labelPreInstructionCaption
            // 
            this.labelPreInstructionCaption.AutoSize = true;
            this.labelPreInstructionCaption.Location = new System.Drawing.Point(3, 6);
            this.labelPreInstructionCaption.Name = "labelPreInstructionCaption";
            this.labelPreInstructionCaption.Size = new System.Drawing.Size(46, 13);
            this.labelPreInstructionCaption.TabIndex = 0;
            this.labelPreInstructionCaption.Text = "Caption:";
            // 
            // textPreInstructionText
            // 
            this.textPreInstructionText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textPreInstructionText.Location = new System.Drawing.Point(79, 29);
            this.textPreInstructionText.Multiline = true;
            this.textPreInstructionText.Name = "textPreInstructionText";
            this.textPreInstructionText.Size = new System.Drawing.Size(604, 75);
            this.textPreInstructionText.TabIndex = 3;
            // 
            // textPreInstructionCaption
            // 
            this.textPreInstructionCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textPreInstructionCaption.Location = new System.Drawing.Point(79, 3);
            this.textPreInstructionCaption.Name = "textPreInstructionCaption";
            this.textPreInstructionCaption.Size = new System.Drawing.Size(605, 20);
            this.textPreInstructionCaption.TabIndex = 1;
            // 
            // checkShowPostInstruction
            // 
            this.checkShowPostInstruction.AutoSize = true;
            this.checkShowPostInstruction.Location = new System.Drawing.Point(12, 318);
            this.checkShowPostInstruction.Name = "checkShowPostInstruction";
            this.checkShowPostInstruction.Size = new System.Drawing.Size(242, 17);
            this.checkShowPostInstruction.TabIndex = 6;
            this.checkShowPostInstruction.Text = "Show instruction message after job execution:";
            this.checkShowPostInstruction.UseVisualStyleBackColor = true;
            this.checkShowPostInstruction.CheckedChanged += new System.EventHandler(this.checkShowPostInstruction_CheckedChanged);
            // 
            // panelPostInstruction
            // 
            this.panelPostInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.panelPostInstruction.Controls.Add(this.textPostInstructionCaption);
            this.panelPostInstruction.Controls.Add(this.labelPostInstructionText);
            this.panelPostInstruction.Controls.Add(this.labelPostInstructionCaption);
            this.panelPostInstruction.Controls.Add(this.textPostInstructionText);
            this.panelPostInstruction.Location = new System.Drawing.Point(18, 341);
            this.panelPostInstruction.Name = "panelPostInstruction";
            this.panelPostInstruction.Size = new System.Drawing.Size(687, 107);
            this.panelPostInstruction.TabIndex = 7;
            // 
            // textPostInstructionCaption
            // 
            this.textPostInstructionCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textPostInstructionCaption.Location = new System.Drawing.Point(79, 3);
            this.textPostInstructionCaption.Name = "textPostInstructionCaption";
            this.textPostInstructionCaption.Size = new System.Drawing.Size(604, 20);
            this.textPostInstructionCaption.TabIndex = 1;
            // 
            // labelPostInstructionText
            // 
            this.labelPostInstructionText.AutoSize = true;
            this.labelPostInstructionText.Location = new System.Drawing.Point(3, 32);
            this.labelPostInstructionText.Name = "labelPostInstructionText";
            this.labelPostInstructionText.Size = new System.Drawing.Size(31, 13);
            this.labelPostInstructionText.TabIndex = 2;
            this.labelPostInstructionText.Text = "Text:";
            // 
            // labelPostInstructionCaption
            // 
            this.labelPostInstructionCaption.AutoSize = true;
            this.labelPostInstructionCaption.Location = new System.Drawing.Point(3, 6);
            this.labelPostInstructionCaption.Name = "labelPostInstructionCaption";
            this.labelPostInstructionCaption.Size = new System.Drawing.Size(46, 13);
            this.labelPostInstructionCaption.TabIndex = 0;
            this.labelPostInstructionCaption.Text = "Caption:";
            // 
            // textPostInstructionText
            // 
            this.textPostInstructionText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textPostInstructionText.Location = new System.Drawing.Point(79, 29);
            this.textPostInstructionText.Multiline = true;
            this.textPostInstructionText.Name = "textPostInstructionText";
            this.textPostInstructionText.Size = new System.Drawing.Size(604, 75);
            this.textPostInstructionText.TabIndex = 3;
            // 
            // ConfigInstructionsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(717, 533);
            this.Controls.Add(this.panelPostInstruction);
            this.Controls.Add(this.panelPreInstruction);
            this.Controls.Add(this.panelDirectToFilename);
            this.Controls.Add(this.panelDirectToDirectory);
            this.Controls.Add(this.checkDirectToDirectory);
            this.Controls.Add(this.checkShowPostInstruction);
            this.Controls.Add(this.checkShowPreInstruction);
            this.Controls.Add(this.checkDirectToFilename);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(725, 508);
            this.Name = "ConfigInstructionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Instruction Data";
            this.Load += new System.EventHandler(this.ConfigInstructionsDialog_Load);
            this.panelDirectToDirectory.ResumeLayout(false);
            this.panelDirectToDirectory.PerformLayout();
            this.panelDirectToFilename.ResumeLayout(false);
            this.panelDirectToFilename.PerformLayout();
            this.panelPreInstruction.ResumeLayout(false);
            this.panelPreInstruction.PerformLayout();
            this.panelPostInstruction.ResumeLayout(false);
            this.panelPostInstruction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
