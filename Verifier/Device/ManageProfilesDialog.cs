/*
 * Lets a user list, select, rename, describe, create, delete, import and export configuration
 * profiles held in an XmlDocument supplied through Config, and edits that document in place.
 * Profiles are PROFILE elements under CONFIGPROFILES/PROFILES. Their NAME, AUTHOR and DESCRIPTION
 * are stored as Base64 of UTF-8 text, and the ACTIVE attribute of PROFILES holds the encoded name
 * of the active profile. Reload rebuilds the list view from the document after each structural
 * change; each list item's Tag holds its PROFILE node, and panelRight.Tag holds the node shown on
 * the right. The _ignoreEvent and _slectionStarted flags stop event handlers from treating
 * programmatic control updates as user edits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;

using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;


namespace Verifier.Device
{
    /// <summary>
    /// Modal form. Config must be assigned before it is shown, because Load calls Reload, which
    /// reads _config.DocumentElement without a null check. After it closes, DialogResult is OK only
    /// when buttonOK_Click set it, and ShouldLogOut tells the caller whether the dialog ended with
    /// neither an active profile nor any listed profile.
    /// </summary>
    public class ManageProfilesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by all instances, so the last folder picked in a Windows file dialog here carries
        /// over to the next dialog. It starts at the user's desktop folder and is only used when
        /// neither the configured document path nor the default document path can be read.
        /// </summary>
        private static string _lastUsedWindowsPath = ConfigUser.UserDesktopFolder;

		#region member variables

        /// <summary>
        /// Profile limits used by CheckMaxCountsOfProfiles. The constructor starts with the
        /// standard 30, and the DeviceSerialNumber setter raises it to 80 for the two cube device
        /// types.
        /// </summary>
        private readonly int MAXPROFILESTANDARD = 30;
        private readonly int MAXPROFILECUBE = 80;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ListView listProfiles;
        private System.Windows.Forms.ColumnHeader columnHeaderProfilename;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Button buttonSaveAs;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonDeleteAll;
        private System.Windows.Forms.Button buttonSaveActualAs;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label labelProfileName;
        private System.Windows.Forms.Label labelProfileInfo;
        private System.Windows.Forms.Label labelProfileDiscription;
        private System.Windows.Forms.Panel panelNewProfile;
        private System.Windows.Forms.CheckBox checkBoxSetAsActiveProfileToo;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelNewProfileInfo;
        private System.Windows.Forms.Label labelNewProfileDiscription;
        private System.Windows.Forms.Label labelNewProfileName;
        private System.Windows.Forms.TextBox textBoxProfileDiscription;
        private System.Windows.Forms.TextBox textBoxProfileName;
        private System.Windows.Forms.TextBox textBoxNewProfileName;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TextBox textBoxNewProfileDiscription;
        private System.Windows.Forms.Button buttonSaveAllProfiles;

        /// <summary>
        /// The configuration document, edited in place rather than through a copy. Every rename,
        /// deletion, import, new profile and change of active profile is written straight into it.
        /// </summary>
        private XmlDocument _config;
        /// <summary>
        /// Whether the user may edit profiles. Besides the controls switched by CanManage, it
        /// decides whether Reload hides profiles flagged by ReadProfileInfo, whether ItemChecked
        /// lets the last checked item be unchecked, and whether buttonOK_Click demands an active
        /// profile.
        /// </summary>
        private bool _canManage;
        /// <summary>
        /// Exposed through IsModified; in this class only the constructor and the property setter
        /// write it.
        /// </summary>
        private bool _isModified;
        private string _userName;
        private string _deviceSerialNumber;
        private string _verifierVersion;
        /// <summary>
        /// True while SelectedIndexChanged fills the text boxes through RefreshSelectedProfile, so
        /// the TextChanged handlers don't take that fill for a rename or a description edit.
        /// </summary>
        private bool _slectionStarted;
        /// <summary>
        /// Limit compared against the number of listed profiles. It starts at MAXPROFILESTANDARD
        /// and can be replaced through MaxProfiles or DeviceSerialNumber.
        /// </summary>
        private int _maxProfiles;
        private bool _isUserManagementActive;
        /// <summary>
        /// Set by OK or Cancel when there is no active profile and the list is empty; it can also
        /// be set from outside through ShouldLogOut.
        /// </summary>
        private bool _shouldLogOut;
        /// <summary>
        /// Raised while Reload rebuilds the list, while ItemChecked unchecks other items and while
        /// a rename reselects its node. The list and text box handlers then return at once instead
        /// of reacting to those programmatic changes.
        /// </summary>
        private bool _ignoreEvent;
        /// <summary>
        /// Static and created only by the first constructor, so the sort direction chosen by
        /// clicking the header survives across dialog instances.
        /// </summary>
        static ListViewNetColumnSorter lvwColumnSorter = null;
        /// <summary>
        /// Set by every change to the profile list or to a profile's name or description. Nothing
        /// in this class clears it again, so once set, buttonSaveAs_Click refuses to export for the
        /// rest of this instance's life.
        /// </summary>
        private bool _profilesChanged;

        #endregion

        #region constructor+dispose

        /// <summary>
        /// Disposes the designer component container when called through Dispose(); the base form
        /// then releases its own resources and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
				{
					components.Dispose();
				}
            }
            base.Dispose(disposing);
        }

        #endregion

		#region designer code

        /// <summary>
        /// Designer layout. panelNewProfile lies over the main area and starts hidden;
        /// buttonSaveActualAs_Click shows it in place of both side panels. The list shows check
        /// boxes and allows a single selection only. AcceptButton and CancelButton make Enter and
        /// Escape click OK and Cancel. buttonSaveAllProfiles starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.listProfiles = new System.Windows.Forms.ListView();
            this.columnHeaderProfilename = new System.Windows.Forms.ColumnHeader();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.buttonSaveAllProfiles = new System.Windows.Forms.Button();
            this.buttonSaveActualAs = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.panelRight = new System.Windows.Forms.Panel();
            this.textBoxProfileDiscription = new System.Windows.Forms.TextBox();
            this.textBoxProfileName = new System.Windows.Forms.TextBox();
            this.labelProfileInfo = new System.Windows.Forms.Label();
            this.labelProfileDiscription = new System.Windows.Forms.Label();
            this.labelProfileName = new System.Windows.Forms.Label();
            this.panelNewProfile = new System.Windows.Forms.Panel();
            this.textBoxNewProfileDiscription = new System.Windows.Forms.TextBox();
            this.textBoxNewProfileName = new System.Windows.Forms.TextBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.checkBoxSetAsActiveProfileToo = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelNewProfileInfo = new System.Windows.Forms.Label();
            this.labelNewProfileDiscription = new System.Windows.Forms.Label();
            this.labelNewProfileName = new System.Windows.Forms.Label();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelNewProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(476, 464);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(185, 30);
            this.buttonCancel.TabIndex = 21;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(476, 421);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(185, 30);
            this.buttonOK.TabIndex = 20;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // listProfiles
            // 
            this.listProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listProfiles.CheckBoxes = true;
            this.listProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProfilename});
            this.listProfiles.FullRowSelect = true;
            this.listProfiles.GridLines = true;
            this.listProfiles.HideSelection = false;
            this.listProfiles.Location = new System.Drawing.Point(4, 16);
            this.listProfiles.Margin = new System.Windows.Forms.Padding(4);
            this.listProfiles.MultiSelect = false;
            this.listProfiles.Name = "listProfiles";
            this.listProfiles.Size = new System.Drawing.Size(198, 365);
            this.listProfiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listProfiles.TabIndex = 2;
            this.listProfiles.UseCompatibleStateImageBehavior = false;
            this.listProfiles.View = System.Windows.Forms.View.Details;
            this.listProfiles.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listProfiles_ItemChecked);
            this.listProfiles.SelectedIndexChanged += new System.EventHandler(this.listProfiles_SelectedIndexChanged);
            this.listProfiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listProfiles_ColumnClick);
            // 
            // columnHeaderProfilename
            // 
            this.columnHeaderProfilename.Text = "Profile name";
            this.columnHeaderProfilename.Width = 175;
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLeft.Controls.Add(this.buttonSaveAllProfiles);
            this.panelLeft.Controls.Add(this.buttonSaveActualAs);
            this.panelLeft.Controls.Add(this.buttonImport);
            this.panelLeft.Controls.Add(this.buttonDeleteAll);
            this.panelLeft.Location = new System.Drawing.Point(465, 15);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(207, 394);
            this.panelLeft.TabIndex = 8;
            // 
            // buttonSaveAllProfiles
            // 
            this.buttonSaveAllProfiles.Location = new System.Drawing.Point(9, 158);
            this.buttonSaveAllProfiles.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveAllProfiles.Name = "buttonSaveAllProfiles";
            this.buttonSaveAllProfiles.Size = new System.Drawing.Size(185, 43);
            this.buttonSaveAllProfiles.TabIndex = 12;
            this.buttonSaveAllProfiles.Text = "Save all Profiles";
            this.buttonSaveAllProfiles.UseVisualStyleBackColor = true;
            this.buttonSaveAllProfiles.Visible = false;
            this.buttonSaveAllProfiles.Click += new System.EventHandler(this.buttonSaveAllProfiles_Click);
            // 
            // buttonSaveActualAs
            // 
            this.buttonSaveActualAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveActualAs.Location = new System.Drawing.Point(9, 91);
            this.buttonSaveActualAs.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveActualAs.Name = "buttonSaveActualAs";
            this.buttonSaveActualAs.Size = new System.Drawing.Size(185, 59);
            this.buttonSaveActualAs.TabIndex = 11;
            this.buttonSaveActualAs.Text = "Save actual as";
            this.buttonSaveActualAs.UseVisualStyleBackColor = true;
            this.buttonSaveActualAs.Click += new System.EventHandler(this.buttonSaveActualAs_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(9, 54);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(185, 30);
            this.buttonImport.TabIndex = 10;
            this.buttonImport.Text = "Import profile";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Location = new System.Drawing.Point(9, 14);
            this.buttonDeleteAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(185, 30);
            this.buttonDeleteAll.TabIndex = 9;
            this.buttonDeleteAll.Text = "Delete all";
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(279, 356);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(149, 30);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAs.Location = new System.Drawing.Point(279, 315);
            this.buttonSaveAs.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(149, 30);
            this.buttonSaveAs.TabIndex = 6;
            this.buttonSaveAs.Text = "Save as";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // panelRight
            // 
            this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelRight.Controls.Add(this.textBoxProfileDiscription);
            this.panelRight.Controls.Add(this.buttonDelete);
            this.panelRight.Controls.Add(this.textBoxProfileName);
            this.panelRight.Controls.Add(this.buttonSaveAs);
            this.panelRight.Controls.Add(this.labelProfileInfo);
            this.panelRight.Controls.Add(this.labelProfileDiscription);
            this.panelRight.Controls.Add(this.labelProfileName);
            this.panelRight.Controls.Add(this.listProfiles);
            this.panelRight.Location = new System.Drawing.Point(16, 15);
            this.panelRight.Margin = new System.Windows.Forms.Padding(4);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(440, 394);
            this.panelRight.TabIndex = 1;
            // 
            // textBoxProfileDiscription
            // 
            this.textBoxProfileDiscription.AcceptsReturn = true;
            this.textBoxProfileDiscription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProfileDiscription.Location = new System.Drawing.Point(210, 145);
            this.textBoxProfileDiscription.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxProfileDiscription.Multiline = true;
            this.textBoxProfileDiscription.Name = "textBoxProfileDiscription";
            this.textBoxProfileDiscription.Size = new System.Drawing.Size(216, 75);
            this.textBoxProfileDiscription.TabIndex = 4;
            this.textBoxProfileDiscription.TextChanged += new System.EventHandler(this.textBoxProfileDiscription_TextChanged);
            // 
            // textBoxProfileName
            // 
            this.textBoxProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProfileName.Location = new System.Drawing.Point(210, 54);
            this.textBoxProfileName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxProfileName.Multiline = true;
            this.textBoxProfileName.Name = "textBoxProfileName";
            this.textBoxProfileName.Size = new System.Drawing.Size(216, 48);
            this.textBoxProfileName.TabIndex = 3;
            this.textBoxProfileName.TextChanged += new System.EventHandler(this.textBoxProfileName_TextChanged);
            // 
            // labelProfileInfo
            // 
            this.labelProfileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProfileInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelProfileInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelProfileInfo.Location = new System.Drawing.Point(210, 236);
            this.labelProfileInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProfileInfo.Name = "labelProfileInfo";
            this.labelProfileInfo.Size = new System.Drawing.Size(218, 66);
            this.labelProfileInfo.TabIndex = 5;
            // 
            // labelProfileDiscription
            // 
            this.labelProfileDiscription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProfileDiscription.Location = new System.Drawing.Point(210, 107);
            this.labelProfileDiscription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProfileDiscription.Name = "labelProfileDiscription";
            this.labelProfileDiscription.Size = new System.Drawing.Size(223, 33);
            this.labelProfileDiscription.TabIndex = 4;
            this.labelProfileDiscription.Text = "Discription of selected Profile:";
            this.labelProfileDiscription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelProfileName
            // 
            this.labelProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProfileName.Location = new System.Drawing.Point(210, 16);
            this.labelProfileName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProfileName.Name = "labelProfileName";
            this.labelProfileName.Size = new System.Drawing.Size(218, 33);
            this.labelProfileName.TabIndex = 2;
            this.labelProfileName.Text = "Name of selected Profile:";
            this.labelProfileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelNewProfile
            // 
            this.panelNewProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNewProfile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNewProfile.Controls.Add(this.textBoxNewProfileDiscription);
            this.panelNewProfile.Controls.Add(this.textBoxNewProfileName);
            this.panelNewProfile.Controls.Add(this.buttonBack);
            this.panelNewProfile.Controls.Add(this.checkBoxSetAsActiveProfileToo);
            this.panelNewProfile.Controls.Add(this.buttonSave);
            this.panelNewProfile.Controls.Add(this.labelNewProfileInfo);
            this.panelNewProfile.Controls.Add(this.labelNewProfileDiscription);
            this.panelNewProfile.Controls.Add(this.labelNewProfileName);
            this.panelNewProfile.Location = new System.Drawing.Point(4, 14);
            this.panelNewProfile.Margin = new System.Windows.Forms.Padding(4);
            this.panelNewProfile.Name = "panelNewProfile";
            this.panelNewProfile.Size = new System.Drawing.Size(464, 403);
            this.panelNewProfile.TabIndex = 13;
            this.panelNewProfile.Visible = false;
            // 
            // textBoxNewProfileDiscription
            // 
            this.textBoxNewProfileDiscription.AcceptsReturn = true;
            this.textBoxNewProfileDiscription.Location = new System.Drawing.Point(64, 170);
            this.textBoxNewProfileDiscription.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNewProfileDiscription.Multiline = true;
            this.textBoxNewProfileDiscription.Name = "textBoxNewProfileDiscription";
            this.textBoxNewProfileDiscription.Size = new System.Drawing.Size(356, 96);
            this.textBoxNewProfileDiscription.TabIndex = 15;
            // 
            // textBoxNewProfileName
            // 
            this.textBoxNewProfileName.Location = new System.Drawing.Point(64, 50);
            this.textBoxNewProfileName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNewProfileName.Multiline = true;
            this.textBoxNewProfileName.Name = "textBoxNewProfileName";
            this.textBoxNewProfileName.Size = new System.Drawing.Size(356, 67);
            this.textBoxNewProfileName.TabIndex = 14;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(72, 341);
            this.buttonBack.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(149, 30);
            this.buttonBack.TabIndex = 17;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // checkBoxSetAsActiveProfileToo
            // 
            this.checkBoxSetAsActiveProfileToo.Location = new System.Drawing.Point(64, 286);
            this.checkBoxSetAsActiveProfileToo.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSetAsActiveProfileToo.Name = "checkBoxSetAsActiveProfileToo";
            this.checkBoxSetAsActiveProfileToo.Size = new System.Drawing.Size(357, 30);
            this.checkBoxSetAsActiveProfileToo.TabIndex = 16;
            this.checkBoxSetAsActiveProfileToo.Text = "Set as active profile";
            this.checkBoxSetAsActiveProfileToo.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(284, 341);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(149, 30);
            this.buttonSave.TabIndex = 18;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelNewProfileInfo
            // 
            this.labelNewProfileInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelNewProfileInfo.Location = new System.Drawing.Point(68, 258);
            this.labelNewProfileInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNewProfileInfo.Name = "labelNewProfileInfo";
            this.labelNewProfileInfo.Size = new System.Drawing.Size(353, 78);
            this.labelNewProfileInfo.TabIndex = 5;
            // 
            // labelNewProfileDiscription
            // 
            this.labelNewProfileDiscription.Location = new System.Drawing.Point(64, 122);
            this.labelNewProfileDiscription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNewProfileDiscription.Name = "labelNewProfileDiscription";
            this.labelNewProfileDiscription.Size = new System.Drawing.Size(357, 33);
            this.labelNewProfileDiscription.TabIndex = 4;
            this.labelNewProfileDiscription.Text = "Discription of new Profile:";
            this.labelNewProfileDiscription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNewProfileName
            // 
            this.labelNewProfileName.Location = new System.Drawing.Point(64, 14);
            this.labelNewProfileName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNewProfileName.Name = "labelNewProfileName";
            this.labelNewProfileName.Size = new System.Drawing.Size(357, 33);
            this.labelNewProfileName.TabIndex = 2;
            this.labelNewProfileName.Text = "Name of new Profile:";
            this.labelNewProfileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ManageProfilesDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(679, 507);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelNewProfile);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 900);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(685, 535);
            this.Name = "ManageProfilesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ManageProfilesDialog";
            this.Load += new System.EventHandler(this.ManageProfilesDialog_Load);
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.panelNewProfile.ResumeLayout(false);
            this.panelNewProfile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region public properties

        /// <summary>
        /// Must be set before the form loads. Reload and the handlers read CONFIGPROFILES/PROFILES
        /// from it, and buttonSave_Click also reads CONFIG. Reload adds PROFILES and its ACTIVE and
        /// ENCODE attributes when they are missing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.Xml.XmlDocument Config
        {
            get { return this._config; }
            set { this._config = value; }
        }

        /// <summary>
        /// Defaults to the Windows logon name; buttonSave_Click writes it Base64-encoded as the
        /// AUTHOR of each new profile.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        /// <summary>
        /// Written as the DEVICESERIALNO attribute of profiles created by buttonSave_Click.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DeviceSerialNumber
        {
            get { return this._deviceSerialNumber; }
            set 
            {
                this._deviceSerialNumber = value;
                // DeviceType.Parse classifies the serial number. Only the two cube types raise the
                // limit to 80; any other type leaves _maxProfiles as it was, so a later non-cube
                // number does not lower it back to 30.
                DeviceTypes deviceType = DeviceType.Parse(_deviceSerialNumber);
                if (deviceType == DeviceTypes.DevMLVCube ||  deviceType == DeviceTypes.DevMLVCubePlus )
                {
                    _maxProfiles = MAXPROFILECUBE;
                }
            }
        }

        /// <summary>
        /// Written as the VERSION attribute of profiles created by buttonSave_Click.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string VerifierVersion
        {
            get { return this._verifierVersion; }
            set { this._verifierVersion = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanManage
        {
            get { return this._canManage; }
            set 
            {
                // Sets the flag and the enabled state of every editing control in one step.
                // Reload, RefreshSelectedProfile and the rename handler later set Delete and Save
                // as again, based on the current selection.
                this._canManage = value;
                textBoxProfileName.Enabled = value;
                textBoxProfileDiscription.Enabled = value;
                buttonSaveAs.Enabled = value;
                buttonDeleteAll.Enabled = value;
                buttonDelete.Enabled = value;
                buttonImport.Enabled = value;
                buttonSaveActualAs.Enabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsUserManagementActive
        {
            get { return this._isUserManagementActive; }
            set { this._isUserManagementActive = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShouldLogOut
        {
            get { return this._shouldLogOut; }
            set { this._shouldLogOut = value; }
        }

        /// <summary>
        /// Replaces the limit directly. Setting DeviceSerialNumber afterwards to a cube type still
        /// overrides it with 80.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int MaxProfiles
        {
            get { return this._maxProfiles; }
            set { this._maxProfiles = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsModified
        {
            get { return this._isModified; }
            set { this._isModified = value; }
        }

        #endregion

        #region construct

        public ManageProfilesDialog()
        {
            InitializeComponent();
            // _config stays null until the caller sets Config, so the form must not be loaded
            // before then.
            _config = null;
            _canManage = false;
            _isModified = false;
            _isUserManagementActive = false;
            _shouldLogOut = false;
            // Default author for new profiles; the caller can replace it through UserName.
            _userName = System.Windows.Forms.SystemInformation.UserName;
            _maxProfiles = MAXPROFILESTANDARD;

            // Only the first dialog creates the sorter. Later instances reuse it together with its
            // current sort direction.
            if ( lvwColumnSorter == null )
            {
                lvwColumnSorter = new ListViewNetColumnSorter();
                lvwColumnSorter.SortColumn = 0;
                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            // The designer gives both buttons a DialogResult. With that value set, a click would
            // set the form's DialogResult and close it even when buttonOK_Click returns early with
            // an error. Clearing both lets the handlers decide when to set DialogResult and close.
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            // Replaces the designer's plain ascending sort with the shared column sorter.
            listProfiles.ListViewItemSorter = lvwColumnSorter;
        }

        #endregion

        #region ManageProfiles events

        /// <summary>
        /// Selecting an item raises SelectedIndexChanged, which fills the right panel. The checked
        /// (active) profile is preferred; otherwise the first item in sorted order is selected.
        /// </summary>
        private void ManageProfilesDialog_Load(object sender, EventArgs e)
        {
            Reload();

            if (listProfiles.CheckedItems.Count > 0)
			{
				listProfiles.CheckedItems[0].Selected = true;
			}
			else
			{
				if (listProfiles.Items.Count > 0)
				{
					listProfiles.Items[0].Selected = true;
				}
			}
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A user who cannot manage profiles must leave with an active profile. The exception
            // is an empty list, in which case the dialog closes with OK and flags a logout.
            if (_canManage == false)
            {
                bool enableProfiles = false;
                string activeProfileName = string.Empty;
                // Any missing element or attribute leaves activeProfileName empty, which counts as
                // no active profile.
                try
                {
                    XmlNode profilesNode = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
                    activeProfileName = profilesNode.Attributes["ACTIVE"].Value;
                }
                catch
                { }
                enableProfiles = activeProfileName.Length > 0;

                if (enableProfiles == false)
                {
                    if (listProfiles.Items.Count == 0)
                    {
                        _shouldLogOut = true;
                    }
                    else if (listProfiles.CheckedItems.Count == 0)
                    {
                        string msg = "Current user must work with one selected profile. Please select one Profile.";
                        msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoProfileSelectedForCurrentUser", msg, string.Empty);
                        FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            try
            {
                // Marks the PROFILES element with TRANSWIN32 set to 1. If CONFIGPROFILES or
                // PROFILES cannot be found, the exception is swallowed and the dialog still closes
                // with OK.
                SettingFile.EditAttribute(_config, _config.DocumentElement["CONFIGPROFILES"]["PROFILES"], "TRANSWIN32", "1");
            }
            catch
            { }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without any checks. Its only side effect is ShouldLogOut when neither an active
        /// profile nor any listed profile exists. Changes this dialog already wrote into Config
        /// stay in the document.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            bool enableProfiles = false;
            string activeProfileName = string.Empty;
            try
            {
                XmlNode profilesNode = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
                activeProfileName = profilesNode.Attributes["ACTIVE"].Value;

            }
            catch
            { }
            enableProfiles = activeProfileName.Length > 0;

            if (enableProfiles == false && listProfiles.Items.Count == 0)
            {
                _shouldLogOut = true;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonSaveActualAs_Click(object sender, EventArgs e)
        {
            // CheckMaxCountsOfProfiles compares the number of listed profiles with _maxProfiles.
            // For example, with the standard limit of 30 and 30 listed profiles, the new-profile
            // form is refused.
            if (CheckMaxCountsOfProfiles() == true)
            {
                string msg = "There are already {0} profiles saved on device.\r\n New Profile can not be saved. Please delete some profiles first.";
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileMaxProfilesReached", msg, string.Empty);
                try
                {
                    // If the translated text is not a valid format string, string.Format throws
                    // and the message is shown exactly as translated.
                    msg = string.Format(msg, _maxProfiles);
                }
                catch
                { }
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Swaps the main view for the new-profile form with empty inputs. OK and Cancel are
            // hidden, so they can't be clicked while that form is shown.
            panelLeft.Visible = false;
            textBoxNewProfileName.Text = "";
            textBoxNewProfileDiscription.Text = "";
            checkBoxSetAsActiveProfileToo.Checked = false;
            panelRight.Visible = false;
            panelNewProfile.Visible = true;
            buttonOK.Visible = panelRight.Visible;
            buttonCancel.Visible = panelRight.Visible;

            // Gives the form the top and height of panelRight and centres it horizontally. For
            // example, a form 700 pixels wide and the designer width of 464 give Left = (700 -
            // 464) / 2 = 118.
            panelNewProfile.Top = panelRight.Top;
            panelNewProfile.Height = panelRight.Height;

            textBoxNewProfileName.Focus();

            panelNewProfile.Left = (this.Width - panelNewProfile.Width) / 2;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Trimmed name. An empty result goes to the error branch, and the new-profile form
            // stays open for another try.
            string profileName = textBoxNewProfileName.Text.Trim();
            if (profileName.Length > 0)
            {
                // The new PROFILE element records the encoding, the Base64 name, serial number,
                // version, Base64 author, Base64 description and the current time in
                // BasicFunctions.DefaultCulture, which RefreshSelectedProfile parses first. For
                // example, the name Test is stored as VGVzdA==.
                XmlNode newProfile = _config.CreateElement("PROFILE");
                SettingFile.EditAttribute(_config, newProfile, "ENCODE", "Utf8");
                SettingFile.EditAttribute(_config, newProfile, "NAME", Utf8ToBase64(profileName));
                SettingFile.EditAttribute(_config, newProfile, "DEVICESERIALNO", _deviceSerialNumber);
                SettingFile.EditAttribute(_config, newProfile, "VERSION", _verifierVersion);
                SettingFile.EditAttribute(_config, newProfile, "AUTHOR", Utf8ToBase64(_userName));
                SettingFile.EditAttribute(_config, newProfile, "DESCRIPTION", Utf8ToBase64(textBoxNewProfileDiscription.Text.Trim()));
                SettingFile.EditAttribute(_config, newProfile, "DATETIME", DateTime.Now.ToString(BasicFunctions.DefaultCulture));
                // Snapshot of the current settings: every child of CONFIG is deep-copied into the
                // profile, so later changes to CONFIG do not reach it.
                foreach (XmlNode configNode in _config.DocumentElement["CONFIG"].ChildNodes)
                {
                    XmlNode copyConfig = configNode.CloneNode(true);
                    SettingFile.AddNode(_config, newProfile, copyConfig);
                }

                XmlNode profiles = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
                string searchProfileName = string.Empty;
                // Names are compared in encoded form. Confirming removes the existing profile of
                // the same name. Cancelling returns with the form still open, and the built
                // element is never added to PROFILES.
                foreach (XmlNode profileNode in profiles.SelectNodes("PROFILE"))
                {
                    searchProfileName = Utf8ToBase64(profileName);
                    if (profileNode.Attributes["NAME"].Value.CompareTo(searchProfileName) == 0)
                    {
                        string msg = "already exists.\r\n Do you want to rewrite it?";
                        msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileAlreadyExists", msg, string.Empty);
                        DialogResult dr = FlexibleMessagingBox.Show(profileName + " " + msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (dr == DialogResult.OK)
                        {
                            profiles.RemoveChild(profileNode);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                profiles.AppendChild(newProfile);
                // ACTIVE holds the encoded name, the same form Reload decodes and compares to
                // decide which item to check.
                if (checkBoxSetAsActiveProfileToo.Checked == true)
                {
                    SettingFile.EditAttribute(_config, profiles, "ACTIVE", Utf8ToBase64(profileName));
                }
                // Reload creates new list items, so the new profile is found again by name through
                // SetSeletcedListItem.
                Reload();
                SetSeletcedListItem(newProfile);
            }
            else
            {
                string msg = "You have not input profile name.\r\n Profile can not be saved.";
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileNoInputProfileName", msg, string.Empty);
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxNewProfileName.Text = "";
                textBoxNewProfileName.Focus();
                return;
            }

            // Back to the main view. Setting _profilesChanged blocks export for the rest of this
            // instance.
            panelLeft.Visible = true;
            panelRight.Visible = true;
            panelNewProfile.Visible = false;
            buttonOK.Visible = panelRight.Visible;
            buttonCancel.Visible = panelRight.Visible;

            _profilesChanged = true;
            listProfiles.Focus();
        }

        /// <summary>
        /// Leaves the new-profile form without touching the document.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            panelLeft.Visible = true;
            panelRight.Visible = true;
            panelNewProfile.Visible = false;
            buttonOK.Visible = panelRight.Visible;
            buttonCancel.Visible = panelRight.Visible;

            listProfiles.Focus();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string msg = "Do you really want to delete this profile?";
            msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileDeleteTheProfile", msg, string.Empty);
            DialogResult dr = FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            // The active name is read in encoded form, so it can be compared directly with the
            // NAME attribute.
            XmlNode profiles = null;
            string activeProfileName = string.Empty;
            try
            {
                profiles = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
                activeProfileName = profiles.Attributes["ACTIVE"].Value;
            }
            catch
            { }

            // panelRight.Tag is the node last shown by RefreshSelectedProfile; with nothing shown,
            // nothing is removed.
            XmlNode selectedProfile = (XmlNode)panelRight.Tag;
            if (selectedProfile == null)
            {
                return;
            }

            // Finds the list item whose Tag is the selected node. If that profile is the active
            // one, ACTIVE is cleared before the node is removed, so the active name does not point
            // at a removed profile.
            for (int i = 0; i < listProfiles.Items.Count; i++)
            {
                if (selectedProfile != null && listProfiles.Items[i].Tag == selectedProfile)
                {
                    if (activeProfileName.Length > 0)
                    {
                        if (selectedProfile.Attributes["NAME"].Value.CompareTo(activeProfileName) == 0)
                        {
                            try
                            {
                                profiles.Attributes["ACTIVE"].Value = string.Empty;
                            }
                            catch
                            { }
                        }
                    }
                    profiles.RemoveChild(selectedProfile);
                }
            }

            // After the rebuild, selection falls back to the checked item and then to the first
            // item. With an empty list, the right panel is blanked by hand because no selection
            // event will do it.
            Reload();
            if (listProfiles.CheckedItems.Count > 0)
            {
                listProfiles.CheckedItems[0].Selected = true;
            }
            else
            {
                if (listProfiles.Items.Count > 0)
                {
                    listProfiles.Items[0].Selected = true;
                }
                else
                {
                    textBoxProfileName.Text = "";
                    textBoxProfileDiscription.Text = "";
                    labelProfileInfo.Text = "";
                }
            }

            _profilesChanged = true;
        }

        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            string msg;
            // Export works from the stored profile. After any change in this dialog the user is
            // told it has not been saved in the system, and nothing is exported.
            if (_profilesChanged == true)
            {
                msg = "Modification of some Profiles has not been saved in System. Export of Profile is not possible.";
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileCanNotExportProfile", msg, string.Empty);
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            XmlNode selectedProfile = (XmlNode)panelRight.Tag;
            if (selectedProfile == null)
            {
                return;
            }
            // The decoded profile name becomes the suggested file name. A name that cannot be
            // decoded gives an empty string, and the export stops.
            string fileName = string.Empty;
            try
            {
                fileName = Base64ToUtf8(selectedProfile.Attributes["NAME"].Value);
            }
            catch
            { }
            if (fileName.Length == 0)
            {
                return;
            }

            // Start folder: the configured document path, else the default document path, else the
            // last folder used by a Windows file dialog here.
            string startPath = "";
            try
            {
                startPath = Configuration.User.UserDocPath;
            }
            catch
            {
                try
                {
                    startPath = Configuration.User.GetDefaultDocPath();
                }
                catch
                {
                    startPath = _lastUsedWindowsPath;
                }

            }

            try
            {
                // Builds the filter from a translated label. The builder is still empty at this
                // point, so no separator is put in front.
                StringBuilder filterString = new StringBuilder();
                string filterName = "Verifier Profile (*.twp)|*.twp";
                Localizator.Translate("DocumentManager.FileIO.Filter.twp", ref filterName);
                filterName = BasicFunctions.createWinFilterString(filterName, "*.twp");
                filterString.AppendFormat("{0}{1}", filterString.Length > 0 ? "|" : "", filterName);

                DialogResult dialogResult = DialogResult.None;
                // In strict mode the library's own file dialog is used, rooted at the data
                // server's directories and remembering its own last folder. Otherwise a standard
                // SaveFileDialog is used.
                if (VrfDataServerDllClient.IsStrictMode == true)
                {
                    FileDialogSelf fileDialog = new FileDialogSelf(2);
                    fileDialog.EnableWinSystem = true;
                    fileDialog.RootDir = VrfDataServerDllClient.DataRootDirectory;
                    fileDialog.DefaultDir = VrfDataServerDllClient.DataServerDefaultExportPath;

                    try
                    {
                        if (Configuration.User.LastDirectoryInputForWindowsFilesInFileDialogInGMPMode.Length > 0)
                        {
                            fileDialog.CurrentDir = Configuration.User.LastDirectoryInputForWindowsFilesInFileDialogInGMPMode;
                        }
                        else
                        {
                            fileDialog.CurrentDir = fileDialog.DefaultDir;
                        }
                    }
                    catch
                    { }

                    fileDialog.InitialDirectoryForFileSaving = fileDialog.CurrentDir;
                    fileDialog.FileFilter = filterString.ToString();
                    fileDialog.FileNameForFileSaving = fileName;
                    fileDialog.GlobalFilters = "*.twp";
                    dialogResult = fileDialog.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        fileName = fileDialog.FileNameForFileSaving;
                        try
                        {
                            Configuration.User.LastDirectoryInputForWindowsFilesInFileDialogInGMPMode = Path.GetDirectoryName(fileName);
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    string infoMessage = "";
                    // If the start folder fails BasicFunctions.CheckDataPathAccess, the user sees
                    // the reason and the dialog opens on the desktop instead.
                    bool hasAccess = BasicFunctions.CheckDataPathAccess(true, false, startPath, ref infoMessage);
                    if (hasAccess == false)
                    {
                        FlexibleMessagingBox.Show(infoMessage, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        startPath = ConfigUser.UserDesktopFolder;
                    }
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Filter = filterString.ToString();
                    saveDialog.InitialDirectory = startPath;
                    saveDialog.FilterIndex = 0;
                    saveDialog.DefaultExt = "twp";
                    // Overwrite prompting is off because an existing file is refused further down
                    // in every case.
                    saveDialog.OverwritePrompt = false;
                    saveDialog.FileName = fileName;
                    saveDialog.RestoreDirectory = false;
                    dialogResult = saveDialog.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        fileName = saveDialog.FileName;
                        try
                        {
                            // Remembers the chosen folder both for this class and in the user
                            // configuration; a failure here does not stop the export.
                            _lastUsedWindowsPath = Path.GetDirectoryName(fileName);
                            Configuration.User.UserDocPath = _lastUsedWindowsPath;
                        }
                        catch
                        { }
                    }
                }

                if (dialogResult == DialogResult.OK)
                {
                    // Existence is checked through VrfDataServerDllClient, and an existing file
                    // ends the export with a message. If the check itself fails, a new exception
                    // carrying the text from GetMorpheuErrorMsg is thrown and reported by the
                    // outer catch.
                    bool fileExists = false;
                    try
                    {
                        fileExists = VrfDataServerDllClient.isFileExists(fileName);
                        if (fileExists)
                        {
                            // No overwrite allowed
                            string czMessage = "{0} exists. File overwrite is not allowed. Please select one other file name.";
                            czMessage = Localizator.TranslateWithMessageID("DocumentManager.ErrorMsg.NotOverWriteFile", czMessage, string.Empty);
                            try
                            {
                                czMessage = string.Format(czMessage, VrfDataServerDllClient.getDisplayPathName(fileName));
                            }
                            catch
                            { }
                            BasicFunctions.ShowWindowsMessageBox("None1", czMessage, "", WinMessageBoxDialogType.Ok, WinMessageBoxMessageType.Error);
                            return;
                        }
                    }
                    catch (Exception fileExistsEx)
                    {
                        string morpheusError = BasicFunctions.GetMorpheuErrorMsg(fileExistsEx.Message);
                        throw new Exception(morpheusError);
                    }

                    // The exported file is a new UTF-8 document. Its VERIFIER root holds a deep
                    // copy of the profile plus an INFO element with the name, author and
                    // description in decoded text. If one of those attributes is missing, INFO
                    // keeps only the ones written before it.
                    XmlDocument document = new XmlDocument();
                    document.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    XmlNode newNode = document.ImportNode(selectedProfile, true);
                    document.DocumentElement.AppendChild(newNode);

                    XmlNode infoNode = document.CreateElement("INFO");
                    try
                    {
                        SettingFile.EditAttribute(document, infoNode, "NAME", Base64ToUtf8(newNode.Attributes["NAME"].Value));
                        SettingFile.EditAttribute(document, infoNode, "AUTHOR", Base64ToUtf8(newNode.Attributes["AUTHOR"].Value));
                        SettingFile.EditAttribute(document, infoNode, "DESCRIPTION", Base64ToUtf8(newNode.Attributes["DESCRIPTION"].Value));
                    }
                    catch
                    { }
                    document.DocumentElement.AppendChild(infoNode);

                    // The action text records the profile name and target file as two
                    // semicolon-separated entries. Actions.createListActionText builds it, and it
                    // is passed with paintString to SaveXmlDocumentToFile.
                    bool isAdmin = false;
                    string execS = "";
                    List<string> al = new List<string>();
                    al.Add("Profile name;" + Base64ToUtf8(newNode.Attributes["NAME"].Value));
                    al.Add("File to be exported;" + fileName);
                    string paintString = "";
                    string actionString = Actions.createListActionText(ActionIDs.Export_Profile, al, false, "", "", ref paintString);

                    VrfDataServerDllClient.SaveXmlDocumentToFile(document, out execS, fileName, actionString, paintString, isAdmin, false);
                }
            }
            catch (Exception ex)
            {
                // Any failure from the file dialogs, the existence check or the save is shown as a
                // translated saving error with the exception text appended.
                string error = BasicFunctions.GetExeptionMsg(ex.Message);
                msg = "Saving profile error";
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SaveProfileError", msg, "\n" + error);
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }

        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            string msg = "";
            // Same limit check as for a new profile, because an import also adds one.
            if (CheckMaxCountsOfProfiles() == true)
            {
                msg = "There are already {0} profiles saved on device.\r\n New Profile can not be saved. Please delete some profiles first.";
                msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileMaxProfilesReached", msg, string.Empty);
                try
                {
                    msg = string.Format(msg, _maxProfiles);
                }
                catch
                { }
                FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Without a PROFILES element there is nowhere to import to.
            XmlNode profiles = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
            if (profiles == null)
            {
                return;
            }

            string startPath = "";
            try
            {
                startPath = Configuration.User.UserDocPath;
            }
            catch
            {
                try
                {
                    startPath = Configuration.User.GetDefaultDocPath();
                }
                catch
                {
                    startPath = _lastUsedWindowsPath;
                }

            }

            // File filter built the same way as for export.
            string zFileName = "";
            string zFilter = "";
            StringBuilder filterString = new StringBuilder();
            msg = "Verifier Profile (*.twp)|*.twp";
            Localizator.Translate("DocumentManager.FileIO.Filter.twp", ref msg);
            msg = BasicFunctions.createWinFilterString(msg, "*.twp");
            filterString.AppendFormat("{0}{1}", filterString.Length > 0 ? "|" : "", msg);
            zFilter = filterString.ToString();

            DialogResult dialogResult = DialogResult.None;
            // Strict mode uses the library dialog and takes its first selected file. If none was
            // selected, zFileName stays empty and nothing is imported.
            if (VrfDataServerDllClient.IsStrictMode == true)
            {
                FileDialogSelf fileDialog = new FileDialogSelf(1);
                fileDialog.EnableWinSystem = true;
                fileDialog.RootDir = VrfDataServerDllClient.DataRootDirectory;
                fileDialog.DefaultDir = VrfDataServerDllClient.DataServerDefaultExportPath;

                try
                {
                    if (Configuration.User.LastDirectoryInputForWindowsFilesInFileDialogInGMPMode.Length > 0)
                    {
                        fileDialog.CurrentDir = Configuration.User.LastDirectoryInputForWindowsFilesInFileDialogInGMPMode;
                    }
                    else
                    {
                        fileDialog.CurrentDir = fileDialog.DefaultDir;
                    }
                }
                catch
                { }

                fileDialog.FileFilter = zFilter;
                fileDialog.GlobalFilters = "*.twp";
                dialogResult = fileDialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    if (fileDialog.SelectedFiles.Length > 0)
                    {
                        zFileName = fileDialog.SelectedFiles[0];
                    }
                    try
                    {
                        Configuration.User.LastDirectoryInputForWindowsFilesInFileDialogInGMPMode = Path.GetDirectoryName(zFileName);
                    }
                    catch
                    { }
                }
            }
            else
            {
                string infoMessage = "";
                bool hasAccess = BasicFunctions.CheckDataPathAccess(false, false, startPath, ref infoMessage);
                if (hasAccess == false)
                {
                    FlexibleMessagingBox.Show(infoMessage, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    startPath = ConfigUser.UserDesktopFolder;
                }
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.InitialDirectory = startPath;
                openDialog.Filter = zFilter;
                openDialog.FilterIndex = 0;
                openDialog.DefaultExt = "twp";
                openDialog.RestoreDirectory = false;
                openDialog.Multiselect = false;
                dialogResult = openDialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    zFileName = openDialog.FileName;
                    try
                    {
                        _lastUsedWindowsPath = Path.GetDirectoryName(zFileName);
                        Configuration.User.UserDocPath = _lastUsedWindowsPath;
                    }
                    catch
                    { }
                }
            }

            if (zFileName.Length > 0)
            {
                XmlDocument zxmlDocument = new XmlDocument();

                XmlNode profileNode = null;
                string profileName = string.Empty;
                try
                {
                    bool wasTampered = false;
                    string strOut = "";
                    // The file is read through VrfDataServerDllClient, which reports tampering
                    // through wasTampered. A tampered file, a document with no PROFILE, or a
                    // PROFILE with an empty or missing NAME all end in the invalid-format message.
                    VrfDataServerDllClient.ReadXmlDocumentFormFile(out zxmlDocument, out strOut, zFileName, ref wasTampered, false);
                    if (wasTampered)
                    {
                        throw new Exception("File is illegally modified!");
                    }
                    // Accepts two layouts: a PROFILE child of the root, as buttonSaveAs_Click
                    // writes it, or a file whose root element is itself PROFILE.
                    profileNode = zxmlDocument.DocumentElement.SelectSingleNode("PROFILE");
                    if (profileNode == null && zxmlDocument.DocumentElement.Name.CompareTo("PROFILE") == 0)
                    {
                        profileNode = zxmlDocument.DocumentElement;
                    }
                    if (profileNode == null)
                    {
                        throw new Exception("Profile is not valid");
                    }
                    profileName = profileNode.Attributes["NAME"].Value;
                    if (profileName.Length == 0)
                    {
                        throw new Exception("Profile is not valid");
                    }
                }
                catch (Exception exceptionImport)
                {
                    string error = BasicFunctions.GetExeptionMsg(exceptionImport.Message);
                    string msgInvalidProfileFormat = "The profile format is invalid.";
                    msgInvalidProfileFormat = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.InvalidProfileFormat", msgInvalidProfileFormat, "\n" + error);
                    FlexibleMessagingBox.Show(msgInvalidProfileFormat, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (profileName.Length > 0)
                {
                    // Duplicate names are compared in encoded form, and the name is decoded only
                    // for the question shown to the user. Confirming removes the existing profile;
                    // cancelling abandons the import.
                    foreach (XmlNode pNode in profiles.SelectNodes("PROFILE"))
                    {
                        if (pNode.Attributes["NAME"].Value.CompareTo(profileName) == 0)
                        {
                            string msgAlreadyExists = "already exists.\r\n Do you want to rewrite it?";
                            msgAlreadyExists = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileAlreadyExists", msgAlreadyExists, string.Empty);
                            try
                            {
                                profileName = Base64ToUtf8(profileName);
                            }
                            catch
                            { }
                            DialogResult dr = FlexibleMessagingBox.Show(profileName + " " + msgAlreadyExists, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (dr == DialogResult.OK)
                            {
                                profiles.RemoveChild(pNode);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    // ImportNode copies the node into _config. The copy is appended and marked
                    // with the Base64 of the source path in IMPORTFILENAME.
                    XmlNode newProfile = _config.ImportNode(profileNode, true);
                    profiles.AppendChild(newProfile);

                    try
                    {
                        SettingFile.EditAttribute(_config, newProfile, "IMPORTFILENAME", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(zFileName)));
                    }
                    catch
                    {}

                    Reload();
                    // profileNode still belongs to the file's document, but SetSeletcedListItem
                    // matches by NAME value, so it finds the item of the imported copy.
                    SetSeletcedListItem(profileNode);

                    _profilesChanged = true;
                }
            }
        }

        private void listProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event. Only a new selection updates
            // panelRight.Tag, so the last shown node stays the target of Delete and Save as.
            if (_ignoreEvent == true)
            {
                return;
            }

            if (listProfiles.SelectedItems.Count > 0)
            {
                // _slectionStarted keeps the TextChanged handlers from writing the node's own
                // values back as edits.
                _slectionStarted = true;
                panelRight.Tag = listProfiles.SelectedItems[0].Tag;
                RefreshSelectedProfile((XmlNode)panelRight.Tag);
                _slectionStarted = false;
            }
        }

        private void textBoxProfileName_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreEvent == true)
            {
                return;
            }
            if (_slectionStarted == true)
            {
                return;
            }

            XmlNode profiles = null;
            XmlNode selectedNode = null;
            try
            {
                profiles = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
                selectedNode = (XmlNode)panelRight.Tag;

            }
            catch
            { }

            // A rename is refused when another PROFILE, other than the selected one, already has
            // the same encoded name. The text box is then reset to the stored name.
            bool nameAlreadyIs = false;
            string newName = textBoxProfileName.Text.Trim();
            string newNameBase64 = Utf8ToBase64(newName);
            if (profiles != null)
            {
                foreach (XmlNode pNode in profiles.SelectNodes("PROFILE"))
                {
                    if (pNode != (XmlNode)panelRight.Tag)
                    {
                        if (newNameBase64.CompareTo(pNode.Attributes["NAME"].Value) == 0)
                        {
                            nameAlreadyIs = true;
                            break;
                        }
                    }
                }
            }

            if (nameAlreadyIs)
            {
                string msgAlreadyExists = "already exists.\r\n Rename is not possible";
                msgAlreadyExists = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileAlreadyExistsCanNotRename", msgAlreadyExists, string.Empty);
                FlexibleMessagingBox.Show(newName + " " + msgAlreadyExists, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (selectedNode != null)
                {
                    textBoxProfileName.Text = Base64ToUtf8(selectedNode.Attributes["NAME"].Value);
                }
                return;
            }

            if (selectedNode != null)
            {
                // Each keystroke renames the node at once. If the old encoded name was the active
                // one, ACTIVE follows it: renaming the active profile Test to Test2 changes ACTIVE
                // from VGVzdA== to VGVzdDI=.
                string oldNameBase64 = selectedNode.Attributes["NAME"].Value;
                selectedNode.Attributes["NAME"].Value = Utf8ToBase64(textBoxProfileName.Text.Trim());
                if (profiles != null && profiles.Attributes["ACTIVE"] != null && oldNameBase64.Length > 0 && profiles.Attributes["ACTIVE"].Value.CompareTo(oldNameBase64) == 0)
                {
                    profiles.Attributes["ACTIVE"].Value = selectedNode.Attributes["NAME"].Value;
                }
                // Reload rebuilds the list under the new name and disables Delete and Save as. The
                // node is reselected under _ignoreEvent so SelectedIndexChanged does not refill
                // the text boxes while the user types. The two buttons are then re-enabled to
                // match the name box.
                Reload();
                _ignoreEvent = true;
                SetSeletcedListItem(selectedNode);
                _ignoreEvent = false;
                buttonDelete.Enabled = textBoxProfileName.Enabled;
                buttonSaveAs.Enabled = textBoxProfileName.Enabled;
                _profilesChanged = true;
            }
        }

        private void textBoxProfileDiscription_TextChanged(object sender, EventArgs e)
        {
            if (_ignoreEvent == true)
            {
                return;
            }
            if (_slectionStarted == true)
            {
                return;
            }
            // Writes the trimmed description, Base64-encoded, straight into the selected node on
            // every change. With no selected node or no DESCRIPTION attribute, the exception is
            // swallowed and nothing is marked as changed.
            try
            {
                XmlNode selectedNode = (XmlNode)panelRight.Tag;
                selectedNode.Attributes["DESCRIPTION"].Value = Utf8ToBase64(textBoxProfileDiscription.Text.Trim());
                _profilesChanged = true;
            }
            catch
            { }
        }

        private void Reload()
        {
            // Re-applies translations to the form and the column header on every rebuild.
            Localizator.Translate(this);
            string translated = "Profile name";
            Localizator.Translate("SymbolResult.Text.ProfileName", ref translated);
            columnHeaderProfilename.Text = translated;

            // Delete and Save as stay disabled until a selection calls RefreshSelectedProfile.
            listProfiles.Items.Clear();
            buttonSaveAs.Enabled = false;
            buttonDelete.Enabled = false;

            _ignoreEvent = true;
            // Without CONFIGPROFILES nothing is listed. A missing PROFILES element is created
            // together with an empty ACTIVE and an ENCODE of Utf8, so later code finds both
            // attributes.
            XmlNode root = _config.DocumentElement["CONFIGPROFILES"];
            if (root != null)
            {
                XmlNode profiles = root["PROFILES"];
                if (profiles == null)
                {
                    profiles = SettingFile.InsertNode(_config, root, "PROFILES");
                }
                if (profiles != null)
                {
                    if (profiles.Attributes["ACTIVE"] == null)
                    {
                        SettingFile.EditAttribute(_config, profiles, "ACTIVE", "");
                    }
                    if (profiles.Attributes["ENCODE"] == null)
                    {
                        SettingFile.EditAttribute(_config, profiles, "ENCODE", "Utf8");
                    }

                    string activeStartProfileName = "";
                    try
                    {
                        // An ACTIVE value that cannot be decoded gives an empty name, which
                        // matches no profile.
                        activeStartProfileName = Base64ToUtf8(profiles.Attributes["ACTIVE"].Value);
                    }
                    catch
                    { }

                    bool isHigherSoft = false;

                    listProfiles.View = System.Windows.Forms.View.Details;

                    string czProfileName = "";
                    string czProfileDiscription = "";
                    string czVersionRead = "";

                    ListViewItem startItem = null;
                    ListViewItem nextItem = null;
                    foreach (XmlNode pNode in profiles.SelectNodes("PROFILE"))
                    {
                        try
                        {
                            czProfileName = Base64ToUtf8(pNode.Attributes["NAME"].Value);
                        }
                        catch
                        {
                            czProfileName = "";
                        }
                        // The list text and version come from ReadProfileInfo, and its result
                        // decides visibility and colour. When it returns true and the user cannot
                        // manage, the profile is left out and ACTIVE is cleared if it was the
                        // active one. Otherwise the active profile is checked in black, and the
                        // others are blue when the result is true and black when it is false.
                        isHigherSoft = BasicFunctions.ReadProfileInfo(pNode, ref czProfileDiscription, ref czVersionRead);

                        if (isHigherSoft == true && this._canManage == false)
                        {
                            if (activeStartProfileName.CompareTo(czProfileName) == 0)
                            {
                                activeStartProfileName = "";
                                try
                                {
                                    profiles.Attributes["ACTIVE"].Value = "";
                                }
                                catch
                                { }
                            }
                        }
                        else
                        {
                            nextItem = new ListViewItem();
                            nextItem.SubItems[0].Text = czProfileDiscription;
                            nextItem.Tag = pNode;
                            if (activeStartProfileName.Length > 0 && activeStartProfileName.CompareTo(czProfileName) == 0)
                            {
                                nextItem.ForeColor = System.Drawing.Color.Black;
                                nextItem.Checked = true;
                                startItem = nextItem;
                            }
                            else
                            {
                                if (isHigherSoft == true)
                                {
                                    nextItem.ForeColor = System.Drawing.Color.Blue;
                                }
                                else
                                {
                                    nextItem.ForeColor = System.Drawing.Color.Black;
                                }

                                nextItem.Checked = false;
                            }
                            listProfiles.Items.Add(nextItem);
                        }
                    }
                    // Sorts with the shared sorter and scrolls the active item into view.
                    listProfiles.ListViewItemSorter = lvwColumnSorter;
                    listProfiles.Sort();

                    if (startItem != null)
                    {
                        startItem.EnsureVisible();
                    }
                }

            }
            _ignoreEvent = false;

            // An ERROR attribute on CONFIGPROFILES above zero, such as 1, shows the corrupt-file
            // message with the name from NetworkClient.GetBadXmlFileName. The attribute is then
            // removed so the message appears once. A value of 0 shows nothing, and a missing or
            // non-numeric value throws into the empty catch.
            if (root != null)
            {
                int errorValue = -1;
                try
                {
                    errorValue = int.Parse(root.Attributes["ERROR"].Value);
                    if (errorValue > 0)
                    {
                        string msgWrongProfileFile = "The file of saved profiles is corrupt and can not be handled. It will be saved as:";
                        msgWrongProfileFile = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfilFileCorrupt", msgWrongProfileFile, "\n" + NetworkClient.GetBadXmlFileName());
                        FlexibleMessagingBox.Show(msgWrongProfileFile, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        root.Attributes.Remove(root.Attributes["ERROR"]);
                    }

                }
                catch
                { }
            }
        }

        private void RefreshSelectedProfile(XmlNode pNode)
        {
            bool isHigherSoft = false;
            string czProfileName = "";
            string czProfileDiscription = "";
            // A null node blanks the right panel, clears panelRight.Tag and locks both text boxes.
            if (pNode == null)
            {
                textBoxProfileName.Text = "";
                textBoxProfileDiscription.Text = "";
                labelProfileInfo.Text = "";
                panelRight.Tag = null;

                textBoxProfileName.Enabled = false;
                textBoxProfileDiscription.Enabled = false;
            }
            else
            {
                // Profiles for which ReadProfileInfo returns true are shown read-only on an ivory
                // background; the others are editable only when _canManage is set.
                isHigherSoft = BasicFunctions.ReadProfileInfo(pNode, ref czProfileName, ref czProfileDiscription);

                textBoxProfileName.Text = czProfileName;
                textBoxProfileDiscription.Text = czProfileDiscription;
                if (isHigherSoft == true)
                {
                    textBoxProfileName.BackColor = System.Drawing.Color.Ivory;
                    textBoxProfileName.Enabled = false;
                    textBoxProfileDiscription.BackColor = System.Drawing.Color.Ivory;
                    textBoxProfileDiscription.Enabled = false;

                }
                else
                {
                    textBoxProfileName.BackColor = System.Drawing.SystemColors.Window;
                    textBoxProfileName.Enabled = this._canManage;
                    textBoxProfileDiscription.BackColor = System.Drawing.SystemColors.Window;
                    textBoxProfileDiscription.Enabled = this._canManage;
                }
                try
                {
                    string czAuthorName = Base64ToUtf8(pNode.Attributes["AUTHOR"].Value);
                    DateTime datetime = DateTime.Now;

                    // DATETIME is parsed first with BasicFunctions.DefaultCulture, as
                    // buttonSave_Click writes it, then with the en-gb culture. If both fail, the
                    // label shows the current time, the value datetime started with. A missing
                    // AUTHOR attribute skips the whole info label update.
                    bool convertionSuccessful = false;
                    try
                    {
                        datetime = DateTime.Parse(pNode.Attributes["DATETIME"].Value, BasicFunctions.DefaultCulture);
                        convertionSuccessful = true;
                    }
                    catch
                    { }

                    if (convertionSuccessful == false)
                    {
                        try
                        {                            
                            datetime = DateTime.Parse(pNode.Attributes["DATETIME"].Value, new System.Globalization.CultureInfo("en-gb"));
                            convertionSuccessful = true;
                        }
                        catch
                        { }
                    }

                    string authorTranslated = "Author";
                    Localizator.Translate("SymbolResult.Text.Author", ref authorTranslated);
                    labelProfileInfo.Text = authorTranslated + ": " + czAuthorName;

                    labelProfileInfo.Text += "\r\n";

                    authorTranslated = "Generated on";
                    Localizator.Translate("SymbolResult.Text.GeneratedOn", ref authorTranslated);
                    labelProfileInfo.Text += authorTranslated + ": " + DateTimeFormatHelper.FormatDateAndTime(datetime);
                }
                catch { }
            }

            // Delete and Save as need a selected profile that is not read-only, and management
            // rights.
            buttonDelete.Enabled = (pNode != null && isHigherSoft == false && this._canManage);
            buttonSaveAs.Enabled = (pNode != null && isHigherSoft == false && this._canManage);
        }

        /// <summary>
        /// Matches by NAME attribute value rather than by node reference, so it works with the new
        /// items after Reload and with nodes from another document. MultiSelect is off, so
        /// selecting the first match deselects the others. If nothing matched, SelectedItems[0]
        /// throws and the scroll is skipped.
        /// </summary>
        private void SetSeletcedListItem(XmlNode pNode)
        {
            XmlNode pProfile = null;
            for (int i = 0; i < listProfiles.Items.Count; i++)
            {
                pProfile = (XmlNode)listProfiles.Items[i].Tag;
                if (pProfile != null && pProfile.Attributes["NAME"].Value.CompareTo(pNode.Attributes["NAME"].Value) == 0)
                {
                    listProfiles.Items[i].Selected = true;
                    break;
                }
            }
            try
            {
                listProfiles.EnsureVisible(listProfiles.SelectedItems[0].Index);
            }
            catch
            { }
        }

        /// <summary>
        /// Encodes text as Base64 of its UTF-8 bytes, the form used for NAME, AUTHOR, DESCRIPTION
        /// and ACTIVE; for example, Test becomes VGVzdA==. A null input makes GetBytes throw, and
        /// an empty string is returned instead.
        /// </summary>
        private string Utf8ToBase64(string utf8string)
        {
            string base64 = "";
            try
            {
                base64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(utf8string));
            }
            catch
            { }
            return base64;
        }

        /// <summary>
        /// Reverses Utf8ToBase64. Input that is null or not valid Base64 returns an empty string,
        /// which callers treat as no name.
        /// </summary>
        static public string Base64ToUtf8(string base64string)
        {
            string utf8str = "";
            try
            {
                utf8str = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64string));
            }
            catch
            { }
            return utf8str;
        }

        /// <summary>
        /// Returns true when the limit is reached or passed. It counts list items, so profiles
        /// Reload left out of the list are not counted. With the cube limit of 80, 79 listed
        /// profiles still allow one more.
        /// </summary>
        private bool CheckMaxCountsOfProfiles()
        {
            if (listProfiles.Items.Count >= this._maxProfiles)
            {
                return true;
            }
            return false;
        }

        private void buttonDeleteAll_Click(object sender, EventArgs e)
        {
            string msg = "Do you really want to delete all the profiles?";
            msg = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ProfileDeleteAll", msg, string.Empty);
            DialogResult dr = FlexibleMessagingBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.OK)
            {
                XmlNode profiles = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];
                if (profiles == null)
                {
                    return;
                }
                bool isDefaultProfile = false;
                int def;
                // The matches are copied into a list first, so nodes can be removed from PROFILES
                // while looping over the copy.
                List<XmlNode> profileNodes = new List<XmlNode>();
                foreach (XmlNode node in profiles.SelectNodes("PROFILE"))
                {
                    profileNodes.Add(node);
                }
                foreach (XmlNode pNode in profileNodes)
                {
                    // A profile whose DEFAULT parses to 1 or more is kept. A DEFAULT of 0, a
                    // non-numeric value or no DEFAULT attribute lets it be removed.
                    isDefaultProfile = false;
                    try
                    {
                        def = int.Parse(pNode.Attributes["DEFAULT"].Value);
                        isDefaultProfile = def >= 1;
                    }
                    catch
                    { }
                    if (isDefaultProfile == false)
                    {
                        profiles.RemoveChild(pNode);
                        try
                        {
                            // If the removed profile was the active one, ACTIVE is cleared and the
                            // right panel blanked.
                            if (profiles.Attributes["ACTIVE"].Value.CompareTo(pNode.Attributes["NAME"].Value) == 0)
                            {
                                profiles.Attributes["ACTIVE"].Value = string.Empty;
                                RefreshSelectedProfile(null);
                            }
                        }
                        catch
                        { }
                    }
                }
                Reload();
                _profilesChanged = true;
            }
        }

        private void listProfiles_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (_ignoreEvent == true)
            {
                return;
            }
            // The list stays disabled while the change is handled.
            listProfiles.Enabled = false;
            XmlNode profiles = null;
            try
            {
                // Checking or unchecking an item also selects it and shows its details.
                if (e.Item.Selected == false)
				{
					e.Item.Selected = true;
				}
				RefreshSelectedProfile((XmlNode)e.Item.Tag);

				profiles = _config.DocumentElement["CONFIGPROFILES"]["PROFILES"];

				// Checking makes the item's profile active by copying its encoded NAME into
				// ACTIVE. Unchecking clears ACTIVE, except that a user without management rights
				// may not leave nothing checked: the item is checked again and the handler
				// returns.
				if (e.Item.Checked)
				{
					profiles.Attributes["ACTIVE"].Value = ((XmlNode)e.Item.Tag).Attributes["NAME"].Value;
				}
				else
				{
					if (_canManage == false && listProfiles.CheckedItems.Count == 0)
					{
						e.Item.Checked = true;
						return;
					}
					profiles.Attributes["ACTIVE"].Value = "";
				}

				// Keeps at most one item checked. Every other checked item is unchecked under
				// _ignoreEvent so those changes don't re-enter this handler, and colours then
				// follow the same rule as in Reload.
				_ignoreEvent = true;
				bool isHigherSoft = false;
				string czProfileName = "";
				string czProfileDiscription = "";
				for (int i = 0; i < listProfiles.Items.Count; i++)
				{
					if ((listProfiles.Items[i] != e.Item) && listProfiles.Items[i].Checked)
					{
						listProfiles.Items[i].Checked = false;
					}
					if (listProfiles.Items[i].Checked)
					{
						listProfiles.Items[i].ForeColor = System.Drawing.Color.Black;
					}
					else
					{
						try
						{
							isHigherSoft = BasicFunctions.ReadProfileInfo((XmlNode)listProfiles.Items[i].Tag, ref czProfileName, ref czProfileDiscription);
						}
						catch
						{ }

						if (isHigherSoft)
						{
							listProfiles.Items[i].ForeColor = System.Drawing.Color.Blue;
						}
						else
						{
							listProfiles.Items[i].ForeColor = System.Drawing.Color.Black;
						}
					}
				}
				_ignoreEvent = false;
            }
            catch
            { }
            listProfiles.Enabled = true;
        }

        // Implements the manual sorting of items by columns.
        private void listProfiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    // Ascending becomes Descending and the other way round. The order is kept in
                    // the shared sorter, so it also applies to later dialogs.
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
                // Perform the sort with these new sort options.
                this.listProfiles.Sort();
            }
        }

        private void buttonSaveAllProfiles_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
