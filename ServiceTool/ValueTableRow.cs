/*
 * Holds one lookup-table row. The table ID stays plain, while the constructor stores ValueID,
 * Value and ValueTerm UTF-8 Base64-encoded when TermEncoding.Base64 is set; the property setters
 * store whatever they are given. ValueTableIDAlias derives a "LUT_" name with spaces turned into
 * hyphens, which matches IndexTableRow.ValueTableFileName.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Verifier.UpdateServer
{
    public class ValueTableRow
    {
        private String _valueTableID;
        private String _valueID;
        private String _value;
        private String _valueTerm;

        public String ValueTableID
        {
            get { return _valueTableID; }
            set { _valueTableID = value; }
        }

        public String ValueTableIDAlias
        {
            get { return "LUT_" + _valueTableID.Replace(' ', '-'); }
        }

        public String ValueID
        {
            get { return _valueID; }
            set { _valueID = value; }
        }

        public String Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public String ValueTerm
        {
            get { return _valueTerm; }
            set { _valueTerm = value; }
        }

        public ValueTableRow()
        {
        }

        public ValueTableRow(String valuetableid, String valueid, String value, String valueterm)
        {
            _valueTableID = valuetableid;
            // The table ID is never encoded, so ValueTableIDAlias always works on the plain text.
            // Each encoded field checks the flag on its own; for example, "ab" is stored as
            // "YWI=".
            if (TermEncoding.Base64)
            {
                _valueID = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(valueid));
            }
            else
            {
                _valueID = valueid;
            }
            if (TermEncoding.Base64)
            {
                _value = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
            }
            else
            {
                _value = value;
            }
            if (TermEncoding.Base64)
            {
                _valueTerm = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(valueterm));
            }
            else
            {
                _valueTerm = valueterm;
            }
        }
    }
}
