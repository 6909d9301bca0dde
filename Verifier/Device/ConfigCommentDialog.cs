/*
 * On Load it reads the COMMENT element of Xml into a CommentData and hands it to the UserComment
 * panel. On Shown it makes the panel's boxes editable and lays out the GS1 boxes. OK reads the
 * texts back and compares them with the loaded values to set IsModified. It then removes, creates
 * or rewrites the COMMENT element of Xml in place. Xml and EnableEditGS1 are read at Load, so they
 * must be set before the dialog is shown; Cancel leaves Xml untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Verifier.Controls;

namespace Verifier.Device
{
    /// <summary>
    /// Edits the COMMENT element under the document element of Xml (user comment and, with
    /// EnableEditGS1, the GS1 business and educational comments), shown in a UserComment panel.
    /// OK writes the edited comment back into Xml, in the encoding it was read with; a comment
    /// left empty removes the COMMENT element. IsModified tells whether any text changed.
    /// </summary>
    public class ConfigCommentDialog : DialogForm
    {
        private Verifier.Controls.UserComment userComment;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private XmlDocument _xml;
        private bool _enableEditGS1;
        private bool _isModified;
        /// <summary>
        /// The comment as loaded. OK compares the edited texts against it, then overwrites its
        /// fields with them before exporting.
        /// </summary>
        private CommentData _comment;

        /// <summary> A VERIFIER document that holds the COMMENT to edit, if any. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableEditGS1
        {
            get { return _enableEditGS1; }
            set { _enableEditGS1 = value; }
        }

        [Browsable(false)]
        public bool IsModified
        {
            get { return _isModified; }
        }

        public ConfigCommentDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void ConfigCommentDialog_Load(object sender, EventArgs e)
        {
            _isModified = false;
            // A missing Xml or a missing COMMENT element passes null to CommentData.
            _comment = new CommentData(_xml != null ? _xml.DocumentElement["COMMENT"] : null);
            userComment.Comment = _comment;
            userComment.IsGS1Code = _enableEditGS1;
            userComment.Reload();
        }

        /// <summary>
        /// UserComment shows comments read-only and hides empty GS1 comments; here its boxes are
        /// made editable and the GS1 ones shown, one under the other, when they may be edited.
        /// </summary>
        private void ConfigCommentDialog_Shown(object sender, EventArgs e)
        {
            // Controls are found by name, and a name the panel lacks yields null and is skipped.
            // Without the user box the GS1 controls are shown but not moved.
            Control userBox = userComment.Controls["textBoxUserComment"];
            Control top = userBox;
            foreach (string name in new string[] { "labelGS1BusinessComment", "textBoxGS1BusinessComment", "labelGS1EducationalComment", "textBoxGS1EducationalComment" })
            {
                Control control = userComment.Controls[name];
                if (control == null)
                    continue;
                control.Visible = _enableEditGS1;
                if (_enableEditGS1 && top != null)
                {
                    // Stacks each shown GS1 control 2 pixels below the one before. E.g. a user box
                    // ending at 120 puts the business label at 122; if that label is 15 high, its
                    // box goes at 139.
                    control.Top = top.Bottom + 2;
                    top = control;
                }
            }
            foreach (Control control in userComment.Controls)
            {
                TextBox box = control as TextBox;
                if (box != null)
                {
                    // Every text box of the panel, the user one included, becomes editable with a
                    // text cursor; other controls get the default cursor.
                    box.ReadOnly = false;
                    box.Cursor = Cursors.IBeam;
                }
                else
                {
                    control.Cursor = Cursors.Default;
                }
            }
            if (userBox != null)
                userBox.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a document there is nothing to write back, so OK ends the dialog as Cancel.
            if (_xml == null || _xml.DocumentElement == null)
            {
                CloseWith(DialogResult.Cancel);
                return;
            }
            // Line ends are reduced to \n so that the texts compare by content, whatever line ends
            // the boxes give back.
            string user = userComment.UserCommentString.Replace("\r\n", "\n");
            // When GS1 is not editable the loaded GS1 texts are kept. They survive the rewrite,
            // and only the user text can count as a change.
            string business = _enableEditGS1 ? userComment.GS1BusinessString.Replace("\r\n", "\n") : _comment.GS1Business;
            string educational = _enableEditGS1 ? userComment.GS1EducationalString.Replace("\r\n", "\n") : _comment.GS1Educational;
            _isModified = user != _comment.User || business != _comment.GS1Business || educational != _comment.GS1Educational;

            XmlNode node = _xml.DocumentElement["COMMENT"];
            // With all three texts empty the element is removed, or nothing happens if there was
            // none; IsModified can still be true here.
            if (user.Length == 0 && business.Length == 0 && educational.Length == 0)
            {
                if (node != null)
                    _xml.DocumentElement.RemoveChild(node);
            }
            else if (_isModified || node == null)
            {
                if (node == null)
                    node = _xml.DocumentElement.AppendChild(_xml.CreateElement("COMMENT"));
                _comment.User = user;
                _comment.GS1Business = business;
                _comment.GS1Educational = educational;
                // ExportNode writes the fields into the element, and the edited values now also
                // stand in _comment.
                _comment.ExportNode(node);
            }
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        private void InitializeComponent()
        {
            this.userComment = new Verifier.Controls.UserComment();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userComment
            // 
            this.userComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userComment.Location = new System.Drawing.Point(12, 12);
            this.userComment.Name = "userComment";
            this.userComment.Size = new System.Drawing.Size(370, 400);
            this.userComment.TabIndex = 0;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 226, 422, 1, this.buttonOK_Click, this.buttonCancel_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ConfigCommentDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 457);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.userComment);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "ConfigCommentDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Comment";
            this.Load += new System.EventHandler(this.ConfigCommentDialog_Load);
            this.Shown += new System.EventHandler(this.ConfigCommentDialog_Shown);
            this.ResumeLayout(false);
        }
    }
}
