/*
 * Shows a scan result beside its reference result and their difference as one scrolling text page
 * with graphs, and can print that page as a screen capture. On load the view reads the three
 * results from the owner document. It builds tab-separated text blocks for contact, header,
 * comment, ISO evaluation and traditional parameters, with colour markers inside them, and places
 * histogram and reflectance-profile controls below the text at row offsets computed from line
 * counts. The paint handler walks the same concatenated text and both detail tables, picks a
 * layout from the number of tab parts per line, and draws the graph captions at matching offsets.
 * Document events for comment, title and configuration rebuild the strings and shift the graphs,
 * and ToText and ToCSV export the strings with the markers removed.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>
    /// Text view comparing a scan result with its reference result
    /// </summary>
    internal class DifferenceTextView : ViewBase, IView, IViewPrint
    {
        /// <summary>
        /// Character widths of the five left-side columns. Every pixel position derived from them
        /// is width × font size / _displayFactor, truncated per term, so 25 characters at 11 pt
        /// become (int)(25 × 11 / 1.7) = 161 px and 5 characters become 32 px. Reload multiplies
        /// these fields in place whenever the horizontal DPI factor changes, so after a scale
        /// change they no longer hold these literal values.
        /// </summary>
        private int _column_1_Length = 25;
        private int _column_2_Length = 5;
        private int _column_3_Length = 10;
        private int _column_4_Length = 15;
        private int _column_5_Length = 3;
        /// <summary>
        /// Character offset of the reference side. The constructor overwrites the 35 with 66.
        /// Reference tables, reference graphs and their captions start at (this + 10) characters
        /// converted to pixels with no margin added, about 491 px by default. The [REF] tag in
        /// 4-part rows is right-aligned at margin plus this offset, 40 + 427 = 467 px.
        /// </summary>
        private int _column_REF_Length = 35;
        /// <summary>
        /// Left pixel offset for the text column, the scan table and the scan graphs.
        /// Reference-side x positions are computed without it, so changing it moves only the left
        /// half.
        /// </summary>
        private int _nMarginX = 40;
        private int _nMarginY = 40;
        /// <summary>
        /// Height in pixels of every painted row. All vertical positions in Load, the paint handler
        /// and the comment handler are multiples of it, and Reload scales it by the vertical DPI
        /// factor.
        /// </summary>
        private int _rowSize = 20;
        /// <summary>
        /// Starts at 600 only for the provisional width set early in Load. Load then replaces it
        /// with the pixel width of the five left columns plus margin, 413 px by default. That width
        /// also sizes every graph: histograms get 0.4 × and reflectance images 0.8 × this value.
        /// </summary>
        private int _lineSize = 600;
        /// <summary>
        /// Text blocks built by the Create methods and ReloadComment. Load, paint and ToText
        /// concatenate them as contact, header, comment, ISO, traditional, and that order decides
        /// where each block appears on the page.
        /// </summary>
        private string _contactString = string.Empty;
        private string _headerString = string.Empty;
        private string _isoString = string.Empty;
        private string _traditionalShort = string.Empty;
        private string _commentString = string.Empty;
        /// <summary>
        /// Bitmap filled by CaptureScreen and drawn by the print page handler, so a capture must be
        /// taken before printing starts.
        /// </summary>
        private System.Drawing.Bitmap _memoryImage;
        /// <summary>
        /// Font for all body text. Its Size also feeds every character-to-pixel conversion, so it
        /// controls column positions as well as glyph size.
        /// </summary>
        private System.Drawing.Font _printFont;
        /// <summary>
        /// Results read from the owner document in Load. Without a reference and a difference the
        /// view stops loading and shows only its title.
        /// </summary>
        private Verifier.SymbolResult.ScanResult _scanresult = null;
        private Verifier.SymbolResult.ScanResult _referenceResult = null;
        private Verifier.SymbolResult.ScanResult _diffResult = null;
        /// <summary>
        /// Detail tables for the scan and the reference. Their TableString lines are painted side
        /// by side under the text, and their line counts set _maxTableLines.
        /// </summary>
        private TraditionalDetail _traditionalDetail = null;
        private TraditionalDetail _traditionalDetailREF = null;
        /// <summary>
        /// Line count of the longer of the two detail tables, taken once in Load. Paint places the
        /// graph captions below this many rows, so both tables are cleared.
        /// </summary>
        private int _maxTableLines = 0;
        /// <summary>
        /// Graph controls added to panelDocument. Each non-null one is moved by the comment
        /// handler, reloaded by Reload and disposed by Dispose.
        /// </summary>
        private ReflectanceGraphics _reflectanceGraph = null;
        private ReflectanceGraphics _reflectanceGraphREF = null;
        /// <summary>
        /// Offscreen renders of the graphs, taken in Load through getFullImage and Clone. The
        /// clones belong to this view, which disposes them.
        /// </summary>
        private Image _partialScanImage = null;
        private Image _partialScanImageREF = null;
        private Histogramm _histogram = null;
        private Histogramm _histogramREF = null;
        private Image _histoImage = null;
        private Image _histoImageREF = null;
        /// <summary>
        /// Divisor that turns font size into an approximate pixel width per character. At 11 pt one
        /// character is 11 / 1.7 ≈ 6.47 px.
        /// </summary>
        private float _displayFactor = 1.7f;
        /// <summary>
        /// Per-part character widths for painted rows that have neither 2 nor 4 tab parts. The
        /// constructor fills it with 15 entries, one for each part of a full scan/REF/DIFF
        /// parameter line.
        /// </summary>
        private int[] _columnLength;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Surface that all text is painted on and that holds the graph controls. Its height is set
        /// from the total row count, so the scrolling panel1 that contains it can reach the last
        /// graph.
        /// </summary>
        private System.Windows.Forms.UserControl panelDocument;
        /// <summary>
        /// Caption label showing the document title. ReloadTitel prefixes it with a marker when the
        /// document has unsaved changes.
        /// </summary>
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.UserControl panel1;

        /// <summary>
        /// Builds the designer controls, then the column table and the print font. No result data
        /// is read here; that happens in the Load handler through OwnerDocument.
        /// </summary>
        public DifferenceTextView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Column widths in characters for the generic multi-column rows drawn in
            // panelDocument_Paint; a tab part i is right-aligned at the sum of entries 0..i. The
            // pattern of 15 entries repeats 8,7,10,15,3 after the first block.
            _columnLength = new int[15];
            _columnLength[0] = 25;
            _columnLength[1] = 5;
            _columnLength[2] = 10;
            _columnLength[3] = 15;
            _columnLength[4] = 3;
            // Entries 5 and 10 decide where the right-aligned [REF] and [DIFF] cells end. Entries
            // 6..9 and 11..14 hold the left value, right value, tolerance and grade of the
            // reference and difference rows, which FormatResultInOneRow and its REF and DIFF
            // variants emit as one 15-part text line.
            _columnLength[5] = 8;
            _columnLength[6] = 7;
            _columnLength[7] = 10;
            _columnLength[8] = 15;
            _columnLength[9] = 3;
            _columnLength[10] = 8;
            _columnLength[11] = 7;
            _columnLength[12] = 10;
            _columnLength[13] = 15;
            _columnLength[14] = 3;	
            // The right-hand (reference) block starts after the first six columns: 25+5+10+15+3+8
            // = 66 characters, which replaces the field initializer of 35. All REF x positions are
            // derived from this sum, so changing _columnLength[0..5] moves the whole reference
            // side.
            _column_REF_Length = _columnLength[0] + _columnLength[1] + _columnLength[2] + _columnLength[3] + _columnLength[4] + _columnLength[5];
            // Fixed at 11 pt here. Replacing it through PrintFont rescales every character-based x
            // position; at 14 pt a character becomes 14 / 1.7 ≈ 8.24 px, so every column widens.
            _printFont = new System.Drawing.Font("Arial", 11);
        }

        /// <summary>
        /// Runs when the control first loads. It checks that the owner is a scan document whose
        /// result carries a reference and a difference, builds all text blocks, and counts their
        /// lines. It then places the four graph controls at row offsets derived from that count and
        /// sizes the panel so the scroll area covers text, tables and graphs.
        /// </summary>
        private void DifferenceTextView_Load(object sender, System.EventArgs e)
        {
            // Grows through the method into the total row count: text lines, the longer table,
            // graph heights in rows, and spacer rows.
            int numTextLinesSplitted = 0;
            string line;
            string textAdmin = "";
            System.IO.StringReader sr;
            int numtableLines = 0;
            int nextPosY = 0;
            // Without an owner document nothing is subscribed, the caption is not set, and the
            // view stays empty.
            if (OwnerDocument == null)
                return;

            if (!(OwnerDocument is IDocumentScan))
            return;

            // Subscribed before the ScanDocument check, so any IDocumentScan owner receives
            // comment, configuration and title updates. Dispose removes the same three handlers.
            OwnerDocument.CommentModified += OwnerDocument_CommentModified;
            OwnerDocument.ConfigurationChanged += OwnerDocument_CultureModified;
            OwnerDocument.TitleModified += OwnerDocument_TitleModified;

            // send no focus
            SetStyle(ControlStyles.Selectable, false);

            // The caption is set before the result checks, so a view without comparable results
            // still shows the document title.
            ReloadTitel();

            // check if scanresult or comparison recognized
            if (!(OwnerDocument is ScanDocument))
                return;

                _scanresult = ((ScanDocument)OwnerDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;

            // Returning here happens before Hide, so the view stays visible with only its caption
            // and an empty page.
            if (_scanresult == null)
                return;

            // Hide ViewBase while loading
            Hide();
            // Reference and difference hang off the scan result. The as-casts give null for any
            // other type, which the next check treats the same as a missing result.
            _referenceResult = _scanresult.Reference as Verifier.SymbolResult.ScanResult;
            _diffResult = _scanresult.Difference as Verifier.SymbolResult.ScanResult;
            // Both must exist. Returning here after Hide leaves the view hidden and no text blocks
            // are built.
            if (_referenceResult == null || _diffResult == null)
                return;
            // adapt user control panelDocument
            panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width, 100 * _rowSize);

            // adapt view DifferenceTextView
            this.SetBounds(this.Location.X, this.Location.Y, _lineSize + 600 + 600, 100 * _rowSize);

            // Create Detail of Traditional single
            _traditionalDetail = new TraditionalDetail();
            // Before this point the panel has a provisional 100 rows (2000 px), and the view is
            // 600 + 1200 = 1800 px wide because _lineSize is still 600. Both are replaced at the
            // end, e.g. with a width of 413 + 1200 = 1613 px. The detail table builds from its
            // ScanResult when Reload runs, so the assignment must come first.
            _traditionalDetail.ScanResult = _scanresult;
            _traditionalDetail.Reload();
            try
            {
                // Building the reference table is wrapped, so an exception thrown inside
                // TraditionalDetail does not stop Load at this step.
                _traditionalDetailREF = new TraditionalDetail();
                _traditionalDetailREF.ScanResult = _referenceResult; 
                _traditionalDetailREF.Reload();
            }
            catch (Exception) { }

            // Contact, header, ISO and traditional blocks are built from the three results. The
            // comment block is built last but sits between header and ISO in every concatenation.
            ReloadAdministrativeData();
            _headerString = CreateHeader();
            _isoString = CreateCenAnsiSingleEval();
            _traditionalShort = CreateTraditionalSingleEval();
            ReloadComment();

            // Same order the paint handler uses, so the lines counted here equal the text lines
            // painted before the tables.
            textAdmin = _contactString + _headerString + _commentString + _isoString + _traditionalShort;
            // Determine number of textline
            sr = new System.IO.StringReader(textAdmin);
            // StringReader.ReadLine splits on \n, \r or \r\n and returns null at the end. An empty
            // string counts as zero lines and a trailing \n adds none, so "a\nb\n" gives 2.
            do
            {
                line = sr.ReadLine();
                if (line != null)
                    numTextLinesSplitted++;
            } while (line != null);


            // Only the longer table matters, because paint draws the two tables side by side
            // starting on the same row.
            sr = new System.IO.StringReader(_traditionalDetail.TableString);
            do
            {
                line = sr.ReadLine();
                if (line != null)
                    numtableLines++;
            } while (line != null);
            _maxTableLines = numtableLines;

            numtableLines = 0;
            sr = new System.IO.StringReader(_traditionalDetailREF.TableString);
            do
            {
                line = sr.ReadLine();
                if (line != null)
                    numtableLines++;
            } while (line != null);
            _maxTableLines = Math.Max(_maxTableLines, numtableLines);

            // Text rows plus the rows of the longer table. For example, 55 text lines and a
            // 12-line table give 67 rows.
            numTextLinesSplitted += _maxTableLines;

            // Width in pixels of the left block: margin plus the five column widths scaled by font
            // size over _displayFactor. With Arial 11 and factor 1.7 each character is about 6.47
            // px, so (25+5+10+15+3) gives 40+161+32+64+97+19 = 413 px after truncating each term
            // separately.
            _lineSize = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor);


            // Graphs start below all text and table lines plus three spare rows; this must use the
            // same line count the paint handler walks or labels and graphs overlap.
            nextPosY = _nMarginY + (numTextLinesSplitted + 3) * _rowSize;
            // With 67 rows the graphs start at 40 + (67 + 3) × 20 = 1440 px. The scan histogram
            // goes at the margin and the reference histogram at the reference x on the same row.
            try
            {
                // Histograms are skipped for measurement programs and for results without
                // traditional detail.
                if (_scanresult != null && _scanresult.TraditionalDetail != null && _scanresult.Symbology != Symbologies.MeasurementProgram)
                {
                    _histogram = new Histogramm();
                    _histogram.ScanResult = _scanresult;
                    // Reload must follow the ScanResult and DeviationType assignments, because it
                    // builds the histogram from them.
                    _histogram.DeviationType = "B";
                    _histogram.Reload();
                    // The offscreen image is rendered at 0,0 with height 40 % of the line width;
                    // the control is then moved to its final place below.
                    _histogram.SetBounds(0, 0, _lineSize, (int)(_lineSize * 0.4));
                    // Clone gives the view its own copy of the render, which Dispose releases. At
                    // the default width the image is 413 × 165 px.
                    _histoImage = (Image)_histogram.getFullImage(_lineSize, (int)(_lineSize * 0.4), panelDocument.BackColor, panelDocument.ForeColor).Clone();
                    _histogram.Visible = false;
                }
                // This runs even when the histogram was not created; a null _histogram then throws
                // and the empty catch leaves the view without one.
                panelDocument.Controls.Add(_histogram);
                // Final place: left margin, the graph row computed above, and 413 × 165 px by
                // default, e.g. (40, 1440).
                _histogram.SetBounds(_nMarginX, nextPosY, _lineSize, (int)(_lineSize * 0.4));
                _histogram.Visible = true;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
            }
            // Mirrors the scan histogram for the reference result. A failure here leaves only the
            // right-hand histogram missing.
            try
            {
                if (_referenceResult != null && _referenceResult.TraditionalDetail != null && _referenceResult.Symbology != Symbologies.MeasurementProgram)
                {
                    _histogramREF = new Histogramm();
                    _histogramREF.ScanResult = _referenceResult;
                    _histogramREF.DeviationType = "B";
                    _histogramREF.Reload();
                    _histogramREF.SetBounds(0, 0, _lineSize, (int)(_lineSize * 0.4));
                    _histoImageREF = (Image)_histogramREF.getFullImage(_lineSize, (int)(_lineSize * 0.4), panelDocument.BackColor, panelDocument.ForeColor).Clone();
                    _histogramREF.Visible = false;
                }
                panelDocument.Controls.Add(_histogramREF);
                // Reference graphs use the same x origin as the reference table,
                // (_column_REF_Length + 10) characters scaled to pixels, so both stay in one
                // column.
                _histogramREF.SetBounds((int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor), nextPosY, _lineSize, (int)(_lineSize * 0.4));
                _histogramREF.Visible = true;

            }
            catch (Exception) { }

            // goto next line
            nextPosY = nextPosY + (int)(_lineSize * 0.4) + 4 * _rowSize;
            // Converts the histogram height to rows, e.g. 413 × 0.4 / 20 = 8 rows, plus the four
            // spacer rows.
            numTextLinesSplitted += (int)(_lineSize * 0.4 / _rowSize) + 4;

            // At the default size the profile row lies 165 + 80 = 245 px below the histogram row,
            // e.g. 1440 + 245 = 1685 px. Both profiles start there.
            try
            {
                // Built only when no graph exists yet and the result carries reflection data.
                // Otherwise only the add-and-place steps further down run on the existing field.
                if (_reflectanceGraph == null && _scanresult.ReflectionsDataArray != null)
                {
                    _reflectanceGraph = new ReflectanceGraphics();
                    // Edge markers are passed only when edge indexes exist and the status is not
                    // Fail. Otherwise the graph gets no EdgePoints from here.
                    if (_scanresult.EdgesIndexArray != null && _scanresult.StatusLight != ResultLights.Fail) //EdgePoints
                        _reflectanceGraph.EdgePoints = _scanresult.EdgesIndexArray;
                    // reflectionsDataArray is defined in ResultNode
                    _reflectanceGraph.ScanPoints = _scanresult.ReflectionsDataArray;
                    // Slot layout read by ReflectanceGraphics: 0..4 contrast points and values,
                    // 5/7 left quiet zone min and error flag, 6 edge contrast min, 8/10 defect
                    // points, 9/11 right quiet zone, 12/13 EDGE LEFT/RIGHT from the XML result, 14
                    // negative-symbol flag. Slots 15..23 stay zero.
                    float[] specialPoints = new float[24];
                    // Special points are filled only when the result carries a symbol contrast
                    // index; otherwise all slots stay zero.
                    if (_scanresult.SymbolContrastMaxPointIndex != null)
                    {
                        // Each value is parsed on its own so that one missing or malformed field
                        // leaves only that slot at zero instead of dropping the whole graph.
                        try
                        {
                            // float.Parse reads with the current culture. Null or unparsable text
                            // throws and is caught, leaving slot 0 at zero.
                            specialPoints[0] = float.Parse(_scanresult.SymbolContrastMaxPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[1] = float.Parse(_scanresult.SymbolContrastMaxValue);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[2] = float.Parse(_scanresult.SymbolContrastMinPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[3] = float.Parse(_scanresult.SymbolContrastMinValue);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[4] = float.Parse(_scanresult.EdgeContrastMaxPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            // QZLeft is dereferenced directly. If the access throws, slot 5 keeps
                            // its zero.
                            specialPoints[5] = _scanresult.QZLeft.Min;
                        }
                        catch { }
                        try
                        {
                            specialPoints[6] = float.Parse(_scanresult.EdgeContrastMinPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            // Flags are stored as 1 or 0 because every slot shares one float
                            // array.
                            specialPoints[7] = _scanresult.QZLeft.IsError ? 1 : 0;
                        }
                        catch { }
                        try
                        {
                            specialPoints[8] = float.Parse(_scanresult.DefectMaxPointIndex);
                        }
                        catch { }
                        try
                        {
                            specialPoints[9] = _scanresult.QZRight.Min;
                        }
                        catch { }
                        try
                        {
                            specialPoints[10] = float.Parse(_scanresult.DefectMinPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[11] = _scanresult.QZRight.IsError ? 1 : 0;
                        }
                        catch { }
                        try
                        {
                            // Parses the LEFT attribute of the EDGE node as an integer. A missing
                            // node or attribute, or non-numeric text, throws and leaves slot 12 at
                            // zero.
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
                            // Reduced to a flag: any positive IsNegativeSymbol gives 1, zero or
                            // less gives 0.
                            specialPoints[14] = _scanresult.IsNegativeSymbol > 0 ? 1 : 0;
                        }
                        catch { }
                    }
                    // Assigned even when no contrast index exists, so the graph always receives
                    // all 24 slots.
                    _reflectanceGraph.SpecialPoints = specialPoints;
                    _reflectanceGraph.Symbology = _scanresult.Symbology;
                    // The dimension of _reflectanceGraph.XFactor: The value _reflectanceGraph.XFactor represent nm/pixel
                    _reflectanceGraph.XFactor = float.Parse(_scanresult.CalibFactor) / 1000000f;// might be an error zero operand
                    // Two data series are initialised and both indexes 0 and 1 are added; the
                    // count passed here must match the number of Add calls.
                    _reflectanceGraph.Pro_Essential_init(2, panelDocument.BackColor, panelDocument.ForeColor);
                    _reflectanceGraph.Pro_Essential_Add_All_Data(0);

                    _reflectanceGraph.Pro_Essential_Add_All_Data(1);
                    // Sized to 413 × 330 px before rendering, so the offscreen image matches the
                    // requested size (413 × 0.8 = 330.4, truncated).
                    _reflectanceGraph.SetBounds(0, 0, _lineSize, (int)(_lineSize * 0.8));
                    _partialScanImage = (Image)_reflectanceGraph.getFullImage(_lineSize, (int)(_lineSize * 0.8), panelDocument.BackColor, panelDocument.ForeColor).Clone();
                }
                // Added to the scrolling panel, so it moves with the painted text when the user
                // scrolls.
                panelDocument.Controls.Add(_reflectanceGraph);
                // set background color to white for original size of _lineSize * 0.8
                _reflectanceGraph.SetGraphicBackColor(Color.White, Color.Black);
                // The visible control is given a square of _lineSize, taller than the 0.8 ×
                // _lineSize image it was rendered with.
                _reflectanceGraph.SetBounds(_nMarginX, nextPosY, _lineSize, _lineSize);
                _reflectanceGraph.Visible = true;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
            }
            // Same construction for the reference result on the right. Every slot and factor below
            // is read from _referenceResult.
            try
            {
                if (_reflectanceGraphREF == null && _referenceResult.ReflectionsDataArray != null)
                {
                    _reflectanceGraphREF = new ReflectanceGraphics();
                    if (_referenceResult.EdgesIndexArray != null && _referenceResult.StatusLight != ResultLights.Fail) //EdgePoints
                        _reflectanceGraphREF.EdgePoints = _referenceResult.EdgesIndexArray;
                    // reflectionsDataArray is defined in ResultNode
                    _reflectanceGraphREF.ScanPoints = _referenceResult.ReflectionsDataArray;
                    float[] specialPoints = new float[24];
                    if (_referenceResult.SymbolContrastMaxPointIndex != null)
                    {
                        try
                        {
                            specialPoints[0] = float.Parse(_referenceResult.SymbolContrastMaxPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[1] = float.Parse(_referenceResult.SymbolContrastMaxValue);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[2] = float.Parse(_referenceResult.SymbolContrastMinPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[3] = float.Parse(_referenceResult.SymbolContrastMinValue);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[4] = float.Parse(_referenceResult.EdgeContrastMaxPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[5] = _referenceResult.QZLeft.Min;
                        }
                        catch { }
                        try
                        {
                            specialPoints[6] = float.Parse(_referenceResult.EdgeContrastMinPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[7] = _referenceResult.QZLeft.IsError ? 1 : 0;
                        }
                        catch { }
                        try
                        {
                            specialPoints[8] = float.Parse(_referenceResult.DefectMaxPointIndex);
                        }
                        catch { }
                        try
                        {
                            specialPoints[9] = _referenceResult.QZRight.Min;
                        }
                        catch { }
                        try
                        {
                            specialPoints[10] = float.Parse(_referenceResult.DefectMinPointIndex);
                        }
                        catch (System.Exception) { }
                        try
                        {
                            specialPoints[11] = _referenceResult.QZRight.IsError ? 1 : 0;
                        }
                        catch { }
                        try
                        {
                            specialPoints[12] = int.Parse(_referenceResult.XmlResult["EDGE"].Attributes["LEFT"].Value);
                        }
                        catch { }
                        try
                        {
                            specialPoints[13] = int.Parse(_referenceResult.XmlResult["EDGE"].Attributes["RIGHT"].Value);
                        }
                        catch { }
                        try
                        {
                            specialPoints[14] = _referenceResult.IsNegativeSymbol > 0 ? 1 : 0;
                        }
                        catch { }
                    }
                    _reflectanceGraphREF.SpecialPoints = specialPoints;
                    _reflectanceGraphREF.Symbology = _referenceResult.Symbology;
                    // The dimension of _reflectanceGraph.XFactor: The value _reflectanceGraph.XFactor represent nm/pixel
                    _reflectanceGraphREF.XFactor = float.Parse(_referenceResult.CalibFactor) / 1000000f;// might be an error zero operand
                    _reflectanceGraphREF.Pro_Essential_init(2, panelDocument.BackColor, panelDocument.ForeColor);
                    _reflectanceGraphREF.Pro_Essential_Add_All_Data(0);
                    _reflectanceGraphREF.Pro_Essential_Add_All_Data(1);
                    _reflectanceGraphREF.SetBounds(0, 0, _lineSize, (int)(_lineSize * 0.8));
                    _partialScanImageREF = (Image)_reflectanceGraphREF.getFullImage(_lineSize, (int)(_lineSize * 0.8), panelDocument.BackColor, panelDocument.ForeColor).Clone();
                }
                panelDocument.Controls.Add(_reflectanceGraphREF);
                // set background color to white for original size of _lineSize * 0.8
                _reflectanceGraphREF.SetGraphicBackColor(Color.White, Color.Black);
                // Reference profile at x = (66 + 10) × 6.47 ≈ 491 px, on the same row as the scan
                // profile, with the same square size.
                _reflectanceGraphREF.SetBounds((int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor), nextPosY, _lineSize, _lineSize);
                _reflectanceGraphREF.Visible = true;
            }
            catch (Exception) { }

            // Profile height in rows, e.g. 413 × 0.8 / 20 = 16 rows, plus four spacer rows.
            numTextLinesSplitted += (int)(_lineSize * 0.8 / _rowSize) + 4;
            // Add 10 lines for area atd.?
            numTextLinesSplitted += 10;
            // Final height is the total row count times _rowSize, so every block added above must
            // also be counted in numTextLinesSplitted or the scroll area clips it.
            SetBounds(Location.X, Location.Y, _lineSize + 600 + 600, numTextLinesSplitted * _rowSize);
            // Both the view and the document panel get the full height, e.g. 100 rows give 2000
            // px, so the scroll area ends after the profiles and the ten extra rows.
            panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width, numTextLinesSplitted * _rowSize);
            // Gives the document panel focus once loading is done. VisibleChanged does the same
            // each time the view becomes visible.
            panelDocument.Select();
            // Matches the Hide() before loading; the early returns after Hide() leave the view
            // hidden.
            Show();

        }

        /// <summary>
        /// Each time the view becomes visible the document panel is selected again, as at the end
        /// of Load.
        /// </summary>
        private void DifferenceTextView_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                panelDocument.Select();
            }
        }

        /// <summary>
        /// comment was modified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            string action = e.ActionString;
            // Only comment actions are handled; other actions raised through this event are
            // ignored.
            if (!action.StartsWith("Comment"))
                return;
            // Kept so its line count can be compared with the rebuilt comment.
            string oldComment = _commentString;
            int oldLines = 0;
            string line = string.Empty;
            StringReader sr = null;

            // Only changes to this view's own document are applied. Comment events from other
            // documents on the same handler are ignored.
            if (e.Document == OwnerDocument)
            {
                ReloadTitel();
                // The line count of the old comment is taken before ReloadComment replaces
                // _commentString, so the delta between old and new can be computed.
                sr = new System.IO.StringReader(oldComment);
                do
                {
                    line = sr.ReadLine();
                    if (line != null)
                        oldLines++;
                } while (line != null);

                // Rebuilds only _commentString. Header, ISO and traditional blocks keep their
                // current text.
                ReloadComment();
                // Line count of the rebuilt comment. Going from 2 to 5 lines gives a delta of 3
                // rows, 60 px at 20 px per row. A shorter comment gives a negative delta, which
                // moves everything up.
                int newLines = 0;
                sr = new StringReader(_commentString);
                do
                {
                    line = sr.ReadLine();
                    if (line != null)
                        newLines++;
                } while (line != null);

                // The comment sits above every graph, so the panel and all four graph controls
                // shift by (newLines - oldLines) rows; two extra lines move everything down 40 px
                // at the default 20 px row.
                panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width, panelDocument.Height + (newLines - oldLines) * _rowSize);
                // Only graph controls that were created are shifted.
                if (_histogram != null)
                    _histogram.SetBounds(_histogram.Location.X, _histogram.Location.Y + (newLines - oldLines) * _rowSize, _histogram.Width, _histogram.Height);
                if (_histogramREF != null)
                    _histogramREF.SetBounds(_histogramREF.Location.X, _histogramREF.Location.Y + (newLines - oldLines) * _rowSize, _histogramREF.Width, _histogramREF.Height);
                if (_reflectanceGraph != null)
                    _reflectanceGraph.SetBounds(_reflectanceGraph.Location.X, _reflectanceGraph.Location.Y + (newLines - oldLines) * _rowSize, _reflectanceGraph.Width, _reflectanceGraph.Height);
                if (_reflectanceGraphREF != null)
                    _reflectanceGraphREF.SetBounds(_reflectanceGraphREF.Location.X, _reflectanceGraphREF.Location.Y + (newLines - oldLines) * _rowSize, _reflectanceGraphREF.Width, _reflectanceGraphREF.Height);
                
                // Width here is _lineSize + 600, narrower than the _lineSize + 1200 set on load.
                SetBounds(Location.X, Location.Y, _lineSize + 600, Height + (newLines - oldLines) * _rowSize);
                // Repaints so the shifted comment text lines up again with the shifted graphs.
                panelDocument.Refresh();
            }
        }

        /// <summary>
        /// title was modified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // Only title changes of this view's own document are applied.
            if (e.Document == OwnerDocument)
            {
                ReloadTitel();
                try
                {
                    // The contact block is rebuilt explicitly before Reload, which rebuilds it
                    // again through ReloadAdministrativeData.
                    _contactString = CreateContact(OwnerDocument.Administrative, true, true);
                }
                catch { }
                // Reload rebuilds every text block and reloads graphs and tables. The refresh then
                // repaints with the new contact text.
                Reload();
                panelDocument.Refresh();
            }
        }

        /// <summary>
        /// Culture was modified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                // A configuration change is handled as a full reload, which rebuilds every
                // translated label.
                ReloadLanguage();
            }
        }

        /// <summary>
        /// Paints the text in the same order it was concatenated on load: contact, header, comment,
        /// ISO evaluation, traditional block, then both detail tables side by side and the graph
        /// captions.
        /// </summary>
        private void panelDocument_Paint(object sender, PaintEventArgs e)
        {
            // All positions are recomputed on every paint from the stored strings and fields, so
            // painting does not depend on an earlier paint.
            int numTextLinesSplitted = 0;
            string line = "";
            int numtableLines = 0;
            int yMax = 0; // the next position can be changed in table line and in table
            int i;
            string textAdmin = _contactString + _headerString;
            textAdmin += _commentString;
            textAdmin += _isoString + _traditionalShort;
            System.IO.StringReader sr = new System.IO.StringReader(textAdmin);
            // Text starts at the top margin, 40 px by default, and moves down one _rowSize per
            // line.
            int nextPosY = _nMarginY;
            // A full-width rectangle for untabbed lines, 1800 px scaled by the horizontal DPI
            // factor.
            int actualLineSize = (int)(1800 * _dpiFactorX);
            int nextPosX = _nMarginX;
            string[] tabParts;
            string tmpLine;
            System.Drawing.Rectangle rLine;
            // The translated word used to recognise the symbol status row, which is drawn in the
            // larger bold font.
            String textSymbol = "Symbol";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbol", ref textSymbol);
            System.Drawing.Font titleFont = new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold);
            try
            {
                // draw watermark if the dongle is a demo dongle
                     if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
                {
                    // With the default 413 px width, the watermark is drawn at x = 103, once 50 px
                    // from the top and once 50 px above the panel bottom.
                    System.Drawing.Font fontWatermark = new System.Drawing.Font("Arial", 40, System.Drawing.FontStyle.Italic);
                    System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                    e.Graphics.DrawString("D E M O", fontWatermark, Brushes.Yellow, (int)(0.25 * _lineSize), 50, format);
                    e.Graphics.DrawString("D E M O", fontWatermark, Brushes.Yellow, (int)(0.25 * _lineSize), panelDocument.Height - 50, format);
                }
                do
                {
                    line = sr.ReadLine();
                    if (line != null)
                    {
                        nextPosX = _nMarginX;
                        tabParts = line.Split('\t');
                        // Tab-separated lines are laid out in columns; the number of parts chooses
                        // the layout: 2 is label and value, 4 is label, value, [REF] tag and
                        // reference value, any other count uses the _columnLength grid.
                        if (tabParts.Length > 1)
                        {
                            // For every tabbed line the label in part 0 goes into a 161 px box at
                            // the margin.
                            rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(_column_1_Length * _printFont.Size / _displayFactor), _rowSize);
                            e.Graphics.DrawString(tabParts[0], _printFont, Brushes.Black, rLine);
                            if (tabParts.Length == 2)
                            {
                                // A leading RedSymbol marks an error value; it is stripped and the
                                // text drawn red, otherwise blue.
                                if (tabParts[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    tmpLine = tabParts[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    tmpLine = tmpLine.Trim();
                                    // The value column starts right after the label column, at 40
                                    // + 161 = 201 px by default.
                                    nextPosX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    // The box is 20 % wider than the TextRenderer measure, which
                                    // leaves slack for DrawString.
                                    rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                    e.Graphics.DrawString(tmpLine, _printFont, Brushes.Red, rLine);
                                }
                                else
                                {
                                    tmpLine = tabParts[1];
                                    tmpLine = tmpLine.Trim();
                                    nextPosX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                    e.Graphics.DrawString(tmpLine, _printFont, Brushes.Blue, rLine);
                                }
                            } // if (tabParts.Length==2)
                            else if (tabParts.Length == 4)
                            {
                                if (tabParts[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    tmpLine = tabParts[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    tmpLine = tmpLine.Trim();
                                    nextPosX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    // The status row whose label equals the translated "Symbol:"
                                    // is drawn in the bold 14 pt title font.
                                    if(tabParts[0].Trim().CompareTo(textSymbol + ":") == 0)
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, titleFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, titleFont, Brushes.Red, rLine);
                                    }
                                    else
                                    {
                                        // Width is measured with titleFont but text drawn with
                                        // _printFont, giving a wider box than the text needs.
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, titleFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Red, rLine);
                                    }
                                }
                                else
                                {
                                    tmpLine = tabParts[1];
                                    tmpLine = tmpLine.Trim();
                                    nextPosX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    if (tabParts[0].Trim().CompareTo(textSymbol + ":") == 0)
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, titleFont, Brushes.Blue, rLine);
                                    }
                                    else
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Blue, rLine);
                                    }
                                }
                                tmpLine = tabParts[2];
                                tmpLine = tmpLine.Trim();
                                // The [REF] tag is right-aligned so that it ends at the reference
                                // column start.
                                nextPosX = _nMarginX + (int)(_column_REF_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                e.Graphics.DrawString(tmpLine, _printFont, Brushes.Black, rLine);
                                if (tabParts[3].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    tmpLine = tabParts[3].Substring(SpecialSymbols.RedSymbol.Length);
                                    tmpLine = tmpLine.Trim();
                                    // The reference value starts one column-3 width past the
                                    // reference start, e.g. (66 + 10) × 6.47 ≈ 491 px from the
                                    // margin.
                                    nextPosX = _nMarginX + (int)((_column_REF_Length + _column_3_Length) * _printFont.Size / _displayFactor);
                                    if (tabParts[0].Trim().CompareTo(textSymbol + ":") == 0)
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, titleFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, titleFont, Brushes.Red, rLine);
                                    }
                                    else
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, titleFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Red, rLine);
                                    }
                                }
                                else
                                {
                                    tmpLine = tabParts[3];
                                    tmpLine = tmpLine.Trim();
                                    nextPosX = _nMarginX + (int)((_column_REF_Length + _column_3_Length) * _printFont.Size / _displayFactor);
                                    if (tabParts[0].Trim().CompareTo(textSymbol + ":") == 0)
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, titleFont, Brushes.Blue, rLine);
                                    }
                                    else
                                    {
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, (int)(TextRenderer.MeasureText(tmpLine, _printFont).Width * 1.2), _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Blue, rLine);
                                    }
                                }
                            }
                            else
                            {
                                // Parts are taken from index 1, because part 0 was already drawn
                                // as the label.
                                for (i = 1; i < tabParts.Length; i++)
                                {
                                    nextPosX = 0;
                                    // Right edge of column i is the sum of widths 0..i; the text
                                    // is then pulled left by its measured width to right-align it.
                                    for (int j = 0; j <= i; j++)
                                    {
                                        // Part 5 ([REF]) ends at 161+32+64+97+19+51 = 424 px, so
                                        // its text ends at 40 + 424 = 464 px. Part 1 ends at 40 +
                                        // 193 = 233 px, and part 10 ([DIFF]) at 40 + 700 = 740 px.
                                        nextPosX += (int)(_columnLength[j] * _printFont.Size / _displayFactor); // now proportional font not supported
                                    }
                                    // Parts ending in a space are padding columns from
                                    // FormatString and are skipped.
                                    if (!tabParts[i].EndsWith(" "))
                                    {
                                        // Red and blue markers come from FormatErrorValue and only
                                        // pick the colour. The marker is stripped before
                                        // measuring, so right alignment uses the visible text.
                                        if (tabParts[i].StartsWith(SpecialSymbols.RedSymbol))
                                        {
                                            tmpLine = tabParts[i].Substring(SpecialSymbols.RedSymbol.Length);
                                            tmpLine = tmpLine.Trim();
                                            nextPosX = _nMarginX + nextPosX - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                            // The box is 10 px wider than the text, so it reaches
                                            // just past the column edge.
                                            rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width + 10, _rowSize);
                                            e.Graphics.DrawString(tmpLine, _printFont, Brushes.Red, rLine);
                                        }
                                        else if (tabParts[i].StartsWith(SpecialSymbols.BlueSymbol))
                                        {
                                            tmpLine = tabParts[i].Substring(SpecialSymbols.BlueSymbol.Length);
                                            tmpLine = tmpLine.Trim();
                                            nextPosX = _nMarginX + nextPosX - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                            rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width + 10, _rowSize);
                                            e.Graphics.DrawString(tmpLine, _printFont, Brushes.Blue, rLine);
                                        }
                                        else
                                        {
                                            tmpLine = tabParts[i];
                                            tmpLine = tmpLine.Trim();
                                            nextPosX = _nMarginX + nextPosX - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                            rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width + 10, _rowSize);
                                            e.Graphics.DrawString(tmpLine, _printFont, Brushes.Black, rLine);
                                        }
                                    }
                                }
                            }//for
                        } // if (tabParts.Length > 1)
                        else
                        {
                            // Untabbed lines span the full line width; the leading special symbol
                            // only picks the colour and is not drawn.
                            System.Drawing.Rectangle r = new System.Drawing.Rectangle(nextPosX, nextPosY, actualLineSize, _rowSize);
                            // Brown is checked only on untabbed lines. In the grid branch only red
                            // and blue are recognised.
                            if (line.StartsWith(SpecialSymbols.RedSymbol))
                            {
                                e.Graphics.DrawString(line.Substring(SpecialSymbols.RedSymbol.Length), _printFont, Brushes.Red, r);
                            }
                            else if (line.StartsWith(SpecialSymbols.BlueSymbol))
                            {
                                e.Graphics.DrawString(line.Substring(SpecialSymbols.BlueSymbol.Length), _printFont, Brushes.Blue, r);
                            }
                            else if (line.StartsWith(SpecialSymbols.BrownSymbol))
                            {
                                e.Graphics.DrawString(line.Substring(SpecialSymbols.BrownSymbol.Length), _printFont, Brushes.Brown, r);
                            }
                            else
                            {
                                e.Graphics.DrawString(line, _printFont, Brushes.Black, r);
                            }
                        }
                        // Every line, including the one-space spacer lines, advances one row. This
                        // keeps the count consistent with the line count taken in Load.
                        numTextLinesSplitted++;
                        nextPosY = nextPosY + _rowSize;
                    }
                } while (line != null);

                // Draw table
                if (_traditionalDetail != null && _traditionalDetail.TableString != "")
                {
                    // Remembers where the tables begin so the reference table can start on the
                    // same row and the captions can be placed below the longer table.
                    yMax = nextPosY; // the next position can be changed in table line and in table

                    // yMax was set just above to the first table row. Both tables start there.
                    sr = new System.IO.StringReader(_traditionalDetail.TableString);
                    // Table columns are 40 px at 96 dpi, narrowed to 35 px once there are eight or
                    // more columns.
                    int columnWidth = (int)(40 * _dpiFactorX);
                    // _dpiFactorX comes from the base view. At a factor of 1.25 the widths become
                    // 50 px and (int)43.75 = 43 px.
                    if (_traditionalDetail.Columns >= 8)
                        columnWidth = (int)(35 * _dpiFactorX);
                    // The separator is 1.5 × column width × column count wide, e.g. 40 × 6 × 1.5 =
                    // 360 px.
                    string tableLine = CreateSeparatorLine((int)(columnWidth * _traditionalDetail.Columns * 1.5), _printFont);
                    numtableLines = 0;

                    // some parameters foe table
                    bool afterHeader = false;
                    // Write every table line
                    do
                    {
                        line = sr.ReadLine();
                        if (line != null)
                        {
                            // Lines before the first "___" separator are header rows, drawn black;
                            // data rows after it are blue unless marked red.
                            if (!afterHeader && line.StartsWith("___"))
                                afterHeader = true;

                            tabParts = line.Split('\t');
                            if (tabParts.Length > 1)
                            {
                                // The row label gets two column widths, 80 px at 96 dpi, starting
                                // at the margin.
                                rLine = new System.Drawing.Rectangle(_nMarginX, nextPosY, 2 * columnWidth, _rowSize);
                                e.Graphics.DrawString(tabParts[0], _printFont, Brushes.Black, rLine);
                                for (i = 1; i < tabParts.Length; i++)
                                {
                                    // A red marker wins over the header/data rule, so a marked
                                    // cell is red even in a header row.
                                    if (tabParts[i].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        tmpLine = tabParts[i].Substring(SpecialSymbols.RedSymbol.Length);
                                        tmpLine = tmpLine.Trim();
                                        // Cell i is right-aligned at the end of column i + 1,
                                        // leaving columns 0 and 1 to the row label.
                                        nextPosX = _nMarginX + (i + 1) * columnWidth - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width, _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Red, rLine);
                                    }
                                    else if (!afterHeader)
                                    {
                                        tmpLine = tabParts[i];
                                        tmpLine = tmpLine.Trim();
                                        // For example, cell 3 ends at 40 + 4 × 40 = 200 px at 96
                                        // dpi.
                                        nextPosX = _nMarginX + (i + 1) * columnWidth - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width, _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Black, rLine);
                                    }
                                    else
                                    {
                                        tmpLine = tabParts[i];
                                        tmpLine = tmpLine.Trim();
                                        nextPosX = _nMarginX + (i + 1) * columnWidth - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width, _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Blue, rLine);
                                    }
                                }
                            } // if (tabParts.Length > 1)
                            else
                            {
                                // A "___" line is replaced by an underscore run sized to the table
                                // width.
                                if (line.StartsWith("___"))
                                    line = tableLine;
                                // Untabbed table lines, including the resized separator, are drawn
                                // left-aligned in a box 5 px wider than the text.
                                rLine = new System.Drawing.Rectangle(_nMarginX, nextPosY, TextRenderer.MeasureText(line, _printFont).Width + 5, _rowSize);
                                e.Graphics.DrawString(line, _printFont, Brushes.Black, rLine);
                            }
                            numTextLinesSplitted++;
                            numtableLines++;
                            nextPosY = nextPosY + _rowSize;
                        } // end if(line != null)
                    } while (line != null);

                }// end if (_scanresult.TraditionalDetail != null)

                // Draw table REF
                if (_traditionalDetailREF != null && _traditionalDetailREF.TableString != "")
                {
                    // The reference table is drawn starting on the same row as the scan table.
                    nextPosY = yMax;

                    // Same reader and column width rule as the scan table, but the width follows
                    // the reference table's own column count, so the two sides can differ.
                    sr = new System.IO.StringReader(_traditionalDetailREF.TableString);
                    int columnWidth = (int)(40 * _dpiFactorX);
                    if (_traditionalDetailREF.Columns >= 8)
                        columnWidth = (int)(35 * _dpiFactorX);
                    string tableLine = CreateSeparatorLine((int)(columnWidth * _traditionalDetailREF.Columns * 1.5), _printFont);
                    numtableLines = 0;

                    // some parameters foe table
                    bool afterHeader = false;
                    // Write every table line
                    do
                    {
                        line = sr.ReadLine();
                        if (line != null)
                        {
                            if (!afterHeader && line.StartsWith("___"))
                                afterHeader = true;

                            tabParts = line.Split('\t');
                            if (tabParts.Length > 1)
                            {
                                // Reference labels start at (66 + 10) × 6.47 ≈ 491 px with no
                                // margin added, the same x as the reference graphs.
                                rLine = new System.Drawing.Rectangle((int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor), nextPosY, 2 * columnWidth, _rowSize);
                                e.Graphics.DrawString(tabParts[0], _printFont, Brushes.Black, rLine);
                                for (i = 1; i < tabParts.Length; i++)
                                {
                                    if (tabParts[i].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        tmpLine = tabParts[i].Substring(SpecialSymbols.RedSymbol.Length);
                                        tmpLine = tmpLine.Trim();
                                        // For example, cell 1 ends at 491 + 2 × 40 = 571 px at 96
                                        // dpi.
                                        nextPosX = (int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor) + (i + 1) * columnWidth - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width, _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Red, rLine);
                                    }
                                    else if (!afterHeader)
                                    {
                                        tmpLine = tabParts[i];
                                        tmpLine = tmpLine.Trim();
                                        nextPosX = (int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor) + (i + 1) * columnWidth - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width, _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Black, rLine);
                                    }
                                    else
                                    {
                                        tmpLine = tabParts[i];
                                        tmpLine = tmpLine.Trim();
                                        nextPosX = (int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor) + (i + 1) * columnWidth - TextRenderer.MeasureText(tmpLine, _printFont).Width;
                                        rLine = new System.Drawing.Rectangle(nextPosX, nextPosY, TextRenderer.MeasureText(tmpLine, _printFont).Width, _rowSize);
                                        e.Graphics.DrawString(tmpLine, _printFont, Brushes.Blue, rLine);
                                    }
                                }
                            } // if (tabParts.Length > 1)
                            else
                            {
                                if (line.StartsWith("___"))
                                    line = tableLine;
                                rLine = new System.Drawing.Rectangle((int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor), nextPosY, TextRenderer.MeasureText(line, _printFont).Width + 5, _rowSize);
                                e.Graphics.DrawString(line, _printFont, Brushes.Black, rLine);
                            }
                            numTextLinesSplitted++;
                            numtableLines++;
                            nextPosY = nextPosY + _rowSize;
                        } // end if(line != null)
                    } while (line != null);

                }// end if (_scanresult.TraditionalDetail != null)



                // Draw Histogram
                if (_histogram != null)
                {
                    // The captions are placed after the longer of the two tables plus one row,
                    // using the count taken on load.
                    nextPosY = yMax + (_maxTableLines+1) * _rowSize;
                    // Load placed the histograms at 40 + (text + table + 3) × 20. This caption
                    // lands at 40 + (text + table + 1) × 20, two rows above the graph.
                    rLine = new System.Drawing.Rectangle(_nMarginX, nextPosY, _lineSize, _rowSize);
                    string textHistogram = "Histogram:";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Histogram", ref textHistogram);
                    e.Graphics.DrawString(textHistogram + ":", _printFont, Brushes.Black, rLine);
                }

                // The REF caption uses the same row as the histogram caption, at the reference x.
                if (_histogramREF != null)
                {
                    rLine = new System.Drawing.Rectangle((int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor), nextPosY, _lineSize, _rowSize);
                    string textRef = "REF";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.REF", ref textRef);
                    e.Graphics.DrawString(textRef + ":", _printFont, Brushes.Black, rLine);
                }
                // Draw Reflectance Graph
                if (_reflectanceGraph != null)
                {
                    // Same offset as the load code: histogram height plus four rows down to the
                    // profile caption.
                    nextPosY = nextPosY + (int)(_lineSize * 0.4) + 4 * _rowSize;
                    // Like the histogram caption, this one ends up two rows above its graph,
                    // because Load used the same offset.
                    rLine = new System.Drawing.Rectangle(_nMarginX, nextPosY, _lineSize, _rowSize);
                    string textReflectanceProfile = "Bar code reflectance profile";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", ref textReflectanceProfile);
                    e.Graphics.DrawString(textReflectanceProfile + ":", _printFont, Brushes.Black, rLine);
                }
                if (_reflectanceGraphREF != null)
                {
                    rLine = new System.Drawing.Rectangle((int)((_column_REF_Length + 10) * _printFont.Size / _displayFactor), nextPosY, _lineSize, _rowSize);
                    string textRef = "REF";
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.REF", ref textRef);
                    e.Graphics.DrawString(textRef + ":", _printFont, Brushes.Black, rLine);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends this paint pass silently. Whatever was drawn before it stays
                // on screen.
                ex.ToString();
            }
        }


        /// <summary>
        /// create contact for administrative data
        /// </summary>
        protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted)
        {
            // With every field filled the block reads: version, blank line, contact, "department,
            // company", "street, city country", note, blank line, then the responsible, role and
            // order-number rows and a closing blank line.
            System.Text.StringBuilder contactString = new System.Text.StringBuilder();
            // programm and company
            bool valueAdded = false;
            // versionPrinted and companyPrinted switch whole blocks on or off. Every call in this
            // view passes true for both.
            if (versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
            {
                // The version is followed by a blank line.
                contactString.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
            }

            if (companyPrinted)
            {
                // Each field is skipped when null or empty. valueAdded records whether the company
                // block wrote anything.
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Contact);
                    valueAdded = true;
                }
                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    // Department, street and city end with a separator instead of a newline so
                    // they join the following field on one line.
                    contactString.AppendFormat("{0}, ", adminData.Department);
                    valueAdded = true;
                }
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Company);
                    valueAdded = true;
                }
                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    contactString.AppendFormat("{0}, ", adminData.Street);
                    valueAdded = true;
                }
                if (adminData.City != null && adminData.City != string.Empty)
                {
                    contactString.AppendFormat("{0} ", adminData.City);
                    valueAdded = true;
                }
                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Country);
                    valueAdded = true;
                }
                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    contactString.AppendFormat("{0}\n", adminData.Note);
                    valueAdded = true;
                }

                // A blank line closes the company block only if something was written.
                if (valueAdded)
                    contactString.Append("\n");

            }
            // responsible
            valueAdded = false;
            // Responsible and order number are compared only against the empty string; a null
            // value passes and is appended.
            if (adminData.Responsible != string.Empty)
            {
                // The label is translated, given a colon and formatted to the column 1 width. The
                // value follows after a tab, so the row paints as a 2-part label/value line.
                string text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
                string val = adminData.Responsible;
                // With an alias, the value reads "alias(name)".
                if (adminData.UserAlias.Length > 0)
                {
                    val = adminData.UserAlias + "(" + val + ")";
                }
                contactString.AppendFormat("{0}\t{1}\n", SymbolResult.Functions.FormatString(text, _column_1_Length, -1), val);
                
                // The role row appears only when GetUserRole(0) returns non-empty text. It uses
                // the same 2-part format.
                if (adminData.GetUserRole(0).Length > 0)
                {
                    text = Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
                    contactString.AppendFormat("{0}\t{1}\n", SymbolResult.Functions.FormatString(text, _column_1_Length, -1), adminData.GetUserRole(0));
                }

                valueAdded = true;
            }
            // Ordernumber
            if (adminData.Ordernumber != string.Empty)
            {
                // The second column of the order number starts after columns 2 to 5: (5+10+15+3) ×
                // 11 / 1.7 ≈ 213 px.
                int posX = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                contactString.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
                    adminData.Ordernumber, "", "", _column_1_Length, posX, _printFont, false));
                valueAdded = true;
            }
            // The trailing blank line appears only after a responsible or order-number row.
            if (valueAdded)
                contactString.Append("\n");

            return contactString.ToString();
        }

        /// <summary>
        /// Builds the header rows as "label\tscan value\t [REF] \treference value", which paint as
        /// 4-part rows. Returns empty when either result is missing.
        /// </summary>
        private string CreateHeader()
        {
            string headerString = string.Empty;
            if (_scanresult != null && _referenceResult != null)
            {
                // Aperture
                string text = "Aperture";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Aperture", ref text);
                text += ":";
                text = SymbolResult.Functions.FormatString(text, _column_1_Length, -1);
                text += "\t";
                try
                {
                    int aperture = Int32.Parse(_scanresult.Aperture);
                    // Aperture is in mil; e.g. 6 mil gives 0.152 mm.
                    float millimiterSize = ((float)aperture) * 0.0254f; // 1 Mill(0.001 Inch) = 0.0254 mm
                    // Values below 10 drop the first character of the aperture string, so a
                    // two-character "06" is shown as "6"; a non-numeric aperture throws and shows
                    // "---".
                    if (aperture < 10)
                        text += _scanresult.Aperture.Substring(1) + " mil, " + millimiterSize.ToString("F3") + " mm";
                    else
                        text += _scanresult.Aperture + " mil, " + millimiterSize.ToString("F3") + " mm";
                }
                catch
                {
                    text += "---";
                }
                // " [REF] " with its spaces becomes the third tab part. Paint trims it and
                // right-aligns it so it ends at 40 + 427 = 467 px.
                text += "\t [REF] \t";
                try
                {
                    // The reference side repeats the conversion on its own, so one side can show
                    // "---" while the other shows a value, e.g. "10 mil, 0.254 mm".
                    int aperture = Int32.Parse(_referenceResult.Aperture);
                    float millimiterSize = ((float)aperture) * 0.0254f; // 1 Mill(0.001 Inch) = 0.0254 mm
                    if (aperture < 10)
                        text += _referenceResult.Aperture.Substring(1) + " mil, " + millimiterSize.ToString("F3") + " mm";
                    else
                        text += _referenceResult.Aperture + " mil, " + millimiterSize.ToString("F3") + " mm";

                }
                catch
                {
                    text += "---";
                }
                // Each header row ends with \n and so paints as one 4-part line.
                headerString += text + "\n";

                // Kind of Light
                string val = "Kind of Light";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                try
                {
                    // These device types build the light text from the light source and objective;
                    // others use KindofLight, and a null KindofLight leaves the cell empty.
                    if (_scanresult.DeviceType == DeviceTypes.DevMLV || _scanresult.DeviceType == DeviceTypes.DevMLVPlus || _scanresult.DeviceType == DeviceTypes.DevMLVCube || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus || _scanresult.DeviceType == DeviceTypes.DevCK2D || _scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
                    {
                        // The light source text is followed by the objective text in brackets. The
                        // status row below calls GetLightSourceString(false) instead.
                        val += _scanresult.GetLightSourceString(true);
                        val += " [" + _scanresult.ObjectiveText + "]";
                    }
                    else if (_scanresult.KindofLight != null)
                    {
                        val += _scanresult.KindofLight;
                    }

                }
                catch
                {
                    val += "---";
                }
                val += "\t [REF] \t";
                try
                {
                    if (_referenceResult.DeviceType == DeviceTypes.DevMLV || _referenceResult.DeviceType == DeviceTypes.DevMLVPlus || _referenceResult.DeviceType == DeviceTypes.DevMLVCube || _referenceResult.DeviceType == DeviceTypes.DevMLVCubePlus || _referenceResult.DeviceType == DeviceTypes.DevCK2D || _referenceResult.DeviceType == DeviceTypes.DevCK2DPlus)
                    {
                        val += _referenceResult.GetLightSourceString(true);
                        val += " [" + _referenceResult.ObjectiveText + "]";
                    }
                    else if (_referenceResult.KindofLight != null)
                    {
                        val += _referenceResult.KindofLight;
                    }
                }
                catch
                {
                    val += "---";
                }
                headerString += val + "\n";

                // Unit
                val = "Unit";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.LengthUnit", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                try
                {
                    // Inside try, so an exception from LengthUnit on one side writes "---" while
                    // the row is still produced.
                    val += _scanresult.LengthUnit;
                }
                catch
                {
                    val += "---";
                }
                val += "\t [REF] \t";
                try
                {
                    val += _referenceResult.LengthUnit;
                }
                catch
                {
                    val += "---";
                }
                headerString += val + "\n";
                // Date
                val = "Date";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MeasureDate", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                // Both dates go through DateTimeFormatHelper without a catch, unlike the rows
                // above.
                val += DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
                val += "\t [REF] \t";
                val += DateTimeFormatHelper.FormatDateAndTime(_referenceResult.MeasureDateTime);
                headerString += val + "\n";
                // Device
                val = "Device";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Device", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                // The device text is looked up from the serial number through DeviceType.Text, for
                // each side separately.
                val += Verifier.Device.DeviceType.Text(_scanresult.SerialNumber);
                val += "\t [REF] \t";
                val += Verifier.Device.DeviceType.Text(_referenceResult.SerialNumber);
                headerString += val + "\n";

                // Serial Number
                val = "Serial Number";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                try
                {
                    val += _scanresult.SerialNumberText;
                }
                catch (Exception)
                {
                    val += "---";
                }
                val += "\t [REF] \t";
                try
                {
                    val += _referenceResult.SerialNumberText;
                }
                catch (Exception)
                {
                    val += "---";
                }
                headerString += val + "\n";
                // Symbology
                val = "Symbology";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbology", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                // An undefined symbology shows "---"; otherwise the symbology name (or enum name)
                // is replaced by its translation when one exists.
                if (_scanresult.Symbology != Symbologies.None)
                {
                    // A non-empty SymbologyName is preferred; otherwise the enum name is used. The
                    // translation key is always built from the enum name.
                    string tmpSymb = string.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName;
                    Ixberel.IO.Localization.Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref tmpSymb);
                    val += tmpSymb;
                }
                else
                {
                    val += "---";
                }
                val += "\t [REF] \t";
                if (_referenceResult.Symbology != Symbologies.None)
                {
                    string tmpSymb = string.IsNullOrEmpty(_referenceResult.SymbologyName) ? _referenceResult.Symbology.ToString() : _referenceResult.SymbologyName;
                    Ixberel.IO.Localization.Localizator.Translate("Symbology.Text." + _referenceResult.Symbology.ToString(), ref tmpSymb);
                    val += tmpSymb;
                }
                else
                {
                    val += "---";
                }
                headerString += val + "\n";
                // Human Readable
                val = "Code Content (HR)";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.CodeContentHR", ref val);
                val += ":";
                val = SymbolResult.Functions.FormatString(val, _column_1_Length, -1);
                val += "\t";
                if (_scanresult.HumanRead != null)
                {
                    val += _scanresult.HumanRead;
                }
                else
                {
                    val += "---";
                }
                val += "\t [REF] \t";
                if (_referenceResult.HumanRead != null)
                {
                    val += _referenceResult.HumanRead;
                }
                else
                {
                    val += "---";
                }
                headerString += val + "\n";
                // A row holding one space ends the header, so a blank row separates it from the
                // comment.
                headerString += " \n";
            }
            return headerString;
        }

        /// <summary>
        /// Builds the ISO/CEN evaluation block: demo notice, evaluation norm, status line, errors,
        /// warnings and info for both results, grades and the parameter rows. Returns empty when
        /// either result is missing.
        /// </summary>
        private string CreateCenAnsiSingleEval()
        {
            if (_scanresult == null || _referenceResult == null)
                return string.Empty;

            string centestString = string.Empty;
            string text = "";

            // if the dongle is a demo dongle
            if (LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
            {
                // The demo notice depends only on the scan result's feature flags.
                text = "Demonstration unit, not for sale";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DemoUnit", ref text);
                centestString += text + "\n";
                text = "For internal evaluation purposes only";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref text);
                centestString += text + "\n";
                centestString += " \n";
            }
            
            centestString += " \n";
            // CenEstAnsiIso
            if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
            {
                // The norm line appears only when the scan result names a norm. The reference norm
                // follows on its own " [REF] " line only in that case and only when it is
                // non-null.
                text = "Evaluation";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Evaluation", ref text);
                centestString += text + ": ";
                centestString += _scanresult.Norm;
                if (_scanresult.Symbology == Symbologies.MeasurementProgram)
                {
                    text = "Measurement Program";
                    Ixberel.IO.Localization.Localizator.Translate("Symbology.Text.MeasurementProgram", ref text);
                    centestString += " " + text;
                }
                if (_referenceResult.Norm != null)
                {
                    centestString += " \n [REF] ";
                    centestString += _referenceResult.Norm + "\n";
                }


            }
            centestString += " \n";
            // Symbol quality
            text = "Symbol";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Symbol", ref text);
            text += ":";
            text = SymbolResult.Functions.FormatString(text, _column_1_Length, -1);
            text += "\t";
            // Any status other than Good is marked red.
            if (_scanresult.StatusLight != ResultLights.Good)
            {
                text += SpecialSymbols.RedSymbol;
            }
            // Only Fail, Good and Warning get their own translated
            // text; every other status uses the "Fail" translation. "NoDecode" is kept only if no
            // translation is found.
            string valStatus = ResultLights.NoDecode.ToString();
            if (_scanresult.StatusLight == ResultLights.Fail || _scanresult.StatusLight == ResultLights.Good || _scanresult.StatusLight == ResultLights.Warning)
            {
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref valStatus);
            }
            else
            {
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + "Fail", ref valStatus);
            }

            text += valStatus + " ";
            // The profile class number is shown only when a status exists; the reference side
            // below always appends it.
            if (_scanresult.StatusLight != ResultLights.Fail)
            {
                text += _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
            }

            // For example, a Good result with class 3.5 and aperture "06" reads "Good 3.5/06",
            // followed by "/" and the light text when one is available.
            if (_scanresult.Aperture != null)
            {
                text = text + "/" + _scanresult.Aperture;
            }
            if (_scanresult.DeviceType == DeviceTypes.DevMLV || _scanresult.DeviceType == DeviceTypes.DevMLVPlus || _scanresult.DeviceType == DeviceTypes.DevMLVCube || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus || _scanresult.DeviceType == DeviceTypes.DevCK2D || _scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
                text = text + "/" + _scanresult.GetLightSourceString(false);
            }
            else if (_scanresult.KindofLightNumber != null)
            {
                text = text + "/" + _scanresult.KindofLightNumber;
            }
            // The tab-separated " [REF] " makes the status line a 4-part row. Paint draws both
            // status texts from it and uses the title font when the label equals the translated
            // "Symbol:".
            text += "\t [REF] \t";
            if (_referenceResult.StatusLight != ResultLights.Good)
            {
                text += SpecialSymbols.RedSymbol;
            }
            valStatus = ResultLights.NoDecode.ToString();
            if (_referenceResult.StatusLight == ResultLights.Fail || _referenceResult.StatusLight == ResultLights.Good || _referenceResult.StatusLight == ResultLights.Warning)
            {
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + _referenceResult.StatusLight.ToString(), ref valStatus);
            }
            else
            {
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + "Fail", ref valStatus);
            }
            text = text + valStatus + " " + _referenceResult.ScanReflectanceProfileClassNumber.ToString("F1"); 
            if (_referenceResult.Aperture != null)
            {
                text = text + "/" + _referenceResult.Aperture;
            }
            if (_referenceResult.DeviceType == DeviceTypes.DevMLV || _referenceResult.DeviceType == DeviceTypes.DevMLVPlus || _referenceResult.DeviceType == DeviceTypes.DevMLVCube || _referenceResult.DeviceType == DeviceTypes.DevMLVCubePlus || _referenceResult.DeviceType == DeviceTypes.DevCK2D || _referenceResult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
                text = text + "/" + _referenceResult.GetLightSourceString(false);
            }
            else if (_referenceResult.KindofLightNumber != null)
            {
                text = text + "/" + _referenceResult.KindofLightNumber;
            }

            // Two line breaks: one ends the status line, the next ends a one-space spacer row.
            centestString += text + "\n \n";
            // Error list
            int countError = 0;
            int countWarning = 0;
            int countInfo = 0;
            string outList = "";



            // error list for result 1
            if (_scanresult.ErrorArray.Count > 0)
            {
                // ErrorArray takes precedence. ErrorV2Array is listed only when ErrorArray is
                // empty, so the two lists never mix.
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errorMessage = (ErrorMessage)_scanresult.ErrorArray[i];

                    if (errorMessage.IsWarning == false)
                    {
                        // The count of errors written so far is passed with each message.
                        text = ResultNode.CreateErrorMessage(errorMessage, countError, _scanresult);

                        // The red marker colours the text when painted. ToText strips it again.
                        text = SpecialSymbols.RedSymbol + text;
                        // The caption is written only before the first error, so no caption
                        // appears when there are none.
                        if (countError == 0)
                        {
                            outList = "List of Errors";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref outList);
                            centestString += outList + ":\n";
                        }
                        centestString += text;
                        countError++;
                    }
                }
                if (countError > 0)
                    centestString += " \n";

                // Warnings are collected in a second pass so all errors come first; each list
                // counts from zero.
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errorMessage = (ErrorMessage)_scanresult.ErrorArray[i];
                    if (errorMessage.IsWarning == true)
                    {
                        text = ResultNode.CreateErrorMessage(errorMessage, countWarning, _scanresult);
                        // Warnings carry the brown marker, which paint recognises on untabbed
                        // lines.
                        text = SpecialSymbols.BrownSymbol + text;
                        if (countWarning == 0)
                        {
                            outList = "List of warnings";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref outList);
                            centestString += outList + ":\n";
                        }
                        countWarning++;
                        centestString += text;
                    }
                }
                if (countWarning > 0)
                    centestString += " \n";

            }
            else if (_scanresult.ErrorV2Array.Count > 0)
            {
                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errorMessage = (ErrorMessageV2)_scanresult.ErrorV2Array[i];

                    if (errorMessage.IsWarning == false)
                    {
                        text = ResultNode.CreateErrorMessageV2(_scanresult, errorMessage, countError);

                        text = SpecialSymbols.RedSymbol + text;
                        if (countError == 0)
                        {
                            outList = "List of Errors";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref outList);
                            centestString += outList + ":\n";
                        }
                        centestString += text;
                        countError++;
                    }
                }
                if (countError > 0)
                    centestString += " \n";

                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errorMessage = (ErrorMessageV2)_scanresult.ErrorV2Array[i];
                    if (errorMessage.IsWarning == true)
                    {
                        text = ResultNode.CreateErrorMessageV2(_scanresult, errorMessage, countWarning);
                        text = SpecialSymbols.BrownSymbol + text;
                        if (countWarning == 0)
                        {
                            outList = "List of warnings";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref outList);
                            centestString += outList + ":\n";
                        }
                        countWarning++;
                        centestString += text;
                    }
                }
                if (countWarning > 0)
                    centestString += " \n";

                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errorMessage = (ErrorMessageV2)_scanresult.ErrorV2Array[i];
                    // Info messages are counted but their text is never appended, so only the
                    // "Info" caption is output.
                    if (errorMessage.IsInfoMsg == true)
                    {
                        text = ResultNode.CreateErrorMessageV2(_scanresult, errorMessage, countInfo);
                        text = SpecialSymbols.BlueSymbol + text;
                        if (countInfo == 0)
                        {
                            outList = "Info";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref outList);
                            centestString += outList + ":\n";
                        }
                        countInfo++;
                    }
                }
                if (countInfo > 0)
                    centestString += " \n";
            }
            // Counters restart so the reference lists are numbered from zero.
            countWarning = countInfo = countError = 0;
            // error list for result 2
            if (_referenceResult.ErrorArray.Count > 0)
            {
                // Reference lists follow the same ErrorArray-before-ErrorV2Array rule, with
                // captions written as "[REF  caption]:".
                for (int i = 0; i < _referenceResult.ErrorArray.Count; i++)
                {
                    ErrorMessage errorMessage = (ErrorMessage)_referenceResult.ErrorArray[i];

                    if (errorMessage.IsWarning == false)
                    {
                        text = ResultNode.CreateErrorMessage(errorMessage, countError, _referenceResult);

                        text = SpecialSymbols.RedSymbol + text;
                        if (countError == 0)
                        {
                            outList = "List of Errors";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref outList);
                            centestString += "[REF  "+outList + "]:\n";
                        }
                        countError++;
                        centestString += text;
                    }
                }
                if (countError > 0)
                    centestString += " \n";

                for (int i = 0; i < _referenceResult.ErrorArray.Count; i++)
                {
                    ErrorMessage errorMessage = (ErrorMessage)_referenceResult.ErrorArray[i];
                    if (errorMessage.IsWarning == true)
                    {
                        text = ResultNode.CreateErrorMessage(errorMessage, countWarning, _referenceResult);
                        text = SpecialSymbols.BrownSymbol + text;
                        if (countWarning == 0)
                        {
                            outList = "List of warnings";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref outList);
                            centestString += "[REF  " + outList + "]:\n";
                        }
                        countWarning++;
                        centestString += text;
                    }
                }
                if (countWarning > 0)
                    centestString += " \n";

            }
            else if (_referenceResult.ErrorV2Array.Count > 0)
            {
                for (int i = 0; i < _referenceResult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errorMessage = (ErrorMessageV2)_referenceResult.ErrorV2Array[i];

                    if (errorMessage.IsWarning == false)
                    {
                        // The V2 reference messages are formatted with _scanresult, not
                        // _referenceResult.
                        text = ResultNode.CreateErrorMessageV2(_scanresult, errorMessage, countError);

                        text = SpecialSymbols.RedSymbol + text;
                        if (countError == 0)
                        {
                            outList = "List of Errors";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfErrors", ref outList);
                            centestString += "[REF  " + outList + "]:\n";
                        }
                        countError++;
                        centestString += text;
                    }
                }
                if (countError > 0)
                    centestString += " \n";

                for (int i = 0; i < _referenceResult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errorMessage = (ErrorMessageV2)_referenceResult.ErrorV2Array[i];
                    if (errorMessage.IsWarning == true)
                    {
                        text = ResultNode.CreateErrorMessageV2(_scanresult, errorMessage, countWarning);
                        text = SpecialSymbols.BrownSymbol + text;
                        if (countWarning == 0)
                        {
                            outList = "List of warnings";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref outList);
                            centestString += "[REF  " + outList + "]:\n";
                        }
                        countWarning++;
                        centestString += text;
                    }
                }
                if (countWarning > 0)
                    centestString += " \n";

                for (int i = 0; i < _referenceResult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errorMessage = (ErrorMessageV2)_referenceResult.ErrorV2Array[i];
                    if (errorMessage.IsInfoMsg == true)
                    {
                        text = ResultNode.CreateErrorMessageV2(_scanresult, errorMessage, countInfo);
                        text = SpecialSymbols.BlueSymbol + text;
                        if (countInfo == 0)
                        {
                            outList = "Info";
                            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref outList);
                            centestString += "[REF  " + outList + "]:\n";
                        }
                        countInfo++;
                    }
                }
                if (countInfo > 0)
                    centestString += " \n";
            }
            // Selected Grade
            if (_scanresult.SelectedGrade != null)
            {
                // The row is written only when the scan result has a selected grade. Its reference
                // half is filled only when the reference has one too; otherwise the row ends after
                // the [REF] cell and its tab.
                text = "Selected Grade";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.SelectedGrade", ref text);
                text += ":";
                text = SymbolResult.Functions.FormatString(text, _column_1_Length, -1);
                text += "\t";
                // Empty cells are padded to their column width so the columns of the 5-part row
                // line up on both sides.
                text += SymbolResult.Functions.FormatString(" ", _column_2_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(_scanresult.SelectedGrade, _column_3_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_4_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
                //Ref
                text += "\t";
                // [REF] is part 5, whose right edge in the paint grid is 66 characters (464 px).
                // The reference grade lands in part 7, which ends at 83 characters (573 px).
                text += SymbolResult.Functions.FormatString("[REF]", _column_3_Length, 1);
                text += "\t";
                if (_referenceResult.SelectedGrade != null)
                {
                    text += SymbolResult.Functions.FormatString(" ", _column_2_Length, 1);
                    text += "\t";
                    text += SymbolResult.Functions.FormatString(_referenceResult.SelectedGrade, _column_3_Length, 1);
                    text += "\t";
                    text += SymbolResult.Functions.FormatString(" ", _column_4_Length, 1);
                    text += "\t";
                    text += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
                }
                centestString += text + "\n";
            }
            // Overall Grade
            if (_scanresult.ScanReflectanceProfileClass != null)
            {
                // The row has 10 parts: label, blank, grade, blank, blank, [REF], blank, grade,
                // blank, blank. A non-Good status puts the red marker in front of the grade cell.
                text = "Overall Grade";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref text);
                text += ":";
                text = SymbolResult.Functions.FormatString(text, _column_1_Length, -1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_2_Length, 1);
                text += "\t";
                if (_scanresult.StatusLight != ResultLights.Good)
                {
                    text += SpecialSymbols.RedSymbol;
                }
                text += SymbolResult.Functions.FormatString(_scanresult.ScanReflectanceProfileClass, _column_3_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_4_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
                // Ref
                text += "\t";
                text += SymbolResult.Functions.FormatString("[REF]", _column_3_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_2_Length, 1);
                text += "\t";
                if (_referenceResult.StatusLight != ResultLights.Good)
                {
                    text += SpecialSymbols.RedSymbol;
                }
                text += SymbolResult.Functions.FormatString(_referenceResult.ScanReflectanceProfileClass, _column_3_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_4_Length, 1);
                text += "\t";
                text += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
                centestString += text + "\n";
            }

            // From here Get only the parameters located in CenEstAnsiIso section

            centestString += " \n";

            // Decode
            if (_scanresult.Decode != null && _referenceResult.Decode != null)
            {
                // The decode row passes one-space values and tolerance, so those cells stay blank.
                // The decode text goes into the grade cell, which is shown only for a status equal
                // to Result_On or one carrying the Grade flag.
                text = FormatResultInOneRow(
                    "Decode", "SymbolResult.Text.Decode",
                    "", " ", " ",
                    "", " ",
                    _scanresult.Decode,
                    false, false,
                    _scanresult.DecodeStatus, _scanresult.IsDecodeError);
                centestString += text;

                // insert refresult
                text = FormatRefResultInOneRow(" ", " ",
                    "", " ",
                    _referenceResult.Decode,
                    false, false,
                    _referenceResult.DecodeStatus, _referenceResult.IsDecodeError);
                centestString += text;

                // Without a difference decode, \n closes the line after the scan and REF halves.
                if (_diffResult != null && _diffResult.Decode != null)
                {
                    text = FormatDiffResultInOneRow(_diffResult.MeasureType, " ", " ", "", " ", _diffResult.Decode, false, false, _diffResult.DecodeStatus, _diffResult.IsDecodeError);
                    centestString += text;
                }
                else
                {
                    centestString += "\n";
                }
            }

            // Symbolcontrast
            StandardParameter diffValue = (_diffResult != null)? _diffResult.SymbolContrast : _scanresult.SymbolContrast;
            // When _diffResult is null, diffValue falls back to the scan parameter.
            // FormatOneParameterInOneRow writes a DIFF part only for a non-null difference result,
            // so that fallback is never drawn.
            centestString += FormatOneParameterInOneRow("Symbolcontrast", "SymbolResult.Text.Symbolcontrast", "",
                _scanresult.SymbolContrast, _referenceResult.SymbolContrast, diffValue, _diffResult,
                false, false);
            // Edgecontrast
            diffValue = (_diffResult != null)? _diffResult.EdgeContrast : _scanresult.EdgeContrast;
            centestString += FormatOneParameterInOneRow("Edgecontrast", "SymbolResult.Text.Edgecontrast", "",
                _scanresult.EdgeContrast, _referenceResult.EdgeContrast, diffValue, _diffResult,
                false, false);
            // Modulation
            diffValue = (_diffResult != null)? _diffResult.Modulation : _scanresult.Modulation;
            centestString += FormatOneParameterInOneRow("Modulation", "SymbolResult.Text.Modulation", "",
                _scanresult.Modulation, _referenceResult.Modulation, diffValue, _diffResult,
                false, false);
            // Rmin/Rmax
            diffValue = (_diffResult != null)? _diffResult.RminRmax : _scanresult.RminRmax;
            centestString += FormatOneParameterInOneRow("Rmin/Rmax", "SymbolResult.Text.RminRmax", "",
                _scanresult.RminRmax, _referenceResult.RminRmax, diffValue, _diffResult,
                false, false);

            // Defect
            diffValue = (_diffResult != null)? _diffResult.Defect : _scanresult.Defect;
            centestString += FormatOneParameterInOneRow("Defect", "SymbolResult.Text.Defect", "",
                _scanresult.Defect, _referenceResult.Defect, diffValue, _diffResult,
                false, false);

            // Decodability
            diffValue = (_diffResult != null)? _diffResult.Decodability : _scanresult.Decodability;
            centestString += FormatOneParameterInOneRow("Decodability", "SymbolResult.Text.Decodability", "",
                _scanresult.Decodability, _referenceResult.Decodability, diffValue, _diffResult,
                false, false);

            centestString += " \n";
            // Barmodulation
            diffValue = (_diffResult != null)? _diffResult.BarDeviation: _scanresult.BarDeviation;
            // displayOnlyValue = true blanks tolerance and grade on all three rows of the bar
            // deviation line.
            centestString += FormatOneParameterInOneRow("Bar Deviation", "SymbolResult.Text.BarDeviation", "",
                _scanresult.BarDeviation, _referenceResult.BarDeviation, diffValue, _diffResult,
                false, true);
            centestString += " \n";

            return centestString;
        }

        /// <summary>
        /// Builds the traditional-parameter block. Returns a single blank line for undefined
        /// symbologies and measurement programs.
        /// </summary>
        private string CreateTraditionalSingleEval()
        {
            string centestString = string.Empty;
            string text = "";
            // Both results are required; otherwise the block is empty, without even a spacer row.
            if (_scanresult != null && _referenceResult != null)
            {
                centestString += " \n";
                if (_scanresult.Symbology == Symbologies.None ||
                    _scanresult.Symbology == Symbologies.MeasurementProgram)
                    return centestString;

                {
                    // The heading is upper-cased after translation, so translated headings also
                    // appear in capitals.
                    text = "OPTIONAL";// the result is measured without a reference target
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Optional", ref text);
                    text = text.ToUpper();
                    centestString += text + "\n"; ;
                    centestString += " \n";
                }
                // Ixrorio(SC)
                StandardParameter diffValue = (_diffResult != null)? _diffResult.Ixrorio_SC :  _scanresult.Ixrorio_SC ;
                // The contrast groups use single values spanning columns 2 and 3 (hasLeftValue =
                // false), together with tolerance and grade.
                centestString += FormatOneParameterInOneRow("IXRORIO(SC)", "SymbolResult.Text.PCSSC", "",
                _scanresult.Ixrorio_SC, _referenceResult.Ixrorio_SC, diffValue, _diffResult, 
                false, false);

                diffValue = (_diffResult != null) ? _diffResult.Rs_SC : _scanresult.Rs_SC;
                // nameSuffix is appended to the translated name before the colon, giving e.g.
                // "BrightValue(Rmax):". The same translation key serves the (Rs) row further down.
                centestString += FormatOneParameterInOneRow("BrightValue", "SymbolResult.Text.BrightValue", "(Rmax)",
                    _scanresult.Rs_SC, _referenceResult.Rs_SC, diffValue, _diffResult,
                    false, false);

                // Rb(SC)
                // Darkvalue seems to be Rmin
                diffValue = (_diffResult != null) ? _diffResult.Rb_SC : _scanresult.Rb_SC;
                centestString += FormatOneParameterInOneRow("DarkValue", "SymbolResult.Text.DarkValue", "(Rmin)",
                    _scanresult.Rb_SC, _referenceResult.Rb_SC, diffValue, _diffResult,
                    false, false);

                centestString += " \n";
                // Ixrorio(EC)
                diffValue = (_diffResult != null) ? _diffResult.Ixrorio_EC : _scanresult.Ixrorio_EC;
                centestString += FormatOneParameterInOneRow("IXRORIO(ECMin)", "SymbolResult.Text.PCSEC", "",
                    _scanresult.Ixrorio_EC, _referenceResult.Ixrorio_EC, diffValue, _diffResult,
                    false, false);

                // Rs(EC)
                diffValue = (_diffResult != null) ? _diffResult.Rs_EC : _scanresult.Rs_EC;
                centestString += FormatOneParameterInOneRow("BrightValue", "SymbolResult.Text.BrightValue", "(Rs)",
                    _scanresult.Rs_EC, _referenceResult.Rs_EC, diffValue, _diffResult,
                    false, false);

                // Rb(EC)
                diffValue = (_diffResult != null) ? _diffResult.Rb_EC : _scanresult.Rb_EC;
                centestString += FormatOneParameterInOneRow("DarkValue", "SymbolResult.Text.DarkValue", "(Rb)",
                    _scanresult.Rb_EC, _referenceResult.Rb_EC, diffValue, _diffResult,
                    false, false);


                centestString += " \n";
                // Relative always in ratio
                try
                {
                    bool rel = _scanresult.Relative;
                }
                catch (Exception) { }
                try
                {
                    bool rel = _referenceResult.Relative;
                }
                catch (Exception) { }
                try
                {
                    bool rel = _diffResult.Relative;
                }
                catch (Exception) { }

                // Bar, Space, EValue and PValue pass hasLeftValue = true, so their MinString and
                // MaxString fill columns 2 and 3 separately instead of one spanning value.
                diffValue = (_diffResult != null) ? _diffResult.Bar : _scanresult.Bar;
                centestString += FormatOneParameterInOneRow("Bar", "SymbolResult.Text.Bar", "",
                    _scanresult.Bar, _referenceResult.Bar, diffValue, _diffResult,
                    true, false);

                diffValue = (_diffResult != null) ? _diffResult.Space : _scanresult.Space;
                centestString += FormatOneParameterInOneRow("Space", "SymbolResult.Text.Space", "",
                    _scanresult.Space, _referenceResult.Space, diffValue, _diffResult,
                    true, false);

                diffValue = (_diffResult != null) ? _diffResult.EValue : _scanresult.EValue;
                centestString += FormatOneParameterInOneRow("EValue", "SymbolResult.Text.EValue", "",
                    _scanresult.EValue, _referenceResult.EValue, diffValue, _diffResult,
                    true, false);

                diffValue = (_diffResult != null) ? _diffResult.PValue : _scanresult.PValue;
                centestString += FormatOneParameterInOneRow("PValue", "SymbolResult.Text.PValue", "",
                    _scanresult.PValue, _referenceResult.PValue, diffValue, _diffResult,
                    true, false);

                diffValue = (_diffResult != null) ? _diffResult.AverageBar : _scanresult.AverageBar;
                centestString += FormatOneParameterInOneRow("Mean", "SymbolResult.Text.Mean", "",
                    _scanresult.AverageBar, _referenceResult.AverageBar, diffValue, _diffResult,
                    false, false);

                centestString += " \n";
                // Z-Module
                diffValue = (_diffResult != null) ? _diffResult.ZModuleParameter : _scanresult.ZModuleParameter;
                centestString += FormatOneParameterInOneRow("Z-Module", "SymbolResult.Text.ZModule", "",
                    _scanresult.ZModuleParameter, _referenceResult.ZModuleParameter, diffValue, _diffResult,
                    false, false);

                // Size
                diffValue = (_diffResult != null) ? _diffResult.SizeParameter : _scanresult.SizeParameter;
                centestString += FormatOneParameterInOneRow("Size", "SymbolResult.Text.Size", "",
                    _scanresult.SizeParameter, _referenceResult.SizeParameter, diffValue, _diffResult,
                    false, false);

                // Magnification Factor between the result and its refrence
                diffValue = (_diffResult != null) ? _diffResult.MFParameter : _scanresult.MFParameter;
                centestString += FormatOneParameterInOneRow("Magnification Factor", "SymbolResult.Text.MagnificationFactor", "",
                    _scanresult.MFParameter, _referenceResult.MFParameter, diffValue, _diffResult,
                    false, false);

                // Ratio=M.F.*X/Y
                diffValue = (_diffResult != null) ? _diffResult.RatioParameter : _scanresult.RatioParameter;
                centestString += FormatOneParameterInOneRow("Ratio", "SymbolResult.Text.Ratio", "",
                    _scanresult.RatioParameter, _referenceResult.RatioParameter, diffValue, _diffResult,
                    false, false);

                // CPI
                diffValue = (_diffResult != null) ? _diffResult.CPIParameter : _scanresult.CPIParameter;
                centestString += FormatOneParameterInOneRow("Chars per inch", "SymbolResult.Text.CharsPerInch", "",
                    _scanresult.CPIParameter, _referenceResult.CPIParameter, diffValue, _diffResult,
                    false, false);
                centestString += " \n";
            }
            return centestString;
        }

        private void CreateHistoProgrammSingle(System.Drawing.Graphics graphics, System.Drawing.Image image, int locationx, int locationy, int Width, int Height)
        {
            if (image != null)
            {
                SolidBrush sBrush = new SolidBrush(panelDocument.BackColor);
                graphics.FillRectangle(sBrush, locationx, locationy, Width, Height);
                System.Drawing.Rectangle rLine = new System.Drawing.Rectangle(locationx, locationy + 2 * _rowSize, Width, _rowSize);
                string text = "Histogram:";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Histogram", ref text);
                graphics.DrawString(text + ":", _printFont, Brushes.Black, rLine);
                graphics.DrawImage(image, locationx, locationy + 4 * _rowSize, Width, Height);
            }
        }

        private void CreateTraditionalDetailSingle()
        {
        }

        private void CreateReflectanceGraph(System.Drawing.Graphics graphics, System.Drawing.Image image, int locationx, int locationy, int Width, int Height)
        {
            if (image != null)
            {
                SolidBrush sBrush = new SolidBrush(panelDocument.BackColor);
                graphics.FillRectangle(sBrush, locationx, locationy, Width, Height);
                System.Drawing.Rectangle rLine = new System.Drawing.Rectangle(locationx, locationy + 2 * _rowSize, Width, _rowSize);
                string text = "Bar code reflectance profile";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.BarCodeReflectanceProfile", ref text);
                graphics.DrawString(text + ":", _printFont, Brushes.Black, rLine);
                graphics.DrawImage(image, locationx, locationy + 4 * _rowSize, Width, Height);
            }
        }

        /// <summary>
        /// Grows an underscore string until its rendered width is strictly greater than width, so
        /// the result is always at least one underscore and just wider than asked. Each step
        /// measures the text again, so cost grows with width.
        /// </summary>
        private string CreateSeparatorLine(int width, System.Drawing.Font printFont)
        {
            // The loop runs at least once because the string starts empty. For 360 px it stops at
            // the first length whose measured width exceeds 360.
            string tableLine = string.Empty;
            System.Drawing.Size r;
            do
            {
                tableLine += "_";
                r = TextRenderer.MeasureText(tableLine, printFont);
            } while (r.Width <= width);
            return tableLine;
        }
        /// <summary> 
        /// Formats one total result line with no variable columns.
        /// isValueError defines that Value Change red.
        /// </summary>
        private string FormatOneRow(string parametername,string translateKey, string nameSuffix,string paravalueleft, string paravalueright, string paratolerance, string grade, bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError)
        {
            string result = "";
            result = parametername;
            // Translate the parameter name
            Ixberel.IO.Localization.Localizator.Translate(translateKey,ref result);
            result += nameSuffix + ":";
            result = SymbolResult.Functions.FormatString(result, _column_1_Length, -1);
            result += "\t";

            result +=FormatErrorValue(SymbolResult.Functions.FormatString(paravalueleft, _column_2_Length, 1), isValueLeftError);
            result += "\t";
            result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright, _column_3_Length, 1), isValueRightError);
            result += "\t";
            result += SymbolResult.Functions.FormatString(paratolerance, _column_4_Length, 1);
            result += "\t";

            // A non-Result_On status without the Grade flag hides the grade with a blank cell.
            if (paraStatus != ResultStatus.Result_On && (paraStatus & ResultStatus.Grade) == 0)
                result += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
            else
                result += FormatErrorValue(SymbolResult.Functions.FormatString(grade, _column_5_Length, 1), isGradeError);

            result += "\n";
            
            return result;
        }
        /// <summary>
        /// Writes up to three rows for one parameter: scan, [REF] and, when a difference result and
        /// parameter exist, [DIFF]. Nothing is written unless both scan and reference have a
        /// MinString.
        /// </summary>
        private string FormatOneParameterInOneRow(string parametername, string translateKey, string nameSuffix, StandardParameter thisPar, StandardParameter referencePar, StandardParameter diffPar, ScanResult diffresult, bool hasLeftValue, bool displayOnlyValue)
        {
            // tmpString collects the scan, REF and DIFF pieces in that order. centestString holds
            // each piece in turn.
            string centestString = "";
            string tmpString = "";
            string tolleranceString = "";
            string gradeString = "";
            string tmpLeftValue = "";
            string tmpRightValue = "";
            // first treat the actual value
            if (thisPar.MinString != null && referencePar.MinString != null)
            {
                // thisPar and referencePar are dereferenced in the check above, so both must be
                // non-null. displayOnlyValue is applied separately to each of the three rows, so
                // all rows of one parameter agree.
                if (displayOnlyValue)
                {
                    tolleranceString = "";
                    gradeString = "";
                }
                else
                {
                    // Tolerance and grade come from the same parameter as the values, so each of
                    // the three rows shows its own limits.
                    tolleranceString = CreateTolerance(thisPar.MinToleranceStr, thisPar.MaxToleranceStr, "");
                    gradeString = thisPar.GradeStr;
                }
                if (hasLeftValue)
                {
                    tmpLeftValue = thisPar.MinString;
                    tmpRightValue = thisPar.MaxString;
                }
                else
                {
                    tmpLeftValue = "";
                    tmpRightValue = thisPar.ValueString;
                }
                // UnitString is appended to each shown value inside FormatResultInOneRow, e.g.
                // "75" and "%" become "75%".
                centestString += FormatResultInOneRow(parametername, translateKey, nameSuffix,
                    tmpLeftValue, tmpRightValue, thisPar.UnitString,
                    tolleranceString, gradeString,
                    thisPar.IsMinError, thisPar.IsMaxError,
                    thisPar.ResultStati, thisPar.IsError);

                // insert referenceresult
                tmpString += centestString;
                if (displayOnlyValue)
                {
                    tolleranceString = "";
                    gradeString = "";
                }
                else
                {
                    tolleranceString = CreateTolerance(referencePar.MinToleranceStr, referencePar.MaxToleranceStr, "");
                    gradeString = referencePar.GradeStr;
                }
                if (hasLeftValue)
                {
                    tmpLeftValue = referencePar.MinString;
                    tmpRightValue = referencePar.MaxString;
                }
                else
                {
                    tmpLeftValue = "";
                    tmpRightValue = referencePar.ValueString;
                }
                centestString = FormatRefResultInOneRow(tmpLeftValue, tmpRightValue, nameSuffix, tolleranceString, gradeString,
                    referencePar.IsMinError, referencePar.IsMaxError, 
                    referencePar.ResultStati, referencePar.IsError);
                tmpString += centestString;

                // The DIFF part is added only when both a difference result and a difference
                // parameter exist. Otherwise \n closes the line after the REF half, which ends in
                // a tab, giving 11 parts with an empty last one.
                if (diffresult != null && diffPar != null)
                {
                    if (displayOnlyValue)
                    {
                        tolleranceString = "";
                        gradeString = "";
                    }
                    else
                    {
                        tolleranceString = CreateTolerance(diffPar.MinToleranceStr, diffPar.MaxToleranceStr, "");
                        gradeString = diffPar.GradeStr;
                    }
                    if (hasLeftValue)
                    {
                        tmpLeftValue = diffPar.MinString;
                        tmpRightValue = diffPar.MaxString;
                    }
                    else
                    {
                        tmpLeftValue = "";
                        tmpRightValue = diffPar.ValueString;
                    }
                    centestString = FormatDiffResultInOneRow(diffresult.MeasureType, tmpLeftValue, tmpRightValue, nameSuffix, tolleranceString, gradeString,
                        diffPar.IsMinError, diffPar.IsMaxError,
                        diffPar.ResultStati, diffPar.IsError);
                    tmpString += centestString;
                }
                else
                {
                    tmpString += "\n";
                }
            }
            return tmpString;
        }
        /// <summary> 
        /// Formats one total result line with no variable columns.
        /// isValueError defines that Value Change red.
        /// </summary>
        private string FormatResultInOneRow(string parametername, string translateKey, string nameSuffix,
            string paravalueleft, string paravalueright, string valueSuffix,
            string paratolerance, string grade, 
            bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError)
        {
            // Builds the scan half of a combined line: label, left value, right value, tolerance
            // and grade, each followed by a tab. Values get a colour marker through
            // FormatErrorValue.
            string result = "";
            result = parametername;
            // Translate the parameter name
            Ixberel.IO.Localization.Localizator.Translate(translateKey, ref result);
            result += nameSuffix + ":";
            result = SymbolResult.Functions.FormatString(result, _column_1_Length, -1);
            result += "\t";

            // null, "" and a single space all count as no value and leave the cell empty.
            if (paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
                result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueleft + valueSuffix, _column_2_Length, 1), isValueLeftError);

            result += "\t";
            if (paravalueright != null && paravalueright != "" && paravalueright != " ")
            {
                // Without a left value, the right value takes columns 2 and 3 together: 5 + 10 =
                // 15 characters.
                if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_2_Length + _column_3_Length, 1), isValueRightError);
                else
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_3_Length, 1), isValueRightError);
            }

            result += "\t";
            // The tolerance gets no colour marker, so the paint grid draws it black.
            result += SymbolResult.Functions.FormatString(paratolerance, _column_4_Length, 1);
            result += "\t";
            
            // ResultStatus is used as a flag set. A status equal to Result_On, or any status with
            // the Grade bit, shows the grade; any other status leaves a blank cell that paint
            // skips.
            if (paraStatus != ResultStatus.Result_On && (paraStatus & ResultStatus.Grade) == 0)
                result += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
            else
                result += FormatErrorValue(SymbolResult.Functions.FormatString(grade, _column_5_Length, 1), isGradeError);

                // The row ends with a tab rather than a newline, so the following [REF] row
                // continues on the same text line.
                result += "\t";

            return result;
        }


        /// <summary> 
        /// Formats one reference result line with no variable columns.
        /// isValueError defines that Value Change red.
        /// </summary>
        private string FormatRefResultInOneRow(string paravalueleft, string paravalueright, string valueSuffix,
            string paratolerance, string grade,
            bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError)
        {
            string result = "";
            // The row begins with a [REF] cell padded to column 3 width in place of the parameter
            // name.
            result = SymbolResult.Functions.FormatString("[REF]", _column_3_Length, 1);
            result += "\t";

            // Values follow the same rules as the scan half, including the 15-character span when
            // the left value is absent.
            if (paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
                result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueleft + valueSuffix, _column_2_Length, 1), isValueLeftError);

            result += "\t";
            if (paravalueright != null && paravalueright != "" && paravalueright != " ")
            {
                if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_2_Length + _column_3_Length, 1), isValueRightError);
                else
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_3_Length, 1), isValueRightError);
            }

            result += "\t";
            result += SymbolResult.Functions.FormatString(paratolerance, _column_4_Length, 1);
            result += "\t";
            if (paraStatus != ResultStatus.Result_On && (paraStatus & ResultStatus.Grade) == 0)
                result += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
            else
                result += FormatErrorValue(SymbolResult.Functions.FormatString(grade, _column_5_Length, 1), isGradeError);

            // The trailing tab lets the DIFF part, or a closing \n, continue the same text line.
            result += "\t";

            return result;
        }



        /// <summary> 
        /// Formats one difference result line with no variable columns.
        /// isValueError defines that Value Change red.
        /// </summary>
        private string FormatDiffResultInOneRow(MeasureTypes measureType, string paravalueleft, string paravalueright, string valueSuffix,
            string paratolerance, string grade,
            bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError)
        {
            string result = "";
            // [DIFF] is part 10 of the combined line and ends at 109 characters (740 px) in the
            // paint grid.
            result = SymbolResult.Functions.FormatString("[DIFF]", _column_3_Length, 1);
            result += "\t";

            if (paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
                result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueleft + valueSuffix, _column_2_Length, 1), isValueLeftError);

            result += "\t";
            if (paravalueright != null && paravalueright != "" && paravalueright != " ")
            {
                if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_2_Length + _column_3_Length, 1), isValueRightError);
                else
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_3_Length, 1), isValueRightError);
            }

            result += "\t";
            // Only traditional comparisons show tolerance and a colored grade on the DIFF row;
            // otherwise the tolerance cell shows "---" if a tolerance was given, and the grade has
            // no color marker.
            if (measureType == MeasureTypes.Difference)
            {
                result += SymbolResult.Functions.FormatString(paratolerance, _column_4_Length, 1);
                result += "\t";
                if (paraStatus != ResultStatus.Result_On && (paraStatus & ResultStatus.Grade) == 0)
                    result += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
                else
                    result += FormatErrorValue(SymbolResult.Functions.FormatString(grade, _column_5_Length, 1), isGradeError);
            }
            else
            {
                // paratolerance should be empty
                if (paratolerance.Trim() == string.Empty)
                    result += SymbolResult.Functions.FormatString("  ", _column_4_Length, 1);
                else
                    result += SymbolResult.Functions.FormatString("---", _column_4_Length, 1);
                result += "\t";
                if (paraStatus != ResultStatus.Result_On && (paraStatus & ResultStatus.Grade) == 0)
                    result += SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
                else
                    result += SymbolResult.Functions.FormatString(grade, _column_5_Length, 1);
            }
            // The DIFF row closes the scan/REF/DIFF text line.
            result += "\n";
            return result;
        }
        /// <summary>
        /// Prefixes a cell with the red or blue marker that the paint grid strips to choose a
        /// colour. ToText and ToCSV remove the markers again.
        /// </summary>
        private string FormatErrorValue(string value, bool isError)
        {
            string tmpValue = value;
            // Blank cells get no colour marker so the painter keeps treating them as padding.
            if (tmpValue.Trim() == "")
                return value;
            if (isError)
            {
                tmpValue = SpecialSymbols.RedSymbol + tmpValue;
            }
            else
            {
                tmpValue = SpecialSymbols.BlueSymbol + tmpValue;
            }
            return tmpValue;
        }

        /// <summary>
        /// Formats a tolerance. Both limits give "min/max"; a '+' is inserted when only min is
        /// negative, e.g. "-5" and "5" give "-5/+5". One limit gives "min x" or "max x"; none gives
        /// a single space.
        /// </summary>
        private string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            string tmpString = "";
            if (paraMin != null && paraMax != null)
            {
                // Further cases: "1" and "3" give "1/3"; "-5" and "-1" give "-5/-1", because the
                // '+' is added only when the maximum is not negative.
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                    tmpString = paraMin + suffix + "/+" + paraMax + suffix;
                else
                    tmpString = paraMin + suffix + "/" + paraMax + suffix;
            }
            else if (paraMin != null && paraMax == null)
            {
                // A minimum alone gives e.g. "min 2". The words "min" and "max" are not
                // translated.
                tmpString = "min";
                tmpString = tmpString + " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                tmpString = "max";
                tmpString = tmpString + " " + paraMax + suffix;
            }
            else
            {
                // The single space counts as no tolerance in the Trim check of
                // FormatDiffResultInOneRow.
                tmpString = " ";
            }
            return tmpString;
        }




        public System.Drawing.Printing.PrintDocument CreatePrintDocument()
        {
            return null;
        }

        public void ShowPrintDialog()
        {
            FlexibleMessagingBox.Show("No implementation of this function");
        }

        public void Print()
        {
            FlexibleMessagingBox.Show("No implementation of this function");
        }

        public void ShowPrintPreviewDialog()
        {
            FlexibleMessagingBox.Show("No implementation of this function");
        }


        /// <summary>
        /// Prints the visible view as a bitmap on a landscape page. The print language is switched
        /// for the job and switched back in the finally block even on failure.
        /// </summary>
        public void PrintCaptureScreen()
        {
            try
            {
                BasicFunctions.SetPrintLanguageSetting();
                PrintDocument printDocument = new PrintDocument();

                // ReadSetting fills PrinterSettingHelper.MyPrinterSetting, which is then assigned
                // to this print job.
                PrinterSettingHelper.ReadSetting();
                printDocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                // The control is refreshed before capture so the bitmap shows current content.
                Refresh();
                // The capture must exist before Print, because the page handler draws
                // _memoryImage.
                CaptureScreen(this);

                String documentName = this.OwnerDocument.Title;
                printDocument.DocumentName = documentName;
                // Print raises PrintPage during the call. The handler leaves HasMorePages false,
                // so one page is printed.
                printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
                printDocument.DefaultPageSettings.Landscape = true;
                printDocument.Print();

                // The print event is reported only after Print returned without throwing.
                VrfDataServerDllClient.startWritePrintEventThread(printDocument.PrinterSettings.PrinterName, printDocument.DocumentName,"");
            }
            catch (Exception ex)
            {
                // Errors are written to the debug log only. The user sees no message, and the
                // print event call above is skipped.
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
            }
        }

        /// <summary>
        /// Draws the single page: the document title above the margin box and the captured bitmap
        /// inside it.
        /// </summary>
        private void printDocumentCaptureScreen_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // With a 100-unit top margin the title is drawn at y = 60. A top margin under 40
            // places it at 0.
            string fileName = this.OwnerDocument.Title;
            // The title gets a ".tws" suffix when it lacks one.
            if(!fileName.EndsWith(".tws"))
                fileName += ".tws";
            // The title is centred above the page margin, kept at or below the page top.
            e.Graphics.DrawString(fileName, new System.Drawing.Font("Arial", 14), System.Drawing.Brushes.Black, e.MarginBounds.Width / 2, Math.Max(e.MarginBounds.Top - 40, 0));
            // The bitmap is stretched to the margin bounds without keeping its aspect ratio.
            e.Graphics.DrawImage(_memoryImage, e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
        }

        private void CaptureScreen( System.Windows.Forms.Control usercontrol )
        {
            // The control's own window graphics supplies the resolution of the new bitmap. Its
            // size comes from the full control Size.
            Graphics myGraphics = usercontrol.CreateGraphics();
            Size s = usercontrol.Size;
            // Copies the control's client area from its window DC into _memoryImage via BitBlt
            // with a plain source copy; parts covered on screen are captured as they appear.
            _memoryImage = new System.Drawing.Bitmap( s.Width, s.Height, myGraphics );
            Graphics memoryGraphics = Graphics.FromImage( _memoryImage );
            // Each Graphics stays locked between GetHdc and ReleaseHdc, so both handles are
            // released before myGraphics is disposed.
            IntPtr dc1 = myGraphics.GetHdc();
            IntPtr dc2 = memoryGraphics.GetHdc();
            // Copies the client rectangle to the bitmap's top-left corner. Any bitmap area beyond
            // the client rectangle is left unfilled.
            Ixberel.IO.Configuration.NativeMethods.BitBlt( dc2, 0, 0, usercontrol.ClientRectangle.Width, 
            usercontrol.ClientRectangle.Height, dc1, 0, 0, 13369376 );
            myGraphics.ReleaseHdc( dc1 );
            memoryGraphics.ReleaseHdc( dc2 );
            myGraphics.Dispose();
        }

        /// <summary>
        /// returns the view content as plain text
        /// </summary>
        public string ToText()
        {
            string text = "";
            string line;
            // Same block order as the screen. The scan detail table is appended; the reference
            // table is not.
            string allltext = _contactString + _headerString + _commentString + _isoString + _traditionalShort;
            if (_traditionalDetail != null && _traditionalDetail.TableString != "")
                allltext += _traditionalDetail.TableString;
            System.IO.StringReader sr = new System.IO.StringReader(allltext);
            do
            {
                line = sr.ReadLine();
                if (line != null)
                {
                    // delete the special symbols
                    line = line.Replace(SpecialSymbols.RedSymbol, string.Empty);
                    line = line.Replace(SpecialSymbols.BlueSymbol, string.Empty);
                    line = line.Replace(SpecialSymbols.BoldSymbol, string.Empty);
                    line = line.Replace(SpecialSymbols.BrownSymbol, string.Empty);
                    line = line.Replace(SpecialSymbols.LargeSymbol, string.Empty);
                    line = line.Replace(SpecialSymbols.SmallSymbol, string.Empty);
                    line = line.Replace(SpecialSymbols.TableSymbol, string.Empty);
                    // Lines are rejoined with \n. Tabbed rows keep their tabs, so columns survive
                    // as tab stops.
                    text += line + "\n";
                }
            } while (line != null);

            return text;
        }

        /// <summary>
        /// builds semicolon separated parameter names and values
        /// </summary>
        public void ToCSV(ref string parametername, ref string parametervalue)
        {
            string line;
            string tmpString = "";
            // The comment block is left out of the CSV export, unlike ToText.
            string allltext = _contactString + _headerString + _isoString + _traditionalShort;
            parametername = "";
            parametervalue = "";
            System.IO.StringReader sr = new System.IO.StringReader(allltext);
            do
            {
                line = sr.ReadLine();
                if (line != null)
                {
                    if (line.StartsWith(SpecialSymbols.RedSymbol))
                        line = line.Substring(SpecialSymbols.RedSymbol.Length);
                    if (line.StartsWith(SpecialSymbols.BlueSymbol))
                        line = line.Substring(SpecialSymbols.BlueSymbol.Length);
                    // For example, "Unit:\tmm\t [REF] \tmm" adds "Unit;" to the names and "mm
                    // [REF] mm;" to the values. Lines without tabs add nothing.
                    string[] parts = line.Split('\t');
                    if (parts.Length > 1)
                    {
                        // Every colon in the name is removed, not only the trailing one.
                        parametername += parts[0].Replace(":", "").Trim() + ";";
                        tmpString = "";
                        for (int i = 1; i < parts.Length; i++)
                        {
                            tmpString += parts[i].Trim() + " ";
                        }
                        parametervalue += tmpString.Trim() + ";";
                    }
                }
            } while (line != null);
        }

        /// <summary>
        /// Reload the control
        /// </summary>
        public override void Reload()
        {
            // Hidden while strings and graphs are rebuilt, then shown again at the end.
            Hide();
            // Only the scan result is refreshed from the document. The reference and difference
            // results stay as read in Load.
            if (OwnerDocument is ScanDocument)
                _scanresult = ((ScanDocument)OwnerDocument).ScanResultMapping as Verifier.SymbolResult.ScanResult;
            ReloadAdministrativeData();
            ReloadComment();
            _headerString = CreateHeader();
            _isoString = CreateCenAnsiSingleEval();
            _traditionalShort = CreateTraditionalSingleEval();
            // check if scaling has changed
            float newFactor = GetDpiX();
            // The column widths are scaled only when the DPI factor changes; they are multiplied
            // in place and truncated, so repeated changes accumulate rounding.
            if (newFactor != _defaultDpi)
            {
                // For example, if GetDpiX returns 1.25 × _defaultDpi, column 1 goes from 25 to
                // (int)31.25 = 31 characters and _column_REF_Length from 66 to (int)82.5 = 82.
                float tmpFactor = newFactor / _defaultDpi;
                if (_dpiFactorX != tmpFactor)
                {
                    _dpiFactorX = tmpFactor;
                    _column_1_Length = (int)(_column_1_Length * tmpFactor);
                    _column_2_Length = (int)(_column_2_Length * tmpFactor);
                    _column_3_Length = (int)(_column_3_Length * tmpFactor);
                    _column_4_Length = (int)(_column_4_Length * tmpFactor);
                    _column_5_Length = (int)(_column_5_Length * tmpFactor);
                    _column_REF_Length = (int)(_column_REF_Length * tmpFactor);
                }
            }
            newFactor = GetDpiY();
            if (newFactor != _defaultDpi)
            {
                float tmpFactor = newFactor / _defaultDpi;
                if (_dpiFactorY != tmpFactor)
                {
                    _dpiFactorY = tmpFactor;
                    // The row height follows the vertical factor, e.g. 20 px × 1.25 = 25 px.
                    // _defaultCodewordTableHeight is scaled alongside it.
                    _rowSize = (int)(_rowSize * tmpFactor);
                    _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * tmpFactor);
                }
            }
            ReloadTitel();

            // Graphs and detail tables reload their own content. Their positions and the view
            // height stay as Load placed them.
            if (_histogram != null)
                _histogram.Reload();
            if (_histogramREF != null)
                _histogramREF.Reload();
            if (_reflectanceGraph != null)
                _reflectanceGraph.Reload();
            if (_reflectanceGraphREF != null)
                _reflectanceGraphREF.Reload();
            if (_traditionalDetail != null)
                _traditionalDetail.Reload();
            if (_traditionalDetailREF != null)
                _traditionalDetailREF.Reload();
            Show();
        }


        /// <summary>
        /// initialize current comment string
        /// </summary>
        private void ReloadComment()
        {
            // A missing owner or a null comment gives an empty comment block, which adds no
            // painted lines.
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                // UserComment formats the stored comment. Its ToText receives the blue marker,
                // which paint turns into blue text on untabbed lines.
                UserComment userComment = new UserComment();
                userComment.Comment = OwnerDocument.Comment;
                // _scanresult is taken from the owner document by Reload and the Load handler.
                userComment.IsGS1Code = SymbolResult.Functions.IsGS1Code(_scanresult.Symbology);
                userComment.Reload();
                // The comment is wrapped to the width of the five left columns, about 374 px with
                // the default font.
                int actualLineSize = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                _commentString = userComment.ToText(_printFont, SpecialSymbols.BlueSymbol, actualLineSize);
            }
            else
            {
                _commentString = string.Empty;
            }
        }

        /// <summary>
        /// initialize current title should not update description because the path will be default
        /// </summary>
        private void ReloadTitel()
        {
            if (OwnerDocument != null)
                labelCaption.Text = OwnerDocument.Title;
            // Any exception while checking for unsaved changes leaves the plain title in the
            // caption.
            try
            {
                bool changed = false;
                // When the document has unsaved changes, the caption is prefixed with the
                // not-saved symbol.
                Single2DTextView.CreateFileNameString(OwnerDocument, ref changed);
                if (changed)
                    labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
            }
            catch
            {
            }
        }


        /// <summary>
        /// reload after a language change
        /// </summary>
        private void ReloadLanguage()
        {
            // A language change requires every translated label to be rebuilt, which Reload does
            // in full.
            Reload();
        }

        /// <summary>
        /// initialize current administrative string
        /// </summary>
        private void ReloadAdministrativeData()
        {
            AdministrativeData adminData = null;
            // Cleared first, so a missing owner or missing administrative data leaves an empty
            // contact block.
            _contactString = "";
            //get the administrative data for view
            //administrative data are saved in the document
            //document must be set
            if (OwnerDocument != null)
                adminData = OwnerDocument.Administrative;
            if (adminData != null)
                _contactString = CreateContact(adminData, true, true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are unsubscribed first so a document event arriving during teardown cannot
            // reach released fields.
            if (disposing)
            {
                if (OwnerDocument != null)
                {
                    OwnerDocument.CommentModified -= OwnerDocument_CommentModified;
                    OwnerDocument.ConfigurationChanged -= OwnerDocument_CultureModified;
                    OwnerDocument.TitleModified -= OwnerDocument_TitleModified;

                    OwnerDocument = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
                #region dispose result
                components = null;
                // This view drops the scan, reference and difference results it read from the
                // document, which owns them.
                _scanresult = null;
                _referenceResult = null;
                _diffResult = null;
                if (_traditionalDetail != null)
                {
                    // The tables and graphs were created by this view, so it disposes them. The
                    // graph controls are also children of panelDocument.
                    _traditionalDetail.Dispose();
                }
                _traditionalDetail = null;
                if (_traditionalDetailREF != null)
                {
                    _traditionalDetailREF.Dispose();
                }
                _traditionalDetailREF = null;

                if (_reflectanceGraph != null)
                {
                    _reflectanceGraph.Dispose();
                }
                _reflectanceGraph = null;
                if (_reflectanceGraphREF != null)
                {
                    _reflectanceGraphREF.Dispose();
                }
                _reflectanceGraphREF = null;
                if (_histogram != null)
                {
                    _histogram.Dispose();
                }
                _histogram = null;
                if (_histogramREF != null)
                {
                    _histogramREF.Dispose();
                }
                _histogramREF = null;
                // The cloned images belong only to this view and are released here.
                if (_partialScanImage != null)
                {
                    _partialScanImage.Dispose();
                }
                _partialScanImage = null;
                if (_partialScanImageREF != null)
                {
                    _partialScanImageREF.Dispose();
                }
                _partialScanImageREF = null;
                if (_histoImage != null)
                {
                    _histoImage.Dispose();
                }
                _histoImage = null;
                if (_histoImageREF != null)
                {
                    _histoImageREF.Dispose();
                }
                _histoImageREF = null;
                #endregion
            }
            // Runs after the fields are cleared. The base dispose also releases the child
            // controls.
            base.Dispose(disposing);
        }

        #region designer files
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
            this.panelDocument.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new System.Drawing.Point(0, 0);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(1020, 500);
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
            this.panel1.Location = new System.Drawing.Point(3, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 450);
            this.panel1.TabIndex = 24;
            // 
            // DifferenceTextView
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCaption);
            this.Name = "DifferenceTextView";
            this.Size = new System.Drawing.Size(819, 486);
            this.Load += new System.EventHandler(this.DifferenceTextView_Load);
            this.VisibleChanged += new System.EventHandler(this.DifferenceTextView_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Implementation of IView

        /// <summary>
        /// Type of the view
        /// </summary>
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            get
            {
                // Reports this view as a text view to callers of IView.
                return ViewTypes.Text;
            }
        }
        #endregion

        #region Implementation of IViewPrint

        /// <summary>
        /// font to use for printing the text
        /// </summary>
        public System.Drawing.Font PrintFont
        {
            get
            {
                return _printFont;
            }
            set
            {
                // A new font changes Size and so every character-based x position on the next
                // paint. Graph controls keep the positions Load gave them.
                _printFont = value;
            }
        }
        /// <summary>
        /// left margin in 1/100 inch
        /// </summary>
        public int MarginX
        {
            get
            {
                // Used here as a pixel offset for the left text column, the scan table and the
                // scan graphs.
                return _nMarginX;
            }
            set
            {
                _nMarginX = value;
            }
        }
        /// <summary>
        /// upper margin in 1/100 inch
        /// </summary>
        public int MarginY
        {
            get
            {
                // Top pixel offset where the first painted text line starts.
                return _nMarginY;
            }
            set
            {
                _nMarginY = value;
            }
        }
        /// <summary>
        /// height of row for printing the text
        /// </summary>
        public int RowSize
        {
            get
            {
                return _rowSize;
            }
            set
            {
                // A new row size changes paint spacing. Graph positions already set in Load stay
                // where they are.
                _rowSize = value;
            }
        }

        /// <summary>
        /// scanResult will be inherited from classs ViewBase
        /// </summary>
        public new Verifier.SymbolResult.ScanResult ScanResult
        {
            get
            {
                return _scanresult;
            }
            set
            {
                // Setting this replaces the field only. The text blocks are rebuilt on the next
                // Reload, which reads the result from the document again when the owner is a
                // ScanDocument.
                _scanresult = value;
            }
        }

        /// <summary>
        /// print Document
        /// </summary>
        public System.Drawing.Printing.PrintDocument PrintDoc
        {
            get
            {
                return CreatePrintDocument();
            }
        }
        #endregion
    }
}
