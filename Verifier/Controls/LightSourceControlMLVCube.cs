/*
 * Edits the light source of the active device in an XML configuration document: the user picks the
 * red or white LED set in comboLight and which LED positions are lit, and the choice is kept as a
 * setting string plus per-setting LIGHTSET attributes. Assigning ConfigureXML reads the device's
 * LED types, its LIGHTSOURCE and its CALIBDATES entries, then calls SetXMLLightConfigureToView.
 * That refresh fills the combo, the option panel and the LED grid from the setting and records it
 * in _actualLightSetting. A colour change, a preset change or an LED click first calls
 * SetLightConfigureToXML to store the on-screen values under the outgoing setting, then builds a
 * new setting with LightSourceMLVCubeStandardLights.ToConfigString and refreshes the view with it.
 * Reading ConfigureXML writes the current setting back before returning the document, and
 * _isDeveloper decides which option panel is shown and saved and whether single LEDs can be
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Drawing;

using Verifier.SymbolResult;

using Ixberel.IO.Configuration;

namespace Verifier.Controls
{
    /// <summary>
    /// Settings panel for the active device's light source. Edits go into the XML document given
    /// through ConfigureXML. The current setting string is kept in _actualLightSetting, and
    /// _startUp blocks the event handlers while the control updates itself.
    /// </summary>
    public class LightSourceControlMLVCube : UserControl
    {
        private IContainer components;
        private Label labelLightColor;
        private ComboBox comboLight;

        /// <summary>
        /// Null until ConfigureXML is assigned.
        /// </summary>
        private XmlDocument _configureXML = null;
        /// <summary>
        /// LED types for the red entry (combo index 0) and the white entry (index 1), read from
        /// LIGHTTYPERED and LIGHTTYPEWHITE in the setter and passed to the descriptive text
        /// builder.
        /// </summary>
        private MLVLEDType _redlighttype;
        private MLVLEDType _whitelighttype;
        /// <summary>
        /// Setting currently shown; each edit parses its LED mask and LED set from here, and the
        /// getter writes it as LIGHTSOURCE. It starts empty and is replaced only at the end of a
        /// completed refresh.
        /// </summary>
        private string _actualLightSetting;
        /// <summary>
        /// Fixed in the constructor from the user's permissions and left false when the permission
        /// lookup throws.
        /// </summary>
        private bool _isDeveloper;
        /// <summary>
        /// SOURCE values of the active device's CALIBDATES entries; the calibration box is enabled
        /// only for a setting whose whole string is in this list.
        /// </summary>
        private List<string> _calibratableLights;

        #region "standard vars"
        private Panel panelLight;
        private Panel panelUserConf;
        private CheckBox checkBoxDPM45N;
        private CheckBox checkBoxDPM45NW;
        private CheckBox checkBoxDPM45W;
        private CheckBox checkBox45QSide;
        private CheckBox checkQuadCenter;
        /// <summary>
        /// Customer duration; the developer panel has its own copy in numericUpDownDuration, and
        /// only the one on the visible panel is saved.
        /// </summary>
        private NumericUpDown numericUpDownDurationCustomer;
        private Label labelDurationCustomer;
        private CheckBox checkCustomUseCalibration;
        private Label lbNW45;
        private Label lbSE45;
        private Label lbS45;
        private Label lbSW45;
        private Label lbE45;
        private Label lb90Q;
        private Label lbW45;
        private Label lbNE45;
        private Label lbN45;
        private Label lbSE10;
        private Label lbS10;
        private Label lbSW10;
        private Label lbE10;
        private Label lbW10;
        private Label lbNE10;
        private Label lbN10;
        private Label lbNW10;
        private Panel panelInternConfig;
        private NumericUpDown numericUpDownDuration;
        private Label labelDuration;
        private CheckBox checkBoxUseCalibration;
        /// <summary>
        /// Shows the description of the current LED mask in blue, or a red warning when the mask
        /// matches no enum name.
        /// </summary>
        private Label labelClickMaskColor;
        /// <summary>
        /// The developer and customer automatic-exposure boxes both mirror DPMLEDCONTROL in the
        /// refresh, but only the visible one's value is saved.
        /// </summary>
        private CheckBox checkDPMAutomatic;
        private CheckBox checkCustomDPMAutomatic;
        #endregion
        /// <summary>
        /// Releases the designer components container when disposing; the base call then disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "standard code"
        /// <summary>
        /// The Tags set here are replaced in the constructor. checkQuadCenter is disabled, so the
        /// 90° preset is ticked only by the refresh when the stored mask is CENTER90.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLightColor = new System.Windows.Forms.Label();
            this.comboLight = new System.Windows.Forms.ComboBox();
            this.panelLight = new System.Windows.Forms.Panel();
            this.lbSE10 = new System.Windows.Forms.Label();
            this.lbS10 = new System.Windows.Forms.Label();
            this.lbSW10 = new System.Windows.Forms.Label();
            this.lbE10 = new System.Windows.Forms.Label();
            this.lbW10 = new System.Windows.Forms.Label();
            this.lbNE10 = new System.Windows.Forms.Label();
            this.lbN10 = new System.Windows.Forms.Label();
            this.lbNW10 = new System.Windows.Forms.Label();
            this.lbSE45 = new System.Windows.Forms.Label();
            this.lbS45 = new System.Windows.Forms.Label();
            this.lbSW45 = new System.Windows.Forms.Label();
            this.lbE45 = new System.Windows.Forms.Label();
            this.lb90Q = new System.Windows.Forms.Label();
            this.lbW45 = new System.Windows.Forms.Label();
            this.lbNE45 = new System.Windows.Forms.Label();
            this.lbN45 = new System.Windows.Forms.Label();
            this.lbNW45 = new System.Windows.Forms.Label();
            this.panelUserConf = new System.Windows.Forms.Panel();
            this.checkCustomDPMAutomatic = new System.Windows.Forms.CheckBox();
            this.checkCustomUseCalibration = new System.Windows.Forms.CheckBox();
            this.numericUpDownDurationCustomer = new System.Windows.Forms.NumericUpDown();
            this.labelDurationCustomer = new System.Windows.Forms.Label();
            this.checkBoxDPM45N = new System.Windows.Forms.CheckBox();
            this.checkBoxDPM45W = new System.Windows.Forms.CheckBox();
            this.checkBox45QSide = new System.Windows.Forms.CheckBox();
            this.checkQuadCenter = new System.Windows.Forms.CheckBox();
            this.checkBoxDPM45NW = new System.Windows.Forms.CheckBox();
            this.panelInternConfig = new System.Windows.Forms.Panel();
            this.checkDPMAutomatic = new System.Windows.Forms.CheckBox();
            this.numericUpDownDuration = new System.Windows.Forms.NumericUpDown();
            this.labelDuration = new System.Windows.Forms.Label();
            this.checkBoxUseCalibration = new System.Windows.Forms.CheckBox();
            this.labelClickMaskColor = new System.Windows.Forms.Label();
            this.panelLight.SuspendLayout();
            this.panelUserConf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationCustomer)).BeginInit();
            this.panelInternConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLightColor
            // 
            this.labelLightColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLightColor.Location = new System.Drawing.Point(226, 2);
            this.labelLightColor.Name = "labelLightColor";
            this.labelLightColor.Size = new System.Drawing.Size(211, 18);
            this.labelLightColor.TabIndex = 1;
            this.labelLightColor.Text = "Light:";
            // 
            // comboLight
            // 
            this.comboLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboLight.FormattingEnabled = true;
            this.comboLight.Location = new System.Drawing.Point(229, 21);
            this.comboLight.Name = "comboLight";
            this.comboLight.Size = new System.Drawing.Size(205, 24);
            this.comboLight.TabIndex = 1;
            this.comboLight.SelectedValueChanged += new System.EventHandler(this.comboLight_SelectedValueChanged);
            // 
            // panelLight
            // 
            this.panelLight.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.panelLight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLight.Controls.Add(this.lbSE10);
            this.panelLight.Controls.Add(this.lbS10);
            this.panelLight.Controls.Add(this.lbSW10);
            this.panelLight.Controls.Add(this.lbE10);
            this.panelLight.Controls.Add(this.lbW10);
            this.panelLight.Controls.Add(this.lbNE10);
            this.panelLight.Controls.Add(this.lbN10);
            this.panelLight.Controls.Add(this.lbNW10);
            this.panelLight.Controls.Add(this.lbSE45);
            this.panelLight.Controls.Add(this.lbS45);
            this.panelLight.Controls.Add(this.lbSW45);
            this.panelLight.Controls.Add(this.lbE45);
            this.panelLight.Controls.Add(this.lb90Q);
            this.panelLight.Controls.Add(this.lbW45);
            this.panelLight.Controls.Add(this.lbNE45);
            this.panelLight.Controls.Add(this.lbN45);
            this.panelLight.Controls.Add(this.lbNW45);
            this.panelLight.Location = new System.Drawing.Point(3, 30);
            this.panelLight.Name = "panelLight";
            this.panelLight.Size = new System.Drawing.Size(216, 216);
            this.panelLight.TabIndex = 0;
            // 
            // lbSE10
            // 
            this.lbSE10.BackColor = System.Drawing.Color.Gray;
            this.lbSE10.Location = new System.Drawing.Point(196, 194);
            this.lbSE10.Name = "lbSE10";
            this.lbSE10.Size = new System.Drawing.Size(20, 20);
            this.lbSE10.TabIndex = 16;
            this.lbSE10.Click += new System.EventHandler(this.lbSE10_Click);
            // 
            // lbS10
            // 
            this.lbS10.BackColor = System.Drawing.Color.Gray;
            this.lbS10.Location = new System.Drawing.Point(95, 194);
            this.lbS10.Name = "lbS10";
            this.lbS10.Size = new System.Drawing.Size(20, 20);
            this.lbS10.TabIndex = 15;
            this.lbS10.Click += new System.EventHandler(this.lbS10_Click);
            // 
            // lbSW10
            // 
            this.lbSW10.BackColor = System.Drawing.Color.Gray;
            this.lbSW10.Location = new System.Drawing.Point(0, 194);
            this.lbSW10.Name = "lbSW10";
            this.lbSW10.Size = new System.Drawing.Size(20, 20);
            this.lbSW10.TabIndex = 14;
            this.lbSW10.Click += new System.EventHandler(this.lbSW10_Click);
            // 
            // lbE10
            // 
            this.lbE10.BackColor = System.Drawing.Color.Gray;
            this.lbE10.Location = new System.Drawing.Point(196, 94);
            this.lbE10.Name = "lbE10";
            this.lbE10.Size = new System.Drawing.Size(20, 20);
            this.lbE10.TabIndex = 13;
            this.lbE10.Click += new System.EventHandler(this.lbE10_Click);
            // 
            // lbW10
            // 
            this.lbW10.BackColor = System.Drawing.Color.Gray;
            this.lbW10.Location = new System.Drawing.Point(0, 94);
            this.lbW10.Name = "lbW10";
            this.lbW10.Size = new System.Drawing.Size(20, 20);
            this.lbW10.TabIndex = 12;
            this.lbW10.Click += new System.EventHandler(this.lbW10_Click);
            // 
            // lbNE10
            // 
            this.lbNE10.BackColor = System.Drawing.Color.Gray;
            this.lbNE10.Location = new System.Drawing.Point(196, 0);
            this.lbNE10.Name = "lbNE10";
            this.lbNE10.Size = new System.Drawing.Size(20, 20);
            this.lbNE10.TabIndex = 11;
            this.lbNE10.Click += new System.EventHandler(this.lbNE10_Click);
            // 
            // lbN10
            // 
            this.lbN10.BackColor = System.Drawing.Color.Gray;
            this.lbN10.Location = new System.Drawing.Point(95, 0);
            this.lbN10.Name = "lbN10";
            this.lbN10.Size = new System.Drawing.Size(20, 20);
            this.lbN10.TabIndex = 10;
            this.lbN10.Click += new System.EventHandler(this.lbN10_Click);
            // 
            // lbNW10
            // 
            this.lbNW10.BackColor = System.Drawing.Color.Gray;
            this.lbNW10.Location = new System.Drawing.Point(0, 0);
            this.lbNW10.Name = "lbNW10";
            this.lbNW10.Size = new System.Drawing.Size(20, 20);
            this.lbNW10.TabIndex = 9;
            this.lbNW10.Click += new System.EventHandler(this.lbNW10_Click);
            // 
            // lbSE45
            // 
            this.lbSE45.BackColor = System.Drawing.Color.Gray;
            this.lbSE45.Location = new System.Drawing.Point(155, 150);
            this.lbSE45.Name = "lbSE45";
            this.lbSE45.Size = new System.Drawing.Size(20, 20);
            this.lbSE45.TabIndex = 8;
            this.lbSE45.Tag = "7";
            this.lbSE45.Click += new System.EventHandler(this.lbSE45_Click);
            // 
            // lbS45
            // 
            this.lbS45.BackColor = System.Drawing.Color.Gray;
            this.lbS45.Location = new System.Drawing.Point(95, 150);
            this.lbS45.Name = "lbS45";
            this.lbS45.Size = new System.Drawing.Size(20, 20);
            this.lbS45.TabIndex = 7;
            this.lbS45.Tag = "1";
            this.lbS45.Click += new System.EventHandler(this.lbS45_Click);
            // 
            // lbSW45
            // 
            this.lbSW45.BackColor = System.Drawing.Color.Gray;
            this.lbSW45.Location = new System.Drawing.Point(40, 150);
            this.lbSW45.Name = "lbSW45";
            this.lbSW45.Size = new System.Drawing.Size(20, 20);
            this.lbSW45.TabIndex = 6;
            this.lbSW45.Tag = "6";
            this.lbSW45.Click += new System.EventHandler(this.lbSW45_Click);
            // 
            // lbE45
            // 
            this.lbE45.BackColor = System.Drawing.Color.Gray;
            this.lbE45.Location = new System.Drawing.Point(155, 94);
            this.lbE45.Name = "lbE45";
            this.lbE45.Size = new System.Drawing.Size(20, 20);
            this.lbE45.TabIndex = 5;
            this.lbE45.Tag = "3";
            this.lbE45.Click += new System.EventHandler(this.lbE45_Click);
            // 
            // lb90Q
            // 
            this.lb90Q.BackColor = System.Drawing.Color.Gray;
            this.lb90Q.Location = new System.Drawing.Point(95, 94);
            this.lb90Q.Name = "lb90Q";
            this.lb90Q.Size = new System.Drawing.Size(20, 20);
            this.lb90Q.TabIndex = 4;
            this.lb90Q.Tag = "90";
            this.lb90Q.Click += new System.EventHandler(this.lb90Q_Click);
            // 
            // lbW45
            // 
            this.lbW45.BackColor = System.Drawing.Color.Gray;
            this.lbW45.Location = new System.Drawing.Point(40, 94);
            this.lbW45.Name = "lbW45";
            this.lbW45.Size = new System.Drawing.Size(20, 20);
            this.lbW45.TabIndex = 3;
            this.lbW45.Tag = "2";
            this.lbW45.Click += new System.EventHandler(this.lbW45_Click);
            // 
            // lbNE45
            // 
            this.lbNE45.BackColor = System.Drawing.Color.Gray;
            this.lbNE45.Location = new System.Drawing.Point(155, 38);
            this.lbNE45.Name = "lbNE45";
            this.lbNE45.Size = new System.Drawing.Size(20, 20);
            this.lbNE45.TabIndex = 2;
            this.lbNE45.Tag = "5";
            this.lbNE45.Click += new System.EventHandler(this.lbNE45_Click);
            // 
            // lbN45
            // 
            this.lbN45.BackColor = System.Drawing.Color.Gray;
            this.lbN45.Location = new System.Drawing.Point(95, 38);
            this.lbN45.Name = "lbN45";
            this.lbN45.Size = new System.Drawing.Size(20, 20);
            this.lbN45.TabIndex = 1;
            this.lbN45.Click += new System.EventHandler(this.lbN45_Click);
            // 
            // lbNW45
            // 
            this.lbNW45.BackColor = System.Drawing.Color.Gray;
            this.lbNW45.Location = new System.Drawing.Point(40, 38);
            this.lbNW45.Name = "lbNW45";
            this.lbNW45.Size = new System.Drawing.Size(20, 20);
            this.lbNW45.TabIndex = 0;
            this.lbNW45.Click += new System.EventHandler(this.lbNW45_Click);
            // 
            // panelUserConf
            // 
            this.panelUserConf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUserConf.Controls.Add(this.checkCustomDPMAutomatic);
            this.panelUserConf.Controls.Add(this.checkCustomUseCalibration);
            this.panelUserConf.Controls.Add(this.numericUpDownDurationCustomer);
            this.panelUserConf.Controls.Add(this.labelDurationCustomer);
            this.panelUserConf.Controls.Add(this.checkBoxDPM45N);
            this.panelUserConf.Controls.Add(this.checkBoxDPM45W);
            this.panelUserConf.Controls.Add(this.checkBox45QSide);
            this.panelUserConf.Controls.Add(this.checkBoxDPM45NW);
            this.panelUserConf.Controls.Add(this.checkQuadCenter);
            this.panelUserConf.Location = new System.Drawing.Point(229, 54);
            this.panelUserConf.Margin = new System.Windows.Forms.Padding(5);
            this.panelUserConf.Name = "panelUserConf";
            this.panelUserConf.Size = new System.Drawing.Size(205, 229);
            this.panelUserConf.TabIndex = 2;
            // 
            // checkCustomDPMAutomatic
            // 
            this.checkCustomDPMAutomatic.Location = new System.Drawing.Point(22, 143);
            this.checkCustomDPMAutomatic.Name = "checkCustomDPMAutomatic";
            this.checkCustomDPMAutomatic.Size = new System.Drawing.Size(174, 20);
            this.checkCustomDPMAutomatic.TabIndex = 36;
            this.checkCustomDPMAutomatic.Text = "DPM automatic exposure";
            this.checkCustomDPMAutomatic.UseVisualStyleBackColor = true;
            // 
            // checkCustomUseCalibration
            // 
            this.checkCustomUseCalibration.Location = new System.Drawing.Point(22, 120);
            this.checkCustomUseCalibration.Name = "checkCustomUseCalibration";
            this.checkCustomUseCalibration.Size = new System.Drawing.Size(176, 20);
            this.checkCustomUseCalibration.TabIndex = 34;
            this.checkCustomUseCalibration.Text = "Use calibration";
            this.checkCustomUseCalibration.UseVisualStyleBackColor = true;
            this.checkCustomUseCalibration.CheckedChanged += new System.EventHandler(this.checkCustomUseCalibration_CheckedChanged);
            // 
            // numericUpDownDurationCustomer
            // 
            this.numericUpDownDurationCustomer.Location = new System.Drawing.Point(143, 169);
            this.numericUpDownDurationCustomer.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownDurationCustomer.Name = "numericUpDownDurationCustomer";
            this.numericUpDownDurationCustomer.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownDurationCustomer.TabIndex = 10;
            this.numericUpDownDurationCustomer.Value = new decimal(new int[] {
            580,
            0,
            0,
            0});
            // 
            // labelDurationCustomer
            // 
            this.labelDurationCustomer.Location = new System.Drawing.Point(19, 171);
            this.labelDurationCustomer.Name = "labelDurationCustomer";
            this.labelDurationCustomer.Size = new System.Drawing.Size(118, 54);
            this.labelDurationCustomer.TabIndex = 33;
            this.labelDurationCustomer.Text = "Duration (0..1000)";
            // 
            // checkBoxDPM45N
            // 
            this.checkBoxDPM45N.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDPM45N.Location = new System.Drawing.Point(3, 95);
            this.checkBoxDPM45N.Name = "checkBoxDPM45N";
            this.checkBoxDPM45N.Size = new System.Drawing.Size(192, 17);
            this.checkBoxDPM45N.TabIndex = 9;
            this.checkBoxDPM45N.Text = "45° N (DPM)";
            this.checkBoxDPM45N.UseVisualStyleBackColor = true;
            this.checkBoxDPM45N.CheckedChanged += new System.EventHandler(this.checkBoxDPM45N_CheckedChanged);
            // 
            // checkBoxDPM45W
            // 
            this.checkBoxDPM45W.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDPM45W.Location = new System.Drawing.Point(3, 49);
            this.checkBoxDPM45W.Name = "checkBoxDPM45W";
            this.checkBoxDPM45W.Size = new System.Drawing.Size(192, 17);
            this.checkBoxDPM45W.TabIndex = 7;
            this.checkBoxDPM45W.Text = "45° W (DPM)";
            this.checkBoxDPM45W.UseVisualStyleBackColor = true;
            this.checkBoxDPM45W.CheckedChanged += new System.EventHandler(this.checkBoxDPM45W_CheckedChanged);
            // 
            // checkBox45QSide
            // 
            this.checkBox45QSide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox45QSide.Location = new System.Drawing.Point(3, 26);
            this.checkBox45QSide.Name = "checkBox45QSide";
            this.checkBox45QSide.Size = new System.Drawing.Size(192, 17);
            this.checkBox45QSide.TabIndex = 6;
            this.checkBox45QSide.Text = "45° Q Side";
            this.checkBox45QSide.UseVisualStyleBackColor = true;
            this.checkBox45QSide.CheckedChanged += new System.EventHandler(this.checkBox45QSide_CheckedChanged);
            // 
            // checkQuadCenter
            // 
            this.checkQuadCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkQuadCenter.Enabled = false;
            this.checkQuadCenter.Location = new System.Drawing.Point(3, 3);
            this.checkQuadCenter.Name = "checkQuadCenter";
            this.checkQuadCenter.Size = new System.Drawing.Size(192, 17);
            this.checkQuadCenter.TabIndex = 5;
            this.checkQuadCenter.Text = "90° Center";
            this.checkQuadCenter.UseVisualStyleBackColor = true;
            this.checkQuadCenter.CheckedChanged += new System.EventHandler(this.checkQuadCenter_CheckedChanged);
            // 
            // checkBoxDPM45NW
            // 
            this.checkBoxDPM45NW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDPM45NW.Location = new System.Drawing.Point(3, 72);
            this.checkBoxDPM45NW.Name = "checkBoxDPM45NW";
            this.checkBoxDPM45NW.Size = new System.Drawing.Size(192, 17);
            this.checkBoxDPM45NW.TabIndex = 8;
            this.checkBoxDPM45NW.Text = "45° NW (DPM)";
            this.checkBoxDPM45NW.UseVisualStyleBackColor = true;
            this.checkBoxDPM45NW.CheckedChanged += new System.EventHandler(this.checkBoxDPM45NW_CheckedChanged);
            // 
            // panelInternConfig
            // 
            this.panelInternConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInternConfig.Controls.Add(this.checkDPMAutomatic);
            this.panelInternConfig.Controls.Add(this.numericUpDownDuration);
            this.panelInternConfig.Controls.Add(this.labelDuration);
            this.panelInternConfig.Controls.Add(this.checkBoxUseCalibration);
            this.panelInternConfig.Controls.Add(this.labelClickMaskColor);
            this.panelInternConfig.Location = new System.Drawing.Point(228, 51);
            this.panelInternConfig.Name = "panelInternConfig";
            this.panelInternConfig.Size = new System.Drawing.Size(208, 144);
            this.panelInternConfig.TabIndex = 21;
            // 
            // checkDPMAutomatic
            // 
            this.checkDPMAutomatic.Location = new System.Drawing.Point(3, 47);
            this.checkDPMAutomatic.Name = "checkDPMAutomatic";
            this.checkDPMAutomatic.Size = new System.Drawing.Size(189, 20);
            this.checkDPMAutomatic.TabIndex = 24;
            this.checkDPMAutomatic.Text = "DPM automatic exposure";
            this.checkDPMAutomatic.UseVisualStyleBackColor = true;
            // 
            // numericUpDownDuration
            // 
            this.numericUpDownDuration.Location = new System.Drawing.Point(136, 73);
            this.numericUpDownDuration.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownDuration.Name = "numericUpDownDuration";
            this.numericUpDownDuration.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownDuration.TabIndex = 21;
            this.numericUpDownDuration.Value = new decimal(new int[] {
            580,
            0,
            0,
            0});
            // 
            // labelDuration
            // 
            this.labelDuration.Location = new System.Drawing.Point(5, 75);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(125, 48);
            this.labelDuration.TabIndex = 22;
            this.labelDuration.Text = "Duration (0..1000)";
            // 
            // checkBoxUseCalibration
            // 
            this.checkBoxUseCalibration.Location = new System.Drawing.Point(3, 26);
            this.checkBoxUseCalibration.Name = "checkBoxUseCalibration";
            this.checkBoxUseCalibration.Size = new System.Drawing.Size(196, 20);
            this.checkBoxUseCalibration.TabIndex = 20;
            this.checkBoxUseCalibration.Text = "Use calibration";
            this.checkBoxUseCalibration.UseVisualStyleBackColor = true;
            this.checkBoxUseCalibration.CheckedChanged += new System.EventHandler(this.checkBoxUseCalibration_CheckedChanged);
            // 
            // labelClickMaskColor
            // 
            this.labelClickMaskColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelClickMaskColor.BackColor = System.Drawing.Color.Black;
            this.labelClickMaskColor.Location = new System.Drawing.Point(0, 3);
            this.labelClickMaskColor.Name = "labelClickMaskColor";
            this.labelClickMaskColor.Size = new System.Drawing.Size(201, 19);
            this.labelClickMaskColor.TabIndex = 8;
            // 
            // LightSourceControlMLVCube
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.panelLight);
            this.Controls.Add(this.comboLight);
            this.Controls.Add(this.labelLightColor);
            this.Controls.Add(this.panelInternConfig);
            this.Controls.Add(this.panelUserConf);
            this.MinimumSize = new System.Drawing.Size(440, 265);
            this.Name = "LightSourceControlMLVCube";
            this.Size = new System.Drawing.Size(440, 288);
            this.Load += new System.EventHandler(this.LightSourceControlMLVCube_Load);
            this.panelLight.ResumeLayout(false);
            this.panelUserConf.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDurationCustomer)).EndInit();
            this.panelInternConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDuration)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public enum LightSourceColor
        {
            White5400K = 1,
            Red625 = 2,
            White3800K = 3
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer, so the document is
        /// supplied only at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument ConfigureXML
        {
            // Reading this property first writes the current selection into the document:
            // LIGHTSOURCE on the active device, plus the on-screen values into its LIGHTSET. Any
            // failure, including no document, is swallowed and the document is returned as it
            // stands.
            get
            {
                try
                {
                    // DEVICES lies under CONFIGDEVICE below the root element, and its ACTIVE
                    // attribute names the DEVICE whose NAME must match; the setter, the refresh
                    // and SetLightConfigureToXML repeat the same lookup.
                    XmlNode ndConfig = this._configureXML.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");
                    string selectedDevice = ndConfig.Attributes["ACTIVE"].Value;
                    XmlNode ndDevice = ndConfig.SelectSingleNode("DEVICE[@NAME=\"" + selectedDevice + "\"]");
                    // If no DEVICE carries the ACTIVE name, nothing is written and the document is
                    // returned unchanged.
                    if (ndDevice != null)
                    {
                        string lightSetting = this._actualLightSetting;
                        // LIGHTSOURCE records the shown setting, and the setter reads it back as
                        // the starting selection the next time this document is assigned.
                        SettingFile.EditAttribute(_configureXML, ndDevice, "LIGHTSOURCE", lightSetting);
                        // Stores the visible panel's duration, calibration and automatic-exposure
                        // values in the LIGHTSET of that setting, creating the element if needed.
                        SetLightConfigureToXML(ref this._configureXML, lightSetting);
                    }
                }
                catch { }
                return _configureXML;
            }
            // Reads the active device's LED types, selected source and calibratable sources, then
            // refreshes the view; every failure, including a null document, ends in the catch
            // below.
            set
            {
                try
                {
                    // Stored before parsing, so a document without the expected nodes is still
                    // kept and returned by the getter.
                    this._configureXML = value;
                    XmlNode ndConfig = this._configureXML.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");
                    string selectedDevice = ndConfig.Attributes["ACTIVE"].Value;
                    XmlNode ndDevice = ndConfig.SelectSingleNode("DEVICE[@NAME=\"" + selectedDevice + "\"]");
                    if (ndDevice != null)
                    {
                        // Defaults used when LIGHTTYPERED or LIGHTTYPEWHITE is missing or not an
                        // integer.
                        this._redlighttype = MLVLEDType.Red_625nm;
                        this._whitelighttype = MLVLEDType.White_4400K;
                        // The parsed integer is cast straight to MLVLEDType; a missing attribute
                        // or non-integer text keeps the default set just above.
                        try { this._redlighttype = (MLVLEDType)int.Parse(ndDevice.Attributes["LIGHTTYPERED"].Value); }
                        catch { }
                        try { this._whitelighttype = (MLVLEDType)int.Parse(ndDevice.Attributes["LIGHTTYPEWHITE"].Value); }
                        catch { }

                        // The order is red, then white; the handlers and the refresh map index 0
                        // to ledset 0 and index 1 to ledset 1. On the first assignment _startUp is
                        // still set from construction, so these changes reach no handler logic.
                        comboLight.Items.Clear();
                        // Item text comes from LightSourceStandardLights.Text; the handlers and
                        // the refresh use only the item positions, not this text.
                        string text = LightSourceStandardLights.Text(this._redlighttype, "", true);
                        comboLight.Items.Add(text);
                        text = LightSourceStandardLights.Text(this._whitelighttype, "", true);
                        comboLight.Items.Add(text);
                        
                        // Used when the device has no LIGHTSOURCE attribute.
                        string selectedLight = LightSourceMLVCubeStandardLights.NoLedSetting + "-" + LightSourceMLVCubeStandardLights.NoLedSetting;
                        try { selectedLight = ndDevice.Attributes["LIGHTSOURCE"].Value; }
                        catch { }

                        // Rebuilt for each document. CALIBDATES entries without SOURCE are
                        // skipped.
                        this._calibratableLights.Clear();
                        // Each entry's SOURCE is later compared, as a whole string, with the
                        // setting being shown to decide whether calibration can be offered.
                        XmlNodeList nds = ndDevice.SelectNodes("CALIBDATES");
                        foreach (XmlNode nd in nds)
                        {
                            try
                            {
                                string source = nd.Attributes["SOURCE"].Value;
                                _calibratableLights.Add(source);
                            }
                            catch { }
                        }

                        // An exception in the refresh lands in the catch below, and
                        // _actualLightSetting then keeps its previous value because it is assigned
                        // only at the refresh's end.
                        SetXMLLightConfigureToView(this._configureXML, selectedLight);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Set from construction until the first refresh ends, and again during each refresh and
        /// preset change. The check-box and combo handlers return while it is set; the LED label
        /// clicks do not check it.
        /// </summary>
        private bool _startUp = true;
        /// <summary>
        /// Scale last applied by the Load handler; it starts at 1, the 96 DPI case, so the layout
        /// is left alone on a 96 DPI screen.
        /// </summary>
        float _dpiXFactor = 1;
        float _dpiYFactor = 1;

        /// <summary>
        /// Builds the designer controls, replaces the LED label tags with position flags, hides the
        /// 10° labels and chooses the option panel by permission before any document is assigned.
        /// </summary>
        public LightSourceControlMLVCube()
        {
            InitializeComponent();
            // Stays empty until the first refresh records a setting.
            this._actualLightSetting = "";
            this._calibratableLights = new List<string>();

            // Tags must be boxed longs. The refresh colours only labels whose Tag is a long, and
            // unboxing a Tag to LightSourceMLVCubeLEDPosition succeeds only while that enum's
            // underlying type is long. The string tags from InitializeComponent are overwritten
            // here.
            this.lb90Q.Tag = (long)LightSourceMLVCubeLEDPosition.LED_90_Q;
            this.lbE45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_E;
            this.lbN45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_N;
            this.lbNE45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_NE_Single;
            this.lbNW45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_NW_Single;
            this.lbS45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_S;
            this.lbSE45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_SE_Single;
            this.lbSW45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_SW_Single;
            this.lbW45.Tag = (long)LightSourceMLVCubeLEDPosition.LED_45_W;
            this.lbE10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_E;
            // The 10° labels stay in panelLight and are still coloured by the refresh. Hidden
            // labels receive no clicks, so these positions cannot be toggled here.
            this.lbE10.Visible = false;
            this.lbN10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_N;
            this.lbN10.Visible = false;
            this.lbNE10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_NE_Single;
            this.lbNE10.Visible = false;
            this.lbNW10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_NW_Single;
            this.lbNW10.Visible = false;
            this.lbS10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_S;
            this.lbS10.Visible = false;
            this.lbSE10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_SE_Single;
            this.lbSE10.Visible = false;
            this.lbSW10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_SW_Single;
            this.lbSW10.Visible = false;
            this.lbW10.Tag = (long)LightSourceMLVCubeLEDPosition.LED_10_W;
            this.lbW10.Visible = false;
            try
            {
                // Developer mode needs both DEVELOPER and SUPPORTTEST. If the permission lookup
                // throws, the user is treated as a customer.
                this._isDeveloper = Configuration.User.PermissionNode["DEVELOPER"] != null &&
                    Configuration.User.PermissionNode["SUPPORTTEST"] != null;
            }
            catch { }
            // Exactly one of the two option panels is shown; they sit at almost the same place.
            this.panelInternConfig.Visible = this._isDeveloper;
            this.panelUserConf.Visible = !this._isDeveloper;
            // Replaces the designer's black background; the text and fore colour are set by each
            // refresh.
            this.labelClickMaskColor.BackColor = System.Drawing.Color.White;
            this.labelClickMaskColor.Text = "";
        }

        /// <summary>
        /// Switches between the red and white LED sets while keeping the same LED positions.
        /// </summary>
        private void comboLight_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignores selection changes the refresh makes itself, and any made before the first
            // refresh.
            if (this._startUp)
                return;

            string actualSetting = this._actualLightSetting;
            // Saves the on-screen values into the outgoing setting's LIGHTSET before switching, so
            // duration, calibration and automatic-exposure edits are kept. The refresh then loads
            // the values stored for the new setting.
            SetLightConfigureToXML(ref this._configureXML, actualSetting);

            // Only the colour changes; the LED positions are carried over.
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            string newString = "";
            // Index 0 maps to ledset 0 and index 1 to ledset 1; any other index, such as -1 with
            // nothing selected, leaves newString empty.
            switch (this.comboLight.SelectedIndex)
            {
                case 0://red
                    newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, 0);
                    break;
                case 1://white
                    newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, 1);
                    break;
            }
            // Example: a red setting whose mask is N45 becomes the white setting for N45 when
            // index 1 is picked, and the refresh then loads that setting's own LIGHTSET values
            // into the panel.
            SetXMLLightConfigureToView(this._configureXML, newString);
        }

        /// <summary>
        /// Steps shared by all five presets: return while _startUp is set, save the current values,
        /// parse the old mask and LED set, then either replace the whole mask or remove this
        /// preset's bits, and refresh with the rebuilt setting.
        /// </summary>
        private void checkQuadCenter_CheckedChanged(object sender, EventArgs e)
        {
            if (this._startUp)
                return;

            // Raised before the other presets are unchecked, so their CheckedChanged handlers
            // return at once instead of each rewriting the setting.
            this._startUp = true;
            // Taken before the refresh replaces _actualLightSetting with the new setting.
            string actualSetting = this._actualLightSetting;

            SetLightConfigureToXML(ref this._configureXML, actualSetting);
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            LightSourceMLVCubeLEDPosition evaldp = LightSourceMLVCubeLEDPosition.LED_0;
            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(actualSetting);
            if (this.checkQuadCenter.Checked)
            {
                // Each Checked change raises that box's handler, which returns at once because
                // _startUp is already set.
                if(this.checkBox45QSide.Checked)
                    this.checkBox45QSide.Checked = false;
                if (this.checkBoxDPM45W.Checked)
                    this.checkBoxDPM45W.Checked = false;
                if (this.checkBoxDPM45NW.Checked)
                    this.checkBoxDPM45NW.Checked = false;
                if (this.checkBoxDPM45N.Checked)
                    this.checkBoxDPM45N.Checked = false;
                // A preset replaces the whole position mask. ledset is taken from the old setting,
                // so the colour stays the same.
                ldp = LightSourceMLVCubeLEDPosition.LED_90_Q;
            }
            else
            {
                //remove flag
                evaldp = ldp & ~LightSourceMLVCubeLEDPosition.LED_90_Q;
                // If clearing this preset's bits would leave no LED, the old mask is kept.
                // Example: unchecking with ldp = CENTER90 gives NONE, so CENTER90 stays and
                // unchecking never yields an empty setting.
                if (evaldp != LightSourceMLVCubeLEDPosition.LED_0)
                    ldp = evaldp;
            }

            string newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, ledset);
            // The refresh raises and clears _startUp itself, so clearing it before or after the
            // call ends the same way.
            this._startUp = false;
            SetXMLLightConfigureToView(this._configureXML, newString);
        }

        /// <summary>
        /// Preset lighting all four 45° sides (E, N, S, W); same steps as
        /// checkQuadCenter_CheckedChanged.
        /// </summary>
        private void checkBox45QSide_CheckedChanged(object sender, EventArgs e)
        {
            if (this._startUp)
                return;

            this._startUp = true;
            string actualSetting = this._actualLightSetting;

            SetLightConfigureToXML(ref this._configureXML, actualSetting);
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            LightSourceMLVCubeLEDPosition evaldp = LightSourceMLVCubeLEDPosition.LED_0;
            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(actualSetting);
            if (this.checkBox45QSide.Checked)
            {
                if (this.checkQuadCenter.Checked)
                    this.checkQuadCenter.Checked = false;
                if (this.checkBoxDPM45W.Checked)
                    this.checkBoxDPM45W.Checked = false;
                if (this.checkBoxDPM45NW.Checked)
                    this.checkBoxDPM45NW.Checked = false;
                if (this.checkBoxDPM45N.Checked)
                    this.checkBoxDPM45N.Checked = false;
                // Example: whatever the old mask was, it becomes E45|N45|S45|W45, so the customer
                // refresh ticks this box and clears the other presets.
                ldp = LightSourceMLVCubeLEDPosition.LED_45_E | LightSourceMLVCubeLEDPosition.LED_45_N | LightSourceMLVCubeLEDPosition.LED_45_S | LightSourceMLVCubeLEDPosition.LED_45_W;
            }
            else
            {
                //remove flag
                evaldp = ldp & ~(LightSourceMLVCubeLEDPosition.LED_45_E | LightSourceMLVCubeLEDPosition.LED_45_N | LightSourceMLVCubeLEDPosition.LED_45_S | LightSourceMLVCubeLEDPosition.LED_45_W);
                // Example: unchecking with mask E45|N45|S45|W45 leaves LED_0, so the mask is kept
                // and the refresh ticks the box again; a mask of E45|N45|S45|W45|90Q would instead
                // become 90Q.
                if (evaldp != LightSourceMLVCubeLEDPosition.LED_0)
                    ldp = evaldp;
            }

            string newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, ledset);
            SetXMLLightConfigureToView(this._configureXML, newString);
            this._startUp = false;
        }

        /// <summary>
        /// Preset with W45 alone; same steps as the other presets.
        /// </summary>
        private void checkBoxDPM45W_CheckedChanged(object sender, EventArgs e)
        {
            if (this._startUp)
                return;

            this._startUp = true;
            string actualSetting = this._actualLightSetting;

            SetLightConfigureToXML(ref this._configureXML, actualSetting);
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            LightSourceMLVCubeLEDPosition evaldp = LightSourceMLVCubeLEDPosition.LED_0;
            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(actualSetting);
            if (this.checkBoxDPM45W.Checked)
            {
                if (this.checkQuadCenter.Checked)
                    this.checkQuadCenter.Checked = false;
                if (this.checkBox45QSide.Checked)
                    this.checkBox45QSide.Checked = false;
                if (this.checkBoxDPM45NW.Checked)
                    this.checkBoxDPM45NW.Checked = false;
                if (this.checkBoxDPM45N.Checked)
                    this.checkBoxDPM45N.Checked = false;
                // Example: an old mask of E45|N45|S45|W45 becomes W45 alone, and the refresh
                // clears the 45QSide box and ticks this one.
                ldp = LightSourceMLVCubeLEDPosition.LED_45_W;
            }
            else
            {
                //remove flag
                evaldp = ldp & ~(LightSourceMLVCubeLEDPosition.LED_45_W);
                if (evaldp != LightSourceMLVCubeLEDPosition.LED_0)
                    ldp = evaldp;
            }

            string newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, ledset);
            SetXMLLightConfigureToView(this._configureXML, newString);
            this._startUp = false;
        }

        /// <summary>
        /// Preset with W45 and N45; same steps as the other presets.
        /// </summary>
        private void checkBoxDPM45NW_CheckedChanged(object sender, EventArgs e)
        {
            if (this._startUp)
                return;

            this._startUp = true;
            string actualSetting = this._actualLightSetting;

            SetLightConfigureToXML(ref this._configureXML, actualSetting);
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            LightSourceMLVCubeLEDPosition evaldp = LightSourceMLVCubeLEDPosition.LED_0;
            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(actualSetting);
            if (this.checkBoxDPM45NW.Checked)
            {
                if (this.checkQuadCenter.Checked)
                    this.checkQuadCenter.Checked = false;
                if (this.checkBox45QSide.Checked)
                    this.checkBox45QSide.Checked = false;
                if (this.checkBoxDPM45W.Checked)
                    this.checkBoxDPM45W.Checked = false;
                if (this.checkBoxDPM45N.Checked)
                    this.checkBoxDPM45N.Checked = false;
                // W45|N45 is the two-LED preset; unchecking it from exactly that mask keeps the
                // mask, because clearing both bits leaves LED_0.
                ldp = LightSourceMLVCubeLEDPosition.LED_45_W | LightSourceMLVCubeLEDPosition.LED_45_N;
            }
            else
            {
                //remove flag
                evaldp = ldp & ~(LightSourceMLVCubeLEDPosition.LED_45_W | LightSourceMLVCubeLEDPosition.LED_45_N);
                if (evaldp != LightSourceMLVCubeLEDPosition.LED_0)
                    ldp = evaldp;
            }

            string newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, ledset);
            SetXMLLightConfigureToView(this._configureXML, newString);
            this._startUp = false;
        }

        /// <summary>
        /// Preset with N45 alone; same steps as the other presets.
        /// </summary>
        private void checkBoxDPM45N_CheckedChanged(object sender, EventArgs e)
        {
            if (this._startUp)
                return;

            this._startUp = true;
            string actualSetting = this._actualLightSetting;

            SetLightConfigureToXML(ref this._configureXML, actualSetting);
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            LightSourceMLVCubeLEDPosition evaldp = LightSourceMLVCubeLEDPosition.LED_0;
            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(actualSetting);
            if (this.checkBoxDPM45N.Checked)
            {
                if (this.checkQuadCenter.Checked)
                    this.checkQuadCenter.Checked = false;
                if (this.checkBox45QSide.Checked)
                    this.checkBox45QSide.Checked = false;
                if (this.checkBoxDPM45W.Checked)
                    this.checkBoxDPM45W.Checked = false;
                if (this.checkBoxDPM45NW.Checked)
                    this.checkBoxDPM45NW.Checked = false;
                ldp = LightSourceMLVCubeLEDPosition.LED_45_N;
            }
            else
            {
                //remove flag
                evaldp = ldp & ~(LightSourceMLVCubeLEDPosition.LED_45_N);
                // Because the refresh ticks this box only for mask N45, clearing it normally gives
                // LED_0 here and the mask is kept.
                if (evaldp != LightSourceMLVCubeLEDPosition.LED_0)
                    ldp = evaldp;
            }

            string newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, ledset);
            SetXMLLightConfigureToView(this._configureXML, newString);
            this._startUp = false;
        }

        /// <summary>
        /// Calibration replaces the fixed duration, so the duration is editable only while this box
        /// is clear. This handler is not guarded by _startUp, so it also follows the refresh's
        /// changes.
        /// </summary>
        private void checkCustomUseCalibration_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownDurationCustomer.Enabled = !this.checkCustomUseCalibration.Checked;
        }

        /// <summary>
        /// Loads one setting into the view: the combo index from its LED set, the panel values from
        /// its LIGHTSET, the preset ticks and LED colours from its mask, then the description. It
        /// writes nothing to the document.
        /// </summary>
        private void SetXMLLightConfigureToView(XmlDocument xmlDoc, string selectedLight)
        {
            // Raising _startUp for the whole refresh makes the CheckedChanged and
            // SelectedValueChanged handlers return early, so the Checked and SelectedIndex changes
            // made below are not taken as user edits. It is cleared only at the end of this
            // method.
            this._startUp = true;

            // With no matching DEVICE, ndDevice is null and the LIGHTSET lookup throws before
            // _actualLightSetting changes.
            XmlNode ndConfig = xmlDoc.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");
            string device = ndConfig.Attributes["ACTIVE"].Value;
            XmlNode ndDevice = ndConfig.SelectSingleNode("DEVICE[@NAME=\"" + device + "\"]");
            // ndLight is null when the device has no LIGHTSET for this source yet. Every attribute
            // read below then falls to its default: diffusor -1, elevations 0, duration 580,
            // automatic exposure on.
            XmlNode ndLight = ndDevice.SelectSingleNode("LIGHTSET[@SOURCE=\"" + selectedLight + "\"]");

            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(selectedLight);
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(selectedLight);

            // ledset 0 is red and anything else white, matching the red-then-white item order
            // built in the ConfigureXML setter.
            if (ledset == 0)
                this.comboLight.SelectedIndex = 0;
            else
                this.comboLight.SelectedIndex = 1;

            // The diffusor type and elevations feed only the description text and, for customers,
            // the preset labels.
            int diffusorType = -1;
            try { diffusorType = int.Parse(ndLight.Attributes["DIFFUSORTYPE"].Value); }
            catch { }
            
            int elevation45 = 0;
            try { elevation45 = int.Parse(ndLight.Attributes["ELEVATION45"].Value); }
            catch { }

            int elevation10 = 0;
            try { elevation10 = int.Parse(ndLight.Attributes["ELEVATION10"].Value); }
            catch { }

            if (this._isDeveloper)
            {
                // NumericUpDown accepts only 0..1000. An out-of-range DURATION throws like a
                // missing or non-numeric one and falls back to 580, the designer default.
                try { this.numericUpDownDuration.Value = (int)int.Parse(ndLight.Attributes["DURATION"].Value); }
                catch (Exception) { this.numericUpDownDuration.Value = 580; }

                // Calibration is offered only for sources listed by a CALIBDATES SOURCE attribute
                // of the active device; otherwise it is forced off and the duration stays
                // editable. While calibration is on, the duration is disabled.
                if (this._calibratableLights.Contains(selectedLight))
                {
                    this.checkBoxUseCalibration.Enabled = true;
                    bool useCalibration = false;
                    try { useCalibration = int.Parse(ndLight.Attributes["USECALIB"].Value) > 0; }
                    catch (Exception) { }
                    // Setting Checked raises checkBoxUseCalibration_CheckedChanged, which is not
                    // guarded and sets the duration's Enabled; the next line sets the same value
                    // directly.
                    this.checkBoxUseCalibration.Checked = useCalibration;
                    this.numericUpDownDuration.Enabled = !useCalibration;
                }
                else
                {
                    this.checkBoxUseCalibration.Enabled = false;
                    this.checkBoxUseCalibration.Checked = false;
                    this.numericUpDownDuration.Enabled = true;
                }

            }
            else
            {
                // Relabels the presets with the configured elevation. Example: ELEVATION45 = 30
                // turns "45° N (DPM)" into "30° N (DPM)". Later calls find no "45" and leave the
                // text alone unless the new value itself contains "45".
                if (elevation45 > 0)
                {
                    this.checkBox45QSide.Text = this.checkBox45QSide.Text.Replace("45", elevation45.ToString());
                    this.checkBoxDPM45N.Text = this.checkBoxDPM45N.Text.Replace("45", elevation45.ToString());
                    this.checkBoxDPM45W.Text = this.checkBoxDPM45W.Text.Replace("45", elevation45.ToString());
                    this.checkBoxDPM45NW.Text = this.checkBoxDPM45NW.Text.Replace("45", elevation45.ToString());
                }

                // Same 0..1000 range and 580 fallback as the developer duration above.
                try { this.numericUpDownDurationCustomer.Value = (int)int.Parse(ndLight.Attributes["DURATION"].Value); }
                catch (Exception) { this.numericUpDownDurationCustomer.Value = 580; }

                if (this._calibratableLights.Contains(selectedLight))
                {
                    this.checkCustomUseCalibration.Enabled = true;
                    bool useCalibration = false;
                    try { useCalibration = int.Parse(ndLight.Attributes["USECALIB"].Value) > 0; }
                    catch (Exception) { }
                    this.checkCustomUseCalibration.Checked = useCalibration;
                    this.numericUpDownDurationCustomer.Enabled = !useCalibration;
                }
                else
                {
                    this.checkCustomUseCalibration.Enabled = false;
                    this.checkCustomUseCalibration.Checked = false;
                    this.numericUpDownDurationCustomer.Enabled = true;
                }
            }

            // A missing DPMLEDCONTROL means automatic exposure is on. The developer and customer
            // boxes both mirror this one attribute.
            bool dpmAutomatic = true;
            // Any value above 0 means on; 0 or a negative number turns automatic exposure off.
            try { dpmAutomatic = int.Parse(ndLight.Attributes["DPMLEDCONTROL"].Value) > 0; }
            catch { }
            this.checkDPMAutomatic.Checked = dpmAutomatic;
            this.checkCustomDPMAutomatic.Checked = dpmAutomatic;

            if (!this._isDeveloper)
            {
                // Only these exact masks tick a preset, and every other preset is cleared; any
                // other mask, such as one a developer built LED by LED, ticks none here.
                this.checkQuadCenter.Checked = ldp == LightSourceMLVCubeLEDPosition.LED_90_Q;
                // Example: mask E45|N45|S45|W45 ticks only this box, while W45|N45 ticks DPM45NW
                // and neither single-LED box.
                this.checkBox45QSide.Checked = ldp == (LightSourceMLVCubeLEDPosition.LED_45_E | LightSourceMLVCubeLEDPosition.LED_45_N
                    | LightSourceMLVCubeLEDPosition.LED_45_S | LightSourceMLVCubeLEDPosition.LED_45_W);
                this.checkBoxDPM45W.Checked = ldp == (LightSourceMLVCubeLEDPosition.LED_45_W);
                this.checkBoxDPM45N.Checked = ldp == (LightSourceMLVCubeLEDPosition.LED_45_N);
                this.checkBoxDPM45NW.Checked = ldp == (LightSourceMLVCubeLEDPosition.LED_45_W | LightSourceMLVCubeLEDPosition.LED_45_N);
            }

            // All seventeen labels in panelLight carry long tags after the constructor, so each is
            // coloured, the hidden 10° labels included.
            foreach (Control ctr in this.panelLight.Controls)
            {
                Label curLabel = null;
                LightSourceMLVCubeLEDPosition tagPos = LightSourceMLVCubeLEDPosition.LED_0;
                if (ctr is Label)
                {
                    curLabel = ctr as Label;
                    if (curLabel.Tag is long)
                    {
                        tagPos = (LightSourceMLVCubeLEDPosition)curLabel.Tag;
                        // A label is lit when its flag shares any bit with the mask. Example: mask
                        // E45|N45 with ledset 1 paints lbE45 and lbN45 white and every other label
                        // gray.
                        if ((ldp & tagPos) != LightSourceMLVCubeLEDPosition.LED_0)
                        {
                            if (ledset == 0)
                            {
                                curLabel.BackColor = Color.Red;
                            }
                            else
                            {
                                curLabel.BackColor = Color.White;
                            }
                        }
                        else
                            curLabel.BackColor = Color.Gray;
                    }
                }
            }
            // Repaints the grid after its label colours have changed.
            this.panelLight.Invalidate();

            // When no enum name matches ldp, Enum.ToString returns digits, which parse as a long
            // and mark the mask as unknown. A name or list of names makes long.Parse throw, and
            // the catch shows the descriptive text.
            string maskchange = ldp.ToString();
            try
            {
                long val = long.Parse(maskchange);
                labelClickMaskColor.ForeColor = Color.Red;
                labelClickMaskColor.Text = "Unknown combination";
            }
            catch
            {
                labelClickMaskColor.ForeColor = Color.Blue;
                labelClickMaskColor.Text = LightSourceMLVCubeStandardLights.Text(ldp, ledset, this._redlighttype, this._whitelighttype, diffusorType, elevation45, elevation10);
            }

            // Every handler treats _actualLightSetting as the current setting, so it changes only
            // once the view shows it. If an exception escapes earlier, the previous setting stays
            // and _startUp stays raised.
            this._actualLightSetting = selectedLight;
            this._startUp = false;
        }

        /// <summary>
        /// Writes the visible panel's values into the LIGHTSET whose SOURCE equals selectedLight,
        /// adding that element first if it is missing; the getter and each edit call it before the
        /// setting changes.
        /// </summary>
        private void SetLightConfigureToXML(ref XmlDocument xmlDoc, string selectedLight)
        {
            XmlNode ndConfig = xmlDoc.DocumentElement.SelectSingleNode("CONFIGDEVICE/DEVICES");
            string device = ndConfig.Attributes["ACTIVE"].Value;
            XmlNode ndDevice = ndConfig.SelectSingleNode("DEVICE[@NAME=\"" + device + "\"]");
            XmlNode ndLight = ndDevice.SelectSingleNode("LIGHTSET[@SOURCE=\"" + selectedLight + "\"]");
            // A setting without a LIGHTSET gets one here, so each setting the user leaves is
            // stored in the document.
            if (ndLight == null)
            {
                ndLight = xmlDoc.CreateElement("LIGHTSET");
                SettingFile.AddNode(xmlDoc, ndDevice, ndLight);
            }

            if (ndLight != null)
            {
                // Setting SOURCE makes a newly added element findable by the lookup above next
                // time; on an existing element it writes the same value again.
                SettingFile.EditAttribute(xmlDoc, ndLight, "SOURCE", selectedLight);

                LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(selectedLight);
                int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(selectedLight);
                // These stored values are read only to build the default NAME below.
                int diffusorType = -1;
                try { diffusorType = int.Parse(ndLight.Attributes["DIFFUSORTYPE"].Value); }
                catch { }

                int elevation45 = 0;
                try { elevation45 = int.Parse(ndLight.Attributes["ELEVATION45"].Value); }
                catch { }

                int elevation10 = 0;
                try { elevation10 = int.Parse(ndLight.Attributes["ELEVATION10"].Value); }
                catch { }

                string text = LightSourceMLVCubeStandardLights.Text(ldp, ledset, this._redlighttype, this._whitelighttype, diffusorType, elevation45, elevation10);

                // NAME is written only when the LIGHTSET has none, so an existing name is never
                // replaced by generated text.
                if (ndLight.Attributes["NAME"] == null)
                {
                    //Remove grade symbol if present
                    text = text.Replace(ResultNode.GradeSymbol, "");
                    SettingFile.EditAttribute(xmlDoc, ndLight, "NAME", text);
                }

                // The values come from whichever panel is visible for this user; the hidden
                // panel's values are not saved.
                if (this._isDeveloper)
                {
                    // Calibration and automatic exposure are stored as "1" or "0", which the
                    // refresh reads back with its > 0 test.
                    SettingFile.EditAttribute(xmlDoc, ndLight, "USECALIB", this.checkBoxUseCalibration.Checked ? "1" : "0");
                    // Example: a duration of 580 is written as "580", which the refresh parses
                    // back with int.Parse.
                    SettingFile.EditAttribute(xmlDoc, ndLight, "DURATION", this.numericUpDownDuration.Value.ToString());
                    SettingFile.EditAttribute(xmlDoc, ndLight, "DPMLEDCONTROL", this.checkDPMAutomatic.Checked ? "1" : "0");
                }
                else
                {
                    SettingFile.EditAttribute(xmlDoc, ndLight, "USECALIB", this.checkCustomUseCalibration.Checked ? "1" : "0");
                    SettingFile.EditAttribute(xmlDoc, ndLight, "DURATION", this.numericUpDownDurationCustomer.Value.ToString());
                    SettingFile.EditAttribute(xmlDoc, ndLight, "DPMLEDCONTROL", this.checkCustomDPMAutomatic.Checked ? "1" : "0");
                }
            }
        }

        /// <summary>
        /// Moves the right-hand column when the screen DPI differs from the scale last applied; any
        /// failure, such as no graphics context, is swallowed and the designer layout stays.
        /// </summary>
        private void LightSourceControlMLVCube_Load(object sender, EventArgs e)
        {
            float dpi = 96;
            float scale = 1;
            try
            {
                Graphics grf = this.CreateGraphics();
                dpi = grf.DpiX;
                scale = dpi / 96;
                // _dpiXFactor starts at 1, so nothing moves at 96 DPI. Example: 144 DPI gives 1.5,
                // and the right-hand column is placed again beside the font-scaled panelLight.
                if (this._dpiXFactor != scale)
                {
                    // Layout is suspended on the control and all three panels so the moves and
                    // resizes below are applied together by the ResumeLayout calls.
                    this.SuspendLayout();
                    this.panelLight.SuspendLayout();
                    this.panelUserConf.SuspendLayout();
                    this.panelInternConfig.SuspendLayout();
                    // Recorded before the layout changes, so a later Load at the same DPI skips
                    // the move.
                    this._dpiXFactor = scale;
                    this._dpiYFactor = grf.DpiY / 96;

                    // The right-hand column starts 3 px right of panelLight. Example: 3 + 216 + 3
                    // = 222; a control width of 440 then gives each right-hand panel 440 - 222 -
                    // 20 = 198.
                    int xStart = this.panelLight.Left + this.panelLight.Width + 3;
                    this.labelLightColor.Left = xStart;
                    this.panelInternConfig.Left = xStart;
                    this.panelUserConf.Left = xStart;
                    this.comboLight.Left = xStart;

                    int tmpWidth = this.Width - this.panelUserConf.Location.X - 20;
                    this.labelLightColor.Width = tmpWidth;
                    this.panelInternConfig.Width = tmpWidth;
                    this.panelUserConf.Width = tmpWidth;

                    this.panelLight.ResumeLayout(true);
                    this.panelUserConf.ResumeLayout(true);
                    this.panelInternConfig.ResumeLayout(true);
                    this.ResumeLayout(true);
                }
                grf.Dispose();
            }
            catch { }
        }

        private void labelClickFunction(Label selcetLabel)
        {
            // Only developers toggle single LEDs; customers change the mask through the preset
            // check boxes.
            if (!this._isDeveloper)
                return;

            // The outgoing setting's values are saved before the mask changes, as in the other
            // handlers.
            string actualSetting = this._actualLightSetting;
            SetLightConfigureToXML(ref this._configureXML, actualSetting);
            // Unboxing needs the boxed long set in the constructor.
            LightSourceMLVCubeLEDPosition tagPosition = (LightSourceMLVCubeLEDPosition)selcetLabel.Tag;
            LightSourceMLVCubeLEDPosition ldp = LightSourceMLVCubeStandardLights.ParseLEDPostion(actualSetting);
            int ledset = LightSourceMLVCubeStandardLights.ParseLEDSet(actualSetting);
            // The refresh paints unlit LEDs gray, so the back colour doubles as on/off state. A
            // click lights a gray LED and switches off a red or white one. Changing the colours in
            // the refresh changes this test.
            if (selcetLabel.BackColor == Color.Gray)
            {
                // Example: mask N45 and a click on gray lbW45 give N45|W45, and the refresh paints
                // lbW45 red or white.
                ldp = ldp | tagPosition;
            }
            else
            {
                // Unlike the presets, this can clear the last lit LED and leave the mask at LED_0.
                ldp = ldp & ~tagPosition;
            }
            
            // ledset comes from the old setting, so the colour is kept.
            string newString = LightSourceMLVCubeStandardLights.ToConfigString(ldp, ledset);
            SetXMLLightConfigureToView(this._configureXML, newString);
            return;
        }

        /// <summary>
        /// Each click handler passes its own label, so that label's Tag selects the LED position
        /// that is toggled.
        /// </summary>
        private void lb90Q_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lb90Q);
        }

        private void lbNW45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbNW45);
        }

        private void lbN45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbN45);
        }

        private void lbNE45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbNE45);
        }

        private void lbW45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbW45);
        }

        private void lbE45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbE45);
        }

        private void lbSW45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbSW45);
        }

        private void lbS45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbS45);
        }

        private void lbSE45_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbSE45);
        }

        private void lbNW10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbNW10);
        }

        private void lbN10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbN10);
        }

        private void lbNE10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbNE10);
        }

        private void lbE10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbE10);
        }

        private void lbSE10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbSE10);
        }

        private void lbS10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbS10);
        }

        private void lbSW10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbSW10);
        }

        private void lbW10_Click(object sender, EventArgs e)
        {
            labelClickFunction(this.lbW10);
        }

        /// <summary>
        /// Developer counterpart of checkCustomUseCalibration_CheckedChanged; it is also unguarded,
        /// so it follows the refresh's changes as well.
        /// </summary>
        private void checkBoxUseCalibration_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownDuration.Enabled = !this.checkBoxUseCalibration.Checked;
        }

    }
}
