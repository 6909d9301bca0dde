/*
 * Prints a verification report for one scan result through the standard PrintDocument event
 * sequence. OnBeginPrint reads the number of signature fields from user configuration and resets
 * the layout state. The first OnPrintPage call fixes the printable band. InitPrint then builds an
 * ordered list of content components: header text, symbol characters, errors, code tables,
 * histogram and reflectance images, the symbol picture and child results. It builds a parallel
 * list of separate instances alongside it, and a dry run counts the pages. Each page draws the
 * footer, page counter and optional watermarks, then the header and as many components as fit.
 * OnEndPrint stores the page count, resets the counter and, except for preview, records a print
 * event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.Drawing;

using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    public partial class Text2DShortPrintDocument : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Defaults to 2. OnBeginPrint replaces it from configuration and forces any value outside
        /// 0..2 back to 2.
        /// </summary>
        private int _signatureFields = 2;

        /// <summary>
        /// Only the font family of this font is used per page, to build the 8 point fonts. The
        /// constructor sets Arial 10.
        /// </summary>
        private Font _printFont;
        private Font _normalFont;
        private bool _isContactPrint;
        /// <summary>
        /// When true, the header is drawn on every page instead of only on page 1.
        /// </summary>
        private bool _isHeaderRepeat;
        /// <summary>
        /// True by default, which reserves a three-line footer band at the bottom. False moves the
        /// band above the content, which starts three lines lower.
        /// </summary>
        private bool _isFileNameAtFooter;

        private bool _isFileModified;
        private string _fileNameText;

        /// <summary>
        /// When set, child results follow the main content after a page break, as long as the
        /// result has children and is not an Autodiscrimination measurement.
        /// </summary>
        private bool _isIndividuellPrint;
        private bool _isPrintSymbol;

        /// <summary>
        /// The result being printed. Its ResultID keys the histogram and reflectance tables, and
        /// its formatted GUID is logged when printing ends.
        /// </summary>
        private ResultNode _scanResult;
        private AdministrativeData _adminData;
        private CommentData _userData;
        private Image _imageOfSymbol;

        /// <summary>
        /// Images keyed by result Guid, added through AddReflectanceHash. Dispose disposes every
        /// stored image.
        /// </summary>
        private Hashtable _reflectionHash;
        /// <summary>
        /// Histogram images keyed by result Guid, added through AddHistogramHash. Dispose disposes
        /// them as well.
        /// </summary>
        private Hashtable _histogramHash;
        private Bitmap _imageOfScanLink;

        /// <summary>
        /// Recomputed on each page as the 8 point font height plus 10. One row of it is subtracted
        /// from the content height.
        /// </summary>
        private float _rowSize;

        private List<DecodedCodeWord> _allCodeWords;
        private List<string> _eccWordList;
        private List<HumanReadable> _decoderResults;

        /// <summary>
        /// Gates the code word table, the ECC code word table and both decoder result tables in
        /// InitPrint.
        /// </summary>
        private bool _codeTableShouldPrint;
        /// <summary>
        /// Content height left on the current page after the header, one row and 10 more units. It
        /// is recomputed on every page.
        /// </summary>
        private int _maxPageHeightWithoutHeader;

        /// <summary>
        /// Page count of the last finished job, saved in OnEndPrint.
        /// </summary>
        private int _lastTotalPages;
        /// <summary>
        /// Zero means the pages are not counted yet, which makes the first page run the dry run.
        /// Once it is positive, the footer shows "n / total".
        /// </summary>
        private int _totalPages;
        /// <summary>
        /// One-based number of the current page. The dry run advances it before it is reset to 1
        /// for the real pass.
        /// </summary>
        private int _pageNumber = 1;
        /// <summary>
        /// Bit flags, tested against DOCUMENTSTATUS.Demo and DOCUMENTSTATUS.PreRelease to decide
        /// which watermarks to draw.
        /// </summary>
        private int _isDemoResult;

        private int _marginBoudingWidth;
        private IDeviceContext _devContextTobePrinted;

        /// <summary>
        /// Set once in InitPrint, so every page shows the same "Printed on" time.
        /// </summary>
        private DateTime _printedDateTime;

        /// <summary>
        /// Ordered content drawn page by page. Each item tracks its own IsPrintingFinished state,
        /// and drawing always resumes at the first unfinished item.
        /// </summary>
        private List<PrintContentComponent> _allComponetsToPrint;
        /// <summary>
        /// InitPrint adds a separate instance of each item here, so this list and the real list
        /// never share per-item progress.
        /// </summary>
        private List<PrintContentComponent> _allComponetsToVirtualPrint;
        /// <summary>
        /// Zero means the layout limits are not yet computed for this job. The first OnPrintPage
        /// sets them.
        /// </summary>
        private int _printableAreaTop;
        private int _printableAreaBottom;
        /// <summary>
        /// Kept from OnBeginPrint, because a preview changes the page translation and skips the
        /// print event log.
        /// </summary>
        private PrintAction _printAction;


        #region "Attributes"

        public System.Drawing.Font PrintFont
        {
            get { return _printFont; }
            set { _printFont = value; }
        }

        public bool IsContactPrint
        {
            get { return _isContactPrint; }
            set { _isContactPrint = value; }
        }

        public bool IsIndividuellPrint
        {
            get { return _isIndividuellPrint; }
            set { _isIndividuellPrint = value; }
        }

        public bool IsPrintSymbol
        {
            get { return _isPrintSymbol; }
            set { _isPrintSymbol = value; }
        }

        public bool CodeTableShouldPrint
        {
            get { return _codeTableShouldPrint; }
            set { _codeTableShouldPrint = value; }
        }


        /// <summary>
        /// Read-only. OnPrintPage advances it and OnEndPrint resets it to 1.
        /// </summary>
        public int PageNumber
        {
            get { return _pageNumber; }
        }

        /// <summary>
        /// OnBeginPrint sets it back to 0 for every job, so the value is recounted on the first
        /// page.
        /// </summary>
        public int TotalPages
        {
            get { return _totalPages; }
            set { _totalPages = value; }
        }

        public bool IsHeaderRepeat
        {
            get { return _isHeaderRepeat; }
            set { _isHeaderRepeat = value; }
        }

        public bool IsFileModified
        {
            get { return _isFileModified; }
            set { _isFileModified = value; }
        }

        public string FileNameText
        {
            get { return _fileNameText; }
            set { _fileNameText = value; }
        }

        public bool IsFileNameAtFooter
        {
            get { return _isFileNameAtFooter; }
            set { _isFileNameAtFooter = value; }
        }

        /// <summary>
        /// An integer of DOCUMENTSTATUS bit flags rather than a boolean.
        /// </summary>
        public int IsDemoResult
        {
            get { return _isDemoResult; }
            set { _isDemoResult = value; }
        }

        public ResultNode ScanResult
        {
            get { return _scanResult; }
            set { _scanResult = value; }
        }

        public AdministrativeData AdminData
        {
            get { return _adminData; }
            set { _adminData = value; }
        }

        public CommentData UserData
        {
            get { return _userData; }
            set { _userData = value; }
        }

        public Image ImageOfSymbol
        {
            get { return _imageOfSymbol; }
            set { _imageOfSymbol = value; }
        }

        /// <summary>
        /// When not null, InitPrint adds it as an image that may be drawn smaller.
        /// </summary>
        public Bitmap ImageOfScanLink
        {
            get { return _imageOfScanLink; }
            set { _imageOfScanLink = value; }
        }

        #endregion

        /// <summary>
        /// Sets up the default fonts and empty collections. By default the header is not repeated
        /// and the file name goes into the bottom footer.
        /// </summary>
        public Text2DShortPrintDocument()
            : base()
        {
            _printFont = new System.Drawing.Font("Arial", 10);
            _normalFont = new System.Drawing.Font("Arial", 8);
            _isHeaderRepeat = false;
            _isFileNameAtFooter = true;

            _allCodeWords = new List<DecodedCodeWord>();
            _eccWordList = new List<string>();
            _decoderResults = new List<HumanReadable>();
            _reflectionHash = new Hashtable();
            _histogramHash = new Hashtable();

            _allComponetsToPrint = new List<PrintContentComponent>();
            _allComponetsToVirtualPrint = new List<PrintContentComponent>();


        }


        //
        // evoked at the beginning of print process
        //
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // A missing node or attribute, or text that is not a number, throws and is ignored.
            // The value from the default or the previous job then stays.
            try
            {
                _signatureFields = System.Int32.Parse(Configuration.User.Xml["PRINT"].Attributes["SIGNATUREFIELDS"].Value);
            }
            catch
            {
            }

            // Out-of-range values fall back to the default, for example 3 or -1 becomes 2.
            if (_signatureFields < 0 || _signatureFields > 2)
            {
                _signatureFields = 2;
            }

            // Stored because OnPrintPage receives only PrintPageEventArgs, which has no
            // PrintAction.
            _printAction = e.PrintAction;
            // Moves the Graphics origin to the margins. OnPrintPage translates back by
            // MarginBounds, so drawing can use page coordinates taken from MarginBounds.
            this.OriginAtMargins = true;

            // Zero makes the first OnPrintPage compute the layout limits for this job.
            _printableAreaTop = 0;

            // Zero makes the first OnPrintPage build the content and count the pages.
            _totalPages = 0; // calc. total pages 
        }

        //
        // write the event info
        //
        protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnEndPrint(e);

            // After the last page, _pageNumber holds the final page number, so it becomes the
            // job's page count.
            _lastTotalPages = _pageNumber;
            _pageNumber = 1;  // set back to 1

            // Previews are not recorded. Only real print jobs pass the printer name, document name
            // and formatted result id to the data server client.
            if (_printAction != PrintAction.PrintToPreview)
            {

                //
                // write to event log/events/MeasurementPrint
                // screen result id

                string resultId = Verifier.SymbolResult.Functions.FormatGUID(_scanResult);

                Ixberel.VrfDataServerClient.VrfDataServerDllClient.startWritePrintEventThread(this.PrinterSettings.PrinterName, this.DocumentName, resultId);
            }


        }


        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal releases the managed content. The three lists are cleared and
            // set to null.
            if (disposing)
            {
                if (_allCodeWords != null)
                {
                    _allCodeWords.Clear();
                    _allCodeWords = null;
                }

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

                Image image = null;

                IDictionaryEnumerator hashEnumerator;

                //
                // dispose reflectance images --> will be created every time new
                //
                hashEnumerator = (IDictionaryEnumerator)_reflectionHash.GetEnumerator();

                while (hashEnumerator.MoveNext())
                {
                    image = (Image)hashEnumerator.Value;

                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }
                }


                //
                // dispose histogram images --> will be created every time new
                //
                hashEnumerator = (IDictionaryEnumerator)_histogramHash.GetEnumerator();

                while (hashEnumerator.MoveNext())
                {
                    image = (Image)hashEnumerator.Value;

                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }
                }



            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws one page: the footer, the watermarks, the header when due, and then content
        /// components until one runs out of room, a NewPage item is reached or all are finished.
        /// </summary>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);


            // PageSettings.PrintableArea is reported in portrait orientation. For landscape the
            // rectangle below swaps X with Y and Width with Height.
            RectangleF printableArea = e.PageSettings.PrintableArea;
            // Mono reports no printable area; the whole paper is then printable.
            if (printableArea.IsEmpty) printableArea = new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
            var printableRect = new RectangleF(e.PageSettings.Landscape ? printableArea.Y : printableArea.X,
                                               e.PageSettings.Landscape ? printableArea.X : printableArea.Y,
                                               e.PageSettings.Landscape ? printableArea.Height : printableArea.Width,
                                               e.PageSettings.Landscape ? printableArea.Width : printableArea.Height);

            // Undoes the margin offset set up by OriginAtMargins. In preview the printable-area
            // origin is added too, while for real printing that term is zero.
            e.Graphics.TranslateTransform((_printAction == PrintAction.PrintToPreview ? printableRect.X : 0) - e.MarginBounds.X,
                              (_printAction == PrintAction.PrintToPreview ? printableRect.Y : 0) - e.MarginBounds.Y);

            var marginRect = (RectangleF)e.MarginBounds;

            // Cuts the margin rectangle back to the printable area wherever a margin reaches past
            // it. The float edges are then truncated to integers.
            marginRect.Intersect(printableRect);
            var marginBounds = new Rectangle((int)marginRect.X, (int)marginRect.Y, (int)marginRect.Width, (int)marginRect.Height);

            int pageHeight;

            string addText = "";

            Font normalFont = new Font(_printFont.FontFamily, 8.0F);
            Font boldSmallFont = new Font(normalFont, FontStyle.Bold);
            Font boldUnderlineSmallFont = new Font(normalFont, FontStyle.Bold | FontStyle.Underline);

            Size size;
            int left = marginBounds.Left;
            float top = 0;

            // For example, a font height of 12.5 gives a row size of 22.5.
            _rowSize = normalFont.GetHeight(e.Graphics) + 10F;

            int pagewidth;


            //
            // measure the font
            //
            size = TextRenderer.MeasureText(e.Graphics, "Barcode Verification Report", normalFont);
            // The height of one line of the 8 point font is the unit used to size the footer band.
            pageHeight = size.Height;

            // Runs once per job. A band of three text lines is taken from the bottom or the top.
            // For example, a margin bottom of 1000 and a line height of 13 give a content bottom
            // of 961.
            if (_printableAreaTop == 0)
            {
                if (_isFileNameAtFooter == true)
                {
                    _printableAreaTop = marginBounds.Top;
                    _printableAreaBottom = marginBounds.Bottom - 3 * pageHeight;

                }
                else
                {
                    _printableAreaTop = marginBounds.Top + 3 * pageHeight;
                    _printableAreaBottom = marginBounds.Bottom;
                }
            }


            //
            // print the number oh pages
            //
            if (_pageNumber == 1 & _totalPages == 0)
            {
                // InitPrint builds both component lists, and the dry run advances _pageNumber over
                // them. The result becomes the total and the counter restarts at 1.
                InitPrint(marginBounds.Width, e.Graphics);
                PrintDryRunCountPages(e.Graphics, marginBounds);
                _totalPages = _pageNumber;
                _pageNumber = 1;
            }

            //
            // Footer string
            //
            if (_isFileNameAtFooter)
            {
                // The footer starts two lines above the margin bottom plus 5, inside the reserved
                // band. For example, 1000 - 26 + 5 = 979.
                top = marginBounds.Bottom - 2.0F * pageHeight + 5.0F;
            }
            else
            {
                // With the footer at the top, it starts 5 units above the top margin.
                top = marginBounds.Top - 5.0F;
            }


            // The translated title gets a footer suffix. Its measured width places the blue
            // underlined URL directly after it.
            addText = "Barcode Verification Report";
            Localizator.Translate("Global.VerificationReport", ref addText);
            addText += Verifier.SymbolResult.Functions.BRARIVOFooter;
            size = TextRenderer.MeasureText(e.Graphics, addText, boldSmallFont);
            pagewidth = size.Width;

            e.Graphics.DrawString(addText, boldSmallFont, Brushes.Black, left, top, new StringFormat());
            e.Graphics.DrawString(Verifier.SymbolResult.Functions.BRARIVOFooterUrl, boldUnderlineSmallFont, Brushes.Blue, left + pagewidth, top, new StringFormat());

            // Builds text such as "Page  3 / 7". The "/ total" part is left out while the total is
            // still 0.
            addText = "Page";
            Localizator.Translate("Global.Page", ref addText);
            addText = addText + "  " + _pageNumber.ToString();

            if (_totalPages > 0)
            {
                addText = addText + " / " + _totalPages.ToString();
            }

            // Right-aligns the page text by subtracting its measured width from the right margin
            // edge.
            left = left + marginBounds.Width - TextRenderer.MeasureText(e.Graphics, addText, normalFont).Width;
            e.Graphics.DrawString(addText, boldSmallFont, Brushes.Black, left, top, new StringFormat());

            // The second footer line sits one text height plus 3 below the first.
            top += TextRenderer.MeasureText(e.Graphics, addText, normalFont).Height + 3;

            addText = "Printed on";
            Localizator.Translate("Global.PrintedOn", ref addText);
            addText = addText + " " + DateTimeFormatHelper.FormatDateAndTime(_printedDateTime);

            // Here left is an offset from the left margin. It doubles as the width available to
            // the file name.
            left = marginBounds.Width - TextRenderer.MeasureText(e.Graphics, addText, normalFont).Width;
            e.Graphics.DrawString(addText, normalFont, Brushes.Black, marginBounds.Left + left, top, new StringFormat());

            // The file name may use the space left of the date minus a 10 unit gap.
            int ccount = (int)(left - 10);
            string textline = this.DocumentName + ".tws";
            try
            {
                List<string> allLines = new List<string>();
                // If the name wraps into more than one line, the first line loses 5 characters and
                // gets "...". Any exception keeps the full name.
                Verifier.SymbolResult.Functions.GetTextsPerLine(e.Graphics, textline, normalFont, ccount, true, ref allLines);

                if (allLines.Count > 1)
                {
                    textline = allLines[0].Substring(0, allLines[0].Length - 5) + "...";
                }

            }
            catch
            {

            }


            left = marginBounds.Left;
            e.Graphics.DrawString(textline, normalFont, Brushes.Black, left, top, new StringFormat());

            // Watermark text is drawn in 40 point italic with half-transparent yellow.
            Font textFont1 = new Font("Arial", 40, FontStyle.Italic);
            SolidBrush transparentBrush = new SolidBrush(Color.FromArgb(128, Color.Yellow));

            // j is the vertical position of the next watermark. With both flags set, "D E M O"
            // appears at 50 and at the margin height, and "PRE RELEASE" at 100.
            int j = 50;
            if ((_isDemoResult & (int)DOCUMENTSTATUS.Demo) != 0)
            {
                e.Graphics.DrawString("D E M O", textFont1, transparentBrush, (int)(0.5 * marginBounds.Width), j, new StringFormat());
                e.Graphics.DrawString("D E M O", textFont1, transparentBrush, (int)(0.5 * marginBounds.Width), (int)marginBounds.Height, new StringFormat());

                j += 50;
            }

            if ((_isDemoResult & (int)DOCUMENTSTATUS.PreRelease) != 0)
            {
                e.Graphics.DrawString("PRE RELEASE", textFont1, transparentBrush, (int)(0.25 * marginBounds.Width), j, new StringFormat());
            }



            if (_pageNumber >= 190)
            {
                e.HasMorePages = false;
            }



            left = marginBounds.Left;
            top = _printableAreaTop;

            float headerHeight = 0;

            // The header is drawn into the content band on page 1, or on every page when it
            // repeats. The content then starts below it.
            if (_pageNumber == 1 || _isHeaderRepeat == true)
            {
                headerHeight = this.PrintDocumentHeader(e.Graphics, new Rectangle(marginBounds.Left, _printableAreaTop, marginBounds.Width, _printableAreaBottom - _printableAreaTop), true);

                top = top + headerHeight;

                // For example, a band of 901, a header of 200 and a row of 22.5 give 901 - 200 -
                // 22.5 - 10 = 668.
                _maxPageHeightWithoutHeader = (int)(_printableAreaBottom - _printableAreaTop - headerHeight - _rowSize - 10);
            }
            else
            {
                headerHeight = 0;

                _maxPageHeightWithoutHeader = (int)(_printableAreaBottom - _printableAreaTop - _rowSize - 10);
            }

            // With no components only the footer and header are drawn, and no further page is
            // requested here.
            if (_allComponetsToPrint == null)
            {
                return;
            }

            if (_allComponetsToPrint.Count == 0)
            {
                return;
            }


            bool drawStateFinished;


            // Each pass picks the first unfinished component and draws it from top. The loop ends
            // once the last component reports finished.
            int i = -1;
            Rectangle useRect = new Rectangle(marginBounds.Left, _printableAreaTop, marginBounds.Width, _printableAreaBottom - _printableAreaTop);
            do
            {
                for (int j2 = 0; j2 < _allComponetsToPrint.Count; j2++)
                {
                    if (_allComponetsToPrint[j2].IsPrintingFinished == false)
                    {
                        i = j2;
                        break;
                    }
                }

                if (i >= 0)
                {
                    // DrawIt advances top by reference. It returns false when the component did
                    // not fit, and that component resumes on the next page.
                    drawStateFinished = _allComponetsToPrint[i].DrawIt(e.Graphics, useRect, ref top, headerHeight, true);

                    if (drawStateFinished == false)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;

                        return;
                    }

                    //
                    // new page
                    // 
                    if (_allComponetsToPrint[i].TypeOfContent == PrintContentType.NewPage)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;

                        return;
                    }

                }

            } while (_allComponetsToPrint[_allComponetsToPrint.Count - 1].IsPrintingFinished == false);


        }

        /// <summary>
        /// A null image is ignored. Hashtable.Add throws on a Guid that is already present. The
        /// document disposes the stored image in Dispose.
        /// </summary>
        public void AddReflectanceHash(Guid measureid, Image reflectanceImage)
        {
            if (reflectanceImage != null)
            {
                _reflectionHash.Add(measureid, reflectanceImage);
            }
        }

        /// <summary>
        /// Works like AddReflectanceHash, but for histogram images.
        /// </summary>
        public void AddHistogramHash(Guid measureid, Image histoImage)
        {
            if (histoImage != null)
            {
                _histogramHash.Add(measureid, histoImage);
            }
        }

        /// <summary>
        /// The body is empty, so the text passed in is ignored.
        /// </summary>
        public void AddDetailedEva1DHash(Guid measureid, string detailedEva)
        {
        }

        //
        // Initialize print - :
        //                     - Result's attatched data
        //
        private void InitPrint(int marginBoundWidth, IDeviceContext devContxt)
        {
            // The timestamp shown as "Printed on" on every page.
            _printedDateTime = System.DateTime.Now;

            _pageNumber = 1;

            _marginBoudingWidth = marginBoundWidth;
            _devContextTobePrinted = devContxt;

            int addsize = 0;

            PrintContentComponent printComponent = null;
            PrintContentComponent printComponent2 = null;
            string printText;

            //
            // header information
            //
            try
            {
                // Header text component. Every section is added twice, as separate instances to
                // each list. Each section has its own try/catch, so a failing section is left out
                // while the rest still prints.
                printText = CreatePrintContent(devContxt, marginBoundWidth, _scanResult, true, true, ref addsize);
                printComponent = new PrintContentComponent(PrintContentType.TextWithHeader, printText, null, null, _scanResult);
                _allComponetsToPrint.Add(printComponent);

                printComponent2 = new PrintContentComponent(PrintContentType.TextWithHeader, printText, null, null, _scanResult);
                _allComponetsToVirtualPrint.Add(printComponent2);

            }
            catch
            {

            }


            //
            // symbol character - only in case of 2D symbols
            //
            Image useImage = null;
            Image useImage2 = null;

            // The scan image goes beside the symbol characters, except for Autodiscrimination
            // results. Those, or any exception, leave the image null.
            try
            {
                if (_scanResult.MeasureType != MeasureTypes.Autodiscrimination)
                {
                    useImage = _scanResult.ScanImage;
                }
            }
            catch
            {
            }

            try
            {
                string text = Create2DSymbolCharacter(_scanResult);

                // A symbol character block is added only when the generated text is not empty.
                if (text.Length > 0)
                {
                    printComponent = new PrintContentComponent(PrintContentType.TextBlockWithImage, text, useImage, "", _scanResult);
                    _allComponetsToPrint.Add(printComponent);

                    printComponent2 = new PrintContentComponent(PrintContentType.TextBlockWithImage, text, useImage, "", _scanResult);
                    _allComponetsToVirtualPrint.Add(printComponent2);
                }
            }
            catch
            {
            }

            //
            // error list
            //
            try
            {
                // Error list, structure check and ADB info are joined into one text component.
                // Each part can fail on its own without losing the others.
                string text = "";

                printText = "";

                try
                {
                    text = this.CreateErrorList(devContxt, marginBoundWidth, _scanResult);

                    if (text.Length > 0)
                    {
                        printText += text;
                    }
                }
                catch
                {
                }


                try
                {
                    text = this.CreateStructureCheckInfo(devContxt, marginBoundWidth, _scanResult);

                    if (text.Length > 0)
                    {
                        printText += text;
                    }
                }
                catch
                {
                }

                try
                {
                    text = this.CreateADBInfo(devContxt, marginBoundWidth, _scanResult);

                    if (text.Length > 0)
                    {
                        printText += text;
                    }
                }
                catch
                {
                }

                //
                // errors first
                //
                if (printText.Length > 0)
                {
                    printComponent = new PrintContentComponent(PrintContentType.Text, printText, null, "", _scanResult);
                    _allComponetsToPrint.Add(printComponent);

                    printComponent2 = new PrintContentComponent(PrintContentType.Text, printText, null, "", _scanResult);
                    _allComponetsToVirtualPrint.Add(printComponent2);
                }

            }
            catch
            {
            }

            //
            // code table
            //
            try
            {
                // The code table is added only when the flag is set and the result has at least
                // one code word.
                if (_codeTableShouldPrint && _scanResult != null && _scanResult.CodeWords != null && _scanResult.CodeWords.AllWords != null && _scanResult.CodeWords.AllWords.Count > 0)
                {
                    printComponent = new PrintContentComponent(PrintContentType.SelfDrawCodeTable, "", null, "", _scanResult);
                    _allComponetsToPrint.Add(printComponent);

                    printComponent2 = new PrintContentComponent(PrintContentType.SelfDrawCodeTable, "", null, "", _scanResult);
                    _allComponetsToVirtualPrint.Add(printComponent2);

                }

            }
            catch
            {
            }

            //
            // ECC code word table
            //
            try
            {
                if (_codeTableShouldPrint)
                {
                    // The ECC code word table is added only for 2D results.
                    Scan2DResult scan2DOne = _scanResult as Scan2DResult;

                    if (scan2DOne != null)
                    {
                        printComponent = new PrintContentComponent(PrintContentType.SelfDrawECCCodeWord, "", null, "", _scanResult);
                        _allComponetsToPrint.Add(printComponent);

                        printComponent2 = new PrintContentComponent(PrintContentType.SelfDrawECCCodeWord, "", null, "", _scanResult);
                        _allComponetsToVirtualPrint.Add(printComponent2);
                    }
                }
            }
            catch
            {
            }

            //
            // decoder outcome table
            //
            try
            {
                // Adds two components when decoded words exist: the decoder result table and the
                // detailed human-readable table.
                if (_codeTableShouldPrint && _scanResult != null && _scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords.Count > 0)
                {
                    //
                    // decoder result
                    // 
                    printComponent = new PrintContentComponent(PrintContentType.SelfDrawDecoderResult, "", null, "", _scanResult);
                    _allComponetsToPrint.Add(printComponent);

                    printComponent2 = new PrintContentComponent(PrintContentType.SelfDrawDecoderResult, "", null, "", _scanResult);
                    _allComponetsToVirtualPrint.Add(printComponent2);


                    //
                    // detailed result
                    // 
                    printComponent = new PrintContentComponent(PrintContentType.SelfDrawHRDetailed, "", null, "", _scanResult);
                    _allComponetsToPrint.Add(printComponent);

                    printComponent2 = new PrintContentComponent(PrintContentType.SelfDrawHRDetailed, "", null, "", _scanResult);
                    _allComponetsToVirtualPrint.Add(printComponent2);

                }
            }
            catch
            {
            }

            //
            // reflectance image and diagram
            //
            try
            {
                string text;

                // No histogram for TransmissionRate or Resolution. The caption is "Histogram" by
                // default, "Grid Histogram" for DPM 2D results and "Grayscale Histogram" for other
                // 2D results.
                if (_scanResult.MeasureType != MeasureTypes.TransmissionRate && _scanResult.MeasureType != MeasureTypes.Resolution && _histogramHash != null && _histogramHash.ContainsKey(_scanResult.ResultID))
                {
                    Image histogramImage = (Image)_histogramHash[_scanResult.ResultID];

                    if (histogramImage != null)
                    {

                        text = Localizator.Translate("SymbolResult.Text.Histogram", "Histogram") + ":";

                        if (_scanResult is Scan2DResult)
                        {
                            if ((_scanResult as Scan2DResult).IsDPM == true)
                            {
                                text = Localizator.Translate("SymbolResult.Text.GridHistogram", "Grid Histogram") + ":";
                            }
                            else
                            {
                                text = Localizator.Translate("SymbolResult.Text.GrayscaleHistogram", "Grayscale Histogram") + ":";

                            }


                        }

                        printComponent = new PrintContentComponent(PrintContentType.Image, "", histogramImage, text, _scanResult);
                        _allComponetsToPrint.Add(printComponent);

                        printComponent2 = new PrintContentComponent(PrintContentType.Image, "", histogramImage, text, _scanResult);
                        _allComponetsToVirtualPrint.Add(printComponent2);

                    }

                }
            }
            catch
            {
            }


            try
            {
                string text;

                // The reflectance profile is looked up by the result's ResultID, as stored through
                // AddReflectanceHash.
                if (_reflectionHash != null && _reflectionHash.ContainsKey(_scanResult.ResultID))
                {
                    Image reflectionImage = (Image)_reflectionHash[_scanResult.ResultID];

                    if (reflectionImage != null)
                    {
                        text = Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", "Bar code reflectance profile") + ":";

                        printComponent = new PrintContentComponent(PrintContentType.Image, "", reflectionImage, text, _scanResult);
                        _allComponetsToPrint.Add(printComponent);

                        printComponent2 = new PrintContentComponent(PrintContentType.Image, "", reflectionImage, text, _scanResult);
                        _allComponetsToVirtualPrint.Add(printComponent2);
                    }
                }
            }
            catch
            {
            }

            //
            // image of scan link
            //
            try
            {
                if (_imageOfScanLink != null)
                {
                    printComponent = new PrintContentComponent(PrintContentType.ImageCanBeDrawnSmaller, "", _imageOfScanLink, "", _scanResult);
                    _allComponetsToPrint.Add(printComponent);

                    printComponent2 = new PrintContentComponent(PrintContentType.ImageCanBeDrawnSmaller, "", _imageOfScanLink, "", _scanResult);
                    _allComponetsToVirtualPrint.Add(printComponent2);
                }
            }
            catch
            {
            }

            //
            // image of result - not possible of resolution and transmission yet
            //
            try
            {
                string text;

                // No picture for TransmissionRate or DotMatrixReflectanceResolution. A clone is
                // scaled so the result's own image keeps its size.
                if (_scanResult.MeasureType != MeasureTypes.TransmissionRate && _scanResult.MeasureType != MeasureTypes.DotMatrixReflectanceResolution)
                {
                    useImage2 = (Image)_scanResult.ScanImage.Clone();

                    if (useImage2 != null)
                    {
                        float maxwidth; // wg 100/.../500 pixels
                        float factor;
                        float realh;

                        // Width in pixels times 100 divided by dpi, clamped to 50..500, with the
                        // height kept to the aspect ratio. For example, 600x300 pixels at 300 dpi
                        // give 200x100, and 3000 pixels at 300 dpi clamp to 500.
                        maxwidth = useImage2.Width * 100 / useImage2.HorizontalResolution;

                        factor = (float)useImage2.Height / (float)useImage2.Width;

                        if (maxwidth > 500)
                        {
                            maxwidth = 500;
                        }
                        else
                            if (maxwidth < 50)
                        {
                            maxwidth = 50;
                        }

                        realh = factor * maxwidth;

                        // Functions.Preview receives the clone and the target size rounded to
                        // whole units.
                        useImage2 = Ixberel.Drawing.Functions.Preview(useImage2, System.Drawing.Size.Round(new System.Drawing.SizeF(maxwidth, realh)));

                        text = Localizator.Translate("SymbolResult.Text.BarCodePicture", "Bar code picture") + ":";

                        printComponent = new PrintContentComponent(PrintContentType.ImageCanBeDrawnSmaller, "", useImage2, text, _scanResult);
                        _allComponetsToPrint.Add(printComponent);

                        printComponent2 = new PrintContentComponent(PrintContentType.ImageCanBeDrawnSmaller, "", useImage2, text, _scanResult);
                        _allComponetsToVirtualPrint.Add(printComponent2);
                    }
                }
            }
            catch
            {
            }

            //
            // individual print results
            //
            if (_isIndividuellPrint && _scanResult.ChildResults != null && _scanResult.ChildResults.Count > 0 && _scanResult.MeasureType != MeasureTypes.Autodiscrimination)
            {
                // Child results begin on a new page. The page break component carries no result.
                printComponent = new PrintContentComponent(PrintContentType.NewPage, "", null, "", null);
                _allComponetsToPrint.Add(printComponent);

                printComponent2 = new PrintContentComponent(PrintContentType.NewPage, "", null, "", null);
                _allComponetsToVirtualPrint.Add(printComponent2);

                InitIndividualMeasures(_scanResult, marginBoundWidth, devContxt);


            }

            // remove last <newpage> - not so nice that to see at the preview
            try
            {
                // A trailing page break is removed from both lists, so the last page is not blank.
                // On an empty list the index throws and the catch skips this step.
                if (_allComponetsToPrint[_allComponetsToPrint.Count - 1].TypeOfContent == PrintContentType.NewPage)
                {
                    _allComponetsToPrint.RemoveAt(_allComponetsToPrint.Count - 1);
                    _allComponetsToVirtualPrint.RemoveAt(_allComponetsToVirtualPrint.Count - 1);
                }
            }
            catch
            {
            }
        }
    }
}
