/*
 * Small modeless progress window for a device evaluation. The constructor adds the device name to
 * the caption after translation, so the name follows the translated text.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Modeless window that follows an evaluation on the device: SetProgress shows the device's
    /// progress (step ITER of MAX and its message), StopEvaluation that the evaluation is being
    /// stopped. The document closes it when the evaluation has ended.
    /// </summary>
    public class EvaluationProgressDialog : DialogForm
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ProgressBar progressBar;

        public EvaluationProgressDialog(MorpheusDevice device)
        {
            InitializeComponent();
            Localizator.Translate(this);
            if (device != null && !string.IsNullOrEmpty(device.Name))
            {
                this.Text = this.Text + " - " + device.Name;
            }
        }

        /// <summary> Step iter of max; msg describes it. </summary>
        public void SetProgress(int max, int iter, string msg)
        {
            // Switches back from marquee in case StopEvaluation ran before.
            progressBar.Style = ProgressBarStyle.Continuous;
            // A max of 0 or less becomes 1, so the bar always has a range.
            progressBar.Maximum = Math.Max(max, 1);
            // iter is clamped into 0..Maximum, so an out-of-range value never reaches
            // ProgressBar.Value. For example, max 0 and iter 5 gives 1, and iter -3 gives 0.
            progressBar.Value = Math.Max(0, Math.Min(iter, progressBar.Maximum));
            labelMessage.Text = msg;
        }

        /// <summary> Shows that the evaluation is being stopped. </summary>
        public void StopEvaluation()
        {
            // Marquee mode shows activity without a step count.
            progressBar.Style = ProgressBarStyle.Marquee;
            labelMessage.Text = Localizator.Translate("EvaluationProgressDialog.Text.Stopping", "The evaluation is being stopped ...");
        }

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(300, 36);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Evaluation";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 50);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 23);
            this.progressBar.TabIndex = 1;
            // 
            // EvaluationProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 85);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvaluationProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Evaluation";
            this.ResumeLayout(false);
        }
    }
}
