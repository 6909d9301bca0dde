using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Asks for a new password, typed twice, and the old one. With user management
    /// (IsUserManageMent) it is the password of ActiveUser, whose name is shown; when a password is
    /// first set (IsActivatePassword) there is no old one to give. The device checks the old
    /// password when it receives the change.
    /// </summary>
    public class ChangePasswordDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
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
            get { return _isActivatePassword ? "" : textOldPassword.Text; }
        }

        [Browsable(false)]
        public string NewPassWord
        {
            get { return textNewPassword.Text; }
        }

        public ChangePasswordDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void ChangePasswordDialog_Load(object sender, EventArgs e)
        {
            labelUserName.Visible = _isUserManageMent;
            textUserName.Visible = _isUserManageMent;
            textUserName.Text = _activeUser != null
                ? (_activeUser.AliasName.Length > 0 ? _activeUser.AliasName + " (" + _activeUser.Name + ")" : _activeUser.Name)
                : "";
            labelOldPassword.Enabled = !_isActivatePassword;
            textOldPassword.Enabled = !_isActivatePassword;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string message = null;
            if (textNewPassword.Text.Length == 0)
            {
                message = Localizator.TranslateWithMessageID("ChangePasswordDialog.ErrorMsg.EmptyPassword", "The new password must not be empty.", "");
            }
            else if (textNewPassword.Text != textConfirmPassword.Text)
            {
                message = Localizator.TranslateWithMessageID("ChangePasswordDialog.ErrorMsg.PasswordsDiffer", "The new password and its confirmation differ.", "");
            }
            if (message != null)
            {
                FlexibleMessagingBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                textNewPassword.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void Place(Label label, Control box, string name, string text, int top, int tab)
        {
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Name = "label" + name;
            label.Size = new System.Drawing.Size(110, 18);
            label.TabIndex = tab;
            label.Text = text;
            box.Location = new System.Drawing.Point(128, top);
            box.Name = "text" + name;
            box.Size = new System.Drawing.Size(184, 20);
            box.TabIndex = tab + 1;
        }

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
            Place(this.labelUserName, this.textUserName, "UserName", "User:", 12, 0);
            Place(this.labelOldPassword, this.textOldPassword, "OldPassword", "Old password:", 38, 2);
            Place(this.labelNewPassword, this.textNewPassword, "NewPassword", "New password:", 64, 4);
            Place(this.labelConfirmPassword, this.textConfirmPassword, "ConfirmPassword", "Confirm password:", 90, 6);
            this.textOldPassword.PasswordChar = '*';
            this.textNewPassword.PasswordChar = '*';
            this.textConfirmPassword.PasswordChar = '*';
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(156, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(237, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
