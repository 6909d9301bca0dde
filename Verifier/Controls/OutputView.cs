/*
 * A dockable tool control that shows a caption strip above a read-only multiline text box; its
 * Text property reads and writes the caption, not the text box. Two static factories build an
 * instance, give it a fresh GUID name, and set the caption from an XML node's TEXT attribute or
 * from a plain string. They then attach the context menu and register the view through the
 * worktool manager's AddWorktool. Mouse events on the caption are re-raised as the view's own
 * events, and on Load the whole control is handed to Localizator.Translate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Ixberel.Controls;

	namespace Verifier.Controls
	{
		/// <summary>
		/// User control for display output of main application.
		/// </summary>
		public class OutputView : Ixberel.Controls.WorktoolBase, Ixberel.Controls.IWorktool
		{
			private System.ComponentModel.IContainer components;
			private Ixberel.Controls.ControlCaption controlCaption;
			private System.Windows.Forms.TextBox textOutput;

			/// <summary>
			///  Gets or sets the text shown in the caption.
			/// </summary>
			/// <value></value>
			/// <returns>The text labeling the control.</returns>
			[Description("Text associated with the control")]
			[Category("Apperance")]
			[Browsable(true)]
			public override string Text
			{
				// Reads and writes controlCaption.Text, so setting Text renames only the title
				// strip and never touches textOutput.
				get
				{
					return this.controlCaption.Text;
				}
				set
				{
					this.controlCaption.Text=value;
				}
			}
			/// <summary>
			/// Initializes a new instance of the <see cref="OutputView"/> class.
			/// </summary>
			public OutputView()
			{
				// Creates the caption and text box and hooks Load and the caption mouse handlers;
				// without it controlCaption is null and Text throws.
				InitializeComponent();
			}
			private void OutputView_Load(object sender,System.EventArgs e)
			{
				// Runs on Load rather than in the constructor, so translation sees the control
				// with its child controls already created.
				Ixberel.IO.Localization.Localizator.Translate(this);
			}
			private void controlCaption_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// Handlers attached to the OutputView receive presses on the caption too; the
				// coordinates stay relative to the caption, which sits at (3,3), so they are
				// offset by 3 pixels from view coordinates.
				this.OnMouseDown(e);
			}

			private void controlCaption_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				this.OnMouseMove(e);				
			}

			private void controlCaption_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				this.OnMouseUp(e);
			}

			/// <summary>
			/// Creates the output view.
			/// </summary>
			/// <param name="node">The node.</param>
			/// <param name="contextmenustrip">The contextmenustrip.</param>
			/// <param name="worktoolmanager">The worktoolmanager.</param>
			/// <param name="parent">The parent.</param>
			/// <returns></returns>
			public static OutputView CreateOutputView(System.Xml.XmlNode node,ContextMenuStrip contextmenustrip,IWorktoolManager worktoolmanager,IWorktoolCanvas parent)
			{
				// A null node throws before anything is built; a null context menu or parent is
				// passed through unchanged.
				if(node==null)
				{
					throw new NullReferenceException("The node must not be null");
				}
				if(worktoolmanager==null)
				{
					throw new NullReferenceException("The worktoolmanager must not be null");
				}
				if(worktoolmanager==null)
				{
					throw new Exception("The worktoolmanager must be a inherited from IWorktoolManager");
				}
				OutputView outputview=new OutputView();
				if(outputview==null)
				{
					throw new Exception("Cannot create the outputview for an unknown reason");
				}
				else
				{
					try
					{
						// Any failure in these steps, such as a missing TEXT attribute making
						// Attributes["TEXT"] null, surfaces as a generic Exception without the
						// original as its inner exception.
						outputview.WorktoolManager=worktoolmanager;
						// A fresh GUID keeps each view distinct to
						// WorktoolManager.FindWorktoolCanvas, which matches tools by Name, even
						// when two views share a caption.
						outputview.Name=Guid.NewGuid().ToString();
						outputview.Text=node.Attributes["TEXT"].Value.ToString();
						outputview.ContextMenuStrip=contextmenustrip;
						// Registration comes last, so the manager sees the view with its name,
						// caption and menu set; with WorktoolManager a null parent makes the
						// manager pick a canvas itself.
						worktoolmanager.AddWorktool(parent,outputview);
					}
					catch
					{
						throw new Exception("Cannot initialize the outputview for an unknown reason");
					}
				}
				return outputview;
			}
			/// <summary>
			/// Creates the output view.
			/// </summary>
			/// <param name="text">The text.</param>
			/// <param name="contextmenustrip">The contextmenustrip.</param>
			/// <param name="worktoolmanager">The worktoolmanager.</param>
			/// <param name="parent">The parent.</param>
			/// <returns></returns>
			public static OutputView CreateOutputView(String text,ContextMenuStrip contextmenustrip,IWorktoolManager worktoolmanager,IWorktoolCanvas parent)
			{
				if(worktoolmanager==null)
				{
					throw new NullReferenceException("The worktoolmanager must not be null");
				}
				if(worktoolmanager==null)
				{
					throw new Exception("The worktoolmanager must be a inherited from IWorktoolManager");
				}
				OutputView outputview=new OutputView();
				if(outputview==null)
				{
					throw new Exception("Cannot create the outputview for an unknown reason");
				}
				else
				{
					try
					{
						outputview.WorktoolManager=worktoolmanager;
						outputview.Name=Guid.NewGuid().ToString();
						// Same sequence as the XML overload, except the caption comes straight
						// from the string argument and no node is needed.
						outputview.Text=text;
						outputview.ContextMenuStrip=contextmenustrip;
						worktoolmanager.AddWorktool(parent,outputview);
					}
					catch
					{
						throw new Exception("Cannot initialize the outputview for an unknown reason");
					}
				}
				return outputview;
			}
			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				// Only the components container is released here; child controls are disposed by
				// the base Control.Dispose call.
				if(disposing)
				{
					if(components!=null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// Caption at (3,3) is 354×18 and anchored top, left and right; the text box at (3,19)
			/// is 354×136 and anchored on all sides inside a 360×158 view. Resizing therefore
			/// widens both but makes only the text box taller.
			/// </summary>
			private void InitializeComponent()
			{
				this.controlCaption = new Ixberel.Controls.ControlCaption();
				this.textOutput = new System.Windows.Forms.TextBox();
				this.SuspendLayout();
				// 
				// controlCaption
				// 
				this.controlCaption.Anchor = ((System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
				this.controlCaption.BackColor = System.Drawing.SystemColors.ActiveCaption;
				this.controlCaption.Location = new System.Drawing.Point(3, 3);
				this.controlCaption.Name = "controlCaption";
				this.controlCaption.Size = new System.Drawing.Size(354, 18);
				this.controlCaption.TabIndex = 0;
				this.controlCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.controlCaption_MouseDown);
				this.controlCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controlCaption_MouseMove);
				this.controlCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.controlCaption_MouseUp);
				// 
				// textOutput
				// 
				this.textOutput.Anchor = (((System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
				this.textOutput.BackColor = System.Drawing.SystemColors.Window;
				this.textOutput.Location = new System.Drawing.Point(3, 19);
				this.textOutput.Multiline = true;
				this.textOutput.Name = "textOutput";
				this.textOutput.ReadOnly = true;
				this.textOutput.Size = new System.Drawing.Size(354, 136);
				this.textOutput.TabIndex = 1;
				// 
				// OutputView
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.textOutput);
				this.Controls.Add(this.controlCaption);
				this.Name = "OutputView";
				this.Size = new System.Drawing.Size(360, 158);
				this.Load += new EventHandler(OutputView_Load);
				this.ResumeLayout(false);
				this.PerformLayout();
			}
		}
	}
