/*
 * Shows a scan image through an OverlayResultImageCanvas drawn on a label. Around it sit zoom
 * buttons, a typed zoom percentage, an optional scan-line grid and a point measurement of the
 * IXRORIO value. The host pushes data through properties: gray values and scale first, then
 * ImageScan, which moves the control from Idle to Scan, then ScanLines and ModuleSize.
 * UpdateProcessStatus is the one place that enables or shows the side controls for the current
 * ProcessStatus, and several handlers and setters end by calling it. The canvas raises
 * ZoomFactorChanged and IXRORIOValueChanged; both are marshalled to the UI thread and turned into
 * the zoom, scale and measurement texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Ixberel.Drawing.Overlay;

using Verifier.SymbolResult;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;



namespace Verifier.Controls
{

    #region [Klasa Result1DImageControl]
    /// <summary>
    /// The control owns its canvas: it creates it in the constructor, replaces it in Clear and
    /// disposes it in Dispose. The field is private, so callers reach canvas state only through the
    /// properties below.
    /// </summary>
    public class Result1DImageControl : UserControl
    {
        #region [Klasa ProcessStatus]
        /// <summary>
        /// Aktualne stany kontrolki
        /// </summary>
        public enum ProcessStatus
        {
            /// <summary>
            /// Es wird nichts ausgeführt
            /// </summary>
            Idle = 0,
            /// <summary>
            /// Ein Bild eines Scans wird Lade und wird angezeigt 
            /// </summary>
            Scan = 1,
            /// <summary>
            /// Objektes weden gemessen
            /// </summary>
            IXRORIOMeasure = 2
        }
        #endregion

        #region [Membervariablen]
        /// <summary>
        /// Holds the tool tip; Dispose frees it, and the canvas with it, only when this container
        /// exists.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label textScale;
        private Label textIXRORIOMeasure;
        private Button buttonZoomOut;
        private Button buttonZoomIn;
        private Button buttonIXRORIOMeasure;
        private Label labelImage;
        private ToolTip toolTip;
        private TextBox textZoomFactor;
        private TextBox textBoxModuleInfo;
        /// <summary>
        /// Toggle button for the scan-line grid; it is enabled only when ScanLines receives at
        /// least two points.
        /// </summary>
        private CheckBox checkScanLine;
        private Button buttonExpand;

        #region [NEU_2018_11_06]
        /// <summary>
        /// Height in pixels the control takes while expanded. The bottom edge stays fixed, so Top
        /// moves up by the height gained.
        /// </summary>
        private int _ExpandHeight = 400;
        #endregion
        #endregion

        #region [Konstruktor]
        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="Result1DImageControl"/>.
        /// </summary>
        public Result1DImageControl()
        {
            InitializeComponent();

            // Stays disabled until ScanLines supplies a grid of at least two points.
            this.checkScanLine.Enabled = false;

            // A scale of 0 makes ModuleSize skip the pixel conversion until ImageScanScale sets a
            // positive value.
            this._imageScale = 0.0f;
            this._isSimpleMode = false;
            this._processstatus = Result1DImageControl.ProcessStatus.Idle;

            // The canvas draws onto labelImage. Its zoom event keeps textZoomFactor and textScale
            // in step with every zoom change, whatever caused it.
            this._overlayCanvas = new OverlayResultImageCanvas(this.labelImage);
            this._overlayCanvas.ZoomFactorChanged += new EventHandler(_overlayCanvas_ZoomFactorChanged);

            this.labelImage.MouseDoubleClick += new MouseEventHandler(this.labelImage_MouseDoubleClick);

        }
        #endregion

        #region [Methoden]
        #region [protected]
        /// <summary>
        /// Bereinigen alle verwendete Ressourcen
        /// <para>
        /// Freigabe nicht verwendete Ressourcen
        /// </para>
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> um zugegriffene Resourcen frei zu geben, andernfalls<see langword="false"/>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Canvas and handlers are released only on the disposing path while components exists.
            // The field is then set to null, so later calls such as StopIXRORIOMeasure or the grid
            // toggle see null and do nothing.
            if (disposing && (components != null))
            {
                this.labelImage.MouseDoubleClick -= new MouseEventHandler(this.labelImage_MouseDoubleClick);
                if (this._overlayCanvas != null)
                {
                    this._overlayCanvas.ZoomFactorChanged -= new EventHandler(_overlayCanvas_ZoomFactorChanged);
                    this._overlayCanvas.Dispose();
                }
                this._overlayCanvas = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region [Komponent Designer generated code]
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textScale = new Label();
            this.textIXRORIOMeasure = new Label();
            this.labelImage = new Label();
            this.toolTip = new ToolTip(this.components);
            this.buttonZoomOut = new Button();
            this.buttonZoomIn = new Button();
            this.buttonIXRORIOMeasure = new Button();
            this.checkScanLine = new CheckBox();
            this.textZoomFactor = new TextBox();
            this.textBoxModuleInfo = new TextBox();
            this.buttonExpand = new Button();
            this.SuspendLayout();
            //
            // textScale
            //
            this.textScale.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textScale.BackColor = Color.LightCyan;
            this.textScale.Location = new System.Drawing.Point(5, 165 - 2);
            this.textScale.Margin = new Padding(3);
            this.textScale.Name = "textScale";
            this.textScale.Size = new System.Drawing.Size(70, 28);
            this.textScale.TabIndex = 12;
            this.textScale.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.textScale,"Image scaling");
            //
            // textIXRORIOMeasure
            //
            this.textIXRORIOMeasure.BackColor = Color.LightCyan;
            this.textIXRORIOMeasure.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.textIXRORIOMeasure.Location = new System.Drawing.Point(2, 47 - 6);
            this.textIXRORIOMeasure.Margin = new Padding(3);
            this.textIXRORIOMeasure.Name = "textIXRORIOMeasure";
            this.textIXRORIOMeasure.Size = new System.Drawing.Size(73, 29);
            this.textIXRORIOMeasure.TabIndex = 19;
            this.textIXRORIOMeasure.Text = "###";
            this.textIXRORIOMeasure.TextAlign = ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.textIXRORIOMeasure,"IXRORIO value");
            this.textIXRORIOMeasure.Visible = false;
            //
            // labelImage
            //
            this.labelImage.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right);
            this.labelImage.BackColor = Color.Navy;
            this.labelImage.Location = new System.Drawing.Point(81, 3);
            this.labelImage.Margin = new Padding(3);
            this.labelImage.Name = "labelImage";
            this.labelImage.Size = new System.Drawing.Size(436, 189);
            this.labelImage.TabIndex = 13;
            //
            // toolTip
            //
            this.toolTip.ShowAlways = true;
            //
            // buttonZoomOut
            //
            this.buttonZoomOut.Image = Verifier.Controls.Properties.Resources.imageZoomOut;
            this.buttonZoomOut.Location = new System.Drawing.Point(20, 100-23);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(32, 32);
            this.buttonZoomOut.TabIndex = 9;
            this.toolTip.SetToolTip(this.buttonZoomOut,"Zoom out");
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new EventHandler(this.buttonZoomOut_Click);
            //
            // buttonZoomIn
            //
            this.buttonZoomIn.Image = Verifier.Controls.Properties.Resources.imageZoomIn;
            this.buttonZoomIn.Location = new System.Drawing.Point(20, 67-27);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new System.Drawing.Size(32, 32);
            this.buttonZoomIn.TabIndex = 8;
            this.toolTip.SetToolTip(this.buttonZoomIn,"Zoom in");
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new EventHandler(this.buttonZoomIn_Click);
            //
            // buttonIXRORIOMeasure
            //
            this.buttonIXRORIOMeasure.Image = Verifier.Controls.Properties.Resources.imageLiveIXRORIOMeasure;
            this.buttonIXRORIOMeasure.Location = new System.Drawing.Point(20, 3);
            this.buttonIXRORIOMeasure.Name = "buttonIXRORIOMeasure";
            this.buttonIXRORIOMeasure.Size = new System.Drawing.Size(32, 32);
            this.buttonIXRORIOMeasure.TabIndex = 5;
            this.toolTip.SetToolTip(this.buttonIXRORIOMeasure,"Set IXRORIO measuring poin");
            this.buttonIXRORIOMeasure.UseVisualStyleBackColor = true;
            this.buttonIXRORIOMeasure.Visible = false;
            this.buttonIXRORIOMeasure.Click += new EventHandler(this.buttonIXRORIOMeasure_Click);
            
            //
            // checkScanLine
            //
            this.checkScanLine.Appearance = Appearance.Button;
            this.checkScanLine.Image = Verifier.Controls.Properties.Resources.imageResultBordergrid;
            this.checkScanLine.Location = new System.Drawing.Point(20, 3);
            this.checkScanLine.Name = "checkScanLine";
            this.checkScanLine.Size = new System.Drawing.Size(32, 32);
            this.checkScanLine.TabIndex = 2;
            this.toolTip.SetToolTip(this.checkScanLine,"Show or hide scan lines");
            this.checkScanLine.UseVisualStyleBackColor = true;

            this.checkScanLine.CheckedChanged += new EventHandler(this.checkBordergrid_CheckedChanged);
            //
            // textZoomFactor
            //
            this.textZoomFactor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textZoomFactor.BackColor = Color.LightCyan;
            this.textZoomFactor.BorderStyle = BorderStyle.None;
            this.textZoomFactor.Location = new System.Drawing.Point(5, 148);
            this.textZoomFactor.Name = "textZoomFactor";
            this.textZoomFactor.Size = new System.Drawing.Size(70, 13);
            this.textZoomFactor.TabIndex = 11;
            this.textZoomFactor.TextAlign = HorizontalAlignment.Center;
            this.textZoomFactor.KeyDown += new KeyEventHandler(this.textZoomFactor_KeyDown);
            this.textZoomFactor.Leave += new EventHandler(this.textZoomFactor_Leave);
            // 
            // textBoxModuleInfo
            // 
            this.textBoxModuleInfo.AcceptsReturn = true;
            this.textBoxModuleInfo.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left));
            this.textBoxModuleInfo.BackColor = Color.Ivory;
            this.textBoxModuleInfo.ForeColor = Color.Blue;
            this.textBoxModuleInfo.Location = new System.Drawing.Point(4, 75);
            this.textBoxModuleInfo.Margin = new Padding(2);
            this.textBoxModuleInfo.Multiline = true;
            this.textBoxModuleInfo.Name = "textBoxModuleInfo";
            this.textBoxModuleInfo.ReadOnly = true;
            this.textBoxModuleInfo.ScrollBars = ScrollBars.Vertical;
            this.textBoxModuleInfo.Size = new System.Drawing.Size(123, 00);
            this.textBoxModuleInfo.TabIndex = 17;
            this.textBoxModuleInfo.Visible = false;
            // 
            // buttonExpand
            // 
            this.buttonExpand.BackColor = Color.Cyan;
            this.buttonExpand.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonExpand.Location = new System.Drawing.Point(3, 117);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(70, 21);
            this.buttonExpand.TabIndex = 21;
            this.buttonExpand.Text = "Expand";
            this.buttonExpand.UseVisualStyleBackColor = false;
            this.buttonExpand.Visible = false;

            this.buttonExpand.Click += new EventHandler(this.buttonExpand_Click);
            // 
            // Result1DImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonExpand);
            this.Controls.Add(this.checkScanLine);
            this.Controls.Add(this.textBoxModuleInfo);
            this.Controls.Add(this.textZoomFactor);
            this.Controls.Add(this.labelImage);
            this.Controls.Add(this.textScale);
            this.Controls.Add(this.buttonZoomOut);
            this.Controls.Add(this.buttonZoomIn);
            this.Controls.Add(this.buttonIXRORIOMeasure);
            this.Controls.Add(this.textIXRORIOMeasure);

            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(400, 190);
            this.Name = "Result1DImageControl";
            this.Size = new System.Drawing.Size(400 + 120, 190+5);

            this.Load += new EventHandler(this.Result1DImageControl_Load);
            this.SizeChanged += new EventHandler(this.Result1DImageControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region [Private]
        /// <summary>
        /// Ereignis des Lademvorgangs des Initialisierung dieser Kontrolle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Result1DImageControl_Load(object sender, EventArgs e)
        {
            // Idle disables the zoom and measuring controls until ImageScan supplies an image.
            this.UpdateProcessStatus(Result1DImageControl.ProcessStatus.Idle);

            // Each English default is passed by ref so Translate can replace it with localized
            // text. The caption then follows _isExpanded, which is false on first load.
            String expandText = "Expand";
            Localizator.Translate("Global.buttonExpand", ref expandText);

            String closeText = "Close";
            Localizator.Translate("Global.buttonClose", ref closeText);

            if (!_isExpanded)
            {
                buttonExpand.Text = expandText;
            }
            else
            {
                buttonExpand.Text = closeText;
            }
        }

        /// <summary>
        /// Doppelklicken mit der Maus auf das Bild
        /// </summary>
        /// <param name="sender">
        /// Das Objekt, das das Ereignis verursacht
        /// </param>
        /// <param name="e">
        /// Das Instanz <see cref="MouseEventArgs"/>
        /// </param>
        private void labelImage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Überprüft die Positionen der Scanlinie ein und ausblenden
        /// </summary>
        /// <param name="sender">
        /// Das Objekt, das das Ereignis verursacht
        /// </param>
        /// <param name="e">
        /// Das Instanz <see cref="EventArgs"/>
        /// </param>
        private void checkBordergrid_CheckedChanged(object sender, EventArgs e)
        {
            // The canvas can be null after Dispose. Invalidate(true) also repaints child controls,
            // so labelImage redraws with or without the grid.
            if (this._overlayCanvas != null)
            {
                this._overlayCanvas.BorderGridVisible = checkScanLine.Checked;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Ereignis des Klickens der IXRORIO Measuring Taste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonIXRORIOMeasure_Click(object sender, EventArgs e)
        {
            // Developer mode needs both permission nodes; any exception while reading the
            // configuration leaves it false.
            bool isDeveloper = false;
            try
            {
                isDeveloper = (Configuration.User.PermissionNode["DEVELOPER"] != null 
                                                           && Configuration.User.PermissionNode["SUPPORTTEST"] != null);
            }
            catch 
            {
            }

            // The flag is copied to the canvas on every click, before either starting or stopping.
            this._overlayCanvas.IsDeveloper = isDeveloper;      
      
            // The same button toggles: outside IXRORIOMeasure it starts a fresh capture at the image
            // centre, inside IXRORIOMeasure it ends the measurement.
            if (this._processstatus != Result1DImageControl.ProcessStatus.IXRORIOMeasure)
            {
                // The start point is in image coordinates: label centre minus image offset,
                // divided by zoom. Example: width 436, ScanImagePosition.X 18 and zoom 2 give (218
                // - 18) / 2 = 100. Width / 2 is integer division, so 437 also gives 218. If either
                // line throws, the point stays 0,0.
                float xPos = 0.0f;
                float yPos = 0.0f;
                try
                {
                    xPos = (labelImage.Width / 2 - this._overlayCanvas.ScanImagePosition.X) / this._overlayCanvas.ZoomFactor;
                    yPos = (labelImage.Height / 2 - this._overlayCanvas.ScanImagePosition.Y) / this._overlayCanvas.ZoomFactor;
                }
                catch { }

                // Stopping first removes the IXRORIO handler before StartIXRORIOMeasure adds it again, so
                // repeated clicks never leave the handler attached twice.
                this.StopIXRORIOMeasure();
                // Any earlier capture is removed so that CreateCapture starts from a new region.
                this._overlayCanvas.DeleteCapture();
                this.StartIXRORIOMeasure(xPos,yPos,true);
            }
            else
            {
                // A second click ends the measurement and returns to Scan.
                this.StopIXRORIOMeasure();
            }
        }

        /// <summary>
        /// Ereignis aufgrund einer Änderung des erkannten ixrorio Wertes bei dem IXRORIO Messungsprozess
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _overlayCanvas_IXRORIOValueChanged(object sender, ObjectSelectedEventArgs e)
        {
            // The canvas may raise this off the UI thread. The call is then re-sent through Invoke
            // and the current call returns, so the text boxes are touched only on the UI thread.
            if (this != null && this.InvokeRequired)
            {
                ObjecSelectedEventHandler eh = new ObjecSelectedEventHandler(this._overlayCanvas_IXRORIOValueChanged);
                this.Invoke(eh, new object[] { sender, e });
                return;
            }

            // A PointF tag carries the measured position. Any other tag shows the value without
            // coordinates, by passing -1, -1.
            if (e.Tag is PointF)
            {
                this.ShowIXRORIOValue(((PointF)e.Tag).X, ((PointF)e.Tag).Y);
            }
            else
            {
                this.ShowIXRORIOValue(-1, -1);
            }
        }

        /// <summary>
        /// Benutzern klicken die Vergrößern-Taste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            // Each click multiplies the zoom by 1.05, e.g. 1.0 to 1.05 to 1.1025. Any resulting
            // ZoomFactorChanged refreshes the percentage text.
            this._overlayCanvas.ZoomFactor *= 1.05f;
        }

        /// <summary>
        /// Benutzern klicken die Verringern-Taste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            // Dividing by the same factor undoes one zoom-in step, e.g. 1.1025 back to 1.05.
            this._overlayCanvas.ZoomFactor /= 1.05f;
        }

        /// <summary>
        /// Benutzern Zoomfactor in TextBox einegeben die Zoomfaktor anzupassen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textZoomFactor_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return applies the typed value. The text is a percentage, so 125 gives 1.25. A
            // value outside OverlayCanvas.MinZoomFactor to MaxZoomFactor, or text that fails to
            // parse, is overwritten with the current zoom by ShowZoomAndScale.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    float zoomFactor = float.Parse(this.textZoomFactor.Text) / 100.0f;
                    if (zoomFactor >= OverlayCanvas.MinZoomFactor && zoomFactor <= OverlayCanvas.MaxZoomFactor)
                    {
                        this._overlayCanvas.ZoomFactor = zoomFactor;
                    }
                    else
                    {
                        this.ShowZoomAndScale();
                    }

                }
                catch (Exception)
                {
                    this.ShowZoomAndScale();
                }
                // Marking Return as handled stops further processing of that key.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Die Textfeld für Zommfaktor verliert den Fokus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textZoomFactor_Leave(object sender, EventArgs e)
        {
            // Unlike the Return path, this value goes to the canvas without the Min/Max check.
            // Text that fails to parse leaves both the zoom and the typed text as they are.
            try
            {
                this._overlayCanvas.ZoomFactor = float.Parse(this.textZoomFactor.Text) / 100.0f;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ereignis ZoomFaktor änderung auftreten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _overlayCanvas_ZoomFactorChanged(object sender, EventArgs e)
        {
            // Same UI-thread marshalling as the IXRORIO handler, so the zoom and scale texts are
            // written on the UI thread.
            if (this != null && this.InvokeRequired)
            {
                EventHandler eh = new EventHandler(this._overlayCanvas_ZoomFactorChanged);
                this.Invoke(eh, new object[] { sender, e });
                return;
            }

            this.ShowZoomAndScale();
        }

        /// <summary>
        /// Ereignis das Änderungsgröße dieser Kontrolle auftreten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Result1DImageControl_SizeChanged(object sender, EventArgs e)
        {
            // Re-applying the status resets the side controls after a resize. The height test runs
            // last, so it alone decides textScale visibility in every status. It hides the label
            // when it is shorter than two zoom-text heights; e.g. 28 against 2 × 13 = 26 keeps it
            // visible.
            this.UpdateProcessStatus(this._processstatus);
            if (this.textScale.Height < 2 * this.textZoomFactor.Height)
            { 
               this.textScale.Visible = false;
            }
            else
            {
                this.textScale.Visible = true;
            }

        }

        /// <summary>
        /// Ereignis des Klickens des Expand Buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExpand_Click(object sender, EventArgs e)
        {
            // Any running IXRORIO measurement is stopped first, so the status is Scan (not IXRORIOMeasure)
            // when the layout is refreshed after resizing.
            this.StopIXRORIOMeasure();

            String expandText = "Expand";
            Localizator.Translate("Global.buttonExpand", ref expandText);

            String closeText = "Close";
            Localizator.Translate("Global.buttonClose", ref closeText);


            if (!_isExpanded)
            {
                this._isExpanded = true;
                buttonExpand.Text = closeText;

                // Expanding saves Top and keeps the bottom edge. Example: Top 300 and Height 195
                // give a bottom of 495, so the control moves to Top 95 with Height 400.
                _originalPositionY = this.Top;
                int bottomY = this.Top + this.Height;

                this.Top = bottomY - _ExpandHeight;
                this.Height = _ExpandHeight;
                
            }
            else
            {
                this._isExpanded = false;
                buttonExpand.Text = expandText;

                // Closing restores the saved Top and recomputes Height from the current bottom
                // edge: 495 - 300 = 195 in the example. A resize made while expanded changes that
                // result.
                int bottomY = this.Top + this.Height;

                this.Top = _originalPositionY;
                this.Height = bottomY - this.Top;
            }

            // Re-applies the status so the side controls follow the new size.
            this.UpdateProcessStatus(this._processstatus );

        }
        #endregion

        #region [public]
        /// <summary>
        /// Das angezeigte Bild, Meldung an Benutzer und internen Variablen löschen
        /// </summary>
        public void Clear()
        {
            // The old canvas is detached and disposed, and a new one is built on the same label;
            // image, grid and capture held by the old one are not carried over. Only the zoom
            // handler is moved, because StartIXRORIOMeasure attaches the IXRORIO handler when
            // measuring starts.
            this._overlayCanvas.ZoomFactorChanged -= new EventHandler(this._overlayCanvas_ZoomFactorChanged);
            this._overlayCanvas.Dispose();
            this._overlayCanvas = new OverlayResultImageCanvas(this.labelImage);
            this._overlayCanvas.ZoomFactorChanged += new EventHandler(this._overlayCanvas_ZoomFactorChanged);

            // Idle disables zoom and measuring until ImageScan is set again.
            this.UpdateProcessStatus(Result1DImageControl.ProcessStatus.Idle);
        }

        /// <summary>
        /// Aktualisiert Aktualität der verschiedenen Controlelemente in dieser Steuerelement
        /// </summary>
        /// <param name="status">
        /// Aktueller Status der in dieser Steuerelement ist stehend
        /// </param>
        public void UpdateProcessStatus(Result1DImageControl.ProcessStatus status)
        {

           // Zoom and measuring controls work in Scan and IXRORIOMeasure, and the measurement text
           // shows only in IXRORIOMeasure. Idle hides or disables all of them.
           this._processstatus = status;

           this.buttonIXRORIOMeasure.Enabled = this._processstatus == Result1DImageControl.ProcessStatus.Scan
                                        || this._processstatus == Result1DImageControl.ProcessStatus.IXRORIOMeasure;
            
           this.textIXRORIOMeasure.Visible = this._processstatus == Result1DImageControl.ProcessStatus.IXRORIOMeasure;

           this.buttonZoomIn.Enabled = this._processstatus == Result1DImageControl.ProcessStatus.Scan
                                     || this._processstatus == Result1DImageControl.ProcessStatus.IXRORIOMeasure;

           this.buttonZoomOut.Enabled = this._processstatus == Result1DImageControl.ProcessStatus.Scan
                                     || this._processstatus == Result1DImageControl.ProcessStatus.IXRORIOMeasure;

           this.textZoomFactor.Visible = this._processstatus == Result1DImageControl.ProcessStatus.Scan
                                      || this._processstatus == Result1DImageControl.ProcessStatus.IXRORIOMeasure;

           this.textScale.Visible = this._processstatus == Result1DImageControl.ProcessStatus.Scan
                                 || this._processstatus == Result1DImageControl.ProcessStatus.IXRORIOMeasure;

           // While a grid exists, every status change checks the toggle again. Through
           // CheckedChanged this makes the grid visible once more if the user had hidden it.
           if (checkScanLine.Enabled)
           {
                checkScanLine.Checked = true;
           }

        }

        /// <summary>
        /// Starten IXRORIO Messnungsprozess
        /// </summary>
        /// <param name="x">x Coordinate Position für Messen ROI</param>
        /// <param name="y">y Coordinate Position für Messen ROI</param>
        /// <param name="setModule"></param>
        private void StartIXRORIOMeasure(float x, float y, bool setModule)
        {
             // Old value and module texts are cleared so nothing stale shows before the first
             // result.
             this.textIXRORIOMeasure.Text = "";
             this.textBoxModuleInfo.Text = "";

             // The capture is created at image coordinates, such as the centre computed by the
             // click handler.
             this._overlayCanvas.CreateCapture(x, y);
             // The handler is attached before CalculateIXRORIOValue runs, so the first computed value
             // already reaches the display.
             this._overlayCanvas.IXRORIOValueChanged += new ObjecSelectedEventHandler(this._overlayCanvas_IXRORIOValueChanged);
             // Switching to IXRORIOMeasure shows textIXRORIOMeasure before the value arrives.
             this.UpdateProcessStatus(Result1DImageControl.ProcessStatus.IXRORIOMeasure);
             this.Invalidate(true);

             this._overlayCanvas.CalculateIXRORIOValue();
             this._overlayCanvas.SetMarkedModulePoint(false);
        }

        /// <summary>
        /// Stoppen IXRORIO Messnungsprozess
        /// </summary>
        private void StopIXRORIOMeasure()
        {
            // Whenever a canvas exists, the status becomes Scan, whatever it was before. The
            // capture region is only hidden, not deleted, which is why the click handler deletes
            // it before a new start.
            if (this._overlayCanvas != null)
            {
                this._overlayCanvas.IXRORIOValueChanged -= new ObjecSelectedEventHandler(this._overlayCanvas_IXRORIOValueChanged);
                if (this._overlayCanvas.CapureROI != null) this._overlayCanvas.CapureROI.Visible = false;
                this.Invalidate(true);
                this.UpdateProcessStatus(Result1DImageControl.ProcessStatus.Scan);
            }
        }

        /// <summary>
        /// Ixrorio Wert anzeigen
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        private void ShowIXRORIOValue(float xPos, float yPos)
        { 
            try
            {
                // A negative absolute IXRORIO value means no result yet, so a placeholder is shown
                // instead of numbers.
                if (this._overlayCanvas.IXRORIOValueAbsolute < 0.0f)
                {
                    this.textIXRORIOMeasure.Text = "...";
                    return; 
                }
                // Shows element 1 of IXRORIOValue with the absolute value. A second line of
                // rounded coordinates follows when both are non-negative, e.g. X 100.4 and Y 52.6
                // give X:100 Y:53. Any exception is swallowed, and the text keeps whatever was
                // written so far.
                this.textIXRORIOMeasure.Text =String.Format("{0} (abs.{1})", this._overlayCanvas.IXRORIOValue[1], this._overlayCanvas.IXRORIOValueAbsolute.ToString());

                if (xPos >= 0 && yPos >= 0)
                {
                    this.textIXRORIOMeasure.Text += "\r\n X:" + xPos.ToString("F0") + " Y:" + yPos.ToString("F0");
                }
            }
            catch { }

        }

        /// <summary>
        /// Zeigt den Scan-Skalierungsfaktor und Ansichtszoomfaktors
        /// </summary>
        private void ShowZoomAndScale()
        {
            // Zoom 1.25 shows as 125.0%; scale 2.5 shows as 2.5 followed by
            // ResultNode.MicrometerSymbol and /pixel.
            this.textZoomFactor.Text = String.Format("{0}%",(this._overlayCanvas.ZoomFactor * 100.0f).ToString("F1"));
            this.textScale.Text = String.Format("{0} /pixel", (this._imageScale.ToString("F1") + " " + ResultNode.MicrometerSymbol));

        }

        /// <summary>
        /// Neue Berechnung des Zoomfaktors basierend auf der Größe Symbolbildkontrolle
        /// </summary>
        public void ReAdjustZoomFactor()
        {
            // Fits the whole image into labelImage by taking the smaller of the two ratios, e.g.
            // label 436 × 189 and image 872 × 189 give min(0.5, 1.0) = 0.5. It applies only when
            // the current zoom is neither exactly 1.0 nor already that value. Once it has set
            // _isReAdjustZoom, later calls return without change.
            if (_isReAdjustZoom == false)
            {
                if (this._overlayCanvas != null && this._overlayCanvas.ImageScan != null)
                {
                    float zoomfactorWidth = Convert.ToSingle(this.labelImage.Width) / Convert.ToSingle(this._overlayCanvas.ImageScan.Width);
                    float zoomfactorHeight = Convert.ToSingle(this.labelImage.Height) / Convert.ToSingle(this._overlayCanvas.ImageScan.Height);

                    float zoomfactor = System.Math.Min(zoomfactorWidth, zoomfactorHeight);

                    if (this._overlayCanvas.ZoomFactor != 1.0f && this._overlayCanvas.ZoomFactor != zoomfactor)
                    {
                        _isReAdjustZoom = true;
                        this._overlayCanvas.ZoomFactor = zoomfactor;
                    }
                }
            }

        }


        #endregion
        #endregion

        #region [Eigenschaften]
        /// <summary>
        /// Scan  Bild
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Bitmap ImageScan
        {
            get { return this._overlayCanvas.ImageScan; }
            set 
            {
                // Gray levels stored earlier are handed to the canvas with each new image.
                // ImageGrayNull and ImageNormGray must therefore be set before ImageScan to apply
                // to it.
                this._overlayCanvas.ImageScan = value;
                this._overlayCanvas.GrayValueNullPercent =   this._imageGrayNull;
                this._overlayCanvas.GrayValue100Percent = this._imageNormGray;

                // A non-null image enables zoom and IXRORIO controls via Scan; null returns to Idle.
                if (value != null) this.UpdateProcessStatus(Result1DImageControl.ProcessStatus.Scan);
                else this.UpdateProcessStatus(Result1DImageControl.ProcessStatus.Idle);
            }
        }

        /// <summary>
        /// Skalierungsfaktor des Scanbildes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ImageScanScale 
        {
            get { return this._imageScale; }
            set 
            {
                // ModuleSize reads the stored scale when it is set, so the scale must be set
                // first; the scale text updates at once.
                this._imageScale = value;
                this.ShowZoomAndScale();
            }
        }

        /// <summary>
        /// Positive oder negative Symbol
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int IsNegativeSymbol 
        {
            get { return this._isNegativeSymbol; }
            set { this._isNegativeSymbol = value; }
        }



        /// <summary>
        ///Vereinfachter Status, um zu testen, oder um den Fokus Ringbild zu beobachten 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsSimpleMode 
        {
            get { return this._isSimpleMode; }
            set { this._isSimpleMode = value; }
        
        }

        /// <summary>
        ///Letzte Modulgröße eines übergebenen Symbols
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ModuleSize
        {
            get { return this._moduleSize; }
            set 
            {
                // Module size is converted to canvas pixels by dividing by the scale, e.g. 330 /
                // 10 = 33. If either value is zero or negative, the canvas keeps its old
                // OneModuleSize.
                this._moduleSize = value;
                if (this._moduleSize > 0 && this._imageScale > 0)
                {
                    float oneModuleSize = this._moduleSize / this._imageScale;
                    if (this._overlayCanvas != null && oneModuleSize > 0)
                    {
                        this._overlayCanvas.OneModuleSize = oneModuleSize;
                    }
                }
            }
        }

        /// <summary>
        /// Graue Null-Wert im Scanbild
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageGrayNull
        {
            get { return this._imageGrayNull; }
            set { this._imageGrayNull = value; }
        }

        /// <summary>
        /// Graue 100% Wert im Scanbild
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageNormGray
        {
            get { return this._imageNormGray; }
            set { this._imageNormGray = value; }
        }


        /// <summary>
        /// Scanlinie
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PointF> ScanLines
        {
            get { return this._overlayCanvas.BorderGrid; }
            set 
            {
                // The grid is drawn in red with alpha 150 of 255 and a line size of 5, set on
                // every assignment.
                this._overlayCanvas.BorderGridColor = Color.FromArgb(150, Color.Red);
                this._overlayCanvas.LineSize = 5.0f;
                this._overlayCanvas.BorderGrid = value;
                // At least two points enable the toggle and show the grid. With null or a single
                // point, the disabled toggle mirrors the canvas's current visibility. Setting
                // Checked raises CheckedChanged when the value changes, and that handler writes
                // the same visibility back to the canvas.
                bool flag = (value != null && value.Count > 1);
                checkScanLine.Enabled = flag;
                if (flag)
                {
                    this._overlayCanvas.BorderGridVisible = true;
                    checkScanLine.Checked = true;
                 }
                 else
                 {
                     checkScanLine.Checked = this._overlayCanvas.BorderGridVisible;
                 }
            }
        }
        #endregion

        #region [Membervariablen]
        /// <summary>
        /// Skalierungsfaktor des Scanbildes
        /// </summary>
        private float _imageScale;

        /// <summary>
        /// Letzte Modulgröße eines übergebenen Symbols
        /// </summary>
        private float _moduleSize;
        #endregion

        #region [Grauwerte und Symbolart]
        /// <summary>
        /// Grauwerte im Scanbild (0% und 100%)
        /// </summary>
        private  int _imageGrayNull;
        /// <summary>
        /// The 100 percent gray level; it is passed to the canvas together with _imageGrayNull each
        /// time ImageScan is set.
        /// </summary>
        private  int _imageNormGray;

        /// <summary>
        /// Gibt an,ob das Symbol ein negatives Symbol ist.
        /// </summary>

        private  int _isNegativeSymbol;
        #endregion 

        private bool _isSimpleMode;

        /// <summary>
        /// Last status given to UpdateProcessStatus; the measuring button uses it to choose between
        /// start and stop.
        /// </summary>
        private ProcessStatus        _processstatus;

        /// <summary>
        /// Replaced by Clear and set to null by Dispose, hence the null checks in several handlers.
        /// </summary>
        private OverlayResultImageCanvas _overlayCanvas;

        #region [NEU_2018_11_06]
        /// <summary>
        /// Top before expanding, restored when closing.
        /// </summary>
        private int _originalPositionY;

        /// <summary>
        /// Chooses the Expand or Close caption and which branch of buttonExpand_Click runs.
        /// </summary>
        private bool _isExpanded = false;

        /// <summary>
        /// Set by the first zoom change in ReAdjustZoomFactor; no code here clears it.
        /// </summary>
        private bool _isReAdjustZoom = false;
        #endregion

    }
    #endregion
}
