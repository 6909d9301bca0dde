/*
 * Configuration panel for EAN/UPC codes, adding an add-on checkbox, an expand-to-12-digit checkbox
 * and a Z-module size class chosen from three radios, each shown next to its range label. The
 * IsAddOn, CodeExpand and RetailSize properties turn control state into settings values and back.
 * Reload runs the base reload first, then translates captions, fixes the add-on checkbox state
 * and, when a configuration node exists, picks between the norm and the old configuration panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Localization;

using Verifier.SymbolResult;

namespace Verifier.Device
{
  /// <summary>
  /// Constains extra controls for Symbology Configuring for EAN/UPC
  /// </summary>
  internal class ConfigSymbologyEANUPCControl : ConfigSymbologyDefaultCodeControl
  {
    /// <summary>
    /// Constant for text is Control is not supported
    /// </summary>
    public static string NotSupported = "NotSupported";

    /// <summary>
    /// Value for Flag Add On
    /// </summary>
    [Browsable(true)]
    [Description("Value for Flag Add On")]
    [Category("Value")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(AddOnType.None)]
    public AddOnType IsAddOn
    {
      // After Reload the add-on box is checked and disabled, so this reports Decoding unless code
      // clears the box later.
      get
      {
        if (checkAddOn.Checked) return AddOnType.Decoding;
        else return AddOnType.None;
      }
      // Assignments are ignored; the reported value comes only from the checkbox.
      set
      {
      }
    }

    /// <summary>
    /// Value for Flag Code Expand
    /// </summary>
    [Browsable(true)]
    [Description("Value for Flag Code Expand")]
    [Category("Value")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(0)]
    public int CodeExpand
    {
      get
      {
        // Any checked state maps to 1 and unchecked to 0, e.g. setting 5 checks the box and the
        // getter then returns 1.
        if (checkBoxExpandTo12digit.Checked) return 1;
        else return 0;
      }
      set
      {
        // Any nonzero value checks the box, and only zero clears it.
        this.checkBoxExpandTo12digit.Checked = value == 0 ? false : true;
        try
        {
          // The checkbox is only ever made visible here, never hidden; any exception from the
          // version check is swallowed and visibility stays as it was, hidden by the designer
          // setting.
          if (ConfigSymbologiesDialog.VerifierVersion >= new Version("1.0.11.6"))
          {
            this.checkBoxExpandTo12digit.Visible = true;
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Constant for size of ZModule
    /// </summary>
    [Browsable(true)]
    [Description("Constant for size of ZModule")]
    [Category("Value")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public RetailSizeType RetailSize
    {
      get
      {
        // With no radio checked, the final branch reports OnDemand.
        if (radioRetail.Checked) return RetailSizeType.Retail;
        else if (radioRetailGD.Checked) return RetailSizeType.RetailGD;
        else return RetailSizeType.OnDemand;
      }
      set
      {
        // One radio is checked for a known value; an unknown value unchecks all three and then
        // reads back as OnDemand.
        radioRetail.Checked = value == RetailSizeType.Retail;
        radioRetailGD.Checked = value == RetailSizeType.RetailGD;
        radioOnDemand.Checked = value == RetailSizeType.OnDemand;
      }
    }

    public ConfigSymbologyEANUPCControl()
      : base()
    {
      InitializeComponent();

    }

    private void checkAddOn_CheckedChanged(object sender, EventArgs e)
    {
      // Add-on changes reach the hosting dialog only when it is a ConfigSymbologiesDialog.
      if (this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog)
      {
        (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
      }
    }

    public override void Synchronize(ConfigSymbologyControl control)
    {
      base.Synchronize(control);
    }
    #region Overwrite

    public override void Reload()
    {
      // The base reload runs before the captions and add-on state below are set.
      base.Reload();
      this.checkAddOn.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.checkAddOn", @"Use Add On");
      // The add-on box is hidden only for Code_MiniQR, yet it is still forced checked and
      // disabled, so IsAddOn reports Decoding either way.
      this.checkAddOn.Visible = _codeType != Symbologies.Code_MiniQR;
      this.checkAddOn.Checked = true;
      this.checkAddOn.Enabled = false;

      this.checkBoxExpandTo12digit.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.checkBoxExpandTo12digit", @"Expand to 12 digit");
      this.tabPageModulesize.Text = Localizator.Translate(@"SymbolResult.Text.ZModule", @"Z-Module");
      this.groupSize.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize", @"Size of Z-Module");
      this.radioRetail.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize.radioRetail", @"Retail");
      this.radioRetailGD.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize.radioRetailGD", @"Retail GD");
      this.radioOnDemand.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize.radioOnDemand", @"On Demand");
      // Range labels are translated like captions, so their text depends on the localization
      // entries.
      this.labelRetail.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize.labelRetail", @"264 (80%) - 660 (200%)");
      this.labelRetailGD.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize.labelRetailGD", @"495 (150%) - 660 (200%)");
      this.labelOnDemand.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyEANUPCControl.groupSize.labelOnDemand", @"248 (75%) - 660 (200%)");

      // Without a configuration node the module-size, quiet-zone and ratio areas are hidden and no
      // panel is placed.
      if (_configNode == null)
      {
        this.IsModuleSizeVisible = false;
        this.IsQuietzoneVisible = false;
        this.IsRatioVisible = false;
        return;
      }

      if (!_isParameterIndividuell)
      {
        // A GS1 table shows the norm panel; otherwise the old panel with the retail size group is
        // shown, both at (5, 5).
        if (_isGS1Table)
        {
          this.panelNormConfig.Visible = true;
          this.panelNormConfig.Top = 5;
          this.panelNormConfig.Left = 5;
        }
        else
        {
          this.panelOldConfigure.Visible = true;
          this.panelOldConfigure.Top = 5;
          this.panelOldConfigure.Left = 5;
        }
      }
    }
    #endregion


    #region Build In
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Only the container created here is released; the inherited controls are left to the base
      // Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Designer-Code

    /// <summary>
    /// Checkbox to turn On/Off AddOn Function
    /// </summary>
    protected System.Windows.Forms.CheckBox checkBoxExpandTo12digit;

    //--------------------------------------------
    // control for element Add On
    //--------------------------------------------
    protected System.Windows.Forms.CheckBox checkAddOn;
    /// <summary>
    /// Holds the three size radios and their range labels, placed inside the old configuration
    /// panel.
    /// </summary>
    System.Windows.Forms.GroupBox groupSize;

    /// <summary>
    /// The three radios share one group, so checking one clears the others, which RetailSize relies
    /// on.
    /// </summary>
    System.Windows.Forms.RadioButton radioRetail;
    System.Windows.Forms.RadioButton radioOnDemand;
    System.Windows.Forms.RadioButton radioRetailGD;
    /// <summary>
    /// Each label sits to the right of the radio at the matching height and is anchored top-right
    /// so it follows a resize.
    /// </summary>
    System.Windows.Forms.Label labelRetail;
    System.Windows.Forms.Label labelOnDemand;
    System.Windows.Forms.Label labelRetailGD;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.checkBoxExpandTo12digit = new System.Windows.Forms.CheckBox();
      this.checkAddOn = new System.Windows.Forms.CheckBox();
      this.groupSize = new System.Windows.Forms.GroupBox();
      this.radioRetail = new System.Windows.Forms.RadioButton();
      this.radioOnDemand = new System.Windows.Forms.RadioButton();
      this.radioRetailGD = new System.Windows.Forms.RadioButton();
      this.labelRetail = new System.Windows.Forms.Label();
      this.labelOnDemand = new System.Windows.Forms.Label();
      this.labelRetailGD = new System.Windows.Forms.Label();
      this.tabControlAll.SuspendLayout();
      this.tabPageGeneral.SuspendLayout();
      this.tabPageModulesize.SuspendLayout();
      this.panelNormConfig.SuspendLayout();
      this.panelOldConfigure.SuspendLayout();
      this.groupSize.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControlAll
      // 
      this.tabControlAll.Size = new System.Drawing.Size(408, 665);
      // 
      // tabPageGeneral
      // 
      this.tabPageGeneral.Controls.Add(this.checkBoxExpandTo12digit);
      this.tabPageGeneral.Controls.Add(this.checkAddOn);
      this.tabPageGeneral.Size = new System.Drawing.Size(400, 636);
      this.tabPageGeneral.Text = "General Settings";
      this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.checkAddOn, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.checkBoxExpandTo12digit, 0);
      // 
      // tabPageModulesize
      // 
      this.tabPageModulesize.Size = new System.Drawing.Size(400, 631);
      this.textBoxDiscribtion.Size = new System.Drawing.Size(335, 122);
      this.comboBoxSizeType.Size = new System.Drawing.Size(335, 24);
      // 
      // panelOldConfigure
      // 
      this.panelOldConfigure.Controls.Add(this.groupSize);
      this.panelOldConfigure.Size = new System.Drawing.Size(367, 246);
      this.labelNoProperties.Size = new System.Drawing.Size(616, 21);
      this.labelCaption.Size = new System.Drawing.Size(408, 24);
      // 
      // checkBoxExpandTo12digit
      // 
      this.checkBoxExpandTo12digit.Location = new System.Drawing.Point(6, 35);
      this.checkBoxExpandTo12digit.Name = "checkBoxExpandTo12digit";
      this.checkBoxExpandTo12digit.Size = new System.Drawing.Size(289, 21);
      this.checkBoxExpandTo12digit.TabIndex = 53;
      this.checkBoxExpandTo12digit.Text = "Expand to 12 digit";
      this.checkBoxExpandTo12digit.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.checkBoxExpandTo12digit.UseVisualStyleBackColor = true;
      this.checkBoxExpandTo12digit.Visible = false;
      // 
      // checkAddOn
      // 
      this.checkAddOn.Location = new System.Drawing.Point(6, 12);
      this.checkAddOn.Name = "checkAddOn";
      this.checkAddOn.Size = new System.Drawing.Size(289, 21);
      this.checkAddOn.TabIndex = 52;
      this.checkAddOn.Text = "Use Add On";
      this.checkAddOn.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.checkAddOn.UseVisualStyleBackColor = true;
      this.checkAddOn.Visible = false;
      // 
      // groupSize
      // 
      this.groupSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupSize.Controls.Add(this.radioRetail);
      this.groupSize.Controls.Add(this.radioOnDemand);
      this.groupSize.Controls.Add(this.radioRetailGD);
      this.groupSize.Controls.Add(this.labelRetail);
      this.groupSize.Controls.Add(this.labelOnDemand);
      this.groupSize.Controls.Add(this.labelRetailGD);
      this.groupSize.Location = new System.Drawing.Point(10, 10);
      this.groupSize.Name = "groupSize";
      this.groupSize.Size = new System.Drawing.Size(348, 128);
      this.groupSize.TabIndex = 3;
      this.groupSize.TabStop = false;
      this.groupSize.Text = "Size of Z-Module";
      // 
      // radioRetail
      // 
      this.radioRetail.AutoSize = true;
      this.radioRetail.Location = new System.Drawing.Point(6, 19);
      this.radioRetail.Name = "radioRetail";
      this.radioRetail.Size = new System.Drawing.Size(61, 20);
      this.radioRetail.TabIndex = 0;
      this.radioRetail.TabStop = true;
      this.radioRetail.Text = "Retail";
      this.radioRetail.UseVisualStyleBackColor = true;
      // 
      // radioOnDemand
      // 
      this.radioOnDemand.AutoSize = true;
      this.radioOnDemand.Location = new System.Drawing.Point(6, 65);
      this.radioOnDemand.Name = "radioOnDemand";
      this.radioOnDemand.Size = new System.Drawing.Size(98, 20);
      this.radioOnDemand.TabIndex = 2;
      this.radioOnDemand.TabStop = true;
      this.radioOnDemand.Text = "On Demand";
      this.radioOnDemand.UseVisualStyleBackColor = true;
      // 
      // radioRetailGD
      // 
      this.radioRetailGD.AutoSize = true;
      this.radioRetailGD.Location = new System.Drawing.Point(6, 42);
      this.radioRetailGD.Name = "radioRetailGD";
      this.radioRetailGD.Size = new System.Drawing.Size(84, 20);
      this.radioRetailGD.TabIndex = 1;
      this.radioRetailGD.TabStop = true;
      this.radioRetailGD.Text = "Retail GD";
      this.radioRetailGD.UseVisualStyleBackColor = true;
      // 
      // labelRetail
      // 
      this.labelRetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelRetail.AutoSize = true;
      this.labelRetail.Location = new System.Drawing.Point(179, 23);
      this.labelRetail.Name = "labelRetail";
      this.labelRetail.Size = new System.Drawing.Size(162, 16);
      this.labelRetail.TabIndex = 1;
      this.labelRetail.Text = "264 (80%) - 660 (200%) µm";
      // 
      // labelOnDemand
      // 
      this.labelOnDemand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelOnDemand.AutoSize = true;
      this.labelOnDemand.Location = new System.Drawing.Point(179, 69);
      this.labelOnDemand.Name = "labelOnDemand";
      this.labelOnDemand.Size = new System.Drawing.Size(162, 16);
      this.labelOnDemand.TabIndex = 5;
      this.labelOnDemand.Text = "248 (75%) - 660 (200%) µm";
      // 
      // labelRetailGD
      // 
      this.labelRetailGD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelRetailGD.AutoSize = true;
      this.labelRetailGD.Location = new System.Drawing.Point(179, 44);
      this.labelRetailGD.Name = "labelRetailGD";
      this.labelRetailGD.Size = new System.Drawing.Size(169, 16);
      this.labelRetailGD.TabIndex = 3;
      this.labelRetailGD.Text = "495 (150%) - 660 (200%) µm";
      // 
      // ConfigSymbologyEANUPCControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ConfigSymbologyEANUPCControl";
      this.tabControlAll.ResumeLayout(false);
      this.tabPageGeneral.ResumeLayout(false);
      this.tabPageModulesize.ResumeLayout(false);
      this.panelNormConfig.ResumeLayout(false);
      this.panelNormConfig.PerformLayout();
      this.panelOldConfigure.ResumeLayout(false);
      this.groupSize.ResumeLayout(false);
      this.groupSize.PerformLayout();
      this.ResumeLayout(false);

    }


    #endregion
    #endregion
  }
}
