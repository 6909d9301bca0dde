/*
 * Renders one scan result as a text report on a scrolling panel, and turns the same content into a
 * print document, plain text or CSV. Reload takes the scan result from the owning scan document
 * and rebuilds the contact, header, comment and evaluation strings, the detail table, the
 * reflectance graph and the histogram image, then sizes the panel by counting lines.
 * panelDocument_Paint walks those strings line by line. It splits each line on tabs into left- or
 * right-aligned columns and reads leading marker symbols as color or bold hints, then draws the
 * table and the images below. The print paths switch to the print language before
 * CreatePrintDocument regenerates the text, and switch back afterwards. Every column position
 * comes from the five column lengths, the print font size and _displayFactor, so the text builders
 * and the painting must share them.
 */
using System;
using System.IO;
using System.Text;

using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Verifier.Device;
using Verifier.SymbolResult;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    /// <summary>
    /// Singlescan report Class
    /// </summary>
    internal class SingleTextMPView : Verifier.Controls.ViewBase, IView, IViewPrint
    {
        #region Members
        /// <summary>
        /// Font for all report text and the basis of the column pixel positions: each column offset
        /// is its length times this font's Size divided by _displayFactor, so changing the font
        /// moves every column. The constructor sets it to a 12-point default.
        /// </summary>
        private Font _printFont = null;

        /// <summary>
        /// Scan result shown by the view. Reload takes it from the owning document; while it is
        /// null, the header and evaluation builders return empty strings and the panel keeps no
        /// bounds update.
        /// </summary>
        private Verifier.SymbolResult.ScanResult _scanresult = null;

        /// <summary>
        /// Detail table whose TableString is painted under the report text and appended by ToText.
        /// Reload replaces it with a fresh instance each time, and the print paths reload it when
        /// the language is switched back.
        /// </summary>
        private TraditionalDetail _traditionalDetail = null;
        /// <summary>
        /// Built and drawn into _partialScanImage during Reload and kept until the next Reload
        /// rebuilds it, or until the view is disposed.
        /// </summary>
        private ReflectanceGraphics _reflectanceGraph = null;
        /// <summary>
        /// Reflectance graph owned by the owning document, picked up on Reload and on visibility
        /// change. It is preferred over _reflectanceGraph for the on-screen profile image and for a
        /// Partial print, and Dispose leaves it to the document.
        /// </summary>
        private ReflectanceGraphics _reflectanceGraphRef = null;
        #endregion

        #region Properties
        public Font PrintFont
        {
            get { return this._printFont; }
            set { this._printFont = value; }
        }

        /// <summary>
        /// Left margin in pixels for the first column and the base of every column offset. Reload
        /// multiplies the current value by the horizontal DPI factor when that factor changes, so a
        /// value set here beforehand gets scaled too.
        /// </summary>
        public int MarginX
        {
            get { return this._nMarginX; }
            set { this._nMarginX = value; }
        }

        public int MarginY
        {
            get { return this._nMarginY; }
            set { this._nMarginY = value; }
        }

        /// <summary>
        /// Vertical step in pixels between painted lines. It also sets the label and image offsets
        /// of the histogram and profile blocks and the panel height in Reload, and Reload scales it
        /// by the vertical DPI factor.
        /// </summary>
        public int RowSize
        {
            get { return this._rowSize; }
            set { this._rowSize = value; }
        }

        /// <summary>
        /// Setting this replaces the result used by printing and export until the next Reload,
        /// which takes the document's result again.
        /// </summary>
        public Verifier.SymbolResult.ScanResult ScanResult
        {
            get { return _scanresult; }
            set { _scanresult = value; }
        }

        /// <summary>
        /// Each read builds a new print document through CreatePrintDocument with the current
        /// configuration and strings; nothing is cached.
        /// </summary>
        public PrintDocument PrintDoc
        {
            get { return CreatePrintDocument(); }
        }

        /// <summary>
        /// Hidden from the designer's property grid; the view always reports itself as a text view.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override ViewTypes ViewType
        {
            get { return ViewTypes.Text; }
        }
        #endregion

        #region Ohter members
        /// <summary>
        /// Column widths in one shared unit: they are passed as widths to Functions.FormatString
        /// when text is built, and multiplied by the print font Size over _displayFactor when
        /// painted. With the 12-point default, column 1 gives 25 * 12 / 1.12 = 267 pixels after
        /// truncation, so the second column starts at 40 + 267 = 307.
        /// </summary>
        int _column_1_Length = 25;      // the width between left line and 2D or ANSI
        /// <summary>
        /// At the default font, columns 2 to 5 come to 53, 107, 182 and 32 pixels (for example 17 *
        /// 12 / 1.12 = 182.1, truncated). Reload scales all five when the horizontal DPI factor
        /// differs from the stored one.
        /// </summary>
        int _column_2_Length = 5;
        int _column_3_Length = 10;
        int _column_4_Length = 17;
        int _column_5_Length = 3;
        /// <summary>
        /// Margins and row height are pixels at the default DPI. Reload scales _nMarginX and
        /// _rowSize in place, while _nMarginY is never scaled.
        /// </summary>
        int _nMarginX = 40;
        int _nMarginY = 40;
        int _rowSize = 20;
        /// <summary>
        /// Placeholder until Reload sets it to the margin plus the five column widths in pixels, 40
        /// + (int)(60 * 12 / 1.12) = 682 with defaults. It then sizes the graph and histogram
        /// images and the control width.
        /// </summary>
        int _lineSize = 600;    // 1D lineSize is difference compared with 2D 
        /// <summary>
        /// Reflectance profile image drawn at the bottom of the report. It is a clone the view owns
        /// and disposes, taken from the document's graph when there is one, otherwise from
        /// _reflectanceGraph.
        /// </summary>
        private Image _partialScanImage = null;
        /// <summary>
        /// Histogram control and its cloned image. Reload builds them only when the scan result has
        /// traditional detail and a symbology other than None; the image is painted, and the
        /// control is used again for the printed histogram.
        /// </summary>
        Histogramm _histogram = null;
        Image _histoImage = null;
        /// <summary>
        /// Set only for individual scan documents, to "scan / total[Multi]", for instance "3 /
        /// 10[Multi]". The header adds its Measurement line only when this is non-empty.
        /// </summary>
        string _scanOfTotal = "";

        /// <summary>
        /// Report sections built by Reload. Painting and ToText concatenate them in the order
        /// contact, header, comment, evaluation, traditional short; ToCSV leaves out the comment.
        /// </summary>
        string _contactString = string.Empty;
        string _headerString = string.Empty;
        string _isoString = string.Empty;

        string _traditionalShort = string.Empty;

        string _commentString = string.Empty;

        #endregion
        /// <summary>
        /// Divisor that turns column length times font size into pixels. It appears in every column
        /// offset, in the wrap widths and in _lineSize, so all of them move together when it
        /// changes.
        /// </summary>
        float _displayFactor = 1.12f;

        /// <summary>
        /// Only creates the child controls and the default font; no document data is read until
        /// Load runs Reload.
        /// </summary>
        public SingleTextMPView()
        {
            InitializeComponent();

            // set default value
            this._printFont = new Font("Arial", 12);
        }

        #region Property-event handlers

        /// <summary>
        /// Init.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SingleTextMPView_Load(object sender, EventArgs e)
        {
            // Each subscription here has a matching removal in Dispose. Keep the two lists in step
            // when adding an event, or the document goes on holding a reference to this view after
            // it is disposed.
            OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
            OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

            // Reload returns at once when OwnerDocument is null or not a scan document, so the
            // first build needs the document attached before Load fires.
            Reload();
        }

        private void SingleTextMPView_VisibleChanged(object sender, EventArgs e)
        {
            // Refreshes the reference to the document's reflectance graph. When that graph is
            // zoomed and the view is becoming visible, the on-screen profile image is replaced by
            // a fresh clone so that the report matches the zoom; without a zoom, the image from
            // the last Reload is kept.
            bool zoomed = false;
            if (this.OwnerDocument is ScanDocument && (this.OwnerDocument as ScanDocument).ReflectanceGraphics != null)
            {
                this._reflectanceGraphRef = (this.OwnerDocument as ScanDocument).ReflectanceGraphics;
            }
            else if (this.OwnerDocument is IndividualScanDocument && (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics != null)
            {
                this._reflectanceGraphRef = (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics;
            }
            if (this._reflectanceGraphRef != null)
            {
                zoomed = this._reflectanceGraphRef.Zoomed;
            }

            if (this.Visible)
            {
                if (zoomed)
                {
                    try
                    {
                        // The old image is disposed before the clone replaces it. The clone is the
                        // view's own copy, released again by Reload or Dispose.
                        if (this._partialScanImage != null) { this._partialScanImage.Dispose(); }
                        this._partialScanImage = (Image)this._reflectanceGraphRef.getFullImage(this._lineSize, (int)(this._lineSize * 0.8), this.panelDocument.BackColor, this.panelDocument.ForeColor).Clone();
                    }
                    catch (Exception ex)
                    {
                        // Failures while building the image are only written to the debug log; the
                        // view stays visible.
                        ex.ToString();
                        Debugging.DebugTranswin32("Measurement program Report (visible change) Exception: " + ex.ToString());
                    }
                }
            }

            if (this.Visible)
            {
                // Selecting the drawing panel on every show gives it the focus.
                this.panelDocument.Select();
            }
        }


        /// <summary>
        /// An eventhandler called by Document.CommentChanged event.
        /// </summary>
        /// <param name="sender">Ignored</param>
        /// <param name="e">Ignored</param>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            // Only actions whose text starts with "Comment" rebuild the comment string here.
            // Unlike the title and configuration handlers, this one does not compare e.Document
            // with OwnerDocument.
            string actStr = e.ActionString;
            if (actStr.StartsWith("Comment"))
            {
                this._commentString = this.ReloadComment();
            }

            try
            {
                // The contact block is rebuilt for every notification, and a failure here is
                // ignored.
                this._contactString = this.CreateContact(OwnerDocument.Administrative, true, true, true);
            }
            catch
            {
            }

            // Reload rebuilds all sections again, including comment and contact, and resizes the
            // panel; Refresh then forces an immediate repaint.
            this.Reload();
            this.panelDocument.Refresh();
        }

        /// <summary>
        /// An eventhandler called by Document.TitelModified event.
        /// </summary>
        /// <param name="sender">Ignored</param>
        /// <param name="e">Ignored</param>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // Reacts only when the event concerns this view's own document, compared by reference,
            // and refreshes only the caption; the report text is untouched.
            if (object.ReferenceEquals(e.Document, OwnerDocument))
            {
                ReloadTitel();
            }

        }

        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            // A configuration change of the own document leads to a full Reload through
            // ReloadLanguage, so every translated label is rebuilt.
            if (object.ReferenceEquals(e.Document, OwnerDocument))
            {
                ReloadLanguage();
            }
        }
        #endregion

        /// <summary>
        /// Literate the text of Report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelDocument_Paint(Object sender, PaintEventArgs e)
        {
            // Paints the report in four passes down the panel: section text, detail table,
            // histogram and reflectance profile, each starting at the ypos where the previous one
            // stopped. Text lines are split on tabs, and the number of fields picks the layout.
            // Any exception ends the pass silently, leaving the rest of the panel blank.
            int linenum = 0;
            string readstring = "";
            string teststring = _contactString + _headerString;
            teststring += _commentString;
            teststring += _isoString + _traditionalShort;

            StringReader streader = new StringReader(teststring);
            int ypos = _nMarginY;
            int xpos = _nMarginX;
            bool isMultiRowInSecondColumn = false;
            string[] strarray = null;
            string printString = "";

            // The symbol heading is found by comparing a line's first field with this translated
            // word plus a colon, so the lookup must use the same key and language as the text
            // builders.
            string stringSymbol = "Symbol";

            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbol", ref stringSymbol);
            Font tempFont;

            StringFormat strFormat = new StringFormat();
            try
            {
                // Demo-mode results get a large yellow banner near the top and near the bottom of
                // the panel, starting a quarter of _lineSize from the left; with _lineSize 682
                // that is x = 170.
                if (_scanresult != null && Verifier.Device.LicencedFeature.Contains(_scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
                {
                    Font myfontDemoText = new Font("Arial", 40, FontStyle.Italic);
                    e.Graphics.DrawString("D E M O", myfontDemoText, Brushes.Yellow, (int)(0.25 * _lineSize), 50, strFormat);
                    e.Graphics.DrawString("D E M O", myfontDemoText, Brushes.Yellow, (int)(0.25 * _lineSize), this.panelDocument.Height - 50, strFormat);
                }

                // Row height is reset for each line. Only the symbol heading uses 1.5 rows, 30
                // pixels at the default 20, and that extra height shifts every later line down.
                int rowsize = this._rowSize;
                while (readstring != null)
                {
                    readstring = streader.ReadLine();
                    if (readstring != null)
                    {
                        xpos = _nMarginX;
                        // Tabs separate fields. One field is a free line, two are a label with a
                        // left-aligned value, three are a label with a right-aligned value, and
                        // more are a five-column table row.
                        strarray = readstring.Split(new char[] { '\t' });

                        tempFont = _printFont;
                        rowsize = this._rowSize;
                        if (strarray.Length > 1)
                        {
                            if (strarray[0].Trim().CompareTo(stringSymbol + ":") == 0)
                            {
                                tempFont = new Font("Arial", 16, FontStyle.Bold);
                                rowsize = (int)(this._rowSize * 1.5);
                            }

                            // The first field is always drawn at the margin. It and a two-field
                            // value use tempFont, so a symbol heading is bold throughout, while
                            // three-field and table values always use _printFont.
                            e.Graphics.DrawString(strarray[0], tempFont, Brushes.Black, xpos, ypos, strFormat);
                            xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor);

                            // With two fields, the value starts at the column 2 edge, 307 pixels
                            // with defaults. It is drawn red when it begins with the red marker,
                            // which is stripped, and blue otherwise.
                            if (strarray.Length == 2)
                            {
                                if (strarray[1].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                {
                                    printString = strarray[1].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                    printString = printString.Trim();
                                    xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(printString, tempFont, Brushes.Red, xpos, ypos, strFormat);
                                }
                                else
                                {
                                    printString = strarray[1];
                                    printString = printString.Trim();
                                    xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(printString, tempFont, Brushes.Blue, xpos, ypos, strFormat);
                                }
                            }
                            else if (strarray.Length == 3)
                            {
                                // With three fields, the middle field is not drawn. The last field
                                // is right-aligned to the end of column 3 by subtracting its
                                // measured width; with defaults that edge is 40 + 267 + 53 + 107 =
                                // 467.
                                if (strarray[2].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                {
                                    printString = strarray[2].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                    printString = printString.Trim();
                                    xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                     + (int)(_column_3_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width;
                                    e.Graphics.DrawString(printString, this._printFont, Brushes.Red, xpos, ypos, strFormat);
                                }
                                else
                                {
                                    printString = strarray[2];
                                    printString = printString.Trim();
                                    xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                    + (int)(_column_3_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width;
                                    e.Graphics.DrawString(printString, this._printFont, Brushes.Blue, xpos, ypos, strFormat);
                                }
                            }
                            else
                            {
                                // Table rows are laid out as FormatOneRow builds them. Fields 1 to
                                // 4 are each right-aligned to the end of columns 2, 3, 4 and 5,
                                // and a field ending in a space is not drawn at all. With defaults
                                // the right edges are 360, 467, 639 (the column 4 edge of 649 less
                                // 10) and 681.
                                if (!strarray[1].EndsWith(" "))
                                {
                                    if (strarray[1].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                    {
                                        printString = strarray[1].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) 
                                            + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(printString, this._printFont).Width;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Red, xpos, ypos, strFormat);
                                    }
                                    else
                                    {
                                        printString = strarray[1];
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) 
                                            + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(printString, this._printFont).Width;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Blue, xpos, ypos, strFormat);
                                    }
                                }
                                if (!strarray[2].EndsWith(" "))
                                {
                                    if (strarray[2].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                    {
                                        printString = strarray[2].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                         + (int)(_column_3_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Red, xpos, ypos, strFormat);
                                    }
                                    else
                                    {
                                        printString = strarray[2];
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                        + (int)(_column_3_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Blue, xpos, ypos, strFormat);
                                    }
                                }
                                if (!strarray[3].EndsWith(" "))
                                {
                                    if (strarray[3].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                    {
                                        printString = strarray[3].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                        + (int)(_column_3_Length * this._printFont.Size / _displayFactor) + (int)(_column_4_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width - 10;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Red, xpos, ypos, strFormat);
                                    }
                                    else
                                    {
                                        // Unlike the other cells, a column 4 value without the red
                                        // marker is drawn black, not blue.
                                        printString = strarray[3];
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                        + (int)(_column_3_Length * this._printFont.Size / _displayFactor) + (int)(_column_4_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width - 10;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Black, xpos, ypos, strFormat);
                                    }
                                }
                                if (!strarray[4].EndsWith(" "))
                                {
                                    if (strarray[4].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                    {
                                        printString = strarray[4].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                         + (int)(_column_3_Length * this._printFont.Size / _displayFactor) + (int)(_column_4_Length * this._printFont.Size / _displayFactor) + (int)(_column_5_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Red, xpos, ypos, strFormat);
                                    }
                                    else
                                    {
                                        printString = strarray[4];
                                        printString = printString.Trim();
                                        xpos = _nMarginX + (int)(_column_1_Length * this._printFont.Size / _displayFactor) + (int)(_column_2_Length * this._printFont.Size / _displayFactor)
                                        + (int)(_column_3_Length * this._printFont.Size / _displayFactor) + (int)(_column_4_Length * this._printFont.Size / _displayFactor) + (int)(_column_5_Length * this._printFont.Size / _displayFactor) - TextRenderer.MeasureText(printString, this._printFont).Width;
                                        e.Graphics.DrawString(printString, this._printFont, Brushes.Blue, xpos, ypos, strFormat);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For single-field lines, a leading red, bold or blue marker is
                            // stripped and sets the color, or a 12-point bold face in the print
                            // font's family. Any other line is drawn black at the margin.
                            if (readstring.StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                            {
                                e.Graphics.DrawString(readstring.Substring(Device.SpecialSymbols.RedSymbol.Length), this._printFont, Brushes.Red, xpos, ypos, strFormat);
                            }
                            else if (readstring.StartsWith(Device.SpecialSymbols.BoldSymbol))
                            {
                                Font tempFont1 = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
                                e.Graphics.DrawString(readstring.Substring(Device.SpecialSymbols.BoldSymbol.Length), tempFont1, Brushes.Black, xpos, ypos, strFormat);
                            }
                            else if (readstring.StartsWith(Device.SpecialSymbols.BlueSymbol))
                            {
                                e.Graphics.DrawString(readstring.Substring(Device.SpecialSymbols.BlueSymbol.Length), this._printFont, Brushes.Blue, xpos, ypos, strFormat);
                            }
                            else
                            {
                                e.Graphics.DrawString(readstring, this._printFont, Brushes.Black, xpos, ypos, strFormat);
                            }
                        }

                        // ypos advances after every line, blank ones included, so empty lines in
                        // the sections still take a row.
                        linenum++;
                        ypos += rowsize;
                    }
                }
            
                // The detail table follows directly below the text. Its columns are a fixed 80
                // pixels scaled by the horizontal DPI factor, independent of the print font, and
                // its separator is made about 5% wider than all columns together.
                if (this._traditionalDetail != null && this._traditionalDetail.TableString != "")
                {
                    streader = new StringReader(this._traditionalDetail.TableString);
                    int columnWidth = (int)(80 * this._dpiFactorX);
                    // For a four-column table at DPI factor 1, the separator must exceed 80 * 4 *
                    // 1.05 = 336 pixels.
                    string separator = this.CreateSeparatorLine((int)(columnWidth * this._traditionalDetail.Columns * 1.05), this._printFont);
                    int i = 0;
                    do
                    {
                        readstring = streader.ReadLine();
                        if (readstring != null)
                        {
                            // The first line that begins with three underscores switches all later
                            // plain cells from black to blue for the rest of the table; the flag
                            // is never reset.
                            if (!isMultiRowInSecondColumn && readstring.StartsWith("___"))
                            {
                                isMultiRowInSecondColumn = true;
                            }
                            strarray = readstring.Split(new char[] { '\t' });

                            if (strarray.Length > 1)
                            {
                                // In a multi-field row the label sits at the margin and cell j is
                                // right-aligned at margin + (j + 1) * columnWidth. With width 80
                                // and margin 40, cell 1 ends at 200 and cell 2 at 280, so the
                                // label has two slots.
                                e.Graphics.DrawString(strarray[0].Trim(), this._printFont, Brushes.Black, _nMarginX, ypos, strFormat);
                                    for (int j = 1; j < strarray.Length; j++)
                                    {
                                        if (strarray[j].StartsWith(Verifier.Device.SpecialSymbols.RedSymbol))
                                        {
                                            printString = strarray[j].Substring(Verifier.Device.SpecialSymbols.RedSymbol.Length);
                                            printString = printString.Trim();
                                            xpos = _nMarginX + (j + 1) * columnWidth - TextRenderer.MeasureText(printString, this._printFont).Width;
                                            e.Graphics.DrawString(printString, this._printFont, Brushes.Red, xpos, ypos, strFormat);
                                        }
                                        else if (!isMultiRowInSecondColumn)
                                        {
                                            printString = strarray[j];
                                            printString = printString.Trim();
                                            xpos = _nMarginX + (j + 1) * columnWidth - TextRenderer.MeasureText(printString, this._printFont).Width;
                                            e.Graphics.DrawString(printString, this._printFont, Brushes.Black, xpos, ypos, strFormat);
                                        }
                                        else
                                        {
                                            printString = strarray[j];
                                            printString = printString.Trim();
                                            xpos = _nMarginX + (j + 1) * columnWidth - TextRenderer.MeasureText(printString, this._printFont).Width;
                                            e.Graphics.DrawString(printString, this._printFont, Brushes.Blue, xpos, ypos, strFormat);
                                        }
                                    }
                            }
                            else
                            {
                                tempFont = _printFont;
                                // Underscore lines are replaced by the measured separator, so its
                                // length matches the table width in this font; lines with the bold
                                // marker get 12-point bold.
                                if (readstring.StartsWith("___"))
                                {
                                    readstring = separator;
                                }
                                else if (readstring.StartsWith(Verifier.Device.SpecialSymbols.BoldSymbol))
                                {
                                    tempFont = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
                                    readstring = readstring.Substring(Verifier.Device.SpecialSymbols.BoldSymbol.Length);
                                }
                                e.Graphics.DrawString(readstring, tempFont, Brushes.Black, _nMarginX, ypos, strFormat);
                            }

                            linenum++;
                            i++;
                            ypos += rowsize;
                        }
                    }
                    while (readstring != null);
                }

                // The histogram goes below the table only under the same condition Reload uses to
                // build it. The step of 0.4 * _lineSize plus 4 rows lands exactly under the image,
                // since CreateHistoProgrammSingle draws it 4 rows below ypos with a height of 0.4
                // * _lineSize.
                if (this._scanresult != null && this._scanresult.TraditionalDetail != null
                    && this._scanresult.Symbology != Symbologies.None)
                {
                    CreateHistoProgrammSingle(e.Graphics, _nMarginX, ypos, _lineSize, (int)(_lineSize * 0.4));
                    ypos += (int)(_lineSize * 0.4) + 4 * _rowSize;
                }

                // The reflectance profile comes last, sized from _lineSize and divided by the DPI
                // factors: at factor 1 with _lineSize 682 it is 613 by 491 pixels. Nothing is
                // drawn when no profile image exists.
                CreateReflectanceGraph(e.Graphics, _nMarginX, ypos, (int)(_lineSize * 0.9 / this._dpiFactorX), (int)(_lineSize * 0.72 / this._dpiFactorY));

            }
            catch (Exception ex)
            {
                // Exceptions during painting are swallowed; whatever was drawn before the failure
                // stays on screen.
                ex.ToString();
            }
        }
        /// <summary>
        /// Builds the administrative block as text lines: optional software version, the file name
        /// line, the contact address lines, then responsible person, role, order number and
        /// profile. Labelled lines put a tab after a label padded to column 1, so painting and
        /// ToCSV treat them as label/value pairs; the address lines have no tab and render as free
        /// text.
        /// </summary>
        protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
        {
            StringBuilder content = new StringBuilder("");
            bool hasInfor = false;      // Indicating that if there is any adminData
            // The version is followed by an empty line; nothing is written when the version is
            // null or empty.
            if (versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
            {
                content.AppendFormat(@"{0}" + "\n\n", adminData.SoftwareVersion);
            }
            if (fileName)
            {
                try
                {
                    // The file name line wraps within the width of columns 1 to 3 plus 20 units,
                    // (25 + 5 + 10 + 20) * 12 / 1.12 = 642 pixels at defaults. It is marked red
                    // when the document has no file name, and any failure leaves the line out.
                    string filenameStr = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";
                    bool noFilename = false;
                    string filenameContent = Verifier.Controls.Single2DTextView.CreateFileNameString(this.OwnerDocument, ref noFilename);
                    string redFilename = noFilename ? Device.SpecialSymbols.RedSymbol : "";
                    int tabLength = (int)((this._column_1_Length + this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);
                    content.Append( Functions.PrintStringWithManyRows(filenameStr + "      " + filenameContent, tabLength, this._printFont,true, redFilename));

                    content.Append("\n");
                }
                catch { }
            }

            // Address parts are joined by the separators the code appends: the contact on its own
            // line, then "department, company", then "street, city country", then the note. A
            // blank line follows only when at least one part was present.
            if (companyPrinted)
            {
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    content.AppendFormat(@"{0}" + "\n", adminData.Contact);
                    hasInfor = true;
                }

                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    content.AppendFormat(@"{0}" + ", ", adminData.Department);
                    hasInfor = true;
                }

                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    content.AppendFormat(@"{0}" + "\n", adminData.Company);
                    hasInfor = true;
                }

                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    content.AppendFormat(@"{0}" + ", ", adminData.Street);
                    hasInfor = true;
                }

                if (adminData.City != null && adminData.City != string.Empty)
                {
                    content.AppendFormat(@"{0}" + " ", adminData.City);
                    hasInfor = true;
                }

                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    content.AppendFormat(@"{0}" + "\n", adminData.Country);
                    hasInfor = true;
                }

                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    content.AppendFormat(@"{0}" + "\n", adminData.Note);
                    hasInfor = true;
                }

                if (hasInfor) { content.Append("\n"); }
            }

            // hasInfor is reused for the second group, so the trailing blank line below depends
            // only on responsible person, order number and profile.
            hasInfor = false;

            // The responsible value becomes "alias(name)" when an alias exists; for example, alias
            // A and name B give "A(B)".
            if (adminData.Responsible != string.Empty)
            {
                string userinfor = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
                string userinforValue = adminData.Responsible;
                if (adminData.UserAlias.Length > 0)
                {
                    userinforValue = adminData.UserAlias + "(" + userinforValue + ")";
                }
                content.AppendFormat(@"{0}" + '\t' + @"{1}" + "\n", Functions.FormatString(userinfor, _column_1_Length, -1), userinforValue);
                // Only the first user role is shown, and only when it is non-empty.
                if (adminData.GetUserRole(0).Length > 0)
                {
                    userinfor = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
                    content.AppendFormat(@"{0}" + '\t' + @"{1}" + "\n", Functions.FormatString(userinfor, _column_1_Length, -1), adminData.GetUserRole(0));
                }
                hasInfor = true;
            }

            if (adminData.Ordernumber != string.Empty)
            {
                // Order number and profile are wrapped by PrintStringWithManyRowsInSecondColumn
                // within the width of columns 2 to 5, (5 + 10 + 17 + 3) * 12 / 1.12 = 375 pixels
                // at defaults.
                int pixellenght = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * this._printFont.Size / this._displayFactor);
                content.Append(Functions.PrintStringWithManyRowsInSecondColumn(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
                    adminData.Ordernumber, "", "", _column_1_Length, pixellenght, this._printFont, false));
                hasInfor = true;
            }
            // The profile line comes from the scan result, not from the administrative data, so it
            // is left out while _scanresult is null.
            if (this._scanresult != null && !string.IsNullOrEmpty(this._scanresult.ProfileName))
            {
                int pixellenght = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * this._printFont.Size / this._displayFactor);
                content.Append(Functions.PrintStringWithManyRowsInSecondColumn(Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":",
                    this._scanresult.ProfileName, "", "", _column_1_Length, pixellenght, this._printFont, false));
                hasInfor = true;
            }

            if (hasInfor) { content.Append("\n"); }

            return content.ToString();
        }
        /// <summary>
        /// Builds the measurement header as label-tab-value lines: aperture, light and optics,
        /// GUID, date, device and serial numbers, calibration, measurement counter, symbology and
        /// human-readable content, ending with a line that holds one space. The device type decides
        /// which device, camera and version lines appear. Labels are translated with English
        /// fallbacks and padded to column 1.
        /// </summary>
        private string CreateHeader()
        {
            // there is not scanresult information
            if (this._scanresult == null) { return string.Empty; }

            // use it to restore the created content
            string content = string.Empty;

            string printitem = "Aperture";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Aperture", ref printitem);

            printitem = printitem + ":";

            //"Aperture" in text mode
            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            try
            {
                // The aperture is a text number in mils, and the mm value is that number times
                // 0.0254. Below 10 the first character is dropped, so "05" shows as "5 mil, 0.127
                // mm" and "10" as "10 mil, 0.254 mm". If parsing fails, only the label is written.
                int apertureInt = int.Parse(_scanresult.Aperture);
                float milimeter = (float)(apertureInt * 0.0254);
                // for mil
                if (apertureInt < 10)
                {
                    printitem += _scanresult.Aperture.Substring(1) + " mil" + ", " + milimeter.ToString("F3") + " mm";
                }
                else
                {
                    printitem += _scanresult.Aperture + " mil" + ", " + milimeter.ToString("F3") + " mm";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            content += printitem + "\n";

            //"Kind of Light" in text mode            
            printitem = "Kind of Light";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            // For the six device types listed, the light source is followed by an objective line,
            // extended with the image resolution to one decimal when ImageScale is positive. Other
            // types use the plain light text, and the line is omitted when that text is null.
            if (_scanresult.DeviceType == Device.DeviceTypes.DevMLV
                    || _scanresult.DeviceType == Device.DeviceTypes.DevMLVPlus
                    || _scanresult.DeviceType == Device.DeviceTypes.DevMLVCube
                    || _scanresult.DeviceType == Device.DeviceTypes.DevMLVCubePlus
                    || _scanresult.DeviceType == Device.DeviceTypes.DevCK2D
                    || _scanresult.DeviceType == Device.DeviceTypes.DevCK2DPlus)
            {
                printitem += _scanresult.GetLightSourceString(true);

                content += printitem + "\n";

                printitem = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Objective", "Objective");
                printitem += ":";
                printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
                printitem += _scanresult.ObjectiveText;
                if (this._scanresult.ImageScale > 0)
                {
                    string resolutionStr = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
                    resolutionStr = resolutionStr + " " + this._scanresult.ImageScale.ToString("F1") + ResultNode.MicrometerSymbol;
                    printitem = printitem + ", " + resolutionStr;
                }
                content += printitem + "\n";
            }
            else
            {
                if (this._scanresult.KindofLight != null)
                {
                    printitem += this._scanresult.KindofLight;
                    content += printitem + "\n";
                }
            }

            // GUID
            printitem = "GUID";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GUID", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';

            printitem += Verifier.SymbolResult.Functions.FormatGUID(_scanresult);
            content += printitem + "\n";

            //"Measure Date" in text mode
            printitem = "Date";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeasureDate", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';

            printitem += Device.DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
            content += printitem + "\n";

            string serialnum = "Device Serial Number";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref serialnum);

            serialnum += ":";

            serialnum = Functions.FormatString(serialnum, _column_1_Length, -1);

            // The serial number line is prepared once and inserted by whichever branch below
            // applies.
            serialnum = string.Format(@"{0}" + '\t' + @"{1}" + "\n", serialnum, this._scanresult.SerialNumberText);


            // SN & SW
            if (_scanresult.DeviceType == Device.DeviceTypes.DevMLV
                     || _scanresult.DeviceType == Device.DeviceTypes.DevMLVPlus
                     || _scanresult.DeviceType == Device.DeviceTypes.DevMLVCube
                     || _scanresult.DeviceType == Device.DeviceTypes.DevMLVCubePlus)
            {
                // For the four device types in the outer test, a known objective adds a device
                // line with DeviceVersion (when set), the serial number and, for the last two of
                // those types, the camera serial number. Without an objective, only the serial
                // number appears.
                if (_scanresult.Objective != ObjectiveType.NA)
                {
                    // add device type and version
                    if (_scanresult.DeviceVersion != null)
                    {
                        string deviceLabel = "Device";
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Device", ref deviceLabel);
                        deviceLabel += ":";
                        deviceLabel = Functions.FormatString(deviceLabel, _column_1_Length, -1);

                        string orionModuleText = Verifier.Device.DeviceType.Text(this._scanresult.SerialNumber);

                        content += string.Format(@"{0}" + '\t' + @"{1} (V.{2})" + "\n", deviceLabel, orionModuleText, _scanresult.DeviceVersion.ToString());
                    }

                    content += serialnum; //"Serial Number"

                    // add camera serial number.                        
                    if (_scanresult.DeviceType == DeviceTypes.DevMLVCube
                        || _scanresult.DeviceType == Device.DeviceTypes.DevMLVCubePlus)
                    {
                        string camSN = "Camera Serial Number";
                        Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref camSN);
                        camSN += ":";
                        camSN = Functions.FormatString(camSN, _column_1_Length, -1);
                        content += string.Format(@"{0}" + '\t' + @"{1}" + "\n", camSN, this._scanresult.CameraSerialNumber);
                    }
                }
                else
                {
                    content += serialnum;
                }

                // Whether the software version line appears depends on SWVersion.SWVersion being
                // set, while its text uses SWVersion.ToString().
                if (_scanresult.SWVersion.SWVersion != null)
                {
                    string swVersionStr = "Verifier";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Verifier", ref swVersionStr);
                    swVersionStr += ":";
                    swVersionStr = Functions.FormatString(swVersionStr, _column_1_Length, -1);
                    content += string.Format(@"{0}" + '\t' + @"Software V.{1}" + "\n", swVersionStr, _scanresult.SWVersion.ToString());
                }
            }
            else// for other equipment 
            {
                // All other device types, including the two remaining types from the light test
                // above, show the software version inside the device line instead.
                string deviceStr = "Device";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Device", ref deviceStr);
                deviceStr += ":";
                deviceStr = Functions.FormatString(deviceStr, _column_1_Length, -1);

                string orionModuleText = Verifier.Device.DeviceType.Text(_scanresult.SerialNumber);

                content += string.Format(@"{0}" + '\t' + @"{1} (V.{2})" + "\n", deviceStr, orionModuleText, _scanresult.SWVersion.ToString());

                content += serialnum; //"Serial Number"

                // For the two types tested here, CameraSerialNumber is shown under the laser head
                // label.
                if (_scanresult.DeviceType == Device.DeviceTypes.LS2020
                    || _scanresult.DeviceType == Device.DeviceTypes.LS2020Plus)
                {
                    string laserHeadString = "Laser head S/N";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.LaserHeadSerialNumber", ref laserHeadString);
                    laserHeadString += ":";
                    laserHeadString = Functions.FormatString(laserHeadString, _column_1_Length, -1);
                    content += string.Format(@"{0}" + '\t' + @"{1}" + "\n", laserHeadString, this._scanresult.CameraSerialNumber);
                }
            }
            // Calibration lines come from Single2DTextView and are wrapped within columns 2 to 5,
            // the same 375-pixel width used for order number and profile.
            int pixellenght = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * this._printFont.Size / this._displayFactor);

            content += Single2DTextView.CreateCalibrationInfoString(this._scanresult, this._printFont, _column_1_Length, pixellenght);

            if (_scanOfTotal != "")
            {
                //"Measurement" in text mode
                printitem = "Measurement";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Measurement", ref printitem);

                printitem += ":";

                printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';

                printitem += this._scanOfTotal;
                content += printitem + "\n";
            }

            //"Symbology" in text mode
            printitem = "Symbology";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbology", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';

            // The symbology is translated with its enum name as both the key suffix and the
            // fallback, so an untranslated value still shows its enum name.
            string barcodeName = _scanresult.Symbology.ToString();
            Ixberel.IO.Localization.Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref barcodeName);
            printitem += barcodeName;
            content += printitem + "\n";

            // "Code Content (HR)" in text mode
            printitem = "Code Content (HR)";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeContentHR", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            // A missing human-readable text leaves a single space, so the line keeps its tab and
            // still counts as a label/value pair.
            if (_scanresult.HumanRead != null)
            {
                printitem += _scanresult.HumanRead;
            }
            else
            {
                printitem += ' ';
            }
            content += printitem + "\n";
            // The closing line holds one space: painting gives it a row, and ToCSV skips it
            // because it has no tab.
            content += " " + '\n';

            return content;
        }

        /// <summary>
        /// Builds the evaluation section: demo notice, norm line, then total length, bar count and
        /// extreme reflectances. Total length and bar count are read from _reflectanceGraph, so
        /// Reload must build the graph before calling this; without a graph those values are blank.
        /// </summary>
        private string CreateCenAnsiSingleEval()
        {
            // there is not scanresult information
            if (this._scanresult == null) { return string.Empty; }

            // use it to restore the created content
            string content = string.Empty;
            string printitem = "";

            // Demo results start the section with two notice lines and a blank line; the panel
            // also gets the yellow banner, and print documents get IsDemoResult set to 1.
            if (Verifier.Device.LicencedFeature.Contains(_scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
            {
                printitem = "Demonstration unit, not for sale";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DemoUnit", ref printitem);
                content += printitem + '\n';
                printitem = "For internal evaluation purposes only";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref printitem);
                content += printitem + '\n';
                content += " "+ '\n';
            }

            // The norm line has no tab, so it paints as free text of the form "Evaluation: X
            // Measurement Program", with the translated words.
            if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
            {
                //"Evaluation" in text mode
                printitem = "Evaluation";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Evaluation", ref printitem);
                content += printitem + ": ";

                content += this._scanresult.Norm;

                printitem = "Measurement Program";
                Ixberel.IO.Localization.Localizator.Translate("Symbology.Text.MeasurementProgram", ref printitem);
                content += " " + printitem;
                content += " " + '\n';
            }

            //"Total Length" in text mode
            printitem = "Total Length";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalLength", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            // A total length of 0 counts as missing. The unit is mm unless the result uses mil
            // units.
            if (this._reflectanceGraph != null && this._reflectanceGraph.TotalLenth != 0)
            {
                //add the mil support
                string unit = "mm";
                if (_scanresult.IsMilUnit)
                {
                    unit = ResultNode.MilSymbol;
                }
                printitem += this._reflectanceGraph.TotalLenth.ToString() + unit;
            }
            else
            {
                printitem += ' ';
            }
            content += printitem + "\n";

            //"Count of Bar" in text mode
            printitem = "Count of Bar";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CountOfBar", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            // A bar count of 0 is shown as blank, the same as a missing graph.
            if (this._reflectanceGraph != null && this._reflectanceGraph.BarCount != 0)
            {
                printitem += this._reflectanceGraph.BarCount.ToString();
            }
            else
            {
                printitem += ' ';
            }
            content += printitem + "\n";

            //"Max Reflectance of Bar" in text mode
            printitem = "Max Refl. of Bar";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MaxReflectanceOfBar", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            // Reflectance values are written as "45% in row 3" behind the label. The label and
            // percentage go into content first, then printitem is reused for the row text appended
            // below. A maximum of 0 is treated as no data.
            if (this._traditionalDetail != null && this._traditionalDetail.MaxReflectanceOfBar != 0)
            {
                content += printitem + this._traditionalDetail.MaxReflectanceOfBar.ToString() + "% ";

                printitem = "in row";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.InRow", ref printitem);

                printitem += " " + this._traditionalDetail.RowOfMaxReflectanceOfBar;
            }
            else
            {
                printitem += ' ';
            }
            content += printitem + "\n";

            //"Min Reflectance of Space" in text mode
            printitem = "Min Refl. of Space";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MinReflectanceOfSpace", ref printitem);

            printitem += ":";

            printitem = Functions.FormatString(printitem, _column_1_Length, -1) + '\t';
            // For the minimum, the value 200 rather than 0 marks missing data. The section ends
            // with a line holding one space.
            if (this._traditionalDetail != null && this._traditionalDetail.MinReflectanceOfSpace != 200)
            {
                content += printitem + this._traditionalDetail.MinReflectanceOfSpace.ToString() + "% ";

                printitem = "in row";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.InRow", ref printitem);
                printitem += " " + this._traditionalDetail.RowOfMinReflectanceOfSpace;
            }
            else
            {
                printitem += ' ';
            }
            content += printitem + "\n" + " " + '\n';

            return content;
        }

        /// <summary>
        /// Returns an empty string, so the traditional short section adds nothing to the screen,
        /// export or print text.
        /// </summary>
        private string CreateTraditionalSingleEval()
        {
            return string.Empty;
        }

        /// <summary>
        /// Draws the histogram block at (locationx, locationy). It clears a Width by Height area in
        /// the panel background, writes the label two rows down and draws the image four rows down
        /// at full Width and Height. Nothing is drawn without a histogram image.
        /// </summary>
        private void CreateHistoProgrammSingle(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            if (this._histoImage != null)
            {
                SolidBrush backbrush = new SolidBrush(this.panelDocument.BackColor);
                graphics.FillRectangle(backbrush, locationx, locationy, Width, Height);
                Rectangle rect = new Rectangle(locationx, locationy + 2 * this._rowSize, Width, this._rowSize);

                string txt = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Histogram", "Histogram:");

                graphics.DrawString(txt + ":", this._printFont, Brushes.Black, rect);

                graphics.DrawImage(_histoImage, locationx, locationy + 4 * this._rowSize, Width, Height);
            }
        }

        private void CreateTraditionalDetailSingle()
        {                                                                                                                                                       
        }

        /// <summary>
        /// Uses the same layout for the reflectance profile: a cleared area, the label two rows
        /// below locationy and the image four rows below, scaled to Width by Height. The label's x
        /// is _nMarginX, which equals locationx at the call in the paint handler.
        /// </summary>
        private void CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            if (this._partialScanImage != null)
            {
                SolidBrush backbrush = new SolidBrush(this.panelDocument.BackColor);
                graphics.FillRectangle(backbrush, locationx, locationy, Width, Height);
                Rectangle rect = new Rectangle(this._nMarginX, locationy + 2 * this._rowSize, Width, this._rowSize);

                string barcodeRecflectanceStr = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", "Bar code reflectance profile");

                graphics.DrawString(barcodeRecflectanceStr + ":", this._printFont, Brushes.Black, rect);

                graphics.DrawImage(_partialScanImage, locationx, locationy + 4 * this._rowSize, Width, Height);
            }
        }

        /// <summary>
        /// Builds one five-field table row: the translated name with suffix and colon padded to
        /// column 1, then left value, right value, tolerance and grade padded to columns 2 to 5,
        /// with 1 as the last FormatString argument instead of the -1 used for labels. Left value,
        /// right value and grade get the red marker when flagged as errors.
        /// </summary>
        private string FormatOneRow(string parametername, string translateKey, string nameSuffix, string paravalueleft, string paravalueright, string paratolerance, string grade, bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError)
        {
            string formattedLine = "";
            formattedLine = parametername;
            Ixberel.IO.Localization.Localizator.Translate(translateKey, ref formattedLine);
            formattedLine = formattedLine + nameSuffix + ":";

            formattedLine = Functions.FormatString(formattedLine, _column_1_Length, -1);
            formattedLine += '\t';

            formattedLine += FormatErrorValue(Functions.FormatString(paravalueleft, _column_2_Length, 1), isValueLeftError);
            formattedLine += '\t';
            formattedLine += FormatErrorValue(Functions.FormatString(paravalueright, _column_3_Length, 1), isValueRightError);
            formattedLine += '\t';
            formattedLine += Functions.FormatString(paratolerance, _column_4_Length, 1);
            formattedLine += '\t';
            // The grade cell is blank unless the status is exactly Result_On or carries the Grade
            // flag; otherwise a passed grade string is dropped.
            if (paraStatus != ResultStatus.Result_On && !paraStatus.HasFlag(ResultStatus.Grade))
            {
                formattedLine += Functions.FormatString(" ", _column_5_Length, 1);
            }
            else
            {
                formattedLine += FormatErrorValue(Functions.FormatString(grade, _column_5_Length, 1), isGradeError);
            }
            formattedLine += "\n";

            return formattedLine;
        }

        /// <summary>
        /// Prefixes the red marker only to error values that contain something other than
        /// whitespace. A blank cell is returned unchanged, so painting never meets a marker on
        /// empty text.
        /// </summary>
        private string FormatErrorValue(string value, bool isError)
        {
            string retVal = value;
            if (retVal.Trim() == "")
            {
                return value;
            }
            if (isError)
            {
                retVal = Device.SpecialSymbols.RedSymbol + retVal;
            }
            return retVal;
        }

        /// <summary>
        /// Appends underscores one at a time until the measured width exceeds width. The result is
        /// therefore at least one underscore long and just wider than requested.
        /// </summary>
        private string CreateSeparatorLine(int width, Font printFont)
        {
            string retStr = string.Empty;
            Size stringSize;
            do
            {
                retStr += @"_";
                stringSize = TextRenderer.MeasureText(retStr, printFont);
            }
            while (stringSize.Width <= width);
            return retStr;
        }

        #region Dataexchange
        /// <summary>
        /// Get PrintDocument
        /// </summary>
        /// <returns>The PrintDocument object</returns>
        public PrintDocument CreatePrintDocument()
        {
            // Builds a fresh print document from the current data and the user's print settings.
            // Settings are attributes of the PRINT node in the user configuration; a missing node
            // or attribute, or a value that does not parse, throws inside its try and leaves the
            // default set beside it. Header, comment and evaluation text are regenerated here, so
            // they use whatever language is active when this runs.
            TextPrintDocument newDocument = new TextPrintDocument();

            // get document name
            string documentName = OwnerDocument.Title;

            newDocument.DocumentName = documentName;
            newDocument.ViewType = "TextReport";

            // init configuration data

            bool isPrintVersion = true;
            // Printing the company address defaults to off here, while the screen always shows it.
            bool isPrintCompany = false;
            if (this._scanresult != null && Verifier.Device.LicencedFeature.Contains(this._scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
            {
                newDocument.IsDemoResult = 1;
            }
            else
            {
                newDocument.IsDemoResult = 0;
            }
            try
            {
                isPrintCompany = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception) { }

            // The file name defaults to on, header repetition to off and the footer file name to
            // on.
            bool printFilename = true;
            try
            {
                printFilename = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            }
            catch (Exception) { }

            // The header text is the contact block plus the measurement header, with the version
            // always included.
            newDocument.HeaderString = CreateContact(OwnerDocument.Administrative, isPrintVersion, isPrintCompany, printFilename) + CreateHeader();
            try
            {
                newDocument.IsHeaderRepeat = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                newDocument.IsHeaderRepeat = false;
            }
            try
            {
                newDocument.IsFileNameAtFooter = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                newDocument.IsFileNameAtFooter = true;
            }

            // The body text starts with the comment, rebuilt here in the active language, followed
            // by the evaluation.
            newDocument.PrintString = ReloadComment();

            // init data of print
            bool isPrintGradeDetail = false;
            try
            {
                isPrintGradeDetail = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["DETAILEVAL1D"].Value);
            }
            catch (Exception) { }

            newDocument.PrintString += this.CreateCenAnsiSingleEval() + this.CreateTraditionalSingleEval();

            // With DETAILEVAL1D off, a fixed text with one column is passed in place of the table.
            // With it on, the detail is reloaded first so its text follows the current language;
            // the print paths reload it again after restoring the display language.
            if (!isPrintGradeDetail)
            {
                newDocument.TraditionalTableString = "Table Not Printing";
                newDocument.TraditionalTableColumns = 1;
            }
            else
            {
                this._traditionalDetail.Reload();
                newDocument.TraditionalTableString = this._traditionalDetail.TableString;
                newDocument.TraditionalTableColumns = this._traditionalDetail.Columns;
            }

            // for reflection picture
            string scanProfilePrintStatus = "Complete";          // complete/partial/none
            try
            {
                scanProfilePrintStatus = Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception) { }

            // Complete prints the view's own graph built from the scan data. Partial prefers the
            // document's graph and falls back to the own graph. Any other value prints no profile.
            // Both cases reload the graph and render it black on white.
            if (scanProfilePrintStatus == "Complete")
            {
                Image sgraph = null;
                if (this._reflectanceGraph != null)
                {
                    this._reflectanceGraph.Reload();
                    sgraph = (Image)(this._reflectanceGraph.getFullImage(_lineSize, (int)(_lineSize * 0.8), Color.White, Color.Black));
                }
                if (sgraph != null)
                {
                    newDocument.ImageOfReflection = sgraph;
                }
            }

            if (scanProfilePrintStatus == "Partial")
            {
                Image pgraph = null;
                if (this._reflectanceGraphRef != null)
                {
                    this._reflectanceGraphRef.Reload();
                    pgraph = (Image)(this._reflectanceGraphRef.getFullImage(_lineSize, (int)(_lineSize * 0.8), Color.White, Color.Black));
                }
                else if (this._reflectanceGraph != null)
                {
                    this._reflectanceGraph.Reload();
                    pgraph = (Image)(this._reflectanceGraph.getFullImage(_lineSize, (int)(_lineSize * 0.8), Color.White, Color.Black));
                }
                if (pgraph != null)
                {
                    newDocument.ImageOfReflection = pgraph;
                }
            }

            string configValue = "False";
            try
            {
                configValue = Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value;
            }
            catch (Exception) { }
            // Histogram printing needs the exact text "True" and defaults to off. At DPI factor 1
            // with _lineSize 682, the image is 477 by 190 pixels.
            if (configValue == "True")
            {
                Image histo = null;
                if (this._histogram != null)
                {
                    this._histogram.ReloadLanguage();
                    histo = (Image)(this._histogram.getFullImage((int)(_lineSize * 0.7 / this._dpiFactorX), (int)(_lineSize * 0.28 / this._dpiFactorY), Color.White, Color.Black));
                }
                if (histo != null)
                {
                    newDocument.ImageOfHistogram = histo;
                }
            }

            newDocument.ScanResult = this._scanresult;
            return newDocument;
        }

        /// <summary>
        /// Show print dialog, and allow user set the printer and print documment.
        /// </summary>
        public void ShowPrintDialog()
        {
            // Messages are collected here and shown only after the display language has been
            // restored in the finally block.
            string errorInMessageBlock = string.Empty;
            try
            {
                // The print language must be set before CreatePrintDocument, which translates all
                // text when it builds the document.
                BasicFunctions.SetPrintLanguageSetting();

                PrintDialog printDialog = new PrintDialog();
                PrintDocument printDoc = this.CreatePrintDocument();

                PrinterSettingHelper.ReadSetting();
                printDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                // The dialog starts with the stored printer settings; Cancel prints nothing and
                // saves nothing.
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;
                    bool isupdated = false; 
                    // A failed save only queues a message; printing continues with the chosen
                    // settings.
                    bool status = PrinterSettingHelper.SaveSetting(ref isupdated);
                    if (!status)
                    {
                        errorInMessageBlock = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError"
                                                                                         , "Error occurs by saving printer setting.", "");
                        errorInMessageBlock = errorInMessageBlock + "\n\n";
                    }

                    printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;  

                    // Page settings are read into the document after the printer settings have
                    // been set on it.
                    PrinterSettingHelper.ReadPageSetting(ref printDoc);

                    printDoc.Print();
                }
            }

            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                errorInMessageBlock = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
            }
            finally
            {
                 
                // Restores the display language on every path. If the language did change, the
                // detail table is reloaded because CreatePrintDocument may have rebuilt it in the
                // print language. Errors here are ignored.
                try
                {
                    bool switchLanSet = BasicFunctions.SetBackPrintLanguageSetting();
                    if (switchLanSet) // if language switched, reload the view to get correct language display                    
                        _traditionalDetail.Reload();
                }
                catch { }
                   
                if (errorInMessageBlock.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, errorInMessageBlock, MessageTypes.Info, false);
                }
            }
        }

        /// <summary>
        /// Runs the same sequence as ShowPrintDialog without the dialog: print language, new
        /// document, stored printer and page settings, then printing.
        /// </summary>
        public void Print()
        {
            string errorInMessageBlock = string.Empty;
            try
            {
                BasicFunctions.SetPrintLanguageSetting();


                PrintDocument printDoc = this.CreatePrintDocument();

                PrinterSettingHelper.ReadSetting();
                printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;  

                PrinterSettingHelper.ReadPageSetting(ref printDoc);
                printDoc.Print();
            }
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                errorInMessageBlock = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
            }
            finally
            {
                 
                // Mirrors the finally block of ShowPrintDialog, so the display language is
                // restored even after a printing error.
                try
                {
                    bool switchLanSet = BasicFunctions.SetBackPrintLanguageSetting();
                    if (switchLanSet) // if language switched, reload the view to get correct language display                    
                        _traditionalDetail.Reload();
                }
                catch { }
                  
                if (errorInMessageBlock.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, errorInMessageBlock, MessageTypes.Info, false);
                }
            }
        }

        /// <summary>
        /// Show print preview dialog, and allow user set the printer and print.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            // The preview applies the stored printer settings; ReadPageSetting is not called on
            // this path.
            string errorInMessageBlock = string.Empty;
            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                PrintDocument printDoc = this.CreatePrintDocument();

                PrinterSettingHelper.ReadSetting();
                printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;  

                // CreatePrintDocument always returns a TextPrintDocument, so this cast does not
                // yield null here.
                TextPrintDocument txtPrintDoc = printDoc as TextPrintDocument;

                printPreviewDialog.Document = txtPrintDoc;

                printPreviewDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                errorInMessageBlock = Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + ex.Message);
            }
            finally
            {
                 
                try
                {
                    bool switchLanSet = BasicFunctions.SetBackPrintLanguageSetting();
                    if (switchLanSet) // if language switched, reload the view to get correct language display                    
                        _traditionalDetail.Reload();
                }
                catch { }
                   
                if (errorInMessageBlock.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, errorInMessageBlock, MessageTypes.Info, false);
                }
            }
        }

        /// <summary>
        /// Print and save screen capture
        /// </summary>
        public void PrintCaptureScreen()
        {
            // Delegates entirely to Print.
            this.Print();
        }

        public string ToText()
        {
            // Plain-text export of all sections plus the detail table. Every marker is removed
            // wherever it appears in a line, and lines are rejoined with newline characters. Tabs
            // are kept, so label/value pairs stay tab-separated.
            string retStr = "";
            string readstring = "";
            string contentString = "";
            contentString = _contactString + _headerString + _commentString + _isoString + _traditionalShort;
            if (this._traditionalDetail != null && this._traditionalDetail.TableString != "") contentString += this._traditionalDetail.TableString;
            StringReader streader = new StringReader(contentString);
            do
            {
                readstring = streader.ReadLine();
                if (readstring != null)
                {
                    readstring = readstring.Replace(Device.SpecialSymbols.RedSymbol, string.Empty);
                    readstring = readstring.Replace(Device.SpecialSymbols.BlueSymbol, string.Empty);
                    readstring = readstring.Replace(Device.SpecialSymbols.BoldSymbol, string.Empty);
                    readstring = readstring.Replace(Device.SpecialSymbols.BrownSymbol, string.Empty);
                    readstring = readstring.Replace(Device.SpecialSymbols.LargeSymbol, string.Empty);
                    readstring = readstring.Replace(Device.SpecialSymbols.SmallSymbol, string.Empty);
                    readstring = readstring.Replace(Device.SpecialSymbols.TableSymbol, string.Empty);
                    retStr = retStr + readstring + "\n";
                }
            }
            while (readstring != null);
            return retStr;
        }

        /// <summary>
        /// Fills two semicolon-terminated lists, one of labels and one of values, from the contact,
        /// header, evaluation and traditional short text; the comment and the detail table are not
        /// included. Only lines containing a tab contribute.
        /// </summary>
        public void ToCSV(ref string parametername, ref string parametervalue)
        {
            string retStr = "";
            string readstring = "";
            string contentString = "";
            contentString = _contactString + _headerString + _isoString + _traditionalShort;
            parametername = "";
            parametervalue = "";
            string[] strarray;

            StringReader streader = new StringReader(contentString);
            do
            {
                readstring = streader.ReadLine();
                if (readstring != null)
                {
                    // Only a red marker and then a blue marker at the start of the line are
                    // removed; markers inside later fields stay in the value.
                    if (readstring.StartsWith(Device.SpecialSymbols.RedSymbol))
                    {
                        readstring = readstring.Substring(Device.SpecialSymbols.RedSymbol.Length);
                    }
                    if (readstring.StartsWith(Device.SpecialSymbols.BlueSymbol))
                    {
                        readstring = readstring.Substring(Device.SpecialSymbols.BlueSymbol.Length);
                    }

                    strarray = readstring.Split(new char[] { '\t' });
                    if (strarray.Length > 1)
                    {
                        // The label loses all colons and padding, and the value joins the
                        // remaining trimmed fields with single spaces. A line with label
                        // "Profile:" and fields A and B adds "Profile;" to the names and "A B;" to
                        // the values.
                        parametername = parametername + strarray[0].Replace(":", "").Trim() + ";";
                        retStr = "";
                        for (int i = 1; i < strarray.Length; i++)
                        {
                            retStr = retStr + strarray[i].Trim() + " ";
                        }
                        parametervalue = parametervalue + retStr.Trim() + ";";
                    }
                }
            }
            while (readstring != null);
        }
        #endregion

        /// <summary>
        /// Reload document data (include adminstrative data) and set canvas size.
        /// </summary>
        public override void Reload()
        {
            // Rebuilds everything the view shows from the owning document and sizes the panel to
            // fit. Order matters: the reflectance graph must exist before the evaluation text
            // reads its length and bar count, and all strings must exist before lines are counted.
            // The control is hidden during the rebuild and shown again at the end on every path
            // past the document checks.
            int linenum = 0;
            string temp;
            string teststring = "";
            if (this.OwnerDocument == null) { return; }
            if (!(this.OwnerDocument is IDocumentScan)) { return; } // if this is not scan document

            base.Hide();

            // The following fixed the high resolution problem.
            float DPI = this.GetDpiX();
            // DPI scaling multiplies the current widths, so it runs only when the factor differs
            // from the stored one; otherwise every Reload would scale them again. A factor of 1.5
            // turns column 1 from 25 into 37 and the margin from 40 into 60.
            if (DPI != this._defaultDpi)
            {
                float factor = DPI / this._defaultDpi;
                if (this._dpiFactorX != factor)
                {
                    this._dpiFactorX = factor;

                    this._column_1_Length = (int)(this._column_1_Length * factor);
                    this._column_2_Length = (int)(this._column_2_Length * factor);
                    this._column_3_Length = (int)(this._column_3_Length * factor);
                    this._column_4_Length = (int)(this._column_4_Length * factor);
                    this._column_5_Length = (int)(this._column_5_Length * factor);

                    this._nMarginX = (int)(this._nMarginX * factor);
                }
            }
            DPI = this.GetDpiY();
            // Vertical scaling changes the row height and _defaultCodewordTableHeight; the top
            // margin stays as it is.
            if (DPI != this._defaultDpi)
            {
                float factor = DPI / this._defaultDpi;
                if (this._dpiFactorY != factor)
                {
                    this._dpiFactorY = factor;

                    this._rowSize = (int)(this._rowSize * factor);
                    this._defaultCodewordTableHeight = (int)(this._defaultCodewordTableHeight * factor);
                }
            }

            // _lineSize is recomputed on every Reload from the possibly scaled widths.
            this._lineSize = this._nMarginX
                + (int)((this._column_1_Length + this._column_2_Length + this._column_3_Length + this._column_4_Length + this._column_5_Length) * this._printFont.Size / this._displayFactor);

            ReloadTitel();

            // reload scan result data (include user comment)
            if (this.OwnerDocument is ScanDocument)
            {
                // ScanResultMapping is cast with as, so a mapping of another type leaves
                // _scanresult null and everything from the bounds to the line count below is
                // skipped.
                this._scanresult = (this.OwnerDocument as ScanDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
            }
            else if (this.OwnerDocument is IndividualScanDocument)
            {
                this._scanresult = (this.OwnerDocument as IndividualScanDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
                this._scanOfTotal = this._scanresult.ScanNumber.ToString()
                                                + " / " + this._scanresult.TotalResults.ToString() + "[Multi]";
            }

            if (this._scanresult != null)
            {
                // A provisional height of 100 rows is set first; the final size is set at the end,
                // once the lines are counted.
                this.panelDocument.SetBounds(this.panelDocument.Location.X, this.panelDocument.Location.Y,
                    this.panelDocument.Width, 100 * this._rowSize);
                this.SetBounds(this.Location.X, this.Location.Y, this._lineSize + 600, 100 * this._rowSize);

                if (this.OwnerDocument is IndividualScanDocument)
                {
                    this._scanOfTotal = this._scanresult.ScanNumber.ToString()
                                                + " / " + this._scanresult.TotalResults.ToString() + "[Multi]";
                }

                // A new detail object is created each time and given the current scan result; its
                // TableString is painted under the text and counted below.
                this._traditionalDetail = new TraditionalDetail();
                this._traditionalDetail.ScanResult = this._scanresult;
                this._traditionalDetail.Reload();

                try
                {
                    if (this.OwnerDocument is ScanDocument)
                    {
                        if ((this.OwnerDocument as ScanDocument).ReflectanceGraphics != null)
                        {
                            this._reflectanceGraphRef = (this.OwnerDocument as ScanDocument).ReflectanceGraphics;
                        }
                    }
                    else if (this.OwnerDocument is IndividualScanDocument)
                    {
                        if ((this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics != null)
                        {
                            this._reflectanceGraphRef = (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics;
                        }
                    }
                    // The on-screen image is taken from the document's graph when there is one,
                    // cloned so that the view can dispose its copy on its own.
                    if (this._partialScanImage != null)
                    {
                        this._partialScanImage.Dispose(); this._partialScanImage = null;
                    }
                    if (this._reflectanceGraphRef != null)
                    {
                        this._partialScanImage = (Image)this._reflectanceGraphRef.getFullImage(this._lineSize, (int)(this._lineSize * 0.8), this.panelDocument.BackColor, this.panelDocument.ForeColor).Clone();
                    }
                    // The graph from the previous reload is released before it is rebuilt.
                    if (this._reflectanceGraph != null)
                    {
                        this._reflectanceGraph.Dispose();
                        this._reflectanceGraph = null;
                    }
                    // The own graph is rebuilt only when the scan result carries reflection data.
                    // Edge points are set only when the result also has an edge index array and a
                    // non-zero StatusLight.
                    if (this._reflectanceGraph == null && this._scanresult.ReflectionsDataArray != null)
                    {
                        this._reflectanceGraph = new ReflectanceGraphics();

                        if (this._scanresult.EdgesIndexArray != null && this._scanresult.StatusLight != 0)
                        { this._reflectanceGraph.EdgePoints = this._scanresult.EdgesIndexArray; }

                        this._reflectanceGraph.ScanPoints = this._scanresult.ReflectionsDataArray;
                        // SpecialPoints slots: 0 to 3 hold symbol contrast max index, max value,
                        // min index and min value; 4 and 6 the edge contrast max and min indexes;
                        // 5 and 9 the left and right quiet zone minimum; 7 and 11 their error
                        // flags as 1 or 0; 8 and 10 the defect max and min indexes; 12 and 13 the
                        // EDGE LEFT and RIGHT attributes; 14 the negative symbol flag; 15 the mil
                        // flag. Slots 16 to 23 stay 0.
                        float[] specPoints = new float[24];
                        // Set the maximum and minimum points of Symbol
                        if (this._scanresult.SymbolContrastMaxPointIndex != null)
                        {
                            // Each slot is parsed in its own try, so a missing or malformed value
                            // leaves only that slot at 0. Slots 0 to 14 are filled only when
                            // SymbolContrastMaxPointIndex is set.
                            try { specPoints[0] = float.Parse(this._scanresult.SymbolContrastMaxPointIndex); }
                            catch (Exception) { }
                            try { specPoints[1] = float.Parse(this._scanresult.SymbolContrastMaxValue); }
                            catch (Exception) { }
                            try { specPoints[2] = float.Parse(this._scanresult.SymbolContrastMinPointIndex); }
                            catch (Exception) { }
                            try { specPoints[3] = float.Parse(this._scanresult.SymbolContrastMinValue); }
                            catch (Exception) { }

                            try { specPoints[4] = float.Parse(this._scanresult.EdgeContrastMaxPointIndex); }
                            catch (Exception) { }
                            try { specPoints[5] = this._scanresult.QZLeft.Min; }
                            catch { }
                            try { specPoints[6] = float.Parse(this._scanresult.EdgeContrastMinPointIndex); }
                            catch (Exception) { }
                            try { specPoints[7] = this._scanresult.QZLeft.IsError ? 1 : 0; }
                            catch { }

                            try { specPoints[8] = float.Parse(this._scanresult.DefectMaxPointIndex); }
                            catch { }
                            try { specPoints[9] = this._scanresult.QZRight.Min; }
                            catch { }
                            try { specPoints[10] = float.Parse(this._scanresult.DefectMinPointIndex); }
                            catch (Exception) { }
                            try { specPoints[11] = this._scanresult.QZRight.IsError ? 1 : 0; }
                            catch { }

                            try { specPoints[12] = int.Parse(this._scanresult.XmlResult["EDGE"].Attributes["LEFT"].Value); }
                            catch { }
                            try { specPoints[13] = int.Parse(this._scanresult.XmlResult["EDGE"].Attributes["RIGHT"].Value); }
                            catch { }

                            try { specPoints[14] = this._scanresult.IsNegativeSymbol > 0 ? 1 : 0; }
                            catch { }
                        }

                        //add mil support
                        float factor = float.Parse(this._scanresult.CalibFactor) / 1000000;   // mm per sample point
                        // CalibFactor is divided by one million, so "25400" gives 0.0254 mm per
                        // sample point. A value that does not parse throws to the catch below,
                        // which logs it, and the graph keeps only the settings made so far. In mil
                        // mode the factor is converted and slot 15 records the choice.
                        if (this._scanresult.IsMilUnit)
                        {
                            factor = BasicFunctions.MillimeterToMil(factor);
                            specPoints[15] = 1;
                        }
                        else
                        {
                            specPoints[15] = 0;
                        }

                        this._reflectanceGraph.SpecialPoints = specPoints;

                        // add the symbowlogy support
                        this._reflectanceGraph.Symbology = this._scanresult.Symbology;

                        this._reflectanceGraph.XFactor = factor;
                        // The graph is initialized with the panel's colors and filled with data
                        // before SetBounds gives it _lineSize by 0.8 * _lineSize, the same size
                        // used for every full image taken from it.
                        this._reflectanceGraph.Pro_Essential_init(2, this.panelDocument.BackColor, this.panelDocument.ForeColor);
                        this._reflectanceGraph.Pro_Essential_Add_All_Data(0);
                        this._reflectanceGraph.Pro_Essential_Add_All_Data(1);


                        this._reflectanceGraph.SetBounds(0, 0, this._lineSize, (int)(this._lineSize * 0.8));
                    }
                    else if (this._reflectanceGraph != null)
                    {
                        this._reflectanceGraph.Reload();
                    }
                    // Without a document graph, the on-screen image comes from the own graph.
                    if (this._partialScanImage == null && this._reflectanceGraph != null)
                    {
                        this._partialScanImage = (Image)this._reflectanceGraph.getFullImage(this._lineSize, (int)(this._lineSize * 0.8), this.panelDocument.BackColor, this.panelDocument.ForeColor).Clone();
                    }

                    // The graph is kept for the evaluation text and for printing; it is released
                    // on the next reload or when the view is disposed.
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    Debugging.DebugTranswin32("Measurement program Report (SRP Show) Exception: " + ex.ToString());
                }

                try
                {
                    // The histogram is built under the same condition the paint handler checks,
                    // and its image is cloned at _lineSize by 0.4 * _lineSize. The control is
                    // hidden, since only its image is painted.
                    if (this._scanresult != null && this._scanresult.TraditionalDetail != null
                        && this._scanresult.Symbology != Symbologies.None)
                    {
                        this._histogram = new Histogramm();
                        this._histogram.ScanResult = this._scanresult;
                        this._histogram.Reload();
                        this._histogram.SetBounds(0, 0, this._lineSize, (int)(this._lineSize * 0.4));
                        this._histoImage = (Image)this._histogram.getFullImage(this._lineSize, (int)(this._lineSize * 0.4), this.panelDocument.BackColor, this.panelDocument.ForeColor).Clone();
                        this._histogram.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    Debugging.DebugTranswin32("Measurement program Report (Histogram show) Exception: " + ex.ToString());
                }

                // ReloadAdministrativeData fills _contactString. CreateCenAnsiSingleEval reads the
                // graph and detail built above, so it must stay after the try blocks.
                this.ReloadAdministrativeData();
                this._headerString = this.CreateHeader();
                this._isoString = this.CreateCenAnsiSingleEval();

                this._traditionalShort = this.CreateTraditionalSingleEval();
                this._commentString = this.ReloadComment();

                // Line counting uses the same concatenation order as the paint handler, one row
                // per line.
                teststring = this._contactString + this._headerString + this._commentString + this._isoString + this._traditionalShort;

                StringReader streader = new StringReader(teststring);
                do
                {
                    temp = streader.ReadLine();
                    if (temp != null)
                    {
                        linenum++;
                    }
                }
                while (temp != null);

                streader = new StringReader(this._traditionalDetail.TableString);
                do
                {
                    temp = streader.ReadLine();
                    if (temp != null)
                    {
                        linenum++;
                    }
                }
                while (temp != null);

                // Rows are reserved for the profile and histogram images plus 10 spare rows. With
                // _lineSize 682 and _rowSize 20 that is (24 + 4) + (13 + 4) + 10 = 55 extra rows,
                // so 40 text and table lines give a 1900-pixel panel. The histogram rows are
                // reserved even when no histogram is drawn.
                linenum += (int)(this._lineSize * 0.72 / this._rowSize) + 4;
                linenum += (int)(this._lineSize * 0.4 / this._rowSize) + 4;

                linenum += 10;

                // The panel is never narrowed below its current width and is at least _lineSize +
                // 30 wide; the control gets _lineSize + 600.
                this.panelDocument.Width = Math.Max(this.panelDocument.Width, this._lineSize + 30);

                this.panelDocument.SetBounds(this.panelDocument.Location.X, this.panelDocument.Location.Y,
                    this.panelDocument.Width, linenum * this._rowSize);

                this.SetBounds(this.Location.X, this.Location.Y, this._lineSize + 600, linenum * this._rowSize);
                this.panelDocument.Select();
            }

            base.Show();
        }

        /// <summary>
        /// Turns the document's comment into report lines through UserComment, tagged with the blue
        /// marker and wrapped within the five columns, 642 pixels at defaults. GS1 handling depends
        /// on the current symbology, so _scanresult should be set first. Returns an empty string
        /// when there is no document or comment.
        /// </summary>
        private string ReloadComment()
        {
            string retexp;
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                UserComment userComment = new UserComment();
                userComment.Comment = OwnerDocument.Comment;
                userComment.IsGS1Code = _scanresult != null && Verifier.SymbolResult.Functions.IsGS1Code(_scanresult.Symbology);
                userComment.Reload();

                int pixeltab = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * this._printFont.Size / this._displayFactor);

                retexp = userComment.ToText(this._printFont, Device.SpecialSymbols.BlueSymbol,pixeltab);
            }
            else
            {
                retexp = string.Empty;
            }
            return retexp;

        }

        /// <summary>
        /// Sets the caption to the document title and prefixes the not-saved symbol when the
        /// document has no file name. Only the flag from CreateFileNameString is used, and a
        /// failure leaves the plain title.
        /// </summary>
        private void ReloadTitel()
        {
            if (this.OwnerDocument != null)
                this.labelCaption.Text = this.OwnerDocument.Title;
            try
            {
                bool noFilename = false;
                Single2DTextView.CreateFileNameString(this.OwnerDocument, ref noFilename);
                if (noFilename)
                {
                    labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
                }
            }
            catch { }
        }

        /// <summary>
        /// A language change needs every translated label rebuilt, so it runs a full Reload.
        /// </summary>
        private void ReloadLanguage()
        {
            this.Reload();
        }

        /// <summary>
        /// Clears the contact text first, so a document without administrative data shows none,
        /// then builds it with version, company address and file name all enabled.
        /// </summary>
        private void ReloadAdministrativeData()
        {

            AdministrativeData adminData = null;

            this._contactString = "";
            if (OwnerDocument != null)
            {
                adminData = OwnerDocument.Administrative;
            }

            if (adminData != null)
            {
                this._contactString = CreateContact(adminData, true, true, true);
            }
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Unsubscribes from the document before dropping it, then disposes the detail, the own
        /// graph, the histogram and both images the view created. The document's graph in
        /// _reflectanceGraphRef is not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (OwnerDocument != null)
                {
                    OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_CultureModified);
                    OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);

                    OwnerDocument = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }

                // The scan result belongs to the document, so the view only drops it.
                this._scanresult = null;

                if (this._traditionalDetail != null)
                { this._traditionalDetail.Dispose(); }
                this._traditionalDetail = null;
                if (this._reflectanceGraph != null)
                { this._reflectanceGraph.Dispose(); }
                this._reflectanceGraph = null;
                if (this._partialScanImage != null) { this._partialScanImage.Dispose(); }
                this._partialScanImage = null;
                if (this._histogram != null)
                { this._histogram.Dispose(); }
                this._histogram = null;
                if (this._histoImage != null) { this._histoImage.Dispose(); }
                this._histoImage = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDocument = new System.Windows.Forms.UserControl();
            this.labelCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.UserControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panelDocument
            //
            this.panelDocument.AutoScroll = true;
            this.panelDocument.BackColor = System.Drawing.Color.Ivory;
            this.panelDocument.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new System.Drawing.Point(0, 0);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(797, 500);
            this.panelDocument.TabIndex = 0;
            this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
            //
            // labelCaption
            //
            this.labelCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(3, 3);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(813, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            //
            // panel1
            //
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Ivory;
            this.panel1.Controls.Add(this.panelDocument);
            this.panel1.Location = new System.Drawing.Point(3, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 450);
            this.panel1.TabIndex = 24;
            //
            // SingleTxtMPView
            //
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCaption);
            this.Name = "SingleTextMPView";
            this.Size = new System.Drawing.Size(819, 486);
            this.VisibleChanged += new System.EventHandler(this.SingleTextMPView_VisibleChanged);
            this.Load += new System.EventHandler(this.SingleTextMPView_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Drawing surface for the whole report: its Paint handler draws the content, its colors
        /// feed the graph and histogram images, and Reload sets its size.
        /// </summary>
        private System.Windows.Forms.UserControl panelDocument;
        /// <summary>
        /// Caption above the report showing the document title, kept up to date by ReloadTitel.
        /// </summary>
        private System.Windows.Forms.Label labelCaption;
        /// <summary>
        /// Scrolling container that hosts panelDocument.
        /// </summary>
        private System.Windows.Forms.UserControl panel1;

        #endregion
    }
}
