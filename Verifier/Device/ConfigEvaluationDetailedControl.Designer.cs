namespace Verifier.Device
{
	partial class ConfigEvaluationDetailedControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeViewParameters = new System.Windows.Forms.TreeView();
			this.panelDetailSpec = new System.Windows.Forms.Panel();
			this.checkBoxUserMax = new System.Windows.Forms.CheckBox();
			this.checkBoxUserMin = new System.Windows.Forms.CheckBox();
			this.labelUnitMax = new System.Windows.Forms.Label();
			this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
			this.labelUserMax = new System.Windows.Forms.Label();
			this.labelUserMin = new System.Windows.Forms.Label();
			this.labelToleranceType = new System.Windows.Forms.Label();
			this.labelAction = new System.Windows.Forms.Label();
			this.comboBoxTolerance = new System.Windows.Forms.ComboBox();
			this.comboBoxAction = new System.Windows.Forms.ComboBox();
			this.labelUnitMin = new System.Windows.Forms.Label();
			this.panelCalculateDetails = new System.Windows.Forms.Panel();
			this.labelUnit = new System.Windows.Forms.Label();
			this.comboBoxRounded = new System.Windows.Forms.ComboBox();
			this.labelDetailRounded = new System.Windows.Forms.Label();
			this.checkDetailsRelative = new System.Windows.Forms.CheckBox();
			this.labelCalculateDetails = new System.Windows.Forms.Label();
			this.labelParameterName = new System.Windows.Forms.Label();
			this.panelDetailSpec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
			this.panelCalculateDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewParameters
			// 
			this.treeViewParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeViewParameters.HideSelection = false;
			this.treeViewParameters.Location = new System.Drawing.Point(4, 12);
			this.treeViewParameters.Margin = new System.Windows.Forms.Padding(4);
			this.treeViewParameters.Name = "treeViewParameters";
			this.treeViewParameters.Size = new System.Drawing.Size(262, 552);
			this.treeViewParameters.TabIndex = 0;
			this.treeViewParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeViewParameters_AfterSelect );
			this.treeViewParameters.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler( this.treeViewParameters_BeforeSelect );
			
			// 
			// panelDetailSpec
			// 
			this.panelDetailSpec.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelDetailSpec.Controls.Add( this.checkBoxUserMax );
			this.panelDetailSpec.Controls.Add( this.checkBoxUserMin );
			this.panelDetailSpec.Controls.Add( this.labelUnitMax );
			this.panelDetailSpec.Controls.Add( this.numericUpDownMax );
			this.panelDetailSpec.Controls.Add( this.numericUpDownMin );
			this.panelDetailSpec.Controls.Add( this.labelUserMax );
			this.panelDetailSpec.Controls.Add( this.labelUserMin );
			this.panelDetailSpec.Controls.Add( this.labelToleranceType );
			this.panelDetailSpec.Controls.Add( this.labelAction );
			this.panelDetailSpec.Controls.Add( this.comboBoxTolerance );
			this.panelDetailSpec.Controls.Add( this.comboBoxAction );
			this.panelDetailSpec.Controls.Add( this.labelUnitMin );
			this.panelDetailSpec.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.panelDetailSpec.Location = new System.Drawing.Point( 274, 47 );
			this.panelDetailSpec.Margin = new System.Windows.Forms.Padding( 4 );
			this.panelDetailSpec.Name = "panelDetailSpec";
			this.panelDetailSpec.Size = new System.Drawing.Size( 314, 151 );
			this.panelDetailSpec.TabIndex = 2;
			// 
			// checkBoxUserMax
			// 
			this.checkBoxUserMax.AutoSize = true;
			this.checkBoxUserMax.Location = new System.Drawing.Point( 133, 122 );
			this.checkBoxUserMax.Margin = new System.Windows.Forms.Padding( 4 );
			this.checkBoxUserMax.Name = "checkBoxUserMax";
			this.checkBoxUserMax.Size = new System.Drawing.Size( 15, 14 );
			this.checkBoxUserMax.TabIndex = 10;
			this.checkBoxUserMax.UseVisualStyleBackColor = true;
			this.checkBoxUserMax.CheckedChanged += new System.EventHandler( this.checkBoxUserMax_CheckedChanged );
			// 
			// checkBoxUserMin
			// 
			this.checkBoxUserMin.AutoSize = true;
			this.checkBoxUserMin.Location = new System.Drawing.Point( 133, 84 );
			this.checkBoxUserMin.Margin = new System.Windows.Forms.Padding( 4 );
			this.checkBoxUserMin.Name = "checkBoxUserMin";
			this.checkBoxUserMin.Size = new System.Drawing.Size( 15, 14 );
			this.checkBoxUserMin.TabIndex = 6;
			this.checkBoxUserMin.UseVisualStyleBackColor = true;
			this.checkBoxUserMin.CheckedChanged += new System.EventHandler( this.checkBoxUserMin_CheckedChanged );
			// 
			// labelUnitMax
			// 
			this.labelUnitMax.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelUnitMax.AutoSize = true;
			this.labelUnitMax.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
			this.labelUnitMax.ForeColor = System.Drawing.Color.Black;
			this.labelUnitMax.Location = new System.Drawing.Point( 260, 118 );
			this.labelUnitMax.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelUnitMax.Name = "labelUnitMax";
			this.labelUnitMax.Size = new System.Drawing.Size( 14, 13 );
			this.labelUnitMax.TabIndex = 12;
			this.labelUnitMax.Text = "#";
			// 
			// numericUpDownMax
			// 
			this.numericUpDownMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownMax.Enabled = false;
			this.numericUpDownMax.Location = new System.Drawing.Point( 185, 114 );
			this.numericUpDownMax.Margin = new System.Windows.Forms.Padding( 4 );
			this.numericUpDownMax.Maximum = new decimal( new int[] {
            9999,
            0,
            0,
            0} );
			this.numericUpDownMax.Minimum = new decimal( new int[] {
            9999,
            0,
            0,
            -2147483648} );
			this.numericUpDownMax.Name = "numericUpDownMax";
			this.numericUpDownMax.Size = new System.Drawing.Size( 58, 22 );
			this.numericUpDownMax.TabIndex = 11;
			this.numericUpDownMax.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericUpDownMax.ValueChanged += new System.EventHandler( this.numericUpDownMax_ValueChanged );
			// 
			// numericUpDownMin
			// 
			this.numericUpDownMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownMin.Enabled = false;
			this.numericUpDownMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.numericUpDownMin.Location = new System.Drawing.Point( 185, 78 );
			this.numericUpDownMin.Margin = new System.Windows.Forms.Padding( 4 );
			this.numericUpDownMin.Maximum = new decimal( new int[] {
            9999,
            0,
            0,
            0} );
			this.numericUpDownMin.Minimum = new decimal( new int[] {
            9999,
            0,
            0,
            -2147483648} );
			this.numericUpDownMin.Name = "numericUpDownMin";
			this.numericUpDownMin.Size = new System.Drawing.Size( 58, 22 );
			this.numericUpDownMin.TabIndex = 7;
			this.numericUpDownMin.ValueChanged += new System.EventHandler( this.numericUpDownMin_ValueChanged );
			// 
			// labelUserMax
			// 
			this.labelUserMax.AutoSize = true;
			this.labelUserMax.Location = new System.Drawing.Point( 5, 118 );
			this.labelUserMax.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelUserMax.Name = "labelUserMax";
			this.labelUserMax.Size = new System.Drawing.Size( 68, 16 );
			this.labelUserMax.TabIndex = 9;
			this.labelUserMax.Text = "User Max:";
			// 
			// labelUserMin
			// 
			this.labelUserMin.AutoSize = true;
			this.labelUserMin.Location = new System.Drawing.Point( 7, 80 );
			this.labelUserMin.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelUserMin.Name = "labelUserMin";
			this.labelUserMin.Size = new System.Drawing.Size( 64, 16 );
			this.labelUserMin.TabIndex = 5;
			this.labelUserMin.Text = "User Min:";
			// 
			// labelToleranceType
			// 
			this.labelToleranceType.AutoSize = true;
			this.labelToleranceType.Location = new System.Drawing.Point( 5, 43 );
			this.labelToleranceType.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelToleranceType.Name = "labelToleranceType";
			this.labelToleranceType.Size = new System.Drawing.Size( 73, 16 );
			this.labelToleranceType.TabIndex = 3;
			this.labelToleranceType.Text = "Tolerance:";
			// 
			// labelAction
			// 
			this.labelAction.AutoSize = true;
			this.labelAction.Location = new System.Drawing.Point( 5, 10 );
			this.labelAction.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size( 48, 16 );
			this.labelAction.TabIndex = 1;
			this.labelAction.Text = "Action:";
			// 
			// comboBoxTolerance
			// 
			this.comboBoxTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTolerance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTolerance.Enabled = false;
			this.comboBoxTolerance.FormattingEnabled = true;
			this.comboBoxTolerance.Items.AddRange( new object[] {
            "ON",
            "Display",
            "OFF"} );
			this.comboBoxTolerance.Location = new System.Drawing.Point( 185, 39 );
			this.comboBoxTolerance.Margin = new System.Windows.Forms.Padding( 4 );
			this.comboBoxTolerance.Name = "comboBoxTolerance";
			this.comboBoxTolerance.Size = new System.Drawing.Size( 101, 24 );
			this.comboBoxTolerance.TabIndex = 4;
			this.comboBoxTolerance.SelectedIndexChanged += new System.EventHandler( this.comboBoxTolerance_SelectedIndexChanged );
			// 
			// comboBoxAction
			// 
			this.comboBoxAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAction.Enabled = false;
			this.comboBoxAction.FormattingEnabled = true;
			this.comboBoxAction.Location = new System.Drawing.Point( 185, 6 );
			this.comboBoxAction.Margin = new System.Windows.Forms.Padding( 4 );
			this.comboBoxAction.Name = "comboBoxAction";
			this.comboBoxAction.Size = new System.Drawing.Size( 101, 24 );
			this.comboBoxAction.TabIndex = 2;
			// 
			// labelUnitMin
			// 
			this.labelUnitMin.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelUnitMin.AutoSize = true;
			this.labelUnitMin.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
			this.labelUnitMin.ForeColor = System.Drawing.Color.Black;
			this.labelUnitMin.Location = new System.Drawing.Point( 260, 83 );
			this.labelUnitMin.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelUnitMin.Name = "labelUnitMin";
			this.labelUnitMin.Size = new System.Drawing.Size( 14, 13 );
			this.labelUnitMin.TabIndex = 8;
			this.labelUnitMin.Text = "#";
			// 
			// panelCalculateDetails
			// 
			this.panelCalculateDetails.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelCalculateDetails.Controls.Add( this.labelUnit );
			this.panelCalculateDetails.Controls.Add( this.comboBoxRounded );
			this.panelCalculateDetails.Controls.Add( this.labelDetailRounded );
			this.panelCalculateDetails.Controls.Add( this.checkDetailsRelative );
			this.panelCalculateDetails.Controls.Add( this.labelCalculateDetails );
			this.panelCalculateDetails.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.panelCalculateDetails.Location = new System.Drawing.Point( 274, 202 );
			this.panelCalculateDetails.Margin = new System.Windows.Forms.Padding( 4 );
			this.panelCalculateDetails.Name = "panelCalculateDetails";
			this.panelCalculateDetails.Size = new System.Drawing.Size( 314, 126 );
			this.panelCalculateDetails.TabIndex = 0;
			// 
			// labelUnit
			// 
			this.labelUnit.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelUnit.AutoSize = true;
			this.labelUnit.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
			this.labelUnit.Location = new System.Drawing.Point( 272, 78 );
			this.labelUnit.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new System.Drawing.Size( 14, 13 );
			this.labelUnit.TabIndex = 4;
			this.labelUnit.Text = "#";
			// 
			// comboBoxRounded
			// 
			this.comboBoxRounded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxRounded.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRounded.FormattingEnabled = true;
			this.comboBoxRounded.Items.AddRange( new object[] {
            "1",
            "5"} );
			this.comboBoxRounded.Location = new System.Drawing.Point( 203, 73 );
			this.comboBoxRounded.Margin = new System.Windows.Forms.Padding( 4 );
			this.comboBoxRounded.Name = "comboBoxRounded";
			this.comboBoxRounded.Size = new System.Drawing.Size( 61, 24 );
			this.comboBoxRounded.TabIndex = 3;
			// 
			// labelDetailRounded
			// 
			this.labelDetailRounded.Location = new System.Drawing.Point( 17, 73 );
			this.labelDetailRounded.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
			this.labelDetailRounded.Name = "labelDetailRounded";
			this.labelDetailRounded.Size = new System.Drawing.Size( 178, 31 );
			this.labelDetailRounded.TabIndex = 2;
			this.labelDetailRounded.Text = "Rounding up or down to";
			// 
			// checkDetailsRelative
			// 
			this.checkDetailsRelative.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.checkDetailsRelative.Location = new System.Drawing.Point( 17, 37 );
			this.checkDetailsRelative.Margin = new System.Windows.Forms.Padding( 4 );
			this.checkDetailsRelative.Name = "checkDetailsRelative";
			this.checkDetailsRelative.Size = new System.Drawing.Size( 291, 31 );
			this.checkDetailsRelative.TabIndex = 1;
			this.checkDetailsRelative.Text = "As relative values (%)";
			this.checkDetailsRelative.UseVisualStyleBackColor = true;
			this.checkDetailsRelative.CheckedChanged += new System.EventHandler( this.checkDetailsRelative_CheckedChanged );
			// 
			// labelCalculateDetails
			// 
			this.labelCalculateDetails.Location = new System.Drawing.Point( 5, 4 );
			this.labelCalculateDetails.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
			this.labelCalculateDetails.Name = "labelCalculateDetails";
			this.labelCalculateDetails.Size = new System.Drawing.Size( 403, 31 );
			this.labelCalculateDetails.TabIndex = 0;
			this.labelCalculateDetails.Text = "Calculating Details";
			// 
			// labelParameterName
			// 
			this.labelParameterName.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelParameterName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.labelParameterName.ForeColor = System.Drawing.Color.Blue;
			this.labelParameterName.Location = new System.Drawing.Point( 274, 12 );
			this.labelParameterName.Margin = new System.Windows.Forms.Padding( 4, 10, 4, 0 );
			this.labelParameterName.Name = "labelParameterName";
			this.labelParameterName.Size = new System.Drawing.Size( 310, 31 );
			this.labelParameterName.TabIndex = 3;
			this.labelParameterName.Text = "#";
			// 
			// ConfigEvaluationDetailedControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.labelParameterName );
			this.Controls.Add( this.panelCalculateDetails );
			this.Controls.Add( this.treeViewParameters );
			this.Controls.Add( this.panelDetailSpec );
			this.Margin = new System.Windows.Forms.Padding( 4 );
			this.Name = "ConfigEvaluationDetailedControl";
			this.Size = new System.Drawing.Size( 600, 569 );
			this.VisibleChanged += new System.EventHandler( this.ConfigEvaluationDetailedControl_VisibleChanged );
			this.Load += new System.EventHandler( this.ConfigEvaluationDetailedControl_Load );
			this.Validated += new System.EventHandler( this.ConfigEvaluationDetailedControl_Validated );
			this.panelDetailSpec.ResumeLayout( false );
			this.panelDetailSpec.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownMax ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numericUpDownMin ) ).EndInit();
			this.panelCalculateDetails.ResumeLayout( false );
			this.panelCalculateDetails.PerformLayout();
			this.ResumeLayout( false );
		}

		#endregion

		private System.Windows.Forms.TreeView treeViewParameters;
		private System.Windows.Forms.Panel panelDetailSpec;		
		private System.Windows.Forms.CheckBox checkBoxUserMax;
		private System.Windows.Forms.CheckBox checkBoxUserMin;
		private System.Windows.Forms.Label labelUnitMax;
		private System.Windows.Forms.Label labelUnitMin;
		private System.Windows.Forms.NumericUpDown numericUpDownMax;
		private System.Windows.Forms.NumericUpDown numericUpDownMin;
		private System.Windows.Forms.Label labelUserMax;
		private System.Windows.Forms.Label labelUserMin;
		private System.Windows.Forms.Label labelToleranceType;
		private System.Windows.Forms.Label labelAction;
		private System.Windows.Forms.ComboBox comboBoxTolerance;
		private System.Windows.Forms.ComboBox comboBoxAction;
		private System.Windows.Forms.Panel panelCalculateDetails;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.ComboBox comboBoxRounded;
		private System.Windows.Forms.Label labelDetailRounded;
		private System.Windows.Forms.CheckBox checkDetailsRelative;
		private System.Windows.Forms.Label labelCalculateDetails;
		private System.Windows.Forms.Label labelParameterName;
	}
}
