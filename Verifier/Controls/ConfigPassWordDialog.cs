/*
 * Offers one password or user-management action out of eight radio buttons. On Load, the
 * connection state, user-management support and activation, admin right and active user decide
 * which radios are enabled, and the first enabled one is checked. EnableFields then enables only
 * the input boxes that the checked action needs. OK runs CheckInput, edits
 * CONFIGCONTROL/PASSWORD/@PWD in Config for a device-password change or delete, or puts one User
 * into ActionUsers for activation or a user's password change, and records DlgAction last. The
 * caller sets the properties before showing the dialog and reads DlgAction, ActionUsers,
 * NewPassWord and Config after it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Password and user management of the device. Config is a VERIFIER document with the
    /// device's CONFIGCONTROL (its PASSWORD/@PWD is the device password) and USERLIST
    /// (@DEACTIVATED "1": user management switched off). The user picks one action; OK sets
    /// DlgAction and what the action needs: the edited CONFIGCONTROL in Config, ActionUsers[0]
    /// (the user the action is for, with the password typed) and NewPassWord. The device document
    /// sends it. An admin right is needed to change or remove the protection; with the device
    /// disconnected only logging out and closing the application are offered.
    /// </summary>
    public class ConfigPassWordDialog : DialogForm
    {
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.GroupBox groupActions;
        private System.Windows.Forms.RadioButton radioChangePassword;
        private System.Windows.Forms.RadioButton radioDeletePassword;
        private System.Windows.Forms.RadioButton radioActivatePassword;
        private System.Windows.Forms.RadioButton radioChangeUserPassword;
        private System.Windows.Forms.RadioButton radioExportUserList;
        private System.Windows.Forms.RadioButton radioInputPassword;
        private System.Windows.Forms.RadioButton radioLogoutUser;
        private System.Windows.Forms.RadioButton radioCloseApplication;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textUserName;
        private System.Windows.Forms.Label labelOldPassword;
        private System.Windows.Forms.TextBox textOldPassword;
        private System.Windows.Forms.Label labelNewPassword;
        private System.Windows.Forms.TextBox textNewPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.TextBox textConfirmPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private XmlDocument _config;
        private bool _isUserManagerPossible;
        private bool _deviceDisconnected;
        private bool _hasAdminRight;
        private User _activeUser;
        /// <summary>
        /// Defaults to "" and the setter turns null into "", so the Length test in Load never meets
        /// null.
        /// </summary>
        private string _oldPasswordOnDevice = "";
        private string _defaultPassword = "";
        /// <summary>
        /// Stays None until OK passes its checks; Cancel sets it back to None.
        /// </summary>
        private ConfigPasswordDialogAction _dlgAction = ConfigPasswordDialogAction.None;
        /// <summary>
        /// Cleared on each accepted OK, so it holds at most one user.
        /// </summary>
        private List<User> _actionUsers = new List<User>();

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config
        {
            get { return _config; }
            set { _config = value; }
        }

        /// <summary> The device manages users (otherwise it has one device password). </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUserManagerPossible
        {
            get { return _isUserManagerPossible; }
            set { _isUserManagerPossible = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeviceDisconnected
        {
            get { return _deviceDisconnected; }
            set { _deviceDisconnected = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAdminRight
        {
            get { return _hasAdminRight; }
            set { _hasAdminRight = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public User ActiveUser
        {
            get { return _activeUser; }
            set { _activeUser = value; }
        }

        /// <summary> The password saved on the device; empty when it has none. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OldPasswordOnDevice
        {
            get { return _oldPasswordOnDevice; }
            set { _oldPasswordOnDevice = value ?? ""; }
        }

        /// <summary> The device's password while it has none saved. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultPassword
        {
            get { return _defaultPassword; }
            set { _defaultPassword = value ?? ""; }
        }

        [Browsable(false)]
        public ConfigPasswordDialogAction DlgAction
        {
            get { return _dlgAction; }
        }

        [Browsable(false)]
        public List<User> ActionUsers
        {
            get { return _actionUsers; }
        }

        [Browsable(false)]
        public string NewPassWord
        {
            // Read straight from the text box, so it returns whatever was typed even when the
            // chosen action leaves the field disabled.
            get { return textNewPassword.Text; }
        }

        public ConfigPassWordDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        /// <summary> User management is switched on when USERLIST is there and not DEACTIVATED. </summary>
        private bool IsUserManageActive
        {
            get
            {
                try
                {
                    XmlNode list = _config.DocumentElement["USERLIST"];
                    // An absent DEACTIVATED attribute or the value "0" means active; any other
                    // value means inactive. A null _config throws and is caught, giving false.
                    return list != null && (list.Attributes["DEACTIVATED"] == null || list.Attributes["DEACTIVATED"].Value == "0");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private void ConfigPassWordDialog_Load(object sender, EventArgs e)
        {
            // Counts as connected only when the device is not flagged disconnected and Config has
            // a root element.
            bool connected = !_deviceDisconnected && _config != null && _config.DocumentElement != null;
            bool users = connected && _isUserManagerPossible;
            // Each flag implies the one before, so usersActive implies users implies connected.
            bool usersActive = users && IsUserManageActive;

            // Example: connected, no user management, admin right: ChangePassword and
            // InputPassword are enabled, and DeletePassword is enabled only if OldPasswordOnDevice
            // is not empty.
            radioChangePassword.Enabled = connected && !users && _hasAdminRight;
            radioDeletePassword.Enabled = connected && _hasAdminRight && (usersActive || (!users && _oldPasswordOnDevice.Length > 0));
            radioInputPassword.Enabled = connected && !users;
            radioActivatePassword.Enabled = users && !usersActive && _hasAdminRight;
            radioChangeUserPassword.Enabled = usersActive && _activeUser != null;
            radioExportUserList.Enabled = usersActive && _hasAdminRight;
            // Logout is also offered whenever VrfDataServerDllClient.IsStrictMode is set,
            // connected or not.
            radioLogoutUser.Enabled = _deviceDisconnected || usersActive || VrfDataServerDllClient.IsStrictMode;
            radioCloseApplication.Enabled = _deviceDisconnected;

            labelInfo.Text = _deviceDisconnected
                ? Localizator.Translate("ConfigPassWordDialog.Text.Disconnected", "The device is not connected.")
                : "";
            // The controls are in the order PlaceRadio added them (ChangePassword, DeletePassword,
            // InputPassword, ActivatePassword, and so on), so the first enabled radio in that
            // order is checked.
            foreach (Control control in groupActions.Controls)
            {
                RadioButton radio = control as RadioButton;
                if (radio != null && radio.Enabled)
                {
                    radio.Checked = true;
                    break;
                }
            }
            // If no radio is enabled, none is checked, SelectedAction is None and only Cancel can
            // close the dialog.
            buttonOK.Enabled = SelectedAction != ConfigPasswordDialogAction.None;
            EnableFields();
        }

        private ConfigPasswordDialogAction SelectedAction
        {
            get
            {
                // The radios share one group box, so at most one is checked and the order of these
                // tests does not matter.
                if (radioChangePassword.Checked) return ConfigPasswordDialogAction.ChangePassword;
                if (radioDeletePassword.Checked) return ConfigPasswordDialogAction.DeletePassword;
                if (radioActivatePassword.Checked) return ConfigPasswordDialogAction.ActivatePassword;
                if (radioChangeUserPassword.Checked) return ConfigPasswordDialogAction.ChangeUserPassword;
                if (radioExportUserList.Checked) return ConfigPasswordDialogAction.ExportUserList;
                if (radioInputPassword.Checked) return ConfigPasswordDialogAction.InputPassword;
                if (radioLogoutUser.Checked) return ConfigPasswordDialogAction.LogoutUser;
                if (radioCloseApplication.Checked) return ConfigPasswordDialogAction.CloseApplication;
                return ConfigPasswordDialogAction.None;
            }
        }

        private void EnableFields()
        {
            ConfigPasswordDialogAction action = SelectedAction;
            // ActivatePassword needs a name and a new password; ChangePassword needs the old and
            // new passwords; DeletePassword needs only the old one; ChangeUserPassword needs the
            // old and new ones; the other actions need no field.
            bool name = action == ConfigPasswordDialogAction.ActivatePassword;
            bool oldPassword = action == ConfigPasswordDialogAction.ChangePassword || action == ConfigPasswordDialogAction.DeletePassword
                || action == ConfigPasswordDialogAction.ChangeUserPassword;
            bool newPassword = action == ConfigPasswordDialogAction.ChangePassword || action == ConfigPasswordDialogAction.ActivatePassword
                || action == ConfigPasswordDialogAction.ChangeUserPassword;
            labelUserName.Enabled = textUserName.Enabled = name;
            labelOldPassword.Enabled = textOldPassword.Enabled = oldPassword;
            labelNewPassword.Enabled = textNewPassword.Enabled = newPassword;
            labelConfirmPassword.Enabled = textConfirmPassword.Enabled = newPassword;
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            EnableFields();
        }

        private bool Refuse(string message)
        {
            ShowError(message);
            return false;
        }

        /// <summary>
        /// Checks what the chosen action needs; the device password is checked here, a user's
        /// password by the device.
        /// </summary>
        private bool CheckInput(ConfigPasswordDialogAction action)
        {
            // The checks follow the Enabled state set by EnableFields, so they always match the
            // checked action. A null message means the new password was accepted.
            if (textNewPassword.Enabled)
            {
                string message = ChangePasswordDialog.NewPasswordError("ConfigPassWordDialog", textNewPassword.Text, textConfirmPassword.Text);
                if (message != null)
                    return Refuse(message);
            }
            if (textUserName.Enabled && textUserName.Text.Trim().Length == 0)
            {
                return Refuse(Localizator.TranslateWithMessageID("ConfigPassWordDialog.ErrorMsg.EmptyUserName", "The user name must not be empty.", ""));
            }
            // With user management, removing the protection skips the device-password check here;
            // ChangePassword never reaches this point with user management, because Load disables
            // it then.
            if (action == ConfigPasswordDialogAction.ChangePassword || (action == ConfigPasswordDialogAction.DeletePassword && !_isUserManagerPossible))
            {
                // Passes both the saved and the default password to
                // PasswordDialog.IsDevicePassword; a false result shows an error and leaves the
                // dialog open.
                if (!PasswordDialog.IsDevicePassword(textOldPassword.Text, _oldPasswordOnDevice, _defaultPassword))
                    return Refuse(Localizator.TranslateWithMessageID("ConfigPassWordDialog.ErrorMsg.WrongPassword", "The password is wrong.", ""));
            }
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ConfigPasswordDialogAction action = SelectedAction;
            if (!CheckInput(action))
            {
                return;
            }
            // Reached only after the checks pass, so a refused OK leaves the earlier list
            // unchanged.
            _actionUsers.Clear();
            switch (action)
            {
                case ConfigPasswordDialogAction.ChangePassword:
                case ConfigPasswordDialogAction.DeletePassword:
                    // With user management, Config is not touched and DlgAction alone tells the
                    // caller what to do. DeletePassword writes an empty PWD.
                    if (!_isUserManagerPossible)
                    {
                        XmlNode password = SettingFile.InsertNode(_config, _config.DocumentElement, "CONFIGCONTROL/PASSWORD");
                        SettingFile.EditAttribute(_config, password, "PWD", action == ConfigPasswordDialogAction.ChangePassword ? textNewPassword.Text : "");
                    }
                    break;
                case ConfigPasswordDialogAction.ActivatePassword:
                    // The new user is an admin with the trimmed name and the new password, stored
                    // Base64.
                    _actionUsers.Add(new User(textUserName.Text.Trim(), XmlValueEncodings.Base64, textNewPassword.Text, UserType.AdminUser));
                    break;
                case ConfigPasswordDialogAction.ChangeUserPassword:
                    // Carries the old password so it can be checked; the new one comes from
                    // NewPassWord. _activeUser is not null here, because the radio is enabled only
                    // when it is set.
                    _actionUsers.Add(new User(_activeUser.Name, XmlValueEncodings.Base64, textOldPassword.Text, _activeUser.UserType));
                    break;
            }
            // Set only after Config and ActionUsers are filled, so a caller that sees an action
            // also sees its data.
            _dlgAction = action;
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _dlgAction = ConfigPasswordDialogAction.None;
            CloseWith(DialogResult.Cancel);
        }

        private void PlaceRadio(RadioButton radio, string name, string text, int index)
        {
            // Rows are 22 px apart from y 19; index 7 lands at 19 + 154 = 173, inside the 200 px
            // group. TabIndex equals the row, so tab order follows position.
            radio.Location = new System.Drawing.Point(10, 19 + 22 * index);
            radio.Name = "radio" + name;
            radio.Size = new System.Drawing.Size(330, 20);
            radio.TabIndex = index;
            radio.Text = text;
            // CheckedChanged fires for the radio being unchecked as well as the one being checked,
            // so EnableFields runs on every switch.
            radio.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            this.groupActions.Controls.Add(radio);
        }

        /// <summary>
        /// The PlaceRadio calls put InputPassword before ActivatePassword, and this call order
        /// decides which enabled radio Load checks first.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupActions = new System.Windows.Forms.GroupBox();
            this.radioChangePassword = new System.Windows.Forms.RadioButton();
            this.radioDeletePassword = new System.Windows.Forms.RadioButton();
            this.radioActivatePassword = new System.Windows.Forms.RadioButton();
            this.radioChangeUserPassword = new System.Windows.Forms.RadioButton();
            this.radioExportUserList = new System.Windows.Forms.RadioButton();
            this.radioInputPassword = new System.Windows.Forms.RadioButton();
            this.radioLogoutUser = new System.Windows.Forms.RadioButton();
            this.radioCloseApplication = new System.Windows.Forms.RadioButton();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textUserName = new System.Windows.Forms.TextBox();
            this.labelOldPassword = new System.Windows.Forms.Label();
            this.textOldPassword = new System.Windows.Forms.TextBox();
            this.labelNewPassword = new System.Windows.Forms.Label();
            this.textNewPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.textConfirmPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(340, 18);
            this.labelInfo.TabIndex = 0;
            // 
            // groupActions
            // 
            this.groupActions.Location = new System.Drawing.Point(12, 30);
            this.groupActions.Name = "groupActions";
            this.groupActions.Size = new System.Drawing.Size(340, 200);
            this.groupActions.TabIndex = 1;
            this.groupActions.TabStop = false;
            this.groupActions.Text = "Action";
            PlaceRadio(this.radioChangePassword, "ChangePassword", "Change the device password", 0);
            PlaceRadio(this.radioDeletePassword, "DeletePassword", "Remove the password protection", 1);
            PlaceRadio(this.radioInputPassword, "InputPassword", "Switch the password protection on or off", 2);
            PlaceRadio(this.radioActivatePassword, "ActivatePassword", "Switch the user management on", 3);
            PlaceRadio(this.radioChangeUserPassword, "ChangeUserPassword", "Change my password", 4);
            PlaceRadio(this.radioExportUserList, "ExportUserList", "Export the user list", 5);
            PlaceRadio(this.radioLogoutUser, "LogoutUser", "Log out", 6);
            PlaceRadio(this.radioCloseApplication, "CloseApplication", "Close the application", 7);
            PlaceField(this.labelUserName, this.textUserName, "UserName", "Administrator:", 240, 2, 120, 214);
            PlaceField(this.labelOldPassword, this.textOldPassword, "OldPassword", "Password:", 266, 4, 120, 214);
            PlaceField(this.labelNewPassword, this.textNewPassword, "NewPassword", "New password:", 292, 6, 120, 214);
            PlaceField(this.labelConfirmPassword, this.textConfirmPassword, "ConfirmPassword", "Confirm password:", 318, 8, 120, 214);
            this.textOldPassword.PasswordChar = '*';
            this.textNewPassword.PasswordChar = '*';
            this.textConfirmPassword.PasswordChar = '*';
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 196, 352, 10, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // ConfigPassWordDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 387);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelInfo, this.groupActions,
                this.labelUserName, this.textUserName, this.labelOldPassword, this.textOldPassword,
                this.labelNewPassword, this.textNewPassword, this.labelConfirmPassword, this.textConfirmPassword,
                this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigPassWordDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password and Users";
            this.Load += new System.EventHandler(this.ConfigPassWordDialog_Load);
            this.groupActions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
