/*
 * A Windows Forms settings panel for GS1 Data Matrix ECC 200 that extends the GS1 module-size
 * panel. It adds a structure-type choice, a pad-character checking choice, five from/to date-limit
 * ranges with one master check box, a module-size radio group and a quiet-zone check box shown
 * only in QR-code mode. Each value change and each toggle of the master check box passes this
 * control to the owning ConfigSymbologiesDialog's Synchronize. The Synchronize override works the
 * other way and copies date limits and the quiet-zone flag from another panel into this one. The
 * public properties turn the child controls into ints and enums for callers, and IsQRCode switches
 * the panel into QR-code mode.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Ixberel.IO.Localization;

namespace Verifier.Device {
    /// <summary>
    /// Summary description for ConfigSymbologyGS1DatamatrixECC200Control.
    /// </summary>
    internal partial class ConfigSymbologyGS1DatamatrixECC200Control : ConfigSymbologyGS1ModuleSizeControl {
        /// <summary>
        /// InitializeComponent creates every child control and wires the Load, CheckedChanged and
        /// ValueChanged handlers, so it must run before any property below, since each of them
        /// reads or writes those controls.
        /// </summary>
        public ConfigSymbologyGS1DatamatrixECC200Control() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Replaces the designer captions with localized text each time the control loads, so any
        /// caption change has to be made here or it is overwritten; each Translate call passes a
        /// key and an English fallback text.
        /// </summary>
        private void ConfigSymbologyGS1DatamatrixECC200Control_Load( object sender, EventArgs e ) {
            groupStructureType.Text = Localizator.Translate( "Global.StructureType", "Structure Type" );
            radioNone.Text = Localizator.Translate( "Global.None", "None" );
            // Uses the key of the EAN-128 panel's matching radio button, so the GS1 option reads
            // the same on both panels.
            radioEAN.Text = Localizator.Translate( "ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN128Control.groupStructureType.radioEAN", "GS1 AI" );

            // These fallbacks name the GS1 application identifier, such as AI 17, which the
            // designer captions lack.
            string defaultLabel = "Expired date (AI 17)";
            labelExpirationDate.Text = Localizator.Translate( "SymbolResult.Text.ExpirationDate", defaultLabel );
            defaultLabel = "Production date (AI 11)";
            labelProductionDate.Text = Localizator.Translate( "SymbolResult.Text.ProductionDate", defaultLabel );
            defaultLabel = "Due date for amount on payment slip (AI 12)";
            labelDueDate.Text = Localizator.Translate( "SymbolResult.Text.DueDate", defaultLabel );
            defaultLabel = "Packaging date (AI 13)";
            labelPackagingDate.Text = Localizator.Translate( "SymbolResult.Text.PackagingDate", defaultLabel );
            defaultLabel = "Best before date (AI 15)";
            labelBestBeforeDate.Text = Localizator.Translate( "SymbolResult.Text.BestBeforeDate", defaultLabel );
            defaultLabel = "Check date limit";
            checkDateLimit.Text = Localizator.Translate( "SymbolResult.Text.CheckDateLimit", defaultLabel );
            // A single "to" key and later a single "from" key serve all five date rows, so
            // translating either one changes every row.
            defaultLabel = "to";
            labelProductionDateTo.Text = Localizator.Translate( "SymbolResult.Text.DateLimitTo", defaultLabel );
            labelDueDateTo.Text = Localizator.Translate( "SymbolResult.Text.DateLimitTo", defaultLabel );
            labelPackagingDateTo.Text = Localizator.Translate( "SymbolResult.Text.DateLimitTo", defaultLabel );
            labelBestBeforeDateTo.Text = Localizator.Translate( "SymbolResult.Text.DateLimitTo", defaultLabel );
            labelExpirationDateTo.Text = Localizator.Translate( "SymbolResult.Text.DateLimitTo", defaultLabel );
            defaultLabel = "from";
            labelProductionDateFrom.Text = Localizator.Translate( "SymbolResult.Text.DateLimitFrom", defaultLabel );
            labelDueDateFrom.Text = Localizator.Translate( "SymbolResult.Text.DateLimitFrom", defaultLabel );
            labelPackagingDateFrom.Text = Localizator.Translate( "SymbolResult.Text.DateLimitFrom", defaultLabel );
            labelBestBeforeDateFrom.Text = Localizator.Translate( "SymbolResult.Text.DateLimitFrom", defaultLabel );
            labelExpirationDateFrom.Text = Localizator.Translate( "SymbolResult.Text.DateLimitFrom", defaultLabel );
            checkSpecialQuietzone.Text = Localizator.Translate( "ConfigSymbologiesDialog.panelControls.ConfigSymbologyQRCodeControl.checkSpecialQuietzone", "Quietzone with only one module width" );


            // The quiet-zone check box is made visible only by the IsQRCode setter, so in the code
            // shown this branch gives QR-code instances the shorter DPM captions.
            if ( checkSpecialQuietzone.Visible ) {
                radioDPMA.Text = "DPM A";
                radioDPMB.Text = "DPM B";
            }

            labelPadChars.Text = Localizator.Translate( "SymbolResult.Text.PadChars", "Pad Character" );
        }

        /// <summary>
        /// Enables or disables all ten range fields together, including production and packaging,
        /// so the ranges can be edited only while the master check box is ticked.
        /// </summary>
        private void checkDateLimit_CheckedChanged( object sender, EventArgs e ) {
            numericUpDownProductionDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownProductionDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownDueDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownDueDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownPackagingDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownPackagingDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownBestBeforeDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownBestBeforeDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownExpirationDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownExpirationDateTo.Enabled = checkDateLimit.Checked;
            // ParentForm is null until the panel is hosted in a form, so before that nothing is
            // forwarded; once hosted, the dialog receives this panel as the source of the change.
            if ( this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog ) {
                ( this.ParentForm as ConfigSymbologiesDialog ).Synchronize( this );
            }
        }

        /// <summary>
        /// Keeps From no greater than To for the due, best-before and expiration pairs by moving
        /// the field that raised the event onto its partner's value. The production and packaging
        /// pairs need no such check, because their From fields run from -9999 to 0 and their To
        /// fields start at 0. The event is never cancelled.
        /// </summary>
        private void numericUpDownDateLimit_Validating( object sender, CancelEventArgs e ) {
            // Example: with DueFrom 30 and DueTo 10, an event from DueFrom sets it to 10, and an
            // event from DueTo sets DueTo to 30. Either write raises ValueChanged and so triggers
            // a dialog sync.
            if ( numericUpDownDueDateFrom.Value > numericUpDownDueDateTo.Value ) {
                if ( sender == numericUpDownDueDateFrom ) {
                    numericUpDownDueDateFrom.Value = numericUpDownDueDateTo.Value;
                }
                if ( sender == numericUpDownDueDateTo ) {
                    numericUpDownDueDateTo.Value = numericUpDownDueDateFrom.Value;
                }
            }

            if ( numericUpDownBestBeforeDateFrom.Value > numericUpDownBestBeforeDateTo.Value ) {
                if ( sender == numericUpDownBestBeforeDateFrom ) {
                    numericUpDownBestBeforeDateFrom.Value = numericUpDownBestBeforeDateTo.Value;
                }
                if ( sender == numericUpDownBestBeforeDateTo ) {
                    numericUpDownBestBeforeDateTo.Value = numericUpDownBestBeforeDateFrom.Value;
                }
            }

            if ( numericUpDownExpirationDateFrom.Value > numericUpDownExpirationDateTo.Value ) {
                if ( sender == numericUpDownExpirationDateFrom ) {
                    numericUpDownExpirationDateFrom.Value = numericUpDownExpirationDateTo.Value;
                }
                if ( sender == numericUpDownExpirationDateTo ) {
                    numericUpDownExpirationDateTo.Value = numericUpDownExpirationDateFrom.Value;
                }
            }
        }

        /// <summary>
        /// Wired to ValueChanged on all ten range fields, so any change, whether typed in or set in
        /// code, is passed to the dialog with this panel as its source.
        /// </summary>
        private void numericUpDownDateLimit_ValueChanged( object sender, EventArgs e ) {
            if ( this.ParentForm != null && this.ParentForm is ConfigSymbologiesDialog ) {
                ( this.ParentForm as ConfigSymbologiesDialog ).Synchronize( this );
            }
        }

        #region ConfigSymbologyControl Members

        /// <summary>
        /// Copies settings from the given panel after the base class has synchronized its own
        /// share. Only the source types tested below contribute, and a panel of any other type
        /// changes nothing at this level.
        /// </summary>
        public override void Synchronize( ConfigSymbologyControl control ) {
            base.Synchronize( control );

            // Skips itself, so a change that this panel reports to the dialog is never copied back
            // onto its own fields.
            if ( control != this ) {
                if ( control is ConfigSymbologyGS1DatamatrixECC200Control ) {
                    ConfigSymbologyGS1DatamatrixECC200Control gs1DatamatrixECC200Control = control as ConfigSymbologyGS1DatamatrixECC200Control;

                    // Each value is written only when it differs. A field that already matches
                    // gets no write and raises no event, which ends the chain of dialog
                    // Synchronize calls that every write starts through the change handlers.
                    if ( this.CheckDateLimit != gs1DatamatrixECC200Control.CheckDateLimit ) {
                        this.CheckDateLimit = gs1DatamatrixECC200Control.CheckDateLimit;
                    }
                    if ( this.ProductionDateFrom != gs1DatamatrixECC200Control.ProductionDateFrom ) {
                        this.ProductionDateFrom = gs1DatamatrixECC200Control.ProductionDateFrom;
                    }
                    if ( this.ProductionDateTo != gs1DatamatrixECC200Control.ProductionDateTo ) {
                        this.ProductionDateTo = gs1DatamatrixECC200Control.ProductionDateTo;
                    }
                    if ( this.DueDateFrom != gs1DatamatrixECC200Control.DueDateFrom ) {
                        this.DueDateFrom = gs1DatamatrixECC200Control.DueDateFrom;
                    }
                    if ( this.DueDateTo != gs1DatamatrixECC200Control.DueDateTo ) {
                        this.DueDateTo = gs1DatamatrixECC200Control.DueDateTo;
                    }
                    if ( this.PackagingDateFrom != gs1DatamatrixECC200Control.PackagingDateFrom ) {
                        this.PackagingDateFrom = gs1DatamatrixECC200Control.PackagingDateFrom;
                    }
                    if ( this.PackagingDateTo != gs1DatamatrixECC200Control.PackagingDateTo ) {
                        this.PackagingDateTo = gs1DatamatrixECC200Control.PackagingDateTo;
                    }
                    if ( this.BestBeforeDateFrom != gs1DatamatrixECC200Control.BestBeforeDateFrom ) {
                        this.BestBeforeDateFrom = gs1DatamatrixECC200Control.BestBeforeDateFrom;
                    }
                    if ( this.BestBeforeDateTo != gs1DatamatrixECC200Control.BestBeforeDateTo ) {
                        this.BestBeforeDateTo = gs1DatamatrixECC200Control.BestBeforeDateTo;
                    }
                    if ( this.ExpirationDateFrom != gs1DatamatrixECC200Control.ExpirationDateFrom ) {
                        this.ExpirationDateFrom = gs1DatamatrixECC200Control.ExpirationDateFrom;
                    }
                    if ( this.ExpirationDateTo != gs1DatamatrixECC200Control.ExpirationDateTo ) {
                        this.ExpirationDateTo = gs1DatamatrixECC200Control.ExpirationDateTo;
                    }
                    // The quiet-zone flag moves between two panels of this type only when both are
                    // in QR-code mode, so a non-QR panel neither gives nor takes it.
                    if ( this.IsQRCode && gs1DatamatrixECC200Control.IsQRCode ) {
                        if ( this.IsSpecialQuietzone != gs1DatamatrixECC200Control.IsSpecialQuietzone ) {
                            this.IsSpecialQuietzone = gs1DatamatrixECC200Control.IsSpecialQuietzone;
                        }
                    }
                }

                // An EAN-128 panel supplies the same master flag and ten range values, but no
                // quiet-zone flag.
                if ( control is ConfigSymbologyEAN128Control ) {
                    ConfigSymbologyEAN128Control control128 = control as ConfigSymbologyEAN128Control;

                    if ( this.CheckDateLimit != control128.CheckDateLimit ) {
                        this.CheckDateLimit = control128.CheckDateLimit;
                    }
                    if ( this.ProductionDateFrom != control128.ProductionDateFrom ) {
                        this.ProductionDateFrom = control128.ProductionDateFrom;
                    }
                    if ( this.ProductionDateTo != control128.ProductionDateTo ) {
                        this.ProductionDateTo = control128.ProductionDateTo;
                    }
                    if ( this.DueDateFrom != control128.DueDateFrom ) {
                        this.DueDateFrom = control128.DueDateFrom;
                    }
                    if ( this.DueDateTo != control128.DueDateTo ) {
                        this.DueDateTo = control128.DueDateTo;
                    }
                    if ( this.PackagingDateFrom != control128.PackagingDateFrom ) {
                        this.PackagingDateFrom = control128.PackagingDateFrom;
                    }
                    if ( this.PackagingDateTo != control128.PackagingDateTo ) {
                        this.PackagingDateTo = control128.PackagingDateTo;
                    }
                    if ( this.BestBeforeDateFrom != control128.BestBeforeDateFrom ) {
                        this.BestBeforeDateFrom = control128.BestBeforeDateFrom;
                    }
                    if ( this.BestBeforeDateTo != control128.BestBeforeDateTo ) {
                        this.BestBeforeDateTo = control128.BestBeforeDateTo;
                    }
                    if ( this.ExpirationDateFrom != control128.ExpirationDateFrom ) {
                        this.ExpirationDateFrom = control128.ExpirationDateFrom;
                    }
                    if ( this.ExpirationDateTo != control128.ExpirationDateTo ) {
                        this.ExpirationDateTo = control128.ExpirationDateTo;
                    }
                }

                // An RSS Expanded panel supplies the same eleven values as the EAN-128 branch.
                if ( control is ConfigSymbologyRSSExpandedControl ) {
                    ConfigSymbologyRSSExpandedControl controlExpanded = control as ConfigSymbologyRSSExpandedControl;

                    if ( this.CheckDateLimit != controlExpanded.CheckDateLimit ) {
                        this.CheckDateLimit = controlExpanded.CheckDateLimit;
                    }
                    if ( this.ProductionDateFrom != controlExpanded.ProductionDateFrom ) {
                        this.ProductionDateFrom = controlExpanded.ProductionDateFrom;
                    }
                    if ( this.ProductionDateTo != controlExpanded.ProductionDateTo ) {
                        this.ProductionDateTo = controlExpanded.ProductionDateTo;
                    }
                    if ( this.DueDateFrom != controlExpanded.DueDateFrom ) {
                        this.DueDateFrom = controlExpanded.DueDateFrom;
                    }
                    if ( this.DueDateTo != controlExpanded.DueDateTo ) {
                        this.DueDateTo = controlExpanded.DueDateTo;
                    }
                    if ( this.PackagingDateFrom != controlExpanded.PackagingDateFrom ) {
                        this.PackagingDateFrom = controlExpanded.PackagingDateFrom;
                    }
                    if ( this.PackagingDateTo != controlExpanded.PackagingDateTo ) {
                        this.PackagingDateTo = controlExpanded.PackagingDateTo;
                    }
                    if ( this.BestBeforeDateFrom != controlExpanded.BestBeforeDateFrom ) {
                        this.BestBeforeDateFrom = controlExpanded.BestBeforeDateFrom;
                    }
                    if ( this.BestBeforeDateTo != controlExpanded.BestBeforeDateTo ) {
                        this.BestBeforeDateTo = controlExpanded.BestBeforeDateTo;
                    }
                    if ( this.ExpirationDateFrom != controlExpanded.ExpirationDateFrom ) {
                        this.ExpirationDateFrom = controlExpanded.ExpirationDateFrom;
                    }
                    if ( this.ExpirationDateTo != controlExpanded.ExpirationDateTo ) {
                        this.ExpirationDateTo = controlExpanded.ExpirationDateTo;
                    }
                }

                // An RSS Expanded Stacked panel supplies the same eleven values again.
                if ( control is ConfigSymbologyRSSExpandedStackedControl ) {
                    ConfigSymbologyRSSExpandedStackedControl controlExpandedStacked = control as ConfigSymbologyRSSExpandedStackedControl;

                    if ( this.CheckDateLimit != controlExpandedStacked.CheckDateLimit ) {
                        this.CheckDateLimit = controlExpandedStacked.CheckDateLimit;
                    }
                    if ( this.ProductionDateFrom != controlExpandedStacked.ProductionDateFrom ) {
                        this.ProductionDateFrom = controlExpandedStacked.ProductionDateFrom;
                    }
                    if ( this.ProductionDateTo != controlExpandedStacked.ProductionDateTo ) {
                        this.ProductionDateTo = controlExpandedStacked.ProductionDateTo;
                    }
                    if ( this.DueDateFrom != controlExpandedStacked.DueDateFrom ) {
                        this.DueDateFrom = controlExpandedStacked.DueDateFrom;
                    }
                    if ( this.DueDateTo != controlExpandedStacked.DueDateTo ) {
                        this.DueDateTo = controlExpandedStacked.DueDateTo;
                    }
                    if ( this.PackagingDateFrom != controlExpandedStacked.PackagingDateFrom ) {
                        this.PackagingDateFrom = controlExpandedStacked.PackagingDateFrom;
                    }
                    if ( this.PackagingDateTo != controlExpandedStacked.PackagingDateTo ) {
                        this.PackagingDateTo = controlExpandedStacked.PackagingDateTo;
                    }
                    if ( this.BestBeforeDateFrom != controlExpandedStacked.BestBeforeDateFrom ) {
                        this.BestBeforeDateFrom = controlExpandedStacked.BestBeforeDateFrom;
                    }
                    if ( this.BestBeforeDateTo != controlExpandedStacked.BestBeforeDateTo ) {
                        this.BestBeforeDateTo = controlExpandedStacked.BestBeforeDateTo;
                    }
                    if ( this.ExpirationDateFrom != controlExpandedStacked.ExpirationDateFrom ) {
                        this.ExpirationDateFrom = controlExpandedStacked.ExpirationDateFrom;
                    }
                    if ( this.ExpirationDateTo != controlExpandedStacked.ExpirationDateTo ) {
                        this.ExpirationDateTo = controlExpandedStacked.ExpirationDateTo;
                    }
                }

                // Only a panel in QR-code mode takes the quiet-zone flag from a QR-code panel;
                // date limits are not read from that type.
                if ( IsQRCode && control is ConfigSymbologyQRCodeControl ) {
                    ConfigSymbologyQRCodeControl controlQRCode = control as ConfigSymbologyQRCodeControl;

                    if ( this.IsSpecialQuietzone != controlQRCode.IsSpecialQuietzone ) {
                        this.IsSpecialQuietzone = controlQRCode.IsSpecialQuietzone;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the base reload and Set2DLabel first, then copies the module group's caption onto
        /// the module-size tab, so the tab shows whatever caption the group has once those calls
        /// are done.
        /// </summary>
        public override void Reload() {
            base.Reload();

            Set2DLabel( true );
            tabPageModulesize.Text = groupZModule.Text;
        }

        #endregion
        
        #region Public Properties

        [Category( "Value" ), Browsable( true ), Description( "Constant for size of ZModule" )]
        public GS1ModuleSize2D ModuleSize2D {
            // The first checked button wins, tested in the order written. If no button is checked,
            // or only "No Check" is, the result is Unknown.
            get {
                if ( radioHandScanning.Checked ) {
                    return GS1ModuleSize2D.HandScanning;
                }
                else if ( radioFixedScanning.Checked ) {
                    return GS1ModuleSize2D.FixedScanning;
                }
                else if ( radioDPMA.Checked ) {
                    return GS1ModuleSize2D.DPMA;
                }
                else if ( radioDPMB.Checked ) {
                    return GS1ModuleSize2D.DPMB;
                }
                else if ( radioRetailPharmacies.Checked ) {
                    return GS1ModuleSize2D.RetailPharmacies;
                }
                else {
                    return GS1ModuleSize2D.Unknown;
                }
            }
            // Every button is assigned, so exactly one ends up checked for the six listed values.
            // Unknown checks "No Check", and any other value clears all six.
            set {
                this.radioHandScanning.Checked = value == GS1ModuleSize2D.HandScanning;
                this.radioFixedScanning.Checked = value == GS1ModuleSize2D.FixedScanning;
                this.radioDPMA.Checked = value == GS1ModuleSize2D.DPMA;
                this.radioDPMB.Checked = value == GS1ModuleSize2D.DPMB;
                this.radioRetailPharmacies.Checked = value == GS1ModuleSize2D.RetailPharmacies;
                this.radioNoChecking.Checked = value == GS1ModuleSize2D.Unknown;
            }
        }

        /// <summary>
        /// Encodes the pad-character choice as 1 when the first combo entry is selected and 0
        /// otherwise, including when nothing is selected.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Int32 CheckPad {
            get {
                Int32 result = 0;

                if ( comboBoxPadChars.SelectedIndex == 0 ) {
                    result = 1;
                }
                if ( result < 0 ) {
                    result = 0;
                }

                return result;
            }
            // Replaces whatever entries the combo held with two localized entries, "checking" at
            // index 0 and "not checking" at index 1, so the getter's index test lines up with
            // them.
            set {
                comboBoxPadChars.Items.Clear();

                string defaultLabel = "checking";
                string defaultLabelNot = "not checking";
                string label = Localizator.Translate( "SymbolResult.Text.Checking", defaultLabel );
                string labelNot = Localizator.Translate( "SymbolResult.Text.CheckingNot", defaultLabelNot );
                comboBoxPadChars.Items.Add( label );
                comboBoxPadChars.Items.Add( labelNot );

                // Zero selects "not checking", and any other value selects "checking". Setting 5
                // therefore reads back as 1, and setting 0 reads back as 0.
                if ( value == 0 ) {
                    comboBoxPadChars.SelectedItem = labelNot;
                }
                else {
                    comboBoxPadChars.SelectedItem = label;
                }
            }
        }

        [Category( "Value" ), Browsable( true ), Description( "Check Date Limit" )]
        public int CheckDateLimit {
            // Reports the master check box as 1 when ticked and 0 when not.
            get {
                if ( checkDateLimit.Checked ) { return 1; }
                else { return 0; }
            }
            set {
                // Only 1 ticks the box; 0, 2 or -1 all untick it. The change raises
                // CheckedChanged, which updates the range fields and notifies the dialog.
                this.checkDateLimit.Checked = ( value == 1 );
            }
        }

        //Production Date
        [Category( "Value" ), Browsable( true ), Description( "Production Date From" )]
        public int ProductionDateFrom {
            // The cast truncates the decimal field value. This From field ranges from -9999 to 0,
            // while the To field ranges from 0 to 9999.
            get { return ( int )numericUpDownProductionDateFrom.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside the field's
            // minimum and maximum, so callers must keep to those limits. Here that means -9999 to
            // 0.
            set { this.numericUpDownProductionDateFrom.Value = ( decimal )value; }
        }

        [Category( "Value" ), Browsable( true ), Description( "Production Date To" )]
        public int ProductionDateTo {
            get { return ( int )numericUpDownProductionDateTo.Value; }
            set { this.numericUpDownProductionDateTo.Value = ( decimal )value; }
        }

        //Due Date
        [Category( "Value" ), Browsable( true ), Description( "Due Date From" )]
        public int DueDateFrom {
            // Both due-date fields range from 0 to 9999, and the best-before and expiration fields
            // do too.
            get { return ( int )numericUpDownDueDateFrom.Value; }
            set { this.numericUpDownDueDateFrom.Value = ( decimal )value; }
        }

        [Category( "Value" ), Browsable( true ), Description( "Due Date To" )]
        public int DueDateTo {
            get { return ( int )numericUpDownDueDateTo.Value; }
            set { this.numericUpDownDueDateTo.Value = ( decimal )value; }
        }

        //Packaging Date
        [Category( "Value" ), Browsable( true ), Description( "Packaging Date From" )]
        public int PackagingDateFrom {
            // Like production, the packaging From field ranges from -9999 to 0, so a positive
            // value here throws.
            get { return ( int )numericUpDownPackagingDateFrom.Value; }
            set { this.numericUpDownPackagingDateFrom.Value = ( decimal )value; }
        }

        [Category( "Value" ), Browsable( true ), Description( "Packaging Date To" )]
        public int PackagingDateTo {
            get { return ( int )numericUpDownPackagingDateTo.Value; }
            set { this.numericUpDownPackagingDateTo.Value = ( decimal )value; }
        }

        //Best Before Date
        [Category( "Value" ), Browsable( true ), Description( "Best Before Date From" )]
        public int BestBeforeDateFrom {
            get { return ( int )numericUpDownBestBeforeDateFrom.Value; }
            set { this.numericUpDownBestBeforeDateFrom.Value = ( decimal )value; }
        }

        [Category( "Value" ), Browsable( true ), Description( "Best Before Date To" )]
        public int BestBeforeDateTo {
            get { return ( int )numericUpDownBestBeforeDateTo.Value; }
            set { this.numericUpDownBestBeforeDateTo.Value = ( decimal )value; }
        }

        //Expiration Date
        [Category( "Value" ), Browsable( true ), Description( "Expiration Date From" )]
        public int ExpirationDateFrom {
            get { return ( int )numericUpDownExpirationDateFrom.Value; }
            set { this.numericUpDownExpirationDateFrom.Value = ( decimal )value; }
        }

        [Category( "Value" ), Browsable( true ), Description( "Expiration Date To" )]
        public int ExpirationDateTo {
            get { return ( int )numericUpDownExpirationDateTo.Value; }
            set { this.numericUpDownExpirationDateTo.Value = ( decimal )value; }
        }
        
        /// <summary>
        /// Structure ID
        /// </summary>
        [Category( "Value" ), Browsable( true ), Description( "Structure ID" )]
        public StructureIDType StructureID {
            // Returns NONE when the None button is checked and also when neither button is, so the
            // getter never yields a value other than NONE or GS1.
            get {
                if ( radioNone.Checked ) {
                    return StructureIDType.NONE;
                }
                else if ( radioEAN.Checked ) {
                    return StructureIDType.GS1;
                }
                else {
                    return StructureIDType.NONE;
                }
            }
            // A value other than NONE or GS1 unchecks both buttons, and the getter then reports
            // NONE.
            set {
                this.radioNone.Checked = value == StructureIDType.NONE;
                this.radioEAN.Checked = value == StructureIDType.GS1;
            }
        }

        [Category( "Value" ), Browsable( true ), Description( "Indicating if Ansi is prooved or not" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsSpecialQuietzone {
            // Passes the check box state straight through; Synchronize copies it only between
            // panels in QR-code mode.
            get {
                return checkSpecialQuietzone.Checked;
            }
            set {
                checkSpecialQuietzone.Checked = value;
            }
        }

        /// <summary>
        /// Defaults to false, so a panel is in QR-code mode only after the IsQRCode setter is
        /// called with true.
        /// </summary>
        private bool _isQRCode = false;
        [Category( "Value" ), Browsable( true ), Description( "Indicating if Ansi is prooved or not" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsQRCode {
            get {
                return _isQRCode;
            }
            // Setting false only hides the quiet-zone check box; the pad-character controls keep
            // whatever state an earlier call gave them.
            set {
                _isQRCode = value;

                checkSpecialQuietzone.Visible = value;

                // QR-code mode locks the pad-character choice: its label and combo are disabled
                // and a "checking" entry is added.
                if ( _isQRCode ) {
                    labelPadChars.Enabled = false;
                    comboBoxPadChars.Enabled = false;

                    string defaultLabel = "checking";
                    string label = Localizator.Translate( "SymbolResult.Text.Checking", defaultLabel );
                    comboBoxPadChars.Items.Add( label );
                    // SelectedItem selects the first entry equal to the text. If the CheckPad
                    // setter ran first, that is index 0, and CheckPad then reads 1.
                    comboBoxPadChars.SelectedItem = label;

                    labelNoProperties.Visible = false;
                }
            }
        }
        #endregion
    }
}
