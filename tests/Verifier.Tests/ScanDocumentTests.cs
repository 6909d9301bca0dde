/*
 * Tests the main window, TransWin32Form, with its DocumentManager on a configuration and folders
 * of its own under a temporary XDG_CONFIG_HOME. Most tests open a copy of a shipped Data file,
 * sometimes edited at its SYMBOLRESULT. They then act through the explorer's context menu, the
 * main menu, the print classes or dialogs answered through WithDialog. Assertions cover the
 * document, its view, files written to the out folder, or the text of MessageBoxWithTimer boxes.
 * The constructor sets the environment variable and Configuration before it creates the form.
 * Dispose undoes this in reverse: it closes message boxes and documents, then the form, then
 * Configuration, and finally restores the variable and deletes the folder.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Verifier.Controls;
using Verifier.Device;
using Verifier.SymbolResult;
using Xunit;

namespace Verifier.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time. That matters here because the environment
    /// variable, Configuration and PrinterSettingHelper.MyPrinterSetting are shared by the whole
    /// process.
    /// </summary>
    [Collection("Statics")]
    public class ScanDocumentTests : IDisposable
    {
        /// <summary>
        /// This folder is unique to each test instance. It serves as the config home and holds the
        /// out and docs folders and the copied data files.
        /// </summary>
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "ScanDocumentTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous value is kept so that Dispose can restore it, even when it was null.
        /// </summary>
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly TransWin32Form _form;
        private readonly DocumentManager _manager;

        // The main window as the program starts it, on a configuration and a document folder of
        // its own.
        public ScanDocumentTests()
        {
            // The variable is set before Configuration.Initialize and before the form is
            // constructed, because both come after it in this constructor.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), "/CONFIG/VERIFIER/TRANSWIN32", true, false);
            Directory.CreateDirectory(Path.Combine(_appData, "out"));
            Directory.CreateDirectory(Path.Combine(_appData, "docs"));
            // The document folder points into the test folder. The AUTOSAVE check later expects
            // the automatically saved file to be written here.
            User("DOCUMENTS").SetAttribute("PATH", Path.Combine(_appData, "docs"));
            _form = new TransWin32Form();
            _form.Show();
            // The manager is taken from the form after Show.
            _manager = _form.DocumentManager;
        }

        public void Dispose()
        {
            // Message boxes left open by a test are closed first. ToList is needed because closing
            // a form changes Application.OpenForms.
            foreach (Form open in Application.OpenForms.OfType<MessageBoxWithTimer>().ToList())
                open.Close();
            bool abort = false;
            // Every document under the department document is closed with RequireSaveTypes.Ignore,
            // so no save question blocks Dispose. The abort flag is not read afterwards.
            _manager.CloseAllChildDocuments((IDocument)_manager.GetDepartmentDocument(), RequireSaveTypes.Ignore, ref abort);
            _form.Close();
            _form.Dispose();
            Configuration.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldAppData);
            // Deleting recursively also removes the out, docs and copied data files.
            Directory.Delete(_appData, true);
        }

        private static XmlElement User(string name)
        {
            return (XmlElement)Configuration.User.Xml[name];
        }

        // A copy of a data file; edit changes the copy's SYMBOLRESULT.
        private string Copy(string name, Action<XmlElement> edit = null)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name));
            if (edit != null)
                edit(xml.DocumentElement["DOCUMENT"]["SYMBOLRESULT"]);
            string path = Path.Combine(_appData, name);
            xml.Save(path);
            return path;
        }

        /// <summary>
        /// Asserts that opening worked, then pumps pending messages so the form can finish
        /// reacting. The active document is cast to ScanDocument, which throws if the opened file
        /// produced another kind of document.
        /// </summary>
        private ScanDocument Open(string name, Action<XmlElement> edit = null)
        {
            Assert.True(_manager.OpenDocument(Copy(name, edit)));
            Application.DoEvents();
            return (ScanDocument)_manager.ActiveDocument;
        }

        /// <summary>
        /// Looks first among the top-level items of the explorer's context menu, then inside its
        /// View submenu. The string indexer returns null when neither has the name.
        /// </summary>
        private ToolStripItem MenuItem(string name)
        {
            ContextMenuStrip menu = Find<DocumentExplorer>(_form).ContextMenuStrip;
            return menu.Items[name] ?? ((ToolStripMenuItem)menu.Items["menuDocumentView"]).DropDownItems[name];
        }

        // A left click on the document's node in the explorer.
        private void Pick(IDocument document)
        {
            TreeNode node = Find<DocumentExplorer>(_form).Find(document);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node.TreeView, new object[] { click });
            Application.DoEvents();
        }

        /// <summary>
        /// Single requires exactly one MessageBoxWithTimer to be open.
        /// </summary>
        private static string Message()
        {
            return Message(Application.OpenForms.OfType<MessageBoxWithTimer>().Single());
        }

        /// <summary>
        /// The box's text is read from its private _lastMsg field through reflection.
        /// </summary>
        private static string Message(MessageBoxWithTimer box)
        {
            return (string)typeof(MessageBoxWithTimer).GetField("_lastMsg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        // Runs the action while the first dialog of type T is answered once it shows (DeviceSessionTests.Answer).
        private static void WithDialog<T>(Action<T> onShown, Action action, Func<T, bool> match = null) where T : Form
        {
            Exception failure = null;
            Timer timer = DeviceSessionTests.Answer(match ?? (f => true), onShown, ex => failure = ex);
            action();
            timer.Dispose();
            Assert.Null(failure);
        }

        /// <summary>
        /// Searches depth first and checks each child before that child's descendants. Returns the
        /// first control of type T in Controls order, or null when there is none.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void OpenedResultsShowInExplorerAndCanvasInEachView()
        {
            DocumentExplorer explorer = Find<DocumentExplorer>(_form);
            DocumentCanvas canvas = Find<DocumentCanvas>(_form);
            foreach (string name in new[] { "Single1D.tws", "Single2D.tws" })
            {
                ScanDocument document = Open(name);
                Assert.Equal(Path.GetFileNameWithoutExtension(name), document.Title);
                Assert.Same(_manager.GetDepartmentDocument(), explorer.Find(document).Parent.Tag);
                Assert.Same(document, canvas.Selected);
                // A freshly opened result is expected to start in the simple graphic view.
                Assert.Equal(ViewTypes.SimpleGraphic, document.View.ViewType);
                foreach (ViewTypes type in new[] { ViewTypes.Graphic, ViewTypes.Text, ViewTypes.ADB, ViewTypes.SimpleGraphic })
                {
                    // Each view is chosen through its menu item, whose name is "menuDocumentView"
                    // followed by the enum name, for example menuDocumentViewText.
                    MenuItem("menuDocumentView" + type).PerformClick();
                    Application.DoEvents();
                    Assert.Equal(type, document.View.ViewType);
                    Assert.Same(document, canvas.Selected);
                }
            }
            // EAN-13 is a GS1 code and has its own view; a 2D result without GS1 data keeps the graphic.
            MenuItem("menuDocumentViewGS1").PerformClick();
            // After the loop, the active document is Single2D, so the GS1 item must leave its view
            // as Graphic.
            Assert.Equal(ViewTypes.Graphic, _manager.ActiveDocument.View.ViewType);
            // The first ScanDocument in the list is Single1D, which holds the EAN-13 result.
            _manager.ActiveDocument = _manager.Documents.OfType<ScanDocument>().First();
            MenuItem("menuDocumentViewGS1").PerformClick();
            Assert.Equal("SingleGS1View", _manager.ActiveDocument.View.GetType().Name);
        }

        [Fact]
        public void MultiResultOpensItsScansAsIndividualDocuments()
        {
            // Turns Single1D into a multi result. Two copies of SYMBOLRESULT are appended inside
            // it, each with a new ID and STATUS NO set to 1 or 2. The outer STATUS gets TYPE 8, NO
            // 2 and SIZE 2, and DOCUMENT is marked TYPE Multi.
            ScanDocument multi = Open("Single1D.tws", result =>
            {
                for (int no = 1; no <= 2; no++)
                {
                    XmlElement scan = (XmlElement)result.AppendChild(result.CloneNode(true));
                    scan.SetAttribute("ID", Guid.NewGuid().ToString());
                    scan["STATUS"].SetAttribute("NO", no.ToString());
                }
                result["STATUS"].SetAttribute("TYPE", "8");
                result["STATUS"].SetAttribute("NO", "2");
                result["STATUS"].SetAttribute("SIZE", "2");
                result.ParentNode.Attributes["TYPE"].Value = "Multi";
            });

            // Each scan becomes a child document, titled with the parent's title plus " #" and its
            // number.
            Assert.Equal(new[] { "Single1D #1", "Single1D #2" }, multi.Documents.Select(d => d.Title));
            IDocument scan2 = multi.Documents[1];
            Assert.IsType<IndividualScanDocument>(scan2);
            Assert.Same(multi, Find<DocumentExplorer>(_form).Find(scan2).Parent.Tag);
            // A scan gets its view once the user picks it in the explorer; its page shows over the parent's.
            Pick(scan2);
            Assert.Equal(ViewTypes.SimpleGraphic, scan2.View.ViewType);
            Assert.Same(scan2, Find<DocumentCanvas>(_form).Selected);
            Assert.True(((Control)scan2.View).Visible);
            Assert.False(((Control)multi.View).Visible);
        }

        [Fact]
        public void DifferenceResultWithCommentOpensInItsView()
        {
            ScanDocument document = Open("Single1D.tws", result =>
            {
                // Each parameter the view compares, in the result, its reference and its difference.
                string values = " STATUS='127' VAL='50' MIN='5' MAX='60' GRADE='40'";
                foreach (string name in "MOD RMIN DEFECT DECODABILITY PRINTGROWTH IXRORIO_SC IXRORIO_EC SPACE EVALUE PVALUE MEAN SIZE MAGFAC RATIO CPI".Split(' '))
                    result.InnerXml += "<" + name + values + "><RS" + values + "/><RB" + values + "/></" + name + ">";
                result["BAR"].SetAttribute("GRADE", "40");
                foreach (string name in new[] { "REFERENCE", "DIFFERENCE" })
                    result.ParentNode.AppendChild(result.OwnerDocument.CreateElement(name)).AppendChild(result.CloneNode(true));
            });
            Assert.Equal("DifferenceTextView", document.View.GetType().Name);
            Assert.True(((Control)document.View).Visible);
            // "Lot 7" is the comment stored in the shipped Single1D data. The reopen test reads
            // the same value from Comment.User.
            Assert.Contains("Lot 7", ((IViewPrint)document.View).ToText());
            Assert.Empty(Application.OpenForms.OfType<MessageBoxWithTimer>());
        }

        [Fact]
        public void DifferenceLackingParametersKeepsEachRowOnItsLine()
        {
            ScanDocument document = Open("Single1D.tws", result =>
            {
                string values = " STATUS='127' VAL='50' MIN='5' MAX='60' GRADE='40'";
                foreach (string name in "MOD RMIN DEFECT DECODABILITY PRINTGROWTH IXRORIO_SC IXRORIO_EC SPACE EVALUE PVALUE MEAN SIZE MAGFAC RATIO CPI".Split(' '))
                    result.InnerXml += "<" + name + values + "><RS" + values + "/><RB" + values + "/></" + name + ">";
                result["BAR"].SetAttribute("GRADE", "40");
                foreach (string name in new[] { "REFERENCE", "DIFFERENCE" })
                    result.ParentNode.AppendChild(result.OwnerDocument.CreateElement(name)).AppendChild(result.CloneNode(true));
                XmlElement difference = result.ParentNode["DIFFERENCE"]["SYMBOLRESULT"];
                // The DECODE and DEFECT parameters are removed only from the DIFFERENCE copy, so
                // the view has rows where the difference data is missing.
                difference.RemoveChild(difference["DECODE"]);
                difference.RemoveChild(difference["DEFECT"]);
            });
            string[] lines = ((IViewPrint)document.View).ToText().Split('\n');
            Assert.Contains(lines, line => line.Contains("[REF]"));
            // IndexOf differs from LastIndexOf only when "[REF]" appears at least twice in a line,
            // so this asserts that every line holds at most one.
            Assert.DoesNotContain(lines, line => line.IndexOf("[REF]") != line.LastIndexOf("[REF]"));
        }

        [Fact]
        public void SavedAndDeletedResultReopensTheSame()
        {
            ScanDocument document = Open("Single1D.tws");
            string saved = Path.Combine(_appData, "out", "lot7.tws");
            Assert.True(_manager.SaveDocumentAs(document, saved));
            // Save As renames the document after the new file, without its extension.
            Assert.Equal("lot7", document.Title);
            Assert.True(_manager.SaveDocument(document));

            _manager.CloseDocument(document, RequireSaveTypes.Ask, true, true);
            Assert.DoesNotContain(document, _manager.Documents);

            Assert.True(_manager.OpenDocument(saved));
            ScanDocument reopened = (ScanDocument)_manager.ActiveDocument;
            Assert.NotSame(document, reopened);
            Assert.Equal("1234567890128", reopened.ScanResultMapping.HumanRead);
            Assert.Equal(3.0f, reopened.ScanResultMapping.ScanReflectanceProfileClassNumber);
            Assert.Equal("Lot 7", reopened.Comment.User);
            MenuItem("menuDocumentDelete").PerformClick();
            Assert.DoesNotContain(reopened, _manager.Documents);
            // Deleting through the menu removes the document from the manager and also deletes its
            // file.
            Assert.False(File.Exists(saved));

            // A new measurement is saved under the automatic name when AUTOSAVE is on.
            User("DOCUMENTS").SetAttribute("AUTOSAVE", "True");
            XmlDocument measurement = new XmlDocument();
            measurement.Load(Copy("Single1D.tws"));
            // ReplaceChild puts SYMBOLRESULT where DOCUMENT stood, so the measurement has
            // SYMBOLRESULT directly under the root, with no DOCUMENT element.
            measurement.DocumentElement.ReplaceChild(measurement.DocumentElement["DOCUMENT"]["SYMBOLRESULT"], measurement.DocumentElement["DOCUMENT"]);
            ScanDocument created = ScanDocument.CreateDocument(measurement, _manager, (IDocument)_manager.GetDepartmentDocument());
            // The automatic title starts with the date 2006-05-09 taken from the shipped data.
            Assert.StartsWith("2006-05-09_#", created.Title);
            // Backslashes are replaced so the comparison holds whichever separator the file name
            // uses.
            Assert.Equal(Path.Combine(_appData, "docs", created.Title + ".tws"), created.FileName.Replace('\\', '/'));
            // With AUTOSAVE on, the new document must already be saved and so not marked modified.
            Assert.False(created.Modified);
            _manager.CloseDocument(created, RequireSaveTypes.Ask, true, true);
            Assert.True(_manager.OpenDocument(created.FileName));
            Assert.Equal("1234567890128", ((ScanDocument)_manager.ActiveDocument).ScanResultMapping.HumanRead);
        }

        [Fact]
        public void AnAIOrDITokenWhoseEndTheDateTakesStaysInTheTitle()
        {
            XmlDocument measurement = new XmlDocument();
            measurement.Load(Copy("Single1D.tws"));
            // The same root layout as the automatic-save case, with SYMBOLRESULT directly under
            // the root.
            measurement.DocumentElement.ReplaceChild(measurement.DocumentElement["DOCUMENT"]["SYMBOLRESULT"], measurement.DocumentElement["DOCUMENT"]);
            ScanDocument document = new ScanDocument();
            Assert.True(document.Load(measurement));
            // With SAVEAUTOFILENAMEISSIMPLE set to False, the title follows the expert pattern set
            // in the loop below.
            User("DOCUMENTS").SetAttribute("SAVEAUTOFILENAMEISSIMPLE", "False");
            // The token typed without its end symbol, then the date token, which ends it for the check.
            foreach (string token in new[] { "%#AI01", "%#DI8P" })
            {
                User("DOCUMENTS").SetAttribute("SAVEAUTOFILENAMEEXPERTMARCO", token + "%#D%");
                // GenerateTitle runs on a worker task with a 5 second limit, so a title generator
                // that never returns fails the test instead of hanging it.
                Task title = Task.Run(() => document.GenerateTitle());
                Assert.True(title.Wait(5000), "the title never came back");
                // The token must stay in the title literally, directly followed by the date: for
                // example "%#AI01" becomes "%#AI012006-05-09".
                Assert.Equal(token + "2006-05-09", document.Title);
            }
        }

        [Fact]
        public void CsvAppendsUnderAMatchingHeaderAndTxtHoldsTheReport()
        {
            XmlElement csv = User("CSVEXPORT");
            csv.SetAttribute("SEPARATOR", ",");
            // DEFINE lists the columns as "Symbology, Decode". The header line must read
            // "Symbology,Decode", so the space after the comma is dropped when the header is
            // written.
            csv.AppendChild(csv.OwnerDocument.CreateElement("COLUMNS")).Attributes.Append(csv.OwnerDocument.CreateAttribute("DEFINE")).Value = "Symbology, Decode";
            csv["AUTOMATIC"].SetAttribute("USERDIR", Path.Combine(_appData, "out"));
            csv["AUTOMATIC"].SetAttribute("ENABLEUSERFILE", "True");
            Open("Single1D.tws");
            MenuItem("menuDocumentExportCSV").PerformClick();
            Open("Single2D.tws");
            // The second export has to append its row under the header already in export.csv, not
            // write the header again.
            MenuItem("menuDocumentExportCSV").PerformClick();
            Assert.Equal(new[] { "Symbology,Decode", "\"Code_EAN13\",\"4\"", "\"Code_Datamatrix_ECC200\",\"4\"" },
                File.ReadAllLines(Path.Combine(_appData, "out", "export.csv")));

            string txt = Path.Combine(_appData, "out", "report.txt");
            // Export to a .txt path writes the text report. Both the decoded number and the
            // ISO/IEC 15416 reference must appear in it.
            Assert.True(_manager.Documents.OfType<ScanDocument>().First().Export(txt));
            string report = File.ReadAllText(txt);
            Assert.Contains("1234567890128", report);
            Assert.Contains("ISO/IEC 15416", report);
        }

        [Fact]
        public void TxtLinesKeepEveryColumnWithoutItsFormatTags()
        {
            // "10" is wrapped in two SpecialSymbol.Font markers, and "A" carries SetFormatString
            // formatting. GetFormatString has to drop both kinds of tags while keeping the tab
            // between the columns.
            string line = "Grade" + SpecialSymbol.Font + "10" + SpecialSymbol.Font + "\t" + SpecialSymbol.SetFormatString("A", "Left", 5, "Blue", 8);
            string text = "";
            SpecialSymbol.GetFormatString(line, ref text);
            Assert.Equal("Grade\tA", text);
            // text still holds "Grade\tA" from the first call. The expected "Grade" shows the
            // output replaces the ref argument instead of appending to it.
            SpecialSymbol.GetFormatString("Grade" + SpecialSymbol.Font + "10" + SpecialSymbol.Font, ref text);
            Assert.Equal("Grade", text);
        }

        [Fact]
        public void CsvLeavesTheCompositeZModuleEmptyForANonComposite()
        {
            // The column header includes the micrometre unit from ResultNode.MicrometerShort.
            string column = "Composite Z-Module [" + Verifier.SymbolResult.ResultNode.MicrometerShort + "]";
            XmlElement csv = User("CSVEXPORT");
            csv.SetAttribute("SEPARATOR", ",");
            csv.AppendChild(csv.OwnerDocument.CreateElement("COLUMNS")).Attributes.Append(csv.OwnerDocument.CreateAttribute("DEFINE")).Value = "Symbology, " + column;
            csv["AUTOMATIC"].SetAttribute("USERDIR", Path.Combine(_appData, "out"));
            csv["AUTOMATIC"].SetAttribute("ENABLEUSERFILE", "True");
            // A 2D result measured in mil, with its own module size.
            Open("Single2D.tws", result =>
            {
                result["VALUEBASES"].SetAttribute("MILUNIT", "1");
                result.InnerXml += "<MODULESIZE STATUS='127' VAL='10000'/>";
            });
            MenuItem("menuDocumentExportCSV").PerformClick();
            // For the Data Matrix row, the Z-module field must be empty, which leaves the line
            // ending right after the separator.
            Assert.Equal(new[] { "Symbology," + column, "\"Code_Datamatrix_ECC200\"," },
                File.ReadAllLines(Path.Combine(_appData, "out", "export.csv")));
        }

        [Fact]
        public void ShortAndLongReportsArePreviewedAndPrintedToFile()
        {
            // The shared printer settings are replaced during the test and restored in finally,
            // even when an assertion fails.
            PrinterSettings before = PrinterSettingHelper.MyPrinterSetting;
            try
            {
                PreviewAndPrintToFile();
            }
            finally
            {
                PrinterSettingHelper.MyPrinterSetting = before;
            }
            Assert.Empty(Application.OpenForms.OfType<MessageBoxWithTimer>());
        }

        private void PreviewAndPrintToFile()
        {
            foreach (string name in new[] { "Single1D.tws", "Single2D.tws" })
            {
                ScanDocument document = Open(name);
                foreach (string longformat in new[] { "False", "True" })
                {
                    User("PRINT").SetAttribute("LONGFORMAT", longformat);
                    // Fresh settings are used for each round, so print-to-file from the previous
                    // round does not affect the preview.
                    PrinterSettingHelper.MyPrinterSetting = new PrinterSettings();
                    string previewed = null;
                    // The preview dialog is answered by recording which PrintDocument class it
                    // shows and then closing it.
                    WithDialog<PrintPreviewDialog>(dialog => { previewed = dialog.Document.GetType().Name; dialog.Close(); }, document.ShowPrintPreviewDialog);

                    string output = Path.Combine(_appData, "out", name + longformat + ".ps");
                    PrinterSettingHelper.MyPrinterSetting.PrintToFile = true;
                    PrinterSettingHelper.MyPrinterSetting.PrintFileName = output;
                    document.Print();

                    // The short format always uses Text2DShortPrintDocument. The long format uses
                    // TextPrintDocument for the 1D file and Text2DPrintDocument for the 2D file.
                    string expected = longformat == "False" ? "Text2DShortPrintDocument" : name == "Single1D.tws" ? "TextPrintDocument" : "Text2DPrintDocument";
                    Assert.Equal(expected, previewed);
                    // The printed file is expected to start with the PostScript header "%!PS".
                    Assert.StartsWith("%!PS", File.ReadAllText(output));
                }
            }
        }

        // The first page of the short report on the result, as the print preview draws it.
        private static Bitmap ShortReportPage(ResultNode result)
        {
            // A PreviewPrintController keeps each printed page as an image instead of sending it
            // to a printer. Entry 0 of its page list is the first page.
            Text2DShortPrintDocument report = new Text2DShortPrintDocument { ScanResult = result };
            PreviewPrintController preview = new PreviewPrintController();
            report.PrintController = preview;
            report.Print();
            return (Bitmap)preview.GetPreviewPageInfo()[0].Image;
        }

        // Pixels of the colour in the top eighth of the page, where the header stands.
        private static int PixelsInHeader(Bitmap page, Func<Color, bool> colour)
        {
            // Only the rows above Height / 8 are counted, using integer division. A page 1100
            // pixels high, for example, counts rows 0 to 136.
            int count = 0;
            for (int y = 0; y < page.Height / 8; y++)
                for (int x = 0; x < page.Width; x++)
                    if (colour(page.GetPixel(x, y)))
                        count++;
            return count;
        }

        [Fact]
        public void ShortReportHeaderMarksOnlyAFailingGradeRed()
        {
            foreach (string light in new[] { "1", "4" })
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(Copy("Single1D.tws", result => result["STATUS"].SetAttribute("LIGHT", light)));
                Bitmap page = ShortReportPage(new ScanResult(xml.DocumentElement["DOCUMENT"]["SYMBOLRESULT"]));
                // Red here means a high red channel with low green and blue. The test expects such
                // pixels in the header only for LIGHT "4", never for "1".
                Assert.Equal(light == "4", PixelsInHeader(page, c => c.R > 200 && c.G < 80 && c.B < 80) > 0);
            }
        }

        [Fact]
        public void ShortReportWithoutAResultPrintsItsHeader()
        {
            // The title and the labels are drawn in black.
            Assert.NotEqual(0, PixelsInHeader(ShortReportPage(null), c => c.R < 80 && c.G < 80 && c.B < 80));
        }

        [Fact]
        public void GraphicViewShowsTheWarningLimitsOfTheBars()
        {
            ScanDocument document = Open("Single1D.tws", result =>
            {
                // The limits are stored in thousandths: -10000 and 12000 must show as -10 and 12
                // on the bar.
                result["BAR"]["NORM"].SetAttribute("WARNMIN", "-10000");
                result["BAR"]["NORM"].SetAttribute("WARNMAX", "12000");
            });
            MenuItem("menuDocumentViewGraphic").PerformClick();
            MetricDeviation bar = ((Control)document.View).Controls.Find("metricDeviationBar", true).OfType<MetricDeviation>().Single();
            Assert.Equal(-10f, bar.WarningMin);
            Assert.Equal(12f, bar.WarningMax);
        }

        // A cross-row and a composite result with a scan image: the image is the document's, so
        // its text view leaves it usable when the view is disposed.
        [Theory]
        [InlineData("CrossRowStacked", "CrossRowTextView")]
        [InlineData("Composite", "CompositeTextView")]
        public void DisposedTextViewLeavesTheDocumentsScanImage(string type, string view)
        {
            ScanDocument document = Open("Single2D.tws", result =>
            {
                // STATUS TYPE takes the integer value of the MeasureTypes member named by type,
                // and DOCUMENT TYPE takes its name. A 2 by 2, 8-bit scan image is added.
                result["STATUS"].SetAttribute("TYPE", ((int)Enum.Parse(typeof(Verifier.SymbolResult.MeasureTypes), type)).ToString());
                result.ParentNode.Attributes["TYPE"].Value = type;
                result.InnerXml += "<SCAN><HEADER NUMBER='0'/><DATA TYPE='Image' BITPERVALUE='8' WIDTH='2' HEIGHT='2'>AAAA/w==</DATA></SCAN>";
            });
            MenuItem("menuDocumentViewText").PerformClick();
            Assert.Equal(view, document.View.GetType().Name);
            ((Control)document.View).Dispose();
            // Reading the width after the view has been disposed requires the view to leave the
            // document's scan image intact.
            Assert.Equal(2, document.ScanResultMapping.ScanImage.Width);
        }

        [Fact]
        public void CommentDialogEditsTheComment()
        {
            ScanDocument document = Open("Single1D.tws");
            WithDialog<ConfigCommentDialog>(dialog =>
            {
                dialog.Controls.Find("textBoxUserComment", true).Single().Text = "Lot 9";
                // The dialog's AcceptButton is pressed, so the edited text is accepted just as a
                // click on it would.
                DeviceSessionTests.Press(dialog.AcceptButton);
            }, () => MenuItem("menuDocumentComment").PerformClick());
            Assert.Equal("Lot 9", document.Comment.User);
            Assert.True(document.Modified);
            // The comment is written both to the Comment object and to the document's XML under
            // COMMENT/@VALUE, and the document is marked modified.
            Assert.Equal("Lot 9", document.XmlResult.SelectSingleNode("VERIFIER/DOCUMENT/COMMENT/@VALUE").Value);
        }

        [Fact]
        public void NewerResultWithoutLicenceAndDamagedFileAreRefused()
        {
            // BUILD "1" marks the result as coming from a newer device. Without the licence
            // option, opening is refused with the message checked below.
            string newer = Copy("Single1D.tws", result => result["VERSIONINFO"].SetAttribute("BUILD", "1"));
            Assert.False(_manager.OpenDocument(newer));
            Assert.Equal("Measuring report for manufacturer purposes\nPlease enable TransWin32 license on your verifier.\n" + newer, Message());
            Application.OpenForms.OfType<MessageBoxWithTimer>().Single().Close();

            // The same result from a device with the licence opens.
            Open("Single1D.tws", result => { result["VERSIONINFO"].SetAttribute("BUILD", "1"); result["STATUS"].SetAttribute("OPTIONS", "16"); });

            string damaged = Path.Combine(_appData, "damaged.tws");
            // Only the first 300 characters of the file are kept, which leaves XML the document
            // cannot load.
            File.WriteAllText(damaged, File.ReadAllText(newer).Substring(0, 300));
            Assert.False(_manager.OpenDocument(damaged));
            Assert.StartsWith("Initialization of the document was failed\n", Message());
            // After both refusals, only the licensed document is open.
            Assert.Single(_manager.Documents.OfType<ScanDocument>());
        }

        // The shipped language file, as the program's start loads it.
        internal static void LoadLanguage()
        {
            // The index file is set before the language, which uses the culture with LCID 1033
            // (English, United States).
            Localizator.LanguageIndexFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "index.xml");
            Localizator.Dictionary.CurrentLanguage = new CultureInfo(1033);
        }

        [Fact]
        public void PassingResultIsLabelledPassInTheSimpleView()
        {
            LoadLanguage();
            ScanDocument document = Open("Single1D.tws");
            Assert.Equal(ViewTypes.SimpleGraphic, document.View.ViewType);
            // The grade control of the simple view has to show the localized "Pass" label, which
            // depends on the language loaded above.
            Assert.Equal("Pass 3", Find<SRPGradeControl>((Control)document.View).Content);
        }

        [Fact]
        public void Gs1ViewWritesItsPageFromTheShippedTemplate()
        {
            // The view copies the template into its working folder where that has none.
            string work = Path.Combine(BasicFunctions.GetTempPath_TW32Working(), "HTML");
            // The working HTML folder is deleted first, so the page can only come from a fresh
            // copy of the template.
            if (Directory.Exists(work))
                Directory.Delete(work, true);
            Open("Single1D.tws");
            MenuItem("menuDocumentViewGS1").PerformClick();
            string page = File.ReadAllText(Path.Combine(work, "temp_index.htm"));
            Assert.Contains(">1234567890128<", page);
            Assert.Contains("Lot 7", page);
            // The page must hold no escaped "<", so the markup the view writes into it is not
            // escaped.
            Assert.DoesNotContain("&lt;", page);
        }

        [Fact]
        public void EachOfTwoOpenDocumentsShowsInTheCanvas()
        {
            ScanDocument first = Open("Single1D.tws");
            ScanDocument second = Open("Single2D.tws");
            // The documents are activated in the order second, first, second, so each switch in
            // either direction must show the activated view.
            foreach (ScanDocument document in new[] { second, first, second })
            {
                _manager.ActiveDocument = document;
                Application.DoEvents();
                Assert.True(((Control)document.View).Visible);
            }
        }

        [Fact]
        public void AfterClosingTheShownDocumentTheOtherShowsWhenPicked()
        {
            ScanDocument first = Open("Single1D.tws");
            Open("Single2D.tws");
            ((ToolStripMenuItem)_form.MainMenuStrip.Items["menuFile"]).DropDownItems["menuFileClose"].PerformClick();
            Pick(first);
            Assert.Same(first, Find<DocumentCanvas>(_form).Selected);
            Assert.True(((Control)first.View).Visible);
        }

        [Fact]
        public void TwrOpenedFromFileIsPrintedFromTheFileMenu()
        {
            XmlDocument entry = new XmlDocument();
            entry.LoadXml("<DEVICE NAME=\"SC2\" TYPE=\"DevSC2\" SERIALNO=\"0030.107.000-00000-7\" COMPORT=\"1\"/>");
            // The device document is built from a DEVICE entry. Feeding it bytes through
            // ScanCheck2Tests creates one ScanCheck2Document, which is saved as .twr and then
            // reopened from the file.
            ScanCheck2DeviceDocument device = (ScanCheck2DeviceDocument)_manager.CreateDeviceDocument(entry.DocumentElement, false, null);
            ScanCheck2Tests.Feed(device.ScanCheck2, ScanCheck2Tests.Bytes((byte)2, "LOT 42", (byte)3));
            string file = Path.Combine(_appData, "lot42.twr");
            Assert.True(_manager.SaveDocumentAs(device.Documents.OfType<ScanCheck2Document>().Single(), file));
            Assert.True(_manager.OpenDocument(file));

            PrinterSettings before = PrinterSettingHelper.MyPrinterSetting;
            try
            {
                // The print dialog is answered with its OK button.
                WithDialog<Form>(dialog => DeviceSessionTests.Press(dialog.AcceptButton), () =>
                    ((ToolStripMenuItem)_form.MainMenuStrip.Items["menuFile"]).DropDownItems["menuFilePrint"].PerformClick(), f => f.Text == "Print");
                // After the print dialog is accepted, the shared printer settings must name the
                // "Virtual" printer.
                Assert.Equal("Virtual", PrinterSettingHelper.MyPrinterSetting.PrinterName);
            }
            finally
            {
                PrinterSettingHelper.MyPrinterSetting = before;
            }
            // A print that fails would leave a box whose text starts with "Print error!", so no
            // such box may be open.
            Assert.DoesNotContain(Application.OpenForms.OfType<MessageBoxWithTimer>(), box => Message(box).StartsWith("Print error!"));
        }
    }
}
