/*
 * Draws a bar chart of per-symbol deviations from a ScanResult on a Gigasoft ProEssentials chart
 * control, in a WinForms user control. The caller sets ScanResult and DeviationType, then calls
 * Reload, which runs the same handler as the Load event. That handler works in four steps. It
 * indexes which TraditionalDetail rows belong to each type letter. It sizes and resets the chart
 * through SetHistogramYAxis and ProEssential_init. It draws one vertical line annotation per valid
 * cell, coloured by that cell's error flag. It then adds symbol labels, a zero line and tolerance
 * lines. getFullImage renders the current chart to an Image, optionally with other colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;
using Ixberel.VrfDataServerClient;

namespace Verifier.Controls
{
    /// <summary>
    /// Every drawn bar, label and reference line is an annotation on the one chart; the data points
    /// themselves are all set to NoData so only the annotations show.
    /// </summary>
    public class Histogramm : UserControl
    {
        /// <summary>
        /// Marker for "no value": GetDeviation returns it when a cell is empty or unparsable, and
        /// ProEssential_init sets it as the chart's null-data value.
        /// </summary>
        private const float NoData = -999.0f;
        /// <summary>
        /// Annotation type codes written into Graph.Type: BeginLine/BeginToleranceLine start a line
        /// segment, EndLine closes it in the next slot, and Text marks a label.
        /// </summary>
        private const int AnnotationBeginLine = 38;
        private const int AnnotationBeginToleranceLine = 41;
        private const int AnnotationEndLine = 45;
        private const int AnnotationText = 15;

        /// <summary>
        /// Designer container; Dispose only disposes the chart when this is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The chart control; it is null if InitializeComponent failed before creating it or after
        /// Dispose.
        /// </summary>
        private Gigasoft.ProEssentials.Pego Pego1;

        /// <summary>
        /// Source of all values; nothing is drawn while it or its TraditionalDetail is null.
        /// </summary>
        private ScanResult _scanResult;
        private float _yScale = 500.0f;
        /// <summary>
        /// Type letter that selects which TraditionalDetail rows are charted and which title text
        /// ReloadLanguage uses; the empty default draws nothing.
        /// </summary>
        private string _deviationType = "";
        /// <summary>
        /// Row indices in TraditionalDetail whose first column equals the type letter. The arrays
        /// start with 20 slots and IndexOfDeviationType enlarges them when more rows match.
        /// </summary>
        private int[] _indexofBs = new int[20];
        /// <summary>
        /// Same role as _indexofBs for the letters S, E, P, R, T, G and V respectively.
        /// </summary>
        private int[] _indexofSs = new int[20];
        private int[] _indexofEs = new int[20];
        private int[] _indexofPs = new int[20];
        private int[] _indexofRs = new int[20];
        private int[] _indexofTs = new int[20];
        private int[] _indexofGs = new int[20];
        private int[] _indexofVs = new int[20];

        // Habe den index nicht finden können. Duplikat um das Problem zu umgehen...
        private int _Bcount;
        private int _Scount;
        private int _Ecount;
        private int _Pcount;
        private int _Rcount;
        private int _Tcount;
        private int _Gcount;
        private int _Vcount;

        /// <summary>
        /// Setting the value does not redraw; call Reload afterwards so the chart and the index
        /// arrays follow the new result.
        /// </summary>
        public ScanResult ScanResult
        {
            get { return _scanResult; }
            set {                
                _scanResult = value;
            }

        }

        /// <summary>
        /// Also does not redraw by itself; Reload rebuilds bars and titles for the new type,
        /// ReloadLanguage only updates the titles.
        /// </summary>
        public string DeviationType
        {
            get { return _deviationType; }
            set { _deviationType = value; }
        }

        /// <summary>
        /// If the charting library cannot be loaded, the exception is caught and a localized error
        /// box is shown; the control then exists without a usable chart.
        /// </summary>
        public Histogramm()
        {
            // Try to initialize the gigasoft.pego because it is usally not available in the trial installation.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                string message = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.ChartingDLLError", "Charting tool dll Error. Please check of installation.", "\n" + ex.Message);
                FlexibleMessagingBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The chart is disposed and set to null only inside the components check, so later null
        /// checks on Pego1 skip drawing after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                    //! Coplete unload and free of the graph control and resources.
                    if (Pego1  != null)
                    {
                        Pego1.Dispose();
                        Pego1 = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Pego1 = new Gigasoft.ProEssentials.Pego();
            this.SuspendLayout();
            // 
            // Pego1
            // 
            this.Pego1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pego1.Location = new System.Drawing.Point(0, 0);
            this.Pego1.Name = "Pego1";
            this.Pego1.Size = new System.Drawing.Size(251, 112);
            this.Pego1.TabIndex = 0;
            this.Pego1.Text = "pego1";
            // 
            // Histogramm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Pego1);
            this.Name = "Histogramm";
            this.Size = new System.Drawing.Size(251, 112);
            this.Load += new System.EventHandler(this.Histogramm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs the Load handler directly; that handler ignores its EventArgs, so passing null is
        /// harmless.
        /// </summary>
        public void Reload()
        {
            Histogramm_Load(this, null);
        }

        /// <summary>
        /// Builds the axis labels and main title from the type letter and the translated word
        /// "Deviation", then forces a redraw. The default English text is passed by ref so
        /// Translate can replace it.
        /// </summary>
        public void ReloadLanguage()
        {
            string s1 = "";
            if (_deviationType == "B")
            {
                Localizator.Translate("SymbolResult.Text.Bar", ref s1);
            }
            else if (_deviationType == "S")
            {
                Localizator.Translate("SymbolResult.Text.Space", ref s1);
            }
            else if (_deviationType == "E")
            {
                Localizator.Translate("SymbolResult.Text.EValue", ref s1);
            }
            else if (_deviationType == "P")
            {
                // For "P", and for any letter not listed, s1 stays empty and the labels use only
                // the "Deviation" text.
                s1 = String.Empty;
            }
            string s2 = "Deviation";
            Localizator.Translate("GigaSoft.Pego.Histogram.Deviation", ref s2);

            // The Y axis label is only changed when a ScanResult is present; the titles below are
            // always set.
            if (_scanResult != null)
            {
                if (s1 != string.Empty)
                {
                    Pego1.PeString.YAxisLabel = s1 + " " + s2;
                }
                else
                {
                    Pego1.PeString.YAxisLabel = s2;
                }
            }

            string unit = "";
            // The unit comes from the Bar node; without one the title ends with an empty unit,
            // e.g. "Bar Deviation " plus nothing.
            if (_scanResult != null && _scanResult.Bar != null)
            {
                unit = "[" + _scanResult.Bar.UnitString + "]";
            }
            // Example: s1 "Bar", s2 "Deviation", unit "[x]" gives "Bar Deviation [x]"; with s1
            // empty the title starts with a space.
            Pego1.PeString.MainTitle = s1 + " " + s2 + " " + unit;

            s2 = "Histogram";
            Localizator.Translate("GigaSoft.Pego.Histogram.Histogram", ref s2);
            Pego1.PeString.XAxisLabel = s2;

            // Title changes only appear after the image is rebuilt and the control refreshed.
            Pego1.PeFunction.ReinitializeResetImage();
            Pego1.Refresh();
        }

         /// <summary>
         /// Rebuilds the whole chart for the current ScanResult and DeviationType; Reload calls it
         /// as well as the Load event.
         /// </summary>
         private void Histogramm_Load(object sender, EventArgs e)
        {
            // All eight index lists are refreshed on every load so they match the current
            // TraditionalDetail; when ScanResult is null the counts keep their previous values,
            // but nothing is drawn below.
            IndexOfDeviationType(ref _indexofBs, "B");
            IndexOfDeviationType(ref _indexofSs, "S");
            IndexOfDeviationType(ref _indexofEs, "E");
            IndexOfDeviationType(ref _indexofPs, "P");
            IndexOfDeviationType(ref _indexofRs, "R");
            IndexOfDeviationType(ref _indexofTs, "T");
            IndexOfDeviationType(ref _indexofGs, "G");
            IndexOfDeviationType(ref _indexofVs, "V");

            // Any exception while building the chart is caught at the end of this block and shown
            // in a message box.
            if (_scanResult != null && _scanResult.TraditionalDetail != null)
            {
                try
                {
                    int rowCount = 0;
                    int columCount = 0;
                    // SetHistogramYAxis supplies the bar count per symbol (columCount) and the
                    // number of TraditionalDetail columns (rowCount, where index 0 is the
                    // type-letter column), and also clears the chart; it returns true only for
                    // "B", so only that branch runs in practice.
                    if (SetHistogramYAxis(_deviationType, out columCount, out rowCount))
                    {
                        int value = 0;

                        // Each symbol column j (from 1, skipping the letter column) gets one bar
                        // per matching B row i, laid out symbol by symbol along X.
                        if (_deviationType == "B")
                        {
                            // Traversiere alle Messzeilen
                            for (int j = 1; j < rowCount; j++)
                            {
                                //Zeit Werte in Diagramm einzutragen.
                                for (int i = 0; i < columCount; i++)
                                {
                                    bool isError = false;
                                    float value1 = NoData;

                                    if (i < _indexofBs.Length)
                                    {
                                        // _indexofBs[i] maps the i-th B bar to its
                                        // TraditionalDetail row; the guard keeps i inside the
                                        // array.
                                        value1 = GetDeviation(j, _indexofBs[i], out isError);
                                    }

                                    // Empty or unparsable cells produce NoData and get no bar,
                                    // leaving a gap at that position.
                                    if (value1 != NoData)
                                    {
                                        // Bar position in the flat layout. Example: columCount 3,
                                        // symbol j = 2, bar i = 1 gives value (2-1)*3+1 = 4.
                                        value = (j - 1) * columCount + i;

                                        Color lineColor;
                                        if (isError)
                                        {
                                            lineColor = System.Drawing.Color.Red;
                                        }
                                        else
                                        {
                                            lineColor = System.Drawing.Color.Blue;
                                        }

                                        // Each bar uses two annotation slots, 2*value and
                                        // 2*value+1: a line start at Y 0 and a line end at the
                                        // deviation. For value 4 these are slots 8 and 9 at X 5,
                                        // since the B branch shifts X by one.
                                        Pego1.PeAnnotation.Graph.X[(2 * value)] = value + 1;
                                        Pego1.PeAnnotation.Graph.Y[(2 * value)] = 0;
                                        Pego1.PeAnnotation.Graph.Type[(2 * value)] = AnnotationBeginLine;
                                        Pego1.PeAnnotation.Graph.Color[(2 * value)] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[(2 * value)] = "";

                                        // The end point shares the X of the start, so the segment
                                        // is vertical and its height is the deviation, red if the
                                        // cell carried an error count above zero and blue
                                        // otherwise.
                                        Pego1.PeAnnotation.Graph.X[(2 * value + 1)] = value + 1;
                                        Pego1.PeAnnotation.Graph.Y[(2 * value + 1)] = value1;
                                        Pego1.PeAnnotation.Graph.Type[(2 * value + 1)] = AnnotationEndLine;
                                        Pego1.PeAnnotation.Graph.Color[(2 * value + 1)] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[(2 * value + 1)] = "";
                                    }
                                }
                            }
                        }
                        else if (_deviationType == "S")
                        {
                            // Traversiere alle Messzeilen
                            for (int j = 1; j < rowCount; j++)
                            {
                                for (int i = 0; i < columCount; i++)
                                {
                                    bool isError = false;
                                    float value1 = NoData;

                                    if (i < _indexofSs.Length)
                                    {
                                        value1 = GetDeviation(j, _indexofSs[i], out isError);
                                    }

                                    if (value1 != NoData)
                                    {
                                        value = (j - 1) * columCount + i;  //-1 => Menschlich -> ähh Computertechnisch günstigste (artig) dar zu stellen.
                                        Color lineColor;
                                        if (isError)
                                        {
                                            lineColor = Color.Red;
                                        }
                                        else
                                        {
                                            lineColor = Color.Blue;
                                        }

                                        // The S and E branches follow the B layout but place the
                                        // bar at X = value without the +1 shift.
                                        Pego1.PeAnnotation.Graph.X[2 * value] = value;
                                        Pego1.PeAnnotation.Graph.Y[2 * value] = 0;
                                        Pego1.PeAnnotation.Graph.Type[2 * value] = AnnotationBeginLine;
                                        Pego1.PeAnnotation.Graph.Color[2 * value] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[2 * value] = "";

                                        Pego1.PeAnnotation.Graph.X[2 * value + 1] = value;
                                        Pego1.PeAnnotation.Graph.Y[2 * value + 1] = value1;
                                        Pego1.PeAnnotation.Graph.Type[2 * value + 1] = AnnotationEndLine;
                                        Pego1.PeAnnotation.Graph.Color[2 * value + 1] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[2 * value + 1] = "";
                                    }
                                }
                            }
                        }
                        else if (_deviationType == "E")
                        {
                            // Traversiere alle Messzeilen
                            for (int j = 1; j < rowCount; j++)
                            {
                                //Zeit Werte in Diagramm einzutragen.
                                for (int i = 0; i < columCount; i++)
                                {
                                    bool isError = false;
                                    float value1 = NoData;

                                    if (i < _indexofEs.Length)
                                    {
                                        value1 = GetDeviation(j, _indexofEs[i], out isError);
                                    }

                                    if (value1 != NoData)
                                    {
                                        value = (j - 1) * columCount + i;

                                        Color lineColor;
                                        if (isError)
                                        {
                                            lineColor = Color.Red;
                                        }
                                        else
                                        {
                                            lineColor = Color.Blue;
                                        }

                                        Pego1.PeAnnotation.Graph.X[(2 * value)] = value;
                                        Pego1.PeAnnotation.Graph.Y[(2 * value)] = 0;
                                        Pego1.PeAnnotation.Graph.Type[(2 * value)] = AnnotationBeginLine;
                                        Pego1.PeAnnotation.Graph.Color[(2 * value)] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[(2 * value)] = "";

                                        Pego1.PeAnnotation.Graph.X[(2 * value + 1)] = value;
                                        Pego1.PeAnnotation.Graph.Y[(2 * value + 1)] = value1;
                                        Pego1.PeAnnotation.Graph.Type[(2 * value + 1)] = AnnotationEndLine;
                                        Pego1.PeAnnotation.Graph.Color[(2 * value + 1)] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[(2 * value + 1)] = "";
                                    }
                                }
                            }
                        }
                        else if (_deviationType != "P")
                        {
                            for (int j = 1; j < rowCount; j++)
                            {
                                for (int i = 1; i < columCount; i++)
                                {
                                    string[] tmpString = _scanResult.TraditionalDetail[i, j].Split(';');
                                    if (tmpString[0] != "")
                                    {
                                        int sollDifference = int.Parse(tmpString[0]);

                                        int fehler = 0;
                                        if(tmpString.Length>1)
                                            fehler = int.Parse(tmpString[1]);

                                        value = (j - 1) * (columCount - 1) + (i - 1);

                                        Color lineColor;
                                        if (fehler > 0)
                                        {
                                            lineColor = System.Drawing.Color.Red;
                                        }
                                        else
                                        {
                                            lineColor = System.Drawing.Color.Blue;
                                        }

                                        // Start Linie
                                        Pego1.PeAnnotation.Graph.X[(2 * value)] = value;
                                        Pego1.PeAnnotation.Graph.Y[(2 * value)] = 0;
                                        Pego1.PeAnnotation.Graph.Type[(2 * value)] = AnnotationBeginLine;
                                        Pego1.PeAnnotation.Graph.Color[(2 * value)] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[(2 * value)] = "";

                                        Pego1.PeAnnotation.Graph.X[(2 * value + 1)] = Pego1.PeData.X.GetLength(0);
                                        Pego1.PeAnnotation.Graph.Y[(2 * value + 1)] = sollDifference;
                                        Pego1.PeAnnotation.Graph.Type[(2 * value + 1)] = AnnotationEndLine;
                                        Pego1.PeAnnotation.Graph.Color[(2 * value + 1)] = lineColor;
                                        Pego1.PeAnnotation.Graph.Text[(2 * value + 1)] = "";
                                    }
                                }
                            }
                        }

                        // Die Textausgabe der Testempfänger-Position.
                        int ingex = Pego1.PeAnnotation.Graph.X.Length();
                        // Points equals columCount*(rowCount-1), so spreat is the bar count per
                        // symbol. Example: 3 bars per symbol gives spreat 3, and the label for
                        // symbol 1 sits at X (1-0.5)*3 = 1.5, the middle of its group.
                        float spreat = (float)Pego1.PeData.Points / (float)(rowCount - 1);
                        for (int i = 1; i < rowCount; i++)
                        {
                            // Row 0 of each symbol column holds its descriptive text; only the
                            // part before the first tab is shown as the label.
                            string[] tmpString = _scanResult.TraditionalDetail[0, i].Split('\t');
                            string message = tmpString[0];

                            // Labels are appended after the last used annotation slot (ingex from
                            // Length) and placed halfway between zero and the manual Y minimum.
                            DrawContent(ingex + i - 1, (float)(i - 0.5) * spreat, (float)(Pego1.PeGrid.Configure.ManualMinY * 0.5), Color.Black, message);
                        }

                        // Zeichne eine Null Linie
                        if (Pego1 != null)
                        {
                            // The zero line takes the next two free slots after the labels and
                            // spans the whole X range from 0 to Points.
                            ingex = Pego1.PeAnnotation.Graph.X.Length();

                            Pego1.PeAnnotation.Graph.X[ingex] =0;
                            Pego1.PeAnnotation.Graph.Y[ingex] = 0;
                            Pego1.PeAnnotation.Graph.Type[ingex] = AnnotationBeginLine;
                            Pego1.PeAnnotation.Graph.Color[ingex] = System.Drawing.Color.Black;
                            Pego1.PeAnnotation.Graph.Text[ingex] = "";

                            Pego1.PeAnnotation.Graph.X[ingex + 1] = Pego1.PeData.Points;
                            Pego1.PeAnnotation.Graph.Y[ingex + 1] = 0;
                            Pego1.PeAnnotation.Graph.Type[ingex + 1] = AnnotationEndLine;
                            Pego1.PeAnnotation.Graph.Color[ingex + 1] = System.Drawing.Color.Black;
                            Pego1.PeAnnotation.Graph.Text[ingex + 1] = "";
                        }

                        // Wenn Min/Max vorhanden dann die Tolleranzen zeichen
                        try
                        {
                            // Tolerance lines are only drawn when the Bar node has a min or max
                            // string; each is a green horizontal line over the full width, and any
                            // exception here is swallowed so the chart still shows.
                            if (_scanResult.Bar != null && _scanResult.Bar.MinString != null)
                            {
                                ingex = Pego1.PeAnnotation.Graph.X.Length();
                                // Length is re-read before each line so the min and max lines
                                // never overwrite earlier annotations.
                                float yValue = _scanResult.Bar.MinTolerance;
                                Pego1.PeAnnotation.Graph.X[ingex] = 0;
                                Pego1.PeAnnotation.Graph.Y[ingex] = yValue;
                                Pego1.PeAnnotation.Graph.Type[ingex] = AnnotationBeginToleranceLine;
                                Pego1.PeAnnotation.Graph.Color[ingex] = System.Drawing.Color.Green;
                                Pego1.PeAnnotation.Graph.Text[ingex] = "";

                                ingex++;
                                Pego1.PeAnnotation.Graph.X[ingex] = Pego1.PeData.Points;
                                Pego1.PeAnnotation.Graph.Y[ingex] = yValue;
                                Pego1.PeAnnotation.Graph.Type[ingex] = AnnotationEndLine;
                                Pego1.PeAnnotation.Graph.Color[ingex] = System.Drawing.Color.Green;
                                Pego1.PeAnnotation.Graph.Text[ingex] = "";
                            }

                            if (_scanResult.Bar != null && _scanResult.Bar.MaxString != null)
                            {
                                ingex = Pego1.PeAnnotation.Graph.X.Length();
                                float yValue = _scanResult.Bar.MaxTolerance;
                                Pego1.PeAnnotation.Graph.X[ingex] = 0;
                                Pego1.PeAnnotation.Graph.Y[ingex] = yValue;
                                Pego1.PeAnnotation.Graph.Type[ingex] = AnnotationBeginToleranceLine;
                                Pego1.PeAnnotation.Graph.Color[ingex] = System.Drawing.Color.Green;
                                Pego1.PeAnnotation.Graph.Text[ingex] = "";

                                ingex++;
                                Pego1.PeAnnotation.Graph.X[ingex] = Pego1.PeData.Points;
                                Pego1.PeAnnotation.Graph.Y[ingex] = yValue;
                                Pego1.PeAnnotation.Graph.Type[ingex] = AnnotationEndLine;
                                Pego1.PeAnnotation.Graph.Color[ingex] = System.Drawing.Color.Green;
                                Pego1.PeAnnotation.Graph.Text[ingex] = "";
                            }
                        }
                        catch { }            
                        
                        // X axis values are switched on only after the annotations are complete,
                        // just before the final redraw.
                        Pego1.PeGrid.Option.ShowXAxis = Gigasoft.ProEssentials.Enums.ShowAxis.AxisShowValues;

                        // The chart only shows the new annotations after the image is reset and
                        // the control refreshed.
                        Pego1.PeFunction.ReinitializeResetImage();
                        Pego1.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    FlexibleMessagingBox.Show("Initialize histogram error\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Applies the fixed chart appearance, menu options and annotation settings;
        /// SetHistogramYAxis calls it after setting point count and Y range, and it also refreshes
        /// the titles through ReloadLanguage.
        /// </summary>
        private void ProEssential_init()
        {
            // Zooming in both directions is enabled while the focal rectangle is disabled.
            Pego1.PeConfigure.PrepareImages = true;
            Pego1.PeUserInterface.Allow.FocalRect = false;

            // Modify various PEGO Object properties and then plot the data
            Pego1.PePlot.Method = Gigasoft.ProEssentials.Enums.GraphPlottingMethod.Point;
            Pego1.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.None;
            Pego1.PePlot.Allow.Ribbon = true;
            Pego1.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.HorzAndVert;
            Pego1.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.Transparent;
            Pego1.PeString.MainTitle = "";
            Pego1.PeString.SubTitle = "";

            ReloadLanguage();

            // Ties the chart's null-data value to NoData, the same marker SetHistogramYAxis writes
            // into every Y point.
            Pego1.PeData.NullDataValue = (double)NoData;
            Pego1.PeColor.SubsetColors[0] = Color.Blue;

            Pego1.PeLegend.SimplePoint = true;
            Pego1.PeLegend.SimpleLine = true;
            Pego1.PeLegend.Style = Gigasoft.ProEssentials.Enums.LegendStyle.OneLine;

            Pego1.PePlot.Allow.StackedData = true;
            Pego1.PeFont.Fixed = true;
            Pego1.PeColor.BitmapGradientMode = true;
            Pego1.PeColor.QuickStyle =
                Gigasoft.ProEssentials.Enums.QuickStyle.MediumNoBorder;
            Pego1.PeFont.MainTitle.Bold = true;
            Pego1.PeFont.SubTitle.Bold = true;
            Pego1.PeFont.Label.Bold = true;
            Pego1.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Medium;
            Pego1.PeLegend.SubsetsToLegend[0] = -1;
            Pego1.PeLegend.SubsetsToLegend[1] = -1;

            // Annotations must be shown, since every bar, label and line in this chart is an
            // annotation.
            Pego1.PeAnnotation.Show = true;
            Pego1.PeFont.GraphAnnotationTextSize = 100;
            //Triggers a hot spot for annotation under the mouse right click
            Pego1.PeUserInterface.Menu.AnnotationControl = true;

            // UI Setting des Rechtsklickenmenu
            Pego1.BackColor = System.Drawing.Color.White;
            Pego1.PeColor.GraphBackground = System.Drawing.Color.White;
            Pego1.ForeColor = System.Drawing.Color.Black;
            Pego1.PeColor.GraphForeground = System.Drawing.Color.Black;
            Pego1.PeUserInterface.Menu.ViewingStyle = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.BorderType = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.ShowLegend = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.DataPrecision = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.DataShadow = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.PlotMethod = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.CustomizeDialog = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.Help = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            // Aktiviert den Eintrag Anmarkung im Rechtsklickemnu.
            Pego1.PeUserInterface.Menu.ShowAnnotations = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.MarkDataPoints = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.GraphPlusTable = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.TableWhat = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.ShowTableAnnotations = Gigasoft.ProEssentials.Enums.MenuControl.Show;
            Pego1.PeUserInterface.Menu.LegendLocation = Gigasoft.ProEssentials.Enums.MenuControl.Show;            
            Pego1.PeUserInterface.Menu.ForceVerticalPoints = Gigasoft.ProEssentials.Enums.MenuControl.Show;

            Pego1.PeFunction.ReinitializeResetImage();
            Pego1.Refresh();
        }

        /// <summary>
        /// Scans the first column of every TraditionalDetail row for the given letter, stores the
        /// matching row numbers in order and records their number in the letter's count field.
        /// Example: rows 2, 5 and 7 equal "B" gives indexes[0..2] = 2, 5, 7 and _Bcount 3.
        /// </summary>
        private void IndexOfDeviationType(ref int[] indexes, string deviationtype)
        {
            // Deviation index haben - Damit die Array nicht immer traversiert werden muss.

            int count = 0;
            // With no ScanResult or no TraditionalDetail the array and the counts are left
            // unchanged.
            if (_scanResult != null && _scanResult.TraditionalDetail != null)
            {
                // Dimension 0 is the row of a deviation type; dimension 1 is the symbol column,
                // with column 0 holding the type letter.
                int rowCount = _scanResult.TraditionalDetail.GetLength(0);
                for (int i = 0; i < rowCount; i++)
                {
                    if (_scanResult.TraditionalDetail[i, 0].CompareTo(deviationtype) == 0)
                    {
                        // Doubles the array when full (20, 40, 80 ...) so any number of matches
                        // fits; the ref parameter makes the resized array replace the caller's
                        // field.
                        if (count >= indexes.Length)
                        {
                            Array.Resize(ref indexes, indexes.Length * 2);
                        }
                        indexes[count] = i;
                        count++;
                    }
                }

                // Only the count field is reset per call; entries past count from an earlier
                // result may remain in the array but are not read because loops stop at the count.
                if (deviationtype == "B")
                {
                    _Bcount = count;
                }
                else if (deviationtype == "S")
                {
                    _Scount = count;
                }
                else if (deviationtype == "E")
                {
                    _Ecount = count;
                }
                else if (deviationtype == "P")
                {
                    _Pcount = count;
                }
                else if (deviationtype == "R")
                {
                    _Rcount = count;
                }
                else if (deviationtype == "T")
                {
                    _Tcount = count;
                }
                else if (deviationtype == "G")
                {
                    _Gcount = count;
                }
                else if (deviationtype == "V")
                {
                    _Vcount = count;
                }
            }
        }

        /// <summary>
        /// Reads one cell of the form "deviation;errorcount" and returns the deviation, or NoData
        /// for an empty or unparsable value. Example: "1.5;2" gives 1.5 with isError true, "0.8"
        /// gives 0.8 with isError false.
        /// </summary>
        private float GetDeviation(int symbolIndex, int bsIndex, out bool isError)
        {
            float ret = NoData;
            isError = false;

            int err = 0;
            // Without a ScanResult the method returns NoData and no error.
            if (_scanResult != null)
            {
                // bsIndex selects the type row (from an index array) and symbolIndex the symbol
                // column.
                string traditionalDetail = _scanResult.TraditionalDetail[bsIndex, symbolIndex];
                string[] stemp = traditionalDetail.Split(';');
                if (stemp[0] != "")
                {
                    try
                    {
                        // The value is parsed with ResultNode.Culture, so the decimal separator
                        // follows that culture rather than the current UI culture.
                        ret = float.Parse(stemp[0], ResultNode.Culture);

                        if (stemp.Length > 1)
                        {
                            // If the error part fails to parse, the already parsed deviation is
                            // still returned, with isError false.
                            err = int.Parse(stemp[1]);
                        }

                        if (err > 0)
                        {
                            isError = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // hier wird ignoriert falls Nicht unterström werden kann.
                        ex.ToString();
                    }
                }
            }
            // Parse failures are caught above, so callers only see NoData, never an exception from
            // the text.
            return ret;
        }

        /// <summary>
        /// Writes one text annotation into the given slot; it does nothing when the chart was not
        /// created or has been disposed.
        /// </summary>
        private void DrawContent(int pointIndex, float xValue, float yValue, Color color, string symbolcontent)
        {
            if (Pego1 != null)
            {
                Pego1.PeAnnotation.Graph.X[pointIndex] = xValue;
                Pego1.PeAnnotation.Graph.Y[pointIndex] = yValue;
                Pego1.PeAnnotation.Graph.Type[pointIndex] = AnnotationText;
                Pego1.PeAnnotation.Graph.Color[pointIndex] = color;
                // The text is prefixed with "|D " before it is handed to the chart.
                Pego1.PeAnnotation.Graph.Text[pointIndex] = "|D " + symbolcontent;
            }
        }

        /// <summary>
        /// Sets up the chart for one deviation type and returns whether drawing should go on. Only
        /// "B" computes a range and returns true; other letters leave both counts 0 and the chart
        /// untouched.
        /// </summary>
        private bool SetHistogramYAxis(string deviationType, out int columCount, out int rowCount)
        {
            bool ret = false;

            // These fallbacks only matter if the B computation throws before overwriting them.
            float tmpYmin = -999.0f;
            float tmpYmax = 999.0f;

            columCount = 0;
            rowCount = 0;

            if (deviationType == "B")
            {
                try
                {
                    // One bar per B row for each symbol; rowCount counts all symbol columns
                    // including the letter column at index 0.
                    columCount = _Bcount;
                    rowCount = _scanResult.TraditionalDetail.GetLength(1);

                    float maxYvalue = -99999.0f;
                    float minYvalue = 99999.0f;

                    float value1 = 0;

                    bool isError = false;

                    // Traversiere alle Messzeilen
                    for (int j = 1; j < rowCount; j++)
                    {
                        //Zeit Werte in Diagramm einzutragen.
                        for (int i = 0; i < columCount; i++)
                        {
                            // The Y range is collected over the same cells Histogramm_Load later
                            // draws, so every bar fits inside it.
                            if (i < _indexofBs.Length)
                            {
                                value1 = NoData;
                                value1 = GetDeviation(j, _indexofBs[i], out isError);
                                if (value1 != NoData)
                                {
                                    minYvalue = Math.Min(minYvalue, value1);
                                    maxYvalue = Math.Max(maxYvalue, value1);
                                }
                            }
                        }
                    }

                    // The tolerance limits are folded into the range so the tolerance lines stay
                    // visible; a missing Bar node just skips this step.
                    try
                    {
                        tmpYmin = _scanResult.Bar.MinTolerance;
                        minYvalue = Math.Min(minYvalue, tmpYmin);
                    }
                    catch { }

                    try
                    {
                        tmpYmax = _scanResult.Bar.MaxTolerance;
                        maxYvalue = Math.Max(maxYvalue, tmpYmax);
                    }
                    catch { }

                    // + 30% nach schauen ob dies nicht zu Auspageln ist.
                    tmpYmin = minYvalue + (float)(minYvalue * 0.30f);
                    // Each end is pushed 30% of its own value away from zero. Example: min -2 and
                    // max 4 give -2.6 and 5.2, so _yScale is 7.8; a positive minimum such as 1
                    // becomes 1.3.
                    tmpYmax = maxYvalue + (float)(maxYvalue * 0.30f);
                    _yScale = tmpYmax - tmpYmin;
                    ret = true;

                }
                catch (Exception) { }
            }
            else if (deviationType == "S")
            {
            }
            else if (deviationType == "E")
            {
            }
            else if (deviationType == "P")
            {
                ret = false;
            }


            // The chart is only reset when a range was computed, so for other types the previous
            // chart stays on screen.
            if (ret)
            {
                Pego1.PeData.Subsets = 1;
                // Example: 3 B rows and rowCount 5 (letter column plus 4 symbols) give 3*4 = 12
                // points, matching the bar positions 0..11 used in Histogramm_Load.
                Pego1.PeData.Points = columCount * (rowCount - 1);

                Pego1.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                Pego1.PeGrid.Configure.ManualMinY = (double)(tmpYmin);
                Pego1.PeGrid.Configure.ManualMaxY = (double)(tmpYmax);

                // Runs after the point count and manual Y range are set, so its redraw already
                // uses them.
                ProEssential_init();

                // Null Werte einfügen, damit die Balken bei einer neuen Kurve gelöscht werden.
                for (int i = 0; i < Pego1.PeData.Y.Length(); i++)
                {
                    // Every data point is set to the null marker so no old values show; the
                    // visible bars are annotations only.
                    Pego1.PeData.Y[0, i] = NoData;
                }
                // The bars, labels and lines of the previous curve are removed as well.
                Pego1.PeAnnotation.Graph.X.Clear();
                // Clearing all annotation arrays lets Histogramm_Load use Length as the next free
                // slot without leaving lines from the previous result.
                Pego1.PeAnnotation.Graph.Y.Clear();
                Pego1.PeAnnotation.Graph.Type.Clear();
                Pego1.PeAnnotation.Graph.Color.Clear();
                Pego1.PeAnnotation.Graph.Text.Clear();
            }

            return ret;
        }

        /// <summary>
        /// Renders the chart to an Image of the given size. When backColor differs from the current
        /// one, the colours are swapped in, the image is taken and the old back and foreground
        /// colours are set back. Any exception, including a missing chart, yields null.
        /// </summary>
        public Image getFullImage(int width, int height, System.Drawing.Color backColor, System.Drawing.Color foregroundColor)
        {
            Image img = null;
            try
            {
                // With the same back colour the foreground argument is ignored and the chart is
                // rendered as it is.
                if (backColor != Pego1.BackColor)
                {
                    System.Drawing.Color oldBackColor = Pego1.BackColor;
                    System.Drawing.Color oldForeColor = Pego1.PeColor.GraphForeground;
                    Pego1.BackColor = backColor;
                    Pego1.PeColor.GraphBackground = backColor;
                    Pego1.PeColor.GraphForeground = foregroundColor;
                    Pego1.PeColor.Text = foregroundColor;
                    Pego1.PeFunction.ReinitializeResetImage();
                    Pego1.Refresh();

                    // The image is taken after the reset and refresh so it carries the temporary
                    // colours.
                    img = Pego1.PeFunction.Image.BitmapToImage(width, height);

                    // The old colours are restored and redrawn so the on-screen chart looks as
                    // before.
                    Pego1.BackColor = oldBackColor;
                    Pego1.PeColor.GraphBackground = oldBackColor;
                    Pego1.PeColor.GraphForeground = oldForeColor;
                    Pego1.PeColor.Text = oldForeColor;
                    Pego1.PeFunction.ReinitializeResetImage();
                    Pego1.Refresh();

                }
                else
                {
                    img = Pego1.PeFunction.Image.BitmapToImage(width, height);
                }
            }
            catch { }
            // Null when rendering failed or threw.
            return img;
        }
    }
}
