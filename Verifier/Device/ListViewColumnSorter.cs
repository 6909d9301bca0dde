/*
 * Sort comparer for list views whose items are ObjectListView OLVListItem rows. SortColumn and
 * Order are set before sorting. Compare then compares the texts of that column case-insensitively,
 * and for columns 0 and 1 it first separates directory rows from other SvnListItem types. The sign
 * of the result is finally adjusted by the sort order.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Verifier.Device
{
    public class ListViewColumnSorter : IComparer
    {
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        /// <summary>
        /// Created without a culture argument, so the comparison uses the thread's current culture.
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            // With SortOrder.None, Compare returns 0 for every pair, so items stay unordered until
            // an order is set.
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            int compareResult;
            BrightIdeasSoftware.OLVListItem olvListItemX, olvListItemY;
            olvListItemX = (BrightIdeasSoftware.OLVListItem)x;
            olvListItemY = (BrightIdeasSoftware.OLVListItem)y;

            // Columns 0 and 1 require each row's RowObject to be an SvnListItem; any other row
            // type makes the cast throw.
            if (ColumnToSort == 0)
            {
                Ixberel.VrfDataServerClient.SvnListItem itemX = (Ixberel.VrfDataServerClient.SvnListItem)olvListItemX.RowObject;
                Ixberel.VrfDataServerClient.SvnListItem itemY = (Ixberel.VrfDataServerClient.SvnListItem)olvListItemY.RowObject;
                if (itemX.Type == itemY.Type)
                {
                    // Texts compare as strings, not numbers, so "10" sorts before "9".
                    compareResult = ObjectCompare.Compare(olvListItemX.SubItems[ColumnToSort].Text, olvListItemY.SubItems[ColumnToSort].Text);
                }
                else
                {
                    // When the types differ, x compares as -1 if it is a directory and as 1
                    // otherwise. With ascending order, directories therefore come before other
                    // rows, and the negation for descending order moves them to the end.
                    if (itemX.Type == (int)Ixberel.VrfDataServerClient.SVNListItemType.Directory)
                    {
                        compareResult = -1;
                    }
                    else
                    {
                        compareResult = 1;
                    }
                }
            }
            else if (ColumnToSort == 1)
            {
                Ixberel.VrfDataServerClient.SvnListItem itemX = (Ixberel.VrfDataServerClient.SvnListItem)olvListItemX.RowObject;
                Ixberel.VrfDataServerClient.SvnListItem itemY = (Ixberel.VrfDataServerClient.SvnListItem)olvListItemY.RowObject;
                if (itemX.Type == itemY.Type)
                {
                    compareResult = ObjectCompare.Compare(olvListItemX.SubItems[ColumnToSort].Text, olvListItemY.SubItems[ColumnToSort].Text);
                }
                else
                {
                    if (itemX.Type == (int)Ixberel.VrfDataServerClient.SVNListItemType.Directory)
                    {
                        compareResult = -1;
                    }
                    else
                    {
                        compareResult = 1;
                    }
                }
            }
            else
            {
                compareResult = ObjectCompare.Compare(olvListItemX.SubItems[ColumnToSort].Text, olvListItemY.SubItems[ColumnToSort].Text);
            }
            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                return 0;
            }
        }

        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }

            get
            {
                return OrderOfSort;
            }
        }

    }
}
