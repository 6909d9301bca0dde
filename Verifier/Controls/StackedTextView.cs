/*
 * Renders a stacked-code scan result as a text report, on screen and for printing. Reload takes
 * the ScanResult from the owning ScanDocument or IndividualScanDocument and scales layout numbers
 * to the screen DPI. It then builds six marked-up text blocks: contact, header, structure check,
 * ADB, comment and result table. panelDocument_Paint and ToText read these blocks back line by
 * line. Tabs separate columns, and leading SpecialSymbols markers choose font and colour. Below
 * the text, the paint step adds the codeword table, a cached scan-link bitmap rendered from the
 * hidden grid and a scaled symbol preview. Document events trigger Reload, and the print methods
 * build a short or long PrintDocument from the user's PRINT configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;

using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls {
	partial class StackedTextView : ViewBase, IView, IViewPrint {
		/// <summary>
		/// Column widths in character units. Each is multiplied by the print font size to get
		/// pixels, and for wrap widths also divided by _displayFactor. With the 12-point default
		/// font, column 1 gives 22 × 12 = 264 pixels, the offset where the second column starts in
		/// panelDocument_Paint. Reload multiplies these values in place when the screen DPI differs
		/// from the default.
		/// </summary>
		private int _column_1_Length = 22;
		private int _column_2_Length = 7;
		/// <summary>
		/// Step in character units between the middle columns of a tab row: 4 × 12 = 48 pixels per
		/// column at the default font.
		/// </summary>
		private int _column_Multi_2_Length = 4;
		private int _column_3_Length = 20;

		/// <summary>
		/// Divisor applied when a column sum becomes a text width for wrapping. For example, (22 +
		/// 7 + 20 + 20) × 12 / 1.12 truncates to 739 pixels, which Reload adds to the left margin
		/// to get nChartWidth.
		/// </summary>
		private float _displayFactor = 1.12f;

		/// <summary>
		/// Left and top margin of the drawn report in pixels. Only the X margin is rescaled for
		/// DPI.
		/// </summary>
		private int _nMarginX = 40;
		private int _nMarginY = 40;
		/// <summary>
		/// Height of one report line in pixels. Lines whose first column carries the large marker
		/// use 1.2 times this value, so 24 at the default.
		/// </summary>
		private int _rowSize = 20;

		/// <summary>
		/// Cached text blocks filled by Reload and the event handlers. panelDocument_Paint, ToText
		/// and the line count in Reload all concatenate them in the same order: contact, header,
		/// structure info, ADB info, comment, result table.
		/// </summary>
		private string _contactString = string.Empty;
		private string _header = string.Empty;
		private string _ansiTable = string.Empty;
		private string _commentString = string.Empty;
		private string _structureinfoString = string.Empty;
		private string _adbinfoString = string.Empty;

		/// <summary>
		/// Font used for all report text and as the base for the bold and large fonts built while
		/// painting. Its Size drives every column-width calculation.
		/// </summary>
		private System.Drawing.Font _printFont;
		private Verifier.SymbolResult.ScanResult _scanresult;
		/// <summary>
		/// Report width in pixels: left margin plus the wrapped text width, so 40 + 739 = 779 at
		/// the defaults. Reload sets it, and the block builders use it, minus the margin, as their
		/// wrap limit.
		/// </summary>
		private int nChartWidth = 800;
		/// <summary>
		/// Scan-link table rendered for the screen and drawn below the codeword table. A separate
		/// print copy is cached in _scanLinkPrintImage, whose Tag holds the culture LCID it was
		/// drawn in.
		/// </summary>
		private System.Drawing.Bitmap _scanLinkImage = null;
		private System.Drawing.Bitmap _scanLinkPrintImage = null;
		/// <summary>
		/// Scaled preview of the scan image. CreateSymbolImage creates it lazily, and it is rebuilt
		/// on every Reload.
		/// </summary>
		private Image _symbolImage = null;


		public StackedTextView() {
			this.InitializeComponent();

			this._printFont = new System.Drawing.Font("Arial", 12);

			// The grid stays visible but is moved far left of the control.
			// CreateScanlinkResultImage can then fill it with rows and render it into a bitmap
			// without it appearing in the view.
			this.dataGridViewScanlink.Visible = true;
			this.dataGridViewScanlink.SetBounds(-1000, 0, this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height);
		}

		protected override void Dispose(bool disposing) {

			// Unsubscribes the same handlers that StackedTextView_Load attached, checking the same
			// two document types, so the document's events no longer reach this view after
			// disposal.
			if (disposing) {
				if (this.OwnerDocument != null) {

					this.OwnerDocument.CommentModified -= new DocumentEventHandler(this.OwnerDocument_CommentModified);
					this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(this.OwnerDocument_CultureModified);
					this.OwnerDocument.TitleModified -= new DocumentEventHandler(this.OwnerDocument_TitleModified);
					if (this.OwnerDocument is ScanDocument) {
						((this.OwnerDocument as ScanDocument) as ScanDocument).ResultDataModified -= new DocumentEventHandler(this.StackedTextView_ResultDataModified);
					}
					else if (this.OwnerDocument is IndividualScanDocument) {
						((this.OwnerDocument as IndividualScanDocument) as IndividualScanDocument).ResultDataModified -= new DocumentEventHandler(this.StackedTextView_ResultDataModified);
					}
					this.OwnerDocument = null;
				}
				if (components != null)
					components.Dispose();

				// The view drops the scan result it holds, which the document owns, and disposes
				// both scan-link bitmaps and the symbol preview.
				_scanresult = null;

				if (_scanLinkImage != null) {
					_scanLinkImage.Dispose();
				}
				_scanLinkImage = null;

				if (_scanLinkPrintImage != null) {
					_scanLinkPrintImage.Dispose();
					_scanLinkPrintImage = null;
				}


				if (_symbolImage != null) {
					_symbolImage.Dispose();
					_symbolImage = null;
				}


			}

			base.Dispose(disposing);
		}

		#region View Members


		[Browsable(false)]
		public override ViewTypes ViewType {
			get { return ViewTypes.Text; }
		}

		#endregion

		public System.Drawing.Font PrintFont {
			get { return this._printFont; }
			set { this._printFont = value; }
		}

		public int MarginX {
			get { return _nMarginX; }
			set { _nMarginX = value; }
		}

		public int MarginY {
			get { return _nMarginY; }
			set { _nMarginY = value; }
		}

		public int RowSize {
			get { return _rowSize; }
			set { _rowSize = value; }
		}

		public Verifier.SymbolResult.ScanResult ScanResult {
			get { return _scanresult; }
			set { _scanresult = value; }
		}

		/// <summary>
		/// Each read builds a new long-format document through CreatePrintDocument, so callers get
		/// a fresh object with the current configuration.
		/// </summary>
		public PrintDocument PrintDoc {
			get { return this.CreatePrintDocument(); }
		}

		/// <summary>
		/// Returns the cached print bitmap only when its Tag matches the current culture's LCID.
		/// Otherwise the bitmap is disposed and rendered again, so the table's translated texts
		/// follow a language change. The view is hidden while the hidden grid is refilled and
		/// rendered, and shown again afterwards.
		/// </summary>
		public System.Drawing.Bitmap ScanlinkPrintImage {
			get {
				if (_scanLinkPrintImage != null) {
					int laenguid = (int)_scanLinkPrintImage.Tag;
					if (laenguid == BasicFunctions.GetCurrentCultureInfo().LCID) {
						return _scanLinkPrintImage;
					}
				}

				if (_scanLinkPrintImage != null) {
					_scanLinkPrintImage.Dispose();
					_scanLinkPrintImage = null;
				}
				base.Hide();
				try {
					// Rendering failures are swallowed and leave the property null. A fresh bitmap
					// is tagged with the LCID so the next read can reuse it.
					this.CreateScanlinkResultImage(null, this._nMarginX, 0, this.nChartWidth, this._printFont, this._scanresult.ScanLinkRes, ref this._scanLinkPrintImage);
					if (this._scanLinkPrintImage != null) {
						this._scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
					}
				}
				catch {
				}
				base.Show();
				return _scanLinkPrintImage;
			}
		}


		#region Event-Handler

		/// <summary>
		/// Subscribes to the owner document's events and then runs a first Reload, so OwnerDocument
		/// must already be set when the control loads. Result-data events are only attached for
		/// ScanDocument or IndividualScanDocument owners.
		/// </summary>
		private void StackedTextView_Load(object sender, EventArgs e) {
			this.OwnerDocument.CommentModified += new DocumentEventHandler(this.OwnerDocument_CommentModified);
			this.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(this.OwnerDocument_CultureModified);
			this.OwnerDocument.TitleModified += new DocumentEventHandler(this.OwnerDocument_TitleModified);
			
			if (this.OwnerDocument is ScanDocument) {
				((this.OwnerDocument as ScanDocument) as ScanDocument).ResultDataModified += new DocumentEventHandler(this.StackedTextView_ResultDataModified);
			}
			else if (this.OwnerDocument is IndividualScanDocument) {
				((this.OwnerDocument as IndividualScanDocument) as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(this.StackedTextView_ResultDataModified);
			}
			this.Reload();
		}

		/// <summary>
		/// Gives the drawing panel focus whenever the view becomes visible, as Reload does at its
		/// end.
		/// </summary>
		private void StackedTextView_VisibleChanged(object sender, EventArgs e) {
			if (this.Visible) {
				this.panelDocument.Select();
			}
		}

		/// <summary>
		/// Ignores events raised for other documents and rebuilds the whole report for its own.
		/// </summary>
		private void StackedTextView_ResultDataModified(object sender, DocumentEventArgs e) {
			if (e.Document == OwnerDocument) {
				this.ReloadResultData();
			}
		}
		/// <summary>
		/// The comment block is rebuilt only when the action string begins with "Comment". The
		/// contact block is always rebuilt, and if CreateContact fails the previous text is kept.
		/// Reload then rebuilds all blocks again, and the panel is repainted at once.
		/// </summary>
		private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e) {
			string info = e.ActionString;

			if (info.StartsWith("Comment")) {
				this._commentString = this.ReloadComment();
			}
			try {
				this._contactString = this.CreateContact(this.OwnerDocument.Administrative, true, true, true);
			}
			catch {
			}
			this.Reload();
			panelDocument.Refresh();
		}

		/// <summary>
		/// Updates the caption and the contact block, which holds the file name, before a full
		/// Reload and an immediate repaint.
		/// </summary>
		private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e) {
			if (e.Document == OwnerDocument) {
				this.ReloadTitel();

				try {
					this._contactString = this.CreateContact(this.OwnerDocument.Administrative, true, true, true);
				}
				catch {
				}
				this.Reload();
				this.panelDocument.Refresh();
			}
		}

		/// <summary>
		/// A configuration change can switch the language, so the whole report is rebuilt with the
		/// new translations.
		/// </summary>
		void OwnerDocument_CultureModified(object sender, DocumentEventArgs e) {
			if (e.Document == OwnerDocument) {
				this.ReloadLanguage();
			}
		}

		/// <summary>
		/// Draws the report from the cached text blocks. Each line is split at tabs, leading
		/// markers choose font and colour, and y advances one row per line. After the text come the
		/// codeword table, the scan-link bitmap and the symbol preview, each placed below the
		/// previous one.
		/// </summary>
		private void panelDocument_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			int nCounter = 0;
			string strLine = "";

			string strReport = "";
			StringReader sr;
			int x, y, spaceLength;
			string[] columns;
			string caption;
			Font columnFont;
			Font bigFont;
			Font boldFont;
			StringFormat sf;
			int yOffset;
			int rowPos = this._rowSize;

			strReport = this._contactString + this._header + this._structureinfoString + this._adbinfoString + this._commentString + this._ansiTable;
			sr = new StringReader(strReport);
			y = this._nMarginY;
			x = this._nMarginX;

			// Pixel step between middle columns: 4 × 12 = 48 at the default font.
			spaceLength = (int)(this._column_Multi_2_Length * _printFont.Size);

			// The bold and large fonts are fixed at 12 and 14 points, whatever the print font
			// size.
			boldFont = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
			bigFont = new Font(_printFont.FontFamily, 14, FontStyle.Bold);
			sf = new StringFormat();

			// Demo results get a yellow overlay near the top and near the bottom of the panel.
			// With nChartWidth 779 it starts at x = 194.
			if (this._scanresult != null && LicencedFeature.Contains(this._scanresult.Features, 
				LicencedFeatures.DemoMode)) {

				Font demoFont = new Font("Arial", 40, FontStyle.Italic);
				e.Graphics.DrawString("D E M O", demoFont, Brushes.Yellow, (int)(0.25 * nChartWidth), 50, sf);
				e.Graphics.DrawString("D E M O", demoFont, Brushes.Yellow, (int)(0.25 * nChartWidth), panelDocument.Height - 50, sf);
			}
			// Pre-release results get a yellow banner at y = 50, starting at a tenth of the chart
			// width (77 pixels for 779).
			if (_scanresult != null && _scanresult.IsPreRelease) {
				yOffset = 50;
				Font previewFont = new Font("Arial", 40, FontStyle.Italic);
				string previewInfoText = "P  R E    R E L E A S E";
				e.Graphics.DrawString(previewInfoText, previewFont, Brushes.Yellow, (int)(0.1f * nChartWidth), yOffset, sf);
			}

			// Reads line by line until ReadLine returns null. Every line, empty ones included,
			// takes one row.
			do {
				strLine = sr.ReadLine();
				if (strLine != null) {
					x = this._nMarginX;
					columns = strLine.Split('\t');
					columnFont = this._printFont;
					// Row height and font are reset for each line, so a large line does not affect
					// the next one.
					rowPos = this._rowSize;
					// Tab rows: the first column may carry a large or bold marker and is drawn at
					// the left margin without it. With the defaults, a row "Label\t1\t2\t3\tX"
					// places Label at 40, the middle cells at 304, 352 and 400, and the last cell
					// at 448.
					if (columns.Length > 1) {
						if (columns[0].StartsWith(SpecialSymbols.LargeSymbol)) {
							columnFont = bigFont;
							columns[0] = columns[0].Substring(SpecialSymbols.LargeSymbol.Length);
							rowPos = (int)(this._rowSize * 1.2f);
						}
						else if (columns[0].StartsWith(SpecialSymbols.BoldSymbol)) {
							columnFont = boldFont;
							columns[0] = columns[0].Substring(SpecialSymbols.BoldSymbol.Length);
						}
						e.Graphics.DrawString(columns[0], columnFont, Brushes.Black, x, y, sf);
						x = x + (int)(this._column_1_Length * this._printFont.Size);
						// Middle columns: a red marker draws the cell red, unless the text after
						// the marker starts with "[". In that case the trimmed text is drawn black
						// with its first and last characters removed. Other cells starting with
						// "[" are drawn black the same way, and everything else is blue.
						for (int cCnt = 1; cCnt < columns.Length - 1; cCnt++) {
							if (columns[cCnt].StartsWith(SpecialSymbols.RedSymbol)) {
								caption = columns[cCnt].Substring(SpecialSymbols.RedSymbol.Length);
								if (caption.StartsWith("[")) {
									e.Graphics.DrawString(caption.Trim().Substring(1, caption.Trim().Length - 2), columnFont, Brushes.Black, x, y, sf);
								}
								else {
									e.Graphics.DrawString(caption, columnFont, Brushes.Red, x, y, sf);
								}
							} else if (columns[cCnt].StartsWith("[")) {
                                e.Graphics.DrawString(columns[cCnt].Trim().Substring(1, columns[cCnt].Trim().Length - 2), columnFont, Brushes.Black, x, y, sf);
                            } else {
								e.Graphics.DrawString(columns[cCnt], columnFont, Brushes.Blue, x, y, sf);
							}
							x = x + spaceLength;
						}

						// The last column uses the same choice of red, black and blue and draws
						// its text unchanged.
						if (columns[columns.Length - 1].StartsWith(SpecialSymbols.RedSymbol)) {
							caption = columns[columns.Length - 1].Substring(SpecialSymbols.RedSymbol.Length);
							if (caption.StartsWith("[")) {
								e.Graphics.DrawString(caption, columnFont, Brushes.Black, x, y, sf);
							}
							else {
								e.Graphics.DrawString(caption, columnFont, Brushes.Red, x, y, sf);
							}
						}
						else if (columns[columns.Length - 1].StartsWith("[")) {
							e.Graphics.DrawString(columns[columns.Length - 1], columnFont, Brushes.Black, x, y, sf);
						}
						else {
							e.Graphics.DrawString(columns[columns.Length - 1], columnFont, Brushes.Blue, x, y, sf);
						}
					}
					else {
						// Single-column lines: an optional large marker comes first, then at most
						// one colour marker (red, blue, brown or table). Unmarked text is black.
						columnFont = this._printFont;
						if (strLine.StartsWith(SpecialSymbols.LargeSymbol)) {
							columnFont = bigFont;
							strLine = strLine.Substring(SpecialSymbols.LargeSymbol.Length);
							rowPos = (int)(this._rowSize * 1.2f);
						}
						if (strLine.StartsWith(SpecialSymbols.RedSymbol)) {
							e.Graphics.DrawString(strLine.Substring(SpecialSymbols.RedSymbol.Length), columnFont, Brushes.Red, x, y, sf);
						}
						else if (strLine.StartsWith(SpecialSymbols.BlueSymbol)) {
							e.Graphics.DrawString(strLine.Substring(SpecialSymbols.BlueSymbol.Length), columnFont, Brushes.Blue, x, y, sf);
						}
						else if (strLine.StartsWith(SpecialSymbols.BrownSymbol)) {
							e.Graphics.DrawString(strLine.Substring(SpecialSymbols.BrownSymbol.Length), columnFont, Brushes.Brown, x, y, sf);
						}
						else if (strLine.StartsWith(SpecialSymbols.TableSymbol)) {
							e.Graphics.DrawString(strLine.Substring(SpecialSymbols.TableSymbol.Length), columnFont, Brushes.Black, x, y, sf);
						}
						else {
							e.Graphics.DrawString(strLine, columnFont, Brushes.Black, x, y, sf);
						}
					}
					nCounter++;
					// y grows by 20, or by 24 after a large line.
					y = y + rowPos;
				}
			} while (strLine != null);

			// The codeword table is drawn directly under the last text line, and its returned
			// height moves y below it.
			int tableSize = Single2DTextView.CreateCodeWordTable(e.Graphics, this._nMarginX, y, this.nChartWidth, this._defaultRowHeight, this._defaultCodewordTableHeight, this._printFont, _scanresult, true);
			y += tableSize;

			// The scan-link bitmap gets 10 pixels of space above and below it.
			if (this._scanLinkImage != null) {
				y += 10;
				e.Graphics.DrawImage(this._scanLinkImage, this._nMarginX, y, this._scanLinkImage.Width, this._scanLinkImage.Height);
				y += this._scanLinkImage.Height + 10;
			}
			if (this._symbolImage != null) {  // print symbol image
				// The preview is drawn only when Reload has already built it. This call also adds
				// the caption and the centre arrows.
				this.CreateSymbolImage(e.Graphics, this._nMarginX, y, this.nChartWidth, ref this._symbolImage);
			}
		}
		#endregion

		/// <summary>
		/// Builds the contact block in this order: software version, file name, address lines, then
		/// responsible person, user role, order number and profile. Each group that wrote something
		/// is closed by an empty line. The address parts join into the lines "Contact",
		/// "Department, Company" and "Street, City Country", followed by "Note".
		/// </summary>
		protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName) {
			StringBuilder FormattedString = new StringBuilder();
			// Width for wrapping second-column values: (7 + 20 + 20) × 12 / 1.12 truncates to 503
			// pixels.
			int spaceLength = (int)((this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);
			bool rowInserted = false;

			if (versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty) {
				FormattedString.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
			}

			// The file name line is wrapped over the full width, 739 pixels at the defaults. It
			// starts with the red marker when CreateFileNameString reports the file as modified,
			// and any failure drops the line.
			if (fileName) {
				try {
					string file_name = Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";

					bool isFileModified = false;
					string modification_string = Single2DTextView.CreateFileNameString(OwnerDocument, ref isFileModified);

					string modification_SpecialSymbol = isFileModified ? SpecialSymbols.RedSymbol : "";
					int versionSpaceLength = (int)((this._column_1_Length + this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);

					FormattedString.Append(Verifier.SymbolResult.Functions.PrintStringWithManyRows(file_name + "      " + modification_string, versionSpaceLength, _printFont, true, modification_SpecialSymbol));
					FormattedString.Append("\n");
				}
				catch {
				}
			}

			if (companyPrinted) {
				if (adminData.Contact != null && adminData.Contact != string.Empty) {
					FormattedString.AppendFormat("{0}\n", adminData.Contact);
					rowInserted = true;
				}
				if (adminData.Department != null && adminData.Department != string.Empty) {
					FormattedString.AppendFormat("{0}, ", adminData.Department);
					rowInserted = true;
				}
				if (adminData.Company != null && adminData.Company != string.Empty) {
					FormattedString.AppendFormat("{0}\n", adminData.Company);
					rowInserted = true;
				}
				if (adminData.Street != null && adminData.Street != string.Empty) {
					FormattedString.AppendFormat("{0}, ", adminData.Street);
					rowInserted = true;
				}
				if (adminData.City != null && adminData.City != string.Empty) {
					FormattedString.AppendFormat("{0} ", adminData.City);
					rowInserted = true;
				}
				if (adminData.Country != null && adminData.Country != string.Empty) {
					FormattedString.AppendFormat("{0}\n", adminData.Country);
					rowInserted = true;
				}
				if (adminData.Note != null && adminData.Note != string.Empty) {
					FormattedString.AppendFormat("{0}\n", adminData.Note);
					rowInserted = true;
				}

				if (rowInserted)
					FormattedString.Append("\n");
			}

			// rowInserted is reset so that the closing empty line depends only on the following
			// group.
			rowInserted = false;
			if (adminData.Responsible != string.Empty) {
				string resp = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
				string responsible = adminData.Responsible;
				// A non-empty alias is shown first, with the real name in parentheses, as
				// "alias(name)".
				if (adminData.UserAlias.Length > 0) {
					responsible = adminData.UserAlias + "(" + responsible + ")";
				}
				FormattedString.AppendFormat("{0}\t{1}\n", Functions.FormatString(resp, this._column_1_Length, -1), responsible);
				// Only the first user role is listed.
				if (adminData.GetUserRole(0).Length > 0) {
					resp = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
					FormattedString.AppendFormat("{0}\t{1}\n", Functions.FormatString(resp, this._column_1_Length, -1), adminData.GetUserRole(0));
				}
				rowInserted = true;
			}

			if (adminData.Ordernumber != string.Empty) {
				FormattedString.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
					adminData.Ordernumber, "", "", this._column_1_Length, spaceLength, this._printFont,
					false));
				rowInserted = true;
			}

			// The profile line needs a loaded scan result, so it is absent when CreateContact runs
			// before Reload has set _scanresult.
			if (this._scanresult != null && !String.IsNullOrEmpty(this._scanresult.ProfileName)) {
				FormattedString.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":",
					this._scanresult.ProfileName, "", "", this._column_1_Length, spaceLength, this._printFont,
					false));
				rowInserted = true;
			}

			if (rowInserted)
				FormattedString.Append("\n");
			return FormattedString.ToString();
		}

		/// <summary>
		/// Builds the header block: aperture, light, optional objective, GUID, measure date, then
		/// device and serial lines chosen by device type. These are followed by calibration info,
		/// the symbology and the HumanRead content. Returns an empty string when no result is
		/// loaded.
		/// </summary>
		private string CreateHeader() {
			if (this._scanresult == null) {
				return string.Empty;
			}

			float fValue;
			int iValue;

			string returnString = string.Empty;
			string help = string.Empty;
			string formattedString = string.Empty;
			help = "Aperture";
			Localizator.Translate("SymbolResult.Text.Aperture", ref help);
			help += ":";
			help = Functions.FormatString(help, this._column_1_Length, -1);
			help += "\t";

			// The aperture string is parsed as whole mils and converted at 0.0254 mm per mil. For
			// "06" the value 6 is below 10, so the first character is cut and the line reads "6
			// mil, 0.152 mm". "12" gives "12 mil, 0.305 mm", and text that does not parse gives
			// "---".
			try {
				iValue = int.Parse(this._scanresult.Aperture);
				fValue = iValue * 0.0254f;
				if (iValue < 10) {
					help = help + this._scanresult.Aperture.Substring(1) + " mil, " + fValue.ToString("F3") + " mm";
				}
				else {
					help = help + this._scanresult.Aperture + " mil, " + fValue.ToString("F3") + " mm";
				}
			}
			catch (Exception) {
				help += "---";
			}
			returnString += help + "\n";

			help = "Kind of Light";
			Localizator.Translate("SymbolResult.Text.Light", ref help);
			help += ":";
			help = Functions.FormatString(help, this._column_1_Length, -1);
			help += "\t";

			// The MLV and CK2D device types show the light source string and an objective line.
			// All other types show KindofLight when it is present.
			if (this._scanresult.DeviceType == DeviceTypes.DevMLV || this._scanresult.DeviceType == DeviceTypes.DevMLVPlus
				|| this._scanresult.DeviceType == DeviceTypes.DevMLVCube || this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus
			|| this._scanresult.DeviceType == DeviceTypes.DevCK2D || this._scanresult.DeviceType == DeviceTypes.DevCK2DPlus) {
				help += this._scanresult.GetLightSourceString(true);
				returnString += help + "\n";

				help = Localizator.Translate("SymbolResult.Text.Objective", "Objective");
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";
				help += this._scanresult.ObjectiveText;

				// A positive image scale is appended with one decimal and the micrometre symbol
				// after the translated "Resolution".
				if (this._scanresult.ImageScale > 0) {
					formattedString = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
					formattedString = formattedString + " " + this._scanresult.ImageScale.ToString("F1") + ResultNode.MicrometerSymbol;
					help = help + ", " + formattedString;
				}
			}
			else {
				if (this._scanresult.KindofLight != null) {
					help += this._scanresult.KindofLight;
				}
			}
			returnString += help + "\n";

			help = "GUID";
			Localizator.Translate("SymbolResult.Text.GUID", ref help);
			help += ":";
			help = Functions.FormatString(help, this._column_1_Length, -1);
			help += "\t";
			help += Functions.FormatGUID(this._scanresult);
			returnString += help + "\n";

			help = "Date";
			Localizator.Translate("SymbolResult.Text.MeasureDate", ref help);
			help += ":";
			help = Functions.FormatString(help, this._column_1_Length, -1);
			help += "\t";
			help += DateTimeFormatHelper.FormatDateAndTime(this._scanresult.MeasureDateTime);
            returnString += help + "\n";

			// The serial number line is prepared once here and inserted at different places in
			// each device branch below.
			formattedString = "Device Serial Number";
			Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref formattedString);
			formattedString += ":";
			formattedString = Functions.FormatString(formattedString, this._column_1_Length, -1);
			formattedString = string.Format("{0}\t{1}\n", formattedString, this._scanresult.SerialNumberText);

			// For the four MLV types, the device line appears only when the objective is known and
			// a device version exists. The Cube variants also list the camera serial number, and
			// the CK2D types fall into the else branch.
			if (this._scanresult.DeviceType == DeviceTypes.DevMLV ||
				this._scanresult.DeviceType == DeviceTypes.DevMLVPlus ||
				this._scanresult.DeviceType == DeviceTypes.DevMLVCube || this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus) {
				if (this._scanresult.Objective != ObjectiveType.Unknown) {
					if (this._scanresult.DeviceVersion != null) {
						help = "Device";
						Localizator.Translate("SymbolResult.Text.Device", ref help);
						help += ":";
						help = Functions.FormatString(help, this._column_1_Length, -1);
						string hardwareName = DeviceType.Text(this._scanresult.SerialNumber);
						returnString += string.Format("{0}\t{1} (V.{2})\n", help, hardwareName, this._scanresult.DeviceVersion);
					}
					returnString += formattedString;
					if (this._scanresult.DeviceType == DeviceTypes.DevMLVCube || this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus) {
						help = "Camera Serial Number";
						Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref help);
						help += ":";
						help = Functions.FormatString(help, this._column_1_Length, -1);
						returnString += string.Format("{0}\t{1}\n", help, this._scanresult.CameraSerialNumber);
					}
				}
				else {
					returnString += formattedString;
				}

				// The verifier software line is added only when SWVersion.SWVersion is not null.
				if (this._scanresult.SWVersion.SWVersion != null) {
					help = "Verifier";
					Localizator.Translate("SymbolResult.Text.Verifier", ref help);
					help += ":";
					help = Functions.FormatString(help, this._column_1_Length, -1);
					returnString += string.Format("{0}\tSoftware V.{1}\n", help, this._scanresult.SWVersion);
				}
			}
			else {
				// Other devices print the hardware name derived from the serial number, together
				// with the software version. LS2020 types add the laser head serial number, which
				// is read from CameraSerialNumber.
				help = "Device";
				Localizator.Translate("SymbolResult.Text.Device", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				string hardwareName = DeviceType.Text(this._scanresult.SerialNumber);
				returnString += string.Format("{0}\t{1} (V.{2})\n", help, hardwareName, this._scanresult.SWVersion);

				returnString += formattedString;
				if (this._scanresult.DeviceType == DeviceTypes.LS2020 ||
					this._scanresult.DeviceType == DeviceTypes.LS2020Plus) {
					help = "Laser head S/N";
					Localizator.Translate("SymbolResult.Text.LaserHeadSerialNumber", ref help);
					help += ":";
					help = Functions.FormatString(help, this._column_1_Length, -1);
					returnString += string.Format("{0}\t{1}\n", help, this._scanresult.CameraSerialNumber);
				}
			}
			
			// Second-column wrap width, 503 pixels at the defaults, passed on to the calibration
			// info.
			int spaceLength = (int)((this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);
			
			returnString += Single2DTextView.CreateCalibrationInfoString(_scanresult, this._printFont, this._column_1_Length, spaceLength);
			returnString += " \n";

		// The symbology line is marked large. Its text is SymbologyName, or the enum name when
		// that is empty, and is passed to a translation keyed by the enum name.
		if (this._scanresult.Symbology != Symbologies.None) {
			string symText;
			if (!String.IsNullOrEmpty(this._scanresult.SymbologyName)) {
				symText = this._scanresult.SymbologyName;
			} else {
				symText = this._scanresult.Symbology.ToString();
			}
			Localizator.Translate("Symbology.Text." + this._scanresult.Symbology.ToString(), ref symText);

			help = Localizator.Translate("SymbolResult.Text.Symbology", "Symbology");
			help += ":";
			help = Functions.FormatString(help, this._column_1_Length, -1);
			help += "\t";
			help = SpecialSymbols.LargeSymbol + help + symText;
			returnString += help + "\n";
		}

		// The HumanRead content is wrapped in the second column with a 14-point bold font and
		// marked large. It is red when the status light is Fail.
		if (this._scanresult.HumanRead != null && this._scanresult.HumanRead.Length > 0) {
			spaceLength = (int)((this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);
			string tempString = this._scanresult.StatusLight == ResultLights.Fail ? SpecialSymbols.RedSymbol : "";
			help = Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
				this._scanresult.HumanRead + "", SpecialSymbols.LargeSymbol, tempString, 
				_column_1_Length, spaceLength - 5, new Font(_printFont.FontFamily, 14, FontStyle.Bold), true);
			returnString += help;
		}

		returnString += " \n";
			
			return returnString;
		}

		/// <summary>
		/// Lists each structure-check field with its number, value and term, followed by its error
		/// lines, then a pass/fail summary and the check-wide error list. Returns an empty string
		/// when there is no result, no structure check, or a check status of None.
		/// </summary>
		private string CreateStructureCheckInfo() {
			if (this._scanresult == null) {
				return string.Empty;
			}
			if (this._scanresult.StructureCheck == null || this._scanresult.StructureCheck.CheckStatus == ResultStatus.None) {
				return string.Empty;
			}

			int maxWidth = this.nChartWidth - this._nMarginX;

			string help = string.Empty;
			string returnString = this._scanresult.StructureCheck.TextLabel + "\n";
			// First-column width for field values: 22 × 12 / 1.12 truncates to 235 pixels. The
			// term column uses 503.
			int fWidth = (int)(this._column_1_Length * this._printFont.Size / this._displayFactor);
			int spaceLength = (int)((this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);
			string fieldIndexString;
			int fieldIndex = 0;
			string spaceString = "   ";

			Graphics g = this.panelDocument.CreateGraphics();
			for (int i = 0; i < this._scanresult.StructureCheck.Fields.Count; i++) {
				fieldIndex = i + 1;

				// Fields are numbered from 1 with three leading spaces, for example "   1) value".
				fieldIndexString = spaceString + fieldIndex + ") ";
				
				help = fieldIndexString + this._scanresult.StructureCheck.Fields[i].Value;
				help = SymbologyAndContent.FormatStringInTableItem(g, help, this._printFont, fWidth, true);
				returnString += help + "\t";
				
				// Without a term, the second column shows the value ID. For checks that are not
				// structure checks, it also shows ": " and the value.
				if (string.IsNullOrEmpty(this._scanresult.StructureCheck.Fields[i].Term)) {
					if (this._scanresult.StructureCheck.IsStructureCheck) {
						help = this._scanresult.StructureCheck.Fields[i].ValueID;
					}
					else {
						help = this._scanresult.StructureCheck.Fields[i].ValueID;
						help += ": ";
						help += this._scanresult.StructureCheck.Fields[i].Value;
					}
				}
				else {
					help = this._scanresult.StructureCheck.Fields[i].Term;
				}
					help = SymbologyAndContent.FormatStringInTableItem(g, help, this._printFont, spaceLength, true);
				returnString += help + "\n";

				help = "";
				string errString = "";
				// Version-one errors are used when present, otherwise version-two errors. Each
				// version-one message starts as "#Unknown Error 0x..#" with the hex ID and is then
				// passed to the translator. Messages are separated by line breaks and each is
				// marked red.
				if (this._scanresult.StructureCheck.Fields[i].Errors.Count > 0) {
					ErrorMessage error = this._scanresult.StructureCheck.Fields[i].Errors[0];
					errString = "#Unknown Error 0x" + error.MessageID.ToString("X") + "#";
					Localizator.Translate("SymbolResult.ErrorMsg." + error.MessageID.ToString(), ref errString);

					errString = SpecialSymbols.RedSymbol + spaceString + errString;
					
					help += errString;
					for (int j = 1; j < this._scanresult.StructureCheck.Fields[i].Errors.Count; j++) {
						help += "\n";
						error = this._scanresult.StructureCheck.Fields[i].Errors[j];
						errString = "#Unknown Error 0x" + error.MessageID.ToString("X") + "#";
						Localizator.Translate("SymbolResult.ErrorMsg." + error.MessageID.ToString(), ref errString);
						errString = SpecialSymbols.RedSymbol + spaceString + errString;
						help += errString;
					}
					returnString += help + "\n";
				}
				else if (this._scanresult.StructureCheck.Fields[i].ErrorsV2.Count > 0) {

					errString = "";
					List<string> lines = new List<string>();
					for (int j = 0; j < this._scanresult.StructureCheck.Fields[i].ErrorsV2.Count; j++) {
						ErrorMessageV2 error = this._scanresult.StructureCheck.Fields[i].ErrorsV2[j];
						errString = ResultNode.CreateErrorMessageV2(this._scanresult, error, -1);

						lines.Clear();
						Functions.GetTextsPerLine(null,  errString, _printFont, maxWidth - 10, false, ref lines);
						for (int fiC = 0; fiC < lines.Count; fiC++) {
							errString = error.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
							errString = errString + spaceString + lines[fiC] + "\n";

							help += errString;
						}
					}
					returnString += help;

				}
			}

			// returnString always holds at least the label line here, so the summary row with the
			// short label and Pass or Fail is always added. Fail is marked red.
			if (returnString.Length > 0) {
				returnString = returnString + this._scanresult.StructureCheck.TextLabelShort + "\t";

				if (this._scanresult.StructureCheck.IsError) {
					help = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");

					help = SpecialSymbols.RedSymbol + Functions.FormatString(help, this._column_3_Length, -1);
				}
				else {
					help = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");

					help = Functions.FormatString(help, this._column_3_Length, -1);
				}
				returnString = returnString + " \t" + help + "\n";
			}

			// Check-wide errors: the version-one list if it has entries, otherwise the version-two
			// list. Each message is prefixed with the red marker and numbered by its index.
			if (this._scanresult.StructureCheck.Errors.Count > 0) {
				help = "List of Errors";
				Localizator.Translate("SymbolResult.Text.ListOfErrors", ref help);
				returnString = returnString + help + ":\n";
				for (int i = 0; i < this._scanresult.StructureCheck.Errors.Count; i++) {
					ErrorMessage structureError = this._scanresult.StructureCheck.Errors[i];
					help = ResultNode.CreateErrorMessage(structureError, i, this._scanresult);
					help = SpecialSymbols.RedSymbol + help;
					returnString += help;
				}
			}
			else if (this._scanresult.StructureCheck.ErrorsV2.Count > 0) {
				help = "List of Errors";
				Localizator.Translate("SymbolResult.Text.ListOfErrors", ref help);
				returnString = returnString + help + ":\n";
				for (int i = 0; i < this._scanresult.StructureCheck.ErrorsV2.Count; i++) {
					ErrorMessageV2 structureError = this._scanresult.StructureCheck.ErrorsV2[i];
					help = ResultNode.CreateErrorMessageV2(this._scanresult, structureError, i);
					help = SpecialSymbols.RedSymbol + help;
					returnString += help;
				}
			}
			returnString += " \n";
			return returnString;
		}

		/// <summary>
		/// Builds the ADB block from the first dataset only. Captions come from DatasetGWW when
		/// set, otherwise from translated defaults. Returns an empty string when there is no
		/// result, no ADB data, or a status of None.
		/// </summary>
		private string CreateADBInfo() {
			if (this._scanresult == null) {
				return string.Empty;
			}
			if (this._scanresult.ADBResult == null || this._scanresult.ADBResult.ResultStati == ResultStatus.None) {
				return string.Empty;
			}

			StringBuilder returnString = new StringBuilder();
			int spaceLength = (int)((this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);

			returnString.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));

			// Single2D measurements label the first two lines Serial Number and Trigger. Other
			// measure types use Barcode and Layout and show the layout value.
			if (this._scanresult.ADBResult.Datasets.Count > 0) {
				returnString.AppendFormat("{0}\t{1}\n",
					Functions.FormatString(String.Format("   {0}:", (this._scanresult.MeasureType == MeasureTypes.Single2D) ?
					Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number") : Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), this._column_1_Length, -1),
					this._scanresult.ADBResult.Datasets[0].BarCode);

				returnString.AppendFormat("{0}\t{1}\n",
					Functions.FormatString(String.Format("   {0}:", (this._scanresult.MeasureType == MeasureTypes.Single2D) ?
					Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger") : Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")), this._column_1_Length, -1),
					(this._scanresult.MeasureType == MeasureTypes.Single2D) ? this._scanresult.ADBResult.Datasets[0].Trigger : this._scanresult.ADBResult.Datasets[0].Layout);

				// An offer with a type is shown as "offer [type]", under a caption that also names
				// the type label.
				if (this._scanresult.ADBResult.Datasets[0].Offer != null) {
					if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].OfferType)) {
						returnString.AppendFormat("{0}\t{1} [{2}]\n",
							Functions.FormatString(String.Format("   {0} [{1}]:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"),
							(!String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.OfferTypeLabel) ? this._scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype"))), this._column_1_Length, -1),
							this._scanresult.ADBResult.Datasets[0].Offer, this._scanresult.ADBResult.Datasets[0].OfferType);
					}
					else {
						returnString.AppendFormat("{0}\t{1}\n",
							Functions.FormatString(String.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), this._column_1_Length, -1),
							this._scanresult.ADBResult.Datasets[0].Offer);
					}
				}

				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Description)) {
					string caption = String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? 
						this._scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
					returnString.Append(Functions.PrintStringWithManyRowsInSecondColumn(caption,
						this._scanresult.ADBResult.Datasets[0].Description, "", "", this._column_1_Length, spaceLength, this._printFont,
						false));
				}

				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Price)) {
					returnString.AppendFormat("{0}\t{1}\n",
						Functions.FormatString(String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.PriceLabel) ?
								this._scanresult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")), this._column_1_Length, -1),
						this._scanresult.ADBResult.Datasets[0].Price);
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Condition)) {
					string caption = String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ConditionLabel) ?
						this._scanresult.ADBResult.DatasetGWW.ConditionLabel : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
					
					returnString.Append(Functions.PrintStringWithManyRowsInSecondColumn(caption,
					this._scanresult.ADBResult.Datasets[0].Condition, "", "", this._column_1_Length, spaceLength, this._printFont,
					false));
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].AdditionalDesription1)) {
					String captionText = String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label) ?
						this._scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
					returnString.Append(Functions.PrintStringWithManyRowsInSecondColumn(captionText,
					this._scanresult.ADBResult.Datasets[0].AdditionalDesription1, "", "", this._column_1_Length, spaceLength, this._printFont,
					false));
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].AdditionalDesription2)) {
					string caption = String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label) ?
						this._scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
					returnString.Append(Functions.PrintStringWithManyRowsInSecondColumn(caption,
					this._scanresult.ADBResult.Datasets[0].AdditionalDesription2, "", "", this._column_1_Length, spaceLength, this._printFont,
					false));
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].AdditionalDesription3)) {
					string caption = String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label) ?
						this._scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
					returnString.Append(Functions.PrintStringWithManyRowsInSecondColumn(caption,
					this._scanresult.ADBResult.Datasets[0].AdditionalDesription3, "", "", this._column_1_Length, spaceLength, this._printFont,
					false));
				}
				// With both dates present, the line reads "from, <valid-to label> to". With only
				// one date, that date gets its own line.
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidFrom) && !String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidTo)) {
					returnString.AppendFormat("{0}\t{1}, {2} {3}\n",
						Functions.FormatString(String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidFromLabel) ?
						this._scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), this._column_1_Length, -1),
						this._scanresult.ADBResult.Datasets[0].ValidFrom,
						!String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidToLabel) ? this._scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"),
						this._scanresult.ADBResult.Datasets[0].ValidTo);
				}
				else {
					if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidFrom)) {
						returnString.AppendFormat("{0}\t{1}\n",
							Functions.FormatString(String.Format("   {0}:", !String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidFromLabel) ?
						this._scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), this._column_1_Length, -1),
							this._scanresult.ADBResult.Datasets[0].ValidFrom);
					}
					if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidTo)) {
						returnString.AppendFormat("{0}\t{1}\n",
							 Functions.FormatString(!String.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidToLabel) ? this._scanresult.ADBResult.DatasetGWW.ValidToLabel :
							Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), this._column_1_Length, -1),
							this._scanresult.ADBResult.Datasets[0].ValidTo);
					}
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ProductDates)) {
					returnString.AppendFormat("{0}\t{1}\n",
						Functions.FormatString(String.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), this._column_1_Length, -1),
						this._scanresult.ADBResult.Datasets[0].ProductDates);
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].DueDates)) {
					returnString.AppendFormat("{0}\t{1}\n",
						Functions.FormatString(String.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), this._column_1_Length, -1),
						this._scanresult.ADBResult.Datasets[0].DueDates);
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].PackDates)) {
					returnString.AppendFormat("{0}\t{1}\n",
						Functions.FormatString(String.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), this._column_1_Length, -1),
						this._scanresult.ADBResult.Datasets[0].PackDates);
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].BestBeforDates)) {
					returnString.AppendFormat("{0}\t{1}\n",
						Functions.FormatString(String.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), this._column_1_Length, -1),
					this._scanresult.ADBResult.Datasets[0].BestBeforDates);
				}
				if (!String.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ExpirationDates)) {
					returnString.AppendFormat("{0}\t{1}\n",
						Functions.FormatString(String.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), this._column_1_Length, -1),
						this._scanresult.ADBResult.Datasets[0].ExpirationDates);
				}
			}

			returnString.Append(Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
			returnString.Append("\t");

			string help = string.Empty;
			// Only the NotFound result counts as not found. Every other value reads "Found".
			if (this._scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound) {
				help = Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found");
			}
			else {
				help = Localizator.Translate("SymbolResult.Text.Light.Found", "Found");
			}

			// When the Grade bit is set, the grade follows the result word, and a grade of 0 makes
			// the line red. Otherwise only the padded word is shown.
			if ((this._scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0) {
				if (this._scanresult.ADBResult.Grade == 0f) {
					help = SpecialSymbols.RedSymbol + Functions.FormatString(help + "  " +
						this._scanresult.FormatGrade(this._scanresult.ADBResult.Grade.ToString()), this._column_3_Length, -1);
				}
				else {
					help = Functions.FormatString(help + "  " +
						this._scanresult.FormatGrade(this._scanresult.ADBResult.Grade.ToString()), this._column_3_Length, -1);
				}
			}
			else {
				help = Functions.FormatString(help, this._column_3_Length, -1);
			}
			returnString.Append(help);
			returnString.Append("\n");

			// The value line is shown only when all three bits of 0x13 are set in ValueStatus.
			if (((int)this._scanresult.ADBResult.ValueStatus & 0x13) == 0x13) {
				returnString.Append(Localizator.Translate("SymbolResult.Text.ADB.Value", "Value"));
				returnString.Append("\t");

				// A value grade of exactly 0 is the only failing value. The grade number is
				// appended only when the Grade bit is set.
				if (this._scanresult.ADBResult.ValueGrade == 0f) {
					help = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
					if (((int)this._scanresult.ADBResult.ValueStatus & (int)ResultStatus.Grade) != 0) {
						help = help + "  " + this._scanresult.FormatGrade(this._scanresult.ADBResult.ValueGrade.ToString());
					}
					help = SpecialSymbols.RedSymbol + Functions.FormatString(help, this._column_3_Length, -1);
				} else {
					help = Localizator.Translate("SymbolResult.Text.Light.Pass", "Pass");
					if (((int)this._scanresult.ADBResult.ValueStatus & (int)ResultStatus.Grade) != 0) {
						help = help + "  " + this._scanresult.FormatGrade(this._scanresult.ADBResult.ValueGrade.ToString());
					}
					help = Functions.FormatString(help, this._column_3_Length, -1);
				}
				returnString.Append(help);
				returnString.Append("\n");
			}

			returnString.Append(" \n");
			return returnString.ToString();
		}

		/// <summary>
		/// Builds the result table block. It holds the demo notice, evaluation norm, measurement
		/// counts and the large symbol status line, then the error, warning and info lists. Grades
		/// for decode, structure check, code compare and scan link follow, and the per-row table
		/// when shownTable is true. Returns an empty string when no result is loaded.
		/// </summary>
		private string CreateCenAnsiTable(bool shownTable) {
			if (this._scanresult == null) {
				return string.Empty;
			}

			string help = string.Empty;
			string returnString = string.Empty;
			int maxWidth = this.nChartWidth - this._nMarginX;

			
			// Demo results start the block with two translated notice lines.
			if (LicencedFeature.Contains(this._scanresult.Features, LicencedFeatures.DemoMode)) {
				help = "Demonstration unit, not for sale";
				Localizator.Translate("SymbolResult.Text.DemoUnit", ref help);
				returnString = returnString + help + "\n";
				help = "For internal evaluation purposes only";
				Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref help);
				returnString = returnString + help + "\n \n";
			}
			returnString += " \n";
			
			if (this._scanresult.Norm != null && this._scanresult.Norm.Length > 0) {
				help = "Evaluation";
				Localizator.Translate("SymbolResult.Text.Evaluation", ref help);
				help += ":";
				help = help + "   " + this._scanresult.Norm;

				// The evaluation line, label plus norm, is wrapped to the report width minus the
				// margin.
				help = Functions.PrintStringWithManyRows(help, maxWidth, this._printFont, false, "");

				returnString = returnString + help + " \n";
			}

			// Builds the counts line, for example "3 Rows of 6 [10 Measurements], (2 Undecoded)"
			// in the translated wording. The measurement count comes from the first child result,
			// and if that access throws the bracket part is left out.
			StringBuilder sb = new StringBuilder();
			sb.Append(this._scanresult.RowIndex);
			sb.Append(" ");
			if (this._scanresult.RowIndex > 1) {
				help = "Rows of";
				Localizator.Translate("SymbolResult.Text.RowsOf", ref help);
			}
			else {
				help = "Row of";
				Localizator.Translate("SymbolResult.Text.RowOf", ref help);
			}
			sb.Append(help);
			sb.Append(" ");
			sb.Append(this._scanresult.TotalRows.ToString());
			try {
				if (this._scanresult.ChildResults[0].TotalResults > 1) {
					sb.Append(" [" + this._scanresult.ChildResults[0].TotalResults.ToString() + " ");
					help = "Measurements";
					Localizator.Translate("SymbolResult.Text.Measurements", ref help);
					sb.Append(help + "]");
				}
				else {
					sb.Append(" [1 ");
					help = "Measurement";
					Localizator.Translate("SymbolResult.Text.Measurement", ref help);
					sb.Append(help + "]");
				}
			}
			catch {
				sb.Append("");
			}

			if (this._scanresult.MissedResults > 0) {
				sb.Append(", (");
				sb.Append(this._scanresult.MissedResults);
				sb.Append(" ");
				help = "Undecoded";
				Localizator.Translate("SymbolResult.Text.Undecoded", ref help);
				sb.Append(help);
				sb.Append(")");
			}

			// sb always holds at least the row index, so this line is always written.
			if (sb.Length > 0) {
				help = "Measurements";
				Localizator.Translate("SymbolResult.Text.Measurements", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";
				help += sb.ToString();
				
				returnString = returnString + help + "\n";

				// Inside a composite parent, the line is followed by a second-column note naming
				// this result as the primary component.
				if (this._scanresult.ParentNode != null 
					&& this._scanresult.ParentNode.MeasureType == MeasureTypes.Composite) {
					help = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component");
					help = " \t" + help;
					returnString = returnString + help + "\n";
				}
				returnString = returnString + " \n";
			}

			help = "Symbol";
			Localizator.Translate("SymbolResult.Text.Symbol", ref help);
			help += ":";
			help = Functions.FormatString(help, this._column_1_Length, -1);
			help += "\t";
			// Status word: Good, Warning and Fail are translated under their own keys, and any
			// other light shows the Fail translation. Every status except Good is red. The profile
			// class number with one decimal follows unless the light is Fail, then "/aperture" and
			// "/light" are appended. The whole line is marked large.
			if (this._scanresult.StatusLight != ResultLights.Good) {
				help += SpecialSymbols.RedSymbol;
			}
			string text = ResultLights.NoDecode.ToString();
			if (this._scanresult.StatusLight == ResultLights.Fail || this._scanresult.StatusLight == ResultLights.Warning || this._scanresult.StatusLight == ResultLights.Good) {
				Localizator.Translate("SymbolResult.Text.Light." + this._scanresult.StatusLight.ToString(), ref text);
			}
			else {
				Localizator.Translate("SymbolResult.Text.Light.Fail", ref text);
			}

			help = help + text + " ";
			if (this._scanresult.StatusLight != ResultLights.Fail) {
				help += this._scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
			}
			if (this._scanresult.Aperture != null) {
				help = help + "/" + this._scanresult.Aperture;
			}
			if (this._scanresult.DeviceType == DeviceTypes.DevMLV || this._scanresult.DeviceType == DeviceTypes.DevMLVPlus 
			 || this._scanresult.DeviceType == DeviceTypes.DevMLVCube || this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus
			 || this._scanresult.DeviceType == DeviceTypes.DevCK2D || this._scanresult.DeviceType == DeviceTypes.DevCK2DPlus) {
				help = help + "/" + this._scanresult.GetLightSourceString(false);
			}
			else if (this._scanresult.KindofLightNumber != null) {
				help = help + "/" + this._scanresult.KindofLightNumber;
			}

			help = SpecialSymbols.LargeSymbol + help;
			returnString = returnString + help + "\n \n";
			returnString += " \n";

			maxWidth = this.nChartWidth - this._nMarginX;
			string caption = "";
			int errorCount = 0;
			int warnCount = 0;
			int infoCount = 0;
			// Version-one errors take precedence, and version-two errors are listed only when
			// there are none. Errors are listed in two passes: bold-display errors first (large
			// and red), then the remaining errors (red). Both passes share one running errorCount,
			// so the caption is written once, before the first error. Warnings follow in brown,
			// numbered from 0 again.
			if (this._scanresult.ErrorArray.Count > 0) {
				caption = "List of Errors";
				Localizator.Translate("SymbolResult.Text.ListOfErrors", ref caption);
				// first print the error
				for (int i = 0; i < this._scanresult.ErrorArray.Count; i++) {
					ErrorMessage _error = this._scanresult.ErrorArray[i];

					if (_error.IsBoldDisplay) {
						// print caption
						if (errorCount == 0) {
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessage(_error, errorCount, this._scanresult);
						help = Functions.PrintStringWithManyRows(help, maxWidth, _printFont, false,
							SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
						returnString += help;
						errorCount++;
					}
				}

				for (int i = 0; i < this._scanresult.ErrorArray.Count; i++) {
					ErrorMessage _error = this._scanresult.ErrorArray[i];

					if (_error.IsError && !_error.IsBoldDisplay) {
						// print caption
						if (errorCount == 0) {
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessage(_error, errorCount, this._scanresult);
						help = Functions.PrintStringWithManyRows(help, maxWidth, _printFont, false, SpecialSymbols.RedSymbol);
						returnString += help;
						errorCount++;
					}
				}

				if (errorCount > 0) {
					returnString += " \n";
				}

				// second print warnings
				for (int i = 0; i < this._scanresult.ErrorArray.Count; i++) {
					ErrorMessage _error = this._scanresult.ErrorArray[i];

					if (_error.IsWarning) {
						// print caption
						if (warnCount == 0) {
							caption = "List of warnings";
							Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref caption);
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessage(_error, warnCount, this._scanresult);
						help = Functions.PrintStringWithManyRows(help, maxWidth, this._printFont, false, SpecialSymbols.BrownSymbol);
						returnString += help;
						warnCount++;
					}
				}
				if (warnCount > 0) {
					returnString += " \n";
				}
			}
			else if (this._scanresult.ErrorV2Array.Count > 0) {
				// Version-two lists follow the same order and add an Info section in blue after
				// the warnings.
				caption = "List of Errors";
				Localizator.Translate("SymbolResult.Text.ListOfErrors", ref caption);
				// first print the error
				for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++) {
					ErrorMessageV2 _error = this._scanresult.ErrorV2Array[i];

					if (_error.IsBoldDisplay) {
						// print caption
						if (errorCount == 0) {
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessageV2(this._scanresult, _error, errorCount);
						help = Functions.PrintStringWithManyRows(help, maxWidth, _printFont, false,
							SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
						returnString += help;
						errorCount++;
					}
				}

				for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++) {
					ErrorMessageV2 _error = this._scanresult.ErrorV2Array[i];

					if (_error.IsError && !_error.IsBoldDisplay) {
						// print caption
						if (errorCount == 0) {
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessageV2(this._scanresult, _error, errorCount);
						help = Functions.PrintStringWithManyRows(help, maxWidth, _printFont, false, SpecialSymbols.RedSymbol);
						returnString += help;
						errorCount++;
					}
				}

				if (errorCount > 0) {
					returnString += " \n";
				}

				// second print warnings
				for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++) {
					ErrorMessageV2 _error = this._scanresult.ErrorV2Array[i];

					if (_error.IsWarning) {
						// print caption
						if (warnCount == 0) {
							caption = "List of warnings";
							Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref caption);
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessageV2(this._scanresult, _error, warnCount);
						help = Functions.PrintStringWithManyRows(help, maxWidth, this._printFont, false, SpecialSymbols.BrownSymbol);
						returnString += help;
						warnCount++;
					}
				}
				if (warnCount > 0) {
					returnString += " \n";
				}

				// third print information
				for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++) {
					ErrorMessageV2 _error = this._scanresult.ErrorV2Array[i];

					if (_error.IsInfoMsg) {
						// print caption
						if (infoCount == 0) {
							caption = "Info";
							Localizator.Translate("SymbolResult.Text.Info", ref caption);
							returnString = returnString + caption + ":\n";
						}

						help = ResultNode.CreateErrorMessageV2(this._scanresult, _error, infoCount);
						help = Functions.PrintStringWithManyRows(help, maxWidth, this._printFont, false, SpecialSymbols.BlueSymbol);
						returnString += help;
						infoCount++;
					}
				}
				if (infoCount > 0) {
					returnString += " \n";
				}
			}

			// The total grade class value is shown only when a selected grade is present as well,
			// and it is red unless the light is Good.
			if (this._scanresult.SelectedGrade != null) {
				help = "Selected Grade";
				Localizator.Translate("SymbolResult.Text.SelectedGrade", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";
				help += this._scanresult.SelectedGrade;
				returnString = returnString + help + "\n";
			}

			if (this._scanresult.ScanReflectanceProfileClass != null) {
				help = "Total grade class";
				Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";
				if (this._scanresult.ScanReflectanceProfileClass != null && this._scanresult.SelectedGrade != null) {
					if (this._scanresult.StatusLight != ResultLights.Good) {
						help += SpecialSymbols.RedSymbol;
					}
					help += this._scanresult.ScanReflectanceProfileClass;
				}
				returnString = returnString + help + "\n";
			}
			returnString += "\n";

			if (this._scanresult.Decode != null) {
				help = "Decode Stacked";
				Localizator.Translate("SymbolResult.Text.StackedDecode", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";

				// The decode grade number is padded to column 2 and marked red on a decode error.
				if (this._scanresult.IsDecodeError) {
					help = help + SpecialSymbols.RedSymbol + Functions.FormatString(this._scanresult.DecodeGradeNumber.ToString(), this._column_2_Length, -1);
				}
				else {
					help += Functions.FormatString(this._scanresult.DecodeGradeNumber.ToString(), this._column_2_Length, -1);
				}
				returnString = returnString + help + "\n";
			}

			bool error;
			string txtColor;
			string gradeValue;
			
			// Structure-check grade row, shown only when its status has the Grade bit. It reads
			// "grade (Pass)", or red "grade (Fail)".
			if (this._scanresult.StructureCheck != null 
				&& (this._scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0) {
				
				error = this._scanresult.StructureCheck.IsError;
				returnString = returnString + this._scanresult.StructureCheck.TextLabelShort + "\t";

				txtColor = "";
				gradeValue = this._scanresult.FormatGrade(this._scanresult.StructureCheck.Grade.ToString());
				help = " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";

				if (error) {
					txtColor = SpecialSymbols.RedSymbol;
					help = " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
				} 

				help = txtColor + gradeValue + help;
				returnString = returnString + help + "\n";
			}

			// Code compare is shown when both the IsParam and Calculate bits are set. Any value
			// other than 1.0 fails: with the Grade bit the line is red "grade (Fail)", without it
			// brown "Fail" with no grade. A pass shows "grade (Pass)" or just "Pass".
			if (this._scanresult.CodeCompare != null 
				&& (this._scanresult.CodeCompare.ResultStati & (ResultStatus.IsParam | ResultStatus.Calculate)) 
					== (ResultStatus.IsParam | ResultStatus.Calculate)) {
	
				error = (this._scanresult.CodeCompare.Value != 1.0f);
				returnString = returnString + Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare") + "\t";

				txtColor = "";
				gradeValue = "";
				if (error) {
					help = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");

					if ((this._scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0) {
						txtColor = SpecialSymbols.RedSymbol;
						gradeValue = this._scanresult.FormatGrade(this._scanresult.CodeCompare.Grade.ToString());
						help = " (" + help + ")";
					} else {
						txtColor = SpecialSymbols.BrownSymbol;
					}
				} else {
					help = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");

					if ((this._scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0) {
						gradeValue = this._scanresult.FormatGrade(this._scanresult.CodeCompare.Grade.ToString());
						help = " (" + help + ")";
                    }
                }
                help = txtColor + gradeValue + help; 
                returnString = returnString + help + "\n";
			}
			
			// Scan link grade row, formatted like the structure-check row under the fixed caption
			// "Scan Link".
			if (this._scanresult.ScanLinkRes != null
				&& (this._scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0) {
				error = this._scanresult.ScanLinkRes.IsError;
				returnString = returnString + "Scan Link" + "\t";

				txtColor = "";
				gradeValue = this._scanresult.FormatGrade(this._scanresult.ScanLinkRes.Grade.ToString());
				help = " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";

				if (error) {
					txtColor = SpecialSymbols.RedSymbol;
					help = " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
				}

				help = txtColor + gradeValue + help;
				returnString = returnString + help + "\n";
			}

			returnString = returnString + " \n";

			// Per-row table: one column per child result with its row index, then the profile
			// class of each row. A missing child or class shows a red "0" when its index lies
			// within ScanNumber, and a blank otherwise. For example, with ScanNumber 4 and six
			// children, rows 5 and 6 are blank.
			if (shownTable) {
				help = "Stacked row";
				Localizator.Translate("SymbolResult.Text.StackedRow", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);

				for (int i = 0; i < this._scanresult.ChildResults.Count; i++) {
					help += ("\t");
					help += (Functions.FormatString(((this._scanresult.ChildResults[i] as ScanResult)).RowIndex.ToString(), this._column_2_Length, -1));
				}
				help += ("\t");
				help += (Functions.FormatString(" ", this._column_3_Length, -1));
				returnString = returnString + help + "\n";

				help = "Scan Reflectance Profile";
				Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				for (int i = 0; i < this._scanresult.ChildResults.Count; i++) {
					ScanResult _resultChild = this._scanresult.ChildResults[i] as ScanResult;
					help += ("\t");
					if (_resultChild != null && _resultChild.ScanReflectanceProfileClass != null) {
						if (_resultChild.StatusLight != ResultLights.Good) {
							help += SpecialSymbols.RedSymbol;
						}
						help = help + Functions.FormatString(_resultChild.ScanReflectanceProfileClassNumber.ToString("F1"), this._column_2_Length, -1);
					}
					else {
						if (i <= this._scanresult.ScanNumber - 1) {
							help += SpecialSymbols.RedSymbol;
							help = help + Functions.FormatString("0", this._column_2_Length, -1);
						}
						else {
							help = help + Functions.FormatString(" ", this._column_2_Length, -1);
						}
					}
				}
				help += ("\t");
				help += (Functions.FormatString(" ", this._column_3_Length, -1));
				returnString = returnString + help + "\n";
				returnString = returnString + " \n";

				help = "Total grade class";
				Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				// The total class is pushed right by half the child count in empty column-2 cells,
				// for example 3 blanks for 6 rows. The whole line is marked large.
				for (int i = 0; i < this._scanresult.ChildResults.Count / 2; i++) {
					help += "\t";
					help += Functions.FormatString(" ", this._column_2_Length, -1);
				}
				help += "\t";
				if (this._scanresult.StatusLight != ResultLights.Good) {
					help += SpecialSymbols.RedSymbol;
				}
				help += Functions.FormatString(this._scanresult.ScanReflectanceProfileClassNumber.ToString("F1"), this._column_3_Length, -1);
				returnString = returnString + SpecialSymbols.LargeSymbol + help + "\n";

				returnString = returnString + " \n";
			}
			// Z-Module  "0,5" mm
			if (this._scanresult.ZModuleParameter != null && this._scanresult.ZModuleParameter.ValueString != null) {
				// Shown only when a value string exists. Value and unit are joined without a space
				// and padded to column 2.
				help = "Z-Module";
				Localizator.Translate("SymbolResult.Text.ZModule", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";
				help += Functions.FormatString(this._scanresult.ZModuleParameter.ValueString + this._scanresult.ZModuleParameter.UnitString, this._column_2_Length, -1);
				returnString = returnString + help + "\n";
			}

			// Code Height 0,64 mm 0,06 - 0,94 
			if (this._scanresult.CodeHeightParameter != null && this._scanresult.CodeHeightParameter.ValueString != null) {
				help = "Code Height";
				Localizator.Translate("SymbolResult.Text.CodeHeight", ref help);
				help += ":";
				help = Functions.FormatString(help, this._column_1_Length, -1);
				help += "\t";
				help += Functions.FormatString(this._scanresult.CodeHeightParameter.ValueString + this._scanresult.CodeHeightParameter.UnitString, this._column_2_Length, -1);
				returnString = returnString + help + "\n";
			}
			returnString += " \n";

			return returnString;
		}

		/// <summary>
		/// Renders a ScanLinkResult as a bitmap. The hidden grid is filled with one row per field
		/// and drawn into the bitmap below a header band holding the caption, profile and
		/// Pass/Fail, and the bitmap is tagged with the current LCID. When graphics is not null the
		/// bitmap is also drawn at the given point. Returns the bitmap height, or 0 when nothing
		/// was made.
		/// </summary>
		private int CreateScanlinkResultImage(Graphics graphics, int locationx, int locationy, int maxWidth, System.Drawing.Font drawnFont, ScanLinkResult result, ref System.Drawing.Bitmap resultBitmap) {
			int rheight = 0;
			int laenguid = 0;

			// An existing bitmap in the current language is reused as is. One for another
			// language, or one whose Tag is not an int, is disposed and rebuilt.
			if (resultBitmap != null) {
				// schaut, ob das Bild zum jetzigen Sprach-Setting passt
				try {
					laenguid = (int)resultBitmap.Tag;
					if (laenguid == BasicFunctions.GetCurrentCultureInfo().LCID) {
						if (graphics != null) {
							graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
						}
						return resultBitmap.Height;
					}
				}
				catch {
				}
				resultBitmap.Dispose();
				resultBitmap = null;
			}

			if (result == null) {
				return rheight;
			}

			if (result != null) {
				try {
					result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;

					if (result.Fields != null) {
						// Rows from a previous call are cleared, and AutoSize lets the grid grow
						// to fit all rows, so its Height covers the whole table.
						this.dataGridViewScanlink.Rows.Clear();
						this.dataGridViewScanlink.AutoSize = true;

						DataGridViewRow row = null;
						DataGridViewCell cell = null;

						Font cFont = this.dataGridViewScanlink.DefaultCellStyle.Font;
						Font bFont = new Font(cFont, FontStyle.Bold);
						string celltext = "";

						bool IsError = false;

						for (int i = 0; i < result.Fields.Count; i++) {
							// An error field turns all four of its cells red. Label and data are
							// wrapped to their column width minus 2 pixels, the label in bold.
							IsError = (result.Fields[i].IsError);
							row = new DataGridViewRow();

							cell = new DataGridViewTextBoxCell();
							cell.Style.Font = bFont;
							if (IsError) {
								cell.Style.ForeColor = Color.Red;
							}
							celltext = result.Fields[i].Label;
							celltext = Functions.GetManyLinesTextFromLongString(null, celltext, bFont, this.ColumnLabel.Width - 2, false, " ");

							cell.Value = celltext;
							row.Cells.Add(cell);

							cell = new DataGridViewTextBoxCell();
							cell.Value = result.Fields[i].ID;
							if (IsError) {
								cell.Style.ForeColor = Color.Red;
							}
							row.Cells.Add(cell);

							cell = new DataGridViewTextBoxCell();
							celltext = result.Fields[i].Data;
							celltext = Functions.GetManyLinesTextFromLongString(null, celltext, cFont, this.ColumnData.Width - 2, false, " ");

							cell.Value = celltext;
							if (IsError) {
								cell.Style.ForeColor = Color.Red;
							}
							row.Cells.Add(cell);

							cell = new DataGridViewTextBoxCell();

							cell.Value = result.Fields[i].Comment;
							if (IsError) {
								cell.Style.ForeColor = Color.Red;
							}
							row.Cells.Add(cell);

							this.dataGridViewScanlink.Rows.Add(row);
						}

						// Height of the header band above the table: 30 pixels, or 60 when the
						// result code is 5 or more. The error message is drawn at y = 30, inside
						// the taller band.
						int co = 30;
						int x = (int)result.Result;
						if (x >= 5) {
							co += 30;
						}


						// The grid is drawn below the band, which is then filled ivory to match
						// the grid background.
						resultBitmap = new Bitmap(this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height + co);
						Rectangle rg = new Rectangle(0, co, this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height);
						this.dataGridViewScanlink.DrawToBitmap(resultBitmap, rg);


						Graphics laGraf = Graphics.FromImage(resultBitmap);
						Font frontFont = new Font(drawnFont, FontStyle.Bold);
						laGraf.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, co);

						string info_add = "";
						if (result.Profile.Length > 0) {
							info_add = ", " + Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ": " + result.Profile;
						}
						string info_text = "Scan Link" + info_add;

						laGraf.DrawString(info_text, frontFont, Brushes.Black, 0, 5);

						// The status word starts 30 pixels after the measured width of the
						// caption.
						int x_pos_des_next_string = System.Windows.Forms.TextRenderer.MeasureText(laGraf, info_text, frontFont).Width + 30;

						// The Grade bit decides the colour of a failure: red when graded, brown
						// when not. The same flag picks the colour of the error message.
						bool isError = ((result.Status & ResultStatus.Grade) == 0) ? false : true;
						if (result.Result != ScanLinkResultType.Pass) {
							if (isError) {
								laGraf.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"),
									frontFont, Brushes.Red, x_pos_des_next_string, 5);
							}
							else {
								laGraf.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"),
									frontFont, Brushes.Brown, x_pos_des_next_string, 5); 
							}
						}
						else {
							celltext = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
							laGraf.DrawString(celltext, frontFont, Brushes.Blue, x_pos_des_next_string, 5);
						}

						Font sFont = new Font(drawnFont.FontFamily, 12);

						if (result.ErrorMessage.Length > 0) {
							laGraf.DrawString(result.ErrorMessage, sFont, isError ? Brushes.Red : Brushes.Brown, 10, 30);
						}

						laGraf.Dispose();
						// Tagging with the LCID lets later calls reuse the bitmap until the
						// language changes.
						resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;

					}
					if (resultBitmap != null) {
						rheight = resultBitmap.Height;
					}
				}
				catch (Exception help) {
					string h1 = help.ToString();
				}
			}

			if (graphics != null && resultBitmap != null) {
				graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
			}

			return rheight;
		}

		/// <summary>
		/// Builds the preview once, then draws a caption, the preview and, when the result has a
		/// centre point, two blue arrows marking it. Passing null graphics only measures. The
		/// method returns the total height used, which Reload adds to the panel height.
		/// </summary>
		private int CreateSymbolImage(Graphics graphics, int locationx, int locationy, int maxWidth, ref Image symbolImage) {
			int actY = locationy;

			Image symimage = this._scanresult.ScanImage;

			if (symbolImage == null && symimage != null) {
				// Preview width is the image width in hundredths of an inch, kept between 50 and
				// 500, with the height taken from the aspect ratio. A 600 × 300 image at 300 dpi
				// gives 200 × 100. At 72 dpi the width would be 833, which is cut to 500 × 250.
				float tempVal =  symimage.Width * 100 / symimage.HorizontalResolution;
				float tempHeightRelation = (float)symimage.Height / (float)symimage.Width;
				if (tempVal > 500) {
					tempVal = 500;
				}
				else {
					if (tempVal < 50) {
						tempVal = 50;
					}
				}
				float tempHeight = tempHeightRelation * tempVal;
				symbolImage = Ixberel.Drawing.Functions.Preview(symimage, new Size((int)tempVal, (int)tempHeight));	
			}


			if (symbolImage != null) {
				// Half a row of space, then the bold caption, then two rows (40 pixels) before the
				// image.
				locationy = locationy + (int)(0.5 * this._rowSize);
				string caption = Localizator.Translate("SymbolResult.Text.BarCodePicture", "Bar code picture");
				if (graphics != null) {
					Font newFont = new Font(this._printFont, FontStyle.Bold);
					graphics.DrawString(caption + ":", newFont, Brushes.Black, locationx, locationy);
				}
				locationy = locationy + 2 * this._rowSize;

				if (graphics != null) {
					graphics.DrawImage(symbolImage, locationx, locationy, symbolImage.Width, symbolImage.Height);
				}

				PointF pointF = _scanresult.SymbolCenterPoint;
				// Arrows are drawn only when both centre coordinates are non-zero. The centre is
				// scaled by preview width over source width: at 200/600, a centre at (300, 150)
				// lands at (100, 50). That gives 8-pixel-wide arrows 40 pixels long, one to the
				// right at y 50 and one below at x 100. Two more rows are reserved for the lower
				// arrow.
				if (pointF.X != 0f) {
					pointF = _scanresult.SymbolCenterPoint;
					if (pointF.Y != 0f) {
						if (graphics != null) {
							Pen drawpen = new Pen(Color.FromArgb(255, 0, 0, 255), 8);
							drawpen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							float dfound1 = (float)symbolImage.Width / (float)symimage.Width;
							if (dfound1 != 0f) {
								pointF = _scanresult.SymbolCenterPoint;

								float actPtY = pointF.Y * dfound1;
								float actPtX = this._scanresult.SymbolCenterPoint.X * dfound1;
								graphics.DrawLine(drawpen, locationx + symbolImage.Width, locationy + actPtY,
									locationx + symbolImage.Width + 2 * this._rowSize, locationy + actPtY);
								graphics.DrawLine(drawpen, locationx + actPtX, locationy + symbolImage.Height,
									locationx + actPtX, locationy + symbolImage.Height + 2 * this._rowSize);
							}
						}
						locationy = locationy + 2 * this._rowSize;

					}
				}

				locationy = locationy + symbolImage.Height;

			}
			return locationy - actY;
		}

		/// <summary>
		/// Builds the short print document. Demo and pre-release flags are summed into
		/// IsDemoResult, then the user's PRINT settings choose the content. A missing or unparsable
		/// attribute falls back to a default: contact, file name at footer, codeword table, file
		/// name, symbol image and scan link are on, while repeated header and individual scans are
		/// off.
		/// </summary>
		public PrintDocument CreateShortPrintDocument() {
			Text2DShortPrintDocument doc = new Text2DShortPrintDocument();

			doc.IsDemoResult = 0;
			if (this._scanresult != null && LicencedFeature.Contains(this._scanresult.Features, LicencedFeatures.DemoMode)) {
				doc.IsDemoResult += (int) PrintUnLockedType.Demoresult;
			}
			if (this._scanresult != null && this._scanresult.IsPreRelease) {
				doc.IsDemoResult += (int) PrintUnLockedType.PreRelease;
			}

			doc.ScanResult = this._scanresult;
			if (this.OwnerDocument != null && this.OwnerDocument.Administrative != null) {
				doc.AdminData = this.OwnerDocument.Administrative;
			}
			if (this.OwnerDocument != null && this.OwnerDocument.Comment != null) {
				doc.UserData = this.OwnerDocument.Comment;
			}

			try {
				doc.IsContactPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
			}
			catch (Exception) {
				doc.IsContactPrint = true;
			}

			try {
				doc.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
			}
			catch (Exception) {
				doc.IsHeaderRepeat = false;
			}

			try {
				doc.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
			}
			catch (Exception) {
				doc.IsFileNameAtFooter = true;
			}

			try {
				doc.CodeTableShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
			}
			catch {
				doc.CodeTableShouldPrint = true;
			}
			// The file name text stays empty when the setting is off or building the name fails.
			// The modified flag is passed on to the document.
			bool fileName = true;
			try {
				fileName = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
			}
			catch {
			}

			string file_name = "";
			if (fileName) {
				try {
					bool printFlag = false;
					file_name = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref printFlag);
					doc.IsFileModified = printFlag;
				}
				catch {
				}
			}
			doc.FileNameText = file_name;
			
			bool symbolImage = true;
			try {
				symbolImage = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SYMBOLIMAGE"].Value);
			}
			catch {
			}
			doc.IsPrintSymbol = symbolImage;

			bool scanLink = true;
			try {
				scanLink = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
			}
			catch {
			}
			if (scanLink) {
				doc.ImageOfScanLink = this.ScanlinkPrintImage;
			}

			// With individual scans on, each child document of the owner is walked for reflectance
			// and histogram images, and SCANPROFILE defaults to "Complete". Any failure in this
			// block is swallowed, and IsIndividuellPrint still reflects the setting.
			bool individualscans = false;
			try {
				individualscans = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
				if (individualscans) {
					IndividualScanDocument idoc = null;

					string reflectancesetting = "Complete";
					try {
						reflectancesetting = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
					}
					catch (Exception) {
						reflectancesetting = "Complete";
					}

					bool printhisto = false;
					try {
						printhisto = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value);
					}
					catch {
					}
					for (int mDoc = 0; mDoc < this.OwnerDocument.Documents.Count; mDoc++) {
						idoc = this.OwnerDocument.Documents[mDoc] as IndividualScanDocument;
						this.SetPrintingImageRecursive(idoc, ref doc, reflectancesetting, printhisto);
					}
				}
			}
			catch {
			}

			doc.IsIndividuellPrint = individualscans;
			string title = this.OwnerDocument.Title;
			doc.DocumentName = title;
			
			return doc;
		}

		/// <summary>
		/// Adds a document's print images by result ID. Single measurements add the full or partial
		/// reflectance image according to the setting, and other settings add none. Single and
		/// Single2D add the histogram when requested. Single children are visited recursively. A
		/// child of another type is not itself visited, but each of its own children is, and an
		/// exception there skips only that grandchild.
		/// </summary>
		private void SetPrintingImageRecursive(IndividualScanDocument idoc, ref Text2DShortPrintDocument textprint, string reflectancesetting, bool printhisto) {
			if (idoc != null) {
				if (idoc.ScanResultMapping.MeasureType == MeasureTypes.Single) {
					if (reflectancesetting.CompareTo("Complete") == 0) {
						textprint.AddReflectanceHash(idoc.ScanResultMapping.ResultID, idoc.PrintFullScanImage);
					}
					else if (reflectancesetting.CompareTo("Partial") == 0) {
						textprint.AddReflectanceHash(idoc.ScanResultMapping.ResultID, idoc.PrintPartialScanImage);
					}
				}
				if (idoc.ScanResultMapping.MeasureType == MeasureTypes.Single || idoc.ScanResultMapping.MeasureType == MeasureTypes.Single2D) {	
					if (printhisto) {
						textprint.AddHistogramHash(idoc.ScanResultMapping.ResultID, idoc.PrintHistoImage);
					}
				}
				if (idoc.Documents.Count > 0) {
					IndividualScanDocument idocsec = null;
					for (int cm = 0; cm < idoc.Documents.Count; cm++) {
						if (idoc.Documents[cm] is IndividualScanDocument) {
							idocsec = idoc.Documents[cm] as IndividualScanDocument;

							if (idocsec.ScanResultMapping.MeasureType == MeasureTypes.Single) {
								this.SetPrintingImageRecursive(idocsec, ref textprint, reflectancesetting, printhisto);
							}
							else if (idocsec.Documents.Count > 0) {
								for (int n = 0; n < idocsec.Documents.Count; n++) {
									try {
										this.SetPrintingImageRecursive(idocsec.Documents[n] as IndividualScanDocument, ref textprint, reflectancesetting, printhisto);
									}
									catch {
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the long print document. The page header is the contact block plus the header
		/// block: the version is always printed, the company only when PRINT/COMPANY says so
		/// (default off). The body is structure info, ADB info, comment and result table. When
		/// their settings are missing, the codeword table is off and the scan link is on.
		/// </summary>
		public PrintDocument CreatePrintDocument() {
			TextPrintDocument doc = new TextPrintDocument();
			bool versionPrinted = true;
			bool companyPrinted = false;

			doc.IsDemoResult = 0;
			if (this._scanresult != null && LicencedFeature.Contains(this._scanresult.Features, LicencedFeatures.DemoMode)) {
				doc.IsDemoResult += (int)PrintUnLockedType.Demoresult;
			}
			if (this._scanresult != null && this._scanresult.IsPreRelease) {
				doc.IsDemoResult += (int)PrintUnLockedType.PreRelease;
			}

			try {
				companyPrinted = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
			}
			catch (Exception) {
			}
			bool fileName = true;
			try {
				fileName = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
			}
			catch (Exception) {
			}
			doc.HeaderString = this.CreateContact(this.OwnerDocument.Administrative, versionPrinted, companyPrinted, fileName) + this.CreateHeader();
			try {
				doc.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
			}
			catch (Exception) {
				doc.IsHeaderRepeat = false;
			}
			try {
				doc.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
			}
			catch (Exception) {
				doc.IsFileNameAtFooter = true;
			}

			doc.PrintString = this.CreateStructureCheckInfo() + this.CreateADBInfo();
			doc.PrintString = doc.PrintString + this.ReloadComment() + this.CreateCenAnsiTable(true);

			bool codeWordTable = false;
			try {
				codeWordTable = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
			}
			catch {
			}
			if (codeWordTable) {
				doc.ScanResult = this._scanresult;
				doc.CodeWordShouldPrint = true;
			}

			bool scanLink = true;
			try {
				scanLink = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
			}
			catch {
			}
			if (scanLink) {
				doc.ImageOfScanlink = this.ScanlinkPrintImage;
			}

			string title = this.OwnerDocument.Title;
			doc.DocumentName = title;
			doc.ViewType = "StackedReport";
			return doc;
		}

		/// <summary>
		/// Switches to the print language, builds the short or long document (LONGFORMAT, default
		/// short), lets the user pick the printer and prints. A failed save of the printer settings
		/// does not stop printing. Its message is shown together with any print error after the
		/// language is restored in finally.
		/// </summary>
		public void ShowPrintDialog() {
			string help = "";
			try {
				BasicFunctions.SetPrintLanguageSetting();
				PrintDialog printDialog = new PrintDialog();

				bool longfrm = false;
				try {
					longfrm = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
				}
				catch {
				}
				PrintDocument doc = null;
				if (!longfrm) {
					doc = this.CreateShortPrintDocument();
				}
				else {
					doc = this.CreatePrintDocument();
				}

				PrinterSettingHelper.ReadSetting();
				printDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

				if (printDialog.ShowDialog(this) == DialogResult.OK) {
					PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;
					bool savePageMargins = false;
					bool savedPageSettings = PrinterSettingHelper.SaveSetting(ref savePageMargins);
					if (!savedPageSettings) {
						help = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
						help = help + "\n\n";
					}
					doc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
					PrinterSettingHelper.ReadPageSetting(ref doc);
					doc.Print();
				}
		    }
		    catch (Exception e) {
				Debugging.DebugTranswin32("Printing error: " + e.ToString());
				help += Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + e.Message);
			}
		    finally {
				BasicFunctions.SetBackPrintLanguageSetting();

				if (help.Length > 0) {
					base.OwnerDocument.DocumentManager.ShowErrorMessage(null, help, MessageTypes.Error, false);
				}
		    }
		}

		/// <summary>
		/// Prints straight to the saved printer settings without a dialog, with the same document
		/// choice and language handling as ShowPrintDialog.
		/// </summary>
		public void Print() {
			string help = "";
			try {
				BasicFunctions.SetPrintLanguageSetting();
				bool longfrm = false;
				try {
					longfrm = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
				}
				catch {
				}
				PrintDocument doc = null;
				if (!longfrm) {
					doc = this.CreateShortPrintDocument();
				}
				else {
					doc = this.CreatePrintDocument();
				}

				PrinterSettingHelper.ReadSetting();
				doc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
				PrinterSettingHelper.ReadPageSetting(ref doc);
				doc.Print();
			}
		    catch (Exception e) {
				Debugging.DebugTranswin32("Printing error: " + e.ToString());
				help = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + e.Message);
			}
		    finally {
				BasicFunctions.SetBackPrintLanguageSetting();

				if (help.Length > 0) {
					base.OwnerDocument.DocumentManager.ShowErrorMessage(null, help, MessageTypes.Error, false);
				}
		   }
		}

		/// <summary>
		/// Uses the same document choice and language switch as Print, but shows the document in a
		/// modal preview. The language is switched back only after the preview closes.
		/// </summary>
		public void ShowPrintPreviewDialog() {
			string help = "";
			try {
				BasicFunctions.SetPrintLanguageSetting();

				bool longfrm = false;
				try {
					longfrm = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
				}
				catch {
				}
				PrintDocument doc = null;
				if (!longfrm) {
					doc = this.CreateShortPrintDocument();
				}
				else {
					doc = this.CreatePrintDocument();
				}

				PrintPreviewDialog preview = new PrintPreviewDialog();

				PrinterSettingHelper.ReadSetting();
				doc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
				PrinterSettingHelper.ReadPageSetting(ref doc);
				preview.Document = doc;

				preview.ShowDialog(this);
			}
			catch (Exception e) {
				Debugging.DebugTranswin32("Printing error: " + e.ToString());
				help = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + e.Message);
			}
			finally {
				BasicFunctions.SetBackPrintLanguageSetting();

				if (help.Length > 0) {
					base.OwnerDocument.DocumentManager.ShowErrorMessage(null, help, MessageTypes.Error, false);
				}
			}
		}

		public void PrintCaptureScreen() {
			this.Print();
		}

		/// <summary>
		/// Returns the report as plain text. Every marker string is removed from each line, and the
		/// rest is passed through SpecialSymbol.GetFormatString. Each line is replaced by res,
		/// which starts empty, and lines are joined with "\n".
		/// </summary>
		public string ToText() {
			string help = "";
			string text = "";
			string strReport = "";

			strReport = this._contactString + this._header + this._structureinfoString + this._adbinfoString + this._commentString + this._ansiTable;
			StringReader sr = new StringReader(strReport);

			do {
				help = sr.ReadLine();
				if (help != null) {
					help = help.Replace(SpecialSymbols.RedSymbol, string.Empty);
					help = help.Replace(SpecialSymbols.BlueSymbol, string.Empty);
					help = help.Replace(SpecialSymbols.BoldSymbol, string.Empty);
					help = help.Replace(SpecialSymbols.BrownSymbol, string.Empty);
					help = help.Replace(SpecialSymbols.LargeSymbol, string.Empty);
					help = help.Replace(SpecialSymbols.SmallSymbol, string.Empty);
					help = help.Replace(SpecialSymbols.TableSymbol, string.Empty);
					string res = "";
					try {
						SpecialSymbol.GetFormatString(help, ref res);
					}
					catch (Exception exce) {
						string exp = exce.ToString();
					}
					help = res;

					text = text + help + "\n";
				}
			} while (help != null);
			return text;
		}


		/// <summary>
		/// Rebuilds everything from the owner document's scan result: DPI scaling, chart width,
		/// caption, all six text blocks, the scan-link and symbol images, and the panel size. It
		/// returns early, before hiding the view, when there is no owner, no supported document
		/// type or no result. Any exception after Hide is swallowed and the view is shown again.
		/// </summary>
		public override void Reload() {
			
			try {
				int counting = 0;
				string help;
				string c = string.Empty;
				if (this.OwnerDocument == null) {
					return;
				}
				int fWidth;
				if (OwnerDocument is ScanDocument) {
					this._scanresult = ((OwnerDocument as ScanDocument) as ScanDocument).ScanResultMapping as ScanResult;
				}
				else if (this.OwnerDocument is IndividualScanDocument) {
					this._scanresult = ((this.OwnerDocument as IndividualScanDocument) as IndividualScanDocument).ScanResultMapping as ScanResult;
				}
				else {
					return;
				}

				if (_scanresult == null) {
					return;
				}
				base.Hide();

				// Layout numbers are multiplied in place when the horizontal DPI factor differs
				// from the last one applied. With a factor of 1.25, column 1 goes from 22 to 27
				// and the margin from 40 to 50. The hidden grid and its columns widen too, so the
				// scan-link image scales with the text.
				float DpiSetting = base.GetDpiX();
				if (DpiSetting != _defaultDpi) {
					float factor = DpiSetting / _defaultDpi;
					if (_dpiFactorX != factor) {
						_dpiFactorX = factor;

						_column_1_Length = (int)(_column_1_Length * factor);
						_column_2_Length = (int)(_column_2_Length * factor);
						_column_Multi_2_Length = (int)(_column_Multi_2_Length * factor);
						_column_3_Length = (int)(_column_3_Length * factor);
						_nMarginX = (int)(_nMarginX * factor);

						// resize scanlinkdataview
						dataGridViewScanlink.Width = (int)(dataGridViewScanlink.Width * factor);
						ColumnComment.Width = (int)(ColumnComment.Width * factor);
						ColumnData.Width = (int)(ColumnData.Width * factor);
						ColumnLabel.Width = (int)(ColumnLabel.Width * factor);
					}
				}
				// The vertical factor scales the row height and the codeword table height. At 1.25
				// a row becomes 25 pixels.
				DpiSetting = base.GetDpiY();
				if (DpiSetting != _defaultDpi) {
					float factor = DpiSetting / _defaultDpi;
					if(_dpiFactorY != factor) {
						_dpiFactorY = factor;

						_rowSize = (int)(_rowSize * factor);
						_defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * factor);
					}
				}

				// Chart width from the possibly scaled columns: 40 + 739 = 779 at the defaults.
				fWidth = (int)((this._column_1_Length + this._column_2_Length + this._column_3_Length + 20) * this._printFont.Size / this._displayFactor);
				this.nChartWidth = this._nMarginX + fWidth;

				this.ReloadTitel();
				this._contactString = this.CreateContact(this.OwnerDocument.Administrative, true, true, true);
				this._header = this.CreateHeader();
				this._structureinfoString = this.CreateStructureCheckInfo();
				this._adbinfoString = this.CreateADBInfo();
				this._commentString = this.ReloadComment();
				this._ansiTable = this.CreateCenAnsiTable(true);
				c = this._contactString + this._header + this._structureinfoString + this._adbinfoString + this._commentString + this._ansiTable;
				StringReader sr = new StringReader(c);
				// Counts the lines of the same concatenation that Paint draws and adds ten rows.
				// The panel height is this count times the row height, plus the heights of the
				// codeword table, scan-link image and symbol preview.
				do {
					help = sr.ReadLine();
					if (help != null) {
						counting++;
					}
				} while (help != null);
				counting += 10;

				// Called with null graphics so that it only measures the codeword table height.
				int tableSize = Single2DTextView.CreateCodeWordTable(null, this._nMarginX, 0, this.nChartWidth, this._defaultRowHeight, this._defaultCodewordTableHeight, this._printFont, _scanresult, true);

				// The old screen and print images are dropped before rebuilding. This way a result
				// without scan-link data shows no stale table.
				if (_scanLinkImage != null) {
					_scanLinkImage.Dispose();
					_scanLinkImage = null;
				}
				if (_scanLinkPrintImage != null) {
					_scanLinkPrintImage.Dispose();
					_scanLinkPrintImage = null;
				}
				if (_scanresult.ScanLinkRes != null) {
					// The image is built into a local variable and a clone is kept for the screen.
					// Its height plus 20 pixels of spacing is added to the panel height.
					Bitmap _scanLinkIm = null;
					this.CreateScanlinkResultImage(null, this._nMarginX, 0, this.nChartWidth, this._printFont, _scanresult.ScanLinkRes, ref _scanLinkIm);
					if (_scanLinkIm != null) {
						tableSize += _scanLinkIm.Height + 20;
						_scanLinkImage = (Bitmap)_scanLinkIm.Clone();
					}
				}

				if (_symbolImage != null) {
					_symbolImage.Dispose();
					_symbolImage = null;
				}
				tableSize += this.CreateSymbolImage(null, this._nMarginX, 0, this.nChartWidth, ref this._symbolImage);	// print symbol image
				if (_symbolImage != null) {
					tableSize += 20;
				}

				// The panel keeps its current width if that is wider than the chart plus 30. For
				// 60 text lines its height becomes (60 + 10) × 20 = 1400 pixels plus the measured
				// extras.
				this.panelDocument.Width = Math.Max(this.panelDocument.Width, (this.nChartWidth + 30));
				this.panelDocument.SetBounds(this.panelDocument.Location.X, this.panelDocument.Location.Y, this.panelDocument.Width, counting * this._rowSize + tableSize);
			
				this.panelDocument.Select();
			}
			catch {
			}

			base.Show();
		}	

		/// <summary>
		/// Turns the document comment into text wrapped to the report width, with values marked
		/// blue. GS1 handling depends on the result's symbology, so _scanresult must be set
		/// whenever a comment exists.
		/// </summary>
		private string ReloadComment() {
			string Kommentar = "";
			if (this.OwnerDocument != null && this.OwnerDocument.Comment != null) {
				UserComment dComment = new UserComment();
				dComment.Comment = this.OwnerDocument.Comment;
				dComment.IsGS1Code = Functions.IsGS1Code(this._scanresult.Symbology);
				dComment.Reload();
				int maxWidth = this.nChartWidth - this._nMarginX;
				Kommentar = dComment.ToText(this._printFont, SpecialSymbols.BlueSymbol, maxWidth);

			}
			else {
				Kommentar = string.Empty;
			}
			return Kommentar;
		}

		/// <summary>
		/// Shows the document title, prefixed with the not-saved symbol when CreateFileNameString
		/// sets its flag. If that call fails, the plain title stays.
		/// </summary>
		private void ReloadTitel() {
			if(OwnerDocument != null) {
				labelCaption.Text = OwnerDocument.Title;
			}

			try {
				bool printFlag = false;
				Single2DTextView.CreateFileNameString(this.OwnerDocument, ref printFlag);
				if (printFlag) {
					labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
				}
			} catch {
			}
		}

		private void ReloadLanguage() {
			this.Reload();
		}

		/// <summary>
		/// Rebuilds only the contact block, which is empty when the document has no administrative
		/// data.
		/// </summary>
		private void ReloadAdministrativeData() {
			AdministrativeData adminData = OwnerDocument.Administrative;

			if (adminData != null) {
				this._contactString = this.CreateContact(adminData, true, true, true);
			}
			else {
				this._contactString = "";
			}
		}

		private void ReloadResultData() {
			this.Reload();
		}
	}
}
