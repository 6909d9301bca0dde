/*
 * Edits the program's user and application settings through seven option tabs, each backed by its
 * own control on a shared TabControl. Load must run before OK: it alone builds _oldDevices, a
 * snapshot of the DEVICES nodes that OK compares by name with the devices edited on the devices
 * tab. OK points the shared Configuration.Config.KeyNode at one element after another and writes
 * attributes through it. It collects each non-empty helper result in the public
 * ChangedParameterList. Cancel keeps its own local list and saves the configuration itself, but
 * only for the window size. _ignoreResizeEvent links the constructor, Load and SizeChanged, so
 * sizing done in code never counts as a user resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

using Verifier.Device;
using Verifier.Controls;

namespace Verifier.Settings
{
    /// <summary>
    /// Settings dialog. Load copies the user and application XML into the tab controls, OK
    /// validates and writes them back and records each change, and Cancel keeps only the window
    /// size.
    /// </summary>
    public class OptionsDialog : Form
    {
        /// <summary>
        /// Holds one parsed copy of each recognised DEVICE node, with that node in Tag. It is null
        /// until Load runs, and OK reads its Count without a check, so OK relies on Load having run
        /// first.
        /// </summary>
        private List<IDevice> _oldDevices;
        /// <summary>
        /// Must start as true because SizeChanged fires while the designer code and Load set the
        /// size. Only the end of Load sets it to false.
        /// </summary>
        private bool _ignoreResizeEvent = true; // Fangt an mit ignorieren! nach dem Laden ist es false.

        /// <summary>
        /// Cleared at the start of every OK. Each entry is a non-empty result of a checkAndSet
        /// helper or a device or permission line of the form "path;old;new".
        /// </summary>
        public List<string> ChangedParameterList;

        /// <summary>
        /// Widens only the tab control for high-DPI screens. The buttons and the form keep their
        /// designer sizes, and the cast truncates. For example, a factor of 1.25 turns the designer
        /// width of 764 into 955.
        /// </summary>
        public OptionsDialog() {
            // Must come first, because it creates tabOptions and every tab control that the DPI
            // step and Load then use.
            InitializeComponent();
            // The field is public and writable, which is why addChangedParameter still checks it
            // for null even though the list is created here.
            ChangedParameterList = new List<string>();

            // The horizontal DPI of the screen, divided below by BasicFunctions.DefaultDpi to get
            // the scale factor.
            float dpiX = BasicFunctions.GetDpiX();
            float dpiFaktor = 1;

            // On a screen at the default DPI the factor stays 1, and the width test below then
            // leaves tabOptions as designed.
            if (dpiX != BasicFunctions.DefaultDpi)
            {
                // Float division keeps fractional factors, such as 1.5 for a screen at one and a
                // half times the default DPI, instead of rounding them to whole numbers.
                dpiFaktor = dpiX / BasicFunctions.DefaultDpi;
            }

            // Factors of 1 or below leave the designer width unchanged, so the dialog is never
            // narrowed.
            if (dpiFaktor > 1) // DPI 120% oder 150%
            {
                // tabOptions: große Schrift
                tabOptions.Width = (int)(dpiFaktor * tabOptions.Width);
            }
        }

        /// <summary>
        /// Each value is read inside its own try. A missing element or attribute, or a value that
        /// does not parse, gives the default in the catch instead of aborting the load. Missing
        /// configuration XML throws before any control is filled.
        /// </summary>
        private void OptionsDialog_Load(object sender, EventArgs e)
        {
            // Kept hidden while the controls are filled and the size and position change; Show at
            // the end makes it visible.
            Hide();

            // Runs before the two configuration checks below, so the form is already translated
            // when one of them throws.
            Localizator.Translate(this);

            // Both XML roots are checked up front because nearly every statement below reads from
            // one of them. A throw here ends Load while the form is still hidden.
            if (Configuration.Application.Xml == null)
                throw new Exception("There's no Application configured!\n Please re-install the software!");
            if (Configuration.User.Xml == null)
                throw new Exception("There's no User configured!\n Please re-install the software!");

            // Any exception, such as a missing permission node, counts as no developer, and the
            // Permissions tab is removed.
            bool developerActive = false;
            try
            {
                // The XmlNode string indexer returns the first child element named DEVELOPER, or
                // null if there is none. Only the element's presence counts; its attributes and
                // content are not read.
                developerActive = (Configuration.User.PermissionNode["DEVELOPER"] != null);
            }
            catch (Exception)
            {
            }
            if (developerActive == false)
            {
                // Only the page leaves the TabControl. The permission control still exists, Load
                // still fills it below, and OK still rebuilds PERMISSIONS from its flags even when
                // the tab is gone.
                tabOptions.TabPages.Remove(tabpagePermissions);
            }

            try
            {
                // Boolean.Parse accepts "true" or "false" in any case with surrounding blanks. "1"
                // or "yes" throws and gives the default.
                optionsViewControl.ShowLightWindows = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["LIGHTWINDOWS"].Value);
            }
            catch (Exception)
            {
                // LIGHTWINDOWS defaults to on. The other boolean flags on the view tab default to
                // off.
                optionsViewControl.ShowLightWindows = true;;
            }

            // When the VIEW element is missing, the indexer returns null and the attribute access
            // throws. That lands in the catch, so each VIEW value falls back on its own.
            try
            {
                optionsViewControl.ShowOutputWindows = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["OUTPUTWINDOWS"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.ShowOutputWindows = false; ;
            }

            try
            {
                optionsViewControl.ShowCompanyHomePage = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["COMPANYHOMEPAGE"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.ShowCompanyHomePage = false;
            }

            try
            {
                optionsViewControl.ShowDetailedParameterSpecification = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["SHOWDETAILEDPARAMETERSPEC"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.ShowDetailedParameterSpecification = false;
            }

            try
            {
                // The attribute name must match character for character the name OK writes for
                // this flag, since the two sides are linked only by this string.
                optionsViewControl.SuppressActivatingReceivedDocuments = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["SUPPRESSACIVATINGRECEIVED"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.SuppressActivatingReceivedDocuments = false;
            }

            try
            {
                optionsViewControl.SingleModeActive = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEMODE"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.SingleModeActive = false;
            }

            // Both lists are fixed here, not read from XML. The Analysis fallback used below is
            // one of them.
            try {
                // Both arrays list the same three view types in the same order. Each default view
                // read below should be one of them, and the Graphic fallback is.
                optionsViewControl.AvailableSingleViewTypes = new ViewTypes[] { ViewTypes.SimpleGraphic, ViewTypes.Text, ViewTypes.Graphic };
                optionsViewControl.AvailableIndividualViewTypes = new ViewTypes[] { ViewTypes.SimpleGraphic, ViewTypes.Text, ViewTypes.Graphic };
            } catch (Exception) {
            }
            try {
                // OK writes this value back with ToString, so a value round-trips only if
                // ViewType.Parse accepts that text. Anything Parse rejects gives Graphic.
                optionsViewControl.DefaultSingleViewType = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEVIEW"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.DefaultSingleViewType = ViewTypes.Graphic;
            }

            try
            {
                optionsViewControl.DefaultIndividualViewType = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["MULTIINDIVIDUALVIEW"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.DefaultIndividualViewType = ViewTypes.Graphic;
            }

            try
            {
                optionsViewControl.ShowAccuratePrecision = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["SHOWACCURATEPRECISION"].Value);
            }
            catch (Exception)
            {
                optionsViewControl.ShowAccuratePrecision = false;
            }
            try
            {
                // LINK is taken as stored, without any check. Only a missing VIEW element or a
                // missing LINK attribute gives about:blank.
                optionsViewControl.HomePage = Configuration.User.Xml["VIEW"].Attributes["LINK"].Value;
            }
            catch (Exception)
            {
                optionsViewControl.HomePage = "about:blank";
            }

            // Falls back to UserDocPath only when GetDefaultDocPath throws.
            string homeDocumentsPath = "";
            try {
                homeDocumentsPath = Configuration.User.GetDefaultDocPath();
            } catch {
                homeDocumentsPath = Configuration.User.UserDocPath;
            }
            // DataPath is set outside any try. If reading UserDocPath in the catch above also
            // throws, that exception leaves Load.
            optionsFileControl.DataPath = homeDocumentsPath;
            
            try
            {
                optionsFileControl.ActivateAutosaveData = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVE"].Value);
            }
            catch (Exception)
            {
                optionsFileControl.ActivateAutosaveData = false;
            }
            try
            {
                optionsFileControl.ActivateConfirmSaveData = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CONFIRMTOSAVE"].Value);
            }
            catch (Exception)
            {
                optionsFileControl.ActivateConfirmSaveData = false;
            }

            try {
                optionsFileControl.ActivateAutosaveDataAsText = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVETEXT"].Value);
            }
            catch (Exception)
            {
                optionsFileControl.ActivateAutosaveDataAsText = false;
            }

            try
            {
                optionsFileControl.ActivateAutosaveContentToSerialPort = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVECONTENTTOPORT"].Value);
            }
            catch (Exception)
            {
                optionsFileControl.ActivateAutosaveContentToSerialPort = false;
            }
            try
            {
                optionsFileControl.ActivateAutoStartDMCheckerEval = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["AUTODMCHECKEREVAL"].Value);
            }
            catch (Exception)
            {
                optionsFileControl.ActivateAutoStartDMCheckerEval = false;
            }
            try
            {
                // An empty port name is the fallback. Load does not check that the named port
                // exists.
                optionsFileControl.SerialPortName = Configuration.User.Xml["DOCUMENTS"].Attributes["AUTOSAVECONTENTPORTNAME"].Value;
            }
            catch (Exception)
            {
                optionsFileControl.SerialPortName = "";
            }
            try {
                optionsFileControl.AutosaveFileIncludeOrdernumber = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESORDERNUMBER"].Value);
            } catch (Exception) {
                optionsFileControl.AutosaveFileIncludeOrdernumber = false;
            }
            try {
                optionsFileControl.AutosaveFileUserName = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESUSERNAME"].Value);
            } catch (Exception) {
                optionsFileControl.AutosaveFileUserName = false;
            }
            try {
                optionsFileControl.AutosaveFileIncludeTime = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESTIME"].Value);
            } catch (Exception) {
                optionsFileControl.AutosaveFileIncludeTime = false;
            }
            try {
                optionsFileControl.AutosaveFileIsSimpleSetting = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEISSIMPLE"].Value);
            } catch (Exception) {
                // Among the DOCUMENTS flags read here, this is the only one whose fallback is
                // true.
                optionsFileControl.AutosaveFileIsSimpleSetting = true;
            }
            try {
                optionsFileControl.ExpertMarcoStringSeparator = Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTSEPARATOR"].Value;
            } catch (Exception) {
                // The fallback is the same separator that the designer presets on
                // optionsFileControl.
                optionsFileControl.ExpertMarcoStringSeparator = "_";
            }
            try {
                optionsFileControl.AutosaveFileExpertMarcoString = Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEEXPERTMARCO"].Value;
            } catch (Exception) {
                // The default macro joins two SpecialSymbols constants with an underscore, the
                // same character as the default separator.
                optionsFileControl.AutosaveFileExpertMarcoString = SpecialSymbols.FileNameMarco_Date + "_" + SpecialSymbols.FileNameMarco_Index;
            }
            try {
                optionsFileControl.AutosaveFileIncludeGTIN = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESGTIN"].Value);
            } catch (Exception) {
                optionsFileControl.AutosaveFileIncludeGTIN = false;
            }
            try {
                optionsFileControl.AutosaveFileIncludeSerialNumber = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESSERIALNUMBER"].Value);
            }
            catch (Exception) {
                optionsFileControl.AutosaveFileIncludeSerialNumber = false;
            }
            try {
                optionsFileControl.AutosaveFileIncludeLotnumber = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESLOTNUMBER"].Value);
            } catch (Exception) {
                optionsFileControl.AutosaveFileIncludeLotnumber = false;
            }
            try {
                optionsFileControl.AutosaveFileIncludeContent = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["SAVEAUTOFILENAMEINCLUDESCODECONTENT"].Value);
            } catch (Exception) {
                optionsFileControl.AutosaveFileIncludeContent = false;
            }
            try {
                optionsFileControl.CountContentFromRightToLeft= Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CODECONTENTFROMRIGHTTOLEFT"].Value);
            } catch (Exception) {
                optionsFileControl.CountContentFromRightToLeft = false;
            }
            // No fallback here: a missing or non-integer value leaves the control's own value in
            // place.
            try {
                // ContentPosition and ContentLength are the only DOCUMENTS values whose catch
                // assigns nothing.
                optionsFileControl.ContentPosition = int.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CODECONTENTPOSITION"].Value);
            } catch {
            }
            try {
                optionsFileControl.ContentLength = int.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["CODECONTENTLENGTH"].Value);
            } catch {
            }
            try
            {
                optionsFileControl.CreateDirForEachMeasure = Boolean.Parse(Configuration.User.Xml["DOCUMENTS"].Attributes["ORDERNUMBERASDIR"].Value);
            }
            catch (Exception)
            {
                optionsFileControl.CreateDirForEachMeasure = false;
            }

            // Looks for the language index in two places: first the file named in the application
            // CULTURE element, then language\index.xml beside the executable. A file that exists
            // but fails to load as XML counts as missing. If both fail, an error is shown and an
            // empty name is passed on.
            string fileName = "";
            // One XmlDocument serves both attempts. It is loaded only to prove that the file
            // parses, and it is not read afterwards.
            XmlDocument xmlDoc = new XmlDocument();
            try {
                // A missing CULTURE element or LANGUAGEINDEX attribute throws here and empties the
                // name, just like a file that fails to load.
                string languageIndexFile = Configuration.Application.Xml["CULTURE"].Attributes["LANGUAGEINDEX"].Value;
                fileName = languageIndexFile;
                xmlDoc.Load(fileName);
            } catch {
                // The empty name is what makes the next block try the second location.
                fileName = "";
            }
            if (fileName.Length == 0) {
                // Vordefinierte Querverweise stimmen nicht mehr. Nun wird als Default "Language\index.xml" angenommen
                try {
                    string tw32Dir = ConfigApplication.GetTranswin32EXEPath();
                    fileName = tw32Dir + "\\language\\index.xml";
                    // The file is loaded again here only to prove it parses. A missing executable
                    // path or a bad file both reset the name to empty.
                    xmlDoc.Load(fileName);
                } catch {
                    fileName = "";
                }
            }
            if (fileName.Length == 0) {
                // Sprache kann nicht geladen werden!
                string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotLoadLanguageSettings", "The language configured in settings is not valid!", "");
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            optionsLanguageControl.LanguageIndexFile = fileName;
            try
            {
                // LCID is stored as a decimal integer. A non-number or a number CultureInfo does
                // not accept falls back to the current UI culture.
                optionsLanguageControl.Language = new CultureInfo(Int32.Parse(Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value));
            }
            catch (Exception)
            {
                optionsLanguageControl.Language = Thread.CurrentThread.CurrentUICulture;
            }

            // Not guarded by try. DEVICES must exist in the application XML and every DEVICE must
            // carry TYPE, otherwise Load throws here.
            XmlNodeList devices = Configuration.Application.Xml["DEVICES"].SelectNodes("DEVICE");

            // A fresh list on each run. OK compares the edits against this snapshot, not against
            // the XML as it stands when OK is pressed.
            _oldDevices = new List<IDevice>();
            List<IDevice> newDevices = new List<IDevice>();

            // Each DEVICE node is parsed twice. The _oldDevices copy is never shown to the user
            // and keeps its XML node in Tag, so OK can remove exactly that node. The second copy
            // goes to the devices control for editing. A TYPE value that matches none of the three
            // groups is skipped, so it appears in neither list and OK leaves its node untouched.
            for (int f = 0; f < devices.Count; f++)
            {
                // Both stay null for a TYPE that no group recognises, and the null test after the
                // three groups then skips the node.
                IDevice deviceBuffer = null;
                IDevice deviceBuffer2 = null;

                // The TYPE text is compared with enum names through ToString and the string
                // equality operator, which is ordinal and case-sensitive. The stored value must
                // match the enum member name exactly.
                if ((devices[f].Attributes["TYPE"].Value == DeviceTypes.Broadcast.ToString()) ||
                    (devices[f].Attributes["TYPE"].Value == DeviceTypes.BRARIVODiscovery.ToString()))
                {
                    // Two separate objects are parsed from the same node. If both lists shared one
                    // object, every edit would also change the snapshot, and OK would see each
                    // device as unchanged.
                    deviceBuffer = new BroadcastDevice(devices[f]);
                    deviceBuffer2 = new BroadcastDevice(devices[f]);
                }
                if ((devices[f].Attributes["TYPE"].Value == DeviceTypes.Morpheus.ToString()) ||
                    (devices[f].Attributes["TYPE"].Value == DeviceTypes.NetworkDevice.ToString()))
                {
                    deviceBuffer = new NetworkClient(devices[f]);
                    deviceBuffer2 = new NetworkClient(devices[f]);
                }
                // The three serial types share SerialClient, just as the pairs above share
                // BroadcastDevice and NetworkClient.
                if ((devices[f].Attributes["TYPE"].Value == DeviceTypes.DevSC.ToString()) ||
                    (devices[f].Attributes["TYPE"].Value == DeviceTypes.DevCheck3.ToString()) ||
                    (devices[f].Attributes["TYPE"].Value == DeviceTypes.DevSC2.ToString()))
                {
                    deviceBuffer = new SerialClient(devices[f]);
                    deviceBuffer2 = new SerialClient(devices[f]);
                }

                if (deviceBuffer != null)
                {
                    // Tag holds a reference to the live XmlNode from the application XML, so OK's
                    // RemoveChild removes exactly this node from DEVICES.
                    deviceBuffer.Tag = devices[f];
                    _oldDevices.Add(deviceBuffer);

                    // The twin is added in the same step as the snapshot copy, so when Load ends
                    // both lists hold corresponding devices at the same index.
                    newDevices.Add(deviceBuffer2);
                }
            }
            // Only the second copies are handed to the control. _oldDevices is never passed to it.
            optionsDevicesControl.Devices = newDevices;

            try
            {
                optionsDevicesControl.AutoCheckingConnection = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["AUTOCONNECTCHECK"].Value);
            }
            catch (Exception)
            {
                // Falls back to on when VIEW, the attribute or a parsable value is missing.
                optionsDevicesControl.AutoCheckingConnection = true;
            }

            // Of the print flags read from PRINT, COMPANY, SCANLINK, FILENAME, HISTOGRAM,
            // CODEWORDTABLE and FILENAMEATFOOTER fall back to true, and the others to false.
            try
            {
                optionsPrintControl.ActivateAutoprintData = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["AUTOPRINT"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ActivateAutoprintData = false;
            }
            try
            {
                optionsPrintControl.ActivateConfirmToPrint = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["CONFIRMTOPRINT"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ActivateConfirmToPrint = false;
            }
            try
            {
                optionsPrintControl.ShowCompany = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["COMPANY"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ShowCompany = true;
            }
            try
            {
                optionsPrintControl.RepeatHeader = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["REPEATHEADER"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.RepeatHeader = false;
            }
            try
            {
                optionsPrintControl.ShowScanLink = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["SCANLINK"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ShowScanLink = true;
            }
            try
            {
                optionsPrintControl.ShowFileName = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAME"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ShowFileName = true;
            }
            try
            {
                optionsPrintControl.Show1DDetailEvaluation = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["DETAILEVAL1D"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.Show1DDetailEvaluation = false;
            }
            try {
                optionsPrintControl.IsPrintingLongFormat = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["LONGFORMAT"].Value);
            } catch (Exception) {
                optionsPrintControl.IsPrintingLongFormat = false;
            }
            try
            {
                optionsPrintControl.ShowIndividualeScans = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["INDIVIDUALSCANS"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ShowIndividualeScans = false;
            }
            try
            {
                optionsPrintControl.ShowHistogram = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["HISTOGRAM"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.ShowHistogram = true;
            }
            try
            {
                optionsPrintControl.PrintCodeWordTable = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["CODEWORDTABLE"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.PrintCodeWordTable = true;
            }
            try
            {
                // SCANPROFILE is free text. Load does not compare it with any list of profile
                // names, and it falls back to the literal Complete.
                optionsPrintControl.KindOfReflectanceProfile = Configuration.User.Xml["PRINT"].Attributes["SCANPROFILE"].Value;
            }
            catch (Exception)
            {
                optionsPrintControl.KindOfReflectanceProfile = "Complete";
            }
            try
            {
                // Only a missing or non-integer value gives 2. Any integer that parses, including
                // a negative one, is passed to the control as it is.
                optionsPrintControl.SignatureFields = int.Parse(Configuration.User.Xml["PRINT"].Attributes["SIGNATUREFIELDS"].Value);
            }
            catch
            {
                optionsPrintControl.SignatureFields = 2;
            }
            try
            {
                // Each of the four margins falls back to 25 on its own, so one bad margin leaves
                // the others as stored.
                optionsPrintControl.PageRandTop = int.Parse(Configuration.User.Xml["PRINT"].Attributes["MARGINTOP"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.PageRandTop = 25;
            }
            try
            {
                optionsPrintControl.PageRandLeft = int.Parse(Configuration.User.Xml["PRINT"].Attributes["MARGINLEFT"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.PageRandLeft = 25;
            }
            try
            {
                optionsPrintControl.PageRandBottom = int.Parse(Configuration.User.Xml["PRINT"].Attributes["MARGINBOTTOM"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.PageRandBottom = 25;
            }
            try
            {
                optionsPrintControl.PageRandRight = int.Parse(Configuration.User.Xml["PRINT"].Attributes["MARGINRIGHT"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.PageRandRight = 25;
            }
            try
            {
                optionsPrintControl.FileNameAtFooter = Boolean.Parse(Configuration.User.Xml["PRINT"].Attributes["FILENAMEATFOOTER"].Value);
            }
            catch (Exception)
            {
                optionsPrintControl.FileNameAtFooter = true;
            }

            try {
                // PRINT_LANG_INDIVIDUAL is kept in the user CULTURE element, not in PRINT, and OK
                // writes it back to the same place.
                optionsPrintControl.PrintLangSettingIndividual = Boolean.Parse(Configuration.User.Xml["CULTURE"].Attributes["PRINT_LANG_INDIVIDUAL"].Value);
            } catch (Exception) {
                optionsPrintControl.PrintLangSettingIndividual = false;
            }
            try {
                optionsPrintControl.PrintDateTimeFormat = Configuration.User.Xml["CULTURE"].Attributes["PRINT_DATETIMEFORMAT"].Value;
            }
            catch (Exception) {
                // The print format and the display format below share the same fallback text,
                // LANG.
                optionsPrintControl.PrintDateTimeFormat = "LANG";
            }
            try {
                optionsLanguageControl.DateTimeFormatString = Configuration.User.Xml["CULTURE"].Attributes["DATETIMEFORMAT"].Value;
            } catch (Exception) {
                optionsLanguageControl.DateTimeFormatString = "LANG";
            }
            // Fallback when PRINT_LCID is missing or not an integer. The CultureInfo below is
            // outside the try, so a stored number CultureInfo rejects makes Load throw.
            int lcid = 0x0409;
            try
            {
                lcid = Int32.Parse(Configuration.User.Xml["CULTURE"].Attributes["PRINT_LCID"].Value);
            }
            catch
            {
            }
            optionsPrintControl.Language = new CultureInfo(lcid);

            // Set only when the executable path is found; otherwise the control keeps its own
            // value.
            string configDefaultPath = "";
            try {
                configDefaultPath = ConfigApplication.GetTranswin32EXEPath();
                optionsCSVExportControl.TW32Path = configDefaultPath + "\\CSVExportConfigurations";
            } catch {
            }
            try {
                optionsCSVExportControl.CSVExportConfigureFilePath = Configuration.User.Xml["CSVEXPORT"].Attributes["CONFIGFILE"].Value;
            } catch (Exception) {
                optionsCSVExportControl.CSVExportConfigureFilePath = "";
            }
            // CONFIGMODE is stored as the enum's integer. The cast accepts any integer, and a
            // missing or unparsable value keeps Default.
            CSVExportConfigModes exportMode = CSVExportConfigModes.Default;
            try {
                exportMode = (CSVExportConfigModes)int.Parse(Configuration.User.Xml["CSVEXPORT"].Attributes["CONFIGMODE"].Value);
            } catch {
            }
            // Assigned outside the try, so the control gets either the parsed value or Default.
            optionsCSVExportControl.CSVExportConfigureMode = exportMode;
            try {
                optionsCSVExportControl.CSVSeparator = Configuration.User.Xml["CSVEXPORT"].Attributes["SEPARATOR"].Value;
            } catch (Exception) {
                // Only a missing SEPARATOR gives a semicolon. A stored empty value is passed on as
                // empty.
                optionsCSVExportControl.CSVSeparator = ";";
            }

            try {
                // AUTOMATIC is reached through the CSVEXPORT indexer. If either element is
                // missing, the chain throws and the catch applies.
                optionsCSVExportControl.EnableAutomaticCSVExport = Boolean.Parse(Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["ENABLE"].Value);
            } catch (Exception) {
                optionsCSVExportControl.EnableAutomaticCSVExport = false;
            }
            try {
                optionsCSVExportControl.EnableAutomaticCSVExportOnDocumentExchange = Boolean.Parse(Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["ENABLEONDOCUMENTEXCHANGE"].Value);
            } catch (Exception) {
                // ENABLEONDOCUMENTEXCHANGE and ENABLEUSERFILE fall back to on, while ENABLE itself
                // falls back to off.
                optionsCSVExportControl.EnableAutomaticCSVExportOnDocumentExchange = true;
            }
            try {
                optionsCSVExportControl.EnableAutomaticCSVExportUserFile = Boolean.Parse(Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["ENABLEUSERFILE"].Value);
            } catch (Exception) {
                optionsCSVExportControl.EnableAutomaticCSVExportUserFile = true;
            }
            try {
                // Never read from XML; always the opposite of the user-file flag.
                optionsCSVExportControl.EnableAutomaticCSVExportSymbologyFile = !optionsCSVExportControl.EnableAutomaticCSVExportUserFile;
            } catch (Exception) {
                optionsCSVExportControl.EnableAutomaticCSVExportSymbologyFile = false;
            }
            // Only the file name part is kept, so "C:\out\export.csv" becomes "export.csv". The
            // directory is kept separately in USERDIR.
            string fName = "";
            try {
                fName = Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["USERFILE"].Value;
                try {
                    // If GetFileName throws, the inner catch keeps the full stored text instead of
                    // the default name.
                    fName = Path.GetFileName(fName);
                } catch {
                }
            } catch {
                // Only a missing AUTOMATIC element or USERFILE attribute gives export.csv.
                fName = "export.csv";
            }
            optionsCSVExportControl.AutomaticCSVExportUserFile = fName;

            string fDir = "";
            try {
                fDir = Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"].Attributes["USERDIR"].Value;
            } catch {
                // This fallback has no try of its own, so an exception from GetDefaultDocPath here
                // leaves Load.
                fDir = Configuration.User.GetDefaultDocPath();
            }
            optionsCSVExportControl.AutomaticCSVExportUserDir = fDir;
            try {
                optionsCSVExportControl.EnableAutomaticSaveImages = Boolean.Parse(Configuration.User.Xml["CSVEXPORT"]["SAVEIMAGES"].Attributes["ENABLE"].Value);
            } catch (Exception) {
                optionsCSVExportControl.EnableAutomaticSaveImages = false;
            }

            // Without a stored directory, Images under the default document path is used and
            // created on the spot. Creation errors are ignored. If the path lookup itself throws,
            // the field is left empty.
            try {
                fDir = Configuration.User.Xml["CSVEXPORT"]["SAVEIMAGES"].Attributes["DIRECTORY"].Value;
            } catch {
                try {
                    fDir = Configuration.User.GetDefaultDocPath() + "\\Images";
                    try {
                        if (Directory.Exists(fDir) == false) {
                            Directory.CreateDirectory(fDir);
                        }
                    } catch {
                    }
                } catch {
                    fDir = "";
                }
            }
            optionsCSVExportControl.DirectoryForImages = fDir;

            try {
                // NOTDECODE sits directly on CSVEXPORT, not on AUTOMATIC, and falls back to true.
                optionsCSVExportControl.NotDecodeExport = Boolean.Parse(Configuration.User.Xml["CSVEXPORT"].Attributes["NOTDECODE"].Value);
            } catch (Exception) {
                optionsCSVExportControl.NotDecodeExport = true;
            }

            string jobPath = "";
            try {
                jobPath = Configuration.User.Xml["JOBS"].Attributes["PATH"].Value;
            } catch {
                jobPath = Configuration.User.UserJobPath;
            }
            // The job path is shown and edited on the permission tab, and OK reads it back from
            // this control.
            optionsPermissionControl.JobPath = jobPath;

            // These five flags are reset first. Below, any flag becomes true when an element of
            // that name exists under the permission node; its attributes are not looked at.
            optionsPermissionControl.TraceLocalization = false;
            optionsPermissionControl.TraceNetworkActivity = false;
            optionsPermissionControl.TraceSymbolResultProcessing = false;
            optionsPermissionControl.TraceSymbolDocumentManager = false; 
            optionsPermissionControl.UseInternFunctions = false;
            // TRACEMISSINGLOCALIZATION, DEVELOPER and SUPPORTUPDATE are never reset above. The
            // loop only ever sets them to true, so when absent they keep whatever the control
            // already held.
            try {
                // A missing permission node throws here and is caught, which leaves the reset
                // flags false.
                XmlNodeList configItems = Configuration.User.PermissionNode.SelectNodes("*");
                // Element names are compared exactly and case-sensitively. A child with any other
                // name is ignored, and because OK rebuilds PERMISSIONS only from these flags, it
                // is not carried over when the permissions change.
                for (int i = 0; i < configItems.Count; i++) {
                    if (configItems[i].Name == "TRACELOCALIZATION") {
                        optionsPermissionControl.TraceLocalization = true;
                    }
                    if (configItems[i].Name == "TRACEMISSINGLOCALIZATION") {
                        optionsPermissionControl.TraceMissingLocalization = true;
                    }
                    if (configItems[i].Name == "TRACENETWORKACTIVITY") {
                        optionsPermissionControl.TraceNetworkActivity = true;
                    }
                    if (configItems[i].Name == "TRACESYMBOLRESULTPROCESSING") {
                        optionsPermissionControl.TraceSymbolResultProcessing = true;
                    }
                    if (configItems[i].Name == "TRACEDOCUMENTMANAGER") {
                        optionsPermissionControl.TraceSymbolDocumentManager = true;
                    }
                    if (configItems[i].Name == "SUPPORTTEST") {
                        optionsPermissionControl.UseInternFunctions = true;
                    }
                    // The same DEVELOPER element that sets this flag also decided, earlier in
                    // Load, whether the tab stays.
                    if (configItems[i].Name == "DEVELOPER") {
                        optionsPermissionControl.IsDeveloper = true;
                    }
                    if (configItems[i].Name == "SUPPORTUPDATE") {
                        optionsPermissionControl.SupportUpdate = true;
                    }
                }
            }
            catch {
            }

            // Restores the size saved by OK or Cancel. The stored width is used only if it lies
            // strictly between MinimumSize and MaximumSize width (780 and 1880); otherwise the
            // current width stays. Without a stored value the fallback is the file-saving tab
            // width plus 30, e.g. 756 + 30 = 786, which lies inside that range and is applied. The
            // width is then capped at screen width minus 14, so 1300 on a 1280-wide screen becomes
            // 1266.
            Rectangle r = Screen.FromControl(this).Bounds;
            int screenHeight = r.Height;
            int screenWidth = Screen.FromControl(this).Bounds.Width;
            _ignoreResizeEvent = true; // ignoriere Resize jetzt.
            int height;
            int width = Width;
            try {
                // The stored width is parsed into the variable height, which serves here only as
                // the width candidate before being reused for the real height.
                height = int.Parse(Configuration.User.Xml["VIEW"].Attributes["OPTIONDIALOG_W"].Value);
            } catch {
                int tabpageWidthMinimmal = tabpageFileSaving.Width;
                height = tabpageWidthMinimmal + 30; // um die Ränder berücksichtingen
            }
            if (height > MinimumSize.Width) {
                if (height < MaximumSize.Width) {
                    width = height;
                }
            }
            // The screen cap is applied after the range test, so it wins over a stored width that
            // passed that test.
            width = Math.Min(screenWidth - 14, width);
            // While _ignoreResizeEvent is true, any SizeChanged raised by this assignment returns
            // at once.
            Width = width;

            // A missing OPTIONDIALOG_H leaves 0, which fails the minimum test, so the current
            // height stays. The result is capped at screen height minus 50, e.g. 974 on a
            // 1024-high screen.
            height =0;
            try {
                height = int.Parse(Configuration.User.Xml["VIEW"].Attributes["OPTIONDIALOG_H"].Value);
            } catch {
            }
            int dialogheight = Height;
            if (height > MinimumSize.Height) {
                if (height < MaximumSize.Height) {
                    dialogheight = height;
                }
            }
            dialogheight = Math.Min(screenHeight - 50, dialogheight);
            Height = dialogheight;

            // Centres on the screen that holds the dialog, not on the parent, which overrides
            // CenterParent from the designer. The position is clamped to at least 3 pixels from
            // top and left. For example, a 1266-wide dialog on a 1280-wide screen gets left (1280
            // - 1266) / 2 = 7, and a dialog wider than the screen gets 3.
            try
            {
                StartPosition = FormStartPosition.Manual;
                int top;
                int left;
                // Integer division drops half a pixel on an odd difference, e.g. (1280 - 1001) / 2
                // = 139. When the width cap applied, at least 14 pixels remain, so left comes out
                // at 7 or more.
                left = (screenWidth - Width) / 2;
                if (left < 3) {
                    left = 3;
                }
                // Same centring for the height. The clamp to 3 keeps the title bar on screen when
                // the dialog is at least as tall as the screen.
                top = (screenHeight - Height) / 2;
                if (top < 3) {
                    top = 3;
                }
                Top = top;
                Left = left;
            }
            catch { }

            // Re-enabled only after the final size is set, so the sizing above never reaches
            // SizeChanged.
            _ignoreResizeEvent = false;
            Show();
        }

        /// <summary>
        /// The checkAndSet helpers return an empty string when a value did not change; those are
        /// dropped so only real changes are recorded.
        /// </summary>
        private void addChangedParameter(string changed)
        {
            if (changed.Length == 0)
                return;

            // Checked because the public field could have been set to null from outside. The
            // empty-string test above returns first, so an unchanged value never reaches this
            // check.
            if (ChangedParameterList != null) ChangedParameterList.Add(changed);
        }

        /// <summary>
        /// Writes the dialog back section by section: VIEW, DOCUMENTS, CULTURE, DEVICES, PRINT,
        /// CSVEXPORT, JOBS, PERMISSIONS, then the dialog size. Validation is done between sections,
        /// and a failed check returns with the offending tab selected and the dialog still open.
        /// Whatever was written before that return stays in the XML nodes and in
        /// ChangedParameterList. DialogResult.OK is set only when every check has passed. This
        /// handler only edits the nodes; it does not call Configuration.Save.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {

            ChangedParameterList.Clear();

            // Same guard as in Load. Here it throws out of the click handler instead of showing a
            // message.
            if (Configuration.Application.Xml == null) {
                throw new Exception("There's no Application configured!\n Please re-install the software!");
            }
            if (Configuration.User.Xml == null) {
                throw new Exception("There's no User configured!\n Please re-install the software!");
            }
            // Config.KeyNode is shared state. Every checkAndSet call below writes into whichever
            // node was last assigned to it. Each block must therefore follow its own InsertNode,
            // and moving a line between blocks moves the attribute to another element.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "VIEW");

            // Load reads the first VIEW child through the indexer, so these writes reach Load next
            // time only if InsertNode returns that same first element.
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "LIGHTWINDOWS", optionsViewControl.ShowLightWindows));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "OUTPUTWINDOWS", optionsViewControl.ShowOutputWindows));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "COMPANYHOMEPAGE", optionsViewControl.ShowCompanyHomePage));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SHOWDETAILEDPARAMETERSPEC", optionsViewControl.ShowDetailedParameterSpecification));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SUPPRESSACIVATINGRECEIVED", optionsViewControl.SuppressActivatingReceivedDocuments));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "SINGLEVIEW", optionsViewControl.DefaultSingleViewType.ToString()));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "MULTIINDIVIDUALVIEW", optionsViewControl.DefaultIndividualViewType.ToString()));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SHOWACCURATEPRECISION", optionsViewControl.ShowAccuratePrecision));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SINGLEMODE", optionsViewControl.SingleModeActive));
            // The home page is written exactly as entered in the control, without any check.
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "LINK", optionsViewControl.HomePage));

            string createdPath;
            // KeyNode now points at DOCUMENTS. The data path check below must run while it still
            // does, because its PATH write goes through KeyNode.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "DOCUMENTS");
            // Trimmed once. The same trimmed text is created, validated, stored and shown in the
            // error messages.
            createdPath = optionsFileControl.DataPath.Trim();
            // Outside strict mode a rooted data path is created before validation, so a new folder
            // can pass isDirectoryValid. Relative paths are never created. Creation errors are
            // dropped and left for validation to report. In strict mode nothing is created.
            if (VrfDataServerDllClient.IsStrictMode == false) { // Keine Aushilfe im Strict Mode, weil kein relativer Pfad drin liegt, und wird auch nicht angenommen!
                try {
                    // IsPathRooted is true for a drive path such as C:\data, for a root-relative
                    // \data and for a UNC share. A relative name such as data is not created.
                    if (Path.IsPathRooted(createdPath)) {
                        Directory.CreateDirectory(createdPath);
                    }
                } catch (Exception ex) {
                    // Only the string conversion of the exception happens here, and its result is
                    // discarded.
                    ex.ToString();
                }
            }

            // d33msg carries exception text from isDirectoryValid into the message. The two CSV
            // directory checks reuse this variable and reset it before each use.
            string d33msg = "";
            bool dirOK = false;
            try {
                // UserDocPath and DataDefaultDirectory change only when the path is valid and the
                // PATH attribute actually changed, i.e. the helper returned a non-empty entry.
                dirOK = VrfDataServerDllClient.isDirectoryValid(createdPath, VrfDataServerDllClient.IsStrictMode);
                if (dirOK) {
                    string tmpResult = BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "PATH", createdPath);
                    if (tmpResult.Length > 0) {
                        addChangedParameter(tmpResult);
                        Configuration.User.UserDocPath = createdPath;
                        VrfDataServerDllClient.DataDefaultDirectory = createdPath;
                    }
                }
            }
            catch (Exception ex) {
                d33msg = ex.Message;
                dirOK = false;
            }
            // An empty field and an inaccessible path get different messages. Exception text is
            // appended only when isDirectoryValid threw.
            if (dirOK == false) {
                // The file tab is selected before the message box, so it is the page showing when
                // the error appears.
                tabOptions.SelectedTab = tabpageFileSaving;
                string msg = "";
                if (createdPath.Length == 0) {
                    msg += Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty", "Invalid input. No input in the field.", "");
                }
                else {
                    msg += Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotAccessPath", "Can not access the path", "");
                    msg += " " + createdPath;
                    if (d33msg.Length > 0) {
                        msg += "\n\nException: " + d33msg;
                    }
                }
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focus returns to the data path field, and the return leaves DialogResult unset,
                // so the dialog stays open for correction.
                optionsFileControl.setDataPathControlFocus();
                return;
            }

            // These attributes are written only after the data path passed, so a rejected path
            // leaves the rest of DOCUMENTS as it was.
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "AUTOSAVE", optionsFileControl.ActivateAutosaveData));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "CONFIRMTOSAVE", optionsFileControl.ActivateConfirmSaveData));

            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "AUTOSAVETEXT", optionsFileControl.ActivateAutosaveDataAsText));

            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESORDERNUMBER", optionsFileControl.AutosaveFileIncludeOrdernumber));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESUSERNAME", optionsFileControl.AutosaveFileUserName));

            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEISSIMPLE", optionsFileControl.AutosaveFileIsSimpleSetting));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEEXPERTSEPARATOR", optionsFileControl.ExpertMarcoStringSeparator));

            // Runs after SAVEAUTOFILENAMEEXPERTSEPARATOR is already written but before the macro
            // string. A rejected setting therefore leaves the new separator in the XML. Only one
            // message is shown, the unique-separator one taking precedence, and both cases return.
            string uniqueSeparatorMessage = "";
            string separatorMessage = "";
            // The file control fills both strings through ref. An empty string means that check
            // passed.
            optionsFileControl.isExpertSettingForFileNameValid(ref uniqueSeparatorMessage, ref separatorMessage);
            if (uniqueSeparatorMessage.Length > 0 || separatorMessage.Length > 0) {
                tabOptions.SelectedTab = tabpageFileSaving;
                if (uniqueSeparatorMessage.Length > 0) {
                    // Shown with an error icon, whereas the separator message uses the asterisk
                    // icon.
                    FlexibleMessagingBox.Show(uniqueSeparatorMessage, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                } else if (separatorMessage.Length > 0) {
                    FlexibleMessagingBox.Show(separatorMessage, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                return;
            }

            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "AUTOSAVECONTENTTOPORT", optionsFileControl.ActivateAutosaveContentToSerialPort));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "AUTOSAVECONTENTPORTNAME", optionsFileControl.SerialPortName));

            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "AUTODMCHECKEREVAL", optionsFileControl.ActivateAutoStartDMCheckerEval));

            // The macro string is stored only after isExpertSettingForFileNameValid raised no
            // message for the current settings.
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEEXPERTMARCO", optionsFileControl.AutosaveFileExpertMarcoString));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESTIME", optionsFileControl.AutosaveFileIncludeTime));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESGTIN", optionsFileControl.AutosaveFileIncludeGTIN));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESSERIALNUMBER", optionsFileControl.AutosaveFileIncludeSerialNumber));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESLOTNUMBER", optionsFileControl.AutosaveFileIncludeLotnumber));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SAVEAUTOFILENAMEINCLUDESCODECONTENT", optionsFileControl.AutosaveFileIncludeContent));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "CODECONTENTFROMRIGHTTOLEFT", optionsFileControl.CountContentFromRightToLeft));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "CODECONTENTPOSITION", optionsFileControl.ContentPosition));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "CODECONTENTLENGTH", optionsFileControl.ContentLength));

            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ORDERNUMBERASDIR", optionsFileControl.CreateDirForEachMeasure));

            // LANGUAGEINDEX belongs to the application XML, not the user XML. It is written only
            // for an existing file, so the empty name Load leaves after a failed lookup never
            // overwrites the stored value.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.Application.Xml, "CULTURE");
            // File.Exists resolves a relative name against the process's current directory, so a
            // relative LANGUAGEINDEX is checked there.
            if (optionsLanguageControl.LanguageIndexFile.Length > 0 && File.Exists(optionsLanguageControl.LanguageIndexFile)) {
                addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "LANGUAGEINDEX", optionsLanguageControl.LanguageIndexFile));

            }

            // This is the second CULTURE element, under the user XML; the write above went to the
            // application XML's CULTURE.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "CULTURE");
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "LCID", optionsLanguageControl.Language.LCID));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "DATETIMEFORMAT", optionsLanguageControl.DateTimeFormatString));
            // PRINT_LCID comes from the print control's culture, which Load built from the stored
            // PRINT_LCID or its integer fallback.
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "PRINT_LCID", optionsPrintControl.Language.LCID));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "PRINT_DATETIMEFORMAT", optionsPrintControl.PrintDateTimeFormat));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "PRINT_LANG_INDIVIDUAL", optionsPrintControl.PrintLangSettingIndividual));


            // Used only as a prefix in the audit lines, where the root name is replaced. It stays
            // empty if DEVICES cannot be found.
            string devicesConfigXPath = "";
            try {
                devicesConfigXPath =  BasicFunctions.GetXPathToNode(Configuration.Config["DEVICES"]);
                // startNodeText is replaced by the fixed prefix TRANSWIN32/, the same prefix the
                // permission audit line uses further down.
                devicesConfigXPath =  devicesConfigXPath.Replace(BasicFunctions.startNodeText, "TRANSWIN32/");
            } catch {
            }
            // The edited list is read back from the control. The loops below compare it by name
            // with the Load snapshot in _oldDevices.
            List<IDevice> newDevices = optionsDevicesControl.Devices;
            bool same = false;
            bool samePara = false;
            // Devices are matched only by Name, and CompareTo compares culture-sensitively, not
            // ordinally. For a same-named pair with the same Type, broadcast devices compare port,
            // TTL and timeout, and network clients compare serial number and address. If these are
            // equal, nothing is written. Otherwise the old node is removed, the edited device is
            // appended, and one "path;old;new" line is recorded.
            for (int i = 0; i < _oldDevices.Count; i++) {
                same = false;
                samePara = false;
                for (int j = 0; j < newDevices.Count; j++) {
                    if (newDevices[j].Name.CompareTo(_oldDevices[i].Name) == 0) {
                        same = true;
                        // A changed Type leaves samePara false, so the pair counts as changed and
                        // is rewritten and logged.
                        if (newDevices[j].Type == _oldDevices[i].Type) {
                            if (_oldDevices[i] is BroadcastDevice) {
                                // All three values must be equal. The &= steps turn samePara false
                                // as soon as one differs, e.g. an equal port with a changed TTL
                                // gives false.
                                samePara = ((BroadcastDevice)_oldDevices[i]).IPPort == ((BroadcastDevice)newDevices[j]).IPPort;
                                samePara &= ((BroadcastDevice)_oldDevices[i]).TTL == ((BroadcastDevice)newDevices[j]).TTL;
                                samePara &= ((BroadcastDevice)_oldDevices[i]).Timeout == ((BroadcastDevice)newDevices[j]).Timeout;
                            }
                            else if (_oldDevices[i] is NetworkClient) {
                                // object.Equals treats two null addresses as equal and otherwise
                                // uses the address type's own Equals.
                                samePara = ((NetworkClient)_oldDevices[i]).SerialNumber.CompareTo(((NetworkClient)newDevices[j]).SerialNumber) == 0;
                                samePara &= object.Equals(((NetworkClient)_oldDevices[i]).EndPoint.Address, ((NetworkClient)newDevices[j]).EndPoint.Address);
                            }
                        }
                        // For an unchanged pair, break leaves the inner loop with same already
                        // true, so neither the rewrite below nor the deletion branch touches the
                        // node.
                        if (samePara) {
                            break;
                        }
                        string oldParaText = "";
                        // The name is inserted as it is. For example, if devicesConfigXPath were
                        // TRANSWIN32/DEVICES and the name Line1, the result would be
                        // TRANSWIN32/DEVICES[DEVICE@NAME=Line1].
                        string devicesConfigXPathDevice = devicesConfigXPath + "[DEVICE@NAME=" + _oldDevices[i].Name + "]";
                        string newParaText = "";
                        // Each text follows its own device's class. After a type change the old
                        // and new texts can list different fields, and a SerialClient matches
                        // neither branch, so its text stays empty.
                        if (newDevices[j] is BroadcastDevice) {
                            newParaText = "New value: [Port: " + ((BroadcastDevice)newDevices[j]).IPPort + ", TTL: " + ((BroadcastDevice)newDevices[j]).TTL + ", Time Out: " + ((BroadcastDevice)newDevices[j]).Timeout + "]";
                        }
                        else if (newDevices[j] is NetworkClient) {
                            newParaText = "New value: [Serialnumber: " + ((NetworkClient)newDevices[j]).SerialNumber + ", IP Address: " + ((NetworkClient)newDevices[j]).EndPoint.Address + "]";
                        }
                        if (_oldDevices[i] is BroadcastDevice) {
                            oldParaText = "Old value: [Port: " + ((BroadcastDevice)_oldDevices[i]).IPPort + ", TTL: " + ((BroadcastDevice)_oldDevices[i]).TTL + ", Time Out: " + ((BroadcastDevice)_oldDevices[i]).Timeout + "]";
                        }
                        else if (_oldDevices[i] is NetworkClient) {
                            oldParaText = "Old value: [Serialnumber: " + ((NetworkClient)_oldDevices[i]).SerialNumber + ", IP Address: " + ((NetworkClient)_oldDevices[i]).EndPoint.Address + "]";
                        }
                        // Load set Tag for every entry of _oldDevices, so this is the very node
                        // the device was parsed from.
                        XmlNode oldNode = (XmlNode)_oldDevices[i].Tag;
                        // The ParentNode test skips the removal when the node has already been
                        // detached.
                        if (oldNode != null && oldNode.ParentNode != null) {
                            oldNode.ParentNode.RemoveChild(oldNode);
                        }
                        // The old node is removed first and the replacement is then written
                        // through the edited device's WriteXml into the DEVICES element.
                        newDevices[j].WriteXml(Configuration.Config["DEVICES"]);
                        addChangedParameter(devicesConfigXPathDevice + ";" + oldParaText + ";" + newParaText);
                        // Stops at the first same-named new device, so a second new device with
                        // the same name is never compared with this old one.
                        break;
                    }
                }
                // An old device without a same-named new one has its node removed and is logged as
                // deleted. A renamed device therefore shows up as one deletion here plus one
                // addition in the next loop.
                if (same == false) {
                    XmlNode oldNode = (XmlNode)_oldDevices[i].Tag;
                    // A null Tag skips both the removal and the audit line.
                    if (oldNode != null) {
                        if (oldNode.ParentNode != null) {
                            oldNode.ParentNode.RemoveChild(oldNode);
                        }
                        string oldParaText = "Not displayed.";
                        string devicesConfigXPathDevice = devicesConfigXPath + "[DEVICE@NAME=" + _oldDevices[i].Name + "]";
                        string newParaText = "Device has been deleted";
                        addChangedParameter(devicesConfigXPathDevice + ";" + oldParaText + ";" + newParaText);


                    }
                }
            }
            // A new device whose name matches no old device is logged as added and then appended
            // under DEVICES.
            for (int i = 0; i < newDevices.Count; i++) {
                same = false;
                for (int j = 0; j < _oldDevices.Count; j++) {
                    if (newDevices[i].Name.CompareTo(_oldDevices[j].Name) == 0) {
                        same = true;
                        break;
                    }
                }
                if (same == false) {
                    string oldParaText = "N/A";
                    string devicesConfigXPathDevice = devicesConfigXPath + "[DEVICE@NAME=" + newDevices[i].Name + "]";
                    string newParaText = "Device has been added";
                    addChangedParameter(devicesConfigXPathDevice + ";" + oldParaText + ";" + newParaText);
                    // Deletions ran in the loop above, so when a device was renamed its old node
                    // is already gone before the new one is written.
                    newDevices[i].WriteXml(Configuration.Config["DEVICES"]);
                }
            }

            // AUTOCONNECTCHECK sits in VIEW although it is edited on the devices tab.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "VIEW");
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "AUTOCONNECTCHECK", optionsDevicesControl.AutoCheckingConnection));
            
            // None of the print values is validated before it is written.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "PRINT");
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "AUTOPRINT", optionsPrintControl.ActivateAutoprintData));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "CONFIRMTOPRINT", optionsPrintControl.ActivateConfirmToPrint));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "COMPANY", optionsPrintControl.ShowCompany));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "REPEATHEADER", optionsPrintControl.RepeatHeader));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "INDIVIDUALSCANS", optionsPrintControl.ShowIndividualeScans));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "SCANLINK", optionsPrintControl.ShowScanLink));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "FILENAME", optionsPrintControl.ShowFileName));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "DETAILEVAL1D", optionsPrintControl.Show1DDetailEvaluation));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "LONGFORMAT", optionsPrintControl.IsPrintingLongFormat));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "HISTOGRAM", optionsPrintControl.ShowHistogram));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "CODEWORDTABLE", optionsPrintControl.PrintCodeWordTable));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "SCANPROFILE", optionsPrintControl.KindOfReflectanceProfile));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "SIGNATUREFIELDS", optionsPrintControl.SignatureFields));
            // The margins are stored as plain integers, with no range check in this handler.
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "MARGINTOP", optionsPrintControl.PageRandTop));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "MARGINLEFT", optionsPrintControl.PageRandLeft));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "MARGINBOTTOM", optionsPrintControl.PageRandBottom));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "MARGINRIGHT", optionsPrintControl.PageRandRight));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "FILENAMEATFOOTER", optionsPrintControl.FileNameAtFooter));

            // wenn Setting nicht identisch dann tabOption evt umschalten auf CSV-Tab und entsprechende Fehlermeldung...
            if (optionsCSVExportControl.FileSettingStatus == CSVExportFileSettingStatus.NoSelection) {
                tabOptions.SelectedTab = tabpageCSVExport;
                string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoSettingFileSelectedInCSVDialog", "There is no selected configuration file. Please select one file first.", "");
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            } else if (optionsCSVExportControl.FileSettingStatus == CSVExportFileSettingStatus.Error) {
                tabOptions.SelectedTab = tabpageCSVExport;
                string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SettingFileErrorInCSVDialog", "The selected setting file is not valid. Please check it or select the other file.", "");
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // CSVEXPORT is ensured here. The later InsertNode calls for AUTOMATIC, COLUMNS and
            // SAVEIMAGES look it up again through the User.Xml indexer.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "CSVEXPORT");
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "CONFIGMODE", (int)optionsCSVExportControl.CSVExportConfigureMode));
            // Load does not read EXPORTMODE or WITHHEADER. These values come from the CSV
            // control's own state.
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "EXPORTMODE", (int)optionsCSVExportControl.CSVExportMode));
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "WITHHEADER", optionsCSVExportControl.IsWithHeader));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "CONFIGFILE", optionsCSVExportControl.CSVExportConfigureFilePath));
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "SEPARATOR", optionsCSVExportControl.CSVSeparator));

            // NOTDECODE is written only while automatic export is on; otherwise the stored value
            // is kept.
            if (optionsCSVExportControl.EnableAutomaticCSVExport) {
                addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "NOTDECODE", optionsCSVExportControl.NotDecodeExport));
            }

            // AUTOMATIC is a child of the CSVEXPORT element ensured above.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, (XmlNode)Configuration.User.Xml["CSVEXPORT"], "AUTOMATIC");
            // ENABLE is always written. The attributes that depend on it below are written only
            // while it is true.
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLE", optionsCSVExportControl.EnableAutomaticCSVExport));

            // Under strict mode the CSV and image directories may not start with either of these
            // paths. The comparison is case-insensitive through ToUpper, so "D:\SRV\Data\x"
            // matches a root of "d:\srv".
            string vrfserverDir = VrfDataServerDllClient.DataServerRealPathRoot + "\\data";
            string vrfserverRepository = VrfDataServerDllClient.DataServerRealPathRoot + "\\repository";

            // The user directory is validated with strict mode off. The forbidden-prefix check
            // below still applies when strict mode is on.
            if (optionsCSVExportControl.EnableAutomaticCSVExport) {
                // While automatic export is off, none of the AUTOMATIC attributes below is
                // written, so their stored values remain.
                addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLEONDOCUMENTEXCHANGE", optionsCSVExportControl.EnableAutomaticCSVExportOnDocumentExchange));
                addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLEUSERFILE", optionsCSVExportControl.EnableAutomaticCSVExportUserFile));

                // Created before validation for the same reason as the data path, but also in
                // strict mode.
                createdPath = optionsCSVExportControl.AutomaticCSVExportUserDir.Trim();
                try {
                    if (Path.IsPathRooted(createdPath)) {
                        Directory.CreateDirectory(createdPath);
                    }
                }
                catch (Exception ex) {
                    ex.ToString();
                }

                d33msg = "";
                dirOK = false;
                try {
                    dirOK = VrfDataServerDllClient.isDirectoryValid(createdPath, false); // Ist fuer UserDir, deshalb IsStrictMode = false.
                }
                catch (Exception ex) {
                    d33msg = ex.Message;
                    dirOK = false;
                }
                // The same message rules as for the data path, but on the CSV tab and with the
                // user directory field focused.
                if (dirOK == false) {
                    tabOptions.SelectedTab = tabpageCSVExport;
                    string msg = "";
                    if (createdPath.Length == 0) {
                        msg += Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty", "Invalid input. No input in the field.", "");
                    }
                    else {
                        msg += Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotAccessPath", "Can not access the path", "");
                        msg += " " + createdPath;
                        if (d33msg.Length > 0) {
                            msg += "\n\nException: " + d33msg;
                        }
                    }
                    FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    optionsCSVExportControl.setAutoCSVUserDirTextControlFocus();
                    return;
                }

                // Path darf nicht gleich VrfServer-Repository sein!

                if (VrfDataServerDllClient.IsStrictMode) {
                    // The test compares text prefixes, not path segments, so under strict mode a
                    // folder such as ROOT\database is also refused because it begins with
                    // ROOT\data.
                    string checkPath = createdPath.ToUpper();
                    if (checkPath.StartsWith(vrfserverDir.ToUpper()) || checkPath.StartsWith(vrfserverRepository.ToUpper())) {
                        dirOK = false;
                        string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.AccessToTheDirNotAllowed", "Access to this directory is not allowed", "");
                        FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        optionsCSVExportControl.setAutoCSVUserDirTextControlFocus();
                        return;
                    }
                }

                // Every path on which dirOK is false has already returned, so this test passes
                // whenever it is reached.
                if (dirOK) {
                    addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "USERDIR", createdPath));
                }

                // Filename
                if (optionsCSVExportControl.EnableAutomaticCSVExportUserFile) {
                    // ENABLESYMBOLOGYFILE is never edited directly. It is false whenever a user
                    // file is used, and otherwise true only in the Default configuration mode.
                    addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLESYMBOLOGYFILE", false));
                    string uFile = optionsCSVExportControl.AutomaticCSVExportUserFile.Trim();
                    string uFileUpper = uFile.ToUpper();
                    // The extension test runs on the uppercased copy. For example, report becomes
                    // report.csv, while Data.CSV is kept as typed.
                    if (uFileUpper.EndsWith(".CSV") == false) {
                        // Muss hier noch aufgesetzt werden, da die Änderungen nicht über die eigentliche Optiondialog-Methode übernommen und gespeichert werden.
                        uFile = uFile + ".csv";
                    }
                    addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "USERFILE", uFile));
                }
                else {
                    if (optionsCSVExportControl.CSVExportConfigureMode == CSVExportConfigModes.Default) {
                        addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLESYMBOLOGYFILE", true));
                    }
                    else {
                        addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLESYMBOLOGYFILE", false));
                    }
                }
                // These three are written on every OK while automatic export is on, whether or not
                // a user file is used.
                addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "FILENAMEMARCO", optionsCSVExportControl.AutoFileNameMarco));
                addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "DATETIMEFORMATINFILENAME", optionsCSVExportControl.AutoFileNameDateTimeFormat));
                // The error action is stored as the integer value of its enum.
                addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "WRITEFILEERRORACTIONS", (int)optionsCSVExportControl.CSVExportWriteFileErrorAction));
            }

            // COLUMNS and the SAVEIMAGES flag are written whether or not automatic export is on.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, (XmlNode)Configuration.User.Xml["CSVEXPORT"], "COLUMNS");
            addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "DEFINE", optionsCSVExportControl.ColumnsDefine));


            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, (XmlNode)Configuration.User.Xml["CSVEXPORT"], "SAVEIMAGES");
            addChangedParameter(BasicFunctions.checkAndSetOptionBoolTypeValue(Configuration.Config.KeyNode, "ENABLE", optionsCSVExportControl.EnableAutomaticSaveImages));
            // The image directory is validated and written only when both automatic export and
            // image saving are on.
            if (optionsCSVExportControl.EnableAutomaticCSVExport && optionsCSVExportControl.EnableAutomaticSaveImages) {
                // Created before validation for the same reason as the data path, but also in
                // strict mode.
                createdPath = optionsCSVExportControl.DirectoryForImages.Trim();
                try {
                    if (Path.IsPathRooted(createdPath)) {
                        Directory.CreateDirectory(createdPath);
                    }
                }
                catch (Exception ex) {
                    ex.ToString();
                }

                d33msg = "";
                dirOK = false;
                try {
                    dirOK = VrfDataServerDllClient.isDirectoryValid(createdPath, false); // Ist fuer UserDir, deshalb IsStrictMode = false.
                }
                catch (Exception ex) {
                    d33msg = ex.Message;
                    dirOK = false;
                }
                // The same message rules again, this time with the image directory field focused.
                if (dirOK == false) {
                    tabOptions.SelectedTab = tabpageCSVExport;
                    string msg = "";
                    if (createdPath.Length == 0) {
                        msg += Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty", "Invalid input. No input in the field.", "");
                    }
                    else {
                        msg += Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotAccessPath", "Can not access the path", "");
                        msg += " " + createdPath;
                        if (d33msg.Length > 0) {
                            msg += "\n\nException: " + d33msg;
                        }
                    }
                    FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    optionsCSVExportControl.setImageDirTextControlFocus();
                    return;
                }

                // Path darf nicht gleich VrfServer-Repository sein!
                if (VrfDataServerDllClient.IsStrictMode) {
                    string checkPath = createdPath.ToUpper();
                    if (checkPath.StartsWith(vrfserverDir.ToUpper()) || checkPath.StartsWith(vrfserverRepository.ToUpper())) {
                        dirOK = false;
                        string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.AccessToTheDirNotAllowed", "Access to this directory is not allowed", "");
                        FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        optionsCSVExportControl.setImageDirTextControlFocus();
                        return;
                    }
                }

                if (dirOK) {
                    // The image directory is stored only after it passed every check above.
                    addChangedParameter(BasicFunctions.checkAndSetOptionStringTypeValue(Configuration.Config.KeyNode, "DIRECTORY", createdPath));
                }
            }

            // JOBS is touched only for a non-empty job path, and the element is created only when
            // it is missing. UserJobPath is set before any check. This block only ever removes
            // PATH, when the directory is not found; the check follows strict mode and appends a
            // trailing backslash.
            Configuration.Config.KeyNode = Configuration.User.Xml.SelectSingleNode("JOBS");
            if (optionsPermissionControl.JobPath.Length > 0) {
                Configuration.User.UserJobPath = optionsPermissionControl.JobPath;
                // In strict mode the job directory is not created, only checked.
                if (VrfDataServerDllClient.IsStrictMode == false) { // im StrictMode kein Workdir vorhanden
                    try {
                        // Creation errors are ignored. The existence check below shows the result
                        // by removing PATH when the folder is still missing.
                        Directory.CreateDirectory(optionsPermissionControl.JobPath);
                    } catch (Exception) {
                    }
                }
                if (Configuration.Config.KeyNode == null) {
                    Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "JOBS");
                }
                // A trailing backslash is appended before the check, so C:\jobs is tested as
                // C:\jobs\.
                if (VrfDataServerDllClient.isDirectoyExists(optionsPermissionControl.JobPath + "\\", VrfDataServerDllClient.IsStrictMode) == false) { // beim Pruefen STRICTMODE beachten!
                    try {
                        // DeleteAttribute receives only the attribute name. The PATH test just
                        // before it reads KeyNode, which points at JOBS here.
                        if (Configuration.Config.KeyNode.Attributes["PATH"] != null) {
                            Configuration.Config.DeleteAttribute("PATH");
                        }
                    } catch {
                    }
                }
            }

            // The permissions are rebuilt from scratch: one element for each checked flag, each
            // with an EXPIRED attribute in sortable "s" format. Unchecked flags simply disappear.
            // The stored node is replaced only when RefreshPermission reports a change.
            XmlDocument tmpPermissions = new XmlDocument();
            // A scratch document with an empty PERMISSIONS root collects the checked flags. Only
            // its inner XML is used afterwards.
            tmpPermissions.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><PERMISSIONS/>");
            if (optionsPermissionControl.TraceLocalization) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "TRACELOCALIZATION");
                if (node != null) {
                    // The s format gives a culture-independent sortable form, yyyy-MM-ddTHH:mm:ss.
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            if (optionsPermissionControl.TraceMissingLocalization) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "TRACEMISSINGLOCALIZATION");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            if (optionsPermissionControl.TraceNetworkActivity) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "TRACENETWORKACTIVITY");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            if (optionsPermissionControl.TraceSymbolResultProcessing) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "TRACESYMBOLRESULTPROCESSING");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            if (optionsPermissionControl.TraceSymbolDocumentManager) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "TRACEDOCUMENTMANAGER");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            if (optionsPermissionControl.UseInternFunctions) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "SUPPORTTEST");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            // Clearing this flag drops the DEVELOPER element, and Load uses that element to decide
            // whether this tab is shown at all.
            if (optionsPermissionControl.IsDeveloper) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "DEVELOPER");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            if (optionsPermissionControl.SupportUpdate) {
                XmlNode node = SettingFile.InsertNode(tmpPermissions, tmpPermissions.DocumentElement, "SUPPORTUPDATE");
                if (node != null) {
                    SettingFile.EditAttribute(tmpPermissions, node, "EXPIRED", new DateTime(2099, 12, 31).ToString("s"));
                }
            }
            // Only the children are handed on. The stored PERMISSIONS element keeps its own
            // attributes when its InnerXml is replaced.
            string newPermissionsInnerXML = tmpPermissions.DocumentElement.InnerXml;
            // RefreshPermission's result alone decides whether the stored permissions are replaced
            // and logged.
            bool permissionChanged = Configuration.User.RefreshPermission(newPermissionsInnerXML);
            if (permissionChanged) {
                // Replacing InnerXml drops every existing child, including elements with names
                // this dialog does not know.
                Configuration.User.PermissionNode.InnerXml = newPermissionsInnerXML;
                string permStr = "";
                try {
                    permStr = BasicFunctions.GetXPathToNode((XmlNode)Configuration.User.Xml["PERMISSIONS"]);
                    permStr = permStr.Replace(BasicFunctions.startNodeText, "TRANSWIN32/");
                    permStr = permStr + "@Value";
                } catch {
                }
                // Permission changes are recorded as a single line without values. It reads
                // "...@Value;Not Displayed;Not Displayed", and the path part stays empty if the
                // XPath lookup failed.
                addChangedParameter(permStr + ";Not Displayed;Not Displayed");
                FlexibleMessagingBox.ShowLinkInMessageBox = BasicFunctions.IsInternTranswin32();
            }

            // The size is stored last, after every validation has passed, and is recorded like any
            // other change.
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "VIEW");
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "OPTIONDIALOG_W", Width));
            addChangedParameter(BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "OPTIONDIALOG_H", Height));

            DialogResult = DialogResult.OK;
            // Setting DialogResult already ends a modal ShowDialog; Close also ends a dialog shown
            // without ShowDialog.
            Close();
        }

        /// <summary>
        /// Discards every edit except the window size, which is kept for the next opening. Only if
        /// width or height changed is the configuration saved at once, with an audit header. A
        /// failed save shows a message, but the dialog still closes with Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // falls dialog gross oder klein gezogen worden ist, soll es fuers naechste Mal so gemerkt werden
            Configuration.Config.KeyNode = SettingFile.InsertNode(Configuration.Config.Document, Configuration.User.Xml, "VIEW");
            string tmpOutput = "";
            // A local list, so Cancel leaves the public ChangedParameterList exactly as the last
            // OK left it.
            List<string> changedParameterCancel = new List<string>();
            // Writes into the live user VIEW element, although every other edit in the dialog is
            // discarded.
            tmpOutput = BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "OPTIONDIALOG_W", Width);
            if (tmpOutput.Length > 0) {
                changedParameterCancel.Add(tmpOutput);
            }
            tmpOutput = BasicFunctions.checkAndSetOptionIntegerTypeValue(Configuration.Config.KeyNode, "OPTIONDIALOG_H", Height);
            if (tmpOutput.Length > 0) {
                changedParameterCancel.Add(tmpOutput);
            }
            // The configuration is saved only when the size really changed. An unchanged size
            // closes without touching the file.
            if (changedParameterCancel.Count > 0) {
                try {
                    string tableHeader = "GMP Mode: User has changed the size of Option Dialog";
                    string insertedFileName = "";
                    try {
                        // Column titles for the semicolon-separated lines, in the path;old;new
                        // order the helpers produce.
                        string table = "Parameter;Old Value;New Value";
                        // If the audit text cannot be built, the plain header and an empty file
                        // name are used and the save still runs.
                        tableHeader = Actions.createTableActionText(ActionIDs.Save_TW32_Config, table, changedParameterCancel, false, "", "", ref insertedFileName);
                    } catch {
                    }
                    // The header and the file name from createTableActionText are passed together
                    // to Save.
                    Ixberel.IO.Configuration.Configuration.Save(tableHeader, insertedFileName);
                } catch (Exception ex) {
                    // The message names the folder of Config.Filename, passed through
                    // getDisplayPathName, followed by the exception text shaped by GetExeptionMsg.
                    string exMessage = BasicFunctions.GetExeptionMsg(ex.Message);
                    string d3msg = "\n" + VrfDataServerDllClient.getDisplayPathName(Path.GetDirectoryName(Configuration.Config.Filename)) + "\n" + exMessage;
                    string msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations", "Transwin32 configurations can not be saved! Perhaps You have no write access to the directory.", d3msg);
                    FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Set after the save attempt, whatever its outcome.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Does nothing beyond the guard, so loading can never trigger resize handling.
        /// </summary>
        private void OptionsDialog_SizeChanged(object sender, EventArgs e) {
            if (_ignoreResizeEvent == true) {
                return;
            }

        }
        /// <summary>
        /// Passes the right straight to the CSV export control.
        /// </summary>
        public void SetRightToDelete(bool righttodelete) {
            optionsCSVExportControl.HasRightsToDeleteFile = righttodelete;
        }
        /// <summary>
        /// Disposes components only when called with disposing true, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns components, so the null test in Dispose finds it null.
        /// </summary>
        private IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// The only control the constructor widens for DPI. The form and the buttons keep their
        /// designer sizes.
        /// </summary>
        private TabControl tabOptions;
        private TabPage tabpageView;
        /// <summary>
        /// Also supplies the width fallback in Load, and OK selects it when the data path or
        /// file-name checks fail.
        /// </summary>
        private TabPage tabpageFileSaving;
        private TabPage tabpageLanguage;
        private TabPage tabpageDevices;
        private OptionsFileControl optionsFileControl;
        private TabPage tabpagePrint;
        private OptionsPrintControl optionsPrintControl;
        private OptionsViewControl optionsViewControl;
        private OptionsLanguageControl optionsLanguageControl;
        /// <summary>
        /// Removed from tabOptions in Load for users without DEVELOPER. The field still refers to
        /// the page.
        /// </summary>
        private TabPage tabpagePermissions;
        /// <summary>
        /// Filled by Load and read by OK whether or not its tab is shown.
        /// </summary>
        private OptionsPermissionControl optionsPermissionControl;
        /// <summary>
        /// Selected by OK on a CSV file-setting failure or when a CSV or image directory is
        /// rejected.
        /// </summary>
        private TabPage tabpageCSVExport;
        private OptionsCSVExportControl optionsCSVExportControl;
        /// <summary>
        /// Holds the editable device copies from Load, and OK reads its Devices back for the name
        /// comparison.
        /// </summary>
        private OptionsDevicesControl optionsDevicesControl;
        
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOK = new Button();
            buttonCancel = new Button();
            tabOptions = new TabControl();
            tabpageView = new TabPage();
            optionsViewControl = new OptionsViewControl();
            tabpageDevices = new TabPage();
            optionsDevicesControl = new OptionsDevicesControl();
            tabpageFileSaving = new TabPage();
            optionsFileControl = new OptionsFileControl();
            tabpagePrint = new TabPage();
            optionsPrintControl = new OptionsPrintControl();
            tabpageCSVExport = new TabPage();
            optionsCSVExportControl = new OptionsCSVExportControl();
            tabpageLanguage = new TabPage();
            optionsLanguageControl = new OptionsLanguageControl();
            tabpagePermissions = new TabPage();
            optionsPermissionControl = new OptionsPermissionControl();
            tabOptions.SuspendLayout();
            tabpageView.SuspendLayout();
            tabpageDevices.SuspendLayout();
            tabpageFileSaving.SuspendLayout();
            tabpagePrint.SuspendLayout();
            tabpageCSVExport.SuspendLayout();
            tabpageLanguage.SuspendLayout();
            tabpagePermissions.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            buttonOK.Location = new System.Drawing.Point(595, 643);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(149, 30);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            buttonCancel.Location = new System.Drawing.Point(419, 643);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(149, 30);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // tabOptions
            // 
            tabOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            tabOptions.Controls.Add(tabpageView);
            tabOptions.Controls.Add(tabpageDevices);
            tabOptions.Controls.Add(tabpageFileSaving);
            tabOptions.Controls.Add(tabpagePrint);
            tabOptions.Controls.Add(tabpageCSVExport);
            tabOptions.Controls.Add(tabpageLanguage);
            tabOptions.Controls.Add(tabpagePermissions);
            tabOptions.Location = new System.Drawing.Point(0, 0);
            tabOptions.Margin = new Padding(0, 3, 0, 3);
            tabOptions.Name = "tabOptions";
            tabOptions.SelectedIndex = 0;
            tabOptions.Size = new System.Drawing.Size(764, 637);
            tabOptions.TabIndex = 0;
            // 
            // tabpageView
            // 
            tabpageView.Controls.Add(optionsViewControl);
            tabpageView.Location = new System.Drawing.Point(4, 22);
            tabpageView.Name = "tabpageView";
            tabpageView.Padding = new Padding(3);
            tabpageView.Size = new System.Drawing.Size(756, 611);
            tabpageView.TabIndex = 0;
            tabpageView.Text = "View";
            tabpageView.UseVisualStyleBackColor = true;
            // 
            // optionsViewControl
            // 
            optionsViewControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsViewControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            optionsViewControl.Location = new System.Drawing.Point(3, 3);
            optionsViewControl.Margin = new Padding(4);
            optionsViewControl.Name = "optionsViewControl";
            optionsViewControl.Size = new System.Drawing.Size(721, 586);
            optionsViewControl.TabIndex = 0;
            // 
            // tabpageDevices
            // 
            tabpageDevices.Controls.Add(optionsDevicesControl);
            tabpageDevices.Location = new System.Drawing.Point(4, 22);
            tabpageDevices.Name = "tabpageDevices";
            tabpageDevices.Size = new System.Drawing.Size(756, 611);
            tabpageDevices.TabIndex = 3;
            tabpageDevices.Text = "Devices";
            tabpageDevices.UseVisualStyleBackColor = true;
            // 
            // optionsDevicesControl
            // 
            optionsDevicesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsDevicesControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            optionsDevicesControl.Location = new System.Drawing.Point(3, 3);
            optionsDevicesControl.Margin = new Padding(4);
            optionsDevicesControl.Name = "optionsDevicesControl";
            optionsDevicesControl.Size = new System.Drawing.Size(734, 568);
            optionsDevicesControl.TabIndex = 0;
            // 
            // tabpageFileSaving
            // 
            tabpageFileSaving.Controls.Add(optionsFileControl);
            tabpageFileSaving.Location = new System.Drawing.Point(4, 22);
            tabpageFileSaving.Name = "tabpageFileSaving";
            tabpageFileSaving.Padding = new Padding(3);
            tabpageFileSaving.Size = new System.Drawing.Size(756, 611);
            tabpageFileSaving.TabIndex = 1;
            tabpageFileSaving.Text = "Storing";
            tabpageFileSaving.UseVisualStyleBackColor = true;
            // 
            // optionsFileControl
            // 
            optionsFileControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsFileControl.CreateDirForEachMeasure = false;
            optionsFileControl.ExpertMarcoStringSeparator = "_";
            optionsFileControl.Location = new System.Drawing.Point(3, 3);
            optionsFileControl.Margin = new Padding(4);
            optionsFileControl.Name = "optionsFileControl";
            optionsFileControl.Size = new System.Drawing.Size(750, 600);
            optionsFileControl.TabIndex = 0;
            // 
            // tabpagePrint
            // 
            tabpagePrint.Controls.Add(optionsPrintControl);
            tabpagePrint.Location = new System.Drawing.Point(4, 22);
            tabpagePrint.Name = "tabpagePrint";
            tabpagePrint.Padding = new Padding(3);
            tabpagePrint.Size = new System.Drawing.Size(756, 611);
            tabpagePrint.TabIndex = 5;
            tabpagePrint.Text = "Print";
            tabpagePrint.UseVisualStyleBackColor = true;
            // 
            // optionsPrintControl
            // 
            optionsPrintControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsPrintControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            optionsPrintControl.Location = new System.Drawing.Point(3, 3);
            optionsPrintControl.Margin = new Padding(4);
            optionsPrintControl.Name = "optionsPrintControl";
            optionsPrintControl.Size = new System.Drawing.Size(750, 600);
            optionsPrintControl.TabIndex = 0;
            // 
            // tabpageCSVExport
            // 
            tabpageCSVExport.Controls.Add(optionsCSVExportControl);
            tabpageCSVExport.Location = new System.Drawing.Point(4, 22);
            tabpageCSVExport.Name = "tabpageCSVExport";
            tabpageCSVExport.Size = new System.Drawing.Size(756, 611);
            tabpageCSVExport.TabIndex = 8;
            tabpageCSVExport.Text = "CSV Export";
            tabpageCSVExport.UseVisualStyleBackColor = true;
            // 
            // optionsCSVExportControl
            // 
            optionsCSVExportControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsCSVExportControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            optionsCSVExportControl.Location = new System.Drawing.Point(3, 3);
            optionsCSVExportControl.Margin = new Padding(4);
            optionsCSVExportControl.Name = "optionsCSVExportControl";
            optionsCSVExportControl.Size = new System.Drawing.Size(744, 585);
            optionsCSVExportControl.TabIndex = 3;
            // 
            // tabpageLanguage
            // 
            tabpageLanguage.Controls.Add(optionsLanguageControl);
            tabpageLanguage.Location = new System.Drawing.Point(4, 22);
            tabpageLanguage.Name = "tabpageLanguage";
            tabpageLanguage.Size = new System.Drawing.Size(756, 611);
            tabpageLanguage.TabIndex = 2;
            tabpageLanguage.Text = "Language";
            tabpageLanguage.UseVisualStyleBackColor = true;
            // 
            // optionsLanguageControl
            // 
            optionsLanguageControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsLanguageControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            optionsLanguageControl.Location = new System.Drawing.Point(3, 3);
            optionsLanguageControl.Margin = new Padding(4);
            optionsLanguageControl.Name = "optionsLanguageControl";
            optionsLanguageControl.Size = new System.Drawing.Size(737, 603);
            optionsLanguageControl.TabIndex = 0;
            // 
            // tabpagePermissions
            // 
            tabpagePermissions.Controls.Add(optionsPermissionControl);
            tabpagePermissions.Location = new System.Drawing.Point(4, 22);
            tabpagePermissions.Name = "tabpagePermissions";
            tabpagePermissions.Size = new System.Drawing.Size(756, 611);
            tabpagePermissions.TabIndex = 7;
            tabpagePermissions.Text = "Permissions";
            tabpagePermissions.UseVisualStyleBackColor = true;
            // 
            // optionsPermissionControl
            // 
            optionsPermissionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            optionsPermissionControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            optionsPermissionControl.Location = new System.Drawing.Point(3, 3);
            optionsPermissionControl.Margin = new Padding(4);
            optionsPermissionControl.Name = "optionsPermissionControl";
            optionsPermissionControl.Size = new System.Drawing.Size(737, 504);
            optionsPermissionControl.TabIndex = 0;
            // 
            // OptionsDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(764, 682);
            Controls.Add(tabOptions);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(1880, 1480);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(780, 580);
            Name = "OptionsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "OptionsDialog";
            Load += OptionsDialog_Load;
            SizeChanged += OptionsDialog_SizeChanged;
            tabOptions.ResumeLayout(false);
            tabpageView.ResumeLayout(false);
            tabpageDevices.ResumeLayout(false);
            tabpageFileSaving.ResumeLayout(false);
            tabpagePrint.ResumeLayout(false);
            tabpageCSVExport.ResumeLayout(false);
            tabpageLanguage.ResumeLayout(false);
            tabpagePermissions.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion 
    }
}
