/*
 * Handles the result of a device document's login dialog and adds connection details and a title
 * to the document. On OK it builds an XML request (user-management reactivation, or a login
 * optionally preceded by a logout notice) and sends it through morpheusDevice. On Cancel it clears
 * pending entries and requests a logout. Unless the force-close flag is set, it then makes this
 * document active, unhooks and disposes the dialog and notifies BasicFunctions. WriteXml adds
 * host, port and MAC attributes to the saved device node, and GenerateTitle falls back to the
 * serial number when the device name is empty.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Xml;
using System.Threading;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;


using Verifier.Device;
using Verifier.Controls;
using Verifier.Network.Morpheus;

#endregion

namespace Verifier.Controls
{
    public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
    {
        private void _loginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the force-close flag is set the handler returns at once, skipping both the
            // request logic and the cleanup below.
            if (Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsForceToCloseTW32)
            {
                return;
            }

            if (morpheusDevice != null && _loginDialog!=null)
            {
                if (_loginDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Reactivation path: the USER element goes under REACTIVATEUSERLIST, and
                    // ActivateUserManagement is added to _pendingCommands before the request is
                    // sent.
                    if (_loginDialog.IsActivateUserManage)
                    {

                        XmlDocument requestedDoc = new XmlDocument();
                        requestedDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><REACTIVATEUSERLIST/></VERIFIER>");

                        XmlNode requestNode = SettingFile.InsertNode(requestedDoc, requestedDoc.DocumentElement["REACTIVATEUSERLIST"], "USER");
                        SettingFile.EditAttribute(requestedDoc, requestNode, "ENCODE", _loginDialog.Encodings);

                        // Only the encoding "Utf8" sends the name as Base64 of its UTF-8 bytes,
                        // e.g. "Ann" (0x41 0x6E 0x6E) becomes "QW5u"; any other encoding sends the
                        // name unchanged.
                        if (_loginDialog.Encodings.CompareTo("Utf8") == 0)
                        {
                            SettingFile.EditAttribute(requestedDoc, requestNode, "NAME", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_loginDialog.UserName)));
                        }
                        else
                        {
                            SettingFile.EditAttribute(requestedDoc, requestNode, "NAME", _loginDialog.UserName);
                        }


                        // The password attribute is sent as typed whatever the encoding, while
                        // _lastPasswordBase64 always keeps a Base64 copy of its UTF-8 bytes.
                        SettingFile.EditAttribute(requestedDoc, requestNode, "PASSWORD", _loginDialog.PassWord);

                        _lastPasswordBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_loginDialog.PassWord));

                        _pendingCommands.Add(PendingCommandTypes.ActivateUserManagement);
                        morpheusDevice.Send(CommandType.ReactivateUserList, requestedDoc);

                    }
                    else
                    {

                        // Logout notice: a TARGETGUI node with ACTION TW32UserLogoutDone is sent,
                        // any exception from building or sending it is swallowed, and the calling
                        // thread then sleeps 2.5 seconds before the login request goes out.
                        if (_loginDialog.DoLogout)
                        {
                            try
                            {
                                XmlDocument requestedLogoutDoc = new XmlDocument();
                                requestedLogoutDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");

                                XmlNode requestedLogoutNode = SettingFile.AddNode(requestedLogoutDoc, requestedLogoutDoc.DocumentElement, "TARGETGUI");
                                SettingFile.EditAttribute(requestedLogoutDoc, requestedLogoutNode, "ACTION", "TW32UserLogoutDone");
                                morpheusDevice.Send(CommandType.TargetGUI, requestedLogoutDoc);
                            }
                            catch { }

                            System.Threading.Thread.Sleep(2500);

                        }

                        // Same USER element layout as the reactivation path, but placed under
                        // REQUESTUSERCONNECTION and sent as RequestUserLogin without adding a
                        // pending entry.
                        XmlDocument requestDoc = new XmlDocument();
                        requestDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><REQUESTUSERCONNECTION/></VERIFIER>");

                        XmlNode requestUserNode = SettingFile.InsertNode(requestDoc, requestDoc.DocumentElement["REQUESTUSERCONNECTION"], "USER");
                        SettingFile.EditAttribute(requestDoc, requestUserNode, "ENCODE", _loginDialog.Encodings);

                        if (_loginDialog.Encodings.CompareTo("Utf8") == 0)
                        {
                            SettingFile.EditAttribute(requestDoc, requestUserNode, "NAME", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_loginDialog.UserName)));
                        }
                        else
                        {
                            SettingFile.EditAttribute(requestDoc, requestUserNode, "NAME", _loginDialog.UserName);
                        }


                        SettingFile.EditAttribute(requestDoc, requestUserNode, "PASSWORD", _loginDialog.PassWord);

                        _lastPasswordBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_loginDialog.PassWord));

                        morpheusDevice.Send(CommandType.RequestUserLogin, requestDoc);

                    }
                }
                else if (_loginDialog.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel removes both possible pending entries before RequestLogout runs.
                    _pendingCommands.Remove(PendingCommandTypes.ConnectionPending);
                    _pendingCommands.Remove(PendingCommandTypes.ActivateUserManagement);
                    RequestLogout();
                }
            }

            // Runs for any dialog result, even when morpheusDevice or the dialog is null.
            if (DocumentManager.ActiveDocument != this)
                DocumentManager.ActiveDocument = this;

            //do close
            if (_loginDialog != null)
            {
                // The handler is detached before Dispose, and clearing the field marks that no
                // login dialog is open.
                _loginDialog.FormClosing -= new FormClosingEventHandler(_loginDialog_FormClosing);

                _loginDialog.Dispose();
                _loginDialog = null;
            }

            Verifier.Device.BasicFunctions.OnChildDialogClosed(null);
        }

        
        public override XmlNode WriteXml(XmlNode parentnode)
        {
            // The base writes the document's own node, and the device then writes its data beneath
            // it.
            XmlNode modalnode = base.WriteXml(parentnode);

            if (Device != null)
            {
                Device.WriteXml(modalnode);
            }

            try
            {
                // Finds the DEVICE node whose NAME equals the device name under parentnode's
                // DOCUMENT child; if DOCUMENT is missing or Device is null the exception is caught
                // and the three attributes are simply not written.
                XmlNode docNode = parentnode["DOCUMENT"].SelectSingleNode("DEVICE[@NAME=\"" + Device.Name + "\"]");
                SettingFile.EditAttribute(parentnode.OwnerDocument, docNode, "HOSTNAME", _deviceIp);
                SettingFile.EditAttribute(parentnode.OwnerDocument, docNode, "IPPORT", _devicePort);
                SettingFile.EditAttribute(parentnode.OwnerDocument, docNode, "MAC", _deviceMacAdresse);
            }
            catch { }

            return modalnode;
        }

        public override void GenerateTitle()
        {
            if (Device != null)
            {
                this._title = this.Device.Name;
                // Only an empty name gets the serial appended, e.g. name "" with serial "123"
                // gives the title "[123]".
                if (_title.Length == 0)
                    _title = _title + "[" + this.Device.SerialNumber + "]";
            }

            // Called even when Device is null, in which case _title keeps its previous value.
            base.GenerateTitle();
        }
    }
}
