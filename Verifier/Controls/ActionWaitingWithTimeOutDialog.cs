/*
 * Shows a message and a marquee bar while the device is busy, and lets the caller lock closing.
 * CanBeClosed keeps three things in step: the flag that WndProc checks, the Close button's Enabled
 * state and the title bar's control box. Locking them together means the user has no visible close
 * control and no system close command that gets through.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Modeless window shown while the PC waits for the device to finish an action (MessageString
    /// tells which). The document closes it when the device answers or its timer runs out; while
    /// CanBeClosed is false the user cannot close it.
    /// </summary>
    public class ActionWaitingWithTimeOutDialog : DialogForm
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Starts true, so a new dialog can be closed until a caller sets CanBeClosed to false.
        /// WndProc reads this field, not the button state.
        /// </summary>
        private bool _canBeClosed = true;

        public ActionWaitingWithTimeOutDialog(MorpheusDevice device)
        {
            InitializeComponent();
            Localizator.Translate(this);
            // The device name is appended only when a device with a non-empty name is given,
            // giving for example "Please wait - name". It comes after Translate, so the suffix is
            // added to whatever caption Translate left.
            if (device != null && !string.IsNullOrEmpty(device.Name))
            {
                this.Text = this.Text + " - " + device.Name;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MessageString
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanBeClosed
        {
            get { return _canBeClosed; }
            set
            {
                _canBeClosed = value;
                buttonClose.Enabled = value;
                this.ControlBox = value;
            }
        }

        /// <summary>
        /// The user closes a window by the system command SC_CLOSE (its close box, Alt+F4), which
        /// is refused while CanBeClosed is false; the document's Close() is not one and closes it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112, SC_CLOSE = 0xF060;
            // The low four bits of wParam are used by the system, so they are masked off before
            // comparing. For example, 0xF062 still counts as SC_CLOSE.
            if (!_canBeClosed && m.Msg == WM_SYSCOMMAND && ((int)m.WParam & 0xFFF0) == SC_CLOSE)
            {
                return;
            }
            base.WndProc(ref m);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(330, 48);
            this.labelMessage.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 62);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(249, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(267, 62);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ActionWaitingWithTimeOutDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 97);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionWaitingWithTimeOutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }
    }
}
