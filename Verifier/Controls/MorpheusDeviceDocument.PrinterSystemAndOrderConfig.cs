/*
 * Runs request and reply round trips with the connected device for printer, system, comment,
 * location, evaluation, order number and licence settings. Most paths work the same way: a Request
 * method sends a request command and adds a marker to _pendingCommands, and the matching Process
 * method acts only once both the marker and the reply's command type are pending. It then places
 * the needed section of _config under an empty VERIFIER root, shows a dialog on that document, and
 * on OK puts the section back into _config and sends it to the device, adding an Ack entry. The
 * order number path differs: it keeps a modeless dialog in _ordernumberDialog, refreshes it as
 * replies come in, and does its write-back and sending in the FormClosing handler. _config is the
 * shared settings document that every path reads from and writes to.
 */
using System;

using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{

		#region ProcessConfigDevicePrinter

		/// <summary>
		/// When morpheusDevice is null nothing is sent and no marker is added, so
		/// ProcessConfigPrinter's guard cannot pass for this request.
		/// </summary>
		public void RequestConfigPrinter()
		{
			//send request for config device printer
			if (morpheusDevice != null)
			{
				morpheusDevice.Send(CommandType.RequestConfigPrinter);

				//add to pending list
				_pendingCommands.Add(CommandType.RequestConfigPrinter);
			}
		}

		/// <summary>
		/// Passes its guard only when both the request marker and the ConfigPrinter reply entry are
		/// pending, so a reply with no earlier request is ignored. Removing the request marker
		/// first means another call with the same pending state will not open a second dialog.
		/// </summary>
		private void ProcessConfigPrinter()
		{
			if (_pendingCommands.Contains(CommandType.RequestConfigPrinter) &&
				_pendingCommands.Contains(CommandType.ConfigPrinter))
			{
				//request done
				_pendingCommands.Remove(CommandType.RequestConfigPrinter);


				//device printer configuration controls
				ConfigDevicePrinterDialog dialog = new ConfigDevicePrinterDialog();
				
				// The dialog edits its own document. The section name comes from the enum name in
				// upper case, so ConfigPrinter gives the node name "CONFIGPRINTER".
				dialog.Config = new XmlDocument();
				dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
				// If ReplaceNode reports no CONFIGPRINTER section in _config, no dialog is shown
				// and the ConfigPrinter entry remains in _pendingCommands.
				if (SettingFile.ReplaceNode(CommandType.ConfigPrinter.ToString().ToUpper(),
					_config.DocumentElement,
					dialog.Config.DocumentElement))
				{
					DialogResult result = dialog.ShowDialog();
					// The reply entry is removed once the dialog closes, whatever button closed
					// it.
					_pendingCommands.Remove(CommandType.ConfigPrinter);

					if (result == DialogResult.OK)
					{
						// On OK the edited section goes back into _config first. The outgoing
						// message is then built from _config in a fresh document, so the device
						// receives only VERIFIER/CONFIGPRINTER.
						if (SettingFile.ReplaceNode(CommandType.ConfigPrinter.ToString().ToUpper(),
							dialog.Config.DocumentElement,
							_config.DocumentElement))
						{
							//sent data changes to device
							XmlDocument xmldata = new XmlDocument();
							xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
							if (SettingFile.ReplaceNode(CommandType.ConfigPrinter.ToString().ToUpper(),
								_config.DocumentElement,
								xmldata.DocumentElement))
							{
								morpheusDevice.Send(CommandType.ConfigPrinter, xmldata);

								//add to pending list
								_pendingCommands.Add(CommandType.ConfigPrinterAck);
							}
						}
					}
				}
			}
		}
		#endregion

		#region ProcessConfigDeviceUserConfiguration

		/// <summary>
		/// sends device a request for device user configuration
		/// </summary>
		public void RequestConfigSystem()
		{
			if (this.Device.SWVersion >= new Version("1.0.9.17"))
			{
				if (morpheusDevice != null)
				{
					morpheusDevice.Send(CommandType.RequestConfigSystem);

					//add to pending list
					_pendingCommands.Add(CommandType.RequestConfigSystem);
				}
			}
		}

		/// <summary>
		/// receives device user configuration
		/// </summary>
		private void ProcessConfigSystem()
		{
			if (_pendingCommands.Contains(CommandType.RequestConfigSystem) &&
				_pendingCommands.Contains(CommandType.ConfigSystem))
			{
				//request done
				_pendingCommands.Remove(CommandType.RequestConfigSystem);


				//device user configuration controls
				ConfigDeviceSystemDialog dialog = new ConfigDeviceSystemDialog();
				

				dialog.Config = new XmlDocument();
				dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
				try
				{
					// DeviceType.Parse on the serial number can throw. The catch swallows any
					// failure, and the dialog then keeps its own default for ChangeDeviceDateTime.
					DeviceTypes devicetype = DeviceType.Parse(morpheusDevice.SerialNumber);
					// For these four device types the date/time option is switched off before the
					// dialog opens.
					if (devicetype == DeviceTypes.DevMLVCube || devicetype == DeviceTypes.DevMLVCubePlus || devicetype == DeviceTypes.DevCK2D || devicetype == DeviceTypes.DevCK2DPlus)
					{
						dialog.ChangeDeviceDateTime = false;
					}
				}
				catch { }
				if (SettingFile.ReplaceNode(CommandType.ConfigSystem.ToString().ToUpper(),
					_config.DocumentElement,
					dialog.Config.DocumentElement))
				{
					DialogResult result = dialog.ShowDialog();
					_pendingCommands.Remove(CommandType.ConfigSystem);

					if (result == DialogResult.OK)
					{
						// With both options off, OK closes the dialog without writing anything
						// back into _config and without sending.
						bool sentnetwork = (dialog.ChangeDeviceDateTime || dialog.ChangeDeviceNetWork) ? true : false;
						if (sentnetwork)
						{

							if (SettingFile.ReplaceNode(CommandType.ConfigSystem.ToString().ToUpper(),
								dialog.Config.DocumentElement,
								_config.DocumentElement))
							{

								//sent data changes to device
								XmlDocument xmldata = new XmlDocument();
								// The payload starts with an empty CONFIGSYSTEM element so that
								// only the chosen subsections are added to it. For example, with
								// only the network option on, the message is
								// VERIFIER/CONFIGSYSTEM/NETWORK with no DATETIME.
								xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><CONFIGSYSTEM/></VERIFIER>");

								if (dialog.ChangeDeviceDateTime)
								{
									// The string indexer returns the first child element named
									// CONFIGSYSTEM, in _config and in the payload alike.
									SettingFile.ReplaceNode("DATETIME",
										_config.DocumentElement["CONFIGSYSTEM"],
										xmldata.DocumentElement["CONFIGSYSTEM"]);
								}

								if (dialog.ChangeDeviceNetWork)
								{
									SettingFile.ReplaceNode("NETWORK",
										_config.DocumentElement["CONFIGSYSTEM"],
										xmldata.DocumentElement["CONFIGSYSTEM"]);
								}

								morpheusDevice.Send(CommandType.ConfigSystem, xmldata);

								//add to pending list
								_pendingCommands.Add(CommandType.ConfigSystemAck);
							}
						}
					}
				}
			}
		}
		#endregion

		#region ProcessConfigDeviceComment

		/// <summary>
		/// sends device a request for device default information
		/// </summary>
		public void RequestConfigDefaultComment()
		{
			morpheusDevice.Send(CommandType.RequestConfigCocoon);
			// The default comment and company info requests both send RequestConfigCocoon. The
			// distinct PendingCommandTypes marker decides whether ProcessConfigDefaultComment or
			// ProcessConfigCompanyInfo handles the ConfigCocoon reply.
			_pendingCommands.Add(PendingCommandTypes.RequestConfigDefaultComment);
		}

		/// <summary>
		/// receive device default comment
		/// </summary>
		private void ProcessConfigDefaultComment()
		{
			if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigDefaultComment) &&
				_pendingCommands.Contains(CommandType.ConfigCocoon))
			{
				//request done
				_pendingCommands.Remove(PendingCommandTypes.RequestConfigDefaultComment);


				//default comment controls
				ConfigCommentDialog dialog = new ConfigCommentDialog();
				dialog.EnableEditGS1 = true;
				
				// Without a CONFIGCOCOON section in _config, no dialog is shown and the
				// ConfigCocoon entry stays pending.
				if (_config.DocumentElement["CONFIGCOCOON"] != null)
				{
					dialog.Xml = new XmlDocument();
					dialog.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
					// A missing COMMENT is allowed: the dialog then starts from the bare VERIFIER
					// root.
					if (_config.DocumentElement["CONFIGCOCOON"]["COMMENT"] != null)
					{
						SettingFile.ReplaceNode("COMMENT",
							_config.DocumentElement["CONFIGCOCOON"], dialog.Xml.DocumentElement);
					}

					DialogResult result = dialog.ShowDialog();
					_pendingCommands.Remove(CommandType.ConfigCocoon);

					if (result == DialogResult.OK)
					{
						// If the dialog returns no COMMENT, a COMMENT node is inserted under
						// CONFIGCOCOON and the first one there is emptied with RemoveAll, which
						// drops its attributes and children. An empty comment is then what gets
						// sent.
						if (dialog.Xml.DocumentElement["COMMENT"] != null)
						{
							SettingFile.ReplaceNode("COMMENT",
								dialog.Xml.DocumentElement, _config.DocumentElement["CONFIGCOCOON"]);
						}
						else
						{
							SettingFile.InsertNode(_config, _config.DocumentElement["CONFIGCOCOON"], "COMMENT");
							_config.DocumentElement["CONFIGCOCOON"]["COMMENT"].RemoveAll();
						}

						XmlDocument xmldoc = new XmlDocument();
						xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						// The message is VERIFIER/CONFIGCOCOON/COMMENT and carries none of the
						// other cocoon settings. It is sent, and the Ack added, only when
						// ReplaceNode finds COMMENT in _config.
						SettingFile.InsertNode(xmldoc, xmldoc.DocumentElement, "CONFIGCOCOON");
						bool res = SettingFile.ReplaceNode("COMMENT",
							_config.DocumentElement["CONFIGCOCOON"], xmldoc.DocumentElement["CONFIGCOCOON"]);
						if (res)
						{
							morpheusDevice.Send(CommandType.ConfigCocoon, xmldoc);
							_pendingCommands.Add(CommandType.ConfigCocoonAck);
						}
					}
				}
			}
		}
		#endregion

		#region ProcessConfigDeviceLocation

		public void RequestConfigCompanyInfo()
		{
			morpheusDevice.Send(CommandType.RequestConfigCocoon);
			_pendingCommands.Add(PendingCommandTypes.RequestConfigCompanyInfo);
		}

		/// <summary>
		/// Follows the same flow as ProcessConfigDefaultComment, but for the LOCATION child of
		/// CONFIGCOCOON. It is keyed on the RequestConfigCompanyInfo marker.
		/// </summary>
		private void ProcessConfigCompanyInfo()
		{
			if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigCompanyInfo) &&
				_pendingCommands.Contains(CommandType.ConfigCocoon))
			{
				//request done
				_pendingCommands.Remove(PendingCommandTypes.RequestConfigCompanyInfo);


				//company location controls
				ConfigLocationDialog dialog = new ConfigLocationDialog();

				if (_config.DocumentElement["CONFIGCOCOON"] != null)
				{
					dialog.Xml = new XmlDocument();
					dialog.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
					if (_config.DocumentElement["CONFIGCOCOON"]["LOCATION"] != null)
					{
						SettingFile.ReplaceNode("LOCATION",
							_config.DocumentElement["CONFIGCOCOON"], dialog.Xml.DocumentElement);

					}
					DialogResult result = dialog.ShowDialog();
					_pendingCommands.Remove(CommandType.ConfigCocoon);

					if (result == DialogResult.OK)
					{
						if (dialog.Xml.DocumentElement["LOCATION"] != null)
						{
							SettingFile.ReplaceNode("LOCATION",
								dialog.Xml.DocumentElement, _config.DocumentElement["CONFIGCOCOON"]);
						}
						else
						{
							// An empty dialog result becomes an emptied LOCATION element, so the
							// device receives a blank location.
							SettingFile.InsertNode(_config, _config.DocumentElement["CONFIGCOCOON"], "LOCATION");
							_config.DocumentElement["CONFIGCOCOON"]["LOCATION"].RemoveAll();
						}
						XmlDocument xmldoc = new XmlDocument();
						xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						SettingFile.InsertNode(xmldoc, xmldoc.DocumentElement, "CONFIGCOCOON");
						bool res = SettingFile.ReplaceNode("LOCATION",
							_config.DocumentElement["CONFIGCOCOON"], xmldoc.DocumentElement["CONFIGCOCOON"]);
						if (res)
						{
							morpheusDevice.Send(CommandType.ConfigCocoon, xmldoc);
							_pendingCommands.Add(CommandType.ConfigCocoonAck);
						}
					}
				}
			}
		}
		#endregion

		#region ProcessConfigDeviceEvaluation

		/// <summary>
		/// Needs four pending entries: the evaluation marker and the ConfigVerify, ConfigCodeSpec
		/// and ConfigControl replies. It does nothing until all three replies have arrived, in any
		/// order.
		/// </summary>
		private void ProcessConfigEvaluation()
		{
			if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigEvaluation) &&
				_pendingCommands.Contains(CommandType.ConfigVerify) &&
				_pendingCommands.Contains(CommandType.ConfigCodeSpec) &&
				_pendingCommands.Contains(CommandType.ConfigControl))
			{
				//request done
				_pendingCommands.Remove(PendingCommandTypes.RequestConfigEvaluation);

				//device configuration controls
				DialogResult result = DialogResult.None;
				// The three sections are gathered into one document for a single dialog. Because
				// the ifs are nested, a section missing from _config means no dialog is shown and
				// result stays None.
				XmlDocument config = new XmlDocument();
				config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
				if (SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(),
					_config.DocumentElement,
					config.DocumentElement))
				{
					if (SettingFile.ReplaceNode(CommandType.ConfigCodeSpec.ToString().ToUpper(),
						_config.DocumentElement,
						config.DocumentElement))
					{
						if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(),
							_config.DocumentElement,
							config.DocumentElement))
						{
							bool viewDetailed = false;
							try
							{
								// A missing VIEW element or attribute, or a value that is not a
								// boolean, throws here and is caught, leaving viewDetailed false.
								// bool.Parse ignores case, so "True" and "false" are both
								// accepted.
								viewDetailed = bool.Parse(Configuration.User.Xml["VIEW"].Attributes["SHOWDETAILEDPARAMETERSPEC"].Value);
							}
							catch (Exception) { }

							// ANALYSISTABLE is passed to the dialog as well, but its result is
							// ignored and it is not written back below, so it is allowed to be
							// missing.
							SettingFile.ReplaceNode("ANALYSISTABLE", _config.DocumentElement, config.DocumentElement);
							ConfigEvaluationDialog dialog = new ConfigEvaluationDialog();
							dialog.Config = config;
							dialog.DeviceType = DeviceType.Parse(morpheusDevice.SerialNumber);
							dialog.Features = morpheusDevice.Features;
							dialog.IsDetailed = viewDetailed;
							dialog.VerifierVersion = morpheusDevice.SWVersion;
							result = dialog.ShowDialog();
							if (result == DialogResult.OK)
							{
								// The dialog's document replaces config, so the write-back below
								// reads what the user edited.
								config = dialog.Config;
							}
						}
					}
				}

				//send data changes to device
				_pendingCommands.Remove(CommandType.ConfigVerify);
				// The three reply entries are cleared whatever the outcome, so a cancelled or
				// skipped dialog still uses up the replies.
				_pendingCommands.Remove(CommandType.ConfigCodeSpec);
				_pendingCommands.Remove(CommandType.ConfigControl);

				// The && chain stops at the first section that ReplaceNode reports missing.
				// Nothing is sent unless all three sections were placed back into _config.
				if (result == DialogResult.OK &&
					SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(),
					config.DocumentElement,
					_config.DocumentElement) &&
					SettingFile.ReplaceNode(CommandType.ConfigCodeSpec.ToString().ToUpper(),
					config.DocumentElement,
					_config.DocumentElement) &&
					SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(),
					config.DocumentElement,
					_config.DocumentElement))
				{
					// Each section goes out as its own message. LoadXml replaces the whole content
					// of xmldata, so reloading the bare root between sends leaves each message
					// holding exactly one section. Each Ack is added only if its section was
					// found.
					XmlDocument xmldata = new XmlDocument();
					xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
					if (SettingFile.ReplaceNode(CommandType.ConfigVerify.ToString().ToUpper(),
						_config.DocumentElement,
						xmldata.DocumentElement))
					{
						morpheusDevice.Send(CommandType.ConfigVerify, xmldata);

						//add to pendingdiag list
						_pendingCommands.Add(CommandType.ConfigVerifyAck);
					}

					xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
					if (SettingFile.ReplaceNode(CommandType.ConfigCodeSpec.ToString().ToUpper(),
						_config.DocumentElement,
						xmldata.DocumentElement))
					{
						morpheusDevice.Send(CommandType.ConfigCodeSpec, xmldata);

						//add to pendingdiag list
						_pendingCommands.Add(CommandType.ConfigCodeSpecAck);
					}

					xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
					if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(),
						_config.DocumentElement,
						xmldata.DocumentElement))
					{
						morpheusDevice.Send(CommandType.ConfigControl, xmldata);

						//add to pendingdiag list
						_pendingCommands.Add(CommandType.ConfigControlAck);
					}

				}
			}
		}
		#endregion

		#region ProcessConfigDeviceOrdernumber

		/// <summary>
		/// sends device a request for device configuration
		/// </summary>
		public void RequestConfigOrdernumber(bool add2dmeasurePending)
		{
			// Only one order number dialog exists at a time. While _ordernumberDialog is set, a
			// repeat call does nothing, including not adding the 2D marker.
			if (_ordernumberDialog == null)
			{
				// Both requests are sent without any pending entry. The dialog opens at once with
				// the current contents of _config, and ProcessConfigOrdernumber later reloads it.
				morpheusDevice.Send(CommandType.RequestConfigCocoon);
				morpheusDevice.Send(CommandType.RequestConfigControl);

				int autoordernumber = Configuration.User.AutoEditOrdernumber;

				_ordernumberDialog = new ConfigOrdernumberDialog();
				_ordernumberDialog.AutoOrderNumberSelection = autoordernumber;
				_ordernumberDialog.Owner = DocumentManager.MainFormApp;
				// The dialog is shown modeless, so this method returns straight away. The
				// write-back and sending happen in the FormClosing handler.
				_ordernumberDialog.FormClosing += _ordernumberDialog_FormClosing;
				_ordernumberDialog.IsAdminUser = HasRightToConfigureMorpheus();

				_ordernumberDialog.Xml = new XmlDocument();
				_ordernumberDialog.Xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
				try
				{
					// Any exception while copying these two sections is swallowed, and the dialog
					// opens with whatever was placed.
					SettingFile.ReplaceNode("CONFIGCOCOON",
						_config.DocumentElement, _ordernumberDialog.Xml.DocumentElement);
					SettingFile.ReplaceNode("CONFIGCONTROL",
						_config.DocumentElement, _ordernumberDialog.Xml.DocumentElement);
				}
				catch { }

				_ordernumberDialog.Owner.Focus();
				_ordernumberDialog.StartPosition = FormStartPosition.CenterParent;
				_ordernumberDialog.Show();
				// This marker tells the closing handler to start a 2D measurement after OK. The
				// Contains check keeps it from being added twice.
				if (add2dmeasurePending)
				{
					if (!_pendingCommands.Contains(PendingCommandTypes.AutoOrderNumberBefore2DMeasure))
					{
						_pendingCommands.Add(PendingCommandTypes.AutoOrderNumberBefore2DMeasure);
					}
				}
			}
		}

		/// <summary>
		/// Refreshes only CONFIGCOCOON in the open dialog; CONFIGCONTROL is not reloaded here. It
		/// does nothing when no dialog is open.
		/// </summary>
		private void ProcessConfigOrdernumber()
		{
			//order number dialog received config from device
			ConfigOrdernumberDialog configDialog = _ordernumberDialog;
			if (configDialog != null)
			{
				//update order number dialog
				if (_config.DocumentElement["CONFIGCOCOON"] != null)
				{
					SettingFile.ReplaceNode("CONFIGCOCOON",
						_config.DocumentElement, _ordernumberDialog.Xml.DocumentElement);
					_ordernumberDialog.Reload();
				}
				_ordernumberDialog.Show();

			}
		}

		/// <summary>
		/// Runs on every close, OK or not. Both early returns skip the cleanup at the end of the
		/// method.
		/// </summary>
		private void _ordernumberDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			//dialog is empty
			if (_ordernumberDialog == null)
			{
				return;
			}

			if (VrfDataServerDllClient.IsForceToCloseTW32)
			{
				return;
			}
			// ensure that TW32 knows that dialog is closed. An instant measurement is possible.
			try
			{
				// Builds a VERIFIER/TARGETGUI message with ACTION="CloseOrderNumberDialog".
				// Failures while building or sending it are swallowed so that closing continues.
				var tw32DialogMessage = new XmlDocument();
				tw32DialogMessage.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
				XmlNode setningnode = SettingFile.InsertNode(tw32DialogMessage, tw32DialogMessage.DocumentElement, "TARGETGUI");
				SettingFile.EditAttribute(tw32DialogMessage, setningnode, "ACTION", "CloseOrderNumberDialog");

				morpheusDevice.Send(CommandType.TargetGUI, tw32DialogMessage);
			}
			catch {}
			

			ConfigOrdernumberDialog dialog = _ordernumberDialog;
			// Writing back, sending and starting a measurement happen only for OK. Cleanup runs in
			// every case.
			if (dialog.DialogResult == DialogResult.OK)
			{
				//write ordernumber to configuration
				Configuration.User.AutoEditOrdernumber = dialog.AutoOrderNumberSelection;

				//device company config controls
				if (dialog.Xml.DocumentElement["CONFIGCOCOON"] != null)
				{
					SettingFile.ReplaceNode("CONFIGCOCOON",
						dialog.Xml.DocumentElement,
						_config.DocumentElement);
				}

				//send data changes to device
				XmlDocument xmldata = new XmlDocument();
				xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

				SettingFile.InsertNode(xmldata, xmldata.DocumentElement, "CONFIGCOCOON");
				// The cocoon message is sent only if _config holds ORDERNUMBER. CONTROL is added
				// when present, giving VERIFIER/CONFIGCOCOON with ORDERNUMBER and optionally
				// CONTROL.
				bool res = SettingFile.ReplaceNode("ORDERNUMBER",
					_config.DocumentElement["CONFIGCOCOON"], xmldata.DocumentElement["CONFIGCOCOON"]);
				if (res)
				{
					try
					{
						SettingFile.ReplaceNode("CONTROL",
							_config.DocumentElement["CONFIGCOCOON"], xmldata.DocumentElement["CONFIGCOCOON"]);
					}
					catch { }
					morpheusDevice.Send(CommandType.ConfigCocoon, xmldata);
				}

				if (dialog.IsAdminUser)
				{
					bool send = false;
					try
					{
						if (Device.SWVersion <= new Version("1.0.20.1"))
						{
							send = true;
						}
					}
					catch
					{}
					
					if (send)
					{
						if (dialog.Xml.DocumentElement["CONFIGCONTROL"] != null)
						{
							SettingFile.ReplaceNode("CONFIGCONTROL",
								dialog.Xml.DocumentElement,
								_config.DocumentElement);
						}

						//send data changes to morpheus device
						xmldata = new XmlDocument();
						xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

						// An empty CONFIGCONTROL is inserted, then CONFIGCONTROL from _config is
						// placed into the root. The message goes out with the ConfigDevice
						// command, not ConfigControl.
						SettingFile.InsertNode(xmldata, xmldata.DocumentElement, "CONFIGCONTROL");
						res = SettingFile.ReplaceNode("CONFIGCONTROL",
							_config.DocumentElement, xmldata.DocumentElement);
						if (res)
						{
							morpheusDevice.Send(CommandType.ConfigDevice, xmldata);
						}
					}
				}

				//new order number is accepted
				if (dialog.IsTriggeredByOtherGUI)
				{
					System.Threading.Thread.Sleep(2000);

					try
					{
						DeviceTypes devicetype = DeviceType.Parse(morpheusDevice.SerialNumber);
						// For these six device types the measurement is started through the view.
						// Other types pick single or multi measurement from the TARGETTRIGGER
						// setting.
						if (devicetype == DeviceTypes.DevMLV || devicetype == DeviceTypes.DevMLVPlus || devicetype == DeviceTypes.DevMLVCube || devicetype == DeviceTypes.DevMLVCubePlus || devicetype == DeviceTypes.DevCK2D || devicetype == DeviceTypes.DevCK2DPlus)
						{
							((MorpheusDeviceView) this.View).StartMeasurement(false);
						}
						else
						{
							//start measurement
							bool autoqcc = true;
							try
							{
								// autoqcc starts as true, so a missing node or attribute, which
								// throws and is caught, gives a single measurement. The value "0"
								// gives single and any other value gives multi.
								autoqcc = dialog.Xml.DocumentElement["CONFIGCONTROL"]["CONTROL"].Attributes["TARGETTRIGGER"].Value == "0";
							}
							catch
							{}
							
							if (autoqcc)
							{
								//single measurement
								if (morpheusDevice != null)
								{
									morpheusDevice.Send(CommandType.CMD_TARGETGUI_TEMPLATE_MEASURE);
								}
							}
							else
							{
								//multi measurement
								if (morpheusDevice != null)
								{
									morpheusDevice.Send(CommandType.CMD_TARGETGUI_TEMPLATE_MULTIMEASURE);
								}
							}
						}
					}
						
					catch {}
				}
				else if (_pendingCommands.Contains(PendingCommandTypes.AutoOrderNumberBeforeSingleMeasure))
				{
					System.Threading.Thread.Sleep(2000);

					//start single measurement
					if (morpheusDevice != null)
					{
						morpheusDevice.Send(CommandType.CMD_TARGETGUI_TEMPLATE_MEASURE);
					}
				}
				else if (_pendingCommands.Contains(PendingCommandTypes.AutoOrderNumberBeforeMultiMeasure))
				{
					System.Threading.Thread.Sleep(2000);

					//start multi measurement
					if (morpheusDevice != null)
					{
						morpheusDevice.Send(CommandType.CMD_TARGETGUI_TEMPLATE_MULTIMEASURE);
					}
				}
				else if (_pendingCommands.Contains(PendingCommandTypes.AutoOrderNumberBefore2DMeasure))
				{
					System.Threading.Thread.Sleep(2000);

					//start 2d measurement
					try
					{
						((MorpheusDeviceView)this.View).StartMeasurement(false);
					}
					catch { }

				}
			}

			//cleanup pending commands
			_pendingCommands.Remove(PendingCommandTypes.AutoOrderNumberBeforeSingleMeasure);
			// All three measure markers are cleared whether or not the dialog closed with OK.
			_pendingCommands.Remove(PendingCommandTypes.AutoOrderNumberBeforeMultiMeasure);
			_pendingCommands.Remove(PendingCommandTypes.AutoOrderNumberBefore2DMeasure);


			if (_ordernumberDialog != null)
			{
				// The handler is unsubscribed before Dispose, and the field is set to null
				// afterwards so that the next RequestConfigOrdernumber builds a new dialog.
				_ordernumberDialog.FormClosing -= _ordernumberDialog_FormClosing;
				_ordernumberDialog.Dispose();
			}
			_ordernumberDialog = null;

			//cleanup the view for child dialog and messure mode
			BasicFunctions.OnChildDialogClosed(null);
		}
		#endregion

		#region ProcessConfigDeviceLicence

		/// <summary>
		/// Asks only devices reporting no version or a version below 1.0.8.2. Testing for null
		/// first keeps a missing version out of the Version comparison.
		/// </summary>
		public void GetLicenceInfo()
		{
			if (morpheusDevice != null)
			{
				// (morpheusDevice.SWVersion == null) because older moprheus does not return version information .
				if ((morpheusDevice.SWVersion == null) || (morpheusDevice.SWVersion != null && morpheusDevice.SWVersion < new Version("1.0.8.2")))
				{
					morpheusDevice.Send(CommandType.RequestConfigLicence);
					_pendingCommands.Add(CommandType.RequestConfigLicence);
				}
			}
		}

		/// <summary>
		/// Unlock licence via Activation Code from the customer number
		/// </summary>
		public void SetLicenceInfo()
		{
			// There is no request/reply step here. The dialog opens on a bare VERIFIER root, and
			// its CONFIGLICENCE result is placed into _config and then sent.
			if (morpheusDevice != null)
			{
				//show configure licence dialog
				ConfigLicenceDialog dialog = new ConfigLicenceDialog();
				dialog.Config = new XmlDocument();
				dialog.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");


				// OK sends the licence section, Abort closes the application's main form, and any
				// other result does nothing.
				DialogResult result = dialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					if (SettingFile.ReplaceNode(CommandType.ConfigLicence.ToString().ToUpper(),
						dialog.Config.DocumentElement,
						_config.DocumentElement))
					{
						//sent data changes to morpheus device
						XmlDocument xmldata = new XmlDocument();
						xmldata.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
						if (SettingFile.ReplaceNode(CommandType.ConfigLicence.ToString().ToUpper(),
							_config.DocumentElement,
							xmldata.DocumentElement))
						{
							morpheusDevice.Send(CommandType.ConfigLicence, xmldata);

							//add to pendingdiag list
							_pendingCommands.Add(CommandType.ConfigLicenceAck);
						}
					}
				}
				else if (result == DialogResult.Abort)
				{
					//close VRFHost
					DocumentManager.MainFormApp.Close();
				}
			}
		}
		#endregion
	}



}
