/*
 * Runs a settings dialog for the barcode symbologies held in an XmlDocument. On Load it reads
 * semicolon-separated lists of symbology ids and the match order from CONFIGDECODE and gives them
 * to a ConfigSymbologiesTreeViewControl. It then sizes the form to the screen DPI and screen size,
 * and only after that shows itself. When the tree raises SymbologySelected for one symbology, the
 * dialog builds that symbology's settings control from the config the first time and keeps it in
 * panelControls; a group value paints a caption instead. On OK the lists, the order and every
 * settings control built so far are written back into the same XmlDocument, so the caller reads
 * the result through Config. The _startup flag keeps the radio, paint, resize and Synchronize
 * handlers inactive until Load has finished.
 */
namespace Verifier.Device
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using System.Text;
    using symbologies = Verifier.SymbolResult.Symbologies;
    using symbologiesgroup = Verifier.SymbolResult.SymbologiesGroup;
    using Verifier.SymbolResult;

    /// <summary>
    /// Dialog for DecodeSymbology Configuration
    /// Usage
    /// example
    /// ConfigSymbologiesDialog dlg = new ConfigSymbologiesDialog();
    /// dlg.Config = config;
    /// dlg.ShowDialog();
    /// if (DialogResult.OK == dlg.DialogResult)
    /// {
    /// 	// use dlg.Config
    /// }
    /// dlg.Dispose();
    /// </summary>
    public class ConfigSymbologiesDialog : Form
    {
        #region static Property

        /// <summary>
        /// Value for <see cref="symbologiesgroup">CodeAreaGroup</see>
        /// </summary>
        public static int ValueAreaCodeGroup = 10000;	// decimal value of 0x2710
        #endregion
        #region designer

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Writes the lists, the order and every built settings control back to _config, then
        /// closes with OK. It is also the form's AcceptButton, so pressing Enter triggers the same
        /// click handler.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Carries DialogResult Cancel from the designer and is the form's CancelButton, so both
        /// Escape and this button end the dialog without running any of the save code in
        /// buttonOK_Click.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Resets either the single list or the custom list, depending on which order radio button
        /// is checked, and only after the user confirms a warning box.
        /// </summary>
        private System.Windows.Forms.Button buttonDefaultSetting;
        /// <summary>
        /// Outer scrolling panel on the right. HandleSymbologySelected clears its Controls and adds
        /// panelDocument back each time a single symbology is picked, and panelOut_Resize stretches
        /// panelDocument to fit it.
        /// </summary>
        private System.Windows.Forms.Panel panelOut;
        /// <summary>
        /// Holds panelControls. When no settings page is shown it is painted with the group
        /// caption, and its Tag carries the selected group value from HandleSymbologySelected to
        /// panelDocument_Paint.
        /// </summary>
        private System.Windows.Forms.Panel panelDocument;
        /// <summary>
        /// Holds every per-symbology settings control built so far. HandleSymbologySelected adds
        /// controls here and switches their visibility, and buttonOK_Click walks all of them to
        /// save their values.
        /// </summary>
        private System.Windows.Forms.Panel panelControls;
        /// <summary>
        /// Empty container for the tree control that Load creates and docks to fill it.
        /// </summary>
        private System.Windows.Forms.Panel panelSelectView;
        /// <summary>
        /// Groups the label and the two order radio buttons; being in one container makes the two
        /// buttons a single set in which checking one unchecks the other.
        /// </summary>
        private System.Windows.Forms.Panel panelOrder;
        /// <summary>
        /// Stands for SymbologyMatchOrder.Single on the tree control and shares
        /// radioOrder_CheckedChanged with radioCustomOrder.
        /// </summary>
        private System.Windows.Forms.RadioButton radioSingleOrder;
        private System.Windows.Forms.Label labelSelectMatchorder;
        /// <summary>
        /// Stands for SymbologyMatchOrder.Custom. Its Checked state also decides which list
        /// buttonDefaultSetting_Click resets.
        /// </summary>
        private System.Windows.Forms.RadioButton radioCustomOrder;

        /// <summary>
        /// Releases the resources used by the Form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            // Base disposal runs whether or not managed resources are being released, so the
            // Form's own window resources are handled in both cases.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the fixed layout at a 6 by 13 font scale: the order panel at top left,
        /// panelSelectView below it for the tree, and on the right panelOut, which holds
        /// panelDocument, which holds panelControls, where the settings controls go later. Both
        /// radio buttons use one CheckedChanged handler. The sizes set here are only a starting
        /// point, because Load clamps the form to the screen and, when the DPI differs from the
        /// default, rescales it.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonDefaultSetting = new System.Windows.Forms.Button();
            this.panelOut = new System.Windows.Forms.Panel();
            this.panelDocument = new System.Windows.Forms.Panel();
            this.panelControls = new System.Windows.Forms.Panel();
            this.panelSelectView = new System.Windows.Forms.Panel();
            this.panelOrder = new System.Windows.Forms.Panel();
            this.radioSingleOrder = new System.Windows.Forms.RadioButton();
            this.labelSelectMatchorder = new System.Windows.Forms.Label();
            this.radioCustomOrder = new System.Windows.Forms.RadioButton();
            this.panelOut.SuspendLayout();
            this.panelDocument.SuspendLayout();
            this.panelOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(738, 724);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(149, 30);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(559, 724);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(149, 30);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonDefaultSetting
            // 
            this.buttonDefaultSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDefaultSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDefaultSetting.Location = new System.Drawing.Point(76, 724);
            this.buttonDefaultSetting.Name = "buttonDefaultSetting";
            this.buttonDefaultSetting.Size = new System.Drawing.Size(320, 30);
            this.buttonDefaultSetting.TabIndex = 6;
            this.buttonDefaultSetting.Text = "Select automatic search";
            this.buttonDefaultSetting.UseVisualStyleBackColor = true;
            this.buttonDefaultSetting.Click += new System.EventHandler(this.buttonDefaultSetting_Click);
            // 
            // panelOut
            // 
            this.panelOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOut.AutoScroll = true;
            this.panelOut.BackColor = System.Drawing.SystemColors.Control;
            this.panelOut.Controls.Add(this.panelDocument);
            this.panelOut.Location = new System.Drawing.Point(462, 12);
            this.panelOut.Name = "panelOut";
            this.panelOut.Size = new System.Drawing.Size(451, 708);
            this.panelOut.TabIndex = 32;
            this.panelOut.Resize += new System.EventHandler(this.panelOut_Resize);
            // 
            // panelDocument
            // 
            this.panelDocument.AutoScroll = true;
            this.panelDocument.BackColor = System.Drawing.SystemColors.Control;
            this.panelDocument.Controls.Add(this.panelControls);
            this.panelDocument.Location = new System.Drawing.Point(3, 3);
            this.panelDocument.MinimumSize = new System.Drawing.Size(0, 702);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(422, 702);
            this.panelDocument.TabIndex = 31;
            this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
            // 
            // panelControls
            // 
            this.panelControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControls.BackColor = System.Drawing.SystemColors.Control;
            this.panelControls.Location = new System.Drawing.Point(3, 3);
            this.panelControls.MinimumSize = new System.Drawing.Size(407, 0);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(416, 696);
            this.panelControls.TabIndex = 32;
            // 
            // panelSelectView
            // 
            this.panelSelectView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelSelectView.Location = new System.Drawing.Point(12, 109);
            this.panelSelectView.Name = "panelSelectView";
            this.panelSelectView.Size = new System.Drawing.Size(444, 608);
            this.panelSelectView.TabIndex = 34;
            // 
            // panelOrder
            // 
            this.panelOrder.Controls.Add(this.radioSingleOrder);
            this.panelOrder.Controls.Add(this.labelSelectMatchorder);
            this.panelOrder.Controls.Add(this.radioCustomOrder);
            this.panelOrder.Location = new System.Drawing.Point(12, 15);
            this.panelOrder.Name = "panelOrder";
            this.panelOrder.Size = new System.Drawing.Size(444, 90);
            this.panelOrder.TabIndex = 33;
            // 
            // radioSingleOrder
            // 
            this.radioSingleOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioSingleOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSingleOrder.Location = new System.Drawing.Point(30, 60);
            this.radioSingleOrder.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.radioSingleOrder.Name = "radioSingleOrder";
            this.radioSingleOrder.Size = new System.Drawing.Size(411, 25);
            this.radioSingleOrder.TabIndex = 0;
            this.radioSingleOrder.TabStop = true;
            this.radioSingleOrder.Text = "Search for one symbology or one group of symbology ";
            this.radioSingleOrder.UseVisualStyleBackColor = true;
            this.radioSingleOrder.CheckedChanged += new System.EventHandler(this.radioOrder_CheckedChanged);
            // 
            // labelSelectMatchorder
            // 
            this.labelSelectMatchorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectMatchorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectMatchorder.Location = new System.Drawing.Point(3, 6);
            this.labelSelectMatchorder.Name = "labelSelectMatchorder";
            this.labelSelectMatchorder.Size = new System.Drawing.Size(425, 25);
            this.labelSelectMatchorder.TabIndex = 0;
            this.labelSelectMatchorder.Text = "Select Matchorder:";
            // 
            // radioCustomOrder
            // 
            this.radioCustomOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioCustomOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioCustomOrder.Location = new System.Drawing.Point(30, 31);
            this.radioCustomOrder.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.radioCustomOrder.Name = "radioCustomOrder";
            this.radioCustomOrder.Size = new System.Drawing.Size(411, 25);
            this.radioCustomOrder.TabIndex = 1;
            this.radioCustomOrder.TabStop = true;
            this.radioCustomOrder.Text = "Search for customized Order";
            this.radioCustomOrder.UseVisualStyleBackColor = true;
            this.radioCustomOrder.CheckedChanged += new System.EventHandler(this.radioOrder_CheckedChanged);
            // 
            // ConfigSymbologiesDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(914, 762);
            this.Controls.Add(this.panelSelectView);
            this.Controls.Add(this.panelOrder);
            this.Controls.Add(this.panelOut);
            this.Controls.Add(this.buttonDefaultSetting);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1680, 1400);
            this.MinimizeBox = false;
            this.Name = "ConfigSymbologiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Decode & Verify Parameter for Symbologies";
            this.Load += new System.EventHandler(this.ConfigSymbologiesDialog_Load);
            this.panelOut.ResumeLayout(false);
            this.panelDocument.ResumeLayout(false);
            this.panelOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Configuration file
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config
        {
            // Stores the reference the caller passes in. Load and buttonOK_Click read and edit
            // this same document, so it must be set before the form loads; Load dereferences it
            // with no null check.
            set { _config = value; }
            // Returns the document that buttonOK_Click edits in place. Within this dialog, writes
            // to it happen only in that handler.
            get { return _config; }
        }

        /// <summary>
        /// Value for the Verifier Vesion
        /// </summary>
        [Category("Value"), Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Description("Value for the Verifier Vesion")]
        public static System.Version VerifierVersion
        {
            // Static, so one value is shared by every instance of the dialog and can be set before
            // any dialog exists.
            get { return _verifierVersion; }
            set { _verifierVersion = value; }
        }
        #endregion
        #region Members

        /// <summary>
        /// True from the constructor until near the end of Load. While it is set, the radio, paint,
        /// resize and Synchronize handlers return at once. This lets Load set the radio buttons and
        /// the layout without pushing those values back into the tree control.
        /// </summary>
        bool _startup;
        /// <summary>
        /// The document being edited, set through Config. Every read in Load and
        /// initializeOneControlSetting and every write in buttonOK_Click goes through this one
        /// reference.
        /// </summary>
        private XmlDocument	_config;
        /// <summary>
        /// The selection tree built in Load. The field is declared as ConfigSymbologiesControl but
        /// holds a ConfigSymbologiesTreeViewControl. It carries the available, single, custom,
        /// automatic and sorted lists and OrderSelected, and buttonOK_Click reads these back when
        /// saving.
        /// </summary>
        private ConfigSymbologiesControl	_symbologiesselectcontrol;
        /// <summary>
        /// Backing field of the static VerifierVersion property. It is protected, so derived
        /// classes can read it directly.
        /// </summary>
        protected static System.Version _verifierVersion;
        /// <summary>
        /// Read once in Load from the USESYMBOLOGYMODSIZEACTION attribute and handed to every
        /// settings control as IsParameterIndividuell. It stays false when the node or attribute is
        /// missing or is not a number.
        /// </summary>
        private bool _isIndividualSetting;
        #endregion
        #region Constructor declaration

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigSymbologiesDialog" /> class.
        /// </summary>
        public ConfigSymbologiesDialog()
        {
            // The flag is raised before InitializeComponent wires the handlers, so any handler
            // that fires during construction or Load sees the startup state and returns.
            _startup = true;
            // Creates the designer controls only; the tree control and every per-symbology control
            // are created later, in Load and on selection.
            InitializeComponent();
        }

        /// <summary>
        /// Runs once, when the form is first shown, and the order of its steps matters. The tree
        /// control gets all of its lists before OrderSelected. The radio buttons are set while
        /// _startup is still true. The SymbologySelected subscription comes after all setup. Only
        /// then is _startup cleared and the form shown.
        /// </summary>
        private void ConfigSymbologiesDialog_Load(object sender, System.EventArgs e)
        {
            // Hide keeps the half-built form off screen while it is filled and resized. The Show
            // call at the end of this handler brings it back.
            this.Hide(); // Wenn man this.Visible = false setz ist das Event noch nicht gefeuert worden. Dann geht diese Seite noch bevor die Balken gestzt worden sind
            // create Treeview
            _symbologiesselectcontrol = new ConfigSymbologiesTreeViewControl();
            // AvailableSymbologies is assigned first below because the single, custom and
            // automatic lists are each filtered against it; the sorted list is taken unfiltered.
            _symbologiesselectcontrol.Location = new System.Drawing.Point(0, 0);
            _symbologiesselectcontrol.Size = new System.Drawing.Size(10, 10);
            // Dock Fill makes the tree take up all of panelSelectView once it is added, so the
            // location and size set just before it have no lasting effect.
            _symbologiesselectcontrol.Dock = DockStyle.Fill;
            // Wer wird angezeigt
            _symbologiesselectcontrol.AvailableSymbologies = CreateAvailableSymbologies();
            // Wer ist abgehakt
            _symbologiesselectcontrol.SingleSymbologies = CreateSingleSymbologies(_symbologiesselectcontrol.AvailableSymbologies);
            // In welcher Reihenfolge
            _symbologiesselectcontrol.CustomSymbologies = CreateCustomSymbologies(_symbologiesselectcontrol.AvailableSymbologies);
            // Automatische Reihenfolge
            _symbologiesselectcontrol.AutomaticSymbologies = CreateAutomaticSymbologies(_symbologiesselectcontrol.AvailableSymbologies);
            // Reihenfolge sortiert
            _symbologiesselectcontrol.AllSortedSymbologies = CreateAllSortedSymbologies();
            // The tree is added only after all five lists are set, so it is already filled when it
            // becomes part of the form.
            panelSelectView.Controls.Add(_symbologiesselectcontrol);
            try
            {
                // Reads ORDERSELECT as an int and casts it to SymbologyMatchOrder. A missing node,
                // a missing attribute or a non-number throws and falls back to Custom. A number
                // that is not a defined member passes the cast unchanged. Example: "abc" raises
                // FormatException and leads to Custom.
                SymbologyMatchOrder order = (SymbologyMatchOrder)int.Parse(_config.DocumentElement.SelectSingleNode("CONFIGDECODE/DECODING").Attributes["ORDERSELECT"].Value);
                // Throwing here sends the Integrated value to the same Custom fallback that the
                // catch below uses for unreadable input.
                if (order == SymbologyMatchOrder.Integrated) throw new System.Exception(); // Nicht erlaubter Wert, d.h. default return
                // Only values that passed both the parse and the Integrated test reach the tree
                // control.
                _symbologiesselectcontrol.OrderSelected = order;
            }
            catch (System.Exception)
            {
                // The fallback Custom makes radioCustomOrder the checked button further below.
                _symbologiesselectcontrol.OrderSelected = SymbologyMatchOrder.Custom; // default value
            }
            // Set before the parse, so a missing CONFIGVERIFY/GENERAL node or attribute leaves
            // individual parameters off.
            _isIndividualSetting = false;
            try
            {
                // Any positive value turns individual parameters on, and zero or a negative value
                // leaves them off. Example: "2" gives true and "0" gives false; a non-number stays
                // false through the empty catch.
                int nUseSymbologyModSizeAction = int.Parse(_config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL").Attributes["USESYMBOLOGYMODSIZEACTION"].Value);
                _isIndividualSetting = (nUseSymbologyModSizeAction > 0);
            }
            catch
            {
            }
            // Both buttons are set from the tree's order while _startup is still true, so
            // radioOrder_CheckedChanged returns early and does not write the value back. If the
            // order is neither Single nor Custom, neither button ends up checked.
            radioSingleOrder.Checked = _symbologiesselectcontrol.OrderSelected == SymbologyMatchOrder.Single;
            radioCustomOrder.Checked = _symbologiesselectcontrol.OrderSelected == SymbologyMatchOrder.Custom;
            // Translate
            buttonCancel.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonCancel", "Cancel");
            // Each Translate call passes a resource key together with an English text. These calls
            // replace the texts that InitializeComponent set on the buttons, label and caption.
            buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonOK", "OK");
            Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog", "Settings of Symbologies");
            buttonDefaultSetting.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.buttonDefaultSetting", "Reset to default");
            // The label and the two radio texts are replaced here, after the order radio buttons
            // have already been checked, so translating them does not change the selection.
            labelSelectMatchorder.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelOrder.labelSelectMatchorder", "Select Matchorder, decoding");
            radioCustomOrder.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelOrder.radioCustomOrder", "from a customized list");
            radioSingleOrder.Text = Ixberel.IO.Localization.Localizator.Translate("ConfigSymbologiesDialog.panelOrder.radioSingleOrder", "one symbology or one group of symbologies");
            // automatic scaling from here on...
            // needs special attention to make sure layout doesn't scew up
            try
            {
                // Only the Y DPI decides whether scaling happens. The X DPI is used only to work
                // out the width from the height that has already been scaled.
                float actual_dpi_y = BasicFunctions.GetDpiY();
                float actual_dpi_x = BasicFunctions.GetDpiX();
                float fDpiScaleFactor = 1.0f;
                // Outer size of the form at default DPI, before it is clamped to the screen.
                int nFormWidthBase = 930;
                int nFormHeightBase = 800;
                // Exact float comparison. Any difference from DefaultDpi triggers scaling; at
                // exactly the default DPI the base sizes and the panel height stay as they are.
                if (actual_dpi_y != BasicFunctions.DefaultDpi)
                {
                    // Example: if the Y DPI is 1.25 times DefaultDpi, the factor is 1.25, the
                    // height becomes 1000, and panelDocument's minimum height 702 becomes 877
                    // after truncation. With X also at 1.25 times, the width becomes 1000 times
                    // 1.25, which is 1250, rather than 930 times 1.25.
                    fDpiScaleFactor = actual_dpi_y / BasicFunctions.DefaultDpi;
                    // scale form height linear
                    nFormHeightBase = (int)((float)nFormHeightBase * fDpiScaleFactor);
                    // scale minimum size of document Panel (black area inside white area)
                    int nTemp = (int)(this.panelDocument.MinimumSize.Height * fDpiScaleFactor);
                    // Keeps the designer's minimum width and changes only the minimum height,
                    // which sets the height at which panelOut_Resize stops stretching the panel.
                    panelDocument.MinimumSize = new System.Drawing.Size(this.panelDocument.MinimumSize.Width, nTemp);
                    panelDocument.Height = nTemp; // also set height, which doesn't SEEM to get scaled otherwise...
                    // scale form width from the scaled height and dpi_x
                    nFormWidthBase = (int)((float)nFormHeightBase * (actual_dpi_x / BasicFunctions.DefaultDpi));
                }
                // Bounds covers the whole monitor that shows the form; the fixed 50 pixels stand
                // in for the taskbar whatever its real size or position.
                int nWorkAreaHeigt = System.Windows.Forms.Screen.FromControl(this).Bounds.Height - 50; // subtract some for Taskbar etc.
                int nWorkAreaWidth = System.Windows.Forms.Screen.FromControl(this).Bounds.Width;
                // Min keeps the form inside the screen. Example: on a 1024 by 768 screen at
                // default DPI, the height becomes the smaller of 718 and 800, which is 718, and
                // the width the smaller of 1024 and 930, which is 930.
                int nFormHeight = Math.Min(nWorkAreaHeigt, nFormHeightBase); //  set form size according to screen size
                int nFormWidth = Math.Min(nWorkAreaWidth, nFormWidthBase); //  set form size according to screen size
                // set min (and max) size before setting actual size, otherwise we're locked
                MinimumSize = new System.Drawing.Size(nFormWidth, nFormHeight); // set minimum size according to screen size
                // Setting minimum and maximum to the same size fixes the form size, so the user
                // cannot resize it after Load, even though the designer allowed up to 1680 by
                // 1400.
                MaximumSize = new System.Drawing.Size(nFormWidth, nFormHeight); // set maximum size according to screen size
                // Height and Width are set after the limits so they fall inside the new range
                // instead of being held by the old one.
                Height = nFormHeight;
                Width = nFormWidth;
                // center on screen
                if (nFormWidth != nFormWidthBase || nFormHeight != nFormHeightBase) //  skip this, if we dont need it
                {
                    // Manual placement is needed only when clamping changed a size; otherwise the
                    // designer's CenterParent start position is kept.
                    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    // Centring uses the unclamped base sizes. A form bigger than the screen
                    // therefore gives a negative offset, which the floor of 3 replaces. Example: a
                    // work width of 1024 and a base width of 1250 give -113, then 3.
                    int nTemp = (nWorkAreaWidth - nFormWidthBase) / 2;
                    if (nTemp < 3)
                    { // dont match too exactly
                        nTemp = 3; // ensure decent border
                    }
                    Left = nTemp;
                    // Same centring for the vertical axis, measured against the screen height
                    // minus the 50 pixels taken above.
                    nTemp = (nWorkAreaHeigt - nFormHeightBase) / 2;
                    if (nTemp < 3)
                    { // dont match too exactly
                        nTemp = 3; // ensure decent border
                    }
                    Top = nTemp;
                }
            }
            catch
            {
                // try to carry on
            }
            // The subscription comes after layout, so no selection from the tree reaches
            // HandleSymbologySelected while the dialog is still being built.
            _symbologiesselectcontrol.SymbologySelected += new SymbologyHandler(Symbology_Selected);
            // From here on the radio, paint, resize and Synchronize handlers react to the user.
            _startup = false;
            Show(); // flagged hidden te first time inside here
        }
        #endregion
        #region Event handling

        /// <summary>
        /// Both radio buttons share this handler, and switching between them raises it twice: once
        /// for the button being unchecked and once for the one being checked. The Checked test acts
        /// only on the second call, so OrderSelected changes once per switch. During startup the
        /// handler does nothing.
        /// </summary>
        private void radioOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_startup)
            {
                RadioButton radio = sender as RadioButton;
                // Only RadioButton senders are handled; any other sender returns without changing
                // the order.
                if (radio == null) return;
                if (radio.Checked)
                {
                    // The checked state of radioSingleOrder alone picks the value; everything else
                    // means Custom.
                    if (radioSingleOrder.Checked)
                    {
                        _symbologiesselectcontrol.OrderSelected = SymbologyMatchOrder.Single;
                    }
                    else
                    {
                        _symbologiesselectcontrol.OrderSelected = SymbologyMatchOrder.Custom;
                    }
                }
            }
        }
        #endregion
        #region Implementation

        /// <summary>
        /// Builds the settings control for one symbology. It picks the control class by codeType,
        /// points the control at the matching CONFIGVERIFY/CODES node (some types also read a
        /// CONFIGDECODE/CODES node), calls Reload, then loads the type-specific attributes. Each
        /// attribute read has its own try/catch, so a missing node, a missing attribute or a
        /// non-number gives a fixed fallback instead of failing the whole control. Every branch
        /// creates a new control, which the caller adds to panelControls.
        /// </summary>
        private ConfigSymbologyControl initializeOneControlSetting(Verifier.SymbolResult.Symbologies codeType, bool isIndividualSetting)
        {
            ConfigSymbologyControl codecontrol = null;
            Verifier.SymbolResult.Symbologies code = codeType; // reference to an enum type isn't considered to be 'ref' hence errors..
            // The EAN-13 add-on setting comes from the CONFIGDECODE/CODES/EAN node, which UPC-E
            // and UPC-A also read and write. A change saved from any one of those pages goes to
            // the same ADDONS attribute.
            if (codeType == Verifier.SymbolResult.Symbologies.Code_EAN13)
            {
                codecontrol = new ConfigSymbologyEAN13Control();
                ConfigSymbologyEAN13Control control = codecontrol as ConfigSymbologyEAN13Control;
                XmlNode dnode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/EAN");
                try
                {
                    // ADDONS is parsed as an int and cast to AddOnType; a missing EAN node or
                    // attribute gives the value 0.
                    control.IsAddOn = (AddOnType)int.Parse(dnode.Attributes["ADDONS"].Value);
                }
                catch (System.Exception)
                {
                    control.IsAddOn = (AddOnType)0;
                }
                // If CODEEAN13 is missing, node is null. ConfigNode then gets null, and each later
                // read throws inside its own try and takes its fallback.
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEAN13");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = Verifier.SymbolResult.Symbologies.Code_EAN13;
                control.Symbology = codeType;
                // Reload runs before the type-specific properties below are set, which is the
                // order used in most branches.
                control.Reload();
                try
                {
                    // INSTORE is a semicolon-separated list, and empty items are dropped. The
                    // first ten entries are read in order. A list with fewer than ten entries
                    // throws, and then all ten flags become None, not only the missing ones.
                    // Example: "1;0;2" throws at index 3.
                    String[] instorearray = node.SelectSingleNode("INSTORE").FirstChild.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    InstoreTypes[] instore = new InstoreTypes[10];
                    for (int i = 0; i < instore.Length; i++)
                    {
                        instore[i] = (InstoreTypes)int.Parse(instorearray[i]);
                    }
                    // The array has exactly ten elements, the count that the EAN-13 save in
                    // buttonOK_Click copies back over the stored list.
                    control.InstoreFlags = instore;
                }
                catch (System.Exception)
                {
                    // Fallback for a missing node, a missing INSTORE child, a short list or a
                    // non-number: ten None flags.
                    InstoreTypes[] instore = new InstoreTypes[10];
                    for (int i = 0; i < instore.Length; i++)
                    {
                        instore[i] = InstoreTypes.None;
                    }
                    control.InstoreFlags = instore;
                }
                try
                {
                    // ACTIVESIZE becomes RetailSizeType through an int cast; when it cannot be
                    // read, the value 2 is used.
                    control.RetailSize = (RetailSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.RetailSize = (RetailSizeType)2;
                }
                try
                {
                    // SWITCHID is kept as a plain int rather than a flag; buttonOK_Click writes it
                    // back with ToString.
                    control.IsGS1PrefixesDetection = int.Parse(node.Attributes["SWITCHID"].Value);
                }
                catch (System.Exception)
                {
                    control.IsGS1PrefixesDetection = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_EAN8)
            {
                // EAN-8 has no add-on or INSTORE handling here; from CODEEAN8 it reads only
                // ACTIVESIZE and SWITCHID.
                codecontrol = new ConfigSymbologyEAN8Control();
                ConfigSymbologyEAN8Control control = codecontrol as ConfigSymbologyEAN8Control;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEAN8");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = Verifier.SymbolResult.Symbologies.Code_EAN8;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.RetailSize = (RetailSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.RetailSize = (RetailSizeType)2;
                }
                try
                {
                    control.IsGS1PrefixesDetection = int.Parse(node.Attributes["SWITCHID"].Value);
                }
                catch (System.Exception)
                {
                    control.IsGS1PrefixesDetection = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_UPCE)
            {
                // UPC-E uses the general ConfigSymbologyEANUPCControl and shares the EAN add-on
                // node with EAN-13 and UPC-A.
                codecontrol = new ConfigSymbologyEANUPCControl();
                ConfigSymbologyEANUPCControl control = codecontrol as ConfigSymbologyEANUPCControl;
                XmlNode dnode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/EAN");
                try
                {
                    control.IsAddOn = (AddOnType)int.Parse(dnode.Attributes["ADDONS"].Value);
                }
                catch (System.Exception)
                {
                    control.IsAddOn = (AddOnType)0;
                }
                // The element name for UPC-E is CODEEANUPCE, and buttonOK_Click uses the same
                // name.
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEANUPCE");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = Verifier.SymbolResult.Symbologies.Code_UPCE;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.RetailSize = (RetailSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.RetailSize = (RetailSizeType)2;
                }
                try
                {
                    // EXPANDED is kept as an int; buttonOK_Click writes back the number unchanged.
                    control.CodeExpand = int.Parse(node.Attributes["EXPANDED"].Value);
                }
                catch (System.Exception)
                {
                    control.CodeExpand = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_UPCA)
            {
                // UPC-A has its own control, and uses a one-element INSTORE array and a
                // leading-zero display option.
                codecontrol = new ConfigSymbologyUPCAControl();
                ConfigSymbologyUPCAControl control = codecontrol as ConfigSymbologyUPCAControl;
                XmlNode dnode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/EAN");
                // Unlike the EAN-13 and UPC-E branches, a missing EAN node here skips the add-on
                // read entirely, and IsAddOn keeps the control's own starting value.
                if (dnode != null)
                { // in newer revision the spec this is under CONFIGVERIFY instead od CONFIGDECODE
                    try
                    {
                        control.IsAddOn = (AddOnType)int.Parse(dnode.Attributes["ADDONS"].Value);
                    }
                    catch (System.Exception)
                    {
                        control.IsAddOn = (AddOnType)0;
                    }
                }
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEANUPCA");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = Verifier.SymbolResult.Symbologies.Code_UPCA;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    // Only the last entry of the INSTORE list is used, wrapped as a one-element
                    // array. Example: "1;2;3" gives a single flag with the value 3.
                    String[] instorearray = node.SelectSingleNode("INSTORE").FirstChild.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    InstoreTypes[] packageTypes = new InstoreTypes[1];
                    packageTypes[0] = (InstoreTypes)int.Parse(instorearray[instorearray.Length - 1]);
                    control.InstoreFlags = packageTypes;
                }
                catch (System.Exception)
                {
                    // Fallback for an unreadable list: one None flag.
                    InstoreTypes[] packageTypes = new InstoreTypes[1];
                    packageTypes[0] = InstoreTypes.None;
                    control.InstoreFlags = packageTypes;
                }
                try
                {
                    control.RetailSize = (RetailSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.RetailSize = (RetailSizeType)2;
                }
                try
                {
                    // The leading zero is shown only when CHARSINVIEW is exactly "13". Any other
                    // value, including "12", gives false, while a missing attribute gives true.
                    control.IsDisplayLeadingZero = (node.Attributes["CHARSINVIEW"].Value == "13");
                }
                catch (System.Exception)
                {
                    control.IsDisplayLeadingZero = true;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_INT)
            {
                // Interleaved 2 of 5 reads a check-digit mode and an ANSI flag from CODE2OF5INT.
                codecontrol = new ConfigSymbologyCode2of5IntControl();
                ConfigSymbologyCode2of5IntControl control = codecontrol as ConfigSymbologyCode2of5IntControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5INT");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                // code holds the same value as codeType; this branch and most later ones pass code
                // for CodeType and codeType for Symbology.
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    // CHECKDIGIT is cast straight to CheckDigitTypes, so its stored number must
                    // match that enum; unreadable input gives 0.
                    control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDigit = (CheckDigitTypes)0;
                }
                try
                {
                    // ANSI is true for any value except the literal "0", and false when missing.
                    // Example: "2" gives true.
                    control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsAnsi = false;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_INTITF)
            {
                // The ITF variant reuses ConfigSymbologyGS1ModuleSizeControl with
                // HasGeneralSettings false, the same class and setting as the RSS Limited branch.
                codecontrol = new ConfigSymbologyGS1ModuleSizeControl();
                ConfigSymbologyGS1ModuleSizeControl control = codecontrol as ConfigSymbologyGS1ModuleSizeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5INTITF");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.HasGeneralSettings = false;
                control.Reload();
                try
                {
                    // This type reads ACTIVEZMODULE, not ACTIVESIZE as the other module-size
                    // branches do, and buttonOK_Click writes that same attribute name back.
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVEZMODULE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_INT_IATA)
            {
                // The IATA interleaved variant keeps only a size choice, stored in ACTIVESIZE of
                // CODE2OF5INTIATA.
                codecontrol = new ConfigSymbologyCode2of5IntIATAControl();
                ConfigSymbologyCode2of5IntIATAControl control = codecontrol as ConfigSymbologyCode2of5IntIATAControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5INTIATA");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    // A missing or unreadable size falls back to IATASizeType 0.
                    control.IATASize = (IATASizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.IATASize = (IATASizeType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_3BAR_VELRARA)
            {
                // The specialised control is built only when the config has a CODE2OF5BAR3VELRARA
                // node. Otherwise a ConfigSymbologyCommonControl is returned without ConfigNode or
                // Reload, and the OK switch skips it because the cast to the specialised class
                // gives null.
                if (null != _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR3VELRARA"))
                {
                    codecontrol = new ConfigSymbologyCode2of5Bar3VELRARAControl();
                    ConfigSymbologyCode2of5Bar3VELRARAControl control = codecontrol as ConfigSymbologyCode2of5Bar3VELRARAControl;
                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR3VELRARA");
                    control.IsParameterIndividuell = isIndividualSetting;
                    control.ConfigNode = node;
                    control.CodeType = code;
                    control.Symbology = codeType;
                    control.Reload();
                    try
                    {
                        control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                    }
                    catch (System.Exception)
                    {
                        control.CheckDigit = (CheckDigitTypes)0;
                    }
                }
                else
                {
                    // The placeholder still gets its caption and Symbology at the end of this
                    // method, so a later selection of the same entry finds it and does not build
                    // it again.
                    codecontrol = new ConfigSymbologyCommonControl();
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_3BAR_MATRIX)
            {
                // The same node-presence test as for VELRARA, applied to CODE2OF5BAR3MATRIX. The
                // element is looked up here and again for ConfigNode.
                if (null != _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR3MATRIX"))
                {
                    codecontrol = new ConfigSymbologyCode2of5Bar3MATRIXControl();
                    ConfigSymbologyCode2of5Bar3MATRIXControl control = codecontrol as ConfigSymbologyCode2of5Bar3MATRIXControl;
                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR3MATRIX");
                    control.IsParameterIndividuell = isIndividualSetting;
                    control.ConfigNode = node;
                    control.CodeType = code;
                    control.Symbology = codeType;
                    control.Reload();
                    try
                    {
                        // A check-digit read like the other 2 of 5 variants, with fallback 0.
                        control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                    }
                    catch (System.Exception)
                    {
                        control.CheckDigit = (CheckDigitTypes)0;
                    }
                }
                else
                {
                    // Placeholder when the config has no node for this variant. See the VELRARA
                    // branch.
                    codecontrol = new ConfigSymbologyCommonControl();
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_5BAR_IATA)
            {
                // Node-presence test for CODE2OF5BAR5IATA; without that element the placeholder
                // below is returned.
                if (null != _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR5IATA"))
                {
                    codecontrol = new ConfigSymbologyCode2of5Bar5IATAControl();
                    ConfigSymbologyCode2of5Bar5IATAControl control = codecontrol as ConfigSymbologyCode2of5Bar5IATAControl;
                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR5IATA");
                    control.IsParameterIndividuell = isIndividualSetting;
                    control.ConfigNode = node;
                    control.CodeType = code;
                    control.Symbology = codeType;
                    control.Reload();
                    try
                    {
                        control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                    }
                    catch (System.Exception)
                    {
                        control.CheckDigit = (CheckDigitTypes)0;
                    }
                }
                else
                {
                    // Placeholder when the config has no node for this variant. See the VELRARA
                    // branch.
                    codecontrol = new ConfigSymbologyCommonControl();
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_2of5_5BAR_IND)
            {
                // Node-presence test for CODE2OF5BAR5IND; without that element the placeholder
                // below is returned.
                if (null != _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR5IND"))
                {
                    codecontrol = new ConfigSymbologyCode2of5Bar5INDControl();
                    ConfigSymbologyCode2of5Bar5INDControl control = codecontrol as ConfigSymbologyCode2of5Bar5INDControl;
                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR5IND");
                    control.IsParameterIndividuell = isIndividualSetting;
                    control.ConfigNode = node;
                    control.CodeType = code;
                    control.Symbology = codeType;
                    control.Reload();
                    try
                    {
                        control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                    }
                    catch (System.Exception)
                    {
                        control.CheckDigit = (CheckDigitTypes)0;
                    }
                }
                else
                {
                    // Placeholder when the config has no node for this variant. See the VELRARA
                    // branch.
                    codecontrol = new ConfigSymbologyCommonControl();
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_39)
            {
                // Code 39 reads three attributes: the check-digit mode, the ANSI flag and the
                // structure id.
                codecontrol = new ConfigSymbologyCode39Control();
                ConfigSymbologyCode39Control control = codecontrol as ConfigSymbologyCode39Control;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDigit = (CheckDigitTypes)0;
                }
                try
                {
                    control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsAnsi = false;
                }
                try
                {
                    // STRUCTUREID is cast to StructureIDType, with fallback 0; many later branches
                    // read the same attribute in the same way.
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_39FULLASCII)
            {
                // Full ASCII Code 39 has its own element and control but reads the same three
                // attributes as plain Code 39.
                codecontrol = new ConfigSymbologyCode39FULLASCIIControl();
                ConfigSymbologyCode39FULLASCIIControl control = codecontrol as ConfigSymbologyCode39FULLASCIIControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39FULLASCII");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDigit = (CheckDigitTypes)0;
                }
                try
                {
                    control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsAnsi = false;
                }
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_32)
            {
                // Code 32 reads only ANSI here. On OK its CHECKDIGIT is written as a fixed "1",
                // whatever the control shows.
                codecontrol = new ConfigSymbologyCode32Control();
                ConfigSymbologyCode32Control control = codecontrol as ConfigSymbologyCode32Control;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE32");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsAnsi = false;
                }
            }
            //      Code 39 (RED) <CODE39RED CHECKDIGIT="1" />
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_39RED)
            {
                // This variant reads only the check-digit mode from CODE39RED.
                codecontrol = new ConfigSymbologyCode39REDControl();
                ConfigSymbologyCode39REDControl control = codecontrol as ConfigSymbologyCode39REDControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39RED");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDigit = (CheckDigitTypes)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_39CIP)
            {
                // Code 39 CIP treats its check digit as a flag: any CHECKDIGIT other than "0"
                // reads as true, whereas the other branches cast the number to CheckDigitTypes.
                codecontrol = new ConfigSymbologyCode39CIPControl();
                ConfigSymbologyCode39CIPControl control = codecontrol as ConfigSymbologyCode39CIPControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39CIP");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.IsCheckDigit = ((node.Attributes["CHECKDIGIT"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsCheckDigit = false;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_PLESSEY)
            {
                // Plessey splits its settings: the stop-code flag comes from the decode element
                // CONFIGDECODE/CODES/CODEPLESSEY, and the module size from the verify element with
                // the same name under CONFIGVERIFY.
                codecontrol = new ConfigSymbologyCodePlesseyControl();
                ConfigSymbologyCodePlesseyControl control = codecontrol as ConfigSymbologyCodePlesseyControl;
                XmlNode dnode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/CODEPLESSEY");
                try
                {
                    // Any STOPCODE other than "0" counts as set; buttonOK_Click writes back "1" or
                    // "0".
                    control.IsStopCode = ((dnode.Attributes["STOPCODE"].Value == "0") ? 0 : 1) > 0; ;
                }
                catch (System.Exception)
                {
                    control.IsStopCode = false;
                }
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEPLESSEY");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.ModuleSize = (PlesseySizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    // The Plessey size falls back to value 3, unlike the 0 fallbacks of the other
                    // size enums.
                    control.ModuleSize = (PlesseySizeType)3;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_MSI)
            {
                // MSI keeps two check-digit modes plus the ANSI flag, all on CODEMSI.
                codecontrol = new ConfigSymbologyCodeMSIControl();
                ConfigSymbologyCodeMSIControl control = codecontrol as ConfigSymbologyCodeMSIControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEMSI");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    // SECONDCHECKDIGIT is read before CHECKDIGIT; both fall back to 0
                    // independently.
                    control.SecondCheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["SECONDCHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.SecondCheckDigit = (CheckDigitTypes)0;
                }
                try
                {
                    control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDigit = (CheckDigitTypes)0;
                }
                try
                {
                    control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsAnsi = false;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_PHARMA)
            {
                codecontrol = new ConfigSymbologyCodePHARMAControl();
                ConfigSymbologyCodePHARMAControl control = codecontrol as ConfigSymbologyCodePHARMAControl;
                // The decode element here is named PHARMACODE, while the verify element below is
                // CODEPHARMA; the same two names are used when saving.
                XmlNode dnode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/PHARMACODE");
                try
                {
                    // Any READDIRECTION other than "0" means reverse reading.
                    control.IsReverseReadDirection = ((dnode.Attributes["READDIRECTION"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsReverseReadDirection = false;
                }
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEPHARMA");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                // The literal Code_PHARMA equals codeType in this branch.
                control.Symbology = Verifier.SymbolResult.Symbologies.Code_PHARMA;
                control.Reload();
                try
                {
                    control.SizeDetection = (PharmaSize)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    // The value -1 is the fallback when ACTIVESIZE is missing or unreadable.
                    // buttonOK_Click treats -1 as leaving ACTIVESIZE untouched, so a missing
                    // attribute is not created.
                    control.SizeDetection = (PharmaSize)(-1);
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_CODABAR)
            {
                // Codabar reads the check-digit mode and the ANSI flag from CODABAR.
                codecontrol = new ConfigSymbologyCodabarControl();
                ConfigSymbologyCodabarControl control = codecontrol as ConfigSymbologyCodabarControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODABAR");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDigit = (CheckDigitTypes)0;
                }
                try
                {
                    control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                }
                catch (System.Exception)
                {
                    control.IsAnsi = false;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_CODABAR18)
            {
                // As with the VELRARA branch, the Codabar 18 control is built only when its
                // element exists; otherwise the placeholder is returned.
                if (null != _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODABAR18"))
                {
                    codecontrol = new ConfigSymbologyCodabar18Control();
                    ConfigSymbologyCodabar18Control control = codecontrol as ConfigSymbologyCodabar18Control;
                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODABAR18");
                    control.IsParameterIndividuell = isIndividualSetting;
                    control.ConfigNode = node;
                    control.CodeType = code;
                    control.Symbology = codeType;
                    control.Reload();
                    try
                    {
                        control.CheckDigit = (CheckDigitTypes)int.Parse(node.Attributes["CHECKDIGIT"].Value);
                    }
                    catch (System.Exception)
                    {
                        control.CheckDigit = (CheckDigitTypes)0;
                    }
                    try
                    {
                        control.IsAnsi = ((node.Attributes["ANSI"].Value == "0") ? 0 : 1) > 0;
                    }
                    catch (System.Exception)
                    {
                        control.IsAnsi = false;
                    }
                }
                else
                {
                    codecontrol = new ConfigSymbologyCommonControl();
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_128)
            {
                // Code 128 keeps only the structure id from CODE128.
                codecontrol = new ConfigSymbologyCode128Control();
                ConfigSymbologyCode128Control control = codecontrol as ConfigSymbologyCode128Control;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE128");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_EAN128)
            {
                // EAN-128 reads module size, structure id, two reporting flags and a set of date
                // limits. The dates come from the single CONFIGVERIFY/STRUCTURES/GENERAL node,
                // which the RSS Expanded, RSS Expanded Stacked, GS1 DataMatrix and GS1 QR branches
                // read too.
                codecontrol = new ConfigSymbologyEAN128Control();
                ConfigSymbologyEAN128Control control = codecontrol as ConfigSymbologyEAN128Control;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEAN128");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    // ACTIVESIZE is cast to ZModuleSizeType with fallback 0.
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
                try
                {
                    // REPORTASEAN and REPORTLINKFLAG are kept as ints and written back as numbers.
                    control.ReportAsEAN = int.Parse(node.Attributes["REPORTASEAN"].Value);
                }
                catch (System.Exception)
                {
                    control.ReportAsEAN = 0;
                }
                try
                {
                    control.LinkFlagAsError = int.Parse(node.Attributes["REPORTLINKFLAG"].Value);
                }
                catch (System.Exception)
                {
                    control.LinkFlagAsError = 0;
                }
                // If GENERAL is missing, sNode is null and every date read below falls back to 0.
                XmlNode sNode = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                try
                {
                    // DATES on GENERAL is the switch for checking dates, read as a plain int.
                    control.CheckDateLimit = int.Parse(sNode.Attributes["DATES"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDateLimit = 0;
                }
                try
                {
                    // Each limit pair comes from a DATE_xx child under DATES with FROM and TO
                    // attributes. The property names map 11 to production, 12 to due, 13 to
                    // packaging, 15 to best-before and 17 to expiration. Each value is read on its
                    // own, so one missing child zeroes only its own pair.
                    control.ProductionDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateFrom = 0;
                }
                try
                {
                    control.ProductionDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateTo = 0;
                }
                try
                {
                    // Due-date limits come from DATE_12; FROM and TO fall back to 0 separately.
                    control.DueDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateFrom = 0;
                }
                try
                {
                    control.DueDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateTo = 0;
                }
                try
                {
                    control.PackagingDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateFrom = 0;
                }
                try
                {
                    control.PackagingDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateTo = 0;
                }
                try
                {
                    // Best-before limits come from DATE_15.
                    control.BestBeforeDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateFrom = 0;
                }
                try
                {
                    control.BestBeforeDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateTo = 0;
                }
                try
                {
                    // Expiration limits come from DATE_17, the last pair in the set.
                    control.ExpirationDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateFrom = 0;
                }
                try
                {
                    control.ExpirationDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateTo = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_RSSExpanded)
            {
                // RSS Expanded reads a module size and the same shared date limits as EAN-128.
                codecontrol = new ConfigSymbologyRSSExpandedControl();
                ConfigSymbologyRSSExpandedControl control = codecontrol as ConfigSymbologyRSSExpandedControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSSEXPANDED");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }
                // The same GENERAL node as in the EAN-128 branch. Whichever of these controls is
                // saved last in panelControls order decides the stored dates when more than one of
                // them exists.
                XmlNode sNode = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                try
                {
                    control.CheckDateLimit = int.Parse(sNode.Attributes["DATES"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDateLimit = 0;
                }
                try
                {
                    // Production limits from DATE_11, as in the EAN-128 branch.
                    control.ProductionDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateFrom = 0;
                }
                try
                {
                    control.ProductionDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateTo = 0;
                }
                try
                {
                    control.DueDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateFrom = 0;
                }
                try
                {
                    control.DueDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateTo = 0;
                }
                try
                {
                    control.PackagingDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateFrom = 0;
                }
                try
                {
                    control.PackagingDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateTo = 0;
                }
                try
                {
                    control.BestBeforeDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateFrom = 0;
                }
                try
                {
                    control.BestBeforeDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateTo = 0;
                }
                try
                {
                    control.ExpirationDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateFrom = 0;
                }
                try
                {
                    control.ExpirationDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateTo = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_RSS14)
            {
                // RSS-14 sets HasGeneralSettings to true before Reload, like the stacked variant,
                // while the ITF and Limited branches set it to false.
                codecontrol = new ConfigSymbologyRSS14Control();
                ConfigSymbologyRSS14Control control = codecontrol as ConfigSymbologyRSS14Control;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSS14");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.HasGeneralSettings = true;
                control.Reload();
                try
                {
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }
                // TRUNCATED defaults to 1, meaning truncated, when it is missing or unreadable,
                // while the stacked OMNI flag below defaults to 0.
                int nTemp = 1;
                try
                {
                    nTemp = int.Parse(node.Attributes["TRUNCATED"].Value);
                }
                catch
                {
                }
                // Any positive value counts as truncated; zero or a negative value does not.
                control.IsTruncatedVersion = nTemp > 0;
            }
            else if (codeType == (Verifier.SymbolResult.Symbologies.Code_RSS14_Stacked))
            {
                // The stacked RSS-14 variant reads a module size and an OMNI flag from
                // CODERSS14STACKED.
                codecontrol = new ConfigSymbologyRSS14StackedControl();
                ConfigSymbologyRSS14StackedControl control = codecontrol as ConfigSymbologyRSS14StackedControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSS14STACKED");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.HasGeneralSettings = true;
                control.Reload();
                try
                {
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch 
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }
                // OMNI starts at 0, so a missing or unreadable attribute means not
                // omnidirectional.
                int nTemp = 0;
                try
                {
                    nTemp = int.Parse(node.Attributes["OMNI"].Value);
                }
                catch
                {
                }
                control.IsOmniVersion = nTemp > 0;
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_RSSLimited)
            {
                // RSS Limited shares the module-size control class with the ITF branch but reads
                // ACTIVESIZE rather than ACTIVEZMODULE.
                codecontrol = new ConfigSymbologyGS1ModuleSizeControl();
                ConfigSymbologyGS1ModuleSizeControl control = codecontrol as ConfigSymbologyGS1ModuleSizeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSSLIMITED");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.HasGeneralSettings = false;
                control.Reload();
                try
                {
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }

            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_RSSExpanded_Stacked)
            {
                // Expanded Stacked reads a module size and the shared date limits.
                codecontrol = new ConfigSymbologyRSSExpandedStackedControl();
                ConfigSymbologyRSSExpandedStackedControl control = codecontrol as ConfigSymbologyRSSExpandedStackedControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSSEXPANDEDSTACKED");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.ModuleSize = (ZModuleSizeType)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize = (ZModuleSizeType)0;
                }
                // Date limits again come from the shared GENERAL node, with fallback 0 for each
                // value.
                XmlNode sNode = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                try
                {
                    control.CheckDateLimit = int.Parse(sNode.Attributes["DATES"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDateLimit = 0;
                }
                try
                {
                    control.ProductionDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateFrom = 0;
                }
                try
                {
                    control.ProductionDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateTo = 0;
                }
                try
                {
                    control.DueDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateFrom = 0;
                }
                try
                {
                    control.DueDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateTo = 0;
                }
                try
                {
                    control.PackagingDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateFrom = 0;
                }
                try
                {
                    control.PackagingDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateTo = 0;
                }
                try
                {
                    control.BestBeforeDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateFrom = 0;
                }
                try
                {
                    control.BestBeforeDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateTo = 0;
                }
                try
                {
                    control.ExpirationDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateFrom = 0;
                }
                try
                {
                    control.ExpirationDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateTo = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_GS1_Datamatrix_ECC200)
            {
                // GS1 DataMatrix and GS1 QR share this control class and are told apart only by
                // IsQRCode. The OK switch checks that flag so that each instance is saved to
                // GS1DATAMATRIX or to QRCODEGS1, matching the one it was loaded from.
                codecontrol = new ConfigSymbologyGS1DatamatrixECC200Control(); // for ECC200
                ConfigSymbologyGS1DatamatrixECC200Control control = codecontrol as ConfigSymbologyGS1DatamatrixECC200Control;
                control.IsQRCode = false;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/GS1DATAMATRIX");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
                try
                {
                    // ACTIVESIZE for 2D symbols is cast to GS1ModuleSize2D with fallback 0.
                    control.ModuleSize2D = (GS1ModuleSize2D)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize2D = (GS1ModuleSize2D)0;
                }
                // CHECKPAD defaults to 1 when missing or unreadable, and is passed to the control
                // as an int.
                int nTemp = 1;
                try
                {
                    nTemp = int.Parse(node.Attributes["CHECKPAD"].Value);
                }
                catch
                {
                }
                control.CheckPad = nTemp;
                // Same shared date source as the linear GS1 branches.
                XmlNode sNode = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                try
                {
                    control.CheckDateLimit = int.Parse(sNode.Attributes["DATES"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDateLimit = 0;
                }
                try
                {
                    control.ProductionDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateFrom = 0;
                }
                try
                {
                    control.ProductionDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateTo = 0;
                }
                try
                {
                    control.DueDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateFrom = 0;
                }
                try
                {
                    control.DueDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateTo = 0;
                }
                try
                {
                    control.PackagingDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateFrom = 0;
                }
                try
                {
                    control.PackagingDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateTo = 0;
                }
                try
                {
                    control.BestBeforeDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateFrom = 0;
                }
                try
                {
                    control.BestBeforeDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateTo = 0;
                }
                try
                {
                    control.ExpirationDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateFrom = 0;
                }
                try
                {
                    control.ExpirationDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateTo = 0;
                }
            }
            else if (codeType == Symbologies.Code_GS1_QR)
            {
                // The GS1 QR branch builds the DataMatrix control with IsQRCode true and points it
                // at QRCODEGS1.
                codecontrol = new ConfigSymbologyGS1DatamatrixECC200Control(); // for ECC200
                ConfigSymbologyGS1DatamatrixECC200Control control = codecontrol as ConfigSymbologyGS1DatamatrixECC200Control;
                control.IsQRCode = true;
                // QRCODEGS1 may be absent from the config. Then node is null, ConfigNode gets null
                // and every read below falls back; buttonOK_Click creates the element when saving.
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/QRCODEGS1");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
                try
                {
                    control.ModuleSize2D = (GS1ModuleSize2D)int.Parse(node.Attributes["ACTIVESIZE"].Value);
                }
                catch (System.Exception)
                {
                    control.ModuleSize2D = (GS1ModuleSize2D)0;
                }
                try
                {
                    int nTemp = int.Parse(node.Attributes["SPECIAL_QZ_CHECK"].Value);
                    control.IsSpecialQuietzone = (nTemp > 0); // anything but 0 -- to be compatible with future enhancements
                }
                catch
                {
                    control.IsSpecialQuietzone = false;
                }
                // Shared date limits, read just as in the GS1 DataMatrix branch.
                XmlNode sNode = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                try
                {
                    control.CheckDateLimit = int.Parse(sNode.Attributes["DATES"].Value);
                }
                catch (System.Exception)
                {
                    control.CheckDateLimit = 0;
                }
                try
                {
                    control.ProductionDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateFrom = 0;
                }
                try
                {
                    control.ProductionDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ProductionDateTo = 0;
                }
                try
                {
                    control.DueDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateFrom = 0;
                }
                try
                {
                    control.DueDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.DueDateTo = 0;
                }
                try
                {
                    control.PackagingDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateFrom = 0;
                }
                try
                {
                    control.PackagingDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.PackagingDateTo = 0;
                }
                try
                {
                    control.BestBeforeDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateFrom = 0;
                }
                try
                {
                    control.BestBeforeDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.BestBeforeDateTo = 0;
                }
                try
                {
                    control.ExpirationDateFrom = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateFrom = 0;
                }
                try
                {
                    control.ExpirationDateTo = int.Parse(sNode.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value);
                }
                catch (System.Exception)
                {
                    control.ExpirationDateTo = 0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_GS1_Datamatrix_EFPIA)
            {
                // EFPIA DataMatrix sets only the common properties and calls Reload; no attributes
                // are read here.
                codecontrol = new ConfigSymbologyGS1DatamatrixEFPIAControl(); // for ECC200
                ConfigSymbologyGS1DatamatrixEFPIAControl control = codecontrol as ConfigSymbologyGS1DatamatrixEFPIAControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/GS1DATAMATRIXEFPIA");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_Datamatrix_PPN)
            {
                // PPN DataMatrix likewise sets only the common properties and calls Reload.
                codecontrol = new ConfigSymbologyDatamatrixPPNControl();
                ConfigSymbologyDatamatrixPPNControl control = codecontrol as ConfigSymbologyDatamatrixPPNControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/DATAMATRIXPPN");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_PostDatamatrix)
            {
                // Postal DataMatrix reads a start-bar action string and CHECKPAD from POSTMATRIX.
                codecontrol = new ConfigSymbologyPostMatrixControl();
                ConfigSymbologyPostMatrixControl control = codecontrol as ConfigSymbologyPostMatrixControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/POSTMATRIX");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    // STARTBARACTION is taken as raw text, not parsed.
                    control.StartBarAction = node.Attributes["STARTBARACTION"].Value;
                }
                catch (System.Exception)
                {
                    // The fallback is passed by ref to Translate under the ConfigParameterOn key,
                    // and whatever text comes back is stored and later written to STARTBARACTION
                    // on OK.
                    string strTemp = "ON";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref strTemp);
                    control.StartBarAction = strTemp;
                }
                // CHECKPAD defaults to 1, as in the GS1 DataMatrix branch.
                int nTemp = 1;
                try
                {
                    nTemp = int.Parse(node.Attributes["CHECKPAD"].Value);
                }
                catch
                {
                }
                control.CheckPad = nTemp;
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_Datamatrix_ECC200)
            {
                // Plain DataMatrix ECC200 reads the structure id and CHECKPAD from DATAMATRIX.
                codecontrol = new ConfigSymbologyDataMatrixCodeControl();
                ConfigSymbologyDataMatrixCodeControl control = codecontrol as ConfigSymbologyDataMatrixCodeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/DATAMATRIX");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
                int nTemp = 1;
                try
                {
                    nTemp = int.Parse(node.Attributes["CHECKPAD"].Value);
                }
                catch
                {
                }
                control.CheckPad = nTemp;
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_DotCode)
            {
                // DotCode keeps only the structure id.
                codecontrol = new ConfigSymbologyDotCodeControl();
                ConfigSymbologyDotCodeControl control = codecontrol as ConfigSymbologyDotCodeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/DOTCODE");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_HanXin)
            {
                // Han Xin keeps only the structure id, under CODEHANXIN.
                codecontrol = new ConfigSymbologyHanXinCodeControl();
                ConfigSymbologyHanXinCodeControl control = codecontrol as ConfigSymbologyHanXinCodeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEHANXIN");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_QR)
            {
                // QR reads the quiet-zone flag and the structure id from QRCODE.
                codecontrol = new ConfigSymbologyQRCodeControl();
                ConfigSymbologyQRCodeControl control = codecontrol as ConfigSymbologyQRCodeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/QRCODE");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    int nTemp = int.Parse(node.Attributes["SPECIAL_QZ_CHECK"].Value);
                    control.IsSpecialQuietzone = (nTemp > 0); // anything but 0 -- to be compatible with future enhancements
                }
                catch (System.Exception)
                {
                    control.IsSpecialQuietzone = false;
                }
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_Aztec)
            {
                // Aztec looks up CODEAZTEC first and falls back to AZTECCODE, so either element
                // name works; the OK handler repeats the same two-step lookup. Here StructureID is
                // read before ConfigNode and Reload, the reverse of most branches.
                codecontrol = new ConfigSymbologyAztecCodeControl();
                ConfigSymbologyAztecCodeControl control = codecontrol as ConfigSymbologyAztecCodeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEAZTEC");
                if (node == null)
                {
                    node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/AZTECCODE");
                }
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                // CodeType is set from the literal Code_Aztec, which equals codeType in this
                // branch.
                control.CodeType = Symbologies.Code_Aztec;
                control.Symbology = codeType;
                control.Reload();
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_PDF417)
            {
                // PDF417 keeps only the structure id from PDF417.
                codecontrol = new ConfigSymbologyPDF417CodeControl();
                ConfigSymbologyPDF417CodeControl control = codecontrol as ConfigSymbologyPDF417CodeControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/PDF417");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else if (codeType == Verifier.SymbolResult.Symbologies.Code_MicroPDF)
            {
                // MicroPDF reads its structure id from the MICROPDF417 element.
                codecontrol = new ConfigSymbologyMicroPDFControl();
                ConfigSymbologyMicroPDFControl control = codecontrol as ConfigSymbologyMicroPDFControl;
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/MICROPDF417");
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.Symbology = codeType;
                control.Symbology = codeType;
                control.Reload();
                try
                {
                    control.StructureID = (StructureIDType)int.Parse(node.Attributes["STRUCTUREID"].Value);
                }
                catch (System.Exception)
                {
                    control.StructureID = (StructureIDType)0;
                }
            }
            else
            {
                // Any symbology without its own branch gets ConfigSymbologyDefaultCodeControl. Its
                // element name comes from GetXmlNodeNamefromCodeType, and unlike the named
                // branches no Reload is called here.
                codecontrol = new ConfigSymbologyDefaultCodeControl(false);
                ConfigSymbologyDefaultCodeControl control = codecontrol as ConfigSymbologyDefaultCodeControl;
                string xmltag = Verifier.SymbolResult.Functions.GetXmlNodeNamefromCodeType(code);
                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/" + xmltag);
                control.IsParameterIndividuell = isIndividualSetting;
                control.ConfigNode = node;
                control.CodeType = code;
                control.IsDefaultControl = true;
            }
            if (codecontrol != null)
            {
                // Every branch ends here. The caption comes from translateSymbologySpecial, and
                // Symbology is set once more, so even the placeholder controls carry the value
                // that HandleSymbologySelected matches on.
                String strTemp = Verifier.SymbolResult.Functions.translateSymbologySpecial(codeType);
                codecontrol.Text = strTemp;
                codecontrol.Symbology = codeType;
            }
            // The returned control is not yet in any container; HandleSymbologySelected adds it to
            // panelControls.
            return codecontrol;
        }
        /// <summary>
        /// Handles the tree's SymbologySelected event. When raised on another thread it re-invokes
        /// itself on the UI thread through Invoke, which waits for completion, and returns, so the
        /// panels are only touched by the thread that owns them.
        /// </summary>
        private void Symbology_Selected(object sender, SymbologyEventArgs e)
        {
            if (InvokeRequired)
            {
                SymbologyHandler handler = new SymbologyHandler(Symbology_Selected);
                Invoke((SymbologyHandler)handler, new object[] { sender, e });
                return;
            }
            // Only the Symbologies list from the event is passed on; the sender is not used.
            HandleSymbologySelected(e.Symbologies);
        }

        /// <summary>
        /// After a Yes in the warning box, resets only the list that matches the checked radio
        /// button. Custom order takes the automatic list; single order gets four fixed retail
        /// codes. Nothing goes into the XmlDocument here; that happens only on OK.
        /// </summary>
        private void buttonDefaultSetting_Click(object sender, System.EventArgs e)
        {
            string msg = "Setting the default search will overwrite your previous configuration\nfor custom search!\n\nDo you want to continue?";
            // The English warning is sent with a message id to TranslateWithMessageID, and the
            // returned text is what the box shows.
            msg = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("ConfigSymbologiesDialog.ErrorMsg.OverwriteCustomSearch", msg, "");
            // Only Yes continues; No or closing the box leaves both lists as they were.
            DialogResult dlgR = Ixberel.VrfDataServerClient.FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dlgR == DialogResult.Yes)
            {
                if (radioCustomOrder.Checked)
                {
                    // The custom order becomes the automatic list built in Load from
                    // DEFAULTMATCHORDER, which was already filtered against the available
                    // symbologies.
                    _symbologiesselectcontrol.CustomSymbologies = _symbologiesselectcontrol.AutomaticSymbologies;
                }
                else
                {
                    // The single selection becomes EAN-13, EAN-8, UPC-A and UPC-E in that order.
                    // These ids are not checked against AvailableSymbologies, unlike the lists
                    // built in Load.
                    ArrayList singleOrder = new ArrayList();
                    // Standards: EAN_13 - EAN_8 - UPC_A - EAN_UPC_E
                    singleOrder.Add(Verifier.SymbolResult.Symbologies.Code_EAN13);
                    singleOrder.Add(Verifier.SymbolResult.Symbologies.Code_EAN8);
                    singleOrder.Add(Verifier.SymbolResult.Symbologies.Code_UPCA);
                    singleOrder.Add(Verifier.SymbolResult.Symbologies.Code_UPCE);
                    _symbologiesselectcontrol.SingleSymbologies = singleOrder;
                }
            }
        }

        /// <summary>
        /// Writes everything back into _config in three steps. First the custom list, the single
        /// list and the order go into CONFIGDECODE. Then one Synchronize pass runs, driven by the
        /// first visible settings control. Last, each ConfigSymbologyControl in panelControls is
        /// saved. Each attribute write is wrapped, so a missing node or attribute skips that value
        /// without stopping the rest; the form then closes with DialogResult OK.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            XmlNode orderNode;
            try
            {
                #region  Write new parameters to the internal config object
                // MATCHORDER receives the custom list as integer ids, each followed by a
                // semicolon. Example: ids 5 and 9 give "5;9;", the format the Create methods split
                // on; an empty list writes an empty string.
                orderNode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/MATCHORDER");
                StringBuilder orderedSymbologyIdentifiers = new StringBuilder();
                for (int i = 0; i < _symbologiesselectcontrol.CustomSymbologies.Count; i++)
                {
                    orderedSymbologyIdentifiers.Append(((int)_symbologiesselectcontrol.CustomSymbologies[i]).ToString() + ";");
                }
                // The list is kept in the element's first child text node. An empty element gets a
                // new text node; otherwise the existing first child is overwritten.
                if (orderNode.HasChildNodes)
                {
                    orderNode.FirstChild.Value = orderedSymbologyIdentifiers.ToString();
                }
                else
                {
                    orderNode.AppendChild(_config.CreateTextNode(orderedSymbologyIdentifiers.ToString()));
                }
                // SINGLEORDER is written in the same format from the single list.
                orderNode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/SINGLEORDER");
                StringBuilder selectedSymbologyIdentifiers = new StringBuilder();
                for (int i = 0; i < _symbologiesselectcontrol.SingleSymbologies.Count; i++)
                {
                    selectedSymbologyIdentifiers.Append(((int)_symbologiesselectcontrol.SingleSymbologies[i]).ToString() + ";");
                }
                if (orderNode.HasChildNodes)
                {
                    orderNode.FirstChild.Value = selectedSymbologyIdentifiers.ToString();
                }
                else
                {
                    orderNode.AppendChild(_config.CreateTextNode(selectedSymbologyIdentifiers.ToString()));
                }
                orderNode = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/DECODING");
                // ORDERSELECT is written only when DECODING exists. If the attribute itself is
                // missing, the indexer returns null and the catch below skips the write.
                if (orderNode != null)
                {
                    orderNode.Attributes["ORDERSELECT"].Value = ((int)_symbologiesselectcontrol.OrderSelected).ToString();
                }
                #endregion // configure symbology check order
            }
            catch (System.Exception exc)
            {
                // A failure here is only written to the console; the per-symbology save below
                // still runs.
                System.Console.WriteLine(exc.ToString());
            }
            #region config specific parameters of symbologies
            int controlIndex;
            // Only the first visible control is synchronized, and then the loop stops; that
            // control's values are pushed into every other settings control before any is saved.
            // The break is outside the try, so a failed sync also ends the loop.
            for (controlIndex = 0; controlIndex < panelControls.Controls.Count; controlIndex++)
            {
                if (panelControls.Controls[controlIndex].Visible == true)
                {
                    try
                    {
                        Synchronize(panelControls.Controls[controlIndex] as ConfigSymbologyControl);
                    }
                    catch { }; // cast might fail if a wrong kind off config page is displayed, but we should make sure we've at least one
                    break;
                }
            }
            Symbologies code;
            // A second pass over every control in panelControls, visible or not, so pages the user
            // opened and then left are saved too. Symbologies never selected have no control, and
            // their config stays as it was loaded.
            for (controlIndex = 0; controlIndex < panelControls.Controls.Count; controlIndex++)
            {
                if (panelControls.Controls[controlIndex] is ConfigSymbologyControl)
                {
                    // The case is chosen by the control's Symbology, and each case then casts to
                    // the exact class. A null result, as with a placeholder
                    // ConfigSymbologyCommonControl, breaks out without saving.
                    code = (panelControls.Controls[controlIndex] as ConfigSymbologyControl).Symbology;
                    switch (code)
                    {
                        case Verifier.SymbolResult.Symbologies.Code_EAN13:
                            {
                                ConfigSymbologyEAN13Control control = panelControls.Controls[controlIndex] as ConfigSymbologyEAN13Control;
                                if (control == null) break;
                                // SaveConfigToXml runs before the attribute writes below, so for
                                // any attribute both touch, the value written by this dialog is
                                // the one left in the document.
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/EAN");
                                try
                                {
                                    // ADDONS is stored as a flag: any AddOnType other than None
                                    // writes "1".
                                    node.Attributes["ADDONS"].Value = control.IsAddOn == AddOnType.None ? "0" : "1";
                                }
                                catch (System.Exception) { }
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEAN13");
                                try
                                {
                                    // CHECKINSTORE is set to "1" every time EAN-13 is saved,
                                    // whatever the flags contain.
                                    node.Attributes["CHECKINSTORE"].Value = "1";
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    // The stored INSTORE list is split, its first entries are
                                    // overwritten by the control's flags, and the whole list,
                                    // including any entries beyond the flags, is joined again with
                                    // a trailing semicolon. Example: a stored list of ten 0s and
                                    // then 4, with ten flags of 1, gives ten 1s, then 4, then a
                                    // final semicolon. A list shorter than the flags throws, and
                                    // INSTORE stays as it was.
                                    string[] instorearray = node.SelectSingleNode("INSTORE").FirstChild.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    InstoreTypes[] instore = control.InstoreFlags;
                                    for (int i = 0; i < instore.Length; i++)
                                    {
                                        instorearray[i] = ((int)instore[i]).ToString();
                                    }
                                    StringBuilder builder = new StringBuilder();
                                    for (int i = 0; i < instorearray.Length; i++)
                                    {
                                        builder.Append(instorearray[i] + ";");
                                    }
                                    node.SelectSingleNode("INSTORE").FirstChild.Value = builder.ToString();
                                }
                                catch (System.Exception) { }
                                // When GS1ModuleSize equals NotSupported, the page uses the retail
                                // size, stored as ACTIVESIZE; any other value is stored as
                                // GS1TABLEID. Only one of the two attributes is written per save,
                                // and the other keeps its old value.
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.RetailSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                try
                                {
                                    // SWITCHID is written through SettingFile.EditAttribute with
                                    // the document and node, not through the attribute indexer
                                    // used above.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "SWITCHID", control.IsGS1PrefixesDetection.ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_EAN8:
                            {
                                ConfigSymbologyEAN8Control control = panelControls.Controls[controlIndex] as ConfigSymbologyEAN8Control;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // EAN-8 writes only the size choice and SWITCHID; it has no add-on
                                // or INSTORE data.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEAN8");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.RetailSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                try
                                {
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "SWITCHID", control.IsGS1PrefixesDetection.ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_UPCE:
                            {
                                ConfigSymbologyEANUPCControl control = panelControls.Controls[controlIndex] as ConfigSymbologyEANUPCControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // UPC-E writes the shared ADDONS flag, so saving it after EAN-13
                                // in panelControls order leaves UPC-E's choice in the document.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/EAN");
                                try
                                {
                                    node.Attributes["ADDONS"].Value = control.IsAddOn == AddOnType.None ? "0" : "1";
                                }
                                catch (System.Exception) { }
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEANUPCE");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.RetailSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                try
                                {
                                    // EXPANDED is written back as the same int that Load parsed.
                                    node.Attributes["EXPANDED"].Value = control.CodeExpand.ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_UPCA:
                            {
                                ConfigSymbologyUPCAControl control = panelControls.Controls[controlIndex] as ConfigSymbologyUPCAControl;
                                if (control == null) break;
                                // Decode checked in EANUPC-A
                                control.SaveConfigToXml();
                                // UPC-A writes the shared ADDONS flag like the other two retail
                                // cases.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/EAN");
                                try
                                {
                                    node.Attributes["ADDONS"].Value = control.IsAddOn == AddOnType.None ? "0" : "1";
                                }
                                catch (System.Exception) { }
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEANUPCA");
                                try
                                {
                                    // As for EAN-13, CHECKINSTORE is set to "1" whenever UPC-A is
                                    // saved.
                                    node.Attributes["CHECKINSTORE"].Value = "1";
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    string[] instorearray = node.SelectSingleNode("INSTORE").FirstChild.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    // The single flag goes to index 10, the eleventh entry, while
                                    // Load read it from the last entry; the two positions are the
                                    // same when the list has exactly eleven entries. A shorter
                                    // list throws here and INSTORE stays unchanged.
                                    instorearray[10] = ((int)control.InstoreFlags[0]).ToString();
                                    StringBuilder builder = new StringBuilder();
                                    for (int i = 0; i < instorearray.Length; i++)
                                    {
                                        builder.Append(instorearray[i] + ";");
                                    }
                                    node.SelectSingleNode("INSTORE").FirstChild.Value = builder.ToString();
                                }
                                catch (System.Exception) { }
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.RetailSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                try
                                {
                                    // Writes "13" or "12", the two values Load tells apart, so the
                                    // setting survives a save and reload.
                                    node.Attributes["CHARSINVIEW"].Value = control.IsDisplayLeadingZero ? "13" : "12";
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_2of5_INT:
                            {
                                ConfigSymbologyCode2of5IntControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode2of5IntControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Interleaved 2 of 5 writes the check-digit mode as its enum
                                // number and ANSI as "1" or "0".
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5INT");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                            }
                            break;

                        case Verifier.SymbolResult.Symbologies.Code_2of5_3BAR_VELRARA:
                            {
                                // A placeholder built when CODE2OF5BAR3VELRARA was missing fails
                                // this cast, and the case ends without writing.
                                ConfigSymbologyCode2of5Bar3VELRARAControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode2of5Bar3VELRARAControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR3VELRARA");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_2of5_3BAR_MATRIX:
                            {
                                ConfigSymbologyCode2of5Bar3MATRIXControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode2of5Bar3MATRIXControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Only CHECKDIGIT is written for the 3-bar matrix variant.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR3MATRIX");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_2of5_5BAR_IATA:
                            {
                                // As with the other optional 2 of 5 variants, a placeholder is
                                // skipped by the null check.
                                ConfigSymbologyCode2of5Bar5IATAControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode2of5Bar5IATAControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR5IATA");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_2of5_5BAR_IND:
                            {
                                // The 5-bar industrial variant writes only CHECKDIGIT.
                                ConfigSymbologyCode2of5Bar5INDControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode2of5Bar5INDControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5BAR5IND");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_2of5_INTITF:
                            {
                                ConfigSymbologyGS1ModuleSizeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyGS1ModuleSizeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5INTITF");
                                // The ITF variant stores its module size in ACTIVEZMODULE,
                                // matching the attribute Load read; otherwise GS1TABLEID is
                                // written.
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVEZMODULE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_2of5_INT_IATA:
                            {
                                ConfigSymbologyCode2of5IntIATAControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode2of5IntIATAControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE2OF5INTIATA");
                                try
                                {
                                    // The IATA size is written as its enum number to ACTIVESIZE.
                                    node.Attributes["ACTIVESIZE"].Value = ((int)control.IATASize).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_39:
                            {
                                ConfigSymbologyCode39Control control = panelControls.Controls[controlIndex] as ConfigSymbologyCode39Control;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Code 39 writes back all three attributes read in Load, each in
                                // its own try.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["STRUCTUREID"].Value = ((int)control.StructureID).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_39FULLASCII:
                            {
                                ConfigSymbologyCode39FULLASCIIControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode39FULLASCIIControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Full ASCII writes the same three attributes as plain Code 39, to
                                // its own element.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39FULLASCII");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["STRUCTUREID"].Value = ((int)control.StructureID).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_32:
                            {
                                ConfigSymbologyCode32Control control = panelControls.Controls[controlIndex] as ConfigSymbologyCode32Control;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE32");
                                try
                                {
                                    // CHECKDIGIT for Code 32 is fixed at "1"; only ANSI comes from
                                    // the control.
                                    node.Attributes["CHECKDIGIT"].Value = "1";
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_39RED:
                            {
                                ConfigSymbologyCode39REDControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode39REDControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Only the check-digit mode is saved for this variant.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39RED");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_39CIP:
                            {
                                ConfigSymbologyCode39CIPControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCode39CIPControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE39CIP");
                                try
                                {
                                    // The CIP flag is written back as "1" or "0", the same form
                                    // Load reads.
                                    node.Attributes["CHECKDIGIT"].Value = control.IsCheckDigit ? "1" : "0";
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_PLESSEY:
                            {
                                ConfigSymbologyCodePlesseyControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCodePlesseyControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Plessey writes STOPCODE to the decode element and ACTIVESIZE to
                                // the verify element, matching where Load read them.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/CODEPLESSEY");
                                try
                                {
                                    node.Attributes["STOPCODE"].Value = control.IsStopCode ? "1" : "0";
                                }
                                catch (System.Exception) { }
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEPLESSEY");
                                try
                                {
                                    node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_MSI:
                            {
                                ConfigSymbologyCodeMSIControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCodeMSIControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEMSI");
                                try
                                {
                                    // Both MSI check-digit modes and the ANSI flag are written,
                                    // each in its own try.
                                    node.Attributes["SECONDCHECKDIGIT"].Value = ((int)control.SecondCheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_PHARMA:
                            {
                                ConfigSymbologyCodePHARMAControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCodePHARMAControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // READDIRECTION goes to the decode element PHARMACODE and the size
                                // to the verify element CODEPHARMA.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODES/PHARMACODE");
                                try
                                {
                                    node.Attributes["READDIRECTION"].Value = control.IsReverseReadDirection ? "1" : "0";
                                }
                                catch (System.Exception) { }
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEPHARMA");
                                // The value -1, the fallback from Load, leaves ACTIVESIZE
                                // untouched; any other size is written.
                                if ((int)control.SizeDetection == -1)
                                {
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.SizeDetection).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_CODABAR:
                            {
                                ConfigSymbologyCodabarControl control = panelControls.Controls[controlIndex] as ConfigSymbologyCodabarControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Codabar writes the check-digit mode and ANSI.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODABAR");
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_CODABAR18:
                            {
                                ConfigSymbologyCodabar18Control control = panelControls.Controls[controlIndex] as ConfigSymbologyCodabar18Control;
                                if (control == null) break;
                                // Here the element is looked up before SaveConfigToXml runs; the
                                // attributes are still written after it, as in the other cases.
                                System.Xml.XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODABAR18");
                                control.SaveConfigToXml();
                                try
                                {
                                    node.Attributes["CHECKDIGIT"].Value = ((int)control.CheckDigit).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ANSI"].Value = control.IsAnsi ? "1" : "0";
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_128:
                            {
                                ConfigSymbologyCode128Control control = panelControls.Controls[controlIndex] as ConfigSymbologyCode128Control;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Code 128 writes only STRUCTUREID.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODE128");
                                try
                                {
                                    node.Attributes["STRUCTUREID"].Value = ((int)control.StructureID).ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_EAN128:
                            {
                                ConfigSymbologyEAN128Control control = panelControls.Controls[controlIndex] as ConfigSymbologyEAN128Control;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEEAN128");
                                // The same NotSupported test as the retail cases decides between
                                // ACTIVESIZE and GS1TABLEID.
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                try
                                {
                                    node.Attributes["STRUCTUREID"].Value = ((int)control.StructureID).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["REPORTASEAN"].Value = control.ReportAsEAN.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    // REPORTLINKFLAG is written through EditAttribute, and
                                    // REPORTASEAN just above through the attribute indexer.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "REPORTLINKFLAG", control.LinkFlagAsError.ToString());
                                }
                                catch { }
                                // The date limits go to the shared GENERAL node. When several GS1
                                // controls that carry dates exist, each writes here in turn, and
                                // the last one in panelControls order decides the stored values.
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                                try
                                {
                                    node.Attributes["DATES"].Value = control.CheckDateLimit.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    // Each FROM and TO write has its own try, so a missing DATE_xx
                                    // child skips only that value.
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value = control.ProductionDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value = control.ProductionDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value = control.DueDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value = control.DueDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value = control.PackagingDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value = control.PackagingDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value = control.BestBeforeDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value = control.BestBeforeDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value = control.ExpirationDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value = control.ExpirationDateTo.ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_RSSExpanded:
                            {
                                ConfigSymbologyRSSExpandedControl control = panelControls.Controls[controlIndex] as ConfigSymbologyRSSExpandedControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // RSS Expanded writes its size choice, then the shared date
                                // limits.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSSEXPANDED");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                // Shared GENERAL node again; see the EAN-128 case for the order
                                // rule.
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                                try
                                {
                                    node.Attributes["DATES"].Value = control.CheckDateLimit.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value = control.ProductionDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value = control.ProductionDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value = control.DueDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value = control.DueDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value = control.PackagingDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value = control.PackagingDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value = control.BestBeforeDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value = control.BestBeforeDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value = control.ExpirationDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value = control.ExpirationDateTo.ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_RSS14:
                            {
                                ConfigSymbologyRSS14Control control = panelControls.Controls[controlIndex] as ConfigSymbologyRSS14Control;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // RSS-14 writes its size choice and the truncated flag.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSS14");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                // Stored as "1" or "0"; Load counts any positive value as
                                // truncated.
                                String strTemp = control.IsTruncatedVersion ? "1" : "0";
                                try
                                {
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "TRUNCATED", strTemp);
                                }
                                catch { }
                            }
                            break;


                        case Verifier.SymbolResult.Symbologies.Code_RSS14_Stacked:
                            {
                                ConfigSymbologyRSS14StackedControl control = panelControls.Controls[controlIndex] as ConfigSymbologyRSS14StackedControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // The stacked variant writes its size choice and OMNI.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSS14STACKED");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                // Stored as "1" or "0", the values Load's positive test tells
                                // apart.
                                String strTemp = control.IsOmniVersion ? "1" : "0";
                                try
                                {
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "OMNI", strTemp);
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_RSSLimited:
                            {
                                ConfigSymbologyGS1ModuleSizeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyGS1ModuleSizeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // RSS Limited writes ACTIVESIZE, not ACTIVEZMODULE, although it
                                // shares its control class with the ITF case.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSSLIMITED");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_RSSExpanded_Stacked:
                            {
                                ConfigSymbologyRSSExpandedStackedControl control = panelControls.Controls[controlIndex] as ConfigSymbologyRSSExpandedStackedControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Expanded Stacked writes its size choice and then the shared
                                // dates.
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODERSSEXPANDEDSTACKED");
                                if (control.GS1ModuleSize.CompareTo(ConfigSymbologyEANUPCControl.NotSupported) == 0)
                                {
                                    try
                                    {
                                        node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize).ToString();
                                    }
                                    catch (System.Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                    }
                                    catch (System.Exception) { }
                                }
                                // Shared GENERAL node; see the EAN-128 case for the order rule.
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                                try
                                {
                                    node.Attributes["DATES"].Value = control.CheckDateLimit.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value = control.ProductionDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value = control.ProductionDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value = control.DueDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value = control.DueDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value = control.PackagingDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value = control.PackagingDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value = control.BestBeforeDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value = control.BestBeforeDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value = control.ExpirationDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value = control.ExpirationDateTo.ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_GS1_Datamatrix_ECC200:
                            {
                                ConfigSymbologyGS1DatamatrixECC200Control control = panelControls.Controls[controlIndex] as ConfigSymbologyGS1DatamatrixECC200Control;
                                // The IsQRCode test keeps a QR instance of the shared class from
                                // being saved into GS1DATAMATRIX, on top of the case already
                                // chosen by Symbology.
                                if (control == null || true == control.IsQRCode) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/GS1DATAMATRIX");
                                try
                                {
                                    node.Attributes["STRUCTUREID"].Value = ((int)control.StructureID).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize2D).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "CHECKPAD", control.CheckPad.ToString());
                                }
                                catch { }
                                try
                                {
                                    // Unlike the linear GS1 cases, GS1TABLEID is written here
                                    // without checking for NotSupported, alongside ACTIVESIZE.
                                    node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                }
                                catch (System.Exception) { }
                                // Shared GENERAL node; see the EAN-128 case for the order rule.
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                                try
                                {
                                    node.Attributes["DATES"].Value = control.CheckDateLimit.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value = control.ProductionDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value = control.ProductionDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value = control.DueDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value = control.DueDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value = control.PackagingDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value = control.PackagingDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value = control.BestBeforeDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value = control.BestBeforeDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value = control.ExpirationDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value = control.ExpirationDateTo.ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_GS1_QR:
                            {
                                ConfigSymbologyGS1DatamatrixECC200Control control = panelControls.Controls[controlIndex] as ConfigSymbologyGS1DatamatrixECC200Control;
                                // The reverse test: only an instance built with IsQRCode true is
                                // saved to QRCODEGS1.
                                if (control == null || false == control.IsQRCode) break;
                                control.SaveConfigToXml();
                                XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/QRCODEGS1");
                                if (null == node)
                                { // in case it was never saved using the dialog, we need to create this node
                                    // InsertNode adds QRCODEGS1 under CONFIGVERIFY/CODES, so the
                                    // writes below have a target even when Load found none.
                                    node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "QRCODEGS1");
                                }
                                try
                                {
                                    // The quiet-zone flag goes through EditAttribute; the next
                                    // three writes use the attribute indexer and are skipped if
                                    // those attributes are absent.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "SPECIAL_QZ_CHECK", control.IsSpecialQuietzone ? "1" : "0");
                                }
                                catch { }
                                try
                                {
                                    node.Attributes["STRUCTUREID"].Value = ((int)control.StructureID).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["ACTIVESIZE"].Value = ((int)control.ModuleSize2D).ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.Attributes["GS1TABLEID"].Value = control.GS1ModuleSize;
                                }
                                catch (System.Exception) { }
                                // Shared GENERAL node; see the EAN-128 case for the order rule.
                                node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/STRUCTURES/GENERAL");
                                try
                                {
                                    node.Attributes["DATES"].Value = control.CheckDateLimit.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["FROM"].Value = control.ProductionDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_11").Attributes["TO"].Value = control.ProductionDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["FROM"].Value = control.DueDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_12").Attributes["TO"].Value = control.DueDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["FROM"].Value = control.PackagingDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_13").Attributes["TO"].Value = control.PackagingDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["FROM"].Value = control.BestBeforeDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_15").Attributes["TO"].Value = control.BestBeforeDateTo.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["FROM"].Value = control.ExpirationDateFrom.ToString();
                                }
                                catch (System.Exception) { }
                                try
                                {
                                    node.SelectSingleNode("DATES/DATE_17").Attributes["TO"].Value = control.ExpirationDateTo.ToString();
                                }
                                catch (System.Exception) { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_GS1_Datamatrix_EFPIA:
                            {
                                ConfigSymbologyGS1DatamatrixEFPIAControl control = panelControls.Controls[controlIndex] as ConfigSymbologyGS1DatamatrixEFPIAControl;
                                if (control == null) break;
                                // EFPIA has no extra attributes here; only the control's own
                                // SaveConfigToXml runs.
                                control.SaveConfigToXml();
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_Datamatrix_PPN:
                            {
                                ConfigSymbologyDatamatrixPPNControl control = panelControls.Controls[controlIndex] as ConfigSymbologyDatamatrixPPNControl;
                                if (control == null) break;
                                // PPN likewise relies only on SaveConfigToXml.
                                control.SaveConfigToXml();
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_PostDatamatrix:
                            {
                                ConfigSymbologyPostMatrixControl control = panelControls.Controls[controlIndex] as ConfigSymbologyPostMatrixControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                // Creating the element and writing both attributes share one try,
                                // so a failure in the first write also skips CHECKPAD.
                                try
                                {
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/POSTMATRIX");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "POSTMATRIX");
                                    }
                                    // STARTBARACTION gets the control's text as it is, including a
                                    // translated fallback from Load.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STARTBARACTION", control.StartBarAction);
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "CHECKPAD", control.CheckPad.ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_Datamatrix_ECC200:
                            {
                                ConfigSymbologyDataMatrixCodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyDataMatrixCodeControl;
                                if (control == null) break;
                                // Here SaveConfigToXml is inside the try, so an exception from it
                                // skips the element creation and attribute writes below.
                                try
                                {
                                    control.SaveConfigToXml();
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/DATAMATRIX");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        // Creates DATAMATRIX under CONFIGVERIFY/CODES when it is
                                        // missing, before both EditAttribute calls.
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "DATAMATRIX");
                                    }
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "CHECKPAD", control.CheckPad.ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_DotCode:
                            {
                                ConfigSymbologyDotCodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyDotCodeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                try
                                {
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/DOTCODE");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "DOTCODE");
                                    }
                                    // DotCode writes only STRUCTUREID after making sure its
                                    // element exists.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_HanXin:
                            {
                                ConfigSymbologyHanXinCodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyHanXinCodeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                try
                                {
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEHANXIN");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "CODEHANXIN");
                                    }
                                    // Han Xin writes only STRUCTUREID, to CODEHANXIN.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_QR:
                            {
                                ConfigSymbologyQRCodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyQRCodeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                try
                                {
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/QRCODE");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "QRCODE");
                                    }
                                    // QR writes the quiet-zone flag and STRUCTUREID through
                                    // EditAttribute on an element created if needed.
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "SPECIAL_QZ_CHECK", control.IsSpecialQuietzone ? "1" : "0");
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_Aztec:
                            {
                                ConfigSymbologyAztecCodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyAztecCodeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                try
                                {
                                    XmlNode node = null;
                                    // Writes STRUCTUREID to CODEAZTEC if present, otherwise to
                                    // AZTECCODE. A new CODEAZTEC element is created only in the
                                    // inner catch, and only when both lookups returned null.
                                    try
                                    {
                                        node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/CODEAZTEC");
                                        if (null == node)
                                        {
                                            node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/AZTECCODE");
                                            Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                        }
                                        else
                                        {
                                            Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                        }
                                    }
                                    catch
                                    { // in case it was never saved using the dialog, we need to create this node
                                        if (null == node)
                                        {
                                            node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "CODEAZTEC");
                                            Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                        }
                                    }
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_PDF417:
                            {
                                ConfigSymbologyPDF417CodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyPDF417CodeControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                try
                                {
                                    // PDF417 writes only STRUCTUREID after making sure its element
                                    // exists.
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/PDF417");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "PDF417");
                                    }
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                }
                                catch { }
                            }
                            break;
                        case Verifier.SymbolResult.Symbologies.Code_MicroPDF:
                            {
                                ConfigSymbologyMicroPDFControl control = panelControls.Controls[controlIndex] as ConfigSymbologyMicroPDFControl;
                                if (control == null) break;
                                control.SaveConfigToXml();
                                try
                                {
                                    // MicroPDF uses the MICROPDF417 element, creating it when
                                    // missing.
                                    XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGVERIFY/CODES/MICROPDF417");
                                    if (null == node)
                                    { // in case it was never saved using the dialog, we need to create this node
                                        node = Ixberel.IO.Configuration.SettingFile.InsertNode(this._config, _config.DocumentElement["CONFIGVERIFY"]["CODES"], "MICROPDF417");
                                    }
                                    Ixberel.IO.Configuration.SettingFile.EditAttribute(this._config, node, "STRUCTUREID", ((int)control.StructureID).ToString());
                                }
                                catch { }
                            }
                            break;
                        default:
                            {
                                // Symbologies without their own case are saved only when the
                                // control is the default class; the placeholders and any other
                                // class are skipped.
                                ConfigSymbologyDefaultCodeControl control = panelControls.Controls[controlIndex] as ConfigSymbologyDefaultCodeControl;
                                if (control != null) control.SaveConfigToXml();
                            }
                            break;
                    }
                }
            }
            // DialogResult is set after all saves, and Close then ends ShowDialog; the caller
            // reads the edited document through Config.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            #endregion // configure symbology specific data
            Close();
        }

        /// <summary>
        /// Sets Cancel, which the button's designer DialogResult already supplies, and closes.
        /// Nothing in this dialog writes to _config on this path.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Looks only at the first element of the selection. A value at or above ValueAreaCodeGroup
        /// is a group: the settings panel is hidden and the value goes to panelDocument.Tag for the
        /// paint handler. A smaller value is a single symbology: every settings control is hidden,
        /// and the matching one is reused or built once, then shown. A null or empty list does
        /// nothing.
        /// </summary>
        private void HandleSymbologySelected(System.Collections.ArrayList selectedSymbologies)
        {
            if (null != selectedSymbologies && selectedSymbologies.Count > 0)
            {
                int nSymbology = 0;
                try
                {
                    // A first element that is not an int leaves nSymbology at 0, which is then
                    // treated as a single symbology.
                    nSymbology = (int)selectedSymbologies[0];
                }
                catch { };
                // Example: with ValueAreaCodeGroup at 10000, 10003 is a group and 45 is a single
                // symbology.
                bool group = nSymbology >= ConfigSymbologiesDialog.ValueAreaCodeGroup;
                if (false == group)
                {
                    ConfigSymbologyControl selectedControl = null;
                    // The loop hides every settings control, the match included, so only the one
                    // shown at the end is visible. If two controls had the same Symbology, the
                    // later one would win.
                    for (int controlIndex = 0; controlIndex < panelControls.Controls.Count; controlIndex++)
                    {
                        if (panelControls.Controls[controlIndex] is ConfigSymbologyControl)
                        {
                            if (nSymbology == (int)(panelControls.Controls[controlIndex] as ConfigSymbologyControl).Symbology)
                            {
                                selectedControl = panelControls.Controls[controlIndex] as ConfigSymbologyControl;
                            }
                            panelControls.Controls[controlIndex].Visible = false;
                        }
                    }
                    if (null == selectedControl)
                    {
                        // Built the first time a symbology is selected and kept in panelControls,
                        // so selecting it again reuses the same control and its unsaved edits, and
                        // buttonOK_Click saves every control built this way.
                        selectedControl = initializeOneControlSetting((Verifier.SymbolResult.Symbologies)selectedSymbologies[0], _isIndividualSetting);
                        panelControls.Controls.Add(selectedControl);
                    }
                    if (null != selectedControl)
                    {
                        // Undoes the hiding done when a group was shown before.
                        this.panelControls.Visible = true;
                        Point showPos = this.panelOut.AutoScrollPosition;
                        // panelOut is emptied, and panelDocument is put back at the origin with
                        // layout suspended, so the page is shown from its top.
                        this.panelOut.Controls.Clear();
                        this.panelOut.SuspendLayout();
                        this.panelDocument.SetBounds(0, 0, this.panelDocument.Width, this.panelDocument.Height);
                        this.panelOut.Controls.Add(panelDocument);
                        this.panelOut.ResumeLayout();
                        this.panelOut.AutoScrollPosition = new Point(0, 0); // only works after resuming layout, otherwise it'll lock up the Form
                        // Made visible last, after the container has been reset.
                        selectedControl.Visible = true;
                    }
                }
                else
                {
                    int nGroup = 0;
                    try
                    {
                        // On this path the cast already succeeded above, so nGroup ends up equal
                        // to nSymbology.
                        nGroup = (int)selectedSymbologies[0];
                    }
                    catch { };
                    // Hiding panelControls is the signal that makes panelDocument_Paint draw the
                    // group caption instead of a settings page.
                    this.panelControls.Visible = false;
                    // The raw value, still including ValueAreaCodeGroup, is stored; the paint
                    // handler subtracts it.
                    this.panelDocument.Tag = nGroup;
                    // Refresh repaints at once, so the caption changes as soon as another group is
                    // picked.
                    this.panelDocument.Refresh();
                }
            }
        }

        /// <summary>
        /// Draws a "Code group" caption when no settings page is shown. The group is the Tag value
        /// minus ValueAreaCodeGroup, cast to SymbologiesGroup. Its enum name builds the translation
        /// key, and the name in angle brackets is the text passed by ref to Translate. Example: Tag
        /// 10002 gives group value 2.
        /// </summary>
        private void panelDocument_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_startup)
            {
                return;
            }
            if (false == this.panelControls.Visible)
            {
                try
                {
                    symbologiesgroup code = 0;
                    try
                    {
                        // Tag is null before any group is picked; the cast to int then throws, and
                        // code stays 0.
                        int codevalue = (int)this.panelDocument.Tag;
                        codevalue -= ConfigSymbologiesDialog.ValueAreaCodeGroup;
                        code = (symbologiesgroup)codevalue;
                    }
                    catch { };
                    string strGroup = code.ToString(); // "CODE_AREA_GROUP";
                    string text = "<" + strGroup + ">";
                    // The key is "Symbology.Text." followed by the enum name, so the resource keys
                    // have to follow the enum member names.
                    Ixberel.IO.Localization.Localizator.Translate("Symbology.Text." + strGroup, ref text);
                    string strCodegroup = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Codegroup", "Code group");
                    // Drawn in bold blue at 20,20 in panelDocument's font family.
                    e.Graphics.DrawString(strCodegroup + ": " + text, new Font(panelDocument.Font.FontFamily, 14, FontStyle.Bold), Brushes.Blue, 20, 20); // "CodeArea"
                }
                catch { }
            }
        }

        /// <summary>
        /// create the symbologies which are show in the select view
        /// </summary>
        /// <returns></returns>
        private ArrayList CreateAvailableSymbologies()
        {
            // Parses the first child text of AVAILABLECODES as semicolon-separated integer ids, in
            // stored order. Empty items are dropped, and any item that is not a number is skipped
            // by its own try. Example: "12;;x;7;" gives 12 and 7. The element must exist, because
            // node is used without a null check.
            System.Collections.ArrayList availableSymbologies = new ArrayList(10);
            XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/AVAILABLECODES");
            if (node.HasChildNodes)
            {
                string availableCommaSymbologies = (string)node.FirstChild.Value;
                string[] availableSemicolonSymbologies = availableCommaSymbologies.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < availableSemicolonSymbologies.Length; i++)
                {
                    try
                    {
                        availableSymbologies.Add((Verifier.SymbolResult.Symbologies)int.Parse(availableSemicolonSymbologies[i]));
                    }
                    catch (System.Exception) { }
                }
            }
            return availableSymbologies;
        }

        /// <summary>
        /// Applies the same parsing to SINGLEORDER, keeping only ids found in symbologiesAvailable
        /// and keeping their stored order; duplicates are not removed.
        /// </summary>
        private ArrayList CreateSingleSymbologies(ArrayList symbologiesAvailable)
        {
            System.Collections.ArrayList singleSymbologies = new ArrayList(10);
            XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/SINGLEORDER");
            if (node.HasChildNodes)
            {
                string singleCommaSymbologies = (string)node.FirstChild.Value;
                string[] singleSemicolonSymbologies = singleCommaSymbologies.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < singleSemicolonSymbologies.Length; i++)
                {
                    try
                    {
                        Verifier.SymbolResult.Symbologies codesingle = (Verifier.SymbolResult.Symbologies)int.Parse(singleSemicolonSymbologies[i]);
                        // Contains compares the boxed enum values, so an id matches only when the
                        // same Symbologies value is in the available list.
                        if (symbologiesAvailable.Contains(codesingle))
                        {
                            singleSymbologies.Add(codesingle);
                        }
                    }
                    catch (System.Exception) { }
                }
            }
            return singleSymbologies;
        }

        /// <summary>
        /// Applies the same parsing and filtering to MATCHORDER, the list buttonOK_Click rewrites
        /// from CustomSymbologies.
        /// </summary>
        private ArrayList CreateCustomSymbologies(ArrayList symbologiesAvailable)
        {
            System.Collections.ArrayList customSymbologies = new ArrayList(10);
            XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/MATCHORDER");
            if (node.HasChildNodes)
            {
                string customCommaSymbologies = (string)node.FirstChild.Value;
                string[] customSemicolonSymbologies = customCommaSymbologies.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < customSemicolonSymbologies.Length; i++)
                {
                    try
                    {
                        Verifier.SymbolResult.Symbologies codecustom = (Verifier.SymbolResult.Symbologies)int.Parse(customSemicolonSymbologies[i]);
                        if (symbologiesAvailable.Contains(codecustom))
                        {
                            customSymbologies.Add(codecustom);
                        }
                    }
                    catch (System.Exception) { }
                }
            }
            return customSymbologies;
        }

        /// <summary>
        /// Applies the same parsing and filtering to DEFAULTMATCHORDER; buttonDefaultSetting_Click
        /// copies this list into the custom order.
        /// </summary>
        private ArrayList CreateAutomaticSymbologies(ArrayList symbologiesAvailable)
        {
            System.Collections.ArrayList allSymbologies = new ArrayList(10);
            XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/DEFAULTMATCHORDER");
            if (node.HasChildNodes)
            {
                string allCommaSymbologies = (string)node.FirstChild.Value;
                string[] allSemicolonSymbologies = allCommaSymbologies.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < allSemicolonSymbologies.Length; i++)
                {
                    try
                    {
                        Verifier.SymbolResult.Symbologies codeall = (Verifier.SymbolResult.Symbologies)int.Parse(allSemicolonSymbologies[i]);
                        if (symbologiesAvailable.Contains(codeall))
                        {
                            allSymbologies.Add(codeall);
                        }
                    }
                    catch (System.Exception) { }
                }
            }
            return allSymbologies;
        }

        /// <summary>
        /// Parses CODEORDER into the tree's sorted list without filtering against the available
        /// ids.
        /// </summary>
        private ArrayList CreateAllSortedSymbologies()
        {
            System.Collections.ArrayList allSymbologies = new ArrayList(10);
            XmlNode node = _config.DocumentElement.SelectSingleNode("CONFIGDECODE/CODEORDER");
            if (node.HasChildNodes)
            {
                string allCommaSymbologies = (string)node.FirstChild.Value;
                string[] allSemicolonSymbologies = allCommaSymbologies.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < allSemicolonSymbologies.Length; i++)
                {
                    try
                    {
                        allSymbologies.Add((Verifier.SymbolResult.Symbologies)int.Parse(allSemicolonSymbologies[i]));
                    }
                    catch (System.Exception) { }
                }
            }
            return allSymbologies;
        }

        /// <summary>
        /// Called from buttonOK_Click with the first visible control. Each other settings control
        /// in panelControls is handed that control through its own Synchronize. During startup it
        /// returns at once.
        /// </summary>
        internal void Synchronize(ConfigSymbologyControl control)
        {
            if (_startup)
            {
                return;
            }
            // do more generic "clear cache" handling here for less overhead:
            for (int controlIndex = 0; controlIndex < panelControls.Controls.Count; controlIndex++)
            {
                if (panelControls.Controls[controlIndex] is ConfigSymbologyControl)
                {
                    ConfigSymbologyControl cont = panelControls.Controls[controlIndex] as ConfigSymbologyControl;
                    // The source control is skipped, so it is never synchronized with itself.
                    if (cont != control)
                    {
                        cont.Synchronize(control); // handle all changed parameters
                    }
                }
            }
        }

        /// <summary>
        /// When panelOut is more than 10 pixels taller than panelDocument's minimum height,
        /// panelDocument fills panelOut's height, and its width is panelOut's width minus 30.
        /// Otherwise its height falls back to that minimum. Example: a minimum of 702 and a
        /// panelOut height of 720 give 18, which is more than 10, so panelDocument becomes 720
        /// high.
        /// </summary>
        private void panelOut_Resize(object sender, System.EventArgs e)
        {
            if (_startup)
            {
                return;
            }
            if (this.panelOut.Height - this.panelDocument.MinimumSize.Height > 10)
            {
                // The 30 pixels of width are left free next to panelDocument, and Refresh repaints
                // a group caption after the resize.
                this.panelDocument.SetBounds(0, 0, this.panelOut.Width - 30, this.panelOut.Height);
                this.panelDocument.Refresh();
            }
            else
            {
                this.panelDocument.Height = this.panelDocument.MinimumSize.Height; // keep it in min... so we get a scroll bar
            }
        }
        #endregion
    }
}
