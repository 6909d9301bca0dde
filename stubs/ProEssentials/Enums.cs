// Stand-in for the ProEssentials charting library (Gigasoft.ProEssentials.Enums): only the enum
// members the histogram and reflectance charts set, and ManualScaleControl.None, the default. The
// stand-in draws by GraphPlottingMethod and ManualScaleControl; the others are kept and not used.
namespace Gigasoft.ProEssentials.Enums
{
    public enum GraphPlottingMethod { Line, Point }
    public enum ManualScaleControl { None, MinMax }
    public enum ShowAxis { AxisShowValues }
    public enum GridLineControl { None }
    public enum AllowZooming { HorzAndVert }
    public enum ZoomStyle { Transparent }
    public enum LegendStyle { OneLine }
    public enum QuickStyle { MediumNoBorder }
    public enum FontSize { Medium }
    public enum MenuControl { Show }
}
