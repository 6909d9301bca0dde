/*
 * Defines a canvas that lists its tools and receives forwarded drag events.
 */
#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;

using Ixberel.Controls;

#endregion

namespace Ixberel.Controls
{
	/// <summary>
	/// 画布接口
	/// </summary>
	public interface IWorktoolCanvas
	{
		List<IWorktool> Worktools
		{
			get;
		}

		/// <summary>
		/// WorktoolBase forwards only drags whose data carries the worktool format.
		/// </summary>
		void DragDropWorktool(DragEventArgs e);
		void DragOverWorktool(DragEventArgs e);

	}
}
