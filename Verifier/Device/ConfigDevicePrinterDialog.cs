/*
 * Edits print-component settings held in an XML config document. On load, the ISO, OPTIONAL, TABLE
 * and GRAPHICS attributes of the SINGLESCAN node and of each MULTISCAN/IS node are copied into
 * rows of checkboxes. OK writes the checkbox states back into the same attributes. Config must be
 * set before the form loads, because the load and OK handlers both dereference it. Multi-scan
 * nodes are matched to rows by their INDEX attribute, and other indexes are skipped. Cancel closes
 * the dialog without touching the document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


using Ixberel.IO.Localization;

namespace Verifier.Device
{
	public partial class ConfigDevicePrinterDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by the load and OK handlers, and null until the caller assigns Config.
		/// </summary>
		private System.Xml.XmlDocument _config = null;

		public ConfigDevicePrinterDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		
		/// <summary>
		/// Hidden from the designer's property grid. The OK handler edits this same document object
		/// in place, so the caller sees the changes through its own reference.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public XmlDocument Config
		{
			get { return _config; }
			set { _config = value; }
		}

		private void ConfigSC3PrinterDialog_Load(object sender, System.EventArgs e)
		{
     		XmlNode xmlnode = _config.DocumentElement.SelectSingleNode("CONFIGPRINTER/LANGUAGE");
        
            string langIDSel;
            try {
                langIDSel = xmlnode.Attributes["ID"].Value;
                int langIDInt = int.Parse(langIDSel);   // This line will throw an exception if not a valid number (no action required)
            } catch (Exception) {
                //  NO ACTION REQUIRED; Do nothing
            }

			// For the single-scan row, defaultConfig is true, so a missing or non-integer
			// attribute leaves its box checked. Multi-scan rows fall back to unchecked instead.
			xmlnode = _config.DocumentElement.SelectSingleNode("CONFIGPRINTER/PRINTCONFIG/SINGLESCAN");
			SetConfigFromXMLToGUI(xmlnode, ref checkISOANSI, ref checkOptional, ref checkDetailTable, ref checkRefletanceGraphics, true);
			
			XmlNodeList xmlnodeList = _config.DocumentElement.SelectNodes("CONFIGPRINTER/PRINTCONFIG/MULTISCAN/IS");
			int iReg = -1;
			foreach(XmlNode xmlnode2 in xmlnodeList)
			{
				// Reset for every node, so that a missing or non-numeric INDEX lands in the
				// default case rather than reusing the previous node's row.
				iReg = -1;
				try
				{
					iReg = int.Parse(xmlnode2.Attributes["INDEX"].Value);
				} 
				catch(Exception)
				{}
				// INDEX is zero-based against the visible row numbers. For example, INDEX="3"
				// fills the row labeled 4, and values outside 0 to 9 are ignored.
				switch(iReg)
				{
					case 0:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI1, ref checkBoxOptional1, ref checkBoxDetailTable1, ref checkBoxGrafics1, false);
						break;
					case 1:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI2, ref checkBoxOptional2, ref checkBoxDetailTable2, ref checkBoxGrafics2, false);
						break;
					case 2:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI3, ref checkBoxOptional3, ref checkBoxDetailTable3, ref checkBoxGrafics3, false);
						break;
					case 3:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI4, ref checkBoxOptional4, ref checkBoxDetailTable4, ref checkBoxGrafics4, false);
						break;
					case 4:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI5, ref checkBoxOptional5, ref checkBoxDetailTable5, ref checkBoxGrafics5, false);
						break;
					case 5:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI6, ref checkBoxOptional6, ref checkBoxDetailTable6, ref checkBoxGrafics6, false);
						break;
					case 6:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI7, ref checkBoxOptional7, ref checkBoxDetailTable7, ref checkBoxGrafics7, false);
						break;
					case 7:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI8, ref checkBoxOptional8, ref checkBoxDetailTable8, ref checkBoxGrafics8, false);
						break;
					case 8:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI9, ref checkBoxOptional9, ref checkBoxDetailTable9, ref checkBoxGrafics9, false);
						break;
					case 9:
						SetConfigFromXMLToGUI(xmlnode2, ref checkBoxISOANSI10, ref checkBoxOptional10, ref checkBoxDetailTable10, ref checkBoxGrafics10, false);
						break;
					default:
						break;
				}
			}
			
			// Runs after every row has been filled from the document.
			Localizator.Translate(this);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only rows with a matching node are written back. Each target node needs all four
			// attributes, because the writes assign to existing attributes rather than creating
			// them. Because the edits happen in place, a failure on a later node leaves earlier
			// nodes already updated.
			XmlNode xmlnode = _config.DocumentElement.SelectSingleNode("CONFIGPRINTER/PRINTCONFIG/SINGLESCAN");
			SetConfigFromGUIToXML(xmlnode, checkISOANSI, checkOptional, checkDetailTable, checkRefletanceGraphics);
			
			XmlNodeList xmlnodeList = _config.DocumentElement.SelectNodes("CONFIGPRINTER/PRINTCONFIG/MULTISCAN/IS");
			int iReg = -1;
			foreach(XmlNode xmlnodex in xmlnodeList)
			{
				// Same per-node reset and INDEX-to-row mapping as in the load handler, so each row
				// writes back to the node it was read from.
				iReg = -1;
				try
				{
					iReg = int.Parse(xmlnodex.Attributes["INDEX"].Value);
				} 
				catch(Exception)
				{}
				switch(iReg)
				{
					case 0:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI1, checkBoxOptional1, checkBoxDetailTable1, checkBoxGrafics1);
						break;
					case 1:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI2, checkBoxOptional2, checkBoxDetailTable2, checkBoxGrafics2);
						break;
					case 2:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI3, checkBoxOptional3, checkBoxDetailTable3, checkBoxGrafics3);
						break;
					case 3:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI4, checkBoxOptional4, checkBoxDetailTable4, checkBoxGrafics4);
						break;
					case 4:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI5, checkBoxOptional5, checkBoxDetailTable5, checkBoxGrafics5);
						break;
					case 5:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI6, checkBoxOptional6, checkBoxDetailTable6, checkBoxGrafics6);
						break;
					case 6:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI7, checkBoxOptional7, checkBoxDetailTable7, checkBoxGrafics7);
						break;
					case 7:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI8, checkBoxOptional8, checkBoxDetailTable8, checkBoxGrafics8);
						break;
					case 8:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI9, checkBoxOptional9, checkBoxDetailTable9, checkBoxGrafics9);
						break;
					case 9:
						SetConfigFromGUIToXML(xmlnodex, checkBoxISOANSI10, checkBoxOptional10, checkBoxDetailTable10, checkBoxGrafics10);
						break;
					default:
						break;
				}
			}
			
			// Setting DialogResult before Close lets a ShowDialog caller see OK.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Each of the four attributes is parsed on its own. An integer greater than zero checks
		/// the box, so "2" checks it while "0" or "-1" leaves it unchecked. A missing attribute or
		/// non-integer text falls back to defaultConfig. The ref modifiers are not needed to set
		/// Checked, since CheckBox is a reference type.
		/// </summary>
		private void SetConfigFromXMLToGUI(XmlNode xmlnode, ref CheckBox isoCheck, ref CheckBox optionalCheck, ref CheckBox tableCheck, ref CheckBox graficsCheck, bool defaultConfig)
		{
			string strValue = "";
			int iValue = 0;
			
			try
			{
				strValue = xmlnode.Attributes["ISO"].Value;
				iValue = int.Parse(strValue);
				isoCheck.Checked = (iValue > 0);
			} 
			catch
			{
				isoCheck.Checked = defaultConfig;
			}

			try
			{
				strValue = xmlnode.Attributes["OPTIONAL"].Value;
				iValue = int.Parse(strValue);
				optionalCheck.Checked = (iValue > 0);
			} 
			catch
			{
				optionalCheck.Checked = defaultConfig;
			}

			try
			{
				strValue = xmlnode.Attributes["TABLE"].Value;
				iValue = int.Parse(strValue);
				tableCheck.Checked = (iValue > 0);
			} 
			catch
			{
				tableCheck.Checked = defaultConfig;
			}
		
			try
			{
				strValue = xmlnode.Attributes["GRAPHICS"].Value;
				iValue = int.Parse(strValue);
				graficsCheck.Checked = (iValue > 0);
			} 
			catch
			{
				graficsCheck.Checked = defaultConfig;
			}
			// The four captions are reset on every call. ISO/ANSI stays as literal text, while the
			// other three are passed to Translate with their English text as the starting value.
			strValue = "ISO/ANSI";
			 isoCheck.Text = strValue;
			 strValue = "Optional";
			Localizator.Translate("SymbolResult.Text.Optional",ref strValue);
			 optionalCheck.Text = strValue;
			 strValue = "Detail Table";
			Localizator.Translate("SymbolResult.Text.TraditionalDetailTable",ref strValue);
			 tableCheck.Text = strValue;
			 strValue = "Reflectance Graphics";
			Localizator.Translate("SymbolResult.Text.ReflectanceGraphics",ref strValue);
			 graficsCheck.Text = strValue;
		}

		/// <summary>
		/// Writes "1" for checked and "0" for unchecked, so a load followed by OK turns a stored
		/// ISO="5" into ISO="1".
		/// </summary>
		private void SetConfigFromGUIToXML(XmlNode xmlnode, CheckBox isoCheck, CheckBox optionalCheck, CheckBox tableCheck, CheckBox graficsCheck)
		{			
			int iValue = 0;
			if(isoCheck.Checked)
			{
				iValue = 1;
			}
			else
			{
				iValue = 0;
			}
			xmlnode.Attributes["ISO"].Value = iValue.ToString();

			if(optionalCheck.Checked)
			{
				iValue = 1;
			}
			else
			{
				iValue = 0;
			}
			xmlnode.Attributes["OPTIONAL"].Value = iValue.ToString();
			
			if(tableCheck.Checked)
			{
				iValue = 1;
			}
			else
			{
				iValue = 0;
			}
			xmlnode.Attributes["TABLE"].Value = iValue.ToString();

			if(graficsCheck.Checked)
			{
				iValue = 1;
			}
			else
			{
				iValue = 0;
			}
			xmlnode.Attributes["GRAPHICS"].Value = iValue.ToString();
		}
	}
}
