using System;
using System.Drawing;
using System.Windows.Forms;

using Verifier.Document;

namespace Verifier.Controls
{
	partial class Single2DTextView
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (OwnerDocument != null)
				{
					OwnerDocument.CommentModified -= new DocumentEventHandler(OwnerDocument_CommentModified);
					OwnerDocument.ConfigurationChanged -= new DocumentEventHandler(OwnerDocument_ConfigurationChanged);
					OwnerDocument.TitleModified -= new DocumentEventHandler(OwnerDocument_TitleModified);
					OwnerDocument = null;
				}

				if (components != null)
				{
					components.Dispose();
				}

				_scanresult = null;

				if (_traditionalDetail != null)
				{
					_traditionalDetail.Dispose();
				}
				_traditionalDetail = null;

				_scanImage = null;

				if (_scanLinkImage != null)
				{
					_scanLinkImage.Dispose();
				}
				_scanLinkImage = null;

				if (_scanLinkPrintImage != null)
				{
					_scanLinkPrintImage.Dispose();
					_scanLinkPrintImage = null;
				}

				if (_grayhistogram != null)
				{
					_grayhistogram.Dispose();
				}
				_grayhistogram = null;

				if (_histoImage != null)
				{
					_histoImage.Dispose();
				}
				_histoImage = null;

				if (_histoPrintImage != null)
				{
					_histoPrintImage.Dispose();
				}
				_histoPrintImage = null;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panelDocument = new System.Windows.Forms.UserControl();
			this.labelCaption = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.UserControl();
			this.dataGridViewScanlink = new System.Windows.Forms.DataGridView();
			this.ColumnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnData = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDocument
			// 
			this.panelDocument.AutoScroll = true;
			this.panelDocument.BackColor = System.Drawing.Color.Ivory;
			this.panelDocument.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panelDocument.Location = new System.Drawing.Point(0, 0);
			this.panelDocument.Name = "panelDocument";
			this.panelDocument.Size = new System.Drawing.Size(797, 500);
			this.panelDocument.TabIndex = 0;
			this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
			// 
			// labelCaption
			// 
			this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCaption.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelCaption.Location = new System.Drawing.Point(3, 3);
			this.labelCaption.Margin = new System.Windows.Forms.Padding(3);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(813, 24);
			this.labelCaption.TabIndex = 0;
			this.labelCaption.Text = "##";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.Color.Ivory;
			this.panel1.Controls.Add(this.panelDocument);
			this.panel1.Location = new System.Drawing.Point(3, 33);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(816, 450);
			this.panel1.TabIndex = 24;
			// 
			// dataGridViewScanlink
			// 
			this.dataGridViewScanlink.AllowUserToAddRows = false;
			this.dataGridViewScanlink.AllowUserToDeleteRows = false;
			this.dataGridViewScanlink.AllowUserToResizeColumns = false;
			this.dataGridViewScanlink.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Ivory;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Ivory;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewScanlink.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewScanlink.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridViewScanlink.BackgroundColor = System.Drawing.Color.Ivory;
			this.dataGridViewScanlink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewScanlink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabel,
            this.ColumnID,
            this.ColumnData,
            this.ColumnComment});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Ivory;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Ivory;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewScanlink.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewScanlink.Location = new System.Drawing.Point(36, 204);
			this.dataGridViewScanlink.MultiSelect = false;
			this.dataGridViewScanlink.Name = "dataGridViewScanlink";
			this.dataGridViewScanlink.ReadOnly = true;
			this.dataGridViewScanlink.RowHeadersVisible = false;
			this.dataGridViewScanlink.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewScanlink.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewScanlink.Size = new System.Drawing.Size(700, 78);
			this.dataGridViewScanlink.TabIndex = 31;
			this.dataGridViewScanlink.Visible = false;
			// 
			// ColumnLabel
			// 
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ColumnLabel.DefaultCellStyle = dataGridViewCellStyle3;
			this.ColumnLabel.HeaderText = "";
			this.ColumnLabel.MinimumWidth = 165;
			this.ColumnLabel.Name = "ColumnLabel";
			this.ColumnLabel.ReadOnly = true;
			this.ColumnLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnLabel.Width = 165;
			// 
			// ColumnID
			// 
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ColumnID.DefaultCellStyle = dataGridViewCellStyle4;
			this.ColumnID.HeaderText = "ID";
			this.ColumnID.MinimumWidth = 50;
			this.ColumnID.Name = "ColumnID";
			this.ColumnID.ReadOnly = true;
			this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnID.Width = 50;
			// 
			// ColumnData
			// 
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ColumnData.DefaultCellStyle = dataGridViewCellStyle5;
			this.ColumnData.HeaderText = "Data";
			this.ColumnData.MinimumWidth = 210;
			this.ColumnData.Name = "ColumnData";
			this.ColumnData.ReadOnly = true;
			this.ColumnData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnData.Width = 210;
			// 
			// ColumnComment
			// 
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ColumnComment.DefaultCellStyle = dataGridViewCellStyle6;
			this.ColumnComment.HeaderText = "Comment";
			this.ColumnComment.MinimumWidth = 270;
			this.ColumnComment.Name = "ColumnComment";
			this.ColumnComment.ReadOnly = true;
			this.ColumnComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnComment.Width = 270;
			// 
			// Single2DTextView
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.dataGridViewScanlink);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelCaption);
			this.Name = "Single2DTextView";
			this.Size = new System.Drawing.Size(819, 486);
			this.Load += new System.EventHandler(this.Single2DTextView_Load);
			this.VisibleChanged += new System.EventHandler(this.Single2DTextView_VisibleChanged);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.UserControl panelDocument;
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.UserControl panel1;
		private System.Windows.Forms.DataGridView dataGridViewScanlink;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabel;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnData;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;
	}
}
