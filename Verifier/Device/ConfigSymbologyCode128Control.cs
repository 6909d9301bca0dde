/*
 * Shows a symbology settings control that adds a structure-type choice of None, HIBC or ANSIMH to
 * its base control, kept only in three radio buttons. Reload refreshes the base, translates the
 * group labels and hides size options based on the configuration node.
 */
using System;
using System.ComponentModel;

using Verifier.Device.Properties;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
namespace Verifier.Device
{
  internal partial class ConfigSymbologyCode128Control : ConfigSymbologyDefaultCodeControl
  {
    public ConfigSymbologyCode128Control()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Identifies the Structure Type
    /// </summary>
    [Category("Value")]
    [Browsable(true)]
    [Description("Structure ID")]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public StructureIDType StructureID
    {
      get
      {
        // HIBC is tested first; when neither HIBC nor ANSIMH is checked, NONE is returned.
        if (radioHIBC.Checked) return StructureIDType.HIBC;
        if (radioButtonANSIMH.Checked) return StructureIDType.ANSIMH;
        return StructureIDType.NONE;
      }
      set
      {
        // Checking None first resets the group, so a NONE value leaves only None selected.
        this.radioNone.Checked = true;
        this.radioHIBC.Checked = value == StructureIDType.HIBC;
        this.radioButtonANSIMH.Checked = value == StructureIDType.ANSIMH;
      }
    }

    /// <summary>
    /// Synchronizes the specified control.
    /// </summary>
    /// <param name="control">The control.</param>
    public override void Synchronize(ConfigSymbologyControl control)
    {
      base.Synchronize(control);
    }

    /// <summary>
    /// Reloads this instance.
    /// </summary>
    public override void Reload()
    {
      base.Reload();
      groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
      radioNone.Text = Localizator.Translate("Global.None", "None");

      // Without a configuration node, module size, quiet zone and ratio are hidden; otherwise
      // module size is hidden unless _isParameterIndividuell is set.
      if (_configNode == null) {
        this.IsModuleSizeVisible = false;
        this.IsQuietzoneVisible = false;
        IsRatioVisible = false;
      } else
        if (!_isParameterIndividuell)
          MakeModuleSizeInvisible();
    }
  }
}
