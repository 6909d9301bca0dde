/*
 * Measures and draws audit-log content (plain strings, key/value lists, formatted run lists and
 * tables) onto a GDI+ Graphics. The RenderItem overloads without a RenderFormat only measure,
 * either unconstrained or wrapped to a given width. The public overload with a format resolves a
 * size through them, then paints bar, text and frames as the format flags say. Tables are consumed
 * one row per call: measuring advances the table's PrintedIndexDryMode, drawing advances its
 * PrintedIndex, and only the call at index zero adds the header row. DrawOneLineStringWithFormat
 * breaks formatted runs into lines by character counts for both measuring and drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Drawing.Text;

using Verifier.Device;

namespace Audit_Trail_Viewer
{
    /// <summary>
    /// Holds a base font with its bold, strikeout and underline variants, two frame pens and a
    /// display mode; the mode is only stored and tested here, never used to choose what is drawn.
    /// </summary>
    public class Renderer
    {
        /// <summary>
        /// Bit flags, each a distinct power of two, so modes combine with | and are tested with
        /// HasDisplayMode.
        /// </summary>
        public enum Mode
        {
            None = 0,
            Header = 1,
            Log = 2,
            Demo = 4,
            PreRelease = 8
        };

        /// <summary>
        /// Bit flags for what a drawing call paints: Content the text, ThinFrame and ThickFrame an
        /// outline, Bar a light blue fill, Bold the bold font. DryRun is zero, so it means no flag
        /// at all and is recognised only as a whole format equal to zero.
        /// </summary>
        public enum RenderFormat
        {
            DryRun = 0,
            Content = 1,
            ThinFrame = 2,
            ThickFrame = 4,
            Bar = 8,
            Bold = 16,
            /// <summary>
            /// Marks the details of a printed row: OnlyDetail for the continuation of a table
            /// whose other cells are on the previous row, WODetail for a row with all its cells.
            /// Both draw like String.
            /// </summary>
            OnlyDetail = 32,
            WODetail = 64,
            /// <summary>
            /// A cell: its text in a thin frame.
            /// </summary>
            Default = Content | ThinFrame,
            /// <summary>
            /// Auto, Default, String and StringIsTable all have the value 3, so an equality test or
            /// switch cannot tell them apart.
            /// </summary>
            Auto = Content | ThinFrame,
            String = Content | ThinFrame,
            /// <summary>
            /// A table detail, drawn one row per call inside a thin frame.
            /// </summary>
            StringIsTable = Content | ThinFrame,
            /// <summary>
            /// The action cell beside the details, in bold as it is measured.
            /// </summary>
            RightMargin = Content | ThinFrame | Bold,
            /// <summary>
            /// A column caption: shaded, bold and in a thick frame.
            /// </summary>
            Header = Bar | ThickFrame | Bold
        };

        /// <summary>
        /// Assigned only through the Font setter; the three styled variants are derived from the
        /// base font and always replaced together.
        /// </summary>
        private Font _font;
        private Font _boldFont;
        private Font _strikeOutFont;
        private Font _underLineFont;

        private Renderer.Mode _displaymode;

        /// <summary>
        /// Thin frames use a one-pixel dark gray pen, thick frames a two-pixel black pen; both are
        /// created once per renderer and shared by every drawing call.
        /// </summary>
        private Pen _penThin = new Pen(Color.FromArgb(80, 80, 80), 1);
        private Pen _penThick = new Pen(Color.Black, 2);

        public Font Font
        {
            get { return _font; }
            // Each assignment builds three new Font objects from the value, so the variants always
            // follow the current base font.
            set
            {
                _font = value;
                _boldFont = new Font(value, FontStyle.Bold);
                _strikeOutFont = new Font(value, FontStyle.Strikeout);
                _underLineFont = new Font(value, FontStyle.Underline);
            }
        }
        public Font BoldFont { get { return _boldFont; } }
        public Pen PenThick { get { return _penThick; } }
        public Pen PenThin { get { return _penThin; } }

        public Renderer.Mode DisplayMode { get { return _displaymode; } set { _displaymode = value; } }

        /// <summary>
        /// Hidden so that callers cannot build a renderer without a font; every measuring and
        /// drawing path reads _font or its variants.
        /// </summary>
        private Renderer() { }

        /// <summary>
        /// This constructor assigns the font through the Font setter, so the bold, strikeout and
        /// underline variants are built at once.
        /// </summary>
        public Renderer(Font font, Renderer.Mode displaymode)
        {
            Font = font;
            _displaymode = displaymode;
        }

        /// <summary>
        /// check whether the display mode is on or off
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool HasDisplayMode(Renderer.Mode flag)
        {
            // An exact match wins first, so None tested against None is true. None tested against
            // any other mode is false, because (mode & 0) == 0 would otherwise report None as
            // present everywhere. Otherwise all bits of flag must be set: Header|Log tested for
            // Log gives 3 & 2 == 2, true; tested for Header|Demo gives 3 & 5 == 1, not 5, false.
            if (_displaymode == flag)
            {
                return true;
            }
            else if ((flag == 0) && (_displaymode != 0))
            {
                return false;
            }
            else
            {
                return (_displaymode & flag) == flag;
            }
        }

        /// <summary>
        /// static function to check whether the display mode is on or off
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static bool HasDisplayMode(Renderer.Mode mode, Renderer.Mode flag)
        {
            // The same three-step test as the instance method, applied to a given mode instead of
            // the stored one.
            if (mode == flag)
            {
                return true;
            }
            else if ((flag == 0) && (mode != 0))
            {
                return false;
            }
            else
            {
                return (mode & flag) == flag;
            }
        }


        public static bool HasRendererFormat(Renderer.RenderFormat mode, Renderer.RenderFormat flag)
        {
            // Because DryRun is zero, HasRendererFormat(format, DryRun) is true only when format
            // itself is zero; any format carrying a drawing flag counts as a real draw.
            if (mode == flag)
            {
                return true;
            }
            else if ((flag == 0) && (mode != 0))
            {
                return false;
            }
            else
            {
                return (mode & flag) == flag;
            }
        }
        // dryrun to estimate the size
        public SizeF RenderItem(Graphics graphics, object content, Font drawnFont)
        {
            // Measures without a width limit and returns the natural size; content of any type
            // other than string, LogEntry.List or LogEntry.Table gives an empty size.
            SizeF size = new SizeF();

            if (content is string)
            {
                size = graphics.MeasureString(content as string, drawnFont);
                return size;
            }
            if (content is LogEntry.List)
            {
                LogEntry.List showList = content as LogEntry.List;

                float leftWidth = 0;
                float rightWidth = 0;

                foreach (LogEntry.List.Row row in showList.Values)
                {
                    // Keys and values are dispatched back through this overload, so each is
                    // measured according to its own type.
                    SizeF leftSize = RenderItem(graphics, row._key, drawnFont);
                    SizeF rightSize = RenderItem(graphics, row._value, drawnFont);

                    // Each row is as tall as its taller side, and the width is the widest key plus
                    // the widest value: keys 40 and 60 wide with values 100 and 80 wide give 60 +
                    // 100 = 160.
                    size.Height += Math.Max(leftSize.Height, rightSize.Height);
                    leftWidth = Math.Max(leftWidth, leftSize.Width);
                    rightWidth = Math.Max(rightWidth, rightSize.Width);
                }
                size.Width = leftWidth + rightWidth;
                return size;
            }
            if (content is LogEntry.Table)
            {
                LogEntry.Table showTable = content as LogEntry.Table;
                List<float> columnWidthList = new List<float>();

                float header_height = 0;
                // Only the first measured row of a table carries the header; bold header widths
                // seed the column widths that the row's cells may then widen.
                if (showTable.PrintedIndexDryMode == 0)
                {
                    foreach (string header in showTable._header)
                    {
                        try
                        {
                            SizeF titleSize = RenderItem(graphics, header, _boldFont);
                            header_height = Math.Max(header_height, titleSize.Height);
                            columnWidthList.Add(titleSize.Width);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    size.Height += header_height;
                }

                int index = 0;
                // Exactly one row is measured, the one at PrintedIndexDryMode, which must point at
                // an existing row.
                LogEntry.Table.Row row = showTable._rows[showTable.PrintedIndexDryMode];
                index = 0;

                float row_height = 0;

                foreach (string col in row)
                {
                    SizeF contentSize = RenderItem(graphics, col, drawnFont);
                    row_height = Math.Max(row_height, contentSize.Height);

                    // A cell without a listed width column starts a new width entry.
                    if (index < columnWidthList.Count)
                    {
                        columnWidthList[index] = Math.Max(columnWidthList[index], contentSize.Width);
                    }
                    else
                    {
                        columnWidthList.Add(contentSize.Width);
                    }
                    index++;
                }

                size.Height += row_height;

                // Because the dry-run cursor moves on, the next call measures the next row;
                // measuring the table again from the top needs PrintedIndexDryMode set back to
                // zero.
                ++showTable.PrintedIndexDryMode;

                index = 0;
                // The width is the sum of the column maxima: on the first row, headers 50 and 70
                // with cells 60 and 40 give 60 + 70 = 130.
                foreach (float width in columnWidthList)
                {
                    float columnwidth = (float)width;
                    size.Width += columnwidth;
                    ++index;
                }
            }

            return size;
        }
        // dryrun to estimat the size with fixed width at the first column (for table) or the left column (for key-string lists)
        public SizeF RenderItem(Graphics graphics, object content, float width, Font drawnFont)
        {
            // A NaN or negative width means no limit, so the call falls back to the unconstrained
            // overload.
            if ( float.IsNaN(width) || (width < 0) ) {
                return RenderItem(graphics, content, drawnFont);
            }
            // The returned width stays the given width for every content type except a plain
            // string, where MeasureString reports the wrapped text's own width.
            SizeF size = new SizeF(width, 0);

            if (content is string)
            {
                // The limit is rounded to whole pixels by Convert.ToInt32 before MeasureString
                // wraps the text.
                size = graphics.MeasureString(content as string, drawnFont, Convert.ToInt32(width));
                return size;
            }
            if (content is List<LogEntry.StringWithFormat>)
            {
                List<LogEntry.StringWithFormat> showFormattedString = content as List<LogEntry.StringWithFormat>;

                // Runs are laid out from x = 0 with a zero left margin, using the same wrapping as
                // the drawing pass but with reallyDraw false, so nothing is painted; afterwards y
                // holds the top of the last line.
                float x = 0;
                float y = 0;

                float checkHeight = 0;

                // collect the height of the lines and add one more line at the end
                // since a line may be partially collected from the str_and_format vector

                string heightCheck = "XXX";
                for (int i = 0; i < showFormattedString.Count; i++)
                {
                    DrawOneLineStringWithFormat(graphics, showFormattedString[i], ref x, ref y, size.Width, checkHeight, false);
                }

                if (showFormattedString.Count > 0)
                {
                    heightCheck = showFormattedString[0].myString;
                }

                // Adds one line height, taken from the first run's text in the base font (or the
                // fixed sample when the list is empty), plus 5 pixels of margin: with 14-pixel
                // lines and two breaks, y is 28 and the height is 28 + 14 + 5 = 47.
                size.Height = y + graphics.MeasureString(heightCheck, _font).Height + 5; // add one more line height to the y as the current height
                
                return size;
            }
            if (content is LogEntry.List)
            {
                LogEntry.List showList = content as LogEntry.List;

                // The key column gets 40% of the width and the value column 60%, so at width 300
                // keys wrap at 120 pixels and values at 180.
                float[] columnWidth = { size.Width * 0.4F, size.Width * 0.6F };

                foreach (LogEntry.List.Row row in showList.Values)
                {
                    SizeF leftSize = RenderItem(graphics, row._key, columnWidth[0], drawnFont);
                    SizeF rightSize = RenderItem(graphics, row._value, columnWidth[1], drawnFont);

                    size.Height += Math.Max(leftSize.Height, rightSize.Height);
                }
                return size;
            }
            if (content is LogEntry.Table)
            {
                LogEntry.Table showTable = content as LogEntry.Table;
                // Cells wrap into three fixed columns of 40%, 30% and 30%; at width 500 that is
                // 200, 150 and 150 pixels.
                float[] columnWidth = { size.Width * 0.4F, size.Width * 0.3F, size.Width * 0.3F };

                float header_height = 0;
                int col = 0;
                // As in the unconstrained pass, the header joins only the first row's measurement
                // and is measured in bold at its column's width.
                if (showTable.PrintedIndexDryMode == 0)
                {
                    foreach (string header in showTable._header)
                    {
                        try
                        {
                            SizeF titleSize = RenderItem(graphics, header, columnWidth[col], _boldFont);
                            
                            header_height = Math.Max(header_height,titleSize.Height);
                            ++col;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    size.Height += header_height;

                }

                LogEntry.Table.Row row = showTable._rows[showTable.PrintedIndexDryMode];

                col = 0;

                float row_height = 0;
                if (row.IsSpecialForamt == false)
                {
                    foreach (string con in row)
                    {
                        // A cell that throws while measuring is skipped and adds nothing to the
                        // row height.
                        try
                        {
                            SizeF contentSize = RenderItem(graphics, con, columnWidth[col], drawnFont);
                            row_height = Math.Max(contentSize.Height, row_height);
                            ++col;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    // Each cell of a flagged row is parsed by LogEntry.GetFormatedString; only a
                    // cell yielding more than one run is measured as formatted runs, the others as
                    // plain text at the same column width.
                    foreach (string con in row)
                    {
                        List<LogEntry.StringWithFormat> str_and_format_vec = LogEntry.GetFormatedString(con);

                        bool isVector = str_and_format_vec.Count > 1;
                        try
                        {
                            if (isVector == true)
                            {
                                SizeF contentSize = RenderItem(graphics, str_and_format_vec, columnWidth[col], drawnFont);
                                row_height = Math.Max(contentSize.Height, row_height);
                            }
                            else
                            {
                                SizeF contentSize = RenderItem(graphics, con, columnWidth[col], drawnFont);
                                row_height = Math.Max(contentSize.Height, row_height);
                            }
                            ++col;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // The row is as tall as its tallest cell; the result is the given width with the
                // header height (first row only) plus this row's height.
                size.Height += row_height;

                // The dry-run cursor moves on one row per call, as in the unconstrained pass.
                ++showTable.PrintedIndexDryMode;
            }
            return size;
        }

        // print item
        private SizeF RenderItem(Graphics graphics, RenderFormat format, object content, PointF location)
        {
            // A NaN width and height ask the public overload to measure the content without a
            // limit.
            return RenderItem(graphics, format, content, location, new SizeF(float.NaN, float.NaN));
        }

        private SizeF RenderItem(Graphics graphics, RenderFormat format, object content, PointF location, float width)
        {
            // Only the height is left NaN, so the content is measured wrapped at this width.
            return RenderItem(graphics, format, content, location, new SizeF(width, float.NaN));
        }

        private void DrawOneLineStringWithFormat(Graphics graphics, LogEntry.StringWithFormat myString, ref float x, ref float y, float maxWidth, float leftOffset, bool reallyDraw)
        {
            // Bold wins over strikeout and strikeout over underline, so a run with several style
            // flags uses only the first of them; a run with none uses the base font.
            Font currentFont = _font;
            if ((myString.myFormat & LogEntry.SpecialStringFormats.Bold) != 0)
            {
                currentFont = _boldFont;
            }
            else
            {
                if ((myString.myFormat & LogEntry.SpecialStringFormats.StrikeOut) != 0)
                {
                    currentFont = _strikeOutFont;
                }
                else
                {
                    if ((myString.myFormat & LogEntry.SpecialStringFormats.Underline) != 0)
                    {
                        currentFont = _underLineFont;
                    }
                }
            }

            // get the maximum text intervals
            string remainString = myString.myString;
            string printString = "";

            // From here maxWidth is the absolute right edge rather than a width: with leftOffset
            // 10 and width 100, text may reach x = 110.
            maxWidth = leftOffset + maxWidth;
            // Every line break in this run advances y by the height of the whole run string in the
            // strikeout font, whichever font draws the text.
            SizeF checkMaxHeightOfString = graphics.MeasureString(remainString, _strikeOutFont);

            while (remainString.Length>0) {
                // These are the pixels left between the pen and the right edge; x carries over
                // from the previous run, so a run continues where the last one ended.
                int maxIntervalInPixels = Convert.ToInt32(maxWidth - x);
                // Under 6 pixels left on the line, the run moves to the next line without
                // consuming text. A line that is this narrow from its start takes one character.
                if ((maxIntervalInPixels <= 5) && (x > leftOffset)) // can not hold a char
                {
                    x = leftOffset;
                    y = y + checkMaxHeightOfString.Height;
                    continue;
                }

                int maxCount = 1;
                if (maxIntervalInPixels > 5)
                {
                    // The fit is counted by BasicFunctions.GetMaxCharsOfOneRow over the remaining
                    // text in the run's font, but only when more than 5 pixels are left.
                    maxCount = BasicFunctions.GetMaxCharsOfOneRow(graphics, remainString, currentFont, true, maxIntervalInPixels);
                }
                // A line start always takes at least one character.
                if ((maxCount < 1) && (x <= leftOffset))
                {
                    maxCount = 1;
                }
                // When the rest fits, it is drawn in place and x moves past it, leaving the line
                // open for the next run with y unchanged.
                if (maxCount >= remainString.Length) // print total remainString;
                {
                    if (reallyDraw == true) { // draw only if real print; remove those redundant drawing
                        graphics.DrawString(remainString, currentFont, Brushes.Black, x, y);
                    }
                    x = x + graphics.MeasureString(remainString, currentFont).Width;
                    remainString = "";
                }
                else // insert a '\n' or draw a substring
                {
                    // Otherwise the fitting prefix is drawn and the pen moves to the start of the
                    // next line; a count of zero away from the line start draws and consumes
                    // nothing, so it only wraps. Example: right edge 110, x at 60, 9 of 20
                    // characters fit, so 9 are drawn, x returns to the left offset and 11 remain.
                    printString = remainString.Substring(0, maxCount);
                    if (reallyDraw == true)
                    { // draw only if real print; remove those redundant drawing
                        graphics.DrawString(printString, currentFont, Brushes.Black, x, y);
                    }
                    x = leftOffset;
                    y = y + checkMaxHeightOfString.Height; // for next line
                    remainString = remainString.Substring(maxCount);
                }

            }
        }

        // final print
        public SizeF RenderItem(Graphics graphics, RenderFormat format, object content, PointF location, SizeF size)
        {
            // Resolves a size first: no width gives the natural size, a width without a height
            // gives the wrapped height, and a full size is taken as given. For a table, measuring
            // here advances PrintedIndexDryMode before drawing advances PrintedIndex.
            SizeF realSize = new SizeF();

            Font use_Font = _font;
            if ((format & RenderFormat.Bold) == RenderFormat.Bold)
            {
                use_Font = _boldFont;
            }

            if (float.IsNaN(size.Width) || (size.Width < 0))
            {
                realSize = RenderItem(graphics, content, use_Font);
            }
            else if (float.IsNaN(size.Height) || (size.Height < 0))
            {
                realSize = RenderItem(graphics, content, size.Width , use_Font);
            }
            else
            {
                realSize = size;
            }

            // A zero format or a NaN coordinate in location stops here, so callers can get the
            // resolved size without painting anything.
            if ( (HasRendererFormat(format, RenderFormat.DryRun) == true) || float.IsNaN(location.X) || float.IsNaN(location.Y) )
            {
                return realSize;
            }

            if (content is string)
            {
                if (float.IsNaN(size.Width) || (size.Width < 0))
                {
                    realSize = RenderItem(graphics, content, use_Font);
                }
                else if (float.IsNaN(size.Height) || (size.Height < 0))
                {
                    realSize = RenderItem(graphics, content, size.Width, use_Font);
                }

                if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                {
                    // Painting order matters: the bar is filled first so the text stays on top,
                    // and the frames come last so they outline both. DrawString with a rectangle
                    // wraps the text inside the area.
                    RectangleF area = new RectangleF(location, realSize);

                    if ((format & RenderFormat.Bar) == RenderFormat.Bar)
                    {
                        graphics.FillRectangle(Brushes.LightBlue, area);
                    }
                    if ((format & RenderFormat.Content) == RenderFormat.Content)
                    {
                        graphics.DrawString(content as string, use_Font, Brushes.Black, area);
                    }
                    if ((format & RenderFormat.ThinFrame) == RenderFormat.ThinFrame)
                    {
                        graphics.DrawRectangle(_penThin, area.X, area.Y, area.Width, area.Height);
                    }
                    if ((format & RenderFormat.ThickFrame) == RenderFormat.ThickFrame)
                    {
                        graphics.DrawRectangle(_penThick, area.X, area.Y, area.Width, area.Height);
                    }
                }
                return realSize;
            }
            // Formatted runs are drawn within the resolved width from the area's top left, with
            // area.Left as the wrap margin. This branch returns an empty size rather than the
            // resolved one, so a caller that needs the height must measure first.
            if (content is List<LogEntry.StringWithFormat>)
            {
                if (float.IsNaN(size.Width) || (size.Width < 0))
                {
                    realSize = RenderItem(graphics, content, use_Font);
                }
                else if (float.IsNaN(size.Height) || (size.Height < 0))
                {
                    realSize = RenderItem(graphics, content, size.Width, use_Font);
                }

                if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                {
                    RectangleF area = new RectangleF(location, realSize);
                    if ((format & RenderFormat.Bar) == RenderFormat.Bar)
                    {
                        graphics.FillRectangle(Brushes.LightBlue, area);
                    }

                    if ((format & RenderFormat.Content) == RenderFormat.Content)
                    {
                        List<LogEntry.StringWithFormat> showVector = content as List<LogEntry.StringWithFormat>;
                        float x = area.Left;
                        float y = area.Top;
                        for (int i = 0; i < showVector.Count; i++)
                        {
                            DrawOneLineStringWithFormat(graphics, showVector[i], ref x, ref y, realSize.Width, area.Left, true); // last parameter = true to draw string 
                        }
                    }
                    if ((format & RenderFormat.ThinFrame) == RenderFormat.ThinFrame)
                    {
                        graphics.DrawRectangle(_penThin, area.X, area.Y, area.Width, area.Height);
                    }
                    if ((format & RenderFormat.ThickFrame) == RenderFormat.ThickFrame)
                    {
                        graphics.DrawRectangle(_penThick, area.X, area.Y, area.Width, area.Height);
                    }
                }
                return new SizeF();
            }

            if (content is LogEntry.List)
            {
                LogEntry.List showList = content as LogEntry.List;

                // Widths come from the measured size; the cell positions below use the same
                // widths, so they line up.
                float[] columnWidth = { realSize.Width * 0.4F, realSize.Width * 0.6F };

                // The height is rebuilt from the rows as they are drawn, so the returned height is
                // the sum of the row heights.
                realSize.Height = 0;
                foreach (LogEntry.List.Row row in showList.Values)
                {
                    SizeF leftSize = RenderItem(graphics, row._key, columnWidth[0], use_Font);
                    SizeF rightSize = RenderItem(graphics, row._value, columnWidth[1], use_Font);

                    float height = Math.Max(leftSize.Height, rightSize.Height);

                    if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                    {
                        // Child cells never get a thick frame or a bar: Content|ThickFrame|Bar
                        // (13) becomes Content|ThinFrame (3), so only the outer block keeps the
                        // thick outline.
                        RenderFormat format_child = format;
                        if ((HasRendererFormat(format_child, RenderFormat.ThickFrame) == true))
                        {
                            format_child = (format_child & (~RenderFormat.ThickFrame) & (~RenderFormat.Bar)) | RenderFormat.ThinFrame;
                        }
                        // Both cells of a row get the row's full height, so the key and value
                        // frames line up even when one side wraps to more lines.
                        RenderItem(graphics, format_child, row._key, new PointF(location.X, location.Y + realSize.Height), new SizeF(columnWidth[0], height));
                        RenderItem(graphics, format_child, row._value, new PointF(location.X + columnWidth[0], location.Y + realSize.Height), new SizeF(columnWidth[1], height));
                    }
                    realSize.Height += height;
                }

                if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                {
                    // The closing call draws an empty string with the original format over the
                    // whole block, framing it at the caller's height when that is taller than the
                    // content.
                    if (realSize.Height < size.Height)
                    {
                        RenderItem(graphics, format, "", location, size);
                    }
                    else
                    {
                        RenderItem(graphics, format, "", location, realSize);
                    }
                }
                return realSize;
            }
            if (content is LogEntry.Table)
            {
                LogEntry.Table showTable = content as LogEntry.Table;
                // These are column boundaries, not widths: cell i spans columnWidth[i] to
                // columnWidth[i+1]. At width 500 the boundaries are 0, 200, 350 and 500, giving
                // cells 200, 150 and 150 pixels wide.
                float[] columnWidth = { 0, realSize.Width * 0.4F, realSize.Width * 0.7F, realSize.Width };

                realSize.Height = 0;
                float maxHeight = 0;
                int index = 0;
                // The header row is drawn only with the table's first row: each title is measured
                // in bold at its column width, and all are drawn at the tallest header height.
                if (showTable.PrintedIndex == 0)
                {
                    foreach (string title in showTable._header)
                    {
                        try
                        {
                            SizeF titleSize = RenderItem(graphics, title, columnWidth[index+1] - columnWidth[index], _boldFont);
                            maxHeight = Math.Max(titleSize.Height, maxHeight);
                        }
                        catch (Exception)
                        {
                        }
                        ++index;
                    }

                    if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                    {
                        RenderFormat format_header = format;
                        if ((HasRendererFormat(format_header, RenderFormat.ThickFrame) == true))
                        {
                            format_header = (format_header & (~RenderFormat.ThickFrame) & (~RenderFormat.Bar)) | RenderFormat.ThinFrame;
                        }
                        index = 0;
                        // Headers are always drawn as bold text in a thin frame, whatever format
                        // was passed in.
                        format_header = RenderFormat.Content | RenderFormat.ThinFrame | RenderFormat.Bold;

                        foreach (string title in showTable._header)
                        {
                            try
                            {
                                // index advances outside the try, so a header that throws leaves
                                // its column empty without shifting the later headers.
                                RenderItem(graphics, format_header, title, new PointF(location.X + columnWidth[index], location.Y + realSize.Height), new SizeF(columnWidth[index+1] - columnWidth[index], maxHeight));
                            }
                            catch (Exception)
                            {
                            }
                            ++index;
                        }
                    }
                    realSize.Height += maxHeight;
                }

                // One row per call is drawn, taken at PrintedIndex, which must point at an
                // existing row.
                LogEntry.Table.Row row = showTable._rows[showTable.PrintedIndex];
                if (row.IsSpecialForamt == false)
                {
                    index = 0;
                    maxHeight = 0;
                    foreach (string con in row)
                    {
                        try
                        {
                            SizeF conSize = RenderItem(graphics, con, columnWidth[index+1] - columnWidth[index], use_Font);
                            maxHeight = Math.Max(conSize.Height, maxHeight);

                        }
                        catch(Exception)
                        {
                        }
                        ++index;
                    }
                    if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                    {
                        RenderFormat format_content = format;
                        if ((HasRendererFormat(format_content, RenderFormat.ThickFrame) == true))
                        {
                            format_content = (format_content & (~RenderFormat.ThickFrame) & (~RenderFormat.Bar)) | RenderFormat.ThinFrame;
                        }
                        index = 0;
                        // Body cells are always plain-weight text in a thin frame, each at the
                        // row's tallest cell height.
                        format_content = RenderFormat.Content | RenderFormat.ThinFrame;
                        foreach (string con in row)
                        {
                            try
                            {
                                RenderItem(graphics, format_content, con, new PointF(location.X + columnWidth[index], location.Y + realSize.Height), new SizeF(columnWidth[index+1] - columnWidth[index], maxHeight));
                            }
                            catch(Exception)
                            {
                            }
                            ++index;
                        }
                    }
                    realSize.Height += maxHeight;
                }
                else
                {
                    index = 0;
                    maxHeight = 0;
                    // As in the dry run, a cell of a flagged row that parses into more than one
                    // run is measured and drawn as formatted runs, and the others as plain text.
                    foreach (string con in row)
                    {
                        List<LogEntry.StringWithFormat> str_and_format_vec = LogEntry.GetFormatedString(con);
                        bool isVector = str_and_format_vec.Count > 1;
                        try
                        {
                            if (isVector == true)
                            {
                                SizeF conSize = RenderItem(graphics, str_and_format_vec, columnWidth[index+1] - columnWidth[index], use_Font);
                                maxHeight = Math.Max(conSize.Height, maxHeight);
                            }
                            else
                            {

                                SizeF conSize = RenderItem(graphics, con, columnWidth[index+1] - columnWidth[index], use_Font);
                                maxHeight = Math.Max(conSize.Height, maxHeight);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        ++index;
                    }
                    if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                    {
                        RenderFormat format_content = format;
                        if ((HasRendererFormat(format_content, RenderFormat.ThickFrame) == true))
                        {
                            format_content = (format_content & (~RenderFormat.ThickFrame) & (~RenderFormat.Bar)) | RenderFormat.ThinFrame;
                        }
                        index = 0;
                        format_content = RenderFormat.Content | RenderFormat.ThinFrame;
                        foreach (string con in row)
                        {
                            List<LogEntry.StringWithFormat> str_and_format_vec = LogEntry.GetFormatedString(con);
                            bool isVector = str_and_format_vec.Count > 1;
                            try
                            {
                                if (isVector == true)
                                {
                                    RenderItem(graphics, format_content, str_and_format_vec, new PointF(location.X + columnWidth[index], location.Y + realSize.Height), new SizeF(columnWidth[index+1] - columnWidth[index], maxHeight));
                                }
                                else
                                {
                                    RenderItem(graphics, format_content, con, new PointF(location.X + columnWidth[index], location.Y + realSize.Height), new SizeF(columnWidth[index+1] - columnWidth[index], maxHeight));
                                }
                            }
                            catch (Exception)
                            {
                            }
                            ++index;
                        }
                    }
                    realSize.Height += maxHeight;
                }
                // Once PrintedIndex advances, the next call draws the next row; that call's
                // location sets where the row goes, since no position is kept here.
                ++showTable.PrintedIndex;

                if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
                {
                    // The same closing frame as for lists, at least as tall as the caller asked.
                    if (realSize.Height < size.Height)
                    {
                        RenderItem(graphics, format, "", location, size);
                    }
                    else
                    {
                        RenderItem(graphics, format, "", location, realSize);
                    }
                }
                return realSize;
            }

            // Any other content type gets only the format's bar and frames over the resolved size,
            // and a zero size is returned.
            if ((HasRendererFormat(format, RenderFormat.DryRun) == false))
            {
                RenderItem(graphics, format, "", location, realSize);
            }

            return new SizeF();
        }
    }

}
