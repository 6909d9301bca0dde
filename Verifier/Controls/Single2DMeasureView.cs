/*
 * Shows one two-dimensional symbol verification result from a scan document as a scrollable
 * WinForms view, and prints a screen capture of it. The constructor widens the designer layout for
 * screens wider than 1280 pixels and stores the size below which the outer panel scrolls, which
 * SizeChanged then uses. Load subscribes to the owner document's comment, configuration and title
 * events and calls Reload. Reload takes the Scan2DResult from the document into _scanresult and
 * fills from it the grade rows, both parameter lists, the rebuilt deviation tabs, the code word
 * list and the comment tab. PrintCaptureScreen draws the view into _memoryImage and prints one
 * landscape page whose handler adds header texts from the same _scanresult, so Reload must have
 * run first. Dispose detaches the document events and frees the bitmap and the image list.
 */
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Verifier.SymbolResult;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Hosts all result controls inside panelView, which sits in the auto-scrolling panel1.
    /// InitializeComponent creates the controls, but the error list, detail table, graphs,
    /// histograms, grading panel, database panel and comment control are put into tab pages only
    /// when Reload or ReloadComment runs.
    /// </summary>
    internal class Single2DMeasureView: ViewBase, IView
    {
        /// <summary>
        /// Each named flag is a single bit, so flags can be combined with bitwise OR. The four
        /// compound members each pair BorderLine or MidLine with TwoPoint or SlopeIntercept:
        /// BorderLine_TwoPoint is 0x01 | 0x04 = 0x05 and MidLine_SlopeIntercept is 0x02 | 0x08 =
        /// 0x0A.
        /// </summary>
        internal enum EGridType 
        { 
            /// <summary>
            /// Unknown carries no bit, so a test such as (value &amp; flag) != 0 is false for it
            /// against every other member.
            /// </summary>
            Unknown = 0,
            BorderLine = 0x00000001,
            MidLine = 0x00000002,
            TwoPoint = 0x00000004,
            SlopeIntercept = 0x00000008,
            CenterPointsXY = 0x00000010,
            CenterPointsPolar = 0x00000020,
            BorderLine_TwoPoint = BorderLine | TwoPoint,
            BorderLine_SlopeIntercept = BorderLine | SlopeIntercept,
            MidLine_TwoPoint = MidLine | TwoPoint,
            MidLine_SlopeIntercept = MidLine | SlopeIntercept
        }

        #region Private Fields

        /// <summary>
        /// The data image.
        /// </summary>
        private Bitmap _memoryImage;

        /// <summary>
        /// The result currently shown by the view. Reload sets it from the owner document, and the
        /// fill code, UpdateResultImage, ReloadComment and the print-page handler all read it. It
        /// is null when the mapped result is null or is not a Scan2DResult.
        /// </summary>
        private Scan2DResult _scanresult;
        /// <summary>
        /// Width and height that panel1 must reach before panelView is docked to fill it. The
        /// height stays at the designer minimum, while the constructor recomputes the width when
        /// the screen is wider than 1280 pixels.
        /// </summary>
        private Size _scrollSize;

        /// <summary>
        /// Owned by this view and disposed in Dispose; it is only assigned to the code word list to
        /// set that list's row height.
        /// </summary>
        private ImageList _headerHeightListViewImageList;

        /// <summary>
        /// Compared with PrintToPreview in the print-page handler to decide whether the
        /// printable-area offset is added to the drawing origin.
        /// </summary>
        private System.Drawing.Printing.PrintAction _printAction;

        #endregion

        #region View Members

        /// <summary>
        /// Hidden from the designer property grid; the view always reports itself as a graphic
        /// view.
        /// </summary>
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            get
            {
                return ViewTypes.Graphic;
            }
        }

        /// <summary>
        /// Setting this only stores the reference and refreshes no control. The next Reload
        /// replaces it whenever the owner document is a ScanDocument or IndividualScanDocument.
        /// </summary>
        public Scan2DResult ScanResult
        {
            get
            {
                return _scanresult;
            }
            set
            {
                _scanresult = value;
            }
        }

        #endregion  

        #region Constructor

        /// <summary>
        /// Builds the designer layout, then scales it once for the primary screen width. Nothing
        /// here reads the document; the Load handler reads it first.
        /// </summary>
        public Single2DMeasureView()
        {
            // Must run first, since every control read or resized below is created here.
            InitializeComponent();
            // The designer MinimumSize is kept as the scroll threshold and then cleared, so the
            // panel can shrink below it inside the scrolling outer panel; SizeChanged compares
            // against this size to choose between docking and fixed size.
            _scrollSize = new Size(
                this.panelView.MinimumSize.Width, this.panelView.MinimumSize.Height);
            this.panelView.MinimumSize = new Size(0, 0);
            _headerHeightListViewImageList = new ImageList();
            // A 1-pixel-wide, 18-pixel-high small image list only forces a taller row height in
            // the code word list; no image is ever drawn.
            _headerHeightListViewImageList.ImageSize = new Size(1, 18);
            _headerHeightListViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            listViewCodeWord.SmallImageList = _headerHeightListViewImageList;

            //根据分辨率调整界面控件大小,主要以宽度1280为基础进行放大
            int width = 1280;
            // If reading the primary screen throws, the 1280 default stays, which gives a factor
            // of 1.0 and skips all scaling.
            try
            {
                width = Screen.PrimaryScreen.Bounds.Width;
            }
            catch
            { }

            // The layout is designed for a 1280-pixel-wide screen and only ever grows: at 1920 the
            // factor is 1.5 and widths are multiplied by it, while at 1280 or less nothing is
            // resized.
            float koef_width = (float)width / 1280.0f;
            // At exactly 1280 pixels scaling is skipped as well, because the factor must be
            // strictly greater than 1.
            if (koef_width > 1.0f)
            {
                // Layout is suspended on every container touched so the many SetBounds calls below
                // do not each trigger a layout pass; the matching ResumeLayout calls come at the
                // end of this block.
                this.SuspendLayout();
                panel1.SuspendLayout();
                panelView.SuspendLayout();
                tabControlTraditionalandError.SuspendLayout();
                symbologyContent.SuspendLayout();

                //control the panelView
                panelView.Width = (int)(panelView.Width * koef_width);
                // The outer scroll panel is widened by the same factor as panelView, so both keep
                // their designer width ratio; in the designer both are 1034 pixels wide.
                panel1.Width = (int)(panel1.Width * koef_width);

                //control the control of this form
                this.Width = (int)(this.Width * koef_width);
                // The caption is stretched to the new right edge of the view rather than scaled,
                // so it always ends flush with the widened control.
                labelCaption.Width = this.Width - labelCaption.Left;

                // location_x starts as the left edge of the symbol box. Every control in the left
                // column is placed at this x position so the column stays flush, and the variable
                // is reused for the right-hand value labels further down.
                Point pt = new Point();
                pt = textSymbol.Location;
                int location_x = pt.X;
                // This scaled width is reused for all grade rows below so the left column stays
                // aligned with the symbol box.
                int obj_width = (int)(koef_width * textSymbol.Width);
                textSymbol.SetBounds(pt.X, textSymbol.Location.Y, obj_width, textSymbol.Height);
                // With the designer values and a factor of 1.5, the symbol box becomes (int)(1.5 ×
                // 244) = 366 pixels wide at x = 3, so the symbology strip below is placed at 3 +
                // 366 + 10 = 379.
                int exactly_width = (int)(koef_width * symbologyContent.Width);
                // The symbology strip starts 10 pixels to the right of the symbol box and is
                // scaled on its own width.
                symbologyContent.SetBounds(location_x + obj_width + 10, symbologyContent.Location.Y,  exactly_width , symbologyContent.Height);

                // Grade rows keep their own y position and height; only their x and width change,
                // so the designer's vertical spacing between the rows stays the same.
                evaluationgradeDecode.SetBounds(location_x, evaluationgradeDecode.Location.Y, obj_width, evaluationgradeDecode.Height);
                evaluationgradeSymbolcontrast.SetBounds(location_x, evaluationgradeSymbolcontrast.Location.Y, obj_width, evaluationgradeSymbolcontrast.Height);
                evaluationgradeUnUsedErrorCorrection.SetBounds(location_x, evaluationgradeUnUsedErrorCorrection.Location.Y, obj_width, evaluationgradeUnUsedErrorCorrection.Height);
                evaluationgradeModulation.SetBounds(location_x, evaluationgradeModulation.Location.Y, obj_width, evaluationgradeModulation.Height);
                evaluationgradeANU.SetBounds(location_x, evaluationgradeANU.Location.Y, obj_width, evaluationgradeANU.Height);
                evaluationgradeGNU.SetBounds(location_x, evaluationgradeGNU.Location.Y, obj_width, evaluationgradeGNU.Height);
                evaluationgradeFPD.SetBounds(location_x, evaluationgradeFPD.Location.Y, obj_width, evaluationgradeFPD.Height);

                // Caption labels are scaled on their own widths, so at 1.5 the SRP label grows
                // from 172 to 258 pixels and the selected-grade label from 182 to 273.
                obj_width = (int)(koef_width * labelScanReflectanceProfileClass.Width);
                labelScanReflectanceProfileClass.SetBounds(location_x ,labelScanReflectanceProfileClass.Location.Y,
                    obj_width, labelScanReflectanceProfileClass.Height);

                obj_width = (int)(koef_width * labelSelectedGrade.Width);
                labelSelectedGrade.SetBounds(location_x, labelSelectedGrade.Location.Y,
                    obj_width, labelSelectedGrade.Height);

                // The value label fills whatever remains of the left column after the scaled
                // caption label, so label plus value always equal the symbol box width.
                obj_width = textSymbol.Width - labelSelectedGrade.Width;

                // The value label starts directly after its caption label, at the caption's left
                // edge plus its scaled width.
                location_x = labelSelectedGrade.Left + labelSelectedGrade.Width;
                textSelectedGrade.SetBounds(location_x, textSelectedGrade.Location.Y,
                    obj_width, textSelectedGrade.Height);


                // At a factor of 1.5 the SRP value gets 366 - 258 = 108 pixels and starts at 3 +
                // 258 = 261; the selected-grade value gets 366 - 273 = 93 pixels starting at 276.
                obj_width = textSymbol.Width - labelScanReflectanceProfileClass.Width;

                location_x = labelScanReflectanceProfileClass.Left + labelScanReflectanceProfileClass.Width;
                textScanReflectanceProfileClass.SetBounds(location_x, textScanReflectanceProfileClass.Location.Y,
                    obj_width, textScanReflectanceProfileClass.Height);

                // The deviation tabs move to the left edge of the symbology strip, so both share
                // one column; at 1.5 they start at 379 and become (int)(1.5 × 495) = 742 pixels
                // wide.
                obj_width = (int)(koef_width * tabControlDeviation.Width);
                tabControlDeviation.SetBounds(symbologyContent.Left, tabControlDeviation.Location.Y,
                    obj_width, tabControlDeviation.Height);

                // The result image stretches from its own left edge to the right edge of the
                // deviation tabs, so it follows both column widths.
                resultImageControl.Width = tabControlDeviation.Left + tabControlDeviation.Width - resultImageControl.Left;

                // At 1.5 the result image set just above spans 379 + 742 - 3 = 1118 pixels. The
                // right-hand tab control is scaled on its own width, from 276 to 414 pixels, and
                // is placed at 379 + 742 + 5 = 1126.
                obj_width = (int)(koef_width * tabControlTraditionalandError.Width);
                // The right-hand tab control is placed 5 pixels right of the deviation tabs.
                location_x = tabControlDeviation.Left + tabControlDeviation.Width + 5; ;
                tabControlTraditionalandError.SetBounds(location_x, tabControlTraditionalandError.Location.Y, obj_width , tabControlTraditionalandError.Height);

                // The first parameter list starts at the deviation tabs' left edge; at 1.5 it
                // becomes (int)(245 × 1.5) = 367 pixels wide.
                obj_width = (int)(koef_width * listViewOptionalParameter.Width);
                listViewOptionalParameter.SetBounds(tabControlDeviation.Left, listViewOptionalParameter.Location.Y,
                    obj_width, listViewOptionalParameter.Height);

                // The second parameter list takes the rest of the deviation tab width after the
                // first list and a 5-pixel gap.
                obj_width = tabControlDeviation.Width - 5 - listViewOptionalParameter.Width;
                // At 1.5 the second list gets 742 - 5 - 367 = 370 pixels and starts at 379 + 367 +
                // 5 = 751, so the two lists and their gap together span the deviation tab width.
                location_x = tabControlDeviation.Left + listViewOptionalParameter.Width + 5;
                listViewOptionalParameterSet2.SetBounds(location_x, listViewOptionalParameter.Location.Y,
                    obj_width, listViewOptionalParameter.Height);
                // Column widths keep the designer proportions of a 235-pixel list: 90, 42, 64 and
                // 29 pixels. With a list scaled to 470 pixels the name column becomes 180 and the
                // grade column 58.
                int a_width = 235;
                // The integer cast truncates: with the 367-pixel list at 1.5 the name columns get
                // (int)(90 / 235 × 367) = 140 pixels. Both lists derive their columns from the
                // first list's width, so the second list gets the same column widths even though
                // it is wider.
                obj_width = (int)(90f / a_width * listViewOptionalParameter.Width);
                columnHeaderName.Width = obj_width;
                columnHeaderNameSet2.Width = obj_width;
                // Value columns of both lists: (int)(42 / 235 × 367) = 65 pixels at 1.5.
                obj_width = (int)(42f / a_width * listViewOptionalParameter.Width);
                columnHeaderValue.Width = obj_width;
                columnHeaderValueSet2.Width = obj_width;
                // MIN/MAX columns: 64 / 235 × 367 = 99.95, truncated to 99 pixels at 1.5.
                // columnHeader3 is the MIN/MAX column of the second list.
                obj_width = (int)(64f / a_width * listViewOptionalParameter.Width);
                columnHeaderMinMax.Width = obj_width;
                columnHeader3.Width = obj_width;
                // Grade columns: (int)(29 / 235 × 367) = 45 pixels at 1.5.
                obj_width = (int)(29f / a_width * listViewOptionalParameter.Width);
                columnHeaderGrade.Width = obj_width;
                columnHeaderGradeSet2.Width = obj_width;


                //second step: resize the middle size for 1600
                koef_width = width / 1600.0f;
                // This second factor is above 1 only for screens wider than 1600 pixels. At 1920
                // it is 1.2 and is applied to the code word columns, which the first step left
                // alone.
                if (koef_width > 1.0f)
                {
                    // At 1.2 the two 85-pixel code word columns become 102 pixels and the 70-pixel
                    // modulation column becomes 84.
                    obj_width = (int)(koef_width * columnHeaderCW.Width);
                    columnHeaderCW.Width = obj_width;
                    obj_width = (int)(koef_width * columnHeaderDecodedCW.Width);
                    columnHeaderDecodedCW.Width = obj_width;
                    obj_width = (int)(koef_width * columnHeaderModulation.Width);
                    columnHeaderModulation.Width = obj_width;

                    //scrollsize
                    _scrollSize.Width = resultImageControl.Width + (int)(300f * koef_width);
                }
                else
                {
                    // For screen widths from 1281 to 1600 the scroll threshold gets a fixed
                    // 300-pixel margin beyond the result image. Above 1600 the margin is scaled
                    // instead: at 1920 the branch above gives 1118 + (int)(300 × 1.2) = 1478.
                    _scrollSize.Width = resultImageControl.Width + 300;
                }

                // ResumeLayout(false) re-enables layout without forcing an immediate layout pass,
                // so the bounds set above are not recomputed here.
                tabControlTraditionalandError.ResumeLayout(false);
                symbologyContent.ResumeLayout(false);
                panel1.ResumeLayout(false);
                panelView.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        }

        #endregion

        #region View Core

        /// <summary>
        /// OwnerDocument is used here without a null check, so it must be assigned before the
        /// control is loaded. Dispose removes the three handlers again.
        /// </summary>
        private void Single2DMeasureView_Load(object sender, EventArgs e)
        {
            OwnerDocument.CommentModified += OwnerDocument_CommentModified;
            OwnerDocument.ConfigurationChanged += OwnerDocument_ConfigurationChanged;
            OwnerDocument.TitleModified += OwnerDocument_TitleModified;
            // The first fill of the view happens here, after the subscriptions, so later changes
            // to the document also reach the view.
            Reload();
        }

        /// <summary>
        /// 改变画面大小
        /// </summary>
        private void Single2DMeasureView_SizeChanged(object sender, EventArgs e)
        {
            // The inner panel fills the outer panel only when both dimensions reach the stored
            // threshold; otherwise it keeps a fixed size and the outer panel scrolls.
            if ((panel1.Width >= _scrollSize.Width)
                && (panel1.Height >= _scrollSize.Height))
            {
                // Filling lets panelView follow panel1 in both directions without scroll bars.
                panelView.Dock = DockStyle.Fill;
            }
            else
            {
                // Docking is cleared first because a docked panel takes its bounds from the
                // parent. The explicit sizes below would otherwise be overridden, and the anchor
                // keeps the panel at the top-left corner.
                panelView.Dock = DockStyle.None;
                panelView.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                if (panel1.Width >= _scrollSize.Width)
                {
                    // When only the width fits, the panel is narrowed by the vertical scroll bar
                    // and a 5-pixel margin so no horizontal scroll bar appears as well.
                    panelView.Width = panel1.Width - SystemInformation.VerticalScrollBarWidth - 5;
                    // The height is pinned at the threshold, so panel1 scrolls vertically only.
                    panelView.Height = _scrollSize.Height;
                }
                else if (panel1.Height >= _scrollSize.Height)
                {
                    // In the mirror case the width is pinned at the threshold and the height
                    // shrinks by the horizontal scroll bar height plus 5 pixels, so panel1 scrolls
                    // horizontally only.
                    panelView.Height = panel1.Height - SystemInformation.HorizontalScrollBarHeight - 5;
                    panelView.Width = _scrollSize.Width;
                }
                else
                {
                    // Neither dimension fits, so both are shrunk from the threshold. With the
                    // unscaled threshold of 1000 × 527 and 17-pixel scroll bars, the panel becomes
                    // 978 × 505.
                    panelView.Height = _scrollSize.Height - SystemInformation.HorizontalScrollBarHeight - 5;
                    panelView.Width = _scrollSize.Width - SystemInformation.VerticalScrollBarWidth - 5;
                }
                // Scroll positions are reset to zero before the panel is placed at (0, 0), so the
                // absolute position set below is not offset by an old scroll value.
                if (panel1.HorizontalScroll.Visible)
                {
                    panel1.HorizontalScroll.Value = 0;
                }
                if (panel1.VerticalScroll.Visible)
                {
                    panel1.VerticalScroll.Value = 0;
                }
                // SetBounds keeps the sizes chosen above and only moves the panel to the top-left
                // corner of panel1.
                panelView.SetBounds(0, 0, panelView.Width, panelView.Height);
            }

        }

        /// <summary>
        /// A title change refreshes only the caption; the rest of the view is left as it is.
        /// </summary>
        private void OwnerDocument_TitleModified(Object sender, DocumentEventArgs e)
        {
            // The event argument names the changed document; events that name any other document
            // are ignored.
            if (e.Document == OwnerDocument)
            {
                ReloadTitel();
            }
        }

        /// <summary>
        /// Handles the ConfigurationChanged event of the OwnerDocument
        /// 翻译大量的控件，可能非常消耗时间！
        /// </summary>
        private void OwnerDocument_ConfigurationChanged(Object sender, DocumentEventArgs e)
        {
            // A configuration change rebuilds the whole view through Reload, which also
            // retranslates every control and recreates the deviation tabs.
            if (e.Document == OwnerDocument)
            {
                Reload();
            }
        }

        /// <summary>
        /// Handles the CommentModified event of the OwnerDocument
        /// </summary>
        private void OwnerDocument_CommentModified(Object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                //得到操作数据
                string str_action = e.ActionString;
                // Only comment changes reload the comment tab; the title is refreshed for every
                // modification because its unsaved marker can change with any edit.
                if (str_action.StartsWith("Comment"))
                {
                    this.ReloadComment();
                }

                this.ReloadTitel();
            }
        }


        /// <summary>
        /// Captures panelView into a bitmap and prints it on one landscape page using the stored
        /// printer and page settings. Any exception is logged and not passed to the caller.
        /// </summary>
        public void PrintCaptureScreen()
        {
            try
            {
                // The print language setting is switched here and always restored in the finally
                // block, even when printing fails.
                BasicFunctions.SetPrintLanguageSetting();
                // A new PrintDocument is made for each call. ReadSetting runs before
                // MyPrinterSetting is read, and ReadPageSetting gets the document by ref only
                // after its printer settings are assigned.
                PrintDocument mDocument = new PrintDocument();
                
                PrinterSettingHelper.ReadSetting();
                mDocument.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref mDocument);
                
                // The view is repainted first so the captured bitmap shows the current state.
                Refresh();

                // When the whole view fits in the outer panel, the capture uses the outer panel
                // size; otherwise it uses the full view size, so scrolled-away parts are included.
                if (panel1.Width >= panelView.Width
                    && panel1.Height >= panelView.Height)
                {
                    // DrawToBitmap renders panelView into the given rectangle. Here the rectangle
                    // has panel1's size, which in this branch is at least as large as panelView in
                    // both directions.
                    _memoryImage = new Bitmap(panel1.Width, panel1.Height);
                    Rectangle rect = new Rectangle(0, 0, panel1.Width, panel1.Height);
                    panelView.DrawToBitmap(_memoryImage, rect);
                }
                else
                {
                    // Here the bitmap has panelView's full size, so parts of it scrolled out of
                    // panel1 are still drawn.
                    _memoryImage = new Bitmap(panelView.Width, panelView.Height);
                    Rectangle rect = new Rectangle(0, 0, panelView.Width, panelView.Height);
                    panelView.DrawToBitmap(_memoryImage, rect);
                }
                // The document title names the print job; the page handler adds a .tws extension
                // only to the name it prints on the page.
                string file_name = OwnerDocument.Title;
                mDocument.DocumentName = file_name;
                // The handler is attached only to this local document. It reads _memoryImage and
                // _scanresult from the fields, so both must be set before Print is called.
                mDocument.PrintPage += new PrintPageEventHandler(printDocumentCaptureScreen_PrintPage);
                // Landscape is set on the default page settings, which the handler reads through
                // e.PageSettings to swap the printable area. OriginAtMargins moves the drawing
                // origin to the margin corner, which the handler's transform then offsets.
                mDocument.DefaultPageSettings.Landscape = true;
                mDocument.OriginAtMargins = true;
                // Print raises PrintPage for each page before it returns. The handler never sets
                // HasMorePages, so exactly one page is produced.
                mDocument.Print();


                // The print event is still logged with an empty mapping when the document is not a
                // scan document or the mapping cannot be formatted.
                string scanresMapping = "";
                try
                {
                    // The as-cast gives null for documents that are not a ScanDocument, and the
                    // resulting exception is swallowed, which leaves the mapping text empty.
                    scanresMapping = Functions.FormatGUID((OwnerDocument as ScanDocument).ScanResultMapping);
                }
                catch
                {
                }
                // The print event is reported with the printer name, the job name marked as a
                // screen capture, and the mapping text, which may be empty.
                VrfDataServerDllClient.startWritePrintEventThread(mDocument.PrinterSettings.PrinterName, mDocument.DocumentName + " (screen capture)", scanresMapping);
            }
            catch (Exception ex)
            {
                // Errors go only to the debug log; the language setting is still restored by the
                // finally block.
                Debugging.DebugTranswin32("Printing error: " + ex.ToString());
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
            }
        }

        /// <summary>
        /// Draws the single printed page: a two-column header with measurement and contact texts,
        /// the captured bitmap scaled to the margin width, and a bottom row with comments on the
        /// left and the file name on the right.
        /// </summary>
        void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e)
        {
            //获取实际的可打印区域(移动边界到了0，0)
            RectangleF pa = e.PageSettings.PrintableArea;
            // The printable area is reported in portrait orientation; in landscape its X/Y and
            // width/height are swapped so it matches the page as printed.
            RectangleF paa = new RectangleF(
                e.PageSettings.Landscape ? pa.Y : pa.X, 
                e.PageSettings.Landscape ? pa.X : pa.Y,
                e.PageSettings.Landscape ? pa.Height : pa.Width,
                e.PageSettings.Landscape ? pa.Width : pa.Height
                );

            // The printable-area offset is only added for preview, where drawing starts at the
            // paper corner instead of the printable origin; with OriginAtMargins on, the margin
            // offset is subtracted for both.
            e.Graphics.TranslateTransform(
                (_printAction == PrintAction.PrintToPreview ? paa.X : 0) - e.MarginBounds.X,
                (_printAction == PrintAction.PrintToPreview ? paa.Y : 0) - e.MarginBounds.Y
                );

            // MarginBounds and PrintableArea are both in hundredths of an inch, so they can be
            // intersected directly.
            RectangleF rectMargin = (RectangleF)(e.MarginBounds);
            // Drawing is limited to the part of the margins that the printer can actually print.
            rectMargin.Intersect(paa);
            // The casts drop fractional parts, so the rectangle can be up to one unit smaller than
            // the intersection on each side.
            Rectangle marginRect = new Rectangle(
                (int)rectMargin.X,
                (int)rectMargin.Y,
                (int)rectMargin.Width,
                (int)rectMargin.Height);

            // The first three receive their texts from CreateCaptureScreenPrintingTexts through
            // ref parameters; an empty text means that part is skipped below.
            string strMeasureInfo = "";
            string strContactInfo = "";
            string strComments = "";
            string fileName = "";

            // One 12-point Arial font is used for every text drawn on the page.
            Font printFont = new Font("Arial", 12);
           
            bool hasNextPage = false;
            // Both the software version and the contact block are always requested; the next-page
            // flag is filled but this page handler never sets HasMorePages.
            CreateCaptureScreenPrintingTexts(ref strMeasureInfo, ref strContactInfo, ref strComments, ref hasNextPage, _scanresult, OwnerDocument.Administrative, OwnerDocument.Comment,true,true);

            // Measurement info goes in the left half and contact info starts at the horizontal
            // middle; the header height is the taller of the two.
            int nTopOffset =  marginRect.Top + 5 ;
            // nHeaderRightHeight receives the measurement block's height and nHeaderLeftHeight the
            // contact block's height; only the larger of the two is used.
            int nHeaderRightHeight = 0;
            int nHeaderLeftHeight = 0;
            if (strMeasureInfo.Length > 0)
            {
                e.Graphics.DrawString(strMeasureInfo, printFont, Brushes.Black, marginRect.Left, nTopOffset);
                // TextRenderer measures the block against the page's Graphics, and the height it
                // returns decides where the image starts.
                Size sfLeft = TextRenderer.MeasureText(e.Graphics, strMeasureInfo, printFont);
                nHeaderRightHeight = sfLeft.Height;
            }
            if (strContactInfo.Length > 0)
            {
                nHeaderLeftHeight = TextRenderer.MeasureText(e.Graphics, strContactInfo, printFont).Height;
                e.Graphics.DrawString(strContactInfo, printFont, Brushes.Black, marginRect.Left + marginRect.Width / 2, nTopOffset);
            }
            
            // With a top margin of 100 and header blocks 60 and 80 high, the offset goes from 105
            // to 185, then to 190 after the 5-unit gap.
            nTopOffset += Math.Max(nHeaderRightHeight, nHeaderLeftHeight);
            nTopOffset = Math.Max(nTopOffset, marginRect.Top);
            nTopOffset += 5;

            //for image and captions
            int nQuartWidth = marginRect.Width;
            // The image gets the full margin width and the height left below the header, then is
            // shrunk on one axis to keep its aspect ratio. A 1000×500 capture on an 800-pixel
            // width becomes 800×400.
            int nLeftCaptionHeight = marginRect.Bottom - nTopOffset;

            try
            {
                // The ratio is the capture's width over its height. A landscape or square capture
                // keeps the full margin width and derives its height. A portrait one keeps the
                // available height and derives its width: 500 × 1000 with 600 available gives a
                // width of 300.
                float rateForImage = (float)_memoryImage.Width / (float)_memoryImage.Height;
                if (rateForImage >= 1.0f)
                {
                    nLeftCaptionHeight = (int)((float)nQuartWidth / rateForImage);
                }
                else
                {
                    nQuartWidth = (int)((float)nLeftCaptionHeight * rateForImage);
                }

                // Any failure in drawing the image, such as no captured bitmap, is ignored so the
                // text parts still print.
                e.Graphics.DrawImage(_memoryImage, marginRect.Left , nTopOffset, nQuartWidth, nLeftCaptionHeight);
            }
            catch
            {
            }
            // The text below the image starts where the image ends, but never below the bottom
            // margin.
            nTopOffset = Math.Min(nTopOffset + nLeftCaptionHeight , marginRect.Bottom);

            // Without comments no box is drawn here, but the file name box to the right is still
            // printed.
            if (strComments.Length > 0)
            {
                // Comments are printed in an 80-pixel-high box on the left half; text that does
                // not fit is cut off.
                Rectangle rectCommentsPrint = new System.Drawing.Rectangle(
                    marginRect.Left,
                    nTopOffset + 5,
                    marginRect.Width / 2,
                    80);
                // DrawString with a layout rectangle wraps the text at the box width and does not
                // draw text beyond its 80-unit height.
                e.Graphics.DrawString(
                    strComments,
                    printFont,
                    Brushes.Black,
                    rectCommentsPrint);
            }

            // The printed name comes from the document title, not from a file path.
            fileName = OwnerDocument.Title;
            // The file name always gets the ".tws" extension on the printout, even when the title
            // has none.
            if ( !fileName.EndsWith( ".tws" ) )
            {
                // A title of Result1 prints as Result1.tws, while Result1.tws stays as it is. The
                // test is case-sensitive, so Result1.TWS prints as Result1.TWS.tws.
                fileName += ".tws";
            }

            // A default StringFormat lets the file name wrap inside its rectangle, like the
            // comment box.
            StringFormat strFormat = new StringFormat();
            // The file name box starts 5 units right of the margin middle, at the same height as
            // the comment box, and is half the margin width wide.
            Rectangle rectCaseNRun = new System.Drawing.Rectangle(
                marginRect.Left + marginRect.Width / 2 + 5,
                nTopOffset + 5,
                marginRect.Width / 2,
                80);
            e.Graphics.DrawString(fileName,
                                  printFont,
                                  Brushes.Black,
                                  rectCaseNRun,
                                  strFormat);
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Copies the result and all of its overlay data into resultImageControl. Reload calls it
        /// only inside the block where _scanresult is non-null.
        /// </summary>
        private void UpdateResultImage()
        {
            if (resultImageControl != null)
            {
                // Clear runs before any data of the new result is assigned.
                resultImageControl.Clear();
            }
            // MeasureResult is assigned before the module size and the overlay properties below.
            resultImageControl.MeasureResult = _scanresult;
            try
            {
                string str_aperture = _scanresult.Aperture;
                // A comma decimal separator is turned into a dot before parsing with the result
                // culture; any parse failure leaves the previous module size in place.
                str_aperture = str_aperture.Replace(',', '.');
                // Int32.Parse accepts only whole numbers. "5" gives 5 × 25.4 = 127.0, while "5.5"
                // or a null aperture throws and keeps the earlier ModuleSize.
                int n_aperture =  Int32.Parse(str_aperture, ResultNode.Culture);
                // The aperture number is multiplied by 25.4 to give the module size value.
                float fmm = (float)n_aperture  * 25.4f ;
                resultImageControl.ModuleSize = fmm;
            }
            catch
            {
            }
            // Each overlay property is copied straight from the result, so a null overlay in the
            // result is assigned as null.
            resultImageControl.CenterGrid = _scanresult.CenterGrid;
            resultImageControl.ErrorModulePoints = _scanresult.ErrorModulePoints;
            resultImageControl.WarningModulePoints = _scanresult.WarningModulePoints;
            resultImageControl.CenterPoints = _scanresult.CenterPoints;
            resultImageControl.IdealGrid = _scanresult.IdealGrid;
            resultImageControl.BorderGrid = _scanresult.BorderGrid;
            resultImageControl.QuietZone = _scanresult.QuietZoneRegion;
            resultImageControl.ImageBinarize = _scanresult.BinarizedImage;
            resultImageControl.ModulePoints = _scanresult.MatrixModulePoints;
            resultImageControl.ImageScan = _scanresult.ScanImage;
        }

        /// <summary>
        /// Builds the tolerance text from optional limit strings. "-5" and "5" with "%" give
        /// "-5%/+5%"; only a minimum gives "min 5%"; only a maximum "max 5%"; neither gives a
        /// single space so the list cell is not empty.
        /// </summary>
        private string CreateTolerance(
            string paraMin,
            string paraMax,
            string suffix)
        {
            string strTolerance = "";
            // When both limits are given, "2" and "8" with "%" give "2%/8%", and "-8" and "-2"
            // give "-8%/-2%" because the maximum is negative. Empty strings count as given, so ""
            // and "" with "%" give "%/%".
            if ((paraMin != null) && (paraMax != null))
            {

                // A plus sign is added to the maximum only when the minimum is negative and the
                // maximum is not, so a symmetric range reads as ±.
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    strTolerance = paraMin + suffix + "/+" + paraMax + suffix;
                }
                else
                {
                    strTolerance = paraMin + suffix
                        + "/" + paraMax + suffix;
                }
            }
            else if ((paraMin != null) && (paraMax == null))
            {
                strTolerance = "min";
                strTolerance += (" " + paraMin + suffix);
            }
            else if ((paraMax != null) && (paraMin == null))
            {
                strTolerance = "max";
                strTolerance += (" " + paraMax + suffix);
            }
            else
            {
                strTolerance = " ";
            }
            return strTolerance;
        }

        /// <summary>
        /// Returns the article database text for its tab, or an empty string when there is no
        /// result, no lookup result, or the lookup status is exactly Active; isError is set only
        /// when text is returned.
        /// </summary>
        private string CreateADBInfo(ref bool isError)
        {
            // Without a result there is no text, and Reload then adds no database tab.
            if (_scanresult == null)
            {
                return String.Empty;
            }

            // A lookup status equal to ResultStatus.None also gives no text.
            if ((_scanresult.ADBResult == null) ||
                 (_scanresult.ADBResult.ResultStati == ResultStatus.None)
            )
            {
                return String.Empty;
            }

            StringBuilder bldADB = new StringBuilder();
            // The text starts with the translated lookup label and a colon, for example "Article
            // look up: Found" followed by CRLF.
            bldADB.AppendFormat("{0}: ", Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));

            // Every lookup result other than NotFound is reported as found.
            if (_scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
            {
                bldADB.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found")));
            }
            else
            {
                bldADB.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.Found", "Found")));
            }

            // A lookup grade of zero marks the database tab as an error.
            isError = (_scanresult.ADBResult.Grade == 0.0f);

            // The description line is added only when the first data set has one; its label comes
            // from the GWW data set and falls back to the translated "Description".
            if ((_scanresult.ADBResult.Datasets.Count > 0) &&
                !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
            {
                //find the title in the subdataset first
                bldADB.Append(string.Format("{0}: ",
                    string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? 
                    Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description") : _scanresult.ADBResult.DatasetGWW.DescriptionLabel));
                // The description always comes from the first data set, while its label comes from
                // DatasetGWW.
                bldADB.Append(_scanresult.ADBResult.Datasets[0].Description);
            }

            return bldADB.ToString();
        }

        #endregion
        /// <summary>
        /// Fills the three printout texts through ref parameters: measurement info, contact info
        /// and comments. Empty or null administrative fields are left out with their separators.
        /// </summary>
        private void CreateCaptureScreenPrintingTexts(
            ref string measureInfo, ref string contactInfo, ref string comments,
            ref bool hasNextPage, ResultNode result, AdministrativeData adminData, Device.CommentData commentData,
            bool versionPrinted, bool companyPrinted)
        {
            // All texts are built in locals and written to the ref parameters only at the end, so
            // an exception on the way leaves the caller's strings as they were; hasNextPage, in
            // contrast, is set directly.
            string strMeasureInfo = string.Empty;
            string strContactInfo = string.Empty;
            string strComments = string.Empty;
            string str = string.Empty;

            if (versionPrinted)
            {
                if (adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
                {
                    // When printed, the software version is the first line of the contact block.
                    strContactInfo = strContactInfo + adminData.SoftwareVersion + "\n";
                }
            }

            if (companyPrinted)
            {
                // The contact block has up to four lines: contact; department and company; street,
                // city and country; and note. Each field is added with its separator only when it
                // is non-empty.
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    strContactInfo = strContactInfo + adminData.Contact + "\n";
                }
                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    // Department ends with ", " and no line break, so with department "QA" and no
                    // company the text "QA, " is followed directly by the street on the same line.
                    strContactInfo = strContactInfo + adminData.Department + ", ";
                }
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    strContactInfo = strContactInfo + adminData.Company + "\n";
                }

                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    strContactInfo = strContactInfo + adminData.Street + ", ";
                }
                if (adminData.City != null && adminData.City != string.Empty)
                {
                    // City ends with a space, so city and country share one line. A city without a
                    // country leaves that line open, and the note follows on it.
                    strContactInfo = strContactInfo + adminData.City + " ";
                }
                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    strContactInfo = strContactInfo + adminData.Country + "\n";
                }

                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    strContactInfo = strContactInfo + adminData.Note + "\n";
                }
            }

            // The device text is built from the serial number before the null check on the result
            // below, so the result must not be null here.
            str = DeviceType.Text(result.SerialNumber);
            if (result != null && result.SWVersion != null)
            {
                // The result's software version is appended in parentheses after "V.".
                str += " (V." + result.SWVersion + ")";
            }
            // The measurement block always starts with the device line and the device serial
            // number line.
            strMeasureInfo = Localizator.Translate("SymbolResult.Text.Device", "Device") + ": " + str + "\n";
            strMeasureInfo = strMeasureInfo +
                Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ": " + result.SerialNumberText + "\n";

            try
            {
                // The aperture is treated as mils and converted to millimetres at 0.0254 mm per
                // mil: "5" gives "5 mil, 0.127 mm". If parsing fails the device text built above
                // is shown as the aperture instead.
                int aLegth = Int32.Parse(result.Aperture);
                // F3 gives three decimals, so an aperture of "10" becomes "10 mil, 0.254 mm".
                float mmaLegth = (float)aLegth * 0.0254f;
                str = aLegth.ToString() + " mil, " + mmaLegth.ToString("F3") + " mm";

                if( result is Scan2DResult )
                {
                    // Only a Scan2DResult adds its light source, using the form requested with
                    // true; the on-screen symbol box passes false.
                    str = str + "/" + (result as Scan2DResult).GetLightSourceString(true);
                }
            }
            catch (Exception)
            {
            }

            strMeasureInfo = strMeasureInfo +
                Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ": " + str + "\n";
            strMeasureInfo = strMeasureInfo +
                Localizator.Translate("SymbolResult.Text.MeasureDate", "Date") + ": " +
                DateTimeFormatHelper.FormatDateAndTime(result.MeasureDateTime) + "\n";

            // When an alias is set, it comes first and the responsible name follows in parentheses
            // with no space, for example alias "op1" and responsible "lab" give "op1(lab)".
            if (adminData != null && adminData.Responsible != null)
            {
                str = adminData.Responsible;

                if (adminData.UserAlias.Length > 0)
                {
                    str = adminData.UserAlias + "(" + str + ")";
                }

                // The responsible line is the last line of the block and has no trailing line
                // break.
                strMeasureInfo = strMeasureInfo + Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ": " + str;
            }

            if ((adminData != null) && (!string.IsNullOrEmpty(adminData.Ordernumber)))
            {
                // Line breaks in the order number and user comment are replaced by " [LF] " so
                // each stays on one printed line.
                str = adminData.Ordernumber.Replace("\n", " [LF] ");
                // The order number line ends with a line break, so a user comment, if there is
                // one, follows on the next line.
                strComments += Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ": " + str + "\n";
            }

            if (commentData != null && commentData.User != null && commentData.User != string.Empty)
            {
                str = commentData.User.Replace("\n", " [LF] ");
                str = Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ": " + str;
                strComments += str;

                // A comment line longer than 60 characters, including its label, sets the
                // next-page flag.
                if (str.Length > 60)
                {
                    // hasNextPage is only written when a user comment exists; otherwise it keeps
                    // the caller's value.
                    hasNextPage = true;
                }
                else
                {
                    hasNextPage = false;
                }
            }

            measureInfo = strMeasureInfo;
            contactInfo = strContactInfo;
            comments = strComments;
        }

        #region IView Members

        /// <summary>
        /// Rebuilds every part of the view from the owner document's current result. It runs on
        /// Load and on every configuration change, and each call recreates the deviation tabs and
        /// refills both parameter lists and the code word list.
        /// </summary>
        public override void Reload()
        {
            // Only scan documents are shown; any other document type leaves the view untouched.
            if (OwnerDocument == null ) return;
            // IDocumentScan lets the document through, but only ScanDocument and
            // IndividualScanDocument supply a result below.
            if (!(OwnerDocument is IDocumentScan)) return;
            if (OwnerDocument is ScanDocument)
            {
                // The as-cast gives null when the mapped result is not a Scan2DResult. The view is
                // then translated and titled, but none of the result parts are refilled.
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

            // The view is hidden while it is rebuilt and shown again at the end, so the many
            // control updates are not painted one by one.
            this.Hide();

            // Translates the control tree first; the explicit Translate calls below then set the
            // texts that depend on the result.
            Localizator.Translate(this);
            ReloadTitel();
            // The symbology strip receives the result even when it is null.
            symbologyContent.ScanResult = _scanresult;

            if (_scanresult != null)
            {
                //Symbol
                string content2Show = string.Empty;

                // Any status other than Good, including Undefined and Average, shows a red symbol
                // box.
                if (_scanresult.StatusLight != ResultLights.Good)
                {
                    textSymbol.ForeColor = System.Drawing.Color.White;
                    textSymbol.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    textSymbol.ForeColor = System.Drawing.Color.White;
                    // A Good status gets a green box with RGB 46, 214, 45; the text is white in
                    // both cases.
                    textSymbol.BackColor = System.Drawing.Color.FromArgb(46,214,45);
                }

                // An undefined status shows the translated status text instead of the numeric
                // grade, which would have no meaning.
                if (_scanresult.StatusLight == ResultLights.Fail)
                {
                    // The translation key is built from the enum name, here
                    // SymbolResult.Text.Light.Fail, and written into content2Show by ref. A
                    // trailing space is then added before the aperture part.
                    Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref content2Show);
                    content2Show = content2Show + " ";
                }
                else
                {
                    if (_scanresult.IsDPM)
                    {
                        content2Show += "DPM ";
                    }
                    // The grade number has one decimal. With DPM, a grade of 3.5, an asterisk, an
                    // aperture of "10" and no light source, the box reads "DPM 3.5", then the
                    // UpperAsteriskSymbol, then "/10".
                    content2Show = content2Show + _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");

                    if (_scanresult.IsGradeWithAsterisk)
                    {
                        content2Show += ResultNode.UpperAsteriskSymbol;
                    }
                }

                if (_scanresult.Aperture != null)
                {
                    content2Show = content2Show + "/" + _scanresult.Aperture;
                }
                // The same short light-source form is requested twice; an empty string adds no
                // separator.
                if (_scanresult.GetLightSourceString(false).Length > 0)
                {
                    content2Show = content2Show + "/" + _scanresult.GetLightSourceString(false);
                }

                textSymbol.Text = content2Show;

                if (_scanresult.SelectedGrade != null)
                {
                    // A null selected grade clears the label instead of keeping the designer
                    // placeholder.
                    this.textSelectedGrade.Text = _scanresult.SelectedGrade;
                }
                else
                {
                    textSelectedGrade.Text = string.Empty;
                }

                //Scan Reflectance Profile Class
                string gradeClass; 
                if (_scanresult.ScanReflectanceProfileClass != null)
                {
                    // The class string is shown as stored, with the same asterisk rule as the
                    // symbol box.
                    gradeClass = _scanresult.ScanReflectanceProfileClass;
                    if (_scanresult.IsGradeWithAsterisk)
                    {
                        gradeClass += ResultNode.UpperAsteriskSymbol;
                    }

                    this.textScanReflectanceProfileClass.Text = gradeClass;
                }
                else
                {
                    this.textScanReflectanceProfileClass.Text = string.Empty;
                }
                // The caption label stays black; only the value is coloured, red for any status
                // other than Good and blue for Good.
                if (_scanresult.StatusLight != ResultLights.Good)
                {
                    this.labelScanReflectanceProfileClass.ForeColor = System.Drawing.Color.Black;
                    this.textScanReflectanceProfileClass.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.labelScanReflectanceProfileClass.ForeColor = System.Drawing.Color.Black;
                    this.textScanReflectanceProfileClass.ForeColor = System.Drawing.Color.Blue;
                }

                // strBld collects errors, warningStr warnings, mainErrStr bold main errors and
                // strInfoMsg info messages. Each kind has its own counter, which is passed to the
                // message formatter as the message's number within its kind.
                StringBuilder strBld = new StringBuilder();
                StringBuilder warningStr = new StringBuilder();
                StringBuilder mainErrStr = new StringBuilder();
                string strInfoMsg = "";

                int nErrorIndex = 0;
                int nWarningIndex = 0;
                int nMainErrorIndex = 0;
                int nInfoIndex = 0;
                // The newer error list is used only when the older list is empty; the two are
                // never combined.
                if (_scanresult.ErrorArray.Count > 0)
                {
                    // With three warnings and two errors interleaved in the list, the warnings get
                    // indexes 0, 1 and 2 and the errors 0 and 1, whatever their positions in the
                    // list.
                    for (int errorIndex = 0; errorIndex < _scanresult.ErrorArray.Count; errorIndex++)
                    {
                        ErrorMessage em = _scanresult.ErrorArray[errorIndex];

                        // Messages are sorted by the first matching flag: warning, then bold main
                        // error, then error, then info. Each kind numbers its messages from 0 on
                        // its own.
                        if (em.IsWarning)
                        {
                            content2Show = ResultNode.CreateErrorMessage(em, nWarningIndex, _scanresult);
                            warningStr.Append(content2Show);
                            nWarningIndex++;
                        }
                        else if (em.IsBoldDisplay)
                        {
                            content2Show = ResultNode.CreateErrorMessage(em, nMainErrorIndex, _scanresult);
                            mainErrStr.Append(content2Show);
                            nMainErrorIndex++;
                        }
                        else if (em.IsError)
                        {
                            content2Show = ResultNode.CreateErrorMessage(em, nErrorIndex, _scanresult);
                            // Message 593 has its details in the text report: its own line breaks
                            // are removed and a translated pointer to the report is appended on
                            // the same line.
                            if (em.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)//Details of error message are in the text report
                            {
                                content2Show = content2Show.Replace("\r\n", "");
                                strBld.Append(content2Show);
                                content2Show = "Details of error message are in the text report";
                                Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref content2Show);
                                strBld.Append(" <" + content2Show + ">\r\n");
                            }
                            else
                            {
                                strBld.Append(content2Show);
                            }
                            nErrorIndex++;
                        }
                        else if (em.IsInfoMsg)
                        {
                            content2Show = ResultNode.CreateErrorMessage(em, nInfoIndex, _scanresult);
                            strInfoMsg += content2Show;
                            nInfoIndex++;
                        }
                    }
                }
                else if (_scanresult.ErrorV2Array.Count > 0)
                {
                    for (int errIndex = 0; errIndex < _scanresult.ErrorV2Array.Count; errIndex++)
                    {
                        // The V2 list uses the same classification, numbering and code-analysis
                        // handling; only the message type and the formatter's argument order
                        // differ.
                        ErrorMessageV2 emV2 = _scanresult.ErrorV2Array[errIndex];

                        if (emV2.IsWarning)
                        {
                            content2Show = ResultNode.CreateErrorMessageV2(_scanresult, emV2, nWarningIndex);
                            warningStr.Append(content2Show);
                            nWarningIndex++;
                        }
                        else if (emV2.IsBoldDisplay)
                        {
                            content2Show = ResultNode.CreateErrorMessageV2(_scanresult, emV2, nMainErrorIndex);
                            mainErrStr.Append(content2Show);
                            nMainErrorIndex++;
                        }
                        else if (emV2.IsError)
                        {
                            content2Show = ResultNode.CreateErrorMessageV2(_scanresult, emV2, nErrorIndex);
                            if (emV2.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)//Details of error message are in the text report
                            {
                                content2Show = content2Show.Replace("\r\n", "");
                                strBld.Append(content2Show);
                                content2Show = "Details of error message are in the text report";
                                Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref content2Show);
                                strBld.Append(" <" + content2Show + ">\r\n");

                            }
                            else
                            {
                                strBld.Append(content2Show);
                            }
                            nErrorIndex++;
                        }
                        else if (emV2.IsInfoMsg)
                        {
                            content2Show = ResultNode.CreateErrorMessageV2(_scanresult, emV2, nInfoIndex);
                            strInfoMsg += content2Show;
                            nInfoIndex++;
                        }
                    }
                }

                // The texts are set before the control is added or reloaded below, so the error
                // list works from the new messages.
                valuationErrors.Errors = strBld.ToString();
                valuationErrors.Warnings = warningStr.ToString();
                valuationErrors.MainErrors = mainErrStr.ToString();
                valuationErrors.InfoMessage = strInfoMsg;
                content2Show = "Error";
                Localizator.Translate("SymbolResult.Text.Error", ref content2Show);
                // The tab is found by its name, tabPageError, which the designer sets.
                tabControlTraditionalandError.TabPages["tabPageError"].Text = content2Show;
                // The error list control is added to its tab only the first time; later reloads
                // just refresh it.
                if (tabControlTraditionalandError.TabPages["tabPageError"].Controls.Count == 0)
                {
                    // On the first pass the control is only added and docked; Reload is called on
                    // it on later passes.
                    tabControlTraditionalandError.TabPages["tabPageError"].Controls.Add(valuationErrors);
                    valuationErrors.Dock = DockStyle.Fill;
                }
                else
                {
                    valuationErrors.Reload();
                }
                // The error tab is selected when there are errors or warnings; main errors and
                // info messages alone leave the detail tab in front.
                if (nErrorIndex > 0 || nWarningIndex > 0)
                {
                    tabControlTraditionalandError.SelectedTab = tabControlTraditionalandError.TabPages["tabPageError"];
                }
                else
                {
                    tabControlTraditionalandError.SelectedTab = tabControlTraditionalandError.TabPages["tabPageTraditionalTable"];
                }

                content2Show = "Detailed information";
                Localizator.Translate("SymbolResult.Text.DetailedInformation", ref content2Show);
                tabControlTraditionalandError.TabPages["tabPageTraditionalTable"].Text = content2Show;
                if (tabControlTraditionalandError.TabPages["tabPageTraditionalTable"].Controls.Count == 0)
                {
                    // ScanResult2D is assigned only here, on the first pass, before the detail
                    // table's first Reload.
                    tabControlTraditionalandError.TabPages["tabPageTraditionalTable"].Controls.Add(result2DDetail);
                    result2DDetail.Dock = DockStyle.Fill;
                    result2DDetail.Visible = true;
                    result2DDetail.ScanResult2D = _scanresult;
                    result2DDetail.Reload();
                }
                else
                {
                    result2DDetail.Reload();
                }

                // Fills the image control; _scanresult is non-null inside this block.
                UpdateResultImage();

                #region decode
                try
                {
                    // The decode row is filled only when decoded text exists; otherwise it keeps
                    // whatever it showed before.
                    if (!string.IsNullOrEmpty(_scanresult.Decode))
                    {
                        this.evaluationgradeDecode.ResultStatus = _scanresult.DecodeStatus;
                        this.evaluationgradeDecode.Grade = _scanresult.DecodeGradeNumber;
                        // The decode row is marked as an error when its grade is below the
                        // selected grade.
                        this.evaluationgradeDecode.ErrorValue = (_scanresult.DecodeGradeNumber < _scanresult.SelectedGradeNumber);

                        StringBuilder strDecode = new StringBuilder();
                        content2Show = "Decode";
                        Localizator.Translate("SymbolResult.Text.Decode", ref content2Show);
                        strDecode.Append(content2Show);
                        // The three tab separators leave the value and tolerance fields blank and
                        // put the decoded text in the last field, where the other rows show their
                        // grade.
                        strDecode.Append(" \t");
                        strDecode.Append(" \t");
                        strDecode.Append(" \t");
                        strDecode.Append(_scanresult.Decode);
                        this.evaluationgradeDecode.Text = strDecode.ToString();
                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region UEC
                try
                {
                    // A null Uec throws here, and the catch leaves the whole row in its previous
                    // state.
                    evaluationgradeUnUsedErrorCorrection.ResultStatus = _scanresult.Uec.ResultStati;
                    evaluationgradeUnUsedErrorCorrection.Grade = _scanresult.Uec.Grade;
                    evaluationgradeUnUsedErrorCorrection.ErrorValue = _scanresult.Uec.IsError;
                    evaluationgradeUnUsedErrorCorrection.WarningValue = _scanresult.Uec.IsWarning;

                    StringBuilder strUEC = new StringBuilder();
                    content2Show = "UEC";
                    Localizator.Translate("SymbolResult.Text.UEC", ref content2Show);
                    strUEC.Append(content2Show);

                    //the first '/t' is the empty space
                    strUEC.Append(" \t");
                    // The fields are label, value with unit, tolerance and grade, separated by
                    // tabs. A value of 62 with unit % and minimum 25 gives "UEC \t62%\tmin 25% \t"
                    // followed by the formatted grade. A value that is not available leaves the
                    // value field empty and puts the not-available text in the grade field.
                    if (_scanresult.Uec.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                    {
                        strUEC.Append(_scanresult.Uec.ValueString + _scanresult.Uec.UnitString);
                        strUEC.Append("\t");
                        strUEC.Append(CreateTolerance(_scanresult.Uec.MinToleranceStr, _scanresult.Uec.MaxToleranceStr, "%") + " \t");
                        // GradeStr decides whether a grade is shown, while the text shown comes
                        // from the numeric Grade through FormatGrade.
                        if (_scanresult.Uec.GradeStr != null)
                        {
                            strUEC.Append(_scanresult.FormatGrade(_scanresult.Uec.Grade.ToString()));
                        }
                        else
                        {
                            strUEC.Append(" ");
                        }
                    }
                    else
                    {
                        strUEC.Append("\t \t" + SpecialValues.NotAvailableString);
                    }

                    this.evaluationgradeUnUsedErrorCorrection.Text = strUEC.ToString();
                }
                catch (Exception)
                {

                }
                #endregion


                #region Symbol Contrast/Cell Contrast
                try
                {
                    if (_scanresult != null)
                    {
                        // DPM symbols show cell contrast in the symbol contrast row; other symbols
                        // show symbol contrast.
                        if (_scanresult.IsDPM)
                        {
                            // For DPM symbols a null CellContrast leaves the row unchanged without
                            // raising an exception.
                            if (_scanresult.CellContrast != null)
                            {
                                evaluationgradeSymbolcontrast.ResultStatus = _scanresult.CellContrast.ResultStati;
                                evaluationgradeSymbolcontrast.Grade = _scanresult.CellContrast.Grade;
                                evaluationgradeSymbolcontrast.ErrorValue = _scanresult.CellContrast.IsError;
                                evaluationgradeSymbolcontrast.WarningValue = _scanresult.CellContrast.IsWarning;

                                StringBuilder strCellContrast = new StringBuilder();
                                content2Show = "Cell Contrast";
                                Localizator.Translate("SymbolResult.Text.CellContrast", ref content2Show);
                                strCellContrast.Append(content2Show);
                                strCellContrast.Append(" \t");

                                if (_scanresult.CellContrast.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                                {
                                    strCellContrast.Append(_scanresult.CellContrast.ValueString + _scanresult.CellContrast.UnitString);
                                    strCellContrast.Append("\t");
                                    strCellContrast.Append(CreateTolerance(_scanresult.CellContrast.MinToleranceStr, _scanresult.CellContrast.MaxToleranceStr, "%") + " \t");
                                    if (_scanresult.CellContrast.GradeStr != null)
                                    {
                                        strCellContrast.Append(_scanresult.FormatGrade(_scanresult.CellContrast.Grade.ToString()));
                                    }
                                    else
                                    {
                                        strCellContrast.Append(" ");
                                    }
                                }
                                else
                                {
                                    strCellContrast.Append("\t \t" + SpecialValues.NotAvailableString);
                                }
                                evaluationgradeSymbolcontrast.Text = strCellContrast.ToString();
                            }
                        }
                        else
                        {

                            // SymbolContrast is used without a null test; if it is null, the catch
                            // below leaves the row unchanged.
                            evaluationgradeSymbolcontrast.ResultStatus = _scanresult.SymbolContrast.ResultStati;
                            evaluationgradeSymbolcontrast.Grade = _scanresult.SymbolContrast.Grade;
                            evaluationgradeSymbolcontrast.ErrorValue = _scanresult.SymbolContrast.IsError;
                            evaluationgradeSymbolcontrast.WarningValue = _scanresult.SymbolContrast.IsWarning;

                            StringBuilder strSc = new StringBuilder();
                            content2Show = "Symbol Contrast";
                            Localizator.Translate("SymbolResult.Text.Symbolcontrast", ref content2Show);
                            strSc.Append(content2Show);
                            strSc.Append(" \t");
                            if (_scanresult.SymbolContrast.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                            {
                                strSc.Append(_scanresult.SymbolContrast.ValueString + _scanresult.SymbolContrast.UnitString);
                                strSc.Append("\t");
                                strSc.Append(CreateTolerance(_scanresult.SymbolContrast.MinToleranceStr, _scanresult.SymbolContrast.MaxToleranceStr, "%") + " \t");
                                if (_scanresult.SymbolContrast.GradeStr != null)
                                {
                                    strSc.Append(_scanresult.FormatGrade(_scanresult.SymbolContrast.Grade.ToString()));
                                }
                                else
                                {
                                    strSc.Append(" ");
                                }
                            }
                            else
                            {
                                strSc.Append("\t \t" + SpecialValues.NotAvailableString);
                            }
                            this.evaluationgradeSymbolcontrast.Text = strSc.ToString();
                        }
                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region Modulation/Cell Modulation
                try
                {
                    if (_scanresult != null)
                    {
                        if (_scanresult.IsDPM)
                        {
                            if (_scanresult.CellModulation != null)
                            {
                                evaluationgradeModulation.ResultStatus = _scanresult.CellModulation.ResultStati;
                                evaluationgradeModulation.Grade = _scanresult.CellModulation.Grade;
                                evaluationgradeModulation.ErrorValue = _scanresult.CellModulation.IsError;
                                evaluationgradeModulation.WarningValue = _scanresult.CellModulation.IsWarning;

                                StringBuilder strCellModulation = new StringBuilder();
                                content2Show = "Cell Modulation";
                                Localizator.Translate("SymbolResult.Text.CellModulation", ref content2Show);
                                strCellModulation.Append(content2Show);
                                strCellModulation.Append(" \t");
                                // Modulation rows show only the grade, with empty value and
                                // tolerance columns.
                                if (_scanresult.CellModulation.ValueString.CompareTo(SpecialValues.NotAvailableString) == 0)
                                {
                                    strCellModulation.Append("\t \t" + SpecialValues.NotAvailableString);
                                }
                                else
                                {
                                    // An available value gets blank value and tolerance fields, so
                                    // the formatted grade lands in the fourth field, for example
                                    // "Modulation \t \t \t" followed by the grade.
                                    strCellModulation.Append(" \t \t");
                                    strCellModulation.Append(_scanresult.FormatGrade(_scanresult.CellModulation.Grade.ToString()));
                                }
                                evaluationgradeModulation.Text = strCellModulation.ToString();
                            }
                        }
                        else
                        {
                            // Non-DPM symbols use Modulation, again leaving the row as it was when
                            // the parameter is null.
                            if (_scanresult.Modulation != null)
                            {
                                evaluationgradeModulation.ResultStatus = _scanresult.Modulation.ResultStati;
                                evaluationgradeModulation.Grade = _scanresult.Modulation.Grade;
                                evaluationgradeModulation.ErrorValue = _scanresult.Modulation.IsError;
                                evaluationgradeModulation.WarningValue = _scanresult.Modulation.IsWarning;

                                StringBuilder sbrModulation = new StringBuilder();
                                content2Show = "Modulation";
                                Localizator.Translate("SymbolResult.Text.Modulation", ref content2Show);
                                sbrModulation.Append(content2Show);

                                sbrModulation.Append(" \t");
                                if (_scanresult.Modulation.ValueString.CompareTo(SpecialValues.NotAvailableString) == 0)
                                {
                                    sbrModulation.Append("\t \t" + SpecialValues.NotAvailableString);
                                }
                                else
                                {
                                    sbrModulation.Append(" \t \t");
                                    sbrModulation.Append(_scanresult.FormatGrade(_scanresult.Modulation.Grade.ToString()));
                                }
                                evaluationgradeModulation.Text = sbrModulation.ToString();
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
                #endregion

                #region axialNonuniformity
                try
                {
                    // The axial and grid nonuniformity rows use the same value, tolerance and
                    // grade layout as the UEC row.
                    evaluationgradeANU.ResultStatus = _scanresult.AxialNonuniformity.ResultStati;
                    evaluationgradeANU.Grade = _scanresult.AxialNonuniformity.Grade;
                    evaluationgradeANU.ErrorValue = _scanresult.AxialNonuniformity.IsError;
                    evaluationgradeANU.WarningValue = _scanresult.AxialNonuniformity.IsWarning;

                    StringBuilder strANU = new StringBuilder();
                    // "AN" is only the default label, used when no translation replaces it.
                    content2Show = "AN";
                    Localizator.Translate("SymbolResult.Text.ANU", ref content2Show);
                    strANU.Append(content2Show);
                    strANU.Append(" \t");
                    string str = _scanresult.AxialNonuniformity.ValueString;
                    if (str.CompareTo(SpecialValues.NotAvailableString) != 0)
                    {
                        strANU.Append(str + _scanresult.AxialNonuniformity.UnitString);
                        strANU.Append("\t");
                        strANU.Append(CreateTolerance(_scanresult.AxialNonuniformity.MinToleranceStr, _scanresult.AxialNonuniformity.MaxToleranceStr, "%") + " \t");
                        if (_scanresult.AxialNonuniformity.GradeStr != null)
                        {
                            strANU.Append(_scanresult.FormatGrade(_scanresult.AxialNonuniformity.Grade.ToString()));
                        }
                        else
                        {
                            strANU.Append(" ");
                        }
                    }
                    else
                    {
                        strANU.Append("\t \t" + SpecialValues.NotAvailableString);
                    }
                    evaluationgradeANU.Text = strANU.ToString();
                }
                catch (Exception)
                {

                }
                #endregion

                #region gridNonuniformity
                try
                {
                    evaluationgradeGNU.ResultStatus = _scanresult.GridNonuniformity.ResultStati;
                    evaluationgradeGNU.Grade = _scanresult.GridNonuniformity.Grade;
                    evaluationgradeGNU.ErrorValue = _scanresult.GridNonuniformity.IsError;
                    evaluationgradeGNU.WarningValue = _scanresult.GridNonuniformity.IsWarning;

                    StringBuilder strGNU =new StringBuilder();
                    content2Show = "GN";
                    Localizator.Translate("SymbolResult.Text.GNU", ref content2Show);
                    strGNU.Append(content2Show);
                    strGNU.Append(" \t");
                    string str = _scanresult.GridNonuniformity.ValueString;
                    if (str.CompareTo(SpecialValues.NotAvailableString) != 0)
                    {
                        strGNU.Append(str + _scanresult.GridNonuniformity.UnitString);
                        strGNU.Append("\t");
                        strGNU.Append(CreateTolerance(_scanresult.GridNonuniformity.MinToleranceStr, _scanresult.GridNonuniformity.MaxToleranceStr, "%") + " \t");
                        if (_scanresult.GridNonuniformity.GradeStr != null)
                        {
                            strGNU.Append(_scanresult.FormatGrade(_scanresult.GridNonuniformity.Grade.ToString()));
                        }
                        else
                        {
                            strGNU.Append(" ");
                        }
                    }
                    else
                    {
                        strGNU.Append("\t \t" + SpecialValues.NotAvailableString);
                    }
                    evaluationgradeGNU.Text = strGNU.ToString();
                }
                catch (Exception)
                {

                }
                #endregion

                #region fixedPatternDamage
                try
                {
                    evaluationgradeFPD.ResultStatus = _scanresult.FixedPatternDamage.ResultStati;
                    evaluationgradeFPD.Grade = _scanresult.FixedPatternDamage.Grade;
                    evaluationgradeFPD.ErrorValue = _scanresult.FixedPatternDamage.IsError;
                    evaluationgradeFPD.WarningValue = _scanresult.FixedPatternDamage.IsWarning;

                    StringBuilder strRMargin = new StringBuilder();
                    content2Show = "FPD";
                    Localizator.Translate("SymbolResult.Text.FPD", ref content2Show);
                    strRMargin.Append(content2Show);
                    strRMargin.Append(" \t");
                    // Fixed pattern damage, like modulation, shows only a grade.
                    if (_scanresult.FixedPatternDamage.ValueString.CompareTo(SpecialValues.NotAvailableString) == 0)
                    {
                        strRMargin.Append("\t \t" + SpecialValues.NotAvailableString);
                    }
                    else
                    {
                        strRMargin.Append(" \t \t");
                        strRMargin.Append(_scanresult.FormatGrade(_scanresult.FixedPatternDamage.Grade.ToString()));
                    }
                    evaluationgradeFPD.Text = strRMargin.ToString();
                }
                catch (Exception)
                {
                }
                #endregion
                //update listviews
                content2Show = "Value";
                // Column headers are retranslated on every pass; both lists share the Value and
                // Grade texts but have their own name headers.
                Localizator.Translate("SymbolResult.Text.Value", ref content2Show);
                columnHeaderValue.Text = content2Show;
                columnHeaderValueSet2.Text = content2Show;
                content2Show = "Grade";
                Localizator.Translate("SymbolResult.Text.Grade", ref content2Show);
                columnHeaderGrade.Text = content2Show;
                columnHeaderGradeSet2.Text = content2Show;
                content2Show = "Standard paramters";
                Localizator.Translate("SymbolResult.Text.StandardParameter", ref content2Show);
                this.columnHeaderName.Text = content2Show;
                content2Show = "Optional paramters";
                Localizator.Translate("SymbolResult.Text.Optional", ref content2Show);
                this.columnHeaderNameSet2.Text = content2Show;
                // Both parameter lists are cleared here and refilled, so each reload starts with
                // no rows.
                listViewOptionalParameter.Items.Clear();
                listViewOptionalParameterSet2.Items.Clear();

                #region format information
                try
                {
                    if (
                        _scanresult != null &&
                        _scanresult.FormatInformation != null)
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Format Information Damage";
                        Localizator.Translate("SymbolResult.Text.FormatInformationDamage", ref content2Show);
                        // A new ListViewItem already holds one subitem, the first column, so the
                        // name is written into it and further cells are appended.
                        listViewItem.SubItems[0].Text = content2Show;
                        // The value is added before the availability test, so every row has a
                        // value cell.
                        listViewItem.SubItems.Add(_scanresult.FormatInformation.ValueString);
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        // With an available value the row gets tolerance and grade cells. Without
                        // one it gets the not-available text in the tolerance cell and no grade
                        // cell.
                        if (_scanresult.FormatInformation.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.FormatInformation.MinToleranceStr, _scanresult.FormatInformation.MaxToleranceStr, "")
                                );
                            // In these rows a grade is shown only when the Grade flag is set;
                            // without it the grade cell is a single space and an error or warning
                            // shows as brown instead of red.
                            if ((_scanresult.FormatInformation.ResultStati &
                                            ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.FormatInformation.Grade.ToString()));
                                if (_scanresult.FormatInformation.IsError)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else if (_scanresult.FormatInformation.IsWarning)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }

                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                                if (_scanresult.FormatInformation.IsError ||
                                    _scanresult.FormatInformation.IsWarning
                                    )
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(SpecialValues.NotAvailableString);
                            if (_scanresult.FormatInformation.IsError)
                            {
                                // For a value that is not available only errors change the colour,
                                // red with the Grade flag and brown without it; warnings keep the
                                // row blue.
                                if ((_scanresult.FormatInformation.ResultStati &
                                                ResultStatus.Grade) != 0)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }
                        listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region version information
                try
                {
                    if (
                        _scanresult != null &&
                        _scanresult.VersionInformation != null)
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Version Information Damage";
                        Localizator.Translate("SymbolResult.Text.VersionInformationDamage", ref content2Show);
                        listViewItem.SubItems[0].Text = content2Show;
                        listViewItem.SubItems.Add(_scanresult.VersionInformation.ValueString);
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        // Version information follows the same cells and colours as format
                        // information.
                        if (_scanresult.VersionInformation.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.VersionInformation.MinToleranceStr, _scanresult.VersionInformation.MaxToleranceStr, "")
                                );
                            if ((_scanresult.VersionInformation.ResultStati &
                                            ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.VersionInformation.Grade.ToString()));
                                if (_scanresult.VersionInformation.IsError)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else if (_scanresult.VersionInformation.IsWarning)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                                if (_scanresult.VersionInformation.IsError ||
                                    _scanresult.VersionInformation.IsWarning
                                    )
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }
                        else
                        {
                            // The value text is added a second time; by the test above it equals
                            // the not-available text.
                            listViewItem.SubItems.Add(_scanresult.VersionInformation.ValueString);
                            if (_scanresult.VersionInformation.IsError)
                            {
                                if ((_scanresult.VersionInformation.ResultStati &
                                                ResultStatus.Grade) != 0)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }
                        listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region reflectance margin
                try
                {
                    // Reflectance margin is considered only when the Active, Valid and Visible
                    // flags are all set.
                    if (_scanresult != null &&
                         _scanresult.ReflectanceMargin != null &&
                        (_scanresult.ReflectanceMargin.ResultStati &
                         (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                        == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate)
                        )
                    {
                        // isErrValue starts as the Grade flag and decides at the end whether the
                        // row is added at all.
                        bool isErrValue = ((_scanresult.ReflectanceMargin.ResultStati & ResultStatus.Grade) != 0);
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Reflectance Margin";
                        Localizator.Translate("SymbolResult.Text.ReflectanceMargin", ref content2Show);
                        listViewItem.SubItems[0].Text = content2Show;

                        bool isError = _scanresult.ReflectanceMargin.IsError;
                        // The row is red for an error and blue otherwise; a value that is not
                        // available may change this below.
                        if (isError)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        if (_scanresult.ReflectanceMargin.ValueString != null)
                        {
                            if (_scanresult.ReflectanceMargin.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                            {
                                // An available value shows blank value and tolerance cells and
                                // only the grade; a null value string is handled the same way.
                                listViewItem.SubItems.Add(" ");
                                listViewItem.SubItems.Add(" ");
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ReflectanceMargin.Grade.ToString()));
                            }
                            else
                            {
                                if (isErrValue)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else 
                                {
                                    // For a value that is not available, the colour is red with
                                    // the Grade flag; otherwise it is brown for an error and blue
                                    // if there is none.
                                    listViewItem.ForeColor = isError? System.Drawing.Color.Brown : System.Drawing.Color.Blue;
                                }
                                // A not-available value always forces the row to be added; a value
                                // row is added only when the Grade flag is set.
                                isErrValue = true;
                                listViewItem.SubItems.Add(SpecialValues.NotAvailableString);
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(" ");
                            listViewItem.SubItems.Add(" ");
                            listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ReflectanceMargin.Grade.ToString()));
                        }

                        if (isErrValue)
                        {
                            this.listViewOptionalParameter.Items.Add(listViewItem);
                        }
                    }
                }
                catch
                {

                }
                #endregion

                #region Contrast Uniformity
                // postfix is shared by the following sections, and each one sets it before using
                // it.
                string postfix = string.Empty;
                try
                {
                    if (
                        _scanresult != null &&
                        _scanresult.ContrastUniformity != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Contrast Uniformity";
                        Localizator.Translate("SymbolResult.Text.ContrastUniformity", ref content2Show);
                        listViewItem.SubItems[0].Text = content2Show;
                        listViewItem.ForeColor = System.Drawing.Color.Blue;

                        // Available values get the unit and a tolerance: 40 with unit % and limits
                        // 30 and 60 give "40%" and "30%/60%".
                        if (_scanresult.ContrastUniformity.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            postfix = _scanresult.ContrastUniformity.UnitString;
                            listViewItem.SubItems.Add(_scanresult.ContrastUniformity.ValueString + postfix);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.ContrastUniformity.MinToleranceStr,
                                _scanresult.ContrastUniformity.MaxToleranceStr,
                                postfix)
                                );

                            if ((_scanresult.ContrastUniformity.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ContrastUniformity.Grade.ToString()));
                                if (_scanresult.ContrastUniformity.IsError)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else if (_scanresult.ContrastUniformity.IsWarning)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }

                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                                if (_scanresult.ContrastUniformity.IsError ||
                                    _scanresult.ContrastUniformity.IsWarning)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.ContrastUniformity.ValueString);
                            if (_scanresult.ContrastUniformity.IsError)
                            {
                                if ((_scanresult.ContrastUniformity.ResultStati &
                                          ResultStatus.Grade) != 0)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }

                        this.listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region Minimum Reflectance
                try
                {
                    if (
                        _scanresult != null &&
                        _scanresult.DpmReflectance != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Minimum Reflectance";
                        Localizator.Translate("SymbolResult.Text.DpmReflectance", ref content2Show);
                        listViewItem.SubItems[0].Text = content2Show;
                        listViewItem.ForeColor = System.Drawing.Color.Blue;

                        if (_scanresult.DpmReflectance.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            postfix = _scanresult.DpmReflectance.UnitString;
                            listViewItem.SubItems.Add(_scanresult.DpmReflectance.ValueString + postfix);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.DpmReflectance.MinToleranceStr,
                                _scanresult.DpmReflectance.MaxToleranceStr,
                                postfix)
                                );

                            if ((_scanresult.DpmReflectance.ResultStati &
                                     ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.DpmReflectance.Grade.ToString()));
                                if (_scanresult.DpmReflectance.IsError)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Red;
                                }
                                else if (_scanresult.DpmReflectance.IsWarning)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                                if (_scanresult.DpmReflectance.IsError ||
                                    _scanresult.DpmReflectance.IsWarning)
                                {
                                    listViewItem.ForeColor = System.Drawing.Color.Brown;
                                }
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.DpmReflectance.ValueString);
                            // Here the colour for a value that is not available checks the Grade
                            // flag first: red whenever it is set, brown for an error without it.
                            // In the rows above, only an error turns the row red.
                            if ((_scanresult.DpmReflectance.ResultStati &
                                     ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else if (_scanresult.DpmReflectance.IsError)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }

                        this.listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region start bars
                try
                {
                    // Start bars use the same three-flag test and the same add rule as reflectance
                    // margin: the row appears only with the Grade flag or a value that is not
                    // available.
                    if (_scanresult != null &&
                        _scanresult.StartBars != null &&
                        (_scanresult.StartBars.ResultStati &
                         (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                        == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                    {
                        bool isErrValue = ((_scanresult.StartBars.ResultStati & ResultStatus.Grade) != 0);
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Start Bars";
                        Localizator.Translate("SymbolResult.Text.StartBars", ref content2Show);
                        listViewItem.SubItems[0].Text = content2Show;
                        if (_scanresult.StartBars.IsError)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        if (_scanresult.StartBars.ValueString != null)
                        {
                            if (_scanresult.StartBars.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                            {
                                listViewItem.SubItems.Add(" ");
                                listViewItem.SubItems.Add(" ");
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.StartBars.Grade.ToString()));
                            }
                            else
                            {
                                // A value that is not available keeps the colour chosen above and
                                // adds only one cell.
                                isErrValue = true;
                                listViewItem.SubItems.Add(SpecialValues.NotAvailableString);
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(" ");
                            listViewItem.SubItems.Add(" ");
                            listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.StartBars.Grade.ToString()));
                        }

                        if (isErrValue)
                        {
                            this.listViewOptionalParameter.Items.Add(listViewItem);
                        }
                    }
                }
                catch
                {

                }
                #endregion

                #region PrintGrowth
                string strTmp = "";

                try
                {
                    if (
                        _scanresult != null &&
                        _scanresult.PrintGrowth != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        // The unit is read first because both the value and the tolerance use it.
                        postfix = _scanresult.PrintGrowth.UnitString;
                        listViewItem.SubItems[0].Text = content2Show;
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        // An empty value gives an empty cell; "12" with unit "%" gives "12%", and
                        // a value that is not available is shown without the unit.
                        if (!string.IsNullOrEmpty(_scanresult.PrintGrowth.ValueString))
                        {
                            content2Show = _scanresult.PrintGrowth.ValueString;
                            if (content2Show.CompareTo(SpecialValues.NotAvailableString) != 0)
                            {
                                content2Show = content2Show + postfix;
                            }
                        }
                        else
                        {
                            content2Show = "";
                        }

                        listViewItem.SubItems.Add(content2Show);
                        // The tolerance cell is always added, even for an empty value or one that
                        // is not available.
                        listViewItem.SubItems.Add(CreateTolerance(
                            _scanresult.PrintGrowth.MinToleranceStr,
                            _scanresult.PrintGrowth.MaxToleranceStr,
                            postfix)
                            );

                        // Without the Grade flag this row has no grade cell at all.
                        if ((_scanresult.PrintGrowth.ResultStati & ResultStatus.Grade) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.PrintGrowth.Grade.ToString()));
                            if (_scanresult.PrintGrowth.IsError)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else if (_scanresult.PrintGrowth.IsWarning)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else
                        {
                            if (_scanresult.PrintGrowth.IsError ||
                                _scanresult.PrintGrowth.IsWarning)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }

                        this.listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                // The X and Y print growth rows show only the value; tolerance and grade cells are
                // left blank.
                try
                {
                    // The X and Y rows are added only when a value string exists; an empty string
                    // is accepted and shown as an empty cell.
                    if (      
                        _scanresult.PrintGrowthX != null && 
                        _scanresult.PrintGrowthX.ValueString != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        postfix = _scanresult.PrintGrowthX.UnitString;
                        // Uses the same translated label as the overall print growth row, with "
                        // X" appended.
                        listViewItem.SubItems[0].Text = content2Show + " X";

                        strTmp = _scanresult.PrintGrowthX.ValueString;
                        if (strTmp.Length > 0 && strTmp.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            strTmp = strTmp + postfix;
                        }
                        listViewItem.SubItems.Add(strTmp);
                        listViewItem.SubItems.Add(" ");
                        listViewItem.SubItems.Add(" ");
                        listViewItem.ForeColor = System.Drawing.Color.Blue;

                        this.listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                try
                {
                    if (
                        _scanresult.PrintGrowthY != null &&
                        _scanresult.PrintGrowthY.ValueString != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        postfix = _scanresult.PrintGrowthY.UnitString;
                        listViewItem.SubItems[0].Text = content2Show + " Y";

                        strTmp = _scanresult.PrintGrowthY.ValueString;
                        if (strTmp.Length > 0 && strTmp.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            strTmp = strTmp + postfix;
                        }
                        listViewItem.SubItems.Add(strTmp);
                        listViewItem.SubItems.Add(" ");
                        listViewItem.SubItems.Add(" ");
                        listViewItem.ForeColor = System.Drawing.Color.Blue;

                        this.listViewOptionalParameter.Items.Add(listViewItem);
                    }
                }
                catch
                {
                }
                #endregion PrintGrowth

                #region StructureCheck(only in GB/T 23704-2009)

                try
                {
                    // The structure check uses its CheckStatus field for both the three-flag test
                    // and the Grade flag, and its label is taken from TextLabelShort without
                    // translation.
                    if (_scanresult.StructureCheck != null &&
                       (_scanresult.StructureCheck.CheckStatus &
                         (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate)) ==
                        (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = _scanresult.StructureCheck.TextLabelShort;
                        listViewItem.SubItems[0].Text = content2Show;
                        if (_scanresult.StructureCheck.IsError)
                        {
                            // A failing check shows the translated Fail text in the value cell and
                            // a blank tolerance cell. It is brown, or red when a grade is shown.
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                            listViewItem.SubItems.Add(" ");
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                            if ((_scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString()));
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            // The Good key has "Pass" as its default text, and a passing row is
                            // blue whether or not a grade is shown.
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                            listViewItem.SubItems.Add(" ");
                            if ((_scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString()));
                            }
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        // Structure check, code compare, the database rows, scan link and the
                        // module, dot and angle rows all go to the second list.
                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {
                }
                #endregion (region #region StructureCheck (only in GB/T 23704-2009))

                #region CodeCompare (only in GB/T 23704-2009)

                try
                {
                    if (_scanresult.CodeCompare != null &&
                      (_scanresult.CodeCompare.ResultStati &
                       (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                      == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        listViewItem.SubItems[0].Text = Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare");
                        // Code compare passes only for a value of exactly 1.
                        if (_scanresult.CodeCompare.Value != 1.0f)
                        {
                            // The comparison with 1.0f is exact, so any other value, such as 0 or
                            // 0.5, shows Fail.
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                            listViewItem.SubItems.Add(" ");
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                            if ((_scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.CodeCompare.Grade.ToString()));
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                            listViewItem.SubItems.Add(" ");
                            if ((_scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.CodeCompare.Grade.ToString()));
                            }
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {
                }
                #endregion (region #region CodeCompare (only in GB/T 23704-2009))

                #region ADB (searching)
                try
                {
                    if (_scanresult.ADBResult != null &&
                      (_scanresult.ADBResult.ResultStati &
                       (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                      == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        listViewItem.SubItems[0].Text = Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up");
                        // The lookup row reads Not found or Found and uses the same colour rules
                        // as the structure check.
                        if (_scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found"));
                            listViewItem.SubItems.Add(" ");
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                            if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()));
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Found", "Found"));
                            listViewItem.SubItems.Add(" ");
                            if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()));
                            }
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }

                    // The article value check uses its own status and grade, separately from the
                    // lookup row above, and fails when its grade is 0.
                    if (_scanresult.ADBResult != null &&
                      (_scanresult.ADBResult.ValueStatus &
                       (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                      == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        listViewItem.SubItems[0].Text = Localizator.Translate("SymbolResult.Text.ADB.Value", "Article value check");
                        // The value check fails only on a ValueGrade of exactly 0; its grade cell
                        // shows ValueGrade, not the lookup grade.
                        if (_scanresult.ADBResult.ValueGrade == 0.0f)
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                            listViewItem.SubItems.Add(" ");
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                            if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString()));
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                            listViewItem.SubItems.Add(" ");
                            if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString()));
                            }
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }

                #endregion (region #region ADB (searching))

                #region Scan Link

                try
                {
                    if (_scanresult.ScanLinkRes != null &&
                      (_scanresult.ScanLinkRes.Status &
                       (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                      == (ResultStatus.None | ResultStatus.IsParam | ResultStatus.Calculate))
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        // The Scan Link label is fixed English text and is not translated.
                        listViewItem.SubItems[0].Text = "Scan Link";
                        // Scan link uses its Status field for both the three-flag test and the
                        // Grade flag.
                        if (_scanresult.ScanLinkRes.IsError)
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                            listViewItem.SubItems.Add(" ");
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                            if ((_scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()));
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                            listViewItem.SubItems.Add(" ");
                            if ((_scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()));
                            }
                            listViewItem.ForeColor = System.Drawing.Color.Blue;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }

                #endregion

                #region ModuleSize
                try
                {
                    if (_scanresult != null &&
                        _scanresult.ModuleSize != null &&
                        !string.IsNullOrEmpty(_scanresult.ModuleSize.ValueString)
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Module Size";
                        Localizator.Translate("SymbolResult.Text.ModuleSize", ref content2Show);
                        // The unit goes into the label in brackets, as in "Module Size [unit]", so
                        // the value cell has no unit and the tolerance uses an empty suffix.
                        postfix = " [" + _scanresult.ModuleSize.UnitString + "]";

                        listViewItem.SubItems[0].Text = content2Show + postfix;
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        if (_scanresult.ModuleSize.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.ModuleSize.ValueString);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.ModuleSize.MinToleranceStr,
                                _scanresult.ModuleSize.MaxToleranceStr,
                                "")
                                );

                            if ((_scanresult.ModuleSize.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ModuleSize.Grade.ToString()));
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                            }
                        }
                        else
                        {
                            // A value that is not available adds only the value cell.
                            listViewItem.SubItems.Add(_scanresult.ModuleSize.ValueString);
                        }

                        // In these rows the colour is decided after the cells are added, and it
                        // also applies to a value that is not available: red for an error with the
                        // Grade flag, and brown for an error without it or for a warning.
                        if (_scanresult.ModuleSize.IsError)
                        {
                            if ((_scanresult.ModuleSize.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else if (_scanresult.ModuleSize.IsWarning)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                        }


                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region module pixel
                try
                {
                    // The module pixel row requires a non-empty value, shows no unit in its label
                    // and uses an empty tolerance suffix.
                    if (_scanresult.ModulePixel != null &&
                        !string.IsNullOrEmpty(_scanresult.ModulePixel.ValueString)
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Pixel of Module";
                        Localizator.Translate("SymbolResult.Text.PixelOfModule", ref content2Show);
                        listViewItem.SubItems[0].Text = content2Show;
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        if (_scanresult.ModulePixel.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.ModulePixel.ValueString);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.ModulePixel.MinToleranceStr,
                                _scanresult.ModulePixel.MaxToleranceStr,
                                "")
                                );
                            if ((_scanresult.ModulePixel.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.ModulePixel.Grade.ToString()));
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.ModulePixel.ValueString);
                        }

                        if (_scanresult.ModulePixel.IsError)
                        {
                            if ((_scanresult.ModulePixel.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else if (_scanresult.ModulePixel.IsWarning)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                        }


                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region ModuleSizeX
                try
                {
                    if (_scanresult != null &&
                        _scanresult.ModuleSizeX != null &&
                        !string.IsNullOrEmpty(_scanresult.ModuleSizeX.ValueString)
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Module Size X";
                        Localizator.Translate("SymbolResult.Text.ModuleSizeX", ref content2Show);
                        postfix = " [" + _scanresult.ModuleSizeX.UnitString + "]";

                        listViewItem.SubItems[0].Text = content2Show + postfix;
                        // The module size X and Y rows show only the value, with blank tolerance
                        // and grade cells, and are always blue.
                        listViewItem.SubItems.Add(_scanresult.ModuleSizeX.ValueString);
                        listViewItem.SubItems.Add(" ");
                        listViewItem.SubItems.Add(" ");
                        listViewItem.ForeColor = System.Drawing.Color.Blue;

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region ModuleSizeY
                try
                {
                    if (_scanresult != null &&
                        _scanresult.ModuleSizeY != null &&
                        !string.IsNullOrEmpty(_scanresult.ModuleSizeY.ValueString)
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Module Size Y";
                        Localizator.Translate("SymbolResult.Text.ModuleSizeY", ref content2Show);
                        postfix = " [" + _scanresult.ModuleSizeY.UnitString + "]";

                        listViewItem.SubItems[0].Text = content2Show + postfix;
                        listViewItem.SubItems.Add(_scanresult.ModuleSizeY.ValueString);
                        listViewItem.SubItems.Add(" ");
                        listViewItem.SubItems.Add(" ");
                        listViewItem.ForeColor = System.Drawing.Color.Blue;

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region DotCenterOffset
                try
                {
                    if (
                         _scanresult != null &&
                         _scanresult.DotCenterOffset != null &&
                         _scanresult.DotCenterOffset.ValueString != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Dot center offset";
                        Localizator.Translate("SymbolResult.Text.DotOffset", ref content2Show);
                        postfix = _scanresult.DotCenterOffset.UnitString;
                        // The dot rows put the unit in brackets right after the label with no
                        // space, and also append it to the value and the tolerance.
                        listViewItem.SubItems[0].Text = content2Show + "[" + postfix + "]";
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        if (_scanresult.DotCenterOffset.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.DotCenterOffset.ValueString + postfix);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.DotCenterOffset.MinToleranceStr,
                                _scanresult.DotCenterOffset.MaxToleranceStr,
                                postfix)
                                );


                            if ((_scanresult.DotCenterOffset.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.DotCenterOffset.Grade.ToString()));
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.DotCenterOffset.ValueString);
                        }

                        if (_scanresult.DotCenterOffset.IsError)
                        {
                            if ((_scanresult.DotCenterOffset.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else if (_scanresult.DotCenterOffset.IsWarning)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region DotSize
                try
                {
                    if (
                         _scanresult != null &&
                         _scanresult.DotSize != null &&
                         _scanresult.DotSize.ValueString != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Dot size";
                        Localizator.Translate("SymbolResult.Text.DotSize", ref content2Show);
                        postfix = _scanresult.DotSize.UnitString;
                        listViewItem.SubItems[0].Text = content2Show + "[" + postfix + "]";
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        if (_scanresult.DotSize.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.DotSize.ValueString + postfix);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.DotSize.MinToleranceStr,
                                _scanresult.DotSize.MaxToleranceStr,
                                postfix)
                                );


                            if ((_scanresult.DotSize.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.DotSize.Grade.ToString()));
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.DotSize.ValueString);
                        }

                        if (_scanresult.DotSize.IsError)
                        {
                            if ((_scanresult.DotSize.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else if (_scanresult.DotSize.IsWarning)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region DotOvality
                try
                {
                    if (
                         _scanresult != null &&
                         _scanresult.DotOvality != null &&
                         _scanresult.DotOvality.ValueString != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Dot ovality";
                        Localizator.Translate("SymbolResult.Text.DotOvality", ref content2Show);
                        postfix = _scanresult.DotOvality.UnitString;
                        listViewItem.SubItems[0].Text = content2Show + "[" + postfix + "]";
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        if (_scanresult.DotOvality.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.DotOvality.ValueString + postfix);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.DotOvality.MinToleranceStr,
                                _scanresult.DotOvality.MaxToleranceStr,
                                postfix)
                                );


                            if ((_scanresult.DotOvality.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.DotOvality.Grade.ToString()));
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.DotOvality.ValueString);
                        }

                        if (_scanresult.DotOvality.IsError)
                        {
                            if ((_scanresult.DotOvality.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else if (_scanresult.DotOvality.IsWarning)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {

                }
                #endregion

                #region AngleOfDistortion
                try
                {
                    if (
                         _scanresult != null &&
                         _scanresult.AngleOfDistortion != null &&
                         _scanresult.AngleOfDistortion.ValueString != null
                        )
                    {
                        ListViewItem listViewItem;
                        listViewItem = new ListViewItem();
                        content2Show = "Angle of distortion";
                        Localizator.Translate("SymbolResult.Text.AngleDistortion", ref content2Show);
                        postfix = _scanresult.AngleOfDistortion.UnitString;
                        listViewItem.SubItems[0].Text = content2Show + "[" + postfix + "]";
                        listViewItem.ForeColor = System.Drawing.Color.Blue;
                        // Angle of distortion follows the same layout and colour rules as the dot
                        // rows.
                        if (_scanresult.AngleOfDistortion.ValueString.CompareTo(SpecialValues.NotAvailableString) != 0)
                        {
                            listViewItem.SubItems.Add(_scanresult.AngleOfDistortion.ValueString + postfix);
                            listViewItem.SubItems.Add(CreateTolerance(
                                _scanresult.AngleOfDistortion.MinToleranceStr,
                                _scanresult.AngleOfDistortion.MaxToleranceStr,
                                postfix)
                                );

                            if ((_scanresult.AngleOfDistortion.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.SubItems.Add(_scanresult.FormatGrade(_scanresult.AngleOfDistortion.Grade.ToString()));
                            }
                            else
                            {
                                listViewItem.SubItems.Add(" ");
                            }
                        }
                        else
                        {
                            listViewItem.SubItems.Add(_scanresult.AngleOfDistortion.ValueString);
                        }

                        if (_scanresult.AngleOfDistortion.IsError)
                        {
                            if ((_scanresult.AngleOfDistortion.ResultStati &
                                      ResultStatus.Grade) != 0)
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                listViewItem.ForeColor = System.Drawing.Color.Brown;
                            }
                        }
                        else if (_scanresult.AngleOfDistortion.IsWarning)
                        {
                            listViewItem.ForeColor = System.Drawing.Color.Brown;
                        }

                        this.listViewOptionalParameterSet2.Items.Add(listViewItem);
                    }
                }
                catch
                {
                }
                #endregion

                #region TabGraph for PrintGrowth
                // valueMin and valueMax are reused by the X and the Y graph.
                float valueMin = 0;
                float valueMax = 0;
                string gradeText = "Grade";
                Localizator.Translate("SymbolResult.Text.Grade", ref gradeText);

                // All deviation tabs are removed before being rebuilt, last page first, so the
                // order below sets the tab order.
                while (true)
                {
                    // Pages are taken from the end until none is left. The graph and panel
                    // controls inside them remain as fields and are put into new pages below.
                    int tabCount = tabControlDeviation.TabPages.Count;
                    if (tabCount == 0) break;
                    TabPage p = tabControlDeviation.TabPages[tabCount - 1];
                    tabControlDeviation.TabPages.Remove(p);
                }

                // These while(true) blocks run once and use break to leave early; a missing or
                // unparsable value ends only its own block and skips its tab.
                while (true)
                {
                    try
                    {
                        // A null PrintGrowthX leaves the block through break, so no X tab is
                        // added.
                        if (_scanresult.PrintGrowthX == null) break;

                        // float.Parse here uses the current culture, unlike the histogram values
                        // below, which are parsed with ResultNode.Culture; any parse failure means
                        // no tab is added.
                        valueMin = float.Parse(_scanresult.PrintGrowthX.MinString);
                        valueMax = float.Parse(_scanresult.PrintGrowthX.MaxString);
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        metricDeviationModuleX.ValueMin = valueMin;
                        metricDeviationModuleX.ValueMax = valueMax;
                        StringBuilder strPG = new StringBuilder();
                        strPG.Append(content2Show);
                        strPG.Append(" X ");
                        postfix = _scanresult.PrintGrowthX.UnitString;
                        strPG.Append("[" + postfix + "]");
                        metricDeviationModuleX.Unit = postfix;
                        // Without the Grade flag GradeText is not assigned, so the graph keeps the
                        // grade text from an earlier pass.
                        if ((_scanresult.PrintGrowthX.ResultStati & ResultStatus.Grade) != 0)
                        {
                            metricDeviationModuleX.GradeText = _scanresult.FormatGrade(_scanresult.PrintGrowthX.Grade.ToString());
                        }

                        metricDeviationModuleX.Text = strPG.ToString();
                        metricDeviationModuleX.IsDeviationError = false;
                        // The mean is parsed after the range, caption and grade have been written,
                        // so a failure here updates the graph but adds no tab.
                        metricDeviationModuleX.ValueMean = float.Parse(_scanresult.PrintGrowthX.ValueString);
                        TabPage pgTabPage = new TabPage();
                        pgTabPage.Name = "PGXInfo";
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        pgTabPage.Text = content2Show + " X";
                        pgTabPage.Controls.Add(metricDeviationModuleX);

                        //add to last
                        tabControlDeviation.TabPages.Add(pgTabPage);
                        metricDeviationModuleX.Dock = DockStyle.Fill;
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }

                while (true)
                {
                    try
                    {
                        if (_scanresult.PrintGrowthY == null) break;

                        valueMin = float.Parse(_scanresult.PrintGrowthY.MinString);
                        valueMax = float.Parse(_scanresult.PrintGrowthY.MaxString);
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        metricDeviationModuleY.ValueMin = valueMin;
                        metricDeviationModuleY.ValueMax = valueMax;
                        StringBuilder strPG = new StringBuilder();
                        strPG.Append(content2Show);
                        strPG.Append(" Y ");
                        postfix = _scanresult.PrintGrowthY.UnitString;
                        strPG.Append("[" + postfix + "]");
                        metricDeviationModuleY.Unit = postfix;
                        if ((_scanresult.PrintGrowthY.ResultStati & ResultStatus.Grade) != 0)
                        {
                            metricDeviationModuleY.GradeText = _scanresult.FormatGrade(_scanresult.PrintGrowthY.Grade.ToString());
                        }

                        metricDeviationModuleY.Text = strPG.ToString();
                        metricDeviationModuleY.IsDeviationError = false;
                        metricDeviationModuleY.ValueMean = float.Parse(_scanresult.PrintGrowthY.ValueString);
                        TabPage pgTabPage = new TabPage();
                        // The Y page mirrors the X page and is added after it.
                        pgTabPage.Name = "PGYInfo";
                        content2Show = "Print Growth";
                        Localizator.Translate("SymbolResult.Text.PrintGrowth", ref content2Show);
                        pgTabPage.Text = content2Show + " Y";
                        pgTabPage.Controls.Add(metricDeviationModuleY);

                        //add to last
                        tabControlDeviation.TabPages.Add(pgTabPage);
                        metricDeviationModuleY.Dock = DockStyle.Fill;
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }

                while (true)//总评等级
                {
                    try
                    {
                        // The overall grade tab is added once and brought to the front.
                        if (_scanresult != null && !tabControlDeviation.TabPages.ContainsKey("GradingTabpage"))
                        {
                            srpgradingCtrl.Light = _scanresult.StatusLight;

                            content2Show = "";
                            // Statuses other than Undefined, Good and Average are all shown as
                            // Fail.
                            string strLight = ResultLights.Fail.ToString();
                            if (_scanresult.StatusLight == ResultLights.Fail ||
                                _scanresult.StatusLight == ResultLights.Good ||
                                _scanresult.StatusLight == ResultLights.Warning)
                            {
                                Localizator.Translate(
                                    "SymbolResult.Text.Light." +
                                    _scanresult.StatusLight.ToString(),
                                    ref strLight);
                            }
                            else
                            {
                                Localizator.Translate(
                                    "SymbolResult.Text.Light.Fail",
                                    ref strLight);
                            }

                            content2Show = content2Show + strLight + " ";

                            // A failing status shows only the status text and a space; any other
                            // status also appends the class string after that space.
                            if (_scanresult.StatusLight != ResultLights.Fail)
                            {
                                content2Show += _scanresult.ScanReflectanceProfileClass;
                            }

                            if (_scanresult.IsGradeWithAsterisk)
                            {
                                content2Show = content2Show + ResultNode.UpperAsteriskSymbol;
                            }
                            srpgradingCtrl.Content = content2Show;

                            // Profile name and order number are written only when they are
                            // non-empty; otherwise the control keeps its earlier values.
                            if (!string.IsNullOrEmpty(_scanresult.ProfileName))
                            {
                                srpgradingCtrl.ProfileName = _scanresult.ProfileName;
                            }
                            try
                            {
                                // The administrative data is read inside its own try, so a failure
                                // there does not stop the tab from being added.
                                if (!string.IsNullOrEmpty(OwnerDocument.Administrative.Ordernumber))
                                {
                                    srpgradingCtrl.OrderNumber = OwnerDocument.Administrative.Ordernumber;
                                }
                            }
                            catch
                            {
                            }

                            TabPage pgTabPage2 = new TabPage();
                            pgTabPage2.Name = "GradingTabpage";
                            pgTabPage2.Text = Localizator.Translate("SymbolResult.Text.TotalGradeClass", "Overall Grade");
                            pgTabPage2.Controls.Add(srpgradingCtrl);

                            //add to last
                            tabControlDeviation.TabPages.Add(pgTabPage2);
                            srpgradingCtrl.Dock = DockStyle.Fill;
                            // The grading tab is selected when it is added; the database tab below
                            // may be selected after it.
                            tabControlDeviation.SelectedTab = pgTabPage2;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }

                // This block also runs once. Its try keeps a failure in the first histogram from
                // reaching the second histogram block.
                while (true)
                {
                    try
                    {
                        // The histogram control is updated on every pass, even when its tab is not
                        // shown; an exception in any of these assignments means the tab is not
                        // added.
                        this.grayscaleHistogram.RMax = _scanresult.HistogramRMax;
                        this.grayscaleHistogram.RMin = _scanresult.HistogramRMin;
                        this.grayscaleHistogram.HistogramType = _scanresult.HistogramType;
                        this.grayscaleHistogram.ThresholdCalib = _scanresult.HistogramThresholdCalib;
                        this.grayscaleHistogram.ThresholdDecode = _scanresult.HistogramThresholdDecode;
                        this.grayscaleHistogram.Gray100Value = _scanresult.NormGray;
                        this.grayscaleHistogram.GrayNullValue = _scanresult.GrayNull;
                        this.grayscaleHistogram.RmaxPercent = (int)_scanresult.HistogramRMaxPercent;
                        this.grayscaleHistogram.RminPercent = (int)_scanresult.HistogramRMinPercent;
                        this.grayscaleHistogram.ThresholdDecodePercent = (int)_scanresult.HistogramThresholdDecodePercent;
                        // HistogramData is copied into a new array with ToArray.
                        this.grayscaleHistogram.Data = _scanresult.HistogramData.ToArray();

                        TabPage grayHisogramTabPage = null;
                        // The page that holds the control is found by containment; after the
                        // removal at the start of this section it is normally not found.
                        foreach (TabPage p in tabControlDeviation.TabPages)
                        {
                            if (p.Contains(grayscaleHistogram))
                            {
                                grayHisogramTabPage = p;
                                break;
                            }
                        }
                        // The histogram tab is added only with at least two data points and a
                        // non-negative RMax; with fewer than two points an existing tab is removed
                        // again.
                        if (
                            grayHisogramTabPage == null &&
                            (_scanresult.HistogramData.Count >= 2) &&
                            (_scanresult.HistogramRMax >= 0.0f))
                        {
                            //need to add gray histogram
                            grayHisogramTabPage = new TabPage();
                            grayHisogramTabPage.Name = "GrayscaleHistogram";
                            bool isDpmHistogram = false;
                            // A negative histogram type falls back to the DPM flag; otherwise type
                            // 5 selects the grid histogram caption.
                            if (_scanresult.HistogramType < 0)
                            {
                                // A negative type such as -1 falls back to IsDPM, while a
                                // non-negative type other than 5 gives the grayscale caption.
                                isDpmHistogram = _scanresult.IsDPM;
                            }
                            else
                            {
                                isDpmHistogram = (_scanresult.HistogramType == 5);
                            }

                            if (isDpmHistogram)
                            {
                                grayHisogramTabPage.Text = Localizator.Translate("SymbolResult.Text.GridHistogram", "Grid Histogram");
                            }
                            else
                            {
                                grayHisogramTabPage.Text = Localizator.Translate("SymbolResult.Text.GrayscaleHistogram", "Grayscale Histogram");
                            }

                            // Adding the control to the new page also removes it from its earlier
                            // parent.
                            grayHisogramTabPage.Controls.Add(grayscaleHistogram);
                            tabControlDeviation.TabPages.Add(grayHisogramTabPage);
                            grayscaleHistogram.Dock = DockStyle.Fill;
                        }

                        if (grayHisogramTabPage != null &&
                            (_scanresult.HistogramData.Count < 2))
                        {
                            //histogram data invalid, remove
                            grayHisogramTabPage.Controls.Remove(grayscaleHistogram);
                            // The control is detached before its page is removed, so the control
                            // itself stays available for the next pass.
                            this.tabControlDeviation.TabPages.Remove(grayHisogramTabPage);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }

                //灰度直方图（原始灰度图像）
                List<float> originalGrayData = new List<float>();
                // originalGrayData holds only the values parsed on this pass and decides whether
                // the tab is shown.
                while (true)
                {
                    try
                    {
                        this.grayscaleHistogramOriginal.Gray100Value = _scanresult.NormGray;
                        this.grayscaleHistogramOriginal.GrayNullValue = _scanresult.GrayNull;
                        this.grayscaleHistogramOriginal.IsOriginal = true;
                        // The original histogram is read from the raw XML: ROW and ROB give RMax
                        // and RMin with their percents, and DIAGRAM holds ';'-separated values.
                        // Each item is parsed on its own so one bad field does not stop the rest.
                        XmlNode histogramNode = _scanresult.XmlResult["SCAN"]["HISTOGRAM"];
                        if (histogramNode != null)
                        {
                            try
                            {
                                // The values are parsed as whole numbers and then converted to
                                // float, so a VALUE of "230" gives 230.0, while "230.5" throws and
                                // keeps the earlier RMax.
                                this.grayscaleHistogramOriginal.RMax =
                                   (float)(Int32.Parse(histogramNode["ROW"].Attributes["VALUE"].Value));
                            }
                            catch (Exception)
                            {}
                            try
                            {
                                this.grayscaleHistogramOriginal.RMin =
                                  (float)(Int32.Parse(histogramNode["ROB"].Attributes["VALUE"].Value));
                            }
                            catch (Exception)
                            { }

                            try
                            {
                               this.grayscaleHistogramOriginal.RmaxPercent = Int32.Parse(histogramNode["ROW"].Attributes["PERCENT"].Value);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                this.grayscaleHistogramOriginal.RminPercent = Int32.Parse(histogramNode["ROB"].Attributes["PERCENT"].Value); 
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                XmlNode diagramNode = histogramNode["DIAGRAM"];
                                if (diagramNode != null)
                                {
                                    // The numbers are in the text of the first child node;
                                    // "1;5;3;" gives 1, 5 and 3.
                                    string valueString = diagramNode.FirstChild.Value;
                                    string[] vs = valueString.Split(';');
                                    for (int i = 0; i < vs.Length; i++)
                                    {
                                        // Empty items, as after a trailing ';', are skipped.
                                        if (vs[i].Length > 0)
                                        {
                                            // A bad item throws and ends the loop. The items
                                            // parsed before it stay in originalGrayData, which
                                            // decides below whether the tab is shown, but Data is
                                            // not assigned.
                                            originalGrayData.Add(float.Parse(vs[i], ResultNode.Culture));
                                        }
                                    }
                                    this.grayscaleHistogramOriginal.Data = originalGrayData.ToArray();
                                }
                            }
                            catch
                            {}
                        }
                        
                        TabPage grayHisogramTabPage = null;
                        foreach (TabPage p in tabControlDeviation.TabPages)
                        {
                            if (p.Contains(grayscaleHistogramOriginal))
                            {
                                grayHisogramTabPage = p;
                                break;
                            }
                        }
                        // At least two parsed values are needed before the tab is added.
                        if (
                            grayHisogramTabPage == null &&
                            originalGrayData.Count >= 2)
                        {
                            //need to add gray histogram
                            grayHisogramTabPage = new TabPage();
                            grayHisogramTabPage.Name = "GrayscaleHistogramOriginal";
                            grayHisogramTabPage.Text = Localizator.Translate(
                                "SymbolResult.Text.GrayscaleHistogramOriginal",
                                " Original Histogram");
                            
                            grayHisogramTabPage.Controls.Add(grayscaleHistogramOriginal);
                            tabControlDeviation.TabPages.Add(grayHisogramTabPage);
                            grayscaleHistogramOriginal.Dock = DockStyle.Fill;
                        }

                        if (grayHisogramTabPage != null &&
                           originalGrayData.Count < 2)
                        {
                            //histogram data invalid, remove
                            grayHisogramTabPage.Controls.Remove(grayscaleHistogramOriginal);
                            this.tabControlDeviation.TabPages.Remove(grayHisogramTabPage);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }

                // This last block also runs once; the range alignment at its start is outside its
                // try.
                while (true)
                {
                    //make the same scale for module size
                    float rgMax = Math.Max(metricDeviationModuleX.ShownRegionMax, metricDeviationModuleY.ShownRegionMax);
                    if (rgMax != metricDeviationModuleX.ShownRegionMax)
                    {
                        metricDeviationModuleX.ShownRegionMax = rgMax;
                    }
                    if (rgMax != metricDeviationModuleY.ShownRegionMax)
                    {
                        metricDeviationModuleY.ShownRegionMax = rgMax;
                    }

                    float rgMin = Math.Min(metricDeviationModuleX.ShownRegionMin, metricDeviationModuleY.ShownRegionMin);
                    if (rgMin != metricDeviationModuleX.ShownRegionMin)
                    {
                        metricDeviationModuleX.ShownRegionMin = rgMin;
                    }
                    if (rgMin != metricDeviationModuleY.ShownRegionMin)
                    {
                        metricDeviationModuleY.ShownRegionMin = rgMin;
                    }

                    try
                    {
                        if (_scanresult != null)
                        {
                            bool isError = false;
                            // CreateADBInfo returns the text and sets isError through ref; an
                            // empty text means no database tab.
                            strTmp = CreateADBInfo(ref isError);
                            if (!string.IsNullOrEmpty(strTmp)
                                && !tabControlDeviation.TabPages.ContainsKey("ADBTabpage"))
                            {
                                this.articleDatabaseInfo.IsError = isError;
                                this.articleDatabaseInfo.Content = strTmp;
                                this.articleDatabaseInfo.Titel = 
                                    Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)");

                                TabPage adbTabPage = new TabPage();
                                adbTabPage.Name = "ADBTabpage";
                                adbTabPage.Text = this.articleDatabaseInfo.Titel;
                                adbTabPage.Controls.Add(this.articleDatabaseInfo);

                                //add to last
                                tabControlDeviation.TabPages.Add(adbTabPage);
                                articleDatabaseInfo.Dock = DockStyle.Fill;
                                // The database tab is selected last, so when it exists it is in
                                // front of the grading tab.
                                tabControlDeviation.SelectedTab = adbTabPage;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }

                #endregion

                #region 编码字
                int nCodeWord = 0;

                // The code word list is cleared and refilled from the parallel lists
                // CodeWordsList, DecodedCodeWordsList, CodeWordsModulationList and
                // CodeWordsFlagList, all indexed by i. Only CodeWordsList sets the number of rows.
                listViewCodeWord.Items.Clear();
                content2Show = "Corrected CW";
                Localizator.Translate("SymbolResult.Text.CorrectedCodeWord", ref content2Show);
                columnHeaderCW.Text = content2Show;
                content2Show = "Original CW";
                Localizator.Translate("SymbolResult.Text.OriginalCodeWord", ref content2Show);
                columnHeaderDecodedCW.Text = content2Show;
                // This overload returns the translation, with "MOD Value" as its default.
                content2Show = Localizator.Translate("SymbolResult.Text.MODValue", "MOD Value");
                columnHeaderModulation.Text = content2Show;

                // Code words are numbered from 1. A missing entry in a parallel list only leaves
                // that cell empty, and a missing modulation gets no "%".
                for (int i = 0; i < _scanresult.CodeWordsList.Count; i++)
                {
                    ListViewItem listViewItem = new ListViewItem();
                    // Row numbers start at 1, so index 0 is shown as "1".
                    nCodeWord = i + 1;
                    listViewItem.SubItems[0].Text = nCodeWord.ToString();

                    try
                    {
                        // An index past the end of a list throws and is caught, and an empty cell
                        // is added so the columns stay aligned.
                        listViewItem.SubItems.Add(_scanresult.CodeWordsList[i]);
                    }
                    catch
                    {
                        listViewItem.SubItems.Add("");
                    }

                    try
                    {
                        listViewItem.SubItems.Add(_scanresult.DecodedCodeWordsList[i]);
                    }
                    catch
                    {
                        listViewItem.SubItems.Add("");
                    }

                    try
                    {
                        //Modulation
                        if ((_scanresult.CodeWordsModulationList[i].Length > 0))
                        {
                            // A modulation of "45" is shown as "45%"; an empty entry gets no
                            // percent sign.
                            listViewItem.SubItems.Add(_scanresult.CodeWordsModulationList[i] + "%");
                        }
                        else
                        {
                            listViewItem.SubItems.Add("");
                        }
                    }
                    catch
                    {
                        listViewItem.SubItems.Add("");
                    }

                    try
                    {
                        // Colour flags are checked only for code words whose decoded text is
                        // non-empty.
                        if (_scanresult.DecodedCodeWordsList[i].Length > 0)
                        {
                            // An erasure is shown red; binary, shift, latch or pad code words
                            // yellow; the rest alternate light blue and transparent starting with
                            // the first row.
                            if ((_scanresult.CodeWordsFlagList[i] & CodeWordFlag.CW_NotDecoded) != 0)
                            {//erasure_bit
                                listViewItem.BackColor = System.Drawing.Color.Red;
                            }
                            else if ((_scanresult.CodeWordsFlagList[i] &
                                      (CodeWordFlag.CW_Ctrl |
                                       CodeWordFlag.CW_Pad)) != 0)
                            {
                                listViewItem.BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        // The alternating colour runs in finally so every row gets it even when
                        // the flag check throws, but never over red or yellow.
                        if (_scanresult.CodeWordsList[i] != null &&
                            listViewItem.BackColor != System.Drawing.Color.Red &&
                            listViewItem.BackColor != System.Drawing.Color.Yellow
                            )
                        {
                            // Even indexes are light blue, so rows 1, 3 and 5 are blue and rows 2,
                            // 4 and 6 transparent. Red and yellow rows keep their colour, and the
                            // alternation still counts them.
                            if (i % 2 == 0)
                            {
                                listViewItem.BackColor = System.Drawing.Color.LightBlue;
                            }
                            else
                            {
                                listViewItem.BackColor = System.Drawing.Color.Transparent;
                            }
                        }
                    }

                    this.listViewCodeWord.Items.Add(listViewItem);
                }
                #endregion        
                #region reload comment
                // The comment tab is rebuilt after the other tabs, while _scanresult is known to
                // be non-null.
                this.ReloadComment();
                #endregion

                // reload administrative data
                ReloadAdministrativeData();
             }
            // Show runs whether or not a result was found.
            this.Show();
        }
        #endregion

        #region ReloadComment
        /// <summary>
        /// Shows the document's comment in a tab of the right-hand tab control, creating the tab
        /// and the UserComment control when needed, or removes the tab when the document has no
        /// comment.
        /// </summary>
        private void ReloadComment()
        {
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                // userComments is null after an earlier removal disposed it, so a new control is
                // created and set up like the designer one.
                if (userComments == null)
                {
                    userComments = new Verifier.Controls.UserComment();
                    userComments.BackColor = System.Drawing.Color.Ivory;
                    userComments.Name = "userComments";
                }
                // The comment object is handed over, and Reload then refreshes the control from
                // it.
                userComments.Comment = OwnerDocument.Comment;
                // The scan result must not be null here, since its symbology is read without a
                // check.
                userComments.IsGS1Code = Functions.IsGS1Code(_scanresult.Symbology);
                userComments.Reload();
                // The tab is looked up by its name; the indexer returns null when no page has that
                // name, and the new page is then added last.
                if (this.tabControlTraditionalandError.TabPages["commentTabPage"] == null)
                {
                    TabPage pgTabPage = new TabPage();
                    pgTabPage.Name = "commentTabPage";
                    // The English text serves as the translation default.
                    pgTabPage.Text = "User Comment";
                    string content2Show = pgTabPage.Text;
                    Localizator.Translate("SymbolResult.Text.UserComment", ref content2Show);
                    pgTabPage.Text = content2Show;
                    pgTabPage.Controls.Add(userComments);
                    tabControlTraditionalandError.TabPages.Add(pgTabPage);
                    userComments.Dock = DockStyle.Fill;
                }
                else
                {
                    string content2Show = "User Comment";
                    Localizator.Translate("SymbolResult.Text.UserComment", ref content2Show);
                    tabControlTraditionalandError.TabPages["commentTabPage"].Text = content2Show;
                }
            }
            else
            {
                // Without a comment the tab and its control are disposed and the field cleared; a
                // later comment needs the control again.
                if (this.tabControlTraditionalandError.TabPages["commentTabPage"] != null)
                {
                    TabPage page = this.tabControlTraditionalandError.TabPages["commentTabPage"];
                    this.tabControlTraditionalandError.TabPages.Remove(page);
                    // Disposing the page also disposes its child controls, including userComments,
                    // which is why the field is cleared.
                    page.Dispose();
                    userComments = null;
                }
            }
        }

        #endregion

        #region ReloadTitel
        /// <summary>
        /// Sets the caption to the document title and puts the not-saved symbol in front of it when
        /// CreateFileNameString reports unsaved changes.
        /// </summary>
        private void ReloadTitel()
        {
            if (OwnerDocument != null)
            {
                // Without a document the caption keeps its old text.
                labelCaption.Text = OwnerDocument.Title;
            }

            // to show whether saved or not via a char:*
            try
            {
                // isNotSaved is set only by CreateFileNameString through ref; the string that
                // method returns is not used here.
                bool isNotSaved = false;
                // CreateFileNameString reports whether the document is unsaved; the marker is then
                // put in front of the title.
                Single2DTextView.CreateFileNameString(OwnerDocument, ref isNotSaved);
                if (isNotSaved)
                {
                    // For a title "Run1" and an unsaved document, the caption becomes the
                    // not-saved symbol followed by "Run1".
                    labelCaption.Text = Device.BasicFunctions.NotSavedSymbol + labelCaption.Text;
                }
            }
            catch
            {
            }
        }

        #region ReloadAdministrativeData
        private void ReloadAdministrativeData()
        {
        }
        #endregion
        #endregion

        private void evaluationgradeSymbolcontrast_Load(object sender, EventArgs e)
        {

        }
        #region Dispose
        /// <summary>
        /// disposing is true only for an explicit Dispose call, and all managed cleanup happens in
        /// that case; the base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (OwnerDocument != null)
                {
                    OwnerDocument.CommentModified -= OwnerDocument_CommentModified;
                    OwnerDocument.ConfigurationChanged -= OwnerDocument_ConfigurationChanged;
                    OwnerDocument.TitleModified -= OwnerDocument_TitleModified;
                    // Events are detached before the document reference is dropped so the document
                    // does not keep this disposed view alive.
                    OwnerDocument = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
                // The scan result belongs to the document, so the view only drops it.
                _scanresult = null;

                // The capture bitmap exists only after a print, so it is checked before it is
                // disposed.
                if (_memoryImage != null)
                {
                    _memoryImage.Dispose();
                }
                _memoryImage = null;

                if (_headerHeightListViewImageList != null)
                {
                    _headerHeightListViewImageList.Dispose();
                }
                _headerHeightListViewImageList = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Wnidows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private MetricDeviation metricDeviationEValue;
        private MetricDeviation metricDeviationPValue;
        /// <summary>
        /// Shows the result's histogram data on a deviation tab when there are at least two points
        /// and RMax is not negative.
        /// </summary>
        private GrayscaleHistogram grayscaleHistogram;
        /// <summary>
        /// Shows the histogram read from the raw XML result on its own deviation tab.
        /// </summary>
        private GrayscaleHistogram grayscaleHistogramOriginal;
        /// <summary>
        /// Placed in tabPageError on the first Reload and refreshed on later ones.
        /// </summary>
        private ErrorList valuationErrors;
        /// <summary>
        /// Shown on the database tab when CreateADBInfo returns text.
        /// </summary>
        private TextContent articleDatabaseInfo;
        /// <summary>
        /// Shown on the overall grade tab that Reload builds again on each pass.
        /// </summary>
        private SRPGradeControl srpgradingCtrl;
        /// <summary>
        /// Created by the designer; ReloadComment creates a new one after an earlier removal
        /// disposed it.
        /// </summary>
        private UserComment userComments;
        /// <summary>
        /// Placed in tabPageTraditionalTable on the first Reload.
        /// </summary>
        private Result2DDetail result2DDetail;
        private System.Windows.Forms.Label labelScanReflectanceProfileClass;
        private System.Windows.Forms.Label labelSelectedGrade;
        private EvaluationGrade evaluationgradeDecode;
        private EvaluationGrade evaluationgradeSymbolcontrast;
        private EvaluationGrade evaluationgradeModulation;
        private EvaluationGrade evaluationgradeANU;
        private EvaluationGrade evaluationgradeGNU;
        private EvaluationGrade evaluationgradeFPD;
        private EvaluationGrade evaluationgradeUnUsedErrorCorrection;
        /// <summary>
        /// These two graphs are shown on the print growth X and Y tabs, and Reload gives them one
        /// shared displayed range.
        /// </summary>
        private MetricDeviation metricDeviationModuleX;
        private MetricDeviation metricDeviationModuleY;
        private System.Windows.Forms.Label textScanReflectanceProfileClass;
        private System.Windows.Forms.Label textSelectedGrade;
        /// <summary>
        /// Right-hand tab control holding the detail, error and code word pages, plus the comment
        /// page when a comment exists.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlTraditionalandError;
        private System.Windows.Forms.TabPage tabPageTraditionalTable;
        private System.Windows.Forms.TabPage tabPageError;
        /// <summary>
        /// Middle tab control that Reload empties and refills on every pass.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlDeviation;
        /// <summary>
        /// Outer auto-scrolling panel; SizeChanged compares its size with _scrollSize.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Inner panel that holds every result control; SizeChanged docks it or gives it a fixed
        /// size.
        /// </summary>
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Label labelCaption;
        /// <summary>
        /// Symbol box whose colour and text show the overall status and grade.
        /// </summary>
        private System.Windows.Forms.Label textSymbol;
        /// <summary>
        /// First parameter list, filled with format and version information, reflectance margin,
        /// contrast uniformity, minimum reflectance, start bar and print growth rows.
        /// </summary>
        private System.Windows.Forms.ListView listViewOptionalParameter;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderValue;
        private System.Windows.Forms.ColumnHeader columnHeaderMinMax;
        private System.Windows.Forms.ColumnHeader columnHeaderGrade;
        /// <summary>
        /// Second parameter list, filled with the check rows and the module, dot and angle rows.
        /// </summary>
        private System.Windows.Forms.ListView listViewOptionalParameterSet2;
        private System.Windows.Forms.ColumnHeader columnHeaderNameSet2;
        private System.Windows.Forms.ColumnHeader columnHeaderValueSet2;
        /// <summary>
        /// MIN/MAX column of the second list.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeaderGradeSet2;
        private System.Windows.Forms.TabPage tabPageCodeWords;
        /// <summary>
        /// Code word list on the Code Word page; its row height comes from
        /// _headerHeightListViewImageList.
        /// </summary>
        private System.Windows.Forms.ListView listViewCodeWord;
        private System.Windows.Forms.ColumnHeader columnHeaderIndex;
        private System.Windows.Forms.ColumnHeader columnHeaderCW;
        private System.Windows.Forms.ColumnHeader columnHeaderDecodedCW;
        private System.Windows.Forms.ColumnHeader columnHeaderModulation;
        /// <summary>
        /// Shows the scan image with the overlays that UpdateResultImage assigns.
        /// </summary>
        private ResultImageControl resultImageControl;
        private SymbologyAndContent symbologyContent;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelScanReflectanceProfileClass = new System.Windows.Forms.Label();
            this.labelSelectedGrade = new System.Windows.Forms.Label();
            this.textScanReflectanceProfileClass = new System.Windows.Forms.Label();
            this.textSelectedGrade = new System.Windows.Forms.Label();
            this.tabControlTraditionalandError = new System.Windows.Forms.TabControl();
            this.tabPageTraditionalTable = new System.Windows.Forms.TabPage();
            this.tabPageError = new System.Windows.Forms.TabPage();
            this.tabPageCodeWords = new System.Windows.Forms.TabPage();
            this.listViewCodeWord = new System.Windows.Forms.ListView();
            this.columnHeaderIndex = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCW = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDecodedCW = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModulation = new System.Windows.Forms.ColumnHeader();
            this.tabControlDeviation = new System.Windows.Forms.TabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelView = new System.Windows.Forms.Panel();
            this.symbologyContent = new Verifier.Controls.SymbologyAndContent();
            this.resultImageControl = new Verifier.Controls.ResultImageControl();
            this.listViewOptionalParameterSet2 = new System.Windows.Forms.ListView();
            this.columnHeaderNameSet2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValueSet2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGradeSet2 = new System.Windows.Forms.ColumnHeader();
            this.listViewOptionalParameter = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMinMax = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGrade = new System.Windows.Forms.ColumnHeader();
            this.evaluationgradeFPD = new Verifier.Controls.EvaluationGrade();
            this.textSymbol = new System.Windows.Forms.Label();
            this.evaluationgradeGNU = new Verifier.Controls.EvaluationGrade();
            this.evaluationgradeANU = new Verifier.Controls.EvaluationGrade();
            this.evaluationgradeModulation = new Verifier.Controls.EvaluationGrade();
            this.evaluationgradeSymbolcontrast = new Verifier.Controls.EvaluationGrade();
            this.evaluationgradeDecode = new Verifier.Controls.EvaluationGrade();
            this.evaluationgradeUnUsedErrorCorrection = new Verifier.Controls.EvaluationGrade();
            this.labelCaption = new System.Windows.Forms.Label();
            this.metricDeviationModuleX = new Verifier.Controls.MetricDeviation();
            this.metricDeviationModuleY = new Verifier.Controls.MetricDeviation();
            this.valuationErrors = new Verifier.Controls.ErrorList();
            this.articleDatabaseInfo = new Verifier.Controls.TextContent();
            this.srpgradingCtrl = new Verifier.Controls.SRPGradeControl();
            this.userComments = new Verifier.Controls.UserComment();
            this.result2DDetail = new Verifier.Controls.Result2DDetail();
            this.metricDeviationEValue = new Verifier.Controls.MetricDeviation();
            this.metricDeviationPValue = new Verifier.Controls.MetricDeviation();
            this.grayscaleHistogram = new Verifier.Controls.GrayscaleHistogram();
            this.grayscaleHistogramOriginal = new Verifier.Controls.GrayscaleHistogram();
            this.tabControlTraditionalandError.SuspendLayout();
            this.tabPageCodeWords.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelView.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelScanReflectanceProfileClass
            // 
            this.labelScanReflectanceProfileClass.BackColor = System.Drawing.Color.PaleTurquoise;
            this.labelScanReflectanceProfileClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScanReflectanceProfileClass.Location = new System.Drawing.Point(3, 58);
            this.labelScanReflectanceProfileClass.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelScanReflectanceProfileClass.Name = "labelScanReflectanceProfileClass";
            this.labelScanReflectanceProfileClass.Size = new System.Drawing.Size(172, 30);
            this.labelScanReflectanceProfileClass.TabIndex = 12;
            this.labelScanReflectanceProfileClass.Text = "SRP Grade:";
            this.labelScanReflectanceProfileClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSelectedGrade
            // 
            this.labelSelectedGrade.BackColor = System.Drawing.Color.PaleTurquoise;
            this.labelSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedGrade.Location = new System.Drawing.Point(3, 88);
            this.labelSelectedGrade.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelSelectedGrade.Name = "labelSelectedGrade";
            this.labelSelectedGrade.Size = new System.Drawing.Size(182, 30);
            this.labelSelectedGrade.TabIndex = 12;
            this.labelSelectedGrade.Text = "Selected Grade:";
            this.labelSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textScanReflectanceProfileClass
            // 
            this.textScanReflectanceProfileClass.BackColor = System.Drawing.Color.PaleTurquoise;
            this.textScanReflectanceProfileClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textScanReflectanceProfileClass.Location = new System.Drawing.Point(175, 58);
            this.textScanReflectanceProfileClass.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.textScanReflectanceProfileClass.Name = "textScanReflectanceProfileClass";
            this.textScanReflectanceProfileClass.Size = new System.Drawing.Size(72, 30);
            this.textScanReflectanceProfileClass.TabIndex = 8;
            this.textScanReflectanceProfileClass.Text = "##";
            this.textScanReflectanceProfileClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textSelectedGrade
            // 
            this.textSelectedGrade.BackColor = System.Drawing.Color.PaleTurquoise;
            this.textSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textSelectedGrade.Location = new System.Drawing.Point(175, 88);
            this.textSelectedGrade.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.textSelectedGrade.Name = "textSelectedGrade";
            this.textSelectedGrade.Size = new System.Drawing.Size(72, 30);
            this.textSelectedGrade.TabIndex = 9;
            this.textSelectedGrade.Text = "##";
            this.textSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControlTraditionalandError
            // 
            this.tabControlTraditionalandError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlTraditionalandError.Controls.Add(this.tabPageTraditionalTable);
            this.tabControlTraditionalandError.Controls.Add(this.tabPageError);
            this.tabControlTraditionalandError.Controls.Add(this.tabPageCodeWords);
            this.tabControlTraditionalandError.Location = new System.Drawing.Point(754, 37);
            this.tabControlTraditionalandError.Name = "tabControlTraditionalandError";
            this.tabControlTraditionalandError.SelectedIndex = 0;
            this.tabControlTraditionalandError.Size = new System.Drawing.Size(276, 563);
            this.tabControlTraditionalandError.TabIndex = 11;
            // 
            // tabPageTraditionalTable
            // 
            this.tabPageTraditionalTable.BackColor = System.Drawing.Color.Ivory;
            this.tabPageTraditionalTable.Location = new System.Drawing.Point(4, 22);
            this.tabPageTraditionalTable.Name = "tabPageTraditionalTable";
            this.tabPageTraditionalTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTraditionalTable.Size = new System.Drawing.Size(268, 537);
            this.tabPageTraditionalTable.TabIndex = 12;
            this.tabPageTraditionalTable.Text = "Traditional Table";
            this.tabPageTraditionalTable.UseVisualStyleBackColor = true;
            // 
            // tabPageError
            // 
            this.tabPageError.BackColor = System.Drawing.Color.Ivory;
            this.tabPageError.Location = new System.Drawing.Point(4, 22);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageError.Size = new System.Drawing.Size(268, 537);
            this.tabPageError.TabIndex = 13;
            this.tabPageError.Text = "Error";
            this.tabPageError.UseVisualStyleBackColor = true;
            // 
            // tabPageCodeWords
            // 
            this.tabPageCodeWords.Controls.Add(this.listViewCodeWord);
            this.tabPageCodeWords.Location = new System.Drawing.Point(4, 22);
            this.tabPageCodeWords.Name = "tabPageCodeWords";
            this.tabPageCodeWords.Size = new System.Drawing.Size(268, 537);
            this.tabPageCodeWords.TabIndex = 14;
            this.tabPageCodeWords.Text = "Code Word";
            this.tabPageCodeWords.UseVisualStyleBackColor = true;
            // 
            // listViewCodeWord
            // 
            this.listViewCodeWord.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIndex,
            this.columnHeaderCW,
            this.columnHeaderDecodedCW,
            this.columnHeaderModulation});
            this.listViewCodeWord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCodeWord.FullRowSelect = true;
            this.listViewCodeWord.GridLines = true;
            this.listViewCodeWord.Location = new System.Drawing.Point(0, 0);
            this.listViewCodeWord.Name = "listViewCodeWord";
            this.listViewCodeWord.Size = new System.Drawing.Size(268, 537);
            this.listViewCodeWord.TabIndex = 29;
            this.listViewCodeWord.UseCompatibleStateImageBehavior = false;
            this.listViewCodeWord.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderIndex
            // 
            this.columnHeaderIndex.Text = "Nr.";
            this.columnHeaderIndex.Width = 30;
            // 
            // columnHeaderCW
            // 
            this.columnHeaderCW.Text = "Corrected CW";
            this.columnHeaderCW.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderCW.Width = 85;
            // 
            // columnHeaderDecodedCW
            // 
            this.columnHeaderDecodedCW.Text = "Original CW";
            this.columnHeaderDecodedCW.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderDecodedCW.Width = 85;
            // 
            // columnHeaderModulation
            // 
            this.columnHeaderModulation.Text = "Modulation";
            this.columnHeaderModulation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderModulation.Width = 70;
            // 
            // tabControlDeviation
            // 
            this.tabControlDeviation.Location = new System.Drawing.Point(254, 33);
            this.tabControlDeviation.Name = "tabControlDeviation";
            this.tabControlDeviation.SelectedIndex = 0;
            this.tabControlDeviation.Size = new System.Drawing.Size(495, 135);
            this.tabControlDeviation.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.panelView);
            this.panel1.Location = new System.Drawing.Point(3, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1034, 606);
            this.panel1.TabIndex = 15;
            // 
            // panelView
            // 
            this.panelView.AutoScroll = true;
            this.panelView.BackColor = System.Drawing.SystemColors.Control;
            this.panelView.Controls.Add(this.symbologyContent);
            this.panelView.Controls.Add(this.resultImageControl);
            this.panelView.Controls.Add(this.listViewOptionalParameterSet2);
            this.panelView.Controls.Add(this.listViewOptionalParameter);
            this.panelView.Controls.Add(this.tabControlDeviation);
            this.panelView.Controls.Add(this.tabControlTraditionalandError);
            this.panelView.Controls.Add(this.textSelectedGrade);
            this.panelView.Controls.Add(this.textScanReflectanceProfileClass);
            this.panelView.Controls.Add(this.evaluationgradeFPD);
            this.panelView.Controls.Add(this.textSymbol);
            this.panelView.Controls.Add(this.evaluationgradeGNU);
            this.panelView.Controls.Add(this.evaluationgradeANU);
            this.panelView.Controls.Add(this.evaluationgradeModulation);
            this.panelView.Controls.Add(this.evaluationgradeSymbolcontrast);
            this.panelView.Controls.Add(this.labelScanReflectanceProfileClass);
            this.panelView.Controls.Add(this.evaluationgradeDecode);
            this.panelView.Controls.Add(this.evaluationgradeUnUsedErrorCorrection);
            this.panelView.Controls.Add(this.labelSelectedGrade);
            this.panelView.Location = new System.Drawing.Point(0, 0);
            this.panelView.MinimumSize = new System.Drawing.Size(1000, 527);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(1034, 603);
            this.panelView.TabIndex = 16;
            // 
            // symbologyContent
            // 
            this.symbologyContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.symbologyContent.BackColor = System.Drawing.Color.Transparent;
            this.symbologyContent.Location = new System.Drawing.Point(253, 3);
            this.symbologyContent.Name = "symbologyContent";
            this.symbologyContent.ScanResult = null;
            this.symbologyContent.Size = new System.Drawing.Size(778, 28);
            this.symbologyContent.TabIndex = 29;
            // 
            // resultImageControl
            // 
            this.resultImageControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.resultImageControl.BackColor = System.Drawing.SystemColors.Control;
            this.resultImageControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultImageControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.resultImageControl.Location = new System.Drawing.Point(3, 371);
            this.resultImageControl.MinimumSize = new System.Drawing.Size(150, 100);
            this.resultImageControl.Name = "resultImageControl";
            this.resultImageControl.Size = new System.Drawing.Size(746, 233);
            this.resultImageControl.TabIndex = 28;
            // 
            // listViewOptionalParameterSet2
            // 
            this.listViewOptionalParameterSet2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNameSet2,
            this.columnHeaderValueSet2,
            this.columnHeader3,
            this.columnHeaderGradeSet2});
            this.listViewOptionalParameterSet2.FullRowSelect = true;
            this.listViewOptionalParameterSet2.GridLines = true;
            this.listViewOptionalParameterSet2.Location = new System.Drawing.Point(503, 174);
            this.listViewOptionalParameterSet2.Name = "listViewOptionalParameterSet2";
            this.listViewOptionalParameterSet2.Size = new System.Drawing.Size(245, 194);
            this.listViewOptionalParameterSet2.TabIndex = 27;
            this.listViewOptionalParameterSet2.UseCompatibleStateImageBehavior = false;
            this.listViewOptionalParameterSet2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderNameSet2
            // 
            this.columnHeaderNameSet2.Text = "Optional Parameters";
            this.columnHeaderNameSet2.Width = 90;
            // 
            // columnHeaderValueSet2
            // 
            this.columnHeaderValueSet2.Text = "Value";
            this.columnHeaderValueSet2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderValueSet2.Width = 42;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "MIN/MAX";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 64;
            // 
            // columnHeaderGradeSet2
            // 
            this.columnHeaderGradeSet2.Text = "Grade";
            this.columnHeaderGradeSet2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderGradeSet2.Width = 29;
            // 
            // listViewOptionalParameter
            // 
            this.listViewOptionalParameter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue,
            this.columnHeaderMinMax,
            this.columnHeaderGrade});
            this.listViewOptionalParameter.FullRowSelect = true;
            this.listViewOptionalParameter.GridLines = true;
            this.listViewOptionalParameter.Location = new System.Drawing.Point(253, 173);
            this.listViewOptionalParameter.Name = "listViewOptionalParameter";
            this.listViewOptionalParameter.Size = new System.Drawing.Size(245, 195);
            this.listViewOptionalParameter.TabIndex = 22;
            this.listViewOptionalParameter.UseCompatibleStateImageBehavior = false;
            this.listViewOptionalParameter.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Standard Parameters";
            this.columnHeaderName.Width = 90;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderValue.Width = 42;
            // 
            // columnHeaderMinMax
            // 
            this.columnHeaderMinMax.Text = "MIN/MAX";
            this.columnHeaderMinMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderMinMax.Width = 64;
            // 
            // columnHeaderGrade
            // 
            this.columnHeaderGrade.Text = "Grade";
            this.columnHeaderGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderGrade.Width = 29;
            // 
            // evaluationgradeFPD
            // 
            this.evaluationgradeFPD.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeFPD.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.evaluationgradeFPD.AxisVisible = false;
            this.evaluationgradeFPD.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeFPD.Location = new System.Drawing.Point(3, 338);
            this.evaluationgradeFPD.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeFPD.Name = "evaluationgradeFPD";
            this.evaluationgradeFPD.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeFPD.Size = new System.Drawing.Size(245, 30);
            this.evaluationgradeFPD.TabIndex = 20;
            this.evaluationgradeFPD.TextVisible = true;
            // 
            // textSymbol
            // 
            this.textSymbol.BackColor = System.Drawing.Color.Pink;
            this.textSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textSymbol.ForeColor = System.Drawing.Color.Blue;
            this.textSymbol.Location = new System.Drawing.Point(3, 3);
            this.textSymbol.Name = "textSymbol";
            this.textSymbol.Size = new System.Drawing.Size(244, 55);
            this.textSymbol.TabIndex = 17;
            this.textSymbol.Text = "##";
            this.textSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // evaluationgradeGNU
            // 
            this.evaluationgradeGNU.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeGNU.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.evaluationgradeGNU.AxisVisible = false;
            this.evaluationgradeGNU.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeGNU.Location = new System.Drawing.Point(3, 305);
            this.evaluationgradeGNU.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeGNU.Name = "evaluationgradeGNU";
            this.evaluationgradeGNU.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeGNU.Size = new System.Drawing.Size(245, 30);
            this.evaluationgradeGNU.TabIndex = 19;
            this.evaluationgradeGNU.TextVisible = true;
            // 
            // evaluationgradeANU
            // 
            this.evaluationgradeANU.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeANU.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.evaluationgradeANU.AxisVisible = false;
            this.evaluationgradeANU.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeANU.Location = new System.Drawing.Point(3, 272);
            this.evaluationgradeANU.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeANU.Name = "evaluationgradeANU";
            this.evaluationgradeANU.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeANU.Size = new System.Drawing.Size(245, 30);
            this.evaluationgradeANU.TabIndex = 18;
            this.evaluationgradeANU.TextVisible = true;
            // 
            // evaluationgradeModulation
            // 
            this.evaluationgradeModulation.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeModulation.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.evaluationgradeModulation.AxisVisible = false;
            this.evaluationgradeModulation.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeModulation.Location = new System.Drawing.Point(3, 239);
            this.evaluationgradeModulation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeModulation.Name = "evaluationgradeModulation";
            this.evaluationgradeModulation.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeModulation.Size = new System.Drawing.Size(245, 30);
            this.evaluationgradeModulation.TabIndex = 17;
            this.evaluationgradeModulation.TextVisible = true;
            // 
            // evaluationgradeSymbolcontrast
            // 
            this.evaluationgradeSymbolcontrast.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeSymbolcontrast.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.evaluationgradeSymbolcontrast.AxisVisible = false;
            this.evaluationgradeSymbolcontrast.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeSymbolcontrast.Location = new System.Drawing.Point(3, 173);
            this.evaluationgradeSymbolcontrast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeSymbolcontrast.Name = "evaluationgradeSymbolcontrast";
            this.evaluationgradeSymbolcontrast.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeSymbolcontrast.Size = new System.Drawing.Size(245, 30);
            this.evaluationgradeSymbolcontrast.TabIndex = 1;
            this.evaluationgradeSymbolcontrast.TextVisible = true;
            this.evaluationgradeSymbolcontrast.Load += new System.EventHandler(this.evaluationgradeSymbolcontrast_Load);
            // 
            // evaluationgradeDecode
            // 
            this.evaluationgradeDecode.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeDecode.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.evaluationgradeDecode.AxisVisible = true;
            this.evaluationgradeDecode.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeDecode.Location = new System.Drawing.Point(3, 120);
            this.evaluationgradeDecode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeDecode.Name = "evaluationgradeDecode";
            this.evaluationgradeDecode.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeDecode.Size = new System.Drawing.Size(245, 50);
            this.evaluationgradeDecode.TabIndex = 4;
            this.evaluationgradeDecode.TextVisible = true;
            // 
            // evaluationgradeUnUsedErrorCorrection
            // 
            this.evaluationgradeUnUsedErrorCorrection.AxisColor = System.Drawing.Color.Black;
            this.evaluationgradeUnUsedErrorCorrection.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.evaluationgradeUnUsedErrorCorrection.AxisVisible = false;
            this.evaluationgradeUnUsedErrorCorrection.BackColor = System.Drawing.SystemColors.Control;
            this.evaluationgradeUnUsedErrorCorrection.Location = new System.Drawing.Point(3, 206);
            this.evaluationgradeUnUsedErrorCorrection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.evaluationgradeUnUsedErrorCorrection.Name = "evaluationgradeUnUsedErrorCorrection";
            this.evaluationgradeUnUsedErrorCorrection.ResultStatus = Verifier.SymbolResult.ResultStatus.None;
            this.evaluationgradeUnUsedErrorCorrection.Size = new System.Drawing.Size(245, 30);
            this.evaluationgradeUnUsedErrorCorrection.TabIndex = 5;
            this.evaluationgradeUnUsedErrorCorrection.TextVisible = true;
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(6, 3);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(1031, 24);
            this.labelCaption.TabIndex = 19;
            this.labelCaption.Text = "##";
            // 
            // metricDeviationModuleX
            // 
            this.metricDeviationModuleX.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationModuleX.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationModuleX.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationModuleX.BarMargin = 0F;
            this.metricDeviationModuleX.LineLabelRate = 50;
            this.metricDeviationModuleX.LineRate = 10;
            this.metricDeviationModuleX.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationModuleX.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationModuleX.Name = "metricDeviationModuleX";
            this.metricDeviationModuleX.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationModuleX.TabIndex = 21;
            this.metricDeviationModuleX.Unit = "";
            this.metricDeviationModuleX.ValueMax = 20F;
            this.metricDeviationModuleX.ValueMin = 0F;
            // 
            // metricDeviationModuleY
            // 
            this.metricDeviationModuleY.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationModuleY.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationModuleY.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationModuleY.BarMargin = 0F;
            this.metricDeviationModuleY.LineLabelRate = 50;
            this.metricDeviationModuleY.LineRate = 10;
            this.metricDeviationModuleY.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationModuleY.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationModuleY.Name = "metricDeviationModuleY";
            this.metricDeviationModuleY.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationModuleY.TabIndex = 65;
            this.metricDeviationModuleY.Unit = "";
            this.metricDeviationModuleY.ValueMax = 20F;
            this.metricDeviationModuleY.ValueMin = 0F;
            // 
            // valuationErrors
            // 
            this.valuationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valuationErrors.BackColor = System.Drawing.Color.Ivory;
            this.valuationErrors.Cursor = System.Windows.Forms.Cursors.No;
            this.valuationErrors.Errors = "";
            this.valuationErrors.InfoMessage = "";
            this.valuationErrors.Location = new System.Drawing.Point(0, 0);
            this.valuationErrors.MainErrors = "";
            this.valuationErrors.Name = "valuationErrors";
            this.valuationErrors.Size = new System.Drawing.Size(158, 281);
            this.valuationErrors.TabIndex = 11;
            this.valuationErrors.Warnings = "";
            // 
            // articleDatabaseInfo
            // 
            this.articleDatabaseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.articleDatabaseInfo.BackColor = System.Drawing.Color.Ivory;
            this.articleDatabaseInfo.Content = "";
            this.articleDatabaseInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.articleDatabaseInfo.IsError = false;
            this.articleDatabaseInfo.IsWarning = false;
            this.articleDatabaseInfo.Location = new System.Drawing.Point(0, 0);
            this.articleDatabaseInfo.Name = "articleDatabaseInfo";
            this.articleDatabaseInfo.Size = new System.Drawing.Size(600, 150);
            this.articleDatabaseInfo.TabIndex = 5;
            this.articleDatabaseInfo.Titel = null;
            // 
            // srpgradingCtrl
            // 
            this.srpgradingCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srpgradingCtrl.BackColor = System.Drawing.Color.Ivory;
            this.srpgradingCtrl.Content = "";
            this.srpgradingCtrl.Light = Verifier.SymbolResult.ResultLights.Good;
            this.srpgradingCtrl.Location = new System.Drawing.Point(0, 0);
            this.srpgradingCtrl.Name = "srpgradingCtrl";
            this.srpgradingCtrl.OrderNumber = "";
            this.srpgradingCtrl.ProfileName = "";
            this.srpgradingCtrl.Size = new System.Drawing.Size(600, 150);
            this.srpgradingCtrl.TabIndex = 22;
            // 
            // userComments
            // 
            this.userComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userComments.BackColor = System.Drawing.Color.Ivory;
            this.userComments.Location = new System.Drawing.Point(0, 0);
            this.userComments.Name = "userComments";
            this.userComments.Size = new System.Drawing.Size(158, 281);
            this.userComments.TabIndex = 20;
            // 
            // result2DDetail
            // 
            this.result2DDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.result2DDetail.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.result2DDetail.Location = new System.Drawing.Point(0, 0);
            this.result2DDetail.Margin = new System.Windows.Forms.Padding(4);
            this.result2DDetail.Name = "result2DDetail";
            this.result2DDetail.ScanResult2D = null;
            this.result2DDetail.Size = new System.Drawing.Size(138, 264);
            this.result2DDetail.TabIndex = 0;
            // 
            // metricDeviationEValue
            // 
            this.metricDeviationEValue.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationEValue.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationEValue.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationEValue.BarMargin = 0F;
            this.metricDeviationEValue.LineLabelRate = 50;
            this.metricDeviationEValue.LineRate = 10;
            this.metricDeviationEValue.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationEValue.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationEValue.Name = "metricDeviationEValue";
            this.metricDeviationEValue.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationEValue.TabIndex = 2;
            this.metricDeviationEValue.Unit = "";
            this.metricDeviationEValue.ValueMax = 20F;
            this.metricDeviationEValue.ValueMin = 0F;
            // 
            // metricDeviationPValue
            // 
            this.metricDeviationPValue.AxisColor = System.Drawing.Color.Black;
            this.metricDeviationPValue.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.metricDeviationPValue.BackColor = System.Drawing.SystemColors.Control;
            this.metricDeviationPValue.BarMargin = 0F;
            this.metricDeviationPValue.LineLabelRate = 50;
            this.metricDeviationPValue.LineRate = 10;
            this.metricDeviationPValue.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
            this.metricDeviationPValue.Location = new System.Drawing.Point(240, 58);
            this.metricDeviationPValue.Name = "metricDeviationPValue";
            this.metricDeviationPValue.Size = new System.Drawing.Size(272, 79);
            this.metricDeviationPValue.TabIndex = 3;
            this.metricDeviationPValue.Unit = "";
            this.metricDeviationPValue.ValueMax = 20F;
            this.metricDeviationPValue.ValueMin = 0F;
            // 
            // grayscaleHistogram
            // 
            this.grayscaleHistogram.AxisColor = System.Drawing.Color.Black;
            this.grayscaleHistogram.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.grayscaleHistogram.BackColor = System.Drawing.Color.White;
            this.grayscaleHistogram.HistogramType = -1;
            this.grayscaleHistogram.HorizontalScaleTick = Verifier.Controls.GrayscaleHistogram.HorizontalScaleTickStyle.Down;
            grayscaleHistogram.IsOriginal = false;
            this.grayscaleHistogram.LineLabelRate = 50;
            this.grayscaleHistogram.LineRate = 10;
            this.grayscaleHistogram.Location = new System.Drawing.Point(254, 40);
            this.grayscaleHistogram.Name = "grayscaleHistogram";
            this.grayscaleHistogram.RmaxPercent = 0;
            this.grayscaleHistogram.RminPercent = 0;
            this.grayscaleHistogram.Size = new System.Drawing.Size(264, 135);
            this.grayscaleHistogram.TabIndex = 24;
            this.grayscaleHistogram.ThresholdDecodePercent = 0;
            this.grayscaleHistogram.VerticalScaleTick = Verifier.Controls.GrayscaleHistogram.VerticalScaleTickStyle.Left;
            //
            // grayscaleHistogramOriginal 
            // 
            this.grayscaleHistogramOriginal.AxisColor = System.Drawing.Color.Black;
            this.grayscaleHistogramOriginal.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.grayscaleHistogramOriginal.BackColor = System.Drawing.Color.White;
            this.grayscaleHistogramOriginal.HistogramType = -1;
            this.grayscaleHistogramOriginal.HorizontalScaleTick = Verifier.Controls.GrayscaleHistogram.HorizontalScaleTickStyle.Down;
            grayscaleHistogramOriginal.IsOriginal = false;
            this.grayscaleHistogramOriginal.LineLabelRate = 50;
            this.grayscaleHistogramOriginal.LineRate = 10;
            this.grayscaleHistogramOriginal.Location = new System.Drawing.Point(254, 40);
            this.grayscaleHistogramOriginal.Name = "grayscaleHistogramOriginal";
            this.grayscaleHistogramOriginal.RmaxPercent = 0;
            this.grayscaleHistogramOriginal.RminPercent = 0;
            this.grayscaleHistogramOriginal.Size = new System.Drawing.Size(264, 135);
            this.grayscaleHistogramOriginal.TabIndex = 26;
            this.grayscaleHistogramOriginal.ThresholdDecodePercent = 0;
            this.grayscaleHistogramOriginal.VerticalScaleTick = Verifier.Controls.GrayscaleHistogram.VerticalScaleTickStyle.Left;
            // 
            // Single2DMeasureView
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.panel1);
            this.Name = "Single2DMeasureView";
            this.Size = new System.Drawing.Size(1040, 640);
            this.Load += new System.EventHandler(this.Single2DMeasureView_Load);
            this.SizeChanged += new System.EventHandler(this.Single2DMeasureView_SizeChanged);
            this.tabControlTraditionalandError.ResumeLayout(false);
            this.tabPageCodeWords.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
