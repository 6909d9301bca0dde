/*
 * Displays a group document's title and display path in two labels. Reload runs on the control's
 * Load event and fills both labels from OwnerDocument. It returns without changes when there is no
 * owner or when the owner is not an IDocumentGroup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    class GroupView : ViewBase, IView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label labelPath;

        public GroupView()
        {
            InitializeComponent();
        }


        private void GroupView_Load(object sender, EventArgs e)
        {
            this.Reload();
        }

        public override void Reload()
        {
            if( this.OwnerDocument == null )
            {
                return;
            }
            if( !(this.OwnerDocument is IDocumentGroup) )
            {
                return;
            }
            Localizator.Translate( this );
            // Update Properties:
            labelCaption.Text = this.OwnerDocument.Title;

            // The path label gets the translated "Path" caption, then ": " and the group's
            // GroupPathLabel.
            string txt = Localizator.Translate( "SymbolResult.Text.Path", "Path" );
            this.labelPath.Text = txt;
            // When the owner is an IDocumentGroup but not a GroupDocument, the cast yields null,
            // and the empty catch leaves only the caption.
            try
            {
                this.labelPath.Text = this.labelPath.Text + ": " + ( this.OwnerDocument as GroupDocument ).GroupPathLabel;
            }
            catch
            {
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelPath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(3, 3);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(541, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // labelPath
            // 
            this.labelPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPath.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelPath.Location = new System.Drawing.Point(3, 47);
            this.labelPath.Margin = new System.Windows.Forms.Padding(3);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(541, 92);
            this.labelPath.TabIndex = 1;
            this.labelPath.Text = "Path";
            // 
            // GroupView
            // 
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.labelCaption);
            this.Name = "GroupView";
            this.Size = new System.Drawing.Size(547, 329);
            this.Load += new System.EventHandler(this.GroupView_Load);
            this.ResumeLayout(false);
        }
    }
}
