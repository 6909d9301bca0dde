/*
 * Shows a scan result's symbology and decoded content in a one-line header, and expands on demand
 * into a representation chooser plus a scrollable panel of codewords, interpretation strings,
 * structure-check and scan-link results. Assigning ScanResult runs Reload(-1), which refills the
 * combo box, header text and layout. Picking a representation writes the raw content string into
 * textCodeContent.Tag, has FormatContentText wrap it for display, and calls Reload with that
 * index. Reload then sizes panelTable through a measuring pass of CreatePanelTable with no
 * Graphics. panelTable_Paint runs the same method with a real Graphics, so measuring and drawing
 * follow one layout path. Expanding and collapsing are driven by focus changes and by clicks on
 * the two header text boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Verifier.SymbolResult;
using Verifier.Device;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    public partial class SymbologyAndContent : UserControl
    {
        /// <summary>
        /// True when the header should show labelMulti with a "n &lt;total&gt;" or "n / total"
        /// counter. Reload sets it from the result's measure type or its parent, and then lays the
        /// header out with or without that label.
        /// </summary>
        bool _isIndividual;
        /// <summary>
        /// Set by the constructor and OnEnter. The first click on either header text box after that
        /// only clears it. This keeps the click that gave focus, which already expanded the control
        /// in OnEnter, from collapsing it again.
        /// </summary>
        bool _ignoreContentClick;
        /// <summary>
        /// While true, comboBoxRepresentation_SelectedIndexChanged only updates the content text
        /// and skips its own Reload and expand step. It stays true from construction until the
        /// first ScanResult assignment has finished its Reload(-1), so combo events raised by
        /// clearing or filling the list do not reload recursively.
        /// </summary>
        bool _startUp;

        /// <summary>
        /// The result being shown. When null, Reload, CreatePanelTable and the representation
        /// handler return early without changing the display.
        /// </summary>
        private ResultNode _scanResult;

        /// <summary>
        /// Divisor applied to widths before truncating structure-check text, so strings are cut to
        /// a narrower budget than the rectangle they are drawn in; with _itemLen at 300 the budget
        /// is (int)(300 / 1.12) = 267 px.
        /// </summary>
        private float _displayFactor = 1.12f;

        /// <summary>
        /// Collapsed height of the whole control and of each header control. The click handlers
        /// treat any Height above this value as expanded.
        /// </summary>
        private int _originalLabelSymbologyHeight = 25;
        /// <summary>
        /// Fixed height of panelOut. When CreatePanelTable reports a taller table, Reload narrows
        /// the table to make room for a vertical scrollbar.
        /// </summary>
        private static int PanelOutMaxHeight = 480;

        /// <summary>
        /// Row heights for headings and for single text lines in CreatePanelTable. Reload
        /// multiplies both by the Y DPI factor whenever that factor changes, so at 120 DPI (factor
        /// 1.25) they become 37 and 25.
        /// </summary>
        private int _iBigFontLineHeight = 30;
        private int _iSmallFontLineHeight = 20;

        /// <summary>
        /// Width of the left column of structure-check rows and the default width of the structure
        /// and scan-link headings. Reload scales its current value by the X DPI factor when that
        /// factor changes.
        /// </summary>
        int _itemLen = 300;
        /// <summary>
        /// Right edge at which CreatePanelTable wraps codeword cells and word rows. Reload only
        /// ever raises it with Math.Max, so it never drops below 675.
        /// </summary>
        int maxControlWidth = 675;

        /// <summary>
        /// Ratio of screen DPI to 96, for example 144 / 96 = 1.5. Reload compares new ratios
        /// against these to decide whether to rescale the sizes that depend on them.
        /// </summary>
        float _dpiXFactor = 1.0f;
        float _dpiYFactor = 1.0f;

        /// <summary>
        /// Base font for panel text. Per-word styles are derived from it as new Font instances, and
        /// this font itself is left unchanged.
        /// </summary>
        private Font _printFont;
        
        /// <summary>
        /// ScanResult related to
        /// </summary>
        [Description("ScanResult related to")]
        [Category("Value")]
        [Browsable(false)]
        public ResultNode ScanResult
        {
            // Setting the result raises _startUp around a full Reload(-1). Combo events fired
            // while the list is rebuilt therefore only set the content text and do not reload a
            // second time.
            get { return _scanResult; }
            set
            {
                _startUp = true;
                _scanResult = value;
                Reload(-1);
                _startUp = false;
            }
        }

        /// <summary>
        /// Leaves _startUp true until a result is assigned, so representation changes before then
        /// do not trigger Reload.
        /// </summary>
        public SymbologyAndContent()
        {
            InitializeComponent();

            _isIndividual = true;
            _ignoreContentClick = true;

            _startUp = true;

            _printFont = new Font("Arial", 12.0f);

            // Starts both multiline text boxes at the collapsed header height used by
            // ExpandContents and CloseContents.
            textCodeContent.Height = _originalLabelSymbologyHeight;
            textSymbology.Height = _originalLabelSymbologyHeight;
        }
        
        /// <summary>
        /// Expands on focus and then arms _ignoreContentClick. The mouse click that moved focus
        /// here reaches a text box's Click handler afterwards and is swallowed there instead of
        /// toggling the control shut.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            ExpandContents();
            _ignoreContentClick = true;

            base.OnEnter(e);
        }

        /// <summary>
        /// Losing focus always collapses the control back to its header.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            CloseContents();

            base.OnLeave(e);
        }

        /// <summary>
        /// Re-lays the header after a resize. The width not taken by the fixed labels is split
        /// 35/65 between the symbology and content boxes using integer arithmetic.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            int itmWidth = 0;

            if (labelMulti.Visible)
            {
                // Example: width 714 with labelMulti shown leaves 714 - (95 + 75 + 95) = 449, so
                // the symbology box gets 449 * 35 / 100 = 157 and the content box 449 * 65 / 100 =
                // 291.
                itmWidth = this.Size.Width - (labelMulti.Width + labelSymbology.Width + labelCodeContent.Width);
            }
            else
            {
                itmWidth = this.Size.Width - (labelSymbology.Width + labelCodeContent.Width);
            }
            textSymbology.Size = new Size(itmWidth * 35 / 100, textSymbology.Height);
            // The content label and box are positioned only after the symbology box is resized,
            // because their X positions chain off its new right edge.
            labelCodeContent.Location = new Point(textSymbology.Location.X + textSymbology.Width, 0);
            textCodeContent.Location = new Point(labelCodeContent.Location.X + labelCodeContent.Width, 0);
            textCodeContent.Size = new Size(itmWidth * 65 / 100, textCodeContent.Height);

            // The output panel always gets the fixed maximum height. Whether it shows in full
            // depends on the control's own Height, which ExpandContents sets.
            panelOut.Height = PanelOutMaxHeight;

            panelControl.Height = 34;
            // Stacks panelControl 5 px below the content box and panelOut 5 px below panelControl.
            panelControl.Location = new Point(0, textCodeContent.Height + 5);
            panelOut.Location = new Point(0, panelControl.Location.Y + panelControl.Height + 5);

            comboBoxRepresentation.Location = new Point(labelChooseRepresentation.Width + 10,
                                                        labelChooseRepresentation.Location.Y);

            // The content box width has just changed, so the content string is rewrapped for the
            // new width.
            FormatContentText();
        }

        //===== Event handlers ===================================================
        private void SymbologyAndContent_Load(object sender, EventArgs e)
        {
            // Runs the full rebuild once the control is loaded. Reload returns after translating
            // the Copy menu text if no result has been assigned yet.
            Reload(-1);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            CloseContents();
        }
        
        /// <summary>
        /// Toggles between collapsed and expanded, using Height compared with the collapsed height
        /// as the current state. The first click after focus is consumed instead.
        /// </summary>
        private void textSymbology_Click(object sender, EventArgs e)
        {
            if (_ignoreContentClick)
            {
                _ignoreContentClick = false;
                return;
            }

            if (this.Height > _originalLabelSymbologyHeight)
            {
                CloseContents();
            }
            else
            {
                ExpandContents();
            }
        }

        /// <summary>
        /// Same toggle as the symbology box, sharing the one _ignoreContentClick flag. Whichever
        /// box is clicked first after focus consumes it.
        /// </summary>
        private void textCodeContent_Click(object sender, EventArgs e)
        {
            if (_ignoreContentClick)
            {
                _ignoreContentClick = false;
                return;
            }

            if (this.Height > _originalLabelSymbologyHeight)
            {
                CloseContents();
            }
            else
            {
                ExpandContents();
            }
        }

        /// <summary>
        /// Rebuilds the content string for the chosen representation. After startup, it also
        /// reloads the table layout and expands the control.
        /// </summary>
        private void comboBoxRepresentation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_scanResult == null)
                return;

            // Item index 0 maps to enum value 1, because Reload adds items in enum order starting
            // at 1. An index of -1, while the list is empty, maps to 0.
            int idx = comboBoxRepresentation.SelectedIndex;
            int val = idx + 1;
            RepresentationType representationType = (RepresentationType)val;

            if (representationType == RepresentationType.NotDefined 
                || representationType == RepresentationType.HumanReadableWithStructureCheck)
            {
                // The plain HumanRead string is used both for the first item and for the
                // not-defined case reached when nothing is selected.
                textCodeContent.Tag = _scanResult.HumanRead;
                FormatContentText();
            }
            else if (representationType == RepresentationType.HumanReadableUtf8)
            {
                // UTF-8, byte, decoder and complete strings are built from the word list. Each
                // falls back to an empty string when the list or its AllWords is null, so
                // FormatContentText then leaves the box text unchanged.
                string strUtf8 = "";
                if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
                {
                    strUtf8 = _scanResult.HumanReadWords.ToUtf8String();
                }
                textCodeContent.Tag = strUtf8;
                FormatContentText();

            }
            else if (representationType == RepresentationType.HumanReadableByte)
            {
                string strByte = "";
                if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
                {
                    strByte = _scanResult.HumanReadWords.ToByteString();
                }
                textCodeContent.Tag = strByte;
                FormatContentText();
            }
            else if (representationType == RepresentationType.DecoderString)
            {
                string strDecoder = "";
                if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
                {
                    // Builds the decoder string from the word list with a single space as
                    // separator.
                    strDecoder = HumanReadableList.GetDecoderStringFromHumanReadable(_scanResult.HumanReadWords, " ", false, true);
                }
                textCodeContent.Tag = strDecoder;
                FormatContentText();
            }
            else if (representationType == RepresentationType.Complete)
            {
                // Joins every word's Val with a trailing space after each, so the words "A" and
                // "B" give "A B ".
                string strComplete = "";
                if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
                {
                    for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
                    {
                        strComplete += _scanResult.HumanReadWords.AllWords[i].Val + " ";
                    }
                }
                textCodeContent.Tag = strComplete;
                FormatContentText();
            }

            if (!_startUp)
            {
                //note that the Reload method changes State of comboBoxRepresentation
                //so we must save "idx" and before use 
                Reload(comboBoxRepresentation.SelectedIndex);
                panelTable.Refresh();

                // Nothing is selected only when the item list has just been cleared. Expanding in
                // that state would make ExpandContents select item 0 again.
                if (idx != -1)
                {
                    ExpandContents();
                    // Ensures the table is shown even when ExpandContents hid it while forcing the
                    // first selection.
                    panelTable.Visible = true;
                }
            }
        }

        /// <summary>
        /// Grows the header to fit wrapped text and places the representation bar and output panel
        /// below it. It works out the control's total height, and on first use selects the first
        /// representation, which shows the table.
        /// </summary>
        private void ExpandContents()
        {
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;

            // Unconstrained single-line size of the symbology text. It is the reference for
            // deciding whether either box now needs more than one line.
            Size originalSymbologySize = TextRenderer.MeasureText(textSymbology.Text, textSymbology.Font);
            // Symbology text is measured with word breaking at the box width, capped at 1024 px
            // tall. Content text gets no practical height cap.
            Size proposedSymbologySize = new Size(textSymbology.Width, 1024);
            Graphics fromTextSymbology = textSymbology.CreateGraphics();
            Size textSymbologySize = TextRenderer.MeasureText(fromTextSymbology, textSymbology.Text, textSymbology.Font, proposedSymbologySize, flags);

            Size proposedCodeContentSize = new Size(textCodeContent.ClientSize.Width, int.MaxValue);
            Graphics fromTextCodeContent = textCodeContent.CreateGraphics();
            Size textCodeContentSize = TextRenderer.MeasureText(fromTextCodeContent, textCodeContent.Text, textCodeContent.Font, proposedCodeContentSize, flags);


            // The taller of the two wrapped texts decides the height of every header control, so
            // the labels stay level with the text boxes.
            int height = Math.Max(textCodeContentSize.Height, textSymbologySize.Height);
            if (height > originalSymbologySize.Height)
            {
                // Adds 35 px of padding once wrapping is needed, so a measured 60 px becomes a 95
                // px header.
                height += 35;

                textSymbology.Height = height;
                labelSymbology.Height = height;
                labelCodeContent.Height = height;
                labelMulti.Height = height;
                textCodeContent.Height = height;
            }
            else
            {
                labelSymbology.Height = _originalLabelSymbologyHeight;
                textSymbology.Height = _originalLabelSymbologyHeight;
                labelCodeContent.Height = _originalLabelSymbologyHeight;
                textCodeContent.Height = _originalLabelSymbologyHeight;

                labelMulti.Height = _originalLabelSymbologyHeight;
            }

            // Both panels are re-placed from the new header height and stretched to the control's
            // width. panelOut keeps the fixed maximum height.
            panelControl.SetBounds(panelControl.Location.X, height + 5, this.Width, panelControl.Height);

            panelOut.SetBounds(panelOut.Location.X, height + 5 + panelControl.Height, this.Width, PanelOutMaxHeight);

            // The control opens down to the output panel only when both word lists exist.
            // Otherwise it shows just the header.
            if (_scanResult != null && _scanResult.HumanReadWords != null && _scanResult.CodeWords != null)
            {
                this.Height = panelOut.Location.Y + panelOut.Height + 10;
            }
            else
            {
                this.Height = textCodeContent.Location.Y + textCodeContent.Height + 3;
            }


            // These Graphics objects were created with CreateGraphics for measuring and are
            // released once measuring is done.
            fromTextSymbology.Dispose();
            fromTextCodeContent.Dispose();

            // On the first expansion nothing is selected yet. Setting index 0 raises
            // SelectedIndexChanged, which after startup reloads the table and expands again, and
            // there the index is already 0. The table is hidden first and the handler makes it
            // visible again.
            if (comboBoxRepresentation.SelectedIndex < 0)
            {
                panelTable.Visible = false;

                comboBoxRepresentation.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Collapses by shrinking the control and header controls to the collapsed height. The
        /// panels below keep their bounds and are clipped by the control's smaller Height.
        /// </summary>
        private void CloseContents()
        {
            this.Height = _originalLabelSymbologyHeight;

            labelSymbology.Height = _originalLabelSymbologyHeight;
            textSymbology.Height = _originalLabelSymbologyHeight;
            labelCodeContent.Height = _originalLabelSymbologyHeight;
            textCodeContent.Height = _originalLabelSymbologyHeight;

            labelMulti.Height = _originalLabelSymbologyHeight;
        }

        /// <summary>
        /// With a negative argument it rebuilds the representation list and resets the content to
        /// HumanRead. With an index it selects that item and sizes panelTable by running
        /// CreatePanelTable as a measuring pass. In both cases it refreshes DPI factors, header
        /// counter, symbology text, content colour and header layout.
        /// </summary>
        private void Reload(int representationType)
        {            
            // Translated before the null check, so the Copy menu item is labelled even when there
            // is no result.
            menuSymbologyContentCopy.Text = Localizator.Translate("TransWin32Form.menuMain.menuEdit.menuEditCopy", "Copy");

            if(_scanResult == null)
                return;

            float defaultDpiX = 96.0f;
            float defaultDpiY = 96.0f;
            float tmpRatio = 1.0f;
            try
            {
                // Reads DPI from a Graphics created for the desktop window. Any exception leaves
                // the factors and dependent sizes as they were.
                Graphics tmpg = Graphics.FromHwnd(IntPtr.Zero);
                defaultDpiX = tmpg.DpiX;
                tmpRatio = defaultDpiX / 96.0f;
                // Rescales only when the ratio differs from the stored one. At 120 DPI the factor
                // becomes 1.25, _itemLen goes from 300 to 375, and the grid width is divided by
                // the same factor.
                if (_dpiXFactor != tmpRatio)
                {
                    _dpiXFactor = tmpRatio;
                    _itemLen = (int)(_itemLen * _dpiXFactor);
                    dataGridViewScanlink.Width = (int)(dataGridViewScanlink.Width / _dpiXFactor);
                }

                defaultDpiY = tmpg.DpiY;
                tmpRatio = defaultDpiY / 96.0f;
                if (_dpiYFactor != tmpRatio)
                {
                    _dpiYFactor = tmpRatio;

                    _iBigFontLineHeight = (int)(_iBigFontLineHeight * _dpiYFactor);
                    _iSmallFontLineHeight = (int)(_iSmallFontLineHeight * _dpiYFactor);
                }

                tmpg.Dispose();
            }
            catch { }
            
            string ans;
            // A full rebuild re-enables the combo box and clears its items. Clearing can raise
            // SelectedIndexChanged with index -1.
            if (representationType < 0)
            {
                comboBoxRepresentation.Enabled = true;
                comboBoxRepresentation.Items.Clear();

                ans = Localizator.Translate("SymbolResult.Text.RepresentationType.HumanReadableWithStructureCheck", "Human readalbe");
                // The order of these five items fixes the index mapping used by the handler (index
                // + 1 is the enum value). It also fixes the isDecVal test in CreatePanelTable,
                // which treats index 1, the byte item, specially.
                comboBoxRepresentation.Items.Add(ans);//1
                ans = Localizator.Translate("SymbolResult.Text.RepresentationType.HumanReadableByte", "Human readalbe (Byte)");
                comboBoxRepresentation.Items.Add(ans);//2
                ans = Localizator.Translate("SymbolResult.Text.RepresentationType.HumanReadableUtf8", "Human readalbe (UTF-8)");
                comboBoxRepresentation.Items.Add(ans);//3
                ans = Localizator.Translate("SymbolResult.Text.RepresentationType.DecoderString", "Decoder string");
                comboBoxRepresentation.Items.Add(ans);//4
                ans = Localizator.Translate("SymbolResult.Text.RepresentationType.Complete", "Complete string");
                comboBoxRepresentation.Items.Add(ans);//5

                // Nothing is selected after a rebuild, so the content defaults to the plain
                // human-readable string.
                textCodeContent.Tag = _scanResult.HumanRead;
                FormatContentText();
            }
            else
            {
                // Selecting an index raises SelectedIndexChanged only when it differs from the
                // current one. The handler's own Reload call passes the current index, so it does
                // not loop.
                comboBoxRepresentation.SelectedIndex = representationType;
            }

            // Results that contain several scans show "index <total>". A child result shows "index
            // / total" chosen by its parent's measure type, so row 2 of 5 reads "2 <5>" on a
            // stacked parent and "2 / 5" on one of its rows.
            if (_scanResult.MeasureType == MeasureTypes.Stacked15416)
            {
                _isIndividual = true;
                labelMulti.Text = _scanResult.RowIndex.ToString() + " <" + _scanResult.TotalRows.ToString() + ">";
            }
            else if (_scanResult.MeasureType == MeasureTypes.Multiaverage || _scanResult.MeasureType == MeasureTypes.Multi2D)
            {
                _isIndividual = true;
                labelMulti.Text = _scanResult.ScanNumber.ToString() + " <" + _scanResult.TotalResults.ToString() + ">";
            }
            else if (_scanResult.MeasureType == MeasureTypes.StaticModule)
            {
                _isIndividual = true;
                labelMulti.Text = _scanResult.ST_Index.ToString() + " <" + _scanResult.ST_Total.ToString() + ">";
            }
            else if (_scanResult.ParentNode != null)
            {
                _isIndividual = true;
                if (_scanResult.ParentNode.MeasureType == MeasureTypes.Multiaverage || _scanResult.ParentNode.MeasureType == MeasureTypes.Multi2D)
                {
                    labelMulti.Text = _scanResult.ScanNumber.ToString() + " / " + _scanResult.TotalResults.ToString();
                }
                else if (_scanResult.ParentNode.MeasureType == MeasureTypes.Stacked15416)
                {
                    labelMulti.Text = _scanResult.RowIndex.ToString() + " / " + _scanResult.TotalRows.ToString();
                }
                else if (_scanResult.ParentNode.MeasureType == MeasureTypes.StaticModule)
                {
                    labelMulti.Text = _scanResult.ST_Index.ToString() + " / " + _scanResult.ST_Total.ToString();
                }
            }
            else
            {
                // Stand-alone results hide the counter and lay the header out from X = 0.
                _isIndividual = false;
            }

            if (_scanResult.Symbology != Symbologies.None)
            {
                // Uses SymbologyName when present, otherwise the enum name. That value is passed
                // by ref to Translate under the key Symbology.Text.<enum name>, which may replace
                // it.
                string fullSymbologyName = string.IsNullOrEmpty(_scanResult.SymbologyName) ? _scanResult.Symbology.ToString() : _scanResult.SymbologyName;
                Localizator.Translate("Symbology.Text." + _scanResult.Symbology.ToString(), ref fullSymbologyName);
                textSymbology.Text = fullSymbologyName;
            }
            else
            {
                textSymbology.Text = "";
            }

            // Content of a failed result is shown in red and all others in blue.
            if (_scanResult.StatusLight == ResultLights.Fail)
            {
                textCodeContent.ForeColor = Color.Red;
            }
            else
            {
                textCodeContent.ForeColor = Color.Blue;
            }

            // Places the header controls left to right at their current widths and gives the
            // content box whatever width remains. With the designer widths 95 + 75 + 115 + 95 =
            // 380, the content box gets this.Width - 380.
            if (_isIndividual)
            {
                labelMulti.Visible = true;

                labelSymbology.SetBounds(labelMulti.Width, labelSymbology.Location.Y, labelSymbology.Width, labelSymbology.Height);
                textSymbology.SetBounds(labelMulti.Width + labelSymbology.Width, textSymbology.Location.Y, textSymbology.Width, textSymbology.Height);
                labelCodeContent.SetBounds(labelMulti.Width + labelSymbology.Width + textSymbology.Width, labelCodeContent.Location.Y, labelCodeContent.Width, labelCodeContent.Height);
                int tmpX = labelMulti.Width + labelSymbology.Width + textSymbology.Width + labelCodeContent.Width;
                textCodeContent.SetBounds(tmpX, textCodeContent.Location.Y, this.Width - tmpX, textCodeContent.Height);
            }
            else
            {
                labelMulti.Visible = false;

                labelSymbology.SetBounds(0, labelSymbology.Location.Y, labelSymbology.Width, labelSymbology.Height);
                textSymbology.SetBounds(labelSymbology.Width, textSymbology.Location.Y, textSymbology.Width, textSymbology.Height);
                labelCodeContent.SetBounds(labelSymbology.Width + textSymbology.Width, labelCodeContent.Location.Y, labelCodeContent.Width, labelCodeContent.Height);
                int tmpX = labelSymbology.Width + textSymbology.Width + labelCodeContent.Width;
                textCodeContent.SetBounds(tmpX, textCodeContent.Location.Y, this.Width - tmpX, textCodeContent.Height);
            }

            // Table sizing happens only for a chosen representation. The -1 rebuild leaves
            // panelTable as it was.
            if (representationType >= 0)
            {
                if (_scanResult.HumanReadWords != null && _scanResult.CodeWords != null)
                {
                    if (_scanResult.HumanReadWords.AllWords != null && _scanResult.CodeWords.AllWords != null)
                    {
                        int controlWidth = panelOut.Width - panelTable.Location.X - 5;
                        // The measuring pass (null Graphics) returns the table's bottom Y. Because
                        // refreshScanLinkData is true, it also fills and shows the scan-link grid.
                        // Scrollbar height and 10 px are added as margin.
                        int controlHeight = CreatePanelTable(null, true) + SystemInformation.HorizontalScrollBarHeight + 10;

                        // A table at least as tall as panelOut is narrowed by the scrollbar width
                        // minus 5. With a 17 px scrollbar that is 12 px.
                        if (controlHeight >= PanelOutMaxHeight)
                        {
                            controlWidth -= SystemInformation.VerticalScrollBarWidth - 5;
                        }

                        // The wrap width only grows. A narrower measurement than before keeps the
                        // earlier, wider value.
                        maxControlWidth = Math.Max(controlWidth, maxControlWidth);

                        // Sizing panelTable inside the auto-scrolling panelOut is what makes
                        // scrollbars appear for large tables.
                        panelTable.SetBounds(panelTable.Location.X, panelTable.Location.Y, maxControlWidth, controlHeight);

                        return;
                    }
                }
                else
                {
                    // Without both word lists there is nothing to tabulate. The chooser is
                    // disabled and the control is cut off just below it. When the lists exist but
                    // an AllWords is null, neither branch runs.
                    comboBoxRepresentation.Enabled = false;
                    this.Height = comboBoxRepresentation.Location.Y + comboBoxRepresentation.Height;
                }
            }
        }

        /// <summary>
        /// Sums the rendered widths of all human-readable words whose CodeWordeSrc equals the
        /// codeword index. Each word gets the same substitutions CreatePanelTable makes when
        /// drawing: HexVal when requested and present, "[SP]" for a space flagged HT_FNC1, and a
        /// trailing space. CreatePanelTable uses the total to size and centre each codeword cell.
        /// It returns 0 for a null or empty list or when no word matches.
        /// </summary>
        public static int GetHumanReadableWordsItemLenFromCodeWord(HumanReadableList allWords, int codeword_idx, Font drawnFont, bool isHexByte)
        {
            int totalWith = 0;

            if (allWords != null && allWords.AllWords != null && allWords.AllWords.Count > 0)
            {
                for (int i = 0; i < allWords.AllWords.Count; i++)
                {
                    if (allWords.AllWords[i].CodeWordeSrc == codeword_idx)
                    {
                        // NOTE: A space at the end of each value is appended to
                        // separate words when drawn in tables in RTE.
                        string abc = allWords.AllWords[i].Val;
                        if (isHexByte && !string.IsNullOrEmpty(allWords.AllWords[i].HexVal))
                        {
                            abc = allWords.AllWords[i].HexVal;
                        }

                        // A lone space with the HT_FNC1 flag would be invisible, so it is measured
                        // as the four-character "[SP]".
                        if (abc.CompareTo(" ") == 0 && ((UInt64)allWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_FNC1) != 0)
                        {
                            abc = "[SP]";
                        }

                        abc += " ";

                        totalWith += TextRenderer.MeasureText(abc, drawnFont).Width;
                    }
                }
            }

            return totalWith;
        }

        /// <summary>
        /// Collects, in list order, the human-readable words produced from one codeword index. Null
        /// input or no matches give an empty list, never null.
        /// </summary>
        public static List<HumanReadable> GetHumanReadableWordsFromCodeWord(HumanReadableList allWords, int codeword_idx)
        {
            List<HumanReadable> group = new List<HumanReadable>();

            if (allWords != null && allWords.AllWords != null && allWords.AllWords.Count > 0)
            {
                for (int i = 0; i < allWords.AllWords.Count; i++)
                {
                    if (allWords.AllWords[i].CodeWordeSrc == codeword_idx)
                    {
                        group.Add(allWords.AllWords[i]);
                    }
                }
            }

            return group;
        }

        /// <summary>
        /// Derives the font and brush for drawing a codeword from its flags. A null codeword leaves
        /// both arguments as they were, so the caller keeps whatever it passed in. A later flag
        /// test overrides an earlier one: the base colour is green, blue or black, HT_DO_SWAP turns
        /// it violet, and HT_DECODE_ERROR finally makes it red and adds underline. For example,
        /// HT_NON_DATA plus HT_DECODE_ERROR gives an italic, underlined, red codeword.
        /// </summary>
        public static void SetFontTypeAndColorFormCodeWord(DecodedCodeWord cdChar, ref Font fontType, ref Brush brushType)
        {
            if (cdChar == null)
                return;

            if (((UInt64)cdChar.Flag & (UInt64)HumanReadFlags.HT_NON_DATA) != 0)
            {
                // Italic replaces whatever style the incoming font had, rather than being added to
                // it.
                fontType = new Font(fontType, FontStyle.Italic);
            }

            if (((UInt64)cdChar.Flag & (UInt64)HumanReadFlags.HT_DECODER_NOTE) != 0)
            {
                brushType = Brushes.Green;
            }
            else if (((UInt64)cdChar.Flag & (UInt64)HumanReadFlags.HT_STRUCT_CHECK) != 0)
            {
                brushType = Brushes.Blue;
            }
            else
            {
                brushType = Brushes.Black;
            }

            //if associated with SWAP, set to violet
            if (((UInt64)cdChar.Flag & (UInt64)HumanReadFlags.HT_DO_SWAP) != 0)
            {
                brushType = Brushes.Violet;
            }

            //错误用红色
            if (((UInt64)cdChar.Flag & (UInt64)HumanReadFlags.HT_DECODE_ERROR) != 0)
            {
                // Underline is OR-ed onto the current style, so an italic from HT_NON_DATA is
                // kept.
                fontType = new Font(fontType, fontType.Style | FontStyle.Underline);
                brushType = Brushes.Red;
            }
        }

        /// <summary>
        /// Derives the font and brush for a human-readable word from its flags; a null word changes
        /// neither. Only one base style applies: dropped values are struck out, else
        /// HT_DEC_W_STIGLE or HT_DEC_NON_DATA give italic, else HT_FNC1 gives bold. The colour is
        /// picked from a chain, HT_DEC_W_STIPPLE overrides it with dark grey, and damage or
        /// original-text flags finally force red with underline added.
        /// </summary>
        public static void SetFontTypeAndColorFormHRWord(HumanReadable hrChar, ref Font fontType, ref Brush brushType)
        {
            if (hrChar == null)
                return;

            if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_DEC_VAL_DROPED) != 0)
            {
                fontType = new Font(fontType, FontStyle.Strikeout);
            }
            else if (((UInt64)hrChar.Flag & (UInt64)(HumanReadFlags.HT_DEC_W_STIGLE | HumanReadFlags.HT_DEC_NON_DATA)) != 0)
            {
                fontType = new Font(fontType, FontStyle.Italic);
            }
            else if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_FNC1) != 0)
            {
                fontType = new Font(fontType, FontStyle.Bold);
            }

            // The first matching flag wins, in order: structure check blue, private use green,
            // application defined brown, error handling dark orange, otherwise black.
            if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_STRUCT_CHECK) != 0)
            {
                brushType = Brushes.Blue;
            }
            else if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_PRIVATE_USE) != 0)
            {
                brushType = Brushes.Green;
            }
            else if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_APPLICATION_DEFINED) != 0)
            {
                brushType = Brushes.Brown;
            }
            else if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_ERROR_HANDLING) != 0)
            {
                brushType = Brushes.DarkOrange;
            }
            else
            {
                brushType = Brushes.Black;
            }

            if (((UInt64)hrChar.Flag & (UInt64)HumanReadFlags.HT_DEC_W_STIPPLE) != 0)
            {
                brushType = Brushes.DarkGray;
            }

            //错误用红色
            if (((UInt64)hrChar.Flag & (UInt64)(HumanReadFlags.HT_DECODER_DAMAGE | HumanReadFlags.HT_DECODER_ORIGINAL_TEXT)) != 0)
            {
                fontType = new Font(fontType, fontType.Style | FontStyle.Underline);
                brushType = Brushes.Red;
            }
        }

        /// <summary>
        /// The drawing pass. It repeats the measuring pass's layout but draws with the paint
        /// Graphics and leaves the scan-link grid rows as they are.
        /// </summary>
        private void panelTable_Paint(object sender, PaintEventArgs e)
        {
            CreatePanelTable(e.Graphics, false);
        }

        /// <summary>
        /// One routine serves both passes. With g null it only advances the running Y through every
        /// section and returns the bottom. With a Graphics it also draws. Every Y step therefore
        /// runs unconditionally, so both passes agree. The sections run in order: codeword cells,
        /// ECC words for 2D results, three interpretation strings, structure check and scan link.
        /// </summary>
        private int CreatePanelTable(Graphics g, bool refreshScanLinkData)
        {
            if (_scanResult == null)
                return 0;

            if (_scanResult.HumanReadWords == null || _scanResult.HumanReadWords.AllWords == null)
                return 0;

            if (_scanResult.CodeWords == null || _scanResult.CodeWords.AllWords == null)
                return 0;
            
            // printFont is reassigned per item from _printFont, because the SetFontTypeAndColor
            // helpers replace it through ref.
            Font printFont = _printFont;

            Font printFontBold = new Font(_printFont, FontStyle.Bold);

            Font printFontBigBold = new Font(_printFont.FontFamily, 16, FontStyle.Bold);

            Pen blackPen = new Pen(Color.Black);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;

            // 20 px left and top margin. Wrapped rows restart at tmpBorderLen.
            int tmpBorderLen = 20;
            int tmpBorderHei = 20;

            int tmpRectLen = 30;

            // Each codeword cell is two stacked rectangles of this height: 30 px at 96 DPI, 45 at
            // 144.
            int tmpRectHei = (int)(30 * _dpiYFactor);

            int tmpPosX = tmpBorderLen;
            int tmpPosY = tmpBorderHei;

            int tmpPosXContent = 0;

            Rectangle tmpRect = new Rectangle();
            Rectangle tmpRectHex = new Rectangle();

            Brush contentItemBrush = Brushes.Black;

            string strHT = Localizator.Translate("SymbolResult.Text.CodeWordTable", "Table of Codewords");
            strHT += ":";

            tmpRect.X = tmpPosX;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iBigFontLineHeight;
            tmpRect.Width = 500;
            if (g != null)
            {
                g.DrawString(strHT, printFontBigBold, Brushes.Black, tmpRect, format);
            }

            tmpPosY += tmpRect.Height;

            int tmpHTW = 0;            
            float deltaX = 0.0f;

            // The second representation (the byte item) switches human-readable words to their
            // HexVal where one exists.
            bool isDecVal = comboBoxRepresentation.SelectedIndex == 1;
            // For Single2D and Multi2D codeword lists, codewords flagged as dropped are skipped,
            // and the ECC section becomes possible.
            bool isHexByte = (_scanResult.CodeWords.MeasureType == MeasureTypes.Single2D
                || _scanResult.CodeWords.MeasureType == MeasureTypes.Multi2D);

            string symbolText = "";
            for (int i = 0; i < _scanResult.CodeWords.AllWords.Count; i++)
            {
                if (!isHexByte ||
                    ((UInt64)_scanResult.CodeWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_VAL_DROPED) == 0)
                {
                    // A negative ValInt leaves the top cell blank while its human-readable words
                    // are still drawn below.
                    if (_scanResult.CodeWords.AllWords[i].ValInt < 0)
                    {
                        symbolText = "";
                    }
                    else
                    {
                        symbolText = _scanResult.CodeWords.AllWords[i].Val;
                    }

                    tmpHTW = GetHumanReadableWordsItemLenFromCodeWord(_scanResult.HumanReadWords, _scanResult.CodeWords.AllWords[i].Index, printFontBold, isDecVal);

                    Size tmpRender1 = TextRenderer.MeasureText(symbolText, printFontBold);
                    // The cell is as wide as the wider of the codeword text and its words, plus 10
                    // px. A 20 px codeword with 34 px of words gives 44.
                    tmpRectLen = Math.Max(tmpRender1.Width, tmpHTW) + 10;

                    // A cell that would cross maxControlWidth - 5 starts a new row two cell
                    // heights plus 10 px lower. At 96 DPI that is 70 px.
                    if (tmpPosX + tmpRectLen > maxControlWidth - 5)
                    {
                        tmpPosY += tmpRectHei * 2 + 10;
                        tmpPosX = tmpBorderLen;
                    }

                    // tmpRect holds the codeword and tmpRectHex, directly beneath, holds its
                    // words. Both share X and width here, because the word loop below moves
                    // tmpRectHex.
                    tmpRect.X = tmpRectHex.X = tmpPosX;
                    tmpRect.Y = tmpPosY;
                    tmpRectHex.Y = tmpPosY + tmpRectHei;
                    tmpRect.Width = tmpRectHex.Width = tmpRectLen;
                    tmpRect.Height = tmpRectHex.Height = tmpRectHei;
                    if (g != null)
                    {
                        g.DrawRectangle(blackPen, tmpRect);
                    }

                    printFont = _printFont;
                    SetFontTypeAndColorFormCodeWord(_scanResult.CodeWords.AllWords[i], ref printFont, ref contentItemBrush);
                    // Horizontal offset that centres the codeword in its cell. The division is
                    // integer, so an odd remainder is dropped.
                    deltaX = (tmpRect.Width - TextRenderer.MeasureText(symbolText, printFont).Width) / 2;
                    if (g != null)
                    {
                        // Drawn at a point one font height below the cell top, with the format's
                        // centre line alignment.
                        g.DrawString(symbolText, printFont, contentItemBrush, tmpRect.X + deltaX, tmpRect.Y + printFont.Height, format);
                    }

                    if (g != null)
                    {
                        g.DrawRectangle(blackPen, tmpRectHex);
                    }

                    List<HumanReadable> humanReadableGroup = GetHumanReadableWordsFromCodeWord(_scanResult.HumanReadWords, _scanResult.CodeWords.AllWords[i].Index);
                    // Centres the run of words using the width measured by
                    // GetHumanReadableWordsItemLenFromCodeWord, which applies the same
                    // substitutions as this loop.
                    deltaX = (tmpRectHex.Width - tmpHTW) / 2;
                    if (humanReadableGroup.Count > 0)
                    {
                        // Words are drawn side by side from the centred start, each advancing X by
                        // its own measured width in its own styled font.
                        tmpPosXContent = tmpRectHex.X + (int)deltaX;
                        for (int j = 0; j < humanReadableGroup.Count; j++)
                        {
                            printFont = _printFont;
                            SetFontTypeAndColorFormHRWord(humanReadableGroup[j], ref printFont, ref contentItemBrush);
                            symbolText = humanReadableGroup[j].Val;
                            
                            if (isDecVal && !string.IsNullOrEmpty(humanReadableGroup[j].HexVal))
                            {
                                symbolText = humanReadableGroup[j].HexVal;
                            }

                            if (symbolText.CompareTo(" ") == 0 && ((UInt64)humanReadableGroup[j].Flag & (UInt64)HumanReadFlags.HT_FNC1) != 0)
                            {
                                symbolText = "[SP]";
                            }

                            symbolText += " ";

                            int tmpWordLen = TextRenderer.MeasureText(symbolText, printFont).Width;
                            tmpRectHex.X = tmpPosXContent;
                            tmpRectHex.Width = tmpWordLen;
                            if (g != null)
                            {
                                g.DrawString(symbolText, printFont, contentItemBrush, tmpRectHex.X, tmpRectHex.Y + printFont.Height, format);
                            }
                            tmpPosXContent += tmpWordLen;
                        }
                    }

                    // The next cell starts right after this one. Skipped dropped codewords take no
                    // space.
                    tmpPosX += tmpRectLen;
                }
            }

            // Moves below the last row of cells plus a small line gap.
            tmpPosY += tmpRectHei * 2 + _iSmallFontLineHeight;

            //---------------------------------Display ECC for MatrixCodes----------------------------------
            Scan2DResult tmpScanResult = _scanResult as Scan2DResult;

            // ECC codewords are listed only for 2D results of type Scan2DResult with a non-empty
            // list. They are drawn in blue and wrap at maxControlWidth.
            if (isHexByte && tmpScanResult != null && tmpScanResult.EccWordList.Count > 0)
            {
                strHT = Localizator.Translate("SymbolResult.Text.MatrixCodeWords", "Codewords");
                strHT = "ECC " + strHT + ":";

                tmpRect.X = tmpBorderLen;
                tmpRect.Y = tmpPosY;
                tmpRect.Height = _iBigFontLineHeight;
                tmpRect.Width = 500;
                if (g != null)
                {
                    g.DrawString(strHT, printFontBigBold, Brushes.Black, tmpRect, format);
                }

                tmpPosY += tmpRect.Height;

                tmpRect.X = tmpBorderLen;
                tmpRect.Y = tmpPosY;
                tmpRect.Height = _iSmallFontLineHeight;

                tmpPosX = tmpBorderLen;
                contentItemBrush = Brushes.Blue;
                printFont = _printFont;
                for (int t = 0; t < tmpScanResult.EccWordList.Count; t++)
                {
                    symbolText = tmpScanResult.EccWordList[t] + " ";

                    tmpRectLen = TextRenderer.MeasureText(symbolText, printFont).Width;
                    if (tmpPosX + tmpRectLen > maxControlWidth)
                    {
                        tmpPosY += _iSmallFontLineHeight;
                        tmpPosX = tmpBorderLen;
                        tmpRect.Y = tmpPosY;
                    }

                    tmpRect.X = tmpPosX;
                    tmpRect.Width = tmpRectLen;
                    if (g != null)
                    {
                        g.DrawString(symbolText, printFont, contentItemBrush, tmpRect, format);
                    }

                    tmpPosX += tmpRectLen;
                }

                tmpPosY += _iBigFontLineHeight;
            }

            strHT = Localizator.Translate("SymbolResult.Text.HumanReadableInterpretation", "Human Readable Interpretation");
            strHT += ":";

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iBigFontLineHeight;
            // Only this heading width is scaled by the X DPI factor. The other headings use a
            // fixed 500.
            tmpRect.Width = (int)(500 * _dpiXFactor);
            if (g != null)
            {
                g.DrawString(strHT, printFontBigBold, Brushes.Black, tmpRect, format);
            }

            tmpPosY += tmpRect.Height;

            // Section made only of words flagged HT_FNC1 and not dropped.
            strHT = Localizator.Translate("SymbolResult.Text.RepresentationType.HumanReadableWithStructureCheck", "Display");
            strHT += ":";

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iSmallFontLineHeight;
            tmpRect.Width = 500;
            if (g != null)
            {
                g.DrawString(strHT, printFontBold, Brushes.Black, tmpRect, format);
            }

            tmpPosY += tmpRect.Height;

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iSmallFontLineHeight;
            tmpRect.Width = 500;
            // Each of the three word sections draws words left to right and wraps at
            // maxControlWidth, starting a new line one small line height lower at the left margin.
            if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
            {
                tmpPosXContent = tmpRect.X;
                tmpRectHex.Y = tmpRect.Y;
                tmpRectHex.Height = tmpRect.Height;
                for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
                {
                    if (((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_FNC1) != 0
                        && ((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_VAL_DROPED) == 0)
                    {
                        printFont = _printFont;
                        SetFontTypeAndColorFormHRWord(_scanResult.HumanReadWords.AllWords[i], ref printFont, ref contentItemBrush);
                        symbolText = _scanResult.HumanReadWords.AllWords[i].Val;
                        if (isDecVal && !string.IsNullOrEmpty(_scanResult.HumanReadWords.AllWords[i].HexVal))
                        {
                            symbolText = _scanResult.HumanReadWords.AllWords[i].HexVal;
                        }

                        tmpRectLen = TextRenderer.MeasureText(symbolText + " ", printFont).Width;
                        if (tmpPosXContent + tmpRectLen > maxControlWidth)
                        {
                            tmpPosY += _iSmallFontLineHeight;
                            tmpPosXContent = tmpBorderLen;
                            tmpRectHex.Y = tmpPosY;
                        }

                        tmpRectHex.X = tmpPosXContent;
                        tmpRectHex.Width = tmpRectLen;
                        if (g != null)
                        {
                            g.DrawString(symbolText + " ", printFont, contentItemBrush, tmpRectHex, format);
                        }
                        tmpPosXContent += tmpRectLen;
                    }
                }
            }
            else
            {
                if (g != null)
                {
                    g.DrawString(" ", printFontBold, Brushes.Black, tmpRect, format);
                }
            }

            tmpPosY += _iBigFontLineHeight;

            // Section whose filter depends on flags and on the list's IsDecoderSeparate setting.
            strHT = Localizator.Translate("SymbolResult.Text.RepresentationType.DecoderString", "Decoder");
            strHT += ":";

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iSmallFontLineHeight;
            tmpRect.Width = 500;
            if (g != null)
            {
                g.DrawString(strHT, printFontBold, Brushes.Black, tmpRect, format);
            }

            tmpPosY += tmpRect.Height;

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iSmallFontLineHeight;
            tmpRect.Width = 500;
            if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
            {
                tmpPosXContent = tmpRect.X;
                tmpRectHex.Y = tmpRect.Y;
                tmpRectHex.Height = tmpRect.Height;
                for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
                {
                    // Words flagged HT_DEC_TIGGLE are always drawn. Others need HT_FNC1, or
                    // HT_DECODER_SEPARATE when the list marks the decoder output as separate, and
                    // are then dropped if excluded below.
                    if (((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_TIGGLE) == 0)
                    {
                        if (!_scanResult.HumanReadWords.IsDecoderSeparate)
                        {
                            if (((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_FNC1) == 0)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DECODER_SEPARATE) == 0)
                            {
                                continue;
                            }
                        }

                        // && binds tighter than ||, so a word is skipped when it is dropped, or
                        // when it is both application defined and HT_DEC_W_STIGLE.
                        if (((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)(HumanReadFlags.HT_DEC_VAL_DROPED)) != 0
                            || ((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)(HumanReadFlags.HT_APPLICATION_DEFINED)) != 0
                            && ((UInt64)_scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)(HumanReadFlags.HT_DEC_W_STIGLE)) != 0)
                        {
                            continue;
                        }
                    }

                    printFont = _printFont;
                    SetFontTypeAndColorFormHRWord(_scanResult.HumanReadWords.AllWords[i], ref printFont, ref contentItemBrush);
                    symbolText = _scanResult.HumanReadWords.AllWords[i].Val;
                    if (isDecVal && !string.IsNullOrEmpty(_scanResult.HumanReadWords.AllWords[i].HexVal))
                    {
                        symbolText = _scanResult.HumanReadWords.AllWords[i].HexVal;
                    }

                    tmpRectLen = TextRenderer.MeasureText(symbolText + " ", printFont).Width;
                    if (tmpPosXContent + tmpRectLen > maxControlWidth)
                    {
                        tmpPosY += _iSmallFontLineHeight;
                        tmpPosXContent = tmpBorderLen;
                        tmpRectHex.Y = tmpPosY;
                    }

                    tmpRectHex.X = tmpPosXContent;
                    tmpRectHex.Width = tmpRectLen;
                    if (g != null)
                    {
                        g.DrawString(symbolText + " ", printFont, contentItemBrush, tmpRectHex, format);
                    }
                    tmpPosXContent += tmpRectLen;
                }
            }
            else
            {
                if (g != null)
                {
                    g.DrawString(" ", printFontBold, Brushes.Black, tmpRect, format);
                }
            }

            tmpPosY += _iBigFontLineHeight;

            //-----------------------------------Complete-----------------------------------
            strHT = Localizator.Translate("SymbolResult.Text.RepresentationType.Complete", "Detail");
            strHT += ":";

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iSmallFontLineHeight;
            tmpRect.Width = 500;
            if (g != null)
            {
                g.DrawString(strHT, printFontBold, Brushes.Black, tmpRect, format);
            }
            tmpPosY += tmpRect.Height;

            tmpRect.X = tmpBorderLen;
            tmpRect.Y = tmpPosY;
            tmpRect.Height = _iSmallFontLineHeight;
            tmpRect.Width = 500;
            if (_scanResult.HumanReadWords != null && _scanResult.HumanReadWords.AllWords != null)
            {
                tmpPosXContent = tmpRect.X;
                tmpRectHex.Y = tmpRect.Y;
                tmpRectHex.Height = tmpRect.Height;
                for (int i = 0; i < _scanResult.HumanReadWords.AllWords.Count; i++)
                {
                    printFont = _printFont;
                    SetFontTypeAndColorFormHRWord(_scanResult.HumanReadWords.AllWords[i], ref printFont, ref contentItemBrush);
                    symbolText = _scanResult.HumanReadWords.AllWords[i].Val;
                    if (isDecVal && !string.IsNullOrEmpty(_scanResult.HumanReadWords.AllWords[i].HexVal))
                    {
                        symbolText = _scanResult.HumanReadWords.AllWords[i].HexVal;
                    }
                    tmpRectLen = TextRenderer.MeasureText(symbolText + " ", printFont).Width;
                    if (tmpPosXContent + tmpRectLen > maxControlWidth)
                    {
                        tmpPosY += _iSmallFontLineHeight;
                        tmpPosXContent = tmpBorderLen;
                        tmpRectHex.Y = tmpPosY;
                    }

                    tmpRectHex.X = tmpPosXContent;
                    tmpRectHex.Width = tmpRectLen;
                    if (g != null)
                    {
                        g.DrawString(symbolText + " ", printFont, contentItemBrush, tmpRectHex, format);
                    }
                    tmpPosXContent += tmpRectLen;
                }
            }
            else
            {
                if (g != null)
                {
                    g.DrawString(" ", printFontBold, Brushes.Black, tmpRect, format);
                }
            }

            tmpPosY += _iBigFontLineHeight;

            int tmpLenStruct;
            // Width of the structure-check label, or _itemLen when that section is absent. The
            // scan-link heading reuses it so both verdicts line up in one column.
            int tmpLenStructTmp = _itemLen;

            // Drawn only when a structure check exists and its status is not None. The heading is
            // followed by a red Fail or blue Pass verdict at the right of the label area.
            if (_scanResult.StructureCheck != null && _scanResult.StructureCheck.CheckStatus != ResultStatus.None)
            {
                strHT = _scanResult.StructureCheck.TextLabel;
                tmpLenStruct = TextRenderer.MeasureText(strHT, printFontBigBold).Width;
                tmpLenStructTmp = tmpLenStruct;

                tmpRect.X = tmpBorderLen;
                tmpRect.Y = tmpPosY;
                tmpRect.Height = _iBigFontLineHeight;
                // The label area is the wider of the measured label and _itemLen, plus 20 px.
                tmpRect.Width = Math.Max(tmpLenStructTmp, _itemLen) + 20;
                if (g != null)
                {
                    g.DrawString(strHT, printFontBigBold, Brushes.Black, tmpRect, format);
                }

                tmpRect.X = tmpBorderLen + tmpRect.Width;
                if (_scanResult.StructureCheck.IsError)
                {
                    strHT = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    if (g != null)
                    {
                        g.DrawString(strHT, printFontBigBold, Brushes.Red, tmpRect, format);
                    }
                }
                else
                {
                    strHT = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                    if (g != null)
                    {
                        g.DrawString(strHT, printFontBigBold, Brushes.Blue, tmpRect, format);
                    }
                }

                tmpPosY += tmpRect.Height;

                tmpRect.Height = _iSmallFontLineHeight;
                // One line per field: the numbered value in the left column, then a blue
                // description from maxControlWidth - _itemLen on. Both are truncated with " ..."
                // to fit.
                for (int j = 0; j < _scanResult.StructureCheck.Fields.Count; j++)
                {
                    tmpRect.Width = _itemLen;
                    int index = j + 1;
                    strHT = index.ToString() + ") " + _scanResult.StructureCheck.Fields[j].Value;

                    strHT = FormatStringInTableItem(g, strHT, _printFont, (int)(_itemLen / _displayFactor), true);

                    tmpRect.X = tmpBorderLen + 20;
                    tmpRect.Y = tmpPosY;
                    if (g != null)
                    {
                        g.DrawString(strHT, _printFont, Brushes.Black, tmpRect, format);
                    }
                    tmpRect.X = tmpRect.X + _itemLen;
                    tmpRect.Width = maxControlWidth - _itemLen;

                    // With no Term, a structure check shows just ValueID, and other checks show
                    // "ValueID: Value".
                    if (string.IsNullOrEmpty(_scanResult.StructureCheck.Fields[j].Term))
                    {
                        if (_scanResult.StructureCheck.IsStructureCheck)
                        {
                            strHT = _scanResult.StructureCheck.Fields[j].ValueID;
                        }
                        else
                        {
                            strHT = _scanResult.StructureCheck.Fields[j].ValueID;
                            strHT += ": ";
                            strHT += _scanResult.StructureCheck.Fields[j].Value;
                        }
                    }
                    else
                    {
                        strHT = _scanResult.StructureCheck.Fields[j].Term;
                    }

                    strHT = FormatStringInTableItem(g, strHT, _printFont, (int)(tmpRect.Width / _displayFactor), true);
                    if (g != null)
                    {
                        g.DrawString(strHT, _printFont, Brushes.Blue, tmpRect, format);
                    }
                    tmpPosY += _iSmallFontLineHeight;

                    // Errors is used when it has entries. ErrorsV2 is consulted only when Errors
                    // is empty, so at most one list is drawn per field.
                    if (_scanResult.StructureCheck.Fields[j].Errors.Count > 0)
                    {
                        tmpRect.X = tmpBorderLen + 30;
                        tmpRect.Y = tmpPosY;
                        tmpRect.Width = maxControlWidth - 60;

                        List<string> singleLine = new List<string>();
                        for (int e = 0; e < _scanResult.StructureCheck.Fields[j].Errors.Count; e++)
                        {
                            ErrorMessage tmpErrorMessage = _scanResult.StructureCheck.Fields[j].Errors[e];
                            // Default text carries the hex id, so MessageID 26 gives "#Unknown
                            // Error 0x1A#". Translate may replace it by ref under a key built from
                            // the decimal id, "SymbolResult.ErrorMsg.26".
                            strHT = "#Unknown Error 0x" + tmpErrorMessage.MessageID.ToString("X") + "#";
                            Localizator.Translate("SymbolResult.ErrorMsg." + tmpErrorMessage.MessageID.ToString(), ref strHT);
                            singleLine.Clear();
                            // The message is split into lines fitting the indented width. Each
                            // line advances Y in both passes, so the measured height includes
                            // every line. Warnings are brown and errors red.
                            Functions.GetTextsPerLine(null, strHT, _printFont, maxControlWidth - 60, false, ref singleLine);
                            for (int f = 0; f < singleLine.Count; f++)
                            {
                                if (g != null)
                                {
                                    g.DrawString(singleLine[f], _printFont, tmpErrorMessage.IsWarning ? Brushes.Brown : Brushes.Red, tmpRect, format);
                                }
                                tmpPosY += _iSmallFontLineHeight;

                                tmpRect.Y = tmpPosY;
                            }

                        }
                    }
                    else if (_scanResult.StructureCheck.Fields[j].ErrorsV2.Count > 0)
                    {
                        tmpRect.X = tmpBorderLen + 30;
                        tmpRect.Y = tmpPosY;
                        tmpRect.Width = maxControlWidth - 60;

                        List<string> singleLine = new List<string>();
                        for (int e = 0; e < _scanResult.StructureCheck.Fields[j].ErrorsV2.Count; e++)
                        {
                            ErrorMessageV2 tmpErrorMessage = _scanResult.StructureCheck.Fields[j].ErrorsV2[e];
                            // Version-2 messages are built by ResultNode rather than looked up by
                            // id.
                            strHT = ResultNode.CreateErrorMessageV2(_scanResult, tmpErrorMessage, -1);
                            singleLine.Clear();
                            Functions.GetTextsPerLine(null, strHT, _printFont, maxControlWidth - 60, false, ref singleLine);
                            for (int f = 0; f < singleLine.Count; f++)
                            {
                                if (g != null)
                                {
                                    g.DrawString(singleLine[f], _printFont, tmpErrorMessage.IsWarning ? Brushes.Brown : Brushes.Red, tmpRect, format);

                                }
                                tmpPosY += _iSmallFontLineHeight;

                                tmpRect.Y = tmpPosY;
                            }
                        }
                    }
                }
            }

            // Scan-link section, shown when a result exists with a status other than None.
            if (_scanResult.ScanLinkRes != null && _scanResult.ScanLinkRes.Status != ResultStatus.None)
            {
                tmpRect.X = tmpBorderLen;
                tmpRect.Y = tmpPosY;
                tmpRect.Height = _iBigFontLineHeight;
                tmpRect.Width = _itemLen;

                // The Grade bit of the status picks the colour of the Fail verdict and of the
                // error message line.
                bool bPass = (_scanResult.ScanLinkRes.Status & ResultStatus.Grade) != 0;
                // Heading and verdict are drawn only in the painting pass, yet the Y advance below
                // runs in both. The heading is widened to at least the structure label width plus
                // 20 px, so its verdict aligns with the one above.
                if(g != null)
                {
                    string profile = "";
                    if (_scanResult.ScanLinkRes.Profile.Length > 0)
                    {
                        profile = ", " + Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ": " + _scanResult.ScanLinkRes.Profile;
                    }


                    string szScanLink = "Scan Link" + profile;
                    tmpLenStruct = TextRenderer.MeasureText(g, szScanLink, printFontBigBold).Width;
                    tmpRect.Width = Math.Max(tmpLenStructTmp, tmpLenStruct) + 20;
                    g.DrawString(szScanLink, printFontBigBold, Brushes.Black, tmpRect, format);
                    // A non-Pass result shows Fail, red when the Grade bit is set and brown
                    // otherwise. A Pass result shows Pass in blue either way.
                    if (_scanResult.ScanLinkRes.Result != ScanLinkResultType.Pass)
                    {
                        if (bPass)
                        {
                            g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), printFontBigBold, Brushes.Red, tmpRect.X + tmpRect.Width, tmpRect.Y);
                        }
                        else
                        {
                            g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), printFontBigBold, Brushes.Brown, tmpRect.X + tmpRect.Width, tmpRect.Y);
                        }
                    }
                    else
                    {
                        if (bPass)
                        {
                            g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), printFontBigBold, Brushes.Blue, tmpRect.X + tmpRect.Width, tmpRect.Y);
                        }
                        else
                        {
                            g.DrawString(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), printFontBigBold, Brushes.Blue, tmpRect.X + tmpRect.Width, tmpRect.Y);
                        }
                    }
                }

                tmpPosY += tmpRect.Height;

                tmpRect.Y = tmpPosY;
                // Non-empty error text takes one more heading-height line, 10 px indented.
                if (_scanResult.ScanLinkRes.ErrorMessage.Length > 0)
                {
                    if (g != null)
                    {
                        g.DrawString(_scanResult.ScanLinkRes.ErrorMessage, printFont, bPass ? Brushes.Red : Brushes.Brown, tmpRect.X + 10, tmpRect.Y);
                    }

                    tmpPosY += tmpRect.Height;
                }

                // The grid is a real child control of panelTable. Both passes move it to the
                // current Y so it sits below the drawn text.
                dataGridViewScanlink.Left = 20;
                dataGridViewScanlink.Top = tmpPosY;

                // Rows are rebuilt only when Reload asks, not on every paint. The result's LangID
                // is first set to the current culture's LCID.
                if (refreshScanLinkData)
                {
                    _scanResult.ScanLinkRes.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;

                    if (_scanResult.ScanLinkRes.Fields != null)
                    {
                        dataGridViewScanlink.Rows.Clear();
                        // AutoSize lets the grid grow to fit all rows, so its height can be added
                        // to the running Y below.
                        dataGridViewScanlink.AutoSize = true;

                        DataGridViewRow tmpRow = null;
                        DataGridViewTextBoxCell tmpTextBox = null;
                        Font defaultFont = dataGridViewScanlink.DefaultCellStyle.Font;
                        Font boldFont = new Font(defaultFont, FontStyle.Bold);

                        string sCell = "";

                        bool bFailed = false;
                        for (int i = 0; i < _scanResult.ScanLinkRes.Fields.Count; i++)
                        {
                            // Every cell of a failed field is coloured red.
                            bFailed = _scanResult.ScanLinkRes.Fields[i].IsError;

                            tmpRow = new DataGridViewRow();
                            tmpTextBox = new DataGridViewTextBoxCell();
                            tmpTextBox.Style.Font = boldFont;
                            if (bFailed)
                            {
                                tmpTextBox.Style.ForeColor = Color.Red;
                            }

                            sCell = _scanResult.ScanLinkRes.Fields[i].Label;
                            // Long labels and data are broken into lines fitting the column width
                            // minus 2 px, and the grid's wrap mode and row autosizing show them in
                            // full.
                            sCell = Functions.GetManyLinesTextFromLongString(null, sCell, boldFont, ColumnLabel.Width - 2, false, " ");
                            tmpTextBox.Value = sCell;
                            tmpRow.Cells.Add(tmpTextBox);

                            tmpTextBox = new DataGridViewTextBoxCell();
                            tmpTextBox.Value = _scanResult.ScanLinkRes.Fields[i].ID;
                            if (bFailed)
                            {
                                tmpTextBox.Style.ForeColor = Color.Red;
                            }
                            tmpRow.Cells.Add(tmpTextBox);

                            tmpTextBox = new DataGridViewTextBoxCell();
                            sCell = _scanResult.ScanLinkRes.Fields[i].Data;
                            sCell = Functions.GetManyLinesTextFromLongString(null, sCell, defaultFont, ColumnData.Width - 2, false, " ");
                            tmpTextBox.Value = sCell;
                            if (bFailed)
                            {
                                tmpTextBox.Style.ForeColor = Color.Red;
                            }
                            tmpRow.Cells.Add(tmpTextBox);

                            tmpTextBox = new DataGridViewTextBoxCell();
                            tmpTextBox.Value = _scanResult.ScanLinkRes.Fields[i].Comment;
                            if (bFailed)
                            {
                                tmpTextBox.Style.ForeColor = Color.Red;
                            }
                            tmpRow.Cells.Add(tmpTextBox);

                            dataGridViewScanlink.Rows.Add(tmpRow);
                        }

                        dataGridViewScanlink.Visible = true;
                        // Only the refreshing pass counts the grid's height. Paint passes return a
                        // value that is not used.
                        tmpPosY += dataGridViewScanlink.Height;
                    }
                    else
                    {
                        // Without fields the grid is hidden, and its height is not counted.
                        dataGridViewScanlink.Visible = false;
                    }
                }
            }

            // Bottom Y of everything laid out. Reload uses it as panelTable's height.
            return tmpPosY;
        }

        /// <summary>
        /// Truncates a string to what fits in one row of proposedWidth. When it does not fit, the
        /// first oneRow - 4 characters are kept and " ..." is appended, keeping the length at
        /// oneRow. A 30-character string with room for 20 gives 16 characters plus " ...".
        /// Substring needs oneRow of at least 4 on that path, or it throws.
        /// </summary>
        public static string FormatStringInTableItem(IDeviceContext dev,
            string originalStr, Font font, int proposedWidth, bool breakWord)
        {
            string itmStr = "";

            int oneRow = Functions.GetMaxCharsOfOneRow(dev, originalStr, font, breakWord, proposedWidth);

            if (oneRow < originalStr.Length)
            {
                itmStr = originalStr.Substring(0, oneRow - 4);
                itmStr += " ...";
            }
            else
            {
                itmStr = originalStr;
            }

            return itmStr;
        }

        /// <summary>
        /// Copies the unwrapped content string held in Tag, not the wrapped text shown, and selects
        /// the box text as feedback. An empty or missing string copies nothing.
        /// </summary>
        private void menuSymbologyContentCopy_Click(object sender, EventArgs e)
        {
            string strHT = textCodeContent.Tag as string; //Content string

            if (!string.IsNullOrEmpty(strHT))
            {
                Clipboard.SetText(strHT, TextDataFormat.Text);
                textCodeContent.SelectAll();
            }
        }

        /// <summary>
        /// Wraps the content string from Tag into rows that fit the content box's client width less
        /// 5 px, and shows the result. The raw string stays in Tag, so rewrapping after a resize
        /// starts from the original. An empty Tag leaves the previous text in place.
        /// </summary>
        private void FormatContentText()
        {
            string strHT = textCodeContent.Tag as string; //Content string

            if (!string.IsNullOrEmpty(strHT))
            {
                strHT = Functions.PrintStringWithManyRows(strHT, textCodeContent.ClientSize.Width - 5, textCodeContent.Font, true, "");

                try
                {
                    // Drops the last two characters of the wrapped text. A result shorter than two
                    // characters throws here, and the catch keeps it unchanged.
                    strHT = strHT.Substring(0, strHT.Length - 2);
                }
                catch { }

                textCodeContent.Text = strHT;
            }
        }
    }
}
