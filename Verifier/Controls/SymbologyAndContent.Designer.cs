namespace Verifier.Controls
{
    partial class SymbologyAndContent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelSymbology = new System.Windows.Forms.Label();
            this.labelCodeContent = new System.Windows.Forms.Label();
            this.labelMulti = new System.Windows.Forms.Label();
            this.textCodeContent = new System.Windows.Forms.TextBox();
            this.textSymbology = new System.Windows.Forms.TextBox();
            this.panelOut = new System.Windows.Forms.Panel();
            this.panelTable = new System.Windows.Forms.Panel();
            this.dataGridViewScanlink = new System.Windows.Forms.DataGridView();
            this.ColumnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelControl = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelChooseRepresentation = new System.Windows.Forms.Label();
            this.comboBoxRepresentation = new System.Windows.Forms.ComboBox();
            this.menuSymbologyContent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSymbologyContentCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.panelOut.SuspendLayout();
            this.panelTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).BeginInit();
            this.panelControl.SuspendLayout();
            this.menuSymbologyContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSymbology
            // 
            this.labelSymbology.BackColor = System.Drawing.Color.Silver;
            this.labelSymbology.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSymbology.Location = new System.Drawing.Point(95, 0);
            this.labelSymbology.Margin = new System.Windows.Forms.Padding(0);
            this.labelSymbology.Name = "labelSymbology";
            this.labelSymbology.Size = new System.Drawing.Size(75, 25);
            this.labelSymbology.TabIndex = 1;
            this.labelSymbology.Text = "Symbology:";
            this.labelSymbology.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCodeContent
            // 
            this.labelCodeContent.BackColor = System.Drawing.Color.Silver;
            this.labelCodeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCodeContent.Location = new System.Drawing.Point(282, 0);
            this.labelCodeContent.Margin = new System.Windows.Forms.Padding(0);
            this.labelCodeContent.Name = "labelCodeContent";
            this.labelCodeContent.Size = new System.Drawing.Size(95, 25);
            this.labelCodeContent.TabIndex = 3;
            this.labelCodeContent.Text = "Code Content:";
            this.labelCodeContent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMulti
            // 
            this.labelMulti.BackColor = System.Drawing.Color.Gold;
            this.labelMulti.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelMulti.ForeColor = System.Drawing.Color.Blue;
            this.labelMulti.Location = new System.Drawing.Point(0, 0);
            this.labelMulti.Margin = new System.Windows.Forms.Padding(0);
            this.labelMulti.Name = "labelMulti";
            this.labelMulti.Size = new System.Drawing.Size(95, 25);
            this.labelMulti.TabIndex = 0;
            this.labelMulti.Text = "1 / 1";
            this.labelMulti.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textCodeContent
            // 
            this.textCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCodeContent.BackColor = System.Drawing.SystemColors.Window;
            this.textCodeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textCodeContent.ForeColor = System.Drawing.Color.Blue;
            this.textCodeContent.Location = new System.Drawing.Point(377, 0);
            this.textCodeContent.Margin = new System.Windows.Forms.Padding(0);
            this.textCodeContent.Multiline = true;
            this.textCodeContent.Name = "textCodeContent";
            this.textCodeContent.ReadOnly = true;
            this.textCodeContent.Size = new System.Drawing.Size(334, 25);
            this.textCodeContent.TabIndex = 4;
            this.textCodeContent.Text = "";
            this.textCodeContent.ContextMenuStrip = this.menuSymbologyContent;
            this.textCodeContent.Click += new System.EventHandler(this.textCodeContent_Click);
            // 
            // textSymbology
            // 
            this.textSymbology.BackColor = System.Drawing.SystemColors.Window;
            this.textSymbology.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textSymbology.ForeColor = System.Drawing.Color.Blue;
            this.textSymbology.Location = new System.Drawing.Point(169, 0);
            this.textSymbology.Margin = new System.Windows.Forms.Padding(0);
            this.textSymbology.Multiline = true;
            this.textSymbology.Name = "textSymbology";
            this.textSymbology.ReadOnly = true;
            this.textSymbology.Size = new System.Drawing.Size(115, 25);
            this.textSymbology.TabIndex = 2;
            this.textSymbology.Text = "";
            this.textSymbology.Click += new System.EventHandler(this.textSymbology_Click);
            // 
            // panelOut
            // 
            this.panelOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOut.AutoScroll = true;
            this.panelOut.BackColor = System.Drawing.Color.Beige;
            this.panelOut.Controls.Add(this.panelTable);
            this.panelOut.Location = new System.Drawing.Point(0, 61);
            this.panelOut.Name = "panelOut";
            this.panelOut.Size = new System.Drawing.Size(714, 469);
            this.panelOut.TabIndex = 5;
            // 
            // panelTable
            // 
            this.panelTable.AutoScroll = true;
            this.panelTable.BackColor = System.Drawing.Color.Beige;
            this.panelTable.Controls.Add(this.dataGridViewScanlink);
            this.panelTable.Location = new System.Drawing.Point(4, 0);
            this.panelTable.Name = "panelTable";
            this.panelTable.Size = new System.Drawing.Size(691, 458);
            this.panelTable.TabIndex = 0;
            this.panelTable.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTable_Paint);
            // 
            // dataGridViewScanlink
            // 
            this.dataGridViewScanlink.AllowUserToAddRows = false;
            this.dataGridViewScanlink.AllowUserToDeleteRows = false;
            this.dataGridViewScanlink.AllowUserToResizeColumns = false;
            this.dataGridViewScanlink.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Beige;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Beige;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewScanlink.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewScanlink.BackgroundColor = System.Drawing.Color.Beige;
            this.dataGridViewScanlink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScanlink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabel,
            this.ColumnID,
            this.ColumnData,
            this.ColumnComment});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Beige;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Beige;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewScanlink.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewScanlink.Location = new System.Drawing.Point(13, 346);
            this.dataGridViewScanlink.MultiSelect = false;
            this.dataGridViewScanlink.Name = "dataGridViewScanlink";
            this.dataGridViewScanlink.ReadOnly = true;
            this.dataGridViewScanlink.RowHeadersVisible = false;
            this.dataGridViewScanlink.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewScanlink.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewScanlink.Size = new System.Drawing.Size(665, 78);
            this.dataGridViewScanlink.TabIndex = 29;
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
            // panelControl
            // 
            this.panelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl.BackColor = System.Drawing.Color.LightGray;
            this.panelControl.Controls.Add(this.buttonClose);
            this.panelControl.Controls.Add(this.labelChooseRepresentation);
            this.panelControl.Controls.Add(this.comboBoxRepresentation);
            this.panelControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelControl.Location = new System.Drawing.Point(0, 28);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(711, 30);
            this.panelControl.TabIndex = 6;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(586, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(96, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelChooseRepresentation
            // 
            this.labelChooseRepresentation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelChooseRepresentation.Location = new System.Drawing.Point(5, 5);
            this.labelChooseRepresentation.Margin = new System.Windows.Forms.Padding(0);
            this.labelChooseRepresentation.Name = "labelChooseRepresentation";
            this.labelChooseRepresentation.Size = new System.Drawing.Size(239, 22);
            this.labelChooseRepresentation.TabIndex = 2;
            this.labelChooseRepresentation.Text = "Choose representation:";
            this.labelChooseRepresentation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxRepresentation
            // 
            this.comboBoxRepresentation.FormattingEnabled = true;
            this.comboBoxRepresentation.Location = new System.Drawing.Point(262, 3);
            this.comboBoxRepresentation.Name = "comboBoxRepresentation";
            this.comboBoxRepresentation.Size = new System.Drawing.Size(190, 24);
            this.comboBoxRepresentation.TabIndex = 0;
            this.comboBoxRepresentation.SelectedIndexChanged += new System.EventHandler(this.comboBoxRepresentation_SelectedIndexChanged);
            // 
            // menuSymbologyContent
            // 
            this.menuSymbologyContent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSymbologyContentCopy});
            this.menuSymbologyContent.Name = "menuSymbologyContent";
            this.menuSymbologyContent.Size = new System.Drawing.Size(153, 48);
            // 
            // menuSymbologyContentCopy
            // 
            this.menuSymbologyContentCopy.Name = "menuSymbologyContentCopy";
            this.menuSymbologyContentCopy.Size = new System.Drawing.Size(152, 22);
            this.menuSymbologyContentCopy.Text = "Copy";
            this.menuSymbologyContentCopy.Click += new System.EventHandler(this.menuSymbologyContentCopy_Click);
            // 
            // SymbologyAndContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Coral;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.panelOut);
            this.Controls.Add(this.labelMulti);
            this.Controls.Add(this.textCodeContent);
            this.Controls.Add(this.textSymbology);
            this.Controls.Add(this.labelCodeContent);
            this.Controls.Add(this.labelSymbology);
            this.Name = "SymbologyAndContent";
            this.Size = new System.Drawing.Size(714, 533);
            this.Load += new System.EventHandler(this.SymbologyAndContent_Load);
            this.panelOut.ResumeLayout(false);
            this.panelTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScanlink)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.menuSymbologyContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSymbology;
        private System.Windows.Forms.Label labelCodeContent;
        private System.Windows.Forms.Label labelMulti;
        private System.Windows.Forms.TextBox textCodeContent;
        private System.Windows.Forms.TextBox textSymbology;
        private System.Windows.Forms.Panel panelOut;
        private System.Windows.Forms.Panel panelTable;
        private System.Windows.Forms.Panel panelControl;
        private System.Windows.Forms.ComboBox comboBoxRepresentation;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelChooseRepresentation;
        private System.Windows.Forms.DataGridView dataGridViewScanlink;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnData;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;
        private System.Windows.Forms.ContextMenuStrip menuSymbologyContent;
        private System.Windows.Forms.ToolStripMenuItem menuSymbologyContentCopy;
    }
}
