/*
 * Handles the messages the connected device sends back to this document: error, warning and info
 * lists, binary status codes, log and product messages, and version and device-info replies. It
 * also builds and sends the login request. ReceivedError turns each XML message node into a
 * ReportEventArgs raised through OnErrorReceived. It gathers the non-internal entries into one
 * text, shown either as a modal box for blocking errors or as a timed message box. ReceivedVersion
 * and ReceivedDeviceInfo both pass VERSIONINFO to ProcessVersionInfo, which updates Device and
 * raises OnDeviceVersionChanged. RequestLogin disables the timer while it builds the request,
 * sends a Login command, records it in _pendingCommands and re-enables the timer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Text;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.IO.Report;
using Ixberel.VrfDataServerClient;

namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
        #region Licence dialog handling

        /// <summary>
        /// Runs when the licence dialog closes. When the client is being forced to close, it
        /// returns at once and leaves the dialog and the field as they are. Otherwise it stops the
        /// dialog's actions. Unless the audit-trail option is active, it asks the user to confirm
        /// closing the application and closes the dialog's owner on OK. It then detaches itself and
        /// disposes the dialog.
        /// </summary>
        private void _inputLicenceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }

            if (_inputLicenceDialog != null)
            {
                // Kept in a local because the field is cleared before the owner is closed, and the
                // dialog must still be unhooked and disposed afterwards.
                ConfigLicenceDialog dialog = _inputLicenceDialog;

                dialog.StopActions();

                if (!dialog.IsAuditTrailOptionActive)
                {
                    // Captured before the field is cleared so the owner can still be closed once
                    // the user confirms.
                    Form owner = dialog.Owner;

                    string message = "Do you want to close Transwin32 now?";
                    Localizator.Translate("TransWin32.ErrorMsg.CloseTW32Confirm", ref message);

                    DialogResult result = FlexibleMessagingBox.Show(message, Application.ProductName,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Error);

                    if (result == DialogResult.Cancel)
                    {
                        // Cancelling keeps the dialog open and skips unhooking and disposal, so
                        // the handler stays attached and runs again on the next close attempt.
                        e.Cancel = true;
                        return;
                    }

                    _inputLicenceDialog = null;

                    if (owner != null)
                    {
                        owner.Close();
                    }
                }

                dialog.FormClosing -= new FormClosingEventHandler(_inputLicenceDialog_FormClosing);
                dialog.Dispose();
            }

            _inputLicenceDialog = null;

            // Reached after every close that is not cancelled, including when the field was
            // already null.
            BasicFunctions.OnChildDialogClosed(null);
        }

        #endregion

        #region Error handling

        /// <summary>
        /// Handling for error/info/warning received messages from verifier device(s)
        /// </summary>
        protected void ReceivedError(XmlNodeList msgnodelist, bool ignoreScanError)
        {
            string errmsg = "";

            XmlNodeList nodelist = msgnodelist;

            bool isError = false;
            bool isWarning = false;
            bool isInfo = false;

            bool containError = false;
            bool containWarning = false;
            bool hasErrorFlag = false;

            bool isBlockingError = false;

            // Holds the ID of the last node that parsed and was not skipped; the timed message box
            // receives it as its identifier.
            long lastid = 0;

            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                if (node == null)
                {
                    continue;
                }

                ReportEventArgs errorEventArgs = new ReportEventArgs();
                // Fallback text; the Text property keeps it, with the raw ID appended, when the ID
                // attribute is present.
                string errortext = "Unknown Message received";
                Localizator.TranslateWithApplicationDictionary("MorpheusErrorMessage.UnknownMessage", errortext);
                int errorid = 0;

                try
                {
                    // A missing ID attribute or a non-numeric value throws here and lands in the
                    // catch. The type flags then keep the values from the previous node, all false
                    // for the first node, so such a node is listed as an info entry.
                    string txt = node.Attributes["ID"].Value;

                    errorEventArgs.Text = errortext + ": " + txt;

                    errorid = int.Parse(txt);

                    // Each flag is set only when every bit of its mask is present in the ID.
                    hasErrorFlag = ((errorid & (long)(MorpheusErrorMessageID.InternErrorMask)) == (long)MorpheusErrorMessageID.InternErrorMask);
                    isWarning = ((errorid & (long)(MorpheusErrorMessageID.WarnMask)) == (long)MorpheusErrorMessageID.WarnMask);
                    isInfo = ((errorid & (long)(MorpheusErrorMessageID.InfoMask)) == (long)MorpheusErrorMessageID.InfoMask);

                    // Any ID that is neither a warning nor an info counts as an error.
                    isError = (!isWarning) && (!isInfo);

                    isBlockingError = MorpheusErrorMessage.IsBlockingError((MorpheusErrorMessageID)errorid);

                    // The busy-scan message is dropped completely, with no event and no dialog
                    // text, unless the internal check passes.
                    if (((MorpheusErrorMessageID)errorid == MorpheusErrorMessageID.ScanControl_NoScanActionWhileBusy) && !BasicFunctions.IsInternTranswin32())
                    {
                        continue;
                    }

                    // Callers that pass ignoreScanError keep the current scan image even for
                    // scan-failure IDs.
                    if (!ignoreScanError)
                    {
                        HandleSepcialError((MorpheusErrorMessageID)errorid);
                    }

                    errorEventArgs.ID = errorid;
                    lastid = errorid;

                    // Enum ToString returns the plain number for an undefined value, so equality
                    // means the ID has no named member. Such IDs get fallback text as TextID;
                    // named IDs get the key "MorpheusErrorMessageID.<name>".
                    string idname = ((MorpheusErrorMessageID)errorid).ToString();

                    if (idname == errorid.ToString())
                    {
                        if (isWarning)
                        {
                            errortext = "Unknown Warning received";
                            Localizator.TranslateWithApplicationDictionary("MorpheusErrorMessage.UnknownWarning", errortext);
                        }
                        else if (isInfo)
                        {
                            errortext = "Unknown Info Message received";
                            Localizator.TranslateWithApplicationDictionary("MorpheusErrorMessage.UnknownInfo", errortext);
                        }

                        errorEventArgs.TextID = errortext;
                    }
                    else
                    {
                        errorEventArgs.TextID = "MorpheusErrorMessageID." + idname;
                    }
                }
                catch (Exception)
                {
                    errorEventArgs.Text = errortext;
                }

                string txt1 = errorEventArgs.Text;

                // Positive IDs are shown in hex, for example 4660 gives " [0x1234]". Zero and
                // negative IDs are shown in decimal, so a node whose ID failed to parse shows its
                // default ID in brackets.
                if (errorEventArgs.ID > 0)
                {
                    txt1 = txt1 + " [0x" + errorEventArgs.ID.ToString("X") + "]";
                }
                else
                {
                    txt1 = txt1 + " [" + errorEventArgs.ID.ToString() + "]";
                }

                // Messages carrying the internal flag get a short "ERROR/WARNING/INFO: 0x…" label
                // as Text. They are still raised as events but are not added to the dialog text.
                if (hasErrorFlag)
                {
                    if (isError)
                    {
                        errorEventArgs.Text = "ERROR: 0x" + errorid.ToString("X");
                    }
                    else if (isWarning)
                    {
                        errorEventArgs.Text = "WARNING: 0x" + errorid.ToString("X");
                    }
                    else
                    {
                        errorEventArgs.Text = "INFO: 0x" + errorid.ToString("X");
                    }
                }
                else
                {
                    if (errmsg.Length > 0)
                    {
                        errmsg += "  \n";
                    }

                    if (isError)
                    {
                        containError = true;

                        // The coloured symbol marks the severity of each entry in the timed box;
                        // the blocking path removes these symbols again.
                        errmsg += SpecialSymbols.RedSymbol + txt1 + "\n";
                    }
                    else if (isWarning)
                    {
                        containWarning = true;

                        errmsg += SpecialSymbols.BrownSymbol + txt1 + "\n";
                    }
                    else
                    {
                        errmsg += SpecialSymbols.BlueSymbol + txt1 + "\n";
                    }
                }

                try
                {
                    // LEVEL is scaled from 0–128 to 0–100 in integer arithmetic, for example 64
                    // gives 50 and 128 gives 100. A missing or invalid attribute leaves
                    // OutputLevel unchanged.
                    errorEventArgs.OutputLevel = int.Parse(node.Attributes["LEVEL"].Value) * 100 / 128;
                }
                catch (Exception)
                {
                }

                LogLevels loglevel = LogLevels.Info;

                if (isError)
                {
                    loglevel = LogLevels.Error;
                }
                else if (isWarning)
                {
                    loglevel = LogLevels.Warning;
                }

                errorEventArgs.ErrorLevel = loglevel;

                // Every node that is not skipped raises one event, including nodes whose ID failed
                // to parse.
                OnErrorReceived(errorEventArgs);
            }

            // A dialog is shown only when at least one entry without the internal flag was
            // collected.
            if (errmsg.Length > 0)
            {
                string version = Device.SWVersion == null ? "" : Device.SWVersion.ToString();


                MessageTypes type = MessageTypes.Info;

                MessageBoxIcon icon = MessageBoxIcon.Information;

                // The icon follows the worst severity present: error before warning before info.
                if (containError)
                {
                    icon = MessageBoxIcon.Error;
                }
                else if (containWarning)
                {
                    icon = MessageBoxIcon.Warning;
                }

                // isBlockingError reflects the last node whose ID was parsed, including a
                // busy-scan node that was skipped. A blocking message is shown modally with the
                // symbols stripped, titled with the device type and software version, and the
                // timed box is not used.
                if (isBlockingError)
                {
                    errmsg = errmsg.Replace(SpecialSymbols.RedSymbol, "");
                    errmsg = errmsg.Replace(SpecialSymbols.BlueSymbol, "");
                    errmsg = errmsg.Replace(SpecialSymbols.BrownSymbol, "");

                    FlexibleMessagingBox.Show(errmsg, String.Format("{0} (V.{1})", DeviceType.Text(Device.SerialNumber), version),
                        MessageBoxButtons.OK, icon);
                    return;
                }

                // The message type stays Info here whatever the icon would be. If the manager
                // returns no box, nothing is shown.
                MessageBoxWithTimer msgbox = DocumentManager.CreateMessageBoxWithTimer(true);

                if (msgbox != null)
                {
                    msgbox.ShowMessage(morpheusDevice, errmsg, (uint)lastid, type, true);
                }
            }
        }

		/// <summary>
		/// Clears the scan image only for the four scan-failure IDs; other IDs do nothing. If View
		/// is not a MorpheusDeviceView, the `as` cast yields null and the resulting exception is
		/// swallowed.
		/// </summary>
		private void HandleSepcialError(MorpheusErrorMessageID msgid)
		{
			switch (msgid)
			{
				case MorpheusErrorMessageID.Scan_Acquisition_failed:
				case MorpheusErrorMessageID.VRF1DSE_Aborted:
				case MorpheusErrorMessageID.Scanning_failed:
				case MorpheusErrorMessageID.SE_NoScanDataFromDevice:
					try
					{
						(View as MorpheusDeviceView).ClearScanImage();
					}
					catch
					{
					}

					break;
			}
		}


		#endregion

		#region Status handling

		/// <summary>
		/// XML status replies are ignored. A byte payload is read as one status code and raised as
		/// a status event.
		/// </summary>
		protected void ReceivedStatus(DataReceivedEventArgs e)
		{
			//normal status
			if (e.Tag is XmlDocument)
			{
				return;
			}
			else if (e.Tag is byte[])
			{
				byte[] bytes = e.Tag as byte[];
				if (bytes == null)
				{
					return;
				}
				// Reads the first four bytes in the machine's byte order, so on a little-endian
				// machine the bytes 01 00 00 00 give 1. A payload shorter than four bytes makes
				// BitConverter throw, and the exception is not caught here.
				int errorid = BitConverter.ToInt32(bytes, 0);
				// Only TextID and ID are filled; Text is left unset for status events.
				string device = DeviceStatus.DeviceStatusToString(errorid);

				ReportEventArgs errorEventArgs = new ReportEventArgs();
                errorEventArgs.TextID = device;
                errorEventArgs.ID = errorid;

				OnStatusReceived(errorEventArgs);
			}
		}
		#endregion

		#region Log message handling;

		/// <summary>
		/// Reads only the first MSG child of the log reply. A named ID gets the key
		/// "MorpheusLogMessageID.&lt;name&gt;" as TextID. An unnamed ID gets the fallback text plus
		/// its hex value. A failed parse leaves ID at its default and Text as the fallback.
		/// </summary>
		protected void ReceivedLog(DataReceivedEventArgs e)
		{
			if (e.Tag is XmlDocument)
			{
				XmlNode node = (e.Tag as XmlDocument).DocumentElement["MSG"];

				if (node != null)
				{
					ReportEventArgs errorEventArgs = new ReportEventArgs();
					string errortext = "Unknown Message received";
					Localizator.TranslateWithApplicationDictionary("MorpheusLogMessage.Unknown", errortext);

					try
					{
						string txt = node.Attributes["ID"].Value;
						errorEventArgs.Text = errortext + ":" + txt;

						int errorid = int.Parse(txt);
						errorEventArgs.ID = errorid;

						string idname = ((MorpheusLogMessageID)errorid).ToString();

						if (idname == errorid.ToString())
						{
                            errorEventArgs.TextID = errortext + ": 0x" + errorid.ToString("X");
						}
						else
						{
							errorEventArgs.TextID = "MorpheusLogMessageID." + idname;
						}
					}
					catch (Exception)
					{
						errorEventArgs.Text = errortext;
					}

					try
					{
						errorEventArgs.OutputLevel = int.Parse(node.Attributes["LEVEL"].Value) * 100 / 128;
					}
					catch (Exception)
					{
					}

					errorEventArgs.ErrorLevel = LogLevels.Log;

					// The two error-counter log IDs are never forwarded. Every other log message
					// is raised at LogLevels.Log.
					if ((errorEventArgs.ID != (long)MorpheusLogMessageID.TWIN_LOG_ERR_COUNTER_AFTER_ACHIEVE_MAX) &&
						(errorEventArgs.ID != (long)MorpheusLogMessageID.TWIN_LOG_ERR_COUNTER_AFTER_ACHIEVE_MAX_DECRYPT))
					{
						OnLogReceived(errorEventArgs);
					}
				}
			}
		}

		#endregion

		#region Version handling

		/// <summary>
		/// Processes VERSIONINFO when present and always requests licence information afterwards,
		/// even when the node is missing.
		/// </summary>
		protected void ReceivedVersion(DataReceivedEventArgs e)
		{
			if (e.Tag is XmlDocument)
			{
				XmlNode node = (e.Tag as XmlDocument).DocumentElement["VERSIONINFO"];

				if (node != null)
				{
					ProcessVersionInfo(node);
				}

				GetLicenceInfo();
			}
		}

		/// <summary>
		/// Device info is processed before version info. The state-modified event is raised for
		/// every XML reply, even when both nodes are absent.
		/// </summary>
		protected void ReceivedDeviceInfo(DataReceivedEventArgs e)
		{
			if (e.Tag is XmlDocument)
			{
				XmlNode infonode = (e.Tag as XmlDocument).DocumentElement["DEVICEINFO"];
				LicencedFeatures features = LicencedFeatures.Unknown;

				if (infonode != null)
				{
					ProcessDeviceInfo(infonode, ref features);
				}

				XmlNode versionnode = (e.Tag as XmlDocument).DocumentElement["VERSIONINFO"];

				if (versionnode != null)
				{
					ProcessVersionInfo(versionnode);
				}

				base.OnStateModified(new DocumentEventArgs(this));
			}
		}

		protected void ProcessVersionInfo(XmlNode xmlversion)
		{
			if (xmlversion != null)
			{
				try
				{
					Version version = new Version(int.Parse(xmlversion.Attributes["BASE"].Value),
						int.Parse(xmlversion.Attributes["SUB"].Value),
						int.Parse(xmlversion.Attributes["RELEASE"].Value),
						int.Parse(xmlversion.Attributes["BUILD"].Value));

					// SWVersion is set before the optional build number, so a missing
					// BUILDPROCESSNO does not block the version update.
					Device.SWVersion = version;

					try
					{
						Device.BuildNumber = xmlversion.Attributes["BUILDPROCESSNO"].Value;
					}
					catch
					{
					}

					// The tag is set on this new object, not on morpheusDevice, and this object is
					// what the version-changed event carries.
					IDevice device = new MorpheusDevice();
					device.FromDevice(morpheusDevice);

					try
					{
						// Any failure while building the tag keeps whatever part was already set,
						// and the event is still raised below.
						XmlNode deviceversion = xmlversion.ParentNode["DEVICEVERSION"];
						string info = "";

						if (deviceversion.Attributes["CUBE"] != null)
						{
							info = deviceversion.Attributes["CUBE"].Value;
							device.Tag = info;

							if (deviceversion.Attributes["CAMSERIAL"] != null)
							{
								info = info + ";" + deviceversion.Attributes["CAMSERIAL"].Value;
								device.Tag = info;
							}
						}
						else
						{
							XmlNode subversion = deviceversion["VERSIONINFO"];

							if (subversion != null)
							{
								Version cubeversion = new Version(int.Parse(subversion.Attributes["BASE"].Value),
									int.Parse(subversion.Attributes["SUB"].Value),
									int.Parse(subversion.Attributes["RELEASE"].Value),
									int.Parse(subversion.Attributes["BUILD"].Value));
								string buildno = subversion.Attributes["BUILDPROCESSNO"].Value;

								info = cubeversion.ToString() + "/" + buildno;
								device.Tag = info;
							}

							if (deviceversion.Attributes["CAMSERIAL"] != null)
							{
								info = info + ";" + deviceversion.Attributes["CAMSERIAL"].Value;
								device.Tag = info;
							}
						}
					}
					catch
					{
					}

					OnDeviceVersionChanged(new DeviceEventArgs(device));
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Forwards product messages only to users who have both the DEVELOPER and SUPPORTTEST
		/// permission nodes. Any exception while reading the configuration counts as not permitted.
		/// Each MSG holds Base64-encoded UTF-8 text in its TXT child; if decoding fails, the
		/// fallback text is logged instead.
		/// </summary>
		protected void ReceivedProductMessage(DataReceivedEventArgs e)
		{
			bool isSupportUser = false;

			try
			{
				isSupportUser = (Ixberel.IO.Configuration.Configuration.User.PermissionNode["DEVELOPER"] != null) &&
					(Ixberel.IO.Configuration.Configuration.User.PermissionNode["SUPPORTTEST"] != null);
			}
			catch
			{
			}

			if (isSupportUser && (e.Tag is XmlDocument))
			{
				string errortext = "Unknown Message received";
				Localizator.Translate("MorpheusLogMessage.Unknown", ref errortext);

				XmlNodeList nodelist = (e.Tag as XmlDocument).DocumentElement.SelectNodes("MSG");

				foreach (XmlNode node in nodelist)
				{
					if (node == null)
					{
						continue;
					}

					ReportEventArgs logEventArgs = new ReportEventArgs();

					try
					{
						logEventArgs.Text = Encoding.UTF8.GetString(Convert.FromBase64String(node["TXT"].FirstChild.Value));
					}
					catch (Exception)
					{
						logEventArgs.Text = errortext;
					}

					logEventArgs.ErrorLevel = LogLevels.LogProduct;

					OnLogReceived(logEventArgs);
				}
			}
		}

		/// <summary>
		/// Builds VERIFIER/CONNECT/DEVICE with TYPE, PWD, a RESPONSIBLE name, FORCECONNECT and an
		/// optional TARGET, then sends it as a Login command. It does nothing when no device is
		/// set. Every early return and every exception inside the build, including the deliberate
		/// throws on a declined takeover, ends the call without sending and leaves the timer
		/// disabled.
		/// </summary>
		public void RequestLogin(string name, DeviceTypes type, string password, bool autoConnection)
		{
			if (morpheusDevice != null)
			{
				timer.Enabled = false;
				_pendingCommands.Remove(PendingCommandTypes.DeviceLogOutActive);

				XmlDocument xmldoc = new XmlDocument();

				try
				{
					xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

					XmlNode parent = SettingFile.InsertNode(xmldoc, xmldoc.DocumentElement, "CONNECT");
					SettingFile.EditAttribute(xmldoc, parent, "CANUSER", "1");

					XmlNode devicenode = SettingFile.InsertNode(xmldoc, parent, "DEVICE");
					SettingFile.EditAttribute(xmldoc, devicenode, "TYPE", type.ToString());
					SettingFile.EditAttribute(xmldoc, devicenode, "PWD", password);

					XmlNode responsible = SettingFile.InsertNode(xmldoc, devicenode, "RESPONSIBLE");
					SettingFile.EditAttribute(xmldoc, responsible, "ENCODE", XmlValueEncodings.Base64.ToString());
					// The name is sent as Base64 of its UTF-8 bytes, which the ENCODE attribute
					// declares; for example "Al" becomes "QWw=".
					SettingFile.EditAttribute(xmldoc, responsible, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(name)));

					bool isConflict = false;

					// Starts at 0 and is raised to 1 at the end only when isConflict is set.
					SettingFile.EditAttribute(xmldoc, devicenode, "FORCECONNECT", "0");

					DeviceTypes devType = DeviceType.Parse(morpheusDevice.SerialNumber);

					if (morpheusDevice.Tag != null)
					{
						try
						{
							// The tag is expected as "ip\tport". With fewer than two tokens,
							// reading PORT throws and the outer catch swallows it, so TARGET keeps
							// the IP but has no PORT.
							string[] tokens = morpheusDevice.Tag.ToString().Split('\t');
							XmlNode targetnode = SettingFile.InsertNode(xmldoc, devicenode, "TARGET");
							SettingFile.EditAttribute(xmldoc, targetnode, "IP", tokens[0]);
							SettingFile.EditAttribute(xmldoc, targetnode, "PORT", tokens[1]);

							try
							{
								// The adapter checks apply only to the two BRARIVODigit types when
								// they are not directly connected.
								if ((devType == DeviceTypes.BRARIVODigitBox) || (devType == DeviceTypes.BRARIVODigitSC))
								{
									if (!morpheusDevice.IsDirectConnection)
									{
										List<NetWorkAdapter> nws = BasicFunctions.AllNetWorkAdapters;
										bool isValid = BasicFunctions.ValidateIPSettings(nws);
										if (!isValid)
										{
											string message = "IP Configuration Error. Some conflicts have been found.";
											message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.IPConfigureError_IPConflict", message);
											morpheusDevice.Opened = false;
											FlexibleMessagingBox.Show(message, Application.ProductName,
												MessageBoxButtons.OK, MessageBoxIcon.Error);

                                            Debugging.DebugTranswin32("Connect to Device Error: " + message);
											return;
										}
										else
										{
											// Runs only after the adapter settings validated
											// without conflicts.
											isValid = BasicFunctions.IsIPAddressReachable(nws, tokens[0]);
											if (!isValid)
											{
												string message = "IP Configuration Error. Device is not reachable.";
												message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.IPConfigureError_DeviceNotReachable", message);

                                                Debugging.DebugTranswin32("Connect to Device Error: " + message);
                                                Debugging.DebugTranswin32("IP Address of Device to be connected: " + tokens[0]);

												string message1 = "Do you want to start the intern searching devcie dialog?\r\n";
												message1 += "In this dialog you can change the ip address of the device.\r\n";
												message = message + "\r\n" +
													Localizator.Translate("TransWin32.ErrorMsg.IPConfigureError_StartInternBrowseDevice", message1);
												DialogResult result = FlexibleMessagingBox.Show(message, Application.ProductName,
													MessageBoxButtons.YesNo, MessageBoxIcon.Information);

												if (result == DialogResult.Yes)
												{
													// On Yes, the target is redirected to the loopback
													// address, the internal device search is started and
													// _generatedTime is moved five minutes ahead. On No,
													// _generatedTime is moved 240 minutes ahead and the
													// login is abandoned.
													SettingFile.EditAttribute(xmldoc, targetnode, "IP", "127.0.0.1");

													NativeMethods.FindAndSetActiveDeviceSearchCubeIntern();

													_generatedTime = DateTime.Now + new TimeSpan(0, 5, 0);
												}
												else
												{
													morpheusDevice.Opened = false;
													_generatedTime = DateTime.Now + new TimeSpan(0, 240, 0);
													return;
												}
											}
										}
									}
								}
							}
							catch
							{
							}
						}
						catch
						{
						}
					}

					// A non-empty client host name means another client currently holds the
					// device.
					if ((morpheusDevice.ClientHostName != null) && (morpheusDevice.ClientHostName.Length > 0))
					{
						#region//test, if the verifier is run on this pc.

						string hostname = morpheusDevice.ClientHostName;
						string hostname1 = "[" + hostname + "]";

						bool runOnThisPC = false;

						try
						{
							// A host name that is not an IP literal makes Parse throw, leaving
							// runOnThisPC false and the name shown in brackets. On success, the
							// reverse-resolved host name replaces it without brackets.
							IPAddress clientip = IPAddress.Parse(hostname);
							IPAddress[] addresslist = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

							foreach (IPAddress address in addresslist)
							{
								if (address.GetHashCode() == clientip.GetHashCode())
								{
									runOnThisPC = true;
									break;
								}
							}

							hostname = Dns.GetHostEntry(clientip).HostName;
							hostname1 = hostname;
						}
						catch
						{
						}

						#endregion

						// When the device is held by this same PC, the connection is forced
						// without asking.
						if (runOnThisPC)
						{
							isConflict = true;
						}
						else
						{
							// An automatic connection never takes over a session held by another
							// PC; the exception aborts the login.
							if (autoConnection)
							{
								isConflict = false;
								
								throw new Exception("Morpheus Not Free");
							}

							bool bConfirm = true;

							switch (devType)
							{
								case DeviceTypes.DevMLV:
								case DeviceTypes.DevMLVPlus:

									if ((morpheusDevice.SWVersion != null) && (morpheusDevice.SWVersion < new Version("1.0.19.0")))
									{
										bConfirm = false;
									}
									break;
                                case DeviceTypes.BRARIVODigitBox:
                                case DeviceTypes.BRARIVODigitSC:
                                    bConfirm = false;
                                    isConflict = true;
                                    break;
							}

							if (bConfirm)
							{
								string send = "Verifier is currently used by the PC of {0}, user of {1}.\r\n ";
								send += "Do you want to disconnect the connection and connect to the device anyway?";
								send = Localizator.TranslateWithMessageID("MorpheusLoginErrorMessage.HardConnectToMLVDevice", send);

								try
								{
									// If the translated text has unexpected placeholders,
									// formatting fails and the text is shown as it is.
									send = string.Format(send, hostname1, morpheusDevice.ClientUserName);
								}
								catch
								{
								}

								DialogResult result = FlexibleMessagingBox.Show(send,
									Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

								if (result == DialogResult.OK)
								{
									isConflict = true;
								}
								else
								{
									// Declining resets the device to idle and closed, then aborts
									// through the catch below without sending.
									isConflict = false;
									SetDeviceIdleStatus();
									morpheusDevice.Opened = false;

									throw new Exception("Morpheus Not Free");
								}
							}
						}

					}

					if (isConflict)
					{
						SettingFile.EditAttribute(xmldoc, devicenode, "FORCECONNECT", "1");
					}
				}
				catch (Exception)
				{
					return;
				}

				// Pending commands are cleared so that only the Login command is tracked while the
				// timer waits for its reply.
				_pendingCommands.Clear();

                Debugging.DebugTranswin32("TW32 Request to login to Morpheus done");

				morpheusDevice.Send(CommandType.Login, xmldoc);
				_pendingCommands.Add(CommandType.Login);

                _isAutoConnection = autoConnection;

				timer.Enabled = true;

				Console.WriteLine("Login/out: Request Login-Autentification send to Morpheus");
			}
		}

		#endregion

	}
}
