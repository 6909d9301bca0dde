/*
 * Presents one 1D scan result as a report page and runs its save, save-as, print and live-image
 * actions. Load attaches handlers to the owner document's comment, configuration, title and
 * result-data events. Configuration and result-data changes rerun Reload, while comment and title
 * changes run the narrower ReloadComment, reloadSaveStatus and ReloadTitel refreshes. Reload takes
 * the ScanResult from the document mapping and fills the header, the grade strip and the message
 * tabs, renders the reflectance profile through the shared static graph, builds the grade table
 * text and the scanned image, and then chooses which lower area is visible. PrintCaptureScreen
 * copies panelView into a bitmap, which the PrintPage handler scales onto one landscape page
 * between header and comment texts.
 */
namespace Verifier.Controls
{
    using Ixberel.Drawing;
    using Ixberel.IO.Configuration;
    using Ixberel.IO.Localization;
    using Ixberel.VrfDataServerClient;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Verifier.Device;
    using Verifier.SymbolResult;

    /// <summary>
    /// Report view for one 1D scan result. It fills the grade strip, the error, warning, info,
    /// comment and database tabs, and one lower area: the reflectance profile, the grade table or
    /// the scanned image. Reload rebuilds everything from the owner document's ScanResultMapping.
    /// </summary>
    internal class Single1DSimplieView : ViewBase, IView
    {
        /// <summary>
        /// Snapshot of panelView made by PrintCaptureScreen and read by
        /// printDocumentCaptureScreen_PrintPage while the page prints. It keeps the latest capture
        /// until Dispose releases it.
        /// </summary>
        private Bitmap _memoryImage;
        /// <summary>
        /// Compared in the PrintPage handler. PrintToPreview shifts the origin by the
        /// printable-area offset minus the margins. Any other value shifts it back by the margins
        /// alone.
        /// </summary>
        private System.Drawing.Printing.PrintAction _printAction;
        /// <summary>
        /// The result this view shows. Reload reassigns it from the owner document's
        /// ScanResultMapping on every run, so a value set through the ScanResult property lasts
        /// only until the next Reload.
        /// </summary>
        private Verifier.SymbolResult.ScanResult _scanresult;
        private Size _scrollSize;
        /// <summary>
        /// Static, so every instance shares one graph object. Reload creates it when needed and
        /// disposes it and sets it to null once the image is rendered, so it lives only for the
        /// length of one Reload.
        /// </summary>
        private static ReflectanceGraphics _reflectanceGraph;
        private bool _firstResized;
        private int _originalPictureBoxHeight;
        /// <summary>
        /// Table width in pixels. It starts at panelTable's designer width and is passed to the
        /// table builders as their width argument. CreateTableGrafics raises it to the widest row
        /// plus 30 px. Nothing lowers it, so a wide table from one Reload keeps panelTable wide for
        /// the next one.
        /// </summary>
        private int _maxWidth;
        /// <summary>
        /// Set by Reload from MeasureType == Single. When the image is hidden, buttonShowInfo_Click
        /// reads it to bring back the profile box for single measures and the table frame for every
        /// other type.
        /// </summary>
        private bool _isSingleMeasure;
        /// <summary>
        /// Filled through the ref argument of CreateFileNameString in reloadSaveStatus. It decides
        /// whether the status button saves or only reports the saved name, and whether the button
        /// shows the not-saved image and colour.
        /// </summary>
        private bool _isFileModified;
        /// <summary>
        /// Name returned by CreateFileNameString, refreshed by both reloadSaveStatus and
        /// ReloadTitel. The Save and status buttons pass it through getDisplayPathName and add it
        /// to the already-saved message when it is not empty.
        /// </summary>
        private string _savedFileName;
        /// <summary>
        /// Grade strip under the header. Reload sets its light, the light text with the grade, the
        /// completeness flag, the profile name and the order number.
        /// </summary>
        private Verifier.Controls.SRPGradeControl srpgradingCtrl;
        /// <summary>
        /// Created in InitializeComponent but not placed on any tab page there. Reload wraps it in
        /// a page named ADBTabpage once CreateADBInfo returns text for the current result.
        /// </summary>
        private TextContent articleDatabaseInfo;
        /// <summary>
        /// Tab- and newline-separated table text built by Create1DMultiGradeTable or
        /// CreateStackedGradeTable. CreateTableGrafics parses it both to measure the table and to
        /// paint it.
        /// </summary>
        private string _tableString = "";
        /// <summary>
        /// Base font of the grade table. DrawOneLineStringItem scales cell fonts from its 12 pt
        /// size, CreateTableGrafics starts the line step at its height, and the table builders
        /// receive it to measure the bold total label.
        /// </summary>
        private Font _printFont = new Font("Arial", 12f);
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and disposed on its own
        /// in Dispose. It carries the tooltips of the status button and the live image button.
        /// </summary>
        private ToolTip myToolTip;
        private IContainer components;
        /// <summary>
        /// Scrolling host for panelView. Single1DSimplieView_SizeChanged either docks panelView
        /// inside it or fixes panelView's size so that this panel scrolls.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Container of every report control below the caption. It is also the area
        /// PrintCaptureScreen draws into its bitmap.
        /// </summary>
        private Panel panelView;
        private Label labelCaption;
        private Verifier.Controls.SymbologyContent symbologyContent;
        private Panel panelToolActions;
        private TabControl tabControlInfo;
        private TabPage tabPageErrors;
        private TabPage tabPageWarnings;
        private TabPage tabPageUserComment;
        private Verifier.Controls.TextContent errorInfo;
        private Verifier.Controls.TextContent warningInfo;
        /// <summary>
        /// Like articleDatabaseInfo, it has no page in InitializeComponent. Reload inserts a page
        /// named infoInfo for it only while info messages exist, and removes that page by name
        /// otherwise.
        /// </summary>
        private Verifier.Controls.TextContent infoInfo;
        private Verifier.Controls.TextContent commentInfo;
        /// <summary>
        /// Both GS1 comment controls start as null. ReloadComment creates them the first time a GS1
        /// symbology is shown, and later calls reuse the same instances.
        /// </summary>
        private Verifier.Controls.TextContent commentGS1EductionInfo;
        private Verifier.Controls.TextContent commentGS1BusinessInfo;
        /// <summary>
        /// Shows the rendered reflectance profile, stretched to the box. Only single measures use
        /// it. It shares its rectangle with resultImageControl and panelFrame, and ResizePanelView
        /// moves all three together.
        /// </summary>
        private PictureBox pictureBoxReflectance;
        /// <summary>
        /// Scrolling frame around panelTable. Non-single measures show it where single measures
        /// show the profile box. Its width is the base for the percent cell widths in
        /// DrawOneLineStringItem.
        /// </summary>
        private UserControl panelFrame;
        /// <summary>
        /// Drawing surface of the grade table. Reload sets its size from the measuring pass of
        /// CreateTableGrafics, and its Paint handler draws the same text again with real graphics.
        /// </summary>
        private UserControl panelTable;
        private Panel panelLiveImage;
        private Button buttonLiveImage;
        /// <summary>
        /// Shows the scanned image with its scan lines. Reload gives it the image, scale, gray
        /// values, negative flag, module size and the start and stop points.
        /// </summary>
        private Verifier.Controls.Result1DImageControl resultImageControl;
        private Button buttonShowInfo;
        private Button buttonPrint;
        private Button buttonSaveAs;
        private Button buttonSave;
        private TextBox textBoxGlobalID;
        /// <summary>
        /// Save-state indicator that also acts as a shortcut. reloadSaveStatus sets its image,
        /// colour and tooltip, and a click either saves or reports the saved name.
        /// </summary>
        private Button buttonStatus;

        static Single1DSimplieView()
        {
        }

        /// <summary>
        /// Builds the controls and records the sizes the layout code relies on. No document is
        /// attached yet, so content appears only when Load calls Reload.
        /// </summary>
        public Single1DSimplieView()
        {
            this.InitializeComponent();
            // Take the designer minimum size before it is cleared below.
            // Single1DSimplieView_SizeChanged uses it as the size at which panel1 must start
            // scrolling.
            this._scrollSize = new Size(this.panelView.MinimumSize.Width, this.panelView.MinimumSize.Height);
            this._firstResized = true;
            // Taken from the designer height. ResizePanelView overwrites it whenever the symbology
            // header grows.
            this._originalPictureBoxHeight = this.pictureBoxReflectance.Height;
            // Starting table width. CreateTableGrafics only ever widens it, and the width is
            // reused as the title offset and as the table panel width.
            this._maxWidth = this.panelTable.Width;
            // Cleared so the panel can shrink when docked. The real threshold is now kept in
            // _scrollSize.
            this.panelView.MinimumSize = new Size(0, 0);
            this.myToolTip = new ToolTip();
        }

        /// <summary>
        /// The button is visible only when Reload finds a 2D device type in the serial number of
        /// the result.
        /// </summary>
        private void buttonLiveImage_Click(object sender, EventArgs e)
        {
            // Event code 1 with no sender device is what this view sends to ask the device side
            // for a live image.
            this.OwnerDocument.DeviceDocument.FireViewActionEvent(new DeviceEventArgs(null, 1));
        }

        /// <summary>
        /// The printing itself is handed to the owner document through IDocumentPrint. With an
        /// owner that lacks that interface, the button does nothing.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (this.OwnerDocument is IDocumentPrint)
            {
                // In strict mode an unsaved or modified measurement must not be printed. Outside
                // strict mode printing goes ahead in any state.
                if (VrfDataServerDllClient.IsStrictMode)
                {
                    try
                    {
                        // The save check uses the backing ScanDocument: the owner itself, or for
                        // an IndividualScanDocument the document returned by GetScanDocument.
                        ScanDocument owner = null;
                        if (this.OwnerDocument is ScanDocument)
                        {
                            owner = this.OwnerDocument as ScanDocument;
                        }
                        else if (this.OwnerDocument is IndividualScanDocument)
                        {
                            owner = (this.OwnerDocument as IndividualScanDocument).GetScanDocument();
                        }
                        // If owner is still null because the document is neither document type,
                        // this throws. The empty catch below then swallows it, and printing goes
                        // ahead without the check.
                        bool isSaved = owner.SavedInFile && (owner.Modified == false);
                        // A document counts as saved only when it has a file and no pending
                        // changes. So a document that was saved once and then edited is blocked as
                        // well.
                        if (!isSaved)
                        {
                            string key = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotPrintWithoutSave", "Measurement can not be printed before it has been saved!\nPlease save the report first.", "");
                            this.OwnerDocument.DocumentManager.ShowErrorMessage(null, key, MessageTypes.Error, false);
                            // Return before Print, so a blocked print leaves nothing sent to the
                            // printer.
                            return;
                        }
                    }
                    catch
                    {
                    }
                }
                (this.OwnerDocument as IDocumentPrint).Print();
            }
        }

        /// <summary>
        /// Saves the backing ScanDocument. An IndividualScanDocument saves through its parent scan
        /// document. It writes to the existing file only when the document is modified, shows an
        /// info message when nothing changed, and picks a file name automatically when the document
        /// was never saved.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Resolves the same backing document as the print check. Any other owner type leaves
            // it null, and the click then does nothing, not even the reactivation below.
            ScanDocument document = null;
            if (this.OwnerDocument is ScanDocument)
            {
                document = this.OwnerDocument as ScanDocument;
            }
            else if (this.OwnerDocument is IndividualScanDocument)
            {
                document = (this.OwnerDocument as IndividualScanDocument).GetScanDocument();
            }
            if (document != null)
            {
                bool saved = false;
                // A document that has a file but no changes is not written again. The user sees
                // the existing file name instead.
                if (document.SavedInFile)
                {
                    if (document.Modified)
                    {
                        saved = document.Save(false);
                    }
                    else
                    {
                        string errMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FileAlreadySaved", "This Measurement has been already saved.", "");
                        if (!string.IsNullOrEmpty(this._savedFileName))
                        {
                            string displayPathName = VrfDataServerDllClient.getDisplayPathName(this._savedFileName);
                            // The file name line is added only when reloadSaveStatus or
                            // ReloadTitel has recorded a name. getDisplayPathName gives the form
                            // shown to the user.
                            errMsg = errMsg + "\n" + Localizator.Translate("SymbolResult.Text.FileName", "File name") + ": " + displayPathName;
                        }
                        try
                        {
                            // Shown with the Info message type. Any failure while showing it is
                            // swallowed, so the reactivation below still runs.
                            this.OwnerDocument.DocumentManager.ShowErrorMessage(null, errMsg, MessageTypes.Info, true);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (saved == false)
                {
                    saved = document.SaveAutoFilename();
                }
                // Reactivating the document lets the document manager refresh after a save or an
                // unchanged save.
                this.OwnerDocument.DocumentManager.Activate(this.OwnerDocument, true);
            }
        }

        /// <summary>
        /// Save-as dialog. Strict mode uses the application's own dialog, rooted in the data server
        /// directories. Otherwise the standard SaveFileDialog is used, starting in a directory
        /// checked for access.
        /// </summary>
        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            ScanDocument document = null;
            if (this.OwnerDocument is ScanDocument)
            {
                document = this.OwnerDocument as ScanDocument;
            }
            else if (this.OwnerDocument is IndividualScanDocument)
            {
                document = (this.OwnerDocument as IndividualScanDocument).GetScanDocument();
            }
            if (document != null)
            {
                // The filter is built as Windows 'description|pattern' pairs joined by '|'. Each
                // entry starts as an English default, goes through Localizator.Translate by
                // reference and then through createWinFilterString with its pattern. The order is
                // tws, csv, txt, and strict mode leaves out csv.
                StringBuilder filterBuilder = new StringBuilder();
                string filterelement = "";
                filterelement = "Symbolresult (*.tws)|*.tws";
                Localizator.Translate("DocumentManager.FileIO.Filter.tws", ref filterelement);
                filterelement = BasicFunctions.createWinFilterString(filterelement, "*.tws");
                // The separator is added only when the builder already has text. That keeps the
                // filter string valid whichever entries are left out.
                filterBuilder.AppendFormat("{0}{1}", (filterBuilder.Length > 0) ? "|" : "", filterelement);
                // CSV export is offered only outside strict mode. TXT is always offered.
                if (VrfDataServerDllClient.IsStrictMode == false)
                {
                    filterelement = "CSV-Export (*.csv)|*.csv";
                    Localizator.Translate("DocumentManager.FileIO.Filter.csv", ref filterelement);
                    filterelement = BasicFunctions.createWinFilterString(filterelement, "*.csv");
                    filterBuilder.AppendFormat("{0}{1}", (filterBuilder.Length > 0) ? "|" : "", filterelement);
                }
                filterelement = "TXT-Export (*.txt)|*.txt";
                Localizator.Translate("DocumentManager.FileIO.Filter.txt", ref filterelement);
                filterelement = BasicFunctions.createWinFilterString(filterelement, "*.txt");
                filterBuilder.AppendFormat("{0}{1}", (filterBuilder.Length > 0) ? "|" : "", filterelement);
                // Empty defaults. A document with neither a file nor a title gets no proposed name
                // and a dialog that opens in the user path.
                string path = "";
                string initialDirectory = "";
                string fileName = "";
                // Reading the user document path can throw. In that case the scan document data
                // path is used.
                try
                {
                    path = Configuration.User.UserDocPath;
                }
                catch
                {
                    path = ScanDocument.DataPath;
                }
                initialDirectory = path;
                // Start directory priority: the folder of the existing file, then the group folder
                // for a titled but unsaved document, then the user path.
                if (document.SavedInFile && (document.FileName.Length > 0))
                {
                    // The full existing path fills the name box, so Save as proposes the current
                    // file in its own folder.
                    fileName = document.FileName;
                    string directoryName = Path.GetDirectoryName(document.FileName);
                    initialDirectory = directoryName;
                }
                else if (document.Title.Length > 0)
                {
                    if (document.Group != null)
                    {
                        initialDirectory = document.Group.GroupPath;
                    }
                    // A titled document without a group still proposes its title, but the dialog
                    // starts in the user path.
                    fileName = document.Title;
                }
                // Strict mode returns after its own dialog and never falls through to the standard
                // dialog or the access check below.
                if (VrfDataServerDllClient.IsStrictMode)
                {
                    // HasRightsToDeleteFile comes from
                    // ScanDocument.HasRightsToDeleteAndOverWriteFile for the current document
                    // manager. The filter, the start folder and the proposed name are the ones
                    // built above.
                    FileDialogSelf ownDialog = new FileDialogSelf(2) {
                        RootDir = VrfDataServerDllClient.DataRootDirectory,
                        DefaultDir = VrfDataServerDllClient.DataDefaultDirectory,
                        InitialDirectoryForFileSaving = initialDirectory,
                        HasRightsToDeleteFile = ScanDocument.HasRightsToDeleteAndOverWriteFile(this.OwnerDocument.DocumentManager),
                        FileFilter = filterBuilder.ToString(),
                        FileNameForFileSaving = fileName
                    };
                    DialogResult ownDialogResult = ownDialog.ShowDialog();
                    if (ownDialogResult == DialogResult.OK)
                    {
                        // Remember the chosen folder, so the next dialog starts there.
                        Configuration.User.UserDocPath = ownDialog.CurrentDir;
                        // The wait cursor covers only the SaveAs call. The cursor is set back
                        // right after the call returns.
                        Cursor.Current = Cursors.WaitCursor;
                        document.SaveAs(ownDialog.FileNameForFileSaving);
                        Cursor.Current = Cursors.Default;
                    }
                    return;
                }
                string errorMessage = "";
                // If the start directory is not accessible, warn the user and fall back to the
                // desktop instead of opening the dialog in a folder that cannot be used.
                if (!BasicFunctions.CheckDataPathAccess(true, false, initialDirectory, ref errorMessage))
                {
                    FlexibleMessagingBox.Show(errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    initialDirectory = ConfigUser.UserDesktopFolder;
                }
                // CheckPathExists rejects a folder that does not exist, and CheckFileExists false
                // allows a new file name. With OverwritePrompt false this dialog asks no question
                // when an existing file is chosen.
                SaveFileDialog dialog = new SaveFileDialog {
                    InitialDirectory = initialDirectory,
                    FileName = fileName,
                    Filter = filterBuilder.ToString(),
                    FilterIndex = 0,
                    DefaultExt = "tws",
                    CheckFileExists = false,
                    CheckPathExists = true,
                    OverwritePrompt = false,
                    RestoreDirectory = false
                };
                DialogResult dialogResult = dialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // The folder of the chosen file becomes the user document path. The next call
                    // reads it as the start directory when the document has no file or group of
                    // its own.
                    Configuration.User.UserDocPath = Path.GetDirectoryName(dialog.FileName);
                    Cursor.Current = Cursors.WaitCursor;
                    document.SaveAs(dialog.FileName);
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Toggles between the scanned image and the lower view for the measure type: the profile
        /// for single measures, the table otherwise. The button text always names the view that is
        /// not shown.
        /// </summary>
        private void buttonShowInfo_Click(object sender, EventArgs e)
        {
            // The visibility of resultImageControl is the toggle state. The profile box and the
            // table frame together make up the other side, and _isSingleMeasure picks which of
            // them comes back.
            if (this.resultImageControl.Visible)
            {
                this.resultImageControl.Visible = false;
                if (this._isSingleMeasure)
                {
                    this.pictureBoxReflectance.Visible = true;
                }
                else
                {
                    this.panelFrame.Visible = true;
                }
                // Multi-scan results also open their node in the document explorer when leaving
                // the image, so the child scans can be seen next to the table.
                if (this._scanresult.MeasureType != MeasureTypes.Single)
                {
                    base.OwnerDocument.DocumentManager.ExpandTreeNodeInDocumentExplorer(base.OwnerDocument, true);
                }
            }
            else
            {
                // Both info areas are hidden, whichever one was showing, so only the image
                // remains.
                this.pictureBoxReflectance.Visible = false;
                this.panelFrame.Visible = false;
                this.resultImageControl.Visible = true;
            }
            // The label follows the state after the toggle: Show SRP Profile or Show Table while
            // the image is up, and Show Symbol while an info area is up.
            if (this.resultImageControl.Visible)
            {
                if (this._scanresult.MeasureType == MeasureTypes.Single)
                {
                    this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowSRP", "Show SRP Profile");
                }
                else
                {
                    this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowTable", "Show Table");
                }
            }
            else
            {
                this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowSymbol", "Show Symbol");
            }
        }

        /// <summary>
        /// The status button saves when _isFileModified says there are unsaved changes, and
        /// otherwise reports the saved file name. _isFileModified is refreshed by reloadSaveStatus.
        /// </summary>
        private void buttonStatus_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            // The flag is the one stored by the last reloadSaveStatus call, not a fresh read of
            // the document.
            if (this._isFileModified)
            {
                ScanDocument outerDoc = null;
                if (this.OwnerDocument is ScanDocument)
                {
                    outerDoc = this.OwnerDocument as ScanDocument;
                }
                else if (this.OwnerDocument is IndividualScanDocument)
                {
                    outerDoc = (this.OwnerDocument as IndividualScanDocument).GetScanDocument();
                }
                if (outerDoc != null)
                {
                    if (outerDoc.SavedInFile)
                    {
                        // Uses the same two save paths as the Save button, but shows no
                        // already-saved message and does not reactivate the document. This handler
                        // does not refresh the button's own look.
                        outerDoc.Save(false);
                    }
                    else
                    {
                        outerDoc.SaveAutoFilename();
                    }
                }
            }
            else
            {
                // The message is the translated already-saved text plus a newline, followed by a
                // file name line when a name is known.
                errMsg = errMsg + Localizator.Translate("TransWin32.ErrorMsg.FileAlreadySaved", "This Measurement has been already saved.") + "\n";
                if (!string.IsNullOrEmpty(this._savedFileName))
                {
                    string displayPathName = VrfDataServerDllClient.getDisplayPathName(this._savedFileName);
                    errMsg = errMsg + Localizator.Translate("SymbolResult.Text.FileName", "File name") + ": " + displayPathName;
                }
                try
                {
                    // This branch runs only when _isFileModified is false, so the message type is
                    // always Information.
                    this.OwnerDocument.DocumentManager.ShowErrorMessage(null, errMsg, this._isFileModified ? MessageTypes.Error : MessageTypes.Info, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lays out _tableString line by line from a 30 px margin, with each tab-separated cell
        /// drawn by DrawOneLineStringItem. With gs null nothing is drawn, but _maxWidth is still
        /// widened and the height is returned, which is how Reload sizes panelTable before any
        /// paint. The return value is the y just past the last line.
        /// </summary>
        private int CreateTableGrafics(Graphics gs)
        {
            int tableBottom;
            int num = 0;
            int initialX = 30;
            int marginY = 30;
            int y = marginY;
            int x = initialX;
            StringReader reader = new StringReader(this._tableString);
            // This starting value matters only for an empty table string. With no lines, y stays
            // at the 30 px margin and the method returns 30, so Reload sizes panelTable to 40 px
            // high.
            int usingfontHeight = this._printFont.Height;
            if (this._scanresult != null)
            {
                // A Single result gets no heading. Statistic and multi results share one heading
                // text, and stacked results have their own. Both are 14 pt bold.
                if ((this._scanresult.MeasureType == MeasureTypes.StaticModule) || (this._scanresult.MeasureType == MeasureTypes.Multiaverage))
                {
                    string multiHeading = "Table of multiple measure";
                    multiHeading = Localizator.Translate("SymbolResult.Text.MultiMeasureTable", multiHeading);
                    if (gs != null)
                    {
                        // The heading sits at y 0, above the 30 px top margin, and starts at one
                        // third of the current table width.
                        gs.DrawString(multiHeading, new Font(this._printFont.FontFamily, 14f, FontStyle.Bold), Brushes.Black, (float) (this._maxWidth / 3), 0f);
                    }
                }
                else if (this._scanresult.MeasureType == MeasureTypes.Stacked15416)
                {
                    string stackedHeading = "Table of stacked rows";
                    stackedHeading = Localizator.Translate("SymbolResult.Text.StackedRowTable", stackedHeading);
                    if (gs != null)
                    {
                        gs.DrawString(stackedHeading, new Font(this._printFont.FontFamily, 14f, FontStyle.Bold), Brushes.Black, (float) (this._maxWidth / 3), 0f);
                    }
                }
            }
            // Only X and Y are used from this rectangle. DrawOneLineStringItem receives it by
            // value and sets its own Y, Height and Width on each cell.
            Rectangle r = new Rectangle(x, y, this.panelFrame.Width, this._printFont.Height);
            try
            {
                string textToPrint;
                do
                {
                    // ReadLine returns one line per call and null after the last one, which ends
                    // the loop. A final line without a newline is still read.
                    textToPrint = reader.ReadLine();
                    if (textToPrint != null)
                    {
                        // Each cell is one SetFormatString result. DrawOneLineStringItem decodes
                        // its text and layout, draws it when graphics are given, and moves x on by
                        // the cell width.
                        string[] cells = textToPrint.Split(new char[] { '\t' });
                        for (int i = 0; i < cells.Length; i++)
                        {
                            // 300 is the cell width used when the format string gives no width or
                            // a width of 0 or less.
                            this.DrawOneLineStringItem(gs, r, ref x, y, cells[i], 300, ref usingfontHeight);
                        }
                        // Keep a 30 px right margin. A row of three 300 px cells from x = 30 ends
                        // at 930, so _maxWidth becomes 960.
                        if ((x + 30) > this._maxWidth)
                        {
                            this._maxWidth = x + 30;
                        }
                        // Each row starts again at the 30 px left margin.
                        x = initialX;
                        // Line height follows the last cell drawn in the row: 1.2 times its font
                        // height.
                        y += usingfontHeight;
                    }
                }
                while (textToPrint != null);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
            return (tableBottom = y);
        }

        /// <summary>
        /// Detaches the document events added in Load before clearing OwnerDocument, so the
        /// document does not keep calling a disposed view. It also disposes the scan result, the
        /// capture bitmap, the shared graph and the profile image.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (base.OwnerDocument != null)
                {
                    base.OwnerDocument.CommentModified -= new DocumentEventHandler(this.OwnerDocument_CommentModified);
                    base.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(this.OwnerDocument_ConfigurationChanged);
                    base.OwnerDocument.TitleModified -= new DocumentEventHandler(this.OwnerDocument_TitleModified);
                    if (base.OwnerDocument is ScanDocument)
                    {
                        (base.OwnerDocument as ScanDocument).ResultDataModified -= new DocumentEventHandler(this.Single1DSimplieView_ResultDataModified);
                    }
                    else if (base.OwnerDocument is IndividualScanDocument)
                    {
                        (base.OwnerDocument as IndividualScanDocument).ResultDataModified -= new DocumentEventHandler(this.Single1DSimplieView_ResultDataModified);
                    }
                    // OwnerDocument is cleared only after the handlers are removed, because
                    // removing them needs the document reference.
                    base.OwnerDocument = null;
                }
                if (this.myToolTip != null)
                {
                    this.myToolTip.Dispose();
                }
                this.myToolTip = null;
                // The print capture is kept between prints and released only here.
                if (this._memoryImage != null)
                {
                    this._memoryImage.Dispose();
                }
                this._memoryImage = null;
                // _reflectanceGraph is static, so disposing it here also affects any other
                // instance that holds it.
                if (_reflectanceGraph != null)
                {
                    _reflectanceGraph.Dispose();
                }
                _reflectanceGraph = null;
                try
                {
                    // Detach the image from the picture box before disposing it, so the box never
                    // paints a disposed bitmap.
                    Image image = this.pictureBoxReflectance.Image;
                    this.pictureBoxReflectance.Image = null;
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
                catch
                {
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base class releases the control's own resources after the view's own objects are
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws one table cell at marginX, marginY and moves marginX to the next cell.
        /// SpecialSymbol.GetFormatString splits the cell into text and layout, width, color, size
        /// and style. The color is red, blue or otherwise black.
        /// </summary>
        private void DrawOneLineStringItem(Graphics graphics, Rectangle r, ref int marginX, int marginY, string textToPrint, int defaultItemSize, ref int usingfontHeight)
        {
            // Starting values for the ref arguments of GetFormatString: left layout, black, size
            // 10, no style and the default width.
            string toPrint = "";
            string layoutType = "Left";
            string color = "Black";
            int fontSize = 10;
            int style = 0;
            int percent = defaultItemSize;
            Brush textBrush = Brushes.Black;
            Font thisfont = this._printFont;
            // GetFormatString splits the encoded cell back into the text and the layout values
            // that SetFormatString received in the table builders.
            SpecialSymbol.GetFormatString(textToPrint, ref toPrint, ref layoutType, ref percent, ref color, ref fontSize, ref style);
            // Only the exact strings Red and Blue change the brush. Any other colour name is drawn
            // black.
            if (color == "Red")
            {
                textBrush = Brushes.Red;
            }
            else if (color == "Blue")
            {
                textBrush = Brushes.Blue;
            }
            else
            {
                textBrush = Brushes.Black;
            }
            // Size 10 is the base size. A size of 0 or less is treated as 10, so the cell uses
            // _printFont unchanged.
            if (fontSize <= 0)
            {
                fontSize = 10;
            }
            // Size-4 spacer rows become (int)(0.4 × 12) = 4 pt, so their line step is much shorter
            // than that of the 14 pt rows that size 12 produces.
            if (fontSize != 10)
            {
                // The size scales the 12 pt print font and is cut to a whole point. Size 12 gives
                // 1.2 × 12 = 14.4, drawn at 14 pt.
                thisfont = new Font(this._printFont.FontFamily, (float) ((int) ((fontSize / 10f) * this._printFont.Size)));
            }
            if (style > 0)
            {
                // Only bit 1 (bold) of the style is read. Other bits such as 2 are passed through
                // by the table builders and have no effect here.
                if ((style & 1) != 0)
                {
                    // Bold is added to whatever style the font already has, so a scaled font stays
                    // scaled.
                    thisfont = new Font(thisfont, thisfont.Style | FontStyle.Bold);
                }
            }
            if (percent <= 0)
            {
                percent = defaultItemSize;
            }
            else
            {
                // A positive width is a percentage of r.Width. With the 545 px frame, 43 gives 234
                // px.
                percent = (int) ((percent * r.Width) / 100f);
            }
            r.Y = marginY;
            r.Height = thisfont.Height;
            // The width is measured with the final scaled or bold font, so alignment and the
            // growth of left cells match what is drawn.
            int width = TextRenderer.MeasureText(toPrint, thisfont).Width;
            // Layouts other than Left and Right keep the incoming X, which is the row's 30 px left
            // margin, and the incoming width, which is the frame width.
            if (layoutType == "Left")
            {
                r.X = marginX;
                // A left-aligned cell grows to fit its text, but marginX still moves on only by
                // percent, so wide text can run into the next cell.
                if (width > percent)
                {
                    r.Width = width;
                }
                else
                {
                    r.Width = percent;
                }
            }
            else if (layoutType == "Right")
            {
                // A right-aligned cell ends at marginX + percent. The extra 10 px keeps the last
                // glyph from being clipped.
                r.X = marginX + percent - width;
                r.Width = width + 10;
            }
            // With null graphics only the layout values change. That is how the measuring pass
            // computes the same widths and heights as painting.
            if (graphics != null)
            {
                graphics.DrawString(toPrint, thisfont, textBrush, r);
            }
            // A row with a 23 % label and five 5 % cells in a 545 px frame moves 125 + 5 × 27 =
            // 260 px, ending at x = 290 from the 30 px start.
            marginX += percent;
            // Passed back so CreateTableGrafics can step to the next line.
            usingfontHeight = (int) (thisfont.Height * 1.2f);
        }

        /// <summary>
        /// Layout: the caption at the top, then inside panelView the symbology header at y 3, the
        /// grade strip and live-image panel at y 32, the message tabs at y 185, and at y 368 a
        /// lower row. In that row the profile box, the image control and the table frame share one
        /// 545 × 229 rectangle, beside the action buttons. infoInfo and articleDatabaseInfo are
        /// created here but not added to any container.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelView = new System.Windows.Forms.Panel();
            this.symbologyContent = new Verifier.Controls.SymbologyContent();
            this.resultImageControl = new Verifier.Controls.Result1DImageControl();
            this.panelLiveImage = new System.Windows.Forms.Panel();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.buttonLiveImage = new System.Windows.Forms.Button();
            this.pictureBoxReflectance = new System.Windows.Forms.PictureBox();
            this.panelToolActions = new System.Windows.Forms.Panel();
            this.textBoxGlobalID = new System.Windows.Forms.TextBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonShowInfo = new System.Windows.Forms.Button();
            this.srpgradingCtrl = new Verifier.Controls.SRPGradeControl();
            this.tabControlInfo = new System.Windows.Forms.TabControl();
            this.tabPageErrors = new System.Windows.Forms.TabPage();
            this.errorInfo = new Verifier.Controls.TextContent();
            this.tabPageWarnings = new System.Windows.Forms.TabPage();
            this.warningInfo = new Verifier.Controls.TextContent();
            this.tabPageUserComment = new System.Windows.Forms.TabPage();
            this.commentInfo = new Verifier.Controls.TextContent();
            this.panelFrame = new System.Windows.Forms.UserControl();
            this.panelTable = new System.Windows.Forms.UserControl();
            this.articleDatabaseInfo = new Verifier.Controls.TextContent();
            this.infoInfo = new Verifier.Controls.TextContent();
            this.labelCaption = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelView.SuspendLayout();
            this.panelLiveImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReflectance)).BeginInit();
            this.panelToolActions.SuspendLayout();
            this.tabControlInfo.SuspendLayout();
            this.tabPageErrors.SuspendLayout();
            this.tabPageWarnings.SuspendLayout();
            this.tabPageUserComment.SuspendLayout();
            this.panelFrame.SuspendLayout();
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
            this.panelView.Controls.Add(this.resultImageControl);
            this.panelView.Controls.Add(this.panelLiveImage);
            this.panelView.Controls.Add(this.pictureBoxReflectance);
            this.panelView.Controls.Add(this.panelToolActions);
            this.panelView.Controls.Add(this.srpgradingCtrl);
            this.panelView.Controls.Add(this.tabControlInfo);
            this.panelView.Controls.Add(this.panelFrame);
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
            this.symbologyContent.IsIndividual = false;
            this.symbologyContent.Location = new System.Drawing.Point(0, 3);
            this.symbologyContent.Name = "symbologyContent";
            this.symbologyContent.ScanNumber = "1 / 1";
            this.symbologyContent.Size = new System.Drawing.Size(871, 28);
            this.symbologyContent.Symbology = "##";
            this.symbologyContent.TabIndex = 25;
            // 
            // resultImageControl
            // 
            this.resultImageControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultImageControl.BackColor = System.Drawing.SystemColors.Control;
            this.resultImageControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultImageControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.resultImageControl.Location = new System.Drawing.Point(0, 368);
            this.resultImageControl.MinimumSize = new System.Drawing.Size(150, 190);
            this.resultImageControl.Name = "resultImageControl";
            this.resultImageControl.Size = new System.Drawing.Size(545, 229);
            this.resultImageControl.TabIndex = 32;
            // 
            // panelLiveImage
            // 
            this.panelLiveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLiveImage.BackColor = System.Drawing.Color.White;
            this.panelLiveImage.Controls.Add(this.buttonStatus);
            this.panelLiveImage.Controls.Add(this.buttonLiveImage);
            this.panelLiveImage.Location = new System.Drawing.Point(573, 32);
            this.panelLiveImage.Name = "panelLiveImage";
            this.panelLiveImage.Size = new System.Drawing.Size(294, 150);
            this.panelLiveImage.TabIndex = 31;
            // 
            // buttonStatus
            // 
            this.buttonStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.buttonStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStatus.Location = new System.Drawing.Point(3, 16);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(100, 100);
            this.buttonStatus.TabIndex = 34;
            this.buttonStatus.UseVisualStyleBackColor = true;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // buttonLiveImage
            // 
            this.buttonLiveImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLiveImage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLiveImage.Image = global::Verifier.Controls.Properties.Resources.StartLiveScan1;
            this.buttonLiveImage.Location = new System.Drawing.Point(154, 16);
            this.buttonLiveImage.Name = "buttonLiveImage";
            this.buttonLiveImage.Size = new System.Drawing.Size(120, 120);
            this.buttonLiveImage.TabIndex = 29;
            this.buttonLiveImage.UseVisualStyleBackColor = true;
            this.buttonLiveImage.Click += new System.EventHandler(this.buttonLiveImage_Click);
            // 
            // pictureBoxReflectance
            // 
            this.pictureBoxReflectance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxReflectance.BackColor = System.Drawing.Color.DarkBlue;
            this.pictureBoxReflectance.Location = new System.Drawing.Point(0, 368);
            this.pictureBoxReflectance.MinimumSize = new System.Drawing.Size(150, 100);
            this.pictureBoxReflectance.Name = "pictureBoxReflectance";
            this.pictureBoxReflectance.Size = new System.Drawing.Size(545, 229);
            this.pictureBoxReflectance.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxReflectance.TabIndex = 28;
            this.pictureBoxReflectance.TabStop = false;
            this.pictureBoxReflectance.SizeChanged += new System.EventHandler(this.pictureBoxReflectance_SizeChanged);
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
            this.panelToolActions.Controls.Add(this.buttonShowInfo);
            this.panelToolActions.ForeColor = System.Drawing.Color.Black;
            this.panelToolActions.Location = new System.Drawing.Point(545, 367);
            this.panelToolActions.Name = "panelToolActions";
            this.panelToolActions.Size = new System.Drawing.Size(319, 230);
            this.panelToolActions.TabIndex = 26;
            // 
            // textBoxGlobalID
            // 
            this.textBoxGlobalID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGlobalID.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxGlobalID.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGlobalID.Location = new System.Drawing.Point(10, 210);
            this.textBoxGlobalID.Name = "textBoxGlobalID";
            this.textBoxGlobalID.ReadOnly = true;
            this.textBoxGlobalID.Size = new System.Drawing.Size(300, 22);
            this.textBoxGlobalID.TabIndex = 9;
            this.textBoxGlobalID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPrint.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrint.Location = new System.Drawing.Point(19, 160);
            this.buttonPrint.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(283, 40);
            this.buttonPrint.TabIndex = 8;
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
            this.buttonSaveAs.Location = new System.Drawing.Point(19, 110);
            this.buttonSaveAs.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(283, 40);
            this.buttonSaveAs.TabIndex = 7;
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
            this.buttonSave.Location = new System.Drawing.Point(19, 60);
            this.buttonSave.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(283, 40);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonShowInfo
            // 
            this.buttonShowInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonShowInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowInfo.Location = new System.Drawing.Point(19, 10);
            this.buttonShowInfo.MaximumSize = new System.Drawing.Size(300, 40);
            this.buttonShowInfo.Name = "buttonShowInfo";
            this.buttonShowInfo.Size = new System.Drawing.Size(283, 40);
            this.buttonShowInfo.TabIndex = 5;
            this.buttonShowInfo.Text = "Show info";
            this.buttonShowInfo.UseVisualStyleBackColor = true;
            this.buttonShowInfo.Click += new System.EventHandler(this.buttonShowInfo_Click);
            // 
            // srpgradingCtrl
            // 
            this.srpgradingCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srpgradingCtrl.BackColor = System.Drawing.Color.Ivory;
            this.srpgradingCtrl.Content = "";
            this.srpgradingCtrl.Light = Verifier.SymbolResult.ResultLights.Good;
            this.srpgradingCtrl.Location = new System.Drawing.Point(0, 32);
            this.srpgradingCtrl.Name = "srpgradingCtrl";
            this.srpgradingCtrl.OrderNumber = "";
            this.srpgradingCtrl.ProfileName = "";
            this.srpgradingCtrl.Size = new System.Drawing.Size(573, 150);
            this.srpgradingCtrl.TabIndex = 22;
            // 
            // tabControlInfo
            // 
            this.tabControlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlInfo.Controls.Add(this.tabPageErrors);
            this.tabControlInfo.Controls.Add(this.tabPageWarnings);
            this.tabControlInfo.Controls.Add(this.tabPageUserComment);
            this.tabControlInfo.Location = new System.Drawing.Point(0, 185);
            this.tabControlInfo.Name = "tabControlInfo";
            this.tabControlInfo.SelectedIndex = 0;
            this.tabControlInfo.Size = new System.Drawing.Size(871, 180);
            this.tabControlInfo.TabIndex = 27;
            // 
            // tabPageErrors
            // 
            this.tabPageErrors.Controls.Add(this.errorInfo);
            this.tabPageErrors.Location = new System.Drawing.Point(4, 22);
            this.tabPageErrors.Name = "tabPageErrors";
            this.tabPageErrors.Size = new System.Drawing.Size(863, 154);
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
            this.tabPageWarnings.Location = new System.Drawing.Point(4, 22);
            this.tabPageWarnings.Name = "tabPageWarnings";
            this.tabPageWarnings.Size = new System.Drawing.Size(863, 154);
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
            this.tabPageUserComment.Location = new System.Drawing.Point(4, 22);
            this.tabPageUserComment.Name = "tabPageUserComment";
            this.tabPageUserComment.Size = new System.Drawing.Size(863, 154);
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
            // panelFrame
            // 
            this.panelFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFrame.AutoScroll = true;
            this.panelFrame.BackColor = System.Drawing.Color.Ivory;
            this.panelFrame.Controls.Add(this.panelTable);
            this.panelFrame.Location = new System.Drawing.Point(0, 368);
            this.panelFrame.Name = "panelFrame";
            this.panelFrame.Size = new System.Drawing.Size(545, 229);
            this.panelFrame.TabIndex = 23;
            this.panelFrame.Visible = false;
            // 
            // panelTable
            // 
            this.panelTable.BackColor = System.Drawing.Color.Ivory;
            this.panelTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTable.Location = new System.Drawing.Point(3, 3);
            this.panelTable.Name = "panelTable";
            this.panelTable.Size = new System.Drawing.Size(496, 400);
            this.panelTable.TabIndex = 0;
            this.panelTable.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTable_Paint);
            // 
            // articleDatabaseInfo
            // 
            this.articleDatabaseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.articleDatabaseInfo.BackColor = System.Drawing.Color.Ivory;
            this.articleDatabaseInfo.Content = "";
            this.articleDatabaseInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.articleDatabaseInfo.IsError = false;
            this.articleDatabaseInfo.IsWarning = false;
            this.articleDatabaseInfo.Location = new System.Drawing.Point(0, 0);
            this.articleDatabaseInfo.Name = "articleDatabaseInfo";
            this.articleDatabaseInfo.Size = new System.Drawing.Size(600, 150);
            this.articleDatabaseInfo.TabIndex = 5;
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
            // Single1DSimplieView
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.panel1);
            this.Name = "Single1DSimplieView";
            this.Size = new System.Drawing.Size(880, 640);
            this.Load += new System.EventHandler(this.Single1DSimplieView_Load);
            this.SizeChanged += new System.EventHandler(this.Single1DSimplieView_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.panelLiveImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReflectance)).EndInit();
            this.panelToolActions.ResumeLayout(false);
            this.panelToolActions.PerformLayout();
            this.tabControlInfo.ResumeLayout(false);
            this.tabPageErrors.ResumeLayout(false);
            this.tabPageWarnings.ResumeLayout(false);
            this.tabPageUserComment.ResumeLayout(false);
            this.panelFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Captures panelView into a bitmap and prints it on one landscape page, with header texts
        /// and comments drawn by printDocumentCaptureScreen_PrintPage. The print event is then
        /// logged through the data server client with the document GUID. The print language is
        /// restored in finally, whatever happens.
        /// </summary>
        public void PrintCaptureScreen()
        {
            try
            {
                BasicFunctions.SetPrintLanguageSetting();
                System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();
                // Printer and page settings come from the helper's stored values. Landscape and
                // origin-at-margins are then forced below, overriding the stored page setting for
                // those two values.
                PrinterSettingHelper.ReadSetting();
                document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref document);
                // Refresh repaints the controls before DrawToBitmap copies them into the capture.
                base.Refresh();
                // When panel1 is at least as large as the view, the capture uses panel1's size.
                // Otherwise it uses the full panelView size, so scrolled-off parts still appear.
                if ((this.panel1.Width >= this.panelView.Width) && (this.panel1.Height >= this.panelView.Height))
                {
                    this._memoryImage = new Bitmap(this.panel1.Width, this.panel1.Height);
                    Rectangle panelBounds = new Rectangle(0, 0, this.panel1.Width, this.panel1.Height);
                    this.panelView.DrawToBitmap(this._memoryImage, panelBounds);
                }
                else
                {
                    this._memoryImage = new Bitmap(this.panelView.Width, this.panelView.Height);
                    Rectangle viewBounds = new Rectangle(0, 0, this.panelView.Width, this.panelView.Height);
                    this.panelView.DrawToBitmap(this._memoryImage, viewBounds);
                }
                string title = base.OwnerDocument.Title;
                // The owner's title names the print job. With a suffix added, it also names the
                // print event logged below.
                document.DocumentName = title;
                document.PrintPage += new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
                document.DefaultPageSettings.Landscape = true;
                // OriginAtMargins moves the page origin to the margin corner. The PrintPage
                // handler translates by the negative margin offset to work in page coordinates
                // again.
                document.OriginAtMargins = true;
                // Print runs until the page is done and raises PrintPage, which reads _memoryImage
                // during this call.
                document.Print();
                string GUIDString = "";
                try
                {
                    // Works only for a ScanDocument owner. For other owners the cast gives null,
                    // the call fails, and the GUID stays empty.
                    GUIDString = Verifier.SymbolResult.Functions.FormatGUID((base.OwnerDocument as ScanDocument).ScanResultMapping);
                }
                catch
                {
                }
                // Runs after Print has returned, so a print that throws is never logged.
                VrfDataServerDllClient.startWritePrintEventThread(document.PrinterSettings.PrinterName, document.DocumentName + " (screen capture)", GUIDString);
            }
            catch (Exception exception)
            {
                // Any failure in setup, capture or printing is only written to the debug log. No
                // message reaches the user from here.
                Debugging.DebugTranswin32("Printing error: " + exception.ToString());
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
            }
        }

        /// <summary>
        /// Page layout: measurement info on the upper left and contact info on the upper right,
        /// then the capture scaled to fit, then comments on the lower left and the file name on the
        /// lower right.
        /// </summary>
        private void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e)
        {
            // PrintableArea uses the same hundredths-of-an-inch units as MarginBounds, so the two
            // can be intersected directly.
            RectangleF paper = e.PageSettings.PrintableArea;
            // In landscape the printable area comes in portrait order, so X with Y and width with
            // height are swapped.
            RectangleF rect = new RectangleF(e.PageSettings.Landscape ? paper.Y : paper.X, e.PageSettings.Landscape ? paper.X : paper.Y, e.PageSettings.Landscape ? paper.Height : paper.Width, e.PageSettings.Landscape ? paper.Width : paper.Height);
            // _printAction is never assigned in this class, so it keeps its default value unless
            // set from outside.
            if (this._printAction == System.Drawing.Printing.PrintAction.PrintToPreview)
            {
                e.Graphics.TranslateTransform(rect.X - ((float) e.MarginBounds.X), rect.Y - ((float) e.MarginBounds.Y));
            }
            else
            {
                e.Graphics.TranslateTransform((float) -e.MarginBounds.X, (float) -e.MarginBounds.Y);
            }
            RectangleF marginArea = e.MarginBounds;
            // Clip the margin box to the physical printable area, so nothing is placed where the
            // printer cannot print.
            marginArea.Intersect(rect);
            // The clipped area is cut down to whole units for layout.
            Rectangle margins = new Rectangle((int) marginArea.X, (int) marginArea.Y, (int) marginArea.Width, (int) marginArea.Height);
            Font MyFontL = new Font("Arial", 12f);
            string measureInfo = "";
            string contactInfo = "";
            string comments = "";
            bool hasNextPage = false;
            // Both the version flag and the company flag are true, so every contact field that has
            // text is printed.
            this.CreateCaptureScreenPrintingTexts(ref measureInfo, ref contactInfo, ref comments, ref hasNextPage, this._scanresult, base.OwnerDocument.Administrative, base.OwnerDocument.Comment, true, true);
            // Vertical position on the page, starting 5 units below the top margin. It moves down
            // through the header, the image and the comments.
            int xLineNumber1 = margins.Top + 5;
            int measureInfoHeight = 0;
            int contactInfoHeight = 0;
            if (measureInfo.Length > 0)
            {
                e.Graphics.DrawString(measureInfo, MyFontL, Brushes.Black, (float) margins.Left, (float) xLineNumber1);
                measureInfoHeight = TextRenderer.MeasureText(e.Graphics, measureInfo, MyFontL).Height;
            }
            if (contactInfo.Length > 0)
            {
                contactInfoHeight = TextRenderer.MeasureText(e.Graphics, contactInfo, MyFontL).Height;
                // The contact block starts at the horizontal middle of the margin box, next to the
                // measurement block.
                e.Graphics.DrawString(contactInfo, MyFontL, Brushes.Black, (float) (margins.Left + (margins.Width / 2)), (float) xLineNumber1);
            }
            // The image starts below the taller of the two header blocks, plus 5 px.
            xLineNumber1 += Math.Max(measureInfoHeight, contactInfoHeight);
            // Keeps the position at or below the top margin.
            xLineNumber1 = Math.Max(xLineNumber1, margins.Top);
            xLineNumber1 += 5;
            int width = margins.Width;
            // Height left for the image, between the running position and the bottom margin.
            int height = margins.Bottom - xLineNumber1;
            try
            {
                // Scale the capture to fit. For a landscape capture the width is filled; otherwise
                // the remaining height is filled. A 1200×600 capture on a 1000 px wide box is
                // drawn at 1000×500.
                float aspectRatio = ((float) this._memoryImage.Width) / ((float) this._memoryImage.Height);
                if (aspectRatio >= 1f)
                {
                    height = (int) (width / aspectRatio);
                }
                else
                {
                    // A portrait capture fills the remaining height instead. A 600 × 1200 capture
                    // with 700 units of height is drawn at 350 × 700.
                    width = (int) (height * aspectRatio);
                }
                // The image is aligned at the left margin. If drawing fails, the space stays empty
                // and the rest of the page is still laid out.
                e.Graphics.DrawImage(this._memoryImage, margins.Left, xLineNumber1, width, height);
            }
            catch
            {
            }
            // The next block starts below the image height computed above.
            xLineNumber1 += height;
            // Clamp to the bottom margin, so the comment boxes below start no lower than the
            // printable area.
            xLineNumber1 = Math.Min(xLineNumber1, margins.Bottom);
            if (comments.Length > 0)
            {
                // Comments fill the left half, in an 80-unit box 5 units below the image. Text
                // beyond the box is clipped by DrawString.
                Rectangle commentRectangle = new Rectangle(margins.Left, xLineNumber1 + 5, margins.Width / 2, 80);
                e.Graphics.DrawString(comments, MyFontL, Brushes.Black, commentRectangle);
            }
            string fileNameText = base.OwnerDocument.Title;
            // The file name line always shows a .tws extension, even for an unsaved title.
            if (!fileNameText.EndsWith(".tws"))
            {
                fileNameText = fileNameText + ".tws";
            }
            // A default StringFormat wraps the name inside the right-half box at the same height
            // as the comments.
            StringFormat format = new StringFormat();
            Rectangle fileNameRectangle = new Rectangle((margins.Left + (margins.Width / 2)) + 5, xLineNumber1 + 5, margins.Width / 2, 80);
            e.Graphics.DrawString(fileNameText, MyFontL, Brushes.Black, fileNameRectangle, format);
        }

        /// <summary>
        /// Builds the three print text blocks. contactText holds the version and the address
        /// fields, each added only when not empty. measureText holds device, serial number,
        /// aperture, date and responsible person. commentText holds the order number and the user
        /// comment. hasNextPage is set when GS1 comments exist or the user comment is longer than
        /// 60 characters, but the last rule to run wins.
        /// </summary>
        private void CreateCaptureScreenPrintingTexts(ref string measureInfo, ref string contactInfo, ref string comments, ref bool hasNextPage, Verifier.SymbolResult.ResultNode result, AdministrativeData adminData, CommentData commentData, bool versionPrinted, bool companyPrinted)
        {
            string measureText = string.Empty;
            string contactText = string.Empty;
            string commentText = string.Empty;
            string fieldText = string.Empty;
            // Each contact field is added only when it has text, with fixed separators. With
            // department D, company C, street S, city Y and country Z the block reads 'D, C\nS, Y
            // Z\n'.
            if (versionPrinted && !string.IsNullOrEmpty(adminData.SoftwareVersion))
            {
                contactText = contactText + adminData.SoftwareVersion + "\n";
            }
            if (companyPrinted)
            {
                if (!string.IsNullOrEmpty(adminData.Contact))
                {
                    contactText = contactText + adminData.Contact + "\n";
                }
                if (!string.IsNullOrEmpty(adminData.Department))
                {
                    contactText = contactText + adminData.Department + ", ";
                }
                if (!string.IsNullOrEmpty(adminData.Company))
                {
                    contactText = contactText + adminData.Company + "\n";
                }
                if (!string.IsNullOrEmpty(adminData.Street))
                {
                    contactText = contactText + adminData.Street + ", ";
                }
                if (!string.IsNullOrEmpty(adminData.City))
                {
                    contactText = contactText + adminData.City + " ";
                }
                if (!string.IsNullOrEmpty(adminData.Country))
                {
                    contactText = contactText + adminData.Country + "\n";
                }
                if (!string.IsNullOrEmpty(adminData.Note))
                {
                    contactText = contactText + adminData.Note + "\n";
                }
            }
            // result is dereferenced here before the null check on the next line. A null result
            // throws at this point.
            fieldText = DeviceType.Text(result.SerialNumber);
            if ((result != null) && (result.SWVersion != null))
            {
                fieldText = fieldText + " (V." + result.SWVersion.ToString() + ")";
            }
            // Device line: the device type text from the serial number, plus ' (V.x)' when the
            // result has a software version.
            measureText = Localizator.Translate("SymbolResult.Text.Device", "Device") + ": " + fieldText + "\n";
            // The serial number line uses the result's ready-formatted SerialNumberText.
            measureText = measureText + Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ": " + result.SerialNumberText + "\n";
            try
            {
                // int.Parse accepts only whole numbers, so a decimal aperture such as '6.5' also
                // takes the fallback.
                int aperture = int.Parse(result.Aperture);
                // Aperture is given in mil, and 1 mil = 0.0254 mm. 6 mil gives "6 mil, 0.152 mm".
                // A value that will not parse leaves fieldText as the device string set above.
                float apertureMillimeter = aperture * 0.0254f;
                fieldText = aperture.ToString() + " mil, " + apertureMillimeter.ToString("F3") + " mm";
                // For a 2D result the light source text follows the millimetre value after a
                // slash.
                if (result is Scan2DResult)
                {
                    fieldText = fieldText + "/" + (result as Scan2DResult).GetLightSourceString(true);
                }
            }
            catch (Exception)
            {
            }
            measureText = measureText + Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ": " + fieldText + "\n";
            // The date line uses the result's measurement time as formatted by
            // DateTimeFormatHelper.
            measureText = measureText + Localizator.Translate("SymbolResult.Text.MeasureDate", "Date") + ": " + DateTimeFormatHelper.FormatDateAndTime(result.MeasureDateTime) + "\n";
            if ((adminData != null) && (adminData.Responsible != null))
            {
                fieldText = adminData.Responsible;
                // Throws if Responsible is set and UserAlias is null.
                if (adminData.UserAlias.Length > 0)
                {
                    fieldText = adminData.UserAlias + "(" + fieldText + ")";
                }
                // The responsible line has no trailing newline, so it ends the measurement block.
                measureText = measureText + Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ": " + fieldText;
            }
            if ((adminData != null) && !string.IsNullOrEmpty(adminData.Ordernumber))
            {
                // Line feeds are shown as " [LF] ", so multi-line values stay on one printed line.
                fieldText = adminData.Ordernumber.Replace("\n", " [LF] ");
                // The order number opens the comment block, ahead of the user comment.
                commentText = commentText + Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ": " + fieldText + "\n";
            }
            if (commentData != null)
            {
                if (!string.IsNullOrEmpty(commentData.GS1Business))
                {
                    hasNextPage = true;
                }
                if (!string.IsNullOrEmpty(commentData.GS1Educational))
                {
                    hasNextPage = true;
                }
                if (!string.IsNullOrEmpty(commentData.User))
                {
                    fieldText = commentData.User.Replace("\n", " [LF] ");
                    fieldText = Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ": " + fieldText;
                    commentText = commentText + fieldText;
                    // This assignment replaces any true set by the GS1 checks above.
                    hasNextPage = fieldText.Length > 60;
                }
            }
            // The three blocks are written back together at the end. An exception before this
            // point leaves the caller's strings as they were.
            measureInfo = measureText;
            contactInfo = contactText;
            comments = commentText;
        }

        /// <summary>
        /// Builds the table text for a multi or statistic measurement. A multi measurement gets a
        /// grade-count row and a "five best and five worst" header with 10 columns. Other types get
        /// one column per result. It returns an empty string for a null result, no children, or a
        /// result that is not a ScanResult.
        /// </summary>
        public static string Create1DMultiGradeTable(Verifier.SymbolResult.ResultNode scanResult, Font printFont, int width)
        {
            string line = "";
            string table = "";
            if (scanResult == null)
            {
                return table;
            }
            if (scanResult.ChildResults == null)
            {
                return table;
            }
            if (scanResult.ChildResults.Count <= 0)
            {
                return table;
            }
            Verifier.SymbolResult.ScanResult multiResult = scanResult as Verifier.SymbolResult.ScanResult;
            if (multiResult == null)
            {
                return table;
            }
            Verifier.SymbolResult.ScanResult childResult = null;
            string layoutColor = "";
            int intLayoutQuality = 0;
            string micrometerShort = Verifier.SymbolResult.ResultNode.MicrometerShort;
            // Only statistic module results get the grade-count block: a bold heading, a header
            // row of grades 0 to 4, and a row with a count for each grade.
            if (scanResult.MeasureType == Verifier.SymbolResult.MeasureTypes.StaticModule)
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GradesTable", "Table of grades for statistic Module") + ":";
                // The arguments are the values GetFormatString later hands back to
                // DrawOneLineStringItem: text, layout, width percent, colour, size and style. The
                // heading is 43 % wide, size 12 (14 pt) and bold.
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 43, "Black", 12, 1);
                table = table + (line = line + "\n");
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Grade", "Grade");
                // 0x17 is a 23 % label column, and the five grade columns are 5 % each. In a 545
                // px frame the label gets 125 px and each grade 27 px.
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString("0", "Left", 5, "Blue", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString("1", "Left", 5, "Blue", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString("2", "Left", 5, "Blue", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString("3", "Left", 5, "Blue", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString("4", "Left", 5, "Blue", 12, 0);
                table = table + (line = line + "\n");
                try
                {
                    line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Measurements", "Measurements");
                    line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
                    // ST_GradeTable is split on ';' into five counts for grades 0–4. If there are
                    // fewer than five, the catch stops the row early, and whatever was added so
                    // far is still appended below.
                    string[] gradeCounts = scanResult.ST_GradeTable.Split(new char[] { ';' });
                    // For example, an ST_GradeTable of '0;1;2;5;12' fills the five cells with 0,
                    // 1, 2, 5 and 12 under grades 0 to 4.
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(gradeCounts[0], "Left", 5, "Blue", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(gradeCounts[1], "Left", 5, "Blue", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(gradeCounts[2], "Left", 5, "Blue", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(gradeCounts[3], "Left", 5, "Blue", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(gradeCounts[4], "Left", 5, "Blue", 12, 0);
                }
                catch
                {
                }
                table = table + (line = line + "\n");
                // A size-4 blank line is used as a thin spacer.
                table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
            }
            int columnCount = 1;
            if (scanResult.MeasureType == Verifier.SymbolResult.MeasureTypes.StaticModule)
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FiveBestFiveWorstMeasurements", "Five best and five worst measurements") + ":";
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x2b, "Black", 12, 1);
                table = table + (line = line + "\n");
                // The statistic type always gets ten columns, for the five best and five worst
                // scans.
                columnCount = 10;
            }
            else
            {
                // Other types get one column per expected result, taken from TotalResults.
                columnCount = multiResult.TotalResults;
            }
            line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Scan", "Scan") + ":";
            line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
            // With ten columns the header row takes 23 % + 10 × 5 %, plus a trailing blank 5 %
            // cell, which is 78 % of the frame width.
            for (int i = 1; i <= columnCount; i++)
            {
                line = line + Verifier.Device.SpecialSymbol.SetFormatString(i.ToString(), "Left", 5, "Blue", 12, 0);
                line = line + "\t";
            }
            // The row gets no newline here. The blank cell appended next carries it.
            table = table + line;
            table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Black", 12, 0) + "\n";
            // The profile row appears only when the parent result has a profile class.
            if (multiResult.ScanReflectanceProfileClass != null)
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "Scan Reflectance Profile") + ":";
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
                // Columns are numbered from 1 and matched against each child's ScanNumber, not
                // against its position in ChildResults.
                for (int j = 1; j <= columnCount; j++)
                {
                    // Each column is filled by searching every child for the matching ScanNumber,
                    // so the cost is columns × children.
                    for (int k = 0; k < multiResult.ChildResults.Count; k++)
                    {
                        childResult = multiResult.ChildResults[k] as Verifier.SymbolResult.ScanResult;
                        // childResult is used before its null check. A child that is not a ScanResult
                        // throws at this point, out of the method.
                        if (childResult.ScanNumber == j)
                        {
                            if ((childResult != null) && (childResult.ScanReflectanceProfileClass != null))
                            {
                                layoutColor = (childResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? "Red" : "Blue";
                                intLayoutQuality = (childResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? 2 : 0;
                                // A failing scan is drawn red with style 2, and a passing one blue
                                // with style 0.
                                line = line + Verifier.Device.SpecialSymbol.SetFormatString(childResult.FormatGrade(childResult.ScanReflectanceProfileClassNumber, (childResult.IsISO2016 ? 1 : 0), false), "Left", 5, layoutColor, 12, intLayoutQuality);
                            }
                            else if (k <= (multiResult.ScanNumber - 1))
                            {
                                // A matched child without a profile class shows a red ND when its
                                // list index is at most the parent's ScanNumber minus one, and a
                                // blank cell otherwise.
                                line = line + Verifier.Device.SpecialSymbol.SetFormatString("ND", "Left", 5, "Red", 12, 2);
                            }
                            else
                            {
                                line = line + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Blue", 12, 0);
                            }
                            // The tab is added only after a matched child. A column number with no
                            // matching child adds no cell, and later cells move one column to the
                            // left.
                            line = line + "\t";
                        }
                    }
                }
                line = line + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Black", 12, 0);
                table = (table + line) + "\n";
            }
            // A size-10 blank line separates the scan rows from the total.
            table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Black", 10, 0) + "\n";
            line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Total grade class") + ":";
            // The label is measured in bold, then widened by 1.2, before the percent calculation
            // below.
            int labelWidth = TextRenderer.MeasureText(line, new Font(printFont, FontStyle.Bold)).Width;
            labelWidth = (int) (labelWidth * 1.2f);
            // labelWidth is a pixel width and width is the table width in pixels, so this ratio is
            // usually below 1, and the Max below then sets the column to 23. For a 200 px label in
            // a 500 px table, 240 / 500 gives 0, which becomes 23.
            int labelColumnWidth = (int) (labelWidth / ((float) width));
            if (labelColumnWidth >= 90)
            {
                labelColumnWidth = 90;
            }
            labelColumnWidth = Math.Max(labelColumnWidth, 0x17);
            // The total label is bold (style 1) in the column width worked out above.
            line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", labelColumnWidth, "Black", 12, 1) + "\t";
            layoutColor = (multiResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? "Red" : "Blue";
            // Style 3 includes the bold bit, so the total grade is drawn bold, red when not passed
            // and blue otherwise.
            intLayoutQuality = (multiResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? 3 : 1;
            // The overall class is printed with one decimal in a 6 % cell, so a class of 3.5 reads
            // '3.5'.
            line = line + Verifier.Device.SpecialSymbol.SetFormatString(multiResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", 6, layoutColor, 12, intLayoutQuality);
            table = table + (line = line + "\n");
            table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
            // Only the multi type adds the Z module, code length and code height rows. Each
            // appears only when its value string exists, holds value and unit in a 10 % blue cell,
            // and is followed by a thin spacer.
            if (scanResult.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage)
            {
                if ((multiResult.ZModuleParameter != null) && (multiResult.ZModuleParameter.ValueString != null))
                {
                    line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ZModule", "ZModule");
                    line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(multiResult.ZModuleParameter.ValueString + multiResult.ZModuleParameter.UnitString, "Left", 10, "Blue", 12, 0);
                    table = table + (line = line + "\n");
                    table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
                }
                if ((multiResult.CodeLengthParameter != null) && (multiResult.CodeLengthParameter.ValueString != null))
                {
                    line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeLength", "Code Length");
                    line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(multiResult.CodeLengthParameter.ValueString + multiResult.CodeLengthParameter.UnitString, "Left", 10, "Blue", 12, 0);
                    table = table + (line = line + "\n");
                    table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
                }
                if ((multiResult.CodeHeightParameter != null) && (multiResult.CodeHeightParameter.ValueString != null))
                {
                    line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeHeight", "Code Height");
                    line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 0x17, "Black", 12, 0) + "\t";
                    line = line + Verifier.Device.SpecialSymbol.SetFormatString(multiResult.CodeHeightParameter.ValueString + multiResult.CodeHeightParameter.UnitString, "Left", 10, "Blue", 12, 0);
                    table = table + (line = line + "\n");
                    table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
                }
            }
            return table;
        }

        /// <summary>
        /// Builds the table text for a stacked measurement: decode, structure, code compare and
        /// scan link grades, then one column per row with the profile grade, and a scans-per-row
        /// line when rows hold several scans. Total grade, Z module and code height follow. It
        /// returns empty under the same rules as Create1DMultiGradeTable.
        /// </summary>
        public static string CreateStackedGradeTable(Verifier.SymbolResult.ResultNode scanResult, Font printFont, int width)
        {
            string line = "";
            string table = "";
            if (scanResult == null)
            {
                return table;
            }
            if (scanResult.ChildResults == null)
            {
                return table;
            }
            if (scanResult.ChildResults.Count <= 0)
            {
                return table;
            }
            ScanResult stackedResult = scanResult as ScanResult;
            if (stackedResult == null)
            {
                return table;
            }
            ScanResult childResult = null;
            string layoutColor = "";
            int intLayoutQuality = 0;
            string micrometerShort = Verifier.SymbolResult.ResultNode.MicrometerShort;
            // This table uses a 30 % label column, with 7 % grade cells for the check rows.
            line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.StackedDecode", "Stacked Decode") + ":";
            line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
            table = table + line;
            // A decode error turns the grade red with style 2. Otherwise it is blue with style 0.
            layoutColor = scanResult.IsDecodeError ? "Red" : "Blue";
            intLayoutQuality = scanResult.IsDecodeError ? 2 : 0;
            line = Verifier.Device.SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.DecodeGradeNumber.ToString()), "Left", 7, layoutColor, 12, intLayoutQuality);
            table = table + (line = line + "\n");
            // Each check line is written only when that check was evaluated.
            if ((stackedResult.StructureCheck != null) && ((stackedResult.StructureCheck.CheckStatus & ResultStatus.Result_Reported) == ResultStatus.Result_Reported))
            {
                // The structure row uses the check's own short label. The Scan Link label further
                // down is a fixed text.
                line = stackedResult.StructureCheck.TextLabelShort + ":";
                table = table + Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
                layoutColor = scanResult.StructureCheck.IsError ? "Red" : "Blue";
                intLayoutQuality = scanResult.StructureCheck.IsError ? 2 : 0;
                line = Verifier.Device.SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.StructureCheck.Grade.ToString()), "Left", 7, layoutColor, 12, intLayoutQuality);
                table = table + (line = line + "\n");
            }
            if ((stackedResult.CodeCompare != null) && ((stackedResult.CodeCompare.ResultStati & ResultStatus.Result_Reported) == ResultStatus.Result_Reported))
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare") + ":";
                table = table + Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
                // Code compare counts as an error unless its value is exactly 1.
                layoutColor = (scanResult.CodeCompare.Value != 1f) ? "Red" : "Blue";
                intLayoutQuality = (scanResult.CodeCompare.Value != 1f) ? 2 : 0;
                line = Verifier.Device.SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.CodeCompare.Grade.ToString()), "Left", 7, layoutColor, 12, intLayoutQuality);
                table = table + (line = line + "\n");
            }
            if ((stackedResult.ScanLinkRes != null) && ((stackedResult.ScanLinkRes.Status & ResultStatus.Result_Reported) == ResultStatus.Result_Reported))
            {
                line = "Scan Link:";
                table = table + Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
                layoutColor = scanResult.ScanLinkRes.IsError ? "Red" : "Blue";
                intLayoutQuality = scanResult.ScanLinkRes.IsError ? 2 : 0;
                line = Verifier.Device.SpecialSymbol.SetFormatString(scanResult.FormatGrade(scanResult.ScanLinkRes.Grade.ToString()), "Left", 7, layoutColor, 12, intLayoutQuality);
                table = table + (line = line + "\n");
            }
            table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
            // Starting at 1 gives at least one row column even when every RowIndex is below 1.
            int totalRows = 1;
            try
            {
                for (int j = 0; j < scanResult.ChildResults.Count; j++)
                {
                    childResult = scanResult.ChildResults[j] as ScanResult;
                    // The highest RowIndex among the children becomes TotalRows, which sets the
                    // number of row columns. A null child throws, and the catch leaves TotalRows
                    // unchanged.
                    totalRows = Math.Max((int) totalRows, (int) childResult.RowIndex);
                }
                // The counted row number is written back to the result, and the row loops below
                // read it from there.
                scanResult.TotalRows = totalRows;
            }
            catch
            {
            }
            line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.StackedRow", "Stacked row") + ":";
            line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
            // The header numbers the rows from 1 to TotalRows, in 5 % blue cells.
            for (int i = 1; i <= scanResult.TotalRows; i++)
            {
                line = line + Verifier.Device.SpecialSymbol.SetFormatString(i.ToString(), "Left", 5, "Blue", 12, 0);
                line = line + "\t";
            }
            table = table + line;
            line = Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Black", 12, 0);
            table = table + line + "\n";
            if (scanResult.ScanReflectanceProfileClass != null)
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "Scan Reflectance Profile") + ":";
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
                string scansPerRowLabel = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ScansProRow", "Total scans pro row") + ":";
                scansPerRowLabel = Verifier.Device.SpecialSymbol.SetFormatString(scansPerRowLabel, "Left", 30, "Black", 12, 0) + "\t";
                string scansPerRowLine = "";
                bool hasScansPerRow = false;
                // Rows are numbered from 1 and matched against each child's RowIndex. Two children
                // with the same RowIndex both add a cell under that row.
                for (int m = 1; m <= scanResult.TotalRows; m++)
                {
                    bool rowFound = false;
                    for (int n = 0; n < scanResult.ChildResults.Count; n++)
                    {
                        childResult = scanResult.ChildResults[n] as ScanResult;
                        // hasScansPerRow keeps the value from the last child looked at, so the scans-per-row
                        // line is shown according to the last child only.
                        hasScansPerRow = childResult.TotalResults > 1;
                        if (childResult.RowIndex == m)
                        {
                            rowFound = true;
                            if ((childResult != null) && (childResult.ScanReflectanceProfileClass != null))
                            {
                                layoutColor = (childResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? "Red" : "Blue";
                                intLayoutQuality = (childResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? 2 : 0;
                                // The row's profile class with one decimal, red with style 2 when
                                // the row's light is not Good.
                                line = line + Verifier.Device.SpecialSymbol.SetFormatString(childResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", 5, layoutColor, 12, intLayoutQuality);
                                if (childResult.TotalResults > 1)
                                {
                                    // "n/m" is red when a row has fewer child scans than expected.
                                    bool isRowComplete = childResult.ChildResults.Count >= childResult.TotalResults;
                                    layoutColor = isRowComplete ? "Blue" : "Red";
                                    intLayoutQuality = isRowComplete ? 0 : 2;
                                    // A row holding 3 of 4 expected scans shows '3/4' in red, and
                                    // a full row such as '4/4' shows blue.
                                    scansPerRowLine = scansPerRowLine + Verifier.Device.SpecialSymbol.SetFormatString(childResult.ChildResults.Count.ToString() + "/" + childResult.TotalResults.ToString(), "Left", 5, layoutColor, 12, intLayoutQuality);
                                    scansPerRowLine = scansPerRowLine + "\t";
                                }
                                line = line + "\t";
                            }
                        }
                    }
                    // A row with no child still gets a blank cell, so later columns stay in line
                    // with the row numbers.
                    if (!rowFound)
                    {
                        line = line + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Blue", 12, 0);
                        line = line + "\t";
                        if (hasScansPerRow)
                        {
                            scansPerRowLine = (scansPerRowLine + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Blue", 12, 0)) + "\t";
                        }
                    }
                }
                // A trailing blank 10 % bold cell closes the profile line.
                line = line + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 10, "Black", 12, 1);
                if (hasScansPerRow)
                {
                    scansPerRowLine = scansPerRowLine + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 10, "Black", 12, 1);
                    scansPerRowLine = (scansPerRowLabel + scansPerRowLine) + "\n";
                }
                // The scans-per-row line, when present, goes before the profile line.
                table = (table + scansPerRowLine + line) + "\n";
            }
            // A size-10 blank line separates the row data from the total.
            table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 5, "Black", 10, 0) + "\n";
            line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Total grade class") + ":";
            int labelWidth = TextRenderer.MeasureText(line, new Font(printFont, FontStyle.Bold)).Width;
            labelWidth = (int) (labelWidth * 1.2f);
            // The same width rule as in the multi table, with a higher floor applied below.
            int labelColumnWidth = (int) (labelWidth / ((float) width));
            if (labelColumnWidth >= 90)
            {
                labelColumnWidth = 90;
            }
            // The minimum width here is 30, matching this table's 30 % label column.
            labelColumnWidth = Math.Max(labelColumnWidth, 30);
            line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", labelColumnWidth, "Black", 12, 1) + "\t";
            layoutColor = (stackedResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? "Red" : "Blue";
            // Style 3 is bold and red for a result that did not pass, and style 1 is bold and blue
            // otherwise.
            intLayoutQuality = (stackedResult.StatusLight != Verifier.SymbolResult.ResultLights.Good) ? 3 : 1;
            line = line + Verifier.Device.SpecialSymbol.SetFormatString(stackedResult.ScanReflectanceProfileClassNumber.ToString("F1"), "Left", 6, layoutColor, 12, intLayoutQuality);
            table = table + (line = line + "\n");
            table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
            // The Z module and code height rows follow with a 30 % label column. This table has no
            // code length row.
            if ((stackedResult.ZModuleParameter != null) && (stackedResult.ZModuleParameter.ValueString != null))
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ZModule", "ZModule");
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString(stackedResult.ZModuleParameter.ValueString + stackedResult.ZModuleParameter.UnitString, "Left", 10, "Blue", 12, 0);
                table = table + (line = line + "\n");
                table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
            }
            if ((stackedResult.CodeHeightParameter != null) && (stackedResult.CodeHeightParameter.ValueString != null))
            {
                line = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeHeight", "Code Height");
                line = Verifier.Device.SpecialSymbol.SetFormatString(line, "Left", 30, "Black", 12, 0) + "\t";
                line = line + Verifier.Device.SpecialSymbol.SetFormatString(stackedResult.CodeHeightParameter.ValueString + stackedResult.CodeHeightParameter.UnitString, "Left", 10, "Blue", 12, 0);
                table = table + (line = line + "\n");
                table = table + Verifier.Device.SpecialSymbol.SetFormatString(" ", "Left", 0x2b, "Black", 4, 0) + "\n";
            }
            return table;
        }

        /// <summary>
        /// Any comment event for this document refreshes the save state and the Save button. Only
        /// actions whose string starts with "Comment" reload the comment tabs.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            // Only events about this view's own document are acted on.
            if (e.Document == base.OwnerDocument)
            {
                string actionString = e.ActionString;
                if (actionString.StartsWith("Comment") == true)
                {
                    this.ReloadComment();
                }
                // The save state is refreshed for every comment action, not only for those that
                // reload the comment tabs.
                this.reloadSaveStatus();
                ScanDocument document = null;
                if (base.OwnerDocument is ScanDocument)
                {
                    document = base.OwnerDocument as ScanDocument;
                }
                else if (base.OwnerDocument is IndividualScanDocument)
                {
                    document = (base.OwnerDocument as IndividualScanDocument).GetScanDocument();
                }
                if (document != null)
                {
                    // Save stays enabled only while the backing scan document is modified.
                    this.buttonSave.Enabled = document.Modified;
                }
            }
        }

        private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
        {
            // A configuration change reruns the full Reload, including the control-wide
            // translation.
            if (e.Document == base.OwnerDocument)
            {
                this.Reload();
            }
        }

        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // A title change only updates the caption and the not-saved marker.
            if (e.Document == base.OwnerDocument)
            {
                this.ReloadTitel();
            }
        }

        /// <summary>
        /// Rebuilds the whole view from the owner document. It returns early without a document,
        /// for a document that is not a scan document, or for a type other than the two scan
        /// document types. The control is hidden while it is rebuilt and shown again at the end.
        /// </summary>
        public override void Reload()
        {
            string titleString = "";
            if (base.OwnerDocument == null)
            {
                return;
            }
            if (!(base.OwnerDocument is IDocumentScan))
            {
                return;
            }
            // An individual document shows its own mapping, while saving and the Save button use
            // the scan document from GetScanDocument.
            if (base.OwnerDocument is ScanDocument)
            {
                this._scanresult = (base.OwnerDocument as ScanDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
            }
            else if (base.OwnerDocument is IndividualScanDocument)
            {
                this._scanresult = (base.OwnerDocument as IndividualScanDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
            }
            else
            {
                return;
            }
            base.Hide();
            // Translates the control texts before any content is filled, so every text Reload
            // assigns afterwards replaces what this translation set.
            Localizator.Translate(this);
            this.ReloadTitel();
            ScanDocument document = null;
            if (base.OwnerDocument is ScanDocument)
            {
                document = base.OwnerDocument as ScanDocument;
            }
            else if (base.OwnerDocument is IndividualScanDocument)
            {
                document = (base.OwnerDocument as IndividualScanDocument).GetScanDocument();
            }
            if (document != null)
            {
                this.buttonSave.Enabled = document.Modified;
            }
            // Statistic and multi measurements show "index<total>". Stacked ones show the row
            // count. A child result shows "n / total" based on its parent's type.
            if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage)
            {
                this.symbologyContent.IsIndividual = true;
                // A multi result with ScanNumber 2 and TotalResults 5 shows '2<5>'.
                this.symbologyContent.ScanNumber = this._scanresult.ScanNumber.ToString() + "<" + this._scanresult.TotalResults.ToString() + ">";
            }
            else if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.StaticModule)
            {
                this.symbologyContent.IsIndividual = true;
                this.symbologyContent.ScanNumber = this._scanresult.ST_Index.ToString() + "<" + this._scanresult.ST_Total.ToString() + ">";
            }
            else if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Stacked15416)
            {
                this.symbologyContent.IsIndividual = true;
                // Stacked results show only the row count, with no index.
                this.symbologyContent.ScanNumber = this._scanresult.TotalRows.ToString();
            }
            else if (this._scanresult.ParentNode != null)
            {
                this.symbologyContent.IsIndividual = true;
                if ((this._scanresult.ParentNode.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage) || (this._scanresult.ParentNode.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage))
                {
                    // A child of a multi result shows '2 / 5' instead of the angle-bracket form.
                    this.symbologyContent.ScanNumber = this._scanresult.ScanNumber.ToString() + " / " + this._scanresult.TotalResults.ToString();
                }
                else if (this._scanresult.ParentNode.MeasureType == Verifier.SymbolResult.MeasureTypes.StaticModule)
                {
                    this.symbologyContent.ScanNumber = this._scanresult.ST_Index.ToString() + " / " + this._scanresult.ST_Total.ToString();
                }
                else if (this._scanresult.ParentNode.MeasureType == Verifier.SymbolResult.MeasureTypes.Stacked15416)
                {
                    this.symbologyContent.ScanNumber = this._scanresult.RowIndex.ToString() + " / " + this._scanresult.TotalRows.ToString();
                }
            }
            else
            {
                // A top-level single result shows no scan number.
                this.symbologyContent.IsIndividual = false;
            }

            // _scanresult is used here before the null check below. A mapping that is not a
            // ScanResult throws first in the MeasureType checks above.
            this._isSingleMeasure = this._scanresult.MeasureType == MeasureTypes.Single;
            if (this._scanresult != null)
            {
                string displayText = "";
                this.symbologyContent.Relaod();
                if (this._scanresult.Symbology != Verifier.SymbolResult.Symbologies.None)
                {
                    // The name falls back to the enum name. A translation under 'Symbology.Text.'
                    // plus that enum name can then replace it.
                    string symbologyName = string.IsNullOrEmpty(this._scanresult.SymbologyName) ? this._scanresult.Symbology.ToString() : this._scanresult.SymbologyName;
                    Localizator.Translate("Symbology.Text." + this._scanresult.Symbology.ToString(), ref symbologyName);
                    this.symbologyContent.Symbology = symbologyName;
                }
                else
                {
                    this.symbologyContent.Symbology = "";
                }
                string strNormal = "";
                // Structured human-readable words come first. The plain HumanRead string is the
                // fallback, and with neither the content becomes empty.
                if ((this._scanresult.HumanReadWords != null) && (this._scanresult.HumanReadWords.AllWords != null))
                {
                    strNormal = HumanReadableList.GetHRStringFromHumanReadable(this._scanresult.HumanReadWords, "", false);
                }
                else if (this._scanresult.HumanRead != null)
                {
                    strNormal = this._scanresult.HumanRead;
                }
                this.symbologyContent.Content = strNormal;
                // The header shows the error look only for Fail, not for Warning or any other
                // light.
                this.symbologyContent.isError = this._scanresult.StatusLight == Verifier.SymbolResult.ResultLights.Fail;
                StringBuilder errorBuilder = new StringBuilder();
                StringBuilder warningBuilder = new StringBuilder();
                StringBuilder infoBuilder = new StringBuilder();
                int errorCount = 0;
                int warningCount = 0;
                int infoCount = 0;
                // Errors come from ErrorArray, or else from ErrorV2Array. Bold-display messages
                // are listed first. errorCount, warningCount and infoCount keep running counts for errors, warnings
                // and infos, passed as the message index.
                if (this._scanresult.ErrorArray.Count > 0)
                {
                    // The first pass picks out bold-display messages, so they head the error list
                    // with the lowest indices.
                    for (int i = 0; i < this._scanresult.ErrorArray.Count; i++)
                    {
                        ErrorMessage message = this._scanresult.ErrorArray[i];
                        if (message.IsBoldDisplay)
                        {
                            displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessage(message, errorCount, this._scanresult);
                            errorBuilder.Append(displayText);
                            errorCount++;
                        }
                    }
                    for (int j = 0; j < this._scanresult.ErrorArray.Count; j++)
                    {
                        ErrorMessage message2 = this._scanresult.ErrorArray[j];
                        if (message2.IsError)
                        {
                            if (!message2.IsBoldDisplay)
                            {
                                displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessage(message2, errorCount, this._scanresult);
                                if (message2.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)
                                {
                                    // This message is shown on a single line followed by a pointer
                                    // to the text report, instead of its full multi-line text.
                                    displayText = displayText.Replace("\r\n", "");
                                    errorBuilder.Append(displayText);
                                    displayText = "Details of error message are in the text report";
                                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref displayText);
                                    errorBuilder.Append(" <" + displayText + ">\r\n");
                                }
                                else
                                {
                                    errorBuilder.Append(displayText);
                                }
                                errorCount++;
                            }
                        }
                        else if (message2.IsWarning)
                        {
                            displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessage(message2, warningCount, this._scanresult);
                            warningBuilder.Append(displayText);
                            warningCount++;
                        }
                        else if (message2.IsInfoMsg)
                        {
                            displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessage(message2, infoCount, this._scanresult);
                            infoBuilder.Append(displayText);
                            infoCount++;
                        }
                    }
                }
                else if (this._scanresult.ErrorV2Array.Count > 0)
                {
                    // The V2 list is read only when the first list is empty. It uses the same two
                    // passes and the same counters.
                    for (int k = 0; k < this._scanresult.ErrorV2Array.Count; k++)
                    {
                        ErrorMessageV2 mv2 = this._scanresult.ErrorV2Array[k];
                        if (mv2.IsBoldDisplay)
                        {
                            displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(this._scanresult, mv2, errorCount);
                            errorBuilder.Append(displayText);
                            errorCount++;
                        }
                    }
                    for (int m = 0; m < this._scanresult.ErrorV2Array.Count; m++)
                    {
                        ErrorMessageV2 mv4 = this._scanresult.ErrorV2Array[m];
                        if (mv4.IsError)
                        {
                            if (!mv4.IsBoldDisplay)
                            {
                                displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(this._scanresult, mv4, errorCount);
                                if (mv4.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)
                                {
                                    displayText = displayText.Replace("\r\n", "");
                                    errorBuilder.Append(displayText);
                                    displayText = "Details of error message are in the text report";
                                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref displayText);
                                    errorBuilder.Append(" <" + displayText + ">\r\n");
                                }
                                else
                                {
                                    errorBuilder.Append(displayText);
                                }
                                errorCount++;
                            }
                        }
                        else if (mv4.IsWarning)
                        {
                            displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(this._scanresult, mv4, warningCount);
                            warningBuilder.Append(displayText);
                            warningCount++;
                        }
                        else if (mv4.IsInfoMsg)
                        {
                            displayText = Verifier.SymbolResult.ResultNode.CreateErrorMessageV2(this._scanresult, mv4, infoCount);
                            infoBuilder.Append(displayText);
                            infoCount++;
                        }
                    }
                }
                else
                {
                    // With no messages at all, the comment tab is selected first. The error or
                    // warning tab selected later takes over only if it has content.
                    this.tabControlInfo.SelectedTab = this.tabPageUserComment;
                }
                if (infoCount > 0)
                {
                    // The info tab is titled 'Info', translated, and the page text copies that
                    // title.
                    displayText = "Info";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref displayText);
                    this.infoInfo.Titel = displayText;
                    this.infoInfo.Content = infoBuilder.ToString();
                    // The info box scrolls from three messages up.
                    this.infoInfo.IsScrollable = infoCount >= 3;
                    // The tab page carries the title, so the control's own header is switched off.
                    this.infoInfo.IsShowHeader = false;
                    this.infoInfo.Reload();
                    TabPage infoPage = null;
                    foreach (TabPage tabPage in this.tabControlInfo.TabPages)
                    {
                        if (tabPage.Contains(this.infoInfo))
                        {
                            infoPage = tabPage;
                            break;
                        }
                    }
                    if (infoPage == null)
                    {
                        infoPage = new TabPage();
                        infoPage.Name = "infoInfo";
                        infoPage.Controls.Add(this.infoInfo);
                        infoPage.Text = this.infoInfo.Titel;
                        // The info tab is inserted at position 2, before the comment tab, and only
                        // once. A later Reload finds the existing page through Contains.
                        this.tabControlInfo.TabPages.Insert(2, infoPage);
                        this.infoInfo.Dock = DockStyle.Fill;
                    }
                }
                else
                {
                    // Loop backwards, because RemoveAt shifts the later indices.
                    for (int n = this.tabControlInfo.TabPages.Count - 1; n >= 0; n--)
                    {
                        // Pages are matched by the name given when they were inserted, so the info
                        // page disappears as soon as a Reload finds no info messages.
                        if (this.tabControlInfo.TabPages[n].Name.CompareTo("infoInfo") == 0)
                        {
                            this.tabControlInfo.TabPages.RemoveAt(n);
                        }
                    }
                }
                displayText = "Warning";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Warning", ref displayText);
                // The warning tab stays in place with or without warnings. Only its content
                // changes to the 'No warning' text.
                this.tabPageWarnings.Text = displayText;
                this.warningInfo.Titel = displayText;
                this.warningInfo.IsShowHeader = false;
                if (warningCount == 0)
                {
                    this.warningInfo.IsWarning = false;
                    displayText = "No warning";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.NoWarning", ref displayText);
                    this.warningInfo.Content = displayText;
                }
                else
                {
                    this.warningInfo.IsWarning = true;
                    this.warningInfo.Content = warningBuilder.ToString();
                    this.warningInfo.IsScrollable = warningCount >= 3;
                    this.tabControlInfo.SelectedTab = this.tabPageWarnings;
                }
                this.warningInfo.Reload();
                // Docking is applied on every Reload, after the content is set.
                this.warningInfo.Dock = DockStyle.Fill;
                displayText = "Error";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Error", ref displayText);
                this.tabPageErrors.Text = displayText;
                this.errorInfo.Titel = displayText;
                this.errorInfo.IsShowHeader = false;
                if (errorCount == 0)
                {
                    this.errorInfo.IsError = false;
                    displayText = "No Error";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.NoError", ref displayText);
                    this.errorInfo.Content = displayText;
                }
                else
                {
                    this.errorInfo.IsError = true;
                    this.errorInfo.Content = errorBuilder.ToString();
                    this.errorInfo.IsScrollable = errorCount >= 3;
                    // Tab selection order is info/comment, then warnings, then errors, so errors
                    // win when present.
                    this.tabControlInfo.SelectedTab = this.tabPageErrors;
                }
                this.errorInfo.Reload();
                this.errorInfo.Dock = DockStyle.Fill;
                try
                {
                    // Single measures render the profile here. Other types only switch to the
                    // table frame, whose text is built later in Reload.
                    if (this._scanresult.MeasureType == MeasureTypes.Single)
                    {
                        this.pictureBoxReflectance.Visible = true;
                        this.panelFrame.Visible = false;
                        // A new graph is created whenever the previous Reload disposed it.
                        if (_reflectanceGraph == null)
                        {
                            _reflectanceGraph = new ReflectanceGraphics();
                        }
                        // Without reflectance data no image is rendered, and the profile box keeps
                        // the image it already had.
                        if (this._scanresult.ReflectionsDataArray != null)
                        {
                            // Edge markers are shown only when the scan did not fail.
                            if ((this._scanresult.EdgesIndexArray != null) && (this._scanresult.StatusLight != ResultLights.Fail))
                            {
                                _reflectanceGraph.EdgePoints = this._scanresult.EdgesIndexArray;
                            }
                            else
                            {
                                _reflectanceGraph.EdgePoints = null;
                            }
                            _reflectanceGraph.ScanPoints = this._scanresult.ReflectionsDataArray;
                            // Indexes 0–15 are filled below, and any slot that fails to read stays
                            // 0, so one bad value does not stop the profile. Index 15 is 1 for mil
                            // units and 0 otherwise.
                            float[] points = new float[0x18];
                            // The indexed slots are filled only when SymbolContrastMaxPointIndex
                            // is present. Without it, slots 0 to 14 stay 0, while slot 15 is still
                            // set below.
                            if (this._scanresult.SymbolContrastMaxPointIndex != null)
                            {
                                try
                                {
                                    points[0] = float.Parse(this._scanresult.SymbolContrastMaxPointIndex);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[1] = this._scanresult.SymbolContrast.Max;
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[2] = float.Parse(this._scanresult.SymbolContrastMinPointIndex);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[3] = this._scanresult.SymbolContrast.Min;
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[4] = float.Parse(this._scanresult.EdgeContrastMaxPointIndex);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[5] = this._scanresult.QZLeft.MinTolerance;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    points[6] = float.Parse(this._scanresult.EdgeContrastMinPointIndex);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[7] = this._scanresult.QZLeft.IsError ? 1f : 0f;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    points[8] = float.Parse(this._scanresult.DefectMaxPointIndex);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    points[9] = this._scanresult.QZRight.MinTolerance;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    points[10] = float.Parse(this._scanresult.DefectMinPointIndex);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    points[11] = this._scanresult.QZRight.IsError ? 1f : 0f;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    // Slots 12 and 13 read the LEFT and RIGHT attributes of the
                                    // EDGE element in the raw XML result.
                                    points[12] = int.Parse(this._scanresult.XmlResult["EDGE"].Attributes["LEFT"].Value);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    points[13] = int.Parse(this._scanresult.XmlResult["EDGE"].Attributes["RIGHT"].Value);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    points[14] = (this._scanresult.IsNegativeSymbol > 0) ? 1f : 0f;
                                }
                                catch
                                {
                                }
                            }
                            _reflectanceGraph.Symbology = this._scanresult.Symbology;
                            // CalibFactor is scaled by 1e6 and converted to mil when the result
                            // uses mil units. A value that will not parse throws to the outer
                            // catch, and no profile image is made.
                            float calibFactor = float.Parse(this._scanresult.CalibFactor) / 1E+06f;
                            if (this._scanresult.IsMilUnit)
                            {
                                calibFactor = BasicFunctions.MillimeterToMil(calibFactor);
                                points[15] = 1f;
                            }
                            else
                            {
                                points[15] = 0f;
                            }
                            _reflectanceGraph.SpecialPoints = points;
                            // The graph is laid out at the picture box's current size. The image
                            // below is rendered at the larger screen-based size and stretched back
                            // into the box.
                            _reflectanceGraph.SetBounds(0, 0, this.pictureBoxReflectance.Width, this.pictureBoxReflectance.Height);
                            _reflectanceGraph.clearAllData();
                            _reflectanceGraph.Pro_Essential_init(2, Color.White, Color.Black);
                            _reflectanceGraph.Pro_Essential_Add_All_Data(0);
                            _reflectanceGraph.Pro_Essential_Add_All_Data(1);

                            Image oldImage = this.pictureBoxReflectance.Image;
                            int imageWidth = 1600;
                            try
                            {
                                // The width of the screen that shows this control.
                                int screenWidth = Screen.FromControl(this).Bounds.Width;
                                imageWidth = (int) (screenWidth * 0.7f);
                            }
                            catch
                            {
                            }
                            // 229/545 is the designer size of the profile box, so the image keeps
                            // its aspect at 70 % of screen width. A 1920 px screen gives 1344 ×
                            // 564. 1600 px is used when the screen cannot be read.
                            int imageHeight = (imageWidth * 0xe5) / 0x221;
                            // Swap in the new image before disposing the old one, so the box never
                            // refers to a disposed bitmap.
                            this.pictureBoxReflectance.Image = _reflectanceGraph.getFullImage(imageWidth, imageHeight, Color.White, Color.Black);
                            if (oldImage != null)
                            {
                                oldImage.Dispose();
                            }
                            _reflectanceGraph.Dispose();
                            _reflectanceGraph = null;
                        }
                    }
                    else
                    {
                        this.pictureBoxReflectance.Visible = false;
                        this.panelFrame.Visible = true;
                    }
                }
                catch (Exception exception)
                {
                    exception.ToString();
                    Debugging.DebugTranswin32("Generating 1D Simple Report Exception: " + exception.ToString());
                }
                try
                {
                    // The strip's light follows the result light directly.
                    this.srpgradingCtrl.Light = this._scanresult.StatusLight;
                    displayText = "";
                    // Any light other than Fail, Good or Warning is labelled with the Fail
                    // translation, with NoDecode as the fallback text.
                    string lightText = ResultLights.NoDecode.ToString();
                    if (((this._scanresult.StatusLight == ResultLights.Fail) || (this._scanresult.StatusLight == ResultLights.Good)) || (this._scanresult.StatusLight == ResultLights.Warning))
                    {
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + this._scanresult.StatusLight.ToString(), ref lightText);
                    }
                    else
                    {
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", ref lightText);
                    }
                    displayText = displayText + lightText + " ";
                    // The grade is left off for a failed result.
                    if (this._scanresult.StatusLight != Verifier.SymbolResult.ResultLights.Fail)
                    {
                        // For a Good result with class 'A', the strip reads the translated Good
                        // text, a space and 'A'.
                        displayText = displayText + this._scanresult.ScanReflectanceProfileClass;
                    }
                    this.srpgradingCtrl.Content = displayText;
                    try
                    {
                        this.srpgradingCtrl.IsComplete = ScanDocument.IsCompleteMeasureDocument(_scanresult.XmlResult);
                    }
                    catch
                    {
                    }
                    // Profile name and order number are set only when present, so an empty value
                    // keeps what the strip showed before.
                    if (!string.IsNullOrEmpty(this._scanresult.ProfileName))
                    {
                        this.srpgradingCtrl.ProfileName = this._scanresult.ProfileName;
                    }
                    try
                    {
                        if (!string.IsNullOrEmpty(base.OwnerDocument.Administrative.Ordernumber))
                        {
                            this.srpgradingCtrl.OrderNumber = base.OwnerDocument.Administrative.Ordernumber;
                        }
                    }
                    catch
                    {
                    }
                }
                catch (Exception)
                {
                }
                this.ReloadComment();
                this.ReloadAdministrativeData();
                if ((this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage) || (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.StaticModule))
                {
                    // The table text is built from the current result, with _maxWidth as the width
                    // argument.
                    this._tableString = Create1DMultiGradeTable(this._scanresult, this._printFont, this._maxWidth);
                }
                else if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Stacked15416)
                {
                    this._tableString = CreateStackedGradeTable(this._scanresult, this._printFont, this._maxWidth);
                }
                // This StringReader is created and not used.
                new StringReader(this._tableString);
                // Measuring pass only, with no graphics. Its height plus 10 px sizes panelTable.
                int tableHeight = this.CreateTableGrafics(null);
                // The width is the possibly widened _maxWidth, and the height is the measured
                // bottom plus 10, so panelFrame's AutoScroll covers the whole table.
                this.panelTable.SetBounds(this.panelTable.Location.X, this.panelTable.Location.Y, this._maxWidth, tableHeight + 10);
                try
                {
                    bool isError = false;
                    // isError starts false, and only CreateADBInfo sets it, when it reaches the
                    // grade check.
                    string content = this.CreateADBInfo(ref isError);
                    // The database tab is added only once, under the name "ADBTabpage", and is
                    // selected when added.
                    if ((!string.IsNullOrEmpty(content) && (this._scanresult != null)) && !this.tabControlInfo.TabPages.ContainsKey("ADBTabpage"))
                    {
                        this.articleDatabaseInfo.IsError = isError;
                        this.articleDatabaseInfo.Content = content;
                        this.articleDatabaseInfo.Titel = Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)");
                        TabPage adbPage = new TabPage();
                        adbPage.Name = "ADBTabpage";
                        adbPage.Text = this.articleDatabaseInfo.Titel;
                        adbPage.Controls.Add(this.articleDatabaseInfo);
                        this.tabControlInfo.TabPages.Add(adbPage);
                        this.articleDatabaseInfo.Dock = DockStyle.Fill;
                        this.tabControlInfo.SelectedTab = adbPage;
                    }
                }
                catch (Exception)
                {
                }
                this.textBoxGlobalID.Visible = false;
                // The GUID is shown only for a top-level result.
                if (this._scanresult.ParentNode == null)
                {
                    displayText = Localizator.Translate("SymbolResult.Text.GUID", "GUID");
                    this.textBoxGlobalID.Text = displayText + ": " + Verifier.SymbolResult.Functions.FormatGUID(this._scanresult);
                    this.textBoxGlobalID.Visible = true;
                }

                // Runs last, so the caption set through ReloadTitel carries the not-saved marker
                // for the state after everything else was set.
                reloadSaveStatus();
                // A header taller than its original label height pushes the lower controls down.
                if (this.symbologyContent.ProperHeight > this.symbologyContent._originalLabelSymbologyHeight)
                {
                    this.ResizePanelView(this.symbologyContent.ProperHeight);
                }
            }
            // Hide all lower views first, then show exactly one based on the image and the measure
            // type.
            this.buttonShowInfo.Visible = false;
            this.resultImageControl.Visible = false;
            this.panelFrame.Visible = false;
            this.pictureBoxReflectance.Visible = false;
            bool showScanImage = false;
            // Without a scanned image, neither the image view nor the Show button appears.
            if (this._scanresult.ScanImage != null)
            {
                // The scanned image is offered for single, statistic and stacked measures. Multi
                // measures never show it.
                showScanImage = this._isSingleMeasure || (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage) || (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Stacked15416);
                if (showScanImage)
                {
                    if (this.resultImageControl != null)
                    {
                        // The previous image state is cleared before the new values are set.
                        this.resultImageControl.Clear();
                    }
                    // Called before ImageScale, NormGray and GrayNull are read from the result.
                    this._scanresult.ReloadImageInfo();
                    this.resultImageControl.ImageScanScale = this._scanresult.ImageScale;
                    this.resultImageControl.ImageNormGray = this._scanresult.NormGray;
                    this.resultImageControl.ImageGrayNull = this._scanresult.GrayNull;
                    this.resultImageControl.IsNegativeSymbol = this._scanresult.IsNegativeSymbol;
                    try
                    {
                        string apertureText = this._scanresult.Aperture;
                        apertureText = apertureText.Replace(',', '.');
                        // Aperture in mil, with ',' accepted as the decimal sign. It is turned
                        // into micrometers: 6 mil gives 152.4.
                        int apertureMil = int.Parse(apertureText, ResultNode.Culture);
                        this.resultImageControl.ModuleSize = ((float) apertureMil) * 25.4f;
                    }
                    catch
                    {
                    }
                    // Scan lines are stored as start and stop points in pairs, two entries per
                    // scan.
                    List<PointF> scanLines = new List<PointF>();
                    Verifier.SymbolResult.ScanResult childresult = null;
                    Verifier.SymbolResult.ScanResult rowScan = null;
                    if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage)
                    {
                        for (int childIndex = 0; childIndex < this._scanresult.ChildResults.Count; childIndex++)
                        {
                            childresult = this._scanresult.ChildResults[childIndex] as Verifier.SymbolResult.ScanResult;
                            if (childresult != null)
                            {
                                scanLines.Add(childresult.StartPoint);
                                scanLines.Add(childresult.StopPoint);
                            }
                        }
                    }
                    else if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Stacked15416)
                    {
                        for (int childIndex = 0; childIndex < this._scanresult.ChildResults.Count; childIndex++)
                        {
                            childresult = this._scanresult.ChildResults[childIndex] as Verifier.SymbolResult.ScanResult;
                            if (childresult != null)
                            {
                                // A stacked row that is itself a multi measure adds each inner
                                // scan's line. A single row adds its own line.
                                if (childresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Multiaverage)
                                {
                                    for (int scanIndex = 0; scanIndex < childresult.ChildResults.Count; scanIndex++)
                                    {
                                        rowScan = childresult.ChildResults[scanIndex] as Verifier.SymbolResult.ScanResult;
                                        if (rowScan != null)
                                        {
                                            scanLines.Add(rowScan.StartPoint);
                                            scanLines.Add(rowScan.StopPoint);
                                        }
                                    }
                                }
                                else if (childresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Single)
                                {
                                    scanLines.Add(childresult.StartPoint);
                                    scanLines.Add(childresult.StopPoint);
                                }
                            }
                        }
                        // Scan lines are dropped when the stacked result holds more than one
                        // image, because the lines would refer to several images.
                        if (this._scanresult._imagesHashTable.Count > 1)
                        {
                            scanLines.Clear();
                        }
                    }
                    else if (this._scanresult.MeasureType == Verifier.SymbolResult.MeasureTypes.Single)
                    {
                        scanLines.Add(this._scanresult.StartPoint);
                        scanLines.Add(this._scanresult.StopPoint);
                    }
                    // ScanLines is assigned only when at least one pair was found.
                    if (scanLines.Count > 0)
                    {
                        this.resultImageControl.ScanLines = scanLines;
                    }
                    // The previous image is disposed before the new one is set. The control now
                    // holds the scan result's own image object.
                    if (this.resultImageControl.ImageScan != null)
                    {
                        this.resultImageControl.ImageScan.Dispose();
                    }
                    this.resultImageControl.ImageScan = this._scanresult.ScanImage;
                }
            }
            if (showScanImage)
            {
                // The image becomes the first lower view, and the button label names the view a
                // click would switch to.
                this.buttonShowInfo.Visible = true;
                this.resultImageControl.Visible = true;
                if (this._scanresult.MeasureType == MeasureTypes.Single)
                {
                    this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowSRP", "Show SRP Profile");
                }
                else
                {
                    this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowTable", "Show Table");
                }
            }
            else
            {
                this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowSymbol", "Show Symbol");
                if (this._scanresult.MeasureType == MeasureTypes.Single)
                {
                    this.pictureBoxReflectance.Visible = true;
                }
                else
                {
                    this.panelFrame.Visible = true;
                }
            }
            bool is2DDevice = false;
            try
            {
                // The device type comes from the serial number. A parse failure keeps is2DDevice
                // false, which hides the live image button.
                DeviceTypes deviceType = DeviceType.Parse(this._scanresult.SerialNumber);
                is2DDevice = DeviceType.is2DDevice(deviceType);
            }
            catch
            {
            }
            this.buttonLiveImage.Visible = is2DDevice;
            // For 2D devices an incomplete measurement shows the table frame instead of the image.
            if (is2DDevice)
            {
                try
                {
                    if (!ScanDocument.IsCompleteMeasureDocument(this._scanresult.XmlResult))
                    {
                        this.resultImageControl.Visible = false;
                        this.panelFrame.Visible = true;
                        this.buttonShowInfo.Text = Localizator.Translate("TransWin32.Text.ShowSymbol", "Show Symbol");
                    }
                }
                catch
                {
                }
            }
            // panelLiveImage is white in the designer and turns ivory once content is loaded.
            this.panelLiveImage.BackColor = Color.Ivory;
            // The view becomes visible again only after every part is set.
            base.Show();
        }

        /// <summary>
        /// Stacks the controls again below a taller symbology header, with 3 px gaps. The lower
        /// area fills the rest of panelView, and the new picture box height is stored.
        /// </summary>
        private void ResizePanelView(int newHeightOfContent)
        {
            // A 3 px gap separates each stacked control from the one above.
            int gap = 3;
            this.panelView.SuspendLayout();
            this.symbologyContent.Height = newHeightOfContent;
            this.srpgradingCtrl.Top = ((this.symbologyContent.Top + this.symbologyContent.Height) + gap);
            this.panelLiveImage.Top = this.srpgradingCtrl.Top;
            this.tabControlInfo.Top = ((this.srpgradingCtrl.Top + this.srpgradingCtrl.Height) + gap);
            this.pictureBoxReflectance.Top = ((this.tabControlInfo.Top + this.tabControlInfo.Height) + gap);
            this.panelToolActions.Top = this.pictureBoxReflectance.Top;
            this.panelFrame.Top = this.pictureBoxReflectance.Top;
            // With panelView 603 px high and a box top of 372, the height becomes 603 − 372 − 3 =
            // 228.
            this.pictureBoxReflectance.Height = (this.panelView.Height - this.pictureBoxReflectance.Top) - gap;
            this.resultImageControl.Top = ((this.tabControlInfo.Top + this.tabControlInfo.Height) + gap);
            // Uses the profile box top, which is the same value just given to the image control.
            this.resultImageControl.Height = (this.panelView.Height - this.pictureBoxReflectance.Top) - gap;
            this.panelToolActions.Height = this.pictureBoxReflectance.Height;
            this.panelFrame.Height = this.pictureBoxReflectance.Height;
            // Stored as the new reference height for the lower area.
            this._originalPictureBoxHeight = this.pictureBoxReflectance.Height;
            this.panelView.ResumeLayout(false);
        }

        /// <summary>
        /// アーティクルデータベースのメッセージを取得します。
        /// </summary>
        private string CreateADBInfo(ref bool isError)
        {
            // Any early return leaves isError as passed in, and Reload then adds no database tab.
            if (_scanresult == null)
                return string.Empty;

            if (this._scanresult.ADBResult == null)
                return string.Empty;

            if (this._scanresult.ADBResult.ResultStati == ResultStatus.None)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}: ", Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
            // Only NotFound gives the Not found text. Every other lookup result reads as Found.
            if (this._scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
            {
                sb.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found")));
            }
            else
            {
                sb.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.Found", "Found")));
            }

            // A grade of 0 marks the tab content as an error.
            isError = this._scanresult.ADBResult.Grade == 0;

            // Only the first dataset's description is shown, and only when it has text.
            if (this._scanresult.ADBResult.Datasets.Count > 0
              && (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Description)))
            {
                string descriptionLabel;
                // A label from the GWW dataset takes priority over the translated "Description".
                if (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.DescriptionLabel))
                    descriptionLabel = this._scanresult.ADBResult.DatasetGWW.DescriptionLabel;
                else
                    descriptionLabel = Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description");

                sb.Append(string.Format("{0}: ", descriptionLabel));

                sb.Append(this._scanresult.ADBResult.Datasets[0].Description);
            }

            return sb.ToString();
        }

        private void pictureBoxReflectance_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Paint the table only while its frame is visible.
        /// </summary>
        private void panelTable_Paint(object sender, PaintEventArgs e)
        {
            if (this.panelFrame.Visible)
            {
                // The returned height is not needed while painting.
                this.CreateTableGrafics(e.Graphics);
            }
        }

        private void ReloadAdministrativeData()
        {
        }

        /// <summary>
        /// Refreshes the user comment tab and, for GS1 symbologies, adds or removes the GS1
        /// business and educational tabs depending on whether those comments have text. Non-GS1
        /// results have both tabs removed. Any failure in the GS1 part leaves the tabs as they are.
        /// </summary>
        public void ReloadComment()
        {
            string tabTitle = "User Comment";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UserComment", ref tabTitle);
            this.tabPageUserComment.Text = tabTitle;
            this.commentInfo.Titel = tabTitle;
            // If the document or its comment is missing, the comment control keeps its previous
            // content.
            if ((base.OwnerDocument != null) && (base.OwnerDocument.Comment != null))
            {
                this.commentInfo.Content = base.OwnerDocument.Comment.User;
            }
            // A single space stands in for an empty comment.
            if (string.IsNullOrEmpty(this.commentInfo.Content))
            {
                this.commentInfo.Content = " ";
            }
            else
            {
                // TextContent gets Windows line breaks.
                this.commentInfo.Content = this.commentInfo.Content.Replace("\n", "\r\n");
                this.commentInfo.IsScrollable = true;
            }
            this.commentInfo.IsShowHeader = false;
            this.commentInfo.Reload();
            this.commentInfo.Dock = DockStyle.Fill;
            try
            {
                // IsGS1Code decides which branch runs. A failure anywhere inside is swallowed, and
                // the user comment set above stays.
                if (Verifier.SymbolResult.Functions.IsGS1Code(this._scanresult.Symbology))
                {
                    // Created once and kept for later calls.
                    if (this.commentGS1BusinessInfo == null)
                    {
                        this.commentGS1BusinessInfo = new TextContent();
                    }
                    this.commentGS1BusinessInfo.IsShowHeader = false;
                    this.commentGS1BusinessInfo.IsScrollable = true;
                    this.commentGS1BusinessInfo.Dock = DockStyle.Fill;
                    tabTitle = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GS1BusinessComment", "GS1 Business Comment");
                    this.commentGS1BusinessInfo.Titel = tabTitle;
                    if ((base.OwnerDocument != null) && (base.OwnerDocument.Comment != null))
                    {
                        this.commentGS1BusinessInfo.Content = base.OwnerDocument.Comment.GS1Business;
                    }
                    if (!string.IsNullOrEmpty(this.commentGS1BusinessInfo.Content))
                    {
                        this.commentGS1BusinessInfo.Content = this.commentGS1BusinessInfo.Content.Replace("\n", "\r\n");
                        this.commentGS1BusinessInfo.Reload();
                        TabPage businessPage = null;
                        // The page is found by its content, because the page object itself is not
                        // stored in a field.
                        foreach (TabPage tabPage in this.tabControlInfo.TabPages)
                        {
                            if (tabPage.Contains(this.commentGS1BusinessInfo))
                            {
                                businessPage = tabPage;
                                break;
                            }
                        }
                        if (businessPage == null)
                        {
                            businessPage = new TabPage();
                            // This name is what the removal loops search for.
                            businessPage.Name = "GS1BusinessComment";
                            businessPage.Controls.Add(this.commentGS1BusinessInfo);
                            this.tabControlInfo.TabPages.Add(businessPage);
                            this.commentGS1BusinessInfo.Dock = DockStyle.Fill;
                            this.commentGS1BusinessInfo.Visible = true;
                        }
                        // The text is refreshed so that a changed translation also reaches an
                        // existing page.
                        businessPage.Text = this.commentGS1BusinessInfo.Titel;
                    }
                    else
                    {
                        for (int i = this.tabControlInfo.TabPages.Count - 1; i >= 0; i--)
                        {
                            if (this.tabControlInfo.TabPages[i].Name.CompareTo("GS1BusinessComment") == 0)
                            {
                                this.tabControlInfo.TabPages.RemoveAt(i);
                            }
                        }
                    }
                    if (this.commentGS1EductionInfo == null)
                    {
                        this.commentGS1EductionInfo = new TextContent();
                    }
                    this.commentGS1EductionInfo.IsShowHeader = false;
                    this.commentGS1EductionInfo.IsScrollable = true;
                    this.commentGS1EductionInfo.Dock = DockStyle.Fill;
                    tabTitle = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GS1EducationalComment", "GS1 Educational Comment");
                    this.commentGS1EductionInfo.Titel = tabTitle;
                    if ((base.OwnerDocument != null) && (base.OwnerDocument.Comment != null))
                    {
                        this.commentGS1EductionInfo.Content = base.OwnerDocument.Comment.GS1Educational;
                    }
                    if (!string.IsNullOrEmpty(this.commentGS1EductionInfo.Content))
                    {
                        this.commentGS1EductionInfo.Content = this.commentGS1EductionInfo.Content.Replace("\n", "\r\n");
                        this.commentGS1EductionInfo.Reload();
                        TabPage educationalPage = null;
                        foreach (TabPage tabPage in this.tabControlInfo.TabPages)
                        {
                            if (tabPage.Contains(this.commentGS1EductionInfo))
                            {
                                educationalPage = tabPage;
                                break;
                            }
                        }
                        if (educationalPage == null)
                        {
                            educationalPage = new TabPage();
                            educationalPage.Name = "GS1EducationalComment";
                            educationalPage.Controls.Add(this.commentGS1EductionInfo);
                            this.tabControlInfo.TabPages.Add(educationalPage);
                            this.commentGS1EductionInfo.Dock = DockStyle.Fill;
                            this.commentGS1EductionInfo.Visible = true;
                        }
                        educationalPage.Text = this.commentGS1EductionInfo.Titel;
                    }
                    else
                    {
                        for (int j = this.tabControlInfo.TabPages.Count - 1; j >= 0; j--)
                        {
                            if (this.tabControlInfo.TabPages[j].Name.CompareTo("GS1EducationalComment") == 0)
                            {
                                this.tabControlInfo.TabPages.RemoveAt(j);
                            }
                        }
                    }
                }
                else
                {
                    // Results that are not GS1 drop both GS1 pages by name.
                    for (int k = this.tabControlInfo.TabPages.Count - 1; k >= 0; k--)
                    {
                        if ((this.tabControlInfo.TabPages[k].Name.CompareTo("GS1BusinessComment") == 0) || (this.tabControlInfo.TabPages[k].Name.CompareTo("GS1EducationalComment") == 0))
                        {
                            this.tabControlInfo.TabPages.RemoveAt(k);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates _savedFileName and _isFileModified from the document, and sets the status
        /// button's image, color and tooltip. The caption is refreshed afterwards, even if this
        /// part failed.
        /// </summary>
        private void reloadSaveStatus()
        {
            try
            {
                // CreateFileNameString returns the file name and writes the modified state into
                // _isFileModified through its ref argument.
                this._savedFileName = Single2DTextView.CreateFileNameString(base.OwnerDocument, ref _isFileModified);
                if (this._isFileModified)
                {
                    this.buttonStatus.Image = Verifier.Controls.Properties.Resources.imageNotSaved;
                    this.buttonStatus.BackColor = Color.OrangeRed;
                    this.myToolTip.SetToolTip(buttonStatus, Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.NotSaved", "Not saved!"));
                }
                else
                {
                    this.buttonStatus.Image = Verifier.Controls.Properties.Resources.imageSaved;
                    this.buttonStatus.BackColor = SystemColors.Control;
                    this.myToolTip.SetToolTip(buttonStatus, Ixberel.IO.Localization.Localizator.Translate("TransWin32.ErrorMsg.FileAlreadySaved", "This Measurement has been already saved."));
                }
                // Refresh repaints the button at once with the new image and colour.
                this.buttonStatus.Refresh();
            }
            catch
            {
            }
            this.ReloadTitel();
        }

        private void ReloadTitel()
        {
            if (base.OwnerDocument != null)
            {
                // The caption starts from the plain title. The marker is added below only for
                // modified documents.
                this.labelCaption.Text = base.OwnerDocument.Title;
            }
            try
            {
                bool isModified = false;
                // A local flag keeps this call from changing _isFileModified, while _savedFileName
                // is still updated.
                this._savedFileName = Single2DTextView.CreateFileNameString(base.OwnerDocument, ref isModified);
                if (isModified)
                {
                    // Unsaved documents get the not-saved marker before the title.
                    this.labelCaption.Text = BasicFunctions.NotSavedSymbol + this.labelCaption.Text;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handlers are attached here and detached in Dispose. OwnerDocument must already be set
        /// when the control loads.
        /// </summary>
        private void Single1DSimplieView_Load(object sender, EventArgs e)
        {
            // This set of handlers must match the set removed in Dispose.
            base.OwnerDocument.CommentModified += new DocumentEventHandler(this.OwnerDocument_CommentModified);
            base.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(this.OwnerDocument_ConfigurationChanged);
            base.OwnerDocument.TitleModified += new DocumentEventHandler(this.OwnerDocument_TitleModified);
            if (base.OwnerDocument is ScanDocument)
            {
                (base.OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(this.Single1DSimplieView_ResultDataModified);
            }
            else if (base.OwnerDocument is IndividualScanDocument)
            {
                (base.OwnerDocument as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(this.Single1DSimplieView_ResultDataModified);
            }
            // The live image icon is scaled to 64 × 64.
            this.buttonLiveImage.Image = Ixberel.Drawing.Functions.Preview(Verifier.Controls.Properties.Resources.StartLiveScan1, new Size(0x40, 0x40));
            // Reload runs after the handlers are attached, so the first content is built from the
            // current document.
            this.Reload();
            this.myToolTip.SetToolTip(this.buttonLiveImage, Ixberel.IO.Localization.Localizator.Translate("MorpheusDeviceView.deviceLiveImageControl.panelToolBox.buttonLiveImage.tooltip", "Start live image"));
        }

        private void Single1DSimplieView_ResultDataModified(object sender, DocumentEventArgs e)
        {
            // A change of result data for this document rebuilds the whole view.
            if (e.Document == base.OwnerDocument)
            {
                this.Reload();
            }
        }

        /// <summary>
        /// Docks panelView to fill panel1 when there is room for its minimum size. Otherwise it
        /// fixes panelView at the minimum size in the direction that does not fit, and lets panel1
        /// scroll. Scroll positions are reset to 0 so the view is not left partly scrolled.
        /// </summary>
        private void Single1DSimplieView_SizeChanged(object sender, EventArgs e)
        {
            // With the designer minimum of 871 × 527 kept in _scrollSize, panel1 at its designer
            // size of 874 × 606 docks panelView.
            if ((this.panel1.Width >= this._scrollSize.Width) && (this.panel1.Height >= this._scrollSize.Height))
            {
                this.panelView.Dock = DockStyle.Fill;
            }
            else
            {
                this.panelView.Dock = DockStyle.None;
                this.panelView.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                if (this.panel1.Width >= this._scrollSize.Width)
                {
                    // Leave room for the vertical scroll bar plus 5 px.
                    this.panelView.Width = (this.panel1.Width - SystemInformation.VerticalScrollBarWidth) - 5;
                    // Wide enough but too short: full width minus the vertical scroll bar, minimum
                    // height, and vertical scrolling.
                    this.panelView.Height = this._scrollSize.Height;
                }
                else if (this.panel1.Height >= this._scrollSize.Height)
                {
                    this.panelView.Height = (this.panel1.Height - SystemInformation.HorizontalScrollBarHeight) - 5;
                    this.panelView.Width = this._scrollSize.Width;
                }
                else
                {
                    // Neither direction fits: the minimum size, minus the scroll bar and 5 px in
                    // each direction.
                    this.panelView.Height = (this._scrollSize.Height - SystemInformation.HorizontalScrollBarHeight) - 5;
                    this.panelView.Width = (this._scrollSize.Width - SystemInformation.VerticalScrollBarWidth) - 5;
                }
                if (this.panel1.HorizontalScroll.Visible)
                {
                    this.panel1.HorizontalScroll.Value = 0;
                }
                if (this.panel1.VerticalScroll.Visible)
                {
                    this.panel1.VerticalScroll.Value = 0;
                }
                this.panelView.SetBounds(0, 0, this.panelView.Width, this.panelView.Height);
            }
            // The header height is checked again, because the new size may have changed the
            // layout.
            if (this.symbologyContent.ProperHeight > this.symbologyContent._originalLabelSymbologyHeight)
            {
                this.ResizePanelView(this.symbologyContent.ProperHeight);
            }
        }

        /// <summary>
        /// Hidden from the property grid. The view reports itself as the simple graphic kind.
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
        /// Setting it changes nothing on screen until the next Reload, which replaces it again.
        /// </summary>
        public Verifier.SymbolResult.ScanResult ScanResult
        {
            get
            {
                return this._scanresult;
            }
            set
            {
                this._scanresult = value;
            }
        }
    }
}
