/*
 * Edits serial-port, aperture and black/white calibration settings for the LD device type. Port
 * names come from the ports present when COMPort is set. Aperture choices come from ApertureList.
 * Because ApertureList clears the aperture items, it must be set before Aperture.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using System.ComponentModel;
using System.IO.Ports;

namespace Verifier.Device
{
	internal partial class ConfigDeviceLDControl : ConfigDeviceControl
	{

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string COMPort
		{
			get
			{
				// The "COM" prefix is stripped, so "COM3" returns "3". An empty selection returns
				// "1".
				if (comboPortName.Text.Length > 0)				
					return comboPortName.Text.Replace("COM","");
				return "1";
			}
			set 
			{
				// The list is rebuilt from the ports present right now, so a stored port that is
				// not connected cannot be selected.
				comboPortName.Items.Clear();
				string[] names = SerialPort.GetPortNames();
				for (int i = 0; i < names.Length; i++ )
					comboPortName.Items.Add(names[i]);
				try
				{
					comboPortName.SelectedItem = "COM" + value;
				}
				catch (Exception)
				{
					// If selecting the port throws, the first listed port is used, provided any
					// port exists.
					if (comboPortName.Items.Count > 0)
						comboPortName.SelectedIndex = 0;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public string Aperture
		{
			get
			{
				if (comboBoxAperture.Text != string.Empty)
					return comboBoxAperture.Text;
				// When nothing is selected, "6" is returned even if "6" is not in the list.
				return "6";
			}
			set
			{
				try
				{
					comboBoxAperture.SelectedItem = value;
				}
				catch { }
			}		
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ApertureList
        {
            set
            {
                comboBoxAperture.Items.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    // Empty parts are skipped, so "4;;8;" yields 4 and 8.
                    string[] apertures = value.Split(';');
                    for (int i = 0; i < apertures.Length; i++)
                    {
                        if (apertures[i].Length > 0)
                            comboBoxAperture.Items.Add(apertures[i]);
                    }
                }
                // An empty, null or all-separator list falls back to the fixed choices 4 to 20.
                if (comboBoxAperture.Items.Count == 0)
                {
                    comboBoxAperture.Items.Add("4");
                    comboBoxAperture.Items.Add("6");
                    comboBoxAperture.Items.Add("8");
                    comboBoxAperture.Items.Add("10");
                    comboBoxAperture.Items.Add("15");
                    comboBoxAperture.Items.Add("20");
                }
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public int WhiteCalibration
		{
			get 
			{
				return Convert.ToInt32(numericUpDownWhiteCalib.Value);
			}
			set 
			{
				// The spinner range is 1 to 100 (the default maximum), so a value outside it makes
				// the NumericUpDown setter throw ArgumentOutOfRangeException.
				numericUpDownWhiteCalib.Value = value;
			}
		
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BlackCalibration
		{
			get
			{
				return Convert.ToInt32(numericUpDownBlackCalib.Value);
			}
			set
			{
				numericUpDownBlackCalib.Value = value;
			}

		}

		public ConfigDeviceLDControl()
		{
			InitializeComponent();			
		}

		private void comboBoxAperture_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void labelAperture_Click(object sender, EventArgs e)
		{

		}

		private void ConfigDeviceLDControl_Load(object sender, EventArgs e)
		{
			string name = "Device type";
			// The group title is translated under the key "DeviceTypes." plus the device type,
			// starting from "Device type". The base-class _device must be set before Load.
			Localizator.Translate("DeviceTypes." + _device.Type, ref name);
			groupDev.Text = name;
		}
	}


}
