namespace Verifier.Controls
{
    partial class ErrorList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.textBoxWarning = new System.Windows.Forms.TextBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.labeError = new System.Windows.Forms.Label();
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.textBoxMainErrors = new System.Windows.Forms.TextBox();
            this.labelMainErorr = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxInformation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.AcceptsReturn = true;
            this.textBoxWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWarning.BackColor = System.Drawing.Color.Ivory;
            this.textBoxWarning.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxWarning.ForeColor = System.Drawing.Color.Black;
            this.textBoxWarning.Location = new System.Drawing.Point(0, 330);
            this.textBoxWarning.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxWarning.Multiline = true;
            this.textBoxWarning.Name = "textBoxWarning";
            this.textBoxWarning.ReadOnly = true;
            this.textBoxWarning.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWarning.Size = new System.Drawing.Size(185, 125);
            this.textBoxWarning.TabIndex = 3;
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWarning.BackColor = System.Drawing.Color.Ivory;
            this.labelWarning.Location = new System.Drawing.Point(0, 307);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(185, 20);
            this.labelWarning.TabIndex = 6;
            this.labelWarning.Text = "Warnings";
            this.labelWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labeError
            // 
            this.labeError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labeError.BackColor = System.Drawing.Color.Ivory;
            this.labeError.Location = new System.Drawing.Point(0, 140);
            this.labeError.Name = "labeError";
            this.labeError.Size = new System.Drawing.Size(185, 20);
            this.labeError.TabIndex = 5;
            this.labeError.Text = "Errors";
            this.labeError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxError
            // 
            this.textBoxError.AcceptsReturn = true;
            this.textBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxError.BackColor = System.Drawing.Color.Ivory;
            this.textBoxError.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxError.ForeColor = System.Drawing.Color.Black;
            this.textBoxError.Location = new System.Drawing.Point(0, 164);
            this.textBoxError.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxError.Multiline = true;
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxError.Size = new System.Drawing.Size(185, 140);
            this.textBoxError.TabIndex = 2;
            // 
            // textBoxMainErrors
            // 
            this.textBoxMainErrors.AcceptsReturn = true;
            this.textBoxMainErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMainErrors.BackColor = System.Drawing.Color.Ivory;
            this.textBoxMainErrors.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxMainErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMainErrors.ForeColor = System.Drawing.Color.Red;
            this.textBoxMainErrors.Location = new System.Drawing.Point(0, 25);
            this.textBoxMainErrors.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxMainErrors.Multiline = true;
            this.textBoxMainErrors.Name = "textBoxMainErrors";
            this.textBoxMainErrors.ReadOnly = true;
            this.textBoxMainErrors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMainErrors.Size = new System.Drawing.Size(185, 110);
            this.textBoxMainErrors.TabIndex = 1;
            // 
            // labelMainErorr
            // 
            this.labelMainErorr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMainErorr.BackColor = System.Drawing.Color.Ivory;
            this.labelMainErorr.Location = new System.Drawing.Point(0, 0);
            this.labelMainErorr.Name = "labelMainErorr";
            this.labelMainErorr.Size = new System.Drawing.Size(185, 20);
            this.labelMainErorr.TabIndex = 4;
            this.labelMainErorr.Text = "Main Errors";
            this.labelMainErorr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.BackColor = System.Drawing.Color.Ivory;
            this.labelInfo.Location = new System.Drawing.Point(0, 460);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(185, 20);
            this.labelInfo.TabIndex = 7;
            this.labelInfo.Text = "Information";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxInformation
            // 
            this.textBoxInformation.AcceptsReturn = true;
            this.textBoxInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInformation.BackColor = System.Drawing.Color.Ivory;
            this.textBoxInformation.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxInformation.ForeColor = System.Drawing.Color.Black;
            this.textBoxInformation.Location = new System.Drawing.Point(0, 484);
            this.textBoxInformation.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxInformation.Multiline = true;
            this.textBoxInformation.Name = "textBoxInformation";
            this.textBoxInformation.ReadOnly = true;
            this.textBoxInformation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInformation.Size = new System.Drawing.Size(185, 125);
            this.textBoxInformation.TabIndex = 8;
            // 
            // ErrorList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.Controls.Add(this.textBoxInformation);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.textBoxMainErrors);
            this.Controls.Add(this.labelMainErorr);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.labeError);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.textBoxWarning);
            this.Cursor = System.Windows.Forms.Cursors.No;
            this.Name = "ErrorList";
            this.Size = new System.Drawing.Size(185, 610);
            this.Load += new System.EventHandler(this.ErrorList_Load);
            this.SizeChanged += new System.EventHandler(this.textBoxError_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxWarning;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Label labeError;
        private System.Windows.Forms.TextBox textBoxError;
        private System.Windows.Forms.TextBox textBoxMainErrors;
        private System.Windows.Forms.Label labelMainErorr;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.TextBox textBoxInformation;
    }
}
