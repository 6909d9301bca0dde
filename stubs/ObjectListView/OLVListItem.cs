// Stand-in for the ObjectListView library's row (BrightIdeasSoftware.OLVListItem): a ListViewItem
// that carries the object it shows.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; set; }
    }
}
