/*
 * Builds a tabbed configuration dialog whose pages are chosen at load time from the device type,
 * the detailed flag and the licensed features. The caller sets Config, DeviceType, Features,
 * IsDetailed and VerifierVersion before the form loads, because ConfigEvaluationDialog_Load reads
 * them once to create each ConfigEvaluationControl page. Every page receives the same XmlDocument
 * and device type. The dialog height is kept across instances in a static field: OK and Cancel
 * write it, and the constructor reads it back and clamps it to the form's size limits and the
 * primary screen.
 */
namespace Verifier.Device
{
	using System.Windows.Forms;
	using System.Xml;
	using System.Collections.Generic;
	using System;
	using Ixberel.IO.Localization;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for ConfigEvaluationDialog.
	/// </summary>
	public class ConfigEvaluationDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Xml.XmlDocument _config;
		private DeviceTypes _devicetype;
		private System.Windows.Forms.TabControl tabControlConfig;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;

		private LicencedFeatures _licencedfeatures;

		private bool _isDetailed;

		/// <summary>
		/// Shared by all instances and zero until a dialog is closed with OK or Cancel, so the
		/// first dialog keeps its designer height because 0 is below the 500 pixel MinimumSize
		/// height.
		/// </summary>
		private static int _lastUsedDialogHeigt;

		/// <summary>
		/// the verifier version
		/// </summary>
		public System.Version VerifierVersion;

		/// <summary>
		/// The configuration file as xml document
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public XmlDocument Config
		{
			get{return _config;}
			set{_config = value;}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public DeviceTypes DeviceType
		{
				get{return _devicetype;}
				set{_devicetype = value;}
		}

		/// <summary>
		/// information about the licenced Features
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LicencedFeatures Features
		{
			set
			{
				_licencedfeatures = value;
			}
		}

		/// <summary>
		/// set is Detailed parameterset
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDetailed
		{
			set
			{
				_isDetailed = value;
			}
		}


		public ConfigEvaluationDialog()
		{
			InitializeComponent();

			//
			// Initalize the class resources.
			//
			_config = null;
			_devicetype = DeviceTypes.Unknown;
			_licencedfeatures = LicencedFeatures.Unknown;
			this._isDetailed = false;

			int height = this.Height;

			int lastuseheight = ConfigEvaluationDialog._lastUsedDialogHeigt;

			// The stored height is used only when it lies between MinimumSize (500) and
			// MaximumSize (1000); for example a stored 1100 is ignored and the current height
			// stays.
			if(lastuseheight >= this.MinimumSize.Height)
			{
				if(lastuseheight<= this.MaximumSize.Height)
				{
					height = lastuseheight;
				}
			}
			try
			{
				// Caps the height at 20 pixels below the primary screen height, e.g. 700 on a 720
				// pixel screen; any exception here leaves the earlier height unchanged.
				height = Math.Min(height, Screen.PrimaryScreen.Bounds.Height - 20);
			}
			catch
			{
			}
			this.Height = height;
		}


		/// <summary>
		/// Builds all pages here rather than in the constructor, so the properties the caller sets
		/// after construction are already in place.
		/// </summary>
		private void ConfigEvaluationDialog_Load(object sender, System.EventArgs e)
		{
			//Hide until the page end

			this.Visible = false;

			Localizator.Translate(this);

			SuspendLayout();

			List<ConfigEvaluationControl> list = new List<ConfigEvaluationControl>();

			ConfigEvaluationStandardizationControl standardizationControl = new ConfigEvaluationStandardizationControl();
			standardizationControl.VeriferVersion = this.VerifierVersion;
			standardizationControl.DevType = this._devicetype;

			// The standardization page is always added first, so it is the page selected at index
			// 0 below.
			list.Add(standardizationControl);
			
			//check the module size direct in measurement value
			//get the Config file
			bool checkmodulesize = false;
			try
			{
				// Reads USESYMBOLOGYMODSIZEACTION from CONFIGVERIFY/GENERAL; a null Config, a
				// missing node or attribute or a non-numeric value throws and is swallowed,
				// leaving checkmodulesize false, while any value above zero turns it on.
				int action = int.Parse(Config.DocumentElement.SelectSingleNode("CONFIGVERIFY/GENERAL").Attributes["USESYMBOLOGYMODSIZEACTION"].Value);
				checkmodulesize = (action > 0 );
			}
			catch
			{

			}
			// The detailed page replaces the three 1D pages (IXRORIO, deviation, size).
			if(_isDetailed )
			{
				list.Add(new ConfigEvaluationDetailedControl());
			}
			else
			{
				list.Add(new ConfigEvaluationIXRORIO1DControl());
				list.Add(new ConfigEvaluationDeviation1DControl());
				list.Add(new ConfigEvaluationSize1DControl(checkmodulesize,this.DeviceType));
			}

			//If (2D-Symbol) then
			if(_devicetype == DeviceTypes.Aztec || 
                _devicetype == DeviceTypes.AztecRune ||
				_devicetype == DeviceTypes.Code16k ||
				_devicetype == DeviceTypes.DataMatrix ||
				_devicetype == DeviceTypes.MaxiCode ||
				_devicetype == DeviceTypes.QR
				)
			{
				list.Add(new ConfigEvaluation2DControl());
			}
				
			//If Licence to Compare Left - Right
			if(LicencedFeature.Contains(_licencedfeatures, LicencedFeatures.Compare)
				||LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.ALLLICENCESOPTIONS))
			{
				list.Add(new ConfigEvaluationCodeCompareControl());
			}

			//If Licence to Compare between scans - reference image
			if(LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.Compare)
				||LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.ALLLICENCESOPTIONS))
			{
				list.Add(new ConfigEvaluationADBCompareControl());
			}

			//If Licence for AIM Code Analysis
			if(LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.CodeAnalysis) 
				||LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.ALLLICENCESOPTIONS))
			{
				list.Add(new ConfigEvaluationCodeAnalysisControl());
			}

			//If Licence for ScanLink analysis
			if(LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.ScanLink) 
				||LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.ALLLICENCESOPTIONS))
			{
				// The mixed barcodes flag is tested on its own, without the ALLLICENCESOPTIONS
				// fallback.
				bool multipleMixedCodes_Licenced = LicencedFeature.Contains(_licencedfeatures,LicencedFeatures.MULTIPLE_MIXED_BARCODES);
				list.Add(new ConfigScanLinkControl(multipleMixedCodes_Licenced));
			}

			//set location
			System.Drawing.Size maxsize = new System.Drawing.Size(10,10);
			// Each page is sized to the tab control minus 10 wide and 50 high, e.g. 676 x 538 for
			// the designer's 686 x 588, anchored on all sides so it grows with the dialog, and
			// given Config and DevType before it is translated and wrapped in a new TabPage
			// captioned with the control's Text at that point.
			for (int i=0; i< list.Count; i++)
			{
				((System.Windows.Forms.UserControl)list[i]).SuspendLayout();
				((System.Windows.Forms.UserControl)list[i]).Location = new System.Drawing.Point(0, 0);
				((System.Windows.Forms.UserControl)list[i]).Name = list[i].GetType().Name;
				((System.Windows.Forms.UserControl)list[i]).Text = list[i].Name;
				((System.Windows.Forms.UserControl)list[i]).Size = new System.Drawing.Size(tabControlConfig.Width -10, tabControlConfig.Height - 50);
				((System.Windows.Forms.UserControl)list[i]).Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
				((System.Windows.Forms.UserControl)list[i]).TabIndex = 1;
				list[i].Config = _config;
				list[i].DevType = _devicetype;
				maxsize = new System.Drawing.Size(System.Math.Max(list[i].Width, maxsize.Width),System.Math.Max(list[i].Height, maxsize.Height));
				Localizator.Translate(list[i]);

				if(list[i] != null)
				{
					TabPage page = new System.Windows.Forms.TabPage();
					page.Location = new System.Drawing.Point(0, 0);
					page.Name = "tabPageEvaluationControl";
					page.Padding = new System.Windows.Forms.Padding(3);
					page.TabIndex = i;
					page.Text = list[i].Text;
					page.UseVisualStyleBackColor = true;
					page.Controls.Add(list[i]);

					this.tabControlConfig.TabPages.Add(page);
				}
			}
			tabControlConfig.SelectedIndex = 0;

			// Layout of every page stays suspended until all pages are added, then resumes without
			// forcing an immediate layout pass.
			for (int i=0; i< list.Count; i++)
			{
				((System.Windows.Forms.UserControl)list[i]).ResumeLayout(false);
			}

			ResumeLayout(false);

			// If the dialog is taller than the current screen minus 50 pixels, it is shrunk to fit
			// and placed near the top-left corner instead of being centred on its parent.
			int visible_height = Screen.FromControl(this).Bounds.Height - 50;

			if(visible_height < this.Size.Height)
			{
				this.Size = new System.Drawing.Size(this.Size.Width, visible_height);
				this.StartPosition = FormStartPosition.Manual;
				this.Top = 3;
				this.Left = 30;
			}
			// Reverses the Visible = false set at the start of this handler once all pages exist.
			this.Show();
		}
	
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Stores the height so the next dialog opens at the same size.
			ConfigEvaluationDialog._lastUsedDialogHeigt = this.Height;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel stores the height as well, so the size is kept however the dialog closes.
			ConfigEvaluationDialog._lastUsedDialogHeigt = this.Height;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Reloads the 2D module size or the detailed metric settings each time their tab is
		/// selected, so the page reflects the shared XmlDocument as it stands then; any exception,
		/// such as a page with no child control, is ignored.
		/// </summary>
		private void tabControlConfig_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			try
			{
			if(e.TabPage.Controls[0] is ConfigEvaluation2DControl)
			{
				(e.TabPage.Controls[0] as ConfigEvaluation2DControl).ReloadModuleSizeControl();
			}
			else if(e.TabPage.Controls[0] is ConfigEvaluationDetailedControl)
			{
				(e.TabPage.Controls[0] as ConfigEvaluationDetailedControl).ReloadMetricalParameterConfigure();
			}
				
			}
			catch{}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlConfig = new System.Windows.Forms.TabControl();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabControlConfig
			// 
			this.tabControlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlConfig.Location = new System.Drawing.Point(9, 9);
			this.tabControlConfig.Margin = new System.Windows.Forms.Padding(0);
			this.tabControlConfig.Multiline = true;
			this.tabControlConfig.Name = "tabControlConfig";
			this.tabControlConfig.SelectedIndex = 0;
			this.tabControlConfig.Size = new System.Drawing.Size(686, 588);
			this.tabControlConfig.TabIndex = 0;
			this.tabControlConfig.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlConfig_Selected);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(370, 604);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(149, 30);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonOK.Location = new System.Drawing.Point(546, 603);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(149, 30);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// ConfigEvaluationDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(704, 642);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.tabControlConfig);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1200, 1000);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(720, 500);
			this.Name = "ConfigEvaluationDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ConfigEvaluationDialog";
			this.Load += new System.EventHandler(this.ConfigEvaluationDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
