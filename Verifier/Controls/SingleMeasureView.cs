/*
 * A WinForms user control that shows one scan measurement from its owning document: a coloured
 * status headline, seven grade bars, two parameter lists, deviation charts, a reflectance profile
 * graph and tabbed error, traditional-detail and comment pages. The constructor scales the
 * designer layout up on screens wider than 1280 pixels and stores the scroll threshold that the
 * SizeChanged handler uses to switch panelView between docked and scrolled. On Load the view
 * subscribes to the document's comment, configuration and title events and calls Reload, which
 * takes the ScanResult from the document and refills every child control; each event handler
 * reruns Reload, ReloadComment or ReloadTitel, but only for its own document. PrintCaptureScreen
 * captures panelView into a bitmap and prints it on one landscape page, together with header texts
 * built from the document's administrative and comment data. Dispose removes the same handlers and
 * releases the bitmap and the graph controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Text;
using System.Xml;

using Ixberel.VrfDataServerClient;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;
using Verifier.Device;

namespace Verifier.Controls
{
   /// <summary>
   /// View that shows the result of a single scan measurement.
   /// </summary>
   internal class SingleMeasureView : ViewBase, IView
   {
      #region Member
      /// <summary>
      /// Screen capture made by PrintCaptureScreen and drawn by the PrintPage handler. Each print
      /// replaces it with a new bitmap, and Dispose releases the last one.
      /// </summary>
      private Bitmap _memoryImage;
      /// <summary>
      /// The result currently on screen. Reload sets it from the document, and the print texts, the
      /// ADB helper and ReloadComment read it, so they all see whatever the last Reload loaded.
      /// </summary>
      private ScanResult _scanresult;
      /// <summary>
      /// Size below which panelView stops docking and panel1 scrolls instead. It starts as the
      /// designer MinimumSize of 965×527, and the constructor widens it when the layout is scaled
      /// up.
      /// </summary>
      private Size _scrollSize;
      /// <summary>
      /// Compared with PrintToPreview in the PrintPage handler to decide whether the printable-area
      /// offset is added to the drawing origin.
      /// </summary>
      private PrintAction _printAction;
      #endregion

      #region Components
      /// <summary>
      /// Disposed in Dispose when it is not null.
      /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Moved onto a new Histogram tab on each full Reload, except for measurement-program results
      /// and results without traditional detail.
      /// </summary>
      private Histogramm histogramm;
      /// <summary>
      /// The E-Value and P-Value charts share one scale, which Reload sets after both have been
      /// filled.
      /// </summary>
      private MetricDeviation metricDeviationEValue;
      private MetricDeviation metricDeviationPValue;
      /// <summary>
      /// Shown on error tab page 1. The first Reload adds it to the page, and it receives four
      /// message texts on every load.
      /// </summary>
      private ErrorList valuationErrors;
      /// <summary>
      /// Shown on the ADB tab. It is filled only when CreateADBInfo returns text.
      /// </summary>
      private TextContent articleDatabaseInfo;
      /// <summary>
      /// Shown on the SRP class tab, which Reload adds whenever tabControlDeviation does not yet
      /// contain it.
      /// </summary>
      private SRPGradeControl srpgradingCtrl;
      /// <summary>
      /// Lives on comment tab page 2. ReloadComment moves it onto a new page or detaches it when
      /// the comment goes away.
      /// </summary>
      private UserComment userComments;
      /// <summary>
      /// Placed on traditional tab page 0 on the first Reload. It receives the scan result only
      /// then.
      /// </summary>
      private TraditionalDetail traditionalDetail1;
      /// <summary>
      /// Caption labels of the left column. The constructor scales them and positions the two value
      /// labels next to them.
      /// </summary>
      private Label labelScanReflectanceProfileClass;
      private Label labelSelectedGrade;
      /// <summary>
      /// The seven grade bars form the left column under textSymbol. Reload fills each one only
      /// when its element exists in the XML result.
      /// </summary>
      private EvaluationGrade evaluationgradeDecode;
      private EvaluationGrade evaluationgradeMinimumEdgeContrast;
      private EvaluationGrade evaluationgradeModulation;
      private EvaluationGrade evaluationgradeRminRmax;
      private EvaluationGrade evaluationgradeDefects;
      private EvaluationGrade evaluationgradeDecodability;
      private EvaluationGrade evaluationgradeSymbolcontrast;
      /// <summary>
      /// The Bar and Space deviation charts share one scale, set after both have been filled.
      /// </summary>
      private MetricDeviation metricDeviationBar;
      private MetricDeviation metricDeviationSpace;
      /// <summary>
      /// Four-column list for the quiet zones, the pass/fail checks and the reflectance values. It
      /// is cleared and refilled on every Reload.
      /// </summary>
      private ListView listViewIXRORIO;
      private ColumnHeader columnHeaderName;
      private ColumnHeader columnHeaderValue;
      private ColumnHeader columnHeaderMinMax;
      private ColumnHeader columnHeaderGrade;
      /// <summary>
      /// Five-column list for the bar, space and size parameters. Its extra first value column
      /// holds a minimum, the SC size or an empty string.
      /// </summary>
      private ListView listViewSize;
      private ColumnHeader columnHeaderSizeName;
      private ColumnHeader columnHeaderSizeValue;
      private ColumnHeader columnHeaderSizeMinMax;
      private ColumnHeader columnHeaderSizGrade;
      /// <summary>
      /// Value labels placed directly right of the caption labels. Together they span the width of
      /// textSymbol.
      /// </summary>
      private Label textScanReflectanceProfileClass;
      private Label textSelectedGrade;
      /// <summary>
      /// Tab order: 0 is the traditional table, 1 is the error list and 2 is the optional comment.
      /// Reload and ReloadComment address the pages by these indices.
      /// </summary>
      private TabControl tabControlTraditionalandError;
      private TabPage tabPageTraditionalTable;
      private TabPage tabPageError;
      /// <summary>
      /// Every page of this tab control is removed and rebuilt on a Reload that has an XML result.
      /// </summary>
      private TabControl tabControlDeviation;
      /// <summary>
      /// Outer AutoScroll panel, anchored on all sides. Its size decides whether panelView docks or
      /// scrolls.
      /// </summary>
      private Panel panel1;
      /// <summary>
      /// Holds all content controls. It is docked to fill panel1 or given a fixed size, and
      /// PrintCaptureScreen captures it.
      /// </summary>
      private Panel panelView;
      /// <summary>
      /// Shows the document title, prefixed with the not-saved symbol when the document reports
      /// changes.
      /// </summary>
      private Label labelCaption;
      /// <summary>
      /// Headline label. Reload colours it by status light and writes the SRP class or status word,
      /// the aperture and the light into it.
      /// </summary>
      private Label textSymbol;
      /// <summary>
      /// First value column of the size list. It holds the minimum for Bar, Space, E- and P-Value,
      /// the SC size for the size row, and is empty for the other rows.
      /// </summary>
      private ColumnHeader columnHeaderSizeLeftValue;
      /// <summary>
      /// Reflectance profile graph. It is loaded with data only while it has no scan points and is
      /// afterwards only redrawn.
      /// </summary>
      private ReflectanceGraphics reflectanceGraph;
      /// <summary>
      /// Strip showing symbology and content. Every Reload hands it the current scan result.
      /// </summary>
      private SymbologyAndContent symbologyContent; 
      #endregion



      #region Properties
      /// <summary>
      /// Hidden from the designer's property grid. The view always reports the graphic view type.
      /// </summary>
      [Browsable(false)]
      override public ViewTypes ViewType
      {
         get { return ViewTypes.Graphic; }
      }



      /// <summary>Scan result shown in the view.</summary>
      public ScanResult ScanResult
      {
         get { return _scanresult; }
         // A value set here lasts only until the next Reload, which takes the result from the
         // owning document again.
         set { _scanresult = value; }
      }


      #endregion

      #region Construtor

      /// <summary>
      /// Builds the designer layout and, on a primary screen wider than 1280 pixels, rescales it
      /// once. The screen width is read only here, so a later change of screen does not rescale the
      /// view.
      /// </summary>
      public SingleMeasureView()
      {
         // Must run first, because every control used below is created here.
         InitializeComponent();

         // The designer's MinimumSize on panelView holds the scroll threshold. It is stored here
         // before being cleared, so the SizeChanged handler can decide between docking and
         // scrolling without the panel refusing to shrink.
         _scrollSize = new Size(panelView.MinimumSize.Width, panelView.MinimumSize.Height);
         panelView.MinimumSize = new Size(0, 0);

         // Screen widths are compared with a 1280-pixel baseline. If the primary screen cannot be
         // read, the baseline is kept and no scaling happens.
         int sw = 1280;
         try
         {
            sw = Screen.PrimaryScreen.Bounds.Width;
         }
         catch { }

         // The layout is only ever scaled up, never down. For example, a 1920-pixel screen gives
         // 1.5, so textSymbol grows from 222 to 333 pixels.
         float magnification = sw / 1280.0f;
         if (magnification > 1)
         {
            // Layout is suspended on every container that gets resized, so the many SetBounds
            // calls below produce a single layout pass in ResumeLayout.
            this.SuspendLayout();
            panel1.SuspendLayout();
            panelView.SuspendLayout();
            tabControlTraditionalandError.SuspendLayout();
            symbologyContent.SuspendLayout();

            // The container widths are scaled first, so the caption width computed below uses the
            // new view width. Example at 1.5: panelView grows from 991 to 1486, panel1 from 994 to
            // 1491 and the view from 997 to 1495.
            panelView.Width = (int)(panelView.Width * magnification);
            panel1.Width = (int)(panel1.Width * magnification);
            this.Width = (int)(this.Width * magnification);
            // The caption is stretched to the new right edge of the view. Its left edge stays
            // where it is.
            labelCaption.Width = this.Width - labelCaption.Left;
            // newLeft, newWidth and newHeight are reused for one control after another. Each value
            // holds only until the next assignment, so the order of the statements below matters.
            int newLeft = 0;
            int newWidth;
            int newHeight;
            int baseWidth;
            // The left column (symbol text, grade bars, SRP and selected-grade labels) keeps its X
            // position and only widens. Every grade bar takes the scaled width of textSymbol, so
            // the column stays flush.
            newLeft = textSymbol.Location.X;
            newWidth = (int)(magnification * textSymbol.Width);
            textSymbol.SetBounds(newLeft, textSymbol.Location.Y, newWidth, textSymbol.Height);
            // Despite its name, newHeight holds the scaled width of symbologyContent. The control
            // is placed 10 pixels right of the widened textSymbol.
            newHeight = (int)(magnification * symbologyContent.Width);
            // Example at 1.5: symbologyContent grows from 754 to 1131 and starts at 3 + 333 + 10 =
            // 346.
            symbologyContent.SetBounds(newLeft + newWidth + 10, symbologyContent.Location.Y, newHeight, symbologyContent.Height);
            // Each grade bar keeps its designer Y position and height, so the vertical stacking of
            // the column does not change.
            evaluationgradeDecode.SetBounds(newLeft, evaluationgradeDecode.Location.Y, newWidth, evaluationgradeDecode.Height);
            evaluationgradeSymbolcontrast.SetBounds(newLeft, evaluationgradeSymbolcontrast.Location.Y, newWidth, evaluationgradeSymbolcontrast.Height);
            evaluationgradeMinimumEdgeContrast.SetBounds(newLeft, evaluationgradeMinimumEdgeContrast.Location.Y, newWidth, evaluationgradeMinimumEdgeContrast.Height);
            evaluationgradeModulation.SetBounds(newLeft, evaluationgradeModulation.Location.Y, newWidth, evaluationgradeModulation.Height);
            evaluationgradeRminRmax.SetBounds(newLeft, evaluationgradeRminRmax.Location.Y, newWidth, evaluationgradeRminRmax.Height);
            evaluationgradeDefects.SetBounds(newLeft, evaluationgradeDefects.Location.Y, newWidth, evaluationgradeDefects.Height);
            evaluationgradeDecodability.SetBounds(newLeft, evaluationgradeDecodability.Location.Y, newWidth, evaluationgradeDecodability.Height); 

            // The caption labels scale from labelSelectedGrade's width. The value labels then take
            // whatever remains of textSymbol's scaled width, so label plus value always match the
            // column width.
            newWidth = (int)(magnification * labelSelectedGrade.Width);
            // Example at 1.5: labelSelectedGrade grows from 182 to 273. The SRP caption gets the
            // same width, because both captions are 182 in the designer.
            labelScanReflectanceProfileClass.SetBounds(newLeft, labelScanReflectanceProfileClass.Location.Y, newWidth, labelScanReflectanceProfileClass.Height);
            labelSelectedGrade.SetBounds(newLeft, labelSelectedGrade.Location.Y, newWidth, labelSelectedGrade.Height);
            // Example at 1.5: the value labels get 333 − 273 = 60 pixels and start at 3 + 273 =
            // 276. The caption labels must be resized first, because both values read
            // labelSelectedGrade's new bounds.
            newWidth = textSymbol.Width - labelSelectedGrade.Width;
            newLeft = labelSelectedGrade.Left + labelSelectedGrade.Width;
            textScanReflectanceProfileClass.SetBounds(newLeft, textScanReflectanceProfileClass.Location.Y, newWidth, textScanReflectanceProfileClass.Height);
            textSelectedGrade.SetBounds(newLeft, textSelectedGrade.Location.Y, newWidth, textSelectedGrade.Height);

            // The deviation tab control starts under symbologyContent. The reflectance graph is
            // stretched so its right edge lines up with the deviation tabs' right edge.
            newWidth = (int)(magnification * tabControlDeviation.Width);
            // Example at 1.5: the deviation tabs grow from 524 to 786 and move to 346, the new
            // left edge of symbologyContent. That control must therefore be placed first.
            tabControlDeviation.SetBounds(symbologyContent.Left, tabControlDeviation.Location.Y, newWidth, tabControlDeviation.Height);
            // Example at 1.5: the graph starts at 7, so its width becomes 346 + 786 − 7 = 1125.
            reflectanceGraph.Width = tabControlDeviation.Left + tabControlDeviation.Width - reflectanceGraph.Left;

            // Example at 1.5: the traditional/error tabs grow from 226 to 339.
            newWidth = (int)(magnification * tabControlTraditionalandError.Width);
            // The traditional/error tab control sits 5 pixels right of the deviation tabs, so its
            // position depends on the deviation tabs being resized first.
            newLeft = tabControlDeviation.Left + tabControlDeviation.Width + 5;
            tabControlTraditionalandError.SetBounds(newLeft, tabControlTraditionalandError.Location.Y, newWidth, tabControlTraditionalandError.Height);

            // Example at 1.5: listViewIXRORIO grows from 248 to 372.
            newWidth = (int)(magnification * listViewIXRORIO.Width);
            // The two list views share the deviation tabs' width. listViewSize gets the remainder
            // after listViewIXRORIO and a 5-pixel gap, so together they span exactly the tab control.
            listViewIXRORIO.SetBounds(tabControlDeviation.Left, listViewIXRORIO.Location.Y, newWidth, listViewIXRORIO.Height);
            // Example at 1.5: listViewSize gets 786 − 5 − 372 = 409 pixels and starts at 346 + 372
            // + 5 = 723. listViewIXRORIO must be resized first, because both values read its new
            // width.
            newWidth = tabControlDeviation.Width - 5 - listViewIXRORIO.Width;
            newLeft = tabControlDeviation.Left + listViewIXRORIO.Width + 5;
            listViewSize.SetBounds(newLeft, listViewSize.Location.Y, newWidth, listViewSize.Height);
            #region column widths

            // Column widths keep the designer proportions, which were laid out for a 240-pixel
            // list. Example: a list widened from 248 to 372 pixels gives a name column of 75/240 ×
            // 372 = 116.
            baseWidth = 240;
            // The other columns follow the same rule. At 372 pixels the value and MIN/MAX columns
            // each get 56/240 × 372 = 86, and the grade column gets 29/240 × 372 = 44.
            newWidth = (int)((75f / baseWidth) * listViewIXRORIO.Width);
            columnHeaderName.Width = newWidth;
            newWidth = (int)((56f / baseWidth) * listViewIXRORIO.Width);
            columnHeaderValue.Width = newWidth;
            newWidth = (int)((56f / baseWidth) * listViewIXRORIO.Width);
            columnHeaderMinMax.Width = newWidth;
            newWidth = (int)((29f / baseWidth) * listViewIXRORIO.Width);
            columnHeaderGrade.Width = newWidth;

            // The size list uses a 263-pixel base for its proportions. Its five columns add up to
            // 243 of it, which leaves room for the grid and scroll bar.
            baseWidth = 263;
            // Example at 409 pixels: the columns become 116, 63, 59, 93 and 45, which adds up to
            // 376 and leaves the rest for the grid and scroll bar.
            newWidth = (int)((75f / baseWidth) * listViewSize.Width);
            columnHeaderSizeName.Width = newWidth;
            newWidth = (int)((41f / baseWidth) * listViewSize.Width);
            columnHeaderSizeValue.Width = newWidth;
            newWidth = (int)((38f / baseWidth) * listViewSize.Width);
            columnHeaderSizeLeftValue.Width = newWidth;
            newWidth = (int)((60f / baseWidth) * listViewSize.Width);
            columnHeaderSizeMinMax.Width = newWidth;
            newWidth = (int)((29f / baseWidth) * listViewSize.Width);
            columnHeaderSizGrade.Width = newWidth;

            #endregion

            // The scroll threshold width follows the scaled reflectance graph plus 250 pixels.
            // Below that width, SizeChanged switches panelView to scrolling.
            _scrollSize.Width = reflectanceGraph.Width + 250;

            // Layout resumes with false, so no immediate relayout runs. The bounds were all set
            // explicitly above.
            tabControlTraditionalandError.ResumeLayout(false);
            symbologyContent.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panelView.ResumeLayout(false);
            this.ResumeLayout(false);
         }

      }

      #endregion

      #region Event handler
      /// <summary>
      /// Document events are only subscribed once the control is loaded, and Dispose unsubscribes
      /// them. The first Reload happens here rather than in the constructor because OwnerDocument
      /// is only available by now.
      /// </summary>
      private void SingleMeasureView_Load(object sender, EventArgs e)
      {
         OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
         OwnerDocument.ConfigurationChanged += new  DocumentEventHandler(OwnerDocument_ConfigurationChanged);
         OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

         // This first Reload also adds the error list, the traditional detail, the optional
         // comment tab and the deviation tabs to their pages. Later reloads reuse those pages.
         Reload();
      }


      /// <summary>
      /// When panel1 is at least the stored minimum size in both directions, panelView fills it.
      /// Otherwise panelView is undocked with a fixed size, so panel1's AutoScroll shows scroll
      /// bars.
      /// </summary>
      private void SingleMeasureView_SizeChanged(object sender, EventArgs e)
      {

         // panel1 is anchored on all four sides, so it follows the view's size. It is compared
         // with the threshold stored by the constructor.
         if (panel1.Width >= _scrollSize.Width && panel1.Height >= _scrollSize.Height)
         {
            // Docked, panelView stretches with panel1 and no scroll bars are needed.
            panelView.Dock = DockStyle.Fill;
         }
         else
         {
            // The dock must be cleared before explicit sizes take effect. The anchor then keeps
            // panelView pinned to the top-left of panel1.
            panelView.Dock = DockStyle.None;
            panelView.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            if (panel1.Width >= _scrollSize.Width)
            {
               // Only the height is too small here. The width follows panel1, minus the vertical
               // scroll bar and a 5-pixel margin, so no horizontal bar appears.
               panelView.Width = panel1.Width - SystemInformation.VerticalScrollBarWidth - 5;
               // Fixing the height at the threshold makes panel1's AutoScroll show a vertical bar.
               panelView.Height = _scrollSize.Height;

            }
            else if (panel1.Height >= _scrollSize.Height)
            {
               // Only the width is too small here. The height follows panel1, minus the horizontal
               // scroll bar and 5 pixels, so no vertical bar appears.
               panelView.Height = panel1.Height - SystemInformation.HorizontalScrollBarHeight - 5;
               // Fixing the width at the threshold makes panel1's AutoScroll show a horizontal
               // bar.
               panelView.Width = _scrollSize.Width;

            }
            else
            {
               // Both directions are too small. The panel takes the threshold size minus each
               // bar's thickness and a 5-pixel margin. Example: with a 1375×527 threshold and
               // 17-pixel bars it becomes 1353×505.
               panelView.Height = _scrollSize.Height - SystemInformation.HorizontalScrollBarHeight - 5;
               panelView.Width = _scrollSize.Width - SystemInformation.VerticalScrollBarWidth - 5;
            }

            // Both scroll positions are reset to 0 before SetBounds. Otherwise panelView would be
            // placed at 0,0 relative to a scrolled viewport and the top-left part could not be
            // reached.
            if (panel1.HorizontalScroll.Visible)
            {
               panel1.HorizontalScroll.Value = 0;

            }
            if (panel1.VerticalScroll.Visible)
            {
               panel1.VerticalScroll.Value = 0;

            }
            panelView.SetBounds(0, 0, panelView.Width, panelView.Height); 
         }
      }


      /// <summary>
      /// Each handler ignores events raised for other documents, because documents may share the
      /// event source.
      /// </summary>
      private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
      {
         if (e.Document == OwnerDocument)
         {
            // A title change refreshes only the caption. The rest of the view stays as it is.
            ReloadTitel();
         }
      }

      private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
      {
         if (e.Document == OwnerDocument)
         {
            // A configuration change reruns the full Reload, which rebuilds the lists, the grade
            // bars and the deviation tabs.
            Reload();
         }
      }

      /// <summary>
      /// A changed comment can also change the modified marker in the caption, so the title is
      /// refreshed too.
      /// </summary>
      void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
      {
         if (e.Document == OwnerDocument)
         {
            ReloadComment();
            ReloadTitel();
         }
      }
      #endregion

      #region Print
      /// <summary>
      /// Print of captured screen
      /// </summary>
      public void PrintCaptureScreen()
      {
         // The print language setting is switched for the whole print job. The finally block
         // restores it even when printing throws.
         try
         {
            BasicFunctions.SetPrintLanguageSetting();

            // A new PrintDocument is made for each call. Its printer comes from
            // PrinterSettingHelper, which reads the stored setting again each time.
            PrintDocument printdoc = new PrintDocument();
            PrinterSettingHelper.ReadSetting();
            printdoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
            // The page settings are read after the printer is assigned. Landscape is set to true
            // further below, after this read, so the job always prints in landscape.
            PrinterSettingHelper.ReadPageSetting(ref printdoc);

            // Refresh forces pending paints before the capture, so the bitmap shows current
            // values.
            this.Refresh();
            // When everything fits, panel1's size is captured so the margin inside the window is
            // included. Otherwise the full panelView is captured, including any area scrolled out
            // of sight.
            if (panel1.Width >= panelView.Width && panel1.Height >= panelView.Height)
            {
               // DrawToBitmap renders panelView, including its child controls, into this rectangle
               // of the new bitmap.
               _memoryImage = new Bitmap(panel1.Width, panel1.Height);
               Rectangle rc = new Rectangle(0, 0, panel1.Width, panel1.Height);
               panelView.DrawToBitmap(_memoryImage, rc); 
            }
            else
            {
               _memoryImage = new Bitmap(panelView.Width, panelView.Height);
               Rectangle rc = new Rectangle(0, 0, panelView.Width, panelView.Height);
               panelView.DrawToBitmap(_memoryImage, rc); 
            }


            // set Document Name
            string docName = OwnerDocument.Title;
            // The title names the job for the spooler and is reused, with a suffix, in the print
            // log below.
            printdoc.DocumentName = docName;

            // The handler draws one page and leaves HasMorePages at its default of false, so the
            // job has exactly one page.
            printdoc.PrintPage += new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
            // The page is printed in landscape with the origin at the margins.
            // printDocumentCaptureScreen_PrintPage relies on both of these settings.
            printdoc.DefaultPageSettings.Landscape = true;
            printdoc.OriginAtMargins = true;

            // Print raises PrintPage during this call, so _memoryImage must already hold the
            // capture at this point.
            printdoc.Print();

            // The result id is optional for the print log. If the document is not a ScanDocument
            // or formatting fails, an empty id is logged instead.
            string resultId = "";
            try
            {
               resultId = Functions.FormatGUID((OwnerDocument as ScanDocument).ScanResultMapping);
            }
            catch
            {
            }

            // The print event is logged only when Print returned without throwing. It records the
            // printer name, the document name marked as a screen capture, and the result id.
            Ixberel.VrfDataServerClient.VrfDataServerDllClient.startWritePrintEventThread(printdoc.PrinterSettings.PrinterName, printdoc.DocumentName + " (screen capture)", resultId);

         }
         catch (Exception ex)
         {
            // Any failure while setting up or printing is written to the debug log only. No
            // exception leaves this method.
            Debugging.DebugTranswin32("Printing error: " + ex.ToString());
         }
         finally
         {

            BasicFunctions.SetBackPrintLanguageSetting();
         }
      }

      /// <summary>
      /// Screen capture
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e)
      {
         // In landscape, PrintableArea is still reported in portrait orientation, so X/Y and
         // width/height are swapped to get the page's real printable rectangle.
         RectangleF bounds = e.PageSettings.PrintableArea;
         // Example: a portrait PrintableArea of (12, 15, 800, 1060) becomes (15, 12, 1060, 800)
         // when the page is in landscape.
         RectangleF pageBounds = new RectangleF(e.PageSettings.Landscape ? bounds.Y : bounds.X,
                                               e.PageSettings.Landscape ? bounds.X : bounds.Y,
                                               e.PageSettings.Landscape ? bounds.Height : bounds.Width,
                                               e.PageSettings.Landscape ? bounds.Width : bounds.Height);

         // Only print preview shifts by the printable offset. In every case the margin origin is
         // subtracted, because OriginAtMargins already moved the origin there.
         e.Graphics.TranslateTransform(((_printAction == PrintAction.PrintToPreview) ? pageBounds.X : 0f) - e.MarginBounds.X, ((_printAction == PrintAction.PrintToPreview) ? pageBounds.Y : 0f) - e.MarginBounds.Y);

         // Drawing is limited to the part of the margin rectangle that the printer can actually
         // print.
         RectangleF intersectRect = (RectangleF)e.MarginBounds;
         // Intersect leaves an empty rectangle when the margins lie wholly outside the printable
         // area. In that case all positions below start from zero size.
         intersectRect.Intersect(pageBounds);
         // The values are truncated to whole units, because all later positions are integers.
         // Example: (50.7, 50.2, 999.9, 699.5) becomes (50, 50, 999, 699).
         Rectangle theRectangleFloat = new Rectangle((int)intersectRect.X, (int)intersectRect.Y, (int)intersectRect.Width, (int)intersectRect.Height);

         string measureInfo = "";
         string contactInfo = "";
         string commentStr = "";

         // The text is printed in 12-point Arial, whatever fonts are used on screen.
         Font printFont = new Font("Arial", (float)12);

         bool hasNextPage = false;

         // Texts are filled in for this page and the comment string. hasNextPage is computed, but
         // this method does not read it.
         CreateCaptureScreenPrintingTexts(ref contactInfo, ref measureInfo, ref commentStr, ref hasNextPage, _scanresult, OwnerDocument.Administrative, OwnerDocument.Comment, true, true);

         
         {
            // The text block starts 5 units below the top of the usable rectangle.
            int printY = theRectangleFloat.Top + 5;

            int vHeight1 = 0;
            int vHeight2 = 0;

            // Contact data goes in the left half and measurement data starts in the right half,
            // both at the same top line. The image then starts below the taller of the two blocks.
            if (contactInfo.Length > 0)
            {
               e.Graphics.DrawString(contactInfo, printFont, Brushes.Black, theRectangleFloat.Left, printY);

               // The measured block height is used to push the image below the text.
               Size contactSize = TextRenderer.MeasureText(e.Graphics, contactInfo, printFont);
               vHeight1 = contactSize.Height;

            }

            if (measureInfo.Length > 0)
            {
               vHeight2 = TextRenderer.MeasureText(e.Graphics, measureInfo, printFont).Height;
               e.Graphics.DrawString(measureInfo, printFont, Brushes.Black, theRectangleFloat.Left + theRectangleFloat.Width / 2, printY);
            }

            // Example: if one block is 60 units tall and the other 95, printY moves down by 95.
            printY += Math.Max(vHeight1, vHeight2);
            // This keeps the image from ever starting above the printable top.
            printY = Math.Max(printY, theRectangleFloat.Top);

            // This leaves a 5-unit gap between the text and the image.
            printY += 5;

            int graphWidth = theRectangleFloat.Width;
            // The image may use everything from its top down to the printable bottom.
            int graphHeight = theRectangleFloat.Bottom - printY;

            try
            {
               // The capture is scaled to fit the remaining area while keeping its aspect ratio.
               // Example: a 1000×600 capture (ratio 1.667) on an 800-wide area becomes 800×480. A
               // portrait capture, or one too tall for the remaining area, is instead limited by the
               // available height.
               float ratio = (float)_memoryImage.Width / (float)_memoryImage.Height;

               if (ratio >= 1.0f && graphWidth / ratio <= graphHeight)
               {
                  graphHeight = (int)(graphWidth / ratio);
               }
               else
               {
                  // Example: a 600×900 capture (ratio 0.667) with 700 units of available height
                  // becomes 466×700.
                  graphWidth = (int)(graphHeight * ratio);
               }


               // Drawing errors, such as a missing capture, are swallowed, so the text parts still
               // print.
               e.Graphics.DrawImage(_memoryImage, theRectangleFloat.Left, printY, graphWidth, graphHeight);
            }
            catch
            {
            }

            // Clamped to the printable bottom, so the comment and file-name boxes below start at
            // most at the page edge.
            printY = Math.Min(printY + graphHeight, theRectangleFloat.Bottom);

            if (commentStr.Length > 0)
            {
               // Comments are drawn into a box of half the width and 80 units high. Longer text is
               // clipped by the box.
               Rectangle labelRect = new Rectangle(theRectangleFloat.Left, printY + 5, theRectangleFloat.Width / 2, 80);

               e.Graphics.DrawString(commentStr, printFont, Brushes.Black, labelRect);
            }

            // The printed file name always ends in .tws, even when the title has no extension.
            string docName = OwnerDocument.Title;
            if (!docName.EndsWith(".tws"))
            {
               docName += ".tws";
            }

            // A default StringFormat wraps the name inside docRect and clips it at the box edges.
            StringFormat verstetFormat = new StringFormat();
            // The file-name box is in the right half, 5 units right of the centre, level with the
            // comment box on the left.
            Rectangle docRect = new Rectangle(theRectangleFloat.Left + theRectangleFloat.Width / 2 + 5, printY + 5, theRectangleFloat.Width / 2, 80);
            e.Graphics.DrawString(docName, printFont, Brushes.Black, docRect, verstetFormat);

         }
      }


      #region Print help functions


      /// <summary>
      /// Builds the MIN/MAX cell text. Examples: ("-5","5","%") gives "-5%/+5%", ("2","4","") gives
      /// "2/4", only min "3" gives "min 3", and neither gives a single space. The space keeps the
      /// list cell non-empty.
      /// </summary>
      private string CreateTolerance(string paraMin, string paraMax, string suffix)
      {
         string result = "";
         if (paraMin != null && paraMax != null)
         {
            // A plus sign is added only when the minimum is negative and the maximum is not, so a
            // range around zero reads symmetrically.
            if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
            {
               result = paraMin + suffix + "/+" + paraMax + suffix;
            }
            else
            {
               // This branch also covers two negative values and two non-negative values. For
               // example, ("-5", "-2", "") gives "-5/-2" and ("1", "3", "%") gives "1%/3%".
               result = paraMin + suffix + "/" + paraMax + suffix;
            }
         }
         else if (paraMin != null && paraMax == null)
         {
            // With only a minimum, the suffix is kept. For example, "3" with suffix "%" gives "min
            // 3%".
            result = "min";

            result += " " + paraMin + suffix;
         }
         else if (paraMax != null && paraMin == null)
         {
            // With only a maximum the rule is the same. For example, "4" with suffix "mm" gives
            // "max 4mm".
            result = "max";
            result += " " + paraMax + suffix;
         }

         else
            result = " ";

         return result;
      }



      /// <summary>
      /// Returns the article-lookup text for the ADB tab, or an empty string when there is no
      /// result or the lookup is marked NotAvailable. isError is set only when text is returned.
      /// </summary>
      string CreateADBInfo(ref bool isError)
      {
         if (_scanresult == null)
            return string.Empty;

         // A status of exactly None gives no text, so no ADB tab is added for the result.
         if (_scanresult.ADBResult == null || _scanresult.ADBResult.ResultStati == ResultStatus.None)
         {
            return string.Empty;
         }


         StringBuilder sb = new StringBuilder();

         // The text starts with the translated lookup label and a colon, followed by Found or Not
         // found, for example "Article look up: Found".
         sb.AppendFormat("{0}: ",
                         Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"));

         // Any result other than NotFound is reported as Found.
         if (_scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
         {
            sb.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found")));
         }
         else
         {
            sb.Append(string.Format("{0}\r\n", Localizator.Translate("SymbolResult.Text.Light.Found", "Found")));
         }

         // A grade of exactly 0 marks the lookup as an error for the tab's colouring, independent
         // of Found/NotFound.
         isError = _scanresult.ADBResult.Grade == 0.0f;

         // Only the first dataset's description is shown. The label comes from the GWW dataset
         // when it has one, and otherwise from the translated default.
         if (_scanresult.ADBResult.Datasets.Count > 0 && !string.IsNullOrEmpty(_scanresult.ADBResult.Datasets[0].Description))
         {
            // The label check reads DatasetGWW directly. If DatasetGWW is null this throws, and
            // Reload's surrounding catch then adds no ADB tab.
            sb.Append(string.Format("{0}: ",
                                    !string.IsNullOrEmpty(_scanresult.ADBResult.DatasetGWW.DescriptionLabel) ? _scanresult.ADBResult.DatasetGWW.DescriptionLabel : Localizator.Translate("SymbolResult.Text.ADB.Desription", "Description")));
            sb.Append(_scanresult.ADBResult.Datasets[0].Description);
         }

         // The lines are separated by CRLF. When a description is appended, the text ends without
         // a final line break.
         return sb.ToString();
      }


      /// <summary>
      /// Fills the three print texts. Empty admin fields are skipped, so no blank lines or stray
      /// separators appear for them. Department and street end with ", " and city with a space, so
      /// each line joins the next field of that address.
      /// </summary>
      void CreateCaptureScreenPrintingTexts(ref string measureInfo, ref string contactInfo, ref string comments, ref bool hasNextPage, ResultNode result,
                                                AdministrativeData adminData, CommentData commentData, bool versionPrinted, bool companyPrinted)
      {


         // detailStr collects the device and measurement lines, contactStr the software and
         // address lines, and commentStr the order number and the user comment.
         string detailStr = string.Empty;
         string contactStr = string.Empty;
         string commentStr = string.Empty;
         string tmpStr = string.Empty;


         //附加Verifier software信息 
         if (versionPrinted)
         {
            // The version line is appended first, so it heads the contact block.
            if (adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
            {
               contactStr = contactStr + adminData.SoftwareVersion + "\n";
            }
         }


         if (companyPrinted)
         {
            // Contact and Company each end a line, and Department is joined in front of Company.
            // Example: Contact "Lab", Department "QA", Company "Works" give "Lab\nQA, Works\n".
            if (adminData.Contact != null && adminData.Contact != string.Empty)
            {
               contactStr = contactStr + adminData.Contact + "\n";
            }
            if (adminData.Department != null && adminData.Department != string.Empty)
            {
               contactStr = contactStr + adminData.Department + ", ";
            }
            if (adminData.Company != null && adminData.Company != string.Empty)
            {
               contactStr = contactStr + adminData.Company + "\n";
            }
            // Example: Street "Main St 1", City "Town", Country "Land" give "Main St 1, Town
            // Land\n". Without a Country the line gets no break, so a Note continues on the same
            // line.
            if (adminData.Street != null && adminData.Street != string.Empty)
            {
               contactStr = contactStr + adminData.Street + ", ";
            }
            if (adminData.City != null && adminData.City != string.Empty)
            {
               contactStr = contactStr + adminData.City + " ";
            }
            if (adminData.Country != null && adminData.Country != string.Empty)
            {
               contactStr = contactStr + adminData.Country + "\n";
            }
            if (adminData.Note != null && adminData.Note != string.Empty)
            {
               contactStr = contactStr + adminData.Note + "\n";
            }
         }

         //Device数据 
         tmpStr = Verifier.Device.DeviceType.Text(result.SerialNumber);
         // The firmware version is appended as " (V.x)" only when the result has one.
         if (result != null && result.SWVersion != null)
         {
            // Concatenating through an object gives the same text as string concatenation. For
            // example, device text T and version "2.1" give "T (V.2.1)".
            object x = tmpStr;
            x = x + " (V." + result.SWVersion + ")";
            tmpStr = x.ToString();
         }

         // Each detail line ends in "\n" except the responsible line, which closes the block.
         detailStr = Localizator.Translate("SymbolResult.Text.Device", "Device") + ": " + tmpStr + "\n";

         // The serial number is taken from SerialNumberText as it is.
         detailStr += Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ": " + result.SerialNumberText + "\n";

         // Aperture
         try
         {
            // Aperture is given in mil and also shown in millimetres using 0.0254 mm per mil.
            // Example: 6 mil gives "6 mil, 0.152 mm". Devices from this list also get their light
            // source appended.
            int intAperture = int.Parse(result.Aperture);
            float floatAperture = intAperture * 0.0254f;
            tmpStr = intAperture.ToString() + " mil, " + floatAperture.ToString("F3") + " mm";
            if (_scanresult.DeviceType == DeviceTypes.DevMLV || _scanresult.DeviceType == DeviceTypes.DevMLVPlus ||
                _scanresult.DeviceType == DeviceTypes.DevMLVCube || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus ||
                _scanresult.DeviceType == DeviceTypes.DevCK2D || _scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
            {
               // The light source is asked for with true here, while the on-screen headline in
               // Reload uses false.
               tmpStr = tmpStr + "/" + _scanresult.GetLightSourceString(true);
            }

         }
         catch (Exception)
         {
         }
         detailStr += Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ": " + tmpStr + "\n";

         detailStr += Localizator.Translate("SymbolResult.Text.MeasureDate", "Date") + ": " + DateTimeFormatHelper.FormatDateAndTime(result.MeasureDateTime) + "\n";

         // Responsible
         if (adminData != null && adminData.Responsible != null)
         {
            // Example: Responsible "Operator" with alias "op1" gives "op1(Operator)". An empty
            // alias leaves only the responsible name.
            tmpStr = adminData.Responsible;
            if (adminData.UserAlias.Length > 0)
            {
               tmpStr = adminData.UserAlias + "(" + tmpStr + ")";
            }
            detailStr = detailStr + Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ": " + tmpStr;
         }

         if (adminData != null && !string.IsNullOrEmpty(adminData.Ordernumber))
         {
            // Line breaks in the order number and the user comment are printed as " [LF] " so each
            // stays on one printed line.
            tmpStr = adminData.Ordernumber.Replace("\n", " [LF] ");
            // Example: order number "A\nB" becomes "Order number: A [LF] B" followed by a line
            // break, so a user comment starts on the next line.
            tmpStr = Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ": " + tmpStr + "\n";
            commentStr += tmpStr;
         }

         if (commentData != null)
         {
            // Any GS1 business or educational comment sets hasNextPage. A user comment then
            // decides the final value on its own: over 60 characters (label included) sets it,
            // otherwise it is cleared.
            if (!string.IsNullOrEmpty(commentData.GS1Business))
            {
               hasNextPage = true;
            }
            if (!string.IsNullOrEmpty(commentData.GS1Educational))
            {
               hasNextPage = true;
            }
            if (!string.IsNullOrEmpty(commentData.User))
            {
               tmpStr = commentData.User.Replace("\n", " [LF] ");
               tmpStr = Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ": " + tmpStr;
               // The user comment is appended after the order-number line and gets no line break
               // of its own.
               commentStr += tmpStr;
               // With the untranslated 14-character label "User Comment: ", a comment of 47
               // characters or more gives over 60 and sets hasNextPage.
               if (tmpStr.Length > 60)
               {
                  hasNextPage = true;
               }
               else
                  hasNextPage = false;
            }
         }

         // The three outputs are assigned only here. An exception earlier in the method leaves the
         // caller's strings unchanged.
         measureInfo = detailStr;
         contactInfo = contactStr;
         comments = commentStr;
      }
      #endregion
      #endregion // Print


      #region IView Interface

      /// <summary> Load Document-Data in View </summary>
      public override void Reload()
      {
         // Only scan documents are shown. Other documents, or a missing document, leave the view
         // unchanged.
         if (OwnerDocument == null)
         {
            return;
         }
      
         if (!(OwnerDocument is IDocumentScan))
         {
            return;
         }

         if (OwnerDocument is ScanDocument)
         {
            // If the mapping holds another type, as yields null. Reload then only refreshes the
            // title and leaves the previous content of the view as it was.
            _scanresult =(OwnerDocument as ScanDocument).ScanResultMapping as ScanResult;
         }
         else if (OwnerDocument is IndividualScanDocument)
         {
            _scanresult = (OwnerDocument as IndividualScanDocument).ScanResultMapping as ScanResult;
         }
         else
         {
            // An IDocumentScan that is neither of the two document types makes Reload return
            // before anything is hidden or changed.
            return;
         }

         // The control is hidden while it is refilled and shown again at the end. This avoids
         // visible flicker from the many partial updates.
         this.Hide();
         // The designer texts of the control tree are translated first. Several of them are then
         // overwritten by data-driven texts below.
         Localizator.Translate(this);
         string unit = "[" + ResultNode.MicrometerShort + "]";

         // The title is refreshed even when no scan result could be taken from the document.
         ReloadTitel();

         if (_scanresult != null)
         {
            string valueString = "";
            string strVal = "";

            // Every status other than Green, including Amber and NotGraded, gives the red
            // background.
            if (_scanresult.StatusLight != ResultLights.Good)  //colour = red
            {
               textSymbol.ForeColor = Color.White;
               textSymbol.BackColor = Color.Red;
            }
            else
            {
               textSymbol.ForeColor = Color.White;
               // Green is the custom colour (46, 214, 45). The text is white in both cases.
               textSymbol.BackColor = Color.FromArgb(46, 214, 45);
            }

            {
               // A red result shows the translated status word instead of the SRP class number.
               // Aperture and the light source or light number are then appended with "/".
               if (_scanresult.StatusLight == ResultLights.Fail)
               {
                  Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref valueString);
                  // A space follows the status word, so the "/" parts below start after it.
                  valueString += " ";
               }
               else
               {
                  // Example: SRP class number 3.5 with aperture "06" and KindofLightNumber "2"
                  // gives the headline "3.5/06/2".
                  valueString += _scanresult.ScanReflectanceProfileClassNumber.ToString("F1");
               }

               if (_scanresult.Aperture != null)
               {
                  valueString = valueString + "/" + _scanresult.Aperture;
               }

               // For these device types the light source name is used. For all other types the raw
               // KindofLightNumber is used when present.
               if (_scanresult.DeviceType == DeviceTypes.DevMLV || _scanresult.DeviceType == DeviceTypes.DevMLVPlus
                   || _scanresult.DeviceType == DeviceTypes.DevMLVCube || _scanresult.DeviceType == DeviceTypes.DevMLVCubePlus || 
                   _scanresult.DeviceType == DeviceTypes.DevCK2DPlus || _scanresult.DeviceType == DeviceTypes.DevCK2D)
               {
                  valueString = valueString + "/" + _scanresult.GetLightSourceString(false);
               }
               else if (_scanresult.KindofLightNumber != null)
               {
                  valueString = valueString + "/" + _scanresult.KindofLightNumber;
               }
            }
            textSymbol.Text = valueString;


            // The symbology strip receives the same result object on every load.
            symbologyContent.ScanResult = _scanresult;

            //Selected
            if (_scanresult.SelectedGrade != null)
            {
               textSelectedGrade.Text = _scanresult.SelectedGrade;
            }
            else
            {
               textSelectedGrade.Text = string.Empty;
            }
            //SRP
            if (_scanresult.ScanReflectanceProfileClass != null)
            {
               textScanReflectanceProfileClass.Text = _scanresult.ScanReflectanceProfileClass;
            }
            else
            {
               textScanReflectanceProfileClass.Text = string.Empty;
            }

            // The SRP value is red for every status other than Good and blue otherwise. Its
            // caption stays black in both cases.
            if (_scanresult.StatusLight != ResultLights.Good)   //colour = red
            {
               labelScanReflectanceProfileClass.ForeColor = Color.Black;
               textScanReflectanceProfileClass.ForeColor = Color.Red;
            }
            else
            {
               labelScanReflectanceProfileClass.ForeColor = Color.Black;
               textScanReflectanceProfileClass.ForeColor = Color.Blue;
            }


            // One collector for each message group: errors, warnings, bold main errors and info
            // messages. Each goes to its own property of the error list.
            string allMessageString = "";
            StringBuilder measureProgramErrorMessageStrfirst = new StringBuilder();
            StringBuilder measureProgramErrorMessageSec = new StringBuilder();
            StringBuilder boldErrorMessage = new StringBuilder();
            string snText = "";
            // The error and warning counts also choose the visible tab below. Any error or warning
            // brings the error page to the front.
            int errorCount = 0;
            int warningCount = 0;
            int boldMsgCount = 0;
            int infoMsgCount = 0;

            // The old error list is used when it has entries, and only otherwise the V2 list. The
            // two are never merged.
            if (_scanresult.ErrorArray.Count > 0)
            {
               for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
               {
                  ErrorMessage msgInfo = _scanresult.ErrorArray[i] as ErrorMessage;

                  // The flags are checked in a fixed order: warning, bold, error, info. A message
                  // with several flags goes only into the first matching group. Each group keeps
                  // its own running number, which is passed to the message formatter.
                  if (msgInfo.IsWarning)
                  {
                     // The group counter is passed before it is incremented, so the first message
                     // of each group is formatted with 0.
                     valueString = ResultNode.CreateErrorMessage(msgInfo, warningCount, _scanresult);
                     measureProgramErrorMessageSec.Append(valueString);
                     warningCount++;
                  }
                  else if (msgInfo.IsBoldDisplay)
                  {
                     valueString = ResultNode.CreateErrorMessage(msgInfo, boldMsgCount, _scanresult); ;
                     boldErrorMessage.Append(valueString);
                     boldMsgCount++;
                  }
                    
                  else if (msgInfo.IsError)
                  { 
                     valueString = ResultNode.CreateErrorMessage(msgInfo, errorCount, _scanresult);
                     // Message 593 is flattened to one line and followed by a translated pointer
                     // to the text report.
                     if (msgInfo.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)
                     {
                        // Removing CRLF joins the message into one line. The pointer to the text
                        // report is then appended with its own CRLF.
                        valueString = valueString.Replace("\r\n", "");
                        measureProgramErrorMessageStrfirst.Append(valueString);
                        snText = "Details of error message are in the text report";
                        Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref snText);
                        measureProgramErrorMessageStrfirst.Append(" <" + snText + ">\r\n");
                     }
                     else
                     {
                        measureProgramErrorMessageStrfirst.Append(valueString);
                     }


                     errorCount++;
                  }
                  else if (msgInfo.IsInfoMsg)
                  {
                     valueString = ResultNode.CreateErrorMessage(msgInfo, infoMsgCount, _scanresult);
                     allMessageString += valueString;
                     infoMsgCount++;
                  }
               }
            }
            else if (_scanresult.ErrorV2Array.Count > 0)
            {
               // V2 entries are grouped the same way as the older list. Only the formatter
               // differs: it takes the result first and the counter last.
               for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
               {
                  ErrorMessageV2 msgInfo = _scanresult.ErrorV2Array[i] as ErrorMessageV2;
                  if (msgInfo.IsWarning)
                  { 
                      valueString = ResultNode.CreateErrorMessageV2(_scanresult, msgInfo, warningCount);
                     measureProgramErrorMessageSec.Append(valueString);
                     warningCount++;
                  }
                  else if (msgInfo.IsBoldDisplay)
                  {
                     valueString = ResultNode.CreateErrorMessageV2(_scanresult, msgInfo, boldMsgCount );
                     boldErrorMessage.Append(valueString);
                     boldMsgCount++;
                  }
                  else if (msgInfo.IsError)
                  { 
                     valueString = ResultNode.CreateErrorMessageV2(_scanresult, msgInfo, errorCount);
                     if (msgInfo.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)
                     {
                        valueString = valueString.Replace("\r\n", "");
                        measureProgramErrorMessageStrfirst.Append(valueString);
                        snText = "Details of error message are in the text report";
                        Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref snText);
                        measureProgramErrorMessageStrfirst.Append(" <" + snText + ">\r\n");
                     }
                     else
                     {
                        measureProgramErrorMessageStrfirst.Append(valueString);
                     }


                     errorCount++;
                  }
                  else if (msgInfo.IsInfoMsg)
                  {
                     valueString = ResultNode.CreateErrorMessageV2(_scanresult, msgInfo, infoMsgCount);
                     allMessageString += valueString;
                     infoMsgCount++;
                  }
               }
            }

            // Each group is assigned as a whole string, so an empty group leaves its property
            // empty rather than keeping text from an earlier load.
            valuationErrors.Errors = measureProgramErrorMessageStrfirst.ToString();
            valuationErrors.Warnings = measureProgramErrorMessageSec.ToString();
            valuationErrors.MainErrors = boldErrorMessage.ToString();
            valuationErrors.InfoMessage = allMessageString;

            // Tab index 1 is the error page and index 0 the traditional table. The comment tab,
            // when present, is index 2. ReloadComment depends on this order.
            snText = tabControlTraditionalandError.TabPages[1].Text;
            Localizator.Translate("SymbolResult.Text.Error", ref snText);
            tabControlTraditionalandError.TabPages[1].Text = snText;
            // The error list is added to its page only on the first load. Later loads just reload
            // it.
            if (tabControlTraditionalandError.TabPages[1].Controls.Count == 0)
            {
               tabControlTraditionalandError.TabPages[1].Controls.Add(valuationErrors);
               valuationErrors.Dock = DockStyle.Fill;
            }
            else
            {
               valuationErrors.Reload();
            }

            if (_scanresult.StatusLight == ResultLights.Fail)
            {
               // A Fail result hides the error list even though its texts were just set. The error
               // tab itself stays.
               valuationErrors.Visible = false;
            }
            else
            {
               valuationErrors.Visible = true;
            }

            //show Error table or not
            if (errorCount > 0 || warningCount > 0)
            {
               // Only errors or warnings bring the error page forward. Bold and info messages
               // alone leave the traditional table selected.
               tabControlTraditionalandError.SelectedTab = tabControlTraditionalandError.TabPages[1];
            }
            else
            {
               tabControlTraditionalandError.SelectedTab = tabControlTraditionalandError.TabPages[0];
            }


            //traditional result
            if (tabControlTraditionalandError.TabPages[0].Controls.Count == 0)
            {
               // On the first load the traditional detail is placed on page 0, docked, bound to
               // the result and loaded.
               tabControlTraditionalandError.TabPages[0].Controls.Add(traditionalDetail1);

               snText = tabControlTraditionalandError.TabPages[0].Text;
               Localizator.Translate("SymbolResult.Text.TraditionalDetailTable", ref snText);
               tabControlTraditionalandError.TabPages[0].Text = snText;
               traditionalDetail1.Dock = DockStyle.Fill;
               traditionalDetail1.Visible = true;
               traditionalDetail1.ScanResult = _scanresult;
               traditionalDetail1.Reload();

            }
            else
            {
               snText = tabControlTraditionalandError.TabPages[0].Text;
               Localizator.Translate("SymbolResult.Text.TraditionalDetailTable", ref snText);
               tabControlTraditionalandError.TabPages[0].Text = snText;
               // Later loads only call Reload on the control. Its ScanResult was assigned on the
               // first load and is not set again here.
               traditionalDetail1.Reload();
            }

            // Column captions are translated on every load. All three value columns get the same
            // caption, and the two name columns and two grade columns share theirs as well.
            valueString = "Value";
            Localizator.Translate("SymbolResult.Text.Value", ref valueString);
            columnHeaderValue.Text = valueString;
            columnHeaderSizeLeftValue.Text = valueString;
            columnHeaderSizeValue.Text = valueString;

            valueString = "Grade";
            Localizator.Translate("SymbolResult.Text.Grade", ref valueString);
            columnHeaderGrade.Text = valueString;
            columnHeaderSizGrade.Text = valueString;

            valueString = "Optional paramters";
            Localizator.Translate("SymbolResult.Text.Optional", ref valueString);
            columnHeaderName.Text = valueString;
            columnHeaderSizeName.Text = valueString;

            // Both lists are rebuilt from scratch on every reload.
            listViewIXRORIO.Items.Clear();
            listViewSize.Items.Clear();

            // Rows in the following blocks use the same colour rule. Blue is normal. For graded
            // values, an error is red and a warning is brown. For ungraded values, an error or a
            // warning is brown. Ungraded rows get " " in the grade column so the cell count stays
            // the same.
            if (_scanresult.QZLeft != null && _scanresult.QZLeft.ValueString != null)
            {
               // Quiet-zone rows have four cells: the name with its unit, the value, the MIN/MAX
               // tolerance and the grade or a blank.
               ListViewItem item = new ListViewItem();

               valueString = Localizator.Translate("SymbolResult.Text.QuietZoneLeft", "Quiet zone left");
               // Example: unit "mm" gives "Quiet zone left[mm]". No space is put before the
               // bracket.
               valueString = valueString + "[" + _scanresult.QZLeft.UnitString + "]";
               item.SubItems[0].Text = valueString;

               item.SubItems.Add(_scanresult.QZLeft.ValueString);
               // No suffix is passed here, so the tolerance shows bare numbers.
               item.SubItems.Add(CreateTolerance(_scanresult.QZLeft.MinToleranceStr, _scanresult.QZLeft.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.QZLeft.IsGraded)
               {
                  item.SubItems.Add(_scanresult.QZLeft.GradeStr);
                  if (_scanresult.QZLeft.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.QZLeft.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.QZLeft.IsError || _scanresult.QZLeft.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            // The right quiet zone follows the same layout and colour rule as the left one.
            if (_scanresult.QZRight != null && _scanresult.QZRight.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               valueString = Localizator.Translate("SymbolResult.Text.QuietZoneRight", "Quiet zone right");
               valueString = valueString + "[" + _scanresult.QZRight.UnitString + "]";
               item.SubItems[0].Text = valueString;

               item.SubItems.Add(_scanresult.QZRight.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.QZRight.MinToleranceStr, _scanresult.QZRight.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.QZRight.IsGraded)
               {
                  item.SubItems.Add(_scanresult.QZRight.GradeStr);
                  if (_scanresult.QZRight.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.QZRight.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.QZRight.IsError || _scanresult.QZRight.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }
            //Append StructureCheck information
            if (_scanresult.StructureCheck != null && (_scanresult.StructureCheck.CheckStatus & (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate)) == (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate))
            {
               // The row appears only when IsParam, Grade and Calculate are all set in
               // CheckStatus. If any one of them is missing, the row is left out.
               ListViewItem item = new ListViewItem();

               strVal = _scanresult.StructureCheck.TextLabelShort;
               // The caption is the check's own short label and is not translated here.
               item.SubItems[0].Text = strVal;

               if (_scanresult.StructureCheck.IsError)
               {
                  // The pass/fail word fills the value column and a blank fills MIN/MAX, so the
                  // grade lands in the fourth column.
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                  item.SubItems.Add(" ");
                  item.ForeColor = Color.Brown;
                  // A failed check is brown. It turns red only when a grade is actually shown.
                  if ((_scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
                  { 
                     // The grade is handed to FormatGrade as text from ToString, which uses the
                     // current culture.
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString()));
                     item.ForeColor = Color.Red;
                  }
               }
               else
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                  item.SubItems.Add(" ");
                  if ((_scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.StructureCheck.Grade.ToString()));
                  }
                  item.ForeColor = Color.Blue;
               }
               listViewIXRORIO.Items.Add(item); 
            }

            //Append Code Compare information
            if (_scanresult.CodeCompare != null && (_scanresult.CodeCompare.ResultStati & (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate)) == (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate))
            {
               ListViewItem item = new ListViewItem();

               // Code compare needs the same three status flags as the structure check before its
               // row appears.
               item.SubItems[0].Text = Localizator.Translate("SymbolResult.Text.CodeCompare", "Code Compare"); 

               // Any code-compare value other than exactly 1.0 counts as a failure.
               if (_scanresult.CodeCompare.Value != 1.0f)
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                  item.SubItems.Add(" ");
                  item.ForeColor = Color.Brown;
                  if ((_scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.CodeCompare.Grade.ToString()));
                     item.ForeColor = Color.Red;
                  }
               }
               else
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                  item.SubItems.Add(" ");
                  if ((_scanresult.CodeCompare.ResultStati & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.CodeCompare.Grade.ToString()));
                  }
                  item.ForeColor = Color.Blue;
               }
               listViewIXRORIO.Items.Add(item); 
            }


            //Append ADB information
            if (_scanresult.ADBResult != null && (_scanresult.ADBResult.ResultStati & (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate)) == (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate))
            {
               ListViewItem item = new ListViewItem();

               // This row needs IsParam, Grade and Calculate. The ADB tab further down needs only
               // a status other than None, so one can appear without the other.
               item.SubItems[0].Text = Localizator.Translate("SymbolResult.Text.ADB.LookUp", "Article look up"); 

               if (_scanresult.ADBResult.Result == ParameterADB.ADBResult.NotFound)
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.NotFound", "Not found"));
                  item.SubItems.Add(" ");
                  item.ForeColor = Color.Brown;
                  if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()));
                     item.ForeColor = Color.Red;

                  }
               }
               else
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Found", "Found"));
                  item.SubItems.Add(" ");
                  if ((_scanresult.ADBResult.ResultStati & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.Grade.ToString()));
                  }
                  item.ForeColor = Color.Blue;
               }
               listViewIXRORIO.Items.Add(item); 
            }
            
            //Append ADB Value check information
            if (_scanresult.ADBResult != null && (_scanresult.ADBResult.ValueStatus & (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate)) == (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate))
            {
               ListViewItem item = new ListViewItem();

               // The value check uses ValueStatus and ValueGrade, separate from the lookup status
               // and grade used in the row above.
               item.SubItems[0].Text = Localizator.Translate("SymbolResult.Text.ADB.Value", "Article value check"); 
               // A value grade of exactly 0 counts as a failure of the article value check.
               if (_scanresult.ADBResult.ValueGrade == 0.0f)
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                  item.SubItems.Add(" ");
                  item.ForeColor = Color.Brown;
                  if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString()));
                     item.ForeColor = Color.Red;
                  }
               }
               else
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                  item.SubItems.Add(" ");
                  if ((_scanresult.ADBResult.ValueStatus & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.ADBResult.ValueGrade.ToString()));
                  }
                  item.ForeColor = Color.Blue;
               }
               listViewIXRORIO.Items.Add(item); 
            }


            //Append Scan Link
            if (_scanresult.ScanLinkRes != null && (_scanresult.ScanLinkRes.Status & (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate)) == (ResultStatus.IsParam | ResultStatus.Grade | ResultStatus.Calculate))
            {
               ListViewItem item = new ListViewItem();

               // The caption is a fixed string and is not translated.
               item.SubItems[0].Text = "Scan Link";

               if (_scanresult.ScanLinkRes.IsError)
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Fail", "Fail"));
                  item.SubItems.Add(" ");
                  item.ForeColor = Color.Brown;
                  if ((_scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()));
                     item.ForeColor = Color.Red;

                  }
               }
               else
               {
                  item.SubItems.Add(Localizator.Translate("SymbolResult.Text.Light.Good", "Pass"));
                  item.SubItems.Add(" ");
                  if ((_scanresult.ScanLinkRes.Status & ResultStatus.Grade) != 0)
                  {
                     item.SubItems.Add(_scanresult.FormatGrade(_scanresult.ScanLinkRes.Grade.ToString()));
                  }
                  item.ForeColor = Color.Blue;
               }
               listViewIXRORIO.Items.Add(item);
            }


            // IXRORIO_SC
            if (_scanresult.Ixrorio_SC != null && _scanresult.Ixrorio_SC.ValueString != null)
            {
               ListViewItem item = new ListViewItem();
               // The symbol-contrast set has three rows: IXRORIO, the bright value (Rmax) and the
               // dark value (Rmin). This caption is fixed and not translated.
               item.SubItems[0].Text = "IXRORIO (SC)";

               item.SubItems.Add(_scanresult.Ixrorio_SC.ValueString );
               item.SubItems.Add(CreateTolerance(_scanresult.Ixrorio_SC.MinToleranceStr, _scanresult.Ixrorio_SC.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.Ixrorio_SC.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Ixrorio_SC.GradeStr);

                  if (_scanresult.Ixrorio_SC.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Ixrorio_SC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Ixrorio_SC.IsError || _scanresult.Ixrorio_SC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            // Rs_SC
            if (_scanresult.Rs_SC != null && _scanresult.Rs_SC.ValueString != null)
            {
               ListViewItem item = new ListViewItem();
               valueString = "BrightValue:";
               Localizator.Translate("SymbolResult.Text.BrightValue", ref valueString);
               // Without a translation the caption reads "BrightValue:(Rmax)".
               item.SubItems[0].Text = valueString + "(Rmax)";


               valueString = _scanresult.Rs_SC.UnitString;
               // The unit is appended to the value and passed as the tolerance suffix. For
               // example, value "80" with unit "%" gives "80%", and tolerances "70" and "90" give
               // "70%/90%".
               item.SubItems.Add(_scanresult.Rs_SC.ValueString + valueString);
               item.SubItems.Add(CreateTolerance(_scanresult.Rs_SC.MinToleranceStr, _scanresult.Rs_SC.MaxToleranceStr, valueString));
               item.ForeColor = Color.Blue;

               if (_scanresult.Rs_SC.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Rs_SC.GradeStr);
                  if (_scanresult.Rs_SC.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Rs_SC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Rs_SC.IsError || _scanresult.Rs_SC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            // Rb_SC
            if (_scanresult.Rb_SC != null && _scanresult.Rb_SC.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               valueString = "DarkValue:";
               Localizator.Translate("SymbolResult.Text.DarkValue", ref valueString);
               // Without a translation the caption reads "DarkValue:(Rmin)". The unit handling is
               // the same as for the bright value.
               item.SubItems[0].Text = valueString + "(Rmin)";

               valueString = _scanresult.Rb_SC.UnitString;
               item.SubItems.Add(_scanresult.Rb_SC.ValueString + valueString);
               item.SubItems.Add(CreateTolerance(_scanresult.Rb_SC.MinToleranceStr, _scanresult.Rb_SC.MaxToleranceStr, valueString));
               item.ForeColor = Color.Blue;

               if (_scanresult.Rb_SC.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Rb_SC.GradeStr);
                  if (_scanresult.Rb_SC.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Rb_SC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Rb_SC.IsError || _scanresult.Rb_SC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            // IXRORIO_EC
            if (_scanresult.Ixrorio_EC != null && _scanresult.Ixrorio_EC.ValueString != null)
            {
               ListViewItem item = new ListViewItem();
               // The edge-contrast set repeats the three symbol-contrast rows with the labels
               // ECMin, Rs and Rb.
               item.SubItems[0].Text = "IXRORIO (ECMin)";

               item.SubItems.Add(_scanresult.Ixrorio_EC.ValueString );
               item.SubItems.Add(CreateTolerance(_scanresult.Ixrorio_EC.MinToleranceStr, _scanresult.Ixrorio_EC.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.Ixrorio_EC.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Ixrorio_EC.GradeStr);
                  if (_scanresult.Ixrorio_EC.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Ixrorio_EC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Ixrorio_EC.IsError || _scanresult.Ixrorio_EC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            if (_scanresult.Rs_EC != null && _scanresult.Rs_EC.ValueString != null)
            {
               ListViewItem item = new ListViewItem();
               valueString = "BrightValue:";
               Localizator.Translate("SymbolResult.Text.BrightValue", ref valueString);
               // Same bright-value caption as above, but suffixed "(Rs)".
               item.SubItems[0].Text = valueString + "(Rs)";

               valueString = _scanresult.Rs_EC.UnitString;
               item.SubItems.Add(_scanresult.Rs_EC.ValueString + valueString);
               item.SubItems.Add(CreateTolerance(_scanresult.Rs_EC.MinToleranceStr, _scanresult.Rs_EC.MaxToleranceStr, valueString));
               item.ForeColor = Color.Blue;

               if (_scanresult.Rs_EC.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Rs_EC.GradeStr);
                  if (_scanresult.Rs_EC.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Rs_EC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Rs_EC.IsError || _scanresult.Rs_EC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            // Rb_EC
            if (_scanresult.Rb_EC != null && _scanresult.Rb_EC.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               valueString = "DarkValue:";
               Localizator.Translate("SymbolResult.Text.DarkValue", ref valueString);
               // Same dark-value caption as above, but suffixed "(Rb)".
               item.SubItems[0].Text = valueString + "(Rb)";

               valueString = _scanresult.Rb_EC.UnitString;
               item.SubItems.Add(_scanresult.Rb_EC.ValueString + valueString);
               item.SubItems.Add(CreateTolerance(_scanresult.Rb_EC.MinToleranceStr, _scanresult.Rb_EC.MaxToleranceStr, valueString));
               item.ForeColor = Color.Blue;

               if (_scanresult.Rb_EC.IsGraded)
               { 
                  item.SubItems.Add(_scanresult.Rb_EC.GradeStr);
                  if (_scanresult.Rb_EC.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Rb_EC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Rb_EC.IsError || _scanresult.Rb_EC.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewIXRORIO.Items.Add(item);
            }

            // Bar
            if (_scanresult.Bar != null && _scanresult.Bar.MaxString != null)
            {
               // The Bar, Space, E-Value and P-Value rows go into the size list. They need
               // MaxString rather than ValueString to appear.
               ListViewItem item = new ListViewItem();

               valueString = "Bar";
               Localizator.Translate("SymbolResult.Text.Bar", ref valueString);

               strVal = _scanresult.Bar.UnitString;
               // A space comes before the unit bracket here, unlike the quiet-zone rows. Example:
               // "Bar [mm]".
               item.SubItems[0].Text = valueString + " [" + strVal + "]";

               // Bar, Space, E- and P-Value fill both value columns with min and max. The
               // single-value rows below put "" in the first value column, so their value lines up
               // under the second.
               item.SubItems.Add(_scanresult.Bar.MinString);
               item.SubItems.Add(_scanresult.Bar.MaxString);
               item.SubItems.Add(CreateTolerance(_scanresult.Bar.MinToleranceStr, _scanresult.Bar.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.Bar.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Bar.GradeStr);
                  if (_scanresult.Bar.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Bar.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Bar.IsError || _scanresult.Bar.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            // Space
            if (_scanresult.Space != null && _scanresult.Space.MaxString != null)
            {
               // Space follows the Bar layout: minimum and maximum in the two value columns.
               ListViewItem item = new ListViewItem();

               valueString = "Space";
               Localizator.Translate("SymbolResult.Text.Space", ref valueString);
               strVal = _scanresult.Space.UnitString;
               item.SubItems[0].Text = valueString + " [" + strVal + "]";

               item.SubItems.Add(_scanresult.Space.MinString);
               item.SubItems.Add(_scanresult.Space.MaxString);
               item.SubItems.Add(CreateTolerance(_scanresult.Space.MinToleranceStr, _scanresult.Space.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.Space.IsGraded)
               {
                  item.SubItems.Add(_scanresult.Space.GradeStr);
                  if (_scanresult.Space.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.Space.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.Space.IsError || _scanresult.Space.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.EValue != null && _scanresult.EValue.MaxString != null)
            {
               // E-Value follows the Bar layout.
               ListViewItem item = new ListViewItem();

               valueString = "E-Value";
               Localizator.Translate("SymbolResult.Text.EValue", ref valueString);
               strVal = _scanresult.EValue.UnitString;
               item.SubItems[0].Text = valueString + " [" + strVal + "]";

               item.SubItems.Add(_scanresult.EValue.MinString);
               item.SubItems.Add(_scanresult.EValue.MaxString);
               item.SubItems.Add(CreateTolerance(_scanresult.EValue.MinToleranceStr, _scanresult.EValue.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.EValue.IsGraded)
               {
                  item.SubItems.Add(_scanresult.EValue.GradeStr);
                  if (_scanresult.EValue.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.EValue.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.EValue.IsError || _scanresult.EValue.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }


            if (_scanresult.PValue != null && _scanresult.PValue.MaxString != null)
            {
               // P-Value follows the Bar layout.
               ListViewItem item = new ListViewItem();

               valueString = "P-Value";
               Localizator.Translate("SymbolResult.Text.PValue", ref valueString);
               strVal = _scanresult.PValue.UnitString;
               item.SubItems[0].Text = valueString + " [" + strVal + "]";

               item.SubItems.Add(_scanresult.PValue.MinString);
               item.SubItems.Add(_scanresult.PValue.MaxString);
               item.SubItems.Add(CreateTolerance(_scanresult.PValue.MinToleranceStr, _scanresult.PValue.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.PValue.IsGraded)
               {
                  item.SubItems.Add(_scanresult.PValue.GradeStr);
                  if (_scanresult.PValue.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.PValue.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.PValue.IsError || _scanresult.PValue.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.AverageBar != null && _scanresult.AverageBar.ValueString != null)
            {
               // The mean row comes from AverageBar. Its single value sits in the second value
               // column.
               ListViewItem item = new ListViewItem();

               valueString = "Mean";
               Localizator.Translate("SymbolResult.Text.Mean", ref valueString);

               strVal = _scanresult.AverageBar.UnitString;

               item.SubItems[0].Text = valueString + " [" + strVal + "]";
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.AverageBar.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.AverageBar.MinToleranceStr, _scanresult.AverageBar.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.AverageBar.IsGraded)
               {
                  item.SubItems.Add(_scanresult.AverageBar.GradeStr);
                  if (_scanresult.AverageBar.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.AverageBar.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.AverageBar.IsError || _scanresult.AverageBar.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.ZModuleParameter != null && _scanresult.ZModuleParameter.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               // The default text has a colon, so without a translation the caption reads
               // "Z-Module: [unit]".
               valueString = "Z-Module:";
               Localizator.Translate("SymbolResult.Text.ZModule", ref valueString);

               strVal = _scanresult.ZModuleParameter.UnitString;

               item.SubItems[0].Text = valueString + " [" + strVal + "]";
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.ZModuleParameter.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.ZModuleParameter.MinToleranceStr, _scanresult.ZModuleParameter.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.ZModuleParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.ZModuleParameter.GradeStr);
                  if (_scanresult.ZModuleParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.ZModuleParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.ZModuleParameter.IsError || _scanresult.ZModuleParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.CodeLengthParameter != null && _scanresult.CodeLengthParameter.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               // Code length is a single-value row with its unit in brackets.
               valueString = "Code Length:";
               Localizator.Translate("SymbolResult.Text.CodeLength", ref valueString);

               strVal = _scanresult.CodeLengthParameter.UnitString;

               item.SubItems[0].Text = valueString + " [" + strVal + "]";
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.CodeLengthParameter.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.CodeLengthParameter.MinToleranceStr, _scanresult.CodeLengthParameter.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.CodeLengthParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.CodeLengthParameter.GradeStr);
                  if (_scanresult.CodeLengthParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.CodeLengthParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.CodeLengthParameter.IsError || _scanresult.CodeLengthParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.CodeHeightParameter != null && _scanresult.CodeHeightParameter.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               // Code height is a single-value row with its unit in brackets.
               valueString = "Code Height:";
               Localizator.Translate("SymbolResult.Text.CodeHeight", ref valueString);

               strVal = _scanresult.CodeHeightParameter.UnitString;

               item.SubItems[0].Text = valueString + " [" + strVal + "]";
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.CodeHeightParameter.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.CodeHeightParameter.MinToleranceStr, _scanresult.CodeHeightParameter.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;


               if (_scanresult.CodeHeightParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.CodeHeightParameter.GradeStr);
                  if (_scanresult.CodeHeightParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.CodeHeightParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.CodeHeightParameter.IsError || _scanresult.CodeHeightParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.SizeParameter != null && _scanresult.SizeParameter.ValueString != null)
            {
               valueString = "Size:";
               Localizator.Translate("SymbolResult.Text.Size", ref valueString);

               ListViewItem item = new ListViewItem();

               strVal = _scanresult.SizeParameter.UnitString;

               item.SubItems[0].Text = valueString + " [" + strVal + "]";
               // The size row shows the SC size in the first value column when it is present.
               if (_scanresult.SC_Size != null)
               {
                  item.SubItems.Add(_scanresult.SC_Size);
               }
               else
               {
                  item.SubItems.Add("");
               }

               // Unlike the other single-value rows, the size value carries its unit, and the
               // tolerance gets the unit as a suffix.
               string valWithUnitString = _scanresult.SizeParameter.ValueString + strVal;
               item.SubItems.Add(valWithUnitString);
               item.SubItems.Add(CreateTolerance(_scanresult.SizeParameter.MinToleranceStr, _scanresult.SizeParameter.MaxToleranceStr, strVal));
               item.ForeColor = Color.Blue;


               if (_scanresult.SizeParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.SizeParameter.GradeStr);
                  if (_scanresult.SizeParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.SizeParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.SizeParameter.IsError || _scanresult.SizeParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.MFParameter != null && _scanresult.MFParameter.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               valueString = "MF:";
               Localizator.Translate("SymbolResult.Text.MagnificationFactor", ref valueString);

               // The MF, Ratio and Chars per Inch rows have no unit bracket in their caption.
               item.SubItems[0].Text = valueString;
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.MFParameter.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.MFParameter.MinToleranceStr, _scanresult.MFParameter.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.MFParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.MFParameter.GradeStr);
                  if (_scanresult.MFParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.MFParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.MFParameter.IsError || _scanresult.MFParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }

            if (_scanresult.RatioParameter != null && _scanresult.RatioParameter.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               valueString = "Ratio:";
               Localizator.Translate("SymbolResult.Text.Ratio", ref valueString);
               // Ratio is a single-value row without a unit.
               item.SubItems[0].Text = valueString;
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.RatioParameter.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.RatioParameter.MinToleranceStr, _scanresult.RatioParameter.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.RatioParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.RatioParameter.GradeStr);
                  if (_scanresult.RatioParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.RatioParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.RatioParameter.IsError || _scanresult.RatioParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }


            if (_scanresult.CPIParameter != null && _scanresult.CPIParameter.ValueString != null)
            {
               ListViewItem item = new ListViewItem();

               valueString = "Chars per Inch:";
               Localizator.Translate("SymbolResult.Text.CharsPerInch", ref valueString);
               
               // Chars per Inch is a single-value row without a unit.
               item.SubItems[0].Text = valueString;
               item.SubItems.Add("");
               item.SubItems.Add(_scanresult.CPIParameter.ValueString);
               item.SubItems.Add(CreateTolerance(_scanresult.CPIParameter.MinToleranceStr, _scanresult.CPIParameter.MaxToleranceStr, ""));
               item.ForeColor = Color.Blue;

               if (_scanresult.CPIParameter.IsGraded)
               {
                  item.SubItems.Add(_scanresult.CPIParameter.GradeStr);
                  if (_scanresult.CPIParameter.IsError)
                  {
                     item.ForeColor = Color.Red;
                  }
                  else if (_scanresult.CPIParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }
               else
               {
                  item.SubItems.Add(" ");
                  if (_scanresult.CPIParameter.IsError || _scanresult.CPIParameter.IsWarning)
                  {
                     item.ForeColor = Color.Brown;
                  }
               }

               listViewSize.Items.Add(item);
            }
            //paint reflectance profile

            try
            {
               // The reflectance graph is built only once, while it has no scan points. Later
               // reloads just redraw it with the data it already has.
               if (reflectanceGraph.ScanPoints == null)
               {
                  if (_scanresult.ReflectionsDataArray != null)
                  {
                     if (_scanresult.EdgesIndexArray != null)
                     {
                        // The edge indices are handed over before the scan points. Without them
                        // the graph receives only the points.
                        reflectanceGraph.EdgePoints = _scanresult.EdgesIndexArray;
                     }

                     // Once ScanPoints is set, later reloads skip this whole block, even if a step
                     // below throws.
                     reflectanceGraph.ScanPoints = _scanresult.ReflectionsDataArray;

                     //Punkten: 
                     float[] specialPoints = new float[24];

                     // Slots 0 to 14 are filled only when the symbol contrast max index exists.
                     // Otherwise they all stay 0.
                     if (_scanresult.SymbolContrastMaxPointIndex != null)
                     {
                        try
                        {
                           // Even slots 0 to 10 hold point indices parsed from text, and odd slots
                           // 1 to 11 hold a value or flag. A failed parse or a missing member
                           // leaves that slot at 0.
                           specialPoints[0] = float.Parse(_scanresult.SymbolContrastMaxPointIndex);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                           // Slots 1 and 3 hold the symbol contrast maximum and minimum.
                           specialPoints[1] = _scanresult.SymbolContrast.Max;
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                           specialPoints[2] = float.Parse(_scanresult.SymbolContrastMinPointIndex);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                           specialPoints[3] = _scanresult.SymbolContrast.Min;
                        }
                        catch (Exception)
                        {
                        }


                        try
                        {
                           specialPoints[4] = float.Parse(_scanresult.EdgeContrastMaxPointIndex);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                           // Slots 5 and 9 take the minimum tolerance of the left and right quiet
                           // zones. Slots 7 and 11 take their error flags as 1 or 0.
                           specialPoints[5] = _scanresult.QZLeft.MinTolerance;
                        }
                        catch
                        {
                        }


                        try
                        {
                           specialPoints[6] = float.Parse(_scanresult.EdgeContrastMinPointIndex);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                           specialPoints[7] = _scanresult.QZLeft.IsError ? (float)1 : (float)0;
                        }
                        catch
                        {
                        }


                        try
                        {

                           // Slots 8 and 10 take the defect maximum and minimum point indices.
                           specialPoints[8] = float.Parse(_scanresult.DefectMaxPointIndex);
                        }
                        catch
                        {
                        }
                        try
                        {
                           specialPoints[9] = _scanresult.QZRight.MinTolerance;
                        }
                        catch
                        {
                        }


                        try
                        {
                           specialPoints[10] = float.Parse(_scanresult.DefectMinPointIndex);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                           specialPoints[11] = _scanresult.QZRight.IsError ? (float)1 : (float)0;
                        }
                        catch
                        {
                        }

                        try
                        {
                           // Slots 12 and 13 read the LEFT and RIGHT attributes of the first EDGE
                           // child element of the XML result. int.Parse uses the current culture.
                           specialPoints[12] = int.Parse(_scanresult.XmlResult["EDGE"].Attributes["LEFT"].Value);
                        }
                        catch
                        {
                        }
                        try
                        {
                           specialPoints[13] = int.Parse(_scanresult.XmlResult["EDGE"].Attributes["RIGHT"].Value);
                        }
                        catch
                        {
                        }

                        try
                        {
                           // Slot 14 is 1 for any positive IsNegativeSymbol value and 0 otherwise.
                           specialPoints[14] = _scanresult.IsNegativeSymbol > 0 ? (float)1 : (float)0;
                        }
                        catch
                        {
                        }
                     }


                     reflectanceGraph.Symbology = _scanresult.Symbology;
                     // CalibFactor is divided by 1,000,000 to give millimetres per sample.
                     // Example: "8000" gives 0.008, the designer default. In mil mode the factor
                     // is converted and flag slot 15 is set.
                     float factor = float.Parse(_scanresult.CalibFactor) / 1000000.0f;
                     if (_scanresult.IsMilUnit)
                     {
                        factor = BasicFunctions.MillimeterToMil(factor);
                        specialPoints[15] = 1; 
                     }
                     else
                     {
                        specialPoints[15] = 0;
                     }

                     reflectanceGraph.SpecialPoints = specialPoints;

                     reflectanceGraph.XFactor = factor;

                     // Both data series, 0 and 1, are added after the graph is initialised. The
                     // graph is then handed to the owning document, which shares it.
                     reflectanceGraph.Pro_Essential_init(2, Color.White, Color.Black);
                     reflectanceGraph.Pro_Essential_Add_All_Data(0);
                     reflectanceGraph.Pro_Essential_Add_All_Data(1);


                     if (OwnerDocument is ScanDocument)
                     {
                        (OwnerDocument as ScanDocument).ReflectanceGraphics = reflectanceGraph;
                     }
                     else if(OwnerDocument is IndividualScanDocument)
                     {
                        (OwnerDocument as IndividualScanDocument).ReflectanceGraphics = reflectanceGraph;
                     }

                     // This is the first draw after the data has been loaded into the graph.
                     reflectanceGraph.Reload();

                  }
                  else
                  {
                     // Without reflection data the graph is hidden.
                     reflectanceGraph.Visible = false; 
                  }
               }
               else
               {
                  reflectanceGraph.Reload();
               }
            }
            catch (Exception ex)
            {
               // A failure anywhere in the profile setup is only logged. The rest of the view
               // still loads.
               Debugging.DebugTranswin32("Generating measurment program Report (SRP Show) Exception: " + ex.ToString());
            }            

            // The raw XML result decides which grade bars and deviation charts exist. A null
            // result skips all of them and keeps the deviation tabs from the previous load.
            XmlNode resultFileNode = _scanresult.XmlResult;

            if (resultFileNode != null)
            {
               int metricBase = 1000;
               if (_scanresult.MetricBase != 0)
               {
                  metricBase = _scanresult.MetricBase;
               }


               // Each grade bar is filled only when its node (DECODE, SC, EC, MOD, RMIN, DEFECT,
               // DECODABILITY) is in the XML result. A failure inside a block leaves that bar as
               // it was.
               XmlNode nodeDec = resultFileNode.SelectSingleNode("DECODE");

               if (nodeDec != null)
               {
                  try
                  {
                     // Decode uses dedicated status and numeric grade members of the result rather
                     // than a parameter object.
                     evaluationgradeDecode.ResultStatus = _scanresult.DecodeStatus;
                     evaluationgradeDecode.Grade = _scanresult.DecodeGradeNumber;;
                     // Decode is flagged as an error when its grade is below the selected grade.
                     // The other bars take the error flag from the parameter itself.
                     evaluationgradeDecode.ErrorValue = (_scanresult.DecodeGradeNumber < _scanresult.SelectedGradeNumber);

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameDecode = Localizator.Translate("SymbolResult.Text.Decode", "Decode:");
                     tmpStr.Append(labelNameDecode);
                     // The tab stops line up label, value, tolerance and grade in the bar's text.
                     tmpStr.Append(" \t");
                     tmpStr.Append(" \t");
                     tmpStr.Append(" \t");
                     // The decode text goes after the third tab stop, so it lines up with the
                     // grade column of the bars below.
                     tmpStr.Append(_scanresult.Decode);
                     evaluationgradeDecode.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }



               nodeDec = resultFileNode.SelectSingleNode("SC");

               if (nodeDec != null)
               {
                  try
                  {
                     // The SC, EC, MOD, RMIN, DEFECT and DECODABILITY bars take status, grade,
                     // error flag and warning flag from their parameter. Their text is the label,
                     // the value with its unit, the tolerance with its unit and the grade.
                     evaluationgradeSymbolcontrast.ResultStatus = _scanresult.SymbolContrast.ResultStati;
                     evaluationgradeSymbolcontrast.Grade = _scanresult.SymbolContrast.Grade;
                     evaluationgradeSymbolcontrast.ErrorValue = _scanresult.SymbolContrast.IsError ;
                     evaluationgradeSymbolcontrast.WarningValue = _scanresult.SymbolContrast.IsWarning;

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameSymbolcont = Localizator.Translate("SymbolResult.Text.Symbolcontrast", "Symbolcontrast:");
                     tmpStr.Append(labelNameSymbolcont);
                     tmpStr.Append(" \t");
                     strVal = _scanresult.SymbolContrast.UnitString;
                     tmpStr.Append(_scanresult.SymbolContrast.ValueString + strVal + "\t");
                     tmpStr.Append(CreateTolerance(_scanresult.SymbolContrast.MinToleranceStr, _scanresult.SymbolContrast.MaxToleranceStr, strVal) + " \t");
                     // SC, MOD, DEFECT and DECODABILITY format the grade as a number with the
                     // parameter's decimal places. EC and RMIN pass the grade as text instead.
                     tmpStr.Append(_scanresult.FormatGrade(_scanresult.SymbolContrast.Grade, (int)_scanresult.SymbolContrast.GradeDecimalPlace, false));
                     evaluationgradeSymbolcontrast.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }


               nodeDec = resultFileNode.SelectSingleNode("EC");

               if (nodeDec != null)
               {
                  try
                  {
                     evaluationgradeMinimumEdgeContrast.ResultStatus = _scanresult.EdgeContrast.ResultStati;
                     evaluationgradeMinimumEdgeContrast.Grade = _scanresult.EdgeContrast.Grade;
                     evaluationgradeMinimumEdgeContrast.ErrorValue = _scanresult.EdgeContrast.IsError;
                     evaluationgradeMinimumEdgeContrast.WarningValue = _scanresult.EdgeContrast.IsWarning;

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameMinimumEdgeContrast = Localizator.Translate("SymbolResult.Text.Edgecontrast", "Edgecontrast:");
                     tmpStr.Append(labelNameMinimumEdgeContrast);
                     tmpStr.Append(" \t");
                     strVal = _scanresult.EdgeContrast.UnitString;
                     tmpStr.Append(_scanresult.EdgeContrast.ValueString + strVal + "\t");
                     tmpStr.Append(CreateTolerance(_scanresult.EdgeContrast.MinToleranceStr, _scanresult.EdgeContrast.MaxToleranceStr, strVal) + " \t");
                     // The grade is formatted from its ToString text, as for RMIN.
                     tmpStr.Append(_scanresult.FormatGrade(_scanresult.EdgeContrast.Grade.ToString()));
                     evaluationgradeMinimumEdgeContrast.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }


               nodeDec = resultFileNode.SelectSingleNode("MOD");
               if (nodeDec != null)
               {
                  try
                  {
                     evaluationgradeModulation.ResultStatus = _scanresult.Modulation.ResultStati;
                     evaluationgradeModulation.Grade = _scanresult.Modulation.Grade;
                     evaluationgradeModulation.ErrorValue = _scanresult.Modulation.IsError;
                     evaluationgradeModulation.WarningValue = _scanresult.Modulation.IsWarning;

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameModulation = Localizator.Translate("SymbolResult.Text.Modulation", "Modulation:");
                     tmpStr.Append(labelNameModulation);
                     tmpStr.Append(" \t");
                     strVal = _scanresult.Modulation.UnitString;
                     tmpStr.Append(_scanresult.Modulation.ValueString + strVal + "\t");
                     tmpStr.Append(CreateTolerance(_scanresult.Modulation.MinToleranceStr, _scanresult.Modulation.MaxToleranceStr, strVal) + " \t");
                     tmpStr.Append(_scanresult.FormatGrade(_scanresult.Modulation.Grade, _scanresult.Modulation.GradeDecimalPlace, false));
                     evaluationgradeModulation.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }
               nodeDec = resultFileNode.SelectSingleNode("RMIN");
               if (nodeDec != null)
               {
                  try
                  {
                     evaluationgradeRminRmax.ResultStatus = _scanresult.RminRmax.ResultStati;
                     evaluationgradeRminRmax.Grade = _scanresult.RminRmax.Grade;
                     evaluationgradeRminRmax.ErrorValue = _scanresult.RminRmax.IsError;
                     evaluationgradeRminRmax.WarningValue = _scanresult.RminRmax.IsWarning;

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameRminRmax = Localizator.Translate("SymbolResult.Text.RminRmax", "Rmin/Rmax:");
                     tmpStr.Append(labelNameRminRmax);
                     tmpStr.Append(" \t");
                     strVal = _scanresult.RminRmax.UnitString;
                     tmpStr.Append(_scanresult.RminRmax.ValueString + strVal + "\t");
                     tmpStr.Append(CreateTolerance(_scanresult.RminRmax.MinToleranceStr, _scanresult.RminRmax.MaxToleranceStr, strVal) + " \t");
                     tmpStr.Append(_scanresult.FormatGrade(_scanresult.RminRmax.Grade.ToString()));
                     evaluationgradeRminRmax.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }
               nodeDec = resultFileNode.SelectSingleNode("DEFECT");

               if (nodeDec != null)
               {
                  try
                  {
                     evaluationgradeDefects.ResultStatus = _scanresult.Defect.ResultStati;
                     evaluationgradeDefects.Grade = _scanresult.Defect.Grade;
                     evaluationgradeDefects.ErrorValue = _scanresult.Defect.IsError;
                     evaluationgradeDefects.WarningValue = _scanresult.Defect.IsWarning;

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameDefect = Localizator.Translate("SymbolResult.Text.Defect", "Defect:");
                     tmpStr.Append(labelNameDefect);
                     tmpStr.Append(" \t");
                     strVal = _scanresult.Defect.UnitString;
                     tmpStr.Append(_scanresult.Defect.ValueString + strVal + "\t");
                     tmpStr.Append(CreateTolerance(_scanresult.Defect.MinToleranceStr, _scanresult.Defect.MaxToleranceStr, strVal) + " \t");
                     tmpStr.Append(_scanresult.FormatGrade(_scanresult.Defect.Grade, (int)_scanresult.Defect.GradeDecimalPlace, false));
                     evaluationgradeDefects.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }

               nodeDec = resultFileNode.SelectSingleNode("DECODABILITY");

               if (nodeDec != null)
               {
                  try
                  {
                     evaluationgradeDecodability.ResultStatus = _scanresult.Decodability.ResultStati;
                     evaluationgradeDecodability.Grade = _scanresult.Decodability.Grade;
                     evaluationgradeDecodability.ErrorValue = _scanresult.Decodability.IsError;
                     evaluationgradeDecodability.WarningValue = _scanresult.Decodability.IsWarning;

                     StringBuilder tmpStr = new StringBuilder();
                     string labelNameDecodability = Localizator.Translate("SymbolResult.Text.Decodability", "Decodability:");
                     tmpStr.Append(labelNameDecodability);
                     tmpStr.Append(" \t");
                     strVal = _scanresult.Decodability.UnitString;
                     tmpStr.Append(_scanresult.Decodability.ValueString + strVal + "\t");
                     tmpStr.Append(CreateTolerance(_scanresult.Decodability.MinToleranceStr, _scanresult.Decodability.MaxToleranceStr, strVal) + " \t");
                     tmpStr.Append(_scanresult.FormatGrade(_scanresult.Decodability.Grade, (int)_scanresult.Decodability.GradeDecimalPlace, false));


                     evaluationgradeDecodability.Text = tmpStr.ToString();
                  }
                  catch (Exception)
                  {
                  }
               }

               // These two words are translated once here and reused for all four chart captions.
               string strDeviation = "Deviation";
               Localizator.Translate("SymbolResult.Text.Deviation", ref strDeviation);
               string strGrade = "Grade";
               Localizator.Translate("SymbolResult.Text.Grade", ref strGrade);

               // All deviation tabs are removed, last first, before they are rebuilt. The grading,
               // histogram and ADB tabs added later are removed here too.
               while (true)
               {
                  int tabCount = tabControlDeviation.TabPages.Count;
                  if (tabCount == 0)
                     break;
                  // The loop takes the last page each time until none are left, so the count is
                  // read again on every pass.
                  TabPage page = tabControlDeviation.TabPages[tabCount - 1];
                  tabControlDeviation.TabPages.Remove(page);
               }

               float fMin;
               float fMax;
               float fMinTenor;
               float fMaxTenor;
               float fWarningMin;
               float fWarningMax;
               int iMetricBase;

               // Bar
               nodeDec = resultFileNode.SelectSingleNode("BAR");
               if (nodeDec != null)
               {
                  try
                  {
                     // A missing min string aborts this chart, and no tab is added for it.
                     if (_scanresult.Bar.MinString == null)
                        throw new Exception("Not available");

                     // The chart range comes from the measured minimum and maximum. Only the Bar
                     // chart also gets a mean further down.
                     fMin = _scanresult.Bar.Min;
                     fMax = _scanresult.Bar.Max;
                     fMinTenor = _scanresult.Bar.MinTolerance;
                     fMaxTenor = _scanresult.Bar.MaxTolerance;

                     metricDeviationBar.ValueMin = fMin;
                     metricDeviationBar.ValueMax = fMax;
                     // Error limits are set only when a tolerance string exists. Otherwise the
                     // chart keeps whatever limit it had.
                     if (!string.IsNullOrEmpty(_scanresult.Bar.MinToleranceStr))
                     {
                        metricDeviationBar.ErrorMin = fMinTenor;
                     }

                     if (!string.IsNullOrEmpty(_scanresult.Bar.MaxToleranceStr))
                     {
                        metricDeviationBar.ErrorMax = fMaxTenor;
                     }

                     // Warning limits come from NORM WARNMIN/WARNMAX divided by VALUEBASE. A
                     // result of 0 leaves the chart's warning limit unchanged. A missing attribute
                     // is skipped silently.
                     try
                     {
                        iMetricBase = int.Parse(nodeDec.Attributes["VALUEBASE"].Value);
                        fWarningMin = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMIN"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;
                        fWarningMax = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMAX"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;
                        if (fWarningMin != 0)
                           metricDeviationBar.WarningMin = fWarningMin;
                        if (fWarningMax != 0)
                           metricDeviationBar.WarningMax = fWarningMax;
                     }
                     catch
                     {
                     }

                     string valueLabel = "Bar:";
                     Localizator.Translate("SymbolResult.Text.Bar", ref valueLabel);

                     StringBuilder deviationStrBuilder = new StringBuilder();
                     deviationStrBuilder.Append(valueLabel);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append(strDeviation);
                     deviationStrBuilder.Append(" ");
                     // Example without a translation: a graded bar in mm gives the caption "Bar:
                     // Deviation [mm] Grade ". An ungraded chart ends after the unit.
                     deviationStrBuilder.Append("[" + _scanresult.Bar.UnitString + "] ");
                     metricDeviationBar.Unit = _scanresult.Bar.UnitString;

                     if (_scanresult.Bar.IsGraded)
                     {


                        deviationStrBuilder.Append(strGrade);
                        deviationStrBuilder.Append(" ");
                        metricDeviationBar.GradeText = _scanresult.Bar.GradeStr;
                     }

                     metricDeviationBar.Text = deviationStrBuilder.ToString();
                     metricDeviationBar.IsDeviationError = _scanresult.Bar.IsError;


                     if (_scanresult.AverageBar != null)
                     {
                        // Only the Bar chart gets a mean marker, taken from AverageBar when
                        // present.
                        metricDeviationBar.ValueMean = _scanresult.AverageBar.Value;
                     }

                     // A new page is made on every load. The chart control itself is reused and
                     // moved onto it.
                     TabPage page = new TabPage();
                     page.Name = "metricDeviationBar";
                     page.Text = "Bar"; 
                     valueString = page.Text;
                     Localizator.Translate("SymbolResult.Text.Bar", ref valueString);
                     page.Text = valueString;
                     page.Controls.Add(metricDeviationBar);
                     tabControlDeviation.TabPages.Add(page);
                     metricDeviationBar.Dock = DockStyle.Fill;
                  }
                  catch (Exception ex)
                  {
                     ex.ToString();
                  }
               }
               nodeDec = resultFileNode.SelectSingleNode("SPACE");
               if (nodeDec != null)
               {
                  try
                  {
                     // The Space chart follows the Bar steps: a missing min string skips the tab,
                     // and tolerance and warning limits are set only when present. It gets no
                     // mean.
                     if (_scanresult.Space.MinString == null)
                        throw new Exception("Not available");

                     fMin = _scanresult.Space.Min;
                     fMax = _scanresult.Space.Max;
                     fMinTenor = (float)(_scanresult.Space.MinTolerance);
                     fMaxTenor = (float)(_scanresult.Space.MaxTolerance);

                     metricDeviationSpace.ValueMin = fMin;
                     metricDeviationSpace.ValueMax = fMax;

                     if (!string.IsNullOrEmpty(_scanresult.Space.MinToleranceStr))
                     {
                        metricDeviationSpace.ErrorMin = fMinTenor;
                     }

                     if (!string.IsNullOrEmpty(_scanresult.Space.MaxToleranceStr))
                     {
                        metricDeviationSpace.ErrorMax = fMaxTenor;
                     }


                     try
                     {
                        iMetricBase = int.Parse(nodeDec.Attributes["VALUEBASE"].Value);
                        fWarningMin = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMIN"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;
                        fWarningMax = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMAX"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;

                        if (fWarningMin != 0)
                           metricDeviationSpace.WarningMin = fWarningMin;
                        if (fWarningMax != 0)
                           metricDeviationSpace.WarningMax = fWarningMax;
                     }
                     catch
                     {
                     }


                     string valueLabel = "Space:";
                     Localizator.Translate("SymbolResult.Text.Space", ref valueLabel);

                     StringBuilder deviationStrBuilder = new StringBuilder();
                     deviationStrBuilder.Append(valueLabel);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append(strDeviation);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append("[" + _scanresult.Space.UnitString + "] ");
                     metricDeviationSpace.Unit = _scanresult.Space.UnitString;
                     if (_scanresult.Space.IsGraded)
                     {
                        deviationStrBuilder.Append(strGrade);
                        deviationStrBuilder.Append(" ");
                        metricDeviationSpace.GradeText = _scanresult.Space.GradeStr;
                     }

                     metricDeviationSpace.Text = deviationStrBuilder.ToString();
                     metricDeviationSpace.IsDeviationError = _scanresult.Space.IsError;


                     TabPage page = new TabPage();
                     page.Name = "metricDeviationSpace";
                     page.Text = "Space";
                     valueString = page.Text;
                     Localizator.Translate("SymbolResult.Text.Space", ref valueString);
                     page.Text = valueString;

                     page.Controls.Add(metricDeviationSpace);
                     tabControlDeviation.TabPages.Add(page);
                     metricDeviationSpace.Dock = DockStyle.Fill;
                  }
                  catch (Exception)
                  {
                  }
               }
               nodeDec = resultFileNode.SelectSingleNode("EVALUE");
               if (nodeDec != null)
               {
                  try
                  {
                     // The E-Value chart follows the Space steps.
                     if (_scanresult.EValue.MinString == null)
                        throw new Exception("Not available");

                     fMin = _scanresult.EValue.Min;
                     fMax = _scanresult.EValue.Max;
                     fMinTenor = (float)(_scanresult.EValue.MinTolerance);
                     fMaxTenor = (float)(_scanresult.EValue.MaxTolerance);

                     metricDeviationEValue.ValueMin = fMin;
                     metricDeviationEValue.ValueMax = fMax;

                     if (!string.IsNullOrEmpty(_scanresult.EValue.MinToleranceStr))
                     {
                        metricDeviationEValue.ErrorMin = fMinTenor;
                     }

                     if (!string.IsNullOrEmpty(_scanresult.EValue.MaxToleranceStr))
                     {
                        metricDeviationEValue.ErrorMax = fMaxTenor;
                     }

                     try
                     {
                        iMetricBase = int.Parse(nodeDec.Attributes["VALUEBASE"].Value);
                        fWarningMin = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMIN"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;
                        fWarningMax = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMAX"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;

                        if (fWarningMin != 0)
                           metricDeviationEValue.WarningMin = fWarningMin;
                        if (fWarningMax != 0)
                           metricDeviationEValue.WarningMax = fWarningMax;
                     }
                     catch
                     {
                     }


                     string valueLabel = "E-Value:";
                     Localizator.Translate("SymbolResult.Text.EValue", ref valueLabel);

                     StringBuilder deviationStrBuilder = new StringBuilder();
                     deviationStrBuilder.Append(valueLabel);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append(strDeviation);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append("[" + _scanresult.EValue.UnitString + "] ");
                     metricDeviationEValue.Unit = _scanresult.EValue.UnitString;
                     if (_scanresult.EValue.IsGraded)
                     {

                        deviationStrBuilder.Append(strGrade);
                        deviationStrBuilder.Append(" ");
                        metricDeviationEValue.GradeText = _scanresult.EValue.GradeStr;
                     }
                     metricDeviationEValue.Text = deviationStrBuilder.ToString();
                     metricDeviationEValue.IsDeviationError = _scanresult.EValue.IsError;


                     TabPage page = new TabPage();
                     page.Name = "metricDeviationEValue";
                     page.Text = "EValue";
                     valueString = page.Text;
                     Localizator.Translate("SymbolResult.Text.EValue", ref valueString);
                     page.Text = valueString; 
                     page.Controls.Add(metricDeviationEValue);
                     tabControlDeviation.TabPages.Add(page);
                     metricDeviationEValue.Dock = DockStyle.Fill;
                  }
                  catch (Exception)
                  {
                  }
               }

               nodeDec = resultFileNode.SelectSingleNode("PVALUE");
               if (nodeDec != null)
               {
                  try
                  {
                     // The P-Value chart follows the Space steps.
                     if (_scanresult.PValue.MinString == null)
                        throw new Exception("Not available");

                     fMin = _scanresult.PValue.Min;
                     fMax = _scanresult.PValue.Max;
                     fMinTenor = (float)(_scanresult.PValue.MinTolerance);
                     fMaxTenor = (float)(_scanresult.PValue.MaxTolerance);

                     metricDeviationPValue.ValueMin = fMin;
                     metricDeviationPValue.ValueMax = fMax;

                     if (!string.IsNullOrEmpty(_scanresult.PValue.MinToleranceStr))
                     {
                        metricDeviationPValue.ErrorMin = fMinTenor;
                     }

                     if (!string.IsNullOrEmpty(_scanresult.PValue.MaxToleranceStr))
                     {
                        metricDeviationPValue.ErrorMax = fMaxTenor;
                     }
                     try
                     {

                        iMetricBase = int.Parse(nodeDec.Attributes["VALUEBASE"].Value);
                        fWarningMin = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMIN"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;
                        fWarningMax = (int)(float.Parse(nodeDec.SelectSingleNode("NORM").Attributes["WARNMAX"].Value, Verifier.SymbolResult.ResultNode.Culture)) / iMetricBase;
                        if (fWarningMin != 0)
                           metricDeviationPValue.WarningMin = fWarningMin;
                        if (fWarningMax != 0)
                           metricDeviationPValue.WarningMax = fWarningMax;
                     }
                     catch
                     {
                     }



                     string valueLabel = "P-Value:";
                     Localizator.Translate("SymbolResult.Text.PValue", ref valueLabel);

                     StringBuilder deviationStrBuilder = new StringBuilder();
                     deviationStrBuilder.Append(valueLabel);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append(strDeviation);
                     deviationStrBuilder.Append(" ");
                     deviationStrBuilder.Append("[" + _scanresult.PValue.UnitString + "] ");
                     metricDeviationPValue.Unit = _scanresult.PValue.UnitString;

                     if (_scanresult.PValue.IsGraded)
                     {

                        deviationStrBuilder.Append(strGrade);
                        deviationStrBuilder.Append(" ");
                        metricDeviationPValue.GradeText = _scanresult.PValue.GradeStr;
                     }

                     metricDeviationPValue.Text = deviationStrBuilder.ToString();
                     metricDeviationPValue.IsDeviationError = _scanresult.PValue.IsError;


                     TabPage page = new TabPage();
                     page.Name = "metricDeviationPValue";
                     page.Text = "PValue";
                     valueString = page.Text;
                     Localizator.Translate("SymbolResult.Text.PValue", ref valueString);
                     page.Text = valueString; 
                     page.Controls.Add(metricDeviationPValue);
                     tabControlDeviation.TabPages.Add(page);
                     metricDeviationPValue.Dock = DockStyle.Fill;
                  }
                  catch (Exception)
                  {
                  }
               }

               // Bar and Space share one scale: the larger maximum and the smaller minimum of the
               // two. E-Value and P-Value share a scale in the same way. This keeps charts that
               // are compared side by side on the same range.
               float minScale;
               float maxScale;

               minScale = Math.Max(metricDeviationBar.ShownRegionMax, metricDeviationSpace.ShownRegionMax);
               if (minScale != metricDeviationBar.ShownRegionMax)
               {
                  metricDeviationBar.ShownRegionMax = minScale;
               }
               if (minScale != metricDeviationSpace.ShownRegionMax)
               {
                  metricDeviationSpace.ShownRegionMax = minScale;
               }

               // Example: Bar shown from 0 to 20 and Space from −5 to 15 both end up shown from −5
               // to 20.
               minScale = Math.Min(metricDeviationBar.ShownRegionMin, metricDeviationSpace.ShownRegionMin);
               if (minScale != metricDeviationBar.ShownRegionMin)
               {
                  metricDeviationBar.ShownRegionMin = minScale;
               }
               if (minScale != metricDeviationSpace.ShownRegionMin)
               {
                  metricDeviationSpace.ShownRegionMin = minScale;
               }

               // The E-Value and P-Value charts are aligned the same way, maximum first and then
               // minimum.
               minScale = Math.Max(metricDeviationEValue.ShownRegionMax, metricDeviationPValue.ShownRegionMax);
               if (minScale != metricDeviationEValue.ShownRegionMax)
               {
                  metricDeviationEValue.ShownRegionMax = minScale;
               }
               if (minScale != metricDeviationPValue.ShownRegionMax)
               {
                  metricDeviationPValue.ShownRegionMax = minScale;
               }

               minScale = Math.Min(metricDeviationEValue.ShownRegionMin, metricDeviationPValue.ShownRegionMin);
               if (minScale != metricDeviationEValue.ShownRegionMin)
               {
                  metricDeviationEValue.ShownRegionMin = minScale;
               }
               if (minScale != metricDeviationPValue.ShownRegionMin)
               {
                  metricDeviationPValue.ShownRegionMin = minScale;
               }
            }



            try
            {
               bool draw = true;
               // The SRP grading tab is added only once, keyed by its name, and is selected when
               // added.
               if (draw && _scanresult != null && !tabControlDeviation.TabPages.ContainsKey("GradingTabpage"))
               {
                  // The grading tab is rebuilt whenever the removal loop above has cleared it. It
                  // survives only a load without an XML result, because the loop then does not
                  // run.
                  srpgradingCtrl.Light = _scanresult.StatusLight;


                  valueString = "";
                  // The name of NoDecode is the starting text passed by reference to the
                  // translation.
                  string light = ResultLights.NoDecode.ToString();
                  // Only Green, Amber and Red have their own translated word. Every other status
                  // is shown as Fail. The SRP class is appended for every status except Red.
                  if (_scanresult.StatusLight == ResultLights.Good || _scanresult.StatusLight == ResultLights.Warning || _scanresult.StatusLight == ResultLights.Fail)
                  {
                     Localizator.Translate("SymbolResult.Text.Light." + _scanresult.StatusLight.ToString(), ref light);
                  }
                  else
                  {
                     Localizator.Translate("SymbolResult.Text.Light.Fail", ref light);
                  }
                  // Example: a Good result with SRP class "3.5" gives the translated Good word, a
                  // space and "3.5".
                  valueString = valueString + light + " ";
                  if (_scanresult.StatusLight != ResultLights.Fail)
                  {
                     valueString += _scanresult.ScanReflectanceProfileClass;
                  }

                  srpgradingCtrl.Content = valueString;

                  if (!string.IsNullOrEmpty(_scanresult.ProfileName))
                  {
                     // A missing profile name leaves the control's previous value in place.
                     srpgradingCtrl.ProfileName = _scanresult.ProfileName;
                  }

                  try
                  {
                     // If Administrative is null, the access throws and the surrounding catch just
                     // skips the order number.
                     if (!string.IsNullOrEmpty(OwnerDocument.Administrative.Ordernumber))
                     {
                        srpgradingCtrl.OrderNumber = OwnerDocument.Administrative.Ordernumber;
                     }
                  }
                  catch
                  {
                  }

                  TabPage page = new TabPage();
                  page.Name = "GradingTabpage";
                  page.Text = Localizator.Translate("SymbolResult.Text.ScanReflectanceProfileClass", "SRP Class");
                  page.Controls.Add(srpgradingCtrl);
                  tabControlDeviation.TabPages.Add(page);
                  srpgradingCtrl.Dock = DockStyle.Fill;

                  tabControlDeviation.SelectedTab = page;
               }
            }
            catch (Exception)
            {
            }

            // The comment tab and its GS1 flag are refreshed on every full load with a result.
            ReloadComment();

            ReloadAdministrativeData();

            try
            {
               // The histogram tab is left out for this symbology and for results without
               // traditional detail.
               if (_scanresult != null && _scanresult.TraditionalDetail != null && _scanresult.Symbology != Symbologies.MeasurementProgram)
               {
                  // The histogram is set to deviation type "B" and reloaded before its page is
                  // added.
                  histogramm.ScanResult = _scanresult;
                  histogramm.DeviationType = "B";
                  histogramm.Reload();
                  TabPage page = new TabPage();
                  page.Name = "HistogramTabpage";
                  page.Text = "Histogram";
                  valueString = page.Text;
                  Localizator.Translate("SymbolResult.Text.Histogram", ref valueString);
                  page.Text = valueString; 
                  page.Controls.Add(histogramm);
                  tabControlDeviation.TabPages.Add(page);
                  histogramm.Dock = DockStyle.Fill;
               }



            }
            catch (Exception)
            {
            }

            try
            {
               if (_scanresult != null)
               {
                  bool isError = false;
                  // CreateADBInfo sets isError only when it returns text. Otherwise the default of
                  // false stays.
                  string adbInfo = CreateADBInfo(ref isError);

                  if (!string.IsNullOrEmpty(adbInfo))
                  {
                     // The ADB tab is added only once. It is added after the grading tab, so when
                     // both are new the ADB tab ends up selected.
                     if (!tabControlDeviation.TabPages.ContainsKey("ADBTabpage"))
                     {
                        articleDatabaseInfo.IsError = isError;
                        articleDatabaseInfo.Content = adbInfo;
                        articleDatabaseInfo.Titel = Localizator.Translate("SymbolResult.Text.ADB", "Database (ADB)");
                        TabPage page = new TabPage();
                        page.Name = "ADBTabpage";
                        page.Text = articleDatabaseInfo.Titel;
                        page.Controls.Add(articleDatabaseInfo);
                        tabControlDeviation.TabPages.Add(page);
                        articleDatabaseInfo.Dock = DockStyle.Fill;
                        tabControlDeviation.SelectedTab = page;
                     }
                  }
               }
            }
            catch (Exception)
            {
            }



         }
         this.Show();
      }

      /// <summary>
      /// The comment tab is always at index 2, after the traditional and error tabs. It is added
      /// when a comment exists and the tab count is 2 or less, and removed when there is no
      /// comment.
      /// </summary>
      void ReloadComment()
      {

         // When the document has comment data, the comment control is refreshed and its tab is
         // either added or retitled.
         if (OwnerDocument != null && OwnerDocument.Comment != null)
         {
            userComments.Comment = OwnerDocument.Comment;
            // _scanresult must be set before this call, because the GS1 check reads its symbology.
            userComments.IsGS1Code = Functions.IsGS1Code(_scanresult.Symbology);
            userComments.Reload();
            
            // The designer creates two tabs, so a count of 2 or less means the comment tab is not
            // there yet.
            if (tabControlTraditionalandError.TabCount <= 2)
            {
               TabPage tabPageComment = new TabPage();
               tabPageComment.Name = "commentTabPage";
               tabPageComment.Text = "User Comment";
               string cv = tabPageComment.Text;
               Localizator.Translate("SymbolResult.Text.UserComment", ref cv);
               tabPageComment.Text = cv;
               tabPageComment.Controls.Add(userComments);
               tabControlTraditionalandError.TabPages.Add(tabPageComment);
               userComments.Dock = DockStyle.Fill;
            }
            else
            {
               string typeStr = "User Comment";
               Localizator.Translate("SymbolResult.Text.UserComment", ref typeStr);
               // When the tab already exists, only its caption is translated again.
               tabControlTraditionalandError.TabPages[2].Text = typeStr;
            }

         }
         else
         {
            if (tabControlTraditionalandError.TabCount > 2)
            {
               TabPage page = tabControlTraditionalandError.TabPages[2];
               tabControlTraditionalandError.TabPages.Remove(page);
               // The comment control is detached before its page is disposed, so it can be shown again later.
               page.Controls.Remove(userComments);
               page.Dispose();
            }
         }
      }
    



      /// <summary>
      /// Sets the caption to the document title and puts the not-saved symbol in front when the
      /// document reports changes. Any exception in the check leaves the plain title.
      /// </summary>
      private void ReloadTitel()
      {
         if (OwnerDocument != null)
         {
            labelCaption.Text = OwnerDocument.Title;
         }

         try
         {
            bool hasBeenModified = false;
            // Only the modified flag is used here. The returned file name is ignored. Errors leave
            // the plain title.
            Single2DTextView.CreateFileNameString(OwnerDocument, ref hasBeenModified);
            if (hasBeenModified)
            {
               // Example: a changed document titled "scan.tws" shows the symbol directly in front
               // of "scan.tws".
               labelCaption.Text = BasicFunctions.NotSavedSymbol + labelCaption.Text;    
            }

         }
         catch
         { }
      }

      private void ReloadAdministrativeData()
      {

      }
      #endregion // IView Members

      /// <summary>
      /// The event subscriptions are removed first, while OwnerDocument is still set. Then the
      /// designer container, the bitmap and the graph controls are released.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (OwnerDocument != null)
            {
               // Unsubscribing uses new delegates for the same methods, which removes the handlers
               // added in Load.
               OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
               OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
               OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
               // With OwnerDocument cleared, a second Dispose skips the unsubscription, and event
               // arguments for any document no longer match in the handlers.
               OwnerDocument = null; 
            }

            if (components != null)
            {
               components.Dispose();
            }

            // The view drops the scan result it was showing, which the document owns, and
            // disposes the capture bitmap and the graph and histogram controls.
            _scanresult = null;


            if (_memoryImage != null)
            {
               _memoryImage.Dispose();
            }
            _memoryImage = null;

            

            if (reflectanceGraph != null)
               reflectanceGraph.Dispose();
            reflectanceGraph = null;

            if (histogramm != null)
               histogramm.Dispose();
            histogramm = null;
         }
         base.Dispose(disposing);
      }



      #region Component Designer generated code

      /// <summary>
      /// Creates the controls at their designer sizes, which the constructor later scales. Only the
      /// controls added here to panelView are visible at first. The charts, lists, error list,
      /// detail, comment and ADB controls created here are placed onto tab pages by Reload and
      /// ReloadComment.
      /// </summary>
      private void InitializeComponent()
      {
         this.labelScanReflectanceProfileClass = new System.Windows.Forms.Label();
         this.labelSelectedGrade = new System.Windows.Forms.Label();
         this.listViewIXRORIO = new System.Windows.Forms.ListView();
         this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderMinMax = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderGrade = new System.Windows.Forms.ColumnHeader();
         this.listViewSize = new System.Windows.Forms.ListView();
         this.columnHeaderSizeName = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderSizeLeftValue = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderSizeValue = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderSizeMinMax = new System.Windows.Forms.ColumnHeader();
         this.columnHeaderSizGrade = new System.Windows.Forms.ColumnHeader();
         this.textScanReflectanceProfileClass = new System.Windows.Forms.Label();
         this.textSelectedGrade = new System.Windows.Forms.Label();
         this.histogramm = new Verifier.Controls.Histogramm();
         this.tabControlTraditionalandError = new System.Windows.Forms.TabControl();
         this.tabPageTraditionalTable = new System.Windows.Forms.TabPage();
         this.tabPageError = new System.Windows.Forms.TabPage();
         this.tabControlDeviation = new System.Windows.Forms.TabControl();
         this.panel1 = new System.Windows.Forms.Panel();
         this.panelView = new System.Windows.Forms.Panel();
         this.symbologyContent = new Verifier.Controls.SymbologyAndContent();
         this.reflectanceGraph = new Verifier.Controls.ReflectanceGraphics();
         this.evaluationgradeDecodability = new Verifier.Controls.EvaluationGrade();
         this.textSymbol = new System.Windows.Forms.Label();
         this.evaluationgradeDefects = new Verifier.Controls.EvaluationGrade();
         this.evaluationgradeRminRmax = new Verifier.Controls.EvaluationGrade();
         this.evaluationgradeModulation = new Verifier.Controls.EvaluationGrade();
         this.evaluationgradeMinimumEdgeContrast = new Verifier.Controls.EvaluationGrade();
         this.evaluationgradeDecode = new Verifier.Controls.EvaluationGrade();
         this.evaluationgradeSymbolcontrast = new Verifier.Controls.EvaluationGrade();
         this.labelCaption = new System.Windows.Forms.Label();
         this.metricDeviationBar = new Verifier.Controls.MetricDeviation();
         this.metricDeviationSpace = new Verifier.Controls.MetricDeviation();
         this.valuationErrors = new Verifier.Controls.ErrorList();
         this.articleDatabaseInfo = new Verifier.Controls.TextContent();
         this.srpgradingCtrl = new Verifier.Controls.SRPGradeControl();
         this.userComments = new Verifier.Controls.UserComment();
         this.traditionalDetail1 = new Verifier.Controls.TraditionalDetail();
         this.metricDeviationEValue = new Verifier.Controls.MetricDeviation();
         this.metricDeviationPValue = new Verifier.Controls.MetricDeviation();
         this.tabControlTraditionalandError.SuspendLayout();
         this.panel1.SuspendLayout();
         this.panelView.SuspendLayout();
         this.SuspendLayout();
         // 
         // labelScanReflectanceProfileClass
         // 
         this.labelScanReflectanceProfileClass.BackColor = System.Drawing.Color.PaleTurquoise;
         this.labelScanReflectanceProfileClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelScanReflectanceProfileClass.Location = new System.Drawing.Point(3, 59);
         this.labelScanReflectanceProfileClass.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
         this.labelScanReflectanceProfileClass.Name = "labelScanReflectanceProfileClass";
         this.labelScanReflectanceProfileClass.Size = new System.Drawing.Size(182, 30);
         this.labelScanReflectanceProfileClass.TabIndex = 2;
         this.labelScanReflectanceProfileClass.Text = "SRP Grade:";
         this.labelScanReflectanceProfileClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // labelSelectedGrade
         // 
         this.labelSelectedGrade.BackColor = System.Drawing.Color.PaleTurquoise;
         this.labelSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelSelectedGrade.Location = new System.Drawing.Point(3, 89);
         this.labelSelectedGrade.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
         this.labelSelectedGrade.Name = "labelSelectedGrade";
         this.labelSelectedGrade.Size = new System.Drawing.Size(182, 30);
         this.labelSelectedGrade.TabIndex = 4;
         this.labelSelectedGrade.Text = "Selected Grade:";
         this.labelSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // listViewIXRORIO
         // 
         this.listViewIXRORIO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue,
            this.columnHeaderMinMax,
            this.columnHeaderGrade});
         this.listViewIXRORIO.FullRowSelect = true;
         this.listViewIXRORIO.GridLines = true;
         this.listViewIXRORIO.Location = new System.Drawing.Point(234, 195);
         this.listViewIXRORIO.Name = "listViewIXRORIO";
         this.listViewIXRORIO.Size = new System.Drawing.Size(248, 185);
         this.listViewIXRORIO.TabIndex = 15;
         this.listViewIXRORIO.UseCompatibleStateImageBehavior = false;
         this.listViewIXRORIO.View = System.Windows.Forms.View.Details;
         // 
         // columnHeaderName
         // 
         this.columnHeaderName.Text = "Optional Parameters";
         this.columnHeaderName.Width = 75;
         // 
         // columnHeaderValue
         // 
         this.columnHeaderValue.Text = "Value";
         this.columnHeaderValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderValue.Width = 56;
         // 
         // columnHeaderMinMax
         // 
         this.columnHeaderMinMax.Text = "MIN/MAX";
         this.columnHeaderMinMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderMinMax.Width = 56;
         // 
         // columnHeaderGrade
         // 
         this.columnHeaderGrade.Text = "Grade";
         this.columnHeaderGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderGrade.Width = 29;
         // 
         // listViewSize
         // 
         this.listViewSize.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSizeName,
            this.columnHeaderSizeLeftValue,
            this.columnHeaderSizeValue,
            this.columnHeaderSizeMinMax,
            this.columnHeaderSizGrade});
         this.listViewSize.FullRowSelect = true;
         this.listViewSize.GridLines = true;
         this.listViewSize.Location = new System.Drawing.Point(488, 195);
         this.listViewSize.Name = "listViewSize";
         this.listViewSize.Size = new System.Drawing.Size(268, 185);
         this.listViewSize.TabIndex = 16;
         this.listViewSize.UseCompatibleStateImageBehavior = false;
         this.listViewSize.View = System.Windows.Forms.View.Details;
         // 
         // columnHeaderSizeName
         // 
         this.columnHeaderSizeName.Text = "Optional Parameters";
         this.columnHeaderSizeName.Width = 75;
         // 
         // columnHeaderSizeLeftValue
         // 
         this.columnHeaderSizeLeftValue.Text = "Value";
         this.columnHeaderSizeLeftValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderSizeLeftValue.Width = 38;
         // 
         // columnHeaderSizeValue
         // 
         this.columnHeaderSizeValue.Text = "Value";
         this.columnHeaderSizeValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderSizeValue.Width = 41;
         // 
         // columnHeaderSizeMinMax
         // 
         this.columnHeaderSizeMinMax.Text = "MIN/MAX";
         this.columnHeaderSizeMinMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderSizeMinMax.Width = 55;
         // 
         // columnHeaderSizGrade
         // 
         this.columnHeaderSizGrade.Text = "Grade";
         this.columnHeaderSizGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.columnHeaderSizGrade.Width = 29;
         // 
         // textScanReflectanceProfileClass
         // 
         this.textScanReflectanceProfileClass.BackColor = System.Drawing.Color.PaleTurquoise;
         this.textScanReflectanceProfileClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textScanReflectanceProfileClass.Location = new System.Drawing.Point(185, 58);
         this.textScanReflectanceProfileClass.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.textScanReflectanceProfileClass.Name = "textScanReflectanceProfileClass";
         this.textScanReflectanceProfileClass.Size = new System.Drawing.Size(41, 30);
         this.textScanReflectanceProfileClass.TabIndex = 3;
         this.textScanReflectanceProfileClass.Text = "##";
         this.textScanReflectanceProfileClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // textSelectedGrade
         // 
         this.textSelectedGrade.BackColor = System.Drawing.Color.PaleTurquoise;
         this.textSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textSelectedGrade.Location = new System.Drawing.Point(185, 88);
         this.textSelectedGrade.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.textSelectedGrade.Name = "textSelectedGrade";
         this.textSelectedGrade.Size = new System.Drawing.Size(41, 30);
         this.textSelectedGrade.TabIndex = 5;
         this.textSelectedGrade.Text = "##";
         this.textSelectedGrade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // histogramm
         // 
         this.histogramm.DeviationType = "";
         this.histogramm.Location = new System.Drawing.Point(0, 0);
         this.histogramm.Name = "histogramm";
         this.histogramm.ScanResult = null;
         this.histogramm.Size = new System.Drawing.Size(251, 47);
         this.histogramm.TabIndex = 10;
         // 
         // tabControlTraditionalandError
         // 
         this.tabControlTraditionalandError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.tabControlTraditionalandError.Controls.Add(this.tabPageTraditionalTable);
         this.tabControlTraditionalandError.Controls.Add(this.tabPageError);
         this.tabControlTraditionalandError.Location = new System.Drawing.Point(762, 37);
         this.tabControlTraditionalandError.Name = "tabControlTraditionalandError";
         this.tabControlTraditionalandError.SelectedIndex = 0;
         this.tabControlTraditionalandError.Size = new System.Drawing.Size(226, 563);
         this.tabControlTraditionalandError.TabIndex = 17;
         // 
         // tabPageTraditionalTable
         // 
         this.tabPageTraditionalTable.BackColor = System.Drawing.Color.Ivory;
         this.tabPageTraditionalTable.Location = new System.Drawing.Point(4, 22);
         this.tabPageTraditionalTable.Name = "tabPageTraditionalTable";
         this.tabPageTraditionalTable.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageTraditionalTable.Size = new System.Drawing.Size(218, 537);
         this.tabPageTraditionalTable.TabIndex = 12;
         this.tabPageTraditionalTable.Text = "Traditional Table";
         // 
         // tabPageError
         // 
         this.tabPageError.BackColor = System.Drawing.Color.Ivory;
         this.tabPageError.Location = new System.Drawing.Point(4, 22);
         this.tabPageError.Name = "tabPageError";
         this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageError.Size = new System.Drawing.Size(218, 537);
         this.tabPageError.TabIndex = 13;
         this.tabPageError.Text = "Error";
         // 
         // tabControlDeviation
         // 
         this.tabControlDeviation.Location = new System.Drawing.Point(235, 37);
         this.tabControlDeviation.Name = "tabControlDeviation";
         this.tabControlDeviation.SelectedIndex = 0;
         this.tabControlDeviation.Size = new System.Drawing.Size(524, 154);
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
         this.panel1.Size = new System.Drawing.Size(994, 606);
         this.panel1.TabIndex = 15;
         // 
         // panelView
         // 
         this.panelView.AutoScroll = true;
         this.panelView.BackColor = System.Drawing.SystemColors.Control;
         this.panelView.Controls.Add(this.symbologyContent);
         this.panelView.Controls.Add(this.reflectanceGraph);
         this.panelView.Controls.Add(this.tabControlDeviation);
         this.panelView.Controls.Add(this.tabControlTraditionalandError);
         this.panelView.Controls.Add(this.textSelectedGrade);
         this.panelView.Controls.Add(this.textScanReflectanceProfileClass);
         this.panelView.Controls.Add(this.listViewSize);
         this.panelView.Controls.Add(this.listViewIXRORIO);
         this.panelView.Controls.Add(this.evaluationgradeDecodability);
         this.panelView.Controls.Add(this.textSymbol);
         this.panelView.Controls.Add(this.evaluationgradeDefects);
         this.panelView.Controls.Add(this.evaluationgradeRminRmax);
         this.panelView.Controls.Add(this.evaluationgradeModulation);
         this.panelView.Controls.Add(this.evaluationgradeMinimumEdgeContrast);
         this.panelView.Controls.Add(this.labelScanReflectanceProfileClass);
         this.panelView.Controls.Add(this.evaluationgradeDecode);
         this.panelView.Controls.Add(this.evaluationgradeSymbolcontrast);
         this.panelView.Controls.Add(this.labelSelectedGrade);
         this.panelView.Location = new System.Drawing.Point(0, 0);
         this.panelView.MinimumSize = new System.Drawing.Size(965, 527);
         this.panelView.Name = "panelView";
         this.panelView.Size = new System.Drawing.Size(991, 603);
         this.panelView.TabIndex = 0;
         // 
         // symbologyContent
         // 
         this.symbologyContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.symbologyContent.BackColor = System.Drawing.SystemColors.Control;
         this.symbologyContent.Location = new System.Drawing.Point(235, 3);
         this.symbologyContent.Name = "symbologyContent";
         this.symbologyContent.ScanResult = null;
         this.symbologyContent.Size = new System.Drawing.Size(754, 28);
         this.symbologyContent.TabIndex = 21;
         // 
         // reflectanceGraph
         // 
         this.reflectanceGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
         this.reflectanceGraph.BarCount = 0;
         this.reflectanceGraph.EdgePoints = null;
         this.reflectanceGraph.Location = new System.Drawing.Point(7, 386);
         this.reflectanceGraph.MinimumSize = new System.Drawing.Size(150, 100);
         this.reflectanceGraph.Name = "reflectanceGraph";
         this.reflectanceGraph.ScanPoints = null;
         this.reflectanceGraph.Size = new System.Drawing.Size(750, 210);
         this.reflectanceGraph.Symbology = Verifier.SymbolResult.Symbologies.Code_UPCA;
         this.reflectanceGraph.TabIndex = 20;
         this.reflectanceGraph.TotalLenth = 0F;
         this.reflectanceGraph.XFactor = 0.008F;
         this.reflectanceGraph.Zoomed = true;
         // 
         // evaluationgradeDecodability
         // 
         this.evaluationgradeDecodability.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeDecodability.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.evaluationgradeDecodability.AxisVisible = false;
         this.evaluationgradeDecodability.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeDecodability.Location = new System.Drawing.Point(3, 346);
         this.evaluationgradeDecodability.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeDecodability.Name = "evaluationgradeDecodability";
         this.evaluationgradeDecodability.Size = new System.Drawing.Size(225, 30);
         this.evaluationgradeDecodability.TabIndex = 12;
         this.evaluationgradeDecodability.TextVisible = true;
         // 
         // textSymbol
         // 
         this.textSymbol.BackColor = System.Drawing.Color.Pink;
         this.textSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textSymbol.ForeColor = System.Drawing.Color.Blue;
         this.textSymbol.Location = new System.Drawing.Point(3, 3);
         this.textSymbol.Name = "textSymbol";
         this.textSymbol.Size = new System.Drawing.Size(222, 55);
         this.textSymbol.TabIndex = 1;
         this.textSymbol.Text = "##";
         this.textSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // evaluationgradeDefects
         // 
         this.evaluationgradeDefects.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeDefects.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.evaluationgradeDefects.AxisVisible = false;
         this.evaluationgradeDefects.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeDefects.Location = new System.Drawing.Point(3, 313);
         this.evaluationgradeDefects.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeDefects.Name = "evaluationgradeDefects";
         this.evaluationgradeDefects.Size = new System.Drawing.Size(225, 30);
         this.evaluationgradeDefects.TabIndex = 11;
         this.evaluationgradeDefects.TextVisible = true;
         // 
         // evaluationgradeRminRmax
         // 
         this.evaluationgradeRminRmax.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeRminRmax.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.evaluationgradeRminRmax.AxisVisible = false;
         this.evaluationgradeRminRmax.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeRminRmax.Location = new System.Drawing.Point(3, 280);
         this.evaluationgradeRminRmax.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeRminRmax.Name = "evaluationgradeRminRmax";
         this.evaluationgradeRminRmax.Size = new System.Drawing.Size(225, 30);
         this.evaluationgradeRminRmax.TabIndex = 10;
         this.evaluationgradeRminRmax.TextVisible = true;
         // 
         // evaluationgradeModulation
         // 
         this.evaluationgradeModulation.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeModulation.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.evaluationgradeModulation.AxisVisible = false;
         this.evaluationgradeModulation.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeModulation.Location = new System.Drawing.Point(3, 247);
         this.evaluationgradeModulation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeModulation.Name = "evaluationgradeModulation";
         this.evaluationgradeModulation.Size = new System.Drawing.Size(225, 30);
         this.evaluationgradeModulation.TabIndex = 9;
         this.evaluationgradeModulation.TextVisible = true;
         // 
         // evaluationgradeMinimumEdgeContrast
         // 
         this.evaluationgradeMinimumEdgeContrast.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeMinimumEdgeContrast.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.evaluationgradeMinimumEdgeContrast.AxisVisible = false;
         this.evaluationgradeMinimumEdgeContrast.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeMinimumEdgeContrast.Location = new System.Drawing.Point(3, 214);
         this.evaluationgradeMinimumEdgeContrast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeMinimumEdgeContrast.Name = "evaluationgradeMinimumEdgeContrast";
         this.evaluationgradeMinimumEdgeContrast.Size = new System.Drawing.Size(225, 30);
         this.evaluationgradeMinimumEdgeContrast.TabIndex = 8;
         this.evaluationgradeMinimumEdgeContrast.TextVisible = true;
         // 
         // evaluationgradeDecode
         // 
         this.evaluationgradeDecode.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeDecode.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.evaluationgradeDecode.AxisVisible = true;
         this.evaluationgradeDecode.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeDecode.Location = new System.Drawing.Point(3, 121);
         this.evaluationgradeDecode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeDecode.Name = "evaluationgradeDecode";
         this.evaluationgradeDecode.Size = new System.Drawing.Size(225, 57);
         this.evaluationgradeDecode.TabIndex = 6;
         this.evaluationgradeDecode.TextVisible = true;
         // 
         // evaluationgradeSymbolcontrast
         // 
         this.evaluationgradeSymbolcontrast.AxisColor = System.Drawing.Color.Black;
         this.evaluationgradeSymbolcontrast.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.evaluationgradeSymbolcontrast.AxisVisible = false;
         this.evaluationgradeSymbolcontrast.BackColor = System.Drawing.SystemColors.Control;
         this.evaluationgradeSymbolcontrast.Location = new System.Drawing.Point(3, 181);
         this.evaluationgradeSymbolcontrast.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.evaluationgradeSymbolcontrast.Name = "evaluationgradeSymbolcontrast";
         this.evaluationgradeSymbolcontrast.Size = new System.Drawing.Size(225, 30);
         this.evaluationgradeSymbolcontrast.TabIndex = 7;
         this.evaluationgradeSymbolcontrast.TextVisible = true;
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
         this.labelCaption.Size = new System.Drawing.Size(991, 24);
         this.labelCaption.TabIndex = 0;
         this.labelCaption.Text = "##";
         // 
         // metricDeviationBar
         // 
         this.metricDeviationBar.AxisColor = System.Drawing.Color.Black;
         this.metricDeviationBar.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.metricDeviationBar.BackColor = System.Drawing.SystemColors.Control;
         this.metricDeviationBar.BarMargin = 0F;
         this.metricDeviationBar.LineLabelRate = 50;
         this.metricDeviationBar.LineRate = 10;
         this.metricDeviationBar.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
         this.metricDeviationBar.Location = new System.Drawing.Point(240, 58);
         this.metricDeviationBar.Name = "metricDeviationBar";
         this.metricDeviationBar.Size = new System.Drawing.Size(272, 79);
         this.metricDeviationBar.TabIndex = 21;
         this.metricDeviationBar.Unit = "";
         this.metricDeviationBar.ValueMax = 20F;
         this.metricDeviationBar.ValueMin = 0F;
         // 
         // metricDeviationSpace
         // 
         this.metricDeviationSpace.AxisColor = System.Drawing.Color.Black;
         this.metricDeviationSpace.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
         this.metricDeviationSpace.BackColor = System.Drawing.SystemColors.Control;
         this.metricDeviationSpace.BarMargin = 0F;
         this.metricDeviationSpace.LineLabelRate = 50;
         this.metricDeviationSpace.LineRate = 10;
         this.metricDeviationSpace.LineType = Verifier.Controls.MetricDeviation.ScaleLineType.Top;
         this.metricDeviationSpace.Location = new System.Drawing.Point(240, 58);
         this.metricDeviationSpace.Name = "metricDeviationSpace";
         this.metricDeviationSpace.Size = new System.Drawing.Size(272, 79);
         this.metricDeviationSpace.TabIndex = 65;
         this.metricDeviationSpace.Unit = "";
         this.metricDeviationSpace.ValueMax = 20F;
         this.metricDeviationSpace.ValueMin = 0F;
         // 
         // valuationErrors
         // 
         this.valuationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.valuationErrors.BackColor = System.Drawing.Color.Ivory;
         this.valuationErrors.Cursor = System.Windows.Forms.Cursors.No;
         this.valuationErrors.Errors = "";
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
         // traditionalDetail1
         // 
         this.traditionalDetail1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.traditionalDetail1.Font = new System.Drawing.Font("Courier New", 8F);
         this.traditionalDetail1.Location = new System.Drawing.Point(0, 0);
         this.traditionalDetail1.Margin = new System.Windows.Forms.Padding(4);
         this.traditionalDetail1.Name = "traditionalDetail1";
         this.traditionalDetail1.ScanResult = null;
         this.traditionalDetail1.Size = new System.Drawing.Size(138, 246);
         this.traditionalDetail1.TabIndex = 0;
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
         // SingleMeasureView
         // 
         this.AutoScroll = true;
         this.Controls.Add(this.labelCaption);
         this.Controls.Add(this.panel1);
         this.Name = "SingleMeasureView";
         this.Size = new System.Drawing.Size(997, 640);
         this.Load += new System.EventHandler(this.SingleMeasureView_Load);
         this.SizeChanged += new System.EventHandler(this.SingleMeasureView_SizeChanged);
         this.tabControlTraditionalandError.ResumeLayout(false);
         this.panel1.ResumeLayout(false);
         this.panelView.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion


   }
}
