/*
 * A WinForms user control that shows one measurement-program scan: a caption, a reflectance graph,
 * a tab control holding a detail table, an error list and an optional comment tab, and a panel of
 * measurement-program figures. On Load it subscribes to three events of the owner document and
 * calls Reload, which takes the ScanResult from the document, fills the error texts, feeds the
 * graph once with scan points and a special-points array, and then refreshes the comment tab and
 * the measurement-program labels. PrintCaptureScreen copies the control's screen image into
 * _memoryImage before printing, so that the PrintPage handler can scale that bitmap under header
 * texts built by CreateCaptureScreenPrintingTexts. Dispose removes the same three handlers and
 * releases the bitmap, graph and histogram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;
using Verifier.Device;

namespace Verifier.Controls
{
    internal partial class SingleMeasureMPView : ViewBase, IView
    {
        /// <summary>
        /// Screen copy of the whole control made by CaptureScreen and read by the PrintPage
        /// handler; each capture replaces it with a new bitmap.
        /// </summary>
        private Bitmap _memoryImage;
        /// <summary>
        /// Set by Reload from the document's ScanResultMapping through an "as" cast, so it stays
        /// null when that mapping is not a ScanResult; most of the view is only built when it is
        /// non-null.
        /// </summary>
        private ScanResult _scanresult = null;
        /// <summary>
        /// The designer's minimum size of panelView, kept as the threshold below which SizeChanged
        /// stops filling and lets panel1 scroll instead.
        /// </summary>
        private Size _scrollSize;
        /// <summary>
        /// Only compared with PrintToPreview in the PrintPage handler, where it decides whether the
        /// printable-area offset is added to the page translation.
        /// </summary>
        private PrintAction _printAction;

        public SingleMeasureMPView()
        {
            this.InitializeComponent();

            // The minimum size must be read before the next line clears it; once cleared, the
            // panel can shrink with Dock.Fill, and SizeChanged uses this stored size to decide
            // when to switch to scrolling.
            _scrollSize = new Size(this.panelView.MinimumSize.Width, this.panelView.MinimumSize.Height);
            // Without clearing, the designer minimum would stop panelView from ever being smaller
            // than the scroll threshold.
            this.panelView.MinimumSize = new Size(0, 0);
        }

        /// <summary>
        /// Hides the property from the designer's property grid, so it is never serialized into
        /// designer code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override ViewTypes ViewType
        {
            get { return ViewTypes.Graphic; }
        }

        /// <summary>
        /// Exposes the same field that Reload overwrites, so a value set here lasts only until the
        /// next Reload on a ScanDocument or IndividualScanDocument.
        /// </summary>
        public ScanResult ScanResult
        {
            get { return _scanresult; }
            set { _scanresult = value; }
        }

        /// <summary>
        /// OwnerDocument is dereferenced with no null check, so it must already be assigned when
        /// the control loads; the handlers are attached before the first Reload so no later change
        /// is missed.
        /// </summary>
        private void SingleMeasureMPView_Load(object sender, EventArgs e)
        {
            OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            // A configuration change is routed to the culture handler, which rebuilds the whole
            // view so all translated texts are read again.
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
            OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

            Reload();
        }

        /// <summary>
        /// Chooses between filling panel1 and a fixed-size panelView that panel1 scrolls. Example:
        /// panel1 at 993x533 against the stored 951x527 takes the Fill branch; at 800x600 only the
        /// height fits, so the view becomes 951 wide and 600 minus the horizontal scroll bar height
        /// minus 5 high.
        /// </summary>
        private void SingleMeasureMPView_SizeChanged(object sender, EventArgs e)
        {
            // Fill is used only when both dimensions reach the stored minimum.
            if (this.panel1.Width >= _scrollSize.Width && this.panel1.Height >= _scrollSize.Height)
            {
                this.panelView.Dock = DockStyle.Fill;
            }
            else
            {
                this.panelView.Dock = DockStyle.None;
                this.panelView.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // Width fits, height does not: stretch to panel1's width but leave room for the
                // vertical scroll bar, and keep the minimum height so panel1 scrolls vertically.
                if (this.panel1.Width >= _scrollSize.Width)
                {
                    this.panelView.Width = this.panel1.Width - SystemInformation.VerticalScrollBarWidth - 5;
                    this.panelView.Height = _scrollSize.Height;
                }
                else if (this.panel1.Height >= _scrollSize.Height)
                {
                    this.panelView.Height = this.panel1.Height - SystemInformation.HorizontalScrollBarHeight - 5;
                    this.panelView.Width = _scrollSize.Width;
                }
                else
                {
                    // Neither dimension fits: the view takes the minimum size less both scroll bar
                    // sizes and 5 units, and panel1 scrolls both ways.
                    this.panelView.Height = _scrollSize.Height - SystemInformation.HorizontalScrollBarHeight - 5;
                    this.panelView.Width = _scrollSize.Width - SystemInformation.VerticalScrollBarWidth - 5;
                }
                // Scroll positions are reset to zero so the SetBounds call below, which places the
                // view at 0,0, matches the visible top-left corner.
                if (this.panel1.HorizontalScroll.Visible)
                {
                    this.panel1.HorizontalScroll.Value = 0;
                }
                if (this.panel1.VerticalScroll.Visible)
                {
                    this.panel1.VerticalScroll.Value = 0;
                }
                this.panelView.SetBounds(0, 0, this.panelView.Width, this.panelView.Height);
            }
        }

        /// <summary>
        /// Events from other documents are ignored; the same check guards all three document
        /// handlers.
        /// </summary>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            if (e.Document != this.OwnerDocument)
            {
                return;
            }
            this.ReloadTitel();
        }

        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            if (e.Document != this.OwnerDocument)
            {
                return;
            }
            this.ReloadLanguage();
        }

        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            if (e.Document != this.OwnerDocument)
            {
                return;
            }
            // Only actions whose string starts with "Comment" rebuild the comment tab, but every
            // action, whatever its string, rebuilds the caption and its not-saved prefix.
            string action = e.ActionString;
            if (action.StartsWith("Comment"))
            {
                this.ReloadComment();
            }
            this.ReloadTitel();

        }

        #region printing
        /// <summary>
        /// Prints one landscape page with the header texts, the captured control image and the
        /// comment and file name, then reports the print to the data server.
        /// </summary>
        public void PrintCaptureScreen()
        {
            try
            {
                // The print language is switched here and switched back in the finally block, so
                // it is restored even if printing throws.
                BasicFunctions.SetPrintLanguageSetting();

                PrintDocument docToPrint = new PrintDocument();

                // Set printer setting
                PrinterSettingHelper.ReadSetting();
                // Printer and page settings come from the helper; the page settings are applied by
                // reference to this document before landscape is forced below.
                docToPrint.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrinterSettingHelper.ReadPageSetting(ref docToPrint);

                // Refresh makes the control repaint first, so the screen copy in CaptureScreen
                // holds current content.
                this.Refresh();
                // The capture has to happen before Print, because the PrintPage handler draws
                // _memoryImage.
                CaptureScreen(this);
                string documentName = this.OwnerDocument.Title;
                docToPrint.DocumentName = documentName;
                docToPrint.PrintPage += new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
                // Landscape is set after ReadPageSetting, so it overrides any orientation stored
                // there.
                docToPrint.DefaultPageSettings.Landscape = true;
                // With the origin at the margins, the PrintPage handler translates by the negative
                // margin bounds to work in page coordinates.
                docToPrint.OriginAtMargins = true;
                // Print raises PrintPage synchronously; the handler never sets HasMorePages, so
                // exactly one page is produced.
                docToPrint.Print();


                // Any failure while reading the mapping, such as a document that is not a
                // ScanDocument, leaves the GUID as an empty string.
                string gUID = "";
                try
                {
                    gUID = Functions.FormatGUID((this.OwnerDocument as ScanDocument).ScanResultMapping);
                }
                catch
                {
                }
                // Reached only if Print did not throw; the document name is sent with a " (screen
                // capture)" suffix.
                VrfDataServerDllClient.startWritePrintEventThread(docToPrint.PrinterSettings.PrinterName, docToPrint.DocumentName + " (screen capture)", gUID);
            }
            catch (Exception e)
            {
                // Print errors are written to the debug output only; no message is shown to the
                // user.
                Debugging.DebugTranswin32("Printing error: " + e.ToString());
            }
            finally
            {
                BasicFunctions.SetBackPrintLanguageSetting();
            }
        }

        /// <summary>
        /// Lays out the page top to bottom: measurement info and contact info side by side, the
        /// scaled screen image, then comments on the left and the file name on the right.
        /// </summary>
        private void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e)
        {
            // PrintableArea is given in portrait terms, so for landscape its X/Y and width/height
            // are swapped. Example: 12,15,800x1100 becomes 15,12,1100x800.
            RectangleF rectangleF = e.PageSettings.PrintableArea;
            RectangleF rectangleF2 = new RectangleF(e.PageSettings.Landscape ? rectangleF.Y : rectangleF.X, e.PageSettings.Landscape ? rectangleF.X : rectangleF.Y, e.PageSettings.Landscape ? rectangleF.Height : rectangleF.Width, e.PageSettings.Landscape ? rectangleF.Width : rectangleF.Height);
            // For a preview the printable-area offset is added; in both cases the margin offset is
            // subtracted, which undoes the origin shift from OriginAtMargins.
            e.Graphics.TranslateTransform(((this._printAction == PrintAction.PrintToPreview) ? rectangleF2.X : 0f) - (float)e.MarginBounds.X, ((this._printAction == PrintAction.PrintToPreview) ? rectangleF2.Y : 0f) - (float)e.MarginBounds.Y);
            // The drawing area is the margin rectangle clipped to the printable area and then
            // truncated to integers.
            RectangleF rectangleF3 = (RectangleF)e.MarginBounds;
            rectangleF3.Intersect(rectangleF2);
            Rectangle rectangle = new Rectangle((int)rectangleF3.X, (int)rectangleF3.Y, (int)rectangleF3.Width, (int)rectangleF3.Height);

            string strMeasureInfo = "";
            string strContactInfo = "";
            string strComments = "";
            Font font = new Font("Arial", 12f);
            // Both flags are true, so the software version and the contact block are always
            // printed.
            CreateCaptureScreenPrintingTexts(ref strMeasureInfo, ref strContactInfo, ref strComments, this._scanresult, this.OwnerDocument.Administrative, this.OwnerDocument.Comment, true, true);

            int y = rectangle.Top + 5;
            int measureInfoHeight = 0;
            int contactInfoHeight = 0;
            if (strMeasureInfo.Length > 0)
            {
                // Measurement info takes the left column and contact info starts at the horizontal
                // middle, both on the same baseline y.
                e.Graphics.DrawString(strMeasureInfo, font, Brushes.Black, (float)rectangle.Left, (float)y);
                Size size = TextRenderer.MeasureText(e.Graphics, strMeasureInfo, font);
                measureInfoHeight = size.Height;
            }
            if (strContactInfo.Length > 0)
            {
                Size size2 = TextRenderer.MeasureText(e.Graphics, strContactInfo, font);
                contactInfoHeight = size2.Height;
                e.Graphics.DrawString(strContactInfo, font, Brushes.Black, (float)(rectangle.Left + rectangle.Width / 2), (float)y);
            }

            // y moves down by the taller of the two columns, never starts above the top, and gets
            // a 5-unit gap. Example: top 50, heights 120 and 80 give 55 + 120 = 175, then 180.
            y += Math.Max(measureInfoHeight, contactInfoHeight);
            y = Math.Max(y, rectangle.Top);
            y += 5;
            
            //draw the image
            int expectedWidth = rectangle.Width;
            // The image may use the full width and whatever height is left below the text.
            int expectedHeight = rectangle.Bottom - y;
            try
            {
                // The bitmap's aspect ratio decides which dimension is kept. Example: a 996x567
                // capture gives about 1.757, so with 1000 units of width the height becomes 569.
                float fscale = (float)(_memoryImage.Width) / (float)(_memoryImage.Height);
                // Wide or square images keep the full width and derive the height; tall images
                // keep the remaining height and derive the width.
                if (fscale >= 1.0)
                {
                    expectedHeight = (int)(expectedWidth / fscale);
                }
                else
                {
                    expectedWidth = (int)(expectedHeight * fscale);
                }
                // If the capture is missing or drawing fails, the catch skips the image and
                // expectedHeight stays at the full remaining height.
                e.Graphics.DrawImage(_memoryImage, rectangle.Left, y, expectedWidth, expectedHeight);
            }
            catch { }
            // The next text row starts below the image, but never below the bottom of the drawing
            // area.
            y = Math.Min(y + expectedHeight, rectangle.Bottom);
           
            if (strComments.Length > 0)
            {
                // Comments go in an 80-unit box in the left half, and DrawString wraps the text
                // within that box.
                Rectangle rectangle2 = new Rectangle(rectangle.Left, y + 5, rectangle.Width / 2, 80);
                e.Graphics.DrawString(strComments, font, Brushes.Black, rectangle2);
            }

            // The printed file name always ends with ".tws", added when the title lacks it.
            string text = OwnerDocument.Title;
            if (!text.EndsWith(".tws"))
            {
                text += ".tws";
            }

            StringFormat stringFormat = new StringFormat();
            // The file name box starts 5 units to the right of the page middle, at the same y as
            // the comments.
            Rectangle rectangle3 = new Rectangle(rectangle.Left + rectangle.Width / 2 + 5, y + 5, rectangle.Width / 2, 80);
            e.Graphics.DrawString(text, font, Brushes.Black, rectangle3, stringFormat);
        }

        /// <summary>
        /// Copies the control's current screen pixels into a new bitmap through BitBlt between the
        /// window DC and the bitmap DC, so the control has to be visible and painted when this
        /// runs.
        /// </summary>
        private void CaptureScreen(Control usercontrol)
        {
            Graphics g = usercontrol.CreateGraphics();
            Size s = usercontrol.Size;
            // Creating the bitmap from the control's Graphics gives it the same resolution
            // settings as the screen source.
            _memoryImage = new Bitmap(s.Width, s.Height, g);
            Graphics mg = Graphics.FromImage(_memoryImage);
            IntPtr dc1 = g.GetHdc();
            IntPtr dc2 = mg.GetHdc();
            const int SRCCOPY = 0x00CC0020; // Copies the source rectangle directly to the destination rectangle.            
            NativeMethods.BitBlt(dc2, 0, 0, usercontrol.ClientRectangle.Width, usercontrol.ClientRectangle.Height, dc1, 0, 0, SRCCOPY);
            // Both device contexts are released before the window Graphics is disposed, as GetHdc
            // requires.
            g.ReleaseHdc(dc1);
            mg.ReleaseHdc(dc2);
            g.Dispose();
        }
        #endregion

        #region some functions

        /// <summary>
        /// Fills the measurement-program labels, and only for MeasurementProgram symbology with a
        /// loaded result. Each label title is a translated key with an English default, and each
        /// value is read from the graph or detail table, with a single space shown when the value
        /// counts as absent.
        /// </summary>
        private void CreatContentForMeasureProgram()
        {
            if (_scanresult == null ||
                _scanresult.Symbology != Symbologies.MeasurementProgram)
            {
                return;
            }
            string strTitle = "";
            string strText = "";
            strTitle = "Evaluation";
            Localizator.Translate("SymbolResult.Text.Evaluation", ref strTitle);
            strText += strTitle + ": ";

            // A non-empty Norm becomes the evaluation text; otherwise the translated program name
            // follows the "Evaluation:" title.
            if (this._scanresult.Norm != null && this._scanresult.Norm.Length > 0)
            {
                strText += this._scanresult.Norm;
            }
            else if (this._scanresult.Symbology == Symbologies.MeasurementProgram)
            {
                strTitle = "Measurement Program";
                Localizator.Translate("Symbology.Text.MeasurementProgram", ref strTitle);
                strText += " " + strTitle;
            }
            this.labelMPEvaluation.Text = strText;

            strTitle = "Total Length";
            Localizator.Translate("SymbolResult.Text.TotalLength", ref strTitle);
            strTitle += ":";
            this.labelMPTotalLength.Text = strTitle;
            // Lengths carry "mm" unless the result uses mil units, in which case the mil symbol is
            // appended.
            string unit = "mm";
            if (_scanresult.IsMilUnit)
            {
                unit = ResultNode.MilSymbol;
            }
            // A total length of 0 is treated as no value and shown as a single space; the bar
            // count below follows the same rule.
            if (this.reflectanceGraph != null && this.reflectanceGraph.TotalLenth != 0)
            {
                strTitle = reflectanceGraph.TotalLenth.ToString() + unit;
            }
            else
            {
                strTitle = " ";
            }
            this.textMPTotalLenth.Text = strTitle;

            strTitle = "Count of Bar";
            Localizator.Translate("SymbolResult.Text.CountOfBar", ref strTitle);
            strTitle += ":";
            this.labelMPBarCount.Text = strTitle;

            if (this.reflectanceGraph != null && this.reflectanceGraph.BarCount != 0)
            {
                strTitle = reflectanceGraph.BarCount.ToString();
            }
            else
            {
                strTitle = " ";
            }
            this.textMPBarCount.Text = strTitle;

            strTitle = "Max Refl. of Bar";
            Localizator.Translate("SymbolResult.Text.MaxReflectanceOfBar", ref strTitle);
            strTitle += ":";
            this.labelMPMaxReflOfBar.Text = strTitle;

            if (this.traditionalDetail1 != null && this.traditionalDetail1.MaxReflectanceOfBar != 0)
            {
                // Builds text such as "85% in row 3", with "in row" translated.
                strTitle = this.traditionalDetail1.MaxReflectanceOfBar.ToString() + "% ";
                strText = "in row";
                Localizator.Translate("SymbolResult.Text.InRow", ref strText);
                strTitle += strText + " " + this.traditionalDetail1.RowOfMaxReflectanceOfBar;
            }
            else
            {
                strTitle = " ";
            }
            this.textMPMaxReflOfBar.Text = strTitle;


            strTitle = "Min Refl. of Space";
            Localizator.Translate("SymbolResult.Text.MinReflectanceOfSpace", ref strTitle);
            strTitle += ":";
            this.labelMPMinReflOfSpace.Text = strTitle;

            // For the space minimum the no-value marker is 200 rather than 0, and the row text is
            // built the same way as for the bar maximum.
            if (this.traditionalDetail1 != null && this.traditionalDetail1.MinReflectanceOfSpace != 200)
            {
                strTitle = this.traditionalDetail1.MinReflectanceOfSpace.ToString() + "% ";
                strText = "in row";
                Localizator.Translate("SymbolResult.Text.InRow", ref strText);
                strTitle += strText + " " + this.traditionalDetail1.RowOfMinReflectanceOfSpace;
            }
            else
            {
                strTitle = " ";
            }
            this.textMPMinReflOfSpace.Text = strTitle;
        }

        /// <summary>
        /// Formats a tolerance pair with a suffix. Example: ("-5","5","%") gives "-5%/+5%",
        /// ("1","5","%") gives "1%/5%", ("1",null,"%") gives "min 1%", and two nulls give a single
        /// space.
        /// </summary>
        private string CreateTolerance(string paraMin, string paraMax, string suffix)
        {
            string strText = "";
            if (paraMin != null && paraMax != null)
            {
                // A "+" is written before the maximum only when the minimum has a leading minus
                // sign and the maximum does not.
                if (paraMin.StartsWith("-") && !paraMax.StartsWith("-"))
                {
                    strText = paraMin + suffix + "/+" + paraMax + suffix;
                }
                else
                {
                    strText = paraMin + suffix + "/" + paraMax + suffix;
                }
            }
            else if (paraMin != null && paraMax == null)
            {
                strText = "min";
                strText += " " + paraMin + suffix;
            }
            else if (paraMax != null && paraMin == null)
            {
                strText = "max";
                strText += " " + paraMax + suffix;
            }
            else
            {
                strText = " ";
            }
            return strText;
        }


        /// <summary>
        /// Builds the three print header texts and returns them through the ref parameters, which
        /// are assigned only at the end. Contact lines are joined with ", ", " " or "\n" depending
        /// on the field, for example Department ", " Company "\n", then Street ", " City " "
        /// Country "\n".
        /// </summary>
        private void CreateCaptureScreenPrintingTexts(ref string measureInfo, ref string contactInfo, ref string comments,
                                                               ResultNode result, AdministrativeData adminData, CommentData commentData,
                                                               bool versionPrinted, bool companyPrinted)
        {
            string strText = string.Empty;
            string strContact = string.Empty;
            string strComment = string.Empty;
            string strAssistant = string.Empty;

            // adminData is dereferenced here and result further down before any null check, so
            // callers must pass both non-null.
            if (versionPrinted && adminData.SoftwareVersion != null && adminData.SoftwareVersion != string.Empty)
            {
                strContact += adminData.SoftwareVersion + "\n";
            }

            if (companyPrinted)
            {
                if (adminData.Contact != null && adminData.Contact != string.Empty)
                {
                    strContact += adminData.Contact + "\n";
                }
                if (adminData.Department != null && adminData.Department != string.Empty)
                {
                    strContact += adminData.Department + ", ";
                }
                if (adminData.Company != null && adminData.Company != string.Empty)
                {
                    strContact += adminData.Company + "\n";
                }
                if (adminData.Street != null && adminData.Street != string.Empty)
                {
                    strContact += adminData.Street + ", ";
                }
                if (adminData.City != null && adminData.City != string.Empty)
                {
                    strContact += adminData.City + " ";
                }
                if (adminData.Country != null && adminData.Country != string.Empty)
                {
                    strContact += adminData.Country + "\n";
                }
                if (adminData.Note != null && adminData.Note != string.Empty)
                {
                    strContact += adminData.Note + "\n";
                }
            }

            // The device line combines the device type text with "(V.x)" when the result carries a
            // software version.
            strAssistant = DeviceType.Text(result.SerialNumber);
            if (result != null && result.SWVersion != null)
            {
                strAssistant = strAssistant + " (V." + result.SWVersion + ")";
            }
            strText = Localizator.Translate("SymbolResult.Text.Device", "Device") + ": " + strAssistant + "\n";

            strText += Localizator.Translate("SymbolResult.Text.DeviceSerialNumber", "Device Serial Number") + ": " + result.SerialNumberText + "\n";

            try
            {
                // Aperture is given in mil and also printed in millimetres at 0.0254 mm per mil.
                // Example: "5" gives "5 mil, 0.127 mm".
                int apertureValue = int.Parse(result.Aperture);
                float fAperture = (float)apertureValue * (float)0.0254;
                strAssistant = apertureValue.ToString() + " mil, " + fAperture.ToString("F3") + " mm";

            }
            catch (Exception)
            {
            }
            strText += Localizator.Translate("SymbolResult.Text.Aperture", "Aperture") + ": " + strAssistant + "\n";
            strText += Localizator.Translate("SymbolResult.Text.MeasureDate", "Date") + ": " + DateTimeFormatHelper.FormatDateAndTime(result.MeasureDateTime) + "\n";
            if (adminData != null)
            {
                // The responsible person is shown as "alias(name)" when an alias exists; this last
                // measurement line gets no trailing newline.
                if (adminData.Responsible != null)
                {
                    strAssistant = adminData.Responsible;
                    if (adminData.UserAlias.Length > 0)
                    {
                        strAssistant = adminData.UserAlias + "(" + strAssistant + ")";
                    }
                    strText += Localizator.Translate("SymbolResult.Text.Responsible", "Responsible") + ": " + strAssistant;
                }
            }
            // The order number goes into the comments text, not the measurement info, and it comes
            // before the user comment.
            if (adminData != null && !string.IsNullOrEmpty(adminData.Ordernumber))
            {
                strAssistant = adminData.Ordernumber.Replace("\n", "[LF]");
                strComment += Localizator.Translate("SymbolResult.Text.Ordernumber", "Order number") + ": " + adminData.Ordernumber + "\n";
 
            }
            if (commentData != null)
            {
                if (!string.IsNullOrEmpty(commentData.User))
                {
                    strAssistant = commentData.User.Replace("\n", "[LF]");
                    strComment += Localizator.Translate("SymbolResult.Text.UserComment", "User Comment") + ": " + commentData.User;
                }
            }

            measureInfo = strText;
            contactInfo = strContact;
            comments = strComment;
        }
        #endregion


        /// <summary>
        /// Rebuilds the view from the owner document, for IDocumentScan documents only. The control
        /// is hidden during the rebuild and shown again at the end, even when no ScanResult could
        /// be taken.
        /// </summary>
        public override void Reload()
        {
            if (OwnerDocument == null)
            {
                return;
            }
            if (!(OwnerDocument is IDocumentScan))
            {
                return;
            }

            base.Hide();
            this.ReloadTitel();
            if (this.OwnerDocument is ScanDocument)
            {
                // Both document kinds expose ScanResultMapping; the "as" cast leaves _scanresult
                // null for any other mapping type.
                _scanresult = (this.OwnerDocument as ScanDocument).ScanResultMapping as ScanResult;
            }
            else if (this.OwnerDocument is IndividualScanDocument)
            {
                _scanresult = (this.OwnerDocument as IndividualScanDocument).ScanResultMapping as ScanResult;
            }


            // Translates the control's own texts before the tab titles are set below, which start
            // from their current text.
            Localizator.Translate(this);
            if (_scanresult != null)
            {

                #region /**init detail table**/

                string tempError = "";
                StringBuilder sbErrors = new StringBuilder();
                StringBuilder sbWarnings = new StringBuilder();
                StringBuilder sbMainErrors = new StringBuilder();
                // Each category keeps its own counter, and that running index is passed to the
                // message formatter, so numbering restarts for warnings, main errors and errors.
                int ierrors = 0, iwarnings = 0, iMainErrors = 0;
                // The first list is used whenever it has entries; the second list is read only
                // when the first is empty, and both are never merged.
                if (_scanresult.ErrorArray.Count > 0) // old code
                {
                    for (int i = 0; i < _scanresult.ErrorArray.Count; i++)
                    {
                        ErrorMessage em = _scanresult.ErrorArray[i];
                        // The checks run in a fixed order, warning, then bold display, then error,
                        // so a message with several flags lands only in the first matching group.
                        if (em.IsWarning)
                        {
                            tempError = ResultNode.CreateErrorMessage(em, iwarnings, this._scanresult);
                            sbWarnings.Append(tempError);
                            iwarnings++;
                        }
                        else if (em.IsBoldDisplay)
                        {
                            tempError = ResultNode.CreateErrorMessage(em, iMainErrors, this._scanresult);
                            sbMainErrors.Append(tempError);
                            iMainErrors++;
                        }
                        else if (em.IsError)
                        {
                            tempError = ResultNode.CreateErrorMessage(em, ierrors, this._scanresult);
                            // For this message type the line breaks are removed and a translated
                            // note in angle brackets is added, ending with a single CRLF.
                            if (em.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)
                            {
                                tempError = tempError.Replace("\r\n", "");
                                sbErrors.Append(tempError);
                                tempError = "Details of error message are in the text report";
                                Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref tempError);
                                sbErrors.Append(" <" + tempError + ">\r\n");
                            }
                            else
                            { 
                                sbErrors.Append(tempError);                         
                            }
                            ierrors++;
                        }
                    }
                }
                else if (_scanresult.ErrorV2Array.Count > 0) // new code
                {
                    for (int i = 0; i < _scanresult.ErrorV2Array.Count; i++)
                    {
                        ErrorMessageV2 em = _scanresult.ErrorV2Array[i];
                        if (em.IsWarning)
                        {
                            tempError = ResultNode.CreateErrorMessageV2(this._scanresult, em, iwarnings);
                            sbWarnings.Append(tempError);
                            iwarnings++;
                        }
                        else if (em.IsBoldDisplay)
                        {
                            tempError = ResultNode.CreateErrorMessageV2(this._scanresult, em, iMainErrors);
                            sbMainErrors.Append(tempError);
                            iMainErrors++;
                        }
                        else if (em.IsError)
                        {
                            tempError = ResultNode.CreateErrorMessageV2(this._scanresult, em, ierrors);
                            if (em.MessageID == ErrorMessageType.CA_Error_In_CodeAnalysis)
                            {
                                tempError = tempError.Replace("\r\n", "");
                                sbErrors.Append(tempError);
                                tempError = "Details of error message are in the text report";
                                Localizator.Translate("SymbolResult.Text.DetailErrorInTextReport", ref tempError);
                                sbErrors.Append(" <" + tempError + ">\r\n");
                            }
                            else
                            {
                                sbErrors.Append(tempError);
                            }
                            ierrors++;
                        }
                    }
                }
                this.valuationErrors.Errors = sbErrors.ToString();
                this.valuationErrors.Warnings = sbWarnings.ToString();
                this.valuationErrors.MainErrors = sbMainErrors.ToString();

                //tabPage errors
                tempError = this.tabControlTraditionalandError.TabPages[1].Text;
                Localizator.Translate("SymbolResult.Text.Error", ref tempError);
                this.tabControlTraditionalandError.TabPages[1].Text = tempError;
                // The error list is added to its tab on the first reload only; later reloads just
                // call its Reload.
                if (this.tabControlTraditionalandError.TabPages[1].Controls.Count == 0)
                {
                    this.tabControlTraditionalandError.TabPages[1].Controls.Add(this.valuationErrors);
                    this.valuationErrors.Dock = DockStyle.Fill;
                }
                else
                {
                    valuationErrors.Reload();
                }
                // The error tab is brought to front only when the first error list has entries;
                // results that only use the second list open on the detail table.
                if (_scanresult.ErrorArray.Count > 0)
                {
                    this.tabControlTraditionalandError.SelectedTab = this.tabControlTraditionalandError.TabPages[1];
                }
                else
                {
                    this.tabControlTraditionalandError.SelectedTab = this.tabControlTraditionalandError.TabPages[0];
                }

                //detail table


                if (this.tabControlTraditionalandError.TabPages[0].Controls.Count == 0)
                {
                    // First reload only: the detail control is placed in tab 0 and given the scan
                    // result, which later reloads do not assign again.
                    this.tabControlTraditionalandError.TabPages[0].Controls.Add(this.traditionalDetail1);
                    tempError = this.tabControlTraditionalandError.TabPages[0].Text;
                    Localizator.Translate("SymbolResult.Text.TraditionalDetailTable", ref tempError);
                    this.tabControlTraditionalandError.TabPages[0].Text = tempError;
                    this.traditionalDetail1.Dock = DockStyle.Fill;
                    this.traditionalDetail1.Visible = true;
                    this.traditionalDetail1.ScanResult = _scanresult;
                    this.traditionalDetail1.Reload();
                }
                else
                {
                    tempError = this.tabControlTraditionalandError.TabPages[0].Text;
                    Localizator.Translate("SymbolResult.Text.TraditionalDetailTable", ref tempError);
                    this.tabControlTraditionalandError.TabPages[0].Text = tempError;
                    this.traditionalDetail1.Reload();
                }





                #endregion

                #region /**init reflectance graphic**/

                try
                {
                    // The graph is filled only while it has no scan points, which in practice
                    // means once; later reloads only call its Reload.
                    if (this.reflectanceGraph.ScanPoints == null)
                    {
                        if (_scanresult.ReflectionsDataArray != null)
                        {
                            if (_scanresult.EdgesIndexArray != null)
                            {
                                reflectanceGraph.EdgePoints = _scanresult.EdgesIndexArray;
                            }
                            reflectanceGraph.ScanPoints = _scanresult.ReflectionsDataArray;
                            // The array has 24 slots, and only indices 0 to 15 are written here,
                            // so the rest stay 0. Each entry has its own try, so a missing or
                            // unparsable value leaves that slot at 0 without stopping the others.
                            float[] specialPoints = new float[24];
                            // Slots 0 to 14 are filled only when the symbol contrast max index is
                            // present; otherwise they all stay 0.
                            if (_scanresult.SymbolContrastMaxPointIndex != null)
                            {
                                try
                                {
                                    specialPoints[0] = (float)(float.Parse(_scanresult.SymbolContrastMaxPointIndex));
                                }
                                catch (Exception) { }

                                try
                                {
                                    specialPoints[1] = _scanresult.SymbolContrast.Max;
                                }
                                catch (Exception) { }

                                try
                                {
                                    specialPoints[2] = (float)(float.Parse(_scanresult.SymbolContrastMinPointIndex));
                                }
                                catch (Exception) { }
                                try
                                {
                                    specialPoints[3] = _scanresult.SymbolContrast.Min;
                                }
                                catch (Exception) { }
                                try
                                {
                                    specialPoints[4] = (float)(float.Parse(_scanresult.EdgeContrastMaxPointIndex));
                                }
                                catch (Exception) { }
                                try
                                {
                                    specialPoints[5] = _scanresult.QZLeft.MinTolerance;
                                }
                                catch { }

                                try
                                {
                                    specialPoints[6] = (float)(float.Parse(_scanresult.EdgeContrastMinPointIndex));
                                }
                                catch (Exception) { }
                                try
                                {
                                    specialPoints[7] = _scanresult.QZLeft.IsError ? 1 : 0;
                                }
                                catch { }
                                try
                                {
                                    specialPoints[8] = (float)(float.Parse(_scanresult.DefectMaxPointIndex));
                                }
                                catch { }
                                try
                                {
                                    specialPoints[9] = _scanresult.QZRight.MinTolerance;
                                }
                                catch { }

                                try
                                {
                                    specialPoints[10] = (float)(float.Parse(_scanresult.DefectMinPointIndex));
                                }
                                catch (Exception) { }
                                try
                                {
                                    specialPoints[11] = _scanresult.QZRight.IsError ? 1 : 0;
                                }
                                catch { }

                                try
                                {
                                    // Slots 12 and 13 come from the LEFT and RIGHT attributes of
                                    // the EDGE element in the XML result.
                                    specialPoints[12] = (float)(int.Parse(_scanresult.XmlResult["EDGE"].Attributes["LEFT"].Value));
                                }
                                catch { }
                                try
                                {
                                    specialPoints[13] = (float)(int.Parse(_scanresult.XmlResult["EDGE"].Attributes["RIGHT"].Value));
                                }
                                catch { }

                                try
                                {
                                    specialPoints[14] = _scanresult.IsNegativeSymbol > 0 ? 1 : 0;
                                }
                                catch { }
                            }

                            // CalibFactor is a string scaled by one million. Example: "8000" gives
                            // 0.008, the designer's default XFactor. Slot 15 records whether the
                            // factor was converted to mil.
                            float calibFactor = (float)(float.Parse(_scanresult.CalibFactor) / 1000000f);
                            if (_scanresult.IsMilUnit)
                            {
                                calibFactor = BasicFunctions.MillimeterToMil(calibFactor);
                                specialPoints[15] = 1;
                            }
                            else
                            {
                                specialPoints[15] = 0;
                            }

                            // All graph properties are set before the init call and the two data
                            // adds that follow.
                            reflectanceGraph.SpecialPoints = specialPoints;
                            reflectanceGraph.Symbology = _scanresult.Symbology;
                            reflectanceGraph.XFactor = calibFactor;
                            reflectanceGraph.Pro_Essential_init(2, Color.White, Color.Black);
                            reflectanceGraph.Pro_Essential_Add_All_Data(0);
                            reflectanceGraph.Pro_Essential_Add_All_Data(1);
                            // The filled graph is also handed to the document as its
                            // ReflectanceGraphics.
                            if (this.OwnerDocument is ScanDocument)
                            {
                                (this.OwnerDocument as ScanDocument).ReflectanceGraphics = this.reflectanceGraph;
                            }
                            else if (this.OwnerDocument is IndividualScanDocument)
                            {
                                (this.OwnerDocument as IndividualScanDocument).ReflectanceGraphics = this.reflectanceGraph;
                            }
                        }
                    }
                    else
                    {
                        reflectanceGraph.Reload();
                    }
                }
                catch (Exception e)
                {
                    // Any failure while preparing the graph is shown in a message box and logged,
                    // and Reload then goes on with the comment and measurement-program parts.
                    FlexibleMessagingBox.Show(e.ToString());
                    Debugging.DebugTranswin32("Generating 1D Simple Report Exception: " + e.ToString());
                }

                #endregion

                // ReloadComment reads _scanresult's symbology, so it is called only inside this
                // non-null block.
                ReloadComment();
                ReloadAdministrativeData();

                #region measure program
                if (_scanresult.Symbology == Symbologies.MeasurementProgram)
                {
                    CreatContentForMeasureProgram();                   
                }
                #endregion
                this.Dock = DockStyle.Fill;
            }
            base.Show();
        }

        /// <summary>
        /// Keeps a third tab for the user comment in step with the document. It is created the
        /// first time a comment exists, retitled later, and removed when the comment is gone.
        /// </summary>
        private void ReloadComment()
        {
            if (OwnerDocument != null && OwnerDocument.Comment != null)
            {
                this.userComments.Comment = OwnerDocument.Comment;
                // _scanresult is dereferenced here, so this path needs a loaded result; the
                // comment event handler reaches it as well.
                this.userComments.IsGS1Code = Verifier.SymbolResult.Functions.IsGS1Code(this._scanresult.Symbology);
                this.userComments.Reload();

                // With two or fewer tabs no comment tab exists yet, so one is created and the
                // shared comment control is docked into it.
                if (this.tabControlTraditionalandError.TabCount <= 2)
                {
                    TabPage tabuser = new TabPage();
                    tabuser.Name = "commentTabPage";
                    tabuser.Text = "User Comment";
                    string strId = tabuser.Text;
                    Localizator.Translate("SymbolResult.Text.UserComment", ref strId);
                    tabuser.Text = strId;
                    tabuser.Controls.Add(this.userComments);
                    this.tabControlTraditionalandError.TabPages.Add(tabuser);
                    this.userComments.Dock = DockStyle.Fill;
                }
                else
                {
                    string tempTitle = "User Comment";
                    Localizator.Translate("SymbolResult.Text.UserComment", ref tempTitle);
                    this.tabControlTraditionalandError.TabPages[2].Text = tempTitle;
                }
            }
            else
            {
                // Without a comment, the third tab is removed and disposed. The comment control is
                // detached first, so a later comment can be shown again.
                if (this.tabControlTraditionalandError.TabCount > 2)
                {
                    TabPage tp = this.tabControlTraditionalandError.TabPages[2];
                    this.tabControlTraditionalandError.TabPages.Remove(tp);
                    tp.Controls.Remove(this.userComments);
                    tp.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets the caption to the document title and adds the not-saved symbol when
        /// CreateFileNameString reports the file as unsaved; if that call throws, the plain title
        /// stays.
        /// </summary>
        private void ReloadTitel()
        {
            if (this.OwnerDocument != null)
            {
                this.labelCaption.Text = OwnerDocument.Title;
            }
            try
            {
                bool bIsNotSaved = false;
                Single2DTextView.CreateFileNameString(this.OwnerDocument, ref bIsNotSaved);
                if (bIsNotSaved)
                {
                    this.labelCaption.Text = BasicFunctions.NotSavedSymbol + this.labelCaption.Text;
                }
            }
            catch { }
        }

        /// <summary>
        /// A language or configuration change causes a full Reload, so every translated text and
        /// label is rebuilt.
        /// </summary>
        private void ReloadLanguage()
        {
            this.Reload();
        }

        private void ReloadAdministrativeData()
        {
            AdministrativeData adminData = null;
            if (this.OwnerDocument != null)
            {
                adminData = new AdministrativeData(this.OwnerDocument.Administrative.XmlAdministrative);
            }
        }

        /// <summary>
        /// The three handlers are removed before OwnerDocument is cleared, since that reference is
        /// needed for the removal and it keeps the document's events from reaching a disposed view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (OwnerDocument != null)
                {
                    OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_CultureModified);
                    OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
                    OwnerDocument = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
                // The scan result was taken from the owner document, so the view only drops it.
                _scanresult = null;
                // The last screen capture is released, and the field is set to null whether or not
                // a bitmap existed.
                if (_memoryImage != null)
                {
                    _memoryImage.Dispose();
                }
                _memoryImage = null;
                // The graph and histogram are disposed and their fields set to null, so later code
                // that checks for null skips them.
                if (this.reflectanceGraph != null)
                {
                    this.reflectanceGraph.Dispose();
                }
                this.reflectanceGraph = null;
                if (this.histogramm != null)
                {
                    this.histogramm.Dispose();
                }
                this.histogramm = null;
            }
            base.Dispose(disposing);
        }

    }

}
