/*
 * Edits date-limit settings for one symbology panel and copies them between related GS1 panels
 * hosted in the same dialog. Each public int property reads or writes either the checkbox or one
 * designer-created NumericUpDown, so the controls themselves hold all the state. A user edit
 * raises ValueChanged or CheckedChanged, and those handlers pass this panel to the host
 * ConfigSymbologiesDialog's Synchronize. The Synchronize override here copies only differing
 * values from a source panel, and every such copy raises the same events again. Validating keeps
 * each due, best-before and expiration From no higher than its To for user edits, and Load
 * replaces the label texts with localized captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Settings panel for stacked GS1 DataBar Expanded codes. It adds a switch for date-limit
    /// checks and a From/To pair of whole-number bounds for each of five GS1 dates on top of the
    /// base module-size settings.
    /// </summary>
    class ConfigSymbologyRSSExpandedStackedControl : ConfigSymbologyGS1ModuleSizeControl
    {
        #region Attributes

        #region Mapping

        #region Property

        #region Parameters

        /// <summary>
        /// Exposed as an int rather than a bool. The Category, Description and Browsable attributes
        /// let a PropertyGrid show it with the date bounds.
        /// </summary>
        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Check Date Limit")]
        [System.ComponentModel.Browsable(true)]
        public int CheckDateLimit
        {
            // Assigning a state different from the current one raises CheckedChanged, which
            // enables or disables the ten boxes and calls the dialog's Synchronize. Assigning the
            // current state raises nothing.
            set
            {
                // Only 1 switches the check on. Any other number, including 2 or -1, switches it
                // off.
                this.checkDateLimit.Checked = (1 == value);
            }
            get
            {
                // Returns only 1 or 0, so it round-trips through the setter.
                if (this.checkDateLimit.Checked)
                    return 1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// From is held to -9999..0 and To to 0..9999, so the production pair always spans zero:
        /// From is a bound at or below zero and To one at or above it.
        /// </summary>
        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Production Date From")]
        [System.ComponentModel.Browsable(true)]
        public int ProductionDateFrom
        {
            set
            {
                // Must lie in -9999..0, the range this box is given in InitializeComponent. A
                // positive value throws ArgumentOutOfRangeException.
                this.numericUpDownProductionDateFrom.Value = (decimal)value;
            }
            get
            {
                // The boxes show no decimal places, so the cast to int does not cut off a
                // fraction.
                return (int)this.numericUpDownProductionDateFrom.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Production Date To")]
        [System.ComponentModel.Browsable(true)]
        public int ProductionDateTo
        {
            set
            {
                // Must lie in 0..9999. A negative value throws ArgumentOutOfRangeException.
                this.numericUpDownProductionDateTo.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownProductionDateTo.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Due Date From")]
        [System.ComponentModel.Browsable(true)]
        public int DueDateFrom
        {
            set
            {
                // Due, best-before and expiration From boxes accept 0..9999, the same as their To
                // boxes, so only Validating keeps From no higher than To.
                this.numericUpDownDueDateFrom.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownDueDateFrom.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Due Date To")]
        [System.ComponentModel.Browsable(true)]
        public int DueDateTo
        {
            set
            {
                // NumericUpDown raises ValueChanged only when the new value differs from the old
                // one, so writing the current value here does not reach the dialog's Synchronize.
                this.numericUpDownDueDateTo.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownDueDateTo.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Packaging Date From")]
        [System.ComponentModel.Browsable(true)]
        public int PackagingDateFrom
        {
            set
            {
                // Like ProductionDateFrom, this box accepts only -9999..0.
                this.numericUpDownPackagingDateFrom.Value = (decimal)value;
            }
            get
            {
                // Returns a value in -9999..0, so code reading it must not assume it is
                // non-negative.
                return (int)this.numericUpDownPackagingDateFrom.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Packaging Date To")]
        [System.ComponentModel.Browsable(true)]
        public int PackagingDateTo
        {
            set
            {
                // Like every To box, this one accepts 0..9999 only. A negative value throws here
                // rather than being clamped.
                this.numericUpDownPackagingDateTo.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownPackagingDateTo.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Best Before Date From")]
        [System.ComponentModel.Browsable(true)]
        public int BestBeforeDateFrom
        {
            set
            {
                // Example: setting BestBeforeDateFrom to 20 while To is 10 is accepted as is. The
                // pair stays inverted until the user focuses and then leaves one of these two
                // boxes.
                this.numericUpDownBestBeforeDateFrom.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownBestBeforeDateFrom.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Best Before Date To")]
        [System.ComponentModel.Browsable(true)]
        public int BestBeforeDateTo
        {
            set
            {
                this.numericUpDownBestBeforeDateTo.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownBestBeforeDateTo.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Expiration Date From")]
        [System.ComponentModel.Browsable(true)]
        public int ExpirationDateFrom
        {
            set
            {
                this.numericUpDownExpirationDateFrom.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownExpirationDateFrom.Value;
            }
        }

        [System.ComponentModel.Category(@"Value")]
        [System.ComponentModel.Description(@"Expiration Date To")]
        [System.ComponentModel.Browsable(true)]
        public int ExpirationDateTo
        {
            set
            {
                this.numericUpDownExpirationDateTo.Value = (decimal)value;
            }
            get
            {
                return (int)this.numericUpDownExpirationDateTo.Value;
            }
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent also wires the Load, CheckedChanged, ValueChanged and Validating
        /// handlers used below.
        /// </summary>
        public ConfigSymbologyRSSExpandedStackedControl()
        {
            // The base constructor has already run before this body, and InitializeComponent
            // resizes tabControlAll, tabPageGeneral, labelNoProperties and labelCaption and adds
            // this panel's controls to tabPageGeneral.
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Event handlers

        /// <summary>
        /// Translate(this) runs first, and the specific label assignments after it set the final
        /// text. The captions here add the AI number, for example "Production date (AI 11)", so
        /// they replace the designer's shorter texts.
        /// </summary>
        private void ConfigSymbologyRSSExpandedStackedControl_Load(object sender, EventArgs e)
        {
            Localizator.Translate(this);
            string caption;
            // Each Translate call gets a resource key plus an English caption. Its result
            // overwrites the text that Translate(this) set on the same label just before. The
            // expiration heading uses "Expired date" here, not the designer's "Expiration date".
            caption = @"Expired date (AI 17)";
            this.labelExpirationDate.Text = Localizator.Translate(@"SymbolResult.Text.ExpirationDate", caption);
            caption = @"Production date (AI 11)";
            this.labelProductionDate.Text = Localizator.Translate(@"SymbolResult.Text.ProductionDate", caption);
            caption = @"Due date for amount on payment slip (AI 12)";
            this.labelDueDate.Text = Localizator.Translate(@"SymbolResult.Text.DueDate", caption);
            caption = @"Packaging date (AI 13)";
            this.labelPackagingDate.Text = Localizator.Translate(@"SymbolResult.Text.PackagingDate", caption);
            caption = @"Best before date (AI 15)";
            this.labelBestBeforeDate.Text = Localizator.Translate(@"SymbolResult.Text.BestBeforeDate", caption);
            caption = @"Check date limit";
            // Changing the checkbox Text does not raise CheckedChanged, so this line neither
            // toggles the boxes nor calls Synchronize.
            this.checkDateLimit.Text = Localizator.Translate(@"SymbolResult.Text.CheckDateLimit", caption);
            // All five "to" labels share one key and one caption, and the five "from" labels below
            // do the same.
            caption = @"to";
            this.labelProductionDateTo.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitTo", caption);
            this.labelDueDateTo.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitTo", caption);
            this.labelPackagingDateTo.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitTo", caption);
            this.labelBestBeforeDateTo.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitTo", caption);
            this.labelExpirationDateTo.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitTo", caption);
            caption = @"from";
            this.labelProductionDateFrom.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitFrom", caption);
            this.labelDueDateFrom.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitFrom", caption);
            this.labelPackagingDateFrom.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitFrom", caption);
            this.labelBestBeforeDateFrom.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitFrom", caption);
            this.labelExpirationDateFrom.Text = Localizator.Translate(@"SymbolResult.Text.DateLimitFrom", caption);
        }

        /// <summary>
        /// Turning the check off only disables the ten boxes. Their values are kept, are still read
        /// by the properties, and are still copied by Synchronize.
        /// </summary>
        private void checkDateLimit_CheckedChanged(object sender, EventArgs e)
        {
            // The designer attaches this handler after it sets Checked to true, so the handler
            // first runs on a later change. A disabled box cannot take focus, so the user cannot
            // edit it and it raises no Validating.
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
            // The checkbox state is shared with the other panels in the same way as the range
            // values.
            if ((null != this.ParentForm) && (this.ParentForm is ConfigSymbologiesDialog))
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
        }     

        /// <summary>
        /// Runs when a date box loses focus and keeps From no higher than To by moving the box just
        /// edited, never the other one. Example: Due From 30, To 10, and the user leaves To: To
        /// becomes 30. If the user leaves From instead, From drops to 10. Values set through the
        /// properties or Synchronize do not raise Validating, so this clamp does not apply to them.
        /// </summary>
        private void numericUpDownDateLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Production and packaging need no check here: their From boxes range over -9999..0
            // and their To boxes over 0..9999, so From can never exceed To.
            if (this.numericUpDownDueDateFrom.Value > this.numericUpDownDueDateTo.Value)
            {
                // Setting Value raises ValueChanged, so each correction is also passed on to the
                // dialog.
                if (sender == this.numericUpDownDueDateFrom)
                    this.numericUpDownDueDateFrom.Value = this.numericUpDownDueDateTo.Value;
                // Validating never sets e.Cancel, so focus always moves on after the clamp. At
                // most one of these two ifs can match the sender, so only the edited box moves.
                if (sender == this.numericUpDownDueDateTo)
                    this.numericUpDownDueDateTo.Value = this.numericUpDownDueDateFrom.Value;
            }
            // When the sender belongs to another pair, an inverted best-before pair is left as it
            // is because neither branch matches. Example: best-before From 40 and To 20 stay
            // unchanged when the user leaves the due From box.
            if (this.numericUpDownBestBeforeDateFrom.Value > this.numericUpDownBestBeforeDateTo.Value)
            {
                if (sender == this.numericUpDownBestBeforeDateFrom)
                    this.numericUpDownBestBeforeDateFrom.Value = this.numericUpDownBestBeforeDateTo.Value;
                if (sender == this.numericUpDownBestBeforeDateTo)
                    this.numericUpDownBestBeforeDateTo.Value = this.numericUpDownBestBeforeDateFrom.Value;
            }
            if (this.numericUpDownExpirationDateFrom.Value > this.numericUpDownExpirationDateTo.Value)
            {
                // Example: the user types 30 into expiration From while To is 10. ValueChanged has
                // already passed 30 on. Leaving From sets it to 10 here, which raises ValueChanged
                // and passes 10 on.
                if (sender == this.numericUpDownExpirationDateFrom)
                    this.numericUpDownExpirationDateFrom.Value = this.numericUpDownExpirationDateTo.Value;
                if (sender == this.numericUpDownExpirationDateTo)
                    this.numericUpDownExpirationDateTo.Value = this.numericUpDownExpirationDateFrom.Value;
            }
        }

        /// <summary>
        /// Fires on every step or keystroke, before Validating, so a briefly inverted range can
        /// reach the other panels before the clamp corrects it.
        /// </summary>
        private void numericUpDownDateLimit_ValueChanged(object sender, EventArgs e)
        {
            // Only a ConfigSymbologiesDialog host gets the change. Under any other parent, the
            // values stay in this panel.
            if ((null != this.ParentForm) && (this.ParentForm is ConfigSymbologiesDialog))
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
        }

        #endregion

        /// <summary>
        /// Copies the date-limit settings from a related GS1 panel into this one after the base
        /// class has copied its own settings. Only assignments differ between panels, so once the
        /// values match, no further change events fire and the exchange between panels stops.
        /// </summary>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            // The base settings are copied first. The self-check below does not guard this call,
            // so the base class receives the control even when it is this panel.
            base.Synchronize(control);
            // A panel passed to itself has nothing to copy.
            if (control != this)
            {
                // The same eleven values are copied from each matching panel type. These checks
                // are separate ifs, so a type that matches more than one block is copied more than
                // once.
                if (control is ConfigSymbologyRSSExpandedStackedControl)
                {
                    // The is test above guarantees that this as cast is non-null.
                    ConfigSymbologyRSSExpandedStackedControl config_control = control as ConfigSymbologyRSSExpandedStackedControl;
                    // Each assignment raises CheckedChanged or ValueChanged, which calls the
                    // dialog's Synchronize again with this panel as the source. That can happen
                    // before the later fields have been copied.
                    if (this.CheckDateLimit != config_control.CheckDateLimit)
                        this.CheckDateLimit = config_control.CheckDateLimit;
                    // A NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                    // Minimum..Maximum. The copied value must fit this panel's ranges: production
                    // and packaging From take -9999..0, every other box takes 0..9999.
                    if (this.ProductionDateFrom != config_control.ProductionDateFrom)
                        this.ProductionDateFrom = config_control.ProductionDateFrom;
                    if (this.ProductionDateTo != config_control.ProductionDateTo)
                        this.ProductionDateTo = config_control.ProductionDateTo;
                    if (this.DueDateFrom != config_control.DueDateFrom)
                        this.DueDateFrom = config_control.DueDateFrom;
                    // Example: the source has due From 30 and To 40, and this panel has From 0 and
                    // To 10. Copying From first leaves the pair at 30 and 10 for a moment, and no
                    // clamp runs. This line then restores order with 40.
                    if (this.DueDateTo != config_control.DueDateTo)
                        this.DueDateTo = config_control.DueDateTo;
                    if (this.PackagingDateFrom != config_control.PackagingDateFrom)
                        this.PackagingDateFrom = config_control.PackagingDateFrom;
                    if (this.PackagingDateTo != config_control.PackagingDateTo)
                        this.PackagingDateTo = config_control.PackagingDateTo;
                    if (this.BestBeforeDateFrom != config_control.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = config_control.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != config_control.BestBeforeDateTo)
                        this.BestBeforeDateTo = config_control.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != config_control.ExpirationDateFrom)
                        this.ExpirationDateFrom = config_control.ExpirationDateFrom;
                    if (this.ExpirationDateTo != config_control.ExpirationDateTo)
                        this.ExpirationDateTo = config_control.ExpirationDateTo;
                }
                // If a setter throws for an out-of-range value, this method stops there. The
                // fields after it and any later blocks are then not copied.
                if (control is ConfigSymbologyEAN128Control)
                {
                    // This block has the same eleven properties and the same != guards as the
                    // block above. Only the source type differs.
                    ConfigSymbologyEAN128Control config_control = control as ConfigSymbologyEAN128Control;
                    if (this.CheckDateLimit != config_control.CheckDateLimit)
                        this.CheckDateLimit = config_control.CheckDateLimit;
                    if (this.ProductionDateFrom != config_control.ProductionDateFrom)
                        this.ProductionDateFrom = config_control.ProductionDateFrom;
                    if (this.ProductionDateTo != config_control.ProductionDateTo)
                        this.ProductionDateTo = config_control.ProductionDateTo;
                    if (this.DueDateFrom != config_control.DueDateFrom)
                        this.DueDateFrom = config_control.DueDateFrom;
                    if (this.DueDateTo != config_control.DueDateTo)
                        this.DueDateTo = config_control.DueDateTo;
                    if (this.PackagingDateFrom != config_control.PackagingDateFrom)
                        this.PackagingDateFrom = config_control.PackagingDateFrom;
                    if (this.PackagingDateTo != config_control.PackagingDateTo)
                        this.PackagingDateTo = config_control.PackagingDateTo;
                    if (this.BestBeforeDateFrom != config_control.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = config_control.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != config_control.BestBeforeDateTo)
                        this.BestBeforeDateTo = config_control.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != config_control.ExpirationDateFrom)
                        this.ExpirationDateFrom = config_control.ExpirationDateFrom;
                    if (this.ExpirationDateTo != config_control.ExpirationDateTo)
                        this.ExpirationDateTo = config_control.ExpirationDateTo;
                }
                if (control is ConfigSymbologyRSSExpandedControl)
                {
                    // The is test makes this cast non-null.
                    ConfigSymbologyRSSExpandedControl config_control = control as ConfigSymbologyRSSExpandedControl;
                    if (this.CheckDateLimit != config_control.CheckDateLimit)
                        this.CheckDateLimit = config_control.CheckDateLimit;
                    if (this.ProductionDateFrom != config_control.ProductionDateFrom)
                        this.ProductionDateFrom = config_control.ProductionDateFrom;
                    if (this.ProductionDateTo != config_control.ProductionDateTo)
                        this.ProductionDateTo = config_control.ProductionDateTo;
                    if (this.DueDateFrom != config_control.DueDateFrom)
                        this.DueDateFrom = config_control.DueDateFrom;
                    if (this.DueDateTo != config_control.DueDateTo)
                        this.DueDateTo = config_control.DueDateTo;
                    if (this.PackagingDateFrom != config_control.PackagingDateFrom)
                        this.PackagingDateFrom = config_control.PackagingDateFrom;
                    if (this.PackagingDateTo != config_control.PackagingDateTo)
                        this.PackagingDateTo = config_control.PackagingDateTo;
                    if (this.BestBeforeDateFrom != config_control.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = config_control.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != config_control.BestBeforeDateTo)
                        this.BestBeforeDateTo = config_control.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != config_control.ExpirationDateFrom)
                        this.ExpirationDateFrom = config_control.ExpirationDateFrom;
                    if (this.ExpirationDateTo != config_control.ExpirationDateTo)
                        this.ExpirationDateTo = config_control.ExpirationDateTo;
                }
                // A source that matches none of these four types, such as a panel without date
                // limits, gets only the base copy above.
                if (control is ConfigSymbologyGS1DatamatrixECC200Control)
                {
                    ConfigSymbologyGS1DatamatrixECC200Control config_control = control as ConfigSymbologyGS1DatamatrixECC200Control;
                    if (this.CheckDateLimit != config_control.CheckDateLimit)
                        this.CheckDateLimit = config_control.CheckDateLimit;
                    if (this.ProductionDateFrom != config_control.ProductionDateFrom)
                        this.ProductionDateFrom = config_control.ProductionDateFrom;
                    if (this.ProductionDateTo != config_control.ProductionDateTo)
                        this.ProductionDateTo = config_control.ProductionDateTo;
                    if (this.DueDateFrom != config_control.DueDateFrom)
                        this.DueDateFrom = config_control.DueDateFrom;
                    if (this.DueDateTo != config_control.DueDateTo)
                        this.DueDateTo = config_control.DueDateTo;
                    if (this.PackagingDateFrom != config_control.PackagingDateFrom)
                        this.PackagingDateFrom = config_control.PackagingDateFrom;
                    if (this.PackagingDateTo != config_control.PackagingDateTo)
                        this.PackagingDateTo = config_control.PackagingDateTo;
                    if (this.BestBeforeDateFrom != config_control.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = config_control.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != config_control.BestBeforeDateTo)
                        this.BestBeforeDateTo = config_control.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != config_control.ExpirationDateFrom)
                        this.ExpirationDateFrom = config_control.ExpirationDateFrom;
                    if (this.ExpirationDateTo != config_control.ExpirationDateTo)
                        this.ExpirationDateTo = config_control.ExpirationDateTo;
                }
            }
        }

        #region Component designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false from a finalizer. Managed
            // components are released only in the true case.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base class disposes its own controls and the children added to tabPageGeneral.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each of the five dates has a heading label, a from label with its box, and a to label
        /// with its box. They are laid out as rows below checkDateLimit on tabPageGeneral.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownExpirationDateTo;
        private System.Windows.Forms.Label labelExpirationDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownExpirationDateFrom;
        private System.Windows.Forms.Label labelExpirationDateFrom;
        private System.Windows.Forms.Label labelExpirationDate;
        private System.Windows.Forms.NumericUpDown numericUpDownBestBeforeDateTo;
        private System.Windows.Forms.Label labelBestBeforeDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownBestBeforeDateFrom;
        private System.Windows.Forms.Label labelBestBeforeDateFrom;
        private System.Windows.Forms.Label labelBestBeforeDate;
        private System.Windows.Forms.NumericUpDown numericUpDownPackagingDateTo;
        private System.Windows.Forms.Label labelPackagingDateTo;
        /// <summary>
        /// The packaging and production From boxes are the only ones that set Maximum to 0 and a
        /// negative Minimum. The other eight set only Maximum 9999 and keep the NumericUpDown
        /// default Minimum of 0, which gives them 0..9999.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownPackagingDateFrom;
        private System.Windows.Forms.Label labelPackagingDateFrom;
        private System.Windows.Forms.Label labelPackagingDate;
        private System.Windows.Forms.NumericUpDown numericUpDownDueDateTo;
        private System.Windows.Forms.Label labelDueDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownDueDateFrom;
        private System.Windows.Forms.Label labelDueDateFrom;
        private System.Windows.Forms.Label labelDueDate;
        private System.Windows.Forms.NumericUpDown numericUpDownProductionDateTo;
        private System.Windows.Forms.Label labelProductionDateTo;
        /// <summary>
        /// A NumericUpDown starts at Value 0, so this box starts at the top of its -9999..0 range,
        /// and the production pair starts at 0 to 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownProductionDateFrom;
        private System.Windows.Forms.Label labelProductionDateFrom;
        private System.Windows.Forms.Label labelProductionDate;
        /// <summary>
        /// Starts checked, so all date boxes start enabled.
        /// </summary>
        private System.Windows.Forms.CheckBox checkDateLimit;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownExpirationDateTo = new System.Windows.Forms.NumericUpDown();
            this.labelExpirationDateTo = new System.Windows.Forms.Label();
            this.numericUpDownExpirationDateFrom = new System.Windows.Forms.NumericUpDown();
            this.labelExpirationDateFrom = new System.Windows.Forms.Label();
            this.labelExpirationDate = new System.Windows.Forms.Label();
            this.numericUpDownBestBeforeDateTo = new System.Windows.Forms.NumericUpDown();
            this.labelBestBeforeDateTo = new System.Windows.Forms.Label();
            this.numericUpDownBestBeforeDateFrom = new System.Windows.Forms.NumericUpDown();
            this.labelBestBeforeDateFrom = new System.Windows.Forms.Label();
            this.labelBestBeforeDate = new System.Windows.Forms.Label();
            this.numericUpDownPackagingDateTo = new System.Windows.Forms.NumericUpDown();
            this.labelPackagingDateTo = new System.Windows.Forms.Label();
            this.numericUpDownPackagingDateFrom = new System.Windows.Forms.NumericUpDown();
            this.labelPackagingDateFrom = new System.Windows.Forms.Label();
            this.labelPackagingDate = new System.Windows.Forms.Label();
            this.numericUpDownDueDateTo = new System.Windows.Forms.NumericUpDown();
            this.labelDueDateTo = new System.Windows.Forms.Label();
            this.numericUpDownDueDateFrom = new System.Windows.Forms.NumericUpDown();
            this.labelDueDateFrom = new System.Windows.Forms.Label();
            this.labelDueDate = new System.Windows.Forms.Label();
            this.numericUpDownProductionDateTo = new System.Windows.Forms.NumericUpDown();
            this.labelProductionDateTo = new System.Windows.Forms.Label();
            this.numericUpDownProductionDateFrom = new System.Windows.Forms.NumericUpDown();
            this.labelProductionDateFrom = new System.Windows.Forms.Label();
            this.labelProductionDate = new System.Windows.Forms.Label();
            this.checkDateLimit = new System.Windows.Forms.CheckBox();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(403, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.numericUpDownExpirationDateTo);
            this.tabPageGeneral.Controls.Add(this.labelExpirationDateTo);
            this.tabPageGeneral.Controls.Add(this.numericUpDownExpirationDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelExpirationDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelExpirationDate);
            this.tabPageGeneral.Controls.Add(this.numericUpDownBestBeforeDateTo);
            this.tabPageGeneral.Controls.Add(this.labelBestBeforeDateTo);
            this.tabPageGeneral.Controls.Add(this.numericUpDownBestBeforeDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelBestBeforeDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelBestBeforeDate);
            this.tabPageGeneral.Controls.Add(this.numericUpDownPackagingDateTo);
            this.tabPageGeneral.Controls.Add(this.labelPackagingDateTo);
            this.tabPageGeneral.Controls.Add(this.numericUpDownPackagingDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelPackagingDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelPackagingDate);
            this.tabPageGeneral.Controls.Add(this.numericUpDownDueDateTo);
            this.tabPageGeneral.Controls.Add(this.labelDueDateTo);
            this.tabPageGeneral.Controls.Add(this.numericUpDownDueDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelDueDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelDueDate);
            this.tabPageGeneral.Controls.Add(this.numericUpDownProductionDateTo);
            this.tabPageGeneral.Controls.Add(this.labelProductionDateTo);
            this.tabPageGeneral.Controls.Add(this.numericUpDownProductionDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelProductionDateFrom);
            this.tabPageGeneral.Controls.Add(this.labelProductionDate);
            this.tabPageGeneral.Controls.Add(this.checkDateLimit);
            this.tabPageGeneral.Size = new System.Drawing.Size(395, 636);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkDateLimit, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelProductionDate, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelProductionDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownProductionDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelProductionDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownProductionDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelDueDate, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelDueDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownDueDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelDueDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownDueDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelPackagingDate, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelPackagingDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownPackagingDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelPackagingDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownPackagingDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelBestBeforeDate, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelBestBeforeDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownBestBeforeDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelBestBeforeDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownBestBeforeDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelExpirationDate, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelExpirationDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownExpirationDateFrom, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelExpirationDateTo, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownExpirationDateTo, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(363, 21);
            this.labelNoProperties.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(403, 24);
            // 
            // numericUpDownExpirationDateTo
            // 
            this.numericUpDownExpirationDateTo.Location = new System.Drawing.Point(219, 268);
            this.numericUpDownExpirationDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExpirationDateTo.Name = "numericUpDownExpirationDateTo";
            this.numericUpDownExpirationDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownExpirationDateTo.TabIndex = 129;
            this.numericUpDownExpirationDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownExpirationDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelExpirationDateTo
            // 
            this.labelExpirationDateTo.Location = new System.Drawing.Point(162, 269);
            this.labelExpirationDateTo.Name = "labelExpirationDateTo";
            this.labelExpirationDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelExpirationDateTo.TabIndex = 128;
            this.labelExpirationDateTo.Text = "to";
            this.labelExpirationDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownExpirationDateFrom
            // 
            this.numericUpDownExpirationDateFrom.Location = new System.Drawing.Point(71, 268);
            this.numericUpDownExpirationDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExpirationDateFrom.Name = "numericUpDownExpirationDateFrom";
            this.numericUpDownExpirationDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownExpirationDateFrom.TabIndex = 127;
            this.numericUpDownExpirationDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownExpirationDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelExpirationDateFrom
            // 
            this.labelExpirationDateFrom.Location = new System.Drawing.Point(17, 270);
            this.labelExpirationDateFrom.Name = "labelExpirationDateFrom";
            this.labelExpirationDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelExpirationDateFrom.TabIndex = 126;
            this.labelExpirationDateFrom.Text = "from";
            this.labelExpirationDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelExpirationDate
            // 
            this.labelExpirationDate.Location = new System.Drawing.Point(10, 244);
            this.labelExpirationDate.Name = "labelExpirationDate";
            this.labelExpirationDate.Size = new System.Drawing.Size(355, 21);
            this.labelExpirationDate.TabIndex = 125;
            this.labelExpirationDate.Text = "Expiration date";
            // 
            // numericUpDownBestBeforeDateTo
            // 
            this.numericUpDownBestBeforeDateTo.Location = new System.Drawing.Point(219, 219);
            this.numericUpDownBestBeforeDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownBestBeforeDateTo.Name = "numericUpDownBestBeforeDateTo";
            this.numericUpDownBestBeforeDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBestBeforeDateTo.TabIndex = 124;
            this.numericUpDownBestBeforeDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownBestBeforeDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelBestBeforeDateTo
            // 
            this.labelBestBeforeDateTo.Location = new System.Drawing.Point(162, 219);
            this.labelBestBeforeDateTo.Name = "labelBestBeforeDateTo";
            this.labelBestBeforeDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelBestBeforeDateTo.TabIndex = 123;
            this.labelBestBeforeDateTo.Text = "to";
            this.labelBestBeforeDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownBestBeforeDateFrom
            // 
            this.numericUpDownBestBeforeDateFrom.Location = new System.Drawing.Point(71, 219);
            this.numericUpDownBestBeforeDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownBestBeforeDateFrom.Name = "numericUpDownBestBeforeDateFrom";
            this.numericUpDownBestBeforeDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBestBeforeDateFrom.TabIndex = 122;
            this.numericUpDownBestBeforeDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownBestBeforeDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelBestBeforeDateFrom
            // 
            this.labelBestBeforeDateFrom.Location = new System.Drawing.Point(17, 221);
            this.labelBestBeforeDateFrom.Name = "labelBestBeforeDateFrom";
            this.labelBestBeforeDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelBestBeforeDateFrom.TabIndex = 121;
            this.labelBestBeforeDateFrom.Text = "from";
            this.labelBestBeforeDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelBestBeforeDate
            // 
            this.labelBestBeforeDate.Location = new System.Drawing.Point(10, 195);
            this.labelBestBeforeDate.Name = "labelBestBeforeDate";
            this.labelBestBeforeDate.Size = new System.Drawing.Size(355, 21);
            this.labelBestBeforeDate.TabIndex = 120;
            this.labelBestBeforeDate.Text = "Best before date";
            // 
            // numericUpDownPackagingDateTo
            // 
            this.numericUpDownPackagingDateTo.Location = new System.Drawing.Point(219, 168);
            this.numericUpDownPackagingDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownPackagingDateTo.Name = "numericUpDownPackagingDateTo";
            this.numericUpDownPackagingDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownPackagingDateTo.TabIndex = 119;
            this.numericUpDownPackagingDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownPackagingDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelPackagingDateTo
            // 
            this.labelPackagingDateTo.Location = new System.Drawing.Point(162, 170);
            this.labelPackagingDateTo.Name = "labelPackagingDateTo";
            this.labelPackagingDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelPackagingDateTo.TabIndex = 118;
            this.labelPackagingDateTo.Text = "to";
            this.labelPackagingDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownPackagingDateFrom
            // 
            this.numericUpDownPackagingDateFrom.Location = new System.Drawing.Point(71, 170);
            this.numericUpDownPackagingDateFrom.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownPackagingDateFrom.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericUpDownPackagingDateFrom.Name = "numericUpDownPackagingDateFrom";
            this.numericUpDownPackagingDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownPackagingDateFrom.TabIndex = 117;
            this.numericUpDownPackagingDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownPackagingDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelPackagingDateFrom
            // 
            this.labelPackagingDateFrom.Location = new System.Drawing.Point(17, 170);
            this.labelPackagingDateFrom.Name = "labelPackagingDateFrom";
            this.labelPackagingDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelPackagingDateFrom.TabIndex = 116;
            this.labelPackagingDateFrom.Text = "from";
            this.labelPackagingDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPackagingDate
            // 
            this.labelPackagingDate.Location = new System.Drawing.Point(10, 144);
            this.labelPackagingDate.Name = "labelPackagingDate";
            this.labelPackagingDate.Size = new System.Drawing.Size(355, 21);
            this.labelPackagingDate.TabIndex = 115;
            this.labelPackagingDate.Text = "Packaging date";
            // 
            // numericUpDownDueDateTo
            // 
            this.numericUpDownDueDateTo.Location = new System.Drawing.Point(219, 117);
            this.numericUpDownDueDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDueDateTo.Name = "numericUpDownDueDateTo";
            this.numericUpDownDueDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownDueDateTo.TabIndex = 114;
            this.numericUpDownDueDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownDueDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelDueDateTo
            // 
            this.labelDueDateTo.Location = new System.Drawing.Point(162, 119);
            this.labelDueDateTo.Name = "labelDueDateTo";
            this.labelDueDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelDueDateTo.TabIndex = 113;
            this.labelDueDateTo.Text = "to";
            this.labelDueDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownDueDateFrom
            // 
            this.numericUpDownDueDateFrom.Location = new System.Drawing.Point(71, 118);
            this.numericUpDownDueDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDueDateFrom.Name = "numericUpDownDueDateFrom";
            this.numericUpDownDueDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownDueDateFrom.TabIndex = 112;
            this.numericUpDownDueDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownDueDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelDueDateFrom
            // 
            this.labelDueDateFrom.Location = new System.Drawing.Point(17, 120);
            this.labelDueDateFrom.Name = "labelDueDateFrom";
            this.labelDueDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelDueDateFrom.TabIndex = 111;
            this.labelDueDateFrom.Text = "from";
            this.labelDueDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDueDate
            // 
            this.labelDueDate.Location = new System.Drawing.Point(10, 94);
            this.labelDueDate.Name = "labelDueDate";
            this.labelDueDate.Size = new System.Drawing.Size(355, 21);
            this.labelDueDate.TabIndex = 110;
            this.labelDueDate.Text = "Due date for amount on payment slip";
            // 
            // numericUpDownProductionDateTo
            // 
            this.numericUpDownProductionDateTo.Location = new System.Drawing.Point(219, 65);
            this.numericUpDownProductionDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownProductionDateTo.Name = "numericUpDownProductionDateTo";
            this.numericUpDownProductionDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownProductionDateTo.TabIndex = 109;
            this.numericUpDownProductionDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownProductionDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelProductionDateTo
            // 
            this.labelProductionDateTo.Location = new System.Drawing.Point(162, 68);
            this.labelProductionDateTo.Name = "labelProductionDateTo";
            this.labelProductionDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelProductionDateTo.TabIndex = 108;
            this.labelProductionDateTo.Text = "to";
            this.labelProductionDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownProductionDateFrom
            // 
            this.numericUpDownProductionDateFrom.Location = new System.Drawing.Point(71, 66);
            this.numericUpDownProductionDateFrom.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownProductionDateFrom.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericUpDownProductionDateFrom.Name = "numericUpDownProductionDateFrom";
            this.numericUpDownProductionDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownProductionDateFrom.TabIndex = 107;
            this.numericUpDownProductionDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownProductionDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelProductionDateFrom
            // 
            this.labelProductionDateFrom.Location = new System.Drawing.Point(17, 67);
            this.labelProductionDateFrom.Name = "labelProductionDateFrom";
            this.labelProductionDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelProductionDateFrom.TabIndex = 106;
            this.labelProductionDateFrom.Text = "from";
            this.labelProductionDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelProductionDate
            // 
            this.labelProductionDate.Location = new System.Drawing.Point(10, 41);
            this.labelProductionDate.Name = "labelProductionDate";
            this.labelProductionDate.Size = new System.Drawing.Size(355, 21);
            this.labelProductionDate.TabIndex = 105;
            this.labelProductionDate.Text = "Production date";
            // 
            // checkDateLimit
            // 
            this.checkDateLimit.Checked = true;
            this.checkDateLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDateLimit.Location = new System.Drawing.Point(3, 13);
            this.checkDateLimit.Name = "checkDateLimit";
            this.checkDateLimit.Size = new System.Drawing.Size(376, 21);
            this.checkDateLimit.TabIndex = 104;
            this.checkDateLimit.Text = "Check date limit";
            this.checkDateLimit.UseVisualStyleBackColor = true;
            this.checkDateLimit.CheckedChanged += new System.EventHandler(this.checkDateLimit_CheckedChanged);
            // 
            // ConfigSymbologyRSSExpandedStackedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyRSSExpandedStackedControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyRSSExpandedStackedControl_Load);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateFrom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #endregion
    }
}
