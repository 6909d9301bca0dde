/*
 * Shows and edits a job folder path and eight on/off permission flags. Each public property reads
 * or writes one control directly and keeps no state of its own, so what the dialog sets is what it
 * reads back, apart from trimming of the path. The browse button opens a folder picker at the
 * current path and writes the choice back into the text box.
 */
using System;
using System.ComponentModel;

namespace Verifier.Settings
{
    /// <summary>
    /// The developers' page: the job path and one check box for each permission node of the
    /// user (tracing, intern functions, developer, support update).
    /// </summary>
    public class OptionsPermissionControl : OptionsControl
    {
        private System.Windows.Forms.Label labelJobPath;
        private System.Windows.Forms.TextBox textJobPath;
        private System.Windows.Forms.Button buttonBrowseJobPath;
        private System.Windows.Forms.GroupBox groupPermissions;
        private System.Windows.Forms.CheckBox checkTraceLocalization;
        private System.Windows.Forms.CheckBox checkTraceMissingLocalization;
        private System.Windows.Forms.CheckBox checkTraceNetworkActivity;
        private System.Windows.Forms.CheckBox checkTraceSymbolResultProcessing;
        private System.Windows.Forms.CheckBox checkTraceDocumentManager;
        private System.Windows.Forms.CheckBox checkUseInternFunctions;
        private System.Windows.Forms.CheckBox checkDeveloper;
        private System.Windows.Forms.CheckBox checkSupportUpdate;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string JobPath
        {
            // Trimmed only on read: the box keeps what was set or typed, while callers get, for
            // example, " jobs " as "jobs".
            get { return textJobPath.Text.Trim(); }
            set { textJobPath.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TraceLocalization
        {
            // None of the permission boxes is checked in InitializeComponent, so each flag reads
            // false until it is set.
            get { return checkTraceLocalization.Checked; }
            set { checkTraceLocalization.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TraceMissingLocalization
        {
            get { return checkTraceMissingLocalization.Checked; }
            set { checkTraceMissingLocalization.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TraceNetworkActivity
        {
            get { return checkTraceNetworkActivity.Checked; }
            set { checkTraceNetworkActivity.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TraceSymbolResultProcessing
        {
            get { return checkTraceSymbolResultProcessing.Checked; }
            set { checkTraceSymbolResultProcessing.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TraceSymbolDocumentManager
        {
            // Backed by checkTraceDocumentManager, whose name lacks the word Symbol.
            get { return checkTraceDocumentManager.Checked; }
            set { checkTraceDocumentManager.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseInternFunctions
        {
            get { return checkUseInternFunctions.Checked; }
            set { checkUseInternFunctions.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDeveloper
        {
            get { return checkDeveloper.Checked; }
            set { checkDeveloper.Checked = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SupportUpdate
        {
            get { return checkSupportUpdate.Checked; }
            set { checkSupportUpdate.Checked = value; }
        }

        public OptionsPermissionControl()
        {
            InitializeComponent();
        }

        private void buttonBrowseJobPath_Click(object sender, EventArgs e)
        {
            // Starts the picker at the trimmed path. On cancel, BrowseFolder returns that same
            // path, so the box just ends up trimmed.
            JobPath = BrowseFolder(JobPath);
        }

        /// <summary>
        /// The check boxes sit inside groupPermissions at y = 20 + 24 · tab index, from tab index 0
        /// at y 20 to tab index 7 at y 188. The group itself takes tab index 3, after the label,
        /// the text box and the browse button.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelJobPath = new System.Windows.Forms.Label();
            this.textJobPath = new System.Windows.Forms.TextBox();
            this.buttonBrowseJobPath = new System.Windows.Forms.Button();
            this.groupPermissions = new System.Windows.Forms.GroupBox();
            this.checkTraceLocalization = new System.Windows.Forms.CheckBox();
            this.checkTraceMissingLocalization = new System.Windows.Forms.CheckBox();
            this.checkTraceNetworkActivity = new System.Windows.Forms.CheckBox();
            this.checkTraceSymbolResultProcessing = new System.Windows.Forms.CheckBox();
            this.checkTraceDocumentManager = new System.Windows.Forms.CheckBox();
            this.checkUseInternFunctions = new System.Windows.Forms.CheckBox();
            this.checkDeveloper = new System.Windows.Forms.CheckBox();
            this.checkSupportUpdate = new System.Windows.Forms.CheckBox();
            this.groupPermissions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelJobPath
            // 
            this.labelJobPath.Location = new System.Drawing.Point(12, 15);
            this.labelJobPath.Name = "labelJobPath";
            this.labelJobPath.Size = new System.Drawing.Size(120, 16);
            this.labelJobPath.TabIndex = 0;
            this.labelJobPath.Text = "Job path:";
            // 
            // textJobPath
            // 
            this.textJobPath.Location = new System.Drawing.Point(140, 12);
            this.textJobPath.Name = "textJobPath";
            this.textJobPath.Size = new System.Drawing.Size(470, 20);
            this.textJobPath.TabIndex = 1;
            // 
            // buttonBrowseJobPath
            // 
            this.buttonBrowseJobPath.Location = new System.Drawing.Point(616, 10);
            this.buttonBrowseJobPath.Name = "buttonBrowseJobPath";
            this.buttonBrowseJobPath.Size = new System.Drawing.Size(40, 24);
            this.buttonBrowseJobPath.TabIndex = 2;
            this.buttonBrowseJobPath.Text = "...";
            this.buttonBrowseJobPath.UseVisualStyleBackColor = true;
            this.buttonBrowseJobPath.Click += new System.EventHandler(this.buttonBrowseJobPath_Click);
            // 
            // checkTraceLocalization
            // 
            this.checkTraceLocalization.Location = new System.Drawing.Point(12, 20);
            this.checkTraceLocalization.Name = "checkTraceLocalization";
            this.checkTraceLocalization.Size = new System.Drawing.Size(400, 20);
            this.checkTraceLocalization.TabIndex = 0;
            this.checkTraceLocalization.Text = "Trace localization";
            this.checkTraceLocalization.UseVisualStyleBackColor = true;
            // 
            // checkTraceMissingLocalization
            // 
            this.checkTraceMissingLocalization.Location = new System.Drawing.Point(12, 44);
            this.checkTraceMissingLocalization.Name = "checkTraceMissingLocalization";
            this.checkTraceMissingLocalization.Size = new System.Drawing.Size(400, 20);
            this.checkTraceMissingLocalization.TabIndex = 1;
            this.checkTraceMissingLocalization.Text = "Trace missing localization";
            this.checkTraceMissingLocalization.UseVisualStyleBackColor = true;
            // 
            // checkTraceNetworkActivity
            // 
            this.checkTraceNetworkActivity.Location = new System.Drawing.Point(12, 68);
            this.checkTraceNetworkActivity.Name = "checkTraceNetworkActivity";
            this.checkTraceNetworkActivity.Size = new System.Drawing.Size(400, 20);
            this.checkTraceNetworkActivity.TabIndex = 2;
            this.checkTraceNetworkActivity.Text = "Trace network activity";
            this.checkTraceNetworkActivity.UseVisualStyleBackColor = true;
            // 
            // checkTraceSymbolResultProcessing
            // 
            this.checkTraceSymbolResultProcessing.Location = new System.Drawing.Point(12, 92);
            this.checkTraceSymbolResultProcessing.Name = "checkTraceSymbolResultProcessing";
            this.checkTraceSymbolResultProcessing.Size = new System.Drawing.Size(400, 20);
            this.checkTraceSymbolResultProcessing.TabIndex = 3;
            this.checkTraceSymbolResultProcessing.Text = "Trace symbol result processing";
            this.checkTraceSymbolResultProcessing.UseVisualStyleBackColor = true;
            // 
            // checkTraceDocumentManager
            // 
            this.checkTraceDocumentManager.Location = new System.Drawing.Point(12, 116);
            this.checkTraceDocumentManager.Name = "checkTraceDocumentManager";
            this.checkTraceDocumentManager.Size = new System.Drawing.Size(400, 20);
            this.checkTraceDocumentManager.TabIndex = 4;
            this.checkTraceDocumentManager.Text = "Trace document manager";
            this.checkTraceDocumentManager.UseVisualStyleBackColor = true;
            // 
            // checkUseInternFunctions
            // 
            this.checkUseInternFunctions.Location = new System.Drawing.Point(12, 140);
            this.checkUseInternFunctions.Name = "checkUseInternFunctions";
            this.checkUseInternFunctions.Size = new System.Drawing.Size(400, 20);
            this.checkUseInternFunctions.TabIndex = 5;
            this.checkUseInternFunctions.Text = "Use intern functions";
            this.checkUseInternFunctions.UseVisualStyleBackColor = true;
            // 
            // checkDeveloper
            // 
            this.checkDeveloper.Location = new System.Drawing.Point(12, 164);
            this.checkDeveloper.Name = "checkDeveloper";
            this.checkDeveloper.Size = new System.Drawing.Size(400, 20);
            this.checkDeveloper.TabIndex = 6;
            this.checkDeveloper.Text = "Developer";
            this.checkDeveloper.UseVisualStyleBackColor = true;
            // 
            // checkSupportUpdate
            // 
            this.checkSupportUpdate.Location = new System.Drawing.Point(12, 188);
            this.checkSupportUpdate.Name = "checkSupportUpdate";
            this.checkSupportUpdate.Size = new System.Drawing.Size(400, 20);
            this.checkSupportUpdate.TabIndex = 7;
            this.checkSupportUpdate.Text = "Support update";
            this.checkSupportUpdate.UseVisualStyleBackColor = true;
            // 
            // groupPermissions
            // 
            this.groupPermissions.Controls.Add(this.checkTraceLocalization);
            this.groupPermissions.Controls.Add(this.checkTraceMissingLocalization);
            this.groupPermissions.Controls.Add(this.checkTraceNetworkActivity);
            this.groupPermissions.Controls.Add(this.checkTraceSymbolResultProcessing);
            this.groupPermissions.Controls.Add(this.checkTraceDocumentManager);
            this.groupPermissions.Controls.Add(this.checkUseInternFunctions);
            this.groupPermissions.Controls.Add(this.checkDeveloper);
            this.groupPermissions.Controls.Add(this.checkSupportUpdate);
            this.groupPermissions.Location = new System.Drawing.Point(12, 44);
            this.groupPermissions.Name = "groupPermissions";
            this.groupPermissions.Size = new System.Drawing.Size(644, 224);
            this.groupPermissions.TabIndex = 3;
            this.groupPermissions.TabStop = false;
            this.groupPermissions.Text = "Permissions";
            // 
            // OptionsPermissionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelJobPath);
            this.Controls.Add(this.textJobPath);
            this.Controls.Add(this.buttonBrowseJobPath);
            this.Controls.Add(this.groupPermissions);
            this.Name = "OptionsPermissionControl";
            this.Size = new System.Drawing.Size(737, 504);
            this.groupPermissions.ResumeLayout(false);
            this.groupPermissions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
