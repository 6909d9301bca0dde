/*
 * Edits the DECODE element under CONFIGCODESPEC in the shared Config XML document. When the
 * control becomes visible, it loads the content action and the NOMCONTENT text, decoding the text
 * from Base64 UTF-8 when ALLOWENCODE is positive and ENCODE is "Utf8". On validation, it writes
 * the combo index and the trimmed text back, Base64-encoding the text under the same ALLOWENCODE
 * rule. Both handlers return without change when DECODE is absent, and most XML failures are
 * swallowed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    partial class ConfigEvaluationCodeCompareControl : ConfigEvaluationControl
    {
        public ConfigEvaluationCodeCompareControl()
        {
            InitializeComponent();
        }

        private void ConfigEvaluationCodeCompareControl_Load(object sender, EventArgs e)
        {
            // The designer items are replaced with localized ones in the fixed order ON, Display,
            // Off, which the index checks in the selection handler rely on.
            comboBoxCompareCodeContentAction.Items.Clear();

            String text = "ON";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref text);
            comboBoxCompareCodeContentAction.Items.Add(text);

            text = "Display";
            Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref text);
            comboBoxCompareCodeContentAction.Items.Add(text);

            text = "Off";
            Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref text);
            comboBoxCompareCodeContentAction.Items.Add(text);

        }
        private void ConfigEvaluationCodeCompareControl_VisibleChanged(object sender, EventArgs e)
        {
			XmlNode decodeEvalLib = null;
			bool fAllowEncode = false;
			try
			{
                // If CONFIGCODESPEC is missing, the second indexer throws and decodeEvalLib stays
                // null. A missing CONTENTACTION throws only after decodeEvalLib is set, so the
                // content is still loaded.
                decodeEvalLib = Config.DocumentElement["CONFIGCODESPEC"]["DECODE"];
                if (decodeEvalLib != null)
                {
                    comboBoxCompareCodeContentAction.SelectedItem = GetActionFromXml(decodeEvalLib.Attributes["CONTENTACTION"].Value);
                }
            }
			catch {}

			if (decodeEvalLib == null)
			{
				return;
			}

			// A missing NOMCONTENT leaves node null, so every access below throws, is caught, and
			// the text box ends up empty.
			XmlNode node = decodeEvalLib.SelectSingleNode("NOMCONTENT");
			int nAllowEncode;
			// A missing or non-numeric ALLOWENCODE leaves decoding off; "1" turns it on, "0" does
			// not.
			try { nAllowEncode = int.Parse(node.Attributes["ALLOWENCODE"].Value); if (nAllowEncode > 0) {fAllowEncode = true; } } catch {}
			string sContent = "";
			try { if (node.FirstChild != null) { sContent = node.FirstChild.Value; } } catch {}

			string encParameter = "ASCII";
			if (fAllowEncode)
			{
				try
				{
					if (node.Attributes["ENCODE"] != null) { encParameter = node.Attributes["ENCODE"].Value; }
				}
				catch {}
				try
				{
					// Content that is not valid Base64 is shown as stored.
					if (encParameter == "Utf8") { sContent = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(sContent)); }
				}
				catch {}
			}

			this.textCodeContent.Text = sContent;
		}

		private void ConfigEvaluationCodeCompareControl_Validated(object sender, EventArgs e)
		{
			XmlNode decodeEvalLib = null;
			try
			{
                decodeEvalLib = Config.DocumentElement["CONFIGCODESPEC"]["DECODE"];
			}
            catch { }

            if (decodeEvalLib == null)
            {
                return;
            }

			try
			{
				// The action is saved first, so it persists even if the content steps fail.
				decodeEvalLib.Attributes["CONTENTACTION"].Value = SetActionToXml(comboBoxCompareCodeContentAction.SelectedIndex);
			}
			catch (Exception) {}

			XmlNode node = decodeEvalLib["NOMCONTENT"];
			if (node == null)
			{
				// A newly created node has no ALLOWENCODE, so the content is stored unencoded.
				node = SettingFile.AddNode(decodeEvalLib.OwnerDocument, decodeEvalLib, "NOMCONTENT");
			}

			bool fAllowEncode = false;
			try
			{
                int nAllowEncode = int.Parse(node.Attributes["ALLOWENCODE"].Value);
                if (nAllowEncode > 0) { fAllowEncode = true; }
            }
			catch {}

			try
			{
				string sContentText = this.textCodeContent.Text.Trim();

				if (fAllowEncode)
				{
					// For example, "AB" becomes "QUI=".
					sContentText = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(sContentText));
					SettingFile.EditAttribute(node.OwnerDocument, node, "ENCODE", "Utf8");
				}

				if (node.FirstChild != null)
				{
					node.FirstChild.Value = sContentText;
				}
				else
				{
					node.AppendChild(Config.CreateTextNode(sContentText));
				}
			}
			catch (Exception) {}
			
		}

		private void comboBoxCompareCodeContentAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool fEnabled = false;
			// The text is editable only for ON and Display; Off (2) or no selection (-1) disables
			// it.
			if (this.comboBoxCompareCodeContentAction.SelectedIndex == 0 ||
				this.comboBoxCompareCodeContentAction.SelectedIndex == 1)    // 1:'Display'
			{
				fEnabled = true;
			}

			this.textCodeContent.Enabled = fEnabled;
		}
	}
}
