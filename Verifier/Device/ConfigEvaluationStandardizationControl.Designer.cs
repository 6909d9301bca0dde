namespace Verifier.Device
{
	partial class ConfigEvaluationStandardizationControl
	{
		private System.ComponentModel.IContainer components = null;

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
			this.comboBoxEvaluationType = new System.Windows.Forms.ComboBox();
			this.labelSelectedGrade = new System.Windows.Forms.Label();
			this.labelEvaluationType1D = new System.Windows.Forms.Label();
			this.numericUpDownMultiResultSize = new System.Windows.Forms.NumericUpDown();
			this.labelMultiResultSize = new System.Windows.Forms.Label();
			this.checkSendConfigWithResult = new System.Windows.Forms.CheckBox();
			this.checkSendRawScanWithResult = new System.Windows.Forms.CheckBox();
			this.checkAutoSave = new System.Windows.Forms.CheckBox();
			this.checkSaveRecent = new System.Windows.Forms.CheckBox();
			this.checkCountUndecoded = new System.Windows.Forms.CheckBox();
			this.checkTrigger = new System.Windows.Forms.CheckBox();
			this.labelMultiResultSize2D = new System.Windows.Forms.Label();
			this.comboMultiResultSize2D = new System.Windows.Forms.ComboBox();
			this.labelEvaluationType2D = new System.Windows.Forms.Label();
			this.comboBoxEvaluation2DType = new System.Windows.Forms.ComboBox();
			this.checkAdditionalANSIFor2d = new System.Windows.Forms.CheckBox();
			this.groupTargetScanKey = new System.Windows.Forms.GroupBox();
			this.radioSingleScan = new System.Windows.Forms.RadioButton();
			this.radioMultiScan = new System.Windows.Forms.RadioButton();
			this.checkBoxCoordinateTransformation = new System.Windows.Forms.CheckBox();
			this.checkBoxReflectanceTransformation = new System.Windows.Forms.CheckBox();
			this.checkBoxIgnoreQuietzoneError = new System.Windows.Forms.CheckBox();
			this.checkUnitMil = new System.Windows.Forms.CheckBox();
			this.numericUpDownSelectedGrade = new System.Windows.Forms.NumericUpDown();
			this.labelSelectedGradeANSI = new System.Windows.Forms.Label();
			this.comboBoxSelectedGrade = new System.Windows.Forms.ComboBox();
			this.checkNotAllowEvalIfDevNotAdjusted = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMultiResultSize)).BeginInit();
			this.groupTargetScanKey.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedGrade)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxEvaluationType
			// 
			this.comboBoxEvaluationType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEvaluationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEvaluationType.FormattingEnabled = true;
			this.comboBoxEvaluationType.Location = new System.Drawing.Point(319, 43);
			this.comboBoxEvaluationType.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxEvaluationType.Name = "comboBoxEvaluationType";
			this.comboBoxEvaluationType.Size = new System.Drawing.Size(268, 24);
			this.comboBoxEvaluationType.TabIndex = 3;
			this.comboBoxEvaluationType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEvaluationType_SelectedIndexChanged);
			// 
			// labelSelectedGrade
			// 
			this.labelSelectedGrade.Location = new System.Drawing.Point(5, 12);
			this.labelSelectedGrade.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
			this.labelSelectedGrade.Name = "labelSelectedGrade";
			this.labelSelectedGrade.Size = new System.Drawing.Size(245, 25);
			this.labelSelectedGrade.TabIndex = 3;
			this.labelSelectedGrade.Text = "Selected Grade:";
			// 
			// labelEvaluationType1D
			// 
			this.labelEvaluationType1D.Location = new System.Drawing.Point(4, 43);
			this.labelEvaluationType1D.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
			this.labelEvaluationType1D.Name = "labelEvaluationType1D";
			this.labelEvaluationType1D.Size = new System.Drawing.Size(247, 25);
			this.labelEvaluationType1D.TabIndex = 0;
			this.labelEvaluationType1D.Text = "Evaluation type for 1D:";
			// 
			// numericUpDownMultiResultSize
			// 
			this.numericUpDownMultiResultSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownMultiResultSize.Location = new System.Drawing.Point(497, 166);
			this.numericUpDownMultiResultSize.Margin = new System.Windows.Forms.Padding(4);
			this.numericUpDownMultiResultSize.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownMultiResultSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownMultiResultSize.Name = "numericUpDownMultiResultSize";
			this.numericUpDownMultiResultSize.Size = new System.Drawing.Size(91, 22);
			this.numericUpDownMultiResultSize.TabIndex = 7;
			this.numericUpDownMultiResultSize.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// labelMultiResultSize
			// 
			this.labelMultiResultSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMultiResultSize.Location = new System.Drawing.Point(4, 166);
			this.labelMultiResultSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelMultiResultSize.Name = "labelMultiResultSize";
			this.labelMultiResultSize.Size = new System.Drawing.Size(419, 25);
			this.labelMultiResultSize.TabIndex = 5;
			this.labelMultiResultSize.Text = "Count of individual Measures for Multiresult:";
			// 
			// checkSendConfigWithResult
			// 
			this.checkSendConfigWithResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkSendConfigWithResult.Location = new System.Drawing.Point(316, 508);
			this.checkSendConfigWithResult.Margin = new System.Windows.Forms.Padding(4);
			this.checkSendConfigWithResult.Name = "checkSendConfigWithResult";
			this.checkSendConfigWithResult.Size = new System.Drawing.Size(270, 25);
			this.checkSendConfigWithResult.TabIndex = 24;
			this.checkSendConfigWithResult.Text = "Send config with measurement";
			this.checkSendConfigWithResult.UseVisualStyleBackColor = true;
			// 
			// checkSendRawScanWithResult
			// 
			this.checkSendRawScanWithResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkSendRawScanWithResult.Location = new System.Drawing.Point(4, 479);
			this.checkSendRawScanWithResult.Margin = new System.Windows.Forms.Padding(4);
			this.checkSendRawScanWithResult.Name = "checkSendRawScanWithResult";
			this.checkSendRawScanWithResult.Size = new System.Drawing.Size(584, 22);
			this.checkSendRawScanWithResult.TabIndex = 22;
			this.checkSendRawScanWithResult.Text = "Send complete scan with measurement";
			this.checkSendRawScanWithResult.UseVisualStyleBackColor = true;
			// 
			// checkAutoSave
			// 
			this.checkAutoSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkAutoSave.Location = new System.Drawing.Point(316, 538);
			this.checkAutoSave.Margin = new System.Windows.Forms.Padding(4);
			this.checkAutoSave.Name = "checkAutoSave";
			this.checkAutoSave.Size = new System.Drawing.Size(270, 25);
			this.checkAutoSave.TabIndex = 26;
			this.checkAutoSave.Text = "Automatically save measurement";
			this.checkAutoSave.UseVisualStyleBackColor = true;
			// 
			// checkSaveRecent
			// 
			this.checkSaveRecent.Location = new System.Drawing.Point(4, 538);
			this.checkSaveRecent.Margin = new System.Windows.Forms.Padding(4);
			this.checkSaveRecent.Name = "checkSaveRecent";
			this.checkSaveRecent.Size = new System.Drawing.Size(308, 25);
			this.checkSaveRecent.TabIndex = 25;
			this.checkSaveRecent.Text = "Save recent measurement";
			this.checkSaveRecent.UseVisualStyleBackColor = true;
			// 
			// checkCountUndecoded
			// 
			this.checkCountUndecoded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkCountUndecoded.Location = new System.Drawing.Point(4, 361);
			this.checkCountUndecoded.Margin = new System.Windows.Forms.Padding(4);
			this.checkCountUndecoded.Name = "checkCountUndecoded";
			this.checkCountUndecoded.Size = new System.Drawing.Size(584, 25);
			this.checkCountUndecoded.TabIndex = 12;
			this.checkCountUndecoded.Text = "Exclude undecoded measurements";
			this.checkCountUndecoded.UseVisualStyleBackColor = true;
			// 
			// checkTrigger
			// 
			this.checkTrigger.Location = new System.Drawing.Point(4, 508);
			this.checkTrigger.Margin = new System.Windows.Forms.Padding(4);
			this.checkTrigger.Name = "checkTrigger";
			this.checkTrigger.Size = new System.Drawing.Size(307, 25);
			this.checkTrigger.TabIndex = 23;
			this.checkTrigger.Text = "Use external trigger";
			this.checkTrigger.UseVisualStyleBackColor = true;
			// 
			// labelMultiResultSize2D
			// 
			this.labelMultiResultSize2D.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMultiResultSize2D.Location = new System.Drawing.Point(4, 202);
			this.labelMultiResultSize2D.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelMultiResultSize2D.Name = "labelMultiResultSize2D";
			this.labelMultiResultSize2D.Size = new System.Drawing.Size(419, 25);
			this.labelMultiResultSize2D.TabIndex = 7;
			this.labelMultiResultSize2D.Text = "Count of individual Measures for Multiresult:";
			// 
			// comboMultiResultSize2D
			// 
			this.comboMultiResultSize2D.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboMultiResultSize2D.FormattingEnabled = true;
			this.comboMultiResultSize2D.Location = new System.Drawing.Point(497, 202);
			this.comboMultiResultSize2D.Margin = new System.Windows.Forms.Padding(4);
			this.comboMultiResultSize2D.Name = "comboMultiResultSize2D";
			this.comboMultiResultSize2D.Size = new System.Drawing.Size(90, 24);
			this.comboMultiResultSize2D.TabIndex = 8;
			this.comboMultiResultSize2D.Text = "1";
			// 
			// labelEvaluationType2D
			// 
			this.labelEvaluationType2D.Location = new System.Drawing.Point(5, 75);
			this.labelEvaluationType2D.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
			this.labelEvaluationType2D.Name = "labelEvaluationType2D";
			this.labelEvaluationType2D.Size = new System.Drawing.Size(247, 25);
			this.labelEvaluationType2D.TabIndex = 2;
			this.labelEvaluationType2D.Text = "Evaluation type for 2D:";
			// 
			// comboBoxEvaluation2DType
			// 
			this.comboBoxEvaluation2DType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEvaluation2DType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEvaluation2DType.FormattingEnabled = true;
			this.comboBoxEvaluation2DType.Location = new System.Drawing.Point(319, 75);
			this.comboBoxEvaluation2DType.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxEvaluation2DType.Name = "comboBoxEvaluation2DType";
			this.comboBoxEvaluation2DType.Size = new System.Drawing.Size(268, 24);
			this.comboBoxEvaluation2DType.TabIndex = 4;
			this.comboBoxEvaluation2DType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEvaluation2DType_SelectedIndexChanged);
			// 
			// checkAdditionalANSIFor2d
			// 
			this.checkAdditionalANSIFor2d.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkAdditionalANSIFor2d.Location = new System.Drawing.Point(4, 390);
			this.checkAdditionalANSIFor2d.Margin = new System.Windows.Forms.Padding(4);
			this.checkAdditionalANSIFor2d.Name = "checkAdditionalANSIFor2d";
			this.checkAdditionalANSIFor2d.Size = new System.Drawing.Size(584, 25);
			this.checkAdditionalANSIFor2d.TabIndex = 13;
			this.checkAdditionalANSIFor2d.Text = "Additional ANSI grades for 2D Measure";
			this.checkAdditionalANSIFor2d.UseVisualStyleBackColor = true;
			// 
			// groupTargetScanKey
			// 
			this.groupTargetScanKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupTargetScanKey.Controls.Add(this.radioSingleScan);
			this.groupTargetScanKey.Controls.Add(this.radioMultiScan);
			this.groupTargetScanKey.Location = new System.Drawing.Point(4, 235);
			this.groupTargetScanKey.Margin = new System.Windows.Forms.Padding(4);
			this.groupTargetScanKey.Name = "groupTargetScanKey";
			this.groupTargetScanKey.Padding = new System.Windows.Forms.Padding(4);
			this.groupTargetScanKey.Size = new System.Drawing.Size(582, 89);
			this.groupTargetScanKey.TabIndex = 6;
			this.groupTargetScanKey.TabStop = false;
			this.groupTargetScanKey.Text = "Scan key on device";
			// 
			// radioSingleScan
			// 
			this.radioSingleScan.Location = new System.Drawing.Point(8, 23);
			this.radioSingleScan.Margin = new System.Windows.Forms.Padding(4);
			this.radioSingleScan.Name = "radioSingleScan";
			this.radioSingleScan.Size = new System.Drawing.Size(587, 25);
			this.radioSingleScan.TabIndex = 9;
			this.radioSingleScan.TabStop = true;
			this.radioSingleScan.Text = "Single scan";
			this.radioSingleScan.UseVisualStyleBackColor = true;
			// 
			// radioMultiScan
			// 
			this.radioMultiScan.Location = new System.Drawing.Point(8, 52);
			this.radioMultiScan.Margin = new System.Windows.Forms.Padding(4);
			this.radioMultiScan.Name = "radioMultiScan";
			this.radioMultiScan.Size = new System.Drawing.Size(587, 25);
			this.radioMultiScan.TabIndex = 10;
			this.radioMultiScan.TabStop = true;
			this.radioMultiScan.Text = "Multiple scan";
			this.radioMultiScan.UseVisualStyleBackColor = true;
			// 
			// checkBoxCoordinateTransformation
			// 
			this.checkBoxCoordinateTransformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxCoordinateTransformation.Location = new System.Drawing.Point(8, 110);
			this.checkBoxCoordinateTransformation.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxCoordinateTransformation.Name = "checkBoxCoordinateTransformation";
			this.checkBoxCoordinateTransformation.Size = new System.Drawing.Size(580, 25);
			this.checkBoxCoordinateTransformation.TabIndex = 5;
			this.checkBoxCoordinateTransformation.Text = "Coordinate Transformation (only for 2D Codes)";
			this.checkBoxCoordinateTransformation.UseVisualStyleBackColor = true;
			// 
			// checkBoxReflectanceTransformation
			// 
			this.checkBoxReflectanceTransformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxReflectanceTransformation.Location = new System.Drawing.Point(8, 139);
			this.checkBoxReflectanceTransformation.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxReflectanceTransformation.Name = "checkBoxReflectanceTransformation";
			this.checkBoxReflectanceTransformation.Size = new System.Drawing.Size(580, 25);
			this.checkBoxReflectanceTransformation.TabIndex = 6;
			this.checkBoxReflectanceTransformation.Text = "Reflectance Transformation (only for 2D Codes)";
			this.checkBoxReflectanceTransformation.UseVisualStyleBackColor = true;
			// 
			// checkBoxIgnoreQuietzoneError
			// 
			this.checkBoxIgnoreQuietzoneError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxIgnoreQuietzoneError.Location = new System.Drawing.Point(4, 420);
			this.checkBoxIgnoreQuietzoneError.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIgnoreQuietzoneError.Name = "checkBoxIgnoreQuietzoneError";
			this.checkBoxIgnoreQuietzoneError.Size = new System.Drawing.Size(584, 25);
			this.checkBoxIgnoreQuietzoneError.TabIndex = 14;
			this.checkBoxIgnoreQuietzoneError.Text = "Ignore Quietzone Error, if scan range is too small";
			this.checkBoxIgnoreQuietzoneError.UseVisualStyleBackColor = true;
			// 
			// checkUnitMil
			// 
			this.checkUnitMil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkUnitMil.Location = new System.Drawing.Point(4, 331);
			this.checkUnitMil.Margin = new System.Windows.Forms.Padding(4);
			this.checkUnitMil.Name = "checkUnitMil";
			this.checkUnitMil.Size = new System.Drawing.Size(584, 25);
			this.checkUnitMil.TabIndex = 11;
			this.checkUnitMil.Text = "Use mil as unit instead of micrometer";
			this.checkUnitMil.UseVisualStyleBackColor = true;
			this.checkUnitMil.CheckedChanged += new System.EventHandler(this.checkUnitMil_CheckedChanged);
			// 
			// numericUpDownSelectedGrade
			// 
			this.numericUpDownSelectedGrade.DecimalPlaces = 1;
			this.numericUpDownSelectedGrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownSelectedGrade.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDownSelectedGrade.Location = new System.Drawing.Point(319, 11);
			this.numericUpDownSelectedGrade.Margin = new System.Windows.Forms.Padding(4);
			this.numericUpDownSelectedGrade.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericUpDownSelectedGrade.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDownSelectedGrade.Name = "numericUpDownSelectedGrade";
			this.numericUpDownSelectedGrade.Size = new System.Drawing.Size(117, 22);
			this.numericUpDownSelectedGrade.TabIndex = 1;
			this.numericUpDownSelectedGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownSelectedGrade.Value = new decimal(new int[] { 25, 0, 0, 65536 });
			this.numericUpDownSelectedGrade.ValueChanged += new System.EventHandler(this.numericUpDownSelectedGrade_ValueChanged);
			// 
			// labelSelectedGradeANSI
			// 
			this.labelSelectedGradeANSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSelectedGradeANSI.Location = new System.Drawing.Point(444, 8);
			this.labelSelectedGradeANSI.Margin = new System.Windows.Forms.Padding(4, 10, 4, 0);
			this.labelSelectedGradeANSI.Name = "labelSelectedGradeANSI";
			this.labelSelectedGradeANSI.Size = new System.Drawing.Size(95, 31);
			this.labelSelectedGradeANSI.TabIndex = 20;
			this.labelSelectedGradeANSI.Text = "##";
			this.labelSelectedGradeANSI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxSelectedGrade
			// 
			this.comboBoxSelectedGrade.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxSelectedGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSelectedGrade.FormattingEnabled = true;
			this.comboBoxSelectedGrade.Location = new System.Drawing.Point(319, 11);
			this.comboBoxSelectedGrade.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxSelectedGrade.Name = "comboBoxSelectedGrade";
			this.comboBoxSelectedGrade.Size = new System.Drawing.Size(268, 24);
			this.comboBoxSelectedGrade.TabIndex = 2;
			this.comboBoxSelectedGrade.Visible = false;
			// 
			// checkNotAllowEvalIfDevNotAdjusted
			// 
			this.checkNotAllowEvalIfDevNotAdjusted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkNotAllowEvalIfDevNotAdjusted.Location = new System.Drawing.Point(4, 449);
			this.checkNotAllowEvalIfDevNotAdjusted.Margin = new System.Windows.Forms.Padding(4);
			this.checkNotAllowEvalIfDevNotAdjusted.Name = "checkNotAllowEvalIfDevNotAdjusted";
			this.checkNotAllowEvalIfDevNotAdjusted.Size = new System.Drawing.Size(584, 25);
			this.checkNotAllowEvalIfDevNotAdjusted.TabIndex = 21;
			this.checkNotAllowEvalIfDevNotAdjusted.Text = "Do not allow evaluation if image is not adjusted";
			this.checkNotAllowEvalIfDevNotAdjusted.UseVisualStyleBackColor = true;
			// 
			// ConfigEvaluationStandardizationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelSelectedGradeANSI);
			this.Controls.Add(this.numericUpDownSelectedGrade);
			this.Controls.Add(this.checkUnitMil);
			this.Controls.Add(this.checkBoxIgnoreQuietzoneError);
			this.Controls.Add(this.checkBoxReflectanceTransformation);
			this.Controls.Add(this.checkBoxCoordinateTransformation);
			this.Controls.Add(this.groupTargetScanKey);
			this.Controls.Add(this.checkAdditionalANSIFor2d);
			this.Controls.Add(this.comboBoxEvaluation2DType);
			this.Controls.Add(this.comboMultiResultSize2D);
			this.Controls.Add(this.checkSendConfigWithResult);
			this.Controls.Add(this.checkSendRawScanWithResult);
			this.Controls.Add(this.checkAutoSave);
			this.Controls.Add(this.checkSaveRecent);
			this.Controls.Add(this.checkCountUndecoded);
			this.Controls.Add(this.checkTrigger);
			this.Controls.Add(this.labelMultiResultSize2D);
			this.Controls.Add(this.numericUpDownMultiResultSize);
			this.Controls.Add(this.labelMultiResultSize);
			this.Controls.Add(this.comboBoxEvaluationType);
			this.Controls.Add(this.labelSelectedGrade);
			this.Controls.Add(this.labelEvaluationType2D);
			this.Controls.Add(this.labelEvaluationType1D);
			this.Controls.Add(this.comboBoxSelectedGrade);
			this.Controls.Add(this.checkNotAllowEvalIfDevNotAdjusted);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "ConfigEvaluationStandardizationControl";
			this.Size = new System.Drawing.Size(600, 569);
			this.Load += new System.EventHandler(this.ConfigEvaluationStandardizationControl_Load);
			this.VisibleChanged += new System.EventHandler(this.ConfigEvaluationStandardizationControl_VisibleChanged);
			this.Validated += new System.EventHandler(this.ConfigEvaluationStandardizationControl_Validated);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMultiResultSize)).EndInit();
			this.groupTargetScanKey.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedGrade)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ComboBox comboBoxEvaluationType;
		private System.Windows.Forms.Label labelSelectedGrade;
		private System.Windows.Forms.Label labelEvaluationType1D;
		private System.Windows.Forms.NumericUpDown numericUpDownMultiResultSize;
		private System.Windows.Forms.Label labelMultiResultSize;
		private System.Windows.Forms.CheckBox checkSendConfigWithResult;
		private System.Windows.Forms.CheckBox checkSendRawScanWithResult;
		private System.Windows.Forms.CheckBox checkAutoSave;
		private System.Windows.Forms.CheckBox checkSaveRecent;
		private System.Windows.Forms.CheckBox checkCountUndecoded;
		private System.Windows.Forms.CheckBox checkTrigger;
		private System.Windows.Forms.Label labelMultiResultSize2D;
		private System.Windows.Forms.ComboBox comboMultiResultSize2D;
		private System.Windows.Forms.Label labelEvaluationType2D;
		private System.Windows.Forms.ComboBox comboBoxEvaluation2DType;
		private System.Windows.Forms.CheckBox checkAdditionalANSIFor2d;
		private System.Windows.Forms.GroupBox groupTargetScanKey;
		private System.Windows.Forms.RadioButton radioSingleScan;
		private System.Windows.Forms.RadioButton radioMultiScan;
		private System.Windows.Forms.CheckBox checkBoxCoordinateTransformation;
		private System.Windows.Forms.CheckBox checkBoxReflectanceTransformation;
		private System.Windows.Forms.CheckBox checkBoxIgnoreQuietzoneError;
		private System.Windows.Forms.CheckBox checkUnitMil;
		private System.Windows.Forms.NumericUpDown numericUpDownSelectedGrade;
		private System.Windows.Forms.Label labelSelectedGradeANSI;
		private System.Windows.Forms.ComboBox comboBoxSelectedGrade;
		private System.Windows.Forms.CheckBox checkNotAllowEvalIfDevNotAdjusted;
	}
}
