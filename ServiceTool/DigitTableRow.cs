/*
 * Holds one row of a digit table: an ID, a From/To integer range and a value ID, which the
 * constructor stores UTF-8 Base64-encoded when TermEncoding.Base64 is set. Rows are ordered by
 * From only: IComparable gives the default order, and the two IComparer factories give ascending
 * and descending orders for sorting lists of rows.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Verifier.UpdateServer
{
    public class DigitTableRow: IComparable
    {
        private String _digitID;
        private int _from;
        private int _to;
        private String _valueID;

        public String DigitID
        {
            get { return _digitID; }
            set { _digitID = value; }
        }

        public String DigitIDAlias
        {
            // Builds the alias by prefixing "AI_" and turning spaces into hyphens, so "01 A"
            // becomes "AI_01-A". This matches IndexTableRow.DigitTableFileName.
            get { return "AI_" + _digitID.Replace(' ', '-'); }
        }

        public int From
        {
            get { return _from; }
            set { _from = value; }
        }

        public int To
        {
            get { return _to; }
            set { _to = value; }
        }

        public String ValueID
        {
            get { return _valueID; }
            set { _valueID = value; }
        }

        public DigitTableRow()
        {
        }

        public DigitTableRow(String digitid, int from, int to, String valueid)
        {
            _digitID = digitid;
            _from = from;
            _to = to;
            // The flag is read when the row is built, so rows made before and after a change to
            // TermEncoding.Base64 hold different forms. The ValueID setter stores its value
            // unchanged. For example, "ab" is stored as "YWI=".
            if (TermEncoding.Base64)
            {
                _valueID = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(valueid));
            }
            else
            {
                _valueID = valueid;
            }
        }

        int IComparable.CompareTo(object obj)
        {
            DigitTableRow otherClass = (DigitTableRow)obj;

            if (otherClass == null)
            {
                return 1;
            }

            // Only From decides the order; rows with equal From compare as equal whatever their To
            // or IDs.
            return (this.From - otherClass.From);
        }

        public static System.Collections.Generic.IComparer<DigitTableRow> SortDigitFromAscending()
        {
            return new sortFromAscendingHelper();
        }

        public static System.Collections.Generic.IComparer<DigitTableRow> SortDigitFromDescending()
        {
            return new sortFromDescendingHelper();
        }

        private class sortFromAscendingHelper : System.Collections.Generic.IComparer<DigitTableRow>
        {
            /// <summary>
            /// Uses explicit branches and returns exactly -1, 0 or 1.
            /// </summary>
            int System.Collections.Generic.IComparer<DigitTableRow>.Compare(DigitTableRow a, DigitTableRow b)
            {
                if (a.From > b.From) return 1;
                if (a.From < b.From) return -1;
                return 0;
            }
        }

        private class sortFromDescendingHelper : System.Collections.Generic.IComparer<DigitTableRow>
        {
            int System.Collections.Generic.IComparer<DigitTableRow>.Compare(DigitTableRow a, DigitTableRow b)
            {
                if (a.From > b.From) return -1;
                if (a.From < b.From) return 1;
                return 0;
            }
        }
    }
}
