using Verifier.Controls;

namespace Verifier.Controls {
    partial class StackedTextView {
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelCaption = new System.Windows.Forms.Label();
            this.panelFrame = new System.Windows.Forms.UserControl();
            this.panelDocument = new System.Windows.Forms.UserControl();
            this.dataGridViewScanlink = new System.Windows.Forms.DataGridView();
            this.ColumnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).BeginInit();
            this.SuspendLayout();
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
            this.labelCaption.Size = new System.Drawing.Size(1183, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "##";
            // 
            // panelFrame
            // 
            this.panelFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFrame.AutoScroll = true;
            this.panelFrame.BackColor = System.Drawing.Color.Ivory;
            this.panelFrame.Controls.Add(this.panelDocument);
            this.panelFrame.Location = new System.Drawing.Point(6, 33);
            this.panelFrame.Name = "panelFrame";
            this.panelFrame.Size = new System.Drawing.Size(821, 514);
            this.panelFrame.TabIndex = 1;
            // 
            // panelDocument
            // 
            this.panelDocument.BackColor = System.Drawing.Color.Ivory;
            this.panelDocument.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new System.Drawing.Point(3, 3);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(800, 553);
            this.panelDocument.TabIndex = 0;
            this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDocument_Paint);
            // 
            // dataGridViewScanlink
            // 
            this.dataGridViewScanlink.AllowUserToAddRows = false;
            this.dataGridViewScanlink.AllowUserToDeleteRows = false;
            this.dataGridViewScanlink.AllowUserToResizeColumns = false;
            this.dataGridViewScanlink.AllowUserToResizeRows = false;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewScanlink.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewScanlink.BackgroundColor = System.Drawing.Color.Ivory;
            this.dataGridViewScanlink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScanlink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabel,
            this.ColumnID,
            this.ColumnData,
            this.ColumnComment});
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewScanlink.Location = new System.Drawing.Point(32, 213);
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
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnLabel.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColumnLabel.HeaderText = "";
            this.ColumnLabel.MinimumWidth = 165;
            this.ColumnLabel.Name = "ColumnLabel";
            this.ColumnLabel.ReadOnly = true;
            this.ColumnLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnLabel.Width = 165;
            // 
            // ColumnID
            // 
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnID.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.MinimumWidth = 50;
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnID.Width = 50;
            // 
            // ColumnData
            // 
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnData.DefaultCellStyle = dataGridViewCellStyle20;
            this.ColumnData.HeaderText = "Data";
            this.ColumnData.MinimumWidth = 210;
            this.ColumnData.Name = "ColumnData";
            this.ColumnData.ReadOnly = true;
            this.ColumnData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnData.Width = 210;
            // 
            // ColumnComment
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnComment.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnComment.HeaderText = "Comment";
            this.ColumnComment.MinimumWidth = 255;
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;
            this.ColumnComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnComment.Width = 255;
            // 
            // StackedTextView
            // 
            this.Controls.Add(this.dataGridViewScanlink);
            this.Controls.Add(this.panelFrame);
            this.Controls.Add(this.labelCaption);
            this.Name = "StackedTextView";
            this.Size = new System.Drawing.Size(827, 550);
            this.Load += new System.EventHandler(this.StackedTextView_Load);
            this.VisibleChanged += new System.EventHandler(this.StackedTextView_VisibleChanged);
            this.panelFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.UserControl panelFrame;
        private System.Windows.Forms.UserControl panelDocument;
        private System.Windows.Forms.DataGridView dataGridViewScanlink;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnData;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;
    }
}
