using System;

namespace Verifier.Controls
{
    /// <summary>
    /// Reads a view type from its name, as the user configuration stores it (ToString of ViewTypes).
    /// </summary>
    public static class ViewType
    {
        public static ViewTypes Parse(string value)
        {
            return (ViewTypes)Enum.Parse(typeof(ViewTypes), value, true);
        }
    }
}
