/*
 * Draws a gray-level histogram as a polyline over scaled X and Y axes, with labelled marker lines
 * for minimal and maximal reflectance and a decode threshold. Data, marker values and display
 * regions come in through properties, and most setters call OnValuesChanged to recompute the
 * pixel-per-unit factors and then Invalidate. OnPaint then draws the X scale, the Y scale, the
 * curve and the marker labels in that order. Every layout rectangle is derived on each access from
 * the control size, Margin and the measured size of text in AxisFont. A marker holding
 * float.MaxValue counts as unset, and factor computation stays off until OnLoad clears _startup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;

namespace Verifier.Controls
{
    public partial class GrayscaleHistogram : System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Marker positions in gray-level units; float.MaxValue means unset, and DrawHistogram and
		/// DrawHistogramValues skip an unset marker. The matching percent fields hold a label
		/// percentage that replaces the computed one when it is above zero.
		/// </summary>
		private float _rmin;
		private int _rminPercent;
		private float _rmax;
		private int _rmaxPercent;
		private float _thresholdCalib;
		private float _thresholdDecode;
		private int _thresholdDecodePercent;
		/// <summary>
		/// _data is indexed by gray level; _absoluteData holds its screen points and is rebuilt on
		/// each paint by DrawHistogram.
		/// </summary>
		private float[] _data;
		private PointF [] _absoluteData;
		/// <summary>
		/// Running extremes of every value assigned through Data. They start inverted (MaxValue,
		/// MinValue) so the first value sets both, and later assignments can only widen them.
		/// </summary>
		private float _valueYMin;
		private float _valueYMax;
		/// <summary>
		/// Gray levels that map to 0% and 100% in every percentage label: the level minus the null
		/// value, divided by the span between the two, times 100. With the defaults 0 and 255,
		/// level 51 reads 20%.
		/// </summary>
		private int _gray100Value = 255;
		private int _grayNullValue = 0;
		private bool _isOriginal = false;

		/// <summary>
		/// Displayed value range on both axes. It starts inverted so that OnValuesChanged adopts
		/// the data range, and OnValuesChanged only ever widens it.
		/// </summary>
		private float _marginXMin;
		private float _marginXMax;
		private float _marginYMin;
		private float _marginYMax;
		/// <summary>
		/// Pixels per unit on X (per gray level) and on Y (per count), set by OnValuesChanged and
		/// used by every drawing method to map values to screen positions.
		/// </summary>
		private float _xfactor;
		private float _yfactor;
		private int _linerate=10;
		private int _lineLabelRate=50;
		private VerticalScaleTickStyle _verticalScaleTick;
		private HorizontalScaleTickStyle _horizontalScaleTick;
		private Color _axisColor;
		/// <summary>
		/// Blocks OnValuesChanged until OnLoad, so setters that run during construction do not
		/// compute factors from an unsized control.
		/// </summary>
		private bool _startup = true;
		/// <summary>
		/// Cleared by the Data setter when nonzero data lies beyond RMax. A cleared flag adds a
		/// third text row and the warning line above the curve.
		/// </summary>
		private bool _isGramComplete	= true;
		private int _histogramType = -1;

		/// <summary>
		/// Fonts and brushes for axis text, marker labels and the warning; _axisFont also sets
		/// every layout rectangle through LabelSize.
		/// </summary>
		private Font _axisFont = new Font(FontFamily.GenericSansSerif,8.25f );
		Brush brushLabel=new SolidBrush(Color.Blue);
		Pen penLabel = new Pen(Color.Blue,1);
		Brush brushWarningLabel=new SolidBrush(Color.Brown);
		private Font _warningFont = new Font(FontFamily.GenericSansSerif,10f);

        /// <summary>
        /// Sets every marker to the unset value and every range to an inverted sentinel. The
        /// closing OnValuesChanged call does nothing here because _startup is still true.
        /// </summary>
        public GrayscaleHistogram()
		{
			_startup		= true;
			InitializeComponent();
			_rmin			= float.MaxValue;
			_rmax			= float.MaxValue;
			_thresholdCalib = float.MaxValue;
			_thresholdDecode= float.MaxValue;
			_data			= new float[0];
			_absoluteData	= new PointF[0];
			_valueYMin		= float.MaxValue;
			_valueYMax		= float.MinValue;
			_marginXMin		= float.MaxValue;
			_marginXMax		= float.MinValue;
			_marginYMin		= float.MaxValue;
			_marginYMax		= float.MinValue;
			_xfactor		= 1;
			_yfactor		= 1;
			_linerate		= 10;
			_lineLabelRate	= 50;
			_verticalScaleTick		= VerticalScaleTickStyle.Left;
			_horizontalScaleTick	= HorizontalScaleTickStyle.Down;
			_axisColor				= Color.Black;
			OnValuesChanged();
		}

		#region Properties

#region Display

        #region HistogramType
		/// <summary>
		/// Gets or Sets the bar type.
		/// </summary>
		public int HistogramType
		{
			get { return _histogramType; }
			set { _histogramType = value; }
		}
        #endregion

        #region Data
		/// <summary>Values to histogram.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public float[] Data
		{
			get
			{
				return _data;
			}
			set
			{
				// A null array is rejected with NullReferenceException before any state changes.
				if(value == null)
				{
					throw new NullReferenceException();
				}
				this._data = value;

				// Extremes are folded into the existing _valueYMin and _valueYMax rather than
				// reset, so a second data set can widen the Y range but not shrink it.
				for(int i=0; i<_data.Length; i++)
				{
					this._valueYMin = Math.Min(this._valueYMin,_data[i]);
					this._valueYMax = Math.Max(this._valueYMax,_data[i]);
				}

				// Prüfe, ob die Histogrammkurve (ungefähr) 255 erreicht
				try
				{
					// Scans down from the top bin to the last nonzero one and flags the curve
					// incomplete if that bin lies above RMax. RMax must be set before Data for
					// this check to apply, because an unset RMax of float.MaxValue is never below
					// an index. An empty array makes _data[-1] throw, which the empty catch
					// absorbs. Example: with 256 bins, the last nonzero bin at 240 and RMax at
					// 200, the test 200 < 240 clears the flag.
					int i = _data.Length - 1;
					while(_data[i] == 0 && i > 0)
						i--;

					if(_rmax < i)
						_isGramComplete = false;
				}
				catch{}

				this.OnValuesChanged();
				this.Invalidate();
			}
		}
        #endregion

        #region Gray100Value
		/// <summary>
		/// Gets or Sets the value of the gray 100% value.
		/// </summary>
		[
		Browsable(true),		
		Category("Value"), 
		Description("Value of 100% gray scale value"),
		DefaultValue(255)
		]
		public int Gray100Value
		{
			get
			{
				return _gray100Value;
			}
			set
			{
				this._gray100Value = value;
			}
		}
        #endregion

        #region GrayNullValue
		/// <summary>
		/// Gets or Sets the value of the gray 0% value.
		/// </summary>
		[
		Browsable(true),		
		Category("Value"), 
		Description("Value of 0% gray scale value"),
		DefaultValue(0)
		]
		public int GrayNullValue
		{
			get
			{
				return _grayNullValue;
			}
			set
			{
				this._grayNullValue = value;
			}
		}
        #endregion

        #region LineRate
		/// <summary>
		/// Gets or Sets the value that determines the rate in which the Scale-Lines will be written.
		/// </summary>
		[
		Browsable(true),		
		Category("Appearance"), 
		Description("Rate of Scale-Lines")
		]
		public int LineRate
		{
			get
			{
				return _linerate;
			}
			set
			{
				if(_linerate!=value)
				{
					this._linerate = value;
					this.Invalidate();
				}
			}
		}
        #endregion

        #region LineLabelRate
		/// <summary>
		/// Gets or Sets the value that determines the rate in which the Labels of the Scale-Lines will be written.
		/// </summary>
		[
		Browsable(true),		
		Category("Appearance"), 
		Description("Rate of Label for Scale-Lines")
		]
		public int LineLabelRate
		{
			get
			{
				return _lineLabelRate;
			}
			set
			{
				if(_lineLabelRate!=value)
				{
					this._lineLabelRate = value;
					this.Invalidate();
				}
			}
		}
        #endregion

        #region HorizontalScaleTick
		/// <summary>
		/// Gets or Sets a value that determines the style of tick lines on horizontal scale
		/// </summary>
		[
		Browsable(true),		
		Category("Appearance"), 
		Description("Style of tick lines on horizontal scale")
		]
		public HorizontalScaleTickStyle HorizontalScaleTick
		{
			get
			{
				return _horizontalScaleTick;
			}
			set
			{
				if(_horizontalScaleTick!=value)
				{
					this._horizontalScaleTick = value;
					this.Invalidate();
				}
			}
		}
        #endregion

        #region VerticalScaleTick
		/// <summary>
		/// Gets or Sets a value that determines the style of tick lines on vertical scale
		/// </summary>
		[
		Browsable(true),		
		Category("Appearance"), 
		Description("Style of tick lines on vertical scale")
		]
		public VerticalScaleTickStyle VerticalScaleTick
		{
			get
			{
				return _verticalScaleTick;
			}
			set
			{
				if(_verticalScaleTick!=value)
				{
					this._verticalScaleTick = value;
					this.Invalidate();
				}
			}
		}
        #endregion

        #region IsOriginal
		/// <summary>
		/// Gets or Sets whether is the histogram for original image
		/// </summary>
		public bool IsOriginal
		{
			get{return _isOriginal;}
			set{_isOriginal = value;}
		}
        #endregion

        #region RMax
		[
		Browsable(true),//OK
		Category("Value"),//OK
		Description("Value of maximal reflection"),//OK
		DefaultValue(float.MaxValue)//OK
		]
		public float RMax
		{
			get
			{
				return this._rmax;
			}
			set
			{
				// Equal values are ignored, and a change recomputes the scale factors and
				// repaints. RMin, ThresholdCalib, ThresholdDecode and the four ShownRegion
				// properties follow the same pattern.
				if(_rmax!=value)
				{
					this._rmax = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// A value above zero is printed as the RMax label percentage instead of the one computed
		/// from RMax; zero or below means the percentage is computed.
		/// </summary>
		public int RmaxPercent
		{
			get{ return _rmaxPercent;}
			set{ _rmaxPercent = value;}
		}
        #endregion

        #region RMin
		[
		Browsable(true),//OK
		Category("Value"),//OK
		Description("Value of minimal reflection"),//OK
		DefaultValue(float.MaxValue)//OK
		]
		public float RMin
		{
			get
			{
				return this._rmin;
			}
			set
			{
				if(_rmin!=value)
				{
					this._rmin = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Left marker in percent
		/// </summary>
		public int RminPercent
		{
			get{ return _rminPercent;}
			set{ _rminPercent = value;}
		}
        #endregion

        #region ThresholdCalib
		/// <summary>
		/// Gets or Sets the value of the x-coordinate of the threshold line.
		/// </summary>
		[
		Browsable(true),
		Description("The threshold value from calibration"),
		DefaultValue(float.MaxValue),
		Category("Value")
		]
		public float ThresholdCalib
		{
			get
			{
				return this._thresholdCalib;
			}
			set
			{
				if(_thresholdCalib!=value)
				{
					this._thresholdCalib = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}
        #endregion

        #region ThresholdDecode
		/// <summary>
		/// Gets or Sets the value of the x-coordinate of the threshold line.
		/// </summary>
		[
		Browsable(true),
		Description("The threshold value calculated by decoding"),
		DefaultValue(float.MaxValue),
		Category("Value")
		]
		public float ThresholdDecode
		{
			get
			{
				return this._thresholdDecode;
			}
			set
			{
				if(_thresholdDecode!=value)
				{
					this._thresholdDecode = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}

		public int ThresholdDecodePercent
		{
			get{ return _thresholdDecodePercent;}
			set{ _thresholdDecodePercent = value;}
		}
        #endregion
        
        #region ShownXRegionMin
		[
		Browsable(true),//OK
		Category("Value"),//OK
		Description("Minimal value for X region is to be on display"),//OK
		DefaultValue(float.MaxValue)//OK
		]
		public float ShownXRegionMin
		{
			get
			{
				return this._marginXMin;
			}
			set
			{
				// OnValuesChanged takes the minimum with 0 and the maximum with the data length,
				// so a region narrower than the data is widened back. For example, setting
				// ShownXRegionMax to 100 with 256 bins leaves 256 after the next recompute.
				if(_marginXMin!=value)
				{
					this._marginXMin = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}
        #endregion
        
        #region ShownXRegionMax
		[
		Browsable(true),//OK
		Category("Value"),//OK
		Description("Maximal value for X region is to be on display"),//OK
		DefaultValue(float.MinValue)//OK
		]
		public float ShownXRegionMax
		{
			get
			{
				return this._marginXMax;
			}
			set
			{
				if(_marginXMax!=value)
				{
					this._marginXMax = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}
        #endregion
        
        #region ShownYRegionMin
		[
		Browsable(true),//OK
		Category("Value"),//OK
		Description("Minimal value for Y region is to be on display"),//OK
		DefaultValue(float.MaxValue)//OK
		]
		public float ShownYRegionMin
		{
			get
			{
				return this._marginYMin;
			}
			set
			{
				// The Y bounds likewise widen to include the running data extremes whenever the
				// factors are recomputed.
				if(_marginYMin!=value)
				{
					this._marginYMin = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}
        #endregion

        #region ShownYRegionMax
		[
		Browsable(true),//OK
		Category("Value"),//OK
		Description("Maximal value for Y region is to be on display"),//OK
		DefaultValue(float.MinValue)//OK
		]
		public float ShownYRegionMax
		{
			get
			{
				return this._marginYMax;
			}
			set
			{
				if(_marginYMax!=value)
				{
					this._marginYMax = value;
					this.OnValuesChanged();
					this.Invalidate();
				}
			}
		}
        #endregion

        #region AxisColor
		/// <summary>
		/// Gets or Sets the Color of the Axis.
		/// </summary>
		[
		Browsable(true),		
		Category("Appearance"), 
		Description("Color of axis")
		]
		public Color AxisColor
		{
			get
			{
				return _axisColor;
			}
			set
			{
				this._axisColor = value;
			}
		}
        #endregion

        #region AxisFont
		/// <summary>
		/// Gets or Sets the Font of the labels on Axis.
		/// </summary>
		[
		Browsable(true),		
		Category("Appearance"), 
		Description("Font of axis")
		]
		public Font AxisFont
		{
			get
			{
				return _axisFont;
			}
			set
			{
				// Null falls back to the default 8.25 pt sans-serif font. The factors are
				// recomputed because every layout rectangle is measured in this font.
				if(value==null)
				{
					this._axisFont = new Font(FontFamily.GenericSansSerif,8.25f);
				}
				else
				{
					this._axisFont = value;
				}
				OnValuesChanged();
				Invalidate();
			}
		}
        #endregion

#endregion

#region Private Display

        #region RectHistogramLabels
		/// <summary>
		/// Gets the rectangle used to draw the labels on top of histogram
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		private RectangleF RectHistogramLabels
		{
			get
			{	
				float textHeight;
				// The band above the curve holds two text rows for the marker labels, or 3.2 rows
				// when the incomplete-curve warning must also fit on top. Each row is the measured
				// height of "0" in AxisFont.
				if(_isGramComplete == false) //Ist das Histogramm nicht komplett, sind drei Zeilen nötig
				{
					Size sz = this.LabelSize("0");
					textHeight = sz.Height*3.2f;
				}
				else
				{
					textHeight = this.LabelSize("0").Height*2; //2 Zeilen für die Schrift
				}

							
				float histTextHeight = textHeight;

				return new RectangleF(this.Margin.Left, this.Margin.Top,
					this.Width-this.Margin.Horizontal,
					histTextHeight);
			}
		}
        #endregion

        #region RectHistogram
		/// <summary>
		/// Gets the rectangle used to draw the histogram bars.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		private RectangleF RectHistogram
		{
			get
			{
				// The plot starts to the right of the tick-value column (width of "00000") and the
				// axis column (width of "0") and leaves 15 pixels free on the right. Its height
				// excludes two text rows for the X axis and X scale, plus the label band at the
				// top.
				return new RectangleF(
					// X-Value: oben-links + Rand + YLabel + Rand + YSkala + Rand
					this.Margin.Left + this.LabelSize("0").Width + this.LabelSize("00000").Width,RectHistogramLabels.Bottom,
					// Breite 
					this.Width - this.Margin.Horizontal
					-this.LabelSize("0").Width //Breite des YAxis + Rand angezogen
					-this.LabelSize("00000").Width //Breite des YScale + Rand angezogen
					-15,
					// Höhe: Anzeigeoberseite + Rand +XLabel +Rand + XAchse +Rand 
					this.Height-this.Margin.Vertical //erst mal die zur Verfügung stehende Höhe
					-this.LabelSize("0").Height*2// Rand links + Rand rechts + Beschriftung YAchsen 
					-RectHistogramLabels.Height // Oben für die Schrift freischaufeln
					);
			}
		}
        #endregion

        #region RectYScale
		/// <summary>
		/// Gets the rectangle used to draw the Y axis.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		private RectangleF RectYScale
		{
			get
			{
				// Column at the left margin, as wide as "00000" and as tall as the plot, where
				// DrawYScale writes the tick values.
				return new RectangleF(this.Margin.Left, this.RectHistogram.Top, this.LabelSize("00000").Width, this.RectHistogram.Height);
			}
		}
        #endregion

        #region RectYAxis
		/// <summary>
		/// Gets the rectangle used to print tick values on the Y axis.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		private RectangleF RectYAxis
		{
			get
			{
				RectangleF yscale= this.RectYScale;
				// Column just right of RectYScale, one "0" wide and ending at RectHistogram.Left,
				// where DrawYScale draws the axis line and the ticks.
				return new RectangleF(yscale.Right, this.RectHistogram.Top, this.LabelSize("0").Width , this.RectHistogram.Height);
			}
		}
        #endregion

        #region RectXAxis
		/// <summary>
		/// Gets the rectangle used to draw the X axis
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		private RectangleF RectXAxis
		{
			get
			{
				RectangleF histRect=this.RectHistogram;
				// One text row directly under the plot, where DrawXScale draws the axis line and
				// the ticks.
				return new RectangleF(
					histRect.Left,histRect.Bottom,
					this.RectHistogram.Width,
					//Höhe ist festgelegt
					this.LabelSize("0").Height );
			}
		}
        #endregion

        #region RectXScale
		/// <summary>
		/// Gets the rectangle used to print tick values on the X axis.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		private RectangleF RectXScale
		{
			get
			{
				RectangleF histRect=this.RectHistogram;
				// The next row down, where DrawXScale writes the percentage labels.
				return new RectangleF(
					histRect.Left,RectXAxis.Bottom,
					this.RectHistogram.Width, 
					//Höhe ist festgelegt
					this.LabelSize("0").Height );
			}		
		}
        #endregion
        #endregion
#endregion

		#region Overriden Events
		protected override void OnLoad(System.EventArgs e)
		{
			// Clearing _startup here turns on factor computation now that the control is sized and
			// sited.
			base.OnLoad(e);
			this._startup=false;
			this.OnValuesChanged();
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged (e);
			// The layout rectangles follow the control size, so the factors must be recomputed
			// before the repaint.
			this.OnValuesChanged();
			this.Invalidate();
		}

		protected virtual void OnValuesChanged()
		{
			if(!_startup)
			{

				// Widens the displayed range to cover bins 0 through _data.Length on X and the
				// running data extremes on Y. It then divides the plot size, less Margin, by that
				// range. Example: 256 bins, a plot 200 pixels wide and a Margin.Horizontal of 6
				// give _xfactor = 194 / 256, about 0.758 pixels per gray level.
				_marginXMin	= Math.Min(this._marginXMin,0);
				_marginXMax	= Math.Max(this._marginXMax,(float)_data.Length);
				_marginYMin	= Math.Min(this._marginYMin,_valueYMin);
				_marginYMax	= Math.Max(this._marginYMax,_valueYMax);
				_xfactor	= (this.RectHistogram.Width-this.Margin.Horizontal)	/ (this._marginXMax-this._marginXMin);
				_yfactor	= (this.RectHistogram.Height-this.Margin.Vertical)	/ (this._marginYMax-this._marginYMin);
			}
		}

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaintBackground (e);
			// Fills the control with BackColor on top of the base background.
			SolidBrush b = new SolidBrush(this.BackColor);
			e.Graphics.FillRectangle(b,this.Bounds);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// The scales are drawn first, then the curve, then the marker lines and labels, so the
			// markers lie over the curve.
			base.OnPaint(e);
			this.DrawXScale(e);
			this.DrawYScale(e);
			this.DrawHistogram(e);
			this.DrawHistogramValues(e);
		}
        #endregion

		#region Drawing
		private Size LabelSize(string text)
		{
			// Every layout rectangle is built from these measurements, so the whole layout follows
			// AxisFont.
			return TextRenderer.MeasureText(text,this._axisFont);
		}

		private Color FadedColor(Color color)
		{
			// Moves a quarter of the way from BackColor toward the given color in each channel,
			// using integer division. Black on white gives 255 + (0 - 255) / 4 = 192.
			Color bgColor = this.BackColor;
			return Color.FromArgb( bgColor.R + (color.R-this.BackColor.R) / 4,
				this.BackColor.G + (color.G-this.BackColor.G) / 4,
				this.BackColor.B + (color.B-this.BackColor.B) / 4);
		}

		private void DrawXScale(PaintEventArgs e)
		{
			try
			{
			#region local vars
				Pen pen						= new Pen(_axisColor,1);
				Brush brush					= new SolidBrush(_axisColor);
				RectangleF xAxisRect		= this.RectXAxis;
				float top					= xAxisRect.Top;
				float bottom				= xAxisRect.Bottom;
				float centerY				= xAxisRect.Top + xAxisRect.Height/2;
				float tickUp				= xAxisRect.Top;
				float tickDown				= xAxisRect.Bottom;
			#endregion

			#region draw tick lines
			// Up puts the baseline at the bottom edge with minor ticks in the lower half. Down
			// puts it at the top edge with ticks in the upper half. Any other style centres the
			// baseline and puts the ticks over the middle half.
			switch(_horizontalScaleTick)
			{
				case HorizontalScaleTickStyle.Up:
					tickUp = xAxisRect.Top + xAxisRect.Height / 2;
					e.Graphics.DrawLine(pen, xAxisRect.Left, bottom, xAxisRect.Right, bottom);
					break;
				case HorizontalScaleTickStyle.Down:
					tickDown = xAxisRect.Top + xAxisRect.Height / 2;
					e.Graphics.DrawLine(pen, xAxisRect.Left, top, xAxisRect.Right, top);
					break;
				default:
					tickUp   = xAxisRect.Top + xAxisRect.Height / 4;
					tickDown = xAxisRect.Bottom - xAxisRect.Height / 4;
					e.Graphics.DrawLine(pen, xAxisRect.Left, centerY, xAxisRect.Right, centerY);
					break;
			}
			#endregion


			// Aims for a tick about every 10 pixels, then rounds up to 10, 20, 50, 100, 200 or 500
			// gray levels; a value of 500 or more stays as computed. Example: an _xfactor of 0.758
			// gives (int)13.19 = 13, which rounds up to 20.
			int step = (int)(10 / _xfactor);
			if(step < 10) step         = 10;      
			else if(step < 20) step    = 20;         
			else if(step < 50) step    = 50;         
			else if(step < 100) step   = 100;         
			else if(step < 200) step   = 200;         
			else if(step < 500) step   = 500;         
			
			String szLabel="";
			// Finds the first multiple of step above _marginXMin by integer division, for example
			// 20 when the minimum is 0 and step is 20. While _marginXMin still holds
			// float.MaxValue, Convert.ToInt32 throws OverflowException and the catch leaves the
			// scale undrawn.
			int z = (Convert.ToInt32(_marginXMin) + step)/step * step;
			for(int i = z; i < this._marginXMax; i = i + step)
			{
				float left = xAxisRect.Left + (i-(float)_marginXMin) * _xfactor;

				RectangleF labelRect  = this.RectXScale;
				// Every second tick, at the multiples of 2 * step, gets a full-height line and a
				// centred percentage label; the others get a minor tick. With step 20, the label
				// at 40 computes 40 / 255 * 100 = 15.69, which prints as 16%.
				if(i % (step*2) == 0)
				{
					e.Graphics.DrawLine(pen, left, top, left, bottom);

					//divide by nullpoint delta
					szLabel=((float)(i-_grayNullValue)/(float)(_gray100Value-_grayNullValue)*100).ToString("F0")+"%";

					Size labelSize = this.LabelSize(szLabel);
					e.Graphics.DrawString(szLabel, this._axisFont, brush, new PointF(left-labelSize.Width/2, labelRect.Top+(labelRect.Height-labelSize.Height)/2));
				}
				else
				{
					e.Graphics.DrawLine(pen, left, tickUp, left, tickDown);
				}
			}
			}
			catch(Exception)
			{
			}
		}
		private void DrawYScale(PaintEventArgs e)
		{
			try
			{
			#region local vars
				Pen pen							= new Pen(_axisColor,1);
				Brush brush						= new SolidBrush(_axisColor);
				RectangleF axisRect				= this.RectYAxis;
				float left						= axisRect.Left;
				float right						= axisRect.Right;
				float tickLeft					= axisRect.Left;
				float tickRight					= axisRect.Right;
				float centerX					= axisRect.Left + axisRect.Width/2;
			#endregion

			#region draw ticks
			// Left draws the axis line on the right edge with minor ticks in its right half. Right
			// puts the line on the left edge with ticks in the left half. Any other style centres
			// the line and puts the ticks over the middle half.
			switch(_verticalScaleTick)
			{
				case VerticalScaleTickStyle.Left:
					tickLeft = axisRect.Left + axisRect.Width / 2;
					e.Graphics.DrawLine(pen, right, axisRect.Top, right, axisRect.Bottom);
					break;
				case VerticalScaleTickStyle.Right:
					tickRight = axisRect.Left + axisRect.Width / 2;
					e.Graphics.DrawLine(pen, left, axisRect.Top, left, axisRect.Bottom);
					break;
				default:
					centerX   = axisRect.Left + axisRect.Width / 2;
					tickLeft  = axisRect.Left + axisRect.Width / 4;
					tickRight = axisRect.Right - axisRect.Width / 4;
					e.Graphics.DrawLine(pen, centerX, axisRect.Top, centerX, axisRect.Bottom);
					break;
			}
			#endregion

			// Uses the same 10-pixel target as the X scale but a longer ladder, from 1 to 20000
			// counts. For example, an _yfactor of 0.05 gives 200, which rounds up to 500.
			int step     = (int)(10 / _yfactor); 
			if(step < 1) step      = 1;    
			else if(step < 2) step = 2;     
			else if(step < 5) step = 5;     
			else if(step < 10) step= 10;     
			else if(step < 20) step= 20;     
			else if(step < 50) step= 50;     
			else if(step < 100) step= 100;     
			else if(step < 200) step= 200;     
			else if(step < 500) step= 500;     
			else if(step < 1000) step= 1000;     
			else if(step < 2000) step= 2000;     
			else if(step < 5000) step= 5000;     
			else if(step < 10000) step= 10000;     
			else if(step < 15000) step= 15000;     
			else if(step < 20000) step= 20000;     

			int z = (Convert.ToInt32(_marginYMin) + step)/step * step;

			for(int i = z; i < this._marginYMax; i = i + step)
			{
				// Screen Y grows downward, so each value is measured up from the bottom of the
				// axis column.
				float y = axisRect.Bottom - (i-_marginYMin) * _yfactor;

				RectangleF labelRect  = this.RectYScale;
				// Major ticks, at the multiples of 2 * step, span the whole axis column and get
				// the count as a label in RectYScale, vertically centred on the tick.
				if(i % (step*2) == 0)
				{
					e.Graphics.DrawLine(pen, left, y, right, y);
					Size labelSize = this.LabelSize(i.ToString());
					e.Graphics.DrawString(i.ToString(), this._axisFont, brush, new PointF(labelRect.Left, y - labelSize.Height/2));
				}
				else
				{
					e.Graphics.DrawLine(pen, tickLeft, y, tickRight, y);
				}
			}
			}
			catch(Exception)
			{
			}
		}
		private void DrawHistogram(PaintEventArgs e)
		{
			Pen pen			= new Pen(Color.Maroon	, 1);
			// No curve is drawn until both RMin and RMax are set.
			if(_rmax == float.MaxValue || _rmin == float.MaxValue)
			{
				return;
			}

			if(_data.Length>2)
			{
				try
				{
					// Only the bins from RMin through RMax, both truncated to int, become points:
					// RMin 20.7 and RMax 230.2 give 230 - 20 + 1 = 211 points. X is the bin index
					// times _xfactor from the plot's left edge, and Y is the count times _yfactor
					// up from its bottom. Building and drawing have separate try blocks, so an
					// exception in either one leaves the rest of OnPaint running.
					int iMax =(int)_rmax;
					int jMin =(int)_rmin;
					_absoluteData	= new System.Drawing.PointF[iMax-jMin+1];

					RectangleF r			= this.RectHistogram;
					for(int i = 0; i < _absoluteData.Length; i++)
					{
						_absoluteData[i] = new PointF(r.Left + (i+jMin) * this._xfactor, r.Bottom - (this._data[i+jMin]) * this._yfactor);
					}
				}catch{}
				try
				{
					e.Graphics.DrawLines(pen, _absoluteData);
				}
				catch{}
			}
		}
		private void DrawHistogramValues(PaintEventArgs e)
		{
			try
			{
				// Nothing is labelled when every value assigned so far is zero, because both
				// running extremes are then zero.
				if(_valueYMax==0.0 && _valueYMin==0.0)
				{
					return;
				}
				float textStartHeight=0;

				#region Test ob Histogrammkurve erkannt wurde und bis 255 reicht
				// The warning appears for an incomplete curve unless this is the original image's
				// histogram. It is centred over the plot at the top of the label band, and the
				// marker labels then start below its height.
				if(!_isGramComplete && !_isOriginal)
				{
					String strDraw = "Reflectance Transformation activated";
					Localizator.Translate("SymbolResult.Text.ReflectanceTransformationActive",ref strDraw);
					Size szWarn = TextRenderer.MeasureText(strDraw,_warningFont);

					RectangleF rectX = this.RectHistogram;
					float rdX=rectX.Left+(rectX.Width-szWarn.Width)/2.0f;

					RectangleF rectY = this.RectHistogramLabels;
					float rdY=rectY.Top+0;

					RectangleF rd=new RectangleF(new PointF(rdX,rdY),szWarn);
					e.Graphics.DrawString(strDraw,this._warningFont,brushWarningLabel,rd);

					//ab wann darf wieder gedruckt werden?
					RectangleF rect = this.RectHistogramLabels;
					textStartHeight=rect.Top+szWarn.Height;
		
				}
				else
				{
					RectangleF rect = this.RectHistogramLabels;
					textStartHeight=rect.Top;
				}
				#endregion

				double percent;
				// Each marker gets a two-line label, the name and then the percentage, centred on
				// a vertical line through the plot at Left + value * _xfactor. The name starts as
				// default text that is passed by reference to Localizator.Translate with a key.
				// For the original image, RMin and RMax are renamed ROB and ROW after that call.
				if(_rmin!=float.MaxValue)
				{
					String strDraw="RMin";
					Localizator.Translate("SymbolResult.Text.Rmin",ref strDraw);
					if(_isOriginal)
						strDraw="ROB";
					//Ist derWert schon bekannt?
					percent = (double)_rminPercent;
					// A stored percentage of zero or less counts as unknown. The percentage is
					// then computed from the gray reference values and rounded half away from
					// zero, so RMin 51 with the values 0 and 255 gives 20%.
					if(_rminPercent <= 0)
					{
						//Wert berechnen
						percent = (_rmin-_grayNullValue)/(_gray100Value-_grayNullValue)*100;
						percent = Math.Round(percent,0,MidpointRounding.AwayFromZero);
					}
					strDraw = strDraw+"\n"+percent.ToString()+"%";

					Size szRmin = LabelSize(strDraw);
					RectangleF rectX = this.RectHistogram;
					float rdX = rectX.Left+_rmin*_xfactor;

					RectangleF rd=new RectangleF(new PointF(rdX-szRmin.Width/2, textStartHeight),szRmin);
					e.Graphics.DrawString(strDraw,this._axisFont,brushLabel,rd);
					e.Graphics.DrawLine(penLabel,rdX,RectHistogram.Top,rdX,RectHistogram.Bottom);
				}
				if(_rmax!=float.MaxValue)
				{
					String strDraw="RMax";
					Localizator.Translate("SymbolResult.Text.Rmax",ref strDraw);
					if(_isOriginal)
						strDraw="ROW";
					//Ist derWert schon bekannt?
					percent = (double)_rmaxPercent;
					if(_rmaxPercent <= 0)
					{
						//Wert berechnen
						percent = (_rmax-_grayNullValue)/(_gray100Value-_grayNullValue)*100;
						percent = Math.Round(percent,0,MidpointRounding.AwayFromZero);
					}
					strDraw = strDraw+"\n"+percent.ToString()+"%";

					Size szRmax = LabelSize(strDraw);
					RectangleF rectX = this.RectHistogram;
					float rdX = rectX.Left+_rmax*_xfactor;

					RectangleF rd=new RectangleF(new PointF(rdX-szRmax.Width/2, textStartHeight),szRmax);
					e.Graphics.DrawString(strDraw,this._axisFont,brushLabel,rd);
					e.Graphics.DrawLine(penLabel,rdX,RectHistogram.Top,rdX,RectHistogram.Bottom);
				}
				// The decode threshold uses the same label layout but keeps its name for the
				// original image as well.
				if(_thresholdDecode!=float.MaxValue)
				{
					String strDraw="GT Decode";
					Localizator.Translate("SymbolResult.Text.GTDecode",ref strDraw);
					//Ist derWert schon bekannt?
					percent = (double)_thresholdDecodePercent;
					if(_thresholdDecodePercent <= 0)
					{
						//Wert berechnen
						percent = (_thresholdDecode-_grayNullValue)/(_gray100Value-_grayNullValue)*100;
						percent = Math.Round(percent,0,MidpointRounding.AwayFromZero);
					}
					strDraw = strDraw+"\n"+percent.ToString()+"%";

					Size szGt = LabelSize(strDraw);
					RectangleF rectX = this.RectHistogram;
					float rdX = rectX.Left+_thresholdDecode*_xfactor;

					RectangleF rd=new RectangleF(new PointF(rdX-szGt.Width/2, textStartHeight),szGt);
					e.Graphics.DrawString(strDraw,this._axisFont,brushLabel,rd);
					e.Graphics.DrawLine(penLabel,rdX,RectHistogram.Top,rdX,RectHistogram.Bottom);
				}
			}
			catch(Exception)
			{
			}
		}
		private void ClearIntersections(ref RectangleF[] rects)
		{
			for(int i = 0 ; i < rects.Length; i++){
			}
		}
        #endregion

        #region enums
		/// <summary>
		/// Selects where the minor ticks sit relative to the X axis line; DrawXScale treats any
		/// value other than Up and Down like Both.
		/// </summary>
		public enum HorizontalScaleTickStyle
		{
			Up = 0,
			Down = 1,
			Both = 2
		}

		/// <summary>
		/// Selects where the minor ticks sit relative to the Y axis line; DrawYScale treats any
		/// value other than Left and Right like Both.
		/// </summary>
		public enum VerticalScaleTickStyle
		{
			Left = 0,
			Right = 1,
			Both = 2
		}
        #endregion
    }
}
