using System;
using System.Collections;
using System.Windows.Forms;

/**
 * Class that is used for Sorting a ListView using IEnumerable compare.
 * It's used for the visual lists.
 **/

namespace Verifier.Device
	{
	/// <summary>
	/// Orders ListView rows by the text of one column, ignoring case.
	/// </summary>
	public class ListViewNetColumnSorter : IComparer
		{
		/// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int ColumnToSort;
		/// <summary>
		/// Specifies the order in which to sort (i.e. 'Ascending').
		/// </summary>
		private SortOrder OrderOfSort;
		/// <summary>
		/// Case in-sensitive comparer object
		/// </summary>
		private CaseInsensitiveComparer ObjectCompare;

		/// <summary>
		/// Constructor Class
		/// </summary>
		public ListViewNetColumnSorter()
			{
			// Initialize the Values to a Standard
			ColumnToSort = 0;
			// With None, Compare returns 0 for every pair.
			OrderOfSort = SortOrder.None;
			ObjectCompare = new CaseInsensitiveComparer();
			}

		/// <summary>
		/// Gets the Comperator Method
		/// </summary>
		/// <param name="x">first Parameter</param>
		/// <param name="y">second Parameter</param>
		/// <returns>the result of the compare</returns>
		public int Compare(Object x, Object y)
			{
			int compareResult;
			ListViewItem listviewX, listviewY;

			// Convert the operands into ListViewItems for easier access:
			listviewX = (ListViewItem)x;
			// Both items must be ListViewItems with a subitem at SortColumn, or this throws. The
			// text is compared, not numbers, so "10" sorts before "9".
			listviewY = (ListViewItem)y;

			// Get the Result
			compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);

			// Calculate correct return value from Compare Values
			if (OrderOfSort == SortOrder.Ascending)
				return compareResult;
			else if (OrderOfSort == SortOrder.Descending)
				return (-compareResult);
			// Reached only for SortOrder.None.
			return 0;
			}

		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting
		/// operation (defaults to zero).
		/// </summary>
		public int SortColumn
			{
			set
				{
				// Not range-checked. A wrong index fails only in Compare.
				ColumnToSort = value;
				}
			get
				{
				return ColumnToSort;
				}
			}

		/// <summary>
		/// Gets or sets the order of sorting to apply (for example,
		/// 'Ascending' or 'Descending').
		/// </summary>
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
