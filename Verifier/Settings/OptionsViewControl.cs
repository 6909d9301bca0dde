/*
 * Shows view-related options as a user control whose public properties read and write the
 * checkboxes, text box and combo boxes directly, so the controls themselves hold all state. Each
 * view-type combo is backed by a parallel array whose indexes match the combo items, and the
 * Default properties convert between enum values and combo indexes through that array. The
 * constructor fills both lists with three types. On Load, two checkboxes stay visible only for
 * users with both the DEVELOPER and SUPPORTTEST permission nodes. Callers must assign an available
 * list before its default, because assigning a list resets the selection to the first item.
 */
using Ixberel.IO.Configuration;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Verifier.Controls;

namespace Verifier.Settings {
    public partial class OptionsViewControl : OptionsControl {
        /// <summary>
        /// Parallel to comboDefaultSingleView's items: item i of the combo is the translated name
        /// of element i, and DefaultSingleViewType relies on this match.
        /// </summary>
        private ViewTypes[] _availableSingleViewTypes;
        /// <summary>
        /// Parallel to comboDefaultMultiIndividualView's items in the same way, used by
        /// DefaultIndividualViewType.
        /// </summary>
        private ViewTypes[] _availableIndividualViewTypes;

        /// <summary>
        /// Show output windows?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool ShowOutputWindows {
            // No backing field exists; the value is whatever the checkbox shows, and the Load
            // handler may hide this checkbox without changing its value.
            get { return checkShowOutputWindows.Checked; }
            set { checkShowOutputWindows.Checked = value; }
        }

        /// <summary>
        /// Show light windows?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool ShowLightWindows {
            // The designer creates this checkbox checked and hidden, so this returns true until a
            // caller sets it.
            get { return checkShowLightWindows.Checked; }
            set { checkShowLightWindows.Checked = value; }
        }

        /// <summary>
        /// Single Mode Active?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool SingleModeActive {
            get { return checkSingleModeActive.Checked; }
            set { checkSingleModeActive.Checked = value; }
        }

        /// <summary>
        /// Show company home page on department page?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool ShowCompanyHomePage {
            // The designer hides this checkbox, so the value can only change through this setter.
            get { return checkShowCompanyHomePage.Checked; }
            set { checkShowCompanyHomePage.Checked = value; }
        }

        /// <summary>
        /// Get/Set HomePage.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Description( "Text of the home page" )]
        [System.ComponentModel.Category( "Appearance" )]
        public string HomePage {
            // The designer hides this text box, so the text is only set through this property.
            get { return textHomePage.Text; }
            set { textHomePage.Text = value; }
        }

        /// <summary>
        /// Show detailed parameter specification dialog?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool ShowDetailedParameterSpecification {
            get { return checkShowDetailedParameterSpecification.Checked; }
            set { checkShowDetailedParameterSpecification.Checked = value; }
        }

        /// <summary>
        /// Suppress activating received documents?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool SuppressActivatingReceivedDocuments {
            get { return checkSuppressActivatingReceivedDocuments.Checked; }
            set { checkSuppressActivatingReceivedDocuments.Checked = value; }
        }

        /// <summary>
        /// Set available single view types.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ViewTypes[] AvailableSingleViewTypes {
            set {
                _availableSingleViewTypes = value;

                // Clearing first keeps combo indexes aligned with the new array; a null array
                // leaves the combo empty.
                comboDefaultSingleView.Items.Clear();
                if ( _availableSingleViewTypes != null ) {
                    for ( int i = 0; i < _availableSingleViewTypes.Length; i++ ) {
                        string s = _availableSingleViewTypes[ i ].ToString();
                        // s starts as the enum name and is then passed to Translate under the key
                        // "View.Types." plus that name, e.g. "View.Types.Text".
                        Ixberel.IO.Localization.Localizator.Translate( "View.Types." + _availableSingleViewTypes[ i ].ToString(), ref s );
                        comboDefaultSingleView.Items.Add( s );
                    }
                    // A non-empty list always starts with index 0 selected, which replaces any
                    // earlier default; an empty array leaves SelectedIndex at -1.
                    if ( comboDefaultSingleView.Items.Count > 0 )
                        comboDefaultSingleView.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Get/Set default single view type.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ViewTypes DefaultSingleViewType {
            get {
                // Requires a non-null array and a selected item; with SelectedIndex -1, as after
                // an empty list, the array access throws.
                return _availableSingleViewTypes[ comboDefaultSingleView.SelectedIndex ];
            }
            set {
                try {
                    // Linear search for the first matching element; if the value is not in the
                    // list, the current selection stays unchanged.
                    for ( int i = 0; i < _availableSingleViewTypes.Length; i++ ) {
                        if ( value == _availableSingleViewTypes[ i ] ) {
                            comboDefaultSingleView.SelectedIndex = i;
                            break;
                        }
                    }
                }
                catch {
                    // Reached when the loop throws, for example when the array is null; after a
                    // null list the combo is empty, so nothing is selected.
                    if ( comboDefaultSingleView.Items.Count > 0 ) {
                        comboDefaultSingleView.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Set available multi individual view types (view types that can be assigned to grid sessions.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ViewTypes[] AvailableIndividualViewTypes {
            set {
                _availableIndividualViewTypes = value;

                // Same reset as the single-view list, keeping this combo aligned with
                // _availableIndividualViewTypes.
                comboDefaultMultiIndividualView.Items.Clear();
                if ( _availableIndividualViewTypes != null ) {
                    for ( int i = 0; i < _availableIndividualViewTypes.Length; i++ ) {
                        string s = _availableIndividualViewTypes[ i ].ToString();
                        // Uses the same "View.Types." key scheme as the single-view list, so both
                        // combos show the same names for the same enum values.
                        Ixberel.IO.Localization.Localizator.Translate( "View.Types." + _availableIndividualViewTypes[ i ].ToString(), ref s );
                        comboDefaultMultiIndividualView.Items.Add( s );
                    }
                    if ( comboDefaultMultiIndividualView.Items.Count > 0 )
                        comboDefaultMultiIndividualView.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Get/Set default multi individual view type.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ViewTypes DefaultIndividualViewType {
            get {
                // Same precondition as DefaultSingleViewType: a list must be set and an item
                // selected.
                return _availableIndividualViewTypes[ comboDefaultMultiIndividualView.SelectedIndex ];
            }
            set {
                try {
                    // With the constructor's list, setting Graphic finds it at i = 1 and selects
                    // the second combo item.
                    for ( int i = 0; i < _availableIndividualViewTypes.Length; i++ ) {
                        if ( value == _availableIndividualViewTypes[ i ] ) {
                            comboDefaultMultiIndividualView.SelectedIndex = i;
                            break;
                        }
                    }
                }
                catch {
                    // Fallback to the first item when the search throws; it does nothing when the
                    // combo has no items.
                    if ( comboDefaultMultiIndividualView.Items.Count > 0 ) {
                        comboDefaultMultiIndividualView.SelectedIndex = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Show accurate precision?
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool ShowAccuratePrecision {
            get { return checkShowAccuratePrecision.Checked; }
            set { checkShowAccuratePrecision.Checked = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionsViewControl() {
            // Must run first, because the list setters below fill the combo boxes it creates.
            InitializeComponent();

            // Both lists hold Text, Graphic and SimpleGraphic in this order, so each default starts
            // as Text at index 0.
            this.AvailableSingleViewTypes = new ViewTypes[] { ViewTypes.Text, ViewTypes.Graphic, ViewTypes.SimpleGraphic };
            // This assignment selects index 0, so DefaultIndividualViewType reads Text until a
            // caller changes it.
            this.AvailableIndividualViewTypes = new ViewTypes[] { ViewTypes.Text, ViewTypes.Graphic, ViewTypes.SimpleGraphic };
        }

        private void OptionsViewControl_Load( object sender, EventArgs e ) {
            // Starts false, so if the permission lookup throws, both developer options stay
            // hidden.
            bool enabled = false;
            try {
                // development configurations can only be set with developer permissions and supporttest permission
                enabled = Configuration.User.PermissionNode[ "DEVELOPER" ] != null && Configuration.User.PermissionNode[ "SUPPORTTEST" ] != null;
            }
            catch ( Exception ) { }
            // Visibility is recomputed on every Load from the current user's permissions; only the
            // visibility changes, not the checked state.
            this.checkShowAccuratePrecision.Visible = enabled;
            this.checkShowOutputWindows.Visible = enabled;
        }
    }
}
