using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
	/// <summary>
	/// Control zum anzeigen des Reflectance-Profiles in der Abhängigkeit von Threshold
	/// </summary>
	public class ReflectanceProfile : UserControl
	{
        // Typ der Tick-Lines
        public enum ScaleLineType
        {
            Top,
            Bottom,
            Both
        }
        // Array mit den DataItems
        private ArrayList _data;
        private float _xscale;
        private float _yscale;
        private string _xtext, _ytext;
        private double _ymin, _ymax;
        private int _linerate;
        private int _lineLabelRate;
        private ScaleLineType _linetype;
        private Color _linecolor;
        private Color _axiscolor;
    

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Array mit den Datenelementen
        /// </summary>
        [Category("Value"),Browsable(true),Description("Array of dataitems of the reflectance profile")]
        public ArrayList Data
        {
            get{ return _data; }
            set
            {
                // A null value gives an empty list but keeps the previous min and max.
                if(value == null)
                {
                    _data = new ArrayList();
                    Invalidate();
                    return;
                }
                // The min and max are taken only from the new list, and every element must be a
                // PointF or the cast in the loop throws. An empty list leaves _ymin at
                // double.MaxValue and _ymax at 0.
                _data = value;
                _ymin = double.MaxValue;
                _ymax = 0;
                foreach(PointF p in _data)
                {
                    if(p.Y<_ymin) _ymin = p.Y;
                    if(p.Y>_ymax)_ymax = p.Y;
                }
                // The scales follow the new data at once, as OnSizeChanged sets them.
                if(_data.Count > 0)
                {
                    _xscale = (this.Width - 30f) / (_data.Count-1);
                    _yscale = (float)((this.Height - 30f) / _ymax);
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Property um den kleinsten anzuzeigenden Wert extern festzulegen
        /// </summary>
        [Category("Value"),Browsable(true),Description("Overrides the smallest shown value")]
        public double MinValue
        {
            get{ return _ymin; }
            set{ _ymin = value; }
        }
        /// <summary>
        /// Property um den grössten anzuzeigenden Wert extern festzulegen
        /// </summary>
        [Category("Value"),Browsable(true),Description("Overrides the largest shown value")]
        public double MaxValue
        {
            get{ return _ymax; }
            set
            {
                _ymax = value;
                if(_data.Count > 0) _yscale = (float)((this.Height - 30f) / _ymax);
                Invalidate();
            }
        }
        /// <summary>
        /// Rate der Tick-Lines
        /// </summary>
        [Category("Appearance"),Browsable(true),Description("Rate of Scale-Lines")]
        public int LineRate
        {
            get{ return _linerate; }
            set
            {
                // Repaints only when the value actually changes.
                bool b = (_linerate != value);
                _linerate = value;
                if(b) Invalidate();
            }
        }
        /// <summary>
        /// Rate der Beschriftung der Tick-Lines
        /// </summary>
        [Category("Appearance"),Browsable(true),Description("Rate of Label for Scale-Lines")]
        public int LineLabelRate
        {
            get{ return _lineLabelRate; }
            set
            {
                bool b = (_lineLabelRate != value);
                _lineLabelRate = value;
                if(b) Invalidate();
            }
        }
        /// <summary>
        /// Typ der Tick-lines
        /// </summary>
        [Category("Appearance"),Browsable(true),Description("Type of Scale-Lines")]
        public ScaleLineType LineType
        {
            get{ return _linetype; }
            set
            {
                bool b = (_linetype != value);
                _linetype = value;
                if(b) Invalidate();
            }
        }
        /// <summary>
        /// Farbe der Profil-Linie
        /// </summary>
        [Category("Appearance"),Browsable(true),Description("Color of line of relectanceprofile"),DefaultValue(0)]
        public Color LineColor
        {
            // There is no repaint here, so a new colour shows at the next paint.
            get{ return _linecolor; }
            set{ _linecolor = value; }
        }
        /// <summary>
        /// Farbe der Achsen
        /// </summary>
        [Category("Appearance"),Browsable(true),Description("Color of axis"),DefaultValue(0)]
        public Color AxisColor
        {
            get{ return _axiscolor; }
            set{ _axiscolor = value; }
        }
        public ReflectanceProfile()
        {
            // Erforderlich für die Unterstützung des Windows Forms-Designers.
            InitializeComponent();
            _linecolor = Color.Red;
            _axiscolor = Color.LawnGreen;
            _data = new ArrayList();
            _xscale = 1.0f;
            _yscale = 1.0f;
            _xtext = "Global Threshold";
            Localizator.Translate("SymbolResult.Text.Threshold",ref _xtext);
            _ytext = "Reflectance (%)";
            Localizator.Translate("SymbolResult.Text.Reflectance",ref _ytext);
            // Adds " (%)" if the translated text lacks the unit.
            if(!_ytext.EndsWith("(%)")) _ytext += " (%)";
        }
        /// <summary>
        /// overriden Methode des Basis-Controls um den ANfang der Daten in y-Richtung auf 30 festzulgene
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged (e);
            if(_data != null && _data.Count > 0)
            {
                // The Data and MaxValue setters compute the scales the same way. Example: width 425
                // with 101 points gives 395 / 100 = 3.95 px per point. Height 250 with _ymax 100
                // gives 220 / 100 = 2.2.
                _xscale = (this.Width - 30f) / (_data.Count-1);		// X-Skalierungsfaktor
                _yscale = (float)((this.Height - 30f) / _ymax);		// Y-Skalierungsfaktor
            }
        }
        /// <summary>
        /// überschriebe Methode zum malen des Hintergrundes
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) 
        {
            // nichts tun
        }
        /// <summary>
        /// Überschriebene Methode um das Datenausgabe zu steuern
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            DrawData((System.Drawing.Graphics)e.Graphics);
        }
        /// <summary>
        /// Methode um die Grafik auszugeben
        /// </summary>
        /// <param name="graphics"></param>
        public void PrintData(Graphics graphics)
        {
            // Only the control's outer frame is drawn, at its Location on the given surface. The
            // width 1/_xscale matches the on-screen axis pen.
            Pen solpen = new Pen(Color.Black,1/_xscale);
            graphics.DrawLine(solpen,this.Location.X,this.Location.Y,this.Location.X,this.Location.Y + this.Height);
            graphics.DrawLine(solpen,this.Location.X + this.Width,this.Location.Y,this.Location.X + this.Width,this.Location.Y + this.Height);
            graphics.DrawLine(solpen,this.Location.X,this.Location.Y,this.Location.X + this.Width,this.Location.Y);
            graphics.DrawLine(solpen,this.Location.X,this.Location.Y + this.Height,this.Location.X + this.Width,this.Location.Y + this.Height);
        }

        /// <summary>
        /// Methode um eine lokale Grafik-Instanz aufzubauen und die Daten in Bitmap im Speicher zu rendern
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawData(Graphics graphics)
        {
            Bitmap bitmap = null;                   // Bitmap im Speicherobjekt zum Generieren der Grafik im Speicher
            Graphics g;						// Grafikinstanz für Zeichenoperationen
            SolidBrush textbrush,backbrush,axisbrush;
            Font textfont;
   
            // Any exception ends drawing silently. The background is still filled, and any bitmap
            // already created is shown as far as it was drawn.
            try
            {
                bitmap = new Bitmap(this.Width, this.Height);
                g = System.Drawing.Graphics.FromImage(bitmap);
                backbrush = new SolidBrush(Color.Transparent);
                textfont = new Font(FontFamily.GenericMonospace,8);
                axisbrush = new SolidBrush(_axiscolor);
                g.FillRectangle(backbrush,0,0,bitmap.Width,bitmap.Height);
                g.DrawString(_xtext,textfont,axisbrush,new PointF(175,(float)(this.Height-30)));
                // Rotating by -90 writes the y label upward from y = 130 near the left edge.
                g.TranslateTransform(15,130);
                g.RotateTransform(-90);
                g.DrawString(_ytext,textfont,axisbrush,new PointF(0,0));
                // Maps a data point (x, y) to screen (30 + x * _xscale, Height - 30 - y *
                // _yscale). The matrix flips y so values grow upward, and the scale is prepended
                // so it applies before the offset. This replaces the rotation used for the y
                // label.
                Matrix mtr = new Matrix(1.0f,0.0f,0.0f,-1.0f,30.0f,(float)(this.Height - 30));
                mtr.Scale(_xscale,_yscale);
                g.Transform = mtr;		// Bildschirmkoordinaten auf Graphs hin transformieren und x-Skalierung setzen
                // Pen widths are scaled by the transform too, so dividing by _xscale keeps the
                // line about one pixel wide.
                Pen axispen = new Pen(_axiscolor,1/_xscale);
                g.DrawLine(axispen,0,0,_data.Count,0);
                g.DrawLine(axispen,0,0,0,this.Height);
                // The first segment is drawn from the origin, not from the first data point.
                PointF pstart = new PointF(0,0);
                Pen datapen = new Pen(_linecolor,1/_xscale);
                // When there are more points than pixels, points are skipped. Example: 801 points
                // in a width of 430 give _xscale 0.5, so step is 2.
                int step = Math.Max(1, (int)(1/_xscale));
                for(int i=0;i<_data.Count;i+=step)
                {
                    PointF p2 = (PointF)_data[i];
                    g.DrawLine(datapen,pstart,p2);			// Daten zeichnen
                    pstart = p2;
                }
                g.Dispose();
            }
            catch(Exception)
            {
            } // End of try
            // This fills the whole client area, which is why OnPaintBackground paints nothing.
            SolidBrush bbrush = new SolidBrush(this.BackColor);
            graphics.FillRectangle(bbrush,0,0,this.Width,this.Height);
            if(bitmap != null)
            {
                graphics.DrawImage(bitmap,new Point(0,0));
                bitmap.Dispose();
            }
        }
        /// <summary>
        /// Methode um den Anzeigebereich der Kurve wieder auf die permanente Skalierung intern zu stellen
        /// </summary>
        public void ResetScale()
        {
            // Returns to a 1:1 scale until the next size change recomputes it from the data.
            _ymax = 0;
            _xscale = 1.0f;
            _yscale = 1.0f;
        }
		/// <summary>
		/// Die nicht verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // WDIGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "WDIGraph";
            this.Size = new System.Drawing.Size(425, 250);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
