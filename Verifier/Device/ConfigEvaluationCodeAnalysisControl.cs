/*
 * Lets the user choose a code analysis action (ON, Display or Off) and one analysis table, and
 * stores both in the shared XML document held in Config. Load fills the combo box with translated
 * action names and fills the list with the table entries found under ANALYSISTABLE. VisibleChanged
 * reads CONFIGCONTROL/CODEANALYSIS and selects the matching combo item and list row. Validated
 * writes the combo index and the selected row's tag back into the same node. Config must be set
 * before Load runs, and VisibleChanged can only select a row once Load has filled the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Ixberel.IO.Configuration;
using System.Xml;

using DLS = Ixberel.IO.Localization.Localizator;
using Ixberel.IO.Localization;

using Symbologies = Verifier.SymbolResult.Symbologies;

namespace Verifier.Device
{
    /// <summary> Summary description for Configuration.</summary>
    internal class ConfigEvaluationCodeAnalysisControl : ConfigEvaluationControl
    {
        #region members
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCodeAnalysisAction;
        private System.Windows.Forms.ComboBox comboBoxCodeAnalysisAction;
        public System.Windows.Forms.ListView listAvailableAnalyser;
        private ColumnHeader columnHeaderAnalyserType;
        private ColumnHeader columnHeaderCodeType;
        private Label labelAvailableAnalyser;

        #endregion

        #region public functions

        public ConfigEvaluationCodeAnalysisControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion
        #region GUI Events

        private void ConfigEvaluationCodeAnalysisControl_Load(object sender, System.EventArgs e)
        {
            // The designer items are replaced with translated texts so that the strings returned
            // by GetActionFromXml match these items. The order ON, Display, Off must stay as it
            // is, because SetActionToXml maps indexes 0, 1 and 2 in that order.
            comboBoxCodeAnalysisAction.Items.Clear();
  				// Display ON
			string ON = "ON";
			Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref ON);		
			comboBoxCodeAnalysisAction.Items.Add(ON);
				// Display Display
			string Display ="Display";
			Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref Display);		
			comboBoxCodeAnalysisAction.Items.Add(Display);
				// Display OFF
			string OFF ="Off";
			Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref OFF);		
			comboBoxCodeAnalysisAction.Items.Add(OFF);

            // fill list of available analysing tables
            listAvailableAnalyser.Items.Clear();
            XmlNode analysisTableNode = Config.DocumentElement["ANALYSISTABLE"];
            bool useUTF8 = false;
            // A missing ANALYSISTABLE node or a missing ENCODE attribute is caught here and leaves
            // useUTF8 false. The comparison uses ToUpper, so "utf8" also turns UTF-8 decoding on.
            try
            {
                string encode = analysisTableNode.Attributes["ENCODE"].Value;
                if (encode.ToUpper().CompareTo("UTF8") == 0)
                {
                    useUTF8 = true;
                }
            }
            catch { }
            if (analysisTableNode != null)
            {
                XmlNodeList nodeList = analysisTableNode.ChildNodes;
                foreach (XmlNode node in nodeList)
                {
                    String tagName = node.Name;
                    // Any child whose name contains TABLE is listed, for example "TABLE1". Its tag
                    // name goes into Tag and becomes the value compared against ACTIVETABLE.
                    if (tagName.Contains("TABLE"))
                    {
                        string symLabel = node.Attributes["LABEL"].Value;
                        if (useUTF8)
                        {
                            // In UTF-8 mode, LABEL holds the Base64 form of the UTF-8 bytes of the
                            // label.
                            symLabel = Encoding.UTF8.GetString(Convert.FromBase64String(symLabel));
                        }
                        String symbology = "<unknown symbology>";
                        // CODE is cast to Symbologies, and the enum name forms the translation
                        // key. If the key has no translation, the column keeps "<unknown
                        // symbology>".
                        int symbologyCode = int.Parse(node.Attributes["CODE"].Value);
                        Localizator.Translate("Symbology.Text." + ((Symbologies)symbologyCode).ToString(), ref symbology);
                        ListViewItem item = new ListViewItem();
                        item.SubItems[0].Text = symLabel;
                        item.SubItems.Add(symbology);
                        item.Tag = tagName;
                        listAvailableAnalyser.Items.Add(item);
                    }
                }
                // Sorting uses the first column, so rows are ordered by label.
                listAvailableAnalyser.Sort();
            }
            // translate list header
            columnHeaderAnalyserType.Text = Localizator.Translate("SymbolResult.Text.CodeAnalysisType", "Analyser Type");
            columnHeaderCodeType.Text = Localizator.Translate("SymbolResult.Text.Symbology", "Symbology");
        }

        /// <summary> Occurs, when the Control will be visible. </summary>
        private void ConfigEvaluationCodeAnalysisControl_VisibleChanged(object sender, EventArgs e)
        {
            XmlNode codeanalysis = null;
            string codeanalysistable = "";
            try
            {
                // If any node on the path is missing, the exception is caught and the combo box
                // and the list keep their current state.
                codeanalysis = Config.DocumentElement["CONFIGCONTROL"]["CODEANALYSIS"];
                if (codeanalysis != null)
                {
                    // The stored number is turned back into translated text. A combo item is
                    // selected only if that text equals one of the items added in Load.
                    comboBoxCodeAnalysisAction.SelectedItem = GetActionFromXml(codeanalysis.Attributes["ACTION"].Value);
                    codeanalysistable = codeanalysis.Attributes["ACTIVETABLE"].Value;
                }
            }
            catch (Exception)
            {
            }
            // An empty or missing ACTIVETABLE selects nothing. Otherwise the first row whose Tag
            // is equal to it is selected, and the loop stops there.
            if (codeanalysistable.Length > 0)
            {
                foreach (ListViewItem item in listAvailableAnalyser.Items)
                {
                    string analysisTableName = (string)item.Tag;
                    if (analysisTableName.CompareTo(codeanalysistable) == 0)
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>Occurs, when the Control is validated incl. fill of xml.</summary>
        private void ConfigEvaluationCodeAnalysisControl_Validated(object sender, EventArgs e)
        {
            XmlNode codeanalysis = null;
            try
            {
                codeanalysis = Config.DocumentElement["CONFIGCONTROL"]["CODEANALYSIS"];
                // When nothing is selected, SelectedIndex is -1, which SetActionToXml writes as
                // "1" (Off).
                codeanalysis.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxCodeAnalysisAction.SelectedIndex);
                // The inner try keeps the ACTION value already written even if the ACTIVETABLE
                // attribute is missing.
                try
                {
                    string at = "";
                    // ACTIVETABLE is overwritten only when a row is selected. Without a selection,
                    // the previous value stays in the XML.
                    if (listAvailableAnalyser.SelectedItems.Count > 0)
                    {
                        at = (string)listAvailableAnalyser.SelectedItems[0].Tag;
                        if (at.Length > 0)
                        {
                            codeanalysis.Attributes["ACTIVETABLE"].Value = at;
                        }
                    }
                }
                catch { }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region private functions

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

        #region Component Designer generated code
		
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCodeAnalysisAction = new System.Windows.Forms.Label();
            this.comboBoxCodeAnalysisAction = new System.Windows.Forms.ComboBox();
            this.listAvailableAnalyser = new System.Windows.Forms.ListView();
            this.columnHeaderAnalyserType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCodeType = new System.Windows.Forms.ColumnHeader();
            this.labelAvailableAnalyser = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCodeAnalysisAction
            // 
            this.labelCodeAnalysisAction.AutoSize = true;
            this.labelCodeAnalysisAction.Location = new System.Drawing.Point(16, 22);
            this.labelCodeAnalysisAction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCodeAnalysisAction.Name = "labelCodeAnalysisAction";
            this.labelCodeAnalysisAction.Size = new System.Drawing.Size(126, 16);
            this.labelCodeAnalysisAction.TabIndex = 0;
            this.labelCodeAnalysisAction.Text = "Use Code Analysis:";
            // 
            // comboBoxCodeAnalysisAction
            // 
            this.comboBoxCodeAnalysisAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCodeAnalysisAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeAnalysisAction.FormattingEnabled = true;
            this.comboBoxCodeAnalysisAction.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxCodeAnalysisAction.Location = new System.Drawing.Point(316, 18);
            this.comboBoxCodeAnalysisAction.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCodeAnalysisAction.Name = "comboBoxCodeAnalysisAction";
            this.comboBoxCodeAnalysisAction.Size = new System.Drawing.Size(267, 24);
            this.comboBoxCodeAnalysisAction.TabIndex = 1;
            // 
            // listAvailableAnalyser
            // 
            this.listAvailableAnalyser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listAvailableAnalyser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderAnalyserType,
            this.columnHeaderCodeType});
            this.listAvailableAnalyser.FullRowSelect = true;
            this.listAvailableAnalyser.GridLines = true;
            this.listAvailableAnalyser.HideSelection = false;
            this.listAvailableAnalyser.Location = new System.Drawing.Point(20, 97);
            this.listAvailableAnalyser.Margin = new System.Windows.Forms.Padding(4);
            this.listAvailableAnalyser.MultiSelect = false;
            this.listAvailableAnalyser.Name = "listAvailableAnalyser";
            this.listAvailableAnalyser.Size = new System.Drawing.Size(563, 331);
            this.listAvailableAnalyser.TabIndex = 2;
            this.listAvailableAnalyser.UseCompatibleStateImageBehavior = false;
            this.listAvailableAnalyser.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderAnalyserType
            // 
            this.columnHeaderAnalyserType.Text = "Analyser Type";
            this.columnHeaderAnalyserType.Width = 294;
            // 
            // columnHeaderCodeType
            // 
            this.columnHeaderCodeType.Text = "Code Type";
            this.columnHeaderCodeType.Width = 130;
            // 
            // labelAvailableAnalyser
            // 
            this.labelAvailableAnalyser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAvailableAnalyser.AutoSize = true;
            this.labelAvailableAnalyser.Location = new System.Drawing.Point(16, 58);
            this.labelAvailableAnalyser.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAvailableAnalyser.Name = "labelAvailableAnalyser";
            this.labelAvailableAnalyser.Size = new System.Drawing.Size(124, 16);
            this.labelAvailableAnalyser.TabIndex = 3;
            this.labelAvailableAnalyser.Text = "Available Analyser:";
            // 
            // ConfigEvaluationCodeAnalysisControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelAvailableAnalyser);
            this.Controls.Add(this.listAvailableAnalyser);
            this.Controls.Add(this.labelCodeAnalysisAction);
            this.Controls.Add(this.comboBoxCodeAnalysisAction);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigEvaluationCodeAnalysisControl";
            this.Size = new System.Drawing.Size(600, 445);
            this.Load += new System.EventHandler(this.ConfigEvaluationCodeAnalysisControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationCodeAnalysisControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigEvaluationCodeAnalysisControl_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion


    }

}
