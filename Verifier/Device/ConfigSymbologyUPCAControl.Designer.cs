namespace Verifier.Device
{
    partial class ConfigSymbologyUPCAControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkDisplayLeadingZero = new System.Windows.Forms.CheckBox();
            this.labelInstore = new System.Windows.Forms.Label();
            this.panelInstore = new System.Windows.Forms.Panel();
            this.labelInstoreTypeNone = new System.Windows.Forms.Label();
            this.labelInstoreTypeForUPC = new System.Windows.Forms.Label();
            this.labelInstoreTypeForEAN = new System.Windows.Forms.Label();
            this.instoreFlagControl02 = new Verifier.Device.InstoreFlagControl();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelInstore.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(404, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkDisplayLeadingZero);
            this.tabPageGeneral.Controls.Add(this.labelInstore);
            this.tabPageGeneral.Controls.Add(this.panelInstore);
            this.tabPageGeneral.Size = new System.Drawing.Size(396, 636);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAddOn, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkBoxExpandTo12digit, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.panelInstore, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelInstore, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkDisplayLeadingZero, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(612, 21);
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(400, 24);
            this.labelCaption.Text = "";
            // 
            // checkDisplayLeadingZero
            // 
            this.checkDisplayLeadingZero.Location = new System.Drawing.Point(6, 35);
            this.checkDisplayLeadingZero.Name = "checkDisplayLeadingZero";
            this.checkDisplayLeadingZero.Size = new System.Drawing.Size(292, 21);
            this.checkDisplayLeadingZero.TabIndex = 56;
            this.checkDisplayLeadingZero.Text = "Display leading zero";
            this.checkDisplayLeadingZero.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkDisplayLeadingZero.UseVisualStyleBackColor = true;
            // 
            // labelInstore
            // 
            this.labelInstore.Location = new System.Drawing.Point(6, 59);
            this.labelInstore.Name = "labelInstore";
            this.labelInstore.Size = new System.Drawing.Size(286, 21);
            this.labelInstore.TabIndex = 55;
            this.labelInstore.Text = "Instore:";
            // 
            // panelInstore
            // 
            this.panelInstore.BackColor = System.Drawing.SystemColors.Control;
            this.panelInstore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInstore.Controls.Add(this.labelInstoreTypeNone);
            this.panelInstore.Controls.Add(this.labelInstoreTypeForUPC);
            this.panelInstore.Controls.Add(this.labelInstoreTypeForEAN);
            this.panelInstore.Controls.Add(this.instoreFlagControl02);
            this.panelInstore.Location = new System.Drawing.Point(20, 87);
            this.panelInstore.Name = "panelInstore";
            this.panelInstore.Size = new System.Drawing.Size(127, 36);
            this.panelInstore.TabIndex = 54;
            // 
            // labelInstoreTypeNone
            // 
            this.labelInstoreTypeNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstoreTypeNone.AutoSize = true;
            this.labelInstoreTypeNone.Location = new System.Drawing.Point(19, 0);
            this.labelInstoreTypeNone.Name = "labelInstoreTypeNone";
            this.labelInstoreTypeNone.Size = new System.Drawing.Size(41, 16);
            this.labelInstoreTypeNone.TabIndex = 0;
            this.labelInstoreTypeNone.Text = "None";
            // 
            // labelInstoreTypeForUPC
            // 
            this.labelInstoreTypeForUPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstoreTypeForUPC.AutoSize = true;
            this.labelInstoreTypeForUPC.Location = new System.Drawing.Point(58, 0);
            this.labelInstoreTypeForUPC.Name = "labelInstoreTypeForUPC";
            this.labelInstoreTypeForUPC.Size = new System.Drawing.Size(36, 16);
            this.labelInstoreTypeForUPC.TabIndex = 1;
            this.labelInstoreTypeForUPC.Text = "UPC";
            // 
            // labelInstoreTypeForEAN
            // 
            this.labelInstoreTypeForEAN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstoreTypeForEAN.AutoSize = true;
            this.labelInstoreTypeForEAN.Location = new System.Drawing.Point(93, 0);
            this.labelInstoreTypeForEAN.Name = "labelInstoreTypeForEAN";
            this.labelInstoreTypeForEAN.Size = new System.Drawing.Size(36, 16);
            this.labelInstoreTypeForEAN.TabIndex = 2;
            this.labelInstoreTypeForEAN.Text = "EAN";
            // 
            // instoreFlagControl02
            // 
            this.instoreFlagControl02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl02.BackColor = System.Drawing.Color.Silver;
            this.instoreFlagControl02.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl02.Location = new System.Drawing.Point(0, 15);
            this.instoreFlagControl02.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl02.Name = "instoreFlagControl02";
            this.instoreFlagControl02.Number = 2;
            this.instoreFlagControl02.Size = new System.Drawing.Size(123, 16);
            this.instoreFlagControl02.TabIndex = 3;
            // 
            // ConfigSymbologyUPCAControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyUPCAControl";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panelInstore.ResumeLayout(false);
            this.panelInstore.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkDisplayLeadingZero;
        private System.Windows.Forms.Label labelInstore;
        private System.Windows.Forms.Panel panelInstore;
        private System.Windows.Forms.Label labelInstoreTypeNone;
        private System.Windows.Forms.Label labelInstoreTypeForUPC;
        private System.Windows.Forms.Label labelInstoreTypeForEAN;
        private InstoreFlagControl instoreFlagControl02;
    }
}
