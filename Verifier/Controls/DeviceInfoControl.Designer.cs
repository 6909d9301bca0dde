namespace Verifier.Controls
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Resources;
  using System.Windows.Forms;
  using Ixberel.Drawing;
  using Ixberel.IO.Localization;

  using Verifier.Device;

  using SymbolResult;

  /// <summary>
  /// Device info user control.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary for functionality.")]
  public partial class DeviceInfoControl : UserControl
  {
    #region Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Drawing.Image.FromStream(System.IO.Stream)", Justification = "Create only instance of Image.")]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();

      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceInfoControl));

      this.textDeviceResponsible = new System.Windows.Forms.Label();
      this.labelDeviceSerialNumber = new System.Windows.Forms.Label();
      this.labelDeviceResponsible = new System.Windows.Forms.Label();
      this.textDeviceType = new System.Windows.Forms.Label();
      this.labelLicencedFeatures = new System.Windows.Forms.Label();
      this.labelVerifierVersionInfo = new System.Windows.Forms.Label();
      this.labelDeviceState = new System.Windows.Forms.Label();
      this.labelDeviceIPAddress = new System.Windows.Forms.Label();
      this.textDeviceIPPort = new System.Windows.Forms.Label();
      this.labelDeviceIPPort = new System.Windows.Forms.Label();
      this.textDeviceIPAddress = new System.Windows.Forms.Label();
      this.labelDeviceType = new System.Windows.Forms.Label();
      this.textDeviceSerialNumber = new System.Windows.Forms.Label();
      this.textDeviceState = new System.Windows.Forms.Label();
      this.labelFeatureOnline = new System.Windows.Forms.Label();
      this.labelFeatureCompare = new System.Windows.Forms.Label();
      this.labelFeatureDataBase = new System.Windows.Forms.Label();
      this.labelFeatureTransWin32 = new System.Windows.Forms.Label();
      this.labelFeatureDemo = new System.Windows.Forms.Label();
      this.labelFeatureFullCode = new System.Windows.Forms.Label();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.labelScanLink = new System.Windows.Forms.Label();
      this.labelCodeAnalysis = new System.Windows.Forms.Label();
      this.labelFeatureSecondLED = new System.Windows.Forms.Label();
      this.labelFeatureDPM = new System.Windows.Forms.Label();
      this.labelNEWISO15416 = new System.Windows.Forms.Label();
      this.labelAuditTrail = new System.Windows.Forms.Label();
      this.labelScanlinkWithProfile = new System.Windows.Forms.Label();
      this.labelDeviceVersionInfo = new System.Windows.Forms.Label();
      this.labelCameraSN = new System.Windows.Forms.Label();
      this.textCameraSN = new System.Windows.Forms.Label();
      this.buttonClose = new System.Windows.Forms.Button();
      this.textVersionInfo = new System.Windows.Forms.Label();
      this.textDeviceVersionInfo = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // textDeviceResponsible
      // 
      this.textDeviceResponsible.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceResponsible.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceResponsible.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceResponsible.Location = new System.Drawing.Point(143, 74);
      this.textDeviceResponsible.Margin = new Padding(3);
      this.textDeviceResponsible.Name = "textDeviceResponsible";
      this.textDeviceResponsible.Size = new System.Drawing.Size(222, 16);
      this.textDeviceResponsible.TabIndex = 7;
      this.textDeviceResponsible.Text = "##";
      // 
      // labelDeviceSerialNumber
      // 
      this.labelDeviceSerialNumber.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceSerialNumber.Location = new System.Drawing.Point(12, 31);
      this.labelDeviceSerialNumber.Margin = new Padding(3);
      this.labelDeviceSerialNumber.Name = "labelDeviceSerialNumber";
      this.labelDeviceSerialNumber.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceSerialNumber.TabIndex = 0;
      this.labelDeviceSerialNumber.Text = "Serial Number:";
      // 
      // labelDeviceResponsible
      // 
      this.labelDeviceResponsible.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceResponsible.Location = new System.Drawing.Point(12, 74);
      this.labelDeviceResponsible.Margin = new Padding(3);
      this.labelDeviceResponsible.Name = "labelDeviceResponsible";
      this.labelDeviceResponsible.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceResponsible.TabIndex = 6;
      this.labelDeviceResponsible.Text = "Responsible:";
      // 
      // textDeviceType
      // 
      this.textDeviceType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceType.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceType.Location = new System.Drawing.Point(143, 8);
      this.textDeviceType.Margin = new Padding(3);
      this.textDeviceType.Name = "textDeviceType";
      this.textDeviceType.Size = new System.Drawing.Size(188, 16);
      this.textDeviceType.TabIndex = 3;
      this.textDeviceType.Text = "##";
      // 
      // labelLicencedFeatures
      // 
      this.labelLicencedFeatures.ForeColor = System.Drawing.Color.Blue;
      this.labelLicencedFeatures.Location = new System.Drawing.Point(12, 141);
      this.labelLicencedFeatures.Margin = new Padding(3);
      this.labelLicencedFeatures.Name = "labelLicencedFeatures";
      this.labelLicencedFeatures.Size = new System.Drawing.Size(113, 55);
      this.labelLicencedFeatures.TabIndex = 8;
      this.labelLicencedFeatures.Text = "Licenced Features:";
      // 
      // labelVerifierVersionInfo
      // 
      this.labelVerifierVersionInfo.ForeColor = System.Drawing.Color.Blue;
      this.labelVerifierVersionInfo.Location = new System.Drawing.Point(12, 96);
      this.labelVerifierVersionInfo.Margin = new Padding(3);
      this.labelVerifierVersionInfo.Name = "labelVerifierVersionInfo";
      this.labelVerifierVersionInfo.Size = new System.Drawing.Size(114, 16);
      this.labelVerifierVersionInfo.TabIndex = 4;
      this.labelVerifierVersionInfo.Text = "Verifier Version:";
      // 
      // labelDeviceState
      // 
      this.labelDeviceState.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceState.Location = new System.Drawing.Point(12, 254);
      this.labelDeviceState.Margin = new Padding(3);
      this.labelDeviceState.Name = "labelDeviceState";
      this.labelDeviceState.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceState.TabIndex = 19;
      this.labelDeviceState.Text = "Device State:";
      // 
      // labelDeviceIPAddress
      // 
      this.labelDeviceIPAddress.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceIPAddress.Location = new System.Drawing.Point(12, 210);
      this.labelDeviceIPAddress.Margin = new Padding(3);
      this.labelDeviceIPAddress.Name = "labelDeviceIPAddress";
      this.labelDeviceIPAddress.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceIPAddress.TabIndex = 15;
      this.labelDeviceIPAddress.Text = "IP Address:";
      // 
      // textDeviceIPPort
      // 
      this.textDeviceIPPort.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceIPPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceIPPort.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceIPPort.Location = new System.Drawing.Point(143, 231);
      this.textDeviceIPPort.Margin = new Padding(3);
      this.textDeviceIPPort.Name = "textDeviceIPPort";
      this.textDeviceIPPort.Size = new System.Drawing.Size(222, 16);
      this.textDeviceIPPort.TabIndex = 18;
      this.textDeviceIPPort.Text = "##";
      // 
      // labelDeviceIPPort
      // 
      this.labelDeviceIPPort.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceIPPort.Location = new System.Drawing.Point(12, 232);
      this.labelDeviceIPPort.Margin = new Padding(3);
      this.labelDeviceIPPort.Name = "labelDeviceIPPort";
      this.labelDeviceIPPort.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceIPPort.TabIndex = 17;
      this.labelDeviceIPPort.Text = "Port:";
      // 
      // textDeviceIPAddress
      // 
      this.textDeviceIPAddress.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceIPAddress.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceIPAddress.Location = new System.Drawing.Point(143, 209);
      this.textDeviceIPAddress.Margin = new Padding(3);
      this.textDeviceIPAddress.Name = "textDeviceIPAddress";
      this.textDeviceIPAddress.Size = new System.Drawing.Size(222, 16);
      this.textDeviceIPAddress.TabIndex = 16;
      this.textDeviceIPAddress.Text = "##";
      // 
      // labelDeviceType
      // 
      this.labelDeviceType.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceType.Location = new System.Drawing.Point(12, 9);
      this.labelDeviceType.Margin = new Padding(3);
      this.labelDeviceType.Name = "labelDeviceType";
      this.labelDeviceType.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceType.TabIndex = 2;
      this.labelDeviceType.Text = "Type:";
      // 
      // textDeviceSerialNumber
      // 
      this.textDeviceSerialNumber.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceSerialNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceSerialNumber.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceSerialNumber.Location = new System.Drawing.Point(143, 30);
      this.textDeviceSerialNumber.Margin = new Padding(3);
      this.textDeviceSerialNumber.Name = "textDeviceSerialNumber";
      this.textDeviceSerialNumber.Size = new System.Drawing.Size(188, 16);
      this.textDeviceSerialNumber.TabIndex = 1;
      this.textDeviceSerialNumber.Text = "##";
      // 
      // textDeviceState
      // 
      this.textDeviceState.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceState.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceState.Location = new System.Drawing.Point(143, 253);
      this.textDeviceState.Margin = new Padding(3);
      this.textDeviceState.Name = "textDeviceState";
      this.textDeviceState.Size = new System.Drawing.Size(222, 16);
      this.textDeviceState.TabIndex = 20;
      this.textDeviceState.Text = "##";
      // 
      // labelFeatureOnline
      // 
      this.labelFeatureOnline.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureOnline.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureOnline.Image")));
      this.labelFeatureOnline.Location = new System.Drawing.Point(173, 176);
      this.labelFeatureOnline.Name = "labelFeatureOnline";
      this.labelFeatureOnline.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureOnline.TabIndex = 14;
      this.toolTip.SetToolTip(this.labelFeatureOnline, "Online Verifier support");
      // 
      // labelFeatureCompare
      // 
      this.labelFeatureCompare.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureCompare.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureCompare.Image")));
      this.labelFeatureCompare.Location = new System.Drawing.Point(143, 176);
      this.labelFeatureCompare.Name = "labelFeatureCompare";
      this.labelFeatureCompare.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureCompare.TabIndex = 13;
      this.toolTip.SetToolTip(this.labelFeatureCompare, "Compare function");
      // 
      // labelFeatureDataBase
      // 
      this.labelFeatureDataBase.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureDataBase.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureDataBase.Image")));
      this.labelFeatureDataBase.Location = new System.Drawing.Point(233, 141);
      this.labelFeatureDataBase.Name = "labelFeatureDataBase";
      this.labelFeatureDataBase.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureDataBase.TabIndex = 12;
      this.toolTip.SetToolTip(this.labelFeatureDataBase, "Database support");
      // 
      // labelFeatureTransWin32
      // 
      this.labelFeatureTransWin32.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureTransWin32.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureTransWin32.Image")));
      this.labelFeatureTransWin32.Location = new System.Drawing.Point(203, 141);
      this.labelFeatureTransWin32.Name = "labelFeatureTransWin32";
      this.labelFeatureTransWin32.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureTransWin32.TabIndex = 11;
      this.toolTip.SetToolTip(this.labelFeatureTransWin32, "TransWin32 support");
      // 
      // labelFeatureDemo
      // 
      this.labelFeatureDemo.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureDemo.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureDemo.Image")));
      this.labelFeatureDemo.Location = new System.Drawing.Point(143, 141);
      this.labelFeatureDemo.Name = "labelFeatureDemo";
      this.labelFeatureDemo.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureDemo.TabIndex = 9;
      this.toolTip.SetToolTip(this.labelFeatureDemo, "Demo Mode");
      // 
      // labelFeatureFullCode
      // 
      this.labelFeatureFullCode.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureFullCode.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureFullCode.Image")));
      this.labelFeatureFullCode.Location = new System.Drawing.Point(173, 141);
      this.labelFeatureFullCode.Name = "labelFeatureFullCode";
      this.labelFeatureFullCode.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureFullCode.TabIndex = 10;
      this.toolTip.SetToolTip(this.labelFeatureFullCode, "Optional symbologies");
      // 
      // labelScanLink
      // 
      this.labelScanLink.BackColor = System.Drawing.SystemColors.Control;
      this.labelScanLink.Image = ((System.Drawing.Image)(resources.GetObject("labelScanLink.Image")));
      this.labelScanLink.Location = new System.Drawing.Point(203, 176);
      this.labelScanLink.Name = "labelScanLink";
      this.labelScanLink.Size = new System.Drawing.Size(20, 20);
      this.labelScanLink.TabIndex = 21;
      this.toolTip.SetToolTip(this.labelScanLink, "Scan Link");
      // 
      // labelCodeAnalysis
      // 
      this.labelCodeAnalysis.BackColor = System.Drawing.SystemColors.Control;
      this.labelCodeAnalysis.Image = ((System.Drawing.Image)(resources.GetObject("labelCodeAnalysis.Image")));
      this.labelCodeAnalysis.Location = new System.Drawing.Point(311, 141);
      this.labelCodeAnalysis.Name = "labelCodeAnalysis";
      this.labelCodeAnalysis.Size = new System.Drawing.Size(20, 20);
      this.labelCodeAnalysis.TabIndex = 22;
      this.toolTip.SetToolTip(this.labelCodeAnalysis, "Code Analysis");
      // 
      // labelFeatureSecondLED
      // 
      this.labelFeatureSecondLED.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureSecondLED.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureSecondLED.Image")));
      this.labelFeatureSecondLED.Location = new System.Drawing.Point(259, 141);
      this.labelFeatureSecondLED.Name = "labelFeatureSecondLED";
      this.labelFeatureSecondLED.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureSecondLED.TabIndex = 25;
      this.toolTip.SetToolTip(this.labelFeatureSecondLED, "Alternative light support");
      // 
      // labelFeatureDPM
      // 
      this.labelFeatureDPM.BackColor = System.Drawing.SystemColors.Control;
      this.labelFeatureDPM.Image = ((System.Drawing.Image)(resources.GetObject("labelFeatureDPM.Image")));
      this.labelFeatureDPM.Location = new System.Drawing.Point(259, 176);
      this.labelFeatureDPM.Name = "labelFeatureDPM";
      this.labelFeatureDPM.Size = new System.Drawing.Size(20, 20);
      this.labelFeatureDPM.TabIndex = 26;
      this.toolTip.SetToolTip(this.labelFeatureDPM, "DPM support");
      // 
      // labelNEWISO15416
      // 
      this.labelNEWISO15416.BackColor = System.Drawing.SystemColors.Control;
      this.labelNEWISO15416.Image = ((System.Drawing.Image)(resources.GetObject("labelNEWISO15416.Image")));
      this.labelNEWISO15416.Location = new System.Drawing.Point(285, 176);
      this.labelNEWISO15416.Name = "labelNEWISO15416";
      this.labelNEWISO15416.Size = new System.Drawing.Size(20, 20);
      this.labelNEWISO15416.TabIndex = 29;
      this.toolTip.SetToolTip(this.labelNEWISO15416, "ISO/IEC 15416:2016");
      // 
      // labelAuditTrail
      // 
      this.labelAuditTrail.BackColor = System.Drawing.SystemColors.Control;
      this.labelAuditTrail.Image = ((System.Drawing.Image)(resources.GetObject("labelAuditTrail.Image")));
      this.labelAuditTrail.Location = new System.Drawing.Point(285, 141);
      this.labelAuditTrail.Name = "labelAuditTrail";
      this.labelAuditTrail.Size = new System.Drawing.Size(20, 20);
      this.labelAuditTrail.TabIndex = 31;
      this.toolTip.SetToolTip(this.labelAuditTrail, "Audit Trail System");
      // 
      // labelScanlinkWithProfile
      // 
      this.labelScanlinkWithProfile.BackColor = System.Drawing.SystemColors.Control;
      this.labelScanlinkWithProfile.Image = ((System.Drawing.Image)(resources.GetObject("labelScanlinkWithProfile.Image")));
      this.labelScanlinkWithProfile.Location = new System.Drawing.Point(233, 176);
      this.labelScanlinkWithProfile.Name = "labelScanlinkWithProfile";
      this.labelScanlinkWithProfile.Size = new System.Drawing.Size(20, 20);
      this.labelScanlinkWithProfile.TabIndex = 32;
      this.toolTip.SetToolTip(this.labelScanlinkWithProfile, "Scan Link Profile");
      // 
      // labelDeviceVersionInfo
      // 
      this.labelDeviceVersionInfo.ForeColor = System.Drawing.Color.Blue;
      this.labelDeviceVersionInfo.Location = new System.Drawing.Point(12, 118);
      this.labelDeviceVersionInfo.Margin = new Padding(3);
      this.labelDeviceVersionInfo.Name = "labelDeviceVersionInfo";
      this.labelDeviceVersionInfo.Size = new System.Drawing.Size(114, 16);
      this.labelDeviceVersionInfo.TabIndex = 24;
      this.labelDeviceVersionInfo.Text = "Device version:";
      this.labelDeviceVersionInfo.Visible = false;
      // 
      // labelCameraSN
      // 
      this.labelCameraSN.ForeColor = System.Drawing.Color.Blue;
      this.labelCameraSN.Location = new System.Drawing.Point(12, 53);
      this.labelCameraSN.Margin = new Padding(3);
      this.labelCameraSN.Name = "labelCameraSN";
      this.labelCameraSN.Size = new System.Drawing.Size(120, 16);
      this.labelCameraSN.TabIndex = 27;
      this.labelCameraSN.Text = "Camera Serial number:";
      // 
      // textCameraSN
      // 
      this.textCameraSN.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textCameraSN.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textCameraSN.ForeColor = System.Drawing.Color.Blue;
      this.textCameraSN.Location = new System.Drawing.Point(143, 52);
      this.textCameraSN.Margin = new Padding(3);
      this.textCameraSN.Name = "textCameraSN";
      this.textCameraSN.Size = new System.Drawing.Size(222, 16);
      this.textCameraSN.TabIndex = 28;
      this.textCameraSN.Text = "N/A";
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonClose.BackColor = System.Drawing.Color.White;
      this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
      this.buttonClose.Location = new System.Drawing.Point(337, 8);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(40, 38);
      this.buttonClose.TabIndex = 30;
      this.buttonClose.UseVisualStyleBackColor = false;
      this.buttonClose.Click += new EventHandler(this.ButtonClose_Click);
      // 
      // textVersionInfo
      // 
      this.textVersionInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textVersionInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textVersionInfo.ForeColor = System.Drawing.Color.Blue;
      this.textVersionInfo.Location = new System.Drawing.Point(143, 95);
      this.textVersionInfo.Margin = new Padding(3);
      this.textVersionInfo.Name = "textVersionInfo";
      this.textVersionInfo.Size = new System.Drawing.Size(222, 16);
      this.textVersionInfo.TabIndex = 33;
      this.textVersionInfo.Text = "##";
      // 
      // textDeviceVersionInfo
      // 
      this.textDeviceVersionInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.textDeviceVersionInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textDeviceVersionInfo.ForeColor = System.Drawing.Color.Blue;
      this.textDeviceVersionInfo.Location = new System.Drawing.Point(143, 117);
      this.textDeviceVersionInfo.Margin = new Padding(3);
      this.textDeviceVersionInfo.Name = "textDeviceVersionInfo";
      this.textDeviceVersionInfo.Size = new System.Drawing.Size(222, 16);
      this.textDeviceVersionInfo.TabIndex = 34;
      this.textDeviceVersionInfo.Text = "##";
      // 
      // DeviceInfoControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.textDeviceVersionInfo);
      this.Controls.Add(this.textVersionInfo);
      this.Controls.Add(this.labelScanlinkWithProfile);
      this.Controls.Add(this.labelAuditTrail);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.labelNEWISO15416);
      this.Controls.Add(this.labelCameraSN);
      this.Controls.Add(this.textCameraSN);
      this.Controls.Add(this.labelFeatureDPM);
      this.Controls.Add(this.labelFeatureSecondLED);
      this.Controls.Add(this.labelDeviceVersionInfo);
      this.Controls.Add(this.labelCodeAnalysis);
      this.Controls.Add(this.labelScanLink);
      this.Controls.Add(this.textDeviceResponsible);
      this.Controls.Add(this.labelFeatureOnline);
      this.Controls.Add(this.labelDeviceSerialNumber);
      this.Controls.Add(this.labelDeviceResponsible);
      this.Controls.Add(this.textDeviceType);
      this.Controls.Add(this.labelLicencedFeatures);
      this.Controls.Add(this.labelFeatureCompare);
      this.Controls.Add(this.labelVerifierVersionInfo);
      this.Controls.Add(this.labelDeviceState);
      this.Controls.Add(this.labelFeatureDataBase);
      this.Controls.Add(this.labelDeviceIPAddress);
      this.Controls.Add(this.textDeviceIPPort);
      this.Controls.Add(this.labelFeatureTransWin32);
      this.Controls.Add(this.labelDeviceIPPort);
      this.Controls.Add(this.textDeviceIPAddress);
      this.Controls.Add(this.labelDeviceType);
      this.Controls.Add(this.labelFeatureDemo);
      this.Controls.Add(this.textDeviceSerialNumber);
      this.Controls.Add(this.labelFeatureFullCode);
      this.Controls.Add(this.textDeviceState);
      this.MinimumSize = new Size(350, 248);
      this.Name = "DeviceInfoControl";
      this.Size = new Size(381, 283);
      this.Load += new EventHandler(this.DeviceInfoControl_Load);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Label textDeviceResponsible;
    private System.Windows.Forms.Label labelFeatureOnline;
    private System.Windows.Forms.Label labelDeviceSerialNumber;
    private System.Windows.Forms.Label labelDeviceResponsible;
    private System.Windows.Forms.Label textDeviceType;
    private System.Windows.Forms.Label labelLicencedFeatures;
    private System.Windows.Forms.Label labelFeatureCompare;
    private System.Windows.Forms.Label labelVerifierVersionInfo;
    private System.Windows.Forms.Label labelDeviceState;
    private System.Windows.Forms.Label labelFeatureDataBase;
    private System.Windows.Forms.Label labelDeviceIPAddress;
    private System.Windows.Forms.Label textDeviceIPPort;
    private System.Windows.Forms.Label labelFeatureTransWin32;
    private System.Windows.Forms.Label labelDeviceIPPort;
    private System.Windows.Forms.Label textDeviceIPAddress;
    private System.Windows.Forms.Label labelDeviceType;
    private System.Windows.Forms.Label labelFeatureDemo;
    private System.Windows.Forms.Label textDeviceSerialNumber;
    private System.Windows.Forms.Label labelFeatureFullCode;
    private System.Windows.Forms.Label textDeviceState;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Label labelScanLink;
    private System.Windows.Forms.Label labelCodeAnalysis;
    private System.Windows.Forms.Label labelDeviceVersionInfo;
    private System.Windows.Forms.Label labelFeatureSecondLED;
    private System.Windows.Forms.Label labelFeatureDPM;
    private System.Windows.Forms.Label labelCameraSN;
    private System.Windows.Forms.Label textCameraSN;
    private System.Windows.Forms.Label labelNEWISO15416;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.Label labelAuditTrail;
    private System.Windows.Forms.Label labelScanlinkWithProfile;
    private System.Windows.Forms.Label textVersionInfo;
    private System.Windows.Forms.Label textDeviceVersionInfo;
    #endregion Designer generated code
  }
}
