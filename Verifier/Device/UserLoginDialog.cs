/*
 * Shows a form that takes a user name and a password, with the names read from an XML
 * configuration. A caller assigns Config, chooses user-management activation through the
 * constructor or IsActivateUserManage, and calls Reload to fill the controls. After the form is
 * shown and closed with OK, the caller reads UserName, PassWord, Encodings and DoLogout. Reload
 * chooses between the combo box and the free text field and picks a default name.
 * buttonLogin_Click checks the input, stores the name in static fields and closes with OK. The two
 * static fields carry the last typed name and the last selected name into the next instance of the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
	/// <summary>
	/// Login dialog. Up to 10 users are offered in a combo box; above that a free text field is
	/// shown instead. DoLogout is set when the chosen name differs from the active user's name.
	/// </summary>
	public class UserLoginDialog : Form
    {
        /// <summary>
        /// Static, so the last typed name survives between dialog instances and is pre-filled by
        /// Reload.
        /// </summary>
        public static string _userNameLastInput = "";
        /// <summary>
        /// Static for the same reason. Reload reselects this name when it is still in the user
        /// list.
        /// </summary>
        private static string _lastSelectedUserName = "";
        /// <summary>
        /// Expected layout: a root element with a USERLIST child that holds ACTIVEUSER and USER
        /// elements.
        /// </summary>
        private XmlDocument _config = null;

        private List<User> _userList;
        private bool _isActivateUserManage = false;
        /// <summary>
        /// Set only by Reload. It is null when no usable active user was found or when user
        /// management is being activated.
        /// </summary>
        private User _activeUser = null;
        /// <summary>
        /// The list must be strictly larger than this: 10 users still get the combo box, 11 get the
        /// text field.
        /// </summary>
        private static readonly int CNTOFUSERWITHCOMBOBOX = 10;
        /// <summary>
        /// Read by the caller after OK. A dialog instance reused for another login keeps an earlier
        /// true.
        /// </summary>
        public bool DoLogout = false;
        /// <summary>
        /// Set by Reload together with which name control is visible. It stays false, which means
        /// combo mode, until Reload counts the list.
        /// </summary>
        private bool _hasManyUser = false;
        #region userinterface
        private System.ComponentModel.IContainer components;
        #endregion

        public XmlDocument Config
		{
			get
			{
                return _config;
			}
			set
			{
				_config = value;
			}
		}

        /// <summary>
        /// Reads and writes the static field, so a value set through one dialog instance is seen by
        /// every other instance.
        /// </summary>
        public string UserNameLastInput
        {
            get
            {
                return _userNameLastInput;
            }
            set
            {
                _userNameLastInput = value;
            }
        }
        /// <summary>
        /// Reads whichever control Reload made visible. _hasManyUser and the control visibility are
        /// set together there.
        /// </summary>
        public string UserName
        {
            get
            {
                // Trimmed like PassWord, so leading or trailing spaces never reach the caller.
                if (!_hasManyUser)
                {
                    return comboBoxUserName.Text.Trim();
                }
                else
                {
                    return textBoxUserName.Text.Trim();
                }
            }
        }
        /// <summary>
        /// Surrounding whitespace is removed, so a typed " abc " is returned as "abc".
        /// </summary>
        public string PassWord
        {
            get
            {
                return textBoxPassword.Text.Trim();
            }
        }

        /// <summary>
        /// In combo mode this returns the selected user's own encoding, or "ASCII" when no listed
        /// name matches. In text mode there is no lookup: "Admin-Default" gives "ASCII" and any
        /// other name gives "Utf8".
        /// </summary>
        public string Encodings
        {
            get
            {
                string result = "ASCII";
                if (!_hasManyUser)
                {
                    string userName = comboBoxUserName.Text.Trim();
                    for (int index = 0; index < _userList.Count; index++)
                    {
                        // string.CompareTo uses current-culture rules, so this is a culture-aware
                        // match rather than an ordinal one.
                        if (_userList[index].Name.CompareTo(userName) == 0)
                        {
                            return _userList[index].TxtEncoding.ToString();
                        }
                    }
                }
                else
                {
                    string userName = textBoxUserName.Text.Trim();
                    if (userName.CompareTo("Admin-Default") != 0)
                    {
                        result = "Utf8";
                    }
                }
                return result;
            }
        }
        public bool IsActivateUserManage
        {
            get
            {
                return _isActivateUserManage;
            }
            set
            {
                _isActivateUserManage = value;
            }
        }
        #region Constructor
        /// <summary>
        /// Only the other constructor passes the password box to
        /// BasicFunctions.disablePasswordTextBoxContexMenu.
        /// </summary>
        public UserLoginDialog()
		{
			InitializeComponent();
            _userList = new List<User>();
		}

        public UserLoginDialog(bool isActivateUserManage)
        {
            InitializeComponent();
            _isActivateUserManage = isActivateUserManage;
            _userList = new List<User>();
            BasicFunctions.disablePasswordTextBoxContexMenu(ref this.textBoxPassword);
        }
        #endregion
        private void UserLoginDialog_Load(object sender, EventArgs e)
        {
            // Translates the form as a whole first. The four captions below are then set by
            // explicit keys.
            Localizator.Translate(this);

            labelUserName.Text = Localizator.Translate("PasswordDialog.labelUserName", "User:");
            labelPassword.Text = Localizator.Translate("PasswordDialog.labelPassword", "Password:");
            buttonCancel.Text = Localizator.Translate("Global.buttonCancel", "Cancel");
            buttonLogin.Text = Localizator.Translate("Global.buttonLogin", "Login");
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // buttonCancel is also the form's CancelButton, so pressing Esc runs this handler too.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // Disabled so a second click cannot run this handler again. Only the empty-name path
            // turns it back on, because every other path closes the dialog.
            buttonLogin.Enabled = false;
            // Visibility matches _hasManyUser once Reload has run, so this picks the same control
            // that UserName reads.
            if (textBoxUserName.Visible)
            {
                string userName = textBoxUserName.Text.Trim();
                // Only the text field can be empty here. The combo box is a DropDownList, so it
                // holds a listed name or nothing.
                if (userName.Length == 0)
                {
                    // The userName variable is reused to hold the translated error text shown in
                    // the message box.
                    userName= Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserNameShouldNotBeEmpty", "User name should not be empty!");
                    labelUserName.ForeColor = System.Drawing.Color.Red;
                    FlexibleMessagingBox.Show(userName, Application.ProductName,
                                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                    buttonLogin.Enabled = true;
                	return;
                }
                // Stored only after the empty check passes, so an empty attempt leaves the
                // previous name for the next dialog.
                _userNameLastInput = userName;
                // With no active user, DoLogout stays as it was. It is only ever set to true,
                // never cleared here.
                if ((_activeUser != null) && (_userNameLastInput.CompareTo(_activeUser.Name) != 0))
                {
                    DoLogout = true;
                }
            }
            else
            {
                // In combo mode the selection goes to the other static field, which Reload uses to
                // reselect the name. _userNameLastInput is left unchanged.
                _lastSelectedUserName = comboBoxUserName.Text.Trim();

                if ((_activeUser != null) && (_lastSelectedUserName.CompareTo(_activeUser.Name) != 0))
                {
                    DoLogout = true;
                }
            }
            // buttonLogin has DialogResult None in the designer, so this assignment is what makes
            // the dialog report OK. It is also the AcceptButton, so pressing Enter leads here.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Rebuilds the list from Config on every call, so Config must be assigned first. Any
        /// exception while reading the XML is swallowed, and the dialog falls back to no active
        /// user and, at worst, an empty list.
        /// </summary>
        public void Reload()
        {
            // The active-user row is hidden while user management is being activated.
            textActiveUser.Visible = (_isActivateUserManage == false);
            labelActiveUser.Visible = (_isActivateUserManage == false);

            if (_userList != null)
            {
                _userList.Clear();
            }
            else
            {
                _userList = new List<User>();
            }
            // The combo items are cleared, but the text field keeps its content until the
            // text-mode branch below overwrites it.
            comboBoxUserName.Items.Clear();

            User activeUser = null;
            // With _config null the first member access throws, and the catch leaves activeUser
            // null.
            try
            {
                // A missing USERLIST or ACTIVEUSER element ends in the catch below with activeUser
                // still null.
                activeUser = new User((XmlNode)_config.DocumentElement["USERLIST"]["ACTIVEUSER"]);
                if ((string.IsNullOrEmpty(activeUser.Name)) || (activeUser.UserType == UserType.None))
                {
                    activeUser = null;
                }
                // Cleared even when a valid active user exists. In activation mode the active-user
                // label therefore shows the no-user text and no logout is requested.
                if (_isActivateUserManage)
                {
                    activeUser = null; // OK to login with another user
                }
            }
            catch
            { }

            textActiveUser.Text = Localizator.Translate("TransWin32.Text.NoUserLoggedIn", "No user logged in");
            if (activeUser != null)
            {
                textActiveUser.Text = activeUser.Name;
            }
            // buttonLogin_Click compares the entered name against this. When it is null, no logout
            // is ever requested.
            _activeUser = activeUser;
            try
            {
                bool foundSelectedUserName = false;
                // Without a config nothing below runs, so _hasManyUser and the visible control
                // keep whatever an earlier Reload or the designer left.
                if (_config != null)
                {
                    XmlNode userListNode = _config.DocumentElement["USERLIST"];
                    if (userListNode != null)
                    {
                        // SelectNodes("USER") matches only direct USER children, so the ACTIVEUSER
                        // element is not listed as a user.
                        XmlNodeList userList = userListNode.SelectNodes("USER");
                        User user;
                        foreach (XmlNode userNode in userList)
                        {
                            user = new User(userNode);
                            // In activation mode only Operator and Administrator entries are
                            // listed; other user types are skipped.
                            if (_isActivateUserManage)
                            {
                                if ((user.UserType == UserType.SimpleUser) ||
                                    (user.UserType == UserType.AdminUser))
                                {
                                    this.comboBoxUserName.Items.Add(user.Name);
                                    _userList.Add(user);
                                }
                            }
                            else
                            {
                                this.comboBoxUserName.Items.Add(user.Name);
                                _userList.Add(user);
                            }
                            // Records whether the name chosen last time still exists in the
                            // configuration.
                            if (user.Name.CompareTo(_lastSelectedUserName) == 0)
                            {
                                foundSelectedUserName = true;
                            }
                        }
                    }
                    // Counts only the users actually added, so in activation mode filtered-out
                    // entries do not push the dialog into text mode.
                    _hasManyUser = (_userList.Count > CNTOFUSERWITHCOMBOBOX);
                    if (_hasManyUser)
                    {
                        this.comboBoxUserName.Visible = false;
                        // Pre-fills the name typed last time so it need not be retyped.
                        this.textBoxUserName.Text = _userNameLastInput;
                        this.textBoxUserName.Visible = true;
                    }
                    else
                    {
                        this.comboBoxUserName.Visible = true;
                        this.textBoxUserName.Visible = false;
                        if (_userList.Count > 0)
                        {
                            // Sorted is already true from the designer. Setting it again keeps the
                            // list alphabetical before the selection below.
                            comboBoxUserName.Sorted = true;
                        }

                        // Selection priority: the active user first, then the previous selection,
                        // then the first entry.
                        if (activeUser != null)
                        {
                            // In activation mode activeUser is null, so the selection starts with
                            // the previous choice there.
                            this.comboBoxUserName.SelectedItem = activeUser.Name;
                        }
                        else if (foundSelectedUserName)
                        {
                            this.comboBoxUserName.SelectedItem = _lastSelectedUserName;
                        }
                        else if (_userList.Count > 0)
                        {
                            // The list is sorted, so this is the alphabetically first name.
                            this.comboBoxUserName.SelectedItem = this.comboBoxUserName.Items[0];
                        }
                    }
                }
            }
            catch
            { }
            // In combo mode a name is already selected, so focus goes straight to the password.
            if (textBoxUserName.Visible)
            {
                textBoxUserName.Focus();
            }
            else
            {
                textBoxPassword.Focus();
            }
        }
        /// <summary>
        /// Disposes the designer components container, if any, before the base form's Dispose.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
           	if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Both name controls sit at the same position. The text field starts hidden, so the form
        /// shows combo mode until Reload decides otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.comboBoxUserName = new System.Windows.Forms.ComboBox();
            this.labelActiveUser = new System.Windows.Forms.Label();
            this.textActiveUser = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
                                                         | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                             System.Drawing.FontStyle.Regular, 
                                                             System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(251, 190);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(120, 60);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
                                                        | AnchorStyles.Right)));
            this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                            System.Drawing.FontStyle.Regular, 
                                                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogin.Location = new System.Drawing.Point(65, 190);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(120, 60);
            this.buttonLogin.TabIndex = 4;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                                System.Drawing.FontStyle.Regular, 
                                                                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPassword.Location = new System.Drawing.Point(193, 126);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(211, 29);
            this.textBoxPassword.TabIndex = 3;
            // 
            // labelUserName
            // 
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                              System.Drawing.FontStyle.Regular, 
                                                              System.Drawing.GraphicsUnit.Point, 
                                                              ((byte)(0)));
            this.labelUserName.Location = new System.Drawing.Point(12, 76);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(173, 30);
            this.labelUserName.TabIndex = 26;
            this.labelUserName.Text = "User Name";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPassword
            // 
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                              System.Drawing.FontStyle.Regular, 
                                                              System.Drawing.GraphicsUnit.Point, 
                                                              ((byte)(0)));
            this.labelPassword.Location = new System.Drawing.Point(13, 125);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(174, 30);
            this.labelPassword.TabIndex = 27;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxUserName
            // 
            this.comboBoxUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                                 System.Drawing.FontStyle.Regular, 
                                                                 System.Drawing.GraphicsUnit.Point, 
                                                                 ((byte)(0)));
            this.comboBoxUserName.FormattingEnabled = true;
            this.comboBoxUserName.Location = new System.Drawing.Point(193, 74);
            this.comboBoxUserName.Name = "comboBoxUserName";
            this.comboBoxUserName.Size = new System.Drawing.Size(214, 32);
            this.comboBoxUserName.Sorted = true;
            this.comboBoxUserName.TabIndex = 2;
            // 
            // labelActiveUser
            // 
            this.labelActiveUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                                System.Drawing.FontStyle.Regular, 
                                                                System.Drawing.GraphicsUnit.Point, 
                                                                ((byte)(0)));
            this.labelActiveUser.Location = new System.Drawing.Point(12, 23);
            this.labelActiveUser.Name = "labelActiveUser";
            this.labelActiveUser.Size = new System.Drawing.Size(175, 30);
            this.labelActiveUser.TabIndex = 29;
            this.labelActiveUser.Text = "Active User";
            this.labelActiveUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textActiveUser
            // 
            this.textActiveUser.BackColor = System.Drawing.SystemColors.Info;
            this.textActiveUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, 
                                                               System.Drawing.FontStyle.Bold, 
                                                               System.Drawing.GraphicsUnit.Point, 
                                                               ((byte)(0)));
            this.textActiveUser.ForeColor = System.Drawing.Color.Blue;
            this.textActiveUser.Location = new System.Drawing.Point(193, 25);
            this.textActiveUser.Name = "textActiveUser";
            this.textActiveUser.Size = new System.Drawing.Size(217, 30);
            this.textActiveUser.TabIndex = 30;
            this.textActiveUser.Text = "?";
            this.textActiveUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, 
                                                                System.Drawing.FontStyle.Regular, 
                                                                System.Drawing.GraphicsUnit.Point, 
                                                                ((byte)(0)));
            this.textBoxUserName.Location = new System.Drawing.Point(193, 74);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(214, 29);
            this.textBoxUserName.TabIndex = 1;
            this.textBoxUserName.Visible = false;
            // 
            // UserLoginDialog
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(434, 262);
            this.Controls.Add(this.textActiveUser);
            this.Controls.Add(this.labelActiveUser);
            this.Controls.Add(this.comboBoxUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.textBoxUserName);
            this.MaximumSize = new System.Drawing.Size(450, 450);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "UserLoginDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Login Dialog ";
            this.Load += new System.EventHandler(this.UserLoginDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPassword;
        /// <summary>
        /// Used whenever the list has ten or fewer names. Reload fills it, and UserName reads its
        /// trimmed text.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxUserName;
        private System.Windows.Forms.Label labelActiveUser;
        /// <summary>
        /// A Label despite its name. Reload shows the active user's name or the no-user text in it,
        /// and hides it in activation mode.
        /// </summary>
        private System.Windows.Forms.Label textActiveUser;
        /// <summary>
        /// Used instead of the combo box when more than ten names are listed. It is hidden by
        /// default.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxUserName;
    }
}
