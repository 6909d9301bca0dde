/*
 * Fills a checked list with the element children of the ADBLIST node given to XmlDatasets. Each
 * child is wrapped in a DatasetItem that keeps the node and supplies the shown text. OK and Cancel
 * only close the dialog with their result. XmlSelectedDatasets then builds a new VERIFIER document
 * whose ADBSELECTION element holds deep copies of the checked nodes, but only when the result is
 * OK. Read before OK or after Cancel, it holds an empty ADBSELECTION.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Verifier.Network.Morpheus;

namespace Verifier.Device
{
    /// <summary>
    /// Lists the datasets of the device's ADB list (the child elements of ADBLIST) with check
    /// boxes. XmlSelectedDatasets is the answer the document sends back: an ADBSELECTION element
    /// holding the checked datasets as the device sent them, empty unless closed with OK.
    /// </summary>
    public class ADBListDialog : DialogForm
    {
        private System.Windows.Forms.Label labelDatasets;
        private System.Windows.Forms.CheckedListBox listDatasets;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private XmlNode _xmlDatasets;

        /// <summary> The ADBLIST element of the device's message; setting it refills the list. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlNode XmlDatasets
        {
            get { return _xmlDatasets; }
            set
            {
                _xmlDatasets = value;
                // The list is cleared first, so setting a second list replaces the rows rather
                // than adding to them, and setting null leaves the list empty.
                listDatasets.Items.Clear();
                if (_xmlDatasets == null)
                {
                    return;
                }
                foreach (XmlNode dataset in _xmlDatasets.ChildNodes)
                {
                    // Only elements become rows; text, whitespace and comment nodes between them
                    // are skipped.
                    if (dataset.NodeType == XmlNodeType.Element)
                    {
                        listDatasets.Items.Add(new DatasetItem(dataset));
                    }
                }
            }
        }

        [Browsable(false)]
        public XmlDocument XmlSelectedDatasets
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><VERIFIER/>");
                // The element name is the enum member's name in upper case, ADBSELECTION.
                XmlNode selection = doc.DocumentElement.AppendChild(doc.CreateElement(CommandType.ADBSelection.ToString().ToUpper()));
                // Checks the dialog's result, not only the check boxes: after Cancel the checked
                // rows are ignored.
                if (this.DialogResult == DialogResult.OK)
                {
                    foreach (DatasetItem item in listDatasets.CheckedItems)
                    {
                        // A deep import copies the dataset with its attributes and children, as
                        // the device sent it.
                        selection.AppendChild(doc.ImportNode(item.Node, true));
                    }
                }
                return doc;
            }
        }

        public ADBListDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        /// <summary>
        /// A dataset as the list shows it: its text, or else its attributes.
        /// </summary>
        private class DatasetItem
        {
            /// <summary>
            /// The dataset element as it came in the ADBLIST, kept so the selection can return it
            /// unchanged.
            /// </summary>
            public readonly XmlNode Node;

            public DatasetItem(XmlNode node)
            {
                Node = node;
            }

            /// <summary>
            /// The CheckedListBox shows this text. E.g. &lt;DS id="7" name="Main"/&gt; reads "id=7;
            /// name=Main", and &lt;DS&gt; Main &lt;/DS&gt; without attributes reads "Main".
            /// </summary>
            public override string ToString()
            {
                if (Node.Attributes == null || Node.Attributes.Count == 0)
                {
                    return Node.InnerText.Trim();
                }
                StringBuilder text = new StringBuilder();
                foreach (XmlAttribute attribute in Node.Attributes)
                {
                    if (text.Length > 0)
                    {
                        text.Append("; ");
                    }
                    text.Append(attribute.Name + "=" + attribute.Value);
                }
                return text.ToString();
            }
        }

        private void InitializeComponent()
        {
            this.labelDatasets = new System.Windows.Forms.Label();
            this.listDatasets = new System.Windows.Forms.CheckedListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDatasets
            // 
            this.labelDatasets.Location = new System.Drawing.Point(12, 9);
            this.labelDatasets.Name = "labelDatasets";
            this.labelDatasets.Size = new System.Drawing.Size(370, 18);
            this.labelDatasets.TabIndex = 0;
            this.labelDatasets.Text = "Select the datasets:";
            // 
            // listDatasets
            // 
            this.listDatasets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listDatasets.CheckOnClick = true;
            this.listDatasets.IntegralHeight = false;
            this.listDatasets.Location = new System.Drawing.Point(12, 30);
            this.listDatasets.Name = "listDatasets";
            this.listDatasets.Size = new System.Drawing.Size(370, 250);
            this.listDatasets.TabIndex = 1;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 226, 290, 2, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // ADBListDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 325);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listDatasets);
            this.Controls.Add(this.labelDatasets);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "ADBListDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ADB Datasets";
            this.ResumeLayout(false);
        }
    }
}
