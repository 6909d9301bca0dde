namespace Verifier.Controls
{
    partial class DocumentExplorer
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
            this.components = new System.ComponentModel.Container();
            this.treeDocuments = new System.Windows.Forms.TreeView();
            this.imagesSymbol = new System.Windows.Forms.ImageList(this.components);
            this.controlCaption = new Ixberel.Controls.ControlCaption();
            this.SuspendLayout();
            // 
            // treeDocuments
            // 
            this.treeDocuments.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.treeDocuments.FullRowSelect = true;
            this.treeDocuments.HideSelection = false;
            this.treeDocuments.ImageIndex = 0;
            this.treeDocuments.ImageList = this.imagesSymbol;
            this.treeDocuments.Indent = 16;
            this.treeDocuments.LabelEdit = true;
            this.treeDocuments.Location = new System.Drawing.Point(3, 18);
            this.treeDocuments.Name = "treeDocuments";
            this.treeDocuments.SelectedImageIndex = 0;
            this.treeDocuments.ShowNodeToolTips = true;
            this.treeDocuments.Size = new System.Drawing.Size(160, 366);
            this.treeDocuments.TabIndex = 0;
            // 
            // imagesSymbol
            // 
            this.imagesSymbol.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imagesSymbol.ImageSize = new System.Drawing.Size(20, 20);
            this.imagesSymbol.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // controlCaption
            // 
            this.controlCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.controlCaption.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.controlCaption.Location = new System.Drawing.Point(3, 3);
            this.controlCaption.Name = "controlCaption";
            this.controlCaption.Size = new System.Drawing.Size(159, 18);
            this.controlCaption.TabIndex = 1;
            this.controlCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.controlCaption_MouseDown);
            this.controlCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controlCaption_MouseMove);
            this.controlCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.controlCaption_MouseUp);
            // 
            // DocumentExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.controlCaption);
            this.Controls.Add(this.treeDocuments);
            this.Name = "DocumentExplorer";
            this.Size = new System.Drawing.Size(165, 388);
            this.Load += new System.EventHandler(this.DocumentExplorer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeDocuments;
        private Ixberel.Controls.ControlCaption controlCaption;
        private System.Windows.Forms.ImageList imagesSymbol;
    }
}
