/*
 * Lays out tab-separated report text, an optional column table, a histogram image and a
 * reflectance image as printed pages. Callers set the font, strings, images and ViewType through
 * the properties before printing. OnBeginPrint resets the page counters and flags and reopens
 * readers over the report and table strings. The print framework then calls OnPrintPage once per
 * page for as long as HasMorePages comes back true. Each call draws the page number and the
 * header, then continues from where the previous page stopped: first the report lines, then the
 * table, then the histogram, then the reflectance graph, with the readers and flags holding the
 * progress between pages.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using Verifier.Device;



namespace Verifier.Controls
{
    /// <summary>
    /// Class which holds the customized print document which can print in text mode, but differently
    /// compared with the base print document. 
    /// </summary>
    class DiffTextPrintDocument : PrintDocument
    {
        #region Attributes

        /// <summary>
        /// Every string is drawn and measured with this font, including the table rule width taken
        /// in the TraditionalTableString setter, so assign the font before the table string.
        /// OnEndPrint disposes it.
        /// </summary>
        Font                _printFont;                 //Font for prints.
        int                 _nMarginX;                  //Left page Margin.
        int                 _nMarginY;                  //Top page Margin.
        bool                _isPrintPreview;            //Tells if the current preview printed (neccessary because printpreview control also calls OnPrintPage()).
        bool                _realPrintForPreview;       //Tells if the report was already rendered completely for the preview
        /// <summary>
        /// This is also set when there is no histogram image, so the reflectance graph step can
        /// still run.
        /// </summary>
        bool                _histoPrinted;              //True if histogram was printed
        string              _printString;               //Program text which should be printed out
        string              _headerString;              //Heading Information (optional) about the programm data
        string              _traditionalTableString;    //Program text of the tradtional table
        int                 _traditionalTableColumns;   //Count of columns of the traditional table
        /// <summary>
        /// This is the measured width of the table's first "___" line plus 5. OnPrintPage divides
        /// it by _traditionalTableColumns to get the width of one table slot.
        /// </summary>
        int                 _traditionalTableWidth = 0; //Width of traditional table
        /// <summary>
        /// The image helpers use this as a vertical step: each caption sits two steps below the
        /// image block's top, and each image sits four steps below it.
        /// </summary>
        int                 _rowSize = 20;              //Default row height for a property row (label and value)
        /// <summary>
        /// Unlike tableCount in OnPrintPage, this counts across pages. Once it equals the table
        /// string's total line count, the table is treated as finished and the images may follow.
        /// </summary>
        int                 _printedTraditionalLines = 0;//How many traditional lines were already printed
        string              _viewType;
        /// <summary>
        /// The readers live across OnPrintPage calls, so each page resumes at the next unread line.
        /// OnBeginPrint recreates them for every job.
        /// </summary>
        StringReader        _stringToPrint;             //Holds the desired program text
        StringReader        _tableToPrint;              //Holds the traditional table

        Image               _imageOfReflection;         //Image of the relfectance profile
        Image               _imageOfHistogram;          //Image of the histogram
        ArrayList       _reflectionsData;           //Reflectionsdata was used to create image


        /// <summary>
        /// Column widths are in character units; each is multiplied by the font's Size to get a
        /// horizontal offset. With Arial 10, column 1 is 22 * 10 = 220 past the left margin, and
        /// the end of column 3 is 220 + 50 + 100 = 370.
        /// </summary>
        int                 _column_1_Length = 22;
        int                 _column_2_Length = 5;
        int                 _column_Multi_2_Length = 3;
        int                 _column_3_Length = 10;
        int                 _column_4_Length = 17;
        int                 _column_5_Length = 3;

        /// <summary>
        /// This is drawn in the top corner of each page and incremented wherever a page asks for a
        /// following page.
        /// </summary>
        int                 _pageNumber = 1;

        #endregion

        #region Properties
        /// <summary>
        /// Font instance for drawing of the text
        /// </summary>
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
        /// Pixels the margins in x direction has to be
        /// </summary>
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

        /// <summary>
        /// Pixels the margins in y direction has to be
        /// </summary>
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

        /// <summary>
        /// Is the actual print out PrintPreview?
        /// </summary>
        public bool IsPrintPreview
        {
            get
            {
                return _isPrintPreview;
            }
            set
            {
                _isPrintPreview = value;
            }
        }

        /// <summary>
        /// Stets the height of a standard row in the targeet media.
        /// If it is printed in preview row size is the approximagte pixels on the screen.
        /// So row size changes in preview screen
        /// </summary>
        public int RowSize
        {
            get
            {
                return _rowSize;
            }
            set
            {
                _rowSize = value;
            }
        }

        /// <summary>
        /// String values which are printed out
        /// like ANSI/CETEC program or other string values.
        /// </summary>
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
        /// Heading data about the format
        /// </summary>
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
        /// Traditional table string like the table of charcaters for micro pdf
        /// </summary>
        public string TraditionalTableString
        {
            get
            {
                return _traditionalTableString;
            }
            set
            {
                _traditionalTableString = value;

                // The setter scans for the first line that starts with "___" and stores its
                // measured width. If no such line exists, the previous width (initially 0) is
                // kept. The value must be non-null, because StringReader does not accept null.
                StringReader sr = new StringReader(_traditionalTableString);
                string line;
                do
                {
                    line = sr.ReadLine();
                    if (line != null && line.StartsWith("___"))
                    {
                        // For example, a rule line that measures 400 gives a table width of 405.
                        // With 11 columns, each slot is 405 / 11 = 36 after integer division.
                        _traditionalTableWidth = TextRenderer.MeasureText(line, _printFont).Width + 5;
                        break;
                    }
                } while (line != null);
            }
        }

        /// <summary>
        /// Count of columns of traditional table like 11 for micro pdf
        /// </summary>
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
        /// Image of relfectance Image
        /// </summary>
        public Image ImageOfReflection
        {
            get
            {
                return _imageOfReflection;
            }
            set
            {
                _imageOfReflection = value;
            }
        }

        /// <summary>
        /// Image of Histogram Image
        /// </summary>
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
        /// Data which was used to create reflecate image
        /// </summary>
        public ArrayList ReflectionsData
        {
            get
            {
                return _reflectionsData;
            }
            set
            {
                // A null value is ignored, so the earlier points stay in place. Every element must
                // be a PointF, or the foreach cast throws.
                if (value != null)
                {

                    if (_reflectionsData == null)
                    {
                        // The capacity of 10 is only an initial size; the list grows as needed.
                        _reflectionsData = new ArrayList(10);
                    }




                    // The list is cleared before it is refilled, so repeated assignments replace
                    // the points instead of adding to them. The document keeps its own list, so
                    // later changes to the caller's ArrayList do not reach it.
                    _reflectionsData.Clear(); ;
                    foreach (PointF pnt in value)
                    {
                        _reflectionsData.Add(pnt);
                    }
                }

            }
        }


        /// <summary>
        /// Style of printed data "TextReport", "MultiReport", "StackedReport"
        /// </summary>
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


        #endregion
        

        #region Constructor
        /// <summary>
        /// Default print document which prints in text mode with a special
        /// page and a special printable area
        /// </summary>
        public DiffTextPrintDocument()
        {
            // This is the default font for text and measurement. Replace it through PrintFont
            // before setting TraditionalTableString.
            _printFont = new Font("Arial", 10);

            // This placeholder is printed as the whole report when no PrintString is assigned.
            _printString = "NOTHING TO PRINT";
            // The default view selects the label-plus-right-aligned-columns layout in OnPrintPage.
            _viewType = "TextReport";
        }
        #endregion

        #region PrintMethods

        /// <summary>
        /// Begin print method which creates the stringtoPrint (instance of StringReader)
        /// </summary>
        /// <param name="e">Printeventargs contain PageSettings and printer settings.</param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // This runs at the start of every job, including each preview render. All cross-page
            // progress is therefore reset here before the first OnPrintPage call.
            base.OnBeginPrint(e);

            // Without these resets, a second job would continue numbering pages and skip parts it
            // believes are already drawn.
            _pageNumber = 1;
            _printedTraditionalLines = 0;
            _histoPrinted = false;
            _realPrintForPreview = false;

            // A fresh reader is needed because the previous job left the old reader at its end.
            _stringToPrint = new StringReader(_printString);
            // The table reader is created only when a table string exists. OnPrintPage reads it
            // only in the branch that checks for a non-null table string.
            if (_traditionalTableString != null)
            {
                _tableToPrint = new StringReader(_traditionalTableString);
            }
        }


        /// <summary>
        /// End print method which disposes the font
        /// </summary>
        /// <param name="e">Printeventargs contain PageSettings and printer settings.</param>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);

            _printFont.Dispose();
        }

        /// <summary>
        /// Dispose method that calls the base document dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The print page event which prints one page of the report
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // The flag is set after the last page of a preview and cleared by OnBeginPrint, so a
            // new print job does not start with HasMorePages already true.
            if (_isPrintPreview && _realPrintForPreview)
            {
                e.HasMorePages = true;
            }

            // `line` is shared by the header loop and the report loop. After the report loop, its
            // being null means the report text is exhausted.
            string line = "";
            string lineTable = "";
            string tableLine = "";
            int count = 0;
            // Report rows drawn on this page. Rows are counted even when a field is skipped and
            // nothing is drawn.
            float textCount = 0;
            // Table rows drawn on this page. Later steps subtract it to find the space left for
            // images.
            float tableCount = 0;
            // This is the number of text rows that fit in the margin area. It is kept fractional
            // and compared with `<`, so a partial last row still counts.
            float numb_lines = 0;
            float numb_lines_FOR_TABLE = 0;
            float stringPosX = 0;
            float stringPosY = 0;
            int charWidth = 0;

            float imageHeight = 0;
            float linesLeft = 0;
            // The reflectance graph is 0.6 times as tall as it is wide.
            Single scaleFactorForGraph = .6f;

            
            float xpos = e.MarginBounds.Left;
            // Every row position is this top margin plus the row index times the font height.
            float ypos = e.MarginBounds.Top;

            // A default StringFormat draws left-aligned from the given point. Right alignment is
            // done by subtracting the measured width.
            StringFormat sf = new StringFormat();
            // This underlined copy of the print font is used for values that carry the red prefix.
            Font myFont = new Font(_printFont, FontStyle.Underline);

            // This flag is local, so it starts false on every page. Table cells print black until
            // a "___" line has been read on the current page, and blue after it.
            bool headerOfTablePrinted = false;

            // The base call raises the PrintPage event, so handlers attached to the document can
            // also draw on the page.
            base.OnPrintPage(e);

            //Calculation of the area horinzontally and vertically
            numb_lines = e.MarginBounds.Height / _printFont.GetHeight(e.Graphics);
            // This starting value is replaced by the view-specific width before any use.
            charWidth = (int)(_column_2_Length * _printFont.Size);

            //Position of the page number
            stringPosY = (e.PageBounds.Height - e.MarginBounds.Height) / 2 / 2;
            // This x value is measured from the page edge and does not include the left margin.
            stringPosX = e.MarginBounds.Width - 50;
            
            line = "Page ";
            // The English fallback text is passed by ref, and whatever Translate leaves in it is
            // used as the label.
            Ixberel.IO.Localization.Localizator.Translate("Global.Page", ref line);
            line = line + "  " + _pageNumber.ToString();

            e.Graphics.DrawString(line, _printFont, Brushes.Black, stringPosX, stringPosY, sf);

            stringPosX = e.MarginBounds.Left;
            stringPosY = 0;
            // A null header reads as empty text. The loop then draws nothing and count stays 0, so
            // the report starts at the top margin.
            StringReader headerReader = new StringReader(_headerString ?? string.Empty);
            count = 0;
            do
            {
                line = headerReader.ReadLine();

                if (line != null)
                {

                    // Header rows take the first rows of every page.
                    stringPosY = ypos + count * _printFont.GetHeight(e.Graphics);
                    stringPosX = e.MarginBounds.Left;
                    // "Symbology\tCode 128" draws "Symbology" at the left margin and "Code 128" in
                    // blue, 220 to the right with Arial 10. Only the first and last fields are
                    // drawn, so middle fields of a longer line are dropped.
                    string[] splitForHeader = line.Split('\t');

                    if (splitForHeader.Length > 1)
                    {
                        //Print label
                        e.Graphics.DrawString(splitForHeader[0],
                                                 _printFont,
                                                 Brushes.Black,
                                                 stringPosX,
                                                 stringPosY,
                                                 sf);
                        //Print data in adjusted column
                        stringPosX = stringPosX + (int)(_column_1_Length * _printFont.Size);

                        e.Graphics.DrawString(splitForHeader[splitForHeader.Length - 1],
                                                 _printFont,
                                                 Brushes.Blue,
                                                 stringPosX,
                                                 stringPosY,
                                                 sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(line,
                                                 _printFont,
                                                 Brushes.Black,
                                                 stringPosX,
                                                 stringPosY,
                                                 sf);
                    }

                    // After the loop, count is the number of header rows. Report rows are placed
                    // below them.
                    count++;
                }
            } while (line != null);

            // For example, 56.25 rows per page minus 3 header rows leaves 53.25. textCount values
            // 0 through 53 pass the `<` test, so 54 report lines fit.
            numb_lines_FOR_TABLE = numb_lines - count;

            // These fonts are declared outside the loop, so in the Multi and Stacked views a line
            // can keep the fonts chosen for the previous line.
            Font regFont = _printFont;
            Font boldFont = myFont;
            // The localized labels, with a trailing colon, are compared to a line's first field to
            // decide which rows get the enlarged 14pt fonts.
            string scanProfile = "Scan Reflectance Profile";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", ref scanProfile);
            string totalgradeClass = "Total grade class";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref totalgradeClass);
            // The row limit is checked before ReadLine, so a full page leaves its next line unread
            // for the following page. If ViewType is none of the three handled names, lines are
            // read but textCount never grows, so the whole report is consumed without drawing.
            while (textCount < numb_lines_FOR_TABLE && (line = _stringToPrint.ReadLine()) != null)
            {
                // Report rows continue directly below the header rows.
                stringPosY = ypos + (count + textCount) * _printFont.GetHeight(e.Graphics);

                // The text layout is a label at the left margin followed by value fields. A field
                // that ends in a space is treated as empty and skipped.
                if (_viewType == "TextReport")
                {
                    stringPosX = e.MarginBounds.Left;
                    charWidth = (int)(_column_Multi_2_Length * _printFont.Size);

                    string[] str = line.Split('\t');
                    // Lines without a tab are drawn whole at the left margin (see the else branch
                    // below).
                    if (str.Length > 1)
                    {
                        //Print label
                        e.Graphics.DrawString(str[0],
                                                 _printFont,
                                                 Brushes.Black,
                                                 stringPosX,
                                                 stringPosY,
                                                 sf);
                        //Print data in adjusted column
                        stringPosX = stringPosX + (int)(_column_1_Length * _printFont.Size);
                        

                        // With one value field, the value starts at the column-1 offset,
                        // left-aligned. A field with the red prefix loses the prefix and is drawn
                        // underlined in red; any other field is drawn in blue.
                        if (str.Length == 2)
                        {
                            if (!str[1].EndsWith(" "))
                            {
                                if (str[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    lineTable = str[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    lineTable = lineTable.Trim();
                                    e.Graphics.DrawString(lineTable,
                                                        myFont,
                                                        Brushes.Red,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                                else
                                {
                                    lineTable = str[1];
                                    lineTable = lineTable.Trim();
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Blue,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                            }
                        }
                        else if (str.Length == 3)
                        {

                            // With two value fields, only the second one is drawn. Its right edge
                            // is aligned to the end of column 3.
                            if (str[2].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                lineTable = str[2].Substring(SpecialSymbols.RedSymbol.Length);
                                lineTable = lineTable.Trim();
                                // With Arial 10, the right edge is 220 + 50 + 100 = 370 past the
                                // left margin. A 40-wide value therefore starts at 330.
                                stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                e.Graphics.DrawString(lineTable,
                                                    myFont,
                                                    Brushes.Red,
                                                    stringPosX,
                                                    stringPosY,
                                                    sf);
                            }
                            else
                            {
                                lineTable = str[2];
                                lineTable = lineTable.Trim();
                                stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                e.Graphics.DrawString(lineTable,
                                                    _printFont,
                                                    Brushes.Blue,
                                                    stringPosX,
                                                    stringPosY,
                                                    sf);
                            }
                        }
                        else
                        {
                            // Four or more value fields are expected here: str[4] is read
                            // unconditionally, so a line with exactly four tab-separated parts
                            // would throw. Fields 1 to 4 are each right-aligned to the cumulative
                            // end of their column.
                            if (!str[1].EndsWith(" "))
                            {
                                if (str[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    lineTable = str[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    lineTable = lineTable.Trim();
                                    
                                    // Field 1 ends at the end of column 2, which is 220 + 50 = 270
                                    // with Arial 10.
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                    e.Graphics.DrawString(lineTable,
                                                        myFont,
                                                        Brushes.Red,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);


                                }
                                else
                                {
                                    lineTable = str[1];
                                    lineTable = lineTable.Trim();                                  
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Blue,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                            }
                            if (!str[2].EndsWith(" "))
                            {
                                if (str[2].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    lineTable = str[2].Substring(SpecialSymbols.RedSymbol.Length);
                                    lineTable = lineTable.Trim();                                                                    
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                    e.Graphics.DrawString(lineTable,
                                                        myFont,
                                                        Brushes.Red,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);


                                }
                                else
                                {
                                    lineTable = str[2];
                                    lineTable = lineTable.Trim();                                    
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Blue,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                            }
                            if (!str[3].EndsWith(" "))
                            {
                                if (str[3].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    lineTable = str[3].Substring(SpecialSymbols.RedSymbol.Length);
                                    lineTable = lineTable.Trim();                                    
                                    // Field 3 ends at the end of column 4, less 10. With Arial 10
                                    // that is 220 + 50 + 100 + 170 - 10 = 530.
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width - 10;
                                    e.Graphics.DrawString(lineTable,
                                                        myFont,
                                                        Brushes.Red,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);

                                }
                                else
                                {
                                    lineTable = str[3];
                                    lineTable = lineTable.Trim();

                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width - 10;
                                    // An unmarked field 3 is drawn in black, while the other
                                    // unmarked fields are blue.
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Black,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);

                                }
                            }
                            if (!str[4].EndsWith(" "))
                            {
                                if (str[4].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    lineTable = str[4].Substring(SpecialSymbols.RedSymbol.Length);
                                    lineTable = lineTable.Trim();                                                                        
                                    // Field 4 ends at the end of column 5, which is 540 + 30 = 570
                                    // with Arial 10.
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                    e.Graphics.DrawString(lineTable,
                                                        myFont,
                                                        Brushes.Red,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                                else
                                {
                                    lineTable = str[4];
                                    lineTable = lineTable.Trim();                                    
                                    stringPosX = e.MarginBounds.Left + (int)(_column_1_Length * _printFont.Size) + (int)(_column_2_Length * _printFont.Size) + (int)(_column_3_Length * _printFont.Size) + (int)(_column_4_Length * _printFont.Size) + (int)(_column_5_Length * _printFont.Size) - TextRenderer.MeasureText(lineTable, _printFont).Width;
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Blue,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                            }


                        }

                    }
                    else
                    {
                        // stringPosX was reset to the left margin at the start of this branch, so
                        // untabbed lines start there. The red prefix is removed before drawing.
                        if (line.StartsWith(SpecialSymbols.RedSymbol))
                        {
                            e.Graphics.DrawString(line.Substring(SpecialSymbols.RedSymbol.Length),
                            myFont,
                            Brushes.Red,
                            stringPosX,
                            stringPosY,
                            sf);

                        }
                        else
                        {
                            e.Graphics.DrawString(line,
                            _printFont,
                            Brushes.Black,
                            stringPosX,
                            stringPosY,
                            sf);

                        }
                    }
                    
                    // Every consumed line takes one row, even if all of its fields were skipped.
                    textCount++;
                }
                else if (_viewType == "MultiReport" || _viewType == "StackedReport")
                {
                    stringPosX = e.MarginBounds.Left;
                    // In these views the value fields are not right-aligned. Each field starts a
                    // fixed 3 * Size step (30 with Arial 10) after the previous one, beginning at
                    // the column-1 offset.
                    charWidth = (int)(_column_Multi_2_Length * _printFont.Size);
                    string[] multiInputLine = line.Split('\t');

                    if (multiInputLine.Length > 1)
                    {
                        //First column is label
                        e.Graphics.DrawString(multiInputLine[0],
                                                 _printFont,
                                                 Brushes.Black,
                                                 stringPosX,
                                                 stringPosY,
                                                 sf);
                        //Next columns contains data
                        
                        stringPosX = stringPosX + (int)(_column_1_Length * _printFont.Size);

                        // The loop draws the fields between the label and the last field. The last
                        // field is drawn after the loop with its own font rule, so a two-field
                        // line skips the loop entirely.
                        for (int i = 1; i < multiInputLine.Length - 1; i++)
                        {

                            // The font is chosen again for every field. On the scan-profile row,
                            // the middle fields use 14pt bold, and marked ones use 14pt bold
                            // underlined.
                            if (multiInputLine[0].Trim().CompareTo(scanProfile + ":") == 0)
                            {
                                regFont = new Font("Arial", 14, FontStyle.Bold);
                                boldFont  = new Font("Arial", 14, FontStyle.Bold | FontStyle.Underline);
                            }
                            else 
                            {
                                 regFont = _printFont;
                                 boldFont = myFont;
                            }

                            // Red-prefixed fields whose remaining text starts with "[" are drawn
                            // black in the regular font. Other red-prefixed fields are red and
                            // underlined. Unprefixed "[" fields are black, and everything else is
                            // blue.
                            if (multiInputLine[i].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                lineTable = multiInputLine[i].Substring(SpecialSymbols.RedSymbol.Length);
                                if (lineTable.StartsWith("["))
                                {
                                    e.Graphics.DrawString(lineTable,
                                                                        regFont,
                                                                        Brushes.Black,
                                                                        stringPosX,
                                                                        stringPosY,
                                                                       sf);
                                }
                                else
                                {
                                    e.Graphics.DrawString(lineTable,
                                                    boldFont,
                                                        Brushes.Red,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);
                                }
                            }
                            else if (multiInputLine[i].StartsWith("["))
                            {
                                e.Graphics.DrawString(multiInputLine[i],
                                                                        regFont,
                                                                        Brushes.Black,
                                                                        stringPosX,
                                                                        stringPosY,
                                                                       sf);
                            }
                            else
                            {
                                e.Graphics.DrawString(multiInputLine[i],
                                                        regFont,
                                                        Brushes.Blue,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);


                            }
                            // For example, with Arial 10 the first middle field starts at 220 past
                            // the margin, the second at 250 and the third at 280.
                            stringPosX = stringPosX + charWidth;




                        }
                        // The font is chosen again only when the last field has the red prefix,
                        // and the total-grade row then gets 14pt. Otherwise the last field keeps
                        // whatever font the middle-field loop or an earlier line left behind.
                        if (multiInputLine[multiInputLine.Length - 1].StartsWith(SpecialSymbols.RedSymbol))
                        {
                            if (multiInputLine[0].Trim().CompareTo(totalgradeClass + ":") == 0)
                            {
                                regFont = new Font("Arial", 14, FontStyle.Bold);
                                boldFont = new Font("Arial", 14, FontStyle.Bold | FontStyle.Underline);
                            }
                            else
                            {
                                regFont = _printFont;
                                boldFont = myFont;
                            }

                            lineTable = multiInputLine[multiInputLine.Length - 1].Substring(SpecialSymbols.RedSymbol.Length);
                            if (lineTable.StartsWith("["))
                            {
                                e.Graphics.DrawString(lineTable,
                                                regFont,
                                                    Brushes.Black,
                                                    stringPosX,
                                                    stringPosY,
                                                   sf);
                            }
                            else
                            {
                                e.Graphics.DrawString(lineTable,
                                                boldFont,
                                                    Brushes.Red,
                                                    stringPosX,
                                                    stringPosY,
                                                   sf);
                            }
                        }
                        else if (multiInputLine[multiInputLine.Length - 1].StartsWith("["))
                        {
                            e.Graphics.DrawString(multiInputLine[multiInputLine.Length - 1],
                                                                        regFont,
                                                                        Brushes.Black,
                                                                        stringPosX,
                                                                        stringPosY,
                                                                       sf);
                        }
                        else
                        {
                            e.Graphics.DrawString(multiInputLine[multiInputLine.Length - 1],
                                                    regFont,
                                                        Brushes.Blue,
                                                        stringPosX,
                                                        stringPosY,
                                                       sf);


                        }

                    }
                    else
                    {
                        // A line without a tab is drawn whole, in black, at the left margin.
                        e.Graphics.DrawString(line,
                                            _printFont,
                                            Brushes.Black,
                                            stringPosX,
                                            stringPosY,
                                            sf);


                    }

                    textCount++;
                }
            }
            // A non-null line means the loop stopped because the page was full, so the report
            // continues on the next page. A page that ends exactly on the last report line still
            // asks for one more page, where ReadLine returns null at once and the table follows.
            if (line != null)
            {
                //End of page reached. Set Property _hasMorePages true to get another print page event 
                //here for continue printing
                e.HasMorePages = true;
                _pageNumber++;
            }
            else if (_traditionalTableString != "Table Not Printing" && _traditionalTableString != null) //if needed, print it
            {
                // These are the rows left after the header and report rows. The table string
                // "Table Not Printing", like null, means there is no table.
                numb_lines_FOR_TABLE = numb_lines - count - textCount;
                // This keeps the table's heading together. For example, if 10 rows are left and 12
                // lines come before the "___" rule, the table moves to the next page. Setting
                // HasMorePages also stops the loop below before it reads anything.
                if (numb_lines_FOR_TABLE < GetHeaderLinesOfTraditionalTable(_traditionalTableString))
                {
                    e.HasMorePages = true;
                    _pageNumber++;
                }
                // This is integer division, so TraditionalTableColumns must be nonzero whenever a
                // table string is set, or it throws.
                charWidth = _traditionalTableWidth / _traditionalTableColumns;


                // Each table row consumed here is removed from the shared reader, so the next page
                // continues with the following row.
                while (tableCount < numb_lines_FOR_TABLE && !e.HasMorePages && (tableLine = _tableToPrint.ReadLine()) != null)
                {
                    // The flag is set when the rule line is read, so every cell after the rule on
                    // this page is drawn blue.
                    if (!headerOfTablePrinted && tableLine.StartsWith("___"))
                    {
                        headerOfTablePrinted = true;
                    }
                    // Table rows continue directly below the header and report rows of this page.
                    stringPosY = ypos + (count + textCount + tableCount) * _printFont.GetHeight(e.Graphics);

                    string[] str = tableLine.Split('\t');
                    if (str.Length > 1)
                    {
                        //Print first column transversley

                        e.Graphics.DrawString(str[0].Trim(),
                                                _printFont,
                                                Brushes.Black,
                                                stringPosX,
                                                stringPosY,
                                                sf);


                        // Cell i is right-aligned to the end of slot i + 1, so the first column
                        // gets two slots. With a slot width of 36, cell 1 ends at 72 and cell 2 at
                        // 108 past stringPosX.
                        for (int i = 1; i < str.Length; i++)
                        {
                            if (str[i].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                lineTable = str[i].Substring(SpecialSymbols.RedSymbol.Length);
                                lineTable = lineTable.Trim();
                                e.Graphics.DrawString(lineTable,
                                                    myFont,
                                                    Brushes.Red,
                                                    stringPosX + (i + 1) * charWidth - TextRenderer.MeasureText(lineTable, _printFont).Width,
                                                    stringPosY,
                                                   sf);

                            }
                            else
                            {
                                if (!headerOfTablePrinted)
                                {
                                    lineTable = str[i];
                                    lineTable = lineTable.Trim();
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Black,
                                                        stringPosX + (i + 1) * charWidth - TextRenderer.MeasureText(lineTable, _printFont).Width,
                                                        stringPosY,
                                                       sf);
                                }
                                else
                                {
                                    lineTable = str[i];
                                    lineTable = lineTable.Trim();
                                    e.Graphics.DrawString(lineTable,
                                                        _printFont,
                                                        Brushes.Blue,
                                                        stringPosX + (i + 1) * charWidth - TextRenderer.MeasureText(lineTable, _printFont).Width,
                                                        stringPosY,
                                                       sf);
                                }
                            }
                        }



                    }
                    else
                    {
                        // Rows without a tab, such as a title or the "___" rule, are drawn whole
                        // and in black.
                        e.Graphics.DrawString(tableLine,
                                                _printFont,
                                                Brushes.Black,
                                                stringPosX,
                                                stringPosY,
                                                sf);
                    }


                    // Both counters advance together: tableCount sizes this page's remaining
                    // space, and _printedTraditionalLines tracks completion across pages.
                    tableCount++;
                    _printedTraditionalLines++;

                }
            }
            // tableLine starts as "" and becomes null when the reader runs out. A non-empty last
            // line therefore means the loop stopped for lack of space, and another page is
            // requested.
            if (line == null && tableLine != null && tableLine != string.Empty)
            {
                //End of page reached. Set Property _hasMorePages true to get another print page event 
                //here for continue printing
                e.HasMorePages = true;
                _pageNumber++;
            }
            else if (line == null && (_traditionalTableString == null || _traditionalTableString == "Table Not Printing" || _printedTraditionalLines == GetAllLinesOfTraditionalTable(_traditionalTableString)))
            {
                //Here traditional table was printed

                if (!_histoPrinted && _imageOfHistogram != null)
                {
                    // The histogram is a quarter as tall as the margin width minus 50. For
                    // example, a margin width of 650 gives 600 * 0.25 = 150. With 16-unit rows
                    // that needs 9.375 + 4 = 13.375 free rows, the 4 covering the caption offset.
                    linesLeft = numb_lines - count - textCount - tableCount;
                    imageHeight = e.MarginBounds.Width - 50;
                    imageHeight *= 0.25f;

                    if (linesLeft < imageHeight / _printFont.GetHeight(e.Graphics) + 4)
                    {
                        e.HasMorePages = true;
                        _pageNumber++;
                    }
                    else
                    {
                        // The histogram's top is at the current stringPosY. CreateHistogram places
                        // its caption and image below that point.
                        CreateHistogram(e.Graphics,
                                        (int)stringPosX,
                                        (int)stringPosY,
                                        e.MarginBounds.Width - 50, (int)imageHeight);
                        // stringPosY is moved past the image and its four caption rows, so a
                        // reflectance graph on the same page starts below the histogram.
                        stringPosY += imageHeight + (4 * _rowSize);
                        // The flag is set only after drawing, so a histogram that did not fit is
                        // tried again on the next page.
                        _histoPrinted = true;
                    }
                }
                else if (_imageOfHistogram == null)
                {
                    // When there is no histogram image, the step is marked done so the reflectance
                    // graph can be drawn on this same page.
                    _histoPrinted = true;
                }

            }

            if (_histoPrinted && _imageOfReflection != null)
            {
                // This must come before imageHeight is reassigned, because it subtracts the rows
                // taken by a histogram drawn in this call. When the histogram step did not run
                // here, imageHeight is still 0 and only 4 rows are subtracted.
                linesLeft = numb_lines - count - textCount - tableCount - (imageHeight / _printFont.GetHeight(e.Graphics) + 4);
                // For example, a margin width of 650 gives 600 * 0.6 = 360. With 16-unit rows the
                // graph needs 22.5 + 5 rows.
                imageHeight = (e.MarginBounds.Width - 50) * scaleFactorForGraph;

                if (linesLeft < imageHeight / _printFont.GetHeight(e.Graphics) + 5)
                {
                    e.HasMorePages = true;
                    _pageNumber++;
                }
                else if (_imageOfReflection != null)
                {
                    CreateReflectanceGraph(e.Graphics,
                                    (int)stringPosX,
                                    (int)stringPosY,
                                    e.MarginBounds.Width - 50, (int)imageHeight);
                    // The graph is the last item, so drawing it ends the job and overrides any
                    // earlier request for more pages.
                    e.HasMorePages = false;
                }
            }

            //Status that printpreview control succesfully called the "real" print event
            if (_isPrintPreview && !e.HasMorePages)
            {
                // Marking the final page here lets the flag check at the top of OnPrintPage tell
                // later calls that the preview has already been fully rendered.
                _realPrintForPreview = true;
            }
        }

        #endregion

        #region PrintImageHelpers

        /// <summary>
        /// Creates reflectance profile image for printing.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="locationx"></param>
        /// <param name="locationy"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        void CreateReflectanceProfile(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            Color cAxis = Color.Black;
            Color cText = Color.Black;

            float sX = 1.0F;
            float sY = 1.0F;

            // These are seeds for the range scan. The loop below leaves `maximum` holding the
            // smallest Y and `minimum` holding the largest Y, which is never below 0.
            double maximum = Double.MaxValue;
            double minimum = 0;

            string globalThr = "Global Threshold";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Threshold", ref globalThr);

            string reflect = "Reflectance (%)";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Reflectance", ref reflect);
            if (!reflect.EndsWith("(%)"))
            {
                reflect = reflect + " (%)";
            }


            Bitmap reflectBitmap = null;

            // ReflectionsData must have been set before this method runs, because the scan
            // iterates the list directly.
            foreach (PointF singlepoint in _reflectionsData)
            {
                if (singlepoint.Y < maximum)
                {
                    maximum = singlepoint.Y;
                }
                if (singlepoint.Y > minimum)
                {
                    minimum = singlepoint.Y;
                }
            }

            if (_reflectionsData != null && _reflectionsData.Count > 0)
            {
                // sX spreads the points over the width less a 30-unit axis margin. For example,
                // 101 points across a width of 630 gives 600 / 100 = 6 per point.
                sX = (Width - 30F) / (_reflectionsData.Count - 1);
                // sY maps the largest Y to the top of the plot area. For example, a height of 330
                // and a largest Y of 100 give 300 / 100 = 3.
                sY = (Height - 30) / (float)minimum;
            }


            try
            {
                // The plot is drawn into this bitmap first, and the bitmap is then placed onto the
                // target graphics below.
                reflectBitmap = new Bitmap(Width, Height);

                Graphics g = Graphics.FromImage(reflectBitmap);

                SolidBrush bgBrush = new SolidBrush(Color.Transparent);

                g.FillRectangle(bgBrush, 0, 0, reflectBitmap.Width, reflectBitmap.Height);

                SolidBrush font = new SolidBrush(cText);

                //Draw Threshold:
                g.DrawString(globalThr, _printFont, font, new PointF((int)(Width / 2), (Height - 30)));


                //Y - Axis:
                g.TranslateTransform(15, 130);
                g.RotateTransform(-90);
                g.DrawString(reflect, _printFont, font, new PointF(0, 0));





                // This matrix flips y so values rise upward and puts the origin 30 units from the
                // left and bottom edges. Assigning it replaces the earlier translate and rotate.
                Matrix mX = new Matrix(1, 0, 0, -1, 30, Height - 30);

                // Scale prepends by default, so data coordinates are scaled before the flip and
                // offset. For example, the point (10, 50) with sX 6 and sY 3 becomes (60, 150),
                // which lands at (90, Height - 180).
                mX.Scale(sX, sY);
                g.Transform = mX;

                // The pen width is 1 / sX, which keeps strokes roughly one unit wide after the
                // horizontal scaling.
                Pen pen = new Pen(cText, 1 / sX);

                // The x axis spans the point count and the y axis spans Height in data units, both
                // starting at the scaled origin.
                g.DrawLine(pen, 0, 0, _reflectionsData.Count, 0);
                g.DrawLine(pen, 0, 0, 0, Height);


                // The first segment is drawn from the origin to the first point.
                PointF prevPoint = new PointF(0, 0);

                Pen pen2 = new Pen(cAxis, 1 / sX);



                // When points are denser than one per unit, only every (int)(1 / sX)-th point is
                // connected. For example, sX 0.25 draws every fourth point.
                for (int i = 0; i < _reflectionsData.Count; i = i + (int)(1 / sX))
                {
                    PointF ptf = (PointF)_reflectionsData[i];

                    g.DrawLine(pen2, prevPoint, ptf);
                    prevPoint = ptf;
                }

                g.Dispose();

            }
            catch (Exception) { /*Couldn't create image. Do nothing */ }


            //Draw Image in defined graphics   
            {
                // On the target, a white block is filled first. The caption goes two row steps
                // down and the bitmap four row steps down, at its own size.
                SolidBrush bgBrush = new SolidBrush(Color.White);

                graphics.FillRectangle(bgBrush, (int)locationx, (int)locationy, Width, Height);


                Rectangle rectHead = new Rectangle(locationx, locationy + (2 * _rowSize), Width, _rowSize);

                string caption = "Bar code reflectance profile";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", ref caption);
                graphics.DrawString(caption,
                            _printFont,
                            Brushes.Black,
                            rectHead);

                //Draw the image
                graphics.DrawImage(reflectBitmap, new Point(locationx, locationy + (4 * _rowSize)));
            }


        }


        /// <summary>
        /// Creates reflectance graph in print document
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="locationx"></param>
        /// <param name="locationy"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        void CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            //Draw Image in defined graphics   
            SolidBrush bgBrush = new SolidBrush(Color.White);

            // The layout is a white block at the location, the caption two row steps down and the
            // image four row steps down. With _rowSize 20 those offsets are 40 and 80. The image
            // is stretched to Width by Height.
            graphics.FillRectangle(bgBrush, (int)locationx, (int)locationy, Width, Height);


            Rectangle rectHead = new Rectangle(locationx, locationy + (2 * _rowSize), Width, _rowSize);

            string caption = "Bar code reflectance profile";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", ref caption);
            graphics.DrawString(caption + ":",
                        _printFont,
                        Brushes.Black,
                        rectHead);

            //Draw the image
            if (_imageOfReflection != null)
            {
                // A missing image leaves just the white block and the caption.
                graphics.DrawImage(_imageOfReflection,
                    locationx,
                    locationy + (4 * _rowSize),
                    Width,
                    Height);
            }
        }


        /// <summary>
        /// Creates Histogram in print document
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="locationx"></param>
        /// <param name="locationy"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        void CreateHistogram(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            //Draw Image in defined graphics   
            SolidBrush bgBrush = new SolidBrush(Color.White);

            // This uses the same layout as CreateReflectanceGraph: a white block, the caption two
            // row steps down, and the stretched image four row steps down.
            graphics.FillRectangle(bgBrush, (int)locationx, (int)locationy, Width, Height);


            Rectangle rectHead = new Rectangle(locationx, locationy + (2 * _rowSize), Width, _rowSize);

            string histoGram = "Histogram:";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Histogram", ref histoGram);
            graphics.DrawString(histoGram + ":",
                        _printFont,
                        Brushes.Black,
                        rectHead);

            //Draw the image
            if (_imageOfHistogram != null)
            {
                graphics.DrawImage(_imageOfHistogram,
                    locationx,
                    locationy + (4 * _rowSize),
                    Width,
                    Height);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Counts the lines of the header of a traditional table
        /// </summary>
        /// <param name="tableString"></param>
        /// <returns></returns>
        int GetHeaderLinesOfTraditionalTable(string tableString)
        {
            // The method counts the lines before the first line that starts with "___". For
            // "Title\nCols\n___\nA\tB" it returns 2. Without a rule line it returns the total line
            // count, which keeps the whole table off a page that cannot hold it.
            StringReader str = new StringReader(tableString);
            int i = 0;
            String l = ""; ;

            while ((l = str.ReadLine()) != null)
            {
                if (l.StartsWith("___"))
                {
                    break;
                }
                else
                {
                    i++;
                }
            }

            return i;
        }

        /// <summary>
        /// Gets the count of lines of the traditional table string.
        /// </summary>
        /// <param name="tableString"></param>
        /// <returns></returns>
        int GetAllLinesOfTraditionalTable(string tableString)
        {
            // Every line is counted, including empty ones, but a trailing newline does not add a
            // line: "a\nb\n" gives 2. OnPrintPage compares this total with
            // _printedTraditionalLines to decide that the table is finished.
            StringReader str = new StringReader(tableString);
            int lines = 0;

            while (str.ReadLine() != null)
            {
                lines++;
            }

            return lines;
        }





        #endregion
    }
}
