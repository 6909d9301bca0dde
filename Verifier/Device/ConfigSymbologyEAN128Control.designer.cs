namespace Verifier.Device
{
	partial class ConfigSymbologyEAN128Control
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
 
		#region Component Designer generated code
 
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupStructureType = new System.Windows.Forms.GroupBox();
			this.radioNone = new System.Windows.Forms.RadioButton();
			this.radioEAN = new System.Windows.Forms.RadioButton();
			this.checkDateLimit = new System.Windows.Forms.CheckBox();
			this.numericUpDownProductionDateTo = new System.Windows.Forms.NumericUpDown();
			this.labelProductionDateTo = new System.Windows.Forms.Label();
			this.numericUpDownProductionDateFrom = new System.Windows.Forms.NumericUpDown();
			this.labelProductionDateFrom = new System.Windows.Forms.Label();
			this.labelProductionDate = new System.Windows.Forms.Label();
			this.numericUpDownExpirationDateTo = new System.Windows.Forms.NumericUpDown();
			this.labelExpirationDateTo = new System.Windows.Forms.Label();
			this.numericUpDownExpirationDateFrom = new System.Windows.Forms.NumericUpDown();
			this.labelExpirationDateFrom = new System.Windows.Forms.Label();
			this.labelExpirationDate = new System.Windows.Forms.Label();
			this.numericUpDownBestBeforeDateTo = new System.Windows.Forms.NumericUpDown();
			this.labelBestBeforeDateTo = new System.Windows.Forms.Label();
			this.numericUpDownBestBeforeDateFrom = new System.Windows.Forms.NumericUpDown();
			this.labelBestBeforeDateFrom = new System.Windows.Forms.Label();
			this.labelBestBeforeDate = new System.Windows.Forms.Label();
			this.numericUpDownPackagingDateTo = new System.Windows.Forms.NumericUpDown();
			this.labelPackagingDateTo = new System.Windows.Forms.Label();
			this.numericUpDownPackagingDateFrom = new System.Windows.Forms.NumericUpDown();
			this.labelPackagingDateFrom = new System.Windows.Forms.Label();
			this.labelPackagingDate = new System.Windows.Forms.Label();
			this.numericUpDownDueDateTo = new System.Windows.Forms.NumericUpDown();
			this.labelDueDateTo = new System.Windows.Forms.Label();
			this.numericUpDownDueDateFrom = new System.Windows.Forms.NumericUpDown();
			this.labelDueDateFrom = new System.Windows.Forms.Label();
			this.labelDueDate = new System.Windows.Forms.Label();
			this.checkBoxLinkFlagAsError = new System.Windows.Forms.CheckBox();
			this.checkBoxReportAsEAN = new System.Windows.Forms.CheckBox();
			this.tabControlAll.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.groupStructureType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateFrom)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControlAll
			// 
			this.tabControlAll.Size = new System.Drawing.Size(405, 665);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.checkBoxLinkFlagAsError);
			this.tabPageGeneral.Controls.Add(this.checkBoxReportAsEAN);
			this.tabPageGeneral.Controls.Add(this.groupStructureType);
			this.tabPageGeneral.Controls.Add(this.numericUpDownExpirationDateTo);
			this.tabPageGeneral.Controls.Add(this.labelExpirationDateTo);
			this.tabPageGeneral.Controls.Add(this.numericUpDownExpirationDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelExpirationDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelExpirationDate);
			this.tabPageGeneral.Controls.Add(this.numericUpDownBestBeforeDateTo);
			this.tabPageGeneral.Controls.Add(this.labelBestBeforeDateTo);
			this.tabPageGeneral.Controls.Add(this.numericUpDownBestBeforeDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelBestBeforeDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelBestBeforeDate);
			this.tabPageGeneral.Controls.Add(this.numericUpDownPackagingDateTo);
			this.tabPageGeneral.Controls.Add(this.labelPackagingDateTo);
			this.tabPageGeneral.Controls.Add(this.numericUpDownPackagingDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelPackagingDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelPackagingDate);
			this.tabPageGeneral.Controls.Add(this.numericUpDownDueDateTo);
			this.tabPageGeneral.Controls.Add(this.labelDueDateTo);
			this.tabPageGeneral.Controls.Add(this.numericUpDownDueDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelDueDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelDueDate);
			this.tabPageGeneral.Controls.Add(this.numericUpDownProductionDateTo);
			this.tabPageGeneral.Controls.Add(this.labelProductionDateTo);
			this.tabPageGeneral.Controls.Add(this.numericUpDownProductionDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelProductionDateFrom);
			this.tabPageGeneral.Controls.Add(this.labelProductionDate);
			this.tabPageGeneral.Controls.Add(this.checkDateLimit);
			this.tabPageGeneral.Size = new System.Drawing.Size(397, 636);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.checkDateLimit, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelProductionDate, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelProductionDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownProductionDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelProductionDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownProductionDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelDueDate, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelDueDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownDueDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelDueDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownDueDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelPackagingDate, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelPackagingDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownPackagingDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelPackagingDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownPackagingDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelBestBeforeDate, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelBestBeforeDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownBestBeforeDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelBestBeforeDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownBestBeforeDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelExpirationDate, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelExpirationDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownExpirationDateFrom, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelExpirationDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.numericUpDownExpirationDateTo, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.checkBoxReportAsEAN, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.checkBoxLinkFlagAsError, 0);
			// 
			// labelNoProperties
			// 
			this.labelNoProperties.Size = new System.Drawing.Size(365, 21);
			this.labelNoProperties.Visible = false;
			// 
			// labelCaption
			// 
			this.labelCaption.Size = new System.Drawing.Size(405, 24);
			// 
			// groupStructureType
			// 
			this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupStructureType.Controls.Add(this.radioNone);
			this.groupStructureType.Controls.Add(this.radioEAN);
			this.groupStructureType.Location = new System.Drawing.Point(6, 5);
			this.groupStructureType.Name = "groupStructureType";
			this.groupStructureType.Size = new System.Drawing.Size(365, 47);
			this.groupStructureType.TabIndex = 2;
			this.groupStructureType.TabStop = false;
			this.groupStructureType.Text = "Structure Type";
			// 
			// radioNone
			// 
			this.radioNone.AutoSize = true;
			this.radioNone.Location = new System.Drawing.Point(6, 19);
			this.radioNone.Name = "radioNone";
			this.radioNone.Size = new System.Drawing.Size(59, 20);
			this.radioNone.TabIndex = 0;
			this.radioNone.Text = "None";
			this.radioNone.UseVisualStyleBackColor = true;
			// 
			// radioEAN
			// 
			this.radioEAN.AutoSize = true;
			this.radioEAN.Checked = true;
			this.radioEAN.Location = new System.Drawing.Point(177, 17);
			this.radioEAN.Name = "radioEAN";
			this.radioEAN.Size = new System.Drawing.Size(54, 20);
			this.radioEAN.TabIndex = 1;
			this.radioEAN.TabStop = true;
			this.radioEAN.Text = "EAN";
			this.radioEAN.UseVisualStyleBackColor = true;
			// 
			// checkDateLimit
			// 
			this.checkDateLimit.Checked = true;
			this.checkDateLimit.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkDateLimit.Location = new System.Drawing.Point(7, 55);
			this.checkDateLimit.Name = "checkDateLimit";
			this.checkDateLimit.Size = new System.Drawing.Size(362, 21);
			this.checkDateLimit.TabIndex = 52;
			this.checkDateLimit.Text = "Check date limit";
			this.checkDateLimit.UseVisualStyleBackColor = true;
			this.checkDateLimit.CheckedChanged += new System.EventHandler(this.checkDateLimit_CheckedChanged);
			// 
			// numericUpDownProductionDateTo
			// 
			this.numericUpDownProductionDateTo.Location = new System.Drawing.Point(223, 108);
			this.numericUpDownProductionDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownProductionDateTo.Name = "numericUpDownProductionDateTo";
			this.numericUpDownProductionDateTo.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownProductionDateTo.TabIndex = 57;
			this.numericUpDownProductionDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownProductionDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelProductionDateTo
			// 
			this.labelProductionDateTo.Location = new System.Drawing.Point(166, 111);
			this.labelProductionDateTo.Name = "labelProductionDateTo";
			this.labelProductionDateTo.Size = new System.Drawing.Size(42, 21);
			this.labelProductionDateTo.TabIndex = 56;
			this.labelProductionDateTo.Text = "to";
			this.labelProductionDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownProductionDateFrom
			// 
			this.numericUpDownProductionDateFrom.Location = new System.Drawing.Point(75, 109);
			this.numericUpDownProductionDateFrom.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUpDownProductionDateFrom.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
			this.numericUpDownProductionDateFrom.Name = "numericUpDownProductionDateFrom";
			this.numericUpDownProductionDateFrom.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownProductionDateFrom.TabIndex = 55;
			this.numericUpDownProductionDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownProductionDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelProductionDateFrom
			// 
			this.labelProductionDateFrom.Location = new System.Drawing.Point(21, 110);
			this.labelProductionDateFrom.Name = "labelProductionDateFrom";
			this.labelProductionDateFrom.Size = new System.Drawing.Size(42, 21);
			this.labelProductionDateFrom.TabIndex = 54;
			this.labelProductionDateFrom.Text = "from";
			this.labelProductionDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelProductionDate
			// 
			this.labelProductionDate.Location = new System.Drawing.Point(14, 83);
			this.labelProductionDate.Name = "labelProductionDate";
			this.labelProductionDate.Size = new System.Drawing.Size(355, 21);
			this.labelProductionDate.TabIndex = 53;
			this.labelProductionDate.Text = "Production date";
			// 
			// numericUpDownExpirationDateTo
			// 
			this.numericUpDownExpirationDateTo.Location = new System.Drawing.Point(223, 315);
			this.numericUpDownExpirationDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownExpirationDateTo.Name = "numericUpDownExpirationDateTo";
			this.numericUpDownExpirationDateTo.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownExpirationDateTo.TabIndex = 77;
			this.numericUpDownExpirationDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownExpirationDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelExpirationDateTo
			// 
			this.labelExpirationDateTo.Location = new System.Drawing.Point(166, 316);
			this.labelExpirationDateTo.Name = "labelExpirationDateTo";
			this.labelExpirationDateTo.Size = new System.Drawing.Size(42, 21);
			this.labelExpirationDateTo.TabIndex = 76;
			this.labelExpirationDateTo.Text = "to";
			this.labelExpirationDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownExpirationDateFrom
			// 
			this.numericUpDownExpirationDateFrom.Location = new System.Drawing.Point(75, 315);
			this.numericUpDownExpirationDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownExpirationDateFrom.Name = "numericUpDownExpirationDateFrom";
			this.numericUpDownExpirationDateFrom.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownExpirationDateFrom.TabIndex = 75;
			this.numericUpDownExpirationDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownExpirationDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelExpirationDateFrom
			// 
			this.labelExpirationDateFrom.Location = new System.Drawing.Point(21, 317);
			this.labelExpirationDateFrom.Name = "labelExpirationDateFrom";
			this.labelExpirationDateFrom.Size = new System.Drawing.Size(42, 21);
			this.labelExpirationDateFrom.TabIndex = 74;
			this.labelExpirationDateFrom.Text = "from";
			this.labelExpirationDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelExpirationDate
			// 
			this.labelExpirationDate.Location = new System.Drawing.Point(14, 291);
			this.labelExpirationDate.Name = "labelExpirationDate";
			this.labelExpirationDate.Size = new System.Drawing.Size(355, 21);
			this.labelExpirationDate.TabIndex = 73;
			this.labelExpirationDate.Text = "Expiration date";
			// 
			// numericUpDownBestBeforeDateTo
			// 
			this.numericUpDownBestBeforeDateTo.Location = new System.Drawing.Point(223, 266);
			this.numericUpDownBestBeforeDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownBestBeforeDateTo.Name = "numericUpDownBestBeforeDateTo";
			this.numericUpDownBestBeforeDateTo.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownBestBeforeDateTo.TabIndex = 72;
			this.numericUpDownBestBeforeDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownBestBeforeDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelBestBeforeDateTo
			// 
			this.labelBestBeforeDateTo.Location = new System.Drawing.Point(166, 266);
			this.labelBestBeforeDateTo.Name = "labelBestBeforeDateTo";
			this.labelBestBeforeDateTo.Size = new System.Drawing.Size(42, 21);
			this.labelBestBeforeDateTo.TabIndex = 71;
			this.labelBestBeforeDateTo.Text = "to";
			this.labelBestBeforeDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownBestBeforeDateFrom
			// 
			this.numericUpDownBestBeforeDateFrom.Location = new System.Drawing.Point(75, 266);
			this.numericUpDownBestBeforeDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownBestBeforeDateFrom.Name = "numericUpDownBestBeforeDateFrom";
			this.numericUpDownBestBeforeDateFrom.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownBestBeforeDateFrom.TabIndex = 70;
			this.numericUpDownBestBeforeDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownBestBeforeDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelBestBeforeDateFrom
			// 
			this.labelBestBeforeDateFrom.Location = new System.Drawing.Point(21, 268);
			this.labelBestBeforeDateFrom.Name = "labelBestBeforeDateFrom";
			this.labelBestBeforeDateFrom.Size = new System.Drawing.Size(42, 21);
			this.labelBestBeforeDateFrom.TabIndex = 69;
			this.labelBestBeforeDateFrom.Text = "from";
			this.labelBestBeforeDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelBestBeforeDate
			// 
			this.labelBestBeforeDate.Location = new System.Drawing.Point(14, 238);
			this.labelBestBeforeDate.Name = "labelBestBeforeDate";
			this.labelBestBeforeDate.Size = new System.Drawing.Size(355, 21);
			this.labelBestBeforeDate.TabIndex = 68;
			this.labelBestBeforeDate.Text = "Best before date";
			// 
			// numericUpDownPackagingDateTo
			// 
			this.numericUpDownPackagingDateTo.Location = new System.Drawing.Point(223, 211);
			this.numericUpDownPackagingDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownPackagingDateTo.Name = "numericUpDownPackagingDateTo";
			this.numericUpDownPackagingDateTo.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownPackagingDateTo.TabIndex = 67;
			this.numericUpDownPackagingDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownPackagingDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelPackagingDateTo
			// 
			this.labelPackagingDateTo.Location = new System.Drawing.Point(166, 213);
			this.labelPackagingDateTo.Name = "labelPackagingDateTo";
			this.labelPackagingDateTo.Size = new System.Drawing.Size(42, 21);
			this.labelPackagingDateTo.TabIndex = 66;
			this.labelPackagingDateTo.Text = "to";
			this.labelPackagingDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownPackagingDateFrom
			// 
			this.numericUpDownPackagingDateFrom.Location = new System.Drawing.Point(75, 213);
			this.numericUpDownPackagingDateFrom.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericUpDownPackagingDateFrom.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
			this.numericUpDownPackagingDateFrom.Name = "numericUpDownPackagingDateFrom";
			this.numericUpDownPackagingDateFrom.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownPackagingDateFrom.TabIndex = 65;
			this.numericUpDownPackagingDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownPackagingDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelPackagingDateFrom
			// 
			this.labelPackagingDateFrom.Location = new System.Drawing.Point(21, 213);
			this.labelPackagingDateFrom.Name = "labelPackagingDateFrom";
			this.labelPackagingDateFrom.Size = new System.Drawing.Size(42, 21);
			this.labelPackagingDateFrom.TabIndex = 64;
			this.labelPackagingDateFrom.Text = "from";
			this.labelPackagingDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPackagingDate
			// 
			this.labelPackagingDate.Location = new System.Drawing.Point(14, 187);
			this.labelPackagingDate.Name = "labelPackagingDate";
			this.labelPackagingDate.Size = new System.Drawing.Size(355, 21);
			this.labelPackagingDate.TabIndex = 63;
			this.labelPackagingDate.Text = "Packaging date";
			// 
			// numericUpDownDueDateTo
			// 
			this.numericUpDownDueDateTo.Location = new System.Drawing.Point(223, 160);
			this.numericUpDownDueDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownDueDateTo.Name = "numericUpDownDueDateTo";
			this.numericUpDownDueDateTo.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownDueDateTo.TabIndex = 62;
			this.numericUpDownDueDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownDueDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelDueDateTo
			// 
			this.labelDueDateTo.Location = new System.Drawing.Point(166, 162);
			this.labelDueDateTo.Name = "labelDueDateTo";
			this.labelDueDateTo.Size = new System.Drawing.Size(42, 21);
			this.labelDueDateTo.TabIndex = 61;
			this.labelDueDateTo.Text = "to";
			this.labelDueDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownDueDateFrom
			// 
			this.numericUpDownDueDateFrom.Location = new System.Drawing.Point(75, 161);
			this.numericUpDownDueDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownDueDateFrom.Name = "numericUpDownDueDateFrom";
			this.numericUpDownDueDateFrom.Size = new System.Drawing.Size(75, 22);
			this.numericUpDownDueDateFrom.TabIndex = 60;
			this.numericUpDownDueDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
			this.numericUpDownDueDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
			// 
			// labelDueDateFrom
			// 
			this.labelDueDateFrom.Location = new System.Drawing.Point(21, 163);
			this.labelDueDateFrom.Name = "labelDueDateFrom";
			this.labelDueDateFrom.Size = new System.Drawing.Size(42, 21);
			this.labelDueDateFrom.TabIndex = 59;
			this.labelDueDateFrom.Text = "from";
			this.labelDueDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelDueDate
			// 
			this.labelDueDate.Location = new System.Drawing.Point(14, 137);
			this.labelDueDate.Name = "labelDueDate";
			this.labelDueDate.Size = new System.Drawing.Size(355, 21);
			this.labelDueDate.TabIndex = 58;
			this.labelDueDate.Text = "Due date for amount on payment slip";
			// 
			// checkBoxLinkFlagAsError
			// 
			this.checkBoxLinkFlagAsError.Location = new System.Drawing.Point(7, 374);
			this.checkBoxLinkFlagAsError.Name = "checkBoxLinkFlagAsError";
			this.checkBoxLinkFlagAsError.Size = new System.Drawing.Size(384, 33);
			this.checkBoxLinkFlagAsError.TabIndex = 78;
			this.checkBoxLinkFlagAsError.Text = "Interpret Composite link flag as an error";
			this.checkBoxLinkFlagAsError.UseVisualStyleBackColor = true;
			// 
			// checkBoxReportAsEAN
			// 
			this.checkBoxReportAsEAN.Location = new System.Drawing.Point(7, 349);
			this.checkBoxReportAsEAN.Name = "checkBoxReportAsEAN";
			this.checkBoxReportAsEAN.Size = new System.Drawing.Size(370, 21);
			this.checkBoxReportAsEAN.TabIndex = 79;
			this.checkBoxReportAsEAN.Text = "Report as EAN 128";
			this.checkBoxReportAsEAN.UseVisualStyleBackColor = true;
			// 
			// ConfigSymbologyEAN128Control
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigSymbologyEAN128Control";
			this.Load += new System.EventHandler(this.ConfigSymbologyEAN128Control_Load);
			this.tabControlAll.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupStructureType.ResumeLayout(false);
			this.groupStructureType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateFrom)).EndInit();
			this.ResumeLayout(false);

		}
 
		#endregion

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupStructureType;
        private System.Windows.Forms.RadioButton radioNone;
        private System.Windows.Forms.RadioButton radioEAN;
        private System.Windows.Forms.NumericUpDown numericUpDownProductionDateTo;
        private System.Windows.Forms.Label labelProductionDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownProductionDateFrom;
        private System.Windows.Forms.Label labelProductionDateFrom;
        private System.Windows.Forms.Label labelProductionDate;
        private System.Windows.Forms.CheckBox checkDateLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownExpirationDateTo;
        private System.Windows.Forms.Label labelExpirationDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownExpirationDateFrom;
        private System.Windows.Forms.Label labelExpirationDateFrom;
        private System.Windows.Forms.Label labelExpirationDate;
        private System.Windows.Forms.NumericUpDown numericUpDownBestBeforeDateTo;
        private System.Windows.Forms.Label labelBestBeforeDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownBestBeforeDateFrom;
        private System.Windows.Forms.Label labelBestBeforeDateFrom;
        private System.Windows.Forms.Label labelBestBeforeDate;
        private System.Windows.Forms.NumericUpDown numericUpDownPackagingDateTo;
        private System.Windows.Forms.Label labelPackagingDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownPackagingDateFrom;
        private System.Windows.Forms.Label labelPackagingDateFrom;
        private System.Windows.Forms.Label labelPackagingDate;
        private System.Windows.Forms.NumericUpDown numericUpDownDueDateTo;
        private System.Windows.Forms.Label labelDueDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownDueDateFrom;
        private System.Windows.Forms.Label labelDueDateFrom;
        private System.Windows.Forms.Label labelDueDate;
        private System.Windows.Forms.CheckBox checkBoxLinkFlagAsError;
        private System.Windows.Forms.CheckBox checkBoxReportAsEAN;
	}
}
