/*
 * Wraps one scan-check result held as an XML document, tracks its file name and unsaved state, and
 * exposes its administrative and comment sections. Static factories build an instance either from
 * a saved file or from a freshly measured XmlDocument, then attach owner and manager, load the
 * data, set the title and view, and finally register it with the document manager. The title comes
 * from the file name or else from the administrative date plus the day's measure index, and
 * automatic saving derives the file name from that title, so the index must be set before the
 * title is generated. Saving writes the XML or a text export produced by the result view, and
 * printing is passed on to the view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Ixberel.IO.Report;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Document represents a xml-data of scancheck2result.
    /// </summary>
    public class ScanCheck2Document : DocumentBase, IDocument,
        IDocumentScanCheck2Result, IDocumentFile, IDocumentPrint
    {
        /// <summary>
        /// SaveAutoFilename builds names with this value, while SaveAs only accepts the literal
        /// ".twr", so the two must agree for automatic saves to succeed.
        /// </summary>
        public static string DefaultFileExtension = "twr";
        /// <summary>
        /// Separator placed between the title base and the three-digit measure index in
        /// GenerateTitle.
        /// </summary>
        public static string DefaultIndexNumber = "_#";

        // member variables
        private XmlDocument _resultdata;
        /// <summary>
        /// Stays null until a loaded document contains an ADMINISTRATIVE node.
        /// </summary>
        private AdministrativeData _administrative;
        /// <summary>
        /// Built from the COMMENT node on load and rebuilt after the comment dialog changes it.
        /// </summary>
        private CommentData _comment;
        /// <summary>
        /// An empty string means the document is not bound to a file; GenerateTitle and
        /// SaveAutoFilename rely on that distinction.
        /// </summary>
        private string _filename;
        /// <summary>
        /// Only the XmlDocument factory assigns this; it becomes the numeric title suffix.
        /// </summary>
        private int _indexOfMeasureThisDay;
        /// <summary>
        /// Load(XmlDocument) sets it true and Load(string) clears it; Save skips writing while it
        /// is false.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //---------------------------------


        // overridden properties
        [Browsable(false)]
        public override Bitmap Symbol
        {
            get
            {
                return Properties.Resources.imageScanCheck2Document;
            }
        }

        public override AdministrativeData Administrative
        {
            get
            {
                return _administrative;
            }
        }

        public override CommentData Comment
        {
            get
            {
                return _comment;
            }
        }

        /// <summary>
        /// Setting the current value again raises no event; a real change raises the comment event
        /// with text such as "Modified:False".
        /// </summary>
        public override bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                if (_modified != value)
                {
                    _modified = value;
                    OnCommentModified(new DocumentEventArgs(this, "Modified:" + _modified.ToString()));
                }
            }

        }
        //---------------------------------

        // interface's properties

        public int IndexOfMeasureThisDay
        {
            get { return _indexOfMeasureThisDay; }
            set { _indexOfMeasureThisDay = value; }
        }

        public virtual XmlDocument ResultData
        {
            get
            {
                return this._resultdata;
            }
        }

        public virtual string FileName
        {
            get
            {
                return this._filename;
            }

            set
            {
                this._filename = value;
            }
        }

        /// <summary>
        /// True only when the path has a non-empty file-name part and that file exists, so a fresh
        /// document with an empty name reports false.
        /// </summary>
        public virtual bool SavedInFile
        {
            get
            {
                return (Path.GetFileName(this._filename).Length > 0 && File.Exists(this._filename));
            }
        }

        /// <summary>
        /// Missing DOCUMENTS node, missing AUTOSAVE attribute or a value bool.Parse rejects all
        /// throw and leave the result false.
        /// </summary>
        public static bool Autosave
        {
            get
            {
                bool ret = false;
                try
                {
                    ret = bool.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVE"].Value);
                }
                catch (System.Exception)
                {
                }
                return ret;
            }

        }

        /// <summary>
        /// Used by SaveAutoFilename as the target folder when the document belongs to no group.
        /// </summary>
        public static string DataPath
        {
            get
            {
                string datapath = Configuration.User.UserDocPath;

                return datapath;
            }

        }
        // ----------------
        #region Constructors

        public ScanCheck2Document()
        {

            // The component container must exist before the document fields are reset.
            InitializeComponent();

            // Calling the method that do the surplus init
            InitializeDocument();
        }

        /// <summary>
        /// Registers the document with the designer container so it is disposed together with it.
        /// </summary>
        public ScanCheck2Document(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();

            // Calling the method that do the surplus init
            InitializeDocument();
        }

        /// <summary>
        /// Only resets the administrative, comment, file-name and modified fields; the result data
        /// and measure index keep their current values.
        /// </summary>
        void InitializeDocument()
        {
            // Initialize data
            this._administrative = null;
            this._comment = null;
            this._filename = "";
            this._modified = false;
        }
        #endregion

        public override void GenerateTitle()
        {
            // A bound file name always wins, and no index suffix is added below.
            if (_filename.Length > 0)
            {
                _title = Path.GetFileNameWithoutExtension(_filename);
            }
            else if (_resultdata != null)
            {
                try
                {
                    // A missing DOCUMENT, ADMINISTRATIVE node or DATE attribute throws
                    // NullReferenceException and falls back to the fixed title.
                    XmlNode nodeADM = _resultdata.DocumentElement["DOCUMENT"];
                    string s = nodeADM["ADMINISTRATIVE"].Attributes["DATE"].Value;

                    string org = s;
                    // The date is read as day-month-year: "07-03-2015" splits into three parts and
                    // becomes DateTime(2015, 3, 7).
                    string[] orgA = org.Split('-');
                    DateTime dtorg = new DateTime();
                    // With any other part count dtorg keeps its default value, so the title
                    // becomes "0001-01-01"; non-numeric parts or an impossible date throw and
                    // reach the catch.
                    if (orgA.Length == 3)
                        dtorg = new System.DateTime(int.Parse(orgA[2]), int.Parse(orgA[1]), int.Parse(orgA[0]));

                    _title = dtorg.ToString("yyyy-MM-dd");
                }
                catch
                {
                    _title = "ScanCheck2Document";
                }
            }
            else
            {
                _title = "ScanCheck2Document";
            }
            // The suffix is appended unless the base came from the file name. For example, base
            // "2015-03-07" with index 4 gives "2015-03-07_#004". SaveAutoFilename builds file
            // names from this title.
            if (_filename.Length == 0)
                _title += DefaultIndexNumber + _indexOfMeasureThisDay.ToString("D3");
            // Raised after every path so listeners see the final title including any suffix.
            OnTitleModified(new DocumentEventArgs(this));
        }

        public override void UpdateView()
        {

            // The base update runs first so listeners of the view event see its results.
            base.UpdateView();

            OnViewModified(new DocumentEventArgs(this));
        }

        /// <summary> Displays text dialog of the document data
        /// </summary>
        public void ConfigComment()
        {
            // Show a content of a comment section as a dialog
            // and store that to resultXml if empties or changed 
            try
            {
                // A null result document makes this throw; the exception, like any from the
                // dialog, is swallowed and nothing changes.
                XmlNode restxml = _resultdata.DocumentElement["DOCUMENT"];
                if (restxml == null) return;


                // The dialog gets its own empty VERIFIER root, so it only sees the COMMENT copied
                // into it and the document is untouched until write-back.
                ConfigCommentDialog cldlg = new ConfigCommentDialog();
                cldlg.EnableEditGS1 = false;
                cldlg.Xml = new XmlDocument();
                cldlg.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

                // Comment replace
                {
                    // Without an existing COMMENT node the dialog starts empty.
                    if (restxml["COMMENT"] != null)
                        Ixberel.IO.Configuration.SettingFile.ReplaceNode("COMMENT", restxml, cldlg.Xml.DocumentElement);
                }

                DialogResult ret = cldlg.ShowDialog();
                // Cancelling or closing without edits leaves the document and its modified flag as
                // they were.
                if (ret == DialogResult.OK && cldlg.IsModified)
                {

                    // Comment back
                    {
                        if (cldlg.Xml.DocumentElement["COMMENT"] != null)
                            Ixberel.IO.Configuration.SettingFile.ReplaceNode("COMMENT", cldlg.Xml.DocumentElement, restxml);
                    }

                    // Rebuilt from the written-back node so the Comment property matches the XML.
                    _comment = new CommentData("COMMENT", restxml);

                    // The field is set directly, bypassing the Modified setter, so only the
                    // "Comment" event is raised.
                    this._modified = true;

                    // raise the event about comment changed
                    OnCommentModified(new DocumentEventArgs(this, "Comment"));
                }
            }
            catch (System.Exception)
            {
            }

        }

        #region IDocumentResult interface's methods
        /// <summary> The load method to initialize the class with the filename of the file to load.
        /// throws eception if the file isn't a valid xml-file
        /// </summary>
        public bool Load(string filename)
        {
            // XmlDocument.Load throws on a missing file or malformed XML; both end in the catch
            // below.
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(filename);

                Load(doc);
                // Set after loading because Load(XmlDocument) marks the data modified, while file
                // content already matches disk.
                _filename = filename;
                _modified = false;
                return true;
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Every failure, including a missing file, is reported with this one message and
                // the original exception is dropped.
                throw new Exception("The file isn't a valid xml-document");
            }

        }

        /// <summary> The load method to initialize the class with the xmldocument like a source.
        /// </summary>
        public bool Load(XmlDocument xmldocument)
        {
            try
            {
                // Keeps a reference to the caller's document, so later changes through either
                // reference affect the same XML.
                this._resultdata = xmldocument;

                // Data handed in as an object is treated as unsaved until written to a file.
                _modified = true;

                // A missing DOCUMENT element throws here and the method returns false, but the
                // result data and modified flag have already been replaced.
                XmlNode nodeADM = _resultdata.DocumentElement["DOCUMENT"];
                // Both sections are optional; an absent one keeps whatever value the field already
                // had.
                if (nodeADM["ADMINISTRATIVE"] != null)
                {
                    _administrative = new AdministrativeData(nodeADM["ADMINISTRATIVE"]);
                }

                if (nodeADM["COMMENT"] != null)
                {
                    _comment = new CommentData("COMMENT", nodeADM);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region IDocument methods
        public bool Save(bool silent)
        {
            // Nothing is written when unchanged, and that still counts as success.
            if (this._modified)
            {
                try
                {
                    // With an empty file name XmlDocument.Save throws, which is caught and returns
                    // false.
                    _resultdata.Save(_filename);
                    // Goes through the property so listeners see the change to unmodified.
                    this.Modified = false;
                    return true;
                }
                catch (Exception)
                {
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool SaveAs(string filename)
        {
            try
            {
                // The target path must contain a directory: for a bare name GetDirectoryName
                // returns an empty string, CreateDirectory throws and the method returns false.
                string sdir = Path.GetDirectoryName(filename);
                Directory.CreateDirectory(sdir);

                // The extension match is literal and case-sensitive, so ".TWR" falls to the
                // default case and fails.
                switch (Path.GetExtension(filename))
                {
                    case ".twr":
                        this._resultdata.Save(filename);
                        break;
                    case ".txt":
                        // A text export returns directly and leaves the file name, modified flag
                        // and title unchanged.
                        return this.ExportTXT(filename);
                    default:
                        return false;
                }

                // Only an XML save binds the document to the new file; GenerateTitle then takes
                // the title from this file name.
                this._filename = filename;
                Modified = false;
                GenerateTitle();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool SaveAutoFilename()
        {
            // A group's folder overrides the user data folder.
            string sdir = DataPath + "\\";
            if (this.Group != null)
                sdir = Group.GroupPath + "\\";

            // For title "2015-03-07_#004" this gives "<folder>\2015-03-07_#004.twr".
            string fullfilename = sdir + this.Title + "." + ScanCheck2Document.DefaultFileExtension;
            if (File.Exists(fullfilename))
            {
                // When the name is taken, the numbers after "Title_" are collected: with X_001.twr
                // and X_003.twr present the maximum is 3, so the next name is X_004.twr.
                string[] files = Directory.GetFiles(sdir, this.Title + "_*." + ScanCheck2Document.DefaultFileExtension);
                int index = 0;
                for (int iL = 0; iL < files.Length; iL++)
                {
                    string s = Path.GetFileName(files[iL]);
                    // Suffixes that are not integers make int.Parse throw and are skipped.
                    s = s.Replace(this.Title + "_", "");
                    s = s.Replace("." + ScanCheck2Document.DefaultFileExtension, "");
                    try
                    { index = Math.Max(index, int.Parse(s)); }
                    catch (Exception)
                    {
                    }
                }
                index++;
                fullfilename = sdir + this.Title + "_" + index.ToString("D3") + "." + ScanCheck2Document.DefaultFileExtension;


                // Gives up rather than overwrite if the computed name also exists.
                if (File.Exists(fullfilename))
                {
                    return false;
                }
            }


            // A missing AUTOSAVETEXT setting or one bool.Parse rejects leaves the text export off.
            bool bautosavetxt = false;
            try
            {
                bautosavetxt = bool.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVETEXT"].Value);
            }
            catch (System.Exception)
            {
            }

            if (bautosavetxt)
            {
                // The text copy goes next to the XML file with txt in place of twr and is written
                // before the XML save; its result is ignored.
                string txtfile = fullfilename.Replace(ScanCheck2Document.DefaultFileExtension, "txt");
                this.ExportTXT(txtfile);
            }

            // SaveAs binds the document to the chosen file, clears Modified and regenerates the
            // title.
            return this.SaveAs(fullfilename);
        }

        public bool ExportTXT(string filename)
        {
            // create view if there isn't a view
            if (this.View == null || !(this.View is ScanCheck2ResultView))
            {
                // A result view is created and attached when none of that type exists, so a
                // document that was never displayed can still be exported; OwnerDocument must be
                // set before Reload.
                ScanCheck2ResultView v = new ScanCheck2ResultView();
                v.OwnerDocument = this;
                v.Reload();
                this.View = v;
            }

            string info = "";
            string line = "";

            // export data as text lines
            info = (this.View as ScanCheck2ResultView).ToText();
            // store lines to file
            StringReader infoStringReader = new StringReader(info);
            try
            {
                FileStream fs;
                StreamWriter sw;

                // An existing file is appended to, with blank separator lines first, rather than
                // overwritten.
                if (File.Exists(filename))
                {
                    fs = new FileStream(filename, FileMode.Append);
                    sw = new StreamWriter(fs);
                    // WriteLine adds its own line break after the embedded "\n", so each call
                    // yields two line breaks.
                    sw.WriteLine("  \n");
                    sw.WriteLine("  \n");
                }
                else
                {
                    fs = new FileStream(filename, FileMode.Create);
                    sw = new StreamWriter(fs);
                }


                do
                {
                    line = infoStringReader.ReadLine();

                    if (line != null)
                    {
                        // The extra "\n" means each text line is followed by an additional line
                        // break in the file.
                        sw.WriteLine(line + "\n");
                    }
                } while (line != null);

                infoStringReader.Close();
                sw.Close();
                fs.Close();
            }
            catch
            {
                // Any stream or IO error is reported only as false.
                return false;
            }
            return true;
        }
        #endregion

        #region IDocumentPrint implementation
        /// <summary>
        /// The standard implementation
        /// </summary>
        public void Print()
        {
            // This and the three print methods below forward to the view only when it implements
            // IViewPrint; otherwise they do nothing.
            if (this._view is IViewPrint)
                (this._view as IViewPrint).Print();
        }

        public void ShowPrintDialog()
        {
            if (this._view is IViewPrint)
                (this._view as IViewPrint).ShowPrintDialog();
        }

        public void ShowPrintPreviewDialog()
        {
            if (this._view is IViewPrint)
                (this._view as IViewPrint).ShowPrintPreviewDialog();
        }

        public void PrintCaptureScreen()
        {
            if (this._view is IViewPrint)
                (this._view as IViewPrint).PrintCaptureScreen();
        }
        #endregion


        /// <summary>
        /// This method creates document of type ScanCheck2Document
        /// and add it to documentmanager
        /// </summary>
        public static ScanCheck2Document CreateDocument(string filename,
        IDocumentManager documentmanager, IDocument ownerdocument)
        {
            // Checks run in order: manager, owner, owner type, then file name; the first failing
            // one throws.
            if (documentmanager == null)
            {
                throw new NullReferenceException("The documentmanager must not be null");
            }
            if (!(documentmanager is IDocumentManager))
            {
                throw new Exception("The documentmanager must be a inherited from IDocumentManager");
            }
            if (ownerdocument == null)
            {
                throw new NullReferenceException("An owner of a loaded scancheck2document cannot be null");
            }

            // A document loaded from file must belong to a department, unlike the XmlDocument
            // overload.
            if (!(ownerdocument is IDocumentDepartment))
            {
                throw new Exception("An owner of a scancheck2document must be a eihter inherited from IDocumentDepartment or IDocumentDevice");
            }

            // An empty name is rejected here, while a null name throws when Length is read.
            if (filename.Length == 0)
            {
                throw new NullReferenceException("The containing scanresult cannot be null");
            }

            ScanCheck2Document doc;

            doc = new ScanCheck2Document();

            if (doc == null)
            {
                throw new Exception("Cannot create the scancheck2document for an unknown reason");
            }

            // Attaching to the owner and the documentmanager, 
            // Reading data from file 
            // setting title and view
            try
            {
                // Owner and manager are attached before loading; Load sets the file name, so the
                // title comes from it and no index suffix is added.
                doc.OwnerDocument = ownerdocument;
                doc.DocumentManager = documentmanager;
                doc.Load(filename);
                doc.GenerateTitle();
            }
            catch
            {
                string ermsg = "Cannot initialize ScanCheck2Document for an unknown reason";
                Localizator.Translate("ScanCheck2Document.ErrorMsg.InitFailed", ref ermsg);
                throw new System.Exception(ermsg);
            }

            try
            {
                // The view is created only after the data and title exist.
                doc.View = new ScanCheck2ResultView();
            }
            catch
            {
                string ermsg = "Cannot initialize the view for scancheck2document for an unknown reason";
                Localizator.Translate("ScanCheck2Document.ErrorMsg.CreateViewFailed", ref ermsg);
                throw new System.Exception(ermsg);
            }

            try
            {
                // The document is added last, so it reaches the manager only after loading and
                // view creation have succeeded.
                documentmanager.Add(doc, true);
                return doc;
            }
            catch
            {
                string ermsg = "Cannot add new document to documentmanager!";
                Localizator.Translate("ScanCheck2Document.ErrorMsg.AddToManagerFailed", ref ermsg);
                throw new System.Exception(ermsg);
            }
        } // end of CreateDocument


        /// <summary>
        /// This method creates document of type ScanCheck2Document
        /// and add it to documentmanager
        /// </summary>
        public static ScanCheck2Document CreateDocument(XmlDocument xmldocument,
        IDocumentManager documentmanager, IDocument ownerdocument)
        {
            if (documentmanager == null)
            {
                throw new NullReferenceException("The documentmanager must not be null");
            }
            if (!(documentmanager is IDocumentManager))
            {
                throw new Exception("The documentmanager must be a inherited from IDocumentManager");
            }
            if (ownerdocument == null)
            {
                throw new NullReferenceException("An owner of a scancheck2document cannot be null");
            }

            // A new measurement must be owned by a device or a group.
            if (!(ownerdocument is IDocumentDevice) && !(ownerdocument is IDocumentGroup))
            {
                throw new Exception("An owner of a new scancheck2document must be a eihter inherited from IDocumentDevice or IDocumentGroup");
            }

            // The XML is checked only after the manager and owner checks pass.
            if (xmldocument == null)
            {
                throw new NullReferenceException("The containing scanresult cannot be null");
            }


            ScanCheck2Document doc;

            doc = new ScanCheck2Document();

            if (doc == null)
            {
                throw new Exception("Cannot create the scancheck2document for an unknown reason");
            }

            // Attaching to the owner and the documentmanager, 
            // Reading data from the xml document 
            // setting title and view
            try
            {
                // Load(XmlDocument) reports failure by returning false, and that result is not
                // checked here.
                doc.DocumentManager = documentmanager;
                doc.OwnerDocument = ownerdocument;

                doc.Load(xmldocument);

                // GetNextMeasureIndex returns the next index and fills indexfile with the path of
                // the index document; it must run before GenerateTitle because the title suffix
                // uses it.
                string indexfile = "";
                doc.IndexOfMeasureThisDay = ConfigApplication.GetNextMeasureIndex(ref indexfile, Configuration.Application.Xml);
                try
                {
                    // Saving the index document keeps the counter for the next measurement; a
                    // failure only shows a message and creation continues.
                    Configuration.Application.MeasureIndexDoc.Save(indexfile);
                }
                catch (System.Exception ex)
                {
                    string err = "\n" + Path.GetDirectoryName(indexfile) + "\n" + ex.Message;
                    string warning_text_nocfgright = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations", "Transwin32 configurations can not be saved! Perhaps You have no write access to the directory.", "");
                    MessageBox.Show(warning_text_nocfgright, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // No file name is set yet, so the title is the administrative date plus "_#" and
                // the three-digit index.
                doc.GenerateTitle();

                // Runs after the title exists because the automatic file name is built from it;
                // its false result is ignored and the document stays unsaved.
                if (ScanCheck2Document.Autosave)
                {
                    doc.SaveAutoFilename();
                }
            }
            catch
            {
                // Any failure in this block is reported with this one message and the original
                // exception is lost.
                throw new Exception("Cannot initialize the scancheck2document for an unknown reason");
            }

            try
            {
                doc.View = new ScanCheck2ResultView();
            }
            catch
            {
                throw new Exception("Cannot initialize the view of the scancheck2document for an unknown reason");
            }

            try
            {
                documentmanager.Add(doc, true);
                return doc;
            }
            catch
            {
                throw new Exception("Cannot add new document to documentmanager!");
            }
        } // end of CreateDocument

        #region Component Designer generated code

        /// <summary>
        /// The container is disposed and the XML reference released only when disposing and the
        /// container exists; the base class is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                this._resultdata = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
