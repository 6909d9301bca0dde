/*
 * A fixed-size dialog that shows the device and user name, takes a masked password and ends with
 * OK or Cancel. Each time the form loads, it picks one of three localized prompts and clears the
 * password box. On OK, IsLogin and IsDevicePassword decide whether the typed text is checked here
 * or simply handed on through TypedPassword.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Asks for the device password before the password protection of the device is switched on
    /// (ActivePassWord) or off. The password typed must be the device's password (Password), or
    /// its default password when the device has none saved; only then does OK close the dialog.
    /// Before a login neither is known: the password typed (TypedPassword) goes to the device,
    /// which checks it.
    /// </summary>
    public class PasswordDialog : DialogForm
    {
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelDeviceName;
        private System.Windows.Forms.Label textDeviceName;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label textUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private string _password = "";
        private string _defaultPassword = "";
        private bool _activePassWord;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DeviceName
        {
            get { return textDeviceName.Text; }
            set { textDeviceName.Text = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserName
        {
            get { return textUserName.Text; }
            set { textUserName.Text = value; }
        }

        /// <summary> The password saved on the device; empty when it has none. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get { return _password; }
            // Null becomes an empty string here and in DefaultPassword, so the Length checks in
            // IsLogin and IsDevicePassword never meet null.
            set { _password = value ?? ""; }
        }

        /// <summary> The device's password while it has none saved. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultPassword
        {
            get { return _defaultPassword; }
            set { _defaultPassword = value ?? ""; }
        }

        /// <summary> True when the protection is to be switched on, false when off. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ActivePassWord
        {
            get { return _activePassWord; }
            set { _activePassWord = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TypedPassword
        {
            get { return textPassword.Text; }
        }

        /// <summary>
        /// True only when both passwords are empty; then OK accepts any text, including none.
        /// </summary>
        private bool IsLogin
        {
            get { return _password.Length == 0 && _defaultPassword.Length == 0; }
        }

        public PasswordDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void PasswordDialog_Load(object sender, EventArgs e)
        {
            // The login prompt takes precedence over ActivePassWord: with both passwords empty,
            // neither the activate nor the deactivate text is chosen.
            labelInfo.Text = IsLogin
                ? Localizator.Translate("PasswordDialog.Text.Login", "Enter the device password to connect the device.")
                : _activePassWord
                ? Localizator.Translate("PasswordDialog.Text.Activate", "Enter the device password to switch the password protection on.")
                : Localizator.Translate("PasswordDialog.Text.Deactivate", "Enter the device password to switch the password protection off.");
            textPassword.Clear();
            textPassword.Focus();
        }

        /// <summary>
        /// Whether typed is the device's password: the one saved on the device, or its default
        /// password while it has none saved.
        /// </summary>
        internal static bool IsDevicePassword(string typed, string password, string defaultPassword)
        {
            // The saved password takes precedence: with password "" and default "abc" only "abc"
            // matches, and with password "xyz" the default is ignored. The == comparison is
            // ordinal, so case counts.
            return typed == (password.Length > 0 ? password : defaultPassword);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A wrong password keeps the dialog open with the text selected, so the user can
            // retype at once.
            if (!IsLogin && !IsDevicePassword(textPassword.Text, _password, _defaultPassword))
            {
                ShowError(Localizator.TranslateWithMessageID("PasswordDialog.ErrorMsg.WrongPassword", "The password is wrong.", ""));
                textPassword.SelectAll();
                textPassword.Focus();
                return;
            }
            // Reached only for a login or a matching password.
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        /// <summary>
        /// The DialogForm helpers PlaceField and PlaceOKCancel lay out the password row and the two
        /// buttons, and they also receive the click handlers. AcceptButton makes Enter run
        /// buttonOK_Click, so the password check applies to Enter too, and CancelButton maps Esc to
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelDeviceName = new System.Windows.Forms.Label();
            this.textDeviceName = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textUserName = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(300, 32);
            this.labelInfo.TabIndex = 0;
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.Location = new System.Drawing.Point(12, 47);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.Size = new System.Drawing.Size(80, 18);
            this.labelDeviceName.TabIndex = 1;
            this.labelDeviceName.Text = "Device:";
            // 
            // textDeviceName
            // 
            this.textDeviceName.Location = new System.Drawing.Point(98, 47);
            this.textDeviceName.Name = "textDeviceName";
            this.textDeviceName.Size = new System.Drawing.Size(214, 18);
            this.textDeviceName.TabIndex = 2;
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new System.Drawing.Point(12, 71);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(80, 18);
            this.labelUserName.TabIndex = 3;
            this.labelUserName.Text = "User:";
            // 
            // textUserName
            // 
            this.textUserName.Location = new System.Drawing.Point(98, 71);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(214, 18);
            this.textUserName.TabIndex = 4;
            PlaceField(this.labelPassword, this.textPassword, "Password", "Password:", 95, 5, 80, 214);
            this.textPassword.PasswordChar = '*';
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 156, 128, 7, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // PasswordDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 163);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textDeviceName);
            this.Controls.Add(this.labelDeviceName);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Password";
            this.Load += new System.EventHandler(this.PasswordDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
