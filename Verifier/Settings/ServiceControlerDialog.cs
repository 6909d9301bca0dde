/*
 * Installs or uninstalls a Windows service by starting installutil, with the run-as account taken
 * from whichever radio button is checked, and shows a start or stop indicator. Load checks the
 * LocalSystem radio, which through the shared radio handler disables the user fields, and then
 * localizes the form. Install and deinstall quote the service name, the executable path and any
 * user name or password with QuoteArgument before building the command line. Neither waits for
 * installutil, so a message box appears only when the process cannot be started.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Ixberel.VrfDataServerClient;
using System.Windows.Forms;
using System.Diagnostics;
using Verifier.Settings.Properties;
using Ixberel.IO.Localization;

namespace Verifier.Settings
{
	public class ServiceControlerDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private Label labelFunctionalityInWindow;
		private Label labelPassword;
		private RadioButton radioAsLocalSystem;
		private RadioButton radioAsUser;
		private TextBox textUsername;
		private TextBox textPassword;

		private Button btnDeinstall;
		private Button btnInstall;
		/// <summary>
		/// Set to false on load and flipped on each start/stop click; it alone picks the icon and
		/// the caption.
		/// </summary>
		private bool isServiceIsBusy;
		private RadioButton radioAsLocalService;
		private RadioButton radioAsNetworkService;
		private Button btnExit;
		private Button btnUseService;
		private PictureBox imageUseService;
		private ComboBox comboService;
		private Label labelService;
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelFunctionalityInWindow = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.radioAsLocalSystem = new System.Windows.Forms.RadioButton();
			this.radioAsUser = new System.Windows.Forms.RadioButton();
			this.textUsername = new System.Windows.Forms.TextBox();
			this.textPassword = new System.Windows.Forms.TextBox();
			this.btnDeinstall = new System.Windows.Forms.Button();
			this.btnInstall = new System.Windows.Forms.Button();
			this.radioAsLocalService = new System.Windows.Forms.RadioButton();
			this.radioAsNetworkService = new System.Windows.Forms.RadioButton();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnUseService = new System.Windows.Forms.Button();
			this.imageUseService = new System.Windows.Forms.PictureBox();
			this.comboService = new System.Windows.Forms.ComboBox();
			this.labelService = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.imageUseService)).BeginInit();
			this.SuspendLayout();
			// 
			// labelFunctionalityInWindow
			// 
			this.labelFunctionalityInWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFunctionalityInWindow.Location = new System.Drawing.Point(322, 31);
			this.labelFunctionalityInWindow.Name = "labelFunctionalityInWindow";
			this.labelFunctionalityInWindow.Size = new System.Drawing.Size(120, 32);
			this.labelFunctionalityInWindow.TabIndex = 11;
			this.labelFunctionalityInWindow.Text = "Servicefunktionalität im Fenster:";
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(28, 136);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(72, 16);
			this.labelPassword.TabIndex = 7;
			this.labelPassword.Text = "Password:";
			// 
			// radioAsLocalSystem
			// 
			this.radioAsLocalSystem.Location = new System.Drawing.Point(12, 44);
			this.radioAsLocalSystem.Name = "radioAsLocalSystem";
			this.radioAsLocalSystem.Size = new System.Drawing.Size(216, 16);
			this.radioAsLocalSystem.TabIndex = 2;
			this.radioAsLocalSystem.Text = "As LocalSystem";
			this.radioAsLocalSystem.CheckedChanged += new System.EventHandler(this.radioAccount_CheckedChanged);
			// 
			// radioAsUser
			// 
			this.radioAsUser.Location = new System.Drawing.Point(12, 110);
			this.radioAsUser.Name = "radioAsUser";
			this.radioAsUser.Size = new System.Drawing.Size(104, 16);
			this.radioAsUser.TabIndex = 5;
			this.radioAsUser.Text = "As User:";
			this.radioAsUser.CheckedChanged += new System.EventHandler(this.radioAccount_CheckedChanged);
			// 
			// textUsername
			// 
			this.textUsername.Location = new System.Drawing.Point(122, 109);
			this.textUsername.Name = "textUsername";
			this.textUsername.Size = new System.Drawing.Size(112, 20);
			this.textUsername.TabIndex = 6;
			// 
			// textPassword
			// 
			this.textPassword.Location = new System.Drawing.Point(122, 133);
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '*';
			this.textPassword.Size = new System.Drawing.Size(112, 20);
			this.textPassword.TabIndex = 8;
			// 
			// btnDeinstall
			// 
			this.btnDeinstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDeinstall.Location = new System.Drawing.Point(12, 197);
			this.btnDeinstall.Name = "btnDeinstall";
			this.btnDeinstall.Size = new System.Drawing.Size(168, 23);
			this.btnDeinstall.TabIndex = 10;
			this.btnDeinstall.Text = "Deinstall";
			this.btnDeinstall.Click += new System.EventHandler(this.btnDeinstall_Click);
			// 
			// btnInstall
			// 
			this.btnInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnInstall.Location = new System.Drawing.Point(12, 168);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new System.Drawing.Size(168, 23);
			this.btnInstall.TabIndex = 9;
			this.btnInstall.Text = "Install";
			this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
			// 
			// radioAsLocalService
			// 
			this.radioAsLocalService.Location = new System.Drawing.Point(12, 66);
			this.radioAsLocalService.Name = "radioAsLocalService";
			this.radioAsLocalService.Size = new System.Drawing.Size(216, 16);
			this.radioAsLocalService.TabIndex = 3;
			this.radioAsLocalService.Text = "As LocalService";
			this.radioAsLocalService.CheckedChanged += new System.EventHandler(this.radioAccount_CheckedChanged);
			// 
			// radioAsNetworkService
			// 
			this.radioAsNetworkService.Location = new System.Drawing.Point(12, 88);
			this.radioAsNetworkService.Name = "radioAsNetworkService";
			this.radioAsNetworkService.Size = new System.Drawing.Size(216, 16);
			this.radioAsNetworkService.TabIndex = 4;
			this.radioAsNetworkService.Text = "As NetworkService";
			this.radioAsNetworkService.CheckedChanged += new System.EventHandler(this.radioAccount_CheckedChanged);
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(325, 197);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(168, 23);
			this.btnExit.TabIndex = 13;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnUseService
			// 
			this.btnUseService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUseService.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnUseService.Location = new System.Drawing.Point(325, 66);
			this.btnUseService.Name = "btnUseService";
			this.btnUseService.Size = new System.Drawing.Size(168, 23);
			this.btnUseService.TabIndex = 12;
			this.btnUseService.Text = "Start Service";
			this.btnUseService.Click += new System.EventHandler(this.btnUseService_Click);
			// 
			// imageUseService
			// 
			this.imageUseService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageUseService.Image = global::Verifier.Settings.Properties.Resources.imageOff;
			this.imageUseService.Location = new System.Drawing.Point(461, 28);
			this.imageUseService.Name = "imageUseService";
			this.imageUseService.Size = new System.Drawing.Size(32, 32);
			this.imageUseService.TabIndex = 23;
			this.imageUseService.TabStop = false;
			// 
			// comboService
			// 
			this.comboService.FormattingEnabled = true;
			this.comboService.Location = new System.Drawing.Point(64, 12);
			this.comboService.Name = "comboService";
			this.comboService.Size = new System.Drawing.Size(248, 21);
			this.comboService.TabIndex = 1;
			// 
			// labelService
			// 
			this.labelService.AutoSize = true;
			this.labelService.Location = new System.Drawing.Point(12, 15);
			this.labelService.Name = "labelService";
			this.labelService.Size = new System.Drawing.Size(46, 13);
			this.labelService.TabIndex = 0;
			this.labelService.Text = "Service:";
			// 
			// ServiceControlerDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(505, 234);
			this.Controls.Add(this.labelService);
			this.Controls.Add(this.comboService);
			this.Controls.Add(this.imageUseService);
			this.Controls.Add(this.labelFunctionalityInWindow);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.radioAsLocalSystem);
			this.Controls.Add(this.radioAsUser);
			this.Controls.Add(this.textUsername);
			this.Controls.Add(this.textPassword);
			this.Controls.Add(this.btnDeinstall);
			this.Controls.Add(this.btnInstall);
			this.Controls.Add(this.radioAsLocalService);
			this.Controls.Add(this.radioAsNetworkService);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnUseService);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(511, 257);
			this.Name = "ServiceControlerDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Service Controler";
			this.Load += new System.EventHandler(this.ServiceControler_Load);
			((System.ComponentModel.ISupportInitialize)(this.imageUseService)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ServiceControlerDialog()
		{
			InitializeComponent();
		}

		private void ServiceControler_Load(object sender, System.EventArgs e)
		{
			// Setting this raises radioAccount_CheckedChanged, which disables the user fields.
			// Translate runs last so it can replace the default texts.
			radioAsLocalSystem.Checked = true;
			isServiceIsBusy = false;
			imageUseService.Image = Resources.imageOff;
			btnUseService.Text = "start";

			Localizator.Translate(this);
		}

		/// <summary>
		/// All four account radios share this handler. The user name and password fields are
		/// enabled only for the given-user account.
		/// </summary>
		private void radioAccount_CheckedChanged(object sender, System.EventArgs e)
		{
			// The result also depends on radioAsUser.Enabled, so a disabled but checked user radio
			// still leaves these fields disabled.
			textUsername.Enabled = (radioAsUser.Enabled && radioAsUser.Checked) ? true : false;
			textPassword.Enabled = (radioAsUser.Enabled && radioAsUser.Checked) ? true : false;
			labelPassword.Enabled = (radioAsUser.Enabled && radioAsUser.Checked) ? true : false;
		}
		
		private void btnUseService_Click(object sender, System.EventArgs e)
		{
			// This only flips the icon and caption. No service is contacted here.
			isServiceIsBusy = !isServiceIsBusy;
			imageUseService.Image = isServiceIsBusy ? Resources.imageGreen : Resources.imageOff;


			string textStop = "stop";
			string textStart = "start";

			// Both captions are translated on every click, and the new state picks one: busy shows
			// the stop text, idle shows the start text.
			Localizator.Translate("ServiceControlerDialog.btnUseService.stp", ref textStop);
			Localizator.Translate("ServiceControlerDialog.btnUseService", ref textStart);

			btnUseService.Text = isServiceIsBusy ? textStop : textStart;
		}

		/// <summary>
		/// Quotes one argument using the Windows command-line rules. Backslashes are literal unless
		/// they come before a quote, so a run of them is held back until the next character is
		/// known. For example, a\"b becomes "a\\\"b" and C:\dir\ becomes "C:\dir\\".
		/// </summary>
		private static string QuoteArgument(string value)
		{
			StringBuilder sb = new StringBuilder("\"");
			int backslashes = 0;
			foreach (char c in value)
			{
				// Backslashes are counted but not written until the next non-backslash character
				// decides how many to emit.
				if (c == '\\') { backslashes++; continue; }
				// A run followed by a quote is doubled plus one more backslash, so the quote stays
				// literal. Any other run is copied unchanged.
				sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
				sb.Append(c);
				backslashes = 0;
			}
			// A trailing run is doubled so it cannot escape the closing quote.
			sb.Append('\\', backslashes * 2);
			return sb.Append('"').ToString();
		}

		private void btnInstall_Click(object sender, System.EventArgs e)
		{
			string shell = @"C:\WINDOWS\Microsoft.NET\Framework\v2.0.50727\installutil.exe";
			// The name is quoted when passed, so it may contain spaces.
			string paramName = @"Service Morpheus";
			// The executable path is built from the startup folder, so the service file is
			// expected to sit beside this program.
			string paramPath = Application.StartupPath + @"\Service.Morpheus.exe";
			string paramUser = "";

			try
			{
				// An empty user name sends no /user switch at all. A password is only sent
				// together with a user name.
				if(radioAsUser.Checked) 
				{
					if(textUsername.Text.Length > 0)
					{
						paramUser = "/user=" + QuoteArgument(textUsername.Text) + " ";
						if(textPassword.Text.Length > 0)
						{
							paramUser += "/password=" + QuoteArgument(textPassword.Text) + " ";
						}
					}
				} 
				else if(radioAsNetworkService.Checked) 
				{
					paramUser = @"/user=networkservice ";
				} 
				else if(radioAsLocalService.Checked) 
				{
					paramUser += "/user=localservice ";
				} 
				else 
				{
					// The final branch covers LocalSystem, which Load checks by default.
					paramUser = @"/user=localsystem ";
				}

				// The process is not awaited. The catch only sees failures to start installutil,
				// not its own result.
				Process p = Process.Start(shell, "/name=" + QuoteArgument(paramName) + " " + paramUser + QuoteArgument(paramPath));

			} 
			catch (System.Exception er)
			{
				// The caption names both the service and the executable path so the failing
				// install can be identified.
				FlexibleMessagingBox.Show(er.Message, "Install '" + paramName + "' threw '" + paramPath + "'");
			}
		}

		private void btnDeinstall_Click(object sender, System.EventArgs e)
		{
			try
			{
				string path = Application.StartupPath;
				// No account switches are passed here; the name and path must match the ones used
				// by btnInstall_Click for the same service to be removed.
				Process p = Process.Start(@"C:\WINDOWS\Microsoft.NET\Framework\v2.0.50727\installutil.exe", @"/uninstall /name=" + QuoteArgument(@"Service Morpheus") + " " + QuoteArgument(path + @"\Service.Morpheus.exe"));
			} 
			catch (System.Exception er)
			{
				FlexibleMessagingBox.Show(er.Message, "Deinstall PingService");
			}

		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// btnExit is also the form's CancelButton, so Escape closes the dialog by the same
			// path.
			Close();
		}
	}
}
