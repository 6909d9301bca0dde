/*
 * Collects a name for a new directory and closes with OK only once the trimmed name passes
 * CheckName. Otherwise the reason stays in the red labelError and the dialog stays open. The OK
 * button and Enter (AcceptButton) both run the same check, while Cancel closes through its
 * DialogResult without any check.
 */
namespace Verifier.Device
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for the name of a new directory. OK closes the dialog only for a name that is not
	/// empty, holds no character invalid in a file name and is not among ExistsDirs; otherwise the
	/// reason is shown in the dialog. The caller reads the trimmed name from GroupName.
	/// </summary>
	public class GroupNameDialog : DialogForm
	{
		/// <summary>
		/// Checked in addition to the platform's invalid file name characters, so these stay
		/// rejected even where that list lacks them.
		/// </summary>
		private static readonly char[] InvalidChars = "\\/:*?\"<>|".ToCharArray();

		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Names of the directories already there, joined with no separator, each with its leading
		/// '*' marker, as in "*data*reports".
		/// </summary>
		public string ExistsDirs = "";

		public GroupNameDialog()
		{
			InitializeComponent();
		}

		public string GroupName
		{
			get
			{
				// Trimmed, so "  a  " is checked and returned as "a", and a name of spaces only
				// counts as empty.
				return textBoxName.Text.Trim();
			}
		}

		private void GroupNameDialog_Load(object sender, EventArgs e)
		{
			// Runs before the explicit texts below, so those keys decide the caption, label and
			// button texts.
			Ixberel.IO.Localization.Localizator.Translate(this);
			this.Text = Ixberel.IO.Localization.Localizator.Translate("FileDialogSelf.buttonNewDir", "New Directory");
			labelName.Text = Ixberel.IO.Localization.Localizator.Translate("GroupNameDialog.labelName", "Name") + ":";
			buttonOK.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonOK", "OK");
			buttonCancel.Text = Ixberel.IO.Localization.Localizator.Translate("Global.buttonCancel", "Cancel");
		}

		/// <summary>
		/// Empty when the name can be used, else the reason why not.
		/// </summary>
		private string CheckName(string name)
		{
			if (name.Length == 0)
			{
				return Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_FieldIsEmpty",
					"Invalid input. No input in the field.", "");
			}
			if ((name.IndexOfAny(InvalidChars) >= 0) || (name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0))
			{
				return Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidInput_InvalidCharsInPath",
					"Invalid input. Invalid characters for file or directory have been input.", "");
			}
			// A null ExistsDirs counts as none. "*data*reports" splits into "data" and "reports",
			// so "Reports" is refused because the match ignores case.
			foreach (string dir in (ExistsDirs ?? "").Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (string.Equals(dir, name, StringComparison.OrdinalIgnoreCase))
				{
					return Ixberel.IO.Localization.Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.DirectoryExists",
						"The directory exists already.", "");
				}
			}
			return "";
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string error = CheckName(GroupName);
			// Written even when empty, so a message from an earlier failed try is cleared.
			labelError.Text = error;
			if (error.Length == 0)
			{
				CloseWith(DialogResult.OK);
			}
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelError = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(12, 15);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 26);
			this.labelName.Text = "Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(98, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(320, 26);
			this.textBoxName.TabIndex = 0;
			// 
			// labelError
			// 
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(12, 48);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(406, 44);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(212, 98);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(100, 30);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(318, 98);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(100, 30);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// GroupNameDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(430, 140);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GroupNameDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Directory";
			this.Load += new System.EventHandler(this.GroupNameDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
