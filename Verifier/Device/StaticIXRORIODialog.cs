/*
 * Shows the latest IXRORIO value pushed in through IXRORIOValue. It closes with Cancel when the
 * user presses Stop, or Escape, which CancelButton routes to the same click handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Modeless window of a static IXRORIO measurement: it shows the last value the device sent.
    /// Stop closes it with Cancel, which the document answers by detaching the device; a stop
    /// from the device closes it with OK.
    /// </summary>
    public class StaticIXRORIODialog : DialogForm
    {
        private System.Windows.Forms.Label labelValueCaption;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Button buttonStop;
        private int _ixrorioValue;

        /// <summary> The last value received from the device. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IXRORIOValue
        {
            get { return _ixrorioValue; }
            set
            {
                // Each assignment updates the label as well. Until the first one, the label shows
                // "--" while the getter returns 0.
                _ixrorioValue = value;
                labelValue.Text = _ixrorioValue.ToString();
            }
        }

        public StaticIXRORIODialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        private void InitializeComponent()
        {
            this.labelValueCaption = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelValueCaption
            // 
            this.labelValueCaption.Location = new System.Drawing.Point(12, 9);
            this.labelValueCaption.Name = "labelValueCaption";
            this.labelValueCaption.Size = new System.Drawing.Size(270, 18);
            this.labelValueCaption.TabIndex = 0;
            this.labelValueCaption.Text = "IXRORIO value:";
            // 
            // labelValue
            // 
            this.labelValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.labelValue.Location = new System.Drawing.Point(12, 30);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(270, 50);
            this.labelValue.TabIndex = 1;
            this.labelValue.Text = "--";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(207, 90);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // StaticIXRORIODialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonStop;
            this.ClientSize = new System.Drawing.Size(294, 125);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelValueCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StaticIXRORIODialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Static IXRORIO Measurement";
            this.ResumeLayout(false);
        }
    }
}
