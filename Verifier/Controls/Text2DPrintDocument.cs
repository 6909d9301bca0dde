/*
 * Prints a barcode verification report through the .NET PrintDocument pipeline. Content flows
 * across as many pages as needed in this order: a header block, marker-tagged body text, an
 * optional formatted table, a codeword grid, ECC codewords, decoder output, a scanline image, a
 * histogram and a reflectance image. Layout progress lives in fields (string readers used as
 * cursors, per-list counters and completion flags), so each OnPrintPage call resumes where the
 * previous page stopped and takes the sections strictly in that order. On the first page InitPrint
 * loads the lists from ScanResult, PrintDryRunCountPages replays the same layout without drawing
 * to fill TotalPages, and a second InitPrint rewinds everything before real drawing starts.
 * OnEndPrint resets the page counter for the next run and, outside preview, reports the job with
 * the scan's GUID; page requests stop once the counter reaches 20.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Verifier.Device;
using System.Drawing.Printing;
using Verifier.SymbolResult;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;


namespace Verifier.Controls
{
    /// <summary>
    /// The object keeps layout progress between pages, so one instance drives one print run at a
    /// time. Strings, images, ScanResult, CodeWordShouldPrint and the flags must be set before
    /// Print, because InitPrint reads them on the first page. HeaderString in particular must be
    /// non-null: a StringReader is built over it on page 1, and StringReader throws
    /// ArgumentNullException for null.
    /// </summary>
    class Text2DPrintDocument : PrintDocument
    {
        /// <summary>
        /// Line height in page units for the body font. OnPrintPage overwrites it from
        /// _printFont.GetHeight at the start of every page, before the dry run, so every row count
        /// here and in PrintDryRunCountPages divides by the current font's height rather than this
        /// initial value.
        /// </summary>
        float _rowSize = 20;

  
        /// <summary>
        /// Base body font. Every other font in OnPrintPage (underline, 8-point table, 12-point
        /// title, bold) is derived from its family or style on each page, and all column offsets
        /// multiply its Size.
        /// </summary>
        Font _printFont = null;

   
       /// <summary>
       /// Bold variant built once in the constructors; it is used for the histogram and bar-code
       /// picture titles, and the PrintFont setter does not rebuild it.
       /// </summary>
       Font _printBoldFont = null;

        /// <summary>
        /// _nMarginX is read only to reset the table column cursor after each traditional-table
        /// row; all vertical positions come from printedArea, not from these margins.
        /// </summary>
        int _nMarginX = 0;
        int _nMarginY = 0;

        /// <summary>
        /// When true, the header block is drawn and its rows are reserved on every page; when
        /// false, only page 1 carries it and later pages gain those rows for content. OnPrintPage
        /// and the dry run test it the same way, so the page count stays in step with the printed
        /// pages.
        /// </summary>
        bool _isHeaderRepeat = false;

        /// <summary>
        /// Chooses footer placement. True puts the report title, page number, file name and print
        /// time below the content area; false moves that block to the top and pushes the content
        /// area down by the footer height. The default constructor sets true, and the other two
        /// constructors leave it false.
        /// </summary>
        bool _isFileNameAtFooter;

        /// <summary>
        /// During a run this is the page currently being drawn, counted from 1. OnEndPrint resets
        /// it to 1, so reading it after a run does not give the final count.
        /// </summary>
        public int PageNumber
        {
            get
            {
                return _pageNumber;
            }
        }

        //------------------------
        // 打印设置
        //------------------------
        // 打印字体
        public Font PrintFont
        {
            get
            {
                return _printFont;
            }
            set
            {
                _printFont = value;
            }
        }

        /// <summary>
        /// Holds the page counter as it stood when the last run ended; OnEndPrint writes it just
        /// before resetting _pageNumber.
        /// </summary>
        int _lastTotalPages = 0;
        // 页码
        int _pageNumber = 1;
        // 总页数
        int _totalPages;
        /// <summary>
        /// Filled on the first page from the dry-run result, so a value set by a caller is
        /// overwritten once printing starts. The footer appends " / total" only while this is
        /// positive.
        /// </summary>
        public int TotalPages
        {
            get
            {
                return _totalPages;
            }
            set
            {
                _totalPages = value;
            }
        }

        public int MarginX
        {
            get
            {
                return _nMarginX;
            }
            set
            {
                _nMarginX = value;
            }
        }

        public int MarginY
        {
            get
            {
                return _nMarginY;
            }
            set
            {
                _nMarginY = value;
            } 
        }

        public bool IsHeaderRepeat
        {
            get
            {
                return _isHeaderRepeat;
            }
            set
            {
                _isHeaderRepeat = value;
            }
        }

        public bool IsFileNameAtFooter
        {
            get
            {
                return _isFileNameAtFooter;
            }
            set
            {
                _isFileNameAtFooter = value;
            }
        }


        /// <summary>
        /// Body text: one report row per line, with tab-separated cells and SpecialSymbols prefixes
        /// that choose font and color. The first two constructors fall back to "NOTHING TO PRINT".
        /// InitPrint wraps whatever is set here in a fresh StringReader.
        /// </summary>
        string _printString = null;
        public string PrintString
        {
            get
            {
                return _printString;
            }
            set
            {
                _printString = value;
            }
        }

        /// <summary>
        /// Header lines drawn at the top of page 1, or of every page with IsHeaderRepeat. For a
        /// tab-separated line the first cell prints as a label and the last cell as its value, so
        /// any middle cells are not drawn.
        /// </summary>
        string _headerString = null;
        public string HeaderString
        {
            get
            {
                return _headerString;
            }
            set
            {
                _headerString = value;
            }
        }

        /// <summary>
        /// Optional second table; when it is null the whole table section is skipped. Each line is
        /// split on tabs, and each cell carries its own format directives, which
        /// DrawOneLineStringItem decodes with 300 units as the default cell width.
        /// </summary>
        string _traditionalTableString = null;
        public string TraditionalTableString
        {
            get
            {
                return _traditionalTableString;
            }
            set
            {
                _traditionalTableString = value;
            }
        }

        /// <summary>
        /// Gates the three codeword-related sections. When false, InitPrint leaves the ECC and
        /// decoder lists empty, and the page code marks the codeword and ECC sections done at once,
        /// so layout jumps straight to the images.
        /// </summary>
        bool _codeWordShouldPrint;
        public bool CodeWordShouldPrint
        {
            get
            {
                return _codeWordShouldPrint;
            }
            set
            {
                _codeWordShouldPrint = value;
            }
        }

        int _traditionalTableColumns = 0;
        public int TraditionalTableColumns
        {
            get
            {
                return _traditionalTableColumns;
            }
            set
            {
                _traditionalTableColumns = value;
            }
        }

        /// <summary>
        /// Cursors over PrintString and TraditionalTableString. InitPrint creates them, and nothing
        /// rewinds them, so each page reads on from where the previous page stopped. Because the
        /// dry run consumes them, it must be followed by another InitPrint.
        /// </summary>
        System.IO.StringReader _stringToPrint = null;
        System.IO.StringReader _tableToPrint = null;
 
        // 反光度曲线图
        Image _imageOfReflection = null;
       /// <summary>
       /// Besides storing the image, the setter derives its printed size in hundredths of an inch,
       /// which CreateReflectanceGraph and the reflectance fit test use. Assigning null still
       /// stores null, but the size calculation then throws inside the try and is swallowed, so the
       /// previous printed size remains.
       /// </summary>
       public  Image ImageOfReflection
        {
            get
            {
                return _imageOfReflection;
            }
            set
            {
                _imageOfReflection = value;

                // 横坐标的实际尺寸，单位为百分之一英寸
                try
                {
                    // Example: a 600-pixel-wide image at 300 dpi gives 600 * 100 / 300 = 200, that
                    // is two inches.
                    _printedImageWidth = (value.Width * 100) / value.HorizontalResolution;

                    // 根据实际图片纵横比计算纵坐标尺寸
                    float imgaspect = (float)value.Height / (float)value.Width;

                    // 宽度控制在50和500之间
                    if (_printedImageWidth > 500)
                        _printedImageWidth = 500;
                    else if (_printedImageWidth < 50)
                        _printedImageWidth = 50;

                    // Only the width is clamped; the height follows the pixel aspect ratio. A 3000
                    // x 600 image at 300 dpi gives width 1000, clamped to 500, aspect 0.2 and
                    // height 100. A 40 x 400 image at 100 dpi gives width 40, raised to 50, aspect
                    // 10 and height 500.
                    _printedImageHeight = imgaspect * _printedImageWidth;
                }
                catch
                {
                }                
            }
        }
        /// <summary>
        /// Printed reflectance size in hundredths of an inch. The default constructor starts both
        /// at 100, and they change only when ImageOfReflection is assigned a readable image.
        /// </summary>
        float _printedImageWidth;
        float _printedImageHeight;

        /// <summary>
        /// Histogram bitmap. It is drawn stretched to the content width minus 50, with its own
        /// pixel height used as the printed height, and Dispose releases it.
        /// </summary>
        Image _imageOfHistogram = null;
        public Image ImageOfHistogram
        {
            get
            {
                return _imageOfHistogram;
            }
            set
            {
                _imageOfHistogram = value;
            }
        }


        /// <summary>
        /// Scanline bitmap. During layout it may be replaced by a resized copy that fits the page,
        /// so after a run this property can return a smaller image than the one assigned.
        /// </summary>
        Bitmap _imageOfScanlink = null;
        public Bitmap ImageOfScanlink
        {
            get
            {
                return _imageOfScanlink;
            }
            set
            {
                _imageOfScanlink = value;
            }
        }

        /// <summary>
        /// Source of several parts of the report: the codeword, ECC and decoder lists built in
        /// InitPrint, the symbol center point marked on the reflectance image, the DPM flag for the
        /// histogram title, and the GUID reported in OnEndPrint.
        /// </summary>
        Verifier.SymbolResult.ResultNode _scanResult = null;

        public Verifier.SymbolResult.ResultNode ScanResult
        {
            get
            {
                return _scanResult;
            }
            set
            {
                _scanResult = value;
            }
        }

        /// <summary>
        /// Working copies that InitPrint fills from ScanResult. OnPrintPage and the dry run only
        /// read them, advancing the counters below.
        /// </summary>
        List<Verifier.SymbolResult.DecodedCodeWord> _allCodeWords;
        List<string> _eccWordList;
        List<Verifier.SymbolResult.HumanReadable> _decoderResults;


        /// <summary>
        /// Indices of the next codeword, ECC word and decoder word to place. They survive across
        /// pages, so a list interrupted by a page break continues with the same item on the next
        /// page.
        /// </summary>
        int _printedCodeWords = 0;
        int _printedEccWords = 0;
        int _printedDecoderWords = 0;

        /// <summary>
        /// Completion flags that chain the sections: codewords, then ECC, then decoder output, then
        /// scanline and histogram. A section is attempted only after the previous flag is true, and
        /// an empty or disabled section sets its flag without drawing anything.
        /// </summary>
        bool _codeTablePrinted = false;
        bool _isECCCodeWordPrinted = false;
        bool _isDecoderResultPrinted = false;

        bool _histoPrinted = false;
        bool _scanlinkPrinted = false;

        /// <summary>
        /// Table lines placed so far. The page code compares it with the table's total line count
        /// to decide whether the codeword section may start.
        /// </summary>
        int _printedTraditionalLines = 0;

        /// <summary>
        /// Page height left after the header, minus one spare row and 10 units. The scanline image
        /// is shrunk against this height so it fits on a page below the header.
        /// </summary>
        int _maxPageHeightWithoutHeader = 0;
        /// <summary>
        /// Bit flags: bit value 1 draws the DEMO watermark and 2 draws PRE RELEASE; both may be
        /// set.
        /// </summary>
        int _isDemoResult = 0;

        bool _pageCountMode;

        // 视图类型
        string _viewType;
        public string ViewType
        {
            get
            {
                return _viewType;
            }
            set
            {
                _viewType = value;
            }
        }
        public int IsDemoResult
        {
            get {
                return _isDemoResult;
            }
            set {
                _isDemoResult = value;
            }
        }


        // 表格中所要显示的各列的长度
        int _column_1_Length = 22;
        /// <summary>
        /// Column widths in units of the font size: each value is multiplied by _printFont.Size to
        /// get an x offset. With a 10-point font the columns span 220, 50, 100, 170 and 30 units,
        /// so right edges fall at left + 270, 370, 540 and 570. _column_Multi_2_Length spaces the
        /// middle cells of TableSymbol rows 30 apart.
        /// </summary>
        int _column_2_Length = 5;
        int _column_Multi_2_Length = 3;
        int _column_3_Length = 10;
        int _column_4_Length = 17;
        int _column_5_Length = 3;

        // 打印时间
        DateTime _printedDateTime;


        /// <summary>
        /// Marks a body row as a TableSymbol row, which switches it to the evenly spaced multi-cell
        /// layout. The header loop clears it for each header line.
        /// </summary>
        bool isTable = false;

        #region 构造函数

        /// <summary>
        /// Defaults: Arial 10 and its bold form, placeholder body text, footer at the bottom, a 100
        /// x 100 reflectance size and empty working lists. HeaderString stays null here and must be
        /// assigned before printing.
        /// </summary>
        public Text2DPrintDocument()
            : base()
        {
            _printFont = new Font("Arial", 10);
            _printBoldFont = new Font(_printFont, FontStyle.Bold);
            _printString = "NOTHING TO PRINT";
            _viewType = "TextReport";

            _isHeaderRepeat = false;
            _isFileNameAtFooter = true;

            _printedImageWidth = 100;
            _printedImageHeight = 100;
            _allCodeWords = new List<DecodedCodeWord>();
            _eccWordList = new List<string>();
            _decoderResults = new List<HumanReadable>();
            
        }

        /// <summary>
        /// Builds a ready-to-print document in one call. The reflectance image goes through the
        /// property so its printed size is computed. The working lists are not created here,
        /// because InitPrint creates any that are null.
        /// </summary>
        public Text2DPrintDocument(string header, string printed, string table, int tablecolumn, Image histo, Image reflectance, string views)
            : base()
        {
            _printFont = new Font("Arial", 10);
            _printBoldFont = new Font(_printFont, FontStyle.Bold);
            _headerString = header;

            // Null or empty body text is replaced by the placeholder, so the body reader always
            // has at least one line to read.
            if (printed != null && printed != string.Empty)
                _printString = printed;
            else
                _printString = "NOTHING TO PRINT";
            _traditionalTableString = table;
            _traditionalTableColumns = tablecolumn;
            _imageOfHistogram = histo;
            ImageOfReflection = reflectance;
            _viewType = views;

            _isHeaderRepeat = false;
        }

 

        /// <summary>
        /// Copies the header, body, table, column count, view type and header-repeat setting, and
        /// clones both images so the copy owns bitmaps it can dispose on its own. ScanResult, the
        /// scanline image, CodeWordShouldPrint, the demo flags and the footer position are not
        /// carried over and keep their field defaults.
        /// </summary>
        public Text2DPrintDocument(Text2DPrintDocument temp)
        {
            _printFont = new Font("Arial", 10);
            _printBoldFont = new Font(_printFont, FontStyle.Bold);
            _headerString = temp.HeaderString;
            _printString = temp.PrintString;
            _traditionalTableString = temp.TraditionalTableString;
            _traditionalTableColumns = temp.TraditionalTableColumns;
            _imageOfHistogram = temp.ImageOfHistogram != null ? (Image)temp.ImageOfHistogram.Clone() : null;
            ImageOfReflection = temp.ImageOfReflection != null ? (Image)temp.ImageOfReflection.Clone() : null;
            _viewType = temp.ViewType;

            _isHeaderRepeat = temp.IsHeaderRepeat;
        }
        #endregion

        /// <summary>
        /// Print action captured at BeginPrint. Preview output needs an extra origin offset in
        /// OnPrintPage, and OnEndPrint reports only non-preview jobs.
        /// </summary>
        PrintAction _printAction;
        // 打印出效果
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // With OriginAtMargins set, the Graphics origin sits at the margin corner. OnPrintPage
            // translates back by MarginBounds, so its coordinates are measured from the page
            // corner.
            base.OnBeginPrint(e);
            _printAction = e.PrintAction;
            // 坐标原点放在可打印范围内
            OriginAtMargins = true;
        }

        /// <summary>
        /// Closes a run. Resetting _pageNumber to 1 makes the next print or preview run InitPrint
        /// and the dry run again on its first page; without it a second run would start in the
        /// middle of the document.
        /// </summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);       
            _lastTotalPages = _pageNumber;
            _pageNumber = 1;

            // Only a real printer job is reported, with the printer name, the document name and a
            // GUID formatted from ScanResult; previews are not reported.
            if (_printAction != PrintAction.PrintToPreview)
            {
               string guid = Functions.FormatGUID(_scanResult);
               VrfDataServerDllClient.startWritePrintEventThread(PrinterSettings.PrinterName, DocumentName, guid);
            }

        }

        // 打印关闭的时候，清除占据的资源
        protected override void Dispose(bool disposing)
        {
            // Cleanup native resources
            if (disposing)
            {
                // 清除图片
                if (_imageOfHistogram != null)
                    _imageOfHistogram.Dispose();

                // 清除条码码字列表
                if (_allCodeWords != null)
                {
                    // The lists are cleared and released here; InitPrint recreates any list that
                    // is null.
                    _allCodeWords.Clear();
                    _allCodeWords = null;
                }

                if (_stringToPrint != null)
                    _stringToPrint.Dispose();

                if (_tableToPrint != null)
                    _tableToPrint.Dispose();

                if (_decoderResults != null)
                {
                    _decoderResults.Clear();
                    _decoderResults = null;
                }

                if (_eccWordList != null)
                {
                    _eccWordList.Clear();
                    _eccWordList = null;
                }
            }

            base.Dispose(disposing);
        }

        #region 打印业务主体

        /// <summary>
        /// Draws one page and decides whether another follows. Per page the order is footer,
        /// watermark, header, body text, then the first unfinished section in the chain. A section
        /// that does not fit sets HasMorePages, increments _pageNumber and leaves its counters, so
        /// the next call resumes it. All y positions are in page units from the page corner, and
        /// row budgets are counted in _rowSize rows.
        /// </summary>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // 获取可打印区域
            RectangleF srcRect = e.PageSettings.PrintableArea;
            // Mono reports no printable area; the whole paper is then printable.
            if (srcRect.IsEmpty) srcRect = new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);

            // In landscape, X/Y and width/height of the printable area are swapped so Area lines
            // up with the rotated drawing surface.
            RectangleF Area = new RectangleF(e.PageSettings.Landscape ? srcRect.Y : srcRect.X,
                e.PageSettings.Landscape ? srcRect.X : srcRect.Y,
                e.PageSettings.Landscape ? srcRect.Height : srcRect.Width,
                e.PageSettings.Landscape ? srcRect.Width : srcRect.Height);

            // 绘图
            Graphics graphics = e.Graphics;

            // 在打印预览中，打印区域不是从纸张边缘算起的，需要考虑边缘的偏移
            float offsetX = _printAction == PrintAction.PrintToPreview ? Area.X : 0;
            // Example: in preview, with a printable-area offset of 25 and a 100-unit margin,
            // offsetX = 25 - 100 = -75, so drawing at x = 100 lands on the left margin. When
            // printing, the offset is just -100, which cancels OriginAtMargins.
            offsetX -= e.MarginBounds.X;
            float offsetY = _printAction == PrintAction.PrintToPreview ? Area.Y : 0;
            offsetY -= e.MarginBounds.Y;
            graphics.TranslateTransform(offsetX, offsetY);

            // 可打印区域
            RectangleF printableArea = (RectangleF)e.MarginBounds;
            // Content must lie inside both the margins and the printable region; Intersect keeps
            // only their overlap.
            printableArea.Intersect(Area);
            
            // 矩形区域模型，需要指定坐标及长宽
            Rectangle printedArea = new Rectangle(
                (int)printableArea.X,
                (int)printableArea.Y,
                (int)printableArea.Width,
                (int)printableArea.Height - 10);

            // 打印内容
            string strPrinted = "";
            // 打印内容
            string strTable = "";
            // 使用的行数
            float nUsingRows = 0;
            // 页头行数
            int nHeaderRows = 0;
            // 文字行数
            float nTextRows = 0;
            // 表格可用行数
            float nTableCanUse = 0;
            // 表格行数
            float nTableRows = 0;
            // 码字可用行数
            float nCWRows = 0;
            // 直方图高度
            int nLines4Histo = 0;
            // 滚动图行数
            float nImageRows = 0;
            // 扫描线图高度
            float scanlinkHeight = 0;
            // 横坐标范围（固定）
            float leftMargin = printedArea.Left;
            // 纵坐标范围该静态变量赋值
            float currentY = printedArea.Top;

            // One default StringFormat is shared by every DrawString call on the page. Fonts are
            // rebuilt from _printFont on each page, so a changed PrintFont takes effect at the
            // next page layout.
            StringFormat drawFormat = new StringFormat();

            Font fntUnderLine = new Font(_printFont, FontStyle.Underline);
            Font fntTable = new Font(_printFont.FontFamily, 8);
            Font fntTableBlack = new Font(fntTable, FontStyle.Bold);
            Font fntTableBlackUL = new Font(fntTable, FontStyle.Bold | FontStyle.Underline);
            Font fntTableUL = new Font(fntTable, FontStyle.Underline);
            Font fntTitle = new Font(_printFont.FontFamily, (float)12, FontStyle.Bold);
            Font fntTitleUL = new Font(fntTitle, FontStyle.Bold | FontStyle.Underline);
            Font fntBlid = new Font(_printFont.FontFamily, (float)10, FontStyle.Bold);

            Font usingFontThis = _printFont;
            Font usingFontThisUL = fntUnderLine;

            // Row height follows the actual font on this device, and every row budget below
            // divides by it. Example: with a height of 16, a 944-unit content area holds 59 rows.
            _rowSize = _printFont.GetHeight(e.Graphics);

            RectangleF tempRec = new RectangleF();
            RectangleF tempRec1 = new RectangleF();
            Brush brushWrite = Brushes.Black;
            Font fontBlackPrint = _printFont;
            Font fontBoldPrint = new Font(_printFont, FontStyle.Bold);

            Pen pen = new Pen(Color.Black);

            string strCodewordTable = "";
            string strCodeWord = "";
           
           
            int divLen = 0;
            float ubw = 0;
            float udw = 0;
            float wordWidth = 0;
            float offsetInCell = 0;
            float codeblackleft = leftMargin;
            float cellLeft = leftMargin;
            // Initial cell width; the codeword loop recomputes it for each cell from the measured
            // texts.
            int cellWidth = (int)(_column_2_Length * _printFont.Size);

            //打印报告结尾处款式设置Verification report
            string strtemp = "Barcode Verification Report";
            // Footer height is two lines of 8-point text plus 20 units of spacing; a measured line
            // height of 13 gives 46. It is measured on a fixed English string, so the page split
            // does not depend on the localized title.
            Size size = TextRenderer.MeasureText(e.Graphics, strtemp, fntTable);
            divLen = size.Height;

            // 页尾信息打印的区域
            int footerHeight = divLen*2+20;

            // Either way the content rectangle loses footerHeight + 10 units; only its top edge
            // differs. Example: a 1000-unit printable height and a 46-unit footer leave 944 units
            // for content.
            if (_isFileNameAtFooter)
            {
                // Footer below: content starts at the printable top, and the footer is drawn under
                // printedArea.Bottom.
                printedArea = new Rectangle(
                (int)printableArea.X,
                (int)printableArea.Top,
                (int)printableArea.Width,
                (int)printableArea.Height - footerHeight - 10);
            }
            else
            {
                // Footer above: content starts footerHeight lower, which leaves the top strip for
                // the footer.
                printedArea = new Rectangle(
                (int)printableArea.X,
                (int)printableArea.Top + footerHeight,
                (int)printableArea.Width,
                (int)printableArea.Height - footerHeight - 10);
            } 


            // 第一页
            if (_pageNumber == 1)
            {
                // First page only: load the lists and rewind the readers, walk the whole layout
                // without drawing to count pages, store the count, then rewind again. The second
                // InitPrint is required because the dry run consumed the readers, advanced every
                // counter and set every flag; it also resets _pageNumber to 1.
                InitPrint();
                PrintDryRunCountPages(printedArea);
                _totalPages = _pageNumber;
                InitPrint();
            }

            // 打印页尾        
           
            strtemp = "Barcode Verification Report"; 
            // The localized title is extended with the footer suffix. Its measured width in the
            // bold table font gives urllenth, where the blue underlined URL starts, so the two
            // read as one line.
            Ixberel.IO.Localization.Localizator.Translate("Global.VerificationReport", ref strtemp);
            strtemp = strtemp + Functions.BRARIVOFooter;
            size = TextRenderer.MeasureText(e.Graphics, strtemp, fntTableBlack);
            int urllenth = size.Width;

            if (_isFileNameAtFooter)
            {
                codeblackleft = printedArea.Left;
                size = TextRenderer.MeasureText(e.Graphics, strtemp, fntTableBlack);
                divLen = size.Height;
                // The first footer line sits 17 units below the content area, inside the
                // footerHeight strip; the second line is one text height lower.
                udw = printedArea.Bottom + 17;
                e.Graphics.DrawString(strtemp, fntTableBlack, Brushes.Black, codeblackleft, udw, drawFormat);
                e.Graphics.DrawString(Functions.BRARIVOFooterUrl, fntTableBlackUL, Brushes.Blue, codeblackleft + urllenth, udw, drawFormat);

                strPrinted = "Page";
                Ixberel.IO.Localization.Localizator.Translate("Global.Page", ref strPrinted);
                strPrinted = strPrinted + "  " + _pageNumber.ToString();
                // Example: page 2 of 5 reads "Page  2 / 5"; with no total known, the " / n" part
                // is left off.
                if (_totalPages > 0)
                {
                    strPrinted = strPrinted + " / " + _totalPages.ToString();
                }
                codeblackleft = leftMargin;
                // Right-aligns by starting at left + (content width - measured text width).
                // Example: a width of 700 and a text 90 wide start at left + 610.
                codeblackleft = codeblackleft + (printedArea.Width - TextRenderer.MeasureText(e.Graphics, strPrinted, fntTable).Width);
                e.Graphics.DrawString(strPrinted, fntTableBlack, Brushes.Black, codeblackleft, udw, drawFormat);
                codeblackleft = printedArea.Left;
                udw = udw + divLen;
                // The file-name line is DocumentName with a .tws extension, left-aligned; the
                // print time goes right-aligned on the same line.
                e.Graphics.DrawString(DocumentName + ".tws", fntTable, Brushes.Black, codeblackleft, udw, drawFormat);

                // 打印时间
                strPrinted = "Printed on";
                Ixberel.IO.Localization.Localizator.Translate("Global.PrintedOn", ref strPrinted);
                strPrinted = strPrinted + " " + DateTimeFormatHelper.FormatDateAndTime(_printedDateTime);

                codeblackleft = leftMargin;
                codeblackleft = codeblackleft + (printedArea.Width - TextRenderer.MeasureText(e.Graphics, strPrinted, fntTable).Width);
                e.Graphics.DrawString(strPrinted, fntTable, Brushes.Black, codeblackleft, udw, drawFormat);
            }
            else
            {
                // With the footer above the content, printedArea.Top - footerHeight is the top of
                // the printable area.
                udw = printedArea.Top - footerHeight;
                codeblackleft = printedArea.Left;
                e.Graphics.DrawString(strtemp, fntTableBlack, Brushes.Black, codeblackleft, udw, drawFormat);
                e.Graphics.DrawString(Functions.BRARIVOFooterUrl, fntTableBlackUL, Brushes.Blue, codeblackleft + urllenth, udw, drawFormat);

                strPrinted = "Page";
                Ixberel.IO.Localization.Localizator.Translate("Global.Page", ref strPrinted);
                strPrinted = strPrinted + "  " + _pageNumber.ToString();
                if (_totalPages > 0)
                {
                    strPrinted = strPrinted + " / " + _totalPages.ToString();
                }
                codeblackleft = leftMargin;
                codeblackleft = codeblackleft + (printedArea.Width - TextRenderer.MeasureText(e.Graphics, strPrinted, fntTable).Width);
                e.Graphics.DrawString(strPrinted, fntTableBlack, Brushes.Black, codeblackleft, udw, drawFormat);
                codeblackleft = printedArea.Left;

                size = TextRenderer.MeasureText(e.Graphics, strPrinted, fntTable);
                divLen = size.Height;
                udw = udw + divLen;
                e.Graphics.DrawString(DocumentName + ".tws", fntTable, Brushes.Black, codeblackleft, udw, drawFormat);

                // 打印时间
                strPrinted = "Printed on";
                Ixberel.IO.Localization.Localizator.Translate("Global.PrintedOn", ref strPrinted);
                strPrinted = strPrinted + " " + DateTimeFormatHelper.FormatDateAndTime(_printedDateTime);

                codeblackleft = leftMargin;
                codeblackleft = codeblackleft + (printedArea.Width - TextRenderer.MeasureText(e.Graphics, strPrinted, fntTable).Width);
                e.Graphics.DrawString(strPrinted, fntTable, Brushes.Black, codeblackleft, udw, drawFormat);
            }

            // 可使用的行数
            nUsingRows = printedArea.Height / _rowSize;

            // 打印开始位置的纵坐标
            currentY = printedArea.Top;

            // 演示或预发布结果打印水印
            Font demoFont = new Font("Arial", 40, FontStyle.Italic);
            // Half-transparent yellow (alpha 128), so the watermark does not hide the text beneath
            // it.
            Brush demoBrush = new SolidBrush(Color.FromArgb(128, Color.Yellow));
            int dy = 50;
            // Bit 1 puts DEMO at mid-width near the top and again at the bottom of the content
            // height. dy then moves down 50, so PRE RELEASE, if also set, sits below the upper
            // DEMO.
            if ((_isDemoResult & 1) != 0)
            {
                e.Graphics.DrawString("D E M O", demoFont, demoBrush, (int)(printedArea.Width * 0.5), dy, drawFormat);
                e.Graphics.DrawString("D E M O", demoFont, demoBrush, (int)(printedArea.Width * 0.5), printedArea.Height, drawFormat);
                dy += 50;
            }

            if ((_isDemoResult & 2) != 0)
            {
                e.Graphics.DrawString("PRE RELEASE", demoFont, demoBrush, (int)(printedArea.Width * 0.25), dy, drawFormat);
            }

            // 打印开始位置的横坐标
            codeblackleft = printedArea.Left; ;
            // udw is the running y position. Later sections start from the larger of udw and
            // currentY.
            udw = currentY;

            // 打印页面的头部
            nHeaderRows = 0;


            //相当于统计header的行数
            if (_pageNumber == 1 || _isHeaderRepeat == true)
            {
                // Header rows are counted as they are drawn. The count reduces the rows left for
                // the body and sets the space left for the scanline image. The do-while ends when
                // ReadLine returns null, which also leaves strPrinted null.
                System.IO.StringReader temp = new System.IO.StringReader(_headerString);
                do
                {
                    strPrinted = temp.ReadLine();
                    isTable = false;

                    if (strPrinted != null)
                    {
                        udw = currentY + nHeaderRows * _rowSize;
                        codeblackleft = printedArea.Left;

                        // A line with tabs is a label/value pair: the label goes at the left edge
                        // and the value (the last cell) at the first column boundary.
                        string[] oneLineData = strPrinted.Split('\t');

                        // Table数据
                        if (oneLineData.Length > 1)
                        {
                            e.Graphics.DrawString(oneLineData[0], _printFont, Brushes.Black, codeblackleft, udw, drawFormat);
                            codeblackleft += (int)(_column_1_Length * _printFont.Size);

                            // Only the last cell is printed as the value. A RedSymbol prefix makes
                            // it red; anything else is blue.
                            strPrinted = oneLineData[oneLineData.Length - 1];
                            strPrinted = strPrinted.Trim();
                            if (strPrinted.StartsWith(SpecialSymbols.RedSymbol))
                            {
                                strPrinted = strPrinted.Substring(SpecialSymbols.RedSymbol.Length);
                                e.Graphics.DrawString(strPrinted, _printFont, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else // 不是红色，认为是蓝色。把一切异常的信息放入这里
                            {
                                e.Graphics.DrawString(strPrinted, _printFont, Brushes.Blue, codeblackleft, udw, drawFormat);
                            }
                        }
                        else if (strPrinted.StartsWith(SpecialSymbols.BlueSymbol))
                        {
                            e.Graphics.DrawString(strPrinted.Substring(SpecialSymbols.BlueSymbol.Length), _printFont, Brushes.Blue, codeblackleft, udw, drawFormat);
                        }
                        else if (strPrinted.StartsWith(SpecialSymbols.RedSymbol))
                        {
                            e.Graphics.DrawString(strPrinted.Substring(SpecialSymbols.RedSymbol.Length), _printFont, Brushes.Red, codeblackleft, udw, drawFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(strPrinted, _printFont, Brushes.Black, codeblackleft, udw, drawFormat);
                        }

                        nHeaderRows++;
                    }
                } while (strPrinted != null);


                // Example: a content height of 944, 6 header rows and a 16-unit row give 944 - 7 *
                // 16 - 10 = 822 units for the scanline image.
                _maxPageHeightWithoutHeader = (int)(printedArea.Height - (nHeaderRows + 1) * _rowSize - 10);
            }
            else
            {
                // Without a header, one row plus 10 units is still reserved, for example 944 - 16
                // - 10 = 918.
                _maxPageHeightWithoutHeader = (int)(printedArea.Height - _rowSize - 10);
            }

            
            // 计算打印文本内容的应该打印的数量
            nTextRows = nUsingRows - nHeaderRows;

            // lines counts the body rows placed on this page. The loop tests the row budget before
            // calling ReadLine, so a full page stops without consuming, and losing, the next line.
            // The budget nTextRows is the page's rows minus the header rows, for example 59 - 6 =
            // 53.
            int lines = 0;
            int itemlen = 0;


            // 打印内容
            while (lines < nTextRows && (strPrinted = _stringToPrint.ReadLine()) != null)
            {
                // Rows are placed on a fixed grid: row index (header rows + body lines) times
                // _rowSize below the content top.
                udw = currentY + (nHeaderRows + lines) * _rowSize;
                codeblackleft = printedArea.Left;
                // Spacing of the middle cells in TableSymbol rows, for example 3 * 10 = 30 units
                // for a 10-point font.
                itemlen = (int)(_column_Multi_2_Length * _printFont.Size);

                // Cells are split on tabs. The prefix on the first cell picks the row's font pair
                // (plain and underlined); the underlined form is used for red and brown values.
                string[] oneLineData = strPrinted.Split('\t');

                //内容设置
                //行header字体
                if (oneLineData[0].StartsWith(SpecialSymbols.LargeSymbol))
                {
                    // LargeSymbol selects the 12-point bold title font. SmallSymbol gives the
                    // 8-point table font, BoldSymbol 10-point bold, and TableSymbol the base font
                    // plus the multi-cell layout. The prefix is cut off the first cell before
                    // drawing.
                    usingFontThis = fntTitle;
                    usingFontThisUL = fntTitleUL;




                    oneLineData[0] = oneLineData[0].Substring(SpecialSymbols.LargeSymbol.Length);
                }
                else if (oneLineData[0].StartsWith(SpecialSymbols.SmallSymbol))
                {
                    usingFontThis = fntTable;
                    usingFontThisUL = fntTableUL;
                    oneLineData[0] = oneLineData[0].Substring(SpecialSymbols.SmallSymbol.Length);
                }
                else if (oneLineData[0].StartsWith(SpecialSymbols.BoldSymbol))
                {
                    usingFontThis = fntBlid;
                    usingFontThisUL = fntUnderLine;
                    oneLineData[0] = oneLineData[0].Substring(SpecialSymbols.BoldSymbol.Length);
                }
                else if (oneLineData[0].StartsWith(SpecialSymbols.TableSymbol))
                {
                    usingFontThis = _printFont;
                    usingFontThisUL = fntUnderLine;
                    isTable = true;
                    oneLineData[0] = oneLineData[0].Substring(SpecialSymbols.TableSymbol.Length);
                }
                else
                {
                    usingFontThis = _printFont;
                    usingFontThisUL = fntUnderLine;
                }


                //一行表格
                if (oneLineData.Length > 1)
                {


                    // 根据每行数据进行输出
                    e.Graphics.DrawString(oneLineData[0], usingFontThis, Brushes.Black, codeblackleft, udw, drawFormat);
                    // Values start at the first column boundary, for example left + 220 with a
                    // 10-point font.
                    codeblackleft = codeblackleft + (int)(_column_1_Length * _printFont.Size);


                    //中间行数据
                    if (isTable)
                    {
                        // TableSymbol layout: middle cells go left to right every itemlen units,
                        // and the last cell follows the last of them. Red and brown prefixes are
                        // stripped and drawn underlined; other cells are blue. Example with left
                        // 100 and a 10-point font: label at 100, cells at 320, 350, 380 and so on.
                        for (int i = 1; i < oneLineData.Length - 1; i++)
                        {
                            if (oneLineData[i].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strout = oneLineData[i].Substring(SpecialSymbols.RedSymbol.Length);
                                e.Graphics.DrawString(strout, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[i].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strout = oneLineData[i].Substring(SpecialSymbols.BrownSymbol.Length);
                                e.Graphics.DrawString(strout, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);
                            }
                            else
                            {
                                e.Graphics.DrawString(oneLineData[i], usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                            }

                            codeblackleft = codeblackleft + itemlen;
                        }


                        //表格行最后一个
                        if (oneLineData[oneLineData.Length - 1].StartsWith(SpecialSymbols.RedSymbol))
                        {
                            string strout = oneLineData[oneLineData.Length - 1].Substring(SpecialSymbols.RedSymbol.Length);
                            e.Graphics.DrawString(strout, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                        }
                        else if (oneLineData[oneLineData.Length - 1].StartsWith(SpecialSymbols.BrownSymbol))
                        {
                            string strout = oneLineData[oneLineData.Length - 1].Substring(SpecialSymbols.BrownSymbol.Length);
                            e.Graphics.DrawString(strout, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(oneLineData[oneLineData.Length - 1], usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                        }

                        // 数据开始位置右移
                        codeblackleft = printedArea.Left;
                    }
                    else
                    {

                        //一个表格行
                        if (oneLineData.Length == 2)
                        {
                            // Two cells: the value is trimmed and drawn left-aligned at the first
                            // column boundary. A value ending in a space is not drawn at all, so
                            // cells padded with a trailing space stay blank.
                            if (oneLineData[1].EndsWith(" "))
                            {
                                //剩余不打印	
                            }
                            else if (oneLineData[1].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strCell1 = oneLineData[1].Substring(SpecialSymbols.RedSymbol.Length);
                                strCell1 = strCell1.Trim();

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[1].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strCell1 = oneLineData[1].Substring(SpecialSymbols.BrownSymbol.Length);
                                strCell1 = strCell1.Trim();

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);
                            }
                            else
                            {
                                string strCell2 = oneLineData[1];
                                strCell2 = strCell2.Trim();
                                e.Graphics.DrawString(strCell2, usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                            }
                        }
                        else if (oneLineData.Length == 3)
                        {
                            // Three cells: the middle cell is ignored, and the third is
                            // right-aligned to the end of the third column.
                            if (oneLineData[2].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strCell1 = oneLineData[2].Substring(SpecialSymbols.RedSymbol.Length);
                                strCell1 = strCell1.Trim();
                                // Right alignment sets x = column edge - measured width. Example
                                // with left 100 and a 10-point font: the edge is 100 + 220 + 50 +
                                // 100 = 470, so a 60-unit text starts at 410.
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[2].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strCell1 = oneLineData[2].Substring(SpecialSymbols.BrownSymbol.Length);
                                strCell1 = strCell1.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);

                            }
                            else
                            {
                                string strCell2 = oneLineData[2];
                                strCell2 = strCell2.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell2, usingFontThis);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell2, usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat); ;
                            }
                        }
                        else
                        {
                            // Four or more cells form the five-column result row. Cells 1 to 4 are
                            // each right-aligned to their own column edge, cells ending in a space
                            // are skipped, and red or brown prefixes give underlined colored text.
                            // Index 4 is read, so such rows must carry at least five cells.
                            if (oneLineData[1].EndsWith(" "))
                            {
                                //剩余不打印	
                            }
                            else if (oneLineData[1].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strCell1 = oneLineData[1].Substring(SpecialSymbols.RedSymbol.Length);
                                strCell1 = strCell1.Trim();
                                // Cell 1 ends at the second column edge, for example 100 + 220 +
                                // 50 = 370 with left 100 and a 10-point font.
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;
                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[1].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strCell1 = oneLineData[1].Substring(SpecialSymbols.BrownSymbol.Length);
                                strCell1 = strCell1.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);

                            }
                            else
                            {
                                string strCell2 = oneLineData[1];
                                strCell2 = strCell2.Trim();


                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell2, usingFontThis);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell2, usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                            }

                            // Item
                            if (oneLineData[2].EndsWith(" "))
                            {
                                //剩余不打印	
                            }
                            else if (oneLineData[2].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strCell1 = oneLineData[2].Substring(SpecialSymbols.RedSymbol.Length);
                                strCell1 = strCell1.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[2].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strCell1 = oneLineData[2].Substring(SpecialSymbols.BrownSymbol.Length);
                                strCell1 = strCell1.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);

                            }
                            else
                            {
                                string strCell2 = oneLineData[2];
                                strCell2 = strCell2.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell2, usingFontThis);
                                codeblackleft = toright - winsize.Width;

                                e.Graphics.DrawString(strCell2, usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                            }

                            // Text
                            if (oneLineData[3].EndsWith(" "))
                            {
                                //剩余不打印	
                            }
                            else if (oneLineData[3].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strCell1 = oneLineData[3].Substring(SpecialSymbols.RedSymbol.Length);
                                strCell1 = strCell1.Trim();
                                // Cell 3 ends 10 units before the fourth column edge (640 in the
                                // same example), which leaves a gap before the last column.
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width - 10;
                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[3].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strCell1 = oneLineData[3].Substring(SpecialSymbols.BrownSymbol.Length);
                                strCell1 = strCell1.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width - 10;

                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);

                            }
                            else
                            {
                                string strCell2 = oneLineData[3];
                                strCell2 = strCell2.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell2, usingFontThis);
                                codeblackleft = toright - winsize.Width - 10;

                                // Unmarked text in this column is black, unlike the blue used for
                                // the other unmarked values.
                                e.Graphics.DrawString(strCell2, usingFontThis, Brushes.Black, codeblackleft, udw, drawFormat);
                            }
                            
                            //pass $fail
                            if (oneLineData[4].EndsWith(" "))
                            {
                                //剩余不打印	
                            }
                            else if (oneLineData[4].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                string strCell1 = oneLineData[4].Substring(SpecialSymbols.RedSymbol.Length);
                                strCell1 = strCell1.Trim();
                                // Cell 4 ends at the last column edge, 640 + 30 = 670 in the
                                // example.
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;
                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                            }
                            else if (oneLineData[4].StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                string strCell1 = oneLineData[4].Substring(SpecialSymbols.BrownSymbol.Length);
                                strCell1 = strCell1.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell1, usingFontThisUL);
                                codeblackleft = toright - winsize.Width;
                                e.Graphics.DrawString(strCell1, usingFontThisUL, Brushes.Brown, codeblackleft, udw, drawFormat);
                            }
                            else
                            {
                                string strCell2 = oneLineData[4];
                                strCell2 = strCell2.Trim();
                                int toright = (int)(printedArea.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size));
                                Size winsize = TextRenderer.MeasureText(strCell2, usingFontThis);
                                codeblackleft = toright - winsize.Width;
                                e.Graphics.DrawString(strCell2, usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                            }

                        }
                    }
                }
                else
                {

                    //行header字体
                    if (strPrinted.StartsWith(SpecialSymbols.LargeSymbol))
                    {
                        // oneLineData[0] had its prefix removed above, but strPrinted is still the
                        // untouched line, so the LargeSymbol prefix is cut again here before the
                        // color checks.
                        usingFontThis = fntTitle;
                        usingFontThisUL = fntTitleUL;
                        strPrinted = strPrinted.Substring(SpecialSymbols.LargeSymbol.Length);
                    }


                    // 一行文本
                    if (strPrinted.StartsWith(SpecialSymbols.RedSymbol))
                    {
                        e.Graphics.DrawString(strPrinted.Substring(SpecialSymbols.RedSymbol.Length),
                            usingFontThisUL, Brushes.Red, codeblackleft, udw, drawFormat);
                    }
                    else if (strPrinted.StartsWith(SpecialSymbols.BlueSymbol))
                    {
                        e.Graphics.DrawString(strPrinted.Substring(SpecialSymbols.BlueSymbol.Length),
                          usingFontThis, Brushes.Blue, codeblackleft, udw, drawFormat);
                    }
                    else if (strPrinted.StartsWith(SpecialSymbols.BrownSymbol))
                    {
                        e.Graphics.DrawString(strPrinted.Substring(SpecialSymbols.BrownSymbol.Length),
                          usingFontThis, Brushes.Brown, codeblackleft, udw, drawFormat);
                    }

                    else
                    {
                        e.Graphics.DrawString(strPrinted, usingFontThis, Brushes.Black, codeblackleft, udw, drawFormat);
                    }
                }

                // Each line takes exactly one row whatever its font, so a 12-point title line
                // shares the grid of the base font.
                lines++;
            }


            // 打印当前页面的码字对照表 
            if (strPrinted != null)
            {
                // The loop ended with a line still in hand, meaning the row budget ran out, so
                // every later section waits for the next page. strPrinted is null only once the
                // reader has reached its end.
                e.HasMorePages = true;
                _pageNumber++; return;
            }



            // 所打印传统一维码表格码字部分  
            #region
            if (_traditionalTableString != null)
            {
                // The table starts below the body. nTableCanUse is what remains of the page's
                // rows, for example 59 - 6 - 40 = 13.
                udw = Math.Max(udw, currentY);
                nTableCanUse = nUsingRows - nHeaderRows - lines;
                
                //格header字体
                itemlen = 55;

                codeblackleft = printedArea.Left;
                int ubl = (int)codeblackleft;
                int udh = _printFont.Height;
                int udb = (int)udw;
                // Rectangle is a struct, so DrawOneLineStringItem receives a copy on each call and
                // its changes do not carry between cells; only ubl (x) and udh (height) come back
                // by ref.
                Rectangle strTableR = new Rectangle(ubl, udb, printedArea.Width, _printFont.Height);


                // The row budget and HasMorePages are tested before ReadLine, so no table line is
                // read and dropped when the page is full. Each row is placed on the same row grid
                // as the body.
                while (nTableRows < nTableCanUse
                    && e.HasMorePages == false
                    && (strTable = _tableToPrint.ReadLine()) != null)
                {
                    udw = currentY + (nHeaderRows + lines + nTableRows) * _rowSize;
                    string[] oneLineData = strTable.Split('\t');


                    ubl = (int)codeblackleft;
                    udb = (int)udw;
                    //计算每个输出到底多大
                    for (int i = 0; i < oneLineData.Length; i++)
                    {
                        // Each cell advances ubl by its own width directive (300 by default), so
                        // cells line up in columns only as far as their widths agree.
                        DrawOneLineStringItem(e.Graphics, strTableR, ref ubl, udb,
                            oneLineData[i], 300, ref udh);
                    }

                    ubl = _nMarginX;
                    udb = udb + udh;

                    nTableRows++;
                    _printedTraditionalLines++;

                }
            }

            #endregion

            // 打印码字
            if (strPrinted == null && strTable != null && strTable != string.Empty)
            {
                // A non-empty table line is still pending, so the table continues on the next
                // page; an empty string does not count, so a trailing blank line forces no page.
                // The middle branch waits while the printed-line count differs from the table's
                // total; otherwise the codeword chain may start.
                e.HasMorePages = true;
                _pageNumber++;
            }
            else if (_traditionalTableString != null && _printedTraditionalLines != GetAllLinesOfTraditionalTable(_traditionalTableString))
            {
            }
            else
            {
                // With codewords disabled, the grid is marked done so the chain moves on. When
                // enabled, the grid needs at least 5 free rows on this page before its title is
                // drawn.
                if (_codeWordShouldPrint == false)
                {
                    _codeTablePrinted = true;
                }
                else if (_codeTablePrinted == false && _allCodeWords.Count > 0)
                {
                    nCWRows = nUsingRows - nHeaderRows - lines - nTableRows;
                    if (nCWRows < 5)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        // The title goes one row below the current position and the cells 1.5 rows
                        // under the title. On a continuation page the title is drawn again before
                        // the remaining cells.
                        udw = Math.Max(udw, currentY);
                        udw = udw + _rowSize;
                        strCodewordTable = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeWordTable", "Table of Codewords");
                        e.Graphics.DrawString(strCodewordTable, fntBlid, Brushes.Black, codeblackleft, udw, drawFormat);

                        udw = udw + 1.5f * _rowSize;

                        for (int i = _printedCodeWords; i < _allCodeWords.Count; i++)
                        {

                            // A negative ValInt leaves the top cell's text empty, while the
                            // human-readable part below it still prints.
                            if (_allCodeWords[_printedCodeWords].ValInt < 0)
                            {
                                strCodeWord = "";
                            }
                            else
                            {
                                strCodeWord = _allCodeWords[_printedCodeWords].Val;
                            }
                            
                            // The cell width must fit both the codeword and its human-readable
                            // part; SymbologyAndContent measures the human-readable part with the
                            // bold font.
                            itemlen = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(
                                _scanResult.HumanReadWords,
                                _allCodeWords[_printedCodeWords].Index, fontBoldPrint, false);

                            Size winSize = TextRenderer.MeasureText(strCodeWord,
                                _printFont);

                            // Example: a codeword 20 units wide and a human-readable part 34 wide
                            // give a 39-unit cell.
                            cellWidth = Math.Max(winSize.Width, itemlen) + 5; // 为了看着宽松点，多加了5个像素的余量

                            //最靠右了，下面一行
                            if (cellLeft + cellWidth > printedArea.Width - 5)
                            {
                                // A wrap needs at least 3 rows left for a new pair of cells.
                                // Otherwise the loop breaks with _printedCodeWords still pointing
                                // at this codeword, so it starts the next page. A wrap moves down
                                // 2.5 rows, two cell rows plus half a row of gap, and charges them
                                // to nTableRows.
                                nCWRows = nUsingRows - nHeaderRows - lines - nTableRows;
                                if (nCWRows < 3)
                                {
                                    cellLeft = codeblackleft;
                                    e.HasMorePages = true;
                                    _pageNumber++;
                                    break;
                                }

                                udw = udw + 2.5f * _rowSize;
                                //最靠左
                                cellLeft = codeblackleft;
                                nTableRows += 2.5f;
                            }

                            tempRec.X = tempRec1.X = cellLeft;
                            tempRec.Width = tempRec1.Width = cellWidth;
                            tempRec.Y = udw;
                            tempRec1.Y = udw + _rowSize;
                            tempRec.Height =
                                tempRec1.Height = _rowSize;

                            e.Graphics.DrawRectangle(pen, tempRec.X, tempRec.Y, tempRec.Width, tempRec.Height);
                           
                            // 打印码字
                            usingFontThis = _printFont;
                            brushWrite = Brushes.Black;

                            // The codeword's own flags set its font and color. It is centered in
                            // the top cell, for example (39 - 20) / 2 = 9.5 units in from the
                            // left.
                            SymbologyAndContent.SetFontTypeAndColorFormCodeWord(_allCodeWords[_printedCodeWords], ref usingFontThis, ref brushWrite);
                            offsetInCell = (tempRec.Width - TextRenderer.MeasureText(strCodeWord, usingFontThis).Width) / 2f;
           
                             e.Graphics.DrawString(strCodeWord, usingFontThis, brushWrite, tempRec.X + offsetInCell, tempRec.Y, drawFormat);

                            e.Graphics.DrawRectangle(pen, tempRec1.X, tempRec1.Y, tempRec1.Width, tempRec1.Height);

                            //打印码字详情
                            List<Verifier.SymbolResult.HumanReadable> codeWordMeans =
                                SymbologyAndContent.GetHumanReadableWordsFromCodeWord(
                                _scanResult.HumanReadWords,_allCodeWords[_printedCodeWords].Index);

                            // The human-readable words are centered as a block using the width
                            // measured for the cell, then laid out left to right, each advanced by
                            // its measured width including a trailing space.
                            offsetInCell = (tempRec1.Width - itemlen) / 2f;
                            if (codeWordMeans.Count > 0)
                            {
                                ubw =  tempRec1.X + (int)offsetInCell;
                                for (int j = 0; j < codeWordMeans.Count; j++)
                                {
                                    usingFontThis = _printFont;
                                    brushWrite = Brushes.Black;
                                    SymbologyAndContent.SetFontTypeAndColorFormHRWord(
                                        codeWordMeans[j], ref usingFontThis, ref brushWrite);

                                    strPrinted = codeWordMeans[j].Val;
                                    // A lone space flagged HR_HumanRead prints as [SP], so it is
                                    // visible in the cell.
                                    if (strPrinted.CompareTo(" ") == 0)
                                    {
                                        if (((long)codeWordMeans[j].Flag & (long)HumanReadFlag.HR_HumanRead) != 0)
                                        {
                                            strPrinted = "[SP]";
                                        }
                                    }
                                    strPrinted = strPrinted + " ";
                                    Size winSize1 = TextRenderer.MeasureText(strPrinted,
                                     usingFontThis);

                                    wordWidth = winSize1.Width;
                                    tempRec1.X = ubw;
                                    tempRec1.Width = wordWidth;
                                  
                                    e.Graphics.DrawString(strPrinted, usingFontThis, brushWrite, tempRec1.X, tempRec1.Y, drawFormat);

                                    ubw = ubw + wordWidth;

                                }

                            }

                            // 数据开始位置移动一步
                            cellLeft = cellLeft + cellWidth;

                            _printedCodeWords++;
                        }

                        // Once every codeword is placed, y moves 2.5 rows down and 5 rows are
                        // charged to the budget, covering the last cell pair and the gap below it.
                        if (_printedCodeWords == _allCodeWords.Count)
                        {
                            udw = udw + 2.5f * _rowSize;
                            //数据开始位置左移足够远
                            cellLeft = codeblackleft;
                            nTableRows += 5;
                            _codeTablePrinted = true;
                        }
                    }
                }
                else if (_allCodeWords.Count == 0)
                {
                        // No codewords means nothing to draw, so the chain continues.
                        _codeTablePrinted = true;
                }
            }

            if (_codeTablePrinted == true)
            {
                // When codewords are disabled, the ECC list is empty anyway, and the section is
                // marked done directly.
                if (_codeWordShouldPrint == false)
                {
                    _isECCCodeWordPrinted = true;
                }
                else

                    if (_isECCCodeWordPrinted == false && _eccWordList.Count > 0)
                    {
                        // 为了能看到行数对应关系，更新行数
                        udw = Math.Max(udw, (float)printedArea.Top);

                        // Space is measured in page units here: at least two rows must remain
                        // below udw for the heading and one line of words, otherwise the whole
                        // section moves to the next page.
                        if (printedArea.Height - (udw - printedArea.Top) < 2 * _rowSize)
                        {
                            e.HasMorePages = true;
                            _pageNumber++;
                        }
                        else
                        {
                            // The heading is "ECC" plus the localized word for codewords. It is
                            // drawn again on each page the list continues on.
                            strCodewordTable = "ECC "
                           + Ixberel.IO.Localization.Localizator.Translate(
                           "SymbolResult.Text.MatrixCodeWords", "Codewords") + ":";

                            e.Graphics.DrawString(strCodewordTable, fontBoldPrint, Brushes.Black, codeblackleft, udw, drawFormat);
                            udw = udw + _rowSize;
                            nTableRows++;
                            // 从头开始写一行
                            cellLeft = codeblackleft;
                            for (int i = _printedEccWords; i < _eccWordList.Count; i++)
                            {
                                // ECC words already end in a space, added in InitPrint, so their
                                // measured widths include the gap between words.
                                itemlen = TextRenderer.MeasureText(e.Graphics, _eccWordList[i], _printFont).Width;
                                //最靠右了，下面一行
                                if (cellLeft + itemlen > printedArea.Width - 5)
                                {
                                    // At a line break the section continues only if more than
                                    // three rows plus 5 units remain below udw. Otherwise it
                                    // breaks out with _printedEccWords on the word that did not
                                    // fit.
                                    if (printedArea.Height - udw < 3 * _rowSize + 5)
                                    {
                                        cellLeft = codeblackleft;
                                        e.HasMorePages = true;
                                        _pageNumber++;
                                        break;
                                    }
                                    else
                                    {
                                        udw = udw + _rowSize;
                                        //最靠左
                                        cellLeft = codeblackleft;
                                        nTableRows++;
                                    }
                                }

                                e.Graphics.DrawString(_eccWordList[i], _printFont, Brushes.Blue, cellLeft, udw, drawFormat);

                                // 数据开始位置移动一步
                                cellLeft = cellLeft + itemlen;
                                _printedEccWords++;
                            }

                            // Finished: move 1.5 rows down for the gap before the decoder section,
                            // and charge that to nTableRows as well.
                            if (_printedEccWords == _eccWordList.Count)
                            {
                                udw = udw + 1.5f * _rowSize;
                                //数据开始位置左移足够远
                                cellLeft = codeblackleft;
                                _isECCCodeWordPrinted = true;
                                nTableRows += 1.5f;
                            }
                        }
                    }
                    else if (_eccWordList.Count == 0)
                    {
                    _isECCCodeWordPrinted = true;
                    }

            }


            if (_isECCCodeWordPrinted == true)
            {

                // Decoder output follows the same flow as the ECC words. The difference is that
                // each item sets its own font and color through SetFontTypeAndColorFormHRWord, and
                // the trailing space is added here.
                if (_isDecoderResultPrinted == false && _decoderResults.Count > 0 )
                {
                    // 为了能看到行数对应关系，更新行数
                    udw = Math.Max(udw, (float)printedArea.Top);

                    // Needs two rows below udw for the heading and a line of words; otherwise the
                    // whole section moves to the next page.
                    if (printedArea.Height - (udw - printedArea.Top) < 2 * _rowSize)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        strCodewordTable = Ixberel.IO.Localization.Localizator.Translate(
                            "SymbolResult.Text.RepresentationType.DecoderString", "Decoder")
                        + ":";
                        e.Graphics.DrawString(strCodewordTable, fontBoldPrint, Brushes.Black, codeblackleft, udw, drawFormat);
                        udw = udw + _rowSize;
                        nTableRows++;
                        // 从头开始写一行
                        cellLeft = codeblackleft;
                        for (int i = _printedDecoderWords; i < _decoderResults.Count; i++)
                        {
                            brushWrite = Brushes.Black;
                            usingFontThis = _printFont;
                            SymbologyAndContent.SetFontTypeAndColorFormHRWord(_decoderResults[i], ref usingFontThis, ref brushWrite);

                            strCodeWord = _decoderResults[i].Val + " ";

                            itemlen = TextRenderer.MeasureText(e.Graphics, strCodeWord, usingFontThis).Width;

                            //最靠右了，下面一行
                            if (cellLeft + itemlen > printedArea.Width - 5)
                            {
                                // Same break rule as the ECC words: more than three rows plus 5
                                // units must remain for a new line, or the current item waits for
                                // the next page.
                                if (printedArea.Height - udw < 3 * _rowSize + 5)
                                {
                                    cellLeft = codeblackleft;
                                    e.HasMorePages = true;
                                    _pageNumber++;
                                    break;
                                }
                                else
                                {
                                    udw = udw + _rowSize;
                                    //最靠左
                                    cellLeft = codeblackleft;
                                    nTableRows++;
                                }

                            }

                            e.Graphics.DrawString(strCodeWord, usingFontThis, brushWrite, cellLeft, udw, drawFormat);

                            // 数据开始位置移动一步
                            cellLeft = cellLeft + itemlen;

                            _printedDecoderWords++;
                        }

                        // All decoder items are placed: leave a 1.5-row gap and let the image
                        // sections start.
                        if (_printedDecoderWords == _decoderResults.Count)
                        {
                            udw = udw + 1.5f * _rowSize;

                            //数据开始位置左移足够远
                            cellLeft = codeblackleft;
                            _isDecoderResultPrinted = true;
                            nTableRows += 1.5f;
                        }
                    }
                }
                else if (_decoderResults.Count == 0)
                {
                    _isDecoderResultPrinted = true;
                }

            }



            //打印扫描线
            if (_isDecoderResultPrinted == true )
            {

                // 打印当前页面的扫描线
                if (_scanlinkPrinted == false && _imageOfScanlink != null)
                {
                    // Rows left on this page after the header, the body and the rows charged to
                    // the table and codeword sections.
                    nImageRows = nUsingRows - nHeaderRows - lines - nTableRows;


                    scanlinkHeight = _imageOfScanlink.Height;
                    float imgWidth = _imageOfScanlink.Width;

                    // The image's width-to-height ratio is compared with that of the usable area
                    // (content width minus 10, over _maxPageHeightWithoutHeader) to decide which
                    // side limits the fit.
                    float ub = imgWidth / scanlinkHeight;
                    float uc = (printedArea.Width - 10) / (float)_maxPageHeightWithoutHeader;
                    
                    // An image wider in ratio than the area can only overflow in width, so its
                    // width is capped at width - 10. Example: 2000 x 500 in a 700 x 822 area gives
                    // a ratio of 4 against about 0.85, so the image becomes 690 x 172.5. Otherwise
                    // the height is capped, keeping the ratio.
                    if (ub > uc)
                    {
                        if (imgWidth > printedArea.Width - 10)
                        {
                            imgWidth = printedArea.Width - 10;
                            scanlinkHeight = imgWidth / ub;
                            // The field is replaced by the resized copy, so a resize done during
                            // the dry run is what the real pass then measures.
                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, imgWidth, scanlinkHeight);
                        }
                    }
                    else
                    {
                        if (scanlinkHeight > _maxPageHeightWithoutHeader)
                        {
                            scanlinkHeight = _maxPageHeightWithoutHeader;
                            imgWidth = scanlinkHeight * ub;
                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, imgWidth, scanlinkHeight);
                        }
                    }



                    // The image needs its height in rows plus one row; for example 172.5 / 16 + 1
                    // ≈ 11.8 rows.
                    if (nImageRows < scanlinkHeight / _rowSize + 1)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        udw = Math.Max(udw, currentY);

                        // Drawn one row below the current position at its fitted size.
                        e.Graphics.DrawImage((Image)_imageOfScanlink, (int)codeblackleft, (int)udw + _rowSize, imgWidth, scanlinkHeight);

                        // scanlinkHeight now includes a 1.1-row gap. The histogram and reflectance
                        // budgets subtract it in rows; it stays 0 when this branch is not entered.
                        scanlinkHeight = scanlinkHeight + 1.1f * _rowSize;
                     
                        udw = udw + scanlinkHeight;
                        _scanlinkPrinted = true;
                    }
                }
                else if (_imageOfScanlink == null)
                {
                    _scanlinkPrinted = true;
                }
            }

            // 打印当前页面的直方图
            if (_scanlinkPrinted == true)
            {
                if (_histoPrinted == false && _imageOfHistogram != null)
                {
                    // 条码图片占用nImageRows行
                    // 当前页面打印了多少行？： lines + nTableRows
                    nImageRows = nUsingRows - nHeaderRows - lines - nTableRows - scanlinkHeight / _rowSize;

                    // The histogram's pixel height is used as its printed height in page units,
                    // and it needs that many rows plus 3 for its title and spacing.
                    nLines4Histo = _imageOfHistogram.Height;

                    if (nImageRows < nLines4Histo / _rowSize + 3)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        udw = Math.Max(udw, currentY);
                         
                        // IsDPM picks the histogram title. A ScanResult that is not a Scan2DResult
                        // makes the as-cast null, so the member access throws and the catch leaves
                        // false.
                        bool isdpm = false;
                        try
                        {
                            isdpm = (_scanResult as Scan2DResult).IsDPM;
                        }
                        catch { }
                        
                        // Drawn 50 units narrower than the content area; y then advances by the
                        // image height plus the 3 title rows.
                        CreateHistogram(e.Graphics, isdpm, (int)codeblackleft, (int)udw, printedArea.Width - 50, nLines4Histo);
                        udw = udw + nLines4Histo + 3 * _rowSize;
                        _histoPrinted = true;
                    }
                }
                else if (_imageOfHistogram == null)
                {
                    _histoPrinted = true;
                }
            }

            // The reflectance image comes last and has no done flag of its own. Its row budget
            // also subtracts the histogram share (height in rows plus 3), which counts 3 rows even
            // when no histogram was drawn on this page.
            if (_histoPrinted == true && _imageOfReflection != null)
            {
                // 打印当前页面的反射率
                // 反射率一共占据$_printedImageHeight行 
                // 条码图片占用nImageRows行
                // 直方图图占用nHistoRows行;当前页面打印了多少行？： lines + nTableRows
                nImageRows = nUsingRows - nHeaderRows - lines - nTableRows - scanlinkHeight / _rowSize - (nLines4Histo / _rowSize + 3);

                // Needs its printed height in rows plus 5 for the title and the arrow markers
                // below. Example: a height of 100 with 16-unit rows needs 6.25 + 5 = 11.25 rows.
                if (nImageRows < _printedImageHeight / _rowSize + 5)
                {
                    e.HasMorePages = true;
                    _pageNumber++;
                }
                else
                {
                    udw = Math.Max(udw, currentY);

                    CreateReflectanceGraph(e.Graphics, (int)codeblackleft, (int)udw,
                        _printedImageWidth, _printedImageHeight);

                    // Drawing the reflectance image completes the layout, so no further page is
                    // requested.
                    e.HasMorePages = false;
                }

            }

            // 如果页面数量大于20，为了避免超长文档打印以至于系统不响应问题，只打印20页
            if (_pageNumber >= 20)
                e.HasMorePages = false;

        }
        #endregion 打印业务主体

        #region 打印内部方法函数
        // 初始化数据
        void InitPrint()
        {
            // Resets all layout progress. It creates new readers at the start of the body and
            // table text, sets page 1, clears every section flag and cursor, and rebuilds the
            // three working lists from ScanResult. It runs twice on page 1, around the dry run.
            // With no table string the old table reader is left as it is, since the table section
            // is skipped.
            _stringToPrint = new System.IO.StringReader(_printString);
            if (_traditionalTableString != null)
            {
                _tableToPrint = new System.IO.StringReader(_traditionalTableString);
            }

            _pageNumber = 1;
            _histoPrinted = false;
            _codeTablePrinted = false;
            _scanlinkPrinted = false;

            _isECCCodeWordPrinted = false;
            _isDecoderResultPrinted = false;
            _printedTraditionalLines = 0;


            // Each list is built inside its own try with an empty catch. An exception, such as the
            // one a null ScanResult causes, leaves that list partly or fully empty instead of
            // stopping the print.
            try
            {
                if (_allCodeWords == null)
                {
                    _allCodeWords = new List<DecodedCodeWord>();
                }
                _allCodeWords.Clear();

                if(_scanResult != null && _scanResult.CodeWords != null
                    && _scanResult.CodeWords.AllWords != null)
                {
                    // For Single2D and Multi2D measurements the copy stops at the first codeword
                    // flagged CW_ErrCorr, so the grid shows only the codewords before it; the ECC
                    // words are listed separately from Scan2DResult.EccWordList.
                    for (int i = 0; i < _scanResult.CodeWords.AllWords.Count; i++)
                    {
                        // 跳过PDF417的ECC string + sorted list
                        if(((int)_scanResult.CodeWords.MeasureType == (int)MeasureTypes.Single2D
                            || (int)_scanResult.CodeWords.MeasureType == (int)MeasureTypes.Multi2D)
                            && ((long)_scanResult.CodeWords.AllWords[i].Flag & (long)CodeWordFlag.CW_ErrCorr) != 0)
                        {
                           break; 
                        }
                        
                        _allCodeWords.Add(_scanResult.CodeWords.AllWords[i]);
                        // The cursor is reset inside the loop, so it returns to 0 whenever at
                        // least one codeword is copied. With an empty list the grid is skipped and
                        // the cursor is not read.
                        _printedCodeWords = 0;
                    }
                }
            }
            catch
            { 
            }

            // for ECC codewords from matrix symbologies
            // Matrix and stacked  Matrix symbologies 
            try
            {
                if (_eccWordList == null)
                {
                    _eccWordList = new List<string>();
                }
                _eccWordList.Clear();

                _printedEccWords = 0;

                // ECC words are collected only when codewords are printed and ScanResult is a
                // Scan2DResult. Each gets a trailing space that serves as the gap when the words
                // are laid out in a row.
                if (_codeWordShouldPrint)
                {
                    Verifier.SymbolResult.Scan2DResult MRes = _scanResult as Verifier.SymbolResult.Scan2DResult;
                    if (MRes != null)
                    {
                        for (int i = 0; i < MRes.EccWordList.Count; i++)
                        {
                            _eccWordList.Add(MRes.EccWordList[i] + " ");
                        }
                    }
                }
            }
            catch { }


            // for decoder results
            try
            {
                if (_decoderResults == null)
                {
                    _decoderResults = new List<HumanReadable>();
                }
                _decoderResults.Clear();
                _printedDecoderWords = 0;
                if (_codeWordShouldPrint)
                {
                    // Words flagged HR_SI are always kept. Any other word must carry HR_HumanRead,
                    // or HR_DecodeResult when IsDecoderSeparate is true, and is dropped if it is
                    // HR_Deleted or carries both HR_AI and HR_Inserted, since && binds tighter
                    // than ||.
                    for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
                    {
                        // 跳过非数据角色的码字
                        if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & (long)HumanReadFlag.HR_SI) == 0)
                        {
                            if (_scanResult.HumanReadWords.IsDecoderSeparate == false)
                            {
                                if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & (long)HumanReadFlag.HR_HumanRead) == 0)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & (long)HumanReadFlag.HR_DecodeResult) == 0)
                                {
                                    continue;
                                }
                            }

                            // 跳过填充码字
                            // 跳过自校验码字
                            if (((long)_scanResult.HumanReadWords.AllWords[i].Flag & (long)HumanReadFlag.HR_Deleted) != 0
                                || ((long)_scanResult.HumanReadWords.AllWords[i].Flag & (long)HumanReadFlag.HR_AI) != 0
                                    && ((long)_scanResult.HumanReadWords.AllWords[i].Flag & (long)HumanReadFlag.HR_Inserted) != 0)
                            {
                                continue;
                            }
                        }

                        _decoderResults.Add(_scanResult.HumanReadWords.AllWords[i]);
                    }
                }
            }
            catch { }
            // 打印所在的时间
            _printedDateTime = DateTime.Now;
        }

        // 创建反光度曲线并附上坐标轴
        void CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, float Width,float Height)
        {

            // Draws a title 1.5 rows below locationy and the image 3 rows below it, scaled to
            // Width x Height, then marks the symbol center with two arrows. The white fill covers
            // a Width x Height block starting at locationy itself.
            SolidBrush whiteBrush = new SolidBrush(System.Drawing.Color.White);
            graphics.FillRectangle(whiteBrush, locationx, locationy, Width, Height);

            // The title box is at least 300 units wide, so the localized title is not clipped when
            // the image is narrow.
            RectangleF tempRectangle = new RectangleF(
                locationx,
                 locationy + (float)1.5 * _rowSize,
                 Math.Max(Width, 300), _rowSize);
            string strTitle = "Bar code picture";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodePicture", ref strTitle);
            graphics.DrawString(strTitle + ":",
               _printBoldFont, Brushes.Black, tempRectangle);


            if (_imageOfReflection != null)
            {

                graphics.DrawImage((System.Drawing.Image)_imageOfReflection, (int)locationx, locationy + 3 * _rowSize, Width, Height);

                // The center marker is skipped when either coordinate of SymbolCenterPoint is 0.
                if (_scanResult != null
                    && _scanResult.SymbolCenterPoint.X != 0
                    && _scanResult.SymbolCenterPoint.Y != 0)
                {

                    Pen p = new Pen(Color.FromArgb(0xff, 0, 0, 0xff), 8);
                    p.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

                    // Rate converts image pixels to printed units: pixel height over printed
                    // height. Example: a 600-pixel-tall image printed 150 high gives Rate 4, so a
                    // center at (300, 200) lands 75 units right of and 50 units below the image
                    // corner.
                    float Rate = _imageOfReflection.Height / Height;
                    if (Rate != 0)
                    {
                        float y0, xx0, yy0;
                        // Both arrows are two rows long and 8 units thick, with the arrowhead at
                        // the start point. One starts at the image's right edge on the center row
                        // and points left; the other starts under the image on the center column
                        // and points up.
                        y0 = _scanResult.SymbolCenterPoint.Y / Rate;
                        xx0 = _scanResult.SymbolCenterPoint.X / Rate;
                        yy0 = locationy + 3 * _rowSize;

                        //起始的X和Y
                        graphics.DrawLine(p, locationx + Width, yy0 + y0, locationx + Width + 2 * _rowSize, yy0 + y0);
                        graphics.DrawLine(p, locationx + xx0, yy0 + Height, locationx + xx0, yy0 + Height + 2 * _rowSize);
                    }

                }

            }
        }

        // 创建一个直方图
        void CreateHistogram(Graphics graphics, bool isdpm, int locationx, int locationy, float Width, float Height)
        {

            // Draws the title one row below locationy (Grid Histogram for DPM symbols, Grayscale
            // Histogram otherwise) and the image 3 rows below it, stretched to Width x Height. The
            // caller advances by Height plus 3 rows to match.
            SolidBrush whiteBrush = new SolidBrush(System.Drawing.Color.White);
            graphics.FillRectangle(whiteBrush, locationx, locationy, Width, Height);

            RectangleF tempRectangle = new RectangleF(
                locationx,
                locationy + _rowSize, Width, _rowSize);

            string strHisto = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GrayscaleHistogram", "Grayscale Histogram");
            if (isdpm)
            {
                strHisto = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.GridHistogram", "Grid Histogram");
            }
            graphics.DrawString(strHisto + ":",
                             _printBoldFont, Brushes.Black, tempRectangle);

            if (_imageOfHistogram != null)
            {
                graphics.DrawImage((System.Drawing.Image)_imageOfHistogram, (int)locationx, locationy + 3 * _rowSize, Width, Height);
            }


        }


        // 从输入流中获取文本总的行数
        int GetAllLinesOfTraditionalTable(string tableString)
        {
            // Counts lines the same way the table reader sees them, so the result compares
            // directly with _printedTraditionalLines. Example: "a\nb\n" gives 2, "a\nb" also gives
            // 2, and null gives 0.
            int lines = 0;
            if (tableString != null)
            {
                StringReader temp = new System.IO.StringReader(tableString);
                while (temp.ReadLine() != null)
                {
                    lines++;
                }
            }
            return lines;
        }

        // 绘制表格中的一个唯独的文本
        // 从左向右绘图，字符串存放在char[4]各个位置
        void DrawOneLineStringItem(
             Graphics graphics,
             Rectangle r,
             ref int marginX,
             int marginY,
             string textToPrint,
             int defaultItemSize,
             ref int usingfontHeight)
        {
            // Draws one table cell at (marginX, marginY). SpecialSymbol.GetFormatString splits the
            // cell string into text, alignment, width, color, relative size and style. The method
            // then advances marginX by the cell width and returns the font height used. With
            // graphics null it only measures, which the dry run relies on.
            string strPrinted = "";
            string strAglin = "Left"; // Left, Right, Center
            string strColor = "Black";
            int nFontSize = 10;
            int nFontStyle = 0;
            int itemSize = defaultItemSize;

            Brush usingBrush = Brushes.Black;
            Font usingFont = _printFont;

            // 获取文本相关信息
            SpecialSymbol.GetFormatString(textToPrint, ref strPrinted, ref strAglin,
                ref itemSize, ref strColor, ref nFontSize, ref nFontStyle);


            // Only Red and Blue are recognized; any other color name prints black.
            if (strColor == "Red")
            {
                usingBrush = Brushes.Red;
            }
            else if (strColor == "Blue")
            {
                usingBrush = Brushes.Blue;
            }
            else
            {
                usingBrush = Brushes.Black;
            }

            // Size is relative, with 10 meaning the base font: the new size is nFontSize / 10
            // times the base size, truncated to an integer. Example: 8 with a 10-point base gives
            // 8; 15 with a 9-point base gives 13.5, truncated to 13.
            if (nFontSize <= 0)
            {
                nFontSize = 10;
            }

            if (nFontSize != 10)
            {
                usingFont = new Font(_printFont.FontFamily, (int)(nFontSize / 10.0f * _printFont.Size));
            }

            // Style bits: the FontStyle.Bold bit adds bold and bit value 2 adds underline; other
            // bits are ignored.
            if (nFontStyle > 0)
            {
                if ((nFontStyle & (int)FontStyle.Bold) != 0)
                {
                    usingFont = new Font(usingFont, usingFont.Style | FontStyle.Bold);
                }
                if ((nFontStyle & 2) != 0)
                {
                    usingFont = new Font(usingFont, usingFont.Style | FontStyle.Underline);
                }
            }

            // A missing or non-positive width falls back to the caller's default, which is 300 in
            // both callers.
            if (itemSize <= 0)
            {
                itemSize = defaultItemSize;
            }


            // r is the caller's rectangle passed by value. Y and Height are always reset here,
            // while X and Width are set only by the Left and Right branches.
            r.Y = marginY;
            r.Height = usingFont.Height;
            Size Lenwin = TextRenderer.MeasureText(strPrinted, usingFont);
            int tempLen = Lenwin.Width;
            // Left starts at marginX and widens the box to the text when the text is longer than
            // the cell. Right ends the text at the cell's right edge, so marginX 100, cell 300 and
            // a text 80 wide start at 320, with 10 units of slack in the box. Other alignment
            // values keep the X and Width passed in.
            if (strAglin == "Left")
            {
                r.X = marginX;

                 if (tempLen > itemSize)
                {
                      r.Width = tempLen;
                  }
                 else
                {
                    r.Width = itemSize;
                }
            }
            else if (strAglin == "Right")
            {
                r.X = marginX + itemSize - tempLen;
                r.Width = tempLen + 10;
            }

            // Red text is underlined. This Font constructor replaces the style, so red text is
            // underlined but not bold.
            if (usingBrush == Brushes.Red)
            {
                usingFont = new Font(usingFont, FontStyle.Underline);
            }

            if (graphics != null)
            {
                // 书写位置应该为文本条的起始坐标，因为外面还包含着一个单元格的矩形
                graphics.DrawString(strPrinted, usingFont, usingBrush, r);

            }

            // The cursor moves by the cell width, not the text width, so a text wider than its
            // cell runs past the start of the next cell.
            marginX = marginX + itemSize;
            usingfontHeight = usingFont.Height;
        }

        /// <summary>
        /// Counts pages by replaying OnPrintPage's layout with the same rectangle, readers, cursors
        /// and flags, but without drawing. Each page break increments _pageNumber and recurses for
        /// the next page, so local row budgets start fresh per page, as they do per OnPrintPage
        /// call. When everything fits, _pageNumber is the last page number. The readers are left
        /// consumed and the flags set, which the caller undoes with InitPrint.
        /// </summary>
        void PrintDryRunCountPages(Rectangle printedArea)
        {
            // The real pass stops at 20 pages, so the count stops there too.
            if (_pageNumber >= 20)
                return;

            string strPrinted = "";

            float nTextRows = 0;
            string strTable = "";
            float nTableRows = 0;
            float nCWRows = 0;
            float nDelecteceRows = 0;
            // 直方图高度
            int nLines4Histo = 0;
            // 扫描线图高度
            float scanlinkHeight = 0;

            // 横坐标范围（固定）
            float leftMargin = printedArea.Left;
            // 纵坐标范围
            float currentY = printedArea.Top;

            StringFormat drawFormat = new StringFormat();

            Font fntUnderLine = new Font(_printFont, FontStyle.Underline);
            Font fntTitle = new Font(_printFont.FontFamily, (float)12, FontStyle.Bold);
            Font fntTitleUL = new Font(fntTitle, FontStyle.Bold | FontStyle.Underline);
            Font fntBlid = new Font(_printFont.FontFamily, (float)10, FontStyle.Bold);

            RectangleF tempRec = new RectangleF();
            RectangleF tempRec1 = new RectangleF();
            Brush brushWrite = Brushes.Black;
            Font fontBlackPrint = _printFont;
            Font fontBoldPrint = new Font(_printFont, FontStyle.Bold);
            Pen pen = new Pen(Color.Black);

            string strCodeWord = "";
            int itemlen = 0;
            int cellWidth = (int)(_column_2_Length * _printFont.Size);
            float offsetInCell = 0;
            float wordWidth = 0;
            float codeblackleft = leftMargin;

            // 使用的行数
            int usedRows = 0;
            // 行总数
            float totalRows = 0;

            // 我需要知道一共打印了多少行
            totalRows = printedArea.Height / _rowSize;

            // 写内容的前的所在纵坐标
            // 随着内容的打印，更新这个坐标
            currentY = printedArea.Top;

            // 行号
            usedRows = 0;

            #region 打印页头
            // Header rows are only counted here. As in the real pass, they use up rows on page 1,
            // or on every page when the header repeats, and they set the scanline height limit.
            if (_pageNumber == 1 || _isHeaderRepeat == true)
            {
                StringReader temp = new System.IO.StringReader(_headerString);
                do
                {
                    strPrinted = temp.ReadLine();

                    if (strPrinted != null)
                    {
                        currentY = printedArea.Top + usedRows * _rowSize;
                        usedRows++;
                    }
                } while (strPrinted != null);

                _maxPageHeightWithoutHeader = (int)(printedArea.Height - (usedRows + 1) * _rowSize - 10);
            }
            else
            {
                _maxPageHeightWithoutHeader = (int)(printedArea.Height - _rowSize - 10);
            }
            #endregion

            // Rows left for body text on this page.
            nTextRows = totalRows - usedRows;

            int lines = 0;

            #region 计算打印文本
            // Same budget-then-read order as the real pass, so the count consumes lines exactly as
            // printing will. The break when currentY reaches the content height is a second bound
            // on the same budget.
            while (lines < nTextRows && (strPrinted = _stringToPrint.ReadLine()) != null)
            {
                currentY = printedArea.Top + (usedRows + lines) * _rowSize;
                lines++;

                if (currentY - printedArea.Top >= printedArea.Height) break;
            }
            #endregion

            // Text is left over: count another page and continue from the same reader position.
            if (strPrinted != null)
            {
                _pageNumber++;
                PrintDryRunCountPages(printedArea);
                return;
            }



            #region
            // Table lines advance the reader and counters exactly as when printing.
            // DrawOneLineStringItem is called with a null Graphics so it only follows the same
            // per-cell sizing.
            if (_traditionalTableString != null)
            {
                currentY = Math.Max(currentY, printedArea.Top);
                nDelecteceRows = totalRows - usedRows - lines;
                cellWidth = 55;

                leftMargin = printedArea.Left;
                int nameleft = (int)leftMargin;

                int ubl = (int)nameleft;
                int udh = _printFont.Height;
                int udb = (int)currentY;
                Rectangle strTableR = new Rectangle(ubl, udb, printedArea.Width, _printFont.Height);

                while (nTableRows < nDelecteceRows
                    && (strTable = _tableToPrint.ReadLine()) != null)
                {
                    currentY = printedArea.Top + (usedRows + lines + nTableRows) * _rowSize;

                    string[] oneLineData = strTable.Split('\t');

                    ubl = (int)nameleft;
                    udb = (int)currentY;

                    for (int i = 0; i < oneLineData.Length; i++)
                    {
                        DrawOneLineStringItem(null, strTableR, ref ubl, udb,
                            oneLineData[i], 300, ref udh);
                    }

                    ubl = _nMarginX;
                    udb = udb + udh;
                    nTableRows++;
                    _printedTraditionalLines++;

                    if (currentY - printedArea.Top >= printedArea.Height) break;
                }
            }
            #endregion

            // Same three-way decision as the real pass: pending table text means another page, an
            // incomplete table count holds the chain, and otherwise the codeword grid may start.
            if (strPrinted == null && strTable != null && strTable != string.Empty)
            {
                _pageNumber++;
                PrintDryRunCountPages(printedArea);
                return;
            }
            else if (_traditionalTableString != null && _printedTraditionalLines != GetAllLinesOfTraditionalTable(_traditionalTableString))
            {
            }
            else
            {
                if (_codeWordShouldPrint == false)
                {
                    _codeTablePrinted = true;
                }
                else

                if (_codeTablePrinted == false && _allCodeWords.Count > 0)
                {
                    // Budget checks and wrap rules mirror the real grid: 5 rows to start, 3 rows
                    // to wrap, 2.5 rows per wrap and 5 rows charged when the grid completes. The
                    // same measuring calls are repeated, so cell widths, and therefore wraps,
                    // match the real pass.
                    nCWRows = totalRows - usedRows - lines - nTableRows;
                    if (nCWRows < 5)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }

                    currentY = Math.Max(currentY, printedArea.Top);
                    currentY = currentY + _rowSize;
                    currentY = currentY + 1.5f * _rowSize;

                    for (int i = _printedCodeWords; i < _allCodeWords.Count; i++)
                    {
                        if (_allCodeWords[_printedCodeWords].ValInt < 0)
                        {
                            strCodeWord = "";
                        }
                        else
                        {
                            strCodeWord = _allCodeWords[_printedCodeWords].Val;
                        }

                        itemlen = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(
                            _scanResult.HumanReadWords,
                            _allCodeWords[_printedCodeWords].Index, fontBoldPrint, false);

                        Size winSizeText = TextRenderer.MeasureText(strCodeWord,
                                    _printFont);

                        cellWidth = Math.Max(winSizeText.Width, itemlen) + 5; // 为了看着宽松点，多加了5个像素的余量

                        //最靠右了，下面一行
                        if (codeblackleft + cellWidth > printedArea.Width - 5)
                        {
                            nCWRows = totalRows - usedRows - lines - nTableRows;
                            if (nCWRows < 3)
                            {
                                codeblackleft = printedArea.Left;
                                _pageNumber++;
                                PrintDryRunCountPages(printedArea);
                                return;
                            }

                            currentY = currentY + 2.5f * _rowSize;
                            //最靠左
                            codeblackleft = printedArea.Left;
                            nTableRows += 2.5f;
                        }

                        tempRec.X = tempRec1.X = codeblackleft;
                        tempRec.Width = tempRec1.Width = cellWidth;
                        tempRec.Y = currentY;
                        tempRec1.Y = currentY + _rowSize;
                        tempRec.Height =
                            tempRec1.Height = _rowSize;

                        // 打印码字
                        fontBlackPrint = _printFont;
                        brushWrite = Brushes.Black;

                        SymbologyAndContent.SetFontTypeAndColorFormCodeWord(_allCodeWords[_printedCodeWords], ref fontBlackPrint, ref brushWrite);
                        offsetInCell = (tempRec.Width - TextRenderer.MeasureText(strCodeWord, fontBlackPrint).Width) / 2f;

                        //打印码字详情
                        List<Verifier.SymbolResult.HumanReadable> codeWordMeans =
                            SymbologyAndContent.GetHumanReadableWordsFromCodeWord(
                            _scanResult.HumanReadWords, _allCodeWords[_printedCodeWords].Index);

                        offsetInCell = (tempRec1.Width - itemlen) / 2f;
                        if (codeWordMeans.Count > 0)
                        {
                            float ubw = tempRec1.X + (int)offsetInCell;
                            for (int j = 0; j < codeWordMeans.Count; j++)
                            {
                                fontBlackPrint = _printFont;
                                brushWrite = Brushes.Black;
                                SymbologyAndContent.SetFontTypeAndColorFormHRWord(
                                    codeWordMeans[j], ref fontBlackPrint, ref brushWrite);

                                strPrinted = codeWordMeans[j].Val;
                                if (strPrinted.CompareTo(" ") == 0)
                                {
                                    if (((long)codeWordMeans[j].Flag & (long)HumanReadFlag.HR_HumanRead) != 0)
                                    {
                                        strPrinted = "[SP]";
                                    }
                                }
                                strPrinted = strPrinted + " ";
                                wordWidth = TextRenderer.MeasureText(strPrinted, fontBlackPrint).Width;
                                tempRec1.X = ubw;
                                tempRec1.Width = wordWidth;
                                ubw = ubw + wordWidth;
                            }
                        }

                        // 数据开始位置移动一步
                        codeblackleft = codeblackleft + cellWidth;

                        _printedCodeWords++;
                    }

                    if (_printedCodeWords == _allCodeWords.Count)
                    {
                        currentY = currentY + 2.5f * _rowSize;
                        //数据开始位置左移足够远
                        codeblackleft = printedArea.Left;
                        nTableRows += 5;
                        _codeTablePrinted = true;
                    }
                }
                else if (_allCodeWords.Count == 0)
                {
                    _codeTablePrinted = true;
                }
            }

            if (_codeTablePrinted == true)
            {
                if (_codeWordShouldPrint == false)
                {
                    _isECCCodeWordPrinted = true;
                }
                else

                if (_isECCCodeWordPrinted == false && _eccWordList.Count > 0)
                {
                    // 为了能看到行数对应关系，更新行数
                    currentY = Math.Max(currentY, (int)printedArea.Top);

                    // The ECC and decoder sections repeat the real pass's height tests in page
                    // units, including the two-row start and the three-rows-plus-5 wrap
                    // conditions, so breaks fall on the same words.
                    if (printedArea.Height - (currentY - printedArea.Top) < 2 * _rowSize)
                    {
                        codeblackleft = printedArea.Left;
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }
                    else
                    {
                        currentY = currentY + _rowSize;
                        nTableRows++;
                        // 从头开始写一行
                        codeblackleft = printedArea.Left; ;
                        for (int i = _printedEccWords; i < _eccWordList.Count; i++)
                        {
                            itemlen = TextRenderer.MeasureText(_eccWordList[i], _printFont).Width;
                            //最靠右了，下面一行
                            if (codeblackleft + itemlen > printedArea.Width - 5)
                            {
                                if (printedArea.Height - currentY < 3 * _rowSize + 5)
                                {
                                    codeblackleft = printedArea.Left;
                                    _pageNumber++;
                                    PrintDryRunCountPages(printedArea);
                                    return;
                                }
                                else
                                {
                                    currentY = currentY + _rowSize;
                                    //最靠左
                                    codeblackleft = printedArea.Left;
                                    nTableRows++;
                                }
                            }

                            // 数据开始位置移动一步
                            codeblackleft = codeblackleft + itemlen;
                            _printedEccWords++;
                        }

                        if (_printedEccWords == _eccWordList.Count)
                        {
                            currentY = currentY + 1.5f * _rowSize;
                            //数据开始位置左移足够远
                            codeblackleft = printedArea.Left;
                            _isECCCodeWordPrinted = true;
                            nTableRows += 1.5f;
                        }
                    }
                }
                else if (_eccWordList.Count == 0)
                {
                    _isECCCodeWordPrinted = true;
                }

            }


            if (_isECCCodeWordPrinted == true)
            {

                if (_isDecoderResultPrinted == false && _decoderResults.Count > 0)
                {
                    // 为了能看到行数对应关系，更新行数
                    currentY = Math.Max(currentY, (int)printedArea.Top);

                    if (printedArea.Height - (currentY - printedArea.Top) < 2 * _rowSize)
                    {
                        codeblackleft = printedArea.Left;
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }
                    else
                    {
                        currentY = currentY + _rowSize;
                        nTableRows++;
                        // 从头开始写一行
                        codeblackleft = printedArea.Left; ;
                        for (int i = _printedDecoderWords; i < _decoderResults.Count; i++)
                        {
                            brushWrite = Brushes.Black;
                            fontBlackPrint = _printFont;
                            SymbologyAndContent.SetFontTypeAndColorFormHRWord(_decoderResults[i], ref fontBlackPrint, ref brushWrite);
                            strCodeWord = _decoderResults[i].Val + " ";
                            itemlen = TextRenderer.MeasureText(strCodeWord, fontBlackPrint).Width;

                            //最靠右了，下面一行
                            if (codeblackleft + itemlen > printedArea.Width - 5)
                            {
                                if (printedArea.Height - currentY < 3 * _rowSize + 5)
                                {
                                    codeblackleft = printedArea.Left;
                                    _pageNumber++;
                                    PrintDryRunCountPages(printedArea);
                                    return;
                                }
                                else
                                {
                                    currentY = currentY + _rowSize;
                                    //最靠左
                                    codeblackleft = printedArea.Left;
                                    nTableRows++;
                                }
                            }
                            // 数据开始位置移动一步
                            codeblackleft = codeblackleft + itemlen;
                            _printedDecoderWords++;
                        }

                        if (_printedDecoderWords == _decoderResults.Count)
                        {
                            currentY = currentY + 1.5f * _rowSize;

                            //数据开始位置左移足够远
                            codeblackleft = printedArea.Left;
                            _isDecoderResultPrinted = true;
                            nTableRows += 1.5f;
                        }

                    }
                }
                else if (_decoderResults.Count == 0)
                {
                    _isDecoderResultPrinted = true;
                }

            }

            //打印扫描线
            if (_isDecoderResultPrinted == true)
            {
                if (_scanlinkPrinted == false && _imageOfScanlink != null)
                {
                    // 当前页面打印了多少行？： lines + nTableRows
                    nDelecteceRows = totalRows - usedRows - lines - nTableRows;

                    scanlinkHeight = _imageOfScanlink.Height;
                    float imgWidth = _imageOfScanlink.Width;

                    float imgAspect = imgWidth / scanlinkHeight;
                    // Same fit as the real pass: comparing the two ratios decides whether the
                    // width or the height is capped. Replacing the field here means the real pass
                    // measures the already fitted image.
                    float pageAspect = (float)(printedArea.Width - 10) / (float)_maxPageHeightWithoutHeader;
                    
                    if (imgAspect > pageAspect)
                    {
                        if (imgWidth > printedArea.Width - 10)
                        {
                            imgWidth = printedArea.Width - 10;
                            scanlinkHeight = imgWidth / imgAspect;
                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, imgWidth, scanlinkHeight);
                        }
                    }
                    else
                    {
                        if (scanlinkHeight > _maxPageHeightWithoutHeader)
                        {
                            scanlinkHeight = _maxPageHeightWithoutHeader;
                            imgWidth = scanlinkHeight * imgAspect;
                            _imageOfScanlink = Functions.ResizeImage(_imageOfScanlink, imgWidth, scanlinkHeight);
                        }
                    }
                    
                    // Needs its height in rows plus one row, as when printing; otherwise the image
                    // is counted onto the next page.
                    if (nDelecteceRows < scanlinkHeight / _rowSize + 1)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }
                    else
                    {
                        currentY = Math.Max(currentY, printedArea.Top);
                        
                        // Adds the 1.1-row gap, so the histogram and reflectance budgets subtract
                        // the same amount as on the real page.
                        scanlinkHeight = scanlinkHeight + 1.1f * _rowSize;
                        currentY = currentY + scanlinkHeight;
                       
                        _scanlinkPrinted = true;
                    }
                }
                else if (_imageOfScanlink == null )
                {
                    _scanlinkPrinted = true;
                }
            }


            if (_scanlinkPrinted == true)
            {
                // 打印当前页面的直方图
                if (_histoPrinted == false && _imageOfHistogram != null)
                {
                    // 条码图片占用nImageRows行
                    // 当前页面打印了多少行？： lines + nTableRows
                    nDelecteceRows = totalRows - usedRows - lines - nTableRows - scanlinkHeight / _rowSize;

                    nLines4Histo = _imageOfHistogram.Height;
                    // The histogram needs its pixel height in rows plus 3, as in OnPrintPage.
                    if (nDelecteceRows < nLines4Histo / _rowSize + 3)
                    {
                        _pageNumber++;
                        PrintDryRunCountPages(printedArea);
                        return;
                    }
                    else
                    {
                        currentY = Math.Max(currentY, printedArea.Top);
                        currentY = currentY + nLines4Histo + 3 * _rowSize;
                        _histoPrinted = true;
                    }
                }
                else if (_imageOfHistogram == null)
                {
                    _histoPrinted = true;
                }
            }

            // The reflectance image is the last item. If it fits, the recursion simply ends and
            // _pageNumber holds the total.
            if (_histoPrinted == true && _imageOfReflection != null)
            {
                // 打印当前页面的反射率
                // 反射率一共占据$_printedImageHeight行 
                // 条码图片占用nImageRows行
                // 直方图图占用nHistoRows行
                // 当前页面打印了多少行？： lines + nTableRows
                nDelecteceRows = totalRows - usedRows - lines - nTableRows - scanlinkHeight / _rowSize - (nLines4Histo / _rowSize + 3);

                // Needs its printed height in rows plus 5, as in OnPrintPage; otherwise one more
                // page is counted for it.
                if (nDelecteceRows < _printedImageHeight / _rowSize + 5)
                {
                    _pageNumber++;
                    PrintDryRunCountPages(printedArea);
                    return;
                }
                else
                {
                    currentY = Math.Max(currentY, printedArea.Top);
                }
            }
        }

        #endregion 打印内部方法函数
    }
}
