using System;
using Ixberel.IO.Configuration;

namespace Verifier.UpdateServer
{
    /// <summary>
    /// The service tool's configuration file (ServiceTool.xml).
    /// </summary>
    public static class ConfigUpdaterServer
    {
        private static SettingFile _config;

        /// <summary>
        /// Opens the file, or creates it with an empty CONFIG root when it does not exist, as the
        /// configuration's setting files do.
        /// </summary>
        public static void Initialize(String filename)
        {
            _config = new SettingFile(filename);
        }
    }
}
