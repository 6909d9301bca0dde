namespace Verifier.Controls {
	using System;
	using System.Net;
	using System.Text;
	using System.IO;
	using System.Xml;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Timers;
	using Ixberel.IO.Localization;
	using Ixberel.IO.Configuration;
	using Ixberel.IO.Report;
	using Ixberel.VrfDataServerClient;

	using Verifier.Network.Morpheus;
	using Verifier.Device;

	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport {
		#region public methods

		#region for morpheus profile configuration functions
		private void ProcessManageProfiles()
		{
			// Opens the dialog only after both the profile-name list and the profile list have
			// arrived while a management request is pending; if either reply is missing, the
			// request stays pending and a later call tries again.
			if (_pendingCommands.Contains(PendingCommandTypes.RequestProfilesManagement))
			{
				if (_pendingCommands.Contains(CommandType.ConfigProfiles) && _pendingCommands.Contains(CommandType.Config))
				{
					_pendingCommands.Remove(PendingCommandTypes.RequestProfilesManagement);

					Application.UseWaitCursor = false;

					// The status timer is stopped while the modal dialog is open and set back to
					// the normal interval, so no status polling runs during editing.
					this.timer.Enabled = false;
					this.timer.Interval = _TIMERSTATUSNORMAL;


					ManageProfilesDialog dlg = new ManageProfilesDialog();
					if (this.morpheusDevice != null)
					{
						dlg.DeviceSerialNumber = this.morpheusDevice.SerialNumber;

						dlg.VerifierVersion = this.morpheusDevice.SWVersion + "/" + this.morpheusDevice.BuildNumber;
					}

					// The dialog gets its own VERIFIER document holding copies of just the two
					// profile nodes, so edits do not reach this._config unless the user confirms.
					dlg.Config = new XmlDocument();
					dlg.Config.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");

					bool copied = SettingFile.ReplaceNode(CommandType.ConfigProfiles.ToString().ToUpper(),
						this._config.DocumentElement, dlg.Config.DocumentElement);

					copied = copied && SettingFile.ReplaceNode(CommandType.Config.ToString().ToUpper(),
						this._config.DocumentElement, dlg.Config.DocumentElement);

					// If either node cannot be copied, the dialog is not shown and both confirm
					// commands stay in the pending set.
					if(copied)
					{
						dlg.CanManage = this.HasRightToAdminProfiles();

						dlg.IsUserManagementActive = (this._isUserManagePossible && this._isUserManageActive);
						if(dlg.IsUserManagementActive && this._activeUser != null && this._activeUser.Name.Length > 0)
						{
							dlg.UserName = this._activeUser.Name;
						}

						// The confirmations are used up only here, right before showing the
						// dialog, so a repeated call cannot open a second dialog for the same
						// replies.
						_pendingCommands.Remove(CommandType.ConfigProfiles);
						_pendingCommands.Remove(CommandType.Config);

						DialogResult le = dlg.ShowDialog();
						// A logout request from the dialog overrides OK, and the edited profile
						// list is then not committed.
						if(le == DialogResult.OK && !dlg.ShouldLogOut)
						{
							bool isPanelCommitted = true;

							//commit profile list
							if(isPanelCommitted &&
								SettingFile.ReplaceNode(CommandType.ConfigProfiles.ToString().ToUpper(), dlg.Config.DocumentElement, this._config.DocumentElement))
							{
								// Only the set-profile-list node is wrapped in a fresh VERIFIER
								// root for sending, so no other configuration goes to the device.
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
								if(SettingFile.ReplaceNode((CommandType.ConfigProfiles).ToString().ToUpper(), this._config.DocumentElement, doc.DocumentElement))
								{
									Application.UseWaitCursor = true;

									// The long interval gives the device more time to answer the
									// profile upload before the status timer fires again.
									this.timer.Interval = _TIMERSTATUSLONG;
									this.timer.Enabled = true;

									this.morpheusDevice.Send(CommandType.ConfigProfiles, doc);
									// Both entries are added so that the upload status reply can
									// be matched to this set-profiles request.
									_pendingCommands.Add(CommandType.ConfigProfilesAck);
									_pendingCommands.Add(PendingCommandTypes.RequestSetProfiles);
								}
							}
						}

						// Shown whether or not the dialog was confirmed, because a user with no
						// active profile cannot measure codes.
						if(dlg.ShouldLogOut)
						{
							string msg = "There is no profile in profile list. And current user can not evalutate codes without one active profile.";
							
							msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoProfileInProfileListUserCanNotMeasureCodes",
								msg, "");

							FlexibleMessagingBox.Show(msg, Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}
			}
		}
		#endregion

		//deal with scanlink decoding request
		private void ReceivedScanLinkRequest(DataReceivedEventArgs e)
		{
			// Requests without an XML payload are ignored.
			if(e.Tag == null)
			{
				return;
			}

			XmlDocument xmldoc = e.Tag as XmlDocument;
			try {
				if(xmldoc != null) {
					XmlNode xnode_req = xmldoc.DocumentElement["SCANLINKREQUEST"];
					string isys_profile = "";
					// A missing or malformed PROFILE attribute is swallowed and leaves the profile
					// empty.
					try {
						//scanning profile
						isys_profile = Encoding.UTF8.GetString(Convert.FromBase64String(xnode_req.Attributes["PROFILE"].Value));
					}
					catch {
					}
					//encoded raw
					xnode_req = xnode_req.SelectSingleNode("SCANLINKDECODE");
					// The decode data is Base64; it is turned into ISO-8859-1 text so each byte
					// maps to one character. If it is not valid Base64, the raw string is passed
					// on unchanged.
					string isys_raw = xnode_req.FirstChild.Value;
					try {
						isys_raw = Encoding.GetEncoding("iso-8859-1").GetString(Convert.FromBase64String(isys_raw));
					}
					catch {
					}
					// Only German (LCID 0x407) is mapped to "de"; every other culture, or a
					// missing or bad CULTURE setting, falls back to "en".
					string language = "en";
					try {
						CultureInfo ci = new CultureInfo(int.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value));
						if(ci.LCID == 0x407) {
							language = "de";
						}
					}
					catch {
					}
					_scanLinkAdapter.Lang = language;
					_scanLinkAdapter.Profile = isys_profile;
					_scanLinkAdapter.StartEvaluation(isys_raw);
				}
			}
			catch (Exception) {
			}
		}

		private void _scanLinkAdapter_EvaluationCompleted(object sender, DataReceivedEventArgs e)
		{
			if(e.Tag == null)
			{
				return;
			}

			XmlDocument xmldoc = e.Tag as XmlDocument;
			if(xmldoc != null) {
				try {
					//add the evaluation status as VAL for transwin32
					XmlNode xnode_res = xmldoc.DocumentElement["SCANLINK_RESULT"];
					// The STATUS value is copied into a VAL attribute on the same node. If the
					// node or attribute is missing, the exception is swallowed and the document is
					// sent without VAL.
					string val = xnode_res.Attributes["STATUS"].Value;
					XmlAttribute xatt_val = xmldoc.CreateAttribute("VAL");
					xatt_val.Value = val;
					xnode_res.Attributes.Append(xatt_val);
					// AppendChild on a node that is already a child moves it to the end of the
					// document element instead of copying it.
					xmldoc.DocumentElement.AppendChild(xnode_res);
				}
				catch {
				}

				// The result is sent back even when adding VAL failed.
				this.morpheusDevice.Send(CommandType.ScanLinkResult, xmldoc);
			}
		}

		public void RequestConfigPreference(string xmlnode, string xmlattribute, string xmlvalue)
		{
			try {
				//1. change the configuration
				XmlNode xn1 = this._config.DocumentElement["CONFIGPREFERENCES"];
				if(xn1 == null) {
					xn1 = SettingFile.InsertNode(this._config, this._config.DocumentElement, "CONFIGPREFERENCES");
				}
				// An empty or null node name falls back to CONTROL under CONFIGPREFERENCES.
				if(string.IsNullOrEmpty(xmlnode)) {
					xmlnode = "CONTROL";
				}
				XmlNode xn2 = xn1[xmlnode];
				if(xn2 == null) {
					xn2 = SettingFile.InsertNode(this._config, xn1, xmlnode);
				}
				// The local configuration is changed first, and the changed node is then copied
				// into a fresh document to send; if the copy fails, nothing is sent but the local
				// change stays.
				SettingFile.EditAttribute(this._config, xn2, xmlattribute, xmlvalue);

				//2. send the change
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
				if(SettingFile.ReplaceNode((CommandType.ConfigPreferences).ToString().ToUpper(), this._config.DocumentElement, doc.DocumentElement)) {
					this.morpheusDevice.Send(CommandType.ConfigPreferences, doc);
				}
			}
			catch (Exception ex) {
				// Exceptions, for example from an unopened device, are dropped, so the caller gets
				// no sign that the send failed.
				ex.ToString();
			}
		}
		private void ReceivedConfigPreferences(DataReceivedEventArgs e)
		{
			if(e.Tag == null)
			{
				return;
			}

			XmlDocument doc = e.Tag as XmlDocument;
			if(doc == null)
			{
				return;
			}

			// The received preferences replace the local node, and listeners are notified only if
			// the replacement succeeded.
			if(SettingFile.ReplaceNode((CommandType.ConfigPreferences).ToString().ToUpper(), 
				doc.DocumentElement, this._config.DocumentElement))
			{
				this.OnConfigPreferencesChanged(new DeviceEventArgs(this.morpheusDevice, doc));
			}
		}

		#region calibration routine
		
		public void RequestCalibrationLog()
		{
			this.morpheusDevice.Send(CommandType.RequestCalibLog);

			// The pending marker makes sure only a log that was asked for opens a dialog;
			// unrequested replies are ignored.
			_pendingCommands.Add(CommandType.RequestCalibLog);
		}
		
		private void ReceivedCalibrationLog(DataReceivedEventArgs e)
		{
			if(_pendingCommands.Contains(CommandType.RequestCalibLog))
			{
				_pendingCommands.Remove(CommandType.RequestCalibLog);

				// A reply without an XML payload gives null here and fails when its
				// DocumentElement is read below.
				XmlDocument doc = e.Tag as XmlDocument;

				CalibrationLog dlg = new CalibrationLog();
				dlg.Owner = DocumentManager.MainFormApp;
				dlg.Config = new XmlDocument();
				dlg.Config.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");

				dlg.HasRightsToDeleteFile = ScanDocument.HasRightsToDeleteAndOverWriteFile(this.DocumentManager);
				

				// The dialog is shown only when the calibration node could be copied into its
				// configuration.
				if(SettingFile.ReplaceNode(CommandType.CalibLog.ToString().ToUpper(),
				doc.DocumentElement, dlg.Config.DocumentElement))
				{
					dlg.Show();
				}
			}
		}
		#endregion
		#region Online cube settings routines		
		
		
		/// <summary>
		/// Online cube settings in morpheus.
		/// </summary>
		/// <param name="xdoc">
		/// The XmlDocument container of the control informations which comes from
		/// morpheus to manage the online cube settings in morpheus.
		/// </param>
		public void ManageOnlineCube(XmlDocument xdoc)
		{
			// Any earlier dialog is disposed and replaced, so only one online-cube dialog exists
			// and it always shows the latest XML.
			if (_manageOnlineCubeDialog != null) {
				_manageOnlineCubeDialog.Dispose();
				_manageOnlineCubeDialog = null;
			}
			if (_manageOnlineCubeDialog == null) {
				_manageOnlineCubeDialog = new ManageOnlineCubeDialog();
				_manageOnlineCubeDialog.Owner = DocumentManager.MainFormApp;
				_manageOnlineCubeDialog.XmlDoc = xdoc;

				_manageOnlineCubeDialog.FormClosing +=
					new FormClosingEventHandler(_managgeOnlineCubeDialog_FormClosing);
			}

			_manageOnlineCubeDialog.MDevice = this;
			_manageOnlineCubeDialog.Owner.Focus();
			_manageOnlineCubeDialog.StartPosition =
				System.Windows.Forms.FormStartPosition.CenterParent;
			_manageOnlineCubeDialog.Show();
			// The trigger status is asked for after the dialog is shown, so the reply finds an
			// open dialog.
			if (morpheusDevice != null) {
				if (morpheusDevice.Opened) {
					morpheusDevice.Send(CommandType.RequestGetTriggerStatus);
				}
			}
		}

		private void _managgeOnlineCubeDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			string msg;
			if(this._manageOnlineCubeDialog != null)
			{
				// Closing is refused while a trigger or a simulated trigger is running. The
				// handler stays attached so later close attempts are checked too.
				if(this._manageOnlineCubeDialog.IsSimulateStarted || this._manageOnlineCubeDialog.IsStarted)
				{
					// The force-close flag is cleared so that a shutdown waiting on this close is
					// not carried out.
					VrfDataServerDllClient.IsForceToCloseTW32 = false;

					msg = "Transwin32 is in Trigger mode. Please Stop the trigger mode first.\n";
					msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.CannotCloseInTriggerMode", msg, "");

					DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Warning, false);

					e.Cancel = true;
					return;
				}

					
				this._manageOnlineCubeDialog.FormClosing -= new FormClosingEventHandler(this._managgeOnlineCubeDialog_FormClosing);
			}
			// Status code 4096 is reported once the dialog has closed.
			int code = 4096;
			string status = DeviceStatus.DeviceStatusToString(code);
			ReportEventArgs args1 = new ReportEventArgs();
			args1.TextID = status;
			args1.ID = code;
			this.OnStatusReceived(args1);

			this._manageOnlineCubeDialog = null;
			BasicFunctions.OnChildDialogClosed(null);
		}
		#endregion
		#endregion public methods

		#region IDocumentExport Members

		public bool Export(ExportFormatTypes format)
		{
			switch(format) {
				case ExportFormatTypes.BMP:
					return ImageExport("notitle.bmp");
				case ExportFormatTypes.PNG:
					return ImageExport("notitle.png");
				default:
					return false;
			}
		}

		public bool Export(string filename)
		{
			// The extension check is case-insensitive because the filename is lower-cased first.
			switch(Path.GetExtension(filename.ToLower())) {
				case ".bmp":
				case ".png":
					return ImageExport(filename);
				default:
					return false;
			}
		}

		private bool ImageExport(string filename)
		{
			try {
				switch(Path.GetExtension(filename.ToLower())) {
					case ".bmp":
						// Both image formats return false, so Export never reports success for any
						// input.
						return false;
					case ".png":
						return false;
				}
			}
			catch {
			}
			return false;
		}
		#endregion

		#region IDevice member
		
		public void RefreshUserNameInDepartmentDocument()
		{	
			try
			{
				if(this.Opened)
				{
					if(this._isUserManagePossible && this._isUserManageActive)
					{
						// With an alias, the title reads "alias (name)"; the title is updated only
						// when it differs from the current one.
						string userName = this._activeUser.Name;
						if(!string.IsNullOrEmpty(this._activeUser.AliasName))
						{
							userName = this._activeUser.AliasName + " (" + userName + ")";
						}
						if(this.OwnerDocument.Department.GetUserName().CompareTo(userName) != 0)
						{
							this.OwnerDocument.Department.UpdateTitle(userName);
						}
					}
					else
					{
						string userName = Ixberel.IO.Configuration.Configuration.User.GetUserReadableName();
						if(this.OwnerDocument.Department.GetUserName().CompareTo(userName) != 0)
						{
							this.OwnerDocument.Department.UpdateTitle(userName);
						}
					}					
				}
			}
			catch
			{}
		}

		public void ShowErrorMessage(XmlNode errornode, string caption) {
			string msg = "Succeeded!";
			string errorMsgID = "<Error>";
			DeviceError deverr = new DeviceError(errornode);
			errorMsgID = deverr.MessageID.ToString();
			msg = "";
			if(deverr.Description.Length > 0) {
				msg = msg + " [" + deverr.Description + "]";
			}
			msg = Localizator.TranslateWithMessageID("Device.ErrorMsg." + deverr.MessageID.ToString(), errorMsgID, "\n" + caption + "\n" + msg);

			MessageBoxWithTimer msgbox = DocumentManager.CreateMessageBoxWithTimer(true);
			if(msgbox != null) {
				msgbox.ShowMessage(this.morpheusDevice, msg, 0, MessageTypes.Warning, true);
			}
		}

		/// <summary>
		/// Change the status of the unfinished scans into finished. The calibration scan with unfinished status will be also disappeared.
		/// </summary>
		/// <param name="doc">The document which need to change the status, normally, a department. </param>
		private static void FinishedUnfinishedDocument(IDocument doc)
		{
			// Works down through document groups recursively; groups with no documents are
			// skipped.
			if(doc is ScanDocument) {
				(doc as ScanDocument).FinishUnfinished();
			}
			else if(doc is IDocumentGroup && doc.Documents != null && doc.Documents.Count > 0) {
				//in case of creating from file, a xml without scan document will be saved
				for(int i = 0; i < doc.Documents.Count; i ++) {
					FinishedUnfinishedDocument(doc.Documents[i]);
				}
			}
		}
		
		/// <summary>
		/// There are 4 kinds of situations as follows.
		/// 1) If the device supports no user administration, all the administration user can use this app normally.
		/// 2) If the device supports user administration and the password need to be activated, only the users with 
		/// administration role can use this app.
		/// 3) If the device supports user administration and and the password needn't to be activated, none of users
		/// can finish the functions of the administration role.
		/// 4) If the device supports user administration and logout status, no one can operate the app.
		/// </summary>
		/// <returns>True if right of administration, or false.</returns>
		public bool HasAdminRight() {
			bool adminRight = false;
			// A document that is not opened never has admin rights.
			if(!this.Opened) {
				return false;
			}

			if(!(this._isUserManagePossible && this._isUserManageActive)) {
				// Without active user management, admin rights depend only on whether no password
				// is required.
				adminRight = !this._passWordRequired;
			}
			else {
				//if the device supports user administration and logout status, no one can operate the app.
				if(this.IsConnectionPending) {
					return false;
				}
				if(this._activeUser != null) {
					adminRight = (this._activeUser.UserType == UserType.AdminUser);
				}
				else {
					adminRight = false;
				}
			}
			return adminRight;
		}

		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of measurement.
		/// </summary>
		/// <returns></returns>
		public bool HasRightToScan()
		{
			if(!VrfDataServerDllClient.IsStrictMode)
			{//No AA mode
				return true;
			}
			else
			{//with AA mode
				// Strict mode needs a logged-in user with the check-item admin bit set; a null
				// user always gets false.
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightScan) != 0)// someone is login, and has the right of Measurement
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of adjustment the device.
		/// </summary>
		/// <returns></returns>
		public bool HasRightToAdjustDevice()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightCalibCheck) != 0)// someone is login, and has the right of Adjustment
				{
					return true;
				}
			}
			else
			{//with no AA mode
				// Outside strict mode, when normal users may calibrate, any user can adjust unless
				// user management is active and a connection is still pending.
				if(this._normalUserCanCalibrate)
				{
					if(!this._isUserManagePossible || !this._isUserManageActive)
					{
						return true;
					}
					else if(this._isUserManagePossible && this._isUserManageActive && !this.IsConnectionPending)
					{//need login first
						return true;
					}
				}
				else
				{
					return this.HasAdminRight();
				}
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of administration the codes which is used for measurement,
		/// including create/edit/store profiles.
		/// </summary>
		/// <returns></returns>
		public bool HasRightToAdminProfiles()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightAdminProfiles) != 0)// someone is login, and has the right of administrationg profiles
				{
					return true;
				}
			}
			else
			{//with no AA mode
				return this.HasAdminRight();
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of modification the configuration about Users, which controlling user's profile,
		/// rights or authority.
		/// </summary>
		/// <returns></returns>
		public bool HasRightToAdminUsers()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightAdminUsers) != 0)// someone is login, and has the right of administrationg users
				{
					return true;
				}
			}
			else
			{//with no AA mode
				return this.HasAdminRight();
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of view Audit Trail data in Transwin32
		/// </summary>
		/// <returns></returns>
		public bool HasRightToAudiTrailView()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightAuditTrailView) != 0)// someone is login, and has the right of View Audit Trail
				{
					return true;
				}
			}
			else
			{//with no AA mode
				return this.HasAdminRight();
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of configure Audit Trail in Transwin32
		/// </summary>
		/// <returns></returns>
		public bool HasRightToAuditTrailConfigure()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightAuditTrailConfig) != 0)// someone is login, and has the right of Configure Audit Trail
				{
					return true;
				}
			}
			else
			{//with no AA mode
				return this.HasAdminRight();
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of configure Transwin32.
		/// </summary>
		/// <returns></returns>
		public bool HasRightToConfigureTW32()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightTW32SettingsConfig) != 0)// someone is login, and has the right of configure Transwin32
				{
					return true;
				}
			}
			else
			{//with no AA mode
				// A missing or non-boolean TW32CONFIGPROTECT setting counts as not protected.
				bool protectTW32ConfigRight = false;

				try {
					protectTW32ConfigRight = bool.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["VIEW"].Attributes["TW32CONFIGPROTECT"].Value);
				}
				catch {
				}
				
				if(!protectTW32ConfigRight)
				{
					//need login first
					return !(this._isUserManagePossible && this._isUserManageActive) || !this.IsConnectionPending;
				}
				return this.HasAdminRight();
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of modification the configuration about the Morpheus device.
		/// </summary>
		/// <returns></returns>
		public bool HasRightToConfigureMorpheus()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightConfigure) != 0)// someone is login, and has the right of configuring the device
				{
					return true;
				}
			}
			else
			{//with no AA mode
				return this.HasAdminRight();
			}
			return false;
		}
		
		/// <summary>
		/// Since Transwin32 3.0.0.0: Check the right of Calibration of the Morpheus device
		/// </summary>
		/// <returns></returns>
		public bool HasRightToCalibrateDevice()
		{
			if(VrfDataServerDllClient.IsStrictMode)
			{//With AA mode
				if(this._activeUser != null && (this._activeUser.UserRights & UserRights.RightCalib) != 0)// someone is login, and has the right of Calibration of the device
				{
					return true;
				}
			}
			else
			{//with no AA mode
				if(this._normalUserCanCalibrate)
				{
					if(!this._isUserManagePossible || !this._isUserManageActive)
					{
						return true;
					}
					else if(this._isUserManagePossible && this._isUserManageActive && !this.IsConnectionPending)
					{//need login first
						return true;
					}
				}
				else
				{
					return this.HasAdminRight();
				}
			}
			return false;
		}

		public void Open2DImage()
		{
			try {
				MorpheusDeviceView mv = this.View as MorpheusDeviceView;
				if(mv != null) {
					mv.OpenScanImage();
				}
			}
			catch {
			}
		}
		
		public void Save2DImage()
		{
			try {
				MorpheusDeviceView mv = this.View as MorpheusDeviceView;
				if(mv != null) {
					mv.SaveScanImage();
				}
			}
			catch {
			}
		}
		#endregion

		#region module static functions
		
		/// <summary>
		/// Create a morpheus-document.
		/// </summary>
		/// <param name="networkdevice">Morpheus object from network. The IP expressed by it works only in local net.</param>
		/// <param name="tryconnect">True if connected with morpheus actively, or false attentively.</param>
		/// <param name="documentmanager">All documents are managed by it.</param>
		/// <param name="ownerdocument">The owner of this document.</param>
		/// <returns>The document object for created morpheus.</returns>
		public static MorpheusDeviceDocument CreateDocument(INetworkDevice networkdevice, bool tryconnect, IDocumentManager documentmanager, IDocument ownerdocument) {
			// Both null checks on documentmanager are the same, so only the first can ever throw.
			if(documentmanager == null) {
				throw new NullReferenceException("A documentmanager of a scandocument cannot be null");
			}
			if(documentmanager == null) {
				throw new Exception("The documentmanager must be inherited from IDocumentManager");
			}
			if(ownerdocument == null) {
				throw new NullReferenceException("An owner of a devciedocument cannot be null");
			}
			if(!(ownerdocument is IDocumentDepartment)) {
				throw new Exception("An owner of a scandocument must be inherited from IDocumentDepartment");
			}
			if(networkdevice == null) {
				throw new NullReferenceException("The containing networkdevice cannot be null");
			}
			MorpheusDeviceDocument morpheusdevicedocument = new MorpheusDeviceDocument();
			if(morpheusdevicedocument == null) {
				throw new Exception("Cannot create MorpheusDeviceDocument for an unknown reason");
			}
			// The device type is taken from the serial number before setup, because it decides
			// where the IP and port come from and whether the keep-alive timer is used.
			DeviceTypes sntype = DeviceType.Parse(networkdevice.SerialNumber);
			//initialize
			try {
				// The document starts as busy. It switches to idle only when it is created without
				// connecting, that is, when loading a measurement.
				morpheusdevicedocument._deviceBusy = 1;//busy						
				morpheusdevicedocument.DocumentManager = documentmanager;
				morpheusdevicedocument.OwnerDocument = ownerdocument;
				morpheusdevicedocument.Morpheus.FromDevice(networkdevice);
				morpheusdevicedocument.Morpheus.IsDirectConnection = networkdevice.IsDirectConnection;

				if(sntype == DeviceTypes.BRARIVODpromx
					|| sntype == DeviceTypes.BRARIVODmicrotec
					|| sntype == DeviceTypes.BRARIVODigitBox
					|| sntype == DeviceTypes.BRARIVODigitSC) {
					// For USB types the endpoint comes from a Tag of the form "ip\tport"; a
					// missing port is swallowed and leaves DevicePort unset.
					if(networkdevice.Tag is string) {
						try {
							string[] str = (networkdevice.Tag as string).Split('\t');
							morpheusdevicedocument.DeviceIp = str[0];
							morpheusdevicedocument.DevicePort = str[1];
						}
						catch {
						}
					}
				}
				else {
					morpheusdevicedocument.DeviceIp = networkdevice.EndPoint.Address.ToString();
					morpheusdevicedocument.DevicePort = networkdevice.EndPoint.Port.ToString();
				}
				morpheusdevicedocument.DeviceMacAdresse = networkdevice.MacAdress;
				if(tryconnect) {
					// Setting Opened opens the connection; whether it worked is checked by reading
					// Opened again after setup.
					morpheusdevicedocument.Morpheus.Opened = true;
				}
				else {
					if(morpheusdevicedocument.Morpheus.Opened) {
						morpheusdevicedocument.Morpheus.Opened = false;
					}
				}
				if(!tryconnect) {
					morpheusdevicedocument._deviceBusy = 0;//idle
					morpheusdevicedocument.CreateByLoadMeasure = true;
				}
				else {
					morpheusdevicedocument.CreateByLoadMeasure = false;
				}
				morpheusdevicedocument.GenerateTitle();
			}
			catch {
				string msg = "Cannot initialize MorpheusDeviceDocument for an unknown reason";
				Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.InitFailed", ref msg);
				throw new Exception(msg);
			}

			//open the device
			if(tryconnect) {
				if(morpheusdevicedocument.Morpheus.Opened) {
					Console.WriteLine("Connection: TCP Connection successfully ");
				}
				else {
					//device is not powered
					string msg = "Cannot open the device of the MorpheusDeviceDocument";
					Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.OpenFailed", ref msg);
					throw new Exception(msg);
				}
			}
			try {
				// The active timer is used only for these device types. USB2 and USB3 do not get
				// it, even though they take their address from the Tag like USB0 and USB1.
				if(sntype == DeviceTypes.AlpmWlan0
					|| sntype == DeviceTypes.AlpmWlan1
					|| sntype == DeviceTypes.AlpmLan0
					|| sntype == DeviceTypes.AlpmLan1
					|| sntype == DeviceTypes.BRARIVODpromx
					|| sntype == DeviceTypes.BRARIVODmicrotec) {
					morpheusdevicedocument.Transwin32ActiveTimer.Enabled = tryconnect;
				}
				morpheusdevicedocument.View = new MorpheusDeviceView();
			}
			catch {
				string msg = "Cannot initialize the view for morpheusdevicedocument for an unknown reason";
				Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.CreateViewFailed", ref msg);
				throw new Exception(msg);
			}

			try 
			{
				// Any failure here, including in the state change, is reported as an add failure.
				documentmanager.Add(morpheusdevicedocument, true);

				//fix 1.0.0.16 : driver popup on close Transwin32
				morpheusdevicedocument.OnStateModified(new DocumentEventArgs(morpheusdevicedocument));

				try {
					string username = MorpheusDeviceDocument.GetUserName(morpheusdevicedocument);
					// The department title is set from this device only outside strict mode and
					// only when the device is activated.
					if(!VrfDataServerDllClient.IsStrictMode && morpheusdevicedocument.Morpheus.IsActivated)
						documentmanager.GetDepartmentDocument().UpdateTitle(username);
				}
				catch {
				}
			}
			catch
			{
				string msg = "Cannot add new document to documentmanager!";
				Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.AddToManagerFailed", ref msg);
				throw new Exception(msg);
			}
			return morpheusdevicedocument;
		}
		public void SetConnectingStatus()
		{
			// Status code 5 is reported as connecting and marks the device busy; code 6 in
			// SetDeviceIdleStatus reverses this.
			int code = 5;
			string status = DeviceStatus.DeviceStatusToString(code);
			ReportEventArgs args1 = new ReportEventArgs();
			args1.TextID = status;
			args1.ID = code;
			this._deviceBusy = 1;//busy
			OnStatusReceived(args1);
			Application.UseWaitCursor = true;	    
		}
		public static string GetUserName(MorpheusDeviceDocument devDoc)
		{
			// "?" is returned for non-operators, for a closed device under user management, when
			// no user is found, and on any exception.
			string username = "?";
			User user = null;
			try
			{
				if(VrfDataServerDllClient.IsStrictMode)
				{
					// In strict mode the user comes from the document manager rather than the
					// device, and the alias form includes the real name in brackets.
					user = devDoc.DocumentManager.ActiveUser;
					if(user.UserType == UserType.None)
					{
						username = "?";
					}
					else if(user.AliasName.Length > 0)
					{
						username = user.AliasName + " (" + user.Name + ")";
					}
					else
					{
						username = user.Name;
					}
				}
				else if(devDoc._isUserManagePossible && devDoc._isUserManageActive)
				{
					if(!devDoc.morpheusDevice.Opened) {
						return "?";
					}
					user = devDoc._activeUser;
					if(user != null)
					{
						if(user.UserType == UserType.None)
						{
							username = "?";
						}
						else if(user.AliasName.Length > 0)
						{
							username = user.AliasName;
						}
						else
						{
							username = user.Name;
						}
					}
					else
					{
						username = "?";
					}
				}
				else {
					try {
						// Outside user management, the device's responsible person is used; the
						// readable configuration user name is used only if reading it throws.
						if((!string.IsNullOrEmpty(devDoc.Device.Responsible))) {
							username = devDoc.Device.Responsible;
						}
					}
					catch {
						try {
							username = Ixberel.IO.Configuration.Configuration.User.GetUserReadableName();
						}
						catch {
						}
					}
				}
			}
			catch(Exception e)
			{
				Debugging.DebugTranswin32("MorpheusDeviceDocument.GetUserName() Has Exception: " + e.ToString());		       
			}		
			return username;
		}
		// notifies the audit trail user type
		public static int GetUserType(MorpheusDeviceDocument devDoc) {
			// Defaults to Operator whenever no user can be found, including in strict mode with no
			// active user.
			int usertype = (int)UserType.SimpleUser;
			User user = null;
			try {
				if(VrfDataServerDllClient.IsStrictMode) {
					user = devDoc.DocumentManager.ActiveUser;
					if(user != null) {
						return (int)user.UserType;
					}
				}
				else {
					if(devDoc._isUserManagePossible && devDoc._isUserManageActive) {
						if(!devDoc.morpheusDevice.Opened) {
							return usertype;
						}
						user = devDoc._activeUser;
						if(user != null) {
							return (int)user.UserType;
						}
						return usertype;
					}
					else {
						return usertype;
					}
				}
			}
			catch {
			}
			return usertype;
		}
		public void SetDeviceIdleStatus()
		{
			int code = 6;
			string status = DeviceStatus.DeviceStatusToString(code);
			ReportEventArgs args1 = new ReportEventArgs();
			args1.TextID = status;
			args1.ID = code;
			this._deviceBusy = 0;
			this.OnStatusReceived(args1);
			Application.UseWaitCursor = false;
		}
		private void _waitingDialogTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try {
				if(this.DocumentManager == null) {
					return;
				}

				if(this.DocumentManager.MainFormApp == null) {
					return;
				}

				if(this.DocumentManager.MainFormApp.InvokeRequired) {
					System.Timers.ElapsedEventHandler dlg = new ElapsedEventHandler(_waitingDialogTimer_Elapsed);
					// Timer events arrive on a pool thread, so the handler calls itself again on
					// the UI thread before touching forms.
					this.DocumentManager.MainFormApp.Invoke(dlg, new object[] { sender , e});
				}
				else {
					// _waitingTimes counts ticks. The timeout fires on the first tick after it
					// goes past _waitingMaxTimes; with a maximum of 4, that is the sixth tick.
					if(this._waitingTimes > this._waitingMaxTimes) {

						// The timeout is handled only once: a timer that is already stopped
						// returns early, so a queued tick cannot show a second message.
						if (this._waitingDialogTimer != null && this._waitingDialogTimer.Enabled) {
							this._waitingDialogTimer.Stop();
						} else {
							return;
						}

						try {
							if (this._waitingDialog != null) {
								this._waitingDialog.Close();
								this._waitingDialog = null;
							}
						} catch (Exception exc) {
							exc.ToString();
						}

						string msg = "";
						// A maximum of 4 is treated as a scan wait. On timeout, a failed scan
						// result (RESULT 0) is sent to the target GUI and the image is cleared.
						if(this._waitingMaxTimes == 4) {
							//send to eyescan screen actions at VRFDataServer automatically with scanning timeout
							try {
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
								XmlNode xnode = SettingFile.InsertNode(doc, doc.DocumentElement, "TARGETGUI");
								SettingFile.EditAttribute(doc, xnode, "ACTION", "DoScanResult");
								SettingFile.EditAttribute(doc, xnode, "RESULT", "0");
								this.morpheusDevice.Send(CommandType.TargetGUI, doc);
							}
							catch { 
							}
							
							// clean the 2DImage
							try {
								(this.View as MorpheusDeviceView).ClearScanImage();
							}
							catch {
							}
							msg = "Scan time out. Scan failed.";
							msg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.ScanTimeOut", msg, "");
						}
						else {
							msg = "Device data could not be received from device. Time out error.";
							msg = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.DeviceDataTimeOutError", msg, "");
						}
						this.DocumentManager.ShowErrorMessage(null, msg, MessageTypes.Warning, true);
					}
					else {
						this._waitingTimes ++;
					}
				}
			}
			catch {
			}
		}

		private void _transwin32ActiveTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.DocumentManager == null) {
				return;
			}

			if(this.DocumentManager.MainFormApp == null) {
				return;
			}

			try {
				// Marshalled to the UI thread like the waiting timer, so the keep-alive request is
				// sent from one thread only.
				if(this.DocumentManager.MainFormApp.InvokeRequired) {
					System.Timers.ElapsedEventHandler dlg = new ElapsedEventHandler(_transwin32ActiveTimer_Elapsed);
					this.DocumentManager.MainFormApp.Invoke(dlg, new object[] { sender , e});
				}
				else {
					try {
						this.morpheusDevice.Send(CommandType.Ping);
					}
					catch {
					}
				}
			}
			catch {
			}
		}
		#endregion module static functions
	}
}
