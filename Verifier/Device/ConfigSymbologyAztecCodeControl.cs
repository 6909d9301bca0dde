/*
 * Aztec settings page that extends the default symbology control with a Structure Type group of
 * three radio buttons on the general tab. StructureID maps the checked button to and from a
 * StructureIDType value. Reload applies the section visibility rules after the base reload.
 */
namespace Verifier.Device
{
	using System.Windows.Forms;
	using System;
	using Ixberel.IO.Localization;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for ConfigSymbologyAztec.
	/// </summary>
	internal class ConfigSymbologyAztecCodeControl : Verifier.Device.ConfigSymbologyDefaultCodeControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// All three radio buttons sit in this one group, so checking one clears the others, which
		/// the StructureID setter relies on.
		/// </summary>
		private System.Windows.Forms.GroupBox groupStructureType;
		private System.Windows.Forms.RadioButton radioHIBC;
		private System.Windows.Forms.RadioButton radioButtonANSIMH;
		private System.Windows.Forms.RadioButton radioNone;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Runs after the base constructor, so the inherited tab control, pages and labels already
		/// exist and are only resized here. labelNoProperties is hidden because the general page
		/// now has content.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupStructureType = new System.Windows.Forms.GroupBox();
			this.radioHIBC = new System.Windows.Forms.RadioButton();
			this.radioButtonANSIMH = new System.Windows.Forms.RadioButton();
			this.radioNone = new System.Windows.Forms.RadioButton();
			this.tabControlAll.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageModulesize.SuspendLayout();
			this.panelNormConfig.SuspendLayout();
			this.groupStructureType.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlAll
			// 
			this.tabControlAll.Size = new System.Drawing.Size(403, 660);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupStructureType);
			this.tabPageGeneral.Size = new System.Drawing.Size(395, 631);
			this.tabPageGeneral.Text = "General Settings";
			this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.groupStructureType, 0);
			// 
			// tabPageModulesize
			// 
			this.tabPageModulesize.Size = new System.Drawing.Size(395, 731);
			// 
			// labelNoProperties
			// 
			this.labelNoProperties.Size = new System.Drawing.Size(363, 21);
			this.labelNoProperties.Visible = false;
			// 
			// labelCaption
			// 
			this.labelCaption.Location = new System.Drawing.Point(0, 0);
			this.labelCaption.Size = new System.Drawing.Size(406, 24);
			// 
			// groupStructureType
			// 
			this.groupStructureType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupStructureType.Controls.Add(this.radioHIBC);
			this.groupStructureType.Controls.Add(this.radioButtonANSIMH);
			this.groupStructureType.Controls.Add(this.radioNone);
			this.groupStructureType.Location = new System.Drawing.Point(6, 15);
			this.groupStructureType.Name = "groupStructureType";
			this.groupStructureType.Size = new System.Drawing.Size(380, 109);
			this.groupStructureType.TabIndex = 52;
			this.groupStructureType.TabStop = false;
			this.groupStructureType.Text = "Structure Type";
			// 
			// radioHIBC
			// 
			this.radioHIBC.AutoSize = true;
			this.radioHIBC.Location = new System.Drawing.Point(7, 42);
			this.radioHIBC.Name = "radioHIBC";
			this.radioHIBC.Size = new System.Drawing.Size(57, 20);
			this.radioHIBC.TabIndex = 4;
			this.radioHIBC.TabStop = true;
			this.radioHIBC.Text = "HIBC";
			this.radioHIBC.UseVisualStyleBackColor = true;
			// 
			// radioButtonANSIMH
			// 
			this.radioButtonANSIMH.AutoSize = true;
			this.radioButtonANSIMH.Location = new System.Drawing.Point(6, 67);
			this.radioButtonANSIMH.Name = "radioButtonANSIMH";
			this.radioButtonANSIMH.Size = new System.Drawing.Size(112, 20);
			this.radioButtonANSIMH.TabIndex = 2;
			this.radioButtonANSIMH.TabStop = true;
			this.radioButtonANSIMH.Text = "ANS MH10.8.2";
			this.radioButtonANSIMH.UseVisualStyleBackColor = true;
			// 
			// radioNone
			// 
			this.radioNone.AutoSize = true;
			this.radioNone.Checked = true;
			this.radioNone.Location = new System.Drawing.Point(6, 19);
			this.radioNone.Name = "radioNone";
			this.radioNone.Size = new System.Drawing.Size(59, 20);
			this.radioNone.TabIndex = 1;
			this.radioNone.TabStop = true;
			this.radioNone.Text = "None";
			this.radioNone.UseVisualStyleBackColor = true;
			// 
			// ConfigSymbologyAztecCodeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigSymbologyAztecCodeControl";
			this.Size = new System.Drawing.Size(420, 700);
			this.Load += new System.EventHandler(this.ConfigSymbologyAztecCodeControl_Load);
			this.tabControlAll.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageModulesize.ResumeLayout(false);
			this.panelNormConfig.ResumeLayout(false);
			this.panelNormConfig.PerformLayout();
			this.groupStructureType.ResumeLayout(false);
			this.groupStructureType.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// structure ID
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StructureIDType StructureID
		{
			//for aztec and composite code element
			get 
			{
				// ANSIMH is tested first, so it wins if both buttons were ever checked. None is
				// the fallback.
				StructureIDType structureId  =  StructureIDType.NONE;
				if(radioButtonANSIMH.Checked)
				{
					structureId = StructureIDType.ANSIMH;
				}
				else if(radioHIBC.Checked )
				{
					structureId = StructureIDType.HIBC;
				}
				return structureId;
			}
			set
			{
				// Checking None first leaves None selected when the value is neither ANSIMH nor
				// HIBC. Checking either of the others then unchecks None, because all three share
				// one group box.
				this.radioNone.Checked = true;
				// Example: the value HIBC leaves ANSIMH unchecked and checks HIBC, so None is
				// cleared and the getter returns HIBC.
				this.radioButtonANSIMH.Checked = (value == StructureIDType.ANSIMH) ? true : false;
				this.radioHIBC.Checked = (value == StructureIDType.HIBC) ? true : false;
			}
		}

		public ConfigSymbologyAztecCodeControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Only the group caption and "None" are translated. The HIBC and ANS labels keep their
		/// designer text.
		/// </summary>
		private void ConfigSymbologyAztecCodeControl_Load(object sender, System.EventArgs e)
		{
			groupStructureType.Text = Localizator.Translate("Global.StructureType", "Structure Type");
			radioNone.Text = Localizator.Translate("Global.None", "None");
		}
		/// <summary>
		/// Same visibility rules as the other symbology controls: with no config node, three
		/// sections are hidden; otherwise module size is hidden unless parameters are individual.
		/// </summary>
		public override void Reload()
		{
			// Hiding happens after base.Reload, so these settings take effect after anything the
			// base sets.
			base.Reload();
			if(this._configNode == null)
			{
				this.IsModuleSizeVisible=false;
				this.IsQuietzoneVisible = false;
				this.IsRatioVisible = false;
			}
			else 
				{
					if (!this._isParameterIndividuell)
					{

						this.MakeModuleSizeInvisible();
					}
				}
		}
	}
}
