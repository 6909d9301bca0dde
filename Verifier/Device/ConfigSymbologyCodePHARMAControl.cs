/*
 * Configuration panel for PHARMA codes, adding a size-detection choice and a read-direction choice
 * to the default symbology controls it inherits. SizeDetection and IsReverseReadDirection turn
 * radio-button state into settings values and back. Reload translates all captions, opens the
 * module-size tab and chooses the layout from the inherited _configNode and
 * _isParameterIndividuell state. The CheckedChanged handlers pass changes on to an owning
 * ConfigSymbologiesDialog through Synchronize.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Ixberel.IO.Localization;

using Verifier.SymbolResult;

namespace Verifier.Device
{
  internal class ConfigSymbologyCodePHARMAControl : ConfigSymbologyDefaultCodeControl
  {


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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupSize = new System.Windows.Forms.GroupBox();
      this.radioNormal = new System.Windows.Forms.RadioButton();
      this.radioAutomatic = new System.Windows.Forms.RadioButton();
      this.radioMini = new System.Windows.Forms.RadioButton();
      this.groupReadDirection = new System.Windows.Forms.GroupBox();
      this.radioReadLeftRight = new System.Windows.Forms.RadioButton();
      this.radioReadRightLeft = new System.Windows.Forms.RadioButton();
      this.tabControlAll.SuspendLayout();
      this.tabPageGeneral.SuspendLayout();
      this.tabPageModulesize.SuspendLayout();
      this.panelNormConfig.SuspendLayout();
      this.panelOldConfigure.SuspendLayout();
      this.groupSize.SuspendLayout();
      this.groupReadDirection.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabPageGeneral
      // 
      this.tabPageGeneral.Controls.Add(this.groupReadDirection);
      this.tabPageGeneral.Text = "General Settings";
      this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.groupReadDirection, 0);
      // 
      // panelOldConfigure
      // 
      this.panelOldConfigure.Controls.Add(this.groupSize);
      // 
      // labelNoProperties
      // 
      this.labelNoProperties.Visible = false;
      // 
      // groupSize
      // 
      this.groupSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupSize.Controls.Add(this.radioNormal);
      this.groupSize.Controls.Add(this.radioAutomatic);
      this.groupSize.Controls.Add(this.radioMini);
      this.groupSize.Location = new System.Drawing.Point(3, 3);
      this.groupSize.Name = "groupSize";
      this.groupSize.Size = new System.Drawing.Size(344, 98);
      this.groupSize.TabIndex = 3;
      this.groupSize.TabStop = false;
      this.groupSize.Text = "Size detection";
      // 
      // radioNormal
      // 
      this.radioNormal.AutoSize = true;
      this.radioNormal.Location = new System.Drawing.Point(13, 19);
      this.radioNormal.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.radioNormal.Name = "radioNormal";
      this.radioNormal.Size = new System.Drawing.Size(123, 20);
      this.radioNormal.TabIndex = 0;
      this.radioNormal.TabStop = true;
      this.radioNormal.Text = "Pharma (0,5mm)";
      this.radioNormal.UseVisualStyleBackColor = true;
      // 
      // radioAutomatic
      // 
      this.radioAutomatic.AutoSize = true;
      this.radioAutomatic.Location = new System.Drawing.Point(13, 65);
      this.radioAutomatic.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.radioAutomatic.Name = "radioAutomatic";
      this.radioAutomatic.Size = new System.Drawing.Size(170, 20);
      this.radioAutomatic.TabIndex = 2;
      this.radioAutomatic.TabStop = true;
      this.radioAutomatic.Text = "Automatic size detection";
      this.radioAutomatic.UseVisualStyleBackColor = true;
      // 
      // radioMini
      // 
      this.radioMini.AutoSize = true;
      this.radioMini.Location = new System.Drawing.Point(13, 42);
      this.radioMini.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.radioMini.Name = "radioMini";
      this.radioMini.Size = new System.Drawing.Size(160, 20);
      this.radioMini.TabIndex = 1;
      this.radioMini.TabStop = true;
      this.radioMini.Text = "Pharma Mini (0,35 mm)";
      this.radioMini.UseVisualStyleBackColor = true;
      // 
      // groupReadDirection
      // 
      this.groupReadDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupReadDirection.Controls.Add(this.radioReadLeftRight);
      this.groupReadDirection.Controls.Add(this.radioReadRightLeft);
      this.groupReadDirection.Location = new System.Drawing.Point(6, 15);
      this.groupReadDirection.Name = "groupReadDirection";
      this.groupReadDirection.Size = new System.Drawing.Size(390, 85);
      this.groupReadDirection.TabIndex = 52;
      this.groupReadDirection.TabStop = false;
      this.groupReadDirection.Text = "Read direction";
      // 
      // radioReadLeftRight
      // 
      this.radioReadLeftRight.AutoSize = true;
      this.radioReadLeftRight.Location = new System.Drawing.Point(7, 23);
      this.radioReadLeftRight.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.radioReadLeftRight.Name = "radioReadLeftRight";
      this.radioReadLeftRight.Size = new System.Drawing.Size(155, 20);
      this.radioReadLeftRight.TabIndex = 0;
      this.radioReadLeftRight.TabStop = true;
      this.radioReadLeftRight.Text = "standard ( left to right )";
      this.radioReadLeftRight.UseVisualStyleBackColor = true;
      // 
      // radioReadRightLeft
      // 
      this.radioReadRightLeft.AutoSize = true;
      this.radioReadRightLeft.Location = new System.Drawing.Point(7, 49);
      this.radioReadRightLeft.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.radioReadRightLeft.Name = "radioReadRightLeft";
      this.radioReadRightLeft.Size = new System.Drawing.Size(148, 20);
      this.radioReadRightLeft.TabIndex = 1;
      this.radioReadRightLeft.TabStop = true;
      this.radioReadRightLeft.Text = "reverse ( right to left )";
      this.radioReadRightLeft.UseVisualStyleBackColor = true;
      // 
      // ConfigSymbologyCodePHARMAControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ConfigSymbologyCodePHARMAControl";
      this.tabControlAll.ResumeLayout(false);
      this.tabPageGeneral.ResumeLayout(false);
      this.tabPageModulesize.ResumeLayout(false);
      this.panelNormConfig.ResumeLayout(false);
      this.panelNormConfig.PerformLayout();
      this.panelOldConfigure.ResumeLayout(false);
      this.groupSize.ResumeLayout(false);
      this.groupSize.PerformLayout();
      this.groupReadDirection.ResumeLayout(false);
      this.groupReadDirection.PerformLayout();
      this.ResumeLayout(false);

    }


    #endregion
    /// <summary>
    /// Holds the three size radios; its Enabled flag doubles as the stored Disabled state for
    /// SizeDetection.
    /// </summary>
    System.Windows.Forms.GroupBox groupSize;
    System.Windows.Forms.RadioButton radioNormal;
    System.Windows.Forms.RadioButton radioAutomatic;
    System.Windows.Forms.RadioButton radioMini;

    #region read direction
    /// <summary>
    /// The two direction radios share this box, so checking one unchecks the other.
    /// </summary>
    private System.Windows.Forms.GroupBox groupReadDirection;
    private System.Windows.Forms.RadioButton radioReadLeftRight;
    private System.Windows.Forms.RadioButton radioReadRightLeft;
    #endregion
    #endregion


    /// <summary>
    /// Indicating which kind of size detection is used
    /// </summary>
    [Browsable(true)]
    [Description("Indicating which kind of size detection is used")]
    [Category("Value")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public PharmaSize SizeDetection
    {
      get
      {
        // The disabled check comes first, so a disabled group reports Disabled whichever radio is
        // still checked.
        if (!this.groupSize.Enabled)
          return PharmaSize.Disabled;
        // When no radio is checked, the final branch reports Normal.
        if (radioAutomatic.Checked)
          return PharmaSize.Automatic;
        else if (radioMini.Checked)
          return PharmaSize.Mini;
        else
          return PharmaSize.Normal;
      }
      set
      {
        // NotConfigured only disables the group and leaves the radios as they are. Any other
        // value enables the group again.
        if (value == PharmaSize.Disabled)
        {
          // The radios keep their state, so a later non-Disabled value can re-enable the group and
          // restore a choice.
          this.groupSize.Enabled = false;
          return;
        }

        this.groupSize.Enabled = true;
        // Exactly one radio ends up checked for Normal, Mini or Automatic; a value matching none
        // of them unchecks all three, and the getter then reads Normal.
        this.radioNormal.Checked = value == PharmaSize.Normal;
        this.radioMini.Checked = value == PharmaSize.Mini;
        this.radioAutomatic.Checked = value == PharmaSize.Automatic;
      }
    }


    /// <summary>
    /// Indicating if reverse read-direction to decode is used or not
    /// </summary>
    [Browsable(true)]
    [Description("Indicating if reverse read-direction to decode is used or not")]
    [Category("Value")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public bool IsReverseReadDirection
    {
      get
      {
        // Only the right-to-left radio is read, so the direction counts as standard when neither
        // radio is checked.
        return radioReadRightLeft.Checked;
      }
      set
      {
        // Only the wanted radio is set to checked, and the shared group box clears the other one;
        // an option already checked is left alone.
        if (!value && !radioReadLeftRight.Checked) radioReadLeftRight.Checked = true;
        if (value && !radioReadRightLeft.Checked) radioReadRightLeft.Checked = true;
      }
    }

    public ConfigSymbologyCodePHARMAControl()
      : base()
    {
      // InitializeComponent adds controls to inherited tab pages and panels, so those must already
      // exist when it runs after the base constructor.
      InitializeComponent();

    }

    private void radioSizeDetection_CheckedChanged(object sender, EventArgs e)
    {
      // The dialog is only notified when this control sits on a ConfigSymbologiesDialog; elsewhere
      // the change stays local.
      if (this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog)
      {
        (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
      }
    }

    private void radioReadDirection_CheckedChanged(object sender, EventArgs e)
    {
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
      // The flag is set before the base reload runs, so it is already in place during that call.
      _hasModuleSizeNormConfigure = true;
      base.Reload();
      this.groupSize.Text = Localizator.Translate(@"SymbolResult.Text.ZModule", @"Z-Module");
      this.radioNormal.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePHARMAControl.groupSize.radioNormal", @"Pharma (0.5 mm)");
      this.radioMini.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePHARMAControl.groupSize.radioMini", @"Pharma Mini (0.35 mm)");
      this.radioAutomatic.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePHARMAControl.groupSize.radioAutomatic", @"Automatic size detection");
      this.groupReadDirection.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePHARMAControl.groupReadDirection", @"Read direction");
      this.radioReadLeftRight.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePHARMAControl.groupReadDirection.radioReadLeftRight", @"Standard (left to right)");
      this.radioReadRightLeft.Text = Localizator.Translate(@"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodePHARMAControl.groupReadDirection.radioReadRightLeft", @"Reverse (right to left)");
      // The tab copies the plain Z-Module caption now; a later caption change in the
      // individual-parameter branch is not copied to the tab.
      this.tabPageModulesize.Text = groupSize.Text;
      this.tabControlAll.SelectedTab = this.tabPageModulesize;
      // Without a configuration node the module-size, quiet-zone and ratio areas are hidden and
      // the layout steps below are skipped.
      if (_configNode == null)
      {
        this.IsModuleSizeVisible = false;
        this.IsQuietzoneVisible = false;
        this.IsRatioVisible = false;
        return;
      }

      if (!_isParameterIndividuell)
      {
        // The old configuration panel, which holds the size group, is pinned to the top-left
        // corner at (5, 5).
        this.panelOldConfigure.Visible = true;
        this.panelOldConfigure.Top = 5;
        this.panelOldConfigure.Left = 5;
      }
      else
      {
        // With individual parameters the group caption is replaced by the specification variant.
        this.groupSize.Text = Localizator.Translate(@"SymbolResult.Text.NormZModule", @"Z-Module according to specification");
      }
    }
    #endregion
  }
}
