/*
 * Draws a horizontal deviation gauge. A numeric scale runs across the top, and a bar spans the
 * measured minimum to maximum, with an optional mean, over colored bands for the warning and error
 * limits. Value and limit labels sit below the bar, and caption and grade text sit in two labels
 * above it. Each property setter stores its value and, when it changes, calls OnValuesChanged to
 * normalize the ranges and recompute the shared scale state (_draworigin, _xfactor and the shown
 * region), then invalidates. OnPaint draws four layers, each turning values into pixels through
 * the Bar* properties and placing them in the rows given by the Rect* properties. _startup holds
 * off that recomputation until OnLoad.
 */
namespace Verifier.Controls
{
    using Ixberel.Drawing;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Verifier.Controls.Properties;

    /// <summary>
    /// Sentinel convention used throughout: float.MinValue in a lower limit, and float.MaxValue in
    /// an upper limit or the mean, mean "not set", and the range and drawing code skips or clamps
    /// such values.
    /// </summary>
    public class MetricDeviation : UserControl
    {
        private IContainer components = null;
        private Label labelText;
        private Label labelGrade;
        private bool _symmetric;
        private float _minValue;
        private float _maxValue;
        /// <summary>
        /// A _meanValue equal to float.MaxValue hides the mean label and its pointer.
        /// </summary>
        private float _meanValue;
        /// <summary>
        /// Error and warning limits in value units; the constructor sets them to the float
        /// extremes, which OnValuesChanged and the drawing code treat as unset.
        /// </summary>
        private float _errorMin;
        private float _errorMax;
        private float _warningMin;
        private float _warningMax;
        /// <summary>
        /// Bounds of the value range mapped across the control width. They start inverted (min at
        /// float.MaxValue, max at float.MinValue), so the first OnValuesChanged takes the computed
        /// bounds outright; after that the method only widens them.
        /// </summary>
        private float _marginValueMin;
        private float _marginValueMax;
        /// <summary>
        /// Pixel x of _marginValueMin, and pixels per value unit. Only OnValuesChanged sets them;
        /// every Bar* property, DrawScale and DrawBarErrorValues read them.
        /// </summary>
        private float _draworigin;
        private float _xfactor;
        private string _text;
        private string _gradeText;
        private bool _isDeviationError;
        private int _linerate;
        private int _lineLabelRate;
        private ScaleLineType _linetype;
        private Color _axisColor;
        private Font _axisFont;
        private Color _barColor;
        private Color _barWarningColor;
        private Color _barErrorColor;
        private bool _bargroundvisible;
        private bool _barvaluesvisible;
        private bool _barerrorvisible;
        private float _barMargin;
        private string _unit;
        /// <summary>
        /// True from construction until OnLoad. While it is set, OnValuesChanged does nothing, so
        /// setter calls made during initialization neither swap values nor scale against an unsized
        /// control.
        /// </summary>
        private bool _startup;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the caption and grade labels at the top left. labelGrade starts at a fixed offset
        /// and moves to labelText's right edge whenever Text or GradeText changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelText = new Label();
            this.labelGrade = new Label();
            base.SuspendLayout();
            this.labelText.AutoSize = true;
            this.labelText.Location = new Point(5, 5);
            this.labelText.Margin = new Padding(5);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(0x57, 13);
            this.labelText.TabIndex = 0;
            this.labelText.Text = "Deviation Grade:";
            this.labelGrade.AutoSize = true;
            this.labelGrade.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelGrade.ForeColor = Color.Blue;
            this.labelGrade.Location = new Point(0x8f, 5);
            this.labelGrade.Margin = new Padding(5);
            this.labelGrade.Name = "labelGrade";
            this.labelGrade.Size = new Size(0, 15);
            this.labelGrade.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.labelGrade);
            base.Controls.Add(this.labelText);
            base.Name = "MetricDeviation";
            base.Size = new Size(0xf7, 150);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Lower bound of the displayed range. The value set here is only a floor: OnValuesChanged
        /// keeps the smaller of it and the computed lower bound less padding, so a setting inside
        /// the data range is replaced by the wider computed bound.
        /// </summary>
        [Browsable(true), Category("Value"), Description("Minimal value for region is to be on display"), DefaultValue(3.4028235E+38f)]
        public float ShownRegionMin
        {
            get
            {
                return this._marginValueMin;
            }
            set
            {
                bool flag = this._marginValueMin != value;
                this._marginValueMin = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Upper counterpart of ShownRegionMin; OnValuesChanged keeps the larger of this and the
        /// computed upper bound plus padding.
        /// </summary>
        [Category("Value"), DefaultValue(-3.4028235E+38f), Browsable(true), Description("Maximal value for region is to be on display")]
        public float ShownRegionMax
        {
            get
            {
                return this._marginValueMax;
            }
            set
            {
                bool flag = this._marginValueMax != value;
                this._marginValueMax = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        [Category("Value"), Description("Gets or sets if the deviation is shown symetric or not"), DefaultValue(false), Browsable(true)]
        public bool Symmetric
        {
            get
            {
                return this._symmetric;
            }
            set
            {
                bool flag = this._symmetric != value;
                this._symmetric = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Upper end of the measured range. A value below ValueMin is accepted, but once the
        /// control has loaded OnValuesChanged swaps the two, so the getter may then return the
        /// other value.
        /// </summary>
        [DefaultValue(10), Category("Value"), Browsable(true), Description("Maximal value of deviation")]
        public float ValueMax
        {
            get
            {
                return this._maxValue;
            }
            set
            {
                bool flag = this._maxValue != value;
                this._maxValue = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Together with ValueMax this sets the span of the drawn bar; with the defaults -10 and 10
        /// and no limits, the shown region becomes -12 to 12.
        /// </summary>
        [Category("Value"), DefaultValue(-10), Browsable(true), Description("Minimal value of deviation")]
        public float ValueMin
        {
            get
            {
                return this._minValue;
            }
            set
            {
                bool flag = this._minValue != value;
                this._minValue = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// The default, float.MaxValue, means no mean, and DrawBarValues then draws neither its
        /// label nor its pointer.
        /// </summary>
        [Category("Value"), DefaultValue(3.4028235E+38f), Browsable(true), Description("Mean value of deviation")]
        public float ValueMean
        {
            get
            {
                return this._meanValue;
            }
            set
            {
                bool flag = this._meanValue != value;
                this._meanValue = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Lower error limit. If ValueMin falls below it, the bar and the ValueMin label use the
        /// error color; the float.MinValue default means no lower limit and suppresses its label.
        /// </summary>
        [Category("Value"), Description("Minimum errorvalue for deviation"), DefaultValue(-3.4028235E+38f), Browsable(true)]
        public float ErrorMin
        {
            get
            {
                return this._errorMin;
            }
            set
            {
                bool flag = this._errorMin != value;
                this._errorMin = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Upper error limit. If ValueMax exceeds it, the bar and the ValueMax label use the error
        /// color. A set value beyond ValueMax also widens the shown region, which the
        /// float.MaxValue default does not.
        /// </summary>
        [Category("Value"), Description("Maximum errorvalue for deviation"), DefaultValue(3.4028235E+38f), Browsable(true)]
        public float ErrorMax
        {
            get
            {
                return this._errorMax;
            }
            set
            {
                bool flag = this._errorMax != value;
                this._errorMax = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Lower warning limit; once loaded, OnValuesChanged raises it to ErrorMin if it lies
        /// below, keeping the warning band inside the error band.
        /// </summary>
        [Category("Value"), Description("Minimum warningvalue for deviation"), DefaultValue(-3.4028235E+38f), Browsable(true)]
        public float WarningMin
        {
            get
            {
                return this._warningMin;
            }
            set
            {
                bool flag = this._warningMin != value;
                this._warningMin = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Upper warning limit, lowered to ErrorMax by OnValuesChanged when it exceeds it. The bar
        /// keeps its normal color only between the tighter limit of each pair.
        /// </summary>
        [Category("Value"), DefaultValue(3.4028235E+38f), Browsable(true), Description("Maximum warningvalue for deviation")]
        public float WarningMax
        {
            get
            {
                return this._warningMax;
            }
            set
            {
                bool flag = this._warningMax != value;
                this._warningMax = value;
                if (flag)
                {
                    this.OnValuesChanged();
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Overrides the control's Text to feed labelText. After the auto-sized label takes the new
        /// text, labelGrade moves to its right edge so the grade follows the caption.
        /// </summary>
        [DefaultValue(""), Category("Appearance"), Browsable(true), Description("Text in the Textlabel")]
        public override string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                bool flag = this._text != value;
                this._text = value;
                if (flag)
                {
                    this.labelText.Text = this._text;
                    this.labelGrade.Location = new Point(this.labelText.Right, this.labelText.Top);
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// A null value is ignored and leaves the previous text. An empty string hides labelGrade;
        /// otherwise its color follows IsDeviationError, red for an error and blue otherwise.
        /// </summary>
        [Browsable(true), Category("Appearance"), Description("The text for grade"), DefaultValue("")]
        public string GradeText
        {
            get
            {
                return this._gradeText;
            }
            set
            {
                if (value != null)
                {
                    bool flag = this._gradeText != value;
                    this._gradeText = value;
                    if (flag)
                    {
                        this.labelGrade.Text = this._gradeText;
                        this.labelGrade.Visible = this._gradeText.Length > 0;
                        this.labelGrade.Location = new Point(this.labelText.Right, this.labelText.Top);
                        if (this._isDeviationError)
                        {
                            this.labelGrade.ForeColor = Color.Red;
                        }
                        else
                        {
                            this.labelGrade.ForeColor = Color.Blue;
                        }
                        base.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Only recolors labelGrade; the bar's error coloring comes from the limits, not from this
        /// flag.
        /// </summary>
        [DefaultValue(false), Browsable(true), Category("Appearance"), Description("Error Flags")]
        public bool IsDeviationError
        {
            get
            {
                return this._isDeviationError;
            }
            set
            {
                bool flag = this._isDeviationError != value;
                this._isDeviationError = value;
                if (flag)
                {
                    if (this._isDeviationError)
                    {
                        this.labelGrade.ForeColor = Color.Red;
                    }
                    else
                    {
                        this.labelGrade.ForeColor = Color.Blue;
                    }
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Suffix appended, after a space, to the error limit labels in DrawBarErrorValues; null is
        /// ignored.
        /// </summary>
        [Browsable(true), DefaultValue("%"), Category("Appearance"), Description("The text for grade")]
        public string Unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                if (value != null)
                {
                    this._unit = value;
                }
            }
        }

        [Browsable(true), Category("Appearance"), Description("Rate of Scale-Lines")]
        public int LineRate
        {
            get
            {
                return this._linerate;
            }
            set
            {
                bool flag = this._linerate != value;
                this._linerate = value;
                if (flag)
                {
                    base.Invalidate();
                }
            }
        }

        [Browsable(true), Category("Appearance"), Description("Rate of Label for Scale-Lines")]
        public int LineLabelRate
        {
            get
            {
                return this._lineLabelRate;
            }
            set
            {
                bool flag = this._lineLabelRate != value;
                this._lineLabelRate = value;
                if (flag)
                {
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Chooses where DrawScale puts the axis line and the minor ticks within RectAxis; scaling
        /// does not depend on it, so a change only repaints.
        /// </summary>
        [Browsable(true), Description("Type of Scale-Lines"), Category("Appearance")]
        public ScaleLineType LineType
        {
            get
            {
                return this._linetype;
            }
            set
            {
                bool flag = this._linetype != value;
                this._linetype = value;
                if (flag)
                {
                    base.Invalidate();
                }
            }
        }

        [Browsable(true), Category("Appearance"), Description("Color of axis")]
        public Color AxisColor
        {
            get
            {
                return this._axisColor;
            }
            set
            {
                this._axisColor = value;
            }
        }

        /// <summary>
        /// A null value falls back to an 8.25-point generic sans-serif font. The font sizes every
        /// layout row through LabelSize, so each assignment recomputes and repaints without
        /// comparing against the old font.
        /// </summary>
        [Category("Appearance"), Description("Font of axis"), Browsable(true)]
        public Font AxisFont
        {
            get
            {
                return this._axisFont;
            }
            set
            {
                if (value == null)
                {
                    this._axisFont = new Font(FontFamily.GenericSansSerif, 8.25f);
                }
                else
                {
                    this._axisFont = value;
                }
                this.OnValuesChanged();
                base.Invalidate();
            }
        }

        /// <summary>
        /// Pixels removed from both the top and the bottom of the bar drawn by DrawBar, leaving the
        /// background bands visible around it; 0 fills RectBar's full height.
        /// </summary>
        [Browsable(true), Category("Appearance"), DefaultValue(true), Description("A value for the reduction of the margin within the region of the bar.")]
        public float BarMargin
        {
            get
            {
                return this._barMargin;
            }
            set
            {
                this._barMargin = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// When false, RectValueLabel and RectValuePointer collapse to zero height, so RectBar
        /// grows downward into their space.
        /// </summary>
        [DefaultValue(true), Browsable(true), Category("Appearance"), Description("A value that represents whether the labels for values are visible.")]
        public bool BarValuesVisible
        {
            get
            {
                return this._barvaluesvisible;
            }
            set
            {
                this._barvaluesvisible = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// When false, the bottom row, RectErrorLabel, collapses the same way and the rows above it
        /// shift down.
        /// </summary>
        [Browsable(true), Category("Appearance"), DefaultValue(true), Description("A value that represents whether the labels for error-values are visible.")]
        public bool BarErrorVisible
        {
            get
            {
                return this._barerrorvisible;
            }
            set
            {
                this._barerrorvisible = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Turns on or off the faded limit bands that DrawBarGround paints behind the bar and the
        /// value rows.
        /// </summary>
        [Description("A value that represents whether the colored background is visible."), Category("Appearance"), Browsable(true), DefaultValue(true)]
        public bool BarGroundVisible
        {
            get
            {
                return this._bargroundvisible;
            }
            set
            {
                this._bargroundvisible = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Rows are stacked downward from labelText. The scale numbers sit one pixel below the
        /// caption, one text line high in the axis font, measured on "0".
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RectangleF RectScale
        {
            get
            {
                Padding margin = base.Margin;
                return new RectangleF((float) margin.Left, (float) (this.labelText.Bottom + 1), (float) (this.Width - base.Margin.Horizontal), (float) this.LabelSize("0").Height);
            }
        }

        /// <summary>
        /// Axis row directly under the scale numbers, half a text line high; DrawScale draws the
        /// axis line and ticks inside it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RectangleF RectAxis
        {
            get
            {
                Padding margin = base.Margin;
                return new RectangleF((float) margin.Left, this.RectScale.Bottom + 1f, (float) (this.Width - base.Margin.Horizontal), (float) (this.LabelSize("0").Height / 2));
            }
        }

        /// <summary>
        /// The bar takes all the height between the axis row and the pointer row. Its size
        /// therefore depends on the control height and on which bottom rows are visible.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RectangleF RectBar
        {
            get
            {
                Padding margin = base.Margin;
                return new RectangleF((float) margin.Left, this.RectAxis.Bottom + 1f, (float) (this.Width - base.Margin.Horizontal), (this.RectValuePointer.Top - this.RectAxis.Bottom) - 1f);
            }
        }

        /// <summary>
        /// Pointer row, as tall as the pointer resource and placed directly above the value labels;
        /// when values are hidden it has zero height at the value-label top.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        private RectangleF RectValuePointer
        {
            get
            {
                if (this._barvaluesvisible)
                {
                    Padding margin = base.Margin;
                    return new RectangleF((float) margin.Left, this.RectValueLabel.Top - Verifier.Controls.Properties.Resources.imagePointer.Height, (float) (this.Width - base.Margin.Horizontal), (float) Verifier.Controls.Properties.Resources.imagePointer.Height);
                }
                Padding padding2 = base.Margin;
                return new RectangleF((float) padding2.Left, (float) this.RectValueLabel.Top, (float) (this.Width - base.Margin.Horizontal), 0f);
            }
        }

        /// <summary>
        /// Value label row, one text line high and stacked directly above the error label row.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        private RectangleF RectValueLabel
        {
            get
            {
                int height = this.LabelSize("0").Height;
                if (this._barvaluesvisible)
                {
                    Padding margin = base.Margin;
                    return new RectangleF((float) margin.Left, (this.RectErrorLabel.Top - height), (float) (this.Width - base.Margin.Horizontal), (float) height);
                }
                Padding padding2 = base.Margin;
                return new RectangleF((float) padding2.Left, (float) this.RectErrorLabel.Top, (float) (this.Width - base.Margin.Horizontal), 0f);
            }
        }

        /// <summary>
        /// Bottom row, ending at the control height less the bottom margin; the other lower rows
        /// are built upward from its top.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RectangleF RectErrorLabel
        {
            get
            {
                int height = this.LabelSize("0").Height;
                if (this._barerrorvisible)
                {
                    Padding margin = base.Margin;
                    return new RectangleF((float) margin.Left, (this.Height - base.Margin.Bottom) - height, (float) (this.Width - base.Margin.Horizontal), (float) height);
                }
                Padding padding2 = base.Margin;
                return new RectangleF((float) padding2.Left, (float) (this.Height - base.Margin.Bottom), (float) (this.Width - base.Margin.Horizontal), 0f);
            }
        }

        /// <summary>
        /// Maps a value to pixel x as _draworigin + (value - _marginValueMin) * _xfactor. With
        /// Margin.Left 3, region -12 to 12 and _xfactor 10, ValueMin -10 maps to 3 + 2*10 = 23 and
        /// ValueMax 10 to 3 + 22*10 = 223.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float BarLeft
        {
            get
            {
                return (this._draworigin + ((this._minValue - this._marginValueMin) * this._xfactor));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        private float BarRight
        {
            get
            {
                return (this._draworigin + ((this._maxValue - this._marginValueMin) * this._xfactor));
            }
        }

        /// <summary>
        /// Same mapping as BarLeft, applied to the mean and, in the properties below, to the
        /// limits.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float BarMean
        {
            get
            {
                return (this._draworigin + ((this._meanValue - this._marginValueMin) * this._xfactor));
            }
        }

        /// <summary>
        /// For an unset limit the float extremes give pixel positions far outside the control,
        /// possibly infinite; callers clamp them with Math.Max or Math.Min against the region or
        /// the bar ends.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        private float BarMinError
        {
            get
            {
                return (this._draworigin + ((this._errorMin - this._marginValueMin) * this._xfactor));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        private float BarMaxError
        {
            get
            {
                return (this._draworigin + ((this._errorMax - this._marginValueMin) * this._xfactor));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        private float BarMinWarning
        {
            get
            {
                return (this._draworigin + ((this._warningMin - this._marginValueMin) * this._xfactor));
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float BarMaxWarning
        {
            get
            {
                return (this._draworigin + ((this._warningMax - this._marginValueMin) * this._xfactor));
            }
        }

        /// <summary>
        /// _startup is set before InitializeComponent so the size change that method makes computes
        /// no scale state. The trailing OnValuesChanged call is also a no-op, leaving all
        /// computation to OnLoad.
        /// </summary>
        public MetricDeviation()
        {
            this._startup = true;
            this.InitializeComponent();
            this._symmetric = false;
            this._marginValueMin = float.MaxValue;
            this._marginValueMax = float.MinValue;
            this._minValue = -10f;
            this._errorMin = float.MinValue;
            this._warningMin = float.MinValue;
            this._meanValue = float.MaxValue;
            this._warningMax = float.MaxValue;
            this._errorMax = float.MaxValue;
            this._maxValue = 10f;
            this._text = "";
            this._gradeText = "";
            this._isDeviationError = false;
            this._linerate = 10;
            this._lineLabelRate = 50;
            this._linetype = ScaleLineType.Top;
            this._axisColor = Color.Black;
            this._axisFont = new Font(FontFamily.GenericSansSerif, 6.75f);
            this._barColor = Color.PaleGreen;
            this._barWarningColor = Color.Yellow;
            this._barErrorColor = Color.Salmon;
            this._barvaluesvisible = true;
            this._barerrorvisible = true;
            this._bargroundvisible = true;
            this._barMargin = 0f;
            this.OnValuesChanged();
        }

        /// <summary>
        /// First point at which scale state is computed, using the loaded width and every value
        /// assigned since construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this._startup = false;
            this.OnValuesChanged();
        }

        /// <summary>
        /// Recomputes _xfactor for the new width; the shown region only widens, so a resize keeps
        /// the region and changes only the scale.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.OnValuesChanged();
        }

        /// <summary>
        /// Normalizes the ranges in place, then derives the shown region and the pixel scale that
        /// all drawing uses.
        /// </summary>
        protected virtual void OnValuesChanged()
        {
            if (!this._startup)
            {
                float factor;
                float swap = 0f;
                // Each min/max pair is swapped if reversed so later code can assume min <= max;
                // this writes the fields, so the properties then report the swapped values.
                if (this._minValue > this._maxValue)
                {
                    swap = this._minValue;
                    this._minValue = this._maxValue;
                    this._maxValue = swap;
                }
                if (this._errorMin > this._errorMax)
                {
                    swap = this._errorMin;
                    this._errorMin = this._errorMax;
                    this._errorMax = swap;
                }
                if (this._warningMin > this._warningMax)
                {
                    swap = this._warningMin;
                    this._warningMin = this._warningMax;
                    this._warningMax = swap;
                }
                // Warning limits are pulled inside the error limits only when they are set, so an
                // unset sentinel is never replaced by a real error limit.
                if (this._warningMax != float.MaxValue)
                {
                    this._warningMax = Math.Min(this._warningMax, this._errorMax);
                }
                if (this._warningMin != float.MinValue)
                {
                    this._warningMin = Math.Max(this._warningMin, this._errorMin);
                }
                // The region covers the measured range and any set error limits. For example,
                // ValueMin -3, ValueMax 4, ErrorMin -5 and ErrorMax 5 give upper 5 and lower -5.
                float upper = (this._errorMax == float.MaxValue) ? this._maxValue : Math.Max(this._maxValue, this._errorMax);
                float lower = (this._errorMin == float.MinValue) ? this._minValue : Math.Min(this._minValue, this._errorMin);
                // Ten percent padding goes on each side, so that example gets padding 1 and a
                // region of -6 to 6. A zero span (ValueMin equal to ValueMax, no limits) uses 1
                // instead so the region still has width.
                float margin = (upper - lower) * 0.1f;
                if (margin == 0f)
                {
                    margin = 1f;
                }
                // Comparing against the stored bounds means the region only ever widens across
                // calls, including calls after ShownRegionMin or ShownRegionMax are set.
                this._marginValueMax = Math.Max(this._marginValueMax, upper + margin);
                this._marginValueMin = Math.Min(this._marginValueMin, lower - margin);
                this._draworigin = base.Margin.Left;
                // Avoids dividing by zero; otherwise _xfactor is pixels per value unit, so 240
                // usable pixels over a 24-unit region gives 10.
                if (this._marginValueMax == this._marginValueMin)
                {
                    this._xfactor = 1f;
                }
                else
                {
                    factor = (this.Width - base.Margin.Horizontal) / (this._marginValueMax - this._marginValueMin);
                    this._xfactor = factor;
                }
            }
        }

        /// <summary>
        /// Paints back to front, so later layers cover earlier ones where they overlap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.DrawScale(e);
            this.DrawBar(e);
            this.DrawBarValues(e);
            this.DrawBarErrorValues(e);
        }

        /// <summary>
        /// Measures text in the axis font; the row heights use the height of "0" as one text line.
        /// </summary>
        private Size LabelSize(string text)
        {
            return TextRenderer.MeasureText(text, this._axisFont);
        }

        /// <summary>
        /// Moves a quarter of the way from BackColor toward color in each channel, with integer
        /// division truncating toward zero. With BackColor (240,240,240) and Salmon (250,128,114)
        /// this gives R 240+10/4 = 242, G 240-112/4 = 212 and B 240-31 = 209, since -126/4
        /// truncates to -31. The result is opaque.
        /// </summary>
        private Color FadedColor(Color color)
        {
            Color backColor = base.BackColor;
            return Color.FromArgb(backColor.R + ((color.R - base.BackColor.R) / 4), base.BackColor.G + ((color.G - base.BackColor.G) / 4), base.BackColor.B + ((color.B - base.BackColor.B) / 4));
        }

        private void DrawScale(PaintEventArgs e)
        {
            // Any exception thrown while drawing is caught and discarded, so the later layers
            // still paint.
            try
            {
                Pen pen = new Pen(this._axisColor, 1f);
                Brush brush = new SolidBrush(this._axisColor);
                RectangleF rectAxis = this.RectAxis;
                float top = rectAxis.Top;
                float bottom = rectAxis.Bottom;
                float middle = rectAxis.Top + (rectAxis.Height / 2f);
                float y = rectAxis.Top;
                float labelY = rectAxis.Bottom;
                // Top, the default, draws the axis line along the bottom of RectAxis with minor
                // ticks from the middle down. Bottom draws the line along the top with minor ticks
                // from the top to the middle. Both draws it through the middle with minor ticks
                // over the central half.
                switch (this._linetype)
                {
                    case ScaleLineType.Bottom:
                        labelY = rectAxis.Top + (rectAxis.Height / 2f);
                        e.Graphics.DrawLine(pen, rectAxis.Left, top, rectAxis.Right, top);
                        break;

                    case ScaleLineType.Both:
                        y = rectAxis.Top + (rectAxis.Height / 4f);
                        labelY = rectAxis.Bottom - (rectAxis.Height / 4f);
                        e.Graphics.DrawLine(pen, rectAxis.Left, middle, rectAxis.Right, middle);
                        break;

                    default:
                        y = rectAxis.Top + (rectAxis.Height / 2f);
                        e.Graphics.DrawLine(pen, rectAxis.Left, bottom, rectAxis.Right, bottom);
                        break;
                }
                // Tick step in value units is the number of units spanned by 10 pixels, truncated,
                // then rounded up to the next of 1, 2, 5, 10, 20, 50, 100, 200 or 500; larger
                // steps stay as computed. With _xfactor 10, 10/10 = 1 falls in the under-2 case
                // and becomes 2.
                int step = (int) (10f / this._xfactor);
                if (step < 1)
                {
                    step = 1;
                }
                else if (step < 2)
                {
                    step = 2;
                }
                else if (step < 5)
                {
                    step = 5;
                }
                else if (step < 10)
                {
                    step = 10;
                }
                else if (step < 20)
                {
                    step = 20;
                }
                else if (step < 50)
                {
                    step = 50;
                }
                else if (step < 100)
                {
                    step = 100;
                }
                else if (step < 200)
                {
                    step = 200;
                }
                else if (step < 500)
                {
                    step = 500;
                }
                // The first tick comes from integer division, which truncates toward zero. For a
                // region start of -12 and step 2, (-12+2)/2*2 = -10, so the loop runs -10, -8, and
                // on to the last value below _marginValueMax.
                int start = ((Convert.ToInt32(this._marginValueMin) + step) / step) * step;
                for (int i = start; i < this._marginValueMax; i += step)
                {
                    float x = this._draworigin + ((i - this._marginValueMin) * this._xfactor);
                    RectangleF rectScale = this.RectScale;
                    // Every second step gets a full-height tick and a number centered above it in
                    // RectScale, so with step 2 the labels fall on multiples of 4 (-8, -4, 0, 4,
                    // 8). Other ticks use the shorter span chosen by LineType.
                    if ((i % (step * 2)) == 0)
                    {
                        e.Graphics.DrawLine(pen, x, top, x, bottom);
                        Size size = this.LabelSize(i.ToString());
                        e.Graphics.DrawString(i.ToString(), this._axisFont, brush, (float) (x - (size.Width / 2)), rectScale.Top + ((rectScale.Height - size.Height) / 2f));
                    }
                    else
                    {
                        e.Graphics.DrawLine(pen, x, y, x, labelY);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paints three nested faded bands across rectRegion: the whole width in the error color,
        /// the span inside the error limits in the warning color, and the span inside both the
        /// error and warning limits in the normal color. Unset limits map far outside, so the
        /// clamps make the inner bands fill the width. DrawBar calls it for the bar row and
        /// DrawBarValues for the rows below, so the bands run through them.
        /// </summary>
        private void DrawBarGround(PaintEventArgs e, RectangleF rectRegion)
        {
            float left = this.BarLeft;
            float right = this.BarRight;
            if (this._bargroundvisible)
            {
                left = rectRegion.Left;
                right = rectRegion.Right;
                e.Graphics.FillRectangle(new SolidBrush(this.FadedColor(this._barErrorColor)), new RectangleF(left, rectRegion.Top, right - left, rectRegion.Height));
                left = Math.Max(rectRegion.Left, this.BarMinError);
                right = Math.Min(rectRegion.Right, this.BarMaxError);
                e.Graphics.FillRectangle(new SolidBrush(this.FadedColor(this._barWarningColor)), new RectangleF(left, rectRegion.Top, right - left, rectRegion.Height));
                left = Math.Max(rectRegion.Left, Math.Max(this.BarMinError, this.BarMinWarning));
                right = Math.Min(rectRegion.Right, Math.Min(this.BarMaxError, this.BarMaxWarning));
                e.Graphics.FillRectangle(new SolidBrush(this.FadedColor(this._barColor)), new RectangleF(left, rectRegion.Top, right - left, rectRegion.Height));
            }
        }

        /// <summary>
        /// Fills the whole ValueMin-to-ValueMax span in the error color, then overdraws the part
        /// inside the warning and error limits, so any part of the range beyond a limit stays in
        /// the error color. Drawing errors are caught and discarded.
        /// </summary>
        private void DrawBar(PaintEventArgs e)
        {
            try
            {
                RectangleF rectBar = this.RectBar;
                float left = this.BarLeft;
                float right = this.BarRight;
                Color barColor = this._barColor;
                if (this._bargroundvisible)
                {
                    this.DrawBarGround(e, rectBar);
                }
                left = this.BarLeft;
                right = this.BarRight;
                e.Graphics.FillRectangle(new SolidBrush(this._barErrorColor), new RectangleF(left, rectBar.Top + this._barMargin, right - left, rectBar.Height - (this._barMargin * 2f)));
                left = Math.Max(this.BarLeft, Math.Max(this.BarMinWarning, this.BarMinError));
                right = Math.Min(this.BarRight, Math.Min(this.BarMaxWarning, this.BarMaxError));
                // The overdraw uses the error color instead of the normal color when either end
                // passes an error limit, so such a bar is the error color throughout; passing only
                // a warning limit keeps the normal color inside the band.
                barColor = ((this.BarLeft < this.BarMinError) || (this.BarRight > this.BarMaxError)) ? this._barErrorColor : this._barColor;
                e.Graphics.FillRectangle(new SolidBrush(barColor), new RectangleF(left, rectBar.Top + this._barMargin, right - left, rectBar.Height - (this._barMargin * 2f)));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws the min, mean and max values as labels centered on their mapped x positions, each
        /// with the pointer image above it in RectValuePointer; drawing errors are caught and
        /// discarded.
        /// </summary>
        private void DrawBarValues(PaintEventArgs e)
        {
            if (this._barvaluesvisible)
            {
                try
                {
                    RectangleF rectValueLabel = this.RectValueLabel;
                    RectangleF rectValuePointer = this.RectValuePointer;
                    // The pointer image comes from Functions.Preview at 11 by 8 and is disposed
                    // once all labels are drawn.
                    Image image = Functions.Preview(Verifier.Controls.Properties.Resources.imagePointer, new Size(11, 8));
                    Functions.Preview(Verifier.Controls.Properties.Resources.imagePointer_error, new Size(11, 8)).Dispose();
                    if (this._bargroundvisible)
                    {
                        this.DrawBarGround(e, rectValueLabel);
                        this.DrawBarGround(e, rectValuePointer);
                    }
                    // Each label rectangle is centered on its mapped x by half of its measured
                    // text width.
                    Size size = this.LabelSize(this._minValue.ToString());
                    RectangleF rectangle = new RectangleF(new PointF((float) (this.BarLeft - (size.Width / 2)), rectValueLabel.Top), size);
                    size = this.LabelSize(this._meanValue.ToString());
                    RectangleF rectMean = new RectangleF(new PointF((float) (this.BarMean - (size.Width / 2)), rectValueLabel.Top), size);
                    size = this.LabelSize(this._maxValue.ToString());
                    RectangleF rectMax = new RectangleF(new PointF((float) (this.BarRight - (size.Width / 2)), rectValueLabel.Top), size);
                    RectangleF[] rects = new RectangleF[] { rectangle, rectMean, rectMax };
                    this.ClearIntersections(ref rects);
                    // The min label uses the error color only when ValueMin is below ErrorMin and
                    // is blue otherwise; the max label follows the same rule against ErrorMax, and
                    // the mean is always blue.
                    Brush[] brushes = new Brush[] { new SolidBrush((this.BarLeft < this.BarMinError) ? this._barErrorColor : Color.Blue) };
                    // When the shown region has no width, only the mean is drawn, starting at the
                    // horizontal center of the control.
                    if (this._marginValueMax == this._marginValueMin)
                    {
                        if (this._meanValue != float.MaxValue)
                        {
                            brushes[0] = new SolidBrush(Color.Blue);
                            e.Graphics.DrawString(this._meanValue.ToString(), this._axisFont, brushes[0], (float) (this.Width / 2), rectValueLabel.Y);
                            e.Graphics.DrawImage(image, (float) (this.Width / 2), rectValuePointer.Top);
                        }
                    }
                    else
                    {
                        e.Graphics.DrawString(this._minValue.ToString(), this._axisFont, brushes[0], rectangle);
                        e.Graphics.DrawImage(image, (float) (this.BarLeft - (image.Width / 2)), rectValuePointer.Top);
                        if (this._meanValue != float.MaxValue)
                        {
                            brushes[0] = new SolidBrush(Color.Blue);
                            e.Graphics.DrawString(this._meanValue.ToString(), this._axisFont, brushes[0], rectMean);
                            e.Graphics.DrawImage(image, (float) (this.BarMean - (image.Width / 2)), rectValuePointer.Top);
                        }
                        brushes[0] = new SolidBrush((this.BarRight > this.BarMaxError) ? this._barErrorColor : Color.Blue);
                        e.Graphics.DrawString(this._maxValue.ToString(), this._axisFont, brushes[0], rectMax);
                        e.Graphics.DrawImage(image, (float) (this.BarRight - (image.Width / 2)), rectValuePointer.Top);
                    }
                    image.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        private void ClearIntersections(ref RectangleF[] rects)
        {
            int length = rects.Length;
        }

        /// <summary>
        /// Writes each set error limit with its unit into RectErrorLabel, centered on the limit's x
        /// by the width of the number alone; limits still at their sentinel values are skipped.
        /// </summary>
        private void DrawBarErrorValues(PaintEventArgs e)
        {
            if (this._barerrorvisible)
            {
                Brush brush = new SolidBrush(this._axisColor);
                RectangleF rectErrorLabel = this.RectErrorLabel;
                float value = this._errorMin;
                string text = value.ToString();
                Size size = this.LabelSize(text);
                float x = this._draworigin + ((value - this._marginValueMin) * this._xfactor);
                if (value != float.MinValue)
                {
                    e.Graphics.DrawString(text + " " + this._unit, this._axisFont, brush, (float) (x - (size.Width / 2)), (float) rectErrorLabel.Top);
                }
                value = this._errorMax;
                text = value.ToString();
                size = this.LabelSize(text);
                x = this._draworigin + ((value - this._marginValueMin) * this._xfactor);
                if (value != float.MaxValue)
                {
                    e.Graphics.DrawString(text + " " + this._unit, this._axisFont, brush, (float) (x - (size.Width / 2)), (float) rectErrorLabel.Top);
                }
            }
        }

        /// <summary>
        /// Axis-line placement used by DrawScale; the switch there gives the line and minor-tick
        /// layout for each of the three values.
        /// </summary>
        public enum ScaleLineType
        {
            Top,
            Bottom,
            Both
        }
    }
}
