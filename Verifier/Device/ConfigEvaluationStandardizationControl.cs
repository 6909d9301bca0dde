/*
 * A settings page that moves evaluation options between the XML document `Config` and its
 * controls. `Load` fills the list controls and hides developer-only options. `VisibleChanged`
 * reads attributes from four nodes into the controls: CONFIGVERIFY/DETAIL, CONFIGVERIFY/GENERAL,
 * CONFIGCODESPEC/NOMINAL and CONFIGCONTROL/CONTROL. `Validated` writes the same attributes back.
 * The read step selects items by index or text, so it depends on the items and order that `Load`
 * created, such as ANSI X3.182 at 1D index 1. Every lookup is wrapped in its own try/catch, so a
 * missing node or attribute leaves that control at its default and does not stop the rest.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	internal partial class ConfigEvaluationStandardizationControl : ConfigEvaluationControl
	{

		public ConfigEvaluationStandardizationControl()
		{
			InitializeComponent();
		}

		#region Load

		/// <summary>
		/// Sets the localized text, builds the 1D, 2D and 2D multi-result lists, and shows
		/// developer options only to developers.
		/// </summary>
		void ConfigEvaluationStandardizationControl_Load(object sender, System.EventArgs e)
		{
			// Texte setzen

			this.checkNotAllowEvalIfDevNotAdjusted.Text = Localizator.Translate("ConfigParametersDialog.tabControlConfigParameter.tabPageMeasureControl.checkNotAllowEvalIfDevNotAdjusted", "Only evaluate images with valid adjustment");

			// A user counts as a developer only if both the DEVELOPER and SUPPORTTEST permission
			// nodes exist; any exception leaves this false.
			bool bIsDev = false;
			try
			{
				bIsDev = Configuration.User.PermissionNode["DEVELOPER"] != null && Configuration.User.PermissionNode["SUPPORTTEST"] != null;
			}
			catch (Exception)
			{
			}

			// Index 0 is ISO 15416:2000 and index 1 is ANSI X3.182; the read and write code stores
			// these indices, so the order must not change.
			this.comboBoxEvaluationType.Items.Clear();
			this.comboBoxEvaluationType.Items.Add("ISO/IEC 15416:2000");
			this.comboBoxEvaluationType.Items.Add("ANSI X3.182");
			this.comboBoxEvaluationType.SelectedIndex = 0;

			this.comboBoxEvaluation2DType.Items.Clear();
			this.comboBoxEvaluation2DType.Items.Add("ISO/IEC 15415");
			bool bDPM = false;
			try
			{
				// The DPM choice is offered only when the user XML has DPM with ACTIVE parsing to
				// true; a missing node or bad text leaves it off.
				bDPM = bool.Parse(Configuration.User.Xml["DPM"].Attributes["ACTIVE"].Value);
			}
			catch (Exception)
			{
			}
			if (bDPM)
			{
				this.comboBoxEvaluation2DType.Items.Add("DPM");
			}
			this.comboBoxEvaluation2DType.SelectedIndex = 0;

			// Only the values 1, 4 and 5 are offered; `VisibleChanged` disables the combo when the
			// stored value is not one of them.
			this.comboMultiResultSize2D.Items.Clear();
			this.comboMultiResultSize2D.Items.Add("1");
			this.comboMultiResultSize2D.Items.Add("4");
			this.comboMultiResultSize2D.Items.Add("5");

			this.checkTrigger.Visible = bIsDev;
			this.checkSaveRecent.Visible = bIsDev;
			this.checkAutoSave.Visible = bIsDev;
			this.checkSendConfigWithResult.Visible = bIsDev;
			this.checkSendRawScanWithResult.Visible = true ;

			if (_devType == DeviceTypes.DEVICETYPE_DVG_D_3_10_10
				|| _devType == DeviceTypes.DEVICETYPE_DVG_D_4_10_10
				|| _devType == DeviceTypes.DEVICETYPE_DVG_HONEYWELL_PCC100
				|| _devType == DeviceTypes.DEVICETYPE_DVG_HONEYWELL_PCC50)
			{
				try
				{
					if (VeriferVersion < new Version("1.0.25.0"))
					{
						this.comboBoxSelectedGrade.Visible = true;
						this.numericUpDownSelectedGrade.Visible = false;
						this.labelSelectedGradeANSI.Visible = false;
						this.comboBoxSelectedGrade.Items.Clear();
						this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("5", 0));
						this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("15", 0));
						this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("25", 0));
						this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("35", 0));
					}
				}
				catch
				{
				}
			}
		}

		#endregion
		#region VisibleChanged

		/// <summary>
		/// Reloads all controls from `Config` each time visibility changes, so they always reflect
		/// the document's current contents.
		/// </summary>
		void ConfigEvaluationStandardizationControl_VisibleChanged(object sender, System.EventArgs e)
		{
			XmlNode xn = null;

			try
			{
				xn = Config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
			}
			catch
			{
			}
			bool bValue = false;
			if (xn != null)
			{
				try
				{
					// Any UNIT value above 0 means mil. If UNIT cannot be read, the checkbox is
					// disabled, and `Validated` then leaves UNIT unwritten.
					int nValue = Int32.Parse(xn.Attributes["UNIT"].Value);
					bValue = (nValue > 0);
					this.checkUnitMil.Enabled = true;
				}
				catch
				{
					this.checkUnitMil.Enabled = false;
				}
			}
			this.checkUnitMil.Checked = bValue;
			// This static flag is shared by every `ConfigEvaluationControl`, so the unit choice is
			// seen beyond this page.
			ConfigEvaluationControl.IsMilSelected = bValue;

			this.checkNotAllowEvalIfDevNotAdjusted.Visible = false;
			// PC-Config oeffnen
			bool bGBT = false;
			try
			{
				xn = Config.DocumentElement["CONFIGVERIFY"]["GENERAL"];
			}
			catch
			{
			}
			if (xn != null)
			{
				try
				{
					if (xn.Attributes["GBT"].Value == "1")
					{
						bGBT = true;
					}
					if (bGBT)
					{
						// GB/T and ISO 15416:2016 are added at most once, however often the
						// control becomes visible. When GB/T is enabled it gets index 2, so
						// writing its index stores "2".
						string strGBT = "GB/T 14258-2003";
						if (!this.comboBoxEvaluationType.Items.Contains(strGBT))
						{
							this.comboBoxEvaluationType.Items.Add(strGBT);
						}
					}
				}
				catch
				{
				}
				bool bISO2016 = false;
				try
				{
					if (xn.Attributes["ISO15416_2016"].Value == "1")
					{
						bISO2016 = true;
					}
					if (bISO2016)
					{
						string strISO = "ISO/IEC 15416:2016";
						if (!this.comboBoxEvaluationType.Items.Contains(strISO))
						{
							this.comboBoxEvaluationType.Items.Add(strISO);
						}
					}
				}
				catch
				{
				}
				try
				{
					// Maps the stored ANSI value to a 1D standard: "1" selects ANSI X3.182, "2"
					// selects GB/T and "3" selects ISO 2016. Values 2 and 3 take effect only when
					// that option was added above.
					if (xn.Attributes["ANSI"].Value == "1")
					{
						this.comboBoxEvaluationType.SelectedIndex = 1;
					}
					if (bGBT && xn.Attributes["ANSI"].Value == "2")
					{
						this.comboBoxEvaluationType.SelectedItem = "GB/T 14258-2003";
					}
					if (bISO2016 && xn.Attributes["ANSI"].Value == "3")
					{
						this.comboBoxEvaluationType.SelectedItem = "ISO/IEC 15416:2016";
					}
				}
				catch
				{
				}

				this.checkBoxReflectanceTransformation.Visible = true;
				try
				{
					// DPM evaluation hides reflectance transformation, matching `Validated`, which
					// forces REFL_TRANS to 0 for DPM.
					if (xn.Attributes["DPM"].Value == "1")
					{
						this.checkBoxReflectanceTransformation.Visible = false;
						this.comboBoxEvaluation2DType.SelectedItem = "DPM";
					}
				}
				catch (Exception )
				{
				}

				this.checkBoxCoordinateTransformation.Checked = false;
				try
				{
					if (xn.Attributes["COORD_TRANS"].Value == "1")
					{
						this.checkBoxCoordinateTransformation.Checked = true;
					}
				}
				catch (Exception)
				{
				}

				this.checkBoxReflectanceTransformation.Checked = false;
				try
				{
					if (xn.Attributes["REFL_TRANS"].Value == "1")
					{
						this.checkBoxReflectanceTransformation.Checked = true;
					}
				}
				catch (Exception )
				{
				}

				this.checkBoxIgnoreQuietzoneError.Checked = false;
				try
				{
					if (xn.Attributes["IGNOREINVALIDQZ"].Value == "1")
					{
						this.checkBoxIgnoreQuietzoneError.Checked = true;
					}
				}
				catch (Exception)
				{
				}

				this.checkNotAllowEvalIfDevNotAdjusted.Checked = false;
				try
				{
					if (xn.Attributes["ONLYEVALUATECALIBRATEDSCANS"].Value == "1")
					{
						this.checkNotAllowEvalIfDevNotAdjusted.Checked = true;
					}
					this.checkNotAllowEvalIfDevNotAdjusted.Visible =true;
				}
				catch (Exception )
				{
				}

				if (!this.checkNotAllowEvalIfDevNotAdjusted .Visible) 
				{
					// While hidden, its slot is given to the raw-scan checkbox so no gap remains.
					this.checkSendRawScanWithResult.Top=this.checkNotAllowEvalIfDevNotAdjusted.Top ;
				}

			}

			// 2D-Grade
			try
			{
				// `xn` still refers to the GENERAL lookup here. Only "0" unchecks the box; a
				// missing node or attribute ends in the catch and also leaves it unchecked.
				checkAdditionalANSIFor2d.Checked = xn.Attributes["ANSIGRADE2D"].Value != "0";
			}
			catch (Exception)
			{
				checkAdditionalANSIFor2d.Checked = false;
			}

			// PC-Code-Spec oeffnen
			try
			{
				xn = Config.DocumentElement["CONFIGCODESPEC"]["NOMINAL"];
				if (this.comboBoxSelectedGrade.Visible)
				{
					if (xn != null)
					{
						int nIndex = this.comboBoxSelectedGrade.Items.IndexOf(this.GetGradeStringFromGrade(xn.Attributes["GRADE"].Value, this.comboBoxEvaluationType.SelectedIndex));
						this.comboBoxSelectedGrade.SelectedIndex = nIndex;
					}
				}
				else
				{
					// GRADE is stored in tenths. For example, "25" becomes 2.5; unreadable or
					// out-of-range text falls back to 2.5.
					float fValue = 0;
					try
					{
						fValue = Single.Parse(xn.Attributes["GRADE"].Value);
						fValue /= 10;
						this.numericUpDownSelectedGrade.Value = (decimal)fValue;
					}
					catch
					{
						this.numericUpDownSelectedGrade.Value = 2.5M;
					}
					float fanViewGradeValue = (float)this.numericUpDownSelectedGrade.Value;
					// `NumericUpDown` raises `ValueChanged` only on a real change, and the
					// designer default is already 2.5. Setting 2.5 therefore does not refresh the
					// ANSI label, so it is refreshed here.
					if (fanViewGradeValue == 2.5F)
					{
						string strAnsi = BasicFunctions.ToAnsiGrade(fanViewGradeValue);
						this.labelSelectedGradeANSI.Text = "(" + strAnsi + ")";
					}
				}
			}
			catch
			{
			}

			// PC-Control oeffnen
			try
			{
				xn = Config.DocumentElement["CONFIGCONTROL"]["CONTROL"];
			}
			catch
			{
			}
			if (xn != null)
			{
				try
				{
					string strResultSize = xn.Attributes["MULTIRESULTSIZE"].Value;
					// Clamps to the control's range 1..10, so "0" becomes 1 and "99" becomes 10.
					// Unparsable text falls back to 2.
					this.numericUpDownMultiResultSize.Value = Math.Min(Math.Max(Int32.Parse(strResultSize), 1), 10);
				}
				catch (Exception)
				{
					this.numericUpDownMultiResultSize.Value = 2;
				}
				try
				{
					string strResultSize2D = xn.Attributes["MULTIRESULTSIZE2D"].Value;
					// An unknown stored 2D size, for example "3", disables the combo. `Validated`
					// then keeps the stored value instead of overwriting it.
					if (comboMultiResultSize2D.Items.Contains(strResultSize2D))
					{
						comboMultiResultSize2D.SelectedItem = strResultSize2D;
					}
					else
					{
						comboMultiResultSize2D.Enabled = false;
					}
				}
				catch (Exception)
				{
					comboMultiResultSize2D.SelectedItem = "1";
				}
				try
				{
					this.checkCountUndecoded.Checked = xn.Attributes["COUNTUNDECODED"].Value != "0";
				}
				catch (Exception )
				{
				}
				try
				{
					this.checkTrigger.Checked = xn.Attributes["TRIGGER"].Value != "0";
				}
				catch (Exception )
				{
				}
				try
				{
					// Both radio buttons come from the same TARGETTRIGGER attribute: "0" means
					// single scan and anything else means multiple scan.
					this.radioSingleScan.Checked = xn.Attributes["TARGETTRIGGER"].Value == "0";
				}
				catch (Exception )
				{
				}
				try
				{
					this.radioMultiScan.Checked = xn.Attributes["TARGETTRIGGER"].Value != "0";
				}
				catch (Exception )
				{
				}
				try
				{
					this.checkSaveRecent.Checked = xn.Attributes["SAVERECENT"].Value != "0" ;
				}
				catch (Exception )
				{
				}
				try
				{
					this.checkAutoSave.Checked = xn.Attributes["AUTOSAVE"].Value != "0" ;
				}
				catch (Exception )
				{
				}
				try
				{
					this.checkSendRawScanWithResult.Checked = xn.Attributes["SENDSCANRAWWITHRESULT"].Value != "0" ;
				}
				catch (Exception )
				{
				}
				try
				{
					this.checkSendConfigWithResult.Checked = xn.Attributes["SENDCONFIGWITHRESULT"].Value != "0" ;
				}
				catch (Exception )
				{
				}
			}
		}

		#endregion
		#region Validated

		/// <summary>
		/// Writes the control state back into `Config`, one node per section, mirroring the reads
		/// in `VisibleChanged`.
		/// </summary>
		void ConfigEvaluationStandardizationControl_Validated(object sender, System.EventArgs e)
		{
			{
				XmlNode xn = null;

				try
				{
					xn = Config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
					// UNIT is written only when it could be read, because the checkbox is disabled
					// otherwise.
					if (xn != null && this.checkUnitMil.Enabled)
					{
						SettingFile.EditAttribute(Config, xn, "UNIT", this.checkUnitMil.Checked ? "1" : "0");
					}
				}
				catch
				{
				}

				// PC-Config oeffnen
				try
				{
					xn = Config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL");
				}
				catch
				{
				}
				if (xn != null)
				{
					try
					{
						// Assigned directly, so an absent ANSI attribute throws, the exception is
						// caught and nothing is written. The stored value is the 1D combo index,
						// except ISO 2016, which is always 3.
						xn.Attributes["ANSI"].Value = "ISO/IEC 15416:2016".Equals(comboBoxEvaluationType.SelectedItem) ? "3" : comboBoxEvaluationType.SelectedIndex.ToString();
					}
					catch
					{
					}
					try
					{
						SettingFile.EditAttribute(Config, xn, "COORD_TRANS", checkBoxCoordinateTransformation.Checked ? "1" : "0");
						// Choosing DPM forces REFL_TRANS to "0", whatever the hidden checkbox
						// shows.
						if (comboBoxEvaluation2DType.SelectedItem.ToString().CompareTo("DPM") == 0)
						{
							SettingFile.EditAttribute(Config, xn, "DPM", "1");
							SettingFile.EditAttribute(Config, xn, "REFL_TRANS", "0");
						}
						else
						{
							SettingFile.EditAttribute(Config, xn, "DPM", "0");
							SettingFile.EditAttribute(Config, xn, "REFL_TRANS", checkBoxReflectanceTransformation.Checked ? "1" : "0");
						}
					}
					catch
					{
					}
					try
					{
						SettingFile.EditAttribute(Config, xn, "IGNOREINVALIDQZ", checkBoxIgnoreQuietzoneError.Checked ? "1" : "0");
					}
					catch
					{
					}
					try
					{
						// Skipped when the attribute was missing at read time, so it is never
						// newly created.
						if(this.checkNotAllowEvalIfDevNotAdjusted.Visible )
						{
							SettingFile.EditAttribute(Config, xn, "ONLYEVALUATECALIBRATEDSCANS", checkNotAllowEvalIfDevNotAdjusted.Checked ? "1" : "0");
						}
					}
					catch
					{
					}
				}

				try
				{
					// Written to the GENERAL node. If that node is null, the exception is caught
					// and the checkbox is cleared.
					SettingFile.EditAttribute(Config, xn, "ANSIGRADE2D", checkAdditionalANSIFor2d.Checked ? "1" : "0");
				}
				catch (Exception )
				{
					checkAdditionalANSIFor2d.Checked = false;
				}



				// PC-Code-Spec oeffnen
				try
				{
					xn = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/NOMINAL");
					if (xn != null)
					{
						if (this.comboBoxSelectedGrade.Visible)
						{
							xn.Attributes["GRADE"].Value = this.SetGradeToXml(this.comboBoxSelectedGrade.SelectedIndex);
						}
						else
						{
							int nValue = 0;
							// Converts back to tenths, so 2.5 is stored as "25".
							nValue = (int)((float)numericUpDownSelectedGrade.Value * 10);
							xn.Attributes["GRADE"].Value = nValue.ToString();
						}
					}
				}
				catch (Exception)
				{
				}

				// PC-Control oeffnen
				try
				{
					xn = Config.DocumentElement["CONFIGCONTROL"]["CONTROL"];
					if (xn != null)
					{
						SettingFile.EditAttribute(Config, xn, "MULTIRESULTSIZE", this.numericUpDownMultiResultSize.Value.ToString());
						// A disabled combo means an unrecognized stored value, which is kept
						// unchanged.
						if(comboMultiResultSize2D.Enabled)
						{
							SettingFile.EditAttribute(Config, xn, "MULTIRESULTSIZE2D", this.comboMultiResultSize2D.SelectedItem.ToString());
						}
						SettingFile.EditAttribute(Config, xn, "COUNTUNDECODED", this.checkCountUndecoded.Checked ? "1" : "0");
						SettingFile.EditAttribute(Config, xn, "TARGETTRIGGER", this.radioSingleScan.Checked ? "0" : "1");
						SettingFile.EditAttribute(Config, xn, "SENDSCANRAWWITHRESULT", this.checkSendRawScanWithResult.Checked ? "1" : "0");
						// The same developer test as `Load`. Options hidden from other users are
						// not written, so their stored values survive.
						bool bIsDev = false;
						try
						{
							bIsDev = Configuration.User.PermissionNode["DEVELOPER"] != null && Configuration.User.PermissionNode["SUPPORTTEST"] != null;
						}
						catch (Exception)
						{
						}
						if (bIsDev)
						{
							SettingFile.EditAttribute(Config, xn, "TRIGGER", this.checkTrigger.Checked ? "1" : "0");
							SettingFile.EditAttribute(Config, xn, "SAVERECENT", this.checkSaveRecent.Checked ? "1" : "0");
							SettingFile.EditAttribute(Config, xn, "AUTOSAVE", this.checkAutoSave.Checked ? "1" : "0");
							SettingFile.EditAttribute(Config, xn, "SENDCONFIGWITHRESULT", this.checkSendConfigWithResult.Checked ? "1" : "0");
						}
					}
				}
				catch
				{
				}
			}
		}

		#endregion

		/// <summary>
		/// In the legacy fixed-grade mode, the grade texts are rebuilt for the current standard and
		/// the previous selection index is kept. The flag is 1 only when ANSI X3.182 (index 1) is
		/// selected.
		/// </summary>
		private void comboBoxEvaluationType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.comboBoxSelectedGrade.Visible)
			{
				int nIndex = this.comboBoxSelectedGrade.SelectedIndex;
				int nIsANSI = (this.comboBoxEvaluationType.SelectedIndex == 1) ? 1:0 ;
				this.comboBoxSelectedGrade.Items.Clear();
				this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("5", nIsANSI));
				this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("15", nIsANSI));
				this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("25", nIsANSI));
				this.comboBoxSelectedGrade.Items.Add(this.GetGradeStringFromGrade("35", nIsANSI));
				this.comboBoxSelectedGrade.SelectedIndex = nIndex;
			}
		}

		private void comboBoxEvaluation2DType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reflectance transformation is shown only for ISO 15415 (index 0) or when nothing is
			// selected (-1).
			this.checkBoxReflectanceTransformation.Visible = comboBoxEvaluation2DType.SelectedIndex <= 0;
		}

		private void checkUnitMil_CheckedChanged(object sender, System.EventArgs e)
		{
			ConfigEvaluationControl.IsMilSelected = checkUnitMil.Checked;
		}

		/// <summary>
		/// Shows the ANSI equivalent of the numeric grade in parentheses next to the control.
		/// </summary>
		private void numericUpDownSelectedGrade_ValueChanged(object sender, System.EventArgs e)
		{
			float fanViewGradeValue = (float)this.numericUpDownSelectedGrade.Value;
			string strAnsi = BasicFunctions.ToAnsiGrade(fanViewGradeValue);
			this.labelSelectedGradeANSI.Text = "("+strAnsi+")";
		}


	}

}
