/*
 * Copies the LOCATION element of a caller-supplied XmlDocument into seven text boxes through a
 * LocationData object, and on OK puts the trimmed texts back into that object and the document.
 * The Load handler creates the LocationData, and the OK handler reuses it, so OK depends on Load
 * having run first. When every field is empty, OK removes LOCATION; otherwise it creates the
 * element if needed and lets LocationData export into it. Cancel leaves the document untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier.Controls
{
    /// <summary>
    /// Edits the company location of the device: the LOCATION element under the document element
    /// of Xml (company, department, contact, street, city, country, note). OK writes it back in
    /// the encoding it was read with; a location left empty removes the element.
    /// </summary>
    public class ConfigLocationDialog : DialogForm
    {
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.TextBox textCompany;
        private System.Windows.Forms.Label labelDepartment;
        private System.Windows.Forms.TextBox textDepartment;
        private System.Windows.Forms.Label labelContact;
        private System.Windows.Forms.TextBox textContact;
        private System.Windows.Forms.Label labelStreet;
        private System.Windows.Forms.TextBox textStreet;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.TextBox textCity;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.TextBox textCountry;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.TextBox textNote;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Edited in place on OK; the dialog keeps no copy.
        /// </summary>
        private XmlDocument _xml;
        /// <summary>
        /// Created in the Load handler and reused by the OK handler.
        /// </summary>
        private LocationData _location;

        /// <summary> A VERIFIER document that holds the LOCATION to edit, if any. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        public ConfigLocationDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void ConfigLocationDialog_Load(object sender, EventArgs e)
        {
            // A null Xml passes null as the parent, so the fields show whatever LocationData gives
            // with no element behind it.
            _location = new LocationData("LOCATION", _xml != null ? _xml.DocumentElement : null);
            textCompany.Text = _location.Company;
            textDepartment.Text = _location.Department;
            textContact.Text = _location.Contact;
            textStreet.Text = _location.Street;
            textCity.Text = _location.City;
            textCountry.Text = _location.Country;
            // Example: a stored "a\nb" or "a\r\nb" both show as two lines. The first Replace stops
            // an existing "\r\n" from becoming "\r\r\n".
            textNote.Text = _location.Note.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a document or document element nothing is written, but the dialog still
            // closes with OK.
            if (_xml != null && _xml.DocumentElement != null)
            {
                _location.Company = textCompany.Text.Trim();
                _location.Department = textDepartment.Text.Trim();
                _location.Contact = textContact.Text.Trim();
                _location.Street = textStreet.Text.Trim();
                _location.City = textCity.Text.Trim();
                _location.Country = textCountry.Text.Trim();
                // Reverses the Load conversion so the stored note uses "\n" only; Trim first drops
                // surrounding blank lines, so "\r\na\r\nb\r\n" becomes "a\nb".
                _location.Note = textNote.Text.Trim().Replace("\r\n", "\n");

                XmlNode node = _xml.DocumentElement["LOCATION"];
                // The joined string is empty only when every trimmed field is empty.
                if ((_location.Company + _location.Department + _location.Contact + _location.Street +
                     _location.City + _location.Country + _location.Note).Length == 0)
                {
                    if (node != null)
                    {
                        // A cleared location removes the element instead of keeping an empty
                        // LOCATION.
                        _xml.DocumentElement.RemoveChild(node);
                    }
                }
                else
                {
                    if (node == null)
                    {
                        // A new LOCATION is added as the last child of the document element.
                        node = _xml.DocumentElement.AppendChild(_xml.CreateElement("LOCATION"));
                    }
                    _location.ExportNode(node);
                }
            }
            CloseWith(DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        /// <summary>
        /// The Note box is made multiline and given a 60-pixel height after PlaceField, overriding
        /// the single-line field that call sets up.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCompany = new System.Windows.Forms.Label();
            this.textCompany = new System.Windows.Forms.TextBox();
            this.labelDepartment = new System.Windows.Forms.Label();
            this.textDepartment = new System.Windows.Forms.TextBox();
            this.labelContact = new System.Windows.Forms.Label();
            this.textContact = new System.Windows.Forms.TextBox();
            this.labelStreet = new System.Windows.Forms.Label();
            this.textStreet = new System.Windows.Forms.TextBox();
            this.labelCity = new System.Windows.Forms.Label();
            this.textCity = new System.Windows.Forms.TextBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.textCountry = new System.Windows.Forms.TextBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.textNote = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            PlaceField(this.labelCompany, this.textCompany, "Company", "Company:", 12, 0, 90, 274);
            PlaceField(this.labelDepartment, this.textDepartment, "Department", "Department:", 38, 2, 90, 274);
            PlaceField(this.labelContact, this.textContact, "Contact", "Contact:", 64, 4, 90, 274);
            PlaceField(this.labelStreet, this.textStreet, "Street", "Street:", 90, 6, 90, 274);
            PlaceField(this.labelCity, this.textCity, "City", "City:", 116, 8, 90, 274);
            PlaceField(this.labelCountry, this.textCountry, "Country", "Country:", 142, 10, 90, 274);
            PlaceField(this.labelNote, this.textNote, "Note", "Note:", 168, 12, 90, 274);
            this.textNote.Multiline = true;
            this.textNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNote.Size = new System.Drawing.Size(274, 60);
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 226, 238, 14, this.buttonOK_Click, this.buttonCancel_Click);
            // 
            // ConfigLocationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 273);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelCompany, this.textCompany, this.labelDepartment, this.textDepartment,
                this.labelContact, this.textContact, this.labelStreet, this.textStreet,
                this.labelCity, this.textCity, this.labelCountry, this.textCountry,
                this.labelNote, this.textNote, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigLocationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Company Location";
            this.Load += new System.EventHandler(this.ConfigLocationDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
