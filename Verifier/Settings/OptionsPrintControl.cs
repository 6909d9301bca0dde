/*
 * Shows and edits printout settings: content flags, a reflectance profile, four page margins, the
 * number of signature fields, and an optional separate language and date format for printouts.
 * Most properties read or write one control directly. SetNumeric clamps number writes into their
 * boxes' ranges, and the profile text maps to three radio buttons. The constructor loads the
 * languages of Localizator.Dictionary and fills both combo boxes. It then enables them by the
 * own-language check box, which EnableLanguage re-applies whenever that box changes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Settings
{
    /// <summary>
    /// The print page: what a printout holds, the page margins, the signature fields and the
    /// language and date format of printouts.
    /// </summary>
    public class OptionsPrintControl : OptionsControl
    {
        private System.Windows.Forms.CheckBox checkAutoprint;
        private System.Windows.Forms.CheckBox checkConfirmToPrint;
        private System.Windows.Forms.CheckBox checkShowCompany;
        private System.Windows.Forms.CheckBox checkRepeatHeader;
        private System.Windows.Forms.CheckBox checkShowScanLink;
        private System.Windows.Forms.CheckBox checkShowFileName;
        private System.Windows.Forms.CheckBox checkFileNameAtFooter;
        private System.Windows.Forms.CheckBox checkShow1DDetailEvaluation;
        private System.Windows.Forms.CheckBox checkLongFormat;
        private System.Windows.Forms.CheckBox checkShowIndividualScans;
        private System.Windows.Forms.CheckBox checkShowHistogram;
        private System.Windows.Forms.CheckBox checkPrintCodeWordTable;
        private System.Windows.Forms.RadioButton radioProfileComplete;
        private System.Windows.Forms.RadioButton radioProfilePartial;
        private System.Windows.Forms.RadioButton radioProfileNone;
        private System.Windows.Forms.GroupBox groupReflectanceProfile;
        private System.Windows.Forms.Label labelMarginTop;
        private System.Windows.Forms.NumericUpDown numericMarginTop;
        private System.Windows.Forms.Label labelMarginLeft;
        private System.Windows.Forms.NumericUpDown numericMarginLeft;
        private System.Windows.Forms.Label labelMarginBottom;
        private System.Windows.Forms.NumericUpDown numericMarginBottom;
        private System.Windows.Forms.Label labelMarginRight;
        private System.Windows.Forms.NumericUpDown numericMarginRight;
        private System.Windows.Forms.GroupBox groupMargins;
        private System.Windows.Forms.Label labelSignatureFields;
        private System.Windows.Forms.NumericUpDown numericSignatureFields;
        private System.Windows.Forms.CheckBox checkPrintLangIndividual;
        private System.Windows.Forms.Label labelPrintLanguage;
        private System.Windows.Forms.ComboBox comboPrintLanguage;
        private System.Windows.Forms.Label labelPrintDateTimeFormat;
        private System.Windows.Forms.ComboBox comboPrintDateTimeFormat;
        private System.Windows.Forms.GroupBox groupPrintLanguage;
        /// <summary>
        /// Item i of comboPrintLanguage is _languages[i]; the array stays empty when the dictionary
        /// cannot be read.
        /// </summary>
        private CultureInfo[] _languages = new CultureInfo[0];
        /// <summary>
        /// Returned by Language while the language box has no selection.
        /// </summary>
        private CultureInfo _language = CultureInfo.CurrentUICulture;
        /// <summary>
        /// Returned by PrintDateTimeFormat while the format box has no selection.
        /// </summary>
        private string _printDateTimeFormat = "LANG";

        /// <summary>
        /// Each flag property maps to one check box. Per InitializeComponent, company, ScanLink,
        /// file name, file name in footer, histogram and code word table start checked, and the
        /// rest start unchecked.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateAutoprintData
        {
            get { return checkAutoprint.Checked; }
            set { checkAutoprint.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateConfirmToPrint
        {
            get { return checkConfirmToPrint.Checked; }
            set { checkConfirmToPrint.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCompany
        {
            get { return checkShowCompany.Checked; }
            set { checkShowCompany.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RepeatHeader
        {
            get { return checkRepeatHeader.Checked; }
            set { checkRepeatHeader.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowScanLink
        {
            get { return checkShowScanLink.Checked; }
            set { checkShowScanLink.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowFileName
        {
            get { return checkShowFileName.Checked; }
            set { checkShowFileName.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FileNameAtFooter
        {
            get { return checkFileNameAtFooter.Checked; }
            set { checkFileNameAtFooter.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Show1DDetailEvaluation
        {
            get { return checkShow1DDetailEvaluation.Checked; }
            set { checkShow1DDetailEvaluation.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPrintingLongFormat
        {
            get { return checkLongFormat.Checked; }
            set { checkLongFormat.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowIndividualeScans
        {
            get { return checkShowIndividualScans.Checked; }
            set { checkShowIndividualScans.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowHistogram
        {
            get { return checkShowHistogram.Checked; }
            set { checkShowHistogram.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrintCodeWordTable
        {
            get { return checkPrintCodeWordTable.Checked; }
            set { checkPrintCodeWordTable.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageRandTop
        {
            // The four margin boxes run from 0 to 100 mm with 25 as the default. Writes go through
            // SetNumeric, so 150 is stored as 100.
            get { return (int)numericMarginTop.Value; }
            set { SetNumeric(numericMarginTop, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageRandLeft
        {
            get { return (int)numericMarginLeft.Value; }
            set { SetNumeric(numericMarginLeft, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageRandBottom
        {
            get { return (int)numericMarginBottom.Value; }
            set { SetNumeric(numericMarginBottom, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageRandRight
        {
            get { return (int)numericMarginRight.Value; }
            set { SetNumeric(numericMarginRight, value); }
        }

        /// <summary>
        /// Complete, Partial or None.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string KindOfReflectanceProfile
        {
            get
            {
                // Partial and None are tested first, so any state with neither of them checked
                // reads as Complete.
                if (radioProfilePartial.Checked)
                    return "Partial";
                if (radioProfileNone.Checked)
                    return "None";
                return "Complete";
            }
            set
            {
                // The comparison is exact: "partial", null or any unknown text selects Complete.
                radioProfilePartial.Checked = (value == "Partial");
                radioProfileNone.Checked = (value == "None");
                // Complete is derived from the other two, so exactly one button ends checked; for
                // example, "None" gives false, true, false.
                radioProfileComplete.Checked = !radioProfilePartial.Checked && !radioProfileNone.Checked;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SignatureFields
        {
            // The box allows 0 to 2 fields and starts at 2; a write of 5 is clamped to 2.
            get { return (int)numericSignatureFields.Value; }
            set { SetNumeric(numericSignatureFields, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrintLangSettingIndividual
        {
            get { return checkPrintLangIndividual.Checked; }
            set
            {
                checkPrintLangIndividual.Checked = value;
                // Also called directly, because CheckedChanged fires only when the value changes,
                // and the combo states must follow either way.
                EnableLanguage();
            }
        }

        /// <summary>
        /// Language of printouts. A language the index does not hold is kept as it is.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CultureInfo Language
        {
            get { return SelectedLanguage(comboPrintLanguage, _languages, _language); }
            set
            {
                _language = value;
                // Matching by LCID lets any CultureInfo with the same LCID select its item. If two
                // items share an LCID, the later one wins.
                SelectLanguage(comboPrintLanguage, _languages, value);
            }
        }

        /// <summary>
        /// CULTURE/PRINT_DATETIMEFORMAT: LANG, SYSTEM or ISO; another stored value is kept as it
        /// is.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrintDateTimeFormat
        {
            get { return SelectedDateTimeFormat(comboPrintDateTimeFormat, _printDateTimeFormat); }
            set
            {
                _printDateTimeFormat = value;
                // An unknown value gives index -1, which clears the box, and the getter then
                // returns that value unchanged.
                comboPrintDateTimeFormat.SelectedIndex = Array.IndexOf(DateTimeFormats, value);
            }
        }

        public OptionsPrintControl()
        {
            // InitializeComponent runs first because the combo boxes must exist before they are
            // filled.
            InitializeComponent();

            // The printout can be in any language of the application's language index.
            try
            {
                // Any exception here leaves _languages and the language box empty, so Language
                // returns only the value last set.
                _languages = Localizator.Dictionary.AvailableLanguages;
            }
            catch
            {
            }
            FillLanguages(comboPrintLanguage, _languages);
            // Both boxes are filled once, here, so their indices line up with _languages and
            // DateTimeFormats.
            FillDateTimeFormats(comboPrintDateTimeFormat, "OptionsPrintControl.DateTimeFormat");
            // checkPrintLangIndividual starts unchecked, so both boxes start disabled.
            EnableLanguage();
        }

        /// <summary>
        /// NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped first.
        /// </summary>
        private static void SetNumeric(NumericUpDown numeric, int value)
        {
            // Math.Min and Math.Max take the decimal overloads. For 150 against 0..100, Min gives
            // 100 and Max keeps it; for -5, Max gives 0.
            numeric.Value = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, value));
        }

        /// <summary>
        /// The print language and format are used only for an individual print language.
        /// </summary>
        private void EnableLanguage()
        {
            // Only Enabled changes. The selections stay, and Language and PrintDateTimeFormat
            // still return them while the boxes are disabled.
            comboPrintLanguage.Enabled = checkPrintLangIndividual.Checked;
            comboPrintDateTimeFormat.Enabled = checkPrintLangIndividual.Checked;
        }

        /// <summary>
        /// Keeps the combo boxes' enabled state in step when the user ticks or clears the box.
        /// </summary>
        private void checkPrintLangIndividual_CheckedChanged(object sender, EventArgs e)
        {
            EnableLanguage();
        }

        /// <summary>
        /// BeginInit and EndInit on the number boxes hold off range checks while Maximum, Minimum
        /// and Value are set in turn. Left-column check boxes sit at y = 12 + 24 · tab index, the
        /// last one (tab index 11) at 276, so the print language group starts below them at 312.
        /// Inside that group, with labelWidth 120, the combo boxes start at 12 + 120 + 8 = 140.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupPrintLanguage = new System.Windows.Forms.GroupBox();
            this.groupMargins = new System.Windows.Forms.GroupBox();
            this.groupReflectanceProfile = new System.Windows.Forms.GroupBox();
            this.checkAutoprint = new System.Windows.Forms.CheckBox();
            this.checkConfirmToPrint = new System.Windows.Forms.CheckBox();
            this.checkShowCompany = new System.Windows.Forms.CheckBox();
            this.checkRepeatHeader = new System.Windows.Forms.CheckBox();
            this.checkShowScanLink = new System.Windows.Forms.CheckBox();
            this.checkShowFileName = new System.Windows.Forms.CheckBox();
            this.checkFileNameAtFooter = new System.Windows.Forms.CheckBox();
            this.checkShow1DDetailEvaluation = new System.Windows.Forms.CheckBox();
            this.checkLongFormat = new System.Windows.Forms.CheckBox();
            this.checkShowIndividualScans = new System.Windows.Forms.CheckBox();
            this.checkShowHistogram = new System.Windows.Forms.CheckBox();
            this.checkPrintCodeWordTable = new System.Windows.Forms.CheckBox();
            this.radioProfileComplete = new System.Windows.Forms.RadioButton();
            this.radioProfilePartial = new System.Windows.Forms.RadioButton();
            this.radioProfileNone = new System.Windows.Forms.RadioButton();
            this.labelMarginTop = new System.Windows.Forms.Label();
            this.numericMarginTop = new System.Windows.Forms.NumericUpDown();
            this.labelMarginLeft = new System.Windows.Forms.Label();
            this.numericMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.labelMarginBottom = new System.Windows.Forms.Label();
            this.numericMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.labelMarginRight = new System.Windows.Forms.Label();
            this.numericMarginRight = new System.Windows.Forms.NumericUpDown();
            this.labelSignatureFields = new System.Windows.Forms.Label();
            this.numericSignatureFields = new System.Windows.Forms.NumericUpDown();
            this.checkPrintLangIndividual = new System.Windows.Forms.CheckBox();
            this.labelPrintLanguage = new System.Windows.Forms.Label();
            this.comboPrintLanguage = new System.Windows.Forms.ComboBox();
            this.labelPrintDateTimeFormat = new System.Windows.Forms.Label();
            this.comboPrintDateTimeFormat = new System.Windows.Forms.ComboBox();
            this.groupReflectanceProfile.SuspendLayout();
            this.groupMargins.SuspendLayout();
            this.groupPrintLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSignatureFields)).BeginInit();
            this.SuspendLayout();
            // 
            // checkAutoprint
            // 
            this.checkAutoprint.Location = new System.Drawing.Point(12, 12);
            this.checkAutoprint.Name = "checkAutoprint";
            this.checkAutoprint.Size = new System.Drawing.Size(340, 20);
            this.checkAutoprint.TabIndex = 0;
            this.checkAutoprint.Text = "Print automatically after each measurement";
            this.checkAutoprint.UseVisualStyleBackColor = true;
            // 
            // checkConfirmToPrint
            // 
            this.checkConfirmToPrint.Location = new System.Drawing.Point(12, 36);
            this.checkConfirmToPrint.Name = "checkConfirmToPrint";
            this.checkConfirmToPrint.Size = new System.Drawing.Size(340, 20);
            this.checkConfirmToPrint.TabIndex = 1;
            this.checkConfirmToPrint.Text = "Confirm before printing";
            this.checkConfirmToPrint.UseVisualStyleBackColor = true;
            // 
            // checkShowCompany
            // 
            this.checkShowCompany.Location = new System.Drawing.Point(12, 60);
            this.checkShowCompany.Name = "checkShowCompany";
            this.checkShowCompany.Size = new System.Drawing.Size(340, 20);
            this.checkShowCompany.TabIndex = 2;
            this.checkShowCompany.Text = "Print company";
            this.checkShowCompany.Checked = true;
            this.checkShowCompany.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowCompany.UseVisualStyleBackColor = true;
            // 
            // checkRepeatHeader
            // 
            this.checkRepeatHeader.Location = new System.Drawing.Point(12, 84);
            this.checkRepeatHeader.Name = "checkRepeatHeader";
            this.checkRepeatHeader.Size = new System.Drawing.Size(340, 20);
            this.checkRepeatHeader.TabIndex = 3;
            this.checkRepeatHeader.Text = "Repeat header on each page";
            this.checkRepeatHeader.UseVisualStyleBackColor = true;
            // 
            // checkShowScanLink
            // 
            this.checkShowScanLink.Location = new System.Drawing.Point(12, 108);
            this.checkShowScanLink.Name = "checkShowScanLink";
            this.checkShowScanLink.Size = new System.Drawing.Size(340, 20);
            this.checkShowScanLink.TabIndex = 4;
            this.checkShowScanLink.Text = "Print ScanLink";
            this.checkShowScanLink.Checked = true;
            this.checkShowScanLink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowScanLink.UseVisualStyleBackColor = true;
            // 
            // checkShowFileName
            // 
            this.checkShowFileName.Location = new System.Drawing.Point(12, 132);
            this.checkShowFileName.Name = "checkShowFileName";
            this.checkShowFileName.Size = new System.Drawing.Size(340, 20);
            this.checkShowFileName.TabIndex = 5;
            this.checkShowFileName.Text = "Print file name";
            this.checkShowFileName.Checked = true;
            this.checkShowFileName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowFileName.UseVisualStyleBackColor = true;
            // 
            // checkFileNameAtFooter
            // 
            this.checkFileNameAtFooter.Location = new System.Drawing.Point(12, 156);
            this.checkFileNameAtFooter.Name = "checkFileNameAtFooter";
            this.checkFileNameAtFooter.Size = new System.Drawing.Size(340, 20);
            this.checkFileNameAtFooter.TabIndex = 6;
            this.checkFileNameAtFooter.Text = "File name in the footer";
            this.checkFileNameAtFooter.Checked = true;
            this.checkFileNameAtFooter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkFileNameAtFooter.UseVisualStyleBackColor = true;
            // 
            // checkShow1DDetailEvaluation
            // 
            this.checkShow1DDetailEvaluation.Location = new System.Drawing.Point(12, 180);
            this.checkShow1DDetailEvaluation.Name = "checkShow1DDetailEvaluation";
            this.checkShow1DDetailEvaluation.Size = new System.Drawing.Size(340, 20);
            this.checkShow1DDetailEvaluation.TabIndex = 7;
            this.checkShow1DDetailEvaluation.Text = "Print 1D detail evaluation";
            this.checkShow1DDetailEvaluation.UseVisualStyleBackColor = true;
            // 
            // checkLongFormat
            // 
            this.checkLongFormat.Location = new System.Drawing.Point(12, 204);
            this.checkLongFormat.Name = "checkLongFormat";
            this.checkLongFormat.Size = new System.Drawing.Size(340, 20);
            this.checkLongFormat.TabIndex = 8;
            this.checkLongFormat.Text = "Print long format";
            this.checkLongFormat.UseVisualStyleBackColor = true;
            // 
            // checkShowIndividualScans
            // 
            this.checkShowIndividualScans.Location = new System.Drawing.Point(12, 228);
            this.checkShowIndividualScans.Name = "checkShowIndividualScans";
            this.checkShowIndividualScans.Size = new System.Drawing.Size(340, 20);
            this.checkShowIndividualScans.TabIndex = 9;
            this.checkShowIndividualScans.Text = "Print individual scans";
            this.checkShowIndividualScans.UseVisualStyleBackColor = true;
            // 
            // checkShowHistogram
            // 
            this.checkShowHistogram.Location = new System.Drawing.Point(12, 252);
            this.checkShowHistogram.Name = "checkShowHistogram";
            this.checkShowHistogram.Size = new System.Drawing.Size(340, 20);
            this.checkShowHistogram.TabIndex = 10;
            this.checkShowHistogram.Text = "Print histogram";
            this.checkShowHistogram.Checked = true;
            this.checkShowHistogram.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowHistogram.UseVisualStyleBackColor = true;
            // 
            // checkPrintCodeWordTable
            // 
            this.checkPrintCodeWordTable.Location = new System.Drawing.Point(12, 276);
            this.checkPrintCodeWordTable.Name = "checkPrintCodeWordTable";
            this.checkPrintCodeWordTable.Size = new System.Drawing.Size(340, 20);
            this.checkPrintCodeWordTable.TabIndex = 11;
            this.checkPrintCodeWordTable.Text = "Print code word table";
            this.checkPrintCodeWordTable.Checked = true;
            this.checkPrintCodeWordTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPrintCodeWordTable.UseVisualStyleBackColor = true;
            // 
            // radioProfileComplete
            // 
            this.radioProfileComplete.Location = new System.Drawing.Point(12, 20);
            this.radioProfileComplete.Name = "radioProfileComplete";
            this.radioProfileComplete.Size = new System.Drawing.Size(200, 20);
            this.radioProfileComplete.TabIndex = 0;
            this.radioProfileComplete.Text = "Complete";
            this.radioProfileComplete.Checked = true;
            this.radioProfileComplete.UseVisualStyleBackColor = true;
            // 
            // radioProfilePartial
            // 
            this.radioProfilePartial.Location = new System.Drawing.Point(12, 42);
            this.radioProfilePartial.Name = "radioProfilePartial";
            this.radioProfilePartial.Size = new System.Drawing.Size(200, 20);
            this.radioProfilePartial.TabIndex = 1;
            this.radioProfilePartial.Text = "Partial";
            this.radioProfilePartial.UseVisualStyleBackColor = true;
            // 
            // radioProfileNone
            // 
            this.radioProfileNone.Location = new System.Drawing.Point(12, 64);
            this.radioProfileNone.Name = "radioProfileNone";
            this.radioProfileNone.Size = new System.Drawing.Size(200, 20);
            this.radioProfileNone.TabIndex = 2;
            this.radioProfileNone.Text = "None";
            this.radioProfileNone.UseVisualStyleBackColor = true;
            // 
            // groupReflectanceProfile
            // 
            this.groupReflectanceProfile.Controls.Add(this.radioProfileComplete);
            this.groupReflectanceProfile.Controls.Add(this.radioProfilePartial);
            this.groupReflectanceProfile.Controls.Add(this.radioProfileNone);
            this.groupReflectanceProfile.Location = new System.Drawing.Point(370, 12);
            this.groupReflectanceProfile.Name = "groupReflectanceProfile";
            this.groupReflectanceProfile.Size = new System.Drawing.Size(350, 96);
            this.groupReflectanceProfile.TabIndex = 12;
            this.groupReflectanceProfile.TabStop = false;
            this.groupReflectanceProfile.Text = "Reflectance profile";
            // 
            // labelMarginTop
            // 
            this.labelMarginTop.Location = new System.Drawing.Point(12, 22);
            this.labelMarginTop.Name = "labelMarginTop";
            this.labelMarginTop.Size = new System.Drawing.Size(100, 16);
            this.labelMarginTop.TabIndex = 0;
            this.labelMarginTop.Text = "Top:";
            // 
            // numericMarginTop
            // 
            this.numericMarginTop.Location = new System.Drawing.Point(120, 20);
            this.numericMarginTop.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMarginTop.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericMarginTop.Name = "numericMarginTop";
            this.numericMarginTop.Size = new System.Drawing.Size(80, 20);
            this.numericMarginTop.TabIndex = 1;
            this.numericMarginTop.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // labelMarginLeft
            // 
            this.labelMarginLeft.Location = new System.Drawing.Point(12, 48);
            this.labelMarginLeft.Name = "labelMarginLeft";
            this.labelMarginLeft.Size = new System.Drawing.Size(100, 16);
            this.labelMarginLeft.TabIndex = 2;
            this.labelMarginLeft.Text = "Left:";
            // 
            // numericMarginLeft
            // 
            this.numericMarginLeft.Location = new System.Drawing.Point(120, 46);
            this.numericMarginLeft.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMarginLeft.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericMarginLeft.Name = "numericMarginLeft";
            this.numericMarginLeft.Size = new System.Drawing.Size(80, 20);
            this.numericMarginLeft.TabIndex = 3;
            this.numericMarginLeft.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // labelMarginBottom
            // 
            this.labelMarginBottom.Location = new System.Drawing.Point(12, 74);
            this.labelMarginBottom.Name = "labelMarginBottom";
            this.labelMarginBottom.Size = new System.Drawing.Size(100, 16);
            this.labelMarginBottom.TabIndex = 4;
            this.labelMarginBottom.Text = "Bottom:";
            // 
            // numericMarginBottom
            // 
            this.numericMarginBottom.Location = new System.Drawing.Point(120, 72);
            this.numericMarginBottom.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMarginBottom.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericMarginBottom.Name = "numericMarginBottom";
            this.numericMarginBottom.Size = new System.Drawing.Size(80, 20);
            this.numericMarginBottom.TabIndex = 5;
            this.numericMarginBottom.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // labelMarginRight
            // 
            this.labelMarginRight.Location = new System.Drawing.Point(12, 100);
            this.labelMarginRight.Name = "labelMarginRight";
            this.labelMarginRight.Size = new System.Drawing.Size(100, 16);
            this.labelMarginRight.TabIndex = 6;
            this.labelMarginRight.Text = "Right:";
            // 
            // numericMarginRight
            // 
            this.numericMarginRight.Location = new System.Drawing.Point(120, 98);
            this.numericMarginRight.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMarginRight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericMarginRight.Name = "numericMarginRight";
            this.numericMarginRight.Size = new System.Drawing.Size(80, 20);
            this.numericMarginRight.TabIndex = 7;
            this.numericMarginRight.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // groupMargins
            // 
            this.groupMargins.Controls.Add(this.labelMarginTop);
            this.groupMargins.Controls.Add(this.numericMarginTop);
            this.groupMargins.Controls.Add(this.labelMarginLeft);
            this.groupMargins.Controls.Add(this.numericMarginLeft);
            this.groupMargins.Controls.Add(this.labelMarginBottom);
            this.groupMargins.Controls.Add(this.numericMarginBottom);
            this.groupMargins.Controls.Add(this.labelMarginRight);
            this.groupMargins.Controls.Add(this.numericMarginRight);
            this.groupMargins.Location = new System.Drawing.Point(370, 116);
            this.groupMargins.Name = "groupMargins";
            this.groupMargins.Size = new System.Drawing.Size(350, 130);
            this.groupMargins.TabIndex = 13;
            this.groupMargins.TabStop = false;
            this.groupMargins.Text = "Page margins [mm]";
            // 
            // labelSignatureFields
            // 
            this.labelSignatureFields.Location = new System.Drawing.Point(370, 258);
            this.labelSignatureFields.Name = "labelSignatureFields";
            this.labelSignatureFields.Size = new System.Drawing.Size(150, 16);
            this.labelSignatureFields.TabIndex = 14;
            this.labelSignatureFields.Text = "Signature fields:";
            // 
            // numericSignatureFields
            // 
            this.numericSignatureFields.Location = new System.Drawing.Point(530, 256);
            this.numericSignatureFields.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericSignatureFields.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericSignatureFields.Name = "numericSignatureFields";
            this.numericSignatureFields.Size = new System.Drawing.Size(80, 20);
            this.numericSignatureFields.TabIndex = 15;
            this.numericSignatureFields.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // checkPrintLangIndividual
            // 
            this.checkPrintLangIndividual.Location = new System.Drawing.Point(12, 20);
            this.checkPrintLangIndividual.Name = "checkPrintLangIndividual";
            this.checkPrintLangIndividual.Size = new System.Drawing.Size(320, 20);
            this.checkPrintLangIndividual.TabIndex = 0;
            this.checkPrintLangIndividual.Text = "Print in its own language";
            this.checkPrintLangIndividual.UseVisualStyleBackColor = true;
            this.checkPrintLangIndividual.CheckedChanged += new System.EventHandler(this.checkPrintLangIndividual_CheckedChanged);
            // 
            // labelPrintLanguage, comboPrintLanguage
            // 
            InitializeComboRow(this.labelPrintLanguage, "labelPrintLanguage", "Language:", this.comboPrintLanguage, "comboPrintLanguage", 12, 47, 120, 200, 1);
            // 
            // labelPrintDateTimeFormat, comboPrintDateTimeFormat
            // 
            InitializeComboRow(this.labelPrintDateTimeFormat, "labelPrintDateTimeFormat", "Date and time:", this.comboPrintDateTimeFormat, "comboPrintDateTimeFormat", 12, 75, 120, 200, 3);
            // 
            // groupPrintLanguage
            // 
            this.groupPrintLanguage.Controls.Add(this.checkPrintLangIndividual);
            this.groupPrintLanguage.Controls.Add(this.labelPrintLanguage);
            this.groupPrintLanguage.Controls.Add(this.comboPrintLanguage);
            this.groupPrintLanguage.Controls.Add(this.labelPrintDateTimeFormat);
            this.groupPrintLanguage.Controls.Add(this.comboPrintDateTimeFormat);
            this.groupPrintLanguage.Location = new System.Drawing.Point(12, 312);
            this.groupPrintLanguage.Name = "groupPrintLanguage";
            this.groupPrintLanguage.Size = new System.Drawing.Size(708, 108);
            this.groupPrintLanguage.TabIndex = 16;
            this.groupPrintLanguage.TabStop = false;
            this.groupPrintLanguage.Text = "Print language";
            // 
            // OptionsPrintControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkAutoprint);
            this.Controls.Add(this.checkConfirmToPrint);
            this.Controls.Add(this.checkShowCompany);
            this.Controls.Add(this.checkRepeatHeader);
            this.Controls.Add(this.checkShowScanLink);
            this.Controls.Add(this.checkShowFileName);
            this.Controls.Add(this.checkFileNameAtFooter);
            this.Controls.Add(this.checkShow1DDetailEvaluation);
            this.Controls.Add(this.checkLongFormat);
            this.Controls.Add(this.checkShowIndividualScans);
            this.Controls.Add(this.checkShowHistogram);
            this.Controls.Add(this.checkPrintCodeWordTable);
            this.Controls.Add(this.groupReflectanceProfile);
            this.Controls.Add(this.groupMargins);
            this.Controls.Add(this.labelSignatureFields);
            this.Controls.Add(this.numericSignatureFields);
            this.Controls.Add(this.groupPrintLanguage);
            this.Name = "OptionsPrintControl";
            this.Size = new System.Drawing.Size(750, 600);
            this.groupReflectanceProfile.ResumeLayout(false);
            this.groupMargins.ResumeLayout(false);
            this.groupPrintLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSignatureFields)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
