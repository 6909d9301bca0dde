/*
 * Lets the user enter white and black reflectance calibration values for a device in a panel whose
 * group box title is localized from the device type. WhiteCalibration and BlackCalibration write
 * to and read from the two spinners, so callers get back whatever the user typed. The Load handler
 * must run first: it picks the white upper limit by device type and fills the label placeholders
 * with the limits. Validate_Control then checks both spinners against those same limits, reports
 * all errors in one message box and asks the user to confirm the change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

namespace Verifier.Device
{
  /// <summary>
  /// Relies on the inherited _device field, which must be set before Load fires because the handler
  /// reads its Type.
  /// </summary>
  internal class CalibrateDeviceLD3Control : ConfigDeviceControl
  {
    #region Instances

    
    private IContainer components = null;
    private GroupBox groupDev;
    private Label labeInstructionCalibrationValuesLocation;
    private Label labelInstructionCalibration;
    private Label labelInstructionPressOK;
    private Label labelnstructionInputCalibrationValues;
    private NumericUpDown numericUpDownBlackCalib;
    private NumericUpDown numericUpDownWhiteCalib;
    private Label labelInputWhiteCalibration;
    private Label labelInputBlackCalibration;
    private Label labelCalibrationWarning;
    private string _aperture;
    private int _calibCorrection;
    private int _validateCalib;
    /// <summary>
    /// Last value passed into WhiteCalibration, kept apart from the spinner, which the user can
    /// change afterwards.
    /// </summary>
    private int _oldWhiteValue;
    private int _oldBlackValue;
    #endregion
    #region Overrides
    /// <summary>
    /// The designer container is disposed only on an explicit Dispose (disposing true); the base
    /// call then disposes the child controls, the spinners included.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      this.groupDev = new System.Windows.Forms.GroupBox();
      this.labelCalibrationWarning = new System.Windows.Forms.Label();
      this.labeInstructionCalibrationValuesLocation = new System.Windows.Forms.Label();
      this.labelInstructionCalibration = new System.Windows.Forms.Label();
      this.labelInstructionPressOK = new System.Windows.Forms.Label();
      this.labelnstructionInputCalibrationValues = new System.Windows.Forms.Label();
      this.numericUpDownBlackCalib = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownWhiteCalib = new System.Windows.Forms.NumericUpDown();
      this.labelInputWhiteCalibration = new System.Windows.Forms.Label();
      this.labelInputBlackCalibration = new System.Windows.Forms.Label();
      this.groupDev.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).BeginInit();
      this.SuspendLayout();
      // 
      // groupDev
      // 
      this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupDev.Controls.Add(this.labelCalibrationWarning);
      this.groupDev.Controls.Add(this.labeInstructionCalibrationValuesLocation);
      this.groupDev.Controls.Add(this.labelInstructionCalibration);
      this.groupDev.Controls.Add(this.labelInstructionPressOK);
      this.groupDev.Controls.Add(this.labelnstructionInputCalibrationValues);
      this.groupDev.Controls.Add(this.numericUpDownBlackCalib);
      this.groupDev.Controls.Add(this.numericUpDownWhiteCalib);
      this.groupDev.Controls.Add(this.labelInputWhiteCalibration);
      this.groupDev.Controls.Add(this.labelInputBlackCalibration);
      this.groupDev.Location = new System.Drawing.Point(0, 0);
      this.groupDev.Margin = new System.Windows.Forms.Padding(4);
      this.groupDev.Name = "groupDev";
      this.groupDev.Padding = new System.Windows.Forms.Padding(4);
      this.groupDev.Size = new System.Drawing.Size(505, 337);
      this.groupDev.TabIndex = 1;
      this.groupDev.TabStop = false;
      this.groupDev.Text = "Devicetype LD3";
      // 
      // labelCalibrationWarning
      // 
      this.labelCalibrationWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelCalibrationWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCalibrationWarning.ForeColor = System.Drawing.Color.Red;
      this.labelCalibrationWarning.Location = new System.Drawing.Point(8, 33);
      this.labelCalibrationWarning.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelCalibrationWarning.Name = "labelCalibrationWarning";
      this.labelCalibrationWarning.Size = new System.Drawing.Size(489, 60);
      this.labelCalibrationWarning.TabIndex = 9;
      this.labelCalibrationWarning.Text = "Warning! Calibiration is done by Examplecorp.  In normal case please do not recalibrate " +
          "the device.";
      // 
      // labeInstructionCalibrationValuesLocation
      // 
      this.labeInstructionCalibrationValuesLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labeInstructionCalibrationValuesLocation.Location = new System.Drawing.Point(32, 226);
      this.labeInstructionCalibrationValuesLocation.Margin = new System.Windows.Forms.Padding(32, 12, 4, 4);
      this.labeInstructionCalibrationValuesLocation.Name = "labeInstructionCalibrationValuesLocation";
      this.labeInstructionCalibrationValuesLocation.Size = new System.Drawing.Size(461, 25);
      this.labeInstructionCalibrationValuesLocation.TabIndex = 7;
      this.labeInstructionCalibrationValuesLocation.Text = "You\'ll find this values on the backside of your PC Scan LD.";
      // 
      // labelInstructionCalibration
      // 
      this.labelInstructionCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelInstructionCalibration.Location = new System.Drawing.Point(4, 94);
      this.labelInstructionCalibration.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelInstructionCalibration.Name = "labelInstructionCalibration";
      this.labelInstructionCalibration.Size = new System.Drawing.Size(489, 25);
      this.labelInstructionCalibration.TabIndex = 0;
      this.labelInstructionCalibration.Text = "Calibration Steps:";
      // 
      // labelInstructionPressOK
      // 
      this.labelInstructionPressOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelInstructionPressOK.Location = new System.Drawing.Point(13, 255);
      this.labelInstructionPressOK.Margin = new System.Windows.Forms.Padding(13, 12, 4, 4);
      this.labelInstructionPressOK.Name = "labelInstructionPressOK";
      this.labelInstructionPressOK.Size = new System.Drawing.Size(480, 25);
      this.labelInstructionPressOK.TabIndex = 8;
      this.labelInstructionPressOK.Text = "- press the OK Button to start calibration.";
      // 
      // labelnstructionInputCalibrationValues
      // 
      this.labelnstructionInputCalibrationValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelnstructionInputCalibrationValues.Location = new System.Drawing.Point(13, 125);
      this.labelnstructionInputCalibrationValues.Margin = new System.Windows.Forms.Padding(13, 12, 4, 4);
      this.labelnstructionInputCalibrationValues.Name = "labelnstructionInputCalibrationValues";
      this.labelnstructionInputCalibrationValues.Size = new System.Drawing.Size(480, 25);
      this.labelnstructionInputCalibrationValues.TabIndex = 2;
      this.labelnstructionInputCalibrationValues.Text = "- fill in the given values for white and black calibration. ";
      // 
      // numericUpDownBlackCalib
      // 
      this.numericUpDownBlackCalib.BackColor = System.Drawing.Color.White;
      this.numericUpDownBlackCalib.Location = new System.Drawing.Point(398, 192);
      this.numericUpDownBlackCalib.Margin = new System.Windows.Forms.Padding(4);
      this.numericUpDownBlackCalib.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numericUpDownBlackCalib.Name = "numericUpDownBlackCalib";
      this.numericUpDownBlackCalib.Size = new System.Drawing.Size(65, 22);
      this.numericUpDownBlackCalib.TabIndex = 6;
      this.numericUpDownBlackCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // numericUpDownWhiteCalib
      // 
      this.numericUpDownWhiteCalib.BackColor = System.Drawing.Color.White;
      this.numericUpDownWhiteCalib.Location = new System.Drawing.Point(398, 157);
      this.numericUpDownWhiteCalib.Margin = new System.Windows.Forms.Padding(4);
      this.numericUpDownWhiteCalib.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownWhiteCalib.Name = "numericUpDownWhiteCalib";
      this.numericUpDownWhiteCalib.Size = new System.Drawing.Size(65, 22);
      this.numericUpDownWhiteCalib.TabIndex = 4;
      this.numericUpDownWhiteCalib.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelInputWhiteCalibration
      // 
      this.labelInputWhiteCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInputWhiteCalibration.Location = new System.Drawing.Point(16, 159);
      this.labelInputWhiteCalibration.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelInputWhiteCalibration.Name = "labelInputWhiteCalibration";
      this.labelInputWhiteCalibration.Size = new System.Drawing.Size(374, 25);
      this.labelInputWhiteCalibration.TabIndex = 3;
      this.labelInputWhiteCalibration.Text = "White reflection factor [min.{0}, max.{1}]:";
      this.labelInputWhiteCalibration.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // labelInputBlackCalibration
      // 
      this.labelInputBlackCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInputBlackCalibration.Location = new System.Drawing.Point(4, 194);
      this.labelInputBlackCalibration.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelInputBlackCalibration.Name = "labelInputBlackCalibration";
      this.labelInputBlackCalibration.Size = new System.Drawing.Size(386, 25);
      this.labelInputBlackCalibration.TabIndex = 5;
      this.labelInputBlackCalibration.Text = "Black reflection factor [min.{0}, max.{1}]:";
      this.labelInputBlackCalibration.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // CalibrateDeviceLD3Control
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupDev);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "CalibrateDeviceLD3Control";
      this.Size = new System.Drawing.Size(505, 341);
      this.Load += new System.EventHandler(this.CalibrateDeviceLD3Control_Load);
      this.groupDev.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlackCalib)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWhiteCalib)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    #endregion

    #region Properties
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public String Aperture
    {
      set { this._aperture = value; }
    }


    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public int CalibCorrection
    {
      get { return _calibCorrection; }
      set { this._calibCorrection = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public int ValidateCalib
    {
      get { return _validateCalib; }
      set { this._validateCalib = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public int WhiteCalibration
    {
      // The spinners show no decimal places, so the conversion normally sees a whole number and
      // returns it unchanged.
      get { return Convert.ToInt32(this.numericUpDownWhiteCalib.Value); }
      set { 
        _oldWhiteValue = value;
        // NumericUpDown throws for values outside its Minimum..Maximum (1..100 here), so the
        // caller must pass a value in that range.
        this.numericUpDownWhiteCalib.Value = value; 
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public int BlackCalibration
    {
      get { return Convert.ToInt32(this.numericUpDownBlackCalib.Value); }
      set
      {
        _oldBlackValue = value;
        // Black accepts 0..100 here (Minimum 0, default Maximum 100). Both spinners allow values
        // above the validation limits, so out-of-limit input is caught by Validate_Control rather
        // than clamped by the spinner.
        this.numericUpDownBlackCalib.Value = value;
      }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the CalibrateDeviceLD3Control class.
    /// </summary>
    public CalibrateDeviceLD3Control()
    {
      // Builds the child controls, including the labels whose placeholder text Load formats later.
      InitializeComponent();
      this._aperture = string.Empty;
    }
    #endregion
    #region Events
    /// <summary>
    /// Wired to Load in InitializeComponent, so it runs when the control is first shown, after the
    /// caller has set the device.
    /// </summary>
    private void CalibrateDeviceLD3Control_Load(object sender, EventArgs e)
    {
      // This must run before the labels are formatted below, because they show MaxWhiteCalib.
      // These two types accept white up to 99 instead of 94.
      if (_device.Type == DeviceTypes.RexScanLD || _device.Type == DeviceTypes.PCScan10LD)
      {
        MaxWhiteCalib = 99;
      }

      // The label text holds {0} and {1} placeholders that are filled here with the current
      // limits, e.g. "min.65, max.94".
      this.labelInputBlackCalibration.Text = string.Format(labelInputBlackCalibration.Text, MinBlackCalib, MaxBlackCalib);
      this.labelInputWhiteCalibration.Text = string.Format(labelInputWhiteCalibration.Text, MinWhiteCalib, MaxWhiteCalib);

      // The fallback title is passed by ref to the translator under a key built from the enum
      // name, e.g. "DeviceTypes." followed by the type. This replaces the designer's fixed group
      // title.
      string tTitle = "Device type";
      Localizator.Translate("DeviceTypes." + _device.Type, ref tTitle);
      this.groupDev.Text = tTitle;
    }

    #endregion
    #region Methods

    #region IControl members
    /// <summary>
    /// Checks both values against inclusive limits, reports every violation in one message box,
    /// then asks for confirmation. Returns true only if both values are in range and the user did
    /// not answer No.
    /// </summary>
    public bool Validate_Control()
    {
      bool valuesAreValidWhite = true;
      bool valuesAreValidBlack = true;
      // Scratch text, reused for each check and later for the confirmation prompt.
      string errorMsg = "";
      // Collects every error so the user sees all problems in a single box rather than one per
      // check.
      string errorMsgTranslated = "";
      // Bounds are inclusive: with the default limits, white 65 and 94 pass, while 64 and 95 fail.
      if (this.numericUpDownWhiteCalib.Value > MaxWhiteCalib) // check maximum
      {
        // The English text is the default; the translator gets it by ref under the message key.
        errorMsg = "Maximal value for white calibration is exceeded!";
        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MaximalWhiteExceeded", ref errorMsg);
        errorMsgTranslated += errorMsg;
        valuesAreValidWhite = false;
      }
      // Because the minimum is below the maximum, at most one of the two white checks can fail, so
      // the combined text has at most one white line and one black line.
      if (this.numericUpDownWhiteCalib.Value < MinWhiteCalib) // check minimum
      {
        errorMsg = "Minimal value for white calibration is exceeded!";
        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MinimalWhiteExceeded", ref errorMsg);
        // A newline is added only between messages, so the combined text never starts with one.
        if (errorMsgTranslated.Length > 0)
        {
          errorMsgTranslated += "\n";
        }
        errorMsgTranslated += errorMsg;
        valuesAreValidWhite = false;
      }
      // Each label is recoloured on every call, so a value corrected since the last try turns back
      // to black.
      this.labelInputWhiteCalibration.ForeColor = valuesAreValidWhite ? Color.Black : Color.Red;

      // Black uses the fixed limits 0..20, e.g. 21 fails here and 20 passes.
      if (this.numericUpDownBlackCalib.Value > MaxBlackCalib) // check maximum
      {
        errorMsg = "Maximal value for black calibration is exceeded!";
        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MaximalBlackExceeded", ref errorMsg);
        if (errorMsgTranslated.Length > 0)
        {
          errorMsgTranslated += "\n";
        }
        errorMsgTranslated += errorMsg;
        valuesAreValidBlack = false;
      }
      if (this.numericUpDownBlackCalib.Value < MinBlackCalib) // check minimum
      {
        errorMsg = "Minimal value for black calibration is exceeded!";
        Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MinimalBlackExceeded", ref errorMsg);
        if (errorMsgTranslated.Length > 0)
        {
          errorMsgTranslated += "\n";
        }
        errorMsgTranslated += errorMsg;
        valuesAreValidBlack = false;
      }
      this.labelInputBlackCalibration.ForeColor = valuesAreValidBlack ? Color.Black : Color.Red;
      // Nothing is shown when both values pass, and the method goes straight to the confirmation.
      if (errorMsgTranslated.Length > 0)
      {
        // This requires the control to sit on a form. The box goes a quarter of the form's height
        // below its top-left corner, e.g. a form at (100, 50) with height 400 gives (100, 150).
        Point msgPos = this.ParentForm.Location;
        msgPos.Y = msgPos.Y + this.ParentForm.Height/4;

        // Called before Show, with the same caption the box is then shown with.
        NativeMethods.FindAndMoveMsgBox(msgPos.X, msgPos.Y, true, Application.ProductName + "...");
        FlexibleMessagingBox.Show(errorMsgTranslated, Application.ProductName + "...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      // The confirmation below is only reached when both values are in range.
      if (!valuesAreValidBlack || !valuesAreValidWhite)
      {
        return false;
      }
      // confirm the changes to the calibration values
      errorMsg = "You are going to change the values for the built-in reflectance standards. Incorrect values are going to cause incorrect measuring results.";
      errorMsg += "\n\nChange?  Yes / No";
      // Unlike the error texts, this translation returns the text instead of filling it by ref.
      errorMsg = Localizator.TranslateWithMessageID("CalibrateDeviceLDControl.ErrorMsg.WarningLDCalibration",
                                          errorMsg, "");
      // Uses the same placement as the error box: a quarter of the form's height below its
      // top-left corner.
      Point msgPos2 = this.ParentForm.Location;
      msgPos2.Y = msgPos2.Y + this.ParentForm.Height / 4;
      NativeMethods.FindAndMoveMsgBox(msgPos2.X, msgPos2.Y, true, Application.ProductName + "...");
      DialogResult t = FlexibleMessagingBox.Show(errorMsg, Application.ProductName + "...", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
      // Only an explicit No cancels; any other result counts as consent.
      if (t == DialogResult.No)
        return false;
      return true;
    }
    /// <summary>
    /// Not const, because the Load handler may raise it to 99.
    /// </summary>
    private decimal MaxWhiteCalib = 94;
    /// <summary>
    /// Inclusive bounds for white: 65..94, or 65..99 after Load for the two raised device types.
    /// Load also shows these values in the labels.
    /// </summary>
    private decimal MinWhiteCalib = 65;
    /// <summary>
    /// Fixed black bounds, shown in the black label by Load and checked in Validate_Control.
    /// </summary>
    private const decimal MaxBlackCalib = 20;
    private const decimal MinBlackCalib = 0;

    #endregion
    #endregion
  }
}
