/*
 * Builds an indented text view of the calibration XML once, when the window loads, and lets the
 * user save that text or close the window. Config must therefore be set before the window is
 * shown. The load handler passes each child of the document element to AppendNode, which recurses
 * to any depth and indents two spaces per level. Saving checks the rights flag twice: once through
 * the save dialog's overwrite prompt and again after a file is chosen.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Shows the device's calibration log, the element under the document element of Config, as
    /// text: one line per entry with its attributes (texts marked ENCODE Base64 are decoded).
    /// Save writes the text to a file; an existing file is overwritten only with
    /// HasRightsToDeleteFile.
    /// </summary>
    public class CalibrationLog : DialogForm
    {
        private System.Windows.Forms.TextBox textLog;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;

        private XmlDocument _config;
        private bool _hasRightsToDeleteFile;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Config
        {
            get { return _config; }
            set { _config = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRightsToDeleteFile
        {
            get { return _hasRightsToDeleteFile; }
            set { _hasRightsToDeleteFile = value; }
        }

        public CalibrationLog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void CalibrationLog_Load(object sender, EventArgs e)
        {
            StringBuilder text = new StringBuilder();
            // A missing Config or an empty document gives an empty log rather than an error.
            if (_config != null && _config.DocumentElement != null)
            {
                foreach (XmlNode node in _config.DocumentElement.ChildNodes)
                {
                    AppendNode(text, node, 0);
                }
            }
            textLog.Text = text.ToString();
            // Leaves nothing selected with the caret at the start.
            textLog.Select(0, 0);
        }

        private static void AppendNode(StringBuilder text, XmlNode node, int depth)
        {
            // Text, comment and whitespace nodes are skipped here; a leaf element's text is added
            // to that element's own line further down.
            if (node.NodeType != XmlNodeType.Element)
            {
                return;
            }
            // ENCODE covers only this element's own attributes and text. Each child is checked for
            // its own ENCODE attribute.
            bool base64 = node.Attributes["ENCODE"] != null && XmlValueEncoding.Parse(node.Attributes["ENCODE"].Value) == XmlValueEncodings.Base64;
            text.Append(new string(' ', 2 * depth)).Append(node.Name);
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name != "ENCODE")
                {
                    text.Append("  ").Append(attribute.Name).Append(": ").Append(base64 ? Decode(attribute.Value) : attribute.Value);
                }
            }
            // Text is printed only for an element without child elements; with mixed content, only
            // the child elements appear, each on its own line at depth + 1. Example: <A
            // x="1">5</A> at depth 1 prints "  A  x: 1  5".
            bool hasElements = false;
            foreach (XmlNode child in node.ChildNodes)
            {
                hasElements |= child.NodeType == XmlNodeType.Element;
            }
            if (!hasElements && node.InnerText.Trim().Length > 0)
            {
                text.Append("  ").Append(base64 ? Decode(node.InnerText.Trim()) : node.InnerText.Trim());
            }
            text.Append(Environment.NewLine);
            foreach (XmlNode child in node.ChildNodes)
            {
                AppendNode(text, child, depth + 1);
            }
        }

        /// <summary>
        /// Only a Base64 format error is caught. The raw value is then shown as stored, so one bad
        /// entry does not abort the whole load.
        /// </summary>
        private static string Decode(string value)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(value));
            }
            catch (FormatException)
            {
                return value;
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Text (*.txt)|*.txt";
                dialog.FileName = "CalibrationLog.txt";
                // With rights, the dialog's own prompt asks before an existing file is replaced.
                // Without rights, no prompt is shown, and the check below refuses any existing
                // file.
                dialog.OverwritePrompt = _hasRightsToDeleteFile;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (File.Exists(dialog.FileName) && !_hasRightsToDeleteFile)
                {
                    string message = Localizator.TranslateWithMessageID("CalibrationLog.ErrorMsg.NoRightToOverwrite", "You have no right to overwrite the file.", "");
                    ShowError(message + "\n" + dialog.FileName);
                    return;
                }
                try
                {
                    // Writes the displayed text, not the XML, as UTF-8. Any failure is passed to
                    // ShowError as its message.
                    File.WriteAllText(dialog.FileName, textLog.Text, Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message);
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // This button is also the CancelButton, so Escape closes the window the same way.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.textLog = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textLog
            // 
            this.textLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textLog.BackColor = System.Drawing.SystemColors.Window;
            this.textLog.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textLog.Location = new System.Drawing.Point(12, 12);
            this.textLog.Multiline = true;
            this.textLog.Name = "textLog";
            this.textLog.ReadOnly = true;
            this.textLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textLog.Size = new System.Drawing.Size(560, 380);
            this.textLog.TabIndex = 0;
            this.textLog.WordWrap = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(416, 402);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save...";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(497, 402);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CalibrationLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(584, 437);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textLog);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "CalibrationLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration Log";
            this.Load += new System.EventHandler(this.CalibrationLog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
