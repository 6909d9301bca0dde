/*
 * Modal dialog that edits the DECODING element under CONFIGDECODE in an XmlDocument passed in
 * through Config, which must be set before the form loads. On Load the attributes
 * DEFAULTDIRECTION, TRYREVERSE and TRYINVERS are read into a radio pair and two checkboxes, and
 * then the form is translated. OK writes the controls back as "1" or "0" directly into that same
 * document and closes with DialogResult.OK. Cancel closes without touching the document, so the
 * caller sees changes only after OK.
 */
namespace Verifier.Device
{
    using Ixberel.IO.Localization;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class ConfigDecodingDialog : Form
    {
        private Button buttonCancel;
        private Button buttonOK;
        private CheckBox checkDecodeNegativeSymbol;
        private CheckBox checkGlobalReadDirectionTryReverse;
        private IContainer components = null;
        private GroupBox groupboxDecoder;
        private Label labelGlobalReverseReadDirection;
        private Panel panel2;
        private RadioButton radioGlobalReadDirectionLeftToRight;
        private RadioButton radioGlobalReadDirectionRightToLeft;
        /// <summary>
        /// Caller-owned document. The setter stores the reference, so the dialog reads and changes
        /// the caller's document in place.
        /// </summary>
        private XmlDocument _config;

        public ConfigDecodingDialog()
        {
            this.InitializeComponent();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Each attribute is written in its own try, so a missing attribute is skipped without
            // blocking the others. Attributes are never created here.
            XmlNode node = this._config.DocumentElement["CONFIGDECODE"]["DECODING"];
            if (node != null)
            {
                try
                {
                    // If neither radio is checked, for example after a Load that found no
                    // DEFAULTDIRECTION, this writes "0", which means right to left.
                    node.Attributes["DEFAULTDIRECTION"].Value = !this.radioGlobalReadDirectionLeftToRight.Checked ? "0" : "1";
                }
                catch
                {
                }
                try
                {
                    node.Attributes["TRYREVERSE"].Value = !this.checkGlobalReadDirectionTryReverse.Checked ? "0" : "1";
                }
                catch
                {
                }
                try
                {
                    node.Attributes["TRYINVERS"].Value = !this.checkDecodeNegativeSymbol.Checked ? "0" : "1";
                }
                catch
                {
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void ConfigDecodingDialog_Load(object sender, EventArgs e)
        {
            XmlNode node = null;
            node = this._config.DocumentElement["CONFIGDECODE"]["DECODING"];
            if (node != null)
            {
                try
                {
                    // Any value other than "0" counts as left to right, so "1" and "2" both check
                    // the left radio. A missing attribute lands in the catch and leaves both
                    // radios unchecked.
                    this.radioGlobalReadDirectionLeftToRight.Checked = node.Attributes["DEFAULTDIRECTION"].Value != "0";
                    this.radioGlobalReadDirectionRightToLeft.Checked = node.Attributes["DEFAULTDIRECTION"].Value == "0";
                }
                catch (Exception)
                {
                }
            }
            if (node != null)
            {
                try
                {
                    // Any value but "0" turns the option on. A missing attribute lands in the
                    // catch and reads as off.
                    this.checkGlobalReadDirectionTryReverse.Checked = node.Attributes["TRYREVERSE"].Value != "0";
                }
                catch
                {
                    this.checkGlobalReadDirectionTryReverse.Checked = false;
                }
                try
                {
                    this.checkDecodeNegativeSymbol.Checked = node.Attributes["TRYINVERS"].Value != "0";
                }
                catch
                {
                    this.checkDecodeNegativeSymbol.Checked = false;
                }
            }
            Ixberel.IO.Localization.Localizator.Translate(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.checkGlobalReadDirectionTryReverse = new CheckBox();
            this.radioGlobalReadDirectionLeftToRight = new RadioButton();
            this.radioGlobalReadDirectionRightToLeft = new RadioButton();
            this.panel2 = new Panel();
            this.labelGlobalReverseReadDirection = new Label();
            this.groupboxDecoder = new GroupBox();
            this.checkDecodeNegativeSymbol = new CheckBox();
            this.panel2.SuspendLayout();
            this.groupboxDecoder.SuspendLayout();
            base.SuspendLayout();
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(0x1fc, 0xf2);
            this.buttonOK.Margin = new Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x95, 30);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(0x1fc, 0x117);
            this.buttonCancel.Margin = new Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x95, 30);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.checkGlobalReadDirectionTryReverse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkGlobalReadDirectionTryReverse.CheckAlign = ContentAlignment.TopLeft;
            this.checkGlobalReadDirectionTryReverse.Location = new Point(8, 0x93);
            this.checkGlobalReadDirectionTryReverse.Margin = new Padding(4);
            this.checkGlobalReadDirectionTryReverse.Name = "checkGlobalReadDirectionTryReverse";
            this.checkGlobalReadDirectionTryReverse.Size = new Size(0x270, 0x37);
            this.checkGlobalReadDirectionTryReverse.TabIndex = 3;
            this.checkGlobalReadDirectionTryReverse.Text = "If decoding fails try reverse direction too";
            this.checkGlobalReadDirectionTryReverse.TextAlign = ContentAlignment.TopLeft;
            this.checkGlobalReadDirectionTryReverse.UseVisualStyleBackColor = true;
            this.radioGlobalReadDirectionLeftToRight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radioGlobalReadDirectionLeftToRight.AutoSize = true;
            this.radioGlobalReadDirectionLeftToRight.Location = new Point(4, 4);
            this.radioGlobalReadDirectionLeftToRight.Margin = new Padding(4);
            this.radioGlobalReadDirectionLeftToRight.Name = "radioGlobalReadDirectionLeftToRight";
            this.radioGlobalReadDirectionLeftToRight.Size = new Size(0x8e, 20);
            this.radioGlobalReadDirectionLeftToRight.TabIndex = 0;
            this.radioGlobalReadDirectionLeftToRight.TabStop = true;
            this.radioGlobalReadDirectionLeftToRight.Text = "Left to right (Default)";
            this.radioGlobalReadDirectionLeftToRight.UseVisualStyleBackColor = true;
            this.radioGlobalReadDirectionRightToLeft.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radioGlobalReadDirectionRightToLeft.AutoSize = true;
            this.radioGlobalReadDirectionRightToLeft.Location = new Point(4, 0x20);
            this.radioGlobalReadDirectionRightToLeft.Margin = new Padding(4);
            this.radioGlobalReadDirectionRightToLeft.Name = "radioGlobalReadDirectionRightToLeft";
            this.radioGlobalReadDirectionRightToLeft.Size = new Size(0x5b, 20);
            this.radioGlobalReadDirectionRightToLeft.TabIndex = 1;
            this.radioGlobalReadDirectionRightToLeft.TabStop = true;
            this.radioGlobalReadDirectionRightToLeft.Text = "Right to left";
            this.radioGlobalReadDirectionRightToLeft.UseVisualStyleBackColor = true;
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.Controls.Add(this.radioGlobalReadDirectionLeftToRight);
            this.panel2.Controls.Add(this.radioGlobalReadDirectionRightToLeft);
            this.panel2.Location = new Point(0x21, 0x35);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x255, 0x39);
            this.panel2.TabIndex = 1;
            this.labelGlobalReverseReadDirection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelGlobalReverseReadDirection.Location = new Point(8, 0x19);
            this.labelGlobalReverseReadDirection.Margin = new Padding(4, 0, 4, 0);
            this.labelGlobalReverseReadDirection.Name = "labelGlobalReverseReadDirection";
            this.labelGlobalReverseReadDirection.Size = new Size(0x25a, 0x19);
            this.labelGlobalReverseReadDirection.TabIndex = 0;
            this.labelGlobalReverseReadDirection.Text = "Global direction to decode:";
            this.groupboxDecoder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupboxDecoder.Controls.Add(this.checkDecodeNegativeSymbol);
            this.groupboxDecoder.Controls.Add(this.labelGlobalReverseReadDirection);
            this.groupboxDecoder.Controls.Add(this.checkGlobalReadDirectionTryReverse);
            this.groupboxDecoder.Controls.Add(this.panel2);
            this.groupboxDecoder.Location = new Point(0x10, 15);
            this.groupboxDecoder.Margin = new Padding(4);
            this.groupboxDecoder.Name = "groupboxDecoder";
            this.groupboxDecoder.Padding = new Padding(4);
            this.groupboxDecoder.Size = new Size(0x282, 0xd1);
            this.groupboxDecoder.TabIndex = 0;
            this.groupboxDecoder.TabStop = false;
            this.groupboxDecoder.Text = "Settings for Decoder (1D)";
            this.checkDecodeNegativeSymbol.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkDecodeNegativeSymbol.CheckAlign = ContentAlignment.TopLeft;
            this.checkDecodeNegativeSymbol.Location = new Point(8, 0x75);
            this.checkDecodeNegativeSymbol.Margin = new Padding(4);
            this.checkDecodeNegativeSymbol.Name = "checkDecodeNegativeSymbol";
            this.checkDecodeNegativeSymbol.Size = new Size(0x26e, 0x19);
            this.checkDecodeNegativeSymbol.TabIndex = 2;
            this.checkDecodeNegativeSymbol.Text = "Decode inverted (negative) symbols";
            this.checkDecodeNegativeSymbol.TextAlign = ContentAlignment.TopLeft;
            this.checkDecodeNegativeSymbol.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(0x2a2, 0x146);
            base.Controls.Add(this.groupboxDecoder);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            this.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Margin = new Padding(4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(680, 0x162);
            base.Name = "ConfigDecodingDialog";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configure global Parameters for Decoding and Verifing";
            base.Load += new EventHandler(this.ConfigDecodingDialog_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupboxDecoder.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public XmlDocument Config
        {
            get
            {
                return this._config;
            }
            set
            {
                this._config = value;
            }
        }
    }
}
