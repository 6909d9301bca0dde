/*
 * A Windows Forms user control that hosts one or more worktool controls and lets them be dragged
 * between canvases. A single worktool is docked directly as the control's only child. When a
 * second one arrives, both move into tab pages of a TabControl that is created on demand, and when
 * the tabs drop back to one, the tab control is discarded and the remaining worktool is docked
 * directly again. A worktool manager, assigned through WorktoolManager, raises added, removed and
 * activate events that drive these layout changes, and each handler ignores events naming another
 * canvas. Mouse and drag events on the tab control are forwarded to the canvas's own overrides,
 * which start a drag of the selected tab's worktool and use the pointer's distance to the canvas
 * edges to decide whether a drop splits the canvas or moves the worktool here.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using Ixberel.Controls;

namespace Verifier.Controls
{
    public class WorktoolCanvas : System.Windows.Forms.UserControl, Ixberel.Controls.IWorktoolCanvas
    {
        private IContainer components;
        /// <summary>
        /// Manager whose WorktoolAdded, WorktoolRemoved and WorktoolActivate events are subscribed
        /// by the WorktoolManager setter.
        /// </summary>
        private Ixberel.Controls.IWorktoolManager _worktoolmanager;
        private System.Windows.Forms.TabControl _tabControl;
        /// <summary>
        /// Tab index captured on mouse down and used to pick the dragged worktool; -1 means there
        /// is no tab control and so nothing to drag.
        /// </summary>
        int _indexOfItemUnderMouseToDrag;
        /// <summary>
        /// Working-area origin taken when a drag starts; OnQueryContinueDrag subtracts it from the
        /// pointer position before comparing with the form bounds.
        /// </summary>
        Point _screenOffset;
        /// <summary>
        /// Box of SystemInformation.DragSize centred on the mouse-down point; a drag starts only
        /// once the pointer leaves it, and Rectangle.Empty means no drag is pending.
        /// </summary>
        Rectangle _dragBoxFromMouseDown;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorktoolCanvas
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WorktoolCanvas";
            this.Size = new System.Drawing.Size(420, 150);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.WorktoolCanvas_ControlRemoved);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.WorktoolCanvas_ControlAdded);
            this.ResumeLayout(false);
        }

        [Browsable(false)]
        public Ixberel.Controls.IWorktoolManager WorktoolManager
        {
            get { return _worktoolmanager; }
            set
            {
                // Only a non-null value that is a WorktoolManager instance is stored and
                // subscribed; any other non-null value leaves the property unchanged.
                if((value != null) && (value is WorktoolManager))
                {
                    _worktoolmanager = value;
                    _worktoolmanager.WorktoolAdded += new Ixberel.Controls.WorktoolEventHandler(Worktool_Added);
                    _worktoolmanager.WorktoolRemoved += new Ixberel.Controls.WorktoolEventHandler(Worktool_Removed);
                    _worktoolmanager.WorktoolActivate += new Ixberel.Controls.WorktoolEventHandler(Worktool_Activate);
                }
                // Assigning null detaches the handlers; removing with freshly built delegates
                // works because delegate equality compares the target and the method.
                if((value == null) && (_worktoolmanager != null))
                {
                    _worktoolmanager.WorktoolAdded -= new Ixberel.Controls.WorktoolEventHandler(Worktool_Added);
                    _worktoolmanager.WorktoolRemoved -= new Ixberel.Controls.WorktoolEventHandler(Worktool_Removed);
                    _worktoolmanager.WorktoolActivate -= new Ixberel.Controls.WorktoolEventHandler(Worktool_Activate);
                    _worktoolmanager = value;
                }
            }
        }

        [Browsable(false)]
        public List<Ixberel.Controls.IWorktool> Worktools
        {
            // Without a tab control, the list holds at most the first child (null if it is not a
            // worktool). With tabs, it holds the first control of every page, but only while a tab
            // is selected and that tab has a child; otherwise it is empty. Example: three pages,
            // selected one filled, gives three entries.
            get
            {
                List<Ixberel.Controls.IWorktool> worktools = new List<Ixberel.Controls.IWorktool>();
                if(_tabControl == null)
                {
                    if(Controls.Count > 0)
                        worktools.Add(Controls[0] as Ixberel.Controls.IWorktool);
                    return worktools;
                }
                if(_tabControl.SelectedTab == null)
                    return worktools;
                if(_tabControl.SelectedTab.Controls.Count == 0)
                    return worktools;
                for(int i = 0; i < _tabControl.TabPages.Count; i++)
                    worktools.Add(_tabControl.TabPages[i].Controls[0] as Ixberel.Controls.IWorktool);
                return worktools;
            }
        }

        [Browsable(false)]
        public Ixberel.Controls.IWorktool Selected
        {
            // Resolves the same way as Worktools: the direct child when untabbed, else the first
            // control of the selected tab, or null when no tab is selected or that tab is empty.
            get
            {
                if(_tabControl == null)
                {
                    if(Controls.Count > 0)
                        return Controls[0] as Ixberel.Controls.IWorktool;
                    else
                        return null;
                }
                if(_tabControl.SelectedTab == null)
                    return null;
                if(_tabControl.SelectedTab.Controls.Count == 0)
                    return null;
                return _tabControl.SelectedTab.Controls[0] as Ixberel.Controls.IWorktool;
            }
            // Selects the tab page whose children contain the worktool. A null value, or a canvas
            // without a tab control, leaves the selection unchanged. The loop bound comes from
            // Worktools, which in tabbed mode equals the page count.
            set
            {
                if(value != null)
                {
                    for(int i = 0; i < Worktools.Count; i++)
                    {
                        if(_tabControl != null && _tabControl.Controls[i].Controls.Contains(value as Control))
                        {
                            _tabControl.SelectedTab = _tabControl.Controls[i] as TabPage;
                            break;
                        }
                    }
                }
            }
        }

        public WorktoolCanvas()
        {
            this.InitializeComponent();
            // Starts with no drag pending: no index, no offset and no drag box.
            _indexOfItemUnderMouseToDrag = -1;
            _screenOffset = Point.Empty;
            _dragBoxFromMouseDown = Rectangle.Empty;
        }

        public WorktoolCanvas(XmlNode node)
        {
            this.InitializeComponent();
            _indexOfItemUnderMouseToDrag = -1;
            _screenOffset = Point.Empty;
            _dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// These forwarders route the tab control's mouse and drag events to the canvas overrides,
        /// so the same drag logic runs whether the worktools sit in tabs or directly on the canvas.
        /// </summary>
        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void tabControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            this.OnQueryContinueDrag(e);
        }

        private void tabControl_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void tabControl_DragOver(object sender, DragEventArgs e)
        {
            this.OnDragOver(e);
        }

        private void tabControl_DragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
        }

        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void tabControl_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private void WorktoolCanvas_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        private void WorktoolCanvas_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        private void WorktoolCanvas_ControlActivate(object sender, ControlEventArgs e)
        {
        }

        /// <summary>
        /// Trace: the canvas holds worktool A directly, and B is added. Count is 1, so A is taken
        /// out, Controls is cleared, and A becomes the first tab, which creates the tab control. B
        /// then becomes the second tab and is selected. With no worktools, the new one is docked
        /// directly instead.
        /// </summary>
        private void Worktool_Added(object sender, WorktoolEventArgs e)
        {
            if(e.Worktoolcanvas == this)
            {
                if(Worktools.Count > 0)
                {
                    if(Worktools.Count == 1)
                    {
                        // A is read before Controls.Clear, so the tab control created by
                        // InsertPage becomes the canvas's only child.
                        Ixberel.Controls.IWorktool tool = Controls[0] as Ixberel.Controls.IWorktool;
                        Controls.Clear();
                        InsertPage(tool);
                    }
                    InsertPage(e.Worktool);
                    return;
                }
                Controls.Add(e.Worktool as Control);
                (e.Worktool as Control).Dock = DockStyle.Fill;
            }
        }

        private void Worktool_Removed(object sender, WorktoolEventArgs e)
        {
            // After the page is removed, a single survivor collapses the canvas back to direct
            // mode, and an empty canvas asks the manager to remove it.
            if(e.Worktoolcanvas == this)
            {
                RemovePage(e.Worktool);
                if(Worktools.Count == 1)
                {
                    // The survivor must be read while _tabControl is still set, because Worktools
                    // reads from the tab control.
                    Ixberel.Controls.IWorktool tool = (Worktools[0]);
                    _tabControl = null;
                    Controls.Clear();
                    Controls.Add(tool as Control);
                    (tool as Control).Dock = DockStyle.Fill;
                    Refresh();
                    // Resets the drag index to the only remaining item.
                    _indexOfItemUnderMouseToDrag = 0;
                    return;
                }
                if(Worktools.Count == 0)
                    _worktoolmanager.RemoveWorktoolCanvas(this);
            }
        }

        private void Worktool_Activate(object sender, WorktoolEventArgs e)
        {
            // Activation only matters in tabbed mode; in direct mode the single worktool is
            // already visible.
            if(e.Worktoolcanvas == this)
            {
                if(e.Worktool == null || _tabControl == null)
                    return;
                TabPage page = FindPage(e.Worktool);
			    if(page != null)
				    ActivateControl(PageWorktool(page) as Control);
            }
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop (e);
		    // Only Move drops that carry worktool data are handled; any other effect set by
		    // OnDragOver ends here.
		    if(e.Effect == DragDropEffects.None)
			    return;
            if(e.Data.GetDataPresent(Ixberel.Controls.WorktoolBase.WorktoolDropFormat.Name) && e.Effect == DragDropEffects.Move)
		    {
                Ixberel.Controls.IWorktool worktool = e.Data.GetData(Ixberel.Controls.WorktoolBase.WorktoolDropFormat.Name) as Ixberel.Controls.IWorktool;
                if(worktool != null)
                {
                    Console.WriteLine("WorktoolCanvas DragDrop: " + worktool.Name);
                    // The worktool already belongs here, or the canvas shows a DocumentCanvas, so
                    // the drop splits this canvas at an edge. Example with a 400x300 canvas:
                    // (200,20) gives Top; (20,150) gives Left; (380,150) gives Right, since
                    // 400-380 is under 50. A point matching no band falls back to Top.
                    if(Worktools.Contains(worktool) || Worktools[0] is DocumentCanvas)
                    {
                        int fix = 50;
                        int x = PointToClient(Control.MousePosition).X;
                        int y = PointToClient(Control.MousePosition).Y;
                        AnchorStyles anchor = AnchorStyles.Top;
                        if(x > y && this.Width - x > y && y < fix)
				            anchor = AnchorStyles.Top;
                        else if(x > this.Height - y && this.Width - x > this.Height - y && this.Height - y < fix)
				            anchor = AnchorStyles.Bottom;
				        else if(x < fix)
				            anchor = AnchorStyles.Left;
				        else if(this.Width - x < fix)
				            anchor = AnchorStyles.Right;
                        _worktoolmanager.SplitWorktoolCanvas((IWorktoolCanvas)this, worktool, anchor);
                    }
                    else
                    {
                        // The worktool comes from another canvas, so the manager calls run in this
                        // order: ReplaceWorktool, then AddWorktool onto this canvas, then
                        // ActivateWorktool.
                        _worktoolmanager.FindWorktoolCanvas(worktool.Name);
                        _worktoolmanager.ReplaceWorktool(worktool);
                        _worktoolmanager.AddWorktool(this, worktool);
                        _worktoolmanager.ActivateWorktool(worktool);
                    }
                }
		    }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver (e);
		    if(e.Data.GetDataPresent(Ixberel.Controls.WorktoolBase.WorktoolDropFormat.Name))
		    {
                Ixberel.Controls.IWorktool worktool = e.Data.GetData(Ixberel.Controls.WorktoolBase.WorktoolDropFormat.Name) as Ixberel.Controls.IWorktool;
                if(worktool != null)
                {
                    // Uses the same 50-pixel edge bands as OnDragDrop, so the drop effect shown
                    // matches what a drop will do. The middle of the canvas refuses a split.
                    if(Worktools.Contains(worktool) || Worktools[0] is DocumentCanvas)
                    {
                        // Dragging the only worktool over its own canvas is refused outright,
                        // wherever the pointer is.
                        if(Worktools.Contains(worktool) && Worktools.Count == 1)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                        int fix = 50;
				        int x = PointToClient(Control.MousePosition).X;
                        int y = PointToClient(Control.MousePosition).Y;
                        if(x > y && this.Width - x > y && y < fix)
				        {
					        e.Effect = DragDropEffects.Move;
					        return;
				        }
                        if(x > this.Height - y && this.Width - x > this.Height - y && this.Height - y < fix)
				        {
					        e.Effect = DragDropEffects.Move;
					        return;
				        }
				        if(x < fix)
				        {
					        e.Effect = DragDropEffects.Move;
					        return;
				        }
				        if(this.Width - x < fix)
				        {
					        e.Effect = DragDropEffects.Move;
					        return;
				        }
					    e.Effect = DragDropEffects.None;
				        return;
                    }
                    // A worktool from another canvas is accepted anywhere on this canvas, provided
                    // the source allows Move.
                    if((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
		    }
        }

        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
        {
            base.OnQueryContinueDrag (e);
            // The drag source is always the tab control (see OnMouseMove), so _tabControl is set
            // whenever this runs. The drag is cancelled once the offset pointer leaves the form's
            // desktop bounds.
            Form f = _tabControl.FindForm();
            if(!(Control.MousePosition.X - _screenOffset.X >= f.DesktopBounds.Left &&
                    Control.MousePosition.X - _screenOffset.X <= f.DesktopBounds.Right &&
                    Control.MousePosition.Y - _screenOffset.Y >= f.DesktopBounds.Top && 
                    Control.MousePosition.Y - _screenOffset.Y <= f.DesktopBounds.Bottom))
                e.Action = DragAction.Cancel;
        }

        protected override void OnMouseDown(MouseEventArgs e) 
        {
            base.OnMouseDown (e);
            // Records the selected tab rather than the tab under the pointer. Example: with
            // DragSize 4x4, a press at (100,50) gives the box (98,48,4,4), and moving to (103,50)
            // leaves it and starts a drag.
            if(_tabControl != null)
                _indexOfItemUnderMouseToDrag = _tabControl.SelectedIndex;
            else
                _indexOfItemUnderMouseToDrag = -1;
            if(_indexOfItemUnderMouseToDrag != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                _dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
                _dragBoxFromMouseDown = Rectangle.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e) 
        {
            base.OnMouseMove(e);
            // Needs the left button, a pending drag box, and the pointer outside that box.
            if((e.Button & MouseButtons.Left) == MouseButtons.Left && _dragBoxFromMouseDown != Rectangle.Empty && !_dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                _screenOffset = SystemInformation.WorkingArea.Location;
                DataObject data = new DataObject(Ixberel.Controls.WorktoolBase.WorktoolDropFormat.Name, Worktools[_indexOfItemUnderMouseToDrag]);
                // DoDragDrop blocks until the drop finishes. After a Move, the tab to the left of
                // the dragged one is selected; otherwise, if one worktool is left, it is selected.
                DragDropEffects dde = _tabControl.DoDragDrop(data, DragDropEffects.Move);
                if(dde == DragDropEffects.Move)
                {
                    if(_tabControl != null && _indexOfItemUnderMouseToDrag > 0)
                        _tabControl.SelectedIndex = _indexOfItemUnderMouseToDrag - 1;
                    else
                    {
                        if(Worktools.Count == 1)
                            Selected = Worktools[0];
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) 
        {
            base.OnMouseUp (e);
            // Releasing the button cancels any pending drag.
            _dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void InsertPage(Ixberel.Controls.IWorktool worktool)
        {
            Control control = worktool as Control;
            // The tab control is created on first use, with tabs at the bottom, and its events are
            // wired to the forwarders above.
            if(control != null && _tabControl == null)
            {
                _tabControl = new TabControl();
                Controls.Add(_tabControl);
                _tabControl.AllowDrop = true;
                _tabControl.Dock = DockStyle.Fill;
                _tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
                _tabControl.Name = this.Name + "_tabControl";
                _tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
                _tabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseDown);
                _tabControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseMove);
                _tabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);
                _tabControl.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.tabControl_QueryContinueDrag);
                _tabControl.DragOver += new System.Windows.Forms.DragEventHandler(this.tabControl_DragOver);
                _tabControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabControl_DragDrop);
                _tabControl.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tabControl_GiveFeedback);
            }
            _tabControl.SuspendLayout();                                    // Perf
            // Each worktool gets its own page, titled with the control's Text, and the new page
            // becomes the selected tab.
            TabPage page = new TabPage();
            page.Controls.Add(control);
            page.Text = control.Text;
            control.Dock = DockStyle.Fill;
            _tabControl.TabPages.Add(page);
            _tabControl.SelectedTab = page;
            _tabControl.ResumeLayout();                                     // Perf
        }

        private void RemovePage(Ixberel.Controls.IWorktool worktool)
        {
            if(_tabControl != null)
            {
                // Removes only the first page that contains the worktool.
                for(int i = 0; i < _tabControl.TabPages.Count; i++)
                {
                    TabPage page = _tabControl.TabPages[i];
                    if(page != null && page.Controls.Contains(worktool as Control))
                    {
                        _tabControl.TabPages.Remove(page);
                        break;
                    }
                }
                // Once no pages remain, the field is cleared before Dispose, so later calls see
                // direct mode.
                if(_tabControl.Controls.Count == 0)
                {
                    TabControl control = _tabControl;
				    _tabControl = null;
				    control.Dispose();
                }
            }
            else
                Controls.Remove(worktool as Control);
        }

        private System.Windows.Forms.TabPage FindPage(Ixberel.Controls.IWorktool worktool)
        {
            // Requires _tabControl to be set; Worktool_Activate checks this before calling.
            for(int i = 0; i < _tabControl.Controls.Count; i++)
            {
                if(_tabControl.Controls[i].Controls.Contains(worktool as Control))
                    return _tabControl.Controls[i] as TabPage;
            }
            return null;
        }

        private Ixberel.Controls.IWorktool PageWorktool(System.Windows.Forms.TabPage page)
        {
            // Returns the first child of the page that implements IWorktool, or null if there is
            // none.
            for(int i = 0; i < page.Controls.Count; i++)
            {
                if(page.Controls[i] is Ixberel.Controls.IWorktool)
                    return page.Controls[i] as Ixberel.Controls.IWorktool;
            }
            return null;
        }

        public bool ActivateControl(Control active) 
        {
            // Returns true only for a worktool currently listed by Worktools. The selection itself
            // only changes in tabbed mode.
            if(!(active is Ixberel.Controls.IWorktool))
                return false;
            if(!Worktools.Contains(active as Ixberel.Controls.IWorktool))
                return false;
            Selected = active as Ixberel.Controls.IWorktool;
            return true;
        }

        public void DragDropWorktool(DragEventArgs e)
        {
            // Public entry points that let other controls route their drag events into this
            // canvas's drop logic.
            OnDragDrop(e);
        }

        public void DragOverWorktool(DragEventArgs e)
        {
            OnDragOver(e);
        }

        public static WorktoolCanvas CreateWorktoolCanvas(
            XmlNode node, 
            ContextMenuStrip contextmenustrip, 
            Ixberel.Controls.IWorktoolManager worktoolmanager, 
            SplitterPanel parent)
        {
            // Validates the inputs, has the manager build the canvas from the XML node, attaches
            // the context menu, and adds the canvas to the parent splitter panel.
            if(node == null)
                throw new NullReferenceException("The node must not be null");
            if(worktoolmanager == null)
                throw new NullReferenceException("The worktoolmanager must not be null");
            if(!(worktoolmanager is Ixberel.Controls.IWorktoolManager))
                throw new Exception("The worktoolmanager must be a inherited from IWorktoolManager");
            
            Ixberel.Controls.IWorktoolCanvas _worktoolcanvas;
            _worktoolcanvas = worktoolmanager.AddWorktoolCanvas(node);
            if(_worktoolcanvas == null)
                throw new Exception("Cannot create the worktoolcanvas for an unknown reason");
            // If the manager returns an IWorktoolCanvas that is not a WorktoolCanvas, the `as`
            // cast yields null, and the property assignment throws; that exception is caught and
            // rethrown as a general one.
            try
            {
                (_worktoolcanvas as WorktoolCanvas).ContextMenuStrip = contextmenustrip;
            }
            catch
            {
                throw new Exception("Cannot initialize the worktoolcanvas for an unknown reason");
            }
            parent.Controls.Add(_worktoolcanvas as Control);
            return _worktoolcanvas as WorktoolCanvas;
        }
    }
}
