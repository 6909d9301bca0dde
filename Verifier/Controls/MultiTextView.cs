/*
 * Renders a multi-scan verification report in a scrollable panel and feeds the same content to
 * printing and plain-text export. When the control loads it subscribes to the owner document's
 * events and calls Reload. Reload takes the ScanResult from the owner document and rebuilds each
 * report section with a Create method. It caches them as strings, measures the codeword table, the
 * scan-link bitmap and the symbol preview, and sizes panelDocument to fit. panelDocument_Paint
 * joins the cached strings and draws them line by line, reading tab-separated cells and marker
 * prefixes, then draws the table and images below the text. The print methods read PRINT settings
 * from the user configuration to pick the short or long document and fill it. The long document
 * builds fresh strings instead of using the cached ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    internal partial class MultiTextView : ViewBase, IView, IViewPrint {

        #region Properties
        /// <summary>
        /// Override base class property for identifying the view type.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override ViewTypes ViewType {
            // Returns ViewTypes.Text for every instance, so this report counts as a text view even
            // though it also paints the codeword table, the scan-link bitmap and the symbol
            // preview below the text.
            get { return ViewTypes.Text; }
        }
        /// <summary>
        /// Font used to measure and draw all report text. Its Size multiplies every column-width
        /// and wrap-length formula, so a font set after Reload leaves the cached strings wrapped
        /// for the old size until Reload runs again.
        /// </summary>
        public System.Drawing.Font PrintFont {
            get { return _printFont; }
            set { _printFont = value; }
        }
        /// <summary>
        /// Left margin in pixels for painting and for the printed scan-link image. Reload
        /// multiplies the stored value by the horizontal DPI factor whenever that factor changes,
        /// so a value set here can be scaled on a later reload.
        /// </summary>
        public int MarginX {
            get { return _nMarginX; }
            set { _nMarginX = value; }
        }
        /// <summary>
        /// Top margin in pixels where the first painted text line starts. Unlike the left margin
        /// and the row height, Reload never scales it by the DPI factor.
        /// </summary>
        public int MarginY {
            get { return _nMarginY; }
            set { _nMarginY = value; }
        }
        /// <summary>
        /// Height of one painted row in pixels. Reload multiplies it by the vertical DPI factor and
        /// then uses it to size the panel as line count times row size plus the measured table and
        /// image heights.
        /// </summary>
        public int RowSize {
            get { return _rowSize; }
            set { _rowSize = value; }
        }
        /// <summary>
        /// Exposes the cached result. Reload replaces it with the owner document's
        /// ScanResultMapping on every call, so a value assigned here lasts only until the next
        /// reload.
        /// </summary>
        public Verifier.SymbolResult.ScanResult ScanResult {
            get { return _scanresult; }
            set { _scanresult = value; }
        }
        /// <summary>
        /// Builds a new long-format print document on every read through CreatePrintDocument.
        /// Nothing is cached, so each read re-reads the configuration and regenerates all report
        /// strings.
        /// </summary>
        public System.Drawing.Printing.PrintDocument PrintDoc {
            get { return this.CreatePrintDocument(); }
        }
        /// <summary>
        /// Returns the on-screen scan-link bitmap built during Reload. It is null when the result
        /// has no scan-link data or building failed. The view disposes it on each reload and in
        /// Dispose, so a caller holding it must not rely on it after either.
        /// </summary>
        public Bitmap ScanlinkImage {
            get { return _scanLinkImage; }
        }
        /// <summary>
        /// The print image is cached together with the LCID of the culture it was rendered in,
        /// stored in Tag. A culture change forces a re-render, because labels in the bitmap are
        /// translated.
        /// </summary>
        public Bitmap ScanlinkPrintImage {
            get {
                if(_scanLinkPrintImage != null) {
                    // The LCID in Tag is written either by the render step below or by
                    // CreateScanlinkResultImage, and is compared here with the culture currently
                    // in effect.
                    int lcid = (int)_scanLinkPrintImage.Tag;
                    if(lcid == BasicFunctions.GetCurrentCultureInfo().LCID) {
                        return _scanLinkPrintImage;
                    }
                }
                // Reached with no cached image or with one rendered under another culture. The old
                // bitmap is released before the field is rebuilt so its GDI resources are freed.
                if(_scanLinkPrintImage != null) {
                    _scanLinkPrintImage.Dispose();
                    _scanLinkPrintImage = null;
                }
                // Rendering goes through the hidden grid's DrawToBitmap, so the view is hidden
                // while the grid is refilled. Failures are swallowed, and null is returned when no
                // image could be built.
                this.Hide();
                try {
                    // A null Graphics makes the builder create the bitmap without drawing it, laid
                    // out at the left margin with the chart width. When the result has no
                    // scan-link data the builder returns 0 and the field stays null. An exception,
                    // for example with no result loaded, lands in the empty catch.
                    this.CreateScanlinkResultImage(null, this._nMarginX, 0, nChartWidth, _printFont, _scanresult.ScanLinkRes, ref _scanLinkPrintImage);
                    if(_scanLinkPrintImage != null) {
                        // Stamps the current culture LCID again so the next read of this property
                        // returns the same bitmap without rebuilding it, as long as the culture
                        // does not change.
                        _scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                } catch {
                }
                // Runs whether or not rendering failed, because the catch above swallows every
                // exception. This restores the visibility removed by Hide before the rebuild.
                this.Show();
                return _scanLinkPrintImage;
            }
        }
        #endregion Properties
     
#region Attributes
        #region Private Field
        /// <summary>
        /// Report font, created in the constructor as 12-point Arial. Its Size of 12 is the
        /// multiplier that turns every character-unit column width into pixels.
        /// </summary>
        System.Drawing.Font _printFont;
        /// <summary>
        /// Result that all report sections are built from. Reload sets it from the owner document,
        /// and Dispose clears it.
        /// </summary>
        Verifier.SymbolResult.ScanResult _scanresult;
        /// <summary>
        /// On-screen scan-link bitmap. Every Reload disposes and rebuilds it, and
        /// panelDocument_Paint draws it below the codeword table.
        /// </summary>
        Bitmap _scanLinkImage;
        /// <summary>
        /// Print version of the scan-link bitmap, cached per culture by ScanlinkPrintImage.
        /// ReloadResultData and Dispose drop it.
        /// </summary>
        Bitmap _scanLinkPrintImage;
        /// <summary>
        /// Scaled preview of the scan image, built lazily by CreateSymbolImage. It is kept across
        /// reloads until ReloadResultData or Dispose releases it.
        /// </summary>
        Image _symbolImage;
        /// <summary>
        /// Width of the label column in character units. Multiplied by the font size it gives the x
        /// offset of the second cell, 22 × 12 = 264 px at default settings.
        /// </summary>
        int _column_1_Length = 22;
        /// <summary>
        /// Width in character units of each per-scan grade cell. It is the width argument given to
        /// Functions.FormatString for every child cell of the grade table.
        /// </summary>
        int _column_2_Length = 7;
        /// <summary>
        /// Character-unit step between middle cells, read only by panelDocument_Paint. Reload
        /// scales it with the other widths when the horizontal DPI factor changes.
        /// </summary>
        int _column_Multi_2_Length = 5;
        /// <summary>
        /// Character-unit width of the last column, which holds the bracketed averages and the Pass
        /// or Fail verdicts.
        /// </summary>
        int _column_3_Length = 20;
        /// <summary>
        /// Divisor applied when character-unit widths become wrap lengths in pixels. The label
        /// column alone wraps at 22 × 12 / 1.12 = 235 px, the width used for structure-check field
        /// values.
        /// </summary>
        float _displayFactor = 1.12F;
        /// <summary>
        /// Left margin in pixels. Every painted line, the codeword table, the scan-link image and
        /// the symbol preview start at this x position.
        /// </summary>
        int _nMarginX = 40;
        /// <summary>
        /// Top margin in pixels. With the default of 40, the first report line is drawn at y = 40.
        /// </summary>
        int _nMarginY = 40;
        /// <summary>
        /// Row height in pixels. Lines with the large marker use 1.2 times this value, and the
        /// symbol caption reserves two rows.
        /// </summary>
        int _rowSize = 20;
        #endregion

        #region Report strings
        /// <summary>
        /// Contact section: software version, file name, address block, responsible person, order
        /// number and profile. The comment and title handlers rebuild it directly, ahead of their
        /// own full Reload.
        /// </summary>
        private string _contactString = String.Empty;
        /// <summary>
        /// Measurement header from CreateHeader: aperture, light, GUID, date, device identification
        /// and calibration lines.
        /// </summary>
        private string _header = String.Empty;
        /// <summary>
        /// Symbology and human-readable code content from CreateHumanReadable, both marked for the
        /// large bold font.
        /// </summary>
        private string _codeContent = String.Empty;        
        /// <summary>
        /// Main result section from CreateCenAnsiTable: verdict, error lists, summaries and the
        /// per-scan grade table.
        /// </summary>
        private string _ansiTable = String.Empty;
        /// <summary>
        /// User comment rendered by ReloadComment, with blue-marked lines.
        /// </summary>
        private string _commentString = String.Empty;
        /// <summary>
        /// Structure check section. It is empty when no check object exists or its status is None.
        /// </summary>
        private string _structureinfoString = String.Empty;
        /// <summary>
        /// Database section. It is empty when the result has no database data.
        /// </summary>
        private string _adbinfoString = String.Empty;
        /// <summary>
        /// Layout width in pixels for the codeword table, the images and the banners. It stays at
        /// 800 until the first Reload computes it from the margin and column widths.
        /// </summary>
        private int nChartWidth = 800;
       #endregion
#endregion

        #region Construktor
        /// <summary>
        /// InitializeComponent must run first, because the lines below act on the grid and the
        /// columns it creates.
        /// </summary>
        public MultiTextView() {
            this.InitializeComponent();

            // Default report font. The fonts set in the designer for the caption, the panel and
            // the grid are separate objects and do not follow this one.
            _printFont = new System.Drawing.Font("Arial", 12.0F);

            // The scan-link grid has to be visible for DrawToBitmap to render rows. It is moved
            // off-screen at x = -1000 so the user never sees it.
            this.dataGridViewScanlink.Visible = true;
            this.dataGridViewScanlink.SetBounds(-1000, 0, this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height);
        }
        #endregion construktor
        
        #region Events

        #region Userinterface events

        /// <summary>
        /// The document events are subscribed here and unsubscribed in Dispose. Both lists must
        /// stay identical, or handlers keep the disposed view alive.
        /// </summary>
        private void MultiTextView_Load(object sender, System.EventArgs e) {
            // OwnerDocument must be assigned before the control loads, because it is dereferenced
            // here without a check. Each subscription here has a matching removal in Dispose.
            OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(this.OwnerDocument_CultureModified);
            OwnerDocument.TitleModified += new DocumentEventHandler(this.OwnerDocument_TitleModified);
            // ResultDataModified exists only on the two concrete document types, so it is reached
            // through a type test. Owners of any other type get no result-change updates.
            if(OwnerDocument is ScanDocument)
                (OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(MultiTextView_ResultDataModified);
            else if(OwnerDocument is IndividualScanDocument)
                (OwnerDocument as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(MultiTextView_ResultDataModified);
            // Builds all report strings and the panel size for the first time, now that the
            // subscriptions are in place.
            Reload();
        }

        /// <summary>
        /// Handles result changes from the owner document. Events carrying a different document are
        /// ignored.
        /// </summary>
        private void MultiTextView_ResultDataModified(object sender, DocumentEventArgs e) {
            if(e.Document == OwnerDocument) {
                // Goes through ReloadResultData rather than Reload, so the print bitmap and the
                // symbol preview built from the old result are released first.
                ReloadResultData();
            }
        }

        /// <summary>
        /// Moves focus to the document panel whenever the view becomes visible. Hiding the view
        /// raises this event too, but the focus call then does not run.
        /// </summary>
        private void MultiTextView_VisibleChanged(object sender, System.EventArgs e) {
            if(Visible)
                panelDocument.Select();           
        }

        /// <summary>
        /// Unlike the title and culture handlers, this one makes no document check, so every
        /// CommentModified event raised by the owner rebuilds the view.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e) {
            string actionString = e.ActionString;
            // The comment text is rebuilt only for actions whose name starts with "Comment". The
            // contact block is rebuilt for every action, and the full Reload below rebuilds it
            // again anyway.
            if(actionString.StartsWith("Comment")) {
                _commentString = ReloadComment();
            }
            try {
                // A failure while building the contact block is swallowed, so the full reload and
                // repaint below still run.
                _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
            } catch {
            }
            // Reload rebuilds every section and resizes the panel. Refresh then forces an
            // immediate repaint instead of waiting for the next invalidation.
            this.Reload();
            panelDocument.Refresh();
        }

        /// <summary>
        /// Title changes refresh the caption and the contact block. The contact block's file-name
        /// line depends on the document name and on its saved state.
        /// </summary>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e) {
            if(e.Document == OwnerDocument) {
                // Updates the caption text, including the not-saved prefix, before the strings are
                // rebuilt.
                ReloadTitel();
                try {
                    _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
                } catch {
                }
                this.Reload();
                panelDocument.Refresh();
            }
        }
        /// <summary>
        /// Treats configuration changes as possible language changes. The control's own labels are
        /// passed to Localizator.Translate, then Reload rebuilds the report strings, which look up
        /// their translations when they are built.
        /// </summary>
        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e) {
            if(e.Document == OwnerDocument) {
                Localizator.Translate(this);
                this.Reload();
            }
        }
        #endregion


        /// <summary>
        /// Paint the documet-area in the specified graphics object
        /// </summary>
        private void panelDocument_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            int counter = 0;
            string printString = "";
            string allPrintString = "";
            StringReader reader;
            int nlocationX, nlocationY, columnStep;
            string[] partStrings;
            string fontChangeSting;
            Font formFont, boldFont, boderFont;
            StringFormat myStringFormat ;

            // The concatenation order must match ToText and Reload, or the painted page, the
            // exported text and the computed panel height drift apart.
            allPrintString = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString + _ansiTable;
            // The whole report is re-read line by line on every paint. Only the section strings
            // are cached, so any change to those fields shows on the next paint.
            reader = new StringReader(allPrintString);
            // The first line is drawn at the top margin, 40 px by default. Each later line moves
            // down by its own row height.
            nlocationY = _nMarginY;
            // Middle columns advance by the narrower multi-scan width (5 * 12 = 60 px at default
            // settings). This lets many per-scan grades fit on one line.
            columnStep = (int)(_column_Multi_2_Length * _printFont.Size);
            // Every line starts its first cell at the left margin, 40 px by default.
            nlocationX = _nMarginX;
            // The bold 12-point and bold 14-point fonts share the print font's family, but their
            // sizes are fixed and do not follow PrintFont.Size.
            boldFont = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
            boderFont = new Font(_printFont.FontFamily, 14, FontStyle.Bold);
            // One default StringFormat is shared by every DrawString call in this method.
            myStringFormat = new StringFormat();
            int rowLength = 0;
            

            //for demo results
            int positionY = 50;
            // The demo and pre-release banners are painted before the text, so report lines draw
            // over them.
            if (this._scanresult != null &&
                Verifier.Device.LicencedFeature.Contains(this._scanresult.Features, LicencedFeatures.DemoMode))
            {
                Font fontDemo = new Font("Arial", 40, FontStyle.Italic);
                // The demo text starts at a quarter of the chart width, 194 px for a 779-px chart.
                // The first copy is drawn 50 px below the top of the panel.
                e.Graphics.DrawString("D E M O", fontDemo, Brushes.Yellow, (int)(0.25 * this.nChartWidth), positionY, myStringFormat);
                // The second copy starts 50 px above the panel's bottom edge, so its position
                // follows the height set by Reload.
                e.Graphics.DrawString("D E M O", fontDemo, Brushes.Yellow, (int)(0.25 * this.nChartWidth), panelDocument.Height - positionY, myStringFormat);
            }
            //pre release
            if (this._scanresult != null && this._scanresult.IsPreRelease)
            {
                // The pre-release banner uses the same 40-point italic yellow font on the same top
                // line as the demo banner, so both can show at once.
                Font fontDemo = new Font("Arial", 40, FontStyle.Italic);
                string strDemo = "P  R E    R E L E A S E";
                // It starts at a tenth of the chart width, 77 px for a 779-px chart, which is left
                // of the demo banner's start.
                e.Graphics.DrawString(strDemo, fontDemo, Brushes.Yellow, (int)(0.1f * this.nChartWidth), positionY, myStringFormat);
            }

            rowLength = _rowSize;

            // Each line is split at tabs. The first cell is drawn at the left margin and every
            // later cell starts one fixed column step to the right. Marker prefixes select the
            // font or colour and are stripped before drawing.
            do {
                // ReadLine splits on line breaks, so each section must end its lines with a
                // newline for the next section to start on a new row.
                printString = reader.ReadLine();
                if(printString != null) {
                    nlocationX = _nMarginX;
                    // A line without a tab yields a single part and takes the single-cell branch
                    // further down.
                    partStrings = printString.Split(new char[] { '\t' });
                    formFont = _printFont;
                    rowLength = _rowSize;

                    if(partStrings.Length > 1) {
                        if(partStrings[0].StartsWith(SpecialSymbols.LargeSymbol)) {
                            formFont = boderFont;
                            partStrings[0] = partStrings[0].Substring(SpecialSymbols.LargeSymbol.Length);
                            // Lines with the large marker use a 14-pt bold font and 1.2 times the
                            // row height (20 becomes 24 at default settings).
                            rowLength = (int)(_rowSize * 1.2);
                        } else if(partStrings[0].StartsWith(SpecialSymbols.BoldSymbol)) {
                            formFont = boldFont;
                            partStrings[0] = partStrings[0].Substring(SpecialSymbols.BoldSymbol.Length);
                        }

                        // The first cell is always drawn in black. The markers only change its
                        // font and row height.
                        e.Graphics.DrawString(partStrings[0], formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                        // The second cell starts 264 px to the right of the margin at default
                        // settings (22 × 12). Each cell after that advances by columnStep.
                        nlocationX = nlocationX + (int)(_column_1_Length * _printFont.Size);
                        // The loop covers only the middle cells. The last cell is drawn after the
                        // loop, so a line with exactly two cells skips the loop entirely.
                        for(int index = 1; index < partStrings.Length - 1; index++) {
                            // Red and brown markers colour only the cell they prefix. Middle cells
                            // without a marker are drawn in blue.
                            if(partStrings[index].StartsWith(SpecialSymbols.RedSymbol)) {
                                fontChangeSting = partStrings[index].Substring(SpecialSymbols.RedSymbol.Length);
                                // A cell wrapped in square brackets is drawn in black with its
                                // first and last characters removed. Average values in the grade
                                // table are written as "[ x ]".
                                if(fontChangeSting.StartsWith("[")) {
                                    // Trim and then Substring(1, length − 2) remove the first and
                                    // last characters, so "[ 3.5 ]" is drawn as " 3.5 ".
                                    e.Graphics.DrawString(fontChangeSting.Trim().Substring(1, fontChangeSting.Trim().Length - 2), formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                                } else {
                                    e.Graphics.DrawString(fontChangeSting, formFont, Brushes.Red, nlocationX, nlocationY, myStringFormat);
                                }
                            } else if(partStrings[index].StartsWith(SpecialSymbols.BrownSymbol)) {
                                fontChangeSting = partStrings[index].Substring(SpecialSymbols.BrownSymbol.Length);
                                if(fontChangeSting.StartsWith("[")) {
                                    e.Graphics.DrawString(fontChangeSting.Trim().Substring(1, fontChangeSting.Trim().Length - 2), formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                                } else {
                                    e.Graphics.DrawString(fontChangeSting, formFont, Brushes.Brown, nlocationX, nlocationY, myStringFormat);
                                }
                            } else if(partStrings[index].StartsWith("[")) {
                                // Unmarked middle cells in brackets, such as the bar-deviation and
                                // reflectance values, are drawn in black without their brackets.
                                e.Graphics.DrawString(partStrings[index].Trim().Substring(1, partStrings[index].Trim().Length-2), formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                            } else {
                                // Plain middle cells are drawn in blue. Per-scan grades without an
                                // error or warning marker appear this way.
                                e.Graphics.DrawString(partStrings[index], formFont, Brushes.Blue, nlocationX, nlocationY, myStringFormat);
                            }
                            // Every middle cell advances the x position by the same step, whatever
                            // the text's width, so the columns line up only if each row has the
                            // same cell count.
                            nlocationX = nlocationX + columnStep;
                        }
                        // The last cell only strips brackets when it has no colour marker. A
                        // red-marked bracketed last cell is drawn black with its brackets kept.
                        if(partStrings[partStrings.Length - 1].StartsWith(SpecialSymbols.RedSymbol)) {
                            fontChangeSting = partStrings[partStrings.Length - 1].Substring(SpecialSymbols.RedSymbol.Length);
                            if(fontChangeSting.StartsWith("[")) {
                                e.Graphics.DrawString(fontChangeSting, formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                            } else {
                                e.Graphics.DrawString(fontChangeSting, formFont, Brushes.Red, nlocationX, nlocationY, myStringFormat);
                            }
                        } else if(partStrings[partStrings.Length - 1].StartsWith("[")) {
                            // An unmarked bracketed last cell, such as the "[ Average ]" header or
                            // an average value, is drawn in black with its brackets kept.
                            e.Graphics.DrawString(partStrings[partStrings.Length - 1], formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                        } else {
                            // A plain last cell is blue, the same as plain middle cells.
                            e.Graphics.DrawString(partStrings[partStrings.Length - 1], formFont, Brushes.Blue, nlocationX, nlocationY, myStringFormat);
                        }
                    } else {
                        // The bold lines built in this file all contain a tab, so they take the
                        // multi-cell branch. This branch checks for the size marker and then for
                        // one colour marker.
                        formFont = _printFont;
                        if(printString.StartsWith(SpecialSymbols.LargeSymbol)) {
                            formFont = boderFont;
                            printString = printString.Substring(SpecialSymbols.LargeSymbol.Length);
                            rowLength = (int)(_rowSize * 1.2);
                        }

                        // Only one colour marker is honoured, checked after the size marker has
                        // been stripped, so a line may combine the large marker with one colour.
                        if(printString.StartsWith(SpecialSymbols.RedSymbol)) {
                            e.Graphics.DrawString(printString.Substring(SpecialSymbols.RedSymbol.Length), formFont, Brushes.Red, nlocationX, nlocationY, myStringFormat);
                        } else if(printString.StartsWith(SpecialSymbols.BlueSymbol)) {
                            e.Graphics.DrawString(printString.Substring(SpecialSymbols.BlueSymbol.Length), formFont, Brushes.Blue, nlocationX, nlocationY, myStringFormat);
                        } else if(printString.StartsWith(SpecialSymbols.BrownSymbol)) {
                            e.Graphics.DrawString(printString.Substring(SpecialSymbols.BrownSymbol.Length), formFont, Brushes.Brown, nlocationX, nlocationY, myStringFormat);
                        } else if(printString.StartsWith(SpecialSymbols.TableSymbol)) {
                            // The table marker is removed and the rest of the line is drawn in
                            // black.
                            e.Graphics.DrawString(printString.Substring(SpecialSymbols.TableSymbol.Length), formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                        } else {
                            e.Graphics.DrawString(printString, formFont, Brushes.Black, nlocationX, nlocationY, myStringFormat);
                        }
                    }
                    counter++;
                    // rowLength is reset at the top of each iteration, so a large line enlarges
                    // only its own row, 24 px instead of 20 at default settings.
                    nlocationY = nlocationY + rowLength;
                }
            } while(printString != null);

            // Everything below the text is placed at the running y position: the codeword table,
            // then the scan-link image, then the symbol picture. This must stay in step with the
            // height summed in Reload.
            int tableLength = Single2DTextView.CreateCodeWordTable(e.Graphics, this._nMarginX, nlocationY, this.nChartWidth,
                _defaultRowHeight, _defaultCodewordTableHeight, this._printFont, this._scanresult, true);
            // CreateCodeWordTable returns the height it used, so the scan-link image and the
            // symbol preview follow directly below the table.
            nlocationY += tableLength;

            // The bitmap built by Reload is drawn as it is. No rebuild happens during painting, so
            // a culture change shows only after the next reload.
            if (this._scanLinkImage != null)
            {
                nlocationY += 10;
                e.Graphics.DrawImage(this._scanLinkImage,
                    this._nMarginX, nlocationY, this._scanLinkImage.Width, this._scanLinkImage.Height);
                nlocationY += this._scanLinkImage.Height + 10;
            }

            //image
            if (this._symbolImage != null)
            {
                // This call only runs when a preview already exists, so painting never builds the
                // preview. Reload's measuring call builds it.
                this.CreateSymbolImage(e.Graphics, this._nMarginX, nlocationY,
                    this.nChartWidth, ref this._symbolImage);
            }
		}

        #endregion

        #region Creator

        /// <summary>
        /// Builds the contact block as newline-separated lines. versionPrinted, companyPrinted and
        /// fileName decide whether the version, the address and the file name appear. The
        /// responsible, order-number and profile lines are added whenever their values are present.
        /// </summary>
        protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
        {
            StringBuilder contactString = new StringBuilder();
            // The second-column wrap width is the second and third column plus 20 units, scaled by
            // font size over the display factor. At default settings this is (7+20+20) * 12 / 1.12
            // = 503.
            int maxLength = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
            bool blurHeader = false;

            // A non-empty software version is followed by a blank row.
            if(versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty) {
                contactString.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
            }

            if(fileName)
            {
                try {
                    // The label is translated and followed by a colon. Six spaces then separate it
                    // from the name instead of a tab.
                    string strHead = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FileName", "File name")+":";
                    bool fileModified = false;
                    // CreateFileNameString reports through fileModified whether the document has
                    // unsaved changes. That flag chooses the red marker passed as the line prefix.
                    string fileNameText = Single2DTextView.CreateFileNameString(OwnerDocument, ref fileModified);
                    string strLight = fileModified ? SpecialSymbols.RedSymbol : "";
                    // The file name may use the full width, (22+7+20+20) × 12 / 1.12 = 739 px at
                    // default settings, which is wider than the 503-px second column.
                    int lineLength = (int)((_column_1_Length + _column_2_Length + _column_3_Length +20)*_printFont.Size/_displayFactor);
                    contactString.Append(Functions.PrintStringWithManyRows(strHead + "      "+fileNameText, lineLength, _printFont, true, strLight));
                    contactString.Append("\n");
                } catch { }
            }
            
            if(companyPrinted) {
                // Address parts are written only when non-empty. Contact, then department and
                // company on one line, then street, city and country on the next, each part ending
                // with its own separator.
                if(adminData.Contact != null && adminData.Contact != string.Empty) {
                    contactString.AppendFormat("{0}\n", adminData.Contact);
                    blurHeader = true;
                }
                if(adminData.Department != null && adminData.Department != string.Empty) {
                    contactString.AppendFormat("{0}, ", adminData.Department);
                    blurHeader = true;
                }
                if(adminData.Company != null && adminData.Company != string.Empty) {
                    contactString.AppendFormat("{0}\n", adminData.Company);
                    blurHeader = true;
                }
                if(adminData.Street != null && adminData.Street != string.Empty) {
                    contactString.AppendFormat("{0}, ", adminData.Street);
                    blurHeader = true;
                }
                if(adminData.City != null && adminData.City != string.Empty) {
                    contactString.AppendFormat("{0} ", adminData.City);
                    blurHeader = true;
                }
                if(adminData.Country != null && adminData.Country != string.Empty) {
                    contactString.AppendFormat("{0}\n", adminData.Country);
                    blurHeader = true;
                }
                if(adminData.Note != null && adminData.Note != string.Empty) {
                    contactString.AppendFormat("{0}\n", adminData.Note);
                    blurHeader = true;
                }
                // The blank separator row appears only when at least one address part was written,
                // so an empty address leaves no gap.
                if(blurHeader)
                    contactString.Append("\n");
            }

            // Reset so the second blank row depends only on the responsible, order-number and
            // profile lines.
            blurHeader = false;
            // Responsible is compared only against the empty string. A null value is not treated
            // as empty here.
            if(adminData.Responsible != string.Empty) {
                string strTitle = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Responsible", "Responsible")+":";
                string strResp = adminData.Responsible;
                // With an alias, the value reads alias(name), with no space before the opening
                // bracket.
                if(adminData.UserAlias.Length > 0)
                    strResp = adminData.UserAlias + "(" + strResp + ")";
                contactString.AppendFormat("{0}\t{1}\n", Functions.FormatString(strTitle, _column_1_Length, -1), strResp);
                // Only the first user role is printed, and only when it is non-empty.
                if(adminData.GetUserRole(0).Length > 0) {
                    strTitle = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UserRole", "User Role")+":";
                    contactString.AppendFormat("{0}\t{1}\n", Functions.FormatString(strTitle, _column_1_Length, -1), adminData.GetUserRole(0));
                }
                blurHeader = true;
            }

            if(adminData.Ordernumber != string.Empty) {
                // A long order number wraps inside the 503-px second column, and continuation
                // lines stay under the value rather than the label.
                contactString.Append(Functions.PrintStringWithManyRowsInSecondColumn(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number")+":",
                    adminData.Ordernumber, "", "", _column_1_Length, maxLength, _printFont, false));
                blurHeader = true;
            }
            
            // The profile line is skipped when no result is cached yet or when the profile name is
            // empty.
            if(this._scanresult != null && !String.IsNullOrEmpty(this._scanresult.ProfileName)) {
                contactString.Append(Functions.PrintStringWithManyRowsInSecondColumn(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Profile", "Profile")+":",
                    this._scanresult.ProfileName, "", "", _column_1_Length, maxLength, _printFont, false));
                blurHeader = true;
            }

            if(blurHeader)
                contactString.Append("\n");
            return contactString.ToString();
        }

        /// <summary>
        /// Builds the measurement header as label-tab-value lines. It returns an empty string when
        /// no result is loaded, so early events that call it before Reload produce no header.
        /// </summary>
        private string CreateHeader() {
            if(_scanresult == null)
                return string.Empty;
            StringBuilder headString = new StringBuilder();
            string strItem = string.Empty;
            string strValue = string.Empty;
            string strTotal = string.Empty;

            strItem = "Aperture";
            // The English text is set first and passed by ref, so it serves as the fallback for
            // the translation lookup. The same pattern repeats for every label below.
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Aperture", ref strItem);
            strItem = strItem + ":";
            // Each label is fitted to the 22-character first column before the tab, so values line
            // up under the second-column offset.
            strItem = Functions.FormatString(strItem, _column_1_Length, -1);
            strItem = strItem + "\t";
            try
            {
                // The aperture string must parse as an integer, or "---" is shown. Values below 10
                // drop their first character, which assumes a leading digit such as a zero. The
                // millimetre value is mils × 0.0254, so 6 gives 0.152 mm.
                int aperture = int.Parse(_scanresult.Aperture);
                float apertureInMM = aperture * 0.0254f;
                if (aperture < 10)
                {
                    strItem = strItem + _scanresult.Aperture.Substring(1) + " mil, " + apertureInMM.ToString("F3") + " mm";
                }
                else
                {
                    // Two-digit and longer values are printed as stored. "10" gives 10 mil, 0.254
                    // mm.
                    strItem = strItem + _scanresult.Aperture + " mil, " + apertureInMM.ToString("F3") + " mm";
                }

            }
            catch (Exception exc)
            {
                exc.ToString();
                // Parse failures and a null aperture both end here and show "---" in the value
                // cell.
                strItem = strItem + "---";
            }

            headString.Append(strItem + "\n");

            strItem = "Kind of Light";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light", ref strItem);
            strItem = strItem + ":";
            strItem = Functions.FormatString(strItem, _column_1_Length, -1);
            strItem = strItem + "\t";
        
            // The camera-based device types show light source, objective and resolution. All other
            // devices show the plain light kind. The same list is repeated below and in
            // CreateCenAnsiTable, so every copy must change together.
            if (this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLV ||
                this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVPlus ||
                this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCube ||
                this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCubePlus ||
                this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2D ||
                this._scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2DPlus)
            {
                // Camera-based types use GetLightSourceString(true). The verdict line in
                // CreateCenAnsiTable calls it with false.
                strItem = strItem + this._scanresult.GetLightSourceString(true);
                headString.Append(strItem + "\n");

                strItem = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Objective", "Objective");
                strItem = strItem + ":";
                strItem = Functions.FormatString(strItem, _column_1_Length, -1);
                strItem = strItem + "\t";
                strItem = strItem + this._scanresult.ObjectiveText;

                
                // The resolution is appended only for a positive image scale, with one decimal. A
                // scale of 12.5 adds "Resolution 12.5" and the micrometre symbol.
                if (this._scanresult.ImageScale > 0)
                {
                    strTotal = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
                    strTotal = strTotal + " " + this._scanresult.ImageScale.ToString("F1") + ResultNode.MicrometerSymbol;
                    strItem += ", " + strTotal;
                }
            }
            else if (this._scanresult.KindofLight != null)
            {
                // When the light kind is null, nothing follows the tab, so the line shows only the
                // label.
                strItem = strItem + this._scanresult.KindofLight;
            }

            headString.Append(strItem + "\n");

            strItem = "GUID";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GUID", ref strItem);
            strItem = strItem + ":";
            strItem = Functions.FormatString(strItem, _column_1_Length, -1);
            strItem = strItem + "\t";
            // The GUID value comes from Functions.FormatGUID, which is given the whole result.
            strItem = strItem + Functions.FormatGUID(_scanresult);
            headString.Append(strItem + "\n");

            strItem = "Date";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeasureDate", ref strItem);
            strItem = strItem + ":";
            strItem = Functions.FormatString(strItem, _column_1_Length, -1);
            strItem = strItem + "\t";
            // The date is formatted by DateTimeFormatHelper, so its layout follows that helper
            // rather than the current culture's default.
            strItem = strItem + DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
            headString.Append(strItem + "\n");

            // The serial-number line is prepared once and then appended in whichever device branch
            // applies below.
            string serialNumberText = "Device Serial Number";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref serialNumberText);
            serialNumberText += ":";
            serialNumberText = Functions.FormatString(serialNumberText, _column_1_Length, -1);
            serialNumberText += string.Format("\t{0}\n", _scanresult.SerialNumberText);

            if (this._scanresult.DeviceType == DeviceTypes.DevMLV ||
                this._scanresult.DeviceType == DeviceTypes.DevMLVPlus ||
                this._scanresult.DeviceType == DeviceTypes.DevMLVCube ||
                this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus ||
                this._scanresult.DeviceType == DeviceTypes.DevCK2D ||
                this._scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
                // With an unknown objective only the serial number is written. The device and
                // camera lines are skipped.
                if (_scanresult.Objective != Verifier.Device.ObjectiveType.Unknown)
                {
                    if (_scanresult.DeviceVersion != null) {
                        strItem = "Device";
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Device", ref strItem);
                        strItem = strItem + ":";
                        strItem = Functions.FormatString(strItem, _column_1_Length, -1);

                        strTotal = DeviceType.Text(_scanresult.SerialNumber);
                        // The device line shows the text DeviceType.Text returns for the serial
                        // number, followed by the device version in "(V.x)" form.
                        headString.AppendFormat("{0}\t{1} (V.{2})\n", strItem, strTotal, _scanresult.DeviceVersion);
                    }

                    headString.Append(serialNumberText);

                    // The camera serial number is added only for the two cube types.
                    if (this._scanresult.DeviceType == DeviceTypes.DevMLVCube ||
                        this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
                    {
                        strItem = "Camera Serial Number";
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref strItem);
                        strItem = strItem + ":";
                        strItem = Functions.FormatString(strItem, _column_1_Length, -1);
                        headString.AppendFormat("{0}\t{1}\n",
                            strItem, _scanresult.CameraSerialNumber);
                    }
                }
                else
                {
                    headString.Append(serialNumberText);
                }

                // The check reads SWVersion.SWVersion, but the line prints the SWVersion object
                // itself, and AppendFormat uses its ToString.
                if (_scanresult.SWVersion.SWVersion != null) {
                    strItem = "Verifier";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Verifier", ref strItem);
                    strItem = strItem + ":";
                    strItem = Functions.FormatString(strItem, _column_1_Length, -1);
                    headString.AppendFormat("{0}\tSoftware V.{1}\n", strItem, _scanresult.SWVersion);
                }
            }
            else
            {
                strItem = "Device";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Device", ref strItem);
                strItem = strItem + ":";
                strItem = Functions.FormatString(strItem, _column_1_Length, -1);

                strTotal = DeviceType.Text(_scanresult.SerialNumber);
                // For these device types the "(V.x)" part carries the software version instead of
                // a device version.
                headString.AppendFormat("{0}\t{1} (V.{2})\n", strItem, strTotal, _scanresult.SWVersion);
                headString.Append(serialNumberText);

                // The laser head line reads CameraSerialNumber for the two LS2020 types.
                if (this._scanresult.DeviceType == DeviceTypes.LS2020 ||
                    this._scanresult.DeviceType == DeviceTypes.LS2020Plus)
                {
                    strItem = "Laser head S/N";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.LaserHeadSerialNumber", ref strItem);
                    strItem = strItem + ":";
                    strItem = Functions.FormatString(strItem, _column_1_Length, -1);
                    headString.AppendFormat("{0}\t{1}\n",
                        strItem, _scanresult.CameraSerialNumber);
                }
            }

            // The calibration block is wrapped to the same second-column width used by the contact
            // block.
            int lineLength = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
            // The calibration lines come from Single2DTextView's shared builder and use the same
            // first-column width as the rest of this header.
            headString.Append(Single2DTextView.CreateCalibrationInfoString(_scanresult, _printFont, _column_1_Length, lineLength));

            // A row holding a single space ends the header and separates it from the code content.
            headString.Append(" \n");

            return headString.ToString();
        }

        /// <summary>
        /// Builds the symbology line and the human-readable content. Both carry the large marker,
        /// so they paint in 14-point bold at 1.2 times the row height.
        /// </summary>
        private string CreateHumanReadable() {
            string printString = string.Empty;
            string fieldValue = string.Empty;
            if(_scanresult == null)
                return string.Empty;

            // Symbologies.None suppresses the symbology line entirely.
            if(_scanresult.Symbology != Symbologies.None) {
                fieldValue = "Symbology";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbology", ref fieldValue);
                fieldValue = fieldValue + ":";
                fieldValue = Functions.FormatString(fieldValue, _column_1_Length, -1);
                fieldValue = fieldValue + "\t";
                // The stored name, or the enum name when none is stored, is the fallback text. The
                // translation key is always built from the enum name.
                string symbologyName = string.IsNullOrEmpty(_scanresult.SymbologyName) ? this._scanresult.Symbology.ToString() : this._scanresult.SymbologyName;
                Ixberel.IO.Localization.Localizator.Translate("Symbology.Text."+this._scanresult.Symbology.ToString(), ref symbologyName);
                // The large marker goes at the very start of the line, where panelDocument_Paint
                // looks for it before splitting the first cell.
                fieldValue = String.Concat(SpecialSymbols.LargeSymbol, fieldValue, symbologyName);
                printString = printString + fieldValue + "\n";
            }

            if(_scanresult.HumanRead != null && _scanresult.HumanRead.Length > 0) {
                // The wrap width is the 503-px second column at default settings. Five pixels less
                // is passed on for wrapping.
                int tableWidth = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
                // Code content is marked red whenever the overall light is red.
                string color = _scanresult.StatusLight == ResultLights.Fail ? SpecialSymbols.RedSymbol : "";
                fieldValue = Functions.PrintStringWithManyRowsInSecondColumn(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
                    _scanresult.HumanRead, SpecialSymbols.LargeSymbol, color, _column_1_Length, tableWidth - 5, new Font(_printFont.FontFamily, 14, FontStyle.Bold), true);
                printString = printString + fieldValue + "\n";
            }
            return printString;
        }

        /// <summary>
        /// Builds the database section from the first dataset: identifier, trigger or layout,
        /// offer, descriptions, price, validity and dates. The look-up verdict and an optional
        /// value verdict follow.
        /// </summary>
        private string CreateADBInfo() {
            if(_scanresult == null)
                return string.Empty;

            // The database section is dropped when no result exists or its status is exactly
            // Ignored.
            if(_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == ResultStatus.None)
                return string.Empty;
            
            StringBuilder strADBContent = new StringBuilder();
            int maxLength = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
            // The section title line has no tab, so it paints as one black cell.
            strADBContent.AppendFormat("{0}:\n", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));
            // Only the first dataset is shown. The labels switch between serial-number and trigger
            // wording for ADB measurements and barcode and layout wording otherwise.
            if(_scanresult.ADBResult.Datasets.Count > 0) {
                // The label depends on the measurement type. ADB measurements use the
                // serial-number and trigger wording, all others the barcode and layout wording.
                strADBContent.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", _scanresult.MeasureType==MeasureTypes.ADB ? Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number"):Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), _column_1_Length, -1),
                    _scanresult.ADBResult.Datasets[0].BarCode);
                strADBContent.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", _scanresult.MeasureType == MeasureTypes.ADB ? Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger"):Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")), _column_1_Length, -1),
                    _scanresult.MeasureType == MeasureTypes.ADB ? _scanresult.ADBResult.Datasets[0].Trigger : _scanresult.ADBResult.Datasets[0].Layout);
                if(_scanresult.ADBResult.Datasets[0].Offer != null) {
                    if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType)) {
                        // When an offer type exists, the label gains the type label in brackets
                        // and the value shows the type after the offer, for example "12 [A]".
                        strADBContent.AppendFormat("{0}\t{1} [{2}]\n",
                            Functions.FormatString(string.Format("   {0} [{1}]:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"), !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.OfferTypeLabel)? _scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")), _column_1_Length, -1),
                            _scanresult.ADBResult.Datasets[0].Offer,
                            _scanresult.ADBResult.Datasets[0].OfferType);
                    } else {
                        strADBContent.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), _column_1_Length, -1),
                            _scanresult.ADBResult.Datasets[0].Offer);
                    }
                }
                string label;
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description)) {
                    // Labels taken from DatasetGWW replace the translated defaults whenever they
                    // are non-empty. The same rule applies to each label below.
                    label = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
                        // Description, condition and the additional descriptions can be long, so
                        // they wrap in the second column instead of forming a single tab cell.
                        strADBContent.Append(Functions.PrintStringWithManyRowsInSecondColumn(label,
                        _scanresult.ADBResult.Datasets[0].Description,
                        "", "", _column_1_Length, maxLength, _printFont, false));
                }
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Price)) {
                    strADBContent.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.PriceLabel) ? _scanresult.ADBResult.DatasetGWW.PriceLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].Price);
                }
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Condition)) {
                    label = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ConditionLabel) ? _scanresult.ADBResult.DatasetGWW.ConditionLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
                    strADBContent.Append(Functions.PrintStringWithManyRowsInSecondColumn(label,
                        _scanresult.ADBResult.Datasets[0].Condition, 
                        "", "", _column_1_Length, maxLength, _printFont, false));
                }
                // The label is built before the emptiness check and is used only when the value
                // exists.
                label =  string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription1)) {
                    strADBContent.Append(Functions.PrintStringWithManyRowsInSecondColumn(label,
                        _scanresult.ADBResult.Datasets[0].AdditionalDesription1, 
                        "", "", _column_1_Length, maxLength, _printFont, false));
                }
                label =  string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription2)) {
                    strADBContent.Append(Functions.PrintStringWithManyRowsInSecondColumn(label,
                        _scanresult.ADBResult.Datasets[0].AdditionalDesription2,
                        "", "", _column_1_Length, maxLength, _printFont, false));
                }
                label =  string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription3)) {
                    strADBContent.Append(Functions.PrintStringWithManyRowsInSecondColumn(label,
                        _scanresult.ADBResult.Datasets[0].AdditionalDesription3,
                        "", "", _column_1_Length, maxLength, _printFont, false));
                }
                // With both dates present they share one line, "from-value, to-label to-value".
                // With only one present, it gets a line of its own.
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom) &&
                    !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo)) {
                    strADBContent.AppendFormat("{0}\t{1}, {2} {3}\n",
                        Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].ValidFrom,
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"),
                        _scanresult.ADBResult.Datasets[0].ValidTo);
                } else {
                    if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom)) {
                        strADBContent.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length, -1),
                            _scanresult.ADBResult.Datasets[0].ValidFrom);
                    }
                    if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo)) {
                        strADBContent.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _column_1_Length, -1),
                            _scanresult.ADBResult.Datasets[0].ValidTo);
                    }
                }
                // Feature: Production date
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ProductDates)) {
                    // Each date field is written only when it is non-empty, under a translated
                    // label with a three-space indent.
                    strADBContent.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].ProductDates);
                }
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].DueDates)) {
                    strADBContent.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].DueDates);
                }
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].PackDates)) {
                    strADBContent.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].PackDates);
                }
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].BestBeforDates)) {
                    strADBContent.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].BestBeforDates);
                }
                if(!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ExpirationDates)) {
                    strADBContent.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].ExpirationDates);
                }
            }

            // The look-up line is written even when there are no datasets, because it depends only
            // on the look-up result.
            strADBContent.Append(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
            strADBContent.Append("\t");
            string args = string.Empty;
            // NotFound shows "Not found". Every other result value shows "Found".
            if (_scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
                args = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found");
            else
                args = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Found", "Found");
            // The verdict is red only when the look-up is graded and its grade is 0. Otherwise it
            // is padded to the third column without a marker.
            if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
            {
                if (_scanresult.ADBResult.Grade == 0)
                    args = SpecialSymbols.RedSymbol + Functions.FormatString(args, this._column_3_Length, -1);
                else
                    args = Functions.FormatString(args, _column_3_Length, -1);
            }
            else
            {
                args = Functions.FormatString(args, _column_3_Length, -1);
            }
            strADBContent.Append(args);
            strADBContent.Append("\n");
            // The value line is printed only when Enabled, Graded and Ignored are all set
            // together. All three flags must be present, not just one.
            ResultStatus valueCheckStatus = ResultStatus.IsParam | ResultStatus.Calculate | ResultStatus.None;
            if((_scanresult.ADBResult.ValueStatus & valueCheckStatus) == valueCheckStatus) {
                strADBContent.Append(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Value", "Value"));
                strADBContent.Append("\t");
                // A value grade of 0 shows Fail in red, any other grade shows Pass. The numeric
                // grade is appended only when the value check carries the Grade flag.
                if(_scanresult.ADBResult.ValueGrade == 0) {
                    args = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    if((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                        args += "  " + _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString());
                    args = SpecialSymbols.RedSymbol + Functions.FormatString(args, _column_3_Length, -1);
                } else {
                    args = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Pass", "Pass");
                    if((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                        args += "  " + _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString());
                    args = Functions.FormatString(args, _column_3_Length, -1);
                }
                strADBContent.Append(args);
                strADBContent.Append("\n");
            }

            // A row holding one space separates this section from the next.
            strADBContent.Append(" \n");
            return strADBContent.ToString();
        }

        /// <summary>
        /// Builds the structure check section: the check label, a numbered list of fields with
        /// their term or ID, errors under each field, a Pass or Fail summary and the check-wide
        /// error list.
        /// </summary>
        private string CreateStructureCheckInfo()
        {
            if (_scanresult == null)
                return string.Empty;

            // A missing check object, or a CheckStatus of exactly None, gives an empty section, so
            // nothing is added to the report.
            if (_scanresult.StructureCheck == null || _scanresult.StructureCheck.CheckStatus == ResultStatus.None)
                return string.Empty;

            // The V2 error lines wrap against this full width, 739 px at default settings.
            int lineLength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

            string fieldValue = string.Empty;

            // The section starts with the check's own label on a line of its own.
            string output = _scanresult.StructureCheck.TextLabel + "\n";
            // Field values are wrapped to the first-column width, and terms or IDs to the
            // remaining width. Both measurements use a Graphics taken from panelDocument.
            int terms = (int)(_column_1_Length * _printFont.Size / _displayFactor);
            int addFieldLength = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
            int counter = 0, index;
            string strLevel = "   ";
            // This Graphics comes from the on-screen panel and is used only to measure text widths
            // for wrapping.
            Graphics graph = this.panelDocument.CreateGraphics();
            for (index = 0; index < _scanresult.StructureCheck.Fields.Count; index++)
            {
                counter = index + 1;
                // Fields are numbered from 1 with a three-space indent, for example "   1) value".
                fieldValue = strLevel + counter.ToString() + ") " + _scanresult.StructureCheck.Fields[index].Value;
                // The numbered value is wrapped to 235 px at default settings (22 × 12 / 1.12) and
                // then followed by a tab.
                fieldValue = SymbologyAndContent.FormatStringInTableItem(graph, fieldValue, _printFont, terms, true);
                output = output + fieldValue + "\t";
                // Without a term, a structure check shows the value ID and other checks show "ID:
                // value". A non-empty term replaces both.
                if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[index].Term))
                {
                    if (_scanresult.StructureCheck.IsStructureCheck)
                    {
                        fieldValue = _scanresult.StructureCheck.Fields[index].ValueID;
                    }
                    else
                    { 
                        fieldValue = _scanresult.StructureCheck.Fields[index].ValueID;
                        fieldValue += ": ";
                        fieldValue += _scanresult.StructureCheck.Fields[index].Value;
                    }
                }
                else
                {
                    fieldValue = _scanresult.StructureCheck.Fields[index].Term;
                }
                fieldValue = SymbologyAndContent.FormatStringInTableItem(graph, fieldValue, _printFont, addFieldLength, true);
                output = output + fieldValue + "\n";
                fieldValue = "";
                string message = "";
                // Old-style errors take precedence. V2 errors are listed only for a field that has
                // no old-style errors, and warnings among them are brown.
                if (_scanresult.StructureCheck.Fields[index].Errors.Count > 0)
                {
                    // The first error starts the block without a leading newline, and each later
                    // error is added after one.
                    ErrorMessage Err = _scanresult.StructureCheck.Fields[index].Errors[0];
                    // The fallback text shows the message ID in hexadecimal, so ID 26 gives
                    // "#Unknown Error 0x1A#". The translation lookup uses the decimal ID.
                    message = "#Unknown Error 0x" + Err.MessageID.ToString("X") + "#";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.ErrorMsg." + Err.MessageID.ToString(), ref message);
                    message = SpecialSymbols.RedSymbol + strLevel + message;
                    fieldValue = fieldValue + message;
                    // Each later error is joined with a newline, so each gets its own red line
                    // with the three-space indent.
                    for (int nErr = 1; nErr < _scanresult.StructureCheck.Fields[index].Errors.Count; nErr++)
                    {
                        fieldValue = fieldValue + "\n";
                        Err = _scanresult.StructureCheck.Fields[index].Errors[nErr];
                        message = "#Unknown Error 0x" + Err.MessageID.ToString("X") + "#";
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.ErrorMsg." + Err.MessageID.ToString(), ref message);
                        message = SpecialSymbols.RedSymbol + strLevel + message;
                        fieldValue = fieldValue + message;
                    }
                    output = output + fieldValue + "\n";
                }
                else if (_scanresult.StructureCheck.Fields[index].ErrorsV2.Count > 0)
                {
                    List<string> lines = new List<string>();
                    for (int nErr = 0; nErr < _scanresult.StructureCheck.Fields[index].ErrorsV2.Count; nErr++)
                    {
                        ErrorMessageV2 error = _scanresult.StructureCheck.Fields[index].ErrorsV2[nErr];
                        // Field-level V2 messages are built with −1 as the index. The check-wide
                        // list below passes each entry's position instead.
                        message = ResultNode.CreateErrorMessageV2(_scanresult, error, -1);
                        lines.Clear();
                        Functions.GetTextsPerLine(null, message, _printFont, lineLength-10, false, ref lines);
                        for (int nLine = 0; nLine < lines.Count; nLine++)
                        {
                            // The marker is added to every wrapped line, because
                            // panelDocument_Paint applies a marker to one line only.
                            message = error.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
                            message = message + strLevel + lines[nLine] + "\n";
                            fieldValue += message;
                        }
                    }
                    output += fieldValue;
                }
            }
            // output always holds at least the label and a newline at this point, so the pass/fail
            // summary line is always added.
            if (output.Length > 0)
            {
                // The summary line pairs the short label with a Fail or Pass cell padded to the
                // third-column width.
                output = output + _scanresult.StructureCheck.TextLabelShort + "\t";
                if (_scanresult.StructureCheck.IsError)
                {
                    fieldValue = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    fieldValue = SpecialSymbols.RedSymbol + Functions.FormatString(fieldValue, _column_3_Length, -1);
                }
                else
                {
                    fieldValue = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                    fieldValue = Functions.FormatString(fieldValue, _column_3_Length, -1);
                }
                output = output + fieldValue + "\n";
            }
            // As with the fields, V2 errors appear only when there are no old-style errors.
            if (_scanresult.StructureCheck.Errors.Count > 0)
            {
                fieldValue = "List of Errors";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref fieldValue);
                output = output + fieldValue + ":\n";
                for (int index1 = 0; index1 < _scanresult.StructureCheck.Errors.Count; index1++)
                {
                    Verifier.SymbolResult.ErrorMessage error = _scanresult.StructureCheck.Errors[index1];
                    // Each entry is built by ResultNode.CreateErrorMessage with its position in
                    // the list, and the red marker is put in front of the returned text.
                    fieldValue = Verifier.SymbolResult.ResultNode.CreateErrorMessage(error, index1, _scanresult);
                    fieldValue = SpecialSymbols.RedSymbol + fieldValue;
                    output += fieldValue;
                }
            }
            else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
            {
                fieldValue = "List of Errors";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref fieldValue);
                output = output + fieldValue + ":\n";
                for (int index1 = 0; index1 < _scanresult.StructureCheck.ErrorsV2.Count; index1++)
                {
                    ErrorMessageV2 error = _scanresult.StructureCheck.ErrorsV2[index1];
                    // V2 entries use their list position as the index, unlike the field-level V2
                    // messages above.
                    fieldValue = ResultNode.CreateErrorMessageV2(_scanresult, error, index1);
                    fieldValue = SpecialSymbols.RedSymbol + fieldValue;
                    output += fieldValue;
                }
            }
            // A row holding one space ends the section.
            output += " \n";
            return output;
        }

        /// <summary>
        /// Builds the main result section: demo notice, evaluation norm, measurement counts, the
        /// overall verdict, the error, warning and info lists, and the grade summaries. When
        /// shownTable is true, the per-scan grade table follows, with one column per child result
        /// and a bracketed average column.
        /// </summary>
        private string CreateCenAnsiTable(bool shownTable) {

            if(_scanresult == null)
                return string.Empty;

            string printString = string.Empty;
            string tempString = "";
            // Notes, the norm line and the error lists all wrap at this full width, 739 px at
            // default settings.
            int maxLength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
            // Demo units get two notice lines and a blank row at the top of the section. The
            // painted banner in panelDocument_Paint is separate from them.
            if (Verifier.Device.LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
            {
                tempString = "Demonstration unit, not for sale";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DemoUnit", ref tempString);
                printString = printString + tempString + "\n";
                tempString = "For internal evaluation purposes only";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref tempString);
                printString = printString + tempString + "\n";
                printString = printString + " \n";
            }
            printString = printString + " \n";
            // The norm line is written only for a non-empty norm, as the label, a colon, three
            // spaces and the norm text.
            if(_scanresult.Norm != null && _scanresult.Norm.Length > 0) {
                tempString = "Evaluation";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Evaluation", ref tempString);
                tempString = tempString + ":";
                tempString = tempString + "   " + _scanresult.Norm;
                tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, "");
                printString = printString + tempString + " \n";
            }
            StringBuilder measureTimes = new StringBuilder();
            // Stacked results put the row position in front of the count, for example "2. Row of
            // 4, ".
            if(_scanresult.ParentNode != null && _scanresult.ParentNode.MeasureType == MeasureTypes.Stacked15416) {
                measureTimes.Append(_scanresult.RowIndex);
                measureTimes.Append(". ");
                tempString = "Row of";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.RowOf", ref tempString);
                measureTimes.Append(tempString);
                measureTimes.Append(" ");
                measureTimes.Append(_scanresult.TotalRows.ToString());
                measureTimes.Append(", ");
            }
            // The statistic index and total take priority over the scan number and result count
            // whenever they are above zero.
            if(_scanresult.ST_Index > 0)
                measureTimes.Append(_scanresult.ST_Index);
            else
                measureTimes.Append(_scanresult.ScanNumber);

            measureTimes.Append(" ");
            // Plural wording is chosen when either the scan number or the statistic index is above
            // 1.
            if(_scanresult.ScanNumber > 1 || _scanresult.ST_Index > 1) {
                tempString = "Measurements of";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeasurementsOf", ref tempString);
            } else {
                tempString = "Measurement of";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeasurementOf", ref tempString);
            }
            measureTimes.Append(tempString);
            measureTimes.Append(" ");
            // With ST_Total at 0 the total result count is used, so a line can read "3
            // Measurements of 10".
            if(_scanresult.ST_Total > 0)
                measureTimes.Append(_scanresult.ST_Total);
            else
                measureTimes.Append(_scanresult.TotalResults);
            // Undecoded scans add a suffix such as ", (2 Undecoded)" with the translated word.
            if(_scanresult.MissedResults > 0) {
                measureTimes.Append(", (");
                measureTimes.Append(_scanresult.MissedResults);
                measureTimes.Append(" ");
                tempString = "Undecoded";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Undecoded", ref tempString);
                measureTimes.Append(tempString);
                measureTimes.Append(")");
            }
            // measureTimes always holds at least the index or scan number at this point, so the
            // measurements line is always written.
            if(measureTimes.Length > 0) {
                tempString = "Measurements";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Measurements", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                tempString = tempString + "\t";
                tempString = tempString + measureTimes.ToString();
                printString = printString + tempString + "\n";
                // A composite parent adds a line whose first cell is a single space, which places
                // "Primary Component" in the value column.
                if(_scanresult.ParentNode != null && _scanresult.ParentNode.MeasureType == MeasureTypes.Composite) {
                    tempString = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component");
                    tempString = " \t" + tempString;
                    printString = printString + tempString + "\n";
                }
                printString = printString + " \n";
            }
            tempString = "Symbol";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbol", ref tempString);
            tempString = tempString + ":";
            tempString = Functions.FormatString(tempString, _column_1_Length, -1);
            tempString = tempString + "\t";
            // Any light other than Good turns the whole verdict value red.
            if(_scanresult.StatusLight != ResultLights.Good)
                tempString = tempString + SpecialSymbols.RedSymbol;

            // The fallback text is the NoDecode enum name. Good, Fail and Warning are translated
            // under their own keys, and every other light is translated under the Fail key.
            string strLight = ResultLights.NoDecode.ToString();
            if(_scanresult.StatusLight == ResultLights.Good ||
                _scanresult.StatusLight == ResultLights.Fail ||
                _scanresult.StatusLight == ResultLights.Warning)
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light."+_scanresult.StatusLight.ToString(), ref strLight);
            else
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", ref strLight);
            // The verdict is followed by the grade with one decimal, then /aperture and /light
            // when they exist. Grade 3.5 with aperture "06" starts "3.5/06".
            tempString = tempString + strLight + " " + _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
            if(_scanresult.Aperture != null) {
                tempString = tempString + "/" + _scanresult.Aperture;
            }

            if(_scanresult.DeviceType == DeviceTypes.DevMLV ||
                _scanresult.DeviceType == DeviceTypes.DevMLVPlus ||
                _scanresult.DeviceType == DeviceTypes.DevMLVCube ||
                _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus ||
                _scanresult.DeviceType == DeviceTypes.DevCK2D ||
                _scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
                tempString = tempString + "/" + _scanresult.GetLightSourceString(false);
            }
            else if (_scanresult.KindofLight != null) {
                tempString = tempString + "/" + _scanresult.KindofLightNumber;
            }
            // The large marker goes in front of the label, so the whole verdict line paints in
            // 14-point bold.
            tempString = SpecialSymbols.LargeSymbol + tempString;
            // Two separator rows follow the verdict, plus the space-only row on the next line.
            printString = printString + tempString + "\n \n";
            printString = printString + " \n";

            string strTitle = "";
            int nError = 0, nWarning = 0, nInfo = 0;
            // Errors are listed in a fixed order: bold errors first, then the remaining errors
            // with one shared numbering, then warnings. The title is printed only before the first
            // entry. V2 results add a final info group in blue.
            if(_scanresult.ErrorArray.Count > 0) {
                strTitle = "List of Errors";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref strTitle);
                // Bold-display errors are listed first and wrapped with both the large and red
                // markers, so they paint in 14-point bold red.
                for(int index = 0; index < _scanresult.ErrorArray.Count; index++) {
                    Verifier.SymbolResult.ErrorMessage error = _scanresult.ErrorArray[index];
                    if(error.IsBoldDisplay) {
                        if(nError == 0)
                            printString = printString + strTitle + ":\n";
                        tempString = Verifier.SymbolResult.ResultNode.CreateErrorMessage(error, nError, _scanresult);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        printString = printString + tempString;
                        nError++;
                    }
                }
                for(int index = 0; index < _scanresult.ErrorArray.Count; index++) {
                    Verifier.SymbolResult.ErrorMessage error = _scanresult.ErrorArray[index];
                    // Errors already listed as bold are skipped here, so each error appears once
                    // and the numbering continues from the bold group.
                    if(error.IsError && !error.IsBoldDisplay) {
                        if(nError == 0)
                            printString = printString + strTitle + ":\n";
                        tempString = Verifier.SymbolResult.ResultNode.CreateErrorMessage(error, nError, _scanresult);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.RedSymbol);
                        printString = printString + tempString;
                        nError++;
                    }
                }
                // A blank row follows the error list only when at least one error was written.
                if(nError > 0)
                    printString = printString + " \n";
                for(int index = 0; index < _scanresult.ErrorArray.Count; index++) {
                    Verifier.SymbolResult.ErrorMessage error = _scanresult.ErrorArray[index];
                    if(error.IsWarning) {
                        // Warnings restart their numbering at 0 and get their own translated title
                        // before the first entry.
                        if(nWarning == 0) {
                            strTitle = "List of warnings";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref strTitle);
                            printString = printString + strTitle + ":\n";
                        }
                        tempString = Verifier.SymbolResult.ResultNode.CreateErrorMessage(error, nWarning, _scanresult);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.BrownSymbol);
                        printString = printString + tempString;
                        nWarning++;
                    }
                }
                if(nWarning > 0)
                    printString = printString + " \n";
            }
            else if (_scanresult.ErrorV2Array.Count > 0)
            {
                // The V2 lists are used only when the old error array is empty. The two formats
                // never mix in one report.
                strTitle = "List of Errors";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref strTitle);
                for (int index = 0; index < _scanresult.ErrorV2Array.Count; index++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[index];
                    if (error.IsBoldDisplay)
                    {
                        if (nError == 0)
                            printString = printString + strTitle + ":\n";
                        tempString = ResultNode.CreateErrorMessageV2(_scanresult, error, nError);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        printString = printString + tempString;
                        nError++;
                    }
                }
                for (int index = 0; index < _scanresult.ErrorV2Array.Count; index++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[index];
                    if (error.IsError && !error.IsBoldDisplay)
                    {
                        if (nError == 0)
                            printString = printString + strTitle + ":\n";
                        tempString = ResultNode.CreateErrorMessageV2(_scanresult, error, nError);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.RedSymbol);
                        printString = printString + tempString;
                        nError++;
                    }
                }
                if (nError > 0)
                    printString = printString + " \n";
                for (int index = 0; index < _scanresult.ErrorV2Array.Count; index++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[index];
                    if (error.IsWarning)
                    {
                        if (nWarning == 0)
                        {
                            strTitle = "List of warnings";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref strTitle);
                            printString = printString + strTitle + ":\n";
                        }
                        tempString = ResultNode.CreateErrorMessageV2(_scanresult, error, nWarning);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.BrownSymbol);
                        printString = printString + tempString;
                        nWarning++;
                    }
                }
                if (nWarning > 0)
                    printString = printString + " \n";
                // Info messages exist only in the V2 format. They are wrapped with the blue marker
                // under an "Info" title.
                for (int index = 0; index < _scanresult.ErrorV2Array.Count; index++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[index];
                    if (error.IsInfoMsg)
                    {
                        if (nInfo == 0)
                        {
                            strTitle = "Info";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref strTitle);
                            printString = printString + strTitle + ":\n";
                        }
                        tempString = ResultNode.CreateErrorMessageV2(_scanresult, error, nInfo);
                        tempString = Functions.PrintStringWithManyRows(tempString, maxLength, _printFont, false, SpecialSymbols.BlueSymbol);
                        printString = printString + tempString;
                        nInfo++;
                    }
                }
                if (nInfo > 0)
                    printString = printString + " \n";
            }

            // The selected grade and total grade class lines are written only when those values
            // are set.
            if(_scanresult.SelectedGrade != null) {
                tempString = "Selected Grade";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.SelectedGrade", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                tempString = tempString + "\t";
                tempString = tempString + _scanresult.SelectedGrade;
                printString = printString + tempString + "\n";
            }
            if(_scanresult.ScanReflectanceProfileClass != null) {
                tempString = "Total grade class";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                tempString = tempString + "\t";
                if(_scanresult.StatusLight != ResultLights.Good)
                    tempString = tempString + SpecialSymbols.RedSymbol;
                tempString = tempString + _scanresult.ScanReflectanceProfileClass;
                printString = printString + tempString + "\n";
            }
            printString = printString + " \n";
            // Z-Module, code length and code height appear here as plain value lines. Graded
            // versions can appear again in the table below.
            if(_scanresult.ZModuleParameter != null && _scanresult.ZModuleParameter.ValueString != null) {
                tempString = "Z-Module";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ZModule", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                tempString = tempString + "\t";
                // Value and unit are joined without a space and padded to the grade-cell width.
                tempString = tempString + Functions.FormatString(_scanresult.ZModuleParameter.ValueString + _scanresult.ZModuleParameter.UnitString, _column_2_Length, -1);
                printString = printString + tempString + "\n";
            }
            if(_scanresult.CodeLengthParameter != null && _scanresult.CodeLengthParameter.ValueString != null) {
                tempString = "CodeLength";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeLength", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                tempString = tempString + "\t";
                tempString = tempString + Functions.FormatString(_scanresult.CodeLengthParameter.ValueString + _scanresult.CodeLengthParameter.UnitString, _column_2_Length, -1);
                printString = printString + tempString + "\n";
            }
            if (_scanresult.CodeHeightParameter != null && _scanresult.CodeHeightParameter.ValueString != null)
            {
                tempString = "Code Height";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeHeight", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                tempString = tempString + "\t";
                tempString = tempString + Functions.FormatString(_scanresult.CodeHeightParameter.ValueString + _scanresult.CodeHeightParameter.UnitString, _column_2_Length, -1);
                printString = printString + tempString + "\n";
            }
            printString = printString + "\n";
            #region Print Sub-ScanResult
            // Both callers in this file pass true, so the grade table is part of both the screen
            // report and the long print document.
            if(shownTable) {
                string strGrades = "";
                int nIndex = 0;
                // Statistic module results get a grade-count table with one column for each grade
                // from 0 to 4.
                if(_scanresult.MeasureType == MeasureTypes.StaticModule) {
                    tempString = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GradesTable", "Table of grades for statistic measure")+":";
                    printString = printString + SpecialSymbols.BoldSymbol + tempString + "\t \n";
                    tempString = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Grade", "Grade");
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    // The header row puts the grade numbers 0 to 4 in five tab cells after the
                    // label.
                    tempString = tempString + "\t0\t1\t2\t3\t4";
                    printString = printString + (tempString = tempString + "\n");
                    try {
                        tempString = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Measurements", "Measurements");
                        tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                        printString = printString + tempString + "\t";
                        strGrades = _scanresult.ST_GradeTable;
                        // The statistic grade table is a semicolon list of five counts for grades
                        // 0–4. With fewer parts the exception is swallowed and the count row ends
                        // early.
                        string[] gradeTable = strGrades.Split(new char[] { ';' });
                        // For the table "3;5;1;0;2" the row shows the counts 3, 5, 1, 0 and 2
                        // under grades 0 to 4.
                        tempString = gradeTable[0] + "\t";
                        tempString = tempString + gradeTable[1] + "\t";
                        tempString = tempString + gradeTable[2] + "\t";
                        tempString = tempString + gradeTable[3] + "\t";
                        tempString = tempString + gradeTable[4];
                    }
                    catch { /* No grade table in scan result */ }
                    printString = printString + (tempString = tempString + "\n \n");
                }
                // The same statistic type also gets the title for the best and worst measurements.
                // The scan table below then lists those scans.
                if(_scanresult.MeasureType == MeasureTypes.StaticModule) {
                    tempString = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FiveBestFiveWorstMeasurements", "Five best and five worst measurements")+":";
                    printString = printString + SpecialSymbols.BoldSymbol + tempString + "\t \n";
                }

                nIndex = 0;
                tempString = "Scan";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Scan", ref tempString);
                tempString = tempString + ":";
                // The Scan header row is bold. Each child's column number is its statistic index
                // when positive, otherwise its scan number.
                tempString = SpecialSymbols.BoldSymbol + Functions.FormatString(tempString, _column_1_Length, -1);
                // Each child scan adds one tab-separated column. Every parameter row below must
                // add exactly one cell per child, or the grades shift under the wrong scan.
                for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                    tempString = tempString + "\t";
                    if(((ScanResult)((ResultNode)_scanresult.ChildResults[index]) as ScanResult).ST_Index > 0)
                        nIndex = ((ScanResult)((ResultNode)_scanresult.ChildResults[index]) as ScanResult).ST_Index;
                    else
                        nIndex = ((ScanResult)((ResultNode)_scanresult.ChildResults[index]) as ScanResult).ScanNumber;
                    tempString = tempString + Functions.FormatString(nIndex.ToString(), _column_2_Length, -1);
                }
                // The header row ends with the bracketed Average cell in the third-column width.
                tempString = tempString + "\t";
                printString = printString + tempString;
                tempString = "Average";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Average", ref tempString);
                // The brackets make panelDocument_Paint draw this last cell in black with its
                // brackets kept.
                tempString = Functions.FormatString("[ " + tempString + " ]", _column_3_Length, -1);
                printString = printString + (tempString = tempString + "\n");
                tempString = "Standard parameters";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.StandardParameter", ref tempString);
                // The section heading row holds only the bold label and an empty tab cell, so it
                // stays a multi-cell line.
                tempString = SpecialSymbols.BoldSymbol + tempString + "\t";
                printString = printString + (tempString = tempString + " \n");

                // The decode row appears when the result has a decode value and its decode status
                // carries the Grade flag.
                if(_scanresult.Decode != null && (_scanresult.DecodeStatus & ResultStatus.Grade) != 0) {
                    tempString = "Decode";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Decode", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        // The as-cast yields null for a child that is not a ScanResult, and such a
                        // child then counts as missing.
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Decode != null) {
                            if(child.IsDecodeError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(child.Decode, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(child.Decode, _column_2_Length, -1);
                        } else {
                            // A missing child value is shown as a red ND only up to the scan
                            // number. Later slots are blank placeholders that keep the columns
                            // aligned.
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    // The average cell shows the decode grade with one decimal, for example "[ 4.0
                    // ]".
                    tempString = tempString + Functions.FormatString("[ " + _scanresult.DecodeGradeNumber.ToString("F1") + " ]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The grade rows from here on share one pattern: a label cell, one cell per child
                // coloured red for error or brown for warning, and a bracketed average holding the
                // grade and the measured value.
                if(_scanresult.SymbolContrast != null && _scanresult.SymbolContrast.IsGraded) {
                    tempString = "Symbolcontrast";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbolcontrast", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.SymbolContrast != null && child.SymbolContrast.GradeStr != null) {
                            // Symbol contrast, modulation, defect and decodability format their
                            // grades with their own decimal places. The other rows pass the
                            // grade's string form to FormatGrade.
                            strGrades = ((ResultNode)child).FormatGrade(child.SymbolContrast.Grade, child.SymbolContrast.GradeDecimalPlace, false);
                            if(child.SymbolContrast.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.SymbolContrast.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    // A grade of 3 with value "72" and unit "%" gives the average cell "[ 3.0
                    // (72%) ]".
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.SymbolContrast.Grade.ToString("F1"),
                        " (" , _scanresult.SymbolContrast.ValueString , _scanresult.SymbolContrast.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // Edge contrast follows the same row pattern, but formats child grades from their
                // string form.
                if(_scanresult.EdgeContrast != null && _scanresult.EdgeContrast.IsGraded) {
                    tempString = "Edgecontrast";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Edgecontrast", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.EdgeContrast != null && child.EdgeContrast.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.EdgeContrast.Grade.ToString());
                            if(child.EdgeContrast.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.EdgeContrast.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.EdgeContrast.Grade.ToString("F1"),
                        " (" , _scanresult.EdgeContrast.ValueString , _scanresult.EdgeContrast.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The modulation row uses the decimal-place formatting of child grades, like
                // symbol contrast.
                if(_scanresult.Modulation != null && _scanresult.Modulation.IsGraded) {
                    tempString = "Modulation";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Modulation", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Modulation != null && child.Modulation.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Modulation.Grade, child.Modulation.GradeDecimalPlace, false);
                            if(child.Modulation.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Modulation.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Modulation.Grade.ToString("F1"),
                        " (" , _scanresult.Modulation.ValueString , _scanresult.Modulation.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // Rmin/Rmax formats child grades from their string form. Its average shows the
                // value and unit.
                if(_scanresult.RminRmax != null && _scanresult.RminRmax.IsGraded) {
                    tempString = "Rmin/Rmax";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.RminRmax", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.RminRmax != null && child.RminRmax.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.RminRmax.Grade.ToString());
                            if(child.RminRmax.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.RminRmax.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.RminRmax.Grade.ToString("F1"),
                        " (" , _scanresult.RminRmax.ValueString , _scanresult.RminRmax.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The defect row uses decimal-place formatting and shows the measured defect value
                // with its unit in the average.
                if(_scanresult.Defect != null && _scanresult.Defect.IsGraded) {
                    tempString = "Defect";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Defect", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Defect != null && child.Defect.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Defect.Grade, child.Defect.GradeDecimalPlace, false);
                            if(child.Defect.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Defect.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }

                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Defect.Grade.ToString("F1"),
                        " (" , _scanresult.Defect.ValueString , _scanresult.Defect.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The decodability row uses decimal-place formatting, like symbol contrast,
                // modulation and defect.
                if(_scanresult.Decodability != null && _scanresult.Decodability.IsGraded) {
                    tempString = "Decodability";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Decodability", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Decodability != null && child.Decodability.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Decodability.Grade, child.Decodability.GradeDecimalPlace, false);
                            if(child.Decodability.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Decodability.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Decodability.Grade.ToString("F1"),
                        " (" , _scanresult.Decodability.ValueString , _scanresult.Decodability.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // Code height joins the table only when it is graded and has a value, in addition
                // to the plain line written above.
                if (_scanresult.CodeHeightParameter != null && _scanresult.CodeHeightParameter.IsGraded && _scanresult.CodeHeightParameter.ValueString != null)
                {
                    tempString = "Code Height";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeHeight", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for (int index = 0; index < _scanresult.ChildResults.Count; index++)
                    {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if (child != null && child.CodeHeightParameter != null && child.CodeHeightParameter.GradeStr != null)
                        {
                            strGrades = ((ResultNode)child).FormatGrade(child.CodeHeightParameter.Grade.ToString());
                            if (child.CodeHeightParameter.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if (child.CodeHeightParameter.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        }
                        else
                        {
                            if (index <= _scanresult.ScanNumber - 1)
                            {
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            }
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ", _scanresult.CodeHeightParameter.Grade.ToString("F1"),
                        " (" , _scanresult.CodeHeightParameter.ValueString , _scanresult.CodeHeightParameter.UnitString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The OPTIONAL heading row, like the standard one, is bold with an empty tab cell.
                tempString = "OPTIONAL";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Optional", ref tempString);
                tempString = SpecialSymbols.BoldSymbol + tempString + "\t";
                printString = printString + (tempString = tempString + " \n");
                // Optional checks are added when their status carries the Grade flag. A missing
                // child value within the scan count shows a red N/A.
                if(_scanresult.StructureCheck != null && ((_scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)) {
                    tempString = Functions.FormatString(_scanresult.StructureCheck.TextLabelShort + ":", _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.StructureCheck != null) {
                            // Structure check cells choose their colour from IsError, while code
                            // compare and the article look-up check whether the grade is above 0.
                            if(!child.StructureCheck.IsError)
                                tempString = tempString + Functions.FormatString(((ResultNode)child).FormatGrade(child.StructureCheck.Grade.ToString()), _column_2_Length, -1);
                            else
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(((ResultNode)child).FormatGrade(child.StructureCheck.Grade.ToString()), _column_2_Length, -1);
                        } else {
                            // For optional checks, a missing child value is shown as N/A rather
                            // than ND.
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[ " + _scanresult.StructureCheck.Grade.ToString("F1") + " ]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The code compare row is added when its status carries the Grade flag. Child
                // grades of 0 or below are red.
                if(_scanresult.CodeCompare != null && ((_scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)) {
                    tempString = "Code Compare";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeCompare", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.CodeCompare != null) {
                            if(child.CodeCompare.Grade > 0)
                                tempString = tempString + Functions.FormatString(((ResultNode)child).FormatGrade(child.CodeCompare.Grade.ToString()), _column_2_Length, -1);
                            else
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(((ResultNode)child).FormatGrade(child.CodeCompare.Grade.ToString()), _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[ " + _scanresult.CodeCompare.Grade.ToString("F1") + " ]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The article look-up row is added when the look-up is graded. Its value check row
                // can follow directly below it.
                if(_scanresult.ADBResult != null && ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)) {
                    tempString = "Article look up";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.LookUp", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.ADBResult != null) {
                            if(child.ADBResult.Grade > 0)
                                tempString = tempString + Functions.FormatString(((ResultNode)child).FormatGrade(child.ADBResult.Grade.ToString()), _column_2_Length, -1);
                            else
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(((ResultNode)child).FormatGrade(child.ADBResult.Grade.ToString()), _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[ " + _scanresult.ADBResult.Grade.ToString("F1") + " ]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                    // The value check row is nested inside the look-up row. It appears only when
                    // both the look-up and its value check are graded.
                    if((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0) {
                        tempString = "ADB Value Check";
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ADB.Value", ref tempString);
                        tempString = tempString + ":";
                        tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                        for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                            ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                            tempString = tempString + "\t";
                            if(child != null && child.ADBResult != null) {
                                if(child.ADBResult.ValueGrade > 0)
                                    tempString = tempString + Functions.FormatString(((ResultNode)child).FormatGrade(child.ADBResult.ValueGrade.ToString()), _column_2_Length, -1);
                                else
                                    tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(((ResultNode)child).FormatGrade(child.ADBResult.ValueGrade.ToString()), _column_2_Length, -1);
                            } else {
                                if(index <= _scanresult.ScanNumber - 1)
                                    tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length, -1);
                                else
                                    tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                            }
                        }
                        tempString = tempString + "\t";
                        tempString = tempString + Functions.FormatString("[ " + _scanresult.ADBResult.ValueGrade.ToString("F1") + " ]", _column_3_Length, -1);
                        printString = printString + (tempString = tempString + "\n");
                    }
                }
                // The Scan Link label is a fixed English string and is not translated.
                if(_scanresult.ScanLinkRes != null && ((_scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0)) {
                    tempString = Functions.FormatString("Scan Link:", _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.ScanLinkRes != null) {
                            if(!child.ScanLinkRes.IsError)
                                tempString = tempString + Functions.FormatString(((ResultNode)child).FormatGrade(child.ScanLinkRes.Grade.ToString()), _column_2_Length, -1);
                            else
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(((ResultNode)child).FormatGrade(child.ScanLinkRes.Grade.ToString()), _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[ " + _scanresult.ScanLinkRes.Grade.ToString("F1") + " ]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The two IXRORIO rows show the value without a unit in the average cell.
                if(_scanresult.Ixrorio_SC != null && _scanresult.Ixrorio_SC.IsGraded) {
                    tempString = "IXRORIO(SC):";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PCSSC", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Ixrorio_SC != null && child.Ixrorio_SC.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Ixrorio_SC.Grade.ToString());
                            if(child.Ixrorio_SC.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Ixrorio_SC.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Ixrorio_SC.Grade.ToString("F1"),
                        " (" , _scanresult.Ixrorio_SC.ValueString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.Ixrorio_EC != null && _scanresult.Ixrorio_EC.IsGraded) {
                    tempString = "IXRORIO(EC):";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PCSEC", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Ixrorio_EC != null && child.Ixrorio_EC.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Ixrorio_EC.Grade.ToString());
                            if(child.Ixrorio_EC.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Ixrorio_EC.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Ixrorio_EC.Grade.ToString("F1"),
                        " (" , _scanresult.Ixrorio_EC.ValueString , ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The unit text is set again before each min/max row that reads it.
                string tempStrUnitText = "";
                if(_scanresult.Bar != null && _scanresult.Bar.IsGraded) {
                    tempStrUnitText = _scanresult.Bar.UnitString;
                    tempString = "Bar";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Bar", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Bar != null && child.Bar.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Bar.Grade.ToString());
                            if(child.Bar.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Bar.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    // Bar, space, E-value and P-value averages show the minimum and maximum, each
                    // with its unit, for example "[ 3.0 (0.25mm 0.31mm) ]".
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Bar.Grade.ToString("F1"),
                        " (",_scanresult.Bar.MinString,tempStrUnitText," ",_scanresult.Bar.MaxString,tempStrUnitText,") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.Space != null && _scanresult.Space.IsGraded) {
                    tempStrUnitText = _scanresult.Space.UnitString;
                    tempString = "Space";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Space", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Space != null && child.Space.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.Space.Grade.ToString());
                            if(child.Space.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.Space.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.Space.Grade.ToString("F1"),
                        " (",_scanresult.Space.MinString, tempStrUnitText," ",_scanresult.Space.MaxString, tempStrUnitText,") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.EValue != null && _scanresult.EValue.IsGraded) {
                    tempStrUnitText = _scanresult.EValue.UnitString;
                    tempString = "E-Value";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.EValue", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.EValue != null && child.EValue.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.EValue.Grade.ToString());
                            if(child.EValue.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.EValue.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.EValue.Grade.ToString("F1"),
                        " (",_scanresult.EValue.MinString,tempStrUnitText," ",_scanresult.EValue.MaxString, tempStrUnitText,") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.PValue != null && _scanresult.PValue.IsGraded) {
                    tempStrUnitText = _scanresult.PValue.UnitString;
                    tempString = "P-Value";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.PValue", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.PValue != null && child.PValue.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.PValue.Grade.ToString());
                            if(child.PValue.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.PValue.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.PValue.Grade.ToString("F1"),
                        " (",_scanresult.PValue.MinString,tempStrUnitText," ",_scanresult.PValue.MaxString, tempStrUnitText,") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The Mean row reads the average bar parameter and shows its value with the unit
                // in the average cell.
                if(_scanresult.AverageBar != null && _scanresult.AverageBar.IsGraded) {
                    tempStrUnitText = _scanresult.AverageBar.UnitString;
                    tempString = "Mean";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Mean", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.AverageBar != null && child.AverageBar.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.AverageBar.Grade.ToString());
                            if(child.AverageBar.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.AverageBar.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.AverageBar.Grade.ToString("F1"),
                        " (",_scanresult.AverageBar.ValueString , tempStrUnitText,") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The graded Z-Module row repeats the value line from above as a table row with a
                // grade per scan.
                if(_scanresult.ZModuleParameter != null && _scanresult.ZModuleParameter.IsGraded) {
                    tempString = "Z-Module";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ZModule", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.ZModuleParameter != null && child.ZModuleParameter.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.ZModuleParameter.Grade.ToString());
                            if(child.ZModuleParameter.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.ZModuleParameter.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.ZModuleParameter.Grade.ToString("F1"),
                        " (",_scanresult.ZModuleParameter.ValueString , _scanresult.ZModuleParameter.UnitString, ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The Size row shows the value with its unit in the average cell, like the
                // Z-Module row.
                if(_scanresult.SizeParameter != null && _scanresult.SizeParameter.IsGraded) {
                    tempString = "Size";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Size", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.SizeParameter != null && child.SizeParameter.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.SizeParameter.Grade.ToString());
                            if(child.SizeParameter.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.SizeParameter.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.SizeParameter.Grade.ToString("F1"),
                        " (",_scanresult.SizeParameter.ValueString , _scanresult.SizeParameter.UnitString, ") ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.RatioParameter != null && _scanresult.RatioParameter.IsGraded) {
                    tempString = "Ratio";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Ratio", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.RatioParameter != null && child.RatioParameter.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.RatioParameter.Grade.ToString());
                            if(child.RatioParameter.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.RatioParameter.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    // The ratio, MF and chars-per-inch averages show the value without a unit,
                    // followed by a space before the closing bracket.
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.RatioParameter.Grade.ToString("F1"),
                        " (",_scanresult.RatioParameter.ValueString, " ) ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.MFParameter != null && _scanresult.MFParameter.IsGraded) {
                    tempString = "MF";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MagnificationFactor", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.MFParameter != null && child.MFParameter.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.MFParameter.Grade.ToString());
                            if(child.MFParameter.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.MFParameter.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.MFParameter.Grade.ToString("F1"),
                        " (",_scanresult.MFParameter.ValueString, " ) ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.CPIParameter != null && _scanresult.CPIParameter.IsGraded) {
                    tempString = "Chars per Inch";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CharsPerInch", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.CPIParameter != null && child.CPIParameter.GradeStr != null) {
                            strGrades = ((ResultNode)child).FormatGrade(child.CPIParameter.Grade.ToString());
                            if(child.CPIParameter.IsError)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else if(child.CPIParameter.IsWarning)
                                tempString = tempString + SpecialSymbols.BrownSymbol + Functions.FormatString(strGrades, _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(strGrades, _column_2_Length, -1);
                        } else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(string.Concat(new string[] { "[ ",_scanresult.CPIParameter.Grade.ToString("F1"),
                        " (",_scanresult.CPIParameter.ValueString , " ) ]"}), _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                // The reflectance profile row is added whatever the grading, as a bold row with a
                // blank third-column cell.
                tempString = "Scan Reflectance Profile";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                    ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                    tempString = tempString + "\t";
                    if(child != null && child.ScanReflectanceProfileClass != null) {
                        if(child.StatusLight != ResultLights.Good)
                            tempString = tempString + SpecialSymbols.RedSymbol;
                        // Profile grades use one decimal place for ISO 2016 results and none
                        // otherwise. A missing child result within the scan count is shown as a
                        // red 0.
                        tempString = tempString + Functions.FormatString(((ResultNode)child).FormatGrade(child.ScanReflectanceProfileClassNumber, child.IsISO2016 ? 1 : 0, false), _column_2_Length, -1);
                    } else {
                        // Missing child classes show a red 0 up to the scan count and blank cells
                        // after it.
                        if(index <= _scanresult.ScanNumber - 1)
                            tempString = tempString + SpecialSymbols.RedSymbol + Functions.FormatString("0", _column_2_Length, -1);
                        else
                            tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                    }
                }
                tempString = tempString + "\t";
                tempString = tempString + Functions.FormatString(" ", _column_3_Length, -1);
                printString = printString + SpecialSymbols.BoldSymbol + (tempString = tempString + "\n");
                tempString = "Total grade class";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref tempString);
                tempString = tempString + ":";
                tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                // The total grade is padded with empty cells for half the child count. This places
                // the bold total near the middle of the table before the final column.
                nIndex = _scanresult.ChildResults.Count / 2;
                // With 10 children, 5 blank grade cells come before the total.
                for(int index = 0; index < nIndex; index++) {
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                }
                tempString = tempString + "\t";
                if(_scanresult.StatusLight != ResultLights.Good)
                    tempString = tempString + SpecialSymbols.RedSymbol;
                // The total is the last cell of this shorter line. It is bold, and red unless the
                // light is Good.
                tempString = tempString + Functions.FormatString(_scanresult.ScanReflectanceProfileClassNumber.ToString("F1"), _column_3_Length, -1);
                printString = printString + SpecialSymbols.BoldSymbol + (tempString = tempString + "\n");
                printString = printString + " \n";

                // The value rows below carry no grades. The child values are wrapped in brackets,
                // so panelDocument_Paint draws them in black, and their averages keep the
                // brackets.
                if(_scanresult.BarDeviation != null && _scanresult.BarDeviation.ValueString != null) {
                    tempString = "Bar Deviation";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarDeviation", ref tempString);
                    tempString = tempString + ":";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.BarDeviation != null && child.BarDeviation.ValueString != null)
                            tempString = tempString + Functions.FormatString("[" + child.BarDeviation.ValueString + child.BarDeviation.UnitString + "]", _column_2_Length, -1);
                        else {
                            // A missing child value shows "[ND]" in black up to the scan count.
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + Functions.FormatString("[ND]", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[" + _scanresult.BarDeviation.ValueString + _scanresult.BarDeviation.UnitString + "]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.Rs_SC != null && _scanresult.Rs_SC.ValueString != null) {
                    tempString = "Bright Value";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BrightValue", ref tempString);
                    // The "(Rmax):" suffix is added after the translated label and is not
                    // translated itself.
                    tempString = tempString + "(Rmax):";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Rs_SC != null && child.Rs_SC.ValueString != null)
                            tempString = tempString + Functions.FormatString("[" + child.Rs_SC.ValueString + child.Rs_SC.UnitString + "]", _column_2_Length, -1);
                        else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + Functions.FormatString("[ND]", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[" + _scanresult.Rs_SC.ValueString + _scanresult.Rs_SC.UnitString + "]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }
                if(_scanresult.Rb_SC != null && _scanresult.Rb_SC.ValueString != null) {
                    tempString = "Dark Value";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DarkValue", ref tempString);
                    tempString = tempString + "(Rmin):";
                    tempString = Functions.FormatString(tempString, _column_1_Length, -1);
                    for(int index = 0; index < _scanresult.ChildResults.Count; index++) {
                        ScanResult child = (ResultNode)_scanresult.ChildResults[index] as ScanResult;
                        tempString = tempString + "\t";
                        if(child != null && child.Rb_SC != null && child.Rb_SC.ValueString != null)
                            tempString = tempString + Functions.FormatString("[" + child.Rb_SC.ValueString + child.Rb_SC.UnitString + "]", _column_2_Length, -1);
                        else {
                            if(index <= _scanresult.ScanNumber - 1)
                                tempString = tempString + Functions.FormatString("[ND]", _column_2_Length, -1);
                            else
                                tempString = tempString + Functions.FormatString(" ", _column_2_Length, -1);
                        }
                    }
                    tempString = tempString + "\t";
                    tempString = tempString + Functions.FormatString("[" + _scanresult.Rb_SC.ValueString + _scanresult.Rb_SC.UnitString + "]", _column_3_Length, -1);
                    printString = printString + (tempString = tempString + "\n");
                }

                // A row holding one space ends the table.
                printString = printString + " \n";
            }
            #endregion Print Sub-ScanResult
            return printString;
        }

        /// <summary>
        /// creat the image of scanlink result
        /// </summary>
        /// <param name="graphics">the graphics object who draws the result</param>
        /// <param name="locationx">starting x coordinate of image</param>
        /// <param name="locationy">starting y coordinate of image</param>
        /// <param name="maxWidth">maximum width of image</param>
        /// <param name="drawnFont">the font which shows the result</param>
        /// <param name="result">Scanlink result</param>
        /// <param name="resultBitmap">the bitmap image which is created</param>
        /// <returns>height of the created image</returns>
        private int CreateScanlinkResultImage(Graphics graphics, int locationx, int locationy,
            int maxWidth, Font drawnFont, ScanLinkResult result, ref Bitmap resultBitmap)
        {
            // Returns the bitmap height, or 0 when there is no result. Passing a null Graphics
            // builds or reuses the bitmap without drawing it.
            int imageHeight = 0;
            // A cached bitmap is either reused for the current culture or released, so this method
            // never returns a bitmap from another language.
            if (resultBitmap != null)
            {
                try
                {
                    // The cached bitmap is reused only when its Tag LCID matches the current
                    // culture. A missing or non-integer Tag throws and falls through to a rebuild.
                    int lcid = (int)resultBitmap.Tag;
                    if (lcid == BasicFunctions.GetCurrentCultureInfo().LCID)
                    {
                        if (graphics != null)
                        {
                            graphics.DrawImage(resultBitmap, locationx, locationy,
                                resultBitmap.Width, resultBitmap.Height);
                        }
                        return resultBitmap.Height;
                    }
                }
                catch { }
                resultBitmap.Dispose();
                resultBitmap = null;
            }

            // With no result there is nothing to render, and the height returned is 0.
            if (result == null)
                return imageHeight;
            if (result != null)
            {
                try
                {
                    // The result's language ID is set to the current culture before its fields are
                    // read.
                    result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;
                    if (result.Fields != null)
                    {
                        // The hidden grid is refilled from scratch, so its rows reflect only this
                        // result.
                        this.dataGridViewScanlink.Rows.Clear();
                        // AutoSize lets the grid grow to fit all rows, so the captured bitmap
                        // holds the whole table without scrollbars.
                        this.dataGridViewScanlink.AutoSize = true;
                        DataGridViewRow dgrow = null;
                        DataGridViewTextBoxCell dgcellText = null;
                        Font oldFont = this.dataGridViewScanlink.DefaultCellStyle.Font;
                        // Labels use a bold copy of the grid font. The ID, data and comment cells
                        // keep the regular 12-point Arial set in the designer.
                        Font boldFont = new Font(oldFont, FontStyle.Bold);
                        string text = "";
                        bool isErrorRow = false;
                        for (int nI = 0; nI < result.Fields.Count; nI++)
                        {
                            // A field flagged as an error turns all four of its cells red.
                            isErrorRow = result.Fields[nI].IsError;
                            dgrow = new DataGridViewRow();
                            dgcellText = new DataGridViewTextBoxCell();
                            dgcellText.Style.Font = boldFont;
                            if (isErrorRow)
                                dgcellText.Style.ForeColor = System.Drawing.Color.Red;
                            // Wrapping uses the bold font, the same one the label cell is drawn
                            // with, so the measured line breaks match the painted text.
                            text = result.Fields[nI].Label;
                            // Long labels and data are wrapped to the column width minus 2 pixels,
                            // so rows auto-size in height instead of clipping.
                            text = Functions.GetManyLinesTextFromLongString(null,
                                text, boldFont, this.ColumnLabel.Width - 2, false, " ");
                            dgcellText.Value = text;
                            dgrow.Cells.Add(dgcellText);
                            dgcellText = new DataGridViewTextBoxCell();
                            // The ID is placed without wrapping.
                            dgcellText.Value = result.Fields[nI].ID;
                            if (isErrorRow)
                                dgcellText.Style.ForeColor = System.Drawing.Color.Red;
                            dgrow.Cells.Add(dgcellText);
                            dgcellText = new DataGridViewTextBoxCell();
                            text = result.Fields[nI].Data;
                            // Data text is wrapped with the regular font to the data column width
                            // minus 2 pixels.
                            text = Functions.GetManyLinesTextFromLongString(null,
                                text, oldFont, ColumnData.Width - 2, false, " ");
                            dgcellText.Value = text;
                            if (isErrorRow)
                                dgcellText.Style.ForeColor = System.Drawing.Color.Red;
                            dgrow.Cells.Add(dgcellText);
                            dgcellText = new DataGridViewTextBoxCell();
                            // The comment is placed without explicit wrapping. The grid's default
                            // cell style has wrapping on, so long comments break within the
                            // column.
                            dgcellText.Value = result.Fields[nI].Comment;
                            if (isErrorRow)
                                dgcellText.Style.ForeColor = System.Drawing.Color.Red;
                            dgrow.Cells.Add(dgcellText);
                            this.dataGridViewScanlink.Rows.Add(dgrow);
                        }

                        // A 30-pixel title band is reserved above the table. Result codes 5 and
                        // higher get a second 30-pixel band for the error message drawn at y = 30.
                        int titleHeight = 30;
                        // The numeric value of the result code decides the title height.
                        int iResult = (int)result.Result;
                        if (iResult >= 5)
                            titleHeight += 30;

                        // The bitmap is the grid's auto-sized dimensions plus the title band, and
                        // DrawToBitmap renders the grid into the area below that band.
                        resultBitmap = new Bitmap(dataGridViewScanlink.Width,
                            dataGridViewScanlink.Height + titleHeight);
                        Rectangle rect = new Rectangle(0, titleHeight,
                            dataGridViewScanlink.Width, dataGridViewScanlink.Height);
                        dataGridViewScanlink.DrawToBitmap(resultBitmap,
                            rect);

                        Graphics bitGraphics = Graphics.FromImage(resultBitmap);
                        Font fontTemp = new Font(drawnFont, FontStyle.Bold);
                        // The band is filled with Ivory to match the grid background before the
                        // title is drawn over it.
                        bitGraphics.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, titleHeight);

                        string profileU = "";
                        // A non-empty profile adds a suffix such as ", Profile: X" after the
                        // title.
                        if (result.Profile.Length > 0)
                        {
                            profileU = ", " +
                                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Profile", "Profile")
                                + ": " + result.Profile;
                        }

                        string strText = "Scan Link" + profileU;
                        // The title is drawn 5 px from the top in the bold copy of the given font.
                        bitGraphics.DrawString(strText, fontTemp, Brushes.Black,
                            0, 5);

                        // The pass/fail verdict starts at least 30 pixels after the title text. It
                        // never starts before the width of the first two report columns ((22+7) *
                        // 12 / 1.12 = 310 px at default settings).
                        int length = System.Windows.Forms.TextRenderer.MeasureText(bitGraphics, strText, fontTemp).Width + 30;
                        int length1 = (int)((this._column_1_Length + this._column_2_Length) * this._printFont.Size / this._displayFactor);
                        length = Math.Max(length, length1); 
                        // The verdict colour depends on the Grade flag in Status, not on the
                        // result code.
                        bool isError = (result.Status & ResultStatus.Grade) != 0;
                        // Any result other than fig_good_V10 is labelled Fail. It is red when the
                        // result is marked and brown otherwise.
                        if (result.Result != ScanLinkResultType.Pass)
                        {
                            if (isError)
                            {
                                text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                                bitGraphics.DrawString(text, fontTemp, Brushes.Red, length, 5);
                            }
                            else
                            {
                                bitGraphics.DrawString(Ixberel.IO.Localization.Localizator.Translate(
                                    "SymbolResult.Text.Light.Fail", "Fail"),
                                    fontTemp, Brushes.Brown, length, 5);
                            }
                        }
                        else
                        {
                            text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                            bitGraphics.DrawString(text, fontTemp, Brushes.Blue, length, 5);
                        }

                        // The error message uses a fixed 12-point regular font and is drawn at x =
                        // 10 inside the second band.
                        Font fontError = new Font(drawnFont.FontFamily, 12, FontStyle.Regular);
                        if (result.ErrorMessage.Length > 0)
                        {
                            bitGraphics.DrawString(result.ErrorMessage, fontError,
                                isError ? Brushes.Red : Brushes.Brown, 10, 30);
                        }
                        // The Graphics over the bitmap is released before the Tag is set. The
                        // bitmap itself belongs to the caller through the ref argument.
                        bitGraphics.Dispose();
                        // The LCID written to Tag is what the cache check at the top of this
                        // method and in ScanlinkPrintImage compares against.
                        resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                    if (resultBitmap != null)
                        imageHeight = resultBitmap.Height;
                }
                catch (Exception exc)
                {
                    // Errors while filling or rendering are swallowed. The returned height stays 0
                    // unless it was read before the failure.
                    exc.ToString();
                }
            }
            // When a Graphics is given, the bitmap is drawn once after building. With a null
            // Graphics the method only builds and measures.
            if (graphics != null && resultBitmap != null)
            {
                graphics.DrawImage(resultBitmap, locationx, locationy,
                    resultBitmap.Width, resultBitmap.Height);
            }
            return imageHeight;
        }

        //Create the image of bar-code symbol for output
        /// <summary>
        /// Create the image of bar-code symbol for printing.
        /// </summary>
        /// <param name="graphics">the graph object.</param>
        /// <param name="locationx">the left margin.</param>
        /// <param name="locationy">the top margin.</param>
        /// <param name="nMaxWidth">the width of printing.</param>
        /// <param name="symbolImage">the symbol image.</param>
        /// <returns>the height of the created image</returns>
        private int CreateSymbolImage(Graphics graphics, int locationx, int locationy,
            int nMaxWidth, ref Image symbolImage)
        {
            // nImageHeight records the starting y. The return value is the distance moved from it.
            int nImageHeight = locationy;
            // The source image comes from the cached result. Both callers reach this method only
            // after a result has been loaded.
            Image image = _scanresult.ScanImage;

            // The preview is built once and reused from the ref argument. _symbolImage is cleared
            // when the result data changes, so a new scan image is picked up on the next reload.
            if (symbolImage == null && image != null)
            {
                // The preview width is the image's width in hundredths of an inch, clamped to
                // 50–500. Height keeps the aspect ratio. A 1000-pixel image at 200 DPI gives a
                // width of 500 and is not clamped.
                float nWidth = image.Width * 100 / image.HorizontalResolution;
                // The height-to-width ratio keeps the preview's proportions after the width is
                // clamped.
                float ratio = (float)image.Height / (float)image.Width;

                if (nWidth > 500)
                    nWidth = 500;
                else if (nWidth < 50)
                    nWidth = 50;
                // A 300 × 150 image at 96 DPI gives a width of 312.5 and a height of 156.25, cast
                // to 312 × 156.
                float nHeight = ratio * nWidth;
                // The preview is returned through the ref parameter, which is how _symbolImage
                // gets cached for later paints.
                symbolImage = Ixberel.Drawing.Functions.Preview(image,
                    new Size((int)nWidth, (int)nHeight));
            }

            // Without a preview nothing is reserved, and the method returns 0.
            if (symbolImage != null)
            {
                // A half-row gap of 10 px at default settings is left above the caption.
                locationy += (int)(0.5 * _rowSize);
                string imageCaption = Ixberel.IO.Localization.Localizator.Translate(
                    "SymbolResult.Text.BarCodePicture", "Bar code picture");
                // The caption is drawn only when painting. The measuring call from Reload passes
                // null.
                if (graphics != null)
                {
                    Font boldFont = new Font(_printFont, FontStyle.Bold);
                    graphics.DrawString(imageCaption + ":",
                        boldFont, Brushes.Black, locationx, locationy);
                }
                // Two rows are reserved for the caption even when no Graphics is given, so the
                // measured height equals the painted one.
                locationy += 2 * _rowSize;
                if (graphics != null)
                {
                    graphics.DrawImage(symbolImage, locationx, locationy,
                        symbolImage.Width, symbolImage.Height);
                }

                //draw the center point
                if (_scanresult.SymbolCenterPoint.X != 0 && _scanresult.SymbolCenterPoint.Y != 0)
                {
                    // The arrows are drawn only when painting. The space they need is still
                    // reserved when measuring.
                    if (graphics != null)
                    {
                        // An 8-pixel opaque blue pen with an arrowhead at the start point marks
                        // the centre position.
                        Pen myPen = new Pen(Color.FromArgb(255, 0, 0, 255), 8);
                        myPen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                        // Center coordinates are in source-image pixels and are scaled by the
                        // preview-to-source width ratio before drawing.
                        float ratioBetweenImages = (float)symbolImage.Width / (float)image.Width;
                        // The ratio is zero only when the preview width is zero. No arrows are
                        // drawn then.
                        if (ratioBetweenImages != 0)
                        {
                            float yVal = _scanresult.SymbolCenterPoint.Y * ratioBetweenImages;
                            float xVal = _scanresult.SymbolCenterPoint.X * ratioBetweenImages;
                            // The first arrow points in from the right edge at the centre's y
                            // position and the second up from the bottom edge at its x position.
                            // Each is two rows long.
                            graphics.DrawLine(myPen,
                                locationx + symbolImage.Width, locationy + yVal,
                                locationx + symbolImage.Width + 2 * _rowSize, locationy + yVal);
                            graphics.DrawLine(myPen,
                                locationx + xVal, locationy + symbolImage.Height,
                                locationx + xVal, locationy + symbolImage.Height + 2 * _rowSize);
                        }
                    }
                    // Arrow space is reserved only when both centre coordinates are non-zero,
                    // whether or not a Graphics was given.
                    locationy += 2 * _rowSize;
                }
                // The preview height ends the reserved area, so the return value covers gap,
                // caption, image and any arrow space.
                locationy += symbolImage.Height;
            }
            // Returns the height used below the given y position, including the caption rows and
            // the arrow space.
            return locationy - nImageHeight;
        }
        #endregion Creator

        #region Printing
        /// <summary>
        /// Builds the short-format print document. It hands over the result, the administrative
        /// data, the comment and the file name, reads the PRINT flags with their defaults, and
        /// attaches the scan-link image and the per-scan images.
        /// </summary>
        public System.Drawing.Printing.PrintDocument CreateShortPrintDocument()
        {
            Text2DShortPrintDocument pntDoc = new Text2DShortPrintDocument();

            // IsDemoResult is a sum of DOCUMENTSTATUS values. Default plus Demo, PreRelease, or
            // both, depending on the result.
            pntDoc.IsDemoResult = (int)DOCUMENTSTATUS.Default;
            if (_scanresult != null &&
                Verifier.Device.LicencedFeature.Contains(
                _scanresult.Features, LicencedFeatures.DemoMode))
            {
                pntDoc.IsDemoResult += (int)DOCUMENTSTATUS.Demo;
            }
            //for demo results
            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                pntDoc.IsDemoResult += (int)DOCUMENTSTATUS.PreRelease;
            }


            // The document receives the result itself and renders its own layout from it, instead
            // of the cached view strings.
            pntDoc.ScanResult = this._scanresult;

            if(OwnerDocument != null && OwnerDocument.Administrative != null)
                pntDoc.AdminData = OwnerDocument.Administrative;
            if(OwnerDocument != null && OwnerDocument.Comment != null)
                pntDoc.UserData = OwnerDocument.Comment;
            try {
                // Each flag is read from the PRINT element of the user configuration. A missing
                // element or attribute, or a value that does not parse, falls back to the default
                // set in the catch.
                pntDoc.IsContactPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            } catch(Exception exc) {
                exc.ToString();
                pntDoc.IsContactPrint = true;
            }
            try {
                pntDoc.IsHeaderRepeat = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            } catch(Exception exc) {
                exc.ToString();
                pntDoc.IsHeaderRepeat = false;
            }
            try {
                pntDoc.IsFileNameAtFooter = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            } catch(Exception exc) {
                exc.ToString();
                pntDoc.IsFileNameAtFooter = true;
            }
            try {
                pntDoc.CodeTableShouldPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            } catch {
                // When CODEWORDTABLE is missing or unreadable, the short document prints the
                // codeword table by default.
                pntDoc.CodeTableShouldPrint = true;
            }
            bool bFileName = true;
            try {
                bFileName = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            } catch {
            }
            string strFileName = "";
            // The file name is built only when FILENAME is true or missing. The modified flag lets
            // the document mark unsaved files.
            if(bFileName) {
                try {
                    bool fileModified = false;
                    strFileName = Single2DTextView.CreateFileNameString(OwnerDocument, ref fileModified);
                    pntDoc.IsFileModified = fileModified;
                } catch { }
            }
            // FileNameText stays empty when file names are switched off or when building the name
            // failed.
            pntDoc.FileNameText = strFileName;

            bool bImage = true;
            try {
                bImage = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["SYMBOLIMAGE"].Value);
            } catch {
            }
            // A missing or unreadable SYMBOLIMAGE setting leaves symbol printing on.
            pntDoc.IsPrintSymbol = bImage;

            bImage = true;
            try {
                bImage = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            } catch {
            }
            if(bImage)
                pntDoc.ImageOfScanLink = ScanlinkPrintImage;

            bool individualPrint = false;
            try {
                // Individual scan printing is off unless INDIVIDUALSCANS parses as true. The scan
                // profile and histogram settings are read only in that case.
                individualPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
                if(individualPrint) {
                    string scanProfile = "Complete";
                    try {
                        scanProfile = Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
                    } catch(Exception exc) {
                        exc.ToString();
                        scanProfile = "Complete";
                    }

                    bool histogram = false;
                    try {
                        histogram = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value);
                    } catch {
                    }

                    // Only child documents of type IndividualScanDocument add images, keyed by the
                    // ID of their mapped result.
                    for(int index = 0; index < OwnerDocument.Documents.Count; index++) {
                        IndividualScanDocument indDoc = OwnerDocument.Documents[index] as IndividualScanDocument;
                        if(indDoc != null) {
                            // Any scan-profile setting other than "Complete" or "Partial" adds no
                            // reflectance images. Any exception while reading these settings turns
                            // individual printing off.
                            if(scanProfile.CompareTo("Complete") == 0)
                                pntDoc.AddReflectanceHash(indDoc.ScanResultMapping.ResultID, indDoc.PrintFullScanImage);
                            else if(scanProfile.CompareTo("Partial") == 0)
                                pntDoc.AddReflectanceHash(indDoc.ScanResultMapping.ResultID, indDoc.PrintPartialScanImage);
                            if(histogram)
                                pntDoc.AddHistogramHash(indDoc.ScanResultMapping.ResultID, indDoc.PrintHistoImage);
                        }
                    }
                }
            } catch {
            }
            pntDoc.IsIndividuellPrint = individualPrint;

            // The document title becomes the print job's document name.
            string strDocumentName = OwnerDocument.Title;
            pntDoc.DocumentName = strDocumentName;

            return pntDoc;
        }

        /// <summary>
        /// Builds the long-format document from freshly generated strings. Contact and header go
        /// into HeaderString, and the content, structure, database, comment and grade table go into
        /// PrintString in the same order as on screen.
        /// </summary>
        public System.Drawing.Printing.PrintDocument CreatePrintDocument() {

            TextPrintDocument pntDoc = new TextPrintDocument();

            // cropped is passed as the version flag of CreateContact, so the long document always
            // includes the software version line.
            bool cropped = true;
            bool bCompany = false;

            pntDoc.IsDemoResult = (int)DOCUMENTSTATUS.Default;
            if (_scanresult != null &&
                Verifier.Device.LicencedFeature.Contains(
                _scanresult.Features, LicencedFeatures.DemoMode))
            {
                pntDoc.IsDemoResult += (int)DOCUMENTSTATUS.Demo;
            }
            //for demo results
            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                pntDoc.IsDemoResult += (int)DOCUMENTSTATUS.PreRelease;
            }

            try {
                bCompany = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            } catch(Exception exc) {
                exc.ToString();
            }
            // A missing or unreadable FILENAME setting keeps the file-name line in the printed
            // header.
            bool bFileName = true;
            try {
                bFileName = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            } catch {
            }
            // The long print document builds its header and body from fresh strings rather than
            // the cached view strings. Configuration settings apply to it, including the company
            // flag, which defaults to false here.
            pntDoc.HeaderString = CreateContact(OwnerDocument.Administrative, cropped, bCompany, bFileName) + CreateHeader();
            try {
                pntDoc.IsHeaderRepeat = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            } catch(Exception exc) {
                exc.ToString();
                pntDoc.IsHeaderRepeat = false;
            }
            try {
                pntDoc.IsFileNameAtFooter = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            } catch(Exception exc) {
                exc.ToString();
                pntDoc.IsFileNameAtFooter = true;
            }
            // The body sections are generated again here instead of reusing the cached fields, so
            // the printout reflects the configuration and culture in effect when printing.
            pntDoc.PrintString = CreateHumanReadable() + CreateStructureCheckInfo() + CreateADBInfo();
            pntDoc.PrintString = pntDoc.PrintString + ReloadComment() + CreateCenAnsiTable(true);
            bool bTable = true;
            try {
                bTable = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            } catch {
            }
            // The result is handed to the document only when the codeword table setting is true or
            // missing.
            if(bTable == true) {
                pntDoc.ScanResult = this._scanresult;
                pntDoc.CodeWordShouldPrint = true;
            }
            bTable = true;
            try {
                bTable = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            } catch {
            }
            if(bTable == true) {
                // The scan-link bitmap comes from the culture-checked print cache, which may
                // rebuild it here.
                pntDoc.ImageOfScanlink = this.ScanlinkPrintImage;
            }


            string strDocumentName = OwnerDocument.Title;
            pntDoc.DocumentName = strDocumentName;
            // ViewType marks this document as the multi-scan report.
            pntDoc.ViewType = "MultiReport";
            return pntDoc;
        }

        /// <summary>
        /// Shows the printer dialog and prints the chosen layout. The print language is switched
        /// for the duration and restored in finally.
        /// </summary>
        public void ShowPrintDialog() {
            //add the print language support
            string strInfo = "";
            try {
                BasicFunctions.SetPrintLanguageSetting();
                System.Windows.Forms.PrintDialog pntDialog = new PrintDialog();
                bool cropped = false;
                try {
                    // A missing or unreadable LONGFORMAT setting leaves cropped false, which
                    // selects the short document.
                    cropped = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                } catch { 
                }
                System.Drawing.Printing.PrintDocument viewPrintDocument = null;
                // LONGFORMAT selects the layout. When it is missing or unreadable, the short
                // document is used.
                if(cropped == false) {
                    viewPrintDocument = this.CreateShortPrintDocument();
                } else {
                    viewPrintDocument = this.CreatePrintDocument();
                }

                // The dialog starts from the stored printer settings.
                Verifier.Device.PrinterSettingHelper.ReadSetting();
                pntDialog.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
                // The chosen printer settings are saved first. A failed save only adds a warning
                // and does not stop printing.
                if(pntDialog.ShowDialog(this) == DialogResult.OK) {
                    //surface printer setting
                    Verifier.Device.PrinterSettingHelper.MyPrinterSetting = pntDialog.PrinterSettings;
                    bool isGraphicsSame = false;
                    bool isWorking = Verifier.Device.PrinterSettingHelper.SaveSetting(ref  isGraphicsSame);
                    if(!isWorking) {
                        strInfo = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError",
                            "Error occurs by saving printer setting.", "");
                        strInfo += "\n\n";
                    }

                    // The document takes the settings chosen in the dialog and then the stored
                    // page settings before printing.
                    viewPrintDocument.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
                    Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref  viewPrintDocument);
                    viewPrintDocument.Print();
                }
            } catch(Exception proException) {
                // Failures are logged with the full exception and reported with the exception
                // message, appended to any save warning.
                Debugging.DebugTranswin32("Printing error: " + proException.ToString());
                strInfo = strInfo + Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed",
                    "Print error!", "\n" + proException.Message);
            }
            finally {
                //recover the current language setting
                BasicFunctions.SetBackPrintLanguageSetting();
                // Any collected warning or error is shown once, after the language setting has
                // been restored.
                if(strInfo.Length > 0)
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, strInfo, MessageTypes.Warning, false);
            }
        }

        /// <summary>
        /// Prints directly with the stored printer and page settings, without a dialog. The layout
        /// choice follows the LONGFORMAT setting as in ShowPrintDialog.
        /// </summary>
        public void Print() {
            string strInfo="";
            try {
                //add the print language support
                BasicFunctions.SetPrintLanguageSetting();
                //surface printer setting
                System.Drawing.Printing.PrintDocument viewPrintDocument;
                bool cropped = false;
                try {
                    cropped = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                } catch { 
                }

                if(cropped == false) {
                    viewPrintDocument = this.CreateShortPrintDocument();
                } else {
                    viewPrintDocument = this.CreatePrintDocument();
                }

                Verifier.Device.PrinterSettingHelper.ReadSetting();
                viewPrintDocument.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
                Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref  viewPrintDocument);
                // Printing runs with the print language active. Any exception is reported after
                // the language is restored.
                viewPrintDocument.Print();
            } catch(Exception proException) {
                Debugging.DebugTranswin32("Printing error: " + proException.ToString());

                strInfo = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed",
                    "Print error!", "\n"+proException.Message);
            }
            finally {
                //recover the current language setting
                BasicFunctions.SetBackPrintLanguageSetting();
                if(strInfo.Length > 0)
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, strInfo, MessageTypes.Warning, false);
            }
        }

        /// <summary>
        /// Shows a print preview of the chosen layout with the stored printer and page settings.
        /// Failures are reported with a preview-specific message.
        /// </summary>
        public void ShowPrintPreviewDialog() {
            string strInfo = "";
            try {
                //add the print language support
                BasicFunctions.SetPrintLanguageSetting();

                bool cropped = false;
                try {
                    cropped = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                } catch { }

                System.Drawing.Printing.PrintDocument viewPrintDocument;
                if(cropped == false) {
                    viewPrintDocument = this.CreateShortPrintDocument();
                } else {
                    viewPrintDocument = this.CreatePrintDocument();
                }

                System.Windows.Forms.PrintPreviewDialog dlgPrintPreview = new System.Windows.Forms.PrintPreviewDialog();

                Verifier.Device.PrinterSettingHelper.ReadSetting();

                //surface printer setting
                viewPrintDocument.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
                Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref  viewPrintDocument);

                dlgPrintPreview.Document = viewPrintDocument;
                // The preview dialog is owned by this view and shown modally.
                dlgPrintPreview.ShowDialog(this);
            } catch(Exception proException) {
                Debugging.DebugTranswin32("Printing error: " + proException.ToString());
                strInfo = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError",
                    "Errors occur while printing with preview.", "\n" + proException.Message);
            }
            finally {
                //recover the current language setting
                BasicFunctions.SetBackPrintLanguageSetting();
                if(strInfo.Length > 0)
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, strInfo, MessageTypes.Warning, false);
            }
        }
       #endregion Printing

        /// <summary>
        /// Printing for a screen capture goes through the same direct print path.
        /// </summary>
        public void PrintCaptureScreen() {
            this.Print();
        }

        #region Reloader

        /// <summary>
        /// Produces a plain-text export of the cached sections, one output line per report line,
        /// with every marker removed. Reload must have run for the strings to be current.
        /// </summary>
        public string ToText() {
            string printString = "", backupString = "";
            string strTotal = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString + _ansiTable;
            StringReader reader = new StringReader(strTotal);
            do {
                printString = reader.ReadLine();
                if(printString != null) {
                    // The colour, size and table markers are removed before the format-symbol
                    // pass, so the export text carries no rendering codes. If that pass throws,
                    // the line is exported empty.
                    printString = printString.Replace(SpecialSymbols.RedSymbol, string.Empty);
                    printString = printString.Replace(SpecialSymbols.BlueSymbol, string.Empty);
                    printString = printString.Replace(SpecialSymbols.BoldSymbol, string.Empty);
                    printString = printString.Replace(SpecialSymbols.BrownSymbol, string.Empty);
                    printString = printString.Replace(SpecialSymbols.LargeSymbol, string.Empty);
                    printString = printString.Replace(SpecialSymbols.SmallSymbol, string.Empty);
                    printString = printString.Replace(SpecialSymbols.TableSymbol, string.Empty);
                    string strDisplay = "";
                    try {
                        // GetFormatString writes its result into strDisplay, which starts empty,
                        // so a failure leaves an empty line.
                        SpecialSymbol.GetFormatString(printString, ref strDisplay);
                    } catch(Exception exc) {
                        exc.ToString();
                    }
                    printString = strDisplay;
                    // Every exported line, including the last, ends with a newline.
                    backupString += printString + "\n";
                }
            } while (printString != null);
            return backupString;
        }

        /// <summary>
        /// Rebuilds the whole view from the owner document. It takes the result, scales the layout
        /// for DPI, rebuilds each section string, measures the table and images, and resizes the
        /// panel so the scrolling frame covers the report.
        /// </summary>
        public override void Reload() {
             try {
                int lineCount = 0;
                string printString;
                string strTotal = string.Empty;
                // Without an owner there is nothing to load, and the current content stays as it
                // is.
                if(OwnerDocument == null)
                    return;
                else {
                    // Only ScanDocument and IndividualScanDocument owners supply a scan result.
                    // Any other owner type leaves the view unchanged.
                    if(OwnerDocument is ScanDocument)
                        _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
                    else if(OwnerDocument is IndividualScanDocument)
                        _scanresult = (OwnerDocument as IndividualScanDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
                    else
                        return;
                }
                // An owner without a mapped result keeps the previous strings and layout.
                if(_scanresult == null)
                    return;

                // The control is hidden while the strings and images are rebuilt, then shown again
                // after the catch block. It is shown even when a step fails. The early returns
                // above leave it in its previous visibility.
                this.Hide();

                //DPI test. Compute the suitable size of fonts.
                 float dpi = this.GetDpiX();
                 // At the default DPI nothing is scaled, and the widths keep their current values.
                 if (dpi != _defaultDpi)
                 {
                     float dpiFactor = dpi / _defaultDpi;
                     if (_dpiFactorX != dpiFactor)
                     {
                         _dpiFactorX = dpiFactor;
                         // Each column width is multiplied by the DPI factor only when the factor
                         // differs from the one stored last. Because the stored widths are
                         // overwritten, a second change is applied on top of the already scaled
                         // values. At 144 DPI against a default of 96, the first column grows from
                         // 22 to 33.
                         _column_1_Length = (int)(_column_1_Length * dpiFactor);
                         _column_2_Length = (int)(_column_2_Length * dpiFactor);
                         _column_Multi_2_Length = (int)(_column_Multi_2_Length * dpiFactor);
                         _column_3_Length = (int)(_column_3_Length * dpiFactor);

                         this._nMarginX = (int)(_nMarginX * dpiFactor);
                     }
                 }

                 // The vertical factor is checked separately, so the row height can change without
                 // the column widths changing.
                 dpi = this.GetDpiY();
                 if (dpi != _defaultDpi)
                 {
                     float dpiFactor = dpi / _defaultDpi;
                     if (_dpiFactorY != dpiFactor)
                     {
                         _dpiFactorY = dpiFactor;
                         // The row height and the codeword table height follow the vertical DPI
                         // factor. Horizontal widths follow the horizontal factor, so the two axes
                         // can scale differently.
                         _rowSize = (int)(_rowSize * dpiFactor);
                         _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * dpiFactor);
                     }
                 }

                // The chart width is the left margin plus the three report columns and 20 extra
                // units, scaled by the font size and divided by the display factor. With the
                // defaults (40 + (22+7+20+20) * 12 / 1.12) this gives 40 + 739 = 779 pixels. The
                // codeword table, the scan-link image and the symbol picture are laid out against
                // this width.
                nChartWidth = _nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

                // The caption is refreshed before the strings, using the same modified check as
                // the file-name line.
                this.ReloadTitel();
                // The report strings are cached in fields. panelDocument_Paint and ToText both
                // concatenate them in the same fixed order: contact, header, content, structure,
                // database, comment, table.
                _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
                _header = CreateHeader();
                _codeContent = CreateHumanReadable();
                _structureinfoString = CreateStructureCheckInfo();
                _adbinfoString = CreateADBInfo();
                _commentString = ReloadComment();
                _ansiTable = CreateCenAnsiTable(true);
                strTotal = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString + _ansiTable;
                StringReader reader = new StringReader(strTotal);
                do {
                    printString = reader.ReadLine();
                    if(printString != null) {
                        lineCount++;
                    }
                } while(printString != null);
                // Ten spare rows are added to the counted text lines before the panel height is
                // set, so the last lines are not cut off.
                lineCount = lineCount + 10;

                // Passing a null Graphics makes the codeword table only measure itself. The
                // returned height is reserved in the panel without drawing anything.
                int tableLength = Single2DTextView.CreateCodeWordTable(null, this._nMarginX, 0, this.nChartWidth,
                    _defaultRowHeight, _defaultCodewordTableHeight, this._printFont, this._scanresult, true);
                
                #region ScanLink
                // The cached scan-link bitmap is disposed and rebuilt on every reload. It has to
                // reflect the current result and the current culture.
                if(this._scanLinkImage != null) {
                    this._scanLinkImage.Dispose();
                    this._scanLinkImage = null;
                }
                if(this._scanresult.ScanLinkRes != null) {
                    this.CreateScanlinkResultImage(null, _nMarginX, 0,
                        nChartWidth, this._printFont, this._scanresult.ScanLinkRes, ref _scanLinkImage);
                    // The 20 extra pixels match the 10-pixel gaps drawn before and after the
                    // scan-link image in panelDocument_Paint.
                    if(this._scanLinkImage != null)
                        tableLength = tableLength + this._scanLinkImage.Height + 20;
                }
                #endregion ScanLink
              
                //image
                tableLength += this.CreateSymbolImage(null, this._nMarginX, 0,
                    this.nChartWidth, ref this._symbolImage);
                // Adds 20 px of padding at the bottom of the panel.
                tableLength = tableLength + 20;

                // The panel only ever grows in width, so a narrower reload does not shrink an
                // earlier layout.
                this.panelDocument.Width = Math.Max(this.panelDocument.Width, this.nChartWidth + 30);

                // The panel height is the line count times the row height plus the measured table
                // and image heights. AutoScroll on panelFrame depends on this height to make the
                // whole report reachable.
                panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, 
                    panelDocument.Width, lineCount * _rowSize + tableLength);
                // Focus returns to the panel after a rebuild, as it does when the view becomes
                // visible.
                panelDocument.Select();
            } catch { }
            this.Show();
        }

        /// <summary>
        /// Renders the document comment through a UserComment helper into blue-marked lines wrapped
        /// at 739 px at default settings. It returns an empty string when there is no owner or no
        /// comment.
        /// </summary>
        private string ReloadComment() {
            string tempString;
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                UserComment tempComment = new UserComment();
                tempComment.Comment = OwnerDocument.Comment;
                // This method dereferences _scanresult when a comment exists. It is only called
                // after the result has been checked for null.
                tempComment.IsGS1Code = Functions.IsGS1Code(this._scanresult.Symbology);
                // The helper is reloaded after its comment and GS1 flag are set, so ToText works
                // on the current values.
                tempComment.Reload();
                int lineLength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * this._printFont.Size / _displayFactor);
                tempString = tempComment.ToText(_printFont, SpecialSymbols.BlueSymbol, lineLength);
            }
            else
                tempString = String.Empty;
            return tempString;
        }

        /// <summary>
        /// Sets the caption to the document title and puts the not-saved symbol in front when the
        /// file has unsaved changes.
        /// </summary>
        private void ReloadTitel() {
            if(OwnerDocument != null) {
                labelCaption.Text = OwnerDocument.Title;
            }
            // Failures while checking the file state are swallowed and leave the plain title.
            try {
                bool fileModified = false;
                // Only the modified flag is used here. A modified file gets the not-saved symbol
                // in front of the title.
                Single2DTextView.CreateFileNameString(OwnerDocument, ref fileModified);
                if(fileModified) {
                     labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
                }
            } catch { }
        }

        /// <summary>
        /// Releases the print bitmap and the symbol preview so both are rebuilt from the new
        /// result. The screen scan-link image needs no handling here, because Reload rebuilds it
        /// anyway.
        /// </summary>
        private void ReloadResultData() {
            if(_scanLinkPrintImage != null) {
                _scanLinkPrintImage.Dispose();
                _scanLinkPrintImage = null;
            }
            if(_symbolImage != null) {
                _symbolImage.Dispose();
                _symbolImage = null;
            }
            this.Reload();
        }
        #endregion
        
    }
}
