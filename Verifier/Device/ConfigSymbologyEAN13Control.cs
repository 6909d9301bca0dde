/*
 * Extends the EAN/UPC settings panel with a GS1 prefix checkbox and a panel of ten instore flag
 * rows numbered 20 to 29. Two properties convert these controls to plain values: the checkbox
 * becomes 1 or 0, and the rows become a ten-slot array indexed by row number minus 20. Each setter
 * also reapplies translated captions, so assigning a value refreshes the matching label text too.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Ixberel.IO.Localization;

namespace Verifier.Device
{
    internal class ConfigSymbologyEAN13Control : Verifier.Device.ConfigSymbologyEANUPCControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelInstore;
        protected System.Windows.Forms.CheckBox checkDetectGS1Prefixes;
        private System.Windows.Forms.Panel panelInstore;
        private Verifier.Device.InstoreFlagControl instoreFlagControl21;
        private Verifier.Device.InstoreFlagControl instoreFlagControl26;
        private Verifier.Device.InstoreFlagControl instoreFlagControl24;
        private System.Windows.Forms.Label labelInstoreTypeNone;
        private System.Windows.Forms.Label labelInstoreTypeForUPC;
        private Verifier.Device.InstoreFlagControl instoreFlagControl23;
        private Verifier.Device.InstoreFlagControl instoreFlagControl25;
        private System.Windows.Forms.Label labelInstoreTypeForEAN;
        private Verifier.Device.InstoreFlagControl instoreFlagControl22;
        private Verifier.Device.InstoreFlagControl instoreFlagControl29;
        private Verifier.Device.InstoreFlagControl instoreFlagControl20;
        private Verifier.Device.InstoreFlagControl instoreFlagControl28;
        private Verifier.Device.InstoreFlagControl instoreFlagControl27;


        [DefaultValue(AddOnType.None)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Value for Flag Add On")]
        [Category("Value")]
        [Browsable(true)]
        new public Int32 IsGS1PrefixesDetection
        {
            get
            {
                return checkDetectGS1Prefixes.Checked == true ? 1 : 0;
            }
            set
            {
                // Any value of 1 or more checks the box, while zero and negatives clear it, so a
                // stored 5 reads back as 1.
                checkDetectGS1Prefixes.Checked = value >= 1 ? true : false;

                checkDetectGS1Prefixes.Text = Localizator.Translate(
                    "ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN13Control.checkDetectGS1Prefixes",
                    "GS1 Prefixes detection");
            }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Value for Map of Instore-Controls")]
        [Category("Value")]
        [Browsable(true)]
        new public InstoreTypes[] InstoreFlags
        {
            get
            {
                // There is one slot per flag number, so the row numbered 23 fills slot 3; a slot
                // with no matching row keeps the enum's default value.
                InstoreTypes[] instoreTypes = new InstoreTypes[10];
                // The cast check skips the header labels that share the panel, so only flag rows
                // are read.
                for (int i = 0; i < panelInstore.Controls.Count; i++)
                    if (panelInstore.Controls[i] as InstoreFlagControl != null)
                    {
                        int number = (panelInstore.Controls[i] as InstoreFlagControl).Number;
                        instoreTypes[number - 20] = (panelInstore.Controls[i] as InstoreFlagControl).Instore;
                    }
                return instoreTypes;
            }
            set
            {
                // The array is read at the same number-minus-20 index, so it must hold at least
                // ten entries; for a shorter array, the rows with higher numbers index past its
                // end.
                InstoreTypes[] instoreTypes = value;
                for (int i = 0; i < panelInstore.Controls.Count; i++)
                    if (panelInstore.Controls[i] as InstoreFlagControl != null)
                    {
                        int number = (panelInstore.Controls[i] as InstoreFlagControl).Number;
                        (panelInstore.Controls[i] as InstoreFlagControl).Instore = instoreTypes[number - 20];
                    }

                // The captions are translated only after the row values are applied.
                labelInstore.Text = Localizator.Translate(
                    "ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN13Control.labelInstore",
                    "Instore:");
                labelInstoreTypeNone.Text = Localizator.Translate(
                    "ConfigSymbologiesDialog.panelControls.ConfigSymbologyEAN13Control.panelInstore.labelInstoreTypeNone",
                    "None");
            }
        }

        public ConfigSymbologyEAN13Control()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds nothing to the base synchronization; neither the GS1 checkbox nor the instore rows
        /// are copied here.
        /// </summary>
        public override void Synchronize(ConfigSymbologyControl control)
        {
            base.Synchronize(control);
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rows sit 16 pixels apart from y=15, and the even-numbered rows are silver. Layout of
        /// the tab control, page, panel and this control stays suspended until the end, so all the
        /// size and position changes apply in one pass. Moving the added controls to child index 0
        /// in order leaves the instore label frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInstore = new System.Windows.Forms.Label();
            this.checkDetectGS1Prefixes = new System.Windows.Forms.CheckBox();
            this.panelInstore = new System.Windows.Forms.Panel();
            this.instoreFlagControl21 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl26 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl24 = new Verifier.Device.InstoreFlagControl();
            this.labelInstoreTypeNone = new System.Windows.Forms.Label();
            this.labelInstoreTypeForUPC = new System.Windows.Forms.Label();
            this.instoreFlagControl23 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl25 = new Verifier.Device.InstoreFlagControl();
            this.labelInstoreTypeForEAN = new System.Windows.Forms.Label();
            this.instoreFlagControl22 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl29 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl20 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl28 = new Verifier.Device.InstoreFlagControl();
            this.instoreFlagControl27 = new Verifier.Device.InstoreFlagControl();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelInstore.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAll
            // 
            this.tabControlAll.Size = new System.Drawing.Size(403, 665);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.labelInstore);
            this.tabPageGeneral.Controls.Add(this.checkDetectGS1Prefixes);
            this.tabPageGeneral.Controls.Add(this.panelInstore);
            this.tabPageGeneral.Size = new System.Drawing.Size(395, 636);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkAddOn, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkBoxExpandTo12digit, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.panelInstore, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.checkDetectGS1Prefixes, 0);
            this.tabPageGeneral.Controls.SetChildIndex(this.labelInstore, 0);
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Size = new System.Drawing.Size(611, 21);
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(524, 24);
            this.labelCaption.Text = "";
            // 
            // labelInstore
            // 
            this.labelInstore.Location = new System.Drawing.Point(7, 62);
            this.labelInstore.Name = "labelInstore";
            this.labelInstore.Size = new System.Drawing.Size(295, 19);
            this.labelInstore.TabIndex = 55;
            this.labelInstore.Text = "Instore:";
            // 
            // checkDetectGS1Prefixes
            // 
            this.checkDetectGS1Prefixes.Location = new System.Drawing.Point(6, 35);
            this.checkDetectGS1Prefixes.Name = "checkDetectGS1Prefixes";
            this.checkDetectGS1Prefixes.Size = new System.Drawing.Size(289, 24);
            this.checkDetectGS1Prefixes.TabIndex = 56;
            this.checkDetectGS1Prefixes.Text = "GS1 Prefixes detection";
            this.checkDetectGS1Prefixes.UseVisualStyleBackColor = true;
            // 
            // panelInstore
            // 
            this.panelInstore.BackColor = System.Drawing.SystemColors.Control;
            this.panelInstore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInstore.Controls.Add(this.instoreFlagControl21);
            this.panelInstore.Controls.Add(this.instoreFlagControl26);
            this.panelInstore.Controls.Add(this.instoreFlagControl24);
            this.panelInstore.Controls.Add(this.labelInstoreTypeNone);
            this.panelInstore.Controls.Add(this.labelInstoreTypeForUPC);
            this.panelInstore.Controls.Add(this.instoreFlagControl23);
            this.panelInstore.Controls.Add(this.instoreFlagControl25);
            this.panelInstore.Controls.Add(this.labelInstoreTypeForEAN);
            this.panelInstore.Controls.Add(this.instoreFlagControl22);
            this.panelInstore.Controls.Add(this.instoreFlagControl29);
            this.panelInstore.Controls.Add(this.instoreFlagControl20);
            this.panelInstore.Controls.Add(this.instoreFlagControl28);
            this.panelInstore.Controls.Add(this.instoreFlagControl27);
            this.panelInstore.Location = new System.Drawing.Point(13, 89);
            this.panelInstore.Name = "panelInstore";
            this.panelInstore.Size = new System.Drawing.Size(173, 181);
            this.panelInstore.TabIndex = 54;
            // 
            // instoreFlagControl21
            // 
            this.instoreFlagControl21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl21.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl21.Location = new System.Drawing.Point(0, 31);
            this.instoreFlagControl21.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl21.Name = "instoreFlagControl21";
            this.instoreFlagControl21.Number = 21;
            this.instoreFlagControl21.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl21.TabIndex = 4;
            // 
            // instoreFlagControl26
            // 
            this.instoreFlagControl26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl26.BackColor = System.Drawing.Color.Silver;
            this.instoreFlagControl26.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl26.Location = new System.Drawing.Point(0, 111);
            this.instoreFlagControl26.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl26.Name = "instoreFlagControl26";
            this.instoreFlagControl26.Number = 26;
            this.instoreFlagControl26.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl26.TabIndex = 9;
            // 
            // instoreFlagControl24
            // 
            this.instoreFlagControl24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl24.BackColor = System.Drawing.Color.Silver;
            this.instoreFlagControl24.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl24.Location = new System.Drawing.Point(0, 79);
            this.instoreFlagControl24.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl24.Name = "instoreFlagControl24";
            this.instoreFlagControl24.Number = 24;
            this.instoreFlagControl24.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl24.TabIndex = 7;
            // 
            // labelInstoreTypeNone
            // 
            this.labelInstoreTypeNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstoreTypeNone.AutoSize = true;
            this.labelInstoreTypeNone.Location = new System.Drawing.Point(65, 0);
            this.labelInstoreTypeNone.Name = "labelInstoreTypeNone";
            this.labelInstoreTypeNone.Size = new System.Drawing.Size(41, 16);
            this.labelInstoreTypeNone.TabIndex = 0;
            this.labelInstoreTypeNone.Text = "None";
            // 
            // labelInstoreTypeForUPC
            // 
            this.labelInstoreTypeForUPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstoreTypeForUPC.AutoSize = true;
            this.labelInstoreTypeForUPC.Location = new System.Drawing.Point(104, 0);
            this.labelInstoreTypeForUPC.Name = "labelInstoreTypeForUPC";
            this.labelInstoreTypeForUPC.Size = new System.Drawing.Size(36, 16);
            this.labelInstoreTypeForUPC.TabIndex = 1;
            this.labelInstoreTypeForUPC.Text = "UPC";
            // 
            // instoreFlagControl23
            // 
            this.instoreFlagControl23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl23.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl23.Location = new System.Drawing.Point(0, 63);
            this.instoreFlagControl23.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl23.Name = "instoreFlagControl23";
            this.instoreFlagControl23.Number = 23;
            this.instoreFlagControl23.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl23.TabIndex = 6;
            // 
            // instoreFlagControl25
            // 
            this.instoreFlagControl25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl25.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl25.Location = new System.Drawing.Point(0, 95);
            this.instoreFlagControl25.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl25.Name = "instoreFlagControl25";
            this.instoreFlagControl25.Number = 25;
            this.instoreFlagControl25.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl25.TabIndex = 8;
            // 
            // labelInstoreTypeForEAN
            // 
            this.labelInstoreTypeForEAN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstoreTypeForEAN.AutoSize = true;
            this.labelInstoreTypeForEAN.Location = new System.Drawing.Point(139, 0);
            this.labelInstoreTypeForEAN.Name = "labelInstoreTypeForEAN";
            this.labelInstoreTypeForEAN.Size = new System.Drawing.Size(36, 16);
            this.labelInstoreTypeForEAN.TabIndex = 2;
            this.labelInstoreTypeForEAN.Text = "EAN";
            // 
            // instoreFlagControl22
            // 
            this.instoreFlagControl22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl22.BackColor = System.Drawing.Color.Silver;
            this.instoreFlagControl22.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl22.Location = new System.Drawing.Point(0, 47);
            this.instoreFlagControl22.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl22.Name = "instoreFlagControl22";
            this.instoreFlagControl22.Number = 22;
            this.instoreFlagControl22.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl22.TabIndex = 5;
            // 
            // instoreFlagControl29
            // 
            this.instoreFlagControl29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl29.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl29.Location = new System.Drawing.Point(0, 159);
            this.instoreFlagControl29.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl29.Name = "instoreFlagControl29";
            this.instoreFlagControl29.Number = 29;
            this.instoreFlagControl29.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl29.TabIndex = 12;
            // 
            // instoreFlagControl20
            // 
            this.instoreFlagControl20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl20.BackColor = System.Drawing.Color.Silver;
            this.instoreFlagControl20.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl20.Location = new System.Drawing.Point(0, 15);
            this.instoreFlagControl20.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl20.Name = "instoreFlagControl20";
            this.instoreFlagControl20.Number = 20;
            this.instoreFlagControl20.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl20.TabIndex = 3;
            // 
            // instoreFlagControl28
            // 
            this.instoreFlagControl28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl28.BackColor = System.Drawing.Color.Silver;
            this.instoreFlagControl28.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl28.Location = new System.Drawing.Point(0, 143);
            this.instoreFlagControl28.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl28.Name = "instoreFlagControl28";
            this.instoreFlagControl28.Number = 28;
            this.instoreFlagControl28.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl28.TabIndex = 11;
            // 
            // instoreFlagControl27
            // 
            this.instoreFlagControl27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.instoreFlagControl27.Instore = Verifier.Device.InstoreTypes.None;
            this.instoreFlagControl27.Location = new System.Drawing.Point(0, 127);
            this.instoreFlagControl27.Margin = new System.Windows.Forms.Padding(0);
            this.instoreFlagControl27.Name = "instoreFlagControl27";
            this.instoreFlagControl27.Number = 27;
            this.instoreFlagControl27.Size = new System.Drawing.Size(169, 16);
            this.instoreFlagControl27.TabIndex = 10;
            // 
            // ConfigSymbologyEAN13Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigSymbologyEAN13Control";
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panelInstore.ResumeLayout(false);
            this.panelInstore.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
