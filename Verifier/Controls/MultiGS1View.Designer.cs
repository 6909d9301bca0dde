namespace Verifier.Controls
{
    partial class MultiGS1View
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
            if (disposing)
            {
                if (OwnerDocument != null)
                {
                    OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_CultureModified);
                    OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
                    if (OwnerDocument is ScanDocument)
                        (OwnerDocument as ScanDocument).ResultDataModified -= new DocumentEventHandler(MultiGS1View_ResultDataModified);
                    else if (OwnerDocument is IndividualScanDocument)
                        (OwnerDocument as IndividualScanDocument).ResultDataModified -= new DocumentEventHandler(MultiGS1View_ResultDataModified);
                    OwnerDocument = null;
                }

                DeleteFiles();

                if (components != null)
                {
                    components.Dispose();
                }

                _scanresult = null;

                if (_memoryImage != null)
                {
                    _memoryImage.Dispose();
                }
                _memoryImage = null;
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
            this.labelCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelDocument = new System.Windows.Forms.Panel();
            this.BrowserPage2 = new System.Windows.Forms.WebBrowser();
            this.BrowserPage1 = new System.Windows.Forms.WebBrowser();
            this.seperaorLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(3, 6);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(650, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panelDocument);
            this.panel1.Location = new System.Drawing.Point(6, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 476);
            this.panel1.TabIndex = 1;
            // 
            // panelDocument
            // 
            this.panelDocument.AutoScroll = true;
            this.panelDocument.BackColor = System.Drawing.Color.Transparent;
            this.panelDocument.Controls.Add(this.BrowserPage2);
            this.panelDocument.Controls.Add(this.BrowserPage1);
            this.panelDocument.Controls.Add(this.seperaorLabel);
            this.panelDocument.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new System.Drawing.Point(3, 3);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(1000, 2400);
            this.panelDocument.TabIndex = 0;
            // 
            // BrowserPage2
            // 
            this.BrowserPage2.AllowNavigation = false;
            this.BrowserPage2.AllowWebBrowserDrop = false;
            this.BrowserPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowserPage2.IsWebBrowserContextMenuEnabled = false;
            this.BrowserPage2.Location = new System.Drawing.Point(-75, -27);
            this.BrowserPage2.MinimumSize = new System.Drawing.Size(20, 20);
            this.BrowserPage2.Name = "BrowserPage2";
            this.BrowserPage2.ScrollBarsEnabled = false;
            this.BrowserPage2.Size = new System.Drawing.Size(1000, 1200);
            this.BrowserPage2.TabIndex = 1;
            this.BrowserPage2.Visible = false;
            this.BrowserPage2.WebBrowserShortcutsEnabled = false;
            // 
            // BrowserPage1
            // 
            this.BrowserPage1.AllowNavigation = false;
            this.BrowserPage1.AllowWebBrowserDrop = false;
            this.BrowserPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowserPage1.IsWebBrowserContextMenuEnabled = false;
            this.BrowserPage1.Location = new System.Drawing.Point(-75, -57);
            this.BrowserPage1.MinimumSize = new System.Drawing.Size(20, 20);
            this.BrowserPage1.Name = "BrowserPage1";
            this.BrowserPage1.ScrollBarsEnabled = false;
            this.BrowserPage1.Size = new System.Drawing.Size(1200, 1000);
            this.BrowserPage1.TabIndex = 25;
            this.BrowserPage1.Visible = false;
            this.BrowserPage1.WebBrowserShortcutsEnabled = false;
            this.BrowserPage1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.BrowserPage1_DocumentCompleted);
            // 
            // seperaorLabel
            // 
            this.seperaorLabel.AutoSize = true;
            this.seperaorLabel.Location = new System.Drawing.Point(3, 214);
            this.seperaorLabel.Name = "seperaorLabel";
            this.seperaorLabel.Size = new System.Drawing.Size(40, 16);
            this.seperaorLabel.TabIndex = 1;
            this.seperaorLabel.Text = "++++";
            this.seperaorLabel.Visible = false;
            // 
            // MultiGS1View
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCaption);
            this.Name = "MultiGS1View";
            this.Size = new System.Drawing.Size(656, 512);
            this.Load += new System.EventHandler(this.MultiGS1View_Load);
            this.panel1.ResumeLayout(false);
            this.panelDocument.ResumeLayout(false);
            this.panelDocument.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelDocument;
        private System.Windows.Forms.WebBrowser BrowserPage2;
        private System.Windows.Forms.WebBrowser BrowserPage1;
        private System.Windows.Forms.Label seperaorLabel;
    }
}
