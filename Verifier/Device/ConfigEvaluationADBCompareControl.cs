/*
 * Shows and edits the ADB element under CONFIGCONTROL in the shared Config XML document. It has a
 * three-way action combo that maps to the ACTION attribute and a confirmation checkbox that maps
 * to ASKALWAYS. Load refills the combo with translated ON, Display and Off text. VisibleChanged
 * reads ACTION through GetActionFromXml, which returns translated text that must equal one of
 * those items, and reads ASKALWAYS as an integer. Validated writes both back. Lookup and parse
 * errors are swallowed, so a broken or partial document leaves the controls and attributes as they
 * were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Symbologies = Verifier.SymbolResult.Symbologies;

using Ixberel.IO.Configuration;
using System.Xml;

using DLS = Ixberel.IO.Localization.Localizator;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary> Summary description for Configuration.</summary>
    internal class ConfigEvaluationADBCompareControl : ConfigEvaluationControl
    {
        #region members
        /// <summary>
        /// Nothing is added to this container here, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCompareADBAction;
        private System.Windows.Forms.ComboBox comboBoxCompareADBAction;
        private System.Windows.Forms.CheckBox checkBoxConfirmLookup;


        #endregion

        #region public functions        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private functions

        #region Component Designer generated code
        /// <summary>
        /// Wires Load, VisibleChanged and Validated. The combo items set here are only
        /// placeholders, because Load replaces them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCompareADBAction = new System.Windows.Forms.Label();
            this.comboBoxCompareADBAction = new System.Windows.Forms.ComboBox();
            this.checkBoxConfirmLookup = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelCompareADBAction
            // 
            this.labelCompareADBAction.AutoSize = true;
            this.labelCompareADBAction.Location = new System.Drawing.Point(4, 18);
            this.labelCompareADBAction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCompareADBAction.Name = "labelCompareADBAction";
            this.labelCompareADBAction.Size = new System.Drawing.Size(136, 16);
            this.labelCompareADBAction.TabIndex = 0;
            this.labelCompareADBAction.Text = "Use article database:";
            // 
            // comboBoxCompareADBAction
            // 
            this.comboBoxCompareADBAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCompareADBAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompareADBAction.FormattingEnabled = true;
            this.comboBoxCompareADBAction.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxCompareADBAction.Location = new System.Drawing.Point(359, 15);
            this.comboBoxCompareADBAction.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCompareADBAction.Name = "comboBoxCompareADBAction";
            this.comboBoxCompareADBAction.Size = new System.Drawing.Size(228, 24);
            this.comboBoxCompareADBAction.TabIndex = 1;
            // 
            // checkBoxConfirmLookup
            // 
            this.checkBoxConfirmLookup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConfirmLookup.AutoSize = true;
            this.checkBoxConfirmLookup.Location = new System.Drawing.Point(8, 46);
            this.checkBoxConfirmLookup.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxConfirmLookup.Name = "checkBoxConfirmLookup";
            this.checkBoxConfirmLookup.Size = new System.Drawing.Size(198, 20);
            this.checkBoxConfirmLookup.TabIndex = 2;
            this.checkBoxConfirmLookup.Text = "Confirmation for lookup result";
            this.checkBoxConfirmLookup.UseVisualStyleBackColor = true;
            // 
            // ConfigEvaluationADBCompareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxConfirmLookup);
            this.Controls.Add(this.labelCompareADBAction);
            this.Controls.Add(this.comboBoxCompareADBAction);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigEvaluationADBCompareControl";
            this.Size = new System.Drawing.Size(600, 239);
            this.Load += new System.EventHandler(this.ConfigEvaluationADBCompareControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationADBCompareControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigEvaluationADBCompareControl_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region public functions
        /// <summary> Constructor. </summary>
        public ConfigEvaluationADBCompareControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region GUI Events

        /// <summary>
        /// The order ON, Display, Off must match SetActionToXml indices 0, 1, 2.
        /// </summary>
        private void ConfigEvaluationADBCompareControl_Load(object sender, System.EventArgs e)
        {
            // Clearing removes the untranslated designer items, so the combo holds exactly the
            // three strings that GetActionFromXml can return.
            comboBoxCompareADBAction.Items.Clear();
			// Display ON
			string ON = "ON";
			// Uses the same key and default as GetActionFromXml's ON branch, so the two strings
			// compare equal when SelectedItem is assigned.
			Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref ON);		
			comboBoxCompareADBAction.Items.Add(ON);
				// Display Display
			string Display ="Display";
			Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref Display);		
			comboBoxCompareADBAction.Items.Add(Display);
				// Display OFF
			string OFF ="Off";
			// The default "Off" matches GetActionFromXml's fallback, not the designer's "OFF".
			Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref OFF);		
			comboBoxCompareADBAction.Items.Add(OFF);
        }
        /// <summary> Occurs, when the Control will be visible. </summary>
        private void ConfigEvaluationADBCompareControl_VisibleChanged(object sender, EventArgs e)
        {
            // There are two separate try blocks, so a missing ACTION does not stop ASKALWAYS from
            // loading.
            XmlNode adb = null;
            try
            {
                // A missing CONFIGCONTROL makes the second indexer run on null and throw. The
                // empty catch then leaves the combo unchanged.
                adb = Config.DocumentElement["CONFIGCONTROL"]["ADB"];
                if (adb != null)
                {
                    // "127" selects ON, "123" selects Display, and any other value selects Off. A
                    // missing ACTION throws on .Value before any selection is made.
                    comboBoxCompareADBAction.SelectedItem = GetActionFromXml(adb.Attributes["ACTION"].Value);
                }
            }
            catch
            {
            }
            try
            {
                // Looked up again, so this block does not depend on how the first one ended.
                adb = Config.DocumentElement["CONFIGCONTROL"]["ADB"];
                // Any positive integer checks the box. A missing ADB node or attribute, or a
                // non-numeric value, unchecks it.
                int askAlways = int.Parse(adb.Attributes["ASKALWAYS"].Value);
                // For example, "2" checks the box, while "0" or "-1" unchecks it.
                checkBoxConfirmLookup.Checked = askAlways > 0;
            }
            catch { checkBoxConfirmLookup.Checked=false; }
        }

        /// <summary>Occurs, when the Control is validated incl. fill of xml.</summary>
        private void ConfigEvaluationADBCompareControl_Validated(object sender, EventArgs e)
        {
            // Each write has its own try, so one failure does not skip the others. If the ADB
            // lookup fails, adb stays null and both writes are silently dropped.
            XmlNode adb = null;
            try
            {
                adb = Config.DocumentElement["CONFIGCONTROL"]["ADB"];
            }
            catch
            {
            }
            // For example, SelectedIndex 1 (Display) writes "123", which GetActionFromXml reads
            // back as Display.
            try
            {
                // Needs an existing ACTION attribute. A missing one makes the indexer return null,
                // and the throw is swallowed.
                adb.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxCompareADBAction.SelectedIndex);
            }
            catch
            {
            }
            try
            {
                // Stored as "1" or "0". This is the form the loader reads back with int.Parse.
                SettingFile.EditAttribute(Config, adb, "ASKALWAYS",checkBoxConfirmLookup.Checked?"1":"0");
            }
            catch { }
        }
        #endregion

    }

}
