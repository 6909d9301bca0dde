/*
 * Edits the verification settings of one barcode symbology stored in an XML element: a General
 * page plus module size, left and right quiet zone, ratio and code height pages. Each check page
 * has an action list, a norm-or-user tolerance list and user minimum and maximum fields. The owner
 * sets ConfigNode, CodeType and IsParameterIndividuell, and the Load event then calls Reload.
 * Reload reads the length unit from the DETAIL element, fills the GS1 module size table and loads
 * each check element into its controls. It also removes pages that have no data and, last,
 * converts the length fields to mil when that unit is selected. SaveConfigToXml walks the same
 * sections in reverse: it turns mil back into micrometers, applies the same factors of 1 or 1000
 * and writes only attributes that already exist, while the change handlers keep each tolerance
 * list, its two checkboxes and its numeric fields consistent.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;

namespace Verifier.Device
{
	/// <summary>
	/// Derives from ConfigSymbologyControl, whose labelCaption is sized in InitializeComponent. On
	/// every check page, index 1 of the tolerance list means user specification, and the user
	/// checkboxes add mask bits only while that entry is selected.
	/// </summary>
	internal class ConfigSymbologyDefaultCodeControl : ConfigSymbologyControl
	{
		/// <summary>
		/// Released in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the five designer pages. The Is...Visible setters and MakeModuleSizeInvisible find
		/// pages by a substring of their Name, so renaming a page in the designer stops that page
		/// from being removed.
		/// </summary>
		protected System.Windows.Forms.TabControl tabControlAll;
		protected System.Windows.Forms.TabPage tabPageGeneral;
		protected System.Windows.Forms.TabPage tabPageModulesize;
		private System.Windows.Forms.TabPage tabPageQuietZone;
		private System.Windows.Forms.TabPage tabPageRatio;
		/// <summary>
		/// Shows the GS1 table selection or, for DIGPOST, the limit panel. It sits at the same
		/// location as panelOldConfigure and panelUserConfig, and the tolerance handler keeps only
		/// one of the three visible.
		/// </summary>
		protected System.Windows.Forms.Panel panelNormConfig;
		/// <summary>
		/// Read-only text that comboBoxSizeType_SelectedIndexChanged fills with the translated
		/// description of the selected table entry.
		/// </summary>
		protected System.Windows.Forms.TextBox textBoxDiscribtion;
		/// <summary>
		/// Filled only by GS1ModuleSizeList, in list order, with entries whose text repeats an
		/// earlier one left out.
		/// </summary>
		protected System.Windows.Forms.ComboBox comboBoxSizeType;
		/// <summary>
		/// User minimum and maximum for module size, shown only while the tolerance list has index
		/// 1 selected.
		/// </summary>
		private System.Windows.Forms.Panel panelUserConfig;
		private System.Windows.Forms.CheckBox checkBoxUserMax;
		private System.Windows.Forms.CheckBox checkBoxUserMin;
		/// <summary>
		/// The module size fields hold micrometers, or mil with two decimals once
		/// CheckMericalParametersMil has run in mil mode. In micrometer mode the designer range of
		/// 0 to 9999 stays after loading.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownMax;
		private System.Windows.Forms.NumericUpDown numericUpDownMin;
		private System.Windows.Forms.Label labelUserMax;
		private System.Windows.Forms.Label labelUserMin;
		private System.Windows.Forms.CheckBox checkBoxUserMaxRatio;
		private System.Windows.Forms.CheckBox checkBoxUserMinRatio;
		/// <summary>
		/// The ratio fields accept 1.0 to 10.0 in steps of 0.1 and are never converted to mil.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownMaxRatio;
		private System.Windows.Forms.NumericUpDown numericUpDownMinRatio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Holds the designer texts until Reload refills it with the norm entry at index 0 and the
		/// user specification at index 1.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxToleranceRatio;
		/// <summary>
		/// Action list. Reload fills it in the order ON, Display, Off, and SaveConfigToXml passes
		/// its SelectedIndex straight to SetActionToXml.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxRatio;
		private System.Windows.Forms.Label labelRatio;
		private System.Windows.Forms.CheckBox checkBoxUserMaxRightQZ;
		private System.Windows.Forms.CheckBox checkBoxUserMinRightQZ;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxRightQZ;
		private System.Windows.Forms.NumericUpDown numericUpDownMinRightQZ;
		private System.Windows.Forms.Label labelUserMax2;
		private System.Windows.Forms.Label labelUserMin2;
		private System.Windows.Forms.Label labelToleranceType2;
		/// <summary>
		/// Keeps its designer items when the QZR element is missing, because Reload refills it only
		/// inside that branch.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxToleranceRightQZ;
		private System.Windows.Forms.ComboBox comboBoxRightQuietzone;
		private System.Windows.Forms.Label labelRightQuietzone;
		private System.Windows.Forms.CheckBox checkBoxUserMaxLeftQZ;
		private System.Windows.Forms.CheckBox checkBoxUserMinLeftQZ;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxLeftQZ;
		private System.Windows.Forms.NumericUpDown numericUpDownMinLeftQZ;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxToleranceLeftQZ;
		private System.Windows.Forms.ComboBox comboBoxLeftQuietzone;
		private System.Windows.Forms.Label labelQuietzoneLeft;
		private System.Windows.Forms.Panel panelAction;
		protected System.Windows.Forms.Panel panelOldConfigure;
		private System.Windows.Forms.Label labelToleranceType;
		/// <summary>
		/// Its SelectedIndexChanged handler decides which of panelNormConfig, panelOldConfigure and
		/// panelUserConfig is visible.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxToleranceModuleSize;
		private System.Windows.Forms.ComboBox comboBoxModuleSize;
		private System.Windows.Forms.Label labelModuleSize;
		/// <summary>
		/// Reload hides it when general settings or the mirror option exist. For Code_128DHL its
		/// text is replaced by a note, and that note is only seen while the label stays visible.
		/// </summary>
		protected System.Windows.Forms.Label labelNoProperties;
		protected System.Windows.Forms.Label labelNormModuleSize;
		private System.Windows.Forms.TabPage tabPageCodeHeight;
		private System.Windows.Forms.CheckBox checkBoxUserMaxCodeHeight;
		private System.Windows.Forms.CheckBox checkBoxUserMinCodeHeight;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxCodeHeight;
		private System.Windows.Forms.NumericUpDown numericUpDownMinCodeHeight;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxToleranceCodeHeight;
		private System.Windows.Forms.ComboBox comboBoxCodeHeight;
		private System.Windows.Forms.Label labelCodeHeight;
		private System.Windows.Forms.Label labelUserMaxUnit;
		private System.Windows.Forms.Label labelUserMinUnit;
		private System.Windows.Forms.Label labelUserMaxLQ;
		private System.Windows.Forms.Label labelUserMinLQ;
		private System.Windows.Forms.Label labelUserMaxRQ;
		private System.Windows.Forms.Label labelUserMinRQ;
		private System.Windows.Forms.Label labelUserMaxCodeHeight;
		private System.Windows.Forms.Label labelUserMinCodeHeight;
		/// <summary>
		/// Designer defaults are 255 and 615 with a range of 1 to 9999. Reload replaces the range
		/// and the values only for DIGPOST.
		/// </summary>
		private System.Windows.Forms.Panel panelModulSizeNormConfig;
		private System.Windows.Forms.Label labelMDSizeNormConfigMDUnit;
		private System.Windows.Forms.NumericUpDown numericMDSizeNormConfigTo;
		private System.Windows.Forms.NumericUpDown numericMDSizeNormConfigFrom;
		private System.Windows.Forms.Label labelMDSizeNormConfigMDTo;
		private System.Windows.Forms.Label labelMDSizeNormConfigMDFrom;
		/// <summary>
		/// Reload shows it only for the symbologies it lists, and its Checked state is saved as
		/// IGNOREMIRRORED "1" or "0".
		/// </summary>
		private System.Windows.Forms.CheckBox checkAllowMirredCode;

		/// <summary>
		/// Starts hidden; the owner shows it. Reload runs on Load, not here.
		/// </summary>
		public ConfigSymbologyDefaultCodeControl ()
		{
			// Creates every tab page. Reload later removes the pages that the configuration does
			// not cover.
			InitializeComponent();
			// With general settings assumed, Reload hides labelNoProperties whenever a
			// configuration is present and leaves the General page selected.
			_hasGeneralSettings =true;
			_isGS1Table = false;
			_isParameterIndividuell= false;
			_isDefaultControl = false;
			_hasModuleSizeNormConfigure = false;
			// Reload recomputes this from CodeType. This start value only matters if
			// SaveConfigToXml runs before Load, and then the mirror attribute is not written.
			_isAllowMirroedCode = false;
			// GS1ModuleSize reads Count and the description handler calls ContainsKey, so both
			// constructors create the table before any property can be used.
			_gs1ModuleTable = new Hashtable();
			this.Visible = false;
		}
		/// <summary>
		/// Leaves visibility at its default. hasGeneral decides whether labelNoProperties is hidden
		/// and whether the module size page is selected first.
		/// </summary>
		public ConfigSymbologyDefaultCodeControl(bool hasGeneral)
		{
			InitializeComponent();
			_hasGeneralSettings = hasGeneral;
			_isGS1Table = false;
			_isParameterIndividuell= false;
			_isDefaultControl = false;
			_hasModuleSizeNormConfigure = false;
			// _isAllowMirroedCode is not assigned here and keeps the default false until Reload
			// sets it.
			_gs1ModuleTable = new Hashtable();
		}
		#region Members
		/// <summary>
		/// Constants for general parameters
		/// </summary>
		protected bool	_hasGeneralSettings = true;

		/// <summary>
		/// Symbology element of the XML configuration. Reload reads the unit from its grandparent's
		/// DETAIL element and the checks from its child elements. Null means no configuration:
		/// every check tab is removed and SaveConfigToXml does nothing.
		/// </summary>
		protected XmlNode	_configNode;

		/// <summary>
		/// Configuration for ModuleSize
		/// </summary>
		protected bool		_hasModuleSizeSetting;
		/// <summary>
		/// Limits in micrometers for the user module size controls: 3000 is 3 mm. The minimum stays
		/// 0 unless a derived class sets it.
		/// </summary>
		protected int		_moduleSizeMin;
        /// <summary>
        /// In micrometer mode these limits reach the user fields only through a
        /// CheckMericalParametersMil call with isInitialize false. With true, the designer range of
        /// 0 to 9999 stays. The DIGPOST limit fields use them in both units.
        /// </summary>
        protected int		_moduleSizeMax =3000;

		/// <summary>
		/// Configuration for Quietzone
		/// </summary>
		protected bool		_hasQuietzoneSetting;
		/// <summary>
		/// Quiet zone limits in micrometers: 90000 is 90 mm. Neither field is assigned anywhere
		/// else, so the minimum is always 0.
		/// </summary>
		private   int		_quietZoneMin;
        /// <summary>
        /// CheckLQMil and CheckRQMil turn these into field limits, in mil in the mil branch and in
        /// micrometers when isInitialize is false.
        /// </summary>
        private   int		_quietZoneMax = 90000;

		/// <summary>
		/// Configuration for Ratio
		/// </summary>
		protected bool		_hasRatioSetting;

		/// <summary>
		/// Configuration for CodeHeight
		/// </summary>
		protected bool		_hasCodeHeightSetting;
		/// <summary>
		/// Code height limits in micrometers: 200000 is 200 mm. The minimum is always 0.
		/// </summary>
		private   int		_codeHeightMin;
        /// <summary>
        /// CheckCodeHeightMil converts these into mil limits for the code height fields.
        /// </summary>
        private   int		_codeHeightMax = 200000;

        /// <summary>
        /// Control for Symbology Parameters have other definition than defined in Standard
        /// Parameters are not defined individually. 
        /// </summary>
		protected bool		_isParameterIndividuell;

        /// <summary>
        /// isGS1Table is indicated if Symbology have no index of Mudolation description
        /// </summary>
		protected bool		_isGS1Table;

		/// <summary>
		/// Reload sets this true once GS1AVAILABLETABLE and GS1TABLEID are both read. It decides
		/// whether the table selection and description are shown, and it blocks both the DIGPOST
		/// limit panel and the saving of DIGPOST limits.
		/// </summary>
		protected bool		_hasModuleSizeNormConfigure;
		/// <summary>
		/// In standard mode Reload removes the module size page when this is true.
		/// </summary>
		protected bool		_isDefaultControl;
		/// <summary>
		/// Recomputed in Reload from CodeType. SaveConfigToXml writes IGNOREMIRRORED only while it
		/// is true.
		/// </summary>
		protected bool		_isAllowMirroedCode;
        /// <summary>
        /// Chooses the mirror option, the old panel for Aztec and the PDF types, the DIGPOST
        /// limits, the norm hint text and the wording of the norm label.
        /// </summary>
        protected Symbologies _codeType;
		/// <summary>
		/// True when DETAIL's UNIT attribute is greater than 0. All length controls then show mil
		/// instead of micrometers.
		/// </summary>
		protected bool		_isUnitSelectionMil;

		#endregion

		/// <summary>
		/// The text exchanged here is the selected item's ItemIndex, not the display string shown
		/// in comboBoxSizeType.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Value")]
		[Description("Constant for size of ZModule")]
		public string GS1ModuleSize
		{
			// Returns the index of the selected table entry as text. It returns an empty string
			// when nothing or an unknown entry is selected, and NotSupported when no table was
			// loaded.
			get
			{
				// An empty table stands for no loaded table. Callers get the shared NotSupported
				// marker instead of an empty string, so they can tell no table from no selection.
				if (_gs1ModuleTable.Count == 0)				// Table was not available.
					return ConfigSymbologyEANUPCControl.NotSupported;

				string ret = "";
				if (comboBoxSizeType.SelectedItem!= null)
				{
					string strItemString = comboBoxSizeType.SelectedItem.ToString();

					if (_gs1ModuleTable.ContainsKey(strItemString)==true)
					{
						// Values are always GS1ModuleSizeItem, because only GS1ModuleSizeList adds
						// to the table.
						GS1ModuleSizeItem item = _gs1ModuleTable[strItemString] as GS1ModuleSizeItem;
						ret = item.ItemIndex.ToString();
					}
				}
				return ret ;
			}
			set
			{
				// Selects the entry whose index text equals the value. With several matches, the
				// last one in Hashtable order wins; no match leaves the selection unchanged.
				// GS1ModuleSizeList has to be set first, since this searches the table it fills.
				GS1ModuleSizeItem item = null;
				// A value of "2" matches an item whose ItemIndex prints as "2". The match is on
				// text, so "02" would not match. Setting SelectedItem raises
				// comboBoxSizeType_SelectedIndexChanged, which refreshes the description.
				foreach(string strKey in _gs1ModuleTable.Keys)
				{
					item = (GS1ModuleSizeItem)_gs1ModuleTable[strKey];
					if (item.ItemIndex.ToString().CompareTo(value)==0)
					{
						comboBoxSizeType.SelectedItem = strKey;
					}
				}
			}
		}
        /// <summary>
        /// Takes a ';'-separated list. An entry with two ':' fields is stored under its second
        /// field with no tolerance. With three or more fields, the first three go to
        /// GS1ModuleSizeItem with the second and third swapped, and the fourth and fifth, when
        /// present, are the tolerances. An empty string keeps the previous entries; null is
        /// swallowed by the outer catch.
        /// </summary>
        public string GS1ModuleSizeList
		{
			set
			{
				try
				{
					if (value.Length > 0)
					{
						comboBoxSizeType.Items.Clear();
						_gs1ModuleTable.Clear();

						string strMicrometer = Localizator.Translate("SymbolResult.Text.LengthUnit.MicrometerShort","Micrometer");
						// "[]" is replaced before splitting, so a translated unit containing ';'
						// or ':' would split an entry.
						string strReplaced = value.Replace("[]",strMicrometer);

						// split list in Elements (separator ';'
						string [] arL1 = strReplaced.Split(';');								
						string [] arL2 = null;
						GS1ModuleSizeItem item = null;

						// Each entry is parsed in its own try block, so one malformed entry is
						// dropped and the rest still load.
						for (int i = 0; i < arL1.Length; i++) 
						{
							try
							{
								// split each element (index:value)
								string strEl = arL1[i];
								// For example "1:A;2:B" gives the entries "1:A" and "2:B". Each
								// splits into two fields and is stored under "A" and "B".
								arL2 = strEl.Split(':');
								if (arL2.Length == 2)		// mandatory set of data are available
								{
									item = new GS1ModuleSizeItem(arL2[0],arL2[1],"0",null,null);
									// Hashtable.Add throws on a duplicate text. The inner catch
									// then drops that entry before it reaches the combo box, so
									// the first occurrence wins and table keys and combo items
									// stay one to one.
									_gs1ModuleTable.Add(arL2[1],item);
									comboBoxSizeType.Items.Add(arL2[1]);
								}
								else if (arL2.Length > 2)
								{
									string strMinTolerance=null;
									try
									{
										// An index past the end throws, and the empty catch leaves
										// the tolerance null. This is how a four-field entry gets
										// only a minimum.
										strMinTolerance = arL2[3];
									}
									catch
									{}
									string strMaxTolerance=null;
									try
									{
										strMaxTolerance = arL2[4];
									}
									catch
									{}
									item = new GS1ModuleSizeItem(arL2[0],arL2[2],arL2[1],strMinTolerance,strMaxTolerance);
									// The table key is the same display string put into the combo
									// box, tolerance suffix included. Lookups by selected text in
									// GS1ModuleSize and comboBoxSizeType_SelectedIndexChanged only
									// succeed while both stay identical.
									string strItem = item.ItemString;
									// Only a non-negative MinTolerance adds a tolerance suffix to
									// the display text. Otherwise the plain ItemString is both key
									// and item.
									if (item.MinTolerance >= 0)		// Tolerance was available
									{
										if (_isUnitSelectionMil)
										{
											// Tolerances are micrometers. Dividing by 1000 gives
											// millimeters for MillimeterToMil, so 250 becomes 0.25
											// mm. The suffix shows min and max with two decimals.
											float m1 = BasicFunctions.MillimeterToMil(item.MinTolerance/1000.0f );
											float m2 = BasicFunctions.MillimeterToMil(item.MaxTolerance/1000.0f );

											strItem = strItem + " (" +
													   m1.ToString("F2") + ResultNode.MilSymbol + " / " + 
													   m2.ToString("F2") + ResultNode.MilSymbol + ")";
										}
										else
											strItem = strItem + " (" + 
													   item.MinTolerance.ToString() + ResultNode.MicrometerShort + " / " + 
													   item.MaxTolerance.ToString() + ResultNode.MicrometerShort + ")";
									}
									// Because the suffix is part of the key, two entries with the
									// same ItemString but different tolerances both load. An exact
									// repeat throws and is dropped, as with a two-field duplicate.
									_gs1ModuleTable.Add(strItem,item);
									comboBoxSizeType.Items.Add(strItem);
								}
							}
							catch
							{}
						}

						// These three symbologies show panelOldConfigure instead of the norm
						// panel. Reload and comboBoxToleranceModuleSize_SelectedIndexChanged make
						// the same choice and must stay in step.
						if ((_codeType == Symbologies.Code_Aztec) || (_codeType == Symbologies.Code_PDF417) ||(_codeType == Symbologies.Code_MicroPDF))
						{
							panelOldConfigure.Visible = true;
						}
						else
							panelNormConfig.Visible = true;
					}
				}
				catch
				{}
			}
		}
        /// <summary>
        /// Reload and SaveConfigToXml work on this element directly. The setter only stores it, so
        /// assigning it after Load reloads nothing by itself.
        /// </summary>
        public XmlNode ConfigNode
        {
            get { return _configNode; }
            set { _configNode = value; }
        }
		public Symbologies CodeType
		{
			get { return _codeType; }
			set 
			{ 
				// Also retitles the control with the translated symbology name. Reload branches on
				// this type, so set it before Load.
				_codeType = value;
				Text = Verifier.SymbolResult.Functions.translateSymbologySpecial(_codeType);
			}
		}
		/// <summary>
		/// Standard parameter is default
		/// </summary>
		public bool IsParameterIndividuell
		{
			// True makes Reload read the per-check elements and SaveConfigToXml write them back.
			// False keeps only the norm module size and removes the quiet zone, ratio and code
			// height pages.
			get { return _isParameterIndividuell; }
			set { _isParameterIndividuell = value; }
		}
		/// <summary>
		/// IsDefaultControl indicates if this control is shown as default after startup
		/// </summary>
		public bool IsDefaultControl
		{
			get { return _isDefaultControl; }
			set 
			{ 
				// Read only by Reload in standard mode, where true removes the module size page.
				_isDefaultControl = value; 
			}
		}

		/// <summary>
		/// As with the quiet zone setter, true only records the flag and does not bring back a
		/// removed page. False calls MakeModuleSizeInvisible, and SaveConfigToXml saves module size
		/// only while the flag is true.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Value")]
		[Description("Indicating if CheckDigit is prooved or not")]
		public bool IsModuleSizeVisible
		{
			get { return _hasModuleSizeSetting; }
			set 
			{ 
				_hasModuleSizeSetting = value; 
				if (!value)
					MakeModuleSizeInvisible();
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Value")]
		[Description("Indicating if CheckDigit is prooved or not")]
		public bool IsQuietzoneVisible
		{
			get { return _hasQuietzoneSetting; }
			set 
			{ 
				_hasQuietzoneSetting = value; 
				// This setter only removes. The matching tab page is taken out and disposed, so
				// setting true later does not bring it back. Pages are found by a substring of
				// their designer names.
				if (!value)
				{
					TabPage tabPage = null;
					// Each name substring matches only one designer page, so removing inside this
					// index loop passes over no other match.
					for (int i = 0; i < tabControlAll.TabPages.Count; i++)
					{
						tabPage = tabControlAll.TabPages[i];
						if (tabPage.Name.Contains("QuietZone"))
						{
							tabControlAll.TabPages.Remove(tabPage);
							// Disposing the page also disposes the child controls placed on it.
							try{tabPage.Dispose();}catch{}
						}
					}
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Value")]
		[Description("Indicating if CheckDigit is prooved or not")]
		public bool IsRatioVisible
		{
			get { return _hasRatioSetting; }
			set 
			{ 
				_hasRatioSetting = value; 
				// Same one-way removal as IsQuietzoneVisible, matching "Ratio" in the page name.
				if (!value)
				{
					TabPage tabPage = null;
					for (int i = 0; i < tabControlAll.TabPages.Count; i++)
					{
						tabPage = tabControlAll.TabPages[i];
						if (tabPage.Name.Contains("Ratio"))
						{
							tabControlAll.TabPages.Remove(tabPage);
							try{tabPage.Dispose();}catch{}
						}
					}
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Value")]
		[Description("Indicating if IsCodeHeightVisible is prooved or not")]
		public bool IsCodeHeightVisible
		{
			get { return _hasCodeHeightSetting; }
			set 
			{ 
				_hasCodeHeightSetting = value;
                _hasCodeHeightSetting = false;
				if (!_hasCodeHeightSetting)
				{
					TabPage tabPage = null;
					for (int i = 0; i < tabControlAll.TabPages.Count; i++)
					{
						tabPage = tabControlAll.TabPages[i];
						if (tabPage.Name.Contains("CodeHeight"))
						{
							tabControlAll.TabPages.Remove(tabPage);
							try{tabPage.Dispose();}catch{}
						}
					}
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Value")]
		[Description("Indicating if IsGeneralVisible is prooved or not")]
		public bool HasGeneralSettings
		{
			// Reload reads this to hide labelNoProperties and to select the module size page when
			// the General page has nothing to show.
			get { return _hasGeneralSettings; }
			set { _hasGeneralSettings = value; }
		}
		#region windows-designer generated methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container before the base class disposes the child controls.
			if (disposing)
				if (components != null)
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControlAll = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.checkAllowMirredCode = new System.Windows.Forms.CheckBox();
            this.labelNoProperties = new System.Windows.Forms.Label();
            this.tabPageModulesize = new System.Windows.Forms.TabPage();
            this.panelAction = new System.Windows.Forms.Panel();
            this.labelToleranceType = new System.Windows.Forms.Label();
            this.comboBoxToleranceModuleSize = new System.Windows.Forms.ComboBox();
            this.comboBoxModuleSize = new System.Windows.Forms.ComboBox();
            this.labelModuleSize = new System.Windows.Forms.Label();
            this.panelNormConfig = new System.Windows.Forms.Panel();
            this.panelModulSizeNormConfig = new System.Windows.Forms.Panel();
            this.labelMDSizeNormConfigMDUnit = new System.Windows.Forms.Label();
            this.numericMDSizeNormConfigTo = new System.Windows.Forms.NumericUpDown();
            this.numericMDSizeNormConfigFrom = new System.Windows.Forms.NumericUpDown();
            this.labelMDSizeNormConfigMDTo = new System.Windows.Forms.Label();
            this.labelMDSizeNormConfigMDFrom = new System.Windows.Forms.Label();
            this.labelNormModuleSize = new System.Windows.Forms.Label();
            this.comboBoxSizeType = new System.Windows.Forms.ComboBox();
            this.textBoxDiscribtion = new System.Windows.Forms.TextBox();
            this.panelOldConfigure = new System.Windows.Forms.Panel();
            this.panelUserConfig = new System.Windows.Forms.Panel();
            this.labelUserMaxUnit = new System.Windows.Forms.Label();
            this.labelUserMinUnit = new System.Windows.Forms.Label();
            this.checkBoxUserMax = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMin = new System.Windows.Forms.CheckBox();
            this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.labelUserMax = new System.Windows.Forms.Label();
            this.labelUserMin = new System.Windows.Forms.Label();
            this.tabPageQuietZone = new System.Windows.Forms.TabPage();
            this.labelUserMaxRQ = new System.Windows.Forms.Label();
            this.labelUserMinRQ = new System.Windows.Forms.Label();
            this.labelUserMaxLQ = new System.Windows.Forms.Label();
            this.labelUserMinLQ = new System.Windows.Forms.Label();
            this.checkBoxUserMaxRightQZ = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMinRightQZ = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaxRightQZ = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinRightQZ = new System.Windows.Forms.NumericUpDown();
            this.labelUserMax2 = new System.Windows.Forms.Label();
            this.labelUserMin2 = new System.Windows.Forms.Label();
            this.labelToleranceType2 = new System.Windows.Forms.Label();
            this.comboBoxToleranceRightQZ = new System.Windows.Forms.ComboBox();
            this.comboBoxRightQuietzone = new System.Windows.Forms.ComboBox();
            this.labelRightQuietzone = new System.Windows.Forms.Label();
            this.checkBoxUserMaxLeftQZ = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMinLeftQZ = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaxLeftQZ = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinLeftQZ = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxToleranceLeftQZ = new System.Windows.Forms.ComboBox();
            this.comboBoxLeftQuietzone = new System.Windows.Forms.ComboBox();
            this.labelQuietzoneLeft = new System.Windows.Forms.Label();
            this.tabPageRatio = new System.Windows.Forms.TabPage();
            this.checkBoxUserMaxRatio = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMinRatio = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaxRatio = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinRatio = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxToleranceRatio = new System.Windows.Forms.ComboBox();
            this.comboBoxRatio = new System.Windows.Forms.ComboBox();
            this.labelRatio = new System.Windows.Forms.Label();
            this.tabPageCodeHeight = new System.Windows.Forms.TabPage();
            this.labelUserMaxCodeHeight = new System.Windows.Forms.Label();
            this.labelUserMinCodeHeight = new System.Windows.Forms.Label();
            this.checkBoxUserMaxCodeHeight = new System.Windows.Forms.CheckBox();
            this.checkBoxUserMinCodeHeight = new System.Windows.Forms.CheckBox();
            this.numericUpDownMaxCodeHeight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinCodeHeight = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxToleranceCodeHeight = new System.Windows.Forms.ComboBox();
            this.comboBoxCodeHeight = new System.Windows.Forms.ComboBox();
            this.labelCodeHeight = new System.Windows.Forms.Label();
            this.tabControlAll.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageModulesize.SuspendLayout();
            this.panelAction.SuspendLayout();
            this.panelNormConfig.SuspendLayout();
            this.panelModulSizeNormConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMDSizeNormConfigTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMDSizeNormConfigFrom)).BeginInit();
            this.panelUserConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
            this.tabPageQuietZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRightQZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinRightQZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLeftQZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinLeftQZ)).BeginInit();
            this.tabPageRatio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinRatio)).BeginInit();
            this.tabPageCodeHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCodeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinCodeHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Size = new System.Drawing.Size(410, 24);
            // 
            // tabControlAll
            // 
            this.tabControlAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlAll.Controls.Add(this.tabPageGeneral);
            this.tabControlAll.Controls.Add(this.tabPageModulesize);
            this.tabControlAll.Controls.Add(this.tabPageQuietZone);
            this.tabControlAll.Controls.Add(this.tabPageRatio);
            this.tabControlAll.Controls.Add(this.tabPageCodeHeight);
            this.tabControlAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabControlAll.Location = new System.Drawing.Point(3, 33);
            this.tabControlAll.Name = "tabControlAll";
            this.tabControlAll.SelectedIndex = 0;
            this.tabControlAll.Size = new System.Drawing.Size(410, 665);
            this.tabControlAll.TabIndex = 1;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkAllowMirredCode);
            this.tabPageGeneral.Controls.Add(this.labelNoProperties);
            this.tabPageGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(402, 636);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General settings";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // checkAllowMirredCode
            // 
            this.checkAllowMirredCode.AutoSize = true;
            this.checkAllowMirredCode.Location = new System.Drawing.Point(8, 13);
            this.checkAllowMirredCode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkAllowMirredCode.Name = "checkAllowMirredCode";
            this.checkAllowMirredCode.Size = new System.Drawing.Size(153, 20);
            this.checkAllowMirredCode.TabIndex = 53;
            this.checkAllowMirredCode.Text = "Allow mirrored codes";
            this.checkAllowMirredCode.UseVisualStyleBackColor = true;
            this.checkAllowMirredCode.Visible = false;
            // 
            // labelNoProperties
            // 
            this.labelNoProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNoProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelNoProperties.Location = new System.Drawing.Point(6, 15);
            this.labelNoProperties.Name = "labelNoProperties";
            this.labelNoProperties.Size = new System.Drawing.Size(370, 21);
            this.labelNoProperties.TabIndex = 51;
            this.labelNoProperties.Text = "<No properties to configure>";
            // 
            // tabPageModulesize
            // 
            this.tabPageModulesize.Controls.Add(this.panelAction);
            this.tabPageModulesize.Controls.Add(this.panelNormConfig);
            this.tabPageModulesize.Controls.Add(this.panelOldConfigure);
            this.tabPageModulesize.Controls.Add(this.panelUserConfig);
            this.tabPageModulesize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabPageModulesize.Location = new System.Drawing.Point(4, 25);
            this.tabPageModulesize.Name = "tabPageModulesize";
            this.tabPageModulesize.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModulesize.Size = new System.Drawing.Size(402, 636);
            this.tabPageModulesize.TabIndex = 1;
            this.tabPageModulesize.Text = "Module Size";
            this.tabPageModulesize.UseVisualStyleBackColor = true;
            // 
            // panelAction
            // 
            this.panelAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAction.Controls.Add(this.labelToleranceType);
            this.panelAction.Controls.Add(this.comboBoxToleranceModuleSize);
            this.panelAction.Controls.Add(this.comboBoxModuleSize);
            this.panelAction.Controls.Add(this.labelModuleSize);
            this.panelAction.Location = new System.Drawing.Point(0, 3);
            this.panelAction.Name = "panelAction";
            this.panelAction.Size = new System.Drawing.Size(396, 65);
            this.panelAction.TabIndex = 52;
            this.panelAction.Visible = false;
            // 
            // labelToleranceType
            // 
            this.labelToleranceType.Location = new System.Drawing.Point(31, 35);
            this.labelToleranceType.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelToleranceType.Name = "labelToleranceType";
            this.labelToleranceType.Size = new System.Drawing.Size(137, 20);
            this.labelToleranceType.TabIndex = 51;
            this.labelToleranceType.Text = "Tolerance:";
            // 
            // comboBoxToleranceModuleSize
            // 
            this.comboBoxToleranceModuleSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxToleranceModuleSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceModuleSize.FormattingEnabled = true;
            this.comboBoxToleranceModuleSize.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxToleranceModuleSize.Location = new System.Drawing.Point(193, 34);
            this.comboBoxToleranceModuleSize.Name = "comboBoxToleranceModuleSize";
            this.comboBoxToleranceModuleSize.Size = new System.Drawing.Size(193, 24);
            this.comboBoxToleranceModuleSize.TabIndex = 49;
            this.comboBoxToleranceModuleSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxToleranceModuleSize_SelectedIndexChanged);
            // 
            // comboBoxModuleSize
            // 
            this.comboBoxModuleSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxModuleSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModuleSize.FormattingEnabled = true;
            this.comboBoxModuleSize.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxModuleSize.Location = new System.Drawing.Point(192, 6);
            this.comboBoxModuleSize.Name = "comboBoxModuleSize";
            this.comboBoxModuleSize.Size = new System.Drawing.Size(194, 24);
            this.comboBoxModuleSize.TabIndex = 48;
            // 
            // labelModuleSize
            // 
            this.labelModuleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelModuleSize.Location = new System.Drawing.Point(10, 6);
            this.labelModuleSize.Name = "labelModuleSize";
            this.labelModuleSize.Size = new System.Drawing.Size(169, 21);
            this.labelModuleSize.TabIndex = 50;
            this.labelModuleSize.Text = "Module Size:";
            // 
            // panelNormConfig
            // 
            this.panelNormConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNormConfig.Controls.Add(this.panelModulSizeNormConfig);
            this.panelNormConfig.Controls.Add(this.labelNormModuleSize);
            this.panelNormConfig.Controls.Add(this.comboBoxSizeType);
            this.panelNormConfig.Controls.Add(this.textBoxDiscribtion);
            this.panelNormConfig.Location = new System.Drawing.Point(26, 73);
            this.panelNormConfig.Name = "panelNormConfig";
            this.panelNormConfig.Size = new System.Drawing.Size(371, 207);
            this.panelNormConfig.TabIndex = 50;
            this.panelNormConfig.Visible = false;
            // 
            // panelModulSizeNormConfig
            // 
            this.panelModulSizeNormConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelModulSizeNormConfig.Controls.Add(this.labelMDSizeNormConfigMDUnit);
            this.panelModulSizeNormConfig.Controls.Add(this.numericMDSizeNormConfigTo);
            this.panelModulSizeNormConfig.Controls.Add(this.numericMDSizeNormConfigFrom);
            this.panelModulSizeNormConfig.Controls.Add(this.labelMDSizeNormConfigMDTo);
            this.panelModulSizeNormConfig.Controls.Add(this.labelMDSizeNormConfigMDFrom);
            this.panelModulSizeNormConfig.Location = new System.Drawing.Point(8, 31);
            this.panelModulSizeNormConfig.Name = "panelModulSizeNormConfig";
            this.panelModulSizeNormConfig.Size = new System.Drawing.Size(352, 170);
            this.panelModulSizeNormConfig.TabIndex = 52;
            this.panelModulSizeNormConfig.Visible = false;
            // 
            // labelMDSizeNormConfigMDUnit
            // 
            this.labelMDSizeNormConfigMDUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMDSizeNormConfigMDUnit.Location = new System.Drawing.Point(247, 15);
            this.labelMDSizeNormConfigMDUnit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelMDSizeNormConfigMDUnit.Name = "labelMDSizeNormConfigMDUnit";
            this.labelMDSizeNormConfigMDUnit.Size = new System.Drawing.Size(42, 22);
            this.labelMDSizeNormConfigMDUnit.TabIndex = 53;
            this.labelMDSizeNormConfigMDUnit.Text = "##";
            this.labelMDSizeNormConfigMDUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericMDSizeNormConfigTo
            // 
            this.numericMDSizeNormConfigTo.Location = new System.Drawing.Point(180, 15);
            this.numericMDSizeNormConfigTo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericMDSizeNormConfigTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericMDSizeNormConfigTo.Name = "numericMDSizeNormConfigTo";
            this.numericMDSizeNormConfigTo.Size = new System.Drawing.Size(60, 22);
            this.numericMDSizeNormConfigTo.TabIndex = 48;
            this.numericMDSizeNormConfigTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericMDSizeNormConfigTo.Value = new decimal(new int[] {
            615,
            0,
            0,
            0});
            // 
            // numericMDSizeNormConfigFrom
            // 
            this.numericMDSizeNormConfigFrom.Location = new System.Drawing.Point(63, 15);
            this.numericMDSizeNormConfigFrom.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericMDSizeNormConfigFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericMDSizeNormConfigFrom.Name = "numericMDSizeNormConfigFrom";
            this.numericMDSizeNormConfigFrom.Size = new System.Drawing.Size(60, 22);
            this.numericMDSizeNormConfigFrom.TabIndex = 47;
            this.numericMDSizeNormConfigFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericMDSizeNormConfigFrom.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // labelMDSizeNormConfigMDTo
            // 
            this.labelMDSizeNormConfigMDTo.Location = new System.Drawing.Point(138, 15);
            this.labelMDSizeNormConfigMDTo.Name = "labelMDSizeNormConfigMDTo";
            this.labelMDSizeNormConfigMDTo.Size = new System.Drawing.Size(40, 22);
            this.labelMDSizeNormConfigMDTo.TabIndex = 50;
            this.labelMDSizeNormConfigMDTo.Text = "to";
            this.labelMDSizeNormConfigMDTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMDSizeNormConfigMDFrom
            // 
            this.labelMDSizeNormConfigMDFrom.Location = new System.Drawing.Point(16, 15);
            this.labelMDSizeNormConfigMDFrom.Name = "labelMDSizeNormConfigMDFrom";
            this.labelMDSizeNormConfigMDFrom.Size = new System.Drawing.Size(40, 22);
            this.labelMDSizeNormConfigMDFrom.TabIndex = 49;
            this.labelMDSizeNormConfigMDFrom.Text = "from";
            this.labelMDSizeNormConfigMDFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNormModuleSize
            // 
            this.labelNormModuleSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNormModuleSize.Location = new System.Drawing.Point(5, 8);
            this.labelNormModuleSize.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelNormModuleSize.Name = "labelNormModuleSize";
            this.labelNormModuleSize.Size = new System.Drawing.Size(363, 21);
            this.labelNormModuleSize.TabIndex = 51;
            this.labelNormModuleSize.Text = "Module size according to specification:";
            // 
            // comboBoxSizeType
            // 
            this.comboBoxSizeType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSizeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSizeType.FormattingEnabled = true;
            this.comboBoxSizeType.Location = new System.Drawing.Point(8, 35);
            this.comboBoxSizeType.Name = "comboBoxSizeType";
            this.comboBoxSizeType.Size = new System.Drawing.Size(337, 24);
            this.comboBoxSizeType.TabIndex = 48;
            this.comboBoxSizeType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSizeType_SelectedIndexChanged);
            // 
            // textBoxDiscribtion
            // 
            this.textBoxDiscribtion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDiscribtion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxDiscribtion.Location = new System.Drawing.Point(10, 65);
            this.textBoxDiscribtion.Multiline = true;
            this.textBoxDiscribtion.Name = "textBoxDiscribtion";
            this.textBoxDiscribtion.ReadOnly = true;
            this.textBoxDiscribtion.Size = new System.Drawing.Size(337, 136);
            this.textBoxDiscribtion.TabIndex = 49;
            // 
            // panelOldConfigure
            // 
            this.panelOldConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOldConfigure.Location = new System.Drawing.Point(26, 73);
            this.panelOldConfigure.Name = "panelOldConfigure";
            this.panelOldConfigure.Size = new System.Drawing.Size(369, 204);
            this.panelOldConfigure.TabIndex = 53;
            this.panelOldConfigure.Visible = false;
            // 
            // panelUserConfig
            // 
            this.panelUserConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUserConfig.Controls.Add(this.labelUserMaxUnit);
            this.panelUserConfig.Controls.Add(this.labelUserMinUnit);
            this.panelUserConfig.Controls.Add(this.checkBoxUserMax);
            this.panelUserConfig.Controls.Add(this.checkBoxUserMin);
            this.panelUserConfig.Controls.Add(this.numericUpDownMax);
            this.panelUserConfig.Controls.Add(this.numericUpDownMin);
            this.panelUserConfig.Controls.Add(this.labelUserMax);
            this.panelUserConfig.Controls.Add(this.labelUserMin);
            this.panelUserConfig.Location = new System.Drawing.Point(26, 73);
            this.panelUserConfig.Name = "panelUserConfig";
            this.panelUserConfig.Size = new System.Drawing.Size(369, 65);
            this.panelUserConfig.TabIndex = 51;
            this.panelUserConfig.Visible = false;
            // 
            // labelUserMaxUnit
            // 
            this.labelUserMaxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMaxUnit.Location = new System.Drawing.Point(262, 33);
            this.labelUserMaxUnit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMaxUnit.Name = "labelUserMaxUnit";
            this.labelUserMaxUnit.Size = new System.Drawing.Size(104, 20);
            this.labelUserMaxUnit.TabIndex = 53;
            this.labelUserMaxUnit.Text = "##";
            // 
            // labelUserMinUnit
            // 
            this.labelUserMinUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMinUnit.Location = new System.Drawing.Point(262, 8);
            this.labelUserMinUnit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMinUnit.Name = "labelUserMinUnit";
            this.labelUserMinUnit.Size = new System.Drawing.Size(104, 20);
            this.labelUserMinUnit.TabIndex = 52;
            this.labelUserMinUnit.Text = "##";
            // 
            // checkBoxUserMax
            // 
            this.checkBoxUserMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMax.AutoSize = true;
            this.checkBoxUserMax.Location = new System.Drawing.Point(172, 35);
            this.checkBoxUserMax.Name = "checkBoxUserMax";
            this.checkBoxUserMax.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMax.TabIndex = 48;
            this.checkBoxUserMax.UseVisualStyleBackColor = true;
            this.checkBoxUserMax.CheckedChanged += new System.EventHandler(this.checkBoxUserMax_CheckedChanged);
            // 
            // checkBoxUserMin
            // 
            this.checkBoxUserMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMin.AutoSize = true;
            this.checkBoxUserMin.Location = new System.Drawing.Point(172, 8);
            this.checkBoxUserMin.Name = "checkBoxUserMin";
            this.checkBoxUserMin.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMin.TabIndex = 46;
            this.checkBoxUserMin.UseVisualStyleBackColor = true;
            this.checkBoxUserMin.CheckedChanged += new System.EventHandler(this.checkBoxUserMin_CheckedChanged);
            // 
            // numericUpDownMax
            // 
            this.numericUpDownMax.Enabled = false;
            this.numericUpDownMax.Location = new System.Drawing.Point(193, 33);
            this.numericUpDownMax.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMax.Name = "numericUpDownMax";
            this.numericUpDownMax.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMax.TabIndex = 49;
            this.numericUpDownMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMin
            // 
            this.numericUpDownMin.Enabled = false;
            this.numericUpDownMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMin.Location = new System.Drawing.Point(193, 4);
            this.numericUpDownMin.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMin.Name = "numericUpDownMin";
            this.numericUpDownMin.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMin.TabIndex = 47;
            // 
            // labelUserMax
            // 
            this.labelUserMax.Location = new System.Drawing.Point(6, 35);
            this.labelUserMax.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMax.Name = "labelUserMax";
            this.labelUserMax.Size = new System.Drawing.Size(120, 20);
            this.labelUserMax.TabIndex = 51;
            this.labelUserMax.Text = "User Max:";
            // 
            // labelUserMin
            // 
            this.labelUserMin.Location = new System.Drawing.Point(6, 8);
            this.labelUserMin.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMin.Name = "labelUserMin";
            this.labelUserMin.Size = new System.Drawing.Size(120, 20);
            this.labelUserMin.TabIndex = 50;
            this.labelUserMin.Text = "User Min:";
            // 
            // tabPageQuietZone
            // 
            this.tabPageQuietZone.Controls.Add(this.labelUserMaxRQ);
            this.tabPageQuietZone.Controls.Add(this.labelUserMinRQ);
            this.tabPageQuietZone.Controls.Add(this.labelUserMaxLQ);
            this.tabPageQuietZone.Controls.Add(this.labelUserMinLQ);
            this.tabPageQuietZone.Controls.Add(this.checkBoxUserMaxRightQZ);
            this.tabPageQuietZone.Controls.Add(this.checkBoxUserMinRightQZ);
            this.tabPageQuietZone.Controls.Add(this.numericUpDownMaxRightQZ);
            this.tabPageQuietZone.Controls.Add(this.numericUpDownMinRightQZ);
            this.tabPageQuietZone.Controls.Add(this.labelUserMax2);
            this.tabPageQuietZone.Controls.Add(this.labelUserMin2);
            this.tabPageQuietZone.Controls.Add(this.labelToleranceType2);
            this.tabPageQuietZone.Controls.Add(this.comboBoxToleranceRightQZ);
            this.tabPageQuietZone.Controls.Add(this.comboBoxRightQuietzone);
            this.tabPageQuietZone.Controls.Add(this.labelRightQuietzone);
            this.tabPageQuietZone.Controls.Add(this.checkBoxUserMaxLeftQZ);
            this.tabPageQuietZone.Controls.Add(this.checkBoxUserMinLeftQZ);
            this.tabPageQuietZone.Controls.Add(this.numericUpDownMaxLeftQZ);
            this.tabPageQuietZone.Controls.Add(this.numericUpDownMinLeftQZ);
            this.tabPageQuietZone.Controls.Add(this.label4);
            this.tabPageQuietZone.Controls.Add(this.label5);
            this.tabPageQuietZone.Controls.Add(this.label6);
            this.tabPageQuietZone.Controls.Add(this.comboBoxToleranceLeftQZ);
            this.tabPageQuietZone.Controls.Add(this.comboBoxLeftQuietzone);
            this.tabPageQuietZone.Controls.Add(this.labelQuietzoneLeft);
            this.tabPageQuietZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabPageQuietZone.Location = new System.Drawing.Point(4, 25);
            this.tabPageQuietZone.Name = "tabPageQuietZone";
            this.tabPageQuietZone.Size = new System.Drawing.Size(402, 636);
            this.tabPageQuietZone.TabIndex = 2;
            this.tabPageQuietZone.Text = "Quiet Zone";
            this.tabPageQuietZone.UseVisualStyleBackColor = true;
            // 
            // labelUserMaxRQ
            // 
            this.labelUserMaxRQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMaxRQ.Location = new System.Drawing.Point(283, 242);
            this.labelUserMaxRQ.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMaxRQ.Name = "labelUserMaxRQ";
            this.labelUserMaxRQ.Size = new System.Drawing.Size(116, 20);
            this.labelUserMaxRQ.TabIndex = 73;
            this.labelUserMaxRQ.Text = "##";
            // 
            // labelUserMinRQ
            // 
            this.labelUserMinRQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMinRQ.Location = new System.Drawing.Point(283, 216);
            this.labelUserMinRQ.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMinRQ.Name = "labelUserMinRQ";
            this.labelUserMinRQ.Size = new System.Drawing.Size(116, 20);
            this.labelUserMinRQ.TabIndex = 72;
            this.labelUserMinRQ.Text = "##";
            // 
            // labelUserMaxLQ
            // 
            this.labelUserMaxLQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMaxLQ.Location = new System.Drawing.Point(283, 106);
            this.labelUserMaxLQ.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMaxLQ.Name = "labelUserMaxLQ";
            this.labelUserMaxLQ.Size = new System.Drawing.Size(116, 20);
            this.labelUserMaxLQ.TabIndex = 71;
            this.labelUserMaxLQ.Text = "##";
            // 
            // labelUserMinLQ
            // 
            this.labelUserMinLQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMinLQ.Location = new System.Drawing.Point(283, 81);
            this.labelUserMinLQ.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMinLQ.Name = "labelUserMinLQ";
            this.labelUserMinLQ.Size = new System.Drawing.Size(116, 20);
            this.labelUserMinLQ.TabIndex = 70;
            this.labelUserMinLQ.Text = "##";
            // 
            // checkBoxUserMaxRightQZ
            // 
            this.checkBoxUserMaxRightQZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMaxRightQZ.AutoSize = true;
            this.checkBoxUserMaxRightQZ.Location = new System.Drawing.Point(193, 248);
            this.checkBoxUserMaxRightQZ.Name = "checkBoxUserMaxRightQZ";
            this.checkBoxUserMaxRightQZ.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMaxRightQZ.TabIndex = 61;
            this.checkBoxUserMaxRightQZ.UseVisualStyleBackColor = true;
            this.checkBoxUserMaxRightQZ.CheckedChanged += new System.EventHandler(this.checkBoxUserMaxRightQZ_CheckedChanged);
            // 
            // checkBoxUserMinRightQZ
            // 
            this.checkBoxUserMinRightQZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMinRightQZ.AutoSize = true;
            this.checkBoxUserMinRightQZ.Location = new System.Drawing.Point(193, 218);
            this.checkBoxUserMinRightQZ.Name = "checkBoxUserMinRightQZ";
            this.checkBoxUserMinRightQZ.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMinRightQZ.TabIndex = 58;
            this.checkBoxUserMinRightQZ.UseVisualStyleBackColor = true;
            this.checkBoxUserMinRightQZ.CheckedChanged += new System.EventHandler(this.checkBoxUserMinRightQZ_CheckedChanged);
            // 
            // numericUpDownMaxRightQZ
            // 
            this.numericUpDownMaxRightQZ.Enabled = false;
            this.numericUpDownMaxRightQZ.Location = new System.Drawing.Point(214, 244);
            this.numericUpDownMaxRightQZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMaxRightQZ.Name = "numericUpDownMaxRightQZ";
            this.numericUpDownMaxRightQZ.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMaxRightQZ.TabIndex = 62;
            this.numericUpDownMaxRightQZ.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMinRightQZ
            // 
            this.numericUpDownMinRightQZ.Enabled = false;
            this.numericUpDownMinRightQZ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMinRightQZ.Location = new System.Drawing.Point(214, 214);
            this.numericUpDownMinRightQZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMinRightQZ.Name = "numericUpDownMinRightQZ";
            this.numericUpDownMinRightQZ.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMinRightQZ.TabIndex = 59;
            // 
            // labelUserMax2
            // 
            this.labelUserMax2.Location = new System.Drawing.Point(24, 248);
            this.labelUserMax2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMax2.Name = "labelUserMax2";
            this.labelUserMax2.Size = new System.Drawing.Size(120, 20);
            this.labelUserMax2.TabIndex = 65;
            this.labelUserMax2.Text = "User Max:";
            // 
            // labelUserMin2
            // 
            this.labelUserMin2.Location = new System.Drawing.Point(24, 218);
            this.labelUserMin2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMin2.Name = "labelUserMin2";
            this.labelUserMin2.Size = new System.Drawing.Size(120, 20);
            this.labelUserMin2.TabIndex = 64;
            this.labelUserMin2.Text = "User Min:";
            // 
            // labelToleranceType2
            // 
            this.labelToleranceType2.Location = new System.Drawing.Point(24, 183);
            this.labelToleranceType2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelToleranceType2.Name = "labelToleranceType2";
            this.labelToleranceType2.Size = new System.Drawing.Size(120, 20);
            this.labelToleranceType2.TabIndex = 63;
            this.labelToleranceType2.Text = "Tolerance:";
            // 
            // comboBoxToleranceRightQZ
            // 
            this.comboBoxToleranceRightQZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxToleranceRightQZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceRightQZ.FormattingEnabled = true;
            this.comboBoxToleranceRightQZ.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxToleranceRightQZ.Location = new System.Drawing.Point(193, 182);
            this.comboBoxToleranceRightQZ.Name = "comboBoxToleranceRightQZ";
            this.comboBoxToleranceRightQZ.Size = new System.Drawing.Size(185, 24);
            this.comboBoxToleranceRightQZ.TabIndex = 57;
            this.comboBoxToleranceRightQZ.SelectedIndexChanged += new System.EventHandler(this.comboBoxToleranceRightQZ_SelectedIndexChanged);
            // 
            // comboBoxRightQuietzone
            // 
            this.comboBoxRightQuietzone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRightQuietzone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRightQuietzone.FormattingEnabled = true;
            this.comboBoxRightQuietzone.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxRightQuietzone.Location = new System.Drawing.Point(193, 149);
            this.comboBoxRightQuietzone.Name = "comboBoxRightQuietzone";
            this.comboBoxRightQuietzone.Size = new System.Drawing.Size(185, 24);
            this.comboBoxRightQuietzone.TabIndex = 56;
            // 
            // labelRightQuietzone
            // 
            this.labelRightQuietzone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRightQuietzone.Location = new System.Drawing.Point(3, 149);
            this.labelRightQuietzone.Name = "labelRightQuietzone";
            this.labelRightQuietzone.Size = new System.Drawing.Size(184, 20);
            this.labelRightQuietzone.TabIndex = 60;
            this.labelRightQuietzone.Text = "Right Quietzone:";
            // 
            // checkBoxUserMaxLeftQZ
            // 
            this.checkBoxUserMaxLeftQZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMaxLeftQZ.AutoSize = true;
            this.checkBoxUserMaxLeftQZ.Location = new System.Drawing.Point(193, 112);
            this.checkBoxUserMaxLeftQZ.Name = "checkBoxUserMaxLeftQZ";
            this.checkBoxUserMaxLeftQZ.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMaxLeftQZ.TabIndex = 51;
            this.checkBoxUserMaxLeftQZ.UseVisualStyleBackColor = true;
            this.checkBoxUserMaxLeftQZ.CheckedChanged += new System.EventHandler(this.checkBoxUserMaxLeftQZ_CheckedChanged);
            // 
            // checkBoxUserMinLeftQZ
            // 
            this.checkBoxUserMinLeftQZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMinLeftQZ.AutoSize = true;
            this.checkBoxUserMinLeftQZ.Location = new System.Drawing.Point(193, 81);
            this.checkBoxUserMinLeftQZ.Name = "checkBoxUserMinLeftQZ";
            this.checkBoxUserMinLeftQZ.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMinLeftQZ.TabIndex = 48;
            this.checkBoxUserMinLeftQZ.UseVisualStyleBackColor = true;
            this.checkBoxUserMinLeftQZ.CheckedChanged += new System.EventHandler(this.checkBoxUserMinLeftQZ_CheckedChanged);
            // 
            // numericUpDownMaxLeftQZ
            // 
            this.numericUpDownMaxLeftQZ.Enabled = false;
            this.numericUpDownMaxLeftQZ.Location = new System.Drawing.Point(214, 108);
            this.numericUpDownMaxLeftQZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMaxLeftQZ.Name = "numericUpDownMaxLeftQZ";
            this.numericUpDownMaxLeftQZ.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMaxLeftQZ.TabIndex = 52;
            this.numericUpDownMaxLeftQZ.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMinLeftQZ
            // 
            this.numericUpDownMinLeftQZ.Enabled = false;
            this.numericUpDownMinLeftQZ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMinLeftQZ.Location = new System.Drawing.Point(214, 79);
            this.numericUpDownMinLeftQZ.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMinLeftQZ.Name = "numericUpDownMinLeftQZ";
            this.numericUpDownMinLeftQZ.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMinLeftQZ.TabIndex = 49;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 111);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.TabIndex = 55;
            this.label4.Text = "User Max:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(24, 78);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 20);
            this.label5.TabIndex = 54;
            this.label5.Text = "User Min:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 45);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 20);
            this.label6.TabIndex = 53;
            this.label6.Text = "Tolerance:";
            // 
            // comboBoxToleranceLeftQZ
            // 
            this.comboBoxToleranceLeftQZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxToleranceLeftQZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceLeftQZ.FormattingEnabled = true;
            this.comboBoxToleranceLeftQZ.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxToleranceLeftQZ.Location = new System.Drawing.Point(193, 44);
            this.comboBoxToleranceLeftQZ.Name = "comboBoxToleranceLeftQZ";
            this.comboBoxToleranceLeftQZ.Size = new System.Drawing.Size(185, 24);
            this.comboBoxToleranceLeftQZ.TabIndex = 47;
            this.comboBoxToleranceLeftQZ.SelectedIndexChanged += new System.EventHandler(this.comboBoxToleranceLeftQZ_SelectedIndexChanged);
            // 
            // comboBoxLeftQuietzone
            // 
            this.comboBoxLeftQuietzone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLeftQuietzone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLeftQuietzone.FormattingEnabled = true;
            this.comboBoxLeftQuietzone.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxLeftQuietzone.Location = new System.Drawing.Point(193, 11);
            this.comboBoxLeftQuietzone.Name = "comboBoxLeftQuietzone";
            this.comboBoxLeftQuietzone.Size = new System.Drawing.Size(185, 24);
            this.comboBoxLeftQuietzone.TabIndex = 46;
            // 
            // labelQuietzoneLeft
            // 
            this.labelQuietzoneLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelQuietzoneLeft.Location = new System.Drawing.Point(3, 11);
            this.labelQuietzoneLeft.Name = "labelQuietzoneLeft";
            this.labelQuietzoneLeft.Size = new System.Drawing.Size(184, 20);
            this.labelQuietzoneLeft.TabIndex = 50;
            this.labelQuietzoneLeft.Text = "Left Quietzone:";
            // 
            // tabPageRatio
            // 
            this.tabPageRatio.Controls.Add(this.checkBoxUserMaxRatio);
            this.tabPageRatio.Controls.Add(this.checkBoxUserMinRatio);
            this.tabPageRatio.Controls.Add(this.numericUpDownMaxRatio);
            this.tabPageRatio.Controls.Add(this.numericUpDownMinRatio);
            this.tabPageRatio.Controls.Add(this.label1);
            this.tabPageRatio.Controls.Add(this.label2);
            this.tabPageRatio.Controls.Add(this.label3);
            this.tabPageRatio.Controls.Add(this.comboBoxToleranceRatio);
            this.tabPageRatio.Controls.Add(this.comboBoxRatio);
            this.tabPageRatio.Controls.Add(this.labelRatio);
            this.tabPageRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabPageRatio.Location = new System.Drawing.Point(4, 25);
            this.tabPageRatio.Name = "tabPageRatio";
            this.tabPageRatio.Size = new System.Drawing.Size(402, 636);
            this.tabPageRatio.TabIndex = 3;
            this.tabPageRatio.Text = "Ratio";
            this.tabPageRatio.UseVisualStyleBackColor = true;
            // 
            // checkBoxUserMaxRatio
            // 
            this.checkBoxUserMaxRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMaxRatio.AutoSize = true;
            this.checkBoxUserMaxRatio.Location = new System.Drawing.Point(193, 103);
            this.checkBoxUserMaxRatio.Name = "checkBoxUserMaxRatio";
            this.checkBoxUserMaxRatio.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMaxRatio.TabIndex = 51;
            this.checkBoxUserMaxRatio.UseVisualStyleBackColor = true;
            this.checkBoxUserMaxRatio.CheckedChanged += new System.EventHandler(this.checkBoxUserMaxRatio_CheckedChanged);
            // 
            // checkBoxUserMinRatio
            // 
            this.checkBoxUserMinRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMinRatio.AutoSize = true;
            this.checkBoxUserMinRatio.Location = new System.Drawing.Point(193, 77);
            this.checkBoxUserMinRatio.Name = "checkBoxUserMinRatio";
            this.checkBoxUserMinRatio.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMinRatio.TabIndex = 48;
            this.checkBoxUserMinRatio.UseVisualStyleBackColor = true;
            this.checkBoxUserMinRatio.CheckedChanged += new System.EventHandler(this.checkBoxUserMinRatio_CheckedChanged);
            // 
            // numericUpDownMaxRatio
            // 
            this.numericUpDownMaxRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMaxRatio.DecimalPlaces = 1;
            this.numericUpDownMaxRatio.Enabled = false;
            this.numericUpDownMaxRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMaxRatio.Location = new System.Drawing.Point(228, 99);
            this.numericUpDownMaxRatio.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMaxRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxRatio.Name = "numericUpDownMaxRatio";
            this.numericUpDownMaxRatio.Size = new System.Drawing.Size(114, 22);
            this.numericUpDownMaxRatio.TabIndex = 52;
            this.numericUpDownMaxRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMinRatio
            // 
            this.numericUpDownMinRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMinRatio.DecimalPlaces = 1;
            this.numericUpDownMinRatio.Enabled = false;
            this.numericUpDownMinRatio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMinRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinRatio.Location = new System.Drawing.Point(228, 74);
            this.numericUpDownMinRatio.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMinRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMinRatio.Name = "numericUpDownMinRatio";
            this.numericUpDownMinRatio.Size = new System.Drawing.Size(114, 22);
            this.numericUpDownMinRatio.TabIndex = 49;
            this.numericUpDownMinRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 99);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 55;
            this.label1.Text = "User Max:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 74);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 54;
            this.label2.Text = "User Min:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 42);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.TabIndex = 53;
            this.label3.Text = "Tolerance:";
            // 
            // comboBoxToleranceRatio
            // 
            this.comboBoxToleranceRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxToleranceRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceRatio.FormattingEnabled = true;
            this.comboBoxToleranceRatio.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxToleranceRatio.Location = new System.Drawing.Point(193, 42);
            this.comboBoxToleranceRatio.Name = "comboBoxToleranceRatio";
            this.comboBoxToleranceRatio.Size = new System.Drawing.Size(149, 24);
            this.comboBoxToleranceRatio.TabIndex = 47;
            this.comboBoxToleranceRatio.SelectedIndexChanged += new System.EventHandler(this.comboBoxToleranceRatio_SelectedIndexChanged);
            // 
            // comboBoxRatio
            // 
            this.comboBoxRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRatio.FormattingEnabled = true;
            this.comboBoxRatio.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxRatio.Location = new System.Drawing.Point(193, 11);
            this.comboBoxRatio.Name = "comboBoxRatio";
            this.comboBoxRatio.Size = new System.Drawing.Size(149, 24);
            this.comboBoxRatio.TabIndex = 46;
            // 
            // labelRatio
            // 
            this.labelRatio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRatio.Location = new System.Drawing.Point(3, 11);
            this.labelRatio.Name = "labelRatio";
            this.labelRatio.Size = new System.Drawing.Size(184, 20);
            this.labelRatio.TabIndex = 50;
            this.labelRatio.Text = "Ratio:";
            // 
            // tabPageCodeHeight
            // 
            this.tabPageCodeHeight.Controls.Add(this.labelUserMaxCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.labelUserMinCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.checkBoxUserMaxCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.checkBoxUserMinCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.numericUpDownMaxCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.numericUpDownMinCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.label7);
            this.tabPageCodeHeight.Controls.Add(this.label8);
            this.tabPageCodeHeight.Controls.Add(this.label9);
            this.tabPageCodeHeight.Controls.Add(this.comboBoxToleranceCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.comboBoxCodeHeight);
            this.tabPageCodeHeight.Controls.Add(this.labelCodeHeight);
            this.tabPageCodeHeight.Location = new System.Drawing.Point(4, 25);
            this.tabPageCodeHeight.Name = "tabPageCodeHeight";
            this.tabPageCodeHeight.Size = new System.Drawing.Size(402, 636);
            this.tabPageCodeHeight.TabIndex = 4;
            this.tabPageCodeHeight.Text = "Code Height";
            this.tabPageCodeHeight.UseVisualStyleBackColor = true;
            // 
            // labelUserMaxCodeHeight
            // 
            this.labelUserMaxCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMaxCodeHeight.Location = new System.Drawing.Point(283, 117);
            this.labelUserMaxCodeHeight.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMaxCodeHeight.Name = "labelUserMaxCodeHeight";
            this.labelUserMaxCodeHeight.Size = new System.Drawing.Size(116, 20);
            this.labelUserMaxCodeHeight.TabIndex = 80;
            this.labelUserMaxCodeHeight.Text = "##";
            // 
            // labelUserMinCodeHeight
            // 
            this.labelUserMinCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUserMinCodeHeight.Location = new System.Drawing.Point(283, 83);
            this.labelUserMinCodeHeight.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelUserMinCodeHeight.Name = "labelUserMinCodeHeight";
            this.labelUserMinCodeHeight.Size = new System.Drawing.Size(116, 20);
            this.labelUserMinCodeHeight.TabIndex = 79;
            this.labelUserMinCodeHeight.Text = "##";
            // 
            // checkBoxUserMaxCodeHeight
            // 
            this.checkBoxUserMaxCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMaxCodeHeight.AutoSize = true;
            this.checkBoxUserMaxCodeHeight.Location = new System.Drawing.Point(193, 119);
            this.checkBoxUserMaxCodeHeight.Name = "checkBoxUserMaxCodeHeight";
            this.checkBoxUserMaxCodeHeight.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMaxCodeHeight.TabIndex = 74;
            this.checkBoxUserMaxCodeHeight.UseVisualStyleBackColor = true;
            this.checkBoxUserMaxCodeHeight.CheckedChanged += new System.EventHandler(this.checkBoxUserMaxCodeHeight_CheckedChanged);
            // 
            // checkBoxUserMinCodeHeight
            // 
            this.checkBoxUserMinCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxUserMinCodeHeight.AutoSize = true;
            this.checkBoxUserMinCodeHeight.Location = new System.Drawing.Point(193, 84);
            this.checkBoxUserMinCodeHeight.Name = "checkBoxUserMinCodeHeight";
            this.checkBoxUserMinCodeHeight.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUserMinCodeHeight.TabIndex = 71;
            this.checkBoxUserMinCodeHeight.UseVisualStyleBackColor = true;
            this.checkBoxUserMinCodeHeight.CheckedChanged += new System.EventHandler(this.checkBoxUserMinCodeHeight_CheckedChanged);
            // 
            // numericUpDownMaxCodeHeight
            // 
            this.numericUpDownMaxCodeHeight.Enabled = false;
            this.numericUpDownMaxCodeHeight.Location = new System.Drawing.Point(214, 115);
            this.numericUpDownMaxCodeHeight.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMaxCodeHeight.Name = "numericUpDownMaxCodeHeight";
            this.numericUpDownMaxCodeHeight.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMaxCodeHeight.TabIndex = 75;
            this.numericUpDownMaxCodeHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMinCodeHeight
            // 
            this.numericUpDownMinCodeHeight.Enabled = false;
            this.numericUpDownMinCodeHeight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numericUpDownMinCodeHeight.Location = new System.Drawing.Point(214, 81);
            this.numericUpDownMinCodeHeight.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownMinCodeHeight.Name = "numericUpDownMinCodeHeight";
            this.numericUpDownMinCodeHeight.Size = new System.Drawing.Size(63, 22);
            this.numericUpDownMinCodeHeight.TabIndex = 72;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 118);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 20);
            this.label7.TabIndex = 78;
            this.label7.Text = "User Max:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 81);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 20);
            this.label8.TabIndex = 77;
            this.label8.Text = "User Min:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(24, 46);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.TabIndex = 76;
            this.label9.Text = "Tolerance:";
            // 
            // comboBoxToleranceCodeHeight
            // 
            this.comboBoxToleranceCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxToleranceCodeHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceCodeHeight.FormattingEnabled = true;
            this.comboBoxToleranceCodeHeight.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxToleranceCodeHeight.Location = new System.Drawing.Point(193, 45);
            this.comboBoxToleranceCodeHeight.Name = "comboBoxToleranceCodeHeight";
            this.comboBoxToleranceCodeHeight.Size = new System.Drawing.Size(185, 24);
            this.comboBoxToleranceCodeHeight.TabIndex = 70;
            this.comboBoxToleranceCodeHeight.SelectedIndexChanged += new System.EventHandler(this.comboBoxToleranceCodeHeight_SelectedIndexChanged);
            // 
            // comboBoxCodeHeight
            // 
            this.comboBoxCodeHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCodeHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeHeight.FormattingEnabled = true;
            this.comboBoxCodeHeight.Items.AddRange(new object[] {
            "ON",
            "Display",
            "OFF"});
            this.comboBoxCodeHeight.Location = new System.Drawing.Point(193, 14);
            this.comboBoxCodeHeight.Name = "comboBoxCodeHeight";
            this.comboBoxCodeHeight.Size = new System.Drawing.Size(185, 24);
            this.comboBoxCodeHeight.TabIndex = 69;
            // 
            // labelCodeHeight
            // 
            this.labelCodeHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelCodeHeight.Location = new System.Drawing.Point(3, 16);
            this.labelCodeHeight.Name = "labelCodeHeight";
            this.labelCodeHeight.Size = new System.Drawing.Size(184, 20);
            this.labelCodeHeight.TabIndex = 73;
            this.labelCodeHeight.Text = "Code Height:";
            // 
            // ConfigSymbologyDefaultCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlAll);
            this.Name = "ConfigSymbologyDefaultCodeControl";
            this.Size = new System.Drawing.Size(420, 700);
            this.Load += new System.EventHandler(this.ConfigSymbologyDefaultCodeControl_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigSymbologyDefaultCodeControl_VisibleChanged);
            this.Validated += new System.EventHandler(this.ConfigSymbologyDefaultCodeControl_Validated);
            this.Resize += new System.EventHandler(this.ConfigSymbologyDefaultCodeControl_Resize);
            this.Controls.SetChildIndex(this.tabControlAll, 0);
            this.Controls.SetChildIndex(this.labelCaption, 0);
            this.tabControlAll.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageModulesize.ResumeLayout(false);
            this.panelAction.ResumeLayout(false);
            this.panelNormConfig.ResumeLayout(false);
            this.panelNormConfig.PerformLayout();
            this.panelModulSizeNormConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericMDSizeNormConfigTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMDSizeNormConfigFrom)).EndInit();
            this.panelUserConfig.ResumeLayout(false);
            this.panelUserConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).EndInit();
            this.tabPageQuietZone.ResumeLayout(false);
            this.tabPageQuietZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRightQZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinRightQZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLeftQZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinLeftQZ)).EndInit();
            this.tabPageRatio.ResumeLayout(false);
            this.tabPageRatio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinRatio)).EndInit();
            this.tabPageCodeHeight.ResumeLayout(false);
            this.tabPageCodeHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCodeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinCodeHeight)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region methods
		/// <summary>
		/// Load a configuration from Node 
		/// </summary>
        public virtual void Reload()
		{
			// try to identify mil of micrometer
			XmlNode node;

			// The unit is read from the DETAIL element two levels above the symbology element. A
			// missing node or attribute, or a value that is not a number, falls back to
			// micrometers. This must come before GS1ModuleSizeList is set, because the list
			// formats its tolerances in the selected unit.
			try
			{			
				// Reload runs this before testing _configNode for null, so a missing configuration
				// also ends in the catch and selects micrometers.
				node = _configNode.ParentNode.ParentNode["DETAIL"];
				// UNIT="1" selects mil. UNIT="0" or a negative value selects micrometers.
				int inUnitSelection = int.Parse(node.Attributes["UNIT"].Value);
				_isUnitSelectionMil = (inUnitSelection > 0);
			}
			catch
			{
				_isUnitSelectionMil = false;
			}
			// Page and placeholder texts are translated again on every reload, before the
			// symbology-specific text below replaces the placeholder.
			tabPageGeneral.Text = Localizator.Translate("SymbolResult.Text.GeneralSettings", "General Settings");
			labelNoProperties.Text = Localizator.Translate(
									"ConfigSymbologiesDialog.panelControls.ConfigSymbologyCommonControl.labelNoProperties", 
									"<No properties to configure>"); 
			// Code_128DHL shows a note on the General page in place of the empty-settings
			// placeholder.
			if (this._codeType == Symbologies.Code_128DHL)
			{
				labelNoProperties.Text = Localizator.Translate( "TransWin32.Text.AutoDistinctionCode128DHL", 
																"Automatic distinction between Code 128 (ASC MH10) DHL, " +
																"Code 128 (UPU S10) DHL and GS1-128 DHL"); 
			}

			if (_configNode != null)
			{
				// Only these symbologies offer the mirrored-code option. For all others
				// IGNOREMIRRORED is neither read nor written.
				_isAllowMirroedCode = _codeType == Symbologies.Code_MiniQR
									|| _codeType == Symbologies.CODEONE
									|| _codeType == Symbologies.UPU_FICS
									|| _codeType == Symbologies.ROYALMAIL
									|| _codeType == Symbologies.DIGPOST
									|| _codeType == Symbologies.kIX;
				// Hidden for every other symbology, so a box shown by an earlier reload disappears
				// when CodeType changes.
				checkAllowMirredCode.Visible = _isAllowMirroedCode;
				if (_isAllowMirroedCode)
				{
					checkAllowMirredCode.Text = Localizator.Translate("SymbolResult.Text.AllowMirroedCodes","Do not downgrade mirrored codes");
					bool fIgnoreMirrored = false;
					try
					{
						// A value greater than 0, such as "1", checks the box. "0" leaves it
						// unchecked.
						int iValue = int.Parse(_configNode.Attributes["IGNOREMIRRORED"].Value);
						fIgnoreMirrored = iValue > 0;
					}
					catch
					{
						// A missing or non-numeric IGNOREMIRRORED leaves the box unchecked and
						// disabled. SaveConfigToXml then finds no attribute to write.
						checkAllowMirredCode.Enabled = false;
					}
					checkAllowMirredCode.Checked = fIgnoreMirrored;
				}
				// The placeholder label stays only when neither general settings nor the mirror
				// option has anything to show.
				if (_hasGeneralSettings || _isAllowMirroedCode)
					labelNoProperties.Visible = false;

				// Divisor from stored ERRMAX/ERRMIN to displayed values: 1 for MODULESIZE, 1000
				// for ZMODULE. Later sections overwrite it.
				int nScale = 1;

				// GS1AVAILABLETABLE marks a symbology that has a module size table. Without it
				// _isGS1Table is cleared, while _hasModuleSizeNormConfigure keeps its value.
				if (_configNode.Attributes["GS1AVAILABLETABLE"] != null)
				{
					try
					{
						// The list setter must run first, because the GS1ModuleSize setter
						// searches the table it fills. If either attribute is missing or throws,
						// _isGS1Table and _hasModuleSizeNormConfigure keep their previous values.
						GS1ModuleSizeList = _configNode.Attributes["GS1AVAILABLETABLE"].Value;
						GS1ModuleSize = _configNode.Attributes["GS1TABLEID"].Value;
						_isGS1Table = true;
						_hasModuleSizeNormConfigure = true;
					}
					catch
					{}
				}
				else
					_isGS1Table = false;
				if (_isParameterIndividuell)
				{
					#region individuall => use specific paramter for symbology

					// These translated texts become the action and tolerance list items. The
					// SelectedItem assignments below select an entry only when GetActionFromXml
					// returns one of these exact strings. The tolerance entries are later compared
					// by their index.
					string strOn = Localizator.Translate("SymbolResult.Text.ConfigParameterOn", "ON");
					string strDisplay = Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", "Display");
					string strOff = Localizator.Translate("SymbolResult.Text.ConfigParameterOff", "Off");
					string strExternNorm = Localizator.Translate("SymbolResult.Text.Norm","Norm");
					string strUserNorm = Localizator.Translate("SymbolResult.Text.UserSpecification", "User specification");
					string strToleranceType = Localizator.Translate("ConfigCodeSpecDialog.panelDetailSpec.labelToleranceType","Tolerance:");
					string strUsermin = Localizator.Translate("ConfigCodeSpecDialog.panelDetailSpec.labelUserMin","User min.:");
					string strUsermax = Localizator.Translate("ConfigCodeSpecDialog.panelDetailSpec.labelUserMax","User max.:");
					// Every length unit label below gets the same symbol, chosen once from
					// _isUnitSelectionMil.
					string strUnitLength = ResultNode.MicrometerShort;
					if (_isUnitSelectionMil)
						strUnitLength = ResultNode.MilSymbol;
					labelMDSizeNormConfigMDUnit.Text = strUnitLength;
					labelMDSizeNormConfigMDTo.Text = Localizator.Translate("SymbolResult.Text.DateLimitTo","to");
					labelMDSizeNormConfigMDFrom.Text = Localizator.Translate("SymbolResult.Text.DateLimitFrom","from");

					// Module size
					node = _configNode.SelectSingleNode("ZMODULE");
					if (node != null)
					{
						tabPageModulesize.Text = Localizator.Translate("SymbolResult.Text.ZModule", "Z-Module");
						labelModuleSize.Text = tabPageModulesize.Text + ":";
						labelNormModuleSize.Text = Localizator.Translate("SymbolResult.Text.NormZModule", "Z-Module according to specification") + ":";
						// The Tag keeps the base label text so the tolerance handler can append
						// the norm hint without repeating it.
						labelNormModuleSize.Tag = labelNormModuleSize.Text;
						// The setter only records the flag here. A page removed on an earlier
						// reload is not brought back.
						IsModuleSizeVisible = true;
						// ZMODULE values are stored at 1000 times the displayed micrometers:
						// ERRMAX 330000 is shown as 330.
						nScale = 1000;
					}
					else
					{
						node = _configNode.SelectSingleNode("MODULESIZE");
						if (node != null)
						{
							tabPageModulesize.Text = Localizator.Translate("SymbolResult.Text.ModuleSize", "Module size");
							labelModuleSize.Text = tabPageModulesize.Text + ":";
							labelNormModuleSize.Text = Localizator.Translate("SymbolResult.Text.NormModuleSize", "Module size according to specification") + ":";
							labelNormModuleSize.Tag = labelNormModuleSize.Text;
							IsModuleSizeVisible = true;
						}
						else
							IsModuleSizeVisible = false;
					}
					if (IsModuleSizeVisible)
					{
						labelToleranceType.Text = strToleranceType;						
						labelUserMinUnit.Text = strUnitLength;
						labelUserMaxUnit.Text = strUnitLength;
						// panelAction holds the action and tolerance lists and is hidden in the
						// designer until a module size element exists.
						panelAction.Visible = true;
						panelNormConfig.Visible = _hasModuleSizeNormConfigure;
						panelUserConfig.Visible = true;
						// The same three-type test as in GS1ModuleSizeList. It decides the final
						// visibility of the norm and old panels after the assignment just above.
						if ((this._codeType == Symbologies.Code_Aztec) || (this._codeType == Symbologies.Code_PDF417) ||(this._codeType == Symbologies.Code_MicroPDF))
						{
							panelOldConfigure.Visible = true;
							// panelOldConfigure takes the norm panel's place, since only one of
							// them is shown.
							panelOldConfigure.Top = panelNormConfig.Top;
							panelNormConfig.Visible = false;
						}
						else
						{
							panelOldConfigure.Visible = false;
							panelNormConfig.Visible = true;
						}

						// Only DIGPOST loads the from/to limit fields, and it reads them from the
						// symbology element's own ERRMIN and ERRMAX, not from the module size
						// element.
						if (_codeType == Symbologies.DIGPOST)
						{
							float fLimitTo = 0;
							float fLimitFrom = 0;
							// Missing or non-numeric limits stay 0.
							try
							{
								// Parsed with BasicFunctions.DefaultCulture, the same culture that
								// SaveConfigToXml formats with.
								fLimitTo = float.Parse(_configNode.Attributes["ERRMAX"].Value,BasicFunctions.DefaultCulture);
							}
							catch {}
							try
							{
								fLimitFrom = float.Parse(_configNode.Attributes["ERRMIN"].Value,BasicFunctions.DefaultCulture);
							}
							catch{}

							// _isUnitSelectionMil configure the limits
							if (_isUnitSelectionMil)		// Limits has to be displayed in mil
							{
								// Maximum and Minimum are set before Value, so the value is tested
								// against the mil range. An ERRMIN of 255 becomes 0.255 mm before
								// MillimeterToMil.
								numericMDSizeNormConfigFrom.DecimalPlaces = 2;
								numericMDSizeNormConfigFrom.Increment = Convert.ToDecimal(0.01f);
								numericMDSizeNormConfigFrom.Maximum = (decimal)BasicFunctions.MillimeterToMil(_moduleSizeMax / 1000.0f);
								numericMDSizeNormConfigFrom.Minimum = (decimal)BasicFunctions.MillimeterToMil(_moduleSizeMin / 1000.0f);
								numericMDSizeNormConfigFrom.Value = (decimal)BasicFunctions.MillimeterToMil(fLimitFrom / 1000.0f);

								numericMDSizeNormConfigTo.DecimalPlaces = 2;
								numericMDSizeNormConfigTo.Increment = Convert.ToDecimal(0.01f);
								numericMDSizeNormConfigTo.Maximum = (decimal)BasicFunctions.MillimeterToMil(_moduleSizeMax / 1000.0f);
								numericMDSizeNormConfigTo.Minimum = (decimal)BasicFunctions.MillimeterToMil(_moduleSizeMin / 1000.0f);
								numericMDSizeNormConfigTo.Value = (decimal)BasicFunctions.MillimeterToMil(fLimitTo / 1000.0f);
							}
							else
							{
								// Whole micrometers, limited to _moduleSizeMin.._moduleSizeMax,
								// which is 0 to 3000.
								numericMDSizeNormConfigFrom.DecimalPlaces = 0;
								numericMDSizeNormConfigFrom.Increment = 1;
								numericMDSizeNormConfigFrom.Maximum = _moduleSizeMax;
								numericMDSizeNormConfigFrom.Minimum = _moduleSizeMin;
								// An ERRMIN of "255.000" loads as 255 here, and SaveConfigToXml
								// writes it back without a factor.
								numericMDSizeNormConfigFrom.Value = (decimal)fLimitFrom;
								numericMDSizeNormConfigTo.DecimalPlaces = 0;
								numericMDSizeNormConfigTo.Increment = 1;
								numericMDSizeNormConfigTo.Maximum = _moduleSizeMax;
								numericMDSizeNormConfigTo.Minimum = _moduleSizeMin;
								numericMDSizeNormConfigTo.Value = (decimal)fLimitTo;
							}
						}
						// Rebuilt on every reload, so the designer texts ON, Display and OFF are
						// replaced by the translated ones.
						comboBoxModuleSize.Items.Clear();
						comboBoxModuleSize.Items.Add(strOn);
						comboBoxModuleSize.Items.Add(strDisplay);
						comboBoxModuleSize.Items.Add(strOff);
						// The action items are rebuilt from translated text in the order ON,
						// Display, Off. SaveConfigToXml relies on indices 0, 1, 2 when it writes
						// SelectedIndex back.
						comboBoxModuleSize.SelectedItem = ConfigEvaluationControl.GetActionFromXml(node.Attributes["ACTION"].Value);

						// Norm comes first and user specification second. Every handler and
						// SaveConfigToXml treat index 1 as user specification.
						comboBoxToleranceModuleSize.Items.Clear();
						comboBoxToleranceModuleSize.Items.Add(strExternNorm);
						comboBoxToleranceModuleSize.Items.Add(strUserNorm);
						try
						{
							// Setting SelectedItem runs the tolerance handler, which presets the
							// checkboxes from the current numeric values. The mask bits below can
							// then only add checks. A missing or unparsable MASK leaves no
							// tolerance entry selected.
							ToleranceStati stati = ToleranceStatus.Parse(node.Attributes["MASK"].Value);
							if (ToleranceStatus.Intersect(stati,ToleranceStati.EMaskUser))		// is user tolerance active?
							{
								// The tolerance handler runs on this assignment before ERRMAX and
								// ERRMIN are read below. Its preset therefore looks at the values
								// left from the designer or from the previous reload.
								comboBoxToleranceModuleSize.SelectedItem = strUserNorm;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMax))
									checkBoxUserMax.Checked = true;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMin))
									checkBoxUserMin.Checked = true;
							}
							else
							{
								// In norm mode the numeric fields are disabled as well. The
								// handler has already cleared and disabled both checkboxes.
								comboBoxToleranceModuleSize.SelectedItem = strExternNorm;
								numericUpDownMin.Enabled = false;
								numericUpDownMax.Enabled = false;
							}
						}
						catch(System.Exception)
						{}

						try
						{
							// If ERRMAX fails to parse or is outside the control's range, ERRMIN
							// is skipped too, and both keep their previous values.
							numericUpDownMax.Value = decimal.Parse(node.Attributes["ERRMAX"].Value,BasicFunctions.DefaultCulture) / nScale;
							numericUpDownMin.Value = decimal.Parse(node.Attributes["ERRMIN"].Value,BasicFunctions.DefaultCulture) / nScale;
						}
						catch(System.Exception)
						{
						}
						if (!_hasGeneralSettings)		// no Generalsettings has to be displayed - Page is alone 
							tabControlAll.SelectedTab = tabPageModulesize;		// activate this paga
					}
					#endregion

					#region quietzone
					// quietzone 
					node = _configNode.SelectSingleNode("QZL");
					// QZL decides for both sides. Without it the whole quiet zone page is removed,
					// even when QZR exists.
					if (node != null)
					{
						tabPageQuietZone.Text  = Localizator.Translate("SymbolResult.Text.QuietZone", "Quiet Zone"); 
						labelQuietzoneLeft.Text = Localizator.Translate("SymbolResult.Text.QuietZoneLeft", "Quiet zone left") + ":";
						label6.Text = strToleranceType;
						labelUserMinLQ.Text = strUnitLength;
						labelUserMaxLQ.Text = strUnitLength;
						labelRightQuietzone.Text = Localizator.Translate("SymbolResult.Text.QuietZoneRight", "Quiet zone right") + ":";
						labelToleranceType2.Text = strToleranceType;
						labelUserMinRQ.Text = strUnitLength;
						labelUserMaxRQ.Text = strUnitLength;
						IsQuietzoneVisible = true;
					}
					else
						IsQuietzoneVisible = false;

					if (IsQuietzoneVisible)
					{
						// Quiet zone values are stored at 1000 times the displayed micrometers:
						// ERRMIN 2500000 is shown as 2500.
						nScale = 1000;

						comboBoxLeftQuietzone.Items.Clear();
						comboBoxLeftQuietzone.Items.Add(strOn);
						comboBoxLeftQuietzone.Items.Add(strDisplay);
						comboBoxLeftQuietzone.Items.Add(strOff);
						comboBoxLeftQuietzone.SelectedItem = ConfigEvaluationControl.GetActionFromXml(node.Attributes["ACTION"].Value);

						comboBoxToleranceLeftQZ.Items.Clear();
						comboBoxToleranceLeftQZ.Items.Add(strExternNorm);
						comboBoxToleranceLeftQZ.Items.Add(strUserNorm);
						try
						{
							ToleranceStati stati = ToleranceStatus.Parse(node.Attributes["MASK"].Value);
							if (ToleranceStatus.Intersect(stati,ToleranceStati.EMaskUser))		// is user tolerance active?
							{
								// As for module size, this runs the left tolerance handler before
								// the left values are loaded below.
								comboBoxToleranceLeftQZ.SelectedItem = strUserNorm;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMax))
									checkBoxUserMaxLeftQZ.Checked = true;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMin))
									checkBoxUserMinLeftQZ.Checked = true;
							}
							else
							{
								comboBoxToleranceLeftQZ.SelectedItem = strExternNorm;
								numericUpDownMinLeftQZ.Enabled = false;
								numericUpDownMaxLeftQZ.Enabled = false;
							}
						}
						catch(System.Exception)
						{}

						try
						{
							numericUpDownMaxLeftQZ.Value = decimal.Parse(node.Attributes["ERRMAX"].Value,BasicFunctions.DefaultCulture) / nScale;
							numericUpDownMinLeftQZ.Value = decimal.Parse(node.Attributes["ERRMIN"].Value,BasicFunctions.DefaultCulture) / nScale;
						}
						catch(System.Exception)
						{
						}

						// Right quietzone
						// quietzone 
						comboBoxRightQuietzone.Items.Clear();
						comboBoxRightQuietzone.Items.Add(strOn);
						comboBoxRightQuietzone.Items.Add(strDisplay);
						comboBoxRightQuietzone.Items.Add(strOff);
						// QZR is read only when QZL exists. Its action list is filled either way.
						node = _configNode.SelectSingleNode("QZR");
						if (node != null)
						{
							comboBoxRightQuietzone.SelectedItem = ConfigEvaluationControl.GetActionFromXml(node.Attributes["ACTION"].Value);

							comboBoxToleranceRightQZ.Items.Clear();
							comboBoxToleranceRightQZ.Items.Add(strExternNorm);
							comboBoxToleranceRightQZ.Items.Add(strUserNorm);
							try
							{
								ToleranceStati stati = ToleranceStatus.Parse(node.Attributes["MASK"].Value);
								if (ToleranceStatus.Intersect(stati,ToleranceStati.EMaskUser))		// is user tolerance active?
								{
									comboBoxToleranceRightQZ.SelectedItem = strUserNorm;
									if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMax))
										checkBoxUserMaxRightQZ.Checked = true;
									if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMin))
										checkBoxUserMinRightQZ.Checked = true;
								}
								else
								{
									comboBoxToleranceRightQZ.SelectedItem = strExternNorm;
									numericUpDownMinRightQZ.Enabled = false;
									numericUpDownMaxRightQZ.Enabled = false;
								}
							}
							catch(System.Exception)
							{}

							try
							{
								// The right side uses the same factor of 1000: an ERRMAX of
								// 3000000 is shown as 3000.
								numericUpDownMaxRightQZ.Value = decimal.Parse(node.Attributes["ERRMAX"].Value,BasicFunctions.DefaultCulture)  / nScale;
								numericUpDownMinRightQZ.Value = decimal.Parse(node.Attributes["ERRMIN"].Value,BasicFunctions.DefaultCulture)  / nScale;
							}
							catch(System.Exception)
							{
							}
						}
					}
					#endregion
					#region CodeHeight
					// CodeHeight 
					node = _configNode.SelectSingleNode("CodeHeight");
					if (node != null)
					{
						tabPageCodeHeight.Text  = Localizator.Translate("SymbolResult.Text.CodeHeight", "CodeHeight"); 
						labelCodeHeight.Text = Localizator.Translate("SymbolResult.Text.QuietZoneLeft", "Quiet zone left") + ":";
						label9.Text = strToleranceType;
						labelUserMinCodeHeight.Text = strUnitLength;
						labelUserMaxCodeHeight.Text = strUnitLength;
						IsCodeHeightVisible = true;
					}
					else
						IsCodeHeightVisible = false;

					if (IsCodeHeightVisible)
					{
						nScale = 1000;

						comboBoxCodeHeight.Items.Clear();
						// Code height offers no ON entry. SaveConfigToXml shifts this index by one
						// when writing ACTION.
						comboBoxCodeHeight.Items.Add(strDisplay);
						comboBoxCodeHeight.Items.Add(strOff);
						comboBoxCodeHeight.SelectedItem = ConfigEvaluationControl.GetActionFromXml(node.Attributes["ACTION"].Value);

						comboBoxToleranceCodeHeight.Items.Clear();
						comboBoxToleranceCodeHeight.Items.Add(strExternNorm);
						comboBoxToleranceCodeHeight.Items.Add(strUserNorm);
						try
						{
							ToleranceStati stati = ToleranceStatus.Parse(node.Attributes["MASK"].Value);
							if (ToleranceStatus.Intersect(stati,ToleranceStati.EMaskUser))		// is user tolerance active?
							{
								comboBoxToleranceCodeHeight.SelectedItem = strUserNorm;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMax))
									checkBoxUserMaxCodeHeight.Checked = true;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMin))
									checkBoxUserMinCodeHeight.Checked = true;
							}
							else
							{
								comboBoxToleranceCodeHeight.SelectedItem = strExternNorm;
								numericUpDownMinCodeHeight.Enabled = false;
								numericUpDownMaxCodeHeight.Enabled = false;
							}
						}
						catch(System.Exception)
						{}

						try
						{
							numericUpDownMaxCodeHeight.Value = decimal.Parse(node.Attributes["ERRMAX"].Value,BasicFunctions.DefaultCulture) / nScale;
							numericUpDownMinCodeHeight.Value = decimal.Parse(node.Attributes["ERRMIN"].Value,BasicFunctions.DefaultCulture) / nScale;

						}
						catch(System.Exception)
						{
						}
					}
					#endregion
					#region ratio
					// ratio
					node = _configNode.SelectSingleNode("RATIO");
					// RATIO holds a value without a unit, so its page gets user minimum and
					// maximum texts instead of unit labels.
					if (node != null)
					{
						tabPageRatio.Text  = Localizator.Translate("SymbolResult.Text.Ratio", "Ratio"); 
						labelRatio.Text = tabPageRatio.Text + ":";
						label3.Text = strToleranceType;
						label2.Text = strUsermin;
						label1.Text = strUsermax;
						IsRatioVisible = true;
					}
					else
						IsRatioVisible = false;

					if (IsRatioVisible)
					{
						// Set again because the quiet zone and code height sections may not have
						// run, which would leave the factor at 1.
						nScale = 1000;
						comboBoxRatio.Items.Clear();
						comboBoxRatio.Items.Add(strOn);
						comboBoxRatio.Items.Add(strDisplay);
						comboBoxRatio.Items.Add(strOff);
						comboBoxRatio.SelectedItem = ConfigEvaluationControl.GetActionFromXml(node.Attributes["ACTION"].Value);

						comboBoxToleranceRatio.Items.Clear();
						comboBoxToleranceRatio.Items.Add(strExternNorm);
						comboBoxToleranceRatio.Items.Add(strUserNorm);
						try
						{
							ToleranceStati stati = ToleranceStatus.Parse(node.Attributes["MASK"].Value);
							if (ToleranceStatus.Intersect(stati,ToleranceStati.EMaskUser))		// is user tolerance active?
							{
								comboBoxToleranceRatio.SelectedItem = strUserNorm;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMax))
									checkBoxUserMaxRatio.Checked = true;
								if (ToleranceStatus.Contains (stati,ToleranceStati.EUserErrMin))
									checkBoxUserMinRatio.Checked = true;
							}
							else
							{
								comboBoxToleranceRatio.SelectedItem = strExternNorm;
								numericUpDownMinRatio.Enabled = false;
								numericUpDownMaxRatio.Enabled = false;
							}
						}
						catch(System.Exception)
						{}

						try
						{
							// The ratio controls accept 1.0 to 10.0. A stored value outside that
							// range makes the assignment throw, and the catch leaves the control
							// as it was. If ERRMAX fails, ERRMIN is not read either.
							numericUpDownMaxRatio.Value = (decimal)(float.Parse(node.Attributes["ERRMAX"].Value,BasicFunctions.DefaultCulture) / nScale);
							numericUpDownMinRatio.Value = (decimal)(float.Parse(node.Attributes["ERRMIN"].Value,BasicFunctions.DefaultCulture) / nScale);
						}
						catch(System.Exception)
						{
						}
					}
					#endregion
				}
				else
				{
					#region Standard => only norm values
					// Standard mode keeps only the norm module size. The other check tabs are
					// removed for good.
					IsQuietzoneVisible = false;
					IsRatioVisible = false;
					IsCodeHeightVisible = false;
					if (!_hasGeneralSettings && _hasModuleSizeSetting)
						IsModuleSizeVisible = true;
					// ROYALMAIL and PlaneteType get the module size wording, and every other
					// symbology gets the Z-module wording.
					if (_codeType == Symbologies.ROYALMAIL || _codeType == Symbologies.PlaneteType)
						labelNormModuleSize.Text = Localizator.Translate("SymbolResult.Text.NormModuleSize", 
																		"Module size according to specification") + ":";
					else
						labelNormModuleSize.Text = Localizator.Translate("SymbolResult.Text.NormZModule", 
																		"Z-Module according to specification") + ":";
					// The default control never shows the module size tab.
					if (_isDefaultControl)
						IsModuleSizeVisible = false;
					#endregion
				}
			}
			else
			{
				// No configuration: every check tab is removed and only General remains.
				IsModuleSizeVisible = false;
				IsQuietzoneVisible = false;
				IsRatioVisible = false;
				IsCodeHeightVisible = false;
				// With every check page gone, the General page is the only one left to select.
				tabControlAll.SelectedTab = tabPageGeneral;
			}
			// true, because the values just loaded are micrometers and only need converting in mil
			// mode.
			CheckMericalParametersMil(true);
		}

		/// <summary>
		/// Save configuration to node 
		/// </summary>
		public virtual void SaveConfigToXml()
		{
			// Only attributes that already exist are written. A missing element or attribute
			// throws, and the surrounding catch skips the rest of that section while earlier
			// writes stay in place.
			if (_configNode == null)
				return;

			// Counterpart of Reload's factor. Values are multiplied by it before being written, so
			// a loaded and saved value comes back unchanged.
			int nScale = 1;
			XmlNode configNode = null;
			try
			{
				if (_isAllowMirroedCode)
				{
					try
					{
						// Written only when the attribute exists; otherwise the null reference is
						// swallowed.
						_configNode.Attributes["IGNOREMIRRORED"].Value = checkAllowMirredCode.Checked ? "1":"0";
					}
					catch
					{}
				}
				// _hasModuleSizeSetting is set through IsModuleSizeVisible, which Reload sets when
				// ZMODULE or MODULESIZE exists. Module size is therefore written only for an
				// element that was loaded.
				if (_isParameterIndividuell && _hasModuleSizeSetting)
				{
					#region individuell
					// MODULESIZE is tried first. Without it, ZMODULE is used with values scaled by
					// 1000. If neither exists, the module size section is skipped.
					configNode = _configNode.SelectSingleNode("MODULESIZE");
					// Reload checks ZMODULE first and this method checks MODULESIZE first. With
					// only one of them present, both pick the same element.
					if (configNode == null)
					{
						configNode = _configNode.SelectSingleNode("ZMODULE");
						nScale = 1000;
					}

					// Indices 0, 1, 2 stand for ON, Display, OFF as built in Reload.
					configNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxModuleSize.SelectedIndex);
					try
					{
						// MODULESIZE example: 330 µm with factor 1 is written as "330.000".
						decimal wert = numericUpDownMax.Value;
						if (_isUnitSelectionMil)
						{
							// Mil input is converted back to micrometers before scaling, so a
							// ZMODULE maximum of 330 µm is written as "330000.000". Three decimals
							// in BasicFunctions.DefaultCulture match the culture Reload parses
							// with.
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMAX"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						wert = numericUpDownMin.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMIN"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						ToleranceStati stati = 0;
						// Only the user specification entry (index 1) writes Above and Under bits.
						// The norm entry writes a mask of 0.
						if (comboBoxToleranceModuleSize.Items.IndexOf(comboBoxToleranceModuleSize.Text) == 1)
						{
							// With both boxes checked the mask is EUserErrMax combined with
							// EUserErrMin, written as its integer value.
							if (checkBoxUserMax.Checked)
								stati |= ToleranceStati.EUserErrMax;
							if (checkBoxUserMin.Checked)
								stati |= ToleranceStati.EUserErrMin;
						}
						configNode.Attributes["MASK"].Value = ((int)stati).ToString();
					}
					catch
					{}
					// DIGPOST limits live on the symbology element itself, not on the module size
					// element. They are saved only when no GS1 table was loaded, the same
					// condition under which the tolerance handler shows their panel.
					if (!_hasModuleSizeNormConfigure && (_codeType == Symbologies.DIGPOST))	// save limits
					{
						// Mil input is converted back to micrometers. Micrometer input is written
						// as it is, without the factor that ZMODULE values get.
						float fLimitFrom = 0;
						if (_isUnitSelectionMil)
							fLimitFrom = BasicFunctions.MilToMicrometer((float)numericMDSizeNormConfigFrom.Value);
						else
							fLimitFrom = (float)numericMDSizeNormConfigFrom.Value;
						float fLimitTo = 0;
						if (_isUnitSelectionMil)
							fLimitTo = BasicFunctions.MilToMicrometer((float)numericMDSizeNormConfigTo.Value);
						else
							fLimitTo = (float)numericMDSizeNormConfigTo.Value;
						
						try
						{
							 // Each limit has its own try, so a missing ERRMAX does not stop
							 // ERRMIN from being written.
							 _configNode.Attributes["ERRMAX"].Value = fLimitTo.ToString("F3",BasicFunctions.DefaultCulture);
						}
						catch
						{}
						try
						{
							_configNode.Attributes["ERRMIN"].Value = fLimitFrom.ToString("F3",BasicFunctions.DefaultCulture);
						}
						catch
						{}
					}
					#endregion
				}
			}
			catch
			{}

			#region Quietzones
			// Each later section has its own outer try, so a failure while saving module size does
			// not stop the quiet zones from being saved.
			try
			{
				if (_isParameterIndividuell && _hasQuietzoneSetting)
				{
					// A missing QZL throws on the next line and the left side is skipped. The
					// right side is still saved in its own try block.
					configNode = _configNode.SelectSingleNode("QZL");
					// A factor of 1000, matching Reload: 2500 µm is written as "2500000.000".
					nScale = 1000;
					configNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxLeftQuietzone.SelectedIndex);
					try
					{
						decimal wert = numericUpDownMaxLeftQZ.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMAX"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						wert = numericUpDownMinLeftQZ.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMIN"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						ToleranceStati stati = 0;
						// The displayed text is looked up in Items, so the result is 1 only while
						// the user specification entry is selected.
						if (comboBoxToleranceLeftQZ.Items.IndexOf(comboBoxToleranceLeftQZ.Text) == 1)
						{
							if (checkBoxUserMaxLeftQZ.Checked)
								stati |= ToleranceStati.EUserErrMax;
							if (checkBoxUserMinLeftQZ.Checked)
								stati |= ToleranceStati.EUserErrMin;
						}
						configNode.Attributes["MASK"].Value = ((int)stati).ToString();
					}
					catch
					{}
				}
			}
			catch
			{}

			try
			{
				if (_isParameterIndividuell && _hasQuietzoneSetting)
				{
					// QZR is saved whenever the quiet zone flag is set. A missing element throws
					// here and is caught, which leaves the left-side writes in place.
					configNode = _configNode.SelectSingleNode("QZR");
					nScale = 1000;
					configNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxRightQuietzone.SelectedIndex);
					try
					{
						decimal wert = numericUpDownMaxRightQZ.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMAX"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						wert = numericUpDownMinRightQZ.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMIN"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						ToleranceStati stati = 0;
						if (comboBoxToleranceRightQZ.Items.IndexOf(comboBoxToleranceRightQZ.Text) == 1)
						{
							if (checkBoxUserMaxRightQZ.Checked)
								stati |= ToleranceStati.EUserErrMax;
							if (checkBoxUserMinRightQZ.Checked)
								stati |= ToleranceStati.EUserErrMin;
						}
						configNode.Attributes["MASK"].Value = ((int)stati).ToString();
					}
					catch
					{}
				}
			}
			catch
			{}
			#endregion

			#region ratio
			try
			{
				if (_isParameterIndividuell && _hasRatioSetting)
				{
					configNode = _configNode.SelectSingleNode("RATIO");
					nScale = 1000;
					configNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(comboBoxRatio.SelectedIndex);
					try
					{
						// Ratio has no unit, so no mil conversion applies. It is stored times
						// 1000: a ratio of 2.5 is written as "2500.000".
						decimal wert = (decimal)nScale * numericUpDownMaxRatio.Value;
						configNode.Attributes["ERRMAX"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);
						wert = (decimal)nScale * numericUpDownMinRatio.Value;
						configNode.Attributes["ERRMIN"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						ToleranceStati stati = 0;
						if (comboBoxToleranceRatio.Items.IndexOf(comboBoxToleranceRatio.Text) == 1)
						{
							if (checkBoxUserMaxRatio.Checked)
								stati |= ToleranceStati.EUserErrMax;
							if (checkBoxUserMinRatio.Checked)
								stati |= ToleranceStati.EUserErrMin;
						}
						configNode.Attributes["MASK"].Value = ((int)stati).ToString();
					}
					catch
					{}
				}
			}
			catch
			{}
			#endregion

			#region Code Height
			try
			{
				if (_isParameterIndividuell && _hasCodeHeightSetting)
				{
					configNode = _configNode.SelectSingleNode("CodeHeight");
					// Code height is stored at 1000 times the displayed micrometers, like the
					// quiet zones.
					nScale = 1000;
					// The code height action list holds only Display and Off. Its index is shifted
					// by one so it lines up with the ON, Display, OFF order that the other action
					// lists pass to SetActionToXml. Display at index 0 is written as index 1.
					int nQuietAction = comboBoxCodeHeight.SelectedIndex;
					nQuietAction ++;
					configNode.Attributes["ACTION"].Value = ConfigEvaluationControl.SetActionToXml(nQuietAction);
					try
					{
						decimal wert = numericUpDownMaxCodeHeight.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMAX"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						wert = numericUpDownMinCodeHeight.Value;
						if (_isUnitSelectionMil)
						{
							wert = (decimal)BasicFunctions.MilToMicrometer((float)wert);
						}
						wert = wert * nScale;
						configNode.Attributes["ERRMIN"].Value = wert.ToString("F3",BasicFunctions.DefaultCulture);

						ToleranceStati stati = 0;
						if (comboBoxToleranceCodeHeight.Items.IndexOf(comboBoxToleranceCodeHeight.Text) == 1)
						{
							if (checkBoxUserMaxCodeHeight.Checked)
								stati |= ToleranceStati.EUserErrMax;
							if (checkBoxUserMinCodeHeight.Checked)
								stati |= ToleranceStati.EUserErrMin;
						}
						configNode.Attributes["MASK"].Value = ((int)stati).ToString();
					}
					catch
					{}
				}
			}
			catch
			{}
			#endregion
		}

		/// <summary>
		/// remove TabPage ModuleSzie if control has no tolerance check for ModuleSize
		/// </summary>
		public void MakeModuleSizeInvisible()
		{
			// Matches "Modulesize" case-sensitively against tabPageModulesize. The disposed page
			// cannot be shown again.
			TabPage tabPage = null;
			// The same name-substring removal as in the visibility setters. It does not change
			// _hasModuleSizeSetting by itself.
			for (int i = 0; i < tabControlAll.TabPages.Count; i++)
			{
				tabPage = tabControlAll.TabPages[i];
				if (tabPage.Name.Contains("Modulesize"))
				{
					tabControlAll.TabPages.Remove(tabPage);
					try{tabPage.Dispose();}catch{}
				}
			}
		}
		#endregion
		/// <summary>
		/// Reload runs on Load, so ConfigNode, CodeType and IsParameterIndividuell must be set
		/// before the control is first shown.
		/// </summary>
		private void ConfigSymbologyDefaultCodeControl_Load(object sender, System.EventArgs e)
		{
			// Load fires once, so a ConfigNode or CodeType set after the first Load needs an
			// explicit Reload call.
			Reload();
		}

		/// <summary>
		/// Attached to Resize in InitializeComponent. Its empty body leaves layout to the anchors
		/// set there.
		/// </summary>
		private void ConfigSymbologyDefaultCodeControl_Resize(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Shows the translated description of the selected table entry. It runs when the user
		/// picks an entry and when the GS1ModuleSize setter selects one.
		/// </summary>
		private void comboBoxSizeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A null selection throws, and the catch leaves the old description. The prefixed
				// key is its own fallback, so an untranslated entry shows the key.
				string strItemString = comboBoxSizeType.SelectedItem.ToString();
				string strDiscribtion ="";
				if (_gs1ModuleTable.ContainsKey(strItemString) == true)
				{
					GS1ModuleSizeItem item = (GS1ModuleSizeItem)_gs1ModuleTable[strItemString];
					// The description key is the item's GS1Description behind a fixed prefix, so
					// description X is looked up as GS1MoudleSizeDescription.X.
					strDiscribtion= "GS1MoudleSizeDescription."+item.GS1Description;
					strDiscribtion = Localizator.Translate(strDiscribtion,strDiscribtion);
				}

				// An entry missing from the table leaves the text box empty.
				textBoxDiscribtion.Text = strDiscribtion;
			}
			catch
			{}
		}

		/// <summary>
		/// Attached to Validated in InitializeComponent with an empty body.
		/// </summary>
		private void ConfigSymbologyDefaultCodeControl_Validated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Attached to VisibleChanged in InitializeComponent with an empty body.
		/// </summary>
		private void ConfigSymbologyDefaultCodeControl_VisibleChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Switches the module size page between user limits and norm display. In user mode only
		/// panelUserConfig is visible. In norm mode the old or the norm panel is shown, and the
		/// norm panel shows either the GS1 table or the DIGPOST limits.
		/// </summary>
		private void comboBoxToleranceModuleSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 1 is the user specification entry. Anything else, including no selection (-1),
			// counts as norm.
			int nTolMode = comboBoxToleranceModuleSize.Items.IndexOf(comboBoxToleranceModuleSize.Text);
			if (nTolMode == 1) 
			{
				checkBoxUserMin.Enabled = true;
				checkBoxUserMax.Enabled = true;
				// Preset from the current values, so a limit of 0 starts unchecked.
				checkBoxUserMin.Checked = numericUpDownMin.Value != 0;
				checkBoxUserMax.Checked = numericUpDownMax.Value != 0;
				panelNormConfig.Visible = false;
				panelOldConfigure.Visible = false;
				panelUserConfig.Visible = true;
				
			}
			else
			{
				// Clearing the checks raises their handlers, which select index 0. When index 0 is
				// already selected, no further SelectedIndexChanged follows.
				checkBoxUserMin.Checked = false;
				checkBoxUserMax.Checked = false;
				checkBoxUserMin.Enabled = false;
				checkBoxUserMax.Enabled = false;
				panelUserConfig.Visible = false;
				if ((this._codeType == Symbologies.Code_Aztec) || (this._codeType == Symbologies.Code_PDF417) ||(this._codeType == Symbologies.Code_MicroPDF))
				{
					panelOldConfigure.Visible = true;
					panelNormConfig.Visible = false;
				}
				else
				{
					panelNormConfig.Visible = true;
					panelOldConfigure.Visible = false;
					if (!_hasModuleSizeNormConfigure)		// is NormConfigurability not defined?
					{
						// Hint appended to the norm label when no GS1 table exists. The listed
						// symbologies get "Implicit" and kIX points to the general settings.
						// DIGPOST gets nothing because its limit panel is shown instead; all
						// others get "N/A".
						string strModuleSizeNormConfig = "N/A";

						if ((_codeType == Symbologies.Code_QR)
						  ||(_codeType == Symbologies.Code_Datamatrix_ECC200)
						  ||(_codeType == Symbologies.Code_128DHL)
						  ||(_codeType == Symbologies.Code_93)
						  ||(_codeType == Symbologies.Code_39)
						  ||(_codeType == Symbologies.Code_32)
						  ||(_codeType == Symbologies.Code_128)
						  ||(_codeType == Symbologies.Code_UPCA)
						  ||(_codeType == Symbologies.Code_UPCE)
						  ||(_codeType == Symbologies.EAN99)
						  ||(_codeType == Symbologies.Code_EAN8)
						  ||(_codeType == Symbologies.Code_2of5_INT)
						  ||(_codeType == Symbologies.Code_EAN128)
						  ||(_codeType == Symbologies.CODEONE)
						  ||(_codeType == Symbologies.Code_RSS14)
							)
						{
							strModuleSizeNormConfig = Localizator.Translate("TransWin32.Text.Implicit", "Implicit");
						}
						else if (_codeType == Symbologies.kIX)
						{
							strModuleSizeNormConfig = Localizator.Translate("TransWin32.Text.SeeGeneralSetting", "See general setting");
						}
						else if (_codeType == Symbologies.DIGPOST)
						{
							strModuleSizeNormConfig = "";
						}
						try
						{
							// Tag holds the base label set in Reload, so switching back and forth
							// does not stack hints onto the label.
							labelNormModuleSize.Text = (string)(labelNormModuleSize.Tag) + " " + strModuleSizeNormConfig;
						}
						catch
						{}
					}
					// The limit panel shows only for DIGPOST without a GS1 table. The table
					// selection and its description show only when a table was loaded.
					panelModulSizeNormConfig.Visible = !_hasModuleSizeNormConfigure  && (_codeType == Symbologies.DIGPOST);
					comboBoxSizeType.Visible = _hasModuleSizeNormConfigure;
					textBoxDiscribtion.Visible = _hasModuleSizeNormConfigure;
				}
			}
			// Repaints at once so the panel swap shows without waiting for a later paint.
			this.Refresh();
		}

		/// <summary>
		/// Enables the minimum field together with its checkbox. Reload's mask handling and the
		/// tolerance handler also set Checked, so this handler runs during loading too.
		/// </summary>
		private void checkBoxUserMin_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMin.Enabled = checkBoxUserMin.Checked;
			// Unchecking both limits falls back to the norm entry. This runs the tolerance handler
			// again, which clears and disables both boxes.
			if (!checkBoxUserMin.Checked && !checkBoxUserMax.Checked)
			{
				comboBoxToleranceModuleSize.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The same as checkBoxUserMin_CheckedChanged, for the maximum field.
		/// </summary>
		private void checkBoxUserMax_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMax.Enabled = checkBoxUserMax.Checked;
			if (!checkBoxUserMin.Checked && !checkBoxUserMax.Checked)
			{
				comboBoxToleranceModuleSize.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Unlike module size, the left quiet zone keeps its page layout and only shows or hides
		/// the user fields, their captions and their unit labels.
		/// </summary>
		private void comboBoxToleranceLeftQZ_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//	checked state
			int nTolMode = comboBoxToleranceLeftQZ.Items.IndexOf(comboBoxToleranceLeftQZ.Text);
			if (nTolMode == 1) 
			{
				// reset to "manual-mode"
				checkBoxUserMinLeftQZ.Enabled = true;
				checkBoxUserMaxLeftQZ.Enabled = true;
				// Preset from the current values, so a left maximum of 0 starts unchecked.
				checkBoxUserMinLeftQZ.Checked = numericUpDownMinLeftQZ.Value != 0;
				checkBoxUserMaxLeftQZ.Checked = numericUpDownMaxLeftQZ.Value != 0;
			}
			else
			{
				checkBoxUserMinLeftQZ.Checked = false;
				checkBoxUserMaxLeftQZ.Checked = false;
				checkBoxUserMinLeftQZ.Enabled = false;
				checkBoxUserMaxLeftQZ.Enabled = false;
			}
			// Outside user mode the user fields are hidden, not just disabled.
			label4.Visible = nTolMode == 1;
			label5.Visible = nTolMode == 1;
			checkBoxUserMinLeftQZ.Visible = nTolMode == 1;
			checkBoxUserMaxLeftQZ.Visible = nTolMode == 1;
			numericUpDownMinLeftQZ.Visible = nTolMode == 1;
			numericUpDownMaxLeftQZ.Visible = nTolMode == 1;
			labelUserMinLQ.Visible = nTolMode == 1;
			labelUserMaxLQ.Visible = nTolMode == 1;
		}

		private void checkBoxUserMinLeftQZ_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMinLeftQZ.Enabled = checkBoxUserMinLeftQZ.Checked;
			// Same fallback to the norm entry as for module size.
			if (!checkBoxUserMinLeftQZ.Checked && !checkBoxUserMaxLeftQZ.Checked)
			{
				comboBoxToleranceLeftQZ.SelectedIndex = 0;
			}
		}

		private void checkBoxUserMaxLeftQZ_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMaxLeftQZ.Enabled = checkBoxUserMaxLeftQZ.Checked;
			if( !checkBoxUserMinLeftQZ.Checked && !checkBoxUserMaxLeftQZ.Checked)
			{
				comboBoxToleranceLeftQZ.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The right quiet zone version of the left handler, with labelUserMin2 and labelUserMax2
		/// as captions.
		/// </summary>
		private void comboBoxToleranceRightQZ_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//	checked state
			int nTolMode = comboBoxToleranceRightQZ.Items.IndexOf(comboBoxToleranceRightQZ.Text);
			if (nTolMode == 1) 
			{
				// reset to "manual-mode"
				checkBoxUserMinRightQZ.Enabled = true;
				checkBoxUserMaxRightQZ.Enabled = true;
				checkBoxUserMinRightQZ.Checked = numericUpDownMinRightQZ.Value != 0;
				checkBoxUserMaxRightQZ.Checked = numericUpDownMaxRightQZ.Value != 0;
			}
			else
			{
				checkBoxUserMinRightQZ.Checked = false;
				checkBoxUserMaxRightQZ.Checked = false;
				checkBoxUserMinRightQZ.Enabled = false;
				checkBoxUserMaxRightQZ.Enabled = false;
			}
			labelUserMin2.Visible = nTolMode == 1;
			labelUserMax2.Visible = nTolMode == 1;
			checkBoxUserMinRightQZ.Visible = nTolMode == 1;
			checkBoxUserMaxRightQZ.Visible = nTolMode == 1;
			numericUpDownMinRightQZ.Visible = nTolMode == 1;
			numericUpDownMaxRightQZ.Visible = nTolMode == 1;
			labelUserMinRQ.Visible = nTolMode == 1;
			labelUserMaxRQ.Visible = nTolMode == 1;
		}

		private void checkBoxUserMinRightQZ_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMinRightQZ.Enabled = checkBoxUserMinRightQZ.Checked;
			// Same fallback to the norm entry as for module size.
			if (!checkBoxUserMinRightQZ.Checked && !checkBoxUserMaxRightQZ.Checked)
			{
				comboBoxToleranceRightQZ.SelectedIndex = 0;
			}
		}

		private void checkBoxUserMaxRightQZ_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMaxRightQZ.Enabled = checkBoxUserMaxRightQZ.Checked;
			if( !checkBoxUserMinRightQZ.Checked && !checkBoxUserMaxRightQZ.Checked)
			{
				comboBoxToleranceRightQZ.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The ratio version. Both ratio fields have a minimum of 1.0, so the preset always checks
		/// both boxes.
		/// </summary>
		private void comboBoxToleranceRatio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//	checked state
			int nTolMode = comboBoxToleranceRatio.Items.IndexOf(comboBoxToleranceRatio.Text);
			if (nTolMode == 1) 
			{
				// reset to "manual-mode"
				checkBoxUserMinRatio.Enabled = true;
				checkBoxUserMaxRatio.Enabled = true;
				checkBoxUserMinRatio.Checked = numericUpDownMinRatio.Value != 0;
				checkBoxUserMaxRatio.Checked = numericUpDownMaxRatio.Value != 0;
			}
			else
			{
				checkBoxUserMinRatio.Checked = false;
				checkBoxUserMaxRatio.Checked = false;
				checkBoxUserMinRatio.Enabled = false;
				checkBoxUserMaxRatio.Enabled = false;
			}
			// Ratio has no unit labels to hide.
			label1.Visible = nTolMode == 1;
			label2.Visible = nTolMode == 1;
			checkBoxUserMinRatio.Visible = nTolMode == 1;
			checkBoxUserMaxRatio.Visible = nTolMode == 1;
			numericUpDownMaxRatio.Visible = nTolMode == 1;
			numericUpDownMinRatio.Visible = nTolMode == 1;
		}

		private void checkBoxUserMinRatio_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMinRatio.Enabled = checkBoxUserMinRatio.Checked;
			// Same fallback to the norm entry as for module size.
			if (!checkBoxUserMinRatio.Checked && !checkBoxUserMaxRatio.Checked)
			{
				comboBoxToleranceRatio.SelectedIndex = 0;
			}
		}

		private void checkBoxUserMaxRatio_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMaxRatio.Enabled = checkBoxUserMaxRatio.Checked;
			if( !checkBoxUserMinRatio.Checked && !checkBoxUserMaxRatio.Checked)
			{
				comboBoxToleranceRatio.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Keys are the display strings in comboBoxSizeType and values are GS1ModuleSizeItem. Both
		/// constructors replace this null with an empty table.
		/// </summary>
		private Hashtable _gs1ModuleTable = null;

		// check Mericalparameters (numericUpDown...) for Mil-Limits
		private void CheckMericalParametersMil(bool isInitialize)
		{
			// Reload always passes true. In mil mode each control value is taken as micrometers,
			// divided down to millimeters and shown in mil with two decimals: 330 becomes 0.33 mm
			// before MillimeterToMil. The limits are converted the same way, so _moduleSizeMax
			// 3000 becomes 3 mm. With isInitialize false, the micrometer branch converts the
			// current mil value back and restores the micrometer limits. With true it only resets
			// the decimals and the step.
			if (_hasModuleSizeSetting)
			{
				if (_isUnitSelectionMil)
				{
					// some settings has to be adapted
					numericUpDownMin.DecimalPlaces = 2;
					numericUpDownMin.Increment = Convert.ToDecimal(0.01);
					float fValue = (float)numericUpDownMin.Value;
					fValue /= 1000;							// we get value in mm
					// Value is zeroed before the limits change so the old value never has to fit
					// the new range. NumericUpDown throws when Value is set outside
					// Minimum..Maximum, and changing a limit clamps the current value.
					numericUpDownMin.Value = 0;
					float fMillimeterLimitMin = _moduleSizeMin / 1000.0f;// convert micro to mm
					numericUpDownMin.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
					float fMillimeterLimitMax = _moduleSizeMax / 1000.0f;// convert micro to mm
					numericUpDownMin.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
					numericUpDownMin.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);

					numericUpDownMax.DecimalPlaces = 2;
					numericUpDownMax.Increment = Convert.ToDecimal(0.01);
					fValue = (float)numericUpDownMax.Value;
					fValue /= 1000;							// we get value in mm
					numericUpDownMax.Value = 0;
					numericUpDownMin.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
					numericUpDownMin.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
					numericUpDownMax.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);
				}
				else	// don't forget!
				{
					// In micrometer mode the decimals and the step are reset in either case, so a
					// field left in mil format shows whole numbers again.
					numericUpDownMax.DecimalPlaces = 0;
					numericUpDownMax.Increment = 1;
					numericUpDownMin.DecimalPlaces = 0;
					numericUpDownMin.Increment = 1;

					// Skipped at initialization, because the values Reload has just loaded are
					// already micrometers.
					if (!isInitialize)
					{
						float fValue = (float)numericUpDownMax.Value;
						numericUpDownMax.Value = 0;
						numericUpDownMax.Minimum = _moduleSizeMin;
						numericUpDownMax.Maximum = _moduleSizeMax;
						numericUpDownMax.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);

						fValue = (float)numericUpDownMin.Value;
						numericUpDownMin.Value = 0;
						numericUpDownMin.Minimum = _moduleSizeMin;
						numericUpDownMin.Maximum = _moduleSizeMax;
						numericUpDownMin.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);
					}
				}
			}
			// Quiet zone and code height conversions run only for checks whose flag is set.
			if (_hasQuietzoneSetting)
			{
				CheckLQMil(isInitialize);
				CheckRQMil(isInitialize);
			}
			if (_hasCodeHeightSetting)
			{
				CheckCodeHeightMil(isInitialize);
			}
		}
		/// <summary>
		/// Same conversion for the left quiet zone, with limits from _quietZoneMin.._quietZoneMax
		/// (0 to 90000 µm, which is 90 mm).
		/// </summary>
		private void CheckLQMil(bool isInitialize)
		{
			if (_isUnitSelectionMil)
			{
				// some settings has to be adapted
				numericUpDownMinLeftQZ.DecimalPlaces = 2;
				numericUpDownMinLeftQZ.Increment = Convert.ToDecimal(0.01);
				// A left minimum of 2500 µm becomes 2.5 mm after the next line, and is then shown
				// in mil.
				float fValue = (float)numericUpDownMinLeftQZ.Value;
				fValue /= 1000;							// we get value in mm
				numericUpDownMinLeftQZ.Value = 0;
				float fMillimeterLimitMin = _quietZoneMin / 1000.0f;// convert micro to mm
				numericUpDownMinLeftQZ.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
				float fMillimeterLimitMax = _quietZoneMax / 1000.0f;// convert micro to mm
				numericUpDownMinLeftQZ.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
				numericUpDownMinLeftQZ.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);

				numericUpDownMaxLeftQZ.DecimalPlaces = 2;
				numericUpDownMaxLeftQZ.Increment = Convert.ToDecimal(0.01);
				fValue = (float)numericUpDownMaxLeftQZ.Value;
				fValue /= 1000;							// we get value in mm
				numericUpDownMaxLeftQZ.Value = 0;
				numericUpDownMaxLeftQZ.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
				numericUpDownMaxLeftQZ.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
				numericUpDownMaxLeftQZ.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);
			}
			else	// don't forget!
			{
				numericUpDownMaxLeftQZ.DecimalPlaces = 0;
				numericUpDownMaxLeftQZ.Increment = 1;
				numericUpDownMinLeftQZ.DecimalPlaces = 0;
				numericUpDownMinLeftQZ.Increment = 1;

				if (!isInitialize)
				{
					float fValue = (float)numericUpDownMaxLeftQZ.Value;
					numericUpDownMaxLeftQZ.Value = 0;
					numericUpDownMaxLeftQZ.Minimum = _quietZoneMin;
					numericUpDownMaxLeftQZ.Maximum = _quietZoneMax;
					numericUpDownMaxLeftQZ.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);

					fValue = (float)numericUpDownMinLeftQZ.Value;
					numericUpDownMinLeftQZ.Value = 0;
					numericUpDownMinLeftQZ.Minimum = _quietZoneMin;
					numericUpDownMinLeftQZ.Maximum = _quietZoneMax;
					numericUpDownMinLeftQZ.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);
				}
			}
		}
		/// <summary>
		/// Same conversion for the right quiet zone, with the same limits as the left one.
		/// </summary>
		private void CheckRQMil(bool isInitialize)
		{
			if (_isUnitSelectionMil)
			{
				// some settings has to be adapted
				numericUpDownMinRightQZ.DecimalPlaces = 2;
				numericUpDownMinRightQZ.Increment = Convert.ToDecimal(0.01);
				float fValue = (float)numericUpDownMinRightQZ.Value;
				fValue /= 1000;							// we get value in mm
				numericUpDownMinRightQZ.Value = 0;
				float fMillimeterLimitMin = _quietZoneMin / 1000.0f;// convert micro to mm
				numericUpDownMinRightQZ.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
				float fMillimeterLimitMax = _quietZoneMax / 1000.0f;// convert micro to mm
				numericUpDownMinRightQZ.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
				numericUpDownMinRightQZ.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);

				numericUpDownMaxRightQZ.DecimalPlaces = 2;
				numericUpDownMaxRightQZ.Increment = Convert.ToDecimal(0.01);
				fValue = (float)numericUpDownMaxRightQZ.Value;
				fValue /= 1000;							// we get value in mm
				numericUpDownMaxRightQZ.Value = 0;
				numericUpDownMaxRightQZ.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
				numericUpDownMaxRightQZ.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
				numericUpDownMaxRightQZ.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);
			}
			else	// don't forget!
			{
				numericUpDownMaxRightQZ.DecimalPlaces = 0;
				numericUpDownMaxRightQZ.Increment = 1;
				numericUpDownMinRightQZ.DecimalPlaces = 0;
				numericUpDownMinRightQZ.Increment = 1;

				if (!isInitialize)
				{
					float fValue = (float)numericUpDownMaxRightQZ.Value;
					numericUpDownMaxRightQZ.Value = 0;
					numericUpDownMaxRightQZ.Minimum = _quietZoneMin;
					numericUpDownMaxRightQZ.Maximum = _quietZoneMax;
					numericUpDownMaxRightQZ.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);

					fValue = (float)numericUpDownMinRightQZ.Value;
					numericUpDownMinRightQZ.Value = 0;
					numericUpDownMinRightQZ.Minimum = _quietZoneMin;
					numericUpDownMinRightQZ.Maximum = _quietZoneMax;
					numericUpDownMinRightQZ.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);
				}
			}
		}
		/// <summary>
		/// Converts the code height fields with the same steps as CheckLQMil. The mil branch uses
		/// the code height limits.
		/// </summary>
		private void CheckCodeHeightMil(bool isInitialize)
		{
			// In mil mode the limits come from _codeHeightMin.._codeHeightMax, up to 200000 µm,
			// which is 200 mm.
			if (_isUnitSelectionMil)
			{
				// some settings has to be adapted
				numericUpDownMinCodeHeight.DecimalPlaces = 2;
				numericUpDownMinCodeHeight.Increment = Convert.ToDecimal(0.01);
				// A code height of 15000 µm becomes 15 mm after the next line, before
				// MillimeterToMil.
				float fValue = (float)numericUpDownMinCodeHeight.Value;
				fValue /= 1000;							// we get value in mm
				numericUpDownMinCodeHeight.Value = 0;
				float fMillimeterLimitMin = _codeHeightMin / 1000.0f;// convert micro to mm
				numericUpDownMinCodeHeight.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
				float fMillimeterLimitMax = _codeHeightMax / 1000.0f;// convert micro to mm
				numericUpDownMinCodeHeight.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
				numericUpDownMinCodeHeight.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);

				numericUpDownMaxCodeHeight.DecimalPlaces = 2;
				numericUpDownMaxCodeHeight.Increment = Convert.ToDecimal(0.01);
				fValue = (float)numericUpDownMaxCodeHeight.Value;
				fValue /= 1000;							// we get value in mm
				numericUpDownMaxCodeHeight.Value = 0;
				numericUpDownMaxCodeHeight.Minimum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMin);
				numericUpDownMaxCodeHeight.Maximum = (decimal)BasicFunctions.MillimeterToMil(fMillimeterLimitMax);
				numericUpDownMaxCodeHeight.Value = (decimal)BasicFunctions.MillimeterToMil(fValue);
			}
			else	// don't forget!
			{
				numericUpDownMaxCodeHeight.DecimalPlaces = 0;
				numericUpDownMaxCodeHeight.Increment = 1;
				numericUpDownMinCodeHeight.DecimalPlaces = 0;
				numericUpDownMinCodeHeight.Increment = 1;

				if (!isInitialize)
				{
					float fValue = (float)numericUpDownMaxCodeHeight.Value;
					numericUpDownMaxCodeHeight.Value = 0;
					numericUpDownMaxCodeHeight.Minimum = _quietZoneMin;
					numericUpDownMaxCodeHeight.Maximum = _quietZoneMax;
					numericUpDownMaxCodeHeight.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);

					fValue = (float)numericUpDownMinCodeHeight.Value;
					numericUpDownMinCodeHeight.Value = 0;
					numericUpDownMinCodeHeight.Minimum = _quietZoneMin;
					numericUpDownMinCodeHeight.Maximum = _quietZoneMax;
					numericUpDownMinCodeHeight.Value = (decimal)BasicFunctions.MilToMicrometer(fValue);
				}
			}
		}

		/// <summary>
		/// The code height version of the quiet zone handler. label7 and label8 are the captions,
		/// and labelUserMinCodeHeight and labelUserMaxCodeHeight are the unit labels.
		/// </summary>
		private void comboBoxToleranceCodeHeight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//	checked state
			int nTolMode = comboBoxToleranceCodeHeight.Items.IndexOf(comboBoxToleranceCodeHeight.Text);
			if (nTolMode == 1) 
			{
				// reset to "manual-mode"
				checkBoxUserMinCodeHeight.Enabled = true;
				checkBoxUserMaxCodeHeight.Enabled = true;
				// Preset from the current values, so a minimum of 0 starts unchecked.
				checkBoxUserMinCodeHeight.Checked = numericUpDownMinCodeHeight.Value != 0;
				checkBoxUserMaxCodeHeight.Checked = numericUpDownMaxCodeHeight.Value != 0;
			}
			else
			{
				checkBoxUserMinCodeHeight.Checked = false;
				checkBoxUserMaxCodeHeight.Checked = false;
				checkBoxUserMinCodeHeight.Enabled = false;
				checkBoxUserMaxCodeHeight.Enabled = false;
			}
			label7.Visible = nTolMode == 1;
			label8.Visible = nTolMode == 1;
			checkBoxUserMinCodeHeight.Visible = nTolMode == 1;
			checkBoxUserMaxCodeHeight.Visible = nTolMode == 1;
			numericUpDownMinCodeHeight.Visible = nTolMode == 1;
			numericUpDownMaxCodeHeight.Visible = nTolMode == 1;
			labelUserMinCodeHeight.Visible = nTolMode == 1;
			labelUserMaxCodeHeight.Visible = nTolMode == 1;
		}

		private void checkBoxUserMinCodeHeight_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMinCodeHeight.Enabled = checkBoxUserMinCodeHeight.Checked;
			// Same fallback to the norm entry as for module size.
			if (!checkBoxUserMinCodeHeight.Checked && !checkBoxUserMaxCodeHeight.Checked)
			{
				comboBoxToleranceCodeHeight.SelectedIndex = 0;
			}
		}

		private void checkBoxUserMaxCodeHeight_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDownMaxCodeHeight.Enabled = checkBoxUserMaxCodeHeight.Checked;
			if( !checkBoxUserMinCodeHeight.Checked && !checkBoxUserMaxCodeHeight.Checked)
			{
				comboBoxToleranceCodeHeight.SelectedIndex = 0;
			}
		}
	}
}
