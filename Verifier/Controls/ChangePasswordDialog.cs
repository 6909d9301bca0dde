/*
 * Collects an old and a new password and hands them to the caller through OldPassWord and
 * NewPassWord once the dialog closes with OK. The caller sets ActiveUser, IsUserManageMent and
 * IsActivatePassword before showing the form, because the Load handler reads them once to show or
 * hide the user line and to enable the old password box. OK runs the static NewPasswordError check
 * and closes only when it returns null; otherwise it shows the message and keeps the dialog open.
 * Cancel closes with no check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Asks for a new password, typed twice, and the old one. With user management
    /// (IsUserManageMent) it is the password of ActiveUser, whose name is shown; when a password is
    /// first set (IsActivatePassword) there is no old one to give. The device checks the old
    /// password when it receives the change.
    /// </summary>
    public class ChangePasswordDialog : DialogForm
    {
        /// <summary>
        /// A Label rather than a TextBox, so the user name is shown but cannot be edited.
        /// </summary>
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label textUserName;
        private System.Windows.Forms.Label labelOldPassword;
        private System.Windows.Forms.TextBox textOldPassword;
        private System.Windows.Forms.Label labelNewPassword;
        private System.Windows.Forms.TextBox textNewPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.TextBox textConfirmPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Read only in the Load handler, so setting it after the form has loaded does not change
        /// the name shown.
        /// </summary>
        private User _activeUser;
        private bool _isUserManageMent;
        private bool _isActivatePassword;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public User ActiveUser
        {
            get { return _activeUser; }
            set { _activeUser = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUserManageMent
        {
            get { return _isUserManageMent; }
            set { _isUserManageMent = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActivatePassword
        {
            get { return _isActivatePassword; }
            set { _isActivatePassword = value; }
        }

        [Browsable(false)]
        public string OldPassWord
        {
            // When a password is first set, this returns an empty string whatever the disabled box
            // may hold.
            get { return _isActivatePassword ? "" : textOldPassword.Text; }
        }

        [Browsable(false)]
        public string NewPassWord
        {
            // Not trimmed, so leading or trailing spaces count as part of the password.
            get { return textNewPassword.Text; }
        }

        public ChangePasswordDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the controls must exist before their texts
            // can be translated.
            Localizator.Translate(this);
        }

        private void ChangePasswordDialog_Load(object sender, EventArgs e)
        {
            labelUserName.Visible = _isUserManageMent;
            textUserName.Visible = _isUserManageMent;
            // Example: AliasName "Chef" and Name "admin" give "Chef (admin)"; an empty AliasName
            // gives "admin". AliasName is read through Length, so it must not be null.
            textUserName.Text = _activeUser != null
                ? (_activeUser.AliasName.Length > 0 ? _activeUser.AliasName + " (" + _activeUser.Name + ")" : _activeUser.Name)
                : "";
            labelOldPassword.Enabled = !_isActivatePassword;
            textOldPassword.Enabled = !_isActivatePassword;
        }

        /// <summary>
        /// Why a new password typed twice cannot be taken: it is empty, or the two differ; null
        /// when it can. The IDs of the messages begin with dialogName.
        /// </summary>
        internal static string NewPasswordError(string dialogName, string newPassword, string confirmPassword)
        {
            // Checked before the comparison, so an empty new password with an empty confirmation
            // reports EmptyPassword, not a match; newPassword must not be null.
            if (newPassword.Length == 0)
            {
                return Localizator.TranslateWithMessageID(dialogName + ".ErrorMsg.EmptyPassword", "The new password must not be empty.", "");
            }
            // Ordinal, case-sensitive comparison: "Abc" against "abc" gives PasswordsDiffer.
            if (newPassword != confirmPassword)
            {
                return Localizator.TranslateWithMessageID(dialogName + ".ErrorMsg.PasswordsDiffer", "The new password and its confirmation differ.", "");
            }
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This prefix yields the message IDs "ChangePasswordDialog.ErrorMsg.EmptyPassword" and
            // "ChangePasswordDialog.ErrorMsg.PasswordsDiffer".
            string message = NewPasswordError("ChangePasswordDialog", textNewPassword.Text, textConfirmPassword.Text);
            if (message != null)
            {
                ShowError(message);
                // The return skips CloseWith, so the dialog stays open with the new password box
                // focused for retyping.
                textNewPassword.Focus();
                return;
            }
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        /// <summary>
        /// AcceptButton makes Enter run buttonOK_Click, so the check also runs on Enter, and
        /// CancelButton maps Escape to Cancel; the Load handler is attached here, so the user line
        /// and old password box are set up before the form first shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUserName = new System.Windows.Forms.Label();
            this.textUserName = new System.Windows.Forms.Label();
            this.labelOldPassword = new System.Windows.Forms.Label();
            this.textOldPassword = new System.Windows.Forms.TextBox();
            this.labelNewPassword = new System.Windows.Forms.Label();
            this.textNewPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.textConfirmPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            PlaceField(this.labelUserName, this.textUserName, "UserName", "User:", 12, 0, 110, 184);
            PlaceField(this.labelOldPassword, this.textOldPassword, "OldPassword", "Old password:", 38, 2, 110, 184);
            PlaceField(this.labelNewPassword, this.textNewPassword, "NewPassword", "New password:", 64, 4, 110, 184);
            PlaceField(this.labelConfirmPassword, this.textConfirmPassword, "ConfirmPassword", "Confirm password:", 90, 6, 110, 184);
            this.textOldPassword.PasswordChar = '*';
            this.textNewPassword.PasswordChar = '*';
            this.textConfirmPassword.PasswordChar = '*';
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 156, 124, 8, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // ChangePasswordDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 159);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelUserName, this.textUserName, this.labelOldPassword, this.textOldPassword,
                this.labelNewPassword, this.textNewPassword, this.labelConfirmPassword, this.textConfirmPassword,
                this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.Load += new System.EventHandler(this.ChangePasswordDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
