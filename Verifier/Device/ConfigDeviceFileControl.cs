/*
 * Shows and edits a device-type file name inside a group box.
 */
using System.Windows.Forms;
using System.Drawing;
using Ixberel.IO.Localization;
using System.ComponentModel;

namespace Verifier.Device
{
	internal partial class ConfigDeviceFileControl : ConfigDeviceControl
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string Filename
		{
			get
			{
				return textFilename.Text;
			}
			set
			{
				// The marker value "#error#" only tints the box and keeps the text already shown.
				// A later valid name does not restore the colour.
				if (value == "#error#")
				{
					textFilename.BackColor = Color.MistyRose;
					return;
				}				
				textFilename.Text = value;
			}
		}

		
		public ConfigDeviceFileControl()
		{
			InitializeComponent();
		}
	}
}
