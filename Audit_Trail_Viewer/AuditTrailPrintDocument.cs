/*
 * Prints and previews an audit trail report of log entries through the WinForms printing pipeline.
 * OnBeginPrint rewinds the per-job counters and the row cursors of table details. OnPrintPage then
 * draws one sheet per call: the footer, the watermarks, the title, an optional information header,
 * the column captions and as many entries as fit, resuming where the previous sheet stopped. On
 * the first sheet it first calls PrintDryRunCountPages, which walks the same entries only
 * measuring them to learn the page total for the footer, and then resets every counter and cursor
 * again. renderOneItemsInComponent places one entry or table row, and OnEndPrint records the page
 * count and reports real print jobs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Verifier.Device;
using Ixberel.VrfDataServerClient;

namespace Audit_Trail_Viewer
{
    /// <summary>
    /// Print position survives between OnPrintPage calls only in fields: _entryNumber points at the
    /// next entry and each table detail's PrintedIndex/PrintedIndexDryMode points at its next row,
    /// so the pages of one job must be produced in order.
    /// </summary>
    class AuditTrailPrintDocument: PrintDocument
    {
        /// <summary>
        /// Footer Print version
        /// </summary>
        [FlagsAttribute]
        public enum Footer
        {
            /// <summary>
            /// None is zero so an empty configuration prints an empty footer; the other members are
            /// single bits that OnPrintPage tests with &amp; and can be combined, for example Pages
            /// | PrintDate, which is the constructor default.
            /// </summary>
            None = 0x0,
            Pages = 0x1,
            FileName = 0x2,
            PrintDate = 0x4,
            User = 0x8
        }

        /// <summary>
        /// Owns the font, display mode, bold font and thick pen; the Font and DisplayMode
        /// properties forward straight to it.
        /// </summary>
        private Renderer _renderer;
        private List<LogEntry> _logentries;
        /// <summary>
        /// Index of the next entry to place; it is incremented only after a whole entry has fitted,
        /// so an entry whose table is split across pages is visited again on the following page.
        /// </summary>
        private int _entryNumber;           // counter entries used to print
        private int _entrySubNumber;
        private bool _pageCountMode; 
        /// <summary>
        /// Starts each job at zero and is incremented at the top of every OnPrintPage call, so it
        /// is 1 on the first sheet; the dry run borrows it to count pages.
        /// </summary>
        private int _pageNumber;            // counter pages used to print
        /// <summary>
        /// Filled once per job from the dry run on the first sheet; before that it is zero.
        /// </summary>
        private int _totalPages;
        private int _totalEmptyPages;       // counter of blank sheets
        /// <summary>
        /// Copy of _entryNumber taken at the end of each sheet; reset to zero at job start and
        /// after the dry run.
        /// </summary>
        private int _lastPageEntryNumber;    // value to keep entry  

        /// <summary>
        /// Taken in the constructor and again in each OnBeginPrint, so every sheet of one job shows
        /// the same print time in its footer and header.
        /// </summary>
        private DateTime _printedDateTime;
        private float _preViewFontHeight;
        /// <summary>
        /// Displayed after ToLocalTime: a value of Kind Local is shown as is, while Utc or
        /// Unspecified values are shifted into the machine's local zone.
        /// </summary>
        public DateTime FirstLogEntry;
        public DateTime LastLogEntry;
        /// <summary>
        /// When not null or empty, a "Used filter:" block wrapped to the header width is printed
        /// below the information lines and pushes the entries down.
        /// </summary>
        public string FilterString;
        /// <summary>
        /// When false the information header appears on page 1 only; when true on every page, in
        /// both the real and the dry layout.
        /// </summary>
        private bool _isHeaderRepeat;
        private Footer _footerConfig;

        private string _userName;
        private string _deviceName;
        private string _deviceSerialNumber;

        /// <summary>
        /// Page count of the most recently finished job, copied from _pageNumber in OnEndPrint.
        /// </summary>
        private int _lastTotalPages;
        /// <summary>
        /// Captured in OnBeginPrint; it decides both the preview coordinate offset in OnPrintPage
        /// and whether OnEndPrint reports the job.
        /// </summary>
        private PrintAction _printAction;
        
        /// <summary>
        /// Font for the output
        /// </summary>
        public Font Font
        {
            get { return _renderer.Font; }
            set { _renderer.Font = value; }
        }

        /// <summary>
        /// Mode for the output
        /// </summary>
        public Renderer.Mode DisplayMode
        {
            get { return _renderer.DisplayMode; }
            set { _renderer.DisplayMode = value; }
        }

        /// <summary>
        /// Logentries to print
        /// </summary>
        public List<LogEntry> LogEntries
        {
            get { return _logentries; }
            set { _logentries = value; }
        }

        /// <summary>
        /// The actual page number
        /// </summary>
        public int PageNumber
        {
            // Number of the sheet currently being drawn, 1-based while a job runs.
            get { return _pageNumber; }
        }


        /// <summary>
        /// total pages cycle plotting, before the first pass of the drawing
        /// </summary>
        public int TotalPages
        {
            // Zero until the first sheet of a job has run the dry count.
            get { return _totalPages; }
        }

        /// <summary>
        /// Need to repeat every page?
        /// </summary>
        public bool IsHeaderRepeat
        {
            get { return _isHeaderRepeat; }
            set { _isHeaderRepeat = value; }
        }

        /// <summary>
        /// Mode footers
        /// </summary>
        public Footer FooterConfig
        {
            get { return _footerConfig; }
            set { _footerConfig = value; }
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public AuditTrailPrintDocument()
        {
            //Default Arial 10 font
            DefaultPageSettings.Landscape = true;   // show in landscape mode
            // Set as a whole: under Mono reading Margins throws while no printer is installed.
            DefaultPageSettings.Margins = new Margins(39, 39, 39, 39);

            // Log | Header by default: column captions and entries are printed, without the Demo
            // or PreRelease watermarks.
            _renderer = new Renderer(new Font("Arial", 10), Renderer.Mode.Log | Renderer.Mode.Header);
            _logentries = new List<LogEntry>();
            _entryNumber = 0;
            _entrySubNumber = 0;
            _pageCountMode = false;

            _pageNumber = 0;
            _totalPages = 0;
            _totalEmptyPages = 0;
            _isHeaderRepeat = false;

            _printedDateTime = DateTime.Now;
            _isHeaderRepeat = false;

            // Default footer carries the print date and "Page n / m" but no user name.
            _footerConfig = Footer.Pages | Footer.PrintDate;

            _userName = "";
            _deviceName = "";
            _deviceSerialNumber = "";
        }

        /// <summary>
        /// Runs once per job before the first sheet; rewinding the counters here lets a second
        /// Print or a preview refresh start from the first entry instead of the end of the last
        /// job.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {            
            // Mono does not fill in PrintAction; a preview is known by its controller then.
            this._printAction = PrintController.IsPreview ? PrintAction.PrintToPreview : e.PrintAction;
            // Places the Graphics origin at the top-left corner of the margins; OnPrintPage shifts
            // it back with its own translation.
            this.OriginAtMargins = true;

            _printedDateTime = DateTime.Now;
            _pageNumber = 0;
            _entryNumber = 0;
            _totalEmptyPages = 0;
            _lastPageEntryNumber = 0;
            // Both cursors of each table detail return to zero; any exception while walking the
            // list is swallowed so the job still starts.
            try
            {
                foreach (LogEntry le in _logentries)
                {
                    if (le.Detail is LogEntry.Table)
                    {
                        (le.Detail as LogEntry.Table).PrintedIndex = 0;
                        (le.Detail as LogEntry.Table).PrintedIndexDryMode = 0;
                    }
                }
            }
            catch
            { }
            // The BeginPrint event is raised by the base call after the counters are reset.
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            // After the last sheet _pageNumber equals the number of sheets produced.
            _lastTotalPages = _pageNumber;

            // Only real print jobs are reported; a preview sends nothing to
            // VrfDataServerDllClient.
            if (this._printAction != PrintAction.PrintToPreview)
            {
                VrfDataServerDllClient.startWritePrintEventThread(PrinterSettings.PrinterName, DocumentName, "");
            }            
        }

        /// <summary>
        /// Draws one sheet and sets HasMorePages; the framework keeps calling it while that flag is
        /// true. Content is placed top-down with curY, and an entry that doesn't fit above the
        /// bottom margin minus 5 is left for the next call.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            string str;
            SizeF sizeStr;
            RectangleF marginBoundsScaled;               // working rectangle
            RectangleF pageBoundsScaled;               // working rectangle

            StringBuilder sb = new StringBuilder();

            base.OnPrintPage(e);

            // PrintableArea is given in portrait orientation, so it is swapped below when printing
            // in landscape.
            pageBoundsScaled = e.PageSettings.PrintableArea;
            // Mono leaves PrintableArea empty; the whole sheet, in portrait, is taken then.
            if (pageBoundsScaled.IsEmpty)
                pageBoundsScaled = new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
            // Swaps axes for landscape: for example an area of (12, 18, 826, 1076) becomes (18,
            // 12, 1076, 826); in portrait it is used unchanged.
            RectangleF adjustPageBounds = new RectangleF(e.PageSettings.Landscape ? pageBoundsScaled.Y : pageBoundsScaled.X,
                                                         e.PageSettings.Landscape ? pageBoundsScaled.X : pageBoundsScaled.Y,
                                                         e.PageSettings.Landscape ? pageBoundsScaled.Height : pageBoundsScaled.Width,
                                                         e.PageSettings.Landscape ? pageBoundsScaled.Width : pageBoundsScaled.Height);

            // In preview the drawing surface starts at the paper edge, so content is shifted by
            // the printable offset; on a printer the origin is already at the printable corner and
            // no shift is added.
            float preViewPositionX = (_printAction == PrintAction.PrintToPreview) ? adjustPageBounds.X : 0;
            float preViewPositionY = (_printAction == PrintAction.PrintToPreview) ? adjustPageBounds.Y : 0;

            // Cancels the margin origin set by OriginAtMargins so later coordinates, such as
            // MarginBounds.X, are page coordinates: with 39 margins on a printer the translation
            // is (-39, -39) and text placed at X = 39 lands on the margin.
            float translateX = preViewPositionX - e.MarginBounds.X;
            float translateY = preViewPositionY - e.MarginBounds.Y;

            e.Graphics.TranslateTransform(translateX, translateY);

            // First call of a job makes this 1, which triggers the dry count below.
            this._pageNumber++;
            marginBoundsScaled = e.MarginBounds;
            // Keeps the working rectangle inside the printable part of the sheet.
            marginBoundsScaled = RectangleF.Intersect(marginBoundsScaled, adjustPageBounds);

            // Measured only to get a line height for the footer; the string itself is never drawn.
            str = "Audit Report yP";
            sizeStr = e.Graphics.MeasureString(str, _renderer.Font);

            // Reserves room for the footer under the margin. Example: page bottom 826, margin
            // bottom 811, footer height 16: 811 + 16 + 5 = 832 > 826, so the bottom moves to 826 -
            // 16 - 5 = 805 and the height becomes 805 - 39 = 766. Either way the width shrinks by
            // 5.
            if ((marginBoundsScaled.Bottom + sizeStr.Height + 5) > adjustPageBounds.Bottom)
            {
                float tmp = adjustPageBounds.Bottom - sizeStr.Height - 5;
                marginBoundsScaled = new RectangleF(marginBoundsScaled.X, marginBoundsScaled.Y, marginBoundsScaled.Width - 5, tmp - marginBoundsScaled.Y);
            }
            else
            {
                marginBoundsScaled = new RectangleF(marginBoundsScaled.X, marginBoundsScaled.Y, marginBoundsScaled.Width - 5, marginBoundsScaled.Height);
            }

            
            // The dry run uses the same reduced rectangle and the same entry and table state as
            // real printing, so it must run before anything on the sheet advances _entryNumber.
            if (this._pageNumber == 1)
            {
                // выполняется условие при первом проходе отрисовки и определении колличества страниц
                PrintDryRunCountPages(e.Graphics, marginBoundsScaled, e.PageSettings.Landscape);

                // PrintDryRunCountPages increments _pageNumber once per extra page it needs, so
                // the number left here is the total.
                this._totalPages = this._pageNumber;
                this._entryNumber = 0;
                this._totalEmptyPages = 0;
                this._lastPageEntryNumber = 0;

                //Init tables
                _pageNumber = 0;
                // The dry run moved _entryNumber and the table cursors to the end; they are reset
                // so real printing starts from the first entry and row.
                try
                {
                    foreach (LogEntry le in _logentries)
                    {
                        if (le.Detail is LogEntry.Table)
                        {
                            (le.Detail as LogEntry.Table).PrintedIndex = 0;
                            (le.Detail as LogEntry.Table).PrintedIndexDryMode = 0;
                        }
                    }
                }
                catch
                { }

                // Restores the number of the sheet actually being drawn before the footer uses it.
                _pageNumber = 1;
            }



            sb.Clear();
            // Footer parts are concatenated in this fixed order with wide spacing, for example
            // "Printed: 2020-01-02 10:00:00        Page 2 / 5  ".
            if ((_footerConfig & Footer.PrintDate) == Footer.PrintDate)
                sb.AppendFormat("Printed: {0}        ", this._printedDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if ((_footerConfig & Footer.User) == Footer.User)
                sb.AppendFormat("User: {0}        ", this._userName);

            if ((_footerConfig & Footer.Pages) == Footer.Pages)
            {
                sb.AppendFormat("Page {0} / {1}  ", this._pageNumber, this._totalPages);
            }


            str = sb.ToString();
            sizeStr = e.Graphics.MeasureString(str, _renderer.Font);
            // Right-aligned 10 units inside the working rectangle and placed 2 units below its
            // bottom, in the strip reserved above.
            e.Graphics.DrawString(str, _renderer.Font, Brushes.Black, marginBoundsScaled.Right - sizeStr.Width - 10, marginBoundsScaled.Bottom + 2);


            
            //Render watermarks
            float curY = marginBoundsScaled.Top;
            // Either watermark mode also tints the whole working area with a faint blue.
            if (_renderer.HasDisplayMode(Renderer.Mode.Demo) || _renderer.HasDisplayMode(Renderer.Mode.PreRelease))
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(10, Color.Blue)), marginBoundsScaled);
            // Watermark size follows the page: a working height of 766 gives a 76.6 point font.
            Font fontWater = new Font("Arial", marginBoundsScaled.Height / 10, FontStyle.Bold | FontStyle.Italic);
            Brush brushWater = new SolidBrush(Color.FromArgb(20, Color.Blue));
            if (_renderer.HasDisplayMode(Renderer.Mode.Demo))
            {
                str = "D E M O";
                sizeStr = e.Graphics.MeasureString(str, fontWater);
                // DEMO is centred horizontally and drawn twice, at the top and at the bottom of
                // the working area.
                e.Graphics.DrawString(str, fontWater, brushWater, new PointF((marginBoundsScaled.Width - sizeStr.Width) / 2, marginBoundsScaled.Top));
                e.Graphics.DrawString(str, fontWater, brushWater, new PointF((marginBoundsScaled.Width - sizeStr.Width) / 2, marginBoundsScaled.Bottom - sizeStr.Height));
            }
            if (_renderer.HasDisplayMode(Renderer.Mode.PreRelease))
            {
                str = "PRE RELEASE";
                sizeStr = e.Graphics.MeasureString(str, fontWater);
                // PRE RELEASE is centred horizontally and vertically.
                e.Graphics.DrawString(str, fontWater, brushWater, new PointF((marginBoundsScaled.Width - sizeStr.Width) / 2, (marginBoundsScaled.Height - sizeStr.Height) / 2));
            }

            //Render caption
            Font fontTitle = new Font(_renderer.Font.FontFamily, _renderer.Font.Size * 1.2f, FontStyle.Bold);
            str = "Audit Trail Report";
            sizeStr = e.Graphics.MeasureString(str, fontTitle);

            e.Graphics.DrawString(str, fontTitle, Brushes.Black, new PointF((marginBoundsScaled.Width - sizeStr.Width) / 2, curY));
            curY += sizeStr.Height + 5;
            // Line height for header rows and captions is one measured text line plus 3 units of
            // spacing.
            sizeStr = e.Graphics.MeasureString("Dummy", _renderer.Font); sizeStr.Height += 3;

            // Information header shows on the first sheet, or on every sheet when IsHeaderRepeat
            // is set.
            if (this._pageNumber == 1 || _isHeaderRepeat)
            {
                RectangleF rectCondDesc = new RectangleF(marginBoundsScaled.X, curY, 60, sizeStr.Height);
                SizeF condDescWidth = new SizeF(100, sizeStr.Height);
                SizeF condTextWidth = new SizeF(140, sizeStr.Height);
                SizeF condSerialWidth = new SizeF(280, sizeStr.Height);
                float curX = 0;

                // Column widths depend on orientation; for example landscape gives label 110,
                // value 240 and wide value 260.
                if (e.PageSettings.Landscape)
                {
                    condDescWidth.Width = 110;
                    condTextWidth.Width = 240;
                    condSerialWidth.Width = 260;
                }
                else
                {
                    condTextWidth.Width = 150;
                    condSerialWidth.Width = 150;
                }



                /**************/
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Date:", new PointF(marginBoundsScaled.X, curY), condDescWidth);
                curX = marginBoundsScaled.X + condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, _printedDateTime.ToString("yyyy-MM-dd"), new PointF(curX, curY), condTextWidth);


                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Time:", new PointF(marginBoundsScaled.X, curY + sizeStr.Height), condDescWidth);
                curX = marginBoundsScaled.X + condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, _printedDateTime.ToString("HH:mm:ss"), new PointF(curX, curY + sizeStr.Height), condTextWidth);


                // Copied into locals so both values are read once for this sheet.
                DateTime firstLogEntry = this.FirstLogEntry;
                DateTime lastLogEntry = this.LastLogEntry;


                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Start:", new PointF(marginBoundsScaled.X, curY + sizeStr.Height * 2), condDescWidth);
                curX = marginBoundsScaled.X + condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, firstLogEntry.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                    new PointF(curX, curY + sizeStr.Height * 2), condTextWidth);
                curX = marginBoundsScaled.X + condDescWidth.Width + condTextWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "End:", new PointF(curX, curY + sizeStr.Height * 2), condDescWidth);
                curX += condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, lastLogEntry.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                    new PointF(curX, curY + sizeStr.Height * 2), condTextWidth);
                curX += condTextWidth.Width;


                /***************/
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Time Zone:", new PointF(curX, curY + sizeStr.Height * 2), condDescWidth);
                // Builds a text such as "UTC +01:00" or "UTC -05:00"; a negative offset gets its
                // sign from the D2 format, a zero offset prints "UTC 00:00", and minutes are shown
                // without a sign.
                str = "UTC ";
                try
                {
                    DateTime dt = DateTime.Now;

                    // BaseUtcOffset is the standard offset; daylight saving is reported separately
                    // in parentheses, for example "UTC +01:00 (DST: +1:00)".
                    TimeSpan currdifUtc = TimeZoneInfo.Local.BaseUtcOffset;
                    if (currdifUtc.Hours > 0)
                    {
                        str += "+";
                    }
                    str = str + currdifUtc.Hours.ToString("D2") + ":" + Math.Abs(currdifUtc.Minutes).ToString("D2");
                    if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(dt))
                    {
                        TimeSpan difDst = TimeZone.CurrentTimeZone.GetDaylightChanges(dt.Year).Delta;
                        string difDstStr = difDst.Hours > 0 ? "+" : "";
                        difDstStr = difDstStr + difDst.Hours.ToString() + ":" + difDst.Minutes.ToString("D2");
                        str = str + " (DST: " + difDstStr + ")";
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                curX += condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, str, new PointF(curX, curY + sizeStr.Height * 2), condSerialWidth);
                /*****************/

                /**************/
                curX = marginBoundsScaled.X + condDescWidth.Width + condTextWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "User:", new PointF(curX, curY), condDescWidth);
                curX += condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, _userName, new PointF(curX, curY), condTextWidth);
                curX = marginBoundsScaled.X + condDescWidth.Width + condTextWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Device Name:", new PointF(curX, curY + sizeStr.Height), condDescWidth);
                curX += condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, _deviceName, new PointF(curX, curY + sizeStr.Height), condTextWidth);
                // Third column group (device type, serial number) starts after two label and two
                // value widths and uses the wider value size.
                curX = marginBoundsScaled.X + condDescWidth.Width * 2 + condTextWidth.Width * 2;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Device Type:", new PointF(curX, curY), condDescWidth);
                curX += condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, "VeriCube", new PointF(curX, curY), condSerialWidth);
                curX = marginBoundsScaled.X + condDescWidth.Width * 2 + condTextWidth.Width * 2;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Device S/N:", new PointF(curX, curY + sizeStr.Height), condDescWidth);
                curX += condDescWidth.Width;
                _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, _deviceSerialNumber, new PointF(curX, curY + sizeStr.Height), condSerialWidth);
                /**************/

                float headerHeight = sizeStr.Height;
                curY += headerHeight * 3;

                //Condition filter info
                if (!String.IsNullOrEmpty(FilterString))
                {
                    // Filter text wraps to the full header width: in landscape 110*2 + 240*2 + 260
                    // = 960, measured at 950 so it keeps a small right gap; its height sets how
                    // far curY moves.
                    float fullWidth = condDescWidth.Width * 2 + condTextWidth.Width * 2 + condSerialWidth.Width;
                    SizeF filterTextSize = e.Graphics.MeasureString(FilterString, _renderer.Font, Convert.ToInt32(fullWidth - 10));
                    filterTextSize.Width = fullWidth;

                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Bold, "Used filter:", new PointF(marginBoundsScaled.X, curY), new SizeF(condDescWidth.Width, filterTextSize.Height));
                    curX = marginBoundsScaled.X + condDescWidth.Width;
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Auto, FilterString, new PointF(curX, curY), filterTextSize);
                    curY += filterTextSize.Height;

                }

                // Adds one blank line between the information header and the column captions.
                curY += headerHeight;
            }

            //Render columns caption
            if (_renderer.HasDisplayMode(Renderer.Mode.Header))
            {
                // если есть записи Или номер страницы = 1
                if (_logentries.Count > 0 || this._pageNumber == 1)
                {
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Header | Renderer.RenderFormat.String, "User (ID)", new PointF(marginBoundsScaled.X, curY), new SizeF(80, sizeStr.Height));
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Header | Renderer.RenderFormat.String, "Full name", new PointF(marginBoundsScaled.X + 80, curY), new SizeF(100, sizeStr.Height));
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Header | Renderer.RenderFormat.String, "Role", new PointF(marginBoundsScaled.X + 180, curY), new SizeF(100, sizeStr.Height));
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Header | Renderer.RenderFormat.String, "Date/Time", new PointF(marginBoundsScaled.X + 280, curY), new SizeF(80, sizeStr.Height));
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Header | Renderer.RenderFormat.String, "Action", new PointF(marginBoundsScaled.X + 360, curY), new SizeF(140, sizeStr.Height));
                    _renderer.RenderItem(e.Graphics, Renderer.RenderFormat.Header | Renderer.RenderFormat.String, "Details", new PointF(marginBoundsScaled.X + 500, curY), new SizeF(marginBoundsScaled.Width - 500, sizeStr.Height));
                    curY += (sizeStr.Height + 1);
                }
            }

            //Render the messages
            if (_renderer.HasDisplayMode(Renderer.Mode.Log))
            {
                // если есть записи Или номер страницы = 1
                if (_logentries.Count > 0 || this._pageNumber == 1)
                {
                    // Places entries from _entryNumber until one doesn't fit or the list ends.
                    LogEntry.Table table = null;
                    int localcounter = 0;
                    while (_entryNumber < _logentries.Count)
                    {
                        LogEntry entry = _logentries[_entryNumber];

                        bool tableFlag = entry.Detail is LogEntry.Table;

                        if (tableFlag)
                            table = (entry.Detail as LogEntry.Table);
                        else
                            table = null;

                        if (entry != null)
                        {
                            float curHeight = 0;
                            SizeF mainDataWidth;

                            // These measuring calls size each column at its width; the entry's
                            // height is the tallest column.
                            mainDataWidth = _renderer.RenderItem(e.Graphics, entry.UserId, 80, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(e.Graphics, entry.UserFullName, 100, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(e.Graphics, entry.Role, 100, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(e.Graphics, entry.Date.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), 80, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(e.Graphics, entry.Action, 140, _renderer.BoldFont);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);

                            // A table detail is placed row by row so it can be split between
                            // sheets.
                            if (table != null)
                            {
                                // This loop itself only ever decrements PrintedIndexDryMode, so
                                // its progress toward the row count comes from the table-measuring
                                // RenderItem call.
                                while (table.PrintedIndexDryMode < table._rows.Count)
                                {
                                    mainDataWidth = _renderer.RenderItem(e.Graphics, table, marginBoundsScaled.Width - 500, _renderer.Font);

                                    // When the cursor is at 1 (first row) the row must also fit
                                    // the taller of the main columns; later rows are only as tall
                                    // as the detail row.
                                    if (table.PrintedIndexDryMode == 1)
                                        curHeight = Math.Max(mainDataWidth.Height, curHeight);
                                    else
                                        curHeight = mainDataWidth.Height;

                                    // A row that would cross the bottom limit is pushed to the
                                    // next sheet: the cursor steps back one so that row is
                                    // measured again, and the entry stays current.
                                    if (curY + curHeight > marginBoundsScaled.Bottom - 5)
                                    {
                                        table.PrintedIndexDryMode--;
                                        table.PrintedIndex = table.PrintedIndexDryMode;
                                        e.HasMorePages = true;
                                        break;
                                    }
                                    else
                                    {
                                        // PrintedIndex is the row just measured; when it is 0 the
                                        // full entry line is drawn, otherwise only the detail row.
                                        table.PrintedIndex = table.PrintedIndexDryMode - 1;
                                        renderOneItemsInComponent(e.Graphics, marginBoundsScaled, entry, ref curY, curHeight, table.PrintedIndex > 0);
                                    }

                                }
                                // A split table ends this sheet; a finished table of more than one
                                // row gets a thick line under its last row.
                                if (e.HasMorePages)
                                    break;
                                else if (table._rows.Count > 1)
                                    e.Graphics.DrawLine(_renderer.PenThick, marginBoundsScaled.X, curY, marginBoundsScaled.Right, curY);
                            }
                            else
                            {
                                // Plain details are placed in one piece: the whole entry goes to
                                // the next sheet if it doesn't fit.
                                mainDataWidth = _renderer.RenderItem(e.Graphics, entry.Detail, marginBoundsScaled.Width - 500, _renderer.Font);
                                curHeight = Math.Max(mainDataWidth.Height, curHeight);

                                if (curY + curHeight > marginBoundsScaled.Bottom - 5)
                                {
                                    e.HasMorePages = true;
                                    break;
                                }
                                else
                                {
                                    renderOneItemsInComponent(e.Graphics, marginBoundsScaled, entry, ref curY, curHeight, false);
                                }
                            }

                            // Reached only when the entry has fully fitted.
                            _entryNumber++;

                        }
                        localcounter++;
                    }
                }
            }
           
            // Overrides any value set above. More pages follow exactly when entries are printed and some remain.
            e.HasMorePages = _renderer.HasDisplayMode(Renderer.Mode.Log) && _entryNumber < _logentries.Count;
            // Remembered at the end of each sheet.
            _lastPageEntryNumber = _entryNumber;
        }

        /// <summary>
        /// Draws one entry at curY with row height localcurY and moves curY down. With onlyDetail
        /// false the five main columns and the detail are drawn; with true only the next table row
        /// in the Details column, with column lines drawn by hand to the left.
        /// </summary>
        private void renderOneItemsInComponent(Graphics graph, RectangleF rectMain, LogEntry entry, ref float curY, float localcurY, bool onlyDetail)
        {
            // Top of this row, used for the right border line.
            float saveY = curY;
            if (!onlyDetail)
            {
                _renderer.RenderItem(graph, Renderer.RenderFormat.Auto, entry.UserId, new PointF(rectMain.X, curY), new SizeF(80, localcurY));
                _renderer.RenderItem(graph, Renderer.RenderFormat.Auto, entry.UserFullName, new PointF(rectMain.X + 80, curY), new SizeF(100, localcurY));
                _renderer.RenderItem(graph, Renderer.RenderFormat.Auto, entry.Role, new PointF(rectMain.X + 180, curY), new SizeF(100, localcurY));
                _renderer.RenderItem(graph, Renderer.RenderFormat.Auto, entry.Date.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), new PointF(rectMain.X + 280, curY), new SizeF(80, localcurY));
                _renderer.RenderItem(graph, Renderer.RenderFormat.Bold, entry.Action, new PointF(rectMain.X + 360, curY), new SizeF(140, localcurY));
            }

            // пишем напоследок детали
            //Render the details
            SizeF width = _renderer.RenderItem(graph, Renderer.RenderFormat.String | (onlyDetail ? Renderer.RenderFormat.OnlyDetail : Renderer.RenderFormat.WODetail), entry.Detail,
                new PointF(rectMain.X + 500, curY), new SizeF(rectMain.Width - 500, localcurY));

            // Pen of the same width as the renderer's thick pen, so the lines below match its
            // borders.
            Pen lineWhite = new Pen(Color.White, _renderer.PenThick.Width);
            float lineWidth = lineWhite.Width;

            //Right horizon 
            if (onlyDetail)
            {
                graph.DrawLine(lineWhite, rectMain.X, curY, rectMain.X + 500, curY);
                lineWhite.Color = Color.Black;
                float curTop = curY - lineWidth;
                float curBottom = curY + localcurY + lineWidth;
                graph.DrawLine(lineWhite, rectMain.X, curTop, rectMain.X, curBottom);
                graph.DrawLine(lineWhite, rectMain.X + 80, curTop, rectMain.X + 80, curBottom);
                graph.DrawLine(lineWhite, rectMain.X + 180, curTop, rectMain.X + 180, curBottom);
                graph.DrawLine(lineWhite, rectMain.X + 280, curTop, rectMain.X + 280, curBottom);
                graph.DrawLine(lineWhite, rectMain.X + 360, curTop, rectMain.X + 360, curBottom);
                graph.DrawLine(lineWhite, rectMain.X + 500, curTop, rectMain.X + 500, curBottom);
                graph.DrawLine(lineWhite, rectMain.Right, saveY, rectMain.Right, saveY + width.Height);
            }
            else if (entry.Detail is LogEntry.Table)
                graph.DrawLine(lineWhite, rectMain.X, curY + localcurY, rectMain.Right - lineWidth / 2, curY + localcurY);

            // Continuation rows advance by the measured detail height; full lines advance by the
            // row height computed by the caller.
            curY += (onlyDetail ? width.Height : localcurY);
        }

        /// <summary>
        /// User infos
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="deviceName"></param>
        /// <param name="deviceSerialNumber"></param>
        public void InitSystemInfo(string userName, string deviceName, string deviceSerialNumber)
        {
            // Values are printed in the information header and the User footer; they stay empty
            // strings until this is called.
            _userName = userName;
            _deviceName = deviceName;
            _deviceSerialNumber = deviceSerialNumber;
        }


        /// <summary>
        /// Repeats OnPrintPage's layout arithmetic without drawing, to advance _entryNumber and the
        /// table dry cursors. When something doesn't fit it increments _pageNumber and calls itself
        /// for the next page, so on return _pageNumber is the page total; the recursion is as deep
        /// as the page count.
        /// </summary>
        private void PrintDryRunCountPages(Graphics devContext, RectangleF printedArea, bool pageSettingLandscape)
        {
            float curY = printedArea.Top;

            Font fontTitle = new Font(_renderer.Font.FontFamily, _renderer.Font.Size * 1.2f, FontStyle.Bold);
            string str = "Audit Trail Report";
            // Title height is measured the same way as on a real sheet so curY starts at the same
            // place.
            SizeF sizeStr = devContext.MeasureString(str, fontTitle);

            curY += sizeStr.Height + 5;
            sizeStr = devContext.MeasureString("Dummy", _renderer.Font); sizeStr.Height += 3;

            // On the first dry page _pageNumber is 1, so the header is counted there and on later
            // pages only when IsHeaderRepeat is set, as in OnPrintPage.
            if (this._pageNumber == 1 || _isHeaderRepeat)
            {
                RectangleF rectCondDesc = new RectangleF(printedArea.X, curY, 60, sizeStr.Height);
                SizeF condDescWidth = new SizeF(100, sizeStr.Height);
                SizeF condTextWidth = new SizeF(140, sizeStr.Height);
                SizeF condSerialWidth = new SizeF(280, sizeStr.Height);

                if (pageSettingLandscape)
                {
                    condTextWidth.Width = 240;
                    condSerialWidth.Width = 260;
                }
                else
                {
                    condTextWidth.Width = 150;
                    condSerialWidth.Width = 150;
                }




                // Three header rows, the optional filter block and one blank line, the same height
                // arithmetic as the real header.
                float headerHeight = sizeStr.Height;
                curY += headerHeight * 3;

                //Condition filter info
                if (!String.IsNullOrEmpty(FilterString))
                {
                    float fullWidth = condDescWidth.Width * 2 + condTextWidth.Width * 2 + condSerialWidth.Width;
                    SizeF filterTextSize = devContext.MeasureString(FilterString, _renderer.Font, Convert.ToInt32(fullWidth - 10));

                    curY += filterTextSize.Height;

                }

                curY += headerHeight;
            }


            //Render columns caption
            if (_renderer.HasDisplayMode(Renderer.Mode.Header))
            {
                // если есть записи Или номер страницы = 1
                if (_logentries.Count > 0 || this._pageNumber == 1)
                {
                    curY += (sizeStr.Height + 1);
                }
            }



            //Render the messages
            if (_renderer.HasDisplayMode(Renderer.Mode.Log))
            {
                // если есть записи Или номер страницы = 1
                if (_logentries.Count > 0 || this._pageNumber == 1)
                {
                    LogEntry.Table table = null;
                    int localcounter = 0;
                    // Set when a table row overflows, to stop this page and start the next one.
                    bool isMorPage = false;
                    while (_entryNumber < _logentries.Count)
                    {
                        LogEntry entry = _logentries[_entryNumber];

                        bool tableFlag = entry.Detail is LogEntry.Table;

                        if (tableFlag)
                            table = (entry.Detail as LogEntry.Table);
                        else
                            table = null;

                        if (entry != null)
                        {
                            float curHeight = 0;
                            SizeF mainDataWidth;

                            mainDataWidth = _renderer.RenderItem(devContext, entry.UserId, 80, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(devContext, entry.UserFullName, 100, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(devContext, entry.Role, 100, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(devContext, entry.Date.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), 80, _renderer.Font);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);
                            mainDataWidth = _renderer.RenderItem(devContext, entry.Action, 140, _renderer.BoldFont);
                            curHeight = Math.Max(mainDataWidth.Height, curHeight);

                            if (table != null)
                            {
                                while (table.PrintedIndexDryMode < table._rows.Count)
                                {
                                    // Same measurements and bottom limit as the real pass, so both
                                    // passes break pages at the same rows.
                                    mainDataWidth = _renderer.RenderItem(devContext, table, printedArea.Width - 500, _renderer.Font);

                                    if (table.PrintedIndexDryMode == 1)
                                        curHeight = Math.Max(mainDataWidth.Height, curHeight);
                                    else
                                        curHeight = mainDataWidth.Height;

                                    if (curY + curHeight > printedArea.Bottom - 5)
                                    {
                                        // Overflowing row is stepped back so the next dry page
                                        // measures it again.
                                        table.PrintedIndexDryMode--;
                                        table.PrintedIndex = table.PrintedIndexDryMode;
                                        isMorPage = true;
                                        break;
                                    }
                                    else
                                    {
                                        table.PrintedIndex = table.PrintedIndexDryMode - 1;
                                        curY += curHeight;
                                    }
                                }
                                // Next page continues from the same entry and table row; the
                                // return unwinds every level once the last page is done.
                                if (isMorPage)
                                {
                                    this._pageNumber++;
                                    this.PrintDryRunCountPages(devContext, printedArea, pageSettingLandscape);
                                    return;
                                }
                            }
                            else
                            {
                                mainDataWidth = _renderer.RenderItem(devContext, entry.Detail, printedArea.Width - 500, _renderer.Font);
                                curHeight = Math.Max(mainDataWidth.Height, curHeight);

                                // An overflowing plain entry starts the next dry page without
                                // advancing _entryNumber.
                                if (curY + curHeight > printedArea.Bottom - 5)
                                {
                                    this._pageNumber++;
                                    this.PrintDryRunCountPages(devContext, printedArea, pageSettingLandscape);
                                    return;

                                }
                                else
                                {
                                    curY += curHeight;
                                }
                            }

                            _entryNumber++;

                        }
                        localcounter++;
                    }
                }
            }
            // Once all levels have run, every entry should be consumed; otherwise only a debug
            // message is written.
            if (_entryNumber < _logentries.Count)
                Verifier.Debugging.DebugTranswin32("Printing Error! _entryNumber < _logentries.Count");
        }
    }
}
