/*
 * Provides the DotCode settings panel, which adds a structure-type group with only None and ANSIMH
 * to the General tab of the default symbology control. StructureID maps the radio buttons to a
 * StructureIDType. Load translates captions. Reload hides size-related settings according to the
 * config node after the base reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Localization;

namespace Verifier.Device
{
  class ConfigSymbologyDotCodeControl : Verifier.Device.ConfigSymbologyDefaultCodeControl
  {
    #region Designer

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupStructureType;
    private System.Windows.Forms.RadioButton radioButtonANSIMH;
    private System.Windows.Forms.RadioButton radioNone;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.groupStructureType = new System.Windows.Forms.GroupBox();
      this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
      this.radioNone = new System.Windows.Forms.RadioButton();
      this.tabControlAll.SuspendLayout();
      this.tabPageGeneral.SuspendLayout();
      this.tabPageModulesize.SuspendLayout();
      this.panelNormConfig.SuspendLayout();
      this.groupStructureType.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControlAll
      // 
      this.tabControlAll.Size = new System.Drawing.Size(406, 665);
      // 
      // tabPageGeneral
      // 
      this.tabPageGeneral.Controls.Add(this.groupStructureType);
      this.tabPageGeneral.Size = new System.Drawing.Size(398, 636);
      this.tabPageGeneral.Text = "General Settings";
      this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
      // 
      // tabPageModulesize
      // 
      this.tabPageModulesize.Size = new System.Drawing.Size(398, 631);
      // 
      // labelNoProperties
      // 
      this.labelNoProperties.Size = new System.Drawing.Size(366, 21);
      this.labelNoProperties.Visible = false;
      // 
      // labelCaption
      // 
      this.labelCaption.Size = new System.Drawing.Size(406, 24);
      // 
      // groupStructureType
      // 
      this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
      this.groupStructureType.Controls.Add(this.radioNone);
      this.groupStructureType.Location = new System.Drawing.Point(4, 15);
      this.groupStructureType.Name = "groupStructureType";
      this.groupStructureType.Size = new System.Drawing.Size(388, 85);
      this.groupStructureType.TabIndex = 52;
      this.groupStructureType.TabStop = false;
      this.groupStructureType.Text = "Structure Type";
      // 
      // radioButtonANSIMH
      // 
      this.radioButtonANSIMH.AutoSize = true;
      this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 53);
      this.radioButtonANSIMH.Name = "radioButtonANSIMH";
      this.radioButtonANSIMH.Size = new System.Drawing.Size(112, 20);
      this.radioButtonANSIMH.TabIndex = 2;
      this.radioButtonANSIMH.TabStop = true;
      this.radioButtonANSIMH.Text = "ANS MH10.8.2";
      this.radioButtonANSIMH.UseVisualStyleBackColor = true;
      // 
      // radioNone
      // 
      this.radioNone.AutoSize = true;
      this.radioNone.Checked = true;
      this.radioNone.Location = new System.Drawing.Point(6, 24);
      this.radioNone.Name = "radioNone";
      this.radioNone.Size = new System.Drawing.Size(59, 20);
      this.radioNone.TabIndex = 1;
      this.radioNone.TabStop = true;
      this.radioNone.Text = "None";
      this.radioNone.UseVisualStyleBackColor = true;
      // 
      // ConfigSymbologyDotCodeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ConfigSymbologyDotCodeControl";
      this.Load += new System.EventHandler(this.ConfigSymbologyDotCodeControl_Load);
      this.tabControlAll.ResumeLayout(false);
      this.tabPageGeneral.ResumeLayout(false);
      this.tabPageModulesize.ResumeLayout(false);
      this.panelNormConfig.ResumeLayout(false);
      this.panelNormConfig.PerformLayout();
      this.groupStructureType.ResumeLayout(false);
      this.groupStructureType.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public StructureIDType StructureID
    {
      get
      {
        // Any value other than a checked ANSIMH button reads back as NONE, including HIBC.
        if (this.radioButtonANSIMH.Checked)
        {
          return StructureIDType.ANSIMH;
        }
        return StructureIDType.NONE;
      }
      set
      {
        // None is checked first, so a HIBC or NONE value leaves None selected. Checking ANSIMH
        // then unchecks None, because both share the group box.
        this.radioNone.Checked = true;
        this.radioButtonANSIMH.Checked = (value == StructureIDType.ANSIMH);
      }
    }

    public ConfigSymbologyDotCodeControl() : base()
    {
      InitializeComponent();
    }

    #region Localization

    private void ConfigSymbologyDotCodeControl_Load(object sender, EventArgs e)
    {
      groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
      radioNone.Text = Localizator.Translate("Global.None", "None");
    }

    #endregion

    public override void Reload()
    {
      base.Reload();
      // Runs after base.Reload so these visibility settings win. A missing config node hides all
      // three sections.
      if (_configNode == null)
      {
        IsModuleSizeVisible = false;
        IsQuietzoneVisible = false;
        IsRatioVisible = false;
      }
      else
      {
        // With a config node present, module size is hidden only when parameters are not
        // individual.
        if (!_isParameterIndividuell)
        {
          MakeModuleSizeInvisible();
        }
      }
    }
  }
}
