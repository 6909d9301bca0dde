/*
 * Fetches audit trail logs as XML, either from a data server client or from a backup archive, and
 * turns them into filtered LogEntry objects that two text panels show and a print document prints.
 * Load sizes the window, prepares the filter and a progress timer, and then starts DoCollectData
 * on a background thread. DoCollectData fills _xmlData and raises CollectDataCompleted. The
 * handler moves to the UI thread, clears the filter flags, and runs ParseAuditTrail,
 * ShowAuditTrail and UpdateControls in that order. Those three methods share _xmlData,
 * _logentries, the first and last timestamps, and the static _filterparams. _collectFinished tells
 * FormClosing whether a fetch is still running and whether to ask before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Threading;

using System.IO;

using Ixberel.VrfDataServerClient;

using Ixberel.IO.Localization;

namespace Audit_Trail_Viewer
{
    /// <summary>
    /// The form works in two visual states: panelReadStatus shows progress while logs are
    /// collected, and panelView shows the parsed log with its filter, preview and print actions.
    /// </summary>
    public class FormAuditTrailViewer : System.Windows.Forms.Form
    {
        #region Private Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelUsedFilter;
        private System.Windows.Forms.Label labelAuditView;
        private System.Windows.Forms.Button buttonPrintSettings;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonPrintPreview;
        private System.Windows.Forms.Label labelFilterDateTime;
        private System.Windows.Forms.Label labelFilterUser;
        private System.Windows.Forms.Label labelFilterAction;
        private AuditTrailTextPanel panelAuditHeader;
        /// <summary>
        /// Null means nothing has been collected yet, and only in that case does
        /// buttonGetLogFromDevice_Click start a fetch; DoCollectData or LoadSampleAuditTrail
        /// replace it, and ParseAuditTrail reads it.
        /// </summary>
        private System.Xml.XmlDocument _xmlData = null;
        /// <summary>
        /// The same list instance is created once and refilled in place by ParseAuditTrail, and it
        /// is handed to panelAuditView and _pd, so both see every refill without being reassigned.
        /// </summary>
        private System.Collections.Generic.List<LogEntry> _logentries;
        private System.Windows.Forms.Button buttonRefresh;
        private string _textLabelAuditView;
        private System.Windows.Forms.Label textFilterDateTimeFrom;
        private System.Windows.Forms.Label textFilterUser;
        private System.Windows.Forms.Label textFilterAction;
        private System.Windows.Forms.Label textFilterDateTimeTo;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Panel panelAction;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.Panel panelReadStatus;

        /// <summary>
        /// Polls the data server progress every five seconds while a fetch runs; it is created in
        /// Load, so it is null before Load has run.
        /// </summary>
        private System.Timers.Timer _checkInitDataserverStautsTimer;

        private System.Windows.Forms.Label textProgress;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panelView;
        private AuditTrailTextPanel panelAuditView;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelBakupFilePath = null;
        private System.Windows.Forms.ProgressBar progressBarEvaluation;
        /// <summary>
        /// A single print document that preview, print and page setup all reuse; each of them first
        /// copies the current entries, time range and filter text into it.
        /// </summary>
        private AuditTrailPrintDocument _pd;

        /// <summary>
        /// Static, so it is shared by every instance of the form and keeps the last chosen filter
        /// after the form closes; the collect-completed handler still clears its three Use flags
        /// after each load.
        /// </summary>
        private static FilterParameter _filterparams = null;
        private Verifier.Device.GifImage gifImage;
        private System.Threading.Thread _collectDataThread;

        /// <summary>
        /// Set only through InitSystemInfo and only while it is still null; it supplies the name
        /// used in report file names and the rights checked before printing.
        /// </summary>
        private Verifier.Device.User _currentUser;
        /// <summary>
        /// These start as MaxValue and MinValue so that any real timestamp narrows them; after
        /// ParseAuditTrail they hold the oldest and newest entry times in local time.
        /// </summary>
        private System.DateTime _firstLogEntry;
        private System.DateTime _lastLogEntry;
        private string _filterToString;
        /// <summary>
        /// True while idle; false from the moment the worker thread starts until the completion
        /// handler runs on the UI thread, and FormClosing reads it to decide whether to prompt.
        /// </summary>
        private bool _collectFinished = true;
        /// <summary>
        /// Chooses the backup-archive branch in DoCollectData instead of the live data server call.
        /// </summary>
        private bool _isLoadLogsFromFile = false;
        private string _zipFileName = "";

        private string _deviceName = "";
        private string _deviceSerialNumber = "";
        /// <summary>
        /// Set by the completion handler; UpdateControls uses it to enable or disable the filter,
        /// preview and print controls.
        /// </summary>
        private bool _loadLogSuccess = false;
        #endregion

        /// <summary>
        /// Raised from the worker thread in DoCollectData, so any subscriber must cope with being
        /// called off the UI thread.
        /// </summary>
        public event Verifier.Device.DataReceivedEventHandler CollectDataCompleted;

        /// <summary>
        /// Copying the delegate into a local first means an unsubscribe from another thread between
        /// the null check and the call cannot turn the call into a null invocation.
        /// </summary>
        protected virtual void OnCollectDataCompleted(Verifier.Device.DataReceivedEventArgs e)
        {
            Verifier.Device.DataReceivedEventHandler handler = CollectDataCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two top-level panels that both start hidden; Load shows the progress panel and
        /// the completion handler swaps it for the view panel. buttonClose carries
        /// DialogResult.Cancel, so clicking it ends a modal showing of this form.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUsedFilter = new System.Windows.Forms.Label();
            this.labelAuditView = new System.Windows.Forms.Label();
            this.buttonPrintSettings = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.labelFilterDateTime = new System.Windows.Forms.Label();
            this.labelFilterUser = new System.Windows.Forms.Label();
            this.labelFilterAction = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.textFilterDateTimeFrom = new System.Windows.Forms.Label();
            this.textFilterUser = new System.Windows.Forms.Label();
            this.textFilterAction = new System.Windows.Forms.Label();
            this.textFilterDateTimeTo = new System.Windows.Forms.Label();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.panelAction = new System.Windows.Forms.Panel();
            this.labelBakupFilePath = new System.Windows.Forms.Label();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.panelReadStatus = new System.Windows.Forms.Panel();
            this.progressBarEvaluation = new System.Windows.Forms.ProgressBar();
            this.textProgress = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panelAuditHeader = new AuditTrailTextPanel();
            this.panelView = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelAuditView = new AuditTrailTextPanel();
            this.panelAction.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.panelReadStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelView.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelUsedFilter
            // 
            this.labelUsedFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUsedFilter.Location = new System.Drawing.Point(9, 16);
            this.labelUsedFilter.Name = "labelUsedFilter";
            this.labelUsedFilter.Size = new System.Drawing.Size(216, 23);
            this.labelUsedFilter.TabIndex = 8;
            this.labelUsedFilter.Text = "Used filter:";
            // 
            // labelAuditView
            // 
            this.labelAuditView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAuditView.Location = new System.Drawing.Point(14, 192);
            this.labelAuditView.Name = "labelAuditView";
            this.labelAuditView.Size = new System.Drawing.Size(477, 27);
            this.labelAuditView.TabIndex = 20;
            this.labelAuditView.Text = "Audit view:";
            // 
            // buttonPrintSettings
            // 
            this.buttonPrintSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrintSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrintSettings.Location = new System.Drawing.Point(63, 52);
            this.buttonPrintSettings.Name = "buttonPrintSettings";
            this.buttonPrintSettings.Size = new System.Drawing.Size(148, 43);
            this.buttonPrintSettings.TabIndex = 7;
            this.buttonPrintSettings.Text = "Print";
            this.buttonPrintSettings.UseVisualStyleBackColor = true;
            this.buttonPrintSettings.Click += new System.EventHandler(this.buttonPrintSettings_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBack.Location = new System.Drawing.Point(262, 122);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(148, 32);
            this.buttonBack.TabIndex = 10;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrintPreview.Location = new System.Drawing.Point(63, 122);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(148, 32);
            this.buttonPrintPreview.TabIndex = 9;
            this.buttonPrintPreview.Text = "Print preview";
            this.buttonPrintPreview.UseVisualStyleBackColor = true;
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // labelFilterDateTime
            // 
            this.labelFilterDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilterDateTime.Location = new System.Drawing.Point(24, 43);
            this.labelFilterDateTime.Name = "labelFilterDateTime";
            this.labelFilterDateTime.Size = new System.Drawing.Size(154, 23);
            this.labelFilterDateTime.TabIndex = 9;
            this.labelFilterDateTime.Text = "By Time:";
            // 
            // labelFilterUser
            // 
            this.labelFilterUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilterUser.Location = new System.Drawing.Point(24, 103);
            this.labelFilterUser.Name = "labelFilterUser";
            this.labelFilterUser.Size = new System.Drawing.Size(154, 23);
            this.labelFilterUser.TabIndex = 14;
            this.labelFilterUser.Text = "By User (ID):";
            // 
            // labelFilterAction
            // 
            this.labelFilterAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilterAction.Location = new System.Drawing.Point(24, 137);
            this.labelFilterAction.Name = "labelFilterAction";
            this.labelFilterAction.Size = new System.Drawing.Size(154, 23);
            this.labelFilterAction.TabIndex = 16;
            this.labelFilterAction.Text = "By Action or Details:";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRefresh.Location = new System.Drawing.Point(17, 806);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(177, 32);
            this.buttonRefresh.TabIndex = 4;
            this.buttonRefresh.Text = "Reload data";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Visible = false;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // textFilterDateTimeFrom
            // 
            this.textFilterDateTimeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textFilterDateTimeFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFilterDateTimeFrom.Location = new System.Drawing.Point(181, 43);
            this.textFilterDateTimeFrom.Name = "textFilterDateTimeFrom";
            this.textFilterDateTimeFrom.Size = new System.Drawing.Size(122, 23);
            this.textFilterDateTimeFrom.TabIndex = 9;
            this.textFilterDateTimeFrom.Text = "???";
            // 
            // textFilterUser
            // 
            this.textFilterUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textFilterUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFilterUser.Location = new System.Drawing.Point(184, 103);
            this.textFilterUser.Name = "textFilterUser";
            this.textFilterUser.Size = new System.Drawing.Size(119, 23);
            this.textFilterUser.TabIndex = 9;
            this.textFilterUser.Text = "???";
            // 
            // textFilterAction
            // 
            this.textFilterAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textFilterAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFilterAction.Location = new System.Drawing.Point(184, 137);
            this.textFilterAction.Name = "textFilterAction";
            this.textFilterAction.Size = new System.Drawing.Size(119, 23);
            this.textFilterAction.TabIndex = 9;
            this.textFilterAction.Text = "???";
            // 
            // textFilterDateTimeTo
            // 
            this.textFilterDateTimeTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textFilterDateTimeTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFilterDateTimeTo.Location = new System.Drawing.Point(184, 72);
            this.textFilterDateTimeTo.Name = "textFilterDateTimeTo";
            this.textFilterDateTimeTo.Size = new System.Drawing.Size(119, 23);
            this.textFilterDateTimeTo.TabIndex = 9;
            this.textFilterDateTimeTo.Text = "???";
            // 
            // buttonFilter
            // 
            this.buttonFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFilter.Location = new System.Drawing.Point(262, 52);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(148, 43);
            this.buttonFilter.TabIndex = 8;
            this.buttonFilter.Text = "Filter ...";
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAbout.Location = new System.Drawing.Point(220, 3);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(92, 10);
            this.buttonAbout.TabIndex = 19;
            this.buttonAbout.Text = "About ...";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Visible = false;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // panelAction
            // 
            this.panelAction.Controls.Add(this.labelBakupFilePath);
            this.panelAction.Controls.Add(this.buttonBack);
            this.panelAction.Controls.Add(this.buttonFilter);
            this.panelAction.Controls.Add(this.buttonPrintPreview);
            this.panelAction.Controls.Add(this.buttonPrintSettings);
            this.panelAction.Location = new System.Drawing.Point(3, 3);
            this.panelAction.Name = "panelAction";
            this.panelAction.Size = new System.Drawing.Size(485, 186);
            this.panelAction.TabIndex = 27;
            // 
            // labelBakupFilePath
            // 
            this.labelBakupFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBakupFilePath.ForeColor = System.Drawing.Color.Red;
            this.labelBakupFilePath.Location = new System.Drawing.Point(3, 3);
            this.labelBakupFilePath.Name = "labelBakupFilePath";
            this.labelBakupFilePath.Size = new System.Drawing.Size(479, 42);
            this.labelBakupFilePath.TabIndex = 11;
            // 
            // panelFilter
            // 
            this.panelFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFilter.Controls.Add(this.buttonAbout);
            this.panelFilter.Controls.Add(this.labelUsedFilter);
            this.panelFilter.Controls.Add(this.labelFilterDateTime);
            this.panelFilter.Controls.Add(this.textFilterDateTimeFrom);
            this.panelFilter.Controls.Add(this.textFilterDateTimeTo);
            this.panelFilter.Controls.Add(this.labelFilterAction);
            this.panelFilter.Controls.Add(this.textFilterUser);
            this.panelFilter.Controls.Add(this.labelFilterUser);
            this.panelFilter.Controls.Add(this.textFilterAction);
            this.panelFilter.Location = new System.Drawing.Point(494, 3);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(315, 186);
            this.panelFilter.TabIndex = 28;
            // 
            // panelReadStatus
            // 
            this.panelReadStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReadStatus.Controls.Add(this.progressBarEvaluation);
            this.panelReadStatus.Controls.Add(this.textProgress);
            this.panelReadStatus.Controls.Add(this.pictureBox);
            this.panelReadStatus.Location = new System.Drawing.Point(2, 69);
            this.panelReadStatus.Name = "panelReadStatus";
            this.panelReadStatus.Size = new System.Drawing.Size(840, 249);
            this.panelReadStatus.TabIndex = 55;
            this.panelReadStatus.Visible = false;
            // 
            // progressBarEvaluation
            // 
            this.progressBarEvaluation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarEvaluation.Location = new System.Drawing.Point(13, 193);
            this.progressBarEvaluation.Name = "progressBarEvaluation";
            this.progressBarEvaluation.Size = new System.Drawing.Size(810, 40);
            this.progressBarEvaluation.TabIndex = 13;
            // 
            // textProgress
            // 
            this.textProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textProgress.BackColor = System.Drawing.Color.Linen;
            this.textProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textProgress.Location = new System.Drawing.Point(18, 14);
            this.textProgress.Margin = new System.Windows.Forms.Padding(3);
            this.textProgress.Name = "textProgress";
            this.textProgress.Size = new System.Drawing.Size(654, 150);
            this.textProgress.TabIndex = 12;
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.BackColor = System.Drawing.Color.Linen;
            this.pictureBox.Location = new System.Drawing.Point(673, 14);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(150, 150);
            this.pictureBox.TabIndex = 10;
            this.pictureBox.TabStop = false;
            // 
            // panelAuditHeader
            // 
            this.panelAuditHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAuditHeader.AutoScroll = true;
            this.panelAuditHeader.AutoScrollMinSize = new System.Drawing.Size(773, 23);
            this.panelAuditHeader.BackColor = System.Drawing.SystemColors.Info;
            this.panelAuditHeader.DisplayMode = Renderer.Mode.Header;
            this.panelAuditHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAuditHeader.Image = null;
            this.panelAuditHeader.Location = new System.Drawing.Point(38, 222);
            this.panelAuditHeader.LogEntries = null;
            this.panelAuditHeader.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelAuditHeader.Name = "panelAuditHeader";
            this.panelAuditHeader.Size = new System.Drawing.Size(774, 30);
            this.panelAuditHeader.TabIndex = 21;
            // 
            // panelView
            // 
            this.panelView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelView.Controls.Add(this.buttonRefresh);
            this.panelView.Controls.Add(this.buttonClose);
            this.panelView.Controls.Add(this.panelAuditView);
            this.panelView.Controls.Add(this.panelAction);
            this.panelView.Controls.Add(this.panelFilter);
            this.panelView.Controls.Add(this.panelAuditHeader);
            this.panelView.Controls.Add(this.labelAuditView);
            this.panelView.Location = new System.Drawing.Point(12, 12);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(821, 841);
            this.panelView.TabIndex = 56;
            this.panelView.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(703, 806);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(106, 32);
            this.buttonClose.TabIndex = 12;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // panelAuditView
            // 
            this.panelAuditView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAuditView.AutoScroll = true;
            this.panelAuditView.AutoScrollMinSize = new System.Drawing.Size(770, 0);
            this.panelAuditView.BackColor = System.Drawing.SystemColors.Info;
            this.panelAuditView.DisplayMode = Renderer.Mode.Log;
            this.panelAuditView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAuditView.Image = null;
            this.panelAuditView.Location = new System.Drawing.Point(38, 250);
            this.panelAuditView.LogEntries = null;
            this.panelAuditView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelAuditView.Name = "panelAuditView";
            this.panelAuditView.Size = new System.Drawing.Size(771, 550);
            this.panelAuditView.TabIndex = 11;
            // 
            // FormAuditTrailViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(845, 865);
            this.Controls.Add(this.panelReadStatus);
            this.Controls.Add(this.panelView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "FormAuditTrailViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Audit Trail Viewer";
            this.Load += new System.EventHandler(this.FormAuditTrailViewer_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAuditTrailViewer_FormClosing);
            this.panelAction.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelReadStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Public Members

         /// <summary>
         /// Fixes the print document's layout once: no repeated header, a footer with page numbers
         /// and user, and a 10-point Arial body font.
         /// </summary>
         public FormAuditTrailViewer()
        {
            this.InitializeComponent();

            _logentries = new List<LogEntry>();
            // These sentinels stay in place until ParseAuditTrail runs; a print attempted before
            // any parse would see these extreme values.
            _firstLogEntry = DateTime.MaxValue;
            _lastLogEntry = DateTime.MinValue;

            // Captured from the layout text before Load localizes the form.
            this._textLabelAuditView = this.labelAuditView.Text;
            
            _pd = new AuditTrailPrintDocument();
            _filterToString = "";

            buttonRefresh.Visible = false;
            _pd.IsHeaderRepeat = false;
            // Footer options are bit flags combined with OR, so both the page and the user parts
            // are printed.
            _pd.FooterConfig = AuditTrailPrintDocument.Footer.Pages | AuditTrailPrintDocument.Footer.User;
            _pd.Font = new Font("Arial", 10); // Normal Text Font
        }

        /// <summary>
        /// The order of steps matters: the timer must exist before the final call to
        /// buttonGetLogFromDevice_Click starts it, and buttonPrintSettings.Tag must be set before
        /// UpdateControls unboxes it.
        /// </summary>
        private void FormAuditTrailViewer_Load(object sender, System.EventArgs e)
        {
            Localizator.Translate(this);
            buttonPrintSettings.Text = Localizator.Translate("TransWin32Form.toolstripMain.toolFilePrint", "Print");
            buttonPrintPreview.Text = Localizator.Translate("TransWin32Form.menuMain.menuFile.menuFilePrintPreview", "Print Preview");
            buttonClose.Text = Localizator.Translate("Global.buttonClose", "Close");
            buttonBack.Text = Localizator.Translate("Global.buttonBack", "Back");

            int screenHeigthAuditLogViewer = 800;
            int screenWidthAuditLogViewer = 800;

            // Espace for a border around the Tools window...
            try
            {
                // Takes the full bounds of the screen that holds the form and keeps a 100-pixel
                // margin, then caps the size at 1400 high and 1800 wide; for a 1920x1080 screen
                // this gives 1820 and 980, so the form becomes 1800 wide and 980 high.
                Rectangle workingArea = Screen.FromControl(this).Bounds;
                screenHeigthAuditLogViewer = workingArea.Height - 100;
                screenWidthAuditLogViewer = Screen.FromControl(this).Bounds.Width - 100;
                int newHeigth = Math.Min(screenHeigthAuditLogViewer, 1400);
                int newWidth = Math.Min(screenWidthAuditLogViewer, 1800);
                // Using the same value as the minimum stops the user from shrinking the form below
                // the computed size.
                this.MinimumSize = new Size(newWidth, newHeigth);
                this.Height = newHeigth;
                this.Width = newWidth;
            }
            catch
            {
            }

            try
            {
                // Manual placement is needed because otherwise the CenterParent setting from the
                // layout code would decide the position instead of Top and Left.
                this.StartPosition = FormStartPosition.Manual;
                // The form is centred inside the margin-reduced area and never placed closer than
                // 3 pixels to the edge; with 1820 available and a width of 1800, Left becomes 10.
                // If the first try failed, the 800 defaults give a negative value, which is
                // clamped to 3.
                int LocationLeft = (screenWidthAuditLogViewer - Width) / 2;
                if (LocationLeft < 3) LocationLeft = 3;
                int LocationTop = (screenHeigthAuditLogViewer - Height) / 2;
                if (LocationTop < 3) LocationTop = 3;
                this.Top = LocationTop;
                this.Left = LocationLeft;
            }
            catch
            {
            }

            this.panelAuditHeader.DisplayMode = Renderer.Mode.Header;
            this.panelAuditView.DisplayMode = Renderer.Mode.Log;

            // Only the first instance in the process creates the filter: a date range from
            // 2010-01-01 to the current time, every boolean false and both strings empty; later
            // instances reuse whatever the previous one left.
            if (_filterparams == null)
            {
                _filterparams = new FilterParameter(false, DateTime.Parse("2010-01-01 00:00:00"), DateTime.Now, false, "", false, "");
            }

            // The timer has no SynchronizingObject, so Elapsed fires on a thread-pool thread,
            // which is why its handler calls Invoke; it stays disabled until
            // buttonGetLogFromDevice_Click starts it.
            this._checkInitDataserverStautsTimer = new System.Timers.Timer(5 * 1000);
            this._checkInitDataserverStautsTimer.AutoReset = true;
            this._checkInitDataserverStautsTimer.Enabled = false;
            this._checkInitDataserverStautsTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._checkInitDataserverStautsTimer_Elapsed);

            // Prepare Evaluation
            this.progressBarEvaluation.Minimum = 0;
            // The 0 to 100 range matches the clamping applied in the timer handler.
            this.progressBarEvaluation.Maximum = 100;
            this.progressBarEvaluation.Value = 0;
            // Register CollectDataCompletedEvent
            CollectDataCompleted += new Verifier.Device.DataReceivedEventHandler(this.FormAuditTrailViewer_CollectDataCompleted);

            // Animated GIF!
            try
            {
                // Shows the first frame of an animated image as the busy indicator; the image that
                // was there before is disposed only after the new one is assigned, so the
                // PictureBox never holds a disposed image.
                this.gifImage = new Verifier.Device.GifImage(Verifier.Device.DeviceState.GetRotateImage(1));
                this.gifImage.ReverseAtEnd = false;
                Image modeImageOld = this.pictureBox.Image;
                this.pictureBox.Image = gifImage.GetNextFrame();
                if (modeImageOld != null)
                {
                    modeImageOld.Dispose();
                }
                this.pictureBox.Visible = true;
            }
            catch
            {
            }

            this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            // Stores the button's original Top as a boxed int; UpdateControls casts it back to
            // shift the buttons, so it must be set before UpdateControls first runs.
            this.buttonPrintSettings.Tag = this.buttonPrintSettings.Top;
            this.buttonBack.Visible = false;

            // Normal Connection
            _isLoadLogsFromFile = false;
            // A non-empty backup path outside browse mode switches the fetch to reading the
            // archive; any other case uses the live data server call.
            if (VrfDataServerDllClient.BackUpFilePath.Length > 0)
            {
                if (!VrfDataServerDllClient.IsBrowsBackupMode)
                {
                    _isLoadLogsFromFile = true;
                    _zipFileName = VrfDataServerDllClient.BackUpFilePath;
                }
            }
            // The click handler is called directly so that the fetch starts as soon as the form
            // loads.
            buttonGetLogFromDevice_Click(this, null);
        }

        /// <summary>
        /// While a fetch is still running, a forced close detaches the handlers silently; otherwise
        /// the user is asked, and Cancel keeps the form open. Once the fetch has finished, neither
        /// branch does anything and the form closes normally.
        /// </summary>
        private void FormAuditTrailViewer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (VrfDataServerDllClient.IsForceToCloseTW32)
            {
                if (!_collectFinished)
                {
                    // Only the completion handler clears this flag, and it is now detached, so the
                    // flag stays true and the rest of the client still sees the fetch as
                    // unfinished.
                    VrfDataServerDllClient.IsGetATLogHang = true;
                    // Removing through a newly created delegate works because delegate equality
                    // compares the target and the method.
                    CollectDataCompleted -= new Verifier.Device.DataReceivedEventHandler(this.FormAuditTrailViewer_CollectDataCompleted);
                    if (this._checkInitDataserverStautsTimer != null)
                    {
                        _checkInitDataserverStautsTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this._checkInitDataserverStautsTimer_Elapsed);
                    }
                }
            }
            else
            {
                if (! _collectFinished)
                {
                    string pleaseWaitOrCloseTranswin32 = "Please wait until the current process finished.\n" +
                        "If you close this window, TransWin32 will be also closed because System has unknown Status.\n\n" +
                        "Do you want to close Transwin32 now?";
                    pleaseWaitOrCloseTranswin32 = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.WaitProcessOrCloseTranswin32", pleaseWaitOrCloseTranswin32, "");
                    DialogResult res = FlexibleMessagingBox.Show(pleaseWaitOrCloseTranswin32,
                        Application.ProductName,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Error);
                    if (res == DialogResult.Cancel)
                    {
                        // Keeping the form open lets the worker thread finish and the completion
                        // handler run as usual.
                        e.Cancel = true;
                    }
                    else
                    {
                        // Choosing OK abandons the running fetch: the flag stays raised, the
                        // handlers are detached so nothing touches the closing form, and the timer
                        // is stopped and disposed.
                        VrfDataServerDllClient.IsGetATLogHang = true;
                        CollectDataCompleted -= new Verifier.Device.DataReceivedEventHandler(this.FormAuditTrailViewer_CollectDataCompleted);
                        if (this._checkInitDataserverStautsTimer != null)
                        {
                            _checkInitDataserverStautsTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this._checkInitDataserverStautsTimer_Elapsed);
                            this._checkInitDataserverStautsTimer.Stop();
                            this._checkInitDataserverStautsTimer.Dispose();
                        }
                        // Abort tells the caller of the modal form that it closed while a fetch
                        // was still running.
                        this.DialogResult = DialogResult.Abort;
                    }
                }
            }
        }

        #endregion
        private void buttonAbout_Click(object sender, System.EventArgs e)
        {
            StringBuilder productDescriptionSb = new StringBuilder();
            productDescriptionSb.Append(Application.ProductName);
 
            StringBuilder versionDescriptionSb = new StringBuilder();
            FileInfo fileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            versionDescriptionSb.AppendFormat("Version {0}    ({1}, {2})", Application.ProductVersion, fileInfo.LastWriteTime.ToString("dddd"), fileInfo.LastWriteTime.ToString("d"));
 
            StringBuilder copyRightDescriptionSb = new StringBuilder();
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            Object[] customAttributes;
            customAttributes = executingAssembly.GetCustomAttributes(true);
            // Every AssemblyCopyrightAttribute found is appended with no separator, so the text
            // stays empty if there is none.
            for (int i = 0; i < customAttributes.Length; i++)
            {
                if (customAttributes[i] is System.Reflection.AssemblyCopyrightAttribute)
                {
                    copyRightDescriptionSb.Append(((System.Reflection.AssemblyCopyrightAttribute)(customAttributes[i])).Copyright);
                }
            }
            AboutDialog about = new AboutDialog();
            about.ApplicationName = Application.ProductName;
            about.ProductDescription = productDescriptionSb.ToString();
            about.VersionDescription = versionDescriptionSb.ToString();
            about.CopyrightDescription = copyRightDescriptionSb.ToString();
            DialogResult result = about.ShowDialog();
        }

        private void buttonRefresh_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// The dialog starts from the shared filter, and on OK the already loaded _xmlData is
        /// parsed again with no new fetch; errors from any of the three steps end up in a single
        /// message box.
        /// </summary>
        private void buttonFilter_Click(object sender, System.EventArgs e)
        {
            FilterDialog filterDialog = new FilterDialog();
            filterDialog.Filter = _filterparams;
            System.Windows.Forms.DialogResult result = filterDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                _filterparams = filterDialog.Filter;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // ParseAuditTrail refills the list and the time range, ShowAuditTrail hands
                    // the list to the panels, and UpdateControls rebuilds _filterToString, which
                    // the print paths read later.
                    ParseAuditTrail();
                    ShowAuditTrail();
                    UpdateControls();
                }
                catch (Exception ex)
                {
                    Verifier.Debugging.DebugTranswin32("Audit Trail Result Display has Exeption: \n" + ex.ToString());

                    string failedToDisplayAuditTrailLogs = "Failed to display of Audit Trail Report.";
                    failedToDisplayAuditTrailLogs = Localizator.TranslateWithMessageID("FormAuditTrailViewer.FailedToDisplayAuditTrailLogs", failedToDisplayAuditTrailLogs, "\n" + ex.Message);
                    FlexibleMessagingBox.Show(failedToDisplayAuditTrailLogs,
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Copies the current data into _pd before showing the dialog; margin and orientation
        /// changes the user confirms are written into _pd.DefaultPageSettings by PageSetupDialog.
        /// </summary>
        private void buttonPageSettings_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.PageSetupDialog psd = new System.Windows.Forms.PageSetupDialog();
            _pd.LogEntries = _logentries;
            _pd.FirstLogEntry = _firstLogEntry;
            _pd.LastLogEntry = _lastLogEntry;
            _pd.FilterString = _filterToString;
            psd.Document = _pd;
            psd.AllowMargins = true;
            psd.AllowOrientation = true;
            psd.EnableMetric = true;
            System.Windows.Forms.DialogResult result = psd.ShowDialog();
        }
        /// <summary>
        /// Loads the stored printer settings, forces landscape, applies the stored page settings
        /// and shows the preview; an OK result prints through PrintAuditTrail, and the original
        /// orientation is restored afterwards in either case.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.PrintPreviewDialog ppd = new System.Windows.Forms.PrintPreviewDialog();
            _pd.LogEntries = _logentries;
            _pd.FirstLogEntry = _firstLogEntry;
            _pd.LastLogEntry = _lastLogEntry;
            _pd.FilterString = _filterToString;

            string auditReportfileName = "document";
            try
            {
                // If _currentUser is null, the NullReferenceException reaches the outer catch and
                // the name stays "document". A name shorter than 8 characters makes Substring
                // throw, and the inner catch keeps it whole: "abc" stays "abc", while "operator01"
                // becomes "operator".
                string userName = this._currentUser.Name;
                try
                {
                    userName = userName.Substring(0, 8);
                }
                catch
                {
                }

                // The name has the form ATRep_user_first_last, with hyphens in place of colons in
                // the times. After ParseAuditTrail both times already have local kind, so
                // ToLocalTime returns them unchanged.
                auditReportfileName = "ATRep_" + userName + "_" + _firstLogEntry.ToLocalTime().ToString("yyyy-MM-ddTHH-mm-ss") + "_" + _lastLogEntry.ToLocalTime().ToString("yyyy-MM-ddTHH-mm-ss");
                auditReportfileName = VrfDataServerDllClient.RemoveInvalidPathChar(auditReportfileName);
            }
            catch
            {
            }
            _pd.DocumentName = auditReportfileName;

            ppd.Document = _pd;
            // ReadSetting refreshes PrinterSettingHelper.MyPrinterSetting from storage, and the
            // next line hands it to the document.
            Verifier.Device.PrinterSettingHelper.ReadSetting();
            _pd.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;

            bool landspcaeOld = _pd.DefaultPageSettings.Landscape;
            System.Drawing.Printing.PrintDocument docToPrint = _pd;
            // Landscape is set before ReadPageSetting, which receives the local docToPrint by ref;
            // if the helper assigned a new object to that ref, _pd would still keep its own
            // reference.
            _pd.DefaultPageSettings.Landscape = true;
            Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref docToPrint);
            DialogResult result = ppd.ShowDialog();
            if (result == DialogResult.OK)
            {
                PrintAuditTrail();
            }
            _pd.DefaultPageSettings.Landscape = landspcaeOld;
        }

        /// <summary>
        /// Only a user whose rights include the RightAuditTrailConfig bit gets a PrintDialog and
        /// can save printer settings; everyone else, including the case where no user is set,
        /// prints straight away with the stored settings.
        /// </summary>
        private void buttonPrintSettings_Click(object sender, System.EventArgs e)
        {
            bool isAdmin = false;
            try
            {

                // A null _currentUser throws here and the catch makes the user a non-admin.
                if ((_currentUser.UserRights & Verifier.Device.UserRights.RightAuditTrailConfig) != 0)
                {
                    isAdmin = true;
                }
            }
            catch
            {
                isAdmin = false;
            }
            
            PrintDialog printDialog = null;
            bool isUsePrinterDflSettings = false;

            if (isAdmin)
            {
                printDialog = new PrintDialog();
            }
            else
            {
                isUsePrinterDflSettings = true;
            }

            _pd.LogEntries = _logentries;
            _pd.FirstLogEntry = _firstLogEntry;
            _pd.LastLogEntry = _lastLogEntry;
            _pd.FilterString = _filterToString;
            
            Verifier.Device.PrinterSettingHelper.ReadSetting();
            _pd.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;

            // Saved so that the temporary landscape forcing below can be undone after printing.
            bool landspcaeOld = _pd.DefaultPageSettings.Landscape;
            if (printDialog != null)
            {
                printDialog.Document = _pd;
                printDialog.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;

                DialogResult result = printDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The settings from the dialog become the shared stored settings and are
                    // saved; a failed save only shows an error, and printing still goes ahead with
                    // the chosen settings.
                    Verifier.Device.PrinterSettingHelper.MyPrinterSetting = printDialog.PrinterSettings;
                    bool isSettingChanged = false;
                    bool isPrinterSaveSettingOk = Verifier.Device.PrinterSettingHelper.SaveSetting(ref isSettingChanged);
                    if (!isPrinterSaveSettingOk)
                    {
                        string errorOnSavingPrinterSetting = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SavePrinterSettingError", "Error occurs by saving printer setting.", "");
                        FlexibleMessagingBox.Show(errorOnSavingPrinterSetting,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }

                    isUsePrinterDflSettings = true;
                    _pd.PrinterSettings = Verifier.Device.PrinterSettingHelper.MyPrinterSetting;

                    // Same landscape and page-settings sequence as in the preview; a Cancel in the
                    // dialog skips this block, so nothing is printed.
                    System.Drawing.Printing.PrintDocument docToPrint = _pd;
                    _pd.DefaultPageSettings.Landscape = true;
                    Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref docToPrint);
                    this.PrintAuditTrail();
                    _pd.DefaultPageSettings.Landscape = landspcaeOld;
                }
            }
            else if (isUsePrinterDflSettings)
            {
                // Non-admin path: no dialog, just the stored settings, landscape, the stored page
                // settings, and then printing.
                System.Drawing.Printing.PrintDocument docToPrint = _pd;
                _pd.DefaultPageSettings.Landscape = true;
                Verifier.Device.PrinterSettingHelper.ReadPageSetting(ref docToPrint);
                this.PrintAuditTrail();
                _pd.DefaultPageSettings.Landscape = landspcaeOld;
            }   
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Derives the filter panel texts, the enabled state of the controls and _filterToString
        /// from _loadLogSuccess and _filterparams. With date and user filters on, the summary reads
        /// "By Time: &lt;from F to T&gt;, By User (ID): &lt;id&gt;", with translated labels.
        /// </summary>
        private void UpdateControls()
        {
            bool loadSuccess = this._loadLogSuccess;
            buttonAbout.Enabled = true;

            // Cleared first, because every part below is appended and needs ", " only when
            // something already comes before it.
            _filterToString = "";

            labelUsedFilter.Enabled = loadSuccess;

            // From
            labelFilterDateTime.Enabled = loadSuccess && _filterparams.UseDate;
            textFilterDateTimeFrom.Enabled = loadSuccess && _filterparams.UseDate;

            DateTime dateTemp = _filterparams.DateFrom;
            // Minute precision here, while the log times themselves carry fractional seconds.
            string stringFrom = dateTemp.ToString("yyyy-MM-dd HH:mm");
            // To
            string stringTo = _filterparams.DateTo.ToString("yyyy-MM-dd HH:mm");

            // The date labels are left empty when the date filter is off, even though the dates
            // themselves stay stored.
            textFilterDateTimeFrom.Text = ((_filterparams.UseDate == false) ? "" : stringFrom);
            textFilterDateTimeTo.Enabled = loadSuccess && _filterparams.UseDate;
            textFilterDateTimeTo.Text = ((_filterparams.UseDate == false) ? "" : stringTo);

            if (_filterparams.UseDate)
            {
                _filterToString =  Localizator.TranslateDefault("FormAuditTrailViewer.panelFilter.labelFilterDateTime", "By Time:") +
                    " <from ";
                _filterToString += stringFrom + " to ";
                _filterToString += stringTo + ">";
            }

            // The user part is added only when the flag is on and the id is non-empty, whereas
            // textFilterUser below shows the id whenever the flag is on.
            if (_filterparams.UseUser && !string.IsNullOrEmpty(_filterparams.UserId))
            {
                if (_filterToString.Length > 0)
                {
                    _filterToString = _filterToString + ", ";
                }

                _filterToString = _filterToString +
                    Localizator.TranslateDefault("FormAuditTrailViewer.panelFilter.labelFilterUser", "By User (ID):") + " <";
                _filterToString += _filterparams.UserId + ">";
            }

            // Same rule for the action text: the flag must be on and the text non-empty before it
            // goes into the print summary.
            if (_filterparams.UseAction && !string.IsNullOrEmpty(_filterparams.Action))
            {
                if (_filterToString.Length > 0)
                {
                    _filterToString = _filterToString + ", ";
                }

                _filterToString = _filterToString +
                    Localizator.TranslateDefault("FormAuditTrailViewer.panelView.panelFilter.labelFilterAction", "By Action or Details:") + " <";
                _filterToString += _filterparams.Action + ">";
            }

            labelFilterAction.Enabled = loadSuccess && _filterparams.UseAction;
            textFilterAction.Enabled = loadSuccess && _filterparams.UseAction;
            textFilterAction.Text = ((_filterparams.UseAction == false) ? "" : _filterparams.Action) ;

            labelFilterUser.Enabled = loadSuccess && _filterparams.UseUser;
            textFilterUser.Enabled = loadSuccess && _filterparams.UseUser;
            textFilterUser.Text = ((_filterparams.UseUser == false) ? "" : _filterparams.UserId);

            buttonFilter.Enabled = loadSuccess;

            labelAuditView.Enabled = loadSuccess;

            buttonPrintPreview.Enabled = loadSuccess;
            buttonPrintSettings.Enabled = loadSuccess;
            buttonClose.Enabled = true;

            // Unboxing needs the Tag that Load sets; if it were missing, the cast would throw
            // here.
            int preferedTop = (int)this.buttonPrintSettings.Tag;
            // With a backup path, the red label occupies the top of the action panel and the
            // buttons keep their original Top; without one, the label is hidden and the buttons
            // move 20 pixels up, for example from 52 to 32.
            if (VrfDataServerDllClient.BackUpFilePath.Length > 0)
            {
                this.labelBakupFilePath.Visible = true;
                this.labelBakupFilePath.Text = "Backup " + Localizator.Translate("FileDialogSelf.Text.File", "File") + ": " + VrfDataServerDllClient.BackUpFilePath;
                this.buttonPrintSettings.Top = preferedTop;
                this.buttonFilter.Top = preferedTop;
            }
            else
            {
                this.labelBakupFilePath.Visible = false;
                this.labelBakupFilePath.Text = "";
                this.buttonPrintSettings.Top = preferedTop - 20;
                this.buttonFilter.Top = preferedTop - 20;
            }

            // Forces an immediate repaint so the new texts and states appear before any further
            // work on the UI thread.
            this.Refresh();
        }

        // load sample data
        private void LoadSampleAuditTrail()
        {
            // Lets the user pick an XML file, starting in an "Example" folder next to the
            // executable, and loads it into _xmlData; if loading fails, _xmlData stays an empty
            // XmlDocument, whose DocumentElement is null, so ParseAuditTrail finds no entries.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.CheckFileExists = true;
            fileDialog.Filter = "Audit lof file (*.xml)|*.xml|All files (*.*)|*.*";
            fileDialog.FilterIndex = 0;
            String exampleDir = Path.GetDirectoryName(Application.ExecutablePath);
            // Makes sure a separator comes before "Example" even when the directory path already
            // ends in a backslash.
            if (!exampleDir.EndsWith(@"\"))
            {
                exampleDir += @"\";
            }
            exampleDir += "Example";
            fileDialog.InitialDirectory = exampleDir;

            DialogResult dlgResult = fileDialog.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                this._xmlData = new System.Xml.XmlDocument();
                try
                {
                    this._xmlData.Load(fileDialog.FileName);
                }
                catch (System.Exception ex)
                {
                    FlexibleMessagingBox.Show("Can not load the xml file. \n\n" + ex.Message,
                        Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Walks each logentry node: it reads the revision, author and UTC date, widens the time
        /// range over all entries, applies the date filter, decodes the msg subtree into source,
        /// user, action, result and details, applies the user and action filters, and adds a
        /// LogEntry. Afterwards it writes the counts into the label and converts the range to local
        /// time.
        /// </summary>
        private void ParseAuditTrail()
        {
            // Both panels are hidden while the list is rebuilt; ShowAuditTrail shows them again
            // when there are entries.
            panelAuditHeader.Visible = false;
            panelAuditView.Visible = false;
            _logentries.Clear();
            int iTotalItem = 0;
            int iErrorItem = 0;

            #region  Get the first/last Time of the AuditTrial log
            // Now is the fallback range when there is no XML, no root or no logentry nodes.
            this._firstLogEntry = DateTime.Now;
            this._lastLogEntry = DateTime.Now;
            // Get the first/last Time from XML data, and change UTC time to Local time.

            #endregion

            if (_xmlData != null)
            {
                System.Xml.XmlNode rootNode = _xmlData.DocumentElement;
                if (rootNode != null)
                {
                    // Only direct children of the root named logentry are counted and parsed.
                    System.Xml.XmlNodeList logentryNodes = rootNode.SelectNodes("logentry");
                    if (logentryNodes.Count > 0)
                    {
                        _firstLogEntry = DateTime.MaxValue;
                        _lastLogEntry = DateTime.MinValue;
                    }
                    // Entry times are parsed as UTC, and DateTime comparison ignores Kind, so the
                    // bounds must be converted to UTC for the comparison to line up.
                    DateTime filterStartTimeUtc = _filterparams.DateFrom.ToUniversalTime();
                    DateTime filterEndTimeUtc = _filterparams.DateTo.ToUniversalTime();

                    // Set by any exception while an entry is being decoded or built; it triggers a
                    // single message box after the loop rather than one per entry.
                    bool noLogReceived = false;
                    string handleStatus = "";
                    foreach (System.Xml.XmlNode node in logentryNodes)
                    {
                        LogEntry le = null;

                        iTotalItem++;
                        // version and user have not filter parameter
                        int version = Convert.ToInt32(node.Attributes["revision"].Value);
                        string user = node["author"].InnerText;
                        DateTime ulDateTimeUtc = DateTime.MinValue;
                        try
                        {
                            // Accepts only seconds with a six-digit fraction and a literal Z; the
                            // two styles give a value of Utc kind. Any other text leaves MinValue,
                            // which then also becomes the earliest time in the range.
                            ulDateTimeUtc = DateTime.ParseExact(node["date"].InnerText, "yyyy-MM-dd'T'HH:mm:ss.ffffff'Z'",
                                (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture,
                                (System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal));
                        }
                        catch
                        {
                        }

                        // The range covers every entry, including those the filters drop, so the
                        // printed span reflects the whole log.
                        if (ulDateTimeUtc < _firstLogEntry)
                        {
                            _firstLogEntry = ulDateTimeUtc;
                        }
                        if (ulDateTimeUtc > _lastLogEntry)
                        {
                            _lastLogEntry = ulDateTimeUtc;
                        }
                        // Filter the Logs
                        if ((!_filterparams.UseDate || (!(ulDateTimeUtc < filterStartTimeUtc) && !(ulDateTimeUtc > filterEndTimeUtc))))
                        {
                            LogEntry.LogSource source = LogEntry.LogSource.Unknown;
                            string name = "";
                            string email = "";
                            string role = "";
                            string comment = "";
                            string reason = "";
                            object details = "";

                            handleStatus = "";

                            // Parse "msg" Substree
                            System.Xml.XmlDocument msgSubTree = new System.Xml.XmlDocument();
                            try
                            {
                                // old Msg format: No sub-element "l"
                                if (node["msg"]["l"] != null)
                                {
                                    // When msg has an element child named l, its inner XML is the
                                    // subtree; otherwise the text content of msg is parsed as XML,
                                    // so XML stored as escaped text also works. LoadXml needs a
                                    // single root element, or it throws into the catch.
                                    msgSubTree.LoadXml(node["msg"].InnerXml);
                                }
                                else
                                {
                                    msgSubTree.LoadXml(node["msg"].InnerText);
                                }
                            }
                            catch (System.Exception)
                            {
                                // Counts the entry as an error but still shows it: the raw msg
                                // text is wrapped in an error element and used as the details. If
                                // msg itself is absent, the error root still loads but stays
                                // empty.
                                iErrorItem++;

                                try
                                {
                                    msgSubTree.LoadXml("<error></error>");
                                    msgSubTree.DocumentElement.InnerText = node["msg"].InnerText;

                                    reason = "error";
                                    comment = "error";
                                    details = msgSubTree.DocumentElement.InnerText;
                                    handleStatus += reason + "\n" + (string)details;
                                }
                                catch
                                {
                                    // to next LogEntry
                                }
                            }

                            try
                            {
                                // The attribute values "0", "1" and "2" map to three LogSource
                                // values; any other value, or no attribute, leaves Unknown.
                                if (msgSubTree.DocumentElement.Attributes["s"] != null)
                                {
                                    switch (msgSubTree.DocumentElement.Attributes["s"].Value)
                                    {
                                        case "0": source = LogEntry.LogSource.Transwin32; break;
                                        case "1": source = LogEntry.LogSource.Morpheus; break;
                                        case "2": source = LogEntry.LogSource.LogTrail; break;
                                    }
                                }
                                if (msgSubTree.DocumentElement["u"] != null)
                                {
                                    if (msgSubTree.DocumentElement["u"].Attributes["n"] != null)
                                    {
                                        name = msgSubTree.DocumentElement["u"].Attributes["n"].Value;
                                        try
                                        {
                                            // Attribute values are tried as Base64-encoded UTF-8;
                                            // when decoding fails, the raw attribute text is kept.
                                            name = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(name));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (msgSubTree.DocumentElement["u"].Attributes["fn"] != null)
                                    {
                                        email = msgSubTree.DocumentElement["u"].Attributes["fn"].Value;
                                        try
                                        {
                                            email = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(email));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // User Name Filter
                                    if (_filterparams.UseUser)
                                    {
                                        // The user filter is a case-insensitive substring match on
                                        // the decoded name or email, and continue drops the entry
                                        // without counting it as an error. It sits inside the u
                                        // check, so entries without a u element are never dropped
                                        // by it.
                                        if (!name.ToLower().Contains(_filterparams.UserId.ToLower()) &&
                                            !email.ToLower().Contains(_filterparams.UserId.ToLower()))
                                        {
                                            continue;
                                        }
                                    }
                                    if (msgSubTree.DocumentElement["u"].Attributes["r"] != null)
                                    {
                                        role = msgSubTree.DocumentElement["u"].Attributes["r"].Value;
                                        try
                                        {
                                            role = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(role));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                #region Action
                                // The text attribute wins over the element's inner text; a Base64
                                // decode is then attempted, and the value is kept as is if that
                                // fails.
                                if (msgSubTree.DocumentElement["a"] != null)
                                {
                                    if (msgSubTree.DocumentElement["a"].Attributes["text"] != null)
                                    {
                                        reason = msgSubTree.DocumentElement["a"].Attributes["text"].Value;
                                    }
                                    else
                                    {
                                        reason = msgSubTree.DocumentElement["a"].InnerText;
                                    }
                                    try
                                    {
                                        reason = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(reason));
                                    }
                                    catch
                                    {
                                    }

                                    // handleStatus gathers the searchable text of the entry; the
                                    // action filter further down matches against it.
                                    handleStatus += reason + "\n";
                                }
                                #endregion
                                #region Result
                                if (msgSubTree.DocumentElement["r"] != null)
                                {
                                    // The result text is stored without decoding and is not added
                                    // to handleStatus, so the action filter does not search it.
                                    comment = msgSubTree.DocumentElement["r"].InnerText;
                                }

                                #endregion
                                #region Details
                                // Details take one of three forms: a list of name/value items, a
                                // table, or free text; when dtl is absent, a t element can supply
                                // plain text details instead.
                                if (msgSubTree.DocumentElement["dtl"] != null)
                                {
                                    if (msgSubTree.DocumentElement["dtl"]["list"] != null)
                                    {
                                        // Each item needs both Name and Val in Base64 and is
                                        // stored under its decoded name; an item with a missing
                                        // attribute or bad encoding is left out silently.
                                        LogEntry.List list = new LogEntry.List();
                                        System.Xml.XmlNodeList itemNodes = msgSubTree.DocumentElement["dtl"]["list"].SelectNodes("item");
                                        foreach (System.Xml.XmlNode itemNode in itemNodes)
                                        {
                                            try
                                            {
                                                string name1 = itemNode.Attributes["Name"].Value;
                                                string val1 = itemNode.Attributes["Val"].Value;
                                                try
                                                {
                                                    string nameStr = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(name1));
                                                    string valStr = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(val1));
                                                    list[nameStr] = new LogEntry.List.Row(nameStr, valStr);
                                                    handleStatus += nameStr + " " + valStr + "\n";
                                                }
                                                catch (System.Exception)
                                                {
                                                }
                                            }
                                            catch (System.Exception)
                                            {
                                            }
                                        }
                                        details = list;
                                    }
                                    else if (msgSubTree.DocumentElement["dtl"]["table"] != null)
                                    {
                                        // Only the header attributes col0 to col4 are looked at,
                                        // so a table has at most five columns; columnNames keeps
                                        // the attribute names, and columnValues the decoded header
                                        // texts, with "<error>" for a header that fails to decode.
                                        System.Xml.XmlNode tableNodeHead = msgSubTree.DocumentElement["dtl"]["table"]["head"];
                                        if (tableNodeHead != null)
                                        {
                                            LogEntry.Table.Row columnNames = new LogEntry.Table.Row();
                                            LogEntry.Table.Row columnValues = new LogEntry.Table.Row();
                                            for (int iCol = 0; iCol < 5; iCol++)
                                            {
                                                string tableColNN = string.Format("col{0}", iCol);
                                                if (tableNodeHead.Attributes[tableColNN] != null)
                                                {
                                                    columnNames.Add(tableColNN);

                                                    try
                                                    {
                                                        string valueTableColNN = tableNodeHead.Attributes[tableColNN].Value;
                                                        byte[] bytes = Convert.FromBase64String(valueTableColNN);
                                                        string valueTableColNNText = System.Text.Encoding.UTF8.GetString(bytes);
                                                        columnValues.Add(valueTableColNNText);
                                                        handleStatus += valueTableColNNText + " ";
                                                    }
                                                    catch (System.Exception)
                                                    {
                                                        columnValues.Add("<error>");
                                                    }
                                                }
                                            }
                                            handleStatus += "\n"; // end of Table Head.

                                            // A table is built only when at least one colN header
                                            // attribute exists; the decoded header texts become
                                            // the table's header.
                                            if (columnValues.Count > 0)
                                            {
                                                LogEntry.Table table = new LogEntry.Table(columnValues);
                                                System.Xml.XmlNodeList tableNodeRows = msgSubTree.DocumentElement["dtl"]["table"].SelectNodes("row");
                                                foreach (System.Xml.XmlNode rowNode in tableNodeRows)
                                                {
                                                    LogEntry.Table.Row aRow = new LogEntry.Table.Row();
                                                    try
                                                    {
                                                        // A numeric type attribute greater than zero marks
                                                        // the row for special formatting; a missing or
                                                        // non-numeric value leaves the row as normal.
                                                        if (rowNode.Attributes["type"] != null)
                                                        {
                                                            int type = int.Parse(rowNode.Attributes["type"].Value);
                                                            if (type > 0)
                                                            {// special for statistics overview.
                                                                aRow.IsSpecialForamt = true;
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    // Each row reads the same colN attributes as the
                                                    // header, in the same order, so decoded cells line
                                                    // up under their headers.
                                                    foreach (string col in columnNames)
                                                    {
                                                        try
                                                        {
                                                            string valueCol = rowNode.Attributes[col].Value;
                                                            byte[] bytes = Convert.FromBase64String(valueCol);
                                                            string valueColText = System.Text.Encoding.UTF8.GetString(bytes);
                                                            aRow.Add(valueColText);
                                                            handleStatus += valueColText + " ";
                                                        }
                                                        catch (System.Exception)
                                                        {
                                                            columnValues.Add("<error>");
                                                        }

                                                    }
                                                    table._rows.Add(aRow);
                                                }
                                                handleStatus += "\n"; // end of Table Rows
                                                details = table;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Custom log entry text
                                        bool detailsBase64 = false;
                                        // The base64 flag is true only when dtl has an info child
                                        // whose base64 attribute is exactly "1"; a missing element
                                        // or attribute throws, and the catch leaves the flag
                                        // false.
                                        try
                                        {
                                            var detailsElement = msgSubTree.DocumentElement["dtl"]["info"];
                                            if (detailsElement.Attributes["base64"].Value == "1")
                                            {
                                                detailsBase64 = true;
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        // InnerText of dtl joins all the text below it, not only
                                        // the text of info.
                                        details = msgSubTree.DocumentElement["dtl"].InnerText;

                                        if (detailsBase64)
                                        {
                                            try
                                            {
                                                string detailEncoded = (string)details;
                                                detailEncoded = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(detailEncoded));
                                                details = detailEncoded;
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        handleStatus += details + "\n";
                                    }
                                }
                                else if (msgSubTree.DocumentElement["t"] != null)
                                {
                                    details = msgSubTree.DocumentElement["t"].InnerText;
                                    handleStatus += details + "\n";
                                }
                                #endregion
                            }
                            catch (System.Exception e)
                            {
                                // A failure here flags the error box, but the entry can still be
                                // added below with the fields gathered so far.
                                noLogReceived = true;
                                string msgErrorMessage = e.ToString();
                            }

                            // The action filter is a case-insensitive substring match over
                            // handleStatus, which holds the action, list items, table cells and
                            // the details or error text; for example, "login" matches an action
                            // text of "User Login".
                            if ((_filterparams.UseAction == false) || (handleStatus.ToLower().Contains(_filterparams.Action.ToLower())))
                            {
                                try
                                {
                                    // Both the extracted fields and the whole msg subtree are
                                    // passed on, so renderers can still reach the raw structure.
                                    le = new LogEntry(version, user, source, name, email, role, ulDateTimeUtc, reason, comment, details, msgSubTree);
                                    if (le != null)
                                    {
                                        _logentries.Add(le);
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    string msgErrorMessage = ex.ToString();
                                    noLogReceived = true;
                                }
                            }
                        }
                    }
                    #region Show a message on AuditTrial parse errors
                    {
                        if (noLogReceived)
                        {
                            string msgErrorMessage = Localizator.TranslateWithMessageID("FormAuditTrailViewer.LoadingLogsError", "Errors occur by loading Audit Trial logs.", "");
                            FlexibleMessagingBox.Show(msgErrorMessage,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                    #endregion

                }
            }
            {
                // The three placeholders get the kept, total and error counts: 40 logentry nodes,
                // 12 of them passing the filters and 1 unreadable msg give "Audit view [12
                // filtered, 40 total, 1 errors]:". A translated text with bad placeholders makes
                // Format throw, and the text is then shown unformatted.
                string displayMessage = "Audit view [{0} filtered, {1} total, {2} errors]:";
                Localizator.Translate("FormAuditTrailViewer.labelAuditView", ref displayMessage);
                try
                {
                    displayMessage = String.Format(displayMessage, _logentries.Count, iTotalItem, iErrorItem);
                }
                catch
                {
                }
                labelAuditView.Text = displayMessage;
                
                // convert utc to local.
                _firstLogEntry = _firstLogEntry.ToLocalTime();
                _lastLogEntry = _lastLogEntry.ToLocalTime();
                _textLabelAuditView = labelAuditView.Text;
            }
        }

        /// <summary>
        /// Both panels get the same font size; the log panel receives the shared list, and the two
        /// panels appear only when at least one entry passed the filters.
        /// </summary>
        private void ShowAuditTrail()
        {
            panelAuditHeader.SetFontSize(12);
            panelAuditView.SetFontSize(12);

            // Show Empty Headers, in first item is not header
            panelAuditHeader.LogEntries = new List<LogEntry>();

            // The shared list instance is assigned, not a copy of it.
            panelAuditView.LogEntries = _logentries;
            panelAuditHeader.Visible = (_logentries.Count > 0);
            panelAuditView.Visible = (_logentries.Count > 0);
        }

        /// <summary>
        /// Copies the current data into _pd, names the print job the same way the preview does, and
        /// prints with whatever printer and page settings the caller prepared; any printing
        /// exception is shown as a translated error box.
        /// </summary>
        private void PrintAuditTrail()
        {
            try
            {
                _pd.LogEntries = _logentries;
                _pd.FirstLogEntry = _firstLogEntry;
                _pd.LastLogEntry = _lastLogEntry;
                _pd.FilterString = _filterToString;

                string auditReportfileName = "document";
                try
                {
                    string userName = this._currentUser.Name;
                    try
                    {
                        userName = userName.Substring(0, 8);
                    }
                    catch
                    {
                    }

                    auditReportfileName = "ATRep_" + userName + "_" + _firstLogEntry.ToLocalTime().ToString("yyyy-MM-ddTHH-mm-ss") + "_" + _lastLogEntry.ToLocalTime().ToString("yyyy-MM-ddTHH-mm-ss");
                    auditReportfileName = VrfDataServerDllClient.RemoveInvalidPathChar(auditReportfileName);
                }
                catch
                {
                }
                _pd.DocumentName = auditReportfileName;
                // Print uses _pd.PrinterSettings and _pd.DefaultPageSettings as the caller left
                // them, including the temporary landscape setting.
                _pd.Print();
            }
            catch (Exception ex)
            {
                string errorMessage = Localizator.TranslateWithMessageID("MorpheusErrorMessageID.Printer_PrintFailed", "Print error!", "\n" + ex.Message);
                FlexibleMessagingBox.Show(errorMessage,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        #region Collect Data Thread

        /// <summary>
        /// Runs on the worker thread. The archive branch and the server branch each finish by
        /// raising CollectDataCompleted, whose Tag is "Finished" on success or an error text
        /// otherwise.
        /// </summary>
        private void DoCollectData()
        {
            if (_isLoadLogsFromFile)
            {
                string errorMessage = "";
                // Replaced with an empty document first, so on any failure ParseAuditTrail later
                // finds no root and shows zero entries.
                this._xmlData = new System.Xml.XmlDocument();
                int ret = -1;
                int ret1 = -1;
                try
                {
                    byte[] data;
                    // Pulls one named entry out of the backup archive into a byte array; a null
                    // array is turned into an exception, and its message becomes the completion
                    // text.
                    ret = VrfDataServerDllClient.VcomDSClntWrapper_getFileFromBackup(_zipFileName, "logAuditTrail.txt", out data);
                    string logTrialContent = "";
                    if (data != null)
                    {
                        logTrialContent = System.Text.Encoding.UTF8.GetString(data);
                        this._xmlData.LoadXml(logTrialContent);
                    }
                    else
                    {
                        throw new System.Exception("Unable to find any Audit Trail logs");
                    }

                    string deviceInfo = "";
                    try
                    {
                        // Device info is a semicolon-separated text: the second field is the model
                        // and the third a Base64 UTF-8 name. Missing fields leave empty strings,
                        // and if the archive entry is absent, GetString on null throws and only a
                        // debug line is written.
                        ret1 = VrfDataServerDllClient.VcomDSClntWrapper_getFileFromBackup(_zipFileName, "assignedDevice.txt", out data);
                        deviceInfo = System.Text.Encoding.ASCII.GetString(data);
                        // System.Environment.UserName;Model;Name
                        string deviceModel = "";
                        string deviceName = "";
                        string[] deviceInfoItems = deviceInfo.Split(new char[] { ';' });
                        try
                        {
                            string userName = deviceInfoItems[0];
                        }
                        catch
                        {
                        }
                        try
                        {
                            deviceModel = deviceInfoItems[1];
                        }
                        catch
                        {
                        }
                        try
                        {
                            deviceName = deviceInfoItems[2];
                            deviceName = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(deviceName));
                        }
                        catch
                        {
                            deviceName = "";
                        }
                        // Passes the stored user together with the decoded name and model; this
                        // runs on the worker thread.
                        this.InitSystemInfo(_currentUser, deviceName, deviceModel);
                    }
                    catch (System.Exception eDevice)
                    {
                        Verifier.Debugging.DebugTranswin32("DoCollectData Get Device Info from Backup file failed: " + eDevice.Message);
                    }

                }
                catch (System.Exception ex)
                {
                    errorMessage = ex.Message;
                    Verifier.Debugging.DebugTranswin32("DoCollectData from Backup file failed: " + ex.Message);
                }
                finally
                {
                    try
                    {
                        // Both return codes stay -1 when their archive call never completed, which
                        // makes the debug line show how far the read got.
                        string msg = String.Format("DoCollectData from Backup file {0}, Get Logs form Backup: {1}, Get Device Info: {2}", _zipFileName, ret, ret1);
                        Verifier.Debugging.DebugTranswin32(msg);
                    }
                    catch
                    {
                    }
                }

                // "Finished" is sent only when no exception message was captured; a failure to
                // read device info alone still counts as success.
                OnCollectDataCompleted(new Verifier.Device.DataReceivedEventArgs("CollectData", (errorMessage.Length == 0) ? "Finished" : errorMessage));
                return;
            }

            // Normal Connection

            try
            {
                // Raised before the blocking call; only the completion handler lowers it again on
                // the UI thread.
                VrfDataServerDllClient.IsGetATLogHang = true;
                // The out parameter writes straight into _xmlData. A return of 0 means success;
                // positive codes are turned into a message by BasicFunctions, and negative codes
                // send an empty text, which the handler still treats as a failure.
                int ret = VrfDataServerDllClient.VcomDSClntWrapper_getAuditTrailLogXmlFormat(out this._xmlData, "", "");
                
                if (ret != 0)
                {
                    string errorMessage = "";
                    if (ret > 0)
                    {
                        errorMessage = Verifier.Device.BasicFunctions.GetMorpheuErrorMsg(ret);
                    }
                    OnCollectDataCompleted(new Verifier.Device.DataReceivedEventArgs("CollectData", errorMessage));
                }
                else
                {
                    // Reuses the device name and serial number already stored by an earlier
                    // InitSystemInfo call, so the print footer stays filled in.
                    this.InitSystemInfo(_currentUser, _deviceName, _deviceSerialNumber);
                    OnCollectDataCompleted(new Verifier.Device.DataReceivedEventArgs("CollectData", "Finished"));
                }
            }
            catch (System.Exception ex)
            {
                OnCollectDataCompleted(new Verifier.Device.DataReceivedEventArgs("CollectData", ex.Message));
            }
        }

        /// <summary>
        /// Called on the worker thread; Invoke runs it again on the UI thread and blocks the worker
        /// until the UI work finishes. The outer catch swallows everything, including an Invoke on
        /// a form that has already been disposed.
        /// </summary>
        private void FormAuditTrailViewer_CollectDataCompleted(object sender, Verifier.Device.DataReceivedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Verifier.Device.DataReceivedEventHandler d = new Verifier.Device.DataReceivedEventHandler(FormAuditTrailViewer_CollectDataCompleted);
                    this.Invoke(d, new object[] { sender, e });
                }
                else
                {
                    // Marking the fetch finished first means FormClosing no longer prompts once
                    // the results are on screen.
                    this._collectFinished = true;
                    VrfDataServerDllClient.IsGetATLogHang = false;
                    this._checkInitDataserverStautsTimer.Stop();

                    string messageID = (string)(e.Tag);
                    this.panelReadStatus.Visible = false;
                    this.panelView.Visible = true;
                    this.panelAuditHeader.Visible = false;
                    this.panelAuditView.Visible = false;

                    // Any Tag other than exactly "Finished" shows the error box, but the parse
                    // still runs, so whatever XML did arrive is displayed.
                    if (messageID.CompareTo("Finished") != 0)
                    {
                        _loadLogSuccess = false;
                        string message = "Can not retrieve Audit trial logs.";

                        message = Localizator.TranslateWithMessageID("FormAuditTrailViewer.CannotGetLogsOnDataserver", message, "\n" + messageID);
                        FlexibleMessagingBox.Show(message,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        _loadLogSuccess = true;
                    }

                    // Get / Parse Logs
                    try
                    {
                        try
                        {
                            // from Reloads
                            _filterparams.UseDate = false;
                            // Each load clears all three filter flags, so the first view after a
                            // fetch shows every entry.
                            _filterparams.UseAction = false;
                            _filterparams.UseUser = false;
                        }
                        catch
                        {
                        }
                        ParseAuditTrail();
                        try
                        {
                            // After parsing, the filter's date range is set to the actual first
                            // and last entry times in local time, so the filter dialog opens on
                            // the span of the data.
                            _filterparams.setFromDate(this._firstLogEntry);
                            _filterparams.setToDate(this._lastLogEntry);
                        }
                        catch
                        {
                        }
                        ShowAuditTrail();
                        UpdateControls();
                    }
                    catch (Exception ex)
                    {
                        Verifier.Debugging.DebugTranswin32("Audit Trail Result Display has Exeption: \n" + ex.ToString());

                        string failedToDisplayAuditTrailLogs = "Failed to display of Audit Trail Report";
                        failedToDisplayAuditTrailLogs = Localizator.TranslateWithMessageID("FormAuditTrailViewer.FailedToDisplayAuditTrailLogs", failedToDisplayAuditTrailLogs, "\n" + ex.Message);
                        FlexibleMessagingBox.Show(failedToDisplayAuditTrailLogs,
                            Application.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called on a thread-pool thread every five seconds; it moves to the UI thread, clamps the
        /// reported progress into 0 to 100 (-5 becomes 0, 130 becomes 100) and shows the progress
        /// comment, or a default text when the comment is empty.
        /// </summary>
        private void _checkInitDataserverStautsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    System.Timers.ElapsedEventHandler d = new System.Timers.ElapsedEventHandler(_checkInitDataserverStautsTimer_Elapsed);
                    this.Invoke(d, new object[] { sender, e });
                }
                else
                {
                    try
                    {
                        int progress = VrfDataServerDllClient.VcomDSClntWrapper_getProgress();
                        if (progress < 0) progress = 0;
                        if (progress > 100) progress = 100;
                        // The bar is written and repainted only when the value has actually
                        // changed.
                        if (this.progressBarEvaluation.Value != progress)
                        {
                            this.progressBarEvaluation.Value = progress;
                            progressBarEvaluation.Refresh();
                        }

                    }
                    catch (System.Exception ex)
                    {
                        Verifier.Debugging.DebugTranswin32("VrfDataServerDllClient.VcomDSClntWrapper_getProgress() Exeption: " + ex.Message);
                    }

                    string prgsInfo = "";
                    try
                    {
                        Ixberel.VrfDataServerClient.VrfDataServerDllClient.VcomDSClntWrapper_getProgressComment(out prgsInfo);
                    }
                    catch
                    {
                    }
                    if (prgsInfo.Length == 0)
                    {
                        prgsInfo = Localizator.Translate("FormAuditTrailViewer.CollectingLogs", "Collecting logs on Dataserver...\nPlease wait...");
                    }
                    this.textProgress.Text = prgsInfo;
                    this.textProgress.Refresh();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Creates a new User from the given one only when none is stored yet; later calls keep the
        /// stored user but replace the device name and serial, and pass all three to the print
        /// document.
        /// </summary>
        public void InitSystemInfo(Verifier.Device.User user, string deviceName, string deviceSerialNumber)
        {
            if (_currentUser == null)
            {
                _currentUser = new Verifier.Device.User(user);
            }
            _deviceName = deviceName;
            _deviceSerialNumber = deviceSerialNumber;
            if (_pd != null)
            {
                // _pd is created in the constructor, so this call is reached on every call made
                // after construction.
                _pd.InitSystemInfo(_currentUser.Name, deviceName, deviceSerialNumber);
            }
        }

        /// <summary>
        /// Shows the progress panel and starts the fetch only when no XML has been loaded yet; the
        /// timer must already exist, which Load guarantees before it calls this method.
        /// </summary>
        private void buttonGetLogFromDevice_Click(object sender, EventArgs e)
        {
            this.panelReadStatus.Visible = true;
            this.panelView.Visible = false;

            this.textProgress.Text = Localizator.Translate("FormAuditTrailViewer.CollectingLogs", "Collecting logs on Dataserver...\nPlease wait...");

            if (_xmlData == null)
            {
                _collectFinished = false;
                // The timer is started before the thread, so the first progress update arrives
                // about five seconds after the fetch begins.
                _checkInitDataserverStautsTimer.Start();

                _collectDataThread = new Thread(new ThreadStart(DoCollectData));
                // A background thread does not keep the process alive, so exiting the application
                // does not wait for a hung server call.
                _collectDataThread.IsBackground = true;
                _collectDataThread.Start();
            }
        }

        #endregion  Collect Data Thread
    }
}
