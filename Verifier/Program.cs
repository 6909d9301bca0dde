using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.VrfDataServerClient;

namespace Verifier
{
    internal static class Program
    {
        /// <summary>
        /// Reads the configuration and the language, starts the debug file and runs the main
        /// window. A configuration that cannot be read ends the program with its message.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                Configuration.Initialize(Application.StartupPath + "\\config.xml", "/CONFIG/VERIFIER/TRANSWIN32", true, false);
            }
            catch (Exception ex)
            {
                FlexibleMessagingBox.Show(ex.Message + "\n\nThe Application will be closed now.", Application.ProductName);
                return;
            }
            LoadLanguage();
            Debugging.InitTranswin32DebugFile();

            Application.Run(new TransWin32Form());
        }

        /// <summary>
        /// The language index named in the application's CULTURE node, else language\index.xml
        /// beside the program; the language is the user's CULTURE LCID, else English (1033).
        /// </summary>
        internal static void LoadLanguage()
        {
            string indexfile = "";
            try
            {
                indexfile = Configuration.Application.Xml["CULTURE"].Attributes["LANGUAGEINDEX"].Value;
            }
            catch
            {
            }
            if (!File.Exists(indexfile))
            {
                indexfile = Application.StartupPath + "\\language\\index.xml";
            }
            int lcid = 1033;
            try
            {
                lcid = Int32.Parse(Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value);
            }
            catch
            {
            }
            try
            {
                Localizator.LanguageIndexFile = indexfile;
                Localizator.Dictionary.CurrentLanguage = new CultureInfo(lcid);
            }
            catch
            {
            }
        }
    }
}
