namespace Verifier.Device {
    internal partial class ConfigSymbologyGS1DatamatrixECC200Control {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupModuleSize = new System.Windows.Forms.GroupBox();
            this.radioNoChecking = new System.Windows.Forms.RadioButton();
            this.radioRetailPharmacies = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.radioDPMB = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.radioHandScanning = new System.Windows.Forms.RadioButton();
            this.radioDPMA = new System.Windows.Forms.RadioButton();
            this.radioFixedScanning = new System.Windows.Forms.RadioButton();
            this.labelAllSizes = new System.Windows.Forms.Label();
            this.labelInternalUse = new System.Windows.Forms.Label();
            this.labelGeneralDistribution = new System.Windows.Forms.Label();
            this.groupStructureType = new System.Windows.Forms.GroupBox();
            this.radioNone = new System.Windows.Forms.RadioButton();
            this.radioEAN = new System.Windows.Forms.RadioButton();
            this.checkSpecialQuietzone = new System.Windows.Forms.CheckBox();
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
            this.numericUpDownProductionDateTo = new System.Windows.Forms.NumericUpDown();
            this.labelProductionDateTo = new System.Windows.Forms.Label();
            this.numericUpDownProductionDateFrom = new System.Windows.Forms.NumericUpDown();
            this.labelProductionDateFrom = new System.Windows.Forms.Label();
            this.labelProductionDate = new System.Windows.Forms.Label();
            this.checkDateLimit = new System.Windows.Forms.CheckBox();
            this.comboBoxPadChars = new System.Windows.Forms.ComboBox();
            this.labelPadChars = new System.Windows.Forms.Label();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupModuleSize.SuspendLayout();
            this.groupStructureType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(406, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.comboBoxPadChars);
            this.tabPageGeneral.Controls.Add(this.labelPadChars);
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
            this.tabPageGeneral.Controls.Add(this.checkSpecialQuietzone);
            this.tabPageGeneral.Controls.Add(this.groupStructureType);
            this.tabPageGeneral.Size = new System.Drawing.Size(398, 636);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkSpecialQuietzone, 0);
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
            this.tabPageGeneral.Controls.SetChildIndex(this.labelPadChars, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.comboBoxPadChars, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Location = new System.Drawing.Point(2, 70);
            this.labelNoProperties.Size = new System.Drawing.Size(366, 21);
            this.labelNoProperties.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(406, 24);
            // 
            // groupModuleSize
            // 
            this.groupModuleSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupModuleSize.Controls.Add(this.radioNoChecking);
            this.groupModuleSize.Controls.Add(this.radioRetailPharmacies);
            this.groupModuleSize.Controls.Add(this.label2);
            this.groupModuleSize.Controls.Add(this.radioDPMB);
            this.groupModuleSize.Controls.Add(this.label1);
            this.groupModuleSize.Controls.Add(this.radioHandScanning);
            this.groupModuleSize.Controls.Add(this.radioDPMA);
            this.groupModuleSize.Controls.Add(this.radioFixedScanning);
            this.groupModuleSize.Location = new System.Drawing.Point(10, 33);
            this.groupModuleSize.Name = "groupModuleSize";
            this.groupModuleSize.Size = new System.Drawing.Size(392, 185);
            this.groupModuleSize.TabIndex = 29;
            this.groupModuleSize.TabStop = false;
            this.groupModuleSize.Text = "Module Size Check";
            this.groupModuleSize.Visible = false;
            // 
            // radioNoChecking
            // 
            this.radioNoChecking.Location = new System.Drawing.Point(6, 134);
            this.radioNoChecking.Name = "radioNoChecking";
            this.radioNoChecking.Size = new System.Drawing.Size(230, 17);
            this.radioNoChecking.TabIndex = 10;
            this.radioNoChecking.TabStop = true;
            this.radioNoChecking.Text = "No Check";
            this.radioNoChecking.UseVisualStyleBackColor = true;
            // 
            // radioRetailPharmacies
            // 
            this.radioRetailPharmacies.Location = new System.Drawing.Point(6, 111);
            this.radioRetailPharmacies.Name = "radioRetailPharmacies";
            this.radioRetailPharmacies.Size = new System.Drawing.Size(230, 17);
            this.radioRetailPharmacies.TabIndex = 8;
            this.radioRetailPharmacies.TabStop = true;
            this.radioRetailPharmacies.Text = "Retail Pharmacies";
            this.radioRetailPharmacies.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(319, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "396 - 990 µm";
            // 
            // radioDPMB
            // 
            this.radioDPMB.Location = new System.Drawing.Point(6, 88);
            this.radioDPMB.Name = "radioDPMB";
            this.radioDPMB.Size = new System.Drawing.Size(230, 17);
            this.radioDPMB.TabIndex = 6;
            this.radioDPMB.TabStop = true;
            this.radioDPMB.Text = "DPM B (disconnected modules in L)";
            this.radioDPMB.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(319, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "200 - 495 µm";
            // 
            // radioHandScanning
            // 
            this.radioHandScanning.Location = new System.Drawing.Point(7, 19);
            this.radioHandScanning.Name = "radioHandScanning";
            this.radioHandScanning.Size = new System.Drawing.Size(230, 17);
            this.radioHandScanning.TabIndex = 0;
            this.radioHandScanning.TabStop = true;
            this.radioHandScanning.Text = "Hand Scanning";
            this.radioHandScanning.UseVisualStyleBackColor = true;
            // 
            // radioDPMA
            // 
            this.radioDPMA.Location = new System.Drawing.Point(6, 65);
            this.radioDPMA.Name = "radioDPMA";
            this.radioDPMA.Size = new System.Drawing.Size(230, 17);
            this.radioDPMA.TabIndex = 4;
            this.radioDPMA.TabStop = true;
            this.radioDPMA.Text = "DPM A (connected modules in L)";
            this.radioDPMA.UseVisualStyleBackColor = true;
            // 
            // radioFixedScanning
            // 
            this.radioFixedScanning.Location = new System.Drawing.Point(6, 42);
            this.radioFixedScanning.Name = "radioFixedScanning";
            this.radioFixedScanning.Size = new System.Drawing.Size(230, 17);
            this.radioFixedScanning.TabIndex = 2;
            this.radioFixedScanning.TabStop = true;
            this.radioFixedScanning.Text = "Fixed Scanning in General Distribution";
            this.radioFixedScanning.UseVisualStyleBackColor = true;
            // 
            // labelAllSizes
            // 
            this.labelAllSizes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAllSizes.AutoSize = true;
            this.labelAllSizes.Location = new System.Drawing.Point(251, 21);
            this.labelAllSizes.Name = "labelAllSizes";
            this.labelAllSizes.Size = new System.Drawing.Size(69, 13);
            this.labelAllSizes.TabIndex = 1;
            this.labelAllSizes.Text = "255 - 615 µm";
            // 
            // labelInternalUse
            // 
            this.labelInternalUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInternalUse.AutoSize = true;
            this.labelInternalUse.Location = new System.Drawing.Point(251, 67);
            this.labelInternalUse.Name = "labelInternalUse";
            this.labelInternalUse.Size = new System.Drawing.Size(69, 13);
            this.labelInternalUse.TabIndex = 5;
            this.labelInternalUse.Text = "100 - 300 µm";
            // 
            // labelGeneralDistribution
            // 
            this.labelGeneralDistribution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGeneralDistribution.AutoSize = true;
            this.labelGeneralDistribution.Location = new System.Drawing.Point(251, 44);
            this.labelGeneralDistribution.Name = "labelGeneralDistribution";
            this.labelGeneralDistribution.Size = new System.Drawing.Size(69, 13);
            this.labelGeneralDistribution.TabIndex = 3;
            this.labelGeneralDistribution.Text = "495 - 660 µm";
            // 
            // groupStructureType
            // 
            this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupStructureType.Controls.Add(this.radioNone);
            this.groupStructureType.Controls.Add(this.radioEAN);
            this.groupStructureType.Location = new System.Drawing.Point(1, 63);
            this.groupStructureType.Name = "groupStructureType";
            this.groupStructureType.Size = new System.Drawing.Size(367, 46);
            this.groupStructureType.TabIndex = 52;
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
            this.radioEAN.Location = new System.Drawing.Point(175, 19);
            this.radioEAN.Name = "radioEAN";
            this.radioEAN.Size = new System.Drawing.Size(54, 20);
            this.radioEAN.TabIndex = 1;
            this.radioEAN.TabStop = true;
            this.radioEAN.Text = "EAN";
            this.radioEAN.UseVisualStyleBackColor = true;
            // 
            // checkSpecialQuietzone
            // 
            this.checkSpecialQuietzone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkSpecialQuietzone.Location = new System.Drawing.Point(5, 416);
            this.checkSpecialQuietzone.Name = "checkSpecialQuietzone";
            this.checkSpecialQuietzone.Size = new System.Drawing.Size(385, 47);
            this.checkSpecialQuietzone.TabIndex = 53;
            this.checkSpecialQuietzone.Text = "Quietzone with only one module width. Setting applies to all QR code based symbol" +
                "ogies. ";
            this.checkSpecialQuietzone.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkSpecialQuietzone.UseVisualStyleBackColor = true;
            this.checkSpecialQuietzone.Visible = false;
            // 
            // numericUpDownExpirationDateTo
            // 
            this.numericUpDownExpirationDateTo.Location = new System.Drawing.Point(221, 381);
            this.numericUpDownExpirationDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExpirationDateTo.Name = "numericUpDownExpirationDateTo";
            this.numericUpDownExpirationDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownExpirationDateTo.TabIndex = 103;
            this.numericUpDownExpirationDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelExpirationDateTo
            // 
            this.labelExpirationDateTo.Location = new System.Drawing.Point(164, 382);
            this.labelExpirationDateTo.Name = "labelExpirationDateTo";
            this.labelExpirationDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelExpirationDateTo.TabIndex = 102;
            this.labelExpirationDateTo.Text = "to";
            this.labelExpirationDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownExpirationDateFrom
            // 
            this.numericUpDownExpirationDateFrom.Location = new System.Drawing.Point(73, 381);
            this.numericUpDownExpirationDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExpirationDateFrom.Name = "numericUpDownExpirationDateFrom";
            this.numericUpDownExpirationDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownExpirationDateFrom.TabIndex = 101;
            this.numericUpDownExpirationDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelExpirationDateFrom
            // 
            this.labelExpirationDateFrom.Location = new System.Drawing.Point(19, 383);
            this.labelExpirationDateFrom.Name = "labelExpirationDateFrom";
            this.labelExpirationDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelExpirationDateFrom.TabIndex = 100;
            this.labelExpirationDateFrom.Text = "from";
            this.labelExpirationDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelExpirationDate
            // 
            this.labelExpirationDate.Location = new System.Drawing.Point(12, 355);
            this.labelExpirationDate.Name = "labelExpirationDate";
            this.labelExpirationDate.Size = new System.Drawing.Size(355, 21);
            this.labelExpirationDate.TabIndex = 99;
            this.labelExpirationDate.Text = "Expiration date";
            // 
            // numericUpDownBestBeforeDateTo
            // 
            this.numericUpDownBestBeforeDateTo.Location = new System.Drawing.Point(221, 327);
            this.numericUpDownBestBeforeDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownBestBeforeDateTo.Name = "numericUpDownBestBeforeDateTo";
            this.numericUpDownBestBeforeDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBestBeforeDateTo.TabIndex = 98;
            this.numericUpDownBestBeforeDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelBestBeforeDateTo
            // 
            this.labelBestBeforeDateTo.Location = new System.Drawing.Point(164, 327);
            this.labelBestBeforeDateTo.Name = "labelBestBeforeDateTo";
            this.labelBestBeforeDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelBestBeforeDateTo.TabIndex = 97;
            this.labelBestBeforeDateTo.Text = "to";
            this.labelBestBeforeDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownBestBeforeDateFrom
            // 
            this.numericUpDownBestBeforeDateFrom.Location = new System.Drawing.Point(73, 327);
            this.numericUpDownBestBeforeDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownBestBeforeDateFrom.Name = "numericUpDownBestBeforeDateFrom";
            this.numericUpDownBestBeforeDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBestBeforeDateFrom.TabIndex = 96;
            this.numericUpDownBestBeforeDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelBestBeforeDateFrom
            // 
            this.labelBestBeforeDateFrom.Location = new System.Drawing.Point(19, 329);
            this.labelBestBeforeDateFrom.Name = "labelBestBeforeDateFrom";
            this.labelBestBeforeDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelBestBeforeDateFrom.TabIndex = 95;
            this.labelBestBeforeDateFrom.Text = "from";
            this.labelBestBeforeDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelBestBeforeDate
            // 
            this.labelBestBeforeDate.Location = new System.Drawing.Point(12, 301);
            this.labelBestBeforeDate.Name = "labelBestBeforeDate";
            this.labelBestBeforeDate.Size = new System.Drawing.Size(355, 21);
            this.labelBestBeforeDate.TabIndex = 94;
            this.labelBestBeforeDate.Text = "Best before date";
            // 
            // numericUpDownPackagingDateTo
            // 
            this.numericUpDownPackagingDateTo.Location = new System.Drawing.Point(221, 272);
            this.numericUpDownPackagingDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownPackagingDateTo.Name = "numericUpDownPackagingDateTo";
            this.numericUpDownPackagingDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownPackagingDateTo.TabIndex = 93;
            this.numericUpDownPackagingDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelPackagingDateTo
            // 
            this.labelPackagingDateTo.Location = new System.Drawing.Point(164, 274);
            this.labelPackagingDateTo.Name = "labelPackagingDateTo";
            this.labelPackagingDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelPackagingDateTo.TabIndex = 92;
            this.labelPackagingDateTo.Text = "to";
            this.labelPackagingDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownPackagingDateFrom
            // 
            this.numericUpDownPackagingDateFrom.Location = new System.Drawing.Point(73, 274);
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
            this.numericUpDownPackagingDateFrom.TabIndex = 91;
            this.numericUpDownPackagingDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelPackagingDateFrom
            // 
            this.labelPackagingDateFrom.Location = new System.Drawing.Point(19, 274);
            this.labelPackagingDateFrom.Name = "labelPackagingDateFrom";
            this.labelPackagingDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelPackagingDateFrom.TabIndex = 90;
            this.labelPackagingDateFrom.Text = "from";
            this.labelPackagingDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPackagingDate
            // 
            this.labelPackagingDate.Location = new System.Drawing.Point(12, 248);
            this.labelPackagingDate.Name = "labelPackagingDate";
            this.labelPackagingDate.Size = new System.Drawing.Size(355, 21);
            this.labelPackagingDate.TabIndex = 89;
            this.labelPackagingDate.Text = "Packaging date";
            // 
            // numericUpDownDueDateTo
            // 
            this.numericUpDownDueDateTo.Location = new System.Drawing.Point(221, 221);
            this.numericUpDownDueDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDueDateTo.Name = "numericUpDownDueDateTo";
            this.numericUpDownDueDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownDueDateTo.TabIndex = 88;
            this.numericUpDownDueDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelDueDateTo
            // 
            this.labelDueDateTo.Location = new System.Drawing.Point(164, 223);
            this.labelDueDateTo.Name = "labelDueDateTo";
            this.labelDueDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelDueDateTo.TabIndex = 87;
            this.labelDueDateTo.Text = "to";
            this.labelDueDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownDueDateFrom
            // 
            this.numericUpDownDueDateFrom.Location = new System.Drawing.Point(73, 222);
            this.numericUpDownDueDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDueDateFrom.Name = "numericUpDownDueDateFrom";
            this.numericUpDownDueDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownDueDateFrom.TabIndex = 86;
            this.numericUpDownDueDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelDueDateFrom
            // 
            this.labelDueDateFrom.Location = new System.Drawing.Point(19, 224);
            this.labelDueDateFrom.Name = "labelDueDateFrom";
            this.labelDueDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelDueDateFrom.TabIndex = 85;
            this.labelDueDateFrom.Text = "from";
            this.labelDueDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDueDate
            // 
            this.labelDueDate.Location = new System.Drawing.Point(12, 198);
            this.labelDueDate.Name = "labelDueDate";
            this.labelDueDate.Size = new System.Drawing.Size(355, 21);
            this.labelDueDate.TabIndex = 84;
            this.labelDueDate.Text = "Due date for amount on payment slip";
            // 
            // numericUpDownProductionDateTo
            // 
            this.numericUpDownProductionDateTo.Location = new System.Drawing.Point(221, 169);
            this.numericUpDownProductionDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownProductionDateTo.Name = "numericUpDownProductionDateTo";
            this.numericUpDownProductionDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownProductionDateTo.TabIndex = 83;
            this.numericUpDownProductionDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelProductionDateTo
            // 
            this.labelProductionDateTo.Location = new System.Drawing.Point(164, 172);
            this.labelProductionDateTo.Name = "labelProductionDateTo";
            this.labelProductionDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelProductionDateTo.TabIndex = 82;
            this.labelProductionDateTo.Text = "to";
            this.labelProductionDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownProductionDateFrom
            // 
            this.numericUpDownProductionDateFrom.Location = new System.Drawing.Point(73, 170);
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
            this.numericUpDownProductionDateFrom.TabIndex = 81;
            this.numericUpDownProductionDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            // 
            // labelProductionDateFrom
            // 
            this.labelProductionDateFrom.Location = new System.Drawing.Point(19, 171);
            this.labelProductionDateFrom.Name = "labelProductionDateFrom";
            this.labelProductionDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelProductionDateFrom.TabIndex = 80;
            this.labelProductionDateFrom.Text = "from";
            this.labelProductionDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelProductionDate
            // 
            this.labelProductionDate.Location = new System.Drawing.Point(12, 144);
            this.labelProductionDate.Name = "labelProductionDate";
            this.labelProductionDate.Size = new System.Drawing.Size(355, 21);
            this.labelProductionDate.TabIndex = 79;
            this.labelProductionDate.Text = "Production date";
            // 
            // checkDateLimit
            // 
            this.checkDateLimit.Checked = true;
            this.checkDateLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDateLimit.Location = new System.Drawing.Point(5, 115);
            this.checkDateLimit.Name = "checkDateLimit";
            this.checkDateLimit.Size = new System.Drawing.Size(380, 21);
            this.checkDateLimit.TabIndex = 78;
            this.checkDateLimit.Text = "Check date limit";
            this.checkDateLimit.UseVisualStyleBackColor = true;
            this.checkDateLimit.CheckedChanged += new System.EventHandler(this.checkDateLimit_CheckedChanged);
            // 
            // comboBoxPadChars
            // 
            this.comboBoxPadChars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPadChars.FormattingEnabled = true;
            this.comboBoxPadChars.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxPadChars.Location = new System.Drawing.Point(226, 35);
            this.comboBoxPadChars.Name = "comboBoxPadChars";
            this.comboBoxPadChars.Size = new System.Drawing.Size(121, 24);
            this.comboBoxPadChars.TabIndex = 105;
            // 
            // labelPadChars
            // 
            this.labelPadChars.Location = new System.Drawing.Point(6, 36);
            this.labelPadChars.Name = "labelPadChars";
            this.labelPadChars.Size = new System.Drawing.Size(211, 21);
            this.labelPadChars.TabIndex = 104;
            this.labelPadChars.Text = "Pad character:";
            this.labelPadChars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfigSymbologyGS1DatamatrixECC200Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupModuleSize);
            this.Name = "ConfigSymbologyGS1DatamatrixECC200Control";
            this.Load += new System.EventHandler(this.ConfigSymbologyGS1DatamatrixECC200Control_Load);
            this.Controls.SetChildIndex(this.groupModuleSize, 0);
            this.Controls.SetChildIndex(this.tabControlAll, 0);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupModuleSize.ResumeLayout(false);
            this.groupModuleSize.PerformLayout();
            this.groupStructureType.ResumeLayout(false);
            this.groupStructureType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExpirationDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBestBeforeDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackagingDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDueDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProductionDateFrom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupModuleSize;
        private System.Windows.Forms.RadioButton radioHandScanning;
        private System.Windows.Forms.RadioButton radioDPMA;
        private System.Windows.Forms.RadioButton radioFixedScanning;
        private System.Windows.Forms.Label labelAllSizes;
        private System.Windows.Forms.Label labelInternalUse;
        private System.Windows.Forms.Label labelGeneralDistribution;
        private System.Windows.Forms.RadioButton radioRetailPharmacies;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioDPMB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioNoChecking;
        private System.Windows.Forms.GroupBox groupStructureType;
        private System.Windows.Forms.RadioButton radioNone;
        private System.Windows.Forms.RadioButton radioEAN;
        private System.Windows.Forms.CheckBox checkSpecialQuietzone;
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
        private System.Windows.Forms.NumericUpDown numericUpDownProductionDateTo;
        private System.Windows.Forms.Label labelProductionDateTo;
        private System.Windows.Forms.NumericUpDown numericUpDownProductionDateFrom;
        private System.Windows.Forms.Label labelProductionDateFrom;
        private System.Windows.Forms.Label labelProductionDate;
        private System.Windows.Forms.CheckBox checkDateLimit;
        private System.Windows.Forms.ComboBox comboBoxPadChars;
        private System.Windows.Forms.Label labelPadChars;
    }
}
