namespace Verifier.Device
{
	partial class ConfigEvaluationCodeCompareControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		System.ComponentModel.IContainer components = null;
		System.Windows.Forms.Label labelCompareCodeContentAction;
		System.Windows.Forms.ComboBox comboBoxCompareCodeContentAction;
		System.Windows.Forms.Label labelCodeContent;
		System.Windows.Forms.TextBox textCodeContent;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCompareCodeContentAction = new System.Windows.Forms.Label();
			this.comboBoxCompareCodeContentAction = new System.Windows.Forms.ComboBox();
			this.labelCodeContent = new System.Windows.Forms.Label();
			this.textCodeContent = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelCompareCodeContentAction
			// 
			this.labelCompareCodeContentAction.AutoSize = true;
			this.labelCompareCodeContentAction.Location = new System.Drawing.Point(4, 16);
			this.labelCompareCodeContentAction.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
			this.labelCompareCodeContentAction.Name = "labelCompareCodeContentAction";
			this.labelCompareCodeContentAction.Size = new System.Drawing.Size(127, 16);
			this.labelCompareCodeContentAction.TabIndex = 0;
			this.labelCompareCodeContentAction.Text = "Use code compare:";
			// 
			// comboBoxCompareCodeContentAction
			// 
			this.comboBoxCompareCodeContentAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCompareCodeContentAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCompareCodeContentAction.FormattingEnabled = true;
			this.comboBoxCompareCodeContentAction.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
			this.comboBoxCompareCodeContentAction.Location = new System.Drawing.Point(320, 16);
			this.comboBoxCompareCodeContentAction.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxCompareCodeContentAction.Name = "comboBoxCompareCodeContentAction";
			this.comboBoxCompareCodeContentAction.Size = new System.Drawing.Size(259, 24);
			this.comboBoxCompareCodeContentAction.TabIndex = 1;
			this.comboBoxCompareCodeContentAction.SelectedIndexChanged += new System.EventHandler(this.comboBoxCompareCodeContentAction_SelectedIndexChanged);
			// 
			// labelCodeContent
			// 
			this.labelCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCodeContent.AutoSize = true;
			this.labelCodeContent.Location = new System.Drawing.Point(4, 49);
			this.labelCodeContent.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
			this.labelCodeContent.Name = "labelCodeContent";
			this.labelCodeContent.Size = new System.Drawing.Size(92, 16);
			this.labelCodeContent.TabIndex = 2;
			this.labelCodeContent.Text = "Code Content:";
			// 
			// textCodeContent
			// 
			this.textCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textCodeContent.Location = new System.Drawing.Point(40, 90);
			this.textCodeContent.Margin = new System.Windows.Forms.Padding(4);
			this.textCodeContent.Multiline = true;
			this.textCodeContent.Name = "textCodeContent";
			this.textCodeContent.Size = new System.Drawing.Size(539, 204);
			this.textCodeContent.TabIndex = 9;
			// 
			// ConfigEvaluationCodeCompareControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textCodeContent);
			this.Controls.Add(this.labelCompareCodeContentAction);
			this.Controls.Add(this.comboBoxCompareCodeContentAction);
			this.Controls.Add(this.labelCodeContent);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "ConfigEvaluationCodeCompareControl";
			this.Size = new System.Drawing.Size(600, 350);
			this.Load += new System.EventHandler(this.ConfigEvaluationCodeCompareControl_Load);
			this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationCodeCompareControl_VisibleChanged);
			this.Validated += new System.EventHandler(this.ConfigEvaluationCodeCompareControl_Validated);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
