/*
 * Extends the default symbology configuration control with two drop-downs, one for the start bar
 * action and one for pad character checking, placed on the inherited general tab. Each setter
 * rebuilds its list with translated texts and selects the entry matching the given value, and each
 * getter maps the selected index back to a value. StartBarAction converts between the codes 127,
 * 123 or any other value and the ON, Display and OFF entries through GetActionFromXml. Reload
 * hides inherited module size, quiet zone and ratio settings depending on the configuration node.
 */
namespace Verifier.Device
{
	using System.Windows.Forms;
	using System;
	using Ixberel.IO.Localization;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for ConfigSymbologyPostMatrixControl.
	/// </summary>
	internal class ConfigSymbologyPostMatrixControl : Verifier.Device.ConfigSymbologyDefaultCodeControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label labelStartBars;
		private System.Windows.Forms.ComboBox comboBoxStartBar;
		private System.Windows.Forms.ComboBox comboBoxPadChars;
		private System.Windows.Forms.Label labelPadChars;

		/// <summary>
		/// value for start bar Action
		/// </summary>
		[ System.ComponentModel.DefaultValue( AddOnType.None ),
		 System.ComponentModel.Category( "Value" ),
		 System.ComponentModel.Browsable( true ),
		 System.ComponentModel.Description( "Value for Flag Start Bar Action" ),
		 System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public string StartBarAction
		{
			get 
			{
				// Index 0 (ON) yields "127", index 1 (Display) yields "123", and anything else,
				// including no selection (-1), yields "1".
				int nIndex = comboBoxStartBar.SelectedIndex;

				if( nIndex == 0 )
				{
					return (127).ToString();
				}
				else if( nIndex == 1 )
				{
					return (123).ToString();
				}
				else
					return (1).ToString();
			}
			set 
			{
				labelStartBars.Text = Localizator.Translate("SymbolResult.Text.StartBars", "Start bars");
				comboBoxStartBar.Items.Clear();
				string text = "ON";
				Localizator.Translate("SymbolResult.Text.ConfigParameterOn",ref text);
				comboBoxStartBar.Items.Add(text);
				text = "Display";
				Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay",ref text);
				comboBoxStartBar.Items.Add(text);
				text = "OFF";
				Localizator.Translate("SymbolResult.Text.ConfigParameterOff",ref text);
				comboBoxStartBar.Items.Add(text);

				// Selection matches by text, so GetActionFromXml must use the same translation
				// keys as the items added above; any code other than 127 or 123 selects OFF.
				comboBoxStartBar.SelectedItem = GetActionFromXml(value);
			}
		}

		/// <summary>
		/// Get or set the Value for checking the pad characters
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int CheckPad
		{
			//			0 - no check Pad
			//			1 - Check padding
			get
			{
				int pad = 0;
				// Index 0 is the checking entry and returns 1; not checking or no selection
				// returns 0.
				if(comboBoxPadChars.SelectedIndex == 0)
				{
					pad = 1;
				}
				if(pad < 0)
				{
					pad = 0;
				}
				return pad;
			}
			set
			{
				// Replaces the designer's placeholder items with two translated entries, checking
				// first to match the getter's index test; zero selects not checking and any other
				// value selects checking.
				comboBoxPadChars.Items.Clear();

				string sPadChar_originalTexts = Localizator.Translate("SymbolResult.Text.Checking","checking");
				string sPadChar_not_orginalTexts = Localizator.Translate("SymbolResult.Text.CheckingNot","not checking");

				comboBoxPadChars.Items.Add(sPadChar_originalTexts);
				comboBoxPadChars.Items.Add(sPadChar_not_orginalTexts);
				if(value == 0)
				{
					comboBoxPadChars.SelectedItem = sPadChar_not_orginalTexts;
				}
				else
					comboBoxPadChars.SelectedItem = sPadChar_originalTexts;
			}
		}
		public ConfigSymbologyPostMatrixControl()
		{
			InitializeComponent();
		}

		protected string GetActionFromXml(string xmlaction)
		{
			string action = "";
			if(xmlaction == (127).ToString())
			{
				action = "ON";
				Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref action);
			}
			else if(xmlaction == (123).ToString())
			{
				action = "Display";
				Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref action);
			}
			else
			{
				action = "OFF";
				Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref action);
			}
			return action;
		}
				
		public override void Reload()
		{
			base.Reload();
			// Without a configuration node the inherited module size, quiet zone and ratio
			// settings are hidden; with a node whose parameters are not individual, only module
			// size is hidden.
			if(this._configNode == null)
			{
				this.IsModuleSizeVisible=false;
				this.IsQuietzoneVisible = false;
				this.IsRatioVisible = false;
			}
			else if (!this._isParameterIndividuell)
			{
				this.MakeModuleSizeInvisible();
			}
			labelPadChars.Text = Localizator.Translate("SymbolResult.Text.PadChars", "Pad Character");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.labelStartBars = new System.Windows.Forms.Label();
			this.comboBoxStartBar = new System.Windows.Forms.ComboBox();
			this.labelPadChars = new System.Windows.Forms.Label();
			this.comboBoxPadChars = new System.Windows.Forms.ComboBox();
			this.tabControlAll.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.comboBoxPadChars);
			this.tabPageGeneral.Controls.Add(this.labelPadChars);
			this.tabPageGeneral.Controls.Add(this.labelStartBars);
			this.tabPageGeneral.Controls.Add(this.comboBoxStartBar);
			this.tabPageGeneral.Text = "General Settings";
			this.tabPageGeneral.Controls.SetChildIndex(this.labelNoProperties, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.comboBoxStartBar, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelStartBars, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.labelPadChars, 0);
			this.tabPageGeneral.Controls.SetChildIndex(this.comboBoxPadChars, 0);
			// 
			// labelNoProperties
			// 
			this.labelNoProperties.Location = new System.Drawing.Point(6, 17);
			this.labelNoProperties.Visible = false;
			// 
			// labelStartBars
			// 
			this.labelStartBars.Location = new System.Drawing.Point(6, 61);
			this.labelStartBars.Name = "labelStartBars";
			this.labelStartBars.Size = new System.Drawing.Size(232, 21);
			this.labelStartBars.TabIndex = 53;
			this.labelStartBars.Text = "Start bar:";
			this.labelStartBars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxStartBar
			// 
			this.comboBoxStartBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStartBar.FormattingEnabled = true;
			this.comboBoxStartBar.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
			this.comboBoxStartBar.Location = new System.Drawing.Point(244, 61);
			this.comboBoxStartBar.Name = "comboBoxStartBar";
			this.comboBoxStartBar.Size = new System.Drawing.Size(121, 24);
			this.comboBoxStartBar.TabIndex = 52;
			// 
			// labelPadChars
			// 
			this.labelPadChars.Location = new System.Drawing.Point(6, 36);
			this.labelPadChars.Name = "labelPadChars";
			this.labelPadChars.Size = new System.Drawing.Size(232, 21);
			this.labelPadChars.TabIndex = 54;
			this.labelPadChars.Text = "Pad character:";
			this.labelPadChars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxPadChars
			// 
			this.comboBoxPadChars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPadChars.FormattingEnabled = true;
			this.comboBoxPadChars.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
			this.comboBoxPadChars.Location = new System.Drawing.Point(244, 31);
			this.comboBoxPadChars.Name = "comboBoxPadChars";
			this.comboBoxPadChars.Size = new System.Drawing.Size(121, 24);
			this.comboBoxPadChars.TabIndex = 55;
			// 
			// ConfigSymbologyPostMatrixControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigSymbologyPostMatrixControl";
			this.tabControlAll.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageGeneral.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
