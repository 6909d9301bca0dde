/*
 * Records a calibration reference for the connected device and produces a PDF report from it. The
 * card type is either selected on the first page or, for some device types, set directly from the
 * device serial number. Card type, item number and serial number are read from and written back to
 * the "Calibration" node of the user configuration, which is saved only when a value changed.
 * Generate sends a command to the device and sets _processStati to WaitingForScan; the scan result
 * arrives later through the public SetSymbolResult, which ignores results in any other state. A
 * valid result is written into an embedded .docx template by Replace1DContentInDocFile or
 * Replace2DContentInDocFile. LibreOffice then converts it headless through a generated batch file,
 * and the PDF is copied, opened and the dialog closed with OK.
 */
namespace Verifier.Device
{
    using Ixberel.IO.Configuration;
    using Ixberel.IO.Localization;
    using Ixberel.VrfDataServerClient;
    using Novacode;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using Verifier;
    using Verifier.Network.Morpheus;
    using Verifier.SymbolResult;

    /// <summary>
    /// Two-page dialog. The first page picks the calibration card; the second takes the item and
    /// serial number and starts a scan. SetSymbolResult checks the scanned reference symbol and,
    /// when it matches, fills a Word template, converts it to PDF and opens the copy placed in the
    /// user's documents folder.
    /// </summary>
    public class GenerateCalibReferenceDialog : Form
    {
        private IContainer components;
        private Button buttonCancel;
        private Panel panelSelection;
        private Label labelStatus;
        private Label labelSelectionCard;
        private RadioButton radioButtonCalibCardSC3;
        private RadioButton radioButtonTestCode;
        private Button buttonNext;
        private Panel panelSetting;
        private Button buttonGenerate;
        private Label labelCardType;
        private TextBox textBoxItemNumber;
        private Label labelItemNumber;
        private TextBox textBoxSerialNumber;
        private Label labelSerialNumber;
        private Label labelGenerateDate;
        private Label labelReferanceDevice;
        private Label labelInfo;
        /// <summary>
        /// Set once by the constructor. Its SerialNumber decides the device type and page flow and
        /// is written into the report, and Send issues the generate commands.
        /// </summary>
        private MorpheusDevice _device;
        /// <summary>
        /// Kept as an int and compared against CablirationCardTypes values cast to int; the same
        /// integer is what Next stores in the CardType attribute.
        /// </summary>
        private int _calibrationCardtype;
        /// <summary>
        /// Captured once in Load, so the date shown on the page and written as Card_CreateDate is
        /// the time the dialog opened, not the time the report was built.
        /// </summary>
        private DateTime _createDateTime;
        /// <summary>
        /// Gate for SetSymbolResult: results are only processed while this is WaitingForScan.
        /// </summary>
        private ProcessingStatus _processStati;

        /// <summary>
        /// Standard form dispose pattern: designer components are released only on an explicit
        /// dispose, and the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two panels of the same size at almost the same position, and only one is visible
        /// at a time: panelSelection starts visible and panelSetting hidden, and Load or Next swap
        /// them. The Cancel button is added to the form itself, outside both panels, so it stays
        /// usable on either page and also serves as the form's CancelButton for the Escape key.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.buttonNext = new System.Windows.Forms.Button();
            this.radioButtonCalibCardSC3 = new System.Windows.Forms.RadioButton();
            this.labelSelectionCard = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.radioButtonTestCode = new System.Windows.Forms.RadioButton();
            this.panelSetting = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelReferanceDevice = new System.Windows.Forms.Label();
            this.labelGenerateDate = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.textBoxItemNumber = new System.Windows.Forms.TextBox();
            this.labelItemNumber = new System.Windows.Forms.Label();
            this.labelCardType = new System.Windows.Forms.Label();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.panelSelection.SuspendLayout();
            this.panelSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            //
            this.buttonCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(282, 420);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(140, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelSelection
            // 
            this.panelSelection.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.panelSelection.Controls.Add(this.buttonNext);
            this.panelSelection.Controls.Add(this.radioButtonCalibCardSC3);
            this.panelSelection.Controls.Add(this.labelSelectionCard);
            this.panelSelection.Controls.Add(this.labelStatus);
            this.panelSelection.Controls.Add(this.radioButtonTestCode);
            this.panelSelection.Location = new System.Drawing.Point(12, 12);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(410, 394);
            this.panelSelection.TabIndex = 7;
            // 
            // buttonNext
            //
            this.buttonNext.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.buttonNext.DialogResult = DialogResult.Cancel;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonNext.Location = new System.Drawing.Point(135, 281);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(140, 30);
            this.buttonNext.TabIndex = 7;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // radioButtonCalibCardSC3
            // 
            this.radioButtonCalibCardSC3.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.radioButtonCalibCardSC3.Checked = true;
            this.radioButtonCalibCardSC3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonCalibCardSC3.Location = new System.Drawing.Point(40, 209);
            this.radioButtonCalibCardSC3.Name = "radioButtonCalibCardSC3";
            this.radioButtonCalibCardSC3.Size = new System.Drawing.Size(346, 24);
            this.radioButtonCalibCardSC3.TabIndex = 3;
            this.radioButtonCalibCardSC3.TabStop = true;
            this.radioButtonCalibCardSC3.Text = "Brarivo ScanCheck 3 und Chek ER";
            this.radioButtonCalibCardSC3.UseVisualStyleBackColor = true;
            // 
            // labelSelectionCard
            //
            this.labelSelectionCard.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.labelSelectionCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectionCard.Location = new System.Drawing.Point(13, 129);
            this.labelSelectionCard.Name = "labelSelectionCard";
            this.labelSelectionCard.Size = new System.Drawing.Size(362, 21);
            this.labelSelectionCard.TabIndex = 1;
            this.labelSelectionCard.Text = "Select calibration card type:";
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(26, 25);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(362, 92);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "Status:";
            this.labelStatus.Visible = false;
            // 
            // radioButtonTestCode
            //
            this.radioButtonTestCode.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.radioButtonTestCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTestCode.Location = new System.Drawing.Point(40, 169);
            this.radioButtonTestCode.Name = "radioButtonTestCode";
            this.radioButtonTestCode.Size = new System.Drawing.Size(346, 24);
            this.radioButtonTestCode.TabIndex = 2;
            this.radioButtonTestCode.Text = "Brarivo Test Code for LD3 and LD4";
            this.radioButtonTestCode.UseVisualStyleBackColor = true;
            // 
            // panelSetting
            // 
            this.panelSetting.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.panelSetting.Controls.Add(this.labelInfo);
            this.panelSetting.Controls.Add(this.labelReferanceDevice);
            this.panelSetting.Controls.Add(this.labelGenerateDate);
            this.panelSetting.Controls.Add(this.textBoxSerialNumber);
            this.panelSetting.Controls.Add(this.labelSerialNumber);
            this.panelSetting.Controls.Add(this.textBoxItemNumber);
            this.panelSetting.Controls.Add(this.labelItemNumber);
            this.panelSetting.Controls.Add(this.labelCardType);
            this.panelSetting.Controls.Add(this.buttonGenerate);
            this.panelSetting.Location = new System.Drawing.Point(12, 14);
            this.panelSetting.Name = "panelSetting";
            this.panelSetting.Size = new System.Drawing.Size(410, 394);
            this.panelSetting.TabIndex = 8;
            this.panelSetting.Visible = false;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(13, 234);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(384, 90);
            this.labelInfo.TabIndex = 15;
            this.labelInfo.Text = " - Please position the device to the calibration symbol on the calibration card.\r\n - Then press the button \"Generate Report\".";
            // 
            // labelReferanceDevice
            // 
            this.labelReferanceDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReferanceDevice.Location = new System.Drawing.Point(13, 182);
            this.labelReferanceDevice.Name = "labelReferanceDevice";
            this.labelReferanceDevice.Size = new System.Drawing.Size(384, 21);
            this.labelReferanceDevice.TabIndex = 14;
            this.labelReferanceDevice.Text = "Reference Device:";
            // 
            // labelGenerateDate
            // 
            this.labelGenerateDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGenerateDate.Location = new System.Drawing.Point(13, 136);
            this.labelGenerateDate.Name = "labelGenerateDate";
            this.labelGenerateDate.Size = new System.Drawing.Size(384, 21);
            this.labelGenerateDate.TabIndex = 13;
            this.labelGenerateDate.Text = "Generated on:";
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new System.Drawing.Point(241, 93);
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new System.Drawing.Size(134, 20);
            this.textBoxSerialNumber.TabIndex = 12;
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSerialNumber.Location = new System.Drawing.Point(13, 91);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(190, 21);
            this.labelSerialNumber.TabIndex = 11;
            this.labelSerialNumber.Text = "Serial number:";
            // 
            // textBoxItemNumber
            // 
            this.textBoxItemNumber.Location = new System.Drawing.Point(241, 51);
            this.textBoxItemNumber.Name = "textBoxItemNumber";
            this.textBoxItemNumber.Size = new System.Drawing.Size(134, 20);
            this.textBoxItemNumber.TabIndex = 10;
            // 
            // labelItemNumber
            // 
            this.labelItemNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemNumber.Location = new System.Drawing.Point(13, 49);
            this.labelItemNumber.Name = "labelItemNumber";
            this.labelItemNumber.Size = new System.Drawing.Size(190, 21);
            this.labelItemNumber.TabIndex = 9;
            this.labelItemNumber.Text = "Item number:";
            // 
            // labelCardType
            // 
            this.labelCardType.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.labelCardType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCardType.Location = new System.Drawing.Point(3, 11);
            this.labelCardType.Name = "labelCardType";
            this.labelCardType.Size = new System.Drawing.Size(404, 21);
            this.labelCardType.TabIndex = 8;
            this.labelCardType.Text = "Card type:";
            // 
            // buttonGenerate
            //
            this.buttonGenerate.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.buttonGenerate.DialogResult = DialogResult.Cancel;
            this.buttonGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonGenerate.Location = new System.Drawing.Point(111, 340);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(183, 30);
            this.buttonGenerate.TabIndex = 7;
            this.buttonGenerate.Text = "Generate Report";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // GenerateCalibReferenceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(434, 462);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelSetting);
            this.Controls.Add(this.panelSelection);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 500);
            this.Name = "GenerateCalibReferenceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generate calibration reference report dialog";
            this.Load += new System.EventHandler(this.GenerateCalibReferenceDialog_Load);
            this.panelSelection.ResumeLayout(false);
            this.panelSetting.ResumeLayout(false);
            this.panelSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        public GenerateCalibReferenceDialog(MorpheusDevice device)
        {
            // The controls must exist before Load runs, because Load switches panel visibility and
            // appends to label texts.
            this.InitializeComponent();
            this._device = device;
            // The card type stays None until Load picks MLV or the user presses Next.
            this._calibrationCardtype = (int)CablirationCardTypes.None;
        }

        /// <summary>
        /// Runs once when the form is first shown. It reads the Calibration node once and uses it
        /// both to preselect the card and to prefill the serial number, chooses the start page from
        /// the device type, and then appends values to the designer label texts.
        /// </summary>
        private void GenerateCalibReferenceDialog_Load(object sender, EventArgs e)
        {
            System.Xml.XmlNode node;
            DeviceTypes deviceType = DeviceTypes.Unknown;
            // Starting at None means a result that arrives before Generate is pressed is ignored
            // by SetSymbolResult.
            this._processStati = ProcessingStatus.None;
            this._createDateTime = DateTime.Now;
            // May be null when the user configuration has no Calibration node yet; both later
            // readers handle that inside their own try.
            node = Configuration.User.Xml.SelectSingleNode("Calibration");
            try
            {
                // MLV_2D and Morpheus_7 devices skip the selection page and always use the MLV
                // card. If Parse or the comparison throws, the designer defaults remain: the
                // selection page is shown and the card type stays None.
                deviceType = DeviceType.Parse(this._device.SerialNumber);
                if (DeviceType.isTheSameDeviceIgnorPlus(deviceType, DeviceTypes.DevMLV) || DeviceType.isTheSameDeviceIgnorPlus(deviceType, DeviceTypes.Morpheus_7))
                {
                    this.panelSelection.Visible = false;
                    this.panelSetting.Visible = true;
                    this._calibrationCardtype = (int)CablirationCardTypes.REAMLV;
                    // Set here because these devices never see the selection page, so
                    // buttonNext_Click, which sets the item number for the other cards, does not
                    // run for them.
                    this.textBoxItemNumber.Text = "030.025.200";
                }
                else
                {
                    // 1 is REASC3 in CablirationCardTypes, so SC3 is preselected when there is no
                    // stored value or it cannot be read.
                    int cardType = 1;
                    if (node != null)
                    {
                        try
                        {
                            // A missing attribute makes the indexer return null and the Value
                            // access throw, and a non-integer throws from int.Parse; both are
                            // caught and cardType stays 1.
                            cardType = int.Parse(node.Attributes["CardType"].Value);
                        }
                        catch
                        {
                        }
                    }
                    // A stored value that is neither type leaves both buttons unchecked, and Next
                    // then falls through to BRARIVOTestCode.
                    this.radioButtonCalibCardSC3.Checked = cardType == ((int)CablirationCardTypes.REASC3);
                    // With exactly one of the two checks true, the radio buttons reflect the
                    // stored choice. For example, a stored 2 checks the test-code button and
                    // unchecks SC3.
                    this.radioButtonTestCode.Checked = cardType == ((int)CablirationCardTypes.BRARIVOTestCode);
                    this.panelSelection.Visible = true;
                }
            }
            catch
            {
            }
            string serialNumber = "";
            try
            {
                // When there is no Calibration node, node is null and this throws. The catch
                // leaves the serial number empty.
                serialNumber = node.Attributes["SerialNumber"].Value;
                // Only the serial number is restored from the configuration. The item number box
                // is filled from a fixed default for the card, even though Generate also stores an
                // ItemNumber attribute.
                this.textBoxSerialNumber.Text = serialNumber;
            }
            catch
            {
            }
            // Appends to the designer text. Load runs once per dialog instance, so the text is not
            // appended twice.
            this.labelGenerateDate.Text = this.labelGenerateDate.Text + " " + this._createDateTime.ToShortDateString();
            Label labelReferanceDevice = this.labelReferanceDevice;
            // The device type text and the raw serial number are both appended, after the
            // designer's "Reference Device:" prefix.
            labelReferanceDevice.Text = labelReferanceDevice.Text + " " + DeviceType.Text(this._device.SerialNumber) + " " + this._device.SerialNumber;
            // The translated prefix replaces the designer's "Card type:" text rather than
            // appending to it.
            this.labelCardType.Text = Localizator.Translate("SymbolResult.Text.CalibrationCard", "Calibration card") + ": ";
            // On the selection-page path the card type is still None here, so
            // GetCalibrationCardTypeString returns "" and the label shows only the prefix until
            // Next rebuilds it.
            this.labelCardType.Text = this.labelCardType.Text + this.GetCalibrationCardTypeString(this._calibrationCardtype);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the caller of ShowDialog see Cancel.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Persists the item and serial number, then asks the device to generate the reference
        /// symbol result. It does not wait; the outcome comes back through SetSymbolResult.
        /// </summary>
        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            XmlNode settingnode = Configuration.User.Xml;
            XmlDocument currentDoc = Configuration.User.Xml.OwnerDocument;
            XmlNode node = settingnode.SelectSingleNode("Calibration");
            if (node == null)
            {
                // Creates the Calibration node under the user settings root, so the attribute
                // writes below always have a node to write to.
                node = Ixberel.IO.Configuration.SettingFile.InsertNode(currentDoc, settingnode, "Calibration");
            }
            // Values are trimmed both here and when written into the report, so surrounding spaces
            // never reach either one.
            string strValue = this.textBoxItemNumber.Text.Trim();
            string strMsgExisting = "";
            string modifiedInfo = "";
            try
            {
                // A non-empty return is taken to mean the stored value differs. Only then is the
                // attribute written and the text collected for the save message.
                modifiedInfo = BasicFunctions.checkAndSetOptionStringTypeValue(node, "ItemNumber", strValue);
                if (modifiedInfo.Length > 0)
                {
                    strMsgExisting += modifiedInfo;
                    // The attribute is edited only when a difference was reported, so an unchanged
                    // value causes no write.
                    Ixberel.IO.Configuration.SettingFile.EditAttribute(currentDoc, node, "ItemNumber", strValue);
                }
                // strValue is reused, so the serial number is compared and stored the same way as
                // the item number.
                strValue = this.textBoxSerialNumber.Text.Trim();
                modifiedInfo = BasicFunctions.checkAndSetOptionStringTypeValue(node, "SerialNumber", strValue);
                if (modifiedInfo.Length > 0)
                {
                    strMsgExisting += modifiedInfo;
                    Ixberel.IO.Configuration.SettingFile.EditAttribute(currentDoc, node, "SerialNumber", strValue);
                }
                // The configuration is saved once for both fields, and only when at least one
                // changed.
                if (strMsgExisting.Length > 0)
                {
                    try
                    {
                        string strMsg = "The last input in Generate Calib. Reference Dialog has been changed";
                        string actionInfo = "";
                        // Builds the message and fills actionInfo by reference; both are passed to
                        // Configuration.Save.
                        strMsg = Ixberel.VrfDataServerClient.Actions.createTextActionText(ActionIDs.Save_TW32_Config, false, strMsg, "", ref actionInfo);
                        Configuration.Save(strMsg, actionInfo);
                    }
                    catch (Exception exception)
                    {
                        string exptMsg = BasicFunctions.GetExeptionMsg(exception.Message);
                        // The failure message names the configuration directory and the exception
                        // text, so the user can see where the write was denied.
                        string pathInfo = "\n" + VrfDataServerDllClient.getDisplayPathName(Path.GetDirectoryName(Configuration.Config.Filename)) + "\n" + exptMsg;
                        string strNoTranslate = "Transwin32 configurations can not be saved! Perhaps You have no write access to the directory.";
                        string text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations", strNoTranslate, pathInfo);
                        // After a failed save the method continues, and the generate command below
                        // is still sent to the device.
                        FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch
            {
            }
            // The MLV card uses its own generate command; every other card type, including None,
            // uses the general one.
            if (this._calibrationCardtype == ((int)CablirationCardTypes.REAMLV))
            {
                // Only the MLV card type uses this command.
                this._device.Send(CommandType.GENERATE_MLV_CALIBARTIONGREF);
            }
            else
            {
                // Sent for REASC3, BRARIVOTestCode and None alike.
                this._device.Send(CommandType.GENERATE_CALIBARTIONGREF);
            }
            // The button stays disabled until a result arrives. Every failure path in
            // SetSymbolResult enables it again.
            this._processStati = ProcessingStatus.WaitingForScan;
            this.buttonGenerate.Enabled = false;
        }

        /// <summary>
        /// Switches to the settings page, sets the card type and default item number from the radio
        /// buttons, and saves the choice so Load can preselect it next time.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            this.panelSelection.Visible = false;
            this.panelSetting.Visible = true;
            // Choosing a card overwrites any typed item number with that card's default.
            if (this.radioButtonCalibCardSC3.Checked)
            {
                // Stored as 1 in CardType, which is the default Load falls back to.
                this._calibrationCardtype = (int)CablirationCardTypes.REASC3;
                this.textBoxItemNumber.Text = "030.007.340";
            }
            else
            {
                // Reached whenever SC3 is not checked, including when neither button is checked.
                this._calibrationCardtype = (int)CablirationCardTypes.BRARIVOTestCode;
                this.textBoxItemNumber.Text = "030.003.350";
            }
            XmlNode settingnode = Configuration.User.Xml;
            XmlDocument currentDoc = Configuration.User.Xml.OwnerDocument;
            XmlNode node = settingnode.SelectSingleNode("Calibration");
            if (node == null)
            {
                // Same node creation as in Generate, so Next works on a configuration that has
                // never had a Calibration node.
                node = Ixberel.IO.Configuration.SettingFile.InsertNode(currentDoc, settingnode, "Calibration");
            }
            try
            {
                // The selected card type is stored as its integer value. Load reads the same
                // CardType attribute to preselect the next time.
                string modified = BasicFunctions.checkAndSetOptionIntegerTypeValue(node, "CardType", this._calibrationCardtype);
                if (modified.Length > 0)
                {
                    try
                    {
                        // Stores the integer as text. Load parses it back with int.Parse, so only
                        // the numeric form is ever round-tripped.
                        Ixberel.IO.Configuration.SettingFile.EditAttribute(currentDoc, node, "CardType", this._calibrationCardtype.ToString());
                        string strMsg = "The selected Card type in Generate Calib. Reference Dialog has been changed.";
                        string actionInfo = "";
                        strMsg = Ixberel.VrfDataServerClient.Actions.createTextActionText(ActionIDs.Save_TW32_Config, false, strMsg, "", ref actionInfo);
                        // Saved right away, so the card choice is kept even if the dialog is
                        // cancelled afterwards.
                        Configuration.Save(strMsg, actionInfo);
                    }
                    catch (Exception exception)
                    {
                        string exptMsg = BasicFunctions.GetExeptionMsg(exception.Message);
                        string pathInfo = "\n" + VrfDataServerDllClient.getDisplayPathName(Path.GetDirectoryName(Configuration.Config.Filename)) + "\n" + exptMsg;
                        string strNoTranslate = "Transwin32 configurations can not be saved! Perhaps You have no write access to the directory.";
                        string text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations", strNoTranslate, pathInfo);
                        // After a save failure the page switch and card type stay in effect; only
                        // the stored choice is lost.
                        FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch
            {
            }
            // Rebuilds the label from scratch, so the empty card name written by Load is replaced.
            this.labelCardType.Text = Localizator.Translate("SymbolResult.Text.CalibrationCard", "Calibration card") + ": ";
            this.labelCardType.Text = this.labelCardType.Text + this.GetCalibrationCardTypeString(this._calibrationCardtype);
        }

        /// <summary>
        /// Called with a symbol result document. The root element must contain
        /// DOCUMENT/SYMBOLRESULT, because these two lookups sit outside any try.
        /// </summary>
        public void SetSymbolResult(XmlDocument xmldoc)
        {
            // Holds the DOCUMENT element; its SYMBOLRESULT child is the node all checks read from.
            XmlNode node;
            string reportFailed, reportFailedText;
            // Results are only used while a scan is expected. Generate sets WaitingForScan, a
            // valid scan moves to WaitingForGeneratingDoc so further results are ignored while the
            // report is built, and every failure path below returns to WaitingForScan and
            // re-enables the button.
            if (this._processStati == ProcessingStatus.WaitingForScan)
            {
                node = xmldoc.DocumentElement.SelectSingleNode("DOCUMENT");
                XmlNode result = node.SelectSingleNode("SYMBOLRESULT");
                int statusType = 0;
                try
                {
                    // If STATUS/TYPE is missing or not an integer, statusType stays 0 and the scan
                    // is rejected.
                    statusType = int.Parse(result["STATUS"].Attributes["TYPE"].Value);
                }
                catch
                {
                }
                // isValid starts true and each check is combined with &=, so a single failed
                // condition cannot be undone by a later one.
                bool isValid = true;
                // Both result objects stay in scope past the try, because the chosen one is passed
                // on to the template filler.
                Scan2DResult result2D = null;
                ScanResult result1D = null;
                // Decides both the template and the filler method used later, independently of the
                // selected card type.
                bool is2D = false;
                try
                {
                    // TYPE 0x100 selects the 2D check and TYPE 1 the 1D check; any other type is
                    // rejected.
                    if (statusType == 0x100)
                    {
                        is2D = true;
                        // Parses the SYMBOLRESULT node into the 2D result model that the checks
                        // and Replace2DContentInDocFile read.
                        result2D = new Scan2DResult(result);
                        // Plain assignment, not &=, since this is the first check on this path.
                        isValid = result2D.Symbology == Symbologies.Code_Datamatrix_ECC200;
                        // The decoded text must equal the fixed reference string exactly.
                        isValid &= result2D.HumanRead.CompareTo("30Q324343430794<OQQ") == 0;
                        // The module size check is skipped when the device reported no value.
                        // Otherwise the value must lie strictly between 470 and 530.
                        if (!string.IsNullOrEmpty(result2D.ModuleSize.ValueString))
                        {
                            // For example, 528 passes because |528 - 500| = 28 < 30, and 531 fails
                            // because 31 is not below 30.
                            isValid &= Math.Abs((float)(result2D.ModuleSize.Value - 500f)) < 30f;
                        }
                        // Class number 4 or higher is required, matching "grade 4 (A)" in the
                        // message below.
                        isValid &= result2D.ScanReflectanceProfileClassNumber >= 4f;
                    }
                    else if (statusType == 1)
                    {
                        // An MLV card never passes a 1D scan. The remaining checks still run, but
                        // &= keeps the result false.
                        if (this._calibrationCardtype == ((int)CablirationCardTypes.REAMLV))
                        {
                            isValid = false;
                        }
                        // The 1D result is parsed even after an MLV rejection; its fields are
                        // still read, but the outcome is already false.
                        result1D = new ScanResult(result);
                        // Either UPC-A or UPC-E is accepted.
                        isValid &= (result1D.Symbology == Symbologies.Code_UPCA) || (result1D.Symbology == Symbologies.Code_UPCE);
                        // CompareTo returns 0 only when the decoded text matches the fixed string;
                        // any extra or missing character rejects the scan.
                        isValid &= result1D.HumanRead.CompareTo("4008654123454") == 0;
                        // Skipped when no Z value was reported. Otherwise the value must lie
                        // strictly between 300 and 360.
                        if (!string.IsNullOrEmpty(result1D.ZModuleParameter.ValueString))
                        {
                            // For example, 355 passes because |355 - 330| = 25, and 361 fails
                            // because 31 is not below 30.
                            isValid &= Math.Abs((float)(result1D.ZModuleParameter.Value - 330f)) < 30f;
                        }
                        isValid &= result1D.ScanReflectanceProfileClassNumber >= 4f;
                    }
                    else
                    {
                        // Reached when STATUS/TYPE was missing or unparsable (statusType 0) or
                        // reports any other type.
                        isValid = false;
                    }
                }
                catch
                {
                }
                // Shared by the rejection message and the later failure messages.
                string strNoTranslate;
                string text;
                if (!isValid)
                {
                    strNoTranslate = "Reference Symbol not correct. Or the position of device not correct.\r\n";
                    strNoTranslate = strNoTranslate + "The grade of reference Symbol must be 4 (A).\r\n";
                    strNoTranslate = strNoTranslate + "Please set the devcice on the correct symbol, and then retry to generate reference report";
                    // The English text is the fallback when the message ID has no translation; the
                    // extra parameter is empty.
                    text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.RetryToScanReferenceSymbol", strNoTranslate, "");
                    FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // _processStati is left at WaitingForScan, so the next result the device
                    // delivers is checked again without pressing Generate.
                    this.buttonGenerate.Enabled = true;
                }
                else
                {
                    MemoryStream templateStream;
                    FileStream docStream;
                    // Set before any file work, so results that arrive during conversion fail the
                    // WaitingForScan test and are ignored.
                    this._processStati = ProcessingStatus.WaitingForGeneratingDoc;
                    string docFile = "";
                    string pdfFile = "";
                    string reportFile = "";
                    string workingPath = "";
                    bool templateFailed = false;
                    try
                    {
                        // File names are appended directly to this path, so it is expected to end
                        // in a directory separator.
                        workingPath = BasicFunctions.GetTempPath_TW32Working();
                        templateStream = null;
                        if (is2D)
                        {
                            // The 2D/1D choice follows the scanned symbol, not the selected card
                            // type.
                            docFile = workingPath + "refsymbol2d.docx";
                            pdfFile = workingPath + "refsymbol2d.pdf";
                            // Only a file name; the NOW marker is replaced and the documents
                            // folder prepended once a PDF exists.
                            reportFile = "refsymbol2d_NOW.pdf";
                            // The templates are embedded resources. They are written out on every
                            // run, and FileMode.Create overwrites the previous copy.
                            templateStream = new MemoryStream(Properties.Resources.template_2d);
                        }
                        else
                        {
                            docFile = workingPath + "refsymbol1d.docx";
                            pdfFile = workingPath + "refsymbol1d.pdf";
                            reportFile = "refsymbol1d_NOW.pdf";
                            templateStream = new MemoryStream(Properties.Resources.template_1d);
                        }
                        // Writes the template bytes to docFile, which is then edited in place and
                        // passed to the converter.
                        docStream = new FileStream(docFile, FileMode.Create, FileAccess.Write);
                        templateStream.WriteTo(docStream);
                        // Both streams are closed right away, so the file is no longer held open
                        // when DocX.Load reopens it.
                        docStream.Close();
                        templateStream.Close();
                    }
                    catch
                    {
                        templateFailed = true;
                        text = "Reference report can not be generated.\r\nPlease try again.";
                        text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ReferenceReportFailed", text, "\nTemplate can not be created.");
                        FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this._processStati = ProcessingStatus.WaitingForScan;
                        this.buttonGenerate.Enabled = true;
                        return;
                    }
                    if (!templateFailed)
                    {
                        bool replaced = false;
                        if (is2D)
                        {
                            // Fills the template with the 2D values and the dialog's card fields,
                            // saving over docFile.
                            replaced = this.Replace2DContentInDocFile(docFile, result2D);
                        }
                        else
                        {
                            // Same for the 1D template, using the 1D result and the selected card
                            // type's tolerances.
                            replaced = this.Replace1DContentInDocFile(docFile, result1D);
                        }
                        if (replaced)
                        {
                            try
                            {
                                // The old PDF is removed first, so that File.Exists(pdfFile) after
                                // the conversion can only be true for a file this run produced. If
                                // the delete fails, the run stops here rather than reporting an
                                // old file as new.
                                if (File.Exists(pdfFile))
                                {
                                    File.Delete(pdfFile);
                                }
                            }
                            catch (Exception exception)
                            {
                                text = "Reference report can not be generated.\r\nPlease try again.";
                                text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ReferenceReportFailed", text, "\n" + exception.Message);
                                FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this._processStati = ProcessingStatus.WaitingForScan;
                                this.buttonGenerate.Enabled = true;
                                return;
                            }
                            // The batch file lives in the same working folder and is rewritten on
                            // every run.
                            string path = workingPath + "convertDocToPdf.bat";
                            // An empty path means LibreOffice was not found. The user is told and
                            // the scan can be retried without closing the dialog.
                            string libfreeProgramPath = ConfigApplication.GetLibfreeProgramPath();
                            if (string.IsNullOrEmpty(libfreeProgramPath))
                            {
                                text = "Libfree office can not be found.\r\nPlease intall it first.";
                                text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.LibrfreeNotFound", text, "");
                                FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this._processStati = ProcessingStatus.WaitingForScan;
                                this.buttonGenerate.Enabled = true;
                            }
                            else
                            {
                                string command;
                                // workingPath ends in a separator, because file names are appended
                                // to it directly. Dropping the last character gives the folder
                                // without it, so "...\work\" becomes "...\work" and the quoted
                                // --outdir argument does not end in a backslash right before its
                                // closing quote.
                                string outDir = workingPath.Substring(0, workingPath.Length - 1);
                                // LibreOffice writes the PDF into outDir under the base name of
                                // docFile, which is why pdfFile is built from the same working
                                // path and base name with a .pdf extension.
                                command = "\"" + libfreeProgramPath + "\" --headless --convert-to pdf --outdir \"" + outDir + "\" \"" + docFile + "\"";
                                try
                                {
                                    // If writing fails, the exception is swallowed and
                                    // Process.Start below runs whatever file is at path, or throws
                                    // if there is none, which lands in the conversion catch.
                                    FileStream batStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                                    StreamWriter writer = new StreamWriter(batStream);
                                    writer.WriteLine(command);
                                    writer.Flush();
                                    writer.Close();
                                    batStream.Close();
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Process process = new Process();
                                    ProcessStartInfo startInfo = new ProcessStartInfo();
                                    process.StartInfo.FileName = path;
                                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                    process.StartInfo.CreateNoWindow = true;
                                    // UseShellExecute must be false for standard output and error
                                    // to be redirected.
                                    process.StartInfo.UseShellExecute = false;
                                    process.StartInfo.RedirectStandardError = true;
                                    process.StartInfo.RedirectStandardOutput = true;
                                    // Starts the batch file directly, with no window and with its
                                    // output streams captured.
                                    process.Start();
                                    // Waits at most 8000 ms (0x1f40) and does not stop the process
                                    // on timeout. If conversion is still running, pdfFile usually
                                    // does not exist yet and the "PDF File can not be created"
                                    // path is taken.
                                    process.WaitForExit(0x1f40);
                                    // Only the first line of standard error is read, and any
                                    // non-empty line counts as a failed conversion.
                                    string errorLine = process.HasExited ? process.StandardError.ReadLine() : null;
                                    if (!string.IsNullOrEmpty(errorLine))
                                    {
                                        errorLine = errorLine + "\nPerhaps Libfree office has been opened, please close it first.";
                                        // Thrown into the catch below, so the converter's error
                                        // line appears in the failure message shown to the user.
                                        throw new Exception(errorLine);
                                    }
                                    if (File.Exists(pdfFile))
                                    {
                                        // The Personal special folder is the user's documents
                                        // folder, where the final copy is placed.
                                        string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                        DateTime now = DateTime.Now;
                                        // The month and day are not zero-padded, and
                                        // ToShortTimeString follows the current culture. Colons
                                        // are replaced below because Windows file names cannot
                                        // contain them, so a short time "14:05" becomes "14-05".
                                        string timeStamp = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "_" + now.ToShortTimeString();
                                        timeStamp = timeStamp.Replace(":", "-");
                                        // refsymbol1d_NOW.pdf or refsymbol2d_NOW.pdf becomes that
                                        // prefix, the timestamp and .pdf.
                                        reportFile = reportFile.Replace("NOW", timeStamp);
                                        // Joined with a literal backslash, because GetFolderPath
                                        // returns the folder without a trailing separator.
                                        reportFile = folderPath + "\\" + reportFile;
                                        // File.Copy does not overwrite. A second report of the
                                        // same kind within the same minute throws here and ends in
                                        // the "can not be generated" message.
                                        File.Copy(pdfFile, reportFile);
                                        Process viewerProcess = new Process();
                                        viewerProcess.StartInfo.FileName = reportFile;
                                        // Shell execute opens the PDF with whatever program is
                                        // associated with .pdf files.
                                        viewerProcess.StartInfo.UseShellExecute = true;
                                        // The viewer is not waited on; the dialog closes right
                                        // after it is launched.
                                        viewerProcess.Start();
                                        // OK is only ever set on this path, after the report was
                                        // copied and opened.
                                        base.DialogResult = DialogResult.OK;
                                        base.Close();
                                    }
                                    else
                                    {
                                        // Reached both on the timeout path and when the converter
                                        // exits without writing a PDF or any error line.
                                        throw new Exception("PDF File can not be created");
                                    }
                                }
                                catch (Exception convertException)
                                {
                                    text = "Reference report can not be generated.\r\nPlease try again.";
                                    // This catch also covers a failing File.Copy or viewer start,
                                    // so the exception text tells the user which step failed.
                                    text = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ReferenceReportFailed", text, "\n" + convertException.Message);
                                    FlexibleMessagingBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    this._processStati = ProcessingStatus.WaitingForScan;
                                    // Returning to WaitingForScan lets the user rescan and
                                    // regenerate without reopening the dialog.
                                    this.buttonGenerate.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            reportFailed = "Reference report can not be generated.\r\nPlease try again.";
                            // Replace1DContentInDocFile and Replace2DContentInDocFile return false
                            // only when the document could not be loaded, edited or saved.
                            reportFailedText = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ReferenceReportFailed", reportFailed, "\nReplace String in Doc file failed.");
                            FlexibleMessagingBox.Show(reportFailedText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this._processStati = ProcessingStatus.WaitingForScan;
                            this.buttonGenerate.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string for None or any unknown value.
        /// </summary>
        private string GetCalibrationCardTypeString(int cardtype)
        {
            string name = "";
            if (cardtype == ((int)CablirationCardTypes.BRARIVOTestCode))
            {
                // The same text is used for the page label and, in the 1D report, the Card_Type
                // placeholder.
                return "BRARIVO Test Code";
            }
            if (cardtype == ((int)CablirationCardTypes.REASC3))
            {
                return "BRARIVO ScanCheck II + 3";
            }
            if (cardtype == ((int)CablirationCardTypes.REAMLV))
            {
                // Assigned rather than returned, so the method ends with the common return.
                name = "BRARIVO MLV-2D";
            }
            return name;
        }

        /// <summary>
        /// Clamps to 0..100. For example, 3 - 5 gives 0 and 98 + 5 gives 100.
        /// </summary>
        private int CheckNormalValue(int val)
        {
            if (val < 0)
            {
                val = 0;
                // Returns early; the upper bound is not checked for a negative input.
                return val;
            }
            if (val > 100)
            {
                // For example, 103 becomes 100, while 100 itself is returned unchanged.
                val = 100;
            }
            return val;
        }

        /// <summary>
        /// Builds parallel lists of template placeholders and their texts, which must stay paired
        /// by index. Each parameter has its own try, so a missing value only leaves that
        /// parameter's placeholders unreplaced. Any failure while loading or saving the document
        /// returns false.
        /// </summary>
        private bool Replace1DContentInDocFile(string docfile, Verifier.SymbolResult.ScanResult sr)
        {
            // Starts true, and only the outer catch clears it, so a failed parameter block alone
            // never makes the report fail.
            bool success = true;
            try
            {
                DateTime storageDate;
                List<string> keys = new List<string>();
                List<string> values = new List<string>();
                keys.Add("Card_Type");
                // For a None card type this writes an empty string into the Card_Type placeholder.
                values.Add(this.GetCalibrationCardTypeString(this._calibrationCardtype));
                keys.Add("Card_SerialNumber");
                values.Add(this.textBoxSerialNumber.Text.Trim());
                keys.Add("Card_ItemNumber");
                values.Add(this.textBoxItemNumber.Text.Trim());
                keys.Add("Card_CreateDate");
                // The create date is the time the dialog was opened; the storage date is one year
                // after the report is built.
                values.Add(this._createDateTime.ToString("yyyy-MM-dd"));
                storageDate = DateTime.Now;
                // AddYears keeps month and day, except that 29 February becomes 28 February in a
                // non-leap year.
                storageDate = storageDate.AddYears(1);
                keys.Add("Card_StorageDate");
                values.Add(storageDate.ToString("yyyy-MM-dd"));
                keys.Add("Ref_LD3_SN");
                // The device serial number goes into the Ref_LD3_SN placeholder.
                values.Add(this._device.SerialNumber);
                int lower;
                int upper;
                // These scratch variables are reused by every block; each block assigns them
                // before reading, so leftovers from an earlier block are never printed.
                int value = 0;
                float number = 0f;
                string text = "";
                string decodeGrade = "";
                try
                {
                    // For example, 79.8 gives the value 79% and the limits 74% and 84%.
                    number = sr.SymbolContrast.Max;
                    // The cast truncates toward zero, so 79.8 is reported as 79.
                    value = (int)number;
                    keys.Add("Param_Rmax_Val");
                    values.Add(value.ToString() + "%");
                    lower = this.CheckNormalValue(value - 5);
                    keys.Add("Param_Rmax_Min");
                    values.Add(lower.ToString() + "%");
                    // For example, a maximum of 97 gives 102, which is clamped to 100%.
                    upper = this.CheckNormalValue(value + 5);
                    keys.Add("Param_Rmax_Max");
                    values.Add(upper.ToString() + "%");
                }
                catch
                {
                }
                try
                {
                    // Uses ±3 instead of ±5. For example, 6 gives 3% to 9%, and 2 gives 0% after
                    // clamping -1, up to 5%.
                    number = sr.SymbolContrast.Min;
                    value = (int)number;
                    keys.Add("Param_Rmin_Val");
                    values.Add(value.ToString() + "%");
                    lower = this.CheckNormalValue(value - 3);
                    keys.Add("Param_Rmin_Min");
                    values.Add(lower.ToString() + "%");
                    upper = this.CheckNormalValue(value + 3);
                    keys.Add("Param_Rmin_Max");
                    values.Add(upper.ToString() + "%");
                }
                catch
                {
                }
                try
                {
                    number = sr.Decodability.Value;
                    value = (int)number;
                    // The ratio is rounded by F2 while the percent is truncated. For 62.7 the text
                    // is "0.63 (62%)", and the minimum 54 gives "0.54 (54%)".
                    number /= 100f;
                    // ScanResult.Culture fixes the decimal separator, so the text does not depend
                    // on the machine's regional settings.
                    text = number.ToString("F2", ScanResult.Culture);
                    text = text + " (" + value.ToString() + "%)";
                    keys.Add("Param_Decblt_Val");
                    values.Add(text);
                    lower = this.CheckNormalValue(value - 8);
                    number = lower / 100f;
                    text = number.ToString("F2", ScanResult.Culture);
                    text = text + " (" + lower.ToString() + "%)";
                    keys.Add("Param_Decblt_Min");
                    values.Add(text);
                    // For the 62.7 example the upper limit is 70, written as "0.70 (70%)".
                    upper = this.CheckNormalValue(value + 8);
                    number = upper / 100f;
                    text = number.ToString("F2", ScanResult.Culture);
                    text = text + " (" + upper.ToString() + "%)";
                    keys.Add("Param_Decblt_Max");
                    values.Add(text);
                }
                catch
                {
                }
                try
                {
                    // Same layout as decodability. For example, 5.4 gives "0.05 (5%)", a lower
                    // limit of 0 clamped from -3 as "0.00 (0%)", and an upper limit of 13 as "0.13
                    // (13%)".
                    number = sr.Defect.Value;
                    value = (int)number;
                    number /= 100f;
                    text = number.ToString("F2", ScanResult.Culture);
                    text = text + " (" + value.ToString() + "%)";
                    keys.Add("Param_Defects_Val");
                    values.Add(text);
                    lower = this.CheckNormalValue(value - 8);
                    number = lower / 100f;
                    text = number.ToString("F2", ScanResult.Culture);
                    text = text + " (" + lower.ToString() + "%)";
                    keys.Add("Param_Defects_Min");
                    values.Add(text);
                    upper = this.CheckNormalValue(value + 8);
                    number = upper / 100f;
                    text = number.ToString("F2", ScanResult.Culture);
                    text = text + " (" + upper.ToString() + "%)";
                    keys.Add("Param_Defects_Max");
                    values.Add(text);
                }
                catch
                {
                }
                try
                {
                    // The grade is written as formatted by ToString, with no range or suffix.
                    decodeGrade = sr.DecodeGradeNumber.ToString();
                    keys.Add("Param_Decode_Val");
                    values.Add(decodeGrade);
                }
                catch
                {
                }
                bool isTestCode = this._calibrationCardtype == ((int)CablirationCardTypes.BRARIVOTestCode);
                // Any card other than BRARIVOTestCode gets the wider tolerances.
                int tolContrast = isTestCode ? 5 : 8;
                // The tolerances are written into the template as well, so the report can print
                // the limits it used.
                keys.Add("Tol_Contrast");
                values.Add(tolContrast.ToString());
                int tolModulation = isTestCode ? 6 : 10;
                keys.Add("Tol_Modulation");
                values.Add(tolModulation.ToString());
                int tolMean = isTestCode ? 3 : 5;
                keys.Add("Tol_Mean");
                values.Add(tolMean.ToString());
                int tolDeviation = isTestCode ? 10 : 15;
                keys.Add("Tol_Deviation");
                values.Add(tolDeviation.ToString());
                try
                {
                    // Written without a percent sign, unlike Rmax and Rmin. For example, 70 gives
                    // 65 to 75 for the test code and 62 to 78 for other cards.
                    number = sr.SymbolContrast.Value;
                    value = (int)number;
                    keys.Add("Param_SC_Val");
                    values.Add(value.ToString());
                    lower = this.CheckNormalValue(value - tolContrast);
                    keys.Add("Param_SC_Min");
                    values.Add(lower.ToString());
                    upper = this.CheckNormalValue(value + tolContrast);
                    keys.Add("Param_SC_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // Uses the same contrast tolerance as symbol contrast.
                    number = sr.EdgeContrast.Value;
                    value = (int)number;
                    keys.Add("Param_EC_Val");
                    values.Add(value.ToString());
                    lower = this.CheckNormalValue(value - tolContrast);
                    keys.Add("Param_EC_Min");
                    values.Add(lower.ToString());
                    upper = this.CheckNormalValue(value + tolContrast);
                    keys.Add("Param_EC_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // For example, 60 gives 54 to 66 for the test code and 50 to 70 for other
                    // cards.
                    number = sr.Modulation.Value;
                    value = (int)number;
                    keys.Add("Param_Mod_Val");
                    values.Add(value.ToString());
                    lower = this.CheckNormalValue(value - tolModulation);
                    keys.Add("Param_Mod_Min");
                    values.Add(lower.ToString());
                    upper = this.CheckNormalValue(value + tolModulation);
                    keys.Add("Param_Mod_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // Also uses tolContrast rather than a tolerance of its own.
                    number = sr.RminRmax.Value;
                    value = (int)number;
                    keys.Add("Param_RminRmax_Val");
                    values.Add(value.ToString());
                    lower = this.CheckNormalValue(value - tolContrast);
                    keys.Add("Param_RminRmax_Min");
                    values.Add(lower.ToString());
                    upper = this.CheckNormalValue(value + tolContrast);
                    keys.Add("Param_RminRmax_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // A fixed ±4 that does not depend on the card type. For example, 330 gives 326
                    // to 334.
                    number = sr.ZModuleParameter.Value;
                    value = (int)number;
                    keys.Add("Param_ZModule_Val");
                    values.Add(value.ToString());
                    // This range and the ones below are not clamped, so they can fall below 0 or
                    // exceed 100.
                    lower = value - 4;
                    keys.Add("Param_ZModule_Min");
                    values.Add(lower.ToString());
                    upper = value + 4;
                    keys.Add("Param_ZModule_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // For example, 10 gives 7 to 13 for the test code and 5 to 15 for other cards.
                    number = sr.AverageBar.Value;
                    value = (int)number;
                    keys.Add("Param_Mean_Val");
                    values.Add(value.ToString());
                    lower = value - tolMean;
                    keys.Add("Param_Mean_Min");
                    values.Add(lower.ToString());
                    upper = value + tolMean;
                    keys.Add("Param_Mean_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // For example, 40 gives 30 to 50 for the test code and 25 to 55 for other
                    // cards.
                    number = sr.Bar.Max;
                    value = (int)number;
                    keys.Add("Param_BarMax_Val");
                    values.Add(value.ToString());
                    lower = value - tolDeviation;
                    keys.Add("Param_BarMax_Min");
                    values.Add(lower.ToString());
                    upper = value + tolDeviation;
                    keys.Add("Param_BarMax_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                try
                {
                    // No scan value is read here; the placeholders always receive 0, -20 and 20.
                    number = 0f;
                    value = (int)number;
                    keys.Add("Param_EVal_Val");
                    values.Add(value.ToString());
                    lower = value - 20;
                    keys.Add("Param_EVal_Min");
                    values.Add(lower.ToString());
                    upper = value + 20;
                    keys.Add("Param_EVal_Max");
                    values.Add(upper.ToString());
                }
                catch
                {
                }
                // Opens the docFile written by SetSymbolResult; the using block disposes the
                // document even if a replacement throws.
                using (DocX doc = DocX.Load(docfile))
                {
                    for (int i = 0; i < keys.Count; i++)
                    {
                        // Keys are searched as literal text, and values are inserted without regex
                        // substitution, so characters such as "$" or "%" are written as they are.
                        doc.ReplaceText(keys[i], values[i], false, RegexOptions.None, null, null, MatchFormattingOptions.SubsetMatch, true, false);
                    }
                    // Saves back over docFile, which is the file later passed to the converter.
                    doc.Save();
                }
            }
            catch
            {
                // Any exception from loading, replacing or saving ends here, and the caller shows
                // the "Replace String in Doc file failed" message.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Same scheme as the 1D version, but most values are read as strings and parsed as
        /// integers. A value that is not a plain integer, such as "12.5", throws, and that
        /// parameter's placeholders stay unreplaced.
        /// </summary>
        private bool Replace2DContentInDocFile(string docfile, Scan2DResult sr2d)
        {
            // As in the 1D version, only failures outside the parameter blocks clear this flag.
            bool success = true;
            try
            {
                DateTime time;
                List<string> keys = new List<string>();
                List<string> values = new List<string>();
                // The 2D template gets no Card_Type placeholder, unlike the 1D one.
                keys.Add("Card_SerialNumber");
                values.Add(this.textBoxSerialNumber.Text.Trim());
                keys.Add("Card_ItemNumber");
                values.Add(this.textBoxItemNumber.Text.Trim());
                keys.Add("Card_CreateDate");
                values.Add(this._createDateTime.ToString("yyyy-MM-dd"));
                time = DateTime.Now;
                time = time.AddYears(1);
                keys.Add("Card_StorageDate");
                values.Add(time.ToString("yyyy-MM-dd"));
                // The serial placeholder name differs from the 1D template's Ref_LD3_SN.
                keys.Add("Ref_MLV-2D_SN");
                values.Add(this._device.SerialNumber);
                // Unlike the parameter blocks, this lookup is not guarded by its own try, so a
                // failure here fails the whole report. The month and day are written without
                // zero-padding.
                time = BasicFunctions.GetRealDateFromXml(sr2d.CalibReflectanceAdjustment.ExpiredDate);
                keys.Add("Calib_Expire_Date");
                values.Add(time.Year.ToString() + "-" + time.Month.ToString() + "-" + time.Day.ToString());
                int lower;
                int value;
                int upper;
                string valueString = "";
                try
                {
                    valueString = sr2d.Rmax;
                    // For example, "85" prints "85%" with limits 80% and 90%.
                    value = int.Parse(valueString);
                    keys.Add("Param_Rmax_Val");
                    // The printed value is the device's own string; only the limits are derived
                    // from the parsed integer.
                    values.Add(valueString + "%");
                    lower = this.CheckNormalValue(value - 5);
                    keys.Add("Param_Rmax_Min");
                    values.Add(lower.ToString() + "%");
                    upper = this.CheckNormalValue(value + 5);
                    keys.Add("Param_Rmax_Max");
                    values.Add(upper.ToString() + "%");
                }
                catch
                {
                }
                try
                {
                    valueString = sr2d.Rmin;
                    // For example, "2" prints "2%" with limits 0% (clamped from -1) and 5%.
                    value = int.Parse(valueString);
                    keys.Add("Param_Rmin_Val");
                    values.Add(valueString + "%");
                    lower = this.CheckNormalValue(value - 3);
                    keys.Add("Param_Rmin_Min");
                    values.Add(lower.ToString() + "%");
                    upper = this.CheckNormalValue(value + 3);
                    keys.Add("Param_Rmin_Max");
                    values.Add(upper.ToString() + "%");
                }
                catch
                {
                }
                float ratio = 0f;
                string text = "";
                try
                {
                    valueString = sr2d.GridNonuniformity.ValueString;
                    value = int.Parse(valueString);
                    // For "7" the value text is "0.07 (7%)". The limits are 1 and 13, printed as
                    // "0.01 (1%)" and "0.13 (13%)".
                    ratio = ((float)value) / 100f;
                    // The 2D path formats with ResultNode.Culture, while the 1D path uses
                    // ScanResult.Culture.
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + valueString + "%)";
                    keys.Add("Param_GNU_Val");
                    values.Add(text);
                    lower = this.CheckNormalValue(value - 6);
                    ratio = ((float)lower) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + lower.ToString() + "%)";
                    keys.Add("Param_GNU_Min");
                    values.Add(text);
                    upper = this.CheckNormalValue(value + 6);
                    ratio = ((float)upper) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + upper.ToString() + "%)";
                    keys.Add("Param_GNU_Max");
                    values.Add(text);
                }
                catch
                {
                }
                try
                {
                    valueString = sr2d.AxialNonuniformity.ValueString;
                    value = int.Parse(valueString);
                    // For example, "3" gives "0.03 (3%)" with limits "0.01 (1%)" and "0.05 (5%)";
                    // "1" gives a lower limit of 0 clamped from -1, printed "0.00 (0%)".
                    ratio = ((float)value) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + valueString + "%)";
                    keys.Add("Param_ANU_Val");
                    values.Add(text);
                    lower = this.CheckNormalValue(value - 2);
                    ratio = ((float)lower) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + lower.ToString() + "%)";
                    keys.Add("Param_ANU_Min");
                    values.Add(text);
                    upper = this.CheckNormalValue(value + 2);
                    ratio = ((float)upper) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + upper.ToString() + "%)";
                    keys.Add("Param_ANU_Max");
                    values.Add(text);
                }
                catch
                {
                }
                try
                {
                    valueString = sr2d.ContrastUniformity.ValueString;
                    // For example, "50" gives "0.50 (50%)" with limits "0.42 (42%)" and "0.58
                    // (58%)".
                    value = int.Parse(valueString);
                    ratio = ((float)value) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + valueString + "%)";
                    keys.Add("Param_CU_Val");
                    values.Add(text);
                    lower = this.CheckNormalValue(value - 8);
                    ratio = ((float)lower) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + lower.ToString() + "%)";
                    keys.Add("Param_CU_Min");
                    values.Add(text);
                    upper = this.CheckNormalValue(value + 8);
                    ratio = ((float)upper) / 100f;
                    text = ratio.ToString("F2", Verifier.SymbolResult.ResultNode.Culture);
                    text = text + " (" + upper.ToString() + "%)";
                    keys.Add("Param_CU_Max");
                    values.Add(text);
                }
                catch
                {
                }
                try
                {
                    valueString = sr2d.SymbolContrast.ValueString;
                    // A fixed ±8 with clamping. For example, "95" gives 87% and 100% (clamped from
                    // 103).
                    value = int.Parse(valueString);
                    text = valueString + "%";
                    keys.Add("Param_SC_Val");
                    values.Add(text);
                    lower = this.CheckNormalValue(value - 8);
                    text = lower.ToString() + "%";
                    keys.Add("Param_SC_Min");
                    values.Add(text);
                    upper = this.CheckNormalValue(value + 8);
                    text = upper.ToString() + "%";
                    keys.Add("Param_SC_Max");
                    values.Add(text);
                }
                catch
                {
                }
                // Read once and appended to every module size and print growth text below.
                string micrometerShort = Verifier.SymbolResult.ResultNode.MicrometerShort;
                try
                {
                    valueString = sr2d.ModuleSize.ValueString;
                    // For example, "500" gives 495 and 505, each followed by the micrometer
                    // suffix.
                    value = int.Parse(valueString);
                    text = valueString + micrometerShort;
                    keys.Add("Param_MD_Val");
                    values.Add(text);
                    // The module size and print growth limits are plain offsets without clamping,
                    // printed with the micrometer suffix.
                    lower = value - 5;
                    text = lower.ToString() + micrometerShort;
                    keys.Add("Param_MD_Min");
                    values.Add(text);
                    upper = value + 5;
                    text = upper.ToString() + micrometerShort;
                    keys.Add("Param_MD_Max");
                    values.Add(text);
                }
                catch
                {
                }
                try
                {
                    valueString = sr2d.PrintGrowth.ValueString;
                    // For example, "20" gives 10 and 30, and "-5" gives -15 and 5, since nothing
                    // is clamped here.
                    value = int.Parse(valueString);
                    text = valueString + micrometerShort;
                    keys.Add("Param_PG_Val");
                    values.Add(text);
                    lower = value - 10;
                    text = lower.ToString() + micrometerShort;
                    keys.Add("Param_PG_Min");
                    values.Add(text);
                    upper = value + 10;
                    text = upper.ToString() + micrometerShort;
                    keys.Add("Param_PG_Max");
                    values.Add(text);
                }
                catch
                {
                }
                // Same literal replacement loop as the 1D version, saving over docFile.
                using (DocX doc = DocX.Load(docfile))
                {
                    for (int i = 0; i < keys.Count; i++)
                    {
                        doc.ReplaceText(keys[i], values[i], false, RegexOptions.None, null, null, MatchFormattingOptions.SubsetMatch, true, false);
                    }
                    doc.Save();
                }
            }
            catch
            {
                // The caller then shows the "Replace String in Doc file failed" message and goes
                // back to WaitingForScan.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// The numeric values are stored in the CardType attribute, and Load assumes REASC3 is 1.
        /// Reordering or inserting members changes what stored settings mean.
        /// </summary>
        public enum CablirationCardTypes
        {
            /// <summary>
            /// Value 0; the card type before any selection, and the fallback that
            /// GetCalibrationCardTypeString maps to "".
            /// </summary>
            None,
            /// <summary>
            /// Value 1; the default that Load falls back to.
            /// </summary>
            REASC3,
            BRARIVOTestCode,
            /// <summary>
            /// Value 3; set only in Load for the MLV_2D and Morpheus_7 device types, and the only
            /// type that uses the MLV generate command.
            /// </summary>
            REAMLV
        }

        /// <summary>
        /// Only None, WaitingForScan and WaitingForGeneratingDoc are assigned in this class.
        /// </summary>
        public enum ProcessingStatus
        {
            /// <summary>
            /// Set in Load; SetSymbolResult ignores results in this state.
            /// </summary>
            None,
            /// <summary>
            /// Set by Generate and by every failure path after a scan, so the next result is
            /// processed.
            /// </summary>
            WaitingForScan,
            /// <summary>
            /// Set once a scan passes, and held while the report is built and converted.
            /// </summary>
            WaitingForGeneratingDoc,
            Finished,
            Cancel
        }
    }
}
