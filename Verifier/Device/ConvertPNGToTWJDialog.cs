/*
 * Converts a folder tree of PNG images into XML job files (.twj), one per image, mirroring the
 * subfolder layout under a chosen output folder. The Convert button checks the text boxes, creates
 * the output root and calls ProcessDirectory. ProcessDirectory walks each folder recursively,
 * matches each numbered PNG to a row of the folder's first CSV, and hands every image to
 * ProcessFile. ProcessFile builds the job with the 1D or 2D converter, adds the imported CONFIG, a
 * STORAGE instruction naming where the .tws result belongs and a Base64 comment, then saves it.
 * The imported configuration (_configXml) and the two counters are form state shared across these
 * calls, and the counters are reset on each Convert click.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using System.Xml;
using System.IO;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing;

#endregion

namespace Verifier.Device
{
    /// <summary>
    /// Converts an PNG directory to a directory of TWJ's.
    /// </summary>
    internal class ConvertPNGToTWJDialog : Form
    {
        /// <summary>
        /// Holds the CONFIG element imported through the configuration button, wrapped in its own
        /// document; null when nothing was imported or the import failed, in which case ProcessFile
        /// adds no configuration to the jobs.
        /// </summary>
        private XmlDocument _configXml = null;
        /// <summary>
        /// The job document currently being built; ProcessFile overwrites it for every image and
        /// saves it from here.
        /// </summary>
        private XmlDocument _actualJob = null; //our actual job
        /// <summary>
        /// Number of job files actually saved in the current run; raised only after a successful
        /// Save in ProcessFile.
        /// </summary>
        private int _convertedFiles = 0;
        /// <summary>
        /// Number of images attempted in the current run, raised at the start of ProcessFile before
        /// anything can fail, so it is at least _convertedFiles.
        /// </summary>
        private int _totalFiles = 0;

        private XmlDocument _config;
        public XmlDocument Config
        {
            get
            {
                return _config;
            }
            set
            {
                _config = value;
            }
        }

        #region Dialog members 

        /// <summary>
        /// Designer container released in Dispose; it stays null because InitializeComponent never
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lablePNGDirectory;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxPNGDirectory;
        private System.Windows.Forms.Label labelConfig;
        private System.Windows.Forms.TextBox textBoxConfiguration;
        private System.Windows.Forms.Label labelGoalDirectory;
        private System.Windows.Forms.TextBox textBoxGoalTWJDirectory;
        private System.Windows.Forms.Button buttonSearchConfig;
        private System.Windows.Forms.Button buttonSearchPNGDirectory;
        private System.Windows.Forms.Button buttonSearchTWJDirectory;
        private System.Windows.Forms.Label labelGoalTWSDirectory;
        private System.Windows.Forms.CheckBox checkBoxGoalDirectory;
        private System.Windows.Forms.TextBox textBoxGoalTWSDirectory;
        #endregion

        #region Constructors & destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertPNGToTWJDialog"/> class.
        /// </summary>
        public ConvertPNGToTWJDialog()
        {
            // Required for Windows Form Designer support.
            InitializeComponent();

            // The same reset is repeated at the start of every Convert click, so the final message
            // only counts that run.
            _convertedFiles = 0;
            _totalFiles = 0;

        }

        #endregion

        #region Private generated handler functions

        /// <summary>
        /// Handles the Load event of the ConvertPNGToTWJDialog form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ConvertPNGToTWJDialog_Load(object sender, System.EventArgs e)
        {
            try
            {
                // If reading the user's job path throws, the catch below fills all three folders
                // with the process's current directory instead.
                String path = Configuration.User.UserJobPath;
                textBoxPNGDirectory.Text = path;
                textBoxGoalTWJDirectory.Text = path;
                textBoxGoalTWSDirectory.Text = path;
            }
            catch
            {
                textBoxPNGDirectory.Text = System.IO.Directory.GetCurrentDirectory();
                textBoxGoalTWJDirectory.Text = System.IO.Directory.GetCurrentDirectory();
                textBoxGoalTWSDirectory.Text = System.IO.Directory.GetCurrentDirectory();
            }

            // Runs after the texts are set so the localizer sees the finished form.
            Ixberel.IO.Localization.Localizator.Translate(this);
        }

        #endregion

        #region Private control handler functions

        /// <summary>
        /// Handles the Click event of the buttonConvert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonConvert_Click(object sender, System.EventArgs e)
        {
            // Both buttons are disabled and the wait cursor shown for the whole synchronous
            // conversion; the finally block restores them even when a validation check returns
            // early.
            buttonConvert.Enabled = false;
            buttonCancel.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                _convertedFiles = 0;
                _totalFiles = 0;

                // The source folder must exist; the output folders are only checked for being
                // non-empty and are created later when missing.
                if (textBoxPNGDirectory.Text == "" || !System.IO.Directory.Exists(textBoxPNGDirectory.Text))
                {
                    MessageBox.Show("The PNG Directory is not valid.", Application.ProductName);
                    return;
                }

                // When the box is checked the TWS folder is kept identical to the TWJ folder, so
                // only the TWJ folder needs validating.
                if (checkBoxGoalDirectory.Checked)
                {
                    if (textBoxGoalTWJDirectory.Text == "")
                    {
                        MessageBox.Show("The Goal TWJ Directory can not be empty.", Application.ProductName);
                        return;
                    }

                    if (textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
                    {
                        textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
                    }
                }
                else
                {
                    // Unchecked, the TWS text is treated as a folder name placed under each TWJ
                    // folder (see ProcessFile), so it must be non-empty and pass CheckGivenDir,
                    // which rejects ':' and therefore drive-qualified paths.
                    if (textBoxGoalTWSDirectory.Text == "")
                    {
                        MessageBox.Show("The Goal TWS Directory can not be empty.", Application.ProductName);
                        return;
                    }
                    else
                    {
                        if (!(CheckGivenDir(textBoxGoalTWSDirectory.Text)))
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


                // The output root is created up front; if that fails the exception text is shown
                // and no image is touched.
                try
                {
                    if (!(System.IO.Directory.Exists(textBoxGoalTWJDirectory.Text)))
                    {
                        System.IO.Directory.CreateDirectory(textBoxGoalTWJDirectory.Text);
                    }
                }
                catch (System.Exception ex1)
                {
                    MessageBox.Show("The Goal TWJ Directory can not be created.\n" + ex1.ToString(), Application.ProductName);
                    return;
                }

                // Runs on the UI thread; for a large tree the form stays unresponsive until every
                // file is processed.
                ProcessDirectory(textBoxPNGDirectory.Text, textBoxGoalTWJDirectory.Text, textBoxGoalTWSDirectory.Text);


                DialogResult = DialogResult.OK;
                // Reports saved versus attempted files, for example "7 of 9 File(s)" when two
                // images failed to convert or save; the dialog then closes with OK.
                MessageBox.Show(_convertedFiles.ToString() + " of " + _totalFiles.ToString() + " File(s) will be successfully converted!", Application.ProductName);
                Close();
            }
            finally
            {
                buttonConvert.Enabled = true;
                buttonCancel.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Handles the Click event of the buttonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog with Cancel and nothing written.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the buttonSearchConfig control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSearchConfig_Click(object sender, System.EventArgs e)
        {
            // Lets the user pick a .twj, .tws or .xml file whose CONFIG element is copied into
            // every job produced later.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            try
            {
                openFileDialog1.InitialDirectory = Configuration.User.UserJobPath;
            }
            catch
            {
                openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            }

            // Builds a four-entry filter string; each localized "description|pattern" pair is run
            // through createWinFilterString with its pattern and the pairs are joined with "|".
            string initialFilterString = "";
            string addFilterString = "Symbolresult (*.tws)|*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref addFilterString);
            addFilterString = BasicFunctions.createWinFilterString(addFilterString, "*.tws");
            initialFilterString += addFilterString + "|";
            addFilterString = "Job Files (*.twj)|*.twj";
            Localizator.Translate("DocumentManager.FileIO.Filter.twj", ref addFilterString);
            addFilterString = BasicFunctions.createWinFilterString(addFilterString, "*.twj");
            initialFilterString += addFilterString + "|";
            addFilterString = "Job Imports (*.twj;*.tws)|*.twj;*.tws";
            Localizator.Translate("DocumentManager.FileIO.Filter.JobImports", ref addFilterString);
            addFilterString = BasicFunctions.createWinFilterString(addFilterString, "*.twj;*.tws");
            initialFilterString += addFilterString + "|";
            addFilterString = "Generic Xml-DataFormat (*.xml)|*.xml";
            Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref addFilterString);
            addFilterString = BasicFunctions.createWinFilterString(addFilterString, "*.xml");
            initialFilterString += addFilterString;
            openFileDialog1.Filter = initialFilterString;
            // FilterIndex is 1-based, so 2 preselects the job-file (*.twj) filter.
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = false;
            openFileDialog1.Multiselect = false;

            DialogResult res = openFileDialog1.ShowDialog();

            if (res == DialogResult.OK)
            {
                try
                {
                    // A fresh target document is made before loading, so an earlier import is
                    // replaced; every failure path below sets it back to null.
                    _configXml = new System.Xml.XmlDocument();

                    XmlDocument doc = new System.Xml.XmlDocument();
                    // With no resolver set, loading fetches no external DTDs or entities
                    // referenced by the file.
                    doc.XmlResolver = null;
                    doc.Load(openFileDialog1.FileName);

                    System.Xml.XmlNode configN = null;

                    // The extension comparisons are case-sensitive, so a name ending in ".TWJ"
                    // leaves configN null and is reported as having no configuration.
                    if (System.IO.Path.GetExtension(openFileDialog1.FileName) == ".twj")
                    {
                        configN = doc.DocumentElement["JOB"];
                    }
                    else if (System.IO.Path.GetExtension(openFileDialog1.FileName) == ".tws")
                    {
                        configN = doc.DocumentElement["DOCUMENT"];
                    }
                    else if (System.IO.Path.GetExtension(openFileDialog1.FileName) == ".xml")
                    {
                        configN = doc.DocumentElement;
                    }

                    // The chosen node must have a direct CONFIG child: under JOB for .twj, under
                    // DOCUMENT for .tws, or under the root element for .xml.
                    if (configN != null && configN["CONFIG"] != null)
                    {
                        System.Xml.XmlNode conf = _configXml.CreateElement("CONFIG");
                        if (conf != null)
                        {
                            // The import is kept only if ReplaceNode reports success and the new
                            // CONFIG element becomes the root of _configXml; otherwise the text
                            // box and _configXml are cleared.
                            if (SettingFile.ReplaceNode("CONFIG", configN, conf) && _configXml.AppendChild(conf) != null)
                            {
                                textBoxConfiguration.Text = openFileDialog1.FileName;
                                MessageBox.Show("The Configuration is successfully imported.", Application.ProductName);
                            }
                            else
                            {
                                textBoxConfiguration.Text = "";
                                _configXml = null;
                                MessageBox.Show("Importing Configuration failed.", Application.ProductName);
                            }
                        }
                    }
                    else
                    {
                        // A file of a supported type but without the expected CONFIG node also
                        // clears any earlier import.
                        textBoxConfiguration.Text = "";
                        _configXml = null;
                        MessageBox.Show("The selected file doesn't support a Configuration to import!", Application.ProductName);

                    }
                }
                catch
                {
                    // Load or parse errors end here and clear any earlier import as well.
                    textBoxConfiguration.Text = "";
                    _configXml = null;
                    MessageBox.Show("Importing Configuration failed.", Application.ProductName);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonSearchPNGDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSearchPNGDirectory_Click(object sender, System.EventArgs e)
        {
            // Starts browsing at the folder currently typed in, and changes the text box only when
            // the user confirms.
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog1.SelectedPath = textBoxPNGDirectory.Text;
            DialogResult res = folderBrowserDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                textBoxPNGDirectory.Text = folderBrowserDialog1.SelectedPath;
            }

        }

        /// <summary>
        /// Handles the Click event of the buttonSearchTWJDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSearchTWJDirectory_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            // Picking a TWJ folder also mirrors it into the TWS box while the checkbox is set; the
            // TextChanged handler does the same for typed edits.
            folderBrowserDialog1.SelectedPath = textBoxGoalTWJDirectory.Text;
            DialogResult res = folderBrowserDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                textBoxGoalTWJDirectory.Text = folderBrowserDialog1.SelectedPath;
                if (checkBoxGoalDirectory.Checked)
                {
                    if (textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
                    {
                        textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the checkBoxGoalDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void checkBoxGoalDirectory_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked, the TWS box is locked because it follows the TWJ folder.
            if (checkBoxGoalDirectory.Checked)
            {
                textBoxGoalTWSDirectory.Enabled = false;
                textBoxGoalTWJDirectory.Enabled = true;
                buttonSearchTWJDirectory.Enabled = true;
            }
            else
            {
                textBoxGoalTWSDirectory.Enabled = true;
                textBoxPNGDirectory.Enabled = true;
                // Unchecked, the TWS box becomes editable and is preset to a relative folder name,
                // which ProcessFile appends under each TWJ folder.
                textBoxGoalTWSDirectory.Text = "TestRun";
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonSearchGoalTWSDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonSearchGoalTWSDirectory_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog1.SelectedPath = textBoxGoalTWSDirectory.Text;
            DialogResult res = folderBrowserDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                textBoxGoalTWSDirectory.Text = folderBrowserDialog1.SelectedPath;
            }

        }


        /// <summary>
        /// Handles the TextChanged event of the textBoxGoalTWJDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxGoalTWJDirectory_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps the TWS folder equal to the TWJ folder on every edit while the checkbox is
            // set, so the two never drift apart in that mode.
            if (checkBoxGoalDirectory.Checked)
            {
                if (textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
                {
                    textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
                }
            }
        }


        #endregion

        #region Private member functions

        /// <summary>
        /// Processes the directory.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="goalTWS">The goal TWS directory.</param>
        private void ProcessDirectory(String source, String destination, String goalTWS)
        {
            // Handles one source folder and recurses into its subfolders; destination and goalTWS
            // are the matching output folder and TWS setting for this level.
            string actFile = "";
            //get all PNG files
            string[] pngFiles = Directory.GetFiles(source,"*.png");

            string currentDir = "";

            //get all .csv files
            string[] csvFiles = Directory.GetFiles(source, "*.csv");

            // The lookup table is rebuilt for every folder, so each folder's images are matched
            // only against that folder's CSV.
            CSVPNGItems pngTable = new CSVPNGItems();
            CSVPNGItem pngItem = null;

            //fill our csv-table from the first .csv file
            if (csvFiles != null)
            {
                // Only the first CSV returned by GetFiles is read; any others in the folder are
                // ignored.
                if (csvFiles.Length > 0)
                {
                    //Maybe there are more then one csv?!
                    pngTable.CreatTableFromFile(csvFiles[0]);
                }
            }


            // -1 marks an image whose name did not parse as a number.
            int fileNr = -1;

            //now parse all png to those contents
            foreach (String file in pngFiles)
            {
                // Gives the name relative to the source folder: with source "C:\in\" trimmed to
                // "C:\in" (length 5), "C:\in\12.png".Substring(6) is "12.png".
                actFile = file.Substring(source.TrimEnd('\\', '/').Length + 1);
                currentDir = actFile;

                //find png in Table
                try
                {
                    //the file name is the string without its .png
                    String fileNrStr = actFile.Replace(".png", "");

                    // "12.png" becomes "12" and then 12; a name such as "abc.png", or "12.PNG"
                    // where the case-sensitive Replace leaves the extension, throws here and the
                    // image gets no CSV item.
                    fileNr = int.Parse(fileNrStr);

                    //get the regarding item from table
                    pngItem = pngTable.GetItemPerJobNr(fileNr);
                }
                catch (System.Exception)
                {
                    // Without a CSV item ProcessFile falls back to the 1D converter and writes an
                    // empty comment.
                    fileNr = -1;
                    pngItem = null;
                }

                // The job keeps the PNG name and adds the extension, so "12.png" is saved as
                // "12.png.twj".
                actFile += ".twj";
                //Check the exsitance of the target directoy
                if (System.IO.File.Exists(destination + "\\" + actFile))
                {
                    try
                    {
                        // An existing job of the same name is removed first; if deletion fails the
                        // error is ignored and Save later either overwrites it or fails, leaving
                        // the file uncounted.
                        System.IO.File.Delete(destination + "\\" + actFile);
                    }
                    catch (System.Exception) { }
                }


                // Checked, the TWS path passed on ends in the PNG name (for example
                // goalTWS\12.png), from which ProcessFile derives the folder and "12.tws";
                // unchecked, the raw TWS setting is passed and combined with the job path there.
                if (checkBoxGoalDirectory.Checked)
                {
                    ProcessFile(file, destination + "\\" + actFile, goalTWS + "\\" + currentDir, pngItem);
                }
                else
                {
                    ProcessFile(file, destination + "\\" + actFile, goalTWS, pngItem);
                }
            }


            // receive all copnnected directories
            string[] subdirs = Directory.GetDirectories(source);

            // Subfolders are mirrored under the output folders before recursing, so the output
            // tree follows the source tree.
            foreach (String subdir in subdirs)
            {
                // The job output folder is not a source folder and is not entered.
                if (string.Equals(Path.GetFullPath(subdir).TrimEnd('\\'), Path.GetFullPath(this.textBoxGoalTWJDirectory.Text).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // Relative subfolder name, computed the same way as the file name above.
                actFile = subdir.Substring(source.TrimEnd('\\', '/').Length + 1);

                //Check the exsitance of the target directoy
                if (!System.IO.Directory.Exists(destination + "\\" + actFile))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(destination + "\\" + actFile);
                    }
                    catch (System.Exception) { }

                }

                // In unchecked mode goalTWS is a relative name, so this path is resolved against
                // the process's current directory.
                if (!System.IO.Directory.Exists(goalTWS + "\\" + actFile))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(goalTWS + "\\" + actFile);
                    }
                    catch (System.Exception) { }
                }

                // Checked, the TWS folder descends together with the TWJ folder; unchecked, the
                // same relative TWS name is reused at every depth.
                if (checkBoxGoalDirectory.Checked)
                {
                    ProcessDirectory(subdir, destination + "\\" + actFile, goalTWS + "\\" + actFile);
                }
                else
                {
                    ProcessDirectory(subdir, destination + "\\" + actFile, goalTWS);
                }
            }
        }

        /// <summary>
        /// Processes the file.
        /// </summary>
        /// <param name="xmlpath">The PNG source path.</param>
        /// <param name="twjpath">The target job path.</param>
        /// <param name="goaltwspath">The goal TWS path.</param>
        /// <param name="jobItem">The matching CSV item, or null.</param>
        private void ProcessFile(String xmlpath, String twjpath, String goaltwspath, CSVPNGItem jobItem)
        {
            // Counted before any work, so images that fail to convert or save still appear in the
            // total.
            _totalFiles++;

            //parse png file to XmlDocument
            try
            {
                // The CSV item's Is1D flag picks the converter; images with no item always go
                // through the 1D converter.
                if (jobItem != null)
                {
                    if (jobItem.Is1D)
                    {
                        _actualJob = ConvertPNGTo1DJob(xmlpath);
                    }
                    else
                    {
                        _actualJob = ConvertPNGTo2DJob(xmlpath);
                    }
                }
                else
                {
                    _actualJob = ConvertPNGTo1DJob(xmlpath);
                }

                // A null job means the image could not be read or was not 8-bit indexed; the image
                // is skipped without being counted as converted.
                if (_actualJob == null)
                {
                    return;
                }


                // append instructions to export to STORAGE
                XmlNode jobN = _actualJob.DocumentElement.SelectSingleNode("JOB");

                // The imported configuration, if any, goes into every job.
                if (_configXml != null && !SettingFile.ReplaceNode("CONFIG", _configXml.DocumentElement, jobN))
                {
                    return;
                }

                // storage and instruction attributes are provided by user
                XmlNode instrNod = _actualJob.CreateElement("INSTRUCTIONS");
                // CreateElement returns a new element, so the INSTRUCTIONS block is always built
                // and attached.
                if (instrNod != null)
                {
                    // STORAGE USEDIRECTORY="" USEFILENAME=""
                    XmlNode storeNod = _actualJob.CreateElement("STORAGE");
                    string useDir = "";
                    string useFile = "";

                    // Example: goaltwspath "D:\out\12.png" gives USEDIRECTORY "D:\out" and
                    // USEFILENAME "12.tws", so the result lands next to the job.
                    if (checkBoxGoalDirectory.Checked)
                    {
                        GetDirAndFile(goaltwspath, "\\", ref useDir, ref useFile);
                        SettingFile.EditAttribute(_actualJob, storeNod, "USEDIRECTORY", useDir);
                        SettingFile.EditAttribute(_actualJob, storeNod, "USEFILENAME", useFile);
                    }
                    else
                    {
                        // Example: twjpath "D:\out\12.png.twj" with goaltwspath "TestRun" gives
                        // USEDIRECTORY "D:\out\TestRun" and USEFILENAME "12.png.tws", since only
                        // the last extension is replaced.
                        GetDirAndFile(twjpath, "\\", ref useDir, ref useFile);
                        SettingFile.EditAttribute(_actualJob, storeNod, "USEDIRECTORY", useDir + "\\" + goaltwspath);
                        SettingFile.EditAttribute(_actualJob, storeNod, "USEFILENAME", useFile);
                    }



                    // append instructions
                    if (instrNod.AppendChild(storeNod) == null)
                    {
                        return;
                    }



                    // attach to job
                    if (jobN.AppendChild(instrNod) == null)
                    {
                        return;
                    }
                }



                // Stays empty when no CSV item was found, so the COMMENT then has an empty Base64
                // VALUE.
                string strComment = "";
                if (jobItem != null)
                {
                    strComment += "Job number: " + jobItem.JobNr.ToString() + "\n";
                    strComment += "Code Type: " + jobItem.CodeType.ToString() + "\n";
                    strComment += "Code Content: " + jobItem.CodeContent + "\n \n";
                    // The whole CSV content of the item is appended last, after a blank line
                    // separating it from the summary fields.
                    strComment += "Contents in CSV:\n" + jobItem.Content;
                }

                // create comment for job file and append to it
                XmlNode commentN = _actualJob.CreateElement("COMMENT");
                // The comment text is stored as Base64 of its UTF-8 bytes, so line breaks and
                // non-ASCII characters survive as an attribute value; ENCODE records that
                // encoding.
                SettingFile.InsertAttribute(_actualJob, commentN, "ENCODE", "Utf8");
                SettingFile.InsertAttribute(_actualJob, commentN, "VALUE", Convert.ToBase64String(Encoding.UTF8.GetBytes(strComment)));

                if (jobN.AppendChild(commentN) == null)
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            // try to save job file
            try
            {
                // The converted count rises only when Save succeeds.
                _actualJob.Save(twjpath);
                _convertedFiles++;
            }
            catch (System.Exception exc)
            {
                // A failed save is dropped silently; it only shows up as the gap between converted
                // and total in the final message.
                exc.ToString();
            }
        }

        /// <summary>
        /// Splits a path into its directory and a file name with .tws extension.
        /// </summary>
        /// <param name="directory">The full path.</param>
        /// <param name="seprator">The separator.</param>
        /// <param name="path">The directory part.</param>
        /// <param name="fileName">The file name part.</param>
        private void GetDirAndFile(String directory, string seprator, ref string path, ref string fileName)
        {
            // Example: "D:\out\12.png" with "\\" gives index 6, path "D:\out" and file name
            // "12.png", which becomes "12.tws".
            int index = directory.LastIndexOf(seprator);

            path = directory.Substring(0, index);

            fileName = directory.Substring(index + 1);
            // Only the last extension is swapped; a name already ending in ".tws" is kept as is,
            // and the enclosing try in ProcessFile catches any exception thrown here.
            if (!fileName.EndsWith(".tws"))
            {
                int indexLast = fileName.LastIndexOf('.');
                string temp = fileName.Substring(0, indexLast);
                fileName = temp + ".tws";
            }

        }

        /// <summary>
        /// Checks the given directory for invalid characters.
        /// </summary>
        /// <param name="path">The directory.</param>
        /// <returns>true if the directory is usable.</returns>
        private bool CheckGivenDir(String path)
        {
            // An empty string is rejected before the character scan.
            if (path == string.Empty)
            {
                return false;
            }

            // Any of : * ? " < > | makes the name unusable; ':' also excludes absolute paths such
            // as "C:\x", matching the relative-folder use in unchecked mode.
            if ((path.IndexOf(':') >= 0) || (path.IndexOf('*') >= 0) || (path.IndexOf('?') >= 0) || (path.IndexOf('"') >= 0) ||
                (path.IndexOf('<') >= 0) || (path.IndexOf('>') >= 0) || (path.IndexOf('|') >= 0))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Converts the PNG to XML job.
        /// </summary>
        /// <param name="pngfile">The file name of pngfile.</param>
        /// <returns></returns>
        private XmlDocument ConvertPNGTo1DJob(String pngfile)
        {
            // Builds a 1D job from one scan line of an 8-bit indexed PNG; any other pixel format,
            // or any exception, returns null.
            Bitmap pngFile = null;
            try
            {
                // FromFile keeps the image file open until the bitmap is disposed, which the
                // finally block does.
                pngFile = (Bitmap)Image.FromFile(pngfile, false);

                // The whole image is locked in its native pixel format so raw bytes can be copied
                // out.
                BitmapData pngData = pngFile.LockBits(new Rectangle(0, 0, pngFile.Width, pngFile.Height), ImageLockMode.ReadWrite, pngFile.PixelFormat);

                // Stride is the byte length of one stored row including padding, so row r starts
                // at r * stride.
                int stride = pngData.Stride; // It can be different than width
                byte[] pngBuffer = new byte[stride * pngFile.Height];

                // One byte per pixel of a single row, which matches 8 bits per pixel.
                byte[] buffer = new byte[pngFile.Width];

                // Middle row by integer division: a height of 9 selects row 4 (rows 0 to 8).
                int lineNr = pngFile.Height / 2;
                
                // Want to Copy the whole image
                System.Runtime.InteropServices.Marshal.Copy(pngData.Scan0, pngBuffer, 0, pngBuffer.Length);
                pngFile.UnlockBits(pngData);


                // Only 8-bit indexed images are converted; for every other format the try block
                // ends without returning a document.
                if (pngFile.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    //image is 8 bpp so we take the middle line
                    Array.Copy(pngBuffer, lineNr * stride, buffer, 0, buffer.Length);

                    //create a simple binarization
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        // Threshold at 50: a value of 49 becomes 20 and 50 becomes 160, leaving
                        // only two levels in the scan line.
                        if (buffer[i] < 50)
                        {
                            buffer[i] = 20;
                        }
                        else
                        {
                            buffer[i] = 160;
                        }
                    }

                    XmlDocument doc = new XmlDocument();
                    string xmlString = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><JOB><SCAN>";

                    //Create the Header
                    xmlString += "<HEADER APERTURE=\"6\" DEVICE=\"10\" WAVELENGTH=\"625\" SERIALNO=\"0030.207.105-99999-4\"";

                    //Get the Date now
                    DateTime now = DateTime.Now;

                    //translate the year
                    int year = now.Year;
                    // Two-digit year: 2024 becomes 24, 1999 becomes 99.
                    if (year >= 2000)
                    {
                        year = year - 2000;
                    }
                    else
                    {
                        year = year - 1900;
                    }

                    //calculate date and time string
                    String dateNow = now.Day.ToString("00") + '-' + now.Month.ToString("00") + '-' + year.ToString("00");
                    // Date and time use dashes with two digits each, for example DATE "05-03-24"
                    // and TIME "14-07-09".
                    String timeNow = now.Hour.ToString("00") + '-' + now.Minute.ToString("00") + '-' + now.Second.ToString("00");

                    //create the date field
                    xmlString += " DATE=\"" + dateNow + "\" TIME=\"" + timeNow + "\" NUMBER=\"3\" />";

                    //Create the Calibration
                    xmlString += "<CALIB CALIBRATED=\"0\" FACTOR=\"20000\" TRADFACTOR=\"206\" />";

                    //Create the Scan Data
                    xmlString += "<DATA BITPERVALUE=\"8\" SIZE=\"" + buffer.Length.ToString() + "\">555</DATA></SCAN></JOB></VERIFIER>"; //555 is a placeholder for scanrasterdata in xml

                    //Load Doc
                    doc.LoadXml(xmlString);

                    // Job and scan each receive a new GUID, so converting the same image twice
                    // yields different IDs.
                    XmlNode jobNode = doc.DocumentElement.SelectSingleNode("JOB");
                    XmlAttribute jobID = doc.CreateAttribute("ID");
                    jobID.AppendChild(doc.CreateTextNode(Guid.NewGuid().ToString()));
                    jobNode.Attributes.Append(jobID);

                    XmlNode scanNode = jobNode.SelectSingleNode("SCAN");
                    XmlAttribute scanID = doc.CreateAttribute("ID");
                    scanID.AppendChild(doc.CreateTextNode(Guid.NewGuid().ToString()));
                    scanNode.Attributes.Append(scanID);

                    // SIZE was already written as the row length; the placeholder content of DATA
                    // is handed with the buffer to BytesToXmlImageData.
                    XmlNode dataNode = scanNode["DATA"];
                    if (dataNode != null)
                    {
                        BasicFunctions.BytesToXmlImageData(buffer, ref doc, dataNode);
                    }
                    // The bitmap is released before returning; the finally block disposes it as
                    // well.
                    pngFile.Dispose();
                    
                    return doc;
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }
            finally
            {
                if (pngFile != null)
                {
                    pngFile.Dispose();
                }
            }

            // Reached for non-indexed formats and after any exception.
            return null;
        }

        /// <summary>
        /// Converts the PNG to XML job.
        /// </summary>
        /// <param name="pngfile">The file name of pngfile.</param>
        /// <returns></returns>
        private XmlDocument ConvertPNGTo2DJob(String pngfile)
        {
            // Builds a 2D job holding the full 8-bit image; returns null for other pixel formats
            // or on any exception.
            Bitmap pngFile = null;
            try
            {
                pngFile = (Bitmap)Image.FromFile(pngfile, false);

                BitmapData pngData = pngFile.LockBits(new Rectangle(0, 0, pngFile.Width, pngFile.Height), ImageLockMode.ReadWrite, pngFile.PixelFormat);

                int stride = pngData.Stride; // It can be different than width
                byte[] pngBuffer = new byte[stride * pngFile.Height];
                byte[] buffer = new byte[pngFile.Width * pngFile.Height];

                // Want to Copy the whole image
                System.Runtime.InteropServices.Marshal.Copy(pngData.Scan0, pngBuffer, 0, pngBuffer.Length);
                pngFile.UnlockBits(pngData);


                #region Resolution
                //our resolution-format for the twj is 0.0001 inch
                // 25400 0.0001 inch per meter
                float scale = 25400.0F / pngFile.HorizontalResolution;
                #endregion

                // Bytes per row beyond the image width, skipped when unpacking rows into the
                // gap-free buffer.
                int paddingInScanLine = 0;
                int index = 0;
                int bufferCounter = 0;

                if (pngFile.PixelFormat == PixelFormat.Format8bppIndexed)
                {
                    // Every palette entry i is set to the grey (i, i, i), and the edited palette
                    // is written back to the bitmap.
                    ColorPalette pngPalette = pngFile.Palette;
                    for (int i = 0; i < pngPalette.Entries.Length; i++)
                    {
                        //calc the color where r=g=b=Index (should be grey)
                        pngPalette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    pngFile.Palette = pngPalette;

                    // Example: width 10 with stride 12 gives padding 2, so each row copies 10
                    // bytes and skips 2, filling buffer with width * height bytes in row order.
                    paddingInScanLine = stride - pngFile.Width;
                    index = bufferCounter = 0;

                    // index walks the padded source and bufferCounter the packed target, so after
                    // each row index has advanced by exactly one stride.
                    for (int height = 0; height < pngFile.Height; ++height)
                    {

                        for (int width = 0; width < pngFile.Width; ++width)
                        {
                            buffer[bufferCounter] = pngBuffer[index];
                            index++;
                            bufferCounter++;
                        }

                        index += paddingInScanLine;

                    }



                    XmlDocument doc = new XmlDocument();
                    // The 2D template marks the scan as not live and not calibrated, and its DATA
                    // element has TYPE 20 with 8 bits per value.
                    string xmlString = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><JOB><SCAN ISLIVESCAN=\"0\" CALIBRATED=\"0\">";

                    //Create the Header
                    xmlString += "<HEADER APERTURE=\"6\" DEVICE=\"9\" WAVELENGTH=\"625\" LIGHTSOURCE=\"0\" OBJECTIVE=\"99\" SERIALNO=\"0030.025.100-99999-4\"";

                    //Get the Date now
                    DateTime now = DateTime.Now;

                    //translate the year
                    int year = now.Year;
                    if (year >= 2000)
                    {
                        year = year - 2000;
                    }
                    else
                    {
                        year = year - 1900;
                    }

                    //calculate date and time string
                    String dateNow = now.Day.ToString("00") + '-' + now.Month.ToString("00") + '-' + year.ToString("00");
                    String timeNow = now.Hour.ToString("00") + '-' + now.Minute.ToString("00") + '-' + now.Second.ToString("00");

                    //create the date field
                    xmlString += " DATE=\"" + dateNow + "\" TIME=\"" + timeNow + "\" NUMBER=\"3\" />";

                    //Create the Calibration
                    xmlString += "<CALIB CALIBRATED=\"0\" SCALE=\"" + scale.ToString(lang) + "\" GT=\"71\" GT_METHOD=\"5\"";

                    // The grey range spans 0 to 255, matching the full 8-bit value range of the
                    // buffer.
                    xmlString += " GT_WEIGHT=\"0.710000\"><RANGE GREYMAX=\"255\" GREY100=\"255\" GREY0=\"0\" /></CALIB>";

                    //Create the Scan Data
                    xmlString += "<DATA TYPE=\"20\" BITPERVALUE=\"8\" WIDTH=\"16\" HEIGHT=\"16\">555</DATA></SCAN></JOB></VERIFIER>"; //555 is a placeholder for scanrasterdata in xml

                    //Load Doc
                    doc.LoadXml(xmlString);

                    XmlNode jobNode = doc.DocumentElement.SelectSingleNode("JOB");
                    XmlAttribute jobID = doc.CreateAttribute("ID");
                    jobID.AppendChild(doc.CreateTextNode(Guid.NewGuid().ToString()));
                    jobNode.Attributes.Append(jobID);

                    XmlNode scanNode = jobNode.SelectSingleNode("SCAN");
                    XmlAttribute scanID = doc.CreateAttribute("ID");
                    scanID.AppendChild(doc.CreateTextNode(Guid.NewGuid().ToString()));
                    scanNode.Attributes.Append(scanID);

                    XmlNode dataNode = scanNode["DATA"];
                    if (dataNode != null)
                    {
                        // WIDTH and HEIGHT in the template are placeholders of 16 and are replaced
                        // with the real image size before the pixel data is written.
                        dataNode.Attributes["WIDTH"].Value = pngFile.Width.ToString();
                        dataNode.Attributes["HEIGHT"].Value = pngFile.Height.ToString();
                        BasicFunctions.BytesToXmlImageData(buffer, ref doc, dataNode);
                    }

                    pngFile.Dispose();

                    return doc;
                }

            }
            catch
            {
            }
            finally
            {
                if (pngFile != null)
                {
                    pngFile.Dispose();
                }
            }

            return null;
        }

        /// <summary>
        /// Shared culture used to format the calibration scale, so the written number does not
        /// depend on the current thread's culture.
        /// </summary>
        private static CultureInfo lang = BasicFunctions.DefaultCulture;

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released on an explicit dispose; the base Form then
            // disposes its controls.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lablePNGDirectory = new System.Windows.Forms.Label();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxPNGDirectory = new System.Windows.Forms.TextBox();
            this.labelConfig = new System.Windows.Forms.Label();
            this.textBoxConfiguration = new System.Windows.Forms.TextBox();
            this.labelGoalDirectory = new System.Windows.Forms.Label();
            this.textBoxGoalTWJDirectory = new System.Windows.Forms.TextBox();
            this.buttonSearchConfig = new System.Windows.Forms.Button();
            this.buttonSearchPNGDirectory = new System.Windows.Forms.Button();
            this.buttonSearchTWJDirectory = new System.Windows.Forms.Button();
            this.labelGoalTWSDirectory = new System.Windows.Forms.Label();
            this.checkBoxGoalDirectory = new System.Windows.Forms.CheckBox();
            this.textBoxGoalTWSDirectory = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lablePNGDirectory
            // 
            this.lablePNGDirectory.Location = new System.Drawing.Point(12, 15);
            this.lablePNGDirectory.Name = "lablePNGDirectory";
            this.lablePNGDirectory.Size = new System.Drawing.Size(180, 13);
            this.lablePNGDirectory.TabIndex = 0;
            this.lablePNGDirectory.Text = "Directory of PNG:";
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(708, 187);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxPNGDirectory
            // 
            this.textBoxPNGDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPNGDirectory.Location = new System.Drawing.Point(198, 12);
            this.textBoxPNGDirectory.Name = "textBoxPNGDirectory";
            this.textBoxPNGDirectory.Size = new System.Drawing.Size(563, 20);
            this.textBoxPNGDirectory.TabIndex = 1;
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
            this.textBoxConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.textBoxGoalTWJDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGoalTWJDirectory.Location = new System.Drawing.Point(198, 64);
            this.textBoxGoalTWJDirectory.Name = "textBoxGoalTWJDirectory";
            this.textBoxGoalTWJDirectory.Size = new System.Drawing.Size(563, 20);
            this.textBoxGoalTWJDirectory.TabIndex = 6;
            this.textBoxGoalTWJDirectory.TextChanged += new System.EventHandler(this.textBoxGoalTWJDirectory_TextChanged);
            // 
            // buttonSearchConfig
            // 
            this.buttonSearchConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchConfig.Location = new System.Drawing.Point(764, 38);
            this.buttonSearchConfig.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearchConfig.Name = "buttonSearchConfig";
            this.buttonSearchConfig.Size = new System.Drawing.Size(56, 20);
            this.buttonSearchConfig.TabIndex = 4;
            this.buttonSearchConfig.Text = "...";
            this.buttonSearchConfig.UseVisualStyleBackColor = true;
            this.buttonSearchConfig.Click += new System.EventHandler(this.buttonSearchConfig_Click);
            // 
            // buttonSearchPNGDirectory
            // 
            this.buttonSearchPNGDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchPNGDirectory.Location = new System.Drawing.Point(764, 12);
            this.buttonSearchPNGDirectory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonSearchPNGDirectory.Name = "buttonSearchPNGDirectory";
            this.buttonSearchPNGDirectory.Size = new System.Drawing.Size(56, 20);
            this.buttonSearchPNGDirectory.TabIndex = 9;
            this.buttonSearchPNGDirectory.Text = "...";
            this.buttonSearchPNGDirectory.UseVisualStyleBackColor = true;
            this.buttonSearchPNGDirectory.Click += new System.EventHandler(this.buttonSearchPNGDirectory_Click);
            // 
            // buttonSearchTWJDirectory
            // 
            this.buttonSearchTWJDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.textBoxGoalTWSDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGoalTWSDirectory.Enabled = false;
            this.textBoxGoalTWSDirectory.Location = new System.Drawing.Point(198, 126);
            this.textBoxGoalTWSDirectory.Name = "textBoxGoalTWSDirectory";
            this.textBoxGoalTWSDirectory.Size = new System.Drawing.Size(563, 20);
            this.textBoxGoalTWSDirectory.TabIndex = 13;
            // 
            // ConvertPNGToTWJDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 223);
            this.Controls.Add(this.textBoxGoalTWSDirectory);
            this.Controls.Add(this.checkBoxGoalDirectory);
            this.Controls.Add(this.labelGoalTWSDirectory);
            this.Controls.Add(this.buttonSearchTWJDirectory);
            this.Controls.Add(this.buttonSearchPNGDirectory);
            this.Controls.Add(this.buttonSearchConfig);
            this.Controls.Add(this.textBoxGoalTWJDirectory);
            this.Controls.Add(this.labelGoalDirectory);
            this.Controls.Add(this.textBoxConfiguration);
            this.Controls.Add(this.labelConfig);
            this.Controls.Add(this.textBoxPNGDirectory);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.lablePNGDirectory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 248);
            this.Name = "ConvertPNGToTWJDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert Job Dialog";
            this.Load += new System.EventHandler(this.ConvertPNGToTWJDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
