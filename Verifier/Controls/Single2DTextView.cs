/*
 * Renders one 2D code verification result as a text report on a panel, and builds printable
 * documents from the same content. Reload takes the Scan2DResult from the owner document, scales
 * the column widths to the screen DPI, and rebuilds the histogram and Scan Link bitmaps. It also
 * turns each report section into tab-separated lines with marker prefixes and caches them in
 * string fields. panelDocument_Paint reads those cached lines and places each field with column
 * arithmetic, then stacks the detail table, codeword table, Scan Link image, histogram and symbol
 * image below the text. The owner document's comment, title and configuration events call Reload,
 * so the cached text follows the document. The print methods switch to the print language and then
 * build a short or long print document from the same section builders and the cached print images.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

using Verifier.SymbolResult;
using Verifier.Device;
using Verifier.Document;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;


namespace Verifier.Controls
{
	partial class Single2DTextView : ViewBase, IView, IViewPrint
	{
		#region Declaration
		/// <summary>
		/// Widths of the five report columns in character units, not pixels; every x position is
		/// length * _printFont.Size / _displayFactor. With Arial 12 and factor 1.12, column 1 (25)
		/// gives (int)(25 * 12 / 1.12) = 267 px. Reload scales all five by the horizontal DPI
		/// ratio.
		/// </summary>
		int _column_1_Length = 25;
        /// <summary>
        /// Column 2 holds the left value of a parameter row; 5 units at Arial 12 and factor 1.12
        /// give (int)(5 * 12 / 1.12) = 53 px. Paint truncates each column separately, so the five
        /// default widths add up to 267 + 53 + 107 + 182 + 32 = 641 px, one less than the 642 px of
        /// the combined formula.
        /// </summary>
        int _column_2_Length = 5;
        /// <summary>
        /// Column 3 is 107 px at default settings. It holds the right value of a parameter row, or
        /// the value of a three-field line; paint right-aligns that value to the column end at 40 +
        /// 267 + 53 + 107 = 467 px.
        /// </summary>
        int _column_3_Length = 10;
        /// <summary>
        /// Column 4 holds the tolerance text and is 182 px wide by default. Its right edge lies at
        /// 649 px, and paint ends the tolerance 10 px before that edge.
        /// </summary>
        int _column_4_Length = 17;
        /// <summary>
        /// Column 5 holds the grade and is 32 px at default settings, so a grade ends at 681 px,
        /// the right edge of the report text.
        /// </summary>
        int _column_5_Length = 3;

        // The print fot size is 12 in the first.
        int _nMarginX = 40;
        /// <summary>
        /// Top margin of the first drawn line; Reload does not scale this one with DPI, unlike
        /// _nMarginX.
        /// </summary>
        int _nMarginY = 40;
        /// <summary>
        /// Pixel step between report lines. Lines whose first column carries the large marker use
        /// 1.2 times this, so 20 gives 24. Reload scales it by the vertical DPI ratio.
        /// </summary>
        int _rowSize = 20;
        /// <summary>
        /// Right edge used for wrapping the codeword table and sizing the histogram. Reload
        /// recomputes it as _nMarginX plus the sum of all five column widths: 40 + (int)(60 * 12 /
        /// 1.12) = 40 + 642 = 682 at 96 DPI with Arial 12.
        /// </summary>
        int _lineSize = 600;

        /// <summary>
        /// The report sections below are built by Reload as tab- and marker-tagged text.
        /// panelDocument_Paint and ToText join them in one fixed order: contact, header, code
        /// content, structure, ADB, comment, ISO, traditional. Reload counts its lines in a
        /// different order, with the comment after ADB as well.
        /// </summary>
        string _contactString = string.Empty;
        /// <summary>
        /// Filled by CreateHeader with the aperture, light, objective, GUID, date, device, software
        /// and calibration rows; it is empty when there is no result.
        /// </summary>
        string _headerString = string.Empty;
        /// <summary>
        /// Filled by CreateHumanReadable. Its lines carry the large marker, so paint draws them 1.2
        /// rows high, and Reload adds 20 % of a row for each of them to the panel height.
        /// </summary>
        string _codeContent = string.Empty;
        /// <summary>
        /// Filled by CreateStructureCheckInfo; it is empty when the result has no structure check
        /// or the check status is None.
        /// </summary>
        string _structureinfoString = string.Empty;
        /// <summary>
        /// Filled by CreateADBInfo from the first article dataset only; it is empty without an ADB
        /// result.
        /// </summary>
        string _adbinfoString = string.Empty;        
		/// <summary>
		/// Filled by CreateCenAnsiSingleEval: the overall symbol grade, the error, warning and info
		/// lists, and one five-field row per standard parameter.
		/// </summary>
		string _isoString = string.Empty;
        /// <summary>
        /// Filled by CreateTraditionalSingleEval. It stays empty unless at least one optional row
        /// was produced, so the OPTIONAL heading never appears on its own.
        /// </summary>
        string _traditionalShort = string.Empty;
        /// <summary>
        /// Filled by ReloadComment on each Reload. OwnerDocument_CommentModified also writes it
        /// directly before calling Reload.
        /// </summary>
        string _commentString = string.Empty;

		/// <summary>
		/// Base font of the whole report. All column widths are derived from its Size, so changing
		/// it moves every column.
		/// </summary>
		Font _printFont;

		/// <summary>
		/// Reload sets this from the owner document's result mapping cast to Scan2DResult, so a
		/// document that holds another result kind leaves it null. The section builders return
		/// empty text for a null result.
		/// </summary>
		Scan2DResult _scanresult = null;
		/// <summary>
		/// Created on the first Reload and bound to the result of that moment; each later Reload
		/// only calls its Reload. Paint, ToText and CreatePrintDocument read its TableString for
		/// the detail table.
		/// </summary>
		Result2DDetail _traditionalDetail = null;

		/// <summary>
		/// Taken from the result on every Reload. CreateReflectanceGraph draws it, and
		/// CreatePrintDocument passes it to the long-form document when the layout setting asks for
		/// it.
		/// </summary>
		Image _scanImage = null;

		/// <summary>
		/// Screen rendering of the Scan Link table. Its Tag holds the culture LCID it was built
		/// for, so it can be rebuilt after a language change.
		/// </summary>
		Bitmap _scanLinkImage = null;

        /// <summary>
        /// Separate Scan Link rendering for printing, cached with its culture LCID in Tag and
        /// released in Dispose.
        /// </summary>
        Bitmap _scanLinkPrintImage = null;

		/// <summary>
		/// Displayed size of the symbol image in pixels, set by Reload: width is held to 50..500
		/// and height follows the image aspect ratio.
		/// </summary>
		float _printedImageWidth = 0;
		/// <summary>
		/// Follows the image aspect ratio. A 400 px wide display of an image whose height is 0.75
		/// of its width gives 0.75 * 400 = 300 px.
		/// </summary>
		float _printedImageHeight = 0;
		/// <summary>
		/// Divisor that turns a column length times font size into pixels; see _column_1_Length.
		/// </summary>
		float _displayFactor = 1.12f;

        // Histogram
        GrayscaleHistogram _grayhistogram = null;
        /// <summary>
        /// Bitmap of the histogram on the panel background colour, drawn on screen and rebuilt on
        /// every Reload.
        /// </summary>
        Image _histoImage = null;
        /// <summary>
        /// Bitmap of the histogram on a white background for printing, cached with its culture LCID
        /// in Tag.
        /// </summary>
        Image _histoPrintImage = null;
		#endregion

		#region Implementation of IView

		/// <summary>
		/// Keeps the property out of the designer's property grid, because the value is fixed and
		/// has no setter.
		/// </summary>
		[Browsable(false)]
		public override ViewTypes ViewType
		{
			// The value is a constant; this view always reports itself as the text view.
			get { return ViewTypes.Text;}
		}

        #endregion
        /// <summary>
        /// Returns the cached print histogram when its Tag matches the current culture LCID.
        /// Otherwise it rebuilds the image on white so that translated labels follow the print
        /// language. Returns null when the image cannot be built.
        /// </summary>
        public Image PrintHistoImage
        {
            get
            {
                if (_histoPrintImage != null)
                {
                    // Tag is always set to an int LCID when the image is created below, so this
                    // unboxing matches that store.
                    int currentLang = (int)_histoPrintImage.Tag;
                    // The comparison uses whatever culture BasicFunctions reports at the time of
                    // the call. The cache is therefore reused only by reads made under the same
                    // culture.
                    int currentCultInfoLCID = BasicFunctions.GetCurrentCultureInfo().LCID;
                    if (currentLang == currentCultInfoLCID)
                    {
                        // Callers receive the cached instance itself. This control keeps ownership
                        // and releases the image when the culture changes or the control is
                        // disposed.
                        return _histoPrintImage;
                    }
                }

                // A stale image from another language is released before it is replaced, so the
                // old GDI bitmap does not leak.
                if (_histoPrintImage != null)
                {
                    _histoPrintImage.Dispose();
                    _histoPrintImage = null;
                }

                // CreateHistogramImage may call Reload and can throw. On a failure the field stays
                // null and the getter returns null below.
                try
                {
                    // A white background is used for paper, unlike the ivory screen copy made in
                    // Reload.
                    _histoPrintImage = CreateHistogramImage(Color.White);
                    // The LCID is stored as a boxed int, which is what the unboxing cast at the
                    // top of this getter expects on the next read.
                    _histoPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    return _histoPrintImage;
                }
                catch
                { }
                // CreateShortPrintDocument checks for null before it adds the image;
                // CreatePrintDocument stores the value as it is.
                return null;
            }
        }

        /// <summary>
        /// Same language-keyed cache as PrintHistoImage, for the Scan Link table image.
        /// </summary>
        public Bitmap ScanlinkPrintImage
        {
            get
            {
                if (_scanLinkPrintImage != null)
                {
                    // Tag holds an int LCID here, because this getter and
                    // CreateScanlinkResultImage both store only that type.
                    int currentLang = (int)_scanLinkPrintImage.Tag;
                    int currentCultInfoLCID = BasicFunctions.GetCurrentCultureInfo().LCID;
                    if (currentLang == currentCultInfoLCID)
                    {
                        // The culture has not changed, so the bitmap built earlier is handed out
                        // without refilling the hidden grid.
                        return _scanLinkPrintImage;
                    }
                }

                if (_scanLinkPrintImage != null)
                {
                    _scanLinkPrintImage.Dispose();
                    _scanLinkPrintImage = null;
                }

                // The control is hidden while the hidden grid is refilled and rendered, and shown
                // again afterwards. Show() runs even when creation fails.
                Hide();
                try
                {
                    // Passing null Graphics only builds the bitmap into _scanLinkPrintImage;
                    // nothing is drawn. This throws when _scanresult is null, and the catch
                    // swallows it, which leaves the image null.
                    CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkPrintImage);
                    // CreateScanlinkResultImage leaves the bitmap null when the result has no
                    // fields, so the tag is written only when a bitmap was built.
                    if (_scanLinkPrintImage != null)
                    {
                        // CreateScanlinkResultImage already tags a bitmap it builds. Writing the
                        // tag again here keys the cache to the culture read at this moment.
                        _scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                }
                catch
                { }

                // Restores the visibility that was dropped above, whether or not the bitmap was
                // built.
                Show();

                // The result may be null. CreateShortPrintDocument and CreatePrintDocument store
                // it in the print document as it is.
                return _scanLinkPrintImage;
            }
        }

        /// <summary>
        /// Paint computes column positions from this font's Size on every paint. The section
        /// strings keep the wrapping they were built with until the next Reload.
        /// </summary>
        public Font PrintFont
        {
            get { return _printFont; }
            set { _printFont = value; }
        }

        /// <summary>
        /// Left edge of all report text and images. Reload multiplies the value by the horizontal
        /// DPI ratio whenever that ratio changes, on top of any value set here.
        /// </summary>
        public int MarginX
        {
            get { return _nMarginX; }
            set { _nMarginX = value; }
        }

        /// <summary>
        /// Top of the first report line in paint. The demo and prerelease banners use fixed y
        /// positions instead of this margin.
        /// </summary>
        public int MarginY
        {
            get { return _nMarginY; }
            set { _nMarginY = value; }
        }        

        /// <summary>
        /// Base line step for paint and for Reload's panel height. Reload multiplies it by the
        /// vertical DPI ratio when that ratio changes, so a value set here is scaled as well.
        /// </summary>
        public int RowSize
        {
            get { return _rowSize; }
            set { _rowSize = value; }
        }

        /// <summary>
        /// Reload replaces this value with the owner document's result, so a result set here lasts
        /// only until the next Reload.
        /// </summary>
        public Scan2DResult Scan2DResult
        {
            get { return _scanresult; }
            set { _scanresult = value; }
        }

        /// <summary>
        /// Always builds the long-form document, whatever the LONGFORMAT setting says.
        /// </summary>
        public PrintDocument PrintDoc 
        {         
		    // Each read builds a new document, with print images read from the language-keyed
		    // caches; the document itself is not cached.
		    get { return CreatePrintDocument(); }
	    }

        /// <summary>
        /// The control sets up the Arial 12 base font before any report text is built, because
        /// every width depends on it.
        /// </summary>
        public Single2DTextView()
		{
			// Creates the designer controls, including panelDocument and dataGridViewScanlink,
			// which the next lines and the later methods use.
			InitializeComponent();

			//Set properties
			_printFont = new Font("Arial", 12);

			// The grid must be visible for DrawToBitmap to render it. It is parked off-screen at x
			// = -1000 so the user never sees it.
			dataGridViewScanlink.Visible = true;
			// Only the X position changes here; width and height keep their designer values until
			// CreateScanlinkResultImage turns on AutoSize.
			dataGridViewScanlink.SetBounds(-1000, 0, dataGridViewScanlink.Width, dataGridViewScanlink.Height);
		}

		#region Events
		/// <summary>
		/// Subscribes to the owner document only at Load. Dispose removes the same three handlers,
		/// so OwnerDocument must be set before the control loads.
		/// </summary>
		void Single2DTextView_Load(object sender, System.EventArgs e)
		{
			// The handlers are added with +=, so loading the control twice would subscribe twice,
			// and each event would then rebuild the report twice.
			OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
			OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
			OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

			//Do it...
			Reload();
		}

		void Single2DTextView_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// Selecting the panel gives it input focus, so keyboard input goes to the report
				// as soon as the view becomes visible.
				panelDocument.Select();
			}
		}

		/// <summary>
		/// Draws the whole report on each paint. Text comes from the section strings that Reload
		/// cached. Each line is split at tabs: one field is free text, two is name and value, three
		/// puts a value in column 3, and five or more is a full parameter row. Marker prefixes pick
		/// the font and colour. Below the text come the detail table, codeword table, Scan Link
		/// image, histogram and symbol image.
		/// </summary>
		void panelDocument_Paint(object sender, PaintEventArgs e)
		{
			int linesOfString = 0;
			string strReadLine = "";
			// This concatenation sets the vertical order of the sections on screen, with contact
			// and header first and the optional block last.
			string str = _contactString + _headerString;
            str += _codeContent; 
            str += _structureinfoString;
            str += _adbinfoString;
			str += _commentString; 
			str = str + _isoString +  _traditionalShort;

			// ReadLine splits the text at line breaks and returns null after the last line, which
			// ends the loop below. An empty line comes back as "" and still takes a row.
			StringReader sr = new StringReader(str);

            // Local copies, so the configured margins stay fixed while y grows line by line and x
            // moves column by column.
            int nMarginY = _nMarginY;
            int nMarginX = _nMarginX;

            string strText = string.Empty;
			string[] strColumn;

			// Chosen for each line from the base, bold, small or large font, according to the
			// marker on the line's first field.
			Font printfont;
			// These fonts are created on every paint and never disposed.
			Font myFontBold = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
			Font myFontSmall= new Font(_printFont.FontFamily, 10);
			Font myFontLarge= new Font(_printFont.FontFamily, 14, FontStyle.Bold);
			// A default StringFormat draws from the given point rightward and downward, so every x
			// computed below is the left edge of the text.
			StringFormat dformat = new StringFormat();
            // Fixed y for the pre-release banner, so it overlaps the first demo banner when both
            // are shown.
            int demoDrawHight=50;
			// An exception anywhere in this block ends the paint at that point; the sections
			// already drawn stay on screen.
			try
			{
                string str1;

                // When the result carries this licence feature it is treated as a demo. A banner
                // is drawn near the top and near the bottom of the panel.
                if (_scanresult != null && LicencedFeature.Contains (_scanresult.Features, LicencedFeatures.DemoMode))
				{
                    str1 = "D E M O";
                    Font demoFont= new Font("Arial", 40, FontStyle.Italic);
                    // The banner x is a quarter of the line width: (int)(0.25 * 682) = 170 px at
                    // default settings. The second banner sits 50 px above the bottom edge of the
                    // panel.
                    e.Graphics.DrawString(str1, demoFont, Brushes.Yellow, (int)(0.25 * _lineSize), 50, dformat);                	
                    e.Graphics.DrawString(str1, demoFont, Brushes.Yellow, (int)(0.25 * _lineSize), panelDocument.Height - 50, dformat);
				}

				// _scanresult is dereferenced without a null check here. When it is null the outer
				// catch ends the whole paint.
				if (_scanresult.IsPreRelease)
				{
					Font preReleaseFont = new Font("Arial", 40, FontStyle.Italic);
					String preReleaseString = "P  R E    R E L E A S E";
					// The prerelease banner starts at (int)(0.1 * 682) = 68 px with the default
					// line width.
					e.Graphics.DrawString(preReleaseString, preReleaseFont, Brushes.Yellow, (int)(0.1f * _lineSize), demoDrawHight, dformat);
				}

                // Line height resets to _rowSize on each line and is only enlarged for
                // large-marked lines.
                int usingfontHeight = _rowSize;
				do
				{
					strReadLine = sr.ReadLine();
					// null marks the end of the text. The do-while condition tests the same value,
					// so no line is processed after it.
					if (strReadLine != null)
					{
                        // Each line starts again at the left margin, because the column branches
                        // below move nMarginX.
                        nMarginX = _nMarginX;
						// Split keeps empty and blank fields, so a trailing tab adds a field. For
						// example "Standard parameters:\t " gives two fields, and the second one
						// is a single space.
						strColumn = strReadLine.Split('\t');

						// The font and row height are reset for every line, so a large or small
						// line does not carry over into the next.
						printfont = _printFont;
                        usingfontHeight = _rowSize;

						// With more than one field, only the first field's marker picks the font
						// for every column of the line.
						if (strColumn.Length > 1)
						{

							// The marker is cut from the first field so that it is not drawn. Only
							// one of the three size markers is honoured on a line, checked in the
							// order large, small, bold.
							if (strColumn[0].StartsWith(SpecialSymbols.LargeSymbol))
							{
								printfont = myFontLarge;
								strColumn[0] = strColumn[0].Substring(SpecialSymbols.LargeSymbol.Length);
                                usingfontHeight = (int)(_rowSize*1.2f);
							}
							else if (strColumn[0].StartsWith(SpecialSymbols.SmallSymbol))
							{
								printfont = myFontSmall;
								strColumn[0] = strColumn[0].Substring(SpecialSymbols.SmallSymbol.Length);
							}
							else if (strColumn[0].StartsWith(SpecialSymbols.BoldSymbol))
							{
								printfont = myFontBold;
								strColumn[0] = strColumn[0].Substring(SpecialSymbols.BoldSymbol.Length);
							}

							// The first field is always black at the left margin, whatever colour
							// the value fields use.
							e.Graphics.DrawString(strColumn[0], printfont, Brushes.Black, nMarginX, nMarginY, dformat);
                            // Two-field lines start their value at the column 2 boundary,
                            // left-aligned: _nMarginX + 267 px at default settings.
                            nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
							if (strColumn.Length == 2)
							{
								// The colour marker sits on the value field itself, separate from
								// the size marker on the first field, so a line can be large and
								// red at once.
								if (strColumn[1].StartsWith(SpecialSymbols.RedSymbol))
								{
									strText = strColumn[1].Substring(SpecialSymbols.RedSymbol.Length);
									//The value must be right-aligned.
									strText = strText.Trim ();
                                    nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);

									e.Graphics.DrawString(strText, printfont, Brushes.Red, nMarginX, nMarginY, dformat);
								}
								else if (strColumn[1].StartsWith(SpecialSymbols.BrownSymbol))
								{
									strText = strColumn[1].Substring(SpecialSymbols.BrownSymbol.Length);
									//The value must be right-aligned.
									strText = strText.Trim ();
                                    nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);

									e.Graphics.DrawString(strText, printfont, Brushes.Brown, nMarginX, nMarginY, dformat);
								}
								else
								{
									strText = strColumn[1];
									//The value must be right-aligned.
									strText = strText.Trim ();
                                    nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
									
									// A value without a red or brown marker is drawn in blue, the
									// normal value colour of the report.
									e.Graphics.DrawString(strText, printfont, Brushes.Blue, nMarginX, nMarginY, dformat);
								}
							}	
							else if (strColumn.Length == 3)
							{
								// Three-field lines come from the selected-grade and overall-grade
								// rows. Their second field holds only padding, and this branch
								// never draws it.
								if (strColumn[2].StartsWith(SpecialSymbols.RedSymbol))
								{
									strText = strColumn[2].Substring(SpecialSymbols.RedSymbol.Length);
									//The value must be right-aligned.
									strText = strText.Trim ();
                                    // Right edge of column 3 minus the text width: a 30 px grade
                                    // ends at 467 px and therefore starts at 437 px with default
                                    // settings.
                                    nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;

									e.Graphics.DrawString(strText, printfont, Brushes.Red, nMarginX, nMarginY, dformat);
								}
								else
								{
									strText = strColumn[2];
									//The value must be right-aligned.
									strText = strText.Trim ();
                                    nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;

									e.Graphics.DrawString(strText, printfont, Brushes.Blue, nMarginX, nMarginY, dformat);
								}
							}	
							else
							{
								// With five or more fields this is a parameter row. A field that
								// ends in a space is padding only and is skipped. The values are
								// right-aligned to their column ends.
								if (!strColumn[1].EndsWith(" "))
								{
									if (strColumn[1].StartsWith(SpecialSymbols.RedSymbol))
									{
										strText = strColumn[1].Substring(SpecialSymbols.RedSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
                                        // Column 2 right edge = margin + col1 + col2 widths, minus
                                        // the text width.
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;

										e.Graphics.DrawString(strText, printfont, Brushes.Red, nMarginX, nMarginY, dformat);
									}
									else if (strColumn[1].StartsWith(SpecialSymbols.BrownSymbol))
									{
										strText = strColumn[1].Substring(SpecialSymbols.BrownSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
                                        // The left value ends at the column 2 edge, 40 + 267 + 53
                                        // = 360 px, so a 40 px value starts at 320 px.
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;

										e.Graphics.DrawString(strText, printfont, Brushes.Brown, nMarginX, nMarginY, dformat);
									}
									else
									{
										strText = strColumn[1];
										//The value must be right-aligned.
										strText = strText.Trim ();
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;
										
										e.Graphics.DrawString(strText, printfont, Brushes.Blue, nMarginX, nMarginY, dformat);
									}
								}
								//Header & Structure check: Textlen
								int nString3Len = 0;
                                // Width of column 3 alone, 107 px at default settings. A right
                                // value is right-aligned into this space when it fits.
                                int nSpaceLen = (int)(_column_3_Length * _printFont.Size / _displayFactor);
								// The width of the trimmed name decides whether column 3 can start
								// at its usual place or must move further right.
								int nColumn1Wid = TextRenderer.MeasureText(strColumn[0].Trim (), printfont).Width;

                                // Columns 1 and 2 together, computed in one step: (int)(30 * 12 /
                                // 1.12) = 321 px, one more than the 267 + 53 that the separate
                                // truncations give.
                                int n_1_3_ColumnLen = (int)((_column_1_Length + _column_2_Length) * _printFont.Size / _displayFactor);
								// A name wider than columns 1 and 2 would overlap the right value,
								// so the start of the value moves to 10 px after the name.
								if (nColumn1Wid > n_1_3_ColumnLen)
								{
									// For example, a 350 px name puts the start of the value at 40
									// + 350 + 10 = 400 px.
									nMarginX = _nMarginX + nColumn1Wid + 10;
								}
								else
								{
									// Default start of column 3: 40 + 321 = 361 px.
									nMarginX = _nMarginX + n_1_3_ColumnLen;
								}

								if (!strColumn[2].EndsWith(" "))
								{
									if (strColumn[2].StartsWith(SpecialSymbols.RedSymbol))
									{
										strText = strColumn[2].Substring(SpecialSymbols.RedSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
										nString3Len = TextRenderer.MeasureText(strText, printfont).Width;
										//In this case, only one line is drawn, so string can be right-aligned in space. In case of more Lines, string is left-aligned.
										if (nString3Len <= nSpaceLen)
										{
											// A 40 px value in the 107 px space starts at 361 +
											// 107 - 40 = 428 px. A value wider than 107 px keeps
											// its start at 361 px and runs to the right.
											nMarginX = nMarginX + nSpaceLen - nString3Len;
										}
										
										e.Graphics.DrawString(strText, printfont, Brushes.Red, nMarginX, nMarginY, dformat);
									}
									else if (strColumn[2].StartsWith(SpecialSymbols.BrownSymbol))
									{
										strText = strColumn[2].Substring(SpecialSymbols.BrownSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
										nString3Len = TextRenderer.MeasureText(strText, printfont).Width;
										//In this case, only one line is drawn, so string can be right-aligned in space. In case of more Lines, string is left-aligned.
										if (nString3Len <= nSpaceLen)
										{
											nMarginX = nMarginX + nSpaceLen - nString3Len;
										}
										
										e.Graphics.DrawString(strText, printfont, Brushes.Brown, nMarginX, nMarginY, dformat);
									}
									else
									{
										strText = strColumn[2];
										//The value must be right-aligned.
										strText = strText.Trim ();
										nString3Len = TextRenderer.MeasureText(strText, printfont).Width;
										//In this case, only one line is drawn, so string can be right-aligned in space. In case of more Lines, string is left-aligned.
										if (nString3Len <= nSpaceLen)
										{
											nMarginX = nMarginX + nSpaceLen - nString3Len;
										}
										
										e.Graphics.DrawString(strText, printfont, Brushes.Blue, nMarginX, nMarginY, dformat);
									}
								}

								// Accesses strColumn[3] and strColumn[4]. These rows must have at
								// least five fields, or IndexOutOfRange aborts the whole paint
								// through the outer catch.
								if (!strColumn[3].EndsWith(" "))
								{
									// Column 4 holds the tolerance text that CreateTolerance
									// built.
									if (strColumn[3].StartsWith(SpecialSymbols.RedSymbol))
									{
										strText = strColumn[3].Substring(SpecialSymbols.RedSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
										//Only one line can be draw in this blank area. If it is a string of many rows, these should be left-aligned.
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width - 10;
										
										// A tolerance ends 10 px before the column 4 edge at 649
										// px, so a 60 px tolerance starts at 649 - 60 - 10 = 579
										// px.
										e.Graphics.DrawString(strText, printfont, Brushes.Red, nMarginX, nMarginY, dformat);
									}
									else if (strColumn[3].StartsWith(SpecialSymbols.BrownSymbol))
									{
										strText = strColumn[3].Substring(SpecialSymbols.BrownSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
										//Only one line can be draw in this blank area. If it is a string of many rows, these should be left-aligned.
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width - 10;
										
										e.Graphics.DrawString(strText, printfont, Brushes.Brown, nMarginX, nMarginY, dformat);
									}
									else
									{
										strText = strColumn[3];
										strText = strText.Trim ();
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width - 10;
										
										// A tolerance without a colour marker is drawn in black,
										// unlike the blue used for values and grades.
										e.Graphics.DrawString(strText, printfont, Brushes.Black, nMarginX, nMarginY, dformat);
									}	
								}
								
								// Column 5 holds the grade, right-aligned to the column 5 edge at
								// 681 px with default settings.
								if (!strColumn[4].EndsWith(" "))
								{
									if (strColumn[4].StartsWith(SpecialSymbols.RedSymbol))
									{
										strText = strColumn[4].Substring(SpecialSymbols.RedSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;
										
										e.Graphics.DrawString(strText, printfont, Brushes.Red, nMarginX, nMarginY, dformat);
									}
									else if (strColumn[4].StartsWith(SpecialSymbols.BrownSymbol))
									{
										strText = strColumn[4].Substring(SpecialSymbols.BrownSymbol.Length);
										//The value must be right-aligned.
										strText = strText.Trim ();
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;
										
										e.Graphics.DrawString(strText, printfont, Brushes.Brown, nMarginX, nMarginY, dformat);
									}
									else
									{
										strText = strColumn[4];
										//The value must be right-aligned.
										strText = strText.Trim ();
                                        nMarginX = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) + (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(strText, printfont).Width;
										
										// For example, a 25 px grade without a marker is drawn in
										// blue from 681 - 25 = 656 px.
										e.Graphics.DrawString(strText, printfont, Brushes.Blue, nMarginX, nMarginY, dformat);
									}
								}
							}
						}
						else
						{
							// A single-field line may carry the large marker first and then a
							// colour marker; the check order makes that the only combination that
							// works.
							printfont = _printFont;
							if (strReadLine.StartsWith(SpecialSymbols.LargeSymbol))
							{
								printfont = myFontLarge;
								strReadLine = strReadLine.Substring(SpecialSymbols.LargeSymbol.Length);
                                usingfontHeight = (int)(_rowSize*1.2f);
							}
							
							if (strReadLine.StartsWith(SpecialSymbols.RedSymbol))
							{
								e.Graphics.DrawString(strReadLine.Substring(SpecialSymbols.RedSymbol.Length),printfont,Brushes.Red,nMarginX ,nMarginY,dformat);
							}
							else if (strReadLine.StartsWith(SpecialSymbols.BlueSymbol))
							{
								e.Graphics.DrawString(strReadLine.Substring(SpecialSymbols.BlueSymbol.Length), printfont,Brushes.Blue,nMarginX ,nMarginY,dformat);
							}
							else if (strReadLine.StartsWith(SpecialSymbols.BrownSymbol))
							{
								e.Graphics.DrawString(strReadLine.Substring(SpecialSymbols.BrownSymbol.Length), printfont, Brushes.Brown, nMarginX, nMarginY, dformat);
							}
							else
							{
								// Single-field lines without a colour marker, such as section
								// labels and wrapped free text, are drawn in black.
								e.Graphics.DrawString(strReadLine,printfont,Brushes.Black,nMarginX ,nMarginY,dformat);
							}
						}
						// linesOfString is counted but not used after this loop.
						linesOfString++;
						// usingfontHeight is 20 for a normal line and 24 for a large one at
						// default settings, so y advances by that step.
						nMarginY = nMarginY + usingfontHeight;
					}
				} while (strReadLine != null);

                // Traditional
                sr = new StringReader(_traditionalDetail.TableString);
                // Passed by ref so each row advances by the height of the font its last cell used.
                int titleHeight = _printFont.Height;
                nMarginX = _nMarginX;
                // Only the X, Y and Height of this rectangle are reassigned per cell, since it is
                // passed by value.
                Rectangle rect = new Rectangle(nMarginX, nMarginY, panelDocument.Width, _printFont.Height);
                // This inner try keeps a failure in the detail table from also skipping the
                // codeword table, Scan Link image, histogram and symbol image that follow.
                try
                {
                    do
                    {
                        strReadLine = sr.ReadLine();
                        if (strReadLine != null)
                        {
                            strColumn = strReadLine.Split('\t');
                            for (int i = 0; i < strColumn.Length; i++)
                            {
                                // Each tab field is one cell, 300 px wide by default unless its
                                // format tags say otherwise.
                                DrawOneLineStringItem(e.Graphics, rect, ref nMarginX, nMarginY, strColumn[i], 300, ref titleHeight);
                            }
                            // Every row starts at the left margin again, because its cells have
                            // moved nMarginX to the right.
                            nMarginX = _nMarginX;
                            // The final cell of the row last set titleHeight, so the row step
                            // follows that cell's font.
                            nMarginY += titleHeight;
                        }
                    } while (strReadLine != null);
                }
                catch (Exception exc)
                {
                    // The exception is dropped; the table rows drawn before the failure remain on
                    // screen.
                    exc.ToString();
                }

				// Codeword table
                int linesAdd = CreateCodeWordTable(e.Graphics, _nMarginX, nMarginY, _lineSize, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, true);
                // The codeword table starts directly below the detail table. The true flag draws
                // the codeword cells as well as the decoder and detail text.
                nMarginY += linesAdd;

                // ScanLink
				if (_scanLinkImage != null)
				{
                    // A 10 px gap lies above the Scan Link image and another below it; Reload adds
                    // 20 px for these two gaps.
                    nMarginY += 10;
					e.Graphics.DrawImage(_scanLinkImage, _nMarginX, nMarginY, _scanLinkImage.Width, _scanLinkImage.Height);
                    nMarginY += _scanLinkImage.Height + 10;
				}

                // Histogram
                if (_scanresult != null && _grayhistogram != null)
                {
                    // A negative HistogramType means "unspecified", so the DPM flag decides.
                    // Otherwise type 5 selects the grid histogram label. Reload uses the same
                    // rule.
                    bool IsDPMHisto = false;
                    if (_scanresult.HistogramType < 0)
                    {
                        IsDPMHisto = _scanresult.IsDPM;
                    }
                    else
                    {
                        IsDPMHisto = (_scanresult.HistogramType == 5);
                    }
                    // Throws when _histoImage is null while _grayhistogram exists. The outer catch
                    // ends the paint quietly.
                    linesAdd = CreateHistoProgrammSingle(e.Graphics, IsDPMHisto, _nMarginX, nMarginY, _histoImage.Width, _histoImage.Height);
                    nMarginY += linesAdd;
                }

                // Reflectance graph
                if (_scanresult != null && _scanImage != null)
                {
                    // The symbol image is the last section, so its returned height is not used
                    // further.
                    linesAdd = CreateReflectanceGraph(e.Graphics, _nMarginX, nMarginY, _printedImageWidth, _printedImageHeight);
                }
			}
			catch (Exception exc)
			{
				exc.ToString();
			}
		}
		
		//Delegate for OwnerDocument.CommentModified
		void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
		{
			// ActionString names the property that changed. Only a value starting with "Comment"
			// rebuilds the comment text in this handler.
			string propertyName = e.ActionString;
			if (propertyName.StartsWith("Comment"))
			{
				// Reload, called below, builds this string again as part of its full rebuild.
				_commentString = ReloadComment();
			}

            try
            {
                // Failures in the contact text are ignored. Reload then recomputes it without a
                // guard and can throw.
                _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
            }
            catch
            {
            }

			// Reload rebuilds every section string and the panel size. Refresh then repaints right
			// away instead of waiting for the next invalidation.
			Reload();
			panelDocument.Refresh ();
		}

		//Delegate for OwnerDocument.TitleModified
		void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
		{
			// Only events for this view's own document are handled.
			if (e.Document == OwnerDocument)
			{
				// Updates the caption now; Reload below calls ReloadTitel again as one of its
				// steps.
				ReloadTitel();

                try
                {
                    _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
                }
                catch
                {
                }

				Reload();
				panelDocument.Refresh ();
			}
		}

		//Delegate for OwnerDocument.ConfigurationChanged
		void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
		{
			// A configuration change only rebuilds the section strings and the panel size; this
			// handler forces no Refresh.
			if (e.Document == OwnerDocument)
			{
				Reload();
			}
		}
		#endregion

        #region Util
		/// <summary>
		/// Builds the top block as free lines and tabbed label/value lines: software version, file
		/// name, the address lines of the administrative data, then the responsible user, role,
		/// order number and profile. Each group ends with one blank line only if it produced
		/// something.
		/// </summary>
		protected string CreateContact(Verifier.Document.AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
		{
			// The text is collected in a StringBuilder and returned as one block of lines for the
			// top of the report.
			StringBuilder strBuilder = new StringBuilder();
            // Width in pixels of columns 2-5, used to wrap long second-column values: (5+10+17+3)
            // * 12 / 1.12 = 375 px at default settings.
            int partialColumnLen = (int)((_column_2_Length+_column_3_Length+_column_4_Length+_column_5_Length)*_printFont.Size/_displayFactor);
			
			// Despite its name, this is set to true when something was written. It controls
			// whether a blank separator line follows.
			bool isEmpty = false;

			// The version line is followed by its own blank line and does not count toward either
			// of the separator decisions below.
			if (versionPrinted 
				&& adminData.SoftwareVersion != null 
				&& adminData.SoftwareVersion != string.Empty)
			{
				strBuilder.AppendFormat ("{0}\n\n", adminData.SoftwareVersion);
			}

            if (fileName)
            {
                try
                {
                    // The colon is added after translation, so the translation keys hold only the
                    // bare label.
                    string fileNameStr = Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";
                    bool isFileModified = false;
                    // CreateFileNameString catches its own failures and returns "", so a document
                    // of another kind produces a label with an empty path.
                    string infoOfFileName = CreateFileNameString(OwnerDocument, ref isFileModified);
                    // A modified, unsaved file shows its name line in red.
                    string errorSymbol = isFileModified ? SpecialSymbols.RedSymbol : "";

                    // The file-name line wraps at columns 1-3 plus 20 units: (25+5+10+20) * 12 /
                    // 1.12 = 642 px.
                    int lenOfFixedContactFileName = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
                    // Six spaces separate the label from the path before the wrapping helper
                    // splits the text into lines.
                    strBuilder.Append(Functions.PrintStringWithManyRows(fileNameStr+"      "+ infoOfFileName, lenOfFixedContactFileName, _printFont, true, errorSymbol));

					strBuilder.Append("\n");
                }
                catch
                {
                }
            }

            if (companyPrinted)
            {
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Contact);
                    isEmpty = true;
                }

                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    // Department ends with ", " so that Company follows on the same line; Street
                    // and City chain the same way up to Country.
                    strBuilder.AppendFormat("{0}, ", adminData.Department);
                    isEmpty = true;
                }

                // Company ends its line, which closes the Department text that may come before it
                // on the same line.
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Company);
                    isEmpty = true;
                }

                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    strBuilder.AppendFormat("{0}, ", adminData.Street);
                    isEmpty = true;
                }

                if (adminData.City != null && adminData.City != string.Empty)
                {
                    // City ends with a space so that Country follows it: Street "Main 1", City
                    // "Town" and Country "Land" give "Main 1, Town Land".
                    strBuilder.AppendFormat("{0} ", adminData.City);
                    isEmpty = true;
                }

                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Country);
                    isEmpty = true;
                }

                // The note is written on a line of its own after the address lines.
                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    strBuilder.AppendFormat("{0}\n", adminData.Note);
                    isEmpty = true;
                }

                if (isEmpty)
                {
                    strBuilder.Append("\n");
                }
            }

			// Reset so that the second group gets its own separator decision.
			isEmpty = false;

            // User Name
			if (adminData.Responsible != string.Empty)
			{   
                string strRealResponsible = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";//responsible

                String responsibleAlias = adminData.Responsible;
                // When the alias is empty, only the login name is shown.
                if (adminData.UserAlias.Length > 0)
                {
                    // An alias is shown first with the login in parentheses, for example
                    // "alias(login)".
                    responsibleAlias = adminData.UserAlias + "(" + responsibleAlias + ")";
                }
                
                // The label is padded to column 1 and followed by a tab, so paint draws the name
                // at the column 2 boundary in blue.
                strBuilder.AppendFormat("{0}\t{1}\n", Functions.FormatString(strRealResponsible, _column_1_Length, -1), responsibleAlias);
                // Only the first user role is shown, and only when it is not empty.
                if (adminData.GetUserRole(0).Length > 0)
                {
                    strRealResponsible = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
                    strBuilder.AppendFormat("{0}\t{1}\n", Functions.FormatString(strRealResponsible, _column_1_Length, -1), adminData.GetUserRole(0));//userrole
                }
				// A responsible user on its own is enough to add the separator line at the end of
				// this group.
				isEmpty = true;
			}

			// OrderNumber
			if (adminData.Ordernumber != string.Empty)
			{
                // The order number is wrapped into the 375 px of columns 2 to 5, so a long value
                // continues under column 2 instead of running off the page.
                strBuilder.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":", adminData.Ordernumber, "", "", _column_1_Length, partialColumnLen, _printFont, false));
			    isEmpty = true;
			}

            // Profile
            if (_scanresult != null && !String.IsNullOrEmpty(_scanresult.ProfileName))
            {
                // The profile comes from the result, not from the administrative data, and it is
                // skipped when there is no result.
                strBuilder.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":", _scanresult.ProfileName, "", "", _column_1_Length, partialColumnLen, _printFont, false));
                isEmpty = true;
            }

			if (isEmpty)
			{
				strBuilder.Append("\n");
			}

			return strBuilder.ToString();
		}

        /// <summary>
        /// Builds one wrapped row for each calibration kind whose state is defined. The value is
        /// red unless the state is Passed. Returns an empty string when none apply.
        /// </summary>
        public static string CreateCalibrationInfoString(Verifier.SymbolResult.ResultNode sResult, Font printFont, int leftlenth, int pageRightWidth)
        {
            string calibrationString = "";
            string strText = "";

            // Each calibration row needs a non-null object and a state other than Unknown. The
            // checks run in a fixed order: reflectance, level, scale, white, metric and metric
            // fine.
            if (sResult.CalibReflectanceAdjustment != null && sResult.CalibReflectanceAdjustment.CalibState != Device.MLVCalibrateStates.Unknown)
            {
                strText = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageCalibration", "Reflectance adjustment");
                strText += ":";
                // Passes the red marker as the colour of the value when the state is not Ok; an Ok
                // state passes "" and the value keeps its default colour.
                string strState = sResult.CalibReflectanceAdjustment.CalibState == MLVCalibrateStates.Ok ? "" : SpecialSymbols.RedSymbol;
                // leftlenth is a count of characters, while pageRightWidth is a width in pixels.
                // CreateHeader passes 25 and 375 at default settings.
                strText = Functions.PrintStringWithManyRowsInSecondColumn(strText, sResult.CalibReflectanceAdjustment.ToString(false), "", strState, leftlenth, pageRightWidth, printFont, false);
                calibrationString += strText;
            }

            if (sResult.CalibLevelCorrection != null && sResult.CalibLevelCorrection.CalibState != Device.MLVCalibrateStates.Unknown)
            {
                strText = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageLevelCorrection", "Level Correction");
                strText += ":";
                string strState = sResult.CalibLevelCorrection.CalibState == MLVCalibrateStates.Ok ? "" : SpecialSymbols.RedSymbol;
                strText = Functions.PrintStringWithManyRowsInSecondColumn(strText, sResult.CalibLevelCorrection.ToString(false), "", strState, leftlenth, pageRightWidth, printFont, false);
                calibrationString += strText;
            }

            if (sResult.CalibScaleAdjustment != null && sResult.CalibScaleAdjustment.CalibState != Device.MLVCalibrateStates.Unknown)
            {
                strText = Localizator.Translate("CalibrateDeviceMLVControl.tabControlCalibration.tabPageScaleCalibration", "Scale adjustment");
                strText += ":";
                string strState = sResult.CalibScaleAdjustment.CalibState == MLVCalibrateStates.Ok ? "" : SpecialSymbols.RedSymbol;
                strText = Functions.PrintStringWithManyRowsInSecondColumn(strText, sResult.CalibScaleAdjustment.ToString(false), "", strState, leftlenth, pageRightWidth, printFont, false);
                calibrationString += strText;
            }

            if (sResult.WhiteAdjustment != null && sResult.WhiteAdjustment.CalibState != Device.MLVCalibrateStates.Unknown)
            {
                // The white and metric rows read their labels from the keys of a different
                // calibration control than the first three rows.
                strText = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageWhiteCalib", "White adjustment");
                strText += ":";
                string strState = sResult.WhiteAdjustment.CalibState == MLVCalibrateStates.Ok ? "" : SpecialSymbols.RedSymbol;
                strText = Functions.PrintStringWithManyRowsInSecondColumn(strText, sResult.WhiteAdjustment.ToString(false), "", strState, leftlenth, pageRightWidth, printFont, false);
                calibrationString += strText;
            }

            if (sResult.MetircAdjustment != null && sResult.MetircAdjustment.CalibState != Device.MLVCalibrateStates.Unknown)
            {
                strText = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageMetricalCalib", "Metric adjustment");
                strText += ":";
                string strState = sResult.MetircAdjustment.CalibState == MLVCalibrateStates.Ok ? "" : SpecialSymbols.RedSymbol;
                strText = Functions.PrintStringWithManyRowsInSecondColumn(strText, sResult.MetircAdjustment.ToString(false), "", strState, leftlenth, pageRightWidth, printFont, false);
                calibrationString += strText;
            }

            if (sResult.MetircFineAdjustment != null && sResult.MetircFineAdjustment.CalibState != Device.MLVCalibrateStates.Unknown)
            {
                strText = Localizator.Translate("CalibrateDeviceSC3WithInternControl.tabControlCalibration.tabPageEdgeFactorCalib", "Metric fine adjustment");
                strText += ":";
                string strState = sResult.MetircFineAdjustment.CalibState == MLVCalibrateStates.Ok ? "" : SpecialSymbols.RedSymbol;
                strText = Functions.PrintStringWithManyRowsInSecondColumn(strText, sResult.MetircFineAdjustment.ToString(false), "", strState, leftlenth, pageRightWidth, printFont, false);
                calibrationString += strText;
            }

            // The rows are joined in order. An empty string means that no calibration kind had a
            // known state.
            return calibrationString;
        }

        /// <summary>
        /// Returns the display path of the scan file, prefixed with "Not saved! " when modified. It
        /// returns only the "not saved" text when the file has no name yet, and an empty string on
        /// any failure. isFileModified is set before the text is built. For an
        /// IndividualScanDocument the parent scan document is used.
        /// </summary>
        public static string CreateFileNameString(IDocument ownerDocument, ref bool isFileModified)
        {
            string contactEdgeTwo = "";
            string historyInfoFileNameWithModified = "";
            try
            {
                ScanDocument scanDocument = null;
                if (ownerDocument is ScanDocument)
                {
                    scanDocument = ownerDocument as ScanDocument;
                }
                else
                {
                    // Any other document kind fails this cast. The catch below turns that failure
                    // into an empty string.
                    scanDocument = ((IndividualScanDocument)ownerDocument).GetScanDocument();
                }

                isFileModified = scanDocument.Modified;

                string notSavedPlainText = Localizator.Translate("SymbolResult.Text.NotSaved", "Not saved!");
                // An empty file name means the document has never been saved, so only the
                // not-saved text is returned.
                if (scanDocument.FileName.Length > 0)
                {
                    // A modified file gets the text and a space in front of its path; an
                    // unmodified one gets the path alone.
                    notSavedPlainText = scanDocument.Modified ? notSavedPlainText + " " : "";
                    // The data server client turns the stored file name into the form shown to the
                    // user.
                    contactEdgeTwo = VrfDataServerDllClient.getDisplayPathName(scanDocument.FileName);
                    historyInfoFileNameWithModified = notSavedPlainText + contactEdgeTwo;
                }
                else
                {
                    historyInfoFileNameWithModified = notSavedPlainText;
                }

                return historyInfoFileNameWithModified;
            }
            catch
            { }
            return "";
        }
        #endregion

        /// <summary>
        /// Builds the compact grade text. It starts with the light word. For lights other than Fail
        /// it adds an optional "DPM ", the grade with one decimal and an optional asterisk, then
        /// "/aperture" and "/light source" when these are present. A Good light with 3.5, aperture
        /// "10" and no light source gives the translated light word, a space and "3.5/10".
        /// </summary>
        public static string CreateSRPGradeString(Verifier.SymbolResult.ResultNode scanResult, bool useEnglish)
        {
            string strGrade = "";

            // Fallback text in case the translation key is missing.
            string strSRPLight = ResultLights.NoDecode.ToString();
            // Fail, Good and Warning use their own light word; any other light, such as NoDecode,
            // shows the Fail word.
            if (scanResult.StatusLight == ResultLights.Fail || scanResult.StatusLight == ResultLights.Good || scanResult.StatusLight == ResultLights.Warning)
            {
                if (!useEnglish)
                {
                    // The ref form keeps the fallback text when the key is not found.
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light." + scanResult.StatusLight.ToString(), ref strSRPLight);
                }
                else
                {
                    // With useEnglish the default-language text is used, whatever the current
                    // culture is.
                    Ixberel.IO.Localization.Localizator.TranslateDefault("SymbolResult.Text.Light." + scanResult.StatusLight.ToString(), ref strSRPLight);
                }
            }
            else
            {
                if (!useEnglish)
                {
                    Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Light.Fail", ref strSRPLight);
                }
                else
                {
                    Ixberel.IO.Localization.Localizator.TranslateDefault("SymbolResult.Text.Light.Fail", ref strSRPLight);
                }
            }

            // A space always follows the light word, even when nothing else is appended after it.
            strGrade = strGrade + strSRPLight + " ";
            // An undefined light has no grade number, so only the light word and aperture/light
            // source follow.
            if (scanResult.StatusLight != ResultLights.Fail)
            {
                // SRP
                try
                {
                    // Only a 2D result can be DPM. The try keeps a failing IsDPM read from
                    // stopping the rest of the text.
                    if (scanResult is Scan2DResult && (scanResult as Scan2DResult).IsDPM)
                    {
                        strGrade += "DPM ";
                    }
                }
                catch
                {
                }

                if (!useEnglish)
                {
                    // The current culture decides the decimal separator, so 3.5 can appear as
                    // "3,5".
                    strGrade += scanResult.ScanReflectanceProfileClassNumber.ToString("F1");
                }
                else
                {
                    // The invariant culture always gives "3.5", which matches the English output.
                    strGrade += scanResult.ScanReflectanceProfileClassNumber.ToString("F1", CultureInfo.InvariantCulture);
                }

                // Grade with asterisk
                if (scanResult.IsGradeWithAsterisk)
                {
                    strGrade += ResultNode.UpperAsteriskSymbol;
                }
            }

            // Data according to ANSI when diameter and apertur are set
            if (scanResult.Aperture != null)
            {
                // A non-null aperture is appended even when it is empty, which leaves a bare "/"
                // in the text.
                strGrade = strGrade + "/" + scanResult.Aperture;
            }

            if (scanResult.GetLightSourceString(false).Length > 0)
            {
                strGrade = strGrade + "/" + scanResult.GetLightSourceString(false);
            }

            return strGrade;
        }

        /// <summary>
        /// Builds the measurement header rows: aperture, light, objective, GUID, date, device and
        /// serial numbers, software, calibration and measurement index. Returns empty text when
        /// there is no result.
        /// </summary>
        private string CreateHeader()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string strText = string.Empty;
            // The English text stays when no translation is found for the key.
            string strColumn1Text = "Aperture";
            Localizator.Translate("SymbolResult.Text.Aperture", ref strColumn1Text);
            strColumn1Text += ":";
            //padding on right to specified length
            strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
            // The tab splits the line into label and value, so paint draws the value at the column
            // 2 boundary.
            strColumn1Text += '\t';

            int nValue;
            float f;
            try
            {
                // Aperture is expected to hold a whole number of mils. For example, "05" gives
                // 0.127 mm. A non-numeric aperture skips the value, but the label line is still
                // emitted.
                nValue = int.Parse(_scanresult.Aperture);
                // 1 mil = 0.0254 mm.
                f = nValue * 0.0254f;
                // Apertures of two or more digits keep all their digits: "10" gives "10 mil, 0.254
                // mm". The millimetre value uses the current culture's decimal separator.
                if (nValue < 10)
                {
                    //remove the leading zero in the ANSIMeasSpec-string "05.0" 
                    strColumn1Text = strColumn1Text + _scanresult.Aperture.Substring(1) + " mil, " + f.ToString("F3") + " mm";
                }
                else
                {
                    strColumn1Text = strColumn1Text + _scanresult.Aperture + " mil, " + f.ToString("F3") + " mm";
                }
            }
            catch (Exception e)
            {
                // int.Parse throws on a non-numeric aperture. The exception is dropped, and the
                // label line goes out without a value.
                e.ToString();
            }
            strText = strText + strColumn1Text + "\n";
            //--------------------------------- IND2DDecoder Light--------------------------------------
            strColumn1Text = "Kind of Light";
            Localizator.Translate("SymbolResult.Text.Light", ref strColumn1Text);
            strColumn1Text += ":";
            //padding on right to specified length
            strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
            strColumn1Text += '\t';
            strColumn1Text += _scanresult.GetLightSourceString (true);
            strText = strText + strColumn1Text + "\n";

            //--------------------------------- Objective --------------------------------------
            strColumn1Text = Localizator.Translate("SymbolResult.Text.Objective", "Objective");
            strColumn1Text += ":";
            //padding on right to specified length
            strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
            strColumn1Text += '\t';
            strColumn1Text += _scanresult.ObjectiveText;

            // A scale of 0 or less counts as unknown, and the resolution part is left out.
            if ( _scanresult.ImageScale > 0)
            {
                String resolutionString = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
                // For a scale of 6.5 the text reads "Resolution 6.5" followed by the micrometre
                // unit, always with one decimal.
                resolutionString = resolutionString + " " + _scanresult.ImageScale.ToString("F1") + ResultNode.MicrometerShort;
                strColumn1Text = strColumn1Text + ", " + resolutionString;
            }

            strText = strText + strColumn1Text + "\n";
            //--------------------------------- GUID--------------------------------------
            strColumn1Text = "GUID";
            Localizator.Translate("SymbolResult.Text.GUID", ref strColumn1Text);
            strColumn1Text += ":";
            //padding on right to specified length
            strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
            strColumn1Text += '\t';
            strColumn1Text += Functions.FormatGUID(_scanresult);
            strText = strText + strColumn1Text + "\n";
            //-----------------------------------  Date ---------------------------------------
            strColumn1Text = "Date";
            Localizator.Translate("SymbolResult.Text.MeasureDate", ref strColumn1Text);
            strColumn1Text += ":";
            //padding on right to specified length
            strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
            strColumn1Text += '\t';

            strColumn1Text += DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);

            strText = strText + strColumn1Text + "\n";

            string column2TextSN = "Device Serial Number";
            Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref column2TextSN);
            column2TextSN += ":";
            //padding on right to specified length
            column2TextSN = Functions.FormatString(column2TextSN, _column_1_Length, -1);
            // Built up front because it is placed in either branch below.
            column2TextSN = String.Format("{0}\t{1}\n", column2TextSN, _scanresult.SerialNumberText);

            //--------------------------------- Device --------------------------------------
            if (_scanresult.Objective != ObjectiveType.NA)
            {
                // The device line is written only when a device version exists; the serial number
                // line follows either way.
                if (_scanresult.DeviceVersion != null)
                {
                    strColumn1Text = "Device";
                    Localizator.Translate("SymbolResult.Text.Device", ref strColumn1Text);
                    strColumn1Text += ":";
                    //padding on right to specified length
                    strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
                    // The device name is taken from the serial number, not from a separate device
                    // field.
                    string value = DeviceType.Text(_scanresult.SerialNumber);

                    // The line reads "Device:", a tab, the device name, and then " (V." with the
                    // version and a closing bracket.
                    strText += String.Format("{0}\t{1} (V.{2})\n", strColumn1Text, value, _scanresult.DeviceVersion.ToString());
                }

                strText += column2TextSN;

                // Only these two device types add a camera serial number line.
                if (_scanresult.DeviceType == DeviceTypes.DevMLVCube || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
                {
                    strColumn1Text = "Camera Serial Number";
                    Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref strColumn1Text);
                    strColumn1Text += ":";
                    //padding on right to specified length
                    strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
                    strText += String.Format("{0}\t{1}\n", strColumn1Text, _scanresult.CameraSerialNumber);
                }
            }
            else
            {
                // Without an objective, both the device line and the camera line are skipped, and
                // only the serial number appears.
                strText += column2TextSN;
            }

            //--------------------------------- Verifier --------------------------------------
            if (_scanresult.SWVersion.SWVersion != null)
            {
                strColumn1Text = "Verifier";
                Localizator.Translate("SymbolResult.Text.Verifier", ref strColumn1Text);
                strColumn1Text += ":";
                //padding on right to specified length
                strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
                strText += String.Format("{0}\tSoftware V.{1}\n", strColumn1Text, _scanresult.SWVersion.ToString());
            }

            // Calibtation info
            int arterialLength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            // The calibration rows wrap into 375 px, the same space as columns 2 to 5 of the other
            // rows.
            strText += CreateCalibrationInfoString(_scanresult, _printFont, _column_1_Length, arterialLength);

            StringBuilder measureTypeInfo = new StringBuilder();
            // Only for parts of a total-message measurement, as "n. Measurement of m".
            if (_scanresult.ParentNode != null && _scanresult.ParentNode.MeasureType == MeasureTypes.Multi2D)
            {
                // For the second of five parts this builds "2. Measurement of 5".
                measureTypeInfo.Append(_scanresult.ScanNumber);
                measureTypeInfo.Append(". ");
                strColumn1Text = Localizator.Translate("SymbolResult.Text.MeasurementOf", "Measurement of");             
                measureTypeInfo.Append(strColumn1Text);
                measureTypeInfo.Append(" ");
                measureTypeInfo.Append(_scanresult.TotalResults);
            }

            if (measureTypeInfo.Length > 0)
            {
                strColumn1Text = Localizator.Translate("SymbolResult.Text.Measurement", "Measurement");
                strColumn1Text += ":";
                //padding on right to specified length
                strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);

                strColumn1Text += '\t';
                strColumn1Text += measureTypeInfo.ToString();
                strText = strText + strColumn1Text + "\n";
            }

            // Lines that hold a single space keep the blank line. Reload's line count skips empty
            // lines but counts these.
            strText += " \n";
            
            return strText;
        }

        /// <summary>
        /// Builds the large-font symbology line and the wrapped code content. linesOfString returns
        /// how many lines this block has; Reload uses it to add extra height for the large font.
        /// </summary>
        private string CreateHumanReadable(ref int linesOfString)
        {
            string strText = string.Empty;
            string strColumn1Text = string.Empty;

            if (_scanresult == null)
            {
                return string.Empty;
            }

            // A symbology of None produces no symbology line.
            if (_scanresult.Symbology != Symbologies.None)
            {
                strColumn1Text = "Symbology";
                Localizator.Translate("SymbolResult.Text.Symbology", ref strColumn1Text);
                strColumn1Text += ":";
                //padding on right to specified length
                strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
                strColumn1Text += "\t";
                // A symbology name from the result takes priority over the enum name.
                string strValue = string.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName;

                // The translated symbology name replaces the raw name only when the key exists.
                Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref strValue);
                // The large marker goes in front of the label, so paint draws the whole line in 14
                // pt bold and 1.2 rows high.
                strColumn1Text = SpecialSymbols.LargeSymbol + strColumn1Text + strValue;
                strText = strText + strColumn1Text + "\n";
            }
            
            if (_scanresult.HumanRead != null && _scanresult.HumanRead.Length > 0)
            {
                // Columns 2 to 5 together, 375 px at default settings.
                int lenOfFixedContactSymbology = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

                // Content of a symbol without a result light is shown in red.
                string errorSymbol = _scanresult.StatusLight == ResultLights.Fail ? SpecialSymbols.RedSymbol : "";

                // Wraps 5 px narrower than columns 2-5 and measures with a 14 pt bold font,
                // because the lines are drawn with the large font.
                strColumn1Text = Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":", _scanresult.HumanRead, SpecialSymbols.LargeSymbol, errorSymbol, _column_1_Length, lenOfFixedContactSymbology-5, new Font(_printFont.FontFamily, 14, FontStyle.Bold), true);                
                strText = strText + strColumn1Text + "\n";
            }

            // The count covers the symbology line and every wrapped content line.
            linesOfString = 0;
            string strReadLine = "";

            StringReader sr = new StringReader(strText);
            do
            {
                strReadLine = sr.ReadLine();
                if (strReadLine != null)
                {
                    // Empty lines count as well, because ReadLine returns "" for them and only
                    // null ends the loop.
                    linesOfString++;
                }
            } while (strReadLine != null);

            return strText;
        }

        /// <summary>
        /// Builds the structure check block: label, one row per field with its description, the
        /// field errors, a pass/fail row, and the overall error list. Empty when there is no check
        /// or the status is Undefined.
        /// </summary>
        private string CreateStructureCheckInfo()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            if (_scanresult.StructureCheck == null || _scanresult.StructureCheck.CheckStatus == ResultStatus.None)
            {
                return string.Empty;
            }

            // Full report width, 642 px at default settings, used when V2 field errors are
            // re-wrapped.
            int lenOfFixedContactSymbology = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);            

            string strText = string.Empty;
            // The label stays a single-field line and is drawn in black.
            string strTextFormated = _scanresult.StructureCheck.TextLabel + "\n";

            // Field text is fitted to column 1, 267 px.
            int spaceWidth = (int)(_column_1_Length * _printFont.Size / _displayFactor);
            // Descriptions are fitted to columns 2 to 5, 375 px.
            int partialLenOfFixedContactSymbology = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            int fieldidx = 0;
            // Indentation used for field numbers and their error lines.
            string departStrForID = "   ";

            // This Graphics is only used for measuring, and it is never disposed.
            Graphics g = this.panelDocument.CreateGraphics();
            for (int i = 0; i < _scanresult.StructureCheck.Fields.Count; i++)
            {
                // Fields are numbered from 1 on screen.
                fieldidx = i + 1;
                // For the first field with the value "0123" this gives "   1) 0123".
                strText = departStrForID + fieldidx.ToString() + ") " + _scanresult.StructureCheck.Fields[i].Value;
                strText = SymbologyAndContent.FormatStringInTableItem(g, strText, _printFont, spaceWidth, true);
                // Field text and its description form a two-field line, so paint puts the
                // description at the column 2 boundary.
                strTextFormated += strText + "\t";

                // When a Term is present it replaces the ValueID text.
                if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[i].Term))
                {
                    // Both branches begin with ValueID. Only a non-structure check adds ": Value".
                    if (_scanresult.StructureCheck.IsStructureCheck)
                    {
                        strText = _scanresult.StructureCheck.Fields[i].ValueID;
                    }
                    else
                    {
                        strText = _scanresult.StructureCheck.Fields[i].ValueID;
                        strText += ": ";
                        strText += _scanresult.StructureCheck.Fields[i].Value;
                    }
                }
                else
                {
                    strText = _scanresult.StructureCheck.Fields[i].Term;
                }

                strText = SymbologyAndContent.FormatStringInTableItem(g, strText, _printFont, partialLenOfFixedContactSymbology, true);
                strTextFormated += strText + "\n";

                // Errors
                strText = "";
                string strErrors = "";
                // Old-style field errors take priority; V2 errors are listed only when there are
                // none.
                if (_scanresult.StructureCheck.Fields[i].Errors.Count > 0)
                {
                    ErrorMessage err = _scanresult.StructureCheck.Fields[i].Errors[0];
                    // Fallback text with the message ID in hex, used when no translation exists.
                    strErrors = "#Unknown Error 0x" + err.MessageID.ToString("X") + "#";

                    // The key uses the decimal ID, while the fallback shows it in hex: ID 255
                    // looks up "SymbolResult.ErrorMsg.255" and otherwise shows "#Unknown Error
                    // 0xFF#".
                    Localizator.Translate("SymbolResult.ErrorMsg." + err.MessageID.ToString(), ref strErrors);
                    strErrors = SpecialSymbols.RedSymbol + departStrForID + strErrors;
                    strText += strErrors;
                    // The loop starts at 1 because the first error is already in strText; each
                    // further error starts on a new line.
                    for (int j = 1; j < _scanresult.StructureCheck.Fields[i].Errors.Count; j++)
                    {
                        strText += "\n";
                        err = _scanresult.StructureCheck.Fields[i].Errors[j];
                        strErrors = "#Unknown Error 0x" + err.MessageID.ToString("X") + "#";

                        Localizator.Translate("SymbolResult.ErrorMsg." + err.MessageID.ToString(), ref strErrors);
                        strErrors = SpecialSymbols.RedSymbol + departStrForID + strErrors;
                        strText += strErrors;
                    }

                    strTextFormated += strText + "\n";
                }
                else if (_scanresult.StructureCheck.Fields[i].ErrorsV2.Count > 0)
                {
                    List<string> strMsgsPerLine = new List<string>();

                    for (int j = 0; j < _scanresult.StructureCheck.Fields[i].ErrorsV2.Count; j++)
                    {
                        Verifier.SymbolResult.ErrorMessageV2 err = _scanresult.StructureCheck.Fields[i].ErrorsV2[j];
                        strErrors = ResultNode.CreateErrorMessageV2(_scanresult, err, -1);

                        strMsgsPerLine.Clear();
                        // V2 messages are re-wrapped to the full report width minus 10 px, and
                        // every wrapped line gets its own colour marker, because markers apply per
                        // line.
                        Functions.GetTextsPerLine(null, strErrors, _printFont, lenOfFixedContactSymbology - 10, false, ref strMsgsPerLine);
                        for (int k = 0; k < strMsgsPerLine.Count; k++)
                        {
                            // Warnings are brown, errors red.
                            strErrors = err.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
                            strErrors = strErrors + departStrForID + strMsgsPerLine[k] + "\n";
                            strText += strErrors;
                        }
                    }

                    // Every wrapped V2 line already ends with a line break, so no extra one is
                    // added here.
                    strTextFormated += strText;
                }
            }

            // Always true here, because the string was started with the label; the pass/fail row
            // is therefore always added.
            if (strTextFormated.Length > 0)
            {
                // The empty translate key keeps the short label as it is. The pass or fail word is
                // the right value with no left value, so it spans columns 2 and 3. The tolerance
                // is empty, and the grade is " ".
                strText = FormatOneRow(_scanresult.StructureCheck.TextLabelShort,
                    "",
                    "",//suffix
                    "",
                    _scanresult.StructureCheck.IsError ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") : Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"),
                    "",
                    "",
                    " ",
                    false,
                    _scanresult.StructureCheck.IsError,
                    _scanresult.StructureCheck.CheckStatus,
                    _scanresult.StructureCheck.IsError,
                    false);

                strTextFormated += strText;
            }
            
            // Old-style errors take priority. V2 errors are listed only when there are none.
            if (_scanresult.StructureCheck.Errors.Count > 0)
            {
                string colText = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref colText);
                strTextFormated += colText + ":\n";
                for (int i = 0; i < _scanresult.StructureCheck.Errors.Count; i++)
                {
                    ErrorMessage err = _scanresult.StructureCheck.Errors[i];

                    // Each error is numbered by its position i in the list.
                    colText = ResultNode.CreateErrorMessage(err, i, _scanresult);

                    // The red marker goes only in front of the whole message text.
                    colText = SpecialSymbols.RedSymbol + colText;

                    strTextFormated += colText;
                }           
            }
            else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
            {
                string colText = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref colText);
                strTextFormated += colText + ":\n";

                for (int i = 0; i < _scanresult.StructureCheck.ErrorsV2.Count; i++)
                {
                    Verifier.SymbolResult.ErrorMessageV2 err = _scanresult.StructureCheck.ErrorsV2[i];

                    colText = ResultNode.CreateErrorMessageV2(_scanresult, err, i);

                    colText = SpecialSymbols.RedSymbol + colText;

                    strTextFormated += colText;
                }           
            }

            // The closing line holds a single space, so Reload's line count includes it.
            strTextFormated += " \n";

            return strTextFormated;
        }

        /// <summary>
        /// Builds the article database block from the first dataset only: identifier, layout or
        /// trigger, offer, description, dates and so on, then the look-up row and, if computed, the
        /// value row. Empty when there is no ADB result or its status is Undefined.
        /// </summary>
        private string CreateADBInfo()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            if (_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == Verifier.SymbolResult.ResultStatus.None)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            int lenOfFixedContactSymbology = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            // The heading is a single-field line and is therefore drawn in black.
            sb.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));

            // Only the first dataset is shown, even when the result holds several.
            if (_scanresult.ADBResult.Datasets.Count > 0)
            {
                // For serial-number-only measurements the labels switch to Serial Number and
                // Trigger; otherwise they are Barcode and Layout.
                sb.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", _scanresult.MeasureType == MeasureTypes.Single2D ?
                        Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number") :
                        Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), _column_1_Length, -1),
                    _scanresult.ADBResult.Datasets[0].BarCode);

                // Single2D results show the trigger value here; the other measure types show the
                // layout value.
                sb.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", _scanresult.MeasureType == MeasureTypes.Single2D ?
                        Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger") :
                        Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")), _column_1_Length, -1),
                    _scanresult.MeasureType == MeasureTypes.Single2D ?
                        _scanresult.ADBResult.Datasets[0].Trigger :
                        _scanresult.ADBResult.Datasets[0].Layout);

                // Offer
                if (_scanresult.ADBResult.Datasets[0].Offer != null)
                {
                    // An offer type puts the type in brackets after the offer, and the label uses
                    // the DatasetGWW type label when one is set, for example "12 [A]" as the
                    // value.
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType))
                    {
                        sb.AppendFormat("{0}\t{1} [{2}]\n",
                            Functions.FormatString(string.Format("   {0} [{1}]:", 
                            Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"), 
                            !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.OfferTypeLabel) ? _scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")), 
                            _column_1_Length, -1),
                            _scanresult.ADBResult.Datasets[0].Offer, _scanresult.ADBResult.Datasets[0].OfferType);
                    }
                    else
                    {
                        sb.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].Offer);
                    }
                }
                // Descriptions can be long, so they are wrapped into columns 2 to 5 instead of
                // being written as a single tab line.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
                {
                    // A non-empty label from DatasetGWW replaces the translated default label,
                    // here and in most rows below.
                    string strFirstColumn = string.Format("   {0}:",
                            !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));

                    sb.Append(Functions.PrintStringWithManyRowsInSecondColumn(strFirstColumn, _scanresult.ADBResult.Datasets[0].Description, "", "", _column_1_Length, lenOfFixedContactSymbology, _printFont, false));
                }
                // Price is a single tab line and is not wrapped.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Price))
                {
                    sb.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", 
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.PriceLabel) ? _scanresult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")),
                        _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].Price);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Condition))
                {
                    string strFirstColumn = string.Format("   {0}:", 
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ConditionLabel) ? _scanresult.ADBResult.DatasetGWW.ConditionLabel : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
                    sb.Append(Functions.PrintStringWithManyRowsInSecondColumn(strFirstColumn, _scanresult.ADBResult.Datasets[0].Condition, "", "", _column_1_Length, lenOfFixedContactSymbology, _printFont, false));
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription1))
                {
                    string strFirstColumn = string.Format("   {0}:", 
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
                    sb.Append(Functions.PrintStringWithManyRowsInSecondColumn(strFirstColumn, _scanresult.ADBResult.Datasets[0].AdditionalDesription1, "", "", _column_1_Length, lenOfFixedContactSymbology, _printFont, false));
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription2))
                {
                    string strFirstColumn = string.Format("   {0}:", 
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
                    sb.Append(Functions.PrintStringWithManyRowsInSecondColumn(strFirstColumn, _scanresult.ADBResult.Datasets[0].AdditionalDesription2, "", "", _column_1_Length, lenOfFixedContactSymbology, _printFont, false));
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription3))
                {
                    string strFirstColumn = string.Format("   {0}:", 
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
                    sb.Append(Functions.PrintStringWithManyRowsInSecondColumn(strFirstColumn, _scanresult.ADBResult.Datasets[0].AdditionalDesription3, "", "", _column_1_Length, lenOfFixedContactSymbology, _printFont, false));
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom) && !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                {
                    // When both validity dates exist they share one line: "from, <to label> to".
                    sb.AppendFormat("{0}\t{1}, {2} {3}\n",
                        Functions.FormatString(string.Format("   {0}:", 
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")),
                        _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].ValidFrom,
                        !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"),                    
                        _scanresult.ADBResult.Datasets[0].ValidTo);
                }
                else
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom))
                    {
                        sb.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", 
                            !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")),
                            _column_1_Length, -1),
                            _scanresult.ADBResult.Datasets[0].ValidFrom);
                    }
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                    {
                        // This line has no three-space indent, unlike the other dataset labels.
                        sb.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].ValidTo);                            
                    }
                }
                // The date rows use translated labels only; they check no DatasetGWW override.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ProductDates))
                {
                    sb.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].ProductDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].DueDates))
                {
                    sb.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].DueDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].PackDates))
                {
                    sb.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].PackDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].BestBeforDates))
                {
                    sb.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].BestBeforDates);
                }
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ExpirationDates))
                {
                    sb.AppendFormat("{0}\t{1}\n", Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].ExpirationDates);
                } 
            }

            // A grade of exactly 0 marks the look-up grade as an error.
            sb.Append(FormatOneRow("Article look up", "SymbolResult.Text.ADB.LookUp", "", " ",
                _scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound ? Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found") : Localizator.Translate("SymbolResult.Text.Light.Found", "Found"),
                "", " ",
                // Result 4 stati for GRADE
                _scanresult.FormatGrade (_scanresult.ADBResult.Grade.ToString ()),
                false, 
                _scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound, 
                _scanresult.ADBResult.ResultStati,
                _scanresult.ADBResult.Grade == 0.0f, 
                false));

            // The value row is shown only when its status has the Calculated bit.
            if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
            {
                // A value grade of 0 shows Fail and marks both value and grade red; any other
                // grade shows Pass.
                sb.Append(FormatOneRow("Value", "SymbolResult.Text.ADB.Value", "", " ",
                    _scanresult.ADBResult.ValueGrade == 0.0f ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") : Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"),
                    "", " ",
                    // Result 4 stati for GRADE
                    _scanresult.FormatGrade (_scanresult.ADBResult.ValueGrade.ToString ()),
                    false,
                    _scanresult.ADBResult.ValueGrade == 0.0f,
                    _scanresult.ADBResult.ValueStatus,
                    _scanresult.ADBResult.ValueGrade == 0.0f,
                    false));
            }

            // This line is empty, so Reload's count skips it, although paint still advances a row
            // for it.
            sb.Append("\n");

            return sb.ToString();
        }

        /// <summary>
        /// Builds the main grading block: demo notice, norm, overall symbol grade, the error,
        /// warning and info lists, selected and overall grade, then one row per standard parameter.
        /// DPM results show the cell variants of contrast and modulation instead of the symbol
        /// ones.
        /// </summary>
        private string CreateCenAnsiSingleEval()
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }

            string listing = string.Empty;
            string strColumn1Text;
            string strColumn2Text = "";
            string strColumn5Text = "";
            string grade = "";

            // Full report width: (25+5+10+17+3) * 12 / 1.12 = 642 px at default settings.
            int lenOfFixedContactSymbology = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            
            #region Demo and Evaluation

            // The demo notice comes first in the block and is followed by a blank line.
            if (LicencedFeature.Contains (_scanresult.Features, LicencedFeatures.DemoMode))
			{
                strColumn1Text = "Demonstration unit, not for sale";
                Localizator.Translate("SymbolResult.Text.DemoUnit", ref strColumn1Text);

                listing = listing + strColumn1Text + "\n";

                strColumn1Text = "For internal evaluation purposes only";
                Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref strColumn1Text);

                listing = listing + strColumn1Text + "\n";
                listing += " \n";
			}

            // The norm line is written only when the result names a norm.
            if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
            {
                strColumn1Text = "Evaluation";
                Localizator.Translate("SymbolResult.Text.Evaluation", ref strColumn1Text);
                strColumn1Text += ":";
                // Three spaces separate the label from the norm before the text is wrapped to the
                // full width.
                strColumn1Text += "   " + _scanresult.Norm;

                strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, "");

                listing = listing + strColumn1Text + " \n";
            }

            #endregion

            #region Iso

            strColumn1Text = "Symbol";
            Localizator.Translate("SymbolResult.Text.Symbol", ref strColumn1Text);
            strColumn1Text += ":";
            //padding on right to specified length
            strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
            strColumn1Text += "\t";
            // Any light other than Good puts the whole grade text in red.
            if (_scanresult.StatusLight != ResultLights.Good)
            {
                strColumn1Text += SpecialSymbols.RedSymbol;
            }
            strColumn1Text += CreateSRPGradeString(_scanresult, false);

            // Large
            strColumn1Text = SpecialSymbols.LargeSymbol + strColumn1Text;
            listing = listing + strColumn1Text + "\n";
            listing += " \n";
            #endregion

            #region Error, warn and Info

            string warnAndErrorKind = "";
            // These counters number each list on its own and decide whether a list heading is
            // still needed. Bold errors and plain errors share errorIndex, so the heading appears
            // once.
            int errorIndex = 0;
            int warningIndex = 0;
            int infoIndex = 0;
            // The old error array takes priority; V2 messages are listed only when it is empty.
            if (_scanresult.ErrorArray.Count > 0)
            {
                warnAndErrorKind = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref warnAndErrorKind);
                    
                #region error (first bold error)
                
                // First pass lists bold-display errors first, so they lead the list whatever their
                // array position.
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage err = _scanresult.ErrorArray[i];
                    if (err.IsBoldDisplay)// particular order
                    {
                        // The heading is written once, before the first message of the list.
                        if (errorIndex == 0)
                        {    
                            listing = listing + warnAndErrorKind + ":\n";
                        }

                        // The running index numbers bold and plain errors in one sequence.
                        strColumn1Text = ResultNode.CreateErrorMessage(err, errorIndex, _scanresult);

                        // Bold errors pass both the large and the red markers to the wrapping
                        // helper, so they are drawn bigger than the plain errors after them.
                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        listing += strColumn1Text;

                        errorIndex++;
                    }
                }
                #endregion

                #region error

                // Second pass adds the remaining errors. Bold ones are skipped because they were
                // already listed.
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage err = _scanresult.ErrorArray[i];
                    if (err.IsError && !err.IsBoldDisplay)
                    {
                        if (errorIndex == 0)
                        {    
                            listing = listing + warnAndErrorKind + ":\n";
                        }

                        strColumn1Text = ResultNode.CreateErrorMessage(err, errorIndex, _scanresult);

                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.RedSymbol);
                        listing += strColumn1Text;

                        errorIndex++;
                    }
                }
                // A blank line closes the error list only when the list had at least one entry.
                if (errorIndex > 0)
                {
                    listing += " \n";
                }
                #endregion

                #region Warning
                // A third pass over the same array picks out the warnings, and their numbering
                // starts again at 0.
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage err = _scanresult.ErrorArray[i];
                    if (err.IsWarning)
                    {
                        if (warningIndex == 0)
                        {
                            // warnAndErrorKind is shared by all the headings, so it is reassigned
                            // here before its use.
                            warnAndErrorKind = "List of warnings";
                            Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref warnAndErrorKind);
                            listing = listing + warnAndErrorKind + ":\n";
                        }
                        
                        strColumn1Text = ResultNode.CreateErrorMessage(err, warningIndex, _scanresult);

                        // Warnings are brown.
                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.BrownSymbol);
                        listing += strColumn1Text;

                        warningIndex++;
                    }
                }
                if (warningIndex > 0)
                {
                    listing += " \n";
                }

                #endregion

                #region Info
                for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage err = _scanresult.ErrorArray[i];
                    if (err.IsInfoMsg)
                    {
                        if (infoIndex == 0)
                        {                            
                            warnAndErrorKind = "Info";
                            Localizator.Translate("SymbolResult.Text.Info", ref warnAndErrorKind);
                            listing = listing + warnAndErrorKind + ":\n";
                        }                      

                        strColumn1Text = ResultNode.CreateErrorMessage(err, infoIndex, _scanresult);

                        // Info messages are blue.
                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.BlueSymbol);
                        listing += strColumn1Text;

                        infoIndex++;
                    }
                }
                if (infoIndex > 0)
                {
                    listing += " \n";
                }
                #endregion  
            }
            else if (_scanresult.ErrorV2Array.Count > 0)
            {
                // The V2 branch repeats the same passes as the old one: bold errors, other errors,
                // warnings and info, each built by CreateErrorMessageV2.
                warnAndErrorKind = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref warnAndErrorKind);

                // V2
                #region error (first bold error)

                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 err = _scanresult.ErrorV2Array[i];
                    if (err.IsBoldDisplay)// particular order
                    {
                        if (errorIndex == 0)
                        {
                            listing = listing + warnAndErrorKind + ":\n";
                        }

                        strColumn1Text = ResultNode.CreateErrorMessageV2(_scanresult, err, errorIndex);

                        // As in the old-style pass, bold V2 errors get the large and red markers.
                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        listing += strColumn1Text;

                        errorIndex++;
                    }
                }
                #endregion

                #region error

                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 err = _scanresult.ErrorV2Array[i];
                    if (err.IsError && !err.IsBoldDisplay)
                    {
                        if (errorIndex == 0)
                        {
                            listing = listing + warnAndErrorKind + ":\n";
                        }

                        strColumn1Text = ResultNode.CreateErrorMessageV2(_scanresult, err, errorIndex);

                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.RedSymbol);
                        listing += strColumn1Text;

                        errorIndex++;
                    }
                }
                if (errorIndex > 0)
                {
                    listing += " \n";
                }
                #endregion

                #region Warning
                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 err = _scanresult.ErrorV2Array[i];
                    if (err.IsWarning)
                    {
                        if (warningIndex == 0)
                        {
                            warnAndErrorKind = "List of warnings";
                            Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref warnAndErrorKind);
                            listing = listing + warnAndErrorKind + ":\n";
                        }

                        // V2 warnings are numbered from 0 on their own, like the old-style
                        // warnings.
                        strColumn1Text = ResultNode.CreateErrorMessageV2(_scanresult, err, warningIndex);

                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.BrownSymbol);
                        listing += strColumn1Text;

                        warningIndex++;
                    }
                }
                if (warningIndex > 0)
                {
                    listing += " \n";
                }

                #endregion

                #region Info
                for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 err = _scanresult.ErrorV2Array[i];
                    if (err.IsInfoMsg)
                    {
                        if (infoIndex == 0)
                        {
                            warnAndErrorKind = "Info";
                            Localizator.Translate("SymbolResult.Text.Info", ref warnAndErrorKind);
                            listing = listing + warnAndErrorKind + ":\n";
                        }

                        strColumn1Text = ResultNode.CreateErrorMessageV2(_scanresult, err, infoIndex);

                        strColumn1Text = Functions.PrintStringWithManyRows(strColumn1Text, lenOfFixedContactSymbology, _printFont, false, SpecialSymbols.BlueSymbol);
                        listing += strColumn1Text;

                        infoIndex++;
                    }
                }
                if (infoIndex > 0)
                {
                    listing += " \n";
                }
                #endregion  
            }
            #endregion

            #region Config info

            //Selected grade
            if (_scanresult.SelectedGrade != null)
            {
                // This row has three fields: label, padding and grade. Paint right-aligns the
                // grade to the end of column 3 at 467 px.
                strColumn1Text = "Selected Grade";
                Localizator.Translate("SymbolResult.Text.SelectedGrade", ref strColumn1Text);
                strColumn1Text += ":";
                strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
                strColumn1Text += '\t';
                // An empty column 2 keeps the grade in column 3 of a three-field line,
                // right-aligned by paint.
                strColumn1Text += Functions.FormatString(" ", _column_2_Length, 1);
                strColumn1Text += '\t';
                strColumn1Text += Functions.FormatString(_scanresult.SelectedGrade, _column_3_Length, 1);
                listing = listing + strColumn1Text + "\n";
            }

            //Total grade class
            if (_scanresult.ScanReflectanceProfileClass != null)
            {
                strColumn1Text = "Overall Grade";
                Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref strColumn1Text);
                strColumn1Text += ":";
                strColumn1Text = Functions.FormatString(strColumn1Text, _column_1_Length, -1);
                strColumn1Text += '\t';
                strColumn1Text += Functions.FormatString(" ", _column_2_Length, 1);
                strColumn1Text += '\t';

                // The red marker must lead the third field, because that is where paint's
                // three-field branch checks for it.
                if (_scanresult.StatusLight != ResultLights.Good)
                {
                    strColumn1Text += SpecialSymbols.RedSymbol;
                }

                strColumn2Text = _scanresult.ScanReflectanceProfileClass;

                if (_scanresult.IsGradeWithAsterisk)
                {
                    strColumn2Text += ResultNode.UpperAsteriskSymbol;
                }
                // Paint trims the padding, so only the grade text with its asterisk is drawn.
                strColumn1Text += Functions.FormatString(strColumn2Text, _column_3_Length, 1);
                listing = listing + strColumn1Text + "\n";
            }
            #endregion

            listing += " \n";

            strColumn1Text = "Standard parameters";
            Localizator.Translate("SymbolResult.Text.StandardParameter", ref strColumn1Text);
            // A trailing tab makes this a two-field line, so paint uses the bold font for it.
            strColumn1Text = SpecialSymbols.BoldSymbol + strColumn1Text + ":\t";
            // The second field holds only a space, which paint trims away, so only the bold
            // heading shows.
            listing = listing + strColumn1Text + " \n";

            #region ISO

            #region Decode
            // Decode is a grade-only row: no values and no tolerance.
            if (_scanresult != null && _scanresult.Decode != null)
            {
                // Decode passes " " on the left and "" on the right, so both value columns stay
                // empty and the tolerance column gets padding. The grade column is filled only
                // when the status has the Grade bit.
                strColumn5Text = FormatOneRow("Decode", "SymbolResult.Text.Decode", "", " ",
                    "", " ", " ",
                    // Result 4 stati for GRADE
                    _scanresult.FormatGrade (_scanresult.DecodeGradeNumber.ToString ()),
                    false, 
                    false,
                    _scanresult.DecodeStatus,
                    _scanresult.IsDecodeError, 
                    false);
                listing += strColumn5Text;
            }
            #endregion

            // Symbol contrast is shown for non-DPM results and cell contrast for DPM results, so
            // only one of the two rows appears.
            if (_scanresult != null && _scanresult.SymbolContrast != null && !_scanresult.IsDPM && _scanresult.SymbolContrast.ValueString != null)
            {
                string strUnit = _scanresult.SymbolContrast.UnitString;

                // Passing " " as the left value gives the value the space of columns 2 and 3
                // together, 15 units.
                strColumn5Text = FormatOneRow("Symbol Contrast", "SymbolResult.Text.Symbolcontrast", "", " ",
                    _scanresult.SymbolContrast.ValueString, strUnit, CreateTolerance(_scanresult.SymbolContrast.MinToleranceStr, _scanresult.SymbolContrast.MaxToleranceStr, strUnit),
                    // Result 4 stati for GRADE
                   _scanresult.FormatGrade (_scanresult.SymbolContrast.Grade.ToString ()),
                   false, 

                   _scanresult.SymbolContrast.IsError,
                   _scanresult.SymbolContrast.ResultStati,
                   _scanresult.SymbolContrast.IsError, 
                   _scanresult.SymbolContrast.IsWarning);
                listing += strColumn5Text;
            }

            if (_scanresult != null && _scanresult.CellContrast != null && _scanresult.IsDPM && _scanresult.CellContrast.ValueString != null)
            {
                string strUnit = _scanresult.CellContrast.UnitString;

                strColumn5Text = FormatOneRow("Cell Contrast", "SymbolResult.Text.CellContrast", "", " ",
                    _scanresult.CellContrast.ValueString, strUnit, CreateTolerance(_scanresult.CellContrast.MinToleranceStr, _scanresult.CellContrast.MaxToleranceStr, strUnit),
                    // Result 4 stati for GRADE
                    _scanresult.FormatGrade (_scanresult.CellContrast.Grade.ToString ()),
                    false, 
                    _scanresult.CellContrast.IsError,
                    _scanresult.CellContrast.ResultStati,
                    _scanresult.CellContrast.IsError,
                    _scanresult.CellContrast.IsWarning);
                listing += strColumn5Text;
            }
            
            #region Uec
            if (_scanresult != null && _scanresult.Uec != null && _scanresult.Uec.ValueString != null)
            {
                // The UEC error flag colours both the value and the grade.
                bool halfValueErrorCorr = _scanresult.Uec.IsError;

                string strUnit = _scanresult.Uec.UnitString;

                strColumn5Text = FormatOneRow("Unused Error Correction (UEC)", "SymbolResult.Text.UnUsedErrorCorrection", "", " ",
                    _scanresult.Uec.ValueString, strUnit, CreateTolerance(_scanresult.Uec.MinToleranceStr, _scanresult.Uec.MaxToleranceStr, strUnit),
                    // Result 4 stati for GRADE
                    _scanresult.FormatGrade (_scanresult.Uec.Grade.ToString ()),
                    false,
                    halfValueErrorCorr,
                    _scanresult.Uec.ResultStati,
                    halfValueErrorCorr,
                    _scanresult.Uec.IsWarning);
                listing += strColumn5Text;
            }
            #endregion

            #region Modulation 
            if (_scanresult != null && _scanresult.Modulation != null && !_scanresult.IsDPM && _scanresult.Modulation.ValueString != null)
            {
                bool modulationError = _scanresult.Modulation.IsError;
                // The grade is formatted before the value is cleared, so the grade column is
                // filled even when no value is shown.
                grade = _scanresult.FormatGrade(_scanresult.Modulation.Grade.ToString());

                string strActValue = _scanresult.Modulation.ValueString;
                // The measured value is hidden unless it is the not-available marker. Only the
                // grade is shown, and N/A remains visible.
                if (strActValue.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    strActValue = "";
                }

                // With an empty value and no tolerance, the row shows only the name and the grade.
                strColumn5Text = FormatOneRow("Modulation", "SymbolResult.Text.Modulation", "", " ",
                    strActValue, "", " ", grade, 
                    false, 
                    modulationError,
                    _scanresult.Modulation.ResultStati,
                    modulationError, 
                    _scanresult.Modulation.IsWarning);
                listing += strColumn5Text;
            }

            if (_scanresult != null && _scanresult.CellModulation != null && _scanresult.IsDPM && _scanresult.CellModulation.ValueString != null)
            {
                bool modulationError = _scanresult.CellModulation.IsError;
                grade = _scanresult.FormatGrade(_scanresult.CellModulation.Grade.ToString());

                string strActValue = _scanresult.CellModulation.ValueString;
                if (strActValue.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    strActValue = "";
                }

                strColumn5Text = FormatOneRow("Cell Modulation", "SymbolResult.Text.CellModulation", "", " ",
                    strActValue, "", " ", grade,
                    false,
                    modulationError,
                    _scanresult.CellModulation.ResultStati,
                    modulationError,
                    _scanresult.CellModulation.IsWarning);
                listing += strColumn5Text;
            }
            #endregion

            #region Axial and grid nonuniformity
            if (_scanresult != null && _scanresult.AxialNonuniformity != null)
            {
                string unitString = _scanresult.AxialNonuniformity.UnitString;
                // Rows without a value string are left out entirely.
                if (_scanresult.AxialNonuniformity.ValueString != null)
                {
                    strColumn5Text = FormatOneRow("AN", "SymbolResult.Text.AxialNonuniformity", "", " ",
                        _scanresult.AxialNonuniformity.ValueString, unitString, 
                        CreateTolerance(_scanresult.AxialNonuniformity.MinToleranceStr, _scanresult.AxialNonuniformity.MaxToleranceStr, unitString),
                        // Result 4 stati for GRADE
                        _scanresult.FormatGrade (_scanresult.AxialNonuniformity.Grade.ToString ()),
                        false, 
                        _scanresult.AxialNonuniformity.IsError,
                        _scanresult.AxialNonuniformity.ResultStati,
                        _scanresult.AxialNonuniformity.IsError, 
                        _scanresult.AxialNonuniformity.IsWarning);
                    listing += strColumn5Text;
                }
            }
            if (_scanresult != null && _scanresult.GridNonuniformity != null)
            {
                string unitString = _scanresult.GridNonuniformity.UnitString;

                if (_scanresult.GridNonuniformity.ValueString != null)
                {
                    // The unit is fixed to "%" here rather than taken from UnitString.
                    strColumn5Text = FormatOneRow("GN", "SymbolResult.Text.GridNonuniformity", "", " ",
                        _scanresult.GridNonuniformity.ValueString,
                        "%", 
                        CreateTolerance(_scanresult.GridNonuniformity.MinToleranceStr, _scanresult.GridNonuniformity.MaxToleranceStr, "%"),
                        _scanresult.FormatGrade (_scanresult.GridNonuniformity.Grade.ToString()),
                        false, 
                        _scanresult.GridNonuniformity.IsError,
                        _scanresult.GridNonuniformity.ResultStati,
                        _scanresult.GridNonuniformity.IsError,
                        _scanresult.GridNonuniformity.IsWarning);
                    listing += strColumn5Text;
                }
            }
            #endregion

            #region FPD
            // The FPD row shows only its grade. The sub-rows below are added only inside this
            // block, so none of them appears without the FPD row.
            if (_scanresult != null && _scanresult.FixedPatternDamage != null && _scanresult.FixedPatternDamage.ValueString != null)
            {
                bool isError = _scanresult.FixedPatternDamage.IsError;
                grade = _scanresult.FormatGrade(_scanresult.FixedPatternDamage.Grade.ToString());
                strColumn5Text = FormatOneRow("Fixed Pattern Damage (FPD)", "SymbolResult.Text.FixedPatternDamage", "", " ", "", "", " ", grade, false, isError, _scanresult.FixedPatternDamage.ResultStati, isError, _scanresult.FixedPatternDamage.IsWarning);
                listing += strColumn5Text;

                // LLS
                if (_scanresult != null && _scanresult.FPDLLS != null && _scanresult.FPDLLS.ValueString != null)
                {
                    isError = _scanresult.FPDLLS.IsError;
                    strColumn1Text = "LLS";
                    Localizator.Translate("SymbolResult.Text.LLS", ref strColumn1Text);
                    // Five spaces indent each sub-row under the FPD row.
                    strColumn1Text = "     " + strColumn1Text;
                    // The unit " " is appended to the value, so "12" becomes "12 ", and paint
                    // trims it again. The tolerance " " leaves column 4 blank.
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDLLS.ValueString, " ", " ", _scanresult.FormatGrade (_scanresult.FPDLLS.Grade.ToString()), false, isError, _scanresult.FPDLLS.ResultStati, isError, _scanresult.FPDLLS.IsWarning);
                    listing += strColumn5Text;
                }
                // BLS
                if (_scanresult != null && _scanresult.FPDBLS != null && _scanresult.FPDBLS.ValueString != null)
                {
                    isError = _scanresult.FPDBLS.IsError;
                    strColumn1Text = "BLS";
                    Localizator.Translate("SymbolResult.Text.BLS", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDBLS.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDBLS.Grade.ToString()), false, isError, _scanresult.FPDBLS.ResultStati, isError, _scanresult.FPDBLS.IsWarning);
                    listing += strColumn5Text;
                }
                // LQZ
                if (_scanresult != null && _scanresult.FPDLQZ != null && _scanresult.FPDLQZ.ValueString != null)
                {
                    isError = _scanresult.FPDLQZ.IsError;
                    strColumn1Text = "LQZ";
                    Localizator.Translate("SymbolResult.Text.LQZ", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDLQZ.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDLQZ.Grade.ToString()), false, isError, _scanresult.FPDLQZ.ResultStati, isError, _scanresult.FPDLQZ.IsWarning);
                    listing += strColumn5Text;
                }
                // BQZ
                if (_scanresult != null && _scanresult.FPDBQZ != null && _scanresult.FPDBQZ.ValueString != null)
                {
                    isError = _scanresult.FPDBQZ.IsError;
                    strColumn1Text = "BQZ";
                    Localizator.Translate("SymbolResult.Text.BQZ", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDBQZ.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDBQZ.Grade.ToString()), false, isError, _scanresult.FPDBQZ.ResultStati, isError, _scanresult.FPDBQZ.IsWarning);
                    listing += strColumn5Text;
                }
                // CTSA
                if (_scanresult != null && _scanresult.FPDCTSA != null && _scanresult.FPDCTSA.ValueString != null)
                {
                    isError = _scanresult.FPDCTSA.IsError;
                    strColumn1Text = "Clock Track & Solid Area";
                    Localizator.Translate("SymbolResult.Text.CTSA", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDCTSA.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDCTSA.Grade.ToString()), false, isError, _scanresult.FPDCTSA.ResultStati, isError, _scanresult.FPDCTSA.IsWarning);
                    listing += strColumn5Text;
                }
                // QRA
                if (_scanresult != null && _scanresult.FPDQRA != null && _scanresult.FPDQRA.ValueString != null)
                {
                    isError = _scanresult.FPDQRA.IsError;
                    strColumn1Text = "Corner Segment";
                    Localizator.Translate("SymbolResult.Text.CornerSegment", ref strColumn1Text);
                    // The suffixes A and A1 to A4 tell the corner segment rows apart, because they
                    // share one translated label.
                    strColumn1Text = "     " + strColumn1Text + " A";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRA.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRA.Grade.ToString()), false, isError, _scanresult.FPDQRA.ResultStati, isError, _scanresult.FPDQRA.IsWarning);
                    listing += strColumn5Text;
                }
                // QRA1
                if (_scanresult != null && _scanresult.FPDQRA1 != null && _scanresult.FPDQRA1.ValueString != null)
                {
                    isError = _scanresult.FPDQRA1.IsError;
                    strColumn1Text = "Corner Segment";
                    Localizator.Translate("SymbolResult.Text.CornerSegment", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " A1";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRA1.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRA1.Grade.ToString()), false, isError, _scanresult.FPDQRA1.ResultStati, isError, _scanresult.FPDQRA1.IsWarning);
                    listing += strColumn5Text;
                }
                // QRA2
                if (_scanresult != null && _scanresult.FPDQRA2 != null && _scanresult.FPDQRA2.ValueString != null)
                {
                    isError = _scanresult.FPDQRA2.IsError;
                    strColumn1Text = "Corner Segment";
                    Localizator.Translate("SymbolResult.Text.CornerSegment", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " A2";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRA2.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRA2.Grade.ToString()), false, isError, _scanresult.FPDQRA2.ResultStati, isError, _scanresult.FPDQRA2.IsWarning);
                    listing += strColumn5Text;
                }
                // QRA3
                if (_scanresult != null && _scanresult.FPDQRA3 != null && _scanresult.FPDQRA3.ValueString != null)
                {
                    isError = _scanresult.FPDQRA3.IsError;
                    strColumn1Text = "Corner Segment";
                    Localizator.Translate("SymbolResult.Text.CornerSegment", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " A3";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRA3.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRA3.Grade.ToString()), false, isError, _scanresult.FPDQRA3.ResultStati, isError, _scanresult.FPDQRA3.IsWarning);
                    listing += strColumn5Text;
                }
                // QRA4
                if (_scanresult != null && _scanresult.FPDQRA4 != null && _scanresult.FPDQRA4.ValueString != null)
                {
                    isError = _scanresult.FPDQRA4.IsError;
                    strColumn1Text = "Corner Segment";
                    Localizator.Translate("SymbolResult.Text.CornerSegment", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " A4";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRA4.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRA4.Grade.ToString()), false, isError, _scanresult.FPDQRA4.ResultStati, isError, _scanresult.FPDQRA4.IsWarning);
                    listing += strColumn5Text;
                }
                // QRB
                if (_scanresult != null && _scanresult.FPDQRB != null && _scanresult.FPDQRB.ValueString != null)
                {
                    isError = _scanresult.FPDQRB.IsError;
                    strColumn1Text = "Alignment Pattern";
                    Localizator.Translate("SymbolResult.Text.AlignmentPattern", ref strColumn1Text);
                    // B and C mark the alignment pattern rows; B1 and B2 go to the timing pattern
                    // rows.
                    strColumn1Text = "     " + strColumn1Text + " B";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRB.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRB.Grade.ToString()), false, isError, _scanresult.FPDQRB.ResultStati, isError, _scanresult.FPDQRB.IsWarning);
                    listing += strColumn5Text;
                }
                // QRB1
                if (_scanresult != null && _scanresult.FPDQRB1 != null && _scanresult.FPDQRB1.ValueString != null)
                {
                    isError = _scanresult.FPDQRB1.IsError;
                    strColumn1Text = "Timing Pattern";
                    Localizator.Translate("SymbolResult.Text.TimingPattern", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " B1";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRB1.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRB1.Grade.ToString()), false, isError, _scanresult.FPDQRB1.ResultStati, isError, _scanresult.FPDQRB1.IsWarning);
                    listing += strColumn5Text;
                }
                // QRB2
                if (_scanresult != null && _scanresult.FPDQRB2 != null && _scanresult.FPDQRB2.ValueString != null)
                {
                    isError = _scanresult.FPDQRB2.IsError;
                    strColumn1Text = "Timing Pattern";
                    Localizator.Translate("SymbolResult.Text.TimingPattern", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " B2";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRB2.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRB2.Grade.ToString()), false, isError, _scanresult.FPDQRB2.ResultStati, isError, _scanresult.FPDQRB2.IsWarning);
                    listing += strColumn5Text;
                }
                // QRC
                if (_scanresult != null && _scanresult.FPDQRC != null && _scanresult.FPDQRC.ValueString != null)
                {
                    isError = _scanresult.FPDQRC.IsError;
                    strColumn1Text = "Alignment Pattern";
                    Localizator.Translate("SymbolResult.Text.AlignmentPattern", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text + " C";
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDQRC.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDQRC.Grade.ToString()), false, isError, _scanresult.FPDQRC.ResultStati, isError, _scanresult.FPDQRC.IsWarning);
                    listing += strColumn5Text;
                }
                // BullsEye
                if (_scanresult != null && _scanresult.FPDBullsEye != null && _scanresult.FPDBullsEye.ValueString != null)
                {
                    isError = _scanresult.FPDBullsEye.IsError;
                    strColumn1Text = "Bullseye Pattern";
                    Localizator.Translate("SymbolResult.Text.BullseyePattern", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDBullsEye.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDBullsEye.Grade.ToString()), false, isError, _scanresult.FPDBullsEye.ResultStati, isError, _scanresult.FPDBullsEye.IsWarning);
                    listing += strColumn5Text;
                }
                // Ladders
                if (_scanresult != null && _scanresult.FPDLadders != null && _scanresult.FPDLadders.ValueString != null)
                {
                    isError = _scanresult.FPDLadders.IsError;
                    strColumn1Text = "Ladders Pattern";
                    Localizator.Translate("SymbolResult.Text.LaddersPattern", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDLadders.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDLadders.Grade.ToString()), false, isError, _scanresult.FPDLadders.ResultStati, isError, _scanresult.FPDLadders.IsWarning);
                    listing += strColumn5Text;
                }
                // QuietZone
                if (_scanresult != null && _scanresult.FPDDotCodeQZ != null && _scanresult.FPDDotCodeQZ.ValueString != null)
                {
                    isError = _scanresult.FPDDotCodeQZ.IsError;
                    strColumn1Text = "Quiet Zone";
                    Localizator.Translate("SymbolResult.Text.QuietZone", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDDotCodeQZ.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDDotCodeQZ.Grade.ToString()), false, isError, _scanresult.FPDDotCodeQZ.ResultStati, isError, _scanresult.FPDDotCodeQZ.IsWarning);
                    listing += strColumn5Text;
                }
                // InterstDots
                if (_scanresult != null && _scanresult.FPDDotCodeInt != null && _scanresult.FPDDotCodeInt.ValueString != null)
                {
                    isError = _scanresult.FPDDotCodeInt.IsError;
                    strColumn1Text = "Interstitial Dots";
                    Localizator.Translate("SymbolResult.Text.InterstitialDots", ref strColumn1Text);
                    strColumn1Text = "     " + strColumn1Text;
                    strColumn5Text = FormatSmallFontOneRow(strColumn1Text, "", "", " ", _scanresult.FPDDotCodeInt.ValueString, " ", " ", _scanresult.FormatGrade(_scanresult.FPDDotCodeInt.Grade.ToString()), false, isError, _scanresult.FPDDotCodeInt.ResultStati, isError, _scanresult.FPDDotCodeInt.IsWarning);
                    listing += strColumn5Text;
                }
            }
            #endregion

            #region Dpm & formatinfo & version info
            // New ANSI/ISO report
            if (_scanresult != null && _scanresult.DpmReflectance != null && _scanresult.DpmReflectance.ValueString != null)
            {
                string strUnit = _scanresult.DpmReflectance.UnitString;

                strColumn5Text = FormatOneRow("Minimum Reflectance", "SymbolResult.Text.DpmReflectance", "", " ", _scanresult.DpmReflectance.ValueString,
                        strUnit, CreateTolerance(_scanresult.DpmReflectance.MinToleranceStr, _scanresult.DpmReflectance.MaxToleranceStr, strUnit), 
                        // Result 4 stati for GRADE
                        _scanresult.FormatGrade (_scanresult.DpmReflectance.Grade.ToString ()),
                        false, 
                        _scanresult.DpmReflectance.IsError,
                        _scanresult.DpmReflectance.ResultStati, 
                        _scanresult.DpmReflectance.IsError, 
                        _scanresult.DpmReflectance.IsWarning);
                listing += strColumn5Text;
            }

            if (_scanresult != null && _scanresult.FormatInformation != null && _scanresult.FormatInformation.ValueString != null)
            {
                string strUnit = _scanresult.FormatInformation.UnitString;
                strColumn5Text = FormatOneRow("Format Information Damage", "SymbolResult.Text.FormatInformationDamage", "", " ", _scanresult.FormatInformation.ValueString,
                        strUnit, CreateTolerance(_scanresult.FormatInformation.MinToleranceStr, _scanresult.FormatInformation.MaxToleranceStr, strUnit), 
                        // Result 4 stati for GRADE
                        _scanresult.FormatGrade (_scanresult.FormatInformation.Grade.ToString ()),
                        false, 
                        _scanresult.FormatInformation.IsError,
                        _scanresult.FormatInformation.ResultStati, 
                        _scanresult.FormatInformation.IsError, 
                        _scanresult.FormatInformation.IsWarning);
                listing += strColumn5Text;
            }

            if (_scanresult != null && _scanresult.VersionInformation != null && _scanresult.VersionInformation.ValueString != null)
            {
                string strUnit = _scanresult.VersionInformation.UnitString;
                strColumn5Text = FormatOneRow("Version Information Damage", "SymbolResult.Text.VersionInformationDamage", "", " ", _scanresult.VersionInformation.ValueString,
                        strUnit, CreateTolerance(_scanresult.VersionInformation.MinToleranceStr, _scanresult.VersionInformation.MaxToleranceStr, strUnit), 
                       _scanresult.FormatGrade (_scanresult.VersionInformation.Grade.ToString ()),
                        false,
                        _scanresult.VersionInformation.IsError,
                        _scanresult.VersionInformation.ResultStati, 
                        _scanresult.VersionInformation.IsError, 
                        _scanresult.VersionInformation.IsWarning);
                listing += strColumn5Text;
            }
            #endregion

            #region ReflectMargin & StartBars & ContrastUniformity
            if (_scanresult != null && _scanresult.ReflectanceMargin != null && _scanresult.ReflectanceMargin.ValueString != null)
            {
                bool marginError = _scanresult.ReflectanceMargin.IsError;
                grade = _scanresult.FormatGrade(_scanresult.ReflectanceMargin.Grade.ToString());

                string strActValue = _scanresult.ReflectanceMargin.ValueString;
                if (strActValue.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    strActValue = "";
                }

                // The value's error flag comes straight from the parameter, and marginError, which
                // holds the same value, marks the grade.
                strColumn5Text = FormatOneRow("Reflectance Margin", "SymbolResult.Text.ReflectanceMargin", "", " ", strActValue, "", " ", grade, 
                    false, 
                    _scanresult.ReflectanceMargin.IsError, 
                    _scanresult.ReflectanceMargin.ResultStati,
                    marginError, 
                    _scanresult.ReflectanceMargin.IsWarning);
                listing += strColumn5Text;
            }

            if (_scanresult != null && _scanresult.StartBars != null && _scanresult.StartBars.ValueString != null)
            {
                bool startBarError = _scanresult.StartBars.IsError;
                grade = _scanresult.FormatGrade(_scanresult.StartBars.Grade.ToString());

                string strActValue = _scanresult.StartBars.ValueString;
                if (strActValue.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    strActValue = "";
                }

                strColumn5Text = FormatOneRow("Start Bars", "SymbolResult.Text.StartBars", "", " ", strActValue, "", " ", grade, false, startBarError, _scanresult.StartBars.ResultStati, startBarError, _scanresult.StartBars.IsWarning);
                listing += strColumn5Text;
            }

            if (_scanresult != null && _scanresult.ContrastUniformity != null && _scanresult.ContrastUniformity.ValueString != null)
            {
                bool isError = _scanresult.ContrastUniformity.IsError;

                string strUnit = _scanresult.ContrastUniformity.UnitString;

                strColumn5Text = FormatOneRow("Contrast Uniformity", "SymbolResult.Text.ContrastUniformity", "", " ",
                    _scanresult.ContrastUniformity.ValueString, strUnit,
                    CreateTolerance(_scanresult.ContrastUniformity.MinToleranceStr, _scanresult.ContrastUniformity.MaxToleranceStr, strUnit), 
                    _scanresult.FormatGrade(_scanresult.ContrastUniformity.Grade.ToString()),                    
                    false, 
                    isError,
                    _scanresult.ContrastUniformity.ResultStati, 
                    isError, 
                    _scanresult.ContrastUniformity.IsWarning);
                listing += strColumn5Text;
            }

            #endregion

            #region PrintGrowth
            // Reused for each growth and size row; each row overwrites it with its own unit.
            string growthUnitString = ResultNode.MicrometerShort;

            if (_scanresult != null && _scanresult.PrintGrowth != null)
            {
                growthUnitString = _scanresult.PrintGrowth.UnitString;

                if (_scanresult.PrintGrowth.ValueString != null)
                {
                    strColumn5Text = FormatOneRow("Print Growth", "SymbolResult.Text.PrintGrowth", "", " ",
                        _scanresult.PrintGrowth.ValueString, growthUnitString,
                        CreateTolerance(_scanresult.PrintGrowth.MinToleranceStr, _scanresult.PrintGrowth.MaxToleranceStr, growthUnitString), 
                        _scanresult.FormatGrade (_scanresult.PrintGrowth.Grade.ToString ()), 
                        false, 
                        _scanresult.PrintGrowth.IsError,
                        _scanresult.PrintGrowth.ResultStati,
                        _scanresult.PrintGrowth.IsError,
                        _scanresult.PrintGrowth.IsWarning);
                    listing += strColumn5Text;
                }
            }
            
            if (_scanresult != null && _scanresult.PrintGrowthX != null)
            {
                growthUnitString = _scanresult.PrintGrowthX.UnitString;

                if (_scanresult.PrintGrowthX.ValueString != null)
                {
                    // The suffix " X" makes the label "Print Growth X:". No error or warning flags
                    // are passed, so the X and Y rows are coloured only when FormatOneRow turns an
                    // N/A value under a calculated grade red.
                    strColumn5Text = FormatOneRow("Print Growth", "SymbolResult.Text.PrintGrowth", " X", " ",
                        _scanresult.PrintGrowthX.ValueString, growthUnitString,
                        "", _scanresult.FormatGrade (_scanresult.PrintGrowthX.Grade.ToString ()), false, false, _scanresult.PrintGrowthX.ResultStati, false, false);
                    listing += strColumn5Text;
                }

                // Extreme values are shown only when ValueString is present and not N/A.
                if (_scanresult.PrintGrowthX.ValueString != null && _scanresult.PrintGrowthX.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    // Extreme values of growthMinX
                    if (_scanresult.PrintGrowthX.MinString != null && _scanresult.PrintGrowthX.MaxString != null)
                    {
                        // With min "3", max "9" and a unit of µm this gives " Min 3µm, Max 9µm".
                        strColumn1Text = " Min " + _scanresult.PrintGrowthX.MinString + growthUnitString;
                        strColumn1Text = strColumn1Text + ", Max " + _scanresult.PrintGrowthX.MaxString + growthUnitString;

                        // Min/max are passed as a preformatted value with this status mask so that
                        // FormatOneRow prints them without a grade column.
                        strColumn5Text = FormatOneRow("Extreme values of Print Growth", "SymbolResult.Text.ExtremPrintGrowth", " X", " ",
                            strColumn1Text, "", "", "", false, false,
                            ResultStatus.Error | ResultStatus.Report | ResultStatus.Grade,
                            false, false);
                        listing += strColumn5Text;
                    }
                }
            }

            if (_scanresult != null && _scanresult.PrintGrowthY != null)
            {
                growthUnitString = _scanresult.PrintGrowthY.UnitString;

                if (_scanresult.PrintGrowthY.ValueString != null)
                {
                    strColumn5Text = FormatOneRow("Print Growth", "SymbolResult.Text.PrintGrowth", " Y", " ",
                        _scanresult.PrintGrowthY.ValueString, growthUnitString,
                        "", _scanresult.FormatGrade (_scanresult.PrintGrowthY.Grade.ToString ()), false, false, _scanresult.PrintGrowthY.ResultStati, false, false);
                    listing += strColumn5Text;
                }

                if (_scanresult.PrintGrowthY.ValueString != null && _scanresult.PrintGrowthY.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    // Extreme values of growthMinY
                    if (_scanresult.PrintGrowthY.MinString != null && _scanresult.PrintGrowthY.MaxString != null)
                    {
                        strColumn1Text = " Min " + _scanresult.PrintGrowthY.MinString + growthUnitString;
                        strColumn1Text = strColumn1Text + ", Max " + _scanresult.PrintGrowthY.MaxString + growthUnitString;

                        strColumn5Text = FormatOneRow("Extreme values of Print Growth", "SymbolResult.Text.ExtremPrintGrowth", " Y", " ",
                            strColumn1Text, "", "", "", false, false, 
                            ResultStatus.Error | ResultStatus.Report | ResultStatus.Grade,
                            false, false);
                        listing += strColumn5Text;
                    }
                }
            }
            #endregion

            #endregion

            listing += " \n";

            return listing;
        }

        /// <summary>
        /// Builds the OPTIONAL block of check rows and dimension rows. Returns empty text when no
        /// row applies, so the heading never stands alone. Also empty for results with an Undefined
        /// light. isShortReport is not read.
        /// </summary>
        private string CreateTraditionalSingleEval(bool isShortReport)
        {
            if (_scanresult == null)
            {
                return string.Empty;
            }
                                        
            string listing = string.Empty;
            string strColumn1Text;
            string grade = "";
            bool isFormattedFail = false;
            // Set by every row added below. When it stays false, the heading is dropped too.
            bool hasOptionalRows = false;

            string growthUnitString = ResultNode.MicrometerShort;
            
            // Other/optional parameters
            if (_scanresult.StatusLight == ResultLights.Fail)
            {
                // A Fail light returns before the heading is built.
                return string.Empty;
            }

            #region Header
            strColumn1Text = "OPTIONAL";
            Localizator.Translate("SymbolResult.Text.Optional", ref strColumn1Text);
            strColumn1Text += ":\t";

            // Bold
            strColumn1Text = SpecialSymbols.BoldSymbol + strColumn1Text + ":\t";
            listing = listing + strColumn1Text + " \n";
            #endregion
            
            #region structure info, code compare, scan link

            // Structure
            if (_scanresult.StructureCheck != null && (_scanresult.StructureCheck.CheckStatus & (ResultStatus.Grade | ResultStatus.IsParam | ResultStatus.Calculate)) == (ResultStatus.Grade | ResultStatus.IsParam | ResultStatus.Calculate))
            {
                isFormattedFail = _scanresult.StructureCheck.IsError;
                // The NoDecode name is the fallback text when the translation keys are not found.
                grade = ResultLights.NoDecode.ToString();
                if (isFormattedFail)
                {
                    Localizator.Translate("SymbolResult.Text.Light.Fail", ref grade);
                }
                else
                {
                    Localizator.Translate("SymbolResult.Text.Light.Good", ref grade);
                }

                strColumn1Text = FormatOneRow(_scanresult.StructureCheck.TextLabelShort,
                    "SymbolResult.NoneNone1", 
                    "", " ", //suffix
                    grade,
                    "", " ",
                    _scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString ()),
                    false,
                    isFormattedFail,
                    _scanresult.StructureCheck.CheckStatus,
                    isFormattedFail, 
                    false);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            // Codecompare Check 
            if ((_scanresult.CodeCompare != null && (_scanresult.CodeCompare.ResultStati & (ResultStatus.Grade | ResultStatus.IsParam | ResultStatus.Calculate)) == (ResultStatus.Grade | ResultStatus.IsParam | ResultStatus.Calculate)))
            {
                // A code compare passes only when the value is exactly 1.
                isFormattedFail = (_scanresult.CodeCompare.Value != 1);

                grade = ResultLights.NoDecode.ToString();
                if (isFormattedFail)
                {
                    Localizator.Translate("SymbolResult.Text.Light.Fail", ref grade);
                }
                else
                {
                    Localizator.Translate("SymbolResult.Text.Light.Good", ref grade);
                }

                strColumn1Text = FormatOneRow("Code compare", "SymbolResult.Text.CodeCompare", "", " ",
                    grade, "", " ", 
                    _scanresult.FormatGrade (_scanresult.CodeCompare.Grade.ToString()),
                    false,
                    isFormattedFail,
                    _scanresult.CodeCompare.ResultStati,
                    isFormattedFail, 
                    false);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            // ScanLink
            if (_scanresult.ScanLinkRes != null && (_scanresult.ScanLinkRes.Status & (ResultStatus.Grade | ResultStatus.IsParam | ResultStatus.Calculate)) == (ResultStatus.Grade | ResultStatus.IsParam | ResultStatus.Calculate))
            {
                isFormattedFail = _scanresult.ScanLinkRes.IsError;

                grade = ResultLights.NoDecode.ToString();	
                if (isFormattedFail)
                {
                    Localizator.Translate("SymbolResult.Text.Light.Fail", ref grade);
                }
                else
                {
                    Localizator.Translate("SymbolResult.Text.Light.Good", ref grade);
                }

                strColumn1Text = FormatOneRow("Scan Link", "SymbolResult.Text.None1", "", " ", grade,
                    "", " ",
                    _scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()), 
                    false, 
                    isFormattedFail,
                    _scanresult.ScanLinkRes.Status,
                    isFormattedFail, 
                    false);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            #endregion

            #region Size dimensions 1D

            if (_scanresult != null && _scanresult.ModuleSize != null && _scanresult.ModuleSize.ValueString != null)
            {
                isFormattedFail = _scanresult.ModuleSize.IsError;
                // growthUnitString is overwritten by each row with that row's own unit.
                growthUnitString = _scanresult.ModuleSize.UnitString;

                strColumn1Text = FormatOneRow("Module Size", "SymbolResult.Text.ModuleSize", "", " ",
                    _scanresult.ModuleSize.ValueString, growthUnitString,
                    CreateTolerance(_scanresult.ModuleSize.MinToleranceStr, _scanresult.ModuleSize.MaxToleranceStr, growthUnitString),
                    _scanresult.FormatGrade(_scanresult.ModuleSize.Grade.ToString()),
                    false, 
                    isFormattedFail,
                    _scanresult.ModuleSize.ResultStati,
                    isFormattedFail, 
                    _scanresult.ModuleSize.IsWarning);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            #endregion

            #region Size dimensions 2D matrix

            if (_scanresult != null && _scanresult.ModulePixel != null && _scanresult.ModulePixel.ValueString != null)
            {
                isFormattedFail = _scanresult.ModulePixel.IsError;
                growthUnitString = _scanresult.ModulePixel.UnitString;

                strColumn1Text = FormatOneRow("Pixel of Module", "SymbolResult.Text.PixelOfModule", "", " ",
                    _scanresult.ModulePixel.ValueString, growthUnitString,
                    CreateTolerance(_scanresult.ModulePixel.MinToleranceStr, _scanresult.ModulePixel.MaxToleranceStr, growthUnitString),
                    _scanresult.FormatGrade(_scanresult.ModulePixel.Grade.ToString()),
                    false, 
                    isFormattedFail,
                    _scanresult.ModulePixel.ResultStati, 
                    isFormattedFail,
                    _scanresult.ModulePixel.IsWarning);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            // Module size X and Y pass " " for the tolerance and the grade and no error flags, so
            // the row shows name, value and unit.
            if (_scanresult != null && _scanresult.ModuleSizeX != null && _scanresult.ModuleSizeX.ValueString != null)
            {
                growthUnitString = _scanresult.ModuleSizeX.UnitString;

                strColumn1Text = FormatOneRow("Module Size X", "SymbolResult.Text.ModuleSizeX", "", " ",
                    _scanresult.ModuleSizeX.ValueString, growthUnitString, " ", " ",
                    false, false, _scanresult.ModuleSizeX.ResultStati, false, false);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            if (_scanresult != null && _scanresult.ModuleSizeY != null && _scanresult.ModuleSizeY.ValueString != null)
            {
                growthUnitString = _scanresult.ModuleSizeY.UnitString;

                strColumn1Text = FormatOneRow("Module Size Y", "SymbolResult.Text.ModuleSizeY", "", " ",
                    _scanresult.ModuleSizeY.ValueString, growthUnitString, " ", " ",
                    false, false, _scanresult.ModuleSizeY.ResultStati, false, false);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            #endregion

            #region Dot center offset

            if (_scanresult != null && _scanresult.DotCenterOffset != null && _scanresult.DotCenterOffset.ValueString != null)
            {
                growthUnitString = _scanresult.DotCenterOffset.UnitString;

                strColumn1Text = FormatOneRow("Dot center offset", "SymbolResult.Text.DotOffset", "", " ",
                    _scanresult.DotCenterOffset.ValueString, growthUnitString,
                    CreateTolerance(_scanresult.DotCenterOffset.MinToleranceStr, _scanresult.DotCenterOffset.MaxToleranceStr, growthUnitString),
                    _scanresult.FormatGrade(_scanresult.DotCenterOffset.Grade.ToString()), false, _scanresult.DotCenterOffset.IsError, _scanresult.DotCenterOffset.ResultStati, _scanresult.DotCenterOffset.IsError, _scanresult.DotCenterOffset.IsWarning);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            if (_scanresult != null && _scanresult.DotSize != null && _scanresult.DotSize.ValueString != null)
            {
                growthUnitString = _scanresult.DotSize.UnitString;

                strColumn1Text = FormatOneRow("Dot size", "SymbolResult.Text.DotSize", "", " ",
                    _scanresult.DotSize.ValueString, growthUnitString,
                    CreateTolerance(_scanresult.DotSize.MinToleranceStr, _scanresult.DotSize.MaxToleranceStr, growthUnitString),
                    _scanresult.FormatGrade(_scanresult.DotSize.Grade.ToString()), false, _scanresult.DotSize.IsError, _scanresult.DotSize.ResultStati, _scanresult.DotSize.IsError, _scanresult.DotSize.IsWarning);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            if (_scanresult != null && _scanresult.DotOvality != null && _scanresult.DotOvality.ValueString != null)
            {
                growthUnitString = _scanresult.DotOvality.UnitString;

                strColumn1Text = FormatOneRow("Dot ovality", "SymbolResult.Text.DotOvality", "", " ",
                    _scanresult.DotOvality.ValueString, growthUnitString,
                    CreateTolerance(_scanresult.DotOvality.MinToleranceStr, _scanresult.DotOvality.MaxToleranceStr, growthUnitString),
                    _scanresult.FormatGrade(_scanresult.DotOvality.Grade.ToString()), false, _scanresult.DotOvality.IsError, _scanresult.DotOvality.ResultStati, _scanresult.DotOvality.IsError, _scanresult.DotOvality.IsWarning);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }
            
            if (_scanresult != null && _scanresult.AngleOfDistortion != null && _scanresult.AngleOfDistortion.ValueString != null)
            {
                growthUnitString = _scanresult.AngleOfDistortion.UnitString;

                strColumn1Text = FormatOneRow("Angle of distortion", "SymbolResult.Text.AngleDistortion", "", " ",
                    _scanresult.AngleOfDistortion.ValueString, growthUnitString,
                    CreateTolerance(_scanresult.AngleOfDistortion.MinToleranceStr, _scanresult.AngleOfDistortion.MaxToleranceStr, growthUnitString),
                    _scanresult.FormatGrade(_scanresult.AngleOfDistortion.Grade.ToString()), false, _scanresult.AngleOfDistortion.IsError, _scanresult.AngleOfDistortion.ResultStati, _scanresult.AngleOfDistortion.IsError, _scanresult.AngleOfDistortion.IsWarning);
                listing += strColumn1Text;
                hasOptionalRows = true;
            }

            #endregion

            if (!hasOptionalRows)
            {
                listing = "";
            }
            else
            {
                // A closing blank line follows the optional block only when it has rows.
                listing += " \n";
            }
            return listing;
        }

        /// <summary>
        /// Draws, or only measures when graphics is null, the codeword table, the ECC codewords and
        /// the decoded and detail text. Returns the total height used, so Reload can size the panel
        /// and paint can stack sections. Returns 0 when there are no codewords.
        /// </summary>
        public static int CreateCodeWordTable(Graphics graphics, int locationx, int locationy, int maxWidth, int rowHeight, int boldRowHeight, Font drawnFont, Verifier.SymbolResult.ResultNode scanResult, bool printCWTable)
        {
            // Each guard returns 0, so callers can add the result to their y position without
            // checking it.
            if (scanResult == null)
            {
                return 0;
            }

            if (scanResult.CodeWords == null)
            {
                return 0;
            }

            if (scanResult.CodeWords.AllWords == null)
            {
                return 0;
            }

            if (scanResult.CodeWords.AllWords.Count == 0)
            {
                return 0;
            }

            // locy collects the height drawn; the return value is its distance from locationy.
            int locy = locationy;
            int locx = locationx;
            string colText;
            // One rectangle is reused for every cell and heading; each use sets the fields it
            // needs first.
            Rectangle rect = new Rectangle();
            Rectangle rectHR = new Rectangle();
            Brush colBrush = Brushes.Black;
            Font tableUsedFont = drawnFont;
            // Headings and the human-readable widths use this bold variant of the drawing font.
            Font boldDrawnFont = new Font(drawnFont, FontStyle.Bold);
            Pen blackPen = new Pen(Color.Black);
            StringFormat dFormat = new StringFormat();
            // Near keeps text left-aligned in its rectangle; Center places it halfway down the
            // rectangle.
            dFormat.Alignment = StringAlignment.Near;
            dFormat.LineAlignment = StringAlignment.Center;
            int colTextLength = 30;

            int rowHeightBold = boldRowHeight;
            int humanLocx;
            int lenOfContently = 0;
            int lenOfHumanRead = 0;
            float colPosInCenter = 0;
            String colTextHR = "";
            bool is2DSymbol = (scanResult.CodeWords.MeasureType == MeasureTypes.Single2D || scanResult.CodeWords.MeasureType == MeasureTypes.Multi2D);
            // Codeword HexValue
            String cwHvStr = Localizator.Translate("SymbolResult.Text.CodeWordTable", "Table of Codewords");

            // With printCWTable false the codeword cells and their heading are skipped, but the
            // ECC list, the decoder text and the detail text are still built.
            if (printCWTable)
            {
                cwHvStr += ":";
                rect.X = locx;
                rect.Y = locy;
                rect.Height = rowHeightBold;
                rect.Width = 500;

                // With null graphics nothing is drawn, but every y step still runs, so the
                // returned height matches a real draw.
                if (graphics != null)
                {
                    graphics.DrawString(cwHvStr, boldDrawnFont, Brushes.Black, rect, dFormat);
                }

                locy += rect.Height + 10;

                for (int i = 0; i < scanResult.CodeWords.AllWords.Count; i++)
                {
                    // In 2D symbols, words flagged only for comparing are left out of the table;
                    // other symbologies show all words.
                    if (scanResult.CodeWords.MeasureType != MeasureTypes.Single2D && scanResult.CodeWords.MeasureType != MeasureTypes.Multi2D || (((UInt64)scanResult.CodeWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_VAL_DROPED) == 0))
                    {
                        // Negative values stand for words without a printable value, so the cell
                        // is left blank.
                        colText = scanResult.CodeWords.AllWords[i].ValInt < 0 ? "" : scanResult.CodeWords.AllWords[i].Val;

                        //-------------------------- Human Read -------------------------------
                        lenOfHumanRead = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(scanResult.HumanReadWords, scanResult.CodeWords.AllWords[i].Index, boldDrawnFont, false);
                        Size textAlongly = TextRenderer.MeasureText(colText, drawnFont);
                        // Each cell is as wide as the wider of the codeword text and its
                        // human-readable text, plus 10 px padding.
                        colTextLength = Math.Max(textAlongly.Width, lenOfHumanRead) + 10;
                        // maxWidth is a right edge, not a width: with 682, a 50 px cell at x = 650
                        // would end at 700, so it wraps to the next row.
                        if ((locx + colTextLength) > maxWidth)
                        {
                            // A wrap moves down by two rows (codeword plus text row) plus 10 px.
                            locy += 2 * rowHeightBold + 10;
                            locx = locationx;
                        }
                        // Each codeword takes two stacked cells of the same width: the value cell
                        // on top and the human-readable cell below.
                        rect.X = rectHR.X = locx;
                        rect.Y = locy;
                        rectHR.Y = locy + rowHeightBold;
                        rect.Width = rectHR.Width = colTextLength;
                        rect.Height = rectHR.Height = rowHeightBold;

                        if (graphics != null)
                        {
                            graphics.DrawRectangle(blackPen, rect);
                        }

                        // Font and brush are reset before each word, so the flags of one word do
                        // not colour the next.
                        tableUsedFont = drawnFont;
                        colBrush = Brushes.Black;
                        SymbologyAndContent.SetFontTypeAndColorFormCodeWord(scanResult.CodeWords.AllWords[i], ref tableUsedFont, ref colBrush);
                        if (graphics != null)
                        {
                            // The offset comes from integer division: a 60 px cell with 31 px text
                            // gives (60 - 31) / 2 = 14 px.
                            colPosInCenter = (rect.Width - TextRenderer.MeasureText(colText, tableUsedFont).Width) / 2;
                            // Text is drawn one font height below the cell top, with vertical
                            // centring on that point.
                            graphics.DrawString(colText, tableUsedFont, colBrush, rect.X + colPosInCenter, rect.Y + tableUsedFont.Height, dFormat);
                        }

                        if (graphics != null)
                        {
                            graphics.DrawRectangle(blackPen, rectHR);
                        }

                        List<HumanReadable> lHR = SymbologyAndContent.GetHumanReadableWordsFromCodeWord(scanResult.HumanReadWords, scanResult.CodeWords.AllWords[i].Index);
                        // The human-readable pieces are centred as one group in the lower cell,
                        // using the width measured before the cells were drawn.
                        colPosInCenter = (rectHR.Width - lenOfHumanRead) / 2;

                        if (lHR.Count > 0)
                        {
                            humanLocx = rectHR.X + (int)colPosInCenter;
                            for (int sci = 0; sci < lHR.Count; sci++)
                            {
                                tableUsedFont = drawnFont;
                                colBrush = Brushes.Black;
                                SymbologyAndContent.SetFontTypeAndColorFormHRWord(lHR[sci], ref tableUsedFont, ref colBrush);

                                colTextHR = lHR[sci].Val;
                                // A real space in the data is shown as "[SP]" so it is visible.
                                if (colTextHR.CompareTo(" ") == 0 && (((UInt64)lHR[sci].Flag & (UInt64)HumanReadFlags.HT_FNC1) != 0))
                                {
                                    colTextHR = "[SP]";
                                }
                                // A trailing space separates the pieces, and the width measured
                                // next includes it.
                                colTextHR += " ";

                                Size order = TextRenderer.MeasureText(colTextHR, tableUsedFont);
                                lenOfContently = order.Width;

                                // rectHR's X and Width change for each piece and are set again for
                                // the next codeword at the top of the loop.
                                rectHR.X = humanLocx;
                                rectHR.Width = lenOfContently;

                                if (graphics != null)
                                {
                                    graphics.DrawString(colTextHR, tableUsedFont, colBrush, rectHR.X, rectHR.Y + drawnFont.Height, dFormat);
                                }

                                humanLocx += lenOfContently;
                            }
                        }

                        locx += colTextLength;
                    }
                }

                // After the last cell, y moves past both rows and a 10 px gap.
                locy += 2 * rowHeightBold + 10;
            }

            Scan2DResult twoResult = scanResult as Scan2DResult;
            // ECC codewords appear only for matrix or composite symbols.
            if (is2DSymbol && twoResult != null && twoResult.EccWordList.Count > 0)
            {
                cwHvStr = Localizator.Translate("SymbolResult.Text.MatrixCodeWords", "Codewords");
                cwHvStr = "ECC " + cwHvStr + ":";

                rect.X = locationx;
                rect.Y = locy;
                rect.Height = boldRowHeight;
                rect.Width = 500;

                if (graphics != null)
                {
                    graphics.DrawString(cwHvStr, boldDrawnFont, Brushes.Black, rect, dFormat);
                }

                locy += rect.Height;

                rect.X = locationx;
                rect.Y = locy;
                rect.Height = rowHeight;

                humanLocx = locationx;
                // ECC words are always blue and always use the drawing font; no per-word flags
                // apply.
                colBrush = Brushes.Blue;// nomal color.
                for (int i = 0; i < twoResult.EccWordList.Count; i++)
                {
                    colText = twoResult.EccWordList[i] + " ";
                    Size order = TextRenderer.MeasureText(colText, drawnFont);
                    lenOfContently = order.Width;

                    if ((humanLocx + lenOfContently) > maxWidth)
                    {
                        locy += rowHeight;
                        humanLocx = locationx;
                        rect.Y = locy;
                    }

                    rect.X = humanLocx;
                    rect.Width = lenOfContently;

                    if (graphics != null)
                    {
                        graphics.DrawString(colText, drawnFont, colBrush, rect, dFormat);
                    }

                    humanLocx += lenOfContently;
                }
                locy += boldRowHeight;
            }

            // The decoder heading and text are built for every result that has codewords, whatever
            // printCWTable says.
            cwHvStr = Localizator.Translate("SymbolResult.Text.RepresentationType.DecoderString", "Decoder");
            cwHvStr += ":";

            rect.X = locationx;
            rect.Y = locy;
            rect.Height = boldRowHeight;
            rect.Width = 500;

            if (graphics != null)
            {
                graphics.DrawString(cwHvStr, boldDrawnFont, Brushes.Black, rect, dFormat);
            }

            locy += rect.Height;

            rect.X = locationx;
            rect.Y = locy;
            rect.Height = rowHeight;
            rect.Width = 500;

            if (scanResult.HumanReadWords != null && scanResult.HumanReadWords.AllWords != null)
            {
                humanLocx = rect.X;
                rectHR.Y = rect.Y;
                rectHR.Height = rect.Height;
                for (int i = 0; i < scanResult.HumanReadWords.AllWords.Count; i++)
                {
                    // Words flagged as Term are always shown. Other words are shown only when they
                    // are real spaces, or, when the decoder output is separate, Decoder words.
                    // Compare-only or used test words are always hidden.
                    if (((UInt64)scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_TIGGLE) == 0)
                    {
                        if (!scanResult.HumanReadWords.IsDecoderSeparate)
                        {
                            if (((UInt64)scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_FNC1) == 0)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (((UInt64)scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DECODER_SEPARATE) == 0)
                            {
                                continue;
                            }
                        }
                        // Some charactors are used in computed or calculated. Such as ECI-Indicator
                        if ((((UInt64)scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_VAL_DROPED) != 0) 
                            || ((((UInt64)scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_APPLICATION_DEFINED) != 0)
                            && (((UInt64)scanResult.HumanReadWords.AllWords[i].Flag & (UInt64)HumanReadFlags.HT_DEC_W_STIGLE) != 0)))
                        {
                            continue;
                        }
                    }

                    tableUsedFont = drawnFont;
                    colBrush = Brushes.Black;
                    SymbologyAndContent.SetFontTypeAndColorFormHRWord(scanResult.HumanReadWords.AllWords[i], ref tableUsedFont, ref colBrush);

                    colText = scanResult.HumanReadWords.AllWords[i].Val;
                    // The trailing space is part of the measured width, so words keep a gap
                    // between them.
                    Size order = TextRenderer.MeasureText(colText + " ", tableUsedFont);
                    lenOfContently = order.Width;

                    if ((humanLocx + lenOfContently) > maxWidth)
                    {
                        locy += rowHeight;
                        humanLocx = locationx;
                        rectHR.Y = locy;
                    }

                    rectHR.X = humanLocx;
                    rectHR.Width = lenOfContently;
                    if (graphics != null)
                    {
                        graphics.DrawString(colText + " ", tableUsedFont, colBrush, rectHR, dFormat);
                    }

                    humanLocx += lenOfContently;
                }
            }
            else
            {
                // Without human-readable words a single space is drawn, so the section still takes
                // its row.
                if (graphics != null)
                {
                    graphics.DrawString(" ", boldDrawnFont, Brushes.Black, rect, dFormat);
                }
            }
            locy += boldRowHeight;

            cwHvStr = Localizator.Translate("SymbolResult.Text.RepresentationType.Complete", "Detail");
            cwHvStr += ":";

            rect.X = locationx;
            rect.Y = locy;
            rect.Height = rowHeight;
            rect.Width = 500;

            if (graphics != null)
            {
                graphics.DrawString(cwHvStr, boldDrawnFont, Brushes.Black, rect, dFormat);
            }

            locy += rect.Height;

            rect.X = locationx;
            rect.Y = locy;
            rect.Height = rowHeight;
            rect.Width = 500;

            // The detail list shows every human-readable word and applies no flag filter.
            if (scanResult.HumanReadWords != null && scanResult.HumanReadWords.AllWords != null)
            {
                humanLocx = rect.X;
                rectHR.Y = rect.Y;
                rectHR.Height = rect.Height;
                for (int i = 0; i < scanResult.HumanReadWords.AllWords.Count; i++)
                {
                    tableUsedFont = drawnFont;
                    colBrush = Brushes.Black;

                    SymbologyAndContent.SetFontTypeAndColorFormHRWord(scanResult.HumanReadWords.AllWords[i], ref tableUsedFont, ref colBrush);

                    colText = scanResult.HumanReadWords.AllWords[i].Val;

                    lenOfContently = TextRenderer.MeasureText(colText + " ", tableUsedFont).Width;

                    if ((humanLocx + lenOfContently) > maxWidth)
                    {
                        locy += rowHeight;
                        humanLocx = locationx;
                        rectHR.Y = locy;
                    }

                    rectHR.X = humanLocx;
                    rectHR.Width = lenOfContently;
                    if (graphics != null)
                    {
                        graphics.DrawString(colText + " ", tableUsedFont, colBrush, rectHR, dFormat);
                    }

                    humanLocx += lenOfContently;
                }
            }
            else
            {
                if (graphics != null)
                {
                    graphics.DrawString(" ", boldDrawnFont, Brushes.Black, rect, dFormat);
                }
            }

            locy += boldRowHeight;

            // The height added; the caller adds this to its own y.
            return locy - locationy;
        }

        /// <summary>
        /// Renders the Scan Link result as a bitmap: the hidden grid is filled and drawn with
        /// DrawToBitmap, under a title strip with profile, pass/fail and error message. The bitmap
        /// is reused when it was built for the current culture, and rebuilt otherwise. Returns the
        /// bitmap height, or 0 when nothing was built.
        /// </summary>
        private int CreateScanlinkResultImage(Graphics graphics, int locationx, int locationy, int maxWidth, Font drawnFont, ScanLinkResult result, ref Bitmap resultBitmap)
        {
            // Stays 0 unless a bitmap exists at the end of the build.
            int printedImageHeight = 0;
            DataGridViewRow dgvRow;
            DataGridViewCell dgvCell;
            // Data cells use the grid's default font; the label column gets a bold copy of it.
            Font defaultFound = dataGridViewScanlink.DefaultCellStyle.Font;

            Font boldFont;
            String colText;

            if (resultBitmap != null)
            {
                try
                {
                    // Stored only as an int LCID below. A bitmap without a Tag throws here, and
                    // the catch then rebuilds it.
                    int currentLang = (int)resultBitmap.Tag;
                    int currentCultInfoLCID = BasicFunctions.GetCurrentCultureInfo().LCID;
                    if (currentLang == currentCultInfoLCID)
                    {
                        // Callers that only want the height pass null graphics, so nothing is
                        // drawn on this path.
                        if (graphics != null)
                            graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
                        return resultBitmap.Height;
                    }
                }
                catch
                { }

                // A stale or untagged bitmap is released before it is rebuilt, so the old bitmap
                // does not stay in memory.
                resultBitmap.Dispose();
                resultBitmap = null;
            }

            if (result != null)
            {
                try
                {
                    // The result is told the current language before its field labels are read.
                    result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;
                    if (result.Fields != null)
                    {
                        // The screen and print builds share this grid, so the old rows are cleared
                        // before each fill.
                        dataGridViewScanlink.Rows.Clear();
                        // AutoSize lets the grid grow to fit its rows, and the bitmap below takes
                        // the grid's size.
                        dataGridViewScanlink.AutoSize = true;

                        dgvRow = null;
                        dgvCell = null;
                        boldFont = defaultFound;
                        bool isError = false;

                        boldFont = new Font(defaultFound, FontStyle.Bold);
                        colText = "";
                        for (int i = 0; i < result.Fields.Count; i++)
                        {
                            // One row per field; an error field turns every cell of its row red.
                            isError = result.Fields[i].IsError;
                            dgvRow = new DataGridViewRow();
                            dgvCell = new DataGridViewTextBoxCell();
                            dgvCell.Style.Font = boldFont;
                            if (isError)
                            {
                                dgvCell.Style.ForeColor = Color.Red;
                            }
                            colText = result.Fields[i].Label;
                            // Labels and data are wrapped to their column width minus 2 px, so
                            // cells wrap as the designer width expects.
                            colText = Functions.GetManyLinesTextFromLongString(null, colText, boldFont, ColumnLabel.Width - 2, false, " ");
                            dgvCell.Value = colText;
                            dgvRow.Cells.Add(dgvCell);
                            // ID
                            dgvCell = new DataGridViewTextBoxCell();
                            dgvCell.Value = result.Fields[i].ID;
                            if (isError)
                            {
                                dgvCell.Style.ForeColor = Color.Red;
                            }
                            dgvRow.Cells.Add(dgvCell);

                            // Data
                            dgvCell = new DataGridViewTextBoxCell();
                            colText = result.Fields[i].Data;
                            colText = Functions.GetManyLinesTextFromLongString(null, colText, defaultFound, ColumnData.Width - 2, false, " ");
                            dgvCell.Value = colText;
                            if (isError)
                            {
                                dgvCell.Style.ForeColor = Color.Red;
                            }
                            dgvRow.Cells.Add(dgvCell);

                            // Comment
                            dgvCell = new DataGridViewTextBoxCell();
                            dgvCell.Value = result.Fields[i].Comment;
                            if (isError)
                            {
                                dgvCell.Style.ForeColor = Color.Red;
                            }
                            dgvRow.Cells.Add(dgvCell);

                            dataGridViewScanlink.Rows.Add(dgvRow);
                        }
                        // A 30 px strip above the grid holds the title line.
                        int marginY = 30;
                        // Result codes of 5 and above add 30 px more title height, leaving room
                        // for the error message line drawn at y=30.
                        int necessaryHeight = (int)result.Result;
                        // For a result code of 6 the strip grows to 60 px, and the error message
                        // is drawn at y = 30 in the lower half.
                        if (necessaryHeight >= 5)
                        {
                            marginY += 30;
                        }
                        // The bitmap is as wide as the grid and as tall as the grid plus the
                        // strip.
                        resultBitmap = new Bitmap(dataGridViewScanlink.Width, dataGridViewScanlink.Height + marginY);

                        Rectangle rect = new Rectangle(0, marginY, dataGridViewScanlink.Width, dataGridViewScanlink.Height);
                        // DrawToBitmap renders the grid into the area below the strip.
                        dataGridViewScanlink.DrawToBitmap(resultBitmap, rect);

                        Graphics tableCanvas = Graphics.FromImage(resultBitmap);
                        Font titleFont = new Font(drawnFont, FontStyle.Bold);
                        // Ivory fills only the title strip; the grid area below keeps what
                        // DrawToBitmap drew.
                        tableCanvas.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, marginY);

                        //Scan Link, profile name
                        string tableQualityText = "";
                        if (result.Profile.Length > 0)
                        {
                            tableQualityText = ", " + Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ": " + result.Profile;
                        }

                        string txtTitle = "Scan Link" + tableQualityText;
                        tableCanvas.DrawString(txtTitle, titleFont, Brushes.Black, 0, 5);
                        // Pass/fail goes 30 px right of the title, but never before the column 3
                        // start: (25+5) * 12 / 1.12 = 321 px.
                        int resultX = TextRenderer.MeasureText(tableCanvas, txtTitle, titleFont).Width + 30;
                        int nMinimumLen = (int)((_column_1_Length + _column_2_Length) * _printFont.Size / _displayFactor);
                        // For a 200 px title, 200 + 30 = 230 px is below the 321 px minimum, so
                        // pass or fail starts at 321 px.
                        resultX = Math.Max(resultX, nMinimumLen) ;

                        // Pass, Fail
                        bool isFormattedFail = (int)(result.Status & ResultStatus.Error) != 0;
                        // Only OKNew counts as pass. Other results show "Fail" in red when the
                        // status has the Error bit, and in brown otherwise.
                        if (result.Result != ScanLinkResultType.Pass)
                        {
                            if (isFormattedFail)
                            {
                                tableCanvas.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), titleFont, Brushes.Red, resultX, 5);
                            }
                            else
                            {
                                tableCanvas.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), titleFont, Brushes.Brown, resultX, 5);
                            }
                        }
                        else
                        {
                            tableCanvas.DrawString(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), titleFont, Brushes.Blue, resultX, 5);
                        }

                        // Error message
                        Font errorFont = new Font(drawnFont.FontFamily, 12);
                        if (result.ErrorMessage.Length > 0)
                        {
                            // The message uses 12 pt in the drawing font's family and follows the
                            // same red or brown rule as the fail word.
                            tableCanvas.DrawString(result.ErrorMessage, errorFont, (isFormattedFail) ? Brushes.Red : Brushes.Brown, 10, 30);
                        }

                        tableCanvas.Dispose();

                        // Marks the bitmap with its culture for the cache check above.
                        resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                    if (resultBitmap != null)
                        printedImageHeight = resultBitmap.Height;
                }
                catch (Exception exc)
                {
                    exc.ToString();
                }
            }

            if (graphics != null && resultBitmap != null)
            {
                graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
            }

            return printedImageHeight;
        }

        /// <summary>
        /// Draws, or only measures when graphics is null, the symbol image with its caption. When
        /// the symbol centre is known, two arrows on the right and bottom point at it. Returns the
        /// height used.
        /// </summary>
        private int CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, float Width, float Height)
        {
            float percentageY;
            float percentageX;
            int location;
            String colText;

            // The start y is kept so that the height used can be returned at the end.
            int lineHeight = locationy;
                    
            if (_scanImage != null)
            {
                // Common settings
                if (graphics != null)
                {
                    // The area is cleared with the panel background before the caption and image
                    // are drawn on it.
                    SolidBrush SBack = new SolidBrush(this.panelDocument.BackColor);
                    graphics.FillRectangle(SBack, locationx, locationy, Width, Height);
                }
                
                // Half a row, 10 px at default settings, lies above the caption.
                locationy = locationy + (int)(0.5 * _rowSize);

                // The caption rectangle is at least 300 px wide, so the text has room even above a
                // narrow image.
                RectangleF rect = new RectangleF(locationx, locationy, Math.Max(Width, 300), _rowSize);
                colText = "Bar code picture";
                Localizator.Translate("SymbolResult.Text.BarCodePicture", ref colText);
                if (graphics != null)
                {
                    Font boldFases = new Font(_printFont, FontStyle.Bold);
                    graphics.DrawString(colText + ":", boldFases, Brushes.Black, rect);
                }
                // The caption takes two rows, 40 px by default, before the image starts.
                locationy = locationy + 2 * _rowSize;

                if (graphics != null)
                {
                    graphics.DrawImage(_scanImage, locationx, locationy, Width, Height);
                }
                PointF localCenter = _scanresult.SymbolCenterPoint;

                // A centre with zero X or Y is treated as unknown, and no arrows are drawn.
                if (localCenter.X != 0 && localCenter.Y != 0)
                {
                    //Draw Arrow indicating the center of the symbol
                    if (graphics != null)
                    {
                        // FromArgb(255, 0, 0, 255) gives opaque blue, and the pen is 8 px wide.
                        Pen redpen = new Pen(Color.FromArgb(255, 0, 0, 255), 8);
                        // The arrowhead sits on the line's first point, which lies on the image
                        // edge.
                        redpen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

                        // Scale from image pixels to drawn size. For example, a 1000 px tall image
                        // drawn at 250 gives 4, so a centre at y=600 is drawn 150 px down.
                        float percent = _scanImage.Height / Height;
                        if (percent != 0)
                        {
                            PointF localCenterPoint = _scanresult.SymbolCenterPoint;
                            percentageY = localCenterPoint.Y / percent;
                            percentageX = _scanresult.SymbolCenterPoint.X / percent;
                            // The right arrow runs from the image's right edge to 2 rows further
                            // right, at the y of the centre.
                            graphics.DrawLine(redpen, locationx + Width, locationy + percentageY, locationx + Width + 2 * _rowSize, locationy + percentageY);
                            // The bottom arrow runs from the image's bottom edge to 2 rows further
                            // down, at the x of the centre.
                            graphics.DrawLine(redpen, locationx + percentageX, locationy + Height, locationx + percentageX, locationy + Height + 2 * _rowSize);
                        }
                    }
                    // The extra room for the bottom arrow is added only when arrows exist.
                    locationy = locationy + 2 * _rowSize;
                }
                locationy = locationy + (int)Height;
            }         
            location = locationy - lineHeight;
            return location;
        }

        /// <summary>
        /// Draws, or only measures when graphics is null, the histogram caption and image. Returns
        /// the height used: half a row, two rows of caption space, and the image height.
        /// </summary>
        private int CreateHistoProgrammSingle(Graphics graphics, bool isDPM, int locationx, int locationy, float Width, float Height)
        {
            int lineHeight = locationy;
            int location;
            String colText;
            // Without a screen histogram image the method returns 0 and draws nothing.
            if (_histoImage != null)
            {
                if (graphics != null)
                {
                    SolidBrush SBack = new SolidBrush(this.panelDocument.BackColor);
                    graphics.FillRectangle(SBack, locationx, locationy, Width, Height);
                }
                locationy = locationy + (int)(0.5 * _rowSize);
                RectangleF rect = new RectangleF(locationx, locationy, Width, _rowSize);
                colText = Localizator.Translate("SymbolResult.Text.GrayscaleHistogram", "Grayscale Histogram");
                // The caption says grid histogram for DPM-style histograms and grayscale histogram
                // otherwise.
                if (isDPM)
                {
                    colText = Localizator.Translate("SymbolResult.Text.GridHistogram", "Grid Histogram");
                }

                if (graphics != null)
                {
                    Font boldFases = new Font(_printFont, FontStyle.Bold);
                    graphics.DrawString(colText + ":", boldFases, Brushes.Black, rect);
                }

                locationy = locationy + 2 * _rowSize;
                if (graphics != null)
                {
                    graphics.DrawImage(_histoImage, locationx, locationy, Width, Height);
                }
                // The returned size is 10 + 40 + Height, so a 204 px image gives 254 px at default
                // settings.
                locationy = locationy + (int)Height;
            }
            location = locationy - lineHeight;

            return location;
        }

        /// <summary>
        /// Builds one five-field parameter row: name, left value, right value, tolerance, grade.
        /// Each field is padded to its column and gets a colour marker. Paint treats fields ending
        /// in a space as empty, which is why " " is passed for unused ones.
        /// </summary>
        private string FormatOneRow(string parametername, string translateKey, string nameSuffix, string paravalueleft, string paravalueright, string valueSuffix,
            string paratolerance, string grade, bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError, bool isGradeWarn)
        {
            string strColumn = "";
            string strText = "";
            bool isValueLeftWarn = false;
            bool isValueRightWarn = false;

            strColumn = parametername;
            // An empty key keeps the given name, which is how labels that are already translated
            // are passed in.
            if (translateKey.Length > 0)
            {
                Localizator.Translate(translateKey, ref strColumn);
            }

            // The name "Print Growth" with the suffix " X" becomes "Print Growth X:".
            strColumn = strColumn + nameSuffix + ":";

            // Name
            strColumn = Functions.FormatString(strColumn, _column_1_Length, -1);
            strColumn += '\t';

            // Left value
            if (paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
            {
                strText = paravalueleft;
                // The value starts with the grade's warning state as its colour.
                isValueLeftWarn = isGradeWarn;
                if (strText.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    // The unit is appended directly: "78" with "%" gives "78%". N/A gets no unit.
                    strText += valueSuffix;
                    // For a value not yet calculated, an error is shown as a warning (brown)
                    // instead of red.
                    if ((paraStatus & ResultStatus.Grade) == 0)
                    {
                        if (isValueLeftError)
                        {
                            isValueLeftWarn = true;
                            isValueLeftError = false;
                        }
                    }
                }
                else if ((paraStatus & ResultStatus.Grade) != 0)
                {
                    // An N/A value under a calculated grade is shown in red.
                    isValueLeftError = true;
                }

                // The left value is padded to column 2, 5 units.
                strColumn += FormatErrorValue(Functions.FormatString(strText, _column_2_Length, 1), isValueLeftError, isValueLeftWarn);
            }
            // The tab is written even when the left value is empty, so the row always has five
            // fields.
            strColumn += '\t';

            // Right value
            if (paravalueright != null && paravalueright != "" && paravalueright != " ")
            {
                strText = paravalueright;
                isValueRightWarn = isGradeWarn;
                if (strText.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    strText += valueSuffix;
                    if ((paraStatus & ResultStatus.Grade) == 0)
                    {
                        if (isValueRightError)
                        {
                            isValueRightWarn = true;
                            isValueRightError = false;
                        }
                    }
                }
                else if ((paraStatus & ResultStatus.Grade) != 0)
                {
                    isValueRightError = true;
                }
                else if (isValueRightError)
                {
                    // An N/A right value without a calculated grade shows an error in brown
                    // instead of red.
                    isValueRightWarn = true;
                    isValueRightError = false;
                }

                // With no left value, the right value takes up columns 2 and 3 together.
                if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
                {
                    strColumn += FormatErrorValue(Functions.FormatString(strText, _column_2_Length + _column_3_Length, 1), isValueRightError, isValueRightWarn);
                }
                else
                {
                    // With a left value present, the right value gets column 3 alone, 10 units.
                    strColumn += FormatErrorValue(Functions.FormatString(strText, _column_3_Length, 1), isValueRightError, isValueRightWarn);
                }
            }
            strColumn += '\t';

            // Deviation
            if (strText.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
                // strText holds the last value handled: the right value if there is one, otherwise
                // the left value, otherwise "". The tolerance is hidden only when that value is
                // N/A.
                strColumn += Functions.FormatString(paratolerance, _column_4_Length, 1);
            }
            else
            {
                strColumn += ' ';// Not print for N/A.
            }
            strColumn += '\t';

            // Grade or result light
            if ((paraStatus & ResultStatus.Grade) == 0 || strText.CompareTo(SpecialValues.NotAvailableString) == 0)// Calculated
            {
                // A grade is shown only when the Grade bit is set and the value is not N/A;
                // otherwise the column gets blank padding.
                strColumn += Functions.FormatString(" ", _column_5_Length, 1);// Not print for N/A.
            }
            else
            {
                strColumn += FormatErrorValue(Functions.FormatString(grade, _column_5_Length, 1), isGradeError, isGradeWarn);
            }

            strColumn += "\n";

            return strColumn;
        }

        /// <summary>
        /// Same row as FormatOneRow; paint draws the whole line in the small font.
        /// </summary>
        private string FormatSmallFontOneRow(string parametername, string translateKey, string nameSuffix, string paravalueleft, string paravalueright, string valueSuffix,
            string paratolerance, string grade, bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError, bool isGradeWarn)
        {
            string strMsg = FormatOneRow(parametername, translateKey, nameSuffix, paravalueleft, paravalueright, valueSuffix, paratolerance, grade, isValueLeftError, isValueRightError, paraStatus, isGradeError, isGradeWarn);

            // The small marker leads the first field, where paint checks for it, so the whole row
            // is drawn in 10 pt.
            strMsg = SpecialSymbols.SmallSymbol + strMsg;

            return strMsg;
        }

        /// <summary>
        /// Blank padding gets no marker, since a marker would make paint draw an empty coloured
        /// field.
        /// </summary>
        private string FormatErrorValue(string value, bool isError, bool isWarning)
        {
            string strResult = value;
            if (strResult.Trim() == "")
            {
                return value;
            }

            // An error takes priority over a warning when both flags are set.
            if (isError)
            {
                strResult = SpecialSymbols.RedSymbol + strResult;
            }
            else if (isWarning)
            {
                strResult = SpecialSymbols.BrownSymbol + strResult; 
            }

            return strResult;
        }

        /// <summary>
        /// Formats the tolerance text. For example, "-5" and "5" with "%" give "-5%/+5%". Only a
        /// min gives "min 5%", only a max gives "max 5%", and neither gives " ", which paint treats
        /// as empty.
        /// </summary>
        private string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            string tol = "";
            if (paraMin != null && paraMax != null)
            {
                // Only a negative min with a non-negative max gets the explicit plus sign.
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    tol = paraMin + suffix + "/+" + paraMax + suffix;
                }
                else
                {
                    // "2" and "8" with "%" give "2%/8%", without a plus sign.
                    tol = paraMin + suffix + "/" + paraMax + suffix;
                }
            }
            else if (paraMin != null && paraMax == null)
            {
                tol = "min";
                tol = tol + " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                tol = "max";
                tol = tol + " " + paraMax + suffix;
            }
            else
            {
                tol = " ";
            }
            return tol;
        }

        /// <summary>
        /// Returns underscores up to the first string wider than width, so the result is one
        /// character past the width.
        /// </summary>
        private string CreateSeparatorLine(int width, Font printFont)
        {
            string appendString = string.Empty;
            Size txtSize;

            // A do-while adds at least one underscore, so even a width of 0 returns "_".
            do
            {
                appendString += "_";
                txtSize = TextRenderer.MeasureText(appendString, printFont);
            } while (txtSize.Width <= width);

            return appendString;
        }

        /// <summary>
        /// Builds the short-form print document from the result and the user's PRINT settings. A
        /// missing or unreadable setting falls back to its default in each catch.
        /// </summary>
        public PrintDocument CreateShortPrintDocument ()
        {
            Text2DShortPrintDocument printDocument = new Text2DShortPrintDocument ();

            // Demo or prerelease.
            printDocument.IsDemoResult = 0;
            // IsDemoResult is a sum of flags: 1 for demo, 2 for prerelease, 3 for both.
            if (_scanresult != null && LicencedFeature.Contains (_scanresult.Features, LicencedFeatures.DemoMode))
            {
                printDocument.IsDemoResult += 1;
            }

            // SoftwareVersion. 2==Prerelease.
            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                printDocument.IsDemoResult += 2;
            }

            // Nodes
            printDocument.ScanResult = _scanresult;

            // Admin && Comment
            if (this.OwnerDocument != null && this.OwnerDocument.Administrative != null)
            {
                printDocument.AdminData = this.OwnerDocument.Administrative;
            }
            if (this.OwnerDocument != null && this.OwnerDocument.Comment != null)
            {
                printDocument.UserData = this.OwnerDocument.Comment;
            }

            // Contact & FileName
            try
            {
                // bool.Parse accepts "True" or "False" in any case. A missing node or attribute,
                // or any other text, throws, and the catch picks the default.
                printDocument.IsContactPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception)
            {
                // The short form prints the contact block unless the setting says otherwise.
                printDocument.IsContactPrint = true;
            }

            try
            {
                printDocument.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                printDocument.IsHeaderRepeat = false;
            }

            try
            {
                printDocument.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                printDocument.IsFileNameAtFooter = true;
            }

            // Codeword table
            try
            {
                printDocument.CodeTableShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch
            {
                printDocument.CodeTableShouldPrint = true;
            }

            bool fileNameShouldPrint = true;
            try
            {
                fileNameShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            }
            catch
            { }

            string strFileName = "";
            if (fileNameShouldPrint)
            {
                try
                {
                    bool isFileModified = false;
                    strFileName = CreateFileNameString(OwnerDocument, ref isFileModified);

                    printDocument.IsFileModified = isFileModified;
                }
                catch
                { }
            }

            // An empty name is stored when the file name is switched off or cannot be built.
            printDocument.FileNameText = strFileName;

            // Symbol image
            bool symbolImageShouldPrint = true;
            try
            {
                symbolImageShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SYMBOLIMAGE"].Value);
            }
            catch
            {
            }
            printDocument.IsPrintSymbol = symbolImageShouldPrint;

            // Histogram
            bool histogramShouldPrint = false;
            try
            {
                // A missing HISTOGRAM setting means print, unlike the long form, where missing
                // means no histogram.
                histogramShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value);
            }
            catch (Exception)
            {
                histogramShouldPrint = true;
            }

            if (histogramShouldPrint)
            {
                // The getter may rebuild the image in the current language or return null.
                Image img = this.PrintHistoImage;
                if (img != null)
                {
                    // The print document keys the image by the result's ID.
                    printDocument.AddHistogramHash(_scanresult.ResultID, img);
                }
            }

            // ScanLink
            histogramShouldPrint = false;
            try
            {
                // The histogram flag variable is reused for the Scan Link setting.
                histogramShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch
            {
                histogramShouldPrint = true;
            }

            if (histogramShouldPrint)
            {
                // A part of a multi-measurement uses the parent document's combined Scan Link
                // image.
                if (OwnerDocument is IndividualScanDocument)
                {
                    try
                    {
                        // A failed cast gives null, and the next read throws; the empty catch then
                        // leaves the image unset.
                        printDocument.ImageOfScanLink = (this.OwnerDocument.OwnerDocument as ScanDocument).ScanlinkPrintImageInMulti;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    printDocument.ImageOfScanLink = this.ScanlinkPrintImage;
                }
            }

            string strTitle = OwnerDocument.Title;
            printDocument.DocumentName = strTitle;

            return printDocument;
        }

        /// <summary>
        /// Builds the long-form print document: header text, the report sections as marker text,
        /// the detail table and the optional images, all from the PRINT settings.
        /// </summary>
        public PrintDocument CreatePrintDocument()
        {
			Text2DPrintDocument printDocument = new Text2DPrintDocument();
            // This flag is never changed, so the version line is printed whenever the
            // administrative data has a version.
            bool isContactPrint = true;
            // Defaults to false, so a missing COMPANY setting drops the address block here, while
            // the short form prints it by default.
            bool IsFileName = false;

            // Demo or prerelease.
            printDocument.IsDemoResult = 0;
            if (_scanresult != null && LicencedFeature.Contains (_scanresult.Features, LicencedFeatures.DemoMode))
            {
                printDocument.IsDemoResult += 1;
            }

            // SoftwareVersion. 2==Prerelease.
            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                printDocument.IsDemoResult += 2;
            }

            try
            {
                // The COMPANY setting controls the address block; IsFileName is passed as
                // companyPrinted.
                IsFileName = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch
            {
            }

            bool fileNameShouldPrint = true;
            try
            {
                fileNameShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            }
            catch
            {
            }

            // Contact and header become the print header; the report body is built separately
            // below.
            string header0 = CreateContact(OwnerDocument.Administrative, isContactPrint, IsFileName, fileNameShouldPrint) + CreateHeader();
            printDocument.HeaderString = header0;

            bool isHeaderRepeat = false;
            try
            {
                isHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                isHeaderRepeat = false;
            }
            printDocument.IsHeaderRepeat = isHeaderRepeat;

            bool isFileNameAtFooter = true;
            try
            {
                isFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                isFileNameAtFooter = true;
            }
            printDocument.IsFileNameAtFooter = isFileNameAtFooter;

            // Filled by CreateHumanReadable but not read afterwards.
            int linesOfString = 0;// For length
            // The body order differs from the screen: code content, structure check, ADB and
            // comment come before the grading blocks.
            printDocument.PrintString = CreateHumanReadable(ref linesOfString) + CreateStructureCheckInfo() + CreateADBInfo();
            printDocument.PrintString += ReloadComment();
            string dataLayout = "Long";

            // Result in long format
			printDocument.PrintString = printDocument.PrintString + CreateCenAnsiSingleEval() + CreateTraditionalSingleEval(false);
            // Create the detail table
            printDocument.TraditionalTableString = _traditionalDetail.TableString;
            // The detail table is printed in four columns.
            printDocument.TraditionalTableColumns = 4;

            dataLayout = "Complete";
            try
            {
                dataLayout = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception)
            {
                //use default 'Complete'
            }
            // The symbol image is printed for the Complete and Partial layouts; Complete is
            // assumed when the setting is missing.
            if (dataLayout == "Complete" || dataLayout == "Partial")
            {
                //print the reflectance graph
                if (_scanImage != null)
                {
                    printDocument.ImageOfReflection = _scanImage;
                }
            }

            dataLayout = "False";
            try
            {
                // The setting is compared as text, so only the exact value "True" adds the
                // histogram.
                dataLayout = Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value;
            }
            catch (Exception)
            {
                //use default 'False'
            }
            if (dataLayout == "True")
            {
                printDocument.ImageOfHistogram = this.PrintHistoImage;
            }


            // codeword table
            bool codeTable = false;
            try
            {
                // Parts printed inside a multi-measurement skip the codeword table and Scan Link.
                // The throw jumps to the empty catch and leaves the flag false.
                if (BasicFunctions.PrintIndividualInMultiMeasure)
                {
                    throw new Exception("Not needed to print");
                }
                codeTable = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch
            {
            }

            // The result is handed to the document only when the codeword table is printed.
            if (codeTable)
            {
                printDocument.ScanResult = _scanresult;
                printDocument.CodeWordShouldPrint = true;
            }

            // ScanLink
            codeTable = false;
            try
            {
                if (BasicFunctions.PrintIndividualInMultiMeasure)
                {
                    throw new Exception("Not needed to print");
                }
                codeTable = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch
            {
            }

            if (codeTable)
            {
                if (OwnerDocument is IndividualScanDocument)
                {
                    try
                    {
                        printDocument.ImageOfScanlink = (this.OwnerDocument.OwnerDocument as ScanDocument).ScanlinkPrintImageInMulti;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    printDocument.ImageOfScanlink = this.ScanlinkPrintImage;
                }
            }

            printDocument.ViewType = "TextReport";

            string strTitle = OwnerDocument.Title;
            printDocument.DocumentName = strTitle;

            return printDocument;
        }

		#region Methodes

		/// <summary>
		/// Switches to the print language, builds the short or long document, lets the user pick a
		/// printer, saves the choice and prints. The language is switched back and any error is
		/// reported in finally.
		/// </summary>
		public void ShowPrintDialog()
		{
			// Collects the messages from the save step and from any exception; finally shows them
			// together.
			string strMsg = "";
			try
			{
			    // Change the locid and language
			    BasicFunctions.SetPrintLanguageSetting();

			    PrintDialog printDialog = new PrintDialog();

			    // The short form is used unless LONGFORMAT is set and parses as true.
			    bool longFormat = false;
			    try
			    {
				    longFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
			    }
			    catch
			    {
			    }

			    PrintDocument document = null;
			    if (!longFormat)
			    {
				    document = this.CreateShortPrintDocument ();
			    }
			    else
			    {
				    document = this.CreatePrintDocument ();
			    }
			    // Loads the stored printer setting so that the dialog opens with it.
			    PrinterSettingHelper.ReadSetting();
			    printDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
			    // The dialog is modal with this control as owner; Cancel skips printing without
			    // any message.
			    if (printDialog.ShowDialog(this) == DialogResult.OK)
			    {
				    PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;
				    bool isNew = false;
				    // A failed save of the printer setting does not stop printing; its message is
				    // shown together with any later error.
				    bool ret = PrinterSettingHelper.SaveSetting(ref isNew);
				    if (!ret)
				    {
					    strMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
					    strMsg += "\n\n";
				    }

				    // The document prints with the setting the user confirmed in the dialog.
				    document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
				    // The page setting is applied to the document through the ref parameter.
				    PrinterSettingHelper.ReadPageSetting(ref document);
				    document.Print ();
                }
			}
			catch (Exception ex)
			{
			    // The full exception goes to the debug log; the user sees only its message.
			    Debugging.DebugTranswin32("Printing error: " + ex.ToString());
				// += keeps a printer-setting message that was added before the failure.
				strMsg += Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
			}
			finally
			{
				//Setting the language back
				BasicFunctions.SetBackPrintLanguageSetting();
				
				if (strMsg.Length > 0)
				{
					OwnerDocument.DocumentManager.ShowErrorMessage(null, strMsg, MessageTypes.Error, false);
				}
			}
		}

		public void Print()
		{
			string strMsg = "";
			try
			{
			    // Change the locid and language
			    BasicFunctions.SetPrintLanguageSetting();

			    bool longFormat = false;
			    try
			    {
				    longFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
			    }
			    catch
			    {
			    }

			    PrintDocument document = null;
			    if (!longFormat)
			    {
				    document = this.CreateShortPrintDocument();
			    }
			    else
			    {
				    document = this.CreatePrintDocument ();
			    }

			    // No dialog is shown: the stored printer and page settings are used directly.
			    PrinterSettingHelper.ReadSetting ();
			    document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
			    PrinterSettingHelper.ReadPageSetting (ref document);
			    document.Print ();
			}
			catch (Exception ex)
			{
			    Debugging.DebugTranswin32("Printing error: " + ex.ToString());
				// A plain assignment, because this method has no earlier message to keep.
				strMsg = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
			}
			finally
			{
				//Setting the language back
				BasicFunctions.SetBackPrintLanguageSetting();
				
				if (strMsg.Length > 0)
				{
					OwnerDocument.DocumentManager.ShowErrorMessage(null, strMsg, MessageTypes.Error, false);
				}
			}
		}

		public void ShowPrintPreviewDialog()
		{
			string strMsg = "";
			try
			{
			    // Change the locid and language
			    BasicFunctions.SetPrintLanguageSetting();

			    bool longFormat = false;
			    try
			    {
				    longFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
			    }
			    catch
			    {
			    }

			    PrintDocument document = null;
			    if (!longFormat)
			    {
				    document = this.CreateShortPrintDocument ();
			    }
			    else
			    {
				    document = this.CreatePrintDocument ();
			    }

			    PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
			    PrinterSettingHelper.ReadSetting();
			    document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
			    PrinterSettingHelper.ReadPageSetting(ref document);
			    
			    // The preview renders the document itself; nothing is sent to the printer here.
			    printPreviewDialog.Document = document;
			    printPreviewDialog.ShowDialog(this);
			}
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
                strMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + ex.Message);
            }
            finally
			{
				//Setting the language back
				BasicFunctions.SetBackPrintLanguageSetting();
				
				if (strMsg.Length > 0)
				{
					OwnerDocument.DocumentManager.ShowErrorMessage(null, strMsg, MessageTypes.Error, false);
				}
			}
		}

		/// <summary>
		/// The function for partial capture printing
		/// </summary>
		public void PrintCaptureScreen()
		{
			// Prints the whole report with the stored settings, exactly as Print does.
			Print();
		}

		/// <summary>
		/// Returns the report as plain text: all marker symbols and format tags are stripped line
		/// by line. When GetFormatString throws, txt stays empty and that line comes out blank.
		/// </summary>
		public string ToText()
		{
			string lineContent = "";
			string strResult = "";
			// Same section order as paint, with the detail table appended at the end.
			string readContent = this._contactString + this._headerString;
			readContent += this._codeContent;
			readContent += this._structureinfoString;
			readContent += this._adbinfoString;
			readContent += this._commentString;
			readContent += this._isoString;
			readContent += this._traditionalShort;

			if (_traditionalDetail != null && _traditionalDetail.TableString != "")
			{
				readContent += _traditionalDetail.TableString;
			}

			StringReader sr = new StringReader(readContent);
			do 
			{
				lineContent = sr.ReadLine();
				if (lineContent!= null)
				{
					// Each marker is removed wherever it occurs in the line, not only at its
					// start.
					lineContent = lineContent.Replace(SpecialSymbols.RedSymbol,string.Empty);
					lineContent = lineContent.Replace(SpecialSymbols.BlueSymbol,string.Empty);
					lineContent = lineContent.Replace(SpecialSymbols.BoldSymbol,string.Empty);
					lineContent = lineContent.Replace(SpecialSymbols.BrownSymbol, string.Empty);
					lineContent = lineContent.Replace(SpecialSymbols.LargeSymbol,string.Empty);
					lineContent = lineContent.Replace(SpecialSymbols.SmallSymbol,string.Empty);
					lineContent = lineContent.Replace(SpecialSymbols.TableSymbol,string.Empty);
					string txt = "";
					try
					{
						// GetFormatString writes the line's text, without its format tags, into
						// txt.
						Verifier.Device.SpecialSymbol.GetFormatString(lineContent, ref txt);
					}
					catch(Exception exc)
					{
						exc.ToString();
					}
					lineContent = txt;
					// Every line ends with "\n", including the last one.
					strResult += lineContent + "\n";
				}
			} while (lineContent!= null);
			return strResult;
		}

		/// <summary>
		/// Formats the document comment in blue, wrapped to the full report width. Dereferences
		/// _scanresult, so it needs a result when a comment exists.
		/// </summary>
		private string ReloadComment()
		{
			string strComment = "";

			if (this.OwnerDocument != null && this.OwnerDocument.Comment != null)
			{
				UserComment userComment = new UserComment();
				userComment.Comment = this.OwnerDocument.Comment;
                // The symbology decides whether the comment is handled as a GS1 code.
                userComment.IsGS1Code = Functions.IsGS1Code(_scanresult.Symbology);
                userComment.Reload();
                int commentLenOfWide = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
                // Every wrapped line gets the blue marker, so paint draws the comment in blue.
                strComment = userComment.ToText(this._printFont, SpecialSymbols.BlueSymbol, commentLenOfWide);
            }
            else
            {
                strComment = string.Empty;
            }

            return strComment;
        }

        /// <summary>
        /// Shows the document title, with the not-saved symbol in front when the file is modified.
        /// </summary>
        private void ReloadTitel()
        {
            if (this.OwnerDocument != null)
            {
                // The caption is set first, so the not-saved symbol can be put in front of it.
                labelCaption.Text = this.OwnerDocument.Title;
            }

            // Change to save symbol in case of not-save
            try
            {
                bool isModifiedFile = false;
                // Only the modified flag is used here; the returned text is discarded.
                CreateFileNameString(this.OwnerDocument, ref isModifiedFile);
                if (isModifiedFile)
                {
                    // In case of not-save
                    this.labelCaption.Text = BasicFunctions.NotSavedSymbol + this.labelCaption.Text; 
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renders the histogram control to a new image on the given background. If the control
        /// does not exist yet it calls Reload first. Returns null when there is still no control.
        /// Also changes the control's BackColor.
        /// </summary>
        private Image CreateHistogramImage(Color backGroudColor)
        {
            Image printImage = null;
            if (_grayhistogram == null)
            {
                Reload();
            }

            if (_grayhistogram != null)
            {
                // The new colour stays on the control after this call returns.
                _grayhistogram.BackColor = backGroudColor;
                Rectangle rect = new Rectangle(0, 0, _grayhistogram.Width, _grayhistogram.Height);
                Bitmap drawingSurface = new Bitmap(rect.Width, rect.Height);
                _grayhistogram.DrawToBitmap(drawingSurface, rect);

                // A clone is returned so the temporary drawing bitmap can be released right away.
                printImage = (Image)drawingSurface.Clone();
                drawingSurface.Dispose();
            }
            return printImage;
        }
		/// <summary>
		/// Rebuilds everything from the owner document's result: DPI scaling, title, detail table,
		/// histogram, all section strings, images, and the panel size. Returns early when there is
		/// no document or no 2D result.
		/// </summary>
		public override void Reload()
		{
			// Counts the non-empty text lines that decide the panel height.
			int linesOfString = 0;
            string strReadLine;
            string readContent = string.Empty;

            if (OwnerDocument == null)
            {
                return;
            }

            if (this.OwnerDocument is ScanDocument)
            {
                // A result of another type gives null, and the method returns below.
                _scanresult = (this.OwnerDocument as ScanDocument).ScanResultMapping as Scan2DResult;
			}
            else if (this.OwnerDocument is IndividualScanDocument)
            {
                _scanresult = (this.OwnerDocument as IndividualScanDocument).ScanResultMapping as Scan2DResult;
            }
			else
			{
				// Other document kinds leave the view unchanged.
				return;
			}
			
            if (_scanresult == null)
            {
                return;
            }

			// Hidden during the rebuild to avoid repaints of half-built state; shown again at the
			// end. An exception after this leaves the control hidden.
			Hide();

			// To adjust the readable row size.
			float DpiX = GetDpiX();
			if (DpiX != _defaultDpi)
			{
				// At 144 DPI the ratio is 1.5: the column widths 25, 5, 10, 17 and 3 become 37, 7,
				// 15, 25 and 4, and the margin 40 becomes 60.
				float ratio = DpiX / _defaultDpi;
				// Scaling runs only when the ratio differs from the stored one, so repeated
				// Reloads at the same DPI leave the widths alone.
				if (this._dpiFactorX != ratio)
				{
					this._dpiFactorX = ratio;
					this._column_1_Length = (int)(this._column_1_Length * ratio);
					this._column_2_Length = (int)(this._column_2_Length * ratio);
					this._column_3_Length = (int)(this._column_3_Length * ratio);
					this._column_4_Length = (int)(this._column_4_Length * ratio);
					this._column_5_Length = (int)(this._column_5_Length * ratio);
					this._nMarginX = (int)(this._nMarginX * ratio);
				}
			}

			float DpiY = GetDpiY();
			if (DpiY != _defaultDpi)
			{
				float ratio = DpiY / _defaultDpi;
				if (this._dpiFactorY != ratio)
				{
					this._dpiFactorY = ratio;
					// At a ratio of 1.5 the row size 20 becomes 30.
					this._rowSize = (int)(this._rowSize * ratio);
					this._defaultCodewordTableHeight = (int)(this._defaultCodewordTableHeight * ratio);
				}
			}

			// Report width in pixels, as described at _lineSize.
			_lineSize = _nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
			
			// The title is refreshed on every Reload, so the not-saved symbol follows the document
			// state.
			ReloadTitel();

            if (this._traditionalDetail == null)
            {
                _traditionalDetail = new Result2DDetail();
                _traditionalDetail.ScanResult2D = _scanresult;
            }
			
			// The detail table is rebuilt from its result on every Reload.
			_traditionalDetail.Reload();
			_scanImage = _scanresult.ScanImage;

			// HistogramControl.
            try
            {
                // The old screen image is released first; a new one is made after the histogram
                // data has been set.
                if (_histoImage != null)
                {
                    _histoImage.Dispose();
                    _histoImage = null;
                }
                if (this._grayhistogram == null)
                {
                    _grayhistogram = new GrayscaleHistogram();
                    _grayhistogram.Visible = true;
                    // The control is placed off-screen at x = -1000 so that DrawToBitmap can
                    // render it without the user seeing it.
                    _grayhistogram.SetBounds(-1000, 0, _grayhistogram.Width, _grayhistogram.Height);
                }

				// A histogram needs at least two data points and a non-negative RMax. Otherwise
				// the control keeps its old data.
				if (_scanresult != null && _scanresult.HistogramData.Count >= 2 && _scanresult.HistogramRMax >= 0)
				{
					// Histogram is 80 % of the line width by 30 %: 545 × 204 px for a 682 px line.
					_grayhistogram.SetBounds(0, 0, (int)(_lineSize * 0.8), (int)(_lineSize * 0.3));
					_grayhistogram.BackColor = panelDocument.BackColor;
					_grayhistogram.RMax = _scanresult.HistogramRMax;
					_grayhistogram.RMin = _scanresult.HistogramRMin;

					_grayhistogram.Gray100Value = _scanresult.NormGray;
					_grayhistogram.GrayNullValue = _scanresult.GrayNull;

					_grayhistogram.ThresholdCalib = _scanresult.HistogramThresholdCalib;
					_grayhistogram.ThresholdDecode = _scanresult.HistogramThresholdDecode;

					XmlNode graphNode = _scanresult.XmlResult["HISTOGRAM"];
					if (graphNode != null)
					{
						// percent
						try
						{
							// Each percent attribute is optional; a missing one leaves the
							// control's current value.
							_grayhistogram.RmaxPercent = int.Parse(graphNode["RMAX"].Attributes["PERCENT"].Value);
						}
						catch (Exception)
						{
						    //default
						}
						try
						{
							_grayhistogram.RminPercent = int.Parse(graphNode["RMIN"].Attributes["PERCENT"].Value);
						}
						catch (Exception)
						{
						    //default
						}
						try
						{
							_grayhistogram.ThresholdDecodePercent = int.Parse(graphNode["THRESHOLD"].Attributes["PERCENT"].Value);
						}
						catch (Exception)
						{
						    //default
						}
					}
					_grayhistogram.Data = _scanresult.HistogramData.ToArray();
				}
			}
			catch (Exception ex)
            {
                ex.ToString();
                Debugging.DebugTranswin32("Generating 2D Text Report (Histogram) Exception: " + ex.ToString());
            }

			// Built on the panel colour, so the screen copy blends into the report background.
			Image printImage = CreateHistogramImage(panelDocument.BackColor);
            if (printImage != null)
			{
				// A separate copy is kept, so the screen image does not share a bitmap with the
				// print copy.
				_histoImage = (Image)printImage.Clone();
			}

			// The section strings are built in this order. CreateContact reads _scanresult for the
			// profile line, which is set by now.
			_contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
			_headerString = CreateHeader();
			int codeContentLines = 0;
			_codeContent = CreateHumanReadable(ref codeContentLines);
			_structureinfoString = CreateStructureCheckInfo();
			_adbinfoString = CreateADBInfo();
			_isoString = CreateCenAnsiSingleEval();
			_traditionalShort = CreateTraditionalSingleEval(false);
			_commentString = ReloadComment();

			//Give the panel a height of the linescounter...
			readContent = _contactString + _headerString;
			readContent += _codeContent;
			readContent += _structureinfoString;
			readContent += _adbinfoString;
			readContent += _commentString;
			readContent += _isoString;
			readContent += _traditionalShort;
			StringReader sr = new StringReader(readContent);
			do
			{
				strReadLine = sr.ReadLine();
				// Empty lines are not counted, but lines holding " " are; table lines are counted
				// even when empty.
				if (!string.IsNullOrEmpty(strReadLine))
				{
					linesOfString++;
				}
			} while (strReadLine != null);
			// Every detail table line counts, even an empty one, because only null is skipped.
			sr = new StringReader (_traditionalDetail.TableString);
			do
			{
				strReadLine = sr.ReadLine ();
				if (strReadLine != null)
				{
					linesOfString++;
				}
			} while (strReadLine != null);

			// Some content can be printed if puts the report to a printer.
            int addYLocation = 0;
            // Measure-only calls with null Graphics collect the height of the image sections, so
            // the scroll area covers them.
            addYLocation += CreateCodeWordTable(null, _nMarginX, 0, _lineSize, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, true);

            if (_histoImage != null)
            {
                bool is2DMatrixHistogram = false;
                if (_scanresult.HistogramType < 0)
                {
                    is2DMatrixHistogram = _scanresult.IsDPM;
                }
                else
                {
                    is2DMatrixHistogram = (_scanresult.HistogramType == 5);
                }

                // Only the height matters in this measuring call; the width argument does not
                // affect the returned size.
                addYLocation += CreateHistoProgrammSingle(null, is2DMatrixHistogram, _nMarginX, 0, _lineSize, _histoImage.Height);
            }

            // Reflectance graph
            if (_scanImage != null)
            {
                // Image width in inches times 100. For example, 1200 px at 300 dpi gives 400, then
                // it is held to 50..500 px.
                _printedImageWidth = (_scanImage.Width) * 100 / _scanImage.HorizontalResolution;
                float ratio = (float)_scanImage.Height / (float)_scanImage.Width;

                if (_printedImageWidth > 500)
                {
                    _printedImageWidth = 500f;
                }
                else if (_printedImageWidth < 50)
                {
                    _printedImageWidth = 50f;
                }

                // For example, 1200 px at 300 dpi gives 400 px wide, and with a height ratio of
                // 0.75 the image is 300 px tall.
                _printedImageHeight = ratio * _printedImageWidth;

                addYLocation += CreateReflectanceGraph(null, _nMarginX, 0, _printedImageWidth, _printedImageHeight);
            }

            // ScanLink
            if (_scanLinkImage != null)
            {
                _scanLinkImage.Dispose();
                _scanLinkImage = null;
            }
            // The print copy is released too, so the next print rebuilds it from the new result.
            if (_scanLinkPrintImage != null)
            {
                _scanLinkPrintImage.Dispose();
                _scanLinkPrintImage = null;
            }
            try
            {
                if (_scanresult.ScanLinkRes != null)
                {
                    // Null graphics builds the screen bitmap into _scanLinkImage without drawing
                    // it.
                    CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkImage);
                }

                if (_scanLinkImage != null)
                {
                    // The 20 px covers the two 10 px gaps that paint leaves above and below the
                    // image.
                    addYLocation += _scanLinkImage.Height + 20;
                }
            }
            catch
            {
            }

			// Reload only widens the panel, to the line width plus 30 px, and never narrows it.
			// The height that follows is, for example, 80 lines × 20 + 3 × 20 × 0.2 + 900 + 200 =
			// 2712 px.
			panelDocument.Width = Math.Max(panelDocument.Width, _lineSize + 30);
            // Panel height = text lines × row size + 20 % of a row for each large code-content
            // line + image sections + 200 px slack.
            panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width, linesOfString * _rowSize + (int)(codeContentLines * _rowSize * 0.2f) + addYLocation + 200);

			panelDocument.Select();
			Show();
		}

        // one cell in table
        private void DrawOneLineStringItem(Graphics graphics, Rectangle r, ref int marginX, int marginY, string textToPrint, int defaultItemSize, ref int usingfontHeight)
        {
            // Defaults for a cell without tags: left-aligned, black, base size and the default
            // width.
            string strContent = "";
            string strString = "Left";
            string strColor = "Black";
            // 10 stands for the base size, so only a different value creates a new font.
            int fontSize = 10;
            int fontStyle = 0;
            int itemSize = defaultItemSize;

            Brush itemPrintBrush = Brushes.Black;
            Font printFont = _printFont;
			Verifier.Device.SpecialSymbol.GetFormatString(textToPrint, ref strContent, ref strString, ref itemSize, ref strColor, ref fontSize, ref fontStyle);
			// Only Red and Blue are recognised; any other colour name prints in black.
			if (strColor == "Red")
			{
				itemPrintBrush = Brushes.Red;
			}
			else if (strColor == "Blue")
			{
				itemPrintBrush = Brushes.Blue;
			}
            else
            {
                itemPrintBrush = Brushes.Black;
            }

			// A size of 0 or less is treated as the base size.
			if (fontSize <= 0)
			{
                fontSize = 10;
			}
            if (fontSize != 10)
            {
                // Size tag is in tenths of the base size. For example, 12 with a 12 pt base gives
                // (int)14.4 = 14 pt.
                printFont = new Font(_printFont.FontFamily, (int)(fontSize / 10.0f * _printFont.Size));
            }
            // 1 == bold  2 == underline
            if (fontStyle > 0)
            {
                if ((fontStyle & 0x01) != 0)
                {
                    printFont = new Font(printFont, printFont.Style | FontStyle.Bold);
                }
                // Bold and underline can combine, because each step adds to the current style.
                if ((fontStyle & 0x02) != 0)
                {
                    printFont = new Font(printFont, printFont.Style | FontStyle.Underline);
                }
            }

            if (itemSize <= 0)
            {
                itemSize = defaultItemSize; 
            }

            // The rectangle is a copy, so these changes stay inside this call.
            r.Y = marginY;
            r.Height = printFont.Height;

            int txtAlongle = TextRenderer.MeasureText(strContent, printFont).Width;
            if (strString == "Left")
			{
                r.X = marginX;
                // A left cell grows to fit its text, but marginX still moves only by itemSize, so
                // wide text can run into the next cell.
                if (txtAlongle > itemSize)
                {
                    r.Width = txtAlongle;
                }
                else
                {
                    r.Width = itemSize;
                }
            }
			else if (strString == "Right")
            {
                // Right-aligned within the cell; any other alignment keeps the previous X and
                // Width.
                r.X = marginX + itemSize - txtAlongle;
                // The width is the text width plus 10 px.
                r.Width = txtAlongle + 10;
            }
			graphics.DrawString(strContent, printFont, itemPrintBrush, r);

			// The next cell starts one item width further right, whatever alignment this cell
			// used.
			marginX = marginX + itemSize;
            // The caller uses this as the row step, so the font of the row's last cell sets the
            // row height.
            usingfontHeight = printFont.Height;
        }
		#endregion
	}
}
