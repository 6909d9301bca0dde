#region Using directives


using Ixberel.Controls;

#endregion

namespace Ixberel.Controls
{
	#region CanvasViewsType
	/// <summary>
	/// 画布视图类型枚举。
	/// </summary>
	public enum CanvasViewTypes
	{
		/// <summary>
		/// Canvas is pinned to 0, so each later member is one more than the one before it.
		/// </summary>
		Canvas=0,			// 无
		TabbedContainer,	// 分割面板
		Window,				// 独立窗口
		TabbedWindow,		// 窗体(包括分割面板)
		MdiContainer		// 独立容器
	}
	#endregion
}
