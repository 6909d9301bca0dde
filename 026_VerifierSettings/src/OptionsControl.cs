using System.Windows.Forms;

namespace Verifier.Settings
{
    /// <summary>
    /// Base of the pages of the options dialog. Each page shows and edits one section of the
    /// user's or the application's settings; OptionsDialog reads and writes them through the
    /// page's properties.
    /// </summary>
    public class OptionsControl : UserControl
    {
        public OptionsControl()
        {
        }
    }
}
