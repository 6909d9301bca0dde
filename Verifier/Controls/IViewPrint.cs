/*
 * Declares printing for a view through a PrintDocument, dialogs, preview and screen capture, plus
 * a ToText string form.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Verifier.Controls
{
    public interface IViewPrint
    {
        PrintDocument PrintDoc { get; }

        void Print();

        void ShowPrintDialog();

        void ShowPrintPreviewDialog();

        void PrintCaptureScreen();

        string ToText();   
    }
}
