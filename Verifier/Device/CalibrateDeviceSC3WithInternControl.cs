/*
 * Shows and checks the settings for calibrating an SC3-family device, with one tab per calibration
 * step and shared inputs for the white, black and mean reflection values. The host sets the
 * device, version, aperture, date and status properties, and Load then builds the label texts,
 * hides the validity group, and removes the tabs that the device type, version and intern mode
 * rule out. In intern mode Load also fills two combo boxes from card files in a folder. Their
 * selection handlers read target values from those files into the combos' Tag fields.
 * CalibrationStep picks a tab and the Do* properties read the selected tab back. Validate_Control
 * checks the inputs and the selected tab, gathers every error into one message box, and returns
 * true only when none was found.
 */
namespace Verifier.Device
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System.IO;
	using System.Xml;

	using Ixberel.IO.Configuration;
	using Ixberel.IO.Localization;
	using Ixberel.VrfDataServerClient;


	/// <summary>
	/// Settings panel for SC3 calibration. All the date, status, aperture and version setters must
	/// run before Load, because Load formats the labels only once from the stored fields.
	/// </summary>
	internal class CalibrateDeviceSC3WithInternControl : ConfigDeviceControl
	{
		#region Private members

		/// <summary>
		/// Text that Load puts into the aperture instruction label and searches for "20". It is
		/// empty unless the Aperture setter assigned it for a matching device type.
		/// </summary>
		private string _aperture;

		/// <summary>
		/// The date fields hold text already formatted for display, or "" when the input could not
		/// be parsed. Load reads them once to build the date labels.
		/// </summary>
		private string _factoryCalibrationDate;
		private string _calibrationDate;
		private string _calibrationExpiredDate;
		/// <summary>
		/// Holds the status after the setter has removed bit 0x40000000.
		/// </summary>
		private SC3CalibrationStatus _calibrationStatus;

		/// <summary>
		/// The metrical and metric fine fields work like the white ones, but their status setters
		/// set no factory flag.
		/// </summary>
		private string _metricalCorrectionDate;
		private string _metricalCorrectionExpiredDate;
		private SC3CalibrationStatus _metricalCalibrationStatus;

		private string _metricFineCalibrationDate;
		private string _metricFineCalibrationExpiredDate;
		private SC3CalibrationStatus _metricFineCalibrationStatus;

		/// <summary>
		/// Set by WhiteCalibrationStatus. When it is false, Load shows the default calibration
		/// notice in place of the factory date.
		/// </summary>
		private bool _hasFactoryCalibration;
		/// <summary>
		/// Set once in the constructor. It selects the intern tab mapping in CalibrationStep, and
		/// together with the device version it decides whether Load keeps the linear tab and reads
		/// card files.
		/// </summary>
		private bool _isinternTranswin32;
		/// <summary>
		/// Read by radioCalibrationDuration_CheckedChanged, so that choosing a duration enables the
		/// day count only for users who may manage.
		/// </summary>
		private bool _canManage;

		/// <summary>
		/// These are inclusive bounds checked by Validate_Control. Load also shows the white pair
		/// in the input label, while the edge and black bounds are written out again there as
		/// literals.
		/// </summary>
		private static readonly decimal MinWhiteCalib = 70;
		private static readonly decimal MaxWhiteCalib = 95;
		private static readonly decimal MaxEdgeFactor = 50;
		private static readonly decimal MinEdgeFactor = -50;
		private static readonly decimal MinBlackCalib = 1;
		private static readonly decimal MaxBlackCalib = 50;

		private Version _devVersion;
		/// <summary>
		/// Default folder for card files. Load replaces it with the INTERNCALIBPATH attribute of
		/// the DOCUMENTS user setting when that attribute exists and is not empty. Both combo
		/// handlers build their file paths from this field.
		/// </summary>
		private string _cardDirectory = "Q:\\Mawi\\VRF\\Dateien_Hilfsmittel";

		private IContainer components = null;
		private TabControl tabControlCalibration;
		private TabPage tabPageWhiteCalib;
		private GroupBox groupDev;
		private Label labelInstructionApertureUsed;
		private Label labelInstructionPositionDevice;
		private Label labelInstructionCalibration;
		private Label labelInstructionPressOK;
		private TabPage tabPageMetricalCalib;
		private Label labelMetricalCalibInfo;
		private Label labelCalibrationValidTo;
		private Label labelDateoflastcalibration;
		private Label labelFactoryCalibration;
		private Label labelMetricalCalibrationValidTo;
		private Label labelLastMetricalCalibrationDate;
		private GroupBox groupDevMetric;
		private NumericUpDown numericUpDownCalibDuration;
		private RadioButton radioNoExpire;
		private RadioButton radioCalibrationDuration;
		private Label labelDays;
		private GroupBox groupValidityCalibration;
		private TabPage tabPageLinearCalib;
		private TabPage tabPageEdgeFactorCalib;
		private TabPage tabPageDecodabilityCalib;
		private GroupBox groupEdgeFactorCalib;
		private Label labelEdgeFactorCalibInfo;
		private GroupBox groupLinearCalib;
		private Label labelSpecificationFile;
		private Label labelLinearCalibrationInfo;
		private ComboBox comboLinearCalib;
		private GroupBox groupDecodabilityCalib;
		private ComboBox comboDecodabilityCalib;
		private Label labelChooseFileAICard31;
		private Label labelDecodabilityCalibInfo;
		private Label labelgrayCardInfo;
		private Label labelAI31CardInfo;
		private Label labelLastMetricFineCalibrationDate;
		private Label labelMetricFineCalibrationValidTo;
		private NumericUpDown numericUpDownBWCValue;
		private Label labelMeanValue;
		private Label labelInputWhiteCalibration;
		private Label labelnstructionInputWhiteCalibration;
		private NumericUpDown numericUpDownWhiteCalibration;
		private NumericUpDown numericUpDownBlackCalibration;
		private Label labelInputBlackCalibration;

		#endregion

		#region Properties

		/// <summary>
		/// Only stored here. Load and Validate_Control compare it with fixed versions, so it has to
		/// be set before Load runs.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Version DeviceVesion
		{
			get { return _devVersion; }
			set { _devVersion = value; }
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Aperture
		{
			set
			{
				// _device must already be assigned. For device types not named here the passed
				// value is ignored and _aperture stays empty.
				if (_device.Type == DeviceTypes.SC3_Auto || _device.Type == DeviceTypes.SC3_Auto_AL)
				{
					// due to the stability problem of the SC3-with-system, 
					// we have to calibrate this type of device in 5mm aperture, instead of 4mm.
					_aperture = "5, 6, 8, 10";
				}
				else
				{
					if (_device.Type == DeviceTypes.SC3SE_VRUSB_Auto || _device.Type == DeviceTypes.SC3SE_VRUSB_Auto_AL)
					{

						// On the SC3SE VRUSB types only "20" is passed through as given. Load
						// checks for "20" to change the edge factor text from 100% to 200%.
						if (value.CompareTo("20") == 0)
							_aperture = value;
						else _aperture = "6, 8, 10";


					}
				}


			}
		}
		/// <summary>
		/// Load hides the group that holds these radios and the day count. The value can therefore
		/// only come from this setter or from the designer default, where no expiry is checked and
		/// the getter returns 0.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CalibrationValidityTime
		{
			get
			{
				// 0 means no expiry. Otherwise the days come from the box, whose range is 1 to 90.
				if (radioNoExpire.Checked)
					return 0;
				else
					return (int)this.numericUpDownCalibDuration.Value;
			}

			// Setting Checked raises the radio handlers. In the default branch, if the duration
			// radio was not checked before, its handler enables the day count only when _canManage
			// is true.
			set
			{

				int days = value;
				switch (days)
				{
					case 0:
						radioNoExpire.Checked = true;
						radioCalibrationDuration.Checked = false;
						numericUpDownCalibDuration.Enabled = false;
						break;

					default:
						radioNoExpire.Checked = false;
						radioCalibrationDuration.Checked = true;
						// A value outside 1..90, including a negative one, makes NumericUpDown
						// throw, and the default of 30 days is used instead.
						try
						{
							this.numericUpDownCalibDuration.Value = days;
						}
						catch
						{
							this.numericUpDownCalibDuration.Value = 30;
						}



						break;

				}
			}
		}
		/// <summary>
		/// This setter and CalibrationValidityTime both write the day count's Enabled state, so
		/// whichever runs last decides it.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanManage
		{
			get { return _canManage; }

			set
			{
				_canManage = value;

				// This enables the day count whatever the radio state is. The radio handlers only
				// react to later changes.
				radioNoExpire.Enabled = value;
				radioCalibrationDuration.Enabled = value;
				numericUpDownCalibDuration.Enabled = value;

			}
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WhiteCalibration
		{
			get { return Convert.ToInt32(this.numericUpDownWhiteCalibration.Value); }
			// The box accepts 0..100 and throws outside it. Validate_Control still requires
			// 70..95.
			set { numericUpDownWhiteCalibration.Value = value; }

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BlackCalibration
		{
			get
			{
				// A hidden black input yields 2, the same fallback the setter uses.
				if (!this.numericUpDownBlackCalibration.Visible) return 2;

				return Convert.ToInt32(this.numericUpDownBlackCalibration.Value);
			}
			set
			{
				// The control accepts 0..60, so a value outside that range falls back to 2. Values
				// from 51 to 60 are accepted here but rejected by Validate_Control.
				try
				{

					this.numericUpDownBlackCalibration.Value = value;
				}
				catch
				{
					this.numericUpDownBlackCalibration.Value = 2;
				}

			}

		}
		/// <summary>
		/// Load shows this date only when the white status lacked bit 0x40000000.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FactoryCalibrationDate
		{
			set
			{
				{
					try
					{
						// The input is day-month-year separated by '-', read back to front into
						// the DateTime constructor. A null value, fewer than three parts,
						// non-numeric parts or an impossible date all end in the catch and leave
						// an empty string, never an exception.
						string[] dates = value.Split('-');

						DateTime calibrationDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
						_factoryCalibrationDate = DateTimeFormatHelper.FormatDate(calibrationDate);
					}
					catch
					{
						_factoryCalibrationDate = "";
					}
				}

			}

		}
		/// <summary>
		/// Parsed the same way as FactoryCalibrationDate. Load places the stored text after the
		/// translated "Calibration Date" caption on the white tab.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string WhiteCalibrationDate
		{
			set
			{
				{
					try
					{
						string[] dates = value.Split('-');

						DateTime calibrationDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
						_calibrationDate = DateTimeFormatHelper.FormatDate(calibrationDate);
					}
					catch
					{
						_calibrationDate = "";
					}
				}

			}

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string WhiteCalibrationExpiredDate
		{
			set
			{
				try
				{
					// This reads _calibrationDate, so WhiteCalibrationDate must be set first.
					// Otherwise the null field throws on Length and the catch leaves this empty.
					// An empty value after a known date shows the not-available text. An empty
					// value with no date fails the split and gives "".
					if ((value == null || value.Length == 0) && this._calibrationDate.Length > 0)
						_calibrationExpiredDate = BasicFunctions.NotAvailableString;
					else
					{
						string[] dates = value.Split('-');

						DateTime calibrationDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
						_calibrationExpiredDate = DateTimeFormatHelper.FormatDate(calibrationDate);
					}
				}
				catch
				{
					_calibrationExpiredDate = "";
				}

			}

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WhiteCalibrationStatus
		{
			set
			{
				// Bit 0x40000000 is stripped before the rest of the value is used as the status,
				// and its presence means no factory calibration. For example 0x40000003 gives
				// status 3 with _hasFactoryCalibration false. Only in the other branch can an
				// invalid status turn the date labels red.
				if ((value & 0x40000000) != 0)
				{
					_calibrationStatus = (SC3CalibrationStatus)(value - 0x40000000);
					_hasFactoryCalibration = false;
				}
				else
				{
					_calibrationStatus = (SC3CalibrationStatus)value;
					_hasFactoryCalibration = true;

					// SC3SE_Calibration_invalid is tested as a flag, so any status that carries
					// that bit turns both white date labels red. No shown code sets them back to
					// another colour.
					if ((_calibrationStatus & SC3CalibrationStatus.SC3SE_Calibration_invalid) != 0)
					{
						labelDateoflastcalibration.ForeColor = Color.Red;
						labelCalibrationValidTo.ForeColor = Color.Red;
					}
				}
			}
		}
		/// <summary>
		/// Set this before MetricalCorrectionExpiredDate, because that setter reads the stored date
		/// in the same way the white expiry does.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MetricalCorrectionDate
		{
			set
			{
				try
				{
					string[] dates = value.Split('-');

					DateTime calibrationDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
					_metricalCorrectionDate = DateTimeFormatHelper.FormatDate(calibrationDate);
				}
				catch
				{
					_metricalCorrectionDate = "";
				}

			}

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MetricalCorrectionExpiredDate
		{
			set
			{
				try
				{
					if ((value == null || value.Length == 0) && this._metricalCorrectionDate.Length > 0)
						_metricalCorrectionExpiredDate = BasicFunctions.NotAvailableString;
					else
					{
						string[] dates = value.Split('-');

						DateTime calibrationExpiredDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
						_metricalCorrectionExpiredDate = DateTimeFormatHelper.FormatDate(calibrationExpiredDate);
					}
				}
				catch
				{
					_metricalCorrectionExpiredDate = "";
				}

			}

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MetricalCorrectionStatus
		{
			set
			{
				// Unlike the white status, bit 0x40000000 changes no other field here. It only
				// stops the red marking.
				if ((value & 0x40000000) != 0)
					_metricalCalibrationStatus = (SC3CalibrationStatus)(value - 0x40000000);
				else
				{
					_metricalCalibrationStatus = (SC3CalibrationStatus)value;
					if ((_metricalCalibrationStatus & SC3CalibrationStatus.SC3SE_Calibration_invalid) != 0)
					{
						labelLastMetricalCalibrationDate.ForeColor = Color.Red;
						labelMetricalCalibrationValidTo.ForeColor = Color.Red;
					}

				}
			}
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MetricFineCalibrationDate
		{
			set
			{
				try
				{
					string[] dates = value.Split('-');

					DateTime calibrationDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
					_metricFineCalibrationDate = DateTimeFormatHelper.FormatDate(calibrationDate);
				}
				catch
				{
					_metricFineCalibrationDate = "";
				}

			}

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MetricFineCalibrationExpiredDate
		{
			set
			{
				try
				{
					if ((value == null || value.Length == 0) && this._metricFineCalibrationDate.Length > 0)
						_metricFineCalibrationExpiredDate = BasicFunctions.NotAvailableString;
					else
					{
						string[] dates = value.Split('-');

						DateTime calibrationExpiredDate = new DateTime(int.Parse(dates[2]), int.Parse(dates[1]), int.Parse(dates[0]));
						_metricFineCalibrationExpiredDate = DateTimeFormatHelper.FormatDate(calibrationExpiredDate);
					}
				}
				catch
				{
					_metricFineCalibrationExpiredDate = "";
				}

			}
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MetricFineCalibrationStatus
		{
			set
			{
				// Handled like MetricalCorrectionStatus, but it colours the metric fine labels on
				// the edge factor tab.
				if ((value & 0x40000000) != 0)
					_metricFineCalibrationStatus = (SC3CalibrationStatus)(value - 0x40000000);
				else
				{
					_metricFineCalibrationStatus = (SC3CalibrationStatus)value;
					if ((_metricFineCalibrationStatus & SC3CalibrationStatus.SC3SE_Calibration_invalid) != 0)
					{
						labelLastMetricFineCalibrationDate.ForeColor = Color.Red;
						labelMetricFineCalibrationValidTo.ForeColor = Color.Red;
					}

				}
			}
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoLinearCalibration
		{
			// After Load has removed and disposed a tab, that tab can no longer be selected, so
			// its getter returns false. Passing false to any of these setters changes nothing.
			get { return this.tabControlCalibration.SelectedTab == this.tabPageLinearCalib; }
			set { if (value) this.tabControlCalibration.SelectedTab = this.tabPageLinearCalib; }

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoWhiteCalibration
		{
			get { return this.tabControlCalibration.SelectedTab == this.tabPageWhiteCalib; }
			set { if (value) this.tabControlCalibration.SelectedTab = this.tabPageWhiteCalib; }

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoMetricalCalibration
		{
			get { return this.tabControlCalibration.SelectedTab == this.tabPageMetricalCalib; }
			set { if (value) this.tabControlCalibration.SelectedTab = this.tabPageMetricalCalib; }

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoEdgeFactorCalibration
		{
			get { return this.tabControlCalibration.SelectedTab == this.tabPageEdgeFactorCalib; }
			set { if (value) this.tabControlCalibration.SelectedTab = this.tabPageEdgeFactorCalib; }

		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoDecodabilityCalibration
		{
			get { return this.tabControlCalibration.SelectedTab == this.tabPageDecodabilityCalib; }
			set { if (value) this.tabControlCalibration.SelectedTab = this.tabPageDecodabilityCalib; }

		}

		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int EdgeFactor
		{
			get { return Convert.ToInt32(this.numericUpDownBWCValue.Value); }
			// The box accepts -100..100. Validate_Control narrows this to -50..50.
			set { numericUpDownBWCValue.Value = value; }

		}
		/// <summary>
		/// Returns the DECODABILITY attribute stored by
		/// comboDecodabilityCalib_SelectedIndexChanged, or "" before any successful pick.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DecodabilityTargetValue
		{
			get
			{
				string rVal = "";

				try
				{
					// A Tag that is not a string throws here and yields "". An unset Tag also
					// gives "".
					rVal = (string)comboDecodabilityCalib.Tag;
					if (rVal == null) rVal = "";
				}
				catch
				{
				}

				return rVal;

			}
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LinearCalibTargetValue
		{
			get
			{
				string rVal = "";

				try
				{
					// Holds the four values joined with ';' by
					// comboLinearCalib_SelectedIndexChanged, or "" when no card file has been
					// read.
					rVal = (string)comboLinearCalib.Tag;
					if (rVal == null) rVal = "";
				}
				catch
				{
				}

				return rVal;

			}
		}
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LinearCalibCardName
		{
			get
			{
				string rVal = "";

				try
				{
					// The file name with its extension, which the linear handler sets only after
					// all four values were read.
					rVal = (string)groupLinearCalib.Tag;
					if (rVal == null) rVal = "";
				}
				catch
				{
				}

				return rVal;

			}
		}
		/// <summary>
		/// _device must be set. For example, in intern mode on an SC3SE VRUSB device,
		/// LaserCalibration opens the white tab, while on any other device it opens the metrical
		/// tab.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CalibrationStep
		{
			set
			{
				int step = value;

				// In intern mode on the SC3SE VRUSB types the linear tab comes first, so each
				// state opens the tab one position later than in the standard mapping below. An
				// unknown state opens the linear tab.
				if (_isinternTranswin32)
				{
					if (_device.Type == DeviceTypes.SC3SE_VRUSB_Auto || _device.Type == DeviceTypes.SC3SE_VRUSB_Auto_AL)
					{
						if (step == (int)CalibrateStates.WhiteCalibration) DoLinearCalibration = true;
						else if (step == (int)CalibrateStates.LaserCalibration) DoWhiteCalibration = true;
						else if (step == (int)CalibrateStates.EdgeFactorCalibration) DoMetricalCalibration = true;
						else if (step == (int)CalibrateStates.FusedQuietZoneCalibration) DoEdgeFactorCalibration = true;
						else if (step == (int)CalibrateStates.CalibrationComplete) DoDecodabilityCalibration = true;
						else DoLinearCalibration = true;
						return;
					}
				}

				// Standard mapping. Any other state falls back to the white tab.
				if (step == (int)CalibrateStates.WhiteCalibration) DoWhiteCalibration = true;
				else if (step == (int)CalibrateStates.LaserCalibration) DoMetricalCalibration = true;
				else if (step == (int)CalibrateStates.EdgeFactorCalibration) DoEdgeFactorCalibration = true;
				else DoWhiteCalibration = true;

			}
		}

		#endregion

		#region Constructor

		public CalibrateDeviceSC3WithInternControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// An empty string rather than null, so the Contains check in Load works even when the
			// Aperture setter never assigned a value.
			_aperture = string.Empty;

			_isinternTranswin32 = false;
			// Intern mode is decided only here, and no later code changes _isinternTranswin32.
			if (!BasicFunctions.IsInternTranswin32())
			{
				_isinternTranswin32 = false;
			}
			else
			{
				_isinternTranswin32 = true;
				// Gives LinearCalibCardName a defined "" before any card is chosen.
				groupLinearCalib.Tag = "";
			}
		}

		#endregion

		#region Private & protected methods

		/// <summary>
		/// Runs in this order: it formats the label texts, moves the tab control into the hidden
		/// validity group's space, fills the card lists on the intern path, removes tabs, and
		/// finally shows or hides the black input row.
		/// </summary>
		private void CalibrateDeviceSC3WithInternControl_Load(object sender, EventArgs e)
		{

			// The designer text holds {0}. Formatting it a second time would find no placeholder
			// left.
			labelInstructionApertureUsed.Text = string.Format(labelInstructionApertureUsed.Text, _aperture);
			// With the constants, the designer text becomes "Reflection factor [min.70, max.95]:".
			labelInputWhiteCalibration.Text = string.Format(labelInputWhiteCalibration.Text, MinWhiteCalib, MaxWhiteCalib);

			string text = "Device type";
			// "Device type" is kept when no translation exists.
			Localizator.Translate("DeviceTypes." + _device.Type.ToString(), ref text);

			this.groupDev.Text = text;
			this.groupDevMetric.Text = text;
			this.groupDecodabilityCalib.Text = text;
			this.groupEdgeFactorCalib.Text = text;
			this.groupLinearCalib.Text = text;

			// Each translated caption is followed by ": " and the stored date. A date that failed
			// to parse leaves the caption with nothing after it.
			text = Localizator.Translate("SymbolResult.Text.CalibrationDate", "Calibration Date");
			labelDateoflastcalibration.Text = text + ": " + _calibrationDate;
			labelLastMetricalCalibrationDate.Text = text + ": " + _metricalCorrectionDate;
			labelLastMetricFineCalibrationDate.Text = text + ": " + _metricFineCalibrationDate;

			text = Localizator.Translate("SymbolResult.Text.CalibrationValidTo", "Calibration valid to");
			labelCalibrationValidTo.Text = text + ": " + _calibrationExpiredDate;
			labelMetricalCalibrationValidTo.Text = text + ": " + _metricalCorrectionExpiredDate;
			labelMetricFineCalibrationValidTo.Text = text + ": " + _metricFineCalibrationExpiredDate;

			// The factory date shows only when the status lacked bit 0x40000000. Otherwise the
			// default calibration notice takes its place.
			if (_hasFactoryCalibration)
			{
				// The designer text "Factory Calibration: {0}" receives the formatted factory
				// date. That date is "" when its setter could not parse the input.
				labelFactoryCalibration.Text = string.Format(labelFactoryCalibration.Text, this._factoryCalibrationDate);
			}
			else
			{
				labelFactoryCalibration.Text = string.Format(labelFactoryCalibration.Text,
					Localizator.Translate("CalibrateStates.DefaultFactoryCalib", "Factory calibration is not available. Default calibration will be used"));
			}

			// These bounds must match MinEdgeFactor/MaxEdgeFactor, and the black bounds below must
			// match MinBlackCalib/MaxBlackCalib. They are written out here, not taken from the
			// constants.
			labelMeanValue.Text = string.Format(labelMeanValue.Text, -50, 50);

			text = Localizator.Translate("CalibrateDeviceLDControl.groupDev.labelInputBlackCalibration", "Black reflection factor [min.{0}, max.{1}]:");
			// Without a translation this gives "Black reflection factor [min.1, max.50]: (Rmin)".
			// The format runs on the translated text, not on the designer text.
			labelInputBlackCalibration.Text = string.Format(text, 1, 50);
			text = " (Rmin)";
			labelInputBlackCalibration.Text += text;


			// The hidden validity group's space goes to the tab control, which keeps its bottom
			// edge about where it was. With the designer sizes: top 132+5 = 137, height 94+346-5 =
			// 435, bottom 572 against 578 before.
			this.groupValidityCalibration.Visible = false;
			int height = this.groupValidityCalibration.Height + tabControlCalibration.Height - 5;
			tabControlCalibration.SetBounds(tabControlCalibration.Left, this.groupValidityCalibration.Top + 5, tabControlCalibration.Width, height);

			// Both Tags start as "", so the target getters and Validate_Control see no card chosen
			// until a handler stores a value.
			this.comboLinearCalib.Tag = "";
			this.comboDecodabilityCalib.Tag = "";

			try
			{
				// Only the SC3SE VRUSB aperture "20" contains "20". The fixed lists set for other
				// types, such as "6, 8, 10" or "5, 6, 8, 10", do not.
				if (_aperture.Contains("20"))
				{
					string tmp = labelEdgeFactorCalibInfo.Text;
					tmp = tmp.Replace("100%", "200%");
					labelEdgeFactorCalibInfo.Text = tmp;
				}
			}
			catch { }



			// A null _devVersion does not throw here. The comparison is simply false and the else
			// branch removes both extra tabs.
			if (this._devVersion > new Version("1.0.23.0") && _isinternTranswin32)
			{
				string path = "";
				try
				{
					// Any failure reading the configured folder keeps the default _cardDirectory.
					// An empty attribute is ignored as well.
					if (Configuration.User.Xml["DOCUMENTS"].HasAttribute("INTERNCALIBPATH"))
					{
						path = Configuration.User.Xml["DOCUMENTS"].Attributes["INTERNCALIBPATH"].Value;
						if (!String.IsNullOrEmpty(path))
						{
							_cardDirectory = path;
							try
							{
								if (!Directory.Exists(path)) Directory.CreateDirectory(path);

							}
							catch { }
						}
					}
				}
				catch { }

				//populate the combobox with validate card file names
				string[] names;
				// Clearing the lists drops the "ON"/"Display" items put in by the designer, so
				// only card file names without extension remain. The handlers rebuild the full
				// path from that name.
				try
				{
					// If this first GetFiles throws, neither list has been cleared, so both keep
					// their designer items. If only the second one throws, the linear list is
					// already filled.
					names = Directory.GetFiles(_cardDirectory, "*.lincalib");
					this.comboLinearCalib.Items.Clear();
					text = "";
					foreach (string name in names)
					{
						text = Path.GetFileNameWithoutExtension(name);
						this.comboLinearCalib.Items.Add(text);
					}

					names = Directory.GetFiles(_cardDirectory, "*.deccalib");
					this.comboDecodabilityCalib.Items.Clear();
					text = "";
					foreach (string name in names)
					{
						text = Path.GetFileNameWithoutExtension(name);
						this.comboDecodabilityCalib.Items.Add(text);
					}

				}
				catch (Exception ex)
				{
					// Either failure shows one error box. The tabs are still removed below as
					// usual.
					text = "Can not find the Card specification file!\r\n";

					FlexibleMessagingBox.Show(text + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}


				// The decodability tab is always removed on this path. It is disposed by hand
				// because after Remove the tab control no longer owns it.
				tabControlCalibration.TabPages.Remove(tabPageDecodabilityCalib);
				tabPageDecodabilityCalib.Dispose();

				// On this path the linear tab therefore survives only for device types other than
				// SC3_Auto and SC3_Auto_AL.
				if (_device.Type == DeviceTypes.SC3_Auto || _device.Type == DeviceTypes.SC3_Auto_AL)
				{
					tabControlCalibration.TabPages.Remove(tabPageLinearCalib);
					tabPageLinearCalib.Dispose();
				}

			}
			else
			{
				// Reached when intern mode is off or the version is not above 1.0.23.0. Only the
				// white, metrical and edge factor tabs remain.
				tabControlCalibration.TabPages.Remove(tabPageLinearCalib);
				tabPageLinearCalib.Dispose();

				tabControlCalibration.TabPages.Remove(tabPageDecodabilityCalib);
				tabPageDecodabilityCalib.Dispose();

			}

			// SC3_Auto types have no black input. The mean value row moves up into its place,
			// BlackCalibration then reports 2, and Validate_Control skips the black range check.
			if (_device.Type == DeviceTypes.SC3_Auto || _device.Type == DeviceTypes.SC3_Auto_AL)
			{

				this.labelInputBlackCalibration.Visible = false;
				this.numericUpDownBlackCalibration.Visible = false;
				// The mean row takes over the hidden black row's position. With the designer
				// positions, the label moves from 102 to 70 and the box from 102 to 69.
				this.labelMeanValue.Top = this.labelInputBlackCalibration.Top;
				this.numericUpDownBWCValue.Top = this.numericUpDownBlackCalibration.Top;

			}
			else
			{
				this.numericUpDownBlackCalibration.Visible = true;
				this.labelInputBlackCalibration.Visible = true;
			}

		}

		/// <summary>
		/// Reacts only when this radio becomes checked. Re-enabling the day count is left to the
		/// duration handler.
		/// </summary>
		private void radioNoExpire_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioNoExpire.Checked)
				this.numericUpDownCalibDuration.Enabled = false;
		}

		private void radioCalibrationDuration_CheckedChanged(object sender, EventArgs e)
		{
			// The day count stays read-only for users without manage rights even when a duration
			// is chosen.
			if (radioCalibrationDuration.Checked)
				this.numericUpDownCalibDuration.Enabled = _canManage;
		}

		protected override void Dispose(bool disposing)
		{
			// components is the designer container. base.Dispose then disposes the child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void comboDecodabilityCalib_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1 comes from clearing the selection, including the reset further down,
			// and needs no work.
			if (comboDecodabilityCalib.SelectedIndex == -1) return;

			string message = "";
			string tmp = "";
			string targetvalue = "";

			try
			{
				// Each item text is a card file name without its extension, so the path becomes
				// the card folder, a backslash, the name and ".deccalib".
				string sel = comboDecodabilityCalib.SelectedItem.ToString();
				if (!String.IsNullOrEmpty(sel))
				{
					string fn = _cardDirectory + "\\" + sel + ".deccalib";
					XmlDocument doc = new XmlDocument();
					// With no resolver, the card file cannot pull in external DTDs or entities.
					// The decodability target is the single DECODABILITY attribute.
					doc.XmlResolver = null;
					doc.Load(fn);
					// A missing element or attribute makes this line throw. The empty catch then
					// leads to the not-found branch.
					tmp = doc.DocumentElement.SelectSingleNode("Decodability_CALIBRATE").Attributes["DECODABILITY"].Value;
					targetvalue += tmp;
					message += "Decodability Target Value: " + tmp;

				}
			}
			catch { }

			// targetvalue is appended only after the attribute was read, so any failure leaves it
			// empty.
			if (targetvalue.Length > 0)
			{
				this.labelAI31CardInfo.Text = message;
				this.labelAI31CardInfo.ForeColor = Color.Blue;
				// DecodabilityTargetValue returns this Tag, and Validate_Control tests it to see
				// whether a card was chosen.
				comboDecodabilityCalib.Tag = targetvalue;

			}
			else
			{
				//not found
				this.labelAI31CardInfo.Text = "No target value was found!";
				this.labelAI31CardInfo.ForeColor = Color.Red;
				// Setting -1 re-enters this handler, which returns early.
				comboDecodabilityCalib.SelectedIndex = -1;

			}

		}

		private void comboLinearCalib_SelectedIndexChanged(object sender, EventArgs e)
		{

			// The reset to -1 in the failure branch comes back through here and stops at once.
			if (comboLinearCalib.SelectedIndex == -1) return;

			string message = "";
			string tmp = "";
			string targetvalue = "";
			// Cleared first, so a failed pick never keeps the card name of an earlier file.
			this.groupLinearCalib.Tag = "";

			try
			{
				string sel = comboLinearCalib.SelectedItem.ToString();
				if (!String.IsNullOrEmpty(sel))
				{
					// The target string is four values, each followed by ';', in the order white,
					// light grey, dark grey, black. For example 80;45;20;5; with a trailing
					// separator.
					string fn = _cardDirectory + "\\" + sel + ".lincalib";
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(fn);
					// All four attributes are read with the same lookup. If any of them is
					// missing, the catch throws away the values read so far.
					tmp = doc.DocumentElement.SelectSingleNode("Linear_CALIBRATE").Attributes["LIN_WHITE"].Value;
					targetvalue += tmp + ";";
					message += "White: " + tmp + "  ";

					tmp = doc.DocumentElement.SelectSingleNode("Linear_CALIBRATE").Attributes["LIN_LIGHTGREY"].Value;
					targetvalue += tmp + ";";
					message += "Light Grey: " + tmp + "  ";

					tmp = doc.DocumentElement.SelectSingleNode("Linear_CALIBRATE").Attributes["LIN_DARKGREY"].Value;
					targetvalue += tmp + ";";
					message += "Dark Grey: " + tmp + "  ";

					tmp = doc.DocumentElement.SelectSingleNode("Linear_CALIBRATE").Attributes["LIN_BLACK"].Value;
					targetvalue += tmp + ";";
					message += "Black: " + tmp + "  ";

					// The card name is set only after all four attributes were read, so
					// LinearCalibCardName stays "" whenever reading fails partway.
					this.groupLinearCalib.Tag = Path.GetFileName(fn);

				}
			}
			catch { targetvalue = ""; }

			// A successful pick shows, for example, "White: 80  Light Grey: 45  Dark Grey: 20
			// Black: 5  " in blue.
			if (targetvalue.Length > 0)
			{
				this.labelgrayCardInfo.Text = message;
				this.labelgrayCardInfo.ForeColor = Color.Blue;
				// From here on LinearCalibTargetValue returns this string, and Validate_Control
				// accepts the linear step.
				comboLinearCalib.Tag = targetvalue;

			}
			else
			{
				//not found
				this.labelgrayCardInfo.Text = "No Gray values were found!";
				this.labelgrayCardInfo.ForeColor = Color.Red;
				// Setting -1 raises this handler again, which returns at once on the -1 check.
				comboLinearCalib.SelectedIndex = -1;
				// Clearing the Tag makes LinearCalibTargetValue and Validate_Control treat the
				// pick as not made.
				comboLinearCalib.Tag = "";

			}

		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns true when the input is valid. Every failed check is collected into one message,
		/// and the offending label turns red.
		/// </summary>
		public bool Validate_Control()
		{
			// retVal becomes true on any error. ret tracks only the current field, so each label's
			// colour reflects just its own checks.
			bool retVal = false;
			bool ret = false;
			string errMsg = "";
			string message = "";

			// White calibration
			if (numericUpDownWhiteCalibration.Value > MaxWhiteCalib)
			{
				message = "Maximal value for white calibration is exceeded!";
				Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MaximalWhiteExceeded", ref message);
				ret = true;
				errMsg += message + "\n";
			}
			if (numericUpDownWhiteCalibration.Value < MinWhiteCalib)
			{
				message = "Minimal value for white calibration is exceeded!";
				Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MinimalWhiteExceeded", ref message);
				ret = true;
				errMsg += message + "\n";
			}
			// A field that passes is reset to black, so a red mark from an earlier call clears on
			// the next one.
			labelInputWhiteCalibration.ForeColor = ret ? Color.Red : Color.Black;
			retVal |= ret;

			// Black calibration
			ret = false;
			if (this.numericUpDownBlackCalibration.Visible)
			{
				if (numericUpDownBlackCalibration.Value > MaxBlackCalib)
				{
					message = "Maximal value for black calibration is exceeded!";
					Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MaximalBlackExceeded", ref message);
					ret = true;
					errMsg += message + "\n";
				}
				if (numericUpDownBlackCalibration.Value < MinBlackCalib)
				{
					message = "Minimal value for black calibration is exceeded!";
					Localizator.Translate("CalibrateDeviceLDControl.ErrorMsg.MinimalBlackExceeded", ref message);
					ret = true;
					errMsg += message + "\n";
				}
				labelInputBlackCalibration.ForeColor = ret ? Color.Red : Color.Black;
				retVal |= ret;
			}

			//mean value
			ret = false;
			// The mean value is checked against -50..50 even when Load has moved it onto the black
			// row.
			if (numericUpDownBWCValue.Value > MaxEdgeFactor)
			{
				message = "Maximal value for mean value is exceeded!";
				Localizator.Translate("CalibrateDeviceSC3Control.ErrorMsg.MaximalMeanValueExceeded", ref message);
				ret = true;
				errMsg += message + "\n";
			}
			if (numericUpDownBWCValue.Value < MinEdgeFactor)
			{
				message = "Minimal value for mean value is exceeded!";
				Localizator.Translate("CalibrateDeviceSC3Control.ErrorMsg.MinimalMeanValueExceeded", ref message);
				ret = true;
				errMsg += message + "\n";
			}
			labelMeanValue.ForeColor = ret ? Color.Red : Color.Black;
			retVal |= ret;

			// Only the selected tab's extra checks run. The white and metrical tabs need nothing
			// beyond the field checks above.
			if (DoLinearCalibration)//检查版本
			{
				try
				{
					if (_devVersion < new Version("1.0.20.1")) throw new Exception("Not supported");

					// The Tag is non-empty only after a card file was read successfully.
					string t = (string)this.comboLinearCalib.Tag;
					if (String.IsNullOrEmpty(t))
					{
						// The label asking for a specification file doubles as the error line when
						// no linear card was read.
						message = this.labelSpecificationFile.Text;
						retVal = true;
						errMsg += message + "\n";
					}

				}
				catch
				{
					message = "Devcie with this version does not support this Calibration!";
					Localizator.Translate("CalibrateDeviceDialog.ErrorMsg.NotSupportThisCalibration", ref message);
					retVal = true;
					errMsg += message + "\n";
				}
			}
			else if (DoWhiteCalibration)
			{
				//nothing to do!

			}
			else if (DoEdgeFactorCalibration)//检查版本
			{
				try
				{
					// The edge factor step has only the version requirement.
					if (_devVersion < new Version("1.0.20.1")) throw new Exception("Not supported");

				}
				catch
				{
					message = "Devcie with this version does not support this Calibration!";
					Localizator.Translate("CalibrateDeviceDialog.ErrorMsg.NotSupportThisCalibration", ref message);
					retVal = true;
					errMsg += message + "\n";
				}
			}
			else if (DoDecodabilityCalibration)//检查版本
			{
				try
				{
					if (_devVersion < new Version("1.0.20.1")) throw new Exception("Not supported");

					// The choose-file label text serves as the error line when no decodability
					// target was stored.
					string t = (string)this.comboDecodabilityCalib.Tag;
					if (String.IsNullOrEmpty(t))
					{
						message = this.labelChooseFileAICard31.Text;
						retVal = true;
						errMsg += message + "\n";
					}

				}
				catch
				{
					message = "Devcie with this version does not support this Calibration!";
					Localizator.Translate("CalibrateDeviceDialog.ErrorMsg.NotSupportThisCalibration", ref message);
					retVal = true;
					errMsg += message + "\n";
				}
			}

			if (retVal)
			{
				// ParentForm must be set. The caption passed for the move must stay identical to
				// the one shown below, with the same "..." suffix.
				Point location = ParentForm.Location;
				// For example, a parent 600 pixels high gives a point 150 pixels below its top
				// edge, at its left edge.
				location.Y += this.ParentForm.Height / 4;
				NativeMethods.FindAndMoveMsgBox(location.X, location.Y, true, Application.ProductName + "...");
				FlexibleMessagingBox.Show(errMsg, Application.ProductName + "...", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// retVal collects errors, so the result is its inverse.
			return !retVal;
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Designer layout. The linear tab comes first in the tab control, and both combo lists
		/// start with two placeholder items that Load replaces on the intern path.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlCalibration = new TabControl();
			this.tabPageLinearCalib = new TabPage();
			this.groupLinearCalib = new GroupBox();
			this.labelgrayCardInfo = new Label();
			this.comboLinearCalib = new ComboBox();
			this.labelSpecificationFile = new Label();
			this.labelLinearCalibrationInfo = new Label();
			this.tabPageWhiteCalib = new TabPage();
			this.groupDev = new GroupBox();
			this.labelFactoryCalibration = new Label();
			this.labelCalibrationValidTo = new Label();
			this.labelDateoflastcalibration = new Label();
			this.labelInstructionApertureUsed = new Label();
			this.labelInstructionPositionDevice = new Label();
			this.labelInstructionCalibration = new Label();
			this.labelInstructionPressOK = new Label();
			this.tabPageMetricalCalib = new TabPage();
			this.groupDevMetric = new GroupBox();
			this.labelLastMetricalCalibrationDate = new Label();
			this.labelMetricalCalibInfo = new Label();
			this.labelMetricalCalibrationValidTo = new Label();
			this.tabPageEdgeFactorCalib = new TabPage();
			this.groupEdgeFactorCalib = new GroupBox();
			this.labelLastMetricFineCalibrationDate = new Label();
			this.labelMetricFineCalibrationValidTo = new Label();
			this.labelEdgeFactorCalibInfo = new Label();
			this.tabPageDecodabilityCalib = new TabPage();
			this.groupDecodabilityCalib = new GroupBox();
			this.labelAI31CardInfo = new Label();
			this.comboDecodabilityCalib = new ComboBox();
			this.labelChooseFileAICard31 = new Label();
			this.labelDecodabilityCalibInfo = new Label();
			this.numericUpDownCalibDuration = new NumericUpDown();
			this.radioNoExpire = new RadioButton();
			this.radioCalibrationDuration = new RadioButton();
			this.labelDays = new Label();
			this.groupValidityCalibration = new GroupBox();
			this.numericUpDownBWCValue = new NumericUpDown();
			this.labelMeanValue = new Label();
			this.labelInputWhiteCalibration = new Label();
			this.labelnstructionInputWhiteCalibration = new Label();
			this.numericUpDownWhiteCalibration = new NumericUpDown();
			this.numericUpDownBlackCalibration = new NumericUpDown();
			this.labelInputBlackCalibration = new Label();
			this.tabControlCalibration.SuspendLayout();
			this.tabPageLinearCalib.SuspendLayout();
			this.groupLinearCalib.SuspendLayout();
			this.tabPageWhiteCalib.SuspendLayout();
			this.groupDev.SuspendLayout();
			this.tabPageMetricalCalib.SuspendLayout();
			this.groupDevMetric.SuspendLayout();
			this.tabPageEdgeFactorCalib.SuspendLayout();
			this.groupEdgeFactorCalib.SuspendLayout();
			this.tabPageDecodabilityCalib.SuspendLayout();
			this.groupDecodabilityCalib.SuspendLayout();
			((ISupportInitialize)this.numericUpDownCalibDuration).BeginInit();
			this.groupValidityCalibration.SuspendLayout();
			((ISupportInitialize)this.numericUpDownBWCValue).BeginInit();
			((ISupportInitialize)this.numericUpDownWhiteCalibration).BeginInit();
			((ISupportInitialize)this.numericUpDownBlackCalibration).BeginInit();
			this.SuspendLayout();
			// 
			// tabControlCalibration
			// 
			this.tabControlCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControlCalibration.Controls.Add(this.tabPageLinearCalib);
			this.tabControlCalibration.Controls.Add(this.tabPageWhiteCalib);
			this.tabControlCalibration.Controls.Add(this.tabPageMetricalCalib);
			this.tabControlCalibration.Controls.Add(this.tabPageEdgeFactorCalib);
			this.tabControlCalibration.Controls.Add(this.tabPageDecodabilityCalib);
			this.tabControlCalibration.Location = new Point(1, 232);
			this.tabControlCalibration.Name = "tabControlCalibration";
			this.tabControlCalibration.SelectedIndex = 0;
			this.tabControlCalibration.Size = new Size(546, 346);
			this.tabControlCalibration.TabIndex = 18;
			// 
			// tabPageLinearCalib
			// 
			this.tabPageLinearCalib.Controls.Add(this.groupLinearCalib);
			this.tabPageLinearCalib.Location = new Point(4, 25);
			this.tabPageLinearCalib.Name = "tabPageLinearCalib";
			this.tabPageLinearCalib.Size = new Size(538, 317);
			this.tabPageLinearCalib.TabIndex = 2;
			this.tabPageLinearCalib.Text = "Linear Calibration";
			this.tabPageLinearCalib.UseVisualStyleBackColor = true;
			// 
			// groupLinearCalib
			// 
			this.groupLinearCalib.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupLinearCalib.Controls.Add(this.labelgrayCardInfo);
			this.groupLinearCalib.Controls.Add(this.comboLinearCalib);
			this.groupLinearCalib.Controls.Add(this.labelSpecificationFile);
			this.groupLinearCalib.Controls.Add(this.labelLinearCalibrationInfo);
			this.groupLinearCalib.Location = new Point(0, 14);
			this.groupLinearCalib.Name = "groupLinearCalib";
			this.groupLinearCalib.Size = new Size(526, 279);
			this.groupLinearCalib.TabIndex = 27;
			this.groupLinearCalib.TabStop = false;
			this.groupLinearCalib.Text = "Linear Calibration";
			// 
			// labelgrayCardInfo
			// 
			this.labelgrayCardInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelgrayCardInfo.ForeColor = SystemColors.Highlight;
			this.labelgrayCardInfo.Location = new Point(15, 92);
			this.labelgrayCardInfo.Name = "labelgrayCardInfo";
			this.labelgrayCardInfo.Size = new Size(505, 21);
			this.labelgrayCardInfo.TabIndex = 7;
			this.labelgrayCardInfo.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// comboLinearCalib
			// 
			this.comboLinearCalib.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboLinearCalib.FormattingEnabled = true;
			this.comboLinearCalib.Items.AddRange(new object[] { "ON", "Display" });
			this.comboLinearCalib.Location = new Point(46, 60);
			this.comboLinearCalib.Name = "comboLinearCalib";
			this.comboLinearCalib.Size = new Size(393, 24);
			this.comboLinearCalib.TabIndex = 16;
			this.comboLinearCalib.SelectedIndexChanged += new EventHandler(this.comboLinearCalib_SelectedIndexChanged);
			// 
			// labelSpecificationFile
			// 
			this.labelSpecificationFile.Location = new Point(15, 23);
			this.labelSpecificationFile.Name = "labelSpecificationFile";
			this.labelSpecificationFile.Size = new Size(505, 25);
			this.labelSpecificationFile.TabIndex = 5;
			this.labelSpecificationFile.Text = "Please choose the specification file to the gray scale Card to be used:";
			this.labelSpecificationFile.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelLinearCalibrationInfo
			// 
			this.labelLinearCalibrationInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelLinearCalibrationInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelLinearCalibrationInfo.Location = new Point(15, 123);
			this.labelLinearCalibrationInfo.Name = "labelLinearCalibrationInfo";
			this.labelLinearCalibrationInfo.Size = new Size(494, 110);
			this.labelLinearCalibrationInfo.TabIndex = 4;
			this.labelLinearCalibrationInfo.Text = "Please locate the device on the gray scale card for linear calibration. Then press OK to start it.";
			// 
			// tabPageWhiteCalib
			// 
			this.tabPageWhiteCalib.Controls.Add(this.groupDev);
			this.tabPageWhiteCalib.Location = new Point(4, 25);
			this.tabPageWhiteCalib.Name = "tabPageWhiteCalib";
			this.tabPageWhiteCalib.Padding = new Padding(3);
			this.tabPageWhiteCalib.Size = new Size(538, 317);
			this.tabPageWhiteCalib.TabIndex = 0;
			this.tabPageWhiteCalib.Text = "White adjustment";
			this.tabPageWhiteCalib.UseVisualStyleBackColor = true;
			// 
			// groupDev
			// 
			this.groupDev.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupDev.Controls.Add(this.labelFactoryCalibration);
			this.groupDev.Controls.Add(this.labelCalibrationValidTo);
			this.groupDev.Controls.Add(this.labelDateoflastcalibration);
			this.groupDev.Controls.Add(this.labelInstructionApertureUsed);
			this.groupDev.Controls.Add(this.labelInstructionPositionDevice);
			this.groupDev.Controls.Add(this.labelInstructionCalibration);
			this.groupDev.Controls.Add(this.labelInstructionPressOK);
			this.groupDev.Location = new Point(6, 6);
			this.groupDev.Name = "groupDev";
			this.groupDev.Size = new Size(526, 309);
			this.groupDev.TabIndex = 1;
			this.groupDev.TabStop = false;
			this.groupDev.Text = "Devicetype SC3";
			// 
			// labelFactoryCalibration
			// 
			this.labelFactoryCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelFactoryCalibration.Location = new Point(6, 23);
			this.labelFactoryCalibration.Margin = new Padding(24, 3, 3, 3);
			this.labelFactoryCalibration.Name = "labelFactoryCalibration";
			this.labelFactoryCalibration.Size = new Size(514, 25);
			this.labelFactoryCalibration.TabIndex = 23;
			this.labelFactoryCalibration.Text = "Factory Calibration: {0}";
			// 
			// labelCalibrationValidTo
			// 
			this.labelCalibrationValidTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelCalibrationValidTo.Location = new Point(6, 75);
			this.labelCalibrationValidTo.Margin = new Padding(24, 3, 3, 3);
			this.labelCalibrationValidTo.Name = "labelCalibrationValidTo";
			this.labelCalibrationValidTo.Size = new Size(514, 25);
			this.labelCalibrationValidTo.TabIndex = 22;
			this.labelCalibrationValidTo.Text = "Calibration is valid to: {0}";
			// 
			// labelDateoflastcalibration
			// 
			this.labelDateoflastcalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelDateoflastcalibration.Location = new Point(6, 49);
			this.labelDateoflastcalibration.Margin = new Padding(24, 3, 3, 3);
			this.labelDateoflastcalibration.Name = "labelDateoflastcalibration";
			this.labelDateoflastcalibration.Size = new Size(514, 25);
			this.labelDateoflastcalibration.TabIndex = 21;
			this.labelDateoflastcalibration.Text = "Date of Last Calibration: {0}";
			// 
			// labelInstructionApertureUsed
			// 
			this.labelInstructionApertureUsed.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelInstructionApertureUsed.Location = new Point(13, 125);
			this.labelInstructionApertureUsed.Margin = new Padding(10, 10, 3, 3);
			this.labelInstructionApertureUsed.Name = "labelInstructionApertureUsed";
			this.labelInstructionApertureUsed.Size = new Size(507, 25);
			this.labelInstructionApertureUsed.TabIndex = 1;
			this.labelInstructionApertureUsed.Text = "- the calibration is valid only for the configured aperture {0}!";
			// 
			// labelInstructionPositionDevice
			// 
			this.labelInstructionPositionDevice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelInstructionPositionDevice.Location = new Point(13, 150);
			this.labelInstructionPositionDevice.Margin = new Padding(10, 10, 3, 3);
			this.labelInstructionPositionDevice.Name = "labelInstructionPositionDevice";
			this.labelInstructionPositionDevice.Size = new Size(507, 25);
			this.labelInstructionPositionDevice.TabIndex = 2;
			this.labelInstructionPositionDevice.Text = "- locate the device on the field 'Calibrating white' on the Contoso calibration card.";
			// 
			// labelInstructionCalibration
			// 
			this.labelInstructionCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelInstructionCalibration.Location = new Point(6, 100);
			this.labelInstructionCalibration.Name = "labelInstructionCalibration";
			this.labelInstructionCalibration.Size = new Size(514, 25);
			this.labelInstructionCalibration.TabIndex = 0;
			this.labelInstructionCalibration.Text = "Calibration Steps:";
			// 
			// labelInstructionPressOK
			// 
			this.labelInstructionPressOK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelInstructionPressOK.Location = new Point(13, 175);
			this.labelInstructionPressOK.Margin = new Padding(10, 10, 3, 3);
			this.labelInstructionPressOK.Name = "labelInstructionPressOK";
			this.labelInstructionPressOK.Size = new Size(507, 20);
			this.labelInstructionPressOK.TabIndex = 6;
			this.labelInstructionPressOK.Text = "- press the OK Button to start calibration.";
			// 
			// tabPageMetricalCalib
			// 
			this.tabPageMetricalCalib.Controls.Add(this.groupDevMetric);
			this.tabPageMetricalCalib.Location = new Point(4, 25);
			this.tabPageMetricalCalib.Name = "tabPageMetricalCalib";
			this.tabPageMetricalCalib.Padding = new Padding(3);
			this.tabPageMetricalCalib.Size = new Size(538, 317);
			this.tabPageMetricalCalib.TabIndex = 1;
			this.tabPageMetricalCalib.Text = "Metrical adjustment";
			this.tabPageMetricalCalib.UseVisualStyleBackColor = true;
			// 
			// groupDevMetric
			// 
			this.groupDevMetric.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupDevMetric.Controls.Add(this.labelLastMetricalCalibrationDate);
			this.groupDevMetric.Controls.Add(this.labelMetricalCalibInfo);
			this.groupDevMetric.Controls.Add(this.labelMetricalCalibrationValidTo);
			this.groupDevMetric.Location = new Point(6, 6);
			this.groupDevMetric.Name = "groupDevMetric";
			this.groupDevMetric.Size = new Size(526, 308);
			this.groupDevMetric.TabIndex = 25;
			this.groupDevMetric.TabStop = false;
			this.groupDevMetric.Text = "Devicetype SC3";
			// 
			// labelLastMetricalCalibrationDate
			// 
			this.labelLastMetricalCalibrationDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelLastMetricalCalibrationDate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelLastMetricalCalibrationDate.Location = new Point(6, 23);
			this.labelLastMetricalCalibrationDate.Margin = new Padding(24, 3, 3, 3);
			this.labelLastMetricalCalibrationDate.Name = "labelLastMetricalCalibrationDate";
			this.labelLastMetricalCalibrationDate.Size = new Size(520, 25);
			this.labelLastMetricalCalibrationDate.TabIndex = 23;
			this.labelLastMetricalCalibrationDate.Text = "Date of Last Calibration: {0}";
			this.labelLastMetricalCalibrationDate.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelMetricalCalibInfo
			// 
			this.labelMetricalCalibInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelMetricalCalibInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelMetricalCalibInfo.Location = new Point(3, 86);
			this.labelMetricalCalibInfo.Name = "labelMetricalCalibInfo";
			this.labelMetricalCalibInfo.Size = new Size(517, 101);
			this.labelMetricalCalibInfo.TabIndex = 4;
			this.labelMetricalCalibInfo.Text = "Please locate the device on the raster symbol area of the Contoso calibration card for metrical calibration. Then press OK to start it.";
			// 
			// labelMetricalCalibrationValidTo
			// 
			this.labelMetricalCalibrationValidTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelMetricalCalibrationValidTo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelMetricalCalibrationValidTo.Location = new Point(6, 48);
			this.labelMetricalCalibrationValidTo.Margin = new Padding(24, 3, 3, 3);
			this.labelMetricalCalibrationValidTo.Name = "labelMetricalCalibrationValidTo";
			this.labelMetricalCalibrationValidTo.Size = new Size(514, 25);
			this.labelMetricalCalibrationValidTo.TabIndex = 24;
			this.labelMetricalCalibrationValidTo.Text = "Calibration is valid to: {0}";
			this.labelMetricalCalibrationValidTo.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tabPageEdgeFactorCalib
			// 
			this.tabPageEdgeFactorCalib.Controls.Add(this.groupEdgeFactorCalib);
			this.tabPageEdgeFactorCalib.Location = new Point(4, 25);
			this.tabPageEdgeFactorCalib.Name = "tabPageEdgeFactorCalib";
			this.tabPageEdgeFactorCalib.Size = new Size(538, 317);
			this.tabPageEdgeFactorCalib.TabIndex = 3;
			this.tabPageEdgeFactorCalib.Text = "Metric fine adjustment";
			this.tabPageEdgeFactorCalib.UseVisualStyleBackColor = true;
			// 
			// groupEdgeFactorCalib
			// 
			this.groupEdgeFactorCalib.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupEdgeFactorCalib.Controls.Add(this.labelLastMetricFineCalibrationDate);
			this.groupEdgeFactorCalib.Controls.Add(this.labelMetricFineCalibrationValidTo);
			this.groupEdgeFactorCalib.Controls.Add(this.labelEdgeFactorCalibInfo);
			this.groupEdgeFactorCalib.Location = new Point(3, 17);
			this.groupEdgeFactorCalib.Name = "groupEdgeFactorCalib";
			this.groupEdgeFactorCalib.Size = new Size(523, 279);
			this.groupEdgeFactorCalib.TabIndex = 26;
			this.groupEdgeFactorCalib.TabStop = false;
			this.groupEdgeFactorCalib.Text = "Devicetype SC3";
			// 
			// labelLastMetricFineCalibrationDate
			// 
			this.labelLastMetricFineCalibrationDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelLastMetricFineCalibrationDate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelLastMetricFineCalibrationDate.Location = new Point(6, 23);
			this.labelLastMetricFineCalibrationDate.Margin = new Padding(24, 3, 3, 3);
			this.labelLastMetricFineCalibrationDate.Name = "labelLastMetricFineCalibrationDate";
			this.labelLastMetricFineCalibrationDate.Size = new Size(500, 25);
			this.labelLastMetricFineCalibrationDate.TabIndex = 25;
			this.labelLastMetricFineCalibrationDate.Text = "Date of Last Calibration: {0}";
			this.labelLastMetricFineCalibrationDate.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelMetricFineCalibrationValidTo
			// 
			this.labelMetricFineCalibrationValidTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelMetricFineCalibrationValidTo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelMetricFineCalibrationValidTo.Location = new Point(6, 48);
			this.labelMetricFineCalibrationValidTo.Margin = new Padding(24, 3, 3, 3);
			this.labelMetricFineCalibrationValidTo.Name = "labelMetricFineCalibrationValidTo";
			this.labelMetricFineCalibrationValidTo.Size = new Size(499, 25);
			this.labelMetricFineCalibrationValidTo.TabIndex = 26;
			this.labelMetricFineCalibrationValidTo.Text = "Calibration is valid to: {0}";
			this.labelMetricFineCalibrationValidTo.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelEdgeFactorCalibInfo
			// 
			this.labelEdgeFactorCalibInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelEdgeFactorCalibInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelEdgeFactorCalibInfo.Location = new Point(6, 75);
			this.labelEdgeFactorCalibInfo.Name = "labelEdgeFactorCalibInfo";
			this.labelEdgeFactorCalibInfo.Size = new Size(511, 181);
			this.labelEdgeFactorCalibInfo.TabIndex = 4;
			this.labelEdgeFactorCalibInfo.Text = "Please locate the device on the EAN symbol of the Test card for edge factor calibration. Then press OK to start it.";
			// 
			// tabPageDecodabilityCalib
			// 
			this.tabPageDecodabilityCalib.Controls.Add(this.groupDecodabilityCalib);
			this.tabPageDecodabilityCalib.Location = new Point(4, 25);
			this.tabPageDecodabilityCalib.Name = "tabPageDecodabilityCalib";
			this.tabPageDecodabilityCalib.Size = new Size(538, 317);
			this.tabPageDecodabilityCalib.TabIndex = 4;
			this.tabPageDecodabilityCalib.Text = "Decodability Calibration";
			this.tabPageDecodabilityCalib.UseVisualStyleBackColor = true;
			// 
			// groupDecodabilityCalib
			// 
			this.groupDecodabilityCalib.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupDecodabilityCalib.Controls.Add(this.labelAI31CardInfo);
			this.groupDecodabilityCalib.Controls.Add(this.comboDecodabilityCalib);
			this.groupDecodabilityCalib.Controls.Add(this.labelChooseFileAICard31);
			this.groupDecodabilityCalib.Controls.Add(this.labelDecodabilityCalibInfo);
			this.groupDecodabilityCalib.Location = new Point(6, 19);
			this.groupDecodabilityCalib.Name = "groupDecodabilityCalib";
			this.groupDecodabilityCalib.Size = new Size(526, 279);
			this.groupDecodabilityCalib.TabIndex = 28;
			this.groupDecodabilityCalib.TabStop = false;
			this.groupDecodabilityCalib.Text = "Decodability Calibration";
			// 
			// labelAI31CardInfo
			// 
			this.labelAI31CardInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelAI31CardInfo.ForeColor = SystemColors.Highlight;
			this.labelAI31CardInfo.Location = new Point(18, 106);
			this.labelAI31CardInfo.Name = "labelAI31CardInfo";
			this.labelAI31CardInfo.Size = new Size(485, 21);
			this.labelAI31CardInfo.TabIndex = 8;
			this.labelAI31CardInfo.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// comboDecodabilityCalib
			// 
			this.comboDecodabilityCalib.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboDecodabilityCalib.FormattingEnabled = true;
			this.comboDecodabilityCalib.Items.AddRange(new object[] { "ON", "Display" });
			this.comboDecodabilityCalib.Location = new Point(59, 70);
			this.comboDecodabilityCalib.Name = "comboDecodabilityCalib";
			this.comboDecodabilityCalib.Size = new Size(393, 24);
			this.comboDecodabilityCalib.TabIndex = 17;
			this.comboDecodabilityCalib.SelectedIndexChanged += new EventHandler(this.comboDecodabilityCalib_SelectedIndexChanged);
			// 
			// labelChooseFileAICard31
			// 
			this.labelChooseFileAICard31.Location = new Point(15, 23);
			this.labelChooseFileAICard31.Name = "labelChooseFileAICard31";
			this.labelChooseFileAICard31.Size = new Size(505, 35);
			this.labelChooseFileAICard31.TabIndex = 5;
			this.labelChooseFileAICard31.Text = "Please choose the specification file to the AI Card 31 (Decodability Bar) to be used:";
			this.labelChooseFileAICard31.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelDecodabilityCalibInfo
			// 
			this.labelDecodabilityCalibInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelDecodabilityCalibInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelDecodabilityCalibInfo.Location = new Point(15, 137);
			this.labelDecodabilityCalibInfo.Name = "labelDecodabilityCalibInfo";
			this.labelDecodabilityCalibInfo.Size = new Size(505, 106);
			this.labelDecodabilityCalibInfo.TabIndex = 4;
			this.labelDecodabilityCalibInfo.Text = "Please locate the device on the AI Card 31 (Decodability Bar) for linear calibration. Then press OK to start it.";
			// 
			// numericUpDownCalibDuration
			// 
			this.numericUpDownCalibDuration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.numericUpDownCalibDuration.BackColor = Color.White;
			this.numericUpDownCalibDuration.Enabled = false;
			this.numericUpDownCalibDuration.Location = new Point(342, 57);
			this.numericUpDownCalibDuration.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
			this.numericUpDownCalibDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownCalibDuration.Name = "numericUpDownCalibDuration";
			this.numericUpDownCalibDuration.Size = new Size(64, 22);
			this.numericUpDownCalibDuration.TabIndex = 15;
			this.numericUpDownCalibDuration.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownCalibDuration.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// radioNoExpire
			// 
			this.radioNoExpire.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.radioNoExpire.AutoSize = true;
			this.radioNoExpire.CheckAlign = ContentAlignment.TopLeft;
			this.radioNoExpire.Checked = true;
			this.radioNoExpire.Location = new Point(19, 22);
			this.radioNoExpire.Name = "radioNoExpire";
			this.radioNoExpire.Size = new Size(168, 20);
			this.radioNoExpire.TabIndex = 13;
			this.radioNoExpire.TabStop = true;
			this.radioNoExpire.Text = "Do not check expiration.";
			this.radioNoExpire.UseVisualStyleBackColor = true;
			this.radioNoExpire.CheckedChanged += new EventHandler(this.radioNoExpire_CheckedChanged);
			// 
			// radioCalibrationDuration
			// 
			this.radioCalibrationDuration.AutoSize = true;
			this.radioCalibrationDuration.CheckAlign = ContentAlignment.TopLeft;
			this.radioCalibrationDuration.Location = new Point(19, 58);
			this.radioCalibrationDuration.Name = "radioCalibrationDuration";
			this.radioCalibrationDuration.Size = new Size(191, 20);
			this.radioCalibrationDuration.TabIndex = 14;
			this.radioCalibrationDuration.Text = "Calibration will be expired in";
			this.radioCalibrationDuration.UseVisualStyleBackColor = true;
			this.radioCalibrationDuration.CheckedChanged += new EventHandler(this.radioCalibrationDuration_CheckedChanged);
			// 
			// labelDays
			// 
			this.labelDays.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.labelDays.Location = new Point(417, 56);
			this.labelDays.Margin = new Padding(10, 10, 3, 3);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new Size(87, 25);
			this.labelDays.TabIndex = 30;
			this.labelDays.Text = "(1-90) days";
			this.labelDays.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// groupValidityCalibration
			// 
			this.groupValidityCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.groupValidityCalibration.BackColor = SystemColors.Control;
			this.groupValidityCalibration.Controls.Add(this.radioNoExpire);
			this.groupValidityCalibration.Controls.Add(this.labelDays);
			this.groupValidityCalibration.Controls.Add(this.radioCalibrationDuration);
			this.groupValidityCalibration.Controls.Add(this.numericUpDownCalibDuration);
			this.groupValidityCalibration.Location = new Point(1, 132);
			this.groupValidityCalibration.Name = "groupValidityCalibration";
			this.groupValidityCalibration.Size = new Size(540, 94);
			this.groupValidityCalibration.TabIndex = 31;
			this.groupValidityCalibration.TabStop = false;
			this.groupValidityCalibration.Text = "Calibration valid term:";
			// 
			// numericUpDownBWCValue
			// 
			this.numericUpDownBWCValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.numericUpDownBWCValue.BackColor = Color.White;
			this.numericUpDownBWCValue.Location = new Point(406, 102);
			this.numericUpDownBWCValue.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
			this.numericUpDownBWCValue.Name = "numericUpDownBWCValue";
			this.numericUpDownBWCValue.Size = new Size(108, 22);
			this.numericUpDownBWCValue.TabIndex = 12;
			this.numericUpDownBWCValue.TextAlign = HorizontalAlignment.Right;
			// 
			// labelMeanValue
			// 
			this.labelMeanValue.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelMeanValue.Location = new Point(24, 102);
			this.labelMeanValue.Name = "labelMeanValue";
			this.labelMeanValue.Size = new Size(376, 25);
			this.labelMeanValue.TabIndex = 35;
			this.labelMeanValue.Text = "Mean Value on reference report [min.{0}, max.{1}]:\r\n";
			this.labelMeanValue.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelInputWhiteCalibration
			// 
			this.labelInputWhiteCalibration.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelInputWhiteCalibration.Location = new Point(24, 38);
			this.labelInputWhiteCalibration.Name = "labelInputWhiteCalibration";
			this.labelInputWhiteCalibration.Size = new Size(378, 25);
			this.labelInputWhiteCalibration.TabIndex = 33;
			this.labelInputWhiteCalibration.Text = "Reflection factor [min.{0}, max.{1}]:";
			this.labelInputWhiteCalibration.TextAlign = ContentAlignment.TopRight;
			// 
			// labelnstructionInputWhiteCalibration
			// 
			this.labelnstructionInputWhiteCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelnstructionInputWhiteCalibration.Location = new Point(1, 7);
			this.labelnstructionInputWhiteCalibration.Margin = new Padding(10, 10, 3, 3);
			this.labelnstructionInputWhiteCalibration.Name = "labelnstructionInputWhiteCalibration";
			this.labelnstructionInputWhiteCalibration.Size = new Size(562, 25);
			this.labelnstructionInputWhiteCalibration.TabIndex = 32;
			this.labelnstructionInputWhiteCalibration.Text = "Fill in the given value for reflection factor referenced on Contoso calibration card. ";
			// 
			// numericUpDownWhiteCalibration
			// 
			this.numericUpDownWhiteCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.numericUpDownWhiteCalibration.Location = new Point(406, 35);
			this.numericUpDownWhiteCalibration.Name = "numericUpDownWhiteCalibration";
			this.numericUpDownWhiteCalibration.Size = new Size(108, 22);
			this.numericUpDownWhiteCalibration.TabIndex = 10;
			this.numericUpDownWhiteCalibration.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownWhiteCalibration.Value = new decimal(new int[] { 95, 0, 0, 0 });
			// 
			// numericUpDownBlackCalibration
			// 
			this.numericUpDownBlackCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.numericUpDownBlackCalibration.BackColor = Color.White;
			this.numericUpDownBlackCalibration.Location = new Point(406, 69);
			this.numericUpDownBlackCalibration.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
			this.numericUpDownBlackCalibration.Name = "numericUpDownBlackCalibration";
			this.numericUpDownBlackCalibration.Size = new Size(108, 22);
			this.numericUpDownBlackCalibration.TabIndex = 11;
			this.numericUpDownBlackCalibration.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownBlackCalibration.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// labelInputBlackCalibration
			// 
			this.labelInputBlackCalibration.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelInputBlackCalibration.Location = new Point(24, 70);
			this.labelInputBlackCalibration.Name = "labelInputBlackCalibration";
			this.labelInputBlackCalibration.Size = new Size(376, 25);
			this.labelInputBlackCalibration.TabIndex = 37;
			this.labelInputBlackCalibration.Text = "Black reflection factor [min.{0}, max.{1}]:";
			this.labelInputBlackCalibration.TextAlign = ContentAlignment.TopRight;
			// 
			// CalibrateDeviceSC3WithInternControl
			// 
			this.Controls.Add(this.numericUpDownBlackCalibration);
			this.Controls.Add(this.labelInputBlackCalibration);
			this.Controls.Add(this.numericUpDownBWCValue);
			this.Controls.Add(this.labelMeanValue);
			this.Controls.Add(this.labelInputWhiteCalibration);
			this.Controls.Add(this.labelnstructionInputWhiteCalibration);
			this.Controls.Add(this.numericUpDownWhiteCalibration);
			this.Controls.Add(this.groupValidityCalibration);
			this.Controls.Add(this.tabControlCalibration);
			this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Name = "CalibrateDeviceSC3WithInternControl";
			this.Size = new Size(566, 581);
			this.Load += new EventHandler(this.CalibrateDeviceSC3WithInternControl_Load);
			this.tabControlCalibration.ResumeLayout(false);
			this.tabPageLinearCalib.ResumeLayout(false);
			this.groupLinearCalib.ResumeLayout(false);
			this.tabPageWhiteCalib.ResumeLayout(false);
			this.groupDev.ResumeLayout(false);
			this.tabPageMetricalCalib.ResumeLayout(false);
			this.groupDevMetric.ResumeLayout(false);
			this.tabPageEdgeFactorCalib.ResumeLayout(false);
			this.groupEdgeFactorCalib.ResumeLayout(false);
			this.tabPageDecodabilityCalib.ResumeLayout(false);
			this.groupDecodabilityCalib.ResumeLayout(false);
			((ISupportInitialize)this.numericUpDownCalibDuration).EndInit();
			this.groupValidityCalibration.ResumeLayout(false);
			this.groupValidityCalibration.PerformLayout();
			((ISupportInitialize)this.numericUpDownBWCValue).EndInit();
			((ISupportInitialize)this.numericUpDownWhiteCalibration).EndInit();
			((ISupportInitialize)this.numericUpDownBlackCalibration).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
