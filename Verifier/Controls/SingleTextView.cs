/*
 * Shows one linear bar code scan result as a text report on a scrolling panel, and builds short
 * and long print documents from the same result. Reload takes the ScanResult from the owner
 * document and scales the column grid for the screen DPI. It then builds each report block as
 * plain text, where tabs split columns and prefix markers pick font and colour, and measures the
 * images so the panel height is known. The Paint handler joins the cached blocks in a fixed order,
 * draws them line by line, then adds the traditional table, codeword table, scan link bitmap,
 * histogram, reflectance profile and symbol picture. The print entry points switch to the print
 * language, read PRINT settings from the user configuration, fill a short or long print document,
 * and restore the language afterwards. Generated images carry the language LCID in their Tag and
 * are rebuilt when it no longer matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml;
using System.IO;
using Verifier.SymbolResult;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Verifier.Device;
using Ixberel.Drawing;
using Verifier.Controls;
using Functions = Verifier.SymbolResult.Functions;

namespace Verifier.Controls
{
    /// <summary>
    /// SingleTextView is used for 1D Single Scan
    /// </summary>
    class SingleTextView : ViewBase, Verifier.Controls.IView, IViewPrint
    {
        #region Member variable //#############################################################
        /// <summary>
        /// used as font for printing.
        /// </summary>
        private Font _printFont;

        /// <summary>
        /// scanresult
        /// </summary>
        private ScanResult _scanresult;
        /// <summary>
        /// when the traditional evaluation should be displayed
        /// </summary>
        private TraditionalDetail _traditionalDetail;
        /// <summary>
        /// when the srp scan profile should be displayed
        /// </summary>
        private ReflectanceGraphics _reflectanceGraph;

        /// <summary>
        /// Borrowed reference to the owner document's reflectance graph, picked up in Reload and in
        /// the VisibleChanged handler. When it is set, PrintPartialScanImage renders from it
        /// instead of building a fresh profile. Dispose disposes it along with the images this view
        /// creates itself.
        /// </summary>
        private ReflectanceGraphics _reflectanceGraphRef;

        /// <summary>
        /// scan profile image, which is used by screen function.
        /// </summary>
        private Image _partialScanImage;

        /// <summary>
        /// furll scan image, which is used by print function.
        /// </summary>
        private Image _scanImageForPrint;

        /// <summary>
        /// histogram component
        /// </summary>
        private Histogramm _histogram;

        /// <summary>
        /// histogram image, which is used by screen.
        /// </summary>
        private Image _histoImage;

        /// <summary>
        /// histogram image, which is used by print function.
        /// </summary>
        private Image _histoImageForPrint;
    
        /// <summary>
        /// scanlink image
        /// </summary>
        private Bitmap _scanLinkImage;
        /// <summary>
        /// Print copy of the scan link table, kept apart from _scanLinkImage, which Reload rebuilds
        /// for the screen. Its Tag holds the culture LCID it was rendered in, and
        /// ScanlinkPrintImage compares that value before reusing it.
        /// </summary>
        private Bitmap _scanLinkPrintImage;

        /// <summary>
        /// Set from ScanResult.ScanImage on every Reload. Apart from that it is only disposed in
        /// Dispose.
        /// </summary>
        private Image _scanImage;
        /// <summary>
        /// Preview of the scanned symbol. CreateSymbolImage builds it the first time it finds this
        /// field null and reuses it from then on, so it keeps the size from that first build.
        /// </summary>
        private Image _symbolImage;

        /// <summary>
        /// Column widths in abstract units, not pixels. Every pixel position is units *
        /// _printFont.Size / _displayFactor. With a 12 pt font, column 1 is 25 * 12 / 1.12 = 267
        /// px. The same units are also passed to Functions.FormatString as padding widths. Reload
        /// multiplies these fields by the horizontal DPI factor.
        /// </summary>
        private int _column_1_Length = 25;
        private int _column_2_Length = 5;
        private int _column_3_Length = 10;
        private int _column_4_Length = 17;
        private int _column_5_Length = 3;

        /// <summary>
        /// Left and top start of the report in pixels. Reload scales the X margin by the horizontal
        /// DPI factor. The Y margin is never scaled and only sets where Paint starts the first
        /// line.
        /// </summary>
        private int _nMarginX = 40;
        private int _nMarginY = 40;
        /// <summary>
        /// Height in pixels of one text line. Reload scales it by the vertical DPI factor. Paint
        /// makes lines with the large marker 1.2 times as tall.
        /// </summary>
        private int _rowSize = 20;
        /// <summary>
        /// Full report width in pixels. Images and tables are sized from it. It starts at 600 until
        /// the first Reload recomputes it from the margin and the five columns.
        /// </summary>
        private int _lineSize = 600;

        /// <summary>
        /// Cached report blocks, each rebuilt by Reload. Paint and ToText join them in the order
        /// contact, header, code content, structure check, ADB, comment, ISO evaluation,
        /// traditional short. Each line is tab-separated fields with optional marker prefixes.
        /// </summary>
        private string _contactString = string.Empty;
        private string _headerString = string.Empty;
        private string _codeContent = string.Empty;
        private string _adbinfoString = string.Empty;
        private string _structureinfoString = string.Empty;
        private string _isoString = string.Empty;
        private string _traditionalShort = string.Empty;
        private string _commentString = string.Empty;

        /// <summary>
        /// Divisor that turns column units times font size into pixels. It appears in every width
        /// and position calculation in this view, so changing it moves every column and every wrap
        /// width.
        /// </summary>
        private float _displayFactor = 1.12f;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// panel to display the data
        /// </summary>
        private System.Windows.Forms.UserControl panelDocument;
        /// <summary>
        /// Shows the document title. ReloadTitel prefixes it with the not-saved symbol when the
        /// file has unsaved changes.
        /// </summary>
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.UserControl panel1;
        /// <summary>
        /// Grid that is never seen on screen. CreateScanlinkResultImage fills it with scan link
        /// fields and renders it into a bitmap with DrawToBitmap, so it acts as a table renderer,
        /// not as an input control.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewScanlink;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnData;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;



        #endregion

        /// <summary>
        /// return view type
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override ViewTypes ViewType
        {
            get
            {
                // Marks this control as the text kind of view for code that switches between views
                // by type.
                return ViewTypes.Text;
            }
        }

        /// <summary>
        /// scanprofile image which should be printed
        /// </summary>
        public Image PrintPartialScanImage
        {
            get
            {
                // Builds a new image on every call when the borrowed graph exists. Otherwise it
                // falls back to the cached full-profile print image, so "Partial" and "Complete"
                // print the same picture without that graph.
                Image img = null;

                if (_reflectanceGraphRef != null)
                {
                    _reflectanceGraphRef.Reload();
                    // Renders at the full line width and 0.8 of it in height on white with black
                    // drawing, for example 682 x 545 px after a Reload at default scaling. Reload
                    // is called first so the graph reflects its current data.
                    img = _reflectanceGraphRef.getFullImage(_lineSize, (int)(_lineSize * 0.8), Color.White, Color.Black);
                    return img;
                }
                else
                {
                    // Reuses the print profile image while its language tag still matches, and
                    // replaces the cached field with the rebuilt image otherwise.
                    _scanImageForPrint = createSRPScanImage(_scanImageForPrint, true);
                    return _scanImageForPrint;
                }

           }
        }

        /// <summary>
        /// full scanprofile image which should be printed
        /// </summary>
        public Image PrintFullScanImage
        {
            get
            {
                // The print variant of the profile image uses white and black, unlike the screen
                // copy, which takes the panel colours. The cached image is reused until the
                // language changes.
                _scanImageForPrint = createSRPScanImage(_scanImageForPrint, true);
                return _scanImageForPrint;
            }
        }

        public Bitmap ScanlinkPrintImage
        {
            get
            {
                // The print image is reused only while the language matches the one it was
                // rendered in. Printing can switch the language temporarily, which forces a
                // rebuild.
                if (_scanLinkPrintImage != null)
                {
                    // Both this getter and CreateScanlinkResultImage set the Tag to an int LCID
                    // whenever a bitmap is produced, so the cast reads back that value.
                    int lanid = (int)_scanLinkPrintImage.Tag;
                    if (lanid == BasicFunctions.GetCurrentCultureInfo().LCID)
                    {
                        return _scanLinkPrintImage;
                    }
                }

                // Disposing and clearing here means CreateScanlinkResultImage receives a null
                // reference, skips its own cache check and always renders a new bitmap.
                if (_scanLinkPrintImage != null)
                {
                    _scanLinkPrintImage.Dispose();
                    _scanLinkPrintImage = null;
                }

                // Hidden while the shared grid is refilled and rendered, then shown again even
                // when rendering fails.
                this.Hide();

                
                try
                {
                    // A null Graphics makes the helper only build the bitmap without drawing it.
                    // When the scan result has no scan link data, the helper returns without a
                    // bitmap and this getter returns null. Any exception, including one from a
                    // null _scanresult, is swallowed by the catch below.
                    CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkPrintImage);
                    if (_scanLinkPrintImage != null)
                    {
                        // Tagged again here so the check at the top of this getter matches on the
                        // next call in the same language.
                        _scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                }
                catch { }

                this.Show();

                // Can be null when there is no scan link result or rendering failed. Callers
                // assign it to the print document as is.
                return _scanLinkPrintImage;
            }
        }

        /// <summary>
        /// font for printing
        /// </summary>
        public Font PrintFont
        {
            get
            {
                return _printFont;
            }
            set
            {
                // A new font affects column positions and wrap widths only after the next Reload,
                // because the text blocks and _lineSize are built there.
                _printFont = value;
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
                // Paint and every drawing helper use this value as the left edge. _lineSize only
                // takes a new margin into account on the next Reload, and Reload scales it again
                // if the DPI factor changes.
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
                // Only the starting y of the first text line in Paint. Reload does not scale it,
                // unlike the other margin.
                _nMarginY = value;
            }
        }

        public int RowSize
        {
            get
            {
                return _rowSize;
            }
            set
            {
                // Reload multiplies this value by the vertical DPI factor only when that factor
                // changes, so a value set afterwards is kept as given.
                _rowSize = value;
            }
        }

        /// <summary>
        /// scanresult
        /// </summary>
        public ScanResult ScanResult
        {
            get
            {
                // Reload replaces this field from the owner document, so a value assigned here
                // only lasts until the next Reload.
                return _scanresult as ScanResult;
            }
            set
            {
                _scanresult = value as ScanResult;
            }
        }

        public PrintDocument PrintDoc
        {
            get
            {
                // Each access builds a new long-format document in whatever language is active. It
                // does not switch to the print language the way the print methods do.
                return CreatePrintDocument();
            }
        }




        /// <summary>
        /// constructor
        /// </summary>
        public SingleTextView()
        {
            // InitializeComponent has to run first because the lines below use the grid it
            // creates. The designer creates that grid hidden and at a visible position.
            InitializeComponent();
            // The grid stays Visible but sits far off-screen, so DrawToBitmap can render it into
            // the scan link image without the user ever seeing it.
            _printFont = new Font("Arial", 12);

            // DrawToBitmap needs the grid to take part in layout, so it is made visible here. The
            // off-screen position keeps it out of view.
            dataGridViewScanlink.Visible = true;
            // Moving it only horizontally keeps its size; the rendered bitmap takes its width and
            // height from the grid.
            dataGridViewScanlink.SetBounds(-1000, 0, dataGridViewScanlink.Width, dataGridViewScanlink.Height);
        }

        #region Event handler//##############################################################

        /// <summary>
        /// Runs once when the control loads. OwnerDocument must already be assigned, because it is
        /// dereferenced here without a check.
        /// </summary>
        private void SingleTextView_Load(object sender, System.EventArgs e)
        {
            // These three subscriptions are removed again in Dispose, which uses the same three
            // handler methods.
            this.OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            this.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
            this.OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

            // The first Reload builds every text block and sizes the panel before the first paint.
            this.Reload();
        }

        /// <summary>
        /// Draws the report text line by line. Within a line, tab separates fields and a prefix
        /// marker selects font or colour. With 2 fields the value starts at column 2. With 3 fields
        /// the value is right-aligned to the end of column 3. With more fields, fields 1 to 4 are
        /// each right-aligned to the end of columns 2 to 5, so such lines need at least 5 fields. A
        /// field ending in a space is skipped.
        /// </summary>
        private void panelDocument_Paint(object sender, PaintEventArgs e)
        {
            // n counts drawn lines across both loops and is not read afterwards.
            int n = 0;
            string s = "";
            // Same join order as Reload and ToText. Reload counts these lines to size the panel,
            // so adding a block here without adding it there would draw past the panel height.
            string printString = _contactString + _headerString;
            printString += _codeContent;
            printString += _structureinfoString;
            printString += _adbinfoString;
            printString += _commentString;
            printString += _isoString;
            printString += _traditionalShort;
            // StringReader splits on line breaks. A block that ends with "\n" adds no extra line,
            // while a trailing " \n" adds one row with a single space.
            StringReader sr = new StringReader(printString);
            int locationy = _nMarginY;
            int locationx = _nMarginX;

            bool warnAtLastTime = false;
            string[] stringArray;
            string svalue;

            string printsymbol = string.Empty;

            Font font;
            // The bold and large fonts have fixed sizes of 12 and 14 pt in the print font family,
            // whatever size _printFont has.
            Font boldFont = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
            Font specialFont = new Font(_printFont.FontFamily, 14, FontStyle.Bold);

            // One default StringFormat is shared by all DrawString calls, so text is drawn at the
            // given point without extra alignment.
            StringFormat format = new StringFormat();

            // Starting y for the overlay marks. The demo block pushes it down by another 50 px
            // when it draws.
            int demonloc = 50;
            
            try
            {
                // The demo mark is drawn at the top and the bottom. Its top position is pushed
                // down 50 px so a pre-release mark drawn next does not overlap it.
                if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
                {
                    // demo result sign on the top of the paper
                    Font demonfont = new Font("Arial", 40, FontStyle.Italic);
                    // x is a quarter of the line width, for example 0.25 * 682 = 170 px after a
                    // default Reload. The bottom copy sits the same 50 px above the panel's bottom
                    // edge.
                    e.Graphics.DrawString("D E M O", demonfont, Brushes.Yellow, (int)(0.25 * _lineSize), demonloc, format);

                    // demon result sign at the bottom of the paper
                    e.Graphics.DrawString("D E M O", demonfont, Brushes.Yellow, (int)(0.25 * _lineSize), panelDocument.Height - demonloc, format);
                    demonloc += 50;
                }

                // pre-release result sign
                if (_scanresult.IsPreRelease)
                {
                    // The pre-release mark starts further left, at 0.1 * _lineSize, for example 68
                    // px, because its text is longer than the demo text.
                    Font prereleasefont = new Font("Arial", 40, FontStyle.Italic);
                    string prereleasestr = "P  R E    R E L E A S E";
                    e.Graphics.DrawString(prereleasestr, prereleasefont, Brushes.Yellow, (int)(0.1f * _lineSize), demonloc, format);
                }

                // Line height for the current line. It is reset to _rowSize at the start of each
                // line, so the 1.2 factor of a large line does not carry over to the next one.
                int rowSize = _rowSize;

                do
                {
                    // ReadLine returns null after the last line, which also ends the do-while
                    // loop.
                    s = sr.ReadLine();
                    if (s != null)
                    {
                        locationx = _nMarginX;
                        // Tabs are the only column separator. Padding from Functions.FormatString
                        // stays inside each field.
                        stringArray = s.Split('\t');
                        // Font and colour choice start fresh on each line, so a marker only
                        // affects the line it prefixes.
                        font = _printFont;
                        rowSize = _rowSize;

                        // Large is tested before Bold, so a line carries only one of the two font
                        // markers. Large rows are 1.2 times as tall as a normal row.
                        if (stringArray[0].StartsWith(SpecialSymbols.LargeSymbol))
                        {
                            // The marker is removed from the field before drawing, so it never
                            // appears in the output.
                            font = specialFont;
                            stringArray[0] = stringArray[0].Substring(SpecialSymbols.LargeSymbol.Length);
                            // For example, a 20 px row becomes (int)(20 * 1.2) = 24 px.
                            rowSize = (int)(_rowSize * 1.2f);
                        }
                        else if (stringArray[0].StartsWith(SpecialSymbols.BoldSymbol))
                        {
                            font = boldFont;
                            stringArray[0] = stringArray[0].Substring(SpecialSymbols.BoldSymbol.Length);
                        }

                        // Lines with tabs use column layout. Lines without tabs are drawn whole at
                        // the margin, with an optional colour marker.
                        if (stringArray.Length > 1)
                        {
                            // In column lines only the later fields are checked for colour
                            // markers. The first field is drawn black in the line's font, after
                            // any font marker has been removed.
                            e.Graphics.DrawString(stringArray[0], font, Brushes.Black, locationx, locationy, format);
                            // Column positions scale with font size divided by 1.12. With defaults
                            // and 12 pt, column 1 ends at 40 + 25 * 12 / 1.12 = 40 + 267 = 307.
                            locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor);
                            // Two-field lines are label:value pairs. The value starts at column 2,
                            // 40 + 267 = 307 px with default settings, and uses the line's own
                            // font, so large lines keep a large value.
                            if (stringArray.Length == 2)
                            {
                                // Values marked red are drawn red. Every other value in a
                                // two-field line is drawn blue.
                                if (stringArray[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    svalue = stringArray[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    svalue = svalue.Trim();
                                    locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(svalue, font, Brushes.Red, locationx, locationy, format);
                                }
                                else
                                {
                                    svalue = stringArray[1];
                                    svalue = svalue.Trim();
                                    locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(svalue, font, Brushes.Blue, locationx, locationy, format);
                                }
                            }
                            else if (stringArray.Length == 3)
                            {
                                // Three-field lines come from rows such as Selected Grade, whose
                                // middle field is padding, so only the third field is drawn. It is
                                // measured and drawn in _printFont even on bold or large lines.
                                if (stringArray[2].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    svalue = stringArray[2].Substring(SpecialSymbols.RedSymbol.Length);
                                    svalue = svalue.Trim();
                                    // Right edge of column 3: 40 + 267 + 53 + 107 = 467, minus the
                                    // text width.
                                    locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                        + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                        + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                        - TextRenderer.MeasureText(svalue, _printFont).Width;
                                    e.Graphics.DrawString(svalue, _printFont, Brushes.Red, locationx, locationy, format);
                                }
                                else
                                {
                                    svalue = stringArray[2];
                                    svalue = svalue.Trim();
                                    locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                        + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                        + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                        - TextRenderer.MeasureText(svalue, _printFont).Width;
                                    e.Graphics.DrawString(svalue, _printFont, Brushes.Blue, locationx, locationy, format);
                                }
                            }
                            else
                            {
                                // Five-field rows are parameter rows from FormatOneRow. With
                                // default settings, field 1 is right-aligned to 40 + 267 + 53 =
                                // 360 px, field 2 to 467, field 3 to 649 - 10 = 639 and field 4 to
                                // 681.
                                if (!stringArray[1].EndsWith(" "))
                                {
                                    if (stringArray[1].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        svalue = stringArray[1].Substring(SpecialSymbols.RedSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Red, locationx, locationy, format);
                                    }
                                    else if (stringArray[1].StartsWith(SpecialSymbols.BrownSymbol))
                                    {
                                        svalue = stringArray[1].Substring(SpecialSymbols.BrownSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Brown, locationx, locationy, format);
                                    }
                                    else
                                    {
                                        svalue = stringArray[1];
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Blue, locationx, locationy, format);
                                    }
                                }

                                // The right value ends where column 3 ends. When FormatOneRow had
                                // no left value it padded this field to the width of columns 2 and
                                // 3 together, so the text still ends at the same place.
                                if (!stringArray[2].EndsWith(" "))
                                {
                                    if (stringArray[2].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        svalue = stringArray[2].Substring(SpecialSymbols.RedSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Red, locationx, locationy, format);
                                    }
                                    else if (stringArray[2].StartsWith(SpecialSymbols.BrownSymbol))
                                    {
                                        svalue = stringArray[2].Substring(SpecialSymbols.BrownSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Brown, locationx, locationy, format);
                                    }
                                    else
                                    {
                                        svalue = stringArray[2];
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Blue, locationx, locationy, format);
                                    }
                                }

                                // Tolerance column. Unlike the value and grade columns, its
                                // unmarked text is drawn black instead of blue.
                                if (!stringArray[3].EndsWith(" "))
                                {
                                    if (stringArray[3].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        svalue = stringArray[3].Substring(SpecialSymbols.RedSymbol.Length);
                                        svalue = svalue.Trim();
                                        // The fourth field ends 10 px short of the end of column
                                        // 4, leaving a gap before the grade column.
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_4_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width - 10;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Red, locationx, locationy, format);
                                    }
                                    else if (stringArray[3].StartsWith(SpecialSymbols.BrownSymbol))
                                    {
                                        svalue = stringArray[3].Substring(SpecialSymbols.BrownSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_4_Length * _printFont.Size / _displayFactor)
                                             - TextRenderer.MeasureText(svalue, _printFont).Width - 10;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Brown, locationx, locationy, format);
                                    }
                                    else
                                    {
                                        svalue = stringArray[3];
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_4_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width - 10;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Black, locationx, locationy, format);
                                    }
                                }

                                // Grade column, right-aligned to the end of column 5, which is
                                // also the right edge of the report.
                                if (!stringArray[4].EndsWith(" "))
                                {
                                    if (stringArray[4].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        svalue = stringArray[4].Substring(SpecialSymbols.RedSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_4_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_5_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Red, locationx, locationy, format);
                                    }
                                    else if (stringArray[4].StartsWith(SpecialSymbols.BrownSymbol))
                                    {
                                        svalue = stringArray[4].Substring(SpecialSymbols.BrownSymbol.Length);
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_4_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_5_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Brown, locationx, locationy, format);
                                    }
                                    else
                                    {
                                        svalue = stringArray[4];
                                        svalue = svalue.Trim();
                                        locationx = _nMarginX + (int)(this._column_1_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_2_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_4_Length * _printFont.Size / _displayFactor)
                                            + (int)(this._column_5_Length * _printFont.Size / _displayFactor)
                                            - TextRenderer.MeasureText(svalue, _printFont).Width;
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Blue, locationx, locationy, format);
                                    }
                                }
                            }
                        }
                        else if (stringArray[0].StartsWith(SpecialSymbols.RedSymbol))
                        {
                            e.Graphics.DrawString(stringArray[0].Substring(SpecialSymbols.RedSymbol.Length), font, Brushes.Red, locationx, locationy, format);
                        }
                        else if (stringArray[0].StartsWith(SpecialSymbols.BlueSymbol))
                        {
                            e.Graphics.DrawString(stringArray[0].Substring(SpecialSymbols.BlueSymbol.Length), font, Brushes.Blue, locationx, locationy, format);
                        }
                        else if (stringArray[0].StartsWith(SpecialSymbols.BrownSymbol))
                        {
                            e.Graphics.DrawString(stringArray[0].Substring(SpecialSymbols.BrownSymbol.Length), font, Brushes.Brown, locationx, locationy, format);
                        }
                        else
                        {
                            e.Graphics.DrawString(stringArray[0], font, Brushes.Black, locationx, locationy, format);
                        }

                        n++;

                        // Advances by this line's height, which is 1.2 rows for large lines and
                        // one row otherwise.
                        locationy += rowSize;
                    }
                } while (s != null);

                // The traditional detail table uses a fixed grid instead of the text columns.
                // Cells are 75 px scaled for DPI, or 65 px when there are 8 or more columns and
                // units are not mil.
                if (_traditionalDetail != null && _traditionalDetail.TableString != "")
                {
                    // The reader is reused for the traditional table. Table rows keep the row
                    // height left by the last report line.
                    sr = new StringReader(_traditionalDetail.TableString);
                    int gridWidth = (int)(75f * _dpiFactorX);
                    // Narrower cells are used only for wide tables in non-mil units. Wide tables
                    // in mil units keep 75 px cells.
                    if (_traditionalDetail.Columns >= 8 && !_scanresult.IsMilUnit)
                    {
                        gridWidth = (int)(65f * _dpiFactorX);
                    }
                    // The separator is sized to the full table width plus 5 %. For example, 75 px
                    // * 6 columns * 1.05 = 472 px.
                    printsymbol = this.CreateSeparatorLine((int)(gridWidth * _traditionalDetail.Columns * 1.05f), _printFont);
                    // lastrow counts table rows and is not read afterwards.
                    int lastrow = 0;

                    do
                    {
                        s = sr.ReadLine();
                        if (s != null)
                        {
                            // Once the first "___" separator has been seen, unmarked values are
                            // drawn blue instead of black for the rest of the table.
                            if (!warnAtLastTime && s.StartsWith("___"))
                            {
                                warnAtLastTime = true;
                            }
                            // The table uses the same tab-separated format as the report, but its
                            // columns are fixed-width grid cells.
                            stringArray = s.Split('\t');

                            if (stringArray.Length > 1)
                            {
                                // The first cell is the row label, trimmed and drawn black at the
                                // left margin, whatever markers it has.
                                e.Graphics.DrawString(stringArray[0].Trim(), _printFont, Brushes.Black, _nMarginX, locationy, format);
                                for (int i = 1; i < stringArray.Length; i++)
                                {
                                    // The colour marker is removed before measuring, so the right
                                    // alignment uses the visible text width.
                                    if (stringArray[i].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        svalue = stringArray[i].Substring(SpecialSymbols.RedSymbol.Length);
                                        svalue = svalue.Trim();
                                    }
                                    else if (stringArray[i].StartsWith(SpecialSymbols.BrownSymbol))
                                    {
                                        svalue = stringArray[i].Substring(SpecialSymbols.BrownSymbol.Length);
                                        svalue = svalue.Trim();
                                    }
                                    else
                                    {
                                        svalue = stringArray[i];
                                        svalue = svalue.Trim();
                                    }
                                    // Example for a narrow table with 75 px cells: cell 1 ends at
                                    // 40 + 5 + 2 * 75 = 195 px, cell 3 at 345 px.
                                    if (_traditionalDetail.Columns >= 8)
                                    {
                                       // Cells are right-aligned to the end of column i + 1. Wide
                                       // tables get a 10 px inset, narrow ones 5 px.
                                       locationx = _nMarginX + 10 + (i + 1) * gridWidth - TextRenderer.MeasureText(svalue, _printFont).Width;
                                    }
                                    else
                                    {
                                        locationx = _nMarginX + 5 + (i + 1) * gridWidth - TextRenderer.MeasureText(svalue, _printFont).Width;
                                    }
                                    // Red and brown markers override the black or blue choice that
                                    // depends on whether a "___" line has already appeared.
                                    if (stringArray[i].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Red, locationx, locationy, format);
                                    }
                                    else if (stringArray[i].StartsWith(SpecialSymbols.BrownSymbol))
                                    {
                                        e.Graphics.DrawString(svalue, _printFont, Brushes.Brown, locationx, locationy, format);
                                    }
                                    else
                                    {
                                        if (!warnAtLastTime)
                                        {
                                            e.Graphics.DrawString(svalue, _printFont, Brushes.Black, locationx, locationy, format);
                                        }
                                        else
                                        {
                                            e.Graphics.DrawString(svalue, _printFont, Brushes.Blue, locationx, locationy, format);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Single-cell table lines are headings or separators. A line
                                // starting with "___" is replaced by the separator sized earlier
                                // for the table width.
                                font = _printFont;
                                if (s.StartsWith("___"))
                                {
                                    s = printsymbol;
                                }
                                else if (s.StartsWith(SpecialSymbols.BoldSymbol))
                                {
                                    font = boldFont;
                                    s = s.Substring(SpecialSymbols.BoldSymbol.Length);
                                }
                                e.Graphics.DrawString(s, font, Brushes.Black, _nMarginX, locationy, format);
                            }

                            n++;
                            lastrow++;
                            // Table rows advance by rowSize, which still holds the height of the
                            // last report line drawn above.
                            locationy += rowSize;
                        }
                    } while (s != null);
                }

                // codeword evaluation
                int tableheight = Single2DTextView.CreateCodeWordTable(e.Graphics, _nMarginX, locationy, _lineSize, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, true);
                // Every section below starts at the running y, so one section's height decides
                // where the next one begins.
                locationy += tableheight;

                // The scan link bitmap gets a 10 px gap above and below. Reload reserves its
                // height plus 20 px for exactly these two gaps.
                if (_scanresult != null && _scanLinkImage != null)
                {
                    locationy += 10;
                    e.Graphics.DrawImage(_scanLinkImage, _nMarginX, locationy, _scanLinkImage.Width, _scanLinkImage.Height);
                    locationy += _scanLinkImage.Height + 10;
                }


                // histogram
                if (_scanresult != null && _scanresult.TraditionalDetail != null && _scanresult.Symbology != Symbologies.None)
                {
                    // The arguments match Reload's measuring call, so the reserved and the drawn
                    // height agree. At default scaling the histogram is 545 x 218 px.
                    tableheight = CreateHistoProgrammSingle(e.Graphics, _nMarginX, locationy, (int)(_lineSize * 0.8 / _dpiFactorX), (int)(_lineSize * 0.32 / _dpiFactorY));
                    locationy += tableheight;
                }

                // SRP profile
                if (_scanresult != null && _partialScanImage != null)
                {
                    // At default scaling the profile area is 613 x 491 px, that is 0.9 and 0.72 of
                    // a 682 px line.
                    tableheight = CreateReflectanceGraph(e.Graphics, _nMarginX, locationy, (int)(_lineSize * 0.9 / _dpiFactorX), (int)(_lineSize * 0.72 / _dpiFactorY));
                    locationy += tableheight;
                }

                // Drawn whenever a preview exists. Reload only reserves space for it for results
                // without a parent node.
                if (_symbolImage != null)
                {
                    locationy += 5;
                    // The returned height is ignored, because nothing is drawn after the symbol
                    // picture.
                    CreateSymbolImage(e.Graphics, _nMarginX, locationy, _lineSize, ref _symbolImage);
                }

            }
            catch (System.Exception e1) { e1.ToString(); }

        }

        /// <summary>
        /// Picks up the owner document's reflectance graph so the partial print profile can reuse
        /// it.
        /// </summary>
        private void SingleTextView_VisibleChanged(object sender, System.EventArgs e)
        {
            // Hide and Show inside Reload also raise VisibleChanged, so this handler also runs
            // during every Reload as well as on real visibility changes.
            try
            {
                // Owner documents of any other type leave the current reference unchanged.
                if (this.OwnerDocument is ScanDocument
                    && (this.OwnerDocument as ScanDocument).ReflectanceGraphics != null)
                {
                    _reflectanceGraphRef = (this.OwnerDocument as ScanDocument).ReflectanceGraphics;
                }
                else if (this.OwnerDocument is IndividualScanDocument
                    && (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics != null)
                {
                    _reflectanceGraphRef = (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics;
                }
            }
            catch { }

            // Nothing happens when the view is hidden. The panel is selected only when the view
            // becomes visible.
            if (this.Visible)
            {
                panelDocument.Select();
            }
        }
        #endregion

        #region OwnerDocument EventHandler

        /// <summary>
        /// Only actions starting with "Comment" rebuild the comment text, but the contact block and
        /// the full layout are refreshed for every notification.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            string action = e.ActionString;
            // ActionString is matched by prefix, so every action whose name starts with "Comment"
            // rebuilds the comment text here.
            if (action.StartsWith("Comment"))
            {
                _commentString = ReloadComment();
            }

            // If the contact text cannot be built, the old value is kept and the exception is
            // swallowed.
            try
            {
                _contactString = this.CreateContact(this.OwnerDocument.Administrative, true, true, true);
            }
            catch { }

            // Reload rebuilds all blocks and resizes the panel. Refresh then repaints at once, so
            // the change shows without waiting for another invalidation.
            this.Reload();
            panelDocument.Refresh();
        }

        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // The event can come from other documents, so only changes to this view's own document
            // are handled.
            if (e.Document == this.OwnerDocument)
            {
                // The caption is updated first. The contact block is rebuilt afterwards because
                // its file name line turns red when the file has unsaved changes.
                this.ReloadTitel();

                try
                {
                    _contactString = this.CreateContact(this.OwnerDocument.Administrative, true, true, true);
                }
                catch { }

                this.Reload();
                panelDocument.Refresh();
            }
        }

        private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
        {
            // Same filter as for title changes. Unlike the other two handlers, this one does not
            // call Refresh after Reload.
            if (e.Document == this.OwnerDocument)
            {
                this.Reload();
            }
        }

        #endregion


        /// <summary>
        /// give out the string, which describes the contact person
        /// </summary>
        /// <param name="adminData"></param>
        /// <param name="versionPrinted"></param>
        /// <param name="companyPrinted"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
        {
            // Builds the contact and administrative header as tab-separated report lines. The
            // empty checks decide which address parts appear. One blank line follows each group
            // that printed something.
            StringBuilder contactString = new StringBuilder();
           
            // Wrap width for order number and profile, covering columns 2 to 5. With a 12 pt font
            // this is (5 + 10 + 17 + 3) * 12 / 1.12 = 375 px.
            int valueLength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            // Records whether the current group printed anything, so one blank line can be added
            // after it.
            bool priflag = false;

            // The version line is followed by a blank line. It is left out when the version is
            // null or empty.
            if (versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
            {
                contactString.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
            }

            if (fileName)
            {
                try
                {
                    // The file name line has no tab, so Paint draws it as one line. The label and
                    // name are separated by six spaces.
                    string sstring = Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";
                    bool hasChanged = false;
                    // hasChanged reports whether the owner document has unsaved changes. It
                    // selects the red marker below.
                    string filename = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref hasChanged);
                    string printsymbol = hasChanged ? SpecialSymbols.RedSymbol : "";
                    // The file name wraps to the width of columns 1 to 3 plus 20 characters. It is
                    // red when the file has unsaved changes.
                    int valuelength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

                    // Wraps to (25 + 5 + 10 + 20) * 12 / 1.12 = 642 px with a 12 pt font. The red
                    // marker, or an empty string, is passed on to the wrapping helper.
                    contactString.Append(Functions.PrintStringWithManyRows(sstring + "      " + filename, valuelength, _printFont, true, printsymbol));
                    contactString.Append("\n");
                }
                catch { }

            }
            // The address is built from fragments. Contact, Company, Country and Note end a line,
            // while Department adds ", ", Street adds ", " and City adds a space.
            if (companyPrinted)
            {
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Contact);
                    priflag = true;
                }
                // Example: Department "Sales" with an empty Company leaves "Sales, " open, so a
                // street that follows continues on the same line.
                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    contactString.AppendFormat("{0}, ", adminData.Department);
                    priflag = true;
                }
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Company);
                    priflag = true;
                }
                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    contactString.AppendFormat("{0}, ", adminData.Street);
                    priflag = true;
                }
                if (adminData.City != null && adminData.City != string.Empty)
                {
                    contactString.AppendFormat("{0} ", adminData.City);
                    priflag = true;
                }
                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Country);
                    priflag = true;
                }
                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Note);
                    priflag = true;
                }

                // One blank line closes the address group, but only if at least one part was
                // printed.
                if (priflag)
                {
                    contactString.Append("\n");
                }
            }

            // Reset so the blank line after the responsible, order and profile group depends only
            // on that group.
            priflag = false;

            // An empty Responsible skips this line and the user role line.
            if (adminData.Responsible != string.Empty)
            {
                string sstring = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
                string svalue = adminData.Responsible;
                // With an alias the value reads "alias(name)". Without one it is the name alone.
                if (adminData.UserAlias.Length > 0)
                {
                    svalue = adminData.UserAlias + "(" + svalue + ")";
                }
                // Padding the label to column 1 and adding a tab makes this a two-field line,
                // which Paint draws as a blue value at column 2.
                contactString.AppendFormat("{0}\t{1}\n", Functions.FormatString(sstring, this._column_1_Length), svalue);

                // user role
                if (adminData.GetUserRole(0).Length > 0)
                {
                    // Only the role at index 0 is printed.
                    sstring = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
                    contactString.AppendFormat("{0}\t{1}\n", Functions.FormatString(sstring, this._column_1_Length), adminData.GetUserRole(0));
                }

                priflag = true;
            }
            if (adminData.Ordernumber != string.Empty)
            {
                // The helper wraps the value to the 375 px width of columns 2 to 5 and keeps the
                // label in the first column.
                contactString.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
                    adminData.Ordernumber, "", "", this._column_1_Length, valueLength, _printFont, false));
                priflag = true;
            }

            // scanprofile
            if (_scanresult != null && !string.IsNullOrEmpty(_scanresult.ProfileName))
            {
                // Shown only when a scan result with a non-empty profile name exists.
                contactString.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":",
                    this._scanresult.ProfileName, "", "", this._column_1_Length, valueLength, _printFont, false));
                priflag = true;
            }


            // The blank line after this group appears only if responsible, order number or profile
            // was printed.
            if (priflag)
            {
                contactString.Append("\n");
            }

            return contactString.ToString();
        }

        /// <summary>
        /// give out the header string which describes the scanresult
        /// </summary>
        /// <returns></returns>
        private string CreateHeader()
        {
            // Without a scan result the header is empty. The contact block is still shown.
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string printString = string.Empty;
            string measureString = string.Empty;
            // Each header line has the form label, padded to column 1, then a tab and the value.
            // This makes it a two-field line that Paint draws in blue at column 2.
            string svalue = "Aperture";

            Localizator.Translate("SymbolResult.Text.Aperture", ref svalue);
            svalue += ":";
            svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";

            try
            {
                // Aperture is a numeric text. A value below 10 loses its first character, for
                // example "05" becomes "5". Text that does not parse drops the aperture value and
                // keeps only the label.
                int tmpAperture = int.Parse(_scanresult.Aperture);
                // Converts at 0.0254 mm per unit. For example, 6 gives 0.152 mm.
                float mil = 0.0254f * tmpAperture;

                // Example for a value below 10: the text is "06", so Substring(1) gives "6",
                // followed by " mil, 0.152 mm".
                if (tmpAperture < 10)
                {
                    svalue += _scanresult.Aperture.Substring(1) + " mil, " + mil.ToString("F3") + " mm";
                }
                else
                {
                    // Example for 12: the line reads "12 mil, 0.305 mm", since 0.0254 * 12 =
                    // 0.3048 is rounded to three decimals by F3.
                    svalue += _scanresult.Aperture + " mil, " + mil.ToString("F3") + " mm";
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }

            // The aperture line is added even when parsing failed. It then holds only the label.
            printString += svalue + "\n";

            svalue = "Kind of Light";
            Localizator.Translate("SymbolResult.Text.Light", ref svalue);
            svalue += ":";
            svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";

            // These device types report light source and objective. The others report only a light
            // text, and only when it is present.
            if (_scanresult.DeviceType == DeviceTypes.DevMLV
                || _scanresult.DeviceType == DeviceTypes.DevMLVPlus
                || _scanresult.DeviceType == DeviceTypes.DevMLVCube
                || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus
                || _scanresult.DeviceType == DeviceTypes.DevCK2D
                || _scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
                // These device types report the light source. An objective line follows them.
                svalue += _scanresult.GetLightSourceString(true);
                printString += svalue + "\n";

                // objective
                svalue = Localizator.Translate("SymbolResult.Text.Objective", "Objective");
                svalue += ":";
                svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
                svalue += _scanresult.ObjectiveText;

                // The resolution is appended only for a positive image scale, with one decimal and
                // the micrometre symbol, for example "12.5" and the symbol.
                if (_scanresult.ImageScale > 0)
                {
                    measureString = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
                    measureString = measureString + " " + _scanresult.ImageScale.ToString("F1") + ResultNode.MicrometerSymbol;
                    svalue = svalue + ", " + measureString;
                }
                printString += svalue + "\n";
            }
            else if (_scanresult.KindofLight != null)
            {
                svalue += _scanresult.KindofLight;
                printString += svalue + "\n";
            }
            

            svalue = "GUID";
            Localizator.Translate("SymbolResult.Text.GUID", ref svalue);
            svalue += ":";
            svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
            // The GUID text is formatted by Functions.FormatGUID.
            svalue += Functions.FormatGUID(_scanresult);
            printString += svalue + "\n";

            svalue = "Date";
            Localizator.Translate("SymbolResult.Text.MeasureDate", ref svalue);
            svalue += ":";
            svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
            // The measurement time is formatted by the shared date and time helper.
            svalue += DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);

            printString += svalue + "\n";

            string serialstring = "Device Serial Number";
            Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref serialstring);
            serialstring += ":";
            serialstring = Functions.FormatString(serialstring, this._column_1_Length);

            // The serial number line is built once here and added in whichever branch below
            // applies.
            serialstring = string.Format("{0}\t{1}\n", serialstring, _scanresult.SerialNumberText);

            // On these types, the device line and camera serial need an objective. Without an
            // objective only the serial number is printed.
            if (_scanresult.DeviceType == DeviceTypes.DevMLV
                || _scanresult.DeviceType == DeviceTypes.DevMLVPlus
                || _scanresult.DeviceType == DeviceTypes.DevMLVCube
                || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
            {
                if (_scanresult.Objective != ObjectiveType.NA)
                {
                    // The device line uses DeviceVersion on this path. It is left out when
                    // DeviceVersion is null, and the serial number line is still printed.
                    if (_scanresult.DeviceVersion != null)
                    {
                        svalue = "Device";
                        Localizator.Translate("SymbolResult.Text.Device", ref svalue);
                        svalue += ":";
                        svalue = Functions.FormatString(svalue, this._column_1_Length);
                        measureString = Verifier.Device.DeviceType.Text(_scanresult.SerialNumber);
                        printString += String.Format("{0}\t{1} (V.{2})\n", svalue, measureString, _scanresult.DeviceVersion.ToString());
                    }

                    // The serial number follows the device line, and the camera serial follows
                    // that for the cube variants.
                    printString += serialstring;

                    if (_scanresult.DeviceType == DeviceTypes.DevMLVCube
                        || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
                    {
                        svalue = "Camera Serial Number";
                        Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref svalue);
                        svalue += ":";
                        svalue = Functions.FormatString(svalue, this._column_1_Length);
                        printString += String.Format("{0}\t{1}\n", svalue, _scanresult.CameraSerialNumber);
                    }
                }
                else
                {
                    printString += serialstring;
                }

                // The software version line is added only when the nested SWVersion text is
                // present.
                if (_scanresult.SWVersion.SWVersion != null)
                {
                    svalue = "Verifier";
                    Localizator.Translate("SymbolResult.Text.Verifier", ref svalue);
                    svalue += ":";
                    svalue = Functions.FormatString(svalue, this._column_1_Length);
                    printString += String.Format("{0}\tSoftware V.{1}\n", svalue, _scanresult.SWVersion.ToString());
                }
            }
            else
            {
                // All other device types always print a device line, with the software version in
                // brackets.
                svalue = "Device";
                Localizator.Translate("SymbolResult.Text.Device", ref svalue);
                svalue += ":";
                svalue = Functions.FormatString(svalue, this._column_1_Length);
                measureString = Verifier.Device.DeviceType.Text(_scanresult.SerialNumber);
                printString += String.Format("{0}\t{1} (V.{2})\n", svalue, measureString, _scanresult.SWVersion.ToString());

                printString += serialstring;

                // PC4 has additional head serial number printing
                if (_scanresult.DeviceType == DeviceTypes.LS2020
                    || _scanresult.DeviceType == DeviceTypes.LS2020Plus)
                {
                    // For these laser scanner types, CameraSerialNumber holds the value printed as
                    // laser head serial number.
                    svalue = "Laser head S/N";
                    Localizator.Translate("SymbolResult.Text.LaserHeadSerialNumber", ref svalue);
                    svalue += ":";
                    svalue = Functions.FormatString(svalue, this._column_1_Length);
                    printString += String.Format("{0}\t{1}\n", svalue, _scanresult.CameraSerialNumber);
                }
            }

            // Calibration lines wrap in columns 2 to 5, 375 px at 12 pt, with the label in column
            // 1.
            int valuelength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            printString += Single2DTextView.CreateCalibrationInfoString(_scanresult, _printFont, _column_1_Length, valuelength);

            // The block ends with one row holding a single space.
            printString += " \n";

            return printString;
        }

        /// <summary>
        /// Gives out the string from Structure result
        /// </summary>
        /// <returns></returns>
        private string CreateStructureCheckInfo()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            // No structure check object, or one with status None, means the block is left out.
            if (_scanresult.StructureCheck == null || _scanresult.StructureCheck.CheckStatus == ResultStatus.None)
            {
                return string.Empty;
            }

            // Full report width, 642 px at 12 pt. It is used later for wrapping V2 error messages.
            int valuelength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            string svalue = string.Empty;
            // The first line is the check's label with no tab, so it is drawn as one line.
            string resultString = _scanresult.StructureCheck.TextLabel + "\n";

            // Field lines split into a 267 px label cell and a 375 px value cell with the default
            // font.
            int valuelength1 = (int)(_column_1_Length * _printFont.Size / _displayFactor);
            int valuelength2 = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            int nr = 0;
            string fillString = "   ";
            // This Graphics comes from the panel and is only used for text measurement when
            // fitting strings into the table cells.
            Graphics graphics = panelDocument.CreateGraphics();


            for (int i = 0; i < _scanresult.StructureCheck.Fields.Count; i++)
            {
                nr = i + 1;

                // Field entries are numbered from 1 and indented by three spaces, for example "
                // 2) value".
                svalue = fillString + nr.ToString() + ") " + _scanresult.StructureCheck.Fields[i].Value;
                svalue = SymbologyAndContent.FormatStringInTableItem(graphics, svalue, _printFont, valuelength1, true);

                // The tab puts the term or ID into the value column, where Paint draws it in blue
                // or red.
                resultString = resultString + svalue + "\t";

                // A field's Term takes precedence. Without one, a structure check shows only the
                // value ID, and other checks show "ID: value".
                if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[i].Term))
                {
                    if (_scanresult.StructureCheck.IsStructureCheck)
                    {
                        svalue = _scanresult.StructureCheck.Fields[i].ValueID;
                    }
                    else
                    {
                       svalue = _scanresult.StructureCheck.Fields[i].ValueID;
                       svalue += ": ";
                       svalue += _scanresult.StructureCheck.Fields[i].Value;
                    }
                }
                else
                {
                    svalue = _scanresult.StructureCheck.Fields[i].Term;
                }
                // The value cell text is fitted to the 375 px width of columns 2 to 5.
                svalue = SymbologyAndContent.FormatStringInTableItem(graphics, svalue, _printFont, valuelength2, true);
                resultString = resultString + svalue + "\n";

                svalue = "";

                string svalue1 = "";

                // Version 1 messages are used for a field when it has any. Version 2 messages are
                // shown only when the field has no version 1 messages.
                if (_scanresult.StructureCheck.Fields[i].Errors.Count > 0)
                {
                    ErrorMessage errormsg = _scanresult.StructureCheck.Fields[i].Errors[0];
                    // Fallback text with the message ID in hex, for example ID 31 gives "#Unknown
                    // Error 0x1F#". The translation call below can replace it.
                    svalue1 = "#Unknown Error 0x" + errormsg.MessageID.ToString("X") + "#";
                    Localizator.Translate("SymbolResult.ErrorMsg." + errormsg.MessageID.ToString(), ref svalue1);
                    // Each message line gets the red marker and the same three-space indent as the
                    // field entries.
                    svalue1 = SpecialSymbols.RedSymbol + fillString + svalue1;
                    svalue += svalue1;
                    // Later messages are separated by line breaks. The line break after the last
                    // one is added below.
                    for (int j = 1; j < _scanresult.StructureCheck.Fields[i].Errors.Count; j++)
                    {
                        svalue += "\n";
                        errormsg = _scanresult.StructureCheck.Fields[i].Errors[j];
                        svalue1 = "#Unknown Error 0x" + errormsg.MessageID.ToString("X") + "#";
                        Localizator.Translate("SymbolResult.ErrorMsg." + errormsg.MessageID.ToString(), ref svalue1);
                        svalue1 = SpecialSymbols.RedSymbol + fillString + svalue1;
                        svalue += svalue1;
                    }
                    resultString = resultString + svalue + "\n";
                }
                else if (_scanresult.StructureCheck.Fields[i].ErrorsV2.Count > 0)
                {
                    List<string> arr = new List<string>();
                    for (int index = 0; index < _scanresult.StructureCheck.Fields[i].ErrorsV2.Count; index++)
                    {
                        ErrorMessageV2 error = _scanresult.StructureCheck.Fields[i].ErrorsV2[index];
                        // Index -1 is passed here, unlike the numbered list at the end of the
                        // block, which passes the loop index.
                        svalue1 = ResultNode.CreateErrorMessageV2(_scanresult, error, -1);
                        arr.Clear();
                        // V2 messages wrap to the full line width minus 10 px. Each wrapped line
                        // carries its own colour marker so the colour survives line breaks.
                        Functions.GetTextsPerLine(null, svalue1, _printFont, valuelength - 10, false, ref arr);

                        for (int j = 0; j < arr.Count; j++)
                        {
                            // Each wrapped line is brown for a warning and red otherwise. Every
                            // piece gets its own marker and indent.
                            svalue1 = error.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
                            svalue1 = svalue1 + fillString + arr[j] + "\n";
                            svalue += svalue1;
                        }
                    }
                    resultString += svalue;
                }
            }

            if (resultString.Length > 0)
            {
                // Summary row. With an empty left value the Pass or Fail text fills columns 2 and
                // 3, it is red when IsError is set, and the grade slot holds only a space.
                svalue = FormatOneRow(_scanresult.StructureCheck.TextLabelShort, "", "", "",
                    _scanresult.StructureCheck.IsError ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") : Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), 
                    "", "", " ", false, _scanresult.StructureCheck.IsError, false, _scanresult.StructureCheck.CheckStatus, _scanresult.StructureCheck.IsError, false);
                resultString += svalue;
            }

            // The check-level error list prefers version 1 messages, the same rule as for the
            // field messages.
            if (_scanresult.StructureCheck.Errors.Count > 0)
            {
                svalue = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref svalue);
                resultString = resultString + svalue + ":\n";
                for (int i = 0; i < _scanresult.StructureCheck.Errors.Count; i++)
                {
                    ErrorMessage error = _scanresult.StructureCheck.Errors[i];
                    // The running index is passed to the message builder, so the list is numbered
                    // in order.
                    svalue = ScanResult.CreateErrorMessage(error, i, _scanresult);
                    svalue = SpecialSymbols.RedSymbol + svalue;
                    resultString += svalue;
                } 
            }
            else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
            {
                // Version 2 messages are listed only when the check has no version 1 errors.
                svalue = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref svalue);
                resultString = resultString + svalue + ":\n";
                for (int i = 0; i < _scanresult.StructureCheck.ErrorsV2.Count; i++)
                {
                    ErrorMessageV2 error = _scanresult.StructureCheck.ErrorsV2[i];
                    svalue = ScanResult.CreateErrorMessageV2(_scanresult, error, i);
                    svalue = SpecialSymbols.RedSymbol + svalue;
                    resultString += svalue;
                } 
            }

            // Ends the block with one row holding a single space.
            resultString += " \n";

            return resultString;
        }


        /// <summary>
        /// Returns the article database block from the first dataset only, or empty when not
        /// available. Labels fall back to translated defaults when the database supplies none.
        /// </summary>
        private string CreateADBInfo()
        {
            // Nothing is shown without a scan result or without a reported ADB result.
            if (_scanresult == null)
            {
                return string.Empty;
            }

            if (_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == ResultStatus.None)
            {
                return string.Empty;
            }

            StringBuilder printString = new StringBuilder();

            // Wrap width of columns 2 to 5 for the multi-line ADB values, 375 px at 12 pt.
            int valuelength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
         
            // Heading line with no tab, drawn as one line.
            printString.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));
            // Without datasets only the heading, the look-up row and the optional value row are
            // printed.
            if (_scanresult.ADBResult.Datasets.Count > 0)
            {
                // For Single2D measurements this field is labelled Serial Number, for all others
                // Barcode. The same BarCode value is shown either way.
                printString.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", (int)_scanresult.MeasureType == (int)Verifier.SymbolResult.MeasureTypes.Single2D?
                        Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number"): 
                        Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), this._column_1_Length),
                    _scanresult.ADBResult.Datasets[0].BarCode);

                // The label and the value switch together: Single2D shows the Trigger field, every
                // other type shows the Layout field.
                printString.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", (int)_scanresult.MeasureType == (int)Verifier.SymbolResult.MeasureTypes.Single2D?
                    Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger"):Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")), this._column_1_Length),
                    (int)_scanresult.MeasureType == (int)Verifier.SymbolResult.MeasureTypes.Single2D ? _scanresult.ADBResult.Datasets[0].Trigger : _scanresult.ADBResult.Datasets[0].Layout);

                // With an offer type, both the label and the value carry a bracketed part, for
                // example "Offer [Offertype]:" and "value [type]".
                if (_scanresult.ADBResult.Datasets[0].Offer != null)
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType))
                    {
                        printString.AppendFormat("{0}\t{1} [{2}]\n",
                            Functions.FormatString(string.Format("   {0} [{1}]:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"), !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.OfferTypeLabel) ? _scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")), this._column_1_Length),
                            _scanresult.ADBResult.Datasets[0].Offer, _scanresult.ADBResult.Datasets[0].OfferType);
                    }
                    else
                    {
                        printString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), this._column_1_Length),
                            _scanresult.ADBResult.Datasets[0].Offer);
                    }
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
                {
                    // The database's own label is used when present. Otherwise the translated
                    // default is used.
                    string sstring = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
                    printString.Append(Functions.PrintStringWithManyRowsInSecondColumn(sstring, _scanresult.ADBResult.Datasets[0].Description,
                        "", "", this._column_1_Length, valuelength, _printFont, false));
                }

                // Price is a single line and is not wrapped, unlike the description fields.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Price))
                {
                    printString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.PriceLabel) ? _scanresult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")), this._column_1_Length),
                        _scanresult.ADBResult.Datasets[0].Price);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Condition))
                {
                    string sstring = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ConditionLabel) ? this._scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
                    printString.Append(Functions.PrintStringWithManyRowsInSecondColumn(sstring, _scanresult.ADBResult.Datasets[0].Condition,
                        "", "", this._column_1_Length, valuelength, _printFont, false));
                }

                // The three additional descriptions wrap into columns 2 to 5 and use their own
                // database labels when present.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription1))
                {
                    string sstring = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
                    printString.Append(Functions.PrintStringWithManyRowsInSecondColumn(sstring, _scanresult.ADBResult.Datasets[0].AdditionalDesription1,
                        "", "", this._column_1_Length, valuelength, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription2))
                {
                    string sstring = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
                    printString.Append(Functions.PrintStringWithManyRowsInSecondColumn(sstring, _scanresult.ADBResult.Datasets[0].AdditionalDesription2,
                        "", "", this._column_1_Length, valuelength, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription3))
                {
                    string sstring = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
                    printString.Append(Functions.PrintStringWithManyRowsInSecondColumn(sstring, _scanresult.ADBResult.Datasets[0].AdditionalDesription3,
                        "", "", this._column_1_Length, valuelength, _printFont, false));
                }

                // With both validity bounds the dates share one line. Otherwise each bound gets
                // its own line.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom) && !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                {
                    // Example of the combined line: "Valid from:" then a tab, then the from date,
                    // then ", Valid to" and the to date.
                    printString.AppendFormat("{0}\t{1}, {2} {3}\n",
                        Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), this._column_1_Length), _scanresult.ADBResult.Datasets[0].ValidFrom, !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _scanresult.ADBResult.Datasets[0].ValidTo);
                }
                else
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom))
                    {
                        printString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), this._column_1_Length), _scanresult.ADBResult.Datasets[0].ValidFrom);
                    }

                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                    {
                        printString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), this._column_1_Length), _scanresult.ADBResult.Datasets[0].ValidTo);
                    }
                }

                // The date lists are printed only when present, one labelled line each, in the
                // order production, due, packaging, best before, expiration.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ProductDates))
                {
                    printString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), this._column_1_Length),
                        _scanresult.ADBResult.Datasets[0].ProductDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].DueDates))
                {
                    printString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), this._column_1_Length),
                        _scanresult.ADBResult.Datasets[0].DueDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].PackDates))
                {
                    printString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), this._column_1_Length),
                        _scanresult.ADBResult.Datasets[0].PackDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].BestBeforDates))
                {
                    printString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), this._column_1_Length),
                        _scanresult.ADBResult.Datasets[0].BestBeforDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ExpirationDates))
                {
                    printString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), this._column_1_Length),
                        _scanresult.ADBResult.Datasets[0].ExpirationDates);
                }
            }

            // The look-up row shows Found or Not found as the right value. The grade counts as an
            // error when it is exactly 0.0.
            printString.Append(FormatOneRow("Article look up", "SymbolResult.Text.ADB.LookUp", "", " ",
                        _scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound ? Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found") : Localizator.Translate("SymbolResult.Text.Light.Found", "Found"), "", " ", _scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()),
                        false, _scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound,
                        false, _scanresult.ADBResult.ResultStati, _scanresult.ADBResult.Grade == 0.0, false));

            // The value row is added only when the ValueStatus has the Result_Reported flag. A
            // value grade of 0 reads Fail, any other value Pass.
            if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Result_Reported) == ResultStatus.Result_Reported)
            {
                printString.Append(FormatOneRow("Value", "SymbolResult.Text.ADB.Value", "", " ",
                          _scanresult.ADBResult.ValueGrade == 0 ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") : Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), "", " ", _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString()),
                          false, _scanresult.ADBResult.ValueGrade == 0,
                          false, _scanresult.ADBResult.ValueStatus, _scanresult.ADBResult.ValueGrade == 0, false));
            }

            // Ends the ADB block with an empty line.
            printString.Append("\n");

            return printString.ToString();
        }

        /// <summary>
        /// give out the human readable string
        /// </summary>
        /// <returns></returns>
        private string CreateHumanReadable()
        {
            string printString = string.Empty;
            string svalue = string.Empty;
            // The symbology line and the code content need a scan result.
            if (_scanresult == null)
            {
                return string.Empty;
            }


            // No symbology line is printed when the symbology is None.
            if (_scanresult.Symbology != Symbologies.None)
            {
                svalue = "Symbology";
                Localizator.Translate("SymbolResult.Text.Symbology", ref svalue);
                svalue = svalue + ":";
                svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";

                // The stored symbology name is preferred. Otherwise the enum name is used as the
                // default text for the translation.
                string svalue1 = string.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName;
                Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref svalue1);
                // The large marker goes at the start of the whole line, so label and value are
                // both drawn 14 pt bold and the row is 1.2 times as tall.
                svalue = SpecialSymbols.LargeSymbol + svalue + svalue1;
                printString = printString + svalue + "\n";
            }

            if (_scanresult.HumanRead != null && _scanresult.HumanRead.Length > 0)
            {
                //process the human readable string with special symbol defined by Verifier
                int valuelength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                // Code content is marked red when the status light is brown.
                string errorString = _scanresult.StatusLight == ResultLights.Fail ? SpecialSymbols.RedSymbol : "";
                // The human-readable text wraps in columns 2 to 5, measured with a 14 pt bold
                // font, so 5 px less than the column width (370 px at 12 pt) leaves a margin for
                // the larger glyphs.
                svalue = Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
                    _scanresult.HumanRead, SpecialSymbols.LargeSymbol, errorString, this._column_1_Length,
                    valuelength - 5, new Font(_printFont.FontFamily, 14, FontStyle.Bold), true);
                // The extra line break adds an empty row after the code content.
                printString = printString + svalue + "\n";
                
            }

            return printString;
        }

        /// <summary>
        /// Builds the standard evaluation block. Errors are listed bold first, then the remaining
        /// errors, then warnings, then (for V2 messages only) info. Numbering runs on across the
        /// bold and the plain errors. ErrorArray takes precedence over ErrorV2Array.
        /// </summary>
        private string CreateCenAnsiSingleEval()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string printString = string.Empty;
            string svalue = "";

            // Full report width, 642 px at 12 pt. All error, warning and info messages in this
            // block wrap to it.
            int valuelength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            // demo result signed here
            if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
            {
                // Two demo notice lines and a spacer row appear at the top of the evaluation.
                svalue = "Demonstration unit, not for sale";
                Localizator.Translate("SymbolResult.Text.DemoUnit", ref svalue);
                printString = printString + svalue + "\n";

                svalue = "For internal evaluation purposes only";
                Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref svalue);
                printString = printString + svalue + "\n";
                printString += " \n";
            }

            // iso norm mode
            if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
            {
                // The norm follows the label after three spaces, and the line is wrapped to the
                // full width without a column split.
                svalue = "Evaluation";
                Localizator.Translate("SymbolResult.Text.Evaluation", ref svalue);
                svalue += ":";
                svalue = svalue + "   " + _scanresult.Norm;
                svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, "");
                printString = printString + svalue + " \n";
            }

            // Collects the "Row of" and "Measurement of" parts. A line is added only if at least
            // one part was appended.
            StringBuilder measureString = new StringBuilder();

            // Row numbering appears only for PDF417 parents or grandparents. The measurement index
            // depends on the parent type.
            if (_scanresult.ParentNode != null)
            {
                if (_scanresult.ParentNode.MeasureType == MeasureTypes.Stacked15416 || (_scanresult.ParentNode.ParentNode != null && _scanresult.ParentNode.ParentNode.MeasureType == MeasureTypes.Stacked15416))
                {
                    // Example: row 3 of 12 gives "3. Row of 12".
                    measureString.Append(_scanresult.RowIndex);
                    measureString.Append(". ");
                    svalue = "Row of";
                    Localizator.Translate("SymbolResult.Text.RowOf", ref svalue);
                    measureString.Append(svalue);
                    measureString.Append(" ");
                    measureString.Append(_scanresult.TotalRows.ToString());
                    // The comma is added only when the next part, the Multiaverage measurement,
                    // follows on the same line.
                    if (_scanresult.ParentNode.MeasureType == MeasureTypes.Multiaverage)
                    {
                        measureString.Append(", ");
                    }
                }

                svalue = "Measurement of";
                Localizator.Translate("SymbolResult.Text.MeasurementOf", ref svalue);
   
                // Example: scan 2 of 5 gives "2. Measurement of 5". Static module results use
                // their own index and total instead.
                if (_scanresult.ParentNode.MeasureType == MeasureTypes.Multiaverage)
                {
                    measureString.Append(_scanresult.ScanNumber);
                    measureString.Append(". ");
                    measureString.Append(svalue);
                    measureString.Append(" ");
                    measureString.Append(_scanresult.TotalResults);
                }
                else if (_scanresult.ParentNode.MeasureType == MeasureTypes.StaticModule)
                {
                    measureString.Append(_scanresult.ST_Index);
                    measureString.Append(". ");
                    measureString.Append(svalue);
                    measureString.Append(" ");
                    measureString.Append(_scanresult.ST_Total);
                }
            }

            // A Composite parent adds a "Primary Component" line, but only together with a
            // Measurement line.
            if (measureString.Length > 0)
            {
                svalue = "Measurement";
                Localizator.Translate("SymbolResult.Text.Measurement", ref svalue);
                svalue += ":";
                svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
                svalue += measureString.ToString();

                printString += svalue + "\n";

                if (_scanresult.ParentNode != null && _scanresult.ParentNode.MeasureType == MeasureTypes.Composite)
                {
                    svalue = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component");
                    // The leading " \t" makes a two-field line whose label is blank, so the text
                    // sits at column 2.
                    svalue = " \t" + svalue;

                    printString += svalue + "\n";
                }
                printString += " \n";
            }

            // symbol display
            svalue = "Symbol";
            Localizator.Translate("SymbolResult.Text.Symbol", ref svalue);
            svalue += ":";
            svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
            // Any light other than green marks the symbol line red.
            if (_scanresult.StatusLight != ResultLights.Good)
            {
                svalue += SpecialSymbols.RedSymbol;
            }

            // Green/Yellow/Red
            string sstring = ResultLights.NoDecode.ToString();
            // Good, Warning and Fail are translated with their own keys. Every other light, such
            // as no decode, is shown with the Fail text.
            if (_scanresult.StatusLight == ResultLights.Fail
                || _scanresult.StatusLight == ResultLights.Good
                || _scanresult.StatusLight == ResultLights.Warning)
            {
                Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref sstring);
            }
            else
            {
                Localizator.Translate("SymbolResult.Text.Light.Fail", ref sstring);
            }
            svalue = svalue + sstring + " ";

            // grade with Aperture and light source
            if (_scanresult.StatusLight != ResultLights.Fail)
            {
                // The SRP class number, with one decimal, is shown for every light except Fail.
                svalue += _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
            }
            // Example: grade 3.5 with aperture "06" gives "3.5/06", before the light suffix is
            // added below.
            if (_scanresult.Aperture != null)
            {
                svalue = svalue + "/" + _scanresult.Aperture;
            }
          
            if (_scanresult.DeviceType == DeviceTypes.DevMLV
                || _scanresult.DeviceType == DeviceTypes.DevMLVPlus
                || _scanresult.DeviceType == DeviceTypes.DevMLVCube
                || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus
                || _scanresult.DeviceType == DeviceTypes.DevCK2D
                || _scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
                svalue = svalue + "/" + _scanresult.GetLightSourceString(false);
            }
            else if (_scanresult.KindofLightNumber != null)
            {
                svalue += "/" + _scanresult.KindofLightNumber;
            }

            // This line has label and value fields. The value is red when the red marker was added
            // above for a light other than Good, and blue otherwise.
            svalue = SpecialSymbols.LargeSymbol + svalue;
            printString += svalue + "\n";

            printString += " \n";

            string strTitle = "";
            int nErrorCount = 0;
            int nWarnCount = 0;
            int nInfoCount = 0;

            // Version 1 messages take precedence. Version 2 messages are used only when the
            // version 1 list is empty.
            if (_scanresult.ErrorArray.Count > 0)
            {
                strTitle = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref strTitle);

                //error, bad
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errormsg = _scanresult.ErrorArray[i];
                    // First pass: messages flagged for bold display, with the large and red
                    // markers passed to the wrapping helper as prefix.
                    if (errormsg.IsBoldDisplay)
                    {
                        if (nErrorCount == 0)
                        {
                            printString += strTitle + ":\n";
                        }

                        svalue = ScanResult.CreateErrorMessage(errormsg, nErrorCount, _scanresult);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        printString += svalue;

                        nErrorCount++;
                    }
                }

                // Second pass: the remaining errors. They continue the numbering of the first pass
                // and are printed in normal red.
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errormsg = _scanresult.ErrorArray[i];
                    if (errormsg.IsError && !errormsg.IsBoldDisplay)
                    {
                        if (nErrorCount == 0)
                        {
                            printString += strTitle + ":\n";
                        }

                        svalue = ScanResult.CreateErrorMessage(errormsg, nErrorCount, _scanresult);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.RedSymbol);
                        printString += svalue;

                        nErrorCount++;
                    }
                }

                // A spacer row follows the error list only if at least one error was printed.
                if (nErrorCount > 0)
                {
                    printString += " \n";
                }

                //warning
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errormsg = _scanresult.ErrorArray[i];

                    // Warnings are numbered from 0 on their own, under their own heading, in
                    // brown.
                    if (errormsg.IsWarning)
                    {
                        if (nWarnCount == 0)
                        {
                            strTitle = "List of warnings";
                            Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref strTitle);

                            printString += strTitle + ":\n";
                        }
                        svalue = ScanResult.CreateErrorMessage(errormsg, nWarnCount, _scanresult);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.BrownSymbol);
                        printString += svalue;

                        nWarnCount++;
                    }
                }
                if (nWarnCount > 0)
                {
                    printString += " \n";
                }
            }
            else if (_scanresult.ErrorV2Array.Count > 0)
            {
                // Same three-stage structure for version 2 messages: bold errors, plain errors,
                // warnings.
                strTitle = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref strTitle);

                //error, bad
                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[i];
                    if (error.IsBoldDisplay)
                    {
                        if (nErrorCount == 0)
                        {
                            printString += strTitle + ":\n";
                        }

                        svalue = ScanResult.CreateErrorMessageV2(_scanresult, error, nErrorCount);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        printString += svalue;

                        nErrorCount++;
                    }
                }

                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[i];
                    if (error.IsError && !error.IsBoldDisplay)
                    {
                        if (nErrorCount == 0)
                        {
                            printString += strTitle + ":\n";
                        }

                        svalue = ScanResult.CreateErrorMessageV2(_scanresult, error, nErrorCount);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.RedSymbol);
                        printString += svalue;

                        nErrorCount++;
                    }
                }

                if (nErrorCount > 0)
                {
                    printString += " \n";
                }

                //warning
                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[i];

                    if (error.IsWarning)
                    {
                        if (nWarnCount == 0)
                        {
                            strTitle = "List of warnings";
                            Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref strTitle);

                            printString += strTitle + ":\n";
                        }
                        svalue = ScanResult.CreateErrorMessageV2(_scanresult, error, nWarnCount);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.BrownSymbol);
                        printString += svalue;

                        nWarnCount++;
                    }
                }
                if (nWarnCount > 0)
                {
                    printString += " \n";
                }

                //info, blue
                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    // Only version 2 messages can be info entries. They get their own heading and
                    // are drawn in blue.
                    ErrorMessageV2 error = _scanresult.ErrorV2Array[i];

                    if (error.IsInfoMsg)
                    {
                        if (nInfoCount == 0)
                        {
                            strTitle = "Info";
                            Localizator.Translate("SymbolResult.Text.Info", ref strTitle);

                            printString += strTitle + ":\n";
                        }
                        svalue = ScanResult.CreateErrorMessageV2(_scanresult, error, nInfoCount);
                        svalue = Functions.PrintStringWithManyRows(svalue, valuelength, _printFont, false, SpecialSymbols.BlueSymbol);
                        printString += svalue;

                        nInfoCount++;
                    }
                }
                if (nInfoCount > 0)
                {
                    printString += " \n";
                }
            }

            // Three-field line: label, padding, grade. Paint right-aligns the grade to the end of
            // column 3, 467 px at default settings.
            if (_scanresult.SelectedGrade != null)
            {
                svalue = "Selected Grade";
                Localizator.Translate("SymbolResult.Text.SelectedGrade", ref svalue);
                svalue += ":";
                svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
                svalue += Functions.FormatString(" ", this._column_2_Length, 1) + "\t";
                svalue += Functions.FormatString(_scanresult.SelectedGrade, this._column_3_Length, 1);

                printString += svalue + "\n";
            }

            // Same three-field layout. The class is red when the light is not Good.
            if (_scanresult.ScanReflectanceProfileClass != null)
            {
                //grade
                svalue = "Scan Reflectance Profile";
                Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", ref svalue);
                svalue += ":";
                svalue = Functions.FormatString(svalue, this._column_1_Length) + "\t";
                svalue += Functions.FormatString(" ", this._column_2_Length, 1) + "\t";
                if (_scanresult.StatusLight != ResultLights.Good)
                {
                    svalue += SpecialSymbols.RedSymbol;
                }
                svalue += Functions.FormatString(_scanresult.ScanReflectanceProfileClass, this._column_3_Length, 1);
                printString += svalue + "\n";
            }

            printString += " \n";

            // format: param:	minValue	maxValue	grade
            svalue = "Standard parameters";
            Localizator.Translate("SymbolResult.Text.StandardParameter", ref svalue);
            // Bold heading line. Its second field is blank, so Paint draws nothing at column 2.
            svalue = SpecialSymbols.BoldSymbol + svalue + ":\t";
            printString += svalue + " \n";

            // decode
            if (_scanresult.Decode != null)
            {
                // Decode has only a grade. Both value cells are blank, and the grade is red when
                // IsDecodeError is set.
                svalue = FormatOneRow("Decode", "SymbolResult.Text.Decode", "", " ", "", " ", " ", _scanresult.Decode,
                    false, false, false, _scanresult.DecodeStatus, _scanresult.IsDecodeError, false);
                printString += svalue;
            }

            // An empty string means the parameter is missing or not reported, and its row is left
            // out.
            svalue = FormatOneParameterRow("Symbolcontrast", "SymbolResult.Text.Symbolcontrast", "", _scanresult.SymbolContrast, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Edgecontrast", "SymbolResult.Text.Edgecontrast", "", _scanresult.EdgeContrast, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Modulation", "SymbolResult.Text.Modulation", "", _scanresult.Modulation, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Rmin/Rmax", "SymbolResult.Text.RminRmax", "", _scanresult.RminRmax, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Defect", "SymbolResult.Text.Defect", "", _scanresult.Defect, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Decodability", "SymbolResult.Text.Decodability", "", _scanresult.Decodability, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }
 
            // The spacer row separates the contrast parameters from the quiet zone and geometry
            // rows.
            printString += " \n";
            svalue = FormatOneParameterRow("Quiet zone left", "SymbolResult.Text.QuietZoneLeft", "", _scanresult.QZLeft, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Quiet zone right", "SymbolResult.Text.QuietZoneRight", "", _scanresult.QZRight, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            // Bar deviation shows only its value. The last argument leaves the tolerance and grade
            // blank.
            svalue = FormatOneParameterRow("Bar Deviation", "SymbolResult.Text.BarDeviation", "", _scanresult.BarDeviation, false, true);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Code Length", "SymbolResult.Text.CodeLength", "", _scanresult.CodeLengthParameter, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            // code height
            svalue = FormatOneParameterRow("Code Height", "SymbolResult.Text.CodeHeight", "", _scanresult.CodeHeightParameter, false, false);
            // The block ends without a trailing spacer, and the traditional block then starts with
            // one.
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            return printString;
        }

        /// <summary>
        /// Gives out the Traditional evaluation string
        /// </summary>
        /// <returns></returns>
        private string CreateTraditionalSingleEval()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string printString = string.Empty;
            string svalue = "";

            // The block starts with a spacer row. Without a symbology nothing else is added.
            printString += " \n";
            if (_scanresult.Symbology == Symbologies.None)
            {
                return printString;
            }

            // Bold "OPTIONAL" heading above the optional check rows.
            svalue = "OPTIONAL";
            Localizator.Translate("SymbolResult.Text.Optional", ref svalue);
            svalue = SpecialSymbols.BoldSymbol + svalue;
            printString = printString + svalue + ":\n";
            // Each optional row appears only when its status has the Result_Reported flag.
            if (_scanresult.StructureCheck != null && ((_scanresult.StructureCheck.CheckStatus & ResultStatus.Result_Reported) == ResultStatus.Result_Reported))
            {
                bool isErr = _scanresult.StructureCheck.IsError;
                string qIsStr = ResultLights.NoDecode.ToString();
                if (isErr)
                {
                    Localizator.Translate("SymbolResult.Text.Light.Fail", ref qIsStr);
                }
                else
                {
                    Localizator.Translate("SymbolResult.Text.Light.Good", ref qIsStr);
                }
                // Row layout: the label, an empty left value, Good or Fail as the right value, and
                // the formatted grade, all red when the check failed.
                svalue = FormatOneRow(_scanresult.StructureCheck.TextLabelShort, "SymbolResult.NoneNone1", "", " ", qIsStr, "", " ",
                    _scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString()),
                    false, isErr, false, _scanresult.StructureCheck.CheckStatus, isErr, false);
                printString += svalue;
            }

            if (_scanresult.CodeCompare != null && ((_scanresult.CodeCompare.ResultStati & ResultStatus.Result_Reported) == ResultStatus.Result_Reported))
            {
                // Code compare passes only for a value of exactly 1.
                bool isErr = !(_scanresult.CodeCompare.Value == 1f);
                string qIsStr = ResultLights.NoDecode.ToString();
                if (isErr)
                {
                    Localizator.Translate("SymbolResult.Text.Light.Fail", ref qIsStr);
                }
                else
                {
                    Localizator.Translate("SymbolResult.Text.Light.Good", ref qIsStr);
                }

                svalue = FormatOneRow("Code compare", "SymbolResult.Text.CodeCompare", "", " ", qIsStr, "", " ",
					_scanresult.FormatGrade(_scanresult.CodeCompare.Grade.ToString()),
					false, isErr, false, _scanresult.CodeCompare.ResultStati, isErr, false);
				printString += svalue;
			}

            // The scan link row uses the same Good or Fail layout, based on the result's IsError.
            if (_scanresult.ScanLinkRes != null && ((_scanresult.ScanLinkRes.Status & ResultStatus.Result_Reported) == ResultStatus.Result_Reported))
            {
                bool isErr = _scanresult.ScanLinkRes.IsError;
                string qIsStr = ResultLights.NoDecode.ToString();
                if (isErr)
                {
                    Localizator.Translate("SymbolResult.Text.Light.Fail", ref qIsStr);
                }
                else
                {
                    Localizator.Translate("SymbolResult.Text.Light.Good", ref qIsStr);
                }

                svalue = FormatOneRow("Scan Link", "SymbolResult.Text.None1", "", " ", qIsStr, "", " ",
                    _scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()),
                    false, isErr, false, _scanresult.ScanLinkRes.Status, isErr, false);
                printString += svalue;
            }


            // Every FormatOneParameterRow call below returns an empty string for a parameter that
            // is missing or not reported, so that row is left out.
            svalue = FormatOneParameterRow("IXRORIO(SC)", "SymbolResult.Text.PCSSC", "", _scanresult.Ixrorio_SC, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            // The name suffix is added directly after the translated name, for example "Bright
            // Value(Rmax):".
            svalue = FormatOneParameterRow("Bright Value", "SymbolResult.Text.BrightValue", "(Rmax)", _scanresult.Rs_SC, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Dark Value", "SymbolResult.Text.DarkValue", "(Rmin)", _scanresult.Rb_SC, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("IXRORIO(ECMin)", "SymbolResult.Text.PCSEC", "", _scanresult.Ixrorio_EC, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Bright Value", "SymbolResult.Text.BrightValue", "(Rs)", _scanresult.Rs_EC, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Dark Value", "SymbolResult.Text.DarkValue", "(Rb)", _scanresult.Rb_EC, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            string microSuffix = ResultNode.MicrometerShort;

            // Passing true places Min and Max in the two value columns, each marked red by its own
            // error flag.
            svalue = FormatOneParameterRow("Bar", "SymbolResult.Text.Bar", "", _scanresult.Bar, true, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Space", "SymbolResult.Text.Space", "", _scanresult.Space, true, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("E-Value", "SymbolResult.Text.EValue", "", _scanresult.EValue, true, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("P-Value", "SymbolResult.Text.PValue", "", _scanresult.PValue, true, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            // Mean, Z-Module and the rows after it show a single value in the right-hand columns.
            svalue = FormatOneParameterRow("Mean", "SymbolResult.Text.Mean", "", _scanresult.AverageBar, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Z-Module", "SymbolResult.Text.ZModule", "", _scanresult.ZModuleParameter, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            //render size
            if (_scanresult.SizeParameter != null && (_scanresult.SizeParameter.ResultStati & ResultStatus.IsParam) != 0)
            {
                // The size row uses the IsParam flag instead of Result_Reported, and it builds its
                // row directly.
                string sSuffix = _scanresult.SizeParameter.ValueString;
                // When present, the size class goes before the value, for example "2" and "0.33"
                // give "2 0.33".
                if (!string.IsNullOrEmpty(_scanresult.SC_Size))
                {
                    sSuffix = _scanresult.SC_Size + " " + sSuffix;
                }

                printString += FormatOneRow("Size", "SymbolResult.Text.Size", "", " ",
                    sSuffix, _scanresult.SizeParameter.UnitString,
                    CreateTolerance(_scanresult.SizeParameter.MinToleranceStr, _scanresult.SizeParameter.MaxToleranceStr, _scanresult.SizeParameter.UnitString),
                    _scanresult.SizeParameter.GradeStr, false, _scanresult.SizeParameter.IsError, false, _scanresult.SizeParameter.ResultStati, _scanresult.SizeParameter.IsError, _scanresult.SizeParameter.IsWarning);
            }

            svalue = FormatOneParameterRow("MF", "SymbolResult.Text.MagnificationFactor", "", _scanresult.MFParameter, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Ratio", "SymbolResult.Text.Ratio", "", _scanresult.RatioParameter, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            svalue = FormatOneParameterRow("Chars per inch", "SymbolResult.Text.CharsPerInch", "", _scanresult.CPIParameter, false, false);
            if (svalue.Length > 0)
            {
                printString += svalue;
            }

            // Ends the block with one row holding a single space.
            printString += " \n";

            return printString;
        }

        /// <summary>
        /// create histogram image
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="locationx"></param>
        /// <param name="locationy"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <returns></returns>
        private int CreateHistoProgrammSingle(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            // The start y is kept, so the return value is the height used. It is 0 when there is
            // no histogram image.
            int tableheight = locationy;
            if (_histoImage != null)
            {
                // With a null Graphics nothing is drawn and only the height is computed. Reload
                // relies on this to reserve panel space.
                if (graphics != null)
                {
                    SolidBrush backBrush = new SolidBrush(panelDocument.BackColor);
                    // Clears only Width x Height from the start point, which is less than the full
                    // height of the section.
                    graphics.FillRectangle(backBrush, locationx, locationy, Width, Height);
                }
                // One empty row above the title.
                locationy +=  _rowSize;

                Rectangle solidRec = new Rectangle(locationx, locationy, Width, _rowSize);

                string svalue = "Histogram:";
                Localizator.Translate("SymbolResult.Text.Histogram", ref svalue);
                if (graphics != null)
                {                    
                    Font font = new Font(_printFont, FontStyle.Bold);
                    graphics.DrawString(svalue + ":", font, Brushes.Black, solidRec);
                }
                // The title takes 1.5 rows before the image. Example: 20 px rows and a 218 px
                // image give 20 + 30 + 218 = 268 px in total.
                locationy += (int)(1.5 * _rowSize);
                if (graphics != null)
                {
                    graphics.DrawImage(_histoImage, locationx, locationy, Width, Height);
                }
                locationy += Height;
            }
            // The result is a relative height, so callers add it to their running y.
            return (int)(locationy - tableheight);
        }

        /// <summary>
        /// create scan profile image.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="locationx"></param>
        /// <param name="locationy"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <returns></returns>
        private int CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, int Width, int Height)
        {
            // Works like the histogram section: the height used is returned, and it is 0 without a
            // profile image.
            int tableheight = locationy;
            if (_partialScanImage != null)
            {
                if (graphics != null)
                {
                    SolidBrush backBrush = new SolidBrush(panelDocument.BackColor);
                    graphics.FillRectangle(backBrush, locationx, locationy, Width, Height);
                }
                // 1.5 rows of space above the title. Example: 20 px rows and a 491 px image give
                // 30 + 20 + 491 = 541 px.
                locationy +=(int)( 1.5 * _rowSize);
                // The title is placed at the view's margin, not at the locationx argument.
                Rectangle solidRec = new Rectangle(_nMarginX, locationy, Width, _rowSize);

                string svalue = "Bar code reflectance profile";
                Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", ref svalue);
                if (graphics != null)
                {
                    graphics.DrawString(svalue + ":", new Font(_printFont, FontStyle.Bold), Brushes.Black, solidRec);
                }
                locationy += _rowSize;
                if (graphics != null)
                {
                    // The image is stretched to the given size, not drawn at its own pixel size.
                    graphics.DrawImage(_partialScanImage, locationx, locationy, Width, Height);
                }
                locationy += Height;
            }
            return (int)(locationy - tableheight);
        }

        /// <summary>
        /// Builds the scan link table as a bitmap by filling the hidden grid and rendering it. The
        /// bitmap's Tag holds the culture LCID it was built for. A cached bitmap with a matching
        /// LCID is reused; otherwise it is disposed and rebuilt. Returns the bitmap height, or 0
        /// when result is null.
        /// </summary>
        private int CreateScanlinkResultImage(Graphics graphics, int locationx, int locationy, int maxWidth, Font drawnFont, ScanLinkResult result, ref Bitmap resultBitmap)
        {
            // Stays 0 when there is no result, so callers reserve no space.
            int tableheight = 0;

            if (resultBitmap != null)
            {
                try
                {
                    // A Tag that is missing or not an int throws here and falls through to the
                    // rebuild below, the same as a language change.
                    int lanid = (int)resultBitmap.Tag;
                    // A match returns the cached bitmap at its own size, drawn only when a
                    // Graphics is supplied.
                    if (lanid == BasicFunctions.GetCurrentCultureInfo().LCID)
                    {
                        if (graphics != null)
                        {
                            graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
                        }

                        return resultBitmap.Height;
                    }
                }
                catch { }

                // A cached bitmap that does not match, or whose Tag cannot be read, is disposed
                // before a new one is built.
                resultBitmap.Dispose();
                resultBitmap = null;
            }

            if (result == null)
            {
                return tableheight;
            }

            DataGridViewRow datarow = null;
            DataGridViewCell datacell = null;

            if (result != null)
            {
                try
                {
                    // Stamping the current LCID on the result lets its own texts follow the active
                    // language.
                    result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;

                    // Without fields no bitmap is built, and the method returns 0.
                    if (result.Fields != null)
                    {
                        // Rows from an earlier call are removed, and AutoSize lets the grid grow
                        // to fit every row before it is rendered.
                        dataGridViewScanlink.Rows.Clear();
                        dataGridViewScanlink.AutoSize = true;

                        Font cellDataFont = dataGridViewScanlink.DefaultCellStyle.Font;
                        // Labels use a bold copy of the grid's default cell font. Data cells use
                        // the default font unchanged.
                        Font cellHeader = new Font(cellDataFont, FontStyle.Bold);
                        string sStr = "";
                        bool isRed = false;

                        //differ from ScanlinkReport, we display all fields which causes error
                        for (int i = 0; i < result.Fields.Count; i++)
                        {
                            // A field's error flag turns all four of its cells red.
                            isRed = result.Fields[i].IsError;

                            datarow = new DataGridViewRow();

                            datacell = new DataGridViewTextBoxCell();
                            datacell.Style.Font = cellHeader;
                            if (isRed)
                            {
                                datacell.Style.ForeColor = Color.Red;
                            }
                            sStr = result.Fields[i].Label;
                            // Text is wrapped to the column width minus 2 px so it fits inside the
                            // cell borders.
                            sStr = Functions.GetManyLinesTextFromLongString(null, sStr, cellHeader, (ColumnLabel.Width - 2), false, " ");
                            datacell.Value = sStr;
                            datarow.Cells.Add(datacell);

                            datacell = new DataGridViewTextBoxCell();
                            // ID and comment are not wrapped. The grid's wrap mode handles them.
                            datacell.Value = result.Fields[i].ID;
                            if (isRed)
                            {
                                datacell.Style.ForeColor = Color.Red;
                            }
                            datarow.Cells.Add(datacell);

                            datacell = new DataGridViewTextBoxCell();
                            sStr = result.Fields[i].Data;
                            sStr = Functions.GetManyLinesTextFromLongString(null, sStr, cellDataFont, (ColumnData.Width - 2), false, " ");
                            datacell.Value = sStr;
                            if (isRed)
                            {
                                datacell.Style.ForeColor = Color.Red;
                            }
                            datarow.Cells.Add(datacell);

                            datacell = new DataGridViewTextBoxCell();
                            datacell.Value = result.Fields[i].Comment;
                            if (isRed)
                            {
                                datacell.Style.ForeColor = Color.Red;
                            }
                            datarow.Cells.Add(datacell);

                            // One grid row per field, in the order of result.Fields.
                            dataGridViewScanlink.Rows.Add(datarow);
                        }

                        // Header band above the table: 30 px for the title and verdict, 60 px when
                        // the result type is ScanLinearity1 or higher.
                        int dataGridViewStartIndexY = 30;

                        int resultType = (int)result.Result;

                        if (resultType >= (int)ScanLinkResultType.Error)
                        {
                            // The extra 30 px keeps the error message drawn at y = 30 clear of the
                            // table.
                            dataGridViewStartIndexY += 30;
                        }

                        // Bitmap size: the grid size plus the header band. For example a 680 x 200
                        // grid gives 680 x 230, or 680 x 260 for error results.
                        resultBitmap = new Bitmap(dataGridViewScanlink.Width, dataGridViewScanlink.Height + dataGridViewStartIndexY);
                        // The grid is rendered below the header band, so the band stays free for
                        // the text drawn next.
                        Rectangle rec = new Rectangle(0, dataGridViewStartIndexY, dataGridViewScanlink.Width, dataGridViewScanlink.Height);
                        dataGridViewScanlink.DrawToBitmap(resultBitmap, rec);

                        Graphics g = Graphics.FromImage(resultBitmap);
                        Font messageFont = new Font(drawnFont, FontStyle.Bold);

                        // The band gets the same Ivory fill as the grid background, so the header
                        // and the table join without a visible edge.
                        g.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, dataGridViewStartIndexY);

                        string profilestr = "";

                        // The profile name is added to the title only when it is not empty.
                        if (result.Profile.Length > 0)
                        {
                            profilestr = ", " + Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ": " + result.Profile;
                        }

                        string drawnMessage = "Scan Link" + profilestr;
                        // The title sits 5 px below the top of the band, in a bold copy of the
                        // font passed in.
                        g.DrawString(drawnMessage, messageFont, Brushes.Black, 0, 5);
                        // The verdict is placed 30 px right of the title but never left of the
                        // start of column 3. With defaults and a 12 pt font, (25 + 5) * 12 / 1.12
                        // = 321.
                        int offsetX = TextRenderer.MeasureText(g, drawnMessage, messageFont).Width + 30;

                        int xconstant = (int)((_column_1_Length + _column_2_Length) * _printFont.Size / _displayFactor);
                        offsetX = Math.Max(offsetX, xconstant);

                        // This flag only changes the colour of the verdict and the error text.
                        // Pass or Fail itself comes from result.Result.
                        bool isResultError = (result.Status & ResultStatus.Grade) != 0 ? true : false;

                        // Any outcome other than Pass reads "Fail". It is red only when the status
                        // carries the ERROR flag, otherwise brown.
                        if (result.Result != ScanLinkResultType.Pass)
                        {
                            if (isResultError)
                            {
                                g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), messageFont, Brushes.Red, offsetX, 5);
                            }
                            else
                            {
                                g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), messageFont, Brushes.Brown, offsetX, 5);
                            }
                        }
                        else
                        {
                            g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), messageFont, Brushes.Blue, offsetX, 5);
                        }

                        // The error text uses a regular 12 pt font in the family of the font
                        // passed in.
                        Font errorFont = new Font(drawnFont.FontFamily, 12);

                        if (result.ErrorMessage.Length > 0)
                        {
                            // Drawn at y = 30, inside the extra band that is reserved for error
                            // results.
                            g.DrawString(result.ErrorMessage, errorFont, isResultError ? Brushes.Red : Brushes.Brown, 10, 30);
                        }

                        // Disposes the Graphics. The bitmap is kept and goes back to the caller
                        // through the ref parameter.
                        g.Dispose();

                        // Tagging after drawing means a bitmap that failed part way has no LCID,
                        // so it is rebuilt on the next call.
                        resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }

                    // Any exception while building leaves the height at 0. A bitmap created before
                    // the failure is kept but has no Tag.
                    if (resultBitmap != null)
                    {
                        tableheight = resultBitmap.Height;
                    }
                }
                catch (Exception exp)
                {
                    exp.ToString();
                }
            }

            // The bitmap is drawn at its own size. maxWidth does not limit it.
            if (graphics != null)
            {
                if (resultBitmap != null)
                {
                    graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
                }
            }

            return tableheight;
        }

        /// <summary>
        /// Creates the preview only once, when symbolImage is null, and reuses it afterwards. With
        /// a null graphics it only measures and returns the height it would take.
        /// </summary>
        private int CreateSymbolImage(Graphics graphics, int locationx, int locationy, int maxWidth, ref Image symbolImage)
        {
            // The start y is kept so the height used can be returned.
            int tableheight = locationy;

            // The caller must supply a scan result. This dereference is not checked.
            Image scanimage = _scanresult.ScanImage;
            if (symbolImage == null && scanimage != null)
            {
                // Width of the scan image in hundredths of an inch, used as the preview width. For
                // example, 1200 px at 600 dpi gives 200.
                float pW = scanimage.Width * 100 / scanimage.HorizontalResolution;//use mm for preview image width, start translate to ture pixel
                // Height-to-width ratio of the scan, used below to keep the preview's proportions.
                float ratio = (float)scanimage.Height / (float)scanimage.Width;
                // Clamped to 50..500 so very small or very large scans still give a usable
                // preview. The height keeps the original aspect ratio.
                if (pW > 500) pW = 500;
                else if (pW < 50) pW = 50;
                // Example: a 200-unit preview width with ratio 0.5 gives a height of 100.
                float pH = ratio * pW;
                symbolImage = Ixberel.Drawing.Functions.Preview(scanimage, new Size((int)pW, (int)pH));
            }

            string svalue = string.Empty;

            if (symbolImage != null)
            {
                // Half a row of space before the title, then two rows for the title.
                locationy += (int)(0.5 * _rowSize);
                svalue = Localizator.Translate("SymbolResult.Text.BarCodePicture", "Bar code picture");
                if (graphics != null)
                {
                    Font font = new Font(_printFont, FontStyle.Bold);
                    graphics.DrawString(svalue + ":", font, Brushes.Black, locationx, locationy);
                }
                locationy += 2 * _rowSize;

                if (graphics != null)
                {
                    graphics.DrawImage(symbolImage, locationx, locationy, symbolImage.Width, symbolImage.Height);
                }

                PointF point = _scanresult.SymbolCenterPoint;
                // Arrows are drawn only when both centre coordinates are non-zero. A zero on
                // either axis is taken as "no centre known".
                if (point.X != 0 && _scanresult.SymbolCenterPoint.Y != 0)
                {
                    if (graphics != null)
                    {
                        // An opaque blue pen 8 px wide. The arrow cap sits at the start of each
                        // line, which touches the image, so the arrows point at the symbol.
                        Pen pen = new Pen(Color.FromArgb(255, 0, 0, 255), 8);
                        pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                        // Scales the centre from scan pixels to preview pixels. For example, a
                        // 1000 px scan shown 250 px wide gives 0.25.
                        float ratio1 = (float)symbolImage.Width / (float)scanimage.Width;
                        // The ratio is zero only when the preview has zero width, and then no
                        // arrow is drawn.
                        if (ratio1 != 0.000000)
                        {
                            // Example: centre (400, 100) with ratio 0.25 gives arrows at x = 100
                            // and y = 25 in the preview.
                            float midy = _scanresult.SymbolCenterPoint.Y * ratio1;
                            float midx = _scanresult.SymbolCenterPoint.X * ratio1;
                            // The horizontal arrow starts at the right edge of the image and
                            // extends two rows outward.
                            graphics.DrawLine(pen, locationx + symbolImage.Width, locationy + midy, locationx + symbolImage.Width + 2 * _rowSize, locationy + midy);
                            // The vertical arrow starts at the bottom edge of the image and
                            // extends two rows downward.
                            graphics.DrawLine(pen, locationx + midx, locationy + symbolImage.Height, locationx + midx, locationy + symbolImage.Height + 2 * _rowSize);
                        }
                    }
                    // Leaves room below the picture for the vertical arrow, which extends 2 rows
                    // past the image.
                    locationy += 2 * _rowSize;
                }
                locationy += symbolImage.Height;
            }

            // Example: 20 px rows, a 100 px image and arrows give 10 + 40 + 40 + 100 = 190 px.
            return locationy - tableheight;
        }

        /// <summary>
        /// Returns an empty string for a missing or not-analyzed parameter, so callers can skip the
        /// row. Without a left value it also returns empty when there is no value text. When
        /// displayonlyvalue is set, tolerance and grade are left blank.
        /// </summary>
        private string FormatOneParameterRow(string parametername, string translateKey, string nameSuffix, Verifier.SymbolResult.StandardParameter parameter, bool hasleftvalue, bool displayonlyvalue)
        {
            if (parameter == null)
            {
                return "";
            }

            // Parameters whose status lacks the Result_Reported flag are left out, in the same way
            // as null ones.
            if ((parameter.ResultStati & ResultStatus.Result_Reported) != ResultStatus.Result_Reported)
            {
                return "";
            }

            string printstring = "";

            string sSuffix = "";
            string strTolerance = "";
            string strGrade = "";
            string strUnit = "";
            

            // The unit is appended to each value by FormatOneRow, unless the value is the
            // not-available text.
            strUnit = parameter.UnitString;

            if (!displayonlyvalue)
            {
                strTolerance = this.CreateTolerance(parameter.MinToleranceStr, parameter.MaxToleranceStr, strUnit);

                // The grade is formatted only when the parameter has a grade string, using its own
                // number of decimal places.
                if (parameter.GradeStr != null)
                {
                    strGrade = _scanresult.FormatGrade(parameter.Grade, parameter.GradeDecimalPlace, false);
                }
            }

            // Single-value parameters put their value in the right-hand field. With a blank left
            // value it takes the width of columns 2 and 3.
            if (!hasleftvalue)
            {
                if (string.IsNullOrEmpty(parameter.ValueString))
                {
                    return "";
                }

                printstring = this.FormatOneRow(parametername, translateKey, nameSuffix, " ", parameter.ValueString, strUnit, strTolerance,
                    strGrade, false,
                    parameter.IsError, parameter.IsWarning, parameter.ResultStati, parameter.IsError, parameter.IsWarning);
            }
            else
            {
                // Range parameters: Min on the left and Max on the right, each marked by its own
                // error flag. The right value is never shown as a warning here.
                printstring = this.FormatOneRow(parametername, translateKey, nameSuffix, parameter.MinString, parameter.MaxString, strUnit, strTolerance,
                    strGrade, parameter.IsMinError,
                    parameter.IsMaxError, false, parameter.ResultStati, parameter.IsError, parameter.IsWarning);
            }

            return printstring;
        }

        /// <summary>
        /// Always emits 5 tab-separated fields: name, left value, right value, tolerance, grade.
        /// Paint relies on this to place all columns. Blank fields become padding.
        /// </summary>
        private string FormatOneRow(string parametername, string translateKey, string nameSuffix, string paravalueleft, string paravalueright,
            string valueSuffix, string paratolerance, string grade, bool isValueLeftError, bool isValueRightError, bool isValueRightWarning, ResultStatus paraStatus, bool isGradeError, bool isGradeWarning)
        {
            string printstring = "";

            string sstring = "";
            string svalue1 = "";

            //name
            sstring = parametername;
            // The default name is replaced by the translation when the key is found.
            Localizator.Translate(translateKey, ref sstring);
            sstring = sstring + nameSuffix + ":";
            // The label is padded to the width of column 1 and followed by a tab, which makes it
            // field 0.
            sstring = Functions.FormatString(sstring, this._column_1_Length, -1) + "\t";
            printstring = printstring + sstring;

            //value
            bool isValueLeftFailed = false;
            // Tracks brown marking for the right value and, through the grade below, for the grade
            // as well.
            bool isValueRightWarned = isValueRightWarning;
            // Null, empty and single-space values count as absent, so the field stays empty and
            // only its tab is added.
            if ((paravalueleft != null) && paravalueleft != "" && paravalueleft != " ")
            {
                svalue1 = paravalueleft;
                // The not-available text gets no unit. When the status has the Grade flag, it is
                // marked as an error.
                if (svalue1.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    svalue1 += valueSuffix;
                    // Without the ERROR flag in the status, a value flagged as an error is shown
                    // as a warning (brown) instead of red.
                    if ((paraStatus & ResultStatus.Grade) == 0)
                    {
                        if (isValueLeftError)
                        {
                            isValueLeftFailed = true;
                            isValueLeftError = false;
                        }
                    }
                }
                else if ((paraStatus & ResultStatus.Grade) != 0)
                {
                    isValueLeftError = true;
                }
                // The value is padded to column 2 width and then marked red or brown.
                printstring = printstring
                    + FormatErrorValue(Functions.FormatString(svalue1, this._column_2_Length, 1)
                    , isValueLeftError, isValueLeftFailed);
            }
            // Tabs are added whether or not a value exists, so every row keeps its five fields.
            printstring = printstring + "\t";
            if ((paravalueright != null) && paravalueright != "" && paravalueright != " ")
            {
                svalue1 = paravalueright;
                // Same rules as for the left value. Without the Grade flag, an error on the right
                // value becomes a warning.
                if (svalue1.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    svalue1 += valueSuffix;
                    if ((paraStatus & ResultStatus.Grade) == 0)
                    {
                        if (isValueRightError)
                        {
                            isValueRightWarned = true;
                            isValueRightError = false;
                        }
                    }
                }
                else if ((paraStatus & ResultStatus.Grade) != 0)
                {
                    isValueRightError = true;
                }

                // Without a left value, the right value takes the width of columns 2 and 3
                // together.
                if ((paravalueleft == null) || paravalueleft == "" || paravalueleft == " ")
                {
                    printstring = printstring +  FormatErrorValue(Functions.FormatString(svalue1, this._column_2_Length + this._column_3_Length, 1),
                        isValueRightError, isValueRightWarned);
                }
                else
                {
                    printstring = printstring
                        + FormatErrorValue(Functions.FormatString(svalue1, _column_3_Length, 1),
                        isValueRightError, isValueRightWarned);
                }
            }
            // Second tab; the tolerance field follows.
            printstring = printstring + "\t";

            //tolerance
            if (svalue1.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
                // svalue1 holds the last value handled, which is the right value if there is one.
                // The tolerance is left out when that value is the not-available text.
                printstring = printstring + Functions.FormatString(paratolerance, this._column_4_Length, 1);
            }
            else
            {
                printstring += " ";
            }
            printstring = printstring + "\t";


            //grade
            if ((paraStatus & ResultStatus.Grade) == 0 || svalue1.CompareTo(SpecialValues.NotAvailableString) == 0)
            {
                printstring = printstring + Functions.FormatString(" ", this._column_5_Length, 1);
                
            }
            else
            {
                // The grade is red when isGradeError is set. Its brown colour follows the right
                // value's warning state.
                printstring = printstring
                    + FormatErrorValue(Functions.FormatString(grade, _column_5_Length, 1),
                    isGradeError, isValueRightWarned);
            }

            // Each row is one line. Paint and Reload's line count both rely on this.
            printstring = printstring + "\n";

            return printstring;
        }

        /// <summary>
        /// A blank value stays unmarked so padding never picks up a colour marker. Error takes
        /// precedence over warning.
        /// </summary>
        private string FormatErrorValue(string value, bool isError, bool isWarn)
        {
            string printstring = value;
            // Example: "  3.5" with isError becomes the red marker followed by "  3.5", while a
            // padding-only value is returned unchanged.
            if (printstring.Trim() == "")
            {
                return value;
            }

            if (isError)
            {
                printstring = SpecialSymbols.RedSymbol + printstring;
            }
            else if (isWarn)
            {
                printstring = SpecialSymbols.BrownSymbol + printstring;
            }

            return printstring;
        }

        /// <summary>
        /// Joins tolerance bounds, for example "-5" and "5" with "%" gives "-5%/+5%". With one
        /// bound it gives "min x" or "max x". With none it gives a single space.
        /// </summary>
        private string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            string printstring = "";

            // Both bounds: the separator is "/". A "+" is added only when min is negative and max
            // is not.
            if (paraMin != null && paraMax != null)
            {
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    printstring = paraMin + suffix + "/+" + paraMax + suffix;
                }
                else
                {
                    // Example with both bounds negative: "-5" and "-2" with "%" give "-5%/-2%",
                    // without a plus sign.
                    printstring = paraMin + suffix + "/" + paraMax + suffix;
                }
            }
            else if (paraMin != null && paraMax == null)
            {
                // Example: only a min of "10" with "mil" gives "min 10mil".
                printstring = "min";
                printstring = printstring + " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                printstring = "max";
                printstring = printstring + " " + paraMax + suffix;
            }
            else
            {
                printstring = " ";
            }

            return printstring;
        }

        /// <summary>
        /// Returns the shortest run of underscores wider than width. It holds at least one
        /// character, even for width 0 or less.
        /// </summary>
        private string CreateSeparatorLine(int width, Font printFont)
        {
            // The string grows one underscore at a time, and each loop step measures the whole
            // string with the given font.
            string printstr = string.Empty;
            Size sizes;

            do
            {
                printstr += "_";
                sizes = TextRenderer.MeasureText(printstr, printFont);
            } while (sizes.Width <= width);

            return printstr;
        }

        /// <summary>
        /// Short report. IsDemoResult is a bit set: 1 for demo, 2 for pre-release, 3 for both. A
        /// missing or unparsable PRINT attribute falls back to the default in each catch.
        /// </summary>
        public PrintDocument CreateShortPrintDocument()
        {
            // Every setting below is read from the PRINT node of the user configuration. A missing
            // node or attribute throws, and the catch applies the default.
            Text2DShortPrintDocument myDoc = new Text2DShortPrintDocument();

            myDoc.IsDemoResult = 0;

            if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
            {
                myDoc.IsDemoResult += 1;
            }

            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                myDoc.IsDemoResult += 2;
            }

            // The scan result is assigned before any image is added, because the images are stored
            // under its ResultID.
            myDoc.ScanResult = _scanresult;

            if (this.OwnerDocument != null && this.OwnerDocument.Administrative != null)
            {
                myDoc.AdminData = this.OwnerDocument.Administrative;
            }

            // The user comment is passed on only when the owner document has one.
            if (this.OwnerDocument != null && this.OwnerDocument.Comment != null)
            {
                myDoc.UserData = this.OwnerDocument.Comment;
            }

            try
            {
                // Defaults if the attribute is missing or invalid: company block on, header repeat
                // off, file name in the footer on, codeword table on.
                myDoc.IsContactPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception)
            {
                myDoc.IsContactPrint = true;
            }

            try
            {
                myDoc.IsHeaderRepeat = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                myDoc.IsHeaderRepeat = false;
            }

            try
            {
                myDoc.IsFileNameAtFooter = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                myDoc.IsFileNameAtFooter = true;
            }

            // codetable
            try
            {
                myDoc.CodeTableShouldPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch
            {
                myDoc.CodeTableShouldPrint = true;
            }

            // Filename
            bool needPrintFilename = true;
            try
            {
                needPrintFilename = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["FILENAME"].Value);
            }
            catch { }

            string filename = "";
            bool isModified;
            // The file name is built only when the setting allows it. If building fails, the name
            // stays empty.
            if (needPrintFilename)
            {
                try
                {
                    isModified = false;
                    filename = Single2DTextView.CreateFileNameString(OwnerDocument, ref isModified);
                    myDoc.IsFileModified = isModified;
                }
                catch { }
            }
            // The name is assigned even when empty, so the print document always receives a value.
            myDoc.FileNameText = filename;


            // printsymbol
            bool needPrintSymbol = true;
            // The symbol image setting defaults to true when missing.
            try
            {
                needPrintSymbol = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["SYMBOLIMAGE"].Value);
            }
            catch { }
            myDoc.IsPrintSymbol = needPrintSymbol;

            // "Complete" adds the full profile, "Partial" the partial profile, and any other value
            // adds no profile.
            string printScanprofile = "Complete";

            try
            {
                printScanprofile = Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception)
            {
                printScanprofile = "Complete";
            }

            Image fullScanprofileImage;
            Image partialScanProfileImage;

            if (printScanprofile == "Complete")
            {
                fullScanprofileImage = this.PrintFullScanImage;
                if (fullScanprofileImage != null)
                {
                    // The profile is stored under the result's ID, so each image belongs to this
                    // scan result.
                    myDoc.AddReflectanceHash(this._scanresult.ResultID, fullScanprofileImage);
                }
            }
            else if (printScanprofile == "Partial")
            {
                partialScanProfileImage = this.PrintPartialScanImage;
                if (partialScanProfileImage != null)
                {
                    myDoc.AddReflectanceHash(this._scanresult.ResultID, partialScanProfileImage);
                }
            }

            //histogram
            printScanprofile = "False";
            try
            {
                printScanprofile = Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["HISTOGRAM"].Value;
            }
            catch (Exception)
            {
                // In the short report a missing HISTOGRAM setting means print it; in the long
                // report it means don't.
                printScanprofile = "True";
            }
            Image tmpPrintHistoImage;
            // This is an exact, case-sensitive string comparison, unlike the bool.Parse settings,
            // so only "True" enables the histogram.
            if (printScanprofile == "True")
            {
                tmpPrintHistoImage = this.GetPrintHistoImage();
                if (tmpPrintHistoImage != null)
                {
                    myDoc.AddHistogramHash(this._scanresult.ResultID, tmpPrintHistoImage);
                }
            }

            // The scan link setting defaults to true here.
            bool isPrintScanLink = false;
            try
            {
                isPrintScanLink = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch
            {
                isPrintScanLink = true;
            }

            if (isPrintScanLink)
            {
                // An individual scan inside a multi-measure takes the scan link image from its
                // parent document.
                if (OwnerDocument is IndividualScanDocument)
                {
                    try
                    {
                        // If the parent is not a ScanDocument, the exception is swallowed and no
                        // scan link image is set.
                        myDoc.ImageOfScanLink = (OwnerDocument.OwnerDocument as ScanDocument).ScanlinkPrintImageInMulti;
                    }
                    catch { }
                }
                else
                {
                    // Reuses the print bitmap while its language tag matches. Otherwise it is
                    // rendered again.
                    myDoc.ImageOfScanLink = this.ScanlinkPrintImage;
                }
            }


            // The document title becomes the print job's document name.
            string svalue = this.OwnerDocument.Title;
            myDoc.DocumentName = svalue;

            return myDoc;
        }

        /// <summary>
        /// create print document for long print
        /// </summary>
        /// <returns></returns>
        public PrintDocument CreatePrintDocument()
        {
            // The long report is assembled from freshly built blocks, not from the cached screen
            // strings, so all texts use the language active at this moment.
            TextPrintDocument myDoc = new TextPrintDocument();
            // Always true, so the long report includes the software version line.
            bool priflag = true;
            // The company block defaults to off here, while the short report defaults to on.
            bool companyflag = false;

            myDoc.IsDemoResult = 0;
            if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, Verifier.Device.LicencedFeatures.DemoMode))
            {
                myDoc.IsDemoResult += 1;
            }
            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                myDoc.IsDemoResult += 2;
            }

            try
            {
                companyflag = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception) { }

            // filename
            bool fileFlag = true;
            // The file name line defaults to on when the setting is missing.
            try
            {
                fileFlag = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["FILENAME"].Value);
            }
            catch (Exception) { }

            // The contact and header blocks together form the header string of the print document.
            myDoc.HeaderString = this.CreateContact(this.OwnerDocument.Administrative, priflag, companyflag, fileFlag) + this.CreateHeader();

            try
            {
                // Defaults: header repeat off, file name in the footer on, the same as in the
                // short report.
                myDoc.IsHeaderRepeat = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                myDoc.IsHeaderRepeat = false;
            }

            try
            {
                myDoc.IsFileNameAtFooter = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                myDoc.IsFileNameAtFooter = true;
            }


            // The body order matches the screen: code content, structure check, ADB, comment, then
            // the two evaluation blocks.
            myDoc.PrintString = this.CreateHumanReadable() + this.CreateStructureCheckInfo() + this.CreateADBInfo();
            myDoc.PrintString += this.ReloadComment();

            // detail parameters
            bool printdetail = false;
            // Detail evaluation defaults to off when the setting is missing.
            try
            {
                printdetail = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["DETAILEVAL1D"].Value);
            }
            catch (Exception) { }

            myDoc.PrintString = myDoc.PrintString + this.CreateCenAnsiSingleEval() + this.CreateTraditionalSingleEval() ;

            if (printdetail == false)
            {
                // Marks the table as skipped while still giving a column count of 1.
                myDoc.TraditionalTableString = "Table Not Printing";
                myDoc.TraditionalTableColumns = 1;
            }
            else
            {
                // The table is reloaded so its text is in the print language set by the caller.
                this._traditionalDetail.Reload();
                myDoc.TraditionalTableString = _traditionalDetail.TableString;
                myDoc.TraditionalTableColumns = _traditionalDetail.Columns;
            }


            // Without a setting the full profile is printed, the same as in the short report.
            string printScanprofile = "Complete";
            try
            {
                printScanprofile = Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception)
            {
            }

            Image fullScanprofileImage;
            Image partialScanProfileImage;
            if (printScanprofile == "Complete")
            {
                fullScanprofileImage = this.PrintFullScanImage;
                if (fullScanprofileImage != null)
                {
                    myDoc.ImageOfReflection = fullScanprofileImage;
                }
            }
            else if (printScanprofile == "Partial")
            {
                partialScanProfileImage = this.PrintPartialScanImage;
                if (partialScanProfileImage != null)
                {
                    myDoc.ImageOfReflection = partialScanProfileImage;
                }
            }

            // In the long report a missing histogram setting means no histogram. As in the short
            // report, only the exact text "True" enables it.
            printScanprofile = "False";
            try
            {
                printScanprofile = Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["HISTOGRAM"].Value;
            }
            catch (Exception)
            {
            }

            if (printScanprofile == "True")
            {
                myDoc.ImageOfHistogram = this.GetPrintHistoImage();
            }



            bool needPrint = false;
            try
            {
                // Throwing skips the config read and leaves needPrint false. Inside a
                // multi-measure print, individual results omit the codeword table and scan link.
                if (BasicFunctions.PrintIndividualInMultiMeasure)
                {
                    throw new Exception("Not needed to print");
                }
                needPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch
            {
            }

            // The scan result is given to the document only together with the codeword table flag.
            if (needPrint)
            {
                myDoc.ScanResult = _scanresult;
                myDoc.CodeWordShouldPrint = true;
            }

            needPrint = false;
            try
            {
                if (BasicFunctions.PrintIndividualInMultiMeasure)
                {
                    throw new Exception("Not needed to print");
                }
                needPrint = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml
                    ["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch
            {
            }

            if (needPrint)
            {
                // The same source rule for the scan link image as in the short report. A failure
                // leaves the image unset.
                if (OwnerDocument is IndividualScanDocument)
                {
                    try
                    {
                        myDoc.ImageOfScanlink = (OwnerDocument.OwnerDocument as ScanDocument).ScanlinkPrintImageInMulti;
                    }
                    catch { }
                }
                else
                {
                    myDoc.ImageOfScanlink = this.ScanlinkPrintImage;
                }
                
            }
            string svalue = this.OwnerDocument.Title;
            myDoc.DocumentName = svalue;
  
            // Labels this document as a text report for the print document code.
            myDoc.ViewType = "TextReport";

            return myDoc;
        }


        /// <summary>
        /// The print language is switched before the document is built so all texts use it. The
        /// finally block restores the language and, when that reports a change, reloads the detail
        /// table, so the screen shows the UI language again.
        /// </summary>
        public void ShowPrintDialog()
        {
            string paraError = "";

            try
            {
                // Must run before any document is built so all texts use the print language. The
                // finally block undoes it even when building fails.
                BasicFunctions.SetPrintLanguageSetting();

                PrintDialog pdlg = new PrintDialog();
                bool longDoc = false;
                try
                {
                    // LONGFORMAT defaults to false, which gives the short report.
                    longDoc = bool.Parse(Configuration.User.Xml
                        ["PRINT"].Attributes["LONGFORMAT"].Value);
                }
                catch { }

                PrintDocument printdoc = null;
                if (!longDoc)
                {
                    printdoc = this.CreateShortPrintDocument();
                }
                else
                {
                    printdoc = this.CreatePrintDocument();
                }

                // Loads the saved printer settings into the shared PrinterSettingHelper field so
                // the dialog opens with them.
                PrinterSettingHelper.ReadSetting();

                pdlg.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                // Cancelling skips printing. The finally block still restores the language.
                if (pdlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The settings chosen in the dialog become the shared settings and are saved.
                    PrinterSettingHelper.MyPrinterSetting = pdlg.PrinterSettings;

                    bool printerError = false;
                    bool result = PrinterSettingHelper.SaveSetting(ref printerError);

                    // A failed save is reported together with any later error, but printing still
                    // goes ahead.
                    if (!result)
                    {
                        paraError = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
                        paraError += "\n\n";
                    }

                    printdoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                    // Page settings are applied last so they are not overwritten by the printer
                    // settings assigned above.
                    PrinterSettingHelper.ReadPageSetting(ref printdoc);
                    printdoc.Print();
                }
            }
            catch (System.Exception exp)
            {
                Debugging.DebugTranswin32("Printing error: " + exp.ToString());
                // Appends to the save error so both are shown in one message.
                paraError += Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + exp.Message);
            }
            finally
            {
                // restore the language
                try
                {
                    // The table is reloaded only when restoring the language reported a change.
                    bool reloaddata = BasicFunctions.SetBackPrintLanguageSetting();
                    if (reloaddata)
                    {
                        _traditionalDetail.Reload();
                    }
                }
                catch { }

                // Errors are shown in a single message after the language has been restored.
                if (paraError.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, paraError, Verifier.Device.MessageTypes.Error, false);
                }
            }
        }

        /// <summary>
        /// Prints at once with the saved printer and page settings, without a dialog, and with the
        /// same language switch and restore as the dialog version.
        /// </summary>
        public void Print()
        {
            string paraError = "";

            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                bool longDoc = false;
                try
                {
                    longDoc = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                }
                catch { }

                PrintDocument printdoc = null;
                if (!longDoc)
                {
                    printdoc = this.CreateShortPrintDocument();
                }
                else
                {
                    printdoc = this.CreatePrintDocument();
                }

                PrinterSettingHelper.ReadSetting();

                // Printer settings come first and the page settings are applied after them, as in
                // the dialog version.
                printdoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                PrinterSettingHelper.ReadPageSetting(ref printdoc);

                printdoc.Print();
            }
            catch (System.Exception exp)
            {
                Debugging.DebugTranswin32("Printing error: " + exp.ToString());
                // Any exception is reported once in the finally block below.
                paraError = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + exp.Message);
            }
            finally
            {
                try
                {
                    bool reloaddata = BasicFunctions.SetBackPrintLanguageSetting();
                    if (reloaddata)
                    {
                        _traditionalDetail.Reload();
                    }
                }
                catch { }

                if (paraError.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, paraError, Verifier.Device.MessageTypes.Error, false);
                }
            }
        }
 
        /// <summary>
        /// Works like Print, but the document goes to a modal preview dialog instead of straight to
        /// the printer.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            string paraError = "";

            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                bool longDoc = false;
                try
                {
                    longDoc = bool.Parse(Configuration.User.Xml
                        ["PRINT"].Attributes["LONGFORMAT"].Value);
                }
                catch { }

                PrintDocument printdoc = null;
                if (!longDoc)
                {
                    printdoc = this.CreateShortPrintDocument();
                }
                else
                {
                    printdoc = this.CreatePrintDocument();
                }

                // A new preview dialog is created on each call.
                PrintPreviewDialog ppview = new PrintPreviewDialog();
                PrinterSettingHelper.ReadSetting();

                printdoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                PrinterSettingHelper.ReadPageSetting(ref printdoc);
                ppview.Document = printdoc;
                // Modal. The language is restored only after the preview is closed.
                ppview.ShowDialog(this);
            }
            catch (Exception exp)
            {
                Debugging.DebugTranswin32("Printing error: " + exp.ToString());
                paraError = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + exp.Message);
            }
            finally
            {
                try
                {
                    bool reloaddata = BasicFunctions.SetBackPrintLanguageSetting();
                    if (reloaddata)
                    {
                        _traditionalDetail.Reload();
                    }
                }
                catch { }

                if (paraError.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, paraError, Verifier.Device.MessageTypes.Error, false);
                }
            }
        }

        public void PrintCaptureScreen()
        {
            // Capture printing uses the normal silent print path.
            this.Print();
        }

        /// <summary>
        /// Plain-text export of the same lines as the screen, with all markers removed.
        /// </summary>
        public string ToText()
        {
            string svalue = "";
            string returnValue = "";
            string printString =
                _contactString + _headerString + _codeContent + _structureinfoString
                + _adbinfoString + _commentString + _isoString + _traditionalShort;

            // Unlike Paint, the export adds the traditional table as plain lines. The codeword
            // table and the images are left out.
            if (_traditionalDetail != null && _traditionalDetail.TableString != "")
            {
                printString += _traditionalDetail.TableString;
            }

            StringReader sr = new StringReader(printString);
            do
            {
                svalue = sr.ReadLine();
                if (svalue != null)
                {
                    // Every occurrence of each marker is removed, not only the one at the start.
                    // Tabs stay as column separators.
                    svalue = svalue.Replace(SpecialSymbols.RedSymbol, string.Empty);
                    svalue = svalue.Replace(SpecialSymbols.BlueSymbol, string.Empty);
                    svalue = svalue.Replace(SpecialSymbols.BoldSymbol, string.Empty);
                    svalue = svalue.Replace(SpecialSymbols.BrownSymbol, string.Empty);
                    svalue = svalue.Replace(SpecialSymbols.LargeSymbol, string.Empty);
                    svalue = svalue.Replace(SpecialSymbols.SmallSymbol, string.Empty);
                    svalue = svalue.Replace(SpecialSymbols.TableSymbol, string.Empty);
                    // Each line ends with "\n" whatever line break the source used.
                    returnValue = returnValue + svalue + "\n";
                }
            } while (svalue != null);

            return returnValue;
        }

        public System.Drawing.Image GetPrintHistoImage()
        {
             // The print histogram uses white and black and is reused while its language tag
             // matches.
             _histoImageForPrint = createHistoGramImage(_histoImageForPrint, true);
             return _histoImageForPrint;
        }

        #region Overide of ViewBase//#######################################################
        //used to reset the scan result and other things
        public override void Reload()
        {
            int lines = 0;
            string s;
            string printString = string.Empty;

            // Nothing is rebuilt until an owner document is set.
            if (this.OwnerDocument == null)
            {
                return;
            }

            // Only these two document types provide a scan result. For any other owner type the
            // view is left as it is.
            if (this.OwnerDocument is ScanDocument)
            {
                _scanresult = (this.OwnerDocument as ScanDocument).ScanResultMapping as ScanResult;
            }
            else if (this.OwnerDocument is IndividualScanDocument)
            {
                _scanresult = (this.OwnerDocument as IndividualScanDocument).ScanResultMapping as ScanResult;
            }
            else
            {
                return;
            }

            // Without a scan result the cached blocks and the panel size stay as they were.
            if (_scanresult == null)
            {
                return;
            }

            // Hidden while rebuilding. The early returns above happen before this, so they never
            // leave the view hidden.
            this.Hide();

            // dpi adjustment
            float dpi = base.GetDpiX();
            // Example: a DPI 1.5 times the default gives column 1 (int)(25 * 1.5) = 37 and column
            // 2 (int)(5 * 1.5) = 7, with each value truncated.
            float factor;
            // Column widths, margin and row height scale with the DPI ratio, but only when the
            // ratio differs from the one stored, so repeated reloads at the same DPI leave them
            // unchanged.
            if (dpi != _defaultDpi)
            {
                factor = dpi / _defaultDpi;
                if (_dpiFactorX != factor)
                {
                    _dpiFactorX = factor;

                    _column_1_Length = (int)(_column_1_Length * factor);
                    _column_2_Length = (int)(_column_2_Length * factor);
                    _column_3_Length = (int)(_column_3_Length * factor);
                    _column_4_Length = (int)(_column_4_Length * factor);
                    _column_5_Length = (int)(_column_5_Length * factor);

                    _nMarginX = (int)(_nMarginX * factor);
                }
            }

            dpi = base.GetDpiY();
            float factory;
            if (dpi != _defaultDpi)
            {
                factory = dpi / _defaultDpi;
                if (_dpiFactorY != factory)
                {
                    _dpiFactorY = factory;

                    // Only the row height and the codeword table height scale vertically. The top
                    // margin stays as it is.
                    _rowSize = (int)(_rowSize * factory);

                    _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * factory);
                }
            }

            // With defaults at 96-dpi scaling: 40 + 60 * 12 / 1.12 = 682 px.
            _lineSize = _nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            ReloadTitel();

            // The detail table is created on the first Reload and bound to the scan result present
            // then. Later Reloads only reload it.
            if (_traditionalDetail == null)
            {
                _traditionalDetail = new TraditionalDetail();
                _traditionalDetail.ScanResult = _scanresult;
            }
            _traditionalDetail.Reload();

            // Keeps a reference to the result's scan image, which Dispose disposes later.
            _scanImage = _scanresult.ScanImage;

            try
            {
                if (this.OwnerDocument is ScanDocument
                    && (this.OwnerDocument as ScanDocument).ReflectanceGraphics != null)
                {
                    _reflectanceGraphRef = (this.OwnerDocument as ScanDocument).ReflectanceGraphics;
                }
                else if (this.OwnerDocument is IndividualScanDocument
                    && (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics != null)
                {
                    _reflectanceGraphRef = (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics;
                }

                // The screen profile image uses the panel colours and is rebuilt only when the
                // language tag differs.
                _partialScanImage = createSRPScanImage(_partialScanImage, false);
            }
            catch { }

            try
            {
                // A failure leaves the field unchanged, and only its own image is left out.
                _histoImage = createHistoGramImage(_histoImage, false);
            }
            catch { }

            // The blocks are built in a different order than they are joined, but each one depends
            // only on the scan result, the document and the layout fields.
            _contactString = this.CreateContact(this.OwnerDocument.Administrative, true, true, true);
            _headerString = this.CreateHeader();
            _codeContent = CreateHumanReadable();
            _adbinfoString = this.CreateADBInfo();
            _structureinfoString = this.CreateStructureCheckInfo();
            _isoString = this.CreateCenAnsiSingleEval();
            _traditionalShort = this.CreateTraditionalSingleEval();
            _commentString = ReloadComment();

            // Same join order as Paint, so the line count below matches what Paint draws.
            printString = _contactString + _headerString + _codeContent + _structureinfoString + _adbinfoString + _commentString + _isoString + _traditionalShort;

            StringReader sr = new StringReader(printString);
           
            // Counts every line, including empty and single-space ones, because Paint gives each
            // of them a row.
            do
            {
                s = sr.ReadLine();
                if (s != null)
                {
                    lines++;
                }
            } while (s != null);

            // Table lines are counted too, because Paint draws them with the same row height.
            sr = new StringReader(_traditionalDetail.TableString);
            do
            {
                s = sr.ReadLine();
                if (s != null)
                {
                    lines++;
                }
            } while (s != null);

            // 10 extra lines of slack below the text.
            lines += 10;

            // A null graphics makes these helpers measure without drawing, so the panel height is
            // known before painting.
            int tableheight = Single2DTextView.CreateCodeWordTable(null, _nMarginX, 0, _lineSize, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, true);
            // The same width and height arguments as in Paint, so the reserved and the drawn
            // heights match.
            tableheight += CreateHistoProgrammSingle(null, _nMarginX, 0, (int)(_lineSize * 0.8 / _dpiFactorX), (int)(_lineSize * 0.32 / _dpiFactorY));
            tableheight += CreateReflectanceGraph(null, _nMarginX, 0, (int)(_lineSize * 0.9 / _dpiFactorX), (int)(_lineSize * 0.72 / _dpiFactorY));
           
            // The screen bitmap is disposed first, so every Reload renders it again for the
            // current language and data.
            if (_scanLinkImage != null)
            {
                _scanLinkImage.Dispose();
                _scanLinkImage = null;
            }

           
            try
            {
                if (_scanresult.ScanLinkRes != null)
                {
                    CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkImage);
                }
                if (_scanLinkImage != null)
                {
                    // The 20 px cover the 10 px gaps that Paint leaves above and below the bitmap.
                    tableheight += _scanLinkImage.Height + 20;
                }
            }
            catch { }

            // The bar code picture counts only for top-level results, but Paint draws it whenever
            // one already exists.
            if (_scanresult.ParentNode == null)
            {
                tableheight += CreateSymbolImage(null, _nMarginX, 0, _lineSize, ref _symbolImage);
                if (_symbolImage != null)
                {
                    // Adds 20 px, while Paint adds a 5 px gap above the picture.
                    tableheight += 20;
                }
            }

            // The panel never shrinks in width. Its height is recalculated on every reload.
            panelDocument.Width = Math.Max(panelDocument.Width, _lineSize + 30);
            // Example: 80 counted lines at 20 px plus 900 px of tables and images give a panel
            // height of 2500 px.
            panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width, lines * _rowSize + tableheight);
            panelDocument.Select();

            // Showing the view again raises VisibleChanged, which refreshes the borrowed
            // reflectance graph and selects the panel.
            this.Show();

        }

        /// <summary>
        /// is the graph of histogram
        /// </summary>
        /// <returns></returns>
        private Image createHistoGramImage(Image oldImage, bool isPrinting)
        {
            // Any failure is logged, and the method returns null.
            try
            {
                // A histogram needs traditional detail data and a symbology. Otherwise the method
                // returns null.
                if (_scanresult != null && _scanresult.TraditionalDetail != null && _scanresult.Symbology != Symbologies.None)
                {
                    bool anewFlag = true;
                    if (oldImage != null)
                    {
                        try
                        {
                            int lanid = (int)oldImage.Tag;
                            // The cache key is the LCID of the localizer's current language, not
                            // the culture used by the scan link cache.
                            if (lanid == Localizator.Dictionary.CurrentLanguage.LCID)
                            {
                                anewFlag = false;
                            }
                        }
                        catch { }
                    }

                    if (!anewFlag)
                    {
                        return oldImage;
                    }

                    // An old image with a different language is disposed here, and the caller
                    // stores the new image in its place.
                    if (oldImage != null)
                    {
                        oldImage.Dispose();
                        oldImage = null;
                    }

                    // A temporary histogram control is used only to render one image and is
                    // disposed right after.
                    _histogram = new Histogramm();
                    _histogram.ScanResult = _scanresult;
                    _histogram.DeviationType = "B"; // Average Bar

                    _histogram.Reload();
                    // The control is sized to the line width and 0.4 of it in height before the
                    // image is taken.
                    _histogram.SetBounds(0, 0, _lineSize, (int)(_lineSize * 0.4));
                    _histogram.Visible = false;

                    Image img = null;
                    if (isPrinting)
                    {
                        // Print size at default scaling: 0.7 * 682 = 477 by 0.28 * 682 = 190 px.
                        // The screen size is 682 x 272 px.
                        img = _histogram.getFullImage((int)(_lineSize * 0.7 / _dpiFactorX), (int)(_lineSize * 0.28 / _dpiFactorY), Color.White, Color.Black);
                    }
                    else
                    {
                        img = _histogram.getFullImage(_lineSize, (int)(_lineSize * 0.4), panelDocument.BackColor, panelDocument.ForeColor);
                    }
                    
                    // Tagged so the next call can reuse the image while the language is unchanged.
                    img.Tag = Localizator.Dictionary.CurrentLanguage.LCID;

                    _histogram.Dispose();
                    _histogram = null;

                    return img;
                }
            }
            catch (Exception ee)
            {
                ee.ToString();
                Debugging.DebugTranswin32("Single 1D Text Report (Histogram) Exception: " + ee.ToString());
            }
            return null;
        }

        /// <summary>
        /// The same LCID caching applies here. Returns null without reflection data or on any
        /// failure.
        /// </summary>
        private Image createSRPScanImage(Image oldImage, bool isPrinting)
        {
            try
            {
                // Without reflectance data there is no profile, and the method returns null.
                if (_scanresult != null && _scanresult.ReflectionsDataArray != null)
                {
                    bool anewFlag = true;
                    if (oldImage != null)
                    {
                        try
                        {
                            int lanid = (int)oldImage.Tag;
                            if (lanid == Localizator.Dictionary.CurrentLanguage.LCID)
                            {
                                anewFlag = false;
                            }
                        }
                        catch { }
                    }

                    if (!anewFlag)
                    {
                        return oldImage;
                    }

                    if (oldImage != null)
                    {
                        oldImage.Dispose();
                        oldImage = null;
                    }

                    // srp profile
                    _reflectanceGraph = new ReflectanceGraphics();

                    //redline
                    if (_scanresult.EdgesIndexArray != null && _scanresult.StatusLight != ResultLights.Fail)
                    {
                        // Edge markers are passed only when edge indexes exist and the light is
                        // not Fail.
                        _reflectanceGraph.EdgePoints = _scanresult.EdgesIndexArray;
                    }
                    _reflectanceGraph.ScanPoints = _scanresult.ReflectionsDataArray;

                    //special points
                    float[] specialPoints = new float[24];

                    // Indices 0 to 14 are filled only when a symbol contrast maximum index exists.
                    // Each entry has its own try, so one failure leaves only that entry at 0.
                    if (_scanresult.SymbolContrastMaxPointIndex != null)
                    {
                        //maximum of switching bar
                        try
                        {
                            // Pairs of slots hold a profile position and a value: 0 and 1 for the
                            // contrast maximum, 2 and 3 for the minimum.
                            specialPoints[0] = float.Parse(_scanresult.SymbolContrastMaxPointIndex);
                        }
                        catch (Exception) { }
                        try
                        {
                            specialPoints[1] = _scanresult.SymbolContrast.Max;
                        }
                        catch (Exception) { }

                        //minimum of switching bar
                        try
                        {
                            specialPoints[2] = float.Parse(_scanresult.SymbolContrastMinPointIndex);
                        }
                        catch (Exception) { }
                        try
                        {
                            specialPoints[3] = _scanresult.SymbolContrast.Min;
                        }
                        catch (Exception) { }

                        //maximum of edge
                        try
                        {
                            // Slots 4 to 7 hold the edge contrast positions, each paired with a
                            // value from the left quiet zone.
                            specialPoints[4] = float.Parse(_scanresult.EdgeContrastMaxPointIndex);
                        }
                        catch (Exception) { }
                        try
                        {
                            specialPoints[5] = _scanresult.QZLeft.MinTolerance;
                        }
                        catch { }

                        //minimum of edge
                        try
                        {
                            specialPoints[6] = float.Parse(_scanresult.EdgeContrastMinPointIndex);
                        }
                        catch (Exception) { }
                        try
                        {
                            specialPoints[7] = _scanresult.QZLeft.IsError ? 1 : 0;
                        }
                        catch { }

                        //maximum of defect
                        try
                        {
                            // Slots 8 to 11 hold the defect positions, each paired with a value
                            // from the right quiet zone.
                            specialPoints[8] = float.Parse(_scanresult.DefectMaxPointIndex);
                        }
                        catch { }
                        try
                        {
                            specialPoints[9] = _scanresult.QZRight.MinTolerance;
                        }
                        catch { }

                        //minimum of defect
                        try
                        {
                            specialPoints[10] = float.Parse(_scanresult.DefectMinPointIndex);
                        }
                        catch (Exception) { }
                        try
                        {
                            specialPoints[11] = _scanresult.QZRight.IsError ? 1 : 0;
                        }
                        catch { }

                        try
                        {
                            // Slots 12 and 13 take the left and right edges from the EDGE element
                            // of the result XML.
                            specialPoints[12] = int.Parse(_scanresult.XmlResult["EDGE"].Attributes["LEFT"].Value);
                        }
                        catch { }
                        try
                        {
                            specialPoints[13] = int.Parse(_scanresult.XmlResult["EDGE"].Attributes["RIGHT"].Value);
                        }
                        catch { }


                        try
                        {
                            // Slot 14 is 1 for a negative symbol and 0 otherwise.
                            specialPoints[14] = _scanresult.IsNegativeSymbol > 0 ? 1 : 0;
                        }
                        catch { }
                    }

                    _reflectanceGraph.Symbology = _scanresult.Symbology;
                    // A CalibFactor that does not parse throws outside the inner try blocks, so
                    // the whole method returns null.
                    float aperture = float.Parse(_scanresult.CalibFactor) / 1000000;
                    if (_scanresult.IsMilUnit)
                    {
                        aperture = BasicFunctions.MillimeterToMil(aperture);
                        // Slot 15 records the unit: 1 for mil, 0 otherwise. Slots 16 to 23 stay 0.
                        specialPoints[15] = 1;
                    }
                    else
                    {
                        specialPoints[15] = 0;
                    }
                    _reflectanceGraph.SpecialPoints = specialPoints;

                    // The graph is set up with the panel colours before both data sets are added,
                    // and its bounds match the image size taken below.
                    _reflectanceGraph.Pro_Essential_init(2, panelDocument.BackColor, panelDocument.ForeColor);
                    _reflectanceGraph.Pro_Essential_Add_All_Data(0);
                    _reflectanceGraph.Pro_Essential_Add_All_Data(1);
                    _reflectanceGraph.SetBounds(0, 0, _lineSize, (int)(_lineSize * 0.8));

                    Image img = null;

                    if (isPrinting)
                    {
                        // Both variants render at the line width and 0.8 of it in height, for
                        // example 682 x 545 px. They differ only in colours.
                        img = _reflectanceGraph.getFullImage(_lineSize, (int)(_lineSize * 0.8), Color.White, Color.Black);
                    }
                    else
                    {
                        img = _reflectanceGraph.getFullImage(_lineSize, (int)(_lineSize * 0.8), panelDocument.BackColor, panelDocument.ForeColor);
                    }

                    // Tagged with the localizer LCID, the same as the histogram, so both caches
                    // follow the same language switch.
                    img.Tag = Localizator.Dictionary.CurrentLanguage.LCID;

                    _reflectanceGraph.Dispose();
                    _reflectanceGraph = null;
                    return img;

                }
            }
            catch (Exception exp)
            {
                exp.ToString();
                Debugging.DebugTranswin32("Single 1D Text Report (SRP Profile image) Exception: " + exp.ToString());
            }

            // Returned when there is no data or any step failed.
            return null;
        }

        /// <summary>
        /// reload the comment
        /// </summary>
        private string ReloadComment()
        {
            string csvalue = string.Empty;

            // Without a comment the block is empty.
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                // A temporary comment control formats the text. Its ToText output is added to the
                // report.
                UserComment commentControl = new UserComment();
                commentControl.Comment = OwnerDocument.Comment;
                // The code type comes from the scan result, which must be set before this is
                // called.
                commentControl.IsGS1Code = Functions.IsGS1Code(_scanresult.Symbology);

                commentControl.Reload();

                // Comment lines wrap to the full report width, 642 px at 12 pt, with the blue
                // marker.
                int valuelength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

                csvalue = commentControl.ToText(_printFont, SpecialSymbols.BlueSymbol, valuelength);
            }
            else
            {
                csvalue = string.Empty;
            }

            return csvalue;
        }

        private void ReloadTitel()
        {
            if (this.OwnerDocument != null)
            {
                this.labelCaption.Text = this.OwnerDocument.Title;
            }

            try
            {
                bool isModified = false;
                // Only the modified flag is used here. The returned name is ignored.
                Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isModified);
                // Unsaved changes prefix the caption with the not-saved symbol.
                if (isModified)
                {
                    // The prefix goes on the caption only. The file name line in the report shows
                    // unsaved changes through its own red marker.
                    labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
                }
            }
            catch { }
        }

        /// <summary>
        /// dispose all
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed before OwnerDocument is cleared; afterwards they could no
                // longer be reached.
                if (this.OwnerDocument != null)
                {
                    this.OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
                    this.OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
                    this.OwnerDocument = null;
                }
                
                // The images below are disposed one by one. The scan result is only released, not
                // disposed.
                if (components != null)
                {
                    components.Dispose();
                }

                if (_scanImage != null)
                {
                    _scanImage.Dispose();
                }
                _scanImage = null;

                if (_symbolImage != null)
                {
                    _symbolImage.Dispose();
                }
                _symbolImage = null;

                // Released only, not disposed.
                _scanresult = null;

                if (_traditionalDetail != null)
                {
                    _traditionalDetail.Dispose();
                }
                _traditionalDetail = null;

                if (_partialScanImage != null)
                {
                    _partialScanImage.Dispose();
                }
                _partialScanImage = null;

                if (_scanImageForPrint != null)
                {
                    _scanImageForPrint.Dispose();
                }
                _scanImageForPrint = null;

                if (_histogram != null)
                {
                    _histogram.Dispose();
                }
                _histogram = null;

                if (_histoImage != null)
                {
                    _histoImage.Dispose();
                }
                _histoImage = null;

                if (_histoImageForPrint != null)
                {
                    _histoImageForPrint.Dispose();
                }
                _histoImageForPrint = null;

                if (_scanLinkImage != null)
                {
                    _scanLinkImage.Dispose();
                }
                _scanLinkImage = null;

                // Both scan link bitmaps are disposed, because this view renders both of them.
                if (_scanLinkPrintImage != null)
                {
                    _scanLinkPrintImage.Dispose();
                    _scanLinkPrintImage = null;
                }

                if (_reflectanceGraph != null)
                {
                    _reflectanceGraph.Dispose();
                }
                _reflectanceGraph = null;

                if (_reflectanceGraphRef != null)
                {
                    _reflectanceGraphRef.Dispose();
                }
                _reflectanceGraphRef = null;
            }

            // The base class disposes last, after the fields above have been released.
            base.Dispose(disposing);

            
        }

        #endregion


        #region ##### Designer variables ###########################
      
        /// <summary>
        /// Builds the controls: the caption label at the top, panel1 as a scrolling Ivory host for
        /// panelDocument, which handles Paint, and the scan link grid with four fixed columns of
        /// 165, 50, 210 and 255 px, which set the width of the rendered scan link bitmap.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelDocument = new System.Windows.Forms.UserControl();
            this.labelCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.UserControl();
            this.dataGridViewScanlink = new System.Windows.Forms.DataGridView();
            this.ColumnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDocument
            // 
            this.panelDocument.AutoScroll = true;
            this.panelDocument.BackColor = System.Drawing.Color.Ivory;
            this.panelDocument.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelDocument.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new System.Drawing.Point(0, 0);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(797, 500);
            this.panelDocument.TabIndex = 0;
            this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Ivory;
            this.panel1.Controls.Add(this.panelDocument);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Location = new System.Drawing.Point(3, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 450);
            this.panel1.TabIndex = 24;
            // 
            // dataGridViewScanlink
            // 
            this.dataGridViewScanlink.AllowUserToAddRows = false;
            this.dataGridViewScanlink.AllowUserToDeleteRows = false;
            this.dataGridViewScanlink.AllowUserToResizeColumns = false;
            this.dataGridViewScanlink.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewScanlink.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewScanlink.BackgroundColor = System.Drawing.Color.Ivory;
            this.dataGridViewScanlink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScanlink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabel,
            this.ColumnID,
            this.ColumnData,
            this.ColumnComment});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewScanlink.Location = new System.Drawing.Point(21, 262);
            this.dataGridViewScanlink.MultiSelect = false;
            this.dataGridViewScanlink.Name = "dataGridViewScanlink";
            this.dataGridViewScanlink.ReadOnly = true;
            this.dataGridViewScanlink.RowHeadersVisible = false;
            this.dataGridViewScanlink.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewScanlink.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewScanlink.Size = new System.Drawing.Size(700, 78);
            this.dataGridViewScanlink.TabIndex = 30;
            this.dataGridViewScanlink.Visible = false;
            // 
            // ColumnLabel
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnLabel.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnLabel.HeaderText = "";
            this.ColumnLabel.MinimumWidth = 165;
            this.ColumnLabel.Name = "ColumnLabel";
            this.ColumnLabel.ReadOnly = true;
            this.ColumnLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnLabel.Width = 165;
            // 
            // ColumnID
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnID.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.MinimumWidth = 50;
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnID.Width = 50;
            // 
            // ColumnData
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnData.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnData.HeaderText = "Data";
            this.ColumnData.MinimumWidth = 210;
            this.ColumnData.Name = "ColumnData";
            this.ColumnData.ReadOnly = true;
            this.ColumnData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnData.Width = 210;
            // 
            // ColumnComment
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnComment.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnComment.HeaderText = "Comment";
            this.ColumnComment.MinimumWidth = 255;
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;
            this.ColumnComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnComment.Width = 255;
            // 
            // SingleTextView
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dataGridViewScanlink);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCaption);
            this.Name = "SingleTextView";
            this.Size = new System.Drawing.Size(819, 486);
            this.Load += new System.EventHandler(this.SingleTextView_Load);
            this.VisibleChanged += new System.EventHandler(this.SingleTextView_VisibleChanged);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
            this.ResumeLayout(false);

        }





        #endregion

    }



}
