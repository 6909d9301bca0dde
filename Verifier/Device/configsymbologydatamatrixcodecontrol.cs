/*
 * Provides the Data Matrix settings panel, which adds a structure-type radio group and a
 * pad-character dropdown to the General tab of the default symbology control. Callers read and
 * write these choices through StructureID and CheckPad. The CheckPad setter rebuilds the dropdown
 * with translated items, replacing the three designer entries. Load translates captions, and
 * Reload hides size-related settings after the base reload runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Localization;

namespace Verifier.Device
{
  class ConfigSymbologyDataMatrixCodeControl : ConfigSymbologyDefaultCodeControl
  {
    #region Designer

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupStructureType;
    private System.Windows.Forms.RadioButton radioHIBC;
    private System.Windows.Forms.RadioButton radioButtonANSIMH;
    private System.Windows.Forms.RadioButton radioNone;
    private System.Windows.Forms.ComboBox comboBoxPadChars;
    private System.Windows.Forms.Label labelPadChars;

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
      this.radioHIBC = new System.Windows.Forms.RadioButton();
      this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
      this.radioNone = new System.Windows.Forms.RadioButton();
      this.comboBoxPadChars = new System.Windows.Forms.ComboBox();
      this.labelPadChars = new System.Windows.Forms.Label();
      this.tabControlAll.SuspendLayout();
      this.tabPageGeneral.SuspendLayout();
      this.groupStructureType.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControlAll
      // 
      this.tabControlAll.Size = new System.Drawing.Size(405, 665);
      // 
      // tabPageGeneral
      // 
      this.tabPageGeneral.Controls.Add(this.comboBoxPadChars);
      this.tabPageGeneral.Controls.Add(this.labelPadChars);
      this.tabPageGeneral.Controls.Add(this.groupStructureType);
      this.tabPageGeneral.Size = new System.Drawing.Size(397, 636);
      this.tabPageGeneral.Text = "General Settings";
      this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.labelPadChars, 0);
      this.tabPageGeneral.Controls.SetChildIndex(this.comboBoxPadChars, 0);
      // 
      // labelNoProperties
      // 
      this.labelNoProperties.Size = new System.Drawing.Size(365, 21);
      this.labelNoProperties.Visible = false;
      // 
      // labelCaption
      // 
      this.labelCaption.Size = new System.Drawing.Size(405, 24);
      // 
      // groupStructureType
      // 
      this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupStructureType.Controls.Add(this.radioHIBC);
      this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
      this.groupStructureType.Controls.Add(this.radioNone);
      this.groupStructureType.Location = new System.Drawing.Point(9, 60);
      this.groupStructureType.Name = "groupStructureType";
      this.groupStructureType.Size = new System.Drawing.Size(362, 113);
      this.groupStructureType.TabIndex = 52;
      this.groupStructureType.TabStop = false;
      this.groupStructureType.Text = "Structure Type";
      // 
      // radioHIBC
      // 
      this.radioHIBC.AutoSize = true;
      this.radioHIBC.Location = new System.Drawing.Point(6, 42);
      this.radioHIBC.Name = "radioHIBC";
      this.radioHIBC.Size = new System.Drawing.Size(57, 20);
      this.radioHIBC.TabIndex = 4;
      this.radioHIBC.TabStop = true;
      this.radioHIBC.Text = "HIBC";
      this.radioHIBC.UseVisualStyleBackColor = true;
      // 
      // radioButtonANSIMH
      // 
      this.radioButtonANSIMH.AutoSize = true;
      this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 65);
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
      this.radioNone.Location = new System.Drawing.Point(6, 19);
      this.radioNone.Name = "radioNone";
      this.radioNone.Size = new System.Drawing.Size(59, 20);
      this.radioNone.TabIndex = 1;
      this.radioNone.TabStop = true;
      this.radioNone.Text = "None";
      this.radioNone.UseVisualStyleBackColor = true;
      // 
      // comboBoxPadChars
      // 
      this.comboBoxPadChars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxPadChars.FormattingEnabled = true;
      this.comboBoxPadChars.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
      this.comboBoxPadChars.Location = new System.Drawing.Point(244, 36);
      this.comboBoxPadChars.Name = "comboBoxPadChars";
      this.comboBoxPadChars.Size = new System.Drawing.Size(121, 24);
      this.comboBoxPadChars.TabIndex = 57;
      // 
      // labelPadChars
      // 
      this.labelPadChars.Location = new System.Drawing.Point(6, 36);
      this.labelPadChars.Name = "labelPadChars";
      this.labelPadChars.Size = new System.Drawing.Size(232, 21);
      this.labelPadChars.TabIndex = 56;
      this.labelPadChars.Text = "Pad character:";
      this.labelPadChars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ConfigSymbologyDataMatrixCodeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ConfigSymbologyDataMatrixCodeControl";
      this.Load += new System.EventHandler(this.ConfigSymbologyDataMatrixCodeControl_Load);
      this.tabControlAll.ResumeLayout(false);
      this.tabPageGeneral.ResumeLayout(false);
      this.tabPageGeneral.PerformLayout();
      this.groupStructureType.ResumeLayout(false);
      this.groupStructureType.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Hidden keeps the designer from writing this runtime-only value into form code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public StructureIDType StructureID
    {
      get
      {
        // ANSIMH is tested before HIBC, and NONE is returned when neither is checked.
        if (this.radioButtonANSIMH.Checked)
        {
          return StructureIDType.ANSIMH;
        }
        else
          if (this.radioHIBC.Checked)
        {
          return StructureIDType.HIBC;
        }

        return StructureIDType.NONE;
      }
      set
      {
        // None is checked first so it stays selected for NONE or any other value. Setting a later
        // button to true unchecks None, because all three share one group box.
        this.radioNone.Checked = true;
        this.radioButtonANSIMH.Checked = (value == StructureIDType.ANSIMH);
        this.radioHIBC.Checked = (value == StructureIDType.HIBC);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int CheckPad
    {
      get
      {
        int result = 0;
        // Only the first item maps to 1. The second item and an empty selection (-1) give 0.
        if (this.comboBoxPadChars.SelectedIndex == 0)
        {
          result = 1;
        }

        if (result < 0)
        {
          result = 0;
        }

        return result;
      }
      set
      {
        // The list is cleared and refilled each time, so after any set it holds exactly the two
        // translated entries.
        this.comboBoxPadChars.Items.Clear();

        string padon = Localizator.Translate("SymbolResult.Text.Checking", "checking");
        string padoff = Localizator.Translate("SymbolResult.Text.CheckingNot", "not checking");

        this.comboBoxPadChars.Items.Add(padon);
        this.comboBoxPadChars.Items.Add(padoff);

        // Zero selects "not checking" and any other value selects "checking". For example, both 1
        // and 5 read back as 1.
        if (value == 0)
        {
          this.comboBoxPadChars.SelectedItem = padoff;
        }
        else
        {
          this.comboBoxPadChars.SelectedItem = padon;
        }
      }
    }

    public ConfigSymbologyDataMatrixCodeControl() : base()
    {
      InitializeComponent();
    }

    #region Localization

    /// <summary>
    /// Runs at load and overwrites the designer captions with translated text.
    /// </summary>
    private void ConfigSymbologyDataMatrixCodeControl_Load(object sender, EventArgs e)
    {
      groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
      radioNone.Text = Localizator.Translate("Global.None", "None");
      labelPadChars.Text = Localizator.Translate("SymbolResult.Text.PadChars", "Pad Character");
    }

    #endregion

    public override void Reload()
    {
      base.Reload();
      // Runs after base.Reload, so these visibility changes are applied last. With no config node,
      // all three size-related sections are hidden.
      if (_configNode == null)
      {
        IsModuleSizeVisible = false;
        IsQuietzoneVisible = false;
        IsRatioVisible = false;
      }
      else
      {
        // With a config node, only the module-size part is hidden, and only when parameters are
        // not individual.
        if (!_isParameterIndividuell)
        {
          MakeModuleSizeInvisible();
        }
      }
    }
  }

}
