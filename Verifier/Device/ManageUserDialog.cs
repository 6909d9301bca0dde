/*
 * Shows the users listed in a configuration XML document in a sortable list, and lets the operator
 * choose one action whose result the caller reads after the dialog closes. The form switches
 * between two panels: the list panel shown after Load, and the entry panel opened by Add or Edit,
 * where OK validates input and Back returns to the list. OK, Delete and Deactivate each record an
 * action code and a list of User objects, then close the dialog. Role names come from the
 * localizer outside strict mode and from the data-server client's group names in strict mode, and
 * the two static role-mapping methods must stay in step with each other. The user list is read
 * only in the Load handler, so Config has to be assigned before the dialog is shown.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using System.DirectoryServices.ActiveDirectory;

namespace Verifier.Device
{
    /// <summary>
    /// Modal dialog whose outcome is read by the caller after it closes. DlgAction is 0 for no
    /// change, 1 to add a user, 9 to edit one, 2 to delete and 4 to deactivate user management.
    /// ActionUsers holds the users the action applies to. Config must be set before the form loads,
    /// or the list stays empty.
    /// </summary>
    public class ManageUserDialog : System.Windows.Forms.Form
    {
        #region madatory variables
        /// <summary>
        /// Source of the active user and the list rows. It is read only in the Load handler,
        /// through its USERLIST element.
        /// </summary>
        private System.Xml.XmlDocument _config;

        /// <summary>
        /// Built from USERLIST/ACTIVEUSER during Load. While it stays null the list panel, which
        /// the designer starts hidden, is never made visible.
        /// </summary>
        private Verifier.Device.User _activeUser;

        /// <summary>
        /// Raw code behind DlgAction. Close and Back set it to 0, and it is set again just before
        /// the dialog closes through OK, Delete or Deactivate.
        /// </summary>
        private int _dlgAction;

        /// <summary>
        /// Rebuilt on each action: it is cleared, then filled with the single new or edited user,
        /// or with the selected users for delete. It is left empty for deactivation.
        /// </summary>
        private List<Verifier.Device.User> _actionUsers;

        private bool _isChangePassword;

        /// <summary>
        /// The getter returns the same document instance that was assigned. Nothing is read from it
        /// until Load runs.
        /// </summary>
        public System.Xml.XmlDocument Config
        {
            get { return this._config; }
            set { this._config = value; }
        }

        /// <summary>
        /// Casts the stored integer to ManageUserDialogAction, so the codes set by the handlers
        /// must match that enum's values.
        /// </summary>
        public ManageUserDialogAction DlgAction
        {
            get { return (ManageUserDialogAction)this._dlgAction; }
        }

        /// <summary>
        /// The setter replaces the list instance that the handlers later clear and fill, so a
        /// caller that assigns its own list receives the results in it.
        /// </summary>
        public List<Verifier.Device.User> ActionUsers
        {
            get { return this._actionUsers; }
            set { this._actionUsers = value; }
        }


        public bool IsChangePassword
        {
            get { return this._isChangePassword; }
            set { this._isChangePassword = value; }
        }

        #endregion madatory variables

        #region user defined variables
        /// <summary>
        /// Read from the user configuration's VIEW element, TW32CONFIGPROTECT attribute, during
        /// Load. It stays false when that attribute is missing or is not a boolean.
        /// </summary>
        private bool _oldTW32OptionConfigure;

        /// <summary>
        /// Index of the last item reported by RetrieveVirtualItem. It is -1 until such an event
        /// arrives, and double-click does nothing while it is negative.
        /// </summary>
        private int _lastRetrieveListItemIndex;

        /// <summary>
        /// Cleared at the start of Load and set at its end. RetrieveVirtualItem ignores events
        /// while it is false.
        /// </summary>
        private bool _startUp;

        /// <summary>
        /// The sorter is static, so the chosen sort column and direction carry over between
        /// openings of the dialog.
        /// </summary>
        private static ListViewNetColumnSorter lvwColumnSorter;

        /// <summary>
        /// Days inserted into the strict-mode password-aging label. The dialog itself never changes
        /// it.
        /// </summary>
        private int _passWordAgingDate = 90;

        /// <summary>
        /// Default strict-mode role for new users. It is empty until Load finds a qualifying group
        /// name, and it keeps its first value if Load runs again on the same instance.
        /// </summary>
        private string _operatorString = "";
        #endregion user defined variables

        #region designer variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelUserList;
        private System.Windows.Forms.ListView listViewUsers;
        private System.Windows.Forms.ColumnHeader columnHeaderUserName;
        private System.Windows.Forms.ColumnHeader columnHeaderUserType;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAddUser;
        private System.Windows.Forms.Panel panelAddNewUser;
        private System.Windows.Forms.Label labelActionAddNewUser;
        private System.Windows.Forms.Label labelNewPassword;
        private System.Windows.Forms.Label labelNewUserName;
        private System.Windows.Forms.TextBox textBoxNewPassword;
        private System.Windows.Forms.TextBox textBoxNewUserName;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TextBox textBoxRepeatNewPassWord;
        private System.Windows.Forms.Label labelRepeatlNewPassWord;
        private System.Windows.Forms.Label labelUserGroup;
        private System.Windows.Forms.ComboBox comboBoxUserRight;
        private System.Windows.Forms.Button buttonDeactivateUserManage;
        private System.Windows.Forms.TextBox textBoxAliasName;
        private System.Windows.Forms.Label labelAliasName;
        private System.Windows.Forms.Button buttonEditUser;
        private System.Windows.Forms.Button buttonImportUsers;
        private System.Windows.Forms.Button buttonExportUsers;
        private System.Windows.Forms.Button buttonResetPassword;
        private System.Windows.Forms.Label labelPasswordAgingInfo;
        #endregion designer variables

        #region dialog contructions

        /// <summary>
        /// Builds the controls, resets the per-dialog state and attaches the shared column sorter.
        /// It does not read Config; that happens in Load.
        /// </summary>
        public ManageUserDialog(bool onlyChangePassword)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Action 0 is what the caller sees if the dialog closes before any action is chosen.
            this._dlgAction = 0;
            this._actionUsers = new List<Verifier.Device.User>();
            this._activeUser = null;
            this._isChangePassword = onlyChangePassword;
            this._startUp = false;
            this._lastRetrieveListItemIndex = -1;
            //
            // Create an instance of a ListView column sorter and assign it
            // to the ListView control.
            if (lvwColumnSorter == null)
            {
                lvwColumnSorter = new ListViewNetColumnSorter();
                // The first sort is by the first column, the user name, ascending. It is used only
                // when no earlier dialog has changed the shared sorter.
                lvwColumnSorter.SortColumn = 0;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Attached here and again in Load after the rows are added, so every Sort call uses
            // the shared column and order.
            this.listViewUsers.ListViewItemSorter = lvwColumnSorter;

            // Applied to both password boxes. The name and alias boxes keep their context menus.
            BasicFunctions.disablePasswordTextBoxContexMenu(ref textBoxRepeatNewPassWord);
            BasicFunctions.disablePasswordTextBoxContexMenu(ref textBoxNewPassword);
        }

        #endregion dialog constructions

        #region dialog events
        /// <summary>
        /// Translates the form, fills the role combo for the current mode, reads the user list from
        /// Config and shows the list panel. Each configuration read has its own try block, so one
        /// failing part is left empty while the rest of the load continues.
        /// </summary>
        private void ManageUserDialog_Load(object sender, System.EventArgs e)
        {
            string strTemp = "";

            this._startUp = false;
            // The whole form is translated first. The following lines then overwrite specific
            // captions using shared translation keys with English fallbacks.
            Localizator.Translate(this);

            // These captions must be set before the column headers, because the headers copy their
            // text below.
            labelNewUserName.Text = Localizator.Translate("PasswordDialog.labelUserName", "User:");
            labelNewPassword.Text = Localizator.Translate("ConfigPassWordDialog.panelNewPassWord.labelNewPassWord", "New Password:");
            labelRepeatlNewPassWord.Text = Localizator.Translate("ConfigPassWordDialog.panelNewPassWord.labeRepeatlNewPassWord", "Repeat new Password:");
            this.buttonOK.Text = Localizator.Translate("Global.buttonOK", "OK");
            this.buttonClose.Text = Localizator.Translate("Global.buttonClose", "Close");
            this.buttonBack.Text = Localizator.Translate("Global.buttonCancel", "Cancel");
            this.labelUserGroup.Text = Localizator.Translate("SymbolResult.Text.UserRole", "User role") + ":";
            this.labelAliasName.Text = Localizator.Translate("SymbolResult.Text.FullUserName", "Full user name") + ":";

            // The headers copy the translated labels, so the role header also carries the trailing
            // colon added to the role label.
            this.columnHeaderUserName.Text = this.labelNewUserName.Text;
            this.columnHeaderUserType.Text = this.labelUserGroup.Text;

            strTemp = "";

            // Deactivation is offered only outside strict mode. Editing existing users is offered
            // only in strict mode.
            buttonDeactivateUserManage.Visible = !VrfDataServerDllClient.IsStrictMode;
            buttonEditUser.Visible = VrfDataServerDllClient.IsStrictMode;
            // Enabled is set here because the designer creates the edit button disabled.
            buttonEditUser.Enabled = true;

            // Cleared first so the combo holds only the roles of the current mode.
            comboBoxUserRight.Items.Clear();
            if (VrfDataServerDllClient.IsStrictMode)
            {
                // In strict mode the roles are the server's group names for indices 40 through 54.
                // Indices with an empty name are left out of the list.
                for (int i = 40; i < 55; i++)
                {
                    // In strict mode this is one server lookup per index. For example, if index 41
                    // has an empty name it is skipped, and index 42's name becomes the next combo
                    // item.
                    strTemp = GetStringFromUserType((UserType)i);
                    if (strTemp.Length > 0)
                    {
                        // The default role for new users is the first listed group whose name
                        // compares at or after "operator", ignoring case. If none qualifies, the
                        // add form leaves the role unset.
                        if (this._operatorString.Length == 0 &&
                            BasicFunctions.DefaultCulture.CompareInfo.Compare(strTemp, "operator", CompareOptions.IgnoreCase) >= 0)
                        {
                            this._operatorString = strTemp;
                        }
                        comboBoxUserRight.Items.Add(strTemp);
                    }
                }
                // The aging label is shown only in strict mode. Non-strict mode hides it together
                // with the full-name fields.
                this.labelPasswordAgingInfo.Visible = true;
                // The label text is a format string with a {0} placeholder for the aging days. A
                // translation with a malformed placeholder would make String.Format throw, so the
                // untranslated text is kept instead.
                try
                {
                    this.labelPasswordAgingInfo.Text = String.Format(this.labelPasswordAgingInfo.Text, this._passWordAgingDate.ToString());
                }
                catch { }
            }
            else
            {
                strTemp = "Simple User";
                Localizator.Translate("UserTypes.SimpleUser", ref strTemp);
                // Each entry is the same translated text that GetStringFromUserType returns, so
                // GetUserTypeFromString can map the selection back on OK.
                comboBoxUserRight.Items.Add(strTemp);

                strTemp = "Administrator User";
                Localizator.Translate("UserTypes.AdminUser", ref strTemp);
                comboBoxUserRight.Items.Add(strTemp);

                // In non-strict mode only Simple and Administrator roles are offered, and new
                // users default to Simple.
                comboBoxUserRight.SelectedItem = Localizator.Translate("UserTypes.SimpleUser", "Simple User");

                // With the full-name box hidden, OK skips the full-name check, because that check
                // tests the box's Visible flag.
                labelPasswordAgingInfo.Visible = false;
                labelAliasName.Visible = false;
                textBoxAliasName.Visible = false;
            }
            try
            {
                // A missing VIEW element or attribute, or a value that is not a boolean, throws.
                // The exception is swallowed and the field stays false.
                _oldTW32OptionConfigure = Boolean.Parse(Configuration.User.Xml["VIEW"].Attributes["TW32CONFIGPROTECT"].Value);
            }
            catch { }

            listViewUsers.Items.Clear();

            //根据LoginUser和Config得到用户列表
            try
            {
                // When Config is null or has no USERLIST element, this lookup throws. The
                // exception is swallowed and _activeUser stays null, which keeps the list panel
                // hidden.
                this._activeUser = new Verifier.Device.User(this._config.DocumentElement["USERLIST"]["ACTIVEUSER"]);
            }
            catch { }

            try
            {
                if (this._config != null)
                {
                    // Rows come only from USER elements directly under USERLIST. The ACTIVEUSER
                    // element is used for the caption, not as a row.
                    XmlNode configRoot = this._config.DocumentElement["USERLIST"];
                    if (configRoot != null)
                    {
                        List<User> tempUsers = new List<User>();
                        User aUser;

                        // Every USER child of USERLIST becomes one row. The row's Tag holds the
                        // User object that edit and delete hand back to the caller.
                        foreach (XmlNode xNode in configRoot.SelectNodes("USER"))
                        {
                            // All nodes are parsed before any row is added. If one node makes the
                            // User constructor throw, the catch below leaves the whole list empty.
                            aUser = new User(xNode);
                            tempUsers.Add(aUser);
                        }
                        // With no USER nodes the list stays empty and no sort runs.
                        if (tempUsers.Count > 0)
                        {
                            ListViewItem newListItem;
                            for (int i = 0; i < tempUsers.Count; i++)
                            {
                                newListItem = new ListViewItem();
                                newListItem.SubItems[0].Text = tempUsers[i].Name;
                                strTemp = GetStringFromUserType(tempUsers[i].UserType);
                                newListItem.SubItems.Add(strTemp);
                                newListItem.Tag = tempUsers[i];
                                listViewUsers.Items.Add(newListItem);
                            }
                            // Sorts by the shared sorter's current column and direction, which may
                            // be a choice made in an earlier opening of the dialog.
                            listViewUsers.ListViewItemSorter = lvwColumnSorter;
                            listViewUsers.Sort();
                        }
                    }
                }
            }
            catch { }

            if (this._activeUser != null)
            {
                // The caption shows the active user's name in brackets, for example "User Manage
                // Dialog (admin)" before translation.
                this.Text = Localizator.Translate("ManageUserDialog", "User Manage Dialog") + " (" + this._activeUser.Name + ")";
                this.panelAddNewUser.Visible = false;
                this.panelUserList.Visible = true;//visible
                listViewUsers.Items[0].Selected = true;
                // The list panel takes 70% of the form height, for example 415 pixels at the
                // minimum form height of 594.
                this.panelUserList.SetBounds(10, 10, this.panelUserList.Width, (int)(this.Height * 0.7f));
                // Enabled here because the designer creates it disabled. Whether it is shown at
                // all was decided by the strict-mode check above.
                this.buttonDeactivateUserManage.Enabled = true;
            }
            // Load always ends in list mode with only Close shown. OK and Back appear when Add or
            // Edit opens the entry panel.
            this.buttonBack.Visible = false;
            this.buttonOK.Visible = false;
            this.buttonClose.Visible = true;
            // _startUp is set last so that list events raised while loading are ignored.
            this._startUp = true;
        }

        /// <summary>
        /// Closing always reports no action, even if a form was half filled.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // The form's CancelButton is this button, so Escape runs the same handler and also
            // reports action 0.
            this.DialogResult = DialogResult.Cancel;
            this._dlgAction = 0;
            this.Close();
        }

        /// <summary>
        /// Validates the user name or the full name and returns true for any other text box. The
        /// label turns red on failure and is reset to black on each call.
        /// </summary>
        private bool checkUserNameValidity(TextBox textBox)
        {
            bool isValid = true;
            // Only the ends are trimmed, so inner spaces, letters, digits, '#', '@' and '-' are
            // all allowed in names.
            string strInvalidChars = "!\"$%&\'()*+,_./:;<=>?[\\]^`{|}~";
            // IndexOfAny fails on the first listed character it finds. For example, "j.smith"
            // fails on '.', while "j-smith" passes.
            char[] invalidChars = strInvalidChars.ToCharArray();

            if (textBox == this.textBoxNewUserName)
            {
                this.labelNewUserName.ForeColor = Color.Black;

                // The trimmed copy is checked, so " bob " passes. OK later stores the trimmed text
                // as well.
                string strUserName = textBoxNewUserName.Text.Trim();
                // For the user name, both checks run, so an empty name and an invalid name can
                // each show a message. For the full name the checks are exclusive, and only the
                // first failure is shown.
                if (strUserName.Length == 0)
                {
                    string strMessage = "User name should not be empty!";
                    strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserNameShouldNotBeEmpty", strMessage);
                    FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    isValid = false;
                }
                if (strUserName.IndexOfAny(invalidChars) >= 0)
                {
                    string strMessage = "Invalid characters have been used for name: ! \" $ % & ' ( ) * + , _ . / : ; < = > ? [ \\ ] ^ ` { | } ~";
                    strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidCharsForUserName", strMessage);
                    FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    isValid = false;
                }

                if (!isValid)
                {
                    this.labelNewUserName.ForeColor = Color.Red;
                }
            }
            else if (textBox == this.textBoxAliasName)
            {
                this.labelAliasName.ForeColor = Color.Black;

                string strAliasName = textBoxAliasName.Text.Trim();
                // Length is counted after trimming, so " a " has length 1 and fails the
                // two-character rule.
                if (strAliasName.Length == 0)
                {
                    string strMessage = "Full user name should not be empty!";
                    strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FullUserNameShouldNotBeEmpty", strMessage);
                    FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    isValid = false;
                }
                else if (strAliasName.Length < 2)
                {
                    string strMessage = "Full user name must have at least 2 characters!";
                    strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.FullUserNameShouldHave2Chars", strMessage);
                    FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    isValid = false;
                }
                else if (strAliasName.IndexOfAny(invalidChars) >= 0)
                {
                    string strMessage = "Invalid characters have been used for name: ! \" $ % & ' ( ) * + , _ . / : ; < = > ? [ \\ ] ^ ` { | } ~";
                    strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidCharsForUserName", strMessage);
                    FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    isValid = false;
                }

                
                if (!isValid)
                {
                    this.labelAliasName.ForeColor = Color.Red;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Validates the entry panel and, on success, returns one User to the caller. When the
        /// entry panel is hidden, it closes with an OK result but action 0.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            bool isChangePassWord = false, isNeedCheckPassWord = true;
            if (panelAddNewUser.Visible)
            {
                //Edit password
                isChangePassWord = this.buttonResetPassword.Visible;
                // When editing, the name and alias checks are skipped here because the name box is
                // read-only. The alias is checked again just before the user is built.
                if (!isChangePassWord)
                {
                    if (!checkUserNameValidity(this.textBoxNewUserName))
                    {
                        ResetInput();
                        return;
                    }
                    if (this.textBoxAliasName.Visible && !checkUserNameValidity(this.textBoxAliasName))
                    {
                        ResetInput();
                        return;
                    }
                }
                //for action add new user or change password
                isNeedCheckPassWord = (!isChangePassWord) || (isChangePassWord && textBoxNewPassword.Visible);

                // Starts true so that skipping the password checks still leads on to the role
                // check.
                bool isInputOK = true;
                if (isNeedCheckPassWord)
                {
                    if (!VrfDataServerDllClient.IsStrictMode)
                    {
                        // The trimmed text is checked, so " 1234 " passes but "12 34" fails on the
                        // inner space.
                        isInputOK = this.CheckInput(textBoxNewPassword.Text.Trim());
                        if (!isInputOK)
                        {
                            string strMessage = "Password must be all numeric chars!";
                            strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.PassWordNotNumerical", strMessage);
                            FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    else
                    {
                        bool isNotTooLang = false;
                        // The trimmed text is measured, so surrounding spaces do not count toward
                        // the 8 characters.
                        string newPwdStr = textBoxNewPassword.Text.Trim();
                        string strMessage = "";
                        string strPartMessage = "";
                        // Strict-mode messages are gathered into a single box, so a short, simple
                        // password gets both complaints at once.
                        if (newPwdStr.Length < 8)
                        {
                            strMessage += Localizator.Translate("TransWin32.ErrorMsg.PassWordShouldHave8Chars", "Password must have at least 8 characters") + "\n";
                        }
                        {
                            // This one call fills both the complexity result and isNotTooLang, so
                            // it must run before the length test below.
                            bool isComplex = checkSpecialPWDRule(newPwdStr, ref isNotTooLang);
                            if (!isComplex)
                            {
                                strPartMessage = "The Password which you input, is not complex!";
                                strPartMessage += "At least 3 of the 4 criteria (capital letter, lowercase letter, special character and number) must be met.";
                                Localizator.Translate("TransWin32.ErrorMsg.PassWordNotComplex", ref strPartMessage);
                                strMessage += strPartMessage + "\n";
                            }
                        }
                        // Example: "Abcdefg1" is 8 characters long, has three classes and is 8
                        // bytes, so no message is added and validation continues.
                        if (!isNotTooLang)
                        {
                            strPartMessage = "The Password which you input, is too lang!";
                            Localizator.Translate("TransWin32.ErrorMsg.PassWordTooLang", ref strPartMessage);
                            strMessage += strPartMessage + "\n";
                        }

                        // Any gathered text means failure. Each part ends in a newline, so the box
                        // shows the parts on separate lines.
                        if (strMessage.Length > 0)
                        {
                            isInputOK = false;
                            FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }

                    // The repeat check runs only when the earlier checks passed, so only one error
                    // box is shown per attempt.
                    if (isInputOK && (this.textBoxNewPassword.Text.CompareTo(this.textBoxRepeatNewPassWord.Text) != 0))
                    {
                        isInputOK = false;
                        string strMessage = "The two new passwords are not identical!";
                        strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NewPassWordsNotTheSame", strMessage);
                        FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }

                // The role check also covers edits where the stored role had no matching combo
                // item.
                if (isInputOK && (this.comboBoxUserRight.SelectedItem == null))
                {
                    isInputOK = false;
                    string strMessage = "User role must be specified!";
                    strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserRoleMustBeInput", strMessage);
                    FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                // Every failed validation clears both password boxes, so the password must be
                // typed again in full.
                if (!isInputOK)
                {
                    ResetInput();
                    return;
                }
            }
            //add new user
            if (panelAddNewUser.Visible)
            {
                // Cleared so the caller receives exactly one user.
                this._actionUsers.Clear();
                // Reset-password is visible only in edit mode, so isChangePassWord means "editing
                // an existing user". Editing yields action 9 and adding yields action 1.
                this._dlgAction = isChangePassWord ? 9 : 1;
                // A new User is built even when editing. The caller gets name, alias, password and
                // role, not the row's stored User object.
                User aUser = new User();
                aUser.TxtEncoding = XmlValueEncodings.Utf8;
                // Name and alias are stored trimmed, matching the text that was validated.
                aUser.Name = this.textBoxNewUserName.Text.Trim();
                aUser.AliasName = this.textBoxAliasName.Text.Trim();
                // The trimmed password is kept, the same text that passed validation. The repeat
                // box is not read after this point.
                String sPassword = this.textBoxNewPassword.Text.Trim();
                // In add mode this repeats the alias check passed above. In edit mode it is the
                // first and only alias check.
                if (this.textBoxAliasName.Visible && !checkUserNameValidity(this.textBoxAliasName))
                {
                    ResetInput();
                    return;
                }
                if (isNeedCheckPassWord)
                {
                    // In strict mode the plain password is never handed back. It is replaced by
                    // the string returned from the data-server client. If that call throws, the
                    // dialog stays open and no user is returned.
                    if (VrfDataServerDllClient.IsStrictMode)
                    {
                        string procPassword = "";
                        // Protocol failures are shown with the exception text and leave the dialog
                        // open.
                        try
                        {
                            // The plain password goes in, and the prepared string comes out
                            // through procPassword.
                            VrfDataServerDllClient.VcomDSClntWrapper_getPreparedPassword(sPassword,
                                                                                        out procPassword,
                                                                                        10,
                                                                                        0);
                        }
                        catch (Exception ex)
                        {
                            // This message is built in English here and is not passed through the
                            // localizer.
                            FlexibleMessagingBox.Show("Can not add new user. Protocol error.\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        sPassword = procPassword;
                    }
                    aUser.Password = sPassword;
                }
                else
                {
                    // When the password boxes were hidden during an edit, the user is handed back
                    // with an empty password.
                    aUser.Password = "";
                }
                try
                {
                    // SelectedItem was checked for null above. If the mapping still throws, the
                    // user is returned with UserType.None.
                    string strUserRight = this.comboBoxUserRight.SelectedItem.ToString();
                    aUser.UserType = GetUserTypeFromString(strUserRight);
                }
                catch
                {
                    aUser.UserType = Verifier.Device.UserType.None;
                }

                this._actionUsers.Add(aUser);

                // The caller now reads action 1 or 9 together with the single user.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // Reached only when the entry panel is hidden: the dialog closes with OK, no
                // action and an empty user list.
                this._dlgAction = 0;
                this._actionUsers.Clear();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Switches from the list to a blank entry panel, with the password boxes visible and the
        /// name box editable.
        /// </summary>
        private void buttonAddUser_Click(object sender, System.EventArgs e)
        {
            // The form is centred horizontally and placed a third of the way down. For example, a
            // 650-wide, 594-high form and a 549 by 282 panel give x = 50 and y = 104.
            panelAddNewUser.SetBounds((this.Width - this.panelAddNewUser.Width) / 2,
                                (this.Height - this.panelAddNewUser.Height) / 3,
                                this.panelAddNewUser.Width,
                                this.panelAddNewUser.Height);
            // The panel heading reuses the Add button's translation key.
            string strHotKey = "Add new user";
            Localizator.Translate("ManageUserDialog.panelUserList.buttonAddUser", ref strHotKey);
            this.labelActionAddNewUser.Text = strHotKey;
            this.buttonBack.Visible = true;
            this.panelAddNewUser.Visible = true;
            this.buttonResetPassword.Visible = false;
            this.labelNewPassword.Visible = true;
            this.labelRepeatlNewPassWord.Visible = true;
            this.textBoxNewPassword.Visible = true;
            this.textBoxRepeatNewPassWord.Visible = true;
            this.panelUserList.Visible = false;
            this.buttonOK.Visible = true;
            this.buttonBack.Visible = true;
            this.buttonClose.Visible = false;

            //set default value
            if (this._operatorString.Length > 0)
            {
                // Outside strict mode _operatorString stays empty, so the combo keeps whatever is
                // selected. That is Simple User after Load, or the role left by a previous add or
                // edit.
                this.comboBoxUserRight.SelectedItem = this._operatorString;
            }
            this.textBoxAliasName.Text = "";
            this.textBoxNewUserName.Text = "";
            // Only the passwords are cleared here; the name and alias were emptied on the lines
            // just above.
            this.ResetInput();
            // Made editable again because editOneUser locks the name box.
            this.textBoxNewUserName.ReadOnly = false;

            textBoxNewUserName.Focus();
        }

        /// <summary>
        /// Asks for confirmation, then returns the selected rows' User objects with action 2.
        /// Answering No leaves the dialog open with nothing recorded.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            string strMessage;
            if (this.listViewUsers.SelectedItems.Count == 0)
            {
                strMessage = "Please select one user to be deleted!";
                strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoUserSelectedInUserManagement", strMessage);
                FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The loop allows several selected users, although the list is single-select by
            // design, so normally one user is removed.
            strMessage = "The selected users will be removed! Do you want to continue?";
            strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserRemovedWarning", strMessage);
            DialogResult reuslt = FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (reuslt == DialogResult.Yes)
            {
                // Action 2 hands the selected users back for removal.
                this._dlgAction = 2;
                this._actionUsers.Clear();
                try
                {
                    for (int i = 0; i < this.listViewUsers.SelectedItems.Count; i++)
                    {
                        // The Tag set in Load is cast back with "as", so a Tag that is not a User
                        // adds a null entry instead of throwing.
                        this._actionUsers.Add(this.listViewUsers.SelectedItems[i].Tag as User);
                    }
                }
                catch
                {
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void buttonImportUsers_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonExportUsers_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Requires exactly one selected row, then opens the edit form through the same path as
        /// double-click.
        /// </summary>
        private void buttonEditUser_Click(object sender, System.EventArgs e)
        {
            string strMessage;

            if (this.listViewUsers.SelectedItems.Count == 0)
            {
                strMessage = "Please select one user first!";
                // This shares its translation key with the delete dialog's no-selection message,
                // so once translated both show the same text.
                strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoUserSelectedInUserManagement", strMessage);
                FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (this.listViewUsers.SelectedItems.Count > 1)
            {
                strMessage = "Please select only one user!";
                strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.OnlyOneUserSelectInUserManagement", strMessage);
                FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            ListViewItem item = this.listViewUsers.SelectedItems[0];
            editOneUser(item);
        }

        /// <summary>
        /// Back discards the form and returns to the list without closing the dialog. The typed
        /// values stay in the boxes until the next add or edit resets them.
        /// </summary>
        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            // OK can leave action 1 or 9 set when a late check or the password preparation fails.
            // Resetting here keeps list mode free of a stale action.
            this._dlgAction = 0;
            this._actionUsers.Clear();

            this.panelAddNewUser.Visible = false;
            this.panelUserList.Visible = true;//visible
            this.buttonBack.Visible = false;
            this.buttonOK.Visible = false;
            this.buttonClose.Visible = true;
        }

        private void buttonDeactivateUserManage_Click(object sender, System.EventArgs e)
        {
            //not for strict mode
            string strMessage = "User management will be deactivated. Do you want to continue?";
            strMessage = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserManagementDeactivatedWarning", strMessage);
            DialogResult reuslt = FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (reuslt == DialogResult.Yes)
            {
                // Action 4 carries no users. It is offered only outside strict mode, where the
                // button is visible.
                this._dlgAction = 4;
                // Cleared so the caller receives an empty user list with this action.
                this._actionUsers.Clear();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Opens the edit form for the item last reported by RetrieveVirtualItem, not for the item
        /// under the mouse. The stored index refers to the current item order, so a sort after it
        /// was recorded changes which user it points to.
        /// </summary>
        private void listViewUsers_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_lastRetrieveListItemIndex >= 0)
            {
                ListViewItem item = this.listViewUsers.Items[this._lastRetrieveListItemIndex];
                editOneUser(item);
            }
        }

        /// <summary>
        /// Clicking the current sort column flips its order, and clicking a different column starts
        /// ascending. For example, after sorting names ascending, clicking the role header sorts
        /// the roles ascending.
        /// </summary>
        private void listViewUsers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.listViewUsers.Sort();
        }

        /// <summary>
        /// Fills the entry panel from the row's User and switches it to edit mode: the name is
        /// read-only and the password boxes are hidden behind the reset toggle.
        /// </summary>
        private void editOneUser(ListViewItem item)
        {
            User selectUser = item.Tag as User;
            // Rows without a User in their Tag are ignored without a message.
            if (selectUser == null)
            {
                return;
            }
            string strMessage;
            // The two built-in admin accounts are matched by exact, case-sensitive name and can
            // never be opened for editing.
            if ((selectUser.Name.CompareTo("Admin-Default") == 0) || (selectUser.Name.CompareTo("Admin-Default-GMP") == 0))
            {
                strMessage = "Default Admin can not be changed!";
                strMessage = Localizator.TranslateWithMessageID("ManageUserDialog.panelUserList.CanNotChangeDefaultAdmin", strMessage);
                FlexibleMessagingBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Uses the same centring rule as the add form.
            panelAddNewUser.SetBounds((this.Width - this.panelAddNewUser.Width) / 2,
                                (this.Height - this.panelAddNewUser.Height) / 3,
                                this.panelAddNewUser.Width,
                                this.panelAddNewUser.Height);
            string strHotKey = "Edit user";
            Localizator.Translate("ManageUserDialog.panelUserList.buttonEditUser", ref strHotKey);
            this.labelActionAddNewUser.Text = strHotKey;

            this.buttonBack.Visible = true;
            this.panelAddNewUser.Visible = true;
            strHotKey = "Reset user password";
            Localizator.Translate("ManageUserDialog.panelUserList.buttonResetUserPassword", ref strHotKey);
            // The toggle starts on its "reset" caption, which buttonResetPassword_Click reads as
            // meaning the boxes are hidden.
            this.buttonResetPassword.Text = strHotKey;
            this.buttonResetPassword.Visible = true;
            this.labelNewPassword.Visible = false;
            this.labelRepeatlNewPassWord.Visible = false;
            this.textBoxNewPassword.Visible = false;
            this.textBoxRepeatNewPassWord.Visible = false;
            this.panelUserList.Visible = false;
            this.buttonOK.Visible = true;
            this.buttonBack.Visible = true;
            this.buttonClose.Visible = false;
            // Locked so the edited user keeps the name that identifies it. OK skips the name check
            // in this mode.
            this.textBoxNewUserName.ReadOnly = true;

            //set default value
            this.ResetInput();
            this.textBoxNewUserName.Text = "";
            this.textBoxAliasName.Text = "";
            // Cleared first so a role left from an earlier form does not remain when this user's
            // role has no matching item.
            this.comboBoxUserRight.SelectedItem = null;

            if (selectUser != null)
            {
                this.textBoxNewUserName.Text = selectUser.Name;
                textBoxAliasName.Text = selectUser.AliasName;
                // If the user's role string is not one of the combo's items, no role is selected,
                // and OK then reports that a role must be specified.
                this.comboBoxUserRight.SelectedItem = GetStringFromUserType(selectUser.UserType);
            }

            // Focus goes to the full name, the first editable field in edit mode.
            textBoxAliasName.Focus();
        }

        private void buttonResetPassword_Click(object sender, System.EventArgs e)
        {
            string hotKeyText = "Reset user password";
            Localizator.Translate("ManageUserDialog.panelUserList.buttonResetUserPassword", ref hotKeyText);
            // The button's caption is the only record of whether the password boxes are showing.
            // The caption is compared with the translated "reset" text to decide which way to
            // toggle, so both captions must come from the same translation keys.
            if (this.buttonResetPassword.Text.CompareTo(hotKeyText) == 0)
            {
                hotKeyText = "Do not change user password";
                Localizator.Translate("ManageUserDialog.panelUserList.buttonNotChangeUserPassword", ref hotKeyText);
                this.buttonResetPassword.Text = hotKeyText;
                // With the boxes shown, OK validates the typed password and returns it.
                this.labelNewPassword.Visible = true;
                this.labelRepeatlNewPassWord.Visible = true;
                this.textBoxNewPassword.Visible = true;
                this.textBoxRepeatNewPassWord.Visible = true;
            }
            else
            {
                // Any text already typed stays in the hidden boxes, but OK neither validates nor
                // uses it.
                this.buttonResetPassword.Text = hotKeyText;
                this.labelNewPassword.Visible = false;
                this.labelRepeatlNewPassWord.Visible = false;
                this.textBoxNewPassword.Visible = false;
                this.textBoxRepeatNewPassWord.Visible = false;
            }
        }

        private void listViewUsers_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Events raised before loading finishes are ignored.
            if (!this._startUp) return;
            // Only the index is stored; the event's item is left unset.
            _lastRetrieveListItemIndex = e.ItemIndex;
        }

        /// <summary>
        /// Culture-sensitive and case-sensitive comparison of names through String.CompareTo. The
        /// signature matches Comparison&lt;User&gt;, as List.Sort expects.
        /// </summary>
        static int CompareUserByUserName(User x, User y)
        {
            return x.Name.CompareTo(y.Name);
        }

        /// <summary>
        /// Outside strict mode, types without a case here show as "Unknown User". In strict mode
        /// the server's group name for the type's numeric value is used instead.
        /// </summary>
        public static string GetStringFromUserType(UserType userType)
        {
            string userTypeString = "Unknown User";
            // The English default is replaced right away by the translated fallback for unknown
            // types.
            userTypeString = Localizator.Translate("UserTypes.UnknownUser", "Unknown User");
            if (!VrfDataServerDllClient.IsStrictMode)
            {
                if (userType == UserType.SimpleUser)
                {
                    userTypeString = Localizator.Translate("UserTypes.SimpleUser", "Simple User");
                }
                else if (userType == UserType.AdvancedUser)
                {
                    userTypeString = Localizator.Translate("UserTypes.AdvancedUser", "Advanced User");
                }
                else if (userType == UserType.AdminUser)
                {
                    userTypeString = Localizator.Translate("UserTypes.AdminUser", "Administrator User");
                }
                else if (userType == UserType.ServiceUser)
                {
                    userTypeString = Localizator.Translate("UserTypes.ServiceUser", "Service User");
                }
                else if (userType == UserType.SpecialUser)
                {
                    userTypeString = Localizator.Translate("UserTypes.SpecialUser", "Special User");
                }
            }
            else
            {
                // In strict mode the translated Unknown text is discarded. An empty server name is
                // what Load treats as "no group at this index".
                userTypeString = VrfDataServerDllClient.GetGroupNameFromIndex((int)userType);
            }
            return userTypeString;
        }

        /// <summary>
        /// This must use the same translated strings as GetStringFromUserType. Otherwise a
        /// displayed role cannot be mapped back. Outside strict mode "Special User" is never mapped
        /// back and yields USERTYPE_UNDEFINED.
        /// </summary>
        public static UserType GetUserTypeFromString(string userString)
        {
            // None is returned for any text that matches no translated name.
            UserType userType = UserType.None;
            if (!VrfDataServerDllClient.IsStrictMode)
            {
                String hotKeyText = Localizator.Translate("UserTypes.SimpleUser", "Simple User");
                // String.CompareTo is culture-sensitive and case-sensitive, so "Simple user" does
                // not match "Simple User".
                if (hotKeyText.CompareTo(userString) == 0)
                {
                    userType = UserType.SimpleUser;
                    return userType;
                }
                hotKeyText = Localizator.Translate("UserTypes.AdvancedUser", "Advanced User");
                if (hotKeyText.CompareTo(userString) == 0)
                {
                    userType = UserType.AdvancedUser;
                    return userType;
                }
                hotKeyText = Localizator.Translate("UserTypes.AdminUser", "Administrator User");
                if (hotKeyText.CompareTo(userString) == 0)
                {
                    userType = UserType.AdminUser;
                    return userType;
                }
                hotKeyText = Localizator.Translate("UserTypes.ServiceUser", "Service User");
                if (hotKeyText.CompareTo(userString) == 0)
                {
                    userType = UserType.ServiceUser;
                    return userType;
                }
            }
            else
            {
                // In strict mode the server's group index is cast straight to UserType.
                int index = VrfDataServerDllClient.GetUserTypeFromGroupName(userString);
                userType = (UserType)index;
            }
            return userType;
        }

        /*
         *@inputstr 
         At least 3 of the 4 following criteria
          One capital letter (A for instance)
          One lower case letter (a for instance)
          One numeric character (2 for instance)
          One special character (+ for instance)

          Password character size must be less than 24 chars!
         */
        public static bool checkSpecialPWDRule(string inputstr, ref bool notTooLang)
        {
            // Complexity counts character classes, not characters. For example, "Abc1" has a
            // capital, a lowercase letter and a digit, which makes 3 and passes. "abcdefgh1" has
            // only 2 classes and fails.
            const int requestComplexity = 3;

            // An empty password passes both complexity and length here. In strict mode the caller
            // still rejects it through its own 8-character minimum.
            if (inputstr.Length == 0)
            {
                notTooLang = true;
                return true;
            }
            // Starts as too long and is set to true only by the byte count at the end.
            notTooLang = false;
            bool isContainNumber = false, isContainCapital = false, isContainLowerChar = false, isContainSpecial = false;
            int complexityCount = 0;
            char[] chars = inputstr.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Char.IsNumber also accepts non-ASCII digits. Letters outside A-Z and a-z, such
                // as accented ones, fall through to the special-character class.
                if (Char.IsNumber(chars[i]))
                {
                    // Each class counts once, so complexityCount ends between 0 and 4.
                    if (!isContainNumber)
                    {
                        isContainNumber = true;
                        complexityCount++;
                    }
                }
                else if ((chars[i] >= 'A') && (chars[i] <= 'Z'))
                {
                    if (!isContainCapital)
                    {
                        isContainCapital = true;
                        complexityCount++;
                    }
                }
                else if ((chars[i] >= 'a') && (chars[i] <= 'z'))
                {
                    if (!isContainLowerChar)
                    {
                        isContainLowerChar = true;
                        complexityCount++;
                    }
                }
                else
                {
                    if (!isContainSpecial)
                    {
                        isContainSpecial = true;
                        complexityCount++;
                    }
                }
            }
            // The length limit counts UTF-8 bytes, not characters: every non-ASCII byte decodes to
            // one '?' in ASCII. For example, "Passwört1" is 9 characters but 10 bytes, so 10 is
            // compared against the limit. Anything under 24 bytes passes.
            byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(inputstr);
            string us_ascii = System.Text.Encoding.ASCII.GetString(utf8);
            if (us_ascii.Length < 24)
            {
                notTooLang = true;
            }
            // Complexity and length are reported separately. A long but complex password returns
            // true with notTooLang false, and the caller checks both.
            return (complexityCount >= requestComplexity);
        }
        //关于明文密码的限制，只好用在用户输入密码的地方。

        private bool CheckInput(string inputstr)
        {
            // An empty password counts as numeric, so in non-strict mode a user can be saved with
            // an empty password.
            if (inputstr.Length == 0) return true;
            char[] chars = inputstr.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Stops at the first non-digit without checking the rest.
                if (!Char.IsNumber(chars[i])) return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed explicitly here. The child controls are
            // disposed by the base Form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the password boxes are cleared. Name, alias and role keep what was typed.
        /// </summary>
        private void ResetInput()
        {
            this.textBoxNewPassword.Text = "";
            this.textBoxRepeatNewPassWord.Text = "";
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelUserList = new System.Windows.Forms.Panel();
            this.listViewUsers = new System.Windows.Forms.ListView();
            this.columnHeaderUserName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUserType = new System.Windows.Forms.ColumnHeader();
            this.labelPasswordAgingInfo = new System.Windows.Forms.Label();
            this.buttonImportUsers = new System.Windows.Forms.Button();
            this.buttonExportUsers = new System.Windows.Forms.Button();
            this.buttonEditUser = new System.Windows.Forms.Button();
            this.buttonDeactivateUserManage = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAddUser = new System.Windows.Forms.Button();
            this.panelAddNewUser = new System.Windows.Forms.Panel();
            this.buttonResetPassword = new System.Windows.Forms.Button();
            this.textBoxAliasName = new System.Windows.Forms.TextBox();
            this.labelAliasName = new System.Windows.Forms.Label();
            this.comboBoxUserRight = new System.Windows.Forms.ComboBox();
            this.labelUserGroup = new System.Windows.Forms.Label();
            this.textBoxRepeatNewPassWord = new System.Windows.Forms.TextBox();
            this.labelRepeatlNewPassWord = new System.Windows.Forms.Label();
            this.textBoxNewUserName = new System.Windows.Forms.TextBox();
            this.labelActionAddNewUser = new System.Windows.Forms.Label();
            this.labelNewPassword = new System.Windows.Forms.Label();
            this.labelNewUserName = new System.Windows.Forms.Label();
            this.textBoxNewPassword = new System.Windows.Forms.TextBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.panelUserList.SuspendLayout();
            this.panelAddNewUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(418, 521);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(204, 28);
            this.buttonClose.TabIndex = 62;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(418, 450);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(204, 28);
            this.buttonOK.TabIndex = 60;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelUserList
            // 
            this.panelUserList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUserList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelUserList.Controls.Add(this.listViewUsers);
            this.panelUserList.Controls.Add(this.labelPasswordAgingInfo);
            this.panelUserList.Controls.Add(this.buttonImportUsers);
            this.panelUserList.Controls.Add(this.buttonExportUsers);
            this.panelUserList.Controls.Add(this.buttonEditUser);
            this.panelUserList.Controls.Add(this.buttonDeactivateUserManage);
            this.panelUserList.Controls.Add(this.buttonDelete);
            this.panelUserList.Controls.Add(this.buttonAddUser);
            this.panelUserList.Location = new System.Drawing.Point(16, 15);
            this.panelUserList.Margin = new System.Windows.Forms.Padding(4);
            this.panelUserList.Name = "panelUserList";
            this.panelUserList.Size = new System.Drawing.Size(611, 427);
            this.panelUserList.TabIndex = 29;
            this.panelUserList.Visible = false;
            // 
            // listViewUsers
            // 
            this.listViewUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewUsers.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listViewUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUserName,
            this.columnHeaderUserType});
            this.listViewUsers.FullRowSelect = true;
            this.listViewUsers.GridLines = true;
            this.listViewUsers.HideSelection = false;
            this.listViewUsers.Location = new System.Drawing.Point(6, 4);
            this.listViewUsers.Margin = new System.Windows.Forms.Padding(19, 4, 4, 4);
            this.listViewUsers.MultiSelect = false;
            this.listViewUsers.Name = "listViewUsers";
            this.listViewUsers.Size = new System.Drawing.Size(381, 368);
            this.listViewUsers.TabIndex = 1;
            this.listViewUsers.UseCompatibleStateImageBehavior = false;
            this.listViewUsers.View = System.Windows.Forms.View.Details;
            this.listViewUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewUsers_MouseDoubleClick);
            this.listViewUsers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewUsers_ColumnClick);
            this.listViewUsers.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listViewUsers_RetrieveVirtualItem);
            // 
            // columnHeaderUserName
            // 
            this.columnHeaderUserName.Text = "User Name";
            this.columnHeaderUserName.Width = 198;
            // 
            // columnHeaderUserType
            // 
            this.columnHeaderUserType.Text = "User Type";
            this.columnHeaderUserType.Width = 128;
            // 
            // labelPasswordAgingInfo
            // 
            this.labelPasswordAgingInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPasswordAgingInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPasswordAgingInfo.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelPasswordAgingInfo.Location = new System.Drawing.Point(4, 376);
            this.labelPasswordAgingInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPasswordAgingInfo.Name = "labelPasswordAgingInfo";
            this.labelPasswordAgingInfo.Size = new System.Drawing.Size(599, 43);
            this.labelPasswordAgingInfo.TabIndex = 36;
            this.labelPasswordAgingInfo.Text = "Password aging is active. Password will be expired in {0} days after the first Use.";
            this.labelPasswordAgingInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonImportUsers
            // 
            this.buttonImportUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImportUsers.Enabled = false;
            this.buttonImportUsers.Location = new System.Drawing.Point(399, 206);
            this.buttonImportUsers.Margin = new System.Windows.Forms.Padding(4);
            this.buttonImportUsers.Name = "buttonImportUsers";
            this.buttonImportUsers.Size = new System.Drawing.Size(204, 28);
            this.buttonImportUsers.TabIndex = 12;
            this.buttonImportUsers.Text = "Import Users";
            this.buttonImportUsers.UseVisualStyleBackColor = true;
            this.buttonImportUsers.Visible = false;
            this.buttonImportUsers.Click += new System.EventHandler(this.buttonImportUsers_Click);
            // 
            // buttonExportUsers
            // 
            this.buttonExportUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExportUsers.Enabled = false;
            this.buttonExportUsers.Location = new System.Drawing.Point(399, 170);
            this.buttonExportUsers.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExportUsers.Name = "buttonExportUsers";
            this.buttonExportUsers.Size = new System.Drawing.Size(204, 28);
            this.buttonExportUsers.TabIndex = 11;
            this.buttonExportUsers.Text = "Export Users";
            this.buttonExportUsers.UseVisualStyleBackColor = true;
            this.buttonExportUsers.Visible = false;
            this.buttonExportUsers.Click += new System.EventHandler(this.buttonExportUsers_Click);
            // 
            // buttonEditUser
            // 
            this.buttonEditUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditUser.Enabled = false;
            this.buttonEditUser.Location = new System.Drawing.Point(399, 75);
            this.buttonEditUser.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEditUser.Name = "buttonEditUser";
            this.buttonEditUser.Size = new System.Drawing.Size(204, 28);
            this.buttonEditUser.TabIndex = 10;
            this.buttonEditUser.Text = "Edit User";
            this.buttonEditUser.UseVisualStyleBackColor = true;
            this.buttonEditUser.Visible = false;
            this.buttonEditUser.Click += new System.EventHandler(this.buttonEditUser_Click);
            // 
            // buttonDeactivateUserManage
            // 
            this.buttonDeactivateUserManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeactivateUserManage.Enabled = false;
            this.buttonDeactivateUserManage.Location = new System.Drawing.Point(399, 111);
            this.buttonDeactivateUserManage.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDeactivateUserManage.Name = "buttonDeactivateUserManage";
            this.buttonDeactivateUserManage.Size = new System.Drawing.Size(204, 52);
            this.buttonDeactivateUserManage.TabIndex = 9;
            this.buttonDeactivateUserManage.Text = "Deactivate User Management";
            this.buttonDeactivateUserManage.UseVisualStyleBackColor = true;
            this.buttonDeactivateUserManage.Click += new System.EventHandler(this.buttonDeactivateUserManage_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(399, 39);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(204, 28);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete User";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAddUser
            // 
            this.buttonAddUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddUser.Location = new System.Drawing.Point(399, 4);
            this.buttonAddUser.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAddUser.Name = "buttonAddUser";
            this.buttonAddUser.Size = new System.Drawing.Size(204, 28);
            this.buttonAddUser.TabIndex = 2;
            this.buttonAddUser.Text = "Add User";
            this.buttonAddUser.UseVisualStyleBackColor = true;
            this.buttonAddUser.Click += new System.EventHandler(this.buttonAddUser_Click);
            // 
            // panelAddNewUser
            // 
            this.panelAddNewUser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAddNewUser.Controls.Add(this.buttonResetPassword);
            this.panelAddNewUser.Controls.Add(this.textBoxAliasName);
            this.panelAddNewUser.Controls.Add(this.labelAliasName);
            this.panelAddNewUser.Controls.Add(this.comboBoxUserRight);
            this.panelAddNewUser.Controls.Add(this.labelUserGroup);
            this.panelAddNewUser.Controls.Add(this.textBoxRepeatNewPassWord);
            this.panelAddNewUser.Controls.Add(this.labelRepeatlNewPassWord);
            this.panelAddNewUser.Controls.Add(this.textBoxNewUserName);
            this.panelAddNewUser.Controls.Add(this.labelActionAddNewUser);
            this.panelAddNewUser.Controls.Add(this.labelNewPassword);
            this.panelAddNewUser.Controls.Add(this.labelNewUserName);
            this.panelAddNewUser.Controls.Add(this.textBoxNewPassword);
            this.panelAddNewUser.Location = new System.Drawing.Point(8, 153);
            this.panelAddNewUser.Margin = new System.Windows.Forms.Padding(4);
            this.panelAddNewUser.Name = "panelAddNewUser";
            this.panelAddNewUser.Size = new System.Drawing.Size(549, 282);
            this.panelAddNewUser.TabIndex = 30;
            this.panelAddNewUser.Visible = false;
            // 
            // buttonResetPassword
            // 
            this.buttonResetPassword.Location = new System.Drawing.Point(259, 230);
            this.buttonResetPassword.Margin = new System.Windows.Forms.Padding(4);
            this.buttonResetPassword.Name = "buttonResetPassword";
            this.buttonResetPassword.Size = new System.Drawing.Size(233, 30);
            this.buttonResetPassword.TabIndex = 7;
            this.buttonResetPassword.Text = "Reset password";
            this.buttonResetPassword.UseVisualStyleBackColor = true;
            this.buttonResetPassword.Visible = false;
            this.buttonResetPassword.Click += new System.EventHandler(this.buttonResetPassword_Click);
            // 
            // textBoxAliasName
            // 
            this.textBoxAliasName.Location = new System.Drawing.Point(313, 81);
            this.textBoxAliasName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAliasName.Name = "textBoxAliasName";
            this.textBoxAliasName.Size = new System.Drawing.Size(179, 22);
            this.textBoxAliasName.TabIndex = 2;
            // 
            // labelAliasName
            // 
            this.labelAliasName.Location = new System.Drawing.Point(23, 79);
            this.labelAliasName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAliasName.Name = "labelAliasName";
            this.labelAliasName.Size = new System.Drawing.Size(282, 28);
            this.labelAliasName.TabIndex = 39;
            this.labelAliasName.Text = "Alias:";
            this.labelAliasName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxUserRight
            // 
            this.comboBoxUserRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserRight.FormattingEnabled = true;
            this.comboBoxUserRight.Location = new System.Drawing.Point(313, 118);
            this.comboBoxUserRight.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxUserRight.Name = "comboBoxUserRight";
            this.comboBoxUserRight.Size = new System.Drawing.Size(179, 24);
            this.comboBoxUserRight.TabIndex = 3;
            // 
            // labelUserGroup
            // 
            this.labelUserGroup.Location = new System.Drawing.Point(23, 118);
            this.labelUserGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserGroup.Name = "labelUserGroup";
            this.labelUserGroup.Size = new System.Drawing.Size(282, 28);
            this.labelUserGroup.TabIndex = 37;
            this.labelUserGroup.Text = "User role:";
            this.labelUserGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxRepeatNewPassWord
            // 
            this.textBoxRepeatNewPassWord.Location = new System.Drawing.Point(313, 192);
            this.textBoxRepeatNewPassWord.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxRepeatNewPassWord.Name = "textBoxRepeatNewPassWord";
            this.textBoxRepeatNewPassWord.PasswordChar = '*';
            this.textBoxRepeatNewPassWord.Size = new System.Drawing.Size(179, 22);
            this.textBoxRepeatNewPassWord.TabIndex = 6;
            // 
            // labelRepeatlNewPassWord
            // 
            this.labelRepeatlNewPassWord.Location = new System.Drawing.Point(23, 188);
            this.labelRepeatlNewPassWord.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRepeatlNewPassWord.Name = "labelRepeatlNewPassWord";
            this.labelRepeatlNewPassWord.Size = new System.Drawing.Size(282, 28);
            this.labelRepeatlNewPassWord.TabIndex = 35;
            this.labelRepeatlNewPassWord.Text = "Repeat New Password:";
            this.labelRepeatlNewPassWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNewUserName
            // 
            this.textBoxNewUserName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNewUserName.Location = new System.Drawing.Point(313, 42);
            this.textBoxNewUserName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNewUserName.Name = "textBoxNewUserName";
            this.textBoxNewUserName.Size = new System.Drawing.Size(179, 22);
            this.textBoxNewUserName.TabIndex = 1;
            this.textBoxNewUserName.Text = "##";
            // 
            // labelActionAddNewUser
            // 
            this.labelActionAddNewUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelActionAddNewUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActionAddNewUser.Location = new System.Drawing.Point(7, 0);
            this.labelActionAddNewUser.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelActionAddNewUser.Name = "labelActionAddNewUser";
            this.labelActionAddNewUser.Size = new System.Drawing.Size(537, 28);
            this.labelActionAddNewUser.TabIndex = 32;
            this.labelActionAddNewUser.Text = "Add new User";
            this.labelActionAddNewUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewPassword
            // 
            this.labelNewPassword.Location = new System.Drawing.Point(23, 151);
            this.labelNewPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNewPassword.Name = "labelNewPassword";
            this.labelNewPassword.Size = new System.Drawing.Size(282, 28);
            this.labelNewPassword.TabIndex = 30;
            this.labelNewPassword.Text = "New Password:";
            this.labelNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNewUserName
            // 
            this.labelNewUserName.Location = new System.Drawing.Point(20, 38);
            this.labelNewUserName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNewUserName.Name = "labelNewUserName";
            this.labelNewUserName.Size = new System.Drawing.Size(285, 28);
            this.labelNewUserName.TabIndex = 29;
            this.labelNewUserName.Text = "User Name:";
            this.labelNewUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNewPassword
            // 
            this.textBoxNewPassword.Location = new System.Drawing.Point(313, 156);
            this.textBoxNewPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNewPassword.Name = "textBoxNewPassword";
            this.textBoxNewPassword.PasswordChar = '*';
            this.textBoxNewPassword.Size = new System.Drawing.Size(179, 22);
            this.textBoxNewPassword.TabIndex = 5;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(418, 485);
            this.buttonBack.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(204, 28);
            this.buttonBack.TabIndex = 61;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // ManageUserDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(634, 556);
            this.Controls.Add(this.panelAddNewUser);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelUserList);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 850);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 594);
            this.Name = "ManageUserDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Management Dialog ";
            this.Load += new System.EventHandler(this.ManageUserDialog_Load);
            this.panelUserList.ResumeLayout(false);
            this.panelAddNewUser.ResumeLayout(false);
            this.panelAddNewUser.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
