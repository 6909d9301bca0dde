/*
 * Builds an HTML verification report for a combined scan result and its per-scan child results,
 * shows it in a hidden-until-ready browser, and prints it as a picture. Load subscribes to the
 * owner document's events, and every rebuild goes through Reload. Reload prepares the working HTML
 * folder, runs each template line through ReplaceString for page 1 and page 2, writes
 * temp_index.htm and points BrowserPage1 at it. When that page finishes loading, DocumentCompleted
 * draws it into _memoryImage, which the shared PrintPage handler cuts into two portrait pages.
 * Printing and preview build a fresh PrintDocument each time and pass state to that handler
 * through the _printedPage, _isPrintPreview, _printerName and _docNameForPrinting fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using Ixberel.Drawing;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Verifier.Device;
using Verifier.SymbolResult;


namespace Verifier.Controls
{
    /// <summary>
    /// HTML report view for a multiple scan GS1 result.
    /// </summary>
    internal partial class MultiGS1View : ViewBase, IView, IViewPrint
    {
        /// <summary>
        /// Bitmap of the rendered report that the print handler clips into pages. It is null until
        /// the browser first completes a load, is replaced on each later load, and is disposed in
        /// Dispose.
        /// </summary>
        private Bitmap _memoryImage;
        /// <summary>
        /// Combined result whose child results hold the individual scans. Reload reads it from the
        /// owner document before each rebuild, and ReplaceString walks its ChildResults.
        /// </summary>
        private ScanResult _scanresult;
        /// <summary>
        /// Working folder that holds indextest.htm, the image folder and the generated
        /// temp_index.htm. It is set once in the constructor, and file names are joined to it with
        /// a backslash.
        /// </summary>
        private string _templatepath;
        /// <summary>
        /// Measurement date text for the page 1 date placeholder. Reload sets it before the
        /// template pass, so it always matches the result being written.
        /// </summary>
        private string _englishDateTime; 
        /// <summary>
        /// Page counter for the two-page print. 0 means the next PrintPage event draws the top
        /// part, and any other value draws the bottom part and resets it to 0.
        /// </summary>
        private int _printedPage ;
        /// <summary>
        /// True only while the preview dialog is open, so the last page event can tell a preview
        /// from a real print.
        /// </summary>
        private bool _isPrintPreview;
        /// <summary>
        /// Printer name captured just before printing or preview starts, for the print log written
        /// after the last page.
        /// </summary>
        private string _printerName = "";
        /// <summary>
        /// Document title captured with the printer name, for the same print log entry.
        /// </summary>
        private string _docNameForPrinting = "";

        /// <summary>
        /// Constructs view object.
        /// </summary>
        public MultiGS1View()
        {
            // Creates the caption, panels and both browsers, and wires the Load and
            // DocumentCompleted handlers that the rest of the class depends on.
            InitializeComponent();
            // The report is built in an HTML folder under the working temp path. The template and
            // generated page are both read from there.
            _templatepath = Verifier.Device.BasicFunctions.GetTempPath_TW32Working();
            // The text "HTML" is appended without a separator, so the folder name depends on how
            // the returned working path ends.
            _templatepath += @"HTML";
        }

        /// <summary>The view type.</summary>
        /// <returns>HTML viewer.</returns>
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            // Always reports the GS1 view type, whatever document the view is attached to.
            get { return ViewTypes.GS1; }
        }

        /// <summary>
        /// Exposes the same field that Reload overwrites. A value set here is replaced by the owner
        /// document's mapping on the next successful Reload.
        /// </summary>
        public Verifier.SymbolResult.ScanResult ScanResult
        {
            // Returns null until Reload has found a ScanResult mapping.
            get { return _scanresult; }
            // Setting the value does not rebuild the page. Only Reload writes a new report.
            set { _scanresult = value; }
        }

        /// <summary>
        /// There is no kept print document. Each print or preview builds its own PrintDocument and
        /// attaches the capture-screen page handler.
        /// </summary>
        public System.Drawing.Printing.PrintDocument PrintDoc { get { return null; } }

        #region Event handling

        /// <summary>
        /// The handlers are attached here and removed in Dispose. Reload runs last, so the first
        /// report is built after the subscriptions exist.
        /// </summary>
        private void MultiGS1View_Load(object sender, EventArgs e)
        {
            // OwnerDocument is used without a null check here, so it must be assigned before the
            // control loads.
            OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            // Configuration changes are handled by the culture handler, which rebuilds the whole
            // report so that localized text is redone.
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
            // Title changes update only the caption. The HTML report is not rebuilt.
            OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);
            // Only these two document types raise ResultDataModified. Both are wired to the same
            // handler, and Dispose unsubscribes from the same two types.
            if (OwnerDocument is ScanDocument)
                (OwnerDocument as ScanDocument).ResultDataModified += new DocumentEventHandler(MultiGS1View_ResultDataModified);
            else if (OwnerDocument is IndividualScanDocument)
                (OwnerDocument as IndividualScanDocument).ResultDataModified += new DocumentEventHandler(MultiGS1View_ResultDataModified);

            // Reload leaves the view empty for documents that are not ScanDocument, so an
            // IndividualScanDocument gets subscriptions here but no report from this call.
            Reload();
        }

        /// <summary>
        /// Events from other documents are ignored, because the handlers subscribe to the owner
        /// document only.
        /// </summary>
        private void MultiGS1View_ResultDataModified(object sender, DocumentEventArgs e)
        {
            // The check compares references, so only the exact owner document object triggers a
            // rebuild.
            if (e.Document == OwnerDocument)
            {
                // A result change rebuilds the entire report through Reload, not only the result
                // fields.
                ReloadResultData();
            }
        }

        /// <summary>
        /// Only actions whose names start with "Comment" rebuild the report, but the title is
        /// refreshed for every change.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            // The owner check matches the one in the other handlers, so events raised by other
            // documents change nothing here.
            if (e.Document == OwnerDocument)
            {
                // The action text tells which part of the document changed and decides whether the
                // page is rewritten.
                string action = e.ActionString;
                // The prefix check is case-sensitive, so actions such as "comment..." in lower
                // case refresh only the title.
                if (action.StartsWith("Comment"))
                {
                    // ReloadComment runs a full Reload, which sets the caption itself, so the
                    // title is refreshed twice on this path.
                    ReloadComment();
                }
                // The title is refreshed on every comment event because the not-saved marker in
                // the caption can change with any edit.
                ReloadTitel();
            }
        }

        /// <summary>
        /// Handles title changes by refreshing the caption only. The report content and the printed
        /// header are left as they are.
        /// </summary>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            // Same owner-only guard as the other document handlers.
            if (e.Document == OwnerDocument)
            {
                // The caption is rebuilt from the document title plus the not-saved marker when
                // the document is new.
                ReloadTitel();
            }
        }

        /// <summary>
        /// Handles ConfigurationChanged events from the owner document.
        /// </summary>
        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            // Same owner-only guard as the other document handlers.
            if (e.Document == OwnerDocument)
            {
                // A language or configuration change rewrites the whole page, because the
                // symbology text on page 1 is looked up through the localizer.
                ReloadLanguage();
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Replace the specific string with the word we want.
        /// </summary>
        /// <param name="PageNumber"> indicate the current pageNumber to replace string</param>
        /// <param name="originalString"> original string </param>
        private void ReplaceString(int PageNumber, ref string originalString, ScanResult scanresult, AdministrativeData adminData,CommentData comments)
        {
            // Replaces the placeholders of one template line. The page number selects which set of
            // placeholders is handled. Field placeholders appear HTML-escaped (&lt;...&gt;), while
            // pass/fail markers such as <ISO.P> appear raw. Any exception leaves the line as it
            // was processed so far.
            float mintolerance;
            // Used only for the upper bound of the z-module limit. All other limits are single
            // values or come from a helper.
            float maxtolerance;
            // Holds each child's reading before it is compared with the running minimum.
            float dataFloat;
            // Shared scratch text reused by many placeholders. Each section sets it before use.
            string replaceString = "";
            // Each measured section resets this to false before its child loop, so this starting
            // value matters only if a section is skipped.
            bool bIsError = true;
            // 1-based number of the scan shown in brackets. 0 means no child has been chosen yet.
            int childIndex = 0;
            // originalString is passed by ref and reassigned after each replacement, so when an
            // exception is caught the replacements already made stay in the line.
            try
            {
                // A null result leaves the line untouched. When called from Reload, scanresult and
                // the _scanresult field are the same object, so mixing them below reads the same
                // data.
                if (scanresult != null)
                {
                    #region First page
                    // Page 1 holds the header data: contact, report number, address, symbology,
                    // encoded data, ISO line and business comments.
                    if (PageNumber == 1)
                    {
                        //<Person Name>
                        if (!String.IsNullOrEmpty(adminData.Contact))
                        {
                            // Contact is preferred. Responsible is used only when Contact is null
                            // or empty.
                            replaceString = adminData.Contact;
                        }
                        else if (!String.IsNullOrEmpty(adminData.Responsible))
                        {
                            // Fallback when Contact is empty but a responsible person is recorded.
                            replaceString = adminData.Responsible;
                        }
                        else
                        {
                            // A single space is used instead of an empty string when neither name
                            // is set.
                            replaceString = " ";
                        }
                        // User-entered text is HTML-encoded before insertion, because the result
                        // is written straight into the page.
                        originalString = originalString.Replace("&lt;Person Name&gt;", WebUtility.HtmlEncode(replaceString));

                        //&lt;ReportNum&gt;
                        replaceString = Verifier.SymbolResult.Functions.FormatGUID(scanresult);
                        // The report number is inserted exactly as FormatGUID returns it, without
                        // HTML encoding.
                        originalString = originalString.Replace("&lt;ReportNum&gt;", replaceString);

                        //&lt;Date of &nbsp;Issue&gt;
                        originalString = originalString.Replace("&lt;Date of &nbsp;Issue&gt;", _englishDateTime);

                        //&lt;Company Name&gt;
                        if (adminData.Company != null && adminData.Company!=null)
                        {
                            // This branch tests only for null, so an empty company name is
                            // inserted as empty text rather than the single-space fallback that
                            // Street and City use.
                            originalString = originalString.Replace("&lt;Company Name&gt;", WebUtility.HtmlEncode(adminData.Company));
                        }
                        else
                        {
                            // Reached when the company is null.
                            originalString = originalString.Replace("&lt;Company Name&gt;", " ");
                        }

                        //&lt;Street&gt;
                        if (adminData.Street != null && adminData.Street!=String.Empty)
                        {
                            // Street follows the same rule as City: null or empty becomes a single
                            // space, and any other text is HTML-encoded.
                            originalString = originalString.Replace("&lt;Street&gt;", WebUtility.HtmlEncode(adminData.Street));
                        }
                        else
                        {
                            // Single-space fallback for a missing street.
                            originalString = originalString.Replace("&lt;Street&gt;", " ");
                        }

                        //&lt;PLZ&gt;
                        if (adminData.City != null && adminData.City!=String.Empty)
                        {
                            // The PLZ placeholder is filled from the City field. No separate
                            // postal code is read here.
                            originalString = originalString.Replace("&lt;PLZ&gt;", WebUtility.HtmlEncode(adminData.City));
                        }
                        else
                        {
                             // Single-space fallback for a missing city.
                             originalString = originalString.Replace("&lt;PLZ&gt;", " ");
                        }

                        //&lt;Brand and Name of Product&gt;
                        originalString = originalString.Replace("&lt;Brand and Name of Product&gt;", "--");

                        //<Symbol Type>
                        if (scanresult.Symbology != Symbologies.None)
                        {
                            // SymbologyName is preferred over the enum name. The localized text
                            // for the symbology key then replaces it when a translation exists.
                            replaceString = String.IsNullOrEmpty(_scanresult.SymbologyName) ? _scanresult.Symbology.ToString() : _scanresult.SymbologyName;
                            // The lookup key always uses the enum name, even when SymbologyName
                            // was chosen as the display text. When Symbology is None, the
                            // placeholder is left in the page.
                            Localizator.Translate("Symbology.Text." + _scanresult.Symbology.ToString(), ref replaceString);
                            // The display name is encoded after translation, so a translated text
                            // containing markup characters is shown literally.
                            originalString = originalString.Replace("&lt;Symbol Type&gt;", WebUtility.HtmlEncode(replaceString));
                        }
                        
                        //&lt;Data Encoded&gt;
                        if(scanresult.HumanRead!=null)
                        {
                            // When HumanRead is null, this placeholder is not replaced and stays
                            // in the page as written in the template.
                            originalString = originalString.Replace("&lt;Data Encoded&gt;", WebUtility.HtmlEncode(scanresult.HumanRead));
                        }

                        //&lt;Print Method&gt;
                        originalString = originalString.Replace("&lt;Print Method&gt;", "--");

                        //&lt;Number of Symbols&gt;
                        originalString = originalString.Replace("&lt;Number of Symbols&gt;", "--");

                        //&lt;POSPASS&gt;
                        originalString = originalString.Replace("&lt;POSPASS&gt;", "--");

                        //&lt;GDFAIL&gt;
                        originalString = originalString.Replace("&lt;GDFAIL&gt;", "--");

                        //&lt;SSCCNot assessed&gt;
                        originalString = originalString.Replace("&lt;SSCCNot assessed&gt;", "--");


                        //&lt;HSNot assessed&gt;
                        originalString = originalString.Replace("&lt;HSNot assessed&gt;", "--");


                        //&lt;CGSNot assessed&gt;
                        originalString = originalString.Replace("&lt;CGSNot assessed&gt;", "--");

                        //&lt;ISO &lt;x.x&gt;/06/660
                        replaceString = "ISO <" + scanresult.ScanReflectanceProfileClassNumber.ToString("F1") + ">";
                        // The ISO text is built in parts. The grade is formatted with one decimal,
                        // so 3 becomes "ISO <3.0>", and each available part is appended after a
                        // slash.
                        if(scanresult.Aperture!=null)
                        {
                            // The aperture is appended only when it is set, so its slash is
                            // omitted too when it is missing.
                            replaceString += "/" + WebUtility.HtmlEncode(scanresult.Aperture.ToString());
                        }
                        // These device types report the light source through GetLightSourceString.
                        // Other devices use KindofLightNumber when it is set.
                        if(scanresult.DeviceType==DeviceTypes.DevMLV ||
                            scanresult.DeviceType == DeviceTypes.DevMLVPlus
                        || scanresult.DeviceType == DeviceTypes.DevMLVCube
                            || scanresult.DeviceType == DeviceTypes.DevMLVCubePlus
                        || scanresult.DeviceType == DeviceTypes.DevCK2D
                            || scanresult.DeviceType == DeviceTypes.DevCK2DPlus)
                        {
                            // For these devices the light source text comes from the result's own
                            // formatter, and KindofLightNumber is not consulted.
                            replaceString += "/" + WebUtility.HtmlEncode(scanresult.GetLightSourceString(false));
                        }
                        else if(scanresult.KindofLightNumber!=null)
                        {
                            // Other devices add the light number only when it is set, so the line
                            // can end after the aperture or right after the grade.
                            replaceString += "/" + WebUtility.HtmlEncode(scanresult.KindofLightNumber.ToString());
                        }
                        // The whole sample text is replaced, so a result with grade 3.5 and only
                        // an aperture of 10 shows "ISO <3.5>/10".
                        originalString = originalString.Replace("ISO &lt;x.x&gt;/06/660", replaceString);

                        //<Business Critical Comments>
                        if (comments != null && comments.GS1Business!=null && comments.GS1Business!=String.Empty)
                        {
                            // Each line of the business comment is encoded and ends with a line
                            // break tag, so multi-line comments keep their layout in the page.
                            replaceString = CreateComment(comments.GS1Business);
                            // Only the escaped placeholder form is replaced here.
                            originalString = originalString.Replace("&lt;Business Critical Comments&gt;", replaceString);
                        }
                        else
                        {
                            // A null comment object or an empty business comment shows "--".
                            originalString = originalString.Replace("&lt;Business Critical Comments&gt;", "--");
                        }

                    }
                    #endregion
                    #region Second page
                    else if (PageNumber == 2)
                    {
                        //&lt;sym. Struc.&gt;
                        originalString = originalString.Replace("&lt;sym. Struc.&gt;", "--");

                        //<s.s.P>
                        originalString = originalString.Replace("<s.s.P>", " ");

                        // <Selected Grade>
                        originalString = originalString.Replace("&lt;Selected Grade&gt;", scanresult.SelectedGradeNumber.ToString("F1"));

                        // <ISO Grade>
                        if (scanresult.ScanReflectanceProfileClass != null)
                        {
                            // The null check is on the class object, but the printed value is the
                            // numeric class number, formatted with one decimal.
                            originalString = originalString.Replace("&lt;ISO Grade&gt;", scanresult.ScanReflectanceProfileClassNumber.ToString("F1"));
                            // For example, an overall grade of 3.0 against a selected 2.5 gives
                            // the pass mark, and 2.0 gives the fail mark. When the class is null,
                            // <ISO.P> is not replaced at all.
                            if (scanresult.ScanReflectanceProfileClassNumber >= scanresult.SelectedGradeNumber)
                            {
                                // These two characters are the pass and fail marks that the
                                // template shows for each parameter. The ISO row passes when the
                                // overall grade is at least the selected grade.
                                originalString = originalString.Replace("<ISO.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for an overall grade below the selected grade.
                                originalString = originalString.Replace("<ISO.P>", "û");
                            }
                        }
                        else
                        {
                            // Only the grade cell gets "--". The ISO pass/fail marker is left for
                            // the template to show as is.
                            originalString = originalString.Replace("&lt;ISO Grade&gt;", "--");
                        }

                        // <z-Mod.> <z-Mod. Limit><Z.M.P>
                        string unit = "";
                        // The unit is kept across parameters. Every parameter with a value sets
                        // its own unit before use.
                        mintolerance = 999999f;
                        // Reset before the z-module loop, so the error flag comes only from the
                        // scan chosen below.
                        bIsError = false;
                        // Stays 0 if no child is usable, which would print "(0 )" beside the start
                        // value.
                        childIndex = 0;
                        // The z-module row appears only if the combined result has a value.
                        // Otherwise all three of its cells are cleared.
                        if (scanresult.ZModuleParameter != null && scanresult.ZModuleParameter.ValueString!=null)
                        {
                            // The unit comes from the combined result. In mm mode it is
                            // overwritten with "mm" just before printing.
                            unit = scanresult.ZModuleParameter.UnitString;

                            // Each parameter is reduced to its worst scan: the lowest value over
                            // the child results, with childIndex holding that scan's 1-based
                            // number. For example, child values 5.2, 4.8 and 5.0 give 4.8 and
                            // childIndex 2, shown as "4.8 (2 )". The start value 999999 is higher
                            // than any real reading, so the first valid child always replaces it.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // A child that is not a ScanResult becomes null and is handled
                                // like a scan with no value.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                if (childResult != null && childResult.ZModuleParameter!=null &&childResult.ZModuleParameter.ValueString != null)
                                {

                                    // The value text is parsed with the current culture. If it
                                    // does not parse, the exception skips the rest of this line's
                                    // page 2 replacements through the outer catch.
                                    dataFloat = float.Parse(childResult.ZModuleParameter.ValueString);
                                    // A strict less-than keeps the earliest scan when two scans
                                    // share the lowest value.
                                    if (dataFloat < mintolerance)
                                    {
                                        // Stored 1-based so it matches the scan numbers shown to
                                        // the user.
                                        childIndex = i + 1;
                                        // New running minimum for the z-module value.
                                        mintolerance = dataFloat;
                                        // The flag is taken from the same child as the minimum, so
                                        // it always describes the scan that is shown.
                                        bIsError = childResult.ZModuleParameter.IsError;
                                    }
                                }
                                else
                                {
                                    // A child without this parameter counts only if its index
                                    // falls within ScanNumber. Later slots are skipped, but a
                                    // missing value inside that range stops the search and marks
                                    // that scan as the failing one.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Child slots at or past ScanNumber are ignored when they
                                        // lack data, so unused trailing slots do not turn the row
                                        // into "ND".
                                        continue;
                                    }
                                    else
                                    {
                                        // The first missing scan inside the counted range is the
                                        // one reported.
                                        childIndex = i + 1;
                                        // 99999 marks "no data" and differs from the start value
                                        // 999999. The check after the loop depends on the two
                                        // values staying different.
                                        mintolerance = 99999;
                                        // A missing value always fails the row.
                                        bIsError = true;
                                        // Breaking out means a lower value in a later scan is
                                        // never considered once a missing scan is found.
                                        break;
                                    }
                                }
                            }

                            // The no-data case prints "ND" with the number of the scan that had no
                            // value, and the pass/fail mark below is always the fail mark.
                            if (mintolerance == 99999f)
                            {
                                // For example, a missing value in the third scan prints "ND (3 )".
                                originalString = originalString.Replace("&lt;z-Mod.&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // When the result is not in mil units, the value is divided by
                                // 1000 and labelled mm. For example, 330 becomes 0.33mm. The unit
                                // string from the parameter is used only in mil mode.
                                if (!scanresult.IsMilUnit)
                                {
                                    // Converts the reading to millimetres for display.
                                    mintolerance = mintolerance / 1000;
                                    // The unit label changes together with the conversion, so the
                                    // value and the label stay consistent.
                                    unit = "mm";
                                }
                                // The value uses the default float format, so 330 in mm mode
                                // prints "0.33mm (2 )" when scan 2 was the lowest.
                                originalString = originalString.Replace("&lt;z-Mod.&gt;", mintolerance.ToString() + unit + " (" + childIndex.ToString() + " )");
                            }

                            // The limits come from the combined result, not from the worst scan.
                            // If either string does not parse as a float, the limit cell is left
                            // empty instead of stopping the whole line.
                            try
                            {
                                // The minimum limit comes from the combined result's tolerance
                                // text.
                                mintolerance = float.Parse(scanresult.ZModuleParameter.MinToleranceStr);
                                // The maximum is parsed in the same way. If either parse fails,
                                // control jumps to the catch below.
                                maxtolerance = float.Parse(scanresult.ZModuleParameter.MaxToleranceStr);
                                // The limits use the same division by 1000 as the value, so value
                                // and range are shown in the same unit.
                                if (!scanresult.IsMilUnit)
                                {
                                    // Same mm conversion as the value above.
                                    mintolerance = mintolerance / 1000;
                                    // For example, limits 250 and 500 become 0.25 and 0.5.
                                    maxtolerance = maxtolerance / 1000;
                                }
                                // Joined as min-max with the unit on both ends, for example
                                // "0.25mm-0.5mm".
                                originalString = originalString.Replace("&lt;z-Mod. Limit&gt;",
                                    mintolerance.ToString() + unit + "-" + maxtolerance.ToString() + unit);
                            }
                            catch
                            {
                                // An unparseable limit leaves the cell empty and does not stop the
                                // rest of the line.
                                originalString = originalString.Replace("&lt;z-Mod. Limit&gt;", "");
                            }

                            // The mark shows the error flag of the worst scan only. It does not
                            // combine the flags of all scans.
                            if (!bIsError)
                            {
                                // Pass mark when the chosen scan has no error flag.
                                originalString = originalString.Replace("<Z.M.P>", "ü");
                            }
                            else
                            {
                                // Fail mark, which also covers the no-data case because that path
                                // sets the flag.
                                originalString = originalString.Replace("<Z.M.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined z-module value: the value cell shows "--".
                            originalString = originalString.Replace("&lt;z-Mod.&gt;", "--");
                            // The pass/fail marker is removed entirely.
                            originalString = originalString.Replace("<Z.M.P>", "");
                            // The limit cell is left empty.
                            originalString = originalString.Replace("&lt;z-Mod. Limit&gt;", "");
                        }

                        
                        // <Decode Grade>
                        mintolerance = 999999f;
                        // Reset before the decode loop so that earlier sections do not leak into
                        // this row.
                        bIsError = false;
                        // Reset the scan number for the decode row.
                        childIndex = 0;
                        // Only the presence of the decode object is checked. No value string is
                        // required for the combined result.
                        if (scanresult.Decode != null)
                        {
                            // Decode uses the same worst-scan search over all child results as the
                            // parameters above.
                            for(int i=0;i<_scanresult.ChildResults.Count;i++)
                            {
                                // Non-ScanResult children fall to the missing-data branch.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;

                                // A child counts as having a decode result whenever its Decode
                                // object exists.
                                if (childResult != null && childResult.Decode != null)
                                {
                                    // The numeric decode grade is read directly, so no parsing can
                                    // fail here.
                                    dataFloat = childResult.DecodeGradeNumber;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based number of the scan with the lowest decode grade.
                                        childIndex = i + 1;
                                        // New running minimum decode grade.
                                        mintolerance = dataFloat;
                                        // Decode has no error flag of its own here. It fails when
                                        // the worst decode grade is below that scan's selected
                                        // grade, for example 2.0 against a selected 2.5.
                                        bIsError = mintolerance < childResult.SelectedGradeNumber;
                                    }
                                }
                                else
                                {
                                    // Missing decode data past ScanNumber is skipped, as in the
                                    // other rows.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within the counted range is reported.
                                        childIndex = i + 1;
                                        // Uses the same no-data value as the other rows, which the
                                        // check below relies on.
                                        mintolerance = 99999;
                                        // Missing decode data always fails the row.
                                        bIsError = true;
                                        // Later scans are not examined after a missing one.
                                        break;
                                    }
                                }
                            }

                            // No-data case for decode: "ND" with the scan number.
                            if (mintolerance == 99999f)
                            {
                                // For example "ND (2 )" when scan 2 has no decode result.
                                originalString = originalString.Replace("&lt;Decode Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Decode is printed with the default float format, not through
                                // FormatGrade, so for example 3 prints as "3 (1 )".
                                originalString = originalString.Replace("&lt;Decode Grade&gt;", mintolerance.ToString() + " (" + childIndex.ToString() + " )");
                            }

                            // Pass when the worst decode grade is not below that scan's selected
                            // grade.
                            if (!bIsError)
                            {
                                // Pass mark for decode.
                                originalString = originalString.Replace("<Decode.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for decode.
                                originalString = originalString.Replace("<Decode.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined decode result: the grade shows "--".
                            originalString = originalString.Replace("&lt;Decode Grade&gt;", "--");
                            // The decode marker is removed.
                            originalString = originalString.Replace("<Decode.P>", "");
                        }

                        //&lt;bar. Height&gt;  <B.H.P>  &lt;bar. Height Limit&gt;
                        originalString = originalString.Replace("&lt;bar. Height&gt;", "--");
                        // The marker defaults to a space, not an empty string, when no bar height
                        // is measured.
                        originalString = originalString.Replace("<B.H.P>", " ");
                        // Default limit text, overwritten below when data exists.
                        originalString = originalString.Replace("&lt;bar. Height Limit&gt;", "--");
                        // The bar height cells are first set to "--". They are replaced with real
                        // data only when the combined result has a value string.
                        if(_scanresult.CodeHeightParameter!=null && _scanresult.CodeHeightParameter.ValueString!=null)
                        {
                            // Unit from the combined bar height parameter, switched to mm below
                            // when needed.
                            unit = _scanresult.CodeHeightParameter.UnitString;

                            // Reset before the bar height loop.
                            mintolerance = 999999f;
                            // Reset the error flag for the bar height row.
                            bIsError = false;
                            // Reset the scan number for the bar height row.
                            childIndex = 0;
                            // Worst-scan search over the child results, as for z-module.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // A child needs both the parameter and its value string to count.
                                if (childResult != null && childResult.CodeHeightParameter != null && childResult.CodeHeightParameter.ValueString != null)
                                {

                                    // The numeric Value is read instead of parsing ValueString as
                                    // z-module does, so this row cannot throw on format.
                                    dataFloat = childResult.CodeHeightParameter.Value;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest bar height.
                                        childIndex = i + 1;
                                        // New running minimum bar height.
                                        mintolerance = dataFloat;
                                        // Error flag of the scan holding the minimum.
                                        bIsError = childResult.CodeHeightParameter.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are ignored.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // The first missing scan within range is reported.
                                        childIndex = i + 1;
                                        // No-data value matched by the check after the loop.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops the search at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for bar height.
                            if (mintolerance == 99999f)
                            {
                                // Prints "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;bar. Height&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Only the measured value is converted here. The limit below is
                                // formatted by the helper.
                                if (!scanresult.IsMilUnit)
                                {
                                    // Divide by 1000 for mm display.
                                    mintolerance = mintolerance / 1000;
                                    // Label switched to mm together with the conversion.
                                    unit = "mm";
                                }
                                // Same layout as the other measured rows: value, unit and the scan
                                // number in brackets.
                                originalString = originalString.Replace("&lt;bar. Height&gt;", mintolerance.ToString() + unit + " (" + childIndex.ToString() + " )");
                            }

                            // The bar height limit is built from the combined result's tolerance
                            // strings and unit by a shared helper. It does not use the mil/mm
                            // switch applied to the value above.
                            replaceString = Text2DShortPrintDocument.CreateTolerance(
                                scanresult.CodeHeightParameter.MinToleranceStr,
                                scanresult.CodeHeightParameter.MaxToleranceStr,
                                scanresult.CodeHeightParameter.UnitString);
                            // The helper's text replaces the "--" set earlier.
                            originalString = originalString.Replace("&lt;bar. Height Limit&gt;",replaceString);

                            // The mark reflects the error flag of the lowest-height scan.
                            if (!bIsError)
                            {
                                // Pass mark for bar height.
                                originalString = originalString.Replace("<B.H.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for bar height.
                                originalString = originalString.Replace("<B.H.P>", "û");
                            }


                        }
                        else
                        {
                            // Repeats the defaults set above, so a line without bar height data
                            // ends up with the same text either way.
                            originalString = originalString.Replace("&lt;bar. Height&gt;", "--");
                            // Same space marker as the default.
                            originalString = originalString.Replace("<B.H.P>", " ");
                            // Same "--" limit as the default.
                            originalString = originalString.Replace("&lt;bar. Height Limit&gt;", "--");
                        }

                        //<SC Grade><SC.P>
                        mintolerance = 999999f;
                        // Reset before the symbol contrast loop.
                        bIsError = false;
                        // Reset the error flag for symbol contrast.
                        childIndex = 0;
                        // Symbol contrast is shown only when the combined result has grade text.
                        if (scanresult.SymbolContrast != null && scanresult.SymbolContrast.GradeStr!=null)
                        {
                            // Worst-grade search over the child results.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // A child counts if it has the contrast object at all. Its grade
                                // text is not checked.
                                if (childResult != null && childResult.SymbolContrast!=null)
                                {
                                    // Uses the numeric grade of that scan.
                                    dataFloat = childResult.SymbolContrast.Grade;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest contrast grade.
                                        childIndex = i + 1;
                                        // New running minimum grade.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.SymbolContrast.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan inside the range is reported.
                                        childIndex = i + 1;
                                        // Matches the no-data check after the loop.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Later scans are not examined.
                                        break;
                                    }
                                }
                            }

                            // No-data output for symbol contrast.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;SC Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Grade parameters are formatted through FormatGrade with the
                                // combined result's decimal places, so all scans share one
                                // precision.
                                originalString = originalString.Replace("&lt;SC Grade&gt;", scanresult.FormatGrade(mintolerance, scanresult.SymbolContrast.GradeDecimalPlace, false) + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for symbol contrast.
                                originalString = originalString.Replace("<SC.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for symbol contrast.
                                originalString = originalString.Replace("<SC.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined grade: "--".
                            originalString = originalString.Replace("&lt;SC Grade&gt;", "--");
                            // Marker removed.
                            originalString = originalString.Replace("<SC.P>", "");
                        }


                        // &lt;qzlv&gt;  <Q.Z.L.P>   &lt;qzl Limit&gt;
                        if (_scanresult.QZLeft != null && _scanresult.QZLeft.ValueString!=null)
                        {
                            // Unit from the combined left quiet zone parameter. The start values
                            // are reset inside this branch only.
                            unit = _scanresult.QZLeft.UnitString;
                            // Reset before the left quiet zone loop.
                            mintolerance = 999999f;
                            // Reset the error flag for the left quiet zone.
                            bIsError = false;
                            // Reset the scan number for the left quiet zone.
                            childIndex = 0;
                            // Lowest left quiet zone over all scans.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // Both the parameter and its value string must exist for a child
                                // to count.
                                if (childResult != null && childResult.QZLeft != null && childResult.QZLeft.ValueString != null)
                                {

                                    // Numeric Value is read directly.
                                    dataFloat = childResult.QZLeft.Value;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the narrowest left quiet zone.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.QZLeft.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range is reported.
                                        childIndex = i + 1;
                                        // Matches the no-data check after the loop.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for the left quiet zone.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;qzlv&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // mm conversion for the displayed value.
                                if (!scanresult.IsMilUnit)
                                {
                                    // Divide by 1000.
                                    mintolerance = mintolerance / 1000;
                                    // Label switched to mm.
                                    unit = "mm";
                                }
                                // Value, unit and scan number, for example "2.6mm (1 )".
                                originalString = originalString.Replace("&lt;qzlv&gt;", mintolerance.ToString() + unit + " (" + childIndex.ToString() + " )");
                            }

                            // The quiet-zone limit is a single minimum, not a range. It is
                            // converted with the same divide-by-1000 rule as the measured value.
                            mintolerance = scanresult.QZLeft.MinTolerance;
                            // For example, a minimum of 2540 in mm mode becomes 2.54.
                            if (!scanresult.IsMilUnit)
                            {
                                // Converted the same way as the value.
                                mintolerance = mintolerance / 1000;
                            }
                            // The limit reuses the unit chosen for the value cell above.
                            originalString = originalString.Replace("&lt;qzl Limit&gt;",mintolerance.ToString()+unit);

                            // Pass when the narrowest scan has no error flag.
                            if (!bIsError)
                            {
                                // Pass mark for the left quiet zone.
                                originalString = originalString.Replace("<Q.Z.L.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for the left quiet zone.
                                originalString = originalString.Replace("<Q.Z.L.P>", "û");
                            }
                        }
                        else
                        {
                            // No left quiet zone data: "--".
                            originalString = originalString.Replace("&lt;qzlv&gt;", "--");
                            // The marker becomes a space here, not empty as in the grade rows.
                            originalString = originalString.Replace("<Q.Z.L.P>", " ");
                            // Limit shows "--".
                            originalString = originalString.Replace("&lt;qzl Limit&gt;", "--");
                        }

                        //&lt;Rmin Grade&gt; <RMIN.P>
                        mintolerance = 999999f;
                        // Reset before the Rmin/Rmax loop.
                        bIsError = false;
                        // Reset the scan number for Rmin.
                        childIndex = 0;
                        // Rmin is shown only when the combined result has grade text.
                        if (scanresult.RminRmax != null && scanresult.RminRmax.GradeStr != null)
                        {
                            unit = scanresult.RminRmax.UnitString;
                            // Worst-grade search over the child results.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // The object alone is enough for a child to count.
                                if (childResult != null && childResult.RminRmax != null)
                                {
                                    // The numeric grade is compared.
                                    dataFloat = childResult.RminRmax.Grade;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest Rmin grade.
                                        childIndex = i + 1;
                                        // New running minimum grade.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.RminRmax.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for Rmin.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;Rmin Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Printed with the default float format, not FormatGrade, so
                                // decimal places follow the value itself.
                                originalString = originalString.Replace("&lt;Rmin Grade&gt;", mintolerance.ToString() + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for Rmin.
                                originalString = originalString.Replace("<RMIN.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for Rmin.
                                originalString = originalString.Replace("<RMIN.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined Rmin grade: "--".
                            originalString = originalString.Replace("&lt;Rmin Grade&gt;", "--");
                            // Marker removed.
                            originalString = originalString.Replace("<RMIN.P>", "");
                        }

                        //&lt;qzrv&gt; <Q.Z.R.P>  &lt;qzr Limit&gt;
                        if (scanresult.QZRight != null && scanresult.QZRight.ValueString != null)
                        {
                            // Right quiet zone mirrors the left one. It is checked on the
                            // scanresult parameter, which Reload passes as the same object as the
                            // field.
                            unit = scanresult.QZRight.UnitString;
                            // Reset before the right quiet zone loop.
                            mintolerance = 999999f;
                            // Reset the error flag.
                            bIsError = false;
                            // Reset the scan number.
                            childIndex = 0;
                            // Lowest right quiet zone over all scans.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // Both the parameter and its value string are required.
                                if (childResult != null && childResult.QZRight != null && childResult.QZRight.ValueString != null)
                                {

                                    // Numeric Value is read directly.
                                    dataFloat = childResult.QZRight.Value;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the narrowest right quiet zone.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.QZRight.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for the right quiet zone.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;qzrv&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // mm conversion for display.
                                if (!scanresult.IsMilUnit)
                                {
                                    // Divide by 1000.
                                    mintolerance = mintolerance / 1000;
                                    // Label switched to mm.
                                    unit = "mm";
                                }
                                // Value, unit and scan number.
                                originalString = originalString.Replace("&lt;qzrv&gt;", mintolerance.ToString() + unit + " (" + childIndex.ToString() + " )");
                            }

                            // The limit is the combined result's single minimum, not a range.
                            mintolerance = scanresult.QZRight.MinTolerance;
                            // Converted with the same rule as the value.
                            if (!scanresult.IsMilUnit)
                            {
                                // Divide by 1000.
                                mintolerance = mintolerance / 1000;
                            }
                            // Reuses the unit of the value cell.
                            originalString = originalString.Replace("&lt;qzr Limit&gt;", mintolerance.ToString() + unit);

                            // Pass mark when the narrowest scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for the right quiet zone.
                                originalString = originalString.Replace("<Q.Z.R.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for the right quiet zone.
                                originalString = originalString.Replace("<Q.Z.R.P>", "û");
                            }
                        }
                        else
                        {
                            // No right quiet zone data: "--".
                            originalString = originalString.Replace("&lt;qzrv&gt;", "--");
                            // Space marker, as for the left side.
                            originalString = originalString.Replace("<Q.Z.R.P>", " ");
                            // Limit shows "--".
                            originalString = originalString.Replace("&lt;qzr Limit&gt;", "--");
                        }

                        //&lt;EC Grade&gt; <EC.P>
                        mintolerance = 999999f;
                        // Reset the error flag before the edge contrast loop.
                        bIsError = false;
                        // Reset the scan number.
                        childIndex = 0;
                        // Edge contrast needs combined grade text to be shown.
                        if (scanresult.EdgeContrast != null && scanresult.EdgeContrast.GradeStr != null)
                        {
                            // Worst-grade search over the child results.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // The object alone is enough for a child to count.
                                if (childResult != null && childResult.EdgeContrast != null)
                                {
                                    // Numeric grade compared.
                                    dataFloat = childResult.EdgeContrast.Grade;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest edge contrast.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.EdgeContrast.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for edge contrast.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;EC Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Default float format, as for Rmin, rather than FormatGrade.
                                originalString = originalString.Replace("&lt;EC Grade&gt;", mintolerance.ToString() + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for edge contrast.
                                originalString = originalString.Replace("<EC.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for edge contrast.
                                originalString = originalString.Replace("<EC.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined grade: "--".
                            originalString = originalString.Replace("&lt;EC Grade&gt;", "--");
                            // Marker removed.
                            originalString = originalString.Replace("<EC.P>", "");
                        }

                        //&lt;hum. Read.&gt;  <H.R.P>
                        originalString = originalString.Replace("&lt;hum. Read.&gt;", " ");
                        // Human readable is not assessed in this report, so both cells become a
                        // space.
                        originalString = originalString.Replace("<H.R.P>", " ");

                        //&lt;Mod. Grade&gt;   <Mod.P>
                        mintolerance = 999999f;
                        // Reset the error flag before the modulation loop.
                        bIsError = false;
                        // Reset the scan number.
                        childIndex = 0;
                        // Modulation needs combined grade text.
                        if (scanresult.Modulation != null && scanresult.Modulation.GradeStr!=null)
                        {
                            // Worst-grade search over the child results.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // The object alone is enough for a child to count.
                                if (childResult != null && childResult.Modulation!=null)
                                {
                                    // Numeric grade compared.
                                    dataFloat = childResult.Modulation.Grade;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest modulation.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.Modulation.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for modulation.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;Mod. Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Formatted with the combined result's modulation precision.
                                originalString = originalString.Replace("&lt;Mod. Grade&gt;", scanresult.FormatGrade(mintolerance, scanresult.Modulation.GradeDecimalPlace, false) + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for modulation.
                                originalString = originalString.Replace("<Mod.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for modulation.
                                originalString = originalString.Replace("<Mod.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined grade: "--".
                            originalString = originalString.Replace("&lt;Mod. Grade&gt;", "--");
                            // Marker removed.
                            originalString = originalString.Replace("<Mod.P>", "");
                        }

                        //&lt;barW&gt; <B.W.P> .bar Width Max.
                        mintolerance = 999999f;
                        // Reset the error flag before the bar width loop.
                        bIsError = false;
                        // Reset the scan number.
                        childIndex = 0;
                        // Bar width is read from the code length parameter, and its value string
                        // must exist on the combined result.
                        if (scanresult.CodeLengthParameter != null && scanresult.CodeLengthParameter.ValueString != null)
                        {
                            // Unit from the combined parameter, switched to mm below when needed.
                            unit = scanresult.CodeLengthParameter.UnitString;
                            // Lowest value over all scans.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;

                                // Both the parameter and its value string are required.
                                if (childResult != null && (childResult.CodeLengthParameter != null && childResult.CodeLengthParameter.ValueString != null))
                                {
                                    // Numeric Value is read directly.
                                    dataFloat = childResult.CodeLengthParameter.Value;

                                    // Strict less-than keeps the earliest scan on ties.
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest value.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // The flag is stored even though this row prints no
                                        // pass/fail mark.
                                        bIsError = childResult.CodeLengthParameter.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data sets the error flag.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for bar width.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;barW&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // mm conversion for display.
                                if (!scanresult.IsMilUnit)
                                {
                                    // Divide by 1000.
                                    mintolerance = mintolerance / 1000;
                                    // Label switched to mm.
                                    unit = "mm";
                                }
                                // Value, unit and scan number.
                                originalString = originalString.Replace("&lt;barW&gt;", mintolerance.ToString() + unit + " (" + childIndex.ToString() + " )");
                            }

                            // Bar width has no maximum and no pass/fail mark in this report. Both
                            // placeholders are cleared whenever the parameter exists.
                            originalString = originalString.Replace("&lt;bar Width Max&gt;", "--");
                            // The marker is removed whenever bar width data exists.
                            originalString = originalString.Replace("<B.W.P>", "");
                        }
                        else
                        {
                            // Without data the maximum shows "--".
                            originalString = originalString.Replace("&lt;bar Width Max&gt;", "--");
                            // The value cell shows "--" too.
                            originalString = originalString.Replace("&lt;barW&gt;", "--");
                        }

                        // <Defect Grade>  <Defects.P>
                        mintolerance = 999999f;
                        // Reset the error flag before the defect loop.
                        bIsError = false;
                        // Reset the scan number.
                        childIndex = 0;
                        // Defects need combined grade text.
                        if (scanresult.Defect != null && scanresult.Defect.GradeStr != null)
                        {
                            // Worst-grade search over the child results.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;

                                // The object alone is enough for a child to count.
                                if (childResult != null && childResult.Defect != null)
                                {
                                    // Numeric grade compared.
                                    dataFloat = childResult.Defect.Grade;

                                    // Strict less-than keeps the earliest scan on ties.
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest defect grade.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.Defect.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for defects.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;Defect Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Formatted with the combined result's defect precision.
                                originalString = originalString.Replace("&lt;Defect Grade&gt;", scanresult.FormatGrade(mintolerance, scanresult.Defect.GradeDecimalPlace, false) + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for defects.
                                originalString = originalString.Replace("<Defects.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for defects.
                                originalString = originalString.Replace("<Defects.P>", "û");
                            }

                        }
                        else
                        {
                            // No combined grade: "--".
                            originalString = originalString.Replace("&lt;Defect Grade&gt;", "--");
                            // Marker removed.
                            originalString = originalString.Replace("<Defects.P>", "");
                        }

                        //&lt;gs1 prefix&gt;   <PREFIX.P>
                        originalString = originalString.Replace("&lt;gs1 prefix&gt;", "--");
                        // The prefix is not checked here: the value is "--" and the marker a
                        // space.
                        originalString = originalString.Replace("<PREFIX.P>", " ");

                        //&lt;Decod. Grade&gt;   <Decodability.P>
                        mintolerance = 999999f;
                        // Reset the error flag before the decodability loop.
                        bIsError = false;
                        // Reset the scan number.
                        childIndex = 0;
                        // Decodability needs combined grade text.
                        if (scanresult.Decodability != null && scanresult.Decodability.GradeStr!=null)
                        {
                            // Worst-grade search over the child results.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;
                                // The object alone is enough for a child to count.
                                if (childResult != null && childResult.Decodability!=null)
                                {
                                    // Numeric grade compared.
                                    dataFloat = childResult.Decodability.Grade;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest decodability.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.Decodability.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for decodability.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;Decod. Grade&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Formatted with the combined result's decodability precision.
                                originalString = originalString.Replace("&lt;Decod. Grade&gt;", scanresult.FormatGrade(mintolerance, scanresult.Decodability.GradeDecimalPlace, false) + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for decodability.
                                originalString = originalString.Replace("<Decodability.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for decodability.
                                originalString = originalString.Replace("<Decodability.P>", "û");
                            }
                        }
                        else
                        {
                            // No combined grade: "--".
                            originalString = originalString.Replace("&lt;Decod. Grade&gt;", "--");
                            // Marker removed.
                            originalString = originalString.Replace("<Decodability.P>", "");
                        }

                        //&lt;data. Struct.&gt;  <D.S.P>
                        mintolerance = 999999f;
                        // Reset the error flag before the structure check loop.
                        bIsError = false;
                        // Reset the scan number.
                        childIndex = 0;
                        // Structure check counts only when the Grade bit is set in CheckStatus.
                        // A non-null object alone is not enough.
                        if (scanresult.StructureCheck != null && (scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
                        {
                            // Each child's structure grade is compared the same way as a numeric
                            // grade.
                            for (int i = 0; i < _scanresult.ChildResults.Count; i++)
                            {
                                // Non-ScanResult children count as missing.
                                ScanResult childResult = _scanresult.ChildResults[i] as ScanResult;

                                // Children are not tested for the Grade status bit, only for the
                                // object.
                                if (childResult != null && childResult.StructureCheck!=null)
                                {
                                    // Numeric structure grade compared.
                                    dataFloat = childResult.StructureCheck.Grade;
                                    if (dataFloat < mintolerance)
                                    {
                                        // 1-based scan number of the lowest structure grade.
                                        childIndex = i + 1;
                                        // New running minimum.
                                        mintolerance = dataFloat;
                                        // Error flag of that scan.
                                        bIsError = childResult.StructureCheck.IsError;
                                    }
                                }
                                else
                                {
                                    // Trailing slots past ScanNumber are skipped.
                                    if (i > scanresult.ScanNumber - 1)
                                    {
                                        // Skip unused trailing slots.
                                        continue;
                                    }
                                    else
                                    {
                                        // First missing scan within range.
                                        childIndex = i + 1;
                                        // Matches the no-data check.
                                        mintolerance = 99999;
                                        // Missing data fails the row.
                                        bIsError = true;
                                        // Stops at the first missing scan.
                                        break;
                                    }
                                }
                            }

                            // No-data output for the structure check.
                            if (mintolerance == 99999f)
                            {
                                // "ND" with the missing scan number.
                                originalString = originalString.Replace("&lt;data. Struct.&gt;", "ND (" + childIndex.ToString() + " )");
                            }
                            else
                            {
                                // Structure check is printed as Pass when the worst grade is above
                                // zero and as Fail when it is zero or less. The mark below still
                                // follows the error flag.
                                if (mintolerance > 0)
                                {
                                    // For example, a worst grade of 4 in scan 1 prints "Pass (1
                                    // )".
                                    replaceString = "Pass";
                                }
                                else
                                {
                                    // A worst grade of 0 prints "Fail" with that scan's number.
                                    replaceString = "Fail";
                                }
                                // The word replaces the number, so no grade value appears in this
                                // cell.
                                originalString = originalString.Replace("&lt;data. Struct.&gt;", replaceString + " (" + childIndex.ToString() + " )");
                            }

                            // Pass mark when the chosen scan has no error.
                            if (!bIsError)
                            {
                                // Pass mark for the structure check.
                                originalString = originalString.Replace("<D.S.P>", "ü");
                            }
                            else
                            {
                                // Fail mark for the structure check.
                                originalString = originalString.Replace("<D.S.P>", "û");
                            }
                        }
                        else
                        {
                            // Without a graded structure check the cell is left empty rather than
                            // showing "--".
                            originalString = originalString.Replace("&lt;data. Struct.&gt;", "");
                            // Marker removed.
                            originalString = originalString.Replace("<D.S.P>", "");
                        }


                        //&lt;ED. Grade &gt;  <ED.P>
                        originalString = originalString.Replace("&lt;ED. Grade&gt;", "");
                        // Both the grade and the marker for this row are always cleared.
                        originalString = originalString.Replace("<ED.P>", "");

                        //<Educational Comments>
                        if (comments != null && comments.GS1Educational != null && comments.GS1Educational!=String.Empty)
                        {
                            // Same per-line encoding and line breaks as the business comment on
                            // page 1.
                            replaceString = CreateComment(comments.GS1Educational);
                            // Only the escaped placeholder form is replaced.
                            originalString = originalString.Replace("&lt;Educational Comments&gt;", replaceString);
                        }
                        else
                        {
                            // A null or empty educational comment shows "--".
                            originalString = originalString.Replace("&lt;Educational Comments&gt;", "--");
                        }

                        // The user comment has no fallback. If there is none, the <UserComments>
                        // marker stays in the line.
                        if (comments != null && comments.User!=null && comments.User!=String.Empty)
                        {
                            // The label and comment go through CreateComment, so the label's line
                            // break also becomes <br/>.
                            replaceString = CreateComment("User Comment: \n"+comments.User);
                            // The raw <UserComments> marker is replaced, not an escaped form.
                            originalString = originalString.Replace("<UserComments>", replaceString);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The exception is turned into text and discarded, so the caller writes the line
                // with whatever replacements were made before the failure.
                ex.ToString();
            }
        }

        /// <summary>
        /// Prepares the working template folder. It copies the default HTML folder only when
        /// indextest.htm or the image folder is missing, then removes the previous generated page.
        /// Every step swallows its own errors, so a failed copy still lets the delete run.
        /// </summary>
        private void DeleteFiles()
        {
            // Called from Reload before each rebuild and also from Dispose, so disposing can still
            // copy the default template folder.
            string pathString = null;
            // Starts true, so if the existence check throws, a copy is still attempted.
            bool cpyHtml = true;

            // Guards the existence checks so that path errors do not stop the later steps.
            try
            {
                // The template file that Reload reads line by line.
                pathString = _templatepath + "\\indextest.htm";
                // Both the template and its image folder must exist to skip the copy.
                if (System.IO.File.Exists(pathString) &&
                    System.IO.Directory.Exists(_templatepath + "\\image"))
                {
                    // The working folder is complete, so the copy is skipped.
                    cpyHtml = false;
                }
            }
            catch
            {}

            // Copy only when the template or image folder is missing.
            if (cpyHtml)
            {
                // A failed copy is swallowed, and the delete below still runs.
                try
                {
                    // The default install folder provides the source copy of the template files.
                    string source_path = Ixberel.IO.Configuration.Configuration.DefaultTw32Dir;
                    // The source folder name is joined with a backslash.
                    source_path += @"\HTML";
                    // CopyFolder never overwrites files that already exist, so a template edited
                    // in the working folder is kept.
                    CopyFolder(source_path, _templatepath);
                }
                catch
                {
                }
            }

            // The delete step has its own guard so it runs even if the copy failed.
            try
            {
                // The generated page from the previous Reload.
                pathString = _templatepath + "\\temp_index.htm";
                // Only an existing page is deleted, so a first run passes without error.
                if (System.IO.File.Exists(pathString))
                {
                    // The generated page is removed here so that Reload always rewrites it from
                    // the template.
                    System.IO.File.Delete(pathString);
                }

            }
            catch (Exception ex)
            {
                // Delete errors are discarded, and Reload then recreates the file with
                // FileMode.Create anyway.
                ex.ToString();
            }

        }

        #endregion

        #region Implement print function
        /// <summary>
        /// Prints straight to the stored printer settings without a dialog.
        /// </summary>
        public void Print()
        {
            // false means no print dialog.
            doPrintWithCaptureScreen(false);
        }

        /// <summary>
        /// Shows the print dialog first and prints only after OK.
        /// </summary>
        public void ShowPrintDialog()
        {
            // true means the print dialog is shown.
            doPrintWithCaptureScreen(true);
        }

        /// <summary>
        /// The preview uses the same page handler as printing. _isPrintPreview is set around
        /// ShowDialog so that the pages rendered here are not logged as a print.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            // Any failure while building or showing the preview is swallowed without a message.
            try
            {
                // A new dialog is made for each preview.
                System.Windows.Forms.PrintPreviewDialog dlg = new PrintPreviewDialog();

                // A new document is made for each preview, so the page handler is attached once
                // per document.
                System.Drawing.Printing.PrintDocument tmp_printDocument = new System.Drawing.Printing.PrintDocument();

                // Loads the stored printer settings into the shared helper before they are read
                // below.
                Verifier.Device.PrinterSettingHelper.ReadSetting();
                // The preview uses the stored printer, not a dialog choice.
                tmp_printDocument.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;

                // Applies the stored page settings to the new document, which is passed by ref.
                Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref tmp_printDocument);

                // The document title names the print job.
                string strTile = OwnerDocument.Title;
                // Job name shown by the print system.
                tmp_printDocument.DocumentName = strTile;
                // The same page handler as real printing, so the preview shows exactly the two
                // pages that would print.
                tmp_printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
                // Portrait is forced after the stored page settings were read, so a stored
                // landscape setting is overridden.
                tmp_printDocument.DefaultPageSettings.Landscape = false;
                // The dialog renders this document when it opens.
                dlg.Document = tmp_printDocument;

                // Set before ShowDialog because the page events run while the dialog is open.
                _isPrintPreview = true;
                // Recorded for the log call, which the preview flag suppresses.
                _printerName = tmp_printDocument.PrinterSettings.PrinterName;
                // Title kept with the printer name.
                _docNameForPrinting = strTile;

                // Modal, so the reset below happens only after the dialog is closed.
                dlg.ShowDialog(this);

                // The last page event also clears the flag. This reset covers a preview that ended
                // without reaching the last page.
                _isPrintPreview = false;
            }
            catch(Exception exp)
            {
                // The exception text is discarded.
                exp.ToString();            
            }
        }

        /// <summary>
        /// Captures the loaded page into _memoryImage at the browser's current size. Printing cuts
        /// this bitmap into two pages, so the image must be taken after Reload has resized the
        /// browser and the page has loaded.
        /// </summary>
        private void BrowserPage1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The bitmap size follows the browser's bounds, which Reload sets to 2400 plus 15 per
            // comment line before the page loads.
            _memoryImage = new Bitmap(BrowserPage1.Width, BrowserPage1.Height);
            // The rectangle covers the whole browser, including parts scrolled out of view in the
            // panel.
            Rectangle rect = new Rectangle(0, 0, BrowserPage1.Width, BrowserPage1.Height);
          
            // Renders the browser control into the bitmap that the page handler later clips.
            BrowserPage1.DrawToBitmap(_memoryImage, rect);
        }

        /// <summary>
        /// Same path as Print: no dialog and stored settings.
        /// </summary>
        public void PrintCaptureScreen()
        {
            // false means no print dialog.
            doPrintWithCaptureScreen(false);
        }


        /// <summary>
        /// Shared print path. With showDlg false it prints straight to the saved printer settings.
        /// With showDlg true it prints only after OK in the dialog and stores the chosen settings.
        /// </summary>
        private void doPrintWithCaptureScreen(bool showDlg)
        {
            // Any exception from the dialog, the settings or printing is shown to the user as a
            // localized print error.
            try
            {
                // Stays false when the dialog is cancelled, which skips printing.
                bool doPrint = false;

                // Null on the no-dialog path, which the later check relies on.
                PrintDialog dlg = null;
                if (showDlg)
                {
                    // A dialog is created only on the dialog path.
                    dlg = new System.Windows.Forms.PrintDialog();
                }
                else
                {
                    // Without a dialog, printing always goes ahead.
                    doPrint = true;
                }


                // A fresh document for each print, so the page handler is attached exactly once.
                System.Drawing.Printing.PrintDocument tmp_printDocument = new System.Drawing.Printing.PrintDocument();
                // Reloads the stored settings into the helper before they are assigned.
                Verifier.Device.PrinterSettingHelper.ReadSetting();

                // Stored printer used when no dialog is shown or the dialog is cancelled.
                tmp_printDocument.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;

                if (dlg != null)
                {
                    // The dialog edits this document's settings.
                    dlg.Document = tmp_printDocument;
                    // The dialog opens with the stored printer preselected.
                    dlg.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
                    // Only OK prints. Cancel or close leaves doPrint false.
                    doPrint = (DialogResult.OK == dlg.ShowDialog(this));
                    if (doPrint)
                    {
                        // The dialog's choice becomes the shared setting, so later prints without
                        // a dialog reuse it.
                        Verifier.Device.PrinterSettingHelper.MyPrinterSetting = dlg.PrinterSettings;

                        // Passed by ref to the save call. Its value is not read here afterwards.
                        bool isSetDefault = false;
                        // If saving the settings fails, an error is shown but printing still goes
                        // ahead with the settings chosen in the dialog.
                        bool f = Verifier.Device.PrinterSettingHelper.SaveSetting(ref isSetDefault);
                        // A false return means the settings were not saved.
                        if (!f)
                        {
                            // The default English text is used when no translation exists for the
                            // message ID.
                            string s = Localizator.TranslateWithMessageID(
                                    "TransWin32.ErrorMsg.SavePrinterSettingError",
                                    "Error occurs by saving printer setting.",
                                    "");
                            // The error goes through the owner document's manager, so
                            // OwnerDocument must be set here.
                            this.OwnerDocument.DocumentManager.ShowErrorMessage(null,
                                s,
                                 MessageTypes.Error,
                                false);

                        }
                        // Reassigned from the helper so the document uses the settings just
                        // chosen.
                        tmp_printDocument.PrinterSettings =
                            Verifier.Device.PrinterSettingHelper.MyPrinterSetting;
                    }


                }

                // The page settings are read after any dialog, so stored margins are applied to
                // whichever printer was chosen.
                Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref tmp_printDocument);

                // Skipped when the dialog was cancelled. The page settings were still read.
                if (doPrint)
                {
                    // Refresh lets the view repaint before the print starts.
                    this.Refresh();

                    // The document title names the print job.
                    string strTile = OwnerDocument.Title;

                    // Job name shown by the print system.
                    tmp_printDocument.DocumentName = strTile;
                    // The handler draws from _memoryImage, so a page must have finished loading
                    // before printing.
                    tmp_printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);
                    // Portrait is forced after the stored page settings, as in the preview.
                    tmp_printDocument.DefaultPageSettings.Landscape = false;


                    // The printer and document name are kept in fields because the print event is
                    // logged from the page handler after the last page.
                    _printerName = tmp_printDocument.PrinterSettings.PrinterName;
                    // Title kept with the printer name for the log entry.
                    _docNameForPrinting = strTile;
                    // Print raises PrintPage for each page before it returns.
                    tmp_printDocument.Print();

                }
            }
            catch (Exception ee)
            {
                // The exception message is appended on a new line after the translated text.
                string msg_str = Localizator.TranslateWithMessageID(
                        "MorpheusErrorMessageID.Printer_PrintFailed",
                        "Print error!",
                        "\n" + ee.Message );
                // Shown as a non-modal error through the owner document's manager.
                this.OwnerDocument.DocumentManager.ShowErrorMessage(null,
                    msg_str,
                    MessageTypes.Error,
                    false);
            }



        }

        /// <summary>
        /// Prints the captured browser bitmap as two portrait pages. _printedPage tracks which half
        /// comes next.
        /// </summary>
        private void printDocumentCaptureScreen_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The title is read for every page, so both pages carry the same header.
            string header = OwnerDocument.Title;

            // The header always ends in ".tws", even for titles without that extension.
            if (!header.EndsWith(".tws"))
            {
                // For example, a title "Scan1" prints as "Scan1.tws", and "Scan1.tws" stays
                // unchanged.
                header += ".tws";
            }

            // The header starts at half the margin width and 40 units above the top margin. It is
            // clamped to 0 so it never goes above the page.
            e.Graphics.DrawString(header, new Font("Arial", 14), Brushes.Black, e.MarginBounds.Width / 2, Math.Max(e.MarginBounds.Top-40,0));


            // 0 selects the first page. The counter is the only thing that tells the two page
            // events apart.
            if (_printedPage == 0)
            {
                // Page 1 takes the top half of the image minus 200 px. Page 2 starts at that row
                // and runs to the bottom. For an image 2400 px high, page 1 covers rows 0 to 999
                // and page 2 covers rows 1000 to 2399.
                Rectangle rect = new Rectangle(0, 0, _memoryImage.Width, _memoryImage.Height / 2-200);

                // Clip returns the selected part of the bitmap as a separate image.
                Image image1 = Ixberel.Drawing.Functions.Clip(_memoryImage, rect);
                // The part is stretched to the full margin box, so its aspect ratio is not kept.
                e.Graphics.DrawImage(image1, e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
                // The counter moves to the second half and HasMorePages asks for another page
                // event.
                _printedPage++;

                // Requests the second page event.
                e.HasMorePages = true;
            }

            else
            {
                // With the comment extra, for example a 2460 px image, page 1 covers rows 0 to
                // 1029 and this page starts at row 1030 with height 1430, ending at row 2459.
                Rectangle rect = new Rectangle(0, _memoryImage.Height / 2-200, _memoryImage.Width, _memoryImage.Height / 2 + 200);
                // Clip the lower part of the bitmap.
                Image image1 = Ixberel.Drawing.Functions.Clip(_memoryImage, rect);
                // Stretched to the margin box like page 1.
                e.Graphics.DrawImage(image1, e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
                // No more pages after the second one.
                e.HasMorePages = false;
                // The counter is reset after the second page, so the next print or preview starts
                // at the top again.
                _printedPage = 0;
            }

            //If not more pages need to print, will save print event to DataBase
            if (!e.HasMorePages)
            {
                // Stays empty if the report number cannot be built.
                String content = "";
                // The report number is read through a ScanDocument cast. Any exception, including
                // a null cast, leaves content empty and is ignored.
                try
                {
                    // The report number is formatted the same way as on page 1 of the report.
                    content = Verifier.SymbolResult.Functions.FormatGUID((OwnerDocument as ScanDocument).ScanResultMapping);
                }
                catch
                { }

                // A preview renders the pages without printing them, so it is not logged. Only the
                // preview flag is cleared.
                if (!_isPrintPreview)
                {
                    // Hands the printer name, job name and report number to the data server client
                    // for the print log.
                    Ixberel.VrfDataServerClient.VrfDataServerDllClient.startWritePrintEventThread(_printerName, _docNameForPrinting, content);
                }
                else // 预览结束
                {
                    // Cleared here so that a following real print is logged.
                    _isPrintPreview = false;
                }
            }

        }

        /// <summary>
        /// Copies the control's visible client area into _memoryImage through device contexts. The
        /// screen Graphics is disposed here once both contexts are released.
        /// </summary>
        private void CaptureScreen(Control usercontrol)
        {
            // The screen Graphics is the source of the copy and is disposed at the end.
            Graphics myGraphics = usercontrol.CreateGraphics();
            // The bitmap uses the full control size, while the copy below uses the client area
            // only.
            Size s = usercontrol.Size;
            // Creating the bitmap from the screen Graphics takes that Graphics' resolution.
            _memoryImage = new Bitmap(s.Width, s.Height, myGraphics);
            // The drawing surface of the new bitmap.
            Graphics memoryGraphics = Graphics.FromImage(_memoryImage);

            // Source device context from the control.
            IntPtr dc1 = myGraphics.GetHdc();
            // Destination device context from the bitmap.
            IntPtr dc2 = memoryGraphics.GetHdc();
            // Copies the client rectangle from the top-left corner of the control into the
            // top-left corner of the bitmap.
            Ixberel.IO.Configuration.NativeMethods.BitBlt(dc2, 0, 0, usercontrol.ClientRectangle.Width, usercontrol.ClientRectangle.Height, dc1, 0, 0, 0x00CC0020);

            // Each device context must be released before its Graphics can be used or disposed.
            myGraphics.ReleaseHdc(dc1);
            // Releases the bitmap's device context.
            memoryGraphics.ReleaseHdc(dc2);
            // Disposes the screen Graphics.
            myGraphics.Dispose();
        }
        #endregion

        #region IView Members
        /// <summary>
        /// Convert text to string.
        /// </summary>
        /// <returns></returns>
        public string ToText()
        {
            // The text export of this view is always empty.
            string strData = string.Empty;
            // Returns the empty string.
            return strData;
        }

        /// <summary>
        /// Loads settings.
        /// </summary>
        public override void Reload()
        {
            // Stays null when the document has no administrative data, and then the page 1 pass
            // throws at the first field and leaves the rest of that line's page 1 placeholders.
            AdministrativeData admin = null;
            // Without an owner document nothing is rebuilt and the current page stays.
            if (OwnerDocument == null)
            {
               // Early exit without a document.
               return;
            }

          
            // Only ScanDocument owners produce a report. Any other type leaves the view unchanged.
            if (!(OwnerDocument is ScanDocument))
            {
                // Early exit for other document types.
                return;
            }
            // The caption is updated before the result check, so it changes even when no result is
            // mapped.
            ReloadTitel();

            // Administrative data is copied from the document's XML into a new object for this
            // rebuild.
            if (OwnerDocument.Administrative != null)
            {
                // Built from the XML of the document's administrative data.
                admin = new AdministrativeData(OwnerDocument.Administrative.XmlAdministrative);
            }
            // The mapping is cast to ScanResult, and it is null for other result types.
            if (OwnerDocument is ScanDocument)
                _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping as ScanResult;
            else if (OwnerDocument is IndividualScanDocument)
                _scanresult = (OwnerDocument as ScanDocument).ScanResultMapping as ScanResult;
            // A null result leaves the previous page shown.
            if (_scanresult != null)
            {
                // Any failure during the rebuild is swallowed and the browser keeps its previous
                // page.
                try
                {
                    //Delete the files which need to be touch
                    DeleteFiles();

                    // The date is written with a fixed pattern and literal colons, for example
                    // "2020-01-31 14:05:09". The null provider means the current culture supplies
                    // the digits, but the separators cannot change.
                    _englishDateTime = _scanresult.MeasureDateTime.ToString(@"yyyy-MM-dd HH':'mm':'ss", null);

                    // This value is overwritten with the page URL below before it is used.
                    string eventString = ConfigApplication.GetTranswin32EXEPath();

                    // Counts the template lines written.
                    int lineCounter = 0;
                    // One template line at a time.
                    string htmlOne;

                    // FileMode.Create replaces any earlier page, even if the delete step failed.
                    FileStream fs = new FileStream(_templatepath + "\\temp_index.htm", System.IO.FileMode.Create);
                    // The generated page is written through this writer.
                    StreamWriter streamWriter = new StreamWriter(fs);

                    // The template is read from the working folder, which DeleteFiles has just
                    // filled when needed.
                    StreamReader reader = new StreamReader(_templatepath + "\\indextest.htm");

                    do
                    {
                        // ReadLine returns null at the end, which ends both the inner check and
                        // the loop.
                        htmlOne = reader.ReadLine();

                        if (htmlOne != null)
                        {
                            // Both page passes run on every line. A line's placeholders belong to
                            // one page, and the other pass finds nothing to replace.
                            ReplaceString(1, ref htmlOne, _scanresult,admin,OwnerDocument.Comment);
                            // Page 2 runs after page 1 on the same text, so a placeholder could be
                            // affected by both passes.
                            ReplaceString(2, ref htmlOne, _scanresult, admin,OwnerDocument.Comment);

                            // An extra "\n" is added after each line. Blank lines between tags
                            // make no difference to the HTML output.
                            streamWriter.WriteLine(htmlOne + "\n");
                            // One more line written.
                            lineCounter++;

                        }


                    } while (htmlOne != null);

                    // The writer is closed first so its buffer is flushed into the stream.
                    streamWriter.Close();
                    // The file stream is then closed.
                    fs.Close();
                    // The template reader is closed.
                    reader.Close();

                    // A file URI made from the working folder, joined with a forward slash.
                    eventString = "file:///" + _templatepath + "/temp_index.htm";

                    // Setting Url starts the load. DocumentCompleted fires later and captures the
                    // page for printing.
                    BrowserPage1.Url = new System.Uri(eventString);
                    // Refresh makes the browser redisplay the new page.
                    BrowserPage1.Refresh();

                    // The browser height is 2400 plus 15 per comment line so that long comments
                    // are not cut off. For example, 4 comment lines give 2460. The panel height is
                    // set to match below.
                    BrowserPage1.SetBounds(panelDocument.Location.X + 20, panelDocument.Location.X + 20, BrowserPage1.Width, 2400+ GetCommentLines(OwnerDocument.Comment) * 15);
                    
                    // The panel grows with the browser so that the outer panel can scroll the
                    // whole report.
                    panelDocument.Height = BrowserPage1.Height;
                    // The designer starts the browser hidden, so it appears only after the first
                    // successful build.
                    BrowserPage1.Visible = true;

                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

        }

        /// <summary>
        /// A comment change rebuilds the whole report.
        /// </summary>
        private void ReloadComment()
        {
            // Full rebuild.
            Reload();
        }

        /// <summary>
        /// The title comes from the document. The not-saved symbol is added in front when the file
        /// name helper reports the document as new, and errors from that helper are ignored.
        /// </summary>
        private void ReloadTitel()
        {
            // Without an owner document the caption keeps its previous text.
            if (OwnerDocument != null)
            {
                // The plain title first, prefixed below for new documents.
                labelCaption.Text = OwnerDocument.Title;
            }

            // Errors from the helper are ignored, so the plain title stays.
            try
            {
                // Set by the helper through ref.
                bool isNew = false;
                // Only the isNew flag is used. The returned file name string is discarded.
                Single2DTextView.CreateFileNameString(OwnerDocument, ref isNew);
                // The marker is added only when the helper reports a new document.
                if (isNew)
                {
                    // The not-saved symbol goes in front of the title.
                    labelCaption.Text = Verifier.Device.BasicFunctions.NotSavedSymbol + labelCaption.Text;
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Language changes rebuild the whole report.
        /// </summary>
        private void ReloadLanguage()
        {
            // Full rebuild.
            Reload();
        }

        /// <summary>
        /// Administrative data changes rebuild the whole report.
        /// </summary>
        private void ReloadAdministrativeData()
        {
            // Full rebuild.
            Reload();
        }

        /// <summary>
        /// Result data changes rebuild the whole report.
        /// </summary>
        private void ReloadResultData()
        {

            // Full rebuild.
            Reload();
        }

        /// <summary>
        /// Turns multi-line text into HTML. Each line is encoded and followed by &lt;br/&gt;, so
        /// "a\nb" becomes "a&lt;br/&gt;b&lt;br/&gt;" and an empty string gives "".
        /// </summary>
        private string CreateComment(string comments)
        {
            // The callers pass a non-null, non-empty comment. A null argument would make the
            // reader constructor throw.
            StringReader reader = new StringReader(comments);
            // Each line without its line terminator.
            string line = "";
            // Accumulates the encoded HTML lines.
            string newComments = "";


            do
            {
                // ReadLine splits on "\n", "\r\n" and "\r", so comments saved with any line ending
                // give the same output.
                line = reader.ReadLine();

                if (line != null)
                {
                    // Encoding comes before the tag is added, so a typed "<br/>" shows as text and
                    // only the added tags break lines.
                    newComments = newComments + WebUtility.HtmlEncode(line) + "<br/>";
                }

            } while (line != null);

            // A trailing newline adds no extra break, so "a\n" gives "a<br/>".
            return newComments;

        }

        /// <summary>
        /// Counts the lines of the user, business and educational comments, skipping any that are
        /// null. The total sets the extra browser height in Reload.
        /// </summary>
        private int GetCommentLines(Verifier.Device.CommentData commentdata)
        {
            // A document without comments adds no height.
            if (commentdata == null)
            {
                // Zero lines when there is no comment data.
                return 0;
            }
            // Running total over the three comment fields.
            int lines = 0;
            // A new reader is created for each field.
            StringReader reader;
            // Each line read from the current field.
            string reader_string="";

            // The user comment is counted here, although the report prints it with a "User
            // Comment:" label that adds one more line.
            if (commentdata.User != null)
            {
                // Reader over the user comment.
                reader = new StringReader(commentdata.User);
                do
                {
                    // ReadLine returns null at the end of the field.
                    reader_string = reader.ReadLine();
                    // Every line counts, blank lines included.
                    if (reader_string != null)
                    {
                        // One more user comment line.
                        lines++;
                    }

                } while (reader_string != null);
            }

            // The business comment is counted like the user comment.
            if (commentdata.GS1Business != null)
            {
                // Reader over the business comment.
                reader = new StringReader(commentdata.GS1Business);
                do
                {
                    // Next business comment line.
                    reader_string = reader.ReadLine();
                    // Every line counts, blank lines included.
                    if (reader_string != null)
                    {
                        // One more business comment line.
                        lines++;
                    }

                } while (reader_string != null);
            }

            // The educational comment is counted like the others.
            if (commentdata.GS1Educational != null)
            {
                // Reader over the educational comment.
                reader = new StringReader(commentdata.GS1Educational);
                do
                {
                    // Next educational comment line.
                    reader_string = reader.ReadLine();
                    // Every line counts, blank lines included.
                    if (reader_string != null)
                    {
                        // One more educational comment line.
                        lines++;
                    }

                } while (reader_string != null);
            }


            // For example, a user comment "x\ny" and a business comment "z" give 3, so Reload sets
            // the browser height to 2445.
            return lines;

        }

        /// <summary>
        /// Copy folder.
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destFolder"></param>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            // Creates the destination at each level of the recursion.
            if (!Directory.Exists(destFolder))
            {
                // Creates missing parent folders along the path too.
                Directory.CreateDirectory(destFolder);
            }

            //Copy all files.
            string[] files = Directory.GetFiles(sourceFolder);
            // Only the top-level files of this folder. Subfolders are handled below.
            foreach (string file in files)
            {
                // The file name without its folder.
                string name = Path.GetFileName(file);
                // The same file name under the destination folder.
                string dest = Path.Combine(destFolder, name);
                // Existing files are skipped, so repeated calls add only missing files.
                if (!System.IO.File.Exists(dest))
                {
                    // Copies one missing file.
                    System.IO.File.Copy(file, dest);
                }
            }

            //Copy all folders.
            string[] folders = Directory.GetDirectories(sourceFolder);
            // Subfolders are copied one by one.
            foreach (string folder in folders)
            {
                // The subfolder's name.
                string name = Path.GetFileName(folder);
                // The matching destination subfolder.
                string dest = Path.Combine(destFolder, name);
                // Recursion copies nested folders such as the image folder. Exceptions, for
                // example from a missing source folder, reach the caller.
                CopyFolder(folder, dest);
            }
        }

        #endregion
    }
}
