using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>
    /// The reflectance profile of a 1D scan drawn on a ProEssentials chart: subset 0 is the
    /// profile in percent over the scan position, subset 1 the global threshold (Rmax + Rmin) / 2.
    /// Set ScanPoints, EdgePoints, SpecialPoints, Symbology and XFactor, then call
    /// Pro_Essential_init and Pro_Essential_Add_All_Data for each subset.
    /// SpecialPoints slots: 0/2 sample of Rmax/Rmin, 4/6 edge contrast max/min sample, 5/9 left/right
    /// quiet zone tolerance, 7/11 their error flags, 8/10 defect max/min sample, 12/13 left/right
    /// edge sample, 14 negative symbol, 15 XFactor in mil.
    /// </summary>
    public class ReflectanceGraphics : UserControl
    {
        private const int AnnotationText = 15;
        private const int AnnotationBeginLine = 38;
        private const int AnnotationBeginToleranceLine = 41;
        private const int AnnotationEndLine = 45;
        private const double NoData = -999.0;

        private static int _total1DGraficControl;
        private bool _counted;

        private Pego _pego;
        private float[] _scanPoints;
        private int[,] _edgePoints;
        private float[] _specialPoints = new float[24];
        private Symbologies _symbology = Symbologies.None;
        private float _xFactor = 0.008f;
        private float _totalLength;
        private int _barCount;
        private bool _zoomed = true;
        // first sample shown and the global threshold, set by Pro_Essential_init
        private int _firstPoint;
        private float _threshold;

        /// <summary>Reflectance graphics alive now (each one holds a chart).</summary>
        public static int Total1DGraficControl
        {
            get { return _total1DGraficControl; }
        }

        /// <summary>A new graphic view is refused while more than this many are alive.</summary>
        public static int Max1DGraficControl
        {
            get { return 4; }
        }

        public ReflectanceGraphics()
        {
            _pego = new Pego();
            _pego.Dock = DockStyle.Fill;
            _pego.Name = "Pego1";
            this.Controls.Add(_pego);
            this.Size = new Size(400, 200);
            Interlocked.Increment(ref _total1DGraficControl);
            _counted = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (_counted)
            {
                _counted = false;
                Interlocked.Decrement(ref _total1DGraficControl);
            }
            if (disposing && _pego != null)
            {
                _pego.Dispose();
                _pego = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The reflectance samples (0..255) of the scan.</summary>
        [Browsable(false)]
        public float[] ScanPoints
        {
            get { return _scanPoints; }
            set { _scanPoints = value; }
        }

        /// <summary>Edge sample indexes, one edge a row (column 0); drawn as marks on the profile.</summary>
        [Browsable(false)]
        public int[,] EdgePoints
        {
            get { return _edgePoints; }
            set { _edgePoints = value; }
        }

        [Browsable(false)]
        public float[] SpecialPoints
        {
            get { return _specialPoints; }
            set { _specialPoints = value ?? new float[24]; }
        }

        public Symbologies Symbology
        {
            get { return _symbology; }
            set { _symbology = value; }
        }

        /// <summary>Length of one sample in mm (in mil when SpecialPoints[15] is 1).</summary>
        public float XFactor
        {
            get { return _xFactor; }
            set { _xFactor = value; }
        }

        /// <summary>Length of the symbol from the left to the right edge (the whole scan without edges), in the XFactor's unit.</summary>
        public float TotalLenth
        {
            get { return _totalLength; }
            set { _totalLength = value; }
        }

        /// <summary>Count of bars between the edges, found at the global threshold.</summary>
        public int BarCount
        {
            get { return _barCount; }
            set { _barCount = value; }
        }

        /// <summary>True: only the symbol between its edges (with its quiet zones) is drawn; false: the whole scan.</summary>
        public bool Zoomed
        {
            get { return _zoomed; }
            set { _zoomed = value; }
        }

        private float Special(int slot)
        {
            return (_specialPoints != null && slot < _specialPoints.Length) ? _specialPoints[slot] : 0f;
        }

        private bool HasEdges
        {
            get
            {
                return _scanPoints != null && Special(12) > 0 && Special(13) > Special(12)
                    && Special(13) < _scanPoints.Length;
            }
        }

        private static float Percent(float sample)
        {
            return sample * 100f / 255f;
        }

        /// <summary>
        /// Prepares the chart for the given number of subsets in the given colours: the range shown,
        /// the axes, the global threshold, the symbol's length and its count of bars.
        /// </summary>
        public void Pro_Essential_init(int subsets, Color backColor, Color foreColor)
        {
            clearAllData();
            if (_pego == null || _scanPoints == null || _scanPoints.Length == 0)
            {
                return;
            }
            int first = 0;
            int last = _scanPoints.Length - 1;
            int left = first, right = last;
            if (HasEdges)
            {
                left = (int)Special(12);
                right = (int)Special(13);
                if (_zoomed)
                {
                    // the quiet zones (or a tenth of the symbol) on both sides
                    float margin = Math.Max(Math.Max(Special(5), Special(9)) / Math.Max(_xFactor, 1e-6f), (right - left) / 10f);
                    first = Math.Max(0, left - (int)margin);
                    last = Math.Min(_scanPoints.Length - 1, right + (int)margin);
                }
            }
            _firstPoint = first;

            float max = float.MinValue, min = float.MaxValue;
            for (int i = left; i <= right; i++)
            {
                max = Math.Max(max, _scanPoints[i]);
                min = Math.Min(min, _scanPoints[i]);
            }
            _threshold = (max + min) / 2f;
            _totalLength = (float)Math.Round((right - left + (HasEdges ? 0 : 1)) * _xFactor, 2);
            _barCount = CountBars(left, right);

            _pego.PeData.Subsets = Math.Max(1, subsets);
            _pego.PeData.Points = last - first + 1;
            _pego.PeData.NullDataValue = NoData;
            _pego.PePlot.Method = GraphPlottingMethod.Line;
            _pego.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            _pego.PeGrid.Configure.ManualMinY = 0;
            _pego.PeGrid.Configure.ManualMaxY = 100;
            _pego.PeGrid.Option.ShowXAxis = ShowAxis.AxisShowValues;
            _pego.PeString.XAxisLabel = Special(15) == 1 ? "mil" : "mm";
            _pego.PeString.YAxisLabel = "R [%]";
            _pego.PeColor.SubsetColors[0] = Color.Blue;
            _pego.PeColor.SubsetColors[1] = Color.Green;
            _pego.PeAnnotation.Show = true;
            SetColors(backColor, foreColor);
        }

        /// <summary>Counts the dark elements (light ones for a negative symbol) between left and right.</summary>
        private int CountBars(int left, int right)
        {
            bool negative = Special(14) == 1;
            int count = 0;
            bool inBar = false;
            for (int i = left; i <= right; i++)
            {
                bool bar = negative ? _scanPoints[i] > _threshold : _scanPoints[i] < _threshold;
                if (bar && !inBar)
                {
                    count++;
                }
                inBar = bar;
            }
            return count;
        }

        /// <summary>Fills a subset: 0 the profile with its marks, 1 the global threshold.</summary>
        public void Pro_Essential_Add_All_Data(int subset)
        {
            if (_pego == null || _scanPoints == null || subset >= _pego.PeData.Subsets)
            {
                return;
            }
            int points = _pego.PeData.Points;
            for (int p = 0; p < points; p++)
            {
                _pego.PeData.X[subset, p] = p * _xFactor;
                _pego.PeData.Y[subset, p] = Percent(subset == 0 ? _scanPoints[_firstPoint + p] : _threshold);
            }
            if (subset == 0)
            {
                AddMarks();
            }
        }

        private void AddMarks()
        {
            Color fore = _pego.PeColor.GraphForeground;
            if (_edgePoints != null && _edgePoints.Rank == 2 && _edgePoints.GetLength(1) > 0)
            {
                for (int e = 0; e < _edgePoints.GetLength(0); e++)
                {
                    AddVerticalLine(_edgePoints[e, 0], Color.Gray, true);
                }
            }
            if (HasEdges)
            {
                AddVerticalLine((int)Special(12), fore, false);
                AddVerticalLine((int)Special(13), fore, false);
                AddQuietZone((int)Special(12), -Special(5), Special(7) == 1);
                AddQuietZone((int)Special(13), Special(9), Special(11) == 1);
            }
            AddText((int)Special(0), "Rmax", Color.DarkGreen);
            AddText((int)Special(2), "Rmin", Color.DarkGreen);
            AddText((int)Special(6), "ECmin", Color.DarkOrange);
            AddText((int)Special(8), "ERNmax", Color.Red);
        }

        private double X(int sample)
        {
            return (sample - _firstPoint) * _xFactor;
        }

        private bool Shown(int sample)
        {
            return sample > 0 && sample >= _firstPoint && sample < _firstPoint + _pego.PeData.Points;
        }

        private void AddLine(double x1, double y1, double x2, double y2, Color color, bool dashed)
        {
            PeAnnotationGraph a = _pego.PeAnnotation.Graph;
            int i = a.X.Length();
            a.X[i] = x1; a.Y[i] = y1; a.Type[i] = dashed ? AnnotationBeginToleranceLine : AnnotationBeginLine; a.Color[i] = color; a.Text[i] = "";
            a.X[i + 1] = x2; a.Y[i + 1] = y2; a.Type[i + 1] = AnnotationEndLine; a.Color[i + 1] = color; a.Text[i + 1] = "";
        }

        private void AddVerticalLine(int sample, Color color, bool dashed)
        {
            if (Shown(sample))
            {
                AddLine(X(sample), 0, X(sample), 100, color, dashed);
            }
        }

        /// <summary>The quiet zone's tolerance beside an edge (negative length: to the left), red when in error.</summary>
        private void AddQuietZone(int edge, float length, bool error)
        {
            if (length == 0 || !Shown(edge))
            {
                return;
            }
            double x2 = Math.Max(0, X(edge) + length);
            AddLine(X(edge), 2, x2, 2, error ? Color.Red : Color.Green, false);
        }

        private void AddText(int sample, string text, Color color)
        {
            if (!Shown(sample))
            {
                return;
            }
            PeAnnotationGraph a = _pego.PeAnnotation.Graph;
            int i = a.X.Length();
            a.X[i] = X(sample);
            a.Y[i] = Math.Min(95, Percent(_scanPoints[sample]) + 4);
            a.Type[i] = AnnotationText;
            a.Color[i] = color;
            a.Text[i] = text;
        }

        /// <summary>Removes the data and marks.</summary>
        public void clearAllData()
        {
            if (_pego == null)
            {
                return;
            }
            _pego.PeData.Points = 0;
            PeAnnotationGraph a = _pego.PeAnnotation.Graph;
            a.X.Clear(); a.Y.Clear(); a.Type.Clear(); a.Color.Clear(); a.Text.Clear();
        }

        private void SetColors(Color backColor, Color foreColor)
        {
            _pego.PeColor.GraphBackground = backColor;
            _pego.PeColor.GraphForeground = foreColor;
            _pego.PeColor.Text = foreColor;
            this.BackColor = backColor;
        }

        /// <summary>Redraws the chart in the given colours.</summary>
        public void SetGraphicBackColor(Color backColor, Color foreColor)
        {
            if (_pego == null)
            {
                return;
            }
            SetColors(backColor, foreColor);
            Reload();
        }

        /// <summary>Draws the chart anew from its data.</summary>
        public void Reload()
        {
            if (_pego == null)
            {
                return;
            }
            _pego.PeFunction.ReinitializeResetImage();
            _pego.Refresh();
        }

        /// <summary>The chart drawn into a new image of the given size and colours; the control keeps its own colours.</summary>
        public Image getFullImage(int width, int height, Color backColor, Color foreColor)
        {
            Color back = _pego.PeColor.GraphBackground;
            Color fore = _pego.PeColor.GraphForeground;
            Color text = _pego.PeColor.Text;
            SetColors(backColor, foreColor);
            try
            {
                return _pego.PeFunction.Image.BitmapToImage(Math.Max(1, width), Math.Max(1, height));
            }
            finally
            {
                _pego.PeColor.GraphBackground = back;
                _pego.PeColor.GraphForeground = fore;
                _pego.PeColor.Text = text;
                this.BackColor = back;
            }
        }
    }
}
