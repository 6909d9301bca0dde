/*
 * Shows one 2D symbol verification result on a single scrollable page: a symbology header, a grade
 * panel, tabs for errors, warnings, info, comments, GS1 comments and article database look-ups,
 * and an annotated result image, plus buttons for save, save as, print and live image. Reload
 * takes the Scan2DResult from the owner document, which is either a ScanDocument or an
 * IndividualScanDocument, and fills the child controls from it. It runs on Load and again whenever
 * the document reports a configuration change. Comment and title events refresh only the comment
 * tabs, the save status and the caption. The save and print handlers first resolve the underlying
 * ScanDocument, and strict mode of the data server client switches to a restricted file dialog and
 * blocks printing of unsaved results. PrintCaptureScreen renders panelView into a bitmap and
 * prints it in landscape, with header texts built from the administrative and comment data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;

using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;

using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>
    /// de: Anzeige eines 2D-Symbols in einfacher, geordneter Form
    /// </summary>
    internal class Single2DSimplieView : ViewBase, IView
    {
        #region Exported attributes

        /// <summary>
        /// Snapshot of panelView taken by PrintCaptureScreen and read by the PrintPage handler,
        /// which draws it scaled. A new bitmap is created for each capture, and Dispose releases
        /// the last one.
        /// </summary>
        private Bitmap _memoryImage;

        /// <summary>
        /// Result shown by the view. Reload sets it from the owner document's ScanResultMapping,
        /// and it is null when that mapping is not a Scan2DResult.
        /// </summary>
        Scan2DResult _scanresult;
        /// <summary>
        /// Size below which panelView stops filling panel1 and panel1 shows scroll bars instead.
        /// The constructor copies it from the designer MinimumSize of panelView, 871 by 527.
        /// </summary>
        Size _scrollSize; 
        /// <summary>
        /// Written by reloadSaveStatus through the ref argument of CreateFileNameString. The view
        /// treats true as not saved: the status button then shows the not-saved image, and clicking
        /// it saves instead of reporting.
        /// </summary>
        bool _isFileModified;
        /// <summary>
        /// Display file name from CreateFileNameString. It is added to the already-saved messages
        /// of buttonSave and buttonStatus when it is not empty.
        /// </summary>
        string _savedFileName;

        /// <summary>
        /// Tooltip provider for buttonLiveImage and buttonStatus. It is created in the constructor
        /// and disposed in Dispose.
        /// </summary>
        private ToolTip myToolTip;

        /// <summary>
        /// Compared with PrintAction.PrintToPreview in the PrintPage handler to decide whether the
        /// printable-area offset is added to the drawing origin.
        /// </summary>
        private PrintAction _printAction;

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the designer property grid. It reports this view as the simple graphic view
        /// type.
        /// </summary>
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            get
            {
                return ViewTypes.SimpleGraphic;
            }
        }

        /// <summary>
        /// Scanresults of a 2D-Symbol 
        /// </summary>
        public Scan2DResult ScanResult
        {
            // Plain accessor. Reload overwrites the field from the document, so a value set here
            // lasts only until the next Reload.
            get
            {
                return _scanresult;
            }

            set
            {
                _scanresult = value;
            }
        }
        #endregion       

       /// <summary>
        /// Constructor
        /// </summary>
        public Single2DSimplieView()
        {
            // Designer settings
            InitializeComponent();

            // Initialization
            _scrollSize = new Size(panelView.MinimumSize.Width, panelView.MinimumSize.Height);
            // The designer minimum size was copied into _scrollSize just above. Clearing it lets
            // panelView shrink below that size, so SizeChanged alone decides between filling and
            // scrolling.
            panelView.MinimumSize = new Size(0, 0);
            myToolTip = new ToolTip();
        }

        /// <summary>
        /// Loads the UserControl of a 2D result view
        /// </summary>
        /// <param name="sender"> Object that sends the event </param>
        /// <param name="e"> The event arguments </param>
        private void Single2DSimplieView_Load(object sender, EventArgs e)
        {
            // Event-handler reg
            OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            // Each subscription made here is removed in Dispose with a matching handler. Each
            // handler ignores events whose document is not OwnerDocument.
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
            OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

            // Live Image
            buttonLiveImage.Image = Ixberel.Drawing.Functions.Preview(Properties.Resources.StartLiveScan1, new Size(64, 64));

            // display data
            Reload();



            // The tooltip is set after Reload. Its text is looked up under the device view's key,
            // with an English fallback.
            myToolTip.SetToolTip(this.buttonLiveImage, Localizator.Translate("MorpheusDeviceView.deviceLiveImageControl.panelToolBox.buttonLiveImage.tooltip", "Start live image"));
        }

        /// <summary>
        /// Change the size of the content according to the size of the containers
        /// </summary>
        /// <param name="sender"> Object that sends the event </param>
        /// <param name="e"> The event arguments </param>
        private void Single2DSimplieView_SizeChanged(object sender, System.EventArgs e)
        {
            // panelView fills panel1 only when panel1 is at least _scrollSize in both directions;
            // otherwise panelView gets a fixed size so panel1 can scroll. With _scrollSize
            // 871x527, a 900x600 panel1 takes the Fill branch, while a 900x500 panel1 takes the
            // branch below.
            if (panel1.Width >= _scrollSize.Width && panel1.Height >= _scrollSize.Height) {
                
                // Both bigger
                panelView.Dock = DockStyle.Fill;

            } else {

                // Adjust bounds because of show  ScrollBar
                this.panelView.Dock = DockStyle.None;
                // Dock must be None and the anchor top-left before the explicit Width and Height
                // below can hold, because a docked panel is sized by its parent.
                this.panelView.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));

                // If the width fits but the height does not, the view spans panel1 less the
                // vertical scroll bar and a 5 pixel gap and keeps the minimum height. With a 900
                // wide panel1 and a 17 pixel scroll bar the width becomes 878. The mirrored case
                // works the same way for height. If neither fits, both minimum sizes are reduced
                // by the scroll bar size and the gap.
                if (panel1.Width >= _scrollSize.Width) {

                    // Width ok
                    panelView.Width = panel1.Width - SystemInformation.VerticalScrollBarWidth - 5;
                    // Height is too small
                    panelView.Height = _scrollSize.Height;

                } else if (panel1.Height >= _scrollSize.Height) {

                    // Height ok
                    panelView.Height = panel1.Height - SystemInformation.HorizontalScrollBarHeight - 5;
                    // Width is too small
                    panelView.Width = _scrollSize.Width;

                } else {

                    // Width is too small
                    panelView.Height = _scrollSize.Height - SystemInformation.HorizontalScrollBarHeight - 5;
                    // Height is too small
                    panelView.Width = _scrollSize.Width - SystemInformation.VerticalScrollBarWidth - 5;

                }

                // Scroll positions are reset to the origin before SetBounds, so panelView is
                // placed at 0,0 of panel1 and not at a scrolled offset.
                if (panel1.HorizontalScroll.Visible) {
                    panel1.HorizontalScroll.Value = 0;
                }


                if (panel1.VerticalScroll.Visible) {
                    panel1.VerticalScroll.Value = 0;
                }
                // SetBounds applies the position and the computed size together, after the scroll
                // reset.
                panelView.SetBounds(0, 0, panelView.Width, panelView.Height);


            }

            // Runs in both cases, so the child controls are stacked again under the symbology
            // header for the new panelView height.
            this.ResizePanelView(this.symbologyContent.ProperHeight);


        }

        /// <summary>
        /// Save current document
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // The handlers below resolve the ScanDocument the same way: the owner itself, or the
            // document returned by an IndividualScanDocument. Any other owner type leaves it null,
            // and then this handler does nothing.
            ScanDocument scanDocument = null;
            if (OwnerDocument is ScanDocument) {
                scanDocument = OwnerDocument as ScanDocument;
            } else if (OwnerDocument is IndividualScanDocument) {
                scanDocument = (OwnerDocument as IndividualScanDocument).GetScanDocument();
            }
            if (scanDocument != null) {
                bool saveOkFlag = false;
                // A saved, modified document is saved into its file, and a saved, unmodified one
                // only gets an info message. A document that was never saved gets an automatic
                // file name. In each case the owner document is activated again afterwards.
                if (scanDocument.SavedInFile) {
                    // Modified since last save
                    if (scanDocument.Modified) {
                        // Save
                        saveOkFlag = scanDocument.Save(false);
                    } else {
                        //Document not modified since last save
                        String errorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileAlreadySaved", "This Measurement has been already saved.");
                        // The display path from the data server client is appended on a new line
                        // when a saved file name is known.
                        if (!string.IsNullOrEmpty(_savedFileName)) {
                            string tmpFileName = VrfDataServerDllClient.getDisplayPathName(_savedFileName);
                            errorMsg = errorMsg + "\n" + Localizator.Translate("SymbolResult.Text.FileName", "File name") + ": " + tmpFileName;
                        }
                        // Failures while showing the message are swallowed, so the click still
                        // ends by reactivating the document.
                        try {
                            OwnerDocument.DocumentManager.ShowErrorMessage(null, errorMsg, MessageTypes.Info, true);
                        } catch {
                        }
                    }
                } else {
                    // Document not saved since it is newly created
                    // Auto Save with default path and filename
                    if (!saveOkFlag) {
                        // A document that has never been saved gets a default path and file name
                        // from SaveAutoFilename.
                        saveOkFlag = scanDocument.SaveAutoFilename();
                    }

                }

                //set focus to originial document. otherwise the focus would be logical tree...
                OwnerDocument.DocumentManager.Activate(OwnerDocument, true);
            }
        }



        /// <summary>
        /// Builds a filter list and picks a start folder and file name. In strict mode it shows the
        /// data server's own dialog, otherwise the standard SaveFileDialog. It then stores the
        /// chosen folder in the user configuration and saves under the chosen name with a wait
        /// cursor.
        /// </summary>
        private void buttonSaveAs_Click(object sender, System.EventArgs e)
        {
            ScanDocument scanDocument = null;
            if (OwnerDocument is ScanDocument) {
                scanDocument = OwnerDocument as ScanDocument;
            } else if (OwnerDocument is IndividualScanDocument) {
                scanDocument = (OwnerDocument as IndividualScanDocument).GetScanDocument();
            }
            // Save as
            if (scanDocument != null) {
                // Each filter is translated, normalised by createWinFilterString and appended with
                // a "|" separator only when the builder already has content, so the result has no
                // leading separator. Outside strict mode there are three entries (tws, csv, txt);
                // strict mode has two.
                System.Text.StringBuilder tOpenFileDialogFilter = new System.Text.StringBuilder();
                string oFilter = "";

                //---- 2. Filter
                oFilter = "Symbolresult (*.tws)|*.tws";
                Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref oFilter);
                oFilter = BasicFunctions.createWinFilterString(oFilter, "*.tws");
                tOpenFileDialogFilter.AppendFormat("{0}{1}", tOpenFileDialogFilter.Length > 0 ? "|" : "", oFilter);

                // CSV export is offered only outside strict mode.
                if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode) {
                    //---- 3. Filter
                    oFilter = "CSV-Export (*.csv)|*.csv";
                    Localizator.Translate("DocumentManager.FileIO.Filter.csv", ref oFilter);
                    oFilter = BasicFunctions.createWinFilterString(oFilter, "*.csv");
                    tOpenFileDialogFilter.AppendFormat("{0}{1}", tOpenFileDialogFilter.Length > 0 ? "|" : "", oFilter);
                }

                //---- 5. Filter
                oFilter = "TXT-Export (*.txt)|*.txt";
                Localizator.Translate("DocumentManager.FileIO.Filter.txt", ref oFilter);
                oFilter = BasicFunctions.createWinFilterString(oFilter, "*.txt");
                tOpenFileDialogFilter.AppendFormat("{0}{1}", tOpenFileDialogFilter.Length > 0 ? "|" : "", oFilter);


                string path = "";
                string pathSelected = "";
                string fileName = "";
                //---- Select initial directory
                try {
                    // If reading UserDocPath throws, the document data path is used as the start
                    // folder.
                    path = Configuration.User.UserDocPath;                    
                } catch {
                    path = ScanDocument.DataPath;
                }
                pathSelected = path;

                // A saved document starts in its own file's folder with its file name. Otherwise a
                // titled document starts in its group's folder, when it has a group, with the
                // title as name. Otherwise the configured folder and an empty name are used.
                if (scanDocument.SavedInFile == true && scanDocument.FileName.Length > 0) {
                    fileName = scanDocument.FileName;
                    string pathOfCurrentDocument = Path.GetDirectoryName(scanDocument.FileName);
                    pathSelected = pathOfCurrentDocument;
                } else if (scanDocument.Title.Length > 0) {
                    if (scanDocument.Group != null) {
                        pathSelected = scanDocument.Group.GroupPath;
                    }
                    fileName = scanDocument.Title;
                }
                // Strict mode uses FileDialogSelf, rooted at the data server's directories, with
                // delete and overwrite rights taken from the document manager.
                if (VrfDataServerDllClient.IsStrictMode) {
                    //use  "FW" FileDialog
                    FileDialogSelf fileDialog = new FileDialogSelf(2);
                    fileDialog.RootDir = VrfDataServerDllClient.DataRootDirectory;
                    fileDialog.DefaultDir = VrfDataServerDllClient.DataDefaultDirectory;
                    fileDialog.InitialDirectoryForFileSaving = pathSelected;
                    fileDialog.HasRightsToDeleteFile = ScanDocument.HasRightsToDeleteAndOverWriteFile(OwnerDocument.DocumentManager);
                    fileDialog.FileFilter = tOpenFileDialogFilter.ToString();
                    fileDialog.FileNameForFileSaving = fileName;
                    DialogResult result = fileDialog.ShowDialog(); // Show the dialog.

                    if (result == DialogResult.OK) {
                        // The folder from the dialog becomes the next start folder before saving,
                        // so it is stored even if SaveAs then fails.
                        Configuration.User.UserDocPath = fileDialog.CurrentDir;
                        Cursor.Current = Cursors.WaitCursor;

                        scanDocument.SaveAs(fileDialog.FileNameForFileSaving);

                        Cursor.Current = Cursors.Default;
                    }
                } else {
                    // check path access.
                    string infoText = "";
                    // If the chosen folder is not accessible, the user sees the info text and the
                    // start folder falls back to the desktop folder.
                    bool rightsAccess = BasicFunctions.CheckDataPathAccess(true, false, pathSelected, ref infoText);
                    if (!rightsAccess) {
                        // show info message
                        FlexibleMessagingBox.Show( infoText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // set directory to...
                        pathSelected = ConfigUser.UserDesktopFolder;
                    }
                    SaveFileDialog saveFileDialog = new SaveFileDialog(); // Create an instance of the dialog box.

                    saveFileDialog.InitialDirectory = pathSelected;
                    saveFileDialog.FileName = fileName;
                    saveFileDialog.Filter = tOpenFileDialogFilter.ToString();
                    saveFileDialog.FilterIndex = 0;
                    saveFileDialog.DefaultExt = "tws";
                    saveFileDialog.CheckFileExists = false;
                    saveFileDialog.CheckPathExists = true;
                    // With OverwritePrompt off, the dialog itself does not ask before an existing
                    // file name is chosen.
                    saveFileDialog.OverwritePrompt = false;
                    saveFileDialog.RestoreDirectory = false;   // true: too much nuissance
                    DialogResult result = saveFileDialog.ShowDialog(); // Show the dialog.

                    if (result == DialogResult.OK) {
                        // Stores the folder of the selected file as the next start folder.
                        Configuration.User.UserDocPath = Path.GetDirectoryName(saveFileDialog.FileName);
                        Cursor.Current = Cursors.WaitCursor;

                        scanDocument.SaveAs(saveFileDialog.FileName);

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Prints through the owner's IDocumentPrint implementation. In strict mode printing is
        /// refused with a warning unless the scan document is saved and unmodified. If anything in
        /// that check throws, for example when no scan document is found, the catch lets printing
        /// go ahead.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            if (OwnerDocument is IDocumentPrint) {
                if (VrfDataServerDllClient.IsStrictMode) {
                    try {
                        ScanDocument scanDocument = null;
                        if (OwnerDocument is ScanDocument) {
                            scanDocument = OwnerDocument as ScanDocument;
                        } else if (OwnerDocument is IndividualScanDocument) {
                            scanDocument = (OwnerDocument as IndividualScanDocument).GetScanDocument();
                        }
                        // The non-short-circuit & on two bools gives the same result as &&: only a
                        // saved and unmodified document passes.
                        bool printSavedFlag = (scanDocument.SavedInFile & (!scanDocument.Modified));
                        if (printSavedFlag == false) {
                            string errText = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotPrintWithoutSave", "Measurement can not be printed before it has been saved!\nPlease save the report first.");

                            OwnerDocument.DocumentManager.ShowErrorMessage(null, errText, MessageTypes.Warning, false);
                            return;

                        }
                    } catch {
                    }
                }
                (OwnerDocument as IDocumentPrint).Print();
            }
        }

        /// <summary>
        /// If reloadSaveStatus last found unsaved changes, this saves the document (into its file,
        /// or under an automatic name) and returns without a message. Otherwise it reports that the
        /// measurement is already saved, adding the display file name when known.
        /// </summary>
        private void buttonStatus_Click(object sender, System.EventArgs e)
        {
            string stText = "";
            if (_isFileModified == true) {
                //---- save file
                ScanDocument scanDocument = null;
                if (OwnerDocument is ScanDocument) {
                    scanDocument = OwnerDocument as ScanDocument;
                } else if (OwnerDocument is IndividualScanDocument) {
                    scanDocument = (OwnerDocument as IndividualScanDocument).GetScanDocument();
                }
                if (scanDocument != null) {
                    if (scanDocument.SavedInFile) {
                        // save in same file
                        scanDocument.Save(false);

                    } else {
                        // no file name yet
                        scanDocument.SaveAutoFilename();
                    }
                }
                return;
            }

            //allready saved then tell user again
            stText += Localizator.Translate("TransWin32.ErrorMsg.FileAlreadySaved", "This Measurement has been already saved.") + "\n";
            if (!string.IsNullOrEmpty(_savedFileName)) {
                string tmpFileName = VrfDataServerDllClient.getDisplayPathName(_savedFileName);
                stText = stText + Localizator.Translate("SymbolResult.Text.FileName", "File name") + ": " + tmpFileName;
            }

            try {
                OwnerDocument.DocumentManager.ShowErrorMessage(null, stText, ((_isFileModified) ? MessageTypes.Warning : MessageTypes.Info), true);
            } catch {
            }
        }

        #region Event handling
        /// <summary>
        /// Called when document title is modified
        /// e.Object is the affected document
        /// </summary>
        /// <param name="sender">Document that sent the event</param>
        /// <param name="e">Event arguments</param>
        void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // Title events for other documents are ignored. Only the caption is refreshed.
            if (e.Document == OwnerDocument)
            {
                // Update title ..

				ReloadTitel();
            }
        }

        /// <summary>
        /// Called when configuration has been changed (update language)
        /// e.Object is the affected document
        /// </summary>
        /// <param name="sender">Document that sent the event</param>
        /// <param name="e">Event arguments</param>
        void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
        {
            // A configuration change rebuilds the whole view through Reload, not only the texts.
            if (e.Document == OwnerDocument)
            {
                // Reload ..
                Reload();
            }
        }

        /// <summary>
        /// Called when comment is modified
        /// e.Object is the affected document
        /// </summary>
        /// <param name="sender">Document that sent the event</param>
        /// <param name="e">Event arguments</param>
        void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                // Update title/comment
                string actionSh = e.ActionString;

                // Only actions whose string starts with "Comment" refresh the comment tabs. The
                // save status and the Save button are refreshed for every action on this document.
                if (actionSh.StartsWith("Comment") == true)
                {
                    // Comment is modified
                    ReloadComment();
                }

                reloadSaveStatus();

                //Enable/Disable buttonSave
                ScanDocument scanDocument = null;
                if (OwnerDocument is ScanDocument) {
                    scanDocument = OwnerDocument as ScanDocument;
                } else if (OwnerDocument is IndividualScanDocument) {
                    scanDocument = (OwnerDocument as IndividualScanDocument).GetScanDocument();
                }
                if (scanDocument != null) {
                    // Save is enabled only while the document has modifications. Without a scan
                    // document the button keeps its state.
                    buttonSave.Enabled = (scanDocument.Modified == true);
                }
            }

        }

        #endregion

        /// <summary>
        /// Print screen capture (onscreen-like) of current document
        /// </summary>
        public void PrintCaptureScreen()
        {
            // Sets the print language and reads the printer and page settings before building the
            // PrintDocument. The finally block restores the language even when a step throws, and
            // exceptions are only logged.
            try {
                // set english or someone else
                BasicFunctions.SetPrintLanguageSetting();
                // read printer settings
                PrinterSettingHelper.ReadSetting();
                PrintDocument document = new PrintDocument();
                document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref document);

                // Catch screen content as Bitmap.
                // That's a bit one-time consuming but a resource saving way.

                // Display whole form (table and graphic) as Bitmap
                Refresh();

                // When panel1 is at least as large as panelView in both directions, the bitmap
                // gets panel1's size; otherwise it gets panelView's size. In both cases panelView
                // is the control drawn into it.
                if (panel1.Width >= panelView.Width && panel1.Height >= panelView.Height) {
                    _memoryImage = new Bitmap(panel1.Width, panel1.Height); // Create memory_image for the desktop DPI
                    Rectangle bounds = new Rectangle(0, 0, panel1.Width, panel1.Height);
                    panelView.DrawToBitmap(_memoryImage, bounds);
                } else {
                    _memoryImage = new Bitmap(panelView.Width, panelView.Height); // Create memory_image for the desktop DPI
                    Rectangle bounds = new Rectangle(0, 0, panelView.Width, panelView.Height);
                    panelView.DrawToBitmap(_memoryImage, bounds);
                }

                // Set document name in the printing queue
                string docTitle = OwnerDocument.Title;
                // The title names the job in the print queue and, with a screen-capture suffix,
                // the print event written afterwards.
                document.DocumentName = docTitle;

                // Print
                document.PrintPage += new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
                // Landscape and OriginAtMargins are set before Print, because the PrintPage
                // handler reads Landscape to swap the printable area and offsets its drawing
                // against MarginBounds.
                document.DefaultPageSettings.Landscape = true;
                document.OriginAtMargins = true;
                // Print raises PrintPage, which draws _memoryImage and the header texts, so it
                // must follow the capture above.
                document.Print();

                // register print event at internal accountability
                string guidStr = "";
                // The GUID is available only for a ScanDocument owner. For other owners the cast
                // gives null, the resulting exception is caught, the GUID stays empty and the
                // print event is still written.
                try {
                    guidStr = Verifier.SymbolResult.Functions.FormatGUID((OwnerDocument as ScanDocument).ScanResultMapping);
                } catch { }
                Ixberel.VrfDataServerClient.VrfDataServerDllClient.startWritePrintEventThread(document.PrinterSettings.PrinterName, document.DocumentName + " (screen capture)", guidStr);

            } catch (Exception ex) {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
            } finally {
                // back old settings
                BasicFunctions.SetBackPrintLanguageSetting();
            }
        }

        /// <summary>
        /// Print screen capture (onscreen-like) of current document
        /// </summary>
        private void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e)
        {
            // header
            RectangleF _rect = e.PageSettings.PrintableArea;
            // In landscape the printable area is given without regard to orientation, so X/Y and
            // Width/Height are swapped. An area at (10, 20) sized 800 by 1000 becomes (20, 10)
            // sized 1000 by 800.
            RectangleF rect = new RectangleF((e.PageSettings.Landscape ? _rect.Y : _rect.X), (e.PageSettings.Landscape ? _rect.X : _rect.Y), (e.PageSettings.Landscape ? _rect.Height : _rect.Width), (e.PageSettings.Landscape ? _rect.Width : _rect.Height));
            // With OriginAtMargins the origin sits at the margin corner. Subtracting MarginBounds
            // moves it back to the page corner, and in preview the printable-area offset is added
            // as well, so coordinates taken from MarginBounds can be used directly.
            e.Graphics.TranslateTransform((_printAction == PrintAction.PrintToPreview ? rect.X : 0f) - e.MarginBounds.X, (_printAction == PrintAction.PrintToPreview ? rect.Y : 0f) - e.MarginBounds.Y);

            // Drawing is limited to the part of the margin rectangle inside the printable area,
            // truncated to whole units.
            RectangleF pba = (RectangleF)e.MarginBounds;
            pba.Intersect(rect);
            Rectangle graphicsBounds = new Rectangle((int)pba.X, (int)pba.Y, (int)pba.Width, (int)pba.Height);

            string measureInfo = "";
            string contactInfo = "";
            string mComments = "";
            Font mFont = new Font("Arial", 12);
            bool hasNextPage = false;
            // create infotext
            this.CreateCaptureScreenPrintingTexts(ref measureInfo, ref contactInfo, ref mComments, ref hasNextPage, this._scanresult, this.OwnerDocument.Administrative, this.OwnerDocument.Comment, true, true);


            // Header row: measurement info starts at the left edge and contact info at the middle,
            // both 5 units below the top. The next row starts below the taller of the two, plus 5.
            int top = graphicsBounds.Top + 5;
            // Draw Device specific information and contact information
            int heightRec1 = 0;
            int heightRec2 = 0;
            if (measureInfo.Length > 0) {
                e.Graphics.DrawString(measureInfo, mFont, Brushes.Black, graphicsBounds.Left, top);
                Size measureInfoSize = TextRenderer.MeasureText(e.Graphics, measureInfo, mFont);
                heightRec1 = measureInfoSize.Height;

            }
            if (contactInfo.Length > 0) {
                // contact informations
                heightRec2 = TextRenderer.MeasureText(e.Graphics, contactInfo, mFont).Height;
                e.Graphics.DrawString(contactInfo, mFont, Brushes.Black, (graphicsBounds.Left + graphicsBounds.Width / 2), top);
            }
            top += Math.Max(heightRec1, heightRec2);
            top = Math.Max(top, graphicsBounds.Top);
            top += 5;


            // Draw Image
            int paintImageWidth = graphicsBounds.Width;
            // The image gets the full width and the remaining height, and the aspect ratio then
            // shrinks one of them. For an 871x603 capture (ratio 1.44) and a width of 1000, the
            // height becomes 692. A capture taller than wide keeps the height and narrows the
            // width.
            int paintImageHeight = graphicsBounds.Bottom - top;

            // A failure here, such as no captured bitmap, skips the image but still prints the
            // remaining text.
            try {
                float sFactor = (float)_memoryImage.Width / (float)_memoryImage.Height;
                if (sFactor >= 1.0) {
                    // 1:1 bis breiter dann Width Ausgeben
                    paintImageHeight = (int)(paintImageWidth / sFactor);
                } else {
                    // hoeher Height ausgeben
                    paintImageWidth = (int)(paintImageHeight * sFactor);
                }
                // Draw the bitmap to the screen.
                e.Graphics.DrawImage(_memoryImage, graphicsBounds.Left, top, paintImageWidth, paintImageHeight);
            } catch {
            }

            // The text row under the image never starts below the bottom of the bounds.
            top = Math.Min(top + paintImageHeight, graphicsBounds.Bottom);

            //printing device comments
            if (mComments.Length > 0) {
                // Comments go into the left half, in a box 80 units high, and DrawString wraps
                // them inside that rectangle.
                Rectangle boxComment1 = new Rectangle(graphicsBounds.Left, top + 5,
                     graphicsBounds.Width / 2, 80);
                e.Graphics.DrawString(mComments, mFont, Brushes.Black, boxComment1);
            }


            string mTitle = OwnerDocument.Title;
            // The title is printed with a .tws extension added when it is missing, so "Label01"
            // prints as "Label01.tws".
            if (!mTitle.EndsWith(".tws")) {
                mTitle += ".tws";
            }

            StringFormat mStringFormat = new StringFormat();
            // Right-half box, starting 5 units past the middle, with the same height as the
            // comment box.
            Rectangle boxComment2 = new Rectangle(graphicsBounds.Left + (graphicsBounds.Width / 2) + 5, top + 5,
                         graphicsBounds.Width / 2, 80);

            e.Graphics.DrawString(mTitle, mFont, Brushes.Black, boxComment2, mStringFormat);
        }

        /// <summary>
        /// Returns empty when there is no result, no ADB result or a None status. Otherwise it
        /// returns a translated look-up line with Found or Not found, then the first dataset's
        /// description when present. isError becomes true when the ADB grade is 0 and is left
        /// unchanged on the early returns.
        /// </summary>
        private string CreateADBInfo(ref bool isError)
        {
            if (this._scanresult == null) {
                return string.Empty;
            }
            if (this._scanresult.ADBResult == null || this._scanresult.ADBResult.ResultStati == ResultStatus.None) {
                return string.Empty;
            }

            System.Text.StringBuilder tmpStr = new System.Text.StringBuilder();
            tmpStr.AppendFormat("{0}: ", Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));

            if (this._scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound) {
                tmpStr.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found")));
            } else {
                tmpStr.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.Found", "Found")));
            }
            isError = (this._scanresult.ADBResult.Grade == 0);
            // The description label comes from DatasetGWW when it has one, else from the
            // translated default "Description".
            if (this._scanresult.ADBResult.Datasets.Count > 0 && !string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Description)) {
                tmpStr.Append(string.Format("{0}: ", string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description") : this._scanresult.ADBResult.DatasetGWW.DescriptionLabel));
                tmpStr.Append(this._scanresult.ADBResult.Datasets[0].Description);
            }
            return tmpStr.ToString();
        }

        /// <summary>
        /// Stacks the children top to bottom with a 3 pixel gap: the symbology header at the given
        /// height, then the grade control with the live image panel beside it, then the info tabs,
        /// then the image and the action panel side by side. The last two take the height left in
        /// panelView. A header at top 3 with height 40 puts the grade control at 46.
        /// </summary>
        private void ResizePanelView(int newHeightOfContent)
        {
            int myGape = 3; //formerly defined in designer as panelView.Padding = new System.Windows.Forms.Padding(3);
            // Layout is suspended so the moves are applied together; ResumeLayout(false) then
            // skips an immediate layout pass.
            this.panelView.SuspendLayout();
            // symbologyContent
            this.symbologyContent.Height = newHeightOfContent;

            // grading control 
            this.srpgradingCtrl.Top = this.symbologyContent.Top + this.symbologyContent.Height + myGape;
            this.panelLiveImage.Top = this.srpgradingCtrl.Top;

            // info control 
            this.tabControlInfo.Top = this.srpgradingCtrl.Top + this.srpgradingCtrl.Height + myGape;

            // image control
            this.resultImageControl.Top = this.tabControlInfo.Top + this.tabControlInfo.Height + myGape;

            // action panel
            panelToolActions.Top = resultImageControl.Top;

            // resizethe resultImage  
            this.resultImageControl.Height = this.panelView.Height - this.resultImageControl.Top - myGape;
            // resize the action panel
            panelToolActions.Height = this.resultImageControl.Height;

            this.panelView.ResumeLayout(false);
        }

        /// <summary>
        /// Copies the result's grids, module point sets, quiet zone and images into the image
        /// control in simple mode. The scan image is assigned last.
        /// </summary>
        private void UpdateResultImage()
        {
            if (resultImageControl != null) {
                resultImageControl.Clear();
            }
            resultImageControl.IsSimpleMode = true;  // single view
            resultImageControl.MeasureResult = _scanresult;

            try {
                // The aperture arrives as text. A comma is turned into a point, and the text is
                // then parsed as an integer with ResultNode.Culture. "6" gives a ModuleSize of
                // 152.4. A fractional text such as "1,5" fails to parse, and the catch skips
                // setting ModuleSize.
                string apSh = _scanresult.Aperture;
                apSh = apSh.Replace(',', '.');
                int aperture = Int32.Parse(apSh, ResultNode.Culture);
                resultImageControl.ModuleSize = (float)aperture * 25.4f;
            } catch {
            }

            resultImageControl.CenterGrid = _scanresult.CenterGrid;
            resultImageControl.ErrorModulePoints = _scanresult.ErrorModulePoints;
            resultImageControl.WarningModulePoints = _scanresult.WarningModulePoints;
            resultImageControl.CenterPoints = _scanresult.CenterPoints;
            resultImageControl.IdealGrid = _scanresult.IdealGrid;
            resultImageControl.BorderGrid = _scanresult.BorderGrid;
            resultImageControl.QuietZone = _scanresult.QuietZoneRegion;
            resultImageControl.ImageBinarize = _scanresult.BinarizedImage;
            resultImageControl.ModulePoints = _scanresult.MatrixModulePoints;

            resultImageControl.ImageScan = _scanresult.ScanImage;
        }

        /// <summary>
        /// Builds the three print header texts. measureInfo holds the device, serial number,
        /// aperture, date and responsible person. contactInfo holds the software version and the
        /// contact, company and address lines, when the flags ask for them. comments holds the
        /// order number and the user comment. Null or empty fields are left out.
        /// </summary>
        private void CreateCaptureScreenPrintingTexts(ref string measureInfo, ref string contactInfo, ref string comments, ref bool hasNextPage, ResultNode result, AdministrativeData adminData, CommentData commentData, bool versionPrinted, bool companyPrinted)
        {
            // message for printing screen capture
            string mstr1 = string.Empty;
            string mstr2 = string.Empty;
            string mstr3 = string.Empty;

            // Software Version
            if (versionPrinted) {
                if (adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty) {
                    mstr2 = mstr2 + adminData.SoftwareVersion + "\n";
                }
            }

            if (companyPrinted) {
                // Contact person
                if (adminData.Contact != null && adminData.Contact != string.Empty) {
                    mstr2 = mstr2 + adminData.Contact + "\n";
                }
                // Company:
                if (adminData.Department != null && adminData.Department != string.Empty) {
                    mstr2 = mstr2 + adminData.Department + ", ";
                }
                if (adminData.Company != null && adminData.Company != string.Empty) {
                    mstr2 = mstr2 + adminData.Company + "\n";
                }
                // City, Country
                if (adminData.Street != null && adminData.Street != string.Empty) {
                    mstr2 = mstr2 + adminData.Street + ", ";
                }
                if (adminData.City != null && adminData.City != string.Empty) {
                    mstr2 = mstr2 + adminData.City + " ";
                }
                if (adminData.Country != null && adminData.Country != string.Empty) {
                    mstr2 = mstr2 + adminData.Country + "\n";
                }
                if (adminData.Note != null && adminData.Note != string.Empty) {
                    mstr2 = mstr2 + adminData.Note + "\n";
                }
            }

            // Serial Number, symbology,...
            string stmp;

            // The device text is derived from the serial number, and a known software version is
            // appended as " (V.x)".
            stmp = DeviceType.Text(result.SerialNumber);
            if (result != null && result.SWVersion != null) {
                stmp = stmp + " (V." + ((result.SWVersion)).ToString() + ")";
            }
            mstr1 = Localizator.Translate("SymbolResult.Text.Device", "Device") + ": " + stmp + "\n";
            mstr1 = mstr1 + Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ": " + result.SerialNumberText + "\n";

            // 27.01.2011 Added lighting source to aperture
            int apertureSh;
            float aperture;
            try {
                // Parsing "10" gives 0.254 mm and the text "10 mil, 0.254 mm", followed for a 2D
                // result by "/" and the light source text.
                apertureSh = int.Parse(result.Aperture);
                aperture = apertureSh * 0.0254F;		// all apertures are specified in "mil"
                // inch are not allowed on devices, mil only
                stmp = apertureSh.ToString() + " mil, " + aperture.ToString("F3") + " mm";
                if (result is Scan2DResult) {
                    stmp = stmp + "/" + ((result as Scan2DResult).GetLightSourceString(true));
                }
            } catch (Exception) {
            };

            mstr1 = mstr1 + Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ": " + stmp + "\n";

            mstr1 = mstr1 + Localizator.Translate("SymbolResult.Text.MeasureDate", "Date") + ": " + DateTimeFormatHelper.FormatDateAndTime(result.MeasureDateTime) + "\n";

            // The responsible name is shown as alias(name) when an alias exists.
            if (adminData != null && adminData.Responsible != null) {
                stmp = adminData.Responsible;
                if (adminData.UserAlias.Length > 0) {
                    stmp = adminData.UserAlias + "(" + stmp + ")";
                }
                mstr1 = mstr1 + Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ": " + stmp;
            }

            // add order number and Comment
            if (adminData != null && !string.IsNullOrEmpty(adminData.Ordernumber)) {
                // Line breaks in the order number and the user comment are shown as " [LF] ", so
                // each stays on one line.
                stmp = adminData.Ordernumber.Replace("\n", " [LF] ");
                mstr3 = mstr3 + Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ": " + stmp + "\n";
            }

            // Either GS1 comment sets hasNextPage to true. A user comment then decides it alone:
            // true when the labelled comment is longer than 60 characters, false otherwise.
            if (commentData != null) {
                if (!string.IsNullOrEmpty(commentData.GS1Business)) {
                    hasNextPage = true;
                }
                if (!string.IsNullOrEmpty(commentData.GS1Educational)) {
                    hasNextPage = true;
                }
                if (!string.IsNullOrEmpty(commentData.User)) {
                    stmp = commentData.User.Replace("\n", " [LF] ");
                    stmp = Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ": " + stmp;
                    mstr3 = mstr3 + stmp;
                    if (stmp.Length > 60) {
                        hasNextPage = true;
                    } else {
                        hasNextPage = false;
                    }
                }
            }

            measureInfo = mstr1;
            contactInfo = mstr2;
            comments = mstr3;
        }

        #region Implementation of IView
        /// <summary>
        /// Reload the graphic content of the form
        /// </summary>
        public override void Reload()
        {
            // Does nothing unless the owner is an IDocumentScan that is a ScanDocument or an
            // IndividualScanDocument. Otherwise the view is hidden while it is rebuilt and shown
            // again at the end.
            string mstr = "";
            if (OwnerDocument == null) return;
            if (OwnerDocument is IDocumentScan == false) return;

            if (OwnerDocument is ScanDocument) {
                _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping as Scan2DResult;
            } else if (OwnerDocument is IndividualScanDocument) {
                _scanresult = (OwnerDocument as IndividualScanDocument).ScanResultMapping as Scan2DResult;
            } else {
                return;
            }

            this.Hide();

            // Translation
            Localizator.Translate(this);

            // title
            ReloadTitel();

            // Enable/Disable buttonSave
            ScanDocument scanDocument = null;
            if (OwnerDocument is ScanDocument) {
                scanDocument = OwnerDocument as ScanDocument;
            } else if (OwnerDocument is IndividualScanDocument) {
                scanDocument = (OwnerDocument as IndividualScanDocument).GetScanDocument();
            }
            if (scanDocument != null) {
                buttonSave.Enabled = (scanDocument.Modified == true);
            }

            // _scanresult may be null when the document's result is not a Scan2DResult; that case
            // is treated like a result without a parent node.
            if (_scanresult != null && _scanresult.ParentNode != null) {
                // A result with a parent node is shown as one scan of a larger measurement.
                // Multiaverage and Multi2D parents get an "n / total" scan number, and a Single2D
                // result turns individual mode off again.
                this.symbologyContent.IsIndividual = true;

                if (_scanresult.ParentNode.MeasureType == MeasureTypes.Multiaverage || _scanresult.ParentNode.MeasureType == MeasureTypes.Multi2D) {
                    symbologyContent.ScanNumber = _scanresult.ScanNumber.ToString() + " / " + _scanresult.TotalResults.ToString();
                } else if (_scanresult.MeasureType == MeasureTypes.Single2D) {
                    symbologyContent.IsIndividual = false;
                }
            } else {
                this.symbologyContent.IsIndividual = false;
            }

            if (_scanresult != null) {

				mstr = "";

                symbologyContent.Relaod();

                // The symbology name falls back to the enum text and is then passed to translation
                // under the key Symbology.Text.<enum>.
                if (_scanresult.Symbology != Symbologies.None) {
                    mstr = (string.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName);
                    Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref mstr);

                    symbologyContent.Symbology = mstr;
                } else {
                    symbologyContent.Symbology = "";

                }

                if (_scanresult.HumanRead != null) {
                    symbologyContent.Content = _scanresult.HumanRead;
                } else {
                    symbologyContent.Content = "";
                }

                // The header is marked as an error only for a Fail light.
                symbologyContent.isError = (_scanresult.StatusLight == ResultLights.Fail);
                symbologyContent.DisplayLines = 5;


                // Messages
                System.Text.StringBuilder errorInfoText = new System.Text.StringBuilder();
                System.Text.StringBuilder warningInfoText = new System.Text.StringBuilder();
                System.Text.StringBuilder infoInfoText = new System.Text.StringBuilder();

                int errorCount = 0;
                int warningCount = 0;
                int infoCount = 0;
                // Messages come from ErrorArray when it has entries, else from ErrorV2Array, and
                // both are handled the same way. The first pass puts bold messages at the head of
                // the error text, numbered from 0. The second pass adds the other errors with
                // continued numbering, while warnings and infos count from 0 on their own. With
                // neither list filled, the user comment tab is selected.
                if (_scanresult.ErrorArray.Count > 0) {
                    for (int i = 0; i < _scanresult.ErrorArray.Count; i++) {
                        ErrorMessage em = _scanresult.ErrorArray[i];		/* error from list */
                        // sorting has done at swLib -> ErrorArray
                        if (em.IsBoldDisplay == true) {
                            mstr = ResultNode.CreateErrorMessage(em, errorCount, _scanresult);
                            errorInfoText.Append(mstr);
                            errorCount++;
                        }
                    }
                    for (int i = 0; i < _scanresult.ErrorArray.Count; i++) {
                        ErrorMessage em = _scanresult.ErrorArray[i];		/* error from list */
                        // sorting has done at swLib -> ErrorArray
                        if (em.IsError == true) {
                            if (em.IsBoldDisplay == false) {
                                mstr = ResultNode.CreateErrorMessage(em, errorCount, _scanresult);
                                // For the code-analysis error, line breaks are removed and a
                                // translated pointer to the text report is appended on the same
                                // line in angle brackets.
                                if (em.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis) {  // special Error Message, See XSD
                                    mstr = mstr.Replace("\r\n", "");
                                    errorInfoText.Append(mstr);
                                    mstr = "Details of error message are in the text report";
                                    Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref mstr);
                                    errorInfoText.Append(" <" + mstr + ">\r\n");
                                } else {
                                    errorInfoText.Append(mstr);
                                }
                                errorCount++;
                            }
                        } else if (em.IsWarning == true) {
                            // This is a warning
                            mstr = ResultNode.CreateErrorMessage(em, warningCount, _scanresult);
                            warningInfoText.Append(mstr);
                            warningCount++;
                        } else if (em.IsInfoMsg == true) {
                            // This is a  info
                            mstr = ResultNode.CreateErrorMessage(em, infoCount, _scanresult);
                            infoInfoText.Append(mstr);
                            infoCount++;
                        }
                    }
                } else if (_scanresult.ErrorV2Array.Count > 0) {

                    for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++) {
                        ErrorMessageV2 em = _scanresult.ErrorV2Array[i];		/* error from list */
                        // sorting has done at swLib -> ErrorArray
                        if (em.IsBoldDisplay == true) {
                            mstr = ResultNode.CreateErrorMessageV2(_scanresult, em, errorCount);
                            errorInfoText.Append(mstr);
                            errorCount++;
                        }
                    }
                    for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++) {
                        ErrorMessageV2 em = _scanresult.ErrorV2Array[i];		/* error from list */
                        // sorting has done at swLib -> ErrorArray
                        if (em.IsError == true) {
                            if (em.IsBoldDisplay == false) {
                                mstr = ResultNode.CreateErrorMessageV2(_scanresult, em, errorCount);
                                if (em.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis) {  // special Error Message, See XSD
                                    mstr = mstr.Replace("\r\n", "");
                                    errorInfoText.Append(mstr);
                                    mstr = "Details of error message are in the text report";
                                    Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref mstr);
                                    errorInfoText.Append(" <" + mstr + ">\r\n");
                                } else {
                                    errorInfoText.Append(mstr);
                                }
                                errorCount++;
                            }
                        } else if (em.IsWarning == true) {
                            // This is a warning
                            mstr = ResultNode.CreateErrorMessageV2(_scanresult, em, warningCount);
                            warningInfoText.Append(mstr);
                            warningCount++;
                        } else if (em.IsInfoMsg == true) {
                            // This is a  info
                            mstr = ResultNode.CreateErrorMessageV2(_scanresult, em, infoCount);
                            infoInfoText.Append(mstr);
                            infoCount++;
                        }
                    }
                } else {
                    // if there are no error, warninng, info messages....
                    tabControlInfo.SelectedTab = this.tabPageUserComment;

                }

                // Info messages
                if (infoCount > 0) {
                    // The info tab exists only while there are info messages. It is looked up by
                    // the name "infoInfo" and, if missing, created and inserted at index 2, after
                    // the errors and warnings tabs. With no infos, every tab of that name is
                    // removed.
                    mstr = "Info";
                    Localizator.Translate("SymbolResult.Text.Info", ref mstr);


                    this.infoInfo.Titel = mstr;
                    this.infoInfo.Content = infoInfoText.ToString();
                    // Scrolling is switched on from three messages upward. The warnings and errors
                    // below follow the same rule.
                    this.infoInfo.IsScrollable = (infoCount >= 3);
                    this.infoInfo.IsShowHeader = false;

                    this.infoInfo.Reload();

                    TabPage newTabPage = null;
                    foreach (TabPage tab in tabControlInfo.TabPages) {
                        if (tab.Name.CompareTo("infoInfo") == 0) {
                            newTabPage = tab;
                            break;
                        }
                    }
                    if (newTabPage == null) {
                        newTabPage = new TabPage();
                        newTabPage.Name = "infoInfo";
                        newTabPage.Controls.Add(this.infoInfo);
                        newTabPage.Text = this.infoInfo.Titel;
                        tabControlInfo.TabPages.Insert(2, newTabPage);
                        this.infoInfo.Dock = DockStyle.Fill;
                    }
                } else {
                    for (int i = (tabControlInfo.TabPages.Count - 1); i >= 0; i--) {
                        if (tabControlInfo.TabPages[i].Name.CompareTo("infoInfo") == 0) {
                            tabControlInfo.TabPages.RemoveAt(i);
                        }
                    }
                }

                // Warning
                mstr = "Warning";
                // The warnings and errors tabs are permanent. With no messages they show a
                // translated "No warning" or "No Error" text. Errors are selected after warnings,
                // so errors end up selected when both are present.
                Localizator.Translate("SymbolResult.Text.Warning", ref mstr);

                this.tabPageWarnings.Text = mstr;
                this.warningInfo.Titel = mstr;
                this.warningInfo.IsShowHeader = false;
                if (warningCount == 0) {
                    this.warningInfo.IsWarning = false;
                    mstr = "No warning";
                    Localizator.Translate("SymbolResult.Text.NoWarning", ref mstr);
                    this.warningInfo.Content = mstr;

                } else {
                    this.warningInfo.IsWarning = true;
                    this.warningInfo.Content = warningInfoText.ToString();
                    this.warningInfo.IsScrollable = (warningCount >= 3);

                    tabControlInfo.SelectedTab = this.tabPageWarnings;
                }
                this.warningInfo.Reload();
                this.warningInfo.Dock = DockStyle.Fill;

                // Error
                mstr = "Error";
                Localizator.Translate("SymbolResult.Text.Error", ref mstr);

                this.tabPageErrors.Text = mstr;
                this.errorInfo.Titel = mstr;
                this.errorInfo.IsShowHeader = false;
                if (errorCount == 0) {
                    this.errorInfo.IsError = false;
                    mstr = "No Error";
                    Localizator.Translate("SymbolResult.Text.NoError", ref mstr);
                    this.errorInfo.Content = mstr;

                } else {
                    this.errorInfo.IsError = true;
                    this.errorInfo.Content = errorInfoText.ToString();
                    this.errorInfo.IsScrollable = (errorCount >= 3);

                    tabControlInfo.SelectedTab = this.tabPageErrors;
                }
                errorInfo.Reload();
                errorInfo.Dock = DockStyle.Fill;

                // resultImage
                this.UpdateResultImage();

                // Grade

                try {
                    // For Fail, the grade text is the translated light name plus "DPM" for DPM
                    // results. For other lights it is the translated light name, optional "DPM",
                    // the reflectance profile class and, for asterisk grades, the upper asterisk
                    // symbol. Any exception in this block is swallowed, and the nested tries let
                    // completeness and order number fail without losing the grade text.
                    this.srpgradingCtrl.Light = _scanresult.StatusLight;
                    mstr = "";
                    // For a Fail light, mstr starts empty and only the light key is translated.
                    // If no translation exists the text may stay empty, and no grade class is
                    // added.
                    if (_scanresult.StatusLight == ResultLights.Fail) {
                        Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref mstr);
                        mstr = mstr + " ";
                        if (_scanresult.IsDPM) {
                            mstr = mstr + "DPM ";
                        }
                    } else {
                        string stInt = ResultLights.NoDecode.ToString();
                        // Fail was already handled by the outer branch, so that test here is
                        // never true. Good and Warning use their own translation key, and every
                        // other light uses the Fail key. Ok.ToString() is only the untranslated
                        // default.
                        if (_scanresult.StatusLight == ResultLights.Fail
                            || _scanresult.StatusLight == ResultLights.Good
                            || _scanresult.StatusLight == ResultLights.Warning) {
                            Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref stInt);
                        } else {
                            Localizator.Translate("SymbolResult.Text.Light.Fail", ref stInt);
                        }
                        mstr = mstr + stInt + " ";
                        if (_scanresult.IsDPM) {
                            mstr = mstr + "DPM ";
                        }
                        mstr = mstr + _scanresult.ScanReflectanceProfileClass;
                        if (_scanresult.IsGradeWithAsterisk) {
                            mstr += ResultNode.UpperAsteriskSymbol;
                        }

                    }
                    this.srpgradingCtrl.Content = mstr;

                    // complete measure
                    try {
                        // Completeness is judged from the result's XML.
                        this.srpgradingCtrl.IsComplete = ScanDocument.IsCompleteMeasureDocument(_scanresult.XmlResult);
                    } catch { }

                    // Profile name and order number are written only when not empty, so an empty
                    // value keeps the control's previous text.
                    if (!string.IsNullOrEmpty(_scanresult.ProfileName)) {
                        this.srpgradingCtrl.ProfileName = _scanresult.ProfileName;
                    }

                    // order number
                    try {
                        if (!string.IsNullOrEmpty(this.OwnerDocument.Administrative.Ordernumber)) {
                            this.srpgradingCtrl.OrderNumber = this.OwnerDocument.Administrative.Ordernumber;
                        }
                    } catch { }

                } catch (Exception) {
                };

                ReloadComment();

                ReloadAdministrativeData();

                try {
                    if (this._scanresult != null) {
                        bool notfound = false;
                        // The ADB tab is created once, under the name ADBTabpage, and selected
                        // when it is created. When the tab already exists, this block leaves it
                        // unchanged. Its IsError flag is the grade-0 result from CreateADBInfo.
                        string adbText = CreateADBInfo(ref notfound);
                        if (!string.IsNullOrEmpty(adbText)) {
                            if (!tabControlInfo.TabPages.ContainsKey("ADBTabpage")) {
                                articleDatabaseInfo.IsError = (notfound);
                                articleDatabaseInfo.Content = adbText;
                                articleDatabaseInfo.Titel = Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)");
                                TabPage tabpage = new TabPage();
                                tabpage.Name = "ADBTabpage";
                                tabpage.Text = articleDatabaseInfo.Titel;
                                tabpage.Controls.Add(articleDatabaseInfo);
                                tabControlInfo.TabPages.Add(tabpage);
                                articleDatabaseInfo.Dock = DockStyle.Fill;
                                tabControlInfo.SelectedTab = tabpage;
                            }
                        }
                    }
                } catch (Exception) { }

                // The GUID box is hidden first and shown only for a result without a parent node,
                // with the text formatted by FormatGUID.
                textBoxGlobalID.Visible = false;
                if (_scanresult.ParentNode == null) {
                    //  single or main result
                    mstr = Localizator.Translate("SymbolResult.Text.GUID", "GUID");
                    textBoxGlobalID.Text = mstr + ": " + Verifier.SymbolResult.Functions.FormatGUID(_scanresult);
                    textBoxGlobalID.Visible = true;
                }

                // Save status is refreshed after the content, and this also refreshes the caption.
                reloadSaveStatus();

                // The layout is stacked again only when the symbology header needs more height
                // than its original label height.
                if (this.symbologyContent.ProperHeight > this.symbologyContent._originalLabelSymbologyHeight) {
                    this.ResizePanelView(this.symbologyContent.ProperHeight);
                }

                panelLiveImage.BackColor = Color.Ivory;
            }

            // Show also runs when the result is null, and then the child controls keep their
            // previous content.
            this.Show();
        }

        /// <summary>
        /// Refreshes the user comment tab and, for GS1 symbologies, separate GS1 business and
        /// educational comment tabs. The comment event also calls it on its own.
        /// </summary>
        public void ReloadComment()
        {
            string mstr = "User Comment";
            Localizator.Translate("SymbolResult.Text.UserComment", ref mstr);
            tabPageUserComment.Text = mstr;
            commentInfo.Titel = mstr;
            if (OwnerDocument != null && OwnerDocument.Comment != null)
                commentInfo.Content = OwnerDocument.Comment.User;

            // An empty comment is replaced by a single space. A non-empty one has LF turned into
            // CRLF, so "a\nb" shows on two lines, and gets scrolling.
            if (string.IsNullOrEmpty(commentInfo.Content)) {
                commentInfo.Content = " ";
            } else {
                commentInfo.Content = commentInfo.Content.Replace("\n", "\r\n");
                commentInfo.IsScrollable = true;
            }
            commentInfo.IsShowHeader = false;
            commentInfo.Reload();
            commentInfo.Dock = DockStyle.Fill;

            // Exceptions in the GS1 part, for example with no result loaded, are swallowed and end
            // the GS1 handling.
            try {
                //---- GS1 Business and Education Comment can be shwon in one tab page, however
                //     it is surioysily to show as single tab each.
                if (Verifier.SymbolResult.Functions.IsGS1Code(_scanresult.Symbology)) {
                    //---- Business
                    if (commentGS1BusinessInfo == null) {
                        // The TextContent is created on first need and reused. Its tab is found by
                        // containment, not by name, and is created at the end of the tab list
                        // under the name later used for removal.
                        commentGS1BusinessInfo = new TextContent();
                    }
                    commentGS1BusinessInfo.IsShowHeader = false;
                    commentGS1BusinessInfo.IsScrollable = true;
                    commentGS1BusinessInfo.Dock = DockStyle.Fill;


                    mstr = Localizator.Translate("SymbolResult.Text.GS1BusinessComment", "GS1 Business Comment");
                    commentGS1BusinessInfo.Titel = mstr;
                    if (OwnerDocument != null && OwnerDocument.Comment != null)
                        commentGS1BusinessInfo.Content = OwnerDocument.Comment.GS1Business;

                    // A GS1 tab exists only while its comment has text; otherwise every tab with
                    // that name is removed.
                    if (!string.IsNullOrEmpty(commentGS1BusinessInfo.Content)) {
                        commentGS1BusinessInfo.Content = commentGS1BusinessInfo.Content.Replace("\n", "\r\n");
                        commentGS1BusinessInfo.Reload();

                        TabPage newTabPage = null;
                        foreach (TabPage tab in tabControlInfo.TabPages) {
                            if (tab.Contains(commentGS1BusinessInfo)) {
                                newTabPage = tab;
                                break;
                            }
                        }
                        if (newTabPage == null) {
                            newTabPage = new TabPage();
                            newTabPage.Name = "GS1BusinessComment";
                            newTabPage.Controls.Add(this.commentGS1BusinessInfo);
                            tabControlInfo.TabPages.Add(newTabPage);
                            this.commentGS1BusinessInfo.Dock = DockStyle.Fill;
                        }
                        newTabPage.Text = commentGS1BusinessInfo.Titel;
                    } else {
                        for (int i = (tabControlInfo.TabPages.Count - 1); i >= 0; i--) {
                            if (tabControlInfo.TabPages[i].Name.CompareTo("GS1BusinessComment") == 0) {
                                tabControlInfo.TabPages.RemoveAt(i);
                            }
                        }

                    }

                    //---- Education
                    if (commentGS1EductionInfo == null) {
                        // Same handling as the business comment, for the educational comment.
                        commentGS1EductionInfo = new TextContent();
                    }
                    commentGS1EductionInfo.IsShowHeader = false;
                    commentGS1EductionInfo.IsScrollable = true;
                    commentGS1EductionInfo.Dock = DockStyle.Fill;

                    mstr = Localizator.Translate("SymbolResult.Text.GS1EducationalComment", "GS1 Educational Comment");
                    commentGS1EductionInfo.Titel = mstr;
                    if (OwnerDocument != null && OwnerDocument.Comment != null)
                        commentGS1EductionInfo.Content = OwnerDocument.Comment.GS1Educational;

                    if (!string.IsNullOrEmpty(commentGS1EductionInfo.Content)) {
                        commentGS1EductionInfo.Content = commentGS1EductionInfo.Content.Replace("\n", "\r\n");
                        commentGS1EductionInfo.Reload();

                        TabPage newTabPage = null;
                        foreach (TabPage tab in tabControlInfo.TabPages) {
                            if (tab.Contains(commentGS1EductionInfo)) {
                                newTabPage = tab;
                                break;
                            }
                        }
                        if (newTabPage == null) {
                            newTabPage = new TabPage();
                            newTabPage.Name = "GS1EducationalComment";
                            newTabPage.Controls.Add(this.commentGS1EductionInfo);
                            tabControlInfo.TabPages.Add(newTabPage);
                            this.commentGS1EductionInfo.Dock = DockStyle.Fill;

                        }
                        newTabPage.Text = commentGS1EductionInfo.Titel;
                    } else {
                        for (int i = (tabControlInfo.TabPages.Count - 1); i >= 0; i--) {
                            if (tabControlInfo.TabPages[i].Name.CompareTo("GS1EducationalComment") == 0) {
                                tabControlInfo.TabPages.RemoveAt(i);
                            }
                        }
                    }
                } else {
                    // Non-GS1 symbologies drop both GS1 comment tabs.
                    for (int i = (tabControlInfo.TabPages.Count - 1); i >= 0; i--) {
                        if (tabControlInfo.TabPages[i].Name.CompareTo("GS1BusinessComment") == 0
                            || tabControlInfo.TabPages[i].Name.CompareTo("GS1EducationalComment") == 0) {
                            tabControlInfo.TabPages.RemoveAt(i);
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Sets the caption to the document title and adds the not-saved symbol in front when
        /// CreateFileNameString reports unsaved changes. It also refreshes _savedFileName, and any
        /// failure there keeps the plain title.
        /// </summary>
        private void ReloadTitel()
        {
            // refresh Title 
            if (OwnerDocument != null) {
                labelCaption.Text = OwnerDocument.Title;
            }

            try {
                bool notused = false;
                _savedFileName = Single2DTextView.CreateFileNameString(OwnerDocument, ref notused);
                if (notused) {
                    labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
                }
            } catch {
            }
        }

        /// <summary>
        /// Empty; Reload calls it after the comments.
        /// </summary>
        private void ReloadAdministrativeData()
        {
        }

        /// <summary>
        /// The ref argument writes straight into _isFileModified, which the status button and its
        /// click handler use. Image, colour and tooltip switch between the not-saved and the saved
        /// state. ReloadTitel runs afterwards even when this part throws.
        /// </summary>
        private void reloadSaveStatus()
        {
            // reload save status
            try {
                _savedFileName = Single2DTextView.CreateFileNameString(OwnerDocument, ref _isFileModified);
                if (_isFileModified) {
                    buttonStatus.Image = Properties.Resources.imageNotSaved;
                    buttonStatus.BackColor = Color.OrangeRed;
                    myToolTip.SetToolTip(this.buttonStatus, Localizator.Translate("SymbolResult.Text.NotSaved", "Not saved!"));
                } else {
                    buttonStatus.Image = Properties.Resources.imageSaved;
                    buttonStatus.BackColor = SystemColors.Control;
                    myToolTip.SetToolTip(this.buttonStatus, Localizator.Translate("TransWin32.ErrorMsg.FileAlreadySaved", "This Measurement has been already saved."));
                }
                buttonStatus.Refresh();
            } catch {
            }
            // refresh Title after status
            ReloadTitel();
        }

        /// <summary>
        /// Fires a view action event on the device document with the argument 1, to start the live
        /// image.
        /// </summary>
        private void buttonLiveImage_Click(object sender, EventArgs e)
        {
            OwnerDocument.DeviceDocument.FireViewActionEvent(new DeviceEventArgs(null, 1));
        }

        #endregion

        /// <summary>
        /// Unsubscribes the three document events, clears OwnerDocument, and disposes the tooltip,
        /// the capture bitmap and the designer components. New delegates with the same target and
        /// method remove the earlier subscriptions.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.OwnerDocument != null) {
                    this.OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
                    this.OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
					this.OwnerDocument = null;
                }

                if (myToolTip != null) {
                    myToolTip.Dispose();
                }
                myToolTip = null;
                // The scan result was taken from the document's mapping, so the view only drops it.
                _scanresult = null;

                if (_memoryImage != null) { _memoryImage.Dispose(); }
                _memoryImage = null;

                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grade panel. Reload sets its light, text, completeness, profile name and order number.
        /// </summary>
        private SRPGradeControl srpgradingCtrl;
        /// <summary>
        /// Not placed in any tab by the designer. It appears only inside the ADBTabpage that Reload
        /// creates.
        /// </summary>
        private TextContent articleDatabaseInfo;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Inner panel that holds all content. The constructor takes its designer MinimumSize as
        /// _scrollSize.
        /// </summary>
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Label labelCaption;
        private ResultImageControl resultImageControl;
        /// <summary>
        /// Header with the symbology and content text. Its ProperHeight drives ResizePanelView.
        /// </summary>
        private SymbologyContent symbologyContent;
        private System.Windows.Forms.Panel panelToolActions;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonSaveAs;
        private System.Windows.Forms.Button buttonSave;
        /// <summary>
        /// The designer tabs are errors, warnings and comments at indexes 0 to 2. Reload and
        /// ReloadComment add the info, ADB and GS1 tabs at run time.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlInfo;
        private System.Windows.Forms.TabPage tabPageErrors;
        private System.Windows.Forms.TabPage tabPageWarnings;
        private System.Windows.Forms.TabPage tabPageUserComment;
        private TextContent errorInfo;
        private TextContent warningInfo;
        /// <summary>
        /// Info messages control, placed at run time in a tab named infoInfo.
        /// </summary>
        private TextContent infoInfo;
        private TextContent commentInfo;
        /// <summary>
        /// Not created by InitializeComponent. ReloadComment creates both GS1 comment controls when
        /// first needed.
        /// </summary>
        private TextContent commentGS1EductionInfo;
        private TextContent commentGS1BusinessInfo;
        private System.Windows.Forms.Panel panelLiveImage;
        private System.Windows.Forms.Button buttonLiveImage;
        private System.Windows.Forms.Button buttonStatus;
        /// <summary>
        /// Read-only GUID display. Reload makes it visible for results without a parent node.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxGlobalID;

        /// <summary>
        /// Designer layout: panel1 is anchored on all sides and scrolls, and panelView's 871 by 527
        /// minimum size becomes the scroll threshold. The Load and SizeChanged events are wired
        /// here to the view's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelView = new System.Windows.Forms.Panel();
            this.symbologyContent = new SymbologyContent();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.panelLiveImage = new System.Windows.Forms.Panel();
            this.buttonLiveImage = new System.Windows.Forms.Button();
            this.panelToolActions = new System.Windows.Forms.Panel();
            this.textBoxGlobalID = new System.Windows.Forms.TextBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.resultImageControl = new ResultImageControl();
            this.srpgradingCtrl = new SRPGradeControl();
            this.tabControlInfo = new System.Windows.Forms.TabControl();
            this.tabPageErrors = new System.Windows.Forms.TabPage();
            this.errorInfo = new TextContent();
            this.tabPageWarnings = new System.Windows.Forms.TabPage();
            this.warningInfo = new TextContent();
            this.tabPageUserComment = new System.Windows.Forms.TabPage();
            this.commentInfo = new TextContent();
            this.articleDatabaseInfo = new TextContent();
            this.infoInfo = new TextContent();
            this.labelCaption = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelView.SuspendLayout();
            this.panelLiveImage.SuspendLayout();
            this.panelToolActions.SuspendLayout();
            this.tabControlInfo.SuspendLayout();
            this.tabPageErrors.SuspendLayout();
            this.tabPageWarnings.SuspendLayout();
            this.tabPageUserComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.panelView);
            this.panel1.Location = new System.Drawing.Point(3, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(874, 606);
            this.panel1.TabIndex = 15;
            // 
            // panelView
            // 
            this.panelView.AutoScroll = true;
            this.panelView.BackColor = System.Drawing.SystemColors.Control;
            this.panelView.Controls.Add(this.symbologyContent);
            this.panelView.Controls.Add(this.panelLiveImage);
            this.panelView.Controls.Add(this.panelToolActions);
            this.panelView.Controls.Add(this.resultImageControl);
            this.panelView.Controls.Add(this.srpgradingCtrl);
            this.panelView.Controls.Add(this.tabControlInfo);
            this.panelView.Location = new System.Drawing.Point(0, 0);
            this.panelView.MinimumSize = new System.Drawing.Size(871, 527);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(871, 603);
            this.panelView.TabIndex = 16;
            // 
            // symbologyContent
            // 
            this.symbologyContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.symbologyContent.BackColor = System.Drawing.Color.Transparent;
            this.symbologyContent.Content = "##";
            this.symbologyContent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.symbologyContent.IsIndividual = false;
            this.symbologyContent.Location = new System.Drawing.Point(0, 3);
            this.symbologyContent.Margin = new System.Windows.Forms.Padding(4);
            this.symbologyContent.Name = "symbologyContent";
            this.symbologyContent.ScanNumber = "1 / 1";
            this.symbologyContent.Size = new System.Drawing.Size(871, 28);
            this.symbologyContent.Symbology = "##";
            this.symbologyContent.TabIndex = 25;
            // 
            // buttonStatus
            // 
            this.buttonStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStatus.Location = new System.Drawing.Point(3, 16);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(100, 100);
            this.buttonStatus.TabIndex = 34;
            this.buttonStatus.UseVisualStyleBackColor = true;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // panelLiveImage
            // 
            this.panelLiveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLiveImage.BackColor = System.Drawing.Color.White;
            this.panelLiveImage.Controls.Add(this.buttonLiveImage);
            this.panelLiveImage.Controls.Add(this.buttonStatus);
            this.panelLiveImage.Location = new System.Drawing.Point(573, 32);
            this.panelLiveImage.Name = "panelLiveImage";
            this.panelLiveImage.Size = new System.Drawing.Size(294, 153);
            this.panelLiveImage.TabIndex = 29;
            // 
            // buttonLiveImage
            // 
            this.buttonLiveImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLiveImage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLiveImage.Image = Properties.Resources.StartLiveScan1;
            this.buttonLiveImage.Location = new System.Drawing.Point(154, 16);
            this.buttonLiveImage.Name = "buttonLiveImage";
            this.buttonLiveImage.Size = new System.Drawing.Size(120, 120);
            this.buttonLiveImage.TabIndex = 29;
            this.buttonLiveImage.UseVisualStyleBackColor = true;
            this.buttonLiveImage.Click += new System.EventHandler(this.buttonLiveImage_Click);
            // 
            // panelToolActions
            // 
            this.panelToolActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToolActions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelToolActions.BackColor = System.Drawing.Color.Beige;
            this.panelToolActions.Controls.Add(this.textBoxGlobalID);
            this.panelToolActions.Controls.Add(this.buttonPrint);
            this.panelToolActions.Controls.Add(this.buttonSaveAs);
            this.panelToolActions.Controls.Add(this.buttonSave);
            this.panelToolActions.ForeColor = System.Drawing.Color.Black;
            this.panelToolActions.Location = new System.Drawing.Point(545, 367);
            this.panelToolActions.Name = "panelToolActions";
            this.panelToolActions.Size = new System.Drawing.Size(319, 234);
            this.panelToolActions.TabIndex = 26;
            // 
            // textBoxGlobalID
            // 
            this.textBoxGlobalID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGlobalID.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxGlobalID.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGlobalID.Location = new System.Drawing.Point(10, 180);
            this.textBoxGlobalID.Name = "textBoxGlobalID";
            this.textBoxGlobalID.ReadOnly = true;
            this.textBoxGlobalID.Size = new System.Drawing.Size(300, 22);
            this.textBoxGlobalID.TabIndex = 4;
            this.textBoxGlobalID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPrint.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrint.Location = new System.Drawing.Point(20, 125);
            this.buttonPrint.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(283, 40);
            this.buttonPrint.TabIndex = 3;
            this.buttonPrint.Text = "Print...";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSaveAs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveAs.Location = new System.Drawing.Point(20, 70);
            this.buttonSaveAs.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(283, 40);
            this.buttonSaveAs.TabIndex = 2;
            this.buttonSaveAs.Text = "Save as...";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(20, 15);
            this.buttonSave.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(283, 40);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // resultImageControl
            // 
            this.resultImageControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultImageControl.BackColor = System.Drawing.SystemColors.Control;
            this.resultImageControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultImageControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.resultImageControl.Location = new System.Drawing.Point(0, 367);
            this.resultImageControl.MinimumSize = new System.Drawing.Size(150, 100);
            this.resultImageControl.Name = "resultImageControl";
            this.resultImageControl.Size = new System.Drawing.Size(545, 237);
            this.resultImageControl.TabIndex = 21;
            // 
            // srpgradingCtrl
            // 
            this.srpgradingCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srpgradingCtrl.BackColor = System.Drawing.Color.Ivory;
            this.srpgradingCtrl.Content = "";
            this.srpgradingCtrl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.srpgradingCtrl.Light = ResultLights.Good;
            this.srpgradingCtrl.Location = new System.Drawing.Point(0, 32);
            this.srpgradingCtrl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.srpgradingCtrl.Name = "srpgradingCtrl";
            this.srpgradingCtrl.OrderNumber = "";
            this.srpgradingCtrl.ProfileName = "";
            this.srpgradingCtrl.Size = new System.Drawing.Size(573, 153);
            this.srpgradingCtrl.TabIndex = 22;
            // 
            // tabControlInfo
            // 
            this.tabControlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlInfo.Controls.Add(this.tabPageErrors);
            this.tabControlInfo.Controls.Add(this.tabPageWarnings);
            this.tabControlInfo.Controls.Add(this.tabPageUserComment);
            this.tabControlInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlInfo.Location = new System.Drawing.Point(0, 185);
            this.tabControlInfo.Name = "tabControlInfo";
            this.tabControlInfo.SelectedIndex = 0;
            this.tabControlInfo.Size = new System.Drawing.Size(871, 180);
            this.tabControlInfo.TabIndex = 27;
            // 
            // tabPageErrors
            // 
            this.tabPageErrors.Controls.Add(this.errorInfo);
            this.tabPageErrors.Location = new System.Drawing.Point(4, 25);
            this.tabPageErrors.Name = "tabPageErrors";
            this.tabPageErrors.Size = new System.Drawing.Size(863, 151);
            this.tabPageErrors.TabIndex = 0;
            this.tabPageErrors.Text = "Errors";
            this.tabPageErrors.UseVisualStyleBackColor = true;
            // 
            // errorInfo
            // 
            this.errorInfo.BackColor = System.Drawing.Color.Ivory;
            this.errorInfo.Content = "";
            this.errorInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.errorInfo.IsError = false;
            this.errorInfo.IsWarning = false;
            this.errorInfo.Location = new System.Drawing.Point(0, 0);
            this.errorInfo.Name = "errorInfo";
            this.errorInfo.Size = new System.Drawing.Size(200, 50);
            this.errorInfo.TabIndex = 0;
            this.errorInfo.Titel = "Errors";
            // 
            // tabPageWarnings
            // 
            this.tabPageWarnings.Controls.Add(this.warningInfo);
            this.tabPageWarnings.Location = new System.Drawing.Point(4, 25);
            this.tabPageWarnings.Name = "tabPageWarnings";
            this.tabPageWarnings.Size = new System.Drawing.Size(863, 151);
            this.tabPageWarnings.TabIndex = 1;
            this.tabPageWarnings.Text = "Warnings";
            this.tabPageWarnings.UseVisualStyleBackColor = true;
            // 
            // warningInfo
            // 
            this.warningInfo.BackColor = System.Drawing.Color.Ivory;
            this.warningInfo.Content = "";
            this.warningInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.warningInfo.IsError = false;
            this.warningInfo.IsWarning = false;
            this.warningInfo.Location = new System.Drawing.Point(0, 0);
            this.warningInfo.Name = "warningInfo";
            this.warningInfo.Size = new System.Drawing.Size(156, 54);
            this.warningInfo.TabIndex = 0;
            this.warningInfo.Titel = "Warnings";
            // 
            // tabPageUserComment
            // 
            this.tabPageUserComment.Controls.Add(this.commentInfo);
            this.tabPageUserComment.Location = new System.Drawing.Point(4, 25);
            this.tabPageUserComment.Name = "tabPageUserComment";
            this.tabPageUserComment.Size = new System.Drawing.Size(863, 151);
            this.tabPageUserComment.TabIndex = 2;
            this.tabPageUserComment.Text = "Comments";
            this.tabPageUserComment.UseVisualStyleBackColor = true;
            // 
            // commentInfo
            // 
            this.commentInfo.BackColor = System.Drawing.Color.Ivory;
            this.commentInfo.Content = "";
            this.commentInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.commentInfo.IsError = false;
            this.commentInfo.IsWarning = false;
            this.commentInfo.Location = new System.Drawing.Point(0, 0);
            this.commentInfo.Name = "commentInfo";
            this.commentInfo.Size = new System.Drawing.Size(200, 50);
            this.commentInfo.TabIndex = 0;
            this.commentInfo.Titel = "Comments";
            // 
            // articleDatabaseInfo
            // 
            this.articleDatabaseInfo.BackColor = System.Drawing.Color.Ivory;
            this.articleDatabaseInfo.Content = "";
            this.articleDatabaseInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.articleDatabaseInfo.IsError = false;
            this.articleDatabaseInfo.IsWarning = false;
            this.articleDatabaseInfo.Location = new System.Drawing.Point(0, 0);
            this.articleDatabaseInfo.Name = "articleDatabaseInfo";
            this.articleDatabaseInfo.Size = new System.Drawing.Size(156, 93);
            this.articleDatabaseInfo.TabIndex = 0;
            this.articleDatabaseInfo.Titel = null;
            // 
            // infoInfo
            // 
            this.infoInfo.BackColor = System.Drawing.Color.Ivory;
            this.infoInfo.Content = "";
            this.infoInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.infoInfo.IsError = false;
            this.infoInfo.IsWarning = false;
            this.infoInfo.Location = new System.Drawing.Point(0, 0);
            this.infoInfo.Name = "infoInfo";
            this.infoInfo.Size = new System.Drawing.Size(156, 54);
            this.infoInfo.TabIndex = 20;
            this.infoInfo.Titel = "Informative Messages";
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(6, 3);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(871, 24);
            this.labelCaption.TabIndex = 19;
            this.labelCaption.Text = "##";
            // 
            // Single2DSimplieView
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.panel1);
            this.Name = "Single2DSimplieView";
            this.Size = new System.Drawing.Size(880, 640);
            this.Load += new System.EventHandler(this.Single2DSimplieView_Load);
            this.SizeChanged += new System.EventHandler(this.Single2DSimplieView_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.panelLiveImage.ResumeLayout(false);
            this.panelToolActions.ResumeLayout(false);
            this.panelToolActions.PerformLayout();
            this.tabControlInfo.ResumeLayout(false);
            this.tabPageErrors.ResumeLayout(false);
            this.tabPageWarnings.ResumeLayout(false);
            this.tabPageUserComment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
