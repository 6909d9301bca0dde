/*
 * A Windows Forms panel that shows one peripheral device's details in designer-built labels;
 * callers push values in through the string properties, and most setters only copy text into the
 * matching label. SerialNumber derives a device type from the serial text and uses it to show or
 * hide the camera serial row, while DeviceVersionInfo can fill both the device version row and
 * that camera serial field from a single ';'-separated string. DeviceFeatures redraws one icon per
 * licensed feature. The Load handler resets every icon to the Unknown set and applies the close
 * button flag; the showCloseButton setter calls that same handler again. resizePanel recomputes
 * the control's width and height and every field width from the current layout after changing the
 * font.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ixberel.Drawing;
using Verifier.Device;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
  public partial class DeviceInfoControl : UserControl
  {
    /// <summary>
    /// Close button visibility flag.
    /// </summary>
    private bool _showCloseButton;

    /// <summary>
    /// Gets or sets serial number of peripheral device.
    /// </summary>
    /// <value>New serial number.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string SerialNumber
    {
      get
      {
        return textDeviceSerialNumber.Text;
      }
      set
      {
        textDeviceSerialNumber.Text = value;
        // The type comes from the serial number string, not from the DeviceType property, so the
        // camera row follows whichever serial was assigned last.
        DeviceTypes deviceType = Verifier.Device.DeviceType.Parse(value);
        if ((deviceType == DeviceTypes.LS2020) || (deviceType == DeviceTypes.LS2020Plus))
        {
          // Only LS2020 and LS2020Plus rename the camera row caption; other types leave the
          // caption as it already is.
          labelCameraSN.Text = Localizator.Translate("SymbolResult.Text.LaserHeadSerialNumber", "Laser head S/N") + ":";
        }
        // The camera row is shown when isTheSameDeviceIgnorPlus matches LS2020 or AS4000, and
        // hidden for every other parsed type.
        if ((Verifier.Device.DeviceType.isTheSameDeviceIgnorPlus(deviceType, DeviceTypes.LS2020)) || (Verifier.Device.DeviceType.isTheSameDeviceIgnorPlus(deviceType, DeviceTypes.AS4000)))
        {
          labelCameraSN.Visible = true;
          textCameraSN.Visible = true;
        }
        else
        {
          labelCameraSN.Visible = false;
          textCameraSN.Visible = false;
        }
      }
    }

    /// <summary>
    /// Gets or sets the string about responsibility of device user.
    /// </summary>
    /// <value>String of first and lastname of responsible operator and her department.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string Responsible
    {
      get
      {
        return textDeviceResponsible.Text;
      }
      set
      {
        textDeviceResponsible.Text = value;
      }
    }

    /// <summary>
    /// Gets or sets verifier complite version.
    /// </summary>
    /// <value>String of complite version.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string VersionInfo
    {
      get
      {
        return textVersionInfo.Text;
      }
      set
      {
        textVersionInfo.Text = value;
      }
    }

    /// <summary>
    /// Gets or sets value indicating whether verifier comlite version is OK for connected peripheral device.
    /// </summary>
    /// <value>True, when version is invalid.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public bool VersionError
    {
      get
      {
        // The error state is stored only as the label's fore color, so anything else that sets
        // textVersionInfo.ForeColor to red also changes what this getter returns.
        return textVersionInfo.ForeColor == System.Drawing.Color.Red;
      }
      set
      {
        // The constructor assigns false, so the version text starts blue.
        textVersionInfo.ForeColor = value ? System.Drawing.Color.Red : System.Drawing.Color.Blue;
      }
    }

    /// <summary>
    ///  Gets or sets device verifier complite version.
    /// </summary>
    /// <value>String of complite version.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public String DeviceVersionInfo
    {
      get
      {
        return textDeviceVersionInfo.Text;
      }
      set
      {
        // A null or empty value hides the device version row but leaves the old version text and
        // camera serial text as they were.
        if (!string.IsNullOrEmpty(value))
        {
          // Example: "2.1;CAM7" sets the version to "2.1" and the camera serial to "CAM7" and
          // shows the row; ";CAM7" leaves the version empty, so visibilityFlg stays 0 and the row
          // is hidden; "2.1;" sets the camera serial to an empty string rather than "N/A".
          if (value.Contains(";"))
          {
            String[] strArr = value.Split(';');
            if (strArr.Length > 1)
            {
              textCameraSN.Text = strArr[1];
            }
            else
            {
              textCameraSN.Text = "N/A";
            }
            int visibilityFlg = 0;
            if (strArr.Length > 0)
            {
              textDeviceVersionInfo.Text = strArr[0];
              visibilityFlg = textDeviceVersionInfo.Text.Length;
            }

            textDeviceVersionInfo.Visible = visibilityFlg > 0;
            labelDeviceVersionInfo.Visible = visibilityFlg > 0;
          }
          else
          {
            // Without a ';' the whole value becomes the version text and the camera serial field
            // is not touched.
            textDeviceVersionInfo.Text = value;
            textDeviceVersionInfo.Visible = true;
            labelDeviceVersionInfo.Visible = true;
          }
        }
        else
        {
          textDeviceVersionInfo.Visible = false;
          labelDeviceVersionInfo.Visible = false;
        }
      }
    }

    /// <summary>
    /// Gets or sets peripheral device type.
    /// </summary>
    /// <value>Device type string label.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string DeviceType
    {
      get
      {
        return textDeviceType.Text;
      }
      set
      {
        textDeviceType.Text = value;
      }
    }

    /// <summary>
    /// Gets or sets peripheral device state information.
    /// </summary>
    /// <value>Information about state of device.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string DeviceState
    {
      get
      {
        return textDeviceState.Text;
      }
      set
      {
        textDeviceState.Text = value;
      }
    }

    /// <summary>
    /// Sets enabled license features.
    /// </summary>
    /// <value>License features.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public LicencedFeatures DeviceFeatures
    {
      set
      {
        // Each feature flag is tested on its own, and the icon for its on or off state is scaled
        // to its label's size before it is assigned, so every label is repainted on each set.
        bool on = LicencedFeature.Contains(value, LicencedFeatures.Compare);
        labelFeatureCompare.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.Compare, on), labelFeatureCompare.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.FullCodes);
        labelFeatureFullCode.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.FullCodes, on), labelFeatureFullCode.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.Database);
        labelFeatureDataBase.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.Database, on), labelFeatureDataBase.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.Online);
        labelFeatureOnline.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.Online, on), labelFeatureOnline.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.TransWin32);
        labelFeatureTransWin32.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.TransWin32, on), labelFeatureTransWin32.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.DemoMode);
        labelFeatureDemo.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.DemoMode, on), labelFeatureDemo.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.ScanLink);
        labelScanLink.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.ScanLink, on), labelScanLink.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.CodeAnalysis);
        labelCodeAnalysis.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.CodeAnalysis, on), labelCodeAnalysis.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.AlternativeLED);
        labelFeatureSecondLED.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.AlternativeLED, on), labelFeatureSecondLED.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.DPM);
        labelFeatureDPM.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.DPM, on), labelFeatureDPM.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.Online);
        labelFeatureOnline.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.Online, on), labelFeatureOnline.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.NEWISO15416);
        labelNEWISO15416.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.NEWISO15416, on), labelNEWISO15416.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.AuditTrail);
        labelAuditTrail.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.AuditTrail, on), labelAuditTrail.Size);
        on = LicencedFeature.Contains(value, LicencedFeatures.ScanlinkProfil);
        labelScanlinkWithProfile.Image = Functions.Preview(LicencedFeature.Image(LicencedFeatures.ScanlinkProfil, on), labelScanlinkWithProfile.Size);
      }
    }

    /// <summary>
    /// Gets or sets IP Address of device.
    /// </summary>
    /// <value>IP Address string.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string IPAddress
    {
      get
      {
        return textDeviceIPAddress.Text;
      }
      set
      {
        textDeviceIPAddress.Text = value;
      }
    }

    /// <summary>
    /// Gets or sets device IP port.
    /// </summary>
    /// <value>IP port number string.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public string IPPort
    {
      get
      {
        return textDeviceIPPort.Text;
      }
      set
      {
        textDeviceIPPort.Text = value;
      }
    }

    /// <summary>
    /// Gets or sets value indicating close botton show status.
    /// </summary>
    /// <value>Close button visibility flag. Default is true.</value>
    public bool showCloseButton
    {
      get
      {
        return _showCloseButton;
      }
      set
      {
        _showCloseButton = value;
        // Calling the Load handler here also resets all feature icons to Unknown, so
        // DeviceFeatures has to be assigned after showCloseButton, not before.
        DeviceInfoControl_Load(this, null);
      }
    }

    /// <summary>
    /// Initializes a new instance of the DeviceInfoControl class.
    /// </summary>
    public DeviceInfoControl()
    {
      // InitializeComponent must run first because VersionError and the Load handler work on
      // labels it creates.
      InitializeComponent();
      VersionError = false;
      // The default is true, so the close button shows unless a caller sets showCloseButton to
      // false.
      _showCloseButton = true;
    }

    /// <summary>
    /// Occurs when close button is clicked.
    /// </summary>
    public event EventHandler CloseButtonClicked;

    /// <summary>
    /// Raises the CloseButtonClicked event.
    /// </summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected void OnCloseButtonClicked(EventArgs e)
    {
      // The null check skips the raise when nothing has subscribed.
      if (CloseButtonClicked != null)
      {
        CloseButtonClicked(this, e);
      }
    }


    /// <summary>
    /// Sets visibility of button close.
    /// </summary>
    /// <param name="sender">Source event sender.</param>
    /// <param name="e">An EventArgs that contains the event data.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Only default form load method.")]
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Drawing.Image.FromStream(System.IO.Stream)", Justification = "Create only instance of Image.")]
    private void DeviceInfoControl_Load(object sender, EventArgs e)
    {
      // Any features assigned before the control loads are overwritten here, so callers must set
      // DeviceFeatures after Load has run.
      DeviceFeatures = LicencedFeatures.Unknown;
      if (!_showCloseButton)
      {
        // Without the close button, the two top fields take on textDeviceResponsible's width (222
        // in the designer instead of 188), filling the space the button would use.
        textDeviceType.Width = textDeviceResponsible.Width;
        textDeviceSerialNumber.Width = textDeviceResponsible.Width;
      }
      buttonClose.Visible = _showCloseButton;
      // Refresh repaints at once so the new icons and the button's visibility appear immediately.
      Refresh();
    }
    private void ButtonClose_Click(object sender, EventArgs e)
    {
      // The click only has an effect while the button is meant to be shown.
      if (showCloseButton == true)
      {
        // The control hides itself before subscribers are told, so a handler sees it already
        // invisible.
        Visible = false;
        OnCloseButtonClicked(new EventArgs());
      }
    }

    /// <summary>
    /// Width is the larger of the version field's right edge plus 10 and labelCodeAnalysis's right
    /// edge plus 30; height is the state label's bottom plus 10. Example with the designer layout:
    /// 143 + 222 + 10 = 375 against 331 + 30 = 361 gives 375, and 254 + 16 + 10 gives 280. Each
    /// field then becomes 375 - 5 - 143 = 227 wide. A second call starts from that 227 and yields
    /// 380.
    /// </summary>
    public void resizePanel(int fontSize)
    {
      SuspendLayout();
      // The font is assigned before any measuring, so the sizes read below are the ones in effect
      // after the font change.
      this.Font = new System.Drawing.Font("Arial", fontSize);
      int minWidth = textVersionInfo.Left + textVersionInfo.Width + 10;
      int minHeight = labelDeviceState.Top + labelDeviceState.Height + 10;
      minWidth = Math.Max((labelCodeAnalysis.Right + 30), minWidth);
      textDeviceType.Width = minWidth - 5 - textDeviceType.Left;
      textDeviceSerialNumber.Width = minWidth - 5 - textDeviceSerialNumber.Left;
      textCameraSN.Width = minWidth - 5 - textCameraSN.Left;
      textDeviceResponsible.Width = minWidth - 5 - textDeviceResponsible.Left;
      textVersionInfo.Width = minWidth - 5 - textVersionInfo.Left;
      textDeviceVersionInfo.Width = minWidth - 5 - textDeviceVersionInfo.Left;
      textDeviceIPAddress.Width = minWidth - 5 - textDeviceIPAddress.Left;
      textDeviceIPPort.Width = minWidth - 5 - textDeviceIPPort.Left;
      textDeviceState.Width = minWidth - 5 - textDeviceState.Left;
      if (_showCloseButton == true)
      {
        // The button sits 5 pixels inside the right edge, aligned with the type field's top; with
        // 375 that puts its left at 330, and the two top fields shrink to 330 - 5 - 143 = 182 so
        // they end before it.
        int btnCloseLeft = (minWidth - buttonClose.Width - 5);
        buttonClose.SetBounds(btnCloseLeft, textDeviceType.Top, buttonClose.Width, buttonClose.Height);
        textDeviceType.Width = btnCloseLeft - 5 - textDeviceType.Left;
        textDeviceSerialNumber.Width = btnCloseLeft - 5 - textDeviceSerialNumber.Left;
      }
      // The control takes on the computed extents, so a parent that sizes around it follows the
      // new font.
      this.Width = minWidth;
      this.Height = minHeight;
      // Passing false resumes layout without forcing a pass now; Refresh then repaints with the
      // new sizes.
      ResumeLayout(false);
      Refresh();
    }
  }
}
