namespace Verifier.Controls
{
    partial class UserComment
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
            this.textBoxUserComment = new System.Windows.Forms.TextBox();
            this.labelUserComment = new System.Windows.Forms.Label();
            this.labelGS1BusinessComment = new System.Windows.Forms.Label();
            this.textBoxGS1BusinessComment = new System.Windows.Forms.TextBox();
            this.labelGS1EducationalComment = new System.Windows.Forms.Label();
            this.textBoxGS1EducationalComment = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxUserComment
            // 
            this.textBoxUserComment.AcceptsReturn = true;
            this.textBoxUserComment.AllowDrop = true;
            this.textBoxUserComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserComment.BackColor = System.Drawing.Color.Ivory;
            this.textBoxUserComment.ForeColor = System.Drawing.Color.Blue;
            this.textBoxUserComment.Location = new System.Drawing.Point(0, 18);
            this.textBoxUserComment.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUserComment.Multiline = true;
            this.textBoxUserComment.Name = "textBoxUserComment";
            this.textBoxUserComment.ReadOnly = true;
            this.textBoxUserComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxUserComment.Size = new System.Drawing.Size(152, 188);
            this.textBoxUserComment.TabIndex = 1;
            // 
            // labelUserComment
            // 
            this.labelUserComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserComment.BackColor = System.Drawing.Color.Ivory;
            this.labelUserComment.Location = new System.Drawing.Point(2, 0);
            this.labelUserComment.Name = "labelUserComment";
            this.labelUserComment.Size = new System.Drawing.Size(150, 16);
            this.labelUserComment.TabIndex = 0;
            this.labelUserComment.Text = "User Comment:";
            this.labelUserComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGS1BusinessComment
            // 
            this.labelGS1BusinessComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGS1BusinessComment.BackColor = System.Drawing.Color.Ivory;
            this.labelGS1BusinessComment.Location = new System.Drawing.Point(2, 208);
            this.labelGS1BusinessComment.Name = "labelGS1BusinessComment";
            this.labelGS1BusinessComment.Size = new System.Drawing.Size(150, 16);
            this.labelGS1BusinessComment.TabIndex = 2;
            this.labelGS1BusinessComment.Text = "GS1 Business Comment";
            this.labelGS1BusinessComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGS1BusinessComment
            // 
            this.textBoxGS1BusinessComment.AcceptsReturn = true;
            this.textBoxGS1BusinessComment.AllowDrop = true;
            this.textBoxGS1BusinessComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGS1BusinessComment.BackColor = System.Drawing.Color.Ivory;
            this.textBoxGS1BusinessComment.ForeColor = System.Drawing.Color.Blue;
            this.textBoxGS1BusinessComment.Location = new System.Drawing.Point(1, 226);
            this.textBoxGS1BusinessComment.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxGS1BusinessComment.Multiline = true;
            this.textBoxGS1BusinessComment.Name = "textBoxGS1BusinessComment";
            this.textBoxGS1BusinessComment.ReadOnly = true;
            this.textBoxGS1BusinessComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxGS1BusinessComment.Size = new System.Drawing.Size(152, 91);
            this.textBoxGS1BusinessComment.TabIndex = 3;
            // 
            // labelGS1EducationalComment
            // 
            this.labelGS1EducationalComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGS1EducationalComment.BackColor = System.Drawing.Color.Ivory;
            this.labelGS1EducationalComment.Location = new System.Drawing.Point(2, 319);
            this.labelGS1EducationalComment.Name = "labelGS1EducationalComment";
            this.labelGS1EducationalComment.Size = new System.Drawing.Size(150, 16);
            this.labelGS1EducationalComment.TabIndex = 4;
            this.labelGS1EducationalComment.Text = "GS1 Educational Comment";
            this.labelGS1EducationalComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGS1EducationalComment
            // 
            this.textBoxGS1EducationalComment.AcceptsReturn = true;
            this.textBoxGS1EducationalComment.AllowDrop = true;
            this.textBoxGS1EducationalComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGS1EducationalComment.BackColor = System.Drawing.Color.Ivory;
            this.textBoxGS1EducationalComment.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxGS1EducationalComment.ForeColor = System.Drawing.Color.Blue;
            this.textBoxGS1EducationalComment.Location = new System.Drawing.Point(0, 337);
            this.textBoxGS1EducationalComment.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxGS1EducationalComment.Multiline = true;
            this.textBoxGS1EducationalComment.Name = "textBoxGS1EducationalComment";
            this.textBoxGS1EducationalComment.ReadOnly = true;
            this.textBoxGS1EducationalComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxGS1EducationalComment.Size = new System.Drawing.Size(152, 54);
            this.textBoxGS1EducationalComment.TabIndex = 5;
            // 
            // UserComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.Controls.Add(this.textBoxGS1EducationalComment);
            this.Controls.Add(this.labelGS1EducationalComment);
            this.Controls.Add(this.textBoxGS1BusinessComment);
            this.Controls.Add(this.labelGS1BusinessComment);
            this.Controls.Add(this.labelUserComment);
            this.Controls.Add(this.textBoxUserComment);
            this.Name = "UserComment";
            this.Size = new System.Drawing.Size(156, 393);
            this.Load += new System.EventHandler(this.UserComment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxUserComment;
        private System.Windows.Forms.Label labelUserComment;
        private System.Windows.Forms.Label labelGS1BusinessComment;
        private System.Windows.Forms.TextBox textBoxGS1BusinessComment;
        private System.Windows.Forms.Label labelGS1EducationalComment;
        private System.Windows.Forms.TextBox textBoxGS1EducationalComment;
    }
}
