/*
 * A settings page where the user chooses where measurement documents are saved, whether they are
 * saved automatically, and how their file names are built. Each option is exposed as a public
 * property that reads or writes a control directly, so a caller loads stored settings by setting
 * properties and reads them back after the user edits. The Load handler fills the serial port
 * list, records the current time for the file-name preview, and stretches the layout to fit the
 * host. File names come either from fixed check boxes or from an expert macro string, which
 * buttons build up and a read-only box previews. isExpertSettingForFileNameValid is meant to run
 * before the values are read back; it can normalize the macro text and report an error or a
 * warning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Settings
{
    /// <summary>
    /// Summary description for OptionsFileControl.
    /// </summary>
    public class OptionsFileControl : OptionsControl
    {
        /// <summary>
        /// Port name last given to SerialPortName. It is kept apart from the combo box because the
        /// setter can run before Load fills the list, and Load uses it to restore the selection.
        /// </summary>
        private string _serialPortName = "";
        /// <summary>
        /// Container that Dispose releases; no component is added to it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonBrowseDataPath;
        private System.Windows.Forms.TextBox textDataPath;
        private System.Windows.Forms.CheckBox checkAutosaveData;
        private System.Windows.Forms.GroupBox groupDataPath;
        private System.Windows.Forms.Label labelDefaultDataPath;
        private System.Windows.Forms.Label labelFileIncludes;
        private System.Windows.Forms.CheckBox checkAutosaveDataInText;
        private System.Windows.Forms.CheckBox checkConfirmToSave;
        private System.Windows.Forms.TextBox textActiveDataPath;
        private System.Windows.Forms.Label labelActualDataPath;
        private System.Windows.Forms.Button buttonUseActualPath;
        private System.Windows.Forms.Panel panelOuter;
        private System.Windows.Forms.Panel panelInner;
        private System.Windows.Forms.Label labelAutosaving;
        private System.Windows.Forms.Label labelDocumentName;
        private System.Windows.Forms.CheckBox checkCreateNewDirForNewMeasure;
        private System.Windows.Forms.GroupBox groupBoxCodeContentAsName;
        private System.Windows.Forms.Label labelLengthOfCodeContent;
        private System.Windows.Forms.Label labelPositionOfContent;
        private System.Windows.Forms.NumericUpDown numericLengthOfCodeContent;
        private System.Windows.Forms.NumericUpDown numericPositionOfContent;
        private System.Windows.Forms.CheckBox checkFromRightToLeft;
        private System.Windows.Forms.Label labelCodecontentSetting;
        private System.Windows.Forms.Panel panelSimpleFileNameSetting;
        private System.Windows.Forms.CheckBox checkAutosaveStructureSerialNumber;
        private System.Windows.Forms.CheckBox checkAutosaveStructureLotNumber;
        private System.Windows.Forms.CheckBox checkAutosaveStructureGTIN;
        private System.Windows.Forms.CheckBox checkUseCodeContent;
        private System.Windows.Forms.CheckBox checkAutosaveFileIncludeOrdernumber;
        private System.Windows.Forms.CheckBox checkAutosaveFileIncludeTime;
        private System.Windows.Forms.RadioButton radioFileNameSimpleSetting;
        private System.Windows.Forms.RadioButton radioFileNameExpert;
        private System.Windows.Forms.Panel panelFileNameExpertSetting;
        private System.Windows.Forms.TextBox textFileNameExpertSetting;
        private System.Windows.Forms.TextBox textBoxFileNameExample;
        private System.Windows.Forms.Button buttonFileTime;
        private System.Windows.Forms.Button buttonFileNameDate;
        private System.Windows.Forms.Button buttonFileNameOrdernumber;
        private System.Windows.Forms.Button buttonFileNameContent;
        private System.Windows.Forms.Button buttonFileNameIndex;
        private System.Windows.Forms.Button buttonFileNameAI;
        private System.Windows.Forms.Button buttonFileNameDI;
        private System.Windows.Forms.Label labelFileNameComponentSeparator;
        private System.Windows.Forms.ComboBox comboBoxComponentSeparator;
        private System.Windows.Forms.Button buttonUserName;
        private System.Windows.Forms.CheckBox checkUserName;
        private System.Windows.Forms.CheckBox checkAutoSaveToSerialPort;
        private System.Windows.Forms.ComboBox comboBoxPortName;
        private System.Windows.Forms.CheckBox checkAutoDMCheckerEvaluation;
        /// <summary>
        /// Time captured once in Load, so the expert-mode preview shows a stable date and time
        /// instead of changing on every keystroke.
        /// </summary>
        private DateTime _dt;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both cases so the child controls are disposed as well.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonBrowseDataPath = new System.Windows.Forms.Button();
            this.textDataPath = new System.Windows.Forms.TextBox();
            this.checkAutosaveData = new System.Windows.Forms.CheckBox();
            this.groupDataPath = new System.Windows.Forms.GroupBox();
            this.comboBoxPortName = new System.Windows.Forms.ComboBox();
            this.checkAutoSaveToSerialPort = new System.Windows.Forms.CheckBox();
            this.labelCodecontentSetting = new System.Windows.Forms.Label();
            this.groupBoxCodeContentAsName = new System.Windows.Forms.GroupBox();
            this.checkFromRightToLeft = new System.Windows.Forms.CheckBox();
            this.numericLengthOfCodeContent = new System.Windows.Forms.NumericUpDown();
            this.numericPositionOfContent = new System.Windows.Forms.NumericUpDown();
            this.labelLengthOfCodeContent = new System.Windows.Forms.Label();
            this.labelPositionOfContent = new System.Windows.Forms.Label();
            this.labelDocumentName = new System.Windows.Forms.Label();
            this.labelAutosaving = new System.Windows.Forms.Label();
            this.buttonUseActualPath = new System.Windows.Forms.Button();
            this.textActiveDataPath = new System.Windows.Forms.TextBox();
            this.labelDefaultDataPath = new System.Windows.Forms.Label();
            this.labelActualDataPath = new System.Windows.Forms.Label();
            this.checkConfirmToSave = new System.Windows.Forms.CheckBox();
            this.checkAutosaveDataInText = new System.Windows.Forms.CheckBox();
            this.labelFileIncludes = new System.Windows.Forms.Label();
            this.panelSimpleFileNameSetting = new System.Windows.Forms.Panel();
            this.checkUserName = new System.Windows.Forms.CheckBox();
            this.checkAutosaveStructureSerialNumber = new System.Windows.Forms.CheckBox();
            this.checkAutosaveStructureLotNumber = new System.Windows.Forms.CheckBox();
            this.checkAutosaveStructureGTIN = new System.Windows.Forms.CheckBox();
            this.checkUseCodeContent = new System.Windows.Forms.CheckBox();
            this.checkAutosaveFileIncludeOrdernumber = new System.Windows.Forms.CheckBox();
            this.checkAutosaveFileIncludeTime = new System.Windows.Forms.CheckBox();
            this.panelFileNameExpertSetting = new System.Windows.Forms.Panel();
            this.buttonUserName = new System.Windows.Forms.Button();
            this.comboBoxComponentSeparator = new System.Windows.Forms.ComboBox();
            this.labelFileNameComponentSeparator = new System.Windows.Forms.Label();
            this.buttonFileNameDI = new System.Windows.Forms.Button();
            this.buttonFileNameAI = new System.Windows.Forms.Button();
            this.buttonFileNameContent = new System.Windows.Forms.Button();
            this.buttonFileNameIndex = new System.Windows.Forms.Button();
            this.buttonFileNameOrdernumber = new System.Windows.Forms.Button();
            this.buttonFileTime = new System.Windows.Forms.Button();
            this.buttonFileNameDate = new System.Windows.Forms.Button();
            this.textBoxFileNameExample = new System.Windows.Forms.TextBox();
            this.textFileNameExpertSetting = new System.Windows.Forms.TextBox();
            this.radioFileNameExpert = new System.Windows.Forms.RadioButton();
            this.radioFileNameSimpleSetting = new System.Windows.Forms.RadioButton();
            this.checkCreateNewDirForNewMeasure = new System.Windows.Forms.CheckBox();
            this.panelOuter = new System.Windows.Forms.Panel();
            this.panelInner = new System.Windows.Forms.Panel();
            this.checkAutoDMCheckerEvaluation = new System.Windows.Forms.CheckBox();
            this.groupDataPath.SuspendLayout();
            this.groupBoxCodeContentAsName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLengthOfCodeContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPositionOfContent)).BeginInit();
            this.panelSimpleFileNameSetting.SuspendLayout();
            this.panelFileNameExpertSetting.SuspendLayout();
            this.panelOuter.SuspendLayout();
            this.panelInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonBrowseDataPath
            // 
            this.buttonBrowseDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseDataPath.Location = new System.Drawing.Point(417, 65);
            this.buttonBrowseDataPath.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonBrowseDataPath.Name = "buttonBrowseDataPath";
            this.buttonBrowseDataPath.Size = new System.Drawing.Size(47, 25);
            this.buttonBrowseDataPath.TabIndex = 2;
            this.buttonBrowseDataPath.Text = "...";
            this.buttonBrowseDataPath.UseVisualStyleBackColor = true;
            this.buttonBrowseDataPath.Click += new System.EventHandler(this.buttonBrowseDataPath_Click);
            // 
            // textDataPath
            // 
            this.textDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textDataPath.Location = new System.Drawing.Point(9, 96);
            this.textDataPath.Margin = new System.Windows.Forms.Padding(11, 3, 3, 3);
            this.textDataPath.Name = "textDataPath";
            this.textDataPath.Size = new System.Drawing.Size(635, 22);
            this.textDataPath.TabIndex = 4;
            // 
            // checkAutosaveData
            // 
            this.checkAutosaveData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveData.Location = new System.Drawing.Point(5, 177);
            this.checkAutosaveData.Name = "checkAutosaveData";
            this.checkAutosaveData.Size = new System.Drawing.Size(638, 23);
            this.checkAutosaveData.TabIndex = 6;
            this.checkAutosaveData.Text = "Immediately save document automatically after measurement ";
            this.checkAutosaveData.UseVisualStyleBackColor = true;
            this.checkAutosaveData.CheckedChanged += new System.EventHandler(this.checkAutosaveData_CheckedChanged);
            // 
            // groupDataPath
            // 
            this.groupDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDataPath.Controls.Add(this.comboBoxPortName);
            this.groupDataPath.Controls.Add(this.checkAutoSaveToSerialPort);
            this.groupDataPath.Controls.Add(this.labelCodecontentSetting);
            this.groupDataPath.Controls.Add(this.groupBoxCodeContentAsName);
            this.groupDataPath.Controls.Add(this.labelDocumentName);
            this.groupDataPath.Controls.Add(this.labelAutosaving);
            this.groupDataPath.Controls.Add(this.buttonUseActualPath);
            this.groupDataPath.Controls.Add(this.textActiveDataPath);
            this.groupDataPath.Controls.Add(this.buttonBrowseDataPath);
            this.groupDataPath.Controls.Add(this.labelDefaultDataPath);
            this.groupDataPath.Controls.Add(this.textDataPath);
            this.groupDataPath.Controls.Add(this.labelActualDataPath);
            this.groupDataPath.Controls.Add(this.checkConfirmToSave);
            this.groupDataPath.Controls.Add(this.checkAutosaveDataInText);
            this.groupDataPath.Controls.Add(this.labelFileIncludes);
            this.groupDataPath.Controls.Add(this.checkAutosaveData);
            this.groupDataPath.Controls.Add(this.panelSimpleFileNameSetting);
            this.groupDataPath.Controls.Add(this.panelFileNameExpertSetting);
            this.groupDataPath.Controls.Add(this.radioFileNameExpert);
            this.groupDataPath.Controls.Add(this.radioFileNameSimpleSetting);
            this.groupDataPath.Controls.Add(this.checkAutoDMCheckerEvaluation);
            this.groupDataPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDataPath.Location = new System.Drawing.Point(3, 5);
            this.groupDataPath.Name = "groupDataPath";
            this.groupDataPath.Size = new System.Drawing.Size(650, 699);
            this.groupDataPath.TabIndex = 0;
            this.groupDataPath.TabStop = false;
            this.groupDataPath.Text = "Document Saving";
            // 
            // comboBoxPortName
            // 
            this.comboBoxPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortName.FormattingEnabled = true;
            this.comboBoxPortName.ItemHeight = 16;
            this.comboBoxPortName.Location = new System.Drawing.Point(481, 230);
            this.comboBoxPortName.Name = "comboBoxPortName";
            this.comboBoxPortName.Size = new System.Drawing.Size(160, 24);
            this.comboBoxPortName.TabIndex = 24;
            // 
            // checkAutoSaveToSerialPort
            // 
            this.checkAutoSaveToSerialPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutoSaveToSerialPort.Location = new System.Drawing.Point(5, 231);
            this.checkAutoSaveToSerialPort.Name = "checkAutoSaveToSerialPort";
            this.checkAutoSaveToSerialPort.Size = new System.Drawing.Size(470, 23);
            this.checkAutoSaveToSerialPort.TabIndex = 8;
            this.checkAutoSaveToSerialPort.Text = "Immediately save code content to serial port";
            this.checkAutoSaveToSerialPort.UseVisualStyleBackColor = true;
            this.checkAutoSaveToSerialPort.CheckedChanged += new System.EventHandler(this.checkAutoSaveToSerialPort_CheckedChanged);
            // 
            // labelCodecontentSetting
            // 
            this.labelCodecontentSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCodecontentSetting.Location = new System.Drawing.Point(22, 568);
            this.labelCodecontentSetting.Name = "labelCodecontentSetting";
            this.labelCodecontentSetting.Size = new System.Drawing.Size(621, 23);
            this.labelCodecontentSetting.TabIndex = 18;
            this.labelCodecontentSetting.Text = "Specify which part of code content will be used in file name:";
            // 
            // groupBoxCodeContentAsName
            // 
            this.groupBoxCodeContentAsName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCodeContentAsName.Controls.Add(this.checkFromRightToLeft);
            this.groupBoxCodeContentAsName.Controls.Add(this.numericLengthOfCodeContent);
            this.groupBoxCodeContentAsName.Controls.Add(this.numericPositionOfContent);
            this.groupBoxCodeContentAsName.Controls.Add(this.labelLengthOfCodeContent);
            this.groupBoxCodeContentAsName.Controls.Add(this.labelPositionOfContent);
            this.groupBoxCodeContentAsName.Location = new System.Drawing.Point(39, 589);
            this.groupBoxCodeContentAsName.Name = "groupBoxCodeContentAsName";
            this.groupBoxCodeContentAsName.Size = new System.Drawing.Size(602, 99);
            this.groupBoxCodeContentAsName.TabIndex = 14;
            this.groupBoxCodeContentAsName.TabStop = false;
            // 
            // checkFromRightToLeft
            // 
            this.checkFromRightToLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkFromRightToLeft.Location = new System.Drawing.Point(9, 71);
            this.checkFromRightToLeft.Name = "checkFromRightToLeft";
            this.checkFromRightToLeft.Size = new System.Drawing.Size(585, 23);
            this.checkFromRightToLeft.TabIndex = 31;
            this.checkFromRightToLeft.Text = "Counting from right to left.";
            this.checkFromRightToLeft.UseVisualStyleBackColor = true;
            // 
            // numericLengthOfCodeContent
            // 
            this.numericLengthOfCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericLengthOfCodeContent.Location = new System.Drawing.Point(542, 45);
            this.numericLengthOfCodeContent.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericLengthOfCodeContent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLengthOfCodeContent.Name = "numericLengthOfCodeContent";
            this.numericLengthOfCodeContent.Size = new System.Drawing.Size(52, 22);
            this.numericLengthOfCodeContent.TabIndex = 30;
            this.numericLengthOfCodeContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericLengthOfCodeContent.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // numericPositionOfContent
            // 
            this.numericPositionOfContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericPositionOfContent.Location = new System.Drawing.Point(542, 19);
            this.numericPositionOfContent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPositionOfContent.Name = "numericPositionOfContent";
            this.numericPositionOfContent.Size = new System.Drawing.Size(52, 22);
            this.numericPositionOfContent.TabIndex = 29;
            this.numericPositionOfContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericPositionOfContent.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelLengthOfCodeContent
            // 
            this.labelLengthOfCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLengthOfCodeContent.Location = new System.Drawing.Point(6, 44);
            this.labelLengthOfCodeContent.Margin = new System.Windows.Forms.Padding(3);
            this.labelLengthOfCodeContent.Name = "labelLengthOfCodeContent";
            this.labelLengthOfCodeContent.Size = new System.Drawing.Size(530, 23);
            this.labelLengthOfCodeContent.TabIndex = 6;
            this.labelLengthOfCodeContent.Text = "Length of code contet (1-30):";
            // 
            // labelPositionOfContent
            // 
            this.labelPositionOfContent.Location = new System.Drawing.Point(6, 15);
            this.labelPositionOfContent.Margin = new System.Windows.Forms.Padding(3);
            this.labelPositionOfContent.Name = "labelPositionOfContent";
            this.labelPositionOfContent.Size = new System.Drawing.Size(481, 23);
            this.labelPositionOfContent.TabIndex = 5;
            this.labelPositionOfContent.Text = "Position of code contet (1-100):";
            // 
            // labelDocumentName
            // 
            this.labelDocumentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDocumentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDocumentName.Location = new System.Drawing.Point(3, 258);
            this.labelDocumentName.Name = "labelDocumentName";
            this.labelDocumentName.Size = new System.Drawing.Size(638, 25);
            this.labelDocumentName.TabIndex = 11;
            this.labelDocumentName.Text = "Document Name:";
            this.labelDocumentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAutosaving
            // 
            this.labelAutosaving.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAutosaving.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAutosaving.Location = new System.Drawing.Point(3, 122);
            this.labelAutosaving.Name = "labelAutosaving";
            this.labelAutosaving.Size = new System.Drawing.Size(617, 25);
            this.labelAutosaving.TabIndex = 10;
            this.labelAutosaving.Text = "Automatically Save:";
            this.labelAutosaving.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonUseActualPath
            // 
            this.buttonUseActualPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUseActualPath.Location = new System.Drawing.Point(481, 65);
            this.buttonUseActualPath.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonUseActualPath.Name = "buttonUseActualPath";
            this.buttonUseActualPath.Size = new System.Drawing.Size(160, 25);
            this.buttonUseActualPath.TabIndex = 3;
            this.buttonUseActualPath.Text = "Use actaul path";
            this.buttonUseActualPath.UseVisualStyleBackColor = true;
            this.buttonUseActualPath.Click += new System.EventHandler(this.buttonSetDefault_Click);
            // 
            // textActiveDataPath
            // 
            this.textActiveDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textActiveDataPath.Location = new System.Drawing.Point(8, 44);
            this.textActiveDataPath.Margin = new System.Windows.Forms.Padding(11, 3, 3, 3);
            this.textActiveDataPath.Name = "textActiveDataPath";
            this.textActiveDataPath.ReadOnly = true;
            this.textActiveDataPath.Size = new System.Drawing.Size(636, 22);
            this.textActiveDataPath.TabIndex = 8;
            // 
            // labelDefaultDataPath
            // 
            this.labelDefaultDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDefaultDataPath.Location = new System.Drawing.Point(6, 69);
            this.labelDefaultDataPath.Name = "labelDefaultDataPath";
            this.labelDefaultDataPath.Size = new System.Drawing.Size(381, 23);
            this.labelDefaultDataPath.TabIndex = 0;
            this.labelDefaultDataPath.Text = "Default data path :";
            // 
            // labelActualDataPath
            // 
            this.labelActualDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelActualDataPath.Location = new System.Drawing.Point(6, 20);
            this.labelActualDataPath.Name = "labelActualDataPath";
            this.labelActualDataPath.Size = new System.Drawing.Size(638, 23);
            this.labelActualDataPath.TabIndex = 7;
            this.labelActualDataPath.Text = "Actual data path (last used path):";
            // 
            // checkConfirmToSave
            // 
            this.checkConfirmToSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkConfirmToSave.Location = new System.Drawing.Point(5, 150);
            this.checkConfirmToSave.Name = "checkConfirmToSave";
            this.checkConfirmToSave.Size = new System.Drawing.Size(638, 23);
            this.checkConfirmToSave.TabIndex = 5;
            this.checkConfirmToSave.Text = "Confrim to save document after measurement";
            this.checkConfirmToSave.UseVisualStyleBackColor = true;
            this.checkConfirmToSave.CheckedChanged += new System.EventHandler(this.checkConfirmToSave_CheckedChanged);
            // 
            // checkAutosaveDataInText
            // 
            this.checkAutosaveDataInText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveDataInText.Location = new System.Drawing.Point(5, 204);
            this.checkAutosaveDataInText.Name = "checkAutosaveDataInText";
            this.checkAutosaveDataInText.Size = new System.Drawing.Size(638, 23);
            this.checkAutosaveDataInText.TabIndex = 7;
            this.checkAutosaveDataInText.Text = "Immediately save document as text file automatically after measurement";
            this.checkAutosaveDataInText.UseVisualStyleBackColor = true;
            this.checkAutosaveDataInText.CheckedChanged += new System.EventHandler(this.checkAutosaveDataInText_CheckedChanged);
            // 
            // labelFileIncludes
            // 
            this.labelFileIncludes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFileIncludes.Location = new System.Drawing.Point(5, 288);
            this.labelFileIncludes.Margin = new System.Windows.Forms.Padding(3);
            this.labelFileIncludes.Name = "labelFileIncludes";
            this.labelFileIncludes.Size = new System.Drawing.Size(638, 48);
            this.labelFileIncludes.TabIndex = 4;
            this.labelFileIncludes.Text = "The date and measurement number will always be used as part of the filename. You" +
                " can optionally define the following as part of filename.";
            // 
            // panelSimpleFileNameSetting
            // 
            this.panelSimpleFileNameSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSimpleFileNameSetting.Controls.Add(this.checkUserName);
            this.panelSimpleFileNameSetting.Controls.Add(this.checkAutosaveStructureSerialNumber);
            this.panelSimpleFileNameSetting.Controls.Add(this.checkAutosaveStructureLotNumber);
            this.panelSimpleFileNameSetting.Controls.Add(this.checkAutosaveStructureGTIN);
            this.panelSimpleFileNameSetting.Controls.Add(this.checkUseCodeContent);
            this.panelSimpleFileNameSetting.Controls.Add(this.checkAutosaveFileIncludeOrdernumber);
            this.panelSimpleFileNameSetting.Controls.Add(this.checkAutosaveFileIncludeTime);
            this.panelSimpleFileNameSetting.Location = new System.Drawing.Point(20, 365);
            this.panelSimpleFileNameSetting.Name = "panelSimpleFileNameSetting";
            this.panelSimpleFileNameSetting.Size = new System.Drawing.Size(623, 194);
            this.panelSimpleFileNameSetting.TabIndex = 19;
            // 
            // checkUserName
            // 
            this.checkUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkUserName.Location = new System.Drawing.Point(1, 57);
            this.checkUserName.Name = "checkUserName";
            this.checkUserName.Size = new System.Drawing.Size(610, 23);
            this.checkUserName.TabIndex = 14;
            this.checkUserName.Text = "User Name";
            this.checkUserName.UseVisualStyleBackColor = true;
            // 
            // checkAutosaveStructureSerialNumber
            // 
            this.checkAutosaveStructureSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveStructureSerialNumber.Location = new System.Drawing.Point(2, 165);
            this.checkAutosaveStructureSerialNumber.Name = "checkAutosaveStructureSerialNumber";
            this.checkAutosaveStructureSerialNumber.Size = new System.Drawing.Size(609, 23);
            this.checkAutosaveStructureSerialNumber.TabIndex = 18;
            this.checkAutosaveStructureSerialNumber.Text = "Data Structure Serial Number";
            this.checkAutosaveStructureSerialNumber.UseVisualStyleBackColor = true;
            // 
            // checkAutosaveStructureLotNumber
            // 
            this.checkAutosaveStructureLotNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveStructureLotNumber.Location = new System.Drawing.Point(2, 138);
            this.checkAutosaveStructureLotNumber.Name = "checkAutosaveStructureLotNumber";
            this.checkAutosaveStructureLotNumber.Size = new System.Drawing.Size(609, 23);
            this.checkAutosaveStructureLotNumber.TabIndex = 17;
            this.checkAutosaveStructureLotNumber.Text = "Data Structure Lot Number";
            this.checkAutosaveStructureLotNumber.UseVisualStyleBackColor = true;
            // 
            // checkAutosaveStructureGTIN
            // 
            this.checkAutosaveStructureGTIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveStructureGTIN.Location = new System.Drawing.Point(2, 111);
            this.checkAutosaveStructureGTIN.Name = "checkAutosaveStructureGTIN";
            this.checkAutosaveStructureGTIN.Size = new System.Drawing.Size(609, 23);
            this.checkAutosaveStructureGTIN.TabIndex = 16;
            this.checkAutosaveStructureGTIN.Text = "Data Structure GTIN";
            this.checkAutosaveStructureGTIN.UseVisualStyleBackColor = true;
            // 
            // checkUseCodeContent
            // 
            this.checkUseCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkUseCodeContent.Location = new System.Drawing.Point(1, 84);
            this.checkUseCodeContent.Name = "checkUseCodeContent";
            this.checkUseCodeContent.Size = new System.Drawing.Size(610, 23);
            this.checkUseCodeContent.TabIndex = 15;
            this.checkUseCodeContent.Text = "Additionally use code content for automatically generated filename.";
            this.checkUseCodeContent.UseVisualStyleBackColor = true;
            // 
            // checkAutosaveFileIncludeOrdernumber
            // 
            this.checkAutosaveFileIncludeOrdernumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveFileIncludeOrdernumber.Location = new System.Drawing.Point(1, 3);
            this.checkAutosaveFileIncludeOrdernumber.Name = "checkAutosaveFileIncludeOrdernumber";
            this.checkAutosaveFileIncludeOrdernumber.Size = new System.Drawing.Size(610, 23);
            this.checkAutosaveFileIncludeOrdernumber.TabIndex = 12;
            this.checkAutosaveFileIncludeOrdernumber.Text = "Additionally use Ordernumber as Prefix for generated filename, if available.";
            this.checkAutosaveFileIncludeOrdernumber.UseVisualStyleBackColor = true;
            // 
            // checkAutosaveFileIncludeTime
            // 
            this.checkAutosaveFileIncludeTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutosaveFileIncludeTime.Location = new System.Drawing.Point(1, 30);
            this.checkAutosaveFileIncludeTime.Name = "checkAutosaveFileIncludeTime";
            this.checkAutosaveFileIncludeTime.Size = new System.Drawing.Size(610, 23);
            this.checkAutosaveFileIncludeTime.TabIndex = 13;
            this.checkAutosaveFileIncludeTime.Text = "Additionally use time for automatically generated filename.";
            this.checkAutosaveFileIncludeTime.UseVisualStyleBackColor = true;
            // 
            // panelFileNameExpertSetting
            // 
            this.panelFileNameExpertSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFileNameExpertSetting.Controls.Add(this.buttonUserName);
            this.panelFileNameExpertSetting.Controls.Add(this.comboBoxComponentSeparator);
            this.panelFileNameExpertSetting.Controls.Add(this.labelFileNameComponentSeparator);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileNameDI);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileNameAI);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileNameContent);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileNameIndex);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileNameOrdernumber);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileTime);
            this.panelFileNameExpertSetting.Controls.Add(this.buttonFileNameDate);
            this.panelFileNameExpertSetting.Controls.Add(this.textBoxFileNameExample);
            this.panelFileNameExpertSetting.Controls.Add(this.textFileNameExpertSetting);
            this.panelFileNameExpertSetting.Location = new System.Drawing.Point(20, 365);
            this.panelFileNameExpertSetting.Name = "panelFileNameExpertSetting";
            this.panelFileNameExpertSetting.Size = new System.Drawing.Size(623, 197);
            this.panelFileNameExpertSetting.TabIndex = 22;
            this.panelFileNameExpertSetting.Visible = false;
            // 
            // buttonUserName
            // 
            this.buttonUserName.Location = new System.Drawing.Point(392, 61);
            this.buttonUserName.Name = "buttonUserName";
            this.buttonUserName.Size = new System.Drawing.Size(171, 23);
            this.buttonUserName.TabIndex = 25;
            this.buttonUserName.Tag = "%#U%";
            this.buttonUserName.Text = "User Name";
            this.buttonUserName.UseVisualStyleBackColor = true;
            this.buttonUserName.Click += new System.EventHandler(this.buttonUserName_Click);
            // 
            // comboBoxComponentSeparator
            // 
            this.comboBoxComponentSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComponentSeparator.FormattingEnabled = true;
            this.comboBoxComponentSeparator.Items.AddRange(new object[] {
            "-",
            "_",
            ".",
            "#",
            "@",
            "SPACE"});
            this.comboBoxComponentSeparator.Location = new System.Drawing.Point(392, 122);
            this.comboBoxComponentSeparator.Name = "comboBoxComponentSeparator";
            this.comboBoxComponentSeparator.Size = new System.Drawing.Size(95, 24);
            this.comboBoxComponentSeparator.TabIndex = 28;
            // 
            // labelFileNameComponentSeparator
            // 
            this.labelFileNameComponentSeparator.Location = new System.Drawing.Point(204, 120);
            this.labelFileNameComponentSeparator.Name = "labelFileNameComponentSeparator";
            this.labelFileNameComponentSeparator.Size = new System.Drawing.Size(171, 23);
            this.labelFileNameComponentSeparator.TabIndex = 19;
            this.labelFileNameComponentSeparator.Text = "Component Separator:";
            this.labelFileNameComponentSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonFileNameDI
            // 
            this.buttonFileNameDI.Location = new System.Drawing.Point(392, 90);
            this.buttonFileNameDI.Name = "buttonFileNameDI";
            this.buttonFileNameDI.Size = new System.Drawing.Size(171, 23);
            this.buttonFileNameDI.TabIndex = 27;
            this.buttonFileNameDI.Tag = "%#DIxx%";
            this.buttonFileNameDI.Text = "Data Structure DI";
            this.buttonFileNameDI.UseVisualStyleBackColor = true;
            this.buttonFileNameDI.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonFileNameAI
            // 
            this.buttonFileNameAI.Location = new System.Drawing.Point(204, 90);
            this.buttonFileNameAI.Name = "buttonFileNameAI";
            this.buttonFileNameAI.Size = new System.Drawing.Size(171, 23);
            this.buttonFileNameAI.TabIndex = 26;
            this.buttonFileNameAI.Tag = "%#AIxx%";
            this.buttonFileNameAI.Text = "Data Structure AI";
            this.buttonFileNameAI.UseVisualStyleBackColor = true;
            this.buttonFileNameAI.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonFileNameContent
            // 
            this.buttonFileNameContent.Location = new System.Drawing.Point(204, 61);
            this.buttonFileNameContent.Name = "buttonFileNameContent";
            this.buttonFileNameContent.Size = new System.Drawing.Size(171, 23);
            this.buttonFileNameContent.TabIndex = 24;
            this.buttonFileNameContent.Tag = "%#C%";
            this.buttonFileNameContent.Text = "Code Content";
            this.buttonFileNameContent.UseVisualStyleBackColor = true;
            this.buttonFileNameContent.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonFileNameIndex
            // 
            this.buttonFileNameIndex.Location = new System.Drawing.Point(204, 32);
            this.buttonFileNameIndex.Name = "buttonFileNameIndex";
            this.buttonFileNameIndex.Size = new System.Drawing.Size(171, 23);
            this.buttonFileNameIndex.TabIndex = 22;
            this.buttonFileNameIndex.Tag = "%#I%";
            this.buttonFileNameIndex.Text = "File Index";
            this.buttonFileNameIndex.UseVisualStyleBackColor = true;
            this.buttonFileNameIndex.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonFileNameOrdernumber
            // 
            this.buttonFileNameOrdernumber.Location = new System.Drawing.Point(392, 32);
            this.buttonFileNameOrdernumber.Name = "buttonFileNameOrdernumber";
            this.buttonFileNameOrdernumber.Size = new System.Drawing.Size(171, 23);
            this.buttonFileNameOrdernumber.TabIndex = 23;
            this.buttonFileNameOrdernumber.Tag = "%#O%";
            this.buttonFileNameOrdernumber.Text = "Order Number";
            this.buttonFileNameOrdernumber.UseVisualStyleBackColor = true;
            this.buttonFileNameOrdernumber.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonFileTime
            // 
            this.buttonFileTime.Location = new System.Drawing.Point(392, 3);
            this.buttonFileTime.Name = "buttonFileTime";
            this.buttonFileTime.Size = new System.Drawing.Size(171, 23);
            this.buttonFileTime.TabIndex = 21;
            this.buttonFileTime.Tag = "%#T%";
            this.buttonFileTime.Text = "Time";
            this.buttonFileTime.UseVisualStyleBackColor = true;
            this.buttonFileTime.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // buttonFileNameDate
            // 
            this.buttonFileNameDate.Location = new System.Drawing.Point(204, 3);
            this.buttonFileNameDate.Name = "buttonFileNameDate";
            this.buttonFileNameDate.Size = new System.Drawing.Size(171, 23);
            this.buttonFileNameDate.TabIndex = 20;
            this.buttonFileNameDate.Tag = "%#D%";
            this.buttonFileNameDate.Text = "Date";
            this.buttonFileNameDate.UseVisualStyleBackColor = true;
            this.buttonFileNameDate.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // textBoxFileNameExample
            // 
            this.textBoxFileNameExample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileNameExample.Location = new System.Drawing.Point(3, 167);
            this.textBoxFileNameExample.Name = "textBoxFileNameExample";
            this.textBoxFileNameExample.ReadOnly = true;
            this.textBoxFileNameExample.Size = new System.Drawing.Size(612, 22);
            this.textBoxFileNameExample.TabIndex = 1;
            // 
            // textFileNameExpertSetting
            // 
            this.textFileNameExpertSetting.Location = new System.Drawing.Point(3, 3);
            this.textFileNameExpertSetting.Multiline = true;
            this.textFileNameExpertSetting.Name = "textFileNameExpertSetting";
            this.textFileNameExpertSetting.Size = new System.Drawing.Size(195, 153);
            this.textFileNameExpertSetting.TabIndex = 19;
            this.textFileNameExpertSetting.TextChanged += new System.EventHandler(this.textFileNameExpertSetting_TextChanged);
            // 
            // radioFileNameExpert
            // 
            this.radioFileNameExpert.Location = new System.Drawing.Point(295, 335);
            this.radioFileNameExpert.Name = "radioFileNameExpert";
            this.radioFileNameExpert.Size = new System.Drawing.Size(275, 24);
            this.radioFileNameExpert.TabIndex = 11;
            this.radioFileNameExpert.TabStop = true;
            this.radioFileNameExpert.Text = "Expert Setting";
            this.radioFileNameExpert.UseVisualStyleBackColor = true;
            this.radioFileNameExpert.CheckedChanged += new System.EventHandler(this.radioFileNameExpert_CheckedChanged);
            // 
            // radioFileNameSimpleSetting
            // 
            this.radioFileNameSimpleSetting.Checked = true;
            this.radioFileNameSimpleSetting.Location = new System.Drawing.Point(9, 335);
            this.radioFileNameSimpleSetting.Name = "radioFileNameSimpleSetting";
            this.radioFileNameSimpleSetting.Size = new System.Drawing.Size(275, 24);
            this.radioFileNameSimpleSetting.TabIndex = 10;
            this.radioFileNameSimpleSetting.TabStop = true;
            this.radioFileNameSimpleSetting.Text = "Simple Setting";
            this.radioFileNameSimpleSetting.UseVisualStyleBackColor = true;
            this.radioFileNameSimpleSetting.CheckedChanged += new System.EventHandler(this.radioFileNameSimpleSetting_CheckedChanged);
            // 
            // checkCreateNewDirForNewMeasure
            // 
            this.checkCreateNewDirForNewMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkCreateNewDirForNewMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkCreateNewDirForNewMeasure.Location = new System.Drawing.Point(5, 708);
            this.checkCreateNewDirForNewMeasure.Name = "checkCreateNewDirForNewMeasure";
            this.checkCreateNewDirForNewMeasure.Size = new System.Drawing.Size(642, 40);
            this.checkCreateNewDirForNewMeasure.TabIndex = 32;
            this.checkCreateNewDirForNewMeasure.Text = "Create one directory for each new measurement. whose name is Order number.";
            this.checkCreateNewDirForNewMeasure.UseVisualStyleBackColor = true;
            // 
            // panelOuter
            // 
            this.panelOuter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOuter.AutoScroll = true;
            this.panelOuter.Controls.Add(this.panelInner);
            this.panelOuter.Location = new System.Drawing.Point(0, 0);
            this.panelOuter.Name = "panelOuter";
            this.panelOuter.Size = new System.Drawing.Size(750, 600);
            this.panelOuter.TabIndex = 2;
            // 
            // panelInner
            // 
            this.panelInner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInner.AutoScroll = true;
            this.panelInner.Controls.Add(this.groupDataPath);
            this.panelInner.Controls.Add(this.checkCreateNewDirForNewMeasure);
            this.panelInner.Location = new System.Drawing.Point(0, 0);
            this.panelInner.Name = "panelInner";
            this.panelInner.Size = new System.Drawing.Size(656, 752);
            this.panelInner.TabIndex = 3;
            // 
            // checkAutoDMCheckerEvaluation
            // 
            this.checkAutoDMCheckerEvaluation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAutoDMCheckerEvaluation.Location = new System.Drawing.Point(347, 230);
            this.checkAutoDMCheckerEvaluation.Name = "checkAutoDMCheckerEvaluation";
            this.checkAutoDMCheckerEvaluation.Size = new System.Drawing.Size(128, 23);
            this.checkAutoDMCheckerEvaluation.TabIndex = 26;
            this.checkAutoDMCheckerEvaluation.Text = "Immediately start Deutsche Post MatrixCode Checker Evaluation";
            this.checkAutoDMCheckerEvaluation.UseVisualStyleBackColor = true;
            this.checkAutoDMCheckerEvaluation.Visible = false;
            // 
            // OptionsFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelOuter);
            this.Name = "OptionsFileControl";
            this.Size = new System.Drawing.Size(750, 600);
            this.Load += new System.EventHandler(this.OptionsFileControl_Load);
            this.groupDataPath.ResumeLayout(false);
            this.groupDataPath.PerformLayout();
            this.groupBoxCodeContentAsName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericLengthOfCodeContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPositionOfContent)).EndInit();
            this.panelSimpleFileNameSetting.ResumeLayout(false);
            this.panelFileNameExpertSetting.ResumeLayout(false);
            this.panelFileNameExpertSetting.PerformLayout();
            this.panelOuter.ResumeLayout(false);
            this.panelInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Default data path
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DataPath
        {
            // The real path lives in textDataPath.Tag and the box shows only a display form of it,
            // so which one is returned depends on the mode.
            get
            {
                // In strict mode the text box is read-only and holds a display name, so the stored
                // Tag is the only reliable path.
                if (VrfDataServerDllClient.IsStrictMode)
                {
                    return (string)textDataPath.Tag;
                }
                else
                {
                    // Outside strict mode the user may type into the box, so the edited text wins
                    // over the Tag.
                    return textDataPath.Text.Trim();
                }
            }
            // Every path change, including those from the browse dialog and the "use actual path"
            // button, goes through here so Tag and displayed text stay paired.
            set
            {
                textDataPath.Tag = value;
                textDataPath.Text = VrfDataServerDllClient.getDisplayPathName(value);
                // ReadOnly is only ever switched on here; leaving strict mode later does not make
                // the box editable again.
                if (VrfDataServerDllClient.IsStrictMode)
                {
                    textDataPath.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Activation of the automatic data saving
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateAutosaveData
        {
            get { return checkAutosaveData.Checked; }
            set { checkAutosaveData.Checked = value; }
        }

        /// <summary>
        /// Activation of the confirm data saving
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateConfirmSaveData
        {
            get { return checkConfirmToSave.Checked; }
            set { checkConfirmToSave.Checked = value; }
        }
        /// <summary>
        /// Activation of the automatic data saving as text
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateAutosaveDataAsText
        {
            get { return checkAutosaveDataInText.Checked; }
            set { checkAutosaveDataInText.Checked = value; }
        }
        /// <summary>
        /// Activation of the automatic saving of code content to serial port
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateAutosaveContentToSerialPort
        {
            get { return checkAutoSaveToSerialPort.Checked; }
            // Setting the combo's Enabled state here too covers the case where the value does not
            // change, because CheckedChanged does not fire then and the combo would keep its
            // designer state.
            set 
            {
                checkAutoSaveToSerialPort.Checked = value;
                comboBoxPortName.Enabled = value;
            }
        }
        /// <summary>
        /// Activate Deutsche Post Evaluation
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivateAutoStartDMCheckerEval
        {
            // The getter does not read checkAutoDMCheckerEvaluation; the setter below only updates
            // the hidden box.
            get
            {
                return false;
            }
            set
            {
                checkAutoDMCheckerEvaluation.Checked = value;
            }
        }
        /// <summary>
        /// Serial port name
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SerialPortName
        {
            // Returns an empty string when nothing can be resolved, which
            // isExpertSettingForFileNameValid reports as a missing port.
            get
            {
                string portName ="";
                try
                {
                    // With ports listed, the selection is authoritative; if nothing is selected,
                    // SelectedItem is null and the exception is swallowed, leaving the empty
                    // string.
                    if (comboBoxPortName.Items.Count > 0)
                    {
                        portName = comboBoxPortName.SelectedItem.ToString();
                    }
                    else
                    {
                        // With no ports in the list (none on the machine, or Load not yet run),
                        // the stored name is returned so a configured port is not lost.
                        portName = _serialPortName;
                    }
                }
                catch
                {
                }
                return portName;
            }
            set
            {
                // Stored first so Load can reapply it after it refills the list.
                _serialPortName = value;
                try
                {
                    // Before Load the list is empty, so this selects nothing; the stored name
                    // covers that case.
                    comboBoxPortName.SelectedItem = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Autosave file contains Ordernumber .
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIncludeOrdernumber
        {
            get { return checkAutosaveFileIncludeOrdernumber.Checked; }
            set { checkAutosaveFileIncludeOrdernumber.Checked = value; }
        }

        /// <summary>
        /// Autosave file contains UserName.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileUserName
        {
            get { return checkUserName.Checked; }
            set { checkUserName.Checked = value; }
        }

        /// <summary>
        /// Autosave file contains Time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIncludeTime
        {
            get { return checkAutosaveFileIncludeTime.Checked; }
            set { checkAutosaveFileIncludeTime.Checked = value; }
        }

        /// <summary>
        /// Autosave file name uses the simple setting.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIsSimpleSetting
        {
            get { return radioFileNameSimpleSetting.Checked; }
            // Both radio buttons are set explicitly so the pair is consistent even if the
            // automatic radio grouping has not run, and their CheckedChanged handlers swap the
            // visible panel.
            set 
            { 
                radioFileNameSimpleSetting.Checked = value;
                radioFileNameExpert.Checked = !value;
            }
        }

        /// <summary>
        /// Autosave file expert MacroString.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutosaveFileExpertMarcoString
        {
            get 
            {
                // Surrounding whitespace is trimmed, so the stored macro string can differ from
                // the box text.
                string inputStr = textFileNameExpertSetting.Text.Trim();
                return inputStr;
            }
            set
            {
                textFileNameExpertSetting.Text = value;
                // Puts the caret at the end so a button press appends its macro after the loaded
                // text.
                textFileNameExpertSetting.SelectionStart = textFileNameExpertSetting.Text.Length;
            }
        }

        /// <summary>
        /// Autosave file MacroString Seperator.
        /// </summary>
        public string ExpertMarcoStringSeparator
        {
            get
            {
                // Returns the item text as it stands, so the "SPACE" entry is returned literally;
                // the insert buttons instead turn it into a space character.
                string seperator = (string)comboBoxComponentSeparator.SelectedItem;
                // Nothing selected falls back to an underscore.
                if (string.IsNullOrEmpty(seperator))
                {
                    seperator = "_";
                }
                return seperator;
            }
            set
            {
                try
                {
                    // A value not in the list leaves SelectedIndex at -1, so the underscore entry
                    // is chosen instead; for example "+" becomes "_".
                    comboBoxComponentSeparator.SelectedItem = value;
                    if (comboBoxComponentSeparator.SelectedIndex < 0)
                    {
                        comboBoxComponentSeparator.SelectedItem = "_";
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Autosave file contains GTIN.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIncludeGTIN
        {
            get { return checkAutosaveStructureGTIN.Checked; }
            set { checkAutosaveStructureGTIN.Checked = value; }
        }

        /// <summary>
        /// Autosave file contains SerialNumber.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIncludeSerialNumber
        {
            get { return checkAutosaveStructureSerialNumber.Checked; }
            set { checkAutosaveStructureSerialNumber.Checked = value; }
        }

        /// <summary>
        /// Autosave file contains Lotnumber.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIncludeLotnumber
        {
            get { return checkAutosaveStructureLotNumber.Checked; }
            set { checkAutosaveStructureLotNumber.Checked = value; }
        }

        /// <summary>
        /// create one directory for each new measure, whose name is Order number
        /// </summary>
        public bool CreateDirForEachMeasure
        {
            get { return checkCreateNewDirForNewMeasure.Checked; }
            set { checkCreateNewDirForNewMeasure.Checked = value; }
        }

        /// <summary>
        /// Autosave file contains code content.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutosaveFileIncludeContent
        {
            get { return checkUseCodeContent.Checked; }
            set { checkUseCodeContent.Checked = value; }
        }

        /// <summary>
        /// Whether the code-content portion used in the file name is counted from the right end.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CountContentFromRightToLeft
        {
            get { return checkFromRightToLeft.Checked; }
            set { checkFromRightToLeft.Checked = value; }
        }

        /// <summary>
        /// One-based start of the code content used in the file name, clamped by the control's
        /// Minimum of 1 and its default Maximum of 100.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ContentPosition
        {
            get 
            {
                return (int)numericPositionOfContent.Value;
            }
            set 
            {
                try
                {
                    // NumericUpDown throws for values outside its range, which the catch turns
                    // into a fallback.
                    numericPositionOfContent.Value = value;
                }
                catch
                {
                    // Any rejected value becomes the minimum, whether it was too low or too high:
                    // both 0 and 150 end up as 1.
                    numericPositionOfContent.Value = numericPositionOfContent.Minimum;
                }
            }
        }

        /// <summary>
        /// Number of code-content characters used in the file name, limited by the control to 1
        /// through 30.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ContentLength
        {
            get
            {
                return (int)numericLengthOfCodeContent.Value;
            }
            set
            {
                try
                {
                    numericLengthOfCodeContent.Value = value;
                }
                catch
                {
                    // Any rejected value becomes the maximum: both 0 and 50 end up as 30.
                    numericLengthOfCodeContent.Value = numericLengthOfCodeContent.Maximum;
                }
            }
        }

        /// <summary>
        /// Construktor
        /// </summary>
        public OptionsFileControl()
        {
            InitializeComponent();
        }


        private void OptionsFileControl_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The Tag keeps the full last-used path; reading the user configuration may throw,
                // which leaves an empty path.
                textActiveDataPath.Tag = Configuration.User.UserDocPath;
            }
            catch
            {
                textActiveDataPath.Tag = "";
            }
            // The read-only box shows only the display form, while buttonSetDefault_Click copies
            // the Tag into DataPath.
            textActiveDataPath.Text = VrfDataServerDllClient.getDisplayPathName((string)textActiveDataPath.Tag);
            
            // Fixes the time shown in the expert-mode preview for as long as the page stays open.
            _dt = DateTime.Now;

            // The translated label may end with a colon, which is removed before the text is used
            // on a button and a check box.
            string tmpName = Localizator.Translate("PasswordDialog.labelUserName", "User name");
            tmpName = tmpName.Replace(":","");
            buttonUserName.Text = tmpName;
            checkUserName.Text = tmpName;

            // The list is rebuilt on every Load so ports added or removed since the last showing
            // are reflected.
            comboBoxPortName.Items.Clear();
            try
            {
                string[] ports = System.IO.Ports.SerialPort.GetPortNames();
                System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
                for (int i = 0; i < ports.Length; i++)
                {
                    l.Add(ports[i]);
                }
                // Sorted by ordinal string order, so "COM10" sorts before "COM2".
                l.Sort();
                for (int i = 0; i < l.Count; i++)
                {
                    comboBoxPortName.Items.Add(l[i]);
                }
            }
            catch
            {
            }
            // Restores the port given through SerialPortName before Load; a name not among the
            // current ports leaves nothing selected.
            if (_serialPortName.Length > 0)
            {
                comboBoxPortName.SelectedItem = _serialPortName;
            }
            // Only when the host is more than 50 pixels taller than the scrolling panel: with a
            // host height of 700 and a panel height of 600, 600 < 650, so the panel becomes 695
            // high.
            if (panelOuter.Height < this.Height - 50)
            {
                this.SuspendLayout();

                panelOuter.SuspendLayout();
                panelInner.SuspendLayout();
                groupDataPath.SuspendLayout();

                panelOuter.Height = this.Height - 5;
                panelInner.SetBounds(0, 0, panelInner.Width, panelInner.Height);
                // Widens the group to the inner panel less its left offset and a 15-pixel margin,
                // then fits the expert panel inside it with 5 pixels to spare.
                groupDataPath.Width = panelInner.Width - groupDataPath.Left - 15;
                panelFileNameExpertSetting.Width = groupDataPath.Width - panelFileNameExpertSetting.Left - 5;

                groupDataPath.ResumeLayout(false);
                panelInner.ResumeLayout(false);
                panelOuter.ResumeLayout(false); 

                this.ResumeLayout(false);
            }

        }

        private void buttonBrowseDataPath_Click(object sender, System.EventArgs e)
        {
            // The starting folder is the current setting, taken from the Tag in strict mode for
            // the same reason as in DataPath, and falls back to the user document path when empty.
            string dataPath = textDataPath.Text.Trim();
            if (VrfDataServerDllClient.IsStrictMode)
            {
                dataPath = (string)textDataPath.Tag;
            }
            if (dataPath.Length == 0)
            {
                dataPath = Configuration.User.UserDocPath;
            }

            if (VrfDataServerDllClient.IsStrictMode)
            {
                // Strict mode uses the application's own folder dialog, limited to the data
                // server's root directory.
                FileDialogSelf filedlg = new FileDialogSelf(3);
                filedlg.RootDir = VrfDataServerDllClient.DataRootDirectory;
                filedlg.DefaultDir = VrfDataServerDllClient.DataDefaultDirectory;
                filedlg.CurrentDir = dataPath;

                DialogResult ret = filedlg.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // Assigning through DataPath updates both the stored Tag and the displayed
                    // name.
                    DataPath = filedlg.CurrentDir;
                }
            }
            else
            {
                string errorMsg = "";
                // When the folder cannot be accessed, the error is shown and browsing starts from
                // the desktop folder instead.
                bool access = BasicFunctions.CheckDataPathAccess(false, false, dataPath, ref errorMsg);
                if (access == false)
                {
                    FlexibleMessagingBox.Show(
                        errorMsg, 
                        Application.ProductName, 
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    dataPath = ConfigUser.UserDesktopFolder;
                }
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                dlg.SelectedPath = dataPath;
                DialogResult ret = dlg.ShowDialog();
                if (ret == DialogResult.OK)
                {
                    // A cancelled dialog leaves the setting untouched.
                    DataPath = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Confirm-on-save and immediate autosave exclude each other: checking one clears the
        /// other.
        /// </summary>
        private void checkConfirmToSave_CheckedChanged(object sender, System.EventArgs e)
        {
            if ( checkConfirmToSave.Checked && checkAutosaveData.Checked )
            {
                // Clearing the other box raises its handler, but the condition is then false, so
                // the two handlers do not loop.
                checkAutosaveData.Checked = false;
            }
        }

        private void checkAutosaveData_CheckedChanged(object sender, System.EventArgs e)
        {
            if ( checkConfirmToSave.Checked && checkAutosaveData.Checked )
            {
                checkConfirmToSave.Checked = false;
            }
        }

        private void checkAutosaveDataInText_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// checkChanged for checkAutoSaveToSerialPort
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkAutoSaveToSerialPort_CheckedChanged(object sender, EventArgs e)
        {
            // The port list and the checker-evaluation box are usable only while sending to the
            // serial port is on, and turning it off also clears that box.
            comboBoxPortName.Enabled = checkAutoSaveToSerialPort.Checked;
            if (!checkAutoSaveToSerialPort.Checked)
            {
                checkAutoDMCheckerEvaluation.Checked = false;
            }
            checkAutoDMCheckerEvaluation.Enabled = checkAutoSaveToSerialPort.Checked;
        }

        /// <summary>
        /// Makes the last used path (kept in textActiveDataPath.Tag) the default data path.
        /// </summary>
        private void buttonSetDefault_Click(object sender, System.EventArgs e)
        {
            DataPath = (string)textActiveDataPath.Tag;
        }

        private void checkUseCodeContent_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxCodeContentAsName.Enabled = checkUseCodeContent.Checked;
        }

        /// <summary>
        /// Inserts the clicked button's macro tag, preceded by the chosen separator, at the caret
        /// of the expert text box.
        /// </summary>
        private void buttonFileName_Click(object sender, EventArgs e)
        {
            // With no separator selected this is null, and concatenation with null adds nothing,
            // so only the tag is inserted.
            string seperator = (string)comboBoxComponentSeparator.SelectedItem;
            if (seperator == "SPACE")
            {
                seperator = " ";
            }

            string insertText = "";
            Button dateText = sender as Button;
            if (dateText != null)
            {
                // generated text
                string tmpInsertText = (string)dateText.Tag;
                // The data-structure tags carry an "xx" placeholder that must be filled with a
                // value the user types in a dialog.
                if (tmpInsertText.Contains("AI") || tmpInsertText.Contains("DI"))
                {
                    //Input AI DI
                    InputAIDIDialog aidialog = new InputAIDIDialog();
                    // The dialog starts with the last value entered for the same kind of tag,
                    // stored in the user configuration.
                    bool isAI = tmpInsertText.Contains("AI");
                    aidialog.IsAI = isAI;
                    if (isAI)
                    {
                        aidialog.InputValue = Configuration.User.LastInputAIInFileDialog;
                    }
                    else
                    {
                        aidialog.InputValue = Configuration.User.LastInputDIInFileDialog;
                    }
                    aidialog.StartPosition = FormStartPosition.CenterParent;
                    // Cancelling leaves insertText empty, so nothing is inserted but the caret and
                    // focus are still reset.
                    DialogResult dlgresult = aidialog.ShowDialog();
                    if (dlgresult == DialogResult.OK)
                    {
                        string inputValue = aidialog.InputValue;
                        // For example, tag "%#AIxx%" with input "10" and separator "_" inserts
                        // "_%#AI10%".
                        tmpInsertText = tmpInsertText.Replace("xx", inputValue);
                        insertText = seperator + tmpInsertText;
                        // remember the input value
                        if (isAI)
                        {
                            Configuration.User.LastInputAIInFileDialog = inputValue;
                        }
                        else
                        {
                            Configuration.User.LastInputDIInFileDialog = inputValue;
                        }
                    }
                }
                else
                {
                    // Fixed tags are inserted as they stand, such as "-%#D%" with the "-"
                    // separator.
                    insertText = seperator + tmpInsertText;
                }
            }
            // insert
            int cursorPosition = textFileNameExpertSetting.SelectionStart;
            // Replacing Text raises TextChanged, which refreshes the example file name.
            textFileNameExpertSetting.Text = textFileNameExpertSetting.Text.Insert(cursorPosition, insertText);
            // Moves the caret past the inserted text so the next button press appends after it.
            textFileNameExpertSetting.SelectionStart = cursorPosition + insertText.Length;
            textFileNameExpertSetting.Focus();
        }

        /// <summary>
        /// Builds the preview by replacing each macro in the expert text with a sample value.
        /// </summary>
        private void textFileNameExpertSetting_TextChanged(object sender, EventArgs e)
        {
            string inputStr = textFileNameExpertSetting.Text.Trim();
            // Invalid path characters are stripped first, so the preview omits them even though
            // isExpertSettingForFileNameValid rejects them.
            inputStr = VrfDataServerDllClient.RemoveInvalidPathChar(inputStr);

            // Parts are not zero-padded: a month of 3 and a day of 5 give "-3-5" at the end, and
            // 9:05:07 gives "9-5-7".
            string datestring = _dt.Year.ToString() + "-" + _dt.Month.ToString() + "-" + _dt.Day.ToString();
            string timestring = _dt.Hour.ToString() + "-" + _dt.Minute.ToString() + "-" + _dt.Second.ToString();
            string fileindex = "#118";
            string ordernumber = "OrderNumber...";
            string content = "CodeContent...";
            string usrname = "UserName...";
            string exampleStr = "Example: ";
            exampleStr = Localizator.Translate("OptionsDialog.tabOptions.tabpageLanguage.optionsLanguageControl.labelDateTimeExample", exampleStr);

            // The data-structure macros are handled before the fixed ones.
            inputStr = BasicFunctions.HandleAIInFileName(inputStr, true);
            inputStr = BasicFunctions.HandleDIInFileName(inputStr, true);
            inputStr = inputStr.Replace(SpecialSymbols.FileNameMarco_Date, datestring);
            inputStr = inputStr.Replace(SpecialSymbols.FileNameMarco_Time, timestring);
            inputStr = inputStr.Replace(SpecialSymbols.FileNameMarco_Index, fileindex);
            inputStr = inputStr.Replace(SpecialSymbols.FileNameMarco_OrderNumber, ordernumber);
            inputStr = inputStr.Replace(SpecialSymbols.FileNameMarco_UserName, usrname);
            inputStr = inputStr.Replace(SpecialSymbols.FileNameMarco_CodeContent, content);
            // Text is assigned only when it differs, which avoids needless updates of the
            // read-only box.
            if (textBoxFileNameExample.Text.CompareTo(exampleStr + inputStr) != 0)
            {
                textBoxFileNameExample.Text = exampleStr + inputStr;
            }
        }

        

        /// <summary>
        /// Both radio buttons raise CheckedChanged on a switch, and each handler sets both panels,
        /// so the panel state follows whichever handler runs last.
        /// </summary>
        private void radioFileNameSimpleSetting_CheckedChanged(object sender, EventArgs e)
        {
            panelSimpleFileNameSetting.Visible = radioFileNameSimpleSetting.Checked;
            panelFileNameExpertSetting.Visible = radioFileNameExpert.Checked;
        }

        private void radioFileNameExpert_CheckedChanged(object sender, EventArgs e)
        {
            panelSimpleFileNameSetting.Visible = radioFileNameSimpleSetting.Checked;
            panelFileNameExpertSetting.Visible = radioFileNameExpert.Checked;
            // On entering expert mode the preview is rebuilt and the caret is moved to the end of
            // the macro text.
            if (radioFileNameExpert.Checked)
            {
                // Called directly with null arguments; the handler uses neither of them.
                textFileNameExpertSetting_TextChanged(this, null);
                textFileNameExpertSetting.SelectionStart = textFileNameExpertSetting.Text.Length;

            }
        }

        /// <summary>
        /// Same insertion as buttonFileName_Click, without the dialog branch.
        /// </summary>
        private void buttonUserName_Click(object sender, EventArgs e)
        {
            string seperator = (string)comboBoxComponentSeparator.SelectedItem;
            if (seperator == "SPACE")
            {
                seperator = " ";
            }

            string insertText = "";
            Button dateText = sender as Button;
            if (dateText != null)
            {
                // generated text
                string tmpInsertText = (string)dateText.Tag;
                insertText = seperator + tmpInsertText;
            }
            // insert
            int cursorPosition = textFileNameExpertSetting.SelectionStart;
            textFileNameExpertSetting.Text = textFileNameExpertSetting.Text.Insert(cursorPosition, insertText);
            textFileNameExpertSetting.SelectionStart = cursorPosition + insertText.Length;
            textFileNameExpertSetting.Focus();
        }


        /// <summary>
        /// Lets a caller move focus to the default path box, for example after rejecting the path.
        /// </summary>
        public void setDataPathControlFocus()
        {
            textDataPath.Focus();
        }
        /// <summary>
        /// check validity of settings for file name
        /// </summary>
        public void isExpertSettingForFileNameValid(ref string errorStr, ref string warningStr)
        {
            // check port
            checkAutoSaveToSerialPort.ForeColor = System.Drawing.Color.Black;
            // The serial port is checked first and regardless of the file-name mode; the label
            // colour is reset to black beforehand so an earlier red mark does not remain.
            if (checkAutoSaveToSerialPort.Checked)
            {
                string portName = "";
                try
                {
                    // Resolves the port the same way as the SerialPortName getter.
                    if (comboBoxPortName.Items.Count > 0)
                    {
                        portName = comboBoxPortName.SelectedItem.ToString();
                    }
                    else
                    {
                        portName = _serialPortName;
                    }
                }
                catch
                {
                }
                // A missing port marks the check box in red and stops the method, so no file-name
                // check runs.
                if (string.IsNullOrEmpty(portName))
                {
                    checkAutoSaveToSerialPort.ForeColor = System.Drawing.Color.Red;
                    errorStr = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SerialPortEmpty",
                        "No serial port has been selected. Please select one Serial port.", "");
                    return;
                }
            }

            // check file name
            if (!radioFileNameExpert.Checked)
            {
                // Simple mode needs no further checks; errorStr and warningStr keep whatever the
                // caller passed in.
                return;
            }
            // The same underscore fallback as in ExpertMarcoStringSeparator, though "SPACE" is
            // passed on here as the literal item text.
            string seperator = (string)comboBoxComponentSeparator.SelectedItem;
            if (string.IsNullOrEmpty(seperator))
            {
                seperator = "_";
            }
            // Checks run in order (empty, invalid characters, normalization), and the first error
            // returns at once.
            string inputStr = textFileNameExpertSetting.Text.Trim();

            // check input
            if (inputStr.Length == 0)
            {
                errorStr = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty",
                        "Invalid input. No input in the field.", "");
                // Writing back the trimmed text and focusing the box lets the user correct it
                // directly.
                textFileNameExpertSetting.Text = inputStr;
                textFileNameExpertSetting.Focus();
                return;
            }

            // check invalid character
            if (VrfDataServerDllClient.hasInvalidCharInPath(inputStr))
            {
                errorStr = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.TransWin32.ErrorMsg.InvalidInput_InvalidCharsInPath",
                        "Invalid input. Invalid characters for file or directory have been input.", "");
                textFileNameExpertSetting.Text = inputStr;
                textFileNameExpertSetting.Focus();
                return;
            }

            // normalize input
            string outputStr = BasicFunctions.NormalizeMarcoFileName(inputStr, seperator);
            // Normalization does not fail the check; it only produces a warning, and the box is
            // rewritten with the normalized form.
            if (outputStr.CompareTo(inputStr) != 0)
            {
                warningStr = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InputChangedTo",
                        "The input has been changed from \"{0}\" to \"{1}\"", "");
                // If the translated template does not format, the exception is swallowed and the
                // warning keeps the unformatted text.
                try { warningStr = string.Format(warningStr, inputStr, outputStr); }
                catch { }
                // This raises TextChanged, so the preview follows the normalized string.
                textFileNameExpertSetting.Text = outputStr;
                textFileNameExpertSetting.Focus();
            }

        }
    }
}
