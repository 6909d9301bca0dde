namespace Verifier.Device
{
    partial class ConfigDevicePrinterDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkRefletanceGraphics = new System.Windows.Forms.CheckBox();
            this.checkDetailTable = new System.Windows.Forms.CheckBox();
            this.checkOptional = new System.Windows.Forms.CheckBox();
            this.checkISOANSI = new System.Windows.Forms.CheckBox();
            this.labelComponentstoprint = new System.Windows.Forms.Label();
            this.labelMultiMeasure = new System.Windows.Forms.Label();
            this.checkBoxGrafics1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable1 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional1 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI1 = new System.Windows.Forms.CheckBox();
            this.labelIndex1 = new System.Windows.Forms.Label();
            this.labelIndex2 = new System.Windows.Forms.Label();
            this.checkBoxGrafics2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable2 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional2 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI2 = new System.Windows.Forms.CheckBox();
            this.labelIndex3 = new System.Windows.Forms.Label();
            this.checkBoxGrafics3 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable3 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional3 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI3 = new System.Windows.Forms.CheckBox();
            this.labelIndex4 = new System.Windows.Forms.Label();
            this.checkBoxGrafics4 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable4 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional4 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI4 = new System.Windows.Forms.CheckBox();
            this.labelIndex5 = new System.Windows.Forms.Label();
            this.checkBoxGrafics5 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable5 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional5 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI5 = new System.Windows.Forms.CheckBox();
            this.labelIndex6 = new System.Windows.Forms.Label();
            this.checkBoxGrafics6 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable6 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional6 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI6 = new System.Windows.Forms.CheckBox();
            this.labelIndex7 = new System.Windows.Forms.Label();
            this.checkBoxGrafics7 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable7 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional7 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI7 = new System.Windows.Forms.CheckBox();
            this.labelIndex8 = new System.Windows.Forms.Label();
            this.checkBoxGrafics8 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable8 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional8 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI8 = new System.Windows.Forms.CheckBox();
            this.labelIndex9 = new System.Windows.Forms.Label();
            this.checkBoxGrafics9 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable9 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional9 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI9 = new System.Windows.Forms.CheckBox();
            this.labelIndex10 = new System.Windows.Forms.Label();
            this.checkBoxGrafics10 = new System.Windows.Forms.CheckBox();
            this.checkBoxDetailTable10 = new System.Windows.Forms.CheckBox();
            this.checkBoxOptional10 = new System.Windows.Forms.CheckBox();
            this.checkBoxISOANSI10 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(614, 411);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(149, 30);
            this.buttonOK.TabIndex = 63;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(614, 448);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(149, 30);
            this.buttonCancel.TabIndex = 62;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkRefletanceGraphics
            // 
            this.checkRefletanceGraphics.Location = new System.Drawing.Point(561, 43);
            this.checkRefletanceGraphics.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkRefletanceGraphics.Name = "checkRefletanceGraphics";
            this.checkRefletanceGraphics.Size = new System.Drawing.Size(187, 25);
            this.checkRefletanceGraphics.TabIndex = 10;
            this.checkRefletanceGraphics.Text = "Reflectance Graphics";
            this.checkRefletanceGraphics.UseVisualStyleBackColor = true;
            // 
            // checkDetailTable
            // 
            this.checkDetailTable.Location = new System.Drawing.Point(380, 43);
            this.checkDetailTable.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkDetailTable.Name = "checkDetailTable";
            this.checkDetailTable.Size = new System.Drawing.Size(163, 25);
            this.checkDetailTable.TabIndex = 9;
            this.checkDetailTable.Text = "Detail Table";
            this.checkDetailTable.UseVisualStyleBackColor = true;
            // 
            // checkOptional
            // 
            this.checkOptional.Location = new System.Drawing.Point(204, 43);
            this.checkOptional.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkOptional.Name = "checkOptional";
            this.checkOptional.Size = new System.Drawing.Size(177, 25);
            this.checkOptional.TabIndex = 8;
            this.checkOptional.Text = "Optional";
            this.checkOptional.UseVisualStyleBackColor = true;
            // 
            // checkISOANSI
            // 
            this.checkISOANSI.Location = new System.Drawing.Point(47, 43);
            this.checkISOANSI.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkISOANSI.Name = "checkISOANSI";
            this.checkISOANSI.Size = new System.Drawing.Size(117, 25);
            this.checkISOANSI.TabIndex = 7;
            this.checkISOANSI.Text = "ISO/ANSI";
            this.checkISOANSI.UseVisualStyleBackColor = true;
            // 
            // labelComponentstoprint
            // 
            this.labelComponentstoprint.AutoSize = true;
            this.labelComponentstoprint.Location = new System.Drawing.Point(5, 21);
            this.labelComponentstoprint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelComponentstoprint.MinimumSize = new System.Drawing.Size(373, 18);
            this.labelComponentstoprint.Name = "labelComponentstoprint";
            this.labelComponentstoprint.Size = new System.Drawing.Size(373, 18);
            this.labelComponentstoprint.TabIndex = 6;
            this.labelComponentstoprint.Text = "Components to print for Single Measurement: ";
            // 
            // labelMultiMeasure
            // 
            this.labelMultiMeasure.AutoSize = true;
            this.labelMultiMeasure.Location = new System.Drawing.Point(5, 71);
            this.labelMultiMeasure.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMultiMeasure.MinimumSize = new System.Drawing.Size(373, 18);
            this.labelMultiMeasure.Name = "labelMultiMeasure";
            this.labelMultiMeasure.Size = new System.Drawing.Size(373, 18);
            this.labelMultiMeasure.TabIndex = 11;
            this.labelMultiMeasure.Text = "Components to print for Multi Measurement: ";
            // 
            // checkBoxGrafics1
            // 
            this.checkBoxGrafics1.Location = new System.Drawing.Point(561, 105);
            this.checkBoxGrafics1.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics1.Name = "checkBoxGrafics1";
            this.checkBoxGrafics1.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics1.TabIndex = 16;
            this.checkBoxGrafics1.Text = "Reflectance Graphics";
            this.checkBoxGrafics1.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable1
            // 
            this.checkBoxDetailTable1.Location = new System.Drawing.Point(387, 105);
            this.checkBoxDetailTable1.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable1.Name = "checkBoxDetailTable1";
            this.checkBoxDetailTable1.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable1.TabIndex = 15;
            this.checkBoxDetailTable1.Text = "Detail Table";
            this.checkBoxDetailTable1.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional1
            // 
            this.checkBoxOptional1.Location = new System.Drawing.Point(204, 105);
            this.checkBoxOptional1.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional1.Name = "checkBoxOptional1";
            this.checkBoxOptional1.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional1.TabIndex = 14;
            this.checkBoxOptional1.Text = "Optional";
            this.checkBoxOptional1.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI1
            // 
            this.checkBoxISOANSI1.Location = new System.Drawing.Point(47, 101);
            this.checkBoxISOANSI1.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI1.Name = "checkBoxISOANSI1";
            this.checkBoxISOANSI1.Size = new System.Drawing.Size(132, 25);
            this.checkBoxISOANSI1.TabIndex = 13;
            this.checkBoxISOANSI1.Text = "ISO/ANSI";
            this.checkBoxISOANSI1.UseVisualStyleBackColor = true;
            // 
            // labelIndex1
            // 
            this.labelIndex1.AutoSize = true;
            this.labelIndex1.Location = new System.Drawing.Point(8, 105);
            this.labelIndex1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex1.Name = "labelIndex1";
            this.labelIndex1.Size = new System.Drawing.Size(15, 16);
            this.labelIndex1.TabIndex = 12;
            this.labelIndex1.Text = "1";
            // 
            // labelIndex2
            // 
            this.labelIndex2.AutoSize = true;
            this.labelIndex2.Location = new System.Drawing.Point(8, 132);
            this.labelIndex2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex2.Name = "labelIndex2";
            this.labelIndex2.Size = new System.Drawing.Size(15, 16);
            this.labelIndex2.TabIndex = 17;
            this.labelIndex2.Text = "2";
            // 
            // checkBoxGrafics2
            // 
            this.checkBoxGrafics2.Location = new System.Drawing.Point(561, 132);
            this.checkBoxGrafics2.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics2.Name = "checkBoxGrafics2";
            this.checkBoxGrafics2.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics2.TabIndex = 21;
            this.checkBoxGrafics2.Text = "Reflectance Graphics";
            this.checkBoxGrafics2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable2
            // 
            this.checkBoxDetailTable2.Location = new System.Drawing.Point(387, 132);
            this.checkBoxDetailTable2.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable2.Name = "checkBoxDetailTable2";
            this.checkBoxDetailTable2.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable2.TabIndex = 20;
            this.checkBoxDetailTable2.Text = "Detail Table";
            this.checkBoxDetailTable2.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional2
            // 
            this.checkBoxOptional2.Location = new System.Drawing.Point(204, 132);
            this.checkBoxOptional2.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional2.Name = "checkBoxOptional2";
            this.checkBoxOptional2.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional2.TabIndex = 19;
            this.checkBoxOptional2.Text = "Optional";
            this.checkBoxOptional2.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI2
            // 
            this.checkBoxISOANSI2.Location = new System.Drawing.Point(47, 128);
            this.checkBoxISOANSI2.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI2.Name = "checkBoxISOANSI2";
            this.checkBoxISOANSI2.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI2.TabIndex = 18;
            this.checkBoxISOANSI2.Text = "ISO/ANSI";
            this.checkBoxISOANSI2.UseVisualStyleBackColor = true;
            // 
            // labelIndex3
            // 
            this.labelIndex3.AutoSize = true;
            this.labelIndex3.Location = new System.Drawing.Point(8, 159);
            this.labelIndex3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex3.Name = "labelIndex3";
            this.labelIndex3.Size = new System.Drawing.Size(15, 16);
            this.labelIndex3.TabIndex = 22;
            this.labelIndex3.Text = "3";
            // 
            // checkBoxGrafics3
            // 
            this.checkBoxGrafics3.Location = new System.Drawing.Point(561, 159);
            this.checkBoxGrafics3.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics3.Name = "checkBoxGrafics3";
            this.checkBoxGrafics3.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics3.TabIndex = 26;
            this.checkBoxGrafics3.Text = "Reflectance Graphics";
            this.checkBoxGrafics3.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable3
            // 
            this.checkBoxDetailTable3.Location = new System.Drawing.Point(387, 159);
            this.checkBoxDetailTable3.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable3.Name = "checkBoxDetailTable3";
            this.checkBoxDetailTable3.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable3.TabIndex = 25;
            this.checkBoxDetailTable3.Text = "Detail Table";
            this.checkBoxDetailTable3.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional3
            // 
            this.checkBoxOptional3.Location = new System.Drawing.Point(204, 159);
            this.checkBoxOptional3.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional3.Name = "checkBoxOptional3";
            this.checkBoxOptional3.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional3.TabIndex = 24;
            this.checkBoxOptional3.Text = "Optional";
            this.checkBoxOptional3.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI3
            // 
            this.checkBoxISOANSI3.Location = new System.Drawing.Point(47, 155);
            this.checkBoxISOANSI3.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI3.Name = "checkBoxISOANSI3";
            this.checkBoxISOANSI3.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI3.TabIndex = 23;
            this.checkBoxISOANSI3.Text = "ISO/ANSI";
            this.checkBoxISOANSI3.UseVisualStyleBackColor = true;
            // 
            // labelIndex4
            // 
            this.labelIndex4.AutoSize = true;
            this.labelIndex4.Location = new System.Drawing.Point(8, 187);
            this.labelIndex4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex4.Name = "labelIndex4";
            this.labelIndex4.Size = new System.Drawing.Size(15, 16);
            this.labelIndex4.TabIndex = 27;
            this.labelIndex4.Text = "4";
            // 
            // checkBoxGrafics4
            // 
            this.checkBoxGrafics4.Location = new System.Drawing.Point(561, 187);
            this.checkBoxGrafics4.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics4.Name = "checkBoxGrafics4";
            this.checkBoxGrafics4.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics4.TabIndex = 31;
            this.checkBoxGrafics4.Text = "Reflectance Graphics";
            this.checkBoxGrafics4.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable4
            // 
            this.checkBoxDetailTable4.Location = new System.Drawing.Point(387, 187);
            this.checkBoxDetailTable4.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable4.Name = "checkBoxDetailTable4";
            this.checkBoxDetailTable4.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable4.TabIndex = 30;
            this.checkBoxDetailTable4.Text = "Detail Table";
            this.checkBoxDetailTable4.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional4
            // 
            this.checkBoxOptional4.Location = new System.Drawing.Point(204, 187);
            this.checkBoxOptional4.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional4.Name = "checkBoxOptional4";
            this.checkBoxOptional4.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional4.TabIndex = 29;
            this.checkBoxOptional4.Text = "Optional";
            this.checkBoxOptional4.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI4
            // 
            this.checkBoxISOANSI4.Location = new System.Drawing.Point(47, 183);
            this.checkBoxISOANSI4.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI4.Name = "checkBoxISOANSI4";
            this.checkBoxISOANSI4.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI4.TabIndex = 28;
            this.checkBoxISOANSI4.Text = "ISO/ANSI";
            this.checkBoxISOANSI4.UseVisualStyleBackColor = true;
            // 
            // labelIndex5
            // 
            this.labelIndex5.AutoSize = true;
            this.labelIndex5.Location = new System.Drawing.Point(8, 214);
            this.labelIndex5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex5.Name = "labelIndex5";
            this.labelIndex5.Size = new System.Drawing.Size(15, 16);
            this.labelIndex5.TabIndex = 32;
            this.labelIndex5.Text = "5";
            // 
            // checkBoxGrafics5
            // 
            this.checkBoxGrafics5.Location = new System.Drawing.Point(561, 214);
            this.checkBoxGrafics5.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics5.Name = "checkBoxGrafics5";
            this.checkBoxGrafics5.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics5.TabIndex = 36;
            this.checkBoxGrafics5.Text = "Reflectance Graphics";
            this.checkBoxGrafics5.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable5
            // 
            this.checkBoxDetailTable5.Location = new System.Drawing.Point(387, 214);
            this.checkBoxDetailTable5.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable5.Name = "checkBoxDetailTable5";
            this.checkBoxDetailTable5.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable5.TabIndex = 35;
            this.checkBoxDetailTable5.Text = "Detail Table";
            this.checkBoxDetailTable5.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional5
            // 
            this.checkBoxOptional5.Location = new System.Drawing.Point(204, 214);
            this.checkBoxOptional5.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional5.Name = "checkBoxOptional5";
            this.checkBoxOptional5.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional5.TabIndex = 34;
            this.checkBoxOptional5.Text = "Optional";
            this.checkBoxOptional5.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI5
            // 
            this.checkBoxISOANSI5.Location = new System.Drawing.Point(47, 210);
            this.checkBoxISOANSI5.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI5.Name = "checkBoxISOANSI5";
            this.checkBoxISOANSI5.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI5.TabIndex = 33;
            this.checkBoxISOANSI5.Text = "ISO/ANSI";
            this.checkBoxISOANSI5.UseVisualStyleBackColor = true;
            // 
            // labelIndex6
            // 
            this.labelIndex6.AutoSize = true;
            this.labelIndex6.Location = new System.Drawing.Point(8, 242);
            this.labelIndex6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex6.Name = "labelIndex6";
            this.labelIndex6.Size = new System.Drawing.Size(15, 16);
            this.labelIndex6.TabIndex = 37;
            this.labelIndex6.Text = "6";
            // 
            // checkBoxGrafics6
            // 
            this.checkBoxGrafics6.Location = new System.Drawing.Point(561, 241);
            this.checkBoxGrafics6.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics6.Name = "checkBoxGrafics6";
            this.checkBoxGrafics6.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics6.TabIndex = 41;
            this.checkBoxGrafics6.Text = "Reflectance Graphics";
            this.checkBoxGrafics6.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable6
            // 
            this.checkBoxDetailTable6.Location = new System.Drawing.Point(387, 242);
            this.checkBoxDetailTable6.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable6.Name = "checkBoxDetailTable6";
            this.checkBoxDetailTable6.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable6.TabIndex = 40;
            this.checkBoxDetailTable6.Text = "Detail Table";
            this.checkBoxDetailTable6.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional6
            // 
            this.checkBoxOptional6.Location = new System.Drawing.Point(204, 241);
            this.checkBoxOptional6.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional6.Name = "checkBoxOptional6";
            this.checkBoxOptional6.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional6.TabIndex = 39;
            this.checkBoxOptional6.Text = "Optional";
            this.checkBoxOptional6.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI6
            // 
            this.checkBoxISOANSI6.Location = new System.Drawing.Point(47, 239);
            this.checkBoxISOANSI6.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI6.Name = "checkBoxISOANSI6";
            this.checkBoxISOANSI6.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI6.TabIndex = 38;
            this.checkBoxISOANSI6.Text = "ISO/ANSI";
            this.checkBoxISOANSI6.UseVisualStyleBackColor = true;
            // 
            // labelIndex7
            // 
            this.labelIndex7.AutoSize = true;
            this.labelIndex7.Location = new System.Drawing.Point(8, 273);
            this.labelIndex7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex7.Name = "labelIndex7";
            this.labelIndex7.Size = new System.Drawing.Size(15, 16);
            this.labelIndex7.TabIndex = 42;
            this.labelIndex7.Text = "7";
            // 
            // checkBoxGrafics7
            // 
            this.checkBoxGrafics7.Location = new System.Drawing.Point(561, 270);
            this.checkBoxGrafics7.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics7.Name = "checkBoxGrafics7";
            this.checkBoxGrafics7.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics7.TabIndex = 46;
            this.checkBoxGrafics7.Text = "Reflectance Graphics";
            this.checkBoxGrafics7.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable7
            // 
            this.checkBoxDetailTable7.Location = new System.Drawing.Point(387, 273);
            this.checkBoxDetailTable7.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable7.Name = "checkBoxDetailTable7";
            this.checkBoxDetailTable7.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable7.TabIndex = 45;
            this.checkBoxDetailTable7.Text = "Detail Table";
            this.checkBoxDetailTable7.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional7
            // 
            this.checkBoxOptional7.Location = new System.Drawing.Point(204, 273);
            this.checkBoxOptional7.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional7.Name = "checkBoxOptional7";
            this.checkBoxOptional7.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional7.TabIndex = 44;
            this.checkBoxOptional7.Text = "Optional";
            this.checkBoxOptional7.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI7
            // 
            this.checkBoxISOANSI7.Location = new System.Drawing.Point(47, 270);
            this.checkBoxISOANSI7.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI7.Name = "checkBoxISOANSI7";
            this.checkBoxISOANSI7.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI7.TabIndex = 43;
            this.checkBoxISOANSI7.Text = "ISO/ANSI";
            this.checkBoxISOANSI7.UseVisualStyleBackColor = true;
            // 
            // labelIndex8
            // 
            this.labelIndex8.AutoSize = true;
            this.labelIndex8.Location = new System.Drawing.Point(8, 302);
            this.labelIndex8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex8.Name = "labelIndex8";
            this.labelIndex8.Size = new System.Drawing.Size(15, 16);
            this.labelIndex8.TabIndex = 47;
            this.labelIndex8.Text = "8";
            // 
            // checkBoxGrafics8
            // 
            this.checkBoxGrafics8.Location = new System.Drawing.Point(561, 302);
            this.checkBoxGrafics8.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics8.Name = "checkBoxGrafics8";
            this.checkBoxGrafics8.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics8.TabIndex = 51;
            this.checkBoxGrafics8.Text = "Reflectance Graphics";
            this.checkBoxGrafics8.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable8
            // 
            this.checkBoxDetailTable8.Location = new System.Drawing.Point(387, 302);
            this.checkBoxDetailTable8.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable8.Name = "checkBoxDetailTable8";
            this.checkBoxDetailTable8.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable8.TabIndex = 50;
            this.checkBoxDetailTable8.Text = "Detail Table";
            this.checkBoxDetailTable8.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional8
            // 
            this.checkBoxOptional8.Location = new System.Drawing.Point(204, 302);
            this.checkBoxOptional8.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional8.Name = "checkBoxOptional8";
            this.checkBoxOptional8.Size = new System.Drawing.Size(188, 25);
            this.checkBoxOptional8.TabIndex = 49;
            this.checkBoxOptional8.Text = "Optional";
            this.checkBoxOptional8.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI8
            // 
            this.checkBoxISOANSI8.Location = new System.Drawing.Point(47, 298);
            this.checkBoxISOANSI8.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI8.Name = "checkBoxISOANSI8";
            this.checkBoxISOANSI8.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI8.TabIndex = 48;
            this.checkBoxISOANSI8.Text = "ISO/ANSI";
            this.checkBoxISOANSI8.UseVisualStyleBackColor = true;
            // 
            // labelIndex9
            // 
            this.labelIndex9.AutoSize = true;
            this.labelIndex9.Location = new System.Drawing.Point(8, 330);
            this.labelIndex9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex9.Name = "labelIndex9";
            this.labelIndex9.Size = new System.Drawing.Size(15, 16);
            this.labelIndex9.TabIndex = 52;
            this.labelIndex9.Text = "9";
            // 
            // checkBoxGrafics9
            // 
            this.checkBoxGrafics9.Location = new System.Drawing.Point(561, 330);
            this.checkBoxGrafics9.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics9.Name = "checkBoxGrafics9";
            this.checkBoxGrafics9.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics9.TabIndex = 56;
            this.checkBoxGrafics9.Text = "Reflectance Graphics";
            this.checkBoxGrafics9.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable9
            // 
            this.checkBoxDetailTable9.Location = new System.Drawing.Point(387, 330);
            this.checkBoxDetailTable9.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable9.Name = "checkBoxDetailTable9";
            this.checkBoxDetailTable9.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable9.TabIndex = 55;
            this.checkBoxDetailTable9.Text = "Detail Table";
            this.checkBoxDetailTable9.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional9
            // 
            this.checkBoxOptional9.Location = new System.Drawing.Point(204, 330);
            this.checkBoxOptional9.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional9.Name = "checkBoxOptional9";
            this.checkBoxOptional9.Size = new System.Drawing.Size(177, 25);
            this.checkBoxOptional9.TabIndex = 54;
            this.checkBoxOptional9.Text = "Optional";
            this.checkBoxOptional9.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI9
            // 
            this.checkBoxISOANSI9.Location = new System.Drawing.Point(47, 326);
            this.checkBoxISOANSI9.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI9.Name = "checkBoxISOANSI9";
            this.checkBoxISOANSI9.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI9.TabIndex = 53;
            this.checkBoxISOANSI9.Text = "ISO/ANSI";
            this.checkBoxISOANSI9.UseVisualStyleBackColor = true;
            // 
            // labelIndex10
            // 
            this.labelIndex10.AutoSize = true;
            this.labelIndex10.Location = new System.Drawing.Point(0, 362);
            this.labelIndex10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIndex10.Name = "labelIndex10";
            this.labelIndex10.Size = new System.Drawing.Size(22, 16);
            this.labelIndex10.TabIndex = 57;
            this.labelIndex10.Text = "10";
            // 
            // checkBoxGrafics10
            // 
            this.checkBoxGrafics10.Location = new System.Drawing.Point(561, 362);
            this.checkBoxGrafics10.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxGrafics10.Name = "checkBoxGrafics10";
            this.checkBoxGrafics10.Size = new System.Drawing.Size(187, 25);
            this.checkBoxGrafics10.TabIndex = 61;
            this.checkBoxGrafics10.Text = "Reflectance Graphics";
            this.checkBoxGrafics10.UseVisualStyleBackColor = true;
            // 
            // checkBoxDetailTable10
            // 
            this.checkBoxDetailTable10.Location = new System.Drawing.Point(387, 362);
            this.checkBoxDetailTable10.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxDetailTable10.Name = "checkBoxDetailTable10";
            this.checkBoxDetailTable10.Size = new System.Drawing.Size(163, 25);
            this.checkBoxDetailTable10.TabIndex = 60;
            this.checkBoxDetailTable10.Text = "Detail Table";
            this.checkBoxDetailTable10.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptional10
            // 
            this.checkBoxOptional10.Location = new System.Drawing.Point(204, 358);
            this.checkBoxOptional10.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxOptional10.Name = "checkBoxOptional10";
            this.checkBoxOptional10.Size = new System.Drawing.Size(164, 25);
            this.checkBoxOptional10.TabIndex = 59;
            this.checkBoxOptional10.Text = "Optional";
            this.checkBoxOptional10.UseVisualStyleBackColor = true;
            // 
            // checkBoxISOANSI10
            // 
            this.checkBoxISOANSI10.Location = new System.Drawing.Point(47, 358);
            this.checkBoxISOANSI10.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
            this.checkBoxISOANSI10.Name = "checkBoxISOANSI10";
            this.checkBoxISOANSI10.Size = new System.Drawing.Size(149, 25);
            this.checkBoxISOANSI10.TabIndex = 58;
            this.checkBoxISOANSI10.Text = "ISO/ANSI";
            this.checkBoxISOANSI10.UseVisualStyleBackColor = true;
            // 
            // ConfigDevicePrinterDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(779, 492);
            this.Controls.Add(this.labelIndex10);
            this.Controls.Add(this.checkBoxGrafics10);
            this.Controls.Add(this.checkBoxDetailTable10);
            this.Controls.Add(this.checkBoxOptional10);
            this.Controls.Add(this.checkBoxISOANSI10);
            this.Controls.Add(this.labelIndex9);
            this.Controls.Add(this.checkBoxGrafics9);
            this.Controls.Add(this.checkBoxDetailTable9);
            this.Controls.Add(this.checkBoxOptional9);
            this.Controls.Add(this.checkBoxISOANSI9);
            this.Controls.Add(this.labelIndex8);
            this.Controls.Add(this.checkBoxGrafics8);
            this.Controls.Add(this.checkBoxDetailTable8);
            this.Controls.Add(this.checkBoxOptional8);
            this.Controls.Add(this.checkBoxISOANSI8);
            this.Controls.Add(this.labelIndex7);
            this.Controls.Add(this.checkBoxGrafics7);
            this.Controls.Add(this.checkBoxDetailTable7);
            this.Controls.Add(this.checkBoxOptional7);
            this.Controls.Add(this.checkBoxISOANSI7);
            this.Controls.Add(this.labelIndex6);
            this.Controls.Add(this.checkBoxGrafics6);
            this.Controls.Add(this.checkBoxDetailTable6);
            this.Controls.Add(this.checkBoxOptional6);
            this.Controls.Add(this.checkBoxISOANSI6);
            this.Controls.Add(this.labelIndex5);
            this.Controls.Add(this.checkBoxGrafics5);
            this.Controls.Add(this.checkBoxDetailTable5);
            this.Controls.Add(this.checkBoxOptional5);
            this.Controls.Add(this.checkBoxISOANSI5);
            this.Controls.Add(this.labelIndex4);
            this.Controls.Add(this.checkBoxGrafics4);
            this.Controls.Add(this.checkBoxDetailTable4);
            this.Controls.Add(this.checkBoxOptional4);
            this.Controls.Add(this.checkBoxISOANSI4);
            this.Controls.Add(this.labelIndex3);
            this.Controls.Add(this.checkBoxGrafics3);
            this.Controls.Add(this.checkBoxDetailTable3);
            this.Controls.Add(this.checkBoxOptional3);
            this.Controls.Add(this.checkBoxISOANSI3);
            this.Controls.Add(this.labelIndex2);
            this.Controls.Add(this.checkBoxGrafics2);
            this.Controls.Add(this.checkBoxDetailTable2);
            this.Controls.Add(this.checkBoxOptional2);
            this.Controls.Add(this.checkBoxISOANSI2);
            this.Controls.Add(this.labelIndex1);
            this.Controls.Add(this.checkBoxGrafics1);
            this.Controls.Add(this.checkBoxDetailTable1);
            this.Controls.Add(this.checkBoxOptional1);
            this.Controls.Add(this.checkBoxISOANSI1);
            this.Controls.Add(this.labelMultiMeasure);
            this.Controls.Add(this.checkRefletanceGraphics);
            this.Controls.Add(this.checkDetailTable);
            this.Controls.Add(this.checkOptional);
            this.Controls.Add(this.checkISOANSI);
            this.Controls.Add(this.labelComponentstoprint);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(795, 530);
            this.Name = "ConfigDevicePrinterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Device Printer (Lang)";
            this.Load += new System.EventHandler(this.ConfigSC3PrinterDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkRefletanceGraphics;
        private System.Windows.Forms.CheckBox checkDetailTable;
        private System.Windows.Forms.CheckBox checkOptional;
        private System.Windows.Forms.CheckBox checkISOANSI;
        private System.Windows.Forms.Label labelComponentstoprint;
        private System.Windows.Forms.Label labelMultiMeasure;
        private System.Windows.Forms.CheckBox checkBoxGrafics1;
        private System.Windows.Forms.CheckBox checkBoxDetailTable1;
        private System.Windows.Forms.CheckBox checkBoxOptional1;
        private System.Windows.Forms.CheckBox checkBoxISOANSI1;
        private System.Windows.Forms.Label labelIndex1;
        private System.Windows.Forms.Label labelIndex2;
        private System.Windows.Forms.CheckBox checkBoxGrafics2;
        private System.Windows.Forms.CheckBox checkBoxDetailTable2;
        private System.Windows.Forms.CheckBox checkBoxOptional2;
        private System.Windows.Forms.CheckBox checkBoxISOANSI2;
        private System.Windows.Forms.Label labelIndex3;
        private System.Windows.Forms.CheckBox checkBoxGrafics3;
        private System.Windows.Forms.CheckBox checkBoxDetailTable3;
        private System.Windows.Forms.CheckBox checkBoxOptional3;
        private System.Windows.Forms.CheckBox checkBoxISOANSI3;
        private System.Windows.Forms.Label labelIndex4;
        private System.Windows.Forms.CheckBox checkBoxGrafics4;
        private System.Windows.Forms.CheckBox checkBoxDetailTable4;
        private System.Windows.Forms.CheckBox checkBoxOptional4;
        private System.Windows.Forms.CheckBox checkBoxISOANSI4;
        private System.Windows.Forms.Label labelIndex5;
        private System.Windows.Forms.CheckBox checkBoxGrafics5;
        private System.Windows.Forms.CheckBox checkBoxDetailTable5;
        private System.Windows.Forms.CheckBox checkBoxOptional5;
        private System.Windows.Forms.CheckBox checkBoxISOANSI5;
        private System.Windows.Forms.Label labelIndex6;
        private System.Windows.Forms.CheckBox checkBoxGrafics6;
        private System.Windows.Forms.CheckBox checkBoxDetailTable6;
        private System.Windows.Forms.CheckBox checkBoxOptional6;
        private System.Windows.Forms.CheckBox checkBoxISOANSI6;
        private System.Windows.Forms.Label labelIndex7;
        private System.Windows.Forms.CheckBox checkBoxGrafics7;
        private System.Windows.Forms.CheckBox checkBoxDetailTable7;
        private System.Windows.Forms.CheckBox checkBoxOptional7;
        private System.Windows.Forms.CheckBox checkBoxISOANSI7;
        private System.Windows.Forms.Label labelIndex8;
        private System.Windows.Forms.CheckBox checkBoxGrafics8;
        private System.Windows.Forms.CheckBox checkBoxDetailTable8;
        private System.Windows.Forms.CheckBox checkBoxOptional8;
        private System.Windows.Forms.CheckBox checkBoxISOANSI8;
        private System.Windows.Forms.Label labelIndex9;
        private System.Windows.Forms.CheckBox checkBoxGrafics9;
        private System.Windows.Forms.CheckBox checkBoxDetailTable9;
        private System.Windows.Forms.CheckBox checkBoxOptional9;
        private System.Windows.Forms.CheckBox checkBoxISOANSI9;
        private System.Windows.Forms.Label labelIndex10;
        private System.Windows.Forms.CheckBox checkBoxGrafics10;
        private System.Windows.Forms.CheckBox checkBoxDetailTable10;
        private System.Windows.Forms.CheckBox checkBoxOptional10;
        private System.Windows.Forms.CheckBox checkBoxISOANSI10;
    }
}
