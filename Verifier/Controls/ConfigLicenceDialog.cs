/*
 * Config is edited in place and, in the blocking mode, a short exchange with the device runs on
 * top of it. OK writes the two trimmed fields into the licence element; outside the blocking mode
 * that ends the dialog, inside it the element is copied into a new document, sent, and the timer
 * is started. The timer's single tick asks the device for its licences. The
 * IsAuditTrailOptionActive setter then stops the timer and queues the close.
 * IsAuditTrailBlockingInputMode is read when the dialog loads, so it must be set before the dialog
 * is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
    /// <summary>
    /// Takes the customer number and the activation code the user was given and puts them, as
    /// typed, into the CONFIGLICENCE element of Config (attributes CUSTOMERNUMBER and
    /// ACTIVATIONCODE). The dialog checks nothing: the device decides whether the code unlocks a
    /// licence. Modal use returns OK, Cancel or Abort (close the application). In the blocking
    /// mode of the audit trail (IsAuditTrailBlockingInputMode) it is modeless: OK sends the
    /// licence to TheMorpheusDevice and asks it for its licences again; the dialog closes once the
    /// document reports the audit trail option (IsAuditTrailOptionActive).
    /// </summary>
    public class ConfigLicenceDialog : DialogForm
    {
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelCustomerNumber;
        private System.Windows.Forms.TextBox textCustomerNumber;
        private System.Windows.Forms.Label labelActivationCode;
        private System.Windows.Forms.TextBox textActivationCode;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonCloseApplication;
        private System.Windows.Forms.Timer timerRequestLicence;

        private XmlDocument _config;
        private bool _isAuditTrailBlockingInputMode;
        private bool _isAuditTrailOptionActive;
        private MorpheusDevice _morpheusDevice;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config
        {
            get { return _config; }
            set { _config = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAuditTrailBlockingInputMode
        {
            get { return _isAuditTrailBlockingInputMode; }
            set { _isAuditTrailBlockingInputMode = value; }
        }

        /// <summary>
        /// Set by the document from the device's licences; once true in the blocking mode the
        /// dialog has done its work and closes.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAuditTrailOptionActive
        {
            get { return _isAuditTrailOptionActive; }
            set
            {
                _isAuditTrailOptionActive = value;
                // Only a true value in the blocking mode while shown acts. A dialog not yet
                // visible, or one in modal mode, just stores the flag.
                if (value && _isAuditTrailBlockingInputMode && this.Visible)
                {
                    StopActions();
                    // Closed after the document's handler has run, which may close it itself.
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        // The state seen in the setter is checked again here, since the dialog may
                        // have closed or been disposed before the queued call runs.
                        if (!this.IsDisposed && this.Visible)
                        {
                            CloseWith(DialogResult.OK);
                        }
                    }));
                }
            }
        }

        /// <summary> The device the blocking mode sends the licence to. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MorpheusDevice TheMorpheusDevice
        {
            get { return _morpheusDevice; }
            set { _morpheusDevice = value; }
        }

        public ConfigLicenceDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void ConfigLicenceDialog_Load(object sender, EventArgs e)
        {
            // The mode is read once on Load, so changing it later alters neither this text nor the
            // close button.
            if (_isAuditTrailBlockingInputMode)
            {
                labelInfo.Text = Localizator.Translate("ConfigLicenceDialog.Text.AuditTrailOptionMissing",
                    "The device has no licence for the Audit Trail System. Enter the activation code for it.");
            }
            // With this button hidden in the blocking mode, only OK or Cancel can end the dialog
            // there.
            buttonCloseApplication.Visible = !_isAuditTrailBlockingInputMode;
        }

        /// <summary> Stops the pending request of the device's licences. </summary>
        public void StopActions()
        {
            // Only the timer is stopped; a licence already sent to the device stays sent.
            timerRequestLicence.Stop();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no loaded document, nothing is written and the dialog stays open in either
            // mode.
            if (_config == null || _config.DocumentElement == null)
            {
                return;
            }
            // The element name is the command's name in upper case, so renaming that enum member
            // changes the element written into Config.
            XmlNode licence = SettingFile.InsertNode(_config, _config.DocumentElement, CommandType.ConfigLicence.ToString().ToUpper());
            // Both values are trimmed, so leading and trailing spaces typed by the user never
            // reach Config.
            SettingFile.EditAttribute(_config, licence, "CUSTOMERNUMBER", textCustomerNumber.Text.Trim());
            SettingFile.EditAttribute(_config, licence, "ACTIVATIONCODE", textActivationCode.Text.Trim());

            if (!_isAuditTrailBlockingInputMode)
            {
                CloseWith(DialogResult.OK);
                return;
            }
            // Without a device, OK in the blocking mode only writes Config and leaves the dialog
            // open with no request pending.
            if (_morpheusDevice != null)
            {
                XmlDocument send = new XmlDocument();
                // The licence element is sent alone under a VERIFIER root, so nothing else from
                // Config leaves with it. ImportNode with a deep copy is needed because a node
                // cannot be appended to a different document.
                send.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                send.DocumentElement.AppendChild(send.ImportNode(licence, true));
                _morpheusDevice.Send(CommandType.ConfigLicence, send);
                timerRequestLicence.Start();
            }
        }

        /// <summary>
        /// The device has taken the licence in by now: its licences are asked for, which tells the
        /// document whether the audit trail option is there.
        /// </summary>
        private void timerRequestLicence_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each OK leads to one licence request. If the answer
            // never turns the option on, the dialog stays open until OK or Cancel is pressed
            // again.
            timerRequestLicence.Stop();
            if (_morpheusDevice != null)
            {
                _morpheusDevice.Send(CommandType.RequestConfigLicence);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        private void buttonCloseApplication_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Abort);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelCustomerNumber = new System.Windows.Forms.Label();
            this.textCustomerNumber = new System.Windows.Forms.TextBox();
            this.labelActivationCode = new System.Windows.Forms.Label();
            this.textActivationCode = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonCloseApplication = new System.Windows.Forms.Button();
            this.timerRequestLicence = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(360, 32);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Enter the activation code of the licence.";
            PlaceField(this.labelCustomerNumber, this.textCustomerNumber, "CustomerNumber", "Customer number:", 47, 1, 120, 234);
            PlaceField(this.labelActivationCode, this.textActivationCode, "ActivationCode", "Activation code:", 73, 3, 120, 234);
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 216, 106, 5, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // buttonCloseApplication
            // 
            this.buttonCloseApplication.Location = new System.Drawing.Point(12, 106);
            this.buttonCloseApplication.Name = "buttonCloseApplication";
            this.buttonCloseApplication.Size = new System.Drawing.Size(140, 23);
            this.buttonCloseApplication.TabIndex = 7;
            this.buttonCloseApplication.Text = "Close application";
            this.buttonCloseApplication.Click += new System.EventHandler(this.buttonCloseApplication_Click);
            // 
            // timerRequestLicence
            // 
            this.timerRequestLicence.Interval = 2000;
            this.timerRequestLicence.Tick += new System.EventHandler(this.timerRequestLicence_Tick);
            // 
            // ConfigLicenceDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 141);
            this.Controls.Add(this.buttonCloseApplication);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textActivationCode);
            this.Controls.Add(this.labelActivationCode);
            this.Controls.Add(this.textCustomerNumber);
            this.Controls.Add(this.labelCustomerNumber);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigLicenceDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licence";
            this.Load += new System.EventHandler(this.ConfigLicenceDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
