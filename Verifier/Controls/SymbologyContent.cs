/*
 * Shows a barcode's symbology and decoded content as a row of captions and read-only text boxes,
 * with a gold scan-number label at the left in individual mode. The raw content is kept in the
 * content box's Tag, while its Text holds a wrapped copy made by FormatContentText, so Content and
 * the Copy menu read the unwrapped string. ProperHeight measures both texts, caps the height at
 * three or five lines and shows a Show all button when the cap applies. That button toggles
 * between ExpandContents and CloseContents, which resize the children and the control.
 * OnSizeChanged splits the free width 35/65 between the two boxes and reuses the line cap from the
 * last ProperHeight call.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;

using System.Drawing;

namespace Verifier.Controls
{
  /// <summary>
  /// Control que muestra la simbología y el contenido del código de barras.
  /// </summary>
  public class SymbologyContent : System.Windows.Forms.UserControl
  {
    #region ------------- Variables y Propiedades  -------------------
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Variables utilizadas internamente
    /// </summary>
    private Label labelSymbology;
    private Label labelCodeContent;
    private Label labelMulti;
    private ContextMenuStrip menuSymbologyContent;
    private ToolStripMenuItem menuSymbologyContentCopy;
    private TextBox textCodeContent;
    private TextBox textSymbology;
    private Button buttonShow;
    /// <summary>
    /// Number of lines ProperHeight allows before capping; only 5 changes the measurement, and any
    /// other value gives three lines.
    /// </summary>
    private int _displayLines = 3;
    /// <summary>
    /// Single-line height for both text boxes, applied in the constructor and used by ProperHeight
    /// when nothing wraps.
    /// </summary>
    public int _originalLabelSymbologyHeight = 25;
    /// <summary>
    /// Collapsed height restored by CloseContents, and by ExpandContents when nothing wraps;
    /// ProperHeight only ever raises it, to its result plus 5.
    /// </summary>
    private int _baseSymbologyHeight = 25;
    /// <summary>
    /// Pixel height of the capped number of sample lines, recomputed on each ProperHeight read and
    /// used by OnSizeChanged; it stays 25 until ProperHeight first runs.
    /// </summary>
    private int _manyLinesHeight = 25;
    private bool _isIndividual;
    
    /// <summary>
    /// Determina si el escaneo es individual o no
    /// </summary>
    [Category("Value"),
    Browsable(false),
    Description("Is the scan a individual scan?")]
    public bool IsIndividual
    {
      get { return _isIndividual; }
      set
      {
        // Layout runs only on an actual change, so setting the current mode again does nothing.
        if (_isIndividual != value)
        {
          _isIndividual = value;
          if (value)
          {
            // Es modo individual
            labelMulti.Visible = true;
            // Each child is placed at the sum of the widths to its left, so individual mode shifts
            // everything right by labelMulti's width; the content box takes all the width left
            // over.
            labelSymbology.SetBounds((int)labelMulti.Width, (int)labelSymbology.Location.Y, (int)labelSymbology.Width, (int)labelSymbology.Height);
            textSymbology.SetBounds((int)(labelMulti.Width+labelSymbology.Width), (int)textSymbology.Location.Y, (int)textSymbology.Width, (int)textSymbology.Height);
            labelCodeContent.SetBounds((int)(labelMulti.Width + labelSymbology.Width + textSymbology.Width), (int)labelCodeContent.Location.Y, (int)labelCodeContent.Width, (int)labelCodeContent.Height);
            // The button sits 8 pixels into the code-content caption.
            buttonShow.SetBounds((int)(labelCodeContent.Left + 8), (int)buttonShow.Location.Y, (int)buttonShow.Width, (int)buttonShow.Height);
            int offsetXCode = (int)(labelMulti.Width + labelSymbology.Width + textSymbology.Width + labelCodeContent.Width);
            textCodeContent.SetBounds((int)offsetXCode, (int)textCodeContent.Location.Y, 
              (int)(this.Width - offsetXCode), (int)textCodeContent.Height);
          }
          else
          {
            // Es en modo batch
            labelMulti.Visible = false;
            // Batch mode builds the same chain from x=0 without labelMulti.
            labelSymbology.SetBounds(0, (int)labelSymbology.Location.Y, (int)labelSymbology.Width, (int)labelSymbology.Height);
            textSymbology.SetBounds((int)labelSymbology.Width, (int)textSymbology.Location.Y, (int)textSymbology.Width, (int)textSymbology.Height);
            labelCodeContent.SetBounds((int)(labelSymbology.Width + textSymbology.Width), (int)labelCodeContent.Location.Y, (int)labelCodeContent.Width, (int)labelCodeContent.Height);
            buttonShow.SetBounds((int)(labelCodeContent.Left + 8), (int)buttonShow.Location.Y, (int)buttonShow.Width, (int)buttonShow.Height);
            int offsetXCode = (int)(labelSymbology.Width + textSymbology.Width + labelCodeContent.Width);
            textCodeContent.SetBounds((int)offsetXCode, (int)textCodeContent.Location.Y,
              (int)(this.Width - offsetXCode), (int)textCodeContent.Height);

          }
        }
      }
    }

    [Browsable(false),
      Description("Text for the symbology"),
      Category("Value")]
    public string Symbology
    {
      get { return textSymbology.Text; }
      set { textSymbology.Text = value; }
    }

    [Browsable(false),
      Description("Text of the barcode as humanreadable content"),
      Category("Value")]
    public string Content
    {
      get
      {
        // Tag holds the unwrapped content; when it is null or empty, the getter returns the
        // symbology text instead.
        string text = textCodeContent.Tag as string;
        if (string.IsNullOrEmpty(text))
          return textSymbology.Text;
        else
          return (string)(textCodeContent.Tag);
      }
      set
      {
        // Text gets the raw value until FormatContentText wraps it, while Tag keeps the original
        // for the getter, for copying and for later rewrapping.
        textCodeContent.Text = value;
        textCodeContent.Tag = value;
      }
    }

    [Browsable(false),
      Description("Text of the barcode as humanreadable content"),
      Category("Value")]
    public bool isError
    {
      set
      {
        // Write-only; it only chooses red or blue for the content text.
        if (value)
          textCodeContent.ForeColor = Color.Red;
        else
          textCodeContent.ForeColor = Color.Blue;
      }
    }
    
    [Browsable(false),
      Description("Text for Multi Pages"),
      Category("Value")]
    public string ScanNumber
    {
      get { return labelMulti.Text; }
      set { labelMulti.Text = value; }
    }

    [Browsable(false),
      Description("Proper height for this control"),
      Category("Value")]
    public int ProperHeight
    {
      get 
      {
        // Reading this property has side effects: it translates the captions, hides the button,
        // rewraps the content, may grow both text boxes and updates _manyLinesHeight and
        // _baseSymbologyHeight, so each read is a layout step.
        int ph = _originalLabelSymbologyHeight;
        // Configuramos el texto del control
        string text_symbology = Localizator.Translate("SymbolResult.Text.Symbology", "Symbology");
        string text_codecontent = Localizator.Translate("SymbolResult.Text.CodeContentHR", "Code Content (HR)");
        this.menuSymbologyContent.Text = Localizator.Translate("SymbolResult.Text.Copy", "Copy");
        this.buttonShow.Visible = false;

        FormatContentText();
        try
        {
          // Hay que tener en cuenta que no puede superar el ancho de los paneles porque si no se sale del control.
          TextFormatFlags contentFormat = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
          // Unconstrained single-line height of the symbology text, the reference for deciding
          // whether anything wraps.
          Size realSizeOneContent = TextRenderer.MeasureText(this.textSymbology.Text, this.textSymbology.Font);
          Size suggestSizeOneContent = new Size(this.textSymbology.Width, 1024);
          Graphics gir_one_content = this.textSymbology.CreateGraphics();
          // The symbology is measured wrapped to its box width and the content wrapped to its
          // box's client width, both with word breaks as a text box would apply them.
          Size realSizeContent = TextRenderer.MeasureText(gir_one_content, this.textSymbology.Text, this.textSymbology.Font, suggestSizeOneContent, contentFormat);
          Size suggestSizeContent = new Size(this.textCodeContent.ClientSize.Width, Int32.MaxValue);
          Graphics gir = this.textCodeContent.CreateGraphics();
          Size realSizeSMContent = TextRenderer.MeasureText(gir, this.textCodeContent.Text, this.textCodeContent.Font, suggestSizeContent, contentFormat);
          
          // Se calcula el alto de los tres textos mas altos para mostrar.
          string tresLinesText = "TestXXX999\nTestXXX999\nTestXXX999";
          Size releaseSizeText = TextRenderer.MeasureText(gir, "TestXXX999", this.textCodeContent.Font, suggestSizeContent, contentFormat);
          // The height of three sample lines, or five when DisplayLines is 5, becomes the cap.
          if (_displayLines == 5)
            tresLinesText += "\nTestXXX999\nTestXXX999";
          _manyLinesHeight = TextRenderer.MeasureText(gir, tresLinesText, this.textCodeContent.Font, suggestSizeContent, contentFormat).Height;

          int sizeHeight = Math.Max(realSizeSMContent.Height, realSizeContent.Height);
          // When either wrapped text is taller than one line, the height is the taller one capped
          // at the line limit, plus 5, and the button appears if the cap applied; for example,
          // with a 60-pixel cap and 100 pixels needed, ph is 65 and the collapsed height rises to
          // at least 70.
          if (sizeHeight > realSizeOneContent.Height)
          {
            if (sizeHeight > _manyLinesHeight)
            {
              sizeHeight = _manyLinesHeight;
              this.buttonShow.Visible = true;
            }
            ph = sizeHeight + 5;
            // Tenemos que configurar que el alto base sea mayor que el que muestra la operación, por si se expande.
            if (_baseSymbologyHeight < ph+5)
              _baseSymbologyHeight = ph+5;
          }
          else
          {
            // Nothing wraps, so the height is 25 + 5 = 30.
            ph = (int)_originalLabelSymbologyHeight + 5;
          }
        }
        catch { }

        // Pintamos todos.
        if (this.textCodeContent.Height < ph)
        {
          // Text boxes only grow here, and a smaller ph never shrinks them; if measuring throws,
          // ph stays at the single-line height.
          this.textCodeContent.Height = ph;
          this.textSymbology.Height = ph;
        }
        this.labelSymbology.Text = text_symbology;
        this.labelCodeContent.Text = text_codecontent;
        
        return ph;
      }
      
    }

    public int DisplayLines
    {
      set 
      {
        _displayLines = value;
      }
    }
    #endregion


    #region ------------- Inicializar carga de los componentes  -------------------
    public SymbologyContent()
    {
      //
      // Necesario para admitir el Diseñador de Windows Forms
      //
      InitializeComponent();
      // Starts true to match the designer layout, where labelSymbology sits at x=90, right after
      // labelMulti's 90-pixel width.
      _isIndividual = true;

      // Configurar el tamaño de los controles de texto.
      textCodeContent.Height = (int)_originalLabelSymbologyHeight;
      // Both text boxes start at the single-line height instead of the designer's 90.
      textSymbology.Height = (int)_originalLabelSymbologyHeight;
    }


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
      this.components = new System.ComponentModel.Container();
      this.labelSymbology = new System.Windows.Forms.Label();
      this.labelCodeContent = new System.Windows.Forms.Label();
      this.labelMulti = new System.Windows.Forms.Label();
      this.menuSymbologyContent = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuSymbologyContentCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.textCodeContent = new System.Windows.Forms.TextBox();
      this.textSymbology = new System.Windows.Forms.TextBox();
      this.buttonShow = new System.Windows.Forms.Button();
      this.menuSymbologyContent.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelSymbology
      // 
      this.labelSymbology.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSymbology.BackColor = System.Drawing.Color.Silver;
      this.labelSymbology.Location = new System.Drawing.Point(90, 0);
      this.labelSymbology.Margin = new System.Windows.Forms.Padding(0);
      this.labelSymbology.Name = "labelSymbology";
      this.labelSymbology.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.labelSymbology.Size = new System.Drawing.Size(75, 90);
      this.labelSymbology.TabIndex = 1;
      this.labelSymbology.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left)));
      this.labelSymbology.Text = "Symbology";
      this.labelSymbology.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // labelCodeContent
      // 
      this.labelCodeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCodeContent.BackColor = System.Drawing.Color.Silver;
      this.labelCodeContent.Location = new System.Drawing.Point(305, 0);
      this.labelCodeContent.Margin = new System.Windows.Forms.Padding(0);
      this.labelCodeContent.Name = "labelCodeContent";
      this.labelCodeContent.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.labelCodeContent.Size = new System.Drawing.Size(140, 90);
      this.labelCodeContent.TabIndex = 3;
      this.labelCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)));
      this.labelCodeContent.Text = "Code Content (HR)";
      this.labelCodeContent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // labelMulti
      // 
      this.labelMulti.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMulti.BackColor = System.Drawing.Color.Gold;
      this.labelMulti.ForeColor = System.Drawing.Color.Blue;
      this.labelMulti.Location = new System.Drawing.Point(0, 0);
      this.labelMulti.Margin = new System.Windows.Forms.Padding(0);
      this.labelMulti.Name = "labelMulti";
      this.labelMulti.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.labelMulti.Size = new System.Drawing.Size(90, 90);
      this.labelMulti.TabIndex = 0;
      this.labelMulti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)));
      this.labelMulti.Text = "1 / 1";
      this.labelMulti.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // menuSymbologyContent
      // 
      this.menuSymbologyContent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSymbologyContentCopy});
      this.menuSymbologyContent.Name = "menuSymbologyContent";
      this.menuSymbologyContent.Size = new System.Drawing.Size(103, 26);
      // 
      // menuSymbologyContentCopy
      // 
      this.menuSymbologyContentCopy.Name = "menuSymbologyContentCopy";
      this.menuSymbologyContentCopy.Size = new System.Drawing.Size(102, 22);
      this.menuSymbologyContentCopy.Text = "Copy";
      this.menuSymbologyContentCopy.Click += new System.EventHandler(this.menuSymbologyContentCopy_Click);
      // 
      // textCodeContent
      // 
      this.textCodeContent.BackColor = System.Drawing.SystemColors.Window;
      this.textCodeContent.ContextMenuStrip = this.menuSymbologyContent;
      this.textCodeContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textCodeContent.ForeColor = System.Drawing.Color.Blue;
      this.textCodeContent.Location = new System.Drawing.Point(445, 0);
      this.textCodeContent.Margin = new System.Windows.Forms.Padding(0);
      this.textCodeContent.Multiline = true;
      this.textCodeContent.ReadOnly = true;
      this.textCodeContent.Name = "textCodeContent";
      this.textCodeContent.Size = new System.Drawing.Size(247, 90);
      this.textCodeContent.TabIndex = 4;
      this.textCodeContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)));
      this.textCodeContent.Text = "##";
      this.textCodeContent.Click += new System.EventHandler(this.textCodeContent_Click);
      // 
      // textSymbology
      // 
      this.textSymbology.BackColor = System.Drawing.SystemColors.Window;
      this.textSymbology.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textSymbology.ForeColor = System.Drawing.Color.Blue;
      this.textSymbology.Location = new System.Drawing.Point(165, 0);
      this.textSymbology.Margin = new System.Windows.Forms.Padding(0);
      this.textSymbology.Multiline = true;
      this.textSymbology.ReadOnly = true;
      this.textSymbology.Name = "textSymbology";
      this.textSymbology.Size = new System.Drawing.Size(140, 90);
      this.textSymbology.TabIndex = 2;
      this.textSymbology.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)));
      this.textSymbology.Text = "##";
      this.textSymbology.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textSymbology.Click += new System.EventHandler(this.textSymbology_Click);
      // 
      // buttonShow
      // 
      this.buttonShow.Location = new System.Drawing.Point(313, 35);
      this.buttonShow.Name = "buttonShow";
      this.buttonShow.Size = new System.Drawing.Size(124, 23);
      this.buttonShow.TabIndex = 5;
      this.buttonShow.Text = "Show all";
      this.buttonShow.UseVisualStyleBackColor = true;
      this.buttonShow.Visible = false;
      this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
      // 
      // SymbologyContent
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Coral;
      this.Controls.Add(this.labelMulti);
      this.Controls.Add(this.buttonShow);
      this.Controls.Add(this.textCodeContent);
      this.Controls.Add(this.labelSymbology);
      this.Controls.Add(this.textSymbology);
      this.Controls.Add(this.labelCodeContent);
      this.Name = "SymbologyContent";
      this.Size = new System.Drawing.Size(692, 90);
      this.menuSymbologyContent.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
    #endregion

    #region ------------ Mensajes de carga  ------------------
    /// <summary>
    /// Mensaje del evento que salta cuando se ha seleccionado el control
    /// </summary>
    /// <param name="e"></param>
    protected override void OnEnter(EventArgs e)
    {
    }

    /// <summary>
    /// Método que salta cuando se pierde la seleccion del control
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLeave(EventArgs e)
    {
    }
    
    /// <summary>
    /// El control ha sido redimensionado
    /// </summary>
    /// <param name="e"></param>
    protected override void OnSizeChanged(EventArgs e)
    {
      // Ejecutamos el método base
      base.OnSizeChanged(e);
      // Free width is the control width minus the caption widths, counting labelMulti only when it
      // is visible; for example, 692 - (90 + 75 + 140) = 387, which gives the symbology box 135
      // and the content box 251 with integer division.
      int total_width = 0;
      if (this.labelMulti.Visible) 
      {
        total_width = this.Size.Width - (this.labelMulti.Width + this.labelSymbology.Width + this.labelCodeContent.Width);
      }
      else
      {
        // No existe este control
        total_width = this.Size.Width - (this.labelSymbology.Width + this.labelCodeContent.Width);
      }
      // Ajustar el ancho y alto de los controles de texto
      this.textSymbology.Size = new System.Drawing.Size(total_width * 35 / 100, textSymbology.Height);
      // textSymbology keeps the x position set by IsIndividual, and the caption and content box
      // are chained after its new width.
      this.labelCodeContent.Location = new System.Drawing.Point(textSymbology.Location.X + textSymbology.Width, 0);
      buttonShow.SetBounds((int)(labelCodeContent.Left + 8), (int)buttonShow.Location.Y, (int)buttonShow.Width, (int)buttonShow.Height);
      this.textCodeContent.Location = new System.Drawing.Point(labelCodeContent.Location.X + labelCodeContent.Width, 0);
      this.textCodeContent.Size = new System.Drawing.Size(total_width * 65 / 100, this.textCodeContent.Height);
      // Configuramos el texto de los simbolos y mostrar o no el botón de show all
      FormatContentText();
      // Hay que tener en cuenta que no puede superar el ancho de los paneles porque sino se sale del control.
      try
      {
        // The content has just been rewrapped for the new width; its height is compared with the
        // last computed line cap to show or hide the button.
        TextFormatFlags contentFormat = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
        Size suggestSizeContent = new Size(this.textCodeContent.ClientSize.Width, Int32.MaxValue);
        Size realSizeSMContent = TextRenderer.MeasureText(this.textCodeContent.CreateGraphics(), this.textCodeContent.Text, this.textCodeContent.Font, suggestSizeContent, contentFormat);
        // Mostramos o no el boton de mostrar todo
        if (realSizeSMContent.Height > _manyLinesHeight)
          this.buttonShow.Visible = true;
        else
          this.buttonShow.Visible = false;
      }
      catch { }
    }
    #endregion

    #region --------------- Métodos de eventos -----------------
    /// <summary>
    /// Copia texto al portapapeles mediante el menú
    /// </summary>
    private void menuSymbologyContentCopy_Click(object sender, EventArgs e)
    {
      // Copies the unwrapped Tag rather than the wrapped text shown; with no content, nothing is
      // copied or selected.
      string text = textCodeContent.Tag as string;
      if (!string.IsNullOrEmpty(text))
      {
        Clipboard.SetText(text, TextDataFormat.Text);
        textCodeContent.SelectAll();
      }
    }

    private void textSymbology_Click(object sender, EventArgs e)
    {
    }

    private void textCodeContent_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Expande el tamaño para mostrar todo el texto del código de barras
    /// cambiando el texto del boton.
    /// </summary>
    private void buttonShow_Click(object sender, EventArgs e)
    {
      // The toggle state is the button caption itself: the control expands only when the caption
      // equals the translated Show All text, and any other caption collapses it and resets the
      // caption to that text.
      string showAllText = Localizator.Translate("SymbolResult.Text.ShowAll", "Show All");
      string closeText = Localizator.Translate("Global.buttonClose", "Close");
      if (this.buttonShow.Text.CompareTo(showAllText) == 0)
      {
        ExpandContents();
        this.buttonShow.Text = closeText;
      }
      else
      {
        CloseContents();
        this.buttonShow.Text = showAllText;
      }
    }

    /// <summary>
    /// Expande el tamaño del control
    /// </summary>
    private void ExpandContents()
    {
      // Hay que tener en cuenta que no puede superar el ancho de los paneles porque si no se sale del control.
      TextFormatFlags contentFormat = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;

      // Configuramos el texto de los simbolos y mostrar o no el botón de show all
      FormatContentText();

      // Takes the same measurements as ProperHeight but applies no line cap, so the whole content
      // fits.
      Size realSizeOneContent = TextRenderer.MeasureText(this.textSymbology.Text, this.textSymbology.Font);
      Size suggestSizeOneContent = new Size(this.textSymbology.Width, 1024);
      Graphics gir_one_content = this.textSymbology.CreateGraphics();
      Size realSizeContent = TextRenderer.MeasureText(gir_one_content, this.textSymbology.Text, this.textSymbology.Font, suggestSizeOneContent, contentFormat);
      Size suggestSizeContent = new Size(this.textCodeContent.ClientSize.Width, Int32.MaxValue);
      Graphics gir = this.textCodeContent.CreateGraphics();
      Size realSizeSMContent = TextRenderer.MeasureText(gir, this.textCodeContent.Text, this.textCodeContent.Font, suggestSizeContent, contentFormat);

      int sizeHeight = Math.Max(realSizeSMContent.Height, realSizeContent.Height);
      if (sizeHeight > realSizeOneContent.Height)
      {
        // Ten pixels of padding are added, and all five children grow together only if the content
        // box is currently shorter.
        sizeHeight += 10;
        if (this.textCodeContent.Height < sizeHeight)
        {
          this.textSymbology.Height = sizeHeight;
          this.labelSymbology.Height = sizeHeight;
          this.labelCodeContent.Height = sizeHeight;
          this.labelMulti.Height = sizeHeight;
          this.textCodeContent.Height = sizeHeight;
        }
      }
      else
      {
        // When nothing wraps, every child returns to the collapsed height.
        this.labelSymbology.Height = _baseSymbologyHeight;
        this.textSymbology.Height = _baseSymbologyHeight;
        this.labelCodeContent.Height = _baseSymbologyHeight;
        this.textCodeContent.Height = _baseSymbologyHeight;
        this.labelMulti.Height = _baseSymbologyHeight;
      }
      // Tener en cuenta que al mostrarlos se añade la parte inferior a la que faltaba por añadir.
      this.Height = this.textCodeContent.Height;
      // The Graphics objects from CreateGraphics are released once measuring is done.
      gir.Dispose();
      gir_one_content.Dispose();
    }
    
    /// <summary>
    /// Cierra el tamaño del control con los textos grande
    /// </summary>
    private void CloseContents()
    {
      // Cerrar el tamaño del control
      this.Height = _baseSymbologyHeight;
      // The control and every child, labelMulti included, go back to the collapsed height, which
      // ProperHeight may have raised.
      this.labelSymbology.Height = _baseSymbologyHeight;
      this.textSymbology.Height = _baseSymbologyHeight;
      this.labelCodeContent.Height = _baseSymbologyHeight;
      this.textCodeContent.Height = _baseSymbologyHeight;
      this.labelMulti.Height = _baseSymbologyHeight;
    }
    
    /// <summary>
    /// Actualiza el idioma de los mensajes del control
    /// </summary>
    public void Relaod()
    {
      // Refreshes the captions of the copy item and the button, and collapses an expanded control
      // so that the button caption and the height stay in step.
      this.menuSymbologyContentCopy.Text = Localizator.Translate("TransWin32Form.menuMain.menuEdit.menuEditCopy", "Copy");
      this.buttonShow.Text=Localizator.Translate("SymbolResult.Text.ShowAll", "Show All");
      if (this.Height > _baseSymbologyHeight)
        CloseContents();
    }
    #endregion

    #region -------------- Metodos privados -------------------
    /// <summary>
    /// Este metodo se encarga de dar el formato correcto al contenido del código de barras
    /// </summary>
    private void FormatContentText()
    {
      // El contenido original está guardado en Tag
      string text = textCodeContent.Tag as string;
      // With no content in Tag, the box keeps its current text, such as the initial text set by
      // the designer.
      if (!string.IsNullOrEmpty(text))
      {
        // Wraps the raw Tag text to the content box's client width less 5 pixels, using the box's
        // font.
        text = SymbolResult.Functions.PrintStringWithManyRows(text, textCodeContent.ClientSize.Width - 5, textCodeContent.Font, true, "");
        // When the result is shorter than two characters, Substring throws and the unstripped text
        // is shown.
        try
        { 
          text = text.Substring(0, text.Length - 2);    // Avoid the last newline
        }
        catch { }
        this.textCodeContent.Text = text;
      }
    }
    #endregion
  }
} // fin namespace
