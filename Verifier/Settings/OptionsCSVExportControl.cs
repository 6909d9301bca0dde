/*
 * Lets the user choose the CSV export settings; a caller fills the page through the setters and
 * reads the result through the getters, which turn control states into values such as a
 * comma-joined column list or an enum. The settings that have only getters (header row, row mode,
 * manual columns, file name macro, date format, write error action) are loaded by the constructor
 * from the user's CSVEXPORT node instead. UpdateEnabled decides which fields can be edited; the
 * check box and radio events, several setters and the constructor call it, so disabled fields
 * follow the current choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Settings
{
    /// <summary>
    /// The CSV export page: which columns a CSV file holds (the default ones, the ones listed
    /// here, or the ones of a configuration file), its format, the automatic export after each
    /// measurement and the saving of the images.
    /// </summary>
    public class OptionsCSVExportControl : OptionsControl
    {
        private System.Windows.Forms.GroupBox groupColumns;
        private System.Windows.Forms.RadioButton radioColumnsDefault;
        private System.Windows.Forms.RadioButton radioColumnsManually;
        private System.Windows.Forms.TextBox textColumns;
        private System.Windows.Forms.RadioButton radioColumnsFromFile;
        private System.Windows.Forms.TextBox textConfigFile;
        private System.Windows.Forms.Button buttonBrowseConfigFile;
        private System.Windows.Forms.Button buttonDeleteConfigFile;
        private System.Windows.Forms.Label labelSeparator;
        private System.Windows.Forms.ComboBox comboSeparator;
        private System.Windows.Forms.CheckBox checkWithHeader;
        private System.Windows.Forms.CheckBox checkOneRowOneMeasurement;
        private System.Windows.Forms.CheckBox checkNotDecodeExport;
        private System.Windows.Forms.GroupBox groupAutomatic;
        private System.Windows.Forms.CheckBox checkAutomaticExport;
        private System.Windows.Forms.CheckBox checkOnDocumentExchange;
        private System.Windows.Forms.RadioButton radioUserFile;
        private System.Windows.Forms.TextBox textUserFile;
        private System.Windows.Forms.RadioButton radioSymbologyFile;
        private System.Windows.Forms.Label labelUserDir;
        private System.Windows.Forms.TextBox textUserDir;
        private System.Windows.Forms.Button buttonBrowseUserDir;
        private System.Windows.Forms.Label labelFileNameMarco;
        private System.Windows.Forms.TextBox textFileNameMarco;
        private System.Windows.Forms.Label labelDateTimeFormat;
        private System.Windows.Forms.TextBox textDateTimeFormat;
        private System.Windows.Forms.Label labelWriteFileErrorAction;
        private System.Windows.Forms.ComboBox comboWriteFileErrorAction;
        private System.Windows.Forms.GroupBox groupSaveImages;
        private System.Windows.Forms.CheckBox checkSaveImages;
        private System.Windows.Forms.Label labelImageDir;
        private System.Windows.Forms.TextBox textImageDir;
        private System.Windows.Forms.Button buttonBrowseImageDir;
        /// <summary>
        /// Starts empty; in this class it serves only as the start folder of the browse dialog for
        /// a configuration file.
        /// </summary>
        private string _tw32Path = "";

        /// <summary>
        /// Folder of the column configuration files, where browsing for one starts.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TW32Path
        {
            get { return _tw32Path; }
            set { _tw32Path = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CSVExportConfigureFilePath
        {
            get { return textConfigFile.Text.Trim(); }
            set { textConfigFile.Text = value; }
        }

        /// <summary>
        /// Where the columns come from. A value that names no mode counts as Default.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CSVExportConfigModes CSVExportConfigureMode
        {
            get
            {
                if (radioColumnsManually.Checked)
                    return CSVExportConfigModes.Manually;
                if (radioColumnsFromFile.Checked)
                    return CSVExportConfigModes.ReadFormFile;
                return CSVExportConfigModes.Default;
            }
            set
            {
                // Checking one radio button unchecks its siblings in groupColumns, and the third
                // line checks Default when the value is neither of the other two modes, so exactly
                // one button ends up checked.
                radioColumnsManually.Checked = (value == CSVExportConfigModes.Manually);
                radioColumnsFromFile.Checked = (value == CSVExportConfigModes.ReadFormFile);
                radioColumnsDefault.Checked = !radioColumnsManually.Checked && !radioColumnsFromFile.Checked;
                // Called directly too, because CheckedChanged, which also calls UpdateEnabled,
                // does not fire when the value leaves the buttons as they were.
                UpdateEnabled();
            }
        }

        /// <summary>
        /// The columns as CSVEXPORT/COLUMNS/DEFINE keeps them: names separated by commas. Empty
        /// for the default columns, which means every column.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ColumnsDefine
        {
            get
            {
                // Example: "Grade\r\n Symbology ,\r\nData" in the box gives
                // "Grade,Symbology,Data"; blank lines and stray commas vanish.
                if (radioColumnsManually.Checked)
                    return JoinColumns(textColumns.Text);
                if (radioColumnsFromFile.Checked)
                {
                    try
                    {
                        // The whole file is read as one text and split the same way as the manual
                        // list, so the file may hold names separated by commas, by lines or by
                        // both.
                        return JoinColumns(File.ReadAllText(CSVExportConfigureFilePath));
                    }
                    catch
                    {
                    }
                }
                // Reached in Default mode and also when the file cannot be read, so an empty
                // result does not tell these apart; FileSettingStatus does.
                return "";
            }
        }

        /// <summary>
        /// Whether the configuration file can be used. Only the file mode needs one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CSVExportFileSettingStatus FileSettingStatus
        {
            get
            {
                // In the other modes the path box is ignored, even when it holds a path.
                if (!radioColumnsFromFile.Checked)
                    return CSVExportFileSettingStatus.OK;
                if (CSVExportConfigureFilePath.Length == 0)
                    return CSVExportFileSettingStatus.NoSelection;
                // Covers a file that cannot be read as well as one that holds no column names, for
                // example only commas and blank lines; the file is read again on each call.
                if (ColumnsDefine.Length == 0)
                    return CSVExportFileSettingStatus.Error;
                return CSVExportFileSettingStatus.OK;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CSVSeparator
        {
            // The box is editable, so any typed text is returned as it stands; the third item is
            // the two characters backslash and t, not a tab character.
            get { return comboSeparator.Text; }
            set { comboSeparator.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsWithHeader
        {
            get { return checkWithHeader.Checked; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CSVExportModes CSVExportMode
        {
            // Only two modes come out of the check box; the constructor maps a stored EXPORTMODE
            // onto it.
            get { return checkOneRowOneMeasurement.Checked ? CSVExportModes.OneRowOneMeasurement : CSVExportModes.Default; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NotDecodeExport
        {
            get { return checkNotDecodeExport.Checked; }
            set { checkNotDecodeExport.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutomaticCSVExport
        {
            get { return checkAutomaticExport.Checked; }
            set
            {
                checkAutomaticExport.Checked = value;
                UpdateEnabled();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutomaticCSVExportOnDocumentExchange
        {
            get { return checkOnDocumentExchange.Checked; }
            set { checkOnDocumentExchange.Checked = value; }
        }

        /// <summary>
        /// One file of the user's; the other choice is one file for each symbology.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutomaticCSVExportUserFile
        {
            get { return radioUserFile.Checked; }
            set
            {
                radioUserFile.Checked = value;
                // Both buttons are set, because setting one to false alone would leave neither
                // checked.
                radioSymbologyFile.Checked = !value;
                UpdateEnabled();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutomaticCSVExportSymbologyFile
        {
            get { return radioSymbologyFile.Checked; }
            set
            {
                radioSymbologyFile.Checked = value;
                // Mirrors EnableAutomaticCSVExportUserFile, so one of the two setters is enough.
                radioUserFile.Checked = !value;
                UpdateEnabled();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutomaticCSVExportUserFile
        {
            get { return textUserFile.Text; }
            set { textUserFile.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutomaticCSVExportUserDir
        {
            get { return textUserDir.Text; }
            set { textUserDir.Text = value; }
        }

        /// <summary>
        /// File name of the symbology files, with macros such as %#CT% for the symbology.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutoFileNameMarco
        {
            get { return textFileNameMarco.Text.Trim(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutoFileNameDateTimeFormat
        {
            get { return textDateTimeFormat.Text.Trim(); }
        }

        /// <summary>
        /// The items of the combo box follow the values of CSVExportWriteFileErrorActions.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CSVExportWriteFileErrorActions CSVExportWriteFileErrorAction
        {
            // No selection (-1) becomes 0, the value of the first item; the constructor can cause
            // this when WRITEFILEERRORACTIONS holds -1.
            get { return (CSVExportWriteFileErrorActions)Math.Max(0, comboWriteFileErrorAction.SelectedIndex); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutomaticSaveImages
        {
            get { return checkSaveImages.Checked; }
            set
            {
                checkSaveImages.Checked = value;
                UpdateEnabled();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DirectoryForImages
        {
            get { return textImageDir.Text; }
            set { textImageDir.Text = value; }
        }

        /// <summary>
        /// Only a user with this right may delete a configuration file.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRightsToDeleteFile
        {
            // The right lives in the button's Enabled state; UpdateEnabled never touches this
            // button, so mode changes leave it as set here.
            get { return buttonDeleteConfigFile.Enabled; }
            set { buttonDeleteConfigFile.Enabled = value; }
        }

        /// <summary>
        /// Reads the settings that the dialog does not hand over from the user's CSVEXPORT node;
        /// each missing value keeps its default.
        /// </summary>
        public OptionsCSVExportControl()
        {
            InitializeComponent();

            comboWriteFileErrorAction.Items.Add(Localizator.Translate("OptionsCSVExportControl.WriteFileErrorAction.ShowError", "Show an error"));
            comboWriteFileErrorAction.Items.Add(Localizator.Translate("OptionsCSVExportControl.WriteFileErrorAction.TryThreeTimesThenError", "Try three times, then show an error"));
            comboWriteFileErrorAction.Items.Add(Localizator.Translate("OptionsCSVExportControl.WriteFileErrorAction.WriteToFileWithNumberPostfix", "Write to a file with a number"));
            // Must follow the three Add calls: with no items, any index but -1 throws.
            comboWriteFileErrorAction.SelectedIndex = (int)CSVExportWriteFileErrorActions.ShowError;
            // Defaults that the configuration reads below overwrite when their attributes are
            // present.
            textFileNameMarco.Text = SpecialSymbols.FileNameMarco_CodeType;
            textDateTimeFormat.Text = "yyyy-MM-dd";

            // Each read sits in its own try, so a failure on one attribute does not stop the reads
            // after it.
            try
            {
                // Any stored number other than OneRowOneMeasurement leaves the box unchecked; a
                // value that is not a number keeps it as it was.
                checkOneRowOneMeasurement.Checked = (CSVExportModes)int.Parse(Configuration.User.Xml["CSVEXPORT"].Attributes["EXPORTMODE"].Value) == CSVExportModes.OneRowOneMeasurement;
            }
            catch
            {
            }
            try
            {
                // Boolean.Parse takes "true" or "False" in any case; "1" throws, and the box stays
                // checked as the designer set it.
                checkWithHeader.Checked = Boolean.Parse(Configuration.User.Xml["CSVEXPORT"].Attributes["WITHHEADER"].Value);
            }
            catch
            {
            }
            try
            {
                // The stored comma list is shown one name a line: "A, B,C" becomes the three lines
                // A, B and C, which ColumnsDefine joins back to "A,B,C".
                textColumns.Text = string.Join(Environment.NewLine, SplitColumns(Configuration.User.Xml["CSVEXPORT"]["COLUMNS"].Attributes["DEFINE"].Value).ToArray());
            }
            catch
            {
            }
            try
            {
                textFileNameMarco.Text = Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["FILENAMEMARCO"].Value;
            }
            catch
            {
            }
            try
            {
                textDateTimeFormat.Text = Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["DATETIMEFORMATINFILENAME"].Value;
            }
            catch
            {
            }
            try
            {
                // A number outside 0 to 2 makes SelectedIndex throw and keeps ShowError; -1 clears
                // the selection, which the getter reads as 0.
                comboWriteFileErrorAction.SelectedIndex = int.Parse(Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["WRITEFILEERRORACTIONS"].Value);
            }
            catch
            {
            }
            // Needed because the reads above may set a check box to the state it already has,
            // which fires no CheckedChanged.
            UpdateEnabled();
        }

        /// <summary>
        /// Column names are separated by commas or line breaks; blanks around them are dropped.
        /// </summary>
        private static List<string> SplitColumns(string columns)
        {
            List<string> list = new List<string>();
            // Commas, CR and LF all separate, so Windows, Unix and comma-only lists split alike;
            // an empty input gives an empty list.
            foreach (string column in columns.Split(new char[] { ',', '\r', '\n' }))
            {
                if (column.Trim().Length > 0)
                    list.Add(column.Trim());
            }
            return list;
        }

        private static string JoinColumns(string columns)
        {
            // Joined with a bare comma and no spaces; an input with no names gives "".
            return string.Join(",", SplitColumns(columns).ToArray());
        }

        /// <summary>
        /// Lets the owner of the page put the cursor into the directory box.
        /// </summary>
        public void setAutoCSVUserDirTextControlFocus()
        {
            textUserDir.Focus();
        }

        public void setImageDirTextControlFocus()
        {
            textImageDir.Focus();
        }

        private void UpdateEnabled()
        {
            textColumns.Enabled = radioColumnsManually.Checked;
            textConfigFile.Enabled = radioColumnsFromFile.Checked;
            buttonBrowseConfigFile.Enabled = radioColumnsFromFile.Checked;
            // Every control of the automatic group but its own check box follows that check box,
            // so turning automatic export off greys out all of its options.
            foreach (Control control in groupAutomatic.Controls)
            {
                if (control != checkAutomaticExport)
                    control.Enabled = checkAutomaticExport.Checked;
            }
            // Must follow the loop, which has just enabled textUserFile with the rest; the file
            // name is editable only in user file mode, while the directory stays editable in both
            // modes.
            textUserFile.Enabled = checkAutomaticExport.Checked && radioUserFile.Checked;
            // Image settings depend only on their own check box, not on automatic export.
            textImageDir.Enabled = checkSaveImages.Checked;
            buttonBrowseImageDir.Enabled = checkSaveImages.Checked;
        }

        /// <summary>
        /// Wired to the three column radios, the two check boxes and radioUserFile;
        /// radioSymbologyFile needs no handler, as checking it unchecks radioUserFile, which fires.
        /// </summary>
        private void setting_Changed(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void buttonBrowseConfigFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // An empty path lets the dialog choose its own start folder.
                dlg.InitialDirectory = _tw32Path;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Cancel keeps the previous path; OK puts in the full path of the chosen file.
                    CSVExportConfigureFilePath = dlg.FileName;
                }
            }
        }

        private void buttonDeleteConfigFile_Click(object sender, EventArgs e)
        {
            // Nothing to delete and no question asked when the box is empty; the path is used in
            // any column mode, not only the file mode.
            if (CSVExportConfigureFilePath.Length == 0)
                return;
            string msg = Localizator.Translate("OptionsCSVExportControl.DeleteConfigFile", "Delete the configuration file?") + "\n" + CSVExportConfigureFilePath;
            // Any answer but Yes deletes nothing.
            if (FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                File.Delete(CSVExportConfigureFilePath);
                // Cleared only after File.Delete returns, so a failed delete keeps the path in the
                // box next to the error.
                CSVExportConfigureFilePath = "";
            }
            catch (Exception ex)
            {
                FlexibleMessagingBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonBrowseUserDir_Click(object sender, EventArgs e)
        {
            // The current directory is passed to BrowseFolder, and its return value replaces the
            // text.
            AutomaticCSVExportUserDir = BrowseFolder(AutomaticCSVExportUserDir);
        }

        private void buttonBrowseImageDir_Click(object sender, EventArgs e)
        {
            DirectoryForImages = BrowseFolder(DirectoryForImages);
        }

        private void InitializeComponent()
        {
            this.groupColumns = new System.Windows.Forms.GroupBox();
            this.radioColumnsDefault = new System.Windows.Forms.RadioButton();
            this.radioColumnsManually = new System.Windows.Forms.RadioButton();
            this.textColumns = new System.Windows.Forms.TextBox();
            this.radioColumnsFromFile = new System.Windows.Forms.RadioButton();
            this.textConfigFile = new System.Windows.Forms.TextBox();
            this.buttonBrowseConfigFile = new System.Windows.Forms.Button();
            this.buttonDeleteConfigFile = new System.Windows.Forms.Button();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.comboSeparator = new System.Windows.Forms.ComboBox();
            this.checkWithHeader = new System.Windows.Forms.CheckBox();
            this.checkOneRowOneMeasurement = new System.Windows.Forms.CheckBox();
            this.checkNotDecodeExport = new System.Windows.Forms.CheckBox();
            this.groupAutomatic = new System.Windows.Forms.GroupBox();
            this.checkAutomaticExport = new System.Windows.Forms.CheckBox();
            this.checkOnDocumentExchange = new System.Windows.Forms.CheckBox();
            this.radioUserFile = new System.Windows.Forms.RadioButton();
            this.textUserFile = new System.Windows.Forms.TextBox();
            this.radioSymbologyFile = new System.Windows.Forms.RadioButton();
            this.labelUserDir = new System.Windows.Forms.Label();
            this.textUserDir = new System.Windows.Forms.TextBox();
            this.buttonBrowseUserDir = new System.Windows.Forms.Button();
            this.labelFileNameMarco = new System.Windows.Forms.Label();
            this.textFileNameMarco = new System.Windows.Forms.TextBox();
            this.labelDateTimeFormat = new System.Windows.Forms.Label();
            this.textDateTimeFormat = new System.Windows.Forms.TextBox();
            this.labelWriteFileErrorAction = new System.Windows.Forms.Label();
            this.comboWriteFileErrorAction = new System.Windows.Forms.ComboBox();
            this.groupSaveImages = new System.Windows.Forms.GroupBox();
            this.checkSaveImages = new System.Windows.Forms.CheckBox();
            this.labelImageDir = new System.Windows.Forms.Label();
            this.textImageDir = new System.Windows.Forms.TextBox();
            this.buttonBrowseImageDir = new System.Windows.Forms.Button();
            this.groupColumns.SuspendLayout();
            this.groupAutomatic.SuspendLayout();
            this.groupSaveImages.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioColumnsDefault
            // 
            this.radioColumnsDefault.Location = new System.Drawing.Point(12, 20);
            this.radioColumnsDefault.Name = "radioColumnsDefault";
            this.radioColumnsDefault.Size = new System.Drawing.Size(300, 20);
            this.radioColumnsDefault.TabIndex = 0;
            this.radioColumnsDefault.Text = "Default columns";
            this.radioColumnsDefault.Checked = true;
            this.radioColumnsDefault.UseVisualStyleBackColor = true;
            // 
            // radioColumnsManually
            // 
            this.radioColumnsManually.Location = new System.Drawing.Point(12, 44);
            this.radioColumnsManually.Name = "radioColumnsManually";
            this.radioColumnsManually.Size = new System.Drawing.Size(300, 20);
            this.radioColumnsManually.TabIndex = 1;
            this.radioColumnsManually.Text = "These columns, one a line:";
            this.radioColumnsManually.UseVisualStyleBackColor = true;
            // 
            // textColumns
            // 
            this.textColumns.Location = new System.Drawing.Point(30, 68);
            this.textColumns.Name = "textColumns";
            this.textColumns.Size = new System.Drawing.Size(300, 20);
            this.textColumns.TabIndex = 2;
            this.textColumns.Multiline = true;
            this.textColumns.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textColumns.Size = new System.Drawing.Size(300, 70);
            // 
            // radioColumnsFromFile
            // 
            this.radioColumnsFromFile.Location = new System.Drawing.Point(12, 144);
            this.radioColumnsFromFile.Name = "radioColumnsFromFile";
            this.radioColumnsFromFile.Size = new System.Drawing.Size(300, 20);
            this.radioColumnsFromFile.TabIndex = 3;
            this.radioColumnsFromFile.Text = "Columns from the configuration file:";
            this.radioColumnsFromFile.UseVisualStyleBackColor = true;
            // 
            // textConfigFile
            // 
            this.textConfigFile.Location = new System.Drawing.Point(30, 168);
            this.textConfigFile.Name = "textConfigFile";
            this.textConfigFile.Size = new System.Drawing.Size(480, 20);
            this.textConfigFile.TabIndex = 4;
            // 
            // buttonBrowseConfigFile
            // 
            this.buttonBrowseConfigFile.Location = new System.Drawing.Point(516, 166);
            this.buttonBrowseConfigFile.Name = "buttonBrowseConfigFile";
            this.buttonBrowseConfigFile.Size = new System.Drawing.Size(40, 24);
            this.buttonBrowseConfigFile.TabIndex = 5;
            this.buttonBrowseConfigFile.Text = "...";
            this.buttonBrowseConfigFile.UseVisualStyleBackColor = true;
            this.buttonBrowseConfigFile.Click += new System.EventHandler(this.buttonBrowseConfigFile_Click);
            // 
            // buttonDeleteConfigFile
            // 
            this.buttonDeleteConfigFile.Location = new System.Drawing.Point(562, 166);
            this.buttonDeleteConfigFile.Name = "buttonDeleteConfigFile";
            this.buttonDeleteConfigFile.Size = new System.Drawing.Size(100, 24);
            this.buttonDeleteConfigFile.TabIndex = 6;
            this.buttonDeleteConfigFile.Text = "Delete";
            this.buttonDeleteConfigFile.UseVisualStyleBackColor = true;
            this.buttonDeleteConfigFile.Click += new System.EventHandler(this.buttonDeleteConfigFile_Click);
            this.buttonDeleteConfigFile.Enabled = false;
            this.radioColumnsDefault.CheckedChanged += new System.EventHandler(this.setting_Changed);
            this.radioColumnsManually.CheckedChanged += new System.EventHandler(this.setting_Changed);
            this.radioColumnsFromFile.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelSeparator
            // 
            this.labelSeparator.Location = new System.Drawing.Point(350, 22);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(100, 16);
            this.labelSeparator.TabIndex = 7;
            this.labelSeparator.Text = "Separator:";
            // 
            // comboSeparator
            // 
            this.comboSeparator.Items.AddRange(new object[] {
            ";",
            ",",
            "\\t"});
            this.comboSeparator.Location = new System.Drawing.Point(456, 19);
            this.comboSeparator.Name = "comboSeparator";
            this.comboSeparator.Size = new System.Drawing.Size(80, 21);
            this.comboSeparator.TabIndex = 8;
            this.comboSeparator.Text = ";";
            // 
            // checkWithHeader
            // 
            this.checkWithHeader.Location = new System.Drawing.Point(350, 46);
            this.checkWithHeader.Name = "checkWithHeader";
            this.checkWithHeader.Size = new System.Drawing.Size(330, 20);
            this.checkWithHeader.TabIndex = 9;
            this.checkWithHeader.Text = "With header row";
            this.checkWithHeader.Checked = true;
            this.checkWithHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkWithHeader.UseVisualStyleBackColor = true;
            // 
            // checkOneRowOneMeasurement
            // 
            this.checkOneRowOneMeasurement.Location = new System.Drawing.Point(350, 70);
            this.checkOneRowOneMeasurement.Name = "checkOneRowOneMeasurement";
            this.checkOneRowOneMeasurement.Size = new System.Drawing.Size(330, 20);
            this.checkOneRowOneMeasurement.TabIndex = 10;
            this.checkOneRowOneMeasurement.Text = "One row for each measurement";
            this.checkOneRowOneMeasurement.UseVisualStyleBackColor = true;
            // 
            // checkNotDecodeExport
            // 
            this.checkNotDecodeExport.Location = new System.Drawing.Point(350, 94);
            this.checkNotDecodeExport.Name = "checkNotDecodeExport";
            this.checkNotDecodeExport.Size = new System.Drawing.Size(330, 20);
            this.checkNotDecodeExport.TabIndex = 11;
            this.checkNotDecodeExport.Text = "Export measurements that were not decoded";
            this.checkNotDecodeExport.Checked = true;
            this.checkNotDecodeExport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNotDecodeExport.UseVisualStyleBackColor = true;
            // 
            // groupColumns
            // 
            this.groupColumns.Controls.Add(this.radioColumnsDefault);
            this.groupColumns.Controls.Add(this.radioColumnsManually);
            this.groupColumns.Controls.Add(this.textColumns);
            this.groupColumns.Controls.Add(this.radioColumnsFromFile);
            this.groupColumns.Controls.Add(this.textConfigFile);
            this.groupColumns.Controls.Add(this.buttonBrowseConfigFile);
            this.groupColumns.Controls.Add(this.buttonDeleteConfigFile);
            this.groupColumns.Controls.Add(this.labelSeparator);
            this.groupColumns.Controls.Add(this.comboSeparator);
            this.groupColumns.Controls.Add(this.checkWithHeader);
            this.groupColumns.Controls.Add(this.checkOneRowOneMeasurement);
            this.groupColumns.Controls.Add(this.checkNotDecodeExport);
            this.groupColumns.Location = new System.Drawing.Point(12, 12);
            this.groupColumns.Name = "groupColumns";
            this.groupColumns.Size = new System.Drawing.Size(708, 200);
            this.groupColumns.TabIndex = 0;
            this.groupColumns.TabStop = false;
            this.groupColumns.Text = "Columns";
            // 
            // checkAutomaticExport
            // 
            this.checkAutomaticExport.Location = new System.Drawing.Point(12, 20);
            this.checkAutomaticExport.Name = "checkAutomaticExport";
            this.checkAutomaticExport.Size = new System.Drawing.Size(400, 20);
            this.checkAutomaticExport.TabIndex = 0;
            this.checkAutomaticExport.Text = "Export automatically after each measurement";
            this.checkAutomaticExport.UseVisualStyleBackColor = true;
            this.checkAutomaticExport.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkOnDocumentExchange
            // 
            this.checkOnDocumentExchange.Location = new System.Drawing.Point(30, 44);
            this.checkOnDocumentExchange.Name = "checkOnDocumentExchange";
            this.checkOnDocumentExchange.Size = new System.Drawing.Size(400, 20);
            this.checkOnDocumentExchange.TabIndex = 1;
            this.checkOnDocumentExchange.Text = "Export also when the document is exchanged";
            this.checkOnDocumentExchange.Checked = true;
            this.checkOnDocumentExchange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkOnDocumentExchange.UseVisualStyleBackColor = true;
            // 
            // radioUserFile
            // 
            this.radioUserFile.Location = new System.Drawing.Point(30, 68);
            this.radioUserFile.Name = "radioUserFile";
            this.radioUserFile.Size = new System.Drawing.Size(170, 20);
            this.radioUserFile.TabIndex = 2;
            this.radioUserFile.Text = "Into the file:";
            this.radioUserFile.Checked = true;
            this.radioUserFile.UseVisualStyleBackColor = true;
            this.radioUserFile.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // textUserFile
            // 
            this.textUserFile.Location = new System.Drawing.Point(206, 67);
            this.textUserFile.Name = "textUserFile";
            this.textUserFile.Size = new System.Drawing.Size(300, 20);
            this.textUserFile.TabIndex = 3;
            // 
            // radioSymbologyFile
            // 
            this.radioSymbologyFile.Location = new System.Drawing.Point(30, 92);
            this.radioSymbologyFile.Name = "radioSymbologyFile";
            this.radioSymbologyFile.Size = new System.Drawing.Size(400, 20);
            this.radioSymbologyFile.TabIndex = 4;
            this.radioSymbologyFile.Text = "Into one file for each symbology";
            this.radioSymbologyFile.UseVisualStyleBackColor = true;
            // 
            // labelUserDir
            // 
            this.labelUserDir.Location = new System.Drawing.Point(30, 120);
            this.labelUserDir.Name = "labelUserDir";
            this.labelUserDir.Size = new System.Drawing.Size(170, 16);
            this.labelUserDir.TabIndex = 5;
            this.labelUserDir.Text = "Directory:";
            // 
            // textUserDir
            // 
            this.textUserDir.Location = new System.Drawing.Point(206, 117);
            this.textUserDir.Name = "textUserDir";
            this.textUserDir.Size = new System.Drawing.Size(450, 20);
            this.textUserDir.TabIndex = 6;
            // 
            // buttonBrowseUserDir
            // 
            this.buttonBrowseUserDir.Location = new System.Drawing.Point(662, 115);
            this.buttonBrowseUserDir.Name = "buttonBrowseUserDir";
            this.buttonBrowseUserDir.Size = new System.Drawing.Size(40, 24);
            this.buttonBrowseUserDir.TabIndex = 7;
            this.buttonBrowseUserDir.Text = "...";
            this.buttonBrowseUserDir.UseVisualStyleBackColor = true;
            this.buttonBrowseUserDir.Click += new System.EventHandler(this.buttonBrowseUserDir_Click);
            // 
            // labelFileNameMarco
            // 
            this.labelFileNameMarco.Location = new System.Drawing.Point(30, 146);
            this.labelFileNameMarco.Name = "labelFileNameMarco";
            this.labelFileNameMarco.Size = new System.Drawing.Size(170, 16);
            this.labelFileNameMarco.TabIndex = 8;
            this.labelFileNameMarco.Text = "File name:";
            // 
            // textFileNameMarco
            // 
            this.textFileNameMarco.Location = new System.Drawing.Point(206, 143);
            this.textFileNameMarco.Name = "textFileNameMarco";
            this.textFileNameMarco.Size = new System.Drawing.Size(300, 20);
            this.textFileNameMarco.TabIndex = 9;
            // 
            // labelDateTimeFormat
            // 
            this.labelDateTimeFormat.Location = new System.Drawing.Point(30, 172);
            this.labelDateTimeFormat.Name = "labelDateTimeFormat";
            this.labelDateTimeFormat.Size = new System.Drawing.Size(170, 16);
            this.labelDateTimeFormat.TabIndex = 10;
            this.labelDateTimeFormat.Text = "Date format in the file name:";
            // 
            // textDateTimeFormat
            // 
            this.textDateTimeFormat.Location = new System.Drawing.Point(206, 169);
            this.textDateTimeFormat.Name = "textDateTimeFormat";
            this.textDateTimeFormat.Size = new System.Drawing.Size(300, 20);
            this.textDateTimeFormat.TabIndex = 11;
            // 
            // labelWriteFileErrorAction
            // 
            this.labelWriteFileErrorAction.Location = new System.Drawing.Point(30, 198);
            this.labelWriteFileErrorAction.Name = "labelWriteFileErrorAction";
            this.labelWriteFileErrorAction.Size = new System.Drawing.Size(170, 16);
            this.labelWriteFileErrorAction.TabIndex = 12;
            this.labelWriteFileErrorAction.Text = "If the file cannot be written:";
            // 
            // comboWriteFileErrorAction
            // 
            this.comboWriteFileErrorAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWriteFileErrorAction.Location = new System.Drawing.Point(206, 195);
            this.comboWriteFileErrorAction.Name = "comboWriteFileErrorAction";
            this.comboWriteFileErrorAction.Size = new System.Drawing.Size(300, 21);
            this.comboWriteFileErrorAction.TabIndex = 13;
            // 
            // groupAutomatic
            // 
            this.groupAutomatic.Controls.Add(this.checkAutomaticExport);
            this.groupAutomatic.Controls.Add(this.checkOnDocumentExchange);
            this.groupAutomatic.Controls.Add(this.radioUserFile);
            this.groupAutomatic.Controls.Add(this.textUserFile);
            this.groupAutomatic.Controls.Add(this.radioSymbologyFile);
            this.groupAutomatic.Controls.Add(this.labelUserDir);
            this.groupAutomatic.Controls.Add(this.textUserDir);
            this.groupAutomatic.Controls.Add(this.buttonBrowseUserDir);
            this.groupAutomatic.Controls.Add(this.labelFileNameMarco);
            this.groupAutomatic.Controls.Add(this.textFileNameMarco);
            this.groupAutomatic.Controls.Add(this.labelDateTimeFormat);
            this.groupAutomatic.Controls.Add(this.textDateTimeFormat);
            this.groupAutomatic.Controls.Add(this.labelWriteFileErrorAction);
            this.groupAutomatic.Controls.Add(this.comboWriteFileErrorAction);
            this.groupAutomatic.Location = new System.Drawing.Point(12, 220);
            this.groupAutomatic.Name = "groupAutomatic";
            this.groupAutomatic.Size = new System.Drawing.Size(708, 228);
            this.groupAutomatic.TabIndex = 1;
            this.groupAutomatic.TabStop = false;
            this.groupAutomatic.Text = "Automatic export";
            // 
            // checkSaveImages
            // 
            this.checkSaveImages.Location = new System.Drawing.Point(12, 20);
            this.checkSaveImages.Name = "checkSaveImages";
            this.checkSaveImages.Size = new System.Drawing.Size(400, 20);
            this.checkSaveImages.TabIndex = 0;
            this.checkSaveImages.Text = "Save the images of the measurements";
            this.checkSaveImages.UseVisualStyleBackColor = true;
            this.checkSaveImages.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelImageDir
            // 
            this.labelImageDir.Location = new System.Drawing.Point(30, 48);
            this.labelImageDir.Name = "labelImageDir";
            this.labelImageDir.Size = new System.Drawing.Size(170, 16);
            this.labelImageDir.TabIndex = 1;
            this.labelImageDir.Text = "Directory:";
            // 
            // textImageDir
            // 
            this.textImageDir.Location = new System.Drawing.Point(206, 45);
            this.textImageDir.Name = "textImageDir";
            this.textImageDir.Size = new System.Drawing.Size(450, 20);
            this.textImageDir.TabIndex = 2;
            // 
            // buttonBrowseImageDir
            // 
            this.buttonBrowseImageDir.Location = new System.Drawing.Point(662, 43);
            this.buttonBrowseImageDir.Name = "buttonBrowseImageDir";
            this.buttonBrowseImageDir.Size = new System.Drawing.Size(40, 24);
            this.buttonBrowseImageDir.TabIndex = 3;
            this.buttonBrowseImageDir.Text = "...";
            this.buttonBrowseImageDir.UseVisualStyleBackColor = true;
            this.buttonBrowseImageDir.Click += new System.EventHandler(this.buttonBrowseImageDir_Click);
            // 
            // groupSaveImages
            // 
            this.groupSaveImages.Controls.Add(this.checkSaveImages);
            this.groupSaveImages.Controls.Add(this.labelImageDir);
            this.groupSaveImages.Controls.Add(this.textImageDir);
            this.groupSaveImages.Controls.Add(this.buttonBrowseImageDir);
            this.groupSaveImages.Location = new System.Drawing.Point(12, 456);
            this.groupSaveImages.Name = "groupSaveImages";
            this.groupSaveImages.Size = new System.Drawing.Size(708, 80);
            this.groupSaveImages.TabIndex = 2;
            this.groupSaveImages.TabStop = false;
            this.groupSaveImages.Text = "Images";
            // 
            // OptionsCSVExportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupColumns);
            this.Controls.Add(this.groupAutomatic);
            this.Controls.Add(this.groupSaveImages);
            this.Name = "OptionsCSVExportControl";
            this.Size = new System.Drawing.Size(744, 585);
            this.groupColumns.ResumeLayout(false);
            this.groupColumns.PerformLayout();
            this.groupAutomatic.ResumeLayout(false);
            this.groupAutomatic.PerformLayout();
            this.groupSaveImages.ResumeLayout(false);
            this.groupSaveImages.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
