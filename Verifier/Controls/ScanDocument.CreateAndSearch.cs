/*
 * Builds or updates a ScanDocument from incoming scan-result XML and registers it with the
 * document manager. A partial multi-scan result is loaded into a matching unfinished document
 * under the owner's device; any other result gets a new document, which may sit under a group
 * document named after the order number. After creation the document is saved, exported to TXT and
 * CSV as configured, given a view, added to the manager, and given child documents for its child
 * results. IsCompleteMeasureDocument reads the STATUS attributes to decide whether a measurement
 * is finished, and that answer decides node expansion, activation and tree expansion.
 * TotalSingleScanDocuments enforces the open-document limit before anything is created. The
 * remaining methods find scan IDs to print or save, close documents by file name, and report the
 * 2D type and delete rights.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Verifier.Device;
using Verifier.SymbolResult;

using DocG = Verifier.Controls.GroupDocument;

using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
	/// <summary>
	/// A document that contains a symbol scanning result of 1D or 2D device
	/// </summary>
    public partial class ScanDocument : DocumentBase, IDocument, IDocumentScan, IDocumentFile, IDocumentExport, IDocumentPrint
	{
        /// <summary>
        /// Returns the document that now holds the result, or throws with a localized message. The
        /// preconditions are enough free RAM, a non-null manager, owner and XML, and an owner that
        /// is a device, group or department document. For a continuing multi-scan, the returned
        /// document is the existing unfinished one and not a new instance.
        /// </summary>
        public static ScanDocument CreateDocument(XmlDocument xmldocument, IDocumentManager documentmanager, 
            IDocument ownerdocument)
        {
            // The RAM check comes first, so low memory throws before any document, group or file
            // is touched.
            if (VrfDataServerDllClient.isAwailableRamSpaceTooSmall())
            {
                string msg = "No Free Ram space to create this document. Please close some documents in document explorer, then try it again.";
                Localizator.Translate("DocumentManager.ErrorMsg.NoFreeRamForMeasurements", ref msg);
                throw new Exception(msg);
            }

			#region Check Paramaeter
			if (documentmanager == null)
			{
				throw new NullReferenceException("The documentmanager must not be null");
			}

			if (documentmanager == null)
			{
				throw new Exception("The documentmanager must be a inherited from IDocumentManager");
			}

			if (ownerdocument == null)
				throw new NullReferenceException("An owner of a scandocument cannot be null");

			if (!(ownerdocument is IDocumentDevice) && !(ownerdocument is IDocumentGroup) && !(ownerdocument is IDocumentDepartment))
				throw new Exception("An owner of a scandocument must be a eihter inherited from IDocumentDepartment, IDocumentDevice or IDocumentGroup");

			if (xmldocument == null)
			{
				throw new NullReferenceException("The containing scanresult cannot be null");
			}
			#endregion

            #region check document counts

            // A negative count means the user declined to close the oldest measurement, so
            // creation is cancelled. Any count of zero or more lets creation go on.
            int scandocumentcount = TotalSingleScanDocuments(documentmanager);
            if (scandocumentcount < 0)
            {
                string ex = "The maximum count of opened documents exceeds.";
                Localizator.Translate("DocumentManager.ErrorMsg.MeasureExceedsMessage", ref ex);
                throw new Exception(ex);
            }

            #endregion
			#region Create

			ScanDocument scandocument = null;

            #region Is Unfinished MultiMeasure

            // When this flag is true, group creation, new-document initialization, view selection
            // and Add are all skipped. The found document is only saved, exported, expanded and
            // returned.
            bool IsUnfinishedMultiResult = false;
            if (xmldocument.DocumentElement["SYMBOLRESULT"] != null)
            {
                try
                {
                    // The TYPE is read from SYMBOLRESULT/STATUS. A missing node or attribute
                    // throws, the catch below handles it, and the XML then takes the new-document
                    // path.
                    MeasureTypes resulttype = (MeasureTypes)int.Parse(xmldocument.DocumentElement["SYMBOLRESULT"]["STATUS"].Attributes["TYPE"].Value);
                    switch (resulttype)
                    {
                        case MeasureTypes.Multiaverage:
                        case MeasureTypes.LogicalMulti:
                        case MeasureTypes.Multi2D:
                        case MeasureTypes.StaticModule:
                            // Each child of the owner's device document is passed to
                            // SearchUnfinishedDocument together with the incoming XML.
                            IDocument group = ownerdocument.DeviceDocument as IDocument;
                            for (int i = 0; i < group.Documents.Count; i++)
                            {
                                ScanDocument unfinishedscandocument = SearchUnfinishedDocument(group.Documents[i], xmldocument);
                                if (unfinishedscandocument != null)
                                {
                                    IsUnfinishedMultiResult = true;

                                    // After Load, every check below reads the found document's
                                    // ScanResultMapping and not the raw XML.
                                    unfinishedscandocument.Load(xmldocument);
                                    scandocument = unfinishedscandocument;

                                    // Child nodes expand only for incomplete, non-static-module
                                    // results, and not for a non-Multi2D result from a 2D device.
                                    // For example, a Multiaverage with SIZE 5 and NO 3 from a 1D
                                    // device stays true, but with NO 5 it becomes false.
                                    bool isexpandnode = true;

                                    if (resulttype == MeasureTypes.StaticModule)
                                        isexpandnode = false;
                                    else
                                    {
                                        if (IsCompleteMeasureDocument(unfinishedscandocument.ScanResultMapping.XmlResult))
                                            isexpandnode = false;
                                    }

                                    // If is2DDevice throws, the value decided so far is kept.
                                    try
                                    {
                                        if (isexpandnode)
                                        {
                                            if (resulttype != MeasureTypes.Multi2D)
                                                if (DeviceType.is2DDevice(unfinishedscandocument.ScanResultMapping.DeviceType))
                                                    isexpandnode = false;
                                        }
                                    }
                                    catch
                                    {}

                                    // The expansion setting is passed to the manager before the
                                    // child documents are created, so the children added below use
                                    // it.
                                    documentmanager.SetIsExpandNodeByAddingDoc(isexpandnode);

                                    //create the sub-documents
                                    for (int j = 0; j < unfinishedscandocument.ScanResultMapping.ChildResults.Count; j++)
                                    {
                                        // One individual document is created for each child
                                        // result, and a result-modified event is raised on the
                                        // parent after each one.
                                        IndividualScanDocument.CreateIndividualScanDocument(unfinishedscandocument.ScanResultMapping.ChildResults[j],
                                            documentmanager, unfinishedscandocument, isexpandnode);
                                        unfinishedscandocument.OnResultDataModified(new DocumentEventArgs(unfinishedscandocument));
                                    }

                                    //show the active document
                                    if (isexpandnode)
                                    {
                                        // When nodes expand, the document is activated only if it
                                        // has children and the measurement is complete. When they
                                        // do not expand, it is always made active.
                                        if (unfinishedscandocument.ScanResultMapping.ChildResults.Count > 0)
                                            if (IsCompleteMeasureDocument(unfinishedscandocument.ScanResultMapping.XmlResult))
                                                if (documentmanager.ActiveDocument != unfinishedscandocument)
                                                    documentmanager.ActiveDocument = unfinishedscandocument;
                                    }
                                    else
                                        if (documentmanager.ActiveDocument != unfinishedscandocument)
                                            documentmanager.ActiveDocument = unfinishedscandocument;
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged. If no document had been loaded yet, the XML
                    // falls back to the new-document path; if one had, the flag stays true and
                    // that document is returned.
                    Debugging.DebugTranswin32(ex.ToString());
                    if (scandocument == null)
                        IsUnfinishedMultiResult = false;
                }
            }

            #endregion

            #region create a group document if neccessary

            if (!IsUnfinishedMultiResult)
            {
                string groupname = "";
                try
                {
                    #region read configuration

                    // Any failure reading ORDERNUMBERASDIR or the ORDERNUMBER node is swallowed
                    // and leaves groupname empty, so the document stays under the given owner.
                    bool _createorderdir = bool.Parse
						(Configuration.User.Xml["DOCUMENTS"].Attributes["ORDERNUMBERASDIR"].Value);
                    if(_createorderdir)
                    {
                        OrdernumberData ordnum = new OrdernumberData(xmldocument.DocumentElement["M_INSTRUCTIONS"]["ORDERNUMBER"]);
						groupname = ordnum.Ordernumber;
						// Invalid path characters are removed because the name is passed with
						// DataPath to create the group document.
						groupname = VrfDataServerDllClient.RemoveInvalidPathChar(groupname);
						ordnum = null;
					}
						
                    #endregion
                }
                catch
                {
                }
                
                if (groupname.Length > 0)
                {
                    try
                    {
                        // The group is created under the owner's device document and replaces the
                        // owner. If CreateDocument throws, a message box is shown, ownerdocument
                        // keeps its previous value and creation continues.
                        ownerdocument =
                            DocG.CreateDocument(groupname, DataPath, documentmanager, ownerdocument.DeviceDocument);
					    if (ownerdocument == null)
						    throw new Exception("Cannot create group document for an unknown reason");
                    }
                    catch(Exception ex)
                    {
                        string exmsg = BasicFunctions.GetExeptionMsg(ex.Message);
                        BasicFunctions.ShowWindowsMessageBox("TransWin32.ErrorMsg.CannotCreateGroupDocument",
                            "Group document could not be created.", exmsg,
                            WinMessageBoxDialogType.Ok, WinMessageBoxMessageType.Error);
                    }

                }

            #endregion

			//create the scandocument

			scandocument = new ScanDocument();
			if (scandocument == null)
				throw new Exception("Cannot create the scandocument for an unknown reason");

			#region initialize ScanDocument

			try
			{
                scandocument.DocumentManager = documentmanager;
				scandocument.OwnerDocument = ownerdocument;
                // These two flags mark the document as a fresh measurement and not one opened from
                // a file.
                scandocument.IsLoadedFromFile = false;
                scandocument._isNewMeasure = true;

			    scandocument.Load(xmldocument);

			    // Only the local reference is cleared; the caller's XmlDocument object is not
			    // affected.
			    xmldocument = null;

				//Measurement Index
				string filepath = "";
				// GetNextMeasureIndex returns the day's index and sets filepath, by ref, to the
				// path where MeasureIndexDoc is saved below.
				scandocument.IndexOfMeasureThisDay = ConfigApplication.GetNextMeasureIndex(
					ref filepath, Configuration.Application.Xml);

				#region save MeasurementIndex

				// A failed save of the index file is only logged, so the document keeps its new
				// index and creation continues.
				try
				{
					string msg = "New Measurement created. Measurement Index has been increased.";
					string actiontitle = "";

					List<string> actionlsit = new List<string>();
					// Each entry has the form "Label;Value", for example "Is new
					// measurement;True". createListActionText turns the list into the action text
					// and fills actiontitle.
					actionlsit.Add("Reason" + ";" + msg);
					actionlsit.Add("GUID" + ";" + scandocument.GetMeasurementResultID());
					actionlsit.Add("Is new measurement" + ";" + "True");
					msg = Actions.createListActionText(ActionIDs.Increase_MeasurementIndex, actionlsit, true, "", "", ref
						actiontitle);
					
					string errortitle = "";
                    VrfDataServerDllClient.SaveXmlDocumentToFile(Configuration.Application.MeasureIndexDoc, out errortitle,
						filepath, msg, actiontitle, VrfDataServerDllClient.IsStrictMode, VrfDataServerDllClient.IsStrictMode);
				}
				catch (Exception e)
				{
                    string exmsg = BasicFunctions.GetExeptionMsg(e.Message);

                    string absolutfile = VrfDataServerDllClient.getDisplayPathName(Path.GetDirectoryName(filepath));

                    string completemsg = absolutfile + "\n" + exmsg;
                    string errmsg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoRightToSaveConfigurations",
                        "Transwin32 configurations can not be saved! Perhaps You have no write access to the directory.", completemsg);
                    #region Log
                    Debugging.DebugTranswin32(errmsg);
                    #endregion
				}
				#endregion

				// GenerateTitle runs after IndexOfMeasureThisDay has been assigned.
				scandocument.GenerateTitle();
			}
			catch (Exception e)
			{
				//Log
				string ex = "Cannot initialize ScanDocument for an unknown reason";
				// Any failure during initialization is logged in full and rethrown as a generic
				// localized exception, so the original exception appears only in the log.
				Localizator.Translate("ScanDocument.ErrorMsg.InitFailed", ref ex);
				Debugging.DebugTranswin32(e.ToString());
				//end Log
				throw new Exception(ex);
			}
			#endregion
            }

			#region generate filename and save the scanthe xml scandocument
			// Static-module results are saved once, under a fixed name built from the serial
			// number; a serial "A7" gives DataPath + "\_SM_A7.tws". All other types are saved only
			// when Autosave is on. This step also runs for a merged unfinished document.
			if (scandocument.ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
			{
				if (!scandocument.SavedInFile)
					scandocument.SaveAs(DataPath + "\\_SM_" + scandocument.ScanResultMapping.SerialNumber + ".tws");
			}
			else
			{
				if (Autosave == true)
				{
					scandocument.SaveAutoFilename();
				}
			}

			#endregion

			#region setDatatype

			// Export failures are caught at every level, so they never stop creation.
			try
			{
				DocumentDataTypes datatype = scandocument.DataType;
				// Automatic TXT and CSV exports run only for these data types.
				if (datatype == DocumentDataTypes.Single
					|| datatype == DocumentDataTypes.Multi
					|| datatype == DocumentDataTypes.Stacked
					|| datatype == DocumentDataTypes.Single2D
					|| datatype == DocumentDataTypes.Multi2D
					|| datatype == DocumentDataTypes.ADB
					|| datatype == DocumentDataTypes.CrossRowStacked
					|| datatype == DocumentDataTypes.Composite)
				{
                    #region auto save txt

                    ScanDocument tmpthis = null;
					// The TXT file is named after the Title and placed in the group folder, or in
					// DataPath when there is no group. A title "M12" with no group gives
					// DataPath\M12.txt. IsDoingAutoSaveTXT is set during the export and reset in
					// finally, even when the export fails.
					if (AutoSaveText)
					{
						try
						{
							tmpthis = scandocument;
							tmpthis.IsDoingAutoSaveTXT = true;
							string txtpath = DataPath + "\\";
							if (tmpthis.Group != null)
								txtpath = tmpthis.Group.GroupPath + "\\";

							string txtname = txtpath + tmpthis.Title + ".txt";
							tmpthis.ExportTXT(txtname);
						}
						catch
						{
						}
						finally
						{
							if (tmpthis != null)
								tmpthis.IsDoingAutoSaveTXT = false;
						}
					}
					#endregion

					#region auto save csv, can be change to decode or notdecode
					try
					{
						
						// If NOTDECODE is missing or cannot be parsed, the value stays false,
						// which means results with a NoDecode status light are not exported.
						bool isnotDecode = false;
						try
						{
							isnotDecode = bool.Parse(Configuration.User.Xml["CSVEXPORT"]
							   .Attributes["NOTDECODE"].Value);
						}
						catch { }

						// If the AUTOMATIC ENABLE attribute is missing, this throws into the empty
						// outer catch and no CSV file is written.
						bool isAutomaticEnabled = bool.Parse(Configuration.User.Xml["CSVEXPORT"]["AUTOMATIC"]
							.Attributes["ENABLE"].Value);
						if (isAutomaticEnabled)
						{

							try
							{
								tmpthis = scandocument;
								if (tmpthis != null)
								{
									tmpthis.IsDoingAutoSaveCSV = true;
								}

								if (!isnotDecode)
								{
									if (scandocument.ScanResultMapping.StatusLight != ResultLights.NoDecode)
										((IDocumentExport)tmpthis).Export(ExportFormatTypes.CSV_DefaultFormat);
								}
								else
								{
									((IDocumentExport)tmpthis).Export(ExportFormatTypes.CSV_DefaultFormat);
								}
							}
							catch (Exception ex)
							{
								// CSV errors are logged and also shown as a warning, whereas TXT
								// export errors are swallowed silently.
								Debugging.DebugTranswin32("Automatic CSV Exprot error.\n" + ex.ToString());
								documentmanager.ShowErrorMessage(null, "Automatic CSV Exprot error.\n" + ex.Message,
									MessageTypes.Warning, true);
							}
							finally
							{
								if (tmpthis != null)
								{
									tmpthis.IsDoingAutoSaveCSV = false;
								}
							}
						}
					}
					catch { }
					#endregion
				}
			}
			catch
			{ }

			#endregion

			// A merged result was already attached and given children above, so it only has its
			// tree node expanded and is returned at once.
			if (IsUnfinishedMultiResult)
			{
				#region Do not add view into documentmanager and do not active this view
				documentmanager.ExpandTreeNodeInDocumentExplorer(scandocument, true);
				return scandocument;
				#endregion
			}
			else
			{
				#region Add the new scandocument in the projectmanagers document-list
				try
				{
					#region add a view

					// Text is the fallback whenever no branch matches or a configuration read
					// throws.
					MeasureTypes measuretype = scandocument.ScanResultMapping.MeasureType;

					ViewTypes viewtype = ViewTypes.Text;

					// A single result that has difference data defaults to the Difference view,
					// and DIFFERENCEVIEW can override that; otherwise SINGLEVIEW is used.
					if (measuretype == MeasureTypes.Single || measuretype == MeasureTypes.Single2D)
					{
                        if (scandocument.ScanResultMapping.Difference != null)
						{
							viewtype = ViewTypes.Difference;
							try
							{
								viewtype = ViewType.Parse(Configuration.User.Xml["VIEW"]
								   .Attributes["DIFFERENCEVIEW"].Value);
							}
							catch (Exception) { }
						}
						else
						{
							try
							{
								viewtype = ViewType.Parse(Configuration.User.Xml["VIEW"]
								   .Attributes["SINGLEVIEW"].Value);
							}
							catch (Exception) { }
						}

						// A 1D single result is forced to Text once the count of reflectance
						// graphic controls exceeds its maximum.
						if (measuretype == MeasureTypes.Single && ReflectanceGraphics.Total1DGraficControl > ReflectanceGraphics.Max1DGraficControl)
						{
							viewtype = ViewTypes.Text;
						}
					}
					else if (measuretype == MeasureTypes.Multiaverage ||
						measuretype == MeasureTypes.StaticModule)
					{
						try
						{
							viewtype = ViewType.Parse(Configuration.User.Xml["VIEW"]
							   .Attributes["SINGLEVIEW"].Value);
						}
						catch (Exception) { }
					}
					else if (measuretype == MeasureTypes.LogicalMulti)
					{
						try
						{
							viewtype = ViewType.Parse(Configuration.User.Xml["VIEW"]
							   .Attributes["SINGLEVIEW"].Value);
						}
						catch (Exception) { }

						// For LogicalMulti, Output and LogicalMulti2D, any configured view other
						// than Text is narrowed to Graphic.
						if (viewtype != ViewTypes.Text)
							viewtype = ViewTypes.Graphic;
					}
					else if (measuretype == MeasureTypes.Output)
					{
						try
						{
							viewtype = ViewType.Parse(Configuration.User.Xml["VIEW"]
							   .Attributes["SINGLEVIEW"].Value);
						}
						catch (Exception) { }
						if (viewtype != ViewTypes.Text)
						{
							viewtype = ViewTypes.Graphic;
						}
					}
					else if (measuretype == MeasureTypes.LogicalMulti2D)
					{
						try
						{
							viewtype = ViewType.Parse(Configuration.User.Xml["VIEW"]
							   .Attributes["SINGLEVIEW"].Value);
						}
						catch (Exception) { }
						if (viewtype != ViewTypes.Text)
						{
							viewtype = ViewTypes.Graphic;
						}
					}
					else if (measuretype == MeasureTypes.Multi2D)
					{
						viewtype = ViewTypes.Graphic;
					}
					else if (measuretype == MeasureTypes.Stacked15416)
					{
						viewtype = ViewTypes.Text;
					}
					#endregion

					scandocument.ChangeView(viewtype);
				}
				catch (Exception e)
				{
					//Log
					string ex = "Cannot initialize a view for ScanDocument for an unknown reason";
					Localizator.Translate("ScanDocument.ErrorMsg.CreateViewFailed", ref ex);
					Debugging.DebugTranswin32(e.ToString());
					//end Log
					throw new Exception(ex);
				}

				try
				{
                    // The document is added only after its view exists. A failure is logged and
                    // rethrown as a generic localized exception.
                    documentmanager.Add(scandocument, true);
				}
				catch (Exception e)
				{
					//Log
					string ex = "Cannot add new document to documentmanager!";
					Localizator.Translate("ScanDocument.ErrorMsg.AddToManagerFailed", ref ex);
					Debugging.DebugTranswin32(e.ToString());
					//end Log
					throw new Exception(ex);
				}

				#endregion
			}

			#region If the new scandocument is a single-document, then create the sub-subdocuments
			// This value is computed once and used for both activation and tree expansion below.
			bool iscompletemeasurement = IsCompleteMeasureDocument(scandocument.ScanResultMapping.XmlResult);

			// Output results get no child documents here, and no activation change.
			if (scandocument.ScanResultMapping.MeasureType != MeasureTypes.Output)
			{
				// The expansion setting follows the same rule as for merged documents: no
				// expansion for static modules or complete results, or for a non-Multi2D result
				// from a 2D device.
				bool isexpandnode = true;

				if (scandocument.ScanResultMapping.MeasureType == MeasureTypes.StaticModule)
					isexpandnode = false;
				else
				{
					if (IsCompleteMeasureDocument(scandocument.ScanResultMapping.XmlResult))
						isexpandnode = false;
				}

				try
				{
					if (isexpandnode)
					{
						if (scandocument.ScanResultMapping.MeasureType != MeasureTypes.Multi2D)
							if (DeviceType.is2DDevice(scandocument.ScanResultMapping.DeviceType))
								isexpandnode = false;
					}
				}
				catch
				{ }

				documentmanager.SetIsExpandNodeByAddingDoc(isexpandnode);

				for (int i = 0; i < scandocument.ScanResultMapping.ChildResults.Count; i++)
				{
					ResultNode resultnode = scandocument.ScanResultMapping.ChildResults[i];
					if (resultnode != null)
					{
						// Only child results of these types get an individual document. A Multi2D
						// child, for example, is skipped.
						if (resultnode.MeasureType == MeasureTypes.Single ||
							resultnode.MeasureType == MeasureTypes.Multiaverage ||
							resultnode.MeasureType == MeasureTypes.StaticModule ||
							resultnode.MeasureType == MeasureTypes.Single2D ||
							resultnode.MeasureType == MeasureTypes.Output ||
							resultnode.MeasureType == MeasureTypes.LogicalMulti)
						{
							IndividualScanDocument.CreateIndividualScanDocument(resultnode, documentmanager, scandocument, isexpandnode);
						}
					}
				}

				//show the active document
				if (isexpandnode)
				{
					if (scandocument.ScanResultMapping.ChildResults.Count > 0)
						if (iscompletemeasurement)
							if (documentmanager.ActiveDocument != scandocument)
								documentmanager.ActiveDocument = scandocument;
				}
				else
					if (documentmanager.ActiveDocument != scandocument)
						documentmanager.ActiveDocument = scandocument;
			}
			#endregion

			#region Expand the explorer treenode
			// Incomplete measurements have their tree node expanded. Among complete ones, only
			// LogicalMulti2D is touched, and it is passed false.
			if (!iscompletemeasurement)
			{
				documentmanager.ExpandTreeNodeInDocumentExplorer(scandocument, true);
			}
			else
			{
				if (scandocument.ScanResultMapping.MeasureType == MeasureTypes.LogicalMulti2D)
				{
					documentmanager.ExpandTreeNodeInDocumentExplorer(scandocument, false);
				}
			}
			#endregion

			return scandocument;
			#endregion
		}

		/// <summary>
		/// For a DOCUMENT node, completeness is judged from its SYMBOLRESULT child instead of
		/// always being true. A missing child gives null, which IsCompleteMeasureDocument turns
		/// into false.
		/// </summary>
		public static bool IsCompleteMeasureDocumentIgnoreDocument(XmlNode xmlnode)
		{
			bool returnvalue = false;
			try
			{
				if (xmlnode.Name.CompareTo("DOCUMENT") == 0)
				{
					xmlnode = xmlnode["SYMBOLRESULT"];
				}

				return IsCompleteMeasureDocument(xmlnode);
			}
			catch
			{ }

			return returnvalue;
		}

		/// <summary>
		/// Reads the file and returns false if reading fails. It returns true when the file's
		/// DOCUMENT ID is empty, when the root holds SYMBOLRESULT but no DOCUMENT, or when any
		/// later exception occurs. Otherwise the file ID is compared with the ID of the result's
		/// parent node: "A" against "A" gives true, and "A" against "B" gives false.
		/// </summary>
		public static bool IsTheSameMeasureDocument(string filename, ResultNode resultnode)
		{
			bool returnvalue = false;
			try
			{
				XmlDocument tmpdoc = new XmlDocument();
				bool isold = false;
				string errmsg = "";
				if (!VrfDataServerDllClient.ReadXmlDocumentFormFile(out tmpdoc, out errmsg, filename, ref isold,
					VrfDataServerDllClient.IsStrictMode))
				{
					return false;
				}

				string filemeaid = "";

				// If the ID attribute cannot be read, filemeaid stays empty and the comparison
				// below still runs.
				try
				{

					if (tmpdoc.DocumentElement["DOCUMENT"] != null)
					{
						filemeaid = tmpdoc.DocumentElement["DOCUMENT"].Attributes["ID"].Value;
						if (String.IsNullOrEmpty(filemeaid))
							return true;
					}
					else if (tmpdoc.DocumentElement["SYMBOLRESULT"] != null)
					{
						return true;
					}
				}
				catch { }

				string resultmid = resultnode.XmlResult.ParentNode.Attributes["ID"].Value;

				if (filemeaid.CompareTo(resultmid) == 0)
					returnvalue = true;

			}
			catch
			{
				returnvalue = true;
			}

			return returnvalue;
		}

		/// <summary>
		/// DOCUMENT nodes count as complete. For SYMBOLRESULT, the outcome depends on the TYPE: the
		/// listed types are always complete, and the others are checked as shown below. Any other
		/// node name, an unlisted type, or a missing attribute gives false.
		/// </summary>
		public static bool IsCompleteMeasureDocument(XmlNode xmlnode)
		{
			bool returnvalue = false;

			try
			{
				if (xmlnode.Name.CompareTo("DOCUMENT") == 0)
				{
					returnvalue = true;
				}
				else if (xmlnode.Name.CompareTo("SYMBOLRESULT") == 0)
				{
					int measuretype = Int32.Parse(xmlnode["STATUS"].Attributes["TYPE"].Value);

					switch (measuretype)
					{
						case (int)MeasureTypes.Single:
						case (int)MeasureTypes.Difference:
						case (int)MeasureTypes.Single2D:
						case (int)MeasureTypes.Blind:
						case (int)MeasureTypes.Output:
						case (int)MeasureTypes.LogicalMulti2D:
						case (int)MeasureTypes.Stacked15416:
							{
								returnvalue = true;
							}
							break;

						case (int)MeasureTypes.Multiaverage:
						case (int)MeasureTypes.Multi2D:
							{
								// Completeness here means the scan number has reached the planned
								// size: SIZE 10 with NO 10 is complete, and NO 7 is not.
								int total = Int32.Parse(xmlnode["STATUS"].Attributes["SIZE"].Value);
								int number = Int32.Parse(xmlnode["STATUS"].Attributes["NO"].Value);

								if (total == number)
								{
									returnvalue = true;
								}
								else
								{
									returnvalue = false;
								}
							}
							break;
						case (int)MeasureTypes.LogicalMulti:
							{
								// A FINISHED value other than "0" is required. Then every direct
								// SYMBOLRESULT child of Multiaverage type must also be complete;
								// children whose TYPE cannot be parsed are ignored.
								returnvalue = xmlnode["STATUS"].Attributes["FINISHED"].Value != "0";

								if (returnvalue == true)
								{
									XmlNodeList tmpxmllist = xmlnode.SelectNodes("SYMBOLRESULT");

									foreach (XmlNode tmpxmlnode in tmpxmllist)
									{
										try
										{
											int tmpmeasuretype = Int32.Parse(tmpxmlnode["STATUS"].Attributes["TYPE"].Value);
											if (tmpmeasuretype == (int)MeasureTypes.Multiaverage)
											{
												if (IsCompleteMeasureDocument(tmpxmlnode))
												{
												}
												else
												{
													return false;
												}
											}
										}
										catch
										{ }
									}
								}
							}
							break;
						case (int)MeasureTypes.StaticModule:
							{
								// Completeness is decided only by whether ST_DONE differs from
								// "0".
								returnvalue = (xmlnode["STATUS"].Attributes["ST_DONE"].Value) != "0";
							}

							break;

					}
				}
			}
			catch
			{ }

			return returnvalue;
		}

		/// <summary>
		/// Counts the manager's documents of type ScanDocument or IndividualScanDocument whose
		/// measure type is Single or Single2D. Mappings that throw are not counted.
		/// </summary>
		public static int TotalSingleScanDocuments(IDocumentManager documentmanager)
		{
			int result = 0;
			IDocument doc;

			for (int i = 0; i < documentmanager.Documents.Count; i++)
			{
				doc = documentmanager.Documents[i] as IDocument;
				if (doc != null)
				{
					if (doc is ScanDocument)
					{
						try
						{
							MeasureTypes measure = (doc as ScanDocument).ScanResultMapping.MeasureType;
							if (measure == MeasureTypes.Single || measure == MeasureTypes.Single2D)
							{
								result++;
							}
						}
						catch
						{ }
					}
					else if (doc is IndividualScanDocument)
					{
						try
						{
							MeasureTypes measure = (doc as IndividualScanDocument).ScanResultMapping.MeasureType;
							if (measure == MeasureTypes.Single || measure == MeasureTypes.Single2D)
							{
								result++;
							}
						}
						catch
						{ }
					}
				}
			}

			// Once the count reaches MaxMeasuresToShow, the user is asked what to do. No returns
			// -1, and Yes closes the oldest scan document.
			if (result >= MaxMeasuresToShow)
			{
                string msg =
                    "The maximum count of opened documents exceeds." + "\r\n"
                    + "Do you want to close the oldest measurement?" + "\r\n" + "If you press the no button, the new measurement will be ignored." + "\r\n";
                msg = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.MeasureExceedsOldFileClosedOrIgnorNew",
                   msg, "");
				

                DialogResult diaRes = FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation);
				if (diaRes == DialogResult.No)
					return -1;

                // The search starts from the current time, so only documents with an earlier
                // LastModifiedTime qualify. The earliest one wins, and on a tie the first found is
                // kept. All ScanDocuments are considered, not only single ones.
                long currenttime = DateTime.Now.Ticks;
				IDocument olddocument = null;
				bool oldmodified = true;

				for (int i = 0; i < documentmanager.Documents.Count; i++)
				{
	
					doc = documentmanager.Documents[i] as IDocument;
					if (doc != null)
					{
						if (doc is ScanDocument)
						{
							try
							{
								long lastmodified = (doc as ScanDocument).LastModifiedTime;

								if (lastmodified < currenttime)
								{
									currenttime = lastmodified;
									olddocument = doc;
									oldmodified = doc.Modified;
								}
							}
							catch
							{ }
						}
					}
				}

				// If no ScanDocument qualified, nothing is closed.
				if (olddocument != null)
				{
					// A modified oldest document is closed with automatic saving; an unmodified
					// one is closed with RequireSaveTypes.Silent.
					if (oldmodified)
						documentmanager.CloseDocument(olddocument, RequireSaveTypes.Ask, true, false);
					else
						documentmanager.CloseDocument(olddocument, RequireSaveTypes.Silent, true, false);
				}
                
			}


			// The count returned is the one taken before any closing, and CreateDocument only
			// checks whether it is negative.
			return result;
		}

		#region Duplicate Measure

		/// <summary>
		/// Searches two levels by ScanID: this document, its IndividualScanDocument children and
		/// their IndividualScanDocument children. A match on this document prints it and returns.
		/// Every matching child is printed, and the grandchildren are searched only under children
		/// that did not match. Null mappings are skipped.
		/// </summary>
		public void SearchAndPrint(string scanid)
		{
			if (this.ScanResultMapping != null)
			{
				if (this.ScanResultMapping.ScanID.CompareTo(scanid) == 0)
				{
					Print();
					return;
				}
				else
				{
					//search from individual document

					for (int i = 0; i < this.Documents.Count; i++)
					{
						IndividualScanDocument individualdocument = Documents[i] as IndividualScanDocument;

						if (individualdocument != null)
						{
							if (individualdocument.ScanResultMapping != null)
							{
								if (individualdocument.ScanResultMapping.ScanID.CompareTo(scanid) == 0)
								{
									individualdocument.Print();
								}
								else
								{ 
									for (int j = 0; j < individualdocument.Documents.Count; j++)
									{
										IndividualScanDocument individualdocument1 = individualdocument.Documents[j] as IndividualScanDocument;
										if (individualdocument1 != null)
										{
											if (individualdocument1.ScanResultMapping != null)
											{
												if (individualdocument1.ScanResultMapping.ScanID.CompareTo(scanid) == 0)
												{
													individualdocument1.Print();
												}
											}
										}
									}
								}
							
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// File names are compared without case. When silent, documents close without a save prompt
		/// (RequireSaveTypes.Ignore).
		/// </summary>
		public static void CloseScanDocumentWithName(string fileName, IDocumentManager documentmanager, bool silent)
		{			
			IDocument doc;
			

			for (int i = 0; i < documentmanager.Documents.Count; i++)
			{

				// Errors on one document are swallowed and the loop moves on. A non-silent close
				// uses RequireSaveTypes.Ask.
				doc = documentmanager.Documents[i] as IDocument;

				if (doc is ScanDocument)
				{
					ScanDocument scandoc = doc as ScanDocument;

					if (scandoc != null)
					{
						try
						{
							if (String.Compare(scandoc.FileName, fileName, true) == 0)
							{
								RequireSaveTypes rs = RequireSaveTypes.Ignore;
								if (!silent)
									rs = RequireSaveTypes.Ask;

								documentmanager.CloseDocument(documentmanager.Documents[i], rs, true, false);
							}
						}
						catch
						{
						}
					}
				}
			}

			
		}

		/// <summary>
		/// Uses the same two-level ScanID search as SearchAndPrint. A match anywhere saves this
		/// parent document, and only if it is modified. A document without a file name gets an
		/// automatic name; otherwise Save(false) is called. A match on a child ends the search,
		/// while a match on a grandchild only ends that child's loop.
		/// </summary>
		public void SearchAndSave(string scanid)
		{
			bool isfind = false;
			if (this.ScanResultMapping != null)
			{
				if (this.ScanResultMapping.ScanID.CompareTo(scanid) == 0)
				{
					isfind = true;
				}
				else
				{
					//search from individual document

					for (int i = 0; i < this.Documents.Count; i++)
					{
						IndividualScanDocument individualdocument = Documents[i] as IndividualScanDocument;

						if (individualdocument != null)
						{
							if (individualdocument.ScanResultMapping != null)
							{
								if (individualdocument.ScanResultMapping.ScanID.CompareTo(scanid) == 0)
								{
									isfind = true;
									break;
								}
								else
								{
									for (int j = 0; j < individualdocument.Documents.Count; j++)
									{
										IndividualScanDocument individualdocument1 = individualdocument.Documents[j] as IndividualScanDocument;
										if (individualdocument1 != null)
										{
											if (individualdocument1.ScanResultMapping != null)
											{
												if (individualdocument1.ScanResultMapping.ScanID.CompareTo(scanid) == 0)
												{
													isfind = true;
													break;
												}
											}
										}
									}
								}

							}
						}
					}
				}


				if (isfind && _modified == true)
				{
					if (_filename.Length == 0)
						SaveAutoFilename();
					else
						Save(false);
				}
			}
		}
		#endregion Duplicate Measure

		#region Get Status

		/// <summary>
		/// Returns true only for Single2D or Multi2D; a missing mapping gives false.
		/// </summary>
		public bool Is2DDocument()
		{
			bool bresult = false;
			try
			{
				bresult = this.ScanResultMapping.MeasureType == MeasureTypes.Single2D;
				bresult = bresult || this.ScanResultMapping.MeasureType == MeasureTypes.Multi2D;
			}
			catch { }
			return bresult;
		}


        /// <summary>
        /// Outside strict mode this always returns true. In strict mode it needs bit 512 of the
        /// active user's rights: rights of 528 give 528 &amp; 512 = 512, so true, while rights of
        /// 16 give false. A missing user also gives false.
        /// </summary>
        public static bool HasRightsToDeleteAndOverWriteFile(IDocumentManager idoc)
        {
            if (VrfDataServerDllClient.IsStrictMode)
            {
                bool bresult = false;
                try
                {
                    bresult = ((int)idoc.ActiveUser.UserRights & 512) != 0;
                }
                catch { }
                return bresult;
            }
            else
                return true;
        }

		#endregion Get Status

	}
}
