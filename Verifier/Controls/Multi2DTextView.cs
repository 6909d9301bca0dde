/*
 * Shows the detailed result of a multi-scan 2D verification as colored, tab-separated text rows
 * painted on a scrolling panel, and builds print documents and a plain-text export from the same
 * text. Reload takes the Scan2DResult from the owner document and scales column widths and row
 * height for the screen DPI. It then rebuilds the cached section strings (contact, header,
 * human-readable content, structure check, database, comment, grade table), counts their lines to
 * size the panel, and renders the ScanLink table to a bitmap through an off-screen DataGridView.
 * panelDocument_Paint reads the cached strings line by line, turns prefix markers from
 * SpecialSymbols into fonts and colors, and then draws the codeword table and the ScanLink bitmap
 * below the text. Document events rebuild the affected strings and call Reload. The print entry
 * points switch to the print language, pick the short or long report from user configuration, and
 * restore the language in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
  /// <summary>
  /// Implements a control which shows detailed 2D(Multi) scan data.
  /// </summary>
  internal class Multi2DTextView : ViewBase, IView, IViewPrint
  {
    /// <summary>
    /// Base font for both painting and width math. Pixel widths are derived as column length times
    /// _printFont.Size, so a larger font widens every column and wrap width.
    /// </summary>
    private Font _printFont = null;
    /// <summary>
    /// Column widths in characters. They are passed as padding widths to Functions.FormatString
    /// and, multiplied by the font size, give pixel offsets. Reload rescales them in place when the
    /// DPI factor changes.
    /// </summary>
    private int _column_1_Length = 22;
    private int _column_2_Length = 7;
    /// <summary>
    /// Width of one per-scan grade column. It is used only by the paint loop to step X between
    /// middle cells.
    /// </summary>
    private int _column_Multi_2_Length = 6;
    private int _column_3_Length = 20;
    /// <summary>
    /// Divisor applied when column lengths are turned into pixel wrap widths. With it, column 1 is
    /// 22 * 12 / 1.12 = 235 px instead of 264 px.
    /// </summary>
    private float _displayFactor = 1.12f;

    /// <summary>
    /// Left and top printing and painting margins in pixels. Reload scales only the X margin by
    /// DPI. The Y margin is used as set.
    /// </summary>
    private int _nMarginX = 40;
    private int _nMarginY = 40;
    /// <summary>
    /// Vertical step per painted text line. Reload multiplies it by the Y DPI factor, and
    /// large-font lines use 1.2 times this value.
    /// </summary>
    private int _rowSize = 20;

    /// <summary>
    /// Result currently shown. Reload replaces it from the owner document on every call, and most
    /// Create methods return an empty string while it is null.
    /// </summary>
    private Scan2DResult _scanresult = null;
    /// <summary>
    /// Screen copy of the rendered ScanLink table, rebuilt by Reload. The print copy is kept apart
    /// and reused while its culture tag matches.
    /// </summary>
    private Bitmap _scanLinkImage = null;
    private Bitmap _scanLinkPrintImage = null;
    /// <summary>
    /// Cached section texts. Reload and the document event handlers fill them, and both
    /// panelDocument_Paint and ToText concatenate them, each in its own order.
    /// </summary>
    private string _contactString = string.Empty;
    private string _header = string.Empty;
    private string _codeContent = string.Empty;
    private string _ansiTable = string.Empty;
    private string _commentString = string.Empty;
    private string _structureinfoString = string.Empty;
    private string _adbinfoString = string.Empty;
    /// <summary>
    /// Width of the text table plus margin. Reload recomputes it. The initial 800 applies only
    /// until the first successful reload and positions the watermarks, the codeword table and the
    /// ScanLink image.
    /// </summary>
    int nChartWidth = 800;

    /// <summary>
    /// Designer container released in Dispose together with the child controls.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label labelCaption;
    private System.Windows.Forms.UserControl panelFrame;
    private System.Windows.Forms.UserControl panelDocument;
    private System.Windows.Forms.DataGridView dataGridViewScanlink;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabel;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnData;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;

    #region  Constructor
    /// <summary>
    /// Constructor.
    /// </summary>
    public Multi2DTextView()
    {
      // Must come first, because the lines below use dataGridViewScanlink, which the designer code
      // creates.
      InitializeComponent();

      // The print font is fixed at Arial 12 here. Changing it later through PrintFont takes effect
      // at the next paint, and for widths at the next Reload.
      _printFont = new Font("Arial", 12.0f);

      // If dataGridViewScanlink.Visible set to FALSE, the ScanLink could not export to PDF file!!!
      this.dataGridViewScanlink.Visible = true;
      // Moving the grid 1000 px left of the client area hides it from the user while it stays
      // Visible. Keep the call after the Visible assignment so the grid still renders through
      // DrawToBitmap.
      this.dataGridViewScanlink.SetBounds(-1000, 0, this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height);
    }
    #endregion

    #region  Properties
    /// <summary>
    /// Gets the control type.
    /// </summary>
    [Browsable(false)]
    public override ViewTypes ViewType
    {
      // This control always reports itself as a text view, whatever result is loaded.
      get { return ViewTypes.Text; }
    }

    /// <summary>
    /// Gets or sets the print font.
    /// </summary>
    public Font PrintFont
    {
      // Returns the same Font instance the view paints with, so callers share it rather than
      // receive a copy.
      get { return _printFont; }
      set
      {
        // No repaint or reload is triggered. Column pixel widths and nChartWidth keep the old font
        // size until Reload runs.
        _printFont = value;
      }
    }

    /// <summary>
    /// Gets or sets the X margin for printer.
    /// </summary>
    public int MarginX
    {
      // The margin may already be DPI-scaled by Reload, so the value read here can differ from the
      // one last set.
      get { return _nMarginX; }
      set
      {
        // A value set here is multiplied again only if a later Reload sees a changed DPI factor.
        _nMarginX = value;
      }
    }

    /// <summary>
    /// Gets or sets the Y margin for printer.
    /// </summary>
    public int MarginY
    {
      // Top margin for the first painted line. Reload never rescales it.
      get { return _nMarginY; }
      set
      {
        // Takes effect on the next paint, because the paint loop starts Y at this margin.
        _nMarginY = value;
      }
    }

    /// <summary>
    /// Gets or sets the row size.
    /// </summary>
    public int RowSize
    {
      // Returns the DPI-scaled row height once Reload has run.
      get { return _rowSize; }
      set
      {
        // The panel height is computed from this value in Reload, so a change without Reload can
        // make painted text overflow the panel.
        _rowSize = value;
      }
    }

    /// <summary>
    /// Gets or sets the scan result.
    /// </summary>
    public Scan2DResult ScanResult
    {
      // May be null before the first Reload or when the owner document holds no 2D result.
      get { return _scanresult; }
      set
      {
        // Reload overwrites this from the owner document, so a value set here lasts only until the
        // next reload.
        _scanresult = value;
      }
    }

    /// <summary>
    /// Gets the document for printing.
    /// </summary>
    public PrintDocument PrintDoc
    {
      // Every read builds a new long-format document through CreatePrintDocument, including fresh
      // configuration reads and possibly a ScanLink image rebuild.
      get { return CreatePrintDocument(); }
    }

    /// <summary>
    /// Gets ScanLink image.
    /// </summary>
    public Bitmap ScanlinkImage
    {
      // Null when the result has no ScanLink data or building the image failed.
      get { return _scanLinkImage; }
    }

    /// <summary>
    /// Gets ScanLink image for printing.
    /// </summary>
    public Bitmap ScanlinkPrintImage
    {
      get
      {
        // The cache check runs only when a print image exists. Otherwise the code falls straight
        // through to building one.
        if (_scanLinkPrintImage != null)
        {
          // The Tag holds the culture LCID stored when the image was built. A cached image is
          // reused only if it was rendered in the current language; otherwise it is rebuilt below
          // so the labels follow the culture.
          int LCID = (int)_scanLinkPrintImage.Tag;
          if (LCID == BasicFunctions.GetCurrentCultureInfo().LCID)
          {
            // Image is available
            return _scanLinkPrintImage;
          }
        }

        // An image of another culture is disposed before rebuilding, so the old bitmap's handle is
        // not held.
        if (_scanLinkPrintImage != null)
        {
          _scanLinkPrintImage.Dispose();
          _scanLinkPrintImage = null;
        }

        // The control is hidden while the off-screen grid is filled and rendered, and shown again
        // afterwards.
        this.Hide();

        // A missing result or any build failure is swallowed here, leaving _scanLinkPrintImage
        // null, and the property returns null.
        try
        {
          // Create default result image
          CreateScanlinkResultImage(null, _nMarginX, 0, nChartWidth, _printFont, _scanresult.ScanLinkRes, ref _scanLinkPrintImage);
          if (_scanLinkPrintImage != null)
          {
            // This stamps the culture so the check above can reuse the image on the next call.
            _scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
          }
        }
        catch
        { }

        // Show runs whether or not the build succeeded, so the control is never left hidden by
        // this property.
        this.Show();

        // The caller receives the cached instance. It stays owned by this view and is disposed on
        // rebuild, on result change and in Dispose.
        return _scanLinkPrintImage;
      }
    }
    #endregion

    #region  Events
    /// <summary>
    /// Subscribes to the owner document's events once the control is loaded. Dispose removes the
    /// same handlers from the same owner.
    /// </summary>
    private void Multi2DTextView_Load(object sender, System.EventArgs e)
    {
      // Comment, configuration and title changes are raised by every owner document type. Result
      // changes are subscribed only for the two scan document types below.
      OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
      OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
      OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);
      // Owners of any other type get no result-change notification, and Reload also returns early
      // for them.
      if (OwnerDocument is ScanDocument)
      {
        (OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(Multi2DTextView_ResultDataModified);
      }
      else if (OwnerDocument is IndividualScanDocument)
      {
        (OwnerDocument as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(Multi2DTextView_ResultDataModified);
      }
      // Builds the initial content, so the view is filled as soon as it loads.
      Reload();
    }

    /// <summary>
    /// Reload hides and shows the control, so this also runs after every reload and puts focus back
    /// on the document panel.
    /// </summary>
    private void Multi2DTextView_VisibleChanged(object sender, System.EventArgs e)
    {
      // Selecting only while visible avoids giving focus to a hidden panel.
      if (this.Visible)
      {
        // Focus on the document panel lets keyboard scrolling act on the report.
        panelDocument.Select();
      }
    }

    /// <summary>
    /// Rebuilds after the scan result changed, dropping the cached print image first through
    /// ReloadResultData.
    /// </summary>
    private void Multi2DTextView_ResultDataModified(object sender, DocumentEventArgs e)
    {
      // Only events about this view's own document trigger a rebuild.
      if (e.Document == this.OwnerDocument)
      {
        ReloadResultData();
      }
    }

    /// <summary>
    /// Unlike the title and culture handlers, this one does not compare e.Document before acting.
    /// </summary>
    private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
    {
      // ActionString tells which change happened. Only comment-related actions rebuild the comment
      // text here.
      string act = e.ActionString;
      if (act.StartsWith("Comment"))
      {
        // Reload builds the comment again when a 2D result is loaded. This assignment matters when
        // Reload returns early.
        _commentString = ReloadComment();
      }
      try
      {
        // The contact block includes the file name and its modified mark, which can change with a
        // comment edit. On failure the previous contact text stays.
        _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
      }
      catch
      { }
      // Rebuilds every section and resizes the panel for the new line count.
      Reload();
      // Refresh repaints at once instead of waiting for the next invalidation.
      panelDocument.Refresh();
    }

    /// <summary>
    /// A title change also changes the caption and the file-name line of the contact block.
    /// </summary>
    private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
    {
      // Titles of other documents are ignored.
      if (e.Document == this.OwnerDocument)
      {
        // Updates the caption label, including the not-saved mark.
        ReloadTitel();
        try
        {
          // Rebuilt so the file-name line and its red marker follow the new title state.
          _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
        }
        catch
        { }
        // Reload rebuilds the title and contact again, so these steps only change the outcome when
        // Reload returns early.
        Reload();
        // Forces the new title and contact text to be painted immediately.
        panelDocument.Refresh();
      }
    }

    /// <summary>
    /// Bound to the ConfigurationChanged event. It re-translates the control texts and rebuilds
    /// every section in the new language.
    /// </summary>
    private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
    {
      // Only configuration changes of this view's own document apply.
      if (e.Document == this.OwnerDocument)
      {
        // Translates the designer-created texts (caption, grid headers) before the section strings
        // are rebuilt.
        Localizator.Translate(this);
        // Reload builds every section string and the screen ScanLink image again, so all labels
        // follow the new culture.
        Reload();
      }
    }

    /// <summary>
    /// Paints the cached report: it reads the concatenated section strings line by line, draws each
    /// at the current Y, then draws the codeword table and the ScanLink image below the last row.
    /// </summary>
    private void panelDocument_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      int linesOfString = 0;
      string aLine = "";
      string printString = "";

      // The sections are joined in the same order as the height count in Reload, so the panel
      // height computed there fits what is painted here.
      printString = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString + _ansiTable;

      // ReadLine splits on the newlines in the sections. A trailing newline yields no extra empty
      // line, while a line holding one space does count.
      StringReader printReader = new StringReader(printString);

      // Y grows by one row per line. X is reset to the left margin at the start of every line.
      int Y = _nMarginY;

      // This is the width of one per-scan column, e.g. 6 * 12 pt = 72 px between scan grades.
      int tasteLength = (int)(_column_Multi_2_Length * _printFont.Size);

      // X is reset again inside the loop. This first value only matters if no line is read.
      int X = _nMarginX;

      // The bold and large fonts have fixed 12 and 14 point sizes whatever the size of _printFont.
      Font font_bold = new Font(_printFont.FontFamily, 12,FontStyle.Bold);
      Font font_large = new Font(_printFont.FontFamily, 14, FontStyle.Bold);
      // One default StringFormat is shared by every DrawString call of this paint.
      StringFormat strFormat = new StringFormat();

      // Vertical offset of the watermark from the top and from the bottom edge of the panel.
      int Y_offset_demo = 50;

      // The demo watermark is drawn first, so the report text paints over it where they overlap.
      if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
      {
        Font markFont = new Font("Arial", 40.0f, FontStyle.Italic);
        // Two copies: one 50 px from the top, one 50 px above the panel's bottom edge, both at a
        // quarter of the chart width, e.g. 0.25 * 779 = 194 px.
        e.Graphics.DrawString("D E M O", markFont, Brushes.Yellow, (int)(0.25 * nChartWidth), Y_offset_demo, strFormat);
        e.Graphics.DrawString("D E M O", markFont, Brushes.Yellow, (int)(0.25 * nChartWidth), this.panelDocument.Height-Y_offset_demo, strFormat);
      }
      
      // The pre-release mark shares the top offset with the demo mark but starts further left,
      // e.g. 0.1 * 779 = 77 px, so both can appear together.
      if (_scanresult != null && _scanresult.IsPreRelease)
      {
        Font markFont1 = new Font("Arial", 40.0f, FontStyle.Italic);
        string markString = "P  R E    R E L E A S E";
        e.Graphics.DrawString(markString, markFont1, Brushes.Yellow, (int)(0.1f * nChartWidth), (float)Y_offset_demo, strFormat);
      }

      // Holds the height of the current row. It is reassigned per line below.
      int rowSize = _rowSize;

      // Each line is one row. Tabs split it into columns, and a prefix symbol at the start of a
      // cell selects font or color.
      do
      {
        // Returns null after the last line, which ends the loop.
        aLine = printReader.ReadLine();

        if (aLine != null)
        {
          X = _nMarginX;
          // Each tab starts a new cell. A line without tabs gives one element and goes to the
          // single-cell branch below.
          string[] splitString = aLine.Split('\t');
          // The font picked for the first cell is also used for every other cell of the row.
          Font font = _printFont;
          // The row height is reset for every line because a large-font line makes only its own
          // row 20 % taller.
          rowSize = _rowSize;
          // At least one tab means a multi-cell row: label, zero or more per-scan cells, and a
          // last cell.
          if (splitString.Length > 1)
          {
            // Large and bold markers are checked only on the first column. A large marker also
            // enlarges the row, e.g. 20 * 1.2 = 24 px.
            if (splitString[0].StartsWith(SpecialSymbols.LargeSymbol))
            {
              font = font_large;
              splitString[0] = splitString[0].Substring(SpecialSymbols.LargeSymbol.Length);
              rowSize = (int)(_rowSize * 1.2f);
            }
            else if (splitString[0].StartsWith(SpecialSymbols.BoldSymbol))
            {
              font = font_bold;
              splitString[0] = splitString[0].Substring(SpecialSymbols.BoldSymbol.Length);
            }
            // The label cell is always black. Only its font depends on the marker.
            e.Graphics.DrawString(splitString[0], font, Brushes.Black, X, Y, strFormat);
            // The label column advances by _column_1_Length * font size, e.g. 22 * 12 = 264 px.
            X += (int)(_column_1_Length * _printFont.Size);
            // This covers the middle columns (the per-scan grades). The last column is drawn
            // separately below because its bracket handling differs.
            for (int counter = 1; counter < splitString.Length - 1; counter++)
            {
              // Middle cells: red marker first, then a bracketed item, otherwise the cell is drawn
              // blue.
              if (splitString[counter].StartsWith(SpecialSymbols.RedSymbol))
              {
                string redSS = splitString[counter].Substring(SpecialSymbols.RedSymbol.Length);
                // A bracketed cell is drawn in black without its brackets even when marked red.
                // Trim then Substring drops the first and last characters, e.g. "[3.0]" becomes
                // "3.0".
                if (redSS.StartsWith("[")) // item of matrix
                {
                  e.Graphics.DrawString(redSS.Trim().Substring(1,redSS.Trim().Length-2), font, Brushes.Black, X, Y, strFormat);
                }
                else
                {
                  // A red cell keeps its text unchanged apart from the removed marker.
                  e.Graphics.DrawString(redSS, font, Brushes.Red, X, Y, strFormat);
                }
              }
              else if (splitString[counter].StartsWith("[")) // item of matrix
              {
                // Unmarked bracketed middle cells lose their brackets and are drawn black.
                e.Graphics.DrawString(splitString[counter].Trim().Substring(1, splitString[counter].Trim().Length - 2), font, Brushes.Black, X, Y, strFormat);
              }
              else
              {
                // Plain middle cells, such as unmarked per-scan grades, are drawn blue.
                e.Graphics.DrawString(splitString[counter], font, Brushes.Blue, X, Y, strFormat);
              }
              // Every middle cell advances by the same fixed step, whatever the width of its text.
              X += tasteLength;
            }

            // The last cell: a red marker is stripped before its text is checked for a bracket.
            if (splitString[splitString.Length - 1].StartsWith(SpecialSymbols.RedSymbol))
            {
              string redSS = splitString[splitString.Length - 1].Substring(SpecialSymbols.RedSymbol.Length);
              // In the last column, bracketed values keep their brackets and turn black only when
              // the row has at least three columns. A two-column line with a red bracketed value
              // stays red.
              if (splitString.Length > 2 && redSS.StartsWith("[")) // item of matrix
              {
                // Unlike middle cells, the brackets stay visible here, e.g. "[ 3.5 ]" is drawn as
                // is.
                e.Graphics.DrawString(redSS, font, Brushes.Black, X, Y, strFormat);
              }
              else
                e.Graphics.DrawString(redSS, font, Brushes.Red, X, Y, strFormat);
            }
            else if (splitString.Length > 2 && splitString[splitString.Length - 1].StartsWith("[")) // item of matrix
            {
              // An unmarked bracketed last cell, such as an average in "[ ]", is drawn black with
              // its brackets.
              e.Graphics.DrawString(splitString[splitString.Length - 1], font, Brushes.Black, X, Y, strFormat);
            }
            else
            {
              // Any other last cell, including a two-cell value starting with "[", is drawn blue.
              e.Graphics.DrawString(splitString[splitString.Length - 1], font, Brushes.Blue, X, Y, strFormat);
            }
          }
          else
          {
            // For single-column lines a large marker must come before a color marker, because only
            // one color prefix is stripped after it.
            font = _printFont;
            // The large marker is stripped first, so a line built as large plus red shows large
            // red text.
            if (aLine.StartsWith(SpecialSymbols.LargeSymbol))
            {
              font = font_large;
              aLine = aLine.Substring(SpecialSymbols.LargeSymbol.Length);
              rowSize = (int)(_rowSize * 1.2f);
            }
            // Only one color marker is recognized, checked in the order red, blue, brown, table. A
            // bold marker is not handled on single-cell lines.
            if (aLine.StartsWith(SpecialSymbols.RedSymbol))
            {
              // Red lines carry failures and error list entries.
              e.Graphics.DrawString(aLine.Substring(SpecialSymbols.RedSymbol.Length), font, Brushes.Red, X, Y, strFormat);
            }
            else if (aLine.StartsWith(SpecialSymbols.BlueSymbol))
            {
              // Blue lines come, for example, from the comment text and info messages.
              e.Graphics.DrawString(aLine.Substring(SpecialSymbols.BlueSymbol.Length), font, Brushes.Blue, X, Y, strFormat);
            }
            else if (aLine.StartsWith(SpecialSymbols.BrownSymbol))
            {
              // Brown lines carry warnings.
              e.Graphics.DrawString(aLine.Substring(SpecialSymbols.BrownSymbol.Length), font, Brushes.Brown, X, Y, strFormat);
            }
            else if (aLine.StartsWith(SpecialSymbols.TableSymbol))
            {
              // Table-marked lines are drawn in plain black once their marker is removed.
              e.Graphics.DrawString(aLine.Substring(SpecialSymbols.TableSymbol.Length), font, Brushes.Black, X, Y, strFormat);
            }
            else
            {
              // Unmarked lines, such as section separators made of one space, are drawn black.
              e.Graphics.DrawString(aLine, font, Brushes.Black, X, Y, strFormat);
            }
          }
          // Counted but not used after the loop. The panel height comes from Reload's own count.
          linesOfString++;
          // Y advances by this line's height, so only large rows take the extra 20 %.
          Y += rowSize;
        }

      } while (aLine != null);


      // The codeword table is drawn directly below the last text row. Its returned height moves Y
      // down before the ScanLink image is drawn.
      int ctHeight = Single2DTextView.CreateCodeWordTable(e.Graphics, _nMarginX, Y, nChartWidth, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, true);
      // The table height is added so the ScanLink image starts below the table.
      Y += ctHeight;

      // The screen ScanLink image exists only when Reload built it from a result with ScanLink
      // data.
      if (this._scanLinkImage != null)
      {
        // print scanlink data
        Y +=  10;
        // Drawn at its own pixel size at the left margin, not scaled to nChartWidth.
        e.Graphics.DrawImage(this._scanLinkImage, this._nMarginX, Y, this._scanLinkImage.Width, this._scanLinkImage.Height);
      }
    }
    #endregion

    #region  Methods
    /// <summary>
    /// Creates the symbol contact from symbol contact.
    /// </summary>
    protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
    {
      // Builds the contact block from administrative data: version, file name, company fields,
      // then responsible, order and profile rows. The flags choose which blocks appear.
      StringBuilder data = new StringBuilder();
      // This is the width of the second column for wrapped values, e.g. (7 + 20 + 20) * 12 / 1.12
      // = 503.
      int tableWidth = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
      // Tracks whether the current block wrote anything, so that a blank separator line follows
      // only non-empty blocks.
      bool isCompanyPrint = false;
      // Reload and the event handlers pass true. The long print report always passes true as well.
      if (versionPrinted)
      {
        // Null and empty versions are both skipped so no blank line is emitted.
        if (adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
        {
          // The version is followed by a blank line, separating it from the file name.
          data.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
        }
      }
      if (fileName)
      {
        // File-name building depends on the owner document. Any failure drops only this line.
        try
        {
          // The label gets a colon and six spaces before the name, and the whole line is wrapped
          // to the full table width.
          string strFileName = Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";
          bool isModified = false;
          // The modified flag comes back through the ref parameter and selects the red marker
          // below.
          string fileNameString = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isModified);
          string markSymbol = isModified ? SpecialSymbols.RedSymbol : "";
          // The file name spans all three columns, e.g. (22 + 7 + 20 + 20) * 12 / 1.12 = 739.
          int tableWidth1 = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
          // A modified document's file name is marked red. Any failure while building the name
          // drops the line silently.
          data.Append(Functions.PrintStringWithManyRows(strFileName + "      " + fileNameString, tableWidth1, _printFont, true, markSymbol));
          // Ends the file-name block with a line break after the wrapped text.
          data.Append("\n");
        }
        catch
        {
        }
      }
      // Company fields are skipped entirely when the caller turns contact printing off.
      if (companyPrinted)
      {
        // Every company field is written only when it is neither null nor empty.
        if (adminData.Contact != null && adminData.Contact != string.Empty)
        {
          // The contact name takes its own line.
          data.AppendFormat("{0}\n", adminData.Contact);
          isCompanyPrint = true;
        }
        if (adminData.Department != null && adminData.Department != string.Empty)
        {
          // Department and Company share one line ("Department, Company"), and Street, City and
          // Country share another. Which line breaks appear therefore depends on which fields are
          // filled.
          data.AppendFormat("{0}, ", adminData.Department);
          // A department without a company leaves the text ending in ", " and continuing on the
          // same line with the street, if any.
          isCompanyPrint = true;
        }
        if (adminData.Company != null && adminData.Company != string.Empty)
        {
          // The company closes the "Department, Company" line.
          data.AppendFormat("{0}\n", adminData.Company);
          isCompanyPrint = true;
        }
        if (adminData.Street != null && adminData.Street != string.Empty)
        {
          // Street, city and country build one line such as "Street, City Country".
          data.AppendFormat("{0}, ", adminData.Street);
          isCompanyPrint = true;
        }
        if (adminData.City != null && adminData.City != string.Empty)
        {
          data.AppendFormat("{0} ", adminData.City);
          isCompanyPrint = true;
        }
        if (adminData.Country != null && adminData.Country != string.Empty)
        {
          // Country ends the address line. Without a country, the next field continues on the same
          // line.
          data.AppendFormat("{0}\n", adminData.Country);
          isCompanyPrint = true;
        }
        if (adminData.Note != null && adminData.Note != string.Empty)
        {
          // The note gets its own line after the address.
          data.AppendFormat("{0}\n", adminData.Note);
          isCompanyPrint = true;
        }
        // A blank separator line is added only if at least one company field was written.
        if (isCompanyPrint)
        {
          // One blank line separates the company block from the rows below.
          data.Append("\n");
        }
      }
      // The flag is reused to decide whether the responsible/order/profile block needs a trailing
      // blank line.
      isCompanyPrint = false;
      // Responsible and the user role are written as label/value rows split by a tab, so the paint
      // loop draws them in two columns.
      if (adminData.Responsible != string.Empty)
      {
        string strResponsible = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
        string strContent = adminData.Responsible;
        // With an alias the line reads "Alias(Responsible)".
        if (adminData.UserAlias.Length > 0)
        {
          strContent = adminData.UserAlias + "(" + strContent + ")";
        }
        // The label is fitted to column 1 and followed by a tab, e.g. "Responsible:" then the
        // name.
        data.AppendFormat("{0}\t{1}\n", Functions.FormatString(strResponsible, _column_1_Length),
          strContent);
        // Only the first user role is shown.
        if (adminData.GetUserRole(0).Length > 0)
        {
          // The role label reuses the strResponsible variable.
          strResponsible = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
          data.AppendFormat("{0}\t{1}\n", Functions.FormatString(strResponsible, _column_1_Length),
            adminData.GetUserRole(0));
        }
        // Marks the rows block as non-empty for the trailing blank line.
        isCompanyPrint = true;
      }

      // The order number may be long, so it is wrapped inside the second column at tableWidth
      // pixels.
      if (adminData.Ordernumber != string.Empty)
      {
        // The empty prefix and marker arguments leave the order number unmarked.
        data.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
                  adminData.Ordernumber, "", "", _column_1_Length, tableWidth,
                  _printFont, false));
        isCompanyPrint = true;
      }
      if (this._scanresult != null)
      {
        // The profile row needs a loaded result and a non-empty profile name.
        if (!string.IsNullOrEmpty(this._scanresult.ProfileName))
        {
          data.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":",
                  this._scanresult.ProfileName, "", "", _column_1_Length, tableWidth,
                  _printFont, false));
          isCompanyPrint = true;
        }
      }

      if (isCompanyPrint)
      {
        // A blank line follows the rows block only if it wrote something.
        data.Append("\n");
      }

      // Returns an empty string when every flag is false and no row applies.
      return data.ToString();
    }

    /// <summary>
    /// Create code header of symbol result.
    /// </summary>
    /// <returns></returns>
    private string CreateHeader()
    {
      // Without a result there is no header. Reload exits earlier in that case anyway.
      if (_scanresult == null)
      {
        return string.Empty;
      }

      string strDocContent = string.Empty;
      // Each header row is "label padded to column 1" + tab + value. The tab is what the paint
      // loop splits on.
      string strFormat = "Aperture";
      // The ref overload starts from the English text, which remains if no translation is found.
      Localizator.Translate("SymbolResult.Text.Aperture", ref strFormat);
      strFormat += ":";
      // Fitting the label to column 1 keeps the values aligned when the text is exported without
      // the tab layout.
      strFormat=Functions.FormatString(strFormat,_column_1_Length);
      strFormat += "\t";


      try
      {
        // If Aperture cannot be parsed, the exception is swallowed and the row keeps only its
        // label.
        int iAperture = int.Parse(_scanresult.Aperture);
        // 1 mil = 0.0254 mm, e.g. 5 mil gives 0.127 mm.
        float fAperture = iAperture * 0.0254f;

        // Values below 10 drop the first character of the text, e.g. "05" is shown as "5".
        if (iAperture < 10)
        {
          // F3 keeps three decimals, e.g. 5 mil gives "0.127 mm".
          strFormat += _scanresult.Aperture.Substring(1) + " mil, " + fAperture.ToString("F3") + " mm";
        }
        else
        {
          // Two-digit and longer values are shown as given, e.g. "10 mil, 0.254 mm".
          strFormat += _scanresult.Aperture + " mil, " + fAperture.ToString("F3") + " mm";
        }
      }
      catch (System.Exception ex)
      {
        ex.ToString();
      }

      // The aperture row is written even when parsing failed, holding only the label.
      strDocContent += strFormat + "\n";

      strFormat = "Kind of Light";
      Localizator.Translate("SymbolResult.Text.Light", ref strFormat);
      strFormat += ":";
      strFormat = Functions.FormatString(strFormat, _column_1_Length);
      strFormat += "\t";
      // The true argument selects the light source wording used in this header. The symbol line in
      // the grade table uses false.
      strFormat += _scanresult.GetLightSourceString(true);
      strDocContent += strFormat + "\n";

      strFormat = Localizator.Translate("SymbolResult.Text.Objective", "Objective");
      strFormat += ":";
      strFormat = Functions.FormatString(strFormat, _column_1_Length);
      strFormat += "\t";
      // The objective text is written first, and the resolution may be appended after a comma.
      strFormat += _scanresult.ObjectiveText;
      // Resolution is appended only for a positive image scale, with one decimal.
      if (this._scanresult.ImageScale > 0.0)
      {
        string scond = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
        // One decimal plus the micrometer symbol, e.g. ImageScale 12.34 gives "12.3".
        scond = scond + " " + _scanresult.ImageScale.ToString("F1")+ResultNode.MicrometerSymbol;
        strFormat = strFormat + ", " + scond;
      }
      strDocContent += strFormat + "\n";

      strFormat = "GUID";
      Localizator.Translate("SymbolResult.Text.GUID", ref strFormat);
      strFormat += ":";
      strFormat = Functions.FormatString(strFormat, _column_1_Length);
      strFormat += "\t";
      // The GUID text comes from Functions.FormatGUID applied to the whole result.
      strFormat += Functions.FormatGUID(_scanresult);
      strDocContent += strFormat + "\n";

      strFormat = "Date";
      Localizator.Translate("SymbolResult.Text.MeasureDate", ref strFormat);
      strFormat += ":";
      strFormat = Functions.FormatString(strFormat, _column_1_Length);
      strFormat += "\t";
      // The measure date and time are formatted by the shared helper, so their look follows its
      // rules.
      strFormat += DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
      strDocContent += strFormat + "\n";

      string strSerial = "Device Serial Number";
      Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref strSerial);
      strSerial += ":";
      // The serial label is fitted to column 1 like the other labels.
      strSerial = Functions.FormatString(strSerial, _column_1_Length);
      // The serial row is built up front because both branches below emit it. The neutral
      // objective emits only this row, without device or camera rows.
      strSerial = string.Format("{0}\t{1}\n", strSerial, _scanresult.SerialNumberText);
      
      // With a real objective, the device row, serial row and optional camera row appear in that
      // order.
      if (_scanresult.Objective != ObjectiveType.NA)
      {
        // Without a device version the device row is skipped, but the serial row is still written.
        if (this._scanresult.DeviceVersion != null)
        {
          string strDevice = "Device";
          Localizator.Translate("SymbolResult.Text.Device", ref strDevice);
          strDevice += ":";
          strDevice=Functions.FormatString(strDevice,_column_1_Length);
          // The product name is derived from the serial number by DeviceType.Text.
          string strProduct = DeviceType.Text(_scanresult.SerialNumber);
          // E.g. "Device:" then a tab, then "Product (V.x)".
          strDocContent += string.Format("{0}\t{1} (V.{2})\n", strDevice, strProduct, _scanresult.DeviceVersion.ToString());
        }
        // The serial row always follows the device row.
        strDocContent += strSerial;
        // A camera serial row is added only for these two device types.
        if (this._scanresult.DeviceType == DeviceTypes.DevMLVCube || this._scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
        {
          // DataMatrix device
          string strCameraSerial = "Camera Serial Number";
          Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref strCameraSerial);
          strCameraSerial += ":";
          strCameraSerial = Functions.FormatString(strCameraSerial, _column_1_Length);
          // The camera serial row is placed directly under the device serial row.
          strDocContent += string.Format("{0}\t{1}\n", strCameraSerial, _scanresult.CameraSerialNumber);
        }
      }
      else
      {
        // The neutral objective path writes only the serial row.
        strDocContent += strSerial;
      }
      // The software row is written only when the inner version value is set.
      if (this._scanresult.SWVersion.SWVersion != null)
      {
        string strSoft = "Verifier";
        Localizator.Translate("SymbolResult.Text.Verifier", ref strSoft);
        strSoft += ":";
        strSoft=Functions.FormatString(strSoft,_column_1_Length);
        // The row reads "Software V." followed by the text of SWVersion.
        strDocContent += string.Format("{0}\tSoftware V.{1}\n", strSoft,
          _scanresult.SWVersion.ToString());
      }
      // Wrap width for the calibration rows, e.g. (7 + 20 + 20) * 12 / 1.12 = 503 px.
      int tableWidth = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

      // Add calibration info
      strDocContent += Single2DTextView.CreateCalibrationInfoString(_scanresult, _printFont, _column_1_Length, tableWidth);

      // Builds the value of the Measurements row before its label.
      StringBuilder scanNumberText = new StringBuilder();
      // Starts with the number of scans.
      scanNumberText.Append(_scanresult.ScanNumber);
      scanNumberText.Append(" ");
      // Plural wording is used for more than one scan, e.g. "3 Measurements of 5".
      if (_scanresult.ScanNumber > 1)
      {
        strFormat = "Measurements of";
        Localizator.Translate("SymbolResult.Text.MeasurementsOf", ref strFormat);
      }
      else
      {
        strFormat = "Measurement of";
        Localizator.Translate("SymbolResult.Text.MeasurementOf", ref strFormat);
      }
      scanNumberText.Append(strFormat);
      scanNumberText.Append(" ");
      // Total results follow the wording, e.g. "3 Measurements of 5".
      scanNumberText.Append(_scanresult.TotalResults);

      // The undecoded count is appended only when scans were missed, e.g. "3 Measurements of 5, (2
      // Undecoded)".
      if (_scanresult.MissedResults > 0)
      {
        // The missed count is added in parentheses after a comma.
        scanNumberText.Append(", (");
        scanNumberText.Append(_scanresult.MissedResults);
        scanNumberText.Append(" ");
        strFormat = "Undecoded";
        Localizator.Translate("SymbolResult.Text.Undecoded", ref strFormat);
        scanNumberText.Append(strFormat);
        scanNumberText.Append(")");
      }

      // This always holds, because the builder already holds the scan number, so the Measurements
      // row is always written.
      if (scanNumberText.Length > 0)
      {
        strFormat = "Measurements";
        Localizator.Translate("SymbolResult.Text.Measurements", ref strFormat);
        strFormat += ":";
        strFormat = Functions.FormatString(strFormat, _column_1_Length);
        strFormat += "\t";
        strFormat += scanNumberText.ToString();
        strDocContent += strFormat + "\n";
      }
      // A line holding a single space serves as the section separator. ReadLine returns it as a
      // non-null line, so it counts toward row height.
      strDocContent += " \n";
      // The header ends with a separator line, counted as one row.
      return strDocContent;
    }

    /// <summary>
    /// Create human readable of symbol result.
    /// </summary>
    /// <param name="linesOfString"></param>
    /// <returns></returns>
    private string CreateHumanReadable(ref int linesOfString)
    {
      // Builds the symbology row and the wrapped human-readable content, and returns their line
      // count through the ref parameter.
      string strDocContent = string.Empty;
      string strFormat = string.Empty;

      // With no result, linesOfString keeps the caller's value, because the counting below is
      // skipped.
      if (_scanresult == null)
      {
        return string.Empty;
      }
      // A result without a symbology gets no symbology row.
      if (_scanresult.Symbology != Symbologies.None)
      {
        // Show Symbology
        strFormat = "Symbology";
        Localizator.Translate("SymbolResult.Text.Symbology", ref strFormat);
        strFormat += ":";
        // The symbology label is fitted to column 1 and followed by a tab.
        strFormat=Functions.FormatString(strFormat,_column_1_Length);
        strFormat += "\t";
        // A non-empty SymbologyName is preferred over the enum name. Either one is then replaced
        // by the translation if one exists.
        string symbologyName = (string.IsNullOrEmpty(_scanresult.SymbologyName)) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName;
        // The lookup key uses the enum name even when a SymbologyName was chosen as the starting
        // text.
        Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref symbologyName);
        // The large marker makes the symbology row render in the 14 pt bold font.
        strFormat = SpecialSymbols.LargeSymbol + strFormat + symbologyName;
        // The row contains a tab, so the paint loop takes the multi-cell branch and uses the large
        // font for the whole row.
        strDocContent += strFormat + "\n";
      }

      // Empty or missing human-readable text produces no content row.
      if (_scanresult.HumanRead != null && _scanresult.HumanRead.Length > 0)
      {
        // Wrap width in pixels, e.g. 503 at default sizes, reduced by 5 when passed below.
        int tableWidth = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
        // Human-readable content turns red when the status light is Fail.
        string markSymbol = (_scanresult.StatusLight == ResultLights.Fail) ? SpecialSymbols.RedSymbol : "";
        // Wrapping is measured with a 14 pt bold font to match the large font the paint loop uses
        // for these rows.
        strFormat = Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
          _scanresult.HumanRead, SpecialSymbols.LargeSymbol, markSymbol,
            _column_1_Length, tableWidth - 5, new Font(_printFont.FontFamily, 14 ,FontStyle.Bold), true);
        strDocContent += strFormat + "\n";
      }

      // The line count is returned so Reload can add 20 % extra height for these large-font rows.
      linesOfString = 0;
      string aLine = "";
      // Counting uses the same ReadLine splitting as the paint loop, so the counts match.
      StringReader printReader = new StringReader(strDocContent);
      do
      {
        aLine = printReader.ReadLine();

        if (aLine != null)
        {
          // Each symbology or content line adds one row.
          linesOfString++;
        }
      } while (aLine != null);

      // Reload stores this as the code content section. The print path puts it first in the body.
      return strDocContent;
    }

    /// <summary>
    /// Create ADB info.
    /// </summary>
    private string CreateADBInfo()
    {
      // Builds the database block: heading, first dataset fields, look-up result and an optional
      // value-check row.
      if (this._scanresult == null)
      {
        return string.Empty;
      }

      // A result without a database part gives no section.
      if (_scanresult.ADBResult == null)
      {
        return string.Empty;
      }
      // The database section is omitted for an undefined status as well as for a missing result.
      if (_scanresult.ADBResult.ResultStati == ResultStatus.None)
      {
        return string.Empty;
      }

      StringBuilder resultString = new StringBuilder();
      // Second-column wrap width, e.g. 503 px.
      int tableWidth = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

      // The heading has no tab, so the paint loop draws it as a single black line.
      resultString.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));

      // Only the first dataset is printed, and only when at least one exists. The look-up result
      // row below is written even with no datasets.
      if (_scanresult.ADBResult.Datasets.Count > 0)
      {
        // Printing serial number or barcode
        resultString.AppendFormat("{0}\t{1}\n", Functions.FormatString(string.Format("   {0}:",
          (_scanresult.MeasureType == MeasureTypes.Single2D) ?
          Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number") : Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), 
          _column_1_Length),
          this._scanresult.ADBResult.Datasets[0].BarCode);

        // Printing RSL2 Trigger or GGS Layout
        resultString.AppendFormat("{0}\t{1}\n",
          Functions.FormatString(string.Format("   {0}:",
          (_scanresult.MeasureType == MeasureTypes.Single2D) ?
          Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger") :
          Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")),
          _column_1_Length),
          (_scanresult.MeasureType == MeasureTypes.Single2D) ?
          _scanresult.ADBResult.Datasets[0].Trigger : _scanresult.ADBResult.Datasets[0].Layout);

        // Only GS1 symbologies(will be printed)
        if (this._scanresult.ADBResult.Datasets[0].Offer != null)
        {
          // The offer row appears only when Offer is non-null. Its type in brackets is added only
          // when an offer type is present.
          if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType))
          {
            // E.g. "Offer [Label]:" then a tab, then "value [type]". The bracket label comes from
            // DatasetGWW when it has one.
            resultString.AppendFormat("{0}\t{1} [{2}]\n",
              Functions.FormatString(string.Format("   {0} [{1}]:", 
              Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"),
              (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.OfferTypeLabel)) ? this._scanresult.ADBResult.DatasetGWW.OfferTypeLabel :
            Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].Offer, this._scanresult.ADBResult.Datasets[0].OfferType);
          }
          else
          {
            // Without a type, the row shows only the offer.
            resultString.AppendFormat("{0}\t{1}\n", 
              Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), _column_1_Length),
              this._scanresult.ADBResult.Datasets[0].Offer);
          }
        }

        // Printing description field(GWW) or Offer field(Non GWW)
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Description))
        {
          // The description label falls back to the translated text when DatasetGWW has no label.
          string strDisc = string.Format("   {0}:",
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.DescriptionLabel)) ? this._scanresult.ADBResult.DatasetGWW.DescriptionLabel :
            Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
          // Descriptions can be long, so they are wrapped in the second column.
          resultString.Append(Functions.PrintStringWithManyRowsInSecondColumn(strDisc,
            this._scanresult.ADBResult.Datasets[0].Description, "", "", _column_1_Length, tableWidth,
            _printFont, false));
        }

        // Only GWW
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Price))
        {
          // The price row uses DatasetGWW's price label when set, otherwise the translated
          // "Price".
          resultString.AppendFormat("{0}\t{1}\n",
            Functions.FormatString(string.Format("   {0}:",
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.PriceLabel)) ? this._scanresult.ADBResult.DatasetGWW.PriceLabel :
            Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].Price);
        }
        // The label is chosen by ConditionLabel and the text shown is ConditionLabel.
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].Condition))
        {
          string strCondit = string.Format("   {0}:",
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ConditionLabel)) ? this._scanresult.ADBResult.DatasetGWW.ConditionLabel :
            Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
          // The condition text is wrapped in the second column like the description.
          resultString.Append(Functions.PrintStringWithManyRowsInSecondColumn(strCondit,
            this._scanresult.ADBResult.Datasets[0].Condition, "", "", _column_1_Length, tableWidth,
            _printFont, false));
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].AdditionalDesription1))
        {
          string strCondit = string.Format("   {0}:",
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label)) ? this._scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label :
            Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
          // Each additional description is wrapped and labelled like the description row.
          resultString.Append(Functions.PrintStringWithManyRowsInSecondColumn(strCondit,
            this._scanresult.ADBResult.Datasets[0].AdditionalDesription1, "", "", _column_1_Length, tableWidth,
            _printFont, false));
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].AdditionalDesription2))
        {
          string strCondit = string.Format("   {0}:",
             (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label)) ? this._scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label :
             Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
          // Same pattern as the first additional description, for the second one.
          resultString.Append(Functions.PrintStringWithManyRowsInSecondColumn(strCondit,
            this._scanresult.ADBResult.Datasets[0].AdditionalDesription2, "", "", _column_1_Length, tableWidth,
            _printFont, false));
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].AdditionalDesription3))
        {
          string strCondit = string.Format("   {0}:",
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label)) ? this._scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label :
            Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
          // Same pattern for the third additional description.
          resultString.Append(Functions.PrintStringWithManyRowsInSecondColumn(strCondit,
            this._scanresult.ADBResult.Datasets[0].AdditionalDesription3, "", "", _column_1_Length, tableWidth,
            _printFont, false));
        }
        // When both validity dates exist they share one row, e.g. "from, Valid to to". Otherwise
        // each present date gets its own row.
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidFrom) &&
          !string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidTo))
        {
          // Format "{1}, {2} {3}" gives "from, ToLabel to" after the from label.
          resultString.AppendFormat("{0}\t{1}, {2} {3}\n",
            Functions.FormatString(string.Format("   {0}:",
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidFromLabel)) ? this._scanresult.ADBResult.DatasetGWW.ValidFromLabel :
            Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].ValidFrom,
            (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidToLabel)) ? this._scanresult.ADBResult.DatasetGWW.ValidToLabel :
            Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"),
            this._scanresult.ADBResult.Datasets[0].ValidTo);
        }
        else
        {
          if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidFrom))
          {
            // Only the start date is present, so it gets its own row.
            resultString.AppendFormat("{0}\t{1}\n",
              Functions.FormatString(string.Format("   {0}:",
              (!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidFromLabel)) ? this._scanresult.ADBResult.DatasetGWW.ValidFromLabel :
              Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length),
              this._scanresult.ADBResult.Datasets[0].ValidFrom);
          }

          // This row is formatted without the three-space indent and trailing colon used by the
          // other rows.
          if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ValidTo))
          {
            // Only the end date path writes the label without indentation.
            resultString.AppendFormat("{0}\t{1}\n",
              Functions.FormatString((!string.IsNullOrEmpty(this._scanresult.ADBResult.DatasetGWW.ValidToLabel)) ? this._scanresult.ADBResult.DatasetGWW.ValidToLabel :
              Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _column_1_Length),
              this._scanresult.ADBResult.Datasets[0].ValidTo);
          }
        }

        // Production, due, packaging, best-before and expiration dates each add a row only when
        // their text is non-empty.
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ProductDates))
        {
          // The label is indented three spaces and fitted to column 1.
          resultString.AppendFormat("{0}\t{1}\n",
            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].ProductDates);
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].DueDates))
        {
          // Due date row, formatted like the production date row.
          resultString.AppendFormat("{0}\t{1}\n",
            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].DueDates);
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].PackDates))
        {
          // Packaging date row.
          resultString.AppendFormat("{0}\t{1}\n",
            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].PackDates);
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].BestBeforDates))
        {
          // Best-before date row.
          resultString.AppendFormat("{0}\t{1}\n",
            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].BestBeforDates);
        }
        if (!string.IsNullOrEmpty(this._scanresult.ADBResult.Datasets[0].ExpirationDates))
        {
          // Expiration date row, the last of the dataset rows.
          resultString.AppendFormat("{0}\t{1}\n",
            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), _column_1_Length),
            this._scanresult.ADBResult.Datasets[0].ExpirationDates);
        }
      }

      // The look-up label is not fitted to column 1. The tab alone separates it from the status.
      resultString.Append(Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
      resultString.Append("\t");
      string strLightState = string.Empty;
      // Any result other than NotFound is reported as found.
      if (this._scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
      {
        strLightState = Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found");
      }
      else
      {
        strLightState = Localizator.Translate("SymbolResult.Text.Light.Found", "Found");
      }

      // ResultStati is a bit set. The row turns red only when grading is active and the grade is
      // 0.
      if (((int)_scanresult.ADBResult.ResultStati & (int)ResultStatus.Grade) != 0)
      {
        // With the grade bit set, a 0 grade marks the status red. Any other grade leaves it
        // unmarked.
        if (this._scanresult.ADBResult.Grade == 0.0)
        {
          strLightState = SpecialSymbols.RedSymbol + Functions.FormatString(strLightState, _column_3_Length);
        }
        else
        {
          // A non-zero grade pads the status to column 3 width without a color marker.
          strLightState = Functions.FormatString(strLightState, _column_3_Length);
        }
      }
      else
      {
        // Without the grade bit the status is never red, even for NotFound.
        strLightState = Functions.FormatString(strLightState, _column_3_Length);
      }

      // Completes the look-up row.
      resultString.Append(strLightState);
      resultString.Append("\n");

      // V.2.0.7 ADDB #35 Printing Value lookup result if Check Value was positive
      if ((int)_scanresult.ADBResult.ValueStatus >= (int)ADBParameterValue.ValueEnable_9 && ((int)_scanresult.ADBResult.ValueStatus & (int)ADBParameterValue.ValueEnable_9) == (int)ADBParameterValue.ValueEnable_9)
      {
        // Adds the value-check row. Its label, like the look-up row, is not fitted to column 1.
        resultString.Append(Localizator.Translate("SymbolResult.Text.ADB.Value", "Value"));
        resultString.Append("\t");

        // A zero value grade gives "Fail", red. Any other grade gives "Pass", unmarked.
        if (_scanresult.ADBResult.ValueGrade == 0.0)
        {
          strLightState = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
          // The numeric grade is appended only when the ValueValid_4 bit is set.
          if (((int)_scanresult.ADBResult.ValueStatus & (int)ADBParameterValue.ValueValid_4) != 0)
          {
            // E.g. "Fail" plus two spaces plus the formatted grade.
            strLightState = strLightState + "  " + _scanresult.FormatGrade(this._scanresult.ADBResult.ValueGrade.ToString());
          }
          strLightState = SpecialSymbols.RedSymbol + Functions.FormatString(strLightState, _column_3_Length);
        }
        else
        {
          strLightState = Localizator.Translate("SymbolResult.Text.Light.Pass", "Pass");
          if (((int)_scanresult.ADBResult.ValueStatus & (int)ADBParameterValue.ValueValid_4) != 0)
          {
            // Same appending rule for a passed value check.
            strLightState = strLightState + "  " + _scanresult.FormatGrade(this._scanresult.ADBResult.ValueGrade.ToString());
          }
          strLightState = Functions.FormatString(strLightState, _column_3_Length);
        }
        resultString.Append(strLightState);
        resultString.Append("\n");
      }
      // A separator line closes the section, counted as one row.
      resultString.Append(" \n");

      return resultString.ToString();
    }

    /// <summary>
    /// Create structure check info.
    /// </summary>
    private string CreateStructureCheckInfo()
    {
      // Builds the structure check block: label, then per field a value/term row and its error
      // lines, then the pass/fail row and an optional list of errors.
      if (_scanresult == null)
      {
        return string.Empty;
      }

      if (_scanresult.StructureCheck == null)
      {
        return string.Empty;
      }
      // V.2.1.1 Scan structure ignore undefined results
      if (_scanresult.StructureCheck.CheckStatus == ResultStatus.None)
      {
        // Results with an undefined status are left out, like a missing structure check.
        return string.Empty;
      }

      // This is the full table width for wrapped error lines, e.g. (22 + 7 + 20 + 20) * 12 / 1.12
      // = 739.
      int tableWidth = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
      string resultString = string.Empty;
      // The first line holds only the label, drawn as a single black line.
      string strFormat = _scanresult.StructureCheck.TextLabel + "\n";
      // Field value text is fitted to column 1 (e.g. 22 * 12 / 1.12 = 235). The term is fitted to
      // columns 2 and 3 (e.g. 503).
      int length1 = (int)(_column_1_Length * _printFont.Size / _displayFactor);
      int length23 = (int)((_column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
      int totalLength = 0;
      // Three spaces indent the field values and error lines.
      string toBeAddedString = "   ";

      // The panel's Graphics is used only to measure text for wrapping.
      Graphics gfx = this.panelDocument.CreateGraphics();
      // Every field yields one two-cell row, optionally followed by its error lines.
      for (int ix = 0; ix < _scanresult.StructureCheck.Fields.Count; ix++)
      {
        // One-based field number, e.g. ix 0 gives "1)".
        totalLength = ix + 1;
        // Fields are numbered from 1, e.g. "   1) value".
        resultString = toBeAddedString + totalLength.ToString() + ") " + _scanresult.StructureCheck.Fields[ix].Value;
        // Fits the numbered value into length1 pixels, measured with the print font.
        resultString = SymbologyAndContent.FormatStringInTableItem(gfx, resultString, _printFont, length1, true);
        // The tab moves the term into the second cell.
        strFormat += resultString + "\t";

        // An empty term falls back to ValueID. Outside a structure check the value is appended,
        // e.g. "ID: value".
        if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[ix].Term))
        {
          if (_scanresult.StructureCheck.IsStructureCheck)
          {
            // Inside a structure check only the value ID is shown.
            resultString = _scanresult.StructureCheck.Fields[ix].ValueID;
          }
          else
          {
            // E.g. "ID: value" when it is not a structure check.
            resultString = _scanresult.StructureCheck.Fields[ix].ValueID;
            resultString += ": ";
            resultString += _scanresult.StructureCheck.Fields[ix].Value;
          }
        }
        else
        {
          resultString = _scanresult.StructureCheck.Fields[ix].Term;
        }
        // The term or its fallback is fitted to the width of columns 2 and 3.
        resultString = SymbologyAndContent.FormatStringInTableItem(gfx, resultString, _printFont, length23, true);
        // Ends the field's two-cell row.
        strFormat += resultString + "\n";

        // Cleared so error lines of the previous field do not carry over.
        resultString = "";
        string strResult = "";
        // Version-1 errors take precedence. ErrorsV2 are listed only when a field has no version-1
        // errors.
        if (_scanresult.StructureCheck.Fields[ix].Errors.Count > 0)
        {
          // The first error starts without a leading newline. Later ones are joined with "\n", so
          // each is on its own line.
          ErrorMessage aErrorMessage = _scanresult.StructureCheck.Fields[ix].Errors[0];
          // If no translation exists for the message ID, the text stays as the hex ID, e.g. 0x1A.
          strResult = "#Unknown Error 0x" + aErrorMessage.MessageID.ToString("X") + "#";
          // The lookup key uses the decimal message ID, while the fallback text shows it in hex.
          Localizator.Translate("SymbolResult.ErrorMsg." + aErrorMessage.MessageID.ToString(), ref strResult);
          // Each error line is red and indented.
          strResult = SpecialSymbols.RedSymbol + toBeAddedString + strResult;
          resultString += strResult;

          // Remaining version-1 errors, one per line.
          for (int counter = 1; counter < _scanresult.StructureCheck.Fields[ix].Errors.Count; counter++)
          {
            resultString += "\n";
            aErrorMessage = _scanresult.StructureCheck.Fields[ix].Errors[counter];
            strResult = "#Unknown Error 0x" + aErrorMessage.MessageID.ToString("X") + "#";
            Localizator.Translate("SymbolResult.ErrorMsg." + aErrorMessage.MessageID.ToString(), ref strResult);
            strResult = SpecialSymbols.RedSymbol + toBeAddedString + strResult;
            resultString += strResult;
          }
          
          // The final newline closes the last error line.
          strFormat += resultString + "\n";
        }
        else if(_scanresult.StructureCheck.Fields[ix].ErrorsV2.Count > 0)
        {
          // Holds the wrapped lines of one message. It is cleared before each message.
          List<string> stringArray = new List<string>();
          for (int counter = 0; counter < _scanresult.StructureCheck.Fields[ix].ErrorsV2.Count; counter++)
          { // v2.1.0 Printing multiple
            // Every V2 message may span several wrapped lines.
            ErrorMessageV2 aErrorMessage = _scanresult.StructureCheck.Fields[ix].ErrorsV2[counter];
            strResult = ResultNode.CreateErrorMessageV2(_scanresult, aErrorMessage, -1);
            stringArray.Clear();
            // Each V2 message is wrapped to the table width minus 10, and every wrapped line gets
            // its own color prefix. Warnings are brown, errors red.
            Functions.GetTextsPerLine(null, strResult, _printFont, tableWidth-10, false, ref stringArray);
            for (int index = 0; index < stringArray.Count; index++)
            {
              strResult = (aErrorMessage.IsWarning) ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
              strResult =  strResult + toBeAddedString + stringArray[index]+"\n";
              // Each wrapped piece becomes its own colored, indented line.
              resultString += strResult;
            }
          }
          // V2 lines already end in newlines, so no extra newline is added here.
          strFormat += resultString;
        }
      }

      // This always holds because the label line is added first, so the pass/fail row is always
      // written.
      if (strFormat.Length > 0)
      {
        // The short label and the status are split by a tab into two cells.
        strFormat += _scanresult.StructureCheck.TextLabelShort + "\t";
        // IsError alone decides Fail. Without it the row reads Pass.
        if (_scanresult.StructureCheck.IsError)
        {
          resultString = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
          // The red marker sits in the last cell, so only the status text is red.
          resultString = SpecialSymbols.RedSymbol + Functions.FormatString(resultString, _column_3_Length);
        }
        else
        {
          resultString = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
          // The Pass status is padded to column 3 without a color marker.
          resultString = Functions.FormatString(resultString, _column_3_Length);
        }
        strFormat += resultString + "\n";
      }

      // V.2.0.5 Printing structure errors in list of errors
      if (_scanresult.StructureCheck.Errors.Count > 0)
      {
        // Version-1 errors take precedence. The V2 list is used only when no version-1 errors
        // exist.
        resultString = "List of Errors";
        Localizator.Translate("SymbolResult.Text.ListOfErrors", ref resultString);
        strFormat += resultString + ":\n";

        for (int ix = 0; ix < _scanresult.StructureCheck.Errors.Count; ix++ )
        {
          ErrorMessage aError = _scanresult.StructureCheck.Errors[ix];
          // The message builder receives the zero-based list index. Its text is appended without
          // an added newline.
          resultString = ResultNode.CreateErrorMessage(aError, ix, _scanresult);
          // Every list entry is marked red.
          resultString = SpecialSymbols.RedSymbol + resultString;
          strFormat += resultString;
        }
      }
      // V.2.1.0 Error Messages of StructureCheck
      else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
      {
        resultString = "List of Errors";
        Localizator.Translate("SymbolResult.Text.ListOfErrors", ref resultString);
        strFormat += resultString + ":\n";

        for (int ix = 0; ix < _scanresult.StructureCheck.ErrorsV2.Count; ix++)
        {
          ErrorMessageV2 aError = _scanresult.StructureCheck.ErrorsV2[ix];
          // V2 messages are numbered the same way by their list index.
          resultString = ResultNode.CreateErrorMessageV2(_scanresult, aError, ix);
          resultString = SpecialSymbols.RedSymbol + resultString;
          strFormat += resultString;
        }
      }
      // A separator line closes the section.
      strFormat += " \n";
      return strFormat;
    }

    /// <summary>
    /// Create censer and ansi table.
    /// </summary>
    /// <param name="shownTable"></param>
    /// <returns></returns>
    private string CreateCenAnsiTable(bool shownTable)
    {
      // Builds the grading summary and, with shownTable, the per-scan grade table with optional
      // rows, the profile row, total grade and print growth.
      if (_scanresult == null)
      {
        return string.Empty;
      }

      string strDocContent = string.Empty;
      string strFormat = "";
      bool hasDataMatrixHeader = false;
      string breakCharacter = "";
      // Micrometer unit text used only for the per-scan print growth cells near the end.
      string segment = ResultNode.MicrometerShort;
      // Full table width for wrapped notices and messages, e.g. 739 px at default sizes.
      int tableWidth = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

      // v2.1.7 Demo device
      if (LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
      {
        // Two notice lines and a separator open the section for demo units.
        strFormat = "Demonstration unit, not for sale";
        Localizator.Translate("SymbolResult.Text.DemoUnit", ref strFormat);
        strDocContent += strFormat + "\n";
        strFormat = "For internal evaluation purposes only";
        Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref strFormat);
        strDocContent += strFormat + "\n";
        strDocContent += " \n";
      }

      // This blank line is always emitted, with or without the demo notice.
      strDocContent += " \n";
      // The evaluation row is written only when a norm text exists. It is wrapped to the full
      // width.
      if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
      {
        strFormat = "Evaluation";
        Localizator.Translate("SymbolResult.Text.Evaluation", ref strFormat);
        strFormat += ":";
        strFormat += "   " + _scanresult.Norm;
        strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, 
          _printFont, false, "");
        // A space is appended before the newline, after the wrapped text.
        strDocContent += strFormat + " \n";
      }
        
      // Symbol row: status word, then grade and suffixes, all in the second cell.
      strFormat = "Symbol";
      Localizator.Translate("SymbolResult.Text.Symbol", ref strFormat);
      strFormat += ":";
      strFormat=Functions.FormatString(strFormat,_column_1_Length);
      strFormat += "\t";
      // Every status except Good renders the symbol line in red.
      if (_scanresult.StatusLight != ResultLights.Good)
      {
        // The red marker goes before the status word, so the whole second cell is red.
        strFormat += SpecialSymbols.RedSymbol;
      }

      // Starts as the enum name of NoDecode before translation.
      string lightState = ResultLights.NoDecode.ToString();
      // Only Fail, Good and Warning have their own translation keys. All other states are shown
      // as Fail.
      if (_scanresult.StatusLight == ResultLights.Fail || _scanresult.StatusLight == ResultLights.Good || _scanresult.StatusLight == ResultLights.Warning)
      {
        // The key is built from the status name, e.g. "SymbolResult.Text.Light.Good".
        Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref lightState);
      }
      else
      {
        // States other than Fail, Good and Warning use the Fail key with the NoDecode name as the
        // starting text.
        Localizator.Translate("SymbolResult.Text.Light.Fail", ref lightState);
      }

      // A space follows the status word before any grade.
      strFormat = strFormat + lightState + " ";
      // No grade is shown for Fail. The line ends with "/aperture" and "/light" when present.
      if (_scanresult.StatusLight != ResultLights.Fail)
      {
        if (this._scanresult.IsDPM)
        {
          // DPM results put "DPM " in front of the grade.
          strFormat += "DPM ";
        }

        // One decimal, e.g. 3.5 stays "3.5".
        strFormat +=  this._scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
        if (_scanresult.IsGradeWithAsterisk)
        {
          strFormat +=  ResultNode.UpperAsteriskSymbol;
        }
      }
      // Any non-null aperture is appended as given, after a slash.
      if (_scanresult.Aperture != null)
      {
        strFormat = strFormat + "/" + _scanresult.Aperture;
      }
      if (_scanresult.GetLightSourceString(false).Length > 0)
      {
        // The light source text (false variant) follows after another slash.
        strFormat = strFormat + "/" + _scanresult.GetLightSourceString(false);
      }
      // The large marker on the first cell makes the whole symbol row large and 20 % taller when
      // painted.
      strFormat = SpecialSymbols.LargeSymbol + strFormat;
      strDocContent += strFormat + "\n";

      // A separator follows the symbol row.
      strDocContent += " \n";

      string szError = "";
      // Errors share one counter across the bold and normal passes, so numbering continues from
      // bold to normal errors.
      int errorCounter = 0;
      int warningCounter = 0;
      int infoCounter = 0;
      // V.2.1.0 Error Messages of symbolcheck
      if (_scanresult.ErrorArray.Count > 0)
      {
        // Version-1 list: bold errors first, then other errors, then warnings, each pass walking
        // the whole array.
        szError = "List of Errors";
        Localizator.Translate("SymbolResult.Text.ListOfErrors", ref szError);
        for (int ix = 0; ix < _scanresult.ErrorArray.Count; ix++)
        {
          ErrorMessage aError = _scanresult.ErrorArray[ix];
          if (aError.IsBoldDisplay)
          {
            // The heading is written once, before the first error of either pass.
            if (errorCounter == 0)
            {
              strDocContent += szError + ":\n";
            }
            // The counter is passed as the message index, so entries are numbered in output order.
            strFormat = ResultNode.CreateErrorMessage(aError, errorCounter, _scanresult);
            // Bold errors are both large and red. The large marker must precede the color marker
            // because the paint loop strips them in that order.
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.LargeSymbol+SpecialSymbols.RedSymbol);
            // The wrapped lines are appended as returned, with no extra newline here.
            strDocContent += strFormat;
            errorCounter++;
          }
        }
        // Second pass: plain errors not already printed as bold.
        for (int ix = 0; ix < _scanresult.ErrorArray.Count; ix++)
        {
          ErrorMessage aError = _scanresult.ErrorArray[ix];
          // Bold entries are excluded here, so no error appears twice.
          if (aError.IsError && !aError.IsBoldDisplay)
          {
            if (errorCounter == 0)
            {
              strDocContent += szError + ":\n";
            }
            strFormat = ResultNode.CreateErrorMessage(aError, errorCounter, _scanresult);
            // Plain errors are wrapped with only the red marker.
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.RedSymbol);
            strDocContent += strFormat;
            errorCounter++;
          }
        }
        // Each group gets a trailing blank line only if it produced at least one entry.
        if(errorCounter>0)
        {
          strDocContent += " \n";
        }
        // Third pass: warnings in their own list, regardless of the bold flag.
        for (int ix = 0; ix < _scanresult.ErrorArray.Count; ix++)
        {
          ErrorMessage aError = _scanresult.ErrorArray[ix];
          if (aError.IsWarning)
          {
            if (warningCounter == 0)
            {
              // Warnings restart numbering at 0 with their own counter.
              szError = "List of warnings";
              Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref szError);
              strDocContent += szError + ":\n";
            }
            strFormat = ResultNode.CreateErrorMessage(aError, warningCounter, _scanresult);
            // Warnings are brown.
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.BrownSymbol);
            strDocContent += strFormat;
            warningCounter++;
          }
        }
        if (warningCounter > 0)
        {
          strDocContent += " \n";
        }
      }
      // V.2.1.0 Error Messages of symbolcheck
      else if (_scanresult.ErrorV2Array.Count > 0)
      {
        // The V2 list is used only when the version-1 list is empty, and it adds an info pass.
        szError = "List of Errors";
        Localizator.Translate("SymbolResult.Text.ListOfErrors", ref szError);
        for (int ix = 0; ix < _scanresult.ErrorV2Array.Count; ix++)
        {
          ErrorMessageV2 aError = _scanresult.ErrorV2Array[ix];
          // Bold V2 errors come first, large and red.
          if (aError.IsBoldDisplay)
          {
            if (errorCounter == 0)
            {
              strDocContent += szError + ":\n";
            }
            strFormat = ResultNode.CreateErrorMessageV2(_scanresult, aError, errorCounter);
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.LargeSymbol+SpecialSymbols.RedSymbol);
            strDocContent += strFormat;
            errorCounter++;
          }
        }
        for (int ix = 0; ix < _scanresult.ErrorV2Array.Count; ix++)
        {
          ErrorMessageV2 aError = _scanresult.ErrorV2Array[ix];
          // Plain V2 errors follow, red, numbering on from the bold ones.
          if (aError.IsError && !aError.IsBoldDisplay)
          {
            if (errorCounter == 0)
            {
              strDocContent += szError + ":\n";
            }
            strFormat = ResultNode.CreateErrorMessageV2(_scanresult, aError, errorCounter);
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.RedSymbol);
            strDocContent += strFormat;
            errorCounter++;
          }
        }
        if(errorCounter>0)
        {
          strDocContent += " \n";
        }
        for (int ix = 0; ix < _scanresult.ErrorV2Array.Count; ix++)
        {
          ErrorMessageV2 aError = _scanresult.ErrorV2Array[ix];
          // V2 warnings, brown, numbered from 0.
          if (aError.IsWarning)
          {
            if (warningCounter == 0)
            {
              szError = "List of warnings";
              Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref szError);
              strDocContent += szError + ":\n";
            }
            strFormat = ResultNode.CreateErrorMessageV2(_scanresult, aError, warningCounter);
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.BrownSymbol);
            strDocContent += strFormat;
            warningCounter++;
          }
        }
        if (warningCounter > 0)
        {
          strDocContent += " \n";
        }
        // INFOs in specific order
        for (int ix = 0; ix < _scanresult.ErrorV2Array.Count; ix++)
        {
          ErrorMessageV2 aError = _scanresult.ErrorV2Array[ix];
          // Info messages form a third list, blue, with their own numbering.
          if (aError.IsInfoMsg)
          {
            if (infoCounter == 0)
            {
              szError = "Info";
              Localizator.Translate("SymbolResult.Text.Info", ref szError);
              strDocContent += szError + ":\n";
            }
            strFormat = ResultNode.CreateErrorMessageV2(_scanresult, aError, infoCounter);
            // Blue marks info entries.
            strFormat = Functions.PrintStringWithManyRows(strFormat, tableWidth, _printFont, false, SpecialSymbols.BlueSymbol);
            strDocContent += strFormat;
            infoCounter++;
          }
        }
        if (infoCounter > 0)
        {
          // The info list ends with a separator only if it has entries.
          strDocContent += " \n";
        }
      }

      // A selected grade is shown only when set.
      if (this._scanresult.SelectedGrade != null)
      {
        strFormat = "Selected Grade";
        Localizator.Translate("SymbolResult.Text.SelectedGrade", ref strFormat);
        strFormat += ":";
        strFormat=Functions.FormatString(strFormat,_column_1_Length);
        strFormat += "\t";
        // The value is written as given, with no padding.
        strFormat += _scanresult.SelectedGrade;
        strDocContent += strFormat + "\n";
      }

      // The total grade class row appears only when the class text is set.
      if (this._scanresult.ScanReflectanceProfileClass != null)
      {
        strFormat = "Total grade class";
        Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref strFormat);
        strFormat += ":";
        strFormat=Functions.FormatString(strFormat,_column_1_Length);
        strFormat += "\t";
        // The total grade class turns red for every status except Good.
        if (_scanresult.StatusLight != ResultLights.Good)
        {
          strFormat += SpecialSymbols.RedSymbol;
        }
        // The class text and an optional asterisk follow the optional red marker.
        strFormat +=  _scanresult.ScanReflectanceProfileClass;
        if (_scanresult.IsGradeWithAsterisk)
        {
          strFormat +=  ResultNode.UpperAsteriskSymbol;
        }
        strDocContent += strFormat + "\n";
      }

      // A separator ends the summary part.
      strDocContent += " \n";

      // With shownTable false, only the summary above is returned.
      if (shownTable)
      {
        // Detailed 2D2005 results
        // Scan number
        strFormat = "Scan";
        // Scan header row: "Scan:" then one cell per child scan number, then "[ Average ]", e.g.
        // three children give five cells.
        Localizator.Translate("SymbolResult.Text.Scan", ref strFormat);
        strFormat += ":";
        strFormat = Functions.FormatString(strFormat, _column_1_Length);
        // Reused by every grade row below. Non-2D children become null through the as-cast.
        Scan2DResult childResult = null;
        // One column per child scan, then the Average column in brackets. Every grade row below
        // must emit the same number of tabs so columns line up.
        for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
        {
          strFormat += "\t";
          // Each scan number is padded to column 2 width.
          strFormat += Functions.FormatString(_scanresult.ChildResults[ix].ScanNumber.ToString(), _column_2_Length);
        }
        strFormat += "\t";
        // The header row is not finished yet. The Average cell and the newline follow.
        strDocContent += strFormat;

        strFormat = "Average";
        Localizator.Translate("SymbolResult.Text.Average", ref strFormat);
        // The Average header is padded to column 3 width inside brackets.
        strFormat = Functions.FormatString("[ " + strFormat + " ]", _column_3_Length);
        strDocContent += strFormat + "\n";


        ////////////////////////////////////
        // 2D2005 standard parameters
        strFormat = "Standard parameters";
        Localizator.Translate("SymbolResult.Text.StandardParameter", ref strFormat);
        // The trailing tab and the " \n" below make this a two-cell row, so the paint loop applies
        // the bold marker, which it checks only in multi-cell rows.
        strFormat = SpecialSymbols.BoldSymbol + strFormat + "\t";
        strDocContent += strFormat + " \n";

        // Decode
        if (_scanresult.Decode != null && (((int)_scanresult.DecodeStatus & (int)ResultStatus.Grade) != 0))
        {
          // Decode row: one cell per child, then the bracketed average. It is written only when
          // the decode grade bit is set.
          strFormat = "Decode";
          Localizator.Translate("SymbolResult.Text.Decode", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            // Children that are not Scan2DResult are handled like children without a decode value.
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";

            if (childResult != null && childResult.Decode != null)
            {
              // Decode errors are red. Every other grade is unmarked.
              if (childResult.IsDecodeError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DecodeGradeNumber.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.DecodeGradeNumber.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              // Children missing this value show a red "ND" while ix is below ScanNumber, e.g.
              // ScanNumber 3 with 5 children gives ND at indexes 0 to 2 and blanks at 3 and 4.
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              // Columns past ScanNumber stay blank but keep their width, so the average stays
              // aligned.
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // The average is the last cell. Being bracketed, it is painted black with brackets, e.g.
          // "[ 3.5 ]".
          strFormat += Functions.FormatString("[ " + _scanresult.DecodeGradeNumber.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Symbol Contrast
        if (_scanresult.SymbolContrast != null && !_scanresult.IsDPM && ((int)_scanresult.SymbolContrast.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Symbol contrast applies only to non-DPM results. The DPM counterpart is the cell
          // contrast row below.
          strFormat = "Symbolcontrast";
          Localizator.Translate("SymbolResult.Text.Symbolcontrast", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {

            // Same cell rule as the decode row: red for error or warning, ND up to ScanNumber,
            // blank after.
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.SymbolContrast != null)
            {
              if (childResult.SymbolContrast.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.SymbolContrast.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.SymbolContrast.IsWarning)
              {
                // Warnings are marked red exactly like errors in the per-scan cells.
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.SymbolContrast.Grade.ToString()), _column_2_Length);
              }
              else
              {
                // Grades without error or warning are unmarked, so the paint loop draws them blue.
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.SymbolContrast.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // The average adds the measured value and unit, e.g. "[ 3.0 (value unit) ]".
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.SymbolContrast.Grade.ToString("F1") + " (" +
            _scanresult.SymbolContrast.ValueString + _scanresult.SymbolContrast.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Cell Contrast
        if (_scanresult.CellContrast != null && this._scanresult.IsDPM && ((int)_scanresult.CellContrast.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Cell contrast is shown only for DPM results.
          strFormat = "Cell Contrast";
          Localizator.Translate("SymbolResult.Text.CellContrast", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";

            if (childResult != null && childResult.CellContrast != null)
            {
              if (childResult.CellContrast.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.CellContrast.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.CellContrast.IsWarning)
              {
                // As in the other rows, warnings are red like errors.
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.CellContrast.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.CellContrast.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // The average cell includes value and unit, like symbol contrast.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.CellContrast.Grade.ToString("F1") + " (" +
            _scanresult.CellContrast.ValueString + _scanresult.CellContrast.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Uec
        if (_scanresult.Uec != null && ((int)_scanresult.Uec.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // UEC is shown for both DPM and non-DPM results.
          strFormat = "Unused Error Correction (UEC)";
          Localizator.Translate("SymbolResult.Text.UnUsedErrorCorrection", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.Uec != null)
            {
              if (childResult.Uec.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.Uec.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.Uec.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.Uec.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.Uec.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit in parentheses.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.Uec.Grade.ToString("F1") + " (" +
            _scanresult.Uec.ValueString + _scanresult.Uec.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Modulation
        if (_scanresult.Modulation != null && !_scanresult.IsDPM && ((int)_scanresult.Modulation.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Modulation is the non-DPM counterpart of cell modulation. Its average shows only the
          // grade.
          strFormat = "Modulation";
          Localizator.Translate("SymbolResult.Text.Modulation", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.Modulation != null)
            {
              if (childResult.Modulation.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.Modulation.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.Modulation.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.Modulation.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.Modulation.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // No value is added, only the bracketed grade.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.Modulation.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Cell Modulation
        if (_scanresult.CellModulation != null && this._scanresult.IsDPM && ((int)_scanresult.CellModulation.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Cell modulation appears only for DPM results.
          strFormat = "Cell Modulation";
          Localizator.Translate("SymbolResult.Text.CellModulation", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.CellModulation != null)
            {
              if (childResult.CellModulation.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.CellModulation.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.CellModulation.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.CellModulation.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.CellModulation.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average like modulation.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.CellModulation.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // AN
        if (this._scanresult.AxialNonuniformity != null && ((int)this._scanresult.AxialNonuniformity.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Axial nonuniformity row. Its English default label is just "AN".
          strFormat = "AN";
          Localizator.Translate("SymbolResult.Text.AxialNonuniformity", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.AxialNonuniformity != null)
            {
              if (childResult.AxialNonuniformity.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.AxialNonuniformity.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.AxialNonuniformity.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.AxialNonuniformity.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.AxialNonuniformity.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.AxialNonuniformity.Grade.ToString("F1") + " (" +
            _scanresult.AxialNonuniformity.ValueString + _scanresult.AxialNonuniformity.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // GN
        if (this._scanresult.GridNonuniformity != null && ((int)this._scanresult.GridNonuniformity.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Grid nonuniformity row. Its English default label is just "GN".
          strFormat = "GN";
          Localizator.Translate("SymbolResult.Text.GridNonuniformity", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.GridNonuniformity != null)
            {
              if (childResult.GridNonuniformity.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.GridNonuniformity.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.GridNonuniformity.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.GridNonuniformity.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.GridNonuniformity.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.GridNonuniformity.Grade.ToString("F1") + " (" +
            _scanresult.GridNonuniformity.ValueString + _scanresult.GridNonuniformity.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Fixed Pattern Damage
        if (this._scanresult.FixedPatternDamage != null && ((int)this._scanresult.FixedPatternDamage.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Fixed pattern damage row with a grade-only average.
          strFormat = "Fixed Pattern Damage (FPD)";
          Localizator.Translate("SymbolResult.Text.FixedPatternDamage", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.FixedPatternDamage != null)
            {
              if (childResult.FixedPatternDamage.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.FixedPatternDamage.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.FixedPatternDamage.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.FixedPatternDamage.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.FixedPatternDamage.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.FixedPatternDamage.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // DPM Reflectance
        if (this._scanresult.DpmReflectance != null && ((int)this._scanresult.DpmReflectance.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Minimum reflectance row. Per-scan cells also require the child's own grade bit.
          strFormat = "Minimum Reflectance";
          Localizator.Translate("SymbolResult.Text.DpmReflectance", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            // From here on, a child is shown only if its own Grading bit is set as well. Otherwise
            // it falls to ND or blank.
            if (childResult != null && childResult.DpmReflectance != null && ((int)childResult.DpmReflectance.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.DpmReflectance.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DpmReflectance.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.DpmReflectance.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DpmReflectance.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.DpmReflectance.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // A literal "%" is appended after the unit string.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.DpmReflectance.Grade.ToString("F1") + " (" +
            _scanresult.DpmReflectance.ValueString + _scanresult.DpmReflectance.UnitString + "%) ]", _column_3_Length);
          // Ends the reflectance row.
          strDocContent += strFormat + "\n";
        }

        // Format Information
        if (this._scanresult.FormatInformation != null && ((int)this._scanresult.FormatInformation.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Format information damage row. Children need their own grade bit to show a grade.
          strFormat = "Format Information Damage";
          Localizator.Translate("SymbolResult.Text.FormatInformationDamage", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.FormatInformation != null && ((int)childResult.FormatInformation.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.FormatInformation.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.FormatInformation.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.FormatInformation.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.FormatInformation.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.FormatInformation.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.FormatInformation.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Version Information
        if (this._scanresult.VersionInformation != null && ((int)this._scanresult.VersionInformation.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Version information damage row, same rules as the format information row.
          strFormat = "Version Information Damage";
          Localizator.Translate("SymbolResult.Text.VersionInformationDamage", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.VersionInformation != null && ((int)childResult.VersionInformation.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.VersionInformation.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.VersionInformation.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.VersionInformation.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.VersionInformation.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.VersionInformation.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.VersionInformation.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Reflectance Margin
        if (this._scanresult.ReflectanceMargin != null && ((int)this._scanresult.ReflectanceMargin.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Reflectance margin row, same per-child grade-bit rule.
          strFormat = "Reflectance Margin";
          Localizator.Translate("SymbolResult.Text.ReflectanceMargin", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.ReflectanceMargin != null && ((int)childResult.ReflectanceMargin.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.ReflectanceMargin.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ReflectanceMargin.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.ReflectanceMargin.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ReflectanceMargin.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ReflectanceMargin.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.ReflectanceMargin.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Start Bars
        if (this._scanresult.StartBars != null && ((int)this._scanresult.StartBars.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Start bars row. The error flag only holds the current child's state for the branch
          // below.
          strFormat = "Start Bars";
          Localizator.Translate("SymbolResult.Text.StartBars", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          bool error = false;
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.StartBars != null && ((int)childResult.StartBars.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              // Reassigned for every child that has a graded value.
              error = childResult.StartBars.IsError;
              if (error)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.StartBars.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.StartBars.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.StartBars.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.StartBars.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.StartBars.Grade.ToString("F1") + " ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Contrast Uniformity
        if (this._scanresult.ContrastUniformity != null && ((int)this._scanresult.ContrastUniformity.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Contrast uniformity row with an average that includes value and unit.
          strFormat = "Contrast Uniformity";
          Localizator.Translate("SymbolResult.Text.ContrastUniformity", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.ContrastUniformity != null && ((int)childResult.ContrastUniformity.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.ContrastUniformity.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ContrastUniformity.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.ContrastUniformity.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ContrastUniformity.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ContrastUniformity.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          string valueString = string.Empty;
          // A null value string is shown as empty inside the parentheses, not as "null".
          if (this._scanresult.ContrastUniformity.ValueString != null)
          {
            valueString = this._scanresult.ContrastUniformity.ValueString;
          }
          // E.g. "[ 4.0 ( unit) ]" when the value string is null.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.ContrastUniformity.Grade.ToString("F1") + " (" +
            valueString + _scanresult.ContrastUniformity.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // Print Growth
        if (this._scanresult.PrintGrowth != null && ((int)this._scanresult.PrintGrowth.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Print growth row in the grade table. A separate value row follows after the total
          // grade.
          strFormat = "Print Growth";
          Localizator.Translate("SymbolResult.Text.PrintGrowth", ref strFormat);
          strFormat += ":";
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.PrintGrowth != null && ((int)childResult.PrintGrowth.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.PrintGrowth.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.PrintGrowth.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.PrintGrowth.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.PrintGrowth.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.PrintGrowth.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          string valueString = string.Empty;
          // Same null guard as contrast uniformity.
          if (this._scanresult.PrintGrowth.ValueString != null)
          {
            valueString = this._scanresult.PrintGrowth.ValueString;
          }
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.PrintGrowth.Grade.ToString("F1") + " (" +
            valueString + _scanresult.PrintGrowth.UnitString + ") ]", _column_3_Length);
          strDocContent += strFormat + "\n";
        }

        /////////////////////////////////
        // Optional items
        // Structure Check
        strFormat = "OPTIONAL";
        // The OPTIONAL header opens a group of rows collected in breakCharacter.
        Localizator.Translate("SymbolResult.Text.Optional", ref strFormat);
        // The bold marker plus trailing tab makes a two-cell row, so the paint loop renders it
        // bold.
        strFormat = SpecialSymbols.BoldSymbol + strFormat + "\t";
        // Optional rows collect in breakCharacter, starting with the bold header. They are added
        // to the output only if at least one optional row was written, so a lone header never
        // appears.
        breakCharacter = breakCharacter + strFormat + " \n";

        // Structure check row, written only when its check status has the grade bit.
        if (this._scanresult.StructureCheck != null && ((int)this._scanresult.StructureCheck.CheckStatus & (int)ResultStatus.Grade) != 0)
        {
          // The short label from the result is used as the row label instead of a translated text.
          strFormat = Functions.FormatString(_scanresult.StructureCheck.TextLabelShort + ":", _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            // Only IsError marks red. This row has no warning branch.
            if (childResult != null && childResult.StructureCheck != null)
            {
              if (childResult.StructureCheck.IsError)
              {
                strFormat = strFormat + 
                  SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.StructureCheck.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.StructureCheck.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              // Missing optional results are shown as "N/A" instead of "ND".
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.StructureCheck.Grade.ToString("F1") + " ]", _column_3_Length);
          // Collected, not yet added to the output.
          breakCharacter = breakCharacter + strFormat + "\n";
          // Any optional row sets the flag that releases the collected group.
          hasDataMatrixHeader = true;
        }

        if (this._scanresult.CodeCompare != null && ((int)this._scanresult.CodeCompare.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Code compare row with N/A for missing per-scan results.
          strFormat = "Code Compare";
          Localizator.Translate("SymbolResult.Text.CodeCompare", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.CodeCompare != null)
            {
              // A CodeCompare value of 1 marks the cell red. Every other value is shown normally.
              if (childResult.CodeCompare.Value != 1)
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.CodeCompare.Grade.ToString()), _column_2_Length);
              }
              else
              {
                // Red cell for a compare value of 1.
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.CodeCompare.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.CodeCompare.Grade.ToString("F1") + " ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";
          hasDataMatrixHeader = true;
        }

        if(this._scanresult.ADBResult !=null && ((int)this._scanresult.ADBResult.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Article look-up row. A value-check row may follow it inside the same block.
          strFormat = "Article look up";
          Localizator.Translate("SymbolResult.Text.ADB.LookUp", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.ADBResult != null)
            {
              // Article look-up cells are red when the grade is 0 or below.
              if (childResult.ADBResult.Grade > 0.0f)
              {
                // Positive grades are unmarked. Zero and negative grades are red.
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ADBResult.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ADBResult.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.ADBResult.Grade.ToString("F1") + " ]", _column_3_Length);
          // The look-up row is collected before the optional value-check row.
          breakCharacter = breakCharacter + strFormat + "\n";
          // checkvalue
          if (((int)this._scanresult.ADBResult.ValueStatus & (int)ADBParameterValue.ValueValid_4) != 0)
          {
            // The value-check row is written only when the ValueValid_4 bit is set.
            strFormat = "ADB Value Check";
            Localizator.Translate("SymbolResult.Text.ADB.Value", ref strFormat);
            strFormat += ":";
            strFormat = Functions.FormatString(strFormat, _column_1_Length);
            for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
            {
              childResult = _scanresult.ChildResults[ix] as Scan2DResult;
              strFormat += "\t";
              if (childResult != null && childResult.ADBResult != null)
              {
                // Same rule as the look-up: positive unmarked, otherwise red.
                if (childResult.ADBResult.ValueGrade > 0.0f)
                {
                  strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ADBResult.ValueGrade.ToString()), _column_2_Length);
                }
                else
                {
                  strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ADBResult.ValueGrade.ToString()), _column_2_Length);
                }
              }
              else if (ix <= _scanresult.ScanNumber - 1)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(" ", _column_2_Length);
              }
            }
            strFormat += "\t";
            // Grade-only average of the value check.
            strFormat = strFormat + Functions.FormatString("[ " + _scanresult.ADBResult.ValueGrade.ToString("F1") + " ]", _column_3_Length);
            breakCharacter = breakCharacter + strFormat + "\n";
          }

          // Flag set once for the look-up block, whether or not the value row was added.
          hasDataMatrixHeader = true;
        }

        // Scan link row. The gate uses the Status property of ScanLinkRes.
        if (this._scanresult.ScanLinkRes != null && ((int)this._scanresult.ScanLinkRes.Status & (int)ResultStatus.Grade) != 0)
        {
          // The label text is fixed and not translated.
          strFormat = Functions.FormatString("Scan Link:", _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.ScanLinkRes != null)
            {
              // Only IsError marks the cell red.
              if (!childResult.ScanLinkRes.IsError)
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ScanLinkRes.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ScanLinkRes.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("N/A", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Grade-only average.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.ScanLinkRes.Grade.ToString("F1") + " ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";

          hasDataMatrixHeader = true;
        }

        if (this._scanresult.ModuleSize != null && ((int)this._scanresult.ModuleSize.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Module size row. Missing per-scan results show ND, not N/A.
          strFormat = "ModuleSize";
          Localizator.Translate("SymbolResult.Text.ModuleSize", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          bool error = false;
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.ModuleSize != null && ((int)childResult.ModuleSize.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              // Reassigned per child, like the start bars row.
              error = childResult.ModuleSize.IsError;
              if (error)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ModuleSize.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.ModuleSize.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.ModuleSize.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ModuleSize.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          string valueString = string.Empty;
          if (this._scanresult.ModuleSize.ValueString != null)
          {
            valueString = this._scanresult.ModuleSize.ValueString;
          }
          // Average with value and unit, with a null value string shown as empty.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.ModuleSize.Grade.ToString("F1") + " (" +
            valueString + _scanresult.ModuleSize.UnitString + ") ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";
          hasDataMatrixHeader = true;
        }

        // center offset
        if (this._scanresult.DotCenterOffset != null && this._scanresult.DotCenterOffset.ValueString != null && ((int)this._scanresult.DotCenterOffset.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Dot center offset row, written only when the average has a value string.
          strFormat = "Dot center offset";
          Localizator.Translate("SymbolResult.Text.DotOffset", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.DotCenterOffset != null && ((int)childResult.DotCenterOffset.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.DotCenterOffset.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DotCenterOffset.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.DotCenterOffset.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DotCenterOffset.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.DotCenterOffset.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.DotCenterOffset.Grade.ToString("F1") + " (" +
            _scanresult.DotCenterOffset.ValueString + _scanresult.DotCenterOffset.UnitString + ") ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";
          hasDataMatrixHeader = true;
        }

        // size
        if (this._scanresult.DotSize != null && this._scanresult.DotSize.ValueString != null && ((int)this._scanresult.DotSize.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Dot size row, same conditions as dot center offset.
          strFormat = "Dot size";
          Localizator.Translate("SymbolResult.Text.DotSize", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.DotSize != null && ((int)childResult.DotSize.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.DotSize.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DotSize.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.DotSize.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DotSize.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.DotSize.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.DotSize.Grade.ToString("F1") + " (" +
            _scanresult.DotSize.ValueString + _scanresult.DotSize.UnitString + ") ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";
          hasDataMatrixHeader = true;
        }

        // Ovality
        if (this._scanresult.DotOvality != null && this._scanresult.DotOvality.ValueString != null && ((int)this._scanresult.DotOvality.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Dot ovality row, same conditions as the other dot rows.
          strFormat = "Dot Ovality";
          Localizator.Translate("SymbolResult.Text.DotOvality", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.DotOvality != null && ((int)childResult.DotOvality.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.DotOvality.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DotOvality.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.DotOvality.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.DotOvality.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.DotOvality.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.DotOvality.Grade.ToString("F1") + " (" +
            _scanresult.DotOvality.ValueString + _scanresult.DotOvality.UnitString + ") ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";
          hasDataMatrixHeader = true;
        }

        // Rotation
        if (this._scanresult.AngleOfDistortion != null && this._scanresult.AngleOfDistortion.ValueString != null && ((int)this._scanresult.AngleOfDistortion.ResultStati & (int)ResultStatus.Grade) != 0)
        {
          // Angle of distortion row, the last optional row.
          strFormat = "Angle of distortion";
          Localizator.Translate("SymbolResult.Text.AngleDistortion", ref strFormat);
          strFormat += ":";
          strFormat = Functions.FormatString(strFormat, _column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            if (childResult != null && childResult.AngleOfDistortion != null && ((int)childResult.AngleOfDistortion.ResultStati & (int)ResultStatus.Grade) != 0)
            {
              if (childResult.AngleOfDistortion.IsError)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.AngleOfDistortion.Grade.ToString()), _column_2_Length);
              }
              else if (childResult.AngleOfDistortion.IsWarning)
              {
                strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString(childResult.FormatGrade(childResult.AngleOfDistortion.Grade.ToString()), _column_2_Length);
              }
              else
              {
                strFormat += Functions.FormatString(childResult.FormatGrade(childResult.AngleOfDistortion.Grade.ToString()), _column_2_Length);
              }
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("ND", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          // Average with value and unit.
          strFormat = strFormat + Functions.FormatString("[ " + _scanresult.AngleOfDistortion.Grade.ToString("F1") + " (" +
            _scanresult.AngleOfDistortion.ValueString + _scanresult.AngleOfDistortion.UnitString + ") ]", _column_3_Length);
          breakCharacter = breakCharacter + strFormat + "\n";
          hasDataMatrixHeader = true;
        }

        if (hasDataMatrixHeader)
        {
          // The header and the collected optional rows are added together.
          strDocContent += breakCharacter;
        }

        /////////////////////////////
        // total and print growth
        strDocContent += " \n";
        // Profile row: per-scan class numbers, no average value, drawn large.
        strFormat = "Scan Reflectance Profile";
        Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", ref strFormat);
        strFormat += ":";
        strFormat = Functions.FormatString(strFormat, _column_1_Length);
        for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
        {
          // Children without a class show a red "0" up to ScanNumber, then blanks.
          childResult = _scanresult.ChildResults[ix] as Scan2DResult;
          strFormat += "\t";
          if (childResult != null && childResult.ScanReflectanceProfileClass != null)
          {
            if (childResult.StatusLight != ResultLights.Good)
            {
              // A child whose own status light is not Good gets a red cell.
              strFormat += SpecialSymbols.RedSymbol;
            }
            // Per-scan grades use FormatGrade with 0 decimals. Children missing a class show a red
            // "0" up to ScanNumber.
            strFormat += Functions.FormatString(childResult.FormatGrade(childResult.ScanReflectanceProfileClassNumber, 0, false), _column_2_Length);
          }
          else if (ix <= _scanresult.ScanNumber - 1)
          {
            // Missing class up to ScanNumber gives a red "0".
            strFormat = strFormat + SpecialSymbols.RedSymbol + Functions.FormatString("0", _column_2_Length);
          }
          else
          {
            strFormat += Functions.FormatString(" ", _column_2_Length);
          }
        }
        strFormat += "\t";
        // The last cell is blank padding, keeping the same cell count as the other rows.
        strFormat += Functions.FormatString(" ", _column_3_Length);
        // Large marker on the first cell: the row is painted in the large font and 20 % taller.
        strDocContent += SpecialSymbols.LargeSymbol + strFormat + "\n";
        strDocContent += " \n";

        strFormat = "Total grade class";
        Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref strFormat);

        strFormat += ":";
        // The total grade row reuses the total grade class label.
        strFormat=Functions.FormatString(strFormat,_column_1_Length);
        // Half the scan columns are padded so the total grade sits roughly mid-table, e.g. 5
        // children give 2 blank columns (integer division).
        for (int ix = 0; ix < (_scanresult.ChildResults.Count / 2); ix++)
        {
          // E.g. 4 children give 2 blank cells before the grade.
          strFormat += "\t";
          strFormat += Functions.FormatString(" ", _column_2_Length);
        }
        strFormat += "\t";

        if (_scanresult.StatusLight != ResultLights.Good)
        {
          // A status other than Good makes the total grade red.
          strFormat += SpecialSymbols.RedSymbol;
        }
        // breakCharacter is reused here as a scratch string for the total grade text.
        breakCharacter = this._scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
        if (_scanresult.IsGradeWithAsterisk)
        {
          breakCharacter +=  ResultNode.UpperAsteriskSymbol;
        }
        // The grade is padded to column 3 width, e.g. "3.5" or "3.5" plus asterisk.
        strFormat += Functions.FormatString(breakCharacter, _column_3_Length);
        // Large marker, like the profile row.
        strDocContent += SpecialSymbols.LargeSymbol + strFormat + "\n";
        strDocContent += " \n";

        // V.2.1.3 Printing print growth value
        if (this._scanresult.PrintGrowth != null && this._scanresult.PrintGrowth.ValueString != null)
        {
          // The default label already contains the colon. A translation replaces it whole.
          strFormat = "Print Growth:";
          Localizator.Translate("SymbolResult.Text.PrintGrowth", ref strFormat);
          strFormat=Functions.FormatString(strFormat,_column_1_Length);
          for (int ix = 0; ix < _scanresult.ChildResults.Count; ix++)
          {
            childResult = _scanresult.ChildResults[ix] as Scan2DResult;
            strFormat += "\t";
            // Per-scan cells show "[value unit]" only when the child has a print growth value
            // string.
            if (childResult != null && childResult.PrintGrowth != null && childResult.PrintGrowth.ValueString != null)
            {
              // Per-scan print growth uses the micrometer short unit. The average uses the
              // result's own unit string.
              strFormat += Functions.FormatString("[" + childResult.PrintGrowth.ValueString + segment + "]", _column_2_Length);
            }
            else if (ix <= _scanresult.ScanNumber - 1)
            {
              // "[ND]" carries brackets, so the paint loop draws it black without brackets.
              strFormat += Functions.FormatString("[ND]", _column_2_Length);
            }
            else
            {
              strFormat += Functions.FormatString(" ", _column_2_Length);
            }
          }
          strFormat += "\t";
          string unitText = _scanresult.PrintGrowth.UnitString;
          // The average's brackets make it black in the last cell.
          strFormat +=Functions.FormatString("[" + _scanresult.PrintGrowth.ValueString + unitText + "]",_column_3_Length);
          strDocContent += strFormat + "\n";
        }

        // End V.2.1.3
        strDocContent += " \n";
      }
      // With shownTable false, only the summary part up to the separator after the grade rows is
      // returned.
      return strDocContent;
    }

    /// <summary>
    /// Create ScanLink result image.
    /// </summary>
    /// <param name="graphics"></param>
    /// <param name="locationx">Margin left of the result image.</param>
    /// <param name="locationy">Margin top of the result image.</param>
    /// <param name="maxWidth">Max width for result image.</param>
    /// <param name="drawnFont"></param>
    /// <param name="result"></param>
    /// <param name="resultBitmap"></param>
    /// <returns>Height of the result image.</returns>
    private int CreateScanlinkResultImage(System.Drawing.Graphics graphics, int locationx, int locationy, int maxWidth, Font drawnFont,
      ScanLinkResult result, ref Bitmap resultBitmap)
    {
      // Create a result image for the ScanLink result.

      int height = 0;

      // A cached bitmap of the current culture is reused. Otherwise it is disposed and rebuilt.
      if (resultBitmap != null)
      {
        try
        {
          // A Tag that is missing or not an int throws here. The catch falls through and the
          // bitmap is rebuilt.
          int LCID = (int)resultBitmap.Tag;
          if (LCID == BasicFunctions.GetCurrentCultureInfo().LCID)
          {
            // Image is available
            if (graphics != null)
            {
              graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
            }
            // A cached image of the current culture is drawn if a Graphics is given, and its
            // height is returned without rebuilding.
            return resultBitmap.Height;
          }
        }
        catch { }

        // The caller's reference is disposed and cleared, so a stale-culture image is never kept.
        resultBitmap.Dispose();
        resultBitmap = null;
      }

      // No result gives height 0 and no bitmap, since any old one has already been disposed.
      if (result == null)
      {
        return height;
      }

      // Grid and Header(Text).
      if (result != null)
      {
        try
        {
          // The language is set on the result before its field texts are read.
          result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;
          // With null Fields no bitmap is built, so the caller's reference stays null.
          if (result.Fields != null)
          {
            // The grid is refilled from scratch on every build, so rows never accumulate between
            // calls.
            this.dataGridViewScanlink.Rows.Clear();
            // AutoSize lets the grid grow to fit all rows, so the bitmap taken below includes
            // every row.
            this.dataGridViewScanlink.AutoSize = true;
            DataGridViewRow row = null;
            DataGridViewCell cell = null;

            // Define the bold font with the culture of language.
            Font fontDefault = this.dataGridViewScanlink.DefaultCellStyle.Font;
            // The bold font is derived from the grid's default cell font, not from drawnFont.
            Font fontBold = new Font(fontDefault, FontStyle.Bold);
            // Holds the wrapped text of the current cell.
            string cellValue = "";
            bool error = false;

            // Fill 
            for (int ix = 0; ix < result.Fields.Count; ix++)
            {
              // An error field colors all four cells of its row red.
              error = result.Fields[ix].IsError;

              // Each field becomes one grid row with label, ID, data and comment cells.
              row = new DataGridViewRow();

              // label
              cell = new DataGridViewTextBoxCell();
              // Only the label cell is bold.
              cell.Style.Font = fontBold;
              if (error)
              {
                cell.Style.ForeColor = Color.Red;
              }
              cellValue = result.Fields[ix].Label;
              // Label and data are pre-wrapped to their column widths minus 2 px, so AutoSize rows
              // grow to fit.
              cellValue = Functions.GetManyLinesTextFromLongString(null, cellValue, fontBold,
                ColumnLabel.Width - 2, false, " ");
              cell.Value = cellValue;
              row.Cells.Add(cell);

              // ID
              cell = new DataGridViewTextBoxCell();
              // ID and comment are not pre-wrapped. The grid's own wrap mode handles them.
              cell.Value = result.Fields[ix].ID;
              if (error)
              {
                cell.Style.ForeColor = Color.Red;
              }
              row.Cells.Add(cell);

              // Data
              cell = new DataGridViewTextBoxCell();
              // Data is wrapped to the data column width, measured with the default font.
              cellValue = result.Fields[ix].Data;
              cellValue = Functions.GetManyLinesTextFromLongString(null, cellValue, fontDefault,
                ColumnData.Width - 2, false, " ");
              cell.Value = cellValue;
              if (error)
              {
                cell.Style.ForeColor = Color.Red;
              }
              row.Cells.Add(cell);

              // Comment
              cell = new DataGridViewTextBoxCell();
              cell.Value = result.Fields[ix].Comment;
              if (error)
              {
                cell.Style.ForeColor = Color.Red;
              }
              row.Cells.Add(cell);

              // Rows are added one by one, in field order.
              this.dataGridViewScanlink.Rows.Add(row);
            }

            // Grid's rectangle
            int gridtop = 30;
            // Results at or above Invalid reserve another 30 px, giving a 60 px header, so the
            // error message drawn at y = 30 does not overlap the grid.
            int resultCode = (int)result.Result;
            // Results ranked at or above Error reserve the second 30 px band.
            if (resultCode >= (int)ScanLinkResultType.Error)
            {
              gridtop += 30;
            }

            // The bitmap covers the grid plus the header band. The grid is rendered below the
            // header at gridtop.
            resultBitmap = new Bitmap(this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height + gridtop);
            Rectangle gridrect = new Rectangle(0, gridtop, this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height);
            // DrawToBitmap works because the grid stays Visible, only moved off-screen in the
            // constructor.
            this.dataGridViewScanlink.DrawToBitmap(resultBitmap, gridrect);

            // Draw header
            Graphics resultgr = Graphics.FromImage(resultBitmap);
            // Header font is a bold variant of drawnFont.
            Font fontForHeader = new Font(drawnFont, FontStyle.Bold);

            // The header band is filled ivory over the top gridtop pixels, above the rendered
            // grid.
            resultgr.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, gridtop);

            // ScanLink Header
            string profilestring = "";
            // A non-empty profile adds ", Profile: name" to the header.
            if (result.Profile.Length>0)
            {
              profilestring = ", " + Localizator.Translate("SymbolResult.Text.Profile","Profile") + ": " + result.Profile;
            }
            string headerSL = "Scan Link" + profilestring;
            // The header is drawn 5 px from the top at x 0.
            resultgr.DrawString(headerSL, fontForHeader, Brushes.Black, 0, 5);

            // The pass/fail text starts 30 px after the header text but never before column 2,
            // e.g. (22 + 7) * 12 / 1.12 = 310.
            int x_result = TextRenderer.MeasureText(resultgr, headerSL, fontForHeader).Width + 30;
            int minX = (int)((_column_1_Length + _column_2_Length) * _printFont.Size / _displayFactor);
            // Takes the larger of the two, so short headers still place the status at column 2.
            x_result = Math.Max(x_result, minX);

            // With grading active, Fail and the error message are red; without it they are brown.
            bool errorScanLink = (((int)result.Status & (int)ResultStatus.Grade) != 0);
            // Every result other than Pass shows "Fail".
            if (result.Result != ScanLinkResultType.Pass)
            {
              // Scanlink result - Fail
              string lightState1 = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
              if (errorScanLink)
              {
                resultgr.DrawString(lightState1, fontForHeader, Brushes.Red, x_result, 5);
              }
              else
              {
                // Without grading, Fail is drawn brown.
                resultgr.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), fontForHeader, Brushes.Brown, x_result, 5);
              }
            }
            else
            {
              // Scanlink result - Pass
              string lightState2 = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
              // Pass is always blue.
              resultgr.DrawString(lightState2, fontForHeader, Brushes.Blue, x_result, 5);
            }

            // Other infos below the header
            Font fontInfos = new Font(drawnFont.FontFamily, 12);    // Info is not bold
            // A non-empty error message is drawn at (10, 30) under the header.
            if (result.ErrorMessage.Length > 0)
            {
              resultgr.DrawString(result.ErrorMessage, fontInfos, (errorScanLink) ? Brushes.Red : Brushes.Brown, 10, 30);
            }


            // Releases the Graphics before the bitmap is returned through the ref parameter.
            resultgr.Dispose();

            // The culture is stamped so the cache check above can reuse this bitmap.
            resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
          }

          // On exception the height stays 0 unless a bitmap was already assigned.
          if (resultBitmap != null)
          {
            // Only this path yields a non-zero height.
            height = resultBitmap.Height;
          }
        }
        catch (System.Exception ex)
        {
          // Exceptions are swallowed. A bitmap assigned before the failure is kept but may lack
          // its culture tag.
          ex.ToString();
        }
      }

      // Every caller in this view passes null Graphics, so the bitmap is only produced here, not
      // drawn.
      if (graphics != null && resultBitmap != null)
      {
        graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
      }

      // Callers in this view ignore the return value and read the bitmap's height instead.
      return height;
    }

    /// <summary>
    /// Create short format print document.
    /// </summary>
    /// <returns></returns>
    public PrintDocument CreateShortPrintDocument()
    {
      // Builds the short report document from the current result, the owner's administrative data
      // and comment, and the PRINT settings in user configuration.
      Text2DShortPrintDocument doc = new Text2DShortPrintDocument();
      // IsDemoResult is a bit set: 1 = demo, 2 = pre-release, 3 = both.
      doc.IsDemoResult = 0;
      if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
      {
        // Bit 1 for demo mode.
        doc.IsDemoResult += 1;
      }
      if (_scanresult != null && _scanresult.IsPreRelease)
      {
        // Bit 2 for pre-release, e.g. both give 3.
        doc.IsDemoResult += 2;
      }

      // The result is passed as is. The short document does its own layout.
      doc.ScanResult = _scanresult;

      // Get administrative data and comment.
      if (this.OwnerDocument != null && this.OwnerDocument.Administrative != null)
      {
        // Administrative data and comment are passed only when they exist.
        doc.AdminData = OwnerDocument.Administrative;
      }
      if (this.OwnerDocument != null && this.OwnerDocument.Comment != null)
      {
        doc.UserData = this.OwnerDocument.Comment;
      }

      // Get symbol property.
      try
      {
        // Each print setting falls back to its own default when the attribute is missing or not a
        // boolean. The defaults differ per setting, e.g. contact true, header repeat false.
        doc.IsContactPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
      }
      catch (System.Exception)
      {
        // A missing PRINT node or attribute throws, and the default applies.
        doc.IsContactPrint = true;      //Default setting is TRUE
      }

      // Get header repeat property.
      try
      {
        doc.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
      }
      catch (System.Exception)
      {
        // Header repeat defaults to off.
        doc.IsHeaderRepeat = false;
      }

      // Get repeat filename - footer
      try
      {
        doc.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
      }
      catch (System.Exception)
      {
        // The file name at the footer defaults to on.
        doc.IsFileNameAtFooter = true;
      }

      // Print or not codeword table
      try
      {
        doc.CodeTableShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
      }
      catch
      {
        // The codeword table is printed by default in the short format.
        doc.CodeTableShouldPrint = true;
      }

      // Filename[default ON]
      bool user_fileNamePrint = true;
      try
      {
        user_fileNamePrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
      }
      catch { }

      // Stays empty when file-name printing is off or building the name fails.
      string drawFileName = "";
      bool fileModified = false;
      if (user_fileNamePrint)
      {
        try
        {
          fileModified = false;
          // Builds the displayed file name and reports whether the document is modified.
          drawFileName = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref fileModified);
          doc.IsFileModified = fileModified;
        }
        catch { }
      }
      // The file name text is always set, empty or not.
      doc.FileNameText = drawFileName;

      bool imagePrint = true;
      try
      {
        // Symbol image printing defaults to on.
        imagePrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SYMBOLIMAGE"].Value);
      }
      catch { }
      // Passes the symbol image choice to the document.
      doc.IsPrintSymbol = imagePrint;

      // V.2.1.0 ScanLink print image
      bool imageScanlinkPrint = true;
      try
      {
        // ScanLink printing defaults to on.
        imageScanlinkPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
      }
      catch { }
      if (imageScanlinkPrint)
      {
        // Reading this property may rebuild the ScanLink image in the current culture, which hides
        // and shows this control.
        doc.ImageOfScanLink = this.ScanlinkPrintImage;
      }
      // V.2.1.0 End

      // V.2.1.4 Individual print (ScanReport)
      bool individualPrint = false;
      try
      {
        // Any failure in the individual-scan block leaves individualPrint at whatever was parsed,
        // and histograms added so far are kept.
        individualPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
        // Histograms are gathered only for individual-scan printing.
        if (individualPrint)
        {
          // Print historam?
          IndividualScanDocument iscan = null;
          bool printHistogram = false;
          try
          {
            // Histogram printing defaults to off when unreadable.
            printHistogram = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value);
          }
          catch
          {
          }
          // Only child documents of type IndividualScanDocument contribute histograms, keyed by
          // their result ID.
          for (int docIndex = 0; docIndex < this.OwnerDocument.Documents.Count; docIndex++)
          {
            // Other child document types are skipped by the as-cast.
            iscan = this.OwnerDocument.Documents[docIndex] as IndividualScanDocument;
            
            if (iscan != null)
            {
              if (printHistogram)
              {
                // v2.1.2 Get histogram image for print
                doc.AddHistogramHash(iscan.ScanResultMapping.ResultID, iscan.PrintHistoImage);
              }
            }
          }
        }
      }
      catch
      {
      }
      // The flag is set even if the block above failed part-way.
      doc.IsIndividuellPrint = individualPrint;

      // V.2.1.4 End
      // Document name
      string docuName = this.OwnerDocument.Title;

      // The owner's title becomes the print job name.
      doc.DocumentName = docuName;

      // Returned as a PrintDocument. The caller sets printer and page settings.
      return doc;
    }

    /// <summary>
    /// Create document for print.
    /// </summary>
    /// <returns></returns>
    public PrintDocument CreatePrintDocument()
    {
      // Builds the long report: a header string made of contact plus measurement header, and a
      // body string of the remaining sections.
      TextPrintDocument doc = new TextPrintDocument();
      // The version line is always included in the long report.
      bool user_versionPrint = true;
      // Contact data is printed in the long format only if the COMPANY setting parses as true. The
      // short format defaults it to true.
      bool user_companyPrint = false;
      // Same demo and pre-release bits as in the short report.
      doc.IsDemoResult = 0;
      if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
      {
        doc.IsDemoResult += 1;
      }
      if (_scanresult != null && _scanresult.IsPreRelease)
      {
        doc.IsDemoResult += 2;
      }

      try
      {
        // Contact printing stays off when the setting is missing.
        user_companyPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
      }
      catch (System.Exception)
      {
      }

      bool user_fileNamePrint = true;
      try
      {
        // File-name printing defaults to on.
        user_fileNamePrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
      }
      catch { }

      // CreateContact and CreateHeader run after the print language has been switched by the
      // callers, so their texts are in the print culture.
      doc.HeaderString = CreateContact(OwnerDocument.Administrative, 
        user_versionPrint, user_companyPrint, user_fileNamePrint)
         + CreateHeader();

      // Should print repeated header
      try
      {
        // Header repeat defaults to off.
        doc.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
      }
      catch (System.Exception)
      {
        doc.IsHeaderRepeat = false;
      }

      // Print repeated filename - footer
      try
      {
        // Footer file name defaults to on.
        doc.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
      }
      catch (System.Exception)
      {
        doc.IsFileNameAtFooter = true;
      }

      // The ref count from CreateHumanReadable is not used here.
      int linesOfString = 0;
      // This order differs from the screen: human-readable content, structure, database, comment,
      // then the table.
      doc.PrintString = CreateHumanReadable(ref linesOfString) + CreateStructureCheckInfo() + CreateADBInfo();

      // The comment is rebuilt fresh for print instead of reusing the cached screen text.
      doc.PrintString = doc.PrintString + ReloadComment() + CreateCenAnsiTable(true);

      // Print or not codeword table
      bool user_codewordPrint = false;
      try
      {
        user_codewordPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
      }
      catch
      {
      }
      if (user_codewordPrint)
      {
        // The scan result is passed only when the codeword table is requested, and that option
        // defaults to off here.
        doc.ScanResult = _scanresult;
        // Tells the document to print the codeword table from the result passed above.
        doc.CodeWordShouldPrint = true;
      }

      // V.2.1.0 ScanLink print image
      bool user_scanlink_print = true;
      try
      {
        // ScanLink image printing defaults to on.
        user_scanlink_print = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
      }
      catch { }
      if (user_scanlink_print)
      {
        // Reading the property may rebuild the image in the print language set by the caller.
        doc.ImageOfScanlink = this.ScanlinkPrintImage;
      }

      // Document name
      string docuName = this.OwnerDocument.Title;
      // The owner's title names the print job.
      doc.DocumentName = docuName;

      // Identifies the report layout to the print document.
      doc.ViewType = "MultiReport2D";
      return doc;
    }

    /// <summary>
    /// Display print dialog and print.
    /// </summary>
    public void ShowPrintDialog()
    {
      // Collects both the settings-save message and any print error, shown together at the end.
      string exceptionMsg = "";
      try
      {
        // switch to LCID for print
        BasicFunctions.SetPrintLanguageSetting();
        PrintDialog pd = new PrintDialog();
        bool user_longformat = false;
        try
        {
          // The short report is the default when LONGFORMAT is missing or invalid.
          user_longformat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
        }
        catch
        {
        }
        PrintDocument doc = null;

        // Print short report or long report.
        if (!user_longformat)
        {
          // The report is built before the dialog, so it reflects the state at that moment.
          doc = CreateShortPrintDocument();
        }
        else
        {
          doc = CreatePrintDocument();
        }

        // Loads the stored printer settings into PrinterSettingHelper.MyPrinterSetting.
        PrinterSettingHelper.ReadSetting();

        pd.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
        // Cancel skips saving and printing. The language is still restored in finally.
        if (pd.ShowDialog(this) == DialogResult.OK)
        {
          // Printer settings are saved only after OK. A failed save only prefixes a message;
          // printing still continues.
          PrinterSettingHelper.MyPrinterSetting = pd.PrinterSettings;
          bool hasActiveInstance = false;
          // The result only decides whether an error message is added.
          bool isSaved = PrinterSettingHelper.SaveSetting(ref hasActiveInstance);
          if (!isSaved)
          {
            exceptionMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
            exceptionMsg += "\n\n";
          }

          // The chosen printer settings are applied to the document, then the stored page
          // settings.
          doc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
          PrinterSettingHelper.ReadPageSetting(ref doc);
          // Printing happens synchronously inside the try, still in the print language.
          doc.Print();
        }
      }
      catch (System.Exception ex)
      {
        Debugging.DebugTranswin32("Printing error: " + ex.ToString());
        // Appended with +=, so a preceding save message stays in front.
        exceptionMsg += Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
      }
      finally
      {
        // Back to current LCID
        BasicFunctions.SetBackPrintLanguageSetting();
        // An empty message means the dialog was cancelled or printing succeeded with settings
        // saved.
        if (exceptionMsg.Length > 0)
        {
          // Save and print errors are reported together in one message after the language is
          // restored.
          OwnerDocument.DocumentManager.ShowErrorMessage(null, exceptionMsg, MessageTypes.Error, false);
        }
      }
    }

    /// <summary>
    /// Print.
    /// </summary>
    public void Print()
    {
      // Prints directly with the stored printer and page settings, in the print language.
      string exceptionMsg = "";
      try
      {
        // switch to LCID for print
        BasicFunctions.SetPrintLanguageSetting();

        bool user_longformat = false;
        try
        {
          // Short format by default.
          user_longformat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
        }
        catch
        {
        }
        PrintDocument doc = null;

        // Print short report or long report.
        if (!user_longformat)
        {
          doc = CreateShortPrintDocument();
        }
        else
        {
          doc = CreatePrintDocument();
        }

        // Loads the stored printer settings first.
        Verifier.Device.PrinterSettingHelper.ReadSetting();
        // This prints directly with the stored printer settings, without a dialog.
        doc.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
        // Page settings are applied from storage as well.
        Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref doc);
        doc.Print();
      }
      catch (System.Exception ex)
      {
        Debugging.DebugTranswin32("Printing error: " + ex.ToString());
        // Plain assignment, since no earlier message can exist on this path.
        exceptionMsg = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
      }
      finally
      {
        // Back to current LCID
        BasicFunctions.SetBackPrintLanguageSetting();
        if (exceptionMsg.Length > 0)
        {
          // The error is shown after the language has been restored.
          OwnerDocument.DocumentManager.ShowErrorMessage(null, exceptionMsg, MessageTypes.Error, false);
        }
      }
    }

    /// <summary>
    /// Display print preview dialog and print.
    /// </summary>
    public void ShowPrintPreviewDialog()
    {
      // Shows the selected report in a modal preview built with the stored printer settings.
      string exceptionMsg = "";
      try
      {
        // switch to LCID for print
        BasicFunctions.SetPrintLanguageSetting();
        bool user_longformat = false;
        try
        {
          // Short format by default.
          user_longformat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
        }
        catch
        {
        }
        PrintDocument doc = null;

        // Print short report or long report.
        if (!user_longformat)
        {
          doc = CreateShortPrintDocument();
        }
        else
        {
          doc = CreatePrintDocument();
        }

        // A fresh preview dialog per call.
        PrintPreviewDialog pp = new PrintPreviewDialog();

        PrinterSettingHelper.ReadSetting();

        // Stored printer and page settings are applied before the preview renders.
        doc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
        PrinterSettingHelper.ReadPageSetting(ref doc);
        pp.Document = doc;
        // Modal, so the finally block restores the language only after the preview closes, and
        // printing from the preview still uses the print language.
        pp.ShowDialog(this);
      }
      catch (System.Exception ex)
      {
        Debugging.DebugTranswin32("Printing error: " + ex.ToString());
        // Preview failures use their own message ID.
        exceptionMsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + ex.Message);
      }
      finally
      {
        // Back to current LCID
        BasicFunctions.SetBackPrintLanguageSetting();
        // Shown after the language has been restored.
        if (exceptionMsg.Length > 0)
        {
          OwnerDocument.DocumentManager.ShowErrorMessage(null, exceptionMsg, MessageTypes.Error, false);
        }
      }
    }

    /// <summary>
    /// Print captured screen.
    /// </summary>
    public void PrintCaptureScreen()
    {
      // Delegates to Print, so the text report is printed directly with stored settings.
      this.Print();
    }

    /// <summary>
    /// Export data into a txt file.
    /// </summary>
    /// <returns>Report for saving.</returns>
    public string ToText()
    {
      // Builds plain text from the cached section strings. It needs a prior Reload to have
      // content.
      string line = "";
      string text = "";
      // The text export orders the sections contact, header, structure, database, content,
      // comment, table, which differs from the screen order.
      string printString = _contactString + _header + _structureinfoString + _adbinfoString + _codeContent + _commentString + _ansiTable;
      StringReader printReader = new StringReader(printString);
      do
      {
        // Null ends the loop after the last line.
        line = printReader.ReadLine();
        if (line != null)
        {
          // All markup prefixes are stripped so the text file holds plain content.
          line = line.Replace(SpecialSymbols.RedSymbol, string.Empty);
          line = line.Replace(SpecialSymbols.BlueSymbol, string.Empty);
          line = line.Replace(SpecialSymbols.BoldSymbol, string.Empty);
          line = line.Replace(SpecialSymbols.BrownSymbol, string.Empty);
          line = line.Replace(SpecialSymbols.LargeSymbol, string.Empty);
          line = line.Replace(SpecialSymbols.SmallSymbol, string.Empty);
          line = line.Replace(SpecialSymbols.TableSymbol, string.Empty);
          // Receives the line content that GetFormatString extracts.
          string payload = "";
          try
          {
            // If GetFormatString throws, payload stays empty and the line is written blank.
            SpecialSymbol.GetFormatString(line, ref payload);
          }
          catch (System.Exception ex)
          {
            ex.ToString();
          }
          // The line is replaced by the extracted payload, not by the stripped line itself.
          line = payload;
          // Lines end with "\n" only.
          text = text + line + "\n";
        }

      } while (line != null);
      // Returns an empty string when no section has been built.
      return text;
    }

    /// <summary>
    /// Reload document
    /// </summary>
    public override void Reload()
    {
      // Any exception in the rebuild is swallowed, leaving previously cached strings in place, and
      // Show still runs.
      try
      {
        int nPaintHeight = 0;
        string aLine = "";
        string strDocContent = string.Empty;
        // No owner means nothing to load.
        if (OwnerDocument == null)
        {
          // There is nothing to show without a scan or individual-scan owner with a 2D result.
          // These early returns happen before Hide, so visibility is left unchanged.
          return;
        }
        if (OwnerDocument is ScanDocument)
        {
          // Non-2D results yield null through the as-cast and are handled by the check below.
          _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping as Scan2DResult;
        }
        else if (OwnerDocument is IndividualScanDocument)
        {
          _scanresult = (OwnerDocument as IndividualScanDocument).ScanResultMapping as Scan2DResult;
        }
        else
        {
          return;
        }
        // Owners without a 2D result leave the previous content untouched.
        if (_scanresult == null)
        {
          return;
        }

        // Hiding during the rebuild avoids painting half-built content. Show at the end also fires
        // the VisibleChanged handler.
        this.Hide();
        float dpix = GetDpiX();
        // At the default DPI the widths are left as they are.
        if (dpix != _defaultDpi)
        {
          // E.g. a DPI 1.5 times _defaultDpi gives factor 1.5.
          float factor = dpix / _defaultDpi;
          // Scaling is applied only when the DPI factor differs from the one stored, so repeated
          // reloads at the same DPI do not rescale.
          if (this._dpiFactorX != factor)
          {
            this._dpiFactorX = factor;
            // Scales the current values, not the initial ones, e.g. 22 * 1.5 = 33.
            _column_1_Length = (int)(_column_1_Length * factor);
            _column_2_Length = (int)(_column_2_Length * factor);
            _column_Multi_2_Length = (int)(_column_Multi_2_Length * factor);
            _column_3_Length = (int)(_column_3_Length * factor);
            _nMarginX = (int)(_nMarginX * factor);
          }
        }

        // The Y factor is handled on its own and scales row height and codeword table height.
        dpix = GetDpiY();
        if (dpix != _defaultDpi)
        {
          float factor = dpix / _defaultDpi;
          if (this._dpiFactorY != factor)
          {
            this._dpiFactorY = factor;
            // E.g. 20 * 1.5 = 30 px per row.
            _rowSize = (int)(_rowSize * factor);
            _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * factor);
          }
        }

        // Example at default DPI: 40 + (22 + 7 + 20 + 20) * 12 / 1.12 = 40 + 739 = 779 px.
        nChartWidth = _nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);

        // Updates the caption first, before the section strings.
        ReloadTitel();

        // Reload always builds the full contact, version, company and file name included.
        _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);

        // The header follows the contact in both the paint and height-count concatenations.
        _header = CreateHeader();

        int linesOfString = 0;
        // linesOfString feeds the extra height for large rows below.
        _codeContent = CreateHumanReadable(ref linesOfString);

        // Structure check text comes after the code content on screen.
        _structureinfoString = CreateStructureCheckInfo();

        // Database block text.
        _adbinfoString = CreateADBInfo();

        // The comment is built after the other sections, and every section must be rebuilt before
        // the line count below.
        _commentString = ReloadComment();

        // The full grade table is always shown on screen.
        _ansiTable = CreateCenAnsiTable(true);

        StringReader printReader;
        // Same order as the paint handler, so the line count matches what is painted.
        strDocContent = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString + _ansiTable;
        printReader = new StringReader(strDocContent);
        aLine = "";
        do
        {
          aLine = printReader.ReadLine();

          if (aLine != null)
          {
            // Each non-null line is one row at the base row height.
            nPaintHeight++;
          }
        } while (aLine != null);
        // Ten extra rows of slack below the text.
        nPaintHeight += 10;

        // A null Graphics only measures the codeword table height.
        int nCtHeight = Single2DTextView.CreateCodeWordTable(null, _nMarginX, 0, nChartWidth, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, true);

        // V.2.1.0 ScanLink try to reload image
        if (this._scanLinkImage != null)
        {
          // The screen ScanLink image is always rebuilt on reload, because the results or the
          // culture may have changed.
          this._scanLinkImage.Dispose();
          this._scanLinkImage = null;
        }
        
        // Results without ScanLink data leave the screen image null.
        if (this._scanresult.ScanLinkRes != null)
        {
          // Rebuilt into _scanLinkImage, which was just disposed and cleared.
          CreateScanlinkResultImage(null, _nMarginX, 0, nChartWidth, _printFont, this._scanresult.ScanLinkRes, ref _scanLinkImage);
          if(this._scanLinkImage != null)
          {
            // The image height plus 20 px is added to the space reserved below the text.
            nCtHeight += this._scanLinkImage.Height + 20;
          }
        }
        // V.2.1.0 End

        panelDocument.Width=Math.Max(panelDocument.Width,(nChartWidth + 30));
        // Height = lines * row size + 20 % extra for the large human-readable rows + tables + 150
        // px, e.g. 60 * 20 + 2 * 20 * 0.2 + 300 + 150 = 1658.
        panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width,
          nPaintHeight * _rowSize + (int)(linesOfString * _rowSize * 0.2f) + nCtHeight + 150);

        // Gives focus to the rebuilt document panel.
        panelDocument.Select();
      }
      catch
      { }
      // Runs after success and after a caught failure. Early returns above skip it.
      this.Show();
    }

    /// <summary>
    /// Reload comment.
    /// </summary>
    /// <returns></returns>
    private string ReloadComment()
    {
      // Formats the owner's comment through a temporary UserComment and returns its text with the
      // blue marker.
      string commentString = "";
      if (OwnerDocument != null && OwnerDocument.Comment != null)
      {
        // The UserComment instance is used only to turn the comment into text and is not shown.
        UserComment tempView = new UserComment();
        tempView.Comment = OwnerDocument.Comment;
        // This dereferences _scanresult, so it needs a loaded result whenever a comment exists.
        tempView.IsGS1Code = Functions.IsGS1Code(_scanresult.Symbology);
        tempView.Reload();
        // Full table width, e.g. 739 px, for wrapping the comment.
        int tableWidth = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
        // Blue marker lines make the comment paint blue.
        commentString = tempView.ToText(_printFont, SpecialSymbols.BlueSymbol, tableWidth);
      }
      else
      {
        // No owner or no comment gives an empty section.
        commentString = string.Empty;
      }
      return commentString;
    }

    /// <summary>
    /// Sets the caption to the owner's title, prefixed with the not-saved symbol when the document
    /// is modified.
    /// </summary>
    private void ReloadTitel()
    {
      if (this.OwnerDocument != null)
      {
        // Without an owner the caption keeps its previous text.
        labelCaption.Text = this.OwnerDocument.Title;
      }

      try
      {
        bool isModified = false;
        // Only the modified flag is used. A modified file gets the not-saved symbol in front of
        // the title.
        Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isModified);
        // Only a modified document gets the prefix.
        if (isModified)
        {
          // The symbol is placed in front of the title.
          labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
        }
      }
      catch { }
    }

    /// <summary>
    /// Respalce result.
    /// </summary>
    private void ReloadResultData()
    {
      // Drops the cached print image, so the next print rebuilds it from the new result even in
      // the same culture.
      if (_scanLinkPrintImage != null)
      {
        _scanLinkPrintImage.Dispose();
        _scanLinkPrintImage = null;
      }
      // Reload rebuilds the screen image and all sections from the new result.
      this.Reload();
    }
    #endregion

    #region  Resource Release
    /// <summary>
    /// Release component recources.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Managed cleanup only when disposing explicitly. The base class handles the rest.
      if (disposing)
      {
        // Handlers are removed only while an owner reference exists.
        if (OwnerDocument != null)
        {
          // Handlers are removed from the same owner they were attached to in Load, before the
          // reference is cleared.
          OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
          // Detaches the culture handler.
          OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_CultureModified);
          OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
          // The result-change handler is removed for the same two owner types it was added for.
          if (OwnerDocument is ScanDocument)
          {
            (OwnerDocument as ScanDocument).ResultDataModified -= new DocumentEventHandler(Multi2DTextView_ResultDataModified);
          }
          else if (OwnerDocument is IndividualScanDocument)
          {
            (OwnerDocument as IndividualScanDocument).ResultDataModified -= new DocumentEventHandler(Multi2DTextView_ResultDataModified);
          }
          // Clearing the owner makes later Reload calls return early.
          OwnerDocument = null;
        }
        if (components != null)
        {
          // Disposes designer components.
          components.Dispose();
        }
        // The view drops the scan result it holds, which the document owns.
        _scanresult = null;

        // The screen image is disposed if present and always cleared.
        if (this._scanLinkImage != null)
        {
          _scanLinkImage.Dispose();
        }
        // Cleared even when no image existed.
        _scanLinkImage = null;

        if (this._scanLinkPrintImage != null)
        {
          // The cached print image is released as well.
          _scanLinkPrintImage.Dispose();
          _scanLinkPrintImage = null;
        }
      }
      // Base disposal runs for both disposing and finalizer paths.
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      this.labelCaption = new System.Windows.Forms.Label();
      this.panelFrame = new System.Windows.Forms.UserControl();
      this.panelDocument = new System.Windows.Forms.UserControl();
      this.dataGridViewScanlink = new System.Windows.Forms.DataGridView();
      this.ColumnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnData = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.panelFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).BeginInit();
      this.SuspendLayout();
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
      this.labelCaption.Size = new System.Drawing.Size(1162, 24);
      this.labelCaption.TabIndex = 0;
      this.labelCaption.Text = "##";
      // 
      // panelFrame
      // 
      this.panelFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelFrame.AutoScroll = true;
      this.panelFrame.BackColor = System.Drawing.Color.Ivory;
      this.panelFrame.Controls.Add(this.panelDocument);
      this.panelFrame.Location = new System.Drawing.Point(3, 33);
      this.panelFrame.Name = "panelFrame";
      this.panelFrame.Size = new System.Drawing.Size(800, 524);
      this.panelFrame.TabIndex = 1;
      // 
      // panelDocument
      // 
      this.panelDocument.BackColor = System.Drawing.Color.Ivory;
      this.panelDocument.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.panelDocument.Location = new System.Drawing.Point(3, 3);
      this.panelDocument.Name = "panelDocument";
      this.panelDocument.Size = new System.Drawing.Size(900, 800);
      this.panelDocument.TabIndex = 0;
      this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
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
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.Color.Ivory;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Ivory;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewScanlink.DefaultCellStyle = dataGridViewCellStyle4;
      this.dataGridViewScanlink.Location = new System.Drawing.Point(80, 361);
      this.dataGridViewScanlink.MultiSelect = false;
      this.dataGridViewScanlink.Name = "dataGridViewScanlink";
      this.dataGridViewScanlink.ReadOnly = true;
      this.dataGridViewScanlink.RowHeadersVisible = false;
      this.dataGridViewScanlink.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewScanlink.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dataGridViewScanlink.Size = new System.Drawing.Size(700, 78);
      this.dataGridViewScanlink.TabIndex = 33;
      this.dataGridViewScanlink.Visible = false;
      // 
      // ColumnLabel
      // 
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ColumnLabel.DefaultCellStyle = dataGridViewCellStyle2;
      this.ColumnLabel.HeaderText = "";
      this.ColumnLabel.MinimumWidth = 165;
      this.ColumnLabel.Name = "ColumnLabel";
      this.ColumnLabel.ReadOnly = true;
      this.ColumnLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.ColumnLabel.Width = 165;
      // 
      // ColumnID
      // 
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ColumnID.DefaultCellStyle = dataGridViewCellStyle3;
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
      // Multi2DTextView
      // 
      this.Controls.Add(this.dataGridViewScanlink);
      this.Controls.Add(this.panelFrame);
      this.Controls.Add(this.labelCaption);
      this.Name = "Multi2DTextView";
      this.Size = new System.Drawing.Size(806, 560);
      this.Load += new System.EventHandler(this.Multi2DTextView_Load);
      this.VisibleChanged += new System.EventHandler(this.Multi2DTextView_VisibleChanged);
      this.panelFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
