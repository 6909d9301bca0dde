/*
 * Shows the calibration step in a bold label and appends each text given to Progress as a line of
 * a read-only box. While IsError is non-zero, that text is red. IsResult switches between running
 * and ended: running shows a moving marquee bar with Close disabled, and ended shows a full bar
 * with Close enabled. The constructor sets IsResult to false, so a new window starts in the
 * running state. Close only closes with OK, and no CancelButton is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Modeless window that follows a calibration on the device: the step being calibrated and the
    /// messages the device reports, one under the other. IsError holds the device's result code
    /// (0: no error), shown in red when set; once IsResult is set the step has ended and the
    /// window may be closed. The document reads CalibrationStep and IsError when it closes.
    /// </summary>
    public class CalibrateProgressDialog : DialogForm
    {
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.TextBox textMessages;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonClose;

        private string _calibrationStep = "";
        private string _progress = "";
        private int _isError;
        private bool _isResult;

        /// <summary> The device's result code of the step; 0 when there is no error. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IsError
        {
            get { return _isError; }
            set
            {
                _isError = value;
                // The color applies to the whole message box, earlier messages included, not just
                // the latest one.
                textMessages.ForeColor = _isError != 0 ? Color.Red : SystemColors.WindowText;
            }
        }

        /// <summary> The step being calibrated, e.g. "WHITE" or "METRIC"; empty when none. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CalibrationStep
        {
            get { return _calibrationStep; }
            set
            {
                // Null is stored as empty, so the getter and the label never see null.
                _calibrationStep = value ?? "";
                labelStep.Text = _calibrationStep;
            }
        }

        /// <summary> Each text set here is added as a new message; the last one is returned. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Progress
        {
            get { return _progress; }
            set
            {
                _progress = value ?? "";
                // An empty or null text sets the getter's value to empty but adds no line.
                if (_progress.Length > 0)
                {
                    // A line break is added only between messages, so the box neither starts nor
                    // ends with an empty line.
                    if (textMessages.TextLength > 0)
                    {
                        textMessages.AppendText(Environment.NewLine);
                    }
                    // Line ends are first reduced to \n and then widened to the platform's line
                    // end. So "A\r\nB\nC" shows as three lines, and "\r\n" does not turn into a
                    // blank line.
                    textMessages.AppendText(_progress.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
                }
            }
        }

        /// <summary> True once the step has ended with a result. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsResult
        {
            get { return _isResult; }
            set
            {
                _isResult = value;
                progressBar.Style = _isResult ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
                // An ended step shows a full bar; a running one is reset to its minimum.
                progressBar.Value = _isResult ? progressBar.Maximum : progressBar.Minimum;
                buttonClose.Enabled = _isResult;
            }
        }

        public CalibrateProgressDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
            // Puts the bar in marquee style and disables Close before the window is first shown.
            IsResult = false;
        }

        public void ClearMessages()
        {
            // Empties the box and the last message. The step, the error code and the result state
            // stay as they are.
            _progress = "";
            textMessages.Clear();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.OK);
        }

        private void InitializeComponent()
        {
            this.labelStep = new System.Windows.Forms.Label();
            this.textMessages = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelStep
            // 
            this.labelStep.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelStep.Location = new System.Drawing.Point(12, 9);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(370, 20);
            this.labelStep.TabIndex = 0;
            // 
            // textMessages
            // 
            this.textMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textMessages.BackColor = System.Drawing.SystemColors.Window;
            this.textMessages.Location = new System.Drawing.Point(12, 32);
            this.textMessages.Multiline = true;
            this.textMessages.Name = "textMessages";
            this.textMessages.ReadOnly = true;
            this.textMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textMessages.Size = new System.Drawing.Size(370, 180);
            this.textMessages.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 222);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(289, 23);
            this.progressBar.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(307, 222);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CalibrateProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 257);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textMessages);
            this.Controls.Add(this.labelStep);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "CalibrateProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
