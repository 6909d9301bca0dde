/*
 * Shows a checkable list of the FILE entries of FileList and closes with OK once the Fetch, Print
 * or Delete button is used with at least one file checked. FileList and CanManage are read in the
 * Load handler, so they must be set before the dialog is shown. Each list row keeps its FILE node
 * in Tag, and SelectedFiles copies those nodes into a new document. Action, CopyAndHide and
 * SelectedFiles carry the outcome after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Lists the files stored on the device (the FILE elements of a FILELIST, each naming one
    /// file) and lets the user fetch, print or delete the checked ones. Action tells what was
    /// chosen, SelectedFiles holds the checked files as a VERIFIER/FILELIST document. Deleting and
    /// "copy and hide" need CanManage.
    /// </summary>
    public class StoredFilesDialog : DialogForm
    {
        /// <summary>
        /// What closed the dialog: set by Finish for Fetch, Print and Delete, set back to None by
        /// Cancel, and None while no button has finished the dialog.
        /// </summary>
        public enum DialogActions
        {
            None,
            Request,
            Delete,
            Print
        }

        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.ColumnHeader columnFile;
        private System.Windows.Forms.CheckBox checkCopyAndHide;
        private System.Windows.Forms.Button buttonRequest;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Read only in the Load handler, so a change made while the dialog is open does not refill
        /// the list.
        /// </summary>
        private XmlNode _fileList;
        private bool _canManage;
        private DialogActions _action = DialogActions.None;

        /// <summary> The FILELIST element of the device's answer. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlNode FileList
        {
            get { return _fileList; }
            set { _fileList = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanManage
        {
            get { return _canManage; }
            set { _canManage = value; }
        }

        [Browsable(false)]
        public DialogActions Action
        {
            get { return _action; }
        }

        [Browsable(false)]
        public bool CopyAndHide
        {
            // False whenever CanManage is off, even if the box was left checked, so the box counts
            // only for a user who may manage files.
            get { return _canManage && checkCopyAndHide.Checked; }
        }

        /// <summary> The checked files: VERIFIER/FILELIST with one FILE per file. </summary>
        [Browsable(false)]
        public XmlDocument SelectedFiles
        {
            get
            {
                // Built anew on each read from the rows checked at that moment; with none checked
                // it is an empty FILELIST.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                XmlNode list = doc.DocumentElement.AppendChild(doc.CreateElement("FILELIST"));
                foreach (ListViewItem item in listFiles.CheckedItems)
                {
                    // ImportNode with deep set to true copies the FILE node with its attributes
                    // and children into this new document, so nodes of FileList are not moved into
                    // the result.
                    list.AppendChild(doc.ImportNode((XmlNode)item.Tag, true));
                }
                return doc;
            }
        }

        public StoredFilesDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void StoredFilesDialog_Load(object sender, EventArgs e)
        {
            listFiles.Items.Clear();
            if (_fileList != null)
            {
                // SelectNodes("FILE") takes only the direct FILE children of the list. A FILE
                // whose text is empty or whitespace gets no row; e.g. FILE "a.bin" and FILE "  "
                // give one row, "a.bin".
                foreach (XmlNode file in _fileList.SelectNodes("FILE"))
                {
                    string name = file.InnerText.Trim();
                    if (name.Length > 0)
                    {
                        ListViewItem item = new ListViewItem(name);
                        // The row keeps the FILE node itself, not just the shown name, so
                        // SelectedFiles can return the whole element.
                        item.Tag = file;
                        listFiles.Items.Add(item);
                    }
                }
            }
            // Without CanManage the Delete button and the copy-and-hide box are disabled.
            buttonDelete.Enabled = _canManage;
            checkCopyAndHide.Enabled = _canManage;
        }

        private void Finish(DialogActions action)
        {
            // With nothing checked a message is shown, the dialog stays open and Action keeps its
            // value.
            if (listFiles.CheckedItems.Count == 0)
            {
                string message = Localizator.TranslateWithMessageID("StoredFilesDialog.ErrorMsg.NoFileSelected", "No file is selected.", "");
                FlexibleMessagingBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _action = action;
            CloseWith(DialogResult.OK);
        }

        private void buttonRequest_Click(object sender, EventArgs e)
        {
            Finish(DialogActions.Request);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            Finish(DialogActions.Print);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string message = Localizator.TranslateWithMessageID("StoredFilesDialog.ErrorMsg.AskDelete", "Do you really want to delete the selected files on the device?", "");
            // The confirmation is asked only when files are checked; with none checked, Finish
            // shows the no-selection message instead. Answering No leaves the dialog open.
            if (listFiles.CheckedItems.Count > 0 &&
                FlexibleMessagingBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            Finish(DialogActions.Delete);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _action = DialogActions.None;
            CloseWith(DialogResult.Cancel);
        }

        /// <summary>
        /// Designer layout: the list fills the window with check boxes, and the check box and the
        /// four buttons are anchored to the bottom. CancelButton lets Escape trigger buttonCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.listFiles = new System.Windows.Forms.ListView();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.checkCopyAndHide = new System.Windows.Forms.CheckBox();
            this.buttonRequest = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.CheckBoxes = true;
            this.listFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnFile });
            this.listFiles.FullRowSelect = true;
            this.listFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listFiles.Location = new System.Drawing.Point(12, 12);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(370, 260);
            this.listFiles.TabIndex = 0;
            this.listFiles.UseCompatibleStateImageBehavior = false;
            this.listFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnFile
            // 
            this.columnFile.Text = "File";
            this.columnFile.Width = 345;
            // 
            // checkCopyAndHide
            // 
            this.checkCopyAndHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkCopyAndHide.Location = new System.Drawing.Point(12, 280);
            this.checkCopyAndHide.Name = "checkCopyAndHide";
            this.checkCopyAndHide.Size = new System.Drawing.Size(370, 20);
            this.checkCopyAndHide.TabIndex = 1;
            this.checkCopyAndHide.Text = "Copy and hide the files on the device";
            // 
            // buttonRequest
            // 
            this.buttonRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRequest.Location = new System.Drawing.Point(64, 308);
            this.buttonRequest.Name = "buttonRequest";
            this.buttonRequest.Size = new System.Drawing.Size(75, 23);
            this.buttonRequest.TabIndex = 2;
            this.buttonRequest.Text = "Fetch";
            this.buttonRequest.Click += new System.EventHandler(this.buttonRequest_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.Location = new System.Drawing.Point(145, 308);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(75, 23);
            this.buttonPrint.TabIndex = 3;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(226, 308);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(307, 308);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // StoredFilesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 343);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonRequest);
            this.Controls.Add(this.checkCopyAndHide);
            this.Controls.Add(this.listFiles);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 250);
            this.Name = "StoredFilesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stored Files";
            this.Load += new System.EventHandler(this.StoredFilesDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
