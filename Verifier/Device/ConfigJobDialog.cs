/*
 * Lets the user browse, organise and edit the .twj job files (XML) under the user's job directory,
 * and pick which of them to run. The left tree mirrors that directory, and each node's Tag holds
 * its full path. Checking nodes marks jobs for execution; Execute then writes the checked paths
 * into the shared configuration document as DOJOB/FILELIST and closes with Action set. Selecting a
 * job file loads it into _actualjob and builds the right tree. Node Names there (JOB,
 * CONFIGURATION, SCAN, RESULT and so on) decide which import, edit, ignore and remove actions
 * apply to the job's XML sections. Edits set _jobfilemodified, and SaveActualJob writes the job
 * back when another node is selected or the dialog closes; Config must be assigned before the form
 * loads because sections are copied from it.
 */
using System.ComponentModel;

using System.Windows.Forms;

using System.Xml;

using System.Collections.Generic;

using System.Drawing;


using System;

using Ixberel.IO.Configuration;

using Ixberel.IO.Localization;

using Ixberel.Controls;



using System.IO;

using System.Text;



namespace Verifier.Device

{
  /// <summary>
  /// Modal form that holds at most one loaded job at a time. The left tree (treeJobExplorer) is
  /// keyed by file paths in Tag; the right tree (treeJobConfig) is keyed by section names in Name.
  /// </summary>
  public class ConfigJobDialog : Form
  {
    /// <summary>
    /// Outcome read by the caller through Action: None until a button closes the dialog, then
    /// Execute (DOJOB list appended to Config) or Exit.
    /// </summary>
    public enum DialogActions { None, Execute, Exit}
    /// <summary>
    /// Bit mask stored as a decimal integer in the COMMAND attribute of the JOB element. For
    /// example, ignoring the scan and the reference gives 0x02 | 0x08 = 10, written as "10"; None
    /// removes the attribute.
    /// </summary>
    private enum IgnoreFlags { None = 0x00, Config = 0x01, Scan = 0x02, Result = 0x04, Reference = 0x08, DiffSpec = 0x10 }

    /// <summary>
    /// Set only by buttonExecute_Click and buttonExit_Click, just before the form closes.
    /// </summary>
    private DialogActions _action;
    /// <summary>
    /// Settings document supplied by the caller. It is the source for device configuration,
    /// AVAILABLECODES and CODEORDER, and it receives the DOJOB element on Execute. It must be
    /// non-null before a job is loaded or executed.
    /// </summary>
    private XmlDocument _config;
    /// <summary>
    /// The job currently shown in the right tree; null when none is loaded, and reset to null by
    /// SaveActualJob after every successful save or discard.
    /// </summary>
    private XmlDocument _actualjob;
    /// <summary>
    /// Tag of the node last selected in the explorer. It can be a directory path, so code that
    /// treats it as a job file checks File.Exists or relies on _actualjob being set.
    /// </summary>
    private string _actualjobfile;
    /// <summary>
    /// True when _actualjob differs from the file on disk; SaveActualJob writes the file only while
    /// this is set.
    /// </summary>
    private bool _jobfilemodified;


    /// <summary>
    /// Composite format with three slots: jobs found, directories found, jobs selected. It is
    /// replaced in Load by the translated label text.
    /// </summary>
    private string _statisticTemplate;
    /// <summary>
    /// Number of .twj files found by the last directory scan.
    /// </summary>
    private int _statisticNumberJobs;
    /// <summary>
    /// Number of subdirectories below the job root; the root itself is not counted.
    /// </summary>
    private int _statisticNumberDirectories;
    /// <summary>
    /// Number of checked job nodes. AfterCheck keeps it current and a rescan resets it to zero,
    /// because a rebuilt tree starts unchecked.
    /// </summary>
    private int _statisticNumberJobsToExecute;

    #region Properties:
    [Browsable(false)]
    public DialogActions Action { get { return _action; } }
    public XmlDocument Config { get { return _config; } set { _config = value; } }
    /// <summary>
    /// Passes the state of the check box to the caller; the dialog itself does nothing else with
    /// it.
    /// </summary>
    public bool ImplizitHideAndSave { get { return checkImplizitHideAndSave.Checked; } }
    /// <summary>
    /// Root of the job tree. It is also compared against node Tags to stop the root from being
    /// renamed or deleted.
    /// </summary>
    public static string JobPath { get { return Ixberel.IO.Configuration.Configuration.User.UserJobPath; } }
    #endregion

    #region Constructor and initializing:
    /// <summary>
    /// Only sets neutral defaults; the trees and statistics are filled in Load, after translation.
    /// </summary>
    public ConfigJobDialog()
    {
      this.InitializeComponent();
      _action = DialogActions.None;

      _actualjob = null;
      _actualjobfile = "";
      _jobfilemodified = false;

      _statisticTemplate = "{0} {1} {2}";
      _statisticNumberJobs = 0;
      _statisticNumberDirectories = 0;
      _statisticNumberJobsToExecute = 0;
    }

    private void ConfigJobDialog_Load(object sender, System.EventArgs e)
    {
      // Translates first, so the statistics label read on the next line already holds the
      // localised format string.
      Localizator.Translate(this);

      // The label's text doubles as the format template, e.g. "{0} jobs found ({1} directories),
      // {2} jobs selected."
      _statisticTemplate = textStatistics.Text;

      // Rebuilding from an empty tree resets all three counters before the scan adds to them
      // again.
      ClearJobTree();
      CollectJobTree(ConfigJobDialog.JobPath);
      ShowStatistics();

      // Selecting the root raises AfterSelect. Because the root is a directory, no job is loaded
      // and the right tree stays empty.
      treeJobExplorer.SelectedNode = treeJobExplorer.Nodes[0];
    }
    #endregion

    #region Dialog callbacks
    /// <summary>
    /// Adapts the explorer menu to the node under focus: only directories can receive a new job or
    /// folder, and the job root can be neither renamed nor deleted.
    /// </summary>
    private void menuJobExplorer_Opening(object sender, CancelEventArgs e)
    {
      TreeNode onfocus = treeJobExplorer.SelectedNode;

      if (onfocus == null) { e.Cancel = true; return; }

      // A null Tag makes both Exists checks return false, so such a node gets every action
      // disabled.
      bool directory = Directory.Exists(onfocus.Tag as string);
      // Exact string comparison with JobPath; a differently written path to the same root would
      // not be recognised as the root.
      bool rootdirectory = directory && ConfigJobDialog.JobPath == (onfocus.Tag as string);
      bool file = File.Exists(onfocus.Tag as string);

      menuJobExplorerNewJob.Enabled = directory;
      menuJobExplorerNewFolder.Enabled = directory;
      menuJobExplorerRename.Enabled = (directory || file) && !rootdirectory;
      menuJobExplorerDelete.Enabled = (directory || file) && !rootdirectory;

      // The Convert submenu and its separator are always hidden here; the conversions are reached
      // through the buttons at the bottom of the form.
      menuJobExplorerSeparatorTools.Visible = false;
      menuJobExplorerConvert.Visible = false;
    }

    /// <summary>
    /// Creates an empty job file in the selected directory, adds its node beneath that directory
    /// and selects it. Selecting the new node saves the previous job and loads the new one.
    /// </summary>
    private void menuJobExplorerNewJob_Click(object sender, System.EventArgs e)
    {
      TreeNode onfocus = treeJobExplorer.SelectedNode;
      if (onfocus == null) { return; }

      int iterator = 0;
      string parent = onfocus.Tag as string;
      string name = "New Job";
      string ext = ".twj";
      // First candidate name, e.g. "<dir>\New Job.twj". Later candidates are "New Job (1).twj",
      // "New Job (2).twj", and so on.
      string jobfilename = parent + "\\" + name + ext;

      XmlDocument doc = new XmlDocument();
      // Minimal job skeleton: a VERIFIER root whose JOB child gets a fresh GUID in its ID
      // attribute.
      doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
        + "<VERIFIER/>");

      XmlNode To_ = doc.CreateElement("JOB");
      XmlAttribute From_ = doc.CreateAttribute("ID");
      XmlText t = doc.CreateTextNode(Guid.NewGuid().ToString());
      // An append that returns null ends the action without creating a file.
      if (From_.AppendChild(t) == null) { return; }
      if (To_.Attributes.Append(From_) == null) { return; }
      if (doc.DocumentElement.AppendChild(To_) == null) { return; }

      // Skips names already taken by either a file or a directory, so a folder called "New
      // Job.twj" also counts as taken.
      while (File.Exists(jobfilename) || Directory.Exists(jobfilename))
      {
        iterator++;
        jobfilename = String.Format("{0}\\{1} ({2}){3}", parent, name, iterator, ext);
      }

      // Retries the save under the next numbered name when writing throws. The loop stops without
      // adding a node once the counter passes 1000.
      while (File.Exists(jobfilename) == false)
      {
        try
        {
          doc.Save(jobfilename);
        }
        catch
        {
          if (iterator > 1000) { return; }
          iterator++;
          jobfilename = String.Format("{0}\\{1} ({2}){3}", parent, name, iterator, ext);
        }
      }

      // The node label is the bare file name, while Tag and tool tip keep the full path that the
      // other handlers use.
      TreeNode jobnode = new TreeNode(Path.GetFileName(jobfilename));
      jobnode.Tag = jobfilename;
      jobnode.ToolTipText = jobfilename;
      onfocus.Nodes.Add(jobnode);
      onfocus.Expand();
      treeJobExplorer.SelectedNode = jobnode;
    }

    /// <summary>
    /// Same naming and retry scheme as the new-job handler, but it creates a directory, e.g. "New
    /// Folder", then "New Folder (1)".
    /// </summary>
    private void menuJobExplorerNewFolder_Click(object sender, System.EventArgs e)
    {
      TreeNode onfocus = treeJobExplorer.SelectedNode;
      if (onfocus == null) { return; }

      int iterator = 0;
      string parent = onfocus.Tag as string;
      string name = "New Folder";
      string newdirname = parent + "\\" + name;

      while (File.Exists(newdirname) || Directory.Exists(newdirname))
      {
        iterator++;
        newdirname = String.Format("{0}\\{1} ({2})", parent, name, iterator);
      }

      while (Directory.Exists(newdirname) == false)
      {
        try
        {
          Directory.CreateDirectory(newdirname);
        }
        catch
        {
          if (iterator > 1000) { return; }
          iterator++;
          newdirname = String.Format("{0}\\{1} ({2})", parent, name, iterator);
        }
      }

      TreeNode newdir = new TreeNode(Path.GetFileName(newdirname));
      newdir.Tag = newdirname;
      newdir.ToolTipText = newdirname;
      onfocus.Nodes.Add(newdir);
      onfocus.Expand();
      treeJobExplorer.SelectedNode = newdir;
    }

    private void menuJobExplorerRename_Click(object sender, System.EventArgs e)
    {
      TreeNode onfocus = treeJobExplorer.SelectedNode;
      if (onfocus == null) { return; }
      // Starts in-place editing; the rename on disk happens in treeJobExplorer_AfterLabelEdit.
      onfocus.BeginEdit();
    }

    /// <summary>
    /// Deletes the selected job file or directory on disk after confirmation, then removes its node
    /// and selects the parent.
    /// </summary>
    private void menuJobExplorerDelete_Click(object sender, System.EventArgs e)
    {
      TreeNode onfocus = treeJobExplorer.SelectedNode;
      if (onfocus == null) { return; }
      string todelete = onfocus.Tag as string;

      if (File.Exists(todelete))
      {
        DialogResult letgo = MessageBox.Show("Do you really want to delete this job-file?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (letgo == DialogResult.Yes)
        {
          File.Delete(todelete);
          // Clearing the flag stops SaveActualJob from writing the loaded job back and so
          // recreating the file just deleted.
          if (todelete == _actualjobfile)
            _jobfilemodified = false;

          // The job root has no parent, but deleting it is already disabled in
          // menuJobExplorer_Opening.
          TreeNode parent = onfocus.Parent;
          if (parent != null)
          {
            parent.Nodes.Remove(onfocus);
            treeJobExplorer.SelectedNode = parent;
          }
        }
      }
      else if (Directory.Exists(todelete))
      {
        DialogResult letgo = DialogResult.Yes;

        // Asks for confirmation only when the folder tree contains at least one .twj file at any
        // depth; a folder without jobs is deleted at once.
        if (Directory.GetFiles(todelete, "*.twj", SearchOption.AllDirectories).Length > 0)
        {
          letgo = MessageBox.Show("This folder contents at least one job-file!\r\nDo you really want to delete this folder\r\nand all contentinbg job-files?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        if (letgo == DialogResult.Yes)
        {
          // Recursive delete. Any job still loaded from inside the folder keeps its
          // _jobfilemodified flag.
          Directory.Delete(todelete, true);

          TreeNode parent = onfocus.Parent;
          if (parent != null)
          {
            parent.Nodes.Remove(onfocus);
            treeJobExplorer.SelectedNode = parent;
          }
        }
      }
      else
      {
        MessageBox.Show("The name to change is neither a file nor a directory!", Application.ProductName);
      }
    }

    private void menuJobExplorerConvertScanToJobs_Click(object sender, System.EventArgs e)
    {
      ConvertScanToJobsDirectory();
    }

    private void menuJobExplorerConvertTWSToJobs_Click(object sender, System.EventArgs e)
    {
      ConvertTWSToJobsDirectory();
    }

    private void menuJobExplorerConvertDocumentFile_Click(object sender, System.EventArgs e)
    {
      MessageBox.Show("menuJobBrowseConvertDocumentDirectory_Click", Application.ProductName);
    }

    //*********************************************************************************
    private void menuJobConfig_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Without a selected config node the menu is cancelled. The flags below record which node
      // type has focus and whether certain sections already exist in the right tree.
      TreeNode onfocus = treeJobConfig.SelectedNode;
      if (onfocus == null) { e.Cancel = true; return; }
      bool cj = onfocus.Name == "JOB";
      bool ci = onfocus.Name == "INSTRUCTIONS";
      bool ei = FindTreeJobNode("INSTRUCTIONS") != null;
      bool ce = onfocus.Name == "COMMENT";
      bool ee = FindTreeJobNode("COMMENT") != null;
      bool wc = onfocus.Name == "CONFIGURATION";
      bool cc = onfocus.Name == "CONFIGCONTROL";
      bool cs = onfocus.Name == "CONFIGSYMBOLOGIES";
      bool cz = onfocus.Name == "CONFIGDECODING";
      bool cy = onfocus.Name == "CONFIGCODESPECIFICATION";
      bool ws = onfocus.Name == "SCAN";
      bool wr = onfocus.Name == "RESULT";
      bool wrr = onfocus.Name == "REFERENCERESULT";
      bool err = FindTreeJobNode("REFERENCERESULT") != null;
      bool wd = onfocus.Name == "DIFFERENCESPECIFICATION";

      // The menu opens only on the listed node types.
      bool pl = cj || ce || ci || wc || cc || cs || cz || cy || ws || wr || wrr || wd;
      e.Cancel = !pl;

      // New Instructions and New Comment are offered only on the JOB node, and only while the job
      // lacks that section.
      menuJobConfigNewInstructions.Visible = cj && ei == false;
      menuJobConfigNewComment.Visible = cj && ee == false;

      // Create Reference is offered only when no reference result is shown yet.
      menuJobConfigCreateReference.Visible = cj && err == false;

      // The whole Import submenu belongs to the JOB node. The section nodes offer Import from
      // Device/File instead, which act on the section under focus.
      menuJobConfigImport.Visible = cj;
      menuJobConfigImportConfigFromDevice.Visible = cj;
      menuJobConfigImportConfigFromFile.Visible = cj;
      menuJobConfigImportScan.Visible = cj;
      menuJobConfigImportSymbolresult.Visible = cj;
      menuJobConfigImportSymbolresultFromReference.Visible = cj;
      menuJobConfigImportReference.Visible = cj;
      menuJobConfigImportReferenceFromSymbolresult.Visible = cj;
      menuJobConfigImportDifferenceSpecification.Visible = cj;
      // Only the configuration can be taken from the device settings; every section node can be
      // loaded from a file.
      menuJobConfigImportFromDevice.Visible = wc;
      menuJobConfigImportFromFile.Visible = wc || ws || wr || wrr || wd;

      // Because && binds tighter than ||, the difference specification counts here only while a
      // reference result node also exists.
      menuJobConfigEdit.Visible = ci || ce || cc || cs || cz || cy || err && wd;

      // Same precedence as the Edit item: the difference specification node shows Ignore only
      // together with a reference result.
      menuJobConfigIgnore.Visible = wc || ws || wr || wrr || err && wd;
      // Shows the current bit from the JOB COMMAND attribute as the item's check mark.
      menuJobConfigIgnore.Checked = this.IsIgnored(onfocus.Name);

      // Configuration sub-nodes (control, symbologies, decoding, code specification) cannot be
      // removed one by one; only whole sections can.
      menuJobConfigRemove.Visible = ci || ce || wc || ws || wr || wrr || wd;
    }

    private void menuJobConfigNewInstructions_Click(object sender, System.EventArgs e)
    {
      this.ConfigInstructions();
    }

    private void menuJobConfigNewComment_Click(object sender, System.EventArgs e)
    {
      this.ConfigComment();
    }

    private void menuJobConfigCreateReference_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Ensures that JOB/REFERENCE/SYMBOLRESULT exists, creating empty elements where they are
        // missing, before handing over to the reference editor.
        XmlNode jobxml = _actualjob.DocumentElement["JOB"];
        if (jobxml == null) return;

        XmlNode refxml = jobxml["REFERENCE"];
        if (refxml == null)
        {
          refxml = _actualjob.CreateElement("REFERENCE");
          jobxml.AppendChild(refxml);
        }

        XmlNode refsxml = refxml["SYMBOLRESULT"];
        if (refsxml == null)
        {
          refsxml = _actualjob.CreateElement("SYMBOLRESULT");
          refxml.AppendChild(refsxml);
        }
        // Any exception from the XML calls is swallowed by the empty catch, and the menu action
        // then does nothing visible.
        this.ConfigConfigReferenceSymbolresult();
      }
      catch (Exception)
      {
      }
    }

    private void menuJobConfigImportConfigFromDevice_Click(object sender, System.EventArgs e)
    {
      this.ImportConfigFromDevice();
    }

    private void menuJobConfigImportConfigFromFile_Click(object sender, System.EventArgs e)
    {
      this.ImportConfigFromFile();
    }

    private void menuJobConfigImportScan_Click(object sender, System.EventArgs e)
    {
      this.ImportScanFromFile();
    }

    private void menuJobConfigImportSymbolresult_Click(object sender, System.EventArgs e)
    {
      this.ImportSymbolresultFromFile();
    }

    private void menuJobConfigImportSymbolresultFromReference_Click(object sender, System.EventArgs e)
    {
      this.ImportSymbolresultFromReferenceSymbolresultFile();
    }

    private void menuJobConfigImportReference_Click(object sender, System.EventArgs e)
    {
      this.ImportReferenceSymbolresultFromFile();
    }

    private void menuJobConfigImportReferenceFromSymbolresult_Click(object sender, System.EventArgs e)
    {
      this.ImportReferenceSymbolresultFromSymbolresultFile();
    }

    private void menuJobConfigImportDifferenceSpecification_Click(object sender, System.EventArgs e)
    {
      this.ImportDifferenceSpecificationFromFile();
    }

    private void menuJobConfigImportFromDevice_Click(object sender, System.EventArgs e)
    {
      // Only the CONFIGURATION node has a device source; for other names nothing happens.
      TreeNode onfocus = treeJobConfig.SelectedNode;
      if (onfocus == null) return;

      switch (onfocus.Name)
      {
        case "CONFIGURATION":
          this.ImportConfigFromDevice();
          break;
        default:
          break;
      }
    }

    private void menuJobConfigImportFromFile_Click(object sender, System.EventArgs e)
    {
      // Maps the right-tree node name to the import that fills that section. The tree name differs
      // from the XML element: RESULT is SYMBOLRESULT, REFERENCERESULT is REFERENCE/SYMBOLRESULT,
      // DIFFERENCESPECIFICATION is DIFFERENCE.
      TreeNode onfocus = treeJobConfig.SelectedNode;
      if (onfocus == null) return;

      switch (onfocus.Name)
      {
        case "CONFIGURATION":
          this.ImportConfigFromFile();
          break;
        case "SCAN":
          this.ImportScanFromFile();
          break;
        case "RESULT":
          this.ImportSymbolresultFromFile();
          break;
        case "REFERENCERESULT":
          this.ImportReferenceSymbolresultFromFile();
          break;
        case "DIFFERENCESPECIFICATION":
          this.ImportDifferenceSpecificationFromFile();
          break;
        default:
          break;
      }
    }

    private void menuJobConfigEdit_Click(object sender, System.EventArgs e)
    {
      // Same name-to-editor table as the double-click handler, so menu and double-click open the
      // same dialog.
      TreeNode onfocus = treeJobConfig.SelectedNode;
      if (onfocus == null) return;

      switch (onfocus.Name)
      {
        case "INSTRUCTIONS":
          this.ConfigInstructions();
          break;
        case "COMMENT":
          this.ConfigComment();
          break;
        case "CONFIGCONTROL":
          this.ConfigConfigControl();
          break;
        case "CONFIGSYMBOLOGIES":
          this.ConfigConfigSymbologies();
          break;
        case "CONFIGDECODING":
          this.ConfigConfigDecoding();
          break;
        case "CONFIGCODESPECIFICATION":
          this.ConfigConfigCodeSpecification();
          break;
        case "REFERENCERESULT":
          this.ConfigConfigReferenceSymbolresult();
          break;
        case "DIFFERENCESPECIFICATION":
          this.ConfigConfigDifferenceSpecification();
          break;
        default:
          break;
      }
    }

    private void menuJobConfigIgnore_Click(object sender, System.EventArgs e)
    {
      TreeNode onfocus = treeJobConfig.SelectedNode;
      if (onfocus == null) return;

      // Flips the bit for the focused section. Names without an IgnoreFlags bit leave the flags
      // unchanged, but the job is still marked modified.
      this.SetIgnore(onfocus.Name, !this.IsIgnored(onfocus.Name));
    }

    private void menuJobConfigRemove_Click(object sender, System.EventArgs e)
    {
      // Each branch asks for confirmation and removes both the tree node and the matching XML
      // element.
      TreeNode onfocus = treeJobConfig.SelectedNode;
      if (onfocus == null) return;

      switch (onfocus.Name)
      {
        case "INSTRUCTIONS":
          this.RemoveInstructions();
          break;
        case "COMMENT":
          this.RemoveComments();
          break;
        case "CONFIGURATION":
          this.RemoveConfigurationFromJob();
          break;
        case "SCAN":
          this.RemoveScanFromJob();
          break;
        case "RESULT":
          this.RemoveSymbolresultFromJob();
          break;
        case "REFERENCERESULT":
          this.RemoveReferenceSymbolresultFromJob();
          break;
        case "DIFFERENCESPECIFICATION":
          this.RemoveDifferenceSpecificationFromJob();
          break;
        default:
          break;
      }
    }
    #endregion

    #region Treeview Callbacks
    private void treeJobExplorer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // Right-clicking selects the node first, so the context menu acts on the clicked node. The
      // selection change also triggers the save in BeforeSelect.
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
        treeJobExplorer.SelectedNode = e.Node;
    }

    private void treeJobExplorer_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      // The previous job is saved before the selection moves. If saving throws, the selection is
      // cancelled so the unsaved job and its tree stay in place.
      if (this.SaveActualJob() == false)
      {
        MessageBox.Show("Can not save the actual job.", Application.ProductName);
        e.Cancel = true;
      }
    }

    private void treeJobExplorer_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // BeforeSelect has already cleared the right tree and _actualjob. From here on, an early
      // return leaves no job loaded.
      _actualjobfile = e.Node.Tag as string;
      if (string.IsNullOrEmpty(_actualjobfile))
        return;
      if (Directory.Exists(_actualjobfile))
        return;

      // A node whose file has disappeared from disk is reported and removed from the tree. A root
      // node is reported but kept, as it has no parent collection.
      if (File.Exists(_actualjobfile) == false)
      {
        string missing = string.Format(
          "Jobfile doesn't exist{0}  '{1}' !!",
          Environment.NewLine, _actualjobfile);
        MessageBox.Show(missing, Application.ProductName);
        if (e.Node.Parent != null)
          e.Node.Parent.Nodes.Remove(e.Node);
        return;
      }

      if (File.Exists(_actualjobfile))
      {
        string lol;

        try
        {
          // The new document is assigned before Load. After a parse error, _actualjob holds an
          // empty document that a later save attempt may see.
          _actualjob = new XmlDocument();
          // A null resolver means external DTDs and entities named in the file are not fetched
          // while loading.
          _actualjob.XmlResolver = null;
          _actualjob.Load(_actualjobfile);
          _jobfilemodified = false;
        }
        catch (Exception)
        {
          lol = string.Format(
            "Loading jobfile failed! Error parsing jobfile{0}"
            +"'{1}' treating as XML-File !!", 
            Environment.NewLine,  _actualjobfile);
          MessageBox.Show(lol, Application.ProductName);

          return;
        }

        // A file is accepted as a job only when its root element has a JOB child; otherwise no
        // config tree is built.
        XmlNode root = _actualjob.DocumentElement["JOB"];
        if (root == null)
        {
          lol = string.Format(
            "Content of file {0}'{1}'{0} is not a job!!",
            Environment.NewLine, _actualjobfile, Environment.NewLine);
          MessageBox.Show(lol, Application.ProductName);

          return;
        }

        // Jobs whose CONFIGDECODE lacks AVAILABLECODES get an empty element, which ReplaceNode
        // then fills from the global CONFIGDECODE in _config. This change does not set
        // _jobfilemodified, so it reaches disk only together with another edit.
        if (root["CONFIG"] != null && root["CONFIG"]["CONFIGDECODE"] != null && root["CONFIG"]["CONFIGDECODE"]["AVAILABLECODES"] == null)
        {
          root["CONFIG"]["CONFIGDECODE"].AppendChild(_actualjob.CreateElement("AVAILABLECODES"));
          Ixberel.IO.Configuration.SettingFile.ReplaceNode("AVAILABLECODES", _config.DocumentElement["CONFIGDECODE"], root["CONFIG"]["CONFIGDECODE"]);
        }

        // Same back-fill for CODEORDER, taken from the global settings.
        if (root["CONFIG"] != null && root["CONFIG"]["CONFIGDECODE"] != null && root["CONFIG"]["CONFIGDECODE"]["CODEORDER"] == null)
        {
          root["CONFIG"]["CONFIGDECODE"].AppendChild(_actualjob.CreateElement("CODEORDER"));
          Ixberel.IO.Configuration.SettingFile.ReplaceNode("CODEORDER", _config.DocumentElement["CONFIGDECODE"], root["CONFIG"]["CONFIGDECODE"]);
        }

        string name = "Job";
        Localizator.Translate("ConfigJobDialog.Text.Job", ref name);
        TreeNode jobnode = new TreeNode(name);
        // The Name "JOB" is the key that FindTreeJobNode looks up. The visible text is translated,
        // so no code matches on the text.
        jobnode.Name = "JOB";
        treeJobConfig.Nodes.Add(jobnode);

        // Each ShowTreeNode call adds a child under JOB only if the matching XML section exists,
        // so the tree lists just the sections this job has.
        this.ShowTreeNodeInstructions();
        this.ShowTreeNodeComment();
        this.ShowTreeNodeConfiguration();
        this.ShowTreeNodeScan();
        this.ShowTreeNodeSymbolresult();
        this.ShowTreeNodeReferenceSymbolresult();
        this.ShowTreeNodeDifferenceSpecification();
        jobnode.Expand();
      }
    }

    /// <summary>
    /// Keeps checkbox state consistent in both directions and updates the count of selected jobs.
    /// Setting Checked in code raises AfterCheck again, so changes cascade node by node through
    /// this handler.
    /// </summary>
    private void treeJobExplorer_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      TreeNode n = e.Node;
      bool checkparent = true;

      //Deaktiviere Parent-Node wenn ein Child-Node nicht checked ist
      TreeNode pn = n.Parent;
      // The parent becomes checked when the last unchecked child is checked, and unchecked when
      // any child is unchecked. The parent's own AfterCheck then carries the change further up.
      if (pn != null)
      {
        checkparent = true;
        for (int i = 0; i < pn.Nodes.Count; i++)
        {
          if (pn.Nodes[i].Checked == false)
            checkparent = false;
        }
        if (n.Checked == true)
        {
          if (checkparent == true && pn.Checked == false)
            pn.Checked = true;
        }
        else if (checkparent == false && pn.Checked == true)
          pn.Checked = false;
      }


      // checkparent is reused here to mean "all children of this node are checked".
      checkparent = true;
      for (int i = 0; i < n.Nodes.Count; i++)
      {
        if (n.Nodes[i].Checked == false)
          checkparent = false;
      }
      // Pushes the node's state down to its children when it is checked, or when it is unchecked
      // while every child is still checked. Example: directory D with checked a and b. Unchecking
      // a unchecks D through the parent rule; in D's event not all children are checked, so b
      // keeps its check instead of being cleared too.
      if (n.Checked == true || (n.Checked == false && checkparent != false))
      {
        for (int i = 0; i < n.Nodes.Count; i++)
        {
          if (n.Nodes[i].Checked != n.Checked)
            n.Nodes[i].Checked = n.Checked;
        }
      }


      // Only existing .twj files change the counter, so directories add nothing. Example: checking
      // a folder with two unchecked jobs cascades into two child events, and the counter rises by
      // 2.
      string filename = n.Tag as string;
      if (File.Exists(filename) && Path.GetExtension(filename) == ".twj")
        _statisticNumberJobsToExecute += n.Checked ? 1 : -1;
      ShowStatistics();
    }

    private void treeJobExplorer_BeforeLabelEdit(System.Object sender, NodeLabelEditEventArgs e)
    {
      TreeNode onfocus = e.Node;
      // The job root keeps its full path as its label and cannot be renamed.
      if ((onfocus.Tag as string) == ConfigJobDialog.JobPath)
      {
        e.CancelEdit = true;
      }
    }

    private void treeJobExplorer_AfterLabelEdit(System.Object sender, NodeLabelEditEventArgs e)
    {
      TreeNode onfocus = e.Node;

      // e.Label is null when editing was cancelled. An unchanged label is also ignored, so no file
      // operation runs.
      if (e.Label != null && onfocus.Text.CompareTo(e.Label) != 0)
      {
        string oldname = onfocus.Tag as string;
        // The new name is built in the same directory as the old path. The user's label is used as
        // typed, so leaving off ".twj" renames a job to a name that the next rescan will not list.
        string newname = Path.GetDirectoryName(oldname) +
                         "\\" + e.Label;

        // Refuses to overwrite anything. Cancelling the edit restores the old label, so tree and
        // disk stay in step.
        if (File.Exists(newname) || Directory.Exists(newname))
        {
          MessageBox.Show("A file or a directory with the desired filename already exists!", Application.ProductName);
          e.CancelEdit = true;
          return;
        }

        // After moving a directory only its own Tag is updated; the Tags of nodes below it still
        // hold the old paths.
        if (Directory.Exists(oldname))
        {
          Directory.Move(oldname, newname);
          onfocus.Tag = newname;
          return;
        }

        if (File.Exists(oldname))
        {
          File.Move(oldname, newname);
          onfocus.Tag = newname;
          // A renamed file node is the selected node (renaming starts from the selection), so the
          // loaded job's path follows the new name and later saves go to the renamed file.
          _actualjobfile = newname;
          return;
        }

        MessageBox.Show("The name to change is neither a file nor a directory!", Application.ProductName);
        e.CancelEdit = true;
      }
    }

    private void treeJobConfig_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
        treeJobConfig.SelectedNode = e.Node;
    }

    private void treeJobConfig_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // Double-click opens the same editors as the Edit menu item; node types without an editor
      // are ignored.
      TreeNode n = e.Node;

      switch (n.Name)
      {
        case "INSTRUCTIONS":
          this.ConfigInstructions();
          break;
        case "COMMENT":
          this.ConfigComment();
          break;
        case "CONFIGCONTROL":
          this.ConfigConfigControl();
          break;
        case "CONFIGSYMBOLOGIES":
          this.ConfigConfigSymbologies();
          break;
        case "CONFIGDECODING":
          this.ConfigConfigDecoding();
          break;
        case "CONFIGCODESPECIFICATION":
          this.ConfigConfigCodeSpecification();
          break;
        case "REFERENCERESULT":
          this.ConfigConfigReferenceSymbolresult();
          break;
        case "DIFFERENCESPECIFICATION":
          this.ConfigConfigDifferenceSpecification();
          break;
        default:
          break;
      }
    }
    #endregion

    #region Dialog-Buttons:
    private void buttonConvertScanToTWJ_Click(object sender, EventArgs e)
    {
      // Each conversion button runs a converter dialog and then rebuilds the job tree from disk.
      ConvertScanToJobsDirectory();
    }

    private void buttonConvertDocumentsToJobs_Click(object sender, EventArgs e)
    {
      ConvertTWSToJobsDirectory();
    }

    private void buttonConvertPCScan16ToJob_Click(object sender, EventArgs e)
    {
      ConvertPCScan16ToJobsDirectory();
    }

    private void buttonConvertPNGToJob_Click(object sender, EventArgs e)
    {
      ConvertPNGToJobsDirectory();
    }

    private void buttonCheckAllJobs_Click(object sender, EventArgs e)
    {
      // Runs CheckAllJobs over the whole tree with a progress window. Maximum is the total node
      // count at every depth, and CheckAllJobs advances the bar once per node.
      ProgressDialog pd = new ProgressDialog();
      pd.Caption = "Invalidating jobs";
      pd.Description = "";
      pd.Maximum = treeJobExplorer.GetNodeCount(true);
      pd.Progress = 0;
      pd.Show();

      for (int i = 0; i < treeJobExplorer.Nodes.Count; i++)
      {
        CheckAllJobs(treeJobExplorer.Nodes[i], pd);
        pd.Progress++;
        pd.Update();
        // Aborting stops after the current top-level subtree; CheckAllJobs also checks the flag
        // between children.
        if(pd.Aborted)
          break;
      }

      pd.Close();
    }

    private void buttonExecute_Click(object sender, System.EventArgs e)
    {
      // Writes the open job first, so the files listed for execution hold the latest edits.
      this.SaveActualJob();
      // The FILELIST is built in _config's own document so it can be appended there. Each checked
      // existing file becomes a FILE element holding its full path.
      XmlNode node = _config.CreateElement("DOJOB");
      XmlNode list = _config.CreateElement("FILELIST");

      for (int i = 0; i < treeJobExplorer.Nodes.Count; i++)
      {
        CollectJobList(treeJobExplorer.Nodes[i], list);
      }
      node.AppendChild(list);

      // The caller reads DOJOB/FILELIST from Config after the dialog returns with Action set to
      // Execute.
      _config.DocumentElement.AppendChild(node);
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      _action = DialogActions.Execute;
      this.Close();
    }

    private void buttonExit_Click(object sender, System.EventArgs e)
    {
      // Saves and closes without building a job list. DialogResult is OK for both buttons, so
      // callers tell them apart through Action.
      this.SaveActualJob();
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      _action = DialogActions.Exit;
      this.Close();
    }

    #endregion

    #region  Job management:
    /// <summary>
    /// Depth-first walk that appends a FILE element for every checked node whose Tag is an existing
    /// file. Checked directories add nothing themselves, but their children are still visited, so
    /// order follows the tree.
    /// </summary>
    private void CollectJobList(TreeNode node, XmlNode listnode)
    {
      if (node.Checked == true)
      {
        string name = node.Tag as string;
        if (File.Exists(name))
        {
          XmlText text = _config.CreateTextNode(node.Tag as string);
          XmlNode change = _config.CreateElement("FILE");
          change.AppendChild(text);
          listnode.AppendChild(change);
        }
      }
      for (int i = 0; i < node.Nodes.Count; i++)
        CollectJobList(node.Nodes[i], listnode);
    }

    /// <summary>
    /// Opens every job file in the subtree. Files that still have the ADMINISTRATIVE section are
    /// converted to INSTRUCTIONS and saved in place; unreadable files are skipped silently.
    /// </summary>
    private void CheckAllJobs(TreeNode node, ProgressDialog dlg)
    {
      string name = node.Tag as string;
      // Path.GetFileName of a null Tag yields null, which formats as an empty name.
      dlg.Description = String.Format("Check and repair job file:\n   '{0}'", Path.GetFileName(name));
      
      if (File.Exists(name))
      {
        try
        {
          XmlDocument doc = new XmlDocument();
          doc.XmlResolver = null;
          doc.Load(name);
          XmlNode jobxml = doc.DocumentElement["JOB"];
          // Only jobs that need conversion are rewritten. Others are left untouched on disk,
          // including their file timestamps.
          if (jobxml["ADMINISTRATIVE"] != null)
          {
            ConvertInstructions(jobxml);
            doc.Save(name);
          }
        }
        catch (Exception) { }
      }

      dlg.Progress++;
      dlg.Update();

      // Recurses into child nodes so that jobs in nested folders are converted as well.
      for (int i = 0; i < node.Nodes.Count; i++)
      {
        if (dlg.Aborted)
          return;
        CheckAllJobs(node.Nodes[i], dlg);
      }
    }

    private void ClearJobTree()
    {
      _statisticNumberJobs = 0;
      _statisticNumberDirectories = 0;
      _statisticNumberJobsToExecute = 0;

      // Clearing the tree discards the nodes only; the loaded job in _actualjob is left as it is.
      treeJobExplorer.Nodes.Clear();
    }

    private void CollectJobTree(string jobdirectory)
    {
      try
      {
        // The root node shows the full directory path as its label and is added even when the
        // directory does not exist.
        TreeNode tjdir = new TreeNode(jobdirectory);
        tjdir.Tag = jobdirectory;
        tjdir.ToolTipText = jobdirectory;
        treeJobExplorer.Nodes.Add(tjdir);

        if (Directory.Exists(jobdirectory))
        {
          this.CollectJobTree(jobdirectory, tjdir);
        }
        tjdir.Expand();
        // The new tree has no checked nodes, so the selected count starts at zero.
        _statisticNumberJobsToExecute = 0;
      }
      catch (Exception exc)
      {
        MessageBox.Show("Collecting Jobjfiles aborted with an error!" + exc.Message, Application.ProductName);
      }

    }


    /// <summary>
    /// Adds subdirectories first, each recursively with its own contents, then the .twj files of
    /// this directory. Other files are not listed.
    /// </summary>
    private void CollectJobTree(string jobdirectory, TreeNode parent)
    {
      string[] directories = Directory.GetDirectories(jobdirectory);
      // Counts directories at every depth, because each recursive call adds its own
      // subdirectories.
      _statisticNumberDirectories += directories.Length;

      for (int i = 0; i < directories.Length; i++)
      {
        TreeNode tpdir = new TreeNode(Path.GetFileName(directories[i]));
        tpdir.Tag = directories[i];
        tpdir.ToolTipText = directories[i];
        parent.Nodes.Add(tpdir);

        this.CollectJobTree(directories[i], tpdir);
      }

      string[] files = Directory.GetFiles(jobdirectory);

      for (int i = 0; i < files.Length; i++)
      {
        // The extension comparison is case-sensitive, so a file ending in ".TWJ" is neither listed
        // nor counted.
        if (Path.GetExtension(files[i]) == ".twj")
        {
          _statisticNumberJobs++;
          TreeNode tpjob = new TreeNode(Path.GetFileName(files[i]));
          tpjob.Tag = files[i];
          tpjob.ToolTipText = files[i];
          parent.Nodes.Add(tpjob);
        }
      }
    }

    private void ShowStatistics()
    {
      // For example, with 12 jobs, 3 directories and 2 selected, the default template gives "12
      // jobs found (3 directories), 2 jobs selected."
      string statistictext = String.Format(
        _statisticTemplate,
        _statisticNumberJobs,
        _statisticNumberDirectories,
        _statisticNumberJobsToExecute);
      textStatistics.Text = statistictext;
    }
    #endregion

    #region  Job manipulation
    /// <summary>
    /// Writes the loaded job back if it was modified, then unloads it and clears the right tree.
    /// Returns false only when saving or clearing throws. With no job loaded it returns true and
    /// does nothing.
    /// </summary>
    private bool SaveActualJob()
    {
      if (_actualjob != null)
      {
        try
        {
          if (_jobfilemodified == true)
          {
            // The warning is informational only: the job is still saved to _actualjobfile,
            // whatever the selection shows.
            TreeNode selectednode = treeJobExplorer.SelectedNode;
            if (selectednode == null || (selectednode != null && (_actualjobfile != selectednode.Tag as string)))
            {
              MessageBox.Show("filenames doesn't match for selected node and actual job!", Application.ProductName);
            }

            //Speziefische Daten löschen
            try
            {
              // Before writing, the CONFIGREA and CONFIGDEVICE children are dropped from the job's
              // CONFIG, so those sections are never stored in job files.
              XmlNode config = _actualjob.DocumentElement["JOB"]["CONFIG"];
              //Bildaufnahmeeinstellungen aus Job entfernen
              if (config != null)
              {
                if (config["CONFIGREA"] != null)
                  config.RemoveChild(config["CONFIGREA"]);
                if (config["CONFIGDEVICE"] != null)
                  config.RemoveChild(config["CONFIGDEVICE"]);
              }
              // A CONFIG left with no children is removed. When the job has no CONFIG at all, this
              // line throws and the inner catch lets the save continue.
              if (config.ChildNodes.Count == 0)
                _actualjob.DocumentElement["JOB"].RemoveChild(config);
            }
            catch (Exception) { }

            //Datei speichern
            _actualjob.Save(_actualjobfile);
            // Cleared only after Save succeeds; if Save throws, the outer catch returns false and
            // the job stays loaded and modified.
            _jobfilemodified = false;
          }

          // Unloading here means every caller that saves must reload or rebuild afterwards.
          // AfterSelect does this for the newly selected node.
          _actualjob = null;
          treeJobConfig.Nodes.Clear();
        }
        catch
        {
          return false;
        }
      }
      return true;
    }

    private void ImportConfigFromDevice()
    {
      try
      {
        XmlNode jobnode = _actualjob.DocumentElement["JOB"];
        TreeNode tjobnode = this.FindTreeJobNode("JOB");

        // Replaces the job's CONFIG with a new one built from four sections of the global
        // settings: CONFIGCONTROL, CONFIGCODESPEC, CONFIGDECODE and CONFIGVERIFY.
        if (jobnode != null && tjobnode != null)
        {
          //alte Sektion löschen wenn vorhanden
          if (jobnode["CONFIG"] != null)
            jobnode.RemoveChild(jobnode["CONFIG"]);

          //neue Sektion erstellen, sie wird aus Konfigurationsdatei kopiert
          XmlNode configsection = _actualjob.CreateElement("CONFIG");
          if (configsection != null)
          {
            XmlAttribute id = _actualjob.CreateAttribute("ID");

            // The && chain stops at the first ReplaceNode that returns false. The old CONFIG has
            // already been removed, so the job may then be left without a configuration, and the
            // tree is refreshed either way.
            if (SettingFile.ReplaceNode("CONFIGCONTROL", _config.DocumentElement, configsection) &&
                SettingFile.ReplaceNode("CONFIGCODESPEC", _config.DocumentElement, configsection) &&
                SettingFile.ReplaceNode("CONFIGDECODE", _config.DocumentElement, configsection) &&
                SettingFile.ReplaceNode("CONFIGVERIFY", _config.DocumentElement, configsection) &&
                jobnode.AppendChild(configsection) != null)
            {
              // The new section gets a fresh GUID as its ID. Success is reported and the job
              // marked modified only when this step also worked.
              if (id.AppendChild(_actualjob.CreateTextNode(Guid.NewGuid().ToString())) != null &&
                  configsection.Attributes.Append(id) != null)
              {
                MessageBox.Show("The Configuration is successfully imported.", Application.ProductName);
                _jobfilemodified = true;
              }
            }
          }

          // ShowTreeNodeConfiguration rebuilds the configuration branch only when CONFIG exists,
          // so after a failed import the previous branch stays visible.
          this.ShowTreeNodeConfiguration();
        }
      }
      catch (Exception)
      {
      }
    }

    private void ImportConfigFromFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode configxml = null;

          // A .twj source supplies JOB/CONFIG and a .tws source supplies DOCUMENT/CONFIG. The .twj
          // check is case-sensitive; the .tws check lower-cases the extension first.
          if (Path.GetExtension(filename) == ".twj")
          {
            configxml = xml.DocumentElement["JOB"]["CONFIG"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws")
          {
            configxml = xml.DocumentElement["DOCUMENT"]["CONFIG"];
          }

          // All four sub-sections must be present in the source, otherwise nothing in the job
          // changes.
          if (configxml != null && configxml["CONFIGCONTROL"] != null && configxml["CONFIGCODESPEC"] != null && configxml["CONFIGDECODE"] != null && configxml["CONFIGVERIFY"] != null)
          {
            XmlNode configsection = _actualjob.CreateElement("CONFIG");

            if (configsection != null)
            {
              XmlAttribute id = _actualjob.CreateAttribute("ID");
              // The source configuration's ID is kept when it has one, so the imported CONFIG
              // keeps its identity; otherwise a new GUID is used.
              if (configxml.Attributes["ID"] != null)
                id.Value = configxml.Attributes["ID"].Value;
              else
                id.Value = Guid.NewGuid().ToString();

              // The old CONFIG is removed before the copy. Sections are copied into a detached
              // element, which is attached to the job only after all four copies succeed.
              if (jobnode["CONFIG"] != null)
                jobnode.RemoveChild(jobnode["CONFIG"]);
              if (SettingFile.ReplaceNode("CONFIGCONTROL", configxml, configsection) &&
                  SettingFile.ReplaceNode("CONFIGCODESPEC", configxml, configsection) &&
                  SettingFile.ReplaceNode("CONFIGDECODE", configxml, configsection) &&
                  SettingFile.ReplaceNode("CONFIGVERIFY", configxml, configsection))
              {
                // Same back-fill as on load: a missing AVAILABLECODES is taken from the global
                // CONFIGDECODE. CODEORDER is back-filled only on this path, i.e. when
                // AVAILABLECODES was missing as well.
                if (configsection["CONFIGDECODE"] != null && configsection["CONFIGDECODE"]["AVAILABLECODES"] == null)
                {
                  configsection["CONFIGDECODE"].AppendChild(_actualjob.CreateElement("AVAILABLECODES"));
                  if (SettingFile.ReplaceNode("AVAILABLECODES", _config.DocumentElement["CONFIGDECODE"], configsection["CONFIGDECODE"]) && configsection["CONFIGDECODE"] != null && configsection["CONFIGDECODE"]["CODEORDER"] == null)
                  {
                    configsection["CONFIGDECODE"].AppendChild(_actualjob.CreateElement("CODEORDER"));
                    SettingFile.ReplaceNode("CODEORDER", _config.DocumentElement["CONFIGDECODE"], configsection["CONFIGDECODE"]);
                  }
                }

                try
                {
                  jobnode.AppendChild(configsection);
                  // id.Value was set above, so this branch runs only if the source ID attribute
                  // exists but is empty.
                  if (string.IsNullOrEmpty(id.Value))
                    id.AppendChild(_actualjob.CreateTextNode(Guid.NewGuid().ToString()));
                  configsection.Attributes.Append(id);

                  MessageBox.Show("The Configuration is successfully imported.", Application.ProductName);
                  _jobfilemodified = true;
                }
                catch
                {
                  MessageBox.Show("Importing configuration failed.", Application.ProductName);
                }
              }
              else
                MessageBox.Show("Importing configuration failed.", Application.ProductName);
            }
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a configuration to import!", Application.ProductName);
          }

          this.ShowTreeNodeConfiguration();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ImportScanFromFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode scanxml = null;

          // Search order: a .twj gives JOB/SCAN. A .tws or .xml tries a root-level SCAN, then
          // DOCUMENT/SCAN, then DOCUMENT/SYMBOLRESULT/SCAN.
          if (Path.GetExtension(filename) == ".twj")
          {
            scanxml = xml.DocumentElement["JOB"];
            if (scanxml != null)
              scanxml = scanxml["SCAN"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws" || Path.GetExtension(filename).ToLower() == ".xml")
          {
            scanxml = xml.DocumentElement["SCAN"];
            if (scanxml == null)
            {
              scanxml = xml.DocumentElement["DOCUMENT"];
              if (scanxml != null)
              {
                scanxml = scanxml["SCAN"];
                if (scanxml == null)
                {
                  scanxml = xml.DocumentElement["DOCUMENT"]["SYMBOLRESULT"];
                  if (scanxml != null)
                    scanxml = scanxml["SCAN"];
                }

                // For document files the DOCUMENT comment is copied into the job as well,
                // replacing any existing comment, before the scan itself is imported.
                if (xml.DocumentElement["DOCUMENT"]["COMMENT"] != null)
                {
                  XmlNode comment = jobnode["COMMENT"];
                  if (comment == null)
                  {
                    comment = _actualjob.CreateElement("COMMENT");
                    if (jobnode.AppendChild(comment) == null)
                      return;
                  }
                  SettingFile.ReplaceNode("COMMENT", xml.DocumentElement.SelectSingleNode("DOCUMENT"), jobnode);
                  this.ShowTreeNodeComment();
                }
              }
            }
          }
          
          if (scanxml != null)
          {
            if (jobnode["SCAN"] != null)
              jobnode.RemoveChild(jobnode["SCAN"]);
            // ReplaceNode takes the parent of the found SCAN, because it locates the section by
            // name below the node it is given.
            if (SettingFile.ReplaceNode("SCAN", scanxml.ParentNode, jobnode))
            {
              MessageBox.Show("The scan is successfully imported.", Application.ProductName);
              _jobfilemodified = true;
            }
            else
              MessageBox.Show("Importing scan failed.", Application.ProductName);
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a scan to import!", Application.ProductName);
          }

          this.ShowTreeNodeScan();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ImportSymbolresultFromFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode resultxml = null;

          if (Path.GetExtension(filename) == ".twj")
          {
            resultxml = xml.DocumentElement["JOB"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws")
          {
            resultxml = xml.DocumentElement["DOCUMENT"];
          }

          // Copies the comment whenever the source has DOCUMENT/COMMENT, even when no symbol
          // result is found afterwards.
          if (xml.DocumentElement["DOCUMENT"] != null && xml.DocumentElement["DOCUMENT"]["COMMENT"] != null)
          {
            XmlNode comment = jobnode["COMMENT"];
            if (comment == null)
            {
              comment = _actualjob.CreateElement("COMMENT");
              if (jobnode.AppendChild(comment) == null)
                return;
            }
            SettingFile.ReplaceNode("COMMENT", xml.DocumentElement.SelectSingleNode("DOCUMENT"), jobnode);
            this.ShowTreeNodeComment();
          }

          // The source must contain SYMBOLRESULT directly under JOB or DOCUMENT. The job's old
          // SYMBOLRESULT is removed before the copy.
          if (resultxml != null && resultxml["SYMBOLRESULT"] != null)
          {
            if (jobnode["SYMBOLRESULT"] != null)
              jobnode.RemoveChild(jobnode["SYMBOLRESULT"]);
            if (SettingFile.ReplaceNode("SYMBOLRESULT", resultxml, jobnode))
            {
              MessageBox.Show("The symbolresult is successfully imported.", Application.ProductName);
              _jobfilemodified = true;
            }
            else
              MessageBox.Show("Importing symbolresult failed.", Application.ProductName);
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a symbolresult to import!", Application.ProductName);
          }

          this.ShowTreeNodeSymbolresult();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ImportReferenceSymbolresultFromFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode resultxml = null;

          if (Path.GetExtension(filename) == ".twj")
          {
            resultxml = xml.DocumentElement["JOB"]["REFERENCE"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws")
          {
            // For a .tws, DOCUMENT/REFERENCE is preferred; without it, the document's own
            // SYMBOLRESULT becomes the job's reference.
            resultxml = xml.DocumentElement["DOCUMENT"]["REFERENCE"];
            if (resultxml == null)
              resultxml = xml.DocumentElement["DOCUMENT"];

          }

          if (resultxml != null && resultxml["SYMBOLRESULT"] != null)
          {
            // The copied SYMBOLRESULT is wrapped in a new REFERENCE element that replaces any
            // existing one.
            XmlNode refxml = _actualjob.CreateElement("REFERENCE");
            if (refxml != null)
            {
              if (jobnode["REFERENCE"] != null)
                jobnode.RemoveChild(jobnode["REFERENCE"]);
              if (SettingFile.ReplaceNode("SYMBOLRESULT", resultxml, refxml) &&
                jobnode.AppendChild(refxml)!=null)
              {
                MessageBox.Show("The reference symbolresult is successfully imported.", Application.ProductName);
                _jobfilemodified = true;
              }
              else
                MessageBox.Show("Importing reference symbolresult failed.", Application.ProductName);
            }
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a reference symbolresult to import!", Application.ProductName);
          }

          this.ShowTreeNodeReferenceSymbolresult();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ImportSymbolresultFromReferenceSymbolresultFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode resultxml = null;

          if (Path.GetExtension(filename) == ".twj")
          {
            // Reverse of the reference import: the source's reference SYMBOLRESULT becomes the
            // job's own SYMBOLRESULT.
            resultxml = xml.DocumentElement["JOB"]["REFERENCE"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws")
          {
            resultxml = xml.DocumentElement["DOCUMENT"]["REFERENCE"];
            if(resultxml == null)
              resultxml =xml.DocumentElement["DOCUMENT"];
          }

          if (resultxml != null && resultxml["SYMBOLRESULT"] != null)
          {

            if (jobnode["SYMBOLRESULT"] != null)
              jobnode.RemoveChild(jobnode["SYMBOLRESULT"]);
            if (SettingFile.ReplaceNode("SYMBOLRESULT", resultxml, jobnode))
            {
              MessageBox.Show("The symbolresult is successfully imported.", Application.ProductName);
              _jobfilemodified = true;
            }
            else
              MessageBox.Show("Importing symbolresult failed.", Application.ProductName);
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a symbolresult to import!", Application.ProductName);
          }

          this.ShowTreeNodeSymbolresult();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ImportReferenceSymbolresultFromSymbolresultFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode resultxml = null;

          if (Path.GetExtension(filename) == ".twj")
          {
            // Reverse of ImportSymbolresultFromReferenceSymbolresultFile: the source's plain
            // SYMBOLRESULT becomes the job's REFERENCE/SYMBOLRESULT.
            resultxml = xml.DocumentElement["JOB"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws")
          {
            resultxml = xml.DocumentElement["DOCUMENT"];
          }

          if (resultxml != null && resultxml["SYMBOLRESULT"] != null)
          {
            XmlNode refxml = _actualjob.CreateElement("REFERENCE");
            if (refxml != null)
            {
              if (jobnode["REFERENCE"] != null)
                jobnode.RemoveChild(jobnode["REFERENCE"]);
              if (SettingFile.ReplaceNode("SYMBOLRESULT", resultxml, refxml) &&
                jobnode.AppendChild(refxml) != null)
              {
                MessageBox.Show("The reference symbolresult is successfully imported.", Application.ProductName);
                _jobfilemodified = true;
              }
              else
                MessageBox.Show("Importing reference symbolresult failed.", Application.ProductName);
            }
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a reference symbolresult to import!", Application.ProductName);
          }

          this.ShowTreeNodeReferenceSymbolresult();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ImportDifferenceSpecificationFromFile()
    {
      string filename = this.ImportDialog();
      if (!string.IsNullOrEmpty(filename))
      {
        try
        {
          XmlNode jobnode = _actualjob.DocumentElement["JOB"];

          XmlDocument xml = new XmlDocument();
          xml.XmlResolver = null;
          xml.Load(filename);
          XmlNode diffxml = null;

          if (Path.GetExtension(filename) == ".twj")
          {
            diffxml = xml.DocumentElement["JOB"]["DIFFERENCE"];
          }
          else if (Path.GetExtension(filename).ToLower() == ".tws")
          {
            diffxml = xml.DocumentElement["DOCUMENT"]["DIFFERENCE"];
          }
          else if (Path.GetExtension(filename) == ".xml")
          {
            // A .xml file (lower-case extension only) is read with its root element as the
            // container of CONFIGCODESPEC.
            diffxml = xml.DocumentElement;
          }

          // Only CONFIGCODESPEC is taken. It is wrapped in a new DIFFERENCE element that replaces
          // the job's old one.
          if (diffxml != null && diffxml["CONFIGCODESPEC"] != null)
          {
            XmlNode difxml = _actualjob.CreateElement("DIFFERENCE");
            if (difxml != null)
            {
              if (jobnode["DIFFERENCE"] != null)
                jobnode.RemoveChild(jobnode["DIFFERENCE"]);
              if (SettingFile.ReplaceNode("CONFIGCODESPEC", diffxml, difxml) &&
                  jobnode.AppendChild(difxml) != null)
              {
                MessageBox.Show("The difference specification is successfully imported.", Application.ProductName);
                _jobfilemodified = true;
              }
              else
                MessageBox.Show("Importing difference specification failed.", Application.ProductName);
            }
          }
          else
          {
            MessageBox.Show("The selected file doesn't support a difference specification to import!", Application.ProductName);
          }

          this.ShowTreeNodeDifferenceSpecification();
        }
        catch (Exception)
        {
        }
      }
    }

    private string ImportDialog()
    {
      OpenFileDialog opendialog = new OpenFileDialog();
      opendialog.InitialDirectory = ConfigJobDialog.JobPath;

      // Four filters in order: .tws, .twj, both together, .xml. Each description is translated and
      // then passed through createWinFilterString.
      string filter = "";
      string desc = "Symbolresult (*.tws)|*.tws";
      Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref desc);
      desc = BasicFunctions.createWinFilterString(desc, "*.tws");
      filter += desc + "|";
      desc = "Job Files (*.twj)|*.twj";
      Localizator.Translate("DocumentManager.FileIO.Filter.twj", ref desc);
      desc = BasicFunctions.createWinFilterString(desc, "*.twj");
      filter += desc + "|";
      desc = "Job Imports (*.twj;*.tws)|*.twj;*.tws";
      Localizator.Translate("DocumentManager.FileIO.Filter.JobImports", ref desc);
      desc = BasicFunctions.createWinFilterString(desc, "*.twj;*.tws");
      filter += desc + "|";
      desc = "Generic Xml-DataFormat (*.xml)|*.xml";
      Localizator.Translate("DocumentManager.FileIO.Filter.xml", ref desc);
      desc = BasicFunctions.createWinFilterString(desc, "*.xml");
      filter += desc;

      opendialog.Filter = filter;
      // FilterIndex is 1-based, so 3 preselects the combined *.twj;*.tws filter.
      opendialog.FilterIndex = 3;
      opendialog.RestoreDirectory = false;
      opendialog.Multiselect = false;

      DialogResult lol = opendialog.ShowDialog();

      if (lol == DialogResult.OK)
      {
        // Rejects choosing the loaded job itself as the source, and then returns null just as on
        // Cancel.
        if(_actualjobfile.CompareTo(opendialog.FileName)!=0)
          return opendialog.FileName;
        else 
          MessageBox.Show("The exporting and importung file can not be identical!", Application.ProductName);
      }

      return null;
    }

    /// <summary>
    /// Rewrites a legacy ADMINISTRATIVE section as INSTRUCTIONS: STORAGE attributes, plus PRE and
    /// POST elements whose CAPTION and TEXT are Base64 of UTF-8 text, with ENCODE naming the
    /// encoding. ADMINISTRATIVE is removed at the end.
    /// </summary>
    private static void ConvertInstructions(XmlNode jobxmlnode)
    {
      if(jobxmlnode==null)
        return;

      try
      {
        //ADMINISTRATIVE-Sektion wird bei aelteren Jobs als INSTRUCTIONS-Sektion behandelt.
        //Diese Funktion wandelt die Sektion um, da Änderungen bei der Behandlung vorgenommen wurden!
        if (jobxmlnode["ADMINISTRATIVE"] != null)
        {
          XmlNode adminxml = jobxmlnode["ADMINISTRATIVE"];

          // InsertNode is given the owner document, since attributes and elements must be created
          // by the document that will hold them.
          XmlNode instrxml = SettingFile.InsertNode(jobxmlnode.OwnerDocument, jobxmlnode, "INSTRUCTIONS");

          // USEDIRECTORY and USEFILENAME are moved onto a STORAGE child of INSTRUCTIONS, keeping
          // their values unchanged.
          if (adminxml.Attributes["USEDIRECTORY"] != null)
          {
            XmlNode xmldir = SettingFile.InsertNode(jobxmlnode.OwnerDocument, instrxml, "STORAGE");
            SettingFile.EditAttribute(jobxmlnode.OwnerDocument, xmldir, "USEDIRECTORY", adminxml.Attributes["USEDIRECTORY"].Value);
          }

          if (adminxml.Attributes["USEFILENAME"] != null)
          {
            XmlNode xmldir = SettingFile.InsertNode(jobxmlnode.OwnerDocument, instrxml, "STORAGE");
            SettingFile.EditAttribute(jobxmlnode.OwnerDocument, xmldir, "USEFILENAME", adminxml.Attributes["USEFILENAME"].Value);
          }

          // The old pre-message can be named PREMSGDIALOG or PREINSTRUCTION; PREMSGDIALOG is used
          // when both exist.
          if (adminxml["PREMSGDIALOG"] != null || adminxml["PREINSTRUCTION"] != null)
          {
            XmlNode xmlmsg = adminxml["PREMSGDIALOG"];
            if (xmlmsg == null)
              xmlmsg = adminxml["PREINSTRUCTION"];

            // Two legacy layouts exist. With a VALUE attribute, the caption and text sit in a
            // Base64-encoded XML fragment; without it, they are plain attributes of the element
            // itself.
            if (xmlmsg.Attributes["VALUE"] != null)
            {
              XmlDocument precontent = new XmlDocument();
              precontent.XmlResolver = null;
              try
              {
                // Base64 to bytes, UTF-8 to string, then parsed as XML. A malformed value aborts
                // only this PRE block, through the catch below.
                precontent.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(xmlmsg.Attributes["VALUE"].Value)));
                XmlNode preinstr = precontent.DocumentElement["PREINSTRUCTION"];
                if (preinstr == null)
                  preinstr = precontent.DocumentElement["PREMSGDIALOG"];

                XmlNode preins = SettingFile.InsertNode(jobxmlnode.OwnerDocument, instrxml, "PRE");
                // Caption and text are each guarded separately, so a missing CAPTION still lets
                // TEXT be converted.
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, preins, "CAPTION", Convert.ToBase64String(Encoding.UTF8.GetBytes(preinstr.Attributes["CAPTION"].Value))); }
                catch (Exception) { }
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, preins, "TEXT", Convert.ToBase64String(Encoding.UTF8.GetBytes(preinstr.Attributes["TEXT"].Value))); }
                catch (Exception) { }
                SettingFile.EditAttribute(jobxmlnode.OwnerDocument, preins, "ENCODE", XmlValueEncodings.Base64.ToString());
              }
              catch (Exception) { }
            }
            else
            {
              // Plain-attribute layout: the values are read straight from the legacy element and
              // stored Base64-encoded in the same way.
              try
              {
                XmlNode preins = SettingFile.InsertNode(jobxmlnode.OwnerDocument, instrxml, "PRE");
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, preins, "CAPTION", Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlmsg.Attributes["CAPTION"].Value))); }
                catch (Exception) { }
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, preins, "TEXT", Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlmsg.Attributes["TEXT"].Value))); }
                catch (Exception) { }
                SettingFile.EditAttribute(jobxmlnode.OwnerDocument, preins, "ENCODE", XmlValueEncodings.Base64.ToString());
              }
              catch (Exception) { }
            }
          }

          // POST follows the same rules as PRE, except that the decoded fragment is searched only
          // for POSTINSTRUCTION.
          if (adminxml["POSTMSGDIALOG"] != null || adminxml["POSTINSTRUCTION"] != null)
          {
            XmlNode xmlmsg = adminxml["POSTMSGDIALOG"];
            if (xmlmsg == null)
              xmlmsg = adminxml["POSTINSTRUCTION"];

            if (xmlmsg.Attributes["VALUE"] != null)
            {
              XmlDocument postcontent = new XmlDocument();
              postcontent.XmlResolver = null;
              try
              {
                postcontent.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(xmlmsg.Attributes["VALUE"].Value)));
                XmlNode postinstr = postcontent.DocumentElement["POSTINSTRUCTION"];
                XmlNode postins = SettingFile.InsertNode(jobxmlnode.OwnerDocument, instrxml, "POST");
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, postins, "CAPTION", Convert.ToBase64String(Encoding.UTF8.GetBytes(postinstr.Attributes["CAPTION"].Value))); }
                catch (Exception) { }
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, postins, "TEXT", Convert.ToBase64String(Encoding.UTF8.GetBytes(postinstr.Attributes["TEXT"].Value))); }
                catch (Exception) { }
                SettingFile.EditAttribute(jobxmlnode.OwnerDocument, postins, "ENCODE", XmlValueEncodings.Base64.ToString());
              }
              catch (Exception) { }
            }
            else
            {
              try
              {
                XmlNode postins = SettingFile.InsertNode(jobxmlnode.OwnerDocument, instrxml, "POST");
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, postins, "CAPTION", Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlmsg.Attributes["CAPTION"].Value))); }
                catch (Exception) { }
                try { SettingFile.EditAttribute(jobxmlnode.OwnerDocument, postins, "TEXT", Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlmsg.Attributes["TEXT"].Value))); }
                catch (Exception) { }
                SettingFile.EditAttribute(jobxmlnode.OwnerDocument, postins, "ENCODE", XmlValueEncodings.Base64.ToString());
              }
              catch (Exception) { }
            }
          }
          
          // Removing the legacy section ensures a second conversion does not add another
          // INSTRUCTIONS element. An exception before this line leaves ADMINISTRATIVE in place.
          jobxmlnode.RemoveChild(adminxml);
        }
      }
      catch (Exception)
      {
      }
    }

    private void ConfigInstructions()
    {
      try
      {
        XmlNode jobxml = _actualjob.DocumentElement["JOB"];
        if (jobxml == null)
          return;

        // Legacy jobs are converted before the editor opens, and the job is marked modified so the
        // conversion gets saved.
        if (jobxml["ADMINISTRATIVE"] != null)
        {
          ConvertInstructions(jobxml);
          _jobfilemodified = true;
        }

        ConfigInstructionsDialog dialog = new ConfigInstructionsDialog();
        dialog.Owner = this;
        // The editor works on a scratch VERIFIER document. The job's INSTRUCTIONS is copied in,
        // and copied back only on OK.
        dialog.Xml = new XmlDocument();
        dialog.JobFile = _actualjobfile;
        dialog.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        if (jobxml["INSTRUCTIONS"] != null)
        {
          SettingFile.ReplaceNode("INSTRUCTIONS", jobxml, dialog.Xml.DocumentElement);
        }

        DialogResult result = dialog.ShowDialog();
        if (result == DialogResult.OK)
        {
          // When the editor returns without INSTRUCTIONS, the section is removed from the job.
          if (dialog.Xml.DocumentElement["INSTRUCTIONS"] != null)
            SettingFile.ReplaceNode("INSTRUCTIONS", dialog.Xml.DocumentElement, jobxml);
          else
            jobxml.RemoveChild(jobxml["INSTRUCTIONS"]);
          _jobfilemodified = true;
        }

        this.ShowTreeNodeInstructions();
      }
      catch (Exception)
      {
      }
    }

    private void ConfigComment()
    {
      try
      {
        XmlNode jobxml = _actualjob.DocumentElement["JOB"];
        if (jobxml == null)
          return;

        ConfigCommentDialog dialog = new ConfigCommentDialog();
        dialog.Owner = this;
        dialog.Xml = new XmlDocument();
        dialog.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        if (jobxml["COMMENT"] != null)
        {
          SettingFile.ReplaceNode("COMMENT", jobxml, dialog.Xml.DocumentElement);
        }

        DialogResult result = dialog.ShowDialog();
        if (result == DialogResult.OK)
        {
          // On OK without a COMMENT element the job's existing comment is kept, yet the job is
          // still marked modified.
          if (dialog.Xml.DocumentElement["COMMENT"] != null)
            SettingFile.ReplaceNode("COMMENT", dialog.Xml.DocumentElement, jobxml);
          _jobfilemodified = true;
        }

        this.ShowTreeNodeComment();
      }
      catch (Exception)
      {
      }
    }

    private void ConfigConfigControl()
    {
      try
      {
        // Every configuration editor below follows one pattern: copy sections from JOB/CONFIG into
        // a scratch document, show the dialog, copy them back on OK. If a section cannot be copied
        // in, the dialog is not shown.
        XmlNode configxml = _actualjob.DocumentElement["JOB"]["CONFIG"];

        ConfigControlDialog dialog = new ConfigControlDialog();
        dialog.Owner = this;
        dialog.Config = new XmlDocument();
        dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        if (SettingFile.ReplaceNode("CONFIGCONTROL", configxml, dialog.Config.DocumentElement))
        {
          DialogResult result = dialog.ShowDialog();
          if (result == DialogResult.OK)
          {
            SettingFile.ReplaceNode("CONFIGCONTROL", dialog.Config.DocumentElement, configxml);
            _jobfilemodified = true;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void ConfigConfigEdgeDetector()
    {
      try
      {
        XmlNode configxml = _actualjob.DocumentElement["JOB"]["CONFIG"];

        MessageBox.Show("Can't ConfigEdgeDetector() this time!", Application.ProductName);
      }
      catch (Exception)
      {
      }
    }

    private void ConfigConfigSymbologies()
    {
      try
      {
        XmlNode configxml = _actualjob.DocumentElement["JOB"]["CONFIG"];

        ConfigSymbologiesDialog dialog = new ConfigSymbologiesDialog();
        dialog.Owner = this;
        dialog.Config = new XmlDocument();
        dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        // The symbologies editor needs both CONFIGDECODE and CONFIGVERIFY, and writes both back.
        if (SettingFile.ReplaceNode("CONFIGDECODE", configxml, dialog.Config.DocumentElement) && SettingFile.ReplaceNode("CONFIGVERIFY", configxml, dialog.Config.DocumentElement))
        {
          DialogResult result = dialog.ShowDialog();
          if (result == DialogResult.OK)
          {
            SettingFile.ReplaceNode("CONFIGDECODE", dialog.Config.DocumentElement, configxml);
            SettingFile.ReplaceNode("CONFIGVERIFY", dialog.Config.DocumentElement, configxml);
            _jobfilemodified = true;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void ConfigConfigDecoding()
    {
      try
      {
        XmlNode configxml = _actualjob.DocumentElement["JOB"]["CONFIG"];

        // Receives and returns the same two sections as the symbologies editor, through its own
        // dialog.
        ConfigDecodingDialog dialog = new ConfigDecodingDialog();
        dialog.Owner = this;
        dialog.Config = new XmlDocument();
        dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        if (SettingFile.ReplaceNode("CONFIGDECODE", configxml, dialog.Config.DocumentElement) && SettingFile.ReplaceNode("CONFIGVERIFY", configxml, dialog.Config.DocumentElement))
        {
          DialogResult result = dialog.ShowDialog();
          if (result == DialogResult.OK)
          {
            SettingFile.ReplaceNode("CONFIGDECODE", dialog.Config.DocumentElement, configxml);
            SettingFile.ReplaceNode("CONFIGVERIFY", dialog.Config.DocumentElement, configxml);
            _jobfilemodified = true;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void ConfigConfigCodeSpecification()
    {
      try
      {
        XmlNode configxml = _actualjob.DocumentElement["JOB"]["CONFIG"];

        ConfigCodeSpecDialog dialog = new ConfigCodeSpecDialog();
        dialog.Owner = this;
        dialog.Config = new XmlDocument();
        dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        // CONFIGVERIFY is passed to the dialog as well, but only CONFIGCODESPEC is copied back
        // into the job.
        if (SettingFile.ReplaceNode("CONFIGCODESPEC", configxml, dialog.Config.DocumentElement) && SettingFile.ReplaceNode("CONFIGVERIFY", configxml, dialog.Config.DocumentElement))
        {
          DialogResult result = dialog.ShowDialog();
          if (result == DialogResult.OK)
          {
            SettingFile.ReplaceNode("CONFIGCODESPEC", dialog.Config.DocumentElement, configxml);
            _jobfilemodified = true;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void ConfigConfigReferenceSymbolresult()
    {
      MessageBox.Show("Can't ConfigReferenceSymbolresult() this time!", Application.ProductName);
    }

    private void ConfigConfigDifferenceSpecification()
    {
      try
      {
        // Works on JOB/DIFFERENCE, editing only its CONFIGCODESPEC child.
        XmlNode specxml = _actualjob.DocumentElement["JOB"]["DIFFERENCE"];

        ConfigDiffSpecDialog dialog = new ConfigDiffSpecDialog();
        dialog.Owner = this;
        dialog.Config = new XmlDocument();
        dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
          + "<VERIFIER/>");

        if (SettingFile.ReplaceNode("CONFIGCODESPEC", specxml, dialog.Config.DocumentElement))
        {
          DialogResult result = dialog.ShowDialog();
          if (result == DialogResult.OK)
          {
            SettingFile.ReplaceNode("CONFIGCODESPEC", dialog.Config.DocumentElement, specxml);
            _jobfilemodified = true;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private bool IsIgnored(string key)
    {
      ConfigJobDialog.IgnoreFlags flags = ConfigJobDialog.IgnoreFlags.None;
      try
      {
        // A missing COMMAND attribute, a non-numeric value or no loaded job all end in the catch
        // and count as not ignored.
        flags = (ConfigJobDialog.IgnoreFlags)int.Parse(_actualjob.DocumentElement["JOB"].Attributes["COMMAND"].Value);
      }
      catch (Exception)
      {
        return false;
      }

      // Maps right-tree node names to bits. For example, with COMMAND "10", SCAN (0x02) and
      // REFERENCERESULT (0x08) are ignored and RESULT (0x04) is not.
      switch (key)
      {
        case "CONFIGURATION":
          return (ConfigJobDialog.IgnoreFlags.Config & flags) == ConfigJobDialog.IgnoreFlags.Config;
        case "SCAN":
          return (ConfigJobDialog.IgnoreFlags.Scan & flags) == ConfigJobDialog.IgnoreFlags.Scan;
        case "RESULT":
          return (ConfigJobDialog.IgnoreFlags.Result & flags) == ConfigJobDialog.IgnoreFlags.Result;
        case "REFERENCERESULT":
          return (ConfigJobDialog.IgnoreFlags.Reference & flags) == ConfigJobDialog.IgnoreFlags.Reference;
        case "DIFFERENCESPECIFICATION":
          return (ConfigJobDialog.IgnoreFlags.DiffSpec & flags) == ConfigJobDialog.IgnoreFlags.DiffSpec;
        default:
          break;
      }
      return false;
    }

    private bool SetIgnore(string key, bool ignoring)
    {
      ConfigJobDialog.IgnoreFlags flags = ConfigJobDialog.IgnoreFlags.None;
      // An unreadable or missing COMMAND starts from None, so the new value replaces whatever text
      // was there.
      try
      {
        flags = (ConfigJobDialog.IgnoreFlags)int.Parse(_actualjob.DocumentElement["JOB"].Attributes["COMMAND"].Value);
      }
      catch (Exception) { }

      // Sets or clears the one bit for the key. For example, clearing SCAN from 10 gives 10 & ~2 =
      // 8.
      switch (key)
      {
        case "CONFIGURATION":
          if (ignoring)
            flags |= ConfigJobDialog.IgnoreFlags.Config;
          else
            flags &= ~ConfigJobDialog.IgnoreFlags.Config;
          break;
        case "SCAN":
          if (ignoring)
            flags |= ConfigJobDialog.IgnoreFlags.Scan;
          else
            flags &= ~ConfigJobDialog.IgnoreFlags.Scan;
          break;
        case "RESULT":
          if (ignoring)
            flags |= ConfigJobDialog.IgnoreFlags.Result;
          else
            flags &= ~ConfigJobDialog.IgnoreFlags.Result;
          break;
        case "REFERENCERESULT":
          if (ignoring)
            flags |= ConfigJobDialog.IgnoreFlags.Reference;
          else
            flags &= ~ConfigJobDialog.IgnoreFlags.Reference;
          break;
        case "DIFFERENCESPECIFICATION":
          if (ignoring)
            flags |= ConfigJobDialog.IgnoreFlags.DiffSpec;
          else
            flags &= ~ConfigJobDialog.IgnoreFlags.DiffSpec;
          break;
        default:
          break;
      }

      try
      {
        // No bits left means the COMMAND attribute is removed rather than stored as "0".
        if (flags == ConfigJobDialog.IgnoreFlags.None)
        {
          if (_actualjob.DocumentElement["JOB"].Attributes["COMMAND"] != null)
            _actualjob.DocumentElement["JOB"].Attributes.Remove(_actualjob.DocumentElement["JOB"].Attributes["COMMAND"]);
        }
        else
        {
          if (_actualjob.DocumentElement["JOB"].Attributes["COMMAND"] == null)
          {
            XmlAttribute attr = _actualjob.CreateAttribute("COMMAND");
            if (attr != null)
              _actualjob.DocumentElement["JOB"].Attributes.Append(attr);
          }
          // The attribute is created on first use, so Attributes["COMMAND"] is non-null here; the
          // value is written as a decimal string.
          _actualjob.DocumentElement["JOB"].Attributes["COMMAND"].Value = ((int)flags).ToString();
        }
        _jobfilemodified = true;
      }
      catch (Exception)
      {
        return false;
      }
			return true;
    }

    private void RemoveInstructions()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null)
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete the instruction data?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        try
        {
          TreeNode tjobnode = FindTreeJobNode("JOB");
          if (tjobnode != null)
          {
            TreeNode tinstrnode = FindTreeJobNode("INSTRUCTIONS", tjobnode);
            if (tinstrnode != null)
            {
              tjobnode.Nodes.Remove(tinstrnode);
              
              jobxml.RemoveChild(jobxml["INSTRUCTIONS"]);
              // A leftover legacy ADMINISTRATIVE is removed too; otherwise
              // ShowTreeNodeInstructions would show the instructions node again.
              if (jobxml["ADMINISTRATIVE"] != null)
                jobxml.RemoveChild(jobxml["ADMINISTRATIVE"]);

              MessageBox.Show("The instruction data is successfully removed.", Application.ProductName);
              _jobfilemodified = true;
            }
          }
        }
        catch (Exception)
        {
        }
      }
    }

    private void RemoveComments()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null) 
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete comment data?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        try
        {
          TreeNode tjobnode = FindTreeJobNode("JOB");
          if (tjobnode != null)
          {
            TreeNode tcomnode = FindTreeJobNode("COMMENT", tjobnode);
            if (tcomnode != null)
            {
              // The tree node goes first, then the XML element; the success message is shown only
              // if both steps run without throwing.
              tjobnode.Nodes.Remove(tcomnode);
              jobxml.RemoveChild(jobxml["COMMENT"]);
              MessageBox.Show("The comments are successfully removed.", Application.ProductName);
              _jobfilemodified = true;
            }
          }
        }
        catch (Exception)
        {
        }
      }
    }

    private void RemoveConfigurationFromJob()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null)
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete the configuration?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        TreeNode tjobnode = FindTreeJobNode("JOB");
        if (tjobnode != null)
        {
          TreeNode tconfignode = FindTreeJobNode("CONFIGURATION", tjobnode);
          if (tconfignode != null)
          {
            tjobnode.Nodes.Remove(tconfignode);
            // Clears the configuration's ignore bit, so a later imported configuration does not
            // start out ignored.
            this.SetIgnore("CONFIGURATION", false);
            jobxml.RemoveChild(jobxml["CONFIG"]);
            MessageBox.Show("The configuration is successfully removed.", Application.ProductName);
            _jobfilemodified = true;
          }
        }
      }
    }

    private void RemoveScanFromJob()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null)
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete the scan?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        try
        {
          TreeNode tjobnode = FindTreeJobNode("JOB");
          if (tjobnode != null)
          {
            TreeNode tscannode = FindTreeJobNode("SCAN", tjobnode);
            if (tscannode != null)
            {
              tjobnode.Nodes.Remove(tscannode);
              jobxml.RemoveChild(jobxml["SCAN"]);
              MessageBox.Show("The scan is successfully removed.", Application.ProductName);
              _jobfilemodified = true;
            }
          }
        }
        catch (Exception)
        {
        }
      }
    }

    private void RemoveSymbolresultFromJob()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null)
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete the symbolresult?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        try
        {
          TreeNode tjobnode = FindTreeJobNode("JOB");
          if (tjobnode != null)
          {
            // The tree node is named RESULT, while the XML element it stands for is SYMBOLRESULT.
            TreeNode tresultnode = FindTreeJobNode("RESULT", tjobnode);
            if (tresultnode != null)
            {
              tjobnode.Nodes.Remove(tresultnode);
              jobxml.RemoveChild(jobxml["SYMBOLRESULT"]);
              MessageBox.Show("The symbolresult is successfully removed.", Application.ProductName);
              _jobfilemodified = true;
            }
          }
        }
        catch (Exception)
        {
        }
      }
    }

    private void RemoveReferenceSymbolresultFromJob()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null)
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete the reference symbolresult?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        try
        {
          TreeNode tjobnode = FindTreeJobNode("JOB");
          if (tjobnode != null)
          {
            TreeNode tresultnode = FindTreeJobNode("REFERENCERESULT", tjobnode);
            if (tresultnode != null)
            {
              tjobnode.Nodes.Remove(tresultnode);
              // Removes the whole REFERENCE element, including anything stored beside its
              // SYMBOLRESULT.
              jobxml.RemoveChild(jobxml["REFERENCE"]);
              MessageBox.Show("The reference symbolresult is successfully removed.", Application.ProductName);
              _jobfilemodified = true;
            }
          }
        }
        catch (Exception)
        {
        }
      }
    }

    private void RemoveDifferenceSpecificationFromJob()
    {
      XmlNode jobxml = _actualjob.DocumentElement["JOB"];
      if (jobxml == null)
        return;

      DialogResult remove = MessageBox.Show("Do you want to delete the difference specification?", Application.ProductName, MessageBoxButtons.YesNo);
      if (remove == DialogResult.Yes)
      {
        try
        {
          TreeNode tjobnode = FindTreeJobNode("JOB");
          if (tjobnode != null)
          {
            TreeNode tresultnode = FindTreeJobNode("DIFFERENCESPECIFICATION", tjobnode);
            if (tresultnode != null)
            {
              tjobnode.Nodes.Remove(tresultnode);
              // Removes the whole DIFFERENCE element, not just its CONFIGCODESPEC.
              jobxml.RemoveChild(jobxml["DIFFERENCE"]);
              MessageBox.Show("The difference specification symbolresult is successfully removed.", Application.ProductName);
              _jobfilemodified = true;
            }
          }
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Unlike the other ShowTreeNode methods, this one removes the old node before checking the
    /// XML, so it also drops the node when the section is gone.
    /// </summary>
    private void ShowTreeNodeInstructions()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");
      this.HideTreeNodeInstructions();

      // A legacy ADMINISTRATIVE section is shown as Instructions too, and editing it converts it.
      if (jobnode["INSTRUCTIONS"] != null || jobnode["ADMINISTRATIVE"]!=null)
      {
        string name = "Instructions";
        Localizator.Translate("ConfigJobDialog.Text.Instructions", ref name);
        TreeNode tinstnode = new TreeNode(name);
        tinstnode.Name = "INSTRUCTIONS";
        tjobnode.Nodes.Add(tinstnode);
      }
    }

    private void HideTreeNodeInstructions()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tinstnode = FindTreeJobNode("INSTRUCTIONS", tjobnode);
        if (tinstnode != null)
        {
          tjobnode.Nodes.Remove(tinstnode);
        }
      }
    }

    private void ShowTreeNodeComment()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");
      // Hides first, so repeated calls never produce two comment nodes.
      this.HideTreeNodeComment();

      if (jobnode["COMMENT"] != null)
      {
        string name = "Comments";
        Localizator.Translate("ConfigJobDialog.Text.Comments", ref name);
        TreeNode tinstnode = new TreeNode(name);
        tinstnode.Name = "COMMENT";
        tjobnode.Nodes.Add(tinstnode);
      }
    }

    private void HideTreeNodeComment()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tinstnode = FindTreeJobNode("COMMENT", tjobnode);
        if (tinstnode != null)
        {
          tjobnode.Nodes.Remove(tinstnode);
        }
      }
    }

    /// <summary>
    /// Rebuilds the configuration branch when CONFIG exists. Sub-nodes appear only for the editors
    /// whose required sections are present.
    /// </summary>
    private void ShowTreeNodeConfiguration()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");

      if (jobnode["CONFIG"] != null)
      {
        string name = "";
        this.HideTreeNodeConfiguration();

        // Scans the direct children of CONFIG once and records which of the four known sections
        // exist.
        XmlNodeList nlconfig = jobnode["CONFIG"].SelectNodes("*");
        bool cd = false;
        bool cv = false;
        bool cs = false;
        bool cc = false;
        for (int i = 0; i < nlconfig.Count; i++)
        {
          if (nlconfig[i].Name == "CONFIGDECODE")
            cd = true;
          else if (nlconfig[i].Name == "CONFIGVERIFY")
            cv = true;
          else if (nlconfig[i].Name == "CONFIGCODESPEC")
            cs = true;
          else if (nlconfig[i].Name == "CONFIGCONTROL")
            cc = true;
        }

        // A CONFIG holding only other children (such as CONFIGREA) gets no tree node.
        if(cd || cv || cs || cc)
        {
          name = "Configuration";
          Localizator.Translate("ConfigJobDialog.Text.Configuration", ref name);
          TreeNode tconfignode = new TreeNode(name);
          tconfignode.Name = "CONFIGURATION";
          tjobnode.Nodes.Add(tconfignode);

          if (cc)
          {
            name = "Scan Control";
            Localizator.Translate("ConfigJobDialog.Text.ConfigControl", ref name);
            TreeNode tconfigctrlnode = new TreeNode(name);
            tconfigctrlnode.Name = "CONFIGCONTROL";
            tconfignode.Nodes.Add(tconfigctrlnode);
          }

          // Symbologies and Decoding both need CONFIGVERIFY and CONFIGDECODE, matching what their
          // editors copy; Code Specification needs CONFIGVERIFY and CONFIGCODESPEC.
          if (cv)
          {
            if (cd)
            {
              name = "Symbologies";
              Localizator.Translate("ConfigJobDialog.Text.ConfigSymbologies", ref name);
              TreeNode tconfigsymbolnode = new TreeNode(name);
              tconfigsymbolnode.Name = "CONFIGSYMBOLOGIES";
              tconfignode.Nodes.Add(tconfigsymbolnode);
            }
          }

          if (cv)
          {
            if (cd)
            {
              name = "Decoding";
              Localizator.Translate("ConfigJobDialog.Text.ConfigDecoding", ref name);
              TreeNode tconfigsymbolnode = new TreeNode(name);
              tconfigsymbolnode.Name = "CONFIGDECODING";
              tconfignode.Nodes.Add(tconfigsymbolnode);
            }
          }
          if (cv)
          {
            if (cs)
            {
              name = "Code Specification";
              Localizator.Translate("ConfigJobDialog.Text.ConfigCodeSpecification", ref name);
              TreeNode tconfigcodenode = new TreeNode(name);
              tconfigcodenode.Name = "CONFIGCODESPECIFICATION";
              tconfignode.Nodes.Add(tconfigcodenode);
            }
          }

          tconfignode.Expand();
        }
      }

    }

    private void HideTreeNodeConfiguration()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tconfignode = FindTreeJobNode("CONFIGURATION", tjobnode);
        if (tconfignode != null)
        {
          tjobnode.Nodes.Remove(tconfignode);
        }
      }
    }

    private void ShowTreeNodeScan()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");

      // Scan, symbol result, reference and difference nodes are rebuilt only when their section
      // exists. After a removal, the Remove methods take the node away themselves.
      if (jobnode["SCAN"] != null)
      {
        this.HideTreeNodeScan();
        string name = "Scan";
        Localizator.Translate("ConfigJobDialog.Text.Scan", ref name);
        TreeNode tscannode = new TreeNode(name);
        tscannode.Name = "SCAN";
        tjobnode.Nodes.Add(tscannode);
      }
    }

    private void HideTreeNodeScan()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tresultnode = FindTreeJobNode("SCAN", tjobnode);
        if (tresultnode != null)
        {
          tjobnode.Nodes.Remove(tresultnode);
        }
      }
    }

    private void ShowTreeNodeSymbolresult()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");

      if (jobnode["SYMBOLRESULT"] != null)
      {
        this.HideTreeNodeSymbolresult();
        string name = "Symbolresult";
        Localizator.Translate("ConfigJobDialog.Text.SymbolResult", ref name);
        TreeNode tscannode = new TreeNode(name);
        tscannode.Name = "RESULT";
        tjobnode.Nodes.Add(tscannode);
      }
    }

    private void HideTreeNodeSymbolresult()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tresultnode = FindTreeJobNode("RESULT", tjobnode);
        if (tresultnode != null)
        {
          tjobnode.Nodes.Remove(tresultnode);
        }
      }
    }

    private void ShowTreeNodeReferenceSymbolresult()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");

      // A REFERENCE without a SYMBOLRESULT child does not count as a reference result.
      if (jobnode["REFERENCE"] != null && jobnode["REFERENCE"]["SYMBOLRESULT"]!=null)
      {
        this.HideTreeNodeReferenceSymbolresult();
        string name = "Reference Result";
        Localizator.Translate("ConfigJobDialog.Text.ReferenceResult", ref name);
        TreeNode tscannode = new TreeNode(name);
        tscannode.Name = "REFERENCERESULT";
        tjobnode.Nodes.Add(tscannode);
      }
    }

    private void HideTreeNodeReferenceSymbolresult()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tresultnode = FindTreeJobNode("REFERENCERESULT", tjobnode);
        if (tresultnode != null)
        {
          tjobnode.Nodes.Remove(tresultnode);
        }
      }
    }

    private void ShowTreeNodeDifferenceSpecification()
    {
      XmlNode jobnode = _actualjob.DocumentElement["JOB"];
      TreeNode tjobnode = FindTreeJobNode("JOB");

      // Shown only when DIFFERENCE contains CONFIGCODESPEC, the one part the editor and the import
      // handle.
      if (jobnode["DIFFERENCE"] != null && jobnode["DIFFERENCE"]["CONFIGCODESPEC"] != null)
      {
        this.HideTreeNodeDifferenceSpecification();
        string name = "Difference Specification";
        Localizator.Translate("ConfigJobDialog.Text.DifferenceSpecification", ref name);
        TreeNode tscannode = new TreeNode(name);
        tscannode.Name = "DIFFERENCESPECIFICATION";
        tjobnode.Nodes.Add(tscannode);
      }
    }

    private void HideTreeNodeDifferenceSpecification()
    {
      TreeNode tjobnode = FindTreeJobNode("JOB");
      if (tjobnode != null)
      {
        TreeNode tspecnode = FindTreeJobNode("DIFFERENCESPECIFICATION", tjobnode);
        if (tspecnode != null)
        {
          tjobnode.Nodes.Remove(tspecnode);
        }
      }
    }

    /// <summary>
    /// Looks for a node by its Name at the top level of the config tree first, then depth-first
    /// through each top-level subtree, and returns the first match or null.
    /// </summary>
    private TreeNode FindTreeJobNode(string key)
    {
      if (treeJobConfig.Nodes[key] != null)
        return treeJobConfig.Nodes[key];

      for (int i = 0; i < treeJobConfig.Nodes.Count; i++)
      {
        TreeNode chind = this.FindTreeJobNode(key, treeJobConfig.Nodes[i]);
        if (chind != null)
          return chind;
      }
      return null;
    }

    private TreeNode FindTreeJobNode(string key, TreeNode parent)
    {
      if (parent == null)
        return null;

      // TreeNodeCollection's string indexer matches a direct child by Name, so deeper levels are
      // reached by the recursion below.
      if (parent.Nodes[key] != null)
        return parent.Nodes[key];

      for (int i = 0; i < parent.Nodes.Count; i++)
      {
        TreeNode chind = this.FindTreeJobNode(key, parent.Nodes[i]);
        if (chind != null)
          return chind;
      }
      return null;
    }

    /// <summary>
    /// The converter writes files on its own. The tree is then rebuilt from disk and the root
    /// selected, which saves and unloads any open job.
    /// </summary>
    private void ConvertScanToJobsDirectory()
    {
      ConvertScansToTWJDialog dlg = new ConvertScansToTWJDialog();
      dlg.ShowDialog();

      ClearJobTree();
      CollectJobTree(ConfigJobDialog.JobPath);
      ShowStatistics();
      treeJobExplorer.SelectedNode = treeJobExplorer.Nodes[0];
    }

    private void ConvertTWSToJobsDirectory()
    {
      ConvertTWSToTWJDialog dlg = new ConvertTWSToTWJDialog();
      dlg.ShowDialog();

      ClearJobTree();
      CollectJobTree(ConfigJobDialog.JobPath);
      ShowStatistics();
      treeJobExplorer.SelectedNode = treeJobExplorer.Nodes[0];
    }

    private void ConvertPCScan16ToJobsDirectory()
    {
      ConvertPCScan16ToTWJDialog dlg = new ConvertPCScan16ToTWJDialog();
      // PCScan16 and PNG conversions receive the global settings document; the other converters
      // get no configuration.
      dlg.Config = _config;
      dlg.ShowDialog();

      ClearJobTree();
      CollectJobTree(ConfigJobDialog.JobPath);
      ShowStatistics();
      treeJobExplorer.SelectedNode = treeJobExplorer.Nodes[0];
    }

    private void ConvertPNGToJobsDirectory()
    {
      ConvertPNGToTWJDialog dlg = new ConvertPNGToTWJDialog();
      dlg.Config = _config;
      dlg.ShowDialog();

      ClearJobTree();
      CollectJobTree(ConfigJobDialog.JobPath);
      ShowStatistics();
      treeJobExplorer.SelectedNode = treeJobExplorer.Nodes[0];
    }
    #endregion

		#region --- Designer Methods & Functions ---

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Right tree: one JOB node with section children. Node Name holds the section key used by the
    /// menus and FindTreeJobNode.
    /// </summary>
    private System.Windows.Forms.TreeView treeJobConfig;
    private System.Windows.Forms.Button buttonExecute;
    private System.Windows.Forms.Button buttonExit;
    private System.Windows.Forms.SplitContainer splitContainer1;
    /// <summary>
    /// Left tree with check boxes and label editing; each node's Tag holds its full file or
    /// directory path.
    /// </summary>
    private System.Windows.Forms.TreeView treeJobExplorer;
    private System.Windows.Forms.ContextMenuStrip menuJobConfig;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigRemove;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigIgnore;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImport;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportConfigFromDevice;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportConfigFromFile;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportScan;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportSymbolresult;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportReference;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportDifferenceSpecification;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportFromDevice;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportFromFile;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigCreateReference;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigEdit;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportReferenceFromSymbolresult;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigImportSymbolresultFromReference;
    private System.Windows.Forms.ContextMenuStrip menuJobExplorer;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerConvert;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerConvertTWSToJobs;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerRename;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerDelete;
    private System.Windows.Forms.ToolStripSeparator menuJobExplorerSeparatorTools;
    private System.Windows.Forms.Button buttonConvertDocumentsToJobs;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerNewJob;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerNewFolder;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigNewInstructions;
    private System.Windows.Forms.ToolStripMenuItem menuJobConfigNewComment;
    /// <summary>
    /// Read only through the ImplizitHideAndSave property.
    /// </summary>
    private System.Windows.Forms.CheckBox checkImplizitHideAndSave;
    private System.Windows.Forms.Button buttonConvertScanToTWJ;
    private System.Windows.Forms.Label labelStatistics;
    /// <summary>
    /// Its designer text is the statistics format template, read once in Load after translation.
    /// </summary>
    private System.Windows.Forms.Label textStatistics;
    private System.Windows.Forms.ToolStripMenuItem menuJobExplorerConvertScanToJobs;
    private System.Windows.Forms.Button buttonConvertPCScan16ToJob;
    private System.Windows.Forms.Button buttonCheckAllJobs;
    private System.Windows.Forms.Button buttonConvertPNGToJob;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components container only when called from Dispose, not from a
			// finaliser.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.treeJobConfig = new System.Windows.Forms.TreeView();
      this.menuJobConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuJobConfigNewInstructions = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigNewComment = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigCreateReference = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImport = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportConfigFromDevice = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportConfigFromFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportScan = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportSymbolresult = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportSymbolresultFromReference = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportReference = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportReferenceFromSymbolresult = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportDifferenceSpecification = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportFromDevice = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigImportFromFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigIgnore = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobConfigRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.buttonExecute = new System.Windows.Forms.Button();
      this.buttonExit = new System.Windows.Forms.Button();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.treeJobExplorer = new System.Windows.Forms.TreeView();
      this.menuJobExplorer = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuJobExplorerNewJob = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobExplorerNewFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobExplorerRename = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobExplorerDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobExplorerSeparatorTools = new System.Windows.Forms.ToolStripSeparator();
      this.menuJobExplorerConvert = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobExplorerConvertTWSToJobs = new System.Windows.Forms.ToolStripMenuItem();
      this.menuJobExplorerConvertScanToJobs = new System.Windows.Forms.ToolStripMenuItem();
      this.buttonConvertDocumentsToJobs = new System.Windows.Forms.Button();
      this.checkImplizitHideAndSave = new System.Windows.Forms.CheckBox();
      this.buttonConvertScanToTWJ = new System.Windows.Forms.Button();
      this.labelStatistics = new System.Windows.Forms.Label();
      this.textStatistics = new System.Windows.Forms.Label();
      this.buttonConvertPCScan16ToJob = new System.Windows.Forms.Button();
      this.buttonCheckAllJobs = new System.Windows.Forms.Button();
      this.buttonConvertPNGToJob = new System.Windows.Forms.Button();
      this.menuJobConfig.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.menuJobExplorer.SuspendLayout();
      this.SuspendLayout();
      // 
      // treeJobConfig
      // 
      this.treeJobConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeJobConfig.ContextMenuStrip = this.menuJobConfig;
      this.treeJobConfig.FullRowSelect = true;
      this.treeJobConfig.HideSelection = false;
      this.treeJobConfig.Indent = 16;
      this.treeJobConfig.Location = new System.Drawing.Point(0, 0);
      this.treeJobConfig.Margin = new System.Windows.Forms.Padding(0);
      this.treeJobConfig.Name = "treeJobConfig";
      this.treeJobConfig.ShowNodeToolTips = true;
      this.treeJobConfig.Size = new System.Drawing.Size(180, 326);
      this.treeJobConfig.TabIndex = 0;
      this.treeJobConfig.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeJobConfig_NodeMouseDoubleClick);
      this.treeJobConfig.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeJobConfig_NodeMouseClick);
      // 
      // menuJobConfig
      // 
      this.menuJobConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuJobConfigNewInstructions,
            this.menuJobConfigNewComment,
            this.menuJobConfigCreateReference,
            this.menuJobConfigImport,
            this.menuJobConfigImportFromDevice,
            this.menuJobConfigImportFromFile,
            this.menuJobConfigEdit,
            this.menuJobConfigIgnore,
            this.menuJobConfigRemove});
      this.menuJobConfig.Name = "menuJobConfig";
      this.menuJobConfig.Size = new System.Drawing.Size(167, 202);
      this.menuJobConfig.Opening += new System.ComponentModel.CancelEventHandler(this.menuJobConfig_Opening);
      // 
      // menuJobConfigNewInstructions
      // 
      this.menuJobConfigNewInstructions.Name = "menuJobConfigNewInstructions";
      this.menuJobConfigNewInstructions.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigNewInstructions.Text = "New Instructions";
      this.menuJobConfigNewInstructions.Click += new System.EventHandler(this.menuJobConfigNewInstructions_Click);
      // 
      // menuJobConfigNewComment
      // 
      this.menuJobConfigNewComment.Name = "menuJobConfigNewComment";
      this.menuJobConfigNewComment.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigNewComment.Text = "New Comment";
      this.menuJobConfigNewComment.Click += new System.EventHandler(this.menuJobConfigNewComment_Click);
      // 
      // menuJobConfigCreateReference
      // 
      this.menuJobConfigCreateReference.Name = "menuJobConfigCreateReference";
      this.menuJobConfigCreateReference.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigCreateReference.Text = "Create Reference";
      this.menuJobConfigCreateReference.Click += new System.EventHandler(this.menuJobConfigCreateReference_Click);
      // 
      // menuJobConfigImport
      // 
      this.menuJobConfigImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuJobConfigImportConfigFromDevice,
            this.menuJobConfigImportConfigFromFile,
            this.menuJobConfigImportScan,
            this.menuJobConfigImportSymbolresult,
            this.menuJobConfigImportSymbolresultFromReference,
            this.menuJobConfigImportReference,
            this.menuJobConfigImportReferenceFromSymbolresult,
            this.menuJobConfigImportDifferenceSpecification});
      this.menuJobConfigImport.Name = "menuJobConfigImport";
      this.menuJobConfigImport.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigImport.Text = "Import";
      // 
      // menuJobConfigImportConfigFromDevice
      // 
      this.menuJobConfigImportConfigFromDevice.Name = "menuJobConfigImportConfigFromDevice";
      this.menuJobConfigImportConfigFromDevice.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportConfigFromDevice.Text = "Config from Device...";
      this.menuJobConfigImportConfigFromDevice.Click += new System.EventHandler(this.menuJobConfigImportConfigFromDevice_Click);
      // 
      // menuJobConfigImportConfigFromFile
      // 
      this.menuJobConfigImportConfigFromFile.Name = "menuJobConfigImportConfigFromFile";
      this.menuJobConfigImportConfigFromFile.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportConfigFromFile.Text = "Config from File...";
      this.menuJobConfigImportConfigFromFile.Click += new System.EventHandler(this.menuJobConfigImportConfigFromFile_Click);
      // 
      // menuJobConfigImportScan
      // 
      this.menuJobConfigImportScan.Name = "menuJobConfigImportScan";
      this.menuJobConfigImportScan.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportScan.Text = "Scan...";
      this.menuJobConfigImportScan.Click += new System.EventHandler(this.menuJobConfigImportScan_Click);
      // 
      // menuJobConfigImportSymbolresult
      // 
      this.menuJobConfigImportSymbolresult.Name = "menuJobConfigImportSymbolresult";
      this.menuJobConfigImportSymbolresult.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportSymbolresult.Text = "Result...";
      this.menuJobConfigImportSymbolresult.Click += new System.EventHandler(this.menuJobConfigImportSymbolresult_Click);
      // 
      // menuJobConfigImportSymbolresultFromReference
      // 
      this.menuJobConfigImportSymbolresultFromReference.Name = "menuJobConfigImportSymbolresultFromReference";
      this.menuJobConfigImportSymbolresultFromReference.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportSymbolresultFromReference.Text = "Result from Reference";
      this.menuJobConfigImportSymbolresultFromReference.Click += new System.EventHandler(this.menuJobConfigImportSymbolresultFromReference_Click);
      // 
      // menuJobConfigImportReference
      // 
      this.menuJobConfigImportReference.Name = "menuJobConfigImportReference";
      this.menuJobConfigImportReference.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportReference.Text = "Reference...";
      this.menuJobConfigImportReference.Click += new System.EventHandler(this.menuJobConfigImportReference_Click);
      // 
      // menuJobConfigImportReferenceFromSymbolresult
      // 
      this.menuJobConfigImportReferenceFromSymbolresult.Name = "menuJobConfigImportReferenceFromSymbolresult";
      this.menuJobConfigImportReferenceFromSymbolresult.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportReferenceFromSymbolresult.Text = "Reference from Result";
      this.menuJobConfigImportReferenceFromSymbolresult.Click += new System.EventHandler(this.menuJobConfigImportReferenceFromSymbolresult_Click);
      // 
      // menuJobConfigImportDifferenceSpecification
      // 
      this.menuJobConfigImportDifferenceSpecification.Name = "menuJobConfigImportDifferenceSpecification";
      this.menuJobConfigImportDifferenceSpecification.Size = new System.Drawing.Size(182, 22);
      this.menuJobConfigImportDifferenceSpecification.Text = "Difference Spec...";
      this.menuJobConfigImportDifferenceSpecification.Click += new System.EventHandler(this.menuJobConfigImportDifferenceSpecification_Click);
      // 
      // menuJobConfigImportFromDevice
      // 
      this.menuJobConfigImportFromDevice.Name = "menuJobConfigImportFromDevice";
      this.menuJobConfigImportFromDevice.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigImportFromDevice.Text = "Import from Device";
      this.menuJobConfigImportFromDevice.Click += new System.EventHandler(this.menuJobConfigImportFromDevice_Click);
      // 
      // menuJobConfigImportFromFile
      // 
      this.menuJobConfigImportFromFile.Name = "menuJobConfigImportFromFile";
      this.menuJobConfigImportFromFile.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigImportFromFile.Text = "Import from File";
      this.menuJobConfigImportFromFile.Click += new System.EventHandler(this.menuJobConfigImportFromFile_Click);
      // 
      // menuJobConfigEdit
      // 
      this.menuJobConfigEdit.Name = "menuJobConfigEdit";
      this.menuJobConfigEdit.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigEdit.Text = "Edit";
      this.menuJobConfigEdit.Click += new System.EventHandler(this.menuJobConfigEdit_Click);
      // 
      // menuJobConfigIgnore
      // 
      this.menuJobConfigIgnore.Name = "menuJobConfigIgnore";
      this.menuJobConfigIgnore.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigIgnore.Text = "Ignore";
      this.menuJobConfigIgnore.Click += new System.EventHandler(this.menuJobConfigIgnore_Click);
      // 
      // menuJobConfigRemove
      // 
      this.menuJobConfigRemove.Name = "menuJobConfigRemove";
      this.menuJobConfigRemove.Size = new System.Drawing.Size(166, 22);
      this.menuJobConfigRemove.Text = "Remove";
      this.menuJobConfigRemove.Click += new System.EventHandler(this.menuJobConfigRemove_Click);
      // 
      // buttonExecute
      // 
      this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonExecute.Location = new System.Drawing.Point(372, 424);
      this.buttonExecute.Name = "buttonExecute";
      this.buttonExecute.Size = new System.Drawing.Size(112, 24);
      this.buttonExecute.TabIndex = 2;
      this.buttonExecute.Text = "Execute selected";
      this.buttonExecute.UseVisualStyleBackColor = true;
      this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
      // 
      // buttonExit
      // 
      this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonExit.Location = new System.Drawing.Point(372, 454);
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new System.Drawing.Size(112, 24);
      this.buttonExit.TabIndex = 3;
      this.buttonExit.Text = "Exit";
      this.buttonExit.UseVisualStyleBackColor = true;
      this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
      // 
      // splitContainer1
      // 
      this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer1.Location = new System.Drawing.Point(2, 4);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.treeJobExplorer);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.treeJobConfig);
      this.splitContainer1.Size = new System.Drawing.Size(493, 326);
      this.splitContainer1.SplitterDistance = 309;
      this.splitContainer1.TabIndex = 0;
      // 
      // treeJobExplorer
      // 
      this.treeJobExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.treeJobExplorer.CheckBoxes = true;
      this.treeJobExplorer.ContextMenuStrip = this.menuJobExplorer;
      this.treeJobExplorer.FullRowSelect = true;
      this.treeJobExplorer.HideSelection = false;
      this.treeJobExplorer.Indent = 16;
      this.treeJobExplorer.LabelEdit = true;
      this.treeJobExplorer.Location = new System.Drawing.Point(0, 0);
      this.treeJobExplorer.Margin = new System.Windows.Forms.Padding(0);
      this.treeJobExplorer.Name = "treeJobExplorer";
      this.treeJobExplorer.ShowNodeToolTips = true;
      this.treeJobExplorer.Size = new System.Drawing.Size(309, 326);
      this.treeJobExplorer.TabIndex = 0;
      this.treeJobExplorer.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeJobExplorer_BeforeSelect);
      this.treeJobExplorer.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeJobExplorer_BeforeLabelEdit);
      this.treeJobExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeJobExplorer_AfterSelect);
      this.treeJobExplorer.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeJobExplorer_AfterCheck);
      this.treeJobExplorer.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeJobExplorer_AfterLabelEdit);
      this.treeJobExplorer.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeJobExplorer_NodeMouseClick);
      // 
      // menuJobExplorer
      // 
      this.menuJobExplorer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuJobExplorerNewJob,
            this.menuJobExplorerNewFolder,
            this.menuJobExplorerRename,
            this.menuJobExplorerDelete,
            this.menuJobExplorerSeparatorTools,
            this.menuJobExplorerConvert});
      this.menuJobExplorer.Name = "menuJobExplorer";
      this.menuJobExplorer.Size = new System.Drawing.Size(129, 120);
      this.menuJobExplorer.Opening += new System.ComponentModel.CancelEventHandler(this.menuJobExplorer_Opening);
      // 
      // menuJobExplorerNewJob
      // 
      this.menuJobExplorerNewJob.Name = "menuJobExplorerNewJob";
      this.menuJobExplorerNewJob.Size = new System.Drawing.Size(128, 22);
      this.menuJobExplorerNewJob.Text = "New Job";
      this.menuJobExplorerNewJob.Click += new System.EventHandler(this.menuJobExplorerNewJob_Click);
      // 
      // menuJobExplorerNewFolder
      // 
      this.menuJobExplorerNewFolder.Name = "menuJobExplorerNewFolder";
      this.menuJobExplorerNewFolder.Size = new System.Drawing.Size(128, 22);
      this.menuJobExplorerNewFolder.Text = "New Folder";
      this.menuJobExplorerNewFolder.Click += new System.EventHandler(this.menuJobExplorerNewFolder_Click);
      // 
      // menuJobExplorerRename
      // 
      this.menuJobExplorerRename.Name = "menuJobExplorerRename";
      this.menuJobExplorerRename.Size = new System.Drawing.Size(128, 22);
      this.menuJobExplorerRename.Text = "Rename";
      this.menuJobExplorerRename.Click += new System.EventHandler(this.menuJobExplorerRename_Click);
      // 
      // menuJobExplorerDelete
      // 
      this.menuJobExplorerDelete.Name = "menuJobExplorerDelete";
      this.menuJobExplorerDelete.Size = new System.Drawing.Size(128, 22);
      this.menuJobExplorerDelete.Text = "Delete";
      this.menuJobExplorerDelete.Click += new System.EventHandler(this.menuJobExplorerDelete_Click);
      // 
      // menuJobExplorerSeparatorTools
      // 
      this.menuJobExplorerSeparatorTools.Name = "menuJobExplorerSeparatorTools";
      this.menuJobExplorerSeparatorTools.Size = new System.Drawing.Size(125, 6);
      // 
      // menuJobExplorerConvert
      // 
      this.menuJobExplorerConvert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuJobExplorerConvertTWSToJobs,
            this.menuJobExplorerConvertScanToJobs});
      this.menuJobExplorerConvert.Name = "menuJobExplorerConvert";
      this.menuJobExplorerConvert.Size = new System.Drawing.Size(128, 22);
      this.menuJobExplorerConvert.Text = "Convert";
      // 
      // menuJobExplorerConvertTWSToJobs
      // 
      this.menuJobExplorerConvertTWSToJobs.Name = "menuJobExplorerConvertTWSToJobs";
      this.menuJobExplorerConvertTWSToJobs.Size = new System.Drawing.Size(140, 22);
      this.menuJobExplorerConvertTWSToJobs.Text = "*.tws to Jobs";
      this.menuJobExplorerConvertTWSToJobs.Click += new System.EventHandler(this.menuJobExplorerConvertTWSToJobs_Click);
      // 
      // menuJobExplorerConvertScanToJobs
      // 
      this.menuJobExplorerConvertScanToJobs.Name = "menuJobExplorerConvertScanToJobs";
      this.menuJobExplorerConvertScanToJobs.Size = new System.Drawing.Size(140, 22);
      this.menuJobExplorerConvertScanToJobs.Text = "Scans to Jobs";
      this.menuJobExplorerConvertScanToJobs.Click += new System.EventHandler(this.menuJobExplorerConvertScanToJobs_Click);
      // 
      // buttonConvertDocumentsToJobs
      // 
      this.buttonConvertDocumentsToJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonConvertDocumentsToJobs.Location = new System.Drawing.Point(130, 394);
      this.buttonConvertDocumentsToJobs.Name = "buttonConvertDocumentsToJobs";
      this.buttonConvertDocumentsToJobs.Size = new System.Drawing.Size(112, 39);
      this.buttonConvertDocumentsToJobs.TabIndex = 1;
      this.buttonConvertDocumentsToJobs.Text = "Convert Documents to Jobs";
      this.buttonConvertDocumentsToJobs.UseVisualStyleBackColor = true;
      this.buttonConvertDocumentsToJobs.Click += new System.EventHandler(this.buttonConvertDocumentsToJobs_Click);
      // 
      // checkImplizitHideAndSave
      // 
      this.checkImplizitHideAndSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.checkImplizitHideAndSave.AutoSize = true;
      this.checkImplizitHideAndSave.Location = new System.Drawing.Point(15, 355);
      this.checkImplizitHideAndSave.Name = "checkImplizitHideAndSave";
      this.checkImplizitHideAndSave.Size = new System.Drawing.Size(257, 17);
      this.checkImplizitHideAndSave.TabIndex = 4;
      this.checkImplizitHideAndSave.Text = "Hide results of executed jobs (with implizit saving)";
      this.checkImplizitHideAndSave.UseVisualStyleBackColor = true;
      // 
      // buttonConvertScanToTWJ
      // 
      this.buttonConvertScanToTWJ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonConvertScanToTWJ.Location = new System.Drawing.Point(12, 394);
      this.buttonConvertScanToTWJ.Name = "buttonConvertScanToTWJ";
      this.buttonConvertScanToTWJ.Size = new System.Drawing.Size(112, 39);
      this.buttonConvertScanToTWJ.TabIndex = 5;
      this.buttonConvertScanToTWJ.Text = "Convert Scans to Jobs";
      this.buttonConvertScanToTWJ.UseVisualStyleBackColor = true;
      this.buttonConvertScanToTWJ.Click += new System.EventHandler(this.buttonConvertScanToTWJ_Click);
      // 
      // labelStatistics
      // 
      this.labelStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelStatistics.Location = new System.Drawing.Point(12, 336);
      this.labelStatistics.Margin = new System.Windows.Forms.Padding(3);
      this.labelStatistics.Name = "labelStatistics";
      this.labelStatistics.Size = new System.Drawing.Size(64, 13);
      this.labelStatistics.TabIndex = 6;
      this.labelStatistics.Text = "Statisics:";
      // 
      // textStatistics
      // 
      this.textStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textStatistics.AutoSize = true;
      this.textStatistics.Location = new System.Drawing.Point(82, 336);
      this.textStatistics.Margin = new System.Windows.Forms.Padding(3);
      this.textStatistics.Name = "textStatistics";
      this.textStatistics.Size = new System.Drawing.Size(235, 13);
      this.textStatistics.TabIndex = 7;
      this.textStatistics.Text = "{0} jobs found ({1} directories), {2} jobs selected.";
      // 
      // buttonConvertPCScan16ToJob
      // 
      this.buttonConvertPCScan16ToJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonConvertPCScan16ToJob.Location = new System.Drawing.Point(248, 394);
      this.buttonConvertPCScan16ToJob.Name = "buttonConvertPCScan16ToJob";
      this.buttonConvertPCScan16ToJob.Size = new System.Drawing.Size(112, 39);
      this.buttonConvertPCScan16ToJob.TabIndex = 8;
      this.buttonConvertPCScan16ToJob.Text = "Convert PCScan16 to Jobs";
      this.buttonConvertPCScan16ToJob.UseVisualStyleBackColor = true;
      this.buttonConvertPCScan16ToJob.Click += new System.EventHandler(this.buttonConvertPCScan16ToJob_Click);
      // 
      // buttonCheckAllJobs
      // 
      this.buttonCheckAllJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonCheckAllJobs.Location = new System.Drawing.Point(248, 439);
      this.buttonCheckAllJobs.Name = "buttonCheckAllJobs";
      this.buttonCheckAllJobs.Size = new System.Drawing.Size(112, 39);
      this.buttonCheckAllJobs.TabIndex = 5;
      this.buttonCheckAllJobs.Text = "Repair job directory";
      this.buttonCheckAllJobs.UseVisualStyleBackColor = true;
      this.buttonCheckAllJobs.Click += new System.EventHandler(this.buttonCheckAllJobs_Click);
      // 
      // buttonConvertPNGToJob
      // 
      this.buttonConvertPNGToJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonConvertPNGToJob.Location = new System.Drawing.Point(12, 439);
      this.buttonConvertPNGToJob.Name = "buttonConvertPNGToJob";
      this.buttonConvertPNGToJob.Size = new System.Drawing.Size(112, 39);
      this.buttonConvertPNGToJob.TabIndex = 9;
      this.buttonConvertPNGToJob.Text = "Convert PNG to Jobs";
      this.buttonConvertPNGToJob.UseVisualStyleBackColor = true;
      this.buttonConvertPNGToJob.Click += new System.EventHandler(this.buttonConvertPNGToJob_Click);
      // 
      // ConfigJobDialog
      // 
      this.AcceptButton = this.buttonExecute;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonExit;
      this.ClientSize = new System.Drawing.Size(496, 490);
      this.Controls.Add(this.buttonConvertPNGToJob);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.textStatistics);
      this.Controls.Add(this.buttonExit);
      this.Controls.Add(this.labelStatistics);
      this.Controls.Add(this.buttonConvertPCScan16ToJob);
      this.Controls.Add(this.buttonExecute);
      this.Controls.Add(this.checkImplizitHideAndSave);
      this.Controls.Add(this.buttonCheckAllJobs);
      this.Controls.Add(this.buttonConvertScanToTWJ);
      this.Controls.Add(this.buttonConvertDocumentsToJobs);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(504, 360);
      this.Name = "ConfigJobDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "ConfigJobDialog";
      this.Load += new System.EventHandler(this.ConfigJobDialog_Load);
      this.menuJobConfig.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.menuJobExplorer.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
		#endregion

  }
}
