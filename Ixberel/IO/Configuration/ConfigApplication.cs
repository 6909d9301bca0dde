using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;

namespace Ixberel.IO.Configuration
{
  /// <summary>
  /// The application section of the configuration, and the installation's values: the program's
  /// folder and what the installer wrote to the registry key SOFTWARE\BRARIVO\VERIFIER.
  /// </summary>
  public class ConfigApplication : IDisposable
  {
    private const String KeyPath = "SOFTWARE\\BRARIVO\\VERIFIER";
    private const String KeyPath32 = "SOFTWARE\\Wow6432Node\\BRARIVO\\VERIFIER";

    private XmlNode _xml;

    public ConfigApplication(XmlNode xml)
    {
      _xml = xml;
    }

    public XmlNode Xml
    {
      get
      {
        return _xml;
      }
    }

    /// <summary>
    /// The document that holds the measurement index (see GetNextMeasureIndex).
    /// </summary>
    public XmlDocument MeasureIndexDoc
    {
      get
      {
        return _xml.OwnerDocument;
      }
    }

    public void Dispose()
    {
      _xml = null;
    }

    /// <summary>
    /// The folder of the program, without a trailing separator.
    /// </summary>
    public static String GetTranswin32EXEPath()
    {
      return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
    }

    public static String GetTranswin32EXEPathFromRegistery()
    {
      return ReadRegistryString(Registry.LocalMachine, "Path");
    }

    public static String GetTranswin32DataPathFromRegistery()
    {
      return ReadRegistryString(Registry.LocalMachine, "DataPath");
    }

    /// <summary>
    /// The folder for the device drivers' data, from the current user's key or the machine's.
    /// </summary>
    public static String GetVRFConfigPathFromRegistery(bool currentUser)
    {
      return ReadRegistryString(currentUser ? Registry.CurrentUser : Registry.LocalMachine, "VRFConfigPath");
    }

    public static String GetInstallTickFromRegistery()
    {
      return ReadRegistryString(Registry.LocalMachine, "InstallTime");
    }

    /// <summary>
    /// 1 for an installation for all users, 0 for one user, -1 when the installer wrote nothing.
    /// </summary>
    public static int GetAllUserInstallFromRegistery()
    {
      object value = ReadRegistryValue(Registry.LocalMachine, "AllUser");
      try
      {
        return value == null ? -1 : Convert.ToInt32(value);
      }
      catch
      {
        return -1;
      }
    }

    public static String GetDotNetVersion()
    {
      return Environment.Version.ToString();
    }

    /// <summary>
    /// The LibreOffice program that converts documents, or "" when none is installed.
    /// </summary>
    public static String GetLibfreeProgramPath()
    {
      String installPath = ReadRegistryString(Registry.LocalMachine, "SOFTWARE\\LibreOffice\\UNO\\InstallPath", "");
      String[] candidates =
      {
        installPath.Length > 0 ? installPath + "\\soffice.exe" : "",
        Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\LibreOffice\\program\\soffice.exe",
        "/usr/bin/soffice",
      };
      foreach (String candidate in candidates)
      {
        if (candidate.Length > 0 && File.Exists(candidate))
        {
          return candidate;
        }
      }
      return "";
    }

    /// <summary>
    /// Counts the measurements of the day in the MEASUREINDEX node of the application section:
    /// the first of a day gets 1. filepath is the file that MeasureIndexDoc is to be saved to.
    /// </summary>
    public static int GetNextMeasureIndex(ref String filepath, XmlNode appxml)
    {
      XmlNode node = SettingFile.InsertNode(appxml.OwnerDocument, appxml, "MEASUREINDEX");
      String today = DateTime.Now.ToString("yyyy-MM-dd");
      int index = 0;
      if (node.Attributes["DATE"] != null && node.Attributes["DATE"].Value == today && node.Attributes["INDEX"] != null)
      {
        int.TryParse(node.Attributes["INDEX"].Value, out index);
      }
      index++;
      SettingFile.EditAttribute(appxml.OwnerDocument, node, "DATE", today);
      SettingFile.EditAttribute(appxml.OwnerDocument, node, "INDEX", index.ToString());
      filepath = Configuration.ConfigureFilePath;
      return index;
    }

    private static object ReadRegistryValue(RegistryKey hive, String name)
    {
      try
      {
        RegistryKey key = hive.OpenSubKey(KeyPath32);
        if (key == null)
        {
          key = hive.OpenSubKey(KeyPath);
        }
        if (key == null)
        {
          return null;
        }
        using (key)
        {
          return key.GetValue(name);
        }
      }
      catch
      {
        return null;
      }
    }

    private static String ReadRegistryString(RegistryKey hive, String name)
    {
      object value = ReadRegistryValue(hive, name);
      return value == null ? "" : value.ToString();
    }

    private static String ReadRegistryString(RegistryKey hive, String keyName, String name)
    {
      try
      {
        using (RegistryKey key = hive.OpenSubKey(keyName))
        {
          object value = key == null ? null : key.GetValue(name);
          return value == null ? "" : value.ToString();
        }
      }
      catch
      {
        return "";
      }
    }
  }
}
