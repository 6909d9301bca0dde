/*
 * Builds a styled text report for a composite scan result, shows it on a scrolling panel and
 * prints it in a short or long format. Reload takes the Scan2DResult from the owner document,
 * rebuilds the cached section strings, prebuilds the scan link bitmap and sizes the panel.
 * panelDocument_Paint then reads those strings line by line, using tab splits and leading marker
 * symbols to choose font, colour and column position. The column widths, margin and row size are
 * shared by the string builders, the painter and the print paths, and Reload rescales them for the
 * screen DPI. Events subscribed in Load trigger reloads, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Data;

using Verifier.SymbolResult;
using Verifier.Device;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;


namespace Verifier.Controls
{
    /// <summary>
    /// One instance shows one owner document. Reload fills the cached section strings and the scan
    /// link bitmap, and the paint handler and ToText read them. The print methods rebuild most
    /// sections fresh, so printed text follows the print language.
    /// </summary>
    internal class CompositeTextView : ViewBase, IView, IViewPrint
    {
        /// <summary>
        /// Disposed only when non-null. InitializeComponent does not assign it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Shows the owner document title. ReloadTitel sets it and puts the not-saved symbol in
        /// front while the file has unsaved changes.
        /// </summary>
        private Label labelCaption;

        /// <summary>
        /// Auto-scrolling ivory frame anchored on all sides. It holds the document panel, so when
        /// Reload makes that panel larger than the frame, scroll bars let the user reach the rest
        /// of the report.
        /// </summary>
        private UserControl panelFrame;

        /// <summary>
        /// The surface the whole report is painted on. Reload sets its width and an estimated
        /// height, and the paint handler draws relative to its top-left corner, so anything painted
        /// below that height is cut off.
        /// </summary>
        private UserControl panelDocument;

        /// <summary>
        /// Never meant to be seen by the user. It is filled with scan link rows and rendered into a
        /// bitmap, and that bitmap is what the report and the print documents show.
        /// </summary>
        private DataGridView dataGridViewScanlink;

        /// <summary>
        /// The four grid columns have fixed widths that users cannot change. The label and data
        /// widths also serve as wrap widths when the rows are filled, so changing a width here
        /// changes where cell text breaks.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnLabel;

        private DataGridViewTextBoxColumn ColumnID;

        private DataGridViewTextBoxColumn ColumnData;

        private DataGridViewTextBoxColumn ColumnComment;

        /// <summary>
        /// Multiplied by the print font size to get the x step between value columns in
        /// table-marked lines. Reload scales it with the horizontal DPI factor.
        /// </summary>
        private int _column_Multi_2_Length = 3;
        /// <summary>
        /// The five column widths are in font-size units. A pixel position is the width times the
        /// font size divided by the display factor, so column 1 is (int)(25 * 12 / 1.12) = 267 px
        /// at the initial values. The same numbers are also passed to Functions.FormatString as
        /// lengths when labels and values are padded.
        /// </summary>
        private int _column_1_Length = 25;
        private int _column_2_Length = 5;
        private int _column_3_Length = 10;
        private int _column_4_Length = 17;
        private int _column_5_Length = 3;
        /// <summary>
        /// Total report width in pixels. The initial 600 holds only until Reload computes it from
        /// the margin and all five columns, which gives 682 at the initial values. It is passed as
        /// a width argument to the code word table routine and to the scan link image builder.
        /// </summary>
        private int _lineSize = 600;

        /// <summary>
        /// Divisor applied after a column width is multiplied by the font size. With Arial 12, one
        /// column unit is 12 / 1.12, about 10.7 px.
        /// </summary>
        private float _displayFactor = 1.12f;
        /// <summary>
        /// Left edge of every painted line and of the table, link image and picture. Reload
        /// multiplies it by the horizontal DPI factor, while the top margin below is never scaled.
        /// </summary>
        private int _nMarginX = 40; // shift by pixel 
        private int _nMarginY = 40;
        /// <summary>
        /// Vertical advance per text line in pixels. Lines carrying the large marker advance 1.2
        /// times this value, and Reload scales it with the vertical DPI factor.
        /// </summary>
        private int _rowSize = 20;

        /// <summary>
        /// Set to Arial 12 by the constructor. Its Size feeds every pixel width in this class, so a
        /// larger font widens the columns, the wrap widths and the report as a whole.
        /// </summary>
        private Font _printFont = null;

        /// <summary>
        /// The seven cached report sections. Reload rebuilds all of them, and the comment and title
        /// events rebuild single sections first. The paint handler joins them in one order and
        /// ToText in another. Tab splits and marker symbols are the only layout information the
        /// strings carry.
        /// </summary>
        private string _contactString = string.Empty;
        private string _header = string.Empty;
        private string _codeContent = string.Empty;
        private string _commentString = string.Empty;
        private string _structureinfoString = string.Empty;
        private string _adbinfoString = string.Empty;
        private string _isoString = string.Empty;

        /// <summary>
        /// The Scan2DResult taken from the owner document on each Reload. Most section builders
        /// return an empty string while it is null.
        /// </summary>
        private Scan2DResult _scanresult = null;

        /// <summary>
        /// The result's scan image, taken by reference in Reload. The view does not dispose it, and
        /// Dispose only drops the reference.
        /// </summary>
        private Image _scanImage = null;

        /// <summary>
        /// Screen and print versions of the scan link bitmap. Both are created and owned here,
        /// tagged with the LCID of the culture they were built for, and disposed when they go stale
        /// or when the view is disposed.
        /// </summary>
        private Bitmap _scanLinkImage = null;
        private Bitmap _scanLinkPrintImage = null;

        /// <summary>
        /// Drawn size of the scan picture, computed in Reload from the image's pixel size and
        /// resolution, with the width clamped. The paint handler and the measure pass of
        /// CreateReflectanceGraph use the same pair, so the reserved space and the drawing agree.
        /// </summary>
        private float _printedImageWidth = 0;
        private float _printedImageHeight = 0;

        /// <summary>
        /// This mirrors the subscriptions made in Load. It clears the owner so the handlers are
        /// removed only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases events and bitmaps. A call with disposing set to
            // false goes straight to the base class.
            if (disposing)
            {
                // The owner is null when the view was never given one or was already disposed. The
                // check then skips the unsubscribing.
                if (this.OwnerDocument != null)
                {
                    // Each removal creates a new delegate for the same handler and instance.
                    // Delegate equality compares method and target, so this removes the handler
                    // added in Load.
                    this.OwnerDocument.CommentModified -= new DocumentEventHandler(this.OwnerDocument_CommentModified);
                    this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(this.OwnerDocument_CultureModified);
                    this.OwnerDocument.TitleModified -= new DocumentEventHandler(this.OwnerDocument_TitleModified);

                    // Mirrors the ScanDocument-only subscription in Load, so other owner types
                    // have nothing to remove here.
                    if (this.OwnerDocument is ScanDocument)
                    {
                        (this.OwnerDocument as ScanDocument).ResultDataModified -= new DocumentEventHandler(CompositeTextView_ResultDataModified);
                    }
                    this.OwnerDocument = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                // The view drops the result and its scan image, which the owner document returned
                // in Reload, and disposes the scan link images it made.
                _scanresult = null;

                _scanImage = null;

                if (_scanLinkImage != null)
                    _scanLinkImage.Dispose();
                _scanLinkImage = null;

                if (_scanLinkPrintImage != null)
                    _scanLinkPrintImage.Dispose();
                _scanLinkPrintImage = null;
            }

            // The base class is disposed in both paths, after this view's own cleanup.
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates and lays out the caption, the scrolling frame with the painted document panel
        /// inside it, and the scan link grid with its four read-only, non-sortable columns. It then
        /// wires the Load, VisibleChanged and panel Paint handlers. The grid starts invisible here,
        /// and the constructor later makes it visible off-screen.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewScanlink.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewScanlink.BackgroundColor = System.Drawing.Color.Ivory;
            this.dataGridViewScanlink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScanlink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabel,
            this.ColumnID,
            this.ColumnData,
            this.ColumnComment});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.DefaultCellStyle = dataGridViewCellStyle3;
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
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnLabel.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnLabel.HeaderText = "";
            this.ColumnLabel.MinimumWidth = 165;
            this.ColumnLabel.Name = "ColumnLabel";
            this.ColumnLabel.ReadOnly = true;
            this.ColumnLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnLabel.Width = 165;
            // 
            // ColumnID
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnID.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.MinimumWidth = 50;
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnID.Width = 50;
            // 
            // ColumnData
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnData.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnData.HeaderText = "Data";
            this.ColumnData.MinimumWidth = 210;
            this.ColumnData.Name = "ColumnData";
            this.ColumnData.ReadOnly = true;
            this.ColumnData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnData.Width = 210;
            // 
            // ColumnComment
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnComment.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnComment.HeaderText = "Comment";
            this.ColumnComment.MinimumWidth = 255;
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;
            this.ColumnComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnComment.Width = 255;
            // 
            // CompositeTextView
            // 
            this.Controls.Add(this.dataGridViewScanlink);
            this.Controls.Add(this.panelFrame);
            this.Controls.Add(this.labelCaption);
            this.Name = "CompositeTextView";
            this.Size = new System.Drawing.Size(695, 561);
            this.Load += new System.EventHandler(this.CompositeTextView_Load);
            this.VisibleChanged += new System.EventHandler(this.CompositeTextView_VisibleChanged);
            this.panelFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
            this.ResumeLayout(false);

        }

        #region Properties

        /// <summary>
        /// Hidden from the designer property grid.
        /// </summary>
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            // Always reports a text view, whatever the owner document holds.
            get
            {
                return ViewTypes.Text;
            }
        }

        /// <summary>
        /// The setter only stores the font. The cached strings and the link bitmaps keep the layout
        /// of the font they were built with until the next Reload, while the paint handler computes
        /// positions from the new font at once.
        /// </summary>
        public Font PrintFont
        {
            get { return _printFont; }
            set { _printFont = value; }
        }

        /// <summary>
        /// Reload multiplies the stored margin by the horizontal DPI factor when that factor
        /// changes, so a value set before then is scaled as well.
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
        /// Reload rescales the stored value in place when the vertical DPI factor changes.
        /// </summary>
        public int RowSize
        {
            get { return _rowSize; }
            set { _rowSize = value; }
        }

        /// <summary>
        /// Reload overwrites this field from the owner document, so a value set here lasts only
        /// until the next reload.
        /// </summary>
        public Scan2DResult ScanResult
        {
            get { return _scanresult; }
            set
            {
                _scanresult = value;
            }
        }

        /// <summary>
        /// Each read builds a new long-format print document. Unlike the print methods, it does not
        /// switch to the print language first.
        /// </summary>
        public PrintDocument PrintDoc
        {
            get { return (this.CreatePrintDocument()); }
        }

        /// <summary>
        /// The print image is cached per culture like the on-screen one, but kept separately. A
        /// change of print language therefore rebuilds only this bitmap.
        /// </summary>
        public Bitmap ScanlinkPrintImage
        {
            get
            {
                if (_scanLinkPrintImage != null)
                {
                    // Search for current language
                    int cachedLCID = (int)_scanLinkPrintImage.Tag;
                    // A bitmap built for the current culture is returned as is, and no grid
                    // rendering happens.
                    if (cachedLCID == BasicFunctions.GetCurrentCultureInfo().LCID)
                    {
                        return _scanLinkPrintImage;
                    }
                }

                // Reached when there is no bitmap or when it was built for another culture. The
                // old bitmap is disposed before the rebuild replaces it.
                if (_scanLinkPrintImage != null)
                {
                    _scanLinkPrintImage.Dispose();
                    _scanLinkPrintImage = null;
                }

                // The view is hidden while the grid is rendered and shown again even when building
                // fails, because the exception is swallowed.
                this.Hide();
                // With a null Graphics the routine only builds the bitmap. If no result is loaded,
                // reading its scan link member throws here, and the property returns null.
                try
                {
                    // A null scan link result yields no bitmap, and the property then returns
                    // null.
                    this.CreateScanlinkResultImage(null, _nMarginX, 0, _lineSize, _printFont, _scanresult.ScanLinkRes, ref _scanLinkPrintImage);
                    // The tag is set again here with the key the getter compares at the top, so
                    // the next read in this culture hits the cache.
                    if (_scanLinkPrintImage != null)
                    {
                        _scanLinkPrintImage.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                }
                catch
                {
                }
                this.Show();

                return _scanLinkPrintImage;
            }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Designer setup runs first, because the lines below change controls it creates.
        /// </summary>
        public CompositeTextView()
        {
            InitializeComponent();

            // The print font is fixed to Arial 12 at construction. Every column pixel width below
            // is derived from this font's size.
            _printFont = new Font("Arial", 12);

            // The grid is made visible but moved to x = -1000. This lets DrawToBitmap render it
            // into the scan link image without it ever appearing on screen.
            this.dataGridViewScanlink.Visible = true;
            // Width and height are kept from the designer, so the snapshot width matches the
            // designer's column layout.
            this.dataGridViewScanlink.SetBounds(-1000, 0, this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height);
        }
        #endregion



        #region All Events

        /// <summary>
        /// Subscribes to the owner document events and builds the first report. OwnerDocument must
        /// already be set when the control loads, since it is read without a null check, and
        /// Dispose undoes exactly these subscriptions.
        /// </summary>
        private void CompositeTextView_Load(object sender, EventArgs e)
        {
            this.OwnerDocument.CommentModified += new DocumentEventHandler(this.OwnerDocument_CommentModified);
            this.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(this.OwnerDocument_CultureModified);
            this.OwnerDocument.TitleModified += new DocumentEventHandler(this.OwnerDocument_TitleModified);

            if (this.OwnerDocument is ScanDocument)
            {
                (this.OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(CompositeTextView_ResultDataModified);
            }

            // The first full build runs after the subscriptions are in place, so any later change
            // raised by the owner reaches this view.
            Reload();
        }

        /// <summary>
        /// Gives the document panel the input focus each time the view becomes visible.
        /// </summary>
        private void CompositeTextView_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                panelDocument.Select();
            }
        }


        /// <summary>
        /// Events from other documents are ignored, so a shared event source reloads only the
        /// matching view.
        /// </summary>
        private void CompositeTextView_ResultDataModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                this.ReloadResultData();
            }
        }

        /// <summary>
        /// Unlike the title, culture and result handlers, this one does not compare e.Document with
        /// the owner. Every comment event it receives rebuilds this view.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            string action = e.ActionString;

            // The comment text is rebuilt only for actions starting with "Comment". The contact
            // block and the full report are rebuilt for any action.
            if (action.StartsWith("Comment"))
            {
                // The comment section is rebuilt ahead of Reload. If Reload returns early because
                // the owner has no Scan2DResult, these freshly built strings are what the panel
                // paints.
                _commentString = this.ReloadComment();
            }
            try
            {
                // The contact block carries the file name and its modified marker, which an edit
                // can change. A failure keeps the previous contact text.
                _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
            }
            catch
            {
            }
            Reload();
            // Refresh repaints the panel right away instead of waiting for the next paint message.
            panelDocument.Refresh();
        }

        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // Title events for other documents are ignored.
            if (e.Document == OwnerDocument)
            {
                // The caption is updated even if the Reload below returns early.
                ReloadTitel();
                try
                {
                    _contactString = CreateContact(OwnerDocument.Administrative, true, true, true);
                }
                catch
                {
                }
                Reload();
                this.panelDocument.Refresh();
            }
        }

        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                // The controls are translated before the reload, so the rebuilt report and
                // captions use the new culture.
                Localizator.Translate(this);
                Reload();
            }
        }

        #endregion

        #region Paint
        /// <summary>
        /// Draws the report in one pass. The section strings are joined and read line by line, and
        /// each line is split at tabs. Single-column lines honour leading colour markers, while
        /// multi-column lines honour style markers on their first column and are laid out by their
        /// column count. Watermarks come first, and the code word table, scan link image and scan
        /// picture follow the text.
        /// </summary>
        private void panelDocument_Paint(object sender, PaintEventArgs e)
        {
            int rowCount = 0;
            string row = "";
            string messageString = "";

            StringReader reader;
            int x, y;
            int pageWidth;
            int valueAdjust;

            string[] coloumn;
            string description;
            bool isTab = false;

            Font autoFont;
            Font boldFont;
            Font largeFont;

            StringFormat format;

            // Same order as the line count in Reload, so the estimated panel height matches the
            // painted text.
            messageString = _contactString + _header + _codeContent
                + _structureinfoString + _adbinfoString + _commentString;

            messageString += _isoString;

            reader = new StringReader(messageString);

            // y starts at the top margin and grows by one row per line read. It is never reset
            // inside the loop.
            y = _nMarginY;
            // The page width scales with the horizontal DPI factor. It is used only to position
            // the demo and pre-release watermarks.
            pageWidth = (int)(800f * _dpiFactorX);

            // This is the spacing between value columns in tab-marked rows. At the initial values
            // it is 3 * 12 = 36 px per column.
            valueAdjust = (int)(_column_Multi_2_Length * _printFont.Size);

            x = _nMarginX;

            isTab = false;

            // Fixed 12 pt bold and 14 pt bold variants of the print font family. They are used for
            // bold-marked and large-marked lines whatever the print font size is.
            boldFont = new Font(_printFont.FontFamily, 12.0f, System.Drawing.FontStyle.Bold);
            largeFont = new Font(_printFont.FontFamily, 14.0f, FontStyle.Bold);
            format = new StringFormat();

            // The watermark sits 50 px from the top, and also from the panel bottom for the demo
            // mark.
            int delta = 50;
            // The demo watermark is drawn first, so the report text paints over it.
            if ((this._scanresult != null)
                && (Device.LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode)))
            {
                Font demoFont = new Font("Arial", 40.0f, FontStyle.Italic);
                float demoy;
                float demox;

                // Cast to int before being stored in a float. With a DPI factor of 1 the page
                // width is 800, so the mark starts at x = 200.
                demox = (int)(0.25 * pageWidth);
                demoy = delta;
                e.Graphics.DrawString("D E M O", demoFont, Brushes.Yellow, (float)demox, demoy, format);

                // The second mark sits 50 px above the panel bottom, so its place follows the
                // height Reload gave the panel.
                demoy = panelDocument.Height - delta;
                e.Graphics.DrawString("D E M O", demoFont, Brushes.Yellow, (float)demox, demoy, format);
            }

            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                Font prereleaseFont = new Font("Arial", 40.0f, FontStyle.Italic);
                float prereleasex;
                float prereleasey;

                // Starts further left than the demo mark, at 80 px with a DPI factor of 1, because
                // the text is longer. Only a top mark is drawn.
                prereleasex = (int)(0.1f * pageWidth);
                prereleasey = delta;
                string prestring = "P  R E    R E L E A S E";
                e.Graphics.DrawString(prestring, prereleaseFont, Brushes.Yellow, (float)prereleasex, (float)prereleasey, format);
            }


            // The row height resets for every line. Only lines marked large use 1.2 times the row
            // size, for example 20 becomes 24.
            int rowheight = _rowSize;
            do
            {
                // ReadLine returns null only at the end of the joined string. An empty line comes
                // back as an empty string and still takes one row.
                row = reader.ReadLine();
                isTab = false;
                if (row != null)
                {
                    // Every line starts at the left margin, and only the column branches below
                    // move x.
                    x = _nMarginX;

                    // Tab characters split a line into columns. A line without a tab takes the
                    // single-column branch further down, where colour markers at the start of the
                    // whole line apply.
                    coloumn = row.Split('\t');

                    // Defaults are restored for each line, so a large or bold line does not carry
                    // its font or height into the next one.
                    autoFont = _printFont;
                    rowheight = _rowSize;
                    // The style markers (large, bold, table) are only recognised at the start of
                    // the first column of a multi-column line.
                    if (coloumn.Length > 1)
                    {
                        if (coloumn[0].StartsWith(SpecialSymbols.LargeSymbol))
                        {
                            autoFont = largeFont;
                            // The marker is removed before drawing, so it never shows as text.
                            coloumn[0] = coloumn[0].Substring(SpecialSymbols.LargeSymbol.Length);
                            rowheight = (int)(_rowSize * 1.2f);
                        }
                        else if (coloumn[0].StartsWith(SpecialSymbols.BoldSymbol))
                        {
                            autoFont = boldFont;
                            coloumn[0] = coloumn[0].Substring(SpecialSymbols.BoldSymbol.Length);
                        }
                        else if (coloumn[0].StartsWith(SpecialSymbols.TableSymbol))
                        {
                            // The table marker changes only the column layout. The first column
                            // keeps the regular print font.
                            coloumn[0] = coloumn[0].Substring(SpecialSymbols.TableSymbol.Length);
                            isTab = true;
                        }

                        // The first column is always drawn black at the margin, in whichever font
                        // the marker chose.
                        e.Graphics.DrawString(coloumn[0], autoFont, Brushes.Black, x, y, format);

                        // In table-marked rows, values follow a fixed label width of 20 font
                        // sizes. Each further column is 36 px to the right of the previous one at
                        // the initial values.
                        if (isTab)
                        {
                            // At the initial values this puts the first value at 40 + 20 * 12 =
                            // 280 px, with further values at 316, 352 and so on.
                            x += (int)(20 * _printFont.Size);
                            // The middle columns are handled in this loop. The last column is
                            // drawn after the loop because its bracket handling differs.
                            for (int i = 1; i < coloumn.Length - 1; i++)
                            {
                                if (coloumn[i].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    // The red marker is removed before the text is drawn or
                                    // checked for brackets.
                                    description = coloumn[i].Substring(SpecialSymbols.RedSymbol.Length);
                                    // A middle value in square brackets is drawn black with the
                                    // first and last characters cut off after trimming. Such a
                                    // value needs at least two characters, otherwise Substring
                                    // throws.
                                    if (description.StartsWith("["))
                                    {
                                        e.Graphics.DrawString(description.Trim().Substring(1, description.Trim().Length - 2), autoFont, Brushes.Black, x, y, format);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                    }
                                }
                                else if (coloumn[i].StartsWith("["))
                                {
                                    // An unmarked bracketed middle value loses its brackets and is
                                    // drawn black, so "[12]" is drawn as "12".
                                    e.Graphics.DrawString(coloumn[i].Trim().Substring(1, coloumn[i].Trim().Length - 2), autoFont, Brushes.Black, x, y, format);
                                }
                                else
                                {
                                    // Plain values without a marker or bracket are drawn blue.
                                    e.Graphics.DrawString(coloumn[i], autoFont, Brushes.Blue, x, y, format);
                                }
                                x += valueAdjust;
                            }
                            // The last column reuses the x reached after the middle columns. In a
                            // two-column table row it therefore sits at 280 px.
                            if (coloumn[coloumn.Length - 1].StartsWith(SpecialSymbols.RedSymbol))
                            {
                                description = coloumn[coloumn.Length - 1].Substring(SpecialSymbols.RedSymbol.Length);

                                // For the last column, bracketed text is drawn black with its
                                // brackets kept. This applies only when the row has more than two
                                // columns.
                                if (coloumn.Length > 2 && description.StartsWith("["))
                                {
                                    e.Graphics.DrawString(description, autoFont, Brushes.Black, x, y, format);
                                }
                                else
                                {
                                    e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                }
                            }
                            else if (coloumn.Length > 2 && coloumn[coloumn.Length - 1].StartsWith("["))
                            {
                                // An unmarked bracketed last value keeps its brackets, unlike a
                                // bracketed middle value.
                                e.Graphics.DrawString(coloumn[coloumn.Length - 1], autoFont, Brushes.Black, x, y, format);
                            }
                            else
                            {
                                e.Graphics.DrawString(coloumn[coloumn.Length - 1], autoFont, Brushes.Blue, x, y, format);
                            }
                        }
                        else
                        {
                            // For non-table rows, x moves past column 1. Each branch below then
                            // recomputes x from the margin, so this value is overwritten before
                            // use.
                            x += (int)(_column_1_Length * _printFont.Size);

                            // A two-column row is a label and a value, and the value is
                            // left-aligned at the start of column 2. At the initial values that is
                            // 40 + (int)(25 * 12 / 1.12) = 40 + 267 = 307.
                            if (coloumn.Length == 2)
                            {
                                // In a label-value line only the red and brown markers are
                                // honoured. Anything else is drawn blue after trimming.
                                if (coloumn[1].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    description = coloumn[1].Substring(SpecialSymbols.RedSymbol.Length);
                                    description = description.Trim();

                                    x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                }
                                else if (coloumn[1].StartsWith(SpecialSymbols.BrownSymbol))
                                {
                                    description = coloumn[1].Substring(SpecialSymbols.BrownSymbol.Length);
                                    description = description.Trim();

                                    x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(description, autoFont, Brushes.Brown, x, y, format);
                                }
                                else
                                {
                                    description = coloumn[1];
                                    description = description.Trim();

                                    x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor);
                                    e.Graphics.DrawString(description, autoFont, Brushes.Blue, x, y, format);
                                }
                            }
                            else if (coloumn.Length == 3)
                            {
                                // In a three-column line only the last cell is drawn,
                                // right-aligned so that it ends at column 3. That is 40 + 267 + 53
                                // + 107 = 467 px at the initial values, minus the measured text
                                // width. The middle cell, such as the single-space spacer cells,
                                // is not drawn.
                                if (coloumn[2].StartsWith(SpecialSymbols.RedSymbol))
                                {
                                    description = coloumn[2].Substring(SpecialSymbols.RedSymbol.Length);
                                    description = description.Trim();
                                    x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                    e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                }
                                else
                                {
                                    description = coloumn[2];
                                    description = description.Trim();
                                    x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                    e.Graphics.DrawString(description, autoFont, Brushes.Blue, x, y, format);
                                }
                            }
                            else
                            {
                                // A column ending in a space is skipped entirely. This is how
                                // blank padded cells from FormatOneRow stay empty.
                                if (!coloumn[1].EndsWith(" "))
                                {
                                    // Lines with four or more columns use the FormatOneRow layout,
                                    // and each value is right-aligned to its own column end.
                                    // Column 2 ends at 40 + 267 + 53 = 360 px at the initial
                                    // values.
                                    if (coloumn[1].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        description = coloumn[1].Substring(SpecialSymbols.RedSymbol.Length);
                                        description = description.Trim();
                                        // Each column term is cast to int separately before
                                        // summing. Column 5 therefore ends at 681 px, while
                                        // _lineSize, computed from the unsplit sum, is 682.
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                    }
                                    else
                                    {
                                        description = coloumn[1];
                                        description = description.Trim();
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Blue, x, y, format);
                                    }
                                }
                                if (!coloumn[2].EndsWith(" "))
                                {
                                    // Column 3 ends at 467 px at the initial values.
                                    if (coloumn[2].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        description = coloumn[2].Substring(SpecialSymbols.RedSymbol.Length);
                                        description = description.Trim();
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                    }
                                    else
                                    {
                                        description = coloumn[2];
                                        description = description.Trim();
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Blue, x, y, format);
                                    }
                                }
                                if (!coloumn[3].EndsWith(" "))
                                {
                                    // Column 4 ends at 467 + 182 = 649 px at the initial values.
                                    // With the extra 10 px the tolerance text ends at 639.
                                    if (coloumn[3].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        description = coloumn[3].Substring(SpecialSymbols.RedSymbol.Length);
                                        description = description.Trim();
                                        // The tolerance column is pulled 10 px further left than
                                        // its column end, which leaves a gap before the grade
                                        // column.
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width - 10;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                    }
                                    else
                                    {
                                        description = coloumn[3];
                                        description = description.Trim();
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(_column_4_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width - 10;
                                        // An unmarked tolerance is drawn black, while the other
                                        // unmarked values in this layout are drawn blue.
                                        e.Graphics.DrawString(description, autoFont, Brushes.Black, x, y, format);
                                    }
                                }
                                // Index 4 is read without a length check. Lines reaching this
                                // branch are expected to carry all five FormatOneRow columns.
                                if (!coloumn[4].EndsWith(" "))
                                {
                                    // The grade ends at column 5, 649 + 32 = 681 px at the initial
                                    // values.
                                    if (coloumn[4].StartsWith(SpecialSymbols.RedSymbol))
                                    {
                                        description = coloumn[4].Substring(SpecialSymbols.RedSymbol.Length);
                                        description = description.Trim();
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Red, x, y, format);
                                    }
                                    else
                                    {
                                        description = coloumn[4];
                                        description = description.Trim();
                                        x = _nMarginX + (int)(_column_1_Length * _printFont.Size / _displayFactor) + (int)(_column_2_Length * _printFont.Size / _displayFactor) + (int)(_column_3_Length * _printFont.Size / _displayFactor)
                                            + (int)(_column_4_Length * _printFont.Size / _displayFactor) + (int)(_column_5_Length * _printFont.Size / _displayFactor) - TextRenderer.MeasureText(description, autoFont).Width;
                                        e.Graphics.DrawString(description, autoFont, Brushes.Blue, x, y, format);
                                    }
                                }
                            }
                        }
                    }
                    else //no tab coloumn
                    {
                        // In single-column lines the large marker may be followed by a colour
                        // marker. Only red, blue and brown are recognised here, and the bold
                        // marker is not.
                        autoFont = _printFont;
                        if (row.StartsWith(SpecialSymbols.LargeSymbol))
                        {
                            autoFont = largeFont;
                            row = row.Substring(SpecialSymbols.LargeSymbol.Length);
                            // A large single-column line advances 24 px instead of 20 at the
                            // initial row size.
                            rowheight = (int)(_rowSize * 1.2f);
                        }

                        if (row.StartsWith(SpecialSymbols.RedSymbol))
                        {
                            e.Graphics.DrawString(row.Substring(SpecialSymbols.RedSymbol.Length), autoFont, Brushes.Red, x, y, format);
                        }
                        else if (row.StartsWith(SpecialSymbols.BlueSymbol))
                        {
                            e.Graphics.DrawString(row.Substring(SpecialSymbols.BlueSymbol.Length), autoFont, Brushes.Blue, x, y, format);
                        }
                        else if (row.StartsWith(SpecialSymbols.BrownSymbol))
                        {
                            e.Graphics.DrawString(row.Substring(SpecialSymbols.BrownSymbol.Length), autoFont, Brushes.Brown, x, y, format);
                        }
                        else
                        {
                            // A line without any marker is drawn black, while unmarked values in
                            // column lines are blue.
                            e.Graphics.DrawString(row, autoFont, Brushes.Black, x, y, format);
                        }

                    }
                    rowCount++;
                    // The advance uses the height chosen for this line above.
                    y += rowheight;
                }
            }
            while (row != null);

            // The code word table is drawn right below the last text line, and its height moves y
            // down.
            int tableHeight = Single2DTextView.CreateCodeWordTable(e.Graphics,
                this._nMarginX, y,
                (int)(this._lineSize), this._defaultRowHeight,  this._defaultCodewordTableHeight,  this._printFont,
                this._scanresult, true);

            // y now points below the table, and everything that follows stacks from here.
            y += tableHeight;

            // The scan link image has 10 px of space above and below it. Reload reserves the same
            // 20 px.
            if (this._scanLinkImage != null)
            {
                y += 10;
                // The bitmap is drawn at its own pixel size, with no scaling to the panel.
                e.Graphics.DrawImage(this._scanLinkImage, this._nMarginX, y, this._scanLinkImage.Width, this._scanLinkImage.Height);
                y += this._scanLinkImage.Height + 10;
            }

            // The picture is drawn only when both a result and an image exist. Its returned height
            // is not used for anything further down.
            if (_scanresult != null && _scanImage != null)
            {
                // The picture uses the size fixed in Reload. Its drawing follows the same steps as
                // the measure pass there, so it fits the reserved space.
                tableHeight = CreateReflectanceGraph(e.Graphics, this._nMarginX, y, _printedImageWidth, _printedImageHeight);
            }
        }
        #endregion


        #region Functions
        /// <summary>
        /// Builds the contact block as report lines: an optional version line, the file name line,
        /// the address block, then the operator, order and profile rows. Each of the three flags
        /// switches one part on. The caller decides where the string goes, either the paint cache
        /// or the long print header.
        /// </summary>
        protected string CreateContact(AdministrativeData adminData, bool versionPrinted, bool companyPrinted, bool fileName)
        {
            StringBuilder contact = new StringBuilder();
            // Values placed in the second column wrap at the combined width of columns 2 to 5:
            // (int)(35 * 12 / 1.12) = 375 px at the initial values.
            int columnlength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            bool hasValue = false;

            // Both null and empty skip the version line.
            if (versionPrinted && adminData.SoftwareVersion != null
                    && adminData.SoftwareVersion != string.Empty)
            {
                // The version is followed by one empty line as a separator.
                contact.AppendFormat("{0}\n\n", adminData.SoftwareVersion);
            }

            if (fileName)
            {
                // Any failure while building the file name drops that line and nothing else.
                try
                {
                    string filenamestring = Localizator.Translate("SymbolResult.Text.FileName", "File name") + ":";

                    bool isFileModified = false;
                    // Also reports through the ref flag whether the document has unsaved changes.
                    string filename = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isFileModified);
                    string special = isFileModified ? SpecialSymbols.RedSymbol : "";

                    // The file name line wraps at columns 1 to 3 plus 20 font units: (int)(60 * 12
                    // / 1.12) = 642 px. A modified file is marked red.
                    int filenameLength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
                    contact.Append(Functions.PrintStringWithManyRows(filenamestring + "      " + filename, filenameLength, _printFont, true, special));
                    contact.Append("\n");
                }
                catch
                {
                }
            }

            // With this flag off, no address line and no trailing blank line is written.
            if (companyPrinted)
            {
                // Address parts are joined in a fixed pattern of newlines and commas. An empty
                // part is skipped with its separator, so the lines close up.
                if (adminData.Contact != null && adminData.Contact != string.Empty) 
                {
                    // The contact name ends with a newline, so it stands on its own line.
                    contact.AppendFormat("{0}\n", adminData.Contact);
                    hasValue = true;
                }
                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    // Department and company share a line, so department D and company C give "D,
                    // C". Street, city and country share the next line in the same way.
                    contact.AppendFormat("{0}, ", adminData.Department);
                    hasValue = true;
                }
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    contact.AppendFormat("{0}\n", adminData.Company);
                    hasValue = true;
                }
                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    contact.AppendFormat("{0}, ", adminData.Street);
                    hasValue = true;
                }
                if (adminData.City != null && adminData.City != string.Empty)
                {
                    contact.AppendFormat("{0} ", adminData.City);
                    hasValue = true;
                }
                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    contact.AppendFormat("{0}\n", adminData.Country);
                    hasValue = true;
                }
                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    contact.AppendFormat("{0}\n", adminData.Note);
                    hasValue = true;
                }
                // One blank line closes the address block, and only if some address part was
                // written.
                if (hasValue)
                {
                    contact.Append("\n");
                }
            }

            // The flag is reused for the second block, so that block's separator does not depend
            // on the address block.
            hasValue = false;
            // Responsible is compared to empty only, so a null value passes this check.
            if (adminData.Responsible != string.Empty)
            {
                string fieldlabel = Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ":";
                string responsible = adminData.Responsible;
                // A user alias is shown in front of the name, for example "jd(John Doe)".
                if (adminData.UserAlias.Length > 0)
                {
                    responsible = adminData.UserAlias + "(" + responsible + ")";
                }
                // The tab makes a two-column line, so the paint handler draws the name at the
                // start of column 2, which is 307 px at the initial values.
                contact.AppendFormat("{0}\t{1}\n", Functions.FormatString(fieldlabel, _column_1_Length, -1), responsible);

                // The role line is written only for a non-empty first role.
                if (adminData.GetUserRole(0).Length > 0)
                {
                    fieldlabel = Localizator.Translate("SymbolResult.Text.UserRole", "User Role") + ":";
                    contact.AppendFormat("{0}\t{1}\n", Functions.FormatString(fieldlabel, _column_1_Length, -1), adminData.GetUserRole(0));
                }

                hasValue = true;
            }
            if (adminData.Ordernumber != string.Empty)
            {
                // The order number is wrapped into the second column at 375 px, so a long number
                // continues on the following lines under the value column.
                contact.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ":", 
                    adminData.Ordernumber, "", "", _column_1_Length, columnlength, _printFont, false));
                hasValue = true;
            }

            // The profile line needs a loaded result that has a profile name.
            if (this._scanresult != null && !string.IsNullOrEmpty(_scanresult.ProfileName))
            {
                contact.Append(Functions.PrintStringWithManyRowsInSecondColumn(Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":", 
                    _scanresult.ProfileName, "", "", _column_1_Length, columnlength, _printFont, false));
                hasValue = true;
            }

            // One blank line separates this block from the next, added only when at least one
            // operator, order or profile line was written.
            if (hasValue)
            {
                contact.Append("\n");
            }

            return (contact.ToString());
        }

        /// <summary>
        /// Builds the measurement setup block: aperture, light, objective, GUID, date, device
        /// lines, software version and calibration info. Each line is a label, a tab and a value,
        /// and without a loaded result the method returns an empty string.
        /// </summary>
        private string CreateHeader()
        {
            if (_scanresult != null)
            {
                string header = string.Empty;

                // The English text is the fallback. The translation by ref replaces it when a
                // matching key exists.
                string fieldlabel = "Aperture";
                Localizator.Translate("SymbolResult.Text.Aperture", ref fieldlabel);
                fieldlabel += ":";
                // The label is formatted to the column 1 width before the tab is added.
                fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                fieldlabel += "\t";

                int ap;
                float apmm;
                try
                {
                    // The aperture string is parsed as mils and converted at 0.0254 mm per mil,
                    // for example 6 gives 0.152 mm. Values below 10 drop their first character, so
                    // "06" shows as "6". A parse failure leaves the label line without a value.
                    ap = int.Parse(_scanresult.Aperture);
                    // For example, 10 mil gives 0.254 mm, printed as "10 mil, 0.254 mm".
                    apmm = ap * 0.0254f;
                    if (ap < 10)
                    {
                        fieldlabel = fieldlabel + _scanresult.Aperture.Substring(1) + " mil, " + apmm.ToString("F3") + " mm";
                    }
                    else
                    {
                        fieldlabel = fieldlabel + _scanresult.Aperture + " mil, " + apmm.ToString("F3") + " mm";
                    }
                }
                catch (Exception exc)
                {
                    exc.ToString();
                }
                // The line is added even when parsing failed, so the aperture label always
                // appears.
                header += fieldlabel + "\n";

                fieldlabel = "Kind of Light";
                Localizator.Translate("SymbolResult.Text.Light", ref fieldlabel);
                fieldlabel += ":";
                fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                fieldlabel += "\t";
                // Called with true here and with false in the evaluation block, where its text is
                // joined into the verdict line.
                fieldlabel += _scanresult.GetLightSourceString(true);
                header += fieldlabel + "\n";

                fieldlabel = Localizator.Translate("SymbolResult.Text.Objective", "Objective");
                fieldlabel += ":";
                fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                fieldlabel += "\t";
                fieldlabel += _scanresult.ObjectiveText;
                // A resolution is appended only for a positive scale. For example, 12.5 gives
                // "Resolution 12.5" followed by the micrometer symbol.
                if (_scanresult.ImageScale > 0)
                {
                    string resolutionText = Localizator.Translate("SymbolResult.Text.Resolution", "Resolution");
                    resolutionText += " " + _scanresult.ImageScale.ToString("F1") + ResultNode.MicrometerSymbol;
                    fieldlabel = fieldlabel + ", " + resolutionText;
                }
                header += fieldlabel + "\n";

                fieldlabel = "GUID";
                Localizator.Translate("SymbolResult.Text.GUID", ref fieldlabel);
                fieldlabel += ":";
                fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                fieldlabel += "\t";
                fieldlabel += Functions.FormatGUID(_scanresult);
                header += fieldlabel + "\n";

                fieldlabel = "Date";
                Localizator.Translate("SymbolResult.Text.MeasureDate", ref fieldlabel);
                fieldlabel += ":";
                fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                fieldlabel += "\t";
                fieldlabel += DateTimeFormatHelper.FormatDateAndTime(_scanresult.MeasureDateTime);
                header += fieldlabel + "\n";

                string linePart = "Device Serial Number";
                Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", ref linePart);
                linePart += ":";
                linePart = Functions.FormatString(linePart, _column_1_Length, -1);
                // The serial number line is prepared once because both branches below add it.
                linePart = string.Format("{0}\t{1}\n", linePart, _scanresult.SerialNumberText);

                // The device line and camera serial appear only when an objective is set. Without
                // one, only the serial number line is printed.
                if (_scanresult.Objective != ObjectiveType.NA)
                {
                    // The device line needs a device version. Without one, the block goes on with
                    // the serial number line.
                    if (_scanresult.DeviceVersion != null)
                    {
                        fieldlabel = "Device";
                        Localizator.Translate("SymbolResult.Text.Device", ref fieldlabel);
                        fieldlabel += ":";
                        fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                        string deviceText = Device.DeviceType.Text(_scanresult.SerialNumber);
                        // The value reads as the device type text followed by the version in
                        // brackets, as in "<type> (V.<version>)".
                        header += string.Format("{0}\t{1} (V.{2})\n", fieldlabel, deviceText, _scanresult.DeviceVersion.ToString());
                    }
                    header += linePart;

                    // A camera serial number is added for the two device types that carry one.
                    if (_scanresult.DeviceType == Device.DeviceTypes.DevMLVCube
                        || _scanresult.DeviceType == Device.DeviceTypes.DevMLVCubePlus)
                    {
                        fieldlabel = "Camera Serial Number";
                        Localizator.Translate("SymbolResult.Text.CameraSerialNumber", ref fieldlabel);
                        fieldlabel += ":";
                        fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                        header += string.Format("{0}\t{1}\n", fieldlabel, _scanresult.CameraSerialNumber);
                    }
                }
                else
                {
                    header += linePart;
                }

                // The verifier line is written only when the result carries a software version.
                if (_scanresult.SWVersion.SWVersion != null)
                {
                    fieldlabel = "Verifier";
                    Localizator.Translate("SymbolResult.Text.Verifier", ref fieldlabel);
                    fieldlabel += ":";
                    fieldlabel = Functions.FormatString(fieldlabel, _column_1_Length, -1);
                    header += string.Format("{0}\tSoftware V.{1}\n", fieldlabel, _scanresult.SWVersion.ToString());
                }

            // The calibration block gets column 1 for labels and the other four columns for
            // values. That is (int)(35 * 12 / 1.12) = 375 px at the initial values.
            int calibrationPrintLength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            header += Single2DTextView.CreateCalibrationInfoString(this._scanresult, this._printFont,
                        this._column_1_Length, calibrationPrintLength);

            // A line holding a single space closes the block as a blank row.
            header += " \n";

                return header;
            }
            else
            {
                return (string.Empty);
            }
        }

        /// <summary>
        /// Builds the symbology line and the wrapped code content for one result, and counts the
        /// lines it produced. The prefix goes in front of both labels, which the composite
        /// evaluation uses to indent component entries, and isLargeFont marks both lines large. A
        /// null result gives an empty string and leaves the count untouched.
        /// </summary>
        private string CreateHumanReadable(ResultNode scanresult, bool isLargeFont, string prefix, ref int linesOfString)
        {
            string readstring = string.Empty;
            string fieldlabel = string.Empty;
            if (scanresult == null)
            {
                return (string.Empty);
            }

            string localizedSymbol;
            // A result without a symbology gets no symbology line, but its content can still be
            // printed.
            if (scanresult.Symbology != Symbologies.None)
            {
                fieldlabel = "Symbology";
                Localizator.Translate("SymbolResult.Text.Symbology", ref fieldlabel);
                fieldlabel += ":";

                // The prefix counts toward the column 1 width, so an indented label leaves less
                // room for its text.
                fieldlabel = Functions.FormatString(prefix + fieldlabel, _column_1_Length, -1);
                fieldlabel += "\t";
                // The result's own symbology name is preferred over the enum name as the fallback
                // text.
                localizedSymbol = (string.IsNullOrEmpty(scanresult.SymbologyName)) ? scanresult.Symbology.ToString() : scanresult.SymbologyName;

                // A translation keyed by "Symbology.Text." plus the enum name overrides either
                // fallback.
                Localizator.Translate("Symbology.Text." + scanresult.Symbology.ToString(), ref localizedSymbol);

                fieldlabel += localizedSymbol;
                // The large marker goes in front of the whole line, where the paint handler looks
                // for it in the first column.
                if (isLargeFont) fieldlabel = SpecialSymbols.LargeSymbol + fieldlabel;

                readstring = readstring + fieldlabel + "\n";
            }

            // The human-readable content is wrapped at columns 2 to 5 minus 5 px. With a large
            // font the wrap width is measured against a bold 14 pt font.
            if (scanresult.HumanRead != null && scanresult.HumanRead.Length > 0)
            {
                int codelength = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

                // An invalid result shows its content in red.
                string special = scanresult.StatusLight == ResultLights.Fail ? SpecialSymbols.RedSymbol : "";

                Font printFont = _printFont;
                if (isLargeFont)
                {
                    // The wrap width is measured with the 14 pt bold font, because that is how
                    // large lines are painted.
                    printFont = new Font(_printFont.FontFamily, 14.0f, System.Drawing.FontStyle.Bold);
                }
                fieldlabel = Functions.PrintStringWithManyRowsInSecondColumn(prefix + Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)") + ":",
                    scanresult.HumanRead, isLargeFont ? SpecialSymbols.LargeSymbol : "", special, _column_1_Length, codelength - 5, printFont, true);
                readstring = readstring + fieldlabel + "\n";
            }

            // The returned line count includes the symbology line and every wrapped content line.
            linesOfString = 0;
            // Each wrap adds a newline, so counting through a reader counts wrapped content lines
            // too.
            string row = "";
            StringReader reader = new StringReader(readstring);
            do
            {
                row = reader.ReadLine();
                if (row != null)
                {
                    linesOfString += 1;
                }
            }
            while (row != null);

            return (readstring);
        }

        /// <summary>
        /// Builds the database lookup section from the first dataset: identifying lines, the
        /// optional offer, description, price, condition and extra descriptions, validity and date
        /// lines, then the lookup verdict and an optional value verdict. Labels are indented by
        /// three spaces.
        /// </summary>
        private string CreateADBInfo()
        {
            if (_scanresult == null)
            {
                return (string.Empty);
            }

            // Without a database result, or when its status is None, no database section is
            // produced at all.
            if (_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == ResultStatus.None)
            {
                return (string.Empty); ;
            }

            StringBuilder adbString = new StringBuilder();

            // Wrap width for long values in the second column, 375 px at the initial values.
            int delta = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);
            // The section title has no tab, so it is drawn as a plain black line.
            adbString.AppendFormat("{0}:\n", Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)"));

            // Only the first dataset is printed, even when the lookup returned several.
            if (_scanresult.ADBResult.Datasets.Count > 0)
            {
                // The first two labels depend on the measure type. Single 2D measurements show
                // serial number and trigger, other types show barcode and layout.
                adbString.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", ((int)_scanresult.MeasureType == (int)MeasureTypes.Single2D ? Localizator.Translate("SymbolResult.Text.ADB.SerialNumber", "Serial Number")
                                                                                                                    : Localizator.Translate("SymbolResult.Text.ADB.Barcode", "Barcode"))), _column_1_Length, -1),
                    _scanresult.ADBResult.Datasets[0].BarCode);

                adbString.AppendFormat("{0}\t{1}\n",
                    Functions.FormatString(string.Format("   {0}:", ((int)_scanresult.MeasureType == (int)MeasureTypes.Single2D ? Localizator.Translate("SymbolResult.Text.ADB.Trigger", "Trigger")
                                                                                                                    : Localizator.Translate("SymbolResult.Text.ADB.Layout", "Layout"))), _column_1_Length, -1),
                        ((int)_scanresult.MeasureType == (int)MeasureTypes.Single2D ? _scanresult.ADBResult.Datasets[0].Trigger
                                                                                        : _scanresult.ADBResult.Datasets[0].Layout));

                // With an offer type, the value is the offer followed by the type in square
                // brackets, and the label names the type label in brackets as well.
                if (_scanresult.ADBResult.Datasets[0].Offer != null)
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].OfferType))
                    {
                        // Custom labels from the GWW dataset replace the translated default labels
                        // whenever they are non-empty.
                        adbString.AppendFormat("{0}\t{1} [{2}]\n",
                        Functions.FormatString(
                            string.Format("   {0} [{1}]:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer"), (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.OfferTypeLabel)) ? _scanresult.ADBResult.DatasetGWW.OfferTypeLabel : Localizator.Translate("SymbolResult.Text.ADB.Offertype", "Offertype")),
                                _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].Offer, _scanresult.ADBResult.Datasets[0].OfferType);
                    }
                    else
                    {
                        adbString.AppendFormat("{0}\t{1}\n",
                        Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ADB.Offer", "Offer")), _column_1_Length, -1),
                        _scanresult.ADBResult.Datasets[0].Offer);
                    }
                }

                // Description, condition and the three extra descriptions may be long, so they are
                // wrapped into the second column. Price and the date fields are written on one
                // line each.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
                {
                    string tmp = string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel)) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description"));
                    adbString.Append(Functions.PrintStringWithManyRowsInSecondColumn(tmp,
                        _scanresult.ADBResult.Datasets[0].Description, "", "", _column_1_Length, delta, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Price))
                {
                    adbString.AppendFormat("{0}\t{1}\n", Functions.FormatString(string.Format("   {0}:",
                      (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.PriceLabel)) ? _scanresult.ADBResult.DatasetGWW.PriceLabel : Localizator.Translate("SymbolResult.Text.ADB.Price", "Price")),
                      _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].Price);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Condition))
                {
                    string tmp = string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ConditionLabel)) ? _scanresult.ADBResult.DatasetGWW.ConditionLabel : Localizator.Translate("SymbolResult.Text.ADB.Condition", "Condition"));
                    adbString.Append(Functions.PrintStringWithManyRowsInSecondColumn(tmp,
                        _scanresult.ADBResult.Datasets[0].Condition, "", "", _column_1_Length, delta, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription1))
                {
                    string tmp = string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label)) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription1Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription1", "Additional Description 1:"));
                    adbString.Append(Functions.PrintStringWithManyRowsInSecondColumn(tmp,
                        _scanresult.ADBResult.Datasets[0].AdditionalDesription1, "", "", _column_1_Length, delta, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription2))
                {
                    string tmp = string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label)) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription2Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription2", "Additional Description 2:"));
                    adbString.Append(Functions.PrintStringWithManyRowsInSecondColumn(tmp,
                        _scanresult.ADBResult.Datasets[0].AdditionalDesription2, "", "", _column_1_Length, delta, _printFont, false));
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].AdditionalDesription3))
                {
                    string tmp = string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label)) ? _scanresult.ADBResult.DatasetGWW.AdditionalDesription3Label : Localizator.Translate("SymbolResult.Text.ADB.AdditionalDesription3", "Additional Description 3:"));
                    adbString.Append(Functions.PrintStringWithManyRowsInSecondColumn(tmp,
                        _scanresult.ADBResult.Datasets[0].AdditionalDesription3, "", "", _column_1_Length, delta, _printFont, false));
                }

                // When both validity dates exist they share one line, for example "Valid from
                // 01.01, Valid to 31.12". Otherwise each date that exists gets its own line.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom) && !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                {
                    // The from-label is formatted to column 1, and the to-label is placed inline
                    // after the from-date.
                    string validFromLabel = Functions.FormatString(string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel)) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from")), _column_1_Length, -1);
                    string validToLabel = (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel)) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to" );
                    adbString.AppendFormat("{0}\t{1}, {2} {3}\n", validFromLabel, _scanresult.ADBResult.Datasets[0].ValidFrom, validToLabel, _scanresult.ADBResult.Datasets[0].ValidTo);
                }
                else
                {
                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidFrom))
                    {
                        string validFromLabel = Functions.FormatString(string.Format("   {0}:", (!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidFromLabel)) ? _scanresult.ADBResult.DatasetGWW.ValidFromLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidFrom", "Valid from" )), _column_1_Length, -1);
                        adbString.AppendFormat("{0}\t{1}\n", validFromLabel, _scanresult.ADBResult.Datasets[0].ValidFrom);
                    }

                    if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ValidTo))
                    {
                        string validToLabel = Functions.FormatString(!string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.ValidToLabel) ? _scanresult.ADBResult.DatasetGWW.ValidToLabel : Localizator.Translate("SymbolResult.Text.ADB.ValidTo", "Valid to"), _column_1_Length, -1);
                        adbString.AppendFormat("{0}\t{1}\n", validToLabel, _scanresult.ADBResult.Datasets[0].ValidTo);
                    }
                }

                // The product, due, packaging, best-before and expiration dates each get a line
                // only when non-empty.
                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ProductDates))
                {
                    adbString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ProductionDate", "Production date")),
                            _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].ProductDates);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].DueDates))
                {
                    adbString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.DueDate", "Due date")),
                            _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].DueDates);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].PackDates))
                {
                    adbString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.PackagingDate", "Packaging date")),
                            _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].PackDates);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].BestBeforDates))
                {
                    adbString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.BestBeforeDate", "Best before date")),
                            _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].BestBeforDates);
                }

                if (!string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].ExpirationDates))
                {
                    adbString.AppendFormat("{0}\t{1}\n",
                            Functions.FormatString(string.Format("   {0}:", Localizator.Translate("SymbolResult.Text.ExpirationDate", "Expiration date")),
                            _column_1_Length, -1), _scanresult.ADBResult.Datasets[0].ExpirationDates);
                }
            }

            // The lookup verdict line follows even when no dataset exists.
            adbString.Append(Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));
            adbString.Append("\t");

            //---------- Look Up Article ------------
            string adbresultstriing = string.Empty;
            // Only the NotFound result reads "Not found". Every other lookup result reads "Found".
            if (_scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
            {
                adbresultstriing = Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found");
            }
            else
            {
                adbresultstriing = Localizator.Translate("SymbolResult.Text.Light.Found", "Found");
            }

            // A graded database lookup with grade 0 is marked red. Other grades keep the default
            // colour.
            if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
            {
                if (_scanresult.ADBResult.Grade == 0)
                {
                    adbresultstriing = SpecialSymbols.RedSymbol + Functions.FormatString(adbresultstriing + "  " 
                        +_scanresult.FormatGrade( _scanresult.ADBResult.Grade.ToString()), _column_3_Length, -1);
                }
                else
                {
                    adbresultstriing = Functions.FormatString(adbresultstriing + "  " 
                        + _scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()), _column_3_Length, -1);
                }
            }
            else
            {
                // An ungraded lookup shows the verdict alone, formatted to the column 3 width.
                adbresultstriing = Functions.FormatString(adbresultstriing, _column_3_Length, -1);
            }
            adbString.Append(adbresultstriing);

            adbString.Append("\n");
            // The value line appears only when fetch done, graded and error are all set in
            // ValueStatus.
            if ((_scanresult.ADBResult.ValueStatus & (ResultStatus.Calculate | ResultStatus.Grade | ResultStatus.Error)) == (ResultStatus.Calculate | ResultStatus.Grade | ResultStatus.Error))
            {
                adbString.Append(Localizator.Translate("SymbolResult.Text.ADB.Value", "Value"));
                adbString.Append("\t");
                // A value grade of 0 counts as a failure, and any other grade passes.
                if (_scanresult.ADBResult.ValueGrade == 0)
                {
                    adbresultstriing = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                    {
                        adbresultstriing = adbresultstriing + "  " + _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString());
                    }
                    // A failed value line is marked red, and a passing one keeps the default
                    // colour.
                    adbresultstriing = (SpecialSymbols.RedSymbol + Functions.FormatString(adbresultstriing, _column_3_Length, -1));
                }
                else
                {
                   adbresultstriing = Localizator.Translate("SymbolResult.Text.Light.Pass", "Pass");
                    if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                    {
                        adbresultstriing = adbresultstriing + "  " + _scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString());
                    }
                    adbresultstriing = Functions.FormatString(adbresultstriing, _column_3_Length, -1);
                }
                adbString.Append(adbresultstriing);
                adbString.Append("\n");
            }
            // A single-space line separates this section from the next.
            adbString.Append(" \n");

            return (adbString.ToString());
        }

        /// <summary>
        /// Builds the structure check section. It contains a label line, one numbered line per
        /// field with its term or ID, each field's error or warning messages, a summary pass or
        /// fail row and the list of overall errors.
        /// </summary>
        private string CreateStructureCheckInfo()
        {
            if (_scanresult == null)
            {
                return (string.Empty);
            }

            // No structure check section is produced when the check is absent or its status is
            // None.
            if (_scanresult.StructureCheck == null || (_scanresult.StructureCheck.CheckStatus == ResultStatus.None))
            {
                return (string.Empty);
            }

            // Full report width, 642 px at the initial values, used to wrap version 2 messages.
            int columnTabLength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            string stringcontent = string.Empty;


            string stringValue = _scanresult.StructureCheck.TextLabel + "\n";

            // Cell widths for the field lines: 267 px for the numbered value and 375 px for the
            // term or ID at the initial values.
            int len1 = (int)(_column_1_Length * _printFont.Size / _displayFactor);
            int len2 = (int)((_column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            int iFields = 0;

            string space = "   ";
            // A Graphics of the panel is created here only to measure text widths.
            Graphics g = this.panelDocument.CreateGraphics();
            for (int i = 0; i < _scanresult.StructureCheck.Fields.Count; i++)
            {
                // Fields are numbered from 1, so the first field reads "   1) " followed by its
                // value.
                iFields = i + 1;
                stringcontent = space + iFields.ToString() + ") " + _scanresult.StructureCheck.Fields[i].Value;

                // The field value is fitted to column 1 and the term or ID to the remaining
                // columns. Both are measured with the panel's own Graphics.
                stringcontent = SymbologyAndContent.FormatStringInTableItem(g, stringcontent, _printFont, len1, true);

                // The tab makes each field line a two-column line, so the term or ID is drawn at
                // the start of column 2.
                stringValue = stringValue + stringcontent + "\t";

                // A field term, when present, replaces the ID. Without a term, a plain structure
                // check shows only the ID, while other checks show "ID: value".
                if (string.IsNullOrEmpty(_scanresult.StructureCheck.Fields[i].Term))
                {
                    if (_scanresult.StructureCheck.IsStructureCheck)
                    {
                        stringcontent = _scanresult.StructureCheck.Fields[i].ValueID;
                    }
                    else
                    {
                        stringcontent = _scanresult.StructureCheck.Fields[i].ValueID;
                        stringcontent += ": ";
                        stringcontent += _scanresult.StructureCheck.Fields[i].Value;
                    }
                }
                else
                {
                    stringcontent = _scanresult.StructureCheck.Fields[i].Term;
                }

                stringcontent = SymbologyAndContent.FormatStringInTableItem(g, stringcontent, _printFont, len2, true);

                stringValue = stringValue + stringcontent + "\n";

                //----------------------------------------------
                stringcontent = "";
                string strError = "";

                // Version 1 field errors are used when present. Version 2 errors are used only
                // when the field has none of the older kind.
                if (_scanresult.StructureCheck.Fields[i].Errors.Count > 0)
                {
                    ErrorMessage error = _scanresult.StructureCheck.Fields[i].Errors[0];
                    // The untranslated fallback shows the message ID in hex. A translation keyed
                    // by the decimal ID replaces it.
                    strError = "#Unknown Error 0x" + error.MessageID.ToString("X") + "#";
                    Localizator.Translate("SymbolResult.ErrorMsg." + error.MessageID.ToString(), ref strError);

                    // Each message line starts with the red marker and the three-space indent, so
                    // the paint handler draws it red as a single-column line.
                    strError = SpecialSymbols.RedSymbol + space + strError;

                    stringcontent += strError;
                    // Every further version 1 error goes on its own line below the first.
                    for (int j = 1; j < _scanresult.StructureCheck.Fields[i].Errors.Count; j++)
                    {
                        stringcontent += "\n";
                        error = _scanresult.StructureCheck.Fields[i].Errors[j];
                        strError = "#Unknown Error 0x" + error.MessageID.ToString("X") + "#";
                        Localizator.Translate("SymbolResult.ErrorMsg." + error.MessageID.ToString(), ref strError);

                        strError = SpecialSymbols.RedSymbol + space + strError;
                        stringcontent += strError;
                    }
                    stringValue = stringValue + stringcontent + "\n";
                }
                else if (_scanresult.StructureCheck.Fields[i].ErrorsV2.Count > 0)
                {
                    List<string> stringLineArray = new List<string>();
                    for (int j = 0; j < _scanresult.StructureCheck.Fields[i].ErrorsV2.Count; j++)
                    {
                        ErrorMessageV2 error = _scanresult.StructureCheck.Fields[i].ErrorsV2[j];
                        // The message text is built with an index of -1, unlike the numbered
                        // overall list further down.
                        strError = ResultNode.CreateErrorMessageV2(this._scanresult, error, -1);

                        stringLineArray.Clear();
                        // Version 2 messages are wrapped to the full report width minus 10 px.
                        // Each wrapped line gets its own colour marker, brown for warnings and red
                        // for errors.
                        Functions.GetTextsPerLine(null, strError, _printFont, columnTabLength - 10, false, ref stringLineArray);

                        for (int k = 0; k < stringLineArray.Count; k++)
                        {
                            strError = error.IsWarning ? SpecialSymbols.BrownSymbol : SpecialSymbols.RedSymbol;
                            strError = strError + space + stringLineArray[k] + "\n";
                            stringcontent += strError;
                        }
                    }

                    stringValue += stringcontent;
                }

            }
            // The label line above always makes this non-empty, so the summary row with pass or
            // fail is always added.
            if (stringValue.Length > 0)
            {
                stringValue = stringValue + _scanresult.StructureCheck.TextLabelShort + "\t";

                if (_scanresult.StructureCheck.IsError)
                {
                    stringcontent = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                    // A failed check is marked red, and a passing one has no marker.
                    stringcontent = SpecialSymbols.RedSymbol + Functions.FormatString(stringcontent, _column_3_Length, -1);
                }
                else
                {
                    stringcontent = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");
                    stringcontent = Functions.FormatString(stringcontent, _column_3_Length, -1);

                }
                // The summary row is made of the label, a single-space cell and the verdict. Three
                // columns send it to the paint branch that right-aligns the last cell at column 3,
                // 467 px at the initial values.
                stringValue = stringValue + " \t" + stringcontent + "\n";
            }

            // As with fields, the version 1 error list wins over the version 2 list.
            if (_scanresult.StructureCheck.Errors.Count > 0)
            {
                stringcontent = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref stringcontent);
                stringValue = stringValue + stringcontent + ":" + "\n";

                for (int i = 0; i < _scanresult.StructureCheck.Errors.Count; i++)
                {
                    ErrorMessage error = _scanresult.StructureCheck.Errors[i];
                    // Overall errors are numbered by their list index, starting at 0.
                    stringcontent = ResultNode.CreateErrorMessage(error, i, this._scanresult);

                    stringcontent = SpecialSymbols.RedSymbol + stringcontent;
                    stringValue = stringValue + stringcontent;
                }
            }
            else if (_scanresult.StructureCheck.ErrorsV2.Count > 0)
            {
                stringcontent = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref stringcontent);
                stringValue = stringValue + stringcontent + ":" + "\n";

                for (int i = 0; i < _scanresult.StructureCheck.ErrorsV2.Count; i++)
                {
                    ErrorMessageV2 error = _scanresult.StructureCheck.ErrorsV2[i];
                    stringcontent = ResultNode.CreateErrorMessageV2(this._scanresult, error, i);

                    stringcontent = SpecialSymbols.RedSymbol + stringcontent;
                    stringValue = stringValue + stringcontent;
                }
            }
            stringValue = stringValue + " \n";

            return (stringValue);
        }



        // Single evaluation of the composite symbol, returns the human readable lines
        private string CreateCenAnsiSingleEval(ref int humanreadlines)
        {
            // Without a result there is nothing to evaluate, and the line count keeps whatever
            // value the caller passed in.
            if (_scanresult == null)
            {
                return (string.Empty);
            }

            string stringValue = string.Empty;
            string title = "";
            string valueString = "";

            // Wrap width for notices and messages, the full report width of 642 px at the initial
            // values.
            int codelength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + _column_4_Length + _column_5_Length) * _printFont.Size / _displayFactor);

            // Demonstration units get two notice lines at the top of the evaluation.
            if (Device.LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
            {
                title = "Demonstration unit, not for sale";
                Localizator.Translate("SymbolResult.Text.DemoUnit", ref title);
                stringValue += title + "\n";
                title = "For internal evaluation purposes only";
                Localizator.Translate("SymbolResult.Text.DemoForInternalUse", ref title);
                stringValue += title + "\n";
                stringValue += " \n";
            }

            // The evaluation norm is wrapped at the full width.
            if (_scanresult.Norm != null && _scanresult.Norm.Length > 0)
            {
                title = "Evaluation";
                Localizator.Translate("SymbolResult.Text.Evaluation", ref title);
                title += ":";
                title = title + "   " + _scanresult.Norm;
                title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false, "");
                stringValue = stringValue + title + " \n";
            }

            int valueCount;
            // The component count line needs at least one child result and reads, for example,
            // "Measurement:" followed by "2 Components".
            if (_scanresult.ChildResults != null && _scanresult.ChildResults.Count > 0)
            {
                title = Localizator.Translate("SymbolResult.Text.Measurement", "Measurement");
                title += ":";
                title = Functions.FormatString(title, _column_1_Length, -1);
                title += "\t";
                stringValue += title;
                valueCount = _scanresult.ChildResults.Count;
                title = valueCount.ToString() + " " + Localizator.Translate("SymbolResult.Text.Components", "Components");
                stringValue = stringValue + title + "\n"; // MeasurementResult
                stringValue += " \n";
            }

            // The verdict line collects the status text, class number, aperture and light source
            // joined by slashes, as in "Pass 3.5/10/<light>". It is marked large, so it is painted
            // at 14 pt bold on a 24 px row.
            title = "Symbol";
            Localizator.Translate("SymbolResult.Text.Symbol", ref title);
            title += ":";
            title = Functions.FormatString(title, _column_1_Length, -1);
            title += "\t";
            // Any status other than Pass colours the symbol verdict red, including Warning.
            if (this._scanresult.StatusLight != ResultLights.Good)
            {
                title += SpecialSymbols.RedSymbol;
            }

            // Any status other than Invalid, Pass or Warning is shown with the translated fail
            // text.
            valueString = ResultLights.Fail.ToString();
            if (this._scanresult.StatusLight == ResultLights.Fail
                || this._scanresult.StatusLight == ResultLights.Good
                || this._scanresult.StatusLight == ResultLights.Warning)
            {
                Localizator.Translate("SymbolResult.Text.Light." + this._scanresult.StatusLight.ToString(), ref valueString);
            }
            else // QI value
            {
                Localizator.Translate("SymbolResult.Text.Light.Fail", ref valueString);
            }

            title = title + valueString + " ";

            //// show as "A 2.1/905" etc.
            if (this._scanresult.StatusLight != ResultLights.Fail)
            {
                // A failed symbol shows no class number, only the fail text.
                title += _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
            }

            if (this._scanresult.Aperture != null)
            {
                // A null aperture leaves out that part and its slash.
                title = title + "/" + this._scanresult.Aperture;
            }

            if (this._scanresult.GetLightSourceString(false).Length > 0)
            {
                title = title + "/" + this._scanresult.GetLightSourceString(false);
            }

            title = SpecialSymbols.LargeSymbol + title;
            stringValue = stringValue + title + "\n";
            stringValue += " \n";

            //-----------List of errors and warinings-----------

            valueString = "";
            // Separate counters number errors, warnings and infos from 0 within their own lists.
            int errorCount = 0;
            int warningCount = 0;
            int infoCount = 0;

            // When version 1 errors exist, version 2 errors, warnings and infos are not listed at
            // all. Info messages exist only in the version 2 branch.
            if (this._scanresult.ErrorArray.Count > 0)
            {
                valueString = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref valueString);

                // The first pass takes every entry flagged for bold display and prints it in large
                // red type.
                for (int i = 0; i < this._scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errornode = this._scanresult.ErrorArray[i];
                    // Bold errors are listed first in large red, followed by ordinary errors in
                    // red. Both share one counter, so numbering runs on across the two groups.
                    if (errornode.IsBoldDisplay)
                    {
                        // The list heading is written once, just before the first error that is
                        // actually printed. It is not written when only warnings exist.
                        if (errorCount == 0)
                        {
                            stringValue = stringValue + valueString + ":" + "\n";
                        }

                        title = ResultNode.CreateErrorMessage(errornode, errorCount, this._scanresult);

                        // Each message is wrapped at the full width, and every wrapped line gets
                        // both markers.
                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        stringValue += title;
                        errorCount++;
                    }
                }
                for (int i = 0; i < this._scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errornode = this._scanresult.ErrorArray[i];
                    // The second pass takes errors not shown in bold, so the bold entries above
                    // are not listed again.
                    if (errornode.IsError && !errornode.IsBoldDisplay)
                    {
                        if (errorCount == 0)
                        {
                            stringValue = stringValue + valueString + ":\n";
                        }

                        title = ResultNode.CreateErrorMessage(errornode, errorCount, this._scanresult);

                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.RedSymbol);
                        stringValue += title;
                        errorCount++;
                    }
                }
                if (errorCount > 0)
                {
                    stringValue += " \n";
                }

                // Warnings are numbered from 0 on their own counter and printed in brown.
                for (int i = 0; i < this._scanresult.ErrorArray.Count; i++)
                {
                    ErrorMessage errornode = this._scanresult.ErrorArray[i];
                    // Warnings are picked by their own flag, independent of the bold flag.
                    if (errornode.IsWarning)
                    {
                        if (warningCount == 0)
                        {
                            valueString = "List of warnings";
                            Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref valueString);
                            stringValue = stringValue + valueString + ":" + "\n";
                        }

                        title = ResultNode.CreateErrorMessage(errornode, warningCount, this._scanresult);

                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.BrownSymbol);
                        stringValue += title;
                        warningCount++;
                    }
                }
                if (warningCount > 0)
                {
                    stringValue += " \n";
                }
            }
            else if (this._scanresult.ErrorV2Array.Count > 0)
            {
                valueString = "List of Errors";
                Localizator.Translate("SymbolResult.Text.ListOfErrors", ref valueString);

                for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errornode = this._scanresult.ErrorV2Array[i];
                    // The version 2 lists repeat the bold, plain error and warning passes, and add
                    // an info pass at the end.
                    if (errornode.IsBoldDisplay)
                    {
                        if (errorCount == 0)
                        {
                            stringValue = stringValue + valueString + ":" + "\n";
                        }

                        title = ResultNode.CreateErrorMessageV2(this._scanresult, errornode, errorCount);

                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.LargeSymbol + SpecialSymbols.RedSymbol);
                        stringValue += title;
                        errorCount++;
                    }
                }
                for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errornode = this._scanresult.ErrorV2Array[i];
                    if (errornode.IsError && !errornode.IsBoldDisplay)
                    {
                        if (errorCount == 0)
                        {
                            stringValue = stringValue + valueString + ":\n";
                        }

                        title = ResultNode.CreateErrorMessageV2(this._scanresult, errornode, errorCount);

                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.RedSymbol);
                        stringValue += title;
                        errorCount++;
                    }
                }
                if (errorCount > 0)
                {
                    stringValue += " \n";
                }

                for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errornode = this._scanresult.ErrorV2Array[i];
                    if (errornode.IsWarning)
                    {
                        if (warningCount == 0)
                        {
                            valueString = "List of warnings";
                            Localizator.Translate("SymbolResult.Text.ListOfWarnings", ref valueString);
                            stringValue = stringValue + valueString + ":" + "\n";
                        }

                        title = ResultNode.CreateErrorMessageV2(this._scanresult, errornode, warningCount);

                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.BrownSymbol);
                        stringValue += title;
                        warningCount++;
                    }
                }
                if (warningCount > 0)
                {
                    stringValue += " \n";
                }
                for (int i = 0; i < this._scanresult.ErrorV2Array.Count; i++)
                {
                    ErrorMessageV2 errornode = this._scanresult.ErrorV2Array[i];
                    // Info messages come last, in blue, under their own heading.
                    if (errornode.IsInfoMsg)
                    {
                        if (infoCount == 0)
                        {
                            valueString = "Info";
                            Localizator.Translate("SymbolResult.Text.Info", ref valueString);
                            stringValue = stringValue + valueString + ":" + "\n";
                        }

                        title = ResultNode.CreateErrorMessageV2(this._scanresult, errornode, infoCount);

                        title = Functions.PrintStringWithManyRows(title, codelength, _printFont, false,
                            SpecialSymbols.BlueSymbol);
                        stringValue += title;
                        infoCount++;
                    }
                }
                if (infoCount > 0)
                {
                    stringValue += " \n";
                }
            }

            // Create **selected grade** string and information.
            if (this._scanresult.SelectedGrade != null)
            {
                // The selected grade is printed as the result stores it.
                title = "Selected Grade";
                Localizator.Translate("SymbolResult.Text.SelectedGrade", ref title);
                title += ":";
                title = Functions.FormatString(title, _column_1_Length, -1);
                title += "\t";
                title += this._scanresult.SelectedGrade;

                stringValue = stringValue + title + "\n";
            }

            // Create **total grade** string and information.
            if (this._scanresult.ScanReflectanceProfileClass != null)
            {
                // Written only when the result has a class text. Any status other than pass marks
                // it red.
                title = "Overall Grade";
                Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref title);
                title += ":";
                title = Functions.FormatString(title, _column_1_Length, -1);
                title += "\t";
                if (this._scanresult.StatusLight != ResultLights.Good)
                {
                    title += SpecialSymbols.RedSymbol;
                }
                title += this._scanresult.ScanReflectanceProfileClass;

                stringValue = stringValue + title + "\n";
            }
            stringValue += " \n";

            // Create **Decode** line 
            if (this._scanresult != null && this._scanresult.Decode != null)
            {
                // The decode line needs a decode result on the scan.
                title = Localizator.Translate("SymbolResult.Text.Decode", "Decode");
                title += ":";
                title = Functions.FormatString(title, _column_1_Length, -1);
                title += "\t";
                // The grade is formatted by the result. For example, a grade number of 3.0 is
                // below 4.0 and is therefore drawn red.
                valueString = _scanresult.FormatGrade(_scanresult.DecodeGradeNumber.ToString());
                // A decode grade below 4.0 is marked red.
                if (this._scanresult.DecodeGradeNumber < 4.0f)
                    valueString = SpecialSymbols.RedSymbol + valueString;
                title += valueString;

                stringValue = stringValue + title + "\n";
            }

            if (this._scanresult.StructureCheck != null && (this._scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
            {
                // Shown only when the structure check was graded. The line reads the grade
                // followed by the verdict in brackets, and it is red when the check failed.
                bool isError = this._scanresult.StructureCheck.IsError;

                stringValue = stringValue + this._scanresult.StructureCheck.TextLabelShort + "\t";

                valueString = "";
                string gcString = _scanresult.FormatGrade(this._scanresult.StructureCheck.Grade.ToString());
                title = " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";
                if (isError)
                {
                    valueString = SpecialSymbols.RedSymbol;

                    title = " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
                }
                title = valueString + gcString + title;

                stringValue = stringValue + title + "\n";
            }

            // Code compare is reported only when the status has all three flags set: value
            // available, value graded and updated. Any single flag missing hides the line.
            if (this._scanresult.CodeCompare != null && (this._scanresult.CodeCompare.ResultStati & ( // Field validity
                (ResultStatus.IsParam) | // Comparison result is available
                (ResultStatus.Grade) | // Comparison result is graded
                (ResultStatus.Report))) == ( // Comparison has been done
                (ResultStatus.IsParam) | (ResultStatus.Grade) | (ResultStatus.Report))
                )
            {
                // Only an exact value of 1.0 counts as a match. Every other value is shown as a
                // failure.
                bool isError = !(this._scanresult.CodeCompare.Value == 1.0f);

                // The line starts with the label and a tab, so the grade and verdict form the
                // second column.
                stringValue = stringValue + Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare") + "\t";

                valueString = "";
                string gcString = "";
                if (isError)
                {
                    title = Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");

                    // A graded failure shows its grade and the fail text in red. An ungraded
                    // failure shows only the fail text, in brown.
                    if ((this._scanresult.CodeCompare.ResultStati & (ResultStatus.Grade)) != 0)
                    {
                        valueString = SpecialSymbols.RedSymbol;

                        gcString = _scanresult.FormatGrade(this._scanresult.CodeCompare.Grade.ToString());
                        title = " (" + title + ")";
                    }
                    else // Value not graded, e.g. no match mode
                    {
                        // An ungraded failure shows only the brown fail text, without a grade.
                        valueString = SpecialSymbols.BrownSymbol;
                    }
                }
                else
                {
                    title = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass");

                    if ((this._scanresult.CodeCompare.ResultStati & (ResultStatus.Grade)) != 0)
                    {
                        // A graded match shows its grade with the pass text in brackets. An
                        // ungraded match shows the pass text alone.
                        gcString = _scanresult.FormatGrade(this._scanresult.CodeCompare.Grade.ToString());

                        title = " (" + title + ")";
                    }
                }

                title = valueString + gcString + title;

                stringValue = stringValue + title + "\n";
            }

            if (this._scanresult.ScanLinkRes != null && (this._scanresult.ScanLinkRes.Status & (ResultStatus.Grade)) != 0)
            {
                // Needs a graded scan link result. The line label is not translated.
                bool isError = this._scanresult.ScanLinkRes.IsError;

                stringValue += "Scan Link" + "\t";

                valueString = "";
                string gcString = _scanresult.FormatGrade(this._scanresult.ScanLinkRes.Grade.ToString());
                title = " (" + Localizator.Translate("SymbolResult.Text.Light.Good", "Pass") + ")";
                if (isError)
                {
                    valueString = SpecialSymbols.RedSymbol;

                    title = " (" + Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") + ")";
                }
                title = valueString + gcString + title;

                stringValue = stringValue + title + "\n";
            }

            stringValue += " \n";

            // Human readable of the different components
            string spaceColumn1 = "   ";

            // Holds each component's line count from CreateHumanReadable until it is added to the
            // total.
            int templines = 0;
            // The total is set to 0 here, so it covers only the components found below.
            humanreadlines = 0;

            if (this._scanresult != null && this._scanresult.ChildResults != null)
            {
                ScanResult primaryComponent = null;
                // The components are taken only from the first two child results. The primary is
                // the first of them that is a ScanResult, and the secondary the first that is a
                // Scan2DResult.
                if (_scanresult.ChildResults.Count >= 2) // normal
                {
                    // Index 0 is checked first, so it wins when both children match.
                    if (this._scanresult.ChildResults[0] is ScanResult)
                    {
                        primaryComponent = this._scanresult.ChildResults[0] as ScanResult;
                    }
                    else if (this._scanresult.ChildResults[1] is ScanResult)
                    {
                        primaryComponent = this._scanresult.ChildResults[1] as ScanResult;
                    }
                }
                if (primaryComponent != null)
                {
                    title = Localizator.Translate("SymbolResult.Text.PrimaryComponent", "Primary Component");
                    title += ":";
                    title = Functions.FormatString(title, _column_1_Length, -1);
                    title += "\t";

                    // The grade is formatted from the component's class number and marked red
                    // unless the component passed.
                    valueString = _scanresult.FormatGrade(((ScanResult)primaryComponent).ScanReflectanceProfileClassNumber.ToString());
                    if (primaryComponent.StatusLight != ResultLights.Good)
                    {
                        valueString = SpecialSymbols.RedSymbol + valueString;
                    }
                    title += valueString;
                    stringValue = stringValue + title + "\n";
                    // The component's symbology and content follow, indented by three spaces and
                    // in the regular font.
                    stringValue = stringValue + CreateHumanReadable(primaryComponent, false, spaceColumn1, ref templines);
                    // The human-readable line counts of both components add up. The caller uses
                    // the total for the extra panel height.
                    humanreadlines += templines;
                }

                Scan2DResult secondaryComponent = null;
                if (_scanresult.ChildResults.Count >= 2) // normal
                {
                    if (this._scanresult.ChildResults[0] is Scan2DResult)
                    {
                        secondaryComponent = this._scanresult.ChildResults[0] as Scan2DResult;
                    }
                    else if (this._scanresult.ChildResults[1] is Scan2DResult)
                    {
                        secondaryComponent = this._scanresult.ChildResults[1] as Scan2DResult;
                    }
                }
                if (secondaryComponent != null)
                {
                    title = Localizator.Translate("SymbolResult.Text.SecondaryComponent", "Secondary Component");
                    title += ":";
                    title = Functions.FormatString(title, _column_1_Length, -1);
                    title += "\t";

                    valueString = _scanresult.FormatGrade(((Scan2DResult)secondaryComponent).ScanReflectanceProfileClassNumber.ToString());
                    if (secondaryComponent.StatusLight != ResultLights.Good)
                    {
                        valueString = SpecialSymbols.RedSymbol + valueString;
                    }
                    title += valueString;
                    stringValue = stringValue + title + "\n";
                    stringValue = stringValue + CreateHumanReadable(secondaryComponent, false, spaceColumn1, ref templines);
                    humanreadlines += templines;
                }
            }

            // The closing total grade line is large, and red unless the symbol passed.
            title = "Total grade class";
            Localizator.Translate("SymbolResult.Text.TotalGradeClass", ref title);
            title += ":";
            title = Functions.FormatString(title, (int)(_column_1_Length), -1);
            title += "\t";
            if (this._scanresult.StatusLight != ResultLights.Good)
            {
                title += SpecialSymbols.RedSymbol;
            }
            // The class number is printed with one decimal, for example 3.5.
            title += this._scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
            stringValue = stringValue + SpecialSymbols.LargeSymbol + title + "\n";

            stringValue += " \n";

            return (stringValue);
        }


        /// <summary>
        /// Builds or reuses the bitmap for a scan link result and returns its height, drawing it at
        /// the given spot when a Graphics is passed. The bitmap is passed by reference because the
        /// caller owns the cache: a bitmap for the current culture is reused, and any other is
        /// disposed and replaced. Building fills the hidden grid, renders it below a header band
        /// and writes the title, verdict and message into that band.
        /// </summary>
        private int CreateScanlinkResultImage(Graphics graphics, int locationx, int locationy, int maxWidth,  Font drawnFont,  ScanLinkResult result, ref Bitmap resultBitmap)
        {
            // Stays 0 when no bitmap comes out, which callers read as no image.
            int imageHeight = 0;

            // The cached bitmap is reused only when its Tag holds the LCID of the current culture.
            // A missing or non-int Tag throws inside the try, and the bitmap is then disposed and
            // rebuilt like a stale one.
            if (resultBitmap != null)
            {
                // Search for current language
                try
                {
                    int cachedLCID = (int)resultBitmap.Tag;
                    if (cachedLCID == BasicFunctions.GetCurrentCultureInfo().LCID)
                    {
                        // A cache hit still draws the bitmap when a Graphics is given.
                        if (graphics != null)
                            graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);

                        return resultBitmap.Height;
                    }
                }
                catch
                {
                }
                resultBitmap.Dispose();
                resultBitmap = null;
            }

            // Without a result, any stale bitmap is already gone and the height is 0.
            if (result == null)
            {
                return imageHeight;
            }

            if (result != null)
            {
                try
                {

                    // The result is told the current language before its fields are read, since
                    // the labels placed into the grid come from it.
                    result.LangID = BasicFunctions.GetCurrentCultureInfo().LCID;

                    #region BarCodeGrand Result
                    // A result without fields gives no bitmap.
                    if (result.Fields != null)
                    {
                        // The hidden grid is refilled from scratch on every rebuild, so rows never
                        // pile up across languages or reloads.
                        this.dataGridViewScanlink.Rows.Clear();
                        // AutoSize lets the grid grow to all its rows. The bitmap below takes the
                        // grid's resulting size.
                        this.dataGridViewScanlink.AutoSize = true;
                        DataGridViewRow row = null;
                        DataGridViewCell cell = null;
                        // The grid's default cell font, Arial 12 from the designer, and a bold
                        // variant for the label cells.
                        Font font1 = (this.dataGridViewScanlink.DefaultCellStyle.Font);
                        Font fontBold = new Font(font1, FontStyle.Bold);
                        string translateString = "";
                        bool isfielderror = false;
                        for (int i = 0; i < result.Fields.Count; i++)
                        {
                            // An error field colours all four of its cells red.
                            isfielderror = result.Fields[i].IsError;

                            row = new DataGridViewRow();
                            cell = new DataGridViewTextBoxCell();
                            cell.Style.Font = fontBold;
                            if (isfielderror) cell.Style.ForeColor = Color.Red;
                            translateString = result.Fields[i].Label;  // Mantis 0003346
                            // Label and data text are wrapped to the column width minus 2 px, so
                            // long entries break into lines inside the cell.
                            translateString = Functions.GetManyLinesTextFromLongString(null, translateString, fontBold, ColumnLabel.Width - 2, false, " ");
                            // At the designer widths the labels break at 163 px and the data at
                            // 208 px. The labels are measured with the bold font they are drawn
                            // in.
                            cell.Value = translateString;
                            row.Cells.Add(cell);
                            cell = new DataGridViewTextBoxCell();
                            // ID and comment are placed as given. The grid's wrap mode and row
                            // auto-sizing handle long text in those cells.
                            cell.Value = result.Fields[i].ID;
                            if (isfielderror) cell.Style.ForeColor = Color.Red;
                            row.Cells.Add(cell);
                            cell = new DataGridViewTextBoxCell();
                            translateString = result.Fields[i].Data;  // Mantis 0003346
                            translateString = Functions.GetManyLinesTextFromLongString(null, translateString, font1, ColumnData.Width - 2, false, " ");
                            cell.Value = translateString;
                            if (isfielderror) cell.Style.ForeColor = Color.Red;
                            row.Cells.Add(cell);
                            cell = new DataGridViewTextBoxCell();
                            cell.Value = result.Fields[i].Comment;
                            if (isfielderror) cell.Style.ForeColor = Color.Red;
                            row.Cells.Add(cell);
                            this.dataGridViewScanlink.Rows.Add(row);
                        }

                        // The header band is 30 px for the title line. It grows to 60 px for
                        // results at or beyond NotMatched, so the error message drawn at y = 30
                        // has room.
                        int topDelta = 30;
                        int resultValue = (int)result.Result;
                        if (resultValue >= (int)ScanLinkResultType.Error)
                        {
                            topDelta += 30;
                        }

                        // The bitmap is as wide as the grid and as tall as the grid plus the
                        // header band. A 150 px grid with a failure band, for example, gives 210
                        // px.
                        resultBitmap = new Bitmap(this.dataGridViewScanlink.Width, this.dataGridViewScanlink.Height + topDelta);
                        // The grid is rendered below the header band. The band itself is then
                        // filled ivory to match the grid background.
                        Rectangle rect = new Rectangle(0, topDelta, dataGridViewScanlink.Width, dataGridViewScanlink.Height);
                        dataGridViewScanlink.DrawToBitmap(resultBitmap, rect);

                        Graphics resultgraphic = Graphics.FromImage(resultBitmap);

                        // The title and verdict use a bold version of the font passed in, which is
                        // the print font for both callers.
                        Font tittleFont = new Font(drawnFont, FontStyle.Bold);
                        resultgraphic.FillRectangle(Brushes.Ivory, 0, 0, resultBitmap.Width, topDelta);

                        string profileNmae = "";
                        // A non-empty profile is appended to the title, giving "Scan Link,
                        // Profile: <name>".
                        if (result.Profile.Length > 0)
                        {
                            profileNmae = ", " + Localizator.Translate("SymbolResult.Text.Profile", "Profile") +": " + result.Profile;
                        }
                        string tittle = ("Scan Link" + profileNmae);

                        // The title is drawn 5 px from the top at the left edge of the bitmap.
                        resultgraphic.DrawString(tittle, tittleFont, Brushes.Black, 0, 5);

                        int data = TextRenderer.MeasureText(resultgraphic, tittle, tittleFont).Width;
                        data += 30;
                        // The verdict is placed at least two column widths from the left. It moves
                        // further right when the title is longer: the title width plus 30 px.
                        int basewidth = (int)((_column_1_Length + _column_2_Length) * _printFont.Size / _displayFactor);
                        // The verdict starts at 321 px at the initial values unless the title is
                        // wider. A 350 px title, for example, moves it to 380 px.
                        data = Math.Max(data, basewidth);
                        // Despite its name, this flag is true when the link result was graded. A
                        // graded non-match shows its verdict and message in red, an ungraded one
                        // in brown.
                        bool fail = (((int)result.Status & (int)ResultStatus.Grade) != 0);
                        // Anything other than Matched is reported as a failure. Only Matched shows
                        // the pass text in blue.
                        if (result.Result != ScanLinkResultType.Pass)
                        {
                            tittle = (fail) ? Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail") : Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail");
                            if (fail)
                            {
                                resultgraphic.DrawString(tittle, tittleFont, Brushes.Red, data, 5);
                            }
                            else
                            {
                                resultgraphic.DrawString(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"), tittleFont, Brushes.Brown, data, 5);
                            }
                        }
                        else
                        {
                            tittle = Localizator.Translate("SymbolResult.Text.Light.Good", "Pass" );
                            resultgraphic.DrawString(tittle, tittleFont, Brushes.Blue, data, 5);
                        }

                        // The message uses a regular 12 pt font of the same family.
                        Font resultMessageFont = new Font(drawnFont.FontFamily, 12);
                        if (result.ErrorMessage.Length > 0)
                        {
                            // The message is drawn at (10, 30), inside the taller band that
                            // failures reserve.
                            resultgraphic.DrawString(result.ErrorMessage, resultMessageFont, fail ? Brushes.Red : Brushes.Brown, 10f, 30f);
                        }

                        // The Graphics is released here, but the bitmap is kept and returned
                        // through the ref parameter.
                        resultgraphic.Dispose();
                        // The bitmap is tagged with the LCID it was built for, which is the key
                        // the cache check above compares against.
                        resultBitmap.Tag = BasicFunctions.GetCurrentCultureInfo().LCID;
                    }
                    #endregion


                    // The height includes the header band.
                    if (resultBitmap != null)
                    {
                        imageHeight = resultBitmap.Height;
                    }
                }
                catch (Exception exc)
                {
                    exc.ToString();
                }
            }

            // With null Graphics this routine only builds or measures. Reload and the print image
            // property use it that way.
            if (graphics != null && resultBitmap != null)
                graphics.DrawImage(resultBitmap, locationx, locationy, resultBitmap.Width, resultBitmap.Height);

            return imageHeight;
        }


        /// <summary>
        /// Draws the bar code picture with its title and the symbol center markers.
        /// </summary>
        /// <returns>Total height used by the picture</returns>
        private int CreateReflectanceGraph(Graphics graphics, int locationx, int locationy, float Width, float Height)
        {
            // The returned value is the total height consumed from the starting y. With null
            // Graphics only the height is computed.
            int total = locationy;
            // Without a scan image nothing is drawn and the returned height is 0.
            if (_scanImage != null)
            {
                Brush brush;
                if (graphics != null)
                {
                    // The block is first cleared with the panel background over the full picture
                    // size.
                    brush = new SolidBrush(this.panelDocument.BackColor);

                    graphics.FillRectangle(brush, locationx, locationy, Width, Height);
                }

                // The title starts half a row below the block and the picture two rows below it.
                locationy += (int)(0.5 * _rowSize);
                // The title box is at least 300 px wide and one row tall, so a small picture does
                // not cut the title off.
                RectangleF rtf = new RectangleF(locationx, locationy, Math.Max(Width, 300), _rowSize);
                string strTitle = "Bar code picture";
                Localizator.Translate("SymbolResult.Text.BarCodePicture", ref strTitle);
                if (graphics != null)
                {
                    Font font = new Font(_printFont, FontStyle.Bold);

                    graphics.DrawString(strTitle + ":", font, Brushes.Black, rtf);
                }
                // Two rows separate the top of the title from the picture.
                locationy += 2 * _rowSize;

                //Show photo
                if (graphics != null)
                    graphics.DrawImage(_scanImage, locationx, locationy, Width, Height);

                //show DecodeCenter
                if (_scanresult.SymbolCenterPoint.X != 0 && _scanresult.SymbolCenterPoint.Y != 0)
                {
                    if (graphics != null)
                    {
                        // An opaque blue 8 px pen with an arrow head at the line start, so each
                        // marker points at the picture edge.
                        Pen p2 = new Pen(Color.FromArgb(255, 0, 0, 255), 8);
                        p2.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                        float factor;
                        // Image pixel coordinates are scaled to the drawn width. The same factor
                        // is used for Y, which relies on the drawn height keeping the aspect
                        // ratio.
                        factor = (float)Width / (float)_scanImage.Width;
                        if (factor != 0)
                        {
                            float locY = _scanresult.SymbolCenterPoint.Y * factor;
                            float locX = _scanresult.SymbolCenterPoint.X * factor;
                            // A horizontal arrow to the right of the picture at the height of the
                            // center, 40 px long at the initial row size.
                            graphics.DrawLine(p2, locationx + Width, locationy + locY,
                                locationx + Width + 2 * _rowSize, locationy + locY);
                            // A vertical arrow below the picture at the x position of the center.
                            graphics.DrawLine(p2, locationx + locX, locationy + Height,
                                locationx + locX, locationy + Height + 2 * _rowSize);
                        }
                    }
                    // The marker space is counted in the measure pass too, so Reload reserves it.
                    // With 20 px rows, a 300 px picture and a center set, the height is 10 + 40 +
                    // 40 + 300 = 390 px.
                    locationy += (int)(2 * _rowSize);
                }
                locationy += (int)(Height);
            }
            // Only the height is returned, and the caller adds it to its own y.
            return locationy - total;
        }

        /// <summary>
        /// Builds the short-format print document from the loaded result, the owner's
        /// administrative data and comment, and the PRINT settings of the user configuration. Each
        /// setting is read on its own with its own default. Images come from the cached scan image,
        /// the print version of the scan link bitmap and, when enabled, the individual scan
        /// documents below the owner.
        /// </summary>
        public PrintDocument CreateShortPrintDocument()
        {
            Text2DShortPrintDocument print = new Text2DShortPrintDocument();

            // IsDemoResult is a bit set: 1 marks a demo unit, 2 a pre-release, and 3 both.
            print.IsDemoResult = 0;
            if ((this._scanresult != null)
                && (Device.LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode)))
            {
                print.IsDemoResult += 1;
            }

            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                print.IsDemoResult += 2;
            }
            
            // The result is handed over in the short format even when it is null.
            print.ScanResult = this._scanresult;

            if (this.OwnerDocument != null && this.OwnerDocument.Administrative != null)
            {
                print.AdminData = this.OwnerDocument.Administrative;
            }
            if (this.OwnerDocument != null && this.OwnerDocument.Comment != null)
            {
                print.UserData = this.OwnerDocument.Comment;
            }

            // Each print option falls back to its own default when the attribute is missing or not
            // a valid boolean.
            try
            {
                // A missing PRINT node or attribute throws on access, and an invalid value throws
                // in bool.Parse. Both cases end in the catch.
                print.IsContactPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception)
            {
                print.IsContactPrint = true;
            }

            try
            {
                print.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                print.IsHeaderRepeat = false;
            }

            try
            {
                print.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                print.IsFileNameAtFooter = true;
            }


            try
            {
                print.CodeTableShouldPrint = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch
            {
                print.CodeTableShouldPrint = true;
            }

            // The file name is printed by default when the setting cannot be read.
            bool printFileName = true;
            try
            {
                printFileName = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            }
            catch
            {
            }

            string filename = "";
            if (printFileName)
            {
                try
                {
                    bool isFileModified = false;
                    // The modified flag goes to the print document along with the name.
                    filename = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isFileModified);
                    print.IsFileModified = isFileModified;
                }
                catch
                {
                }
            }

            // An empty string is passed when the name is disabled or could not be built.
            print.FileNameText = filename;


            bool isPrintImage = true;
            try
            {
                isPrintImage = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SYMBOLIMAGE"].Value);
            }
            catch
            {
            }
            // Defaults to true when the setting is missing or invalid.
            print.IsPrintSymbol = isPrintImage;


            // The starting value is overwritten either by the setting or, when it is missing, by
            // "Complete". So the picture is included unless the setting explicitly names another
            // mode.
            string reflectance_profile_setting = "None";
            try
            {
                reflectance_profile_setting = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception)
            {
                reflectance_profile_setting = "Complete";
            }

            if (reflectance_profile_setting == "Complete" || reflectance_profile_setting == "Partial")
            {
                if (_scanImage != null)
                {
                    // Only the reference is passed, and the view keeps the image.
                    print.ImageOfSymbol = this._scanImage;  // for master
                }
            }

            bool printedLink = true;
            try
            {
                printedLink = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch
            {
            }

            if (printedLink)
            {
                // The property reuses or rebuilds the print bitmap for the current culture, which
                // the print methods have switched to the print language.
                print.ImageOfScanLink = this.ScanlinkPrintImage;   // for master
            }


            // Individual Scans
            bool printIndiScan = false;
            // One missing attribute here, or a failure in any child document, abandons all
            // individual scan images. The individual-print flag below still reflects what was
            // read.
            try
            {
                printIndiScan = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
                if (printIndiScan)
                {
                    IndividualScanDocument isdoc = null;

                    // Reflectance string
                    string reflectancesetting = "Complete";
                    try
                    {
                        // A missing value here also means "Complete", the same fallback as above.
                        reflectancesetting = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
                    }
                    catch (Exception)
                    {
                        reflectancesetting = "Complete";
                    }

                    bool printhistogram = false;
                    try
                    {
                        printhistogram = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value);
                    }
                    catch
                    {
                    }

                    // Only direct child documents are visited here. Deeper individual scans are
                    // reached through the recursion.
                    for (int i = 0; i < OwnerDocument.Documents.Count; i++)
                    {
                        // Children that are not individual scan documents come out null and are
                        // skipped by the null check in the recursion.
                        isdoc = OwnerDocument.Documents[i] as IndividualScanDocument;
                        SetPrintingImageRecursive(isdoc, ref print, reflectancesetting, printhistogram);
                    }
                }
            }
            catch
            {
            }
            // Set after the try, so the flag keeps what was read even when collecting images
            // failed.
            print.IsIndividuellPrint = printIndiScan;


            // The document title becomes the print job name.
            string strTitle = this.OwnerDocument.Title;
            print.DocumentName = strTitle;

            return print;
        }


        /// <summary>
        /// Walks an individual scan document and its individual scan descendants depth-first,
        /// adding reflectance and histogram images keyed by result ID. A null document is ignored.
        /// </summary>
        private void SetPrintingImageRecursive(IndividualScanDocument idoc, ref Text2DShortPrintDocument textprint,
                string reflectancesetting, bool printhisto)
        {
            if (idoc != null)
            {
                // Reflectance images are added only for verifier measurements, histograms for
                // verifier and DRU measurements.
                if (idoc.ScanResultMapping.MeasureType == MeasureTypes.Single)
                {
                    // Any setting other than "Complete" or "Partial" adds no reflectance image.
                    if (reflectancesetting.CompareTo("Complete") == 0)
                    {
                        // The document's full or partial image is read here and stored under its
                        // result ID.
                        textprint.AddReflectanceHash(idoc.ScanResultMapping.ResultID, idoc.PrintFullScanImage);
                    }
                    else if (reflectancesetting.CompareTo("Partial") == 0)
                    {
                        textprint.AddReflectanceHash(idoc.ScanResultMapping.ResultID, idoc.PrintPartialScanImage);
                    }
                }

                if (idoc.ScanResultMapping.MeasureType == MeasureTypes.Single
                    || (int)idoc.ScanResultMapping.MeasureType == (int)MeasureTypes.Single2D)
                {
                    if (printhisto)
                    {
                        // Add image into printing
                        textprint.AddHistogramHash(idoc.ScanResultMapping.ResultID, idoc.PrintHistoImage);
                    }
                }

                // Check if having child documents
                if (idoc.Documents.Count > 0)
                {
                    // Children of other types are skipped.
                    for (int i = 0; i < idoc.Documents.Count; i++)
                    {
                        if (idoc.Documents[i] is IndividualScanDocument)
                        {
                            SetPrintingImageRecursive(idoc.Documents[i] as IndividualScanDocument, ref textprint, reflectancesetting, printhisto);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds the long-format print document. It does not use the cached strings: header,
        /// human-readable content, structure check, database info, comment and evaluation are all
        /// built again here, so they follow the current language and settings.
        /// </summary>
        public PrintDocument CreatePrintDocument()
        {
            Text2DPrintDocument print = new Text2DPrintDocument();
            print.IsDemoResult = 0;

            // The version line is always included in the long format.
            bool isVersion = true;
            // In the long format the company block is off unless configured. The short format
            // defaults it to on.
            bool isCompany = false;
            bool printFileName = true;

            // Same demo and pre-release bits as the short format: 1, 2 or 3.
            if (_scanresult != null && Device.LicencedFeature.Contains(_scanresult.Features, LicencedFeatures.DemoMode))
            {
                print.IsDemoResult += 1;
            }

            if (_scanresult != null && _scanresult.IsPreRelease)
            {
                print.IsDemoResult += 2;
            }

            try
            {
                isCompany = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception)
            {
            }

            try
            {
                printFileName = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            }
            catch
            {
            }

            // The long-format header combines contact and device details. It is built fresh here
            // rather than taken from the cached strings.
            print.HeaderString = CreateContact(this.OwnerDocument.Administrative, isVersion, isCompany, printFileName) + CreateHeader();

            try
            {
                print.IsHeaderRepeat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                print.IsHeaderRepeat = false;
            }

            try
            {
                print.IsFileNameAtFooter = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                print.IsFileNameAtFooter = true;
            }

            int strlines = 0;
            // The long print order is human-readable, structure check, database, comment, then
            // evaluation. This differs from the on-screen order.
            print.PrintString = CreateHumanReadable(this._scanresult, true, "", ref strlines)
                        + CreateStructureCheckInfo() + CreateADBInfo();

            // Insert comment here
            print.PrintString = print.PrintString + ReloadComment();

            int retvallines = 0;
            print.PrintString += CreateCenAnsiSingleEval(ref retvallines);

            // A missing or unreadable setting means "Complete", so the picture is included.
            string reflectance_setting = "Complete";
            try
            {
                reflectance_setting = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception)
            {
            }

            if (reflectance_setting == "Complete" || reflectance_setting == "Partial")
            {
                if (_scanImage != null)
                {
                    print.ImageOfReflection = this._scanImage;
                }
            }

            // In the long format the code word table is off unless configured.
            bool printCodeTable = false;
            try
            {
                printCodeTable = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch
            {
            }
            // The result is handed over only when the code word table is printed.
            if (printCodeTable)
            {
                print.ScanResult = this._scanresult;
                print.CodeWordShouldPrint = true;
            }

            bool printedLink = true;
            try
            {
                printedLink = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch
            {
            }

            if (printedLink)
            {
                print.ImageOfScanlink = this.ScanlinkPrintImage;     // for master
            }

            string strTitle = this.OwnerDocument.Title;
            // The long format marks itself as a text report.
            print.ViewType = "TextReport";
            print.DocumentName = strTitle;

            return print;
        }

        /// <summary>
        /// Prints after a printer dialog. The print document is built before the dialog opens, so
        /// cancelling discards it. Confirming saves the chosen printer settings, applies them and
        /// the page setting, and prints. Any exception is logged and shown as a warning after the
        /// language is switched back.
        /// </summary>
        public void ShowPrintDialog()
        {
            string errorMessage = "";
            try
            {
                // The print language is switched before the document is built, so all translated
                // text and the culture-keyed link image use it. The finally block always switches
                // back.
                BasicFunctions.SetPrintLanguageSetting();

                PrintDialog printDialog = new PrintDialog();
                // The short format is used when the LONGFORMAT setting cannot be read.
                bool longFormat = false;
                try
                {
                    longFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                }
                catch
                {
                }

                PrintDocument printDocument = null;
                if (!longFormat)
                {
                    printDocument = CreateShortPrintDocument();
                }
                else
                {
                    printDocument = CreatePrintDocument(); 
                }

                // The stored printer settings are loaded first, so the dialog opens with them.
                PrinterSettingHelper.ReadSetting();
                printDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                // Printer settings are saved only when the dialog is confirmed. A save failure is
                // reported, but printing still goes ahead.
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;
                    bool isDefaultPrinter = false;

                    bool isSaved = PrinterSettingHelper.SaveSetting(ref isDefaultPrinter);
                    if (!isSaved)
                    {
                        errorMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
                        errorMessage += "\n\n";
                    }

                    // The page setting is applied after the printer settings, on the same
                    // document.
                    printDocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                    PrinterSettingHelper.ReadPageSetting(ref printDocument);
                    printDocument.Print();
                }
            }
            catch (Exception exc)
            {
                Debugging.DebugTranswin32("Printing error: " + exc.ToString());
                // The exception message is appended after the translated text.
                errorMessage = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + exc.Message);
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
                if (errorMessage.Length > 0)
                {
                    // Errors are shown after the language is restored, so the message appears in
                    // the UI language.
                    this.OwnerDocument.DocumentManager.ShowErrorMessage(null, errorMessage, MessageTypes.Warning, false);
                }
            }
        }

        /// <summary>
        /// Prints directly with the stored printer and page settings, without a dialog. Otherwise
        /// it follows the same steps and error handling as ShowPrintDialog.
        /// </summary>
        public void Print()
        {
            string errorMessage = "";
            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                bool longFormat = false;
                try
                {
                    longFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                }
                catch
                {
                }

                PrintDocument printDocument = null;
                if (!longFormat)
                {
                    printDocument = CreateShortPrintDocument();
                }
                else
                {
                    printDocument = CreatePrintDocument(); 
                }

                PrinterSettingHelper.ReadSetting();
                printDocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref printDocument);
                printDocument.Print();
            }
            catch (Exception exc)
            {
                Debugging.DebugTranswin32("Printing error: " + exc.ToString());
                errorMessage = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + exc.Message);
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
                if (errorMessage.Length > 0)
                {
                    this.OwnerDocument.DocumentManager.ShowErrorMessage(null, errorMessage, MessageTypes.Warning, false);
                }
            }
        }

        /// <summary>
        /// Shows the print document in a preview dialog with the stored printer and page settings.
        /// The language switch and error handling match the other print methods, with their own
        /// error text.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            string errorMessage = "";
            try
            {
                BasicFunctions.SetPrintLanguageSetting();

                bool longFormat = false;
                try
                {
                    longFormat = bool.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
                }
                catch
                {
                }

                PrintDocument printDocument = null;
                if (!longFormat)
                {
                    printDocument = CreateShortPrintDocument();
                }
                else
                {
                    printDocument = CreatePrintDocument();
                }

                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();

                PrinterSettingHelper.ReadSetting();
                printDocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref printDocument);
                printPreviewDialog.Document = printDocument;
                // The preview is modal, so the print language stays active until it closes.
                printPreviewDialog.ShowDialog(this);
            }
            catch (Exception exc)
            {
                Debugging.DebugTranswin32("Printing error: " + exc.ToString());
                errorMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.", "\n" + exc.Message);
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();

                if (errorMessage.Length > 0)
                {
                    this.OwnerDocument.DocumentManager.ShowErrorMessage(null, errorMessage, MessageTypes.Warning, false);
                }
            }
        }

        /// <summary>
        /// Screen capture printing is plain printing with the stored settings.
        /// </summary>
        public void PrintCaptureScreen()
        {
            this.Print();
        }


        /// <summary>
        /// Returns the cached report as plain text. Every marker symbol is removed from each line,
        /// the rest goes through SpecialSymbol.GetFormatString, and the lines are joined with
        /// newlines.
        /// </summary>
        public string ToText()
        {
            string teststring = "";
            string messageString = "";
            string result = "";

            // The text export orders sections differently from the screen: structure check and
            // database come before the code content.
            messageString = _contactString + _header + _structureinfoString + _adbinfoString
                + _codeContent + _commentString;

            messageString += _isoString;


            StringReader reader = new StringReader(messageString);

            do
            {
                teststring = reader.ReadLine();
                if (teststring != null)
                {
                    // Markers are removed anywhere in the line, not only at its start.
                    teststring = teststring.Replace(SpecialSymbols.RedSymbol, string.Empty);
                    teststring = teststring.Replace(SpecialSymbols.BlueSymbol, string.Empty);
                    teststring = teststring.Replace(SpecialSymbols.BoldSymbol, string.Empty);
                    teststring = teststring.Replace(SpecialSymbols.BrownSymbol, string.Empty);
                    teststring = teststring.Replace(SpecialSymbols.LargeSymbol, string.Empty);
                    teststring = teststring.Replace(SpecialSymbols.SmallSymbol, string.Empty);
                    teststring = teststring.Replace(SpecialSymbols.TableSymbol, string.Empty);

                    string formattedtext = "";
                    try
                    {
                        // If formatting throws, formattedtext stays empty and the line is output
                        // blank.
                        SpecialSymbol.GetFormatString(teststring, ref formattedtext);
                    }
                    catch (Exception exc)
                    {
                        exc.ToString();
                    }
                    teststring = formattedtext;

                    // Every line, blank ones included, gets a trailing newline.
                    result = result + teststring + "\n";
                }
            }
            while (teststring != null);

            return result;
        }


        /// <summary>
        /// Rebuilds the whole view for the owner's current result. That covers the title, DPI
        /// scaling of the layout fields, every section string, the measured code word table,
        /// picture and scan link image, and finally the panel size. It returns without changes when
        /// there is no owner or no Scan2DResult, and any failure after the view is hidden is
        /// swallowed before the view is shown again.
        /// </summary>
        public override void Reload()
        {
            try
            {
                int reflectanceLines = 0;
                string reflectanceString;

                string messageString = string.Empty;
                if (this.OwnerDocument == null)
                {
                    return;
                }
                // Only scan documents and individual scan documents provide a result. For any
                // other owner the view keeps its previous content.
                if (this.OwnerDocument is ScanDocument)
                {
                    // The mapped result is cast to Scan2DResult, so any other result type counts
                    // as none.
                    _scanresult = (this.OwnerDocument as ScanDocument).ScanResultMapping as Scan2DResult;
                }
                else if (this.OwnerDocument is IndividualScanDocument)
                {
                    _scanresult = (this.OwnerDocument as IndividualScanDocument).ScanResultMapping as Scan2DResult;
                }
                else
                {
                    return;
                }

                // A result that is not a Scan2DResult ends up null through the "as" cast and is
                // treated as no result.
                if (_scanresult == null)
                {
                    return;
                }

                // The view is hidden while the report is rebuilt. It is shown again after the
                // catch, so it reappears even if a step throws. An early return before this point
                // leaves visibility unchanged.
                this.Hide();

                // Scaling happens only when the screen DPI differs from the default.
                float dpiXFactor = this.GetDpiX();
                float tempFactorX; 
                // When the screen DPI equals the default, the factors and widths are left exactly
                // as they were. Everything then keeps its initial values.
                if (dpiXFactor != _defaultDpi)
                {
                    // For example, a factor of 1.25 scales the margin from 40 to 50.
                    tempFactorX = dpiXFactor / _defaultDpi;

                    if (_dpiFactorX != tempFactorX)
                    {
                        _dpiFactorX = tempFactorX;
                        // The column widths and margin are multiplied in place, so every change in
                        // DPI factor scales values that were already scaled. This block only runs
                        // when the factor differs from the stored one. With a factor of 1.25,
                        // column 1 goes from 25 to 31, because the int cast truncates 31.25.
                        _column_1_Length = (int)(_column_1_Length * tempFactorX);
                        _column_2_Length = (int)(_column_2_Length * tempFactorX);
                        _column_3_Length = (int)(_column_3_Length * tempFactorX);
                        _column_4_Length = (int)(_column_4_Length * tempFactorX);
                        _column_5_Length = (int)(_column_5_Length * tempFactorX);
                        _column_Multi_2_Length = (int)(_column_Multi_2_Length * tempFactorX);
                        _nMarginX = (int)(_nMarginX * tempFactorX);
                    }
                }

                float dpiYFactor = this.GetDpiY();
                float tempFactorY;
                if (dpiYFactor != _defaultDpi)
                {
                    tempFactorY = dpiYFactor / _defaultDpi;
                    if (_dpiFactorY != tempFactorY)
                    {
                        _dpiFactorY = tempFactorY;
                        // Row height and code word table height are scaled here, separately from
                        // the horizontal widths above. They use the vertical DPI factor and are
                        // also rescaled in place.
                        _rowSize = (int)(_rowSize * tempFactorY);
                        // The scaled row height feeds both the paint handler and the panel height
                        // below.
                        _defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * tempFactorY);
                    }
                }

                // The title is refreshed first, so the caption shows the current name even if a
                // later step fails.
                ReloadTitel();

                _scanImage = _scanresult.ScanImage;

                // Here the contact block always includes version, company and file name, while the
                // long print format uses the configured choices.
                _contactString = CreateContact(this.OwnerDocument.Administrative, true, true, true);  // Mantis 0003215
                _header = CreateHeader();

                int humanlines=0;
                    // The count of human-readable lines feeds the panel height estimate below.
                    _codeContent = CreateHumanReadable(_scanresult, true, "", ref humanlines);

                _structureinfoString = CreateStructureCheckInfo();

                _adbinfoString = CreateADBInfo();

                _commentString = ReloadComment();

                int retvalume = 0;
                _isoString = CreateCenAnsiSingleEval(ref retvalume);




                // Paint rebuilds the same concatenation in the same order, so the row count here
                // matches what will be drawn.
                messageString = _contactString + _header + _codeContent
                  + _structureinfoString + _adbinfoString + _commentString;

                messageString += _isoString;


                StringReader reader = new StringReader(messageString);
                int countrows = 0;
                do
                {
                    reflectanceString = reader.ReadLine();
                    if (reflectanceString != null)
                    {
                        countrows += 1;
                    }
                }
                while (reflectanceString != null);

                // This is the total report width in pixels: the margin plus all five columns at
                // the print font size, divided by the display factor. At the initial values it is
                // 40 + (int)(60 * 12 / 1.12) = 40 + 642 = 682.
                _lineSize = this._nMarginX + (int)((_column_1_Length + _column_2_Length + _column_3_Length
                    + _column_4_Length + _column_5_Length) * this._printFont.Size / this._displayFactor);

                // A null Graphics makes the table routine only measure, so the result here is a
                // height and nothing is drawn.
                int tableHeight = Single2DTextView.CreateCodeWordTable(null, this._nMarginX, 0,
                    _lineSize, this._defaultRowHeight, this._defaultCodewordTableHeight, this._printFont,
                    this._scanresult, true);
                // The pixel height needed below the text starts with the table height.
                reflectanceLines = tableHeight;
                
                if (_scanImage != null)
                {

                    // The image width is converted from pixels to hundredths of an inch using the
                    // bitmap's own horizontal resolution, then clamped to 50..500. For example,
                    // 1000 px at 200 dpi gives 500, and 80 px at 200 dpi gives 40, which is raised
                    // to 50.
                    _printedImageWidth = _scanImage.Width * 100 / _scanImage.HorizontalResolution;
                    // Height over width, taken from the original image.
                    float factor = (float)_scanImage.Height / (float)_scanImage.Width;
                    //limit Width;
                    if (_printedImageWidth > 500)
                    {
                        _printedImageWidth = 500;
                    }
                    else if (_printedImageWidth < 50)
                    {
                        _printedImageWidth = 50;
                    }
                    // The height follows the clamped width with the original aspect ratio, so the
                    // picture is never distorted.
                    _printedImageHeight = factor * _printedImageWidth;

                    // This is a measure-only call with null Graphics. It returns the vertical
                    // space the picture block will take when painted.
                    reflectanceLines += this.CreateReflectanceGraph(null, this._nMarginX, 0, _printedImageWidth, _printedImageHeight);
                }

                // Create image for ScanLinkResult
                if (this._scanLinkImage != null)
                {
                    // The screen link bitmap is always rebuilt, so a new result never shows the
                    // old bitmap.
                    this._scanLinkImage.Dispose();
                    this._scanLinkImage = null;
                }
                if (this._scanresult.ScanLinkRes != null)
                {
                    // Built with a null Graphics, so this only creates the bitmap, and the paint
                    // handler draws it later.
                    this.CreateScanlinkResultImage(null, this._nMarginX, 0, this._lineSize, this._printFont, this._scanresult.ScanLinkRes, ref this._scanLinkImage);
                    if (this._scanLinkImage != null)
                    {
                        // The 20 extra pixels match the 10 px gap drawn above and below the image
                        // in the paint handler.
                        reflectanceLines += this._scanLinkImage.Height + 20;
                    }
                }

                // Ten spare rows are added to the text line count so the panel has room below the
                // last text line.
                countrows += 10;

                // The panel is only ever widened here, never narrowed, so scrolling width survives
                // a reload at a smaller size.
                panelDocument.Width = Math.Max(panelDocument.Width, this._lineSize + 30);

                // The panel height is an estimate rather than a measurement. It is the text rows
                // times the row height, plus 20 % of a row for every human-readable line (these
                // can wrap in the large font), plus the table, picture and link image heights,
                // plus 50 px. If the painted content grows, this formula has to grow with it or
                // the bottom gets clipped.
                panelDocument.SetBounds(panelDocument.Location.X, panelDocument.Location.Y,
                    panelDocument.Width, (countrows * _rowSize + (int)(humanlines * _rowSize * 0.2f) + reflectanceLines + 50)
                    );
                // The panel takes the focus after the rebuild.
                panelDocument.Select();
            }
            catch
            {
            }
            this.Show();
        }



        /// <summary>
        /// Turns the owner's comment into report lines through a UserComment, marked blue. It reads
        /// the loaded result's symbology, so a result must be loaded whenever the owner has a
        /// comment. Without a comment it returns an empty string.
        /// </summary>
        private string ReloadComment()
        {
            string strComment = "";
            if (this.OwnerDocument != null && this.OwnerDocument.Comment != null)
            {
                UserComment ucomment = new UserComment();
                ucomment.Comment = this.OwnerDocument.Comment;
                // The GS1 flag comes from the loaded result's symbology.
                ucomment.IsGS1Code = Functions.IsGS1Code(this._scanresult.Symbology);
                ucomment.Reload();
                // Comments wrap at columns 1 to 3 plus 20 font units, the same 642 px as the file
                // name line.
                int codelength = (int)((_column_1_Length + _column_2_Length + _column_3_Length + 20) * _printFont.Size / _displayFactor);
                // The blue marker is passed to the comment object, which applies it to the lines
                // it produces.
                strComment = ucomment.ToText(_printFont, SpecialSymbols.BlueSymbol, codelength);
            }
            else strComment = string.Empty;

            return (strComment);
        }

        /// <summary>
        /// Sets the caption to the owner's title and puts the not-saved symbol in front when the
        /// file is modified. A failure while building the file name leaves the plain title.
        /// </summary>
        private void ReloadTitel()
        {
            if (this.OwnerDocument != null)
            {
                this.labelCaption.Text = this.OwnerDocument.Title;
            }
            try
            {
                bool isFileModified = false;
                string filename = Single2DTextView.CreateFileNameString(this.OwnerDocument, ref isFileModified);
                // Unsaved changes are shown by prefixing the caption with the not-saved symbol.
                if (isFileModified) this.labelCaption.Text = BasicFunctions.NotSavedSymbol + this.labelCaption.Text; ;
            }
            catch
            {
            }
        }

        /// <summary>
        /// A result change is handled by a full reload.
        /// </summary>
        private void ReloadResultData()
        {
            this.Reload();
        }

        /// <summary>
        /// Builds one parameter row with five tab-separated cells: translated label, left value,
        /// right value, tolerance and grade. Every tab is always written, so the row always has
        /// five columns and the paint branch for four or more columns can read indices 1 to 4.
        /// Values get their unit suffix, and a red or brown marker comes from the error and warning
        /// flags.
        /// </summary>
        private string FormatOneRow(string parametername, 
            string translateKey, 
            string nameSuffix, 
            string paravalueleft, 
            string paravalueright,
            string valueSuffix, 
            string paratolerance, 
            string grade, 
            bool isValueLeftError, bool isValueRightError, 
            ResultStatus paraStatus, bool isGradeError, bool isGradeWarning)
        {
            string readstring = "";
            string valuestring = "";

            readstring = parametername;
            // An empty key leaves the name untranslated.
            if ( translateKey.Length > 0)
            {
               Localizator.Translate(translateKey, ref readstring);
            }
            // The name suffix comes before the colon, giving "<name><suffix>:".
            readstring = readstring + nameSuffix + ":";
            readstring = Functions.FormatString(readstring, _column_1_Length, -1);
            readstring += "\t";

            // A value that is null, empty or a single space counts as absent, and its cell stays
            // empty.
            if(paravalueleft != null && paravalueleft != "" && paravalueleft != " ")
            {
                valuestring = paravalueleft;
                // Units are appended only to real values, never to the not-available marker.
                if (valuestring.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    valuestring += valueSuffix;
                }
                // The left value is formatted to the column 2 width and gets a red marker for an
                // error or a brown one for a warning.
                readstring += FormatErrorValue(Functions.FormatString(valuestring, _column_2_Length, 1), isValueLeftError, isGradeWarning);
            }
            // The tab is written even when the left value is absent, so the right value still
            // lands in the third column.
            readstring += "\t";
            if (paravalueright != null && paravalueright != "" && paravalueright != " ")
            {
                valuestring = paravalueright;
                if (valuestring.CompareTo(SpecialValues.NotAvailableString) != 0)
                {
                    valuestring += valueSuffix;
                }
                // When the left value is absent, the right value is padded across columns 2 and 3
                // together: 5 + 10 = 15 characters.
                if (paravalueleft == null || paravalueleft == "" || paravalueleft == " ")
                {
                    readstring += FormatErrorValue(Functions.FormatString(valuestring, _column_2_Length + _column_3_Length, 1), isValueRightError, isGradeWarning);
                }
                else
                {
                    readstring += FormatErrorValue(Functions.FormatString(valuestring, _column_3_Length, 1), isValueRightError, isGradeWarning);
                }
            }
            readstring += "\t";
            // The tolerance is formatted to column 4 without a colour marker.
            readstring += Functions.FormatString(paratolerance, _column_4_Length, 1);
            readstring += "\t";
            // Ungraded parameters get a blank grade cell. The paint code skips it because it ends
            // in a space.
            if ((paraStatus & ResultStatus.Grade) == 0)
            {
                readstring += Functions.FormatString(" ", _column_5_Length, 1);
            }
            else
            {
                // A graded parameter shows its grade in column 5, red for a grade error or brown
                // for a warning.
                readstring += FormatErrorValue(Functions.FormatString(grade, _column_5_Length, 1), isGradeError, isGradeWarning);
            }
            readstring += "\n";

            return (readstring);
        }

        /// <summary>
        /// Puts a colour marker in front of a formatted cell value according to the error and
        /// warning flags.
        /// </summary>
        private string FormatErrorValue(string value, bool isError, bool isWarn)
        {
            string result = value;
            // Blank cells are returned without a colour marker, so they still end in a space and
            // are skipped when painted.
            if (result.Trim() == "")
            {
                return value;
            }
            // An error wins over a warning when both are set.
            if (isError)
            {
                result = SpecialSymbols.RedSymbol + result;
            }
            else if (isWarn)
            {
                result = SpecialSymbols.BrownSymbol + result;
            }
            return (result);
        }


        /// <summary>
        /// Builds the tolerance text from optional minimum and maximum strings and a unit suffix.
        /// </summary>
        private string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            string readstring = "";

            //Insert tolorance whether it has or not
            if (paraMin != null && paraMax != null)
            {
                // A negative minimum with a non-negative maximum gets an explicit plus sign, for
                // example "-5", "5", "%" gives "-5%/+5%". With only one bound the text reads "min
                // 5%" or "max 5%", and with neither it is a single space.
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    // Two negative or two non-negative bounds use a plain slash, so "2", "5", "%"
                    // gives "2%/5%".
                    readstring = paraMin + suffix + "/+" + paraMax + suffix;
                }
                else
                {
                    readstring = paraMin + suffix + "/" + paraMax + suffix;
                }
            }
            else if (paraMin != null && paraMax == null)
            {
                readstring = "min";
                readstring = readstring + " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                readstring = "max";
                readstring = readstring + " " + paraMax + suffix;
            }
            else
            {
                readstring = " ";
            }

            return readstring;
        }
        #endregion
    }
}
