/*
 * Builds a measurement report as HTML from a scan document's XML result and shows it in an
 * embedded WebBrowser under a caption label. It also prints, either through the browser or as a
 * bitmap snapshot of the control. On Load the handler finds DOCUMENT/SYMBOLRESULT and reads
 * scaling divisors from VALUEBASES. It then appends paragraphs and tables to one StringBuilder
 * through small string helpers and assigns the finished markup to the browser in a single step.
 * For printing, PrintCaptureScreen fills _memoryImage through CaptureScreen before calling Print.
 * The PrintPage handler draws that shared bitmap, so the capture must always come first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Verifier;
using Verifier.SymbolResult;
using Verifier.Device;

namespace Verifier.Controls
{
	/// <summary>
	/// User control that renders one scan result as an HTML report and implements IView and
	/// IViewPrint on top of ViewBase. The report is built once in the Load handler, and the
	/// printing members act on whatever the browser or the last screen capture holds.
	/// </summary>
	internal class HTMLView : ViewBase, IView, IViewPrint
	{
		#region #### member ####

		/// <summary>
		/// Snapshot of the control's client area, written by CaptureScreen and read by
		/// printDocumentCaptureScreen_PrintPage. Each capture replaces it, so the PrintPage handler
		/// always draws the most recent snapshot.
		/// </summary>
		Bitmap _memoryImage;
		/// <summary>
		/// Holds the Graphics object passed to the most recent Paint event. HTMLView_Paint sets it.
		/// </summary>
		Graphics _paintedGraphics;

		/// <summary>
		/// Designer container. Dispose only disposes it when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Shows the generated report and carries out Print, ShowPrintDialog and
		/// ShowPrintPreviewDialog on the loaded document.
		/// </summary>
		private System.Windows.Forms.WebBrowser browser;
		/// <summary>
		/// Shows the scan document's title above the report. The designer text "##" stays until
		/// Load finds a ScanDocument.
		/// </summary>
		private System.Windows.Forms.Label labelCaption;

		#endregion

		#region #### construction ####

		/// <summary>
		/// Creates the child controls and wires the Load and Paint handlers. The report itself is
		/// not produced until the Load event fires.
		/// </summary>
		public HTMLView()
		{
			InitializeComponent();
		}

		#endregion

		#region #### properties ####

		/// <summary>
		/// Kept out of the designer's property grid. The view always reports itself as a Text view.
		/// </summary>
		[Browsable( false )]
		public override ViewTypes ViewType
		{
			get
			{
				return ViewTypes.Text;
			}
		}

		/// <summary>
		/// Gives callers no PrintDocument. Printing in this view goes through the browser methods
		/// or through PrintCaptureScreen, which creates its own document.
		/// </summary>
		public System.Drawing.Printing.PrintDocument PrintDoc
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region #### methodes ####

		#region BeginParagraph()

		/// <summary>
		/// Opens a paragraph that carries the shared inline font style. Callers close it with
		/// EndParagraph so the markup stays balanced.
		/// </summary>
		private string BeginParagraph()
		{
			StringBuilder buffer = new StringBuilder();

			buffer.Append( "<p " + InsertStyle() + ">\r" );

			return buffer.ToString();
		}

		#endregion
		#region EndParagraph()

		/// <summary>
		/// Closing tag for BeginParagraph. The trailing carriage return only breaks lines in the
		/// generated source and does not affect rendering.
		/// </summary>
		private string EndParagraph()
		{
			return "</p>\r";
		}

		#endregion
		#region BeginTable()

		/// <summary>
		/// Opens a table whose width attribute is taken verbatim. For example, "70%" yields
		/// &lt;table width="70%" style="..." &gt;. Cell widths added later are percentages of this
		/// table width.
		/// </summary>
		private string BeginTable( string width )
		{
			StringBuilder buffer = new StringBuilder();

			buffer.Append( "<table " );
			buffer.Append( "width=\"" + width + "\" " );
			buffer.Append( InsertStyle() );
			buffer.Append( ">\r" );

			return buffer.ToString();
		}

		#endregion
		#region EndTable()

		/// <summary>
		/// Closes a table opened with BeginTable. Every section in the Load handler pairs the two
		/// calls around its rows.
		/// </summary>
		private string EndTable()
		{
			return "</table>\r";
		}

		#endregion
		#region AddTableRow()

		/// <summary>
		/// Builds a two-cell row. The label gets percent% of the width and the right-aligned value
		/// gets the remainder, so 60 gives 60% and 40%. The value is red when error is true and
		/// black otherwise. Both strings are inserted as raw HTML, so callers must encode any text
		/// taken from data.
		/// </summary>
		private string AddTableRow( string text, int percent, string value, bool error )
		{
			StringBuilder buffer = new StringBuilder();

			buffer.Append( "<tr valign=\"top\" >\r" );
			buffer.Append( "<td width=\"" + percent.ToString() + "%\">" );
			buffer.Append( text );
			buffer.Append( "</td>\r" );
			buffer.Append( "<td align=\"right\" width=\"" + ( 100 - percent ).ToString() + "%\">\r" );
			buffer.Append( "<font color=\"" + ( error ? "red": "black" ) + "\" >" );
			buffer.Append( value );
			buffer.Append( "</font>\r" );
			buffer.Append( "</td>\r" );
			buffer.Append( "</tr>\r" );

			return buffer.ToString();
		}

		/// <summary>
		/// Builds a row with one cell per item, each using its own alignment and width percent. The
		/// error flag colors every cell in the row red, not only the value. Widths are not checked
		/// against each other; the Load handler sets them per table, for example 60/30/10. Item
		/// text is inserted unencoded.
		/// </summary>
		private string AddTableRow( TableItem[] items, bool error )
		{
			StringBuilder buffer = new StringBuilder();

			buffer.Append( "<tr valign=\"top\" >\r" );
			// An empty array still produces a row, with no cells between the row tags.
			for( int i = 0; i < items.Length; i++ )
			{
				buffer.Append( "<td align=\"" + items[i].Align + "\" width=\"" + items[i].Percent.ToString() + "%\">" );
				buffer.Append( "<font color=\"" + ( error ? "red": "black" ) + "\" >" );
				buffer.Append( items[i].Text );
				buffer.Append( "</font>" );
				buffer.Append( "</td>\r" );
			}
			buffer.Append( "</tr>\r" );

			return buffer.ToString();
		}

		#endregion
		#region InsertStyle()

		/// <summary>
		/// Returns the inline style attribute with a trailing space. BeginParagraph and BeginTable
		/// can therefore close the tag with "&gt;" right after it.
		/// </summary>
		private string InsertStyle()
		{
			StringBuilder buffer = new StringBuilder();

			// single line
			buffer.Append( "style=\"" );
			buffer.Append( "font-family:sans-serif;" );
			buffer.Append( "font-size:10pt;" );
			buffer.Append( "font-style:normal;" );
			buffer.Append( "font-weight:normal" );
			buffer.Append( "\" " );

			return buffer.ToString();
		}

		#endregion

		#region Print(), class IViewPrint

		/// <summary>
		/// Sends the currently loaded report straight to printing through the WebBrowser, with no
		/// dialog.
		/// </summary>
		public void Print()
		{
			browser.Print();
		}

		#endregion
		#region ShowPrintDialog, class IViewPrint

		/// <summary>
		/// Lets the WebBrowser show its own print dialog for the loaded report.
		/// </summary>
		public void ShowPrintDialog()
		{
			browser.ShowPrintDialog();
		}

		#endregion
		#region ShowPrintPreviewDialog(), class IViewPrint

		/// <summary>
		/// Lets the WebBrowser show its own print preview for the loaded report.
		/// </summary>
		public void ShowPrintPreviewDialog()
		{
			browser.ShowPrintPreviewDialog();
		}

		#endregion
		#region PrintCaptureScreen()

		/// <summary> Der aktuelle Bildschirmausschnitt wird ausgedruckt 
		/// </summary>
		public void PrintCaptureScreen()
		{
			// The steps run in a fixed order: switch the language setting, load the printer
			// settings, refresh, capture, then print. The finally block restores the language
			// setting even when any of these steps throws.
			try
			{
				// --- fix: displayrotationfactor 180-degree all lettering of print outs are confused
				BasicFunctions.SetPrintLanguageSetting();

				// --- printdocument with Stand-Settings
				System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
				// Loads the stored printer settings before MyPrinterSetting is read, so the new
				// document uses them instead of the system defaults.
				PrinterSettingHelper.ReadSetting();
				printDocument1.PrinterSettings = PrinterSettingHelper.MyPrinterSetting;

				// --- first refresh completely the window
				this.Refresh();

				// --- capture actual display
				CaptureScreen( this );

				// --- prepare DocumentName
				string docName = OwnerDocument.Title;
				// Adds the ".tws" suffix only when it is missing, so "Scan1" becomes "Scan1.tws"
				// and "Scan1.tws" stays unchanged. EndsWith here is case-sensitive, so "Scan1.TWS"
				// would get a second suffix.
				if( !docName.EndsWith( ".tws" ) )
					docName += ".tws";

				// --- setup and start printing
				printDocument1.DocumentName = docName;
				// The handler draws _memoryImage, so CaptureScreen must have run before Print is
				// called.
				printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler( printDocumentCaptureScreen_PrintPage );
				// Prints in portrait. The captured bitmap is then stretched into the page's margin
				// bounds.
				printDocument1.DefaultPageSettings.Landscape = false;
				printDocument1.Print();

				// Stays empty when the owner is not a ScanDocument or the formatting throws. The
				// empty catch keeps this lookup from stopping the print-event call below.
				string guidUUIDString = "";
				try
				{
					guidUUIDString = Functions.FormatGUID( ( OwnerDocument as ScanDocument ).ScanResultMapping );
				}
				catch { };
				// Records the print event with the printer name, the document name tagged "(screen
				// capture)" and the GUID text. The call is reached only after Print returned
				// without throwing.
				VrfDataServerDllClient.startWritePrintEventThread( printDocument1.PrinterSettings.PrinterName, printDocument1.DocumentName + " (screen capture)", guidUUIDString );
			}
			catch( Exception ex )
			{
				// Any failure in the print path is only written to debug output. The user sees no
				// message.
				Debugging.DebugTranswin32( "Printing error: " + ex.ToString() );
			}
			finally
			{
				BasicFunctions.SetBackPrintLanguageSetting();
			}
		}


		/// <summary>
		/// Draws a single page. The title starts at x equal to half the margin width and 40 units
		/// above the top margin, clamped at 0: a top margin of 100 gives y 60, and one of 20 gives
		/// y 0. The snapshot is then drawn scaled to fill the margin rectangle exactly, without
		/// keeping its aspect ratio.
		/// </summary>
		private void printDocumentCaptureScreen_PrintPage( object sender, System.Drawing.Printing.PrintPageEventArgs e )
		{
			// equal to DocumentName of the printDocument1.DocumentName
			string docName = OwnerDocument.Title;
			// Same suffix rule as PrintCaptureScreen, so the printed title matches the document
			// name.
			if( !docName.EndsWith( ".tws" ) )
				docName += ".tws";

			// --- draw DocumentName
			e.Graphics.DrawString( docName, new System.Drawing.Font( "Arial", 14 ), 
				System.Drawing.Brushes.Black, e.MarginBounds.Width / 2, Math.Max( e.MarginBounds.Top - 40, 0 ) );

			// --- print image (with fit behavoir: StretchImage)
			e.Graphics.DrawImage( _memoryImage, 
				e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height );
		}


		/// <summary>
		/// Copies what the control's window currently shows into a new bitmap the size of the
		/// control, using a GDI block transfer from the window's device context. Only the
		/// ClientRectangle area is copied. PrintCaptureScreen calls Refresh first so the window is
		/// fully drawn before the copy.
		/// </summary>
		private void CaptureScreen( Control usercontrol )
		{
			// create a graphics object for the display
			Graphics myGraphics = usercontrol.CreateGraphics();

			// get the size of the client area of the screen
			Size s = usercontrol.Size;

			// create a bitmap object to hold the screenshot
			_memoryImage = new Bitmap( s.Width, s.Height, myGraphics );

			// create a graphics object from the bitmap
			Graphics memoryGraphics = Graphics.FromImage( _memoryImage );

			// get the device context for the screen
			IntPtr dcDisplay = myGraphics.GetHdc();

			// get the device context for the bitmap
			IntPtr dcMem = memoryGraphics.GetHdc();

			// do a bitblt from the screen to the bitmap (SRCCOPY)
			NativeMethods.BitBlt( dcMem, 0, 0, usercontrol.ClientRectangle.Width, usercontrol.ClientRectangle.Height,
				dcDisplay, 0, 0, 0x00CC0020 );

			// release the device contexts
			myGraphics.ReleaseHdc( dcDisplay );
			// Both device contexts are released before the screen Graphics is disposed. A Graphics
			// object cannot be used normally while its HDC is held.
			memoryGraphics.ReleaseHdc( dcMem );

			// release the screen graphics object
			myGraphics.Dispose();
		}

		#endregion

		#endregion

		#region #### event handlers ####

		/// <summary>
		/// The control stays hidden while the report is built and is shown at the end. The first
		/// two guards return before that point when the owner is missing or not a ScanDocument.
		/// </summary>
		private void HTMLView_Load( object sender, EventArgs e )
		{
			// deactivate designer-dummy display
			Hide();

			if( OwnerDocument == null )
				return;
			if( !( OwnerDocument is ScanDocument ) )
				return;
			ScanDocument scan = OwnerDocument as ScanDocument;
			labelCaption.Text = scan.Title;
			// Without a DOCUMENT/SYMBOLRESULT node no HTML is assigned, and only the caption is
			// updated.
			XmlNode symNode = scan.XmlResult.DocumentElement.SelectSingleNode( "DOCUMENT/SYMBOLRESULT" );
			if( symNode != null )
			{
				// Default divisors used when VALUEBASES is absent. Readings are stored as scaled
				// integers and divided down for display; integer division truncates, so a grade of
				// 35 with divisor 10 shows as 3.
				int grade_factor = 10;
				int reflexion_factor = 2;
				int metric_factor = 1000;

				XmlNode valueBaseNode = symNode.SelectSingleNode( "VALUEBASES" );
				if( valueBaseNode != null )
				{
					// These parses sit outside any try. A missing or non-numeric attribute makes
					// the exception leave the Load handler. A divisor of zero makes each later row
					// that divides by it throw, and that row's own catch drops it.
					grade_factor = int.Parse( valueBaseNode.Attributes[ "GRADE" ].Value );
					reflexion_factor = int.Parse( valueBaseNode.Attributes[ "REFLEXION" ].Value );
					metric_factor = int.Parse( valueBaseNode.Attributes[ "METRIC" ].Value );
				}

				StringBuilder buffer = new StringBuilder();
				XmlNode node;
				// Shared column percentages. Each table writes the slots it needs before adding
				// rows; at most four slots are used.
				int[] colWidths = { 0, 0, 0, 0, 0 };
				int val;
				int p;
				int min, max, norm;
				string labelText;
				string messageText;
				int i;
				bool error;
				float valFF;

				// <html>
				Text = "ReportScan";
				buffer.Append( "<html>\r" );

				{
					// --- prepare html-head
					buffer.Append( "<head>\r<title>" + Text + "</title>\r</head>\r" );

					// --- start html-body
					buffer.Append( "<body>\r" );
					// Catches whatever the per-section catches do not, such as a failed parse in
					// the header section. The remaining report is replaced by a localized notice,
					// but the closing body and html tags are still appended.
					try
					{
						buffer.Append( BeginParagraph() );

						// First paragraph: company name, product name and version taken from the
						// running application's assembly information.
						buffer.Append( Application.CompanyName + " " + Application.ProductName + " Version: " + Application.ProductVersion + "<br/>\r" );

						buffer.Append( EndParagraph() );
						buffer.Append( BeginParagraph() );

						buffer.Append( "Example Instruments Ltd<br/>Sample Street 1<br/>12345 Sampletown<br/>\r" );

						buffer.Append( EndParagraph() );


						// --- SCAN/HEADER

						XmlNode s = symNode.SelectSingleNode( "SCAN/HEADER" );
						// The header block appears only when SCAN/HEADER exists. Its attributes
						// are read without per-row guards, so one missing attribute aborts the
						// rest of the report through the outer catch.
						if( s != null )
						{
							buffer.Append( BeginTable( "70%" ) );
							colWidths[ 0 ] = 60;
							colWidths[ 1 ] = 40;

							// APERTURE is in mil and is converted with 0.0254 mm per mil. For
							// example, 6 gives "6 mil, 0.152 mm" using the three-decimal format.
							val = int.Parse( s.Attributes[ "APERTURE" ].Value );
							float aperture = val * 0.0254f;
							labelText = "Aperture:";
							// labelText holds the English default and is passed by reference so
							// the localizer can replace it. The same pattern is used for every
							// label in the report.
							Localizator.Translate( "SymbolResult.Text.Aperture", ref labelText );
							buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + " mil, " + aperture.ToString( "F3" ) + " mm", colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

							// The wavelength comes from the XML and is HTML-encoded because cell
							// text is inserted as raw markup.
							labelText = "Kind of Light:";
							Localizator.Translate( "SymbolResult.Text.Light", ref labelText );
							buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( System.Net.WebUtility.HtmlEncode( s.Attributes[ "WAVELENGTH" ].Value ) + " nm", colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

							labelText = "Unit:";
							Localizator.Translate( "SymbolResult.Text.LengthUnit", ref labelText );
							buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( "Micrometer[µm]", colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

							labelText = "Ordernumber:";
							Localizator.Translate( "SymbolResult.Text.Ordernumber", ref labelText );
							buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( "-", colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

							// Date and time labels are used without an extra colon, unlike the
							// other rows.
							labelText = "Date:";
							Localizator.Translate( "SymbolResult.Text.MeasureDate", ref labelText );
							buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText, colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( System.Net.WebUtility.HtmlEncode( s.Attributes[ "DATE" ].Value ), colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );
							labelText = "Time:";
							Localizator.Translate( "SymbolResult.Text.MeasureTime", ref labelText );
							buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText, colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( System.Net.WebUtility.HtmlEncode( s.Attributes[ "TIME" ].Value ), colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

							buffer.Append( EndTable() );
							buffer.Append( "<br/>\r" );
						}

						// --- DECODE

						node = symNode.SelectSingleNode( "DECODE" );
						// Symbology and human-readable content are taken from the first child of
						// each sub-node and HTML-encoded. A missing sub-node throws, and the empty
						// catch skips the rest of this section.
						if( node != null )
						{
							try
							{
								buffer.Append( BeginTable( "70%" ) );
								colWidths[ 0 ] = 60;
								colWidths[ 1 ] = 40;

								labelText = "Symbology:";
								Localizator.Translate( "SymbolResult.Text.Symbology", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( System.Net.WebUtility.HtmlEncode( node.SelectSingleNode( "SYMBOLOGY" ).FirstChild.Value ), colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

								labelText = "Code Content (HR):";
								Localizator.Translate( "SymbolResult.Text.CodeContentHR", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( System.Net.WebUtility.HtmlEncode( node.SelectSingleNode( "HUMANREAD" ).FirstChild.Value ), colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

								buffer.Append( EndTable() );
								buffer.Append( "<br/>\r" );
							}
							catch( Exception )
							{
							}
						}


						// --- GRADE

						node = symNode.SelectSingleNode( "GRADE" );
						// The norm string is placed, encoded, in its own paragraph. A missing
						// NORMSTRING attribute drops the paragraph silently.
						if( node != null )
						{
							try
							{
								buffer.Append( BeginParagraph() );
								buffer.Append( System.Net.WebUtility.HtmlEncode( node.Attributes[ "NORMSTRING" ].Value ) );
								buffer.Append( EndParagraph() );
							}
							catch( Exception )
							{
							}
						}


						// --- STATUS

						node = symNode.SelectSingleNode( "STATUS" );
						if( node != null )
						{
							try
							{
								buffer.Append( BeginTable( "70%" ) );
								colWidths[ 0 ] = 60;
								colWidths[ 1 ] = 40;

								labelText = "Symbol";
								Localizator.Translate( "SymbolResult.Text.Symbol", ref labelText );

								// Maps LIGHT to a status text: 0 means no decode, 1 good, 2
								// warning, and any other value error. The "<unknown>" default
								// remains only if the chosen translation leaves it unchanged.
								int light = int.Parse( node.Attributes[ "LIGHT" ].Value );
								messageText = "<unknown>";
								if( light == 0 )
									Localizator.Translate( "SymbolResult.Text.SymbolNoDecode", ref messageText );
								else if( light == 1 )
									Localizator.Translate( "SymbolResult.Text.SymbolGood", ref messageText );
								else if( light == 2 )
									Localizator.Translate( "SymbolResult.Text.SymbolWarning", ref messageText );
								else
									Localizator.Translate( "SymbolResult.Text.SymbolError", ref messageText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( messageText, colWidths[ 1 ], TableItem.TextAlign.left ),
								}, false ) );

								buffer.Append( EndTable() );
								buffer.Append( "<br/>\r" );
							}
							catch( Exception )
							{
							}
						}


						// --- List of errors

						{
							// Makes two passes over the same messages, errors first and then
							// warnings. Each list writes its heading and opens its paragraph only
							// when its first entry appears, and closes the paragraph only if at
							// least one entry was written.
							string errTitle = "";
							int countError = 0, countWarning = 0;

							// The node count sets the loop bound, but each message is looked up by
							// its IDX attribute from 0 to Count-1. With three messages numbered 0,
							// 1 and 5, index 2 finds nothing and IDX 5 is never listed. With a
							// duplicated IDX, only the first match is used.
							XmlNodeList messageList = symNode.SelectNodes( "ERRORMESSAGE/ERRMSG" );
							if( messageList.Count > 0 )
							{
								// --- list errors
								for( i = 0; i < messageList.Count; i++ )
								{
									try
									{
										XmlNode errMsgIndexNode = symNode.SelectSingleNode( "ERRORMESSAGE/ERRMSG[@IDX=\"" + i.ToString() + "\"]" );
										if( errMsgIndexNode != null )
										{
											// IsWarning decides which pass lists the message.
											// MessageID builds the localization key, so ID 12 is
											// looked up as "SymbolResult.ErrorMsg.12", falling
											// back to "#Unknown ErrorText#".
											Verifier.SymbolResult.ErrorMessage message = new Verifier.SymbolResult.ErrorMessage( errMsgIndexNode );
											if( !message.IsWarning )
											{
												if( countError == 0 )
												{
													buffer.Append( BeginParagraph() );
													errTitle = "List of Errors";
													Localizator.Translate( "SymbolResult.Text.ListOfErrors", ref errTitle );
													buffer.Append( errTitle + ":" );
													buffer.Append( "<br/>\r" );
												}

												messageText = "#Unknown ErrorText#";
												Localizator.Translate( "SymbolResult.ErrorMsg." + message.MessageID.ToString(), ref messageText );
												// HTML collapses the two leading spaces into one
												// when rendered.
												buffer.Append( "  " + messageText );
												buffer.Append( "<br/>\r" );

												countError++;
											}
										}
									}
									catch( Exception )
									{
									}
								}

								// --- end listing of the errors
								if( countError > 0 )
								{
									buffer.Append( EndParagraph() );
									buffer.Append( "<br/>\r" );
								}

								// --- list warnings
								for( i = 0; i < messageList.Count; i++ )
								{
									try
									{
										XmlNode errMsgIndexNode = symNode.SelectSingleNode( "ERRORMESSAGE/ERRMSG[@IDX=\"" + i.ToString() + "\"]" );
										if( errMsgIndexNode != null )
										{
											// Same lookup as the error pass. Here only messages
											// flagged as warnings are written.
											Verifier.SymbolResult.ErrorMessage message = new Verifier.SymbolResult.ErrorMessage( errMsgIndexNode );
											if( message.IsWarning )
											{
												if( countWarning == 0 )
												{
													buffer.Append( BeginParagraph() );
													errTitle = "List of warnings";
													Localizator.Translate( "SymbolResult.Text.ListOfWarnings", ref errTitle );
													buffer.Append( errTitle + ":" );
													buffer.Append( "<br/>\r" );
												}

												messageText = "#Unknown ErrorText#";
												Localizator.Translate( "SymbolResult.ErrorMsg." + message.MessageID.ToString(), ref messageText );
												buffer.Append( "  " + messageText );
												buffer.Append( "<br/>\r" );

												countWarning++;
											}
										}
									}
									catch( Exception )
									{
									}
								}

								// --- end list for message
								if( countWarning > 0 )
								{
									buffer.Append( EndParagraph() );
									buffer.Append( "<br/>\r" );
								}
							}
						}

						// --- grading section A: part 1

						buffer.Append( BeginTable( "70%" ) );
						colWidths[ 0 ] = 60;
						colWidths[ 1 ] = 30;
						colWidths[ 2 ] = 10;

						node = symNode.SelectSingleNode( "GRADE" );
						if( node != null )
						{
							try
							{
								// NOMINAL is shown as stored, while ACTUAL on the next row is
								// divided by grade_factor. With an ACTUAL of 40 and a factor of
								// 10, the row shows 4.
								p = int.Parse( node.Attributes[ "NOMINAL" ].Value );
								labelText = "Selected Grade:";
								Localizator.Translate( "SymbolResult.Text.SelectedGrade", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( " ", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, false ) );
							}
							catch( Exception ) { }
							try
							{
								p = int.Parse( node.Attributes[ "ACTUAL" ].Value ) / grade_factor;
								labelText = "Scan Reflectance Profile:";
								Localizator.Translate( "SymbolResult.Text.ScanReflectanceProfile", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( " ", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, false ) );
							}
							catch( Exception ) { }
						}

						buffer.Append( EndTable() );
						buffer.Append( "<br/>\r" );

						// --- grading section A: part 2

						buffer.Append( BeginTable( "70%" ) );
						colWidths[ 0 ] = 60;
						colWidths[ 1 ] = 30;
						colWidths[ 2 ] = 10;

						node = symNode.SelectSingleNode( "DECODE" );
						if( node != null )
						{
							try
							{
								// The decode grade is divided by grade_factor like the other
								// grades. Its middle cell is left blank because no measured value
								// exists.
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								labelText = "Decode:";
								Localizator.Translate( "SymbolResult.Text.Decode", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( " ", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, false ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "EC" );
						if( node != null )
						{
							try
							{
								// The contrast value is divided by reflexion_factor, so 130 with
								// factor 2 shows 65%. The row turns red when TOLMASK AND TOLSTATUS
								// share a bit: mask 4 with status 6 gives 4 (red), and mask 1 with
								// status 6 gives 0 (black).
								val = int.Parse( node.Attributes[ "VAL" ].Value ) / reflexion_factor;
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Edgecontrast:";
								Localizator.Translate( "SymbolResult.Text.Edgecontrast", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "SC" );
						if( node != null )
						{
							try
							{
								val = int.Parse( node.Attributes[ "VAL" ].Value ) / reflexion_factor;
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Symbolcontrast:";
								Localizator.Translate( "SymbolResult.Text.Symbolcontrast", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "MOD" );
						if( node != null )
						{
							try
							{
								// Modulation, Rmin/Rmax, defect and decodability values are shown
								// without dividing by reflexion_factor. Only the contrast values
								// on the two rows above are divided.
								val = int.Parse( node.Attributes[ "VAL" ].Value );
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Modulation:";
								Localizator.Translate( "SymbolResult.Text.Modulation", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "RMIN" );
						if( node != null )
						{
							try
							{
								val = int.Parse( node.Attributes[ "VAL" ].Value );
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Rmin/Rmax:";
								Localizator.Translate( "SymbolResult.Text.RminRmax", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
									{
										new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
										new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
										new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "DEFECT" );
						if( node != null )
						{
							try
							{
								val = int.Parse( node.Attributes[ "VAL" ].Value );
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Defect:";
								Localizator.Translate( "SymbolResult.Text.Defect", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "DECODABILITY" );
						if( node != null )
						{
							try
							{
								val = int.Parse( node.Attributes[ "VAL" ].Value );
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Decodability:";
								Localizator.Translate( "SymbolResult.Text.Decodability", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						buffer.Append( EndTable() );
						buffer.Append( "<br/>\r" );

						// --- grading section B

						buffer.Append( BeginTable( "70%" ) );
						colWidths[ 0 ] = 60;
						colWidths[ 1 ] = 30;
						colWidths[ 2 ] = 10;

						node = symNode.SelectSingleNode( "PRINTGROWTH" );
						if( node != null )
						{
							try
							{
								// Bar deviation follows the same VAL, GRADE and tolerance-bit
								// pattern, in a table of its own.
								val = int.Parse( node.Attributes[ "VAL" ].Value );
								p = int.Parse( node.Attributes[ "GRADE" ].Value ) / grade_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Bar Deviation:";
								Localizator.Translate( "SymbolResult.Text.BarDeviation", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( p.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						buffer.Append( EndTable() );
						buffer.Append( "<br/>\r" );

						// --- grading section C: part 1

						buffer.Append( BeginTable( "70%" ) );
						// Three columns of 50/25/25 for the IXRORIO rows and their bright and dark
						// sub-values.
						colWidths[ 0 ] = 50;
						colWidths[ 1 ] = 25;
						colWidths[ 2 ] = 25;

						node = symNode.SelectSingleNode( "IXRORIO_SC" );
						if( node != null )
						{
							try
							{
								// IXRORIO values are stored as hundredths and parsed with
								// ResultNode.Culture, independent of the UI culture. A raw 85
								// shows as 0.85. The displayed text then uses the current culture.
								float val2 = float.Parse( node.Attributes[ "VAL" ].Value, ResultNode.Culture ) / 100f;
								// The minimum norm uses the same hundredths scale and culture as
								// the value above it.
								float normMin = float.Parse( node.SelectSingleNode( "NORM" ).Attributes[ "ERRMIN" ].Value, ResultNode.Culture ) / 100f;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "IXRORIO(SC):";
								Localizator.Translate( "SymbolResult.Text.PCSSC", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val2.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( "min " + normMin.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
							try
							{
								// Each of the three rows here has its own try, so a missing RS or
								// RB sub-node drops only that row. The bright value is compared
								// against a minimum from NORM ERRMIN, and both are divided by
								// reflexion_factor.
								XmlNode n = node.SelectSingleNode( "RS" );
								val = int.Parse( n.Attributes[ "VAL" ].Value ) / reflexion_factor;
								p = int.Parse( n.SelectSingleNode( "NORM" ).Attributes[ "ERRMIN" ].Value ) / reflexion_factor;
								error = ( int.Parse( n.Attributes[ "TOLMASK" ].Value ) & int.Parse( n.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "BrightValue:";
								Localizator.Translate( "SymbolResult.Text.BrightValue", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( "min " + p.ToString() + "%", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
							try
							{
								XmlNode n = node.SelectSingleNode( "RB" );
								val = int.Parse( n.Attributes[ "VAL" ].Value ) / reflexion_factor;
								// The dark value uses NORM ERRMAX and is labeled as a maximum,
								// unlike the bright value's minimum.
								norm = int.Parse( n.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / reflexion_factor;
								error = ( int.Parse( n.Attributes[ "TOLMASK" ].Value ) & int.Parse( n.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "DarkValue:";
								Localizator.Translate( "SymbolResult.Text.DarkValue", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( "max " + norm.ToString() + "%", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}
						// Same three-row layout as IXRORIO_SC, read from the IXRORIO_EC node.
						node = symNode.SelectSingleNode( "IXRORIO_EC" );
						if( node != null )
						{
							try
							{
								float val2 = float.Parse( node.Attributes[ "VAL" ].Value, ResultNode.Culture ) / 100f;
								float normMin = float.Parse( node.SelectSingleNode( "NORM" ).Attributes[ "ERRMIN" ].Value, ResultNode.Culture ) / 100f;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "IXRORIO(EC):";
								Localizator.Translate( "SymbolResult.Text.PCSEC", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val2.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( "min " + normMin.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
							try
							{
								XmlNode n = node.SelectSingleNode( "RS" );
								val = int.Parse( n.Attributes[ "VAL" ].Value ) / reflexion_factor;
								p = int.Parse( n.SelectSingleNode( "NORM" ).Attributes[ "ERRMIN" ].Value ) / reflexion_factor;
								error = ( int.Parse( n.Attributes[ "TOLMASK" ].Value ) & int.Parse( n.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "BrightValue:";
								Localizator.Translate( "SymbolResult.Text.BrightValue", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( "min " + p.ToString() + "%", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
							try
							{
								XmlNode n = node.SelectSingleNode( "RB" );
								val = int.Parse( n.Attributes[ "VAL" ].Value ) / reflexion_factor;
								norm = int.Parse( n.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / reflexion_factor;
								error = ( int.Parse( n.Attributes[ "TOLMASK" ].Value ) & int.Parse( n.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "DarkValue:";
								Localizator.Translate( "SymbolResult.Text.DarkValue", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( "max " + norm.ToString() + "%", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						buffer.Append( EndTable() );
						buffer.Append( "<br/>\r" );

						// --- grading section C: part 2

						buffer.Append( BeginTable( "70%" ) );
						// Four columns of 40/15/15/30: label, minimum, maximum and tolerance.
						colWidths[ 0 ] = 40;
						colWidths[ 1 ] = 15;
						colWidths[ 2 ] = 15;
						colWidths[ 3 ] = 30;

						node = symNode.SelectSingleNode( "BAR" );
						if( node != null )
						{
							try
							{
								// MIN and MAX are divided by metric_factor and truncated, so
								// 254700 shows as 254. The tolerance column takes NORM ERRMAX with
								// the same scaling; a missing NORM throws and drops the whole row.
								min = int.Parse( node.Attributes[ "MIN" ].Value ) / metric_factor;
								max = int.Parse( node.Attributes[ "MAX" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Bar:";
								Localizator.Translate( "SymbolResult.Text.Bar", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( min.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( max.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									new TableItem( "max ± " + ( int.Parse(
										node.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / metric_factor ).ToString() + " µm", colWidths[ 3 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "SPACE" );
						if( node != null )
						{
							try
							{
								min = int.Parse( node.Attributes[ "MIN" ].Value ) / metric_factor;
								max = int.Parse( node.Attributes[ "MAX" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Space:";
								Localizator.Translate( "SymbolResult.Text.Space", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( min.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( max.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									new TableItem( "max ± " + ( int.Parse( 
										node.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / metric_factor ).ToString() + " µm", colWidths[ 3 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "EVALUE" );
						if( node != null )
						{
							try
							{
								min = int.Parse( node.Attributes[ "MIN" ].Value ) / metric_factor;
								max = int.Parse( node.Attributes[ "MAX" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "E-Value:";
								Localizator.Translate( "SymbolResult.Text.EValue", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( min.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( max.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									new TableItem( "max ± " + ( int.Parse( 
										node.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / metric_factor ).ToString() + " µm", colWidths[ 3 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "PVALUE" );
						if( node != null )
						{
							try
							{
								min = int.Parse( node.Attributes[ "MIN" ].Value ) / metric_factor;
								max = int.Parse( node.Attributes[ "MAX" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "P-Value:";
								Localizator.Translate( "SymbolResult.Text.PValue", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( min.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( max.ToString(), colWidths[ 2 ], TableItem.TextAlign.right ),
									new TableItem( "max ± " + ( int.Parse( 
										node.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / metric_factor ).ToString() + " µm", colWidths[ 3 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						// This table is followed directly by the next one, with no break in
						// between.
						buffer.Append( EndTable() );

						// --- TABLE

						buffer.Append( BeginTable( "70%" ) );
						// Three columns of 55/15/30. The third cell of each row is left blank.
						colWidths[ 0 ] = 55;
						colWidths[ 1 ] = 15;
						colWidths[ 2 ] = 30;

						node = symNode.SelectSingleNode( "MEAN" );
						if( node != null )
						{
							try
							{
								// Integer values divided by metric_factor. With the default 1000,
								// a stored 1500 shows as 1.
								val = int.Parse( node.Attributes[ "VAL" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Mean:";
								Localizator.Translate( "SymbolResult.Text.Mean", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( " ", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "ZMODULE" );
						if( node != null )
						{
							try
							{
								val = int.Parse( node.Attributes[ "VAL" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Z-Module:";
								Localizator.Translate( "SymbolResult.Text.ZModule", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( " ", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "SIZE" );
						if( node != null )
						{
							try
							{
								val = int.Parse( node.Attributes[ "VAL" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Size:";
								Localizator.Translate( "SymbolResult.Text.Size", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( val.ToString() + "%", colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( " ", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "MAGFAC" );
						if( node != null )
						{
							try
							{
								// Parsed as float with ResultNode.Culture, so the division by
								// metric_factor keeps decimals: 985 shows as 0.985. ToString then
								// formats it in the current culture.
								float valDouble = float.Parse( node.Attributes[ "VAL" ].Value, ResultNode.Culture ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "MF:";
								Localizator.Translate( "SymbolResult.Text.MagnificationFactor", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( valDouble.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( " ", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "CPI" );
						if( node != null )
						{
							try
							{
								valFF = float.Parse( node.Attributes[ "VAL" ].Value, ResultNode.Culture ) / metric_factor;
								// The norm is parsed and scaled, but the row shows only the
								// measured value and a blank third cell.
								norm = int.Parse( node.SelectSingleNode( "NORM" ).Attributes[ "ERRMAX" ].Value ) / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Chars per Inch:";
								Localizator.Translate( "SymbolResult.Text.CharsPerInch", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( valFF.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( " ", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						node = symNode.SelectSingleNode( "RATIO" );
						if( node != null )
						{
							try
							{
								// Divided by metric_factor twice. With the default, 2500000 shows
								// as 2.5.
								valFF = float.Parse( node.Attributes[ "VAL" ].Value, ResultNode.Culture ) / metric_factor / metric_factor;
								error = ( int.Parse( node.Attributes[ "TOLMASK" ].Value ) & int.Parse( node.Attributes[ "TOLSTATUS" ].Value ) ) != 0;
								labelText = "Ratio:";
								Localizator.Translate( "SymbolResult.Text.Ratio", ref labelText );
								buffer.Append( AddTableRow( new TableItem[]
								{
									new TableItem( labelText + ":", colWidths[ 0 ], TableItem.TextAlign.left ),
									new TableItem( valFF.ToString(), colWidths[ 1 ], TableItem.TextAlign.right ),
									new TableItem( " ", colWidths[ 2 ], TableItem.TextAlign.right ),
								}, error ) );
							}
							catch( Exception ) { }
						}

						buffer.Append( EndTable() );
						buffer.Append( "<br/>\r" );

						// --- spacer
						buffer.Append( BeginTable( "70%" ) );
						buffer.Append( EndTable() );
						buffer.Append( "<br/>\r" );
					}
					catch
					{
						// Replaces everything after the failing point with a single localized
						// notice. The text already in the buffer is kept.
						labelText = "Inconsitent HTML-Sequence";
						Localizator.Translate( "SymbolResult.Text.InconsitentHTMLSequence", ref labelText );
						buffer.Append( labelText );
					}
					buffer.Append( "</body>" );
				}
				buffer.Append( "</html>" );
				// The whole document is handed to the browser in one assignment, after the buffer
				// is complete.
				browser.DocumentText = buffer.ToString();
			}

			// finally show dialog
			Show();
		}

		#region HTMLView_Paint()

		/// <summary>
		/// Keeps the Graphics from the latest Paint event in _paintedGraphics.
		/// </summary>
		private void HTMLView_Paint( object sender, PaintEventArgs e )
		{
			_paintedGraphics = e.Graphics;
		}

		#endregion

		#endregion

		#region #### interface IView ####

		#region ToText()

		/// <summary>
		/// IView text export. This view returns an empty string instead of report text.
		/// </summary>
		public string ToText()
		{
			return string.Empty;
		}

		#endregion

		#endregion

		#region #### designer ####

		/// <summary>
		/// Disposes the designer container when disposing explicitly, then lets the base class
		/// release the control and its children.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places the caption at the top and the browser below it, anchored on all four sides so it
		/// resizes with the control. Navigation, drag-and-drop, the context menu and browser
		/// shortcuts are disabled, so the report cannot be replaced from inside the browser.
		/// </summary>
		private void InitializeComponent()
		{
			this.browser = new System.Windows.Forms.WebBrowser();
			this.labelCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.AllowNavigation = false;
			this.browser.AllowWebBrowserDrop = false;
			this.browser.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.browser.IsWebBrowserContextMenuEnabled = false;
			this.browser.Location = new System.Drawing.Point( 3, 33 );
			this.browser.MinimumSize = new System.Drawing.Size( 20, 20 );
			this.browser.Name = "browser";
			this.browser.Size = new System.Drawing.Size( 650, 476 );
			this.browser.TabIndex = 1;
			this.browser.WebBrowserShortcutsEnabled = false;
			// 
			// labelCaption
			// 
			this.labelCaption.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelCaption.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelCaption.Location = new System.Drawing.Point( 3, 3 );
			this.labelCaption.Margin = new System.Windows.Forms.Padding( 3 );
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size( 650, 24 );
			this.labelCaption.TabIndex = 0;
			this.labelCaption.Text = "##";
			// 
			// HTMLView
			// 
			this.Controls.Add( this.labelCaption );
			this.Controls.Add( this.browser );
			this.Name = "HTMLView";
			this.Size = new System.Drawing.Size( 656, 512 );
			this.Load += new System.EventHandler( this.HTMLView_Load );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.HTMLView_Paint );
			this.ResumeLayout( false );
		}

		#endregion

		#region #### internal classes ####

		/// <summary>
		/// Describes one cell for the array overload of AddTableRow: its raw HTML text, its width
		/// as a percent of the table, and its horizontal alignment.
		/// </summary>
		internal class TableItem
		{
			private string _text;
			private int _percent;
			private TextAlign _align;

			public string Text { get { return _text; } set { _text = value; } }
			public int Percent { get { return _percent; } set { _percent = value; } }
			public TextAlign Align { get { return _align; } set { _align = value; } }
			/// <summary>
			/// The member names are written directly into the align attribute. They are lower case
			/// so they match the HTML alignment values, for example align="right".
			/// </summary>
			public enum TextAlign { left, justify, center, right }

			/// <summary>
			/// Stores the three values unchanged. The text is not encoded here, so callers encode
			/// any data-derived content beforehand.
			/// </summary>
			public TableItem( string text, int percent, TextAlign align )
			{
				_text = text;
				_percent = percent;
				_align = align;
			}
		}

		#endregion

	}
}
