/*
 * Declares printing for a document: direct print, print dialog, print preview and screen-capture
 * print.
 */
using System.Windows.Forms;

namespace Verifier.Controls
{
    public interface IDocumentPrint
    {
        void Print();

        void ShowPrintDialog();

        void ShowPrintPreviewDialog();

        void PrintCaptureScreen();
    }
}
