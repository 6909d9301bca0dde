/*
 * Windows Forms dialog that converts every file under a chosen source directory tree from a binary
 * scan format into an XML job file under a mirrored directory tree. Pressing Convert validates the
 * directories and then walks the tree recursively. For each file it runs CreateScan to parse the
 * bytes into a SCAN element, adds an INSTRUCTIONS/STORAGE element naming a .tws target, and, when
 * Config was set, adds a CONFIG element that SetConfig adjusts. CreateScan stores the grade,
 * standard flag and two IXRORIO values in fields, so it must run before SetConfig for the same
 * file. The counters behind the final message are also fields, reset on each Convert click.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
  internal class ConvertPCScan16ToTWJDialog : System.Windows.Forms.Form
	{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lableTWSDirectory;
    private System.Windows.Forms.Button buttonConvert;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TextBox textBoxOldTWSDirectory;
    private System.Windows.Forms.Label labelDiffSpec;
    private System.Windows.Forms.TextBox textBoxDiffFile;
    private System.Windows.Forms.Label labelGoalDirectory;
    private System.Windows.Forms.TextBox textBoxGoalTWJDirectory;
    private System.Windows.Forms.Button buttonSearch;
    private System.Windows.Forms.Button buttonSearchTWSDirectory;
    private System.Windows.Forms.Button buttonSearchTWJDirectory;
    /// <summary>
    /// Set only through the Config property; when it is null, ProcessFile writes jobs without a
    /// CONFIG element.
    /// </summary>
    private System.Xml.XmlDocument	 _config;
    /// <summary>
    /// Filled by buttonSearch_Click with a single DIFFERENCE element, and reset to null whenever an
    /// import fails.
    /// </summary>
    private System.Xml.XmlDocument	 _diffSpecXml;
    /// <summary>
    /// Rebuilt from scratch at the start of each ProcessFile call, so it only ever holds the job
    /// being written.
    /// </summary>
    private System.Xml.XmlDocument  _actualJob;
    /// <summary>
    /// Both counters are reset on each Convert click; _totalFiles counts every file reached, while
    /// _convertedFiles counts only files whose job was saved.
    /// </summary>
    private int                     _convertedFiles;
    private int                     _totalFiles;
    private System.Windows.Forms.Label labelGoalTWSDirectory;
    private System.Windows.Forms.CheckBox checkBoxGoalDirectory;
    private System.Windows.Forms.TextBox textBoxGoalTWSDirectory;
    /// <summary>
    /// Written by CreateScan from fixed offsets in the scan bytes and read by SetConfig when it
    /// edits the IXRORIO_SC and IXRORIO_EC elements of the same file.
    /// </summary>
    private int _ixrorio_SC, _ixrorio_EC;

   protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds and places the controls and wires their events. The check box starts checked, so the
    /// goal TWS box starts disabled and mirrors the TWJ directory.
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
      this.lableTWSDirectory.Text = "PC Scan 16 (IXRORIO File)  Directory:";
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
      this.textBoxDiffFile.Enabled = false;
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
      this.buttonSearch.Enabled = false;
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
      // ConvertPCScan16ToTWJDialog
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
      this.Name = "ConvertPCScan16ToTWJDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Convert IXRORIO to Job Dialog";
      this.Load += new System.EventHandler(this.ConvertTWSToTWJ_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

		/// <summary>
		/// The document's root element is the source of the CONFIGCONTROL, CONFIGCODESPEC,
		/// CONFIGDECODE and CONFIGVERIFY sections copied into each job.
		/// </summary>
		public System.Xml.XmlDocument Config
		{
			get
			{
				return this._config;
			}
			set
			{
				this._config = value;
			}
		}

		/// <summary>
		/// Stays -1 until CreateScan parses a grade digit and multiplies it by 10; for example,
		/// digit byte 0x33 gives 3 and then 30, which SetConfig writes as the NOMINAL GRADE.
		/// </summary>
		int _selectedGrade = -1;
    /// <summary>
    /// Any value above 0 makes SetConfig write ANSI="0"; 0 writes "1".
    /// </summary>
    int _isCENStandard = 1;
		string _measureDate = "";
		string _measureTime = "";

    public ConvertPCScan16ToTWJDialog()
    {
      InitializeComponent();
      _convertedFiles = 0;
      _totalFiles = 0;
    }

    private void ConvertTWSToTWJ_Load(object sender, System.EventArgs e)
    {
      try
      {
        // If reading the user job path throws, all three boxes fall back to the process's current
        // directory.
        string helpPath = Ixberel.IO.Configuration.Configuration.User.UserJobPath;
        textBoxOldTWSDirectory.Text = helpPath;
        textBoxGoalTWJDirectory.Text = helpPath;
        textBoxGoalTWSDirectory.Text = helpPath;
      }
      catch
      {
        textBoxOldTWSDirectory.Text = Directory.GetCurrentDirectory();
        textBoxGoalTWJDirectory.Text = Directory.GetCurrentDirectory();
        textBoxGoalTWSDirectory.Text = Directory.GetCurrentDirectory();
      }

      // Runs after the texts are filled, so the localized texts replace the designer texts.
      Localizator.Translate(this);
    }

    // the user click the convert button
    private void buttonConvert_Click(object sender, System.EventArgs e)
    {
      // Counters are cleared first, so the closing message reports only this run.
      _convertedFiles = 0;
      _totalFiles = 0;

      if (textBoxOldTWSDirectory.Text == "" || !Directory.Exists(textBoxOldTWSDirectory.Text))
      {
        MessageBox.Show("The Directory of PC-Scan 16 Files is not valid.", Application.ProductName);
        return;
      }
      // With the box checked, the goal TWS directory is forced to equal the TWJ directory before
      // conversion starts.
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
        if (textBoxGoalTWSDirectory.Text == "")
        {
          MessageBox.Show("The Goal TWS Directory can not be empty.", Application.ProductName);
          return;
        }
        // CheckGivenDir rejects ':', so in this branch a drive-qualified path such as "C:\x" is
        // refused, while a relative name such as the default "TestRun" passes.
        if (!CheckGivenDir(textBoxGoalTWSDirectory.Text))
        {
          MessageBox.Show("Invalide Characters in the goal TWS directory", Application.ProductName);
          return;
        }
      }
      // Only the TWJ root is created here; ProcessDirectory creates the subdirectories as it
      // descends.
      if (!Directory.Exists(textBoxGoalTWJDirectory.Text))
      {
        try
        {
          Directory.CreateDirectory(textBoxGoalTWJDirectory.Text);
        }
        catch (Exception ee)
        {
          MessageBox.Show("creating the Goal TWJ Directory failed\n" + ee.ToString(),
            Application.ProductName);
          return;
        }
      }

      // ProcessDirectory and ProcessFile catch their own errors per file, so this call returns
      // after the whole tree is walked.
      this.ProcessDirectory(textBoxOldTWSDirectory.Text, textBoxGoalTWJDirectory.Text, textBoxGoalTWSDirectory.Text);

      // DialogResult is set before the message box, so the caller sees OK even when no file was
      // converted.
      this.DialogResult = DialogResult.OK;
      MessageBox.Show(_convertedFiles.ToString() + " of " + _totalFiles.ToString() + " File(s) will be successfully converted!", Application.ProductName);
      this.Close();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// Lets the user pick a .tws, .twj or .xml file and copies its CONFIGCODESPEC section into a
    /// new DIFFERENCE element held in _diffSpecXml.
    /// </summary>
    private void buttonSearch_Click(object sender, System.EventArgs e)
    {
      OpenFileDialog openDialog = new OpenFileDialog();
      try
      {
        openDialog.InitialDirectory = Ixberel.IO.Configuration.Configuration.User.UserJobPath;
      }
      catch
      {
        openDialog.InitialDirectory = Directory.GetCurrentDirectory();
      }
      string filterString = "";
      string stringFilter = "Symbolresult (*.tws)|*.tws";

      // Each filter entry is localized and then reformatted by
      // BasicFunctions.createWinFilterString before it is joined with '|'.
      Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref stringFilter);
      stringFilter = BasicFunctions.createWinFilterString(stringFilter, "*.tws");
      filterString += stringFilter + "|";

      stringFilter = "Job Files (*.twj)|*.twj";

      Localizator.Translate("DocumentManager.FileIO.Filter.twj", ref stringFilter);
      stringFilter = BasicFunctions.createWinFilterString(stringFilter, "*.twj");
      filterString += stringFilter + "|";

      stringFilter = "Job Imports (*.twj;*.tws)|*.twj;*.tws";

      Localizator.Translate("DocumentManager.FileIO.Filter.JobImports", ref stringFilter);
      stringFilter = BasicFunctions.createWinFilterString(stringFilter, "*.twj;*.tws");
      filterString += stringFilter + "|";

      stringFilter = "Generic Xml-DataFormat (*.xml)|*.xml";

      Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref stringFilter);
      stringFilter = BasicFunctions.createWinFilterString(stringFilter, "*.xml");
      filterString += stringFilter;

      openDialog.Filter = filterString;
      // FilterIndex is 1-based, so 2 preselects the job-file entry.
      openDialog.FilterIndex = 2;
      openDialog.RestoreDirectory = false;
      openDialog.Multiselect = false;
      DialogResult result = openDialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        try
        {
          _diffSpecXml = new XmlDocument();
          XmlDocument diffXmlDoc = new XmlDocument();
          diffXmlDoc.Load(openDialog.FileName);

          XmlNode diffNode = null;
          // The extension comparison is case-sensitive, so ".TWJ" matches no branch, diffNode
          // stays null, and the "doesn't support" message is shown.
          if (Path.GetExtension(openDialog.FileName) == ".twj")
          {
            diffNode = diffXmlDoc.DocumentElement["JOB"]["DIFFERENCE"];
          }
          else if (Path.GetExtension(openDialog.FileName) == ".tws")
          {
            diffNode = diffXmlDoc.DocumentElement["DOCUMENT"]["DIFFERENCE"];
          }
          else if (Path.GetExtension(openDialog.FileName) == ".xml")
          {
            diffNode = diffXmlDoc.DocumentElement;
          }


          // If an expected element is missing, an indexer above returns null and the next indexer
          // throws, which reaches the catch below and shows the failed-import message.
          if (diffNode != null && diffNode["CONFIGCODESPEC"] != null)
          {
            XmlNode diffSpecNode = _diffSpecXml.CreateElement("DIFFERENCE");
            if (diffSpecNode != null)
            {
              if (SettingFile.ReplaceNode("CONFIGCODESPEC", diffNode, diffSpecNode))
              {
                if (_diffSpecXml.AppendChild(diffSpecNode) != null)
                {
                  textBoxDiffFile.Text = openDialog.FileName;
                  MessageBox.Show("The difference specification is successfully imported.", Application.ProductName);
                  return;
                }
              }
              textBoxDiffFile.Text = "";
              _diffSpecXml = null;
              MessageBox.Show("Importing difference specification failed.", Application.ProductName);
            }
            return;
          }
          // Reached when the DIFFERENCE node or its CONFIGCODESPEC child is missing.
          textBoxDiffFile.Text = "";
          _diffSpecXml = null;
                    MessageBox.Show("The selected file doesn't support a difference specification to import!", Application.ProductName);
        }
        catch
        {
          textBoxDiffFile.Text = "";
          _diffSpecXml = null;
          MessageBox.Show("Importing difference specification failed.", Application.ProductName);
        }
      }
    }

    /// <summary>
    /// The browser opens at the current text of the box, and a cancel leaves the box unchanged.
    /// </summary>
    private void buttonSearchTWSDirectory_Click(object sender, System.EventArgs e)
    {
      FolderBrowserDialog folderDialog = new FolderBrowserDialog();
      folderDialog.RootFolder = Environment.SpecialFolder.Desktop;
      folderDialog.SelectedPath = textBoxOldTWSDirectory.Text;
      DialogResult result = folderDialog.ShowDialog();

      if (result == DialogResult.OK)
      {
        textBoxOldTWSDirectory.Text = folderDialog.SelectedPath;
      }
    }

    /// <summary>
    /// Besides updating the TWJ box, this keeps the goal TWS box equal to it while the check box is
    /// checked.
    /// </summary>
    private void buttonSearchTWJDirectory_Click(object sender, System.EventArgs e)
    {
      FolderBrowserDialog folderDialog = new FolderBrowserDialog();
      folderDialog.RootFolder = Environment.SpecialFolder.Desktop;
      folderDialog.SelectedPath = textBoxGoalTWJDirectory.Text;
      DialogResult result = folderDialog.ShowDialog();

      if (result == DialogResult.OK)
      {
        textBoxGoalTWJDirectory.Text = folderDialog.SelectedPath;
        if(checkBoxGoalDirectory.Checked && textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
        {
          textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
        }
      }    
    }

    /// <summary>
    /// Unchecking always overwrites the goal TWS box with "TestRun", discarding what it held before
    /// it was disabled.
    /// </summary>
    private void checkBoxGoalDirectory_CheckedChanged(object sender, System.EventArgs e)
    {
      if (checkBoxGoalDirectory.Checked)
      {
        textBoxGoalTWSDirectory.Enabled = false;
        textBoxGoalTWJDirectory.Enabled = true;
        buttonSearchTWJDirectory.Enabled = true;
        textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
      }
      else
      {
        textBoxGoalTWSDirectory.Enabled = true;
        textBoxGoalTWSDirectory.Text = "TestRun";
      }
    }

    /// <summary>
    /// Keeps the mirrored goal TWS directory current while the user types into the TWJ box.
    /// </summary>
    private void textBoxGoalTWJDirectory_TextChanged(object sender, System.EventArgs e)
    {
      if(checkBoxGoalDirectory.Checked && textBoxGoalTWSDirectory.Text != textBoxGoalTWJDirectory.Text)
      {
        textBoxGoalTWSDirectory.Text = textBoxGoalTWJDirectory.Text;
      }
    }

    /// <summary>
    /// Handles all files of source before any subdirectory, then recurses. Relative names are built
    /// by cutting sourceLength characters from each full path and are appended to destination and,
    /// depending on the check box, to goalTWS.
    /// </summary>
    private void ProcessDirectory(string source, string destination, string goalTWS)
    {
      string destinationDirectory = "";
      string destinationTWSDirectory = "";
      // For example, source "C:\in" gives 6, and "C:\in\a.ixrorio" yields "a.ixrorio"; source
      // "C:\in\" also gives 6.
      int sourceLength = (source.EndsWith("\\") || source.EndsWith("/")) ? source.Length : source.Length + 1;

      string[] files = Directory.GetFiles(source);
      foreach (string file in files)
      {
        // The separator after source is dropped, whether or not source already ends with one.
        destinationDirectory = file.Substring(sourceLength);
	
				destinationTWSDirectory = destinationDirectory;
        // "a.ixrorio" becomes "a.twj", and any other name gets the extension added, as in "a.dat"
        // becoming "a.dat.twj".
        if(destinationDirectory.EndsWith(".ixrorio"))
	      {
        	destinationDirectory = destinationDirectory.Replace(".ixrorio",".twj");
				}
				else
				{
					destinationDirectory += ".twj";
				}

        // An existing job is deleted first, and a failed delete is ignored, so a file that cannot
        // be saved later keeps no older output.
        if (File.Exists(destination + "\\" + destinationDirectory))
        {
          try
          {
            File.Delete(destination + "\\" + destinationDirectory);
          }
          catch (Exception)
          {
            
          }
          
        }
				
				// When checked, the storage target is the goal TWS directory plus the relative
				// name, which GetDirAndFile later turns into a .tws name. Otherwise only the goal
				// TWS directory is passed, and ProcessFile takes the target from the job path.
				if(checkBoxGoalDirectory.Checked)
				{
      	   ProcessFile(file, destination + "\\" + destinationDirectory, goalTWS + "\\" + destinationTWSDirectory);
     		}
		  	else
		  	{
     		   ProcessFile(file, destination + "\\" + destinationDirectory, goalTWS);
		  	}
      }

      string[] dirs = Directory.GetDirectories(source);
      foreach (string dir in dirs)
      {
        // The job output folder is not a source folder and is not entered.
        if (string.Equals(Path.GetFullPath(dir).TrimEnd('\\'), Path.GetFullPath(this.textBoxGoalTWJDirectory.Text).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
        {
          continue;
        }
        // Subdirectory paths use the same prefix length, so nesting is reproduced under both
        // destinations; creation failures are ignored and surface later only as failed saves.
        destinationDirectory = dir.Substring(sourceLength);
        if (!Directory.Exists(destination + "\\" + destinationDirectory))
        {
          try
          {
            Directory.CreateDirectory(destination + "\\" + destinationDirectory);
          }
          catch (Exception)
          {          
          }
        }

				if (!Directory.Exists(goalTWS + "\\" + destinationDirectory))
				{
					try
					{
						Directory.CreateDirectory(goalTWS + "\\" + destinationDirectory);
					}
					catch (Exception)
					{          
					}
				}
				
        // When unchecked, goalTWS is passed unchanged at every depth rather than extended with the
        // relative path.
        if(checkBoxGoalDirectory.Checked)
        {
             ProcessDirectory(dir, destination + "\\" + destinationDirectory, (goalTWS + "\\" + destinationDirectory));
        }
        else
        {
             ProcessDirectory(dir, destination + "\\" + destinationDirectory, goalTWS);
        }
      }
    }

    /// <summary>
    /// Builds one job document for a single source file and saves it to twjpath. Any failed step
    /// returns without saving, leaving _totalFiles raised but not _convertedFiles.
    /// </summary>
    private void ProcessFile(string twspath, string twjpath, string goaltwspath)
    {
			_actualJob = new XmlDocument();
			_actualJob.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

      // Counted before parsing, so unreadable files still appear in the total.
      _totalFiles++;

      try
      {
        XmlDocument scanDoc = new XmlDocument();
        bool scanResult = this.CreateScan(ref scanDoc, twspath);

        // CreateScan returns false for a wrong header, missing markers or any exception, and the
        // file is skipped.
        if (!scanResult)
        {
          return;
        }

        XmlNode scanNode = null;
        XmlNode jobNode = _actualJob.CreateElement("JOB");
        scanNode = scanDoc.DocumentElement;

        // SettingFile.ReplaceNode is given the parsed scan root and the new JOB element, and its
        // false result skips the file.
        if (!SettingFile.ReplaceNode("SCAN", scanNode, jobNode))
        {
          return;
        }

        XmlNode sequenceNode = _actualJob.CreateElement("INSTRUCTIONS");
        SettingFile.InsertNode(_actualJob, sequenceNode, "STORAGE");
        if (sequenceNode != null)
        {
          string directory = "";
          string filename = "";

          // Storage values are written Base64-encoded into the STORAGE element created just above.
          InstructionStorageData storageData = new InstructionStorageData("STORAGE", sequenceNode);
		      storageData.ValueEncoding = XmlValueEncodings.Base64;
          // For example, twjpath "C:\out\a.twj" gives directory "C:\out" and file "a.tws".
          if (checkBoxGoalDirectory.Checked)
          {
              this.GetDirAndFile(goaltwspath, "\\", out directory, out filename);
          }
          else
          {
              this.GetDirAndFile(twjpath, "\\", out directory, out filename);
          }
          storageData.UseDirectory = directory;
          storageData.UseFilename = filename;
          storageData.ExportNode(sequenceNode["STORAGE"]);
          if (jobNode.AppendChild(sequenceNode) == null) 
					{
						return;
					}
        }
        // Without a Config document the job is saved with only its SCAN and INSTRUCTIONS content.
        if (_config != null)
        {
          XmlNode configNode = _actualJob.CreateElement("CONFIG");
          if (configNode != null)
          { 
            XmlAttribute idAttr = _actualJob.CreateAttribute("ID");
								// All four sections must be copied and the CONFIG element
								// appended; the && chain stops at the first false and the file is
								// skipped.
								if (SettingFile.ReplaceNode("CONFIGCONTROL", _config.DocumentElement, configNode) &&
							SettingFile.ReplaceNode("CONFIGCODESPEC", _config.DocumentElement, configNode) &&
							SettingFile.ReplaceNode("CONFIGDECODE", _config.DocumentElement, configNode) &&
							SettingFile.ReplaceNode("CONFIGVERIFY", _config.DocumentElement, configNode) &&
							jobNode.AppendChild(configNode) != null)
								{
									// Each job's CONFIG gets a fresh GUID as its ID attribute, and
									// only then are the scan-derived values written by SetConfig.
									if (idAttr.AppendChild(_actualJob.CreateTextNode(Guid.NewGuid().ToString())) != null &&
										configNode.Attributes.Append(idAttr) != null)
									{
										this.SetConfig(ref jobNode);
									}
									else
									{
										return;
									}
								}
								else
								{
									return;
								}
          }
        }
        // The JOB element is attached to the VERIFIER root last, after all its children are in
        // place.
        if (_actualJob.DocumentElement.AppendChild(jobNode) == null) 
				{
					return;
				}
      }
      catch (Exception ex)
      {
        ex.ToString();

        return;
      }

      // The counter rises only after Save returns, so a failed write leaves the file unconverted.
      try
      {
        _actualJob.Save(twjpath);
        _convertedFiles++;
      }
      catch (Exception ex2)
      {
        ex2.ToString();
      }
    }

    /// <summary>
    /// Splits at the last separator, so the path must contain one. For example, "C:\out\a.ixrorio"
    /// gives "C:\out" and "a.tws".
    /// </summary>
    private void GetDirAndFile(string directory, string seprator, out string path, out string fileName)
    {
      int lastSeparator = directory.LastIndexOf(seprator);

      path = directory.Substring(0, lastSeparator);
      fileName = directory.Substring(lastSeparator + 1);
      if (fileName.EndsWith(".twj"))
      {
        int fileNameDot = fileName.LastIndexOf(".twj");
        fileName = fileName.Substring(0, fileNameDot) + ".tws";
      }
      else if (fileName.EndsWith(".ixrorio"))
      {
        int fileNameDot = fileName.LastIndexOf(".ixrorio");
        fileName = fileName.Substring(0, fileNameDot) + ".tws";
      }
      else 
      {
        fileName = fileName + ".tws";
      }
    }
    /// <summary>
    /// Returns false for an empty string or for any of : * ? " &lt; &gt; |. Backslash and slash
    /// pass, so "TestRun\sub" is accepted.
    /// </summary>
    private bool CheckGivenDir(string path)
    {
      if (path == String.Empty)
      {
        return false;
      }

      if (path.IndexOf(':') >= 0)
      {
        return false;
      }
      else if (path.IndexOf('*') >= 0)
      {
        return false;
      }
      else if (path.IndexOf('?') >= 0)
      {
        return false;
      }
      else if (path.IndexOf('"') >= 0)
      {
        return false;
      }
      else if (path.IndexOf('<') >= 0)
      {
        return false;
      }
      else if (path.IndexOf('>') >= 0)
      {
        return false;
      }
      else if (path.IndexOf('|') >= 0)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Receives the JOB element and edits its CONFIG copy using the values CreateScan stored for
    /// this file.
    /// </summary>
    private void SetConfig(ref XmlNode configNode)
		{
			// In decimal these are 127, 1, 123 and 51, which are the strings written into the
			// attributes below.
			int checkMask = 0x7f;
			int singleAction = 0x01;
			int applyAction = 0x7b;
			int checkAction = 0x33;

			if (configNode != null)
			{
        // A missing CONFIG or CONFIGVERIFY element throws here, outside the local try, and
        // ProcessFile's catch then skips the file.
        XmlNode verifyVerifyNode = configNode["CONFIG"]["CONFIGVERIFY"]["GENERAL"];
        if(verifyVerifyNode != null)
        {
          try
          {
            verifyVerifyNode.Attributes["ANSI"].Value = _isCENStandard > 0 ? "0" : "1";
          }
          catch(Exception ex)
          {
            ex.ToString();
          }
        }

				// Only direct children of CONFIGCODESPEC are visited, matched by element name;
				// unknown names are left unchanged.
				XmlNode codeSpecNode = configNode.SelectSingleNode("CONFIG/CONFIGCODESPEC");
				if (codeSpecNode != null)
				{
					XmlNodeList checkList = codeSpecNode.SelectNodes("*");
					try
					{
						// One try covers the whole loop, so the first missing attribute or child
						// ends the loop. Earlier children keep their edits, and later ones stay
						// unchanged.
						for (int j = 0; j < checkList.Count; j++)
						{

							switch (checkList[j].Name)
							{
								case "NOMINAL":
									checkList[j].Attributes["GRADE"].Value = _selectedGrade.ToString();
									break;
								case "CONTRAST":
									checkList[j].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["RMAX"].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["RMAX"].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["RMIN"].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["RMIN"].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["GLOBALTHRESHOLD"].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["GLOBALTHRESHOLD"].Attributes["MASK"].Value = checkAction.ToString();
									break;

								case "DECODE":
									checkList[j].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["QUIETZONELEFT"].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["QUIETZONELEFT"].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["QUIETZONERIGHT"].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j]["QUIETZONERIGHT"].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["CHECKDIGIT"].Attributes["ACTION"].Value = singleAction.ToString();
									break;
								
								case "EC":
								case "SC":
								case "MOD":
								case "RMIN":
								case "DECODABILITY":
								case "PRINTGROWTH":
								case "BAR":
								case "SPACE":
								case "EVALUE":
								case "PVALUE":
								case "MEANVALUE":
								case "ZMODULE":
								case "SIZE":
								case "MAGFAC":
								case "CPI":
								case "RATIO":
									// These plain checks get ACTION "127" and MASK "51" on the
									// element itself, with no child elements touched.
									checkList[j].Attributes["ACTION"].Value = checkMask.ToString();
									checkList[j].Attributes["MASK"].Value = checkAction.ToString();
									break;

								case "CODELENGTH":
									checkList[j].Attributes["ACTION"].Value = singleAction.ToString();
									break;

								// A IXRORIO_EC or IXRORIO_SC byte above zero selects checkMask for the
								// element and its RB and RS children; zero selects applyAction.
								// MASK is set to checkAction either way.
								case "IXRORIO_EC":
									if (_ixrorio_EC > 0)
									{
										checkList[j].Attributes["ACTION"].Value = checkMask.ToString();
										checkList[j]["RB"].Attributes["ACTION"].Value = checkMask.ToString();
										checkList[j]["RS"].Attributes["ACTION"].Value = checkMask.ToString();
									}
									else
									{
										checkList[j].Attributes["ACTION"].Value = applyAction.ToString();
										checkList[j]["RB"].Attributes["ACTION"].Value = applyAction.ToString();
										checkList[j]["RS"].Attributes["ACTION"].Value = applyAction.ToString();
									}
									checkList[j].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["RB"].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["RS"].Attributes["MASK"].Value = checkAction.ToString();
									break;

								case "IXRORIO_SC":
									if (_ixrorio_SC > 0)
									{
										checkList[j].Attributes["ACTION"].Value = checkMask.ToString();
										checkList[j]["RB"].Attributes["ACTION"].Value = checkMask.ToString();
										checkList[j]["RS"].Attributes["ACTION"].Value = checkMask.ToString();
									}
									else
									{
										checkList[j].Attributes["ACTION"].Value = applyAction.ToString();
										checkList[j]["RB"].Attributes["ACTION"].Value = applyAction.ToString();
										checkList[j]["RS"].Attributes["ACTION"].Value = applyAction.ToString();
									}
									checkList[j].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["RB"].Attributes["MASK"].Value = checkAction.ToString();
									checkList[j]["RS"].Attributes["MASK"].Value = checkAction.ToString();
									break;

								default:
									break;
							}
						}
					}
					catch (Exception ex)
					{
						ex.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Fills xmlDoc from a fixed template and then overwrites its aperture, date, time,
		/// calibration factor and data from the parsed file. It returns false on any failure, and
		/// it also sets the fields SetConfig reads.
		/// </summary>
		private bool CreateScan(ref XmlDocument xmlDoc, string fileName)
		{
			try
			{
				
				// The whole file is read into a buffer of this fixed size.
				int readLength = 150000;
				string xmlStr = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><SCAN>";
				string xmlHeaderStr = @"<HEADER APERTURE=""6"" DEVICE=""1"" WAVELENGTH=""670"" DATE=""09-05-06"" TIME=""08-46-46"" NUMBER=""0""/>";
				string xmlDataStr = @"<CALIB FACTOR=""8000"" TRADFACTOR=""211""/><DATA BITPERVALUE=""8"" SIZE=""8202"">TEST</DATA></SCAN></VERIFIER>";

				// The template's HEADER, CALIB and DATA attribute values are placeholders that the
				// code below overwrites where it has data.
				xmlDoc.LoadXml(xmlStr + xmlHeaderStr + xmlDataStr);
				byte[] bytes = new byte[readLength];
				FileStream fs = new FileStream(fileName, FileMode.Open);
				BinaryReader br = new BinaryReader(fs, System.Text.Encoding.ASCII);
				int index = 0;
				bool catchSCNumber = false;
				bool catchFirstByte = false;

				int ordInputBegin = -1;
				int ordInputEnd = -1;
				int kalibWhite = -1;
				int kalibBlack = -1;
				int kalibWhitUser = -1;
				int kalibBlackUser = -1;
				int apertureUser = -1;
				int fault = -1;

				// Reads byte by byte, so after the loop index equals the number of bytes read.
				while (br.PeekChar() != -1)
				{
					byte ordInput = br.ReadByte();
					int order = 0;
					bytes[index] = ordInput;

					// Once eight bytes are read, the first seven are compared with the expected
					// signature, and a mismatch ends parsing.
					if (index == 7)
					{
						bool check = CheckHeader(bytes);
						if (!check)
						{
							return false;
						}
					}

					order = ordInput;
					// The scan data ends at the first 0x01 or 0xff found after the start is known.
					// Because this check runs before the start is set, it begins on the next byte.
					if (ordInputEnd >= 0) //Scan Data Ende
					{
						if ((order == 0x01) || (order == 0xff))
						{
							if (fault < 0)
							{
								fault = index;
							}
						}
					}

					// For example, the bytes 02 46 38 03 at indexes 10 to 13 arm catchFirstByte at
					// 11 and catchSCNumber at 12, then set ordInputEnd to 14.
					if (catchSCNumber)
					{
						if (order == 0x03)
						{
							ordInputEnd = index + 1;
						}
						catchSCNumber = false;
					}

					// Only the byte right after a 0x02 0x46 pair is examined here; catchFirstByte
					// is cleared whatever that byte is.
					if (catchFirstByte)
					{
						switch (order)
						{
							case 0x42: //'B' Scan starts
								if (ordInputBegin < 0)
								{
									ordInputBegin = index;
								}
								break;

							case 0x38: //'8' end of calibration Part
								catchSCNumber = true;
								break;

							case 0x39: //'9' IXRORIO16 Prod.Date
								break;

							case 0x43: //'C' IXRORIO16 Cal Date shown on Display
								break;
						}
						catchFirstByte = false;
					}

					// Setting the flag after the checks above makes the marker apply to the next
					// byte, not this one.
					if ((order == 0x46) && ((index - 1 >= 0) && (bytes[index - 1] == 0x02)))
					{
						catchFirstByte = true;
					}//'F'
					index++;
				}				

				// Taken from the fourth-to-last byte read.
				_ixrorio_EC = bytes[index - 4];
				br.Close();
				fs.Close();

				// The readers below share the cursor index2, and each searches forward from the
				// point where the previous one stopped, so their call order matters.
				if (ordInputBegin >= 0)
				{
					kalibWhite = GetKalibrationValue(bytes[ordInputBegin + 1], bytes[ordInputBegin + 2]);
					kalibBlack = GetKalibrationValue(bytes[ordInputBegin + 3], bytes[ordInputBegin + 4]);

					int index2 = 0;
					this._measureDate = GetDay(bytes, ref index2, ordInputBegin);
					this._measureTime = GetTime(bytes, ref index2, ordInputBegin);
					apertureUser = GetApertureUser(bytes, ref index2, ordInputBegin);

					GetKalibUser(bytes, ref index2, index, out kalibWhitUser, out kalibBlackUser, out _selectedGrade, out _ixrorio_SC, out _isCENStandard);

          // Scales the single grade digit to tens, for example 3 becomes 30.
          this._selectedGrade *= 10;
        }

				// Every marker and calibration value must have been found, and the end must come
				// after the start; otherwise the file is rejected.
				if ((ordInputEnd >= 0) && (fault >= 0) && (kalibWhite >= 0) && (kalibBlack >= 0) && (kalibWhitUser >= 0) && (kalibBlackUser >= 0) && (apertureUser >= 0) &&
					(fault > ordInputEnd))
				{
					NormiertScan(ref bytes, ordInputEnd, fault, kalibWhite, kalibBlack, kalibWhitUser, kalibBlackUser);
				}
				else
				{
					return false;
				}

				// Pads the normalized data with 1500 copies of its first byte before it and 1500
				// copies of its last byte after it. For example, ordInputEnd 100 and fault 600
				// give 500 data bytes and a length of 3500.
				byte[] bData = new byte[3000 + fault - ordInputEnd];
				for (int i = 0; i < 1500; i++)
				{
					bData[i] = bytes[ordInputEnd];
				}
				for (int i = 0; i < fault - ordInputEnd; i++)
				{
					bData[1500 + i] = bytes[ordInputEnd + i];
				}
				for (int i = 0; i < 1500; i++)
				{
					bData[1500 + fault - ordInputEnd + i] = bytes[fault - 1];
				}
				// The padded array is stored as Base64 text, and SIZE below records the byte count
				// before encoding, which is 3500 in the example.
				string scanPath = Convert.ToBase64String(bData);
				XmlNode calibNode = xmlDoc.DocumentElement.SelectSingleNode("SCAN/CALIB");
				try
				{
					calibNode.Attributes["TRADFACTOR"].Value = GetTradFactor(apertureUser).ToString();
				}
				catch (Exception)
				{
					return false;
				}

				XmlNode headerNode = xmlDoc.DocumentElement.SelectSingleNode("SCAN/HEADER");
				try
				{
					headerNode.Attributes["APERTURE"].Value = apertureUser.ToString();
					headerNode.Attributes["DATE"].Value = this._measureDate;
					headerNode.Attributes["TIME"].Value = this._measureTime;
				}
				catch (Exception)
				{
					return false;
				}


				XmlNode scanDataNode = xmlDoc.DocumentElement.SelectSingleNode("SCAN/DATA");
				if (scanDataNode != null)
				{
					try
					{
						int arrayLength = bData.Length;
						scanDataNode.Attributes["SIZE"].Value = arrayLength.ToString();
						// FirstChild is the template's placeholder text node inside DATA, replaced
						// by the Base64 string.
						scanDataNode.FirstChild.Value = scanPath;

					}
					catch (Exception)
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
				return false;
			}
			return true;
		}

    /// <summary>
    /// Decodes two uppercase ASCII hex digits into one value; for example, '3' and 'F' give 3 * 16
    /// + 15 = 63. Letters are reduced by 0x37 and digits by 0x30.
    /// </summary>
    private int GetKalibrationValue(int firstVal, int secondVal)
    {
      if(firstVal >= 0x41)
      {
        firstVal -= 0x41 - 10;
      }
      else
      {
        firstVal -= 0x30;
      }

      if(secondVal >= 0x41)
      {
        secondVal -= 0x41 - 10;
      }
      else
      {
        secondVal -= 0x30;
      }

      return firstVal * 16 + secondVal;
    }

    // 1. konvertieren Kalibrationsdaten zu ints
    // 2. berechnen Faktoren a ... b
    // Das ganze dient zur Konvertierung des Signals auf 
    // das Signal wo die Daten herkommen
    private void NormiertScan(ref byte[] scanData, int indexBegin, int indexEnd, int kalibWhite, int kalibBlack, int kalibWhitUser, int kalibBlackUser)
    {
      // Fixed-point linear map that sends the device white value to 2 * kalibWhitUser and black to
      // 2 * kalibBlackUser. Equal kalibWhite and kalibBlack values throw DivideByZeroException,
      // which CreateScan turns into false.
      int temptemp = (kalibWhitUser - kalibBlackUser) << 17;
      temptemp /= (kalibWhite - kalibBlack);
      int a = temptemp;
      int b = (kalibWhitUser << 17) - (a * kalibWhite) + 65535;
      int temp;

      // Example: white 200, black 20, user values 100 and 10 give a = 65536 and b = 65535, so 200
      // maps to 200 and 20 maps to 20. Results outside 0..255 are stored as 1.
      for (int i = indexBegin; i < indexEnd; i++)
      {
        temp = (int)scanData[i];
        temp = ((a * temp) + b) >> 16;
        if ((temp < 0) || (temp > 255))
        {
          temp = 1;
        }
        scanData[i] = (byte)temp;
      }
    }

    /// <summary>
    /// Apertures 4, 6, 8, 10, 15 and 20 have their own factors, and any other value gets the same
    /// factor as 6.
    /// </summary>
    private int GetTradFactor(int apeture)
    {
      int factor = 0;

      switch (apeture)
      {
        case 4:
          factor = 199;
          break;

        case 6:
          factor = 211;
          break;

        case 8:
          factor = 215;
          break;

        case 10:
          factor = 219;
          break;

        case 15:
          factor = 235;
          break;

        case 20:
          factor = 244;
          break;

        default:
          factor = 211;
          break;
      }

      return factor;
    }

    /// <summary>
    /// Advances the shared cursor past the next 0x02 and reads the 12 bytes that end just before
    /// that 0x02.
    /// </summary>
    private string GetDay(byte[] scanData, ref int indexBegin, int indexEnd)
    {
      string day = String.Empty;
      byte[] dayBytes = new byte[12];
      int begin = -1;
      int normVal;

      for (int i = indexBegin; i < indexEnd; i++)
      {
        normVal = (int)scanData[i];
        if (normVal == 0x02) //Start of TEXT
        {
          begin = i - 1;
          indexBegin = i + 1;
          break;
        }
      }

      // A '.' becomes '-', spaces are dropped, and every other byte is written as its value minus
      // '0'.
      for (int i = 0; i < 12; i++)
      {
        dayBytes[i] = scanData[begin - 12 + i + 1];
        if (dayBytes[i] == 0x2e)
        {
          day += "-";
        }
        else if (dayBytes[i] == 0x20)
        {
          
        }
        else
        {
          normVal = (int)dayBytes[i] - 0x30;
          day += normVal.ToString();
        }
      }
      // A third part longer than two characters is cut to its last two, keeping day-month order. A
      // first part longer than two is treated as a leading year and the order is reversed. If
      // neither applies, the fixed default is returned.
      string[] temp = day.Split('-');
      string meadesDay = "01-01-07";
      if (temp.Length >= 3)
      {
        if (temp[2].Length > 2)
        {
          string year = temp[2].Substring(temp[2].Length - 2);
          temp[2] = year;
          meadesDay = temp[0] + "-" + temp[1] + "-" + temp[2];
        }
        if (temp[0].Length > 2)
        {
          string rewindYear = temp[0].Substring(temp[0].Length - 2);
          temp[0] = rewindYear;
          meadesDay = temp[2] + "-" + temp[1] + "-" + temp[0];
        }
      }
      return meadesDay; // result: DD-MM-YY
    }

    /// <summary>
    /// Advances the shared cursor past the next 0x02 and converts every byte from the old cursor up
    /// to just before that 0x02.
    /// </summary>
    private string GetTime(byte[] scanData, ref int indexBegin, int indexEnd)
    {
      //Beginn auf grund von 'hh:mm:ss' gesucht
      string time = String.Empty;

      int normVal;
      int begin = -1;
      byte[] timeByte = new byte[10];

      for (int i = indexBegin; i < indexEnd; i++)
      {
        normVal = (int)scanData[i];
        if (normVal == 0x02) //Start of TEXT
        {
          begin = i - 1;
          timeByte = new byte[begin - indexBegin + 1];
          indexBegin = i + 1;
          break;
        }
      }
      
      // For example, "12:30" becomes "12-30", and the appended "-00" gives "12-30-00".
      for (int i = 0; i < timeByte.Length; i++)
      {
        timeByte[i] = scanData[begin - timeByte.Length + i + 1];
        if (timeByte[i] == 0x3a)
        {
          time += "-";
        }
        else
        {
          normVal = (int)timeByte[i] - 0x30;
          time += normVal.ToString();
        }
      }
      time += "-00";
      return time;
    }

    /// <summary>
    /// Advances the shared cursor past the next 0x02 and scans up to five bytes starting four after
    /// it. The first byte below '0' is taken as the aperture code, and the result is 6 when no byte
    /// qualifies.
    /// </summary>
    private int GetApertureUser(byte[] scanData, ref int indexBegin, int indexEnd)
    {
      int apertureUser = 6;
      int apertureBegin = -1;
      int temp;

      for (int i = indexBegin; i < indexEnd; i++)
      {
        temp = (int)scanData[i];
        if (temp == 0x02)
        {
          apertureBegin = i;
          indexBegin = i + 1;
          break;
        }
      }
      for (int i = 0; i < 5; i++)
      {
        if (scanData[apertureBegin + 4 + i] < 48)
        {
          apertureUser = (int)scanData[apertureBegin + 4 + i];
          break;
        }
      }

      // Several raw codes map to the same aperture, and unknown codes give 6.
      switch (apertureUser)
      {
        case 0x00:
        case 0x02:
        case 0x08:
          apertureUser = 8;
          break;

        case 0x01:
        case 0x04:
          apertureUser = 4;
          break;

        case 0x06:
          apertureUser = 6;
          break;

        case 0x0a:
          apertureUser = 10;
          break;

        case 0x0f:
          apertureUser = 15;
          break;

        case 0x14:
          apertureUser = 20;
          break;

        default:
          apertureUser = 6;
          break;
      }
      return apertureUser;
    }

    /// <summary>
    /// Advances the shared cursor past the next 0xff before indexEnd and reads five values at fixed
    /// offsets from it. The grade is an ASCII digit, so 0x33 gives 3.
    /// </summary>
    private void GetKalibUser(byte[] scanData, ref int indexBegin, int indexEnd, out int kalibWhite, out int kalibBlack,
      out int selectedGrade, out int ixrorio_SC, out int isCENStandard)
    {
      int calibGradeBegin = -1;
      int temp;

      for (int i = indexBegin; i < indexEnd; i++)
      {
        temp = (int)scanData[i];
        if (temp == 0xff)
        {
          calibGradeBegin = i;
          indexBegin = i + 1;
          break;
        }
      }

      kalibWhite = scanData[calibGradeBegin + 12];
      kalibBlack = scanData[calibGradeBegin + 14];
      selectedGrade = scanData[calibGradeBegin + 8] - 0x30;
      ixrorio_SC = scanData[calibGradeBegin + 2];
      isCENStandard = scanData[calibGradeBegin + 10];
    }

    /// <summary>
    /// Checks only the first seven bytes; the eighth byte already in the buffer is not compared.
    /// </summary>
    private bool CheckHeader(byte[] scanData)
    {
      if (scanData[0] == 0x52 && //'R'
        scanData[1] == 0x45 && //'E'
        scanData[2] == 0x41 && //'A'
        scanData[3] == 0x20 && //' '
        scanData[4] == 0x50 && //'P'
        scanData[5] == 0x43 && //'C'
        scanData[6] == 0x53)   //'S'
      {
        return true;
      }

      return false;
    }
  }
}
