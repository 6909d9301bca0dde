/*
 * Defines what a tool exposes: its owning manager, a name, display text and a teardown method.
 */
#region Using directives

using System.Windows.Forms;

using Ixberel.Controls;

#endregion

namespace Ixberel.Controls
{
	/// <summary>
	/// 工具接口 
	/// </summary>
	public interface IWorktool
	{
		IWorktoolManager WorktoolManager
		{
			get;set;
		}
		string Name
		{
			get;set;
		}
		string Text
		{
			get;set;
		}

		void Destroy();
	}
}
