/*
 * Builds a tab-separated text table of per-element measurements from a scan result's
 * TraditionalDetail grid and paints it onto a scrollable panel. On Load, the grid rows are indexed
 * by the type letter in their first column, the table text and the panel size are computed, and
 * the text is stored in _tableString. panelTable_Paint later reads that text line by line and
 * draws each tab cell right-aligned to its column, colored by its prefix. There are two layouts:
 * one line per symbol for Code_Composite results, which also tracks bar and space reflectance
 * extremes, and a multi-line deviation layout for every other symbology. Reload repeats the whole
 * build for the current ScanResult and repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public class TraditionalDetail : UserControl
    {
        /// <summary>
        /// Sentinel compared, as its decimal string, with the first field of each cell in
        /// GetDeviation; a match is shown as UndefinedDisplyString and flagged as an error.
        /// </summary>
        private static int UndefinedValue = 2146926583; // was the  Undefined value from Device.Defines.cs
        private static string UndefinedValueString = UndefinedValue.ToString();
        private static string UndefinedDisplyString = "n/a";
        #region "Private Variables"

        /// <summary>
        /// Prefix marking a cell to be drawn in red. The item builders put it before the cell text,
        /// and panelTable_Paint strips it before drawing. Cells starting with _brownSymbol are
        /// handled the same way and drawn brown.
        /// </summary>
        private static readonly string _redSymbol = Verifier.Device.SpecialSymbols.RedSymbol;
        private static readonly string _brownSymbol = Verifier.Device.SpecialSymbols.BrownSymbol;
        /// <summary>
        /// Unit suffix for absolute deviations. It is static, so every instance shares it, and each
        /// Load refreshes it from ResultNode.MicrometerShort.
        /// </summary>
        private static string _micrometer = "";

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        /// <summary>
        /// Holds the painted table. Load sizes it to the table text, and because it sits inside the
        /// auto-scrolling panel1, a size larger than panel1 gives scroll bars.
        /// </summary>
        private Panel panelTable;
        private Verifier.SymbolResult.ScanResult _scanResult;
        /// <summary>
        /// Character width passed to FormatString for each data cell; the C header cell uses one
        /// more.
        /// </summary>
        private int _columnLenth = 5;

        /// <summary>
        /// Text drawn by panelTable_Paint. Lines are separated by newlines and cells by tabs; the
        /// first cell of a line is drawn left-aligned and later cells are right-aligned to their
        /// column edge.
        /// </summary>
        private string _tableString = "";
        /// <summary>
        /// Number of TraditionalDetail rows whose type letter in column 0 is B, S, E, P, R, T, G or
        /// V respectively, set by IndexOfDeviationType.
        /// </summary>
        private int _Bcount;
        private int _Scount;
        private int _Ecount;
        private int _Pcount;
        private int _Rcount;
        private int _Tcount;
        private int _Gcount;
        private int _Vcount;
        /// <summary>
        /// Row indexes into TraditionalDetail for each type letter, in ascending row order. Only as
        /// many leading entries as the matching count are meaningful, and each array holds up to 20
        /// indexes.
        /// </summary>
        private int[] _indexofBs;
        private int[] _indexofSs;
        private int[] _indexofEs;
        private int[] _indexofPs;
        private int[] _indexofRs;
        private int[] _indexofTs;
        private int[] _indexofGs;
        private int[] _indexofVs;
        /// <summary>
        /// Pixel width of one data column, and of the label column measured from a longer sample
        /// string; Paint uses both to find each cell's right edge.
        /// </summary>
        private int _columnPrintedLenth;
        private int _firstcolumnPrintedLenth;
        /// <summary>
        /// Number of table columns including the label column, used to work out the width of the
        /// grid.
        /// </summary>
        private int _columns;
        /// <summary>
        /// Number of text lines the panel height is sized for, at Font.Height + 3 pixels per line,
        /// blank lines included.
        /// </summary>
        private int _rows;
        /// <summary>
        /// Reflectance extremes and the symbol index where each was last found. Only the composite
        /// layout fills them, through GetDeviationMeasureProgram. The space minimum starts at 200
        /// so that any parsed value below it replaces it.
        /// </summary>
        private int _maxReflectanceOfBar;
        private string _rowOfMaxReflectanceOfBar = "";
        private int _minReflectanceOfSpace = 200;
        private string _rowOfMinReflectanceOfSpace = "";
        /// <summary>
        /// Underscore line appended after each symbol block. Paint switches untagged cells to blue
        /// after the first line that starts with three underscores.
        /// </summary>
        private string _sepratorLine = "";

        /// <summary>
        /// Screen DPI divided by 96 as last applied; the table width is multiplied by a new factor
        /// only when it differs from the stored one.
        /// </summary>
        private float _dpiXFactor = 1f;
        private float _dpiYFactor = 1f;
        /// <summary>
        /// True when a Code 128 or EAN 128 result has "106" as the third character-info field of
        /// both its last two columns. The two blocks are then shown without a separator between
        /// them, and the last one's SCV cell is left blank.
        /// </summary>
        private bool _code128DoppeltStopChars = false;
        #endregion

        #region "Dispose"

        /// <summary>
        /// Disposes the designer component container when disposing from user code, then lets the
        /// base class release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region "InitializeComponent"
        /// <summary>
        /// Creates panel1, which fills the control and scrolls, and panelTable inside it, whose
        /// Paint event draws the table. The Load handler is hooked here, so the table is built when
        /// the control first loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelTable = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Ivory;
            this.panel1.Controls.Add(this.panelTable);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 277);
            this.panel1.TabIndex = 0;
            // 
            // panelTable
            // 
            this.panelTable.AutoScroll = true;
            this.panelTable.BackColor = System.Drawing.Color.Ivory;
            this.panelTable.Location = new System.Drawing.Point(3, 3);
            this.panelTable.Name = "panelTable";
            this.panelTable.Size = new System.Drawing.Size(507, 528);
            this.panelTable.TabIndex = 0;
            this.panelTable.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTable_Paint);
            // 
            // TraditionalDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TraditionalDetail";
            this.Size = new System.Drawing.Size(478, 277);
            this.Load += new System.EventHandler(this.TraditionalDetail_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region "public Properties"

        /// <summary>
        /// The scan whose TraditionalDetail grid is shown. Setting it does not rebuild the table,
        /// so set it before the control loads or call Reload afterwards.
        /// </summary>
        public Verifier.SymbolResult.ScanResult ScanResult
        {
            get { return _scanResult; }
            set { _scanResult = value; }
        }
        /// <summary>
        /// Table text from the last build, exactly as panelTable_Paint draws it, including the
        /// color and bold prefixes.
        /// </summary>
        public string TableString
        {
            get { return _tableString; }
        }
        public int Columns
        {
            get { return _columns; }
        }
        /// <summary>
        /// Highest bar reflectance parsed while the composite layout was built; the deviation
        /// layout does not change it.
        /// </summary>
        public int MaxReflectanceOfBar
        {
            get { return _maxReflectanceOfBar; }
        }
        /// <summary>
        /// Symbol index, as text, of the last symbol holding MaxReflectanceOfBar. Ties move it to
        /// the later symbol because symbols are processed in ascending order.
        /// </summary>
        public string RowOfMaxReflectanceOfBar
        {
            get { return _rowOfMaxReflectanceOfBar; }
        }
        /// <summary>
        /// Lowest space reflectance parsed in the composite layout; the value 200 means no space
        /// reflectance was parsed.
        /// </summary>
        public int MinReflectanceOfSpace
        {
            get { return _minReflectanceOfSpace; }
        }
        /// <summary>
        /// Symbol index, as text, of the last symbol holding MinReflectanceOfSpace; it stays empty
        /// when no value was parsed.
        /// </summary>
        public string RowOfMinReflectanceOfSpace
        {
            get { return _rowOfMinReflectanceOfSpace; }
        }

        #endregion

        #region "Constructor"
        /// <summary>
        /// Only builds the child controls; the table itself is built when Load fires.
        /// </summary>
        public TraditionalDetail()
        {
            InitializeComponent();
        }
        #endregion

        #region "Create Table"
        /// <summary>
        /// Rebuilds every piece of table state from _scanResult. It indexes the grid rows by type
        /// letter, detects a doubled Code 128 stop, picks a layout, fills _tableString and sizes
        /// panelTable. The grid is read as rows of measurement types, with the type letter in
        /// column 0 and character info in row 0. Each further column holds one symbol, and column 0
        /// produces the header line.
        /// </summary>
        private void TraditionalDetail_Load(object sender, EventArgs e)
        {
            _micrometer = Verifier.SymbolResult.ResultNode.MicrometerShort;
            // Fresh arrays are made on each load so indexes from an earlier scan do not remain.
            // The counts, however, are overwritten only when the grid exists.
            _indexofBs = new int[20];
            _indexofSs = new int[20];
            _indexofEs = new int[20];
            _indexofPs = new int[20];
            _indexofRs = new int[20];
            _indexofTs = new int[20];
            _indexofGs = new int[20];
            _indexofVs = new int[20];
            // These calls must run before the layout code, which sizes columns and legends from
            // the counts they set.
            IndexOfDeviationType(ref _indexofBs, "B");
            IndexOfDeviationType(ref _indexofSs, "S");
            IndexOfDeviationType(ref _indexofEs, "E");
            IndexOfDeviationType(ref _indexofPs, "P");
            IndexOfDeviationType(ref _indexofRs, "R");
            IndexOfDeviationType(ref _indexofTs, "T");
            IndexOfDeviationType(ref _indexofGs, "G");
            IndexOfDeviationType(ref _indexofVs, "V");

            // Reset first so a previous scan's flag does not survive. Any exception below, such as
            // a null _scanResult or a grid with fewer than two columns, leaves it false.
            _code128DoppeltStopChars = false;
            try
            {
                bool isCode128 = false;
                Verifier.SymbolResult.SymbologiesGroup group = Verifier.SymbolResult.Functions.GetCodeGroupfromCodeType(_scanResult.Symbology);
                isCode128 = group == Verifier.SymbolResult.SymbologiesGroup.CodeGroup_128 || group == Verifier.SymbolResult.SymbologiesGroup.CodeGroup_EAN128;
                if (isCode128)
                {
                    int columns = _scanResult.TraditionalDetail.GetLength(1);
                    // Checks the last and the second-to-last column; both must have "106" as the
                    // third tab field of their row-0 cell.
                    bool doublestopchars = (GetCharInfo(_scanResult.TraditionalDetail[0, columns - 1], 2).CompareTo("106") == 0);
                    doublestopchars &= (GetCharInfo(_scanResult.TraditionalDetail[0, columns - 2], 2).CompareTo("106") == 0);
                    _code128DoppeltStopChars = doublestopchars;
                }
            }
            catch { }

            // Stays 0 when there is no grid, so the final branch gives the panel zero width.
            int weidth = 0;
            this._columns = 1;

            int vscrollbarWidth = SystemInformation.VerticalScrollBarWidth;

            // All measurements below and all drawing in Paint use this fixed-pitch font, so text
            // widths agree between Load and Paint.
            this.Font = new Font("Courier New", 8.0f);
            // The label column width comes from a nine-character sample and the data column width
            // from a seven-character one.
            this._firstcolumnPrintedLenth = TextRenderer.MeasureText("TestXXXXX", this.Font).Width;
            Size sizeoftestSize = TextRenderer.MeasureText("TestXXX", this.Font);
            int sizeoftest = sizeoftestSize.Width;
            // Composite layout: one line per symbol with its bar deviations and bar reflectance,
            // then its space deviations and space reflectance.
            if ((this._scanResult != null) && (this._scanResult.Symbology == Verifier.SymbolResult.Symbologies.Code_Composite)
                && (_scanResult.TraditionalDetail != null))//Composite only measure program
            {
                _columnPrintedLenth = (int)(sizeoftest * 1.2f);
                // Label column plus every B, R and S column; for example, 2 B rows, 2 R rows and 2
                // S rows give 7.
                this._columns = this._Bcount + _Rcount + _Scount + 1;
                string comment = "Traditional Detail Table:";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailTable", ref comment);
                this._tableString = comment + ":" + "\n";
                comment = "B = Bar, S = Space, R = Reflectance[%]";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailCommentMeasureprogram", ref comment);
                this._tableString = this._tableString + comment + "\n";
                Size sizeofTableStrings = TextRenderer.MeasureText(comment, this.Font);
                // Width is the larger of the legend text plus 20 and the column grid. With 7
                // columns, data columns of 50 and a label column of 70, the grid needs 6 * 50 + 70
                // + 5 = 375 pixels.
                weidth = Math.Max(sizeofTableStrings.Width + 20, (this._columns - 1) * _columnPrintedLenth + _firstcolumnPrintedLenth + 5);
                comment = "Nr. = Number";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailComment3", ref comment);
                this._tableString = this._tableString + comment + "\n";
                // Each symbol takes one data line and one separator line, plus 10 lines for the
                // title, legend and slack.
                _rows = 2 * _scanResult.TraditionalDetail.GetLength(1) + 10;
                // The reflectance trackers are reset here because CreateMeasureProgramItem updates
                // them while the loop below runs.
                _rowOfMaxReflectanceOfBar = "";
                _rowOfMinReflectanceOfSpace = "";
                _maxReflectanceOfBar = 0;
                _minReflectanceOfSpace = 200;
                // The separator is made slightly wider than the table so it spans the full table.
                _sepratorLine = CreateSeparatorLine((int)(weidth * 1.05f), this.Font) + "\n";
                // Column 0 yields the header line and each further column one symbol's line.
                for (int i = 0; i < _scanResult.TraditionalDetail.GetLength(1); i++)
                {
                    this._tableString += this.CreateMeasureProgramItem(i);
                }
                this.panelTable.Width = weidth;
                // Adds room for a vertical scroll bar when the table panel is taller than its
                // container at this point.
                if (this.panelTable.Height > this.panel1.Height)
                {
                    this.panelTable.Width = weidth + vscrollbarWidth;
                }
                // The height fits every planned line at the same row pitch that Paint uses.
                this.panelTable.SetBounds(this.panelTable.Location.X, this.panelTable.Location.Y,
                                                this.panelTable.Width, this._rows * (this.Font.Height + 3));
            }
            else if ((this._scanResult != null) && _scanResult.TraditionalDetail != null)
            {
                // Deviation layout: up to four lines per symbol, namely B; S with G; E; then C
                // with P, T, V, CS and SCV.
                _columnPrintedLenth = sizeoftest;
                // The widest of those lines sets the column count. The C line holds the P, T and V
                // cells plus CS and SCV, hence P + 2 + T + V, and the S line holds S and G. For
                // example, B=3, S=3, G=1, E=2, P=1, T=0, V=2 gives max(3, 4, 2, 5) + 1 = 6.
                this._columns = Math.Max(Math.Max(Math.Max(this._Bcount, this._Scount + this._Gcount), this._Ecount), this._Pcount + 2 + this._Tcount + this._Vcount) + 1;
                string comment = "Detailed evaluation";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailTable", ref comment);
                // The title line starts with BoldSymbol, which Paint strips before drawing the
                // line in bold; the " " line after it gives a blank row.
                this._tableString = Verifier.Device.SpecialSymbols.BoldSymbol + comment + ":" + "\n" + " " + "\n";
                comment = "B = Bar, S = Space, E = Bar + Space";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailComment", ref comment);
                this._tableString = this._tableString + comment + "\n";
                // The translated legend is measured only when it begins with "B = Balken".
                // Otherwise the untranslated default text is measured in place of the translation.
                if (comment.StartsWith("B = Balken"))
                {
                    Size sizeofTableStrings = TextRenderer.MeasureText(comment, this.Font);
                    weidth = sizeofTableStrings.Width + 10;
                }
                else
                {
                    Size sizeofTableStrings = TextRenderer.MeasureText("B = Bar, S = Space, E = Bar + Space", this.Font);
                    weidth = sizeofTableStrings.Width + 10;
                }
                comment = "C = Char, CS = Char Set, SCV = Char Value";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailComment2", ref comment);
                weidth = Math.Max(weidth, TextRenderer.MeasureText(comment, this.Font).Width + 10);
                this._tableString = this._tableString + comment + "\n";
                // Legend for the optional columns, built only from the types present. Items are
                // joined by ", " and a G entry ends the line with a newline. With only P and V and
                // untranslated texts, it reads "P = P-Value, V = Decodability[%]" once the
                // trailing separator is removed.
                string vergleichStrings = "";
                if (_Pcount > 0)
                {
                    comment = "P = P-Value";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailCommentPValue", ref comment);
                    vergleichStrings = comment + ", ";
                }
                if (_Vcount > 0)
                {
                    comment = "V = Decodability[%]";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailCommentDecodability", ref comment);
                    vergleichStrings += comment + ", ";
                }
                if (_Tcount > 0)
                {
                    comment = "T = Gap(R)";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailCommentTValue", ref comment);
                    vergleichStrings += comment + ", ";
                }
                if (_Gcount > 0)
                {
                    comment = "G = Gap";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TraditionalDetailCommentGap", ref comment);
                    vergleichStrings += comment + "\n";
                }
                if (vergleichStrings.EndsWith(", "))
                {
                    vergleichStrings = vergleichStrings.Substring(0, vergleichStrings.Length - 2);
                }
                weidth = Math.Max(weidth, TextRenderer.MeasureText(vergleichStrings, this.Font).Width + 10);
                // The column grid can be wider than every legend line; for example, 6 columns of
                // 45 pixels and a 60-pixel label column need 60 + 5 * 45 + 5 = 290.
                weidth = Math.Max(weidth, _firstcolumnPrintedLenth + (_columns - 1) * _columnPrintedLenth + 5);
                weidth = weidth + 5;
                this._tableString += vergleichStrings;
                this._tableString += " " + "\n";
                // Up to four data lines and a separator per symbol, plus five lines for the
                // heading.
                _rows = 5 * _scanResult.TraditionalDetail.GetLength(1) + 5;
                _sepratorLine = CreateSeparatorLine((int)(weidth * 1.05f), this.Font) + "\n";
                for (int i = 0; i < _scanResult.TraditionalDetail.GetLength(1); i++)
                {
                    this._tableString += this.CreateDeviationItem(i);
                }
                this._tableString += " " + "\n";

                // Scales the width for screens whose DPI differs from 96: at 144 DPI the factor is
                // 1.5, so a 300-pixel width becomes 450. A failure to create Graphics leaves the
                // width unscaled.
                float rasterDpiX = 96;
                float rasterDpiY = 1f;
                float res;
                try
                {
                    Graphics g = this.CreateGraphics();
                    rasterDpiX = g.DpiX;
                    res = (rasterDpiX / 96);
                    if (_dpiXFactor != res)
                    {
                        _dpiXFactor = res;
                        weidth = (int)(weidth * res);
                    }
                    rasterDpiY = g.DpiY;
                    res = rasterDpiY / 96;
                    if (_dpiYFactor != res)
                    {
                        _dpiYFactor = res;
                    }
                    g.Dispose();
                }
                catch { }
                this.panelTable.Width = weidth;
                if (this.panelTable.Height > this.panel1.Height)
                {
                    this.panelTable.Width = weidth + vscrollbarWidth;
                }
                this.panelTable.SetBounds(this.panelTable.Location.X, this.panelTable.Location.Y,
                                                this.panelTable.Width, this._rows * (this.Font.Height + 3));
            }
            else
            {
                // No grid to show: the panel gets zero width and a height from whatever _rows
                // already holds.
                this.panelTable.SetBounds(this.panelTable.Location.X, this.panelTable.Location.Y,
                                                weidth, this._rows * (this.Font.Height + 3));
            }
        }

        /// <summary>
        /// Redraws the whole table on every paint. It splits _tableString into lines and steps down
        /// Font.Height + 3 pixels per line, starting at y = 5.
        /// </summary>
        private void panelTable_Paint(object sender, PaintEventArgs e)
        {
            System.IO.StringReader tableReader = new System.IO.StringReader(_tableString);
            int startY = 5;
            int startX = 5;
            int endX = 5;
            int rowY = this.Font.Height + 3;
            int columnWeidth = _columnPrintedLenth;
            string readCurrentString;
            StringFormat sf = new StringFormat();
            // Becomes true at the first separator line and stays true. Untagged cells of the
            // header above it are drawn black, and those of every symbol block below it blue.
            bool wordsMode = false;
            try
            {

                do
                {
                    readCurrentString = tableReader.ReadLine();
                    if (readCurrentString != null)
                    {
                        if (!wordsMode && readCurrentString.StartsWith("___"))
                        {
                            wordsMode = true;
                        }
                        // Lines containing tabs are table rows. Lines without tabs are titles or
                        // legends and are drawn as one string.
                        string[] substrings = readCurrentString.Split('\t');
                        if (substrings.Length > 1)
                        {
                            // The label cell is drawn left-aligned at startX.
                            e.Graphics.DrawString(substrings[0], this.Font, Brushes.Black, startX, startY, sf);
                            for (int symbol = 1; symbol < substrings.Length; symbol++)
                            {
                                if (substrings[symbol].StartsWith(_redSymbol))
                                {
                                    string restring = substrings[symbol].Substring(_redSymbol.Length);
                                    restring = restring.Trim();
                                    // The right edge of cell n is startX + label width + n column
                                    // widths. With startX 5, a label width of 60 and columns of
                                    // 45, cell 2 ends at 155 and is drawn starting at 155 minus
                                    // its text width.
                                    endX = startX + _firstcolumnPrintedLenth + symbol * columnWeidth - TextRenderer.MeasureText(restring, this.Font).Width;
                                    e.Graphics.DrawString(restring, this.Font, Brushes.Red, endX, startY, sf);
                                }
                                else if (substrings[symbol].StartsWith(_brownSymbol))
                                {
                                    string restring = substrings[symbol].Substring(_brownSymbol.Length);
                                    restring = restring.Trim();
                                    endX = startX + _firstcolumnPrintedLenth + symbol * columnWeidth - TextRenderer.MeasureText(restring, this.Font).Width;
                                    e.Graphics.DrawString(restring, this.Font, Brushes.Brown, endX, startY, sf);
                                }
                                else
                                {
                                    if (wordsMode)
                                    {
                                        string restring = substrings[symbol];
                                        restring = restring.Trim();
                                        endX = startX + _firstcolumnPrintedLenth + symbol * columnWeidth - TextRenderer.MeasureText(restring, this.Font).Width;
                                        e.Graphics.DrawString(restring, this.Font, Brushes.Blue, endX, startY, sf);
                                    }
                                    else
                                    {
                                        string restring = substrings[symbol];
                                        restring = restring.Trim();
                                        endX = startX + _firstcolumnPrintedLenth + symbol * columnWeidth - TextRenderer.MeasureText(restring, this.Font).Width;
                                        e.Graphics.DrawString(restring, this.Font, Brushes.Black, endX, startY, sf);
                                    }
                                }
                            }
                        }
                        else if (readCurrentString.StartsWith(Verifier.Device.SpecialSymbols.BoldSymbol))
                        {
                            // Bold line: the prefix is removed and the text is drawn in a bold
                            // variant of the table font.
                            Font printFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
                            e.Graphics.DrawString(readCurrentString.Substring(Verifier.Device.SpecialSymbols.BoldSymbol.Length), printFont, Brushes.Black, startX, startY, sf);
                        }
                        else
                        {
                            e.Graphics.DrawString(readCurrentString, this.Font, Brushes.Black, startX, startY, sf);
                        }
                    }
                    // Every line, blank or not, moves down one row, which is why _rows counts
                    // blank lines as well.
                    startY += rowY;

                } while (readCurrentString != null);
            }
            catch (Exception ex) { ex.ToString(); }
        }

        /// <summary>
        /// Scans column 0 of every grid row for an exact match with the type letter, stores the
        /// matching row indexes in order and sets the count field for that letter. Letters other
        /// than the eight listed leave every count unchanged, and with no grid nothing changes at
        /// all.
        /// </summary>
        private void IndexOfDeviationType(ref int[] indexes, string deviationtype)
        {
            int scounter = 0;

            if ((this._scanResult != null) && (_scanResult.TraditionalDetail != null))
            {
                int rows = _scanResult.TraditionalDetail.GetLength(0);
                for (int i = 0; i < rows; i++)
                {
                    if (_scanResult.TraditionalDetail[i, 0].CompareTo(deviationtype) == 0)
                    {
                        indexes[scounter] = i;
                        scounter++;
                    }
                }
                if (deviationtype == "B") { _Bcount = scounter; }
                else if (deviationtype == "S") { _Scount = scounter; }
                else if (deviationtype == "E") { _Ecount = scounter; }
                else if (deviationtype == "P") { _Pcount = scounter; }
                else if (deviationtype == "R") { _Rcount = scounter; }
                else if (deviationtype == "T") { _Tcount = scounter; }
                else if (deviationtype == "G") { _Gcount = scounter; }
                else if (deviationtype == "V") { _Vcount = scounter; }
            }
        }

        /// <summary>
        /// Formats one grid cell (row bsIndex, column symbolIndex) for display. The cell text is
        /// split at ';': the first field is the value, and a second field greater than zero marks a
        /// warning, reported through isError. The undefined sentinel becomes "n/a" with isError
        /// set. Otherwise relative values get "%", absolute values get the micrometer suffix, and
        /// mil values are reparsed and printed with the mil symbol. For example, "12;0" gives "12%"
        /// when relative, and "12;1" also sets isError.
        /// </summary>
        private string GetDeviation(int symbolIndex, int bsIndex, ref bool isError, bool isRelative, bool isMilUnit)
        {
            string deviation = "";
            isError = false;
            int intVerificationWarning = 0;

            try
            {
                if (this._scanResult != null)
                {
                    string s = _scanResult.TraditionalDetail[bsIndex, symbolIndex];
                    char[] separator = { ';' };
                    string[] substrings = s.Split(separator);
                    deviation = substrings[0];
                    try
                    {
                        // A failure to parse the warning field is swallowed here, leaving isError
                        // false, so the value is still formatted.
                        if (substrings.Length > 0)
                        {
                            intVerificationWarning = int.Parse(substrings[1]);
                        }
                        if (intVerificationWarning > 0)
                        {
                            isError = true;
                        }
                    }
                    catch (Exception ex) { ex.ToString(); }
                    float value = 0f;
                    if (deviation.CompareTo(UndefinedValueString) == 0)//= Undefined value from Device.Defines.cs
                    {
                        deviation = UndefinedDisplyString;
                        isError = true;
                    }
                    else if (deviation.Length > 0)
                    {
                        if (isRelative)
                        {
                            deviation = deviation + "%";
                        }
                        else if (!isMilUnit)
                        {
                            deviation = deviation + _micrometer;
                        }
                        else if (deviation.Length > 0)
                        {
                            try
                            {
                                // Parsed with the device's default culture but printed through
                                // plain ToString; text that cannot be parsed becomes an empty
                                // cell.
                                value = float.Parse(deviation, Verifier.Device.BasicFunctions.DefaultCulture);
                                deviation = (value).ToString() + Verifier.SymbolResult.ResultNode.MilSymbol;
                            }
                            catch
                            {
                                deviation = "";
                            }
                        }
                    }
                }
            }
            catch { }
            // Any other exception, such as an index outside the grid, ends up here and returns the
            // text built so far, which may be empty.
            return deviation;
        }
        /// <summary>
        /// Reads a reflectance cell for the composite layout and updates either the bar maximum
        /// (bOrs "B") or the space minimum (bOrs "S"), together with the symbol index where it
        /// occurs. Unlike GetDeviation it does not reset isError, so callers clear it first. An
        /// empty first field gives an empty string.
        /// </summary>
        private string GetDeviationMeasureProgram(int symbolIndex, int bsIndex, ref bool isError, string bOrs)
        {
            string deviation = "";
            int intVerificationWarning = 0;
            int refMeasr = 0;
            if (this._scanResult != null)
            {
                string s = _scanResult.TraditionalDetail[bsIndex, symbolIndex];
                char[] separator = { ';' };
                string[] substrings = s.Split(separator);
                if (substrings[0] == "")
                {
                    deviation = "";
                }
                else
                {
                    try
                    {
                        deviation = substrings[0];
                        // The reflectance must be a whole number. For example, "35;0" for a bar,
                        // with a maximum of 30 so far, raises the maximum to 35 and records this
                        // symbol as its row.
                        refMeasr = int.Parse(deviation);
                        if (bOrs == "B")
                        {
                            if (refMeasr > _maxReflectanceOfBar)
                            {
                                _maxReflectanceOfBar = refMeasr;
                                _rowOfMaxReflectanceOfBar = symbolIndex.ToString();
                            }
                            else if (refMeasr == _maxReflectanceOfBar)
                            {
                                // Equal values move the recorded row to the later symbol.
                                _rowOfMaxReflectanceOfBar = symbolIndex.ToString();
                            }
                        }
                        else if (bOrs == "S")
                        {
                            if (refMeasr < _minReflectanceOfSpace)
                            {
                                _minReflectanceOfSpace = refMeasr;
                                _rowOfMinReflectanceOfSpace = symbolIndex.ToString();
                            }
                            else if (refMeasr == _minReflectanceOfSpace)
                            {
                                _rowOfMinReflectanceOfSpace = symbolIndex.ToString();
                            }
                        }

                        if (substrings.Length > 0)
                        {
                            intVerificationWarning = int.Parse(substrings[1]);
                        }
                        if (intVerificationWarning > 0)
                        {
                            isError = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        // Any exception in this try block, including a failed parse of either
                        // field, shows the cell as "N".
                        deviation = "N";
                    }
                }
            }
            else
            {
                deviation = "";
            }
            return deviation;
        }

        /// <summary>
        /// Builds the lines for one grid column in the deviation layout. Column 0 becomes the
        /// header rows of type letters; every other column becomes one symbol block of up to four
        /// lines followed by a separator. Cells are tab-separated and formatted with FormatString,
        /// and cells flagged by GetDeviation get _redSymbol so Paint draws them red.
        /// </summary>
        private string CreateDeviationItem(int indexofSymbol)
        {
            string resultString = "";
            string oneOrTwoColumns = "";
            string deviationString = "";
            bool isError = false;
            int vScounter = 0;
            if (indexofSymbol == 0)
            {
                // Header rows appear only for types that exist, matching the data rows built below
                // for each symbol.
                if (_Bcount > 0)
                {
                    oneOrTwoColumns = " ";
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 0);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                    for (int i = 0; i < _Bcount; i++)
                    {
                        oneOrTwoColumns = "B";
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    resultString += "\n";
                }
                if (_Scount > 0)
                {
                    oneOrTwoColumns = " ";
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 0);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                    for (int i = 0; i < _Scount; i++)
                    {
                        oneOrTwoColumns = "S";
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    if (_Gcount > 0)
                    {
                        oneOrTwoColumns = "G";
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    resultString += "\n";
                }
                if (_Ecount > 0)
                {
                    oneOrTwoColumns = " ";
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 0);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                    for (int i = 0; i < _Ecount; i++)
                    {
                        oneOrTwoColumns = "E";
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    resultString += "\n";
                }
                // for sure C and print from left
                oneOrTwoColumns = "C";
                oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth + 1, 0);
                oneOrTwoColumns = oneOrTwoColumns + "\t";
                resultString += oneOrTwoColumns;
                if (_Pcount > 0)
                {
                    oneOrTwoColumns = "P";
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                }
                if (_Tcount > 0)
                {
                    oneOrTwoColumns = "T";
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                }

                // A single V column is headed "V"; several are numbered V1, V2 and so on.
                if (_Vcount == 1)
                {
                    oneOrTwoColumns = "V";
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                }
                else
                {
                    for (int i = 0; i < _Vcount; i++)
                    {
                        vScounter = i + 1;
                        oneOrTwoColumns = "V" + vScounter.ToString();
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                }
                oneOrTwoColumns = "CS";
                oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                oneOrTwoColumns = oneOrTwoColumns + "\t";
                resultString += oneOrTwoColumns;
                oneOrTwoColumns = "SCV";
                oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                oneOrTwoColumns = oneOrTwoColumns + "\t";
                resultString += oneOrTwoColumns;
                resultString += "\n";
            }
            else
            {
                // The first tab field of the symbol's character info is spread over the label
                // cells of its lines. Each line gets at most 7 characters and there are at most 4
                // pieces, so characters past the 28th are dropped.
                string no_Bcs = GetCharInfo(_scanResult.TraditionalDetail[0, indexofSymbol], 0);
                List<string> listNo_Bcs = new List<string>();
                try
                {
                    // A 10-character text gives pieces of 7 and 3. Text shorter than 7 stays
                    // whole, and exactly 7 characters give one piece.
                    if (no_Bcs.Length < 7)
                    {
                        listNo_Bcs.Add(no_Bcs);
                    }
                    else
                    {
                        oneOrTwoColumns = no_Bcs.Substring(0, 7);
                        listNo_Bcs.Add(oneOrTwoColumns);
                        int lenth = Math.Min(7, no_Bcs.Length - 7);
                        if (lenth > 0)
                        {
                            oneOrTwoColumns = no_Bcs.Substring(7, lenth);
                            listNo_Bcs.Add(oneOrTwoColumns);

                            lenth = Math.Min(7, no_Bcs.Length - 14);
                            if (lenth > 0)
                            {
                                oneOrTwoColumns = no_Bcs.Substring(14, lenth);
                                listNo_Bcs.Add(oneOrTwoColumns);

                                lenth = Math.Min(7, no_Bcs.Length - 21);
                                if (lenth > 0)
                                {
                                    oneOrTwoColumns = no_Bcs.Substring(21, lenth);
                                    listNo_Bcs.Add(oneOrTwoColumns);
                                }
                            }
                        }
                    }
                }
                catch { }
                if ((this._scanResult != null) && _scanResult.TraditionalDetail != null)
                {
                    if (_Bcount > 0)
                    {
                        oneOrTwoColumns = " ";
                        // Pieces are assigned from the bottom: the last piece labels the C line,
                        // the one before it the E line, then S and B. A one-piece label therefore
                        // sits on the C line, and the lines above get a blank.
                        if (listNo_Bcs.Count >= 4) { oneOrTwoColumns = listNo_Bcs[listNo_Bcs.Count - 4]; }
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                        for (int i = 0; i < _Bcount; i++)
                        {
                            isError = false;
                            deviationString = GetDeviation(indexofSymbol, _indexofBs[i], ref isError, _scanResult.Relative, _scanResult.IsMilUnit);
                            oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                            if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                            oneOrTwoColumns = oneOrTwoColumns + "\t";
                            resultString += oneOrTwoColumns;
                        }
                        resultString += "\n";
                    }
                    if (_Scount > 0)
                    {
                        oneOrTwoColumns = " ";
                        if (listNo_Bcs.Count >= 3) { oneOrTwoColumns = listNo_Bcs[listNo_Bcs.Count - 3]; }
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                        for (int i = 0; i < _Scount; i++)
                        {
                            isError = false;
                            deviationString = GetDeviation(indexofSymbol, _indexofSs[i], ref isError, _scanResult.Relative, _scanResult.IsMilUnit);
                            oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                            if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                            oneOrTwoColumns = oneOrTwoColumns + "\t";
                            resultString += oneOrTwoColumns;
                        }
                        if (_Gcount > 0)
                        {
                            isError = false;
                            // Only the first G row is used, and it is never shown as a relative
                            // value.
                            deviationString = GetDeviation(indexofSymbol, _indexofGs[0], ref isError, false, _scanResult.IsMilUnit);
                            oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                            if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                            oneOrTwoColumns = oneOrTwoColumns + "\t";
                            resultString += oneOrTwoColumns;
                        }
                        resultString += "\n";
                    }
                    if (_Ecount > 0)
                    {
                        oneOrTwoColumns = " ";
                        if (listNo_Bcs.Count >= 2) { oneOrTwoColumns = listNo_Bcs[listNo_Bcs.Count - 2]; }
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                        for (int i = 0; i < _Ecount; i++)
                        {
                            isError = false;
                            deviationString = GetDeviation(indexofSymbol, _indexofEs[i], ref isError, _scanResult.Relative, _scanResult.IsMilUnit);
                            oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                            if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                            oneOrTwoColumns = oneOrTwoColumns + "\t";
                            resultString += oneOrTwoColumns;
                        }
                        resultString += "\n";
                    }
                    oneOrTwoColumns = " ";
                    if (listNo_Bcs.Count >= 1) { oneOrTwoColumns = listNo_Bcs[listNo_Bcs.Count - 1]; }
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                    if (_Pcount > 0)
                    {
                        isError = false;
                        // Only the first P row is shown.
                        deviationString = GetDeviation(indexofSymbol, _indexofPs[0], ref isError, _scanResult.Relative, _scanResult.IsMilUnit);
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                        if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    if (_Tcount > 0)
                    {
                        isError = false;
                        // Only the first T row is used, and like G it is never shown as a relative
                        // value.
                        deviationString = GetDeviation(indexofSymbol, _indexofTs[0], ref isError, false, _scanResult.IsMilUnit);
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                        if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    for (int i = 0; i < _Vcount; i++)
                    {
                        isError = false;
                        // Every V row is shown, always as a percentage and never in mil.
                        deviationString = GetDeviation(indexofSymbol, _indexofVs[i], ref isError, true, false);
                        oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                        if (isError) { oneOrTwoColumns = _redSymbol + oneOrTwoColumns; }
                        oneOrTwoColumns = oneOrTwoColumns + "\t";
                        resultString += oneOrTwoColumns;
                    }
                    // The CS and SCV cells come from the second and third tab fields of the
                    // character info.
                    oneOrTwoColumns = GetCharInfo(_scanResult.TraditionalDetail[0, indexofSymbol], 1);
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 1);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                    oneOrTwoColumns = GetCharInfo(_scanResult.TraditionalDetail[0, indexofSymbol], 2);
                    // With a doubled stop, the SCV cell of the last symbol is blanked.
                    if (_code128DoppeltStopChars && indexofSymbol == _scanResult.TraditionalDetail.GetLength(1) - 1)
                    {
                        oneOrTwoColumns = " ";
                    }
                    oneOrTwoColumns = Verifier.SymbolResult.Functions.FormatString(oneOrTwoColumns, _columnLenth, 0);
                    oneOrTwoColumns = oneOrTwoColumns + "\t";
                    resultString += oneOrTwoColumns;
                    resultString += "\n";
                }
            }
            // The second-to-last symbol of a doubled stop ends with a blank line instead of a
            // separator, so the two stop symbols appear as one block.
            if (_code128DoppeltStopChars && indexofSymbol == _scanResult.TraditionalDetail.GetLength(1) - 2)
            {
                resultString += "   \n";
                return resultString;
            }
            resultString += _sepratorLine;
            return resultString;
        }
        /// <summary>
        /// Builds one line per grid column for the composite layout. Column 0 gives the header;
        /// later columns give a label, bar deviations, bar reflectance, space deviations and space
        /// reflectance, followed by a separator. Deviations are always absolute here. Reflectance
        /// cells come from GetDeviationMeasureProgram, so building these lines also updates the
        /// reflectance extremes.
        /// </summary>
        private string CreateMeasureProgramItem(int indexofSymbol)
        {
            string resultString = "";
            string stringParts = "";
            string deviationString = "";
            bool isError = false;
            if (indexofSymbol == 0)
            {
                if (_Bcount > 0)
                {
                    stringParts = "Nr.";
                    stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts, _columnLenth, 0);
                    stringParts = stringParts + "\t";
                    resultString += stringParts;
                    for (int i = 0; i < _Bcount; i++)
                    {
                        stringParts = "B";
                        stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts, _columnLenth, 1);
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                    if (_Rcount > 0)
                    {
                        stringParts = "R";
                        stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts, _columnLenth, 1);
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                }
                if (_Scount > 0)
                {
                    for (int i = 0; i < _Scount; i++)
                    {
                        stringParts = "S";
                        stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts, _columnLenth, 1);
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                    if (_Rcount > 0)
                    {
                        stringParts = "R";
                        stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts, _columnLenth, 1);
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                }
                resultString += "\n";
            }
            else if ((this._scanResult != null) && _scanResult.TraditionalDetail != null)
            {
                if (_Bcount > 0)
                {
                    stringParts = GetCharInfo(_scanResult.TraditionalDetail[0, indexofSymbol], 0);
                    stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts, _columnLenth, 0);
                    stringParts = stringParts + "\t";
                    resultString += stringParts;
                    for (int i = 0; i < _Bcount; i++)
                    {
                        isError = false;
                        deviationString = GetDeviation(indexofSymbol, _indexofBs[i], ref isError, false, _scanResult.IsMilUnit);
                        stringParts = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                        if (isError) { stringParts = _redSymbol + stringParts; }
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                    if (_Rcount > 0)
                    {
                        isError = false;
                        // Bar reflectance is read from the second R row; an empty reading becomes
                        // a blank cell, and other readings get "%".
                        deviationString = GetDeviationMeasureProgram(indexofSymbol, _indexofRs[1], ref isError, "B");
                        stringParts = deviationString;
                        if (stringParts == "")
                        {
                            stringParts = Verifier.SymbolResult.Functions.FormatString(" ", _columnLenth, 1);
                        }
                        else
                        {
                            stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts + "%", _columnLenth, 1);
                        }
                        if (isError) { stringParts = _redSymbol + stringParts; }
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                }
                if (_Scount > 0)
                {
                    for (int i = 0; i < _Scount; i++)
                    {
                        isError = false;
                        deviationString = GetDeviation(indexofSymbol, _indexofSs[i], ref isError, false, _scanResult.IsMilUnit);
                        stringParts = Verifier.SymbolResult.Functions.FormatString(deviationString, _columnLenth, 1);
                        if (isError) { stringParts = _redSymbol + stringParts; }
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                    // The space reflectance, read from the first R row, is added only when at
                    // least two R rows exist.
                    if (_Rcount > 1)
                    {
                        isError = false;
                        deviationString = GetDeviationMeasureProgram(indexofSymbol, _indexofRs[0], ref isError, "S");
                        stringParts = deviationString;
                        if (stringParts == "")
                        {
                            stringParts = Verifier.SymbolResult.Functions.FormatString(" ", _columnLenth, 1);
                        }
                        else
                        {
                            stringParts = Verifier.SymbolResult.Functions.FormatString(stringParts + "%", _columnLenth, 1);
                        }
                        if (isError) { stringParts = _redSymbol + stringParts; }
                        stringParts = stringParts + "\t";
                        resultString += stringParts;
                    }
                    resultString += "\n";
                }
            }
            resultString += _sepratorLine;
            return resultString;
        }
        /// <summary>
        /// Adds underscores one at a time until the measured text is wider than width. The result
        /// is the shortest underscore run that exceeds it, and a zero or negative width still
        /// yields one underscore.
        /// </summary>
        private string CreateSeparatorLine(int width, Font printFont)
        {
            string resultString = string.Empty;
            Size sizeofSepratorLine;
            do
            {
                resultString += "_";
                sizeofSepratorLine = TextRenderer.MeasureText(resultString, printFont);
            } while (sizeofSepratorLine.Width <= width);
            return resultString;
        }

        /// <summary>
        /// Returns the tab field with index part (0, 1 or 2) of a row-0 character info cell. It
        /// returns an empty string when the cell is null or empty, when the field is missing, or
        /// when part is any other value.
        /// </summary>
        private string GetCharInfo(string totalInfo, int part)
        {
            if (totalInfo != null && totalInfo != string.Empty)
            {
                string[] substrings = totalInfo.Split('\t');
                if (part == 0) { return substrings[0]; }
                else if (part == 1) { if (substrings.Length > 1) { return substrings[1]; } }
                else if (part == 2) { if (substrings.Length > 2) { return substrings[2]; } }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the table from the current ScanResult by running the Load handler again, then
        /// repaints the panel at once so new values appear without waiting for the next paint.
        /// </summary>
        public void Reload()
        {
            TraditionalDetail_Load(this, null);  // Import also new values for Verifier Warning   #34417  
            this.panelTable.Refresh();        // refresh page
        }
        #endregion
    }
}
