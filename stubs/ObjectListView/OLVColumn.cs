// Stand-in for the ObjectListView library's column (BrightIdeasSoftware.OLVColumn): a ListView
// column that takes each cell's text and image from the row object. Only the members that the
// file dialog calls are here.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVColumn : ColumnHeader
    {
        /// <summary>
        /// Name of the row object's property shown in the column, used when no AspectGetter is set.
        /// </summary>
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        /// <summary>
        /// Returns an image list index (int) or key (string); -1 or null means no image.
        /// </summary>
        public ImageGetterDelegate ImageGetter { get; set; }

        // Settings for grouping, hiding, sorting, editing, tile view and wrapping, which the
        // stand-in keeps but does not act on.
        public bool Groupable { get; set; } = true;
        public bool Hideable { get; set; } = true;
        public bool Sortable { get; set; } = true;
        public bool IsEditable { get; set; } = true;
        public bool IsTileViewColumn { get; set; }
        public bool WordWrap { get; set; }
        public string GroupWithItemCountFormat { get; set; }
        public string GroupWithItemCountSingularFormat { get; set; }

        /// <summary>
        /// The cell text for a row object: the getter's result, else the AspectName property.
        /// </summary>
        public string GetStringValue(object rowObject)
        {
            object value = null;
            if (AspectGetter != null)
            {
                value = AspectGetter(rowObject);
            }
            else if (!string.IsNullOrEmpty(AspectName) && rowObject != null)
            {
                System.Reflection.PropertyInfo property = rowObject.GetType().GetProperty(AspectName);
                if (property != null)
                {
                    value = property.GetValue(rowObject, null);
                }
            }
            return value == null ? "" : value.ToString();
        }
    }
}
