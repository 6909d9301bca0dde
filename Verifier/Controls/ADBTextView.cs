/*
 * Renders one scan result's database (ADB) lookup report as a WinForms control, both on screen and
 * as a printable text document. Reload takes the ResultNode from the owner document and rescales
 * the layout numbers for the screen DPI. It then builds six cached section strings: contact,
 * header, code content, structure check, ADB info and comment. Each string is made of lines whose
 * cells are separated by tabs and may start with colour or size markers. panelDocument_Paint joins
 * the cached strings, reads them back line by line and places each cell using the five column
 * widths. The owner document's events, attached in Load and detached in Dispose, rebuild the
 * strings and repaint. CreatePrintDocument builds its own copy of the text through the same Create
 * methods, and ToText strips the markers for plain-text output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Drawing.Printing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Ixberel.IO;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>
    /// Load reads OwnerDocument without a null check, so the owner document must be assigned before
    /// the control is loaded. Most layout numbers below are instance fields that Reload changes in
    /// place.
    /// </summary>
    class ADBTextView : Verifier.Controls.ViewBase,IView, IViewPrint
    {
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The surface the report is painted on. Reload sets its height to the line count times the
        /// row pitch, and panel1 scrolls it.
        /// </summary>
        private System.Windows.Forms.UserControl panelDocument;
        /// <summary>
        /// Shows the owner document's title. ReloadTitel prefixes it with the not-saved symbol when
        /// the file has not been saved.
        /// </summary>
        private System.Windows.Forms.Label labelCaption;
        /// <summary>
        /// A container anchored on all four sides. Its AutoScroll lets a tall panelDocument be
        /// scrolled inside the control.
        /// </summary>
        private System.Windows.Forms.UserControl panel1;

        /// <summary>
        /// Detaches the three handlers that Load attached, so the owner document's events no longer
        /// call into a disposed control. It then clears the owner reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After the first call OwnerDocument is null, so a second Dispose call skips the
                // unsubscription instead of failing.
                if (OwnerDocument != null)
                {
                    OwnerDocument.CommentModified -= OwnerDocument_CommentModified;
                    OwnerDocument.ConfigurationChanged -= OwnerDocument_ConfigurationChanged;
                    OwnerDocument.TitleModified -= OwnerDocument_TitleModified;
                    OwnerDocument = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                // Reload only borrowed the result node from the owner document, so it is dropped.
                _scanresult = null;
            }
            // The base class is disposed whether disposing is true or false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the caption label at the top and panel1 below it, anchored on all sides, with
        /// panelDocument at panel1's origin. Layout is suspended while the controls are configured.
        /// panelDocument's Paint event is the only drawing path for the on-screen report.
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
            this.panel1.TabStop = true;
            // 
            // ADBTextView
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCaption);
            this.Name = "ADBTextView";
            this.Size = new System.Drawing.Size(819, 486);
            this.VisibleChanged += new System.EventHandler(this.ADBTextView_VisibleChanged);
            this.Load += new System.EventHandler(this.ADBTextView_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Layout properties
        /// <summary>
        /// Column widths in abstract units. They are passed as lengths to FormatString and
        /// converted to pixels as width × _printFont.Size / _displayFactor. With Arial 12 the five
        /// columns come to 267, 53, 107, 182 and 32 pixels (for example 25 × 12 / 1.12 = 267.86,
        /// truncated to 267). Reload multiplies them by the DPI factor.
        /// </summary>
        int _column_1_Length = 25;
        int _column_2_Length = 5;
        int _column_3_Length = 10;
        int _column_4_Length = 17;
        int _column_5_Length = 3;

        /// <summary>
        /// The pixel position of the first painted cell. Reload scales _nMarginX for horizontal
        /// DPI; _nMarginY is never scaled.
        /// </summary>
        int _nMarginX = 40;
        int _nMarginY = 40;
        /// <summary>
        /// The vertical pitch of a painted line. Lines whose first cell has the large marker
        /// advance 1.2 times this, so 20 becomes 24.
        /// </summary>
        int _rowSize = 20;
        /// <summary>
        /// Reload recomputes this as the left margin plus the full width of all columns in pixels.
        /// With default values that is 40 + 642 = 682. Paint uses it to place the demo overlay, and
        /// Reload uses it for the control's width.
        /// </summary>
        int _lineSize =600;

        /// <summary>
        /// The cached report sections filled by Reload. Paint, ToText and Reload's line count all
        /// join them in the same order: contact, header, code content, structure check, ADB info,
        /// comment.
        /// </summary>
        string _contactString = string.Empty;
        string _headerString = string.Empty;
        string _structureinfoString = string.Empty;
        string _adbinfoString = string.Empty;
        string _commentString = string.Empty;
        string _codeContent = string.Empty;

        /// <summary>
        /// The divisor that turns font size × column units into pixels. A larger value narrows
        /// every column and every wrap width at once.
        /// </summary>
        private float _displayFactor = 1.12f;
        #endregion
        /// <summary>
        /// Every width calculation reads _printFont.Size, so the 12-point font set here fixes the
        /// default column pixels until PrintFont is replaced.
        /// </summary>
        public ADBTextView()
        {
            InitializeComponent();
            _printFont = new System.Drawing.Font("Arial", 12);
        }

        /// <summary>
        /// Subscribes to the owner document's comment, configuration and title events before the
        /// first Reload, so later changes rebuild the view. Dispose removes these handlers.
        /// </summary>
        private void ADBTextView_Load(object sender, EventArgs e)
        {
            OwnerDocument.CommentModified += OwnerDocument_CommentModified;
            OwnerDocument.ConfigurationChanged += OwnerDocument_ConfigurationChanged;
            OwnerDocument.TitleModified += OwnerDocument_TitleModified;

            Reload();
        }

        /// <summary>
        /// When the control becomes visible, keyboard focus moves to the document panel.
        /// </summary>
        private void ADBTextView_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                panelDocument.Select();
            }
        }

        /// <summary>
        /// Reacts only when the event names this control's own owner document. The contact string
        /// is rebuilt inside a try so an exception from CreateContact is dropped and the full
        /// Reload still runs. Refresh then repaints panelDocument at once from the rebuilt strings.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                string action = e.ActionString;

                // Only actions whose text starts with "Comment" trigger ReloadComment here. Reload
                // below rebuilds every section either way.
                if (action.StartsWith("Comment"))
                {
                    ReloadComment();
                }

                try
                {
                    _contactString = CreateContact(OwnerDocument.Administrative, true, true);
                }
                catch{}

                Reload();
                panelDocument.Refresh();
            }
        }

        /// <summary>
        /// Updates the caption before the full rebuild. As in the comment handler, a failing
        /// CreateContact is ignored so that Reload and the repaint still happen.
        /// </summary>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                ReloadTitel();

                try
                {
                    _contactString = CreateContact(OwnerDocument.Administrative, true, true);
                }
                catch { }

                Reload();
                panelDocument.Refresh();
            }
        }

        /// <summary>
        /// A configuration change only reruns Reload, with no explicit Refresh afterwards.
        /// </summary>
        private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                Reload();
            }
        }

        #region IView

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid. The view
        /// always reports itself as the ADB type.
        /// </summary>
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            get
            {
                return ViewTypes.ADB;
            }
        }
        #endregion

        #region IViewPrint Members
        /// <summary>
        /// The font shared by screen painting and all width calculations. Replacing it through
        /// PrintFont does not rebuild anything; the new size takes effect on the next Reload or
        /// Paint.
        /// </summary>
        private Font _printFont;
        public Font PrintFont
        {
            get { return _printFont; }
            set { _printFont = value; }
        }

        /// <summary>
        /// MarginX and MarginY write the same fields that Reload scales for DPI. A value set here
        /// can therefore be multiplied again when the DPI factor next changes.
        /// </summary>
        public int MarginX
        {
            get { return _nMarginX; }
            set { _nMarginX = value; }
        }

        public int MarginY
        {
            get { return _nMarginY; }
            set { _nMarginY = value; }
        }

        /// <summary>
        /// The row pitch is also scaled by Reload when the vertical DPI factor changes.
        /// </summary>
        public int RowSize
        {
            get { return _rowSize; }
            set { _rowSize = value; }
        }

        /// <summary>
        /// Replaced on every successful Reload from the owner document's scan mapping. A value
        /// assigned through ScanResult lasts only until the next Reload for a scan document.
        /// </summary>
        private ResultNode _scanresult = null;
        public ResultNode ScanResult
        {
            get { return _scanresult; }
            set { _scanresult = value; }
        }

        /// <summary>
        /// Each read builds a new document through CreatePrintDocument, so the user print
        /// configuration is read again every time.
        /// </summary>
        public PrintDocument PrintDoc
        {
            get { return CreatePrintDocument(); }
        }

        #endregion

        #region Drawing
        /// <summary>
        /// Reads the joined sections line by line and splits each line on tabs. A line with one
        /// cell is drawn at the margin in the colour its marker names. With two cells, the value is
        /// left-aligned where column 2 starts. With three cells, the value is right-aligned to the
        /// end of column 3. With more cells, cells 1 to 4 are right-aligned to the ends of columns
        /// 2 to 5; FormatOneRow writes such five-cell rows. The catch is outside the loop, so an
        /// exception stops painting every later line.
        /// </summary>
        private void panelDocument_Paint(object sender, PaintEventArgs e)
        {
            int j = 0;
            string line = "";

            // The local holds _codeContent, which Reload fills from CreateHumanReadable. The
            // joining order matches Reload and ToText.
            string CenAnsiSingleEval = _codeContent;

            string documentContent = _contactString + _headerString + CenAnsiSingleEval;

            documentContent += _structureinfoString + _adbinfoString;
            documentContent += _commentString;
            StringReader strReader = new StringReader(documentContent);

            int nTmpY = _nMarginY;
            int nTmpX = _nMarginX;
            string sTmpText = string.Empty;
            Font drawingFont;
            // Bold and large variants use the print font's family at a fixed 12 and 14 points,
            // whatever size the print font has.
            Font drawingFontBold = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
            Font drawingFontLarge = new Font(_printFont.FontFamily, 14, FontStyle.Bold);
            StringFormat strFormat = new StringFormat();

            try
            {
                // The demo overlay is drawn before the report, so report text paints over it. It
                // sits at a quarter of _lineSize: x = 170 for the default 682, or 150 before the
                // first Reload. One copy is 50 pixels from the top and one 50 pixels from the
                // panel's bottom.
                if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
                {
                    Font fontDemo = new Font("Arial", 40, FontStyle.Italic);
                    e.Graphics.DrawString("D E M O", fontDemo, Brushes.Yellow, (int)(_lineSize * 0.25f), 50, strFormat);
                    e.Graphics.DrawString("D E M O", fontDemo, Brushes.Yellow, (int)(_lineSize * 0.25f), panelDocument.Height - 50, strFormat);
                }

                int nRowSize = _rowSize;
                while (true)
                {
                    line = strReader.ReadLine();

                    if (line == null)
                        break;

                    // Every line starts again at the left margin.
                    nTmpX = _nMarginX;

                    string[] sTab = line.Split('\t');
                    drawingFont = _printFont;
                    nRowSize = _rowSize;
                    // The large marker is tested first, so a cell carrying it never gets the bold
                    // check. Only the first cell's marker is stripped; later cells handle their
                    // own colour markers.
                    if (sTab[0].StartsWith(SpecialSymbols.LargeSymbol))
                    {
                        drawingFont = drawingFontLarge;
                        sTab[0] = sTab[0].Substring(SpecialSymbols.LargeSymbol.Length);
                        nRowSize = (int)(_rowSize * 1.2f);
                    }
                    else if (sTab[0].StartsWith(SpecialSymbols.BoldSymbol))
                    {
                        drawingFont = drawingFontBold;
                        sTab[0] = sTab[0].Substring(SpecialSymbols.BoldSymbol.Length);
                    }
                    if (sTab.Length > 1)
                    {
                        e.Graphics.DrawString(sTab[0], drawingFont, Brushes.Black, nTmpX, nTmpY, strFormat);
                        // The start of column 2: 40 + 267 = 307 pixels with default values.
                        nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                        if (sTab.Length == 2)
                        {
                            // In a two-cell row the value uses drawingFont, so a bold or large
                            // label also makes its value bold or large. A red marker turns the
                            // value red; any other value is drawn blue.
                            if(sTab[1].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                sTmpText = sTab[1].Substring(SpecialSymbols.RedSymbol.Length);
                                sTmpText = sTmpText.Trim();
                                nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                e.Graphics.DrawString(sTmpText, drawingFont, Brushes.Red, nTmpX, nTmpY, strFormat);        
                            }
                            else
                            {
                                sTmpText = sTab[1];
                                sTmpText = sTmpText.Trim();
                                nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                e.Graphics.DrawString(sTmpText, drawingFont, Brushes.Blue, nTmpX, nTmpY, strFormat);            
                            }
                        }
                        else if (sTab.Length == 3)
                        {
                            // A three-cell row ignores the middle cell and right-aligns the third
                            // to the end of column 3. With defaults that edge is 40 + 267 + 53 +
                            // 107 = 467, so a value 30 pixels wide starts at 437.
                            if(sTab[2].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                sTmpText = sTab[2].Substring(SpecialSymbols.RedSymbol.Length);
                                sTmpText = sTmpText.Trim();
                                nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) +
                                             (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                e.Graphics.DrawString(sTmpText, _printFont, Brushes.Red, nTmpX, nTmpY, strFormat);
                            }
                            else
                            {
                                sTmpText = sTab[2];
                                sTmpText = sTmpText.Trim();
                                nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) +
                                        (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                e.Graphics.DrawString(sTmpText, _printFont, Brushes.Blue, nTmpX, nTmpY, strFormat);
                            }
                        }
                        else
                        {
                            // A cell whose text ends in a space is skipped entirely. Column 2 ends
                            // at 40 + 267 + 53 = 360 pixels by default, and the cell is
                            // right-aligned to that edge.
                            if (!sTab[1].EndsWith(" "))
                            {
                                if (sTab[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    sTmpText = sTab[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) -
                                             TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Red, nTmpX, nTmpY, strFormat);
                                }
                                else
                                {
                                    sTmpText = sTab[1];
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) -
                                            TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Blue, nTmpX, nTmpY, strFormat);
                                }
                            }
                            // Right-aligned to the end of column 3, at 467 pixels by default.
                            if (!sTab[2].EndsWith(" "))
                            {
                                if (sTab[2].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    sTmpText = sTab[2].Substring(SpecialSymbols.RedSymbol.Length);
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) -
                                            TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Red, nTmpX, nTmpY, strFormat);
                                }
                                else
                                {
                                    sTmpText = sTab[2];
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) -
                                            TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Blue, nTmpX, nTmpY, strFormat);
                                }
                            }
                            // The column 4 edge, 467 + 182 = 649, is pulled in by another 10
                            // pixels, so the text ends near 639. Unmarked text here is drawn black
                            // rather than blue.
                            if (!sTab[3].EndsWith(" "))
                            {
                                if (sTab[3].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    sTmpText = sTab[3].Substring(SpecialSymbols.RedSymbol.Length);
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + 
                                            (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(sTmpText, _printFont).Width - 10;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Red, nTmpX, nTmpY, strFormat);
                                }
                                else
                                {
                                    sTmpText = sTab[3];
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + 
                                                (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(sTmpText, _printFont).Width - 10;
                                e.Graphics.DrawString(sTmpText, _printFont, Brushes.Black, nTmpX, nTmpY, strFormat);
                                }
                            }
                            // Right-aligned to the end of column 5, at 649 + 32 = 681 pixels by
                            // default.
                            if (!sTab[4].EndsWith(" "))
                            {
                                if (sTab[4].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    sTmpText = sTab[4].Substring(SpecialSymbols.RedSymbol.Length);
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + 
                                            (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Red, nTmpX, nTmpY, strFormat);
                                }
                                else
                                {
                                    sTmpText = sTab[4];
                                    sTmpText = sTmpText.Trim();
                                    nTmpX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + 
                                        (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(sTmpText, _printFont).Width;
                                    e.Graphics.DrawString(sTmpText, _printFont, Brushes.Blue, nTmpX, nTmpY, strFormat);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single-cell line is checked for the red, blue and brown markers in
                        // that order. The matched marker is removed before drawing; a line with
                        // none of them is drawn black as it stands.
                        if (line.StartsWith(SpecialSymbols.RedSymbol))
                        {
                            e.Graphics.DrawString(line.Substring(SpecialSymbols.RedSymbol.Length), _printFont, Brushes.Red, nTmpX, nTmpY, strFormat);
                        }
                        else if (line.StartsWith(SpecialSymbols.BlueSymbol))
                        {
                            e.Graphics.DrawString(line.Substring(SpecialSymbols.BlueSymbol.Length), _printFont, Brushes.Blue, nTmpX, nTmpY, strFormat);
                        }
                        else if (line.StartsWith(SpecialSymbols.BrownSymbol))
                        {
                            e.Graphics.DrawString(line.Substring(SpecialSymbols.BrownSymbol.Length), _printFont, Brushes.Brown, nTmpX, nTmpY, strFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(line, _printFont, Brushes.Black, nTmpX, nTmpY, strFormat);
                        }
                    }
                    j++;
                    // The large-row pitch chosen above applies only to this line; the next line
                    // resets it to _rowSize.
                    nTmpY += nRowSize;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion
        #region Text Creation

        /// <summary>
        /// Builds the contact block. An optional version line is followed by a blank line. Then,
        /// when companyPrinted is set, come the address fields: contact on its own line,
        /// "Department, Company" on one line, and "Street, City Country" on one line, then the
        /// note. A blank line follows if any of these were present. Responsible and order-number
        /// rows come last in label-tab-value form. For example, department "D" and company "C" give
        /// "D, C\n". Reload always passes true for both flags; printing reads the company flag from
        /// configuration.
        /// </summary>
        protected string CreateContact(AdministrativeData adminData,bool versionPrinted,bool companyPrinted)
        {
            StringBuilder strBuilder = new StringBuilder();
            bool exit = false;

            if (versionPrinted == true && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
            {
                strBuilder.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
            }

            if (companyPrinted == true)
            {
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Contact);
                    exit = true;
                }
                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    strBuilder.AppendFormat("{0}{1}", adminData.Department, ", ");
                    exit = true;
                }
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Company);
                    exit = true;
                }
                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    strBuilder.AppendFormat("{0}{1}", adminData.Street, ", ");
                    exit = true;
                }
                if (adminData.City != null && adminData.City != string.Empty)
                {
                    strBuilder.AppendFormat("{0} ", adminData.City);
                    exit = true;
                }
                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Country);
                    exit = true;
                }
                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Note);
                    exit = true;
                }
                // exit records whether any address field was written, so the separating blank line
                // appears only after a non-empty block.
                if (exit == true)
                {
                    strBuilder.Append("\n");
                }
            }

            exit = false;
            // Resetting exit lets the responsible and order-number rows get their own trailing
            // blank line, independently of the address block.
            if (adminData.Responsible != string.Empty)
            {
                string strName = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
                string strValue = adminData.Responsible;
                // With an alias, the value becomes the alias followed by the name in parentheses,
                // with no space: alias "ab" and name "X" give "ab(X)".
                if (adminData.UserAlias.Length > 0)
                {
                    strValue = adminData.UserAlias + "(" + strValue + ")";
                }
                strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(strName, _column_1_Length), strValue);

                // Only the user role at index 0 is printed.
                if (adminData.GetUserRole(0).Length > 0)
                {
                    strName = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(strName, _column_1_Length), adminData.GetUserRole(0));
                }

                exit = true;
            }

            if (adminData.Ordernumber != string.Empty)
            {
                // The wrap width covers columns 2 to 5: 35 × 12 / 1.12 = 375 pixels with default
                // values. This lets a long order number run over several rows in the value column.
                int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length+_column_5_Length) * _printFont.Size / _displayFactor);
                strBuilder.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
                                                                                adminData.Ordernumber,"","", _column_1_Length, nFontWidth, _printFont, false));

                exit = true;
            }

            if (exit == true)
            {
                strBuilder.Append("\n");
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Returns empty until a scan result is loaded. Otherwise it builds label-tab-value rows
        /// for measure date, device information, device serial number and calibration data, and
        /// ends with a line holding a single space.
        /// </summary>
        string CreateHeader()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string retStr = string.Empty;
            string paraName = "Date";
            Localizator.Translate("SymbolResult.Text.MeasureDate", ref paraName);
            paraName += ":";
            paraName = Verifier.SymbolResult.Functions.FormatString(paraName, _column_1_Length);
            paraName += "\t";
            string paraValue = DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
            retStr += paraName + paraValue + "\n";

            // Devices in the MLV family get separate device and verifier rows, each shown only
            // when its version is present. The device row carries DeviceVersion; the verifier row
            // carries the software version.
            if (_scanresult.DeviceType == DeviceTypes.DevMLV ||
                    _scanresult.DeviceType == DeviceTypes.DevMLVPlus ||
                    _scanresult.DeviceType == DeviceTypes.DevMLVCube ||
                    _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
            {
                if (_scanresult.DeviceVersion != null)
                {
                    paraName = "Device";
                    Localizator.Translate("SymbolResult.Text.Device", ref paraName);
                    paraName += ":";
                    paraName = Verifier.SymbolResult.Functions.FormatString(paraName, _column_1_Length);
                    paraName += "\t";
                    string strModel = DeviceType.Text(_scanresult.SerialNumber);
                    retStr += string.Format("{0}{1} (V.{2})\n", paraName, strModel, _scanresult.DeviceVersion.ToString());
                }
                if (_scanresult.SWVersion.SWVersion != null)
                {
                    paraName = "Verifier";
                    Localizator.Translate("SymbolResult.Text.Verifier", ref paraName);
                    paraName += ":";
                    paraName = Verifier.SymbolResult.Functions.FormatString(paraName, _column_1_Length);
                    paraName += "\t";
                    retStr += string.Format("{0}Software V.{1}\n", paraName, _scanresult.SWVersion.ToString());
                }
            }
            else
            {
                // Other devices get one device row whose parenthesised version is the software
                // version, with no null check on it.
                paraName = "Device";
                Localizator.Translate("SymbolResult.Text.Device", ref paraName);
                paraName += ":";
                paraName = Verifier.SymbolResult.Functions.FormatString(paraName, _column_1_Length);
                paraName += "\t";
                string strModel = DeviceType.Text(_scanresult.SerialNumber);
                retStr += string.Format("{0}{1} (V.{2})\n", paraName, strModel, _scanresult.SWVersion.ToString());
            }

            paraName = "Device Serial Number";
            Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref paraName);
            paraName += ":";
            paraName = Verifier.SymbolResult.Functions.FormatString(paraName, _column_1_Length);
            paraName += "\t";
            retStr += string.Format("{0}{1}\n", paraName, _scanresult.SerialNumberText);

            // Calibration rows are wrapped to columns 2 to 5, 375 pixels with default values, by
            // the shared helper on Single2DTextView.
            int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            retStr += Single2DTextView.CreateCalibrationInfoString(_scanresult, _printFont, _column_1_Length, nFontWidth);

            retStr += " \n";
            return retStr;
        }

        /// <summary>
        /// Returns empty unless a structure check exists with a status other than None. In that
        /// case no code content is shown even when HumanRead text exists. Otherwise it gives a
        /// large symbology row and the human-readable code content.
        /// </summary>
        string CreateHumanReadable()
        {
            string retStr = string.Empty;
            string tmpStr = string.Empty;

            if (_scanresult == null)
            {
                return string.Empty;
            }

            if (_scanresult.StructureCheck == null || _scanresult.StructureCheck.CheckStatus == ResultStatus.None)
            {
                return string.Empty;
            }

            if (_scanresult.Symbology != Symbologies.None)
            {
                retStr = "Symbology";
                Localizator.Translate("SymbolResult.Text.Symbology", ref retStr);
                retStr += ":";
                retStr = Verifier.SymbolResult.Functions.FormatString(retStr, _column_1_Length);
                retStr += "\t";
                // A non-empty SymbologyName is preferred to the enum name. Either one is the text
                // passed by reference to the translator, whose key is always built from the enum
                // name.
                string symbologyType = string.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName;
                Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref symbologyType);
                // The large marker goes in front of the whole label cell. Paint then draws both
                // label and value at 14-point bold and advances 1.2 rows.
                retStr = SpecialSymbols.LargeSymbol + retStr + symbologyType;
                tmpStr += retStr + "\n";
            }

            if (_scanresult.HumanRead != null && _scanresult.HumanRead.Length > 0)
            {
                int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

                // A failing status light marks the content red. Wrapping is measured with a
                // 14-point bold font at 375 − 5 = 370 pixels, matching the large style Paint will
                // use.
                string strCenMargin = (_scanresult.StatusLight == ResultLights.Fail) ? SpecialSymbols.RedSymbol : "";
                retStr = Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
                                                                                _scanresult.HumanRead, SpecialSymbols.LargeSymbol, strCenMargin,
                                                                                _column_1_Length, nFontWidth - 5, new System.Drawing.Font(_printFont.FontFamily, 14, FontStyle.Bold), true);
                tmpStr += retStr + "\n";
            }
            return tmpStr;
        }

        /// <summary>
        /// Returns empty under the same conditions as CreateHumanReadable. Otherwise it produces
        /// the check's label line, then each field's value and description with its errors. A
        /// summary row with Pass or Fail follows, then the list of overall errors, and finally a
        /// line holding a single space.
        /// </summary>
        string CreateStructureCheckInfo()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            if (_scanresult.StructureCheck == null || _scanresult.StructureCheck.CheckStatus == ResultStatus.None)
            {
                return string.Empty;
            }

            // Pixel widths with default values: the full width is 642, column 1 is 267, and
            // columns 2 to 5 together are 375.
            int nFontWidth = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            string retStr = string.Empty;
            string rowStr = _scanresult.StructureCheck.TextLabel + "\n";
            int nCol1Width = (int)(_column_1_Length * _printFont.Size / _displayFactor);
            int nCol2Width = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            int index = 0;
            const string strBackgroundSymblo = "   ";

            // A Graphics from the panel is used only to measure text when fitting table items.
            Graphics g = panelDocument.CreateGraphics();

            for (int i = 0; i < _scanresult.StructureCheck.Fields.Count; i++)
            {
                index = i + 1;
                // Fields are numbered from 1 behind a three-space indent: a first field with value
                // "ABC" becomes "   1) ABC".
                retStr = strBackgroundSymblo + index.ToString() + ") " + _scanresult.StructureCheck.Fields[i].Value;
                retStr = SymbologyAndContent.FormatStringInTableItem(g, retStr, _printFont, nCol1Width, true);
                rowStr += retStr + "\t";

                // A field's Term takes precedence. Without one, structure checks show only the
                // ValueID; other checks show "ValueID: Value".
                if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[i].Term))
                {
                    if (_scanresult.StructureCheck.IsStructureCheck)
                    {
                        retStr = _scanresult.StructureCheck.Fields[i].ValueID;
                    }
                    else
                    {
                        retStr = _scanresult.StructureCheck.Fields[i].ValueID;
                        retStr += ": ";
                        retStr += _scanresult.StructureCheck.Fields[i].Value;
                    }
                }
                else
                {
                    retStr = _scanresult.StructureCheck.Fields[i].Term;
                }

                retStr = SymbologyAndContent.FormatStringInTableItem(g, retStr, _printFont, nCol2Width, true);
                rowStr += retStr + "\n";

                // error message
                retStr = "";
                string strTmp = "";
                // The legacy Errors list takes precedence. A field's ErrorsV2 are printed only
                // when it has no legacy errors. The fallback text shows the ID in hex, so ID 26
                // gives "#Unknown Error 0x1A#". The messages are joined with line breaks, and one
                // more break follows the last.
                if (_scanresult.StructureCheck.Fields[i].Errors.Count > 0)
                {
                    ErrorMessage thisError = _scanresult.StructureCheck.Fields[i].Errors[0];
                    strTmp = "#Unknown Error 0x" + thisError.MessageID.ToString("X") + "#";
                    Localizator.Translate("SymbolResult.ErrorMsg." + thisError.MessageID.ToString(), ref strTmp);
                    strTmp = SpecialSymbols.RedSymbol + strBackgroundSymblo + strTmp;
                    retStr += strTmp;
                    for (int j = 1; j < _scanresult.StructureCheck.Fields[i].Errors.Count; j++)
                    {
                        retStr += "\n";
                        thisError = _scanresult.StructureCheck.Fields[i].Errors[j];
                        strTmp = "#Unknown Error 0x" + thisError.MessageID.ToString("X") + "#";
                        Localizator.Translate("SymbolResult.ErrorMsg." + thisError.MessageID.ToString(), ref strTmp);
                        strTmp = SpecialSymbols.RedSymbol + strBackgroundSymblo + strTmp;
                        retStr += strTmp;
                    }
                    rowStr += retStr + "\n";
                }
                else if (_scanresult.StructureCheck.Fields[i].ErrorsV2.Count > 0)
                {
                    // Each V2 message is wrapped to 642 − 10 = 632 pixels. Every wrapped line gets
                    // its own marker: brown for warnings, red for errors.
                    List<string> txtLines = new List<string>();

                    for (int j = 0; j < _scanresult.StructureCheck.Fields[i].ErrorsV2.Count; j++)
                    {
                        ErrorMessageV2 thisError = _scanresult.StructureCheck.Fields[i].ErrorsV2[j];
                        strTmp = ResultNode.CreateErrorMessageV2(_scanresult, thisError, -1);
                        txtLines.Clear();
                        Functions.GetTextsPerLine(null, strTmp, _printFont, nFontWidth - 10, false, ref txtLines);
                        for (int n = 0; n < txtLines.Count; n++)
                        {
                            string strCenMargin = thisError.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
                            strTmp = strCenMargin + strBackgroundSymblo + txtLines[n] + "\n";
                            retStr += strTmp;
                        }
                    }
                    rowStr += retStr;
                }
            }

            // rowStr always starts with the label line, so the summary row is always added. It
            // puts Pass or Fail in the right value cell, red when the check has an error, with a
            // blank tolerance and a single-space grade.
            if (rowStr.Length > 0)
            {
                retStr = FormatOneRow(_scanresult.StructureCheck.TextLabelShort, "", "", "",
                                      _scanresult.StructureCheck.IsError ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") :
                                                                            Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"),
                                      "", "", " ", false, _scanresult.StructureCheck.IsError, _scanresult.StructureCheck.CheckStatus, _scanresult.StructureCheck.IsError);
                rowStr += retStr;
            }

            // Overall errors follow the same rule: the legacy list if it has entries, otherwise
            // the V2 list. Each message is indexed by its position and marked red.
            if (_scanresult.StructureCheck.Errors.Count > 0)
            {
                retStr = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref retStr);
                rowStr += retStr + ":\n";
                for (int i = 0; i < _scanresult.StructureCheck.Errors.Count; i++)
                {
                    ErrorMessage thisError = _scanresult.StructureCheck.Errors[i];
                    retStr = ResultNode.CreateErrorMessage(thisError, i, _scanresult);
                    retStr = SpecialSymbols.RedSymbol + retStr;
                    rowStr += retStr;
                }
            }
            else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
            {
                retStr = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref retStr);
                rowStr += retStr + ":\n";
                for (int i = 0; i < _scanresult.StructureCheck.ErrorsV2.Count; i++)
                {
                    ErrorMessageV2 thisError = _scanresult.StructureCheck.ErrorsV2[i];
                    retStr = ResultNode.CreateErrorMessageV2(_scanresult, thisError, i);
                    retStr = SpecialSymbols.RedSymbol + retStr;
                    rowStr += retStr;
                }
            }
            rowStr += " \n";

            return rowStr;
        }

        /// <summary>
        /// Returns empty when there is no scan result, no ADB result, or the ADB status is None.
        /// Only the first dataset is reported. Labels from DatasetGWW are used when non-empty;
        /// otherwise translated defaults are used. The section ends with an "Article look up" row,
        /// an optional value row and a blank line.
        /// </summary>
        string CreateADBInfo()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            if (_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == ResultStatus.None)
            {
                return string.Empty;
            }

            StringBuilder strBuilder = new StringBuilder();

            strBuilder.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));
            // With no datasets, the heading goes straight to the lookup row.
            if (_scanresult.ADBResult.Datasets.Count > 0)
            {
                // The Single2D measure type labels the first two rows as serial number and
                // trigger. Other types use barcode and layout, and the second value switches from
                // Trigger to Layout to match.
                strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", (_scanresult.MeasureType == MeasureTypes.Single2D) ? Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number") : Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), _column_1_Length), _scanresult.ADBResult.Datasets[0].BarCode);
                strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", (_scanresult.MeasureType == MeasureTypes.Single2D) ? Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger") : Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")), _column_1_Length), (_scanresult.MeasureType == MeasureTypes.Single2D) ? _scanresult.ADBResult.Datasets[0].Trigger : _scanresult.ADBResult.Datasets[0].Layout);
                // With an offer type, both the label and the value carry a bracketed suffix:
                // "Offer [type label]:" and then the offer value with the type in brackets.
                if (_scanresult.ADBResult.Datasets[0].Offer != null)
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType))
                    {
                        strBuilder.AppendFormat("{0}\t{1} [{2}]\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0} [{1}]:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"), !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.OfferTypeLabel) ? _scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")), _column_1_Length), _scanresult.ADBResult.Datasets[0].Offer, _scanresult.ADBResult.Datasets[0].OfferType);
                    }
                    else
                    {
                        strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), _column_1_Length), _scanresult.ADBResult.Datasets[0].Offer);
                    }
                }

                // Long free-text fields are wrapped over several rows of the value column, 375
                // pixels wide with default values.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
                {
                    string tmpStr = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
                    int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                    strBuilder.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tmpStr, _scanresult.ADBResult.Datasets[0].Description, "", "", _column_1_Length, nFontWidth, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Price))
                {
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.PriceLabel) ? _scanresult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")), _column_1_Length), _scanresult.ADBResult.Datasets[0].Price);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Condition))
                {
                    string tmpStr = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ConditionLabel) ? _scanresult.ADBResult.DatasetGWW.ConditionLabel : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
                    int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                    strBuilder.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tmpStr, _scanresult.ADBResult.Datasets[0].Condition, "", "", _column_1_Length, nFontWidth, _printFont, false));
                }


                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription1))
                {
                    string tmpStr = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
                    int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                    strBuilder.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tmpStr, _scanresult.ADBResult.Datasets[0].AdditionalDesription1, "", "", _column_1_Length, nFontWidth, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription2))
                {
                    string tmpStr = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
                    int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                    strBuilder.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tmpStr, _scanresult.ADBResult.Datasets[0].AdditionalDesription2, "", "", _column_1_Length, nFontWidth, _printFont, false));

                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription3))
                {
                    string tmpStr = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
                    int nFontWidth = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                    strBuilder.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tmpStr, _scanresult.ADBResult.Datasets[0].AdditionalDesription3, "", "", _column_1_Length, nFontWidth, _printFont, false));

                }

                // When both validity bounds are set they share one row as "from, <valid-to label>
                // to". For example "A" and "B" give "A, Valid to B" under the default label.
                // Otherwise each present bound gets its own row.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom) && !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                {
                    strBuilder.AppendFormat("{0}\t{1}, {2} {3}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length), _scanresult.ADBResult.Datasets[0].ValidFrom, !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _scanresult.ADBResult.Datasets[0].ValidTo);
                }
                else
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom))
                    {
                        strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length), _scanresult.ADBResult.Datasets[0].ValidFrom);
                    }
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                    {
                        strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _column_1_Length), _scanresult.ADBResult.Datasets[0].ValidTo);
                    }
                }

                // Each date field appears only when its text is non-empty, in a fixed order:
                // production, due, packaging, best-before, expiration.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ProductDates))
                {
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), _column_1_Length), _scanresult.ADBResult.Datasets[0].ProductDates);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].DueDates))
                {
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), _column_1_Length), _scanresult.ADBResult.Datasets[0].DueDates);

                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].PackDates))
                {
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), _column_1_Length), _scanresult.ADBResult.Datasets[0].PackDates);

                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].BestBeforDates))
                {
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), _column_1_Length), _scanresult.ADBResult.Datasets[0].BestBeforDates);

                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ExpirationDates))
                {
                    strBuilder.AppendFormat("{0}\t{1}\n", Verifier.SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), _column_1_Length), _scanresult.ADBResult.Datasets[0].ExpirationDates);
                }
            }

            // The lookup row shows Found or Not found in the right value cell, red when not found,
            // with a single-space tolerance. The grade text comes from FormatGrade and is marked
            // red when the grade is 0. FormatOneRow shows it only when ResultStati allows.
            strBuilder.Append(FormatOneRow("Article look up", "SymbolResult.Text.ADB.LookUp", "", " ",
                                            _scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound ? Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found") : Localizator.Translate("SymbolResult.Text.Light.Found", "Found"), "", " ",
                                            _scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()),
                                            false, _scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound, _scanresult.ADBResult.ResultStati, _scanresult.ADBResult.Grade == 0));

            // The value row is shown only when the flags IsParam and Calculate are set in
            // ValueStatus (None adds no bit).
            if ((_scanresult.ADBResult.ValueStatus & (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate)) == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
            {
                // Pass or Fail depends only on whether ValueGrade is zero, and a zero grade also
                // marks the grade cell red.
                strBuilder.Append(FormatOneRow("Value", "SymbolResult.Text.ADB.Value", "", " ",
                                                _scanresult.ADBResult.ValueGrade == 0 ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") : Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), "", " ",
                                                _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString()),
                                                false, _scanresult.ADBResult.ValueGrade == 0, _scanresult.ADBResult.ValueStatus, _scanresult.ADBResult.ValueGrade == 0));
            }
            strBuilder.Append("\n");

            return strBuilder.ToString();
        }

        /// <summary>
        /// Returns empty without a scan result or when the DemoMode feature is absent. Otherwise it
        /// returns two translated notice lines followed by a line holding a single space.
        /// </summary>
        string CreateCenAnsiSingleEval()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string strReturn = string.Empty;
            string paraValue = "";
            if (LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
            {
                paraValue = "Demonstration unit, not for sale";
                Localizator.Translate("SymbolResult.Text.DemoUnit", ref paraValue);
                strReturn += paraValue + "\n";

                paraValue = "For internal evaluation purposes only";
                Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref paraValue);
                strReturn += paraValue + "\n";

                strReturn += " \n";
            }

            return strReturn;
        }

        /// <summary>
        /// Builds one five-cell row: the translated name padded to column 1, the left value in
        /// column 2, and the right value in column 3. When there is no left value, the right value
        /// is padded to columns 2 and 3 together. Tolerance goes in column 4 and grade in column 5.
        /// The right value stays in the third cell either way, and Paint right-aligns that cell to
        /// the end of column 3. Error flags add the red marker through FormatErrorValue.
        /// </summary>
        string FormatOneRow(string parametername, string translateKey, string nameSuffix, string paravalueleft, string paravalueright, string valueSuffix, string paratolerance, string grade,bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus,bool isGradeError)
        {
            string strReturn = "";
            strReturn = parametername;
            Localizator.Translate(translateKey, ref strReturn); 
            strReturn = strReturn + nameSuffix + ":";
            strReturn = Verifier.SymbolResult.Functions.FormatString(strReturn, _column_1_Length);
            strReturn += "\t";
            // null, "" and a single space all count as no value and leave the cell empty between
            // its tabs.
            if (paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
            {
                strReturn += FormatErrorValue(Verifier.SymbolResult.Functions.FormatString(paravalueleft + valueSuffix, _column_2_Length, 1), isValueLeftError);
            }
            strReturn += "\t";
            if (paravalueright != null && paravalueright != "" && paravalueright != " ")
            {
                if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
                {
                    // With no left value the padding width is 5 + 10 = 15 units.
                    strReturn += FormatErrorValue(Verifier.SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_2_Length + _column_3_Length, 1), isValueRightError);
                }
                else
                {
                    strReturn += FormatErrorValue(Verifier.SymbolResult.Functions.FormatString(paravalueright + valueSuffix, _column_3_Length, 1), isValueRightError);
                }
            }
            strReturn += "\t";

            // Tolerance is always padded and is never marked red.
            strReturn += Verifier.SymbolResult.Functions.FormatString(paratolerance, _column_4_Length, 1); 

            strReturn += "\t";
            // The grade is blank unless the status is exactly Result_On or has the Grade flag
            // set.
            if (paraStatus != ResultStatus.Result_On && (paraStatus & ResultStatus.Grade) == 0)
            {
                // A hidden grade is still padded from a single space, so the row keeps all five
                // cells.
                strReturn += Verifier.SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
            }
            else
            {
                strReturn += FormatErrorValue(Verifier.SymbolResult.Functions.FormatString(grade, _column_5_Length, 1), isGradeError);
            }
            strReturn += "\n";

            return strReturn;
        }

        /// <summary>
        /// Whitespace-only values are returned unmarked. Any other value gets the red marker in
        /// front only when isError is set.
        /// </summary>
        string FormatErrorValue(string value,bool isError)
        {
            string ret = value;
            if (ret.Trim() == "")
                return value;

            if(isError)
            {
                ret = SpecialSymbols.RedSymbol + ret;
            }

            return ret;
        }

        /// <summary>
        /// Formats a tolerance range with a unit suffix. "-5" and "5" with "%" give "-5%/+5%"; "1"
        /// and "3" with no suffix give "1/3". Only a minimum of "2" gives "min 2", only a maximum
        /// gives "max …", and with neither the result is a single space.
        /// </summary>
        string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            string retstr = "";
            if (paraMin != null && paraMax != null)
            {
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    retstr = paraMin + suffix + "/+" + paraMax + suffix;
                }
                else
                {
                    retstr = paraMin + suffix + "/" + paraMax + suffix;
                }
            }
            else if (paraMin != null && paraMax == null)
            {
                retstr = "min";
                retstr = retstr + " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                retstr = "max";
                retstr = retstr + " " + paraMax + suffix;
            }
            else
            {
                retstr = " ";
            }
            return retstr;
        }

        /// <summary>
        /// Adds underscores until the measured width first exceeds width. The result is therefore
        /// just wider than width, and at least one underscore even when width is zero or negative.
        /// </summary>
        string CreateSeparatorLine(int width, Font printFont)
        {
            string ret = string.Empty;

            do
            {
                ret += "_";
            } while (TextRenderer.MeasureText(ret, printFont).Width <= width);

            return ret;
        }
        #endregion

        #region Print
        /// <summary>
        /// Builds a print document from the current _scanresult without calling Reload; each Create
        /// method returns empty while it is null. The version line is always printed. The company
        /// block depends on user configuration. The header holds contact and device rows, and the
        /// body holds code content, structure check, ADB info and comment.
        /// </summary>
        public PrintDocument CreatePrintDocument()
        {
            TextPrintDocument retDocument = new TextPrintDocument();

            bool versionPrinted = true;
            bool companyPrinted = false;

            if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
            {
                // The demo state is passed on as 1 or 0.
                retDocument.IsDemoResult = 1;
            }
            else
            {
                retDocument.IsDemoResult = 0;
            }

            try
            {
                // A missing PRINT node or attribute, or text that bool.Parse cannot read, falls
                // back to false for the company block.
                companyPrinted = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception)
            {
                companyPrinted = false;
            }

            retDocument.HeaderString = CreateContact(OwnerDocument.Administrative, versionPrinted, companyPrinted) + CreateHeader();

            try
            {
                // Header repetition falls back to false on any failure, while the file-name footer
                // below falls back to true.
                retDocument.IsHeaderRepeat = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                retDocument.IsHeaderRepeat = false;
            }

            try
            {
                retDocument.IsFileNameAtFooter = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                retDocument.IsFileNameAtFooter = true;
            }

            retDocument.PrintString = CreateHumanReadable() + CreateStructureCheckInfo() + CreateADBInfo();

            // The comment is rendered again here. ReloadComment reads _scanresult.Symbology
            // whenever the owner document has a comment.
            retDocument.PrintString += ReloadComment();

            string strTitle = this.OwnerDocument.Title;
            retDocument.DocumentName = strTitle;
            retDocument.ViewType = "TextReport";
            return retDocument;
        }

        /// <summary>
        /// Switches to the print language setting, which the finally block always restores. It
        /// shows a print dialog seeded with the stored printer settings and, on OK, saves the
        /// chosen settings before printing. A failed save adds a message but printing still goes
        /// ahead. Every error is gathered into one message, shown after the language is restored.
        /// </summary>
        public void ShowPrintDialog()
        {
            string printerrorMsg = "";
            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                PrintDialog dlgPrint = new PrintDialog();
                dlgPrint.Document = CreatePrintDocument();

                PrinterSettingHelper.ReadSetting();
                dlgPrint.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                DialogResult printResult = dlgPrint.ShowDialog(this);
                if (printResult == DialogResult.OK)
                {
                    // The chosen settings are stored first, so the save below and the document's
                    // settings both use what the user picked.
                    PrinterSettingHelper.MyPrinterSetting = dlgPrint.PrinterSettings;
                    bool bOtherpara = false;
                    bool result = PrinterSettingHelper.SaveSetting(ref bOtherpara);
                    if (!result)
                    {
                        printerrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
                        printerrorMsg += "\n\n";
                    }
                    PrintDocument pddocument = dlgPrint.Document;
                    pddocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                    // Page settings are read onto the document only after its printer settings are
                    // assigned, and the document is passed by reference.
                    PrinterSettingHelper.ReadPageSetting(ref pddocument);

                    pddocument.Print();
                }
            }
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                // The print error is appended, so a message about a failed settings save is kept
                // in front of it.
                printerrorMsg += Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
                if (printerrorMsg.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, printerrorMsg, MessageTypes.Error, false);
                }
            }
        }

        /// <summary>
        /// Prints straight to the stored printer with stored page settings and no dialog. Language
        /// setting and error reporting work as in ShowPrintDialog.
        /// </summary>
        public void Print()
        {
            string printerrorMsg = "";

            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                PrintDocument pddocument = CreatePrintDocument();

                PrinterSettingHelper.ReadSetting();
                pddocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref pddocument);

                pddocument.Print();
            }
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                printerrorMsg = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
                if (printerrorMsg.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, printerrorMsg, MessageTypes.Error, false);
                }
            }
        }

        /// <summary>
        /// Builds the same document with stored printer and page settings and shows it in a modal
        /// preview. Printing from the preview depends on that dialog.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            string printerrorMsg = "";
            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                PrintPreviewDialog dlgPrintPreview = new PrintPreviewDialog();
                PrintDocument pddocument = CreatePrintDocument();

                PrinterSettingHelper.ReadSetting();
                pddocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref pddocument);

                dlgPrintPreview.Document = pddocument;
                dlgPrintPreview.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                printerrorMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + ex.Message);
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
                if (printerrorMsg.Length > 0)
                {
                    OwnerDocument.DocumentManager.ShowErrorMessage(null, printerrorMsg, MessageTypes.Error, false);
                }
            }

        }
        /// <summary>
        /// Prints the same text report as Print; no screen image is involved.
        /// </summary>
        public void PrintCaptureScreen()
        {
            Print();
        }

        #endregion

        #region Clipboard
        /// <summary>
        /// Joins the sections in paint order and removes all seven markers from anywhere in each
        /// line. Tabs and FormatString padding stay, and lines are joined with "\n". The result
        /// reflects the cached strings of the last Reload and event updates.
        /// </summary>
        public string ToText()
        {
            string line = "";
            string retrunString = "";
            string documentContent = _contactString+_headerString+_codeContent+_structureinfoString+_adbinfoString + _commentString;
            StringReader strReader = new StringReader(documentContent);
            while (true)
            {
                line = strReader.ReadLine();

                if (line == null)
                    break;

                line = line.Replace(SpecialSymbols.RedSymbol, string.Empty);
                line = line.Replace(SpecialSymbols.BlueSymbol, string.Empty);
                line = line.Replace(SpecialSymbols.BoldSymbol, string.Empty);
                line = line.Replace(SpecialSymbols.BrownSymbol, string.Empty);
                line = line.Replace(SpecialSymbols.LargeSymbol, string.Empty);
                line = line.Replace(SpecialSymbols.SmallSymbol, string.Empty);
                line = line.Replace(SpecialSymbols.TableSymbol, string.Empty);
                retrunString += line + "\n";
            }
            return retrunString;
        }

        #endregion

        /// <summary>
        /// Leaves everything unchanged when there is no owner document, the owner is neither kind
        /// of scan document, or its mapping is null. Otherwise it hides the control and applies DPI
        /// scaling. It rebuilds the caption and every cached section, sizes the panel and the
        /// control from the line count, and shows the control again.
        /// </summary>
        public override void Reload()
        {
            int lineNumber = 0;
            string sLine;
            string documentContent = string.Empty;

            #region Read Model

            if (OwnerDocument == null)
                return;

            if (OwnerDocument is ScanDocument)
            {
                _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping;
            }
            else if (OwnerDocument is IndividualScanDocument)
            {
                _scanresult = (OwnerDocument as IndividualScanDocument).ScanResultMapping;
            }
            else
                return;

            if (_scanresult == null)
                return;

            Hide();

            float factor;
            float currentDpi = GetDpiX();

            // Scaling multiplies the current values and runs only when the factor differs from the
            // stored one. A factor of 1.5 turns the columns 25, 5, 10, 17, 3 into 37, 7, 15, 25, 4
            // and the margin 40 into 60.
            if (currentDpi != _defaultDpi)
            {
                factor = currentDpi / _defaultDpi;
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

            // The vertical factor scales the row pitch (20 becomes 30 at 1.5) and the inherited
            // codeword table height.
            currentDpi = GetDpiY();
            if (currentDpi != _defaultDpi)
            {
                factor = currentDpi / _defaultDpi;
                if (_dpiFactorY != factor)
                {
                    _dpiFactorY = factor;

                    _rowSize = (int)(_rowSize * factor);
                    _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * factor);
                }
            }
  
            // Recomputed on every reload from the possibly scaled columns and the current font
            // size: 40 + 642 = 682 with default values.
            _lineSize = _nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            ReloadTitel();

            _contactString = CreateContact(OwnerDocument.Administrative, true, true);
            _headerString = CreateHeader();
            // The structure check is built before the code content but placed after it, so only
            // the joining order decides the report order.
            _structureinfoString = CreateStructureCheckInfo();
            _adbinfoString = CreateADBInfo();
            _codeContent = CreateHumanReadable();
            _commentString = ReloadComment();

            documentContent = _contactString+_headerString+_codeContent+_structureinfoString+ _adbinfoString + _commentString;

            StringReader strReader = new StringReader(documentContent);

            #endregion
            while (true)
            {
                sLine = strReader.ReadLine();

                if (sLine == null)
                    break;

                lineNumber++;

            }
            // Ten rows of spare height are added, so 50 report lines give a 60 × 20 = 1200-pixel
            // panel with default values.
            lineNumber += 10;

            panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width, lineNumber * _rowSize);

            // The control is made 600 pixels wider than the report line and as tall as the panel.
            SetBounds(Location.X, Location.Y, _lineSize+600, lineNumber * _rowSize);

            panelDocument.Select();
            Show();
        }

        /// <summary>
        /// Renders the owner document's comment through a temporary UserComment control. Every line
        /// is prefixed with the blue marker and wrapped to the full width, 642 pixels with default
        /// values. It returns empty when there is no owner or no comment. The GS1 flag comes from
        /// the loaded scan result's symbology.
        /// </summary>
        private string ReloadComment()
        {
            string commentString = "";
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                UserComment commentControl = new UserComment();
                commentControl.Comment = OwnerDocument.Comment;
                commentControl.IsGS1Code = Functions.IsGS1Code(_scanresult.Symbology);
                commentControl.Reload();

                int nFontWidth = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                commentString = commentControl.ToText(_printFont, SpecialSymbols.BlueSymbol, nFontWidth);
            }
            else
            {
                commentString = string.Empty;
            }

            return commentString;
        }

        /// <summary>
        /// Sets the caption to the document title. The not-saved symbol is put in front when
        /// CreateFileNameString reports the file as unsaved. Any exception there is dropped, so the
        /// caption keeps the plain title.
        /// </summary>
        private void ReloadTitel()
        {
            if (OwnerDocument != null)
            {
                labelCaption.Text = OwnerDocument.Title;
            }
            try
            {
                bool isNotSaved = false;
                Single2DTextView.CreateFileNameString(OwnerDocument, ref isNotSaved);

                if (isNotSaved)
                    labelCaption.Text = Verifier.Device.BasicFunctions.NotSavedSymbol + labelCaption.Text;
            }
            catch { }
        }
    }
}
