/*
 * Renders a two-dimensional scan result as a text report on a scrolling panel and builds print
 * documents and a plain-text export from the same content. Reload takes the result from the owning
 * document, rescales column widths, margin and row height for the screen dpi, and rebuilds a set
 * of section strings whose lines hold tab-separated columns and SpecialSymbols markers. It then
 * measures the codeword tables, the scan-link bitmap and the scan picture to size the panel.
 * panelDocument_Paint reads the same sections line by line, chooses layout and colour from the
 * column count and markers, and draws the tables and images below the text. Document events
 * attached on Load and detached in Dispose trigger rebuilds, and the print methods read the PRINT
 * settings to choose the short or the long document.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using Verifier.Device;
using Verifier.SymbolResult;
using static Verifier.SymbolResult.ParameterADB;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;

namespace Verifier.Controls
{
   /// <summary>
   /// This control display the data in a text view
   /// </summary>
   internal class CrossRowTextView : ViewBase, IView, IViewPrint
   {
      #region Private variables

      /// <summary>
      /// Width in characters of one per-scan cell in the ISO table lines and the codeword row
      /// labels. The painter turns it into pixels as this value times the font size, so a cell is
      /// 36 px at 12 pt, and Reload multiplies it by the horizontal dpi factor when that factor
      /// changes.
      /// </summary>
      private int _column_Multi_2_Length = 3;  // Number of lentgh for column hex code of codewords 
      /// <summary>
      /// Width in characters of the label column. Every label in the report is padded to it through
      /// FormatString, and the painter converts it to pixels as length times font size over
      /// _displayFactor. Reload scales this and the other column lengths in place when the dpi
      /// differs from the default.
      /// </summary>
      private int _column_1_Length = 25; // Number of lentgh for column frist
      /// <summary>
      /// Columns 2 to 5 hold, in order, the left value, the right value, the tolerance and the
      /// grade of a parameter row built by FormatOneRow. The painter right-aligns each of them at
      /// the running sum of the column widths, so changing one of these lengths moves every column
      /// to its right.
      /// </summary>
      private int _column_2_Length = 5;  // Number of lentgh for column second
      private int _column_3_Length = 10; // Number of lentgh for column third
      /// <summary>
      /// The tolerance column is the widest value column because it holds text such as a minimum
      /// and maximum with units.
      /// </summary>
      private int _column_4_Length = 17; // Number of lentgh for column fourth
      private int _column_5_Length = 3;  // Number of lenth for column fifth
      /// <summary>
      /// Pixel width of one report line. It starts at 600 and Reload sets it to the left margin
      /// plus all five column widths. It is the wrap limit handed to both codeword tables and the
      /// scan-link image.
      /// </summary>
      private int _lineSize = 600; // Size of line maximal

      /// <summary>
      /// Divisor used wherever a character count times the font size is turned into pixels;
      /// changing it shifts every column position and every wrap width in the report together.
      /// </summary>
      private float _displayFactor = 1.12f; // Correction factor of displaywise and printwise
      /// <summary>
      /// Left edge in pixels of the text, the codeword tables, the scan-link image and the scan
      /// picture. Reload multiplies it by the horizontal dpi factor when the factor changes.
      /// </summary>
      private int _nMarginX = 40; // Marginx
      /// <summary>
      /// Y position of the first text line in paint; unlike the left margin it is not changed by
      /// the dpi scaling in Reload.
      /// </summary>
      private int _nMarginY = 40; // Marginy
      /// <summary>
      /// Height of one normal text line in pixels; lines with the large marker use 1.2 times this
      /// value. Reload multiplies it by the vertical dpi factor, and the panel height and the scan
      /// picture layout are both computed from it.
      /// </summary>
      private int _rowSize = 20; // Size of one row
      /// <summary>
      /// All column pixel widths are derived from this font's Size, so a different size changes the
      /// whole layout on the next paint and the next Reload.
      /// </summary>
      private Font _printFont; // Print font

      /// <summary>
      /// Each string from here down is one section of the report, rebuilt by Reload and
      /// concatenated by paint, Reload and ToText. Their lines are split on tabs for column layout
      /// and may begin with markers from SpecialSymbols that select font and colour.
      /// </summary>
      private string _contactString = string.Empty;// Contact string
      private string _header = string.Empty; // Header
      private string _codeContent = string.Empty; // Code humanreadable
      private string _ansiTable = string.Empty; // Table string
      private string _symbolInfo = string.Empty; // Symbol info
      private string _commentString = string.Empty; // User comment
      private string _structureinfoString = string.Empty; // Structure info 
      private string _adbinfoString = string.Empty; // ADB info

      /// <summary>
      /// Standard evaluation section built by CreateCenAnsiSingleEval: overall symbol line, error
      /// and warning lists, grades and the parameter rows.
      /// </summary>
      private string _isoString = string.Empty;
      /// <summary>
      /// Optional section built by CreateTraditionalSingleEval, holding the structure check, code
      /// compare, scan-link and Z-module rows.
      /// </summary>
      private string _traditionalShort = string.Empty;

      /// <summary>
      /// Taken by Reload from the owning document's result mapping. Most text builders return an
      /// empty string while it is null, and paint skips the banners and the picture.
      /// </summary>
      private SymbolResult.Scan2DResult _scanresult = null; // Source data

      /// <summary>
      /// Reference taken from the result in Reload. Paint draws it through CreateReflectanceGraph
      /// and the print documents receive it for the symbol picture.
      /// </summary>
      private Image _scanImage = null; // Scan image

      /// <summary>
      /// Bitmap of the scan-link grid with its caption, built during Reload and drawn by paint
      /// below the codeword tables. Reload disposes and rebuilds it each time.
      /// </summary>
      private Bitmap _scanLinkImage = null; // Scanlink Image of display

      /// <summary>
      /// Separate scan-link bitmap for printing, built on demand by ScanlinkPrintImage. Its Tag
      /// holds the culture LCID it was built for, which decides whether it can be reused.
      /// </summary>
      private Bitmap _scanLinkPrintImage = null;  // Scanlink Image of print

      /// <summary>
      /// Drawn size of the scan picture in hundredths of an inch, computed and clamped in Reload;
      /// paint and the height measurement both use these values rather than the image's pixel size.
      /// </summary>
      private float _printedImageWidth;
      private float _printedImageHeight;

      #endregion

      #region Component Designer generated code

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label labelCaption;
      private System.Windows.Forms.UserControl panelFrame;
      private System.Windows.Forms.UserControl panelDocument;
      /// <summary>
      /// This grid never shows data on screen; it is filled by CreateScanlinkResultImage and
      /// captured with DrawToBitmap, so its column widths and fonts set the look of the scan-link
      /// image.
      /// </summary>
      private System.Windows.Forms.DataGridView dataGridViewScanlink;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabel;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnData;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;

      /// <summary> 
      /// Required method for Designer support
      /// </summary>
      private void InitializeComponent()
      {
         System.Windows.Forms.DataGridViewCellStyle alternatingRowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle labelCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle idCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle commentCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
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
         this.labelCaption.Size = new System.Drawing.Size(702, 24);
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
         this.panelFrame.Size = new System.Drawing.Size(689, 525);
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
         alternatingRowsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         alternatingRowsCellStyle.BackColor = System.Drawing.Color.Ivory;
         alternatingRowsCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         alternatingRowsCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         alternatingRowsCellStyle.SelectionBackColor = System.Drawing.Color.Ivory;
         alternatingRowsCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
         alternatingRowsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.dataGridViewScanlink.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
         this.dataGridViewScanlink.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
         this.dataGridViewScanlink.BackgroundColor = System.Drawing.Color.Ivory;
         this.dataGridViewScanlink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewScanlink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabel,
            this.ColumnID,
            this.ColumnData,
            this.ColumnComment});
         defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         defaultCellStyle.BackColor = System.Drawing.Color.Ivory;
         defaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         defaultCellStyle.SelectionBackColor = System.Drawing.Color.Ivory;
         defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
         defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.dataGridViewScanlink.DefaultCellStyle = defaultCellStyle;
         this.dataGridViewScanlink.Location = new System.Drawing.Point(22, 409);
         this.dataGridViewScanlink.MultiSelect = false;
         this.dataGridViewScanlink.Name = "dataGridViewScanlink";
         this.dataGridViewScanlink.ReadOnly = true;
         this.dataGridViewScanlink.RowHeadersVisible = false;
         this.dataGridViewScanlink.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.dataGridViewScanlink.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.dataGridViewScanlink.Size = new System.Drawing.Size(700, 78);
         this.dataGridViewScanlink.TabIndex = 32;
         this.dataGridViewScanlink.Visible = false;
         // 
         // ColumnLabel
         // 
         labelCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ColumnLabel.DefaultCellStyle = labelCellStyle;
         this.ColumnLabel.HeaderText = "";
         this.ColumnLabel.MinimumWidth = 165;
         this.ColumnLabel.Name = "ColumnLabel";
         this.ColumnLabel.ReadOnly = true;
         this.ColumnLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnLabel.Width = 165;
         // 
         // ColumnID
         // 
         idCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ColumnID.DefaultCellStyle = idCellStyle;
         this.ColumnID.HeaderText = "ID";
         this.ColumnID.MinimumWidth = 50;
         this.ColumnID.Name = "ColumnID";
         this.ColumnID.ReadOnly = true;
         this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnID.Width = 50;
         // 
         // ColumnData
         // 
         dataCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ColumnData.DefaultCellStyle = dataCellStyle;
         this.ColumnData.HeaderText = "Data";
         this.ColumnData.MinimumWidth = 210;
         this.ColumnData.Name = "ColumnData";
         this.ColumnData.ReadOnly = true;
         this.ColumnData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnData.Width = 210;
         // 
         // ColumnComment
         // 
         commentCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ColumnComment.DefaultCellStyle = commentCellStyle;
         this.ColumnComment.HeaderText = "Comment";
         this.ColumnComment.MinimumWidth = 255;
         this.ColumnComment.Name = "ColumnComment";
         this.ColumnComment.ReadOnly = true;
         this.ColumnComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         this.ColumnComment.Width = 255;
         // 
         // CrossRowTextView
         // 
         this.Controls.Add(this.dataGridViewScanlink);
         this.Controls.Add(this.panelFrame);
         this.Controls.Add(this.labelCaption);
         this.Name = "CrossRowTextView";
         this.Size = new System.Drawing.Size(695, 561);
         this.Load += new System.EventHandler(this.CrossRowTextView_Load);
         this.VisibleChanged += new System.EventHandler(this.CrossRowTextView_VisibleChanged);
         this.panelFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      #region "Constructor"

      /// <summary>
      /// Constructor
      /// </summary>
      public CrossRowTextView()
      {
         // The designer setup has to run first because the next lines change the grid it creates.
         InitializeComponent();
         // The print font is created here rather than in the designer; its 12 pt size is the base
         // for every column pixel width, for example 25 × 12 / 1.12 = 267 px for the label column.
         _printFont = new Font("Arial", 12);
         dataGridViewScanlink.Visible = true;
         // The grid is shown but parked off-screen at x = -1000: DrawToBitmap in
         // CreateScanlinkResultImage needs a laid-out visible control, yet the grid must not
         // appear over the report.
         dataGridViewScanlink.SetBounds(-1000, 0, dataGridViewScanlink.Width, dataGridViewScanlink.Height);
      }

      #endregion

       #region Dispose

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // Event handlers are detached before the images are disposed, so no handler can reload
         // into a disposed view.
         if (disposing)
         {
            // The unsubscribe mirrors the subscriptions made in CrossRowTextView_Load. Removing a
            // new delegate of the same method works because delegates compare equal on target and
            // method.
            if (OwnerDocument != null)
            {
               OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
               OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_CultureModified);
               OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);

               // The result event is reached through the concrete document type, in the same order
               // of type checks as in CrossRowTextView_Load, so the handler is removed from the
               // event it was added to.
               if (OwnerDocument is ScanDocument)
               {
                  (OwnerDocument as ScanDocument).ResultDataModified -= new DocumentEventHandler(CrossRowTextView_ResultDataModified);
               }
               else if (OwnerDocument is IndividualScanDocument)
               {
                  (OwnerDocument as IndividualScanDocument).ResultDataModified -= new DocumentEventHandler(CrossRowTextView_ResultDataModified);
               }

               // Clearing OwnerDocument means a second call to Dispose skips this whole
               // unsubscribe block.
               OwnerDocument = null;
            }

            // Components held by the designer container are released only when a container was
            // created.
            if (this.components != null)
            {
               this.components.Dispose();
            }

            // The result and its scan image are taken from the owning document, so the view only
            // drops them.
            _scanresult = null;

            _scanImage = null;

            // Both scan-link bitmaps are created by this view, unlike the result and the scan
            // image, so they are the images disposed here.
            if (_scanLinkImage != null)
            {
               _scanLinkImage.Dispose();
            }
            _scanLinkImage = null;
            if (_scanLinkPrintImage != null)
            {
               _scanLinkPrintImage.Dispose();
               _scanLinkPrintImage = null;
            }
         }
         
         // The base class releases the child controls and the window handle after this view's own
         // resources are gone.
         base.Dispose(disposing);
      }


      #endregion

      #region Properties

      /// <summary>
      /// ViewType
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public override ViewTypes ViewType
      {
         get
         {
            // The text report always reports the Text view type, whatever result it shows.
            return ViewTypes.Text;
         }
      }

      /// <summary>
      /// Print font
      /// </summary>
      public Font PrintFont
      {
         get
         {
            return _printFont;
         }
         set
         {
            // Paint reads this font on every call, but _lineSize and the panel size follow a new
            // font only at the next Reload.
            _printFont = value;
         }
      }

      /// <summary>
      /// Marginx
      /// </summary>
      public int MarginX
      {
         get
         {
            return _nMarginX;
         }
         set
         {
            // A new margin is used at the next paint. Reload multiplies the stored value only when
            // the horizontal dpi factor changes, so a value set here can still be scaled later.
            _nMarginX = value;
         }
      }

      /// <summary>
      /// Marginy
      /// </summary>
      public int MarginY
      {
         get
         {
            return _nMarginY;
         }
         set
         {
            // The top margin is used only as the starting y of the text lines in paint.
            _nMarginY = value;
         }
      }

      /// <summary>
      /// Size of one row
      /// </summary>
      public int RowSize
      {
         get
         {
            return _rowSize;
         }
         set
         {
            // A new row size affects line spacing at the next paint and the panel height at the
            // next Reload, which may also scale it by the vertical dpi factor.
            _rowSize = value;
         }
      }

      /// <summary>
      /// The ScanResult data
      /// </summary>
      public SymbolResult.Scan2DResult ScanResult
      {
         set
         { 
            // Reload overwrites this value from the owning document, so a result set here lasts
            // only until the next Reload.
            _scanresult = value; 
         }
         get
         { 
            return _scanresult; 
         }
      }

      public System.Drawing.Printing.PrintDocument PrintDoc
      {
         get
         {
            // Each read builds a new long-format document and reads the PRINT settings again; no
            // document is cached.
            return CreatePrintDocument();
         }
      }

      /// <summary>
      /// Scanlink image for printing, created again when the culture has changed
      /// </summary>
      public Bitmap ScanlinkPrintImage
      {
         // The getter returns the cached print bitmap, or rebuilds it when there is none or the
         // culture changed.
         get
         {
            if (_scanLinkPrintImage != null)
            {
               // The cached print image is reused only while the UI culture matches the LCID
               // stored in its Tag.
               int langId = (int)_scanLinkPrintImage.Tag;
               if (langId == BasicFunctions.GetCurrentCultureInfo().LCID)
               {
                  return _scanLinkPrintImage;
               }
            }

            // Reached when there is no cached image or its culture no longer matches; the stale
            // bitmap is disposed before a rebuild replaces it.
            if (_scanLinkPrintImage != null)
            {
               _scanLinkPrintImage.Dispose();
               _scanLinkPrintImage = null;
            }

            // The view is hidden during the rebuild because the scan-link grid is filled and
            // rendered. Show runs even when the rebuild fails, and any exception is dropped, so
            // the result may be null.
            Hide();
            try
            {
               // This needs _scanresult to be set; while it is null the access throws inside the
               // try and no image is returned.
               CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkPrintImage);
               // Because the field was cleared above, CreateScanlinkResultImage cannot take its
               // reuse path and always builds a new bitmap here.
               if (_scanLinkPrintImage != null)
               {
                  // The Tag is written here as well, so the culture check at the top of this
                  // getter finds it on the next read.
                  _scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
               }
            }
            catch
            {
            }
            Show();

            // The result is null when the scan result has no scan-link data, when its field list
            // is null, or when building failed.
            return _scanLinkPrintImage;
         }
      }

      #endregion

      #region Event handlers

      /// <summary>
      /// Runs once when the control is first loaded: it subscribes to the owning document's events
      /// and builds the report for the first time.
      /// </summary>
      private void CrossRowTextView_Load(object sender, EventArgs e)
      {
         // This assumes OwnerDocument is set before the control loads.
         OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
         // Configuration changes are routed to the culture handler, which translates the controls
         // and rebuilds all texts.
         OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
         OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

         // Only the two scan document types offer the result event; a different document type gets
         // no result updates.
         if (OwnerDocument is ScanDocument)
         {
            (OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(CrossRowTextView_ResultDataModified);
         }
         else if (OwnerDocument is IndividualScanDocument)
         {
            (OwnerDocument as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(CrossRowTextView_ResultDataModified);
         }

         // The first build happens only after the handlers are attached, so no change between
         // subscription and display is missed.
         Reload();
      }

      private void CrossRowTextView_VisibleChanged(object sender, EventArgs e)
      {
         // Focus moves to the document panel whenever the view becomes visible, so keyboard input
         // goes to the report panel.
         if (Visible)
         {
            panelDocument.Select();
         }
      }

      private void CrossRowTextView_ResultDataModified(object sender, DocumentEventArgs e)
      {
         // Only events for this view's own document trigger a reload.
         if (e.Document == OwnerDocument)
         {
            // ReloadResultData only calls Reload, so a result change rebuilds every section, the
            // tables, the images and the panel size.
            ReloadResultData();
         }
      }

      /// <summary>
      /// Handles comment changes. Unlike the title and result handlers it makes no check of
      /// e.Document.
      /// </summary>
      private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
      {
         // ActionString must not be null, because StartsWith is called on it.
         string action = e.ActionString;
         // The comment text is rebuilt only for comment actions, but contact and full reload run
         // for any action.
         if (action.StartsWith("Comment"))
         {
            _commentString = ReloadComment();
         }

         try
         {
            // A failure while building the contact is ignored here; the previous contact text
            // stays until Reload builds it again.
            _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
         }
         catch
         {
         }

         Reload();
         // Reload sets the size and content; Refresh repaints right away.
         panelDocument.Refresh();
      }

      private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
      {
         // Title changes are handled only when they come from this view's own document.
         if (e.Document == OwnerDocument)
         {
            // The caption is updated before the contact is rebuilt, because the file name shown in
            // both depends on the document's current state.
            ReloadTitel();
            try
            {
               // The contact block includes the file name, so it is rebuilt when the title
               // changes.
               _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
            }
            catch
            {
            }

            Reload();
            // Refresh forces an immediate repaint so the new title and file name show at once.
            panelDocument.Refresh();
         }
      }

      private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
      {
         // Culture changes from other documents are ignored.
         if (e.Document == OwnerDocument)
         {
            // The controls are translated before Reload so the rebuilt texts use the new culture.
            Localizator.Translate(this);
            Reload();
         }
      }

      /// <summary>
      /// Draw the text report, the codeword tables, the scanlink image and the symbol image
      /// </summary>
      private void panelDocument_Paint(object sender, PaintEventArgs e)
      {
         // Paint lays out the text first, then the two codeword tables, the scan-link bitmap and
         // the scan picture, each below the previous one.
         string line = "";
         // The section order here must match the order in Reload, because the panel height there
         // is computed from the same concatenation. ToText uses a different order.
         string printStr = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString
                         + _isoString + _traditionalShort + _ansiTable + _symbolInfo;
         // The reader hands out one line per call and returns null after the last one, which ends
         // the loop below.
         StringReader reader = new StringReader(printStr);

         // Text starts at the top margin, and every line read advances posY by its row height,
         // blank lines included.
         int posY = _nMarginY;
         // 800 is the page width at the default dpi, scaled by the horizontal dpi factor.
         int pageWidth = (int)(800 * _dpiFactorX);
         // A scan-table cell is _column_Multi_2_Length characters wide in font points. Example: 3
         // * 12 = 36 px.
         int tableColumnWidth = (int)(_column_Multi_2_Length * _printFont.Size);
         int posX = _nMarginX;
         bool isTable = false;
         Font drawFont;
         // The bold and large fonts keep the print font's family but use the fixed sizes 12 and
         // 14, not _printFont.Size.
         Font boldFont = new Font(_printFont.FontFamily, 12, FontStyle.Bold);
         Font largeFont = new Font(_printFont.FontFamily, 14, FontStyle.Bold);
         // A default StringFormat anchors each string at its top-left corner, which the
         // left-aligned columns rely on.
         StringFormat format = new StringFormat();
         // Both banners, demo and pre-release, use y = 50 near the top.
         int preReleasePosY = 50;

         // The demo watermark is drawn before any text, so report lines paint over it. It appears
         // twice, 50 px from the top and 50 px above the panel's bottom edge, starting at a
         // quarter of the page width.
         if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
         {
            Font demoFont = new Font("Arial", 40, FontStyle.Italic);
            e.Graphics.DrawString("D E M O", demoFont, Brushes.Yellow, (int)(0.25 * pageWidth), 50, format);
            e.Graphics.DrawString("D E M O", demoFont, Brushes.Yellow, (int)(0.25 * pageWidth), panelDocument.Height - 50, format);
         }

         // The pre-release banner starts at one tenth of the page width and shares the top
         // position with the demo banner.
         if (_scanresult != null && _scanresult.IsPreRelease)
         {
            Font preReleaseFont = new Font("Arial", 40, FontStyle.Italic);
            string preReleaseText = "P  R E    R E L E A S E";
            e.Graphics.DrawString(preReleaseText, preReleaseFont, Brushes.Yellow, (int)(0.1f * pageWidth), preReleasePosY, format);
         }

         // Character counts are turned into pixels by font size over _displayFactor. Example: 25 *
         // 12 / 1.12 = 267 px for the first column.
         int column1 = (int)(_column_1_Length * _printFont.Size / _displayFactor);
         // With the 12 pt default the other columns come out as 53, 107, 182 and 32 px, so the
         // column ends lie at 307, 360, 467, 649 and 681 px from the left edge when the margin is
         // 40.
         int column2 = (int)(_column_2_Length * _printFont.Size / _displayFactor);
         int column3 = (int)(_column_3_Length * _printFont.Size / _displayFactor);
         int column4 = (int)(_column_4_Length * _printFont.Size / _displayFactor);
         int column5 = (int)(_column_5_Length * _printFont.Size / _displayFactor);

         // rowHeight is reset for every line; only the large marker raises it for that line.
         int rowHeight = _rowSize;
         do
         {
            line = reader.ReadLine();
            // isTable is reset per line so only lines carrying the table marker get the cell
            // layout.
            isTable = false;
            if (line != null)
            {
               // Every line starts at the left margin; the table branch moves posX to the right as
               // it draws cells.
               posX = _nMarginX;
               // Tab characters split a line into columns. The column count chooses the layout: 2
               // is label plus value, 3 puts the value right aligned at the end of column 3, and 5
               // or more is a full parameter row.
               string[] columns = line.Split('\t');
               // The font is reset per line so a marker on one line never carries over to the
               // next.
               drawFont = _printFont;
               rowHeight = _rowSize;

               // Lines without a tab go to the single-column branch at the end of this block.
               if (columns.Length > 1)
               {
                  // A style marker is recognised only at the start of the first column, and only
                  // one marker applies there. The marker is removed before drawing.
                  if (columns[0].StartsWith(SpecialSymbols.LargeSymbol))
                  {
                     drawFont = largeFont;
                     columns[0] = columns[0].Substring(SpecialSymbols.LargeSymbol.Length);
                     // Example: with 20 px rows a large line takes 24 px.
                     rowHeight = (int)(_rowSize * 1.2f);
                  }
                  else if (columns[0].StartsWith(SpecialSymbols.BoldSymbol))
                  {
                     drawFont = boldFont;
                     columns[0] = columns[0].Substring(SpecialSymbols.BoldSymbol.Length);
                  }
                  else if (columns[0].StartsWith(SpecialSymbols.TableSymbol))
                  {
                     // The table marker only switches the layout; the label is still drawn in the
                     // normal font and black.
                     columns[0] = columns[0].Substring(SpecialSymbols.TableSymbol.Length);
                     isTable = true;
                  }

                  // The label column is always drawn at the margin in black, whatever colour
                  // markers the other columns carry.
                  e.Graphics.DrawString(columns[0], drawFont, Brushes.Black, posX, posY, format);

                  if (isTable)
                  {
                     // Table cells start 20 font sizes to the right, clear of the row label.
                     // Example: 20 * 12 = 240 px.
                     posX += (int)(20 * _printFont.Size);
                     string cellText;
                     // The last cell is drawn after the loop because a bracket in the last cell is
                     // kept as it is rather than stripped.
                     for (int i = 1; i < columns.Length - 1; i++)
                     {
                        // A red cell stays red unless the text after the marker is in brackets, in
                        // which case it is drawn black with the brackets removed.
                        if (columns[i].StartsWith(SpecialSymbols.RedSymbol))
                        {
                           cellText = columns[i].Substring(SpecialSymbols.RedSymbol.Length);
                           if (cellText.StartsWith("["))
                           {
                              // A cell in square brackets is drawn black with the brackets
                              // removed. This assumes at least two characters after trimming.
                              e.Graphics.DrawString(cellText.Trim().Substring(1, cellText.Trim().Length - 2), drawFont, Brushes.Black, posX, posY, format);
                           }
                           else
                           {
                              e.Graphics.DrawString(cellText, drawFont, Brushes.Red, posX, posY, format);
                           }
                        }
                        else if (columns[i].StartsWith("["))
                        {
                           // Unmarked bracketed cells are drawn black without their brackets; for
                           // example "[12]" is drawn as "12".
                           e.Graphics.DrawString(columns[i].Trim().Substring(1, columns[i].Trim().Length - 2), drawFont, Brushes.Black, posX, posY, format);
                        }
                        else
                        {
                           // Plain cells without any marker are drawn in blue.
                           e.Graphics.DrawString(columns[i], drawFont, Brushes.Blue, posX, posY, format);
                        }
                        // Each cell advances by the same fixed width whatever its text length, so
                        // the cells line up with the scan numbers in the header row. Example: at
                        // 12 pt the cells start 240, 276, 312 px and so on to the right of the
                        // margin.
                        posX += tableColumnWidth;
                     }

                     // The last cell is drawn at the next cell position after the loop, using the
                     // same colours but keeping any brackets.
                     string lastColumn = columns[columns.Length - 1];
                     if (lastColumn.StartsWith(SpecialSymbols.RedSymbol))
                     {
                        cellText = lastColumn.Substring(SpecialSymbols.RedSymbol.Length);
                        // A bracketed last cell counts as bracketed only when the line has more
                        // than two columns; on a two-column table line it stays red.
                        if (columns.Length > 2 && cellText.StartsWith("["))
                        {
                           e.Graphics.DrawString(cellText, drawFont, Brushes.Black, posX, posY, format);
                        }
                        else
                        {
                           e.Graphics.DrawString(cellText, drawFont, Brushes.Red, posX, posY, format);
                        }
                     }
                     else if (columns.Length > 2 && lastColumn.StartsWith("["))
                     {
                        e.Graphics.DrawString(lastColumn, drawFont, Brushes.Black, posX, posY, format);
                     }
                     else
                     {
                        e.Graphics.DrawString(lastColumn, drawFont, Brushes.Blue, posX, posY, format);
                     }
                  }
                  else if (columns.Length == 2)
                  {
                     // Two-column lines draw the value left-aligned at the start of column 2.
                     // Example: 40 + 267 = 307 px from the panel edge.
                     Brush valueBrush = Brushes.Blue;
                     string valueText = columns[1];
                     // Only a red marker changes the value colour here; any other marker would be
                     // drawn as text.
                     if (valueText.StartsWith(SpecialSymbols.RedSymbol))
                     {
                        valueText = valueText.Substring(SpecialSymbols.RedSymbol.Length);
                        valueBrush = Brushes.Red;
                     }
                     // Trimming drops the padding added by FormatString so the value starts
                     // exactly at the column edge.
                     valueText = valueText.Trim();
                     posX = _nMarginX + column1;
                     e.Graphics.DrawString(valueText, drawFont, valueBrush, posX, posY, format);
                  }
                  else if (columns.Length == 3)
                  {
                     // Three-column lines draw only the last column, right-aligned at the end of
                     // column 3, and columns[1] is not drawn. Example right edge: 40 + 267 + 53 +
                     // 107 = 467 px. Summary rows such as "Selected Grade" and "Overall Grade"
                     // take this path.
                     DrawRightAlignedColumn(e.Graphics, columns[2], drawFont, Brushes.Blue, _nMarginX + column1 + column2 + column3, posY, format);
                  }
                  else
                  {
                     // Cells that end in a space are padding from FormatOneRow and are left
                     // undrawn. This branch reads columns 1 to 4, so it needs at least five
                     // columns; a four-column line would fail here.
                     if (!columns[1].EndsWith(" "))
                     {
                        // Left value, right-aligned at the end of column 2; with the defaults that
                        // edge lies at 360 px.
                        DrawRightAlignedColumn(e.Graphics, columns[1], drawFont, Brushes.Blue, _nMarginX + column1 + column2, posY, format);
                     }
                     if (!columns[2].EndsWith(" "))
                     {
                        // Right value, right-aligned at the end of column 3, 467 px with the
                        // defaults.
                        DrawRightAlignedColumn(e.Graphics, columns[2], drawFont, Brushes.Blue, _nMarginX + column1 + column2 + column3, posY, format);
                     }
                     if (!columns[3].EndsWith(" "))
                     {
                        // The tolerance column is drawn in black and pulled 10 px left of its
                        // right edge so it does not touch the grade column.
                        DrawRightAlignedColumn(e.Graphics, columns[3], drawFont, Brushes.Black, _nMarginX + column1 + column2 + column3 + column4 - 10, posY, format);
                     }
                     if (!columns[4].EndsWith(" "))
                     {
                        // The grade is right-aligned at the end of the last column, 681 px with
                        // the defaults, which is also the line width Reload computes.
                        DrawRightAlignedColumn(e.Graphics, columns[4], drawFont, Brushes.Blue, _nMarginX + column1 + column2 + column3 + column4 + column5, posY, format);
                     }
                  }
               }
               else
               {
                  // Untabbed lines may combine the large marker with one colour marker after it,
                  // because the large check runs before the colour checks.
                  drawFont = _printFont;
                  if (line.StartsWith(SpecialSymbols.LargeSymbol))
                  {
                     drawFont = largeFont;
                     line = line.Substring(SpecialSymbols.LargeSymbol.Length);
                     rowHeight = (int)(_rowSize * 1.2f);
                  }

                  // Only the first colour marker is honoured; the text after it is drawn as it is.
                  if (line.StartsWith(SpecialSymbols.RedSymbol))
                  {
                     e.Graphics.DrawString(line.Substring(SpecialSymbols.RedSymbol.Length), drawFont, Brushes.Red, posX, posY, format);
                  }
                  else if (line.StartsWith(SpecialSymbols.BlueSymbol))
                  {
                     e.Graphics.DrawString(line.Substring(SpecialSymbols.BlueSymbol.Length), drawFont, Brushes.Blue, posX, posY, format);
                  }
                  else if (line.StartsWith(SpecialSymbols.BrownSymbol))
                  {
                     e.Graphics.DrawString(line.Substring(SpecialSymbols.BrownSymbol.Length), drawFont, Brushes.Brown, posX, posY, format);
                  }
                  else if (line.StartsWith(SpecialSymbols.TableSymbol))
                  {
                     e.Graphics.DrawString(line.Substring(SpecialSymbols.TableSymbol.Length), drawFont, Brushes.Black, posX, posY, format);
                  }
                  else
                  {
                     // Unmarked lines, including the single-space separator lines, are drawn black
                     // at the margin.
                     e.Graphics.DrawString(line, drawFont, Brushes.Black, posX, posY, format);
                  }
               }

               // posY grows for every line read, which matches the row count Reload uses to size
               // the panel.
               posY += rowHeight;
            }
         } while (line != null);

         // maxWidth starts at the line width, and the cross-row table may widen it through its ref
         // parameter.
         int maxWidth = _lineSize;
         // Both codeword tables come after the text rows, and each returns its own height so the
         // next item is placed below it.
         int tableHeight = CreateCrossRowCodeWordTable(e.Graphics, _nMarginX, posY, ref maxWidth, _printFont, _scanresult);
         // Each table returns its own height, so posY moves below the cross-row table before the
         // next table is drawn.
         posY += tableHeight;
         // The second table comes from the shared helper of the single 2D view, with the default
         // row and table heights this view also uses when measuring in Reload.
         tableHeight = Single2DTextView.CreateCodeWordTable(e.Graphics, _nMarginX, posY, _lineSize, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, false);
         posY += tableHeight;

         // The scan-link bitmap is drawn at its own pixel size with 10 px of space above and below
         // it, which matches the 20 px Reload adds for it.
         if (_scanLinkImage != null)
         {
            posY += 10;
            e.Graphics.DrawImage(_scanLinkImage, _nMarginX, posY, _scanLinkImage.Width, _scanLinkImage.Height);
            posY += _scanLinkImage.Height + 10;
         }

         // The picture is drawn at the size computed in Reload, not at the image's pixel size.
         if (_scanresult != null && _scanImage != null)
         {
            // The picture follows directly below the last item drawn; its caption and arrows are
            // drawn by the same routine Reload uses to measure it.
            CreateReflectanceGraph(e.Graphics, _nMarginX, posY, _printedImageWidth, _printedImageHeight);
         }
      }

      /// <summary>
      /// Draw a column text right aligned, red if the text is marked as error
      /// </summary>
      /// <param name="graphics">The drawing context</param>
      /// <param name="column">The column text</param>
      /// <param name="drawFont">The font</param>
      /// <param name="normalBrush">The brush if the text is not marked as error</param>
      /// <param name="rightEdge">The right edge of the column</param>
      /// <param name="posY">Y position</param>
      /// <param name="format">The string format</param>
      private void DrawRightAlignedColumn(Graphics graphics, string column, Font drawFont, Brush normalBrush, int rightEdge, int posY, StringFormat format)
      {
         // A leading red marker switches the brush to red and is removed before the text is
         // measured.
         Brush drawBrush = normalBrush;
         string text = column;
         if (text.StartsWith(SpecialSymbols.RedSymbol))
         {
            text = text.Substring(SpecialSymbols.RedSymbol.Length);
            drawBrush = Brushes.Red;
         }
         text = text.Trim();
         // Right alignment subtracts the measured width from the right edge. Trimming first keeps
         // the padding from FormatString out of the measurement.
         int posX = rightEdge - TextRenderer.MeasureText(text, drawFont).Width;
         // The text is drawn with the same font it was measured with, so its right end lands on
         // rightEdge.
         graphics.DrawString(text, drawFont, drawBrush, posX, posY, format);
      }

      #endregion

      /// <summary>
      /// Create a table of crossrow codewords
      /// </summary>
      /// <param name="graphics">Graphics context</param>
      /// <param name="locationx">X location of table</param>
      /// <param name="locationy">Y location of table</param>
      /// <param name="maxWidth">Maximum width of table</param>
      /// <param name="drawnFont">Font for the table</param>
      /// <param name="scanResult">Source data</param>
      /// <returns>Height of the table</returns>
      private int CreateCrossRowCodeWordTable(Graphics graphics, int locationx, int locationy, ref int maxWidth, Font drawnFont, SymbolResult.ResultNode scanResult)
      {
         // With no result or no codewords the table height is zero, so no caption is drawn either.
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

         #region Calculate required variables

         // lastPosX and lastPosY hold the top-left corner of the next pair of boxes.
         int lastPosY = locationy;
         int lastPosX = locationx;
         string tableText;
         Rectangle textRect = new Rectangle();
         Rectangle cwRect = new Rectangle();
         Brush drawColor = Brushes.Black;
         Font drawFont = drawnFont;
         // Caption and human-readable widths are measured with a bold copy of the base font.
         Font smallFont = new Font(drawnFont, FontStyle.Bold);
         Pen borderPen = new Pen(Color.Black);

         StringFormat format = new StringFormat();
         format.Alignment = StringAlignment.Near;
         // Centre line alignment makes each y coordinate given to DrawString mark the middle of
         // the text rather than its top.
         format.LineAlignment = StringAlignment.Center;

         // The 30 px start width is replaced for every codeword before it is used.
         int cwWidth = 30;
         // Each codeword occupies two stacked boxes of this height: the codeword value on top and
         // its human-readable text below.
         int cwHeight = _defaultCodewordTableHeight;
         int textWidth = 0;
         int textPos = 0;
         int textLen = 0;
         float tablePosX = 0;
         string drawnText = "";

         string tableCaption = Localizator.Translate("SymbolResult.Text.CodeWordTable", "Table of Codewords");
         tableCaption = tableCaption + ":";

         textRect.X = lastPosX;
         textRect.Y = lastPosY;
         textRect.Height = cwHeight;
         // The caption box has a fixed width of 500 px and one box height.
         textRect.Width = 500;
         // With a null Graphics nothing is drawn, but all positions still advance, so the return
         // value is the height a real drawing would take.
         if (graphics != null)
         {
            graphics.DrawString(tableCaption, smallFont, Brushes.Black, textRect, format);
         }
         // The first row of boxes starts 10 px below the caption box.
         lastPosY = lastPosY + textRect.Height + 10;

         // scanNumber counts the row breaks made so far in column mode, and it sets the index
         // where the next break happens.
         int scanNumber = 0;
         // Words are laid out in their list order, left to right and then row by row.
         for (int i = 0; i < scanResult.CodeWords.AllWords.Count; i++)
         {
            // For matrix and QR measurements the table stops at the first word that carries the
            // macro terminator flag.
            if ((scanResult.CodeWords.MeasureType == MeasureTypes.Single2D || scanResult.CodeWords.MeasureType == MeasureTypes.Multi2D) &&
                 (scanResult.CodeWords.AllWords[i].Flag & CodeWordFlag.CW_ErrCorr) != 0)
            {
               break;
            }

            // A negative value means the word has no value; its cell stays empty but still takes
            // up width.
            if (scanResult.CodeWords.AllWords[i].ValInt < 0)
            {
               // Empty text still gets measured, so an empty cell is at least 10 px wide.
               drawnText = "";
            }
            else
            {
               // Val is used as display text as it is.
               drawnText = scanResult.CodeWords.AllWords[i].Val;
            }

            // textLen is the width of all human-readable pieces attached to this codeword's index,
            // measured with the bold font, so the box can be sized to fit them.
            textLen = SymbologyAndContent.GetHumanReadableWordsItemLenFromCodeWord(scanResult.HumanReadWords, scanResult.CodeWords.AllWords[i].Index, smallFont, false);

            // The value is measured with the base font even when the codeword's own font differs.
            Size textSz = TextRenderer.MeasureText(drawnText, drawnFont);
            // A cell is as wide as its widest content, the codeword value or its human readable
            // text, plus 10 px of padding.
            cwWidth = Math.Max(textSz.Width, textLen) + 10;

            // This reads _scanresult, not the scanResult parameter, so it fails while _scanresult
            // is null even when a result is passed in.
            if (_scanresult.Columns > 0)
            {
               // With known columns, each row holds Columns + 2 words, which reads as the data
               // columns plus two row indicators. The break happens after the first word of the
               // next row, and never when only the last row's closing word would follow. Example:
               // with 3 columns, breaks come before words 6, 11 and so on.
               if (((_scanresult.Columns + 2) * (scanNumber + 1) + 1) == i &&
                   (_scanresult.Columns + 2) * (scanNumber + 1) + 2 != scanResult.CodeWords.AllWords.Count)
               {
                  // A row break moves down two boxes plus a 10 px gap; with a box height of 20
                  // that is 50 px.
                  lastPosY += 2 * cwHeight + 10;
                  // maxWidth is widened only on row breaks, and the caller's maxWidth receives it
                  // through ref.
                  maxWidth = Math.Max(maxWidth, lastPosX);
                  // After a break the next cell starts again at the table's left edge.
                  lastPosX = locationx;
                  // The next break happens one full row of Columns + 2 words later.
                  scanNumber++;
               }
            }
            else if (lastPosX + cwWidth > maxWidth)
            {
               // In this wrap mode maxWidth is not widened, so every row stays within the line
               // width.
               lastPosY += 2 * cwHeight + 10;
               lastPosX = locationx;
            }

            // Both boxes share x and width; the lower one sits one box height below the upper one.
            textRect.X = cwRect.X = lastPosX;
            textRect.Y = lastPosY;
            cwRect.Y = lastPosY + cwHeight;
            textRect.Width = cwRect.Width = cwWidth;
            textRect.Height = cwRect.Height = cwHeight;

            #region Draw tables
            if (graphics != null)
            {
               graphics.DrawRectangle(borderPen, textRect);
            }
            // Font and colour are reset before the codeword's own styling is applied, so one
            // word's styling never carries over to the next.
            drawFont = drawnFont;
            drawColor = Brushes.Black;
            SymbologyAndContent.SetFontTypeAndColorFormCodeWord(scanResult.CodeWords.AllWords[i], ref drawFont, ref drawColor);
            if (graphics != null)
            {
               // The centring offset is measured with the base font, while the text may be drawn
               // in the codeword's own font.
               tablePosX = (textRect.Width - TextRenderer.MeasureText(drawnText, drawnFont).Width) / 2;
               // The value is anchored one base-font height below the box top, horizontally
               // centred by the offset computed above.
               graphics.DrawString(drawnText, drawFont, drawColor, textRect.X + tablePosX, textRect.Y + drawnFont.Height, format);
            }
            if (graphics != null)
            {
               graphics.DrawRectangle(borderPen, cwRect);
            }

            List<HumanReadable> textInfos = SymbologyAndContent.GetHumanReadableWordsFromCodeWord(scanResult.HumanReadWords, scanResult.CodeWords.AllWords[i].Index);
            // The human-readable pieces are centred as a group under the codeword. Example: a box
            // 50 px wide with 30 px of text gives an offset of 10 px.
            tablePosX = (cwRect.Width - textLen) / 2;

            if (textInfos.Count > 0)
            {
               textPos = cwRect.X + (int)tablePosX;
               // Pieces are drawn left to right, each with its own font and colour, and each
               // advances the x position by its measured width.
               for (int j = 0; j < textInfos.Count; j++)
               {
                  drawFont = drawnFont;
                  drawColor = Brushes.Black;
                  SymbologyAndContent.SetFontTypeAndColorFormHRWord(textInfos[j], ref drawFont, ref drawColor);
                  tableText = textInfos[j].Val;
                  // A flagged space is shown as [SP] so that it can be seen.
                  if (tableText.CompareTo(" ") == 0 && (((UInt64)textInfos[j].Flag & (UInt64)HumanReadFlags.HT_FNC1) != 0))
                  {
                     tableText = "[SP]";
                  }
                  // A trailing space separates one piece from the next and is included in the
                  // measured width.
                  tableText = tableText + " ";
                  textWidth = TextRenderer.MeasureText(tableText, drawFont).Width;
                  // cwRect is reused for each piece, so after this loop it no longer describes the
                  // lower box; it is reset at the next codeword.
                  cwRect.X = textPos;
                  cwRect.Width = textWidth;
                  if (graphics != null)
                  {
                     graphics.DrawString(tableText, drawFont, drawColor, cwRect.X, cwRect.Y + drawnFont.Height, format);
                  }
                  textPos += textWidth;
               }
            }

            #endregion

            // The next codeword is placed directly to the right of this one.
            lastPosX += cwWidth;
         }

         #endregion

         // One more row of cells is added for the last line of the table.
         lastPosY += 2 * cwHeight + 10;

         // The height is measured from locationy, so it covers the caption, its 10 px gap, every
         // row and the final row added above.
         return lastPosY - locationy;
      }

      #region Public functions

      /// <summary>
      /// Create result image of scanlink
      /// </summary>
      /// <param name="graphics">Graphics context</param>
      /// <param name="locationx">X Location</param>
      /// <param name="locationy">Y Location</param>
      /// <param name="maxWidth">Maximum width</param>
      /// <param name="drawnFont">The font for the image</param>
      /// <param name="result">The source data</param>
      /// <param name="resultBitmap">Result bitmap</param>
      /// <returns>Height of image</returns>
      private int CreateScanlinkResultImage(Graphics graphics, int locationx, int locationy, int maxWidth, Font drawnFont, SymbolResult.ScanLinkResult result, ref Bitmap resultBitmap)
      {
         // ret stays 0 unless a bitmap exists when the build finishes.
         int ret = 0;
         // A bitmap made for the current culture is reused as it is. Otherwise it is disposed and
         // rebuilt so that the labels follow a language change. The Tag holds the LCID, and a
         // missing Tag makes the cast throw, which also leads to a rebuild.
         if (resultBitmap != null)
         {
            try
            {
               int langId = (int)resultBitmap.Tag;
               if (langId == BasicFunctions.GetCurrentCultureInfo().LCID)
               {
                  if (graphics != null)
                  {
                     graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
                  }
                  // The reuse path returns the cached height without touching the grid.
                  return resultBitmap.Height;
               }
            }
            catch
            {
            }

            // Reached when the culture differs or the Tag cannot be read as an LCID; the caller's
            // variable is cleared through the ref parameter.
            resultBitmap.Dispose();
            resultBitmap = null;
         }

         // After a stale bitmap is dropped, a null result gives a height of 0 and no bitmap.
         if (result == null)
         {
            return ret;
         }

         if (result != null)
         {
            try
            {
               // The culture is written into the result before the rows are built, presumably so
               // that its texts use the same language as the caption.
               result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID; 

               // Without a field list no new bitmap is built, and ret stays 0.
               if (result.Fields != null)
               {
                  #region Create the datagridview

                  // Rows from a previous build are removed so the grid holds only this result's
                  // fields.
                  dataGridViewScanlink.Rows.Clear();
                  // AutoSize lets the grid take the height of all its rows, so the later
                  // DrawToBitmap captures every row without scrolling.
                  dataGridViewScanlink.AutoSize = true;
                  DataGridViewRow row = null;
                  DataGridViewTextBoxCell cell = null;
                  // Labels use a bold copy of the grid's default cell font; the other three cells
                  // keep the default font.
                  Font normalFont = dataGridViewScanlink.DefaultCellStyle.Font;
                  Font boldFont = new Font(normalFont, FontStyle.Bold);
                  string cellText = "";
                  bool error = false;
                  // One grid row per field, with four cells: label, ID, data and comment. A field
                  // flagged as an error turns all four cells red.
                  for (int i = 0; i < result.Fields.Count; i++)
                  {
                     error = result.Fields[i].IsError;
                     row = new DataGridViewRow();
                     cell = new DataGridViewTextBoxCell();
                     cell.Style.Font = boldFont;
                     if (error)
                     {
                        cell.Style.ForeColor = Color.Red;
                     }
                     cellText = result.Fields[i].Label;
                     // The label goes through GetManyLinesTextFromLongString with the bold font
                     // and the label column width less 2 px; cell wrapping and row auto-size then
                     // let the grid show the resulting text in full.
                     cellText = SymbolResult.Functions.GetManyLinesTextFromLongString(null,
                        cellText,
                        boldFont,
                        ColumnLabel.Width - 2, false, " ");
                     cell.Value = cellText;
                     row.Cells.Add(cell);
                     cell = new DataGridViewTextBoxCell();
                     // ID and comment are placed as they are, without the width-based handling
                     // used for label and data.
                     cell.Value = result.Fields[i].ID;
                     if (error)
                     {
                        cell.Style.ForeColor = Color.Red;
                     }
                     row.Cells.Add(cell);
                     cell = new DataGridViewTextBoxCell();
                     cellText = result.Fields[i].Data;
                     // The data text is handled like the label, but with the normal font and the
                     // data column width.
                     cellText = SymbolResult.Functions.GetManyLinesTextFromLongString(null,
                        cellText,
                        normalFont,
                        ColumnData.Width - 2, false, " ");
                     cell.Value = cellText;
                     if (error)
                     {
                        cell.Style.ForeColor = Color.Red;
                     }
                     row.Cells.Add(cell);

                     cell = new DataGridViewTextBoxCell();
                     cell.Value = result.Fields[i].Comment;
                     if (error)
                     {
                        cell.Style.ForeColor = Color.Red;
                     }
                     row.Cells.Add(cell);
                     // Rows are added one at a time; with AutoSize set the grid grows to include
                     // each new row.
                     dataGridViewScanlink.Rows.Add(row);
                  }
                  #endregion

                  #region Create the caption for the scanlink
                  
                  // The caption band is 30 px tall; result types in the error range raise it to 60
                  // px.
                  int captionHeight = 30;
                  int resultInt = (int)result.Result;
                  // A second caption line is reserved for results at or beyond
                  // Error_ParameterMissmatch in the enum order, where the error message is drawn
                  // at y = 30.
                  if (resultInt >= (int)ScanLinkResultType.Error)
                  {
                     captionHeight = captionHeight + 30;
                  }

                  // The bitmap has the grid's size plus the caption band. Example: a grid of 700 ×
                  // 200 px with a 60 px band gives 700 × 260.
                  resultBitmap = new Bitmap(dataGridViewScanlink.Width, dataGridViewScanlink.Height + captionHeight);

                  Rectangle rect = new Rectangle(0,
                                       captionHeight,
                                       dataGridViewScanlink.Width,
                                       dataGridViewScanlink.Height);

                  // The grid is drawn below the caption band; the band is then filled Ivory and
                  // the caption is drawn on top of it.
                  dataGridViewScanlink.DrawToBitmap(resultBitmap, rect);

                  Graphics tmpGraphic = Graphics.FromImage(resultBitmap);
                  Font smallFont = new Font(drawnFont, FontStyle.Bold);
                  // The band is filled only after the grid capture, so nothing from the grid shows
                  // through behind the caption text.
                  tmpGraphic.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, captionHeight);

                  string profileName = "";
                  // Profile must not be null, because its Length is read directly.
                  if (result.Profile.Length > 0)
                  {
                     profileName = ", " + Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ": " + result.Profile;
                  }

                  // The caption title is fixed text; only the profile label inside it is
                  // translated.
                  string captionStr = "Scan Link" + profileName;
                  tmpGraphic.DrawString(captionStr, smallFont, Brushes.Black, 0, 5);

                  // The pass or fail word is placed 30 px after the measured caption text.
                  int resultPosition = TextRenderer.MeasureText(tmpGraphic, captionStr, smallFont).Width + 30;
                  // The pass/fail word lines up with the third text column, or sits further right
                  // when the caption is wider. Example: (25+5) * 12 / 1.12 = 321 px.
                  int truePosition = (int)((_column_1_Length + _column_2_Length) * _printFont.Size / _displayFactor);

                  resultPosition = Math.Max(resultPosition, truePosition);

                  // Red marks a failure that counts toward the result (the Grade flag). Brown marks
                  // a failure that is only reported.
                  bool isError = (result.Status & ResultStatus.Grade) != 0;
                  // Any result type other than Pass is shown as a failure.
                  if (result.Result != ScanLinkResultType.Pass)
                  {
                     if (isError)
                     {
                        tmpGraphic.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), smallFont, Brushes.Red, resultPosition, 5);
                     }
                     else
                     {
                        tmpGraphic.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), smallFont, Brushes.Brown, resultPosition, 5);
                     }
                  }
                  else
                  {
                     // A passing result is shown in blue, the colour used for values elsewhere in
                     // the report.
                     tmpGraphic.DrawString(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"), smallFont, Brushes.Blue, resultPosition, 5);
                  }

                  Font smallerFont = new Font(drawnFont.FontFamily, 12);
                  // ErrorMessage must not be null, because its Length is read directly.
                  if (result.ErrorMessage.Length > 0)
                  {
                     tmpGraphic.DrawString(result.ErrorMessage, smallerFont, isError ? Brushes.Red : Brushes.Brown, 10, 30);
                  }
                  tmpGraphic.Dispose();

                  // The Tag marks the culture the bitmap was built for, for the reuse check at the
                  // top.
                  resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;

                  #endregion
               }

               // When Fields is null but an old bitmap survived, this returns the old height. On
               // an exception the height stays 0 and a partial bitmap may remain in resultBitmap.
               if (resultBitmap != null)
               {
                  // The returned height includes the caption band as well as the grid.
                  ret = resultBitmap.Height;
               }
            }
            catch (Exception exception)
            {
               exception.ToString();
            }
         }

         // Both calls in this control pass a null Graphics, so in practice only the bitmap is
         // produced here.
         if (graphics != null && resultBitmap != null)
         {
            graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);
         }

         return ret;
      }

      /// <summary>
      /// Create the graphics of scan image
      /// </summary>
      /// <param name="graphics">Graphics context</param>
      /// <param name="locationx">X location</param>
      /// <param name="locationy">Y location</param>
      /// <param name="Width">The width of the image</param>
      /// <param name="Height">The height of the image</param>
      /// <returns>The height of the image</returns>
      private int CreateReflectanceGraph(System.Drawing.Graphics graphics, int locationx, int locationy,
                                        float Width, float Height)
      {
         // lasetLoc remembers the starting y so the height can be returned as a difference at the
         // end.
         int lasetLoc = locationy;
         // Without an image nothing is drawn and the height is 0.
         if (_scanImage != null)
         {
            System.Drawing.Brush drawBrush;
            if (graphics != null)
            {
               // The panel background colour is painted over the image-sized area at the starting
               // position, before the caption offset is added.
               drawBrush = new System.Drawing.SolidBrush(panelDocument.BackColor);
               graphics.FillRectangle(drawBrush, locationx, locationy, Width, Height);
            }

            // Half a row of space goes above the caption: 10 px with 20 px rows.
            locationy += (int)(0.5 * _rowSize);
            // The caption box is at least 300 px wide and one row tall, so a small image still
            // shows the whole caption.
            RectangleF textArea = new RectangleF(locationx, locationy, Math.Max(Width, 300), _rowSize);
            string tmpString = "Bar code picture";
            Localizator.Translate("SymbolResult.Text.BarCodePicture", ref tmpString);
            if (graphics != null)
            {
               Font boldFont = new Font(_printFont, FontStyle.Bold);
               graphics.DrawString(tmpString + ":", boldFont, Brushes.Black, textArea);
            }

            // The image starts two rows below the caption's top.
            locationy = locationy + 2 * _rowSize;
            if (graphics != null)
            {
               // The image is scaled to the drawn size from Reload, not drawn at its pixel size.
               graphics.DrawImage(_scanImage, locationx, locationy, Width, Height);
            }

            // This reads _scanresult; both callers invoke this routine only while _scanresult is
            // set.
            PointF symbolCenterPoint = _scanresult.SymbolCenterPoint;
            // The arrows are drawn only when both coordinates are non-zero, so a centre on either
            // axis line is skipped. Their room below is reserved in the height either way.
            if (symbolCenterPoint.X != 0 && symbolCenterPoint.Y != 0)
            {
               if (graphics != null)
               {
                  // An 8 px blue pen with the arrowhead at the start point, so each arrow points
                  // at the edge of the image.
                  Pen drawPen = new Pen(Color.Blue, 8);
                  drawPen.StartCap = LineCap.ArrowAnchor;
                  // The ratio scales the centre point from image pixels to drawn size. Example:
                  // 600 px drawn at 200 gives 1/3, so x = 300 maps to 100.
                  float ratio = (float)Width / (float)_scanImage.Width;
                  // A zero ratio arises only for a zero drawn width, and then the arrows are
                  // skipped.
                  if (ratio != 0)
                  {
                     float tmpY = ((PointF)_scanresult.SymbolCenterPoint).Y * ratio;
                     float tmpX = ((PointF)_scanresult.SymbolCenterPoint).X * ratio;
                     // One arrow points at the centre's row from the right of the image, and the
                     // other at its column from below. Each is 2 rows long.
                     graphics.DrawLine(drawPen, locationx + Width, locationy + tmpY, locationx + Width + 2 * _rowSize, locationy + tmpY);
                     graphics.DrawLine(drawPen, locationx + tmpX, locationy + Height, locationx + tmpX, locationy + Height + 2 * _rowSize);
                  }
               }
                  
               locationy = locationy + 2 * _rowSize;
            }
            // Example: with 20 px rows, a 100 px image and arrows, the height is 10 + 40 + 40 +
            // 100 = 190 px.
            locationy = locationy + (int)Height;
         }
         return (locationy - lasetLoc);
      }

      #endregion

      /// <summary>
      /// Builds the short-format print document: it hands the result, the administrative data and
      /// the comment to Text2DShortPrintDocument and sets its options from the PRINT settings.
      /// </summary>
      public System.Drawing.Printing.PrintDocument CreateShortPrintDocument()
      {
         // The short document receives raw data and lays out its own pages, unlike the long
         // document, which receives finished text.
         Text2DShortPrintDocument printDoc = new Text2DShortPrintDocument();

         // This is a bit set: 1 marks a demo device and 2 a pre-release result, so 3 means both.
         printDoc.IsDemoResult = 0;
         if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
         {
            printDoc.IsDemoResult += 1;
         }
         if (_scanresult != null && _scanresult.IsPreRelease)
         {
            printDoc.IsDemoResult += 2;
         }


         #region Header contact print
         // Defaults for a missing or unreadable setting are given either by the start values here
         // or by the catch blocks below.
         bool contactInfo = false;
         bool filename = true;

         // The short document always receives the result, whereas the long document receives it
         // only when the codeword table is to be printed.
         printDoc.ScanResult = this._scanresult;
         // Administrative and comment data are passed only when present; the document keeps its
         // own defaults otherwise.
         if (OwnerDocument != null && OwnerDocument.Administrative != null)
         {
            printDoc.AdminData = OwnerDocument.Administrative;
         }

         if (OwnerDocument != null && OwnerDocument.Comment != null)
         {
            printDoc.UserData = OwnerDocument.Comment;
         }

         try
         {
            // A missing or unreadable setting falls back to the default given in the catch. The
            // defaults differ between the short and the long document; for example, COMPANY
            // defaults to true here and to false in CreatePrintDocument.
            contactInfo = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
         }
         catch (Exception)
         {
            contactInfo = true;
         }

         try
         {
            // A missing FILENAME setting keeps the start value, so the file name is printed by
            // default.
            filename = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
         }
         catch
         {
         }

         // The company flag is passed on as the contact flag of the document.
         printDoc.IsContactPrint = contactInfo;

         // Header repeat
         try
         {
            printDoc.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
         }
         catch (Exception)
         {
            printDoc.IsHeaderRepeat = false;
         }

         // File name at footer
         try
         {
            printDoc.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
         }
         catch (Exception)
         {
            printDoc.IsFileNameAtFooter = true;
         }

         // Print code word table
         try
         {
            // A missing codeword table setting means the table is printed.
            printDoc.CodeTableShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
         }
         catch
         {
            printDoc.CodeTableShouldPrint = true;
         }

         string filenameString = "";
         if (filename)
         {
            try
            {
               bool modified = false;
               // The file name and its modified state come from the shared helper; on a failure
               // the text stays empty and the modified flag is not set.
               filenameString = Single2DTextView.CreateFileNameString(OwnerDocument, ref modified);
               printDoc.IsFileModified = modified;
            }
            catch
            {
            }
         }
         // An empty text is passed when the file name option is off.
         printDoc.FileNameText = filenameString;

         bool printImage = true;
         try
         {
            printImage = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SYMBOLIMAGE"].Value);
         }
         catch
         {
         }
         // A missing SYMBOLIMAGE setting keeps true, so the symbol picture is printed.
         printDoc.IsPrintSymbol = printImage;
         // The "None" start value is always replaced, either by the setting or by "Complete" in
         // the catch.
         string printSelector = "None";
         try
         {
            printSelector = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
         }
         catch (Exception)
         {
            printSelector = "Complete";
         }
         // The symbol picture is printed only for the "Complete" and "Partial" selections. A
         // missing setting counts as "Complete".
         if (printSelector == "Complete" || printSelector == "Partial")
         {
            if (_scanImage != null)
            {
               printDoc.ImageOfSymbol = _scanImage;
            }
         }

         try
         {
            // Individual scans are not printed when the setting is missing.
            printDoc.IsIndividuellPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
         }
         catch
         {
            printDoc.IsIndividuellPrint = false;
         }

         // printImage is reused for the scan-link option and reset to true first, so a missing
         // setting prints the scan-link image.
         printImage = true;
         try
         {
            printImage = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
         }
         catch
         {
         }
         if (printImage)
         {
            // The getter may rebuild the image, and it briefly hides the view while doing so.
            printDoc.ImageOfScanLink = ScanlinkPrintImage;
         }

         // This line requires OwnerDocument to be set.
         string documentName = OwnerDocument.Title;


         printDoc.DocumentName = documentName;
         #endregion

         return printDoc;
      }

      /// <summary>
      /// Builds the long-format document. Its report text is built from fresh calls to the text
      /// builders rather than from the cached section strings, so it reflects the state at print
      /// time.
      /// </summary>
      public System.Drawing.Printing.PrintDocument CreatePrintDocument()
      {
         Text2DPrintDocument printDoc = new Text2DPrintDocument();

         #region Header contact print
         bool containInfo = true;
         // In the long document a missing COMPANY setting leaves the company block out.
         bool contactInfo = false;
         bool filename = true;
         int humanReadableHeight = 0;

         printDoc.IsDemoResult = 0;
         if (_scanresult != null && LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
         {
            printDoc.IsDemoResult += 1;
         }
         if (_scanresult != null && _scanresult.IsPreRelease)
         {
            printDoc.IsDemoResult += 2;
         }


         try
         {
            // A parse failure leaves contactInfo false.
            contactInfo = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
         }
         catch (Exception)
         {
         }

         try
         {
            // A missing FILENAME setting keeps the file name line in the header.
            filename = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
         }
         catch
         {
         }

         // The header always includes the version line, because containInfo stays true.
         printDoc.HeaderString = CreateContact(OwnerDocument.Administrative, containInfo, contactInfo, filename) + CreateHeader();

         // Header repeat
         try
         {
            printDoc.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
         }
         catch (Exception)
         {
            printDoc.IsHeaderRepeat = false;
         }

         // File name at footer
         try
         {
            // The footer shows the file name when the setting is missing.
            printDoc.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
         }
         catch (Exception)
         {
            printDoc.IsFileNameAtFooter = true;
         }
         #endregion

         #region Human readable string
         humanReadableHeight = 0;
         // The body starts with the code content, then the structure check and the database info,
         // the same order the painted report uses.
         printDoc.PrintString = CreateHumanReadable(ref humanReadableHeight) 
                              + CreateStructureCheckInfo() 
                              + CreateADBInfo();
         #endregion

         #region Comment

         // The comment is rebuilt here from the document, not taken from _commentString.
         printDoc.PrintString = printDoc.PrintString + ReloadComment();

         #endregion

         #region Single evaluation items
         // The evaluation sections follow the comment, as on screen.
         printDoc.PrintString = printDoc.PrintString + CreateCenAnsiSingleEval() + CreateTraditionalSingleEval();
         #endregion

         #region Tables
         // The ISO table comes before the symbol characteristics, again matching the painted
         // order.
         printDoc.PrintString = printDoc.PrintString + CreateCenAnsiTable(true) + CreateSymbolCharactistics();

         // A missing SCANPROFILE keeps "Complete", so the scan picture is printed by default.
         string printSelector = "Complete";
         try
         {
            printSelector = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
         }
         catch (Exception)
         {
         }
         if (printSelector == "Complete" || printSelector == "Partial")
         {
            if (_scanImage != null)
            {
               printDoc.ImageOfReflection = _scanImage;
            }
         }
         #endregion

         // printWords stays false when the setting is missing or unreadable.
         bool printWords = false;
         try
         {
            printWords = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
         }
         catch
         {
         }
         // The codeword tables are printed only when the setting is present and true; the result
         // is handed over only in that case.
         if (printWords)
         {
            printDoc.ScanResult = _scanresult;
            printDoc.CodeWordShouldPrint = true;
         }

         // The scan-link image is printed unless the setting says false.
         bool printImage = true;
         try
         {
            printImage = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
         }
         catch
         {

         }
         if (printImage)
         {
            // The getter may rebuild the print bitmap and briefly hide this view while it does.
            printDoc.ImageOfScanlink = ScanlinkPrintImage;
         }
  
         // This text is handed to the document as its view type.
         printDoc.ViewType = "TextReport";

         string documentName = OwnerDocument.Title;

         // The document name comes from the title and requires OwnerDocument to be set.
         printDoc.DocumentName = documentName;

         return printDoc;
      }


      /// <summary>
      /// Builds the short or long document, lets the user pick a printer, saves that choice and
      /// prints.
      /// </summary>
      public void ShowPrintDialog()
      {
          string message = "";
          try
          {
              // The print language is switched before any document text is built, so the chosen
              // document is created under that setting.
              BasicFunctions.SetPrintLanguageSetting();
              PrintDialog printDialog = new PrintDialog();
              bool shortFormat = false;
              try
              {
                  // A true LONGFORMAT selects the full report. Anything else, including a missing
                  // setting, selects the short document; the variable name reads inversely.
                  shortFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
              }
              catch
              {
              }
              PrintDocument printDoc = null;
              // shortFormat false, including a missing setting, builds the short document.
              if (!shortFormat)
              {
                  printDoc = CreateShortPrintDocument();
              }
              else
              {
                  printDoc = CreatePrintDocument();
              }
              // The stored printer settings are loaded before the dialog so it opens with them.
              // The choice is saved only after OK, and a failed save is reported but printing
              // still goes ahead.
              PrinterSettingHelper.ReadSetting();
              // The dialog starts with the stored printer settings.
              printDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

              // Cancelling the dialog neither saves the settings nor prints.
              if (printDialog.ShowDialog(this) == DialogResult.OK)
              {
                  // The chosen settings become the stored ones before they are saved.
                  PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;
                  bool saved = false;
                  bool success = PrinterSettingHelper.SaveSetting(ref saved);
                  if (!success)
                  {
                      // A failed save only records a message; printing continues below and the
                      // message is shown in finally.
                      message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
                      message = message + "\n\n";
                  }
                  // The printer settings are applied before the page settings are read into the
                  // document, then printing starts.
                  printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                  PrinterSettingHelper.ReadPageSetting(ref printDoc);
                  printDoc.Print();
              }
          }
          catch (Exception e)
          {
              // The full exception goes to the debug output, while the user sees a translated
              // message with the exception text.
              Debugging.DebugTranswin32("Printing error: " + e.ToString());
              message = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + e.Message);
          }
          finally
          {
              // The print language is reset in finally, so it is restored even when printing
              // fails. The error message is shown only after that reset.
              BasicFunctions.SetBackPrintLanguageSetting();
              if (message.Length > 0)
              {
                  // Showing the message requires OwnerDocument and its document manager to be set.
                  this.OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
              }
          }
      }
      /// <summary>
      /// Prints with the stored printer settings and no dialog; nothing is saved. The document is
      /// chosen by LONGFORMAT exactly as in ShowPrintDialog.
      /// </summary>
      public void Print()
      {
          string message = "";
          try
          {
              BasicFunctions.SetPrintLanguageSetting();
              bool shortFormat = false;
              try
              {
                  // A true LONGFORMAT selects the long document; any other value or a missing
                  // setting selects the short one.
                  shortFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
              }
              catch
              {
              }
              PrintDocument printDoc = null;
              if (!shortFormat)
              {
                  printDoc = CreateShortPrintDocument();
              }
              else
              {
                  printDoc = CreatePrintDocument();
              }
              // The stored settings are read and applied directly, since no dialog is shown.
              PrinterSettingHelper.ReadSetting();
              printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
              PrinterSettingHelper.ReadPageSetting(ref printDoc);
              printDoc.Print();

          }
          catch (Exception ex)
          {
              Debugging.DebugTranswin32("Printing error: " + ex.ToString());
              message = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
          }
          finally
          {
              BasicFunctions.SetBackPrintLanguageSetting();
              if (message.Length > 0)
              {
                  this.OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
              }
          }
      }
      /// <summary>
      /// Shows the chosen document in a modal preview dialog with the stored printer and page
      /// settings applied.
      /// </summary>
      public void ShowPrintPreviewDialog()
      {
          string message = "";
          try
          {
              BasicFunctions.SetPrintLanguageSetting();
              bool shortFormat = false;
              try
              {
                  shortFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
              }
              catch
              {
              }
              PrintDocument printDoc = null;
              if (!shortFormat)
              {
                  printDoc = CreateShortPrintDocument();
              }
              else
              {
                  printDoc = CreatePrintDocument();
              }

              // The preview works on the same document object that the settings below are applied
              // to.
              PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
              PrinterSettingHelper.ReadSetting();
              printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
              PrinterSettingHelper.ReadPageSetting(ref printDoc);
              printPreviewDialog.Document = printDoc;
              // ShowDialog blocks until the preview is closed, so the print language is restored
              // in finally only after that.
              printPreviewDialog.ShowDialog(this);
          }
          catch (Exception ex)
          {
              Debugging.DebugTranswin32("Printing error: " + ex.ToString());
              // Preview failures use their own message text, distinct from the print failure text.
              message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + ex.Message);
          }
          finally
          {
              BasicFunctions.SetBackPrintLanguageSetting();
              if (message.Length > 0)
              {
                  this.OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
              }
          }
      }


      public void PrintCaptureScreen()
      {
         // Printing the screen is done by printing the report with the stored settings.
         Print();
      }

      /// <summary>
      /// Exports the cached sections as plain text, one report line per output line.
      /// </summary>
      public string ToText()
      {
         string line = "";
         string txtStr = "";

         // The plain-text order differs from the painted one: structure and ADB come before the
         // code content here.
         string printStr = _contactString + _header
                                    + _structureinfoString + _adbinfoString + _codeContent + _commentString
                                    + _isoString + _traditionalShort + _ansiTable + _symbolInfo;

         // The cached section strings are used as they are; ToText does not rebuild them.
         StringReader reader = new StringReader(printStr);
         do
         {
            line = reader.ReadLine();
            if (line != null)
            {
               // The markers are removed first, and the remaining format codes are handled by
               // GetFormatString. When that call fails, txtLine stays empty and the line is
               // written blank.
               line = line.Replace(SpecialSymbols.RedSymbol, string.Empty);
               line = line.Replace(SpecialSymbols.BlueSymbol, string.Empty);
               line = line.Replace(SpecialSymbols.BoldSymbol, string.Empty);
               line = line.Replace(SpecialSymbols.BrownSymbol, string.Empty);
               line = line.Replace(SpecialSymbols.LargeSymbol, string.Empty);
               // SmallSymbol is removed here as well, although the painter has no branch for it.
               line = line.Replace(SpecialSymbols.SmallSymbol, string.Empty);
               line = line.Replace(SpecialSymbols.TableSymbol, string.Empty);

               string txtLine = "";
               try
               {
                  SpecialSymbol.GetFormatString(line, ref txtLine);
               }
               catch (Exception ex)
               {
                  ex.ToString();
               }

               line = txtLine;
               // Each line is followed by "\n", including the last one.
               txtStr = txtStr + line + "\n";
            }
         } while (line != null);
         return txtStr;
      }

      /// <summary>
      /// Create contact string
      /// </summary>
      /// <param name="adminData">Administrative data witch contains the contact</param>
      /// <param name="companyPrinted">Print contact or not</param>
      /// <returns>Text of contact</returns>
      protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
      {
         // The contact text is made of up to three blocks: version, file name and company block,
         // then responsible, order number and profile.
         StringBuilder strBuilder = new StringBuilder();

         // Width in pixels of columns 2 to 5, used as the wrap width for second-column text.
         // Example: 35 * 12 / 1.12 = 375 px.
         int tabs = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

         bool addRow = false;
         // The version line is followed by a blank line.
         if (versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
         {
            strBuilder.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
         }

         if (fileName)
         {
            try
            {
               string title = Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";
               bool modified = false;
               string filenameString = Single2DTextView.CreateFileNameString(OwnerDocument, ref modified);
               // The red marker is passed as the splitter only when the file is modified, so the
               // file name is marked red then.
               string filenameSplitter = modified ? SpecialSymbols.RedSymbol : "";
               // Wrap position for the file-name line. Example: (25 + 5 + 10 + 20) × 12 / 1.12 =
               // 642 px.
               int tabPos = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
               strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRows(title + "      " + filenameString, tabPos, _printFont, true, filenameSplitter));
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
               // Each non-empty contact field sets addRow so the closing blank line is added.
               strBuilder.AppendFormat("{0}\n", adminData.Contact);
               addRow = true;
               
            }
            if (adminData.Department != null && adminData.Department != string.Empty)
            {
               // Department and company share a line, and so do street, city and country; the
               // separators assume the field that follows is present.
               strBuilder.AppendFormat("{0}, ", adminData.Department);
               addRow = true;
            }
            if (adminData.Company != null && adminData.Company != string.Empty)
            {
               strBuilder.AppendFormat("{0}\n", adminData.Company);
               addRow = true;
            }
            if (adminData.Street != null && adminData.Street != string.Empty)
            {
               strBuilder.AppendFormat("{0}, ", adminData.Street);
               addRow = true;
            }
            if (adminData.City != null && adminData.City != string.Empty)
            {
               // City is followed by a space so that the country joins it on the same line.
               strBuilder.AppendFormat("{0} ", adminData.City);
               addRow = true;
            }
            if (adminData.Country != null && adminData.Country != string.Empty)
            {
               strBuilder.AppendFormat("{0}\n", adminData.Country);
               addRow = true;
            }
            // The note gets its own line.
            if (adminData.Note != null && adminData.Note != string.Empty)
            {
               strBuilder.AppendFormat("{0}\n", adminData.Note);
               addRow = true;
            }
            // A blank line closes the contact block only when some part of the contact was
            // written.
            if (addRow)
            {
               strBuilder.Append("\n");
            }
         }

         // addRow is reset so the blank line after the responsible, order and profile lines does
         // not depend on the contact block.
         addRow = false;
         // Responsible is compared with the empty string only; a null value would pass this check.
         if (adminData.Responsible != string.Empty)
         {
            string title = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
            string responsible = adminData.Responsible;
            // UserAlias must not be null, because its Length is read directly.
            if (adminData.UserAlias.Length > 0)
            {
               // Example: alias A and responsible B give "A(B)".
               responsible = adminData.UserAlias + "(" + responsible + ")";
            }
            strBuilder.AppendFormat("{0}\t{1}\n", SymbolResult.Functions.FormatString(title, _column_1_Length, -1), responsible);
            // Only the first user role is shown, and only when it is not empty.
            if (adminData.GetUserRole(0).Length > 0)
            {
               title = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
               strBuilder.AppendFormat("{0}\t{1}\n", SymbolResult.Functions.FormatString(title, _column_1_Length, -1), adminData.GetUserRole(0));
            }

            addRow = true;
         }
         if (adminData.Ordernumber != string.Empty)
         {
            strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":",
               adminData.Ordernumber, "", "", _column_1_Length, tabs, _printFont, false));
            addRow = true;
         }

         // The profile line is written only when a result with a profile name exists.
         if (_scanresult != null && !string.IsNullOrEmpty(_scanresult.ProfileName))
         {
            strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":", _scanresult.ProfileName,
                    "", "", _column_1_Length, tabs, _printFont, false));
            addRow = true;
         }

         if (addRow)
         {
            strBuilder.Append("\n"); ;
         }

         return strBuilder.ToString();
      }

      #region Functions of IView interface implement

      /// <summary>
      /// Create the title string
      /// </summary>
      /// <returns>The header string</returns>
      private string CreateHeader()
      {
         // With no result the header is empty, and the contact block is followed directly by the
         // next section.
         if (_scanresult == null)
         {
            return string.Empty;
         }

         // Header Information
         string headerStr = string.Empty;
         // Every header line follows the same pattern: translated label and colon, padded to the
         // label column, a tab, then the value.
         string nameStr = "Aperture";
         Localizator.Translate("SymbolResult.Text.Aperture", ref nameStr);
         nameStr = nameStr + ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";

         // Aperture
         try
         {
            // The aperture is text in mils, converted at 0.0254 mm per mil. Example: "05" gives
            // 0.127 mm. Values below 10 drop their first character, which assumes a single leading
            // zero. Text that is not a number leaves the line with its label only.
            int flyaz = int.Parse(_scanresult.Aperture);
            float miroblock = flyaz * 0.0254f;

            // Example: "05" parses to 5 and is shown as "5 mil, 0.127 mm"; "12" is shown as "12
            // mil, 0.305 mm".
            if (flyaz < 10)
            {
               nameStr = nameStr + _scanresult.Aperture.Substring(1) + " mil, " + miroblock.ToString("F3") + " mm";
            }
            else
            {
               nameStr = nameStr + _scanresult.Aperture + " mil, " + miroblock.ToString("F3") + " mm";
            }
         }
         catch (Exception exception)
         {
            exception.ToString();
         }

         headerStr = headerStr + nameStr + "\n";

         // Light kind
         nameStr = "Kind of Light";
         Localizator.Translate("SymbolResult.Text.Light", ref nameStr);
         nameStr = nameStr + ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         nameStr = nameStr + _scanresult.GetLightSourceString(true);
         headerStr = headerStr + nameStr + "\n";

         // Objective
         nameStr = Localizator.Translate("SymbolResult.Text.Objective", "Objective");
         nameStr = nameStr + ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         nameStr = nameStr + _scanresult.ObjectiveText;
         // The resolution is added only for a positive image scale.
         if (_scanresult.ImageScale > 0)
         {
            string resStr = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
            // The scale is shown with one decimal place and the micrometer symbol.
            resStr = resStr + " " + _scanresult.ImageScale.ToString("F1") + SymbolResult.ResultNode.MicrometerSymbol;
            nameStr = nameStr + ", " + resStr;
         }
         headerStr = headerStr + nameStr + "\n";


         // GUID
         nameStr = "GUID";
         Localizator.Translate("SymbolResult.Text.GUID", ref nameStr);
         nameStr = nameStr + ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         // The GUID is formatted by the shared helper from the result.
         nameStr = nameStr + SymbolResult.Functions.FormatGUID(_scanresult);
         headerStr = headerStr + nameStr + "\n";


         // Date and uhrzeit von the measurement
         nameStr = "Date";
         Localizator.Translate("SymbolResult.Text.MeasureDate", ref nameStr);
         nameStr = nameStr + ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         // Date and time are formatted by the shared helper.
         nameStr = nameStr + DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
         headerStr = headerStr + nameStr + "\n";

         // Serial Number
         string serStr = "Device Serial Number";
         Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref serStr);
         serStr = serStr + ":";
         serStr = SymbolResult.Functions.FormatString(serStr, _column_1_Length, -1);
         // The serial number line is prepared first because both branches below use it.
         serStr = string.Format("{0}\t{1}\n", serStr, _scanresult.SerialNumberText);

         // The device and camera lines are written only for a known objective; otherwise only the
         // serial number line is written.
         if (_scanresult.Objective != ObjectiveType.Unknown)
         {
            // Device
            if (_scanresult.DeviceVersion != null)
            {
               nameStr = "Device";
               Localizator.Translate("SymbolResult.Text.Device", ref nameStr);
               nameStr = nameStr + ":";
               nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
               // The device name is derived from the serial number.
               string deviceName = DeviceType.Text(_scanresult.SerialNumber);
               headerStr += string.Format("{0}\t{1} (V.{2})\n", nameStr, deviceName, _scanresult.DeviceVersion.ToString());
            }

            headerStr += serStr;

            // The camera serial line is added only for the two device types named here.
            if (_scanresult.DeviceType == DeviceTypes.DevMLVCube || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus)
            {
               // Camera Serial Number
               string camStr = "Camera Serial Number";
               Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref camStr);
               camStr = camStr + ":";
               camStr = SymbolResult.Functions.FormatString(camStr, _column_1_Length, -1);
               headerStr += string.Format("{0}\t{1}\n", camStr, _scanresult.CameraSerialNumber);
            }
         }
         else
         {
            headerStr += serStr;
         }

         // SWVersion itself must not be null; only its inner value is checked.
         if (_scanresult.SWVersion.SWVersion != null)
         {
            // Device Version
            nameStr = "Verifier";
            Localizator.Translate("SymbolResult.Text.Verifier", ref nameStr);
            nameStr = nameStr + ":";
            nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
            // The version is written through the SWVersion object's ToString.
            headerStr += string.Format("{0}\tSoftware V.{1}\n", nameStr, _scanresult.SWVersion.ToString());
         }

         // Same width of columns 2 to 5 as in CreateContact, used here for the calibration text.
         int tabs = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
         headerStr += Single2DTextView.CreateCalibrationInfoString(_scanresult, _printFont, _column_1_Length, tabs);

         // The line holding one space ends the section. Lines like this also serve as blank
         // separators elsewhere in the report.
         headerStr = headerStr + " \n";

         return headerStr;
      }

      /// <summary>
      /// Create human readable string
      /// </summary>
      /// <param name="linesOfString">Rows of the string data</param>
      /// <returns>The string</returns>
      private string CreateHumanReadable(ref int linesOfString)
      {
         string contentStr = string.Empty;
         string nameStr = string.Empty;

         if (_scanresult == null)
         {
            return string.Empty;
         }
         

         // The symbology line is drawn large, because the large marker is put before the label.
         if (_scanresult.Symbology != Symbologies.None)
         {
            // Symbology
            nameStr = "Symbology";
            Localizator.Translate("SymbolResult.Text.Symbology", ref nameStr);
            nameStr = nameStr + ":";
            nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
            nameStr = nameStr + "\t";
            // SymbologyName is preferred when set; otherwise the enum name is used. Either text is
            // then offered for translation under a key built from the enum name.
            string symbolStr = (string.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName);
            Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref symbolStr);
            nameStr = SpecialSymbols.LargeSymbol + nameStr + symbolStr;
            contentStr = contentStr + nameStr + "\n";
         }
        
         // Human Redable
         if (_scanresult.HumanRead != null && _scanresult.HumanRead.Length > 0)
         {
            // The width of columns 2 to 5, less 5 px, is the wrap width of the content text.
            int tabPos = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            // The human readable text turns red when the whole result failed.
            string splitter = _scanresult.StatusLight == ResultLights.Fail ? SpecialSymbols.RedSymbol : ""; 
            // The content is wrapped with a 14 pt bold font, the size the large marker draws in,
            // so the wrap matches the painted text.
            string printedStr = SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
               _scanresult.HumanRead, SpecialSymbols.LargeSymbol, 
               splitter,_column_1_Length, tabPos - 5, new Font(_printFont.FontFamily, 14, FontStyle.Bold), true);
            contentStr = contentStr + printedStr + "\n";
         }

         // The line count lets Reload give the large human readable rows extra height.
         linesOfString = 0;
         string str = "";
         StringReader reader = new StringReader(contentStr);
         do
         {
            str = reader.ReadLine();
            if (str != null)
            {
               linesOfString = linesOfString + 1;
            }
         } while (str != null);

         // linesOfString counts the symbology line too when it is present.
         return contentStr;
      }

      /// <summary>
      /// Create analysis result of measurement
      /// </summary>
      /// <returns>The analysis result</returns>
      private string CreateADBInfo()
      {
         // No result gives no database section.
         if (_scanresult == null)
         {
            return string.Empty;
         }

         // A check that is only activated, with no other status bit set, is left out of the report
         // entirely.
         if (_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == ResultStatus.None)
         {
            return string.Empty;
         }

         // Each line of the section is a label padded to the label column, a tab and the value.
         StringBuilder strBuilder = new StringBuilder();
         int tabs = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

         // The section heading has no tab, so it is drawn as a single-column line.
         strBuilder.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));
         
         // Without datasets only the heading and the lookup line are written.
         if (_scanresult.ADBResult.Datasets.Count > 0)
         {
            // Measure type 2048 selects the serial number and trigger labels instead of barcode
            // and layout. Only the first dataset is shown.
            strBuilder.AppendFormat("{0}\t{1}\n", 
               SymbolResult.Functions.FormatString(string.Format("   {0}:", (int)_scanresult.MeasureType == 2048 ? Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number") : Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode")), _column_1_Length, -1), 
               _scanresult.ADBResult.Datasets[0].BarCode);

            strBuilder.AppendFormat("{0}\t{1}\n", 
               SymbolResult.Functions.FormatString(string.Format("   {0}:", (int)_scanresult.MeasureType == 2048 ? Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger") : Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout")), _column_1_Length, -1), 
               (int)_scanresult.MeasureType == 2048 ? _scanresult.ADBResult.Datasets[0].Trigger : _scanresult.ADBResult.Datasets[0].Layout);

            // An offer type, when set, is shown in brackets after the offer, and its label comes
            // from DatasetGWW when it provides one.
            if (_scanresult.ADBResult.Datasets[0].Offer != null)
            {
               if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType))
               {
                  strBuilder.AppendFormat("{0}\t{1} [{2}]\n", 
                     SymbolResult.Functions.FormatString(string.Format("   {0} [{1}]:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"), !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.OfferTypeLabel) ? _scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")), _column_1_Length, -1), 
                     _scanresult.ADBResult.Datasets[0].Offer, _scanresult.ADBResult.Datasets[0].OfferType);
               }
               else
               {
                  strBuilder.AppendFormat("{0}\t{1}\n", 
                     SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), _column_1_Length, -1), 
                     _scanresult.ADBResult.Datasets[0].Offer);
               }
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
            {
               // Labels prefer the text supplied by DatasetGWW and fall back to a translated
               // default.
               string tittleString = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
               strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tittleString, _scanresult.ADBResult.Datasets[0].Description,
                  "", "", _column_1_Length, tabs, _printFont, false));
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Price))
            {
               strBuilder.AppendFormat("{0}\t{1}\n", 
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.PriceLabel) ? _scanresult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")), _column_1_Length, -1), 
                  _scanresult.ADBResult.Datasets[0].Price);
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Condition))
            {
               string tittleString = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ConditionLabel) ? _scanresult.ADBResult.DatasetGWW.ConditionLabel : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
               strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tittleString, _scanresult.ADBResult.Datasets[0].Condition,
                  "", "", _column_1_Length, tabs, _printFont, false));
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription1))
            {
               string tittleString = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
               strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tittleString, _scanresult.ADBResult.Datasets[0].AdditionalDesription1,
                  "", "", _column_1_Length, tabs, _printFont, false));
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription2))
            {
               string tittleString = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
               strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tittleString, _scanresult.ADBResult.Datasets[0].AdditionalDesription2,
                  "", "", _column_1_Length, tabs, _printFont, false));
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription3))
            {
               string tittleString = string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
               strBuilder.Append(SymbolResult.Functions.PrintStringWithManyRowsInSecondColumn(tittleString, _scanresult.ADBResult.Datasets[0].AdditionalDesription3,
                  "", "", _column_1_Length, tabs, _printFont, false));
            }

            // With both validity dates one line is written, for example "from-date, Valid to
            // to-date", using the ValidTo label inside the value.
            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom) && !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
            {
               strBuilder.AppendFormat("{0}\t{1}, {2} {3}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].ValidFrom,
                  !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"),
                  _scanresult.ADBResult.Datasets[0].ValidTo);
            }
            else
            {
               // With only one of the dates, each present date gets its own line.
               if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom))
               {
                  strBuilder.AppendFormat("{0}\t{1}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].ValidFrom);
               }

               if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
               {
                  strBuilder.AppendFormat("{0}\t{1}\n",
                     SymbolResult.Functions.FormatString(!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _column_1_Length, -1),
                     _scanresult.ADBResult.Datasets[0].ValidTo);
               }
            }

            // The date lines use translated labels only, with no DatasetGWW override.
            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ProductDates))
            {
               strBuilder.AppendFormat("{0}\t{1}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].ProductDates);
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].DueDates))
            {
               strBuilder.AppendFormat("{0}\t{1}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].DueDates);
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].PackDates))
            {
               strBuilder.AppendFormat("{0}\t{1}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].PackDates);
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].BestBeforDates))
            {
               strBuilder.AppendFormat("{0}\t{1}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].BestBeforDates);
            }

            if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ExpirationDates))
            {
               strBuilder.AppendFormat("{0}\t{1}\n",
                  SymbolResult.Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")), _column_1_Length, -1),
                  _scanresult.ADBResult.Datasets[0].ExpirationDates);
            }
         }

        // The lookup line is always written once the section exists; it is a two-column line, so
        // the painter draws the value at the start of column 2.
        strBuilder.Append(Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
        strBuilder.Append("\t");
        string strLight = string.Empty;
        // Any result other than NotFound is shown as found.
        if (_scanresult.ADBResult.Result == ADBResult.NotFound)
        {
            strLight = Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found");
        }
        else
        {
            strLight = Localizator.Translate("SymbolResult.Text.Light.Found", "Found");
        }
        // The grade is shown, and a zero grade marked red, only when the lookup counts toward the
        // result.
        if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
        {
            if (_scanresult.ADBResult.Grade == 0)
            {
                // A zero grade gets the red marker in front of the padded text.
                strLight = SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(strLight + "  " + _scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()), _column_3_Length, -1);
            }
            else
            {
                strLight = SymbolResult.Functions.FormatString(strLight + "  " + _scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()), _column_3_Length, -1);
            }
        }
        else
        {
            strLight = SymbolResult.Functions.FormatString(strLight, _column_3_Length, -1);
        }

        strBuilder.Append(strLight);
        strBuilder.Append("\n");


        // The value line needs all three status bits set together.
        if ((_scanresult.ADBResult.ValueStatus & (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate)) == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
        {
           strBuilder.Append(Localizator.Translate("SymbolResult.Text.ADB.Value", "Value"));
           strBuilder.Append("\t");

           // A value grade of 0 means Fail; any other value means Pass.
           if (_scanresult.ADBResult.ValueGrade == 0)
           {
               strLight = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
               if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
               {
                   strLight = strLight + "  " + _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString());
               }
               strLight = SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(strLight, _column_3_Length, -1);
           }
           else
           {
               strLight = Localizator.Translate("SymbolResult.Text.Light.Pass", "Pass");
               if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
               {
                   strLight = strLight + "  " + _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString());
               }
               strLight = SymbolResult.Functions.FormatString(strLight, _column_3_Length, -1);
           }

           strBuilder.Append(strLight);
           strBuilder.Append("\n");
        }

        #region "Header and barcode values"

        // The single-space line closes the section.
        strBuilder.Append(" \n");

        #endregion
         return strBuilder.ToString();
      }

      /// <summary>
      /// Create the check results of structure
      /// </summary>
      /// <returns>String created</returns>
      private string CreateStructureCheckInfo()
      {
         // No result or an inactive check gives no structure section.
         if (_scanresult == null)
         {
            return string.Empty;
         }

         if (_scanresult.StructureCheck == null || _scanresult.StructureCheck.CheckStatus == ResultStatus.None) 
         {
            return string.Empty;
         }

         // Full line width of all five columns: 60 × 12 / 1.12 = 642 px, used less 10 px to wrap
         // the second-kind error texts.
         int tabs = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
         string nameStr = string.Empty;
         string structureInfoStr = _scanresult.StructureCheck.TextLabel + "\n";
         // With the defaults tabPos1 is 267 px and tabPos2 is 375 px, the widths the two cells of
         // a field row are fitted to.
         int tabPos1 = (int)(_column_1_Length * _printFont.Size / _displayFactor);
         int tabPos2 = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
         int serialNoInt = 0;
         string addSpace = "   ";
         // This Graphics is used only to measure the table items and is never disposed here.
         Graphics graphics = panelDocument.CreateGraphics();

         // Each field gives a numbered row, for example "   1) value" in the first cell, then its
         // term or ID in the second.
         for (int i = 0; i < _scanresult.StructureCheck.Fields.Count; i++)
         {
            serialNoInt = (i + 1);
            nameStr = addSpace + serialNoInt.ToString() + ") " + _scanresult.StructureCheck.Fields[i].Value;
            nameStr = SymbologyAndContent.FormatStringInTableItem(graphics, nameStr, _printFont, tabPos1, true);
            structureInfoStr = structureInfoStr + nameStr + "\t";
            // Without a term, a structure check shows the ID alone, and other checks show "ID:
            // value".
            if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[i].Term))
            {
               if (_scanresult.StructureCheck.IsStructureCheck)
               {
                  nameStr = _scanresult.StructureCheck.Fields[i].ValueID;
               }
               else
               {
                  nameStr = _scanresult.StructureCheck.Fields[i].ValueID;
                  nameStr = nameStr + ": ";
                  nameStr = nameStr + _scanresult.StructureCheck.Fields[i].Value;
               }

            }
            else
            {
               nameStr = _scanresult.StructureCheck.Fields[i].Term;
            }
            nameStr = SymbologyAndContent.FormatStringInTableItem(graphics, nameStr, _printFont, tabPos2, true);

            // Each field row ends with a newline before its error lines.
            structureInfoStr = structureInfoStr + nameStr + "\n";
            nameStr = "";
            string errorStr = "";


            // Errors of the first kind take priority; second-kind errors are used only when the
            // first list is empty.
            if (_scanresult.StructureCheck.Fields[i].Errors.Count > 0)
            {
               ErrorMessage msg = _scanresult.StructureCheck.Fields[i].Errors[0];
               // The hex text is the fallback, shown when no translation exists for the message
               // ID.
               errorStr = "#Unknown Error 0x" + msg.MessageID.ToString("X") + "#";
               Localizator.Translate("SymbolResult.ErrorMsg." + (msg.MessageID).ToString(), ref errorStr);
               errorStr = SpecialSymbols.RedSymbol + addSpace + errorStr;
               nameStr += errorStr;

               // Further first-kind errors go on their own lines, each red and indented.
               for (int j = 1; j < _scanresult.StructureCheck.Fields[i].Errors.Count; j++)
               {
                  nameStr += "\n";
                  msg = _scanresult.StructureCheck.Fields[i].Errors[j];
                  errorStr = "#Unknown Error 0x" + msg.MessageID.ToString("X") + "#";
                  Localizator.Translate("SymbolResult.ErrorMsg." + (msg.MessageID).ToString(), ref errorStr);
                  errorStr = SpecialSymbols.RedSymbol + addSpace + errorStr;
                  nameStr += errorStr;
               }
               structureInfoStr = structureInfoStr + nameStr + "\n";
            }
            else if (_scanresult.StructureCheck.Fields[i].ErrorsV2.Count > 0)
            {
               // Second-kind errors are built by CreateErrorMessageV2 and split into lines that
               // fit the line width.
               List<string> descriptions = new List<string>();
               for (int j = 0; j < _scanresult.StructureCheck.Fields[i].ErrorsV2.Count; j++)
               {
                  ErrorMessageV2 msg = _scanresult.StructureCheck.Fields[i].ErrorsV2[j];
                  errorStr = ResultNode.CreateErrorMessageV2(_scanresult, msg, -1);
                  descriptions.Clear();
                  SymbolResult.Functions.GetTextsPerLine(null, errorStr, _printFont, tabs - 10, false, ref descriptions);
                  for (int ii = 0; ii < descriptions.Count; ii++)
                  {
                     // Warnings are marked brown and errors red, on every wrapped line of the
                     // message.
                     errorStr = msg.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
                     errorStr = errorStr + addSpace + descriptions[ii] + "\n";
                     nameStr += errorStr;
                  }
               }
               structureInfoStr += nameStr;
            }
         }

         // Always true, because the string starts with the label and a newline, so the summary row
         // is always added.
         if (structureInfoStr.Length > 0)
         {
            structureInfoStr = structureInfoStr + _scanresult.StructureCheck.TextLabelShort + "\t";
            if (_scanresult.StructureCheck.IsError)
            {
               nameStr = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
               nameStr = SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(nameStr, _column_3_Length, -1);
            }
            else
            {
               nameStr = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
               nameStr = SymbolResult.Functions.FormatString(nameStr, _column_3_Length, -1);
            }

            structureInfoStr = structureInfoStr + " \t" + nameStr + "\n";
         }

         // Errors for the whole check follow the summary row; the first kind again takes priority
         // over the second.
         if (_scanresult.StructureCheck.Errors.Count > 0)
         {
            string title = "List of Errors";
            Localizator.Translate("SymbolResult.Text.ListOfErrors", ref title);
            structureInfoStr = structureInfoStr + title + ":\n";
            ErrorMessage msg;

            for (int i = 0; i < _scanresult.StructureCheck.Errors.Count; i++)
            {
               msg = _scanresult.StructureCheck.Errors[i];
               // CreateErrorMessage receives the running index, which it can use for numbering.
               nameStr = ResultNode.CreateErrorMessage(msg, i, _scanresult);

               nameStr = SpecialSymbols.RedSymbol + nameStr;
               structureInfoStr += nameStr;
            }
         }
         else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
         {
            string title = "List of Errors";
            Localizator.Translate("SymbolResult.Text.ListOfErrors", ref title);
            structureInfoStr = structureInfoStr + title + ":\n";

            for (int i = 0; i < _scanresult.StructureCheck.ErrorsV2.Count; i++)
            {
               ErrorMessageV2 msg = _scanresult.StructureCheck.ErrorsV2[i];
               nameStr = ResultNode.CreateErrorMessageV2(_scanresult, msg, i);

               nameStr = SpecialSymbols.RedSymbol + nameStr;
               structureInfoStr += nameStr;
            }
         }

         // The single-space line closes the section.
         structureInfoStr += " \n";

         return structureInfoStr;
      }

      /// <summary>
      /// Create text of single evaluation of iso and CEN
      /// </summary>
      /// <returns>The text of the single evaluation</returns>
      private string CreateCenAnsiSingleEval()
      {
         // No result gives no evaluation section.
         if (_scanresult == null)
         {
            return string.Empty;
         }
         string isoInfo = string.Empty;
         string nameStr = "";
         string valueStr = "";
         // Wrap width for the lines written with PrintStringWithManyRows in this section: 642 px
         // with the defaults.
         int tabs = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

         // Devices in demo mode get two notice lines at the top of the section.
         if (LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
         {
            nameStr = "Demonstration unit, not for sale";
            Localizator.Translate("SymbolResult.Text.DemoUnit", ref nameStr);
            isoInfo = isoInfo + nameStr + "\n";
            nameStr = "For internal evaluation purposes only";
            Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref nameStr);
            isoInfo = isoInfo + nameStr + "\n";
            isoInfo += " \n";
         }
         
         // The norm line is written only when the result names a norm.
         if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
         {
            nameStr = "Evaluation";
            Localizator.Translate("SymbolResult.Text.Evaluation", ref nameStr);
            nameStr += ":";
            nameStr = nameStr + "   " + _scanresult.Norm;
            nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, "");
            isoInfo = isoInfo + nameStr + " \n";
         }


         // For measurement give up primary primary component
         if (_scanresult.ParentNode != null && _scanresult.ParentNode.MeasureType == MeasureTypes.Composite)
         {
            nameStr = Localizator.Translate("SymbolResult.Text.Measurement", "Measurement");
            nameStr += ":";
            nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
            nameStr += "\t";
            isoInfo += nameStr;

            nameStr = Localizator.Translate("SymbolResult.Text.SecondaryComponent", "Secondary Component");
            isoInfo = isoInfo + nameStr + "\n";

            isoInfo += " \n";
         }


         nameStr = "Symbol";
         Localizator.Translate("SymbolResult.Text.Symbol", ref nameStr);
         nameStr += ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr += "\t";
         // Any light other than Good colours the symbol line red.
         if (_scanresult.StatusLight != ResultLights.Good)
         {
            nameStr += SpecialSymbols.RedSymbol;
         }

         string light = ResultLights.NoDecode.ToString();
         // Any light other than fail, good or warning is labelled as a failure.
         if (_scanresult.StatusLight == ResultLights.Fail || _scanresult.StatusLight == ResultLights.Good || _scanresult.StatusLight == ResultLights.Warning)
         {
            Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref light);
         }
         else
         {
            Localizator.Translate("SymbolResult.Text.Light.Fail", ref light);
         }


         // A space separates the light text from the grade.
         nameStr = nameStr + light + " ";

         // A failed symbol shows no numeric grade.
         if (_scanresult.StatusLight != ResultLights.Fail)
         {
            nameStr += _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
         }

         // Aperture and light source follow the grade, each after a slash, when present.
         if (_scanresult.Aperture != null)
         {
            nameStr = nameStr + "/" + _scanresult.Aperture;
         }

         if (_scanresult.GetLightSourceString(false).Length > 0)
         {
            nameStr = nameStr + "/" + _scanresult.GetLightSourceString(false);
         }

         // The large marker is added last so it stays in front of the whole line.
         nameStr = SpecialSymbols.LargeSymbol + nameStr;

         isoInfo = isoInfo + nameStr + "\n";

         isoInfo += " \n";

         string errorStr = "";
         int errorsNum = 0;
         int warningsNum = 0;
         int infosNum = 0;
         // The first kind of error list takes priority; the second kind is used only when the
         // first is empty.
         if (_scanresult.ErrorArray.Count > 0)
         {
            errorStr = "List of Errors";
            Localizator.Translate("SymbolResult.Text.ListOfErrors", ref errorStr);
            // Bold errors come first, then the other errors, both under one heading with one
            // running number; warnings follow with their own count.
            for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
            {
               
               ErrorMessage msg = _scanresult.ErrorArray[i];

               if (msg.IsBoldDisplay)
               {
                  if (errorsNum == 0)
                  {
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessage(msg, errorsNum, _scanresult);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                  isoInfo += nameStr;
                  errorsNum++;
               }
            }
            // Non-bold errors continue the same running number as the bold ones, so the heading is
            // written only once.
            for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
            {
               ErrorMessage msg = _scanresult.ErrorArray[i];

               if (msg.IsError && (!msg.IsBoldDisplay))
               {
                  if (errorsNum == 0)
                  {
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessage(msg, errorsNum, _scanresult);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.RedSymbol);
                  isoInfo += nameStr;
                  errorsNum++;
               }
            }
            // A blank line follows the errors only when at least one was written.
            if (errorsNum > 0)
            {
               isoInfo += " \n";
            }

            // Warnings get their own heading and numbering from zero.
            for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
            {
               ErrorMessage msg = _scanresult.ErrorArray[i];

               if (msg.IsWarning)
               {
                  if (warningsNum == 0)
                  {
                     errorStr = "List of warnings";
                     Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref errorStr);
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessage(msg, warningsNum, _scanresult);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.BrownSymbol);
                  isoInfo += nameStr;
                  warningsNum++;
               }
            }
            if (warningsNum > 0)
            {
               isoInfo += " \n";
            }
         }
         else if (_scanresult.ErrorV2Array.Count > 0)
         {
            errorStr = "List of Errors";
            Localizator.Translate("SymbolResult.Text.ListOfErrors", ref errorStr);
            for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
            {

               ErrorMessageV2 msg = _scanresult.ErrorV2Array[i];

               if (msg.IsBoldDisplay)
               {
                  if (errorsNum == 0)
                  {
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessageV2(_scanresult, msg, errorsNum);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                  isoInfo += nameStr;
                  errorsNum++;
               }
            }
            for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
            {
               ErrorMessageV2 msg = _scanresult.ErrorV2Array[i];

               if (msg.IsError && (!msg.IsBoldDisplay))
               {
                  if (errorsNum == 0)
                  {
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessageV2(_scanresult, msg, errorsNum);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.RedSymbol);
                  isoInfo += nameStr;
                  errorsNum++;
               }
            }
            if (errorsNum > 0)
            {
               isoInfo += " \n";
            }

            for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
            {
               ErrorMessageV2 msg = _scanresult.ErrorV2Array[i];

               if (msg.IsWarning)
               {
                  if (warningsNum == 0)
                  {
                     errorStr = "List of warnings";
                     Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref errorStr);
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessageV2(_scanresult, msg, warningsNum);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.BrownSymbol);
                  isoInfo += nameStr;
                  warningsNum++;
               }
            }
            if (warningsNum > 0)
            {
               isoInfo += " \n";
            }

            for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
            {
               ErrorMessageV2 msg = _scanresult.ErrorV2Array[i];

               // The second-kind lists add an info section in blue, which the first kind does not
               // have.
               if (msg.IsInfoMsg)
               {
                  if (infosNum == 0)
                  {
                     errorStr = "Info";
                     Localizator.Translate("SymbolResult.Text.Info", ref errorStr);
                     isoInfo = isoInfo + errorStr + ":\n";
                  }
                  nameStr = ResultNode.CreateErrorMessageV2(_scanresult, msg, infosNum);
                  nameStr = SymbolResult.Functions.PrintStringWithManyRows(nameStr, tabs, _printFont, false, SpecialSymbols.BlueSymbol);
                  isoInfo += nameStr;
                  infosNum++;
               }
            }
            if (infosNum > 0)
            {
               isoInfo += " \n";
            }
         }

         if (_scanresult.SelectedGrade != null)
         {
            nameStr = "Selected Grade";
            Localizator.Translate("SymbolResult.Text.SelectedGrade", ref nameStr);
            nameStr += ":";
            nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
            nameStr += "\t";
            // A blank column 2 turns this into a three-column line, so the painter draws only the
            // grade, right-aligned at the end of column 3.
            valueStr = SymbolResult.Functions.FormatString(" ", _column_2_Length, 1);
            nameStr = nameStr + valueStr + "\t";
            valueStr = SymbolResult.Functions.FormatString(_scanresult.SelectedGrade, _column_3_Length, 1);
            nameStr = nameStr + valueStr + "\n";
            isoInfo = isoInfo + nameStr;
         }


         // The overall grade line uses the same three-column layout and turns red when the light
         // is not Good.
         if (_scanresult.ScanReflectanceProfileClass != null)
         {
            nameStr = "Overall Grade";
            Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref nameStr);
            nameStr += ":";
            nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
            nameStr += "\t";
            valueStr = SymbolResult.Functions.FormatString(" ", _column_2_Length, 1);
            nameStr = nameStr + valueStr + "\t";
            if (_scanresult.StatusLight != ResultLights.Good)
            {
               nameStr += SpecialSymbols.RedSymbol;
            }
            valueStr = SymbolResult.Functions.FormatString(_scanresult.ScanReflectanceProfileClass, _column_3_Length, 1);
            nameStr = nameStr + valueStr + "\n";
            isoInfo = isoInfo + nameStr;

         }
        
         isoInfo += " \n";

         // The standard parameter
         nameStr = "Standard parameters";
         Localizator.Translate("SymbolResult.Text.StandardParameter", ref nameStr);
         // Bold marker, label, tab and a space form a two-column line; the painter trims the space
         // value away.
         nameStr = SpecialSymbols.BoldSymbol + nameStr + ":\t";
         isoInfo = isoInfo + nameStr + " \n";

         string valueSuffix = "";
 
         #region Decode
         if (_scanresult != null && _scanresult.Decode != null)
         {
            // The decode row has no values and no tolerance, only a grade.
            nameStr = FormatOneRow("Decode", "SymbolResult.Text.Decode", "", " ", "", " ", " ", 
               _scanresult.FormatGrade(_scanresult.DecodeGradeNumber.ToString()), 
               false, false, _scanresult.DecodeStatus, _scanresult.IsDecodeError, false);
            isoInfo += nameStr;
         }
         #endregion

         #region UEC
         // Rows are added only for parameters the result has, with a value string.
         if (_scanresult != null && _scanresult.Uec != null && _scanresult.Uec.ValueString != null)
         {
            valueSuffix = _scanresult.Uec.UnitString;
            // UEC shows its value in the left value column, its tolerance and its grade.
            nameStr = FormatOneRow("Unused Error Correction (UEC)", "SymbolResult.Text.UnUsedErrorCorrection", "", " ",
                                     _scanresult.Uec.ValueString, valueSuffix,
                                     CreateTolerance(_scanresult.Uec.MinToleranceStr, _scanresult.Uec.MaxToleranceStr, valueSuffix), 
                                     _scanresult.FormatGrade(_scanresult.Uec.Grade.ToString()), 
                                     false, _scanresult.Uec.IsError, _scanresult.Uec.ResultStati, 
                                     _scanresult.Uec.IsError, _scanresult.Uec.IsWarning);
            isoInfo += nameStr;
         }
         #endregion
 
         #region CrossRowCodeWordYield
         if (_scanresult != null && _scanresult.CrossRowCodeWordYield != null && _scanresult.CrossRowCodeWordYield.ValueString != null)
         {
            valueSuffix = _scanresult.CrossRowCodeWordYield.UnitString;
            nameStr = FormatOneRow("Codeword Yield", "SymbolResult.Text.CodeWordYield", "", " ",
                                    _scanresult.CrossRowCodeWordYield.ValueString, valueSuffix,
                                    CreateTolerance(_scanresult.CrossRowCodeWordYield.MinToleranceStr, _scanresult.CrossRowCodeWordYield.MaxToleranceStr, valueSuffix),
                                    _scanresult.FormatGrade(_scanresult.CrossRowCodeWordYield.Grade.ToString()),
                                    false, _scanresult.CrossRowCodeWordYield.IsError, _scanresult.CrossRowCodeWordYield.ResultStati,
                                    _scanresult.CrossRowCodeWordYield.IsError, _scanresult.CrossRowCodeWordYield.IsWarning);
            isoInfo += nameStr;
         }
         #endregion

         bool isEmptyLine = false;
         #region Modulation
         if (_scanresult != null && _scanresult.Modulation != null && _scanresult.Modulation.ValueString != null)
         {
            isEmptyLine = _scanresult.Modulation.IsError;
            string paraValueLeft = _scanresult.Modulation.ValueString;
            // The parameter value is shown only when it is the not-available text; otherwise only
            // the grade is printed for this parameter.
            if (paraValueLeft.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
               paraValueLeft = "";
            }

            nameStr = FormatOneRow("Modulation", "SymbolResult.Text.Modulation", "", " ",
                                       paraValueLeft, " ", " ", _scanresult.FormatGrade(_scanresult.Modulation.Grade.ToString()), false, false,
                                       _scanresult.Modulation.ResultStati,
                                       _scanresult.Modulation.IsError, _scanresult.Modulation.IsWarning);
            isoInfo += nameStr;
         }
         #endregion

         #region Defect
         if (_scanresult != null && _scanresult.CrossRowDefect != null && _scanresult.CrossRowDefect.ValueString != null)
         {
            isEmptyLine = _scanresult.CrossRowDefect.IsError;
            string paraValueLeft = _scanresult.CrossRowDefect.ValueString;
            if (paraValueLeft.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
               paraValueLeft = "";
            }
            nameStr = FormatOneRow("Defect", "SymbolResult.Text.Defect", "", " ", paraValueLeft, " ", " ", _scanresult.FormatGrade(_scanresult.CrossRowDefect.Grade.ToString()), false, false,
                                       _scanresult.CrossRowDefect.ResultStati,
                                       _scanresult.CrossRowDefect.IsError, _scanresult.CrossRowDefect.IsWarning);
            isoInfo += nameStr;
         }
         #endregion

         #region CrossRowDecodability
         if (_scanresult != null && _scanresult.CrossRowDecodability != null && _scanresult.CrossRowDecodability.ValueString != null)
         {
            isEmptyLine = _scanresult.CrossRowDecodability.IsError;
            string paraValueLeft = _scanresult.CrossRowDecodability.ValueString;
            if (paraValueLeft.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
               paraValueLeft = "";
            }
            nameStr = FormatOneRow("Decodability", "SymbolResult.Text.Decodability", "", " ", paraValueLeft, " ", " ", _scanresult.FormatGrade(_scanresult.CrossRowDecodability.Grade.ToString()), false, false,
                                       _scanresult.CrossRowDecodability.ResultStati,
                                       _scanresult.CrossRowDecodability.IsError, _scanresult.CrossRowDecodability.IsWarning);
            isoInfo += nameStr;
         }
         #endregion

         #region ISO parameters
         if (_scanresult != null && _scanresult.ChildResults != null)
         {
            ScanResult detailResult = null;
            try
            {
               // Only the first child result feeds this row. A missing child leaves detailResult
               // null, and the row is skipped.
               detailResult = _scanresult.ChildResults[0] as ScanResult;
            }
            catch
            {
            }
            if (detailResult != null)
            { 
               // The row is marked as failed when the first scan grades below the selected grade.
               isEmptyLine = detailResult.ScanReflectanceProfileClassNumber < _scanresult.SelectedGradeNumber;
               // The ISO row shows only the grade of the first scan, always counted toward the
               // result.
               nameStr = FormatOneRow("ISO15416 Parameters", "SymbolResult.Text.ISO15416Parameters", "", " ", " ", "", " ",
                                          _scanresult.FormatGrade(detailResult.ScanReflectanceProfileClassNumber.ToString()),
                                          false, isEmptyLine, ResultStatus.Result_On, isEmptyLine, false);
               isoInfo += nameStr;
            }
         }
         #endregion

         #region CrossRowRatio
         if (_scanresult != null && _scanresult.CrossRowRatio != null && _scanresult.CrossRowRatio.ValueString != null)
         {
            valueSuffix = _scanresult.CrossRowRatio.UnitString;
            // Row height shows its value, tolerance and grade like UEC.
            nameStr = FormatOneRow("Row Height", "SymbolResult.Text.RowHeight", "", " ",
                                    _scanresult.CrossRowRatio.ValueString, valueSuffix,
                                    CreateTolerance(_scanresult.CrossRowRatio.MinToleranceStr, _scanresult.CrossRowRatio.MaxToleranceStr, valueSuffix),
                                    _scanresult.FormatGrade(_scanresult.CrossRowRatio.Grade.ToString()),
                                    false, _scanresult.CrossRowRatio.IsError, _scanresult.CrossRowRatio.ResultStati,
                                    _scanresult.CrossRowRatio.IsError, _scanresult.CrossRowRatio.IsWarning);
            isoInfo += nameStr;
         }
         #endregion
         
         // The single-space line closes the section.
         isoInfo += " \n";
         return isoInfo;
      }

      /// <summary>
      /// Create traditional single evaluation
      /// </summary>
      /// <returns>Single evaluation</returns>
      private string CreateTraditionalSingleEval()
      {
         // No result gives no optional section.
         if (_scanresult == null)
         {
            return string.Empty;
         }

         string ansiInfo = string.Empty;

         string nameStr = "";
         string valueUnit = "";

         // Without a symbology the optional section is empty.
         if (_scanresult.Symbology == Symbologies.None)
         {
            return ansiInfo;
         }


         // Optional head
         nameStr = "OPTIONAL";
         Localizator.Translate("SymbolResult.Text.Optional", ref nameStr);
         // The bold heading is written before any row, so it appears even when no optional
         // parameter follows.
         nameStr = SpecialSymbols.BoldSymbol + nameStr + "\t";
         ansiInfo = ansiInfo + nameStr + " \n";

         // Structure check
         bool isGradeError;
         string valueRightStr = ""; 

         // The structure check row appears only when the check counts toward the result.
         if (_scanresult != null && _scanresult.StructureCheck != null &&
             (_scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
         {
            isGradeError = _scanresult.StructureCheck.IsError;
            valueRightStr = ResultLights.NoDecode.ToString();
            if (isGradeError)
            {
               Localizator.Translate("SymbolResult.Text.Light.Fail", ref valueRightStr);
            }
            else
            {
               Localizator.Translate("SymbolResult.Text.Light.Good", ref valueRightStr);
            }

            // The label is the check's short text, passed with "Symbol" as the translation key.
            nameStr = FormatOneRow(_scanresult.StructureCheck.TextLabelShort, "Symbol", "", " ",
                                       valueRightStr, "", " ",
                                       _scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString()), false, isGradeError,
                                       _scanresult.StructureCheck.CheckStatus,
                                       isGradeError, false);
            ansiInfo += nameStr;
         }


         // Code compare
         if (_scanresult.CodeCompare != null && ((_scanresult.CodeCompare.ResultStati & (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate)) == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate)))
         {
            // Code compare passes only when the value is exactly 1.
            isGradeError = _scanresult.CodeCompare.Value != 1;
            valueRightStr = ResultLights.NoDecode.ToString();
            if (isGradeError)
            {
               Localizator.Translate("SymbolResult.Text.Light.Fail", ref valueRightStr);
            }
            else
            {
               Localizator.Translate("SymbolResult.Text.Light.Good", ref valueRightStr);
            }

            nameStr = FormatOneRow("Code compare", "SymbolResult.Text.CodeCompare", "", " ",
                                       valueRightStr, "", " ",
                                       _scanresult.FormatGrade(_scanresult.CodeCompare.Grade.ToString()), false, isGradeError,
                                       _scanresult.CodeCompare.ResultStati,
                                       isGradeError, false);
            ansiInfo += nameStr;
         }
         
         // Scan link
         if (_scanresult != null && _scanresult.ScanLinkRes != null && (_scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0)
         {
            isGradeError = _scanresult.ScanLinkRes.IsError;
            valueRightStr = ResultLights.NoDecode.ToString();
            if (isGradeError)
            {
               Localizator.Translate("SymbolResult.Text.Light.Fail", ref valueRightStr);
            }
            else
            {
               Localizator.Translate("SymbolResult.Text.Light.Good", ref valueRightStr);
            }

            nameStr = FormatOneRow("Scan Link", "Symbol", "", " ",
                                       valueRightStr, "", " ",
                                       _scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()), false, isGradeError,
                                       _scanresult.ScanLinkRes.Status,
                                       isGradeError, false);
            ansiInfo += nameStr;
         }



         // Z parameter
         if (_scanresult.CrossRowZModule != null && _scanresult.CrossRowZModule.ValueString != null)
         {
            // The Z-module row uses the grade text of the parameter directly instead of
            // FormatGrade.
            valueUnit = _scanresult.CrossRowZModule.UnitString;
            ansiInfo += FormatOneRow("Z-Module", "SymbolResult.Text.ZModule", "", " ",
                                       _scanresult.CrossRowZModule.ValueString, valueUnit,
                                       CreateTolerance(_scanresult.CrossRowZModule.MinToleranceStr, _scanresult.CrossRowZModule.MaxToleranceStr, valueUnit),
                                       _scanresult.CrossRowZModule.GradeStr, false, _scanresult.CrossRowZModule.IsError,
                                       _scanresult.CrossRowZModule.ResultStati,
                                       _scanresult.CrossRowZModule.IsError, _scanresult.CrossRowZModule.IsWarning);
         }

         // The single-space line closes the section.
         ansiInfo += " \n";
         return ansiInfo;
      }

      /// <summary>
      /// Create table CEN and ANSI
      /// </summary>
      /// <param name="shownTable">Table should shown or not</param>
      /// <returns>The table string</returns>
      private string CreateCenAnsiTable(bool shownTable)
      {
         // No result gives no ISO table.
         if (_scanresult == null)
         {
            return string.Empty;
         }

         string tableStr = string.Empty;
         string nameStr = "";
         ScanResult scan = null;
         // A missing first child or one that is not a ScanResult leaves scan null, so the table is
         // left out.
         try
         {
            // only scan0 will be printed
            scan = _scanresult.ChildResults[0] as ScanResult;
            // No per-scan results give the empty string.
            if (scan.ChildResults.Count == 0)
            {
               return nameStr;
            }


         }
         catch
         {
         }
         if (shownTable)
         {
            if (scan != null)
            {

               // ISO table
               nameStr = "ISO 15416 Parameters";
               Localizator.Translate("SymbolResult.Text.ISO15416Parameters", ref nameStr);
               nameStr = SpecialSymbols.BoldSymbol + nameStr + "\t";
               tableStr = tableStr + nameStr + " \n";
               tableStr += " \n";

               nameStr = "Scan";
               Localizator.Translate("SymbolResult.Text.Scan", ref nameStr);
               nameStr += ":";
               nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);

               // The header row holds one cell per child scan with its scan number.
               for (int i = 0; i < scan.ChildResults.Count; i++)
               {
                  nameStr = nameStr + "\t";
                  nameStr = nameStr + SymbolResult.Functions.FormatString((scan.ChildResults[i]).ScanNumber.ToString(), _column_Multi_2_Length, -1);
               }

               nameStr = nameStr + "\n";
               // The table marker tells the painter to lay the cells out at fixed widths.
               tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;

               tableStr += " \n";

               ScanResult tmp;

               // Decode
               if (scan.Decode != null)
               {
                  nameStr = "Decode";
                  Localizator.Translate("SymbolResult.Text.Decode", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);

                  // Each parameter row has one cell per child. A missing value shows as a red "ND"
                  // for indexes below ScanNumber and as a blank cell beyond it; for example, with
                  // ScanNumber 5, cells 0 to 4 show "ND" and later cells stay blank.
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     tmp = scan.ChildResults[i] as ScanResult;
                     nameStr = nameStr + "\t";
                     if (tmp != null && tmp.Decode != null)
                     {
                        if (tmp.IsDecodeError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(tmp.Decode, _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(tmp.Decode, _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }
                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;
               }

               //SymbolContrast
               if (scan.SymbolContrast != null && scan.SymbolContrast.GradeStr != null)
               {
                  nameStr = "Symbolcontrast";
                  Localizator.Translate("SymbolResult.Text.Symbolcontrast", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
                  ScanResult temp;
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     temp = scan.ChildResults[i] as ScanResult;
                     nameStr = nameStr + "\t";
                     if (temp != null && temp.SymbolContrast != null)
                     {
                        if (temp.SymbolContrast.IsError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.SymbolContrast.Grade, temp.SymbolContrast.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.SymbolContrast.Grade, temp.SymbolContrast.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }
                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;

               }


               // Edge contrast
               if (scan.EdgeContrast != null && scan.EdgeContrast.GradeStr != null)
               {
                  nameStr = "Edgecontrast";
                  Localizator.Translate("SymbolResult.Text.Edgecontrast", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     tmp = scan.ChildResults[i] as ScanResult;
                     nameStr = nameStr + "\t";
                     if (tmp != null && tmp.EdgeContrast != null)
                     {
                        if (tmp.EdgeContrast.IsError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(tmp.EdgeContrast.GradeStr, _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(tmp.EdgeContrast.GradeStr, _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }
                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;
               }

               // Modulation
               if (scan.Modulation != null && scan.Modulation.GradeStr != null)
               {
                  nameStr = "Modulation";
                  Localizator.Translate("SymbolResult.Text.Modulation", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
                  ScanResult temp;
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     temp = scan.ChildResults[i] as ScanResult;
                     nameStr = nameStr + "\t";
                     if (temp != null && temp.Modulation != null)
                     {
                        if (temp.Modulation.IsError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.Modulation.Grade, temp.Modulation.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.Modulation.Grade, temp.Modulation.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }

                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;
               }


               // RminRmax
               if (scan.RminRmax != null && scan.RminRmax.GradeStr != null)
               {
                  nameStr = "Rmin/Rmax";
                  Localizator.Translate("SymbolResult.Text.RminRmax", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     tmp = scan.ChildResults[i] as ScanResult;
                     nameStr = nameStr + "\t";
                     if (tmp != null && tmp.RminRmax != null)
                     {
                        if (tmp.RminRmax.IsError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(tmp.RminRmax.GradeStr, _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(tmp.RminRmax.GradeStr, _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }

                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;
               }

               // Defect
               if (scan.Defect != null && scan.Defect.GradeStr != null)
               {
                  nameStr = "Defect";
                  Localizator.Translate("SymbolResult.Text.Defect", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
                  ScanResult temp;
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     temp = scan.ChildResults[i] as ScanResult;

                     nameStr = nameStr + "\t";


                     if (temp != null && temp.Defect != null)
                     {
                        if (temp.Defect.IsError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.Defect.Grade, temp.Defect.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.Defect.Grade, temp.Defect.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }

                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;
               }


               // Decodability
               if (scan.Decodability != null && scan.Decodability.GradeStr != null)
               {
                  nameStr = "Decodability";
                  Localizator.Translate("SymbolResult.Text.Decodability", ref nameStr);
                  nameStr += ":";
                  nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);

                  ScanResult temp;
                  for (int i = 0; i < scan.ChildResults.Count; i++)
                  {
                     temp = scan.ChildResults[i] as ScanResult;
                     nameStr = nameStr + "\t";
                     if (temp != null && temp.Decodability != null)
                     {
                        if (temp.Decodability.IsError)
                        {
                           nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.Decodability.Grade, temp.Decodability.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                        else
                        {
                           nameStr = nameStr + SymbolResult.Functions.FormatString(temp.FormatGrade(temp.Decodability.Grade, temp.Decodability.GradeDecimalPlace, false), _column_Multi_2_Length, -1);
                        }
                     }
                     else if (i <= scan.ScanNumber - 1)
                     {
                        nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("ND", _column_Multi_2_Length, -1);
                     }
                     else
                     {
                        nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                     }
                  }


                  nameStr = nameStr + "\n";
                  tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;
               }

               // The scan reflectance profile class
               tableStr += " \n";

               nameStr = "Scan Reflectance Profile";
               Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", ref nameStr);
               nameStr += ":";
               nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);

               ScanResult tmpResult;
               for (int i = 0; i < scan.ChildResults.Count; i++)
               {
                  tmpResult = scan.ChildResults[i] as ScanResult;
                  nameStr = nameStr + "\t";
                  if (tmpResult != null && tmpResult.ScanReflectanceProfileClass != null)
                  {
                     if (tmpResult.StatusLight != ResultLights.Good)
                     {
                        nameStr += SpecialSymbols.RedSymbol;
                     }
                     // ISO 2016 results show the profile grade with one decimal place, others with
                     // none.
                     nameStr = nameStr + SymbolResult.Functions.FormatString(tmpResult.FormatGrade(tmpResult.ScanReflectanceProfileClassNumber, tmpResult.IsISO2016 ? 1 : 0, false), _column_Multi_2_Length, -1);

                  }
                  else if (i <= scan.ScanNumber - 1)
                  {
                     // A missing profile for an expected scan is shown as a red grade of 0.
                     nameStr = nameStr + SpecialSymbols.RedSymbol + SymbolResult.Functions.FormatString("0", _column_Multi_2_Length, -1);
                  }
                  else
                  {
                     nameStr = nameStr + SymbolResult.Functions.FormatString(" ", _column_Multi_2_Length, -1);
                  }
               }

               nameStr = nameStr + "\n";
               tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr;

               // Scan Grade
               nameStr = "ISO 15416 Parameters";
               Localizator.Translate("SymbolResult.Text.ISO15416Parameters", ref nameStr);
               nameStr = nameStr + ":";
               // Half the scan count in padding cells places the overall grade near the middle of
               // the table.
               for (int i = 0; i < scan.ChildResults.Count / 2; i++)
               {
                  nameStr = nameStr + " " + "\t";
               }

               // Example: 10 scans give five blank cells in the loop plus this one, and the grade
               // is drawn 240 + 5 × 36 = 420 px right of the margin.
               nameStr = nameStr + " " + "\t";

               if ((scan).StatusLight != ResultLights.Good)
               {
                  nameStr += SpecialSymbols.RedSymbol;
               }


               // The overall grade is shown with one decimal place, padded to column 3.
               nameStr += SymbolResult.Functions.FormatString((scan).ScanReflectanceProfileClassNumber.ToString("F1"), _column_3_Length, -1);

               tableStr = tableStr + SpecialSymbols.TableSymbol + nameStr + "\n";
               tableStr += " \n";
            }
         }

         return tableStr;
      }
      

      /// <summary>
      /// Create symbol charactictics
      /// </summary>
      /// <returns>The symbol characteristics string</returns>
      private string CreateSymbolCharactistics()
      {
         // No result or no symbology gives no characteristics section.
         if (_scanresult == null)
         {
            return string.Empty;
         }
         if (_scanresult.Symbology == Symbologies.None)
         {
            return string.Empty;
         }
         string tableStr = string.Empty;
         string nameStr = "";

         // Title
         nameStr = "Symbol Characteristics";
         Localizator.Translate("SymbolResult.Text.SymbolCharacteristics", ref nameStr);
         nameStr = SpecialSymbols.BoldSymbol + nameStr + "\t";
         tableStr = tableStr + nameStr + " \n";
         tableStr += " \n";



         // Rows, colums and total words and data words


         // Rows and columns
         nameStr = "Rows X Columns";
         Localizator.Translate("SymbolResult.Text.RowsXColumns", ref nameStr);
         nameStr += ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         // Example: 12 rows and 5 columns give "12 X 5".
         nameStr = nameStr + _scanresult.Rows.ToString() + " X " + _scanresult.Columns.ToString();
         tableStr = tableStr + nameStr + "\n";

         // Total words
         nameStr = "Total Codewords";
         Localizator.Translate("SymbolResult.Text.TotalCodeWords", ref nameStr);
         nameStr += ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         nameStr = nameStr + _scanresult.TotalCodeWords.ToString();
         tableStr = tableStr + nameStr + "\n";

         // Data words
         nameStr = "Data Codewords";
         Localizator.Translate("SymbolResult.Text.DataCodeWords", ref nameStr);
         nameStr += ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         nameStr = nameStr + _scanresult.DataCodeWords.ToString();
         tableStr = tableStr + nameStr + "\n";

         // Corr level
         if (!string.IsNullOrEmpty(_scanresult.CorrLevel))
         {
            nameStr = "ECC Level";
            Localizator.Translate("SymbolResult.Text.ECCLevel", ref nameStr);
            nameStr += ":";
            nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
            nameStr = nameStr + "\t";
            nameStr = nameStr + _scanresult.CorrLevel;
            tableStr = tableStr + nameStr + "\n";
         }

         // Corrected error
         nameStr = "Error Corrected";
         Localizator.Translate("SymbolResult.Text.ErrorCorrected", ref nameStr);
         nameStr += ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         // The corrected error count is appended as it is.
         nameStr = nameStr + _scanresult.CorrectedErrors;
         tableStr = tableStr + nameStr + "\n";

         // Error erasured
         nameStr = "Error erasured";
         Localizator.Translate("SymbolResult.Text.ErrorErasured", ref nameStr);
         nameStr += ":";
         nameStr = SymbolResult.Functions.FormatString(nameStr, _column_1_Length, -1);
         nameStr = nameStr + "\t";
         nameStr = nameStr + _scanresult.ErasureWords.ToString();
         tableStr = tableStr + nameStr + "\n";

         tableStr += " \n";
         return tableStr;
      }

      /// <summary>
      /// Reload the result data and all texts of the view
      /// </summary>
      public override void Reload()
      {
         // Reload fetches the result, rescales for the dpi, rebuilds every section, then sizes the
         // panel for the text, the tables and the images.
         int lineCount = 0;
         string line;
         string fullText = string.Empty;

         // Without a document nothing changes.
         if (OwnerDocument == null)
         {
            return;
         }

         if (OwnerDocument is ScanDocument)
         {
            // The as-cast yields null for any other mapping type, which ends the reload below.
            _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping as SymbolResult.Scan2DResult;
         }
         else if (OwnerDocument is IndividualScanDocument)
         {
            _scanresult = (OwnerDocument as IndividualScanDocument).ScanResultMapping as SymbolResult.Scan2DResult;
         }
         else
         {
            return;
         }

         if (_scanresult == null)
         {
            return;
         }

         // The control is hidden while the texts and the panel size are rebuilt, and shown again
         // at the end. An early return before this point leaves visibility as it was.
         Hide();

         // GetDpiX and GetDpiY come from the base view and reflect the current display.
         float dpi = GetDpiX();
         if (dpi != _defaultDpi)
         {
            float factorX = dpi / _defaultDpi;
            // Only a change of factor rescales. Because the stored lengths are already scaled, a
            // later change of dpi multiplies the scaled values again rather than the original
            // ones.
            if (_dpiFactorX != factorX)
            {
               _dpiFactorX = factorX;
               // These lengths are scaled in place, so they depend on _dpiFactorX being updated
               // first; the factor check stops a second Reload from scaling them again. Example:
               // at 144 dpi against a default of 96, factorX = 1.5 and _column_1_Length goes from
               // 25 to 37.
               _column_1_Length = (int)(_column_1_Length * factorX);
               _column_2_Length = (int)(_column_2_Length * factorX);
               _column_3_Length = (int)(_column_3_Length * factorX);
               _column_4_Length = (int)(_column_4_Length * factorX);
               _column_5_Length = (int)(_column_5_Length * factorX);
               _column_Multi_2_Length = (int)(_column_Multi_2_Length * factorX);
               _nMarginX = (int)(_nMarginX * factorX);
            }
         }

         // Vertical scaling is handled separately, with its own stored factor.
         dpi = GetDpiY();
         if (dpi != _defaultDpi)
         {
            float factorY = dpi / _defaultDpi;
            if (_dpiFactorY != factorY)
            {
               _dpiFactorY = factorY;
               // Row height and codeword cell height follow the vertical dpi, while columns and
               // margin follow the horizontal dpi.
               _rowSize = (int)(_rowSize * factorY);
               _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * factorY);
            }
         }

         // The caption is updated first, with the not-saved marker when the file is modified.
         ReloadTitel();

         // The scan image is a reference taken from the result. Dispose only drops it, as it does
         // the result.
         _scanImage = _scanresult.ScanImage;
         // Contact, header and the other sections are rebuilt in the order the report shows them,
         // except that the table is built after the characteristics.
         _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
         _header = CreateHeader();
         int humanReadableLines = 0;
         _codeContent = CreateHumanReadable(ref humanReadableLines);
         _structureinfoString = CreateStructureCheckInfo();
         _adbinfoString = CreateADBInfo();
         _commentString = ReloadComment();
         _isoString = CreateCenAnsiSingleEval();
         _traditionalShort = CreateTraditionalSingleEval();
         _symbolInfo = CreateSymbolCharactistics();
         // The table is built last but concatenated before the characteristics.
         _ansiTable = CreateCenAnsiTable(true);

         fullText = _contactString + _header + _codeContent + _structureinfoString + _adbinfoString + _commentString
                  + _isoString + _traditionalShort + _ansiTable + _symbolInfo;

         // Every line counts, blank ones included, matching the way paint advances.
         StringReader reader = new StringReader(fullText);
         do
         {
            line = reader.ReadLine();
            if (line != null)
            {
               lineCount++;
            }
         } while (line != null);

         // The line width is the left margin plus all five column widths in pixels. Example with
         // the unscaled defaults: 40 + (25+5+10+17+3) * 12 / 1.12 = 40 + 642 = 682.
         _lineSize = _nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

         // maxWidth starts at the line width; the measurement may widen it.
         int maxWidth = _lineSize;
         // With a null Graphics the table is only measured, not drawn, so the panel height can be
         // set before painting.
         int extraHeight = CreateCrossRowCodeWordTable(null, _nMarginX, 0, ref maxWidth, _printFont, _scanresult);
         // The second table is measured the same way, with a null Graphics.
         extraHeight += Single2DTextView.CreateCodeWordTable(null, _nMarginX, 0, _lineSize, _defaultRowHeight, _defaultCodewordTableHeight, _printFont, _scanresult, false);

         if (_scanImage != null)
         {
            // This converts pixels at the image's own dpi to hundredths of an inch, the unit used
            // for printing. Example: 600 px at 300 dpi gives 200, which is then clamped to the
            // range 50..500.
            _printedImageWidth = _scanImage.Width * 100 / _scanImage.HorizontalResolution;
            float ratio = (float)_scanImage.Height / (float)_scanImage.Width;
            if (_printedImageWidth > 500)
            {
               _printedImageWidth = 500;
            }
            else if (_printedImageWidth < 50)
            {
               _printedImageWidth = 50;
            }
            // The height keeps the image's aspect ratio. Example: a 600 x 300 image clamped to
            // width 200 gives height 100.
            _printedImageHeight = ratio * _printedImageWidth;
            // The picture's measured height includes its caption, spacing and arrows.
            extraHeight += CreateReflectanceGraph(null, _nMarginX, 0, _printedImageWidth, _printedImageHeight);
         }

         // The display bitmap is always rebuilt: it is disposed first, so the reuse check in
         // CreateScanlinkResultImage never applies to it.
         if (_scanLinkImage != null)
         {
            _scanLinkImage.Dispose();
            _scanLinkImage = null;
         }

         if (_scanresult.ScanLinkRes != null)
         {
            CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkImage);
            if (_scanLinkImage != null)
            {
               // The extra 20 px are the 10 px gaps above and below the bitmap in paint.
               extraHeight += _scanLinkImage.Height + 20;
            }
         }

         // Ten spare rows are added as headroom. Large lines are 1.2 times as tall, which is why
         // the human readable rows add another 0.2 row each.
         lineCount += 10;
         // The panel only grows in width, so a narrower result does not shrink a panel that
         // earlier results widened.
         panelDocument.Width = Math.Max(panelDocument.Width, _lineSize + 30);
         panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y, panelDocument.Width,
            lineCount * _rowSize + (int)(humanReadableLines * _rowSize * 0.2f) + extraHeight + 50);
         // The panel takes focus after resizing.
         panelDocument.Select();

         // The view is shown again only when the reload ran this far.
         Show();
      }

      /// <summary>
      /// Create the text of the user comment
      /// </summary>
      /// <returns>The comment text</returns>
      private string ReloadComment()
      {
         // With no document or no comment the text is empty.
         string commentText = "";
         if (OwnerDocument != null && OwnerDocument.Comment != null)
         {
            UserComment userComment = new UserComment();
            userComment.Comment = OwnerDocument.Comment;
            // This reads _scanresult.Symbology, so _scanresult must be set when a comment exists.
            userComment.IsGS1Code = SymbolResult.Functions.IsGS1Code(_scanresult.Symbology);
            userComment.Reload();
            // Same 642 px wrap position as the file-name line in CreateContact.
            int tabPos = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
            // The comment values are marked blue.
            commentText = userComment.ToText(_printFont, SpecialSymbols.BlueSymbol, tabPos);
         }
         else
         {
            commentText = string.Empty;
         }
         return commentText;
      }

      /// <summary>
      /// Show the document title in the caption, marked if the file is not saved
      /// </summary>
      private void ReloadTitel()
      {
         // Without a document the caption keeps its previous text.
         if (OwnerDocument != null)
         {
            labelCaption.Text = OwnerDocument.Title;
         }

         try
         {
            bool modified = false;
            // Only the modified flag is used here.
            Single2DTextView.CreateFileNameString(OwnerDocument, ref modified);
            if (modified)
            {
               // The not-saved marker goes in front of the title.
               labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;
            }
         }
         catch
         {
         }
      }

      private void ReloadResultData()
      {
         // A result change rebuilds the whole report.
         Reload();
      }

      #endregion

      #region private functions
      /// <summary>
      /// Format one row with the table width
      /// </summary>
      private string FormatOneRow(string parametername, string translateKey, string nameSuffix, string paravalueleft, string paravalueright, string valueSuffix,
         string paratolerance, string grade, bool isValueLeftError, bool isValueRightError, ResultStatus paraStatus, bool isGradeError, bool isGradeWarning)
      {
         // A parameter row has five tab-separated columns: label, left value, right value,
         // tolerance and grade, which is exactly what the painter's five-column branch reads.
         string strLine = "";
         string valueStr = "";

         strLine = parametername;

         // An empty key keeps the name untranslated.
         if (translateKey.Length > 0)
         {
            Localizator.Translate(translateKey, ref strLine);
         }

         strLine = strLine + nameSuffix + ":";
         // The label is padded to the label column, so all rows start their values at the same
         // place.
         strLine = SymbolResult.Functions.FormatString(strLine, _column_1_Length, -1);
         strLine = strLine + "\t";

         // A null, empty or single-space value counts as absent. Its column is still separated by
         // a tab.
         if (paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
         {
            valueStr = paravalueleft;
            // The not-available text is shown without the unit.
            if (valueStr.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
               valueStr += valueSuffix;
            }
            strLine = strLine + FormatErrorValue(SymbolResult.Functions.FormatString(valueStr, _column_2_Length, 1), isValueLeftError, isGradeWarning);
         }

         // The tab is written even with no left value, so the right value always lands in the
         // third column.
         strLine = strLine + "\t";

         if (paravalueright != null && paravalueright != "" && paravalueright != " ")
         {
            valueStr = paravalueright;
            if (valueStr.CompareTo(SpecialValues.NotAvailableString) != 0)
            {
               valueStr += valueSuffix;
            }
            // With no left value, the right value takes the width of columns 2 and 3 together.
            if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
            {
               strLine = strLine + FormatErrorValue(SymbolResult.Functions.FormatString(valueStr, _column_2_Length + _column_3_Length, 1), isValueRightError, isGradeWarning);
            }
            else
            {
               strLine = strLine + FormatErrorValue(SymbolResult.Functions.FormatString(valueStr, _column_3_Length, 1), isValueRightError, isGradeWarning);
            }
         }

         strLine = strLine + "\t";
         // The tolerance is always written and padded to column 4; a single space makes it an
         // empty cell.
         strLine = strLine + SymbolResult.Functions.FormatString(paratolerance, _column_4_Length, 1);

         strLine = strLine + "\t";

         // Parameters that do not count toward the result get a blank grade of the same width, so
         // the columns stay aligned.
         if ((paraStatus & ResultStatus.Grade) == 0)
         {
            strLine = strLine + SymbolResult.Functions.FormatString(" ", _column_5_Length, 1);
         }
         else
         {
            strLine = strLine + FormatErrorValue(SymbolResult.Functions.FormatString(grade, _column_5_Length, 1), isGradeError, isGradeWarning);
         }

         // Each row ends with its own newline.
         strLine = strLine + "\n";

         return strLine;
      }

      /// <summary>
      /// Put a red or brown mark for value, depends on if this value is error or warning
      /// </summary>
      /// <param name="value">Original value</param>
      /// <param name="isError">Value is an error</param>
      /// <param name="isWarn">Value is a warning</param>
      /// <returns>String of marked value</returns>
      private string FormatErrorValue(string value, bool isError, bool isWarn)
      {
         // Markers are added in front of the padded value, so the painter strips them before
         // measuring.
         string ret = value;
         // Blank cells get no colour marker, so the painter can still see that they end in a space
         // and skip them.
         if (ret.Trim() == "")
         {
            return value;
         }
         // Error takes precedence over warning.
         if (isError)
         {
            ret = SpecialSymbols.RedSymbol + ret;
         }
         else if (isWarn)
         {
            ret = SpecialSymbols.BrownSymbol + ret;
         }
         return ret;
      }

      /// <summary>
      /// Create tolerance
      /// </summary>
      /// <param name="paraMin">min value</param>
      /// <param name="paraMax">max value</param>
      /// <param name="suffix">the unit suffix</param>
      /// <returns>The tolerance text</returns>
      private string CreateTolerance(string paraMin, string paraMax, string suffix)
      {
         // The tolerance text is placed in column 4.
         string strLine = "";

         // With both limits present, both are shown with their unit.
         if (paraMin != null && paraMax != null)
         {
            // A negative minimum with a positive maximum prints an explicit plus sign. Example:
            // "-5" and "5" with "%" give "-5%/+5%".
            if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
            {
               strLine = paraMin + suffix + "/" + "+" + paraMax + suffix;
            }
            else
            {
               strLine = paraMin + suffix + "/" + paraMax + suffix;
            }
         }
         else if (paraMin != null && paraMax == null)
         {
            strLine = "min";
            strLine = strLine + " " + paraMin + suffix;
         }
         else if (paraMax != null && paraMin == null)
         {
            // Only a maximum gives, for example, "max 5%".
            strLine = "max";
            strLine = strLine + " " + paraMax + suffix;
         }
         else
         {
            // A single space stands for no tolerance, so the cell counts as empty.
            strLine = " ";
         }

         return strLine;
      }
      #endregion
    }
}
