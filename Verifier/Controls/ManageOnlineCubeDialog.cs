/*
 * Lets the user start, simulate and stop a cube device's trigger mode and watch its results. The
 * owner sets MDevice, XmlDoc, WorkingDirectroy and the two state flags, then calls Reload after
 * each new TriggerResult. Load shows the settings tree and the first state. The Start, Simulate
 * and Stop buttons send their command to MDevice, update the flags and call Reload. Reload decides
 * which buttons are usable, sets the state text and appends each new result line to the list.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
    /// <summary>
    /// Modeless window for the online (trigger) mode of a cube device: it starts the trigger mode,
    /// or a simulated one, and stops it through the device document (MDevice), lists each trigger
    /// result (one CSV line) the device reports, and shows the device manager settings held in
    /// XmlDoc and the folder the results are stored in.
    /// </summary>
    public class ManageOnlineCubeDialog : DialogForm
    {
        private System.Windows.Forms.TreeView treeConfigure;
        private System.Windows.Forms.Label labelWorkingDirectory;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.ListBox listResults;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonSimulate;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonClose;

        private XmlDocument _xmlDoc;
        private MorpheusDeviceDocument _mDevice;
        private bool _isStarted;
        private bool _isSimulateStarted;
        private string _triggerResult = "";
        /// <summary>
        /// The string instance last added to the list. Reload compares by reference, so repeated
        /// Reload calls add a result only once, while a newly assigned string adds a new line even
        /// if its text is equal.
        /// </summary>
        private string _shownTriggerResult;
        private string _workingDirectory = "";

        /// <summary> The settings of the online mode as the device sent them. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlDocument XmlDoc
        {
            get { return _xmlDoc; }
            set { _xmlDoc = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MorpheusDeviceDocument MDevice
        {
            get { return _mDevice; }
            set { _mDevice = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsStarted
        {
            get { return _isStarted; }
            set { _isStarted = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSimulateStarted
        {
            get { return _isSimulateStarted; }
            set { _isSimulateStarted = value; }
        }

        /// <summary> The last trigger result, one CSV line; Reload adds it to the list. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TriggerResult
        {
            get { return _triggerResult; }
            // Null becomes empty, which Reload does not list.
            set { _triggerResult = value ?? ""; }
        }

        /// <summary> The folder the device's results of the online mode go to. </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WorkingDirectroy
        {
            get { return _workingDirectory; }
            set
            {
                _workingDirectory = value ?? "";
                // Writes straight into the label, which the constructor has already created.
                labelWorkingDirectory.Text = _workingDirectory;
            }
        }

        public ManageOnlineCubeDialog()
        {
            InitializeComponent();
            Localizator.Translate(this);
        }

        private void ManageOnlineCubeDialog_Load(object sender, EventArgs e)
        {
            // Shows the values the owner set before the window opened.
            RefreshConfigure();
            Reload();
        }

        /// <summary>
        /// Shows whether the trigger mode runs and adds a new trigger result to the list.
        /// </summary>
        public void Reload()
        {
            // While either mode runs, only Stop is usable. The Close button stays disabled until
            // the mode is stopped.
            bool running = _isStarted || _isSimulateStarted;
            buttonStart.Enabled = !running;
            buttonSimulate.Enabled = !running;
            buttonStop.Enabled = running;
            buttonClose.Enabled = !running;
            labelState.Text = _isStarted
                ? Localizator.Translate("ManageOnlineCubeDialog.Text.Started", "Trigger mode is running.")
                : _isSimulateStarted
                    ? Localizator.Translate("ManageOnlineCubeDialog.Text.SimulateStarted", "Simulated trigger mode is running.")
                    : Localizator.Translate("ManageOnlineCubeDialog.Text.Stopped", "Trigger mode is stopped.");
            // Example: TriggerResult set to "1;OK" and then two Reload calls add one line. A newly
            // built string with the same text, followed by Reload, adds a second line.
            if (_triggerResult.Length > 0 && !ReferenceEquals(_triggerResult, _shownTriggerResult))
            {
                _shownTriggerResult = _triggerResult;
                listResults.Items.Add(_triggerResult);
                // Scrolls so the newest line is visible.
                listResults.TopIndex = listResults.Items.Count - 1;
            }
        }

        /// <summary>
        /// Shows the settings XmlDoc holds, one tree node per element with its attributes.
        /// </summary>
        public void RefreshConfigure()
        {
            // BeginUpdate holds back repainting until every node is added.
            treeConfigure.BeginUpdate();
            treeConfigure.Nodes.Clear();
            // A missing document or root element leaves the tree empty. The root itself is not
            // shown; its children become the top nodes.
            if (_xmlDoc != null && _xmlDoc.DocumentElement != null)
            {
                foreach (XmlNode node in _xmlDoc.DocumentElement.ChildNodes)
                {
                    AddNode(treeConfigure.Nodes, node);
                }
                treeConfigure.ExpandAll();
            }
            treeConfigure.EndUpdate();
        }

        private static void AddNode(TreeNodeCollection nodes, XmlNode xml)
        {
            // Text, comment and other non-element nodes are skipped, together with everything
            // below them.
            if (xml.NodeType != XmlNodeType.Element)
            {
                return;
            }
            StringBuilder text = new StringBuilder(xml.Name);
            foreach (XmlAttribute attribute in xml.Attributes)
            {
                // Example: <PORT NR="2" MODE="A"/> shows as "PORT  NR=2  MODE=A".
                text.Append("  " + attribute.Name + "=" + attribute.Value);
            }
            TreeNode node = nodes.Add(text.ToString());
            foreach (XmlNode child in xml.ChildNodes)
            {
                AddNode(node.Nodes, child);
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (_mDevice != null)
            {
                _mDevice.SendCommand(CommandType.StartTriggerMode);
                // The flag is set only when a device exists, so without one the state stays
                // stopped.
                _isStarted = true;
            }
            Reload();
        }

        private void buttonSimulate_Click(object sender, EventArgs e)
        {
            if (_mDevice != null)
            {
                _mDevice.SendCommand(CommandType.StartTriggerSimMode);
                _isSimulateStarted = true;
            }
            Reload();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (_mDevice != null)
            {
                _mDevice.SendCommand(CommandType.StopTriggerMode);
            }
            // Both flags are cleared even without a device, so the window always returns to the
            // stopped state.
            _isStarted = false;
            _isSimulateStarted = false;
            Reload();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Designer layout of the fixed-size dialog: settings tree, directory and state labels,
        /// result list, and the button row.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeConfigure = new System.Windows.Forms.TreeView();
            this.labelWorkingDirectory = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.listResults = new System.Windows.Forms.ListBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonSimulate = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeConfigure
            // 
            this.treeConfigure.Location = new System.Drawing.Point(12, 12);
            this.treeConfigure.Name = "treeConfigure";
            this.treeConfigure.Size = new System.Drawing.Size(460, 140);
            this.treeConfigure.TabIndex = 0;
            // 
            // labelWorkingDirectory
            // 
            this.labelWorkingDirectory.AutoEllipsis = true;
            this.labelWorkingDirectory.Location = new System.Drawing.Point(12, 158);
            this.labelWorkingDirectory.Name = "labelWorkingDirectory";
            this.labelWorkingDirectory.Size = new System.Drawing.Size(460, 18);
            this.labelWorkingDirectory.TabIndex = 1;
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(12, 180);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(460, 18);
            this.labelState.TabIndex = 2;
            // 
            // listResults
            // 
            this.listResults.HorizontalScrollbar = true;
            this.listResults.IntegralHeight = false;
            this.listResults.Location = new System.Drawing.Point(12, 202);
            this.listResults.Name = "listResults";
            this.listResults.Size = new System.Drawing.Size(460, 140);
            this.listResults.TabIndex = 3;
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 352);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(90, 23);
            this.buttonStart.TabIndex = 4;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonSimulate
            // 
            this.buttonSimulate.Location = new System.Drawing.Point(108, 352);
            this.buttonSimulate.Name = "buttonSimulate";
            this.buttonSimulate.Size = new System.Drawing.Size(90, 23);
            this.buttonSimulate.TabIndex = 5;
            this.buttonSimulate.Text = "Simulate";
            this.buttonSimulate.Click += new System.EventHandler(this.buttonSimulate_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(204, 352);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(90, 23);
            this.buttonStop.TabIndex = 6;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(382, 352);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 23);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ManageOnlineCubeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 387);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonSimulate);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.listResults);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.labelWorkingDirectory);
            this.Controls.Add(this.treeConfigure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageOnlineCubeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Online Mode";
            this.Load += new System.EventHandler(this.ManageOnlineCubeDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
