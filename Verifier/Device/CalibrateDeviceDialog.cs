/*
 * Reads the active device's entry from a shared configuration XmlDocument and picks a calibration
 * control that matches the device type. It fills that control with the stored calibration values,
 * hosts it in a panel, and sizes and places the form around it. When OK is pressed, it writes the
 * control's values back into the same document and records a calibration type string, both on the
 * dialog and as TYPE on a top-level CALIBRATE node. For the MLV family, the Step and
 * CalibDeviceDialogInputError properties and static flags on CalibrateDeviceMLVControl drive a
 * multi-page flow, in which OK moves between pages before the dialog finally closes. Config must
 * be set before the form loads; MyDeviceDoc is optional and, when set, passes live scans to the
 * hosted MLV control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Controls;
using Verifier.Network.Morpheus;
using Verifier.SymbolResult;

namespace Verifier.Device
{
    /// <summary>
    /// Modal form that callers configure through its properties before showing it. Afterwards they
    /// read DialogResult, CalibrationType and the edited Config; Step may also have changed.
    /// </summary>
    public class CalibrateDeviceDialog : Form
    {
        /// <summary>
        /// The document is edited in place: Load only reads it, and buttonOK_Click and
        /// buttonAdjustmentStatus_Click insert nodes and attributes into this same instance.
        /// </summary>
        private XmlDocument _config;
        /// <summary>
        /// Selects the page or calibration mode. For MLV devices Load handles 0 to 3 (0 is the
        /// status page, 1 level, 2 grey, 3 scale). LD3/LD4 intern controls treat 2 as edge-factor
        /// mode, and SC3 receives the value unchanged. buttonOK_Click sets it to 1 when level
        /// correction is stored.
        /// </summary>
        private int _step;
        /// <summary>
        /// Starts as an empty string in both constructors and is set only in buttonOK_Click, to one
        /// of White, TEF, Metric, Linear, Decodability, Level, Metric2D or Grey.
        /// </summary>
        private string _calibrationType;
        /// <summary>
        /// Only forwarded to the LD3/LD4 intern control and the SC3 control; nothing else here
        /// reads it.
        /// </summary>
        private Version _devVersion;
        /// <summary>
        /// Forwarded to SC3 and MLV controls; in buttonOK_Click a false value stops the MLV flow
        /// from leaving the status page.
        /// </summary>
        private bool _canManage;
        /// <summary>
        /// A value above zero makes Load open the MLV control on its card-selection page;
        /// buttonOK_Click resets it to 0 on every press.
        /// </summary>
        private int _calibDeviceDialogInputError;
        /// <summary>
        /// Source of live-scan events. Load subscribes to it, and Dispose or removeDeviceHandler
        /// unsubscribe, so the subscription lasts only as long as the form.
        /// </summary>
        private IDocumentDevice _myDeviceDoc;
        #region dispose()
		/// <summary> 
		/// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit Dispose, not from the finalizer path where
            // disposing is false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                try
                {
                    if (_myDeviceDoc != null)
                    {
                        // Removing the handler stops the device document from holding this form
                        // and calling into it after it closes. A newly built delegate removes the
                        // stored one because delegate equality compares target and method. Any
                        // exception from the event accessor is swallowed so that disposal always
                        // reaches base.Dispose.
                        _myDeviceDoc.LiveScanReceived -= new DeviceEventHandler(_myDeviceDoc_LiveScanReceived);
                    }
                }
                catch
                {
                }
            }
            // Base disposal runs whether or not disposing is true, and after the handler removal
            // above.
            base.Dispose(disposing);
        }
        #endregion

        #region ComponentDesigner
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Button buttonAdjustmentStatus;

        /// <summary>
        /// Builds the four controls. panelControls is the empty host that Load fills with a
        /// calibration control, and it is anchored on all sides so it grows with the form.
        /// buttonAdjustmentStatus starts hidden and is shown only by the MLV flow. CancelButton is
        /// set, so Esc triggers buttonCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelControls = new System.Windows.Forms.Panel();
            this.buttonAdjustmentStatus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(426, 420);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(149, 35);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(255, 420);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(149, 35);
            this.buttonCancel.TabIndex = 105;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelControls
            // 
            this.panelControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControls.Location = new System.Drawing.Point(9, 9);
            this.panelControls.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(566, 406);
            this.panelControls.TabIndex = 0;
            // 
            // buttonAdjustmentStatus
            // 
            this.buttonAdjustmentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdjustmentStatus.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAdjustmentStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdjustmentStatus.Location = new System.Drawing.Point(6, 420);
            this.buttonAdjustmentStatus.Name = "buttonAdjustmentStatus";
            this.buttonAdjustmentStatus.Size = new System.Drawing.Size(220, 35);
            this.buttonAdjustmentStatus.TabIndex = 106;
            this.buttonAdjustmentStatus.Text = "Adjustment Status";
            this.buttonAdjustmentStatus.UseVisualStyleBackColor = true;
            this.buttonAdjustmentStatus.Visible = false;
            this.buttonAdjustmentStatus.Click += new System.EventHandler(this.buttonAdjustmentStatus_Click);
            // 
            // CalibrateDeviceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this.buttonAdjustmentStatus);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "CalibrateDeviceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration Device";
            this.Load += new System.EventHandler(this.CalibrateDeviceDialog_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Configuration data structure component.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config
        {
            // Must be set before the form loads, because Load dereferences it without a null
            // check; a null here lands in Load's error message.
            get
            {
                return _config;
            }
            set
            {
                _config = value;
            }
        }

        /// <summary>
        /// Set this before Load to have live scans forwarded; setting it after Load does not
        /// subscribe the handler.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IDocumentDevice MyDeviceDoc
        {
            get
            {
                return _myDeviceDoc;
            }
            set
            {
                _myDeviceDoc = value;
            }
        }

        /// <summary>
        /// Read once in Load to choose the MLV start page, and reset to 0 by buttonOK_Click, so
        /// callers can read it back after the dialog closes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CalibDeviceDialogInputError
        {
            get
            {
                return _calibDeviceDialogInputError;
            }
            set
            {
                _calibDeviceDialogInputError = value;
            }
        }

        /// <summary>
        /// Forwarded in Load to the SC3 and MLV controls and checked again by the MLV status page
        /// in buttonOK_Click.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanManage
        {
            get
            {
                return _canManage;
            }
            set
            {
                _canManage = value;
            }
        }

        /// <summary>
        /// Forwarded as-is to the LD3/LD4 intern and SC3 controls; the name is spelled as it is
        /// used by those controls' properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Version DeviceVesion
        {
            get
            {
                return _devVersion;
            }
            set
            {
                _devVersion = value;
            }
        }

        /// <summary>
        /// Read in Load and buttonOK_Click; buttonOK_Click writes 1 back when it stores a level
        /// correction, so read it after the dialog closes, not before.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Step
        {
            get
            {
                return _step;
            }
            set
            {
                _step = value;
            }
        }

        /// <summary>
        /// Read-only, with no setter; the value is only meaningful after OK has closed the dialog
        /// with DialogResult.OK.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CalibrationType
        {
            get
            {
                return _calibrationType;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CalibrateDeviceDialog()
        {
            // _step keeps its default of 0 here, so an MLV device opens on the status page.
            InitializeComponent();
            _calibrationType = "";
        }

        /// <summary>
        /// Both fields are assigned before InitializeComponent, but nothing reads them until the
        /// Load event runs.
        /// </summary>
        public CalibrateDeviceDialog(int step)
        {
            _step = step;
            _calibrationType = "";
            InitializeComponent();
        }

        private void CalibrateDeviceDialog_Load(object sender, EventArgs e)
        {
            // The form stays hidden while the control is built and resized, and Show at the end
            // reveals the final layout. Early returns skip that Show.
            Hide();
            // Translates the designer texts first, so the texts set later in Load (Next,
            // Adjustment status) are not overwritten.
            Localizator.Translate(this);

            // Set separately, since the designer text "Adjustment Status" uses a different key and
            // casing.
            buttonAdjustmentStatus.Text = Localizator.Translate("TransWin32.Text.AdjustmentStatus", "Adjustment status");

            try
            {
                // The subscription is done here rather than in the constructor because MyDeviceDoc
                // is assigned after construction. Any exception from the event accessor is
                // ignored.
                if (_myDeviceDoc != null)
                {
                    _myDeviceDoc.LiveScanReceived += new DeviceEventHandler(_myDeviceDoc_LiveScanReceived);
                }
            }
            catch
            {
            }

            try
            {
                // Indexing a missing CONFIGDEVICE or DEVICES element yields null, and the next
                // access throws. The outer catch turns any such failure into the
                // corrupt-configuration message.
                XmlNode devs = _config.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                string active_device = devs.Attributes["ACTIVE"].Value;
                // Finds the DEVICE whose NAME equals the ACTIVE attribute. If none matches, dev is
                // null and the TYPE read throws into the outer catch.
                XmlNode dev = devs.SelectSingleNode("DEVICE[@NAME=\"" + active_device + "\"]");

                DeviceTypes dev_type = DeviceType.Parse(dev.Attributes["TYPE"].Value);
                string name = dev.Attributes["NAME"].Value;

                // Stays null when the device type matches none of the branches below; the check
                // after them then throws so the error message is shown.
                ConfigDeviceControl cdc = null;

                // Plain LD device. Each value has its own try block, so a missing CALIBRATE
                // element or a non-integer attribute falls back to 80 for white or 2 for black
                // independently.
                if (dev_type == DeviceTypes.DevLD)
                {
                    cdc = new CalibrateDeviceLDControl();
                    CalibrateDeviceLDControl ld_cdc = cdc as CalibrateDeviceLDControl;
                    ld_cdc.Device = new DeviceBase(name, "", dev_type);
                    ld_cdc.Aperture = dev.Attributes["APERTURE"].Value;
                    try
                    {
                        ld_cdc.WhiteCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["WHITECALIB"].Value);
                    }
                    catch (Exception)
                    {
                        ld_cdc.WhiteCalibration = 80;
                    }
                    try
                    {
                        ld_cdc.BlackCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["BLACKCALIB"].Value);
                    }
                    catch (Exception)
                    {
                        ld_cdc.BlackCalibration = 2;
                    }
                }
                else if (DeviceType.isLD3Device(dev_type) || DeviceType.isLD4Device(dev_type))
                {
                    // The intern control is chosen only when the user's permission node has both
                    // DEVELOPER and SUPPORTTEST children. Any exception while reading them, such
                    // as a missing user, means not intern.
                    bool isIntern = false;
                    try
                    {
                        isIntern = Configuration.User.PermissionNode["DEVELOPER"] != null && Configuration.User.PermissionNode["SUPPORTTEST"] != null;
                    }
                    catch
                    {
                        isIntern = false;
                    }

                    // LD4 devices always get the intern control; LD3 devices get it only with the
                    // permissions above. IsInternTW32 still tells the control which case applies.
                    if (isIntern || DeviceType.isLD4Device(dev_type))
                    {
                        cdc = new CalibrateDeviceLD3InternControl();
                        CalibrateDeviceLD3InternControl ld3_cdc = cdc as CalibrateDeviceLD3InternControl;
                        ld3_cdc.IsInternTW32 = isIntern;
                        ld3_cdc.Device = new DeviceBase(name, "", dev_type);
                        ld3_cdc.DeviceVesion = _devVersion;
                        ld3_cdc.Aperture = dev.Attributes["APERTURE"].Value;
                        try
                        {
                            ld3_cdc.WhiteCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["WHITECALIB"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.WhiteCalibration = 1;
                        }
                        try
                        {
                            ld3_cdc.BlackCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["BLACKCALIB"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.BlackCalibration = 1;
                        }
                        try
                        {
                            ld3_cdc.ValidateCalib = Int32.Parse(dev["CALIBRATE"].Attributes["VALIDATION"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.ValidateCalib = 1;
                        }
                        try
                        {
                            // MEANVALUE holds the edge factor; 0 is used when it is missing or not
                            // an integer.
                            ld3_cdc.EdgeFactor = Int32.Parse(dev["CALIBRATE"].Attributes["MEANVALUE"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.EdgeFactor = 0;
                        }

                        // Step 2 switches the intern control into edge-factor mode. buttonOK_Click
                        // then writes MEANVALUE instead of WHITECALIB, BLACKCALIB and VALIDATION.
                        if (_step == 2)
                        {
                            ld3_cdc.DoEdgeFactorCalibration = true;
                        }
                        else
                        {
                            ld3_cdc.DoEdgeFactorCalibration = false;
                        }
                    }
                    else
                    {
                        // LD3 device without the permissions: basic control with white, black and
                        // validation values only, and no edge factor or step handling.
                        cdc = new CalibrateDeviceLD3Control();
                        CalibrateDeviceLD3Control ld3_cdc = cdc as CalibrateDeviceLD3Control;
                        ld3_cdc.Device = new DeviceBase(name, "", dev_type);
                        ld3_cdc.Aperture = dev.Attributes["APERTURE"].Value;
                        try
                        {
                            ld3_cdc.WhiteCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["WHITECALIB"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.WhiteCalibration = 1;
                        }
                        try
                        {
                            ld3_cdc.BlackCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["BLACKCALIB"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.BlackCalibration = 1;
                        }
                        try
                        {
                            ld3_cdc.ValidateCalib = Int32.Parse(dev["CALIBRATE"].Attributes["VALIDATION"].Value);
                        }
                        catch (Exception)
                        {
                            ld3_cdc.ValidateCalib = 1;
                        }
                    }
                }
                else if (dev_type == DeviceTypes.DevSC3 || dev_type == DeviceTypes.DevSC3Plus || dev_type == DeviceTypes.DevSC3n || dev_type == DeviceTypes.DevSC3nPlus)
                {
                    cdc = new CalibrateDeviceSC3WithInternControl();
                    CalibrateDeviceSC3WithInternControl sc3_cdc = cdc as CalibrateDeviceSC3WithInternControl;

                    // DeviceBase is built from name and type only; its second argument is passed
                    // as an empty string in every branch.
                    sc3_cdc.Device = new DeviceBase(name, "", dev_type);
                  
                    sc3_cdc.DeviceVesion = _devVersion;
                    sc3_cdc.CanManage = _canManage;
                    sc3_cdc.Aperture = dev.Attributes["APERTURE"].Value;
                    try
                    {
                        sc3_cdc.CalibrationValidityTime = Int32.Parse(dev["CALIBRATE"].Attributes["CALIBVALIDTIME"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.CalibrationValidityTime = 0;
                    }
                    try
                    {
                        sc3_cdc.WhiteCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["WHITECALIB"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.WhiteCalibration = 1;
                    }

                    try
                    {
                        sc3_cdc.BlackCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["BLACKCALIB"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.BlackCalibration = 0;
                    }

                    try
                    {
                        sc3_cdc.EdgeFactor = Int32.Parse(dev["CALIBRATE"].Attributes["MEANVALUE"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.EdgeFactor = 0;
                    }


                    try
                    {
                        // Calibration dates are passed on as the raw attribute strings; a missing
                        // CALIBDATES child or attribute leaves the property null.
                        sc3_cdc.FactoryCalibrationDate = dev["CALIBDATES"]["FACTORY"].Attributes["DONE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.FactoryCalibrationDate = null;
                    }

                    try
                    {
                        // Status values parse to int; anything missing or non-numeric becomes 0,
                        // as it does for the METRIC and TEF statuses below.
                        sc3_cdc.WhiteCalibrationStatus = int.Parse(dev["CALIBDATES"]["WHITE"].Attributes["STATUS"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.WhiteCalibrationStatus = 0;
                    }

                    try
                    {
                        sc3_cdc.WhiteCalibrationDate = dev["CALIBDATES"]["WHITE"].Attributes["DONE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.WhiteCalibrationDate = null;
                    }

                    try
                    {
                        sc3_cdc.WhiteCalibrationExpiredDate = dev["CALIBDATES"]["WHITE"].Attributes["EXPIRE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.WhiteCalibrationExpiredDate = null;
                    }

                    try
                    {
                        sc3_cdc.MetricalCorrectionStatus = int.Parse(dev["CALIBDATES"]["METRIC"].Attributes["STATUS"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.MetricalCorrectionStatus = 0;
                    }

                    try
                    {
                        sc3_cdc.MetricalCorrectionDate = dev["CALIBDATES"]["METRIC"].Attributes["DONE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.MetricalCorrectionDate = null;
                    }

                    try
                    {
                        sc3_cdc.MetricalCorrectionExpiredDate = dev["CALIBDATES"]["METRIC"].Attributes["EXPIRE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.MetricalCorrectionExpiredDate = null;
                    }

                    try
                    {
                        sc3_cdc.MetricFineCalibrationStatus = int.Parse(dev["CALIBDATES"]["TEF"].Attributes["STATUS"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.MetricFineCalibrationStatus = 0;
                    }

                    try
                    {
                        sc3_cdc.MetricFineCalibrationDate = dev["CALIBDATES"]["TEF"].Attributes["DONE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.MetricFineCalibrationDate = null;
                    }

                    try
                    {
                        sc3_cdc.MetricFineCalibrationExpiredDate = dev["CALIBDATES"]["TEF"].Attributes["EXPIRE"].Value;
                    }
                    catch (Exception)
                    {
                        sc3_cdc.MetricFineCalibrationExpiredDate = null;
                    }

                    // The step goes through unchanged; the SC3 control decides what each step
                    // value means.
                    sc3_cdc.CalibrationStep = _step;
                }
                else if (dev_type == DeviceTypes.DevMLVCube || dev_type == DeviceTypes.DevMLVCubePlus || dev_type == DeviceTypes.MLV_Cube_Narrow || dev_type == DeviceTypes.MLV_Cube_Wide 
                      || dev_type == DeviceTypes.MLV_Cube_V2 || dev_type == DeviceTypes.MLV_Cube_Boost_V2)
                {
                    // The local name sc3_cdc is reused here for the MLV control. Unlike the
                    // branches above, this one also forwards CanManage and the input-error count.
                    cdc = new CalibrateDeviceMLVControl();
                    CalibrateDeviceMLVControl sc3_cdc = cdc as CalibrateDeviceMLVControl;

                    sc3_cdc.Device = new DeviceBase(name, "", dev_type);
                    sc3_cdc.CanManage = _canManage;
                    sc3_cdc.CalibDeviceDialogInputError = _calibDeviceDialogInputError;

                    try
                    {
                        // Objective falls back to ObjectiveType.NotFromDevice. Its integer value
                        // later indexes the module-size lists.
                        sc3_cdc.Objective = ObjectiveTypes.Parse(dev.Attributes["OBJECTIVE"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.Objective = ObjectiveType.NotFromDevice;
                    }
                    try
                    {
                        sc3_cdc.CalibrationValidityTime = Int32.Parse(dev["CALIBRATE"].Attributes["CALIBVALIDTIME"].Value);
                    }
                    catch (Exception)
                    {
                        // The validity time defaults to 90 here, unlike the SC3 default of 0.
                        sc3_cdc.CalibrationValidityTime = 90;
                    }
                    try
                    {
                        // The MLV control uses the attributes WHITE, LIGHTGREY, DARKGREY and
                        // BLACK, the same names buttonOK_Click writes for it, rather than
                        // WHITECALIB and BLACKCALIB.
                        sc3_cdc.WhiteCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["WHITE"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.WhiteCalibration = 1;
                    }

                    try
                    {
                        sc3_cdc.LightgreyCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["LIGHTGREY"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.LightgreyCalibration = 1;
                    }

                    try
                    {
                        sc3_cdc.DarkgreyCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["DARKGREY"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.DarkgreyCalibration = 1;
                    }

                    try
                    {
                        sc3_cdc.BlackCalibration = Int32.Parse(dev["CALIBRATE"].Attributes["BLACK"].Value);
                    }
                    catch (Exception)
                    {
                        sc3_cdc.BlackCalibration = 1;
                    }

                    // Decides between the multi and single light-source layouts. Narrow and Wide
                    // count as multi when the first CALIBDATES element has a SOURCE that
                    // ParseLEDPostion accepts. V2 and Boost V2 are always multi. The other cube
                    // types need an integer LED attribute. Any exception, including a missing
                    // CALIBDATES, selects the single-source layout.
                    bool b_device_with_multi_light_source = true;
                    try
                    {
                        if (dev_type == DeviceTypes.MLV_Cube_Narrow || dev_type == DeviceTypes.MLV_Cube_Wide)
                        {
                            LightSourceMLVCubeStandardLights.ParseLEDPostion(dev["CALIBDATES"].Attributes["SOURCE"].Value);
                        }
                        else if (dev_type == DeviceTypes.MLV_Cube_V2 || dev_type == DeviceTypes.MLV_Cube_Boost_V2)
                        {
                            b_device_with_multi_light_source = true;
                        }
                        else
                        {
                            Int32.Parse(dev["CALIBDATES"].Attributes["LED"].Value);
                        }
                    }
                    catch
                    {
                        b_device_with_multi_light_source = false;
                    }

                    // Red LED type defaults to 0 and white to 2; the empty catch blocks keep these
                    // defaults when the attributes are missing or not integers.
                    int LightTypeRed = 0;
                    try
                    {
                        LightTypeRed = Int32.Parse(dev.Attributes["LIGHTTYPERED"].Value);
                    }
                    catch
                    {
                    }

                    int LightTypeWhite = 2;
                    try
                    {
                        LightTypeWhite = Int32.Parse(dev.Attributes["LIGHTTYPEWHITE"].Value);
                    }
                    catch
                    {
                    }

                    // LEDTYPE_90 is stored as Base64-encoded UTF-8 text. If the attribute is
                    // missing, the value stays empty and becomes the translated "Undefined". If
                    // decoding throws, the undecoded attribute text already assigned is kept.
                    string ldetype90 = "";
                    try
                    {
                        ldetype90 = dev.Attributes["LEDTYPE_90"].Value;
                        ldetype90 = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(ldetype90));
                    }
                    catch
                    {
                    }
                    if (string.IsNullOrEmpty(ldetype90))
                    {
                        ldetype90 = Localizator.Translate("Global.Undefined", "Undefined");
                    }

                    // The status button appears on every step except 0, where the status page
                    // itself is shown.
                    buttonAdjustmentStatus.Visible = _step > 0;
                    // One list instance is reused as a buffer for the status rows. Each block
                    // fills it, hands it to a control setter and clears it.
                    List<string> cali_info = new List<string>();
                    MLVCalibrateStates stat = MLVCalibrateStates.Unknown;
                    string stat_description = "";

                    //requirement 5.8.3.15.1 CTQA-321
                    List<string> selected_lightsource = new List<string>();
                    // Both lists hold entries of the form "code;power", for example "3;50".
                    // buttonOK_Click later splits them on ';' into SOURCE and LEDPOWER.
                    List<string> calibrate_allow_lightsource = new List<string>();
                    // Every CALIBDATES child of the device is one light source. With none, the
                    // dialog shows an error, sets Cancel and closes; the return also skips Show,
                    // so the form never appears.
                    XmlNodeList xnl = dev.SelectNodes("CALIBDATES");
                    if (xnl.Count <= 0)
                    {
                        string message = "Intern Error. Unable to find any calibratable light source! Please try to start adjustment again.";
                        FlexibleMessagingBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return;
                    }
                    if (b_device_with_multi_light_source)
                    {
                        string ls_name = "";
                        string ls_code = "";
                        string led_power = "";
                        int diffusor_type = -1;
                        int elevation_45 = 0;
                        int elevation_10 = 0;
                        // Each node's attributes are parsed again, with its own defaults, so no
                        // value carries over from the previous light source. A failure reading the
                        // source code is caught by the outer try, and that node is left out of
                        // every list.
                        foreach (XmlNode node in xnl)
                        {
                            try
                            {
                                led_power = node.Attributes["LEDPOWER"].Value;
                            }
                            catch
                            {
                                led_power = "";
                            }
                            try
                            {
                                diffusor_type = Int32.Parse(node.Attributes["DIFFUSORTYPE"].Value);
                            }
                            catch
                            {
                                diffusor_type = -1;
                            }
                            try
                            {
                                elevation_45 = Int32.Parse(node.Attributes["ELEVATION45"].Value);
                            }
                            catch
                            {
                                elevation_45 = 0;
                            }
                            try
                            {
                                elevation_10 = Int32.Parse(node.Attributes["ELEVATION10"].Value);
                            }
                            catch
                            {
                                elevation_10 = 0;
                            }

                            try
                            {
                                string device_string = "";

                                try
                                {
                                    device_string = node.Attributes["NAME"].Value;
                                }
                                catch
                                {
                                }

                                // The older cube types store the code in LED. The newer ones use
                                // SOURCE and clear the user-defined 90° text, which
                                // ConvertToLightSourceString does not use for those types.
                                if (dev_type == DeviceTypes.DevMLVCube || dev_type == DeviceTypes.DevMLVCubePlus)
                                {
                                    ls_code = node.Attributes["LED"].Value;
                                }
                                else
                                {
                                    ls_code = node.Attributes["SOURCE"].Value;
                                    ldetype90 = "";
                                }
                                // ls_name becomes the display label. When the source code is
                                // numeric and the node has a non-empty NAME, it is that NAME.
                                ls_name = ConvertToLightSourceString(LightTypeRed, LightTypeWhite, diffusor_type, elevation_45, elevation_10, ldetype90, dev_type, ls_code, device_string);

                                #region checking which light sources are selected
                                try
                                {
                                    // SELECTED above 0 marks the source as preselected, and 0 or
                                    // less leaves it unselected. A missing or non-integer SELECTED
                                    // lands in the catch, which preselects the source.
                                    int selected = 0;
                                    selected = Int32.Parse(node.Attributes["SELECTED"].Value);
                                    if (selected > 0)
                                    {
                                        selected_lightsource.Add(ls_code + ";" + led_power);
                                    }
                                }
                                catch
                                {
                                    selected_lightsource.Add(ls_code + ";" + led_power);
                                }
                                #endregion

                                // Every node that reached this point can be calibrated, whether or
                                // not it was preselected.
                                calibrate_allow_lightsource.Add(ls_code + ";" + led_power);

                                // GREY goes to WhiteCalibrationInfo as six entries: name, done
                                // date, expire date, translated status, numeric status and
                                // "code;power". For example, STATUS "2" is cast to
                                // MLVCalibrateStates, and its name picks the translation key
                                // "CalibrateStates.<name>". A number with no defined member prints
                                // as digits.
                                if (node["GREY"] != null)
                                {
                                    cali_info.Add(ls_name);
                                    try
                                    {
                                        cali_info.Add(BasicFunctions.GetCalibrationDate(node["GREY"].Attributes["DONE"].Value));
                                        cali_info.Add(BasicFunctions.GetCalibrationDate(node["GREY"].Attributes["EXPIRE"].Value));
                                        stat = (MLVCalibrateStates)int.Parse(node["GREY"].Attributes["STATUS"].Value);
                                        stat_description = Localizator.Translate("CalibrateStates." + stat.ToString(),
                                                                                    stat.ToString());
                                        cali_info.Add(stat_description);
                                        cali_info.Add(((int)stat).ToString());
                                        cali_info.Add(ls_code + ";" + led_power);
                                        sc3_cdc.WhiteCalibrationInfo = cali_info;
                                        cali_info.Clear();
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Same six-entry layout as the GREY block, taken from the LEVEL
                                // child and handed to LevelCalibrationInfo.
                                if (node["LEVEL"] != null)
                                {
                                    cali_info.Add(ls_name);
                                    try
                                    {
                                        cali_info.Add(BasicFunctions.GetCalibrationDate(node["LEVEL"].Attributes["DONE"].Value));
                                        cali_info.Add(BasicFunctions.GetCalibrationDate(node["LEVEL"].Attributes["EXPIRE"].Value));
                                        stat = (MLVCalibrateStates)int.Parse(node["LEVEL"].Attributes["STATUS"].Value);
                                        stat_description = Localizator.Translate("CalibrateStates." + stat.ToString(),
                                                                                    stat.ToString());
                                        cali_info.Add(stat_description);
                                        cali_info.Add(((int)stat).ToString());
                                        cali_info.Add(ls_code + ";" + led_power);
                                        sc3_cdc.LevelCalibrationInfo = cali_info;
                                        cali_info.Clear();
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Same layout again from METRIC2D, handed to ScaleCalibrationInfo,
                                // the page used for scale calibration at step 3.
                                if (node["METRIC2D"] != null)
                                {
                                    cali_info.Add(ls_name);
                                    try
                                    {
                                        cali_info.Add(BasicFunctions.GetCalibrationDate(node["METRIC2D"].Attributes["DONE"].Value));
                                        cali_info.Add(BasicFunctions.GetCalibrationDate(node["METRIC2D"].Attributes["EXPIRE"].Value));
                                        stat = (MLVCalibrateStates)int.Parse(node["METRIC2D"].Attributes["STATUS"].Value);
                                        stat_description = Localizator.Translate("CalibrateStates." + stat.ToString(),
                                                                                    stat.ToString());
                                        cali_info.Add(stat_description);
                                        cali_info.Add(((int)stat).ToString());
                                        cali_info.Add(ls_code + ";" + led_power);
                                        sc3_cdc.ScaleCalibrationInfo = cali_info;
                                        cali_info.Clear();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        } // iterator node foreach

                        // These two lists are assigned once, after the loop, so they cover all
                        // nodes rather than only the last one.
                        sc3_cdc.CalibatableLightSources = calibrate_allow_lightsource;
                        sc3_cdc.SelectedLightSources = selected_lightsource;
                    }
                    else  //single light source device
                    {
                        // Single light-source devices read only the first CALIBDATES element. Each
                        // row starts with an empty name and has five entries, without the
                        // "code;power" entry.
                        string tmp_dt_string = "";
                        try
                        {
                            cali_info.Add("");
                            tmp_dt_string = BasicFunctions.GetCalibrationDate(dev["CALIBDATES"]["GREY"].Attributes["DONE"].Value);
                            cali_info.Add(tmp_dt_string);
                            tmp_dt_string = BasicFunctions.GetCalibrationDate(dev["CALIBDATES"]["GREY"].Attributes["EXPIRE"].Value);
                            cali_info.Add(tmp_dt_string);
                            stat = (MLVCalibrateStates)int.Parse(dev["CALIBDATES"]["GREY"].Attributes["STATUS"].Value);
                            stat_description = Localizator.Translate("CalibrateStates." + stat.ToString(),
                                                                        stat.ToString());
                            cali_info.Add(stat_description);
                            cali_info.Add(((int)stat).ToString());
                            sc3_cdc.WhiteCalibrationInfo = cali_info;
                        }
                        catch
                        {
                        }
                        // Cleared between blocks so that the LEVEL block starts from an empty
                        // buffer.
                        cali_info.Clear();

                        try
                        {
                            cali_info.Add("");
                            tmp_dt_string = BasicFunctions.GetCalibrationDate(dev["CALIBDATES"]["LEVEL"].Attributes["DONE"].Value);
                            cali_info.Add(tmp_dt_string);
                            tmp_dt_string = BasicFunctions.GetCalibrationDate(dev["CALIBDATES"]["LEVEL"].Attributes["EXPIRE"].Value);
                            cali_info.Add(tmp_dt_string);
                            stat = (MLVCalibrateStates)int.Parse(dev["CALIBDATES"]["LEVEL"].Attributes["STATUS"].Value);
                            stat_description = Localizator.Translate("CalibrateStates." + stat.ToString(),
                                                                        stat.ToString());
                            cali_info.Add(stat_description);
                            cali_info.Add(((int)stat).ToString());
                            sc3_cdc.LevelCalibrationInfo = cali_info;
                        }
                        catch
                        {
                        }
                        cali_info.Clear();

                        try
                        {
                            cali_info.Add("");
                            tmp_dt_string = BasicFunctions.GetCalibrationDate(dev["CALIBDATES"]["METRIC2D"].Attributes["DONE"].Value);
                            cali_info.Add(tmp_dt_string);
                            tmp_dt_string = BasicFunctions.GetCalibrationDate(dev["CALIBDATES"]["METRIC2D"].Attributes["EXPIRE"].Value);
                            cali_info.Add(tmp_dt_string);
                            stat = (MLVCalibrateStates)int.Parse(dev["CALIBDATES"]["METRIC2D"].Attributes["STATUS"].Value);
                            stat_description = Localizator.Translate("CalibrateStates." + stat.ToString(),
                                                                        stat.ToString());
                            cali_info.Add(stat_description);
                            cali_info.Add(((int)stat).ToString());
                            sc3_cdc.ScaleCalibrationInfo = cali_info;
                        }
                        catch
                        {
                        }
                    }

                    // Card type defaults to 1 when CALIBRATE or its TYPE attribute is missing.
                    int caliCardType = 1;
                    try
                    {
                        caliCardType = Int32.Parse(dev["CALIBRATE"].Attributes["TYPE"].Value);
                    }
                    catch
                    {
                    }

                    // Module sizes are read from ZMODULE by default. The four newer cube types
                    // always use ZMODULECUBE and card type 1, whatever the configuration says.
                    string ModuleDimBranding = "ZMODULE";
                    if (dev_type == DeviceTypes.MLV_Cube_Narrow || dev_type == DeviceTypes.MLV_Cube_Wide || dev_type == DeviceTypes.MLV_Cube_V2 || dev_type == DeviceTypes.MLV_Cube_Boost_V2)
                    {
                        caliCardType = 1;
                        ModuleDimBranding = "ZMODULECUBE";
                    }

                    // Both module sizes default to 500 and keep that value when the matching
                    // attribute is missing, too short, or not numeric.
                    int moduleSize = 500;
                    int moduleSizePrevious = 500;
                    try
                    {
                        // The attribute is a ';'-separated list indexed by the objective value,
                        // after 400 or else 100 is taken off. For example, "480;500;520;" with
                        // objective 101 gives index 1, so moduleSize is 500.
                        string moduleDimValue = dev["CALIBRATE"].Attributes[ModuleDimBranding].Value;
                        string[] moduleDimValues = moduleDimValue.Split(new char[] { ';' });
                        int objective = (int)sc3_cdc.Objective;
                        if (objective >= 400)
                        {
                            objective -= 400;
                        }
                        else if (objective >= 100)
                        {
                            objective -= 100;
                        }
                        moduleSize = Int32.Parse(moduleDimValues[objective]);
                    }
                    catch
                    {
                    }
                    try
                    {
                        // The older list takes off only the 100 offset. An objective of 400 or
                        // more therefore indexes position 300 or beyond, and the default 500 stays
                        // unless the list is that long.
                        ModuleDimBranding = "ZMODULE_OLD";
                        string moduleDimValue = dev["CALIBRATE"].Attributes[ModuleDimBranding].Value;
                        string[] moduleDimValues = moduleDimValue.Split(new char[] { ';' });
                        int objective = (int)sc3_cdc.Objective;
                        if (objective >= 100)
                        {
                            objective -= 100;
                        }
                        moduleSizePrevious = Int32.Parse(moduleDimValues[objective]);

                    }
                    catch
                    {
                    }

                    // From step 1 on, the card type comes from the static value chosen on the
                    // card-selection page, not from the configuration.
                    if (_step > 0)
                    {
                        caliCardType = CalibrateDeviceMLVControl.CalibrationCardType;
                    } // set the calicard type

                    sc3_cdc.SetModuleSizeForScaleCalib(caliCardType, moduleSize, moduleSizePrevious);

                    // The finished flags are static, so they outlive this dialog instance; step 0
                    // starts a new run by clearing all three.
                    if (_step == 0)
                    {
                        sc3_cdc.DoShowCalibStatus = true;
                        CalibrateDeviceMLVControl.IsLCCalibFinished = false;
                        CalibrateDeviceMLVControl.IsGrayCalibFinished = false;
                        CalibrateDeviceMLVControl.IsScaleCalibFinished = false;
                    }

                    // A pending input error reopens card selection and sets OK to Next. Otherwise
                    // the step picks the page and marks the earlier stage finished: step 2 marks
                    // level correction done, and step 3 marks grey done.
                    if (_calibDeviceDialogInputError > 0)
                    {
                        sc3_cdc.DoSelectCards = true;
                        buttonOK.Text = Localizator.Translate("Global.buttonNext", "Next");
                    }
                    else
                    {
                        if (_step == 1)
                        {
                            sc3_cdc.DoLevelCorrection = true;
                        }
                        else if (_step == 2)
                        {
                            CalibrateDeviceMLVControl.IsLCCalibFinished = true;
                            sc3_cdc.DoGreyCalibration = true;
                        }
                        else if (_step == 3)
                        {
                            CalibrateDeviceMLVControl.IsGrayCalibFinished = true;
                            sc3_cdc.DoScaleCalibration = true;
                        }
                    }

                    // On the status page OK reads Next, because pressing it moves to card
                    // selection instead of closing.
                    if (_step == 0)
                    {
                        buttonOK.Text = Localizator.Translate("Global.buttonNext", "Next");
                    }

                }

                // Any device type not handled above ends here, and the catch shows the
                // corrupt-configuration message.
                if (cdc == null)
                    throw new Exception();

                // The form grows by exactly what the control needs beyond the panel, never below
                // MinimumSize. For example, a form 600 wide with a 566-wide panel has 34 pixels of
                // chrome, so a 700-wide control makes the form 734 wide.
                Size = new Size(Math.Max(cdc.Width + this.Width - panelControls.Width, MinimumSize.Width),
                    Math.Max(cdc.Height + this.Height - panelControls.Height, MinimumSize.Height));

                // The control is docked only after the size is computed, because the computation
                // reads its designed Width and Height.
                cdc.Dock = DockStyle.Fill;
                // Translated before being added, so the control's texts are already localized when
                // it first shows.
                Localizator.Translate(cdc);
                panelControls.Controls.Add(cdc);

                // judge orientation
                int screenHeight = Screen.FromControl(this).Bounds.Height - 60;
                // screenHeight above is the screen height minus 60, and it bounds both the height
                // clamp and the bottom-edge test below.
                int screenWidth = Screen.FromControl(this).Bounds.Width;

                // for 2D-Device we want greyadj and scale calibration of these full screen
                bool b_fullscreen = false;
                // 2D devices use nearly the whole screen from step 1 on, that is, for the level,
                // grey and scale pages.
                if (DeviceType.is2DDevice(dev_type))
                {
                    b_fullscreen = (_step >= 1);
                }

                // Manual placement overrides the designer's CenterParent, so Left and Top take
                // effect.
                this.StartPosition = FormStartPosition.Manual;
                this.Left = 60;
                this.Top = 60;
                // judge orientation
                if (!b_fullscreen)
                {
                    // The height is clamped to screenHeight first. If the bottom edge still passes
                    // screenHeight, the form moves up to Top 3. For example, on a 1080-high screen
                    // the limit is 1020, so a 1000-high form at Top 60 (bottom 1060) moves to Top
                    // 3.
                    if (screenHeight < this.Size.Height)
                    {
                        this.Size = new Size(this.Size.Width, screenHeight);
                    }

                    if ((this.Top + this.Size.Height) > screenHeight)
                    {
                        this.Top = 3;
                    }
                }
                else  // use almost full screen
                {
                    // I suppose there's no device with a desktop screen width less then 800
                    int widthAvail = screenWidth - 100;
                    // Full-screen size is the width minus 100 and the height minus 120. On
                    // 1920×1080 that gives 1820×960 at position 40,30.
                    int heightAvail = screenHeight - 60;

                    this.Size = new Size(widthAvail, heightAvail);
                    this.Left = 40;
                    this.Top = 30;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including a null lookup or a parse outside a
                // local try, gets here. The translated message has the exception text appended on
                // a new line.
                string err = "The configuration for the device is corrupt and can not be displayed!";
                err = Localizator.TranslateWithMessageID("CalibrateDeviceDialog.ErrorMsg.InvalidDeviceConfig", err, "\n" + ex.Message);
                FlexibleMessagingBox.Show(err, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }

            // Also reached after the error path's Close, because the catch does not return.
            Show();
        }

        /// <summary>
        /// Raised by the device document, possibly on a worker thread, when a live scan arrives.
        /// Only 2D devices reach the hosted MLV control.
        /// </summary>
        private void _myDeviceDoc_LiveScanReceived(object sender, DeviceEventArgs e)
        {
            if (_myDeviceDoc == null)
            {
                return;
            }

            if (e.Device == null)
            {
                return;
            }

            // The device type comes from the serial number of the device carried in the event, not
            // from the configuration.
            DeviceTypes dt = DeviceType.Parse(e.Device.SerialNumber);
            if (!DeviceType.is2DDevice(dt))
            {
                return;
            }

            //only for Engineering devcie
            if (DeviceType.isTheSameDeviceIgnorPlus(dt, DeviceTypes.MLV_Cube_Narrow))
            {
                // 高斯平滑
                _myDeviceDoc.SendCommand(CommandType.COMMAND_GAUSSSMOOTHING);
            }

            // Invoke re-enters this handler on the UI thread and blocks until it finishes. The
            // re-entered call runs the same checks and command steps again before reaching the
            // control loop.
            if (InvokeRequired)
            {
                DeviceEventHandler d = new DeviceEventHandler(_myDeviceDoc_LiveScanReceived);
                Invoke(d, new object[] { e });
            }
            else
            {
                // Hands the scan to the first MLV control in the panel. If Tag is not an
                // XmlDocument or has no LIVESCAN/SCAN element, AddScanImage receives null.
                for (int i = 0; i < panelControls.Controls.Count; i++)
                {
                    ConfigDeviceControl conf_device = panelControls.Controls[i] as ConfigDeviceControl;
                    if (conf_device != null && conf_device is CalibrateDeviceMLVControl)
                    {
                        CalibrateDeviceMLVControl sc3dt = conf_device as CalibrateDeviceMLVControl;
                        XmlNode xnDetected = null;

                        try
                        {
                            XmlDocument cfg = e.Tag as XmlDocument;
                            xnDetected = cfg.DocumentElement["LIVESCAN"]["SCAN"];
                        }
                        catch (Exception e1)
                        {
                            e1.ToString();
                        }

                        sc3dt.AddScanImage(xnDetected);
                        break;
                    }
                }
            }

            //only for Engineering devcie
            if (!DeviceType.isTheSameDeviceIgnorPlus(dt, DeviceTypes.MLV_Cube_Narrow))
            {
                // For every 2D type other than the Narrow cube family, the smoothing command goes
                // out after the scan is handled; for Narrow it went out before.
                _myDeviceDoc.SendCommand(CommandType.COMMAND_GAUSSSMOOTHING);
            }
        }

        #region handle buttons

        /// <summary>
        /// Writes the hosted control's values into the active device's CALIBRATE element. Then it
        /// either closes with OK or, for the MLV flow, moves to another page and returns with the
        /// dialog still open. Every early return leaves the dialog open, with the top-level
        /// CALIBRATE node already inserted.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            XmlNode devs = _config.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");
            // Top-level CALIBRATE node, which is separate from each device's own CALIBRATE child
            // and receives the TYPE attribute below. It is inserted before any validation runs.
            XmlNode node = SettingFile.InsertNode(_config, _config.DocumentElement, "CALIBRATE");
            // Reset on every press, so only Load and the MLV selection flow depend on the earlier
            // value.
            _calibDeviceDialogInputError = 0;
            // Becomes true once a known control with a matching DEVICE node is handled; it decides
            // between closing and the missing-device error.
            bool boOK = false;
            for (int i = 0; i < panelControls.Controls.Count; i++)
            {
                ConfigDeviceControl dt = panelControls.Controls[i] as ConfigDeviceControl;
                if (dt != null)
                {
                    string name = dt.Device.Name;
                    // The device node is found again by the control's device name. A renamed or
                    // missing DEVICE skips the control and can lead to the missing-device error.
                    XmlNode dev = devs.SelectSingleNode("DEVICE[@NAME=\"" + name + "\"]");
                    if (dev != null)
                    {
                        // The `is` tests also match derived types, so the first branch whose type
                        // fits handles the control.
                        if (dt is CalibrateDeviceLDControl)
                        {
                            boOK = true;
                            CalibrateDeviceLDControl ld_dt = dt as CalibrateDeviceLDControl;
                            // If validation fails, the method returns before writing anything to
                            // the device node, and the dialog stays open.
                            if (!ld_dt.Validate_Control()) return;

                            // Makes sure the device has a CALIBRATE child, since each
                            // EditAttribute below indexes dev["CALIBRATE"].
                            SettingFile.InsertNode(_config, dev, "CALIBRATE");
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "WHITECALIB", ld_dt.WhiteCalibration.ToString());
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "BLACKCALIB", ld_dt.BlackCalibration.ToString());

                            _calibrationType = "White";
                        }
                        else if (dt is CalibrateDeviceLD3InternControl)
                        {
                            boOK = true;
                            CalibrateDeviceLD3InternControl ld_dt = dt as CalibrateDeviceLD3InternControl;
                            if (!ld_dt.Validate_Control()) return;

                            SettingFile.InsertNode(_config, dev, "CALIBRATE");

                            // Normal mode stores white, black and validation, while edge-factor
                            // mode (set at step 2 in Load) stores only MEANVALUE. For example, an
                            // LD3 device with the permissions, at step 2, writes MEANVALUE and
                            // records Metric, while an LD4 device records TEF.
                            if (!ld_dt.DoEdgeFactorCalibration)
                            {
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "WHITECALIB",
                                                          ld_dt.WhiteCalibration.ToString());
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "BLACKCALIB",
                                                          ld_dt.BlackCalibration.ToString());
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "VALIDATION",
                                                          ld_dt.ValidateCalib.ToString());

                                _calibrationType = "White";
                            }
                            else
                            {
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "MEANVALUE",
                                                          ld_dt.EdgeFactor.ToString());

                                DeviceTypes devType = ld_dt.Device.Type;
                                _calibrationType = "TEF";

                                if (DeviceType.isLD3Device(devType))
                                {
                                    _calibrationType = "Metric";
                                }
                            }
                            // The intern branch writes TYPE once, after either mode has chosen the
                            // type.
                            if (node != null)
                                SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);
                        }
                        else if (dt is CalibrateDeviceLD3Control)
                        {
                            boOK = true;
                            CalibrateDeviceLD3Control ld_dt = dt as CalibrateDeviceLD3Control;
                            if (!ld_dt.Validate_Control()) return;

                            SettingFile.InsertNode(_config, dev, "CALIBRATE");
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "WHITECALIB", ld_dt.WhiteCalibration.ToString());
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "BLACKCALIB", ld_dt.BlackCalibration.ToString());
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "VALIDATION", ld_dt.ValidateCalib.ToString());

                            _calibrationType = "White";
                            if (node != null)
                                SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);
                        }
                        else if (dt is CalibrateDeviceSC3Control)
                        {
                            boOK = true;
                            CalibrateDeviceSC3Control sc3_dt = dt as CalibrateDeviceSC3Control;
                            if (!sc3_dt.Validate_Control()) return;
                            SettingFile.InsertNode(_config, dev, "CALIBRATE");
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "CALIBVALIDTIME", sc3_dt.CalibrationValidityTime.ToString());
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "WHITECALIB", sc3_dt.WhiteCalibration.ToString());

                            // This control's type is Metric when metrical calibration is requested
                            // and White otherwise.
                            if (sc3_dt.DoMetricalCalibration)
                            {
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", "Metric");

                                _calibrationType = "Metric";
                            }
                            else
                            {
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", "White");

                                _calibrationType = "White";
                            }
                        }
                        else if (dt is CalibrateDeviceSC3WithInternControl)
                        {
                            boOK = true;
                            CalibrateDeviceSC3WithInternControl sc3_dt = dt as CalibrateDeviceSC3WithInternControl;
                            if (!sc3_dt.Validate_Control()) return;
                            SettingFile.InsertNode(_config, dev, "CALIBRATE");
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "CALIBVALIDTIME", sc3_dt.CalibrationValidityTime.ToString());
                            // BLACKCALIB is written only when it is positive; a value of 0 leaves
                            // any existing attribute unchanged.
                            if (sc3_dt.BlackCalibration > 0)
                            {
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "BLACKCALIB", sc3_dt.BlackCalibration.ToString());
                            }
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "WHITECALIB", sc3_dt.WhiteCalibration.ToString());
                            SettingFile.EditAttribute(_config, dev["CALIBRATE"], "MEANVALUE", sc3_dt.EdgeFactor.ToString());

                            // The first requested mode wins, in this order: Linear, White, Metric,
                            // TEF, Decodability. If none is set, TYPE is not written and
                            // _calibrationType keeps its earlier value.
                            if (sc3_dt.DoLinearCalibration)
                            {
                                _calibrationType = "Linear";
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);

                                // The Windows user name is stored as Base64 of its UTF-8 bytes,
                                // the same encoding Load expects for LEDTYPE_90.
                                string username = Convert.ToBase64String(Encoding.UTF8.GetBytes(SystemInformation.UserName));
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "USERNAME", username);

                                string filename = sc3_dt.LinearCalibCardName;
                                // A non-empty card file name is Base64-encoded; an empty name is
                                // written as an empty attribute.
                                if (filename.Length > 0)
                                {
                                    filename = Convert.ToBase64String(Encoding.UTF8.GetBytes(filename));
                                }
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "FILENAME", filename);


                                // The target string is expected as
                                // "white;lightgrey;darkgrey;black". With fewer parts, the writes
                                // stop at the first missing index; for example, "90;60;30" writes
                                // three values before the catch.
                                string[] linear_tgt_value = sc3_dt.LinearCalibTargetValue.Split(new char[] { ';' });
                                try
                                {
                                    SettingFile.EditAttribute(_config, dev["CALIBRATE"], "LIN_WHITE", linear_tgt_value[0]);
                                    SettingFile.EditAttribute(_config, dev["CALIBRATE"], "LIN_LIGHTGREY", linear_tgt_value[1]);
                                    SettingFile.EditAttribute(_config, dev["CALIBRATE"], "LIN_DARKGREY", linear_tgt_value[2]);
                                    SettingFile.EditAttribute(_config, dev["CALIBRATE"], "LIN_BLACK", linear_tgt_value[3]);
                                }
                                catch
                                {
                                }
                            }
                            else if (sc3_dt.DoWhiteCalibration)
                            {
                                _calibrationType = "White";
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);
                            }
                            else if (sc3_dt.DoMetricalCalibration)
                            {
                                _calibrationType = "Metric";
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);
                            }
                            else if (sc3_dt.DoEdgeFactorCalibration)
                            {
                                _calibrationType = "TEF";
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);
                            }
                            else if (sc3_dt.DoDecodabilityCalibration)
                            {
                                _calibrationType = "Decodability";
                                if (node != null)
                                    SettingFile.EditAttribute(_config, node, "TYPE", _calibrationType);

                                // The decodability target value is written unchanged as a string,
                                // with no parsing.
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "DECODABILITY",
                                                          sc3_dt.DecodabilityTargetValue);
                            }
                        }
                        else if (dt is CalibrateDeviceMLVControl)
                        {
                            // MLV pages: status, then card selection, then the final store. Only
                            // the final stage writes calibration data and falls through to close
                            // the dialog.
                            boOK = true;

                            CalibrateDeviceMLVControl sc3_dt = dt as CalibrateDeviceMLVControl;
                            List<string> selected_ls = sc3_dt.SelectedLightSources;

                            // On the status page, a user without CanManage gets an error and stays
                            // on the page. Otherwise the control switches to card selection and
                            // the method returns without closing.
                            if (sc3_dt.DoShowCalibStatus)    //requirement 5.8.3.10 CTQA-329
                            {
                                if (_canManage == false)
                                {
                                    FlexibleMessagingBox.Show(Localizator.TranslateWithMessageID("MorpheusErrorMessageID.VRF1DSE_NeedSpecialRights", "You need a special user status to do this", ""), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return; //直接返回，不关闭窗口，让用户选择关闭
                                }
                                sc3_dt.DoSelectCards = true;    //set the state to SELECT CARDS
                                buttonAdjustmentStatus.Visible = true;
                                return;    //直接返回，不关闭窗口，显示第二阶段刻度
                            }
                            else if (sc3_dt.DoSelectCards)
                            {
                                // Called before the checks below, which read the static
                                // CalibrationCardType.
                                sc3_dt.getCaliCardType();

                                // At least one light source must be selected; otherwise an error
                                // is shown and the page stays.
                                if (selected_ls.Count == 0)
                                {
                                    FlexibleMessagingBox.Show(Localizator.TranslateWithMessageID("CalibrateDeviceMLVControl.ErrorMsg.NoLightSourceSelected", "No Light Source for Calbiration is selected. Please select the light sources, which you want to calibrate.", ""), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                // Card type 2 skips the control's own validation; any other type
                                // must pass it to continue.
                                if (CalibrateDeviceMLVControl.CalibrationCardType != 2 && !sc3_dt.Validate_CalibrateDeviceMLVControl())
                                {
                                    return;
                                }

                                // The input error is cleared on both the dialog and the control,
                                // so the next press goes to the final stage.
                                buttonOK.Text = Localizator.Translate("Global.buttonOK", "OK");
                                _calibDeviceDialogInputError = 0;
                                sc3_dt.CalibDeviceDialogInputError = 0;
                                // Step 2 opens grey and step 3 opens scale; steps 0 and 1 both
                                // open level correction.
                                if (_step == 2)
                                {
                                    sc3_dt.DoGreyCalibration = true;
                                }
                                else if (_step == 3)
                                {
                                    sc3_dt.DoScaleCalibration = true;
                                }
                                else  // step 0 and step 1 step 1 belongs to line pair correction
                                {
                                    sc3_dt.DoLevelCorrection = true;
                                }

                                try
                                {
                                    // The same near-full-screen size as Load uses for 2D devices:
                                    // the screen minus 100 in width and minus 120 in height,
                                    // placed at 40,30.
                                    Rectangle workRect = Screen.FromControl(this).Bounds;
                                    int screenHeight = (workRect.Height - 60);
                                    int screenWidth = Screen.FromControl(this).Bounds.Width;

                                    // I suppose there's no device with a desktop screen width less then 800
                                    int widthAvail = (screenWidth - 100);
                                    int heightAvail = (screenHeight - 60);

                                    this.Size = new Size(widthAvail, heightAvail);

                                    StartPosition = FormStartPosition.Manual;
                                    Left = 40;
                                    Top = 30;
                                }
                                catch
                                {
                                }
                                return;      // don't close the first page, return directly
                            }

                            // Final stage: makes sure the device has a CALIBRATE child before the
                            // values below are written.
                            SettingFile.InsertNode(_config, dev, "CALIBRATE");

                            #region old calib storage
                            try
                            {
                                // The device's TYPE holds the card type number. The top-level
                                // node's TYPE, written further down, holds the calibration type
                                // string instead.
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "TYPE", CalibrateDeviceMLVControl.CalibrationCardType.ToString());
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "WHITE", sc3_dt.WhiteCalibration.ToString());
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "LIGHTGREY", sc3_dt.LightgreyCalibration.ToString());
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "DARKGREY", sc3_dt.DarkgreyCalibration.ToString());
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], "BLACK", sc3_dt.BlackCalibration.ToString());
                            }
                            catch
                            {
                            }

                            // Card type 0 stores into ZMODULE_OLD and other card types into
                            // ZMODULE. MLVZ310 and MLVZ510 and the P types always use ZMODULECUBE,
                            // whatever the card type, as Load reads it.
                            string ModuleDimBranding = "ZMODULE";
                            // The card type value is read only after card selection has set it.
                            if (CalibrateDeviceMLVControl.CalibrationCardType == 0)
                            {
                                ModuleDimBranding = "ZMODULE_OLD";
                            }

                            DeviceTypes dev_type = sc3_dt.Device.Type;
                            if (dev_type == DeviceTypes.MLV_Cube_Narrow || dev_type == DeviceTypes.MLV_Cube_Wide || dev_type == DeviceTypes.MLV_Cube_V2 || dev_type == DeviceTypes.MLV_Cube_Boost_V2)
                            {
                                ModuleDimBranding = "ZMODULECUBE";
                            }

                            try
                            {
                                // Replaces the entry at the objective's index, using the same
                                // offset rules as Load, and then rebuilds the list. Each non-empty
                                // entry is followed by ';'. For example, "480;500;520;" with
                                // objective 102 and reference 515 becomes "480;500;515;". If the
                                // attribute is missing, the catch skips the write.
                                string moduleDimvalue = dev["CALIBRATE"].Attributes[ModuleDimBranding].Value;
                                string[] moduleDimvalues = moduleDimvalue.Split(new char[] { ';' });
                                int objective = (int)sc3_dt.Objective;
                                if (objective >= 400)
                                {
                                    objective -= 400;
                                }
                                else if (objective >= 100)
                                {
                                    objective -= 100;
                                }
                                moduleDimvalues[objective] = sc3_dt.ModuleSizeReference.ToString();

                                string newModuleDimvalue = "";
                                for (int j = 0; j < moduleDimvalues.Length; j++)
                                {
                                    if (moduleDimvalues[j].Length > 0)
                                    {
                                        newModuleDimvalue += moduleDimvalues[j] + ";";
                                    }
                                }
                                SettingFile.EditAttribute(_config, dev["CALIBRATE"], ModuleDimBranding, newModuleDimvalue);
                            }
                            catch
                            {
                            }
                            #endregion

                            #region light set
                            // Only one stage is stored per press, in this order: Level, Metric2D,
                            // Grey. Card type 2 also marks the top-level node with AUTO=1.
                            if ((sc3_dt.DoLevelCorrection))
                            {
                                // Writing 1 back to _step tells the caller, through Step, that
                                // level correction was the stage just stored.
                                _step = 1;
                                // A top-level SCAN node is inserted only for level correction.
                                SettingFile.InsertNode(_config, _config.DocumentElement, "SCAN");

                                if (node != null)
                                {
                                    SettingFile.EditAttribute(_config, node, "TYPE", "Level");
                                    if (CalibrateDeviceMLVControl.CalibrationCardType == 2)
                                    {
                                        SettingFile.EditAttribute(_config, node, "AUTO", "1");
                                    }
                                }

                                _calibrationType = "Level";
                            }
                            else if (sc3_dt.DoScaleCalibration)
                            {
                                if (node != null)
                                {
                                    SettingFile.EditAttribute(_config, node, "TYPE", "Metric2D");
                                    if (CalibrateDeviceMLVControl.CalibrationCardType == 2)
                                    {
                                        SettingFile.EditAttribute(_config, node, "AUTO", "1");
                                    }
                                }

                                _calibrationType = "Metric2D";
                            }
                            else if (sc3_dt.DoGreyCalibration)
                            {
                                if (node != null)
                                {
                                    SettingFile.EditAttribute(_config, node, "TYPE", "Grey");
                                    if (CalibrateDeviceMLVControl.CalibrationCardType == 2)
                                    {
                                        SettingFile.EditAttribute(_config, node, "AUTO", "1");
                                    }
                                }

                                _calibrationType = "Grey";
                            }

                            #region new combine by [lightset led power]
                            // Adds one LIGHTSET per selected "code;power" entry. For example,
                            // "3;50" gives SOURCE 3 and LEDPOWER 50. Entries built in Load always
                            // contain ';', so both parts exist.
                            for (int k = 0; k < selected_ls.Count; k++)
                            {
                                try
                                {
                                    string[] currentLS = selected_ls[k].Split(new char[] { ';' });

                                    if (currentLS.Length > 0)
                                    {
                                        XmlNode new_lightset = SettingFile.AddNode(_config, dev["CALIBRATE"], "LIGHTSET");
                                        SettingFile.EditAttribute(_config, new_lightset, "SOURCE", currentLS[0]);
                                        SettingFile.EditAttribute(_config, new_lightset, "LEDPOWER", currentLS[1]);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            #endregion
                            #endregion
                        }
                        // Only the first handled control is processed, even if the panel holds
                        // more.
                        if (boOK) break;
                    }
                }
            }
            // Reached when no known control had a matching DEVICE node; the error is shown and the
            // dialog stays open.
            if (!boOK)
            {
                string err = "There must be at least one activated device!";
                err = Localizator.TranslateWithMessageID("CalibrateDeviceDialog.ErrorMsg.MissedActiveDevice", err, "");
                FlexibleMessagingBox.Show(err, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Setting DialogResult on a modal form already ends it; Close is also called, so
                // the form closes even when it is not shown modally.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The result is set explicitly, although the designer already gives buttonCancel the
            // Cancel result.
            DialogResult = DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// Sends the MLV control back to its status page and relabels OK as Next, so the next OK
        /// press is handled as the status page again. The top-level CALIBRATE node is inserted even
        /// though nothing else is written here.
        /// </summary>
        private void buttonAdjustmentStatus_Click(object sender, EventArgs e)
        {
            XmlNode devs = _config.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");

            XmlNode node = SettingFile.InsertNode(_config, _config.DocumentElement, "CALIBRATE");
            for (int i = 0; i < panelControls.Controls.Count; i++)
            {
                ConfigDeviceControl dt = panelControls.Controls[i] as ConfigDeviceControl;
                if (dt != null)
                {
                    string name = dt.Device.Name;
                    XmlNode dev = devs.SelectSingleNode("DEVICE[@NAME=\"" + name + "\"]");
                    if (dev != null && dt is CalibrateDeviceMLVControl)
                    {
                        CalibrateDeviceMLVControl sc3_dt = dt as CalibrateDeviceMLVControl;
                        sc3_dt.DoShowCalibStatus = true;
                        buttonOK.Text = Localizator.Translate("Global.buttonNext", "Next");
                    }
                }
            }
        }

        #endregion

        #region convert the light source setting to a readable string
        /// <summary>
        /// Builds the display label for a light source from the LED types, setting code and device
        /// type. For the older cube types the setting is an integer; for the newer ones it is
        /// parsed by LightSourceMLVCubeStandardLights. The caller's defaultdevicestring replaces
        /// the computed label when it is non-empty and the source value is numeric, or when the
        /// device type matches no branch.
        /// </summary>
        public static string ConvertToLightSourceString(int led_red, int led_white, int diffuserType, int angle45grade, int angle10grade, string userdefinedledstr, DeviceTypes deviceType, string ledsetting, string defaultdevicestring)
        {
            string lightSourceName = "";
            bool b_is_source_code_invalid = false;
            if (deviceType == DeviceTypes.DevMLVCube || deviceType == DeviceTypes.DevMLVCubePlus)
            {
                int lsetting = 0;
                try
                {
                    lsetting = Int32.Parse(ledsetting);
                }
                catch
                {
                }

                // A non-numeric setting leaves lsetting at 0. The two special values swap the
                // white or red LED type for MLVLEDType.NIR before the text is built.
                LightSourceStandardLight ls = (LightSourceStandardLight)lsetting;
                if (ls == LightSourceStandardLight.WhiteCalibration)
                {
                    led_white = (int)MLVLEDType.NIR;
                }
                else if (ls == LightSourceStandardLight.Short625nm650nmCalibration)
                {
                    led_red = (int)MLVLEDType.NIR;
                }

                lightSourceName = LightSourceStandardLights.TextDetail(ls,
                    (MLVLEDType)led_red,
                    (MLVLEDType)led_white,
                    userdefinedledstr);

                try
                {
                    // Enum.ToString gives a member name for a defined value and digits for an
                    // undefined one. The parse therefore fails, setting the flag, exactly when the
                    // value has a name.
                    Int64.Parse(ls.ToString());
                }
                catch
                {
                    b_is_source_code_invalid = true;
                }
            }
            else if (deviceType == DeviceTypes.MLV_Cube_Narrow || deviceType == DeviceTypes.MLV_Cube_Wide)
            {
                // Narrow/Wide and V2/Boost V2 use the same parsing and text building; the angles
                // and diffuser type are used only in these branches.
                int lsetting = LightSourceMLVCubeStandardLights.ParseLEDSet(ledsetting);
                LightSourceMLVCubeLEDPosition lightsource_position = LightSourceMLVCubeStandardLights.ParseLEDPostion(ledsetting);

                lightSourceName = LightSourceMLVCubeStandardLights.TextDetail(lightsource_position,
                                                                               lsetting,
                                                                               (MLVLEDType)led_red,
                                                                               (MLVLEDType)led_white,
                                                                               diffuserType,
                                                                               angle45grade,
                                                                               angle10grade);

                try
                {
                    // The same name-versus-digits test as above, applied to the parsed LED
                    // position.
                    Int64.Parse(lightsource_position.ToString());
                }
                catch
                {
                    b_is_source_code_invalid = true;
                }
            }
            else if (deviceType == DeviceTypes.MLV_Cube_V2 || deviceType == DeviceTypes.MLV_Cube_Boost_V2)
            {
                int lsetting = LightSourceMLVCubeStandardLights.ParseLEDSet(ledsetting);
                LightSourceMLVCubeLEDPosition lightsource_position = LightSourceMLVCubeStandardLights.ParseLEDPostion(ledsetting);

                lightSourceName = LightSourceMLVCubeStandardLights.TextDetail(lightsource_position,
                                                                               lsetting,
                                                                               (MLVLEDType)led_red,
                                                                               (MLVLEDType)led_white,
                                                                               diffuserType,
                                                                               angle45grade,
                                                                               angle10grade);

                try
                {
                    Int64.Parse(lightsource_position.ToString());
                }
                catch
                {
                    b_is_source_code_invalid = true;
                }

            }

            // With a named source value the computed label is kept. Otherwise a non-empty NAME
            // from the configuration is used as the label.
            if (!b_is_source_code_invalid && !string.IsNullOrEmpty(defaultdevicestring))
            {
                lightSourceName = defaultdevicestring;
            }

            return lightSourceName;
        }

        /// <summary>
        /// Indexes the list with the raw objective value, with no 100 or 400 offset. Any failure
        /// returns -1. For example, ["480","500"] with objective 1 gives 500, and objective 101
        /// gives -1.
        /// </summary>
        private int GetModuleSizeFromObjective(ObjectiveType objtyp, List<string> listOfModuleSize)
        {
            int size = -1;
            try
            {
                int index = (int)objtyp;
                string sizeString = listOfModuleSize[index];
                size = int.Parse(sizeString);
            }
            catch { }

            return size;
        }
        #endregion
        /// <summary>
        /// Lets a caller stop live-scan delivery before the form is disposed; Dispose performs the
        /// same removal and swallows exceptions the same way.
        /// </summary>
        public void removeDeviceHandler()
        {
            try
            {
                if (_myDeviceDoc != null)
                {
                    _myDeviceDoc.LiveScanReceived -= new DeviceEventHandler(_myDeviceDoc_LiveScanReceived);
                }
            }
            catch
            {
            }
        }
    }
}
