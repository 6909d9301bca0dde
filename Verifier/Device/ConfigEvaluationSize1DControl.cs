/*
 * Lets the user choose, for seven settings stored as child nodes of CONFIGCODESPEC in the
 * inherited Config XML document, whether each is ON, Display or Off, kept in that node's ACTION
 * attribute. The constructor records the individual-setting flag and the device type. Load fills
 * the lists with translated choices and hides rows that do not apply. VisibleChanged copies the
 * stored ACTION values into the lists, and Validated writes the selected indexes back through the
 * inherited GetActionFromXml and SetActionToXml. A shared SelectedIndexChanged handler keeps ON
 * exclusive among Z-Module, Size, Magnification Factor and CPI.
 */
using System;
using Ixberel.IO.Localization;
using System.Xml;
using System.Windows.Forms;

namespace Verifier.Device
{
    /// <summary>
    /// Every read and write goes through the inherited Config document; the control itself keeps
    /// only the current selections in its lists.
    /// </summary>
    internal class ConfigEvaluationSize1DControl : ConfigEvaluationControl
    {
        #region Fields

        /// <summary>
        /// When true, the Z-Module and Ratio rows are hidden on Load, but VisibleChanged and
        /// Validated still read and write their ACTION values.
        /// </summary>
        bool _isIndividualSetting = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxCPI;
        private System.Windows.Forms.Label labelCPI;
        private System.Windows.Forms.ComboBox comboBoxRatio;
        private System.Windows.Forms.Label labelRatio;
        private System.Windows.Forms.ComboBox comboBoxMagnificationFactor;
        private System.Windows.Forms.Label labelMagnificationFactor;
        private System.Windows.Forms.ComboBox comboBoxSize;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.ComboBox comboBoxZModule;
        private System.Windows.Forms.Label labelZModule;
        private System.Windows.Forms.Label labelCodeLength;
        private System.Windows.Forms.ComboBox comboBoxCodeLength;
        private System.Windows.Forms.ComboBox comboBoxCodeHeight;
        private System.Windows.Forms.Label labelCodeHeight;

        #endregion

        /// <summary>
        /// Both arguments are stored before Load runs, because Load reads them to decide which rows
        /// to show.
        /// </summary>
        public ConfigEvaluationSize1DControl(bool isindividualsetting, DeviceTypes devType)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            _isIndividualSetting = isindividualsetting;
            _devType = devType;

            // On a device that is not 2D, Load hides Code Height, so Ratio is moved into its slot
            // (list from y 235 up to 198) and no empty row is left above it.
            if (!DeviceType.is2DDevice(_devType))
            {
                // Layout is suspended while both positions change, and ResumeLayout(false) resumes
                // it without forcing an immediate layout pass.
                this.SuspendLayout();
                labelRatio.Location = labelCodeHeight.Location;
                comboBoxRatio.Location = comboBoxCodeHeight.Location;
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Replaces the English designer items with translated ones; the order of the Add calls
        /// below fixes the indexes that Validated and the SelectedIndexChanged handler depend on.
        /// </summary>
        private void ConfigEvaluationSize1DControl_Load(object sender, EventArgs e)
        {
            // Z-Module and Ratio are shown only when the page is not for an individual setting.
            labelZModule.Visible = !_isIndividualSetting;
            comboBoxZModule.Visible = !_isIndividualSetting;

            labelRatio.Visible = !_isIndividualSetting;
            comboBoxRatio.Visible = !_isIndividualSetting;

            bool is2dd = DeviceType.is2DDevice(_devType);
            comboBoxCodeHeight.Visible = is2dd;
            labelCodeHeight.Visible = is2dd;
            // The designer gives this label the text "Code Length:", so the translated Code Height
            // text is set here.
            labelCodeHeight.Text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeHeight", "Code Height");

            // Clearing first drops the three designer items so each list holds only the translated
            // entries added below.
            comboBoxZModule.Items.Clear();
            comboBoxSize.Items.Clear();
            comboBoxMagnificationFactor.Items.Clear();
            comboBoxRatio.Items.Clear();
            comboBoxCPI.Items.Clear();
            comboBoxCodeLength.Items.Clear();
            comboBoxCodeHeight.Items.Clear();

            // ON becomes index 0 in every list except Code Height, which never receives it; in the
            // other six lists Display is index 1 and Off is index 2.
            string translationStr = Localizator.Translate("SymbolResult.Text.ConfigParameterOn", "ON");
            comboBoxZModule.Items.Add(translationStr);
            comboBoxSize.Items.Add(translationStr);
            comboBoxMagnificationFactor.Items.Add(translationStr);
            comboBoxRatio.Items.Add(translationStr);
            comboBoxCPI.Items.Add(translationStr);
            comboBoxCodeLength.Items.Add(translationStr);

            translationStr = Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", "Display");
            comboBoxZModule.Items.Add(translationStr);
            comboBoxSize.Items.Add(translationStr);
            comboBoxMagnificationFactor.Items.Add(translationStr);
            comboBoxRatio.Items.Add(translationStr);
            comboBoxCPI.Items.Add(translationStr);
            comboBoxCodeLength.Items.Add(translationStr);
            // Code Height ends up with two items, Display at index 0 and Off at index 1, which is
            // why Validated remaps its index.
            comboBoxCodeHeight.Items.Add(translationStr);
            
            translationStr = Localizator.Translate("SymbolResult.Text.ConfigParameterOff", "Off");
            comboBoxZModule.Items.Add(translationStr);
            comboBoxSize.Items.Add(translationStr);
            comboBoxMagnificationFactor.Items.Add(translationStr);
            comboBoxRatio.Items.Add(translationStr);
            comboBoxCPI.Items.Add(translationStr);
            comboBoxCodeLength.Items.Add(translationStr);
            comboBoxCodeHeight.Items.Add(translationStr);

            comboBoxZModule.Focus();
        }

        /// <summary>
        /// Copies the stored actions into the lists on every visibility change, when the control is
        /// shown and when it is hidden. Setting SelectedItem on Z-Module, Size, Magnification
        /// Factor or CPI raises the shared SelectedIndexChanged handler, so order matters. For
        /// example, if ZMODULE and SIZE both map to ON, Z-Module is set to ON first. Setting Size
        /// to ON then moves Z-Module to Display.
        /// </summary>
        private void ConfigEvaluationSize1DControl_VisibleChanged(object sender, EventArgs e)
        {
            XmlNode node = null;

            // Each node has its own try, so a missing ACTION attribute (the indexer yields null
            // and reading Value throws) or any other failure only skips that one list.
            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/ZMODULE");
                // If the node is absent, the list keeps its current selection.
                if (node != null)
                {
                    comboBoxZModule.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/SIZE");
                if (node != null)
                {
                    comboBoxSize.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/MAGFAC");
                if (node != null)
                {
                    comboBoxMagnificationFactor.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CPI");
                if (node != null)
                {
                    comboBoxCPI.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/RATIO");
                if (node != null)
                {
                    comboBoxRatio.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CODELENGTH");
                if (node != null)
                {
                    comboBoxCodeLength.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CODEHEIGHT");
                if (node != null)
                {
                    comboBoxCodeHeight.SelectedItem = GetActionFromXml(node.Attributes["ACTION"].Value);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs after the control passes validation and writes each list's SelectedIndex, converted
        /// by SetActionToXml, into the matching ACTION attribute. Absent nodes are not created. A
        /// missing ACTION attribute throws inside that block's try, and only that value is skipped.
        /// </summary>
        private void ConfigEvaluationSize1DControl_Validated(object sender, EventArgs e)
        {
            XmlNode node = null;

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/ZMODULE");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxZModule.SelectedIndex);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/SIZE");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxSize.SelectedIndex);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/MAGFAC");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxMagnificationFactor.SelectedIndex);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CPI");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxCPI.SelectedIndex);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/RATIO");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxRatio.SelectedIndex);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CODELENGTH");
                if (node != null)
                {
                    node.Attributes["ACTION"].Value = SetActionToXml(comboBoxCodeLength.SelectedIndex);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                node = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/CODEHEIGHT");
                if (node != null)
                {
                    // Code Height's list has no ON item, so its index is shifted to the other
                    // lists' scheme. Index 0 (Display) is written as 1. Any other index, including
                    // 1 (Off) or -1 for no selection, is written as 2.
                    node.Attributes["ACTION"].Value = comboBoxCodeHeight.SelectedIndex == 0 ? SetActionToXml(1) : SetActionToXml(2);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wired to Z-Module, Size, Magnification Factor and CPI only; Ratio, Code Length and Code
        /// Height do not raise it. When the sender becomes ON (index 0), each of the other three
        /// that is ON is moved to Display (index 1). Example: Size is ON and the user picks ON for
        /// CPI, so Size becomes Display. Each forced change re-enters this handler with index 1 and
        /// therefore changes nothing further.
        /// </summary>
        private void comboBoxSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                //All parameters 'ON' is not rational 
                if ((sender as ComboBox) == comboBoxZModule)
                {
                    if (comboBoxZModule.SelectedIndex == 0)
                    {
                        if (comboBoxSize.SelectedIndex == 0)
                        {
                            comboBoxSize.SelectedIndex = 1;
                        }
                        if (comboBoxMagnificationFactor.SelectedIndex == 0)
                        {
                            comboBoxMagnificationFactor.SelectedIndex = 1;
                        }
                        if (comboBoxCPI.SelectedIndex == 0)
                        {
                            comboBoxCPI.SelectedIndex = 1;
                        }
                    }
                }
                else if ((sender as ComboBox) == comboBoxSize)
                {
                    if (comboBoxSize.SelectedIndex == 0)
                    {
                        if (comboBoxZModule.SelectedIndex == 0)
                        {
                            comboBoxZModule.SelectedIndex = 1;
                        }
                        if (comboBoxMagnificationFactor.SelectedIndex == 0)
                        {
                            comboBoxMagnificationFactor.SelectedIndex = 1;
                        }
                        if (comboBoxCPI.SelectedIndex == 0)
                        {
                            comboBoxCPI.SelectedIndex = 1;
                        }
                    }
                }
                else if ((sender as ComboBox) == comboBoxMagnificationFactor)
                {
                    if (comboBoxMagnificationFactor.SelectedIndex == 0)
                    {
                        if (comboBoxSize.SelectedIndex == 0)
                        {
                            comboBoxSize.SelectedIndex = 1;
                        }
                        if (comboBoxZModule.SelectedIndex == 0)
                        {
                            comboBoxZModule.SelectedIndex = 1;
                        }
                        if (comboBoxCPI.SelectedIndex == 0)
                        {
                            comboBoxCPI.SelectedIndex = 1;
                        }
                    }
                }
                else if ((sender as ComboBox) == comboBoxCPI)
                {
                    if (comboBoxCPI.SelectedIndex == 0)
                    {
                        if (comboBoxSize.SelectedIndex == 0)
                        {
                            comboBoxSize.SelectedIndex = 1;
                        }
                        if (comboBoxMagnificationFactor.SelectedIndex == 0)
                        {
                            comboBoxMagnificationFactor.SelectedIndex = 1;
                        }
                        if (comboBoxZModule.SelectedIndex == 0)
                        {
                            comboBoxZModule.SelectedIndex = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.comboBoxCPI = new System.Windows.Forms.ComboBox();
            this.labelCPI = new System.Windows.Forms.Label();
            this.comboBoxRatio = new System.Windows.Forms.ComboBox();
            this.labelRatio = new System.Windows.Forms.Label();
            this.comboBoxMagnificationFactor = new System.Windows.Forms.ComboBox();
            this.labelMagnificationFactor = new System.Windows.Forms.Label();
            this.comboBoxSize = new System.Windows.Forms.ComboBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.comboBoxZModule = new System.Windows.Forms.ComboBox();
            this.labelZModule = new System.Windows.Forms.Label();
            this.labelCodeLength = new System.Windows.Forms.Label();
            this.comboBoxCodeLength = new System.Windows.Forms.ComboBox();
            this.comboBoxCodeHeight = new System.Windows.Forms.ComboBox();
            this.labelCodeHeight = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxCPI
            // 
            this.comboBoxCPI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCPI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCPI.FormattingEnabled = true;
            this.comboBoxCPI.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxCPI.Location = new System.Drawing.Point(337, 122);
            this.comboBoxCPI.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCPI.Name = "comboBoxCPI";
            this.comboBoxCPI.Size = new System.Drawing.Size(243, 24);
            this.comboBoxCPI.TabIndex = 7;
            this.comboBoxCPI.SelectedIndexChanged += new System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            // 
            // labelCPI
            // 
            this.labelCPI.Location = new System.Drawing.Point(4, 126);
            this.labelCPI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCPI.Name = "labelCPI";
            this.labelCPI.Size = new System.Drawing.Size(213, 26);
            this.labelCPI.TabIndex = 6;
            this.labelCPI.Text = "CPI:";
            // 
            // comboBoxRatio
            // 
            this.comboBoxRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRatio.FormattingEnabled = true;
            this.comboBoxRatio.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxRatio.Location = new System.Drawing.Point(337, 235);
            this.comboBoxRatio.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRatio.Name = "comboBoxRatio";
            this.comboBoxRatio.Size = new System.Drawing.Size(243, 24);
            this.comboBoxRatio.TabIndex = 9;
            // 
            // labelRatio
            // 
            this.labelRatio.Location = new System.Drawing.Point(4, 239);
            this.labelRatio.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRatio.Name = "labelRatio";
            this.labelRatio.Size = new System.Drawing.Size(213, 26);
            this.labelRatio.TabIndex = 8;
            this.labelRatio.Text = "Ratio:";
            // 
            // comboBoxMagnificationFactor
            // 
            this.comboBoxMagnificationFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxMagnificationFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMagnificationFactor.FormattingEnabled = true;
            this.comboBoxMagnificationFactor.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxMagnificationFactor.Location = new System.Drawing.Point(337, 84);
            this.comboBoxMagnificationFactor.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxMagnificationFactor.Name = "comboBoxMagnificationFactor";
            this.comboBoxMagnificationFactor.Size = new System.Drawing.Size(243, 24);
            this.comboBoxMagnificationFactor.TabIndex = 5;
            this.comboBoxMagnificationFactor.SelectedIndexChanged += new System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            // 
            // labelMagnificationFactor
            // 
            this.labelMagnificationFactor.Location = new System.Drawing.Point(4, 87);
            this.labelMagnificationFactor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMagnificationFactor.Name = "labelMagnificationFactor";
            this.labelMagnificationFactor.Size = new System.Drawing.Size(232, 26);
            this.labelMagnificationFactor.TabIndex = 4;
            this.labelMagnificationFactor.Text = "Magnification Factor:";
            // 
            // comboBoxSize
            // 
            this.comboBoxSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSize.FormattingEnabled = true;
            this.comboBoxSize.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxSize.Location = new System.Drawing.Point(337, 47);
            this.comboBoxSize.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSize.Name = "comboBoxSize";
            this.comboBoxSize.Size = new System.Drawing.Size(243, 24);
            this.comboBoxSize.TabIndex = 3;
            this.comboBoxSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            // 
            // labelSize
            // 
            this.labelSize.Location = new System.Drawing.Point(4, 50);
            this.labelSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(213, 26);
            this.labelSize.TabIndex = 2;
            this.labelSize.Text = "Size:";
            // 
            // comboBoxZModule
            // 
            this.comboBoxZModule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxZModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZModule.FormattingEnabled = true;
            this.comboBoxZModule.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxZModule.Location = new System.Drawing.Point(337, 14);
            this.comboBoxZModule.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxZModule.Name = "comboBoxZModule";
            this.comboBoxZModule.Size = new System.Drawing.Size(242, 24);
            this.comboBoxZModule.TabIndex = 1;
            this.comboBoxZModule.SelectedIndexChanged += new System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            // 
            // labelZModule
            // 
            this.labelZModule.Location = new System.Drawing.Point(4, 14);
            this.labelZModule.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelZModule.Name = "labelZModule";
            this.labelZModule.Size = new System.Drawing.Size(213, 26);
            this.labelZModule.TabIndex = 0;
            this.labelZModule.Text = "Z-Module:";
            // 
            // labelCodeLength
            // 
            this.labelCodeLength.Location = new System.Drawing.Point(4, 164);
            this.labelCodeLength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCodeLength.Name = "labelCodeLength";
            this.labelCodeLength.Size = new System.Drawing.Size(213, 26);
            this.labelCodeLength.TabIndex = 10;
            this.labelCodeLength.Text = "Code Length:";
            // 
            // comboBoxCodeLength
            // 
            this.comboBoxCodeLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCodeLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeLength.FormattingEnabled = true;
            this.comboBoxCodeLength.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxCodeLength.Location = new System.Drawing.Point(337, 160);
            this.comboBoxCodeLength.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCodeLength.Name = "comboBoxCodeLength";
            this.comboBoxCodeLength.Size = new System.Drawing.Size(243, 24);
            this.comboBoxCodeLength.TabIndex = 11;
            // 
            // comboBoxCodeHeight
            // 
            this.comboBoxCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCodeHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeHeight.FormattingEnabled = true;
            this.comboBoxCodeHeight.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxCodeHeight.Location = new System.Drawing.Point(337, 198);
            this.comboBoxCodeHeight.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCodeHeight.Name = "comboBoxCodeHeight";
            this.comboBoxCodeHeight.Size = new System.Drawing.Size(243, 24);
            this.comboBoxCodeHeight.TabIndex = 13;
            // 
            // labelCodeHeight
            // 
            this.labelCodeHeight.Location = new System.Drawing.Point(4, 202);
            this.labelCodeHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCodeHeight.Name = "labelCodeHeight";
            this.labelCodeHeight.Size = new System.Drawing.Size(213, 26);
            this.labelCodeHeight.TabIndex = 12;
            this.labelCodeHeight.Text = "Code Length:";
            // 
            // ConfigEvaluationSize1DControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxCodeHeight);
            this.Controls.Add(this.labelCodeHeight);
            this.Controls.Add(this.comboBoxCodeLength);
            this.Controls.Add(this.labelCodeLength);
            this.Controls.Add(this.comboBoxCPI);
            this.Controls.Add(this.labelCPI);
            this.Controls.Add(this.comboBoxRatio);
            this.Controls.Add(this.labelRatio);
            this.Controls.Add(this.comboBoxMagnificationFactor);
            this.Controls.Add(this.labelMagnificationFactor);
            this.Controls.Add(this.comboBoxSize);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.comboBoxZModule);
            this.Controls.Add(this.labelZModule);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigEvaluationSize1DControl";
            this.Size = new System.Drawing.Size(600, 308);
            this.Load += new System.EventHandler(this.ConfigEvaluationSize1DControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationSize1DControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigEvaluationSize1DControl_Validated);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
