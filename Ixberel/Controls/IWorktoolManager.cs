#region Using directives

using System.Windows.Forms;
using System.Xml;

using Ixberel.Controls;

#endregion

namespace Ixberel.Controls
{
	#region WorktoolEvent

	/// <summary>
	/// 工具事件。
	/// </summary>
	public delegate void WorktoolEventHandler(object sender,WorktoolEventArgs e);

	#endregion

	#region IWorktoolManager
	/// <summary>
	/// 工作画布管理器接口。
	/// </summary>
	public interface IWorktoolManager
	{
		#region WorktoolAdded
		/// <summary>
		/// 当工作画布中增加某工具时触发.
		/// </summary>
		event WorktoolEventHandler WorktoolAdded;
		/// <summary>
		/// 当工作画布中增加某工具时触发
		/// </summary>
		void OnWorktoolAdded(WorktoolEventArgs e);
		#endregion

		#region WorktoolRemoved
		/// <summary>
		/// 当从工作画布删除某工具时发生.
		/// </summary>
		event WorktoolEventHandler WorktoolRemoved;
		/// <summary>
		/// 当从工作画布删除某工具时触发
		/// </summary>
		void OnWorktoolRemoved(WorktoolEventArgs e);
		#endregion
 
		#region WorktoolActivate
		/// <summary>
		/// 当某工具获得光标焦点时发生.
		/// </summary>
		event WorktoolEventHandler WorktoolActivate;
		/// <summary>
		/// 当某工具获得光标焦点时发生
		/// </summary>
		void OnWorktoolActivate(WorktoolEventArgs e);
		#endregion

		/// <summary>
		/// 增加画布。
		/// </summary>
		IWorktoolCanvas AddWorktoolCanvas(XmlNode node);

		#region SplitWorktoolCanvas
		/// <summary>
		/// 根据方向分割画布...
		/// </summary>
		void SplitWorktoolCanvas(IWorktoolCanvas worktoolcanvas,IWorktool item,AnchorStyles anchor);  
		#endregion

		/// <summary>
		/// 向画布中增加一个工具.
		/// </summary>
		void AddWorktool(IWorktoolCanvas worktoolCanvas,IWorktool worktool);

		/// <summary>
		/// Only the tool is passed, so the manager has to find the canvas holding it by itself.
		/// </summary>
		void RemoveWorktool(IWorktool worktool);

		/// <summary>
		/// 转换工具。
		/// </summary>
		void ReplaceWorktool(IWorktool worktool);

		/// <summary>
		/// 激活工具。
		/// </summary>
		void ActivateWorktool(IWorktool worktool);

		/// <summary>
		/// 通过名称查找画布。
		/// </summary>
		IWorktoolCanvas FindWorktoolCanvas(string name);

		/// <summary>
		/// 删除画布。
		/// </summary>
		void RemoveWorktoolCanvas(IWorktoolCanvas worktoolcanvas);
	}
	#endregion
}
