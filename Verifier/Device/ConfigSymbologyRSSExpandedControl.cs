/*
 * Provides the editor for the RSS Expanded symbology settings, adding a "Check date limit" switch
 * and five from/to spinner pairs for production, due, packaging, best-before and expiration dates
 * to the General tab inherited from ConfigSymbologyGS1ModuleSizeControl. Each pair is exposed as
 * int properties that read and write the spinners directly, so the spinners themselves hold the
 * state. Any spinner change or checkbox toggle passes this control to the hosting
 * ConfigSymbologiesDialog's Synchronize. The overridden Synchronize copies the same eleven values
 * back from a peer control of this type or of the EAN128, RSS Expanded Stacked or GS1 Datamatrix
 * ECC200 editors. Captions are replaced with localized text when the control loads.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;
namespace Verifier.Device
{
    /// <summary>
    /// Represents the configuration control of the RSS Expanded symbology.
    /// </summary>
    internal class ConfigSymbologyRSSExpandedControl : ConfigSymbologyGS1ModuleSizeControl
    {
        /// <summary>
        /// Designer container disposed in Dispose; InitializeComponent here does not assign it, so
        /// it stays null unless set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Spinner and label fields come in five groups (expiration, best before, packaging, due,
        /// production), each with a From spinner, a To spinner, their two labels and a heading
        /// label.
        /// </summary>
        private NumericUpDown numericUpDownExpirationDateTo;
        private Label labelExpirationDateTo;
        private NumericUpDown numericUpDownExpirationDateFrom;
        private Label labelExpirationDateFrom;
        private Label labelExpirationDate;
        private NumericUpDown numericUpDownBestBeforeDateTo;
        private Label labelBestBeforeDateTo;
        private NumericUpDown numericUpDownBestBeforeDateFrom;
        private Label labelBestBeforeDateFrom;
        private Label labelBestBeforeDate;
        private NumericUpDown numericUpDownPackagingDateTo;
        private Label labelPackagingDateTo;
        private NumericUpDown numericUpDownPackagingDateFrom;
        private Label labelPackagingDateFrom;
        private Label labelPackagingDate;
        private NumericUpDown numericUpDownDueDateTo;
        private Label labelDueDateTo;
        private NumericUpDown numericUpDownDueDateFrom;
        private Label labelDueDateFrom;
        private Label labelDueDate;
        private NumericUpDown numericUpDownProductionDateTo;
        private Label labelProductionDateTo;
        private NumericUpDown numericUpDownProductionDateFrom;
        private Label labelProductionDateFrom;
        private Label labelProductionDate;
        /// <summary>
        /// Master switch: its state is the CheckDateLimit property and it enables or disables all
        /// ten spinners.
        /// </summary>
        private CheckBox checkDateLimit;

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose and only if one exists;
            // the base call then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates 10 spinners, 15 labels and the checkbox, adds them to the base tabPageGeneral,
        /// brings each to the front with SetChildIndex 0 and hides labelNoProperties. The
        /// production-from and packaging-from spinners get the range -9999 to 0; the other eight
        /// keep the default minimum of 0 with a maximum of 9999. Every spinner shares
        /// numericUpDownDateLimit_ValueChanged and numericUpDownDateLimit_Validating. The checkbox
        /// is set to Checked before its CheckedChanged handler is attached, so that initial state
        /// does not run the handler.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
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
            this.tabControlAll.Size = new System.Drawing.Size(405, 665);
            // 
            // tabPageGeneral
            // 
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
            // numericUpDownExpirationDateTo
            // 
            this.numericUpDownExpirationDateTo.Location = new System.Drawing.Point(222, 268);
            this.numericUpDownExpirationDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExpirationDateTo.Name = "numericUpDownExpirationDateTo";
            this.numericUpDownExpirationDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownExpirationDateTo.TabIndex = 129;
            this.numericUpDownExpirationDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownExpirationDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelExpirationDateTo
            // 
            this.labelExpirationDateTo.Location = new System.Drawing.Point(165, 269);
            this.labelExpirationDateTo.Name = "labelExpirationDateTo";
            this.labelExpirationDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelExpirationDateTo.TabIndex = 128;
            this.labelExpirationDateTo.Text = "to";
            this.labelExpirationDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownExpirationDateFrom
            // 
            this.numericUpDownExpirationDateFrom.Location = new System.Drawing.Point(74, 268);
            this.numericUpDownExpirationDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExpirationDateFrom.Name = "numericUpDownExpirationDateFrom";
            this.numericUpDownExpirationDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownExpirationDateFrom.TabIndex = 127;
            this.numericUpDownExpirationDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownExpirationDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelExpirationDateFrom
            // 
            this.labelExpirationDateFrom.Location = new System.Drawing.Point(20, 270);
            this.labelExpirationDateFrom.Name = "labelExpirationDateFrom";
            this.labelExpirationDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelExpirationDateFrom.TabIndex = 126;
            this.labelExpirationDateFrom.Text = "from";
            this.labelExpirationDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelExpirationDate
            // 
            this.labelExpirationDate.Location = new System.Drawing.Point(13, 242);
            this.labelExpirationDate.Name = "labelExpirationDate";
            this.labelExpirationDate.Size = new System.Drawing.Size(355, 21);
            this.labelExpirationDate.TabIndex = 125;
            this.labelExpirationDate.Text = "Expiration date";
            // 
            // numericUpDownBestBeforeDateTo
            // 
            this.numericUpDownBestBeforeDateTo.Location = new System.Drawing.Point(222, 217);
            this.numericUpDownBestBeforeDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownBestBeforeDateTo.Name = "numericUpDownBestBeforeDateTo";
            this.numericUpDownBestBeforeDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBestBeforeDateTo.TabIndex = 124;
            this.numericUpDownBestBeforeDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownBestBeforeDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelBestBeforeDateTo
            // 
            this.labelBestBeforeDateTo.Location = new System.Drawing.Point(165, 217);
            this.labelBestBeforeDateTo.Name = "labelBestBeforeDateTo";
            this.labelBestBeforeDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelBestBeforeDateTo.TabIndex = 123;
            this.labelBestBeforeDateTo.Text = "to";
            this.labelBestBeforeDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownBestBeforeDateFrom
            // 
            this.numericUpDownBestBeforeDateFrom.Location = new System.Drawing.Point(74, 217);
            this.numericUpDownBestBeforeDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownBestBeforeDateFrom.Name = "numericUpDownBestBeforeDateFrom";
            this.numericUpDownBestBeforeDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownBestBeforeDateFrom.TabIndex = 122;
            this.numericUpDownBestBeforeDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownBestBeforeDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelBestBeforeDateFrom
            // 
            this.labelBestBeforeDateFrom.Location = new System.Drawing.Point(20, 219);
            this.labelBestBeforeDateFrom.Name = "labelBestBeforeDateFrom";
            this.labelBestBeforeDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelBestBeforeDateFrom.TabIndex = 121;
            this.labelBestBeforeDateFrom.Text = "from";
            this.labelBestBeforeDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelBestBeforeDate
            // 
            this.labelBestBeforeDate.Location = new System.Drawing.Point(13, 195);
            this.labelBestBeforeDate.Name = "labelBestBeforeDate";
            this.labelBestBeforeDate.Size = new System.Drawing.Size(355, 21);
            this.labelBestBeforeDate.TabIndex = 120;
            this.labelBestBeforeDate.Text = "Best before date";
            // 
            // numericUpDownPackagingDateTo
            // 
            this.numericUpDownPackagingDateTo.Location = new System.Drawing.Point(222, 168);
            this.numericUpDownPackagingDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownPackagingDateTo.Name = "numericUpDownPackagingDateTo";
            this.numericUpDownPackagingDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownPackagingDateTo.TabIndex = 119;
            this.numericUpDownPackagingDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownPackagingDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelPackagingDateTo
            // 
            this.labelPackagingDateTo.Location = new System.Drawing.Point(165, 170);
            this.labelPackagingDateTo.Name = "labelPackagingDateTo";
            this.labelPackagingDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelPackagingDateTo.TabIndex = 118;
            this.labelPackagingDateTo.Text = "to";
            this.labelPackagingDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownPackagingDateFrom
            // 
            this.numericUpDownPackagingDateFrom.Location = new System.Drawing.Point(74, 170);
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
            this.numericUpDownPackagingDateFrom.TabIndex = 117;
            this.numericUpDownPackagingDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownPackagingDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelPackagingDateFrom
            // 
            this.labelPackagingDateFrom.Location = new System.Drawing.Point(20, 170);
            this.labelPackagingDateFrom.Name = "labelPackagingDateFrom";
            this.labelPackagingDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelPackagingDateFrom.TabIndex = 116;
            this.labelPackagingDateFrom.Text = "from";
            this.labelPackagingDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPackagingDate
            // 
            this.labelPackagingDate.Location = new System.Drawing.Point(13, 144);
            this.labelPackagingDate.Name = "labelPackagingDate";
            this.labelPackagingDate.Size = new System.Drawing.Size(355, 21);
            this.labelPackagingDate.TabIndex = 115;
            this.labelPackagingDate.Text = "Packaging date";
            // 
            // numericUpDownDueDateTo
            // 
            this.numericUpDownDueDateTo.Location = new System.Drawing.Point(222, 117);
            this.numericUpDownDueDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDueDateTo.Name = "numericUpDownDueDateTo";
            this.numericUpDownDueDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownDueDateTo.TabIndex = 114;
            this.numericUpDownDueDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownDueDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelDueDateTo
            // 
            this.labelDueDateTo.Location = new System.Drawing.Point(165, 119);
            this.labelDueDateTo.Name = "labelDueDateTo";
            this.labelDueDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelDueDateTo.TabIndex = 113;
            this.labelDueDateTo.Text = "to";
            this.labelDueDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownDueDateFrom
            // 
            this.numericUpDownDueDateFrom.Location = new System.Drawing.Point(74, 118);
            this.numericUpDownDueDateFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDueDateFrom.Name = "numericUpDownDueDateFrom";
            this.numericUpDownDueDateFrom.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownDueDateFrom.TabIndex = 112;
            this.numericUpDownDueDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownDueDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelDueDateFrom
            // 
            this.labelDueDateFrom.Location = new System.Drawing.Point(20, 120);
            this.labelDueDateFrom.Name = "labelDueDateFrom";
            this.labelDueDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelDueDateFrom.TabIndex = 111;
            this.labelDueDateFrom.Text = "from";
            this.labelDueDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDueDate
            // 
            this.labelDueDate.Location = new System.Drawing.Point(13, 94);
            this.labelDueDate.Name = "labelDueDate";
            this.labelDueDate.Size = new System.Drawing.Size(355, 21);
            this.labelDueDate.TabIndex = 110;
            this.labelDueDate.Text = "Due date for amount on payment slip";
            // 
            // numericUpDownProductionDateTo
            // 
            this.numericUpDownProductionDateTo.Location = new System.Drawing.Point(222, 65);
            this.numericUpDownProductionDateTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownProductionDateTo.Name = "numericUpDownProductionDateTo";
            this.numericUpDownProductionDateTo.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownProductionDateTo.TabIndex = 109;
            this.numericUpDownProductionDateTo.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownProductionDateTo.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelProductionDateTo
            // 
            this.labelProductionDateTo.Location = new System.Drawing.Point(165, 68);
            this.labelProductionDateTo.Name = "labelProductionDateTo";
            this.labelProductionDateTo.Size = new System.Drawing.Size(42, 21);
            this.labelProductionDateTo.TabIndex = 108;
            this.labelProductionDateTo.Text = "to";
            this.labelProductionDateTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownProductionDateFrom
            // 
            this.numericUpDownProductionDateFrom.Location = new System.Drawing.Point(74, 66);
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
            this.numericUpDownProductionDateFrom.TabIndex = 107;
            this.numericUpDownProductionDateFrom.ValueChanged += new System.EventHandler(this.numericUpDownDateLimit_ValueChanged);
            this.numericUpDownProductionDateFrom.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDateLimit_Validating);
            // 
            // labelProductionDateFrom
            // 
            this.labelProductionDateFrom.Location = new System.Drawing.Point(20, 67);
            this.labelProductionDateFrom.Name = "labelProductionDateFrom";
            this.labelProductionDateFrom.Size = new System.Drawing.Size(42, 21);
            this.labelProductionDateFrom.TabIndex = 106;
            this.labelProductionDateFrom.Text = "from";
            this.labelProductionDateFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelProductionDate
            // 
            this.labelProductionDate.Location = new System.Drawing.Point(13, 43);
            this.labelProductionDate.Name = "labelProductionDate";
            this.labelProductionDate.Size = new System.Drawing.Size(355, 21);
            this.labelProductionDate.TabIndex = 105;
            this.labelProductionDate.Text = "Production date";
            // 
            // checkDateLimit
            // 
            this.checkDateLimit.Checked = true;
            this.checkDateLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDateLimit.Location = new System.Drawing.Point(6, 14);
            this.checkDateLimit.Name = "checkDateLimit";
            this.checkDateLimit.Size = new System.Drawing.Size(362, 21);
            this.checkDateLimit.TabIndex = 104;
            this.checkDateLimit.Text = "Check date limit";
            this.checkDateLimit.UseVisualStyleBackColor = true;
            this.checkDateLimit.CheckedChanged += new System.EventHandler(this.checkDateLimit_CheckedChanged);
            // 
            // ConfigSymbologyRSSExpandedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyRSSExpandedControl";
            this.Load += new System.EventHandler(this.ConfigSymbologyRSSExpandedControl_Load);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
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

        /// <summary>
        /// Gets or sets the value, indicating whether to check the date limit.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Check Date Limit")]
        public int CheckDateLimit
        {
            // Encodes the checkbox as an int so it can be compared and copied like the date
            // limits.
            get
            {
                // Checked gives 1, unchecked gives 0.
                return checkDateLimit.Checked ? 1 : 0;
            }
            set
            {
                // Only exactly 1 checks the box; any other value, such as 2 or -1, unchecks it. A
                // real change raises checkDateLimit_CheckedChanged.
                checkDateLimit.Checked = (value == 1);
            }
        }

        /// <summary>
        /// Gets or sets a minimum value of production date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Production Date From")]
        public int ProductionDateFrom
        {
            get
            {
                // The decimal spinner value is cast to int, which drops any fraction; this spinner
                // allows -9999 to 0.
                return (int)numericUpDownProductionDateFrom.Value;
            }
            set
            {
                // NumericUpDown rejects values outside its range with ArgumentOutOfRangeException,
                // so the value must lie between -9999 and 0; a positive value such as 5 throws.
                numericUpDownProductionDateFrom.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum value of production date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Production Date To")]
        public int ProductionDateTo
        {
            get
            {
                // Range is 0 to 9999.
                return (int)numericUpDownProductionDateTo.Value;
            }
            set
            {
                // Must be 0 to 9999, or the spinner throws ArgumentOutOfRangeException.
                numericUpDownProductionDateTo.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a minimum value of due date for amount of payment slip.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Due Date From")]
        public int DueDateFrom
        {
            get
            {
                // Range is 0 to 9999; Validating keeps this at or below DueDateTo when the user
                // leaves either spinner.
                return (int)numericUpDownDueDateFrom.Value;
            }
            set
            {
                // Setting in code does not raise Validating, so a From above To set here is not
                // corrected by this control.
                numericUpDownDueDateFrom.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum value of due date for amount of payment slip.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Due Date To")]
        public int DueDateTo
        {
            get
            {
                // Read directly from the spinner, which holds the value.
                return (int)numericUpDownDueDateTo.Value;
            }
            set
            {
                // Must be 0 to 9999; a change raises ValueChanged and with it a dialog
                // synchronization.
                numericUpDownDueDateTo.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a minimum value of packaging date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Packaging Date From")]
        public int PackagingDateFrom
        {
            get
            {
                // Range is -9999 to 0, the same as ProductionDateFrom.
                return (int)numericUpDownPackagingDateFrom.Value;
            }
            set
            {
                // Must be -9999 to 0, or the spinner throws ArgumentOutOfRangeException.
                numericUpDownPackagingDateFrom.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum value of packaging date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Packaging Date To")]
        public int PackagingDateTo
        {
            get
            {
                // Range is 0 to 9999.
                return (int)numericUpDownPackagingDateTo.Value;
            }
            set
            {
                // Must be 0 to 9999.
                numericUpDownPackagingDateTo.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a minimum value of best before date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Best Before Date From")]
        public int BestBeforeDateFrom
        {
            get
            {
                // Range is 0 to 9999; Validating keeps this at or below BestBeforeDateTo.
                return (int)numericUpDownBestBeforeDateFrom.Value;
            }
            set
            {
                // Must be 0 to 9999.
                numericUpDownBestBeforeDateFrom.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum value of best before date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Best Before Date To")]
        public int BestBeforeDateTo
        {
            get
            {
                // Read directly from the spinner.
                return (int)numericUpDownBestBeforeDateTo.Value;
            }
            set
            {
                // Must be 0 to 9999.
                numericUpDownBestBeforeDateTo.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a minimum value of expiration date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Expiration Date From")]
        public int ExpirationDateFrom
        {
            get
            {
                // Range is 0 to 9999; Validating keeps this at or below ExpirationDateTo.
                return (int)numericUpDownExpirationDateFrom.Value;
            }
            set
            {
                // Must be 0 to 9999.
                numericUpDownExpirationDateFrom.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a maximum	 value of expiration date.
        /// </summary>
        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Expiration Date To")]
        public int ExpirationDateTo
        {
            get
            {
                // Read directly from the spinner.
                return (int)numericUpDownExpirationDateTo.Value;
            }
            set
            {
                // Must be 0 to 9999; the setters are also what Synchronize uses to copy values
                // from peer controls.
                numericUpDownExpirationDateTo.Value = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigSymbologyRSSExpandedControl"/> class.
        /// </summary>
        public ConfigSymbologyRSSExpandedControl()
        {
            // Builds the child controls on top of those the base constructor has already created,
            // since InitializeComponent resizes and fills the inherited tabControlAll and
            // tabPageGeneral.
            InitializeComponent();
        }

        private void ConfigSymbologyRSSExpandedControl_Load(object sender, EventArgs e)
        {
            // Each caption is looked up by key, with the English text as fallback; these defaults
            // replace the Text values set in InitializeComponent.
            string defaultString = "Expired date (AI 17)";
            labelExpirationDate.Text = Localizator.Translate("SymbolResult.Text.ExpirationDate", defaultString);

            defaultString = "Production date (AI 11)";
            labelProductionDate.Text = Localizator.Translate("SymbolResult.Text.ProductionDate", defaultString);

            defaultString = "Due date for amount on payment slip (AI 12)";
            labelDueDate.Text = Localizator.Translate("SymbolResult.Text.DueDate", defaultString);

            defaultString = "Packaging date (AI 13)";
            labelPackagingDate.Text = Localizator.Translate("SymbolResult.Text.PackagingDate", defaultString);

            defaultString = "Best before date (AI 15)";
            labelBestBeforeDate.Text = Localizator.Translate("SymbolResult.Text.BestBeforeDate", defaultString);

            defaultString = "Check date limit";
            checkDateLimit.Text = Localizator.Translate("SymbolResult.Text.CheckDateLimit", defaultString);

            // One "to" key and one "from" key are shared by all five groups.
            defaultString = "to";
            labelProductionDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", defaultString);
            labelDueDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", defaultString);
            labelPackagingDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", defaultString);
            labelBestBeforeDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", defaultString);
            labelExpirationDateTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo", defaultString);

            defaultString = "from";
            labelProductionDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", defaultString);
            labelDueDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", defaultString);
            labelPackagingDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", defaultString);
            labelBestBeforeDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", defaultString);
            labelExpirationDateFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom", defaultString);
        }

        /// <summary>
        /// Enables or disables the ten spinners together, then asks the dialog to bring its other
        /// editors in line with the new state.
        /// </summary>
        private void checkDateLimit_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownProductionDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownProductionDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownDueDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownDueDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownPackagingDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownPackagingDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownBestBeforeDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownBestBeforeDateTo.Enabled = checkDateLimit.Checked;
            numericUpDownExpirationDateFrom.Enabled = checkDateLimit.Checked;
            numericUpDownExpirationDateTo.Enabled = checkDateLimit.Checked;
            // Synchronization happens only when the control sits on a ConfigSymbologiesDialog; the
            // is test is also false when ParentForm is null.
            if ((this.ParentForm != null) && (this.ParentForm is ConfigSymbologiesDialog))
            {
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
            }
        }

        /// <summary>
        /// Shared by all ten spinners and run when focus leaves one. For the due, best-before and
        /// expiration pairs, if From exceeds To, the spinner being left is moved onto its partner.
        /// Example: DueDateFrom 30 and DueDateTo 20; leaving From sets From to 20, while leaving To
        /// sets To to 30. Production and packaging pairs are not compared here, and e.Cancel is
        /// never set, so focus always moves on.
        /// </summary>
        private void numericUpDownDateLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each pair is checked whichever spinner raised the event, but only the pair
            // containing the sender is changed.
            if (numericUpDownDueDateFrom.Value > numericUpDownDueDateTo.Value)
            {
                if (sender == numericUpDownDueDateFrom)
                    numericUpDownDueDateFrom.Value = numericUpDownDueDateTo.Value;
                if (sender == numericUpDownDueDateTo)
                    numericUpDownDueDateTo.Value = numericUpDownDueDateFrom.Value;
            }

            if (numericUpDownBestBeforeDateFrom.Value > numericUpDownBestBeforeDateTo.Value)
            {
                if (sender == numericUpDownBestBeforeDateFrom)
                    numericUpDownBestBeforeDateFrom.Value = numericUpDownBestBeforeDateTo.Value;
                if (sender == numericUpDownBestBeforeDateTo)
                    numericUpDownBestBeforeDateTo.Value = numericUpDownBestBeforeDateFrom.Value;
            }

            if (numericUpDownExpirationDateFrom.Value > numericUpDownExpirationDateTo.Value)
            {
                if (sender == numericUpDownExpirationDateFrom)
                    numericUpDownExpirationDateFrom.Value = numericUpDownExpirationDateTo.Value;
                if (sender == numericUpDownExpirationDateTo)
                    numericUpDownExpirationDateTo.Value = numericUpDownExpirationDateFrom.Value;
            }
        }

        /// <summary>
        /// Shared by all ten spinners: every value change, whether typed or set in code, asks the
        /// hosting dialog to resynchronize.
        /// </summary>
        private void numericUpDownDateLimit_ValueChanged(object sender, EventArgs e)
        {
            if ((this.ParentForm != null) && (this.ParentForm is ConfigSymbologiesDialog))
            {
                (this.ParentForm as ConfigSymbologiesDialog).Synchronize(this);
            }
        }

        /// <inheritdoc/>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            // The base class handles the inherited settings first; the date fields follow.
            base.Synchronize(control);
            // Nothing is copied when the control is told about itself.
            if (control != this)
            {
                // The four type checks are separate ifs, each copying the same eleven properties
                // from a control that exposes them.
                if (control is ConfigSymbologyRSSExpandedControl)
                {
                    ConfigSymbologyRSSExpandedControl ctl = control as ConfigSymbologyRSSExpandedControl;

                    // Each value is written only when it differs. A write raises CheckedChanged or
                    // ValueChanged, which hands this control to the dialog's Synchronize in turn.
                    // Copying a value outside this control's spinner range throws.
                    if (this.CheckDateLimit != ctl.CheckDateLimit)
                        this.CheckDateLimit = ctl.CheckDateLimit;
                    if (this.ProductionDateFrom != ctl.ProductionDateFrom)
                        this.ProductionDateFrom = ctl.ProductionDateFrom;
                    if (this.ProductionDateTo != ctl.ProductionDateTo)
                        this.ProductionDateTo = ctl.ProductionDateTo;
                    if (this.DueDateFrom != ctl.DueDateFrom)
                        this.DueDateFrom = ctl.DueDateFrom;
                    if (this.DueDateTo != ctl.DueDateTo)
                        this.DueDateTo = ctl.DueDateTo;
                    if (this.PackagingDateFrom != ctl.PackagingDateFrom)
                        this.PackagingDateFrom = ctl.PackagingDateFrom;
                    if (this.PackagingDateTo != ctl.PackagingDateTo)
                        this.PackagingDateTo = ctl.PackagingDateTo;
                    if (this.BestBeforeDateFrom != ctl.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = ctl.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != ctl.BestBeforeDateTo)
                        this.BestBeforeDateTo = ctl.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != ctl.ExpirationDateFrom)
                        this.ExpirationDateFrom = ctl.ExpirationDateFrom;
                    if (this.ExpirationDateTo != ctl.ExpirationDateTo)
                        this.ExpirationDateTo = ctl.ExpirationDateTo;

                }
                // EAN128 settings share the same date-limit properties, so values are copied from
                // it the same way.
                if (control is ConfigSymbologyEAN128Control)
                {
                    ConfigSymbologyEAN128Control ctl = control as ConfigSymbologyEAN128Control;

                    if (this.CheckDateLimit != ctl.CheckDateLimit)
                        this.CheckDateLimit = ctl.CheckDateLimit;
                    if (this.ProductionDateFrom != ctl.ProductionDateFrom)
                        this.ProductionDateFrom = ctl.ProductionDateFrom;
                    if (this.ProductionDateTo != ctl.ProductionDateTo)
                        this.ProductionDateTo = ctl.ProductionDateTo;
                    if (this.DueDateFrom != ctl.DueDateFrom)
                        this.DueDateFrom = ctl.DueDateFrom;
                    if (this.DueDateTo != ctl.DueDateTo)
                        this.DueDateTo = ctl.DueDateTo;
                    if (this.PackagingDateFrom != ctl.PackagingDateFrom)
                        this.PackagingDateFrom = ctl.PackagingDateFrom;
                    if (this.PackagingDateTo != ctl.PackagingDateTo)
                        this.PackagingDateTo = ctl.PackagingDateTo;
                    if (this.BestBeforeDateFrom != ctl.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = ctl.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != ctl.BestBeforeDateTo)
                        this.BestBeforeDateTo = ctl.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != ctl.ExpirationDateFrom)
                        this.ExpirationDateFrom = ctl.ExpirationDateFrom;
                    if (this.ExpirationDateTo != ctl.ExpirationDateTo)
                        this.ExpirationDateTo = ctl.ExpirationDateTo;

                }
                // RSS Expanded Stacked settings are copied the same way.
                if (control is ConfigSymbologyRSSExpandedStackedControl)
                {
                    ConfigSymbologyRSSExpandedStackedControl ctl = control as ConfigSymbologyRSSExpandedStackedControl;

                    if (this.CheckDateLimit != ctl.CheckDateLimit)
                        this.CheckDateLimit = ctl.CheckDateLimit;
                    if (this.ProductionDateFrom != ctl.ProductionDateFrom)
                        this.ProductionDateFrom = ctl.ProductionDateFrom;
                    if (this.ProductionDateTo != ctl.ProductionDateTo)
                        this.ProductionDateTo = ctl.ProductionDateTo;
                    if (this.DueDateFrom != ctl.DueDateFrom)
                        this.DueDateFrom = ctl.DueDateFrom;
                    if (this.DueDateTo != ctl.DueDateTo)
                        this.DueDateTo = ctl.DueDateTo;
                    if (this.PackagingDateFrom != ctl.PackagingDateFrom)
                        this.PackagingDateFrom = ctl.PackagingDateFrom;
                    if (this.PackagingDateTo != ctl.PackagingDateTo)
                        this.PackagingDateTo = ctl.PackagingDateTo;
                    if (this.BestBeforeDateFrom != ctl.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = ctl.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != ctl.BestBeforeDateTo)
                        this.BestBeforeDateTo = ctl.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != ctl.ExpirationDateFrom)
                        this.ExpirationDateFrom = ctl.ExpirationDateFrom;
                    if (this.ExpirationDateTo != ctl.ExpirationDateTo)
                        this.ExpirationDateTo = ctl.ExpirationDateTo;

                }
                // GS1 Datamatrix ECC200 settings are copied the same way; other control types only
                // get the base synchronization.
                if (control is ConfigSymbologyGS1DatamatrixECC200Control)
                {
                    ConfigSymbologyGS1DatamatrixECC200Control ctl = control as ConfigSymbologyGS1DatamatrixECC200Control;

                    if (this.CheckDateLimit != ctl.CheckDateLimit)
                        this.CheckDateLimit = ctl.CheckDateLimit;
                    if (this.ProductionDateFrom != ctl.ProductionDateFrom)
                        this.ProductionDateFrom = ctl.ProductionDateFrom;
                    if (this.ProductionDateTo != ctl.ProductionDateTo)
                        this.ProductionDateTo = ctl.ProductionDateTo;
                    if (this.DueDateFrom != ctl.DueDateFrom)
                        this.DueDateFrom = ctl.DueDateFrom;
                    if (this.DueDateTo != ctl.DueDateTo)
                        this.DueDateTo = ctl.DueDateTo;
                    if (this.PackagingDateFrom != ctl.PackagingDateFrom)
                        this.PackagingDateFrom = ctl.PackagingDateFrom;
                    if (this.PackagingDateTo != ctl.PackagingDateTo)
                        this.PackagingDateTo = ctl.PackagingDateTo;
                    if (this.BestBeforeDateFrom != ctl.BestBeforeDateFrom)
                        this.BestBeforeDateFrom = ctl.BestBeforeDateFrom;
                    if (this.BestBeforeDateTo != ctl.BestBeforeDateTo)
                        this.BestBeforeDateTo = ctl.BestBeforeDateTo;
                    if (this.ExpirationDateFrom != ctl.ExpirationDateFrom)
                        this.ExpirationDateFrom = ctl.ExpirationDateFrom;
                    if (this.ExpirationDateTo != ctl.ExpirationDateTo)
                        this.ExpirationDateTo = ctl.ExpirationDateTo;

                }
            }
        } // Synchronize
    } // ConfigSymbologyRSSExpandedControl
} // Verifier.Device
