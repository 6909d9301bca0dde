/*
 * Shows the progress of a loop that runs on the UI thread and lets the user stop it. Each Progress
 * assignment clamps the value into the bar's range. While the window is visible, it also handles
 * pending messages so an Abort click is processed. The loop then checks Aborted to see whether to
 * stop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Modeless progress window for a long loop on the UI thread: a caption, a description of the
    /// current item, a progress bar and an Abort button. Setting Progress lets the window handle
    /// pending input, so a click on Abort sets Aborted for the loop to see.
    /// </summary>
    public class ProgressDialog : DialogForm
    {
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonAbort;
        private bool _aborted;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Description
        {
            get { return labelDescription.Text; }
            set { labelDescription.Text = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Maximum
        {
            get { return progressBar.Maximum; }
            // A negative maximum becomes 0.
            set { progressBar.Maximum = Math.Max(value, 0); }
        }

        /// <summary> The current step, kept within 0..Maximum on the bar. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Progress
        {
            get { return progressBar.Value; }
            set
            {
                // With Maximum 10, a value of 15 shows as 10, and -3 shows as the bar's Minimum.
                progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(value, progressBar.Maximum));
                if (this.Visible)
                {
                    // Every pending message is handled here, not only the Abort click, so other
                    // handlers of the application can run inside the caller's loop.
                    Application.DoEvents();
                }
            }
        }

        /// <summary> True once the user clicked Abort. </summary>
        [Browsable(false)]
        public bool Aborted
        {
            get { return _aborted; }
        }

        public ProgressDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            // Never reset, so Aborted stays true for the rest of this dialog's life. Disabling the
            // button makes further clicks do nothing.
            _aborted = true;
            buttonAbort.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.labelDescription = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDescription.Location = new System.Drawing.Point(12, 9);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(370, 44);
            this.labelDescription.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 56);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(370, 20);
            this.progressBar.TabIndex = 1;
            // 
            // buttonAbort
            // 
            this.buttonAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbort.Location = new System.Drawing.Point(307, 86);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
            this.buttonAbort.TabIndex = 2;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 118);
            this.ControlBox = false;
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }
    }
}
