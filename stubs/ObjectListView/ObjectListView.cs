// Stand-in for the ObjectListView library's list (BrightIdeasSoftware.ObjectListView and
// FastObjectListView), which no package registry serves. Built on ListView: it shows a list of
// row objects through OLVColumns, in virtual mode for the fast list. Only the members that the
// file dialog and its column sorter call are here.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate void ColumnRightClickEventHandler(object sender, ColumnClickEventArgs e);

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None
        }

        private const int WM_CONTEXTMENU = 0x007B;
        private readonly List<OLVColumn> _allColumns = new List<OLVColumn>();
        private readonly ArrayList _objects = new ArrayList();
        private OLVColumn _selectedColumn;

        public List<OLVColumn> AllColumns
        {
            get { return _allColumns; }
        }

        /// <summary>
        /// With TintSortColumn, this column's cells are tinted with SelectedColumnTint.
        /// </summary>
        public OLVColumn SelectedColumn
        {
            get { return _selectedColumn; }
            set
            {
                _selectedColumn = value;
                BuildList();
            }
        }

        public bool TintSortColumn { get; set; }
        public Color SelectedColumnTint { get; set; } = Color.Empty;
        public bool UseAlternatingBackColors { get; set; }
        public Color AlternateRowBackColor { get; set; } = Color.Empty;

        // Settings for the empty-list text, check boxes, groups, sub-item images, the column
        // menu and filtering, which the stand-in keeps but does not act on.
        public string EmptyListMsg { get; set; }
        public Font EmptyListMsgFont { get; set; }
        public string CheckedAspectName { get; set; }
        public bool TriStateCheckBoxes { get; set; }
        public bool HasCollapsibleGroups { get; set; }
        public int SpaceBetweenGroups { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseFilterIndicator { get; set; }

        /// <summary>
        /// Raised when a column header is right-clicked.
        /// </summary>
        public event ColumnRightClickEventHandler ColumnRightClick;

        /// <summary>
        /// Shows the given row objects, in their order, replacing the previous ones.
        /// </summary>
        public void SetObjects(IEnumerable collection)
        {
            _objects.Clear();
            if (collection != null)
            {
                foreach (object rowObject in collection)
                {
                    _objects.Add(rowObject);
                }
            }
            BuildList();
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        public void DeselectAll()
        {
            SelectedIndices.Clear();
        }

        public OLVListItem GetItem(int index)
        {
            return (OLVListItem)Items[index];
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private void BuildList()
        {
            if (VirtualMode)
            {
                VirtualListSize = _objects.Count;
                Invalidate();
                return;
            }
            BeginUpdate();
            Items.Clear();
            for (int i = 0; i < _objects.Count; i++)
            {
                Items.Add(MakeItem(i));
            }
            EndUpdate();
        }

        /// <summary>
        /// Builds the row for _objects[index]: one cell per column from its aspect, the image from
        /// the first column's ImageGetter, and the alternating and column tints.
        /// </summary>
        private OLVListItem MakeItem(int index)
        {
            object rowObject = _objects[index];
            OLVListItem item = new OLVListItem(rowObject);
            item.UseItemStyleForSubItems = false;
            Color rowColor = BackColor;
            if (UseAlternatingBackColors && (index % 2 == 1) && !AlternateRowBackColor.IsEmpty)
            {
                rowColor = AlternateRowBackColor;
            }
            for (int c = 0; c < Columns.Count; c++)
            {
                OLVColumn column = Columns[c] as OLVColumn;
                string text = (column == null) ? "" : column.GetStringValue(rowObject);
                ListViewItem.ListViewSubItem subItem;
                if (c == 0)
                {
                    item.Text = text;
                    subItem = item.SubItems[0];
                    object image = (column == null || column.ImageGetter == null) ? null : column.ImageGetter(rowObject);
                    if (image is int)
                    {
                        item.ImageIndex = (int)image;
                    }
                    else if (image is string)
                    {
                        item.ImageKey = (string)image;
                    }
                }
                else
                {
                    subItem = item.SubItems.Add(text);
                }
                subItem.BackColor = rowColor;
                if (TintSortColumn && (column != null) && (column == _selectedColumn) && !SelectedColumnTint.IsEmpty)
                {
                    subItem.BackColor = Blend(rowColor, SelectedColumnTint);
                }
            }
            return item;
        }

        private static Color Blend(Color under, Color tint)
        {
            float a = tint.A / 255f;
            return Color.FromArgb((int)(under.R * (1 - a) + tint.R * a),
                (int)(under.G * (1 - a) + tint.G * a),
                (int)(under.B * (1 - a) + tint.B * a));
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            e.Item = MakeItem(e.ItemIndex);
            base.OnRetrieveVirtualItem(e);
        }

        protected virtual void OnColumnRightClick(ColumnClickEventArgs e)
        {
            if (ColumnRightClick != null)
            {
                ColumnRightClick(this, e);
            }
        }

        /// <summary>
        /// A right click on the header reaches the list as WM_CONTEXTMENU sent from the header
        /// window; the column is found from the click's x position.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == WM_CONTEXTMENU) && (m.WParam != Handle))
            {
                long lParam = m.LParam.ToInt64();
                Point p = PointToClient(new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF)));
                int right = 0;
                for (int c = 0; c < Columns.Count; c++)
                {
                    right += Columns[c].Width;
                    if (p.X < right)
                    {
                        OnColumnRightClick(new ColumnClickEventArgs(c));
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// The virtual list: rows are built only when the list asks for them.
    /// </summary>
    public class FastObjectListView : ObjectListView
    {
        public FastObjectListView()
        {
            VirtualMode = true;
        }
    }
}
