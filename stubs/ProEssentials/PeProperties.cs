// Stand-in for the ProEssentials charting library: the property groups of the Pego control
// (PeData, PeAnnotation, PeString, PeGrid, ...), holding what the caller sets. Pego draws from
// the data, annotations, texts, colours, Y scale and plotting method; the other settings (menus,
// zooming, legend style, fonts) are kept as given.
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    public class PeData
    {
        public PeData() { X = new PeData2D(this); Y = new PeData2D(this); }
        public int Subsets { get; set; } = 1;
        public int Points { get; set; }
        /// <summary>A value equal to this is not plotted.</summary>
        public double NullDataValue { get; set; }
        public PeData2D X { get; private set; }
        public PeData2D Y { get; private set; }
    }

    public class PeAnnotationGraph
    {
        public PeArray<double> X { get; } = new PeArray<double>();
        public PeArray<double> Y { get; } = new PeArray<double>();
        /// <summary>
        /// Type codes are stored as given; the stub's Pego draws only the text, begin-line,
        /// begin-tolerance-line and end-line codes and skips every other code, whereas
        /// ProEssentials draws many more kinds of annotation.
        /// </summary>
        public PeArray<int> Type { get; } = new PeArray<int>();
        public PeArray<Color> Color { get; } = new PeArray<Color>(System.Drawing.Color.Black);
        public PeArray<string> Text { get; } = new PeArray<string>("");
    }

    public class PeAnnotation
    {
        public PeAnnotationGraph Graph { get; } = new PeAnnotationGraph();
        public bool Show { get; set; }
    }

    public class PeString
    {
        public string MainTitle { get; set; } = "";
        public string SubTitle { get; set; } = "";
        public string XAxisLabel { get; set; } = "";
        public string YAxisLabel { get; set; } = "";
    }

    public class PeColor
    {
        public Color GraphBackground { get; set; } = Color.White;
        public Color GraphForeground { get; set; } = Color.Black;
        public Color Text { get; set; } = Color.Black;
        public PeArray<Color> SubsetColors { get; } = new PeArray<Color>(Color.Empty);
        public bool BitmapGradientMode { get; set; }
        public QuickStyle QuickStyle { get; set; }
    }

    public class PeGridConfigure
    {
        public ManualScaleControl ManualScaleControlY { get; set; }
        public double ManualMinY { get; set; }
        public double ManualMaxY { get; set; }
    }

    public class PeGridOption
    {
        public ShowAxis ShowXAxis { get; set; }
    }

    public class PeGrid
    {
        public PeGridConfigure Configure { get; } = new PeGridConfigure();
        public PeGridOption Option { get; } = new PeGridOption();
        public GridLineControl LineControl { get; set; }
    }

    public class PePlotAllow
    {
        public bool Ribbon { get; set; }
        public bool StackedData { get; set; }
    }

    public class PePlot
    {
        public GraphPlottingMethod Method { get; set; }
        public PePlotAllow Allow { get; } = new PePlotAllow();
    }

    public class PeFontItem
    {
        public bool Bold { get; set; }
    }

    public class PeFont
    {
        public PeFontItem MainTitle { get; } = new PeFontItem();
        public PeFontItem SubTitle { get; } = new PeFontItem();
        public PeFontItem Label { get; } = new PeFontItem();
        public bool Fixed { get; set; }
        public FontSize FontSize { get; set; }
        /// <summary>Size of annotation texts in percent of the control's font.</summary>
        public int GraphAnnotationTextSize { get; set; } = 100;
    }

    /// <summary>
    /// None of these settings reach the drawing: the stub draws no legend at all, while
    /// ProEssentials' graph shows a legend of its subsets.
    /// </summary>
    public class PeLegend
    {
        public bool SimplePoint { get; set; }
        public bool SimpleLine { get; set; }
        public LegendStyle Style { get; set; }
        public PeArray<int> SubsetsToLegend { get; } = new PeArray<int>();
    }

    public class PeConfigure
    {
        public bool PrepareImages { get; set; }
    }

    public class PeUserInterfaceAllow
    {
        public bool FocalRect { get; set; }
        public AllowZooming Zooming { get; set; }
        public ZoomStyle ZoomStyle { get; set; }
    }

    /// <summary>
    /// These menu settings are never read, because the stub's control opens no context menu, unlike
    /// ProEssentials, whose graph offers a right-click menu that these entries shape.
    /// </summary>
    public class PeUserInterfaceMenu
    {
        public bool AnnotationControl { get; set; }
        public MenuControl ViewingStyle { get; set; }
        public MenuControl BorderType { get; set; }
        public MenuControl ShowLegend { get; set; }
        public MenuControl DataPrecision { get; set; }
        public MenuControl DataShadow { get; set; }
        public MenuControl PlotMethod { get; set; }
        public MenuControl CustomizeDialog { get; set; }
        public MenuControl Help { get; set; }
        public MenuControl ShowAnnotations { get; set; }
        public MenuControl MarkDataPoints { get; set; }
        public MenuControl GraphPlusTable { get; set; }
        public MenuControl TableWhat { get; set; }
        public MenuControl ShowTableAnnotations { get; set; }
        public MenuControl LegendLocation { get; set; }
        public MenuControl ForceVerticalPoints { get; set; }
    }

    public class PeUserInterface
    {
        public PeUserInterfaceAllow Allow { get; } = new PeUserInterfaceAllow();
        public PeUserInterfaceMenu Menu { get; } = new PeUserInterfaceMenu();
    }

    public class PeImage
    {
        private readonly Pego _owner;
        internal PeImage(Pego owner) { _owner = owner; }

        /// <summary>Draws the chart into a new bitmap of the given size.</summary>
        public Image BitmapToImage(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                _owner.Render(g, new Rectangle(0, 0, width, height));
            }
            return bmp;
        }
    }

    public class PeFunction
    {
        private readonly Pego _owner;
        internal PeFunction(Pego owner) { _owner = owner; Image = new PeImage(owner); }
        public PeImage Image { get; private set; }

        /// <summary>Takes the settings and data as they are now: the control is drawn anew.</summary>
        public void ReinitializeResetImage() { _owner.Invalidate(); }
    }
}
