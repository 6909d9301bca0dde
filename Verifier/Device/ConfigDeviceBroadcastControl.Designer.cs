namespace Verifier.Device
{
    using System.Windows.Forms;

    partial class ConfigDeviceBroadcastControl : ConfigDeviceControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupDev = new System.Windows.Forms.GroupBox();
            this.labelBroadcastResponseTimeout = new System.Windows.Forms.Label();
            this.buttonRestoreDefault = new System.Windows.Forms.Button();
            this.textBroadcastResponseTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelBroadcastTTL = new System.Windows.Forms.Label();
            this.labelBroadcastIPPort = new System.Windows.Forms.Label();
            this.textBroadcastTTL = new System.Windows.Forms.NumericUpDown();
            this.textBroadcastIPPort = new System.Windows.Forms.NumericUpDown();
            this.groupDev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBroadcastResponseTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBroadcastTTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBroadcastIPPort)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDev
            // 
            this.groupDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDev.Controls.Add(this.labelBroadcastResponseTimeout);
            this.groupDev.Controls.Add(this.buttonRestoreDefault);
            this.groupDev.Controls.Add(this.textBroadcastResponseTimeout);
            this.groupDev.Controls.Add(this.labelBroadcastTTL);
            this.groupDev.Controls.Add(this.labelBroadcastIPPort);
            this.groupDev.Controls.Add(this.textBroadcastTTL);
            this.groupDev.Controls.Add(this.textBroadcastIPPort);
            this.groupDev.Location = new System.Drawing.Point(3, 3);
            this.groupDev.Name = "groupDev";
            this.groupDev.Size = new System.Drawing.Size(354, 208);
            this.groupDev.TabIndex = 0;
            this.groupDev.TabStop = false;
            this.groupDev.Text = "Devicetype Broadcast";
            // 
            // labelBroadcastResponseTimeout
            // 
            this.labelBroadcastResponseTimeout.Location = new System.Drawing.Point(6, 74);
            this.labelBroadcastResponseTimeout.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.labelBroadcastResponseTimeout.Name = "labelBroadcastResponseTimeout";
            this.labelBroadcastResponseTimeout.Size = new System.Drawing.Size(382, 13);
            this.labelBroadcastResponseTimeout.TabIndex = 4;
            this.labelBroadcastResponseTimeout.Text = "Timeout for Receiving Responses [ms, default: 4000]:";
            // 
            // buttonRestoreDefault
            // 
            this.buttonRestoreDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRestoreDefault.Location = new System.Drawing.Point(190, 119);
            this.buttonRestoreDefault.Name = "buttonRestoreDefault";
            this.buttonRestoreDefault.Size = new System.Drawing.Size(140, 23);
            this.buttonRestoreDefault.TabIndex = 6;
            this.buttonRestoreDefault.Text = "Restore Default";
            this.buttonRestoreDefault.UseVisualStyleBackColor = true;
            this.buttonRestoreDefault.Click += new System.EventHandler(this.buttonRestoreDefault_Click);
            // 
            // textBroadcastResponseTimeout
            // 
            this.textBroadcastResponseTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBroadcastResponseTimeout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBroadcastResponseTimeout.Location = new System.Drawing.Point(161, 93);
            this.textBroadcastResponseTimeout.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.textBroadcastResponseTimeout.Minimum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.textBroadcastResponseTimeout.Name = "textBroadcastResponseTimeout";
            this.textBroadcastResponseTimeout.Size = new System.Drawing.Size(187, 20);
            this.textBroadcastResponseTimeout.TabIndex = 5;
            this.textBroadcastResponseTimeout.Value = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            // 
            // labelBroadcastTTL
            // 
            this.labelBroadcastTTL.Location = new System.Drawing.Point(6, 47);
            this.labelBroadcastTTL.Name = "labelBroadcastTTL";
            this.labelBroadcastTTL.Size = new System.Drawing.Size(149, 14);
            this.labelBroadcastTTL.TabIndex = 2;
            this.labelBroadcastTTL.Text = "Number of Hops [1-255] :";
            // 
            // labelBroadcastIPPort
            // 
            this.labelBroadcastIPPort.Location = new System.Drawing.Point(6, 21);
            this.labelBroadcastIPPort.Name = "labelBroadcastIPPort";
            this.labelBroadcastIPPort.Size = new System.Drawing.Size(149, 14);
            this.labelBroadcastIPPort.TabIndex = 0;
            this.labelBroadcastIPPort.Text = "Broadcast on IP Port:";
            // 
            // textBroadcastTTL
            // 
            this.textBroadcastTTL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBroadcastTTL.Location = new System.Drawing.Point(161, 45);
            this.textBroadcastTTL.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.textBroadcastTTL.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.textBroadcastTTL.Name = "textBroadcastTTL";
            this.textBroadcastTTL.Size = new System.Drawing.Size(187, 20);
            this.textBroadcastTTL.TabIndex = 3;
            this.textBroadcastTTL.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // textBroadcastIPPort
            // 
            this.textBroadcastIPPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBroadcastIPPort.Location = new System.Drawing.Point(161, 19);
            this.textBroadcastIPPort.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.textBroadcastIPPort.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.textBroadcastIPPort.Name = "textBroadcastIPPort";
            this.textBroadcastIPPort.Size = new System.Drawing.Size(187, 20);
            this.textBroadcastIPPort.TabIndex = 1;
            this.textBroadcastIPPort.Value = new decimal(new int[] {
            10049,
            0,
            0,
            0});
            // 
            // ConfigDeviceBroadcastControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDev);
            this.Name = "ConfigDeviceBroadcastControl";
            this.Size = new System.Drawing.Size(360, 214);
            this.Load += new System.EventHandler(this.ConfigDeviceBroadcastControl_Load);
            this.groupDev.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBroadcastResponseTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBroadcastTTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBroadcastIPPort)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupDev;
        private Label labelBroadcastResponseTimeout;
        private Label labelBroadcastTTL;
        private Label labelBroadcastIPPort;
        private NumericUpDown textBroadcastIPPort;
        private NumericUpDown textBroadcastTTL;
        private NumericUpDown textBroadcastResponseTimeout;
        private Button buttonRestoreDefault;
    }
}
