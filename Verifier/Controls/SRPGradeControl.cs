/*
 * Draws a verification result as a coloured circle in the left fifth of the panel, with text lines
 * to its right. The lines are an optional red notice when IsComplete is false, the profile and
 * order-number lines in a 12-point underlined font, and then the content in a 24-point font. The
 * ProfileName and OrderNumber setters add a translated caption and shorten the text to fit before
 * storing it. The paint handler only reads the stored fields. The setters shown do not invalidate
 * the control, so new values appear on the next repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;


namespace Verifier.Controls
{
  /// ----- Control grafico que muestra el semaforo de la operacion ------
  public class SRPGradeControl : System.Windows.Forms.UserControl
  {
    #region ------- Variables de la clase ---------------------
    private System.ComponentModel.IContainer components;
    private Panel panelLight;
    private string _content;
    private string _profileName;
    private string _orderNumber;
    private Verifier.SymbolResult.ResultLights _light;
    /// <summary>
    /// Used both to measure text in the ProfileName and OrderNumber setters and to draw those
    /// lines, so the truncation matches what is painted.
    /// </summary>
    System.Drawing.Font _pfont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
    /// <summary>
    /// When false, the paint handler adds a red bracketed notice above the other lines.
    /// </summary>
    public bool IsComplete = true;    // Esta flag determina si la evaluacion se ha completado o no
    #endregion
      
    /// <summary> 
    /// Limpiar los recursos que se estén utilizando.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de componentes
    /// <summary> 
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido de este método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelLight = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panelLight
      // 
      this.panelLight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelLight.Location = new System.Drawing.Point(0, 0);
      this.panelLight.Name = "panelLight";
      this.panelLight.Size = new System.Drawing.Size(377, 89);
      this.panelLight.TabIndex = 2;
      this.panelLight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLight_Paint);
      // 
      // SRPGradeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Ivory;
      this.Controls.Add(this.panelLight);
      this.Name = "SRPGradeControl";
      this.Size = new System.Drawing.Size(377, 89);
      this.Load += new System.EventHandler(this.SRPGradeControl_Load);
      this.ResumeLayout(false);

    }
    #endregion

    #region ----------- Propiedades del control  -----------------
    public string Content
    {
      get { return _content; }
      set { _content = value; }
    }

    public string ProfileName
    {
      get { return _profileName; }
      set 
      {
        // Null or empty clears the line, and the paint handler skips any line of length zero.
        if (string.IsNullOrEmpty(value))
        {
          _profileName = "";
          return;
        }
        value = value.Replace('\t', ' ');
        // The full captioned text is stored before measuring, so if anything in the try block
        // throws, the catch leaves it untruncated.
        string formattedText = Localizator.Translate("SymbolResult.Text.Profile", "Profile") + ": ";
        _profileName = formattedText + value;
        try
        {
          string text = formattedText + value;
          int Length = System.Windows.Forms.TextRenderer.MeasureText(panelLight.CreateGraphics(), text, _pfont).Width;
          // Room for text is the panel width minus the fifth used by the circle and a 35-pixel
          // margin; for a 377-pixel panel that is 377 - (75 + 35) = 267.
          int Width = this.panelLight.Width - (this.panelLight.Width / 5 + 35);
          string delText;
          // Each pass drops one character from the end and measures the rest with the ellipsis
          // appended; if the text runs out, Substring throws and the untruncated value stays.
          while (Length > Width)
          {
            delText = text.Substring(0, text.Length - 1);
            Length = System.Windows.Forms.TextRenderer.MeasureText(panelLight.CreateGraphics(), delText + "...", _pfont).Width;
            text = delText;
          }
          // A change in length means at least one character was removed, so the ellipsis is
          // appended.
          if (text.Length != _profileName.Length)
            _profileName = text + "...";
        }
        catch { }
      }
    }

    public string OrderNumber
    {
      get { return _orderNumber; }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          _orderNumber = "";
          return;
        }
        
        value = value.Replace('\t', ' ');
        string formattedText = Localizator.Translate("SymbolResult.Text.Ordernumber", "Order Number") + ": ";
        _orderNumber = formattedText + value;
        try
        {
          string text = formattedText + value;
          int Length = System.Windows.Forms.TextRenderer.MeasureText(panelLight.CreateGraphics(), text, _pfont).Width;
          int Width = this.panelLight.Width - (this.panelLight.Width / 5 + 35);
          string delText;
          // Unlike ProfileName, the order number is cut from its start: the caption stays and is
          // followed by an ellipsis.
          string ellipsisPrefix = formattedText + "...";
          while (Length > Width)
          {
            // Keeps the caption and ellipsis and drops the character right after them, so each
            // pass shortens the text by one; the first pass replaces the first four characters of
            // the value with the three dots.
            delText = ellipsisPrefix+text.Substring(ellipsisPrefix.Length + 1, text.Length - 1 - ellipsisPrefix.Length);
            Length = System.Windows.Forms.TextRenderer.MeasureText(panelLight.CreateGraphics(), delText, _pfont).Width;
            text = delText;
          }
          if (text.Length != _orderNumber.Length)
            _orderNumber = text;
        }
        catch { }
      }
    }

    public Verifier.SymbolResult.ResultLights Light
    {
      get { return _light; }
      set { _light = value; }
    }
    #endregion

    #region ---------- Metodos de inicialización  -----------------
    public SRPGradeControl()
    {
      //
      // Necesario para admitir el Diseñador de Windows Forms
      //
      InitializeComponent();
      _content = "";
      _profileName = "";
      _orderNumber = "";
      _light = Verifier.SymbolResult.ResultLights.Good;
    }

    /// <summary>
    /// Fields are assigned before InitializeComponent here and after it in the parameterless
    /// constructor; InitializeComponent does not read them, so the order has no effect.
    /// </summary>
    public SRPGradeControl(string contents, Verifier.SymbolResult.ResultLights lights)
    {
      _content = contents;
      _light = lights;
      _profileName = "";
      _orderNumber = "";
      //
      // Necesario para admitir el Diseñador de Windows Forms
      //
      InitializeComponent();
    }

    private void SRPGradeControl_Load(object sender, EventArgs e)
    {
      this.Reload();
    }

    public void Reload()
    {
    }
    #endregion

    #region ---------- Metodos de dibujado  -----------------
    /// <summary>
    /// Pinta el contenido del control
    /// </summary>
    private void panelLight_Paint(object sender, PaintEventArgs e)
    {
      // Fail and NoDecode both give a red circle with red text, and Warning gives yellow with red
      // text; any other value, including the default Good, gives a green circle with blue text.
      Brush backC = Brushes.Transparent;
      Brush foreC = Brushes.Black;
      // Fuente del contenido
      System.Drawing.Font myFont = new System.Drawing.Font("Arial", (float)24, System.Drawing.FontStyle.Bold);

      // Configuración del semaforo.
      if (_light == Verifier.SymbolResult.ResultLights.Fail||_light==Verifier.SymbolResult.ResultLights.NoDecode)
      {
        backC = Brushes.Red; foreC = Brushes.Red;
      }
      else if (_light == Verifier.SymbolResult.ResultLights.Warning)
      {
        backC = Brushes.Yellow; foreC = Brushes.Red;
      }
      else
      {
        backC = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(46, 214, 45));foreC = Brushes.Blue;
      }

      float diameter = 1.0f;
      // The circle is as tall as the panel less 20 pixels unless the left fifth is narrower, in
      // which case it is the fifth's width less 10; for 377x89, 75.4 > 69, so the diameter is 69,
      // drawn at (3.2, 10) to centre it in the fifth.
      if (panelLight.Size.Width / 5f > (panelLight.Size.Height - 20))
        diameter = panelLight.Size.Height - 20;
      else
        diameter = panelLight.Size.Width / 5f - 10;
      e.Graphics.FillEllipse(backC, (float)(panelLight.Location.X +
      (panelLight.Width / 5f - diameter) / 2), (float)(panelLight.Location.Y +
      (panelLight.Height - diameter) / 2), diameter, diameter);

      // The content is measured in the 24-point font against the width to the right of the circle;
      // when it is too wide it is split onto two lines.
      int Length = System.Windows.Forms.TextRenderer.MeasureText(_content, myFont).Width;
      int Width = this.Width - (this.Width / 5 + 15);

      // Linea donde esta la informacion, despues del semaforo.
      float linenumber = panelLight.Location.Y+5;
      string txt;
      if (!this.IsComplete)
      {
        txt = Localizator.Translate("SymbolResult.Text.EvaluationNotComplete", "Evaluation not complete");
        txt = "<" + txt + ">";
        e.Graphics.DrawString(txt, _pfont, Brushes.Red, (float)(this.Width / 5 + 5), linenumber);
        linenumber += _pfont.Height + 3;
      }

      // Each line drawn moves the next one down by the font height plus 3 pixels.
      if (_profileName.Length > 0)
      {
        e.Graphics.DrawString(_profileName, this._pfont, Brushes.Blue, (float)(this.Width / 5 + 5), linenumber);
        linenumber += _pfont.Height + 3;
      }
      if (_orderNumber.Length > 0)
      {
        e.Graphics.DrawString(_orderNumber, this._pfont, Brushes.Blue, (float)(this.Width / 5 + 5), linenumber);
        linenumber += _pfont.Height + 3;
      }
      if (Length > Width)
      {
        // Split content starts below the lines already drawn, but no higher than 30 pixels above
        // the vertical middle.
        linenumber = Math.Max(linenumber, (float)(this.Height / 2 - 30));
        // The first line runs up to and including the first '/' and the second, 30 pixels lower,
        // holds the rest; with no '/', IndexOf returns -1, so the first line is empty and the
        // whole content goes on the second.
        txt = _content.Substring(0, _content.IndexOf('/') + 1);
        e.Graphics.DrawString(txt, myFont, foreC, (float)(this.Width / 5 + 5), linenumber);
        txt = _content.Substring(_content.IndexOf('/') + 1);
        e.Graphics.DrawString(txt, myFont, foreC, (float)(this.Width / 5 + 5), linenumber + 30);
      }
      else
      {
        // A single content line starts below the earlier lines, but no higher than 10 pixels above
        // the middle.
        linenumber = Math.Max(linenumber, (float)(this.Height / 2 - 10));
        e.Graphics.DrawString(_content, myFont, foreC, (float)(this.Width / 5 + 5), linenumber);
      }
    }
    #endregion
  }
}
