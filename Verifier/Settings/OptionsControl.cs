using System.Globalization;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Settings
{
    /// <summary>
    /// Base of the pages of the options dialog. Each page shows and edits one section of the
    /// user's or the application's settings; OptionsDialog reads and writes them through the
    /// page's properties.
    /// </summary>
    public class OptionsControl : UserControl
    {
        /// <summary>
        /// Values of the date and time format settings, parallel to the items of their combo
        /// boxes: the language's format, the system's, or ISO dates.
        /// </summary>
        protected static readonly string[] DateTimeFormats = new string[] { "LANG", "SYSTEM", "ISO" };

        public OptionsControl()
        {
        }

        /// <summary> Fills a language box with the languages' own names. </summary>
        protected static void FillLanguages(ComboBox comboLanguage, CultureInfo[] languages)
        {
            comboLanguage.Items.Clear();
            for (int i = 0; i < languages.Length; i++)
            {
                comboLanguage.Items.Add(languages[i].NativeName);
            }
        }

        /// <summary>
        /// Fills a format box with the date and time formats, translated under
        /// textID + "." + the format's value.
        /// </summary>
        protected static void FillDateTimeFormats(ComboBox comboDateTimeFormat, string textID)
        {
            for (int i = 0; i < DateTimeFormats.Length; i++)
            {
                comboDateTimeFormat.Items.Add(Localizator.Translate(textID + "." + DateTimeFormats[i], DateTimeFormats[i]));
            }
        }

        /// <summary>
        /// The language chosen in the box out of languages; kept while none is chosen.
        /// </summary>
        protected static CultureInfo SelectedLanguage(ComboBox comboLanguage, CultureInfo[] languages, CultureInfo kept)
        {
            if (comboLanguage.SelectedIndex >= 0)
                return languages[comboLanguage.SelectedIndex];
            return kept;
        }

        /// <summary>
        /// Chooses the language of the same LCID in the box; none where languages do not hold it.
        /// </summary>
        protected static void SelectLanguage(ComboBox comboLanguage, CultureInfo[] languages, CultureInfo language)
        {
            comboLanguage.SelectedIndex = -1;
            for (int i = 0; i < languages.Length; i++)
            {
                if (languages[i].LCID == language.LCID)
                    comboLanguage.SelectedIndex = i;
            }
        }

        /// <summary>
        /// The format chosen in the box (LANG, SYSTEM or ISO); kept while none is chosen.
        /// </summary>
        protected static string SelectedDateTimeFormat(ComboBox comboDateTimeFormat, string kept)
        {
            if (comboDateTimeFormat.SelectedIndex >= 0)
                return DateTimeFormats[comboDateTimeFormat.SelectedIndex];
            return kept;
        }

        /// <summary>
        /// Lets the user choose a folder, starting at path; path again where the choice is
        /// cancelled.
        /// </summary>
        protected static string BrowseFolder(string path)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = path;
                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.SelectedPath;
            }
            return path;
        }

        /// <summary>
        /// Sets up one row of a label and a drop-down list: the label at (left, top + 3),
        /// labelWidth wide, the list 8 pixels right of it, comboWidth wide; tab indices tabIndex
        /// and tabIndex + 1.
        /// </summary>
        protected static void InitializeComboRow(Label label, string labelName, string labelText, ComboBox combo, string comboName, int left, int top, int labelWidth, int comboWidth, int tabIndex)
        {
            label.Location = new System.Drawing.Point(left, top + 3);
            label.Name = labelName;
            label.Size = new System.Drawing.Size(labelWidth, 16);
            label.TabIndex = tabIndex;
            label.Text = labelText;
            combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            combo.Location = new System.Drawing.Point(left + labelWidth + 8, top);
            combo.Name = comboName;
            combo.Size = new System.Drawing.Size(comboWidth, 21);
            combo.TabIndex = tabIndex + 1;
        }
    }
}
