/*
 * Lets a user view and edit which Windows Active Directory groups are assigned to three role
 * codes: operator (41), device-maintenance (42) and IT-admin (43). The assignments live in the
 * XmlDocument passed to the constructor. The Load handler decodes the Base64 group entries into
 * one list per role, fills the read-only boxes and stores each box's text in its Tag as a
 * baseline. It also removes the global-pool and current-user group nodes from the document. A
 * Change button opens a modeless InputSelectedGroupDialog, whose FormClosed handler copies the
 * chosen groups into the role's list and rewrites that role's GROUP node. OK requires every role
 * to be non-empty and no group name to be shared between roles, then compares box texts with their
 * baselines to decide whether to close with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Ixberel.VrfDataServerClient;
using Ixberel.IO.Localization;



namespace Verifier.Device
{
	/// <summary>
	/// ActiveDirectory setting of ShowReport
	/// </summary>
	public class ShowActiveDirectorySetting : Form
	{
		/// <summary>
		/// Role of current user from Audit Trail System
		/// </summary>
        private String _userRoleText = "";

        /// <summary>
        /// SID-code of current user
        /// </summary>
        private String _userSID = "";

        /// <summary>
        /// XmlSchema of .settings
        /// </summary>
		private XmlDocument _settingXmlDoc = null;

		/// <summary>
		/// Read-access to xml-setting-data
		/// </summary>
		public XmlDocument SettingXmlDoc
		{
			// Returns the same instance the constructor received, so callers see the GROUP nodes
			// rewritten by setConfigureToXmlDocument and the two source nodes removed during Load.
			get
			{
				return _settingXmlDoc;
			}// End of get
		}// End of SettingXmlDoc-Receiver

        /// <summary>
        /// Operator
        /// </summary>
        private int _operatorUserType = 41;
    
        /// <summary>
        /// DevMan 
        /// </summary>
        private int _devManType = 42;

        /// <summary>
        /// IT-Admin
        /// </summary>
        private int _itAdminType = 43;


		/// <summary>
		/// user name
		/// </summary>
        private String _userName = "";

        /// <summary>
        /// domain
        /// </summary>
        private String _userDomain = "";

		/// <summary>
		/// true: AdministratorUser
		/// </summary>
		private bool _isAdminUser = false;

		/// <summary>
		/// Read only:  true: AdministratorUser
		/// </summary>
		public bool IsAdminUser
		{
			// Stays false until Load runs IsAdminRole on the role text, and stays false when Load
			// returns early outside strict mode.
			get
			{
				return _isAdminUser;
			}// End of get
		}// End of IsAdministratorUserReceiver
		

		/// <summary>
		/// true: if login user name is given
		/// </summary>
		bool _hasUserName = false;

		/// <summary>
		/// The groups for Operator
		/// </summary>
        private List<WinGroupInfo> _operatorGroups = new List<WinGroupInfo>();
		
		/// <summary>
		/// The groups for DevMan
		/// </summary>
        private List<WinGroupInfo> _devManGroups = new List<WinGroupInfo>();


		/// <summary>
		/// The groups for ITAdmin
		/// </summary>
        private List<WinGroupInfo> _itAdminGroups = new List<WinGroupInfo>();

        /// <summary>
        /// All found groups
        /// </summary>
        private List<WinGroupInfo> _allGroups = new List<WinGroupInfo>();

        /// <summary>
        /// The groups of currentUser
        /// </summary>
        private List<WinGroupInfo> _myGroups = new List<WinGroupInfo>();

		/// <summary>
		/// dlalog instance for group selection
		/// </summary>
		private InputSelectedGroupDialog _inputGroupDlg = null;


		/// <summary>
		/// Dispose checks this container for null before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shown only when the dialog is view-only; its handler closes with Cancel or Abort
		/// depending on the data-server client's AD-authentication flag.
		/// </summary>
		private Button buttonClose;
		/// <summary>
		/// Auto-scrolling host for panelInner, so the role boxes stay reachable when the form is
		/// shorter than its contents.
		/// </summary>
		private Panel panelOuter;
		/// <summary>
		/// The SizeChanged handler switches this panel's anchor when the form height crosses 650
		/// pixels.
		/// </summary>
		private Panel panelInner;
		private Label labelTitel;
		private Label labelOperator;
		private TextBox textBoxOperator;
		private Label labelDevMan;
		private TextBox textBoxItAdmin;
        private Label labelItAdmin;
		private TextBox textBoxDevMan;
		/// <summary>
		/// Shows user, role and domain lines, or the error text from the SID lookup; Load colours
		/// it red when view-only and blue otherwise.
		/// </summary>
		private Label textStatus;
		/// <summary>
		/// All three Change buttons are visible only for an admin role, and each passes its role
		/// code to changeGroupDialogShow.
		/// </summary>
		private Button buttonChangeITAdminGroup;
        private Button buttonChangeDevManGroup;
        private Button buttonChangeOperatorGroup;

        /// <summary>
        /// Set by the caller; when true, OK offers the close prompt even when no box text differs
        /// from its baseline.
        /// </summary>
        public bool IsActivateAtiveDirectory = false;

        /// <summary>
        /// Holds OK, reset and Cancel; Load makes it visible only when the dialog is not view-only.
        /// </summary>
        private Panel panelDown;
        private Button buttonOK;
        /// <summary>
        /// The designer hides this button, and Load changes only its caption.
        /// </summary>
        private Button buttonAdvice;
        private Button buttonCancel;
        /// <summary>
        /// Lists the groups read from ACTIVE_USER_GROUPS, or an exception message in red if
        /// formatting them failed.
        /// </summary>
        private TextBox textBoxCurrentUserGroup;
        private Label labelcurrentUserGroup;


		/// <summary>
		/// Initializes a new instance of the <see cref="ShowActiveDirectorySetting"/> class.
		/// </summary>
		/// <param name="xdoc">Xml document that contains the configuration of windows groups for Active Directory function</param>
        /// <param name="usrName">Name of current windows user</param>
        /// <param name="roleText">Role of current user from Audit Trail System</param>
        public ShowActiveDirectorySetting(System.Xml.XmlDocument xdoc, String usrName, String roleText)
		{
			// Creates the controls and wires the Load and SizeChanged handlers; it must run before
			// the height clamp below reads this.Height.
			InitializeComponent();
            // Starts with no result; the button and child-dialog handlers set Cancel, Abort or OK
            // before closing.
            DialogResult = System.Windows.Forms.DialogResult.None; 
            // Only the reference is stored, so every later edit acts on the caller's document.
            _settingXmlDoc = xdoc;
            
            _userRoleText = roleText;
            // A non-empty name makes Load skip the Windows SID and name lookup; an empty name
            // triggers it. usrName must not be null, since Length is read directly.
            if (usrName.Length > 0)
            {
                _hasUserName = true;
                _userName = usrName;
            }

            try
            {
                // Limits the height to the primary screen height minus 50, e.g. at most 1030 on a
                // 1080-pixel screen; any exception from reading the screen is ignored.
                int h = Screen.PrimaryScreen.Bounds.Height - 50;
                if (this.Height > h)
                {
                    this.Height = h;
                }
            }
            catch { }
            
		}// End of Constructor


        /// <summary>
        /// Static method. Determine, if this user has a role of IT-Admin 
        /// </summary>
        /// <param name="roleText">Role of current user from Audit Trail System</param>
        /// <returns>true: if the role is an administrator role</returns>
        public static bool IsAdminRole(string roleText)
        {
            // Case-sensitive substring test, so any role text containing either marker counts as
            // admin. Both Contains calls always run because the non-short-circuit | is used, and a
            // null roleText throws.
            return (  roleText.Contains("IT Admin") | roleText.Contains("adminGMP")  );
        }// End of method IsAdminRole


        /// <summary>
        /// Show groups
        /// </summary>
        /// <param name="sender">sender-object</param>
        /// <param name="e">eventargument</param>
        private void ShowActiveDirectorySetting_Load(object sender, EventArgs e)
		{
            // This dialog contains time-consuming actions due to the used COM-dlls
             // -> Show it in full size
             // -> wait cursor while loading and relaxing time
             if (VrfDataServerDllClient.IsStrictMode == false)
             { 
                // Outside strict mode nothing is loaded and the designer defaults remain:
                // panelDown hidden, buttonClose visible, empty boxes and null Tags.
                Application.UseWaitCursor = false;
                return;
             }// End of no StrictMode


            // An empty role text or the exact text Inactive makes the dialog view-only. Only
            // buttonClose is offered then, and the status text turns red. CompareTo compares using
            // the current culture.
            bool viewShowButExitOnly = (_userRoleText.Length == 0);
            viewShowButExitOnly |= (_userRoleText.CompareTo("Inactive") == 0);


            // Localized captions with English fallbacks, used to build the status label after the
            // XML is read.
            String userCaption = Localizator.Translate("DepartmentDocument.User", "Operator");
            String roleCaption = Localizator.Translate("SymbolResult.Text.UserRole", "User role") + " (Audit Trail System)";
            String domainCaption = Localizator.Translate("SymbolResult.Text.Domain", "Domain");  
		

            String stemp = "", stemp1 = "", stemp2 = "";
            String aErr = "";
            
            // Runs only when the constructor received an empty name; otherwise the given name is
            // shown and _userSID stays empty.
            if (_hasUserName == false)
            {
                 // Get windows user data
                String userSID = "";
                // A SID already cached by the data-server client is used as is, and aErr then
                // stays empty; only a fresh lookup can report an error.
                if (VrfDataServerDllClient.ActiveDirectoryUserSID.Length > 0)
                {
                    userSID = VrfDataServerDllClient.ActiveDirectoryUserSID;
                }
                else
                {
                    userSID = InputSelectedGroupDialog.getUserSID(ref aErr);
                }
                // A lookup error leaves the user unknown ("?") and makes the dialog view-only;
                // Load later shows aErr in place of the status lines.
                if (aErr.Length > 0)
                {
                    _userName = "?";
                    _userSID = "";
                    viewShowButExitOnly = true;
                }
                else
                {
                    _userSID = userSID;

                    
                    // getUserName fills three ref strings, but only stemp1 is used below. An empty
                    // name falls back to the SID.
                    string userName = InputSelectedGroupDialog.getUserName(ref stemp, ref stemp1, ref stemp2);
                    if (String.IsNullOrEmpty(userName))
                    { 
                        userName = userSID;
                    }

                    // With a prefix P in stemp1 and name N, the shown user becomes "P (N)";
                    // without a prefix it is just N.
                    if (stemp1.Length > 0)
                    {
                        _userName = stemp1 + " (" + userName + ")";
                    }
                    else
                    {
                        _userName = userName;
                    }
                }// end of else: getUserSID
            }// End of if no given user name


            // Caption
            String groupOfUser = Localizator.Translate( "TransWin32.Text.GroupsOfCurrentUser",  "Windows Active Directory groups of current user \"{0}\":");
            try
            {
                // A translated caption with a malformed placeholder would make Format throw; the
                // unformatted caption is kept in that case.
                groupOfUser = String.Format(groupOfUser, _userName);
            }
            catch { }
            this.labelcurrentUserGroup.Text = groupOfUser;



            // AdministratorUser ?
            _isAdminUser = IsAdminRole(_userRoleText);


            // Only admins can open the group selection dialog.
            this.buttonChangeDevManGroup.Visible = _isAdminUser;
			this.buttonChangeITAdminGroup.Visible = _isAdminUser;
            this.buttonChangeOperatorGroup.Visible = _isAdminUser;

            
            // Button visibilty
            this.buttonClose.Visible = viewShowButExitOnly;    
            // panelDown and buttonClose are mutually exclusive; exactly one of them is visible.
            this.panelDown.Visible = (viewShowButExitOnly == false);

            string title = "";
            
            // button visibility - part 2
            if (_isAdminUser)
            {
                // Admins get both OK and Cancel and the configure title.
                this.buttonOK.Visible = true;
                this.buttonCancel.Visible = true;
                // dialog title
                title = Localizator.Translate( "TransWin32.Text.ConfigureActiveDirectory", "Configure Active Directory");          
            }
            else
            {
                this.buttonOK.Visible = false;
                // Non-admins cannot save; Cancel moves to OK's spot and is relabelled Close below,
                // and in view-only mode even it is hidden because panelDown is hidden.
                this.buttonCancel.Visible = (viewShowButExitOnly == false);
                // TransWin32.buttonCancel -> Close !
                this.buttonCancel.Left = this.buttonOK.Left;

                // dialog title
                title = Localizator.Translate("Global.buttonADSetting", "Active Directory Setting");
            }


             this.Text = title + "...";
             this.labelTitel.Text = title;
		

            // button titles
            this.buttonClose.Text = Localizator.Translate("WaitForLoginDataServer.buttonConnectToDS",  "Close TransWin32");
            // The close caption depends on AD authentication; buttonClose_Click uses the same flag
            // to choose between Cancel and Abort.
            if (VrfDataServerDllClient.IsActiveDirecotryAuthenticateUser)
            {
                this.buttonClose.Text = Localizator.Translate("Global.buttonClose", "Close");
            }

            this.buttonOK.Text = Localizator.Translate("Global.buttonOK",  "OK");
		    this.buttonCancel.Text = Localizator.Translate("Global.buttonCancel",  "Cancel");
            this.buttonAdvice.Text = Localizator.Translate("ConfigSymbologiesDialog.buttonDefaultSetting",  "Reset to Default");
		    string changeBtnCaption = Localizator.Translate( "Global.buttonChange", "Change");
            this.buttonChangeDevManGroup.Text = changeBtnCaption;
            this.buttonChangeITAdminGroup.Text = changeBtnCaption;
            this.buttonChangeOperatorGroup.Text = changeBtnCaption;

            // Close instead of Cancel
            if (_isAdminUser == false)
            {
                // Overrides the Cancel caption set above, so the order of these two assignments
                // matters.
                this.buttonCancel.Text = Localizator.Translate("Global.buttonClose",  "Close");
            }


            // retreiving of config data from xml-data   
            string displayName = "";
            // The initial value is not used: each XML entry sets flagType either from TYPE or from
            // the fallback 1.
            int flagType = -1;
            string stname = "";



            // All XML reading is in one try. An exception, such as a missing GROUPS element, stops
            // reading at that point and leaves later boxes empty and the source nodes in place.
            // The catch at the end discards it.
            try
            {
                 // Clear list of groups
                _operatorGroups.Clear();
                // These clears keep a repeated Load from doubling the role lists.
                _devManGroups.Clear();
                _itAdminGroups.Clear();
                _myGroups.Clear();


                // Read groupdata of Operator-Users
                XmlNode xmlSubNode = _settingXmlDoc.DocumentElement["GROUPS"].SelectSingleNode("GROUP[@USERTYPE =\"" + this._operatorUserType.ToString() + "\"]");
                // Matches the GROUP element whose USERTYPE equals the role code, e.g.
                // GROUP[@USERTYPE ="41"]; if several match, only the first is read.
                if (xmlSubNode != null)
				{
					XmlNodeList subNodeList = xmlSubNode.SelectNodes("ACTDIRGROUP");
					for( int i=0; i < subNodeList.Count; i++ )
					{
                        try
                        {
                            // Names are stored as Base64 of UTF-8 bytes. A missing attribute or
                            // invalid Base64 gives an empty name, and that entry is then dropped.
                            stname = subNodeList[i].Attributes["NAME"].Value;
                            stname = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(stname));
                        }
                        catch
                        {
                            stname = "";
                        }

                        try
                        {
                            // The display name is optional; if it is empty, createGroupInfoText
                            // shows the group name instead.
                            displayName = subNodeList[i].Attributes["DISPLAYNAME"].Value;
                            displayName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(displayName));
                        }
                        catch
                        {
                            displayName = "";
                        }

                        

                        try
                        {
                            // A missing or non-numeric TYPE falls back to 1, which
                            // createGroupInfoText labels as [Domain].
                            flagType = Int32.Parse(subNodeList[i].Attributes["TYPE"].Value);
                        }
                        catch
                        {
                            flagType = 1;
                        }


                        // Only entries with a decodable name are kept; duplicate names are not
                        // filtered.
                        if (stname.Length > 0)
                        { 
                            WinGroupInfo adir = new WinGroupInfo(stname, displayName, flagType);
                            _operatorGroups.Add(adir);
                        }
					}// End of for loop


                    // View Operator-groups
                    textBoxOperator.Text = createGroupInfoText(_operatorGroups);
				}// End of if xmlSubNode != null


                // Read groupdata of DevMan-Users
                xmlSubNode = _settingXmlDoc.DocumentElement["GROUPS"].SelectSingleNode("GROUP[@USERTYPE =\"" + this._devManType.ToString() + "\"]");
                // Same decoding as the operator block, for role code 42.
                if (xmlSubNode != null)
				{
					XmlNodeList subNodeList = xmlSubNode.SelectNodes("ACTDIRGROUP");
					for( int i=0; i < subNodeList.Count; i++ )
					{
                        try
                        {
                            stname = subNodeList[i].Attributes["NAME"].Value;
                            stname = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(stname));
                        }
                        catch
                        {
                            stname = "";
                        }


                        try
                        {
                            displayName = subNodeList[i].Attributes["DISPLAYNAME"].Value;
                            displayName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(displayName));
                        }
                        catch
                        {
                            displayName = "";
                        }

                        try
                        {
                            flagType = Int32.Parse(subNodeList[i].Attributes["TYPE"].Value);
                        }
                        catch
                        {
                            flagType = 1;
                        }

                        if (stname.Length > 0)
                        {
                            WinGroupInfo adir = new WinGroupInfo(stname, displayName, flagType);
                            _devManGroups.Add(adir);
                        }
					}// End of for loop


                    // Viev DevMan-groups
                    textBoxDevMan.Text = createGroupInfoText(_devManGroups);
				}// End of if xmlSubNode != null


                // Read groupdata of ITAdmin-Users
                xmlSubNode = _settingXmlDoc.DocumentElement["GROUPS"].SelectSingleNode("GROUP[@USERTYPE =\"" + this._itAdminType.ToString() + "\"]");
                // Same decoding again, for role code 43.
                if (xmlSubNode != null)
				{
					XmlNodeList subNodeList = xmlSubNode.SelectNodes("ACTDIRGROUP");
					for( int i=0; i < subNodeList.Count; i++ )
					{
                        try
                        {
                            stname = subNodeList[i].Attributes["NAME"].Value;
                            stname = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(stname));
                        }
                        catch { stname = ""; }

                        try
                        {
                            displayName = subNodeList[i].Attributes["DISPLAYNAME"].Value;
                            displayName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(displayName));
                        }
                        catch
                        {
                            displayName = "";
                        }

                        try
                        {
                            flagType = Int32.Parse(subNodeList[i].Attributes["TYPE"].Value);
                        }
                        catch
                        {
                            flagType = 1;
                        }

                        if (stname.Length > 0)
                        { 
                            WinGroupInfo adir = new WinGroupInfo(stname, displayName, flagType);
                            _itAdminGroups.Add(adir);
                        }

					}// End of for loop


                    // View ITAdmin-groups
                    textBoxItAdmin.Text = createGroupInfoText(_itAdminGroups);
				}// End of if xmlSubNode != null



                // Retreive all found groups 
                xmlSubNode = _settingXmlDoc.DocumentElement["GLOBALACTDIRGROUPS"];
                // The global pool carries the domain name as a Base64 DOMAINNAME attribute; if
                // decoding fails the domain stays empty.
                if (xmlSubNode != null)
				{
                    String domain = "";
                    try
                    {
                        domain = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xmlSubNode.Attributes["DOMAINNAME"].Value));
                    }
                    catch { }
                    _userDomain = domain;
                    // Also stored in a static property of the data-server client, so it is visible
                    // beyond this form.
                    VrfDataServerDllClient.UserDomain = domain;

					XmlNodeList subNodeList = xmlSubNode.SelectNodes("ACTDIRGROUP");
					for( int i=0; i<subNodeList.Count; i++)
					{
                        try
                        {
                            stname = subNodeList[i].Attributes["NAME"].Value;
                            stname = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(stname));
                        }
                        catch
                        {
                            stname = "";
                        }

                        try
                        {
                            displayName = subNodeList[i].Attributes["DISPLAYNAME"].Value;
                            displayName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(displayName));
                        }
                        catch
                        {
                            displayName = "";
                        }

                        try
                        {
                            flagType = Int32.Parse(subNodeList[i].Attributes["TYPE"].Value);
                        }
                        catch
                        {
                            flagType = 1;
                        }

                        if (stname.Length > 0)
                        {
                            WinGroupInfo adir = new WinGroupInfo(stname, displayName, flagType);
                            // _allGroups is the pool later handed to the selection dialog as
                            // AllFoundGroups.
                            _allGroups.Add(adir);
                        }
                    }// End of for loop
				}// End of if xmlSubNode != null


                // Retreive all groups where the current user is a member
                xmlSubNode = _settingXmlDoc.DocumentElement["ACTIVE_USER_GROUPS"];
                // Groups of the current user are only displayed and are never written back.
                if (xmlSubNode != null)
				{
					XmlNodeList subNodeList = xmlSubNode.SelectNodes("ACTDIRGROUP");
					for( int i=0; i<subNodeList.Count; i++)
					{
                        try
                        {
                            stname = subNodeList[i].Attributes["NAME"].Value;
                            stname = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(stname));
                        }
                        catch
                        {
                            stname = "";
                        }

                        try
                        {
                            displayName = subNodeList[i].Attributes["DISPLAYNAME"].Value;
                            displayName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(displayName));
                        }
                        catch
                        {
                            displayName = "";
                        }

                        try
                        {
                            flagType = Int32.Parse(subNodeList[i].Attributes["TYPE"].Value);
                        }
                        catch
                        {
                            flagType = 1;
                        }

                        if (stname.Length > 0)
                        {
                            WinGroupInfo adir = new WinGroupInfo(stname, displayName, flagType);
                            _myGroups.Add(adir);
                        }
                    }// End of for loop
				}// End of if xmlSubNode != null



                // View groups the current user is a member of
                {
                    // Print the member of groups
                    string textTemp = "";
                    // If formatting fails, the exception message is shown in red in place of the
                    // list.
                    try
                    {
                        textTemp = createGroupInfoText(_myGroups);
                        textBoxCurrentUserGroup.Text = textTemp;
                        textBoxCurrentUserGroup.ForeColor = Color.Black;
                    }
                    catch (Exception wex)
                    {
                        textTemp = wex.Message;
                        textBoxCurrentUserGroup.Text = textTemp;
                        textBoxCurrentUserGroup.ForeColor = Color.Red;
                    }

                    // Clear old xml-nodes
                    xmlSubNode = _settingXmlDoc.DocumentElement["GLOBALACTDIRGROUPS"];
                    if (xmlSubNode != null)
                    {
                        _settingXmlDoc.DocumentElement.RemoveChild(xmlSubNode);
                    }

                    xmlSubNode = _settingXmlDoc.DocumentElement["ACTIVE_USER_GROUPS"];
                    if (xmlSubNode != null)
                    {
                        _settingXmlDoc.DocumentElement.RemoveChild(xmlSubNode);
                    }
                }// End of View groups
                 
            }// End of try
            catch (Exception ex1)
            {
                // Exceptions from reading are discarded here; Load continues with whatever was
                // read.
                ex1.ToString();
            }// End of catch
			



            // The status shows user and optional role lines only when the SID lookup reported no
            // error.
            if (aErr.Length == 0)
            {
                textStatus.Text = userCaption + ": " + _userName;
                if (_userRoleText.Length > 0)
                {
                    textStatus.Text += "\r\n" + roleCaption + ": "+ _userRoleText;
                }

                // The domain line appears only when the name was looked up here rather than passed
                // in.
                if ((_userDomain.Length > 0) && (_hasUserName == false))
                {
                    textStatus.Text += "\r\n" + domainCaption + ": " + _userDomain;
                }
            }
            else
            {
                textStatus.Text = aErr;
            }

            // Red marks view-only mode, including a failed lookup; blue marks an editable or
            // viewable dialog.
            if (viewShowButExitOnly)
            {
                this.textStatus.ForeColor = Color.Red;
            }
            else
            {
                this.textStatus.ForeColor = Color.Blue;
            }


            // Each box's text is stored as its baseline for isSettingModified. This must happen
            // after the boxes are filled and before any edit, or every later comparison is off.
            textBoxItAdmin.Tag = textBoxItAdmin.Text;
            textBoxDevMan.Tag = textBoxDevMan.Text;
            textBoxOperator.Tag = textBoxOperator.Text;
            

            // Set the size to the full screen size 
            {
                // Uses the height of the screen showing the form minus 50 and places the top at 3
                // pixels.
                int height = Screen.FromControl(this).Bounds.Height - 50;
                Size = new Size(Size.Width, height);
                StartPosition = FormStartPosition.Manual;
                this.Top = 3;

                // Clears the wait cursor only after all loading and layout work is done.
                Application.UseWaitCursor = false;
            }
		}// End of method ShowActiveDirectorySetting_Load


        /// <summary>
        /// Exit from TW32  or Return without any modification
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">eventargument</param>
        private void buttonClose_Click(object sender, EventArgs e)
		{

            // With AD authentication the result is Cancel; otherwise it is Abort, the same result
            // this form uses when the child dialog aborts.
            if (VrfDataServerDllClient.IsActiveDirecotryAuthenticateUser)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
			Close();
		}// End of method buttonClose_Click



        /// <summary>
        /// Cancel: 
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">eventargument</param>
        private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Leaves the document as Load left it; changes already written by the selection or
			// reset handlers remain in the caller's instance.
			DialogResult = DialogResult.Cancel;
			Close();
		}// End of method buttonCancel_Click




		/// <summary>
		/// Change group for Operator
		/// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">eventargument</param>
		private void buttonChangeOperatorGroup_Click(object sender, EventArgs e) 
		{
		    // Change the groups of Operator
            changeGroupDialogShow(this._operatorUserType);  
		}// End of method buttonChangeOperatorGroup_Click



        /// <summary>
        /// Change group for DevMan
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">eventargument</param>
        private void buttonChangeDevManGroup_Click(object sender, EventArgs e) 
		{
		    // Change the groups of DevMan
            changeGroupDialogShow(this._devManType);
		}// End of method buttonChangeDevManGroup_Click


		
        /// <summary>
        /// Change group for IT-Admin
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">eventargument</param>
		private void buttonChangeITAdminGroup_Click(object sender, EventArgs e) 
		{
		    // Change the groups of IT-Admin
            changeGroupDialogShow(this._itAdminType);
		}// End of method buttonChangeITAdminGroup_Click




		/// <summary>
		/// If everything in the right way,
		///   than write the human readable xml config file with the assigned groups for all  roles
		/// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">Eventargument</param>
        private void buttonOK_Click(object sender, EventArgs e) 
		{
            // Any group selection should be made
            this.labelItAdmin.ForeColor = Color.Black;
            // Clears red highlights from an earlier rejected OK before the checks run again.
            this.labelDevMan.ForeColor = Color.Black;
            this.labelOperator.ForeColor = Color.Black;

            this.textBoxItAdmin.ForeColor = Color.Black;
            this.textBoxDevMan.ForeColor = Color.Black;
            this.textBoxOperator.ForeColor = Color.Black;

            // Translated message, with its message ID, shown when any role list is empty.
            String groupEmptyText = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ADSettingGruopEmpty", "Windows group assignment must not be empty.", "");

            String warning1 = "";
            // Every role needs at least one group, and each empty role's label turns red. warning1
            // is assigned rather than appended, so the message appears once however many roles are
            // empty.
            if (_itAdminGroups.Count == 0)
            {
                warning1 = groupEmptyText + "\n";
                this.labelItAdmin.ForeColor = Color.Red;
            }
            if (_devManGroups.Count == 0)
            {
                warning1 = groupEmptyText + "\n";
                this.labelDevMan.ForeColor = Color.Red;
            }
            if (_operatorGroups.Count == 0)
            {
                warning1 = groupEmptyText + "\n";
                this.labelOperator.ForeColor = Color.Red;
            }

            if (warning1.Length > 0)
            {
                // Returns without closing, so the user can correct the assignment.
                FlexibleMessagingBox.Show(warning1, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }



            // No group must be assigned to more than one user role

            string txt1 = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ADSettingGruopsconflict", "Conflict: Some group is used for different roles", "");
            
            // Conflicts are checked pairwise in a fixed order: IT-admin with device-maintenance,
            // IT-admin with operator, device-maintenance with operator. The first conflict found
            // colours that pair's boxes red and ends the handler.
            bool hasConflictInList = checkTwoGroupsConfliktInADSetting(_itAdminGroups, _devManGroups);
            if (hasConflictInList)
            {
                this.textBoxItAdmin.ForeColor = Color.Red;
                this.textBoxDevMan.ForeColor = Color.Red;
                FlexibleMessagingBox.Show(txt1, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            hasConflictInList = checkTwoGroupsConfliktInADSetting(_itAdminGroups, _operatorGroups);
            if (hasConflictInList)
            {
                this.textBoxItAdmin.ForeColor = Color.Red;
                this.textBoxOperator.ForeColor = Color.Red;
                FlexibleMessagingBox.Show(txt1, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            hasConflictInList = checkTwoGroupsConfliktInADSetting(_devManGroups, _operatorGroups);
            if (hasConflictInList)
            {
                this.textBoxDevMan.ForeColor = Color.Red;
                this.textBoxOperator.ForeColor = Color.Red;
                FlexibleMessagingBox.Show(txt1, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

     
            
            
            
            // Any changes in windows AD settings ?
            if (isSettingModified() | IsActivateAtiveDirectory)
            {
                // Reached when any box text differs from its Load baseline or the caller set
                // IsActivateAtiveDirectory; both operands are evaluated.
                string mb1 = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.TW32mustBeClosedForSettings", "Transwin32 must be closed. You should start it again so that the settings can be taken effect. Do you want to continue?", "");
                
                DialogResult dlgres = FlexibleMessagingBox.Show(mb1, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                // On Yes the form hides, sets the static flag and closes with OK. On No the
                // handler ends and the dialog stays open.
                if (dlgres == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    this.Hide();

                    // Set before Close, so a caller reacting to the OK result can already read
                    // this static flag.
                    VrfDataServerDllClient.IsForceToCloseTW32UserManageMentChanged = true;
                    DialogResult = DialogResult.OK;
                    Close();

                    return;

                }// End of answer was yes     
      
            }
            else
            {
                // Without changes OK closes as Cancel, so an OK result from this form only follows
                // a confirmed change.
                DialogResult = DialogResult.Cancel;
                Close();
            }

			
		}// End of method buttonOK_Click

        /// <summary>
        /// Checks whether a group is assigned in both lists
        /// </summary>
        /// <param name="group">first list of groups</param>
        /// <param name="groupCompare">second list of groups</param>
        /// <returns>true: if a group name is found in both lists</returns>
        private bool checkTwoGroupsConfliktInADSetting(List<WinGroupInfo> group, List<WinGroupInfo> groupCompare)
        {
            // Compares Name only, using the culture-aware CompareTo; display name and type are
            // ignored. Either list being null gives false. Example: [A, B] against [C, B] returns
            // true at i=1, j=1.
            bool hasConflict = false;
            if ((group != null) && (groupCompare != null))
            {
                
                string name = "";
                for (int i = 0; i < group.Count; i++)
                {
                    name = group[i].Name;
                    
                    for (int j = 0; j < groupCompare.Count; j++)
                    {
                        if (groupCompare[j].Name.CompareTo(name) == 0)
                        {
                            return true;
                        }
                    }


                }
              
            }// End of not null

            return hasConflict;
        }// End of checkTwoGroupsConfliktInADSetting



        /// <summary>
        /// Assigns the windows admin groups to the roles IT-Admin and DevMan
        /// </summary>
        /// <param name = "sender" > sender-object</param>
        /// <param name = "e" > eventargument</param>
        private void buttonAdvice_Click(object sender, EventArgs e)
		{
             // Sets the wait cursor for the group search; it is reset on both exits.
             Cursor.Current = Cursors.WaitCursor;
            
             // Search for windows groups
             string searchError = InputSelectedGroupDialog.searchWinGroups();
             // searchWinGroups returns error text, and an empty string means success.
             if (searchError.Length > 0)
             {
                 Application.UseWaitCursor = false;

                // Can not retrieve windows group information.
                String txt_Can_Not_Get_WinGroupInformation = Localizator.Translate("TransWin32.ErrorMsg.CannotGetWinGroupInformation", "Can not retrieve windows group information.");
                
                FlexibleMessagingBox.Show(txt_Can_Not_Get_WinGroupInformation + "\n\n" + searchError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 
                return;
             }
           
            // Get admin every group
            List<WinGroupInfo> foundAdminGroups = InputSelectedGroupDialog.getAdminGroups();
            
            //save to xml file
            {
                
                //Clear old group
                _itAdminGroups.Clear();
                // All three role lists are rebuilt: IT-admin and device-maintenance from the admin
                // groups found, operator left empty.
                _operatorGroups.Clear();
                _devManGroups.Clear();
                

                //set new admin group
                int i;
                // New WinGroupInfo instances are built from each found group for both lists. When
                // any admin group is found, both roles hold the same names, which the conflict
                // check in OK rejects.
                for (i = 0; i < foundAdminGroups.Count; i++)
                {
                    _itAdminGroups.Add(new WinGroupInfo(foundAdminGroups[i]));
                    _devManGroups.Add(new WinGroupInfo(foundAdminGroups[i]));
                }

                //Save
                string text = createGroupInfoText(_itAdminGroups);
                this.textBoxItAdmin.Text = text;
                // Writes each role's GROUP node right away. The Tags are not updated, so
                // isSettingModified reports these as changes.
                setConfigureToXmlDocument(this._itAdminType, _itAdminGroups);

                text = createGroupInfoText(_devManGroups);
                this.textBoxDevMan.Text = text;
                setConfigureToXmlDocument(this._devManType, _devManGroups);

                
                // Empty AD-Group for role Operator
                text = createGroupInfoText(_operatorGroups);
                this.textBoxOperator.Text = text;
                // Writing an empty list removes every ACTDIRGROUP under the operator node, and OK
                // then reports the empty-group message until operators are assigned.
                setConfigureToXmlDocument(this._operatorUserType, _operatorGroups);
                 

            }// End of save to xmlTree

            // Restores the cursor set at the start of the handler.
            Cursor.Current = Cursors.Default;

		}// End of method buttonAdvice_Click
		



        /// <summary>
        /// The settings was changed ?
        /// </summary>
        /// <remarks>
        /// Is the .settings AD modified
        /// </remarks>
        /// <returns>true: if the settings was modified</returns>
        public bool isSettingModified()
        {
            // Each box text is compared with the baseline stored in its Tag. A null Tag compares
            // as changed, because CompareTo(null) returns 1, while a non-string Tag throws
            // InvalidCastException and that box counts as unchanged.
            bool hasModification = false;
            String oldContent = "";
            bool contentChanged = false;

            try
            {
                oldContent = (String)textBoxItAdmin.Tag;
                contentChanged = (textBoxItAdmin.Text.CompareTo(oldContent) != 0);
                hasModification |= contentChanged;
            }
            catch
            { }


            try
            {
                oldContent = (String)textBoxDevMan.Tag;
                contentChanged = (textBoxDevMan.Text.CompareTo(oldContent) != 0);
                hasModification |= contentChanged;
            }
            catch
            { }

            try
            {
                oldContent = (String)textBoxOperator.Tag;
                contentChanged = (textBoxOperator.Text.CompareTo(oldContent) != 0);
                hasModification |= contentChanged;
            }
            catch
            { }

            
            return hasModification;
        }//End of isSettingModified





		/// <summary>
		/// changed user group dialog 
		///   AND set the StrongReference of selected groups
		/// </summary>
		/// <remarks>
		/// Modeless changed group dialog for IT-Admin, Dev-Man and Operator
		/// </remarks>
		/// <param name="configDialogFor">IT-Admin, Dev-Man , Operator</param>
        private void changeGroupDialogShow(int configDialogFor)
		{

            // Only one selection dialog exists at a time; while one is open, further Change clicks
            // only set the cursor.
            Cursor.Current = Cursors.WaitCursor;

			if( _inputGroupDlg == null )
			{
				_inputGroupDlg = new InputSelectedGroupDialog();
                _inputGroupDlg.FormClosed += new FormClosedEventHandler(_inputGroupDlg_FormClosed);
                _inputGroupDlg.StartPosition = FormStartPosition.Manual;
				_inputGroupDlg.Left = this.Left;
				_inputGroupDlg.Top = this.Top;
				// Owning the dialog keeps it above this form and places it at this form's top-left
				// corner.
				_inputGroupDlg.Owner = this;
		    
                // All found groups      
                _inputGroupDlg.AllFoundGroups = this._allGroups;

                // Empty when the name was passed to the constructor or the SID lookup failed.
                _inputGroupDlg.UserSID = this._userSID;


                // Type of Role
                _inputGroupDlg.UserRoleType = configDialogFor;

                // Current assigned groups
                if (configDialogFor == this._itAdminType)
                {
                    _inputGroupDlg.SelectedGroups = _itAdminGroups;
                }
                else if (configDialogFor == this._devManType)
                {
                    _inputGroupDlg.SelectedGroups = _devManGroups;
                }
                else if (configDialogFor == this._operatorUserType)
                {
                    _inputGroupDlg.SelectedGroups = _operatorGroups;
                }

                // Modeless; results come back only through _inputGroupDlg_FormClosed.
                _inputGroupDlg.Show();    
			}// End of no instance
		}// End of method changeGroupDialogShow








        /// <summary>
        /// InputSelectedGroupDialog closed
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">eventargument</param>
        private void _inputGroupDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_inputGroupDlg != null)
            {
                // An Abort from the child closes this form with Abort as well; the field is
                // cleared first, although the final assignment below clears it too.
                if (_inputGroupDlg.DialogResult == DialogResult.Abort)
                {
                    _inputGroupDlg = null;
                    // Abort request from ShowActiveDirectorySetting
                    DialogResult = DialogResult.Abort;
                    Close();
                }
                else if (_inputGroupDlg.DialogResult == DialogResult.OK)
                {
                    // Retreive the choosed groups
                    int roleType = _inputGroupDlg.UserRoleType;
                    // Role and selection are read back from the closing dialog; any result other
                    // than OK or Abort changes nothing.
                    List<WinGroupInfo> choosedGroups = _inputGroupDlg.SelectedGroups;

                    // load the groups 
                    string text = createGroupInfoText(choosedGroups);

                    // Set the new selection
                    if (roleType == this._itAdminType)
                    {
                        this.textBoxItAdmin.Text = text;
                        // IT_User
                        this._itAdminGroups.Clear();
                        // The role list is cleared and refilled with new WinGroupInfo instances
                        // built from the selection, keeping the checks in OK in step with the box
                        // text.
                        for (int i = 0; i < choosedGroups.Count; i++)
                        {
                            this._itAdminGroups.Add(new WinGroupInfo(choosedGroups[i]));
                        }
                    }
                    else if (roleType == this._devManType)
                    {
                        this.textBoxDevMan.Text = text;
                        // DevMan_User
                        this._devManGroups.Clear();
                        for (int i = 0; i < choosedGroups.Count; i++)
                        {
                            this._devManGroups.Add(new WinGroupInfo(choosedGroups[i]));
                        }
                    }
                    else if (roleType == this._operatorUserType)
                    {
                        this.textBoxOperator.Text = text;
                        // Operator_User
                        this._operatorGroups.Clear();
                        for (int i = 0; i < choosedGroups.Count; i++)
                        {
                            this._operatorGroups.Add(new WinGroupInfo(choosedGroups[i]));
                        }
                    }

                    // Save in xml-structure
                    setConfigureToXmlDocument(roleType, choosedGroups);
                }// End of OK was pushed
            }// End of referenc is not null
            // Cleared on every path, so the next Change click builds a fresh dialog with current
            // lists.
            _inputGroupDlg = null;
        }// End of _inputGroupDlg_FormClosed





		/// <summary>
		/// setConfigureToXmlDocument
		/// </summary>
        /// <param name="roletype">41:Operator, 42:DevMan, 43:ItAdmin</param>
		/// <param name="tmpGroups">winGroups from input</param>
        private void setConfigureToXmlDocument(int roletype, List<WinGroupInfo> tmpGroups)
		{
			// Handle to GROUPS                  
            XmlNode xmlSubNode = _settingXmlDoc.DocumentElement["GROUPS"].SelectSingleNode("GROUP[@USERTYPE =\"" + roletype.ToString() + "\"]");
            // If there is no GROUP node for the role, nothing is written, although the caller's
            // list and box may already have changed.
            if (xmlSubNode != null)
			{

				// Remove children
				XmlNodeList subNodeList = xmlSubNode.SelectNodes("ACTDIRGROUP");
			    // Removes the old entries from last to first, leaving the GROUP element itself and
			    // its USERTYPE attribute intact.
			    for( int i=subNodeList.Count-1; i>=0; i-- )
				{
					xmlSubNode.RemoveChild(subNodeList[i]);
				}
				
				
				// System Group
				for( int i=0; i< tmpGroups.Count; i++ )
				{
					XmlNode xmlGroup = _settingXmlDoc.CreateElement("ACTDIRGROUP");
					XmlAttribute attrib = _settingXmlDoc.CreateAttribute("NAME");
                    // Uses the same Base64 of UTF-8 encoding that Load decodes, so saved entries
                    // read back unchanged.
                    attrib.Value = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tmpGroups[i].Name));
                    xmlGroup.Attributes.Append(attrib);
                    
                    attrib = _settingXmlDoc.CreateAttribute("DISPLAYNAME");
                    if (tmpGroups[i].DisplayName.Length > 0)
                    {
                        attrib.Value = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tmpGroups[i].DisplayName));
                    }
                    else
                    {
                        // An empty display name is stored as an empty attribute, which Load
                        // decodes back to an empty string.
                        attrib.Value = "";
                    }
                    xmlGroup.Attributes.Append(attrib);
					

					attrib = _settingXmlDoc.CreateAttribute("TYPE");
                    // Written with ToString, which Load reads with Int32.Parse; a value that does
                    // not parse falls back to 1 on reload.
                    attrib.Value = tmpGroups[i].TypeOfGroup.ToString();
					xmlGroup.Attributes.Append(attrib);

					xmlSubNode.AppendChild(xmlGroup);
					
				}// End of for loop	
			}// End of xmlSubNode != null
        }// End of method setConfigureToXmlDocument



        /// <summary>
        /// Format group info
        /// </summary>
        /// <param name="winGroup">group info</param>
        /// <returns>string of groupinfo</returns>
        private String createGroupInfoText(List<WinGroupInfo> winGroup)
        {
            // Builds one line per group: the display name, or the name when the display name is
            // empty, prefixed by type 0, 1 or 2. Sorting makes the text independent of list order,
            // so isSettingModified flags only a changed set. Example: "ops" type 0 and "Admins"
            // type 1 give "[Domain]   Admins" then "[Local Machine]   ops", each ending in CRLF.
            string showText = "";
            string spec = "";
            List<String> allCaptions = new List<string>();
            for (int i = 0; i < winGroup.Count; i++)
            {
                if (winGroup[i].DisplayName.Length > 0)
                {
                    spec = winGroup[i].DisplayName;
                }
                else
                {
                    spec = winGroup[i].Name;
                }
                
                // Types other than 0, 1 or 2 get no prefix.
                if ((int)winGroup[i].TypeOfGroup == 0)
                {
                    spec = "[Local Machine]   " + spec;
                }
                else if ((int)winGroup[i].TypeOfGroup == 1)
                {
                    spec = "[Domain]   " + spec;
                }
                else if ((int)winGroup[i].TypeOfGroup == 2)
                {
                    spec = "[Application Directory]   " + spec;
                }
                allCaptions.Add(spec);
            }
            
            // Sorting
            allCaptions.Sort( StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < allCaptions.Count; i++)
            {
                showText += allCaptions[i] + "\r\n";
            }
            return showText;
        }// End of createGroupInfoText






        /// <summary>
        /// Change sizing 
        /// </summary>
        /// <param name="sender">sender-object</param>
        /// <param name="e">eventargument</param>
        private void ShowActiveDirectorySetting_SizeChanged(object sender, EventArgs e)
        {
            // Change size
            try
            {
                // Below 650 pixels panelInner drops its bottom anchor and keeps its height, so
                // panelOuter scrolls; at 650 or more it stretches with the form.
                if( this.Visible )
                {
	                int h = this.Height;

                    AnchorStyles a1 = this.panelInner.Anchor; 

                    AnchorStyles a2;
                    if (h < 650)
                    {
                        a2 = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                    }
                    else
                    {
                        a2 = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                    }
                    

                    // The anchor is changed only when it differs, with layout suspended so the
                    // panels rearrange in one pass; any exception here is ignored.
                    if (a1 != a2)
                    {
                        this.panelOuter.SuspendLayout();
                        this.panelInner.SuspendLayout();
                        this.panelDown.SuspendLayout();
                        this.SuspendLayout();

                        this.panelInner.Anchor = a2;

                        this.panelOuter.ResumeLayout(false);
                        this.panelInner.ResumeLayout(false);
                        this.panelInner.PerformLayout();
                        this.panelDown.ResumeLayout(false);
                        this.ResumeLayout(false);
                        this.Refresh();
                    }

                }
            }
            catch { }   
        }// End of ShowActiveDirectorySetting_SizeChanged



        #region Methods from Visual Studio Generator
        /// <summary>
        /// Needed for Dispose
        /// </summary>
        /// <param name="disposing">Free the system resources</param>
        protected override void Dispose(bool disposing)
		{
			// The component container and the role and pool lists are released only on an explicit
			// dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

                // Clears the lists this form owns; lists handed to the selection dialog are the
                // same objects.
                this._operatorGroups.Clear();
                this._devManGroups.Clear();
                this._itAdminGroups.Clear();
                this._allGroups.Clear();

			}

			// The base class disposes the controls and the window handle.
			base.Dispose( disposing );
		}// End of Dispose


		/// <summary>
		/// Required-Method for designer - did not modify
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelOuter = new System.Windows.Forms.Panel();
            this.panelInner = new System.Windows.Forms.Panel();
            this.textBoxCurrentUserGroup = new System.Windows.Forms.TextBox();
            this.labelcurrentUserGroup = new System.Windows.Forms.Label();
            this.buttonChangeDevManGroup = new System.Windows.Forms.Button();
            this.buttonChangeOperatorGroup = new System.Windows.Forms.Button();
            this.textStatus = new System.Windows.Forms.Label();
            this.textBoxDevMan = new System.Windows.Forms.TextBox();
            this.labelDevMan = new System.Windows.Forms.Label();
            this.textBoxOperator = new System.Windows.Forms.TextBox();
            this.labelOperator = new System.Windows.Forms.Label();
            this.labelTitel = new System.Windows.Forms.Label();
            this.labelItAdmin = new System.Windows.Forms.Label();
            this.textBoxItAdmin = new System.Windows.Forms.TextBox();
            this.buttonChangeITAdminGroup = new System.Windows.Forms.Button();
            this.panelDown = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAdvice = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelOuter.SuspendLayout();
            this.panelInner.SuspendLayout();
            this.panelDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(178, 581);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(392, 52);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Close Transwin32";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelOuter
            // 
            this.panelOuter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOuter.AutoScroll = true;
            this.panelOuter.Controls.Add(this.panelInner);
            this.panelOuter.Location = new System.Drawing.Point(1, 4);
            this.panelOuter.Name = "panelOuter";
            this.panelOuter.Size = new System.Drawing.Size(729, 568);
            this.panelOuter.TabIndex = 54;
            // 
            // panelInner
            // 
            this.panelInner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInner.Controls.Add(this.textBoxCurrentUserGroup);
            this.panelInner.Controls.Add(this.labelcurrentUserGroup);
            this.panelInner.Controls.Add(this.buttonChangeDevManGroup);
            this.panelInner.Controls.Add(this.buttonChangeOperatorGroup);
            this.panelInner.Controls.Add(this.textStatus);
            this.panelInner.Controls.Add(this.textBoxDevMan);
            this.panelInner.Controls.Add(this.labelDevMan);
            this.panelInner.Controls.Add(this.textBoxOperator);
            this.panelInner.Controls.Add(this.labelOperator);
            this.panelInner.Controls.Add(this.labelTitel);
            this.panelInner.Controls.Add(this.labelItAdmin);
            this.panelInner.Controls.Add(this.textBoxItAdmin);
            this.panelInner.Controls.Add(this.buttonChangeITAdminGroup);
            this.panelInner.Location = new System.Drawing.Point(3, 1);
            this.panelInner.MinimumSize = new System.Drawing.Size(0, 559);
            this.panelInner.Name = "panelInner";
            this.panelInner.Size = new System.Drawing.Size(725, 559);
            this.panelInner.TabIndex = 0;
            // 
            // textBoxCurrentUserGroup
            // 
            this.textBoxCurrentUserGroup.AcceptsReturn = true;
            this.textBoxCurrentUserGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCurrentUserGroup.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxCurrentUserGroup.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxCurrentUserGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCurrentUserGroup.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxCurrentUserGroup.Location = new System.Drawing.Point(36, 487);
            this.textBoxCurrentUserGroup.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCurrentUserGroup.Multiline = true;
            this.textBoxCurrentUserGroup.Name = "textBoxCurrentUserGroup";
            this.textBoxCurrentUserGroup.ReadOnly = true;
            this.textBoxCurrentUserGroup.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCurrentUserGroup.Size = new System.Drawing.Size(545, 59);
            this.textBoxCurrentUserGroup.TabIndex = 5;
            this.textBoxCurrentUserGroup.TabStop = false;
            // 
            // labelcurrentUserGroup
            // 
            this.labelcurrentUserGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelcurrentUserGroup.BackColor = System.Drawing.SystemColors.Control;
            this.labelcurrentUserGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelcurrentUserGroup.ForeColor = System.Drawing.Color.Black;
            this.labelcurrentUserGroup.Location = new System.Drawing.Point(4, 457);
            this.labelcurrentUserGroup.Margin = new System.Windows.Forms.Padding(4);
            this.labelcurrentUserGroup.Name = "labelcurrentUserGroup";
            this.labelcurrentUserGroup.Size = new System.Drawing.Size(717, 25);
            this.labelcurrentUserGroup.TabIndex = 62;
            this.labelcurrentUserGroup.Text = "Windows Groups of current user {0}:";
            // 
            // buttonChangeDevManGroup
            // 
            this.buttonChangeDevManGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeDevManGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonChangeDevManGroup.Location = new System.Drawing.Point(605, 303);
            this.buttonChangeDevManGroup.Margin = new System.Windows.Forms.Padding(4);
            this.buttonChangeDevManGroup.Name = "buttonChangeDevManGroup";
            this.buttonChangeDevManGroup.Size = new System.Drawing.Size(112, 30);
            this.buttonChangeDevManGroup.TabIndex = 7;
            this.buttonChangeDevManGroup.Text = "Change";
            this.buttonChangeDevManGroup.UseVisualStyleBackColor = true;
            this.buttonChangeDevManGroup.Click += new System.EventHandler(this.buttonChangeDevManGroup_Click);
            // 
            // buttonChangeOperatorGroup
            // 
            this.buttonChangeOperatorGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeOperatorGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonChangeOperatorGroup.Location = new System.Drawing.Point(605, 420);
            this.buttonChangeOperatorGroup.Margin = new System.Windows.Forms.Padding(4);
            this.buttonChangeOperatorGroup.Name = "buttonChangeOperatorGroup";
            this.buttonChangeOperatorGroup.Size = new System.Drawing.Size(112, 30);
            this.buttonChangeOperatorGroup.TabIndex = 8;
            this.buttonChangeOperatorGroup.Text = "Change";
            this.buttonChangeOperatorGroup.UseVisualStyleBackColor = true;
            this.buttonChangeOperatorGroup.Click += new System.EventHandler(this.buttonChangeOperatorGroup_Click);
            // 
            // textStatus
            // 
            this.textStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textStatus.BackColor = System.Drawing.SystemColors.Control;
            this.textStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textStatus.ForeColor = System.Drawing.Color.Red;
            this.textStatus.Location = new System.Drawing.Point(8, 33);
            this.textStatus.Margin = new System.Windows.Forms.Padding(4);
            this.textStatus.Name = "textStatus";
            this.textStatus.Size = new System.Drawing.Size(713, 73);
            this.textStatus.TabIndex = 61;
            this.textStatus.Text = "###";
            this.textStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDevMan
            // 
            this.textBoxDevMan.AcceptsReturn = true;
            this.textBoxDevMan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDevMan.BackColor = System.Drawing.Color.Ivory;
            this.textBoxDevMan.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxDevMan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDevMan.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxDevMan.Location = new System.Drawing.Point(36, 253);
            this.textBoxDevMan.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDevMan.Multiline = true;
            this.textBoxDevMan.Name = "textBoxDevMan";
            this.textBoxDevMan.ReadOnly = true;
            this.textBoxDevMan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDevMan.Size = new System.Drawing.Size(545, 80);
            this.textBoxDevMan.TabIndex = 3;
            this.textBoxDevMan.TabStop = false;
            // 
            // labelDevMan
            // 
            this.labelDevMan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDevMan.BackColor = System.Drawing.SystemColors.Control;
            this.labelDevMan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevMan.ForeColor = System.Drawing.Color.Black;
            this.labelDevMan.Location = new System.Drawing.Point(4, 224);
            this.labelDevMan.Margin = new System.Windows.Forms.Padding(4);
            this.labelDevMan.Name = "labelDevMan";
            this.labelDevMan.Size = new System.Drawing.Size(717, 25);
            this.labelDevMan.TabIndex = 57;
            this.labelDevMan.Text = "Windows groups for Device maintenance users:";
            // 
            // textBoxOperator
            // 
            this.textBoxOperator.AcceptsReturn = true;
            this.textBoxOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOperator.BackColor = System.Drawing.Color.Ivory;
            this.textBoxOperator.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOperator.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxOperator.Location = new System.Drawing.Point(36, 370);
            this.textBoxOperator.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxOperator.Multiline = true;
            this.textBoxOperator.Name = "textBoxOperator";
            this.textBoxOperator.ReadOnly = true;
            this.textBoxOperator.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOperator.Size = new System.Drawing.Size(545, 80);
            this.textBoxOperator.TabIndex = 4;
            this.textBoxOperator.TabStop = false;
            // 
            // labelOperator
            // 
            this.labelOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOperator.BackColor = System.Drawing.SystemColors.Control;
            this.labelOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOperator.ForeColor = System.Drawing.Color.Black;
            this.labelOperator.Location = new System.Drawing.Point(4, 339);
            this.labelOperator.Margin = new System.Windows.Forms.Padding(4);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(717, 25);
            this.labelOperator.TabIndex = 55;
            this.labelOperator.Text = "Windows groups for Operator users:";
            // 
            // labelTitel
            // 
            this.labelTitel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitel.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitel.ForeColor = System.Drawing.Color.Black;
            this.labelTitel.Location = new System.Drawing.Point(4, 7);
            this.labelTitel.Margin = new System.Windows.Forms.Padding(4);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new System.Drawing.Size(717, 28);
            this.labelTitel.TabIndex = 54;
            this.labelTitel.Text = "Active Directory Settings for user group";
            this.labelTitel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItAdmin
            // 
            this.labelItAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItAdmin.BackColor = System.Drawing.SystemColors.Control;
            this.labelItAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItAdmin.ForeColor = System.Drawing.Color.Black;
            this.labelItAdmin.Location = new System.Drawing.Point(4, 112);
            this.labelItAdmin.Margin = new System.Windows.Forms.Padding(4);
            this.labelItAdmin.Name = "labelItAdmin";
            this.labelItAdmin.Size = new System.Drawing.Size(717, 25);
            this.labelItAdmin.TabIndex = 59;
            this.labelItAdmin.Text = "Windows groups for IT Administrator users:";
            // 
            // textBoxItAdmin
            // 
            this.textBoxItAdmin.AcceptsReturn = true;
            this.textBoxItAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxItAdmin.BackColor = System.Drawing.Color.Ivory;
            this.textBoxItAdmin.Cursor = System.Windows.Forms.Cursors.No;
            this.textBoxItAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxItAdmin.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxItAdmin.Location = new System.Drawing.Point(36, 139);
            this.textBoxItAdmin.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxItAdmin.Multiline = true;
            this.textBoxItAdmin.Name = "textBoxItAdmin";
            this.textBoxItAdmin.ReadOnly = true;
            this.textBoxItAdmin.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxItAdmin.Size = new System.Drawing.Size(545, 80);
            this.textBoxItAdmin.TabIndex = 2;
            this.textBoxItAdmin.TabStop = false;
            // 
            // buttonChangeITAdminGroup
            // 
            this.buttonChangeITAdminGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeITAdminGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonChangeITAdminGroup.Location = new System.Drawing.Point(605, 189);
            this.buttonChangeITAdminGroup.Margin = new System.Windows.Forms.Padding(4);
            this.buttonChangeITAdminGroup.Name = "buttonChangeITAdminGroup";
            this.buttonChangeITAdminGroup.Size = new System.Drawing.Size(112, 30);
            this.buttonChangeITAdminGroup.TabIndex = 6;
            this.buttonChangeITAdminGroup.Text = "Change";
            this.buttonChangeITAdminGroup.UseVisualStyleBackColor = true;
            this.buttonChangeITAdminGroup.Click += new System.EventHandler(this.buttonChangeITAdminGroup_Click);
            // 
            // panelDown
            // 
            this.panelDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDown.Controls.Add(this.buttonCancel);
            this.panelDown.Controls.Add(this.buttonAdvice);
            this.panelDown.Controls.Add(this.buttonOK);
            this.panelDown.Location = new System.Drawing.Point(4, 575);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(726, 58);
            this.panelDown.TabIndex = 55;
            this.panelDown.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(388, 23);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(149, 30);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAdvice
            // 
            this.buttonAdvice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdvice.Location = new System.Drawing.Point(0, 23);
            this.buttonAdvice.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAdvice.Name = "buttonAdvice";
            this.buttonAdvice.Size = new System.Drawing.Size(290, 30);
            this.buttonAdvice.TabIndex = 9;
            this.buttonAdvice.Text = "Recommended Settings";
            this.buttonAdvice.UseVisualStyleBackColor = true;
            this.buttonAdvice.Visible = false;
            this.buttonAdvice.Click += new System.EventHandler(this.buttonAdvice_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(568, 23);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(149, 30);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ShowActiveDirectorySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 642);
            this.Controls.Add(this.panelOuter);
            this.Controls.Add(this.panelDown);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 600);
            this.Name = "ShowActiveDirectorySetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Active Directory Setting...";
            this.Load += new System.EventHandler(this.ShowActiveDirectorySetting_Load);
            this.SizeChanged += new System.EventHandler(this.ShowActiveDirectorySetting_SizeChanged);
            this.panelOuter.ResumeLayout(false);
            this.panelInner.ResumeLayout(false);
            this.panelInner.PerformLayout();
            this.panelDown.ResumeLayout(false);
            this.ResumeLayout(false);

		}// End of method InitializeComponent
		#endregion
	}// End of class ShowActiveDirectorySetting
}// End of namespace
