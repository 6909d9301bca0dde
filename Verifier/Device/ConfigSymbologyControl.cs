using System.ComponentModel;
using System.Windows.Forms;
using Verifier.SymbolResult;

namespace Verifier.Device
{
    /// <summary>
    /// Base of the symbology pages that ConfigSymbologiesDialog shows: a caption label on top that
    /// shows Text, and the symbology the page stands for.
    /// </summary>
    internal class ConfigSymbologyControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Label labelCaption;
        private Symbologies _symbology;

        /// <summary> The symbology whose settings the page shows. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Symbologies Symbology
        {
            get { return _symbology; }
            set { _symbology = value; }
        }

        /// <summary> The caption shown in labelCaption. </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return labelCaption.Text; }
            set { labelCaption.Text = value; }
        }

        public ConfigSymbologyControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes over the settings that control shares with this page after the user changed them
        /// there. The base page shares nothing.
        /// </summary>
        public virtual void Synchronize(ConfigSymbologyControl control)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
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
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(298, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // ConfigSymbologyControl
            // 
            this.Controls.Add(this.labelCaption);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ConfigSymbologyControl";
            this.Size = new System.Drawing.Size(304, 300);
            this.ResumeLayout(false);
        }
    }
}
