namespace Verifier.Controls
{
    partial class ResultImageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                labelImage.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(labelImage_MouseDoubleClick);
                
                if (_overlayCanvas != null)
                {
                    _overlayCanvas.ZoomFactorChanged -= new System.EventHandler(_overlayCanvas_ZoomFactorChanged);
                    _overlayCanvas.Dispose();
                }
                _overlayCanvas = null;

                if (_modulePoints != null)
                {
                    if (_modulePoints.AllPoints != null)
                        _modulePoints.AllPoints.Clear();
                    _modulePoints = null;
                }

                _scanresult = null;

                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textScale = new System.Windows.Forms.Label();
            this.textIXRORIOMeasure = new System.Windows.Forms.Label();
            this.labelImage = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonZoomOut = new System.Windows.Forms.Button();
            this.buttonZoomIn = new System.Windows.Forms.Button();
            this.buttonIXRORIOMeasure = new System.Windows.Forms.Button();
            this.checkCenterpoints = new System.Windows.Forms.CheckBox();
            this.checkQuietZone = new System.Windows.Forms.CheckBox();
            this.checkCentergrid = new System.Windows.Forms.CheckBox();
            this.checkErrorModulePoints = new System.Windows.Forms.CheckBox();
            this.checkBordergrid = new System.Windows.Forms.CheckBox();
            this.checkWarningPoints = new System.Windows.Forms.CheckBox();
            this.textZoomFactor = new System.Windows.Forms.TextBox();
            this.checkImageBinarize = new System.Windows.Forms.CheckBox();
            this.textBoxModuleInfo = new System.Windows.Forms.TextBox();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textScale
            // 
            this.textScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textScale.BackColor = System.Drawing.Color.LightCyan;
            this.textScale.Location = new System.Drawing.Point(52, 389);
            this.textScale.Margin = new System.Windows.Forms.Padding(3);
            this.textScale.Name = "textScale";
            this.textScale.Size = new System.Drawing.Size(145, 20);
            this.textScale.TabIndex = 12;
            this.textScale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.textScale, "Image scaling");
            // 
            // textIXRORIOMeasure
            // 
            this.textIXRORIOMeasure.BackColor = System.Drawing.Color.LightCyan;
            this.textIXRORIOMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textIXRORIOMeasure.Location = new System.Drawing.Point(3, 92);
            this.textIXRORIOMeasure.Margin = new System.Windows.Forms.Padding(3);
            this.textIXRORIOMeasure.Name = "textIXRORIOMeasure";
            this.textIXRORIOMeasure.Size = new System.Drawing.Size(240, 38);
            this.textIXRORIOMeasure.TabIndex = 19;
            this.textIXRORIOMeasure.Text = "###";
            this.textIXRORIOMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.textIXRORIOMeasure, "IXRORIO value");
            // 
            // labelImage
            // 
            this.labelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelImage.BackColor = System.Drawing.Color.Navy;
            this.labelImage.Location = new System.Drawing.Point(249, 3);
            this.labelImage.Margin = new System.Windows.Forms.Padding(3);
            this.labelImage.Name = "labelImage";
            this.labelImage.Size = new System.Drawing.Size(273, 410);
            this.labelImage.TabIndex = 13;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonZoomOut.Image = global::Verifier.Controls.Properties.Resources.imageZoomOut;
            this.buttonZoomOut.Location = new System.Drawing.Point(203, 369);
            this.buttonZoomOut.Margin = new System.Windows.Forms.Padding(5);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(40, 40);
            this.buttonZoomOut.TabIndex = 9;
            this.toolTip.SetToolTip(this.buttonZoomOut, "Zoom out");
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonZoomIn.Image = global::Verifier.Controls.Properties.Resources.imageZoomIn;
            this.buttonZoomIn.Location = new System.Drawing.Point(6, 369);
            this.buttonZoomIn.Margin = new System.Windows.Forms.Padding(5);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new System.Drawing.Size(40, 40);
            this.buttonZoomIn.TabIndex = 8;
            this.toolTip.SetToolTip(this.buttonZoomIn, "Zoom in");
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonIXRORIOMeasure
            // 
            this.buttonIXRORIOMeasure.Image = global::Verifier.Controls.Properties.Resources.imageLiveIXRORIOMeasure;
            this.buttonIXRORIOMeasure.Location = new System.Drawing.Point(4, 49);
            this.buttonIXRORIOMeasure.Name = "buttonIXRORIOMeasure";
            this.buttonIXRORIOMeasure.Size = new System.Drawing.Size(40, 40);
            this.buttonIXRORIOMeasure.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonIXRORIOMeasure, "Set IXRORIO measuring poin");
            this.buttonIXRORIOMeasure.UseVisualStyleBackColor = true;
            this.buttonIXRORIOMeasure.Click += new System.EventHandler(this.buttonIXRORIOMeasure_Click);
            // 
            // checkCenterpoints
            // 
            this.checkCenterpoints.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkCenterpoints.Image = global::Verifier.Controls.Properties.Resources.imageResultCenterpoints;
            this.checkCenterpoints.Location = new System.Drawing.Point(68, 49);
            this.checkCenterpoints.Name = "checkCenterpoints";
            this.checkCenterpoints.Size = new System.Drawing.Size(40, 40);
            this.checkCenterpoints.TabIndex = 6;
            this.toolTip.SetToolTip(this.checkCenterpoints, "Show or hide center points");
            this.checkCenterpoints.UseVisualStyleBackColor = true;
            this.checkCenterpoints.CheckedChanged += new System.EventHandler(this.checkCenterpoints_CheckedChanged);
            // 
            // checkQuietZone
            // 
            this.checkQuietZone.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkQuietZone.Image = global::Verifier.Controls.Properties.Resources.imageResultQuietZone;
            this.checkQuietZone.Location = new System.Drawing.Point(203, 3);
            this.checkQuietZone.Name = "checkQuietZone";
            this.checkQuietZone.Size = new System.Drawing.Size(40, 40);
            this.checkQuietZone.TabIndex = 4;
            this.toolTip.SetToolTip(this.checkQuietZone, "Show or hide region of quietzone");
            this.checkQuietZone.UseVisualStyleBackColor = true;
            this.checkQuietZone.CheckedChanged += new System.EventHandler(this.checkQuietZone_CheckedChanged);
            // 
            // checkCentergrid
            // 
            this.checkCentergrid.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkCentergrid.Image = global::Verifier.Controls.Properties.Resources.imageResultCentergrid;
            this.checkCentergrid.Location = new System.Drawing.Point(136, 3);
            this.checkCentergrid.Name = "checkCentergrid";
            this.checkCentergrid.Size = new System.Drawing.Size(40, 40);
            this.checkCentergrid.TabIndex = 3;
            this.toolTip.SetToolTip(this.checkCentergrid, "Show or hide center grid");
            this.checkCentergrid.UseVisualStyleBackColor = true;
            this.checkCentergrid.CheckedChanged += new System.EventHandler(this.checkCentergrid_CheckedChanged);
            // 
            // checkErrorModulePoints
            // 
            this.checkErrorModulePoints.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkErrorModulePoints.Image = global::Verifier.Controls.Properties.Resources.imageResultErrorModulepoints;
            this.checkErrorModulePoints.Location = new System.Drawing.Point(203, 49);
            this.checkErrorModulePoints.Name = "checkErrorModulePoints";
            this.checkErrorModulePoints.Size = new System.Drawing.Size(40, 40);
            this.checkErrorModulePoints.TabIndex = 7;
            this.toolTip.SetToolTip(this.checkErrorModulePoints, "Show or hide error modules");
            this.checkErrorModulePoints.UseVisualStyleBackColor = true;
            this.checkErrorModulePoints.CheckedChanged += new System.EventHandler(this.checkErrorModulepoints_CheckedChanged);
            // 
            // checkBordergrid
            // 
            this.checkBordergrid.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBordergrid.Image = global::Verifier.Controls.Properties.Resources.imageResultBordergrid;
            this.checkBordergrid.Location = new System.Drawing.Point(68, 3);
            this.checkBordergrid.Name = "checkBordergrid";
            this.checkBordergrid.Size = new System.Drawing.Size(40, 40);
            this.checkBordergrid.TabIndex = 2;
            this.toolTip.SetToolTip(this.checkBordergrid, "Show or hide center grid");
            this.checkBordergrid.UseVisualStyleBackColor = true;
            this.checkBordergrid.CheckedChanged += new System.EventHandler(this.checkBordergrid_CheckedChanged);
            // 
            // checkWarningPoints
            // 
            this.checkWarningPoints.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkWarningPoints.Image = global::Verifier.Controls.Properties.Resources.imageResultWarningPoints;
            this.checkWarningPoints.Location = new System.Drawing.Point(136, 49);
            this.checkWarningPoints.Name = "checkWarningPoints";
            this.checkWarningPoints.Size = new System.Drawing.Size(40, 40);
            this.checkWarningPoints.TabIndex = 20;
            this.toolTip.SetToolTip(this.checkWarningPoints, "Show or hide warning modules");
            this.checkWarningPoints.UseVisualStyleBackColor = true;
            this.checkWarningPoints.CheckedChanged += new System.EventHandler(this.checkWarningPoints_CheckedChanged);
            // 
            // textZoomFactor
            // 
            this.textZoomFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textZoomFactor.BackColor = System.Drawing.Color.LightCyan;
            this.textZoomFactor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textZoomFactor.Location = new System.Drawing.Point(52, 374);
            this.textZoomFactor.Name = "textZoomFactor";
            this.textZoomFactor.Size = new System.Drawing.Size(145, 13);
            this.textZoomFactor.TabIndex = 11;
            this.textZoomFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textZoomFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textZoomFactor_KeyDown);
            this.textZoomFactor.Leave += new System.EventHandler(this.textZoomFactor_Leave);
            // 
            // checkImageBinarize
            // 
            this.checkImageBinarize.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkImageBinarize.Image = global::Verifier.Controls.Properties.Resources.imageResultBinarize;
            this.checkImageBinarize.Location = new System.Drawing.Point(3, 3);
            this.checkImageBinarize.Name = "checkImageBinarize";
            this.checkImageBinarize.Size = new System.Drawing.Size(40, 40);
            this.checkImageBinarize.TabIndex = 1;
            this.checkImageBinarize.UseVisualStyleBackColor = true;
            this.checkImageBinarize.CheckedChanged += new System.EventHandler(this.checkImageBinarize_CheckedChanged);
            // 
            // textBoxModuleInfo
            // 
            this.textBoxModuleInfo.AcceptsReturn = true;
            this.textBoxModuleInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxModuleInfo.BackColor = System.Drawing.Color.Ivory;
            this.textBoxModuleInfo.ForeColor = System.Drawing.Color.Blue;
            this.textBoxModuleInfo.Location = new System.Drawing.Point(4, 135);
            this.textBoxModuleInfo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxModuleInfo.Multiline = true;
            this.textBoxModuleInfo.Name = "textBoxModuleInfo";
            this.textBoxModuleInfo.ReadOnly = true;
            this.textBoxModuleInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxModuleInfo.Size = new System.Drawing.Size(239, 207);
            this.textBoxModuleInfo.TabIndex = 17;
            // 
            // buttonExpand
            // 
            this.buttonExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExpand.BackColor = System.Drawing.Color.Cyan;
            this.buttonExpand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExpand.Location = new System.Drawing.Point(59, 345);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(128, 25);
            this.buttonExpand.TabIndex = 21;
            this.buttonExpand.Text = "Expand";
            this.buttonExpand.UseVisualStyleBackColor = false;
            this.buttonExpand.Visible = false;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
            // 
            // ResultImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonExpand);
            this.Controls.Add(this.checkWarningPoints); 
            this.Controls.Add(this.checkBordergrid);
            this.Controls.Add(this.textBoxModuleInfo); 
            this.Controls.Add(this.checkErrorModulePoints);
            this.Controls.Add(this.textZoomFactor);
            this.Controls.Add(this.labelImage); 
            this.Controls.Add(this.textIXRORIOMeasure);
            this.Controls.Add(this.textScale);
            this.Controls.Add(this.buttonZoomOut);
            this.Controls.Add(this.buttonZoomIn);
            this.Controls.Add(this.buttonIXRORIOMeasure);
            this.Controls.Add(this.checkCenterpoints);
            this.Controls.Add(this.checkQuietZone);
            this.Controls.Add(this.checkCentergrid);
            this.Controls.Add(this.checkImageBinarize); 
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(380, 280);
            this.Name = "ResultImageControl";
            this.Size = new System.Drawing.Size(525, 416);
            this.Load += new System.EventHandler(this.ResultImageControl_Load);
            this.SizeChanged += new System.EventHandler(this.ResultImageControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkImageBinarize;
        private System.Windows.Forms.CheckBox checkCentergrid;
        private System.Windows.Forms.CheckBox checkCenterpoints;
        private System.Windows.Forms.Label textScale;
        private System.Windows.Forms.Label textIXRORIOMeasure;
        private System.Windows.Forms.Button buttonZoomOut;
        private System.Windows.Forms.Button buttonZoomIn;
        private System.Windows.Forms.Button buttonIXRORIOMeasure;
        private System.Windows.Forms.Label labelImage;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox textZoomFactor;
        private System.Windows.Forms.CheckBox checkQuietZone;
        private System.Windows.Forms.CheckBox checkErrorModulePoints;
        private System.Windows.Forms.TextBox textBoxModuleInfo;
        private System.Windows.Forms.CheckBox checkBordergrid;
        private System.Windows.Forms.CheckBox checkWarningPoints;
        private System.Windows.Forms.Button buttonExpand;
    }
}
