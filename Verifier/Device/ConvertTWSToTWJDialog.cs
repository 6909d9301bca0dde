/*
 * Builds .twj job files from a tree of .tws files through a modal form. The load handler fills the
 * three path boxes. The checkbox and the TWJ text box keep the goal TWS box in step with the TWJ
 * folder while the box is checked. The "..." import button loads a difference specification into
 * _diffSpecXml, and every job written afterwards reads it, so importing has to happen before
 * Convert. Convert checks the inputs and calls ProcessDirectory, which recurses through the source
 * tree and calls ProcessFile once per .tws. ProcessFile updates the two counters, and Convert
 * reports them at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	/// <summary>
	/// Converts every .tws below a folder into a .twj job at the same relative path, optionally
	/// adding an imported difference specification, and records in each job where its results go.
	/// </summary>
	internal class ConvertTWSToTWJDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableTWSDirectory;
        private System.Windows.Forms.Button buttonConvert;
		private System.Windows.Forms.Button buttonCancel;
        private TextBox textBoxOldTWSDirectory;
        private Label labelDiffSpec;
        private TextBox textBoxDiffFile;
        private Label labelGoalDirectory;
        private TextBox textBoxGoalTWJDirectory;
        private Button buttonSearch;
        private Button buttonSearchTWSDirectory;
        private Button buttonSearchTWJDirectory;
	    private Label labelGoalTWSDirectory;
	    private CheckBox checkBoxGoalDirectory;
        private TextBox textBoxGoalTWSDirectory;
        /// <summary>
        /// Null means no difference specification is added. When set, it holds a DIFFERENCE root
        /// that buttonSearch_Click has filled from CONFIGCODESPEC. ProcessFile reads it for every
        /// job in a run.
        /// </summary>
        private XmlDocument _diffSpecXml=null;
        /// <summary>
        /// Replaced at the start of each ProcessFile call and saved at its end, so it only ever
        /// holds the job currently being built.
        /// </summary>
        private XmlDocument _actualJob = null;
        /// <summary>
        /// Counts files whose job was saved. Compared with _totalFiles, which counts every .tws
        /// visited, in the summary after Convert.
        /// </summary>
        private int _convertedFiles;
        private int _totalFiles;

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
				    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Sets up the layout. Text boxes stretch with the form and the Convert and Cancel buttons
		/// stay at the bottom right. The goal TWS box starts disabled under a checked checkbox,
		/// which matches the checked branch of checkBoxGoalDirectory_CheckedChanged.
		/// </summary>
		private void InitializeComponent()
		{
            this.lableTWSDirectory = new System.Windows.Forms.Label();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxOldTWSDirectory = new System.Windows.Forms.TextBox();
            this.labelDiffSpec = new System.Windows.Forms.Label();
            this.textBoxDiffFile = new System.Windows.Forms.TextBox();
            this.labelGoalDirectory = new System.Windows.Forms.Label();
            this.textBoxGoalTWJDirectory = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonSearchTWSDirectory = new System.Windows.Forms.Button();
            this.buttonSearchTWJDirectory = new System.Windows.Forms.Button();
            this.labelGoalTWSDirectory = new System.Windows.Forms.Label();
            this.checkBoxGoalDirectory = new System.Windows.Forms.CheckBox();
            this.textBoxGoalTWSDirectory = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lableTWSDirectory
            // 
            this.lableTWSDirectory.Location = new System.Drawing.Point(12, 15);
            this.lableTWSDirectory.Name = "lableTWSDirectory";
            this.lableTWSDirectory.Size = new System.Drawing.Size(180, 13);
            this.lableTWSDirectory.TabIndex = 0;
            this.lableTWSDirectory.Text = "Old TWS Directory:";
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConvert.Location = new System.Drawing.Point(710, 163);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(112, 24);
            this.buttonConvert.TabIndex = 7;
            this.buttonConvert.Text = "Convert";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(710, 193);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxOldTWSDirectory
            // 
            this.textBoxOldTWSDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOldTWSDirectory.Location = new System.Drawing.Point(198, 12);
            this.textBoxOldTWSDirectory.Name = "textBoxOldTWSDirectory";
            this.textBoxOldTWSDirectory.Size = new System.Drawing.Size(565, 20);
            this.textBoxOldTWSDirectory.TabIndex = 1;
            // 
            // labelDiffSpec
            // 
            this.labelDiffSpec.Location = new System.Drawing.Point(12, 42);
            this.labelDiffSpec.Name = "labelDiffSpec";
            this.labelDiffSpec.Size = new System.Drawing.Size(180, 13);
            this.labelDiffSpec.TabIndex = 2;
            this.labelDiffSpec.Text = "Difference Specifikation File(tws,twj):";
            // 
            // textBoxDiffFile
            // 
            this.textBoxDiffFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDiffFile.Location = new System.Drawing.Point(198, 38);
            this.textBoxDiffFile.Name = "textBoxDiffFile";
            this.textBoxDiffFile.Size = new System.Drawing.Size(565, 20);
            this.textBoxDiffFile.TabIndex = 3;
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
            this.textBoxGoalTWJDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGoalTWJDirectory.Location = new System.Drawing.Point(198, 64);
            this.textBoxGoalTWJDirectory.Name = "textBoxGoalTWJDirectory";
            this.textBoxGoalTWJDirectory.Size = new System.Drawing.Size(565, 20);
            this.textBoxGoalTWJDirectory.TabIndex = 6;
            this.textBoxGoalTWJDirectory.TextChanged += new System.EventHandler(this.textBoxGoalTWJDirectory_TextChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(766, 38);
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(56, 20);
            this.buttonSearch.TabIndex = 4;
            this.buttonSearch.Text = "...";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonSearchTWSDirectory
            // 
            this.buttonSearchTWSDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchTWSDirectory.Location = new System.Drawing.Point(766, 12);
            this.buttonSearchTWSDirectory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearchTWSDirectory.Name = "buttonSearchTWSDirectory";
            this.buttonSearchTWSDirectory.Size = new System.Drawing.Size(56, 20);
            this.buttonSearchTWSDirectory.TabIndex = 9;
            this.buttonSearchTWSDirectory.Text = "...";
            this.buttonSearchTWSDirectory.UseVisualStyleBackColor = true;
            this.buttonSearchTWSDirectory.Click += new System.EventHandler(this.buttonSearchTWSDirectory_Click);
            // 
            // buttonSearchTWJDirectory
            // 
            this.buttonSearchTWJDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchTWJDirectory.Location = new System.Drawing.Point(766, 64);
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
            this.textBoxGoalTWSDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGoalTWSDirectory.Enabled = false;
            this.textBoxGoalTWSDirectory.Location = new System.Drawing.Point(198, 126);
            this.textBoxGoalTWSDirectory.Name = "textBoxGoalTWSDirectory";
            this.textBoxGoalTWSDirectory.Size = new System.Drawing.Size(565, 20);
            this.textBoxGoalTWSDirectory.TabIndex = 13;
            // 
            // ConvertTWSToTWJDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 229);
            this.Controls.Add(this.textBoxGoalTWSDirectory);
            this.Controls.Add(this.checkBoxGoalDirectory);
            this.Controls.Add(this.labelGoalTWSDirectory);
            this.Controls.Add(this.buttonSearchTWJDirectory);
            this.Controls.Add(this.buttonSearchTWSDirectory);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxGoalTWJDirectory);
            this.Controls.Add(this.labelGoalDirectory);
            this.Controls.Add(this.textBoxDiffFile);
            this.Controls.Add(this.labelDiffSpec);
            this.Controls.Add(this.textBoxOldTWSDirectory);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.lableTWSDirectory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 252);
            this.Name = "ConvertTWSToTWJDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert Job Dialog";
            this.Load += new System.EventHandler(this.ConvertTWSToTWJ_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// The counters are reset here and again on every Convert click, so a second run does not
		/// add to the first.
		/// </summary>
		public ConvertTWSToTWJDialog()
		{
            InitializeComponent();
            _convertedFiles = 0;
            _totalFiles     = 0;
		}

        /// <summary>
        /// All three boxes receive the same path. In checked mode the goal TWS then equals the
        /// source folder, so Convert stops at the same-directory check until the TWJ folder is
        /// changed.
        /// </summary>
        private void ConvertTWSToTWJ_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Any failure reading the configured job path falls back to the current directory
                // for all three fields.
                string imagePath = Ixberel.IO.Configuration.Configuration.User.UserJobPath;
                this.textBoxOldTWSDirectory.Text = imagePath;
                this.textBoxGoalTWJDirectory.Text = imagePath;
                this.textBoxGoalTWSDirectory.Text = imagePath;
            }
            catch
            {
                this.textBoxOldTWSDirectory.Text = Directory.GetCurrentDirectory();
                this.textBoxGoalTWJDirectory.Text = Directory.GetCurrentDirectory();
                this.textBoxGoalTWSDirectory.Text = Directory.GetCurrentDirectory();
            }
            Localizator.Translate(this);
        }

        /// <summary>
        /// Validates in a fixed order: source folder, then goal folders, then source against goal
        /// TWS, then creation of the TWJ root. Only after all of that does it walk the tree. Each
        /// failure shows a message and returns with the dialog still open.
        /// </summary>
        private void buttonConvert_Click(object sender, System.EventArgs e)
        {
            _convertedFiles = 0;
            _totalFiles = 0;
            // The source folder has to exist already, while the TWJ folder may be created below.
            if (this.textBoxOldTWSDirectory.Text == "" || !Directory.Exists(this.textBoxOldTWSDirectory.Text))
            {
                MessageBox.Show("The TWS Directory is not valid.", Application.ProductName);
                return;
            }
            // soll in das selbe Verzeichnis wie twj geschrieben werden ?
            if (this.checkBoxGoalDirectory.Checked)
            {
                // Only the TWJ box matters in checked mode, because its text is copied into the
                // goal TWS box right after.
                if (this.textBoxGoalTWJDirectory.Text == "")
                {
                    MessageBox.Show("The Goal TWJ Directory can not be empty.", Application.ProductName);
                    return;
                }
                if (this.textBoxGoalTWSDirectory.Text != this.textBoxGoalTWJDirectory.Text)
                {
                    // Checked mode always uses the TWJ folder as goal TWS, whatever the disabled
                    // box holds.
                    this.textBoxGoalTWSDirectory.Text = this.textBoxGoalTWJDirectory.Text;
                }
            }
            else
            {
                // In unchecked mode the TWJ box is not checked for emptiness here.
                if (this.textBoxGoalTWSDirectory.Text == "")
                {
                    MessageBox.Show("The Goal TWS Directory can not be empty.", Application.ProductName);
                    return;
                }
                if (!CheckGivenDir(this.textBoxGoalTWSDirectory.Text))
                {
                    // CheckGivenDir rejects ':', so the goal TWS name must be relative; each job
                    // places it below its own TWJ folder.
                    MessageBox.Show("Invalide Characters in the goal TWS directory", Application.ProductName);
                    return;
                }
            }
            // Exact text comparison; in checked mode this also stops the TWJ folder from being the
            // source folder.
            if (this.textBoxGoalTWSDirectory.Text == this.textBoxOldTWSDirectory.Text)
            {
                MessageBox.Show("The Goal TWS Directory can not be the same as the TWS Directory.", Application.ProductName);
                return;
            }
            // Only the top TWJ folder is created here; ProcessDirectory creates the subfolders.
            if (!Directory.Exists(this.textBoxGoalTWJDirectory.Text))
            {
                try
                {
                    Directory.CreateDirectory(this.textBoxGoalTWJDirectory.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("creating the Goal TWJ Directory failed\n" + ex.ToString(), Application.ProductName);
                    return;
                }
            }
            // The three paths go in as they stand. Relative subfolder names are appended inside
            // ProcessDirectory on each level of recursion.
            ProcessDirectory(this.textBoxOldTWSDirectory.Text, this.textBoxGoalTWJDirectory.Text, this.textBoxGoalTWSDirectory.Text);
            // DialogResult is set before the summary, so the dialog returns OK even when no file
            // was converted.
            this.DialogResult = DialogResult.OK;
            // Example: five .tws files, one without DOCUMENT/SYMBOLRESULT and one whose save
            // throws, give "3 of 5".
            MessageBox.Show(this._convertedFiles.ToString() + " of " + this._totalFiles.ToString() + " File(s) will be successfully converted!", Application.ProductName);
            this.Close();
        }

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

        /// <summary>
        /// Lets the user pick a .tws, .twj or .xml file and copies its CONFIGCODESPEC into a new
        /// DIFFERENCE document kept in _diffSpecXml. It also shows the chosen file name or clears
        /// it.
        /// </summary>
        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            try
            {
                // Falls back to the working directory when the configured job path cannot be read,
                // the same way the load handler does.
                of.InitialDirectory = Ixberel.IO.Configuration.Configuration.User.UserJobPath;
            }
            catch
            {
                of.InitialDirectory = Directory.GetCurrentDirectory();
            }
            // Builds four entries joined by "|": tws, twj, combined imports, xml. Each default
            // text can be overridden by a localization key and then passes through
            // createWinFilterString with its pattern.
            string filter = "";
            string postfix = "Symbolresult (*.tws)|*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref postfix);
            postfix = BasicFunctions.createWinFilterString(postfix, "*.tws");
            filter = filter + postfix + "|";
            postfix = "Job Files (*.twj)|*.twj";
            Localizator.Translate("DocumentManager.FileIO.Filter.twj", ref postfix);
            postfix = BasicFunctions.createWinFilterString(postfix, "*.twj");
            filter = filter + postfix + "|";
            postfix = "Job Imports (*.twj;*.tws)|*.twj;*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.JobImports", ref postfix);
            postfix = BasicFunctions.createWinFilterString(postfix, "*.twj;*.tws");
            filter = filter + postfix + "|";
            postfix = "Generic Xml-DataFormat (*.xml)|*.xml";
            Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref postfix);
            postfix = BasicFunctions.createWinFilterString(postfix, "*.xml");
            // The last entry gets no trailing "|", so the filter string ends on a pattern.
            filter += postfix;
            of.Filter = filter;
            // FilterIndex is one-based, so 2 preselects the job-file entry.
            of.FilterIndex = 2;
            of.RestoreDirectory = false;
            of.Multiselect = false;


            // Closing the dialog without choosing a file leaves the previous _diffSpecXml and file
            // text unchanged.
            DialogResult r = of.ShowDialog();
            if (r == DialogResult.OK)
            {
                try
                {
                    // Every failure path below resets this to null, so ProcessFile adds a
                    // DIFFERENCE element only after a successful import.
                    _diffSpecXml = new XmlDocument();
                    XmlDocument validateFile = new XmlDocument();
                    // A file that is not well-formed XML throws here and is reported by the catch
                    // below as a failed import.
                    validateFile.Load(of.FileName);
                    XmlNode diffInFile = null;
                    // Extension matching is case-sensitive, so ".TWJ" or ".XML" leaves diffInFile
                    // null and is reported as unsupported.
                    if (Path.GetExtension(of.FileName) == ".twj")
                    {
                        // A missing JOB or DOCUMENT element makes the second indexer run on null
                        // and throw; the catch below reports the import as failed.
                        diffInFile = validateFile.DocumentElement["JOB"]["DIFFERENCE"];
                    }
                    else if (Path.GetExtension(of.FileName) == ".tws")
                    {
                        diffInFile = validateFile.DocumentElement["DOCUMENT"]["DIFFERENCE"];
                    }
                    else if (Path.GetExtension(of.FileName) == ".xml")
                    {
                        // For .xml the root element itself must contain CONFIGCODESPEC directly.
                        // There is no JOB or DOCUMENT level in between.
                        diffInFile = validateFile.DocumentElement;
                    }

                    // A file without CONFIGCODESPEC under the chosen node is rejected rather than
                    // imported empty.
                    if (diffInFile != null && diffInFile["CONFIGCODESPEC"] != null)
                    {
                        XmlNode destinationDiff = _diffSpecXml.CreateElement("DIFFERENCE");
                        if (destinationDiff != null)
                        {
                            // Success needs both a true result from ReplaceNode and a non-null
                            // result from appending DIFFERENCE as the document root. Otherwise the
                            // import is cleared.
                            if (SettingFile.ReplaceNode("CONFIGCODESPEC", diffInFile, destinationDiff) && _diffSpecXml.AppendChild(destinationDiff) != null)
                            {
                                this.textBoxDiffFile.Text = of.FileName;
                                MessageBox.Show("The difference specification is successfully imported.", Application.ProductName);
                            }
                            else
                            {
                                this.textBoxDiffFile.Text = "";
                                _diffSpecXml = null;
                                MessageBox.Show("Importing difference specification failed.", Application.ProductName);
                            }
                        }
                    }
                    else
                    {
                        this.textBoxDiffFile.Text = "";
                        _diffSpecXml = null;
                        MessageBox.Show("The selected file doesn't support a difference specification to import!", Application.ProductName);
                    }
                }
                catch
                {
                    this.textBoxDiffFile.Text = "";
                    _diffSpecXml = null;
                    MessageBox.Show("Importing difference specification failed.", Application.ProductName);
                }
            }
        }

        /// <summary>
        /// The browser opens at the current source path. Cancelling keeps the old text.
        /// </summary>
        private void buttonSearchTWSDirectory_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.RootFolder = Environment.SpecialFolder.Desktop;
            fb.SelectedPath = this.textBoxOldTWSDirectory.Text;
            DialogResult r = fb.ShowDialog();
            if (r == DialogResult.OK)
            {
                this.textBoxOldTWSDirectory.Text = fb.SelectedPath;
            }
        }

        /// <summary>
        /// Assigning the TWJ text also raises textBoxGoalTWJDirectory_TextChanged, which mirrors
        /// the goal TWS box itself. The explicit check after the assignment then finds both boxes
        /// equal.
        /// </summary>
        private void buttonSearchTWJDirectory_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.RootFolder = Environment.SpecialFolder.Desktop;
            fb.SelectedPath = this.textBoxGoalTWJDirectory.Text;
            DialogResult r = fb.ShowDialog();
            if (r == DialogResult.OK)
            {
                this.textBoxGoalTWJDirectory.Text = fb.SelectedPath;
                if (checkBoxGoalDirectory.Checked && this.textBoxGoalTWSDirectory.Text != this.textBoxGoalTWJDirectory.Text)
                {
                    this.textBoxGoalTWSDirectory.Text = this.textBoxGoalTWJDirectory.Text;
                }
            }
        }

        /// <summary>
        /// Checked mode locks the goal TWS box to the TWJ folder text. Unchecked mode unlocks it
        /// and replaces its text with a relative default name, which discards any mirrored absolute
        /// path.
        /// </summary>
        private void checkBoxGoalDirectory_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxGoalDirectory.Checked)
            {
                this.textBoxGoalTWSDirectory.Enabled = false;
                this.textBoxGoalTWJDirectory.Enabled = true;
                this.buttonSearchTWJDirectory.Enabled = true;
                this.textBoxGoalTWSDirectory.Text = this.textBoxGoalTWJDirectory.Text;
            }
            else
            {
                this.textBoxGoalTWSDirectory.Enabled = true;
                // Default relative name; it passes CheckGivenDir since it has no ':' or wildcard.
                this.textBoxGoalTWSDirectory.Text = "TestRun";
            }
        }

        private void textBoxGoalTWJDirectory_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps the disabled goal TWS box mirrored while the box is checked.
            if (checkBoxGoalDirectory.Checked && this.textBoxGoalTWSDirectory.Text != this.textBoxGoalTWJDirectory.Text)
            {
                this.textBoxGoalTWSDirectory.Text = this.textBoxGoalTWJDirectory.Text;
            }
        }

        /// <summary>
        /// Depth-first: the .tws files of a folder are converted before its subfolders are entered.
        /// </summary>
        private void ProcessDirectory(string source, string destination, string goalTWS)
        {
            // filename holds the name relative to source, later with its extension changed, and
            // tempName keeps the unchanged relative name.
            string filename = "";
            string tempName = "";
            // Only files directly in source are listed here. Deeper levels come from the recursion
            // over subfolders below.
            string[] files = Directory.GetFiles(source, @"*.tws");
            foreach (string fileName in files)
            {
                // Source without a trailing separator, and the separator after it, are cut off:
                // "C:\Old" or "C:\Old\" and "C:\Old\a.tws" give "a.tws".
                filename = fileName.Substring(source.TrimEnd('\\', '/').Length + 1); // name der datei(relative zum source dir geholt
                tempName = filename;
                // Both spellings end up as lowercase ".twj"; the original relative name is kept in
                // tempName for the goal TWS path.
                filename = filename.Replace(".tws", ".twj"); //ändert name
                // Replace acts on every occurrence, not just the suffix: "x.tws_old.tws" becomes
                // "x.twj_old.twj". Mixed case such as ".Tws" stays unchanged and produces a job
                // name still ending in ".Tws".
                filename = filename.Replace(".TWS", ".twj"); //ändert name
                // löschen
                if (File.Exists(destination + @"\" + filename))
                {
                    try
                    {
                        // A stale job file is removed first; a failed delete is ignored.
                        File.Delete(destination + @"\" + filename);
                    }
                    catch (Exception)
                    {
                    }
                }
                // schreiben
                if (checkBoxGoalDirectory.Checked)
                {
                    // Checked mode gives each job its own goal TWS path mirroring the source tree;
                    // unchecked mode passes the same relative name to every file.
                    ProcessFile(fileName, destination + @"\" + filename, goalTWS + "\\" + tempName);
                }
                else
                {
                    ProcessFile(fileName, destination + @"\" + filename, goalTWS);
                }
            }
            // Subfolders are handled after all files of this level, and each one gets its own
            // recursive call.
            string[] directories = Directory.GetDirectories(source);
            foreach (string directoryName in directories)
            {
                // The job output folder is not a source folder and is not entered.
                if (string.Equals(Path.GetFullPath(directoryName).TrimEnd('\\'), Path.GetFullPath(this.textBoxGoalTWJDirectory.Text).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // Relative subfolder name: source "C:\Old" and "C:\Old\sub" give "sub". That name
                // is appended to both the TWJ destination and the goal TWS path.
                filename = directoryName.Substring(source.TrimEnd('\\', '/').Length + 1);
                // Subfolders of both target trees are created before recursing; a creation failure
                // is ignored, and the files in that folder then fail to save and stay uncounted.
                if (!Directory.Exists(destination + @"\" + filename))
			    {
                    try
                    {
                        Directory.CreateDirectory(destination + @"\" + filename);
                    }
                    catch (Exception)
                    {
                    }
			    }
                // The goal TWS subfolder is created in both modes, even though only checked mode
                // passes the deeper path into the recursion.
                if (!Directory.Exists(goalTWS + @"\" + filename))
                {
                    try
                    {
                        Directory.CreateDirectory(goalTWS + @"\" + filename);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (checkBoxGoalDirectory.Checked)
                {
                    // goalTWS descends in step with destination only when the box is checked.
                    ProcessDirectory(directoryName, destination + @"\" + filename, goalTWS + "\\" + filename);
                }
                else
                {
                    ProcessDirectory(directoryName, destination + @"\" + filename, goalTWS);
                }
            }           
        }

        /// <summary>
        /// Assembles VERIFIER/JOB from the .tws DOCUMENT children, a REFERENCE holding
        /// SYMBOLRESULT, the optional DIFFERENCE, and INSTRUCTIONS/STORAGE naming the result
        /// location. It then saves to twjpath. A return anywhere before Save leaves no job file,
        /// because ProcessDirectory has already deleted the old one.
        /// </summary>
        private void ProcessFile(string twspath, string twjpath, string goaltwspath)
        {
            // A fresh document per file, so nothing from the previous job carries over.
            _actualJob = new XmlDocument();
            _actualJob.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
            // Counted before loading, so unreadable files and files without DOCUMENT/SYMBOLRESULT
            // add to the total but never to _convertedFiles.
            this._totalFiles++;
            try
            {
                XmlDocument	inFile	= new XmlDocument();
                inFile.Load(twspath);
                // The XPath is relative to the root element, so it matches
                // root/DOCUMENT/SYMBOLRESULT whatever the root is named.
                XmlNodeList symbolResult = inFile.DocumentElement.SelectNodes("DOCUMENT/SYMBOLRESULT");
                // Files without a SYMBOLRESULT are skipped and no job file is written for them.
                if (symbolResult.Count == 0)
                {
                    return;
                }
                // Only the first DOCUMENT under the root is copied. If there is none, temp is null
                // and the ChildNodes access below throws into the outer catch.
                XmlNode temp = inFile.DocumentElement.SelectSingleNode("DOCUMENT");
                XmlNode job	= _actualJob.CreateElement("JOB");
                XmlNode reference	= _actualJob.CreateElement("REFERENCE");
                XmlNode symRes	= _actualJob.CreateElement("SYMBOLRESULT");
                XmlNode diffSpec = null;
                // DIFFERENCE is created only while an import is held, so jobs built without an
                // import carry no such element.
                if (this._diffSpecXml != null) diffSpec = _actualJob.CreateElement("DIFFERENCE");

                foreach (XmlNode node in temp.ChildNodes)
                {
                    try
                    {
                        // Each child of DOCUMENT is handed to ReplaceNode by name; one that throws
                        // is skipped so the rest still reach JOB.
                        SettingFile.ReplaceNode(node.Name, temp, job);
                    }
                    catch { }
                }
                try
                {
                    // SYMBOLRESULT is handed to ReplaceNode again, this time with REFERENCE as
                    // target. This happens after the child loop has already passed it to JOB by
                    // name.
                    SettingFile.ReplaceNode("SYMBOLRESULT", temp, reference);
                    job.AppendChild(reference);
                }
                catch { }

                if (diffSpec != null && this._diffSpecXml != null)
                {
                    try
                    {
                        // temp is reused for the imported DIFFERENCE root, whose CONFIGCODESPEC is
                        // copied into this job's own DIFFERENCE element.
                        temp = this._diffSpecXml.SelectSingleNode("DIFFERENCE");
                        SettingFile.ReplaceNode("CONFIGCODESPEC", temp, diffSpec);
                        job.AppendChild(diffSpec);
                    }
                    catch { }
                }
                XmlNode storage;
                string path, authority;
                // The resulting order of JOB's children is DOCUMENT children, REFERENCE,
                // DIFFERENCE if present, and INSTRUCTIONS last.
                XmlNode instructions = _actualJob.CreateElement("INSTRUCTIONS");
                if (instructions != null)
                {
                    storage = _actualJob.CreateElement("STORAGE");
                    path = "";
                    authority = "";
                    if (this.checkBoxGoalDirectory.Checked)
                    {
                        // With the box checked goaltwspath is the goal TWS folder plus the
                        // relative .tws name, so it splits into folder and file:
                        // "D:\Out\sub\a.tws" gives "D:\Out\sub" and "a.tws".
                        GetDirAndFile(goaltwspath, @"\", out path, out authority);
                        SettingFile.EditAttribute(_actualJob, storage, "USEDIRECTORY", path);
                        SettingFile.EditAttribute(_actualJob, storage, "USEFILENAME", authority);
                    }
                    else
                    {
                        // Unchecked, goaltwspath is the bare name from the text box and is placed
                        // below the job file's own folder: "D:\Out\sub\a.twj" with "TestRun"
                        // stores directory "D:\Out\sub\TestRun" and file name "a.tws".
                        GetDirAndFile(twjpath, @"\", out path, out authority);
                        SettingFile.EditAttribute(_actualJob, storage, "USEDIRECTORY", path + @"\" + goaltwspath);
                        SettingFile.EditAttribute(_actualJob, storage, "USEFILENAME", authority);
                    }
                    // Each AppendChild result is checked. A null result ends the method before
                    // Save, so that file is counted in the total only.
                    if (instructions.AppendChild(storage) == null) return;
                    if (job.AppendChild(instructions) == null) return;
                }
                // JOB goes under the VERIFIER root only after all its children are in place.
                if (_actualJob.DocumentElement.AppendChild(job) == null) return;
            }
            catch { return; }
            try
            {
                // Save writes to twjpath. Its folder came from ProcessDirectory, which may have
                // ignored a failed creation, and that failure lands in the catch below.
                _actualJob.Save(twjpath);
                // Counted only after Save succeeds.
                _convertedFiles++;
            }
            catch (Exception ex)
            {
                // The exception text is discarded. The file stays counted in _totalFiles only.
                ex.ToString();
                return;
            }
        }

        /// <summary>
        /// Splits at the last separator. path receives everything before it and fileName everything
        /// after it. "D:\Out\a.twj" gives "D:\Out" and "a.tws" after the suffix swap below.
        /// ProcessFile receives the second part in its variable authority.
        /// </summary>
        private void GetDirAndFile(string directory, string seprator, out string path, out string fileName) 
        {
            // With no separator n is -1 and Substring throws; the catch in ProcessFile then leaves
            // that file unconverted.
            int n = directory.LastIndexOf(seprator);
            // Example: "D:\Out\sub\a.tws" gives n at the last backslash, path "D:\Out\sub", and
            // file "a.tws", which is left as is because it does not end in ".twj".
            path = directory.Substring(0, n);
            fileName = directory.Substring(n + 1);
            // Only a lowercase ".twj" suffix is mapped back to ".tws"; any other name passes
            // through unchanged.
            if (fileName.EndsWith(".twj"))
            {
                int index = fileName.LastIndexOf(".twj");
                fileName = fileName.Substring(0, index) + ".tws";
            }
        }

		/// <summary>
		/// Backslashes are allowed, so nested relative names such as "Runs\Test" pass.
		/// </summary>
		private bool CheckGivenDir(string path)
        {
			// Empty text is rejected, though the Convert handler has already stopped on empty text
			// before it calls this method.
			if (path == string.Empty)
			{
				return false;
			}
			else if ((path.IndexOf(':') >= 0)||(path.IndexOf('*') >= 0)||(path.IndexOf('?') >= 0)||(path.IndexOf('"') >= 0)||(path.IndexOf('<') >= 0)||(path.IndexOf('>') >= 0)||(path.IndexOf('|') >= 0))
			{
				// Any one of these seven characters rejects the name. Each is rejected the same
				// way, with no message saying which one.
				return false;
			}
			// Everything else passes, including names with leading or trailing spaces or a leading
			// backslash.
			return true;
		}
	}
}
