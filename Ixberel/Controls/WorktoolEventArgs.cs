/*
 * Carries the canvas and tool involved when a manager raises its tool added, removed or activate
 * events.
 */
#region Using directives

using System;

using Ixberel.Controls;

#endregion

namespace Ixberel.Controls
{
	/// <summary>
	/// 工具事件参数
	/// </summary>
	public class WorktoolEventArgs : EventArgs
	{
		#region Private Variables

		

		// 工作画布
		private IWorktoolCanvas	_worktoolcanvas;

		// 工具
		private IWorktool			_worktool;

		#endregion

		#region Public Properties
		/// <summary>
		/// 工作画布
		/// </summary>
		public IWorktoolCanvas Worktoolcanvas
		{
			// Returns the canvas from the constructor unless the setter has replaced it.
			get{return _worktoolcanvas;}
			set{_worktoolcanvas=value;}
		}

		/// <summary>
		/// 工具
		/// </summary>
		public IWorktool Worktool
		{
			get{return _worktool;}
			set{_worktool=value;}
		}

		#endregion

		#region Events


		#endregion

		#region Public Methods


		#endregion

		#region Constructors
		/// <summary>
		/// 构造函数
		/// </summary>
		public WorktoolEventArgs(IWorktoolCanvas worktoolcanvas,IWorktool worktool)
		{
			// Both values are stored exactly as passed, without null checks, and either can be
			// replaced later through its public setter.
			_worktoolcanvas=worktoolcanvas;
			_worktool=worktool;
		}

		#endregion

		#region Private And Internal Methods


		#endregion
	}
}
