/*
 * A Windows Forms control that extends ConfigSymbologyDefaultCodeControl with a group of three
 * radio buttons for choosing a module-size range, shown as ModuleSize. The constructor builds the
 * group and places it inside the base's panelOldConfigure, suspending the base containers' layout
 * while it does so. Reload translates the texts and then decides which base panel, if any, becomes
 * visible.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Ixberel.IO.Localization;


namespace Verifier.Device
{
	/// <summary>
	/// Configuration control for GS1 symbologies with a selectable range of the module size
	/// </summary>
	class ConfigSymbologyGS1ModuleSizeControl : ConfigSymbologyDefaultCodeControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Protected and hosted in panelOldConfigure; Set2DLabel sets its caption, which Reload
		/// also copies to the module size tab.
		/// </summary>
		protected System.Windows.Forms.GroupBox groupZModule;
		private System.Windows.Forms.RadioButton radioAllSizes;
		private System.Windows.Forms.RadioButton radioInternalUse;
		private System.Windows.Forms.RadioButton radioGeneralDistribution;
		private System.Windows.Forms.Label labelAllSizes;
		private System.Windows.Forms.Label labelInternalUse;
		private System.Windows.Forms.Label labelGeneralDistribution;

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupZModule = new System.Windows.Forms.GroupBox();
			this.radioAllSizes = new System.Windows.Forms.RadioButton();
			this.radioInternalUse = new System.Windows.Forms.RadioButton();
			this.radioGeneralDistribution = new System.Windows.Forms.RadioButton();
			this.labelAllSizes = new System.Windows.Forms.Label();
			this.labelInternalUse = new System.Windows.Forms.Label();
			this.labelGeneralDistribution = new System.Windows.Forms.Label();
			this.tabControlAll.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageModulesize.SuspendLayout();
			this.panelNormConfig.SuspendLayout();
			this.panelOldConfigure.SuspendLayout();
			this.groupZModule.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Text = "General Settings";
			// 
			// panelOldConfigure
			// 
			this.panelOldConfigure.Controls.Add(this.groupZModule);
			// 
			// groupZModule
			// 
			this.groupZModule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
																			| System.Windows.Forms.AnchorStyles.Right));
			this.groupZModule.Controls.Add(this.radioAllSizes);
			this.groupZModule.Controls.Add(this.radioInternalUse);
			this.groupZModule.Controls.Add(this.radioGeneralDistribution);
			this.groupZModule.Controls.Add(this.labelAllSizes);
			this.groupZModule.Controls.Add(this.labelInternalUse);
			this.groupZModule.Controls.Add(this.labelGeneralDistribution);
			this.groupZModule.Location = new System.Drawing.Point(8, 12);
			this.groupZModule.Name = "groupZModule";
			this.groupZModule.Size = new System.Drawing.Size(352, 109);
			this.groupZModule.TabIndex = 2;
			this.groupZModule.TabStop = false;
			this.groupZModule.Text = "Size of ZModule";
			// 
			// radioAllSizes
			// 
			this.radioAllSizes.AutoSize = true;
			this.radioAllSizes.Location = new System.Drawing.Point(9, 24);
			this.radioAllSizes.Name = "radioAllSizes";
			this.radioAllSizes.Size = new System.Drawing.Size(75, 20);
			this.radioAllSizes.TabIndex = 0;
			this.radioAllSizes.TabStop = true;
			this.radioAllSizes.Text = "All sizes";
			this.radioAllSizes.UseVisualStyleBackColor = true;
			// 
			// radioInternalUse
			// 
			this.radioInternalUse.AutoSize = true;
			this.radioInternalUse.Location = new System.Drawing.Point(9, 70);
			this.radioInternalUse.Name = "radioInternalUse";
			this.radioInternalUse.Size = new System.Drawing.Size(97, 20);
			this.radioInternalUse.TabIndex = 4;
			this.radioInternalUse.TabStop = true;
			this.radioInternalUse.Text = "Internal Use";
			this.radioInternalUse.UseVisualStyleBackColor = true;
			// 
			// radioGeneralDistribution
			// 
			this.radioGeneralDistribution.AutoSize = true;
			this.radioGeneralDistribution.Location = new System.Drawing.Point(9, 47);
			this.radioGeneralDistribution.Name = "radioGeneralDistribution";
			this.radioGeneralDistribution.Size = new System.Drawing.Size(143, 20);
			this.radioGeneralDistribution.TabIndex = 2;
			this.radioGeneralDistribution.TabStop = true;
			this.radioGeneralDistribution.Text = "General Distribution";
			this.radioGeneralDistribution.UseVisualStyleBackColor = true;
			// 
			// labelAllSizes
			// 
			this.labelAllSizes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelAllSizes.AutoSize = true;
			this.labelAllSizes.Location = new System.Drawing.Point(251, 26);
			this.labelAllSizes.Name = "labelAllSizes";
			this.labelAllSizes.Size = new System.Drawing.Size(88, 16);
			this.labelAllSizes.TabIndex = 1;
			this.labelAllSizes.Text = "250 - 1016 µm";
			// 
			// labelInternalUse
			// 
			this.labelInternalUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelInternalUse.AutoSize = true;
			this.labelInternalUse.Location = new System.Drawing.Point(256, 72);
			this.labelInternalUse.Name = "labelInternalUse";
			this.labelInternalUse.Size = new System.Drawing.Size(81, 16);
			this.labelInternalUse.TabIndex = 5;
			this.labelInternalUse.Text = "250 - 495 µm";
			// 
			// labelGeneralDistribution
			// 
			this.labelGeneralDistribution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelGeneralDistribution.AutoSize = true;
			this.labelGeneralDistribution.Location = new System.Drawing.Point(251, 49);
			this.labelGeneralDistribution.Name = "labelGeneralDistribution";
			this.labelGeneralDistribution.Size = new System.Drawing.Size(88, 16);
			this.labelGeneralDistribution.TabIndex = 3;
			this.labelGeneralDistribution.Text = "495 - 1016 µm";
			// 
			// ConfigSymbologyGS1ModuleSizeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigSymbologyGS1ModuleSizeControl";
			this.tabControlAll.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageModulesize.ResumeLayout(false);
			this.panelNormConfig.ResumeLayout(false);
			this.panelNormConfig.PerformLayout();
			this.panelOldConfigure.ResumeLayout(false);
			this.groupZModule.ResumeLayout(false);
			this.groupZModule.PerformLayout();
			this.ResumeLayout(false);
		
        }

		#endregion



        #region Public methods

		/// <summary>
		/// Creates the control
		/// </summary>
		public ConfigSymbologyGS1ModuleSizeControl()
		{
			InitializeComponent();
		}

		#endregion



        #region ConfigSymbologyControl overloads

        /// <summary>
        /// Copies properties to the specified control.
        /// </summary>
        /// <param name="control">Control for synchronization.</param>
        public override void Synchronize(ConfigSymbologyControl control)
        {
			// Only the base state is copied here, so ModuleSize is not transferred to the other
			// control.
			base.Synchronize(control);

			// Nothing to do
        }

        #endregion



        #region ConfigSymbologyDefaultCodeControl overloads

        ///		<summary>  
        ///		Constant for size of ZModule
        ///		</summary>
        [Category("Value")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Constant for size of ZModule")]
		public ZModuleSizeType ModuleSize
		{
			get
			{
				// The checks run in order, and InternalUse is the fallback, so a state with no
				// button checked also reads as InternalUse.
				if (radioAllSizes.Checked) return ZModuleSizeType.AllSizes;
				if (radioGeneralDistribution.Checked) return ZModuleSizeType.GeneralDistribution;
				return ZModuleSizeType.InternalUse;
			}

			set
			{
				// All three buttons are assigned, so at most one stays checked; a value matching
				// none clears them all, and the getter then returns InternalUse.
				radioAllSizes.Checked = (value == ZModuleSizeType.AllSizes);
				radioGeneralDistribution.Checked = (value == ZModuleSizeType.GeneralDistribution);
				radioInternalUse.Checked = (value == ZModuleSizeType.InternalUse);
			}
		}


		/// <summary>
		/// Set label dimension
		/// </summary>
		public void Set2DLabel(bool set2d)
		{
			if (set2d == false)
			{
				// With false the caption becomes the Z-Module text, and with true the generic
				// module size text.
				groupZModule.Text = Localizator.Translate("SymbolResult.Text.ZModule", "Z-Module");
			}
			else 
			{
				groupZModule.Text = Localizator.Translate("SymbolResult.Text.ModuleSize", "Module size");
			}
		}


		/// <summary>
		/// Localize the control and initialize with standard values
		/// </summary>
		public override void Reload()
		{
			// Runs first so the visibility and texts set below are applied after the base reload.
			base.Reload();

			labelNoProperties.Visible  = true;
			Set2DLabel(false); // GS1 is a 1D symbology

			// Must follow Set2DLabel, because the tab title copies the caption that Set2DLabel
			// just set.
			tabPageModulesize.Text = groupZModule.Text; // Z-Module for 1D
			radioAllSizes.Text          = Localizator.Translate ("ConfigSymbologiesDialog.panelControls.ConfigSymbologyGS1ModuleSizeControl.groupZModule.radioAllSizes",          "All sizes");
			radioGeneralDistribution.Text = Localizator.Translate ("ConfigSymbologiesDialog.panelControls.ConfigSymbologyGS1ModuleSizeControl.groupZModule.radioGeneralDistribution","General Distribution");
			radioInternalUse.Text       = Localizator.Translate ("ConfigSymbologiesDialog.panelControls.ConfigSymbologyGS1ModuleSizeControl.groupZModule.radioInternalUse",      "Internal Use");

			// Check symbologyNode
			if (_configNode == null)
			{
				// Without a configuration node, all three value sections are hidden.
				IsModuleSizeVisible = false;
				IsQuietzoneVisible = false;
				IsRatioVisible = false;
			}

			else
			{
				// When there are no general settings, the module size tab opens directly.
				if (_hasGeneralSettings == false) tabControlAll.SelectedTab = tabPageModulesize;

				// Only non-individual parameters show a panel: the norm panel for a GS1 table,
				// otherwise the radio group panel, both at offset 5,5.
				if (_isParameterIndividuell == false)
				{
					if (_isGS1Table)
					{
						panelNormConfig.Visible = true;
						panelNormConfig.Top     = 5;
						panelNormConfig.Left    = 5;
					}
					else
					{
						panelOldConfigure.Visible = true;
						panelOldConfigure.Top     = 5;
						panelOldConfigure.Left    = 5;
					}
				}
			}
		}



        #endregion


	}
}
