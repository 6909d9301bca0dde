/*
 * Renders a GS1 verification report for a scan document. It fills an HTML template with the scan
 * result's values, shows the page in a hidden-until-ready web browser, and prints a bitmap
 * snapshot of that page across two sheets. On load the view subscribes to the owner document's
 * comment, configuration and title events, and each of these leads either to a caption refresh or
 * to a full Reload. Reload makes sure the template folder exists, rewrites indextest.htm line by
 * line through ReplaceString into temp_index.htm, and points BrowserPage1 at the result; when that
 * page finishes loading, the browser is drawn into _memoryImage. The print paths build a
 * PrintDocument from stored printer settings and share one PrintPage handler, which needs a
 * captured _memoryImage and uses _printedPage to choose which half of it to print.
 */
namespace Verifier.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Printing;
    using System.IO;
    using Ixberel.IO.Localization;
    using Ixberel.IO.Configuration;
    using Ixberel.Drawing;
    using Verifier.Device;
    using Verifier.SymbolResult;

	/// <summary>
	/// This class represents a single GS1 report view of a scan document.
	/// </summary>
	internal class SingleGS1View : ViewBase,IView, IViewPrint
	{
		#region Member Variables
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This label is used as the navigation bar for indicating the filename of the 2D file.
		/// </summary>
		private System.Windows.Forms.Label labelCaption;

		/// <summary>
		/// This is the drop shadow surface.
		/// </summary>
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// This panel holds the web browser which actually displays the content of the GS1 report document, 
		/// which contains the measured grade, complaince etc.
		/// </summary>
		private System.Windows.Forms.Panel panelDocument;
		private System.Windows.Forms.WebBrowser BrowserPage2;
		/// <summary>
		/// Displays the generated temp_index.htm. Reload makes it visible only after the file has
		/// been written and navigation started, and its DocumentCompleted handler turns the loaded
		/// page into the bitmap used for printing.
		/// </summary>
		private System.Windows.Forms.WebBrowser BrowserPage1;
        private Label seperaorLabel;
		#endregion

		#region Private Members

        /// <summary>
        /// Snapshot of BrowserPage1, replaced on every completed page load. The PrintPage handler
        /// reads its width and height directly to cut it into two slices, so a page must have
        /// loaded before any print or preview starts.
        /// </summary>
        private Bitmap _memoryImage;
        /// <summary>
        /// Filled by Reload from the owner document's ScanResultMapping; it stays null when that
        /// mapping is not a ScanResult, and the ScanResult property can also overwrite it.
        /// </summary>
        private Verifier.SymbolResult.ScanResult _scanResult;
        /// <summary>
        /// Folder that holds the template indextest.htm, its image subfolder and the generated
        /// temp_index.htm. File names are joined onto it with a backslash.
        /// </summary>
        private string _templatepath;
        /// <summary>
        /// Measurement time that Reload writes with a fixed pattern whose colons are quoted, so the
        /// culture's time separator is never used; it replaces the date-of-issue placeholder in the
        /// template.
        /// </summary>
        private string _englishDateTime;
        /// <summary>
        /// Page counter for the two-sheet print. It is 0 while the first sheet, the top slice, is
        /// due and 1 while the second is due. The handler sets it back to 0 after the second sheet
        /// so the next job starts at the top again.
        /// </summary>
        private int _printedPage;
        /// <summary>
        /// True only while the print preview dialog is open. On the last page the PrintPage handler
        /// checks it to decide whether to start the write-printing call, which runs for real print
        /// jobs only.
        /// </summary>
        private bool _isPrintPreview = false;

        /// <summary>
        /// On disposal, removes the generated HTML file, detaches the three owner-document handlers
        /// added in the Load handler, and releases the snapshot bitmap before the base class
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // DeleteFiles first copies the template folder in if indextest.htm or the image
                // folder is missing, and then deletes temp_index.htm.
                this.DeleteFiles();
                if (this.OwnerDocument != null)
                {
                    // Removing handlers with new delegate instances works because delegate removal
                    // matches on target and method. Leaving them attached would keep the document
                    // raising events into a disposed view.
                    this.OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
                    this.OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_CultureModified);
                    this.OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
                    this.OwnerDocument = null;
                }

                if (components != null) components.Dispose();
                _scanResult = null;
                // The bitmap holds unmanaged GDI+ memory, so it is released here rather than left
                // for the finalizer.
                if (_memoryImage != null) _memoryImage.Dispose();
                _memoryImage = null;

            }
            base.Dispose(disposing);
        }

		#region Designer generated code

		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelDocument = new System.Windows.Forms.Panel();
            this.BrowserPage2 = new System.Windows.Forms.WebBrowser();
            this.BrowserPage1 = new System.Windows.Forms.WebBrowser();
            this.seperaorLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(3, 6);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(650, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panelDocument);
            this.panel1.Location = new System.Drawing.Point(6, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 476);
            this.panel1.TabIndex = 1;
            // 
            // panelDocument
            // 
            this.panelDocument.AutoScroll = true;
            this.panelDocument.BackColor = System.Drawing.Color.Transparent;
            this.panelDocument.Controls.Add(this.BrowserPage2);
            this.panelDocument.Controls.Add(this.BrowserPage1);
            this.panelDocument.Controls.Add(this.seperaorLabel);
            this.panelDocument.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new System.Drawing.Point(3, 3);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(1000, 2400);
            this.panelDocument.TabIndex = 0;
            // 
            // BrowserPage2
            // 
            this.BrowserPage2.AllowNavigation = false;
            this.BrowserPage2.AllowWebBrowserDrop = false;
            this.BrowserPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowserPage2.IsWebBrowserContextMenuEnabled = false;
            this.BrowserPage2.Location = new System.Drawing.Point(-75, -27);
            this.BrowserPage2.MinimumSize = new System.Drawing.Size(20, 20);
            this.BrowserPage2.Name = "BrowserPage2";
            this.BrowserPage2.ScrollBarsEnabled = false;
            this.BrowserPage2.Size = new System.Drawing.Size(1000, 1200);
            this.BrowserPage2.TabIndex = 1;
            this.BrowserPage2.Visible = false;
            this.BrowserPage2.WebBrowserShortcutsEnabled = false;
            // 
            // BrowserPage1
            // 
            this.BrowserPage1.AllowNavigation = false;
            this.BrowserPage1.AllowWebBrowserDrop = false;
            this.BrowserPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowserPage1.IsWebBrowserContextMenuEnabled = false;
            this.BrowserPage1.Location = new System.Drawing.Point(-75, -57);
            this.BrowserPage1.MinimumSize = new System.Drawing.Size(20, 20);
            this.BrowserPage1.Name = "BrowserPage1";
            this.BrowserPage1.ScrollBarsEnabled = false;
            this.BrowserPage1.Size = new System.Drawing.Size(1200, 1000);
            this.BrowserPage1.TabIndex = 25;
            this.BrowserPage1.TabStop = false;
            this.BrowserPage1.Visible = false;
            this.BrowserPage1.WebBrowserShortcutsEnabled = false;
            this.BrowserPage1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.BrowserPage1_DocumentCompleted);
            // 
            // seperaorLabel
            // 
            this.seperaorLabel.AutoSize = true;
            this.seperaorLabel.Location = new System.Drawing.Point(3, 214);
            this.seperaorLabel.Name = "seperaorLabel";
            this.seperaorLabel.Size = new System.Drawing.Size(40, 16);
            this.seperaorLabel.TabIndex = 1;
            this.seperaorLabel.Text = "++++";
            this.seperaorLabel.Visible = false;
            // 
            // SingleGS1View
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCaption);
            this.Name = "SingleGS1View";
            this.Size = new System.Drawing.Size(656, 512);
            this.Load += new System.EventHandler(this.SingleGS1View_Load);
            this.panel1.ResumeLayout(false);
            this.panelDocument.ResumeLayout(false);
            this.panelDocument.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Public Properties
        [Browsable(false)]
        public override ViewTypes ViewType
        {
            get { return ViewTypes.GS1; }
        }

        /// <summary>
        /// Exposes the scan result field directly. A value set from outside lasts only until the
        /// next Reload, which overwrites it from the owner document.
        /// </summary>
        public ScanResult ScanResult
        {
            get { return _scanResult; }
            set { _scanResult = value; }
        }

        public PrintDocument PrintDoc
		{
			// No PrintDocument is kept here. Each print or preview call builds its own and hooks
			// printDocumentCaptureScreen_PrintPage to it.
			get { return null; }
		}
		
		#endregion

		#region Constructors

        /// <summary>
        /// Printer name and document title captured when a job starts. After the last page they are
        /// handed, together with the scan GUID, to the write-printing call.
        /// </summary>
        private string _printerName = "";
        private string _docNameForPrinting = "";
        public SingleGS1View()
		{
            
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The working temp path gets "HTML" appended with no separator, so the result names a
            // subfolder only if the returned path already ends with a separator; later file names
            // add their own backslash.
            _templatepath = BasicFunctions.GetTempPath_TW32Working();
            _templatepath += "HTML";	
            
		}
        #endregion

        #region Misc

        /// <summary>
        /// Needs OwnerDocument to be set before the control loads, because it is dereferenced here
        /// without a null check. The three subscriptions are undone in Dispose, and Reload then
        /// builds the first page.
        /// </summary>
        private void SingleGS1View_Load(object sender, System.EventArgs e)
        {
            this.OwnerDocument.CommentModified += new DocumentEventHandler(OwnerDocument_CommentModified);
            this.OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_CultureModified);
            this.OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);
            this.Reload();
        }

        /// <summary>
        /// Acts only for this view's own document. An action string that starts with "Comment"
        /// triggers a full rebuild, because comments are written into the generated HTML. The
        /// caption is refreshed in every case, so the title and unsaved-state mark follow the
        /// change.
        /// </summary>
        private void OwnerDocument_CommentModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == this.OwnerDocument)
            {
                string actionString = e.ActionString;
                if (actionString.StartsWith("Comment"))
                {
                    this.ReloadComment();
                }
                this.ReloadTitel();
            }
        }

        /// <summary>
        /// A title change only affects the caption label, so this handler skips the HTML rebuild.
        /// </summary>
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == this.OwnerDocument)
            {
                this.ReloadTitel();
            }
        }

        /// <summary>
        /// Wired to ConfigurationChanged. It rebuilds the whole page so that localized texts, such
        /// as the translated symbology name, are generated again in the current language.
        /// </summary>
        private void OwnerDocument_CultureModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == this.OwnerDocument)
            {
                this.ReloadLanguage();
            }
        }

        #endregion

        # region old code copied from single2d view
        /// <summary>
        /// Fills the placeholders in one template line. The template writes most placeholders
        /// HTML-escaped (&amp;lt;Name&amp;gt;) and pass-marker tags raw (&lt;X.P&gt;). Every
        /// Replace runs on every line, so a placeholder that is not on the current line costs only
        /// a search. Free text from the document is HTML-encoded before insertion. When scanresult
        /// is null the line is returned unchanged. A catch-all wraps the whole body, so an
        /// exception leaves the line with only the replacements made before it.
        /// </summary>
        private void ReplaceString(ref string originalString, ScanResult scanresult, AdministrativeData adminData, CommentData comments)
        {
            float fValueNum, fMinValue, fMaxValue;
            string strValue = "";
            string strLimit = "";
            try
            {
                if (scanresult != null)
                {
                    // ***************administrative data translation***************

                    if (adminData.Contact != "" && adminData.Contact != null)
                    {
                        // The person field uses Contact, then Responsible if Contact is null or
                        // empty, and otherwise a single space. For example, an empty Contact and a
                        // Responsible of "QA" gives "QA".
                        strValue = adminData.Contact;
                    }
                    else if (adminData.Responsible != "" && adminData.Responsible != null)
                    {
                        strValue = adminData.Responsible;
                    }
                    else
                    {
                        strValue = " ";
                    }
                    originalString = originalString.Replace("&lt;Person Name&gt;", System.Net.WebUtility.HtmlEncode(strValue));

                    // The report number is the scan result's formatted GUID, inserted without HTML
                    // encoding.
                    strValue = Verifier.SymbolResult.Functions.FormatGUID(scanresult);
                    originalString = originalString.Replace("&lt;ReportNum&gt;", strValue);

                    // Uses the date string that Reload prepared before it started reading the
                    // template.
                    originalString = originalString.Replace("&lt;Date of &nbsp;Issue&gt;", _englishDateTime);

                    // Company, street and city are encoded when not null. A null value becomes a
                    // single space, so the template's sample text does not appear in the report;
                    // an empty string encodes to nothing.
                    if (adminData.Company != null)
                    {
                        originalString = originalString.Replace("&lt;Company Name&gt;", System.Net.WebUtility.HtmlEncode(adminData.Company));
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Company Name&gt;", " ");
                    }

                    if (adminData.Street != null)
                    {
                        originalString = originalString.Replace("&lt;Street&gt;", System.Net.WebUtility.HtmlEncode(adminData.Street));
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Street&gt;", " ");
                    }

                    if (adminData.City != null)
                    {
                        originalString = originalString.Replace("&lt;PLZ&gt;", System.Net.WebUtility.HtmlEncode(adminData.City));
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;PLZ&gt;", " ");
                    }


                    // Product name, print method, symbol count and the GS1 assessment fields have
                    // no source in the scan result, so they get fixed dashes.
                    originalString = originalString.Replace("&lt;Brand and Name of Product&gt;", "--");


                    // ***************symbol data translation***************
                    //data string translation
                    if (scanresult.Symbology != Verifier.SymbolResult.Symbologies.None)
                    {
                        // Uses the stored symbology name, or the enum name when that is empty, as
                        // the default text. It is passed by reference so the localizer can swap in
                        // the translation keyed by "Symbology.Text." plus the enum name. With
                        // Symbology None the placeholder is left as it is.
                        if (string.IsNullOrEmpty(scanresult.SymbologyName))
                        {
                            strValue = scanresult.Symbology.ToString();
                        }
                        else
                        {
                            strValue = scanresult.SymbologyName;
                        }
                        
                        Localizator.Translate("Symbology.Text." + scanresult.Symbology.ToString(), ref strValue);
                        originalString = originalString.Replace("&lt;Symbol Type&gt;", System.Net.WebUtility.HtmlEncode(strValue));
                    }
                    if (scanresult.HumanRead != null)
                    {
                        // The encoded content is inserted only when HumanRead is not null.
                        originalString = originalString.Replace("&lt;Data Encoded&gt;", System.Net.WebUtility.HtmlEncode(scanresult.HumanRead));
                    }
                    originalString = originalString.Replace("&lt;Print Method&gt;", "---");
                    originalString = originalString.Replace("&lt;Number of Symbols&gt;", "---");
                    originalString = originalString.Replace("&lt;POSPASS&gt;", "---");
                    originalString = originalString.Replace("&lt;GDFAIL&gt;", "---");
                    originalString = originalString.Replace("&lt;SSCCNot assessed&gt;", "---");
                    originalString = originalString.Replace("&lt;HSNot assessed&gt;", "---");
                    originalString = originalString.Replace("&lt;CGSNot assessed&gt;", "---");
                    // Builds the specification string that replaces the template's sample "ISO
                    // &lt;x.x&gt;/06/660". Class number 3.5, aperture "10" and light "660" give
                    // "ISO <3.5>/10/660".
                    strValue = "ISO <" + scanresult.ScanReflectanceProfileClassNumber.ToString("F1") + ">";
                    if (scanresult.Aperture != null)
                    {
                        strValue += "/" + System.Net.WebUtility.HtmlEncode(scanresult.Aperture);
                    }
                    // For these six device types the light part comes from
                    // GetLightSourceString(false). All other devices use the stored
                    // KindofLightNumber, and that part is added only when it is not null.
                    if (scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLV ||
                         scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVPlus ||
                         scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCube ||
                         scanresult.DeviceType == Verifier.Device.DeviceTypes.DevMLVCubePlus ||
                         scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2D ||
                         scanresult.DeviceType == Verifier.Device.DeviceTypes.DevCK2DPlus
                        )
                    {
                        strValue += "/" + scanresult.GetLightSourceString(false);
                    }
                    else if (scanresult.KindofLightNumber != null)
                    {
                        strValue += "/" + System.Net.WebUtility.HtmlEncode(scanresult.KindofLightNumber);
                    }
                    originalString = originalString.Replace("ISO &lt;x.x&gt;/06/660", strValue);
                    if (comments != null && comments.GS1Business != null && comments.GS1Business != string.Empty)
                    {
                        // CreateComment encodes each line of the business comment and ends each
                        // with <br/>. A null or empty comment shows "--" instead.
                        originalString = originalString.Replace("&lt;Business Critical Comments&gt;", CreateComment(comments.GS1Business));
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Business Critical Comments&gt;", "--");
                    }
                    
                    originalString = originalString.Replace("&lt;sym. Struc.&gt;", "--");
                    originalString = originalString.Replace("<s.s.P>", " ");
                    // The selected grade is the threshold for the grade checks below, formatted
                    // with one decimal, for example 3 becomes "3.0".
                    originalString = originalString.Replace("&lt;Selected Grade&gt;", scanresult.SelectedGradeNumber.ToString("F1"));

                    // ISO grade
                    if (scanresult.ScanReflectanceProfileClass != null)
                    {
                        // The ISO grade passes when the class number is at or above the selected
                        // grade. A class of 3.5 against a selected 3.0 gets the pass marker, and
                        // 2.5 gets the fail marker.
                        originalString = originalString.Replace("&lt;ISO Grade&gt;", scanresult.ScanReflectanceProfileClassNumber.ToString("F1"));
                        if (scanresult.ScanReflectanceProfileClassNumber >= scanresult.SelectedGradeNumber)
                        {
                            originalString = originalString.Replace("<ISO.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<ISO.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;ISO Grade&gt;", "--");
                    }

                    //z-module
                    string unitString = "";
                    if (scanresult.ZModuleParameter != null && scanresult.ZModuleParameter.ValueString != null)
                    {
                        // In mil mode the value and tolerance strings are shown with the
                        // parameter's unit. Otherwise the numbers are divided by 1000 and shown as
                        // mm, so a Value of 330 becomes "0.33mm". A MinTolerance of 264 and a
                        // MaxTolerance of 660 give the limit "0.264mm-0.66mm". Float ToString
                        // follows the current culture's decimal separator.
                        unitString = scanresult.ZModuleParameter.UnitString;
                        if (scanresult.IsMilUnit)
                        {
                            strValue = scanresult.ZModuleParameter.ValueString + unitString;
                            strLimit = scanresult.ZModuleParameter.MinToleranceStr + unitString + "-" +
                                       scanresult.ZModuleParameter.MaxToleranceStr + unitString;
                        }
                        else
                        {
                            fValueNum = scanresult.ZModuleParameter.Value / 1000.0f;
                            fMinValue = scanresult.ZModuleParameter.MinTolerance / 1000.0f;
                            fMaxValue = scanresult.ZModuleParameter.MaxTolerance / 1000.0f;
                            strValue = fValueNum.ToString() + "mm";
                            strLimit = fMinValue.ToString() + "mm" + "-" + fMaxValue.ToString() + "mm";
                        }

                        originalString = originalString.Replace("&lt;z-Mod.&gt;", strValue);
                        originalString = originalString.Replace("&lt;z-Mod. Limit&gt;", strLimit);
                        // Each measured parameter gets one marker character when its IsError flag
                        // is false and another when it is true. The same pattern repeats for every
                        // parameter below.
                        if (scanresult.ZModuleParameter.IsError == false)
                        {
                            originalString = originalString.Replace("<Z.M.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<Z.M.P>", "û");
                        }
                    }
                    else
                    {
                        // With no z-module value, the value shows "--" and the marker and limit
                        // are emptied, so the row has no limit text.
                        originalString = originalString.Replace("&lt;z-Mod.&gt;", "--");
                        originalString = originalString.Replace("<Z.M.P>", "");
                        originalString = originalString.Replace("&lt;z-Mod. Limit&gt;", "");

                    }
                    //Decode grade
                    if (scanresult.Decode != null)
                    {
                        // The decode grade is checked against the selected grade, like the ISO
                        // grade. It is printed with plain ToString, so 4 shows as "4" and not
                        // "4.0".
                        fValueNum = scanresult.DecodeGradeNumber;
                        originalString = originalString.Replace("&lt;Decode Grade&gt;", fValueNum.ToString());
                        if (fValueNum >= scanresult.SelectedGradeNumber)
                        {
                            originalString = originalString.Replace("<Decode.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<Decode.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Decode Grade&gt;", "--");
                        originalString = originalString.Replace("<Decode.P>", "");
                    }

                    //bar width = Height
                    if (scanresult.CodeHeightParameter != null && scanresult.CodeHeightParameter.ValueString != null)
                    {
                        // The value follows the mil or mm rule. The limit is built by
                        // CreateTolerance from the tolerance strings and the parameter's own unit
                        // string in both cases.
                        unitString = scanresult.CodeHeightParameter.UnitString;
                        if (scanresult.IsMilUnit)
                        {
                            strValue = scanresult.CodeHeightParameter.ValueString + unitString;
                        }
                        else
                        {
                            fValueNum = scanresult.CodeHeightParameter.Value / 1000.0f;
                            strValue = fValueNum.ToString() + "mm";
                        }

                        strLimit = Text2DShortPrintDocument.CreateTolerance(scanresult.CodeHeightParameter.MinToleranceStr,
                                                              scanresult.CodeHeightParameter.MaxToleranceStr, scanresult.CodeHeightParameter.UnitString);

                        originalString = originalString.Replace("&lt;bar. Height&gt;", strValue);
                        originalString = originalString.Replace("&lt;bar. Height Limit&gt;", strLimit);
                        if (scanresult.CodeHeightParameter.IsError == false)
                        {
                            originalString = originalString.Replace("<B.H.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<B.H.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;bar. Height&gt;", "--");
                        originalString = originalString.Replace("<B.H.P>", " ");
                        originalString = originalString.Replace("&lt;bar. Height Limit&gt;", "--");
                    }

                    //SC Grade
                    if (scanresult.SymbolContrast != null && scanresult.SymbolContrast.GradeStr != null)
                    {
                        // FormatGrade uses the parameter's own decimal-place count, so the symbol
                        // contrast, modulation, defect and decodability grades can differ in
                        // precision from the grades printed with ToString.
                        fValueNum = scanresult.SymbolContrast.Grade;
                        originalString = originalString.Replace("&lt;SC Grade&gt;", scanresult.FormatGrade(fValueNum, scanresult.SymbolContrast.GradeDecimalPlace, false));

                        if (scanresult.SymbolContrast.IsError == false)
                        {
                            originalString = originalString.Replace("<SC.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<SC.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;SC Grade&gt;", "--");
                        originalString = originalString.Replace("<SC.P>", "");
                    }


                    //Q.Z.L
                    if (scanresult.QZLeft != null && scanresult.QZLeft.ValueString != null)
                    {
                        // The quiet-zone limit is only a minimum. In mm mode a Min of 2310 becomes
                        // "2.31mm". The inner catch only stops this block, so a failure here
                        // leaves the quiet-zone placeholders and lets the remaining parameters
                        // still be filled.
                        try
                        {
                            unitString = scanresult.QZLeft.UnitString;
                            if (scanresult.IsMilUnit)
                            {
                                strValue = scanresult.QZLeft.ValueString + unitString;
                                float fMinQz = scanresult.QZLeft.Min;
                                strLimit = fMinQz.ToString() + unitString;
                            }
                            else
                            {
                                fValueNum = scanresult.QZLeft.Value / 1000.0f;
                                strValue = fValueNum.ToString() + "mm";
                                fMinValue = scanresult.QZLeft.Min / 1000.0f;
                                strLimit = fMinValue.ToString() + "mm";
                            }

                            originalString = originalString.Replace("&lt;qzlv&gt;", strValue);
                            originalString = originalString.Replace("&lt;qzl Limit&gt;", strLimit);
                            if (scanresult.QZLeft.IsError == false)
                            {
                                originalString = originalString.Replace("<Q.Z.L.P>", "ü");
                            }
                            else
                            {
                                originalString = originalString.Replace("<Q.Z.L.P>", "û");
                            }
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;qzlv&gt;", "--");
                        originalString = originalString.Replace("<Q.Z.L.P>", " ");
                        originalString = originalString.Replace("&lt;qzl Limit&gt;", "--");
                    }

                    //Rmin Grade
                    if (scanresult.RminRmax != null && scanresult.RminRmax.GradeStr != null)
                    {

                        // The Rmin/Rmax grade is printed with plain ToString, and its marker
                        // follows IsError rather than a comparison with the selected grade.
                        fValueNum = scanresult.RminRmax.Grade;
                        originalString = originalString.Replace("&lt;Rmin Grade&gt;", fValueNum.ToString());
                        if (scanresult.RminRmax.IsError == false)
                        {
                            originalString = originalString.Replace("<RMIN.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<RMIN.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Rmin Grade&gt;", "--");
                        originalString = originalString.Replace("<RMIN.P>", "");
                    }

                    //Q.Z.R
                    if (scanresult.QZRight != null && scanresult.QZRight.ValueString != null)
                    {
                        try
                        {
                            // The right quiet zone follows the same rules as the left one: the
                            // limit is the minimum only, mm mode divides by 1000, and any failure
                            // is contained by the inner catch.
                            unitString = scanresult.QZRight.UnitString;
                            if (scanresult.IsMilUnit)
                            {
                                strValue = scanresult.QZRight.ValueString + unitString;
                                strLimit = scanresult.QZRight.Min.ToString() + unitString;
                            }
                            else
                            {
                                fValueNum = scanresult.QZRight.Value / 1000.0f;
                                strValue = fValueNum.ToString() + "mm";
                                fMinValue = scanresult.QZRight.Min / 1000.0f;
                                strLimit = fMinValue.ToString() + "mm";
                            }

                            originalString = originalString.Replace("&lt;qzrv&gt;", strValue);
                            originalString = originalString.Replace("&lt;qzr Limit&gt;", strLimit);
                            if (scanresult.QZRight.IsError == false)
                            {
                                originalString = originalString.Replace("<Q.Z.R.P>", "ü");
                            }
                            else
                            {
                                originalString = originalString.Replace("<Q.Z.R.P>", "û");
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;qzrv&gt;", "--");
                        originalString = originalString.Replace("<Q.Z.R.P>", " ");
                        originalString = originalString.Replace("&lt;qzr Limit&gt;", "--");
                    }

                    //EC Grade
                    if (scanresult.EdgeContrast != null && scanresult.EdgeContrast.GradeStr != null)
                    {
                        // The edge contrast grade is printed with plain ToString, and its marker
                        // comes from the IsError flag.
                        fValueNum = scanresult.EdgeContrast.Grade;
                        originalString = originalString.Replace("&lt;EC Grade&gt;", fValueNum.ToString());
                        if (scanresult.EdgeContrast.IsError == false)
                        {
                            originalString = originalString.Replace("<EC.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<EC.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;EC Grade&gt;", "--");
                        originalString = originalString.Replace("<EC.P>", "");
                    }

                    // Human readable text is not assessed here; both its value and its marker
                    // become a space.
                    originalString = originalString.Replace("&lt;hum. Read.&gt;", " ");
                    originalString = originalString.Replace("<H.R.P>", " ");

                    //Mod. Grade
                    if (scanresult.Modulation != null && scanresult.Modulation.GradeStr != null)
                    {
                        fValueNum = scanresult.Modulation.Grade;
                        // The modulation grade uses FormatGrade with its own decimal places, and
                        // its marker follows IsError.
                        originalString = originalString.Replace("&lt;Mod. Grade&gt;", scanresult.FormatGrade(fValueNum, scanresult.Modulation.GradeDecimalPlace, false));

                        if (scanresult.Modulation.IsError == false)
                        {
                            originalString = originalString.Replace("<Mod.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<Mod.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Mod. Grade&gt;", "--");
                        originalString = originalString.Replace("<Mod.P>", "");
                    }

                    //bar width
                    if (scanresult.CodeLengthParameter != null && scanresult.CodeLengthParameter.ValueString != null)
                    {
                        unitString = scanresult.CodeLengthParameter.UnitString;
                        if (scanresult.IsMilUnit)
                        {
                            // Only the code length is reported. The maximum is always "--" and the
                            // marker is always emptied, in both branches. In mm mode a Value of
                            // 37290 gives "37.29mm".
                            fValueNum = scanresult.CodeLengthParameter.Value;
                            strValue = fValueNum.ToString() + unitString;
                        }
                        else
                        {
                            fValueNum = scanresult.CodeLengthParameter.Value / 1000.0f;
                            strValue = fValueNum.ToString() + "mm";
                        }

                        originalString = originalString.Replace("&lt;barW&gt;", strValue);
                        originalString = originalString.Replace("&lt;bar Width Max&gt;", "--");
                        originalString = originalString.Replace("<B.W.P>", "");
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;bar Width Max&gt;", "--");
                        originalString = originalString.Replace("&lt;barW&gt;", "--");
                        originalString = originalString.Replace("<B.W.P>", "");
                    }

                    //Defect Grade
                    if (scanresult.Defect != null && scanresult.Defect.GradeStr != null)
                    {
                        fValueNum = scanresult.Defect.Grade;
                        // The defect grade is formatted with its own decimal places.
                        originalString = originalString.Replace("&lt;Defect Grade&gt;", scanresult.FormatGrade(fValueNum, scanresult.Defect.GradeDecimalPlace, false));


                        if (scanresult.Defect.IsError == false)
                        {
                            originalString = originalString.Replace("<Defects.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<Defects.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Defect Grade&gt;", "--");
                        originalString = originalString.Replace("<Defects.P>", "");
                    }

                    // The GS1 company prefix check has no data source, so it shows dashes and a
                    // blank marker.
                    originalString = originalString.Replace("&lt;gs1 prefix&gt;", "--");
                    originalString = originalString.Replace("<PREFIX.P>", " ");

                    //Decodability
                    if (scanresult.Decodability != null && scanresult.Decodability.GradeStr != null)
                    {
                        fValueNum = scanresult.Decodability.Grade;
                        // The decodability grade is formatted with FormatGrade and uses its own
                        // decimal places.
                        originalString = originalString.Replace("&lt;Decod. Grade&gt;", scanresult.FormatGrade(fValueNum, scanresult.Decodability.GradeDecimalPlace, false));
                        if (scanresult.Decodability.IsError == false)
                        {
                            originalString = originalString.Replace("<Decodability.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("<Decodability.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Decod. Grade&gt;", "--");
                        originalString = originalString.Replace("<Decodability.P>", "");
                    }

                    //Structure
                    if (scanresult.StructureCheck != null && (scanresult.StructureCheck.CheckStatus & ResultStatus.Grade) != 0)
                    {
                        // Structure only passes when its grade is above zero. It is shown only
                        // when the check's Grade bit is set, and left blank otherwise.
                        if (scanresult.StructureCheck.Grade > 0.0f)
                        {
                            originalString = originalString.Replace("&lt;data. Struct.&gt;", "Pass");
                            originalString = originalString.Replace("<D.S.P>", "ü");
                        }
                        else
                        {
                            originalString = originalString.Replace("&lt;data. Struct.&gt;", "Fail");
                            originalString = originalString.Replace("<D.S.P>", "û");
                        }
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;data. Struct.&gt;", "");
                        originalString = originalString.Replace("<D.S.P>", "");
                    }

                    // The ED grade row is emptied unconditionally.
                    originalString = originalString.Replace("&lt;ED. Grade&gt;", "");
                    originalString = originalString.Replace("<ED.P>", "");

                    //Comments
                    if (comments != null && comments.GS1Educational != null && comments.GS1Educational != string.Empty)
                    {
                        // The educational comment is encoded line by line into <br/>-separated
                        // HTML. Without one the placeholder shows "--".
                        strValue = CreateComment(comments.GS1Educational);
                        originalString = originalString.Replace("&lt;Educational Comments&gt;", strValue);
                    }
                    else
                    {
                        originalString = originalString.Replace("&lt;Educational Comments&gt;", "--");
                    }
                    if (comments != null && comments.User != null && comments.User != string.Empty)
                    {
                        // Adds a "User Comment:" heading line before the user text, so the encoded
                        // result starts with that heading followed by <br/>. When there is no user
                        // comment, this method does not replace the <UserComments> tag.
                        strValue = CreateComment("User Comment: \n" + comments.User);
                        originalString = originalString.Replace("<UserComments>", strValue);
                    }
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Does two jobs. It first makes sure the template exists: if either indextest.htm or the
        /// image subfolder is missing, or the check throws, it copies the HTML folder from the
        /// default TW32 directory into the template path. It then deletes the generated
        /// temp_index.htm if it exists. Each step swallows its own errors, so a failed copy does
        /// not stop the delete. Reload calls it before writing, and Dispose calls it on teardown.
        /// </summary>
        private void DeleteFiles()
        {
            string fileName;
            bool flagCopy = true;
            try
            {
                fileName = _templatepath + "\\indextest.htm";
                if (File.Exists(fileName) && Directory.Exists(_templatepath + "\\image"))
                {
                    flagCopy = false;
                }

            }
            catch
            {
            }

            if (flagCopy)
            {
                try
                {
                    string fromFolder = Configuration.DefaultTw32Dir;
                    fromFolder += "\\HTML";
                    MultiGS1View.CopyFolder(fromFolder, _templatepath);
                }
                catch
                {
                }
            }

            

            // delete the htm file.
            try
            {
                fileName = _templatepath + "\\temp_index.htm";
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

        }

        # endregion


		#region Methods


		#region Printing

		/// <summary>
		/// Prints straight to the printer stored in the saved settings, without a dialog.
		/// </summary>
		public void Print()
		{
			doPrintWithCaptureScreen(false);
		}

		/// <summary>
		/// Shows a print dialog first. Printing happens only if the user confirms, and the chosen
		/// settings are then saved.
		/// </summary>
		public void ShowPrintDialog()
		{
			doPrintWithCaptureScreen(true);
		}

		
		/// <summary>
		/// Builds a new PrintDocument with the stored printer and page settings and hooks it to the
		/// same PrintPage handler that real printing uses. _isPrintPreview is set for as long as
		/// the modal dialog is open, so rendering the last preview page does not start the
		/// write-printing call. Any exception is caught, and only its string form is produced.
		/// </summary>
		public void ShowPrintPreviewDialog()
		{
			try
			{
				// Create a PrintPreviewDialog
				PrintPreviewDialog printPreview = new PrintPreviewDialog();
			
				// Create a PrintDocument and assign it to the PrintPreview dialog.
				PrintDocument newPrintDoc = new PrintDocument();

                PrinterSettingHelper.ReadSetting();
                newPrintDoc.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

                // Read custom paper size and portable settings from file.
                PrinterSettingHelper.ReadPageSetting(ref newPrintDoc);

			    string strDocumentName = this.OwnerDocument.Title;
                newPrintDoc.DocumentName = strDocumentName;
                newPrintDoc.PrintPage +=new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);

                // This is set after ReadPageSetting, so portrait always overrides any stored
                // orientation.
                newPrintDoc.DefaultPageSettings.Landscape = false;
				printPreview.Document = newPrintDoc;

                _isPrintPreview = true;
                // Captured before the dialog opens because the PrintPage handler reads these
                // fields when the final page is rendered.
                _printerName = newPrintDoc.PrinterSettings.PrinterName;
                _docNameForPrinting = strDocumentName;
				printPreview.ShowDialog(this);
                // Cleared again once the dialog closes, whether or not the handler already cleared
                // it on the last preview page.
                _isPrintPreview = false;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}		
		}

        /// <summary>
        /// Each completed load replaces _memoryImage with a new bitmap at the browser's current
        /// width and height. The browser is drawn into it from the top-left corner, and this bitmap
        /// is what both print paths slice into pages.
        /// </summary>
        private void BrowserPage1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _memoryImage = new Bitmap(this.BrowserPage1.Width, this.BrowserPage1.Height);
            Rectangle rect = new Rectangle(0, 0, this.BrowserPage1.Width, this.BrowserPage1.Height);
            this.BrowserPage1.DrawToBitmap(_memoryImage, rect);
        }

        /// <summary>
        /// Same path as Print: sends the page snapshot straight to the printer in the stored
        /// settings.
        /// </summary>
        public void PrintCaptureScreen()
        {
            doPrintWithCaptureScreen(false);
        }

        /// <summary>
        /// showDlg false prints at once with the saved settings. showDlg true opens a PrintDialog,
        /// and printing goes ahead only on OK. The chosen settings are then written back through
        /// PrinterSettingHelper; a failed save shows an error message, but printing still
        /// continues. Page settings are read after the dialog so that stored paper settings apply
        /// to the final printer. Any exception shows a localized print-failed message with the
        /// exception text appended.
        /// </summary>
        private void doPrintWithCaptureScreen(bool showDlg)
        {
            try
            {
                bool bRealPrint = false;
                PrintDialog MyPrintDialog = null;

                if (showDlg)
                {
                    MyPrintDialog = new PrintDialog();
                }
                else
                {
                    bRealPrint = true;
                }
                PrintDocument printDocumentCaptureScreen = new PrintDocument();

                PrinterSettingHelper.ReadSetting();
                printDocumentCaptureScreen.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                
                if (MyPrintDialog != null)
                {
                    MyPrintDialog.Document = printDocumentCaptureScreen;
                    MyPrintDialog.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;
                    
                    // Only OK counts as a confirmed print. Cancel leaves bRealPrint false, so
                    // nothing below is sent to the printer.
                    bRealPrint = (MyPrintDialog.ShowDialog(this) == DialogResult.OK);
                    if (bRealPrint)
                    {
                        PrinterSettingHelper.MyPrinterSetting = MyPrintDialog.PrinterSettings;
                        bool bConfirmedCopies = false;
                        bool bSaveSetPrinterSuccessful = PrinterSettingHelper.SaveSetting(ref bConfirmedCopies);

                        if (!bSaveSetPrinterSuccessful)
                        {
                            // show message
                            string strSavePrinterSettingError = Localizator.TranslateWithMessageID(
                                "TransWin32.ErrorMsg.SavePrinterSettingError",
                                "Error occurs by saving printer setting.", "");
                            this.OwnerDocument.DocumentManager.ShowErrorMessage(null, strSavePrinterSettingError, MessageTypes.Error, false);
                        }

                        // The document takes the dialog's settings so the job goes to the printer
                        // the user picked.
                        printDocumentCaptureScreen.PrinterSettings = MyPrintDialog.PrinterSettings;
                    }
                }

                // Read custom paper size and portable settings from file.
                PrinterSettingHelper.ReadPageSetting(ref printDocumentCaptureScreen);

                if (bRealPrint)
                {
                    // Repaints the view before the job starts.
                    this.Refresh();

                    string strDocumentName = this.OwnerDocument.Title;

                    printDocumentCaptureScreen.DocumentName = strDocumentName;
                    printDocumentCaptureScreen.PrintPage +=new PrintPageEventHandler(this.printDocumentCaptureScreen_PrintPage);

                    // Portrait is forced after ReadPageSetting, overriding any stored orientation,
                    // just as the preview path does.
                    printDocumentCaptureScreen.DefaultPageSettings.Landscape = false;
                    _printerName = printDocumentCaptureScreen.PrinterSettings.PrinterName;
                    _docNameForPrinting = strDocumentName;

                    // Print raises the PrintPage event once per sheet. With the two-slice logic in
                    // the handler, this produces exactly two sheets.
                    printDocumentCaptureScreen.Print();
                }

            }
            catch(Exception exception)
            {
                // show message
                string strMsgError = Localizator.TranslateWithMessageID(
                    "MorpheusErrorMessageID.Printer_PrintFailed",
                    "Print error!", "\n" + exception.Message);
                this.OwnerDocument.DocumentManager.ShowErrorMessage(null, strMsgError, MessageTypes.Error, false);
                return;
            }
        }

        /// <summary>
        /// Draws the title, with ".tws" added when missing, so "Label1" prints as "Label1.tws". The
        /// title's left edge is at half the margin width and its top is 40 units above the top
        /// margin, but never below 0. Below it, one half of the page snapshot is stretched to fill
        /// the margin bounds, so the aspect ratio is not kept.
        /// </summary>
        private void printDocumentCaptureScreen_PrintPage(object sender, PrintPageEventArgs e)
        {
            string sTitle = this.OwnerDocument.Title;
            if (sTitle.EndsWith(".tws") == false)
            {
                sTitle += ".tws";
            }
            e.Graphics.DrawString(sTitle, new Font("Arial", 14), Brushes.Black, e.MarginBounds.Width / 2, Math.Max(e.MarginBounds.Top - 40, 0));
            Rectangle clipRect;
            Image im;

            if (this._printedPage == 0)
            {
                // First sheet: the top slice, up to 200 pixels short of the bitmap's middle. For a
                // bitmap 2460 pixels tall, the slice is rows 0 to 1030.
                clipRect = new Rectangle(0, 0, this._memoryImage.Width, this._memoryImage.Height / 2 - 200);
                im = Ixberel.Drawing.Functions.Clip(this._memoryImage, clipRect);
                e.Graphics.DrawImage(im, e.MarginBounds.Left, e.MarginBounds.Top,
                    e.MarginBounds.Width, e.MarginBounds.Height);
                _printedPage ++;
                e.HasMorePages = true;
            }
            else
            {
                // Second sheet: everything from that cut to the bottom. For the 2460-pixel bitmap
                // this starts at row 1030 and is 1430 rows tall, so the two slices meet without
                // overlap.
                clipRect = new Rectangle(0, this._memoryImage.Height / 2 - 200, this._memoryImage.Width, this._memoryImage.Height / 2 + 200);
                im = Ixberel.Drawing.Functions.Clip(this._memoryImage, clipRect);
                e.Graphics.DrawImage(im, e.MarginBounds.Left, e.MarginBounds.Top,
                    e.MarginBounds.Width, e.MarginBounds.Height);
                e.HasMorePages = false;
                _printedPage = 0;
            }

            // The rest of this method runs once per job, after the last sheet has been drawn.
            if (!e.HasMorePages)
            {
                string guid = "";
                try
                {
                    // for the defence write-printing
                    guid = Verifier.SymbolResult.Functions.FormatGUID(((ScanDocument)this.OwnerDocument).ScanResultMapping);
                }
                catch
                {
                }
                // The write-printing call runs only for real jobs. It receives the printer and
                // document names captured when the job started, along with the GUID.
                if (!this._isPrintPreview)
                {
                    // Start write-printing
                    Ixberel.VrfDataServerClient.VrfDataServerDllClient.startWritePrintEventThread(this._printerName,
                                                                    this._docNameForPrinting, guid);

                }

                // reset memory flag
                if (this._isPrintPreview)
                {
                    this._isPrintPreview = false;
                }
            }

        }

        private void CaptureScreen(Control usercontrol)
        {
            Graphics gFrom = usercontrol.CreateGraphics();
            Size s = usercontrol.Size;
            this._memoryImage = new Bitmap(s.Width, s.Height, gFrom);
            Graphics gMemory = Graphics.FromImage(_memoryImage);
            IntPtr dc1 = gFrom.GetHdc();
            IntPtr dc2 = gMemory.GetHdc();
            NativeMethods.BitBlt(dc2, 0, 0, usercontrol.ClientRectangle.Width, usercontrol.ClientRectangle.Height, dc1, 0,0, 13369376);
            gFrom.ReleaseHdc(dc1);
            gMemory.ReleaseHdc(dc2);
            gFrom.Dispose();
        }
		#endregion
		

		/// <summary>
		/// This view has no text representation; it returns an empty string.
		/// </summary>
		/// <returns></returns>
		public string ToText()
		{
			return string.Empty;		
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Rebuilds the report page. It does nothing without an owner document that implements
		/// IDocumentScan. The view is hidden while the page is rebuilt and shown again at the end,
		/// even if the rebuild fails. The scan result comes from the mapping of either document
		/// type. If it is not a ScanResult, formatting the date throws and the catch leaves the
		/// browser showing whatever it had before.
		/// </summary>
		public override void Reload()
		{
			if (this.OwnerDocument == null)
				return;

            if (!(this.OwnerDocument is IDocumentScan))
                return;
			
			this.Hide();

			this.ReloadTitel();
            if (this.OwnerDocument is IDocumentScan)
            {
                if (this.OwnerDocument is ScanDocument)
                {
                    _scanResult = ((Verifier.SymbolResult.ResultNode)((ScanDocument)(this.OwnerDocument)).ScanResultMapping) as Verifier.SymbolResult.ScanResult;
                }
                else if (this.OwnerDocument is IndividualScanDocument)
                {
                    _scanResult = ((Verifier.SymbolResult.ResultNode)((IndividualScanDocument)(this.OwnerDocument)).ScanResultMapping) as Verifier.SymbolResult.ScanResult;
                }

                try
                {
                    // Must run before the template is opened: it copies the template folder in if
                    // needed and removes the previous output file.
                    DeleteFiles();
                    _englishDateTime = _scanResult.MeasureDateTime.ToString("yyyy-MM-dd HH':'mm':'ss");

                    string execname = ConfigApplication.GetTranswin32EXEPath();
                    int i = 0;
                    string thisLine;
                    System.IO.StreamReader file = new System.IO.StreamReader(_templatepath + "\\indextest.htm");
                    // FileMode.Create truncates any existing temp_index.htm, so each reload starts
                    // the file from empty.
                    FileStream fs = new FileStream(_templatepath + "\\temp_index.htm", FileMode.Create);
                    StreamWriter writer = new StreamWriter(fs);
                    AdministrativeData adminData = this.OwnerDocument.Administrative;
                    CommentData comments = this.OwnerDocument.Comment;
                    do
                    {
                        thisLine = file.ReadLine();
                        if (thisLine != null)
                        {
                            // Each template line is filled separately, so a placeholder split
                            // across two lines in the template is never replaced.
                            ReplaceString(ref thisLine, this._scanResult, adminData, comments);
                            // WriteLine already ends the line, so the appended '\n' adds one more
                            // line break after every template line.
                            writer.WriteLine(thisLine + '\n');
                            i++;
                        }
                    } while (thisLine != null);

                    // Closing the writer flushes its buffer into the file before the browser is
                    // pointed at it.
                    writer.Close();
                    fs.Close();
                    file.Close();

                    execname = "file:///" + this._templatepath + "/temp_index.htm";

                    // Setting Url starts the navigation. DocumentCompleted fires later and takes
                    // the print snapshot.
                    BrowserPage1.Url = new Uri(execname);
                    BrowserPage1.Refresh();
                    // The browser height is 2400 plus 15 for each comment line. With four comment
                    // lines it becomes 2460. The document panel is sized to match so its scroll
                    // range covers the whole page.
                    BrowserPage1.SetBounds(this.panelDocument.Location.X + 20, this.panelDocument.Location.X + 20, BrowserPage1.Width, 2400 + GetCommentLines(comments) * 15);
                    panelDocument.Height = BrowserPage1.Height;
                    BrowserPage1.Visible = true;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

			this.Show();
		}

		#endregion

		#region Internal Reloading

		/// <summary>
		/// Comments are written into the generated HTML, so a comment change needs the full
		/// rebuild.
		/// </summary>
		private void ReloadComment()
		{
			this.Reload();
		}

		/// <summary>
		/// Shows the document title in the caption. CreateFileNameString reports through bNeedSave
		/// whether the document has unsaved changes, and if so the not-saved symbol is added in
		/// front. Any failure in that check is ignored and the caption keeps the plain title.
		/// </summary>
		private void ReloadTitel()
		{
			if (this.OwnerDocument != null)
			{
				labelCaption.Text = this.OwnerDocument.Title;
			}
			try
			{
				bool bNeedSave = false;
                Single2DTextView.CreateFileNameString(this.OwnerDocument, ref bNeedSave);
				if (bNeedSave)
				{
					this.labelCaption.Text = BasicFunctions.NotSavedSymbol + this.labelCaption.Text;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Translated texts are written into the generated page, so a language change rebuilds the
		/// whole page.
		/// </summary>
		private void ReloadLanguage()
		{
			this.Reload();
		}

		private void ReloadAdministrativeData()
		{
			this.Reload();
		}

		#endregion

        #region misc
        /// <summary>
        /// Splits the text at \n, \r\n or \r, HTML-encodes each line and ends each with
        /// &lt;br/&gt;. So "a&lt;b\nc" becomes "a&amp;lt;b&lt;br/&gt;c&lt;br/&gt;". An empty string
        /// gives an empty result.
        /// </summary>
        private string CreateComment(string comments)
        {
            StringReader reader = new StringReader(comments);
            String thisLine = "";
            String retString = "";
            do
            {
                thisLine = reader.ReadLine();
                if (thisLine != null)
                {
                    retString +=  System.Net.WebUtility.HtmlEncode(thisLine) + "<br/>";
                }
            } while (thisLine != null);

            return retString;
        }
        /// <summary>
        /// Counts the lines in the user, business and educational comments together, skipping any
        /// that are null. Reload adds 15 pixels of browser height per line, so "x\ny" plus "z"
        /// gives 3 lines and 45 extra pixels. A null CommentData counts as 0.
        /// </summary>
        private int GetCommentLines(CommentData commentdata)
        {
            if (commentdata == null)
                return 0;
            int lines = 0;
            StringReader reader;
            String thisLine = "";
            if (commentdata.User != null)
            {
                reader = new StringReader(commentdata.User);
                do
                {
                    thisLine = reader.ReadLine();
                    if (thisLine != null)
                    {
                        lines++;
                    }
                } while (thisLine != null);
            }
            if (commentdata.GS1Business != null)
            {
                reader = new StringReader(commentdata.GS1Business);
                do
                {
                    thisLine = reader.ReadLine();
                    if (thisLine != null)
                    {
                        lines++;
                    }
                } while (thisLine != null);
            }
            if (commentdata.GS1Educational != null)
            {
                reader = new StringReader(commentdata.GS1Educational);
                do
                {
                    thisLine = reader.ReadLine();
                    if (thisLine != null)
                    {
                        lines++;
                    }
                } while (thisLine != null);
            }
            return lines;
        }
        #endregion
    }
}
