/*
 * Draws a scrollable audit-trail grid on a panel: an optional preview image, then a bold header
 * row, then one row per log entry. Each row has six columns at fixed x offsets, widths 80, 100,
 * 100, 100 and 140, with the rest of the width for details. OnPaint does all the work. Each row is
 * first measured through the renderer's width-and-font RenderItem overload, then every cell is
 * drawn at the tallest measured height so the columns line up. Entries whose Detail is a
 * LogEntry.Table take a second path that measures all table rows, then draws them while the
 * table's PrintedIndex advances. After every paint the total content height goes into
 * AutoScrollMinSize, which sets the vertical scroll range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Ixberel.Drawing;

namespace Audit_Trail_Viewer
{
    /// <summary>
    /// Panel that paints itself; the fields below are shared between OnPaint and the property
    /// setters.
    /// </summary>
    [Serializable]
    public class AuditTrailTextPanel : Panel
    {
        /// <summary>
        /// Holds the display mode flags and the fonts; every text cell and frame drawn in OnPaint
        /// goes through it. It is created once, in the constructor, from the control's font.
        /// </summary>
        private Renderer _renderer;
        /// <summary>
        /// Entries to show. Null items inside the list are skipped, and a null list draws no rows.
        /// </summary>
        private List<LogEntry> _logentries;
        /// <summary>
        /// Index of the entry being painted; it is reset to 0 at the start of each Log pass in
        /// OnPaint.
        /// </summary>
        private int _entryNumber;
        /// <summary>
        /// Optional background picture; null means nothing is drawn behind the text.
        /// </summary>
        private Image _image;

        private Pen _penThin = new Pen(Brushes.LightGray);
        private Pen _penThick = new Pen(Brushes.Black);

        /// <summary>
        /// Forwards straight to the renderer's flags. The constructor starts with Header | Log, and
        /// OnPaint checks each flag separately, so Header alone draws only the column titles.
        /// </summary>
        [Description("Get or sets the display mode"),
        Category("Appearance"),
        Browsable(true),
        DefaultValue(Renderer.Mode.None)]
        public Renderer.Mode DisplayMode
        {
            get { return _renderer.DisplayMode; }
            set { _renderer.DisplayMode = value; }
        }
        [Browsable(false)]
        public List<LogEntry> LogEntries
        {
            get { return _logentries; }
            // Setting a new list repaints at once. The panel keeps a reference to the list object,
            // so later changes to its contents show only after the next Invalidate.
            set { _logentries = value;  Invalidate(); }
        }

        [Category("Appearance"),
        DefaultValue(false),
        Description("Get or sets the image to show"),
        Browsable(false)]
        public Image Image
        {
            get
            { return _image; }
            // Assigning repaints; the image is kept at its own size and scaled to the control size
            // by Preview on each paint.
            set { _image = value; Invalidate(); }
        }

        public AuditTrailTextPanel()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer routes all drawing
            // through OnPaint into an off-screen buffer, which avoids flicker when rows are
            // redrawn during scrolling.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Only vertical scrolling is used: the columns have fixed offsets and the Details
            // column takes whatever width remains.
            HorizontalScroll.Enabled = false;
            HorizontalScroll.Visible = false;
            VerticalScroll.Enabled = true;
            VerticalScroll.Visible = true;

            _renderer = new Renderer(this.Font, Renderer.Mode.Header | Renderer.Mode.Log);
            _logentries = new List<LogEntry>();
            _entryNumber = 0;

            _image = null;
        }
        /// <summary>
        /// Repaints on every resize because the Details column width (client width minus 521)
        /// depends on the size, and with it the wrapped row heights and the scroll range.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Height of one line in the control's own font, used as the header row height.
            SizeF fontcharacterSize = e.Graphics.MeasureString("Dummy", this.Font);

            base.OnPaint(e);
            e.Graphics.Clear(Color.White);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;

            // Content rectangle shifted up by the current scroll offset, so rows above the visible
            // area are drawn at negative y and clipped. With a scroll value of 200, drawing starts
            // at y = -200. Width and height are one pixel smaller than the client area.
            RectangleF r = new System.Drawing.RectangleF(this.ClientRectangle.X,
                                                (this.ClientRectangle.Y - this.VerticalScroll.Value),
                                                this.ClientRectangle.Width - 1,
                                                this.ClientRectangle.Height - 1);

            // y of the next thing to draw; it only grows during the paint.
            float pos = r.Top;

            if (this._image != null)
            {
                Image tmp = this._image;
                // The preview is built at the control size on each paint and disposed right after
                // drawing. It goes at the client origin before any text, so the text paints over
                // it.
                using (Image preview = Ixberel.Drawing.Functions.Preview(tmp, this.Size))
                {
                    e.Graphics.DrawImage(preview,
                        new Point( 0,0));
                }
            }

            // Six bold titles at x offsets 0, 80, 180, 280, 380 and 520, one font line high. The
            // same offsets and widths are repeated in both row branches and in the measuring
            // calls, so a column change must be made in every place.
            if (_renderer.HasDisplayMode(Renderer.Mode.Header))
            {
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.Bold,
                                     "User (ID)",
                                     new System.Drawing.PointF(r.X, pos),
                                     new System.Drawing.SizeF(80, fontcharacterSize.Height));
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.Bold,
                                     "Full name",
                                     new System.Drawing.PointF(r.X + 80, pos),
                                     new System.Drawing.SizeF(100, fontcharacterSize.Height));
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.Bold,
                                     "Role",
                                     new System.Drawing.PointF(r.X + 180, pos),
                                     new System.Drawing.SizeF(100, fontcharacterSize.Height));
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.Bold,
                                     "Date/Time",
                                     new System.Drawing.PointF(r.X + 280, pos),
                                     new System.Drawing.SizeF(100, fontcharacterSize.Height));
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.Bold,
                                     "Action",
                                     new System.Drawing.PointF(r.X + 380, pos),
                                     new System.Drawing.SizeF(140, fontcharacterSize.Height));
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.Bold,
                                     "Details",
                                     new System.Drawing.PointF(r.X + 520, pos),
                                     new System.Drawing.SizeF(r.Width - 520, fontcharacterSize.Height));
                // Moves below the titles and draws a 1-pixel ThickFrame item across the full width
                // one pixel lower as a separator; the extra 3 pixels leave room for it before the
                // first entry.
                pos = pos + fontcharacterSize.Height;
                _renderer.RenderItem(e.Graphics,
                                     Renderer.RenderFormat.ThickFrame,
                                     "",
                                     new System.Drawing.PointF(r.X, pos + 1),
                                     new System.Drawing.SizeF(r.Width, 1));
                pos = pos + 3;

            }
            if (_renderer.HasDisplayMode(Renderer.Mode.Log))
            {
                if (_logentries != null)
                {
                    _entryNumber = 0;

                    // Set for each entry to the Detail cast to Table, or null for any other
                    // detail; it decides which branch below draws the row.
                    LogEntry.Table logEntryTable = null;
                    while (_entryNumber < _logentries.Count)
                    {
                        LogEntry logEntry = _logentries[_entryNumber];
                        if (logEntry != null)  //null is possible  
                        {
                            bool isDetailTable = logEntry.Detail is LogEntry.Table;//especial treatment for tables
                            if (isDetailTable)
                            {
                                logEntryTable = logEntry.Detail as LogEntry.Table;
                            }
                            else
                            {
                                logEntryTable = null;
                            }

                            // Measuring pass. Each fixed cell is measured at its column width,
                            // with Action in the bold font it is drawn in, and rowHeight keeps the
                            // tallest. Example: heights 15, 30, 15, 15 and 15 give 30.
                            float rowHeight = 0;

                            SizeF requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                        logEntry.UserId,
                                                                        80,
                                                                        _renderer.Font);
                            rowHeight = Math.Max(requiredHeight.Height, rowHeight);
                            requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                 logEntry.UserFullName,
                                                                 100,
                                                                 _renderer.Font);
                            rowHeight = Math.Max(requiredHeight.Height, rowHeight);
                            requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                 logEntry.Role,
                                                                 100,
                                                                 _renderer.Font);
                            rowHeight = Math.Max(requiredHeight.Height, rowHeight);
                            requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                 logEntry.Date.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                                 100,
                                                                 _renderer.Font);
                            rowHeight = Math.Max(requiredHeight.Height, rowHeight);
                            requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                  logEntry.Action,
                                                                  140,
                                                                  _renderer.BoldFont);
                            rowHeight = Math.Max(requiredHeight.Height, rowHeight);

                            if (logEntryTable != null)
                            {
                                // Both table counters are cleared so the measuring pass and the
                                // drawing pass each start from the table's first row.
                                logEntryTable.PrintedIndexDryMode = 0;
                                logEntryTable.PrintedIndex = 0;
                                // Sums one measuring call per table row at the same Details width
                                // used for drawing. The entry row becomes at least this tall:
                                // table rows of 15 and 20 against other cells of 30 give 35.
                                float rowsHeight = 0;
                                //Now dry mode
                                for (int row = 0; row < logEntryTable._rows.Count; row++)
                                {
                                    requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                          logEntryTable,
                                                                          r.Width - 520, //no position,no nuthin,dry mode MUST BE THE SAME WIDTH
                                                                          _renderer.Font);//use regular font, table has special forats inside
                                    rowsHeight += requiredHeight.Height;
                                }
                                // The five fixed cells are then drawn at the final rowHeight, and
                                // the Details cell gets a single space, so every cell of the row
                                // is drawn at full height before the table rows go on top.
                                rowHeight = Math.Max(rowsHeight, rowHeight);
                                //real printing
                                // now we know the total row height
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.UserId,
                                                     new PointF(r.X, pos),
                                                     new SizeF(80, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.UserFullName,
                                                     new PointF(r.X + 80, pos),
                                                     new SizeF(100, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.Role,
                                                     new PointF(r.X + 180, pos),
                                                     new SizeF(100, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.Date.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                     new PointF(r.X + 280, pos),
                                                     new SizeF(100, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.RightMargin,
                                                     logEntry.Action,
                                                     new PointF(r.X + 380, pos),
                                                     new SizeF(140, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     " ",
                                                     new PointF(r.X + 520, pos),
                                                     new SizeF(r.Width - 520, rowHeight));
                                //real priniting
                                logEntryTable.PrintedIndex = 0;
                                // Nothing in this loop sets PrintedIndex itself. The loop ends
                                // only once the StringIsTable call has moved it to the row count,
                                // and each call draws at the current pos.
                                while (logEntryTable.PrintedIndex < logEntryTable._rows.Count)
                                {
                                    // actual print
                                    requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                          Renderer.RenderFormat.StringIsTable,//special flags for table
                                                                          logEntry.Detail,
                                                                          new System.Drawing.PointF(r.X + 520, pos),
                                                                          new System.Drawing.SizeF(r.Width - 520, rowHeight));
                                    // Once PrintedIndexDryMode is 1, the step keeps the larger of
                                    // the returned height and the previous step; otherwise it
                                    // takes the returned height alone. pos then moves down by that
                                    // step after every call.
                                    if (logEntryTable.PrintedIndexDryMode == 1)
                                    {
                                        rowHeight = Math.Max(requiredHeight.Height, rowHeight);
                                    }
                                    else //first time, 
                                    {
                                        rowHeight = requiredHeight.Height;
                                    }
                                    pos = pos + rowHeight;
                                }
                            }
                            else // no table
                            {
                                // Non-table detail is measured at the Details width and joins the
                                // maximum, and all six cells are drawn at that height so their
                                // frames line up. Example: other cells at 30 and details at 45
                                // make a 45-pixel row.
                                requiredHeight = _renderer.RenderItem(e.Graphics,
                                                                     logEntry.Detail,
                                                                     r.Width - 520,
                                                                     _renderer.Font);
                                rowHeight = Math.Max(requiredHeight.Height, rowHeight);
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.UserId,
                                                     new PointF(r.X, pos),
                                                     new SizeF(80, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.UserFullName,
                                                     new PointF(r.X + 80, pos),
                                                     new SizeF(100, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.Role,
                                                     new PointF(r.X + 180, pos),
                                                     new SizeF(100, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.Date.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                                     new PointF(r.X + 280, pos),
                                                     new SizeF(100, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.RightMargin,
                                                     logEntry.Action,
                                                     new PointF(r.X + 380, pos),
                                                     new SizeF(140, rowHeight));
                                _renderer.RenderItem(e.Graphics,
                                                     Renderer.RenderFormat.Default,
                                                     logEntry.Detail,
                                                     new System.Drawing.PointF(r.X + 520, pos),
                                                     new System.Drawing.SizeF(r.Width - 520, rowHeight));
                                pos = pos + rowHeight;
                            }

                        } // if log entry then
                        // Advanced for null entries too, so a null entry takes no vertical space.
                        _entryNumber++;
                    }
                }
            } //log 

            pos = pos + 5; //some blank space.
            
            // pos is relative to the shifted origin, so adding the scroll value back gives the
            // full content height. With a scroll of 200 and pos ending at 600, the minimum height
            // is 800. Because it is set during painting, the scroll range follows the last painted
            // layout.
            this.AutoScrollMinSize = new Size(this.ClientRectangle.Width - 1, 
                                              Convert.ToInt32(pos + this.VerticalScroll.Value));
        }

        /// <summary>
        /// Replaces only the renderer's font, built from the control's font family at the given
        /// point size. The control's own Font, and so the header line height measured from it in
        /// OnPaint, stays unchanged.
        /// </summary>
        public void SetFontSize(int fontSize)
        {
            // For approximation and faster drawing
            if (_renderer != null)
            {
                _renderer.Font = new Font(this.Font.FontFamily, Convert.ToSingle(fontSize));
                // Repaints so every row is remeasured with the new font.
                this.Invalidate();
            }
        }
    }
}
