namespace Verifier.Controls
{
    partial class TextContent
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
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.labelTitel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxContent
            // 
            this.textBoxContent.AcceptsReturn = true;
            this.textBoxContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxContent.BackColor = System.Drawing.Color.Ivory;
            this.textBoxContent.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxContent.ForeColor = System.Drawing.Color.Black;
            this.textBoxContent.Location = new System.Drawing.Point(2, 28);
            this.textBoxContent.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.Size = new System.Drawing.Size(130, 63);
            this.textBoxContent.TabIndex = 1;
            this.textBoxContent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxContent_MouseDown);
            // 
            // labelTitel
            // 
            this.labelTitel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitel.BackColor = System.Drawing.Color.Ivory;
            this.labelTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitel.Location = new System.Drawing.Point(3, 0);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new System.Drawing.Size(150, 25);
            this.labelTitel.TabIndex = 0;
            this.labelTitel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.Controls.Add(this.labelTitel);
            this.Controls.Add(this.textBoxContent);
            this.Cursor = System.Windows.Forms.Cursors.No;
            this.Name = "TextContent";
            this.Size = new System.Drawing.Size(156, 93);
            this.Load += new System.EventHandler(this.TextContent_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TextContent_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxContent;
        private System.Windows.Forms.Label labelTitel;
    }
}
