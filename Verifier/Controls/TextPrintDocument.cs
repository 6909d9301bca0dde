/*
 * Lays out and prints a barcode verification report page by page through the PrintDocument events.
 * Each report draws, in order, a header, the tab-separated report body, an optional traditional
 * table, a codeword table, a list of decoder words, a scan link image, a histogram and a
 * reflectance graph. Callers fill the strings, images, ScanResult and options through the
 * properties before printing starts. OnPrintPage is raised once per page and continues from
 * progress kept in fields: two StringReaders, counters for table rows, codewords and decoder
 * words, and done flags that make each later section wait for the one before it. On the first
 * page, InitPrint resets that state and PrintDryRunCountPages walks the same layout without
 * drawing to count pages for the footer. InitPrint then runs again before real drawing, and
 * OnEndPrint resets the page number and, except for previews, reports the print to the data server
 * client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

using Verifier.SymbolResult;
using Verifier.Device;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    internal class TextPrintDocument:PrintDocument
    {
        #region Constant

        /// <summary>
        /// Row height used for every vertical position and every row budget; OnPrintPage replaces
        /// it with the height of the underlined print font at the start of each page, before the
        /// dry run, so both passes divide the page by the same value.
        /// </summary>
        private float _rowSize = 20; //printFont打印字体的大小
        /// <summary>
        /// The column widths below are counted in font sizes and multiplied by _printFont.Size;
        /// with the default 10-point font, the value of a two-field body line starts 18 * 10 = 180
        /// units right of the left edge.
        /// </summary>
        private int _column_1_Length = 18; //Relative printFont. Printed Parameter location
        /// <summary>
        /// The right edge of the second TextReport column is the sum of the first two widths, 180 +
        /// 5 * 10 = 230 units with the default font, and single values are right-aligned to it.
        /// </summary>
        private int _column_2_Length = 5;  //Relative printFont. Measured Value location

        /// <summary>
        /// In MultiReport and StackedReport body lines, each middle field steps right by this many
        /// font sizes, 4 * 10 = 40 units with the default font; MultiReport2D uses 5.5 font sizes
        /// instead.
        /// </summary>
        private int _column_Multi_2_Length = 4; //Relative printFont. Measured Value location (Multiscan Table)
        /// <summary>
        /// Widths of the third, fourth and fifth TextReport columns; with the default font their
        /// right edges fall at 330, 500 and 530 units from the left, and the fourth is pulled in a
        /// further 10 units when drawn.
        /// </summary>
        private int _column_3_Length = 10;
        private int _column_4_Length = 17;
        private int _column_5_Length = 3;

        /*
         * Page number in the printed page, If print both, then this means the number 
         * of printed page.
         */
        private int _pageNumber = 1;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the font to be used for printing. 
        /// </summary>
        public Font PrintFont
        {
            // The font's Size scales every column offset in OnPrintPage and in the dry run, and
            // its family is used for the header, bold and small fonts made on each page, so
            // changing it moves the whole layout.
            get { return _printFont; }
            set { _printFont = value; }
        }

        private Font _printFont;

        /// <summary>
        /// Get the current printing page number in verification report printing.
        /// </summary>
        public int PageNumber
        {
            // While a page is drawn this is its number; the dry run also advances it while
            // counting, and InitPrint and OnEndPrint set it back to 1.
            get { return _pageNumber; }
        }

        /// <summary>
        /// Get and set the total number of pages for verification report printing.
        /// </summary>
        public int TotalPages
        {
            // A value set here is replaced by the dry-run count when the first page of a print is
            // drawn; the footer appends " / total" only when it is positive.
            get { return _totalPages; }
            set { _totalPages = value; }
        }

        /// <summary>
        /// Get or set the X begin location relative to the upper left corner of the printable area.
        /// </summary>
        public int MarginX
        {
            get { return _nMarginX; }
            set { _nMarginX = value; }
        }

        /// <summary>
        /// Get or set the Y begin location relative to the upper left corner of the printable area, for vertical direction.
        /// </summary>
        public int MarginY
        {
            get { return _nMarginY; }
            set { _nMarginY = value; }
        }

        /// <summary>
        /// Get or set whether the header text will be printed at every page.
        /// </summary>
        public bool IsHeaderRepeat
        {
            // When true, the header lines are drawn on every page, and their row count is taken
            // out of each page's body rows in both the real pass and the dry run.
            get { return _isHeaderRepeat; }
            set { _isHeaderRepeat = value; }
        }

        /// <summary>
        /// File Name and Printed on Time usually printed at the bottom or the top of a page.
        /// Gets or sets whether the File Name and Printed Time will be printed at the page's bottom or top.
        /// true : at the bottom; false:at the top.
        /// </summary>
        public bool IsFileNameAtFooter
        {
            // Chooses where the band with the report link, page number, file name and print time
            // goes; the band height is cut from the bottom or from the top of the print area to
            // match.
            get { return _isFileNameAtFooter; }
            set { _isFileNameAtFooter = value; }
        }

        /// <summary>
        /// Get or set the rowsize for the print document.
        /// </summary>
        public float RowSize
        {
            // OnPrintPage overwrites the row height with a measured font height on each page, so a
            // value set here does not reach the printed layout.
            get { return _rowSize; }
            set { _rowSize = value; }
        }

        /// <summary>
        /// verification result string.
        /// </summary>
        public string PrintString
        {
            // Body text: lines split on newlines and fields on tabs, with leading markers from
            // SpecialSymbols picking the font and colour. InitPrint wraps it in a fresh
            // StringReader at the start of each print, so the same document can print again from
            // the start.
            get { return _printString; }
            set { _printString = value; }
        }

        /// <summary>
        /// global report string.
        /// </summary>
        public string HeaderString
        {
            // Read with a new StringReader on each page that shows the header; a tabbed line draws
            // only its first field as a label and its last field as a value, and fields in between
            // are not drawn.
            get{ return _headerString; }
            set { _headerString = value; }
        }

        /// <summary>
        /// traditional table string.
        /// </summary>
        public string TraditionalTableString
        {
            // Null or the text "Table Not Printing" turns the table off. Lines before the first
            // line starting with "___" are column header rows and must fit together on one page;
            // tab fields after the first are right-aligned cells.
            get { return _traditionalTableString; }
            set { _traditionalTableString = value; }
        }

        /// <summary>
        /// column number of traditional table. 
        /// </summary>
        public int TraditionalTableColumns
        {
            // Sets the separator width to the column count times the cell width plus 5%, and from
            // eight columns upward the cells shrink from 55 to 45 units.
            get { return _traditionalTableColumns; }
            set { _traditionalTableColumns = value; }
        }

        /// <summary>
        /// Whether print code table.
        /// Corresponding to User's "more detail" option switch. (Single Scan report) 
        /// </summary>
        public bool CodeWordShouldPrint
        {
            // Gates both the codeword table and the decoder word list, because InitPrint collects
            // decoder words only when this is true; when false, both sections count as done on the
            // first page that reaches them.
            get { return _codeWordShouldPrint; }
            set { _codeWordShouldPrint = value; }
        }

        /// <summary>
        /// reflectance image.
        /// </summary>
        public System.Drawing.Image ImageOfReflection
        {
            // Disposed by Dispose together with the histogram image, so the document owns an image
            // once it is assigned here.
            get { return _imageOfReflection; }
            set { _imageOfReflection = value; }
        }

        /// <summary>
        /// Histogram.
        /// </summary>
        public System.Drawing.Image ImageOfHistogram
        {
            // Disposed with the document like the reflectance image; its pixel height is used
            // directly as the drawing height when the page budget is checked.
            get { return _imageOfHistogram; }
            set { _imageOfHistogram = value; }
        }

        /// <summary>
        /// scanlink image.
        /// </summary>
        public Bitmap ImageOfScanlink
        {
            // The field can be replaced by the output of Functions.ResizeImage while pages are
            // laid out, so reading this after printing may return the scaled bitmap rather than
            // the one assigned.
            get { return _imageOfScanlink; }
            set { _imageOfScanlink = value; }
        }

        /// <summary>
        /// Scanning result for a single barcode.
        /// Using for multiscan table filtering, Scan link and code list.
        /// </summary>
        public ResultNode ScanResult
        {
            // InitPrint copies codewords and human readable words from it, the codeword table
            // looks up human readable words by codeword index, a Han Xin symbology widens the
            // table cells, and OnEndPrint formats it into the identifier sent with the print
            // event.
            get { return _scanResult; }
            set { _scanResult = value; }
        }

        /// <summary>
        /// Reflection Points(before normalized) using for generating .tws report.
        /// </summary>
        public ArrayList ReflectionsData
        {
            get { return _reflectionsData; }
            set
            {
                // A null value is ignored, and the points already held stay in place.
                if (value != null)
                {
                    // The list is created once with room for ten points and then reused, so the
                    // getter hands back this internal list rather than the caller's.
                    if (_reflectionsData == null)
                        _reflectionsData = new ArrayList(10);
                    _reflectionsData.Clear();

                    // The foreach casts each element to PointF, so any other element type throws
                    // InvalidCastException partway through, after Clear has already emptied the
                    // list.
                    foreach (PointF p in value)
                        _reflectionsData.Add(p);
                }
            }
        }

        public string ViewType
        {
            // "TextReport" selects the five-column body layout, and "MultiReport", "StackedReport"
            // or "MultiReport2D" selects the multi-scan layout; with any other value, the body
            // loop reads every line without drawing it or counting a row.
            get { return _viewType; }
            set { _viewType = value; }
        }

        public int IsDemoResult
        {
            // Bit flags: 1 draws the DEMO watermark, 2 draws PRE RELEASE, and 3 draws both, with
            // PRE RELEASE moved down 50 units.
            get { return _isDemoResult; }
            set { _isDemoResult = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// default constructor.
        /// </summary>
        public TextPrintDocument()
        {
            // Arial 10 is the base font; every other report font takes its family from it.
            _printFont = new Font("Arial", 10);
            // Shown as the body when no report text is given.
            _printString = "NOTHING TO PRINT";
            _viewType = "TextReport";

            _isHeaderRepeat = false;
            // The band with the file name and print time goes at the bottom by default.
            _isFileNameAtFooter = true;
            // The codeword list exists from the start so the Count checks in OnPrintPage can run;
            // InitPrint clears and refills it for each print.
            _allCodeWords = new List<DecodedCodeWord>();
        }


        /// <summary>
        /// This constructor leaves _isFileNameAtFooter false, so the file name band is drawn at the
        /// top unless IsFileNameAtFooter is set afterwards; the codeword list is created later by
        /// InitPrint.
        /// </summary>
        public TextPrintDocument(string header, bool headerRepeat, string printed, string table, int tablecolumn,
                                 Image histo, Image reflectance, string views)
        {
            _printFont = new Font("Arial", 10);
            _headerString = header;

            // Null and empty body text both fall back to the placeholder.
            if (printed != null && printed != string.Empty)
                _printString = printed;
            else
                _printString = "NOTHING TO PRINT";

            _traditionalTableString = table;
            _traditionalTableColumns = tablecolumn;
            _imageOfHistogram = histo;
            _imageOfReflection = reflectance;
            _viewType = views;
            _isHeaderRepeat = headerRepeat;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="temp"></param>
        public TextPrintDocument(TextPrintDocument temp)
        {
            // The font is reset to Arial 10 instead of being taken from temp, so a custom
            // PrintFont is not carried over to the copy.
            _printFont = new Font("Arial", 10);
            _headerString = temp.HeaderString;
            _printString = temp.PrintString;
            _traditionalTableString = temp.TraditionalTableString;
            _traditionalTableColumns = temp.TraditionalTableColumns;

            // Histogram and reflectance images are cloned when present; codewords, scan result
            // and options are not copied.
            _imageOfHistogram = temp.ImageOfHistogram != null ? (Image)temp.ImageOfHistogram.Clone() : null;
            _imageOfReflection = temp.ImageOfReflection != null ? (Image)temp.ImageOfReflection.Clone() : null;
            _viewType = temp.ViewType;
            _isHeaderRepeat = temp.IsHeaderRepeat;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // The base call raises the BeginPrint event before the print action is recorded.
            base.OnBeginPrint(e);

            // The print action is stored because OnPrintPage offsets drawing differently for
            // preview and for a real printer.
            _printAction = e.PrintAction;

            // With OriginAtMargins the graphics origin starts at the margin, which OnPrintPage
            // then undoes with its own translation.
            OriginAtMargins = true; 
        }

        /// <summary>
        /// Resets _pageNumber to 1 so the next print or preview of this document starts a fresh dry
        /// run; the page count reached is kept in _lastTotalPages.
        /// </summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);

            _lastTotalPages = _pageNumber;
            _pageNumber = 1;

            // Preview runs are not reported; every other print action sends the printer name,
            // document name and a formatted identifier of the scan result to the data server.
            if (_printAction != System.Drawing.Printing.PrintAction.PrintToPreview)
            {
                string qrCode = Functions.FormatGUID(_scanResult);
                VrfDataServerDllClient.startWritePrintEventThread(PrinterSettings.PrinterName, DocumentName, qrCode);
            }
        }

        /// <summary>
        /// Frees resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose; the finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                // The reflectance and histogram images are disposed here, so callers must not
                // reuse them once the document is disposed.
                if (_imageOfReflection != null)
                {
                    _imageOfReflection.Dispose();
                }
                if (_imageOfHistogram != null)
                {
                    _imageOfHistogram.Dispose();
                }
                // Lists are cleared and set to null; InitPrint recreates the codeword and decoder
                // lists if the document prints again.
                if (_allCodeWords != null)
                {
                    _allCodeWords.Clear();
                    _allCodeWords = null;
                }
                // The readers are disposed but not set to null; a new print builds new ones in
                // InitPrint.
                if (_stringToPrint != null)
                {
                    _stringToPrint.Dispose();
                }
                if (_tableToPrint != null)
                {
                    _tableToPrint.Dispose();
                }
                if (_reflectionsData != null)
                {
                    _reflectionsData.Clear();
                    _reflectionsData = null;
                }
                if (_decoderResults != null)
                {
                    _decoderResults.Clear();
                    _decoderResults = null;
                }
            }
            // The base class is disposed last, after this document's own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Prints one page of the verification report.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // base.OnPrintPage raises any PrintPage handlers before this method draws its own
            // content.
            base.OnPrintPage(e);

            RectangleF physicalPrintableArea;
            {
                // PrintableArea and MarginBounds are in hundredths of an inch, the same unit the
                // default print Graphics uses, so they can be mixed in the arithmetic below.
                RectangleF physicalPrintableArea1 = e.PageSettings.PrintableArea;
                // Mono reports no printable area; the whole paper is then printable.
                if (physicalPrintableArea1.IsEmpty) physicalPrintableArea1 = new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);

                // PrintableArea is reported in portrait orientation, so in landscape X/Y and
                // Width/Height are swapped to match the rotated page.
                physicalPrintableArea = new RectangleF((e.PageSettings.Landscape ? physicalPrintableArea1.Y : physicalPrintableArea1.X),
                                                       (e.PageSettings.Landscape ? physicalPrintableArea1.X : physicalPrintableArea1.Y),
                                                       (e.PageSettings.Landscape ? physicalPrintableArea1.Height : physicalPrintableArea1.Width),
                                                       (e.PageSettings.Landscape ? physicalPrintableArea1.Width : physicalPrintableArea1.Height));
            }

            var nGraphicsContext = e.Graphics;

            // On a real printer the origin is already at the physical printable corner, so only
            // preview needs the printable offset added back.
            float left = (_printAction == System.Drawing.Printing.PrintAction.PrintToPreview ? physicalPrintableArea.X : 0f);
            // For example, with a 100-unit left margin and a 25-unit printable offset, the
            // horizontal translation is 25 - 100 = -75 in preview and 0 - 100 = -100 on a printer;
            // the vertical one works the same way.
            nGraphicsContext.TranslateTransform(left - e.MarginBounds.X, (_printAction == System.Drawing.Printing.PrintAction.PrintToPreview ? physicalPrintableArea.Y : 0f) - e.MarginBounds.Y);

            RectangleF area = e.MarginBounds;
            // Drawing is limited to the part of the margin bounds that the printer can physically
            // print.
            area.Intersect(physicalPrintableArea); 
            // Replaced below once the height of the header or footer band is known.
            Rectangle printArea = new Rectangle((int)area.X, (int)area.Y, (int)area.Width, (int)area.Height - 10);

            string line = "";
            string tableLine = "";
            int lineCount = 0;

            // pagePrintLines is the row budget of the page, and bodyPageLines is what remains of
            // it after the header rows.
            float pagePrintLines = 0;
            float bodyPageLines = 0;

            // printedTableLines counts rows used on this page after the body, not only traditional
            // table rows: codeword strips add 2.5, decoder lines add 1 and finished sections add
            // fixed amounts, and each later section subtracts it from the budget.
            float tablePageLines = 0;
            float printedTableLines = 0;

            float codewordPageLines = 0;
            float histogramHeight = 0;
            float graphHeight = 0;

            float locationx = printArea.Left;
            float locationy = printArea.Top;
            // Height-to-width ratio of the reflectance graph.
            float graphicsratio = 0.6f;

            StringFormat drawFormat = new StringFormat();

            // Fonts are rebuilt from _printFont on every page: titlefont is underlined, headerfont
            // is 12-point bold, footerfont is bold and underlined, and the small 8-point variants
            // are for the band.
            Font titlefont = new Font(_printFont, FontStyle.Underline);
            Font headerfont = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
            Font footerfont = new Font(headerfont, FontStyle.Bold | FontStyle.Underline);
            Font boldfont = new Font(_printFont.FontFamily, 10, FontStyle.Bold);

            Font smallfont = new Font(_printFont.FontFamily, 8);
            Font smallboldfont = new Font(smallfont, FontStyle.Bold);
            Font smallbolderfont = new Font(smallfont, FontStyle.Bold | FontStyle.Underline);

            // font and titleboldfont hold the current line's normal font and red-value font; the
            // size markers at the start of each line switch them.
            Font font = _printFont;
            Font titleboldfont = titlefont;

            _rowSize = titlefont.GetHeight(e.Graphics);//Simple Text Report Font Size

            RectangleF r1 = default(RectangleF);//code word rectangle
            RectangleF r2 = default(RectangleF);//human readable rectangle

            Brush myBrush = Brushes.Black;
            Font myFont = _printFont;
            // Bold print font, used for the decoder title and to measure the width of the human
            // readable words under each codeword.
            Font boldMyFont = new Font(_printFont, FontStyle.Bold);
            
            Pen myPen = new Pen(Color.Black);

            string humanString = "";
            string valueString = "";


            int width = 0;
            int itemWidth = 0;
            float codeWordHRWordsWidth = 0;
            float left_x = locationx;
            // Marks that the first "___" line has passed, which switches table cells from black to
            // blue; it starts false on every page.
            bool isSaparatorLines = false;
            //detailed information location:
            int columnmulti2Length = (int)(_column_2_Length * _printFont.Size);
            int tableColumnOffset = 0;
            
            // the report head/footer height:
            Size sizef = TextRenderer.MeasureText(e.Graphics, "Barcode Verification Report", smallfont);
            // Height of one small-font line, reused later as a general measured height.
            itemWidth = sizef.Height;
            // Footer or header band height: two small-font text lines plus 20 units of spacing,
            // e.g. a line height of 13 gives 2 * 13 + 20 = 46.
            int reportheight = 2 * itemWidth + 20;

            // The band is taken from the bottom when the file name goes in the footer, otherwise
            // from the top; in both cases another 10 units are left free at the bottom.
            if (_isFileNameAtFooter)
            {
                // With an area 1000 units tall and a 46-unit band, the print area is 1000 - 46 -
                // 10 = 944 tall, and the band sits under it.
                printArea = new Rectangle((int)area.X, (int)area.Top, (int)area.Width, (int)area.Height - reportheight-10);
            }
            else
            {
                // The print area starts below the band, for example 46 units down, with the same
                // height as in the footer case.
                printArea = new Rectangle((int)area.X, (int)area.Top + reportheight, (int)area.Width, (int)area.Height - reportheight-10);
            }
            // The first page triggers a dry run that walks the whole report with the same layout
            // rules to count pages, so the footer can show "Page n / total"; InitPrint runs again
            // afterwards because the dry run consumes the readers and sets every progress flag.
            if (_pageNumber == 1)
            {
                InitPrint();

                PrintDryRunCountPages(printArea);

                // The dry run leaves _pageNumber on the last page it reached, for example 3 for a
                // three-page report, and that becomes the total shown on every page.
                _totalPages = _pageNumber;

                InitPrint();
            }


            // The default English text is replaced by its translation where one exists, and then
            // the footer suffix from Functions is appended.
            string brarivoLinkInFooter = "Barcode Verification Report";
            Localizator.Translate("Global.VerificationReport", ref brarivoLinkInFooter);
            brarivoLinkInFooter = brarivoLinkInFooter + Functions.BRARIVOFooter;
            sizef = TextRenderer.MeasureText(e.Graphics, brarivoLinkInFooter, smallboldfont);
            // Its measured width places the blue link text directly after it on the same line.
            width = sizef.Width;

            if (_isFileNameAtFooter)
            {
                left = printArea.Left;

                sizef = TextRenderer.MeasureText(e.Graphics, brarivoLinkInFooter, smallboldfont);
                itemWidth = sizef.Height;
                // The first band line sits 17 units below the print area and the second one
                // small-font line lower, both inside the reportheight + 10 units left free below
                // it.
                float top = printArea.Bottom + 17;
                e.Graphics.DrawString(brarivoLinkInFooter, smallboldfont, Brushes.Black, left, top, drawFormat);


                // The link is drawn underlined in blue.
                e.Graphics.DrawString(Functions.BRARIVOFooterUrl, smallbolderfont, Brushes.Blue,
                                      left + width, top, drawFormat);

                string pageString = "Page";
                Localizator.Translate("Global.Page", ref pageString);
                pageString = pageString + "  " + _pageNumber.ToString();
                // The total is shown only after a dry run has produced a positive page count.
                if (_totalPages > 0)
                {
                    pageString += " / " + _totalPages.ToString();
                }
                // Right-aligns the page text, measured with the small font, at the right edge of
                // the print area.
                left += (printArea.Width - TextRenderer.MeasureText(e.Graphics, pageString, smallfont).Width);
                e.Graphics.DrawString(pageString, smallboldfont, Brushes.Black, left, top, drawFormat);

                // The second band line starts back at the left edge: the document name with a
                // ".tws" extension on the left, and the print time right-aligned.
                left = printArea.Left;
                top += itemWidth;
                e.Graphics.DrawString(this.DocumentName + ".tws", smallfont, Brushes.Black, left, top, drawFormat);
                string header_slave = "Printed on";
                Localizator.Translate("Global.PrintedOn", ref header_slave);
                // _printedDateTime comes from InitPrint, so every page shows the time this print
                // run started.
                header_slave = header_slave + " " + DateTimeFormatHelper.FormatDateAndTime(_printedDateTime);

                left += (printArea.Width - TextRenderer.MeasureText(e.Graphics, header_slave, smallfont).Width);
                e.Graphics.DrawString(header_slave, smallfont, Brushes.Black, left, top, drawFormat);

            }
            else
            {
                // The band starts at area.Top, because the print area was moved down by exactly
                // reportheight.
                float top = printArea.Top - reportheight;

                left = printArea.Left;

                e.Graphics.DrawString(brarivoLinkInFooter, smallboldfont, Brushes.Black, left, top, drawFormat);
                e.Graphics.DrawString(Functions.BRARIVOFooterUrl, smallbolderfont, Brushes.Blue,
                                      left + width, top, drawFormat);

                string header = "Page";
                Localizator.Translate("Global.Page", ref header);
                header = header + "  " + _pageNumber.ToString();

                if (_totalPages > 0)
                {
                    header += " / " + _totalPages.ToString();
                }

                left += (printArea.Width - TextRenderer.MeasureText(e.Graphics, header, smallfont).Width);
                e.Graphics.DrawString(header, smallboldfont, Brushes.Black, left, top, drawFormat);

                left = printArea.Left;

                // The line height is measured again to place the second band line.
                sizef = TextRenderer.MeasureText(e.Graphics, header, smallfont);
                itemWidth = sizef.Height;
                top += itemWidth;

                e.Graphics.DrawString(this.DocumentName + ".tws", smallfont, Brushes.Black, left, top, drawFormat);
                string header_slave = "Printed on";
                Localizator.Translate("Global.PrintedOn", ref header_slave);
                header_slave = header_slave + " " + DateTimeFormatHelper.FormatDateAndTime(_printedDateTime);

                left += (printArea.Width - TextRenderer.MeasureText(e.Graphics, header_slave, smallfont).Width);
                e.Graphics.DrawString(header_slave, smallfont, Brushes.Black, left, top, drawFormat);
            }

            // rows limitation
            pagePrintLines = printArea.Height / _rowSize;

            left = printArea.Left;
            locationy = printArea.Top;

            // A 40-point italic Arial font is created on each page for the watermark text.
            Font demofont = new Font("Arial", 40, FontStyle.Italic);
            // Half-transparent yellow (alpha 128) so the watermark does not hide the report text.
            Brush tmpBrush = new SolidBrush(Color.FromArgb(128, Color.Yellow));

            int stringLocationY = 50;

            // Bit 0 of _isDemoResult draws a DEMO watermark near the top and the bottom of the
            // page; bit 1 draws PRE RELEASE, moved down by 50 units when DEMO is also drawn.
            if ((_isDemoResult & (1 << 0)) != 0)//Demo
            {
                // Both copies start at half the print width, one 50 units from the top and one at
                // the print area's height.
                e.Graphics.DrawString("D E M O", demofont, tmpBrush, (int)(printArea.Width * 0.5f),
                                      stringLocationY, drawFormat);
                e.Graphics.DrawString("D E M O", demofont, tmpBrush, (int)(printArea.Width * 0.5f),
                                      printArea.Height, drawFormat);

                // Shifts PRE RELEASE below DEMO when both bits are set.
                stringLocationY += 50;
            }
            if ((_isDemoResult & (1 << 1)) != 0)//Pre_Release
            {
                // PRE RELEASE starts at a quarter of the print width.
                e.Graphics.DrawString("PRE RELEASE", demofont, tmpBrush, (int)(printArea.Width * 0.25f),
                                      stringLocationY, drawFormat);
            }


            left = printArea.Left;
            // top_y starts at the page top; later sections take Math.Max with it so they never
            // start above the print area.
            float top_y = locationy;
            lineCount = 0;

            // The header is printed on the first page only, unless IsHeaderRepeat is set.
            if (_pageNumber == 1 || _isHeaderRepeat)
            {
                // The header is read again from its first line on every page that shows it.
                StringReader r = new StringReader(_headerString);

                do
                {
                    line = r.ReadLine();

                    if (line != null)
                    {
                        top_y = locationy + lineCount * _rowSize;
                        left = printArea.Left;

                        // Fields are separated by tab characters; a line without tabs yields a
                        // single field.
                        string[] strSplit = line.Split('\t');

                        // Each line is split on tabs; a leading marker on the first field picks
                        // large or bold font, and the marker is removed before drawing.
                        if (strSplit[0].StartsWith(SpecialSymbols.LargeSymbol))
                        {
                            font = headerfont;
                            titleboldfont = footerfont;
                            strSplit[0] = strSplit[0].Substring(SpecialSymbols.LargeSymbol.Length);
                        }
                        else if (strSplit[0].StartsWith(SpecialSymbols.BoldSymbol))
                        {
                            font = boldfont;
                            titleboldfont = titlefont;
                            strSplit[0] = strSplit[0].Substring(SpecialSymbols.BoldSymbol.Length);
                        }
                        else
                        {
                            font = _printFont;
                            titleboldfont = titlefont;
                        }
                        // Only the first field, as label, and the last field, as value, are drawn;
                        // a line "A\tB\tC" shows A and C.
                        if (strSplit.Length > 1)
                        {
                            e.Graphics.DrawString(strSplit[0], font,
                                                  Brushes.Black, left, top_y, drawFormat);
                            // The value column begins 18 font sizes right of the label.
                            left = left + (int)(_column_1_Length * _printFont.Size);

                            // A red-marked value is drawn in red with the underlined variant of
                            // the current font; any other value is drawn in blue.
                            valueString = strSplit[strSplit.Length - 1].Trim();
                            if (valueString.StartsWith(SpecialSymbols.RedSymbol))
                            {
                                valueString = valueString.Substring(SpecialSymbols.RedSymbol.Length);
                                e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                      top_y, drawFormat);
                            }
                            else
                            {
                                e.Graphics.DrawString(valueString, font, Brushes.Blue, left, top_y, drawFormat);
                            }
                        }
                        else
                        {
                            // Single-field lines check the colour markers on the whole line rather
                            // than on the stripped first field.
                            if (line.StartsWith(SpecialSymbols.BlueSymbol))
                                e.Graphics.DrawString(line.Substring(SpecialSymbols.BlueSymbol.Length), font,
                                                      Brushes.Blue, left, top_y, drawFormat);
                            else if (line.StartsWith(SpecialSymbols.RedSymbol))
                                e.Graphics.DrawString(line.Substring(SpecialSymbols.RedSymbol.Length), titleboldfont,
                                                      Brushes.Red, left, top_y, drawFormat);
                            else
                                e.Graphics.DrawString(line, font, Brushes.Black, left, top_y, drawFormat);
                        }



                        // lineCount is the number of header rows on this page and offsets
                        // everything drawn after the header.
                        lineCount++;
                    }
                } while (line != null);

                // Height left for a full-height image once the header rows plus one spare row and
                // 10 units are taken away; the scan link image is scaled to fit this height.
                _maxPageHeightWithoutHeader = (int)(printArea.Height - (lineCount + 1) * _rowSize - 10);
            }
            else
                _maxPageHeightWithoutHeader = (int)(printArea.Height - _rowSize - 10);


            // Body rows left after the header, for example 59 - 8 = 51 when eight header lines are
            // shown.
            bodyPageLines = pagePrintLines - lineCount;
            float currntLines = 0;
            // The ReadLine call comes after the row check, so a line is only consumed when there
            // is room for it on this page.
            while (currntLines < bodyPageLines && (line = _stringToPrint.ReadLine()) != null)
            {
                // Body rows follow straight after the header rows, one row each.
                top_y = locationy + (float)(lineCount + currntLines) * _rowSize;

                if (_viewType == "TextReport")
                {
                    left = printArea.Left;
                    columnmulti2Length = (int)(_column_Multi_2_Length * _printFont.Size);

                    string[] strSplit = line.Split('\t');

                    if (strSplit[0].StartsWith(SpecialSymbols.LargeSymbol))
                    {
                        font = headerfont;
                        titleboldfont = footerfont;
                        strSplit[0] = strSplit[0].Substring(SpecialSymbols.LargeSymbol.Length);
                    }
                    else if (strSplit[0].StartsWith(SpecialSymbols.BoldSymbol))
                    {
                        font = boldfont;
                        titleboldfont = titlefont;
                        strSplit[0] = strSplit[0].Substring(SpecialSymbols.BoldSymbol.Length);
                    }
                    else
                    {
                        font = _printFont;
                        titleboldfont = titlefont;
                    }
                    // Tabbed lines draw the label and then choose a layout by field count: two
                    // fields, three fields, or four or more.
                    if (strSplit.Length > 1)
                    {
                        e.Graphics.DrawString(strSplit[0], font, Brushes.Black, left, top_y, drawFormat);
                        left = left + (int)(_column_1_Length * _printFont.Size);

                        // Two fields: label and one value in the second column; a value ending in
                        // a space is treated as empty and is not drawn.
                        if (strSplit.Length == 2)
                        {
                            if (!strSplit[1].EndsWith(" "))
                            {
                                if (strSplit[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    valueString = strSplit[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    valueString = valueString.Trim();
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                          top_y, drawFormat);
                                }
                                else
                                {
                                    valueString = strSplit[1];
                                    valueString = valueString.Trim();
                                    e.Graphics.DrawString(valueString, font, Brushes.Blue, left, top_y, drawFormat);
                                }
                            }
                        }
                        else if (strSplit.Length == 3)
                        {
                            if (strSplit[2].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                valueString = strSplit[2].Substring(SpecialSymbols.RedSymbol.Length);
                                valueString = valueString.Trim();
                                // Three fields: the value is right-aligned to the end of the third
                                // column, so its x position is the sum of the first three column
                                // widths minus the measured text width.
                                int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size);
                                // The value is measured with TextRenderer, so a 40-unit-wide value
                                // ends at 330 and starts at 290.
                                left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                      top_y, drawFormat);
                            }
                            else
                            {
                                valueString = strSplit[2];
                                valueString = valueString.Trim();
                                int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size);
                                left = left1 - TextRenderer.MeasureText(valueString, font).Width;
                                e.Graphics.DrawString(valueString, font, Brushes.Blue, left, top_y, drawFormat);
                            }
                        }
                        else
                        {
                            if (!strSplit[1].EndsWith(" "))
                            {
                                if (strSplit[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    valueString = strSplit[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    valueString = valueString.Trim();
                                    // With the default font the right edge is 180 + 50 = 230, so a
                                    // 30-unit value starts at 200.
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                          top_y, drawFormat);
                                }
                                else if (strSplit[1].StartsWith(SpecialSymbols.BrownSymbol))
                                {
                                    valueString = strSplit[1].Substring(SpecialSymbols.BrownSymbol.Length);
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Brown, left,
                                                          top_y, drawFormat);
                                }
                                else
                                {
                                    valueString = strSplit[1];
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, font).Width;
                                    e.Graphics.DrawString(valueString, font, Brushes.Blue, left, top_y, drawFormat);
                                }
                            }
                            if (!strSplit[2].EndsWith(" "))
                            {
                                if (strSplit[2].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    valueString = strSplit[2].Substring(SpecialSymbols.RedSymbol.Length);
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                          top_y, drawFormat);
                                }
                                else if (strSplit[2].StartsWith(SpecialSymbols.BrownSymbol))
                                {
                                    valueString = strSplit[2].Substring(SpecialSymbols.BrownSymbol.Length);
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Brown, left,
                                                          top_y, drawFormat);
                                }
                                else
                                {
                                    valueString = strSplit[2];
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, font).Width;
                                    e.Graphics.DrawString(valueString, font, Brushes.Blue, left, top_y, drawFormat);
                                }
                            }
                            if (!strSplit[3].EndsWith(" "))
                            {
                                if (strSplit[3].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    valueString = strSplit[3].Substring(SpecialSymbols.RedSymbol.Length);
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size);
                                    // The fourth column is pulled in another 10 units from its
                                    // right edge.
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width - 10;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                          top_y, drawFormat);
                                }
                                else if (strSplit[3].StartsWith(SpecialSymbols.BrownSymbol))
                                {
                                    valueString = strSplit[3].Substring(SpecialSymbols.BrownSymbol.Length);
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width - 10;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Brown, left,
                                                          top_y, drawFormat);
                                }
                                else
                                {
                                    valueString = strSplit[3];
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, font).Width - 10;
                                    // Unmarked values in the fourth column are drawn in black,
                                    // whereas the other columns use blue.
                                    e.Graphics.DrawString(valueString, font, Brushes.Black, left, top_y, drawFormat);
                                }
                            }
                            if (!strSplit[4].EndsWith(" "))
                            {
                                if (strSplit[4].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    valueString = strSplit[4].Substring(SpecialSymbols.RedSymbol.Length);
                                    valueString = valueString.Trim();
                                    // The fifth column's right edge is 500 + 3 * 10 = 530 with the
                                    // default font, with no extra 10-unit pull-in.
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                          top_y, drawFormat);
                                }
                                else if (strSplit[4].StartsWith(SpecialSymbols.BrownSymbol))
                                {
                                    valueString = strSplit[4].Substring(SpecialSymbols.BrownSymbol.Length);
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, titleboldfont).Width;
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Brown, left,
                                                          top_y, drawFormat);
                                }
                                else
                                {
                                    valueString = strSplit[4];
                                    valueString = valueString.Trim();
                                    int left1 = printArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size);
                                    left = left1 - TextRenderer.MeasureText(valueString, font).Width;
                                    e.Graphics.DrawString(valueString, font, Brushes.Blue, left, top_y, drawFormat);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Lines without tabs are drawn whole at the left margin, with the colour
                        // picked by the red, blue or brown marker; red also uses the underlined
                        // font.
                        if (strSplit[0].StartsWith(SpecialSymbols.RedSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.RedSymbol.Length), titleboldfont,
                                                  Brushes.Red, left, top_y, drawFormat);
                        else if (strSplit[0].StartsWith(SpecialSymbols.BlueSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.BlueSymbol.Length), font,
                                                  Brushes.Blue, left, top_y, drawFormat);
                        else if (strSplit[0].StartsWith(SpecialSymbols.BrownSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.BrownSymbol.Length), font,
                                                  Brushes.Brown, left, top_y, drawFormat);
                        else
                            e.Graphics.DrawString(strSplit[0], font, Brushes.Black, left, top_y, drawFormat);
                    }

                    // Each drawn line uses exactly one row whatever its font size, so large
                    // header-style text does not take extra rows.
                    currntLines++;
                }

                else if (_viewType == "MultiReport" || _viewType == "StackedReport" || _viewType == "MultiReport2D")
                {
                    left = printArea.Left;

                    // Picks the wider 2D column layout for MultiReport2D only.
                    bool _2Dsymbol = _viewType.CompareTo("MultiReport2D") == 0;

                    if (_2Dsymbol)
                    {
                        // 2D multi-scan tables use wider value columns (5.5 font sizes) and a
                        // wider label column (25 font sizes).
                        columnmulti2Length = (int)(5.5f * _printFont.Size);
                    }
                    else
                    {
                        columnmulti2Length = (int)(_column_Multi_2_Length * _printFont.Size);
                    }

                    string[] strSplit = line.Split('\t');

                    if (strSplit[0].StartsWith(SpecialSymbols.LargeSymbol))
                    {
                        font = headerfont;
                        titleboldfont = footerfont;
                        strSplit[0] = strSplit[0].Substring(SpecialSymbols.LargeSymbol.Length);
                    }
                    else if (strSplit[0].StartsWith(SpecialSymbols.BoldSymbol))
                    {
                        font = boldfont;
                        titleboldfont = titlefont;
                        strSplit[0] = strSplit[0].Substring(SpecialSymbols.BoldSymbol.Length);
                    }
                    else
                    {
                        font = _printFont;
                        titleboldfont = titlefont;
                    }
                    // Multi-scan rows draw the label, then each middle field left-aligned at a
                    // fixed step, then the last field.
                    if (strSplit.Length > 1)
                    {
                        e.Graphics.DrawString(strSplit[0], font,
                                              Brushes.Black, left, top_y, drawFormat);

                        if (_2Dsymbol)
                            left = left + (int)(25 * _printFont.Size);
                        else
                            left = left + (int)(_column_1_Length * _printFont.Size);

                        // For example, "Decode\tA\tB\tC" in MultiReport with the default font
                        // places A at 180, B at 220 and C at 260.
                        for (int i = 1; i < strSplit.Length - 1; i++)
                        {
                            if (strSplit[i].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                valueString = strSplit[i].Substring(SpecialSymbols.RedSymbol.Length);
                                // A value in square brackets is printed without the brackets in
                                // black; Substring takes from 1 to length - 2 of the trimmed text.
                                if (valueString.StartsWith("["))
                                    e.Graphics.DrawString(valueString.Trim().Substring(1, valueString.Trim().Length - 2), font, Brushes.Black, left, top_y, drawFormat);
                                else
                                    e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                      top_y, drawFormat);
                            }
                            else if (strSplit[i].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                valueString = strSplit[i].Substring(SpecialSymbols.BrownSymbol.Length);
                                if (valueString.StartsWith("["))
                                    e.Graphics.DrawString(valueString.Trim().Substring(1, valueString.Trim().Length - 2), font, Brushes.Black, left, top_y, drawFormat);
                                else
                                    e.Graphics.DrawString(valueString, font, Brushes.Brown, left,
                                                      top_y, drawFormat);
                            }
                            else if (strSplit[i].StartsWith("["))
                            {
                                e.Graphics.DrawString(strSplit[i].Trim().Substring(1, strSplit[i].Trim().Length - 2), font, Brushes.Black, left, top_y, drawFormat);
                            }
                            else
                            {
                                e.Graphics.DrawString(strSplit[i], font, Brushes.Blue, left, top_y, drawFormat);
                            }
                            left = left + columnmulti2Length;
                        }

                        // The last field uses the same colour rules, but a bracketed last field
                        // keeps its brackets, and brackets are honoured there only when the line
                        // has at least three fields.
                        valueString = strSplit[strSplit.Length - 1];
                        if (valueString.StartsWith(SpecialSymbols.RedSymbol))
                        {
                            valueString = valueString.Substring(SpecialSymbols.RedSymbol.Length);
                            if (strSplit.Length > 2 && valueString.StartsWith("["))
                                e.Graphics.DrawString(valueString, font, Brushes.Black, left, top_y, drawFormat);
                            else
                                e.Graphics.DrawString(valueString, titleboldfont, Brushes.Red, left,
                                                  top_y, drawFormat);
                        }
                        else if (strSplit.Length > 2 && strSplit[strSplit.Length - 1].StartsWith("["))
                        {
                            e.Graphics.DrawString(strSplit[strSplit.Length - 1], font, Brushes.Black, left, top_y, drawFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(strSplit[strSplit.Length - 1], font, Brushes.Blue, left, top_y,
                                                  drawFormat);
                        }
                    }
                    else
                    {
                        // TableSymbol lines are drawn brown with the marker removed, like
                        // brown-marked lines.
                        if (strSplit[0].StartsWith(SpecialSymbols.RedSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.RedSymbol.Length), titleboldfont, Brushes.Red,
                                                  left, top_y, drawFormat);
                        else if (strSplit[0].StartsWith(SpecialSymbols.BlueSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.BlueSymbol.Length), font,
                                                  Brushes.Blue, left, top_y, drawFormat);
                        else if (strSplit[0].StartsWith(SpecialSymbols.BrownSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.BrownSymbol.Length), font,
                                                  Brushes.Brown, left, top_y, drawFormat);
                        else if (strSplit[0].StartsWith(SpecialSymbols.TableSymbol))
                            e.Graphics.DrawString(strSplit[0].Substring(SpecialSymbols.TableSymbol.Length), font,
                                                  Brushes.Brown, left, top_y, drawFormat);
                        else
                            e.Graphics.DrawString(strSplit[0], font, Brushes.Black, left, top_y, drawFormat);
                    }

                    currntLines++;
                }
            }


            // A non-null line means the body text did not fit, so the page ends here and the next
            // page continues reading from the same reader.
            if (line != null)
            {
                e.HasMorePages = true;
                _pageNumber++;
                return;
            }


            // "Table Not Printing" is the sentinel that turns the traditional table off.
            if (_traditionalTableString != "Table Not Printing" && _traditionalTableString != null)
            {
                // Rows left for the table after the header and body rows on this page.
                tablePageLines = pagePrintLines - lineCount - currntLines;

                // If the column header rows (the lines before the first "___" separator) do not
                // fit, the whole table starts on the next page so the header is never split from
                // its first rows.
                if (tablePageLines < GetHeaderLinesOfTraditionalTable(_traditionalTableString))
                {
                    e.HasMorePages = true;
                    _pageNumber++;
                    return;
                }

                // Fixed table column widths: 55 by default, 45 for eight or more columns, 65 for
                // Han Xin symbols; the last setting takes priority.
                columnmulti2Length = 55;
                // The first cell column starts after a 55-unit label column; cell i ends at 55 + i
                // * width, so cell 2 with 55-unit cells ends at 165.
                tableColumnOffset = 55;

                if (_traditionalTableColumns >= 8)
                {
                    columnmulti2Length = 45;
                }
                if (_scanResult != null && _scanResult.Symbology == Symbologies.Code_HanXin)
                {
                    columnmulti2Length = 65;
                }

                // A line of underscores measured to about 5% wider than all the columns replaces
                // every "___" marker line.
                string separatorString = CreateSeparatorLine(e.Graphics, (int)(columnmulti2Length * _traditionalTableColumns * 1.05f), _printFont);

                // HasMorePages is still false here because every earlier page break returns; the
                // table reader keeps its position across pages.
                while (printedTableLines < tablePageLines && !e.HasMorePages && (tableLine = _tableToPrint.ReadLine()) != null)
                {
                    // Rows after the first separator are data rows and are drawn in blue instead
                    // of black.
                    if (!isSaparatorLines && tableLine.StartsWith("___"))
                    {
                        isSaparatorLines = true;
                    }

                    // Table rows continue directly below the header and body rows.
                    top_y = locationy + (float)(lineCount + currntLines + printedTableLines) * _rowSize;
                    string[] tableStrSplit = tableLine.Split('\t');

                    left = printArea.Left;

                    // Tabbed rows draw a trimmed label in black at the left, then the cells
                    // right-aligned.
                    if (tableStrSplit.Length > 1)
                    {
                        e.Graphics.DrawString(tableStrSplit[0].Trim(), _printFont, Brushes.Black, left, top_y, drawFormat);

                        for (int i = 1; i < tableStrSplit.Length; i++)
                        {
                            // Red and brown cells are drawn in the underlined print font but
                            // measured with the plain font.
                            if (tableStrSplit[i].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                valueString = tableStrSplit[i].Substring(SpecialSymbols.RedSymbol.Length);
                                valueString = valueString.Trim();

                                // Cell i is right-aligned to tableColumnOffset + i * column width
                                // from the left edge.
                                e.Graphics.DrawString(valueString, titlefont, Brushes.Red, left + (int)(tableColumnOffset + i * columnmulti2Length) - TextRenderer.MeasureText(valueString, _printFont).Width,
                                                      top_y, drawFormat);
                            }
                            else if (tableStrSplit[i].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                valueString = tableStrSplit[i].Substring(SpecialSymbols.BrownSymbol.Length);
                                valueString = valueString.Trim();

                                e.Graphics.DrawString(valueString, titlefont, Brushes.Brown, left + (int)(tableColumnOffset + i * columnmulti2Length) - TextRenderer.MeasureText(valueString, _printFont).Width,
                                                      top_y, drawFormat);
                            }
                            else if (!isSaparatorLines)
                            {
                                // Cells before the first separator line are header cells in black;
                                // cells after it are data in blue.
                                valueString = tableStrSplit[i];
                                valueString = valueString.Trim();

                                e.Graphics.DrawString(valueString, _printFont, Brushes.Black, left + (int)(tableColumnOffset + i * columnmulti2Length) - TextRenderer.MeasureText(valueString, _printFont).Width,
                                                      top_y, drawFormat);
                            }
                            else
                            {
                                valueString = tableStrSplit[i];
                                valueString = valueString.Trim();

                                e.Graphics.DrawString(valueString, _printFont, Brushes.Blue, left + (int)(tableColumnOffset + i * columnmulti2Length) - TextRenderer.MeasureText(valueString, _printFont).Width,
                                                      top_y, drawFormat);
                            }
                        }
                    }
                    else
                    {
                        // Lines without a tab are separators or captions; a bold marker draws the
                        // caption in the bold font.
                        if (tableLine.StartsWith("___"))
                            tableLine = separatorString;

                        if (tableLine.StartsWith(SpecialSymbols.BoldSymbol))
                        {
                            tableLine = tableLine.Substring(SpecialSymbols.BoldSymbol.Length);
                            e.Graphics.DrawString(tableLine, boldfont, Brushes.Black, left, top_y, drawFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(tableLine, font, Brushes.Black, left, top_y, drawFormat);
                        }

                    }

                    printedTableLines++;
                    // _printedTraditionalLines keeps counting across pages and is compared below
                    // with the table's total line count.
                    _printedTraditionalLines++;
                }
            }

            left = printArea.Left;

            // If the table loop stopped with a row still read, the table goes on to the next page;
            // that row has already been read from the reader.
            if (line == null && tableLine != null && !tableLine.Equals(string.Empty))
            {
                e.HasMorePages = true;
                _pageNumber++;
                return;
            }

            // The codeword table starts only once all traditional table lines have been printed,
            // counted over all pages through _printedTraditionalLines.
            if (_traditionalTableString == "Table Not Printing" || _printedTraditionalLines == GetAllLinesOfTraditionalTable(_traditionalTableString))
            {
                if (!_codeWordShouldPrint)
                {
                    // With codeword printing off, the section counts as done so the later sections
                    // can follow.
                    _codeTablePrinted = true;
                }
                else if (!_codeTablePrinted && _allCodeWords.Count > 0)
                {
                    // Rows left on this page after everything drawn above.
                    codewordPageLines = pagePrintLines - lineCount - currntLines - printedTableLines;

                    // At least five rows are needed for the title and one two-row cell strip,
                    // otherwise the codeword table moves to the next page.
                    if (codewordPageLines < 5)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                        return;
                    }

                    // The codeword table starts below whatever was drawn last, or at the page top
                    // on a continuation page.
                    top_y = Math.Max(top_y, locationy);
                    top_y += _rowSize;

                    valueString = Localizator.Translate("SymbolResult.Text.CodeWordTable", "Table of Codewords");
                    e.Graphics.DrawString(valueString, boldfont, Brushes.Black, left, top_y, drawFormat);
                    {
                        top_y += 1.5f * _rowSize; // Add space between the title and the table

                        // Loop index i only counts iterations; the cell printed is always
                        // _allCodeWords[_printedCodeWords], so progress carries over between
                        // pages.
                        for (int i = _printedCodeWords; i < _allCodeWords.Count; i++)
                        {
                            {
                                // Codewords with a negative value leave the upper cell empty.
                                if (_allCodeWords[_printedCodeWords].ValInt < 0)
                                    humanString = "";
                                else
                                    humanString = _allCodeWords[_printedCodeWords].Val;

                                //计算codeword
                                itemWidth = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(
                                    _scanResult.HumanReadWords, _allCodeWords[_printedCodeWords].Index, boldMyFont, false);

                                width = (int)(TextRenderer.MeasureText(humanString, _printFont).Width);

                                // Cell width is the wider of the codeword value and its human
                                // readable words, plus 5 units of padding.
                                columnmulti2Length = (int)(Math.Max(width, itemWidth) + 5);

                                // Wraps to a new strip 2.5 rows lower; if fewer than 3 rows
                                // remain, the rest of the codewords go on the next page.
                                if (left_x + columnmulti2Length > printArea.Width - 5)
                                {
                                    // Recomputed because each wrapped strip adds 2.5 to
                                    // printedTableLines.
                                    codewordPageLines = pagePrintLines - lineCount - currntLines - printedTableLines;
                                    if (codewordPageLines < 3)
                                    {
                                        left_x = left;
                                        e.HasMorePages = true;
                                        _pageNumber++;
                                        break;
                                    }
                                    top_y += 2.5f * _rowSize;
                                    left_x = left;
                                    // Each strip is two cell rows plus half a row of gap, counted
                                    // as 2.5 rows.
                                    printedTableLines += 2.5f;
                                }

                                // Each codeword is two stacked cells of one row each and equal
                                // width: the value above and its human readable words below.
                                r1.X = r2.X = left_x;
                                r1.Width = r2.Width = columnmulti2Length;
                                r1.Y = top_y;
                                r2.Y = top_y + _rowSize;
                                r1.Height = r2.Height = _rowSize;

                                e.Graphics.DrawRectangle(myPen, r1.X, r1.Y, r1.Width, r1.Height);

                                //绘制第一行：
                                myFont = _printFont;
                                myBrush = Brushes.Black;
                                // The font and colour for the value come from the codeword's own
                                // data through SetFontTypeAndColorFormCodeWord.
                                SymbologyAndContent.SetFontTypeAndColorFormCodeWord(_allCodeWords[_printedCodeWords], ref myFont,
                                                                                    ref myBrush);

                                // Centres the codeword value horizontally in the upper cell.
                                codeWordHRWordsWidth = (float)((r1.Width - TextRenderer.MeasureText(humanString, myFont).Width) * 0.5);

                                e.Graphics.DrawString(humanString, myFont, myBrush, r1.X + codeWordHRWordsWidth, r1.Y, drawFormat);

                                //绘制human words矩形
                                e.Graphics.DrawRectangle(myPen, r2.X, r2.Y, r2.Width, r2.Height);

                                // The words are laid out left to right from the point that centres
                                // the group; for example, a 60-unit cell with 40 units of words
                                // starts them 10 units in.
                                List<HumanReadable> humanReadables = SymbologyAndContent.GetHumanReadableWordsFromCodeWord(_scanResult.HumanReadWords, _allCodeWords[_printedCodeWords].Index);
                                codeWordHRWordsWidth = (float)((r2.Width - itemWidth)*0.5);
                                if (humanReadables.Count > 0)
                                {
                                    locationx = r2.X + (int)codeWordHRWordsWidth;
                                    for (int j = 0; j < humanReadables.Count; j++)
                                    {
                                        myFont = _printFont;
                                        myBrush = Brushes.Black;
                                        SymbologyAndContent.SetFontTypeAndColorFormHRWord(humanReadables[j], ref myFont,
                                                                                          ref myBrush);

                                        humanString = humanReadables[j].Val;
                                        // A space that is a control word is shown as "[SP]" so it
                                        // can be seen.
                                        if ((humanString.CompareTo(" ") == 0) && ((humanReadables[j].Flag & HumanReadFlag.HR_HumanRead) != 0))
                                            humanString = "[SP]";
                                        // The trailing space is part of each word's measured
                                        // width, so the words are separated by one space.
                                        humanString += " ";

                                        codeWordHRWordsWidth = TextRenderer.MeasureText(humanString, myFont).Width;

                                        // r2 moves along for each word, so it ends up holding the
                                        // last word's box.
                                        r2.X = locationx;
                                        r2.Width = codeWordHRWordsWidth;
                                        e.Graphics.DrawString(humanString, myFont, myBrush, r2.X, r2.Y, drawFormat);
                                        locationx += (int)codeWordHRWordsWidth;
                                    }
                                }

                                left_x += columnmulti2Length;
                                // _printedCodeWords is the index of the next cell; when a page
                                // break ends the loop, the next page resumes at that index.
                                _printedCodeWords++;
                            }
                        }

                        // After the last codeword, 5 rows are counted as used by the table before
                        // the following sections.
                        if (_printedCodeWords == _allCodeWords.Count)
                        {
                            top_y += 2.5f * _rowSize;
                            printedTableLines += 5;
                            _codeTablePrinted = true;
                        }

                    }

                }
                else if (_allCodeWords.Count == 0)
                {
                    // An empty codeword list marks the section done.
                    _codeTablePrinted = true;
                }
            }


            if (_codeTablePrinted)
            {
                // Decoder words flow left to right and wrap like text; _printedDecoderWords lets
                // the list continue on the next page.
                if (!_isDecoderResultPrinted && _decoderResults.Count > 0)
                {
                    // Decoder words start below the last drawn content, or at the top of a
                    // continuation page.
                    top_y = Math.Max(top_y, printArea.Top);
                    // Needs room for the title and at least one line of words.
                    if (printArea.Height - (top_y - printArea.Top) < 2 * _rowSize)
                    {
                        // There is no return here; the section flags stay false, so the following
                        // sections are skipped and the page ends with HasMorePages set.
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        left = printArea.Left;

                        valueString = Localizator.Translate("SymbolResult.Text.RepresentationType.DecoderString", "Decoder") + ":";
                        e.Graphics.DrawString(valueString, boldMyFont, Brushes.Black, left, top_y, drawFormat);

                        // The words start one row below the title, and that row is counted in
                        // printedTableLines.
                        top_y = top_y + _rowSize;
                        printedTableLines++;
                        left_x = left;
                        // Resumes at _printedDecoderWords, which InitPrint set to 0.
                        for (int index = _printedDecoderWords; index < _decoderResults.Count; index++)
                        {
                            myBrush = Brushes.Black;
                            myFont = _printFont;

                            SymbologyAndContent.SetFontTypeAndColorFormHRWord(_decoderResults[index], ref myFont, ref myBrush);

                            valueString = _decoderResults[index].Val + " ";
                            // Each word's width includes one trailing space, and a word wraps to a
                            // new row when it would pass printArea.Width - 5.
                            columnmulti2Length = TextRenderer.MeasureText(e.Graphics, valueString, myFont).Width;

                            if (left_x + columnmulti2Length > printArea.Width - 5)
                            {
                                // Before wrapping, at least 3 rows plus 5 units must remain below
                                // top_y; otherwise the remaining words move to the next page.
                                if (printArea.Height - (top_y) < 3 * _rowSize + 5)
                                {
                                    left_x = left;
                                    e.HasMorePages = true;
                                    _pageNumber++;
                                    break;
                                }
                                top_y += _rowSize;
                                left_x = left;
                                printedTableLines++;
                            }
                            e.Graphics.DrawString(valueString, myFont, myBrush, left_x, top_y, drawFormat);

                            left_x += columnmulti2Length;

                            _printedDecoderWords++;
                        }

                        if (_printedDecoderWords == _decoderResults.Count)
                        {
                            // Once all words are drawn, 1.5 rows of space are left before the scan
                            // link image.
                            top_y = top_y + 1.5f * _rowSize;
                            _isDecoderResultPrinted = true;
                            printedTableLines += 1.5f;
                        }
                    }
                }
                else if (_decoderResults.Count == 0)
                {
                    _isDecoderResultPrinted = true;
                }

            }


            if (_isDecoderResultPrinted)
            {
                //如果没打印扫描链接，并且扫描链接图像存在
                if (!_scanlinkPrinted && _imageOfScanlink != null)
                {
                    //计算当前页剩余的行数
                    float linesLeft = pagePrintLines - lineCount - currntLines - printedTableLines;

                    // Image pixel sizes are used directly as drawing units.
                    graphHeight = _imageOfScanlink.Height;
                    float graphWidth = _imageOfScanlink.Width;

                    float graphRatio = graphWidth / graphHeight;
                    // The scan link image is scaled down to whichever of width or height runs out
                    // first: a wide image is limited to the print width minus 10, a tall one to
                    // _maxPageHeightWithoutHeader, keeping its aspect ratio.
                    float maxWidthHeightRatio = (float)(printArea.Width - 10) / _maxPageHeightWithoutHeader;

                    // For example, with a 600-unit usable width and 800 units of height, the limit
                    // ratio is 0.75; a 1200 x 600 image (ratio 2) is scaled to 600 x 300, and a
                    // 300 x 1200 image (ratio 0.25) to 200 x 800.
                    if (graphRatio > maxWidthHeightRatio)
                    {
                        if (graphWidth > printArea.Width - 10)
                        {
                            graphWidth = printArea.Width - 10;
                            graphHeight = graphWidth / graphRatio;

                            // Scaling replaces the stored image, so the dry run and the real pass
                            // may each scale it once; a second call keeps the size already fitted.
                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, graphWidth, graphHeight);
                        }
                    }
                    else
                    {
                        if (graphHeight > _maxPageHeightWithoutHeader)
                        {
                            graphHeight = _maxPageHeightWithoutHeader;
                            graphWidth = graphHeight * graphRatio;

                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, graphWidth, graphHeight);
                        }
                    }

                    // The image is placed only if its height in rows plus one spare row fits in
                    // the rows left on the page.
                    if (linesLeft < graphHeight / _rowSize + 1)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        top_y = Math.Max(top_y, locationy);
                        // Drawn one row below top_y at the scaled size.
                        e.Graphics.DrawImage(_imageOfScanlink, (int)left, (int)top_y + _rowSize, graphWidth,
                                             graphHeight);

                        // 1.1 rows of spacing are added, and the total stays in graphHeight, which
                        // the histogram and reflectance checks below subtract as rows.
                        graphHeight += 1.1f * _rowSize;

                        top_y += graphHeight;
                        _scanlinkPrinted = true;
                    }
                }
                else if (_imageOfScanlink == null)
                {
                    // A missing scan link image marks the step done.
                    _scanlinkPrinted = true;
                }
            }


            if (_scanlinkPrinted)
            {
                if (!_histoPrinted && _imageOfHistogram != null)
                {
                    // graphHeight is 0 unless the scan link was placed earlier on this same page,
                    // so only space used on this page is subtracted.
                    float linesLeft = pagePrintLines - lineCount - currntLines - printedTableLines -
                                      (graphHeight / _rowSize);

                    // The histogram image's pixel height is used as its drawing height.
                    histogramHeight = _imageOfHistogram.Height;

                    // The histogram needs its height in rows plus 3 rows for the title and
                    // spacing.
                    if (linesLeft < histogramHeight / _rowSize + 3)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        top_y = Math.Max(top_y, locationy);
                        // Drawn 50 units narrower than the print area; CreateHistogram puts the
                        // title one row down and the image three rows down.
                        CreateHistogram(e.Graphics, (int)left, (int)top_y, printArea.Width - 50, (int)histogramHeight);

                        // Moves past the image and the 3 title rows.
                        top_y = top_y + histogramHeight + 3 * _rowSize;

                        _histoPrinted = true;
                    }
                }
                else if (_imageOfHistogram == null)
                {
                    _histoPrinted = true;
                }
            }

            if (_histoPrinted)
            {
                if (_imageOfReflection != null)
                {
                    // histogramHeight is 0 when the histogram was drawn on an earlier page, so 3
                    // rows are still subtracted in that case.
                    float linesLeft = pagePrintLines - lineCount - currntLines - printedTableLines -
                                      (graphHeight / _rowSize) -
                                      (histogramHeight / _rowSize + 3);

                    // The reflectance graph height is 60% of the drawing width; for a 600 unit
                    // print area that is 550 * 0.6 = 330.
                    float ImgRefWidth = (printArea.Width - 50) * graphicsratio;
                    // Needs the graph's height in rows plus 4, which covers CreateReflectanceGraph
                    // placing the title two rows down and the image three rows down.
                    if (linesLeft < ImgRefWidth / _rowSize + 4)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else if (_imageOfReflection != null)
                    {
                        top_y = Math.Max(top_y, locationy);
                        // Drawn at the same 50-unit-narrower width as the histogram, with the
                        // height from the 0.6 ratio.
                        CreateReflectanceGraph(e.Graphics, (int)left, (int)top_y, printArea.Width - 50, (int)ImgRefWidth);

                        // The reflectance graph is always the last section, so drawing it ends the
                        // document.
                        e.HasMorePages = false;
                    }
                }
            }

            // Hard limit: once _pageNumber reaches 20 no further pages are requested.
            if (_pageNumber >= 20)
                e.HasMorePages = false; //print at most 20 pages
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Initialization for the printing process handling.
        /// </summary>
        private void InitPrint()
        {
            // Builds new readers and clears all section progress so printing can start again from
            // the beginning.
            _stringToPrint = new StringReader(_printString);

            // Without a table string, any earlier reader is kept; the table section is skipped
            // anyway because it checks the string for null.
            if (_traditionalTableString != null)
                _tableToPrint = new StringReader(_traditionalTableString);
            // Both the real pass and the dry run count pages up from here.
            _pageNumber = 1;
            _histoPrinted = false;
            _codeTablePrinted = false;
            _scanlinkPrinted = false;
            _isDecoderResultPrinted = false;
            _printedTraditionalLines = 0;
            // Any exception while copying codewords is swallowed, leaving whatever words were
            // copied before it.
            try
            {
                // The list may be null after Dispose, so it is recreated before use.
                if (_allCodeWords == null)
                    _allCodeWords = new List<DecodedCodeWord>();
                _allCodeWords.Clear();

                // Needs ScanResult, its CodeWords and their AllWords; otherwise the list stays
                // empty and the codeword table is treated as done.
                if (_scanResult != null && _scanResult.CodeWords != null && _scanResult.CodeWords.AllWords != null)
                {
                    for (int i = 0; i < _scanResult.CodeWords.AllWords.Count; i++)
                    {
                        // For PDF417 measure types, copying stops at the first macro codeword, so
                        // it and all words after it are left out of the table.
                        if ((_scanResult.CodeWords.MeasureType == MeasureTypes.Single2D ||
                             _scanResult.CodeWords.MeasureType == MeasureTypes.Multi2D) &&
                            ((_scanResult.CodeWords.AllWords[i].Flag & CodeWordFlag.CW_ErrCorr) != 0))
                            break;

                        _allCodeWords.Add(_scanResult.CodeWords.AllWords[i]);
                        // The counter is reset only when at least one word is copied; with none,
                        // the empty list skips the table anyway.
                        _printedCodeWords = 0;
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (_decoderResults == null)
                    _decoderResults = new List<HumanReadable>();
                _decoderResults.Clear();

                // Decoder progress starts over for each print run and each dry run.
                _printedDecoderWords = 0;

                // With a null ScanResult the NullReferenceException is swallowed by the catch and
                // the decoder list stays empty, so that section counts as done.
                if (_codeWordShouldPrint)
                {
                    // Keeps decoder words, plus control words (or matrix-end words when the
                    // decoder output is separate), but drops file-ID words and words that are both
                    // RSS link and end of sequence.
                    for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
                    {
                        // Words with the HR_SI flag skip the kind test; all others must carry
                        // HR_HumanRead, or HR_DecodeResult when IsDecoderSeparate is true.
                        if ((_scanResult.HumanReadWords.AllWords[i].Flag & HumanReadFlag.HR_SI) == 0)
                        {
                            if (!_scanResult.HumanReadWords.IsDecoderSeparate)
                            {
                                if ((_scanResult.HumanReadWords.AllWords[i].Flag & HumanReadFlag.HR_HumanRead) == 0)
                                    continue;
                            }
                            else
                            {
                                if ((_scanResult.HumanReadWords.AllWords[i].Flag & HumanReadFlag.HR_DecodeResult) == 0)
                                    continue;
                            }
                        }
                        // Words flagged HR_Deleted are dropped, and so are words carrying both
                        // HR_AI and HR_Inserted.
                        if ((_scanResult.HumanReadWords.AllWords[i].Flag & HumanReadFlag.HR_Deleted) == 0)
                        {
                            if ((_scanResult.HumanReadWords.AllWords[i].Flag & HumanReadFlag.HR_AI) == 0 ||
                                (_scanResult.HumanReadWords.AllWords[i].Flag & HumanReadFlag.HR_Inserted) == 0)
                                _decoderResults.Add(_scanResult.HumanReadWords.AllWords[i]);
                        }
                    }
                }
            }
            catch
            {

            }

            // One timestamp is taken per print run so every page shows the same "Printed on" time.
            _printedDateTime = DateTime.Now;
        }
        #endregion
        #region Graphical report drawing
        /// <summary>
        /// Fills a white Width x Height box, draws a bold translated title with a colon two rows
        /// down, and draws the image three rows down at Width x Height, so the image ends three
        /// rows below the filled box; callers reserve the height in rows plus 4.
        /// </summary>
        private void CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            graphics.FillRectangle(brush, locationx, locationy, Width, Height);
            RectangleF fLabel = new RectangleF(locationx, locationy + 2 * _rowSize, Width, _rowSize);
            string Title = "Bar code reflectance profile";
            Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", ref Title);

            // A new bold font is created on each call.
            graphics.DrawString(Title + ":", new Font(_printFont, FontStyle.Bold), Brushes.Black, fLabel);


            if (_imageOfReflection != null)
            {
                graphics.DrawImage(_imageOfReflection, locationx, locationy + 3 * _rowSize, Width, Height);
            }
        }


        /// <summary>
        /// Same layout as the reflectance graph, except that the title sits one row down; the image
        /// still starts three rows down.
        /// </summary>
        private void CreateHistogram(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            graphics.FillRectangle(brush, locationx, locationy, Width, Height);
            RectangleF fLabel = new RectangleF(locationx, locationy + _rowSize, Width, _rowSize);
            string Title = "Histogram:";
            Localizator.Translate("SymbolResult.Text.Histogram", ref Title);
            Font BoldFont = new Font(_printFont, FontStyle.Bold);
            graphics.DrawString(Title + ":", BoldFont, Brushes.Black, fLabel);

            if (_imageOfHistogram != null)
            {
                graphics.DrawImage(_imageOfHistogram, locationx, locationy + 3 * _rowSize, Width, Height);
            }
        }
        #endregion

        #region Tools
        /// <summary>
        /// Counts the rows before the first "___" line, which are the table's column header rows.
        /// </summary>
        private int GetHeaderLinesOfTraditionalTable(string tableString)
        {
            // For example, "Name\tA\tB", "Unit\tmm\tmm", "____", "x\t1\t2" gives 2; a table with
            // no "___" line counts every line as header.
            StringReader reader = new StringReader(tableString);
            int lineCount = 0;
            string tableLine = "";
            while ((tableLine = reader.ReadLine()) != null)
            {
                if (tableLine.StartsWith("___"))
                    break;
                lineCount++;
            }

            return lineCount;
        }

        /// <summary>
        /// Counts every line, separators included, so it matches _printedTraditionalLines, which
        /// counts every table line drawn; null gives 0.
        /// </summary>
        private int GetAllLinesOfTraditionalTable(string tableString)
        {
            int lineCount = 0;
            if (tableString != null)
            {
                StringReader reader = new StringReader(tableString);
                while (reader.ReadLine() != null)
                    lineCount++;
            }

            return lineCount;
        }


        /// <summary>
        /// Adds underscores until the measured width goes past the target, so the result is one
        /// character wider than width.
        /// </summary>
        private string CreateSeparatorLine(IDeviceContext idc, int width, Font printFont)
        {
            // Starts empty and always adds at least one underscore, so a width of 0 or less
            // returns a single "_".
            string separatorString = string.Empty;

            Size sizef;

            do
            {
                separatorString += "_";
                // Measures after each added character, so a long separator costs one measurement
                // per underscore.
                sizef = TextRenderer.MeasureText(idc, separatorString, printFont);
            } while (sizef.Width <= width);

            return separatorString;
        }
        #endregion

        /// <summary>
        /// Mirrors the layout logic of OnPrintPage without drawing, advancing _pageNumber and
        /// recursing once per page; any change to spacing, thresholds or section order in
        /// OnPrintPage must be repeated here or the total page count will disagree with the printed
        /// pages.
        /// </summary>
        private void PrintDryRunCountPages(Rectangle printedArea)
        {
            string line = "";
            string tableLine = "";
            int lineCount = 0;

            float pagePrintLines = 0;
            float bodyPageLines = 0;

            float tablePageLines = 0;
            float printedTableLines = 0;

            float codewordPageLines = 0;
            float histogramHeight = 0;
            float graphHeight = 0;

            float locationx = printedArea.Left;
            float locationy = printedArea.Top;
            float graphicsratio = 0.6f;

            // Same row budget formula as OnPrintPage, using the _rowSize set just before the dry
            // run.
            pagePrintLines = printedArea.Height / _rowSize;
            //detailed information location:
            int columnmulti2Length = (int)(_column_2_Length * _printFont.Size);

            RectangleF r1 = default(RectangleF);//code word rectangle
            RectangleF r2 = default(RectangleF);//human readable rectangle

            Brush myBrush = Brushes.Black;
            Font myFont = _printFont;
            Font boldMyFont = new Font(_printFont, FontStyle.Bold);

            string humanString = "";
            string valueString = "";

            int itemWidth = 0;
            float codeWordHRWordsWidth = 0;

            float left_x = locationx;
            float top_y = locationy;
            lineCount = 0;

            // Header rows are only counted here, not drawn, using the same repeat rule as the real
            // pass.
            if (_pageNumber == 1 || _isHeaderRepeat)
            {
                StringReader r = new StringReader(_headerString);

                do
                {
                    line = r.ReadLine();

                    if (line != null)
                    {
                        top_y = locationy + lineCount * _rowSize;
                        lineCount++;
                    }
                } while (line != null);

                // Same image height limit as the real pass, since the dry run may scale the scan
                // link image.
                _maxPageHeightWithoutHeader = (int)(printedArea.Height - (lineCount + 1) * _rowSize - 10);
            }
            else
                _maxPageHeightWithoutHeader = (int)(printedArea.Height - _rowSize - 10);

            bodyPageLines = pagePrintLines - lineCount;

            float currntLines = 0; 

            // Each body line takes one row, as in the real pass.
            while (currntLines < bodyPageLines && (line = _stringToPrint.ReadLine()) != null)
            {
                top_y = locationy + (float)(lineCount + currntLines) * _rowSize;

                // Only the three known view types count rows; any other view type consumes the
                // body without rows, as OnPrintPage does.
                if (_viewType == "TextReport")
                {
                    currntLines++;
                }

                else if (_viewType == "MultiReport" || _viewType == "StackedReport" || _viewType == "MultiReport2D")
                {
                    currntLines++;
                }

                // Stops when the row position reaches the page height; the row budget is normally
                // reached first.
                if (top_y - locationy >= printedArea.Height)
                    break;
            }


            // Leftover body text starts a new counted page, resuming from the same reader.
            if (line != null)
            {
                _pageNumber++;
                // Recursion depth equals the page count, and each call resumes from the reader
                // positions and progress flags left by the previous call, just as OnPrintPage
                // resumes on the next page event.
                PrintDryRunCountPages(printedArea);
                return;
            }


            if (_traditionalTableString != "Table Not Printing" && _traditionalTableString != null)
            {
                tablePageLines = pagePrintLines - lineCount - currntLines;

                if (tablePageLines < GetHeaderLinesOfTraditionalTable(_traditionalTableString))
                {
                    _pageNumber++;
                    PrintDryRunCountPages(printedArea);
                    return;
                }

                // Same row loop as the real table pass, without drawing; HasMorePages is not
                // tracked here.
                while (printedTableLines < tablePageLines && (tableLine = _tableToPrint.ReadLine()) != null)
                {
                    top_y = locationy + (float)(lineCount + currntLines + printedTableLines) * _rowSize;

                    printedTableLines++;
                    _printedTraditionalLines++;

                    if (top_y - locationy >= printedArea.Height)
                        break;
                }
            }

            if (line == null && tableLine != null && !tableLine.Equals(string.Empty))
            {
                _pageNumber++;
                PrintDryRunCountPages(printedArea);
                return;
            }

            // Same completion test as the real pass, so the codeword table is counted on the same
            // page.
            if (_traditionalTableString == "Table Not Printing" || _printedTraditionalLines == GetAllLinesOfTraditionalTable(_traditionalTableString))
            {
                if (!_codeWordShouldPrint)
                {
                    _codeTablePrinted = true;
                }
                else if (!_codeTablePrinted && _allCodeWords.Count > 0)
                {
                    codewordPageLines = pagePrintLines - lineCount - currntLines - printedTableLines;

                    if (codewordPageLines < 5)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }

                    // Same offsets as the real pass: one row for the title and 1.5 rows of gap.
                    top_y = Math.Max(top_y, locationy);
                    top_y += _rowSize;
                    top_y += 1.5f * _rowSize; // Add space between the title and the table

                    for (int i = _printedCodeWords; i < _allCodeWords.Count; i++)
                    {
                        if (_allCodeWords[_printedCodeWords].ValInt < 0)
                            humanString = "";
                        else
                            humanString = _allCodeWords[_printedCodeWords].Val;

                        //计算codeword
                        itemWidth = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(
                            _scanResult.HumanReadWords, _allCodeWords[_printedCodeWords].Index, boldMyFont, false);

                        // Same cell width formula as OnPrintPage, so strips wrap at the same
                        // codewords.
                        columnmulti2Length = Math.Max(TextRenderer.MeasureText(humanString, _printFont).Width, itemWidth) + 5;

                        if (left_x + columnmulti2Length > printedArea.Width - 5)
                        {
                            codewordPageLines = pagePrintLines - lineCount - currntLines - printedTableLines;

                            if (codewordPageLines < 3)
                            {
                                left_x = locationx;
                                _pageNumber++;
                                PrintDryRunCountPages(printedArea);
                                return;
                            }
                            top_y += 2.5f * _rowSize;
                            left_x = locationx;
                            printedTableLines += 2.5f;
                        }

                        r1.X = r2.X = left_x;
                        r1.Width = r2.Width = columnmulti2Length;
                        r1.Y = top_y;
                        r2.Y = top_y + _rowSize;
                        r1.Height = r2.Height = _rowSize;

                        //绘制第一行：
                        myFont = _printFont;
                        myBrush = Brushes.Black;
                        // Only the size matters in the dry run, which ignores the per-codeword
                        // font change.
                        SymbologyAndContent.SetFontTypeAndColorFormCodeWord(_allCodeWords[0], ref myFont,
                                                                            ref myBrush);

                        codeWordHRWordsWidth = (r1.Width - TextRenderer.MeasureText(humanString, myFont).Width) / 2f;

                        // Widths of the human readable words are measured as in the real pass but
                        // only update locals.
                        List<HumanReadable> humanReadables = SymbologyAndContent.GetHumanReadableWordsFromCodeWord(_scanResult.HumanReadWords, _allCodeWords[_printedCodeWords].Index);
                        codeWordHRWordsWidth = (r2.Width - itemWidth) / 2f;
                        if (humanReadables.Count > 0)
                        {
                            float hrWordX = r2.X + (int)codeWordHRWordsWidth;
                            for (int j = 0; j < humanReadables.Count; j++)
                            {
                                myFont = _printFont;
                                myBrush = Brushes.Black;
                                SymbologyAndContent.SetFontTypeAndColorFormHRWord(humanReadables[j], ref myFont,
                                                                                  ref myBrush);

                                valueString = humanReadables[j].Val;
                                if ((valueString.CompareTo(" ") == 0) && ((humanReadables[j].Flag & HumanReadFlag.HR_HumanRead) != 0))
                                    valueString = "[SP]";
                                valueString += " ";

                                float hrWordWidth = TextRenderer.MeasureText(valueString, myFont).Width;

                                r2.X = hrWordX;
                                r2.Width = hrWordWidth;
                                hrWordX += hrWordWidth;
                            }
                        }

                        left_x += columnmulti2Length;
                        _printedCodeWords++;
                    }

                    if (_printedCodeWords == _allCodeWords.Count)
                    {
                        top_y += 2.5f * _rowSize;
                        printedTableLines += 5;
                        _codeTablePrinted = true;
                    }

                }
                else if (_allCodeWords.Count == 0)
                {
                    _codeTablePrinted = true;
                }
            }


            if (_codeTablePrinted)
            {
                // Same room check and wrapping rules for decoder words as OnPrintPage.
                if (!_isDecoderResultPrinted && _decoderResults.Count > 0)
                {
                    top_y = Math.Max(top_y, printedArea.Top);
                    if (printedArea.Height - (top_y - printedArea.Top) < 2 * _rowSize)
                    {
                        left_x = locationx;
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }

                    top_y = top_y + _rowSize;
                    printedTableLines++;
                    left_x = locationx;
                    for (int index = _printedDecoderWords; index < _decoderResults.Count; index++)
                    {
                        myBrush = Brushes.Black;
                        myFont = _printFont;

                        SymbologyAndContent.SetFontTypeAndColorFormHRWord(_decoderResults[index], ref myFont, ref myBrush);

                        valueString = _decoderResults[index].Val + " ";
                        columnmulti2Length = TextRenderer.MeasureText(valueString, myFont).Width;

                        if (left_x + columnmulti2Length > printedArea.Width - 5)
                        {
                            if (printedArea.Height - (top_y) < 3 * _rowSize + 5)
                            {
                                left_x = locationx;
                                _pageNumber++;
                                PrintDryRunCountPages(printedArea);
                                return;
                            }
                            top_y += _rowSize;
                            left_x = locationx;
                            printedTableLines++;
                        }

                        left_x += columnmulti2Length;

                        _printedDecoderWords++;
                    }

                    if (_printedDecoderWords == _decoderResults.Count)
                    {
                        top_y = top_y + 1.5f * _rowSize;
                        _isDecoderResultPrinted = true;
                        printedTableLines += 1.5f;
                    }
                }
                else if (_decoderResults.Count == 0)
                {
                    _isDecoderResultPrinted = true;
                }
            }


            if (_isDecoderResultPrinted)
            {
                //如果没打印扫描链接，并且扫描链接图像存在
                if (!_scanlinkPrinted && _imageOfScanlink != null)
                {
                    //计算当前页剩余的行数
                    float linesLeft = pagePrintLines - lineCount - currntLines - printedTableLines;

                    graphHeight = _imageOfScanlink.Height;
                    float graphWidth = _imageOfScanlink.Width;

                    float graphRatio = graphWidth / graphHeight;
                    float maxWidthHeightRatio = (float)(printedArea.Width - 10) / _maxPageHeightWithoutHeader;

                    if (graphRatio > maxWidthHeightRatio)
                    {
                        if (graphWidth > printedArea.Width - 10)
                        {
                            graphWidth = printedArea.Width - 10;
                            graphHeight = graphWidth / graphRatio;

                            // The dry run can already resize the scan link image; OnPrintPage then
                            // finds it within the limits and leaves it as is.
                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, graphWidth, graphHeight);
                        }
                    }
                    else
                    {
                        if (graphHeight > _maxPageHeightWithoutHeader)
                        {
                            graphHeight = _maxPageHeightWithoutHeader;
                            graphWidth = graphHeight * graphRatio;

                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, graphWidth, graphHeight);
                        }
                    }

                    if (linesLeft < graphHeight / _rowSize + 1)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }

                    // Counts the image plus 1.1 rows of spacing, as the real pass does.
                    top_y = Math.Max(top_y, locationy);
                    graphHeight += 1.1f * _rowSize;
                    top_y += graphHeight;
                    _scanlinkPrinted = true;
                }
                else if (_imageOfScanlink == null)
                {
                    _scanlinkPrinted = true;
                }
            }


            if (_scanlinkPrinted)
            {
                if (!_histoPrinted && _imageOfHistogram != null)
                {
                    float linesLeft = pagePrintLines - lineCount - currntLines - printedTableLines - (graphHeight / _rowSize);
                    histogramHeight = _imageOfHistogram.Height;
                    if (linesLeft < histogramHeight / _rowSize + 3)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }
                    top_y = Math.Max(top_y, locationy);
                    // Advances past the histogram and its 3 title rows.
                    top_y = top_y + histogramHeight + 3 * _rowSize;
                    _histoPrinted = true;
                }
                else if (_imageOfHistogram == null)
                {
                    _histoPrinted = true;
                }
            }

            if (_histoPrinted)
            {
                if (_imageOfReflection != null)
                {
                    float linesLeft = pagePrintLines - lineCount - currntLines - printedTableLines -
                                      (graphHeight / _rowSize) -
                                      (histogramHeight / _rowSize + 3);

                    // Same 0.6 ratio and 50-unit narrower width as the real pass.
                    float ImgRefWidth = (printedArea.Width - 50) * graphicsratio;
                    if (linesLeft < ImgRefWidth / _rowSize + 4)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }

                    // When the graph fits, nothing more is counted and the recursion unwinds with
                    // _pageNumber on the last page.
                    if (_imageOfReflection != null)
                    {
                        top_y = Math.Max(top_y, locationy);
                    }

                }
            }
        }

        #region 私有属性定义
        private int _nMarginX;//页边距X
        private int _nMarginY;//页边距Y
        private string _printString;//检测报告的内容(除去表格和其他图像信息)
        private string _headerString;//检测报告头部内容
        private bool _isHeaderRepeat;//检测报告头部是否重复出现标志
        private bool _isFileNameAtFooter;//Tws文件名和日期显示的位置,true: Footer , false: Header
        private string _traditionalTableString;//传统表格内容
        private int _traditionalTableColumns;//传统表格列数信息

        /// <summary>
        /// Counted across pages and reset by InitPrint; the codeword table waits until it equals
        /// the table's total line count.
        /// </summary>
        private int _printedTraditionalLines;//已经打印过的传统表格行数信息
        private string _viewType;//检测报告类型

        /// <summary>
        /// 读取打印内容
        /// </summary>
        private StringReader _stringToPrint;

        /// <summary>
        /// 读取表格打印内容的stream
        /// </summary>
        private StringReader _tableToPrint;

        private System.Drawing.Image _imageOfReflection; //反射曲线图
        private System.Drawing.Image _imageOfHistogram; //直方图图像内容
        private Bitmap _imageOfScanlink; //ScanLink图像对象
        private ResultNode _scanResult; //单扫数据，用于绘制HRs及码字
        private List<DecodedCodeWord> _allCodeWords; //码字矩阵

        /// <summary>
        /// Filled by InitPrint only when CodeWordShouldPrint is true.
        /// </summary>
        private List<HumanReadable> _decoderResults; //解码结果

        /// <summary>
        /// Index of the next codeword cell and of the next decoder word; both carry drawing across
        /// page breaks and are set back to 0 by InitPrint.
        /// </summary>
        private int _printedCodeWords; //已经打印过的码字数
        private int _printedDecoderWords; //已经打印过的解码数

        /// <summary>
        /// Section done flags: each later section runs only once the flag before it is set, in the
        /// order codeword table, decoder words, scan link, histogram; the reflectance graph has no
        /// flag and ends the document.
        /// </summary>
        private bool _codeTablePrinted;
        private bool _isDecoderResultPrinted;
        private bool _codeWordShouldPrint; //码字是否打印决定变量

        private bool _histoPrinted; //直方图是否打印
        private bool _scanlinkPrinted; //扫描链接是否打印

        private ArrayList _reflectionsData; //反射率原始数据记录变量，用于.tws文件生成
        /// <summary>
        /// Height a scan link image may take, recomputed on every page and every dry-run page from
        /// the header rows shown there.
        /// </summary>
        private int _maxPageHeightWithoutHeader;
        /// <summary>
        /// Set from the dry run on the first page and shown in the band as the page total.
        /// </summary>
        private int _totalPages;

        /// <summary>
        /// Bit 0 draws DEMO and bit 1 draws PRE RELEASE, as read in OnPrintPage.
        /// </summary>
        private int _isDemoResult; //0 means neither DEMO nor PreRelease 

        private DateTime _printedDateTime;//打印的时间和日期

        private int _lastTotalPages;

        /// <summary>
        /// Recorded in OnBeginPrint; in preview, drawing is shifted by the printable offset and the
        /// print event report is skipped.
        /// </summary>
        private System.Drawing.Printing.PrintAction _printAction;
        #endregion
    }
}
