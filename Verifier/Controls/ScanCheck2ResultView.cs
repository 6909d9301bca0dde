/*
 * Shows one ScanCheck2 result as a scrollable text page and prints it. Reload reads the owner
 * document's SC2RESULT XML element: it decodes the Base64 UTF-8 TEXT into _textString and the
 * Base64 PROFILEIMAGE into a bitmap, and ReloadComment turns the user comment into wrapped lines
 * prefixed with the blue symbol. The paint handler draws the comment followed by the text, line by
 * line in black, blue or marked red, and then draws the image below them. Reload and the comment
 * handler size the panel from the line count so that the outer panel can scroll it. The printing
 * methods hand the same combined string and image to a TextPrintDocument, and ToText returns that
 * string with every marker removed.
 */
using System;
using System.Text;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Printing;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// The comment and the text are kept as separate strings, so that a comment edit can rebuild
    /// only its own part while the decoded result text stays as it is.
    /// </summary>
    internal class ScanCheck2ResultView : ViewBase, IView, IViewPrint
    {
        /// <summary>
        /// Stays null until Reload finds a PROFILEIMAGE element, and every drawing, sizing and
        /// printing step skips the image while it is null.
        /// </summary>
        private Image _reflectanceImage;

        private Font _printFont;
        /// <summary>
        /// Vertical gap in pixels between the last text line and the image; Reload also adds it
        /// twice more below the image when it sizes the panel.
        /// </summary>
        private int _spaceTextAndImage = 20;
        /// <summary>
        /// Wrapped comment lines built by ReloadComment; empty when the document has no comment.
        /// </summary>
        private string _commentString = "";
        /// <summary>
        /// Decoded result text from the TEXT element; it keeps its last value when Reload finds no
        /// TEXT element.
        /// </summary>
        private string _textString = "";
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCaption;
        private Panel panelOut;
        private Panel panelDocument;

        [System.ComponentModel.Browsable(false)]
        public override ViewTypes ViewType
        {
            get
            {
                return ViewTypes.Text;
            }
        }

        /// <summary>
        /// Each read builds a new document from the current strings, so a caller that keeps the
        /// document will not see later reloads.
        /// </summary>
        public PrintDocument PrintDoc
        {
            get
            {
                return CreatePrintDocument();
            }
        }

        public ScanCheck2ResultView()
        {
            // Windows 窗体设计器支持所必需的
            InitializeComponent();
            _reflectanceImage = null;
            // Painting and every row-height measurement use this font, so the line height comes
            // from the same font in the paint handler and in both sizing calculations.
            _printFont = new Font("Courier New", 10);
        }

        // 窗口加载；注册事件
        private void ResultView_Load(object sender, EventArgs e)
        {
            // The handlers are attached only once the view is loaded, because OwnerDocument is not
            // available in the constructor; Reload then fills the strings and sizes the panel.
            OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
            OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);            
            this.Reload();
        }

        /// <summary>
        /// Rebuilds the comment and then grows or shrinks the panel by the change in its line
        /// count, leaving the result text and image untouched. For example, a comment that goes
        /// from 3 to 5 lines with a 16-pixel line height makes the panel 32 pixels taller.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            string beforeComment = _commentString;

            int rowsBefore = 0;
            int rowsAfter = 0;
            // The same sample measurement that Reload and the paint handler use, so one row here
            // matches one painted row.
            int spaceLines = TextRenderer.MeasureText("TestText", _printFont).Height;
            string line = string.Empty;

            if (e.Document != this.OwnerDocument)
                return; //定义的事件类型有问题；采用间接的方法实现

            // The old line count has to be taken before ReloadComment overwrites _commentString.
            StringReader strReader1 = new StringReader(beforeComment);

            do
            {
                line = strReader1.ReadLine();
                if (line != null)
                    rowsBefore++;
            } while (line != null);

            this.ReloadComment();
            this.ReloadTitel();

            StringReader strReader2 = new StringReader(_commentString);
            do
            {
                line = strReader2.ReadLine();
                if (line != null)
                    rowsAfter++;
            } while (line != null);

            // Only the height changes, by the difference in rows, which can be negative; the width
            // and position stay as they are.
            panelDocument.SetBounds(panelDocument.Location.X,
              panelDocument.Location.Y,
              panelDocument.Width,
              panelDocument.Height + (rowsAfter - rowsBefore) * spaceLines);

            // The control takes the panel's new size so that the outer panel's scrolling follows
            // it.
            this.SetBounds(base.Location.X,
              base.Location.Y,
              panelDocument.Width,
              panelDocument.Height);

            panelDocument.Refresh();
        }

        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            if (e.Document != OwnerDocument)
                return; //定义的事件类型有问题；采用间接的方法实现

            this.ReloadTitel();
        }

        /// <summary>
        /// Wired to ConfigurationChanged; a full reload is needed because the comment header is
        /// translated while the comment text is built.
        /// </summary>
        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            if (e.Document != OwnerDocument)
                return; //定义的事件类型有问题；采用间接的方法实现

            this.ReloadLanguage();
        }        

        /// <summary>
        /// Each line is split on ReadLine boundaries and drawn in one of three ways. A line
        /// containing a begin-red mark is drawn as alternating black and red segments placed one
        /// after another. A line starting with the blue symbol is drawn in blue with the symbol
        /// removed. Any other line is drawn in black. The image is drawn after the last line.
        /// </summary>
        private void panelDocument_Paint(object sender, PaintEventArgs e)
        {
            string commentDataString = "";
            commentDataString = _commentString +
                _textString;
            StringReader strReader = new StringReader(commentDataString);
            string commentDataLine;

            // These are the same 50-pixel margins that Reload uses when it computes the panel
            // size.
            int top = 50;
            int left = 50;
            // The text column is 800 pixels at the default DPI and is scaled by the horizontal
            // factor that Reload sets.
            int width = (int)(800f * this._dpiFactorX);
            int height;
            int progressBarHeight;
            int redStart, redEnd;
            Size maxiSize = new Size(System.Int32.MaxValue, System.Int32.MaxValue);

            Size spaceLines = TextRenderer.MeasureText("TestText", _printFont);
            height = spaceLines.Height;
            progressBarHeight = 0;

            redStart = -1;
            redEnd = 0;

            do
            {
                commentDataLine = strReader.ReadLine();

                if (commentDataLine != null)
                {
                    // The rectangle is one line high, so for blue and black lines any text that
                    // would wrap to a second row inside the 800-pixel width is clipped.
                    Rectangle textRect = new Rectangle(left, top, width, height - progressBarHeight);

                    // redEnd is 0 here, so this test only checks whether the line contains a begin
                    // mark anywhere.
                    if ((redStart = NextBeginRed(redEnd, commentDataLine)) >= 0)     //Reds
                    {
                        redStart = -1;
                        redEnd = 0;
                        int end = -1;

                        float x = left;
                        string Black = "", Red = "";

                        // Each pass draws the black text up to the next begin mark, then the red
                        // text between that mark and the following end mark. For a line written as
                        // "ab", begin mark, "cd", end mark, "e": "ab" is drawn black, redEnd moves
                        // past the begin mark, "cd" is drawn red, redEnd moves past the end mark,
                        // no further begin mark is found, and "e" is drawn black below.
                        while ((redStart = NextBeginRed(redEnd, commentDataLine)) >= 0)
                        {
                            Black = commentDataLine.Substring(redEnd, redStart - redEnd);
                            e.Graphics.DrawString(Black, _printFont, Brushes.Black, x, top);

                            // Segments are placed by hand, so x moves by the measured width
                            // without padding, multiplied by 1.03.
                            x += (TextRenderer.MeasureText(e.Graphics, Black, _printFont, maxiSize, TextFormatFlags.NoPadding).Width * 1.03f);

                            // redEnd now points just after the begin mark, which is where the red
                            // text starts.
                            redEnd = redEnd + Black.Length + ScanCheck2Device.BeginTextMark.Length;

                            end = NextEndRed(redEnd, commentDataLine);

                            // Because redEnd equals redStart plus the begin-mark length, this
                            // length is end minus redEnd, which is exactly the red text.
                            if (end >= 0)
                                Red = commentDataLine.Substring(redEnd, end - redStart - ScanCheck2Device.BeginTextMark.Length);

                            if (Red != "")
                            {
                                e.Graphics.DrawString(Red, _printFont, Brushes.Red, x, top);
                                x += (TextRenderer.MeasureText(e.Graphics, Red, _printFont, maxiSize, TextFormatFlags.NoPadding).Width * 1.03f);

                                // Moves past both the red text and its end mark, so the next
                                // search starts with the following black text.
                                redEnd = redEnd + Red.Length + ScanCheck2Device.EndTextMark.Length;
                            }
                        }

                        // Whatever follows the last end mark is drawn black; nothing is drawn when
                        // the line ends with a mark.
                        if (redEnd < commentDataLine.Length)
                        {
                            Black = commentDataLine.Substring(redEnd);
                            e.Graphics.DrawString(Black, _printFont, Brushes.Black, x, top);
                        }

                        // The reset makes the next line's first search start from its own
                        // beginning.
                        redEnd = 0;
                    }
                    else if (commentDataLine.StartsWith(SpecialSymbols.BlueSymbol))    //Blue
                    {
                        e.Graphics.DrawString(commentDataLine.Substring(SpecialSymbols.BlueSymbol.Length), _printFont, Brushes.Blue, textRect);
                    }
                    else   //Black
                        e.Graphics.DrawString(commentDataLine, _printFont, Brushes.Black, textRect);

                    // Every line takes exactly one row, including red lines, and that matches the
                    // row count Reload uses for the panel height.
                    top += height;
                }
            } while (commentDataLine != null);

            // The same gap is included in Reload's height sum, so the image lands inside the sized
            // panel.
            top += _spaceTextAndImage;
            if (_reflectanceImage != null)
                e.Graphics.DrawImage(_reflectanceImage, left, top, _reflectanceImage.Width, _reflectanceImage.Height);
       }

        /// <summary>
        /// The header is cleared and the view type is set to "TextReport", and the printout gets
        /// the same comment, text and image that are shown on screen, under the document title.
        /// </summary>
        public PrintDocument CreatePrintDocument()
        {
            TextPrintDocument textPrintDocument = new TextPrintDocument();

            // A ScanCheck2 printout has no header; TextPrintDocument reads one for the first page.
            textPrintDocument.HeaderString = "";
            textPrintDocument.PrintString = _commentString + _textString;

                // The image is attached only when Reload decoded one; a printout without a profile
                // image is text only.
                if (_reflectanceImage != null)
                    textPrintDocument.ImageOfReflection = _reflectanceImage;

            textPrintDocument.ViewType = "TextReport";

            string docName = this.OwnerDocument.Title;
            textPrintDocument.DocumentName = docName;
            return textPrintDocument;
        }

        /// <summary>
        /// Prints directly with the stored printer settings. A failure in building, reading or
        /// printing is reported as a translated message with the exception text appended, and it
        /// does not propagate.
        /// </summary>
        public void Print()
        {
            PrintDocument printDoc;
            try
            {
                printDoc = this.CreatePrintDocument();
                // The settings are read again on each print, so changes saved from the print
                // dialog apply to later direct prints.
                PrinterSettingHelper.ReadSetting();
                printDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                printDoc.Print();
            }
            catch (Exception ex)
            {
                string message = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!",
                    "\n" + ex.Message);
                OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
            }
        }

        
        /// <summary>
        /// The document and the dialog start from the same stored settings. After OK, the chosen
        /// settings are saved and applied before printing, and Cancel prints nothing.
        /// </summary>
        public void ShowPrintDialog()
        {
            try
            {
                //带对话筐打印
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                PrintDocument document = this.CreatePrintDocument();
                PrinterSettingHelper.ReadSetting();
                document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                printDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog's settings become the shared ones, so later calls to Print use
                    // the printer chosen here.
                    PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;

                    bool flag = false;
                    bool ret = PrinterSettingHelper.SaveSetting(ref flag);

                    // A failed save is reported, but printing still goes on with the chosen
                    // settings.
                    if (ret == false)
                    {
                        //保存错误时给出提示
                        string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
                        OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
                    }

                    this.Refresh();
                    document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                    document.Print();
                }
            }
            catch (Exception ex)
            {
                string message = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!",
                    "\n" + ex.Message);
                OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
            }
        }

      
        /// <summary>
        /// Previews the same document that Print would send, using the stored settings, and reports
        /// failures with their own translated message.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            try
            {
                PrintPreviewDialog PrintPreview = new PrintPreviewDialog();
                PrintPreview.Document = this.CreatePrintDocument();
                PrinterSettingHelper.ReadSetting();
                PrintPreview.Document.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                PrintPreview.ShowDialog(this);
            }
            catch (Exception ex)
            {
                string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PrintWithPreviewError", "Errors occur while printing with preview.",
                    "\n" + ex.Message);
                OwnerDocument.DocumentManager.ShowErrorMessage(null, message, MessageTypes.Error, false);
            }
        }

        /// <summary>
        /// Prints the same text document as Print; there is no separate screen capture.
        /// </summary>
        public void PrintCaptureScreen()
        {
            this.Print();
        }

        #region ## 内部成员 ##

        /// <summary>
        /// Returns the index of the next begin mark at or after indexBegin, or -1. A start index
        /// beyond the string's length makes IndexOf throw, and the catch turns that into -1, which
        /// ends the red loop.
        /// </summary>
        private int NextBeginRed(int indexBegin, string str)
        {
            int beginRedIndex = -1;

            try
            {
                beginRedIndex = str.IndexOf(ScanCheck2Device.BeginTextMark, indexBegin);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return beginRedIndex;
        }

        /// <summary>
        /// Works like NextBeginRed but searches for the end mark, returning -1 when there is none
        /// or the search throws.
        /// </summary>
        private int NextEndRed(int indexBegin, string str)
        {
            int endRedIndex = -1;

            try
            {
                endRedIndex = str.IndexOf(ScanCheck2Device.EndTextMark, indexBegin);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return endRedIndex;
        }

        /// <summary>
        /// Builds a translated header line, followed by the user comment wrapped to pageWidth
        /// pixels, with each wrapped piece prefixed by the blue symbol so the paint handler draws
        /// it blue. Wrapping measures with the control's Font, while the paint handler draws with
        /// _printFont.
        /// </summary>
        private string CommentText(CommentData commentData, int pageWidth)
        {
            string tempText = string.Empty;
            ArrayList tempTexts = new ArrayList();

            string value = "User Comment:";
            // value holds the English default before it is passed by reference to Translate.
            Localizator.Translate("ScanCheck2Result.Text.UserComment", ref value);
            tempText = tempText + value + "\r\n";

            tempTexts.Clear();
            GetTextsPerLine(commentData.User, Font, pageWidth, ref tempTexts);

            for (int i = 0; i < tempTexts.Count; i++)
            {
                tempText = tempText + SpecialSymbols.BlueSymbol + "" + (string)tempTexts[i] + "\r\n";
            }

            return tempText;
        }

        /// <summary>
        /// Splits each source line into pieces that fit pageWidth and appends them to tempArr in
        /// order. An empty source line still adds one empty piece, because an empty string measures
        /// narrower than the page.
        /// </summary>
        private static void GetTextsPerLine(string theText, Font font, int pageWidth, ref ArrayList tempArr)
        {
            string aLine;
            string buffer;
            int sizeOfLastPossibleChar = 0;
            StringReader strReader = new StringReader(theText);

            do
            {
                aLine = strReader.ReadLine();
                if (aLine != null)
                {
                    buffer = aLine;

                    do
                    {
                        // A negative result means the rest of the buffer is taken as the final
                        // piece of this source line; n ≥ 0 means the first n characters are cut
                        // off and the loop continues on the remainder.
                        sizeOfLastPossibleChar = GetSizeOfLastPossibleChar(buffer, font, pageWidth);
                        if (sizeOfLastPossibleChar >= 0)
                        {
                            string sizeOfLastPossibleLine = buffer.Substring(0, sizeOfLastPossibleChar);
                            tempArr.Add(sizeOfLastPossibleLine);
                            buffer = buffer.Substring(sizeOfLastPossibleChar);
                        }
                        else
                        {
                            tempArr.Add(buffer);
                        }
                    } while (sizeOfLastPossibleChar >= 0);
                }
            } while (aLine != null);
        }

        /// <summary>
        /// Returns -1 when the whole string is narrower than pageWidth. Otherwise it returns the
        /// length of the longest prefix that does not exceed pageWidth, found by growing the prefix
        /// one character at a time, or -2 when even the string minus its last character is not
        /// wider. For example, with pageWidth 500, if the first 40 characters measure 505 pixels
        /// and the first 39 do not, the result is 39.
        /// </summary>
        private static int GetSizeOfLastPossibleChar(string str, Font font, int pageWidth)
        {
            //get the size of text
            Size sizeOfText = TextRenderer.MeasureText(str, font);
            if (sizeOfText.Width < pageWidth)
                return -1;

            string sizeOfLostest;
            // The loop stops before the full length, so a string that is wider only with its last
            // character falls through to -2.
            for (int i = 1; i < str.Length; i++)
            {
                sizeOfLostest = str.Substring(0, i);
                if (TextRenderer.MeasureText(sizeOfLostest, font).Width > pageWidth)
                    return i - 1;
            }
            return -2;
        }

        #endregion ## 内部成员 ##

        #region ## 外部重载成员 ##

        /// <summary>
        /// Updates the DPI factors, the title, the comment, the decoded text and the image, then
        /// sizes the panel to fit them. Nothing is done unless the owner is a ScanCheck2Document.
        /// </summary>
        public override void Reload()
        {
            string commentDataString = "";
            if (this.OwnerDocument == null)
                return;

            if (!(this.OwnerDocument is ScanCheck2Document))
                return;

            ScanCheck2Document doc = this.OwnerDocument as ScanCheck2Document;
            float dpi = GetDpiX();

            // A factor changes only when the screen DPI differs from the default, so at the
            // default DPI the factors keep whatever values they already have.
            if (dpi != _defaultDpi)
            {
                float dpix = dpi / _defaultDpi;
                if (_dpiFactorX != dpix)
                {
                    _dpiFactorX = dpix;
                }
            }

            dpi = GetDpiY();
            if (dpi != _defaultDpi)
            {
                float dpiy = dpi / _defaultDpi;
                if (_dpiFactorY != dpiy)
                {
                    _dpiFactorY = dpiy;
                    // The table height is multiplied whenever the vertical factor changes to a new
                    // value.
                    this._defaultCodewordTableHeight = (int)(_defaultCodewordTableHeight * dpiy);
                }
            }

            this.ReloadTitel(); //reload title

            // Without an SC2RESULT element the title is still refreshed, but the comment, text,
            // image and size are left unchanged.
            XmlElement resultElement = doc.ResultData.DocumentElement["DOCUMENT"]["SC2RESULT"];
            if (resultElement == null)
                return;

            // The comment has to be rebuilt first, because the row count below covers the comment
            // and the text together.
            this.ReloadComment(); //reload comment

            if (resultElement["TEXT"] != null)
                _textString = Encoding.UTF8.GetString(System.Convert.FromBase64String(resultElement["TEXT"].FirstChild.Value));
            commentDataString = _commentString +
                _textString;

            if (resultElement["PROFILEIMAGE"] != null)
            {
                MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(resultElement["PROFILEIMAGE"].FirstChild.Value));
                _reflectanceImage = new Bitmap(memoryStream);
            }

            int curserRow = 0;
            string commentDataLine;

            // The panel height is computed from this row height, one row per line, to match the
            // paint handler.
            int spaceLines = TextRenderer.MeasureText("TestText", _printFont).Height;

            int top = 50;
            StringReader strReader = new StringReader(commentDataString);

            do
            {
                commentDataLine = strReader.ReadLine();
                if (commentDataLine != null)
                    curserRow++;
            } while (commentDataLine != null);

            int documentHeight;
            // The height is the top margin, the rows, the gap, the image height and two more gaps.
            // For example, 30 rows of 16 pixels with a 300-pixel image gives 50 + 480 + 20 + 300 +
            // 40 = 890; without the image it gives 50 + 480 + 40 = 570.
            if (_reflectanceImage != null)
                documentHeight = top + curserRow * spaceLines + _spaceTextAndImage + _reflectanceImage.Height + 2 * _spaceTextAndImage;
            else
                documentHeight = top + curserRow * spaceLines + 2 * _spaceTextAndImage;

            // The width is at least 1000, or wide enough for the image plus the 50-pixel margin on
            // each side; a 1200-pixel image gives 1300.
            int controlWidth = 1000;
            panelDocument.Width = 1000;
            if (_reflectanceImage != null)
            {
                controlWidth = System.Math.Max(controlWidth, _reflectanceImage.Width + 50 + 50);
                panelDocument.Width = System.Math.Max(panelDocument.Width, _reflectanceImage.Width + 50 + 50);
            }

            panelDocument.SetBounds(panelDocument.Location.X,
              panelDocument.Location.Y,
              controlWidth,
              documentHeight);

            SetBounds(base.Location.X,
              base.Location.Y,
              panelDocument.Width,
              documentHeight);
        }

        /// <summary>
        /// Sets _commentString from the owner's comment wrapped at 500 pixels, or to empty when
        /// there is no owner or no comment.
        /// </summary>
        private void ReloadComment()
        {
            CommentData comment = null;
            if (this.OwnerDocument != null)
            {
                if (this.OwnerDocument.Comment != null)
                    comment = this.OwnerDocument.Comment;
            }

            if (comment != null)
            {
                _commentString = CommentText(comment, 500);
                // This adds a line holding only a space, which separates the comment from the
                // result text that follows it.
                _commentString += " \n";
            }
            else
            {
                _commentString = string.Empty;
            }
        }

        /// <summary>
        /// A modified document gets the not-saved symbol in front of its title. An owner that
        /// cannot be cast to IDocumentFile, or a null owner, throws inside the try, and the catch
        /// leaves the caption as it is.
        /// </summary>
        private void ReloadTitel()
        {
            if (this.OwnerDocument != null)
            {
                this.labelCaption.Text = this.OwnerDocument.Title;
            }

            try
            {
                bool changed = ((IDocumentFile)this.OwnerDocument).Modified;
                if (changed)
                {
                    this.labelCaption.Text = BasicFunctions.NotSavedSymbol + this.labelCaption.Text;
                }
            }
            catch
            {
            }
        }

        private void ReloadLanguage()
        {
            this.Reload();
        }

        /// <summary>
        /// Returns the comment and the text as plain lines joined by "\n", with every color, style
        /// and table symbol and both red marks removed, so nothing from the markup is left in the
        /// copied text.
        /// </summary>
        public string ToText()
        {
            string commentDataString = "";

            commentDataString = _commentString +
            _textString;

            string text;
            string textLine;
            text = "";
            StringReader strReader = new StringReader(commentDataString);

            do
            {
                textLine = strReader.ReadLine();
                if (textLine != null)
                {
                    textLine = textLine.Replace(SpecialSymbols.RedSymbol, string.Empty);
                    textLine = textLine.Replace(SpecialSymbols.BlueSymbol, string.Empty);
                    textLine = textLine.Replace(SpecialSymbols.BoldSymbol, string.Empty);
                    textLine = textLine.Replace(SpecialSymbols.BrownSymbol, string.Empty);
                    textLine = textLine.Replace(SpecialSymbols.LargeSymbol, string.Empty);
                    textLine = textLine.Replace(SpecialSymbols.SmallSymbol, string.Empty);
                    textLine = textLine.Replace(SpecialSymbols.TableSymbol, string.Empty);
                    textLine = textLine.Replace(ScanCheck2Device.BeginTextMark, "");
                    textLine = textLine.Replace(ScanCheck2Device.EndTextMark, "");

                    text = text + textLine + "\n";
                }
            } while (textLine != null);

            return text;
        }

        #endregion ## 外部重载成员 ##


        /// <summary>
        /// Frees the designer container's components when the control is disposed explicitly, then
        /// lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
            this.panelOut = new System.Windows.Forms.Panel();
            this.panelDocument = new System.Windows.Forms.Panel();
            this.panelOut.SuspendLayout();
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
            this.labelCaption.Size = new System.Drawing.Size(982, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // panelOut
            // 
            this.panelOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOut.AutoScroll = true;
            this.panelOut.BackColor = System.Drawing.Color.Ivory;
            this.panelOut.Controls.Add(this.panelDocument);
            this.panelOut.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOut.Location = new System.Drawing.Point(0, 33);
            this.panelOut.Name = "panelOut";
            this.panelOut.Size = new System.Drawing.Size(623, 447);
            this.panelOut.TabIndex = 1;
            // 
            // panelDocument
            // 
            this.panelDocument.AutoScroll = true;
            this.panelDocument.Location = new System.Drawing.Point(3, 0);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(647, 508);
            this.panelDocument.TabIndex = 0;
            this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
            // 
            // ScanCheck2ResultView
            // 
            this.Controls.Add(this.panelOut);
            this.Controls.Add(this.labelCaption);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ScanCheck2ResultView";
            this.Size = new System.Drawing.Size(626, 483);
            this.Load += new System.EventHandler(this.ResultView_Load);
            this.panelOut.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
