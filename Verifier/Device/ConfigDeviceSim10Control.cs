/*
 * A settings panel for the Sim 10 device type: one group box holding a labelled text box, whose
 * text the Path property reads and writes, and which turns misty rose when Path is set to
 * "#error#".
 */
using System.Windows.Forms;
using System.ComponentModel;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;
using Verifier.Morpheus;

namespace Verifier.Device
{
    internal class ConfigDeviceSim10Control : ConfigDeviceControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupDev;
        private TextBox textPathName;
        private Label labelPathname;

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
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.textPathName = new System.Windows.Forms.TextBox();
            this.labelPathname = new System.Windows.Forms.Label();
            this.groupDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom) 
                                                      | AnchorStyles.Left) | AnchorStyles.Right))));
            this.groupDev.Controls.Add(this.textPathName);
            this.groupDev.Controls.Add(this.labelPathname);
            this.groupDev.Location = new System.Drawing.Point(0, 0);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(400, 70);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype Sim 10";
            // 
            // textPathName
            // 
            this.textPathName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                                                          | AnchorStyles.Right)));
            this.textPathName.Location = new System.Drawing.Point(13, 38);
            this.textPathName.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.textPathName.Name = "textPathName";
            this.textPathName.Size = new System.Drawing.Size(381, 20);
            this.textPathName.TabIndex = 1;
            // 
            // labelPathname
            // 
            this.labelPathname.AutoSize = true;
            this.labelPathname.Location = new System.Drawing.Point(6, 19);
            this.labelPathname.Margin = new System.Windows.Forms.Padding(3);
            this.labelPathname.Name = "labelPathname";
            this.labelPathname.Size = new System.Drawing.Size(32, 13);
            this.labelPathname.TabIndex = 0;
            this.labelPathname.Text = "Path:";
            // 
            // ConfigDeviceSim10Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceSim10Control";
            this.Size = new System.Drawing.Size(400, 70);
            this.groupDev.ResumeLayout(false);
            this.groupDev.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

        /// <summary>
        /// Extended input control "PathName" for "DeviceType = Sim10"
        /// </summary>

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]			
		public string Path
		{
            get
            {
                // Returns the box's current text, which may include user edits made since the last
                // set.
                return this.textPathName.Text;
            }
            set
            {
                // Setting "#error#" leaves the existing text unchanged and only recolours the box;
                // nothing here resets the colour on later sets.
                if (value != "#error#")
                {
                    this.textPathName.Text = value;
                }
                else
                {
                    this.textPathName.BackColor = System.Drawing.Color.MistyRose;
                }
            }
		}

        public ConfigDeviceSim10Control()
		{
			// Creates textPathName, so Path must not be used before this call.
			InitializeComponent();
		}
    }
}
