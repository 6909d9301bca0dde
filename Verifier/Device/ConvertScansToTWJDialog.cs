/*
 * Converts every scan XML file under a chosen folder tree into a job file, optionally carrying a
 * configuration imported from another file. The dialog gathers a source folder, an optional
 * configuration file, a target folder for the job files, and a target for the result files. That
 * target is either the job folder itself or a relative folder name. On Convert, the input checks
 * run first, then ProcessDirectory walks the source tree recursively, mirroring subfolders and
 * calling ProcessFile for each file. ProcessFile builds one job document per file and counts
 * attempts and successful saves. The result dialog reports those two counts.
 */
namespace Verifier.Device
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using Ixberel.IO.Configuration;
    using Ixberel.IO.Localization;

    /// <summary>
    /// ConvertScansToTWJDialog is a dialog for converting all xml-scan-files to twj-job-files
    /// </summary>
    internal class ConvertScansToTWJDialog : System.Windows.Forms.Form
    {

        #region *** attributes   ***

        /// <summary>
        /// Components Container for releasing child components
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lableScanDirectory;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxScanDirectory;
        private System.Windows.Forms.Label labelConfig;
        private System.Windows.Forms.TextBox textBoxConfiguration;
        private System.Windows.Forms.Label labelGoalDirectory;
        private System.Windows.Forms.TextBox textBoxGoalTWJDirectory;
        private System.Windows.Forms.Button buttonSearchConfig;
        private System.Windows.Forms.Button buttonSearchTWSDirectory;
        private System.Windows.Forms.Button buttonSearchTWJDirectory;
        private System.Windows.Forms.Label labelGoalTWSDirectory;
        private System.Windows.Forms.CheckBox checkBoxGoalDirectory;
        private System.Windows.Forms.TextBox textBoxGoalTWSDirectory;

        /// <summary>
        /// XmlDocument for saving the Configuration while converting the Job-file
        /// </summary>
        private XmlDocument _configXml;

        /// <summary>
        /// XmlDocument for saving the converting Job while converting the Job-file
        /// </summary>
        private XmlDocument _actualJob;
        /// <summary>
        /// Number of job files saved during the current conversion. It is reset on each Convert
        /// click and incremented only after a save succeeds.
        /// </summary>
        private int _convertedFiles;
        /// <summary>
        /// Number of source files that were attempted, including those that failed. Together with
        /// _convertedFiles it produces the "x of y" message.
        /// </summary>
        private int _totalFiles;

        #endregion


        #region *** destructor   ***

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                // InitializeComponent here never creates components, so the field stays null and
                // this check keeps Dispose from throwing.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region *** Windows-Forms-InitializeComponent   ***

        /// <summary>
        /// InitializeComponent method, where you can set up your controls
        /// </summary>
        private void InitializeComponent()
        {
            this.lableScanDirectory = new System.Windows.Forms.Label();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxScanDirectory = new System.Windows.Forms.TextBox();
            this.labelConfig = new System.Windows.Forms.Label();
            this.textBoxConfiguration = new System.Windows.Forms.TextBox();
            this.labelGoalDirectory = new System.Windows.Forms.Label();
            this.textBoxGoalTWJDirectory = new System.Windows.Forms.TextBox();
            this.buttonSearchConfig = new System.Windows.Forms.Button();
            this.buttonSearchTWSDirectory = new System.Windows.Forms.Button();
            this.buttonSearchTWJDirectory = new System.Windows.Forms.Button();
            this.labelGoalTWSDirectory = new System.Windows.Forms.Label();
            this.checkBoxGoalDirectory = new System.Windows.Forms.CheckBox();
            this.textBoxGoalTWSDirectory = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lableScanDirectory
            // 
            this.lableScanDirectory.Location = new System.Drawing.Point(12, 15);
            this.lableScanDirectory.Name = "lableScanDirectory";
            this.lableScanDirectory.Size = new System.Drawing.Size(180, 13);
            this.lableScanDirectory.TabIndex = 0;
            this.lableScanDirectory.Text = "Directory of Scans:";
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonConvert.Location = new System.Drawing.Point(708, 157);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(112, 24);
            this.buttonConvert.TabIndex = 7;
            this.buttonConvert.Text = "Convert";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(708, 187);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxScanDirectory
            // 
            this.textBoxScanDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.textBoxScanDirectory.Location = new System.Drawing.Point(198, 12);
            this.textBoxScanDirectory.Name = "textBoxScanDirectory";
            this.textBoxScanDirectory.Size = new System.Drawing.Size(563, 20);
            this.textBoxScanDirectory.TabIndex = 1;
            // 
            // labelConfig
            // 
            this.labelConfig.Location = new System.Drawing.Point(12, 42);
            this.labelConfig.Name = "labelConfig";
            this.labelConfig.Size = new System.Drawing.Size(180, 13);
            this.labelConfig.TabIndex = 2;
            this.labelConfig.Text = "Configuration File (tws,twj,xml):";
            // 
            // textBoxConfiguration
            // 
            this.textBoxConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.textBoxConfiguration.Location = new System.Drawing.Point(198, 38);
            this.textBoxConfiguration.Name = "textBoxConfiguration";
            this.textBoxConfiguration.Size = new System.Drawing.Size(563, 20);
            this.textBoxConfiguration.TabIndex = 3;
            // 
            // labelGoalDirectory
            // 
            this.labelGoalDirectory.Location = new System.Drawing.Point(12, 67);
            this.labelGoalDirectory.Name = "labelGoalDirectory";
            this.labelGoalDirectory.Size = new System.Drawing.Size(180, 13);
            this.labelGoalDirectory.TabIndex = 5;
            this.labelGoalDirectory.Text = "TWJ Directory:";
            // 
            // textBoxGoalTWJDirectory
            // 
            this.textBoxGoalTWJDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.textBoxGoalTWJDirectory.Location = new System.Drawing.Point(198, 64);
            this.textBoxGoalTWJDirectory.Name = "textBoxGoalTWJDirectory";
            this.textBoxGoalTWJDirectory.Size = new System.Drawing.Size(563, 20);
            this.textBoxGoalTWJDirectory.TabIndex = 6;
            this.textBoxGoalTWJDirectory.TextChanged += new System.EventHandler(this.textBoxGoalTWJDirectory_TextChanged);
            // 
            // buttonSearchConfig
            // 
            this.buttonSearchConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonSearchConfig.Location = new System.Drawing.Point(764, 38);
            this.buttonSearchConfig.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearchConfig.Name = "buttonSearchConfig";
            this.buttonSearchConfig.Size = new System.Drawing.Size(56, 20);
            this.buttonSearchConfig.TabIndex = 4;
            this.buttonSearchConfig.Text = "...";
            this.buttonSearchConfig.UseVisualStyleBackColor = true;
            this.buttonSearchConfig.Click += new System.EventHandler(this.buttonSearchConfig_Click);
            // 
            // buttonSearchTWSDirectory
            // 
            this.buttonSearchTWSDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonSearchTWSDirectory.Location = new System.Drawing.Point(764, 12);
            this.buttonSearchTWSDirectory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearchTWSDirectory.Name = "buttonSearchTWSDirectory";
            this.buttonSearchTWSDirectory.Size = new System.Drawing.Size(56, 20);
            this.buttonSearchTWSDirectory.TabIndex = 9;
            this.buttonSearchTWSDirectory.Text = "...";
            this.buttonSearchTWSDirectory.UseVisualStyleBackColor = true;
            this.buttonSearchTWSDirectory.Click += new System.EventHandler(this.buttonSearchScansDirectory_Click);
            // 
            // buttonSearchTWJDirectory
            // 
            this.buttonSearchTWJDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonSearchTWJDirectory.Location = new System.Drawing.Point(764, 64);
            this.buttonSearchTWJDirectory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearchTWJDirectory.Name = "buttonSearchTWJDirectory";
            this.buttonSearchTWJDirectory.Size = new System.Drawing.Size(56, 20);
            this.buttonSearchTWJDirectory.TabIndex = 10;
            this.buttonSearchTWJDirectory.Text = "...";
            this.buttonSearchTWJDirectory.UseVisualStyleBackColor = true;
            this.buttonSearchTWJDirectory.Click += new System.EventHandler(this.buttonSearchTWJDirectory_Click);
            // 
            // labelGoalTWSDirectory
            // 
            this.labelGoalTWSDirectory.Location = new System.Drawing.Point(12, 97);
            this.labelGoalTWSDirectory.Name = "labelGoalTWSDirectory";
            this.labelGoalTWSDirectory.Size = new System.Drawing.Size(180, 13);
            this.labelGoalTWSDirectory.TabIndex = 11;
            this.labelGoalTWSDirectory.Text = "Goal TWS Directory:";
            // 
            // checkBoxGoalDirectory
            // 
            this.checkBoxGoalDirectory.Checked = true;
            this.checkBoxGoalDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGoalDirectory.Location = new System.Drawing.Point(198, 96);
            this.checkBoxGoalDirectory.Name = "checkBoxGoalDirectory";
            this.checkBoxGoalDirectory.Size = new System.Drawing.Size(243, 24);
            this.checkBoxGoalDirectory.TabIndex = 12;
            this.checkBoxGoalDirectory.Text = "the same directory as TWJ File";
            this.checkBoxGoalDirectory.UseVisualStyleBackColor = true;
            this.checkBoxGoalDirectory.CheckedChanged += new System.EventHandler(this.checkBoxGoalDirectory_CheckedChanged);
            // 
            // textBoxGoalTWSDirectory
            // 
            this.textBoxGoalTWSDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.textBoxGoalTWSDirectory.Enabled = false;
            this.textBoxGoalTWSDirectory.Location = new System.Drawing.Point(198, 126);
            this.textBoxGoalTWSDirectory.Name = "textBoxGoalTWSDirectory";
            this.textBoxGoalTWSDirectory.Size = new System.Drawing.Size(563, 20);
            this.textBoxGoalTWSDirectory.TabIndex = 13;
            // 
            // ConvertScansToTWJDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 223);
            this.Controls.Add(this.textBoxGoalTWSDirectory);
            this.Controls.Add(this.checkBoxGoalDirectory);
            this.Controls.Add(this.labelGoalTWSDirectory);
            this.Controls.Add(this.buttonSearchTWJDirectory);
            this.Controls.Add(this.buttonSearchTWSDirectory);
            this.Controls.Add(this.buttonSearchConfig);
            this.Controls.Add(this.textBoxGoalTWJDirectory);
            this.Controls.Add(this.labelGoalDirectory);
            this.Controls.Add(this.textBoxConfiguration);
            this.Controls.Add(this.labelConfig);
            this.Controls.Add(this.textBoxScanDirectory);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.lableScanDirectory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 248);
            this.Name = "ConvertScansToTWJDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert Job Dialog";
            this.Load += new System.EventHandler(this.ConvertTWSToTWJ_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region *** Constructer ***

        /// <summary>
        /// Default contructer
        /// </summary>
        public ConvertScansToTWJDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Both counters start at zero and are reset again at the start of every conversion.
            _convertedFiles = 0;
            _totalFiles = 0;
        }
        #endregion

        #region *** Functions of Form ***

        /// <summary>
        /// Event to initiate default values
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void ConvertTWSToTWJ_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception while reading the configured job path falls back to the process's
                // current directory for all three fields.
                string path = Ixberel.IO.Configuration.Configuration.User.UserJobPath;
                textBoxScanDirectory.Text = path;
                textBoxGoalTWJDirectory.Text = path;
                textBoxGoalTWSDirectory.Text = path;
            }
            catch (System.Exception)
            {
                textBoxScanDirectory.Text = Directory.GetCurrentDirectory();
                textBoxGoalTWJDirectory.Text = Directory.GetCurrentDirectory();
                textBoxGoalTWSDirectory.Text = Directory.GetCurrentDirectory();
            }
            // Translation runs after the default paths are filled in.
            Localizator.Translate(this);
        }

        /// <summary>
        /// Event to convert xml-files to twj-files
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void buttonConvert_Click(object sender, System.EventArgs e)
        {
            _convertedFiles = 0;
            _totalFiles = 0;
            // An empty source path or one that is not an existing directory stops the conversion
            // before anything is created or counted.
            if (textBoxScanDirectory.Text == "" || !System.IO.Directory.Exists(textBoxScanDirectory.Text))
            {
                MessageBox.Show("The TWS Directory is not valid.", Application.ProductName);
                return;
            }

            // With the box checked, the result target is forced to equal the job target, so only
            // the job field has to be filled in.
            if (checkBoxGoalDirectory.Checked) //alles im gleichen ordner -> checkbox ist selected
            {
                if (textBoxGoalTWJDirectory.Text == "")
                {
                    MessageBox.Show("The Goal TWJ Directory can not be empty.", Application.ProductName);
                    return;

                }
                else
                {
                    // The two fields can differ if the box was unchecked and then checked again,
                    // which leaves the "TestRun" text in place; they are resynchronized here.
                    if (textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
                    {
                        textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
                    }
                }
            }
            else
            {
                if (textBoxGoalTWSDirectory.Text == "")
                {
                    MessageBox.Show("The Goal TWS Directory can not be empty.", Application.ProductName);
                    return;
                }
                else
                {
                    // In this mode the result entry is a folder name taken relative to each job's
                    // own directory (see ProcessFile), so a drive-qualified path is rejected. For
                    // example, "TestRun" or "Runs\A" passes, while "D:\Out" fails because of the
                    // ':'.
                    if (!CheckGivenDir(textBoxGoalTWSDirectory.Text))
                    {
                        MessageBox.Show("Invalide Characters in the goal TWS directory", Application.ProductName);
                        return;
                    }

                }
                if (textBoxGoalTWJDirectory.Text == "")
                {
                    MessageBox.Show("The Goal TWJ Directory can not be empty.", Application.ProductName);
                    return;
                }
            }
            try
            {
                // Only the top job folder is created here; subfolders are created while
                // ProcessDirectory recurses.
                if (!System.IO.Directory.Exists(textBoxGoalTWJDirectory.Text))
                {
                    System.IO.Directory.CreateDirectory(textBoxGoalTWJDirectory.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("The Goal TWJ Directory can not be created.\n" + ex.ToString(), Application.ProductName);
                return;
            }


            // The three text box values are passed as the roots of the recursion; each level
            // appends the relative subfolder name.
            this.ProcessDirectory(textBoxScanDirectory.Text, textBoxGoalTWJDirectory.Text, textBoxGoalTWSDirectory.Text);
            // DialogResult is set to OK before the summary is shown, so the caller sees OK
            // regardless of how many files failed.
            this.DialogResult = DialogResult.OK;
            MessageBox.Show(_convertedFiles.ToString() + " of " + _totalFiles.ToString() + " File(s) will be successfully converted!", Application.ProductName);
            this.Close();
        }

        /// <summary>
        /// Event to close window
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // This also applies to the Cancel button's designer-set DialogResult; the close is
            // explicit.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Event to load in the configuration of a file
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void buttonSearchConfig_Click(object sender, System.EventArgs e)
        {
            // Lets the user pick a tws, twj or xml file whose CONFIG element becomes the
            // configuration that ProcessFile writes into every generated job.
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                dlg.InitialDirectory = Ixberel.IO.Configuration.Configuration.User.UserJobPath;
            }
            catch
            {
                dlg.InitialDirectory = Directory.GetCurrentDirectory();
            }
            // Four filter entries are joined with '|' in a fixed order, and FilterIndex below
            // depends on that order.
            string winFilter = "";

            //filter for tws-files
            string filter = "Symbolresult (*.tws)|*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref filter);
            filter = BasicFunctions.createWinFilterString(filter, "*.tws");
            winFilter += filter + "|";
            //filter for twj-files
            filter = "Job Files (*.twj)|*.twj";
            Localizator.Translate("DocumentManager.FileIO.Filter.twj", ref filter);
            filter = BasicFunctions.createWinFilterString(filter, "*.twj");
            winFilter += filter + "|";
            //filter for job-files
            filter = "Job Imports (*.twj;*.tws)|*.twj;*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.JobImports", ref filter);
            filter = BasicFunctions.createWinFilterString(filter, "*.twj;*.tws");
            winFilter += filter + "|";
            //filter for xml-files
            filter = "Generic Xml-DataFormat (*.xml)|*.xml";
            Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref filter);
            filter = BasicFunctions.createWinFilterString(filter, "*.xml");
            winFilter += filter;
            //setting the filter
            dlg.Filter = winFilter;
            // Filter indexes start at 1, so 2 selects the second entry added above.
            dlg.FilterIndex = 2; //twj is now on default
            dlg.RestoreDirectory = false;
            dlg.Multiselect = false;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    // The previous import is discarded first, so every failure path below leaves
                    // _configXml null and later jobs are written without CONFIG.
                    this._configXml = new System.Xml.XmlDocument();
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // With no resolver, loading does not fetch external resources the file refers
                    // to.
                    doc.XmlResolver = null;
                    doc.Load(dlg.FileName);
                    System.Xml.XmlNode configNode = null;
                    //getting config-node-xml
                    if (System.IO.Path.GetExtension(dlg.FileName) == ".twj")
                    {
                        // The extension decides where the CONFIG element is looked for: under the
                        // root's JOB child for .twj, under its DOCUMENT child for .tws, and
                        // directly under the root for .xml. The comparison is case-sensitive, so
                        // ".TWJ" leaves configNode null and produces the "doesn't support"
                        // message.
                        configNode = doc.DocumentElement["JOB"];
                    }
                    else if (System.IO.Path.GetExtension(dlg.FileName) == ".tws")
                    {
                        configNode = doc.DocumentElement["DOCUMENT"];
                    }
                    else if (System.IO.Path.GetExtension(dlg.FileName) == ".xml")
                    {
                        configNode = doc.DocumentElement;
                    }
                    // Both the container and a CONFIG child inside it must exist; otherwise
                    // nothing is imported.
                    if (configNode != null && configNode["CONFIG"] != null)
                    {
                        //replacing the node
                        System.Xml.XmlNode confignode = _configXml.CreateElement("CONFIG");
                        if (confignode != null)
                        {
                            // A false result from ReplaceNode is treated as a failed import.
                            if (Ixberel.IO.Configuration.SettingFile.ReplaceNode("CONFIG", configNode, confignode))
                            {
                                // The appended CONFIG element becomes the document element of
                                // _configXml, and ProcessFile later reads it through
                                // DocumentElement.
                                if (this._configXml.AppendChild(confignode) != null)
                                {
                                    this.textBoxConfiguration.Text = dlg.FileName;
                                    MessageBox.Show("The Configuration is successfully imported.", Application.ProductName);
                                }
                                else
                                {
                                    this.textBoxConfiguration.Text = "";
                                    this._configXml = null;
                                    MessageBox.Show("Importing Configuration failed.", Application.ProductName);
                                }
                            }
                            else
                            {
                                this.textBoxConfiguration.Text = "";
                                this._configXml = null;
                                MessageBox.Show("Importing Configuration failed.", Application.ProductName);
                            }
                        }
                    }
                    else
                    {
                        this.textBoxConfiguration.Text = "";
                        this._configXml = null;
                        MessageBox.Show("The selected file doesn't support a Configuration to import!", Application.ProductName);
                    }
                }
                catch
                {
                    this.textBoxConfiguration.Text = "";
                    this._configXml = null;
                    MessageBox.Show("Importing Configuration failed.", Application.ProductName);
                }
            }
        }

        /// <summary>
        /// Event to load the whole directory
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void buttonSearchScansDirectory_Click(object sender, System.EventArgs e)
        {
            // The browser starts at the folder currently typed in, and the text changes only on
            // OK.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.RootFolder = Environment.SpecialFolder.Desktop;
            dlg.SelectedPath = textBoxScanDirectory.Text;
            DialogResult res = dlg.ShowDialog();

            if (res == DialogResult.OK)
            {
                textBoxScanDirectory.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Event to set the TWJ storage 
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void buttonSearchTWJDirectory_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.RootFolder = Environment.SpecialFolder.Desktop;
            dlg.SelectedPath = textBoxGoalTWJDirectory.Text;
            DialogResult res = dlg.ShowDialog();

            if (res == DialogResult.OK)
            {
                // Setting the text also raises TextChanged, which performs the same
                // synchronization as the check below.
                textBoxGoalTWJDirectory.Text = dlg.SelectedPath;
                if (checkBoxGoalDirectory.Checked && textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
                {
                    textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
                }
            }
        }

        /// <summary>
        /// Event to set the TWS storage
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void checkBoxGoalDirectory_CheckedChanged(object sender, EventArgs e)
        {
            // While checked, the result field is disabled because its value is mirrored from the
            // job field.
            if (checkBoxGoalDirectory.Checked)
            {
                textBoxGoalTWSDirectory.Enabled = false;
                textBoxGoalTWJDirectory.Enabled = true;
                buttonSearchTWJDirectory.Enabled = true;
            }
            else//checkbox ist nicht selected -> twj und tws liegen nicht in einem ordner
            {
                textBoxGoalTWSDirectory.Enabled = true;
                textBoxScanDirectory.Enabled = true;
                // Unchecking preloads a relative folder name. With it, each job's result files go
                // into a "TestRun" folder next to that job file.
                textBoxGoalTWSDirectory.Text = "TestRun";
            }
        }

        /// <summary>
        /// Event to set the TWS storage
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">convertargs</param>
        private void buttonSearchGoalTWSDirectory_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.RootFolder = Environment.SpecialFolder.Desktop;
            dlg.SelectedPath = textBoxGoalTWSDirectory.Text;
            DialogResult res = dlg.ShowDialog();

            if (res == DialogResult.OK)
            {
                textBoxGoalTWSDirectory.Text = dlg.SelectedPath;
            }
        }
        /// <summary>
        /// Keeps the result field equal to the job field as the user types, but only while the
        /// checkbox is checked.
        /// </summary>
        private void textBoxGoalTWJDirectory_TextChanged(object sender, EventArgs e)
        {
            if (checkBoxGoalDirectory.Checked && textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
            {
                textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
            }
        }
        #endregion

        #region *** Convert Functions ***

        /// <summary>
        /// Function to convert all xml-files which are in the given directory and inside all subdirectories
        /// </summary>
        /// <param name="source">String, the path if the scans</param>
        /// <param name="destination">String, the patrh of the TWJ files</param>
        /// <param name="goalTWS">String, the path of the TWS files</param>
        private void ProcessDirectory(string source, string destination, string goalTWS)
        {
            // Holds the source-relative name of the current file, and later of the current
            // subfolder; the same relative name is appended to the job and result targets.
            string separator2 = "";
            //getting all filepathes in the current directory
            string[] fileEntries = System.IO.Directory.GetFiles(source, "*.xml");
            foreach (string fileName in fileEntries)

            {
                // This is the path relative to source, with or without a trailing separator.
                // For example, C:\Scans or C:\Scans\ with C:\Scans\a.xml gives a.xml.
                separator2 = fileName.Substring(source.TrimEnd('\\', '/').Length + 1);
                // Keeps the original .xml name for the result target; GetDirAndFile later turns
                // its extension into .tws.
                string _goaltwspath = separator2;
                //replacing fileextension
                separator2 = separator2.Replace(".xml", ".twj");
                // Only these three spellings of the extension are rewritten; for example,
                // "scan.XML" becomes "scan.twj".
                separator2 = separator2.Replace(".Xml", ".twj");
                separator2 = separator2.Replace(".XML", ".twj");
                //deletes a file with the name of the future file
                if (System.IO.File.Exists(destination + "\\" + separator2))
                {
                    try
                    {
                        // A failed delete is ignored, and the later Save decides whether the file
                        // can be written.
                        System.IO.File.Delete(destination + "\\" + separator2);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (checkBoxGoalDirectory.Checked) //wenn checkbox einen haken hat, dann ist twj und tws in einem ordner
                {
                    // In same-folder mode, the full result path is passed, for example
                    // "D:\Out\scan.xml". In the other mode, only the relative folder name is
                    // passed, and ProcessFile resolves it against the job file's directory.
                    this.ProcessFile(fileName, destination + "\\" + separator2, goalTWS + "\\" + _goaltwspath);
                }
                else//wenn checkbox keinen haken hat, dann liegen twj und tws in verschiedenen ordnern
                {
                    this.ProcessFile(fileName, destination + "\\" + separator2, goalTWS);
                }
            }
            //getting all subdirectories
            string[] subfolders = System.IO.Directory.GetDirectories(source);
            foreach (string folder in subfolders)
            {
                // The job output folder is not a source folder and is not entered.
                if (string.Equals(Path.GetFullPath(folder).TrimEnd('\\'), Path.GetFullPath(this.textBoxGoalTWJDirectory.Text).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                {
                    // GetFullPath resolves relative paths, and trimming plus the case-insensitive
                    // compare makes "C:\Scans\Jobs\" match "c:\scans\jobs". A job folder placed
                    // inside the source tree is therefore never scanned as input.
                    continue;
                }
                // For example, source "C:\Scans" and folder "C:\Scans\Day1" give "Day1", which is
                // then created under both targets.
                separator2 = folder.Substring(source.TrimEnd('\\', '/').Length + 1);
                //creating TWJ-directory
                if (!System.IO.Directory.Exists(destination + "\\" + separator2))
                {
                    try
                    {
                        // Creation failures are ignored; a missing folder later makes the saves in
                        // it fail, and those files count only toward the total.
                        System.IO.Directory.CreateDirectory(destination + "\\" + separator2);
                    }
                    catch (Exception)
                    {
                    }
                }
                //creating TWS-directory
                if (!System.IO.Directory.Exists(goalTWS + "\\" + separator2))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(goalTWS + "\\" + separator2);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (checkBoxGoalDirectory.Checked) //wenn checkbox einen haken hat, dann ist twj und tws in einem ordner
                {
                    // In same-folder mode, both targets descend in step. Otherwise, the relative
                    // result folder name is passed down unchanged, because it is applied per job
                    // directory.
                    this.ProcessDirectory(folder, destination + "\\" + separator2, goalTWS + "\\" + separator2);
                }
                else//wenn checkbox keinen haken hat, dann liegen twj und tws in verschiedenen ordnern
                {
                    this.ProcessDirectory(folder, destination + "\\" + separator2, goalTWS);
                }
            }
        }

        /// <summary>
        /// Function to convert the given file to local TWJ- and TWS-files
        /// </summary>
        /// <param name="xmlpath">String, the xml-file source</param>
        /// <param name="twjpath">String, the TWJ goal</param>
        /// <param name="goaltwspath">String, the TWS goal</param>
        private void ProcessFile(string xmlpath, string twjpath, string goaltwspath)
        {
            // Each file gets a fresh document with a VERIFIER root, so the field only holds the
            // job currently being built.
            _actualJob = new System.Xml.XmlDocument();
            _actualJob.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
            // The file is counted before any step can fail, so every early return below still
            // counts toward the total but not toward converted files.
            _totalFiles++;

            //creating a JOB-file
            XmlNode jobNode = null;
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlpath);
                System.Xml.XmlNode xmlNode = null;
                //creating the JOB-node
                jobNode = _actualJob.CreateElement("JOB");
                System.Xml.XmlNode confignode;
                // CONFIG is written only when a configuration import succeeded; otherwise the job
                // has no CONFIG element.
                if (this._configXml != null)
                {
                    //creating the config node
                    confignode = _actualJob.CreateElement("CONFIG");
                    // _configXml.DocumentElement is the CONFIG element appended during import.
                    xmlNode = this._configXml.DocumentElement;
                    // An empty CONFIG is placed in the job first so that ReplaceNode has a node to
                    // replace.
                    if (jobNode.AppendChild(confignode) == null)
                    {
                        return;
                    }
                    // The imported CONFIG replaces the empty one. A false result ends this file
                    // without saving it.
                    if (!Ixberel.IO.Configuration.SettingFile.ReplaceNode("CONFIG", xmlNode, jobNode))
                    {
                        return;
                    }
                }
                //creating the SCAN node
                xmlNode = doc.DocumentElement;
                // The source document's root supplies the SCAN content; a false result abandons
                // this file without saving.
                if (!Ixberel.IO.Configuration.SettingFile.ReplaceNode("SCAN", xmlNode, jobNode))
                {
                    return;
                }

                //creating the instruction node
                XmlNode instructions = _actualJob.CreateElement("INSTRUCTIONS");
                if (instructions != null)
                {
                    //creating the storage node
                    System.Xml.XmlNode storage = _actualJob.CreateElement("STORAGE");
                    string path = "";
                    string filename = "";
                    // Same-folder example: goaltwspath "D:\Out\scan.xml" gives USEDIRECTORY
                    // "D:\Out" and USEFILENAME "scan.tws".
                    if (checkBoxGoalDirectory.Checked) //all in one directory
                    {
                        //saving the path and the filename seperatly
                        GetDirAndFile(goaltwspath, "\\", ref path, ref filename);
                        //saving the attributes in the storage-node
                        Ixberel.IO.Configuration.SettingFile.EditAttribute(_actualJob, storage, "USEDIRECTORY", path);
                        Ixberel.IO.Configuration.SettingFile.EditAttribute(_actualJob, storage, "USEFILENAME", filename);
                    }
                    else//twj and tws in differenet directories
                    {
                        //saving the path and the filename seperatly
                        GetDirAndFile(twjpath, "\\", ref path, ref filename);
                        //saving the attributes in the storage-node
                        Ixberel.IO.Configuration.SettingFile.EditAttribute(_actualJob, storage, "USEDIRECTORY", path + "\\" + goaltwspath);
                        Ixberel.IO.Configuration.SettingFile.EditAttribute(_actualJob, storage, "USEFILENAME", filename);
                    }
                    //saving the storage-node in the instruction-node
                    if (instructions.AppendChild(storage) == null)
                    {
                        return;
                    }
                    //saving the instruction-node in the job-node
                    if (jobNode.AppendChild(instructions) == null)
                    {
                        return;
                    }
                }
                //Copy document comment into actual job comment
                if (doc.DocumentElement["DOCUMENT"] != null && doc.DocumentElement["DOCUMENT"]["COMMENT"] != null)
                {
                    System.Xml.XmlNode actualJobComment = jobNode["COMMENT"];
                    if (actualJobComment == null)
                    {
                        actualJobComment = _actualJob.CreateElement("COMMENT");
                        if (jobNode.AppendChild(actualJobComment) == null)
                        {
                            return;
                        }
                    }
                    Ixberel.IO.Configuration.SettingFile.ReplaceNode("COMMENT", doc.DocumentElement.SelectSingleNode("DOCUMENT"), jobNode);
                }

                //appending the JOB-node to the xml-file
                if (_actualJob.DocumentElement.AppendChild(jobNode) == null)
                {
                    return;
                }
            }
            catch
            {
                // Any exception while reading or building abandons this file; the conversion
                // continues with the next file.
                return;
            }
            //saving the xml-file in the TWJ-file-path
            try
            {
                // The counter advances only after Save returns. A failed save is swallowed, and
                // the file counts only toward the total.
                _actualJob.Save(twjpath);
                _convertedFiles++;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Function to split a given path in its directory and its tws file name
        /// </summary>
        /// <param name="directory">String, the complete path</param>
        /// <param name="seprator">String, the seprator of the directories</param>
        /// <param name="path">String, only the directory path</param>
        /// <param name="fileName">String, only the file name with tws extension</param>
        private void GetDirAndFile(string directory, string seprator, ref string path, ref string fileName)
        {
            // Callers always pass paths built with "\\", so the separator is found. Without it,
            // index -1 would make Substring throw, and ProcessFile's catch would skip the file.
            int index = directory.LastIndexOf(seprator);
            path = directory.Substring(0, index);
            fileName = directory.Substring(index + 1);
            // The check is case-sensitive. Any other extension, including ".TWS", is cut at the
            // last dot and replaced, so "scan.twj" or "scan.xml" becomes "scan.tws".
            if (!fileName.EndsWith(".tws"))
            {
                int indexX = fileName.LastIndexOf('.');
                string fileWithOthExtension = fileName.Substring(0, indexX);
                fileName = fileWithOthExtension + ".tws";
            }
        }
        #endregion

        #region *** Test Functions ***

        /// <summary>
        /// Function to check a given path with the windows filepath-seperator
        /// </summary>
        /// <param name="path">String, fhe objective path</param>
        /// <returns>bool</returns>
        private bool CheckGivenDir(string path)
        {
            // An empty entry is rejected outright.
            if (path == string.Empty)
            {
                return false;
            }
            // Only these characters are rejected; backslashes are allowed, so nested relative
            // names such as "Runs\A" pass, while any drive letter fails on ':'.
            if (path.IndexOf(':') >= 0 ||
                path.IndexOf('*') >= 0 ||
                path.IndexOf('?') >= 0 ||
                path.IndexOf('"') >= 0 ||
                path.IndexOf('<') >= 0 ||
                path.IndexOf('>') >= 0 ||
                path.IndexOf('|') >= 0)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
