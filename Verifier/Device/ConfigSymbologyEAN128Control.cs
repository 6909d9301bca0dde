/*
 * Binds a GS1-128 symbology settings page to integer and enum properties, and keeps its date-limit
 * settings in step with other pages of the parent dialog. The designer builds five From/To spinner
 * pairs of day offsets, and a single check-date-limit box enables or disables all ten spinners.
 * Any spinner change runs validation and then passes this control to the parent
 * ConfigSymbologiesDialog's Synchronize. Toggling the box also passes this control to that
 * Synchronize. When Synchronize is called on this page with another page as the source, it copies
 * the date-limit settings from any of four page types. Checkbox-backed properties map checked to 1
 * and unchecked to 0, and Load replaces the designer captions with localized text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Represents the EAN128 symbology parameters control
    /// </summary> 
    internal partial class ConfigSymbologyEAN128Control : ConfigSymbologyGS1ModuleSizeControl
    {
        /// <summary>
        /// Creates a new instance of the EAN128 parameters control
        /// </summary>
        public ConfigSymbologyEAN128Control()
        {
            // Builds the radio group, the checkboxes and the ten date spinners, with radioEAN and
            // checkDateLimit checked. The CheckedChanged handler is attached after Checked is set
            // to true, so it does not run during construction.
            InitializeComponent();
        }

        /// <summary>
        /// Load event
        /// </summary>
        private void ConfigSymbologyEAN128Control_Load(object sender, EventArgs e)
        {
            // Each Translate call pairs a resource key with English text. For radioEAN that text
            // is "GS1 AI", so it replaces the designer caption "EAN".
            checkBoxReportAsEAN.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN128Control.checkBoxReportAsEAN", "Report as EAN 128");
            checkBoxLinkFlagAsError.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN128Control.checkBoxLinkFlagAsError", "Interpret Composite link flag as an error");
            groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
            radioNone.Text = Localizator.Translate("Global.None", "None");
            radioEAN.Text = Localizator.Translate("ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN128Control.groupStructureType.radioEAN", "GS1 AI");

            // s holds the English text for the next key and is reassigned before each group. These
            // texts add the AI numbers that the designer captions lack.
            string s = "Expired date (AI 17)";
            labelExpirationDate.Text = Localizator.Translate("SymbolResult.Text.ExpirationDate", s);
            s = "Production date (AI 11)";
            labelProductionDate.Text = Localizator.Translate("SymbolResult.Text.ProductionDate", s);
            s = "Due date for amount on payment slip (AI 12)";
            labelDueDate.Text = Localizator.Translate("SymbolResult.Text.DueDate", s);
            s = "Packaging date (AI 13)";
            labelPackagingDate.Text = Localizator.Translate("SymbolResult.Text.PackagingDate", s);
            s = "Best before date (AI 15)";
            labelBestBeforeDate.Text = Localizator.Translate("SymbolResult.Text.BestBeforeDate", s);
            s = "Check date limit";
            checkDateLimit.Text = Localizator.Translate("SymbolResult.Text.CheckDateLimit", s);
            // One "to" key and, below, one "from" key serve all five date rows, so a single
            // translation relabels every row.
            s = "to";
            labelProductionDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", s);
            labelDueDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", s);
            labelPackagingDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", s);
            labelBestBeforeDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", s);
            labelExpirationDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", s);
            s = "from";
            labelProductionDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", s);
            labelDueDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", s);
            labelPackagingDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", s);
            labelBestBeforeDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", s);
            labelExpirationDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", s);
        }

        /// <summary>
        /// Gets or sets the GS1-128 structure type
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Structure ID")]
        public StructureIDType StructureID
        {
            // radioEAN maps to GS1. radioNone, or neither button being checked, maps to NONE, so
            // the getter returns no other StructureIDType value.
            get
            {
                if (radioNone.Checked)
                    return StructureIDType.NONE;
                else if (radioEAN.Checked)
                    return StructureIDType.GS1;
                else
                    return StructureIDType.NONE;
            }
            // Each button is set from its own comparison. Setting GS1 leaves radioNone false and
            // radioEAN true. Any value other than NONE or GS1 clears both buttons, and the getter
            // then reports NONE.
            set
            {
                radioNone.Checked = (value == StructureIDType.NONE);
                radioEAN.Checked = (value == StructureIDType.GS1);
            }
        }

        /// <summary>
        /// Gets or sets the Report As EAN
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Check Date Limit")]
        public int ReportAsEAN
        {
            get
            {
                if (checkBoxReportAsEAN.Checked) return 1;
                else return 0;
            }
            set
            {
                // Only exactly 1 checks the box, while 0, 2 and -1 all clear it. So writing 2 and
                // reading back gives 0.
                checkBoxReportAsEAN.Checked = (value == 1) ? true : false;
            }
        }

        /// <summary>
        /// Gets or sets the Link Flag As Error
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Link Flag As Error")]
        public int LinkFlagAsError
        {
            get
            {
                if (checkBoxLinkFlagAsError.Checked) return 1;
                else return 0;
            }
            set
            {
                // Follows the same 1-only rule as ReportAsEAN. Synchronize in this class never
                // copies this flag.
                checkBoxLinkFlagAsError.Checked = (value == 1) ? true : false;
            }
        }

        /// <summary>
        /// Gets or sets the Check Date Limit
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Check Date Limit")]
        public int CheckDateLimit
        {
            get
            {
                if (checkDateLimit.Checked) return 1;
                else return 0;
            }
            set
            {
                // Writing a different value raises CheckedChanged, which enables or disables all
                // ten spinners and notifies the dialog. Synchronize uses this setter when it
                // copies from another page.
                checkDateLimit.Checked = (value == 1) ? true : false;
            }
        }

        /// <summary>
        /// Gets or sets the Production Date From
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Production Date From")]
        public int ProductionDateFrom
        {
            // NumericUpDown.Value is a decimal. The spinners keep the default of zero decimal
            // places, so the cast returns the whole number shown.
            get { return (int)numericUpDownProductionDateFrom.Value; }
            // The designer limits this spinner to -9999 through 0, unlike most others.
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum, so ProductionDateFrom = 5 throws.
            set { numericUpDownProductionDateFrom.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Production Date To
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Production Date To")]
        public int ProductionDateTo
        {
            // Ranges 0 through 9999. Since ProductionDateFrom is at most 0, this pair can never be
            // inverted, and the Validating handler does not check it.
            get { return (int)numericUpDownProductionDateTo.Value; }
            set { numericUpDownProductionDateTo.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Due Date From
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Due Date From")]
        public int DueDateFrom
        {
            // Ranges 0 through 9999, the same as DueDateTo. So From can exceed To, which
            // numericUpDownDateLimit_Validating corrects.
            get { return (int)numericUpDownDueDateFrom.Value; }
            set { numericUpDownDueDateFrom.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Due Date To
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Due Date To")]
        public int DueDateTo
        {
            get { return (int)numericUpDownDueDateTo.Value; }
            set { numericUpDownDueDateTo.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Packaging Date From
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Packaging Date From")]
        public int PackagingDateFrom
        {
            // Like ProductionDateFrom, this spinner ranges -9999 through 0. Any positive value
            // written here throws.
            get { return (int)numericUpDownPackagingDateFrom.Value; }
            set { numericUpDownPackagingDateFrom.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Packaging Date To
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Packaging Date To")]
        public int PackagingDateTo
        {
            // Ranges 0 through 9999, so this value is never below PackagingDateFrom.
            get { return (int)numericUpDownPackagingDateTo.Value; }
            set { numericUpDownPackagingDateTo.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Best Before Date From
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Best Before Date From")]
        public int BestBeforeDateFrom
        {
            // Ranges 0 through 9999, as does BestBeforeDateTo, so this pair relies on the
            // Validating handler to stay ordered.
            get { return (int)numericUpDownBestBeforeDateFrom.Value; }
            set { numericUpDownBestBeforeDateFrom.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Best Before Date To
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Best Before Date To")]
        public int BestBeforeDateTo
        {
            get { return (int)numericUpDownBestBeforeDateTo.Value; }
            set { numericUpDownBestBeforeDateTo.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Expiration Date From
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Expiration Date From")]
        public int ExpirationDateFrom
        {
            get { return (int)numericUpDownExpirationDateFrom.Value; }
            set { numericUpDownExpirationDateFrom.Value = value; }
        }

        /// <summary>
        /// Gets or sets the Expiration Date To
        /// </summary>
        [Category("Value")]
        [Browsable(true)]
        [Description("Expiration Date To")]
        public int ExpirationDateTo
        {
            get { return (int)numericUpDownExpirationDateTo.Value; }
            // Maximum is 9999, so ExpirationDateTo = 10000 throws ArgumentOutOfRangeException.
            set { numericUpDownExpirationDateTo.Value = value; }
        }

        /// <summary>
        /// Occurs when the Check Date Limit is checked / unchecked
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        private void checkDateLimit_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling a spinner keeps its value. The properties still read and write disabled
            // spinners, and Synchronize still copies into them.
            this.numericUpDownProductionDateFrom.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownProductionDateTo.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownDueDateFrom.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownDueDateTo.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownPackagingDateFrom.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownPackagingDateTo.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownBestBeforeDateFrom.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownBestBeforeDateTo.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownExpirationDateFrom.Enabled = this.checkDateLimit.Checked;
            this.numericUpDownExpirationDateTo.Enabled = this.checkDateLimit.Checked;

            // Synchronize all controls
            if (this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog)
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
        }

        /// <summary>
        /// Occurs when the Date limit is checking
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        private void numericUpDownDateLimit_Validating(object sender, CancelEventArgs e)
        {
            // Checks only the Due, Best Before and Expiration pairs. The Production and Packaging
            // From spinners are capped at 0 and their To spinners start at 0, so those pairs
            // cannot be inverted.
            if (this.numericUpDownDueDateFrom.Value > this.numericUpDownDueDateTo.Value)
            {
                // Only the spinner being validated moves, onto its partner's value. With
                // DueDateFrom 30 and DueDateTo 10, validating From sets it to 10, while validating
                // To sets To to 30.
                if (sender == this.numericUpDownDueDateFrom)
                    this.numericUpDownDueDateFrom.Value = this.numericUpDownDueDateTo.Value;
                if (sender == this.numericUpDownDueDateTo)
                    this.numericUpDownDueDateTo.Value = this.numericUpDownDueDateFrom.Value;
            }
            if (this.numericUpDownBestBeforeDateFrom.Value > this.numericUpDownBestBeforeDateTo.Value)
            {
                if (sender == this.numericUpDownBestBeforeDateFrom)
                    this.numericUpDownBestBeforeDateFrom.Value = this.numericUpDownBestBeforeDateTo.Value;
                if (sender == this.numericUpDownBestBeforeDateTo)
                    this.numericUpDownBestBeforeDateTo.Value = this.numericUpDownBestBeforeDateFrom.Value;
            }
            // When the sender belongs to a different pair, an inverted pair is left as it is until
            // one of its own spinners is validated.
            if (this.numericUpDownExpirationDateFrom.Value > this.numericUpDownExpirationDateTo.Value)
            {
                if (sender == this.numericUpDownExpirationDateFrom)
                    this.numericUpDownExpirationDateFrom.Value = this.numericUpDownExpirationDateTo.Value;
                if (sender == this.numericUpDownExpirationDateTo)
                    this.numericUpDownExpirationDateTo.Value = this.numericUpDownExpirationDateFrom.Value;
            }
        }

        /// <summary>
        /// Occurs when the Date limit is changed
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        private void numericUpDownDateLimit_ValueChanged(object sender, EventArgs e)
        {
            // Calls Validate before notifying the dialog. Any Value that the Validating handler
            // rewrites raises ValueChanged and re-enters this handler.
            this.Validate();

            // Synchronize all controls
            if (this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog)
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
        }

        /// <summary>
        /// Synchronizes a this control depend on another
        /// </summary>
        /// <param name="control">a specified control to synchronize</param>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            // Runs the base class's Synchronize with the same source control before the date
            // limits are handled.
            base.Synchronize(control);

            // When the source is this page itself, its date limits are left unchanged.
            if (control != this)
            {
                // Only the four page types tested below act as sources here; for any other
                // ConfigSymbologyControl only the base step runs. Structure type, report-as-EAN
                // and link-flag settings are never copied by this override.
                if (control is ConfigSymbologyEAN128Control)
                {
                    ConfigSymbologyEAN128Control sr = control as ConfigSymbologyEAN128Control;
                    // CheckDateLimit is copied first, so its CheckedChanged handler sets the
                    // spinners' Enabled state before their values arrive. Each value is written
                    // only when it differs, and every write raises a change handler that passes
                    // this control to the dialog's Synchronize again.
                    if (this.CheckDateLimit != sr.CheckDateLimit)
                        this.CheckDateLimit = sr.CheckDateLimit;

                    // In each pair From is written before To. Every write goes through the
                    // property setters, so a source value outside this page's spinner range
                    // throws, for example a positive ProductionDateFrom.
                    if (this.ProductionDateFrom != sr.ProductionDateFrom)
                        this.ProductionDateFrom = sr.ProductionDateFrom;
                    if (this.ProductionDateTo != sr.ProductionDateTo)
                        this.ProductionDateTo = sr.ProductionDateTo;

                    if (this.DueDateFrom != sr.DueDateFrom)
                        this.DueDateFrom = sr.DueDateFrom;
                    if (this.DueDateTo != sr.DueDateTo)
                        this.DueDateTo = sr.DueDateTo;

                    if (this.PackagingDateFrom != sr.PackagingDateFrom)
                        this.PackagingDateFrom = sr.PackagingDateFrom;
                    if (this.PackagingDateTo != sr.PackagingDateTo)
                        this.PackagingDateTo = sr.PackagingDateTo;

                    if (this.BestBeforeDateFrom != sr.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = sr.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != sr.BestBeforeDateTo)
                        this.BestBeforeDateTo = sr.BestBeforeDateTo;

                    if (this.ExpirationDateFrom != sr.ExpirationDateFrom)
                        this.ExpirationDateFrom = sr.ExpirationDateFrom;
                    if (this.ExpirationDateTo != sr.ExpirationDateTo)
                        this.ExpirationDateTo = sr.ExpirationDateTo;
                }
                // Copies the same settings, in the same order, from an RSS Expanded page through
                // that type's properties of the same names.
                if (control is ConfigSymbologyRSSExpandedControl)
                {
                    ConfigSymbologyRSSExpandedControl sr = control as ConfigSymbologyRSSExpandedControl;
                    if (this.CheckDateLimit != sr.CheckDateLimit)
                        this.CheckDateLimit = sr.CheckDateLimit;

                    if (this.ProductionDateFrom != sr.ProductionDateFrom)
                        this.ProductionDateFrom = sr.ProductionDateFrom;
                    if (this.ProductionDateTo != sr.ProductionDateTo)
                        this.ProductionDateTo = sr.ProductionDateTo;

                    if (this.DueDateFrom != sr.DueDateFrom)
                        this.DueDateFrom = sr.DueDateFrom;
                    if (this.DueDateTo != sr.DueDateTo)
                        this.DueDateTo = sr.DueDateTo;

                    if (this.PackagingDateFrom != sr.PackagingDateFrom)
                        this.PackagingDateFrom = sr.PackagingDateFrom;
                    if (this.PackagingDateTo != sr.PackagingDateTo)
                        this.PackagingDateTo = sr.PackagingDateTo;

                    if (this.BestBeforeDateFrom != sr.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = sr.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != sr.BestBeforeDateTo)
                        this.BestBeforeDateTo = sr.BestBeforeDateTo;

                    if (this.ExpirationDateFrom != sr.ExpirationDateFrom)
                        this.ExpirationDateFrom = sr.ExpirationDateFrom;
                    if (this.ExpirationDateTo != sr.ExpirationDateTo)
                        this.ExpirationDateTo = sr.ExpirationDateTo;
                }
                // The type tests are separate ifs rather than else-ifs, so each matching test runs
                // its own copy. This one handles an RSS Expanded Stacked page.
                if (control is ConfigSymbologyRSSExpandedStackedControl)
                {
                    ConfigSymbologyRSSExpandedStackedControl sr = control as ConfigSymbologyRSSExpandedStackedControl;
                    if (this.CheckDateLimit != sr.CheckDateLimit)
                        this.CheckDateLimit = sr.CheckDateLimit;

                    if (this.ProductionDateFrom != sr.ProductionDateFrom)
                        this.ProductionDateFrom = sr.ProductionDateFrom;
                    if (this.ProductionDateTo != sr.ProductionDateTo)
                        this.ProductionDateTo = sr.ProductionDateTo;

                    if (this.DueDateFrom != sr.DueDateFrom)
                        this.DueDateFrom = sr.DueDateFrom;
                    if (this.DueDateTo != sr.DueDateTo)
                        this.DueDateTo = sr.DueDateTo;

                    if (this.PackagingDateFrom != sr.PackagingDateFrom)
                        this.PackagingDateFrom = sr.PackagingDateFrom;
                    if (this.PackagingDateTo != sr.PackagingDateTo)
                        this.PackagingDateTo = sr.PackagingDateTo;

                    if (this.BestBeforeDateFrom != sr.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = sr.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != sr.BestBeforeDateTo)
                        this.BestBeforeDateTo = sr.BestBeforeDateTo;

                    if (this.ExpirationDateFrom != sr.ExpirationDateFrom)
                        this.ExpirationDateFrom = sr.ExpirationDateFrom;
                    if (this.ExpirationDateTo != sr.ExpirationDateTo)
                        this.ExpirationDateTo = sr.ExpirationDateTo;
                }
                // Handles a GS1 DataMatrix ECC200 page, copying the check box and the ten limits
                // in the same order as the other sources.
                if (control is ConfigSymbologyGS1DatamatrixECC200Control)
                {
                    ConfigSymbologyGS1DatamatrixECC200Control sr = control as ConfigSymbologyGS1DatamatrixECC200Control;
                    if (this.CheckDateLimit != sr.CheckDateLimit)
                        this.CheckDateLimit = sr.CheckDateLimit;

                    if (this.ProductionDateFrom != sr.ProductionDateFrom)
                        this.ProductionDateFrom = sr.ProductionDateFrom;
                    if (this.ProductionDateTo != sr.ProductionDateTo)
                        this.ProductionDateTo = sr.ProductionDateTo;

                    if (this.DueDateFrom != sr.DueDateFrom)
                        this.DueDateFrom = sr.DueDateFrom;
                    if (this.DueDateTo != sr.DueDateTo)
                        this.DueDateTo = sr.DueDateTo;

                    if (this.PackagingDateFrom != sr.PackagingDateFrom)
                        this.PackagingDateFrom = sr.PackagingDateFrom;
                    if (this.PackagingDateTo != sr.PackagingDateTo)
                        this.PackagingDateTo = sr.PackagingDateTo;

                    if (this.BestBeforeDateFrom != sr.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = sr.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != sr.BestBeforeDateTo)
                        this.BestBeforeDateTo = sr.BestBeforeDateTo;

                    if (this.ExpirationDateFrom != sr.ExpirationDateFrom)
                        this.ExpirationDateFrom = sr.ExpirationDateFrom;
                    if (this.ExpirationDateTo != sr.ExpirationDateTo)
                        this.ExpirationDateTo = sr.ExpirationDateTo;
                }
            }
        }
    }
}
