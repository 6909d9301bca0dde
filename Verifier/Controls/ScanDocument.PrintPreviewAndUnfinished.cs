/*
 * Handles print preview, capture-screen printing, closing off unfinished measurements, reading
 * decoded symbol content, and creating a scan document from a saved XML file. Print requests go to
 * the current view when it implements IViewPrint. Otherwise a text view that fits the result's
 * measure type is built on first use, cached in a field, shown briefly for its preview, and the
 * earlier view is then restored. CreateDocument is a static factory with these steps: check RAM,
 * arguments and the open-document limit; load the file; handle a file or result ID that is already
 * open; place the document under a device document and a chain of group documents that mirrors its
 * folder under DataPath; pick a first view from user configuration; register it with the manager;
 * create its child documents. SearchUnfinishedDocument walks group documents recursively to find a
 * scan document whose unfinished data type matches the measure type in an incoming XML result.
 */
namespace Verifier.Controls
{
	using System;
	using Ixberel.IO.Configuration;
	using System.Xml;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.IO;
	using Verifier.Device;
	using Verifier.SymbolResult;
	using System.Drawing.Printing;
	using Ixberel.IO.Localization;
	using Ixberel.VrfDataServerClient;

	/// <summary>
	/// The central class wich reads and downloads measuring data from the device
	/// </summary>
	public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
	{
		#region Implementation of IDocumentPrint



		/// <summary>
		/// Shows the print preview dialog for the current surface.
		/// </summary>
		public void ShowPrintPreviewDialog()
		{
			// A view that prints for itself takes precedence. The measure-type fallback below only
			// runs for views without IViewPrint.
			if (this._view is IViewPrint)
			{
				((this._view as IViewPrint)).ShowPrintPreviewDialog();
			}
			else
			{
				// Each branch works the same way: reuse a cached text view if it exists, otherwise
				// build one, attach it to this document and reload it before previewing. Measure
				// types not listed here, such as Multi2D, fall through and nothing is shown.
				if ( ScanResultMapping.MeasureType == MeasureTypes.Single )
				{
					// The cached views are checked before the symbology test, so once either
					// single view exists it is reused whatever the symbology.
					if(_singleTextView != null)
					{
						_singleTextView.ShowPrintPreviewDialog();
					}
					else if(_singleTextMPView != null)
					{
						_singleTextMPView.ShowPrintPreviewDialog();
					}
					else if((ScanResultMapping != null) && (ScanResultMapping.Symbology == Symbologies.MeasurementProgram))
					{
						// Unlike the other branches, this path does not record and restore the
						// previous view, so the document stays in text view after the preview.
						this._singleTextMPView = new SingleTextMPView();
						_singleTextMPView.OwnerDocument = (IDocument) this;
						_singleTextMPView.Reload();
						ChangeView(ViewTypes.Text);
						_singleTextMPView.ShowPrintPreviewDialog();
					}
					else
					{
						this._singleTextView = new SingleTextView();
						_singleTextView.OwnerDocument = (IDocument) this;
						_singleTextView.Reload();
						// The current view type is captured before switching so it can be restored
						// after the dialog closes. If it was Unknown, there was nothing to return
						// to and the document is left in text view.
						ViewTypes oldViewType = this.View.ViewType;
						ChangeView(ViewTypes.Text);
						_singleTextView.ShowPrintPreviewDialog();
						// Restoring only runs after ShowPrintPreviewDialog returns, so the text
						// view stays active while the dialog is open.
						if (oldViewType != ViewTypes.Unknown)
						{
							ChangeView(oldViewType);
						}
					}
				}
				else if(this.ScanResultMapping.MeasureType==MeasureTypes.Single2D)
				{
					if(_single2DTextView != null)
					{
						_single2DTextView.ShowPrintPreviewDialog();
					}
					else
					{
						this._single2DTextView = new Single2DTextView();
						_single2DTextView.OwnerDocument = (IDocument) this;
						_single2DTextView.Reload();
						ViewTypes oldViewType = this.View.ViewType;
						ChangeView(ViewTypes.Text);
						_single2DTextView.ShowPrintPreviewDialog();
						if (oldViewType != ViewTypes.Unknown)
						{
							ChangeView(oldViewType);
						}
					}
				
				}
				else if ( 
				         ScanResultMapping.MeasureType == MeasureTypes.Multiaverage
				         || ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
				{
					// Multiaverage and StaticModule results share one multi text view and one
					// cached field.
					if(_multiTextView != null)
					{
						_multiTextView.ShowPrintPreviewDialog();
					}
					else
					{
						this._multiTextView = new MultiTextView();
						_multiTextView.OwnerDocument = (IDocument) this;
						_multiTextView.Reload();
						ViewTypes oldViewType = this.View.ViewType;
						ChangeView(ViewTypes.Text);
						_multiTextView.ShowPrintPreviewDialog();
						if (oldViewType != ViewTypes.Unknown)
						{
							ChangeView(oldViewType);
						}
					}
				}
				else if (ScanResultMapping.MeasureType == MeasureTypes.Stacked15416)
				{
					if(_stackedTextView != null)
					{
						_stackedTextView.ShowPrintPreviewDialog();
					}
					else
					{
						this._stackedTextView = new StackedTextView();
						_stackedTextView.OwnerDocument = (IDocument) this;
						_stackedTextView.Reload();
						ViewTypes oldViewType = this.View.ViewType;
						ChangeView(ViewTypes.Text);
						if(_stackedTextView != null)
						{
							_stackedTextView.ShowPrintPreviewDialog();
						}
						if (oldViewType != ViewTypes.Unknown)
						{
							ChangeView(oldViewType);
						}
					}
				}
				else if(this.ScanResultMapping.MeasureType==MeasureTypes.CrossRowStacked)
				{
					if(_crossRowTextView != null)
					{
						_crossRowTextView.ShowPrintPreviewDialog();
					}
					else
					{
						this._crossRowTextView = new CrossRowTextView();
						_crossRowTextView.OwnerDocument = (IDocument) this;
						_crossRowTextView.Reload();
						ViewTypes oldViewType = this.View.ViewType;
						ChangeView(ViewTypes.Text);
						_crossRowTextView.ShowPrintPreviewDialog();
						if (oldViewType != ViewTypes.Unknown)
						{
							ChangeView(oldViewType);
						}
					}
				}
				else if(this.ScanResultMapping.MeasureType==MeasureTypes.Composite)
				{
					if(_compositeTextView != null)
					{
						_compositeTextView.ShowPrintPreviewDialog();
					}
					else
					{
						this._compositeTextView = new CompositeTextView();
						_compositeTextView.OwnerDocument = (IDocument) this;
						_compositeTextView.Reload();
						ViewTypes oldViewType = this.View.ViewType;
						ChangeView(ViewTypes.Text);
						_compositeTextView.ShowPrintPreviewDialog();
						if (oldViewType != ViewTypes.Unknown)
						{
							ChangeView(oldViewType);
						}
					}
				}

			}
		}
		

		/// <summary>
		/// Prints the current capturescreen.
		/// </summary>
		public void PrintCaptureScreen()
		{

			// The same precedence as the preview applies: an IViewPrint view handles the capture
			// itself.
			if (this._view is IViewPrint)
			{
				((this._view as IViewPrint)).PrintCaptureScreen();
			}
			else
			{
				// Capture printing never creates a view. It forwards only when the current view's
				// concrete type is one listed for the measure type, and otherwise prints nothing.
				switch (ScanResultMapping.MeasureType)
				{
					case MeasureTypes.Single:
						if (this._view is SingleMeasureView)
						{
							((this._view as SingleMeasureView)).PrintCaptureScreen();
						}
						else if (this._view is Single1DSimplieView)
						{
							((this._view as Single1DSimplieView)).PrintCaptureScreen();
						}
						else if (this._view is SingleMeasureMPView)
						{
							((this._view as SingleMeasureMPView)).PrintCaptureScreen();
						}
						break;
					// Multiaverage falls through to StaticModule, so both accept the same two view
					// types.
					case MeasureTypes.Multiaverage:
					case MeasureTypes.StaticModule:
						if (this._view is Multi1DMeasureView)
						{
							((this._view as Multi1DMeasureView)).PrintCaptureScreen();
						}
						else if (this._view is Single1DSimplieView)
						{
							((this._view as Single1DSimplieView)).PrintCaptureScreen();
						}
						break;
					case MeasureTypes.Stacked15416:
						// For stacked results only the simple 1D view can print a capture; the
						// text view is ignored here.
						if (this._view is Single1DSimplieView)
						{
							((this._view as Single1DSimplieView)).PrintCaptureScreen();
						}
						break;
					case MeasureTypes.Single2D:
						if (this._view is Single2DMeasureView)
						{
							((this._view as Single2DMeasureView)).PrintCaptureScreen();
						}
						else if (this._view is Single2DSimplieView)
						{
							((this._view as Single2DSimplieView)).PrintCaptureScreen();
						}
						break;
					case MeasureTypes.CrossRowStacked:
						// CrossRowStacked and Composite results only print from the simple 2D
						// view.
						if (this._view is Single2DSimplieView)
						{
							((this._view as Single2DSimplieView)).PrintCaptureScreen();
						}
						break;
					case MeasureTypes.Composite:
						if (this._view is Single2DSimplieView)
						{
							((this._view as Single2DSimplieView)).PrintCaptureScreen();
						}
						break;
				}
			}
		}

		#endregion Implementation of IDocumentPrint
		
		#region Logic
		/// <summary>
		/// Writes a temporary string into all documents which wasn't completed
		/// </summary>
		public void FinishUnfinished()
		{
			// The data type is read once, so the branches below test the value from before this
			// method reassigns DataType.
			DocumentDataTypes myDocType = DataType;
			IDevice device = null;
			try
			{
				// The owner chain may be missing, for example for a document with no device owner.
				// The device then stays null and the warning is shown without one.
				device = OwnerDocument.DeviceDocument.Device;
			}
			catch
			{
                //test device is also accepted
			}
			// Each unfinished type gives one warning and is turned into its finished counterpart,
			// for example MultiUnfinished becomes Multi. StaticModuleUnfinished and every other
			// type are left unchanged, with no message.
			if( myDocType == DocumentDataTypes.MultiUnfinished)
			{
				string msg = "Process of multiple measuring has been cancelled";
				// The English text is the fallback when no translation for the message ID is
				// found.
				msg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.StopMultipleMeasure", msg, "");
				DocumentManager.ShowErrorMessage(device, msg, MessageTypes.Warning,true);
				DataType = DocumentDataTypes.Multi;
			}
			else if( myDocType == DocumentDataTypes.StackedUnfinished)
			{
				string msg = "Process of stacked measuring has been cancelled";
				msg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.StopStackedMeasure", msg, "");
				DocumentManager.ShowErrorMessage(device, msg, MessageTypes.Warning,true);
				DataType = DocumentDataTypes.Stacked;
			}
			else if( myDocType == DocumentDataTypes.Multi2DUnfinished)
			{
				// The 2D case reuses the same message ID and text as the 1D multiple measurement.
				string msg = "Process of multiple measuring has been cancelled";
				msg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.StopMultipleMeasure", msg, "");
				DocumentManager.ShowErrorMessage(device, msg, MessageTypes.Warning,true);
				DataType = DocumentDataTypes.Multi2D;
			}
			
		}

		/// <summary>
		/// GetDecodeContentAsBytes in format 1
		/// </summary>
		/// <param name="symbolResult"></param>
		/// <param name="format"></param>
		/// <param name="bufferSize"></param>
		/// <param name="codeType">"{SymbolName}"</param>
		/// <returns></returns>
		public static byte[] GetDecodeContentAsBytesFromSymbolResult(ResultNode symbolResult, int format, ref int bufferSize, ref string codeType, ref string codeContent)
		{
			// All outputs are reset first, so every ref value has a defined value even if the
			// calls below throw.
			bufferSize = 0;
			byte[] result = null;
			codeType = "";
			codeContent = "";
			try
			{
				// Format 1 is requested. If decoding throws, the exception is only logged and the
				// method goes on with a null result.
				result = symbolResult.GetDecodeContentAsBytes(1, ref bufferSize);
			}
			catch (Exception ex)
			{
				Debugging.DebugTranswin32("Process Symbol Result -> GetDecodeContentAsBytes Exception: " + ex.ToString());
			}
			try
			{
				// With no SymbologyName, the enum name is used; for example, an empty name with
				// Symbology Code128 gives "Code128". The translation is keyed on the enum name in
				// either case. Failures here leave codeType as it was.
				codeType = String.IsNullOrEmpty(symbolResult.SymbologyName) ? symbolResult.Symbology.ToString() : symbolResult.SymbologyName;
				Localizator.Translate("Symbology.Text." + symbolResult.Symbology.ToString(), ref codeType);
			}
			catch
			{
			}
			try
			{
				// If reading HumanRead throws, codeContent stays empty and the decoded bytes are
				// still returned.
				codeContent = symbolResult.HumanRead;
			}
			catch
			{
			}
			// Callers must handle a null result when decoding failed.
			return result;

		}


		/// <summary>
		/// GetDecodeContentAsBytes in format 1
		/// </summary>
		/// <param name="format"></param>
		/// <param name="bufferSize"></param>
		/// <returns></returns>
		public byte[] GetDecodeContentAsBytes(int format, ref int bufferSize, ref string codeType, ref string codeContent)
		{
			// Instance shortcut that applies the static helper to this document's own
			// ScanResultMapping.
			return GetDecodeContentAsBytesFromSymbolResult(ScanResultMapping, format, ref bufferSize, ref codeType, ref codeContent);
		}
		#endregion
		
		/// <summary>
		/// Creates a new document from a file wich containes the xml-measuring data
		/// </summary>
		/// <param name="filename">Name of the file wich contains the XML-data</param>
		/// <param name="documentmanager">A reference to the managing class</param>
		/// <returns>An instance of a document</returns>
		public static ScanDocument CreateDocument(string filename, IDocumentManager documentmanager, IDocument ownerdocument)
		{
			string msg;
			// The RAM check comes first, so nothing is loaded or created when memory is short.
			if (VrfDataServerDllClient.isAwailableRamSpaceTooSmall() == true)
			{
				msg = "No Free Ram space to create this document. Please close some documents in document explorer, then try it again.";
				Localizator.Translate("DocumentManager.ErrorMsg.NoFreeRamForMeasurements", ref msg);
				throw new Exception(msg);
			}

			if (documentmanager == null)
			{
				throw new NullReferenceException("The documentmanager must not be null");
			}

			if (documentmanager == null)
			{
				throw new Exception("The documentmanager must be a inherited from IDocumentManager");
			}

			// A loaded scan document always needs an owner. It is used as the fallback owner and
			// as the parent of any device document created below.
			if (ownerdocument == null)
			{
				throw new NullReferenceException("An owner of a loaded scandocument cannot be null");
			}

			// The owner must be a device, group or department document; any other IDocument is
			// rejected.
			if (!(ownerdocument is IDocumentDevice)
				&& !(ownerdocument is IDocumentGroup)
				&& !(ownerdocument is IDocumentDepartment))
			{
				throw new Exception("An owner of a scandocument must be a eihter inherited from IDocumentDepartment, IDocumentDevice or IDocumentGroup");
			}

			// An empty file name is rejected before any loading.
			if (filename.Length == 0)
			{
				throw new NullReferenceException("The containing scanresult cannot be null");
			}

			// A negative count from TotalSingleScanDocuments means the open-document limit is
			// reached.
			int totalScanDocs = TotalSingleScanDocuments(documentmanager);
			if (totalScanDocs < 0)
			{
				msg = "The maximum count of opened documents exceeds.";
				Localizator.Translate("DocumentManager.ErrorMsg.MeasureExceedsMessage", ref msg);
				throw new Exception(msg);
			}

			// This static flag is cleared on every call. If the user answers Yes once to the
			// same-ID question, later matches in this loop are accepted without asking again.
			ScanDocument._openFileWithSameMeasurementID = false;

			ScanDocument result = new ScanDocument();
			if (result == null)
			{
				throw new Exception("Cannot create the scandocument for an unknown reason"); 

			}
			try
			{
				// Both flags are set before Load so the document is treated as file-based rather
				// than a new measurement while it loads.
				result.IsLoadedFromFile = true;
				result._isNewMeasure = false;
				result.Load(filename);

				result.DocumentManager = documentmanager;

				if ((result.ScanResultMapping != null) && !Verifier.Device.LicencedFeature.Contains(result.ScanResultMapping.Features, Verifier.Device.LicencedFeatures.TransWin32) &&
					!Verifier.Device.LicencedFeature.Contains(result.ScanResultMapping.Features, Verifier.Device.LicencedFeatures.TransWin32)
					&& !BasicFunctions.IsInternTranswin32()
					&& result.ScanResultMapping.SWVersion.SWVersion > new Version(1, 0, 7, 0))
				{
					throw new Exception("NoTransWin32Option");
				}

				if (result.ScanResultMapping != null)
				{

					// Any open ScanDocument with the same file name is activated instead, and the
					// method returns null. Callers must expect null when nothing new was opened.
					for (int i = 0; i < documentmanager.Documents.Count; i++)
					{
						if (documentmanager.Documents[i] is ScanDocument)
						{

							if ((documentmanager.Documents[i] as ScanDocument).FileName == result.FileName)
							{
								documentmanager.ActiveDocument = documentmanager.Documents[i];
								return null;
							}
							else if ((documentmanager.Documents[i] as ScanDocument).ScanResultMapping.ResultID == result.ScanResultMapping.ResultID)
							{
								// The same ResultID under a different file name asks the user. No
								// activates the existing document and returns null; Yes goes on
								// loading the second copy.
								if ((documentmanager.Documents[i] as ScanDocument).FileName != result.FileName)
								{
									if(! ScanDocument._openFileWithSameMeasurementID)
									{
										DialogResult myret = FlexibleMessagingBox.Show(
											Localizator.TranslateWithMessageID(
													"ScanDocument.ErrorMsg.OpenTwiceByID",
													"A document with the same ID but with a different name/titel is aready opened!", ""),
											Application.ProductName,
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Warning
											);
										if (myret == DialogResult.No)
										{
											documentmanager.ActiveDocument = documentmanager.Documents[i];
											return null;
										}
										else
										{
											ScanDocument._openFileWithSameMeasurementID = true;
										}
									}
								}
								else
								{
									documentmanager.ActiveDocument = documentmanager.Documents[i];
									return null;
								}
							}
						}
					}
				}

				// The serial number decides whether a device document is looked up or created. An
				// empty one leaves deviceDoc null.
				string serialno = "";
				if (result.ScanResultMapping!= null)
				{
					serialno = result.ScanResultMapping.SerialNumber;
				}

				IDocument deviceDoc = null;
				if (serialno.Length > 0)
				{
					bool deviceDocIsCreated = false;
					// A configured DEVICE node whose SERIALNO attribute matches is preferred; only
					// the first match is used.
					if (Configuration.Application.Xml["DEVICES"] != null)
					{
						string search = string.Format("DEVICE[@SERIALNO=\"{0}\"]", serialno);
						XmlNodeList nodes = Configuration.Application.Xml["DEVICES"].SelectNodes(search);
						if (nodes.Count > 0)
						{
							deviceDoc = documentmanager.CreateDeviceDocument(nodes[0], false, ownerdocument) as IDocument;
							deviceDocIsCreated = true;
						}
					}
					if (!deviceDocIsCreated)
					{
						// For an unknown serial number, a minimal device description holding that
						// number is built in memory, so a device document still exists to own the
						// scan.
						string buffer = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
										"<VERIFIER>" + 
										"<DEVICE NAME=\"\" MAC=\"\" SERIALNO=\"" + serialno + "\" TYPE=\"Morpheus\" FIXEDIP=\"False\" HOSTNAME=\"192.168.222.22\" IPPORT=\"10051\"/>" +
										"</VERIFIER>";
						XmlDocument BufferXmlDoc = new XmlDocument();
						BufferXmlDoc.LoadXml(buffer);
						deviceDoc = documentmanager.CreateDeviceDocument(BufferXmlDoc.DocumentElement.SelectSingleNode("DEVICE"), false, ownerdocument) as IDocument;
						deviceDocIsCreated = true;
					}
				}
				// The file's folder relative to DataPath becomes a chain of group documents. For
				// example, DataPath C:\Data and file C:\Data\A\B\x.xml give "A\B", so group A is
				// found or created under the device, then group B under A.
				string path = Path.GetFullPath(filename);
				path = Path.GetDirectoryName(path);
				string documentDir = DataPath;
				// Folders outside DataPath, or the DataPath folder itself, add no group documents.
				if (path.IndexOf(documentDir) == 0)
				{
					path = path.Replace(documentDir, "");
					path = path.Trim(Path.DirectorySeparatorChar);

					if (path.Length > 0)
					{
						string[] sDir = path.Split(Path.DirectorySeparatorChar);
						for (int iDir = 0; iDir < sDir.Length; iDir++)
						{
							bool dirNodeIsAlreadyPresent = false;
							for (int neuiDir = 0; neuiDir < deviceDoc.Documents.Count; neuiDir++)
							{
								// An existing group is reused when its title equals the folder
								// name. Otherwise a new group is created and the walk goes on
								// inside it.
								if ((deviceDoc.Documents[neuiDir] is Verifier.Controls.GroupDocument) && (deviceDoc.Documents[neuiDir].Title == sDir[iDir]))
								{
									deviceDoc = deviceDoc.Documents[neuiDir];
									dirNodeIsAlreadyPresent = true;
									break;
								}
							}

							if (!dirNodeIsAlreadyPresent)
							{
								deviceDoc = Verifier.Controls.GroupDocument.CreateDocument(sDir[iDir], documentDir, documentmanager, deviceDoc);
							}
						}
					}
				}

				// Without a device or group document, the caller's owner document becomes the
				// parent.
				if (deviceDoc != null)
				{
					result.OwnerDocument = deviceDoc;
				}
				else
				{
					result.OwnerDocument = ownerdocument;
				}
				// DocumentManager is assigned again after the owner changes, before GenerateTitle
				// builds the title from the final placement.
				result.DocumentManager = documentmanager;
				result.GenerateTitle();
			}
			catch (Exception initex)
			{
				// Every loading error is rethrown as a plain Exception with a localized message.
				// The full original exception goes only to the debug log.
				string msgInit = "";
				if (initex.Message.Length > 0)
				{
					if (initex.Message.CompareTo("NoTransWin32Option") == 0)
					{
						msgInit = "Measuring report for manufacturer purposes\n";
						msgInit += "Please enable TransWin32 license on your verifier.";
						Localizator.Translate("ScanDocument.ErrorMsg.InitFailedFeatureTW32", ref msgInit);
					}
					else
					{
						msgInit = "Initialization of the document was failed";
						Localizator.Translate("ScanDocument.ErrorMsg.InitFailed", ref msgInit);
						string exceptionMsg = BasicFunctions.GetExeptionMsg(initex.Message);
						msgInit = msgInit + "\n" + exceptionMsg;
					}
				}
				else
				{
					msgInit = "Initialization for the document failed by an unknown reason!";
					Localizator.Translate("ScanDocument.ErrorMsg.InitFailedUnknown", ref msgInit);
				}
				Debugging.DebugTranswin32(initex.ToString());
				throw new Exception(msgInit);
			}
			try
			{
				MeasureTypes mt = result.ScanResultMapping.MeasureType;
				// SimpleGraphic is the default. Each configuration read below sits in its own try,
				// so a missing VIEW node or attribute keeps the previous choice.
				ViewTypes viewTypeIfNotDefined = ViewTypes.SimpleGraphic;

				if (mt == MeasureTypes.Single || mt == MeasureTypes.Single2D)
				{
					// The Difference view is only chosen when the result holds a difference node.
					// The DIFFERENCEVIEW setting can then override it.
					if (result.ScanResultMapping.Difference != null)
					{
						//The viewtyp difference is only allowed with an existing difference-node!
						viewTypeIfNotDefined = ViewTypes.Difference;
						try
						{
							viewTypeIfNotDefined = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["DIFFERENCEVIEW"].Value);
						}
						catch (Exception)
						{
						}
					}
					else
					{
						try
						{
							viewTypeIfNotDefined = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEVIEW"].Value);
						}
						catch (Exception)
						{
						}
					}

					if (mt == MeasureTypes.Single)
					{
						// When more 1D graphic controls exist than the allowed maximum, a single
						// 1D result is forced to SimpleGraphic whatever the setting says.
						if (ReflectanceGraphics.Total1DGraficControl > ReflectanceGraphics.Max1DGraficControl)
						{
							viewTypeIfNotDefined = ViewTypes.SimpleGraphic;
						}

					}
				}
				else if (mt == MeasureTypes.Multiaverage || mt == MeasureTypes.StaticModule)
				{
					try
					{
						viewTypeIfNotDefined = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEVIEW"].Value);
					}
					catch (Exception)
					{
					}
				}
				else if (mt == MeasureTypes.Stacked15416)
				{
					try
					{
						viewTypeIfNotDefined = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEVIEW"].Value);
					}
					catch (Exception)
					{
					}

					// Stacked results only allow SimpleGraphic or Text. For example, a configured
					// Difference view becomes Text.
					if (viewTypeIfNotDefined != ViewTypes.SimpleGraphic)
					{
						viewTypeIfNotDefined = ViewTypes.Text;
					}
				}
				else if (mt == MeasureTypes.CrossRowStacked || mt == MeasureTypes.Composite)
				{
					try
					{
						viewTypeIfNotDefined = ViewType.Parse(Configuration.User.Xml["VIEW"].Attributes["SINGLEVIEW"].Value);
					}
					catch (Exception)
					{
					}

					if (viewTypeIfNotDefined != ViewTypes.SimpleGraphic)
					{
						viewTypeIfNotDefined = ViewTypes.Text;
					}
				}
				else if (mt == MeasureTypes.Multi2D)
				{
					// Multi2D results always open in text view, whatever is configured.
					viewTypeIfNotDefined = ViewTypes.Text;
				}
				else if (mt == MeasureTypes.Composite)
				{
					viewTypeIfNotDefined = ViewTypes.SimpleGraphic;
				}
				// Any failure here, including a null ScanResultMapping, is reported as a
				// view-creation error.
				result.ChangeView(viewTypeIfNotDefined);
				documentmanager.SetIsExpandNodeByAddingDoc(false);


			}
			catch (Exception cvex)
			{
				string msgCv = "Cannot initialize a view for ScanDocument for an unknown reason";
				Localizator.Translate("ScanDocument.ErrorMsg.CreateViewFailed", ref msgCv);
				Debugging.DebugTranswin32(cvex.ToString());
				throw new Exception(msgCv);
			}
			try
			{
				// The document is registered only after its view exists. A failure is logged and
				// rethrown with a localized message.
				documentmanager.Add(result,true);
			}
			catch (Exception admex)
			{
				string msgAdm = "Cannot add new document to documentmanager!";
				Localizator.Translate("ScanDocument.ErrorMsg.AddToManagerFailed", ref msgAdm);
				Debugging.DebugTranswin32(admex.ToString());
				throw new Exception(msgAdm);
			}
			// CrossRowStacked results get no individual child documents.
			if (result.ScanResultMapping.MeasureType != MeasureTypes.CrossRowStacked)
			{
				for (int childcount = 0; childcount < result.ScanResultMapping.ChildResults.Count; childcount++)
				{
					ResultNode childnode = result.ScanResultMapping.ChildResults[childcount];
					if (childnode != null)
					{
						// Only children of these five measure types get an individual document;
						// children of other types, such as StaticModule or Composite, are skipped.
						if ((childnode.MeasureType == MeasureTypes.Single)
							|| (childnode.MeasureType == MeasureTypes.Multiaverage)
							|| (childnode.MeasureType == MeasureTypes.Single2D)
							|| (childnode.MeasureType == MeasureTypes.CrossRowStacked)
							|| (childnode.MeasureType == MeasureTypes.Stacked15416))
						{
							IndividualScanDocument.CreateIndividualScanDocument(childnode, documentmanager, result, false);
						}
					}
				}

				// Creating children may change the active document, so the parent is made active
				// again when any children exist.
				if ((result.ScanResultMapping.ChildResults.Count > 0) && (documentmanager.ActiveDocument != result))
				{
					documentmanager.ActiveDocument = result;
				}
			}

			documentmanager.ExpandTreeNodeInDocumentExplorer(result, true);
			if (result.ScanResultMapping.MeasureType == MeasureTypes.Single 
				|| result.ScanResultMapping.MeasureType == MeasureTypes.Single2D)
			{
				try
				{
					// Single results also expand their owner node. Failures there are ignored
					// because the document is already open.
					documentmanager.ExpandTreeNodeInDocumentExplorer(result.OwnerDocument, false);
				}
				catch
				{
				}
			}

			return result;
		}
		/// <summary>
		/// Recursive search for an open scan document that an incoming XML result can continue. The
		/// first match found depth-first is returned.
		/// </summary>
		private static ScanDocument SearchUnfinishedDocument(IDocument myDoc, System.Xml.XmlDocument xmldocument)
		{
			ScanDocument result = null;
			MeasureTypes xmlMeasureType = MeasureTypes.Unknown;

			try
			{
				// The TYPE attribute is parsed as an integer measure type. A missing node or a bad
				// value leaves Unknown, which matches no pair below.
				xmlMeasureType = (MeasureTypes)Int32.Parse(xmldocument.DocumentElement["SYMBOLRESULT"]["STATUS"].Attributes["TYPE"].Value);
			}
			catch
			{
			}

			if (myDoc is ScanDocument)
			{
				ScanDocument doc = myDoc as ScanDocument;
				// Only scan documents whose XmlResult has a DOCUMENT element are candidates.
				if (doc != null && doc.XmlResult.DocumentElement["DOCUMENT"] != null)
				{
					DocumentDataTypes dataType = doc.DataType;
					// Each unfinished data type must match its own measure type. For example,
					// StackedUnfinished only matches Stacked15416.
					if ((dataType == DocumentDataTypes.MultiUnfinished && xmlMeasureType == MeasureTypes.Multiaverage
						|| dataType == DocumentDataTypes.StackedUnfinished && xmlMeasureType == MeasureTypes.Stacked15416
						|| dataType == DocumentDataTypes.Multi2DUnfinished && xmlMeasureType == MeasureTypes.Multi2D)
						|| (dataType == DocumentDataTypes.StaticModuleUnfinished && xmlMeasureType == MeasureTypes.StaticModule)
						)
					{
						result = doc;
					}
				}
			}
			else if (myDoc is IDocumentGroup)
			{
				// Group documents are searched child by child and the loop stops at the first hit.
				// Documents that are neither scan nor group documents return null.
				if (myDoc.Documents != null && myDoc.Documents.Count > 0)
				{
					for (int i = 0; i < myDoc.Documents.Count; i++)
					{
						result = SearchUnfinishedDocument(myDoc.Documents[i], xmldocument);
						if (result != null)
						{
							break;
						}
					}
				}
			}

			return result;
		}
	}
}
