using System;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.IO.Localization;

namespace Audit_Trail_Viewer
{
    /// <summary>
    /// Edits the viewer's filter: a date range, a user (ID or full name) and a text in the action
    /// or details, each on only while its box is checked. Filter hands in the current settings and
    /// gives back new ones, so a cancelled dialog changes nothing.
    /// </summary>
    public class FilterDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox checkBoxDate;
        private System.Windows.Forms.Label labelDateFrom;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label labelDateTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.CheckBox checkBoxUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.CheckBox checkBoxAction;
        private System.Windows.Forms.TextBox textBoxAction;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public FilterDialog()
        {
            InitializeComponent();
        }

        public FilterParameter Filter
        {
            get
            {
                return new FilterParameter(checkBoxDate.Checked, dateTimePickerFrom.Value, dateTimePickerTo.Value,
                    checkBoxUser.Checked, textBoxUser.Text.Trim(), checkBoxAction.Checked, textBoxAction.Text.Trim());
            }
            set
            {
                checkBoxDate.Checked = value.UseDate;
                dateTimePickerFrom.Value = Clamp(value.DateFrom);
                dateTimePickerTo.Value = Clamp(value.DateTo);
                checkBoxUser.Checked = value.UseUser;
                textBoxUser.Text = value.UserId;
                checkBoxAction.Checked = value.UseAction;
                textBoxAction.Text = value.Action;
                UpdateControls();
            }
        }

        /// <summary>
        /// A date the pickers can show.
        /// </summary>
        private static DateTime Clamp(DateTime date)
        {
            if (date < DateTimePicker.MinimumDateTime)
            {
                return DateTimePicker.MinimumDateTime;
            }
            if (date > DateTimePicker.MaximumDateTime)
            {
                return DateTimePicker.MaximumDateTime;
            }
            return date;
        }

        private void UpdateControls()
        {
            dateTimePickerFrom.Enabled = checkBoxDate.Checked;
            dateTimePickerTo.Enabled = checkBoxDate.Checked;
            textBoxUser.Enabled = checkBoxUser.Checked;
            textBoxAction.Enabled = checkBoxAction.Checked;
        }

        private void FilterDialog_Load(object sender, EventArgs e)
        {
            Localizator.Translate(this);
            checkBoxDate.Text = Localizator.TranslateDefault("FormAuditTrailViewer.panelFilter.labelFilterDateTime", "By Time:");
            checkBoxUser.Text = Localizator.TranslateDefault("FormAuditTrailViewer.panelFilter.labelFilterUser", "By User (ID):");
            checkBoxAction.Text = Localizator.TranslateDefault("FormAuditTrailViewer.panelView.panelFilter.labelFilterAction", "By Action or Details:");
            buttonOK.Text = Localizator.Translate("Global.buttonOK", "OK");
            buttonCancel.Text = Localizator.Translate("Global.buttonCancel", "Cancel");
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void InitializeComponent()
        {
            this.checkBoxDate = new System.Windows.Forms.CheckBox();
            this.labelDateFrom = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.labelDateTo = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.checkBoxUser = new System.Windows.Forms.CheckBox();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.checkBoxAction = new System.Windows.Forms.CheckBox();
            this.textBoxAction = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxDate
            // 
            this.checkBoxDate.Location = new System.Drawing.Point(12, 12);
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.Size = new System.Drawing.Size(420, 26);
            this.checkBoxDate.TabIndex = 0;
            this.checkBoxDate.Text = "By Time:";
            this.checkBoxDate.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // labelDateFrom
            // 
            this.labelDateFrom.Location = new System.Drawing.Point(32, 44);
            this.labelDateFrom.Name = "labelDateFrom";
            this.labelDateFrom.Size = new System.Drawing.Size(60, 26);
            this.labelDateFrom.Text = "From";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(98, 41);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(200, 26);
            this.dateTimePickerFrom.TabIndex = 1;
            // 
            // labelDateTo
            // 
            this.labelDateTo.Location = new System.Drawing.Point(32, 76);
            this.labelDateTo.Name = "labelDateTo";
            this.labelDateTo.Size = new System.Drawing.Size(60, 26);
            this.labelDateTo.Text = "To";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new System.Drawing.Point(98, 73);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(200, 26);
            this.dateTimePickerTo.TabIndex = 2;
            // 
            // checkBoxUser
            // 
            this.checkBoxUser.Location = new System.Drawing.Point(12, 112);
            this.checkBoxUser.Name = "checkBoxUser";
            this.checkBoxUser.Size = new System.Drawing.Size(420, 26);
            this.checkBoxUser.TabIndex = 3;
            this.checkBoxUser.Text = "By User (ID):";
            this.checkBoxUser.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(32, 141);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(400, 26);
            this.textBoxUser.TabIndex = 4;
            // 
            // checkBoxAction
            // 
            this.checkBoxAction.Location = new System.Drawing.Point(12, 178);
            this.checkBoxAction.Name = "checkBoxAction";
            this.checkBoxAction.Size = new System.Drawing.Size(420, 26);
            this.checkBoxAction.TabIndex = 5;
            this.checkBoxAction.Text = "By Action or Details:";
            this.checkBoxAction.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textBoxAction
            // 
            this.textBoxAction.Location = new System.Drawing.Point(32, 207);
            this.textBoxAction.Name = "textBoxAction";
            this.textBoxAction.Size = new System.Drawing.Size(400, 26);
            this.textBoxAction.TabIndex = 6;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(226, 250);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 30);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(332, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            // 
            // FilterDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 292);
            this.Controls.Add(this.checkBoxDate);
            this.Controls.Add(this.labelDateFrom);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.labelDateTo);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.checkBoxUser);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.checkBoxAction);
            this.Controls.Add(this.textBoxAction);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter";
            this.Load += new System.EventHandler(this.FilterDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
