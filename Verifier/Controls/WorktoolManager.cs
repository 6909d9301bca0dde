/*
 * Tracks worktool canvases and places tools into them. It raises WorktoolAdded, WorktoolRemoved
 * and WorktoolActivate with a canvas and a tool, and puts no tool control into a canvas itself.
 * AddWorktool without a canvas picks the first canvas whose first tool is not a DocumentCanvas;
 * when none qualifies, it splits the first canvas to the left. Splitting swaps a canvas's parent
 * panel content for a SplitContainer that holds the old and the new canvas. Removing a canvas
 * lifts its sibling into the split container's parent. Tools and canvases are looked up by Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Ixberel.Controls;

namespace Verifier.Controls
{
/// <summary>
/// Component of managing the worktools.
/// </summary>
	public class WorktoolManager :System.ComponentModel.Component,Ixberel.Controls.IWorktoolManager
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components=null;
		/// <summary>
		/// Canvases in creation order; index 0 is the split target when AddWorktool finds no
		/// fitting canvas, and Clear empties the list from the end.
		/// </summary>
		private List<IWorktoolCanvas> _worktoolcanvases;
		private List<IWorktool> _worktools;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
		}

		#region IWorktoolManager Members
		/// <summary>
		/// The manager adds no control to the canvas; the event carries the chosen canvas and tool.
		/// </summary>
		public event Ixberel.Controls.WorktoolEventHandler WorktoolAdded;
		/// <summary>
		/// Called when [worktool added].
		/// </summary>
		/// <param name="e">The <see cref="Ixberel.Controls.WorktoolEventArgs"/> instance containing the event data.</param>
		public void OnWorktoolAdded(WorktoolEventArgs e)
		{
			if(WorktoolAdded!=null)
			{
				WorktoolAdded(this,e);
			}
		}

		public event Ixberel.Controls.WorktoolEventHandler WorktoolRemoved;
		/// <summary>
		/// Called when [worktool removed].
		/// </summary>
		/// <param name="e">The <see cref="Ixberel.Controls.WorktoolEventArgs"/> instance containing the event data.</param>
		public void OnWorktoolRemoved(WorktoolEventArgs e)
		{
			if(WorktoolRemoved!=null)
			{
				WorktoolRemoved(this,e);
			}
		}

		public event Ixberel.Controls.WorktoolEventHandler WorktoolActivate;
		/// <summary>
		/// Called when [worktool activate].
		/// </summary>
		/// <param name="e">The <see cref="Ixberel.Controls.WorktoolEventArgs"/> instance containing the event data.</param>
		public void OnWorktoolActivate(WorktoolEventArgs e)
		{
			if(WorktoolActivate!=null)
			{
				WorktoolActivate(this,e);
			}
		}


		#endregion

		public WorktoolManager()
		{
			InitializeComponent();
			_worktoolcanvases=new List<IWorktoolCanvas>();
			_worktools=new List<IWorktool>();
		}

		/// <summary>
		/// Adding to the container lets the designer container dispose this manager along with its
		/// owner.
		/// </summary>
		public WorktoolManager(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			_worktoolcanvases=new List<IWorktoolCanvas>();
			_worktools=new List<IWorktool>();
		}

		public void SplitDocumentCanvas(IContainerControl documentcanvas,IWorktool worktool,AnchorStyles anchor)
		{
		}
		/// <summary>
		/// The canvas fills its parent and knows this manager, but the caller must place it in a
		/// Panel, because splitting and removal navigate through its Parent.
		/// </summary>
		public IWorktoolCanvas AddWorktoolCanvas(System.Xml.XmlNode node)
		{
			WorktoolCanvas wt=new WorktoolCanvas(node);
			wt.Name=Guid.NewGuid().ToString();
			wt.Dock=DockStyle.Fill;
			wt.WorktoolManager=this;
			_worktoolcanvases.Add(wt);
			return wt;
		}
		public void SplitWorktoolCanvas(IWorktoolCanvas worktoolcanvas,IWorktool worktool,AnchorStyles anchor)
		{
			WorktoolCanvas wt=new WorktoolCanvas();
			wt.Dock=DockStyle.Fill;
			wt.WorktoolManager=this;
			_worktoolcanvases.Add(wt);
			wt.Name="worktoolCanvas"+Guid.NewGuid().ToString();
			// The existing canvas must sit directly in a Panel; that panel's content is cleared
			// and replaced by a SplitContainer, and the old canvas is re-added into one of the
			// split panels.
			Panel p=(worktoolcanvas as WorktoolCanvas).Parent as Panel;
			SplitContainer sc=new SplitContainer();
			p.Controls.Clear();
			p.Controls.Add(sc);
			sc.Dock=DockStyle.Fill;
			sc.Name="splitContainer"+Guid.NewGuid().ToString();
			// Top and Bottom stack the panels one above the other; Left and Right place them side
			// by side.
			sc.Orientation=(anchor==AnchorStyles.Top || anchor==AnchorStyles.Bottom)?Orientation.Horizontal:Orientation.Vertical;
			int size=0;
			if(anchor==AnchorStyles.Top || anchor==AnchorStyles.Left)
			{
				// For Top or Left the new canvas takes Panel1, sized by the tool's DefSize. For
				// example, Left with DefSize.Width 200 in a split container wider than 200 gives
				// SplitterDistance 200. A size below 30, or one not smaller than the container,
				// falls back to half the parent panel.
				size=anchor==AnchorStyles.Top?(worktool as WorktoolBase).DefSize.Height:(worktool as WorktoolBase).DefSize.Width;
				if(size>=30)
				{
					if((anchor==AnchorStyles.Top?sc.Height:sc.Width)>size)
					{
						sc.SplitterDistance=size;
					}
					else
					{
						sc.SplitterDistance=(anchor==AnchorStyles.Top || anchor==AnchorStyles.Bottom)?p.Height/2:p.Width/2;
					}
				}
				else
				{
					sc.SplitterDistance=(anchor==AnchorStyles.Top || anchor==AnchorStyles.Bottom)?p.Height/2:p.Width/2;
				}
				sc.Panel1.Controls.Add(wt);
				sc.Panel2.Controls.Add((worktoolcanvas as Control));
			}
			if(anchor==AnchorStyles.Bottom || anchor==AnchorStyles.Right)
			{
				// For Bottom or Right the new canvas takes Panel2, so the distance is the canvas
				// size minus the tool size: height 600 minus DefSize.Height 150 gives 450. Here
				// the check passes when either dimension exceeds it.
				size=anchor==AnchorStyles.Bottom?(worktoolcanvas as Control).Height-(worktool as WorktoolBase).DefSize.Height:(worktoolcanvas as Control).Width-(worktool as WorktoolBase).DefSize.Width;
				if(size>=30)
				{
					if(sc.Height>size || sc.Width>size)
					{
						sc.SplitterDistance=size;
					}
					else
					{
						sc.SplitterDistance=(anchor==AnchorStyles.Top || anchor==AnchorStyles.Bottom)?p.Height/2:p.Width/2;
					}
				}
				else
				{
					sc.SplitterDistance=(anchor==AnchorStyles.Top || anchor==AnchorStyles.Bottom)?p.Height/2:p.Width/2;
				}
				sc.Panel1.Controls.Add((worktoolcanvas as Control));
				sc.Panel2.Controls.Add(wt);
			}

			// The order matters: ReplaceWorktool first raises WorktoolRemoved for the tool's
			// current canvas and stores that canvas's size as DefSize; then the tool is announced
			// for the new canvas. A tool in no canvas gets only the add.
			ReplaceWorktool(worktool);
			AddWorktool(wt,worktool);
			p.Refresh();
		}

		public void RemoveWorktoolCanvas(IWorktoolCanvas worktoolcanvas)
		{
			// The canvas leaves the list first; if it was the last one, the control tree is left
			// as it is.
			_worktoolcanvases.Remove(worktoolcanvas);

			if(_worktoolcanvases.Count>0)
			{
				// Expects the canvas to sit in a panel of a SplitContainer built by
				// SplitWorktoolCanvas; the first control of the other panel then replaces the
				// whole split container in its parent.
				SplitContainer sc=(((worktoolcanvas as WorktoolCanvas).Parent as Panel).Parent as SplitContainer);
				Control ParentControl=new Control();
				Control c=sc.Parent;
				if(((worktoolcanvas as WorktoolCanvas).Parent as Panel)==sc.Panel1)
				{
					ParentControl=sc.Panel2.Controls[0];
				}
				if(((worktoolcanvas as WorktoolCanvas).Parent as Panel)==sc.Panel2)
				{
					ParentControl=sc.Panel1.Controls[0];
				}

				sc.Panel1.Controls.Clear();
				sc.Panel2.Controls.Clear();
				c.Controls.Clear();
				// Tag records the sibling's size before it moves up a level.
				ParentControl.Tag=ParentControl.Size;
				c.Controls.Add(ParentControl);
				c.Refresh();

			}
		}

		public void AddWorktool(IWorktoolCanvas worktoolCanvas,IWorktool worktool)
		{
			// A null canvas hands the choice to the single-argument overload; otherwise only
			// WorktoolAdded is raised.
			if(worktoolCanvas==null)
			{
				AddWorktool(worktool);
			}
			else
			{
				OnWorktoolAdded(new WorktoolEventArgs(worktoolCanvas,worktool));
			}
		}
		/// <summary>
		/// Adds the worktool.
		/// </summary>
		/// <param name="worktool">The worktool.</param>
		public void AddWorktool(IWorktool worktool)
		{
			// Canvases with no tools are skipped. With canvases [documents, explorer], the tool
			// goes to the explorer canvas. With no canvases at all, nothing happens and no event
			// is raised.
			if(_worktoolcanvases.Count>0)
			{
				for(int n=0;n<_worktoolcanvases.Count;n++)
				{
					if(_worktoolcanvases[n].Worktools.Count>0)
					{
						if(!((_worktoolcanvases[n].Worktools[0] as IWorktool) is DocumentCanvas))
						{
							AddWorktool(_worktoolcanvases[n],worktool);
							return;
						}
					}
				}
				// Reached when every canvas is empty or begins with a DocumentCanvas. The split
				// calls back with a non-null canvas, so this does not recurse into itself again.
				SplitWorktoolCanvas(_worktoolcanvases[0],worktool,AnchorStyles.Left);
			}
		}
		/// <summary>
		/// Removes the worktool.
		/// </summary>
		/// <param name="worktool">The worktool.</param>
		public void RemoveWorktool(IWorktool worktool)
		{
			// A tool found in no canvas is neither announced nor destroyed.
			IWorktoolCanvas worktoolcanvas=FindWorktoolCanvas(worktool.Name);
			if(worktoolcanvas!=null)
			{
				OnWorktoolRemoved(new WorktoolEventArgs(worktoolcanvas,worktool));
				worktool.Destroy();
			}
		}
		/// <summary>
		/// Replaces the worktool.
		/// </summary>
		/// <param name="worktool">The worktool.</param>
		public void ReplaceWorktool(IWorktool worktool)
		{
			IWorktoolCanvas worktoolcanvas=FindWorktoolCanvas(worktool.Name);
			if(worktoolcanvas!=null)
			{
				// The tool takes the size of the canvas it leaves as DefSize, so a later split
				// sizes its new pane to match.
				OnWorktoolRemoved(new WorktoolEventArgs(worktoolcanvas,worktool));
				(worktool as WorktoolBase).DefSize=(worktoolcanvas as WorktoolCanvas).Size;
			}
		}
		/// <summary>
		/// Activates the worktool.
		/// </summary>
		/// <param name="worktool">The worktool.</param>
		public void ActivateWorktool(IWorktool worktool)
		{
			// Lookup failures, such as a canvas that is not a WorktoolCanvas, are swallowed, so an
			// unknown tool is skipped without an event.
			IWorktoolCanvas worktoolcanvas=null;
			try
			{
				worktoolcanvas=FindWorktoolCanvas(worktool.Name);
			}
			catch(Exception)
			{
			}
			if(worktoolcanvas!=null)
			{
				OnWorktoolActivate(new WorktoolEventArgs(worktoolcanvas,worktool));
			}
		}
		/// <summary>
		/// Finds the worktool canvas by name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns></returns>
		public IWorktoolCanvas FindWorktoolCanvas(String name)
		{
			// In each canvas, the canvas name is tested before its tools' names; the first match
			// in list order wins.
			for(int n=0;n<_worktoolcanvases.Count;n++)
			{
				if(name==(_worktoolcanvases[n] as WorktoolCanvas).Name)
				{
					return _worktoolcanvases[n];
				}
				for(int m=0;m<_worktoolcanvases[n].Worktools.Count;m++)
				{
					if(name==_worktoolcanvases[n].Worktools[m].Name)
					{	
						return _worktoolcanvases[n];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gathers every DocumentExplorer in canvas order, then tool order; returns an empty list
		/// when there are none.
		/// </summary>
		public List<IWorktool> FindDocumentExplorers()
		{
			List<IWorktool> list=new List<IWorktool>();
			for(int n=0;n<_worktoolcanvases.Count;n++)
			{
				for(int m=0;m<_worktoolcanvases[n].Worktools.Count;m++)
				{
					if((_worktoolcanvases[n].Worktools[m] as IWorktool) is DocumentExplorer)
					{
						list.Add(_worktoolcanvases[n].Worktools[m]);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			// Canvases and tools are taken from the end. Each canvas is dropped from the list after
			// its tools; the inner loop ends only as RemoveWorktool, Destroy or event handlers shrink it.
			while(_worktoolcanvases.Count>0)
			{
				IWorktoolCanvas worktoolcanvas=_worktoolcanvases[_worktoolcanvases.Count-1];
				if(worktoolcanvas!=null)
				{
					while(worktoolcanvas.Worktools.Count>0)
					{
						IWorktool worktool=worktoolcanvas.Worktools[worktoolcanvas.Worktools.Count-1];
						// A null entry ends this canvas's inner loop; the canvas is then dropped
						// from the list with its remaining entries.
						if(worktool==null)
						{
							break;
						}
						RemoveWorktool(worktool);
						worktool.Destroy();
					}
				}
				// Removes the canvas only from the list; unlike RemoveWorktoolCanvas, the control
				// tree is not rearranged.
				_worktoolcanvases.Remove(worktoolcanvas);

			}
		}

	}
}
