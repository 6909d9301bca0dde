/*
 * Shows device log messages in a details list view with the newest on top, each row coloured by
 * its error level. Callers pass each message to AddLogMessage, which builds a row, puts it at the
 * top, trims old rows and scrolls to the new one. The clear and close buttons empty or hide the
 * control, then raise MessagesCleared or CloseButtonClicked so the host can react.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Verifier.Device;

namespace Ixberel.IO.Report {
    public class LogListControl : UserControl {
       /// <summary>
       /// Also used as the ID column's width, so changing it resizes that column too.
       /// </summary>
       private const int MaxItemsToDisplay = 100;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClearMessages;
        private System.Windows.Forms.Label labelLogMessage;
        private System.Windows.Forms.ListView listViewLogMessage;
        private System.Windows.Forms.ColumnHeader columnHeaderMsgText;
        private System.Windows.Forms.ColumnHeader columnHeaderMsgLevel;
        private System.Windows.Forms.ColumnHeader columnHeaderMsgTime;
        private System.Windows.Forms.ColumnHeader columnHeaderMsgTextID;
        private System.Windows.Forms.ColumnHeader columnHeaderMsgID;

        private System.Windows.Forms.Button buttonClose;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the AddRange call fixes the subitem order that AddLogMessage must follow.
        /// The anchors keep both buttons at the top right and let the list stretch with the
        /// control.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogListControl));
            this.buttonClearMessages = new System.Windows.Forms.Button();
            this.labelLogMessage = new System.Windows.Forms.Label();
            this.listViewLogMessage = new System.Windows.Forms.ListView();
            this.columnHeaderMsgText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMsgLevel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMsgTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMsgTextID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMsgID = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonClearMessages
            // 
            this.buttonClearMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearMessages.AutoSize = true;
            this.buttonClearMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClearMessages.Location = new System.Drawing.Point(667, 5);
            this.buttonClearMessages.Name = "buttonClearMessages";
            this.buttonClearMessages.Size = new System.Drawing.Size(150, 28);
            this.buttonClearMessages.TabIndex = 15;
            this.buttonClearMessages.Text = "Clear messages";
            this.buttonClearMessages.UseVisualStyleBackColor = true;
            this.buttonClearMessages.Click += new System.EventHandler(this.buttonClearMessages_Click);
            // 
            // labelLogMessage
            // 
            this.labelLogMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLogMessage.Location = new System.Drawing.Point(11, 9);
            this.labelLogMessage.Name = "labelLogMessage";
            this.labelLogMessage.Size = new System.Drawing.Size(432, 28);
            this.labelLogMessage.TabIndex = 16;
            this.labelLogMessage.Text = "Messages from Device:";
            // 
            // listViewLogMessage
            // 
            this.listViewLogMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLogMessage.BackColor = System.Drawing.Color.Bisque;
            this.listViewLogMessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMsgText,
            this.columnHeaderMsgLevel,
            this.columnHeaderMsgTime,
            this.columnHeaderMsgTextID,
            this.columnHeaderMsgID});
            this.listViewLogMessage.FullRowSelect = true;
            this.listViewLogMessage.Location = new System.Drawing.Point(14, 42);
            this.listViewLogMessage.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.listViewLogMessage.MultiSelect = false;
            this.listViewLogMessage.Name = "listViewLogMessage";
            this.listViewLogMessage.Size = new System.Drawing.Size(895, 172);
            this.listViewLogMessage.TabIndex = 14;
            this.listViewLogMessage.UseCompatibleStateImageBehavior = false;
            this.listViewLogMessage.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderMsgText
            // 
            this.columnHeaderMsgText.Name = "columnHeaderMsgText";
            this.columnHeaderMsgText.Text = "Message Text";
            this.columnHeaderMsgText.Width = 371;
            // 
            // columnHeaderMsgLevel
            // 
            this.columnHeaderMsgLevel.Name = "columnHeaderMsgLevel";
            this.columnHeaderMsgLevel.Text = "Level";
            this.columnHeaderMsgLevel.Width = 50;
            // 
            // columnHeaderMsgTime
            // 
            this.columnHeaderMsgTime.Name = "columnHeaderMsgTime";
            this.columnHeaderMsgTime.Text = "Date Time";
            this.columnHeaderMsgTime.Width = 131;
            // 
            // columnHeaderMsgTextID
            // 
            this.columnHeaderMsgTextID.Name = "columnHeaderMsgTextID";
            this.columnHeaderMsgTextID.Text = "Mdg ID";
            this.columnHeaderMsgTextID.Width = 235;
            // 
            // columnHeaderMsgID
            // 
            this.columnHeaderMsgID.Text = "ID";
            this.columnHeaderMsgID.Width = 100;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.White;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(847, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(51, 38);
            this.buttonClose.TabIndex = 17;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // LogListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonClearMessages);
            this.Controls.Add(this.labelLogMessage);
            this.Controls.Add(this.listViewLogMessage);
            this.Name = "LogListControl";
            this.Size = new System.Drawing.Size(912, 217);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// InitializeComponent creates the list view, so it must run before AddLogMessage is
        /// called.
        /// </summary>
        public LogListControl() {
            InitializeComponent();
        }

        public event ReportActionEventHandler MessagesCleared;

        /// <summary>
        /// Handlers get a new EventArgs rather than e. Nothing is raised when there are no
        /// subscribers.
        /// </summary>
        private void OnMessagesCleared(EventArgs e) {
            if (MessagesCleared != null) {
                MessagesCleared(new EventArgs());
            }
        }

        public event EventHandler CloseButtonClicked;

        /// <summary>
        /// The sender is this control. This method is protected, so a subclass can raise the event
        /// itself.
        /// </summary>
        protected void OnCloseButtonClicked(EventArgs e) {
            if (CloseButtonClicked != null) {
                CloseButtonClicked(this, e);
            }
        }

        private void buttonClearMessages_Click(object sender, EventArgs e) {
            // The list is emptied before handlers are notified.
            this.listViewLogMessage.Items.Clear();
            this.OnMessagesCleared(new EventArgs());
        }

        /// <summary>
        /// The row colour comes from ErrorLevel, while the Level column shows OutputLevel.
        /// </summary>
        public void AddLogMessage(ReportEventArgs e) {

            ListViewItem lvItem = new ListViewItem();
            lvItem.BackColor = Color.Bisque;

            // Levels not listed here are shown in black.
            if (e.ErrorLevel == LogLevels.FatalError ||
                e.ErrorLevel == LogLevels.Error ) {
                lvItem.ForeColor = Color.Red;
            }
            else if (e.ErrorLevel == LogLevels.Warning) {
                lvItem.ForeColor = Color.Brown;
            }
            else if (e.ErrorLevel == LogLevels.Info) {
                lvItem.ForeColor = Color.Blue;
            }
            else {
                lvItem.ForeColor = Color.Black;
            }

            // Subitems must follow the column order: text, level, time, text ID, ID.
            lvItem.SubItems[0].Text = e.Text;
            lvItem.SubItems.Add(e.OutputLevel.ToString());
            lvItem.SubItems.Add(DateTimeFormatHelper.FormatDateAndTime(e.TimeStamp));
            lvItem.SubItems.Add(e.TextID);
            // Rows with an ID of zero or below have only four subitems and leave the ID column
            // blank.
            if (e.ID > 0) {
                // For example, an ID of 255 is shown as "[0xFF]".
                lvItem.SubItems.Add("[0x" + e.ID.ToString("X") + "]");
            }

            // Inserting at index 0 keeps the newest first, so the last row is always the oldest.
            this.listViewLogMessage.Items.Insert(0, lvItem);
            // On reaching 100 rows, the oldest rows at the end are removed until 50 remain. The
            // list therefore swings between 50 and 99 rows.
            if (this.listViewLogMessage.Items.Count >= MaxItemsToDisplay) {
                // For example, once the new row makes 100 rows, this loop removes the 50 oldest
                // rows from the end.
                while (this.listViewLogMessage.Items.Count > 50) {
                    this.listViewLogMessage.Items.RemoveAt(this.listViewLogMessage.Items.Count - 1);
                }
            }

            // Scrolls the newest row into view. Any exception is swallowed, so a failed scroll
            // never breaks adding a message.
            try {
                this.listViewLogMessage.Items[0].EnsureVisible();
            } catch {
                // Can't find reason why EnsureVisible fails sometimes.
                // Just swallow the exception.
            }
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            // The panel is hidden before handlers run, so they see it already invisible.
            this.Visible = false;
            this.OnCloseButtonClicked(new EventArgs());
        }

    }
}
