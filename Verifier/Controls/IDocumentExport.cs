/*
 * Declares export by format type or by file name, each returning a bool.
 */
using System.Windows.Forms;

namespace Verifier.Controls
{
    public interface IDocumentExport
    {
        bool Export(ExportFormatTypes format);
		bool Export(string filename);
    }
}
