/*
 * Lets the user edit, for each parameter element under CONFIGCODESPEC in a caller-supplied
 * XmlDocument, its ACTION, its ERRMAX and ERRMIN limits and its MASK. Load builds a tree of the
 * parameter elements and one level of their children, tags every node with its path below
 * CONFIGCODESPEC and selects the first node. Normally, selecting a node writes the panel back into
 * the element shown so far and then loads the new element; the field _oldTreeNode links these two
 * steps, and OK does the last write. Stored limits are the shown value times a per-parameter value
 * base, and each parameter has its own range and unit.
 */
namespace Verifier.Device {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Xml;

    /// <summary>
    /// Enter reaches buttonOK_Click through AcceptButton, so it stores the current node just as a
    /// click does, and Escape reaches the Cancel button through CancelButton. The form has a fixed
    /// dialog border and no minimize or maximize box, and it opens centred on its parent.
    /// </summary>
    public class ConfigDiffSpecDialog : System.Windows.Forms.Form {

        #region form designer generated
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Load replaces the designer's items with translated texts in the order ON, Display, OFF.
        /// The combo stays disabled until a node with a readable ACTION attribute is loaded.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxAction;
        private System.Windows.Forms.Panel panelDetailSpec;
        private System.Windows.Forms.Label labelToleranceType;
        private System.Windows.Forms.Label labelAction;
        /// <summary>
        /// After Load it holds Norm at index 0 and User specification at index 1. Index 1 decides
        /// whether the user-limit boxes can be used and whether user bits go into MASK.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTolerance;
        private System.Windows.Forms.Label labelUserMax;
        private System.Windows.Forms.Label labelUserMin;
        /// <summary>
        /// Shows ERRMAX divided by the parameter's value base. Range, decimal places and increment
        /// are reset for every loaded node, and the field is enabled only while checkBoxUserMax is
        /// checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownMax;
        /// <summary>
        /// Counterpart of numericUpDownMax for ERRMIN. The two ValueChanged handlers keep it at or
        /// below max, or equal to max for DECODE/HUMANREADSIZE.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownMin;
        private System.Windows.Forms.Label labelParameterName;
        /// <summary>
        /// Each node's Tag is a string path below CONFIGCODESPEC, which the selection handlers cast
        /// and use for every lookup. HideSelection is off, so the selected parameter stays marked
        /// while focus is in the panel.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewParameters;
        private System.Windows.Forms.Label labelUnitMax;
        private System.Windows.Forms.Label labelUnitMin;
        /// <summary>
        /// Its Checked state switches numericUpDownMax on and off and, while the tolerance is User
        /// specification, adds EUserErrMax to MASK on save.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUserMax;
        /// <summary>
        /// Same role as checkBoxUserMax, for numericUpDownMin and the EUserErrMin bit.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUserMin;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The container is released only when disposing is true; base.Dispose runs in both
            // cases, after it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxAction = new System.Windows.Forms.ComboBox();
            this.panelDetailSpec = new System.Windows.Forms.Panel();
            this.checkBoxUserMax = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMin = new System.Windows.Forms.CheckBox();
            this.labelUnitMax = new System.Windows.Forms.Label();
            this.labelUnitMin = new System.Windows.Forms.Label();
            this.labelParameterName = new System.Windows.Forms.Label();
            this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.labelUserMax = new System.Windows.Forms.Label();
            this.labelUserMin = new System.Windows.Forms.Label();
            this.labelToleranceType = new System.Windows.Forms.Label();
            this.labelAction = new System.Windows.Forms.Label();
            this.comboBoxTolerance = new System.Windows.Forms.ComboBox();
            this.treeViewParameters = new System.Windows.Forms.TreeView();
            this.panelDetailSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(473, 295);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(473, 265);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 24);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboBoxAction
            // 
            this.comboBoxAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAction.Enabled = false;
            this.comboBoxAction.FormattingEnabled = true;
            this.comboBoxAction.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxAction.Location = new System.Drawing.Point(187, 30);
            this.comboBoxAction.Name = "comboBoxAction";
            this.comboBoxAction.Size = new System.Drawing.Size(121, 21);
            this.comboBoxAction.TabIndex = 2;
            // 
            // panelDetailSpec
            // 
            this.panelDetailSpec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetailSpec.Controls.Add(this.checkBoxUserMax);
            this.panelDetailSpec.Controls.Add(this.checkBoxUserMin);
            this.panelDetailSpec.Controls.Add(this.labelUnitMax);
            this.panelDetailSpec.Controls.Add(this.labelUnitMin);
            this.panelDetailSpec.Controls.Add(this.labelParameterName);
            this.panelDetailSpec.Controls.Add(this.numericUpDownMax);
            this.panelDetailSpec.Controls.Add(this.numericUpDownMin);
            this.panelDetailSpec.Controls.Add(this.labelUserMax);
            this.panelDetailSpec.Controls.Add(this.labelUserMin);
            this.panelDetailSpec.Controls.Add(this.labelToleranceType);
            this.panelDetailSpec.Controls.Add(this.labelAction);
            this.panelDetailSpec.Controls.Add(this.comboBoxTolerance);
            this.panelDetailSpec.Controls.Add(this.comboBoxAction);
            this.panelDetailSpec.Location = new System.Drawing.Point(189, 12);
            this.panelDetailSpec.Name = "panelDetailSpec";
            this.panelDetailSpec.Size = new System.Drawing.Size(396, 145);
            this.panelDetailSpec.TabIndex = 1;
            // 
            // checkBoxUserMax
            // 
            this.checkBoxUserMax.AutoSize = true;
            this.checkBoxUserMax.Location = new System.Drawing.Point(158, 112);
            this.checkBoxUserMax.Name = "checkBoxUserMax";
            this.checkBoxUserMax.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMax.TabIndex = 10;
            this.checkBoxUserMax.UseVisualStyleBackColor = true;
            this.checkBoxUserMax.CheckedChanged += new System.EventHandler(this.checkBoxUserMax_CheckedChanged);
            // 
            // checkBoxUserMin
            // 
            this.checkBoxUserMin.AutoSize = true;
            this.checkBoxUserMin.Location = new System.Drawing.Point(158, 86);
            this.checkBoxUserMin.Name = "checkBoxUserMin";
            this.checkBoxUserMin.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMin.TabIndex = 6;
            this.checkBoxUserMin.UseVisualStyleBackColor = true;
            this.checkBoxUserMin.CheckedChanged += new System.EventHandler(this.checkBoxUserMin_CheckedChanged);
            // 
            // labelUnitMax
            // 
            this.labelUnitMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitMax.AutoSize = true;
            this.labelUnitMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitMax.ForeColor = System.Drawing.Color.Black;
            this.labelUnitMax.Location = new System.Drawing.Point(313, 112);
            this.labelUnitMax.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUnitMax.Name = "labelUnitMax";
            this.labelUnitMax.Size = new System.Drawing.Size(15, 13);
            this.labelUnitMax.TabIndex = 12;
            this.labelUnitMax.Text = "#";
            // 
            // labelUnitMin
            // 
            this.labelUnitMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitMin.AutoSize = true;
            this.labelUnitMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitMin.ForeColor = System.Drawing.Color.Black;
            this.labelUnitMin.Location = new System.Drawing.Point(313, 86);
            this.labelUnitMin.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUnitMin.Name = "labelUnitMin";
            this.labelUnitMin.Size = new System.Drawing.Size(15, 13);
            this.labelUnitMin.TabIndex = 8;
            this.labelUnitMin.Text = "#";
            // 
            // labelParameterName
            // 
            this.labelParameterName.AutoSize = true;
            this.labelParameterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParameterName.ForeColor = System.Drawing.Color.Blue;
            this.labelParameterName.Location = new System.Drawing.Point(3, 8);
            this.labelParameterName.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelParameterName.Name = "labelParameterName";
            this.labelParameterName.Size = new System.Drawing.Size(15, 13);
            this.labelParameterName.TabIndex = 0;
            this.labelParameterName.Text = "#";
            // 
            // numericUpDownMax
            // 
            this.numericUpDownMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMax.Enabled = false;
            this.numericUpDownMax.Location = new System.Drawing.Point(187, 110);
            this.numericUpDownMax.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMax.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericUpDownMax.Name = "numericUpDownMax";
            this.numericUpDownMax.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMax.TabIndex = 11;
            this.numericUpDownMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMax.ValueChanged += new System.EventHandler(this.numericUpDownMax_ValueChanged);
            // 
            // numericUpDownMin
            // 
            this.numericUpDownMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMin.Enabled = false;
            this.numericUpDownMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMin.Location = new System.Drawing.Point(187, 84);
            this.numericUpDownMin.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMin.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.numericUpDownMin.Name = "numericUpDownMin";
            this.numericUpDownMin.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMin.TabIndex = 7;
            this.numericUpDownMin.ValueChanged += new System.EventHandler(this.numericUpDownMin_ValueChanged);
            // 
            // labelUserMax
            // 
            this.labelUserMax.AutoSize = true;
            this.labelUserMax.Location = new System.Drawing.Point(13, 112);
            this.labelUserMax.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMax.Name = "labelUserMax";
            this.labelUserMax.Size = new System.Drawing.Size(55, 13);
            this.labelUserMax.TabIndex = 9;
            this.labelUserMax.Text = "User Max:";
            // 
            // labelUserMin
            // 
            this.labelUserMin.AutoSize = true;
            this.labelUserMin.Location = new System.Drawing.Point(13, 86);
            this.labelUserMin.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMin.Name = "labelUserMin";
            this.labelUserMin.Size = new System.Drawing.Size(52, 13);
            this.labelUserMin.TabIndex = 5;
            this.labelUserMin.Text = "User Min:";
            // 
            // labelToleranceType
            // 
            this.labelToleranceType.AutoSize = true;
            this.labelToleranceType.Location = new System.Drawing.Point(13, 60);
            this.labelToleranceType.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelToleranceType.Name = "labelToleranceType";
            this.labelToleranceType.Size = new System.Drawing.Size(58, 13);
            this.labelToleranceType.TabIndex = 3;
            this.labelToleranceType.Text = "Tolerance:";
            // 
            // labelAction
            // 
            this.labelAction.AutoSize = true;
            this.labelAction.Location = new System.Drawing.Point(13, 33);
            this.labelAction.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new System.Drawing.Size(40, 13);
            this.labelAction.TabIndex = 1;
            this.labelAction.Text = "Action:";
            // 
            // comboBoxTolerance
            // 
            this.comboBoxTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTolerance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTolerance.Enabled = false;
            this.comboBoxTolerance.FormattingEnabled = true;
            this.comboBoxTolerance.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxTolerance.Location = new System.Drawing.Point(187, 57);
            this.comboBoxTolerance.Name = "comboBoxTolerance";
            this.comboBoxTolerance.Size = new System.Drawing.Size(121, 21);
            this.comboBoxTolerance.TabIndex = 4;
            this.comboBoxTolerance.SelectedIndexChanged += new System.EventHandler(this.comboBoxTolerance_SelectedIndexChanged);
            // 
            // treeViewParameters
            // 
            this.treeViewParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewParameters.HideSelection = false;
            this.treeViewParameters.Location = new System.Drawing.Point(12, 12);
            this.treeViewParameters.Name = "treeViewParameters";
            this.treeViewParameters.Size = new System.Drawing.Size(171, 307);
            this.treeViewParameters.TabIndex = 0;
            this.treeViewParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewParameters_AfterSelect);
            this.treeViewParameters.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewParameters_BeforeSelect);
            // 
            // ConfigDiffSpecDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(597, 331);
            this.Controls.Add(this.treeViewParameters);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelDetailSpec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(603, 354);
            this.Name = "ConfigDiffSpecDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Difference Specification";
            this.Load += new System.EventHandler(this.ConfigDiffSpecDialog_Load);
            this.panelDetailSpec.ResumeLayout(false);
            this.panelDetailSpec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Has to be assigned through Config before the form loads; Load and both methods that move
        /// values between panel and document read its DocumentElement.
        /// </summary>
        private XmlDocument _config = null;
        /// <summary>
        /// The node whose values the detail panel currently shows. Its values are written back to
        /// Config before another node replaces it.
        /// </summary>
        private TreeNode _oldTreeNode = null;

        /// <summary>
        /// Not shown in the property grid and not serialized by the designer. Edits go straight
        /// into this document, not into a copy.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config {
            get { return _config; }
            // Assigning a new document after Load does not rebuild the tree; later reads and
            // writes then go to the new document, using the tags built from the old one.
            set { _config= value; }
        }

        /// <summary>
        /// Config is still null after construction.
        /// </summary>
        public ConfigDiffSpecDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the combo items in the current language and fills the tree from the children of
        /// CONFIGCODESPEC. Config must be set before the form loads. With a null Config the
        /// exception is swallowed and the tree stays empty.
        /// </summary>
        private void ConfigDiffSpecDialog_Load(object sender, EventArgs e) {
            string tmp = "";
            // tmp is reset to the English text before every Translate call, because the call takes
            // it by ref and would otherwise start from the previous item's result.
            comboBoxAction.Items.Clear();
            tmp = "ON";
            Ixberel.IO.Localization.Localizator.Translate(
                "SymbolResult.Text.ConfigParameterOn", ref tmp);
            comboBoxAction.Items.Add(tmp);
            tmp = "Display";
            Ixberel.IO.Localization.Localizator.Translate(
                "SymbolResult.Text.ConfigParameterDisplay", ref tmp);
            comboBoxAction.Items.Add(tmp);
            tmp = "OFF";
            Ixberel.IO.Localization.Localizator.Translate(
                "SymbolResult.Text.ConfigParameterOff", ref tmp);
            comboBoxAction.Items.Add(tmp);

            // Only two tolerance items exist, and User specification has to stay at index 1,
            // because the tolerance handler and the mask write both test for that index.
            comboBoxTolerance.Items.Clear();
            tmp = "Norm";
            Ixberel.IO.Localization.Localizator.Translate(
                "SymbolResult.Text.Norm", ref tmp);
            comboBoxTolerance.Items.Add(tmp);
            tmp = "User specification";
            Ixberel.IO.Localization.Localizator.Translate(
                "SymbolResult.Text.UserSpecification", ref tmp);
            comboBoxTolerance.Items.Add(tmp);
            // In a drop-down list, setting Text selects the matching item, so this selects "User
            // specification".
            comboBoxTolerance.Text = tmp;
            // Setting Text has already raised SelectedIndexChanged, which enabled both user-limit
            // boxes; loading the first node resets them afterwards.
            comboBoxTolerance.Enabled = false;

            // A Config without a document element throws before any node is added, and the catch
            // leaves the tree empty and the panel in its designer state.
            try {
                XmlNode SerializerSpecNode =
                    _config.DocumentElement.SelectSingleNode("CONFIGCODESPEC");

                // A missing CONFIGCODESPEC, or one with no children, adds no nodes, and then no
                // node is selected.
                if (SerializerSpecNode != null && SerializerSpecNode.HasChildNodes) {
                    // A parameter element without an ACTION attribute, or a non-element child,
                    // throws on the attribute lookup and is skipped together with all its
                    // children. A child without ACTION is skipped on its own.
                    foreach (XmlNode parameterNode in SerializerSpecNode.ChildNodes) {
                        try {
                            string xmlaction = parameterNode.Attributes["ACTION"].Value;
                            string text = parameterNode.Name;
                            // For top-level nodes the display name comes from the bare element
                            // name; for example, DECODE becomes the translated Decode.
                            GetParameterName(ref text);
                            TreeNode parameter =
                                new TreeNode(text);
                            // The tag is the path below CONFIGCODESPEC, such as
                            // "DECODE/QUIETZONELEFT". It serves both as the XPath for
                            // SelectSingleNode and as the key for the unit, range, value-base and
                            // name tables.
                            parameter.Tag = parameterNode.Name;
                            if (parameterNode.HasChildNodes) {
                                // Only one level is read: children of a child never get tree
                                // nodes, so their paths are never loaded or stored.
                                foreach (XmlNode childnode in parameterNode.ChildNodes) {
                                    try {
                                        string xmlactionnode = childnode.Attributes["ACTION"].Value;
                                        // Children are named by their parent/child path, so
                                        // IXRORIO_SC/RB and IXRORIO_EC/RB get separate entries in
                                        // the unit, range and value-base tables, although
                                        // GetParameterName gives both the same text.
                                        text = parameterNode.Name + "/" + childnode.Name;
                                        GetParameterName(ref text);
                                        TreeNode parameterchild = new TreeNode(text);
                                        parameterchild.Tag = parameterNode.Name + "/" + childnode.Name;
                                        parameter.Nodes.Add(parameterchild);
                                    } catch (Exception) {
                                    }
                                }
                            }
                            // Each child has its own try, so the parent is added even when some or
                            // all of its children were skipped.
                            treeViewParameters.Nodes.Add(parameter);
                        } catch (Exception) {
                        }
                    }
                }

                if (treeViewParameters.Nodes.Count > 0) {
                    // Setting SelectedNode fires BeforeSelect, which stores nothing yet because
                    // _oldTreeNode is null. It then fires AfterSelect, which fills the panel with
                    // the first parameter.
                    treeViewParameters.SelectedNode = treeViewParameters.Nodes[0];
                    // The panel is made visible only after a first node has been selected and
                    // loaded.
                    panelDetailSpec.Visible = true;
                }
            } catch (Exception) {
            }
            // This call sits outside the try, so the form is passed to Translate even when filling
            // the tree failed.
            Ixberel.IO.Localization.Localizator.Translate(this);
        }

        /// <summary>
        /// For DECODE/HUMANREADSIZE the two limits are kept equal. For every other parameter, max
        /// is raised so that min stays at or below it, but only while the max field is enabled.
        /// Setting the other field fires its handler once more; that handler finds the values equal
        /// and stops, so the two handlers do not loop.
        /// </summary>
        private void numericUpDownMin_ValueChanged(object sender, EventArgs e) {
            // The HUMANREADSIZE rule applies only while a node is shown; during loading
            // _oldTreeNode is null, so the loaded values stay as they were read.
            if (_oldTreeNode != null && ((string)_oldTreeNode.Tag).CompareTo("DECODE/HUMANREADSIZE") == 0) {
                if (numericUpDownMax.Value != numericUpDownMin.Value) {
                    numericUpDownMax.Value = numericUpDownMin.Value;
                }
            } else if (numericUpDownMax.Enabled == true && (numericUpDownMin.Value > numericUpDownMax.Value)) {
                // Example with both fields enabled: raising min to 12 while max is 10 sets max to
                // 12, and the max handler then finds 12 is not above 12 and stops. With max
                // disabled, the same step leaves max at 10.
                numericUpDownMax.Value = numericUpDownMin.Value;
            }
        }

        /// <summary>
        /// Counterpart of numericUpDownMin_ValueChanged. DECODE/HUMANREADSIZE keeps equal values.
        /// Otherwise an enabled min that is above max is pulled down to max.
        /// </summary>
        private void numericUpDownMax_ValueChanged(object sender, EventArgs e) {
            if (_oldTreeNode != null && ((string)_oldTreeNode.Tag).CompareTo("DECODE/HUMANREADSIZE") == 0) {
                if (numericUpDownMax.Value != numericUpDownMin.Value) {
                    numericUpDownMin.Value = numericUpDownMax.Value;
                }
            } else if (numericUpDownMin.Enabled == true && (numericUpDownMin.Value > numericUpDownMax.Value)) {
                // Example with both fields enabled: lowering max to 5 while min is 8 sets min to
                // 5, and the min handler then sees equal values and changes nothing.
                numericUpDownMin.Value = numericUpDownMax.Value;
            }
        }

        /// <summary>
        /// Index 1 is "User specification". Any other choice clears and disables the user-limit
        /// boxes, and their CheckedChanged handlers then disable the numeric fields. IndexOf on the
        /// text relies on the item texts being distinct.
        /// </summary>
        private void comboBoxTolerance_SelectedIndexChanged(object sender, EventArgs e) {
            int idx = comboBoxTolerance.Items.IndexOf(comboBoxTolerance.Text);
            // The handler runs only when the selected index actually changes, so selecting User
            // specification again while it is already selected does not re-enable the boxes.
            if (idx == 1) {
                checkBoxUserMin.Enabled = true;
                checkBoxUserMax.Enabled = true;
            } else {
                checkBoxUserMin.Checked = false;
                checkBoxUserMax.Checked = false;
                checkBoxUserMin.Enabled = false;
                checkBoxUserMax.Enabled = false;
            }
        }

        /// <summary>
        /// Before the tree moves to another node, the panel's values are written back into Config
        /// for the node shown so far, because the panel holds one node's values at a time.
        /// Selecting the node tagged DECODECODECONTENT returns before that write.
        /// </summary>
        private void treeViewParameters_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            if (((string)e.Node.Tag).CompareTo("DECODECODECONTENT") == 0) {
                return;
            }
            // Tag is typed object, so != compares references, not string contents. Tags come from
            // XmlNode.Name or from string concatenation, so two equal paths need not be the same
            // instance.
            if (_oldTreeNode != null && _oldTreeNode.Tag != e.Node.Tag) {
                // Example: moving from SC to EC writes the panel into CONFIGCODESPEC/SC here, and
                // AfterSelect then loads CONFIGCODESPEC/EC.
                SetConfigFromGUIToXML((string)_oldTreeNode.Tag);
            }
        }

        /// <summary>
        /// Loads the selected node into the panel. A child is labelled with its parent's text, an
        /// arrow and its own text, such as the translated Contrast -&gt; RMax, and both unit labels
        /// show the same unit. Selecting the node that is already shown finds the same Tag instance
        /// and skips the reload, so unsaved edits in the panel stay.
        /// </summary>
        private void treeViewParameters_AfterSelect(object sender, TreeViewEventArgs e) {
            string SymbolUnit = " ";
            if (_oldTreeNode == null || _oldTreeNode.Tag != e.Node.Tag) {
                if (e.Node.Parent != null) {
                    labelParameterName.Text = e.Node.Parent.Text + " -> " + e.Node.Text;
                } else {
                    labelParameterName.Text = e.Node.Text;
                }
                this.SetParameterUnit(ref SymbolUnit, (string)e.Node.Tag);
                labelUnitMax.Text = SymbolUnit;
                labelUnitMin.Text = SymbolUnit;
                // Cleared while the values are loaded, so the value-change handlers that fire
                // during SetConfigFromXMLToGUI see no selected node; assigned only afterwards.
                _oldTreeNode = null;
                SetConfigFromXMLToGUI((string)e.Node.Tag);
                _oldTreeNode = e.Node;
            }
        }

        private void checkBoxUserMin_CheckedChanged(object sender, EventArgs e) {
            // Enabling or disabling leaves the field's Value as it is, so unchecking and checking
            // again brings back the same limit.
            numericUpDownMin.Enabled = checkBoxUserMin.Checked;
        }

        private void checkBoxUserMax_CheckedChanged(object sender, EventArgs e) {
            // Same as for the min box: the max field keeps its Value while disabled.
            numericUpDownMax.Enabled = checkBoxUserMax.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            // The current node's edits are stored here because otherwise they are written only
            // when the selection changes.
            if (_oldTreeNode != null) {
                SetConfigFromGUIToXML((string)_oldTreeNode.Tag);
            }
            // DialogResult is set before Close, so ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel only closes the dialog. Values already written into Config on earlier node
        /// switches remain in the document.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            // The designer also gives the Cancel button DialogResult.Cancel, so the button itself
            // leads to the same result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private string GetGradeStringFromGrade(string Grade, int Evaluationtype) {
            string retval = "";
            if (Grade == "5") {
                float cur = 0.5F;
                if (Evaluationtype == (int)Morpheus.EvaluationTypeNames.ANSIX3_181) {
                    retval = "D (" + cur.ToString() + ")";
                } else {
                    retval = "1 (" + cur.ToString() + ")";
                }
            } else if (Grade == "15") {
                float cur = 1.5F;
                if (Evaluationtype == (int)Morpheus.EvaluationTypeNames.ANSIX3_181) {
                    retval = "C (" + cur.ToString() + ")";
                } else {
                    retval = "2 (" + cur.ToString() + ")";
                }
            } else if (Grade == "25") {
                float cur = 2.5F;
                if (Evaluationtype == (int)Morpheus.EvaluationTypeNames.ANSIX3_181) {
                    retval = "B (" + cur.ToString() + ")";
                } else {
                    retval = "3 (" + cur.ToString() + ")";
                }
            } else if (Grade == "35") {
                float cur = 3.5F;
                if (Evaluationtype == (int)Morpheus.EvaluationTypeNames.ANSIX3_181) {
                    retval = "A (" + cur.ToString() + ")";
                } else {
                    retval = "4 (" + cur.ToString() + ")";
                }
            } else {
                float cur = 1.5F;
                if (Evaluationtype == (int)Morpheus.EvaluationTypeNames.ANSIX3_181) {
                    retval = "C (" + cur.ToString() + ")";
                } else {
                    retval = "2 (" + cur.ToString() + ")";
                }
            }
            return retval;
        }

        private string SetGradeToXml(int comboBoxIndex) {
            string grade = "";
            if (comboBoxIndex == 0) {
                grade = "5";
            } else if (comboBoxIndex == 1) {
                grade = "15";
            } else if (comboBoxIndex == 2) {
                grade = "25";
            } else if (comboBoxIndex == 3) {
                grade = "35";
            }
            return grade;
        }

        /// <summary>
        /// Returns the same translated strings that the Load handler puts into comboBoxAction, so
        /// SelectedItem matches them by string equality. The translation keys here and in the Load
        /// handler must stay in step. Any value other than the two exact masks shows as "OFF".
        /// </summary>
        private string GetActionFromXml(string xmlaction) {
            string action = "";
            // The stored value is compared as a decimal string, so a value with extra bits,
            // leading zeros or spaces matches neither mask and shows as OFF.
            if (xmlaction == ((int)ConfigMask.Validate | (int)ConfigMask.Enabled |
                (int)ConfigMask.Report | (int)ConfigMask.Message).ToString()) {
                action = "ON";
                Ixberel.IO.Localization.Localizator.Translate(
                    "SymbolResult.Text.ConfigParameterOn", ref action);
            } else if (xmlaction == ((int)ConfigMask.Enabled | (int)ConfigMask.Report |
                (int)ConfigMask.Message).ToString()) {
                action = "Display";
                Ixberel.IO.Localization.Localizator.Translate(
                    "SymbolResult.Text.ConfigParameterDisplay", ref action);
            } else {
                action = "OFF";
                Ixberel.IO.Localization.Localizator.Translate(
                    "SymbolResult.Text.ConfigParameterOff", ref action);
            }
            return action;
        }

        /// <summary>
        /// Index 0 = ON, 1 = Display, anything else = OFF. This must match the item order built in
        /// the Load handler. Index -1, when nothing is selected, also writes 1.
        /// </summary>
        private string SetActionToXml(int comboBoxIndex) {
            if (comboBoxIndex == 0) {
                return ((int)ConfigMask.Validate | (int)ConfigMask.Enabled |
                    (int)ConfigMask.Report | (int)ConfigMask.Message).ToString();
            } else if (comboBoxIndex == 1) {
                return ((int)ConfigMask.Enabled | (int)ConfigMask.Report |
                    (int)ConfigMask.Message).ToString();
            } else {
                return (1).ToString();
            }
        }

        /// <summary>
        /// Reads ACTION, ERRMAX, ERRMIN and MASK of CONFIGCODESPEC/parametername into the panel,
        /// where parametername is a tree tag. The action and the limits are read in separate try
        /// blocks, so a failed action read does not stop the limits from loading.
        /// </summary>
        private void SetConfigFromXMLToGUI(string parametername) {
            string value;
            int max = -3000;
            int min = 3000;
            int parameterValueBase = 1;

            // Duplicate element names under CONFIGCODESPEC all resolve to the first match, so tree
            // nodes for them load and store the same element.
            XmlNode configNode = _config.DocumentElement.
                SelectSingleNode("CONFIGCODESPEC/" + parametername);
            // Controls start out disabled, so a node missing from Config, or one whose attributes
            // cannot be read, leaves only disabled fields.
            comboBoxAction.Enabled = false;

            try {
                if (configNode != null) {
                    // A missing ACTION attribute throws here and leaves the combo disabled, still
                    // showing its previous selection.
                    value = configNode.Attributes["ACTION"].Value;
                    comboBoxAction.SelectedItem = GetActionFromXml(value);
                    comboBoxAction.Enabled = true;
                }
            } catch (Exception) {
            }

            // Unchecking the boxes also fires their CheckedChanged handlers, which disable the
            // numeric fields. While the fields are loaded, the min/max ordering branch of the
            // value handlers needs the other field enabled, so it leaves the loaded values as they
            // are.
            comboBoxTolerance.Enabled = false;
            checkBoxUserMax.Enabled = false;
            checkBoxUserMin.Enabled = false;
            checkBoxUserMax.Checked = false;
            checkBoxUserMin.Checked = false;
            numericUpDownMax.Enabled = false;
            numericUpDownMin.Enabled = false;

            // For DECODE/CHECKDIGIT only the action can be edited; its limit controls stay
            // disabled.
            if (parametername.CompareTo("DECODE/CHECKDIGIT") == 0) {
                // Returning here leaves the tolerance combo with its previous selection and the
                // numeric fields with the previous node's values, all of them disabled.
                return;
            }

            try {
                if (configNode != null) {
                    // Example: SC has base 2 and range -100..100, so a stored ERRMAX of "160"
                    // shows as 80, while "240" gives 120 and throws on the Value assignment.
                    parameterValueBase = this.GetParameterValueBase(parametername);
                    SetParameterRange(ref min, ref max, parametername);
                    // The range is set before Value because NumericUpDown throws when Value falls
                    // outside Minimum..Maximum. A stored limit outside this parameter's range also
                    // throws. The catch then leaves the checkboxes disabled and the tolerance
                    // unchanged.
                    numericUpDownMax.Minimum = min;
                    numericUpDownMax.Maximum = max;
                    numericUpDownMin.Minimum = min;
                    numericUpDownMin.Maximum = max;
                    // RATIO is the only parameter parsed as a float with the device culture and
                    // shown with three decimals. Example: "125" / 1000 shows 0.125.
                    if (parametername.CompareTo("RATIO") == 0) {
                        numericUpDownMax.DecimalPlaces = 3;
                        numericUpDownMax.Increment = Convert.ToDecimal(0.01f);
                        numericUpDownMin.DecimalPlaces = 3;
                        numericUpDownMin.Increment = Convert.ToDecimal(0.01f);
                        // Example: a stored RATIO ERRMAX of "60000" divides to 60, which is above
                        // the maximum of 50, so it throws before ERRMIN is read.
                        numericUpDownMax.Value = Convert.ToDecimal(float.Parse(configNode.Attributes["ERRMAX"].Value,
                                MorpheusDevice.Culture) / parameterValueBase);
                        numericUpDownMin.Value = Convert.ToDecimal(float.Parse(configNode.Attributes["ERRMIN"].Value,
                                MorpheusDevice.Culture) / parameterValueBase);
                    } else {
                        numericUpDownMax.DecimalPlaces = 0;
                        numericUpDownMax.Increment = 1;
                        numericUpDownMin.DecimalPlaces = 0;
                        numericUpDownMin.Increment = 1;
                        // Integer division, so a stored value that is not a multiple of the base
                        // loses its remainder. Example: SC "81" / 2 shows 40, and BAR "1500" /
                        // 1000 shows 1.
                        numericUpDownMax.Value = int.Parse(configNode.Attributes["ERRMAX"].Value) / parameterValueBase;
                        // If the ERRMAX line throws, this line is not reached and the min field
                        // keeps the value it held before.
                        numericUpDownMin.Value = int.Parse(configNode.Attributes["ERRMIN"].Value) / parameterValueBase;
                    }

                    checkBoxUserMax.Enabled = true;
                    checkBoxUserMin.Enabled = true;
                    value = "User specification";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.UserSpecification", ref value);
                    // When this item is already selected, no SelectedIndexChanged follows, so the
                    // boxes rely on the explicit enabling just above.
                    comboBoxTolerance.SelectedItem = value;
                    // The UserMax and UserMin bits of MASK check the matching boxes, whose
                    // handlers then enable the numeric fields.
                    Verifier.SymbolResult.ToleranceStati mask =
                        Verifier.SymbolResult.ToleranceStatus.Parse(configNode.Attributes["MASK"].Value);
                    if (Verifier.SymbolResult.ToleranceStatus.Contains(mask,
                            Verifier.SymbolResult.ToleranceStati.EUserErrMax) == true) {
                        checkBoxUserMax.Checked = true;
                    }
                    if (Verifier.SymbolResult.ToleranceStatus.Contains(mask,
                            Verifier.SymbolResult.ToleranceStati.EUserErrMin) == true) {
                        checkBoxUserMin.Checked = true;
                    }
                }
            } catch (Exception ex) {
                ex.ToString();
            }
        }

        /// <summary>
        /// Writes the panel into CONFIGCODESPEC/parametername. Both callers pass the tag of
        /// _oldTreeNode, the node loaded last, so the panel and the element belong together. As in
        /// loading, the action and the limits are written in separate try blocks.
        /// </summary>
        private void SetConfigFromGUIToXML(string parametername) {
            string value;
            int idx;
            int parameterValueBase = 1;

            XmlNode configNode = _config.DocumentElement.
                SelectSingleNode("CONFIGCODESPEC/" + parametername);

            try {
                if (configNode != null) {
                    idx = comboBoxAction.Items.IndexOf(comboBoxAction.SelectedItem);
                    value = SetActionToXml(idx);
                    // A missing ACTION attribute throws into the catch below, and the limits block
                    // still runs.
                    configNode.Attributes["ACTION"].Value = value;
                }
            } catch (Exception) {
            }

            // For DECODE/CHECKDIGIT only the action is stored.
            if (parametername.CompareTo("DECODE/CHECKDIGIT") == 0) {
                return;
            }

            try {
                if (configNode != null) {
                    parameterValueBase = this.GetParameterValueBase(parametername);
                    // The XML holds the shown value times the value base, truncated toward zero by
                    // the int cast. Example: SC has base 2, so 40 is stored as "80". RATIO has
                    // base 1000, so 0.125 is stored as "125".
                    decimal parameterValue = (decimal)parameterValueBase * numericUpDownMax.Value;
                    // Both limits are written whatever the check boxes show; the boxes only decide
                    // the user bits in MASK.
                    configNode.Attributes["ERRMAX"].Value = ((int)(parameterValue)).ToString();
                    parameterValue = (decimal)parameterValueBase * numericUpDownMin.Value;
                    configNode.Attributes["ERRMIN"].Value = ((int)(parameterValue)).ToString();
                    // Example: User specification with only the max box checked gives EUserErrMax
                    // alone, so the fallback below is skipped and ACTION keeps the value written
                    // above.
                    Verifier.SymbolResult.ToleranceStati mask = Verifier.SymbolResult.ToleranceStati.EEmpty;
                    // Under Norm the index is 0, so no user bit is set and the fallback below
                    // applies.
                    if (comboBoxTolerance.Items.IndexOf(comboBoxTolerance.Text) == 1) {
                        if (checkBoxUserMax.Checked == true) {
                            mask |= Verifier.SymbolResult.ToleranceStati.EUserErrMax;
                        }
                        if (checkBoxUserMin.Checked == true) {
                            mask |= Verifier.SymbolResult.ToleranceStati.EUserErrMin;
                        }
                    }
                    // Without a user limit, the parameter falls back to the norm limits plus
                    // CounterCheck. An "ON" action is lowered to "Display", overriding the action
                    // written above, so "ON" is kept only together with at least one user limit.
                    if (mask == Verifier.SymbolResult.ToleranceStati.EEmpty) {
                        mask = Verifier.SymbolResult.ToleranceStati.ENormErrMax |
                                Verifier.SymbolResult.ToleranceStati.ENormErrMin |
                                Verifier.SymbolResult.ToleranceStati.EMaskNorm;

                        // Trace: ON is index 0 and becomes 1, and SetActionToXml(1) returns the
                        // Enabled, Report and Message string. Display keeps index 1, and OFF or no
                        // selection still gives the OFF value.
                        idx = comboBoxAction.Items.IndexOf(comboBoxAction.SelectedItem);
                        if (idx == 0) {
                            idx = 1;
                        }
                        value = SetActionToXml(idx);
                        configNode.Attributes["ACTION"].Value = value;
                    }
                    // MASK is written last, so an exception on ERRMAX or ERRMIN leaves the
                    // element's old MASK in place.
                    configNode.Attributes["MASK"].Value = ((int)mask).ToString();
                }
            } catch (Exception ex) {
                ex.ToString();
            }
        }

        /// <summary>
        /// Unlisted parameters, as well as MAGFAC, CPI and RATIO, get a single space as unit.
        /// </summary>
        private void SetParameterUnit(ref string unit, string parameterNode) {
            unit = " ";
            switch (parameterNode) {
                case "CONTRAST/RMAX":
                case "CONTRAST/RMIN":
                case "CONTRAST/GLOBALTHRESHOLD":
                case "SC":
                case "EC":
                case "MOD":
                case "RMIN":
                case "DEFECT":
                case "DECODABILITY":
                case "PRINTGROWTH":
                case "IXRORIO_SC":
                case "IXRORIO_SC/RB":
                case "IXRORIO_SC/RS":
                case "IXRORIO_EC":
                case "IXRORIO_EC/RB":
                case "IXRORIO_EC/RS":
                case "SIZE":
                    unit = "%";
                    break;
                case "DECODE/QUIETZONELEFT":
                case "DECODE/QUIETZONERIGHT":
                case "CODELENGTH":
                case "BAR":
                case "SPACE":
                case "EVALUE":
                case "PVALUE":
                case "MEANVALUE":
                case "ZMODULE":
                    // MicrometerSymbol is read from ResultNode at each call. DECODE/HUMANREADSIZE
                    // has no case and falls to the single-space default.
                    unit = Verifier.SymbolResult.ResultNode.MicrometerSymbol;
                    break;
                case "MAGFAC":
                case "CPI":
                case "RATIO":
                default:
                    unit = " ";
                    break;
            }
        }

        /// <summary>
        /// Limits for both numeric fields, in shown units, i.e. after division by the value base.
        /// Every path assigns both, so the caller's initial values are always replaced.
        /// </summary>
        private void SetParameterRange(ref int min, ref int max, string parameterNode) {
            // The range groups differ from the unit groups: PRINTGROWTH has % as its unit but the
            // ±3000 range, and SIZE, ZMODULE and DECODE/HUMANREADSIZE fall to the default ±3000.
            switch (parameterNode) {
                case "CONTRAST/RMAX":
                case "CONTRAST/RMIN":
                case "CONTRAST/GLOBALTHRESHOLD":
                case "SC":
                case "EC":
                case "MOD":
                case "RMIN":
                case "DEFECT":
                case "DECODABILITY":
                case "IXRORIO_SC":
                case "IXRORIO_SC/RB":
                case "IXRORIO_SC/RS":
                case "IXRORIO_EC":
                case "IXRORIO_EC/RB":
                case "IXRORIO_EC/RS":
                    min = -100;
                    max = 100;
                    break;
                case "DECODE/QUIETZONELEFT":
                case "DECODE/QUIETZONERIGHT":
                case "PRINTGROWTH":
                case "CODELENGTH":
                case "BAR":
                case "SPACE":
                case "EVALUE":
                case "PVALUE":
                case "MEANVALUE":
                    min = -3000;
                    max = 3000;
                    break;
                case "RATIO":
                    // These bounds are in shown units; with RATIO's value base of 1000 they allow
                    // stored values from -50000 to 50000.
                    min = -50;
                    max = 50;
                    break;
                default:
                    min = -3000;
                    max = 3000;
                    break;
            }
        }

        /// <summary>
        /// Factor between the value in the XML and the value shown: stored = shown × base. Unlisted
        /// parameters default to 1000.
        /// </summary>
        private int GetParameterValueBase(string parameterNode) {
            int valueBase = 1;
            // Example: DECODE/QUIETZONELEFT is unlisted, so base 1000 applies; a stored "250"
            // shows as 0 after the integer division, and a shown 2 is stored as "2000".
            switch (parameterNode) {
                case "CONTRAST/RMAX":
                case "CONTRAST/RMIN":
                case "CONTRAST/GLOBALTHRESHOLD":
                case "SC":
                case "EC":
                case "MOD":
                case "IXRORIO_SC/RB":
                case "IXRORIO_SC/RS":
                case "IXRORIO_EC/RB":
                case "IXRORIO_EC/RS":
                    // Example: a shown 50 is stored as "100", and a shown -100, the range minimum,
                    // is stored as "-200".
                    valueBase = 2;
                    break;
                case "DECODE/HUMANREADSIZE":
                case "RMIN":
                case "DEFECT":
                case "DECODABILITY":
                case "PRINTGROWTH":
                case "IXRORIO_EC":
                case "IXRORIO_SC":
                    valueBase = 1;
                    break;
                default:
                    // RATIO, BAR, SPACE, the quiet zones and every other unlisted path take this
                    // base.
                    valueBase = 1000;
                    break;
            }
            return valueBase;
        }

        /// <summary>
        /// Names not listed stay unchanged, so an unknown element shows its raw path.
        /// </summary>
        private void GetParameterName(ref string name) {
            // Top-level names and parent/child paths share one switch, so CONTRAST and
            // CONTRAST/RMAX both have cases, and the tree shows Contrast with the child RMax.
            switch (name) {
                case "CONTRAST":
                    name = "Contrast";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Contrast", ref name);
                    break;
                case "CONTRAST/RMAX":
                    name = "RMax";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Rmax", ref name);
                    break;
                case "CONTRAST/RMIN":
                    name = "RMin";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Rmin", ref name);
                    break;
                case "CONTRAST/GLOBALTHRESHOLD":
                    name = "Global threshold";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Threshold", ref name);
                    break;
                case "DECODE":
                    name = "Decode";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Decode", ref name);
                    break;
                case "DECODE/HUMANREADSIZE":
                    name = "Humanread size";
                    Ixberel.IO.Localization.Localizator.Translate(
                       "SymbolResult.Text.HumanreadSize", ref name);
                    break;
                case "DECODE/QUIETZONELEFT":
                    name = "Quiet zone left";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.QuietZoneLeft", ref name);
                    break;
                case "DECODE/QUIETZONERIGHT":
                    name = "Quiet zone right";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.QuietZoneRight", ref name);
                    break;
                case "DECODE/CHECKDIGIT":
                    name = "Check digit";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.CheckDigit", ref name);
                    break;
                case "SC":
                    name = "Symbol contrast";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Symbolcontrast", ref name);
                    break;
                case "EC":
                    name = "Edge contrast";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Edgecontrast", ref name);
                    break;
                case "MOD":
                    name = "Modulation";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Modulation", ref name);
                    break;
                // The top-level RMIN is separate from CONTRAST/RMIN: it has its own name here, %
                // as its unit, base 1 and range ±100, while CONTRAST/RMIN has base 2.
                case "RMIN":
                    name = "Rmin / Rmax";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.RminRmax", ref name);
                    break;
                case "DEFECT":
                    name = "Defect";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Defect", ref name);
                    break;
                case "DECODABILITY":
                    name = "Decodability";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Decodability", ref name);
                    break;
                case "PRINTGROWTH":
                    name = "Bar deviation";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.BarDeviation", ref name);
                    break;
                case "CODELENGTH":
                    name = "Code length";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.CodeLength", ref name);
                    break;
                case "IXRORIO_SC":
                    name = "IXRORIO(SC)";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.PCSSC", ref name);
                    break;
                case "IXRORIO_SC/RB":
                // The RB and RS children of both IXRORIO parents share a name, so only the parent
                // part of the panel label tells them apart.
                case "IXRORIO_EC/RB":
                    name = "Dark value";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.DarkValue", ref name);
                    break;
                case "IXRORIO_SC/RS":
                case "IXRORIO_EC/RS":
                    name = "Bright value";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.BrightValue", ref name);
                    break;
                case "IXRORIO_EC":
                    name = "IXRORIO(ECMin)";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.PCSEC", ref name);
                    break;
                case "BAR":
                    name = "Bar";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Bar", ref name);
                    break;
                case "SPACE":
                    name = "Space";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Space", ref name);
                    break;
                case "EVALUE":
                    name = "E Value";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.EValue", ref name);
                    break;
                case "PVALUE":
                    name = "P Value";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.PValue", ref name);
                    break;
                case "MEANVALUE":
                    name = "Average bar deviation";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Mean", ref name);
                    break;
                case "ZMODULE":
                    name = "Z Module";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.ZModule", ref name);
                    break;
                case "SIZE":
                    name = "Size";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Size", ref name);
                    break;
                case "MAGFAC":
                    name = "Magnification factor";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.MagnificationFactor", ref name);
                    break;
                case "CPI":
                    name = "CPI";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.CharsPerInch", ref name);
                    break;
                // RATIO is the only path loaded as a float with three decimals; here it only
                // receives its translated name.
                case "RATIO":
                    name = "Ratio";
                    Ixberel.IO.Localization.Localizator.Translate(
                        "SymbolResult.Text.Ratio", ref name);
                    break;
            }
        }
    }
}
