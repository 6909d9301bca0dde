#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixberel.Controls;

#endregion

namespace Ixberel.Controls
{
	/// <summary>
	/// 工具基类。
	/// </summary>
	public class WorktoolBase : UserControl, IWorktool
	{
		#region Private Variables

		

		// 管理器
		private IWorktoolManager	_worktoolmanager;

		// This number is a zero-based index into the canvas's worktools 
		// to show which worktool is dragged.
		private int					_indexOfItemUnderMouseToDrag;

		// This Rectangle object is used to determine if the mouse has 
		// moved a certain distance before we start a drag-and-drop 
		// operation.
		private Rectangle			_dragBoxFromMouseDown;

		// Drag 屏幕起始位置
		private Point				_screenOffset;

		private Size				_defSize;


		#endregion

		#region Public Properties
		/// <summary>
		/// 管理器
		/// </summary>
		[Browsable(false)]
		public virtual IWorktoolManager WorktoolManager
		{
			get{return _worktoolmanager;}
			set{_worktoolmanager=value;}
		}

		/// <summary>
		/// 缺省Size
		/// </summary>
		[Browsable(false)]
		public Size DefSize
		{
			get{return _defSize;}
			set{_defSize=value;}
		}


		#endregion

		#region Events


		#endregion

		#region Public Methods


		#endregion

		#region Constructors
		/// <summary>
		/// 构造函数...
		/// </summary>
		public WorktoolBase()
		{
			InitializeComponent();

			_worktoolmanager=null;
		}

		#endregion

		#region Private And Internal Methods

		/// <summary>
		/// 当目标控件已经可以drop时触发。
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop (e);

			if (e.Data.GetDataPresent(WorktoolDropFormat.Name))
			{
				// Only a payload in the worktool format is handled; other drag data falls through
				// after the base call. The canvas is looked up by this worktool's Name, so Name
				// must match the canvas key.
				IWorktoolCanvas worktoolcanvas=_worktoolmanager.FindWorktoolCanvas(this.Name);
				if (worktoolcanvas!=null)
				{
					worktoolcanvas.DragDropWorktool(e);
				}
			}

		}


		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver (e);

			if (e.Data.GetDataPresent(WorktoolDropFormat.Name))
			{
				// Same lookup as the drop path, so drag-over feedback and the drop itself go to
				// the same canvas.
				IWorktoolCanvas worktoolcanvas=_worktoolmanager.FindWorktoolCanvas(this.Name);
				if (worktoolcanvas!=null)
				{
					worktoolcanvas.DragOverWorktool(e);
				}
			}
		}

		/// <summary>
		/// Drag时触发
		/// </summary>
		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
		{
			base.OnQueryContinueDrag (e);
			
			Form	form=this.FindForm();

			// Cancel the drag if the mouse moves off the form.
			if ((Control.MousePosition.X - _screenOffset.X < form.DesktopBounds.Left) || 
				(Control.MousePosition.X - _screenOffset.X > form.DesktopBounds.Right) || 
				(Control.MousePosition.Y - _screenOffset.Y < form.DesktopBounds.Top) || 
				(Control.MousePosition.Y - _screenOffset.Y > form.DesktopBounds.Bottom))
			{
				e.Action = DragAction.Cancel;
			}
		}

		/// <summary>
		/// 当鼠标某个键并已经按下后触发。
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			IWorktoolCanvas worktoolcanvas=_worktoolmanager.FindWorktoolCanvas(this.Name);

			// 判断是鼠标下的工具索引 
			_indexOfItemUnderMouseToDrag = worktoolcanvas!=null ? worktoolcanvas.Worktools.IndexOf(this) : -1;

			if (_indexOfItemUnderMouseToDrag!=-1)
			{
				// Remember the point where the mouse down occurred. The DragSize indicates
				// the size that the mouse can move before a drag event should be started.                
				Size dragSize = SystemInformation.DragSize;

				// Create a rectangle using the DragSize, with the mouse position being
				// at the center of the rectangle.
				_dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),e.Y - (dragSize.Height / 2)),dragSize);
			}
			else
			{
				// Reset the rectangle if this worktool is not on a canvas.
				_dragBoxFromMouseDown = Rectangle.Empty;
			}

		}

		/// <summary>
		/// 当鼠标移动时触发
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			// The mouse must be held down for this to work.
			if ( ((e.Button & MouseButtons.Left)==MouseButtons.Left) && (_dragBoxFromMouseDown!=Rectangle.Empty) && (!_dragBoxFromMouseDown.Contains(e.X,e.Y)) )
			{
				// Proceed with the drag and drop, passing in the worktool.            
				// (Uses the location of the screen's working area as offset)
				_screenOffset=SystemInformation.WorkingArea.Location;

				// The lookup runs again at drag time, using the index stored at mouse down.
				IWorktoolCanvas worktoolcanvas=_worktoolmanager.FindWorktoolCanvas(this.Name);

				DataObject obj=new DataObject(WorktoolDropFormat.Name,worktoolcanvas.Worktools[_indexOfItemUnderMouseToDrag]);

				// DoDragDrop blocks until the drop ends or is cancelled.
				this.DoDragDrop(obj,DragDropEffects.Move);	
			}
		}

		/// <summary>
		/// 当鼠标某个键松开时触发。
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			// Reset the drag rectangle when the mouse button is raised.
			_dragBoxFromMouseDown=Rectangle.Empty;
		}

		/// <summary>
		/// 初始化相关变量等等
		/// </summary>
		private void InitializeComponent()
		{
			//
			// WorktoolBase
			//
			this.SuspendLayout();
			this.AllowDrop=true;
			this.Name="WorktoolBase";
			this.ResumeLayout(false);
		}

		#endregion

		#region IWorktool Members
		/// <summary>
		/// One shared registered format name, used by every worktool both to build drag data and to
		/// test incoming data.
		/// </summary>
		public static DataFormats.Format WorktoolDropFormat=DataFormats.GetFormat("worktool");

		/// <summary>
		/// 释放内存...
		/// </summary>
		public virtual void Destroy()
		{
			// Destroy only disposes the control; any removal from a canvas is left to the caller.
			this.Dispose();
		}

		/// <summary>
		/// Explicit implementation, so the interface Name reads and writes the control's own Name,
		/// which is also the key used for canvas lookup.
		/// </summary>
		string Ixberel.Controls.IWorktool.Name
		{
			get
			{
				return this.Name;
			}
			set
			{
				this.Name=value;
			}
		}
		#endregion
	}
}
