/*
 * Draws a horizontal grade bar on a 0 to 4 scale, with optional tick marks, scale labels and
 * tab-separated text laid over the bar. Property setters store a value and call Invalidate (most
 * only when the value changes; AxisColor and AxisFont always do; ResultStatus never does), while
 * Text and size changes also call Rescale to recompute the drawing width. OnPaint draws axis and
 * scale when AxisVisible is set, the bar only when ResultStatus carries the Grade flag, and the
 * text last when TextVisible is set. Each draw method rebuilds the same layout itself: a text row
 * measured with the axis font, a scale row half as tall, then the bar below them. Every draw
 * method swallows its own exceptions, so a bad value yields a partial picture instead of an error.
 */
namespace Verifier.Controls
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Ixberel.IO.Localization;
  public partial class EvaluationGrade : UserControl
  {
    /// <summary>
    /// Grade in scale units; DrawBar maps 4 to the full drawing width.
    /// </summary>
    private float _grade;
    /// <summary>
    /// Error takes precedence over warning when choosing colours, and both flags may be rewritten
    /// during painting.
    /// </summary>
    private bool _errorvalue;
    private bool _warningvalue;
    private bool _axisvisible;
    /// <summary>
    /// Set only by Rescale; every horizontal position in the draw methods is a fraction of this
    /// width.
    /// </summary>
    private float _drawwidth;
    private Color _axisColor;
    private Color _barColor;
    private Color _barWarningColor;
    private Color _barErrorColor;
    private Font _axisFont;
    private bool _textvisible;
    private String _text;
    /// <summary>
    /// Tested bitwise against Grade in OnPaint, DrawBar and DrawText, but compared by equality with
    /// Result_Off in DrawText.
    /// </summary>
    private Verifier.SymbolResult.ResultStatus _resultStatus;

    #region Properties
    [Category("Value")]
    [DefaultValue(0f)]
    [Description("Value of Graduation")]
    [Browsable(false)]
    public float Grade
    {
      get { return _grade; }
      set
      {
        // Comparing before assigning means a repaint is requested only for a real change.
        bool changed = _grade != value;
        _grade = value;
        if (changed)
        {
          this.Invalidate();
        }
      }
    }

    [Category("Value")]
    [Description("Value of Result status")]
    [DefaultValue(0f)]
    [Browsable(false)]
    public Verifier.SymbolResult.ResultStatus ResultStatus
    {
      get { return _resultStatus; }
      // No Invalidate here, so a new status shows only at the next repaint caused by something
      // else.
      set { _resultStatus = value; }
    }

    [Description("Value of Error")]
    [DefaultValue(0f)]
    [Category("Value")]
    [Browsable(false)]
    public bool ErrorValue
    {
      get { return _errorvalue; }
      set
      {
        bool changed = _errorvalue != value;
        _errorvalue = value;
        if (changed)
        {
          this.Invalidate();
        }
      }
    }

    [Description("Value of Warning")]
    [Browsable(false)]
    [Category("Value")]
    [DefaultValue(0f)]
    public bool WarningValue
    {
      get { return _warningvalue; }
      set
      {
        bool changed = _warningvalue != value;
        _warningvalue = value;
        if (changed)
        {
          this.Invalidate();
        }
      }
    }

    [Browsable(true)]
    [Description("Indicating if the axis, scale and scalelabels should be drawn or not")]
    [Category("Appearance")]
    public bool AxisVisible
    {
      get { return _axisvisible; }
      set
      {
        bool changed = _axisvisible != value;
        _axisvisible = value;
        if (changed)
        {
          this.Invalidate();
        }
      }
    }

    [Category("Appearance")]
    [Description("Color of axis")]
    [Browsable(true)]
    public Color AxisColor
    {
      get { return _axisColor; }
      set
      {
        _axisColor = value;
        this.Invalidate();
      }
    }

    [Browsable(true)]
    [Description("Font of axis")]
    [Category("Appearance")]
    public Font AxisFont
    {
      get { return _axisFont; }
      set
      {
        // A null font is replaced so that the draw methods never measure with null; note the
        // replacement size differs from the constructor's 6.75.
        if (value == null)
        {
          _axisFont = new Font(FontFamily.GenericSansSerif, 8.25f);
        }
        else
        {
          _axisFont = value;
        }
        this.Invalidate();
      }
    }

    [Description("Indicating if the text should be drawn or not")]
    [Browsable(true)]
    [Category("Appearance")]
    public bool TextVisible
    {
      get { return _textvisible; }
      set
      {
        bool changed = _textvisible != value;
        _textvisible = value;
        if (changed)
        {
          this.Invalidate();
        }
      }
    }

    [Browsable(true)]
    [Description("Text to be drawn in the bar")]
    [Category("Appearance")]
    public override string Text
    {
      get { return _text; }
      set
      {
        // Text holds up to four tab-separated fields, read by DrawText as indexes 0 to 3.
        bool changed = _text != value;
        _text = value;
        if (changed)
        {
          this.Rescale();
          this.Invalidate();
        }
      }
    }
    #endregion

    private float _xfactor = 1; // multiplicateur pour la representation x des echelles

    #region Constructor, OnPaint, OnSizeChanged, Rescale
    public EvaluationGrade()
    {
      InitializeComponent();
      // A single space keeps Split, EndsWith and MeasureText working on a non-null string before
      // any Text is set.
      _text = " ";
      _grade = 0;
      _resultStatus = default(SymbolResult.ResultStatus);
      _errorvalue = false;
      _warningvalue = false;
      _axisColor = Color.Black;
      _barColor = Color.FromArgb( 46, 214, 45);
      _barWarningColor = Color.Yellow; 
      _barErrorColor = Color.Salmon;
      _axisFont = new Font( FontFamily.GenericSansSerif, 6.75f);

      // Called here so the drawing width is valid before the first paint.
      this.Rescale();
    }

    /// <summary>
    /// va echelonner les parametres lors du changement de dimensions
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      // Recomputes the drawing width after the base class has raised SizeChanged.
      this.Rescale();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // Axis and scale come first and text last, so the text is painted on top of the bar.
      if (_axisvisible)
      {
        this.DrawAxis(e);
        this.DrawScale(e);
      }


      if (0 != (_resultStatus & SymbolResult.ResultStatus.Grade))
      {
        this.DrawBar(e);
      }

      if (_textvisible)
      {
        this.DrawText(e);
      }
    }

    protected void Rescale()
    {
      // Example: Width 465 with left and right margins of 3 gives a drawing width of 459.
      _drawwidth = this.Width - this.Margin.Left - this.Margin.Right;


      _xfactor = _drawwidth / (4 + 0.1f);
    }
    #endregion

    private void DrawText( PaintEventArgs e)
    {
      try
      {
        string text = _text;
        // Field 0 is left-aligned, field 3 right-aligned, and fields 2 and 1 are placed leftwards
        // from field 3.
        var texts = text.Split('\t');
        int x = 0;
        // FontHeight
        Size textSize = TextRenderer.MeasureText(text, _axisFont);
        RectangleF textRect = new RectangleF(this.Margin.Left, this.Margin.Top, _drawwidth, textSize.Height);
        RectangleF scaleRect = new RectangleF(this.Margin.Left, textRect.Bottom + 1, _drawwidth, textSize.Height / 2);

        // With the axis hidden both rows collapse to zero size, so the bar starts one pixel below
        // the top margin.
        if (false == _axisvisible)
        {
          textRect = new RectangleF(this.Margin.Left, this.Margin.Top, 0.0F, 0.0F);
          scaleRect = new RectangleF(this.Margin.Left, this.Margin.Top, 0.0F, 0.0F);

        }

        RectangleF barRect = new RectangleF(this.Margin.Left, scaleRect.Bottom + 1, _drawwidth, this.Height - this.Margin.Bottom - textRect.Height - scaleRect.Height);
        Brush brush = new SolidBrush(_axisColor);
        // A fixed sample string gives a line height; each field is drawn three quarters of that
        // height above the bar's vertical centre.
        string lut = "gt²/";
        textSize = TextRenderer.MeasureText(lut, _axisFont);
        x = (int)(barRect.Left + 1);
        e.Graphics.DrawString(texts[0], this.Font, Brushes.Black, x, barRect.Top + barRect.Height / 2 - textSize.Height * 3 / 4);

        // This changes the stored flags during painting: an error without the Grade flag becomes a
        // warning, so ErrorValue reads false afterwards.
        if (_errorvalue && (0 == (_resultStatus & SymbolResult.ResultStatus.Grade)))
        {
          _errorvalue = false;
          _warningvalue = true;
        }

        // Blue by default, red for error, brown for warning; used for fields 3 and 1.
        Brush valueBrush = Brushes.Blue;
        if (_errorvalue)
        {
          valueBrush = Brushes.Red;
        }
        else if (_warningvalue)
        {
          valueBrush = Brushes.Brown;
        }

        try
        {
          // Right edge of field 3 sits 5 px inside the bar; x is computed even when field 3 is not
          // drawn, because field 2 is positioned from it. A missing field throws, is caught, and x
          // keeps its previous value.
          x = (int)(barRect.Right - TextRenderer.MeasureText(texts[3], _axisFont).Width - 5);
          if (0 != (_resultStatus & SymbolResult.ResultStatus.Grade))
            e.Graphics.DrawString(texts[3], this.Font, valueBrush, x, barRect.Top + barRect.Height / 2 - textSize.Height * 3 / 4);
        }
        catch (Exception)
        {
        }

        try
        {
          // Each field is placed its own measured width plus 5 px to the left of the one before
          // it.
          x = x - TextRenderer.MeasureText(texts[2], _axisFont).Width - 5;
          e.Graphics.DrawString(texts[2], this.Font, Brushes.Black, x, barRect.Top + barRect.Height / 2 - textSize.Height * 3 / 4);
        }
        catch (Exception)
        {
        }

        // Wenn Qualitaetspruefung ausgeschaltet, dann steht bei Qualitaet Off
        try
        {
          // When quality checking is off, field 1 is replaced by the localized "Off" text whatever
          // it held.
          if (_resultStatus == SymbolResult.ResultStatus.Result_Off)
          {
            texts[1] = Localizator.Translate("SymbolResult.Text.ConfigParameterOff", "Off");
          }
          if (!String.IsNullOrEmpty(texts[1]))
          {
            x = x - TextRenderer.MeasureText(texts[1], _axisFont).Width - 5;
            // Example: a warning with grade 3.0 draws field 1 in black, while field 3 was already
            // drawn brown.
            if ((_errorvalue || _warningvalue) && (_grade >= 2.9f))
            {
              valueBrush = Brushes.Black;
            }
            e.Graphics.DrawString(texts[1], this.Font, valueBrush, x, barRect.Top + barRect.Height / 2 - textSize.Height * 3 / 4);
          }
        }
        catch (Exception)
        {
        }

        _text = text;
      }
      catch (Exception)
      {
      }
    }
    private void DrawBar(PaintEventArgs e)
    {
      try
      {
        Color barColor = _barColor;
        string text = _text;
        Size textSize = TextRenderer.MeasureText(text, _axisFont);
        RectangleF textRect = new RectangleF(this.Margin.Left, this.Margin.Top, _drawwidth, textSize.Height);
        RectangleF scaleRect = new RectangleF(this.Margin.Left, textRect.Bottom + 1, _drawwidth, textSize.Height / 2);
        if (false == _axisvisible)
        {
          textRect = new RectangleF(this.Margin.Left, this.Margin.Top, 0.0F, 0.0F);
          scaleRect = new RectangleF(this.Margin.Left, this.Margin.Top, 0.0F, 0.0F);
        }
        RectangleF barRect = new RectangleF(this.Margin.Left, scaleRect.Bottom + 1, _drawwidth, this.Height - this.Margin.Bottom - textRect.Height - scaleRect.Height);
        // Example: drawing width 400 and grade 2 give 200 px; grade 0 still gives 400 × 0.15 / 4 =
        // 15 px, so a sliver always shows.
        float barWidth = _drawwidth * ((float)Math.Max(0.15f,_grade) / 4.0F);
        

        // Same demotion as in DrawText; whichever method runs first on a paint performs it.
        if (_errorvalue && (0 == (_resultStatus & SymbolResult.ResultStatus.Grade)))
        {
          _errorvalue = false;
          _warningvalue = true;
        }

        if (_errorvalue)
        {
          barColor = _barErrorColor;
        }
        else if (_warningvalue)
        {
          barColor = _barWarningColor;
        }

        SolidBrush brush = new SolidBrush(Color.White);
        SolidBrush barBrush = new SolidBrush(barColor);
        // The whole bar area is cleared to white first, then the coloured part is filled from its
        // left edge.
        e.Graphics.FillRectangle(brush, barRect);

        RectangleF barGraphRect = new RectangleF(barRect.Left, barRect.Top, barWidth, barRect.Height);
        e.Graphics.FillRectangle(barBrush, barGraphRect);

      }
      catch (Exception)
      {
      }
    }
    private void DrawScale(PaintEventArgs e)
    {
      try
      {
        // Text ending in F, A, B, C or D switches the labels to letters F, D, C, B, A from left to
        // right; otherwise they are 0 to 4.
        bool isFormattedText = _text.EndsWith("F") || _text.EndsWith("A") || _text.EndsWith("B") || _text.EndsWith("C") || _text.EndsWith("D");
        string numberOfString = isFormattedText ? "F" : "0";
        Size textSize = TextRenderer.MeasureText(numberOfString, _axisFont);
        Brush txtBrush = new SolidBrush(_axisColor);
        RectangleF textRect = new RectangleF(this.Margin.Left, this.Margin.Top, _drawwidth, textSize.Height);
        // Each label is centred on its tick at 0, 1/4, 1/2, 3/4 and the full width; the last label
        // has no +1 pixel offset.
        e.Graphics.DrawString(numberOfString, _axisFont, txtBrush, new PointF(this.Margin.Left - textSize.Width / 2 + 1, textRect.Top + (textRect.Height - textSize.Height) / 2));

        numberOfString = isFormattedText ? "D" : "1";
        textSize = TextRenderer.MeasureText(numberOfString, _axisFont);
        e.Graphics.DrawString(numberOfString, _axisFont, txtBrush, new PointF(this.Margin.Left + _drawwidth / 4 - textSize.Width / 2 + 1, textRect.Top + (textRect.Height - textSize.Height) / 2));

        numberOfString = isFormattedText ? "C" : "2";
        textSize = TextRenderer.MeasureText(numberOfString, _axisFont);
        e.Graphics.DrawString(numberOfString, _axisFont, txtBrush, new PointF(this.Margin.Left + (_drawwidth - textSize.Width) / 2 + 1, textRect.Top + (textRect.Height - textSize.Height) / 2));

        numberOfString = isFormattedText ? "B" : "3";
        textSize = TextRenderer.MeasureText(numberOfString, _axisFont);
        e.Graphics.DrawString(numberOfString, _axisFont, txtBrush, new PointF(this.Margin.Left + _drawwidth * 3.0f / 4 - textSize.Width / 2 + 1, textRect.Top + (textRect.Height - textSize.Height) / 2));

        numberOfString = isFormattedText ? "A" : "4";
        textSize = TextRenderer.MeasureText(numberOfString, _axisFont);
        e.Graphics.DrawString(numberOfString, _axisFont, txtBrush, new PointF(this.Margin.Left + _drawwidth - textSize.Width / 2, textRect.Top + (textRect.Height - textSize.Height) / 2));
      }
      catch (Exception)
      {
      }
    }
    private void DrawAxis(PaintEventArgs e)
    {
      try
      {
        Pen pen = new Pen(_axisColor, 1.0F);
        SolidBrush txtBrush = new SolidBrush(_axisColor);
        string text = _text;
        Size textSize = TextRenderer.MeasureText(text, _axisFont);

        // No collapse for a hidden axis is needed here, because OnPaint calls this only when
        // AxisVisible is set.
        RectangleF textRect = new RectangleF(this.Margin.Left, this.Margin.Top, _drawwidth, textSize.Height);
        RectangleF scaleRect = new RectangleF(this.Margin.Left, textRect.Bottom + 1, _drawwidth, textSize.Height / 2);

        // The baseline runs along the bottom of the scale row, and the five ticks span that row at
        // the same fractions as the labels.
        float bottom = scaleRect.Bottom;

        // lines
        e.Graphics.DrawLine(pen, scaleRect.Left, bottom, scaleRect.Right, bottom); //Base Line

        e.Graphics.DrawLine(pen, this.Margin.Left, scaleRect.Top, this.Margin.Left, scaleRect.Bottom);

        e.Graphics.DrawLine(pen, this.Margin.Left + _drawwidth / 4, scaleRect.Top, this.Margin.Left + _drawwidth / 4, scaleRect.Bottom);

        e.Graphics.DrawLine(pen, this.Margin.Left + _drawwidth / 2, scaleRect.Top, this.Margin.Left + _drawwidth / 2, scaleRect.Bottom);

        e.Graphics.DrawLine(pen, this.Margin.Left + _drawwidth *3.0f/ 4, scaleRect.Top, this.Margin.Left + _drawwidth *3.0f/ 4, scaleRect.Bottom);

        e.Graphics.DrawLine(pen, this.Margin.Left + _drawwidth, scaleRect.Top, this.Margin.Left + _drawwidth, scaleRect.Bottom);
      }
      catch (Exception)
      {
      }
    }
  }
}
