/*
 * Lets the user check which Windows groups belong to a role, and offers static helpers that read
 * the current Windows user and collect administrators' groups. Load reads AllFoundGroups and
 * SelectedGroups, so both must be set before the dialog shows. OK replaces SelectedGroups with
 * entries for the checked items, and Cancel leaves it as it came in. The static search fills one
 * list shared by every instance, so getAdminGroups returns entries only after searchWinGroups has
 * run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    /// <summary>
    /// Lets the user choose, out of AllFoundGroups, the Windows groups assigned to one role
    /// (UserRoleType). SelectedGroups comes in checked and, after OK, holds the checked groups.
    /// The static members read the current Windows user and search the Windows groups.
    /// </summary>
    public class InputSelectedGroupDialog : DialogForm
    {
        private System.Windows.Forms.Label labelGroups;
        private System.Windows.Forms.CheckedListBox listGroups;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private List<WinGroupInfo> _allFoundGroups = new List<WinGroupInfo>();
        private List<WinGroupInfo> _selectedGroups = new List<WinGroupInfo>();
        private string _userSID = "";
        private int _userRoleType;

        /// <summary>
        /// Shared by all instances. Only searchWinGroups writes it, clearing it first, and
        /// getAdminGroups reads it.
        /// </summary>
        private static List<WinGroupInfo> _foundAdminGroups = new List<WinGroupInfo>();

        #region Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<WinGroupInfo> AllFoundGroups
        {
            get { return _allFoundGroups; }
            // A null assignment here or to SelectedGroups becomes an empty list, so Load never
            // meets a null list.
            set { _allFoundGroups = value ?? new List<WinGroupInfo>(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<WinGroupInfo> SelectedGroups
        {
            get { return _selectedGroups; }
            set { _selectedGroups = value ?? new List<WinGroupInfo>(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserSID
        {
            get { return _userSID; }
            set { _userSID = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int UserRoleType
        {
            get { return _userRoleType; }
            set { _userRoleType = value; }
        }
        #endregion

        public InputSelectedGroupDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        #region Windows user and groups
        /// <summary>
        /// SID of the current Windows user; on failure empty, with the reason in error.
        /// </summary>
        public static string getUserSID(ref string error)
        {
            try
            {
                // The identity is disposable, so it is read inside using. error is written only on
                // failure, so after a success the caller sees its own initial value.
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    if (identity.User != null)
                        return identity.User.Value;
                }
                error = "The SID of the current user is not available.";
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Logon name of the current Windows user without its domain; domain and displayName
        /// receive the domain and the display name where known, error the reason of a failure.
        /// </summary>
        public static string getUserName(ref string domain, ref string displayName, ref string error)
        {
            string userName = "";
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    userName = identity.Name ?? "";
                }
                int separator = userName.IndexOf('\\');
                if (separator >= 0)
                {
                    domain = userName.Substring(0, separator);
                    userName = userName.Substring(separator + 1);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return "";
            }
            // A failure here only leaves displayName as it was; the logon name found above is
            // still returned.
            try
            {
                UserPrincipal user = UserPrincipal.Current;
                if (user != null && !String.IsNullOrEmpty(user.DisplayName))
                    displayName = user.DisplayName;
            }
            catch (Exception)
            {
            }
            return userName;
        }

        /// <summary>
        /// Searches the groups of this machine and, where it belongs to one, of its domain, for
        /// getAdminGroups. Returns the reason of a failure, or an empty string.
        /// </summary>
        public static string searchWinGroups()
        {
            // Cleared first, so the list holds only this search's groups, including those added
            // before a later failure.
            _foundAdminGroups.Clear();
            string error = "";
            // The machine context is searched before the domain, and a failure in one does not
            // stop the other.
            foreach (ContextType contextType in new ContextType[] { ContextType.Machine, ContextType.Domain })
            {
                try
                {
                    using (PrincipalContext context = new PrincipalContext(contextType))
                    using (PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(context)))
                    {
                        foreach (Principal group in searcher.FindAll())
                        {
                            // The SAM account name is preferred, with the plain name used when it
                            // is null. The context type is stored as its number.
                            WinGroupInfo info = new WinGroupInfo(group.SamAccountName ?? group.Name, group.DisplayName, (int)contextType);
                            // Only the built-in Administrators group and groups whose SID ends in
                            // "-512" are kept; every other group is dropped.
                            if (group.Sid != null && (group.Sid.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid)
                                || group.Sid.Value.EndsWith("-512")))
                            {
                                _foundAdminGroups.Add(info);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A machine outside a domain has no domain groups; only the machine's own
                    // groups must be found.
                    if (contextType == ContextType.Machine)
                        error = ex.Message;
                }
            }
            return error;
        }

        /// <summary> The administrators' groups that the last searchWinGroups found. </summary>
        public static List<WinGroupInfo> getAdminGroups()
        {
            // A new list with a new WinGroupInfo per entry, so changes to the returned list leave
            // the shared one as it is.
            List<WinGroupInfo> groups = new List<WinGroupInfo>();
            foreach (WinGroupInfo group in _foundAdminGroups)
                groups.Add(new WinGroupInfo(group));
            return groups;
        }
        #endregion

        #region Event handlers
        private void InputSelectedGroupDialog_Load(object sender, EventArgs e)
        {
            listGroups.Items.Clear();
            // Sorted as a new list, so the order of AllFoundGroups itself stays as it was set.
            List<WinGroupInfo> groups = new List<WinGroupInfo>(_allFoundGroups);
            groups.Sort(new WinGroupInfoComparator());
            foreach (WinGroupInfo group in groups)
            {
                // The checked state comes from Key equality, not object identity, so a selected
                // entry built elsewhere still checks its group.
                bool selected = _selectedGroups.Exists(delegate(WinGroupInfo g) { return g.Key == group.Key; });
                listGroups.Items.Add(new GroupItem(group), selected);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<WinGroupInfo> selected = new List<WinGroupInfo>();
            foreach (object item in listGroups.CheckedItems)
                selected.Add(new WinGroupInfo(((GroupItem)item).Group));
            // A new list replaces the old one, so a list passed to SelectedGroups earlier is not
            // changed; the result must be read back from the property.
            _selectedGroups = selected;
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }
        #endregion

        /// <summary> A list entry: the group's display name, or its name when it has none. </summary>
        private class GroupItem
        {
            public readonly WinGroupInfo Group;

            public GroupItem(WinGroupInfo group)
            {
                Group = group;
            }

            public override string ToString()
            {
                // With DisplayName "Admins" and Name "Administrators" the entry reads "Admins
                // (Administrators)". With an empty display name it reads just "Administrators".
                return Group.DisplayName.Length > 0 ? Group.DisplayName + " (" + Group.Name + ")" : Group.Name;
            }
        }

        /// <summary>
        /// The list is anchored on all four sides and grows with the window, while OK and Cancel
        /// stay at the bottom right. CheckOnClick lets one click toggle an entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGroups = new System.Windows.Forms.Label();
            this.listGroups = new System.Windows.Forms.CheckedListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelGroups
            // 
            this.labelGroups.Location = new System.Drawing.Point(12, 9);
            this.labelGroups.Name = "labelGroups";
            this.labelGroups.Size = new System.Drawing.Size(360, 16);
            this.labelGroups.TabIndex = 0;
            this.labelGroups.Text = "Windows groups:";
            // 
            // listGroups
            // 
            this.listGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listGroups.CheckOnClick = true;
            this.listGroups.Location = new System.Drawing.Point(12, 28);
            this.listGroups.Name = "listGroups";
            this.listGroups.Size = new System.Drawing.Size(360, 274);
            this.listGroups.TabIndex = 1;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 216, 312, 2, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // InputSelectedGroupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 347);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listGroups);
            this.Controls.Add(this.labelGroups);
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "InputSelectedGroupDialog";
            this.ShowInTaskbar = false;
            this.Text = "Select Windows groups";
            this.Load += new System.EventHandler(this.InputSelectedGroupDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
