/*
 * Shows a connected verification device inside a document window and hosts its login panel. The
 * header holds the order number, the profile and a user summary. The body shows either a device
 * info panel or, for 2D devices, a live and scan image control, plus one of two message lists.
 * Load subscribes to the owner document, its device document and the child controls; Dispose
 * removes the same handlers, so OwnerDocument and its DeviceDocument must be set before Load runs.
 * Device events update cached strings such as _orderNumberString, _userName and _usreType and then
 * call Reload. Image-control clicks go back to the device through MorpheusDeviceDocument requests,
 * and StartMeasurement builds a ROI document with GetScanAndROIInfo for ProcessScan. A refreshed
 * user list is stored in _config and opens the login panel, whose button sends a
 * REQUESTUSERCONNECTION request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.IO.Report;
using System.Drawing;
using Verifier.Device;
using Verifier.Network.Morpheus;
using System.Threading;
using System.IO;
using Ixberel.VrfDataServerClient;

namespace Verifier.Controls
{
    public class MorpheusDeviceView : ViewBase, IView
    {
        #region private members

        private IContainer components;
        /// <summary>
        /// Kept as an int rather than the enum so it can be compared with UserType.None in
        /// ReloadUserName and checked for values below -2 in UserInfoChanged. It starts as unknown
        /// and is overwritten from the document on every user refresh.
        /// </summary>
        private int _usreType = (int)Verifier.Device.UserType.UnknownUser;
        /// <summary>
        /// Profile name from a string config event, kept after its "&lt;Profile&gt;" prefix is cut
        /// off.
        /// </summary>
        private string _profileString = "";
        /// <summary>
        /// Order number with line feeds already turned into CRLF, written by both config handlers
        /// and shown by Reload. An empty string makes Reload clear the box and take it out of the
        /// tab order.
        /// </summary>
        private string _orderNumberString = "";
        private string _userName = "";
        /// <summary>
        /// Last name typed into the free-text user box. showLoginDialog puts it back into the box
        /// when the list is too long for the combo box.
        /// </summary>
        public string _userNameLastInput = "";
        /// <summary>
        /// Last name chosen in the combo box. showLoginDialog preselects it when no user is active
        /// and the name is still in the refreshed list.
        /// </summary>
        private string _lastSelectedUserName = "";
        /// <summary>
        /// Path of the temp file that carries the last live exposure time from
        /// LiveExposureModeChange to setLiveImageExposureTime. It is built once, when the view is
        /// created.
        /// </summary>
        private string _liveExposureTempFileName = BasicFunctions.GetTempPath_TW32Working() + "_liveExp.dat";

        /// <summary>
        /// Holds the same users as the combo box but in XML order, while the combo box is sorted.
        /// Lookups must therefore go by name, as UserNameEncoding does. It is refilled by
        /// showLoginDialog and dropped in Dispose.
        /// </summary>
        private List<Verifier.Device.User>  _userList;
        /// <summary>
        /// The user the device reports as logged in, or null. Logging in under any other name makes
        /// buttonLoginInPanel_Click send a logout first.
        /// </summary>
        private Verifier.Device.User        _activeUser;
        /// <summary>
        /// Set from each device info event; together with _useInternFunction it selects the product
        /// message list over the log list.
        /// </summary>
        private bool                        _isProductionMode;
        /// <summary>
        /// Set by Reload from the user's permissions; only production devices used by such users
        /// get the product message list.
        /// </summary>
        private bool                        _useInternFunction;
        /// <summary>
        /// Decided once in Load from the serial number. It selects the live image layout or the
        /// info panel layout in Load, hideLoginDialog, Paint and the message list placement.
        /// </summary>
        private bool                        _is2DDevice;
        /// <summary>
        /// True only after status 256. Until then every status text is also written on the image; a
        /// connection change or status 2 clears it again.
        /// </summary>
        private bool                        _isDeviceReady;
        /// <summary>
        /// Set by outside code when the device scan key started the measurement. It changes how
        /// GetScanAndROIInfo copies the scan and the ROI, and what the status file records;
        /// StartMeasurement resets it after ProcessScan.
        /// </summary>
        public  bool                        IsMeasureTriggerdByCubeScanKey;
        /// <summary>
        /// User list XML from the last UserListRefreshed event, also exposed as UserConfig.
        /// showLoginDialog reads USERLIST and ACTIVEUSER from it.
        /// </summary>
        private XmlDocument _config;

        private System.Windows.Forms.Label labelCaption;
        private DeviceLiveImageControl deviceLiveImageControl;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.Button buttonLogout;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelOrderNumber;
        private System.Windows.Forms.TextBox textBoxProfile;
        private System.Windows.Forms.TextBox textBoxOrderNumber;
        private System.Windows.Forms.Label labelProfileselect;
        private System.Windows.Forms.Button buttonDeviceInfoShowHide;
        private DeviceInfoControl deviceInfoControl;
        private System.Windows.Forms.Button buttonDeviceMsgsShowHide;
        private LogListControl loglist;
        private ListView listViewProductMessage;
        private ColumnHeader columnHeaderMsgText;
        private ColumnHeader columnHeaderMsgTime;
        private Label labelDevSummary;
        private Panel panelLogin;
        private Label labelPassword;
        private Label labelUserName;
        private TextBox textBoxPassword;
        private Button buttonShowDevInfo;
        private Button buttonLoginInPanel;
        private ComboBox comboBoxUserName;

        #endregion
        private TextBox textBoxUserName;
        private Label textActiveUser;
        private Label labelActiveUser;
        /// <summary>
        /// The single Active Directory settings dialog. It is created on the first logout click and
        /// set back to null when it closes, so the next click builds a new one.
        /// </summary>
        private Verifier.Device.ShowActiveDirectorySetting _activeDirSettingDlg;
        /// <summary>
        /// Above this count the login panel takes a typed name instead of the combo box; for
        /// example, 11 users give the text box and 10 keep the list.
        /// </summary>
        private static readonly int CNTOFUSERWITHCOMBOBOX = 10;

        #region constructor / destructor

        /// <summary>
        /// Removes all handlers from the document and child controls so the disposed view no longer
        /// gets device events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is always created by InitializeComponent, so in practice the unhooking
            // runs whenever Dispose is called with disposing true.
            if (disposing && (components != null))
            {
                if (OwnerDocument != null)
                {
                    OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
                    OwnerDocument.StateModified -= new DocumentEventHandler(OwnerDocument_StateModified);
                    OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);

                    // The device document is reached through the owner, so its handlers must be
                    // removed before OwnerDocument is cleared below.
                    if (OwnerDocument.DeviceDocument != null)
                    {
                        OwnerDocument.DeviceDocument.DeviceConnectionControl -= DeviceDocument_DeviceConnectionControl;
                        OwnerDocument.DeviceDocument.DeviceLoginAck -= new DeviceEventHandler(DeviceDocument_DeviceLoginAck);
                        OwnerDocument.DeviceDocument.LogReceived -= new ReportEventHandler(DeviceDocument_LogReceived);
                        OwnerDocument.DeviceDocument.ErrorReceived -= new ReportEventHandler(DeviceDocument_ErrorReceived);
                        OwnerDocument.DeviceDocument.DeviceVersionChanged -= new DeviceEventHandler(DeviceDocument_DeviceVersionChanged);
                        OwnerDocument.DeviceDocument.StatusReceived -= new ReportEventHandler(DeviceDocument_StatusReceived);
                        OwnerDocument.DeviceDocument.DeviceInfoChanged -= new DeviceEventHandler(DeviceDocument_DeviceInfoChanged);
                        OwnerDocument.DeviceDocument.UserInfoChanged -= new DeviceEventHandler(DeviceDocument_UserInfoChanged);
                        OwnerDocument.DeviceDocument.UserListRefreshed -= new DeviceEventHandler(DeviceDocument_UserListRefreshed);
                        OwnerDocument.DeviceDocument.StartLiveScanAckReceived -= new DeviceEventHandler(DeviceDocument_StartLiveScanAckReceived);
                        OwnerDocument.DeviceDocument.StopLiveScanAckReceived -= new DeviceEventHandler(DeviceDocument_StopLiveScanAckReceived);
                        OwnerDocument.DeviceDocument.LiveScanReceived -= new DeviceEventHandler(DeviceDocument_LiveScanReceived);
                        OwnerDocument.DeviceDocument.ScanResultReceived -= new DeviceEventHandler(DeviceDocument_ScanResultReceived);
                        OwnerDocument.DeviceDocument.ConfigChanged -= new DeviceEventHandler(DeviceDocument_ConfigChanged);
                        OwnerDocument.DeviceDocument.ConfigDeviceChanged -= new DeviceEventHandler(DeviceDocument_ConfigDeviceChanged);
                        OwnerDocument.DeviceDocument.ConfigPreferencesChanged -= new DeviceEventHandler(DeviceDocument_ConfigPreferencesChanged);
                        OwnerDocument.DeviceDocument.ConfigCocoonChanged -= new DeviceEventHandler(DeviceDocument_ConfigCocoonChanged);
                    }

                    // Clearing the owner after unhooking makes Reload return early if it runs
                    // again during teardown.
                    OwnerDocument = null;
                }

                // These mirror the child-control subscriptions made in Load; a handler added there
                // but not removed here would keep this view reachable from the child control.
                deviceLiveImageControl.StartLiveImageClicked      -= new EventHandler(deviceLiveImageControl_StartLiveImageClicked);
                deviceLiveImageControl.StopLiveImageClicked       -= new EventHandler(deviceLiveImageControl_StopLiveImageClicked);
                deviceLiveImageControl.ScanClicked                -= new DeviceEventHandler(deviceLiveImageControl_ScanClicked);
                deviceLiveImageControl.ProcessScanClicked         -= new EventHandler(deviceLiveImageControl_ProcessScanClicked);
                deviceLiveImageControl.LiveModeChange             -= new EventHandler(deviceLiveImageControl_LiveModeChange);
                deviceLiveImageControl.RotateImageClicked         -= new DeviceEventHandler(deviceLiveImageControl_RotateImageClicked);
                deviceLiveImageControl.LiveExposureModeChange     -= new DeviceEventHandler(deviceLiveImageControl_LiveExposureModeChange);

                deviceInfoControl.CloseButtonClicked              -= new EventHandler(deviceInfoControl_CloseButtonClicked);

                loglist.MessagesCleared                           -= new ReportActionEventHandler(loglist_MessagesCleared);
                loglist.CloseButtonClicked                        -= new EventHandler(loglist_CloseButtonClicked);

                if (components != null)
                {
                    components.Dispose();
                }
                // The list is cleared and dropped; UserNameEncoding must not be read after this
                // point.
                if (_userList != null)
                {
                    _userList.Clear();
                }
                _userList = null;
            }
            base.Dispose(disposing);
        }
        #endregion


        #region new public implementation

        #region DesignercodeDoNotModify


        /// <summary>
        /// Builds the child controls at their design-time sizes. The login panel, both header
        /// login/logout buttons, the product list and the user name text box start hidden and are
        /// shown later by Load, Reload and the login panel code. Both this control's SizeChanged
        /// and textBoxProfile's SizeChanged go to MorpheusDeviceView_SizeChanged.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.labelCaption = new System.Windows.Forms.Label();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.buttonLogout = new System.Windows.Forms.Button();
            this.deviceLiveImageControl = new Verifier.Controls.DeviceLiveImageControl();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelDevSummary = new System.Windows.Forms.Label();
            this.buttonDeviceMsgsShowHide = new System.Windows.Forms.Button();
            this.buttonDeviceInfoShowHide = new System.Windows.Forms.Button();
            this.textBoxOrderNumber = new System.Windows.Forms.TextBox();
            this.textBoxProfile = new System.Windows.Forms.TextBox();
            this.labelProfileselect = new System.Windows.Forms.Label();
            this.labelOrderNumber = new System.Windows.Forms.Label();
            this.deviceInfoControl = new Verifier.Controls.DeviceInfoControl();
            this.loglist = new Ixberel.IO.Report.LogListControl();
            this.listViewProductMessage = new System.Windows.Forms.ListView();
            this.columnHeaderMsgText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMsgTime = new System.Windows.Forms.ColumnHeader();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.textActiveUser = new System.Windows.Forms.Label();
            this.labelActiveUser = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonShowDevInfo = new System.Windows.Forms.Button();
            this.buttonLoginInPanel = new System.Windows.Forms.Button();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.comboBoxUserName = new System.Windows.Forms.ComboBox();
            this.panelHeader.SuspendLayout();
            this.panelLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelCaption.Location = new System.Drawing.Point(3, 3);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(917, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(373, 42);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(79, 25);
            this.buttonLogin.TabIndex = 16;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Visible = false;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // buttonLogout
            // 
            this.buttonLogout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogout.Location = new System.Drawing.Point(329, 40);
            this.buttonLogout.Name = "buttonLogout";
            this.buttonLogout.Size = new System.Drawing.Size(180, 45);
            this.buttonLogout.TabIndex = 18;
            this.buttonLogout.Text = "Logout";
            this.buttonLogout.UseVisualStyleBackColor = true;
            this.buttonLogout.Visible = false;
            this.buttonLogout.Click += new System.EventHandler(this.buttonLogout_Click);
            // 
            // deviceLiveImageControl
            // 
            this.deviceLiveImageControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceLiveImageControl.Location = new System.Drawing.Point(387, 131);
            this.deviceLiveImageControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deviceLiveImageControl.MinimumSize = new System.Drawing.Size(337, 190);
            this.deviceLiveImageControl.Name = "deviceLiveImageControl";
            this.deviceLiveImageControl.Size = new System.Drawing.Size(532, 542);
            this.deviceLiveImageControl.TabIndex = 2;
            // 
            // panelHeader
            // 
            this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelHeader.Controls.Add(this.labelDevSummary);
            this.panelHeader.Controls.Add(this.buttonDeviceMsgsShowHide);
            this.panelHeader.Controls.Add(this.buttonLogout);
            this.panelHeader.Controls.Add(this.buttonDeviceInfoShowHide);
            this.panelHeader.Controls.Add(this.textBoxOrderNumber);
            this.panelHeader.Controls.Add(this.textBoxProfile);
            this.panelHeader.Controls.Add(this.labelProfileselect);
            this.panelHeader.Controls.Add(this.labelOrderNumber);
            this.panelHeader.Controls.Add(this.buttonLogin);
            this.panelHeader.Location = new System.Drawing.Point(3, 32);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(916, 95);
            this.panelHeader.TabIndex = 19;
            // 
            // labelDevSummary
            // 
            this.labelDevSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDevSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevSummary.ForeColor = System.Drawing.Color.Blue;
            this.labelDevSummary.Location = new System.Drawing.Point(3, 40);
            this.labelDevSummary.Name = "labelDevSummary";
            this.labelDevSummary.Size = new System.Drawing.Size(320, 45);
            this.labelDevSummary.TabIndex = 21;
            this.labelDevSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonDeviceMsgsShowHide
            // 
            this.buttonDeviceMsgsShowHide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeviceMsgsShowHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeviceMsgsShowHide.Location = new System.Drawing.Point(729, 40);
            this.buttonDeviceMsgsShowHide.Name = "buttonDeviceMsgsShowHide";
            this.buttonDeviceMsgsShowHide.Size = new System.Drawing.Size(180, 45);
            this.buttonDeviceMsgsShowHide.TabIndex = 20;
            this.buttonDeviceMsgsShowHide.Text = "Show device messages";
            this.buttonDeviceMsgsShowHide.UseVisualStyleBackColor = true;
            this.buttonDeviceMsgsShowHide.Click += new System.EventHandler(this.buttonDeviceMsgsShowHide_Click);
            // 
            // buttonDeviceInfoShowHide
            // 
            this.buttonDeviceInfoShowHide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeviceInfoShowHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeviceInfoShowHide.Location = new System.Drawing.Point(529, 40);
            this.buttonDeviceInfoShowHide.Name = "buttonDeviceInfoShowHide";
            this.buttonDeviceInfoShowHide.Size = new System.Drawing.Size(180, 45);
            this.buttonDeviceInfoShowHide.TabIndex = 19;
            this.buttonDeviceInfoShowHide.Text = "Show device info";
            this.buttonDeviceInfoShowHide.UseVisualStyleBackColor = true;
            this.buttonDeviceInfoShowHide.Visible = false;
            this.buttonDeviceInfoShowHide.Click += new System.EventHandler(this.buttonDeviceInfoShowHide_Click);
            // 
            // textBoxOrderNumber
            // 
            this.textBoxOrderNumber.BackColor = System.Drawing.Color.Beige;
            this.textBoxOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOrderNumber.ForeColor = System.Drawing.Color.Blue;
            this.textBoxOrderNumber.Location = new System.Drawing.Point(191, 5);
            this.textBoxOrderNumber.Name = "textBoxOrderNumber";
            this.textBoxOrderNumber.ReadOnly = true;
            this.textBoxOrderNumber.Size = new System.Drawing.Size(291, 26);
            this.textBoxOrderNumber.TabIndex = 2;
            this.textBoxOrderNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOrderNumber_KeyDown);
            this.textBoxOrderNumber.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxOrderNumber_MouseClick);
            // 
            // textBoxProfile
            // 
            this.textBoxProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProfile.BackColor = System.Drawing.Color.Beige;
            this.textBoxProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxProfile.ForeColor = System.Drawing.Color.Blue;
            this.textBoxProfile.Location = new System.Drawing.Point(600, 5);
            this.textBoxProfile.Name = "textBoxProfile";
            this.textBoxProfile.ReadOnly = true;
            this.textBoxProfile.Size = new System.Drawing.Size(309, 26);
            this.textBoxProfile.TabIndex = 3;
            this.textBoxProfile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxProfile_KeyDown);
            this.textBoxProfile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxProfile_MouseClick);
            this.textBoxProfile.SizeChanged += new System.EventHandler(this.MorpheusDeviceView_SizeChanged);
            // 
            // labelProfileselect
            // 
            this.labelProfileselect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProfileselect.Location = new System.Drawing.Point(488, 3);
            this.labelProfileselect.Name = "labelProfileselect";
            this.labelProfileselect.Size = new System.Drawing.Size(106, 23);
            this.labelProfileselect.TabIndex = 1;
            this.labelProfileselect.Text = "Profile:";
            this.labelProfileselect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOrderNumber
            // 
            this.labelOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOrderNumber.Location = new System.Drawing.Point(3, 3);
            this.labelOrderNumber.Name = "labelOrderNumber";
            this.labelOrderNumber.Size = new System.Drawing.Size(182, 30);
            this.labelOrderNumber.TabIndex = 0;
            this.labelOrderNumber.Text = "Order number:";
            this.labelOrderNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceInfoControl
            // 
            this.deviceInfoControl.Location = new System.Drawing.Point(3, 131);
            this.deviceInfoControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deviceInfoControl.MinimumSize = new System.Drawing.Size(337, 190);
            this.deviceInfoControl.Name = "deviceInfoControl";
            this.deviceInfoControl.showCloseButton = true;
            this.deviceInfoControl.Size = new System.Drawing.Size(383, 383);
            this.deviceInfoControl.TabIndex = 20;
            // 
            // loglist
            // 
            this.loglist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.loglist.Location = new System.Drawing.Point(6, 522);
            this.loglist.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.loglist.MinimumSize = new System.Drawing.Size(337, 50);
            this.loglist.Name = "loglist";
            this.loglist.Size = new System.Drawing.Size(917, 153);
            this.loglist.TabIndex = 21;
            // 
            // listViewProductMessage
            // 
            this.listViewProductMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewProductMessage.BackColor = System.Drawing.Color.LightBlue;
            this.listViewProductMessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMsgText,
            this.columnHeaderMsgTime});
            this.listViewProductMessage.FullRowSelect = true;
            this.listViewProductMessage.Location = new System.Drawing.Point(9, 629);
            this.listViewProductMessage.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.listViewProductMessage.MultiSelect = false;
            this.listViewProductMessage.Name = "listViewProductMessage";
            this.listViewProductMessage.Size = new System.Drawing.Size(338, 46);
            this.listViewProductMessage.TabIndex = 22;
            this.listViewProductMessage.Tag = false;
            this.listViewProductMessage.UseCompatibleStateImageBehavior = false;
            this.listViewProductMessage.View = System.Windows.Forms.View.Details;
            this.listViewProductMessage.Visible = false;
            // 
            // columnHeaderMsgText
            // 
            this.columnHeaderMsgText.Name = "columnHeaderMsgText";
            this.columnHeaderMsgText.Text = "Log messages in production mode";
            this.columnHeaderMsgText.Width = 414;
            // 
            // columnHeaderMsgTime
            // 
            this.columnHeaderMsgTime.Text = "Date Time";
            this.columnHeaderMsgTime.Width = 150;
            // 
            // panelLogin
            // 
            this.panelLogin.BackColor = System.Drawing.SystemColors.Info;
            this.panelLogin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLogin.Controls.Add(this.textActiveUser);
            this.panelLogin.Controls.Add(this.labelActiveUser);
            this.panelLogin.Controls.Add(this.labelPassword);
            this.panelLogin.Controls.Add(this.labelUserName);
            this.panelLogin.Controls.Add(this.textBoxPassword);
            this.panelLogin.Controls.Add(this.buttonShowDevInfo);
            this.panelLogin.Controls.Add(this.buttonLoginInPanel);
            this.panelLogin.Controls.Add(this.textBoxUserName);
            this.panelLogin.Controls.Add(this.comboBoxUserName);
            this.panelLogin.Location = new System.Drawing.Point(142, 173);
            this.panelLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelLogin.MinimumSize = new System.Drawing.Size(400, 380);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(600, 380);
            this.panelLogin.TabIndex = 23;
            this.panelLogin.Visible = false;
            // 
            // textActiveUser
            // 
            this.textActiveUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textActiveUser.BackColor = System.Drawing.SystemColors.Info;
            this.textActiveUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textActiveUser.ForeColor = System.Drawing.Color.Blue;
            this.textActiveUser.Location = new System.Drawing.Point(311, 29);
            this.textActiveUser.Name = "textActiveUser";
            this.textActiveUser.Size = new System.Drawing.Size(120, 30);
            this.textActiveUser.TabIndex = 52;
            this.textActiveUser.Text = "?";
            this.textActiveUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelActiveUser
            // 
            this.labelActiveUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActiveUser.Location = new System.Drawing.Point(130, 27);
            this.labelActiveUser.Name = "labelActiveUser";
            this.labelActiveUser.Size = new System.Drawing.Size(175, 30);
            this.labelActiveUser.TabIndex = 51;
            this.labelActiveUser.Text = "Active User";
            this.labelActiveUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPassword
            // 
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPassword.Location = new System.Drawing.Point(130, 148);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(174, 30);
            this.labelPassword.TabIndex = 35;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUserName
            // 
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUserName.Location = new System.Drawing.Point(130, 88);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(173, 30);
            this.labelUserName.TabIndex = 34;
            this.labelUserName.Text = "User Name";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPassword.Location = new System.Drawing.Point(310, 149);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(121, 29);
            this.textBoxPassword.TabIndex = 3;
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
            // 
            // buttonShowDevInfo
            // 
            this.buttonShowDevInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowDevInfo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonShowDevInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowDevInfo.Location = new System.Drawing.Point(161, 323);
            this.buttonShowDevInfo.Name = "buttonShowDevInfo";
            this.buttonShowDevInfo.Size = new System.Drawing.Size(238, 40);
            this.buttonShowDevInfo.TabIndex = 50;
            this.buttonShowDevInfo.Text = "Show Device Info";
            this.buttonShowDevInfo.UseVisualStyleBackColor = true;
            this.buttonShowDevInfo.Visible = false;
            this.buttonShowDevInfo.Click += new System.EventHandler(this.buttonShowDevInfo_Click);
            // 
            // buttonLoginInPanel
            // 
            this.buttonLoginInPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLoginInPanel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonLoginInPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoginInPanel.Location = new System.Drawing.Point(161, 234);
            this.buttonLoginInPanel.Name = "buttonLoginInPanel";
            this.buttonLoginInPanel.Size = new System.Drawing.Size(238, 52);
            this.buttonLoginInPanel.TabIndex = 4;
            this.buttonLoginInPanel.Text = "Login";
            this.buttonLoginInPanel.UseVisualStyleBackColor = true;
            this.buttonLoginInPanel.Click += new System.EventHandler(this.buttonLoginInPanel_Click);
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUserName.Location = new System.Drawing.Point(311, 89);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(124, 29);
            this.textBoxUserName.TabIndex = 2;
            this.textBoxUserName.Visible = false;
            // 
            // comboBoxUserName
            // 
            this.comboBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxUserName.FormattingEnabled = true;
            this.comboBoxUserName.Location = new System.Drawing.Point(311, 86);
            this.comboBoxUserName.Name = "comboBoxUserName";
            this.comboBoxUserName.Size = new System.Drawing.Size(124, 32);
            this.comboBoxUserName.Sorted = true;
            this.comboBoxUserName.TabIndex = 1;
            // 
            // MorpheusDeviceView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.deviceInfoControl);
            this.Controls.Add(this.panelLogin);
            this.Controls.Add(this.loglist);
            this.Controls.Add(this.deviceLiveImageControl);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.listViewProductMessage);
            this.Name = "MorpheusDeviceView";
            this.Size = new System.Drawing.Size(923, 692);
            this.Load += new System.EventHandler(this.MorpheusDeviceView_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MorpheusDeviceView_Paint);
            this.SizeChanged += new System.EventHandler(this.MorpheusDeviceView_SizeChanged);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Encoding to announce for the user name. A name picked from the list uses that user's
        /// stored encoding; a typed name is Utf8 unless it is exactly "Admin-Default". A list name
        /// not found in the list falls back to ASCII.
        /// </summary>
        public string UserNameEncoding
        {
            // The combo box counts as the source whenever the text box is hidden; showLoginDialog
            // keeps exactly one of the two visible.
            get {
                // Returned when the chosen name has no entry in _userList, for example if the list
                // was refreshed after the selection.
                string resultStr = "ASCII";
                if (textBoxUserName.Visible == false)
                {
                    // selected from a list
                    string name = this.comboBoxUserName.Text.Trim();
                    // _userList is filled by showLoginDialog; it must hold the same users as the
                    // combo box for this lookup.
                    for (int i = 0; i < _userList.Count; i++)
                    {
                        // string.CompareTo compares with the current culture and is case
                        // sensitive, so "anna" and "Anna" are different entries.
                        if (_userList[i].Name.CompareTo(name) == 0)
                        {
                            // Returns the enum value's name; buttonLoginInPanel_Click compares
                            // this text with "Utf8" to decide whether to Base64-encode the name.
                            return _userList[i].TxtEncoding.ToString();
                        }
                    }
                }
                else {
                    // self given
                    string name = this.textBoxUserName.Text.Trim();
                    // The typed name is trimmed first, so " Admin-Default " still counts as that
                    // name, while "admin-default" differs in case and gets Utf8.
                    if (name.CompareTo("Admin-Default") != 0)
                    {
                        resultStr = "Utf8";
                    }
                }

                // The value is computed on each read from the current control contents, so two
                // reads give the same result only while the inputs stay unchanged.
                return resultStr; 
            }
        }
        /// <summary>
        /// Exposes the same field that UserListRefreshed overwrites. A value set here is used only
        /// at the next showLoginDialog.
        /// </summary>
        public XmlDocument UserConfig
        {
            get { return _config; }
            set { _config = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MLVProcessStatus ProcessStati {
            // Forwards the image control's status; without that control the view reports
            // ReadyForLiveScan.
            get {
                if(deviceLiveImageControl != null)
                    return deviceLiveImageControl.ProcessStati;
                else 
                    return MLVProcessStatus.ReadyForLiveScan;
            }
        }        
        /// <summary>
        /// On high DPI the device info panel is made taller by 75 pixels; at default DPI it is made
        /// 75 pixels shorter.
        /// </summary>
        public MorpheusDeviceView()
        {
            // Must run first, because every line below uses controls that it creates.
            InitializeComponent();

            // Created here so UserNameEncoding has a list to search even before the login panel
            // has been filled.
            _userList = new List<Verifier.Device.User>();

            // get Device control height
            float dpiY = BasicFunctions.GetDpiY();
            int MINSPACE = 75;
            // A DPI below the default passes this test but fails the ratio check, so the height
            // then stays at its design value.
            if (dpiY != BasicFunctions.DefaultDpi)
            {
                float ratio = dpiY / BasicFunctions.DefaultDpi;
                if (ratio > 1.0f)
                {
                    // For example, the design height of 383 becomes 458 on a high-DPI screen and
                    // 308 at the default DPI.
                    deviceInfoControl.Height += MINSPACE;

                }
            }
            else { deviceInfoControl.Height -= MINSPACE; }

            Verifier.Device.BasicFunctions.disablePasswordTextBoxContexMenu(ref this.textBoxPassword);
            // Both message lists start hidden; only buttonDeviceMsgsShowHide_Click makes one of
            // them visible.
            this.loglist.Visible = false;
            this.listViewProductMessage.Visible = false;
        }

        /// <summary>
        /// Registers all events, then sizes the layout for wide screens or DPI scaling. The view is
        /// hidden while this happens to avoid flicker.
        /// </summary>
        private void MorpheusDeviceView_Load(object sender, EventArgs e)
        {
            // Hidden during setup so the moves and resizes below are not painted one by one; Show
            // at the end makes the view visible again.
            Hide();
            // register document events
            OwnerDocument.ConfigurationChanged += new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
            OwnerDocument.StateModified += new DocumentEventHandler(OwnerDocument_StateModified);
            OwnerDocument.TitleModified += new DocumentEventHandler(OwnerDocument_TitleModified);

            OwnerDocument.DeviceDocument.DeviceConnectionControl += new ConnectionControlEventHandler(DeviceDocument_DeviceConnectionControl);
            OwnerDocument.DeviceDocument.DeviceLoginAck += new DeviceEventHandler(DeviceDocument_DeviceLoginAck);
            OwnerDocument.DeviceDocument.LogReceived += new ReportEventHandler(DeviceDocument_LogReceived);
            OwnerDocument.DeviceDocument.ErrorReceived += new ReportEventHandler(DeviceDocument_ErrorReceived);
            OwnerDocument.DeviceDocument.DeviceVersionChanged += new DeviceEventHandler(DeviceDocument_DeviceVersionChanged);
            OwnerDocument.DeviceDocument.StatusReceived += new ReportEventHandler(DeviceDocument_StatusReceived);
            OwnerDocument.DeviceDocument.DeviceInfoChanged += new DeviceEventHandler(DeviceDocument_DeviceInfoChanged);
            OwnerDocument.DeviceDocument.UserInfoChanged += new DeviceEventHandler(DeviceDocument_UserInfoChanged);
            OwnerDocument.DeviceDocument.UserListRefreshed += new DeviceEventHandler(DeviceDocument_UserListRefreshed);
            OwnerDocument.DeviceDocument.StartLiveScanAckReceived += new DeviceEventHandler(DeviceDocument_StartLiveScanAckReceived);
            OwnerDocument.DeviceDocument.StopLiveScanAckReceived += new DeviceEventHandler(DeviceDocument_StopLiveScanAckReceived);
            OwnerDocument.DeviceDocument.LiveScanReceived += new DeviceEventHandler(DeviceDocument_LiveScanReceived);
            OwnerDocument.DeviceDocument.ScanResultReceived += new DeviceEventHandler(DeviceDocument_ScanResultReceived);
            OwnerDocument.DeviceDocument.ConfigChanged += new DeviceEventHandler(DeviceDocument_ConfigChanged);
            OwnerDocument.DeviceDocument.ConfigDeviceChanged += new DeviceEventHandler(DeviceDocument_ConfigDeviceChanged);
            OwnerDocument.DeviceDocument.ConfigPreferencesChanged += new DeviceEventHandler(DeviceDocument_ConfigPreferencesChanged);
            OwnerDocument.DeviceDocument.ConfigCocoonChanged += new DeviceEventHandler(DeviceDocument_ConfigCocoonChanged);

            // Button actions in the image control come back to this view, which turns them into
            // device requests.
            deviceLiveImageControl.StartLiveImageClicked += new EventHandler(deviceLiveImageControl_StartLiveImageClicked);
            deviceLiveImageControl.StopLiveImageClicked += new EventHandler(deviceLiveImageControl_StopLiveImageClicked);
            deviceLiveImageControl.ScanClicked += new DeviceEventHandler(deviceLiveImageControl_ScanClicked);
            deviceLiveImageControl.ProcessScanClicked += new EventHandler(deviceLiveImageControl_ProcessScanClicked);
            deviceLiveImageControl.LiveModeChange += new EventHandler(deviceLiveImageControl_LiveModeChange);
            deviceLiveImageControl.RotateImageClicked += new DeviceEventHandler(deviceLiveImageControl_RotateImageClicked);
            deviceLiveImageControl.LiveExposureModeChange += new DeviceEventHandler(deviceLiveImageControl_LiveExposureModeChange);

            loglist.MessagesCleared += new ReportActionEventHandler(loglist_MessagesCleared);
            loglist.CloseButtonClicked += new EventHandler(loglist_CloseButtonClicked);

            // Placeholders shown until Reload and the device events fill in real values.
            this.labelCaption.Text = "<...>";
            this.deviceInfoControl.SerialNumber = "<...>";
            this.deviceInfoControl.Responsible = "<...>";
            this.deviceInfoControl.VersionInfo = "<...>";
            this.deviceInfoControl.DeviceVersionInfo = "";
            this.deviceInfoControl.DeviceType = "<...>";
            this.deviceInfoControl.DeviceState = "<...>";
            this.deviceInfoControl.IPAddress = "<...>";
            this.deviceInfoControl.IPPort = "<...>";

            this.deviceInfoControl.CloseButtonClicked += new EventHandler(deviceInfoControl_CloseButtonClicked);
            this.listViewProductMessage.Visible = false;

            this.textBoxOrderNumber.Text = "";
            this.textBoxProfile.Text = "N/A";

            // The Tag holds the translation key and also the show/hide state read by the click
            // handler, so it must be set before the first click.
            this.buttonDeviceInfoShowHide.Tag = "TransWin32.Text.ShowDeviceInfo";
            this.buttonDeviceInfoShowHide.Text = Localizator.Translate((string)this.buttonDeviceInfoShowHide.Tag, "Show device info");
            this.buttonDeviceMsgsShowHide.Tag = "TransWin32.Text.ShowDeviceMessages";
            this.buttonDeviceMsgsShowHide.Text = Localizator.Translate((string)this.buttonDeviceMsgsShowHide.Tag, "Show device Messages");


            // 2009-02-23
            // Morpheus Panel designs with new controls LiveImage
            Verifier.Device.DeviceTypes dt = Verifier.Device.DeviceType.Parse(OwnerDocument.DeviceDocument.Device.SerialNumber);
            // Only these types show the live image; other devices show the device info panel
            // instead.
            this._is2DDevice = ( (dt == DeviceTypes.DevMLV) || (dt == DeviceTypes.DevMLVPlus)
                             || (dt == DeviceTypes.DevMLVCube) || (dt == DeviceTypes.DevMLVCubePlus)
                             || (dt == DeviceTypes.DevCK2D) || (dt == DeviceTypes.DevCK2DPlus) 
                             );
           // Used as a fallback if the primary screen cannot be read, giving a ratio of 1.
           int dispWidth = 1280;
            try
            {
                dispWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            }
            catch { }

            // Widths scale with the screen width against 1280, e.g. 1920 wide gives 1.5 and a
            // 291-pixel order box becomes 436.
            float dispRatioX = dispWidth / 1280.0f;
            // The block also runs at 1280 pixels wide when the DPI factor is not 1, with a ratio
            // of 1 for all widths.
            if ((dispRatioX > 1.0f) || (VrfDataServerDllClient.DPIFactorY != 1.0f))
            {
                this.SuspendLayout();
                this.deviceLiveImageControl.SuspendLayout();
                deviceInfoControl.SuspendLayout();
                this.panelHeader.SuspendLayout();

                int wid = this.Width;
                // Header (Order number and profile)
                this.labelCaption.Width = wid - this.labelCaption.Left;
                // For example, a DPI factor of 1.25 turns the 95-pixel header into 123 pixels.
                int hei = panelHeader.Height;
                if (VrfDataServerDllClient.DPIFactorY != 1.0f)
                {
                    hei = (int)(VrfDataServerDllClient.DPIFactorY * panelHeader.Height) +5 ;
                }
                this.panelHeader.SetBounds(panelHeader.Location.X, labelCaption.Bottom + (int)(5), wid - panelHeader.Left, hei);
                int newX = (int)(dispRatioX * this.textBoxOrderNumber.Width);
                 
                this.textBoxOrderNumber.Width = newX;
                // The profile label sits 3 pixels right of the widened order box; the profile box
                // then takes the remaining header width less 5 pixels.
                int newLeft = this.textBoxOrderNumber.Left + this.textBoxOrderNumber.Width + (int)(3);
                this.labelProfileselect.Left = newLeft ;
                newLeft = this.labelProfileselect.Left + this.labelProfileselect.Width +(int)(3);
                this.textBoxProfile.Left = newLeft;
                this.textBoxProfile.Width = this.panelHeader.Width - this.textBoxProfile.Left -(int)(5);

                ///////////////   The body - left part = device Info, right part - Livebild
                wid = (int)(dispRatioX * this.deviceInfoControl.Width ); //new with
                // Only non-2D devices keep the info panel in view, so only they move it under the
                // resized header.
                if (!_is2DDevice)
                {
                    deviceInfoControl.resizePanel(10);// resize panel, so the close button will not be covered by the logs
                    this.deviceInfoControl.SetBounds(deviceInfoControl.Location.X, this.panelHeader.Bottom + (int)(3),
                            this.deviceInfoControl.Width, this.deviceInfoControl.Height);

                }
                else {
                    deviceInfoControl.resizePanel(12);
                }
                // resize the Livebild
                Point p = this.deviceInfoControl.Location;
                // For example, at ratio 1.5 the 383-pixel info width becomes 574, so the image
                // starts at 3 + 574 + 6 = 583.
                int tmpX = p.X + wid + (int)(6);
                wid = (int)(dispRatioX * this.deviceLiveImageControl.Width); //new with
                this.deviceLiveImageControl.SetBounds(tmpX, this.panelHeader.Bottom + (int)(3),
                            wid, this.deviceLiveImageControl.Height);
                // Both message lists start just below the info panel and span the width of the
                // view.
                this.loglist.Top = deviceInfoControl.Bottom + (int)(3);
                this.loglist.Width = this.Width - this.loglist.Left;

                this.listViewProductMessage.Top = this.loglist.Top;
                this.listViewProductMessage.Width = this.loglist.Width;

                // Each control suspended above is resumed here, so the queued layout is done once.
                this.deviceInfoControl.ResumeLayout(true);
                this.deviceLiveImageControl.ResumeLayout(true);
                this.panelHeader.ResumeLayout(true);
                this.ResumeLayout(true);
            } 
            // Exactly one of the image control and the info panel is the main body: the image for
            // 2D devices, the info panel otherwise.
            this.deviceLiveImageControl.Visible = this._is2DDevice ;
            this.labelDevSummary.Visible = true;

            if (!this._is2DDevice)
            {
                this.buttonDeviceInfoShowHide.Visible = false;
                // The info toggle is hidden, so the logout button takes its place in the header.
                this.buttonLogout.Left = this.buttonDeviceInfoShowHide.Left;

                this.deviceInfoControl.showCloseButton = false;
               
                // Non-2D devices open the message list at start, below the info panel.
                this.buttonDeviceMsgsShowHide_Click(this, null);
            }
            else
            {
                // 2D devices start with the info panel hidden and the image spanning the full
                // header width, which replaces the placement made above.
                this.deviceInfoControl.Visible = false;
                this.deviceLiveImageControl.SetBounds(panelHeader.Location.X, this.deviceLiveImageControl.Location.Y
                                                        , this.panelHeader.Width, this.deviceLiveImageControl.Height);
                this.buttonDeviceInfoShowHide.Visible = true;
            }
           
            // update controls
            Reload();
            Show();
        }

        /// <summary>
        /// Resets the header toggle to its "show" state so the next click opens the panel again.
        /// buttonShowDevInfo gets the same text because that button reads its state from its text.
        /// </summary>
        private void deviceInfoControl_CloseButtonClicked(object sender, EventArgs e)
        {
            this.buttonDeviceInfoShowHide.Tag = "TransWin32.Text.ShowDeviceInfo";
            string text = Localizator.Translate((string)this.buttonDeviceInfoShowHide.Tag, "Show device info");
            this.buttonDeviceInfoShowHide.Text = text;
            this.buttonShowDevInfo.Text = text;
            this.buttonDeviceInfoShowHide.Focus();
        }

        /// <summary>
        /// Puts the toggle back to its "show" state so the next click reopens the list.
        /// </summary>
        private void loglist_CloseButtonClicked(object sender, EventArgs e)
        {
            this.buttonDeviceMsgsShowHide.Tag = "TransWin32.Text.ShowDeviceMessages";
            this.buttonDeviceMsgsShowHide.Text = Localizator.Translate((string)this.buttonDeviceMsgsShowHide.Tag, "Show device Messages");
            this.buttonDeviceMsgsShowHide.Focus();
        }

        /// <summary>
        /// Statistic mode note is drawn on the live image for 2D devices, otherwise beside the info
        /// panel; any missing setting skips it.
        /// </summary>
        private void MorpheusDeviceView_Paint(object sender, PaintEventArgs e)
        {
            // The setting is read on every paint; a missing STATISTICMODE node, a missing serial
            // entry, an unparsable ACTIVE value or an owner of another type all throw and skip the
            // note.
            try
            {
                MorpheusDeviceDocument doc = OwnerDocument as MorpheusDeviceDocument;
                bool stromodeActive = bool.Parse(Configuration.Application.Xml["STATISTICMODE"]["SN_" + doc.Device.SerialNumber].Attributes["ACTIVE"].Value);
                if (stromodeActive)
                {
                    string active = Localizator.Translate("SymbolResult.Text.StatisticMeasureActive", "Statistic Measure activated");
                     
                    float px = 0; float py = 0;
                    
                    if (this._is2DDevice)
                    {
                        px = 3; py = 5;
                        // For 2D devices the text is drawn with the image control's own Graphics,
                        // outside its paint cycle, so it appears only when this view paints.
                        using (Graphics g = deviceLiveImageControl.CreateGraphics())
                        using (System.Drawing.Font f = new System.Drawing.Font(this.Font.FontFamily, 10, FontStyle.Underline))
                        {
                            g.DrawString(active, f,
                                          System.Drawing.Brushes.Red, px, py);
                        }
                    }
                    else
                    {
                        // For example, with the info panel at X 3 and 383 wide, the note starts at
                        // X 396, halfway down the panel.
                        px = deviceInfoControl.Left + deviceInfoControl.Width + 10;
                        py = deviceInfoControl.Top + deviceInfoControl.Height / 2;
                        using (System.Drawing.Font f = new System.Drawing.Font(this.Font.FontFamily, 10, FontStyle.Underline))
                        {
                            e.Graphics.DrawString(active, f,
                                          System.Drawing.Brushes.Red, px, py);
                        }
                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// The login panel stays centred and at most 800 pixels wide.
        /// </summary>
        private void MorpheusDeviceView_SizeChanged(object sender, EventArgs e)
        {
            // Only the login panel is repositioned; the other controls follow their anchors.
            if (this.panelLogin.Visible)
            {
                // For example, a 923-pixel view gives an 800-pixel panel with 61 pixels on each
                // side; a 600-pixel view gives a 600-pixel panel at 0.
                int wid = Math.Min(800, this.Width);
                int left = (this.Width - wid) / 2;
                if (left < 0) { left = 0; }
                this.panelLogin.SetBounds(left, labelCaption.Top + labelCaption.Height, wid, panelLogin.Height);
            }
        }

        /// <summary>
        /// Space is swallowed in the read-only box; Enter acts like a click.
        /// </summary>
        private void textBoxOrderNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 32 is Space; marking it handled keeps it from reaching the read-only box.
            if (e.KeyValue == 32) // Space
            {
                e.Handled = true;
            }
            if (e.KeyValue == 13) // return
            {
                // The click handler ignores its arguments, so passing null for the mouse data is
                // enough.
                this.textBoxOrderNumber_MouseClick(this, null);
            }
        }
        private void textBoxProfile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 32) // Space
            {
                e.Handled = true;
            }
            if (e.KeyValue == 13) // return
            {
                // Same pattern as the order box: Enter opens profile management through the click
                // handler.
                this.textBoxProfile_MouseClick(this, null);
            }
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            try {
                // Only a MorpheusDeviceDocument can be asked; with any other type, doc is null and
                // the exception is swallowed.
                MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
                // The answer arrives later as UserListRefreshed, which stores the list and opens
                // the login panel.
                doc.RequestUserList(0);
            }
            catch { }
        }
        /// <summary>
        /// Logout button. With Active Directory and a non-authenticating user it opens the group
        /// settings dialog instead, after admins have closed all child documents; strict mode uses
        /// the GMP logout, otherwise the device logout.
        /// </summary>
        private void buttonLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // This branch opens the group settings dialog and always returns; the normal
                // logout below runs only outside this case.
                if (VrfDataServerDllClient.IsActiveDirecotry && !VrfDataServerDllClient.IsActiveDirecotryAuthenticateUser)
                {
                    // Disabled to stop a second dialog while this one is being prepared; each exit
                    // path below, or the dialog's FormClosing, enables it again.
                    this.buttonLogout.Enabled = false;
                    // Show the dialog for get/set priliveges
                    XmlDocument config = null;
                    string activeUserGroup = "";
                    // If the active user or its type cannot be read, the group stays empty and is
                    // passed on like that to IsAdminRole and the dialog.
                    try
                    {
                        // get current user's active group type
                        activeUserGroup = Verifier.Device.ManageUserDialog.GetStringFromUserType(this.OwnerDocument.DocumentManager.ActiveUser.UserType);
                    } catch { }

                    bool isAdminRole = Verifier.Device.ShowActiveDirectorySetting.IsAdminRole(activeUserGroup);

                    if (isAdminRole)
                    {
                        // close all child document first, to prevent other users from accessing MLV
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        bool isUserCanceled = false;
                        // Ask lets the user choose whether to save each open document;
                        // isUserCanceled reports whether the user stopped the closing.
                        bool result = this.OwnerDocument.DocumentManager.CloseAllChildDocuments(this.OwnerDocument, 
                                                RequireSaveTypes.Ask, ref isUserCanceled);
                        // When documents cannot be closed the dialog is not opened; a cancel by
                        // the user shows no error.
                        if (!result)
                        {
                            if (!isUserCanceled) {
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                string messageStr = "Some documents in document explorer can not be closed. Please close it first.";
                                Verifier.Device.BasicFunctions.ShowWindowsMessageBox("TransWin32.ErrorMsg.CannotCloseSomeDocuments"
                                                , messageStr, "", Verifier.Device.WinMessageBoxDialogType.Ok, Verifier.Device.WinMessageBoxMessageType.Error);
                            }
                            this.buttonLogout.Enabled = true;
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            return;                        
                        }
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // check the settings
                    string user = "";
                    string userSID = "";
                    // The SID stored on the client is preferred; only when it is empty is it
                    // looked up, which may also report a failure text in user.
                    if (VrfDataServerDllClient.ActiveDirectoryUserSID.Length > 0)
                    {
                        userSID = VrfDataServerDllClient.ActiveDirectoryUserSID;
                    }
                    else
                    {
                        userSID = Verifier.Device.InputSelectedGroupDialog.getUserSID(ref user);
                    }
                    // getUserSID reports a failure through the user text; it is shown and the
                    // dialog is not opened.
                    if (user.Length > 0)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        Verifier.Device.BasicFunctions.ShowWindowsMessageBox("TransWin32.ErrorMsg.None2", user, "", WinMessageBoxDialogType.Ok, Verifier.Device.WinMessageBoxMessageType.Error);
                        this.buttonLogout.Enabled = true;
                        return;
                    }
                    // Values containing "@" are sent as user principal names, others as SIDs.
                    if( userSID.Contains("@"))
                        userSID = "UPN\t" + userSID;
                    else 
                        userSID = "SID\t" + userSID;
                    // The tagged value, such as "SID\t" plus the SID, is UTF-8 encoded and then
                    // Base64 encoded. If the call throws, config stays null and the dialog is
                    // still built with that null value.
                    try
                    {
                        VrfDataServerDllClient.VcomDSClntWrapper_getActDirGroupAssignment(out config
                            , System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(userSID)));
                    }
                    catch (Exception ex) { ex.ToString(); }

                    // Only one settings dialog exists at a time; it is cleared when it closes.
                    if (_activeDirSettingDlg == null)
                    {
                        // Inside this branch the authenticate flag was false when checked, so this
                        // normally gives an empty name.
                        string loginUserName = VrfDataServerDllClient.IsActiveDirecotryAuthenticateUser ? VrfDataServerDllClient.ActiveDirectoryUserName : "";
                        _activeDirSettingDlg = new Verifier.Device.ShowActiveDirectorySetting(config, loginUserName, activeUserGroup);
                        _activeDirSettingDlg.Owner = OwnerDocument.DocumentManager.MainFormApp;
                        _activeDirSettingDlg.StartPosition = FormStartPosition.CenterParent;
                        _activeDirSettingDlg.FormClosing += new FormClosingEventHandler(_activeDirSettingDlg_FormClosing);
                    }
                    if (this._activeDirSettingDlg != null)
                    {
                        // CenterScreen replaces the CenterParent set at creation. Show is
                        // modeless, so this handler returns at once and the result is handled in
                        // _activeDirSettingDlg_FormClosing.
                        _activeDirSettingDlg.StartPosition = FormStartPosition.CenterScreen;                       
                        this._activeDirSettingDlg.Show();
                    }

                    return;
                }

                //2023-05-12: Handle for logout of  GMP mode
                if (VrfDataServerDllClient.IsStrictMode)
                {
                    // Strict mode hands logout to the document manager instead of asking the
                    // device.
                    OwnerDocument.DocumentManager.doLogoutInGMPMode(true, false);
                }
                else {
                    // Outside strict and Active Directory modes the device is asked to log the
                    // user out; the result comes back through the device events.
                    MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
                    doc.RequestUserLogout();
                }
            }
            catch { }
        }

        /// <summary>
        /// On OK with changes the settings are saved and the application closes to force a new
        /// login; Abort also closes the application. The logout button is always enabled again.
        /// </summary>
        private void _activeDirSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs once per dialog; every path ends with the wait cursor off and the logout button
            // enabled.
            if (this._activeDirSettingDlg != null)
            {
                if (this._activeDirSettingDlg.DialogResult == DialogResult.OK)
                {
                    // OK without changes leaves nothing to save, and the dialog is simply released
                    // below.
                    if (_activeDirSettingDlg.isSettingModified())
                    {
                        XmlDocument xmlDoc = this._activeDirSettingDlg.SettingXmlDoc;
                        // convert xmlDoc to String
                        string resultStr = "";
                        try
                        {
                            // The settings document is turned into text because the server call
                            // takes a string.
                            using (StringWriter sw = new StringWriter())
                            {
                                using (XmlWriter xw = XmlWriter.Create(sw))
                                {
                                    xmlDoc.WriteTo(xw);
                                    xw.Flush();
                                    // Read after Flush and inside the writer's using block, so the
                                    // builder already holds the whole document.
                                    resultStr = sw.GetStringBuilder().ToString();
                                }
                            }
                        } catch { }
                        // An empty result, for example after a serialization exception, sends
                        // nothing and just releases the dialog below.
                        if (resultStr.Length > 0)
                        {
                            string errMsg = "";
                            try
                            {
                                // The call returns 0 on success; any other code is thrown and
                                // turned into message text below.
                                int rtVal = VrfDataServerDllClient.VcomDSClntWrapper_setActDirGroupAssignment(resultStr);
                                // A nonzero return code is turned into an exception so its text
                                // goes through the error-message lookup.
                                if (rtVal != 0)
                                {
                                    throw new Exception(rtVal.ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = BasicFunctions.GetMorpheuErrorMsg(ex.Message) ;
                            }
                            // On an error the application keeps running and the dialog is released
                            // below, so the next click starts over.
                            if (errMsg.Length > 0)
                            {
                                Application.UseWaitCursor = false;
                                string headerStr = Localizator.Translate(
                                       "TransWin32.ErrorMsg.CannotChangeActiveDirectorySetting",
                                       "Can not change Active Directory settings.");
                                FlexibleMessagingBox.Show(headerStr + "\n   " + errMsg,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else {
                              
                                // Cleared before Close so the release block below has nothing left
                                // to do.
                                this._activeDirSettingDlg = null;

                                // Quit the Verifier to re-login
                                OwnerDocument.DocumentManager.MainFormApp.Close();
                            }
                        }
                        
                    }
                }
                else if (this._activeDirSettingDlg.DialogResult == DialogResult.Abort)
                {
                    // Abort closes the application whether or not settings were changed.
                    this._activeDirSettingDlg = null;
                    OwnerDocument.DocumentManager.MainFormApp.Close();
                }
                if (this._activeDirSettingDlg != null)
                {
                    // Cancel, OK without changes and a failed save all reach this point, where the
                    // handler is removed and the reference cleared so the next click builds a new
                    // dialog.
                    this._activeDirSettingDlg.FormClosing -= new FormClosingEventHandler(_activeDirSettingDlg_FormClosing);
                    this._activeDirSettingDlg = null;
                }
            }
            // Reset here as well because the save path may have left the wait cursor on.
            Application.UseWaitCursor = false;
            this.buttonLogout.Enabled = true;
        }
        
        private void loglist_MessagesCleared(EventArgs e)
        {
            // Clearing the log list also empties the product message list, so both stay in step.
            listViewProductMessage.Items.Clear();
        }
        protected  override void OnSizeChanged(EventArgs e)
        {
            // Only passes the event on; the view's own resize work is done by the SizeChanged
            // handler wired in InitializeComponent.
            base.OnSizeChanged(e);
        }

        #endregion
        /// <summary>
        /// Toggles the scan mode on the device: ROI type 0 sends 1, any other ROI type sends 0.
        /// </summary>
        private void deviceLiveImageControl_LiveModeChange(object sender, EventArgs e)
        {
            int mode = -1;
            // The mode is sent as text, so ROI type 0 sends "1" and, for example, ROI type 2 sends
            // "0".
            if (this.deviceLiveImageControl.UsedRoiType == 0){ mode = 1; }
            else { mode = 0; }
            // Owners with another device document type get no request.
            if (OwnerDocument.DeviceDocument is MorpheusDeviceDocument)
            {
                (OwnerDocument.DeviceDocument as MorpheusDeviceDocument)
                                        .RequestConfigPreference("","USESCANMODE", mode.ToString());

            }

        }
        private void deviceLiveImageControl_RotateImageClicked(object sender, Verifier.Device.DeviceEventArgs e)
        {
            try
            {
                // The tag must be a boxed int; any other tag throws on the cast and the rotation
                // is not sent.
                int rotation = (int)e.Tag;
                (OwnerDocument.DeviceDocument as MorpheusDeviceDocument)
                                        .RequestConfigPreference("", "IMAGEROTATION", rotation.ToString());
            }
            catch {}
        }
        /// <summary>
        /// Starts a live scan with the chosen exposure time and stores the value in a temp file,
        /// padded to 8 characters, for setLiveImageExposureTime to read back.
        /// </summary>
        private void deviceLiveImageControl_LiveExposureModeChange(object sender, Verifier.Device.DeviceEventArgs e)
        {
            try
            {
                // The tag must be a boxed int; otherwise nothing is sent and nothing is stored.
                int val = (int)e.Tag;
                
                // --a start live image with special exposure time
                try
                {
                    XmlDocument iroot = new XmlDocument();
                    // The request is a VERIFIER root with a LIVECONFIG node that carries the
                    // EXPOSURETIME attribute.
                    iroot.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    XmlNode node = SettingFile.AddNode(iroot, iroot.DocumentElement, "LIVECONFIG");
                    SettingFile.EditAttribute(iroot, node, "EXPOSURETIME", val.ToString());
                    Debugging.DebugTranswin32("MorpheusDeviceDocument: deviceLiveImageControl_LiveExposureModeChange Start Live Image");
                    (OwnerDocument.DeviceDocument as MorpheusDeviceDocument)
                     .Morpheus.Send(CommandType.StartLiveScan, iroot);

                    // For example, 55 is stored as "55" followed by six spaces; the reader trims
                    // the text before parsing.
                    string wirteStr = val.ToString().PadRight(8);                 
                    try
                    {
                        // A write failure is only logged; the live scan was already requested, and
                        // the next read falls back to its default.
                        File.WriteAllText(this._liveExposureTempFileName, wirteStr);
                    }
                    catch (Exception ex)
                    {
                        Verifier.Debugging.DebugTranswin32("Save live image Exposure Time to file failed. Exception: " + ex.ToString());
                    }
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Sends the start request and also a plain StartLiveScan command; without an open device
        /// the image shows the no-device state.
        /// </summary>
        private void deviceLiveImageControl_StartLiveImageClicked(object sender, EventArgs e)
        {
            // With a device document of another type, doc is null and the click does nothing.
            MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
            if (doc != null) {
                if (doc.Opened)
                {
                    // Both the document request and a plain StartLiveScan command go out. The
                    // status change arrives through DeviceDocument_StartLiveScanAckReceived.
                    doc.RequestStartLiveScan(false);
                    // 2020-09-01
                    doc.Morpheus.Send(CommandType.StartLiveScan);
                }
                else if (deviceLiveImageControl != null)
                {
                    deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDevice);
                }
            }
        }
        private void deviceLiveImageControl_StopLiveImageClicked(object sender, EventArgs e)
        {
            MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
            if (doc != null)
            {
                if (doc.Opened)
                {
                    // The image returns to ready when DeviceDocument_StopLiveScanAckReceived
                    // arrives.
                    doc.RequestStopLiveScan();
                }
                else if (deviceLiveImageControl != null)
                {
                    deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDevice);
                }
            }
        }
        private void deviceLiveImageControl_ScanClicked(object sender, Verifier.Device.DeviceEventArgs e)
        {
            MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
            if (doc != null)
            {
                if (doc.Opened)
                {
                    string setting = "";
                    // A null event or a non-string tag leaves the setting empty, which matches
                    // neither case below, so nothing is sent.
                    if ((e != null) && (e.Tag is string)) { setting = e.Tag as string; }
                    if (setting.CompareTo("Scan") == 0)// scan image no matter what setting is
                    {
                        doc.SingleScan();
                    }
                    else
                        if (setting.CompareTo("FileScan") == 0) // finish scan and open the scan
                        {
                            // "FileScan" only stops the live scan here; the stop acknowledgement
                            // updates the image state.
                            doc.RequestStopLiveScan();
                        }
                }
                else if (deviceLiveImageControl != null)
                {
                    deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDevice);
                }
            }

        }
        private void deviceLiveImageControl_ProcessScanClicked(object sender, EventArgs e)
        {
            MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
            if (doc != null)
            {
                if (doc.Opened)
                {
                    if (deviceLiveImageControl != null)
                    {
                        // Passing true lets StartMeasurement take the order number dialog path
                        // before measuring.
                        this.StartMeasurement(true);
                    }
                }
                else
                    if (deviceLiveImageControl != null)
                    {
                        deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDevice);
                    }
            }
        }

        private void OwnerDocument_ConfigurationChanged(object sender, DocumentEventArgs e)
        {
            // Any configuration change rebuilds all texts and device data through Reload.
            Reload();
        }
        private void OwnerDocument_StateModified(object sender, DocumentEventArgs e)
        {
            // The event can come from other documents, so only this view's own owner is handled.
            if (e.Document == OwnerDocument)
            {
                this.deviceInfoControl.DeviceState = OwnerDocument.DeviceDocument.Device.State.ToString();
                if (OwnerDocument.DeviceDocument is MorpheusDeviceDocument)
                {
                    MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
                    deviceInfoControl.IPAddress = doc.DeviceIp;
                    deviceInfoControl.IPPort = doc.DevicePort;
                    try
                    {
                        // With a MAC address the port field reads "<port> [MAC: <mac>]"; without
                        // one it shows the port only.
                        if (!string.IsNullOrEmpty(doc.DeviceMacAdresse))
                        {
                            this.deviceInfoControl.IPPort += " [MAC: " + doc.DeviceMacAdresse + "]";
                        }
                    }
                    catch { }
                }
            }
        }
        private void OwnerDocument_TitleModified(object sender, DocumentEventArgs e)
        {
            if (e.Document == OwnerDocument)
            {
                // The caption always follows the owner's title.
                this.labelCaption.Text = OwnerDocument.Title;
            }
        }
        /// <summary>
        /// On any connection change the view drops to the no-device state and disables the login
        /// inputs until the login ack reports the device ready.
        /// </summary>
        private void DeviceDocument_DeviceConnectionControl(object sender, ConnectionControlEventArgs e)
        {
            // Any connection change counts as not ready: the image shows the no-device state and
            // status texts go back onto the image until status 256 arrives.
            this.deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDevice);
            _isDeviceReady = false;

            MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;

            // 2019-06-13
            // Disable login/logout buttons when connection is pending
            try
            {
                // If doc is null, this throws and the inputs are not disabled; the catch lets the
                // handler carry on with the user update.
                if (!doc.Morpheus.Opened)
                {
                    // 2023-05-12: Handle for logout of  GMP mode
                    if (!VrfDataServerDllClient.IsStrictMode)
                    {
                        // In strict mode the logout button is left as it is.
                        this.buttonLogout.Visible = false;
                    }
                    this.buttonLoginInPanel.Enabled = false;
                    this.textBoxPassword.Enabled = false;
                    this.textBoxUserName.Enabled = false;
                    this.comboBoxUserName.Enabled = false;
                }
            }
            catch { }

            // The user name and type are read again after every connection change, so the summary
            // line follows reconnects.
            _userName = MorpheusDeviceDocument.GetUserName(doc);
            _usreType = MorpheusDeviceDocument.GetUserType(doc);
            ReloadUserName();

            bool active = false;
            try
            {
                // If the flag cannot be read, user management counts as inactive and the
                // department title may be updated below.
                active = doc.IsUserManageActive;
            }
             catch { }

             // With user management off, the department title shows the device's user name once
             // the device is activated.
             if (active == false)
            {

                // not to overwrite the Gerätverantwortlicher, while it is Manage Users exist
                 try
                 {
                     // This casts the owner itself, unlike the device document used above; any
                     // failure just skips the title update.
                     if ((OwnerDocument as MorpheusDeviceDocument).Morpheus.IsActivated)
                     {
                         OwnerDocument.DocumentManager.GetDepartmentDocument().UpdateTitle(this._userName);
                     }
                 }
                 catch { }
            }
        }
        private void DeviceDocument_DeviceLoginAck(object sender, DeviceEventArgs e)
        {
            // The test checks the Connected bit only, so other bits set alongside it do not
            // matter.
            if ((e.Device.State & DeviceStates.Connected) == DeviceStates.Connected)
            {
                this.deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.ReadyForLiveScan);

                // This is the only place that enables the login inputs again after
                // DeviceDocument_DeviceConnectionControl disabled them.
                this.buttonLoginInPanel.Enabled = true;
                this.textBoxPassword.Enabled = true;
                this.textBoxUserName.Enabled = true;
                this.comboBoxUserName.Enabled = true;
            }
            else {
                this.deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDevice);
            }
        }
        /// <summary>
        /// Device messages of level Morpheus go to the production list, newest first; all others go
        /// to the log list.
        /// </summary>
        private void DeviceDocument_LogReceived(ReportEventArgs e)
        {

            if (e != null)
            {
                // Only LogProduct entries go to the product list; all other levels go to the log
                // list.
                if ((e.ErrorLevel == LogLevels.LogProduct)
                   )
                {
                    // The first subitem fills the text column and the added one fills the time
                    // column, matching the two headers.
                    ListViewItem item = new ListViewItem();
                    item.ForeColor = Color.Black;
                    item.SubItems[0].Text = e.Text;
                    item.SubItems.Add(e.TimeStamp.ToString());
                    // New entries are inserted at the top, so the bottom entries are the oldest
                    // and are the ones removed below.
                    this.listViewProductMessage.Items.Insert(0, item);
                    // When the list reaches 200 items it is cut back to the newest 100, so it
                    // never grows past 200.
                    if (this.listViewProductMessage.Items.Count >= 200)
                    {
                        while (this.listViewProductMessage.Items.Count > 100)
                        {
                            this.listViewProductMessage.Items.RemoveAt(listViewProductMessage.Items.Count - 1);
                        }
                    }
                    try
                    {
                        // Keeps the newest entry in view; an exception here is ignored so the
                        // message is still kept.
                        this.listViewProductMessage.Items[0].EnsureVisible();
                    }
                    catch { }
                }
                else
                {
                    loglist.AddLogMessage(e);
                }
            }
        }
        private void DeviceDocument_ErrorReceived(ReportEventArgs e)
        {
            loglist.AddLogMessage(e);
        }
        /// <summary>
        /// Status ID 1 means busy, 256 ready and 2 connection timeout. Status text is shown on the
        /// image only until the device has reported ready.
        /// </summary>
        private void DeviceDocument_StatusReceived(ReportEventArgs e)
        {
            try
            {
                // ID 1 only changes the image state; it is not a ready signal.
                if (e.ID == 1)
                { //device is busy
                    deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.DeviceIsBusy);
                }
                else if (e.ID == 256)
                {
                    deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.ReadyForLiveScan);
                    _isDeviceReady = true;
                    // Once ready, any earlier status text is removed from the image.
                    deviceLiveImageControl.AddTextInIamgeControl("", true);
                }

                // This runs after the ready check, so the 256 message itself is not written.
                // Before ready, for example, an ID 1 text is added as ";DevStatus:" followed by
                // the text.
                if (!_isDeviceReady)
                {
                    deviceLiveImageControl.AddTextInIamgeControl(";DevStatus:" + e.Text, false);
                }

                // Checked last, so a timeout first writes its own status text while not yet ready,
                // then marks the device not ready and shows the timeout line.
                if (e.ID == 2) // connection time out
                {
                    _isDeviceReady = false;
                    deviceLiveImageControl.AddTextInIamgeControl("Connection Time out", true);
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows the software version and compares it with the VERSIONMIN/VERSIONMAX range for this
        /// device type from setup.config.
        /// </summary>
        private void DeviceDocument_DeviceVersionChanged(object sender, DeviceEventArgs e)
        {
            if (e.Device != null)
            {
                string infotext = "";
                ReportEventArgs eventARG = new ReportEventArgs();
                infotext = ConvertVersion(e.Device);
                eventARG.Text = infotext;
                deviceInfoControl.VersionInfo = infotext;

                eventARG.Text = "Verifier Version: " + eventARG.Text;
                // Output level 100 with the Error level is passed to the log list together with
                // the version line.
                eventARG.OutputLevel = 100;
                eventARG.ErrorLevel = LogLevels.Error;
                loglist.AddLogMessage(eventARG);

                if (e.Device.Tag != null)
                {
                    // The device version text is taken from the device's Tag, which must be a
                    // string for this line to show anything.
                    deviceInfoControl.DeviceVersionInfo = e.Device.Tag as string;
                    // The cast binds after the concatenation; the result is already a string, so
                    // the text is unchanged.
                    eventARG.Text = "Device Version: " + e.Device.Tag as string;
                    loglist.AddLogMessage(eventARG);
                }
                // Reset before the check, so a device that is now in range removes an earlier
                // warning.
                this.deviceInfoControl.VersionError = false;
                
                // 2010-03-05 check the version in setup.config 
                XmlNode InfoNode = null;
                // Any missing level in SetuConfigXml leaves InfoNode null and ends the check
                // below.
                try { InfoNode = Configuration.SetuConfigXml["COMPATIBILITY"]["MORPHEUS"]; }
                catch { }
                // Without a COMPATIBILITY/MORPHEUS node, or without a node for this device type,
                // no version check is done.
                if (InfoNode == null) { return;}

                DeviceTypes dtype;
                try {
                    dtype = DeviceType.Parse(e.Device.SerialNumber);
                    // Types not listed here leave InfoNode on the MORPHEUS node itself, so that
                    // node's own bounds apply. A listed type whose child node is missing gets null
                    // and returns below.
                    if (dtype == DeviceTypes.DevSC3 || dtype == DeviceTypes.DevSC3Plus)
                    {
                        InfoNode = InfoNode["SC3"];
                    }
                    else if (dtype == DeviceTypes.DevMLV || dtype == DeviceTypes.DevMLVPlus)
                    {
                        InfoNode = InfoNode["MLV"];
                    }
                    else if (dtype == DeviceTypes.DevMLVCube || dtype == DeviceTypes.DevMLVCubePlus)
                    {
                        InfoNode = InfoNode["CUBE"];
                    }
                    else if (dtype == DeviceTypes.DevCK2D || dtype == DeviceTypes.DevCK2DPlus)
                    {
                        InfoNode = InfoNode["CK2D"];
                    }
                    else if (dtype == DeviceTypes.DevLD3 || dtype == DeviceTypes.DevLD3Plus)
                    {
                        InfoNode = InfoNode["LD3"];
                    }
                    else if (dtype == DeviceTypes.DevLD4 || dtype == DeviceTypes.DevLD4Plus)
                    {
                        InfoNode = InfoNode["LD4"];
                    }
                    else if (dtype == DeviceTypes.DevCK4 || dtype == DeviceTypes.DevCK4Plus)
                    {
                        InfoNode = InfoNode["CK4"];
                    }
                    else if (dtype == DeviceTypes.DevLD)
                    {
                        InfoNode = InfoNode["LD"];
                    }
                }
                catch { }
                if (InfoNode == null) { return; }

                Version minVer = null ;
                Version maxVer = null ;
                // A missing bound is open: minimum 0.0, maximum 999.999.
                try { minVer = new Version(InfoNode.Attributes["VERSIONMIN"].Value);}
                catch (Exception) { minVer = new Version(0, 0); }

                try { maxVer = new Version(InfoNode.Attributes["VERSIONMAX"].Value); }
                catch (Exception) { maxVer = new Version(999, 999); }

                string messageStr = "(less supported!)";
                // The suffix is translated in place; it is appended to the version text only when
                // the version is out of range.
                Localizator.Translate("MorpheusDeviceDocument.ErrorMsg.LessSupport", ref messageStr);

                // check if the version of device is lower than required, or it is not valid
                string text = "";
               
                if (e.Device.SWVersion < minVer) // Version of device is too old
                {
                    infotext = infotext + " " + messageStr;
                    deviceInfoControl.VersionInfo = infotext;
                    deviceInfoControl.VersionError = true;
                    text = "The Version of the connected device is too old!";
                    // The message ID lookup returns the translated warning, which is later shown
                    // only with the licence feature below.
                    text = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.LessSupportLowVersion", text, "");
                }
                else if (e.Device.SWVersion > maxVer) // Version of device is too new
                {
                    infotext = infotext + " " + messageStr;
                    deviceInfoControl.VersionInfo = infotext;
                    deviceInfoControl.VersionError = true;
                    text = "The Version of the connected device is too new!";
                    text = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.LessSupportHighVersion", text, "");
                }

                // The warning box is shown only with the licensed feature, and at most once per
                // document, tracked by VrfVersionMissmatchMsgIsShown.
                if ((text.Length > 0) && LicencedFeature.Contains(e.Device.Features
                                                        , LicencedFeatures.SCDataTransferForOpratorOutDateInform))
                {
                    bool showMsg = true;
                    // while CompanyData is not exist, the window should be shown at first wrong version comed
                    try { showMsg = !(OwnerDocument as MorpheusDeviceDocument).VrfVersionMissmatchMsgIsShown; }
                    catch { }

                    if (showMsg)
                    {
                        try
                        {

                            MorpheusDeviceDocument doc = OwnerDocument as MorpheusDeviceDocument;
                            // If ShowErrorMessage throws, the shown flag is not set, so the next
                            // version event tries again.
                            doc.DocumentManager.ShowErrorMessage(doc.Morpheus, text, MessageTypes.Info, true);

                            (OwnerDocument as MorpheusDeviceDocument).VrfVersionMissmatchMsgIsShown = true;
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Takes the device info: features, serial number, production mode, logout button and
        /// last-connected device. With user management active the user name is left to
        /// UserInfoChanged.
        /// </summary>
        private void DeviceDocument_DeviceInfoChanged(object sender, DeviceEventArgs e)
        {
            bool useDBManagement = false;
            MorpheusDeviceDocument doc = null;
            try {
                doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument; 
                // If the document cannot be read, user management counts as off and the department
                // title path below may run.
                useDBManagement = doc.IsUserManageActive;
            }
            catch { }

            try
            {
                try
                {
                    // The features are copied onto the device object first, so the DeviceFeatures
                    // passed on below match them.
                    doc.Morpheus.Features = e.Device.Features;
                }
                catch { }
                // Without user management the name comes straight from the document and the type
                // is reset to unknown.
                if (useDBManagement == false)
                {
                    _userName = MorpheusDeviceDocument.GetUserName(doc);
                    _usreType = (int)Verifier.Device.UserType.UnknownUser; ;
                    ReloadUserName();
                    // not to overwrite the Gerätverantwortlicher, while it is Manage Users exist
                    if (doc.Morpheus.IsActivated)
                    {
                        OwnerDocument.DocumentManager.GetDepartmentDocument().UpdateTitle(this._userName);
                    }
                }
            }
            catch { }
            deviceInfoControl.SerialNumber = e.Device.SerialNumber;
            deviceInfoControl.DeviceFeatures = e.Device.Features;
            // Stored for Reload and buttonDeviceMsgsShowHide_Click, which use it to choose the
            // product list.
            this._isProductionMode = e.Device.IsProductionMode;

            DeviceTypes type = DeviceTypes.Unknown;
            try
            {
                // Parsed from the owner's device, not from the event device; a parse failure keeps
                // Unknown, which matches none of the remember cases below.
                type = DeviceType.Parse(OwnerDocument.DeviceDocument.Device.SerialNumber);
            }catch { }

            if (this._isProductionMode && this._useInternFunction && (!this.listViewProductMessage.Visible))
            {
                // only supporttest user can see the message list
                this.buttonDeviceMsgsShowHide.Text = Localizator.Translate("TransWin32.Text.ShowDeviceMessages", "Show device messages");
                // The list opens automatically only when it is not already showing, so a second
                // info event does not toggle it closed.
                this.buttonDeviceMsgsShowHide_Click(this, null);
            }

            // handle for buttoanLogout
            try {
                this.buttonLogout.Visible = useDBManagement;
                // The summary ends 15 pixels before whichever button sits to its right; for
                // example, with the info toggle at 529, the width becomes 514.
                if (!useDBManagement) { this.labelDevSummary.Width = this.buttonDeviceInfoShowHide.Left - 15; }
                else { this.labelDevSummary.Width = this.buttonLogout.Left - 15; }
                
                this.panelHeader.Refresh();
            } catch { }

            // write the LastDevConnected in setting

            // o2019-03-11 hanlde not to write device info when connection is automatic it self.
            try
            {
                // Automatic connections do not overwrite the remembered last-connected device.
                if(!(OwnerDocument as MorpheusDeviceDocument).IsAutoConnection)
                {
                    // MLV and Cube devices are remembered in separate slots, each with its MAC
                    // address and serial number.
                    if ((type == DeviceTypes.DevMLV) || type == DeviceTypes.DevMLVPlus)
                    {
                        OwnerDocument.DocumentManager.LastUserConnectedMLV = e.Device.MacAdress;
                        OwnerDocument.DocumentManager.LastUserConnectedMLVSerial = e.Device.SerialNumber;
                    }
                    if ((type == DeviceTypes.DevMLVCube) || type == DeviceTypes.DevMLVCubePlus)
                    {
                        OwnerDocument.DocumentManager.LastUserConnectedMLVCube = e.Device.MacAdress;
                        OwnerDocument.DocumentManager.LastUserConnectedMLVCubeSerial = e.Device.SerialNumber;
                    }
                }
                // The image control gets the device type even on automatic connections.
                this.deviceLiveImageControl.DevType = type;
            }catch { }
        }
        /// <summary>
        /// Updates the logout button and the user name and role when user management is active, and
        /// passes scan and audit rights to the live image.
        /// </summary>
        private void DeviceDocument_UserInfoChanged(object sender, DeviceEventArgs e)
        {
            //check if db used users
            bool useDBManagement = false;
            try
            {
                MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
                useDBManagement = doc.IsUserManageActive;
            }
            catch { }
            
            // This runs before the user name update, so the header layout is corrected even if
            // reading the user fails below.
            this.buttonLogout.Visible = useDBManagement;
            if (!useDBManagement) { this.labelDevSummary.Width = this.buttonDeviceInfoShowHide.Left - 15; }
            else { this.labelDevSummary.Width = this.buttonLogout.Left - 15; }
            this.panelHeader.Refresh();

            // set the user name
            try
            {
                MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
                if (useDBManagement)
                {
                    _userName = MorpheusDeviceDocument.GetUserName(doc);
                    _usreType = MorpheusDeviceDocument.GetUserType(doc);

                    // The device's Responsible field is kept in line with the shown user name.
                    try { doc.Device.Responsible = this._userName; }
                    catch { }

                    // Types below -2 are not valid user types and are shown as unknown.
                    try { if (_usreType < -2) { _usreType = (int)Verifier.Device.UserType.UnknownUser; } }
                    catch { _usreType = (int)Verifier.Device.UserType.UnknownUser; }
                    
                    ReloadUserName();

                    //2023-05-08: do not handle GMP mode
                    if (!VrfDataServerDllClient.IsStrictMode)
                    {
                        // not to overwrite the Gerätverantwortlicher, while it is Manage Users exist
                        try
                        {
                            if ((OwnerDocument as MorpheusDeviceDocument).Morpheus.IsActivated)
                            {
                                OwnerDocument.DocumentManager.GetDepartmentDocument().UpdateTitle(this._userName);
                            }
                        }
                        catch { }
                    }
                }
                // Rights are passed on only while the image is visible; when the login panel has
                // hidden it, this step is skipped until the next user event.
                if (this.deviceLiveImageControl.Visible && (doc != null))
                {
                    this.deviceLiveImageControl.CanDoEvaluate(doc.HasRightToScan());
                    this.deviceLiveImageControl.HasRightsToDeleteFile = doc.HasRightToAuditTrailConfigure();
                }
                
            }
            catch { }
        }
        /// <summary>
        /// May be raised from another thread, so it re-enters itself on the UI thread before the
        /// dialog is touched.
        /// </summary>
        private void DeviceDocument_UserListRefreshed(object sender, DeviceEventArgs e)
        {
            if (this.InvokeRequired)
            {
                DeviceEventHandler d = new DeviceEventHandler(DeviceDocument_UserListRefreshed);
                // Invoke waits until the UI thread has run the handler, so the raising thread is
                // blocked until the login panel is built.
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                try
                {
                    // The user list XML is kept for showLoginDialog, which reads USERLIST and
                    // ACTIVEUSER from it.
                    this._config = e.Tag as XmlDocument;
                    showLoginDialog();
                }
                catch { }
            }
        }
        private void DeviceDocument_ConfigCocoonChanged(object sender, DeviceEventArgs e)
        {
            try
            {
                // A tag that is not an XmlDocument gives null here, and the dereference below ends
                // in the catch.
                XmlDocument root = e.Tag as  XmlDocument;
                // This event carries CONFIGCOCOON directly under the root element, while
                // DeviceDocument_ConfigChanged finds it under CONFIG.
                XmlNode node = root.DocumentElement["CONFIGCOCOON"]["ORDERNUMBER"];
                if (node != null)
                {
                    OrdernumberData tmpOrd = new OrdernumberData("ORDERNUMBER", node.ParentNode);
                    // The encoding is set before Ordernumber is read, so the value is taken as
                    // Base64 encoded.
                    tmpOrd.ValueEncoding = XmlValueEncodings.Base64;
                    // Line feeds become CRLF so the order number shows properly in the text box;
                    // tabs are kept here.
                    string ordNr = tmpOrd.Ordernumber.Replace("\n", "\r\n");
                    _orderNumberString = ordNr;
                    tmpOrd = null;
                    // Reload then shows the new order number in the header.
                    this.Reload();
                }
            }
            catch { }
        }
        /// <summary>
        /// Takes the apertures of the active device entry; on any missing node only the 1D aperture
        /// is reset to 0.
        /// </summary>
        private void DeviceDocument_ConfigDeviceChanged(object sender, DeviceEventArgs e)
        {
            // send the apertur to the LiveimageCOntrol
            if (this.deviceLiveImageControl != null)
            {
                try
                {
                    XmlDocument root = e.Tag as XmlDocument;
                    XmlNode node = root.DocumentElement["CONFIGDEVICE"]["DEVICES"];
                    // The ACTIVE attribute names the device entry whose apertures apply; for
                    // example, ACTIVE="B" picks the DEVICE element with NAME="B".
                    string active = node.Attributes["ACTIVE"].Value;
                    XmlNode child = node.SelectSingleNode("DEVICE[@NAME=\"" + active + "\"]");
                    this.deviceLiveImageControl.AperturConfigured = int.Parse(child.Attributes["APERTURE"].Value);
                    // If APERTURE parses but APERTURE2D fails, the catch still resets the 1D value
                    // to 0.
                    this.deviceLiveImageControl.Apertur2DConfigured = int.Parse(child.Attributes["APERTURE2D"].Value);
                }
                catch { this.deviceLiveImageControl.AperturConfigured = 0; }
            }
        }
        /// <summary>
        /// USESCANMODE &gt; 0 switches the scan mode on; a missing IMAGEROTATION means no rotation.
        /// </summary>
        private void DeviceDocument_ConfigPreferencesChanged(object sender, DeviceEventArgs e)
        {
            if (this.deviceLiveImageControl != null)
            {
                try
                {
                    XmlDocument root = e.Tag as XmlDocument;
                    XmlNode node = root.DocumentElement["CONFIGPREFERENCES"]["CONTROL"];
                    // USESCANMODE is required; if it is missing or cannot be parsed, the whole
                    // preference update is skipped.
                    int mode = int.Parse(node.Attributes["USESCANMODE"].Value);
                    
                    // 2017-04-21: Handle for check the attribute of IMAGEROTATION
                    int imagerotation = 0;
                    try { imagerotation = int.Parse(node.Attributes["IMAGEROTATION"].Value); }
                    catch { }

                    // For example, USESCANMODE "2" switches scan mode on, and "0" or a negative
                    // value switches it off.
                    this.deviceLiveImageControl.SetMorpheusPreference((mode > 0), imagerotation );
                }
                catch { }
            }
        }
        private void DeviceDocument_StartLiveScanAckReceived(object sender, DeviceEventArgs e)
        {
            Debugging.DebugTranswin32("DeviceDocument_StartLiveScanAckReceived Start Live Image Ack comes");
            // The acknowledgement moves the image into the live state and ends any file-opening
            // state.
            deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.LiveScanIsInProgress);
            deviceLiveImageControl.IsFileOpening = false;

            if (OwnerDocument is MorpheusDeviceDocument)
            {
                if (OwnerDocument.DocumentManager.ActiveDocument != OwnerDocument) 
                {
                    // A live scan makes this device document the active one in the document
                    // manager.
                    OwnerDocument.DocumentManager.ActiveDocument = OwnerDocument; 
                }
                try
                {
                    // A busy device overrides the live state that was just set.
                    if ((OwnerDocument as MorpheusDeviceDocument).IsDeviceBusy > 0)
                    {
                        deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.DeviceIsBusy);
                    }
                }
                catch { }
            }
        }
        private void DeviceDocument_StopLiveScanAckReceived(object sender, DeviceEventArgs e)
        {
            // The stop acknowledgement sets ready first; a busy device then overrides it.
            deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.ReadyForLiveScan);
            deviceLiveImageControl.IsFileOpening = false;

            try
            {
                if ((OwnerDocument as MorpheusDeviceDocument).IsDeviceBusy > 0)
                {
                    deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.DeviceIsBusy);
                }
            }
            catch { }
        }
        /// <summary>
        /// Receives a live image frame. Non-Cube devices are stopped after each frame, so one frame
        /// is shown per request; Cube-type devices get the stop before the image is shown.
        /// </summary>
        private void DeviceDocument_LiveScanReceived(object sender, DeviceEventArgs e)
        {
            MorpheusDeviceDocument doc = null;
            if (OwnerDocument.DeviceDocument is MorpheusDeviceDocument)
            {
                doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
            }
            // Frames are ignored when the device document is of another type.
            if (doc == null) {return; }
            
            // While the adjustment dialog is open, frames are ignored.
            if (doc.IsAdjustmentDialogOpened) {
                // The image shows no data while the adjustment dialog is open, instead of the
                // incoming frame.
                deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDataIsAvailable);
                return; 
            }
            if (e.Device != null)
            {
                DeviceTypes dt = DeviceType.Parse(e.Device.SerialNumber);
                if (DeviceType.isTheSameDeviceIgnorPlus(dt, DeviceTypes.DevMLVCube))
                {
                    doc.Morpheus.Send(CommandType.StopLiveScan);
                }
                try
                {
                    XmlDocument root = e.Tag as XmlDocument;
                    XmlNode node = root.DocumentElement["LIVESCAN"]["SCAN"];
                    this.deviceLiveImageControl.XmlDocument = root;
                    // The whole document is set before its SCAN node, and the picture type last; a
                    // missing LIVESCAN or SCAN only writes to the console and leaves the image
                    // unchanged.
                    this.deviceLiveImageControl.XmlScan = node;
                    this.deviceLiveImageControl.PictureType = PictureType.Livebild;
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(string.Format("Can not read imagedata:{0}", ex.Message));
                }

                if (this.deviceLiveImageControl != null)
                {
                    // An empty text removes any status text from the image once a frame has
                    // arrived.
                    this.AddTextOnImage("");
                }

                // do not stop the live image, while the statistic mode is active for Cube
                // Handle for CUBE feature
                if (!DeviceType.isTheSameDeviceIgnorPlus(dt, DeviceTypes.DevMLVCube))
                {
                    // Non-Cube devices get the stop only after the frame is shown.
                    doc.Morpheus.Send(CommandType.StopLiveScan);
                }
            }
        }
        private void DeviceDocument_ScanResultReceived(object sender, DeviceEventArgs e)
        {
            if (e.Device != null)
            {
                try
                {
                    XmlDocument root = e.Tag as XmlDocument;
                    XmlNode scan = root.DocumentElement["SCANRESULT"]["SCAN"];

                    // Scan results set the picture type before the XML, the reverse of the live
                    // frame order.
                    this.deviceLiveImageControl.PictureType = PictureType.Scan;
                    this.deviceLiveImageControl.XmlDocument = root;
                    this.deviceLiveImageControl.XmlScan = scan;

                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(string.Format("Can not read imagedata:{0}", ex.Message));
                }
            }

            // The image text is cleared even when the event has no device.
            if (this.deviceLiveImageControl != null)
            {
                this.AddTextOnImage("");
            }
        }
        /// <summary>
        /// A string tag starting with "&lt;Profile&gt;" carries the profile name; an XML tag
        /// carries the order number, Base64 encoded.
        /// </summary>
        private void DeviceDocument_ConfigChanged(object sender, DeviceEventArgs e)
        {
            if (e.Device != null)
            {
                try
                {
                    // String tags always trigger Reload, even when they do not start with the
                    // profile prefix.
                    if (e.Tag is string)
                    {
                        string txt = e.Tag as string;
                        string doneText = "";
                        string startTag = "<Profile>";
                        if (txt.StartsWith(startTag))
                        {
                            // For example, "<Profile>Default" stores "Default".
                            doneText = txt.Substring(startTag.Length);
                            _profileString = doneText;
                        }
                        this.Reload();
                    }
                    else if (e.Tag is XmlDocument)
                    {
                        try
                        {
                            XmlDocument root = e.Tag as XmlDocument;
                            // Any missing level here throws into the inner catch, so the order
                            // number is left as it was.
                            XmlNode node = root.DocumentElement["CONFIG"]["CONFIGCOCOON"]["ORDERNUMBER"];
                            if (node != null)
                            {
                                OrdernumberData tmpOrd = new OrdernumberData("ORDERNUMBER", node.ParentNode);
                                tmpOrd.ValueEncoding = XmlValueEncodings.Base64;
                                // Line feeds become CRLF and tabs become spaces so the order
                                // number shows properly in the single-line box.
                                string ordNr = tmpOrd.Ordernumber.Replace("\n", "\r\n");
                                ordNr = ordNr.Replace("\t", " ");
                                _orderNumberString = ordNr;
                                tmpOrd = null;
                                this.Reload();
                            }

                        }
                        catch { }

                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(string.Format("Can not read imagedata:{0}", ex.Message));
                }
            }
        }

        public bool hasTextBoxFocus()
        {
            // True when any of the four text boxes has focus; the combo box is not included.
            return (textBoxOrderNumber.Focused
                || textBoxProfile.Focused
                || textBoxUserName.Focused
                || textBoxPassword.Focused) ;
        }

        /// <summary>
        /// Refreshes all texts and device data. It needs a device document; nothing is done without
        /// one.
        /// </summary>
        public override void Reload()
        {
            // Texts are translated before the document checks, so they update even when the method
            // returns early.
            Localizator.Translate(this);

            // do this to avoid illegalArgumentExcepton
            if (OwnerDocument == null) return;
            if (!(OwnerDocument is IDocumentDevice)) return;

            try
            {
                // Internal functions need both the DEVELOPER and the SUPPORTTEST permission.
                this._useInternFunction = (Configuration.User.PermissionNode["DEVELOPER"] != null) &&
                                          (Configuration.User.PermissionNode["SUPPORTTEST"] != null);
            }
            catch { }

            // Here the owner itself is cast, while the event handlers cast
            // OwnerDocument.DeviceDocument.
            MorpheusDeviceDocument doc = OwnerDocument as MorpheusDeviceDocument;
            this.labelCaption.Text = OwnerDocument.Title;

            _userName = MorpheusDeviceDocument.GetUserName(doc);
            _usreType = MorpheusDeviceDocument.GetUserType(doc);
            // Reload always re-reads the user name and role, so the summary line stays in step
            // with the document.
            ReloadUserName();

            deviceInfoControl.SerialNumber = doc.Device.SerialNumber;
            deviceInfoControl.DeviceFeatures = doc.Morpheus.Features;
            // for the master version, data differens, from the simple
            string txtVer = ConvertVersion(doc.Morpheus);
            deviceInfoControl.VersionInfo = txtVer;

            deviceInfoControl.DeviceType = (Verifier.Device.DeviceType.Text(doc.Device.SerialNumber));
            deviceInfoControl.DeviceState = doc.Device.State.ToString();

            if ((doc != null))
            {
                
                MorpheusDeviceDocument morDev = doc;
                deviceInfoControl.IPAddress = morDev.DeviceIp;
                deviceInfoControl.IPPort = morDev.DevicePort;
                if(!string.IsNullOrEmpty(morDev.DeviceMacAdresse))
                {
                    this.deviceInfoControl.IPPort += " [MAC: " + morDev.DeviceMacAdresse + "]";

                }

                try
                {
                    bool stromodeActive = bool.Parse(Configuration.Application.Xml["STATISTICMODE"]["SN_" + doc.Device.SerialNumber].Attributes["ACTIVE"].Value);
                    if (stromodeActive)
                    {
                        try
                        {
                            // When statistic mode is active for this serial number, an existing
                            // statistic file is opened as a scan document.
                            string filepath = ScanDocument.DataPath + "\\_SM_" + doc.Device.SerialNumber + ".tws";
                            // Every Reload that finds this file calls CreateDocument for it.
                            if (VrfDataServerDllClient.isFileExists(filepath))
                            {

                                ScanDocument.CreateDocument(filepath, OwnerDocument.DocumentManager, OwnerDocument);
                            }
                        }
                        catch { }
                    }
                }
                catch { }


                // The profile text comes from the device document's ProfileName; the box is
                // reachable with Tab only when it has a value.
                if (!String.IsNullOrEmpty(morDev.ProfileName))
                {
                    this.textBoxProfile.Text = morDev.ProfileName;
                    this.textBoxProfile.TabStop = true; 
                }
                else
                {
                    this.textBoxProfile.TabStop = false; 
                    this.textBoxProfile.Text = "";
                }

                if( this._orderNumberString.Length > 0)
                {
                    this.textBoxOrderNumber.TabStop = true; 
                    // For example, a 291-pixel box gives a usable width of 281; a longer order
                    // number is scrolled to its end.
                    int width = this.textBoxOrderNumber.Width - 10;
                    int txtWidth = 0;
                    string cutStr = "";

                    cutStr = this._orderNumberString;
                    this.textBoxOrderNumber.Text = cutStr;
                    try
                    {
                        txtWidth = TextRenderer.MeasureText(this.textBoxOrderNumber.CreateGraphics(), cutStr, this.textBoxOrderNumber.Font).Width;
                        // A long order number is scrolled to its end so the last characters stay
                        // visible.
                        if (txtWidth > width)
                        {
                            this.textBoxOrderNumber.SelectionStart = this.textBoxOrderNumber.TextLength;
                        }
                        else { this.textBoxOrderNumber.SelectionStart = 0; }
                    }
                    catch { }
                }
                else { 
                    this.textBoxOrderNumber.TabStop = false; 
                    this.textBoxOrderNumber.Text = ""; }
           }

            this.labelUserName.Text = (Localizator.Translate("PasswordDialog.labelUserName", "User:"));
            this.labelPassword.Text = (Localizator.Translate("PasswordDialog.labelPassword", "Password:"));
            this.buttonShowDevInfo.Text = (Localizator.Translate("TransWin32.Text.ShowDeviceInfo", "Show device info"));
            this.buttonLoginInPanel.Text = Localizator.Translate("Global.buttonLogin", "Login");
            this.labelActiveUser.Text = Localizator.Translate("UserLoginDialog.labelActiveUser", "Active user:");
            this.buttonLogin.Text = Localizator.Translate("Global.buttonLogin", "Login");
            this.buttonLogout.Text = Localizator.Translate("Global.buttonLogout", "Logout");
            // For Active Directory users who do not authenticate, the logout button becomes the
            // settings button that buttonLogout_Click handles.
            if (VrfDataServerDllClient.IsActiveDirecotry)
            {
                if (!VrfDataServerDllClient.IsActiveDirecotryAuthenticateUser)
                {
                    // if user does not belong the Admin group
                    this.buttonLogout.Text = Localizator.Translate("Global.buttonADSetting", "Active Directory Setting");

                    //2020-11-10
                    this.buttonLogout.Visible = !VrfDataServerDllClient.IsBrowsBackupMode;
                }
                else
                {
                    this.buttonLogout.Visible = true;
                }
            }
            else if (VrfDataServerDllClient.IsStrictMode)
            {
                // Strict mode always shows the logout button, which then uses the GMP logout.
                this.buttonLogout.Visible = true;
            }

            this.labelOrderNumber.Text = Localizator.Translate("SymbolResult.Text.Ordernumber", 
                                        "Order Number") + ":";
            this.labelProfileselect.Text = Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ":";
            // The Tag key keeps the toggle's current show/hide state, and the current text is the
            // fallback when no translation exists.
            this.buttonDeviceInfoShowHide.Text = Localizator.Translate((string)this.buttonDeviceInfoShowHide.Tag, this.buttonDeviceInfoShowHide.Text);
            this.buttonDeviceMsgsShowHide.Text = Localizator.Translate((string)this.buttonDeviceMsgsShowHide.Tag, this.buttonDeviceMsgsShowHide.Text);

            // For production devices and internal users the message list is opened automatically.
            if (this._isProductionMode && this._useInternFunction && (!this.listViewProductMessage.Visible))
            {
                // only supporttest user can see the message list
                this.buttonDeviceMsgsShowHide.Text = Localizator.Translate("TransWin32.Text.ShowDeviceMessages", "Show device messages");
                this.buttonDeviceMsgsShowHide_Click(this, null);
            }

            // Translations of the image control are refreshed only while it is visible.
            if ((this.deviceLiveImageControl != null) && (this.deviceLiveImageControl.Visible))
            {
                this.deviceLiveImageControl.ReloadTranslation();
            }
            // Refresh also repaints the statistic note drawn by the Paint handler.
            this.Refresh();
        }

        /// <summary>
        /// Reads name and role from the document again and shows them; an inactive role is shown in
        /// red.
        /// </summary>
        public void ReloadUserName()
        {
            try
            {
                // Each value is read in its own try, so a failure keeps the previous value instead
                // of losing both.
                _usreType = (int)MorpheusDeviceDocument.GetUserType(OwnerDocument as MorpheusDeviceDocument);
            }
            catch { }
            try
            {
                _userName = MorpheusDeviceDocument.GetUserName(OwnerDocument as MorpheusDeviceDocument);
            }
            catch { }

            // The summary reads, for example, "User name: <name>, User role: <role>", with the
            // role part added only below.
            string text = Localizator.Translate("SymbolResult.Text.Responsible", "User name")
                                + ": " + _userName;

            bool inactive = false;
            // translate the User Type (not Inactive)
            if (_usreType >= (int)Verifier.Device.UserType.None)
            {
                string type = ManageUserDialog.GetStringFromUserType((UserType)_usreType);
                text = text + ", " + Localizator.Translate("SymbolResult.Text.UserRole", "User role")
                        + ": " + type;

                // The untranslated type text from GetStringFromUserType is compared, so the red
                // colour does not depend on the UI language.
                inactive = (type.CompareTo("Inactive") == 0);
            }

            this.labelDevSummary.Text = text;
            this.labelDevSummary.ForeColor = inactive ? Color.Red : Color.Blue;
            this.labelDevSummary.Refresh();

            // The info panel's responsible field always follows the shown user name.
            this.deviceInfoControl.Responsible = _userName;
        }
        /// <summary>
        /// Replaces the normal view with the login panel and fills the user choice from _config.
        /// </summary>
        public void showLoginDialog()
        {
            // Set Manage user:
            // show requesting dialog
            this.deviceInfoControl.Visible = false;
            // Every normal view part is hidden, so only the caption and the login panel remain.
            this.loglist.Visible = false;
            this.deviceLiveImageControl.Visible = false;
            this.panelHeader.Visible = false;
            this.listViewProductMessage.Visible = false;
            this.labelDevSummary.Visible = false;

            // For example, a 923-pixel view gives an 800-pixel panel at left 61 and top 47, which
            // is 20 pixels below the caption's bottom at 27.
            int panelWid = Math.Min(800, this.Width);
            int left = (this.Width - panelWid) / 2;
            if (left < 0) { left = 0; }
            // show as accepting dilaog
            this.panelLogin.SetBounds(left, labelCaption.Top + labelCaption.Height + 20, panelWid, panelLogin.Height);
            this.panelLogin.Visible = true;
            // The password is cleared each time the panel opens, while the name choices are kept.
            this.textBoxPassword.Text = "";

            // Show the combobox of usernames to select
            if (_userList != null) { _userList.Clear(); }
            else { _userList = new List<User>(); }

            this.comboBoxUserName.Items.Clear();
            User activeUser = null ;
            try
            {
                // An active user with no name or of inactive type counts as nobody logged in.
                activeUser = new User(this._config.DocumentElement["USERLIST"]["ACTIVEUSER"]);
                if ( String.IsNullOrEmpty(activeUser.Name) || (activeUser.UserType == UserType.None))
                {
                    activeUser = null;
                }
            } catch { }

            this.textActiveUser.Text = Localizator.Translate("TransWin32.Text.NoUserLoggedIn", "No user logged in");
            if(activeUser != null)
            {
                this.textActiveUser.Text = activeUser.Name ;
            }
            // Kept for buttonLoginInPanel_Click, which logs out the active user before a different
            // user logs in.
            this._activeUser = activeUser;

            try
            {
                bool lastFound = false;
                if (this._config != null)
                {
                    XmlNode node = this._config.DocumentElement["USERLIST"];
                    if (node != null)
                    {
                        // Each USER element becomes one combo item and one list entry; names that
                        // appear twice are added twice.
                        foreach (XmlNode user in node.SelectNodes("USER"))
                        {
                            User u = new User(user);
                            this.comboBoxUserName.Items.Add(u.Name);
                            _userList.Add(u);
                            if (u.Name.CompareTo(this._lastSelectedUserName) == 0)
                            {
                                lastFound = true;
                            }
                        }
                    }

                    // change to textbox is the user is more that allowed
                    if (_userList.Count > CNTOFUSERWITHCOMBOBOX) {
                        this.comboBoxUserName.Visible = false;
                        // The text box is refilled with the last typed name, so the operator
                        // usually only has to enter the password.
                        this.textBoxUserName.Text = this._userNameLastInput;
                        this.textBoxUserName.Visible = true;
                    } else { 
                        this.comboBoxUserName.Visible = true;
                        this.textBoxUserName.Visible = false;

                        // Only the preselection below depends on the sort order, which here is the
                        // combo box's sort.
                        if (_userList.Count > 0) { this.comboBoxUserName.Sorted = true; }
                        // Preselect the active user, otherwise the last chosen user, otherwise the
                        // first sorted entry.
                        if (this._activeUser != null) { this.comboBoxUserName.SelectedItem = this._activeUser.Name; }
                        else if (lastFound) { this.comboBoxUserName.SelectedItem = this._lastSelectedUserName; }
                        else if (_userList.Count > 0) { this.comboBoxUserName.SelectedItem = this.comboBoxUserName.Items[0]; }
                    }
                }
            }
            catch { }
            // Focus goes to the field the operator must fill next: the name when typed, else the
            // password.
            if (this.textBoxUserName.Visible) { 
                // With the text box shown, focus goes to the name field; otherwise the name is
                // preselected and focus goes to the password.
                this.textBoxUserName.Focus(); 
            }
            else { 
                this.textBoxPassword.Focus(); 
            }
        }
        /// <summary>
        /// Restores the normal layout after login: the device info panel only for non-2D devices,
        /// the live image only for 2D devices, and both message lists hidden.
        /// </summary>
        public void hideLoginDialog()
        {
            // device control
            this.deviceInfoControl.Visible = (!this._is2DDevice);
            // Non-2D devices get the info panel back directly under the header, 5 pixels lower.
            if (!this._is2DDevice)
            {
                this.deviceInfoControl.Left = this.panelHeader.Left;
                this.deviceInfoControl.Top = panelHeader.Top + panelHeader.Height + (int)(5);
                this.deviceInfoControl.Visible = true;
            }
            this.loglist.Visible = false;
            this.deviceLiveImageControl.Visible = this._is2DDevice;
            this.panelHeader.Visible = true;
            this.labelDevSummary.Visible = true;
            this.listViewProductMessage.Visible = false;

            this.panelLogin.Visible = false;

            // Only the button texts are reset here; each button's Tag state is left as it was.
            this.buttonDeviceInfoShowHide.Text = Localizator.Translate("TransWin32.Text.ShowDeviceInfo", "Show device info");
            this.buttonDeviceMsgsShowHide.Text = Localizator.Translate("TransWin32.Text.ShowDeviceMessages", "Show device Messages");

        }

        /// <summary>
        /// Starts a measurement on the connected device. It returns without measuring when there is
        /// no device document, while a user-managed connection is still pending, or when the user
        /// has no right to measure.
        /// </summary>
        public void StartMeasurement(bool showordernumber)
        {
            MorpheusDeviceDocument doc = null;
            // Only a MorpheusDeviceDocument can measure; other types end here without any request.
            if (OwnerDocument.DeviceDocument is MorpheusDeviceDocument) {
                doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument; 
            }
            if (doc == null) { return; }
            // With user management, a measurement is refused while the connection is still
            // pending.
            if (doc.IsUserManageActive && doc.IsConnectionPending ) { return; }

            // Check the user rights for  measurement
            if (!doc.CheckHasRightToMeasureCode()) { return; }

            ScanType type = ScanType.Unknown;
            // 2022-11-09: Try to deal with 2DHR devices
            try
            {
                // 2D-HR scans do not go through ProcessScan; they are measured by starting a
                // normal live scan and leaving.
                type = ScanTypes.Parse(this.deviceLiveImageControl.XmlScan["DATA"].Attributes["TYPE"].Value);
                // The type is read from the image's current scan; without a scan the parse throws
                // and type stays Unknown.
                if(type == ScanType.SCANTYPE_MXH_2D)
                {
                    // Start live scan as normal measurement
                    doc.RequestStartLiveScan(false);
                    return;
                }
            }
            catch { }


            // request ordernumber and profilename from device, to make sure
            // the values are valid
            if (showordernumber)
            {
                try
                {
                    // With auto-editing mode 2 and a device that has not finished its last
                    // measurement, the order number dialog is opened on the device and requested
                    // instead of measuring; the measurement is not started in that case.
                    int autoEditing = Configuration.User.AutoEditOrdernumber;
                    // Only mode 2 checks the device first; other modes go straight to the
                    // measurement.
                    if (autoEditing == 2)
                    {
                        MorpheusDeviceDocument curDoc = OwnerDocument as MorpheusDeviceDocument;
                        bool deviceRedy = MorpheusDeviceDocument.HasDeviceNotCompleteMeasure(curDoc.DocumentManager,
                                                            curDoc.DocumentManager.ActiveDocument, false);
                        // A false result means the device has not finished its last measurement,
                        // so the dialog request below replaces the measurement.
                        if (!deviceRedy) {

                            try
                            {
                                XmlDocument root = new XmlDocument();
                                root.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                                XmlNode node;
                                node = SettingFile.InsertNode(root, root.DocumentElement, "TARGETGUI");
                                // The device is asked through a TARGETGUI node whose ACTION names
                                // the order number dialog.
                                SettingFile.EditAttribute(root, node, "ACTION", "OpenOrderNumberDialogBeforeMeasure");
                                (OwnerDocument as MorpheusDeviceDocument).Morpheus.Send(CommandType.TargetGUI, root);
                            }
                            catch { }
                            // Passes true, unlike the order number click handler, which passes
                            // false.
                            curDoc.RequestConfigOrdernumber(true);
                            return;
                        }
                    }
                }
                catch { }
            }

            // A new measurement ends any file-opening state of the image.
            deviceLiveImageControl.IsFileOpening = false;
            // 20101-02-18: Only overwrite SERIALNO for TransWin32 internal scan (otherwise CETOGHF is not correct!)
            try
            {
                // The serial number in the scan header is replaced only for certification scans,
                // so other scans keep the serial number the device wrote.
                ObjectiveType objType = ObjectiveTypes.Parse( this.deviceLiveImageControl.XmlScan["HEADER"].Attributes["OBJECTIVE"].Value);
                if ((objType == ObjectiveType.NotFromDevice) || (objType == ObjectiveType.NA))
                {
                    // For example, a certification scan gets the serial number of the owner's
                    // device in its SERIALNO attribute.
                    this.deviceLiveImageControl.XmlScan["HEADER"].Attributes["SERIALNO"].Value = OwnerDocument.DeviceDocument.Device.SerialNumber;
                }
            }
            catch (Exception) { }

            
            // 2018-11-20: Add a text on background of the image
            if ((type == ScanType.Unknown) || (type == ScanType.SCANTYPE_MXH))
            {
                // The wait text goes onto the image only for Unknown and MXH scans; 2D-HR scans
                // already returned above.
                string waitForScanStr = ";WaitForScan";
                deviceLiveImageControl.AddTextInIamgeControl(waitForScanStr, false);
            }


            //--- call transwin 32 images scan, else start live scan
            if ((OwnerDocument.DeviceDocument) is MorpheusDeviceDocument)
            {


                // The ROI document is built before the status line is written, so both use the
                // same ROI state.
                XmlDocument doneDoc = this.GetScanAndROIInfo();
                try {
                    string roistr = "";
                    // The ROI label only feeds the status file; an unfinished manual ROI is logged
                    // as no ROI.
                    if (this.deviceLiveImageControl.UsedRoiType == OverlayROIControl.cNOROI)
                    {
                        roistr = "No ROI";
                    }
                    else if (this.deviceLiveImageControl.UsedRoiType == OverlayROIControl.cFULLROI)
                    {
                        roistr = "Auto ROI";
                    }else{
                        try
                        {
                            this.deviceLiveImageControl.ActiveROI.GetROIPoints();
                            OverlayROIControl.ROIType usedROIType = this.deviceLiveImageControl.ActiveROI.TypeofROI;
                            if (this.deviceLiveImageControl.ActiveROI.IsROIFinished())
                            {
                                if (usedROIType == OverlayROIControl.ROIType.Parallelogram)
                                {
                                    roistr = "Manual 2D ROI";
                                }
                                else if (usedROIType == OverlayROIControl.ROIType.Bar)
                                {
                                    roistr = "Manual 1D ROI";
                                }
                            }
                            else
                            {
                                roistr = "No ROI";
                            }
                        }catch{}
                    }
                    // Each entry is a "key;value" pair, for example "ROI Type;Auto ROI" and "Scan
                    // triggered by;TransWin32".
                    List<string> writeInfo = new List<string>();
                    writeInfo.Add("ROI Type;" + roistr);
                    writeInfo.Add("Scan triggered by;" + (this.IsMeasureTriggerdByCubeScanKey ? "Scan key on device" :"TransWin32"));
                    
                    // A failure while writing the status is ignored, so ProcessScan below still
                    // runs.
                    VrfDataServerDllClient.VcomDSClntWrapper_WriteStatusToFile((int)ActionIDs.Start_Evaluation, writeInfo);
                }catch{}

                (OwnerDocument.DeviceDocument as MorpheusDeviceDocument).ProcessScan(doneDoc);
                // The scan-key flag is reset after each measurement, so a following measurement
                // counts as started from the application unless the flag is set again.
                this.IsMeasureTriggerdByCubeScanKey = false;
            }
        }

        /// <summary>
        /// Builds the VERIFIER document passed to ProcessScan: optionally the current scan, plus a
        /// ROI node whose type and points depend on the scan type, the ROI mode and whether the
        /// display is mirrored. Numbers are written with four decimals in the default culture so
        /// the decimal separator does not follow the PC locale.
        /// </summary>
        public XmlDocument GetScanAndROIInfo()
        {
            // Version 1.1
            ScanType scanNumType = ScanType.Unknown;
            // Width and height stay 0 when the scan lacks them, which turns off all pixel-based
            // ROI points below.
            int picWidth = 0;
            int picHeigth = 0;
            float px = 0f;
            float py = 0f;

            // Every number written below uses this culture, so 12.5 is always written with the
            // same decimal separator.
            System.Globalization.CultureInfo ci = BasicFunctions.DefaultCulture;

            XmlDocument doneDoc = new XmlDocument();

            // do this to decode the ROI type
            try
            {
                // Type, width and height stay NONE and 0 if the scan is missing or lacks these
                // attributes; the ROI code below then writes no points because it checks for a
                // positive size.
                scanNumType = ScanTypes.Parse(deviceLiveImageControl.XmlScan["DATA"].Attributes["TYPE"].Value);

                // For example, WIDTH="640" and HEIGHT="480" are used below to scale points to
                // percent.
                picWidth = int.Parse(this.deviceLiveImageControl.XmlScan["DATA"].Attributes["WIDTH"].Value);
                picHeigth = int.Parse(this.deviceLiveImageControl.XmlScan["DATA"].Attributes["HEIGHT"].Value);
            }
            catch { }

            // The result always starts as an empty VERIFIER root, so nothing from an earlier call
            // is left in it.
            doneDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
            if (deviceLiveImageControl.XmlScan != null)
            {
                // Only Profile, Image and 2D-HR scans copy the image; other types leave only the
                // SCAN node added below.
                switch (scanNumType)
                {
                    case ScanType.Profile:
                    case ScanType.Image:
                    case ScanType.SCANTYPE_MXH_2D:
                        {
                            bool overWriteScan = true;
                            // A measurement started by the device scan key keeps the device's own
                            // scan data, so the live image's SCAN node is not copied in.
                            if (IsMeasureTriggerdByCubeScanKey)
                            {
                                overWriteScan = false;
                            }
                            if (overWriteScan)
                            {
                                // The SCAN node of the live image replaces any SCAN under the new
                                // root, so the measurement sends the image the operator saw.
                                SettingFile.ReplaceNode("SCAN", deviceLiveImageControl.XmlScan.ParentNode, doneDoc.DocumentElement);
                            }
                        }
                        break;
                    default: break;
                }
            }
          
            // Make sure a SCAN node always exists so the ROI can be hung below it, even when no
            // image was copied.
            XmlNode scanNode = doneDoc.DocumentElement["SCAN"];
            if (scanNode == null)
            {
                // Inserted under the root when no scan was copied, so the ROI code below always
                // has a parent.
                scanNode = SettingFile.InsertNode(doneDoc, doneDoc.DocumentElement, "SCAN");

            }
            XmlNode roiNode = scanNode["ROI"];
            // Any ROI copied along with the scan is dropped so that only the readout area built
            // below is sent.
            if (scanNode != null && roiNode != null)
            {
                // A ROI that came along with the copied scan is removed; only the ROI built below
                // is sent.
                scanNode.RemoveChild(roiNode);
            }

            // Fill the readout areas
            if (deviceLiveImageControl.UsedRoiType != OverlayROIControl.cNOROI)
            {
                // ROI mode 1 is the drawn (manual) ROI; any other value than none or 1, such as
                // cFULLROI (auto ROI in StartMeasurement), falls to the SYMPOS branch.
                if (deviceLiveImageControl.UsedRoiType == 1)
                {
                    // The 1D path applies to MXH scans, or to line and 2D-MXH scans only when the
                    // measurement came from the device scan key.
                    if ((scanNumType == ScanType.SCANTYPE_MXH) ||
                            (IsMeasureTriggerdByCubeScanKey && ((scanNumType == ScanType.Profile) ||
                                (scanNumType == ScanType.SCANTYPE_MXH_2D)
                                ))
                        )
                    {
                        // Without an active ROI overlay nothing is added, even in manual mode.
                        if (this.deviceLiveImageControl.ActiveROI != null)
                        {
                            List<PointF> roiPts = this.deviceLiveImageControl.ActiveROI.GetROIPoints();
                            OverlayROIControl.ROIType type = this.deviceLiveImageControl.ActiveROI.TypeofROI; // values are not mirroed
                            if (roiPts.Count > 0)
                            {
                                // The ROI node is added even when the picture size is unknown; it
                                // then stays empty because the size check below fails.
                                roiNode = SettingFile.InsertNode(doneDoc, scanNode, "ROI");

                                if ((picWidth > 0) && (picHeigth > 0))
                                {
                                    if (type == OverlayROIControl.ROIType.Parallelogram)
                                    {
                                        // The 1D branch marks its type by adding the SetType1D
                                        // value to the shape type, so the receiver can tell a 1D
                                        // readout from the plain 2D types written below.
                                        SettingFile.EditAttribute(doneDoc, roiNode, "TYPE", ((int)OverlayROIControl.ROIType.Parallelogram + (int)OverlayROIControl.ROIType.RelativeFlag).ToString());
                                        // For example, a size factor of 1.5 is written as
                                        // "1.5000".
                                        SettingFile.EditAttribute(doneDoc, roiNode, "SizeFactor"
                                                                    , this.deviceLiveImageControl.ActiveROI.SizeFactor.ToString("F4", ci));
                                    }
                                    else if (type == OverlayROIControl.ROIType.Bar)
                                    {
                                        SettingFile.EditAttribute(doneDoc, roiNode, "TYPE", ((int)OverlayROIControl.ROIType.Bar + (int)OverlayROIControl.ROIType.RelativeFlag).ToString());
                                        try
                                        {
                                            // The cast gives null for overlays that are not bar
                                            // controls, and the catch then skips BarLength.
                                            float barLen = (this.deviceLiveImageControl.ActiveROI as OverlayROIBarControl).BarLength;
                                            SettingFile.EditAttribute(doneDoc, roiNode, "BarLength", barLen.ToString("F4", ci));
                                        }
                                        catch { }
                                        // 2012-01-25: Handle for store apertur value in scandata/Header
                                        try { SettingFile.EditAttribute(doneDoc, scanNode["HEADER"], "APERTURE", this.deviceLiveImageControl.AperturConfigured.ToString()); }
                                        catch { }
                                    }

                                    // Only the first points up to ThreePoint are written; any
                                    // further locating points of the ROI are ignored.
                                    int pcnt = Math.Min(roiPts.Count, (int)DeviceLiveImageControl.PointsType.ThreePoint);
                                    // Example for a 640-pixel wide image: x = 160 gives 25.0000,
                                    // or 75.0000 when the display is mirrored.
                                    for (int i = (int)DeviceLiveImageControl.PointsType.FirstPoint; i < pcnt; i++)//may have additional locate pointes
                                    {
                                        px = roiPts[i].X;
                                        py = roiPts[i].Y;
                                        // scale to 0 - 100%
                                        px = (float)px * 100f / picWidth;
                                        py = (float)py * 100f / picHeigth;

                                        // if mirrored -> turn over the pixelvalue
                                        if (deviceLiveImageControl.IsDisplayImageMirrored)
                                        {
                                            px = 100f - px;
                                        }
                                        // Attribute names come from the loop index plus one; for
                                        // example, index 0 writes P1X and P1Y.
                                        SettingFile.EditAttribute(doneDoc, roiNode, string.Format("P{0}X", i + 1), px.ToString("F4", ci));
                                        SettingFile.EditAttribute(doneDoc, roiNode, string.Format("P{0}Y", i + 1), py.ToString("F4", ci));
                                    }// endof for
                                }// endif Scanwid>0

                            }// if roiPts > 0
                        }
                    }// endof 1d
                    else if ((scanNumType == ScanType.Profile) ||
                             (scanNumType == ScanType.Image) ||
                             (scanNumType == ScanType.SCANTYPE_MXH_2D)
                             )
                    {
                        // Version 1.1, 2014-01-24: Add new Readout area Types (Squares)
                        if (this.deviceLiveImageControl.ActiveROI != null)
                        {
                            // Same steps as the 1D branch, but the types are written without the
                            // flag and the points stay in pixels.
                            List<PointF> roiPts = this.deviceLiveImageControl.ActiveROI.GetROIPoints();
                            OverlayROIControl.ROIType type = this.deviceLiveImageControl.ActiveROI.TypeofROI;
                            if (roiPts.Count > 0)
                            {
                                roiNode = SettingFile.InsertNode(doneDoc, scanNode, "ROI");

                                if ((picWidth > 0) && (picHeigth > 0))
                                {
                                    if (type == OverlayROIControl.ROIType.Parallelogram)
                                    {
                                        // The plain type value tells the receiver that the points
                                        // are in pixels.
                                        SettingFile.EditAttribute(doneDoc, roiNode, "TYPE", ((int)OverlayROIControl.ROIType.Parallelogram).ToString());
                                        SettingFile.EditAttribute(doneDoc, roiNode, "SizeFactor", this.deviceLiveImageControl.ActiveROI.SizeFactor.ToString("F4", ci));
                                    }
                                    else if (type == OverlayROIControl.ROIType.Bar)
                                    {
                                        SettingFile.EditAttribute(doneDoc, roiNode, "TYPE", ((int)OverlayROIControl.ROIType.Bar).ToString());
                                        try
                                        {
                                            float barLen = (this.deviceLiveImageControl.ActiveROI as OverlayROIBarControl).BarLength;
                                            SettingFile.EditAttribute(doneDoc, roiNode, "BarLength", barLen.ToString("F4", ci));
                                        }
                                        catch { }
                                        // 2012-01-25: Handle for store apertur value in scandata/Header
                                        try { SettingFile.EditAttribute(doneDoc, scanNode["HEADER"], "APERTURE", this.deviceLiveImageControl.AperturConfigured.ToString()); }
                                        catch { }
                                    }



                                    int pcnt = Math.Min(roiPts.Count, (int)DeviceLiveImageControl.PointsType.ThreePoint);
                                    for (int i = (int)DeviceLiveImageControl.PointsType.FirstPoint; i < pcnt; i++)//may have additional locate pointes
                                    {
                                        // In this branch the points stay in pixels, unlike the 1D
                                        // branch above; mirroring is done in pixel space by the
                                        // helper with the picture size.
                                        px = roiPts[i].X;
                                        py = roiPts[i].Y;
                                        if (deviceLiveImageControl.IsDisplayImageMirrored)
                                        {
                                            // The helper gets the picture size, so mirroring here
                                            // works in pixels rather than percent.
                                            BasicFunctions.mirrorPointInImage_XAchse(ref px, ref py, picWidth, picHeigth);
                                        }
                                        // Pixel values are written as they are, for example
                                        // "160.0000".
                                        SettingFile.EditAttribute(doneDoc, roiNode, string.Format("P{0}X", i + 1), px.ToString("F4", ci));
                                        SettingFile.EditAttribute(doneDoc, roiNode, string.Format("P{0}Y", i + 1), py.ToString("F4", ci));
                                    }// endof for
                                }// if scanwid > 0
                            }// if
                        }// if
                    }
                }// endof asd roireadarea is not NONE
                else
                {
                    //2012-01-07: use AREATYPE::4096 in datavisualisation
                    //use IFB as Type in ROI if type is notset
                    try
                    {

                        // Points come from the SYMPOS text as semicolon-separated coordinates;
                        // pairs 2/3 and 4/5 become P1 and P2, pair 0/1 becomes P3, so the stored
                        // order differs from the text order. Fewer than six parts throws and is
                        // swallowed, leaving no ROI node.
                        List<PointF> points = new List<PointF>();
                        // Gerät liefert XMLresults im Report und in Imagefile
                        string posStr = this.deviceLiveImageControl.XmlScan["SYMPOS"].FirstChild.Value;

                        // An all-zero leading position means the device found no symbol; the throw
                        // jumps to the empty catch so no ROI node is written.
                        if (posStr.StartsWith("0;0;0;0;0;0;"))
                        {
                            // bar pos not valid
                            throw new Exception();
                        }

                        // Example: "10;20;30;40;50;60" in a 100 x 200 image gives P1 = 30/20, P2 =
                        // 50/30 and P3 = 10/10, in percent.
                        string[] parts = posStr.Split(';');

                        // create insetn in 0 to 3 point and x values
                        points.Add(new PointF(float.Parse(parts[2], ci), float.Parse(parts[3], ci)));
                        points.Add(new PointF(float.Parse(parts[4], ci), float.Parse(parts[5], ci)));
                        points.Add(new PointF(float.Parse(parts[0], ci), float.Parse(parts[1], ci)));
                        roiNode = SettingFile.InsertNode(doneDoc, scanNode, "ROI");

                        // Default readout type when the scan carries no ROI TYPE: square plus the
                        // 1D flag. A TYPE read from the scan keeps its value but always gets the
                        // 1D flag added.
                        OverlayROIControl.ROIType tmpType = (OverlayROIControl.ROIType.Parallelogram | OverlayROIControl.ROIType.RelativeFlag);
                        try
                        {
                            // A TYPE read from the scan replaces the default; parse failures keep
                            // the default value.
                            tmpType = (OverlayROIControl.ROIType)Int32.Parse(this.deviceLiveImageControl.XmlScan["ROI"].Attributes["TYPE"].Value);
                            if (((int)(tmpType) & (int)OverlayROIControl.ROIType.RelativeFlag) == 0)
                            {
                                tmpType = tmpType | OverlayROIControl.ROIType.RelativeFlag;
                            }
                        }
                        catch { }

                        SettingFile.EditAttribute(doneDoc, roiNode, "TYPE", ((int)tmpType).ToString());

                        for (int i = 0; i < points.Count; i++)
                        {

                            // check the data format of points... if it is pixel, change it into values
                            px = points[i].X;
                            py = points[i].Y;
                            // scale to 0 - 100%
                            px = (float)px * 100f / picWidth;
                            py = (float)py * 100f / picHeigth;

                            SettingFile.EditAttribute(doneDoc, roiNode, string.Format("P{0}X", i + 1), px.ToString("F4", ci));
                            SettingFile.EditAttribute(doneDoc, roiNode, string.Format("P{0}Y", i + 1), py.ToString("F4", ci));
                        }// for

                    }
                    catch { }
                }// else
            }

            // no need to add this buy for the cube, saving the images
            if (IsMeasureTriggerdByCubeScanKey && (this.deviceLiveImageControl.PictureType == PictureType.ScanFile)
                && (scanNode != null) && (roiNode != null))
            {
                // For scan-key measurements on a scan file, the built ROI is removed again, so
                // only the scan goes to ProcessScan.
                scanNode.RemoveChild( roiNode);
            }

            return doneDoc;
        }

        public void AddTextOnImage(string keytext)
        {
            if (deviceLiveImageControl != null)
            {
                // An empty text sets the flag to true; callers such as ClearScanImage use this to
                // clear the image text.
                bool nv = false;
                if (String.IsNullOrEmpty(keytext)) { nv = true; }
                deviceLiveImageControl.AddTextInIamgeControl(keytext, nv);
            }
        }
        /// <summary>
        /// An expTime of -1 is passed on as it is; any other value is replaced by the stored one,
        /// then set to 55 when 0 or less and capped at 100.
        /// </summary>
        public  void setLiveImageExposureTime(int mode, int expTime)
        {
            if (deviceLiveImageControl != null)
            {
                // 2014-09-03: Handle for saving lastest exposure time for LiveImage
                if (expTime != -1) {
                    try
                    {
                        // Reads the value written by LiveExposureModeChange; for example, "55"
                        // followed by spaces is trimmed and parsed to 55.
                        string readStr = File.ReadAllText(_liveExposureTempFileName);
                        readStr = readStr.Trim();
                        expTime = Int32.Parse(readStr);
                    }
                    catch (Exception ex)
                    {
                        // A missing or unreadable file gives 0, which the check below raises to
                        // 55.
                        expTime = 0;
                        Verifier.Debugging.DebugTranswin32("Get live image Exposure Time from file failed. Exception: " + ex.ToString());
                    }
                    if (expTime <= 0) { expTime = 55; }
                    // For example, a stored 150 becomes 100 and a stored -5 becomes 55.
                    if (expTime > 100) { expTime = 100; }
                }
                deviceLiveImageControl.setLiveImageExposureTime(mode, expTime);
            }
        }

        public void ClearScanImage()
        {
            if (deviceLiveImageControl != null)
            {
                // Clearing sets the no-data state and removes the image text; a busy device then
                // overrides the state.
                deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.NoDataIsAvailable);
                
                this.AddTextOnImage("");
                try
                {
                    if ((OwnerDocument as MorpheusDeviceDocument).IsDeviceBusy > 0)
                        deviceLiveImageControl.UpdateProcessStatus(MLVProcessStatus.DeviceIsBusy);
                }catch{}
            }
        }
        public void CheckFocusOnImageControl()
        {
            if (deviceLiveImageControl != null)
            {
                // Does nothing when the image control does not exist.
                deviceLiveImageControl.CheckFocusOnImageControl();
            }
        }

        /// <summary>
        /// Version text as "version/build", or empty when the device has no version.
        /// </summary>
        private static string ConvertVersion(IDevice tmpdev)
        {
            string txtVer = "";
            if (tmpdev.SWVersion != null)
            {
                // The version is written first and the build is added after a slash only when it
                // is not empty.
                txtVer = tmpdev.SWVersion.ToString();
                if (!String.IsNullOrEmpty(tmpdev.BuildNumber))
                {
                    txtVer += "/" + tmpdev.BuildNumber;
                }
            }
            return txtVer;
        }

        public void SetROIType(int roitype)
        {
            if (deviceLiveImageControl != null)
            {
                // The ROI type is passed straight on; this view keeps no copy of it.
                deviceLiveImageControl.SetROIType(roitype);
            }
        }
        public bool IsLiveImagePossible()
        {
            if (deviceLiveImageControl != null)
            {
                // Without an image control no live image is possible.
                return deviceLiveImageControl.IsLiveImagePossible();
            }
            return false;
        }
        public  void OpenScanImage()
        {
            if (deviceLiveImageControl != null)
            {
                // Opening and saving are done by the image control; these methods only check that
                // it exists.
                deviceLiveImageControl.OpenImage();
            }
        }
        public void SaveScanImage()
        {
            if (deviceLiveImageControl != null)
            {
                deviceLiveImageControl.SaveImage();
            }
        }
        #region handle for  form controls
        /// <summary>
        /// The button's Tag holds the current state key; show places the info panel over the live
        /// image, no lower than 5 pixels above the bottom.
        /// </summary>
        private void buttonDeviceInfoShowHide_Click(object sender, EventArgs e)
        {
            string showTag = "TransWin32.Text.ShowDeviceInfo";
            string hideTag = "TransWin32.Text.HideDeviceInfo";

            // The Tag is set in Load, so it is always a string key when this runs.
            string state = (string)buttonDeviceInfoShowHide.Tag;

            if (state.CompareTo(showTag) == 0)
            {
                this.deviceInfoControl.Visible = (true);

                // Centred by the image width only; for example, an image 916 wide and a panel 383
                // wide give left 266.
                int left = (this.deviceLiveImageControl.Width - this.deviceInfoControl.Width) / 2;
                this.deviceInfoControl.Left = left;

                int top = this.deviceLiveImageControl.Top + (int)(100);
                // For example, with a view 692 high and a panel 458 high, a top of 231 would end
                // at 689, so it is moved up to 229.
                if ((top + this.deviceInfoControl.Height) > (this.Height - 5))
                {
                    top = this.Height - 5 - this.deviceInfoControl.Height;
                }
                this.deviceInfoControl.Top = top;

                this.buttonDeviceInfoShowHide.Tag = (hideTag);
                this.buttonDeviceInfoShowHide.Text = (Localizator.Translate((string)buttonDeviceInfoShowHide.Tag, "Hide device info"));
            }
            else
            {
                deviceInfoControl.Visible = (false);

                this.buttonDeviceInfoShowHide.Tag = (showTag);
                this.buttonDeviceInfoShowHide.Text = (Localizator.Translate((string)buttonDeviceInfoShowHide.Tag, "Show device info"));
            }
        }
        /// <summary>
        /// The Tag holds the state key. The list goes below the info panel, at least 300 pixels
        /// high, or over the bottom 400 pixels of the live image; production internal users get the
        /// product message list instead.
        /// </summary>
        private void buttonDeviceMsgsShowHide_Click(object sender, EventArgs e)
        {
            string showTag = "TransWin32.Text.ShowDeviceMessages";
            string hideTag = "TransWin32.Text.HideDeviceMessages";


            string state = (string)buttonDeviceMsgsShowHide.Tag;

            if (state.CompareTo(showTag) == 0)
            {
                this.loglist.Visible = true;
               int left, top, wid;
                int hei = 0;
                if (!this.deviceLiveImageControl.Visible)
                {
                    left = this.deviceInfoControl.Left;
                    top = this.deviceInfoControl.Bottom + (int)(10);
                    wid = this.loglist.Width;
                    // For example, with the info panel ending at 439 in a view 692 high, the list
                    // starts at 449 and its height of 243 is raised to 300.
                    hei = (this.Height - this.deviceInfoControl.Bottom - (int)(10));
                    if (hei < 300)
                    {
                        hei = 300;
                    }
                }
                else
                {
                    left = this.deviceLiveImageControl.Left;
                    // For example, a view 692 high puts the list at 292 with a height of 400.
                    top = this.Height - 400;
                    wid = this.loglist.Width;
                    hei = 400;
                }


                // Production devices used by internal users get the product list; everyone else
                // gets the log list in the same place.
                if (this._isProductionMode && this._useInternFunction)
                {
                    this.listViewProductMessage.SetBounds(left, top, wid, hei);
                    this.listViewProductMessage.Visible = (true);
                    this.loglist.Visible = (false);
                }
                else
                {

                    this.loglist.SetBounds(left, top, wid, hei);
                    this.loglist.Visible = (true);
                    this.listViewProductMessage.Visible = (false);
                }

                this.buttonDeviceMsgsShowHide.Tag = (hideTag);
                this.buttonDeviceMsgsShowHide.Text = (Localizator.Translate((string)buttonDeviceMsgsShowHide.Tag, "Hide device messages"));

            }
            else
            {
                loglist.Visible = (false);
                this.listViewProductMessage.Visible = (false);

                this.buttonDeviceMsgsShowHide.Tag = (showTag);
                this.buttonDeviceMsgsShowHide.Text = (Localizator.Translate((string)buttonDeviceMsgsShowHide.Tag, "Show device messages"));
            }
        }
        /// <summary>
        /// Order number editing is requested only with an open, idle, connected device and scan
        /// rights.
        /// </summary>
        private void textBoxOrderNumber_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                MorpheusDeviceDocument morDoc = OwnerDocument as MorpheusDeviceDocument;
                // Each check ends the click silently; an owner of another type throws, and the
                // exception is swallowed.
                if (!morDoc.Opened) { return; }
                if (morDoc.IsConnectionPending) { return; }
                if (morDoc.IsDeviceBusy > 0) { return; }
                if (!morDoc.HasRightToScan()) { return; }

                (OwnerDocument as MorpheusDeviceDocument).RequestConfigOrdernumber(false);
            }
            catch { }
        }

        private void textBoxProfile_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same checks as the order number box; if all pass, profile management is
                // requested.
                MorpheusDeviceDocument morDoc = OwnerDocument as MorpheusDeviceDocument;
                if (!morDoc.Opened) { return; }
                if (morDoc.IsConnectionPending) { return; }
                if (morDoc.IsDeviceBusy > 0) { return; }
                if (!morDoc.HasRightToScan()) { return; }

                (OwnerDocument as MorpheusDeviceDocument).RequestManageProfiles();
            }
            catch { }
        }
        /// <summary>
        /// This button tracks its state by its translated text, so both texts are translated before
        /// they are compared.
        /// </summary>
        private void buttonShowDevInfo_Click(object sender, EventArgs e)
        {
            string showTag = "Show device info";
            showTag = Localizator.Translate("TransWin32.Text.ShowDeviceInfo", showTag);
            string hideTag = "Hide device info";
            hideTag = Localizator.Translate("TransWin32.Text.HideDeviceInfo", hideTag);

            string state = this.buttonShowDevInfo.Text;

            // If the text was changed elsewhere, for example by Reload or the info panel's close
            // button, this compares it with the current translation.
            if (state.CompareTo(showTag) == 0)
            {
                this.deviceInfoControl.Visible = (true);
                // Shown at a fixed left of 20, 5 pixels below the top of the login panel.
                this.deviceInfoControl.Left = 20;
                this.deviceInfoControl.Top = this.panelLogin.Top + (int)(5);

                this.buttonShowDevInfo.Text = (hideTag);
            }
            else
            {
                deviceInfoControl.Visible = (false);

                this.buttonShowDevInfo.Text = (showTag);
            }

        }
        /// <summary>
        /// Sends a login request with user name, name encoding and password to the device. A
        /// different user than the active one is first logged out on the device.
        /// </summary>
        private void buttonLoginInPanel_Click(object sender, EventArgs e)
        {
            // Disabled during sending so a second click cannot send another request; every exit
            // except the missing document enables it again.
            this.buttonLoginInPanel.Enabled = false;
            bool isNewUser = false;
            string userName;
            // The visible input decides where the name comes from, the same rule that
            // UserNameEncoding uses.
            if (this.textBoxUserName.Visible)
            {
                userName = this.textBoxUserName.Text.Trim();
                // An empty name is rejected before any device traffic; the label turns red until
                // the next successful send.
                if (userName.Length == 0)
                {
                    userName = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserNameShouldNotBeEmpty"
                                , "User name should not be empty!", "");
                    this.labelUserName.ForeColor = Color.Red;

                    FlexibleMessagingBox.Show(userName,
                                   Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this.buttonLoginInPanel.Enabled = true;
                    return;
                }
                // Saved only after the empty check, so a rejected empty name does not replace the
                // last good input.
                this._userNameLastInput = this.textBoxUserName.Text.Trim();
                if( (this._activeUser != null) && (this._userNameLastInput.CompareTo(this._activeUser.Name) != 0))
                {
                    isNewUser = true;
                }
            }
            else
            {
                // The combo choice is remembered so the next login panel can preselect it.
                this._lastSelectedUserName = this.comboBoxUserName.Text.Trim();
                if ((this._activeUser != null) && (this._lastSelectedUserName.CompareTo(this._activeUser.Name) != 0))
                {
                    isNewUser = true;
                }
            }


            MorpheusDeviceDocument doc = OwnerDocument.DeviceDocument as MorpheusDeviceDocument;
            // Returning here leaves the login button disabled.
            if (doc == null) { return; }

            // before login with a new user, need to logout
            if (isNewUser)
            {
                try
                {
                    // The logout is sent as a TARGETGUI action, not as the device logout request.
                    XmlDocument iroot = new XmlDocument();
                    iroot.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                    XmlNode node;
                    node = SettingFile.AddNode(iroot, iroot.DocumentElement, "TARGETGUI");
                    SettingFile.EditAttribute(iroot, node, "ACTION", "TW32UserLogoutDone");
                    doc.Morpheus.Send(CommandType.TargetGUI, iroot);
                }
                catch { }
                // Blocks the UI thread for 2.5 s so the logout request is handled before the new
                // login arrives.
                System.Threading.Thread.Sleep(2500);
            }
            

            XmlDocument root = new XmlDocument();
            // The USER node is placed under REQUESTUSERCONNECTION, and it carries ENCODE, NAME and
            // PASSWORD.
            root.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER><REQUESTUSERCONNECTION/></VERIFIER>");

            XmlNode connectNode = SettingFile.InsertNode(root, root.DocumentElement["REQUESTUSERCONNECTION"], "USER");
            // UserNameEncoding is read here and again below; both reads must give the same value
            // so ENCODE matches how NAME is written.
            SettingFile.EditAttribute(root, connectNode, "ENCODE", UserNameEncoding);

            string name = "";
            if (this.textBoxUserName.Visible)
            {
                name = this.textBoxUserName.Text.Trim();
            }
            else { name = this.comboBoxUserName.Text.Trim(); }

            // Utf8 names are sent Base64 encoded so non-ASCII characters survive; ASCII names are
            // sent as typed.
            if (UserNameEncoding.CompareTo("Utf8")==0) { SettingFile.EditAttribute(root, connectNode, "NAME", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(name))); }
            else { SettingFile.EditAttribute(root, connectNode, "NAME", name); }

            // The password is trimmed, so spaces at either end are never sent.
            string pw = this.textBoxPassword.Text.Trim();
            SettingFile.EditAttribute(root, connectNode, "PASSWORD", pw);
            // The password is also kept Base64 encoded on the device document.
            doc._lastPasswordBase64 = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(pw));

            // The reply is not awaited here; the button is enabled again as soon as the request
            // has been sent.
            doc.Morpheus.Send( CommandType.RequestUserLogin, root);
 
            this.buttonLoginInPanel.Enabled = true;
            this.labelUserName.ForeColor = Color.Black;
        }
        private void textBoxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the password box sends the login like the button; the handler ignores its
            // arguments.
            if (e.KeyCode == Keys.Return)
            {
                this.buttonLoginInPanel_Click(this, null);
            }
        }

        #endregion

    }
}
