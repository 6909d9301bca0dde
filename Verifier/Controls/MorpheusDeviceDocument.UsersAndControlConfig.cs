/*
 * Handles the user, password and control-configuration exchanges between this document and its
 * connected device. Request methods send a command and usually record a marker in
 * _pendingCommands. The matching Received handlers parse the device's XML reply, then read and
 * clear those markers to decide which dialog to open or what to send next, and they update the
 * shared fields _isUserManagePossible, _isUserManageActive and _activeUser. Login and logout
 * acknowledgements chain into RequestUserList and RequestActiveUser, so a user-list reply is
 * routed by the markers set before it arrives. Control settings move between the cached _config
 * document, a dialog and an outgoing document as whole CONFIGCONTROL nodes.
 */
using System;
using System.Text;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using Verifier.Controls;
using Verifier.Device;
using Verifier.Network.Morpheus;
using Ixberel.IO.Report;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

namespace Verifier.Controls
{
    public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
    {
        /// <summary>
        /// Shows the password dialog. On OK, it flips the password requirement flag, announces a
        /// PASSWORDCHANGE to listeners and sends the new ENABLED state to the device; a Cancel
        /// changes nothing.
        /// </summary>
        public void InputPassWord()
        {        
            if (morpheusDevice.SWVersion != null && morpheusDevice.SWVersion < new Version("1.0.11.1"))
            {
                return;
            }     

            PasswordDialog passworddlg = new PasswordDialog();            
            passworddlg.DeviceName = DeviceType.Text(Device.SerialNumber);
            string username = "User";
            username = morpheusDevice.Responsible;
            passworddlg.UserName = username;

            try
            {
                // The default password is the second dash-separated part of the serial number, or
                // the whole serial when it has no dash: "AB-1234-X" gives "1234" and "AB1234"
                // gives "AB1234". A null serial throws, and the empty catch leaves DefaultPassword
                // unset.
                string[] words = morpheusDevice.SerialNumber.Split('-');
                if (words.Length >= 2)
                {
                    passworddlg.DefaultPassword = words[1];
                }
                else if (words.Length >= 1)
                {
                    passworddlg.DefaultPassword = words[0];
                }
                else
                {
                    passworddlg.DefaultPassword = "";
                }
            }
            catch
            { }

            passworddlg.Password = _deviceSavedPassWord;
            // ActivePassWord is set to the inverse of the current _passWordRequired value.
            passworddlg.ActivePassWord = !_passWordRequired;

            if (passworddlg.ShowDialog() == DialogResult.OK)
            {               
                try
                {
                    // The flag is toggled before either message is built, so both use the new
                    // state. If a later step throws, the flag stays toggled, because the catch
                    // does nothing.
                    _passWordRequired = !_passWordRequired;

                    XmlDocument configsend = new XmlDocument();
                    configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    XmlNode pwd = SettingFile.InsertNode(configsend, configsend.DocumentElement, "PASSWORDCHANGE");
                    // Listeners get a document holding only an empty PASSWORDCHANGE element under
                    // VERIFIER, and they get it before the device command is sent.
                    OnConfigControlChanged(new DeviceEventArgs(morpheusDevice, configsend));

                    XmlDocument configpassword = new XmlDocument();
                    // ENABLED is written as "0" when the toggled flag is true and as "1" when it
                    // is false.
                    int numphase = _passWordRequired ? 0 : 1;
                    configpassword.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><PASSWORD ENABLED=\"" + numphase.ToString() + "\"/></VERIFIER>");
                    morpheusDevice.Send(CommandType.Cmd_Password, configpassword);
                }
                catch
                {
                }
            }
        }                

        /// <summary>
        /// Handles CONNECTUSERACK. It refreshes the management flags; on RESULT 0 it finishes the
        /// login, and on any other result it may request the user list again. It ends with
        /// RequestActiveUser unless the tag is null or strict mode returns early.
        /// </summary>
        private void ReceivedUserLoginAck(DataReceivedEventArgs e)
        {           
            if (e.Tag == null) return;
            XmlDocument data = e.Tag as XmlDocument;
            try
            {
                // USERADMINACTIVE above zero means user management is possible. A missing element
                // or attribute, or a non-numeric value, throws and turns the flag off.
                int value = int.Parse(data.DocumentElement["CONNECTUSERACK"].Attributes["USERADMINACTIVE"].Value);
                _isUserManagePossible = value > 0;
            }
            catch
            {
                _isUserManagePossible = false;
            }
            try
            {
                // DEACTIVATED equal to 0 means user management is active. Any other number or a
                // parse failure leaves it inactive.
                int value = int.Parse(data.DocumentElement["CONNECTUSERACK"].Attributes["DEACTIVATED"].Value);
                _isUserManageActive = value == 0;
            }
            catch
            {
                _isUserManageActive = false;
            }
            // In strict mode both flags are forced on and RESULT is never read. No pending markers
            // are cleared and no active-user request follows.
            if (VrfDataServerDllClient.IsStrictMode)
            {
                _isUserManagePossible = true;
                _isUserManageActive = true;
                return;
            }

            try
            {
                int result = int.Parse(data.DocumentElement["CONNECTUSERACK"].Attributes["RESULT"].Value);
                // RESULT 0 drops the ConnectionPending and ActivateUserManagement markers, so
                // later user-list replies no longer reach the login branches of ReceivedUserList.
                if (result == 0)
                {
                    _pendingCommands.Remove(PendingCommandTypes.ConnectionPending);
                    _pendingCommands.Remove(PendingCommandTypes.ActivateUserManagement);

                    // If a DeviceIsBusy marker is still pending, the wait cursor is shown and the
                    // timer restarts with the _TIMERSTATUSLONG interval.
                    if (_pendingCommands.Contains(PendingCommandTypes.DeviceIsBusy))
                    {
                        Application.UseWaitCursor = true;                       
                        timer.Interval = _TIMERSTATUSLONG;
                        timer.Enabled = true;
                    }

                    try
                    {
                        // The TARGETGUI message with ACTION TW32UserLoginDone carries
                        // _lastPasswordBase64. The re-enable branch of ReceivedUserList sets that
                        // field.
                        XmlDocument configsend = new XmlDocument();
                        configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        XmlNode commandnode = SettingFile.AddNode(configsend, configsend.DocumentElement, "TARGETGUI");
                        SettingFile.EditAttribute(configsend, commandnode, "ACTION", "TW32UserLoginDone");
                        SettingFile.EditAttribute(configsend, commandnode, "PSD", _lastPasswordBase64);

                        morpheusDevice.Send(CommandType.TargetGUI, configsend);
                    }
                    catch
                    { }
                    (((MorpheusDeviceView)this.View)).hideLoginDialog();
                    // Hiding the view's login dialog and RefreshConfig both run even if building
                    // or sending TARGETGUI failed, because that catch is empty.
                    RefreshConfig();
                }
                else
                {
                    // After a failed login, the list is requested again with requestType 0 only
                    // when the matching marker is pending. That marker is ConnectionPending when
                    // management is possible and active, and ActivateUserManagement otherwise.
                    if (_isUserManagePossible && _isUserManageActive)
                    {
                        if (_pendingCommands.Contains(PendingCommandTypes.ConnectionPending))
                        {
                            RequestUserList(0);
                        }
                    }
                    else
                    {
                        if (_pendingCommands.Contains(PendingCommandTypes.ActivateUserManagement))
                        {
                            RequestUserList(0);
                        }
                    }
                }
            }
            catch
            {
            }

            // This line is reached after every RESULT outcome, including a missing or unparsable
            // reply element, so the shown active user is always refreshed.
            RequestActiveUser();
        }
        /// <summary>
        /// Handles USERLOGOUTACK. It refreshes the management flags and, if management is possible
        /// and active, restarts the login flow; strict mode ignores the reply entirely.
        /// </summary>
        private void ReceivedUserLogOutAck(DataReceivedEventArgs e)
        {
            if (VrfDataServerDllClient.IsStrictMode) return;

            XmlDocument data = e.Tag as XmlDocument;

            try
            {
                // The parsing rules match the login acknowledgement: a missing or non-numeric
                // attribute turns the flag off.
                int value = int.Parse(data.DocumentElement["USERLOGOUTACK"].Attributes["USERADMINACTIVE"].Value);
                _isUserManagePossible = value > 0;
            }
            catch
            {
                _isUserManagePossible = false;
            }
            try
            {
                int value = int.Parse(data.DocumentElement["USERLOGOUTACK"].Attributes["DEACTIVATED"].Value);
                _isUserManageActive = value == 0;
            }
            catch
            {
                _isUserManageActive = false;
            }

            if (_isUserManagePossible && _isUserManageActive)
            {
                // While a DeviceLogOutActive marker is pending, this returns before requesting the
                // user list or the active user.
                if (_pendingCommands.Contains(PendingCommandTypes.DeviceLogOutActive)) return;
                // The Contains check keeps ConnectionPending from being added twice. Together with
                // the UserLogin marker that RequestUserList(0) adds, it sends the reply to the
                // login branch of ReceivedUserList.
                if (!_pendingCommands.Contains(PendingCommandTypes.ConnectionPending)) _pendingCommands.Add(PendingCommandTypes.ConnectionPending);
                RequestUserList(0);
            }

            // This runs when management is off as well, so the shown active user follows the
            // logout.
            RequestActiveUser();
        }
        /// <summary>
        /// Shows a localized info message only when USERCHANGEACK reports RESULT 0. Other results
        /// and malformed replies are ignored without notice.
        /// </summary>
        private void ReceivedUserPWDChangedAck(DataReceivedEventArgs e)
        {
            XmlDocument data = e.Tag as XmlDocument;
            try
            {
                int result = int.Parse(data.DocumentElement["USERCHANGEACK"].Attributes["RESULT"].Value);
                if (result == 0)
                {
                    string sMessage = "Password has been changed.";
                    sMessage = Localizator.TranslateWithMessageID("TransWin32.Text.PasswordHasBeenChanged", sMessage);
                    DocumentManager.ShowErrorMessage(null, sMessage, MessageTypes.Info, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the other request methods, this records no pending marker.
        /// </summary>
        public void RequestActiveUser()
        {
            morpheusDevice.Send(CommandType.RequestActiveUser);
        }
        /// <summary>
        /// Rebuilds _activeUser and the management flags from an ACTIVEUSER reply. It sets
        /// DocumentManager.ActiveUser and raises OnUserInfoChanged with a new User built from the
        /// cached one.
        /// </summary>
        private void ReceivedActiveUser(DataReceivedEventArgs e)
        {            
            // Strict mode ignores the reply. It forces both flags on and announces the cached
            // _activeUser again, if there is one; DocumentManager.ActiveUser is left as it was.
            if (VrfDataServerDllClient.IsStrictMode)
            {
                _isUserManagePossible = true;
                _isUserManageActive = true;
                if (_activeUser != null)
                {
                    User activeuser = new User(_activeUser);
                    OnUserInfoChanged(new DeviceEventArgs(morpheusDevice, activeuser));
                }
                return;
            }

            if (e.Tag == null) return;
            XmlDocument data = e.Tag as XmlDocument;

            string noUserLoggedIn = Localizator.Translate("TransWin32.Text.NoUserLoggedIn", "No user logged in");
            try
            {
                // If reading ACTIVEUSER throws, for example because the element is missing, the
                // user falls back to a placeholder of type None. A parsed user of type None is
                // given the localized no-user name.
                _activeUser = new User(data.DocumentElement["ACTIVEUSER"]);
                if (_activeUser.UserType == UserType.None) _activeUser.Name = noUserLoggedIn;
            }
            catch
            {
                _activeUser = new User(noUserLoggedIn, XmlValueEncodings.None, string.Empty, UserType.None);
            }

            try
            {
                // The flags are parsed from attributes on ACTIVEUSER with the same rules as the
                // acknowledgements, so a missing element clears both.
                int value = int.Parse(data.DocumentElement["ACTIVEUSER"].Attributes["USERADMINACTIVE"].Value);
                _isUserManagePossible = value > 0;
            }
            catch
            {
                _isUserManagePossible = false;
            }
            try
            {
                int value = int.Parse(data.DocumentElement["ACTIVEUSER"].Attributes["DEACTIVATED"].Value);
                _isUserManageActive = value == 0;
            }
            catch
            {
                _isUserManageActive = false;
            }

            // The user logged in on the device is the program's active user; none after a logout.
            DocumentManager.ActiveUser = _activeUser.UserType == UserType.None ? null : new User(_activeUser);
            // Both branches above assign _activeUser, so this raises OnUserInfoChanged on every
            // non-strict reply that has a tag.
            if (_activeUser != null)
            {
                User activeuser = new User(_activeUser);
                OnUserInfoChanged(new DeviceEventArgs(morpheusDevice, activeuser));
            }
        }

        /// <summary>
        /// Records why the list is wanted before sending the request, so that ReceivedUserList can
        /// route the reply. 0 is login, 1 is the management dialog and 2 is password change; any
        /// other value sends the request with no marker.
        /// </summary>
        public void RequestUserList(int requestType)
        {
            if (requestType == 0)
            {
                _pendingCommands.Add(PendingCommandTypes.UserLogin);
            }
            else if (requestType == 1)
            {
                _pendingCommands.Add(PendingCommandTypes.UserManagement);
                // A new management request drops any UserManagementDoAction marker left by an
                // earlier add, remove or edit.
                _pendingCommands.Remove(PendingCommandTypes.UserManagementDoAction);
            }
            else if (requestType == 2)
            {
                _pendingCommands.Add(PendingCommandTypes.UserChangePassword);
            }      
            morpheusDevice.Send(CommandType.RequestUserList);
        }
        /// <summary>
        /// Routes a user-list reply by checking markers in a fixed order: login during a pending
        /// connection, then activation, then management, then password change, then config
        /// password. Only the first match runs. The first four branches remove their own marker;
        /// the config-password branch does not.
        /// </summary>
        private void ReceivedUserList(DataReceivedEventArgs e)
        {
            if (e.Tag == null) return;
            XmlDocument data = e.Tag as XmlDocument;
            // Both markers are needed. Only UserLogin is removed here, and ConnectionPending stays
            // until ReceivedUserLoginAck sees RESULT 0.
            if (_pendingCommands.Contains(PendingCommandTypes.ConnectionPending) && _pendingCommands.Contains(PendingCommandTypes.UserLogin))
            {
                _pendingCommands.Remove(PendingCommandTypes.UserLogin);

                // This document becomes active and the wait cursor is cleared before listeners
                // receive the list.
                if (DocumentManager.ActiveDocument != this)
                {
                    DocumentManager.ActiveDocument = this;
                }

                Application.UseWaitCursor = false;
                OnUserListRefreshed(new DeviceEventArgs(morpheusDevice, data));
            }
            else if (_pendingCommands.Contains(PendingCommandTypes.ActivateUserManagement))
            {
                _pendingCommands.Remove(PendingCommandTypes.ActivateUserManagement);

                // The activation login dialog is created once and reused. Its FormClosing handler
                // is attached only at creation, so repeated replies do not add more handlers.
                if (_loginDialog == null)
                {
                    _loginDialog = new UserLoginDialog(true);
                    _loginDialog.Owner = DocumentManager.MainFormApp;
                    _loginDialog.FormClosing += new FormClosingEventHandler(_loginDialog_FormClosing);
                }
                _loginDialog.Config = data;
                _loginDialog.Reload();
                _loginDialog.Owner.Focus();
                _loginDialog.StartPosition = FormStartPosition.WindowsDefaultLocation;
                // Show is modeless, so this method returns while the dialog stays open with the
                // new Config.
                _loginDialog.Show();
            }
            else if (_pendingCommands.Contains(PendingCommandTypes.UserManagement))
            {
                _pendingCommands.Remove(PendingCommandTypes.UserManagement);

                // The modal dialog's action decides which command is built from ActionUsers. Add,
                // edit and re-enable read only entry 0, and remove reads every entry.
                ManageUserDialog manageuserdlg = new ManageUserDialog(false);
                manageuserdlg.Config = data;
                DialogResult result = manageuserdlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        if (manageuserdlg.DlgAction == ManageUserDialogAction.AddUser)
                        {
                            // send command user data
                            XmlDocument configsend = new XmlDocument();
                            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><USERNEW/></VERIFIER>");

                            XmlNode commandnode = SettingFile.InsertNode(configsend, configsend.DocumentElement["USERNEW"], "USER");
                            SettingFile.EditAttribute(configsend, commandnode, "ENCODE", "Utf8");
                            // Add always sends names as base64 of their UTF-8 bytes with ENCODE
                            // Utf8, so "Ann" becomes "QW5u". PASSWORD and TYPE are sent as the
                            // dialog returned them, TYPE as the enum's integer value.
                            SettingFile.EditAttribute(configsend, commandnode, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[0].Name)));
                            SettingFile.EditAttribute(configsend, commandnode, "ALIASNAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[0].AliasName)));                                                        
                            SettingFile.EditAttribute(configsend, commandnode, "PASSWORD", manageuserdlg.ActionUsers[0].Password);
                            SettingFile.EditAttribute(configsend, commandnode, "TYPE", ((int)manageuserdlg.ActionUsers[0].UserType).ToString());
                            
                            // The DoAction marker is set before sending. The next
                            // RequestUserList(1) removes it again.
                            _pendingCommands.Add(PendingCommandTypes.UserManagementDoAction);
                            morpheusDevice.Send(CommandType.UserNew, configsend);
                        }
                        else if (manageuserdlg.DlgAction == ManageUserDialogAction.RemoveUser)
                        {
                            // send command user data
                            XmlDocument configsend = new XmlDocument();
                            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><USERREMOVE/></VERIFIER>");

                            // Each selected user adds one USER element. A name is base64-encoded
                            // only when that user's encoding is Utf8 and is sent as stored
                            // otherwise; ENCODE names the encoding either way.
                            for (int i = 0; i < manageuserdlg.ActionUsers.Count; i++)
                            {
                                XmlNode commandnode = SettingFile.AddNode(configsend, configsend.DocumentElement["USERREMOVE"], "USER");
                                SettingFile.EditAttribute(configsend, commandnode, "ENCODE", manageuserdlg.ActionUsers[i].TxtEncoding.ToString());
                                if (manageuserdlg.ActionUsers[i].TxtEncoding == XmlValueEncodings.Utf8)
                                {
                                    SettingFile.EditAttribute(configsend, commandnode, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[i].Name)));
                                }
                                else
                                {
                                    SettingFile.EditAttribute(configsend, commandnode, "NAME", manageuserdlg.ActionUsers[i].Name);
                                }
                            }
                            _pendingCommands.Add(PendingCommandTypes.UserManagementDoAction);
                            morpheusDevice.Send(CommandType.UserRemove, configsend);                           
                        }

                        // This starts a new if chain, so after an add or remove the final else
                        // also runs. That else waits 500 ms and then requests the active user.
                        if (manageuserdlg.DlgAction == ManageUserDialogAction.EditUser)
                        {
                            // send command user data
                            XmlDocument configsend = new XmlDocument();
                            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><USEREDIT/></VERIFIER>");

                            XmlNode commandnode = SettingFile.InsertNode(configsend, configsend.DocumentElement["USEREDIT"], "USER");
                            SettingFile.EditAttribute(configsend, commandnode, "ENCODE", "Utf8");
                            SettingFile.EditAttribute(configsend, commandnode, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[0].Name)));
                            SettingFile.EditAttribute(configsend, commandnode, "ALIASNAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[0].AliasName)));
                            // An empty password leaves NEWPASSWORD out, so editing only the name,
                            // alias or type sends no password attribute.
                            if (manageuserdlg.ActionUsers[0].Password.Length > 0)
                            {
                                SettingFile.EditAttribute(configsend, commandnode, "NEWPASSWORD", manageuserdlg.ActionUsers[0].Password);                                
                            }
                            SettingFile.EditAttribute(configsend, commandnode, "TYPE", ((int)manageuserdlg.ActionUsers[0].UserType).ToString());

                            _pendingCommands.Add(PendingCommandTypes.UserManagementDoAction);
                            morpheusDevice.Send(CommandType.UserEdit, configsend);
                        }
                        else if (manageuserdlg.DlgAction == ManageUserDialogAction.ActivateUserManagement)
                        {
                            // send command user data
                            XmlDocument configsend = new XmlDocument();
                            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><DEACTIVATEUSERLIST/></VERIFIER>");
                            XmlNode commandnode = configsend.DocumentElement.SelectSingleNode("DEACTIVATEUSERLIST");
                            // DEACTIVATEUSERLIST always carries DEACTIVATED="1". The program
                            // user's readable name is added as UTF-8 base64 only when the inner
                            // block succeeds; any failure there leaves NAME out.
                            SettingFile.EditAttribute(configsend, commandnode, "DEACTIVATED", "1");
                            try
                            {
                                string user = Configuration.User.GetUserReadableName();
                                SettingFile.EditAttribute(configsend, commandnode, "ENCODE", XmlValueEncodings.Utf8.ToString());
                                SettingFile.EditAttribute(configsend, commandnode, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(user)));
                            }
                            catch { }
                            morpheusDevice.Send(CommandType.DeactivateUserList, configsend);
                        }
                        else if (manageuserdlg.DlgAction == ManageUserDialogAction.EnableUserManagement)
                        {
                            XmlDocument configsend = new XmlDocument();
                            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><REACTIVATEUSERLIST/></VERIFIER>");
                            // Re-enabling sends the first user's name and password under
                            // REACTIVATEUSERLIST. It also keeps that password, as base64 of its
                            // UTF-8 bytes, in _lastPasswordBase64 for the TW32UserLoginDone
                            // message after a successful login.
                            XmlNode commandnode = SettingFile.InsertNode(configsend, configsend.DocumentElement["REACTIVATEUSERLIST"], "USER");
                            SettingFile.EditAttribute(configsend, commandnode, "ENCODE", manageuserdlg.ActionUsers[0].TxtEncoding.ToString());
                            if (manageuserdlg.ActionUsers[0].TxtEncoding == XmlValueEncodings.Utf8)
                            {
                                SettingFile.EditAttribute(configsend, commandnode, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[0].Name)));
                            }
                            else
                            {
                                SettingFile.EditAttribute(configsend, commandnode, "NAME", manageuserdlg.ActionUsers[0].Name);
                            }
                            SettingFile.EditAttribute(configsend, commandnode, "PASSWORD", manageuserdlg.ActionUsers[0].Password);
                            _lastPasswordBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(manageuserdlg.ActionUsers[0].Password));
                            morpheusDevice.Send(CommandType.ReactivateUserList, configsend);
                        }
                        else
                        {
                            Thread.Sleep(500);
                            RequestActiveUser();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else if (_pendingCommands.Contains(PendingCommandTypes.UserChangePassword))
            {
                _pendingCommands.Remove(PendingCommandTypes.UserChangePassword);

                User activeuser = null;
                try
                {
                    // The user is read from USERLIST/ACTIVEUSER. If that fails, activeuser stays
                    // null; the dialog still opens, but OK then sends nothing.
                    activeuser = new User(data.DocumentElement["USERLIST"]["ACTIVEUSER"]);
                }
                catch
                {
                }

                ChangePasswordDialog changepassworddlg = new ChangePasswordDialog();
                changepassworddlg.ActiveUser = activeuser;
                changepassworddlg.IsUserManageMent = true;
                changepassworddlg.IsActivatePassword = false;
                DialogResult result = changepassworddlg.ShowDialog();
                if (result == DialogResult.OK && activeuser != null)
                {
                    try
                    {
                        XmlDocument configsend = new XmlDocument();
                        configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><USERCHANGE/></VERIFIER>");

                        XmlNode commandnode = SettingFile.InsertNode(configsend, configsend.DocumentElement["USERCHANGE"], "USER");
                        // The name is encoded by the same rule as removal, based on the active
                        // user's own TxtEncoding.
                        SettingFile.EditAttribute(configsend, commandnode, "ENCODE", activeuser.TxtEncoding.ToString());
                        if (activeuser.TxtEncoding == XmlValueEncodings.Utf8)
                        {
                            SettingFile.EditAttribute(configsend, commandnode, "NAME", Convert.ToBase64String(Encoding.UTF8.GetBytes(activeuser.Name)));
                        }
                        else
                        {
                            SettingFile.EditAttribute(configsend, commandnode, "NAME", activeuser.Name);
                        }
                        // The old and new passwords are sent exactly as the dialog returns them.
                        SettingFile.EditAttribute(configsend, commandnode, "PASSWORD", changepassworddlg.OldPassWord);
                        SettingFile.EditAttribute(configsend, commandnode, "NEWPASSWORD", changepassworddlg.NewPassWord);

                        morpheusDevice.Send(CommandType.UserChange, configsend);
                    }
                    catch
                    {
                    }
                }
            }
            else if (_pendingCommands.Contains(PendingCommandTypes.RequestConfigPassWord))
            {
                // The USERLIST node is copied from the reply into the cached _config. Only if
                // ReplaceNode succeeds is the UserList marker added and
                // ProcessConfigPassWordAndUserManager called.
                if (SettingFile.ReplaceNode(CommandType.UserList.ToString().ToUpper(), data.DocumentElement, _config.DocumentElement))
                {
                    _pendingCommands.Add(CommandType.UserList);
                    ProcessConfigPassWordAndUserManager();                    
                }                    
            }
        }

        /// <summary>
        /// The ConfigControl marker, added elsewhere, must also be present before
        /// ProcessConfigControl opens its dialog.
        /// </summary>
        public void RequestConfigControl()
        {
            morpheusDevice.Send(CommandType.RequestConfigControl);
            _pendingCommands.Add(CommandType.RequestConfigControl);
        }
        /// <summary>
        /// Does nothing until both the request marker and the ConfigControl marker are pending. It
        /// then copies CONFIGCONTROL from _config into a new dialog document and shows the dialog.
        /// On OK it copies the node back into _config, sends it and records ConfigControlAck.
        /// </summary>
        private void ProcessConfigControl()
        {
            if (_pendingCommands.Contains(CommandType.RequestConfigControl) && _pendingCommands.Contains(CommandType.ConfigControl))
            {
                _pendingCommands.Remove(CommandType.RequestConfigControl);
                ConfigControlDialog configcontroldlg = new ConfigControlDialog();
                configcontroldlg.Config = new XmlDocument();
                configcontroldlg.Config.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                // If this copy fails, the dialog is not shown and the ConfigControl marker stays.
                // The request marker has already been removed, so a later call does nothing until
                // a new request is made.
                if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, configcontroldlg.Config.DocumentElement))
                {
                    DialogResult result = configcontroldlg.ShowDialog();
                    // ConfigControl is removed after the dialog closes, whether with OK or Cancel.
                    _pendingCommands.Remove(CommandType.ConfigControl);

                    if (result == DialogResult.OK && SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), configcontroldlg.Config.DocumentElement, _config.DocumentElement))
                    {
                        XmlDocument configsend = new XmlDocument();
                        configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                        // The outgoing node is copied from _config after the dialog's values were
                        // stored there, so the device receives what was saved.
                        if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, configsend.DocumentElement))
                        {
                            morpheusDevice.Send(CommandType.ConfigControl, configsend);
                            _pendingCommands.Add(CommandType.ConfigControlAck);
                        }
                    }
                }             
            }
        }
        /// <summary>
        /// Requires a CONFIGCONTROL/CONTROL element with a MULTIRESULTSIZE attribute in _config;
        /// otherwise a NullReferenceException reaches the caller. A count of 5 is stored as "5",
        /// and then the whole CONFIGCONTROL node is sent and ConfigControlAck is recorded.
        /// </summary>
        public void RequestSendNumberIndividualScans(int individualscans)
        {            
            XmlNode node = _config.DocumentElement["CONFIGCONTROL"];
            node["CONTROL"].Attributes["MULTIRESULTSIZE"].Value = individualscans.ToString();

            XmlDocument configsend = new XmlDocument();
            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
            if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, configsend.DocumentElement))
            {
                morpheusDevice.Send(CommandType.ConfigControl, configsend);
                _pendingCommands.Add(CommandType.ConfigControlAck);
            }
        }
        /// <summary>
        /// Follows the same steps as RequestSendNumberIndividualScans, but the argument is stored
        /// in MULTIRESULTSIZE2D.
        /// </summary>
        public void RequestSendNumber2DMeasurements(int individualscans)
        {
            XmlNode node = _config.DocumentElement["CONFIGCONTROL"];
            node["CONTROL"].Attributes["MULTIRESULTSIZE2D"].Value = individualscans.ToString();

            XmlDocument configsend = new XmlDocument();
            configsend.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
            if (SettingFile.ReplaceNode(CommandType.ConfigControl.ToString().ToUpper(), _config.DocumentElement, configsend.DocumentElement))
            {
                morpheusDevice.Send(CommandType.ConfigControl, configsend);
                _pendingCommands.Add(CommandType.ConfigControlAck);
            }
        }
        /// <summary>
        /// Sends three configuration requests and records one RequestConfigEvaluation marker.
        /// CommandType.RequestConfigControl is not recorded here, so ProcessConfigControl will not
        /// open its dialog for the control reply this triggers.
        /// </summary>
        public void RequestConfigEvaluation()
        {
            morpheusDevice.Send(CommandType.RequestConfigVerify);                        
            morpheusDevice.Send(CommandType.RequestConfigCodeSpec);            
            morpheusDevice.Send(CommandType.RequestConfigControl);
            _pendingCommands.Add(PendingCommandTypes.RequestConfigEvaluation);
        }        
    }
}
