/*
 * Shows and edits the application's language and its date and time format, with a sample of the
 * current time. Setting LanguageIndexFile reloads the language list and reselects the language
 * held before it. Language and DateTimeFormatString read the combo boxes; while nothing is
 * selected, they fall back to the value last set. A change in either box redraws the sample
 * through ShowDateTimeExample.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Settings
{
    /// <summary>
    /// The language page: the language of the application, out of the languages of the language
    /// index, and how dates and times are shown.
    /// </summary>
    public class OptionsLanguageControl : OptionsControl
    {
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.Label labelDateTimeFormat;
        private System.Windows.Forms.ComboBox comboDateTimeFormat;
        private System.Windows.Forms.Label labelDateTimeExample;
        private System.Windows.Forms.TextBox textDateTimeExample;
        private string _languageIndexFile = "";
        /// <summary>
        /// Item i of comboLanguage is _languages[i]; the array stays empty until an index is read.
        /// </summary>
        private CultureInfo[] _languages = new CultureInfo[0];
        private CultureInfo _language = CultureInfo.CurrentUICulture;
        private string _dateTimeFormatString = "LANG";

        /// <summary>
        /// The language index; its languages fill the list. An index that cannot be read leaves
        /// the list empty.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LanguageIndexFile
        {
            get { return _languageIndexFile; }
            set
            {
                _languageIndexFile = value;
                // Read before the list is rebuilt, so the choice made in the box carries over, not
                // just the value last set.
                CultureInfo language = Language;
                // Cleared first so that a failed read leaves an empty list matching the emptied
                // box, not the previous index's languages.
                _languages = new CultureInfo[0];
                try
                {
                    _languages = new TranslatorDictionary(value).AvailableLanguages;
                }
                catch
                {
                }
                FillLanguages(comboLanguage, _languages);
                // Reselects by LCID. A language the new index lacks leaves the box empty, while
                // Language still returns it.
                Language = language;
            }
        }

        /// <summary>
        /// The application's language. A language the index does not hold is kept as it is.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CultureInfo Language
        {
            get { return SelectedLanguage(comboLanguage, _languages, _language); }
            set
            {
                _language = value;
                SelectLanguage(comboLanguage, _languages, value);
            }
        }

        /// <summary>
        /// CULTURE/DATETIMEFORMAT: LANG, SYSTEM or ISO; another stored value is kept as it is.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DateTimeFormatString
        {
            get { return SelectedDateTimeFormat(comboDateTimeFormat, _dateTimeFormatString); }
            set
            {
                _dateTimeFormatString = value;
                // IndexOf gives -1 for a value outside DateTimeFormats, which clears the box, so
                // the getter returns the stored value unchanged.
                comboDateTimeFormat.SelectedIndex = Array.IndexOf(DateTimeFormats, value);
            }
        }

        public OptionsLanguageControl()
        {
            InitializeComponent();
            // Added once, after the box exists, so box index i is DateTimeFormats[i].
            FillDateTimeFormats(comboDateTimeFormat, "OptionsLanguageControl.DateTimeFormat");
        }

        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDateTimeExample();
        }

        private void comboDateTimeFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDateTimeExample();
        }

        /// <summary>
        /// The current time as the chosen setting shows it: in the chosen language's format, the
        /// system's, or as an ISO date.
        /// </summary>
        private void ShowDateTimeExample()
        {
            DateTime now = DateTime.Now;
            string format = DateTimeFormatString;
            // Every other value, ISO or an unknown kept one, takes the fixed pattern; its colons
            // are quoted so they stay literal.
            if (format == "LANG")
                textDateTimeExample.Text = now.ToString(Language);
            else if (format == "SYSTEM")
                textDateTimeExample.Text = now.ToString(CultureInfo.CurrentCulture);
            else
                textDateTimeExample.Text = now.ToString("yyyy-MM-dd HH':'mm':'ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The rows sit 30 pixels apart, and with labelWidth 150 each box starts at 12 + 150 + 8 =
        /// 170, the x of the example box.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboLanguage = new System.Windows.Forms.ComboBox();
            this.labelDateTimeFormat = new System.Windows.Forms.Label();
            this.comboDateTimeFormat = new System.Windows.Forms.ComboBox();
            this.labelDateTimeExample = new System.Windows.Forms.Label();
            this.textDateTimeExample = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelLanguage, comboLanguage
            // 
            InitializeComboRow(this.labelLanguage, "labelLanguage", "Language:", this.comboLanguage, "comboLanguage", 12, 12, 150, 260, 0);
            this.comboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // labelDateTimeFormat, comboDateTimeFormat
            // 
            InitializeComboRow(this.labelDateTimeFormat, "labelDateTimeFormat", "Date and time:", this.comboDateTimeFormat, "comboDateTimeFormat", 12, 42, 150, 260, 2);
            this.comboDateTimeFormat.SelectedIndexChanged += new System.EventHandler(this.comboDateTimeFormat_SelectedIndexChanged);
            // 
            // labelDateTimeExample
            // 
            this.labelDateTimeExample.Location = new System.Drawing.Point(12, 75);
            this.labelDateTimeExample.Name = "labelDateTimeExample";
            this.labelDateTimeExample.Size = new System.Drawing.Size(150, 16);
            this.labelDateTimeExample.TabIndex = 4;
            this.labelDateTimeExample.Text = "Example: ";
            // 
            // textDateTimeExample
            // 
            this.textDateTimeExample.Location = new System.Drawing.Point(170, 72);
            this.textDateTimeExample.Name = "textDateTimeExample";
            this.textDateTimeExample.Size = new System.Drawing.Size(260, 20);
            this.textDateTimeExample.TabIndex = 5;
            this.textDateTimeExample.ReadOnly = true;
            // 
            // OptionsLanguageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboLanguage);
            this.Controls.Add(this.labelDateTimeFormat);
            this.Controls.Add(this.comboDateTimeFormat);
            this.Controls.Add(this.labelDateTimeExample);
            this.Controls.Add(this.textDateTimeExample);
            this.Name = "OptionsLanguageControl";
            this.Size = new System.Drawing.Size(737, 603);
            this.ResumeLayout(false);
        }
    }
}
