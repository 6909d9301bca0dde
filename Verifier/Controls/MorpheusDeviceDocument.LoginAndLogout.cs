/*
 * Runs the login and logout handshake with a Morpheus device. ReceivedLoginAck handles a login
 * acknowledge only while a Login command is pending. On acceptance it reads the password and
 * user-management settings, checks the data server connection in strict mode, and sets the device
 * to Connected. It then sends the PC clock and a device info request, and either asks for users or
 * waits in a busy state under a long timeout. RequestLogout sends cleanup and user-logout
 * telegrams, then Logout, and only afterwards records Logout as pending. ReceivedLogoutAck needs
 * that pending entry, clears all pending commands and marks the device closed.
 */
namespace Verifier.Controls
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml;

	using Ixberel.IO.Report;
	using Ixberel.IO.Configuration;
	using Ixberel.IO.Localization;

	using Verifier.Device;
	using Verifier.Network.Morpheus;

	using Ixberel.VrfDataServerClient;
	using System.Text;
	

	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
		#region Event methods

		/// <summary>
		/// Handles a CONNECTACK telegram. The accept branch returns before the final Opened check,
		/// so only the failure and exception paths can reset Opened there.
		/// </summary>
		private void ReceivedLoginAck(DataReceivedEventArgs e)
		{
            // Acks that arrive without a preceding login request are only logged and otherwise
            // ignored.
            if (_pendingCommands.Contains(CommandType.Login))
            {
				Debugging.DebugTranswin32("MorpheusDeviceDocument: ReceivedLoginAck From Morphues");

                // authentification in answered
                Application.UseWaitCursor = false;

                Console.WriteLine("Login/out: Authentification answered");
				morpheusDevice.TryToConnect = false;

				// process data sent
				try
				{
					// remove from sending 'queue'
					_pendingCommands.Remove(CommandType.Login);
 					
					// stop timeout
					timer.Enabled = false;

					// When the payload is not an XmlDocument, a synthetic CONNECTACK with RESULT
					// Unknown is built so that the normal result handling below runs instead of a
					// separate path.
					XmlDocument xmlDoc = e.Tag as XmlDocument;

					if (xmlDoc == null)
					{
						// no data -> simulate error
						xmlDoc = new XmlDocument();
						xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						XmlNode subitem = SettingFile.InsertNode(xmlDoc, xmlDoc.DocumentElement, "CONNECTACK");
						if (subitem != null)
						{
							SettingFile.InsertAttribute(xmlDoc, subitem, "RESULT", ((int)MorpheusLoginErrorMessageID.Unknown).ToString());
						}
					}
					
					//debug message to see the xml string in readable style
                    try
                    {
                        // Writes the root's content indented, then cuts at the first '>' so only
                        // the first child's opening tag and its attributes are logged, e.g.
                        // `<CONNECTACK RESULT="1"` without the bracket; if there is no '>',
                        // Substring throws and the empty catch drops the log line.
                        StringWriter st = new StringWriter();

                        using (XmlTextWriter tx = new XmlTextWriter(st))
                        {
                            tx.Formatting = Formatting.Indented;
                            xmlDoc.DocumentElement.WriteContentTo(tx);
                        }
                        string strXml = st.ToString();
                        int index = strXml.IndexOf(">");
                        strXml = strXml.Substring(0, index);
 
                        Debugging.DebugTranswin32("MorpheusDeviceDocument: ReceivedLoginAck Result: " + strXml);
                    }
                    catch { }

					// process acknowledging data
					XmlNode subnode = xmlDoc.DocumentElement["CONNECTACK"];
					// A missing CONNECTACK node or RESULT attribute throws a
					// NullReferenceException, and a non-numeric value throws a FormatException;
					// both land in the outer catch as "authentification data is unknown".
					MorpheusLoginErrorMessageID messageID = (MorpheusLoginErrorMessageID) int.Parse(subnode.Attributes["RESULT"].Value);

					if (messageID == MorpheusLoginErrorMessageID.Accept)
					{
						// we are connected to a PC with TransWin32
						// now close device opening message
                        DocumentManager.CloseMessageBoxForTheDevice(morpheusDevice);
                        // A missing PASSWORD attribute leaves the empty string, so the password is
                        // required only when the device sent a non-empty value.
                        _deviceSavedPassWord = string.Empty;
						_passWordRequired = false;
						try
						{
							_deviceSavedPassWord = subnode.Attributes["PASSWORD"].Value;
						}
						catch { }
						_passWordRequired = _deviceSavedPassWord.Length > 0;

						_hasUserMangeFunction = false;
						try
						{
							// The mere presence of a USERLIST child marks the device as having
							// user management, whatever its attributes.
							if (subnode["USERLIST"] != null)
								_hasUserMangeFunction = true;
						}
						catch { }

						try
						{
							// USERADMINACTIVE greater than 0 means management is possible; a
							// missing list, attribute or bad number gives false.
							int iItem = int.Parse(subnode["USERLIST"].Attributes["USERADMINACTIVE"].Value);
							_isUserManagePossible = (iItem > 0);
						}
						catch
						{
							_isUserManagePossible = false;
						}
						try
						{
							// The flag is inverted: DEACTIVATED="0" means active and
							// DEACTIVATED="1" means inactive, while a missing value counts as
							// inactive.
							int iItem = int.Parse(subnode["USERLIST"].Attributes["DEACTIVATED"].Value);
							_isUserManageActive = (iItem == 0);
						}
						catch
						{
							_isUserManageActive = false;
						}
						
						// Check DataServer connection
						if (VrfDataServerDllClient.IsStrictMode)
						{
							// -1 stands for "attribute missing or unparsable". Both -1 and 0 abort
							// the login, and 1 accepts. Any other number continues without setting
							// _connectionAccepted here.
							int iItem = -1;
							try
							{
								iItem = int.Parse(subnode.Attributes["DATASERVERCONNECTION"].Value);
							}
							catch { }
							if (iItem == -1 || iItem == 0)
							{
								string msg = "";
								if (iItem == -1)
								{
									msg = "Verifier driver is not in Audit Trail mode. It will be restarted.";
									msg = Localizator.Translate("TransWin32.ErrorMsg.VRFNotInAuditTrialMode", msg);
								}
								else
								{
									if (iItem == 0)
									{
										msg = "User authentification in Verifier driver failed. It will be restarted.";
										msg = Localizator.Translate("TransWin32.ErrorMsg.VRFNoUserAuthentification", msg);
									}
								}

								Debugging.DebugTranswin32("MorpheusDeviceDocument: ReceivedLoginAck Error: " + msg);
								// we are not connected to a PC with Verifier driver in strict mode
								// replace error
								ReportEventArgs em = new ReportEventArgs();
								em.Text = msg;
								em.ErrorLevel = LogLevels.FatalError;
								OnErrorReceived(em);

								DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Error, true);
								// if device is busy, need to set device free otherwise will bring an error while open the device
								_deviceBusy = 0;
								// If the device was already opened during the connect phase, it is
								// only flagged closed. Otherwise the driver is killed in auto mode
								// and a moment 15 seconds ahead is stored in _generatedTime.
								if (morpheusDevice.Opened)
								{
									// device is already open (open from status "TryToConnect"until "DeviceLoginAck"), no need to open again
									morpheusDevice.Opened = false;
								}
								else
								{
									// restart the verifier driver and continue after 15 seconds
									OnDeviceKillPCMorpheus(new DeviceEventArgs(morpheusDevice, "GMPMode System Auto"));
									_generatedTime = DateTime.Now + new TimeSpan(0, 0, 15);
								}

								// fire changed state for all registered parts
								OnUserInfoChanged(new DeviceEventArgs(morpheusDevice, null));

								// Leaves before the device is set to Connected and before anything
								// is sent to it.
								return;
							}
							if (iItem == 1)
								_connectionAccepted = true;
						}
						else
						{
							_connectionAccepted = true;
						}


						// From here the login counts as successful; later errors in this branch
						// still reach the outer catch.
						morpheusDevice.State = DeviceStates.Connected;

                        Console.WriteLine("Login/out: Login and Authentification gracefully succeeeded");

                        // show message
                        ReportEventArgs e2 = new ReportEventArgs();

                        e2.TextID = "MorpheusLoginErrorMessageID.Accept";
                        OnStatusReceived(e2);

						// log acknowledging for event listeners
						OnDeviceLoginAck(new DeviceEventArgs(morpheusDevice, xmlDoc));

						// DEVICEINFO and VERSIONINFO are read from the received message itself;
						// each is processed only if present.
						XmlNode DeviceInfos = (e.Tag as XmlDocument).DocumentElement["DEVICEINFO"];
	
						// Starts with no licensed features; ProcessDeviceInfo may fill the value
						// through the ref parameter.
						LicencedFeatures devlicence = 0;

						if (DeviceInfos != null)
						{
							ProcessDeviceInfo(DeviceInfos, ref devlicence);
						}

						// version of major and minor
						XmlNode VersionInfo = (e.Tag as XmlDocument).DocumentElement["VERSIONINFO"];
						if (VersionInfo != null)
						{
							ProcessVersionInfo(VersionInfo);
						}
						// for system configuration
						XmlDocument doc = new XmlDocument();
						// Builds VERIFIER/CONFIGSYSTEM/DATETIME from the PC's local time, with
						// unpadded components, e.g. March 5 at 09:07:03 becomes MONTH="3" DAY="5"
						// HOUR="9" MINUTE="7" SECOND="3".
						doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						XmlNode configSystem = SettingFile.CreateNode(doc, "CONFIGSYSTEM");
						XmlNode dateTime = SettingFile.CreateNode(doc, "DATETIME");

						//set current time
						DateTime temp = DateTime.Now;
						SettingFile.EditAttribute(doc, dateTime, "YEAR", temp.Year.ToString());
						SettingFile.EditAttribute(doc, dateTime, "MONTH", temp.Month.ToString());
						SettingFile.EditAttribute(doc, dateTime, "DAY", temp.Day.ToString());

						SettingFile.EditAttribute(doc, dateTime, "HOUR", temp.Hour.ToString());
						SettingFile.EditAttribute(doc, dateTime, "MINUTE", temp.Minute.ToString());
						SettingFile.EditAttribute(doc, dateTime, "SECOND", temp.Second.ToString());

						configSystem.AppendChild(dateTime);
						doc.DocumentElement.AppendChild(configSystem);
						
						// ConfigSystemAck is added to the pending list so the device's answer to
						// this telegram is recognised.
						morpheusDevice.Send(CommandType.ConfigSystem, doc);
						_pendingCommands.Add(CommandType.ConfigSystemAck);

						// request device infos
						morpheusDevice.Send(CommandType.RequestDeviceInfo);		

						// user logging out analyse
						bool bContinue = false;
						// Strict mode forces user management on and copies the application's
						// active user; if that copy throws, _activeUser keeps its previous value.
						if (VrfDataServerDllClient.IsStrictMode)
						{
							_isUserManagePossible = true;
							_isUserManageActive = true;
							try
							{
								_activeUser = new User(DocumentManager.ActiveUser);
							}
							catch { }

							bContinue = true;
							
						}

						// With user management on, the device password is dropped. Outside strict
						// mode the connection and busy states are marked pending and the user list
						// is requested from index 0. In strict mode the connection is treated as
						// no longer pending and only the active user is asked for.
						if (_isUserManagePossible && _isUserManageActive)
						{
							_deviceSavedPassWord = "";
							_passWordRequired = false;

							if (!VrfDataServerDllClient.IsStrictMode)
							{
								if (!_pendingCommands.Contains(PendingCommandTypes.ConnectionPending))
									_pendingCommands.Add(PendingCommandTypes.ConnectionPending);
								if (!_pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
									_pendingCommands.Add(PendingCommandTypes.DeviceIsBusy);

								RequestUserList(0);
							}
							else
							{
								_pendingCommands.Remove(PendingCommandTypes.ConnectionPending);

								RequestActiveUser();
							}
							
						}
						else
						{
							// Without user management nothing else is requested, so the code goes
							// straight to the busy wait.
							bContinue = true;
						}


						// In strict mode this runs as well as the active-user request, so both
						// wait under the same long timeout.
						if (bContinue)
						{
							// this 'queue' will be removed by a timeout error
							if (!_pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
								_pendingCommands.Add(PendingCommandTypes.DeviceIsBusy);

							// wait until cursor set to wait mode
							Application.UseWaitCursor = true;

							// timeout for answer to device request
							timer.Interval = _TIMERSTATUSLONG;
							timer.Enabled = true;
						}

						return;
					}
					else
					{
						// reset busy for interface
						_connectionAccepted = false;
						// Failure branch: the connection is marked not accepted and the busy
						// counter is reset; the final check below then clears Opened.
						_deviceBusy = 0;

                        // The English text is the fallback if no translation exists for the error
                        // ID; the hexadecimal form of the enum value is appended in brackets.
                        string errorMsg = "Authentification failed because of Error 'MorpheusLoginErrorMessageID." + messageID.ToString() + "'";
                        Localizator.Translate("MorpheusLoginErrorMessageID." + messageID.ToString(), ref errorMsg);
                        errorMsg = errorMsg + "   [0x" + messageID.ToString("X") + "]";


						Console.WriteLine("Login/out: " + errorMsg);

						ReportEventArgs em = new ReportEventArgs();
						em.Text = errorMsg;
						em.ErrorLevel = LogLevels.FatalError;

						// Only an invalid password sets the password-required flag, so the next
						// login can ask for one.
						if (messageID == MorpheusLoginErrorMessageID.InvalidPassword)
						{
							// The device asks for its password: the login needs one.
							_passWordRequired = true;
							// show message
							OnErrorReceived(em);
							// while autoconnection, don't show error message
							if (!_isAutoConnection)
								DocumentManager.ShowErrorMessage(null, errorMsg, MessageTypes.Error, true);
                        }
						else if (messageID == MorpheusLoginErrorMessageID.NoTW32Option)
						{
							// error
							string AnswerLong = "No Transwin32 option on device";
							Localizator.Translate("MorpheusLoginErrorMessageID.NoTW32OptionShort", ref AnswerLong);
							em.Text = AnswerLong;
							OnErrorReceived(em);

							try
							{
								// Fills {0}, {1} and {2} in the translated text with the device
								// name, serial number and IP address. A format error or a missing
								// endpoint leaves the text unchanged.
								errorMsg = string.Format(errorMsg, morpheusDevice.Name, morpheusDevice.SerialNumber, morpheusDevice.EndPoint.Address.ToString());
							}
							catch {}

							// The message box appears only when the text differs from the last one
							// shown; the same error on repeated auto-retries is reported once
							// until ClearLastMessages runs.
							if (_lastErrorMsg.CompareTo(errorMsg) != 0)
							{
							    _lastErrorMsg = errorMsg;
                                // while autoconnection, don't show error message
                                if (!_isAutoConnection)
                                    DocumentManager.ShowErrorMessage(null, errorMsg, MessageTypes.Error, true);
							}
						}
                        else if (messageID == MorpheusLoginErrorMessageID.WrongDeviceID)
						{
							// error
                            OnErrorReceived(em);
                            if (_lastErrorMsg.CompareTo(errorMsg) != 0)
                            {
                                _lastErrorMsg = errorMsg;
                                // while autoconnection, don't show error message
                                if (!_isAutoConnection)
                                    DocumentManager.ShowErrorMessage(null, errorMsg, MessageTypes.Error, true);
                            }
						}

						// fire changed state for all registered parts
						OnUserInfoChanged(new DeviceEventArgs(morpheusDevice, null));
					}
				}
				catch (Exception ex2)
				{
					// Any exception in the handling above ends here; the device is then closed by
					// the check below, since _connectionAccepted was not set to true.
					Debugging.DebugTranswin32("MorpheusDeviceDocument: ReceivedLoginAck Exception: " + ex2.ToString());

					_deviceBusy = 0;
					string errorMsg = "Authentification data is unknown, assume no confirmation";
					Console.WriteLine("Login/out: " + errorMsg);
					Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.AuthentificationUnknown", ref errorMsg);

					ReportEventArgs em = new ReportEventArgs();
					em.Text = errorMsg + "   " + ex2.Message;
					em.ErrorLevel = LogLevels.FatalError;
					OnErrorReceived(em);


					// while autoconnection, don't show error message
					if (!_isAutoConnection)
						DocumentManager.ShowErrorMessage(null, errorMsg, MessageTypes.Error, true);
				}
				
				// Runs after the failure branch or an exception, never after the accept branch,
				// which returns earlier.
				if(!_connectionAccepted)
				{
					morpheusDevice.Opened = false;
				}
			}
			else
			{
				// too many or unexpected ack for login request
				Console.WriteLine("Login/out: Abandoned acknowledge for login received. (no previous login requested!)");
				Debugging.DebugTranswin32("MorpheusDeviceDocument: ReceivedLoginAck: Abandoned acknowledge for login received. (no previous login requested!");
			}
		}

		/// <summary>
		/// Clears the repeat filter so the next identical login error is shown again.
		/// </summary>
		public void ClearLastMessages()
		{
			_lastErrorMsg = "";
		}

		/// <summary>
		/// Does nothing unless a device exists and is opened; any exception during the sequence is
		/// swallowed.
		/// </summary>
		public void RequestLogout()
		{
            if (morpheusDevice != null)
			{
				try
				{
					// Order matters: the telegrams that clear instances, disable and stop timers
					// and notify the device GUI go first. The user logout follows, then a 300 ms
					// pause, Logout, another pause, and only then Logout is recorded as pending
					// and the timeout timer is enabled.
					if (morpheusDevice.Opened)
					{
						// this 'queue' will be removed by ReceivedLogoutAck
						_pendingCommands.Add(PendingCommandTypes.DeviceLogOutActive);

						// clear all device instances
						morpheusDevice.Send(CommandType.DeviceInstanceClearRequest);

						// disable mrp timer
						morpheusDevice.Send(CommandType.TimerSetEnableRequest);
						// stop mrp
						morpheusDevice.Send(CommandType.TimerSetTerminatedRequest);
						
						// inform UI that user need to be stoped
						try
						{
							XmlDocument doc = new XmlDocument();
							doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
							
							// The ACTION attribute tells the device GUI that this PC is logging
							// out.
							XmlNode subitem = SettingFile.AddNode(doc, doc.DocumentElement, "TARGETGUI");
							SettingFile.EditAttribute(doc, subitem, "ACTION", "TW32LogOut");
							morpheusDevice.Send(CommandType.TargetGUI, doc);
						}
						catch {}
						
						// tell device to log out current user
						RequestUserLogout();
						
						// wait for a while
						System.Threading.Thread.Sleep(300);

						// after this the login ack of morpheus will terminate the connection
						morpheusDevice.Send(CommandType.Logout);
						

						// wait for a while
						System.Threading.Thread.Sleep(300);


						
						// this 'queue' will be removed by ReceivedLogoutAck
						_pendingCommands.Add(CommandType.Logout);

						// wait until cursor set to wait-mode
						timer.Enabled = true;
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Returns early unless user management is both possible and active, so devices without it
		/// get no USERLOGOUT telegram.
		/// </summary>
		public void RequestUserLogout()
		{
			if (morpheusDevice != null)
			{
				try
				{
					if (!_isUserManagePossible || !_isUserManageActive)
					{
						return;
					}
					DeviceTypes deviceType;
					try
					{
						// The device type comes from the serial number; 2D devices have their live
						// scan stopped first, and a parse failure skips this step.
						deviceType = DeviceType.Parse(Device.SerialNumber);

						if (DeviceType.is2DDevice(deviceType))
						{// it is 2D device, stop scan first
							RequestStopLiveScan();
						}
					}
					catch {}

					try
					{
						//clear TXT information
						(View as MorpheusDeviceView).AddTextOnImage("");
					}
					catch { }

					// send logout message for specified user encoding
					XmlDocument doc = new XmlDocument();
					// The user name is sent under the active user's encoding, e.g. with Base64 the
					// name "ab" is sent as UTF-8 bytes encoded as "YWI=". If _activeUser is
					// missing, a bare USER element is sent.
					doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><USERLOGOUT/></VERIFIER>");

					XmlNode subitem = SettingFile.InsertNode(doc, doc.DocumentElement["USERLOGOUT"], "USER");
					try
					{
						SettingFile.EditAttribute(doc, subitem, "ENCODE", _activeUser.TxtEncoding.ToString());
						if (_activeUser.TxtEncoding == XmlValueEncodings.Base64)
							SettingFile.EditAttribute(doc, subitem, "NAME", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_activeUser.Name)));
						else
							SettingFile.EditAttribute(doc, subitem, "NAME", _activeUser.Name);
					}
					catch {}

					morpheusDevice.Send(CommandType.RequestUserLogout, doc);
					
					// Blocks the calling thread for 0.5 s and then 1 s around the GUI notification
					// before the user list is requested again from index 0.
					System.Threading.Thread.Sleep(500);
					// send message 'User is logouted'
					try
					{
						XmlDocument dochelp = new XmlDocument();
						dochelp.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						XmlNode subitemhelp = SettingFile.AddNode(dochelp, dochelp.DocumentElement, "TARGETGUI");
						SettingFile.EditAttribute(dochelp, subitemhelp, "ACTION", "TW32UserLogoutDone");
						morpheusDevice.Send(CommandType.TargetGUI, dochelp);
					}
					catch {}	 


					// wait for a while
					System.Threading.Thread.Sleep(1000);

					// requere user list
					RequestUserList(0);
				}
				catch{}
			}
		}

		// Telegram REQUEST
		public void RequestHardWareInfo()
		{
            // DeviceType.Parse is not guarded here, so a bad serial number throws to the caller.
            if (morpheusDevice != null)
			{
				DeviceTypes deviceType = DeviceType.Parse(morpheusDevice.SerialNumber);
				bool is2D = DeviceType.is2DDevice(deviceType);
				if (morpheusDevice.Opened)
				{
				    morpheusDevice.Send(CommandType.Request_HardWare_Info);
					if (!is2D)
					{
                        ShowWaitingDeviceDataDialog();

						// For non-2D devices the waiting dialog's timer is stopped, its counters
						// are reset to 1 of 120 ticks, and it is restarted.
						_waitingDialogTimer.Stop();
						_waitingMaxTimes = 120;
						_waitingTimes = 1;
						_waitingDialogTimer.Start();
					}
				}
				else
				{
					if (!is2D)
					{
                        ShowWaitingDeviceDataDialog();

						_waitingDialogTimer.Stop();
						_waitingMaxTimes = 120;
						_waitingTimes = 1;
						_waitingDialogTimer.Start();
                    }
					// When the device is not opened, nothing is sent and the received-handler runs
					// at once with no data.
					ReceivedHardWareInfo(null);
				}
			}
		}

		/// <summary>
		/// Handles DISCONNECTACK; acks are processed only while a Logout is pending.
		/// </summary>
		private void ReceivedLogoutAck(DataReceivedEventArgs e)
		{
            if (_pendingCommands.Contains(CommandType.Logout))
			{
				// process data sent
				try
				{
                    Console.WriteLine("Login/out: Acknowledge for logout received");

					// remove from sending 'queue'
					_pendingCommands.Remove(CommandType.Logout);
					// Clears every pending entry, including DeviceLogOutActive and any busy or
					// connection markers left from the login.
					_pendingCommands.Clear();

					// stop timeout
					timer.Enabled = false;

					XmlDocument xmlDoc = e.Tag as XmlDocument;
					if (xmlDoc == null)
					{
						// no data -> simulate error
						xmlDoc = new XmlDocument();
						xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						XmlNode subitem = SettingFile.InsertNode(xmlDoc, xmlDoc.DocumentElement, "DISCONNECTACK");
						if (subitem != null)
						{
							SettingFile.InsertAttribute(xmlDoc, subitem, "RESULT", ((int)MorpheusLoginErrorMessageID.Unknown).ToString());
						}
					}
					
					// process acknowledging data
					XmlNode subnode = xmlDoc.DocumentElement["DISCONNECTACK"];
					// Parsing errors here, as in the login ack, go to the catch below.
					MorpheusLoginErrorMessageID messageID = (MorpheusLoginErrorMessageID) int.Parse(subnode.Attributes["RESULT"].Value);

					if (messageID == MorpheusLoginErrorMessageID.Accept)
					{
                        Console.WriteLine("Login/out: Logoff gracefully succeeeded");

                        // show message
                        ReportEventArgs e2 = new ReportEventArgs();

                        e2.TextID = "MorpheusLoginErrorMessageID.LogoutAccept";
                        OnStatusReceived(e2);
					}
					else
					{
						// A rejected logout is only written to the console; no error event or
						// message box is raised.
						string errorMsg = "";
						Localizator.Translate("MorpheusLoginErrorMessageID." + messageID.ToString(), ref errorMsg);
						errorMsg = errorMsg + "   [0x" + messageID.ToString("X") + "]";

						Console.WriteLine("Logoff request failed because of Error 'MorpheusLoginErrorMessageID." + messageID.ToString() + "'");
					}
				}
				catch (Exception)
				{
					string errorMsg = "Logoff request failed because of an unknown reason";
					Console.WriteLine("Login/out: " + errorMsg);
					errorMsg = Localizator.TranslateWithMessageID("MorpheusLoginErrorMessageID.LogoutFailed", errorMsg, "");
				}
				
				// The device is marked closed after every processed logout ack, whether it was
				// accepted, rejected or failed to parse.
				morpheusDevice.Opened = false;
			}
			else
			{
				// too many or unexpected ack for logout request
                Console.WriteLine("Login/out: Abandoned acknowledge for logoff received. (no previous logout send!)");
			}
		}
		
		#endregion
		
		#region User message methods

		/// <summary>
		/// Always replaces any open waiting dialog with a new one owned by the main form;
		/// CanBeClosed is false, and any exception, e.g. from a missing owner, is swallowed.
		/// </summary>
		private void ShowWaitingDeviceDataDialog()
		{
			try
			{
				if (_waitingDialog != null)
				{
					_waitingDialog.Close();
					_waitingDialog = null;
				}
				if (_waitingDialog == null)
				{
					_waitingDialog = new ActionWaitingWithTimeOutDialog(this.morpheusDevice);
					_waitingDialog.Owner = DocumentManager.MainFormApp;
				}

				String dialogMsg = "Device data is transferring from device to PC, Please waiting...";
                Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.DeviceDataIsTransferring", ref dialogMsg);
                _waitingDialog.MessageString = dialogMsg;
				_waitingDialog.CanBeClosed = false;
				_waitingDialog.StartPosition = FormStartPosition.CenterParent;
				_waitingDialog.Owner.Focus();
				_waitingDialog.Show();
			}
			catch{}
		}

		#endregion

	}
}
