/*
 * Shows a byte buffer as readable text and as hex in a modeless window that is reused.
 * StartEvaluation clamps the count to the buffer and names each control byte and DEL in angle
 * brackets. It prints every other byte as the char with the same code, then shows the window.
 * Closing by the user only hides the window, so IsBusy tells whether the last evaluation is still
 * on screen.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Modeless window that shows the decoded content of a Data Matrix code as it would go to the
    /// serial port: title, subtitle, byte count, the content with its control characters named
    /// (e.g. &lt;GS&gt;, &lt;RS&gt;, &lt;EOT&gt;) and the bytes in hex. It is busy while shown.
    /// </summary>
    public class DataMatrixCheckerEvalDialog : DialogForm
    {
        /// <summary>
        /// Indexed by byte value. Its 32 entries name codes 0 to 31, so any byte below the array's
        /// length is shown by name.
        /// </summary>
        private static readonly string[] ControlNames = new string[]
        {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US"
        };

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelSubTitle;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.TextBox textContent;
        private System.Windows.Forms.TextBox textHex;
        private System.Windows.Forms.Button buttonClose;

        public DataMatrixCheckerEvalDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        /// <summary> True while an evaluation is shown. </summary>
        public bool IsBusy()
        {
            return this.Visible;
        }

        /// <summary>
        /// Shows the first count bytes of content.
        /// </summary>
        public void StartEvaluation(string title, string subTitle, int count, byte[] content)
        {
            if (content == null)
            {
                content = new byte[0];
            }
            // Clamps count to 0..content.Length. For example, count 50 with 20 bytes shows 20
            // bytes, and a negative count shows nothing.
            count = Math.Max(0, Math.Min(count, content.Length));

            StringBuilder text = new StringBuilder();
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                byte b = content[i];
                if (b < ControlNames.Length)
                {
                    text.Append("<" + ControlNames[b] + ">");
                }
                else if (b == 0x7F)
                {
                    text.Append("<DEL>");
                }
                else
                {
                    // A byte of 0x80 or above becomes the char with that code (U+0080 to U+00FF),
                    // not part of a decoded multi-byte sequence.
                    text.Append((char)b);
                }
                hex.Append(b.ToString("X2"));
                // Prints sixteen hex pairs per line. For example, index 15 ends the first line and
                // index 16 starts the second.
                hex.Append((i + 1) % 16 == 0 ? Environment.NewLine : " ");
            }

            labelTitle.Text = title;
            labelSubTitle.Text = subTitle;
            labelCount.Text = count.ToString() + " Bytes";
            textContent.Text = text.ToString();
            textHex.Text = hex.ToString();
            this.Show();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The window is reused for the next evaluation, so closing only hides it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form alive for the next StartEvaluation. Other close
                // reasons, such as the application exiting, still close it.
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelSubTitle = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.textContent = new System.Windows.Forms.TextBox();
            this.textHex = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(450, 20);
            this.labelTitle.TabIndex = 0;
            // 
            // labelSubTitle
            // 
            this.labelSubTitle.Location = new System.Drawing.Point(12, 31);
            this.labelSubTitle.Name = "labelSubTitle";
            this.labelSubTitle.Size = new System.Drawing.Size(350, 18);
            this.labelSubTitle.TabIndex = 1;
            // 
            // labelCount
            // 
            this.labelCount.Location = new System.Drawing.Point(362, 31);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(100, 18);
            this.labelCount.TabIndex = 2;
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textContent
            // 
            this.textContent.Location = new System.Drawing.Point(12, 52);
            this.textContent.Multiline = true;
            this.textContent.Name = "textContent";
            this.textContent.ReadOnly = true;
            this.textContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textContent.Size = new System.Drawing.Size(450, 90);
            this.textContent.TabIndex = 3;
            // 
            // textHex
            // 
            this.textHex.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textHex.Location = new System.Drawing.Point(12, 148);
            this.textHex.Multiline = true;
            this.textHex.Name = "textHex";
            this.textHex.ReadOnly = true;
            this.textHex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textHex.Size = new System.Drawing.Size(450, 120);
            this.textHex.TabIndex = 4;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(387, 278);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // DataMatrixCheckerEvalDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(474, 313);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textHex);
            this.Controls.Add(this.textContent);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataMatrixCheckerEvalDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datamatrix Checker Evaluation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
