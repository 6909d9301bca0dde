/*
 * Hosts the MSI symbology settings, an ANSI flag and two check-digit choices, on top of the
 * default code control. The designer-built radio buttons and checkbox are read and written only
 * through the CheckDigit, SecondCheckDigit and IsAnsi properties. Reload reapplies localized
 * captions and then hides layout sections based on the inherited configuration state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	internal partial class ConfigSymbologyCodeMSIControl : ConfigSymbologyDefaultCodeControl
	{
		public ConfigSymbologyCodeMSIControl()
		{
			InitializeComponent();
		}

		[Category("Value")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Indicating if checkdigit is prooved or not")]
		public CheckDigitTypes CheckDigit
		{
			get
			{
				// Modulo 10 is tested before Modulo 11. The first group has no "None" button, so
				// with neither button checked the getter reports None.
				if (radioCheckDigitModulo10.Checked)
					return CheckDigitTypes.Modulo10;
				if (radioCheckDigitModulo11.Checked)
					return CheckDigitTypes.Modulo11;
				return CheckDigitTypes.None;
			}
			set
			{
				// Any value other than Modulo10 or Modulo11 unchecks both buttons, which reads
				// back as None.
				radioCheckDigitModulo10.Checked = (value == CheckDigitTypes.Modulo10);
				radioCheckDigitModulo11.Checked = (value == CheckDigitTypes.Modulo11);
			}
		}

		[Category("Value")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Indicating if Ansi is prooved or not")]
		public bool IsAnsi
		{
			get
			{
				return checkAnsi.Checked;
			}
			set
			{
				checkAnsi.Checked = value;
			}
		}

		[Category("Value")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Indicating if second checkdigit is prooved or not")]
		public CheckDigitTypes SecondCheckDigit
		{
			get
			{
				if (radioSecondCheckDigitModulo10.Checked)
					return CheckDigitTypes.Modulo10;
				if (radioSecondCheckDigitModulo11.Checked)
					return CheckDigitTypes.Modulo11;
				return CheckDigitTypes.None;
			}

			set
			{
				// "None" is checked first so it stays selected when neither modulo matches.
				// Checking a modulo button afterwards clears it, because radio buttons in one
				// group box exclude each other.
				radioSecondCheckDigitNone.Checked = true;
				// Modulo10As1 selects the same button as Modulo10, so reading the property
				// afterwards returns Modulo10.
				radioSecondCheckDigitModulo10.Checked = (value == CheckDigitTypes.Modulo10) || (value == CheckDigitTypes.Modulo10As1);
				radioSecondCheckDigitModulo11.Checked = (value == CheckDigitTypes.Modulo11);
			}
		}

		private void radioSecondCheckDigit_CheckedChanged(object sender, EventArgs e)
		{
			// Only a host of type ConfigSymbologiesDialog is asked to synchronize; in any other
			// parent the change is not forwarded.
			if ((ParentForm != null) && (ParentForm is ConfigSymbologiesDialog))
				(ParentForm as ConfigSymbologiesDialog).Synchronize(this);
		}

		#region ISymbologyConfigurable Member

		public override void Synchronize(ConfigSymbologyControl control)
		{
			base.Synchronize(control);
		}

		#endregion

		public override void Reload()
		{
			base.Reload();
			// Several keys belong to the Codabar18 and Code39 controls, so these captions share
			// their translations.
			checkAnsi.Text = Localizator.Translate(
				"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.checkAnsi", "ANSI");
			groupCheckDigit.Text =
				Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit",
				                      "Check digit");
			radioCheckDigitModulo10.Text =
				Localizator.Translate(
					"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10",
					"According Modulo 10");
			radioCheckDigitModulo11.Text =
				Localizator.Translate(
					"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit.radioCheckDigitModulo11",
					"According Modulo 11");

			groupSecondCheckDigit.Text =
				Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodeMSIControl.groupSecondCheckDigit",
				                      "Second Check digit");
			radioSecondCheckDigitModulo10.Text =
				Localizator.Translate(
					"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCode39Control.groupCheckDigit.radioCheckDigitModulo10",
					"According Modulo 10");
			radioSecondCheckDigitModulo11.Text =
				Localizator.Translate(
					"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCodabar18Control.groupCheckDigit.radioCheckDigitModulo11",
					"According Modulo 11");
			radioSecondCheckDigitNone.Text =
				Localizator.Translate("Global.None",
				                      "None");
			// Without a configuration node, the module size, quiet zone and ratio sections are
			// hidden. The method returns before the per-parameter check.
			if (_configNode == null)
			{
				IsModuleSizeVisible = false;
				IsQuietzoneVisible = false;
				IsRatioVisible = false;
				return;
			}
			if (!_isParameterIndividuell)
				MakeModuleSizeInvisible();
		}
	}
}
