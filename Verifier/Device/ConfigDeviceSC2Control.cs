/*
 * Shows one text box for the SC2 device's serial port inside a group box, and exposes its text
 * through COMPort, which substitutes "1" for an empty box or an assigned "#error#".
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;

namespace Verifier.Device
{
  /// <summary>
  /// enables the configuration for the SC2 Scanner
  /// </summary>
  internal class ConfigDeviceSC2Control : ConfigDeviceControl
  {
    #region Properties
    /// <summary>
    /// Hidden from the property grid and from designer serialization, so the value exists only in
    /// the text box at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public string COMPort
    {
      get
      {
        // An empty box reads as "1", so callers never receive an empty string.
        if(this.textCOMPort.Text != string.Empty)
          return this.textCOMPort.Text;
        else
          return "1";
      }
      set
      {
        // The marker "#error#" is stored as "1" instead of being displayed.
        if(value == "#error#")
          this.textCOMPort.Text = "1";
        else
          this.textCOMPort.Text = value;
      }
    }
    #endregion
    #region Instances
    private IContainer components = null;
    private GroupBox groupDev;
    private Label labelCOMPort;
    private TextBox textCOMPort;
    #endregion
    #region Constructor
    public ConfigDeviceSC2Control()
    {
      // Creates the group box, label and text box that COMPort reads and writes.
      InitializeComponent();
    }
    #endregion
    #region Methods

    protected override void Dispose(bool disposing)
    {
      // Managed components are released only on an explicit Dispose, not from a finalizer.
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupDev = new System.Windows.Forms.GroupBox();
      this.labelCOMPort = new System.Windows.Forms.Label();
      this.textCOMPort = new System.Windows.Forms.TextBox();
      this.groupDev.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupDev
      // 
      this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupDev.Controls.Add(this.labelCOMPort);
      this.groupDev.Controls.Add(this.textCOMPort);
      this.groupDev.Location = new System.Drawing.Point(0, 0);
      this.groupDev.Name = "groupDev";
      this.groupDev.Size = new System.Drawing.Size(160, 70);
      this.groupDev.TabIndex = 0;
      this.groupDev.TabStop = false;
      this.groupDev.Text = "Devicetype SC2";
      // 
      // labelCOMPort
      // 
      this.labelCOMPort.AutoSize = true;
      this.labelCOMPort.Location = new System.Drawing.Point(6, 19);
      this.labelCOMPort.Margin = new System.Windows.Forms.Padding(3);
      this.labelCOMPort.Name = "labelCOMPort";
      this.labelCOMPort.Size = new System.Drawing.Size(58, 13);
      this.labelCOMPort.TabIndex = 0;
      this.labelCOMPort.Text = "Serial Port:";
      // 
      // textCOMPort
      // 
      this.textCOMPort.Location = new System.Drawing.Point(13, 38);
      this.textCOMPort.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.textCOMPort.Name = "textCOMPort";
      this.textCOMPort.Size = new System.Drawing.Size(79, 20);
      this.textCOMPort.TabIndex = 1;
      // 
      // ConfigDeviceSC2Control
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupDev);
      this.Name = "ConfigDeviceSC2Control";
      this.Size = new System.Drawing.Size(160, 70);
      this.groupDev.ResumeLayout(false);
      this.groupDev.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
