namespace Verifier.Device
{
  partial class InstoreFlagControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.labelInstore = new System.Windows.Forms.Label();
      this.radioNone = new System.Windows.Forms.RadioButton();
      this.radioForUPC = new System.Windows.Forms.RadioButton();
      this.radioForEAN = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // labelInstore
      // 
      this.labelInstore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelInstore.Location = new System.Drawing.Point(0, 0);
      this.labelInstore.Name = "labelInstore";
      this.labelInstore.Size = new System.Drawing.Size(76, 30);
      this.labelInstore.TabIndex = 0;
      this.labelInstore.Text = "Instore";
      this.labelInstore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // radioNone
      // 
      this.radioNone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.radioNone.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioNone.Location = new System.Drawing.Point(82, 0);
      this.radioNone.Name = "radioNone";
      this.radioNone.Size = new System.Drawing.Size(24, 30);
      this.radioNone.TabIndex = 1;
      this.radioNone.TabStop = true;
      this.radioNone.UseVisualStyleBackColor = true;
      // 
      // radioForUPC
      // 
      this.radioForUPC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.radioForUPC.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioForUPC.Location = new System.Drawing.Point(112, 0);
      this.radioForUPC.Name = "radioForUPC";
      this.radioForUPC.Size = new System.Drawing.Size(24, 30);
      this.radioForUPC.TabIndex = 2;
      this.radioForUPC.TabStop = true;
      this.radioForUPC.UseVisualStyleBackColor = true;
      // 
      // radioForEAN
      // 
      this.radioForEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.radioForEAN.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioForEAN.Location = new System.Drawing.Point(142, 0);
      this.radioForEAN.Name = "radioForEAN";
      this.radioForEAN.Size = new System.Drawing.Size(24, 30);
      this.radioForEAN.TabIndex = 3;
      this.radioForEAN.TabStop = true;
      this.radioForEAN.UseVisualStyleBackColor = true;
      // 
      // InstoreFlagControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.radioForEAN);
      this.Controls.Add(this.radioForUPC);
      this.Controls.Add(this.radioNone);
      this.Controls.Add(this.labelInstore);
      this.Name = "InstoreFlagControl";
      this.Size = new System.Drawing.Size(166, 30);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label labelInstore;
    private System.Windows.Forms.RadioButton radioNone;
    private System.Windows.Forms.RadioButton radioForUPC;
    private System.Windows.Forms.RadioButton radioForEAN;
  }
}
