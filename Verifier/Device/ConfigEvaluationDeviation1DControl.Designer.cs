namespace Verifier.Device
{
  partial class ConfigEvaluationDeviation1DControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.groupCalculateDetails = new System.Windows.Forms.GroupBox();
      this.checkDetailsRelative = new System.Windows.Forms.CheckBox();
      this.comboBoxRounded = new System.Windows.Forms.ComboBox();
      this.labelDetailRounded = new System.Windows.Forms.Label();
      this.labelUnit = new System.Windows.Forms.Label();
      this.comboBoxPValueDeviation = new System.Windows.Forms.ComboBox();
      this.labelPValueDeviation = new System.Windows.Forms.Label();
      this.comboBoxEValueDeviation = new System.Windows.Forms.ComboBox();
      this.labelEValueDeviation = new System.Windows.Forms.Label();
      this.comboBoxSpaceDeviation = new System.Windows.Forms.ComboBox();
      this.labelSpaceDeviation = new System.Windows.Forms.Label();
      this.comboBoxAverageBarDeviation = new System.Windows.Forms.ComboBox();
      this.labelAverageBarDeviation = new System.Windows.Forms.Label();
      this.comboBoxBarDeviation = new System.Windows.Forms.ComboBox();
      this.labelBarDeviation = new System.Windows.Forms.Label();
      this.groupCalculateDetails.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupCalculateDetails
      // 
      this.groupCalculateDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.groupCalculateDetails.Controls.Add(this.checkDetailsRelative);
      this.groupCalculateDetails.Controls.Add(this.comboBoxRounded);
      this.groupCalculateDetails.Controls.Add(this.labelDetailRounded);
      this.groupCalculateDetails.Controls.Add(this.labelUnit);
      this.groupCalculateDetails.Location = new System.Drawing.Point(8, 191);
      this.groupCalculateDetails.Margin = new System.Windows.Forms.Padding(4);
      this.groupCalculateDetails.Name = "groupCalculateDetails";
      this.groupCalculateDetails.Padding = new System.Windows.Forms.Padding(4);
      this.groupCalculateDetails.Size = new System.Drawing.Size(575, 87);
      this.groupCalculateDetails.TabIndex = 10;
      this.groupCalculateDetails.TabStop = false;
      this.groupCalculateDetails.Text = "Calculating Details";
      // 
      // checkDetailsRelative
      // 
      this.checkDetailsRelative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.checkDetailsRelative.AutoSize = true;
      this.checkDetailsRelative.Location = new System.Drawing.Point(8, 23);
      this.checkDetailsRelative.Margin = new System.Windows.Forms.Padding(4);
      this.checkDetailsRelative.Name = "checkDetailsRelative";
      this.checkDetailsRelative.Size = new System.Drawing.Size(156, 20);
      this.checkDetailsRelative.TabIndex = 0;
      this.checkDetailsRelative.Text = "As relative values (%)";
      this.checkDetailsRelative.UseVisualStyleBackColor = true;
      this.checkDetailsRelative.CheckedChanged += new System.EventHandler(this.checkDetailsRelative_CheckedChanged);
      // 
      // comboBoxRounded
      // 
      this.comboBoxRounded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxRounded.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxRounded.FormattingEnabled = true;
      this.comboBoxRounded.Items.AddRange(new object[] {
            "1",
            "5"});
      this.comboBoxRounded.Location = new System.Drawing.Point(353, 52);
      this.comboBoxRounded.Margin = new System.Windows.Forms.Padding(4);
      this.comboBoxRounded.Name = "comboBoxRounded";
      this.comboBoxRounded.Size = new System.Drawing.Size(164, 24);
      this.comboBoxRounded.TabIndex = 2;
      // 
      // labelDetailRounded
      // 
      this.labelDetailRounded.AutoSize = true;
      this.labelDetailRounded.Location = new System.Drawing.Point(8, 55);
      this.labelDetailRounded.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelDetailRounded.Name = "labelDetailRounded";
      this.labelDetailRounded.Size = new System.Drawing.Size(148, 16);
      this.labelDetailRounded.TabIndex = 1;
      this.labelDetailRounded.Text = "Rounding up or down to";
      // 
      // labelUnit
      // 
      this.labelUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelUnit.Location = new System.Drawing.Point(527, 55);
      this.labelUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelUnit.Name = "labelUnit";
      this.labelUnit.Size = new System.Drawing.Size(40, 25);
      this.labelUnit.TabIndex = 3;
      this.labelUnit.Text = "#";
      // 
      // comboBoxPValueDeviation
      // 
      this.comboBoxPValueDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxPValueDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxPValueDeviation.FormattingEnabled = true;
      this.comboBoxPValueDeviation.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
      this.comboBoxPValueDeviation.Location = new System.Drawing.Point(361, 149);
      this.comboBoxPValueDeviation.Margin = new System.Windows.Forms.Padding(4);
      this.comboBoxPValueDeviation.Name = "comboBoxPValueDeviation";
      this.comboBoxPValueDeviation.Size = new System.Drawing.Size(220, 24);
      this.comboBoxPValueDeviation.TabIndex = 9;
      // 
      // labelPValueDeviation
      // 
      this.labelPValueDeviation.AutoSize = true;
      this.labelPValueDeviation.Location = new System.Drawing.Point(4, 149);
      this.labelPValueDeviation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelPValueDeviation.Name = "labelPValueDeviation";
      this.labelPValueDeviation.Size = new System.Drawing.Size(119, 16);
      this.labelPValueDeviation.TabIndex = 8;
      this.labelPValueDeviation.Text = "P-Value Deviation:";
      // 
      // comboBoxEValueDeviation
      // 
      this.comboBoxEValueDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxEValueDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxEValueDeviation.FormattingEnabled = true;
      this.comboBoxEValueDeviation.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
      this.comboBoxEValueDeviation.Location = new System.Drawing.Point(361, 112);
      this.comboBoxEValueDeviation.Margin = new System.Windows.Forms.Padding(4);
      this.comboBoxEValueDeviation.Name = "comboBoxEValueDeviation";
      this.comboBoxEValueDeviation.Size = new System.Drawing.Size(220, 24);
      this.comboBoxEValueDeviation.TabIndex = 7;
      // 
      // labelEValueDeviation
      // 
      this.labelEValueDeviation.AutoSize = true;
      this.labelEValueDeviation.Location = new System.Drawing.Point(4, 116);
      this.labelEValueDeviation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelEValueDeviation.Name = "labelEValueDeviation";
      this.labelEValueDeviation.Size = new System.Drawing.Size(119, 16);
      this.labelEValueDeviation.TabIndex = 6;
      this.labelEValueDeviation.Text = "E-Value Deviation:";
      // 
      // comboBoxSpaceDeviation
      // 
      this.comboBoxSpaceDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxSpaceDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxSpaceDeviation.FormattingEnabled = true;
      this.comboBoxSpaceDeviation.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
      this.comboBoxSpaceDeviation.Location = new System.Drawing.Point(361, 79);
      this.comboBoxSpaceDeviation.Margin = new System.Windows.Forms.Padding(4);
      this.comboBoxSpaceDeviation.Name = "comboBoxSpaceDeviation";
      this.comboBoxSpaceDeviation.Size = new System.Drawing.Size(220, 24);
      this.comboBoxSpaceDeviation.TabIndex = 5;
      // 
      // labelSpaceDeviation
      // 
      this.labelSpaceDeviation.AutoSize = true;
      this.labelSpaceDeviation.Location = new System.Drawing.Point(4, 82);
      this.labelSpaceDeviation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelSpaceDeviation.Name = "labelSpaceDeviation";
      this.labelSpaceDeviation.Size = new System.Drawing.Size(111, 16);
      this.labelSpaceDeviation.TabIndex = 4;
      this.labelSpaceDeviation.Text = "Space Deviation:";
      // 
      // comboBoxAverageBarDeviation
      // 
      this.comboBoxAverageBarDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxAverageBarDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAverageBarDeviation.FormattingEnabled = true;
      this.comboBoxAverageBarDeviation.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
      this.comboBoxAverageBarDeviation.Location = new System.Drawing.Point(361, 46);
      this.comboBoxAverageBarDeviation.Margin = new System.Windows.Forms.Padding(4);
      this.comboBoxAverageBarDeviation.Name = "comboBoxAverageBarDeviation";
      this.comboBoxAverageBarDeviation.Size = new System.Drawing.Size(220, 24);
      this.comboBoxAverageBarDeviation.TabIndex = 3;
      // 
      // labelAverageBarDeviation
      // 
      this.labelAverageBarDeviation.AutoSize = true;
      this.labelAverageBarDeviation.Location = new System.Drawing.Point(4, 49);
      this.labelAverageBarDeviation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelAverageBarDeviation.Name = "labelAverageBarDeviation";
      this.labelAverageBarDeviation.Size = new System.Drawing.Size(144, 16);
      this.labelAverageBarDeviation.TabIndex = 2;
      this.labelAverageBarDeviation.Text = "Average bar deviation:";
      // 
      // comboBoxBarDeviation
      // 
      this.comboBoxBarDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxBarDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxBarDeviation.FormattingEnabled = true;
      this.comboBoxBarDeviation.Items.AddRange(new object[] {
            "ON",
            "Display"});
      this.comboBoxBarDeviation.Location = new System.Drawing.Point(361, 12);
      this.comboBoxBarDeviation.Margin = new System.Windows.Forms.Padding(4);
      this.comboBoxBarDeviation.Name = "comboBoxBarDeviation";
      this.comboBoxBarDeviation.Size = new System.Drawing.Size(220, 24);
      this.comboBoxBarDeviation.TabIndex = 1;
      // 
      // labelBarDeviation
      // 
      this.labelBarDeviation.AutoSize = true;
      this.labelBarDeviation.Location = new System.Drawing.Point(4, 16);
      this.labelBarDeviation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.labelBarDeviation.Name = "labelBarDeviation";
      this.labelBarDeviation.Size = new System.Drawing.Size(92, 16);
      this.labelBarDeviation.TabIndex = 0;
      this.labelBarDeviation.Text = "Bar Deviation:";
      // 
      // ConfigEvaluationDeviation1DControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupCalculateDetails);
      this.Controls.Add(this.comboBoxPValueDeviation);
      this.Controls.Add(this.labelPValueDeviation);
      this.Controls.Add(this.comboBoxEValueDeviation);
      this.Controls.Add(this.labelEValueDeviation);
      this.Controls.Add(this.comboBoxSpaceDeviation);
      this.Controls.Add(this.labelSpaceDeviation);
      this.Controls.Add(this.comboBoxAverageBarDeviation);
      this.Controls.Add(this.labelAverageBarDeviation);
      this.Controls.Add(this.comboBoxBarDeviation);
      this.Controls.Add(this.labelBarDeviation);
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "ConfigEvaluationDeviation1DControl";
      this.Size = new System.Drawing.Size(600, 366);
      this.Load += new System.EventHandler(this.ConfigEvaluationDeviation1DControl_Load);
      this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationDeviation1DControl_VisibleChanged);
      this.Validated += new System.EventHandler(this.ConfigEvaluationDeviation1DControl_Validated);
      this.groupCalculateDetails.ResumeLayout(false);
      this.groupCalculateDetails.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.GroupBox groupCalculateDetails;
    private System.Windows.Forms.CheckBox checkDetailsRelative;
    private System.Windows.Forms.ComboBox comboBoxRounded;
    private System.Windows.Forms.Label labelDetailRounded;
    private System.Windows.Forms.Label labelUnit;
    private System.Windows.Forms.ComboBox comboBoxPValueDeviation;
    private System.Windows.Forms.Label labelPValueDeviation;
    private System.Windows.Forms.ComboBox comboBoxEValueDeviation;
    private System.Windows.Forms.Label labelEValueDeviation;
    private System.Windows.Forms.ComboBox comboBoxSpaceDeviation;
    private System.Windows.Forms.Label labelSpaceDeviation;
    private System.Windows.Forms.ComboBox comboBoxAverageBarDeviation;
    private System.Windows.Forms.Label labelAverageBarDeviation;
    private System.Windows.Forms.ComboBox comboBoxBarDeviation;
    private System.Windows.Forms.Label labelBarDeviation;
  }
}
