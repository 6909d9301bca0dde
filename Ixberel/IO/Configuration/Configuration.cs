/*
 * Holds the process-wide configuration in static fields: the loaded settings document, its
 * application section and the current user. Initialize must run first. It decides where the
 * configuration file lives (the data server in strict mode, a file linked from an all-user
 * install, or a per-user application-data folder), then loads it, resets one-time install flags
 * and selects the user through SetCurrentUser. Save writes the document through the data server
 * client and keeps a deep copy so a failed save can roll the in-memory document back; Dispose
 * releases the three objects.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Ixberel.IO.Configuration
{
  using Ixberel.VrfDataServerClient;

  public static class Configuration
  {
    private static Setting _config;
    private static ConfigApplication _configapplication;
    private static ConfigUser _configuser;
    private static XmlNode _setupConfigNode;
    /// <summary>
    /// Deep copy of the document as last loaded or saved; Save restores from it when writing fails.
    /// </summary>
    private static XmlDocument _oldXmlDocument;
    private static bool _isInstallAlluser;
    private static String _installTimeInRegistery;
    private static String _configureFilePath;
    private static bool _isVeriCubeFileNameTobeImported;
    private static String _defaulttw32dir;
    private static bool _isFirstStartAfterInstall = false;
    private static bool _checkOldConfigurations = false;

    /// <summary>
    /// Set to the linked configuration file before it is checked, so it names the file that failed
    /// when the checks in Initialize throw.
    /// </summary>
    public static String LastTryLoadPath = "";

    public static Setting Config
    {
      get
      {
        return _config;
      }
      set
      {
        _config = value;
      }
    }

    /// <summary>
    /// Root of Setup.config beside the executable; stays null when that file cannot be loaded or
    /// when strict loading skips it.
    /// </summary>
    public static XmlNode SetuConfigXml
    {
      get
      {
        return _setupConfigNode;
      }
    }

    public static ConfigApplication Application
    {
      get
      {
        return _configapplication;
      }
    }

    public static ConfigUser User
    {
      get
      {
        return _configuser;
      }
    }

    public static bool IsInstallAlluser
    {
      get
      {
        return _isInstallAlluser;
      }
    }

    public static String ConfigureFilePath
    {
      get
      {
        return _configureFilePath;
      }
    }

    public static String InstallTimeInRegistery
    {
      get
      {
        return _installTimeInRegistery;
      }
    }

    public static bool IsVeriCubeFileNameTobeImported
    {
      get
      {
        return _isVeriCubeFileNameTobeImported;
      }
    }

    public static bool IsFirstStartAfterInstall
    {
      get
      {
        return _isFirstStartAfterInstall;
      }
    }

    /// <summary>
    /// Set from the checkoldconfigure argument only on the per-user path, where strict mode forces
    /// it to false; all-user installs leave it unchanged.
    /// </summary>
    public static bool CheckDefaultConfigurations
    {
      get
      {
        return _checkOldConfigurations;
      }
    }

    /// <summary>
    /// The Default folder beside the executable, source of the config.xml copied for a new per-user
    /// file; not set on the strict loading path.
    /// </summary>
    public static String DefaultTw32Dir
    {
      get
      {
        return _defaulttw32dir;
      }
    }

    /// <summary>
    /// Passes an empty user, so the current user is then taken from the file or from the Windows
    /// session.
    /// </summary>
    public static void Initialize(String filename, String applicationsection, bool checkoldconfigure, bool noReallyLoad)
    {
      Initialize(filename, applicationsection, "", checkoldconfigure, noReallyLoad);
    }

    /// <summary>
    /// Works in two phases, path resolution and then loading. With noReallyLoad only the first
    /// runs: ConfigureFilePath, IsInstallAlluser and the registry values are set, but no Setting is
    /// created. In strict mode a real load skips the first phase and uses the data server
    /// configuration directory.
    /// </summary>
    public static void Initialize(String filename, String applicationsection, String user, bool checkoldconfigure, bool noReallyLoad)
    {
      String cannotFindText = "Can not find";
      String cannotReadText = "Can not read";

      if (VrfDataServerDllClient.IsStrictMode && !noReallyLoad)
      {
        _configureFilePath = VrfDataServerDllClient.TransWin32ConfigDirectoryOriginal + "\\config.xml";
      }
      else
      {
        String exePath = "";
        String setupConfigPath = "";
        String defaultDir = "";

        try
        {
          exePath = ConfigApplication.GetTranswin32EXEPath();
        }
        catch
        {
          exePath = "";
        }

        setupConfigPath = exePath + "\\Setup.config";
        defaultDir = exePath + "\\Default";

        _defaulttw32dir = defaultDir;

        XmlDocument setupDoc;
        try
        {
          setupDoc = new XmlDocument();
          setupDoc.XmlResolver = null;
          setupDoc.Load(setupConfigPath);
          _setupConfigNode = setupDoc.DocumentElement;
        }
        catch
        {
        }

        bool hasLinkedFile = false;
        _installTimeInRegistery = ConfigApplication.GetInstallTickFromRegistery();
        int allUserInstall = ConfigApplication.GetAllUserInstallFromRegistery();
        // A registry result of -1 is treated as an all-user install.
        if (allUserInstall == -1)
        {
          _isInstallAlluser = true;
        }
        else
        {
          _isInstallAlluser = allUserInstall > 0;
        }

        XmlDocument configDoc = new XmlDocument();
        try
        {
          // The file named by filename is read first to learn the install mode; for all-user
          // installs it may only hold a LINK to the real file.
          if (noReallyLoad)
          {
            try
            {
              configDoc.XmlResolver = null;
              configDoc.Load(filename);
            }
            catch (Exception ex)
            {
              throw new Exception(ex.Message);
            }
          }
          else
          {
            bool isChanged = false;
            try
            {
              String hash;
              String directory = Path.GetDirectoryName(filename);
              if (!VrfDataServerDllClient.isDirectoryValid(directory, false))
              {
                StringBuilder message = new StringBuilder();
                message.Append("The installation may be corrupted!\n\n");
                message.AppendFormat("{0} the configuration file\n  {1}", "Unable to access", filename);
                throw new Exception(message.ToString());
              }
              VrfDataServerDllClient.ReadXmlDocumentFormFile(out configDoc, out hash, filename, ref isChanged, VrfDataServerDllClient.IsStrictMode);
            }
            catch (Exception ex)
            {
              // A read failure is fatal only for all-user installs; per-user installs go on with
              // the empty document.
              if (_isInstallAlluser)
              {
                throw new Exception(ex.Message);
              }
            }
          }

          try
          {
            // The file's INSTALL ALLUSER attribute overrides the registry value when it is present
            // and parsable.
            _isInstallAlluser = bool.Parse(configDoc.DocumentElement["INSTALL"].Attributes["ALLUSER"].Value);
          }
          catch
          {
          }

          if (_isInstallAlluser)
          {
            try
            {
              filename = configDoc.DocumentElement["LINK"].Attributes["FILENAME"].Value;
              if (filename.Length > 0)
              {
                hasLinkedFile = true;
              }
            }
            catch (Exception)
            {
            }
          }
        }
        catch (Exception ex)
        {
          StringBuilder message = new StringBuilder();
          message.Append("The installation may be corrupted!\n\n");
          message.AppendFormat("{0} the configuration file\n  {1}", cannotReadText, filename);
          if (!ex.Message.StartsWith("The installation may"))
          {
            message.Append("\n" + ex.Message);
          }
          // Outside strict mode, all-user installs stop here with the combined message; otherwise
          // the error is dropped and loading goes on.
          if (!VrfDataServerDllClient.IsStrictMode && _isInstallAlluser)
          {
            throw new Exception(message.ToString());
          }
        }

        if (VrfDataServerDllClient.IsStrictMode)
        {
          _isInstallAlluser = false;
          checkoldconfigure = false;
        }

        // All-user: the linked file must have a reachable directory, exist and be readable, and
        // each failure throws its own message; during noReallyLoad the link is not read. Without a
        // link, the first file itself is used.
        if (_isInstallAlluser)
        {
          if (hasLinkedFile)
          {
            if (!noReallyLoad)
            {
              LastTryLoadPath = filename;
              String directory = Path.GetDirectoryName(filename);
              if (!VrfDataServerDllClient.isDirectoryValid(directory, false))
              {
                StringBuilder message = new StringBuilder();
                message.Append("The installation may be corrupted!\n\n");
                message.AppendFormat("{0} the configuration file\n  {1}", "Unable to access", filename);
                throw new Exception(message.ToString());
              }

              if (!File.Exists(filename))
              {
                StringBuilder message = new StringBuilder();
                message.Append("The installation may be corrupted!\n\n");
                message.AppendFormat("{0} the configuration file\n  {1}", cannotFindText, filename);
                throw new Exception(message.ToString());
              }

              try
              {
                bool isChanged = false;
                String hash;
                VrfDataServerDllClient.ReadXmlDocumentFormFile(out configDoc, out hash, filename, ref isChanged, VrfDataServerDllClient.IsStrictMode);
              }
              catch (Exception ex)
              {
                StringBuilder message = new StringBuilder();
                message.Append("The installation may be corrupted!\n\n");
                message.AppendFormat("{0} the configuration file\n  {1}", cannotReadText, filename);
                message.Append("\n" + ex.Message);
                throw new Exception(message.ToString());
              }
            }
            _configureFilePath = filename;
          }
          else
          {
            _configureFilePath = filename;
          }
        }
        else
        {
          // Per-user: config.xml in a folder under the roaming application data, created when
          // missing; a creation failure is only logged.
          _checkOldConfigurations = checkoldconfigure;
          String configDir = "";
          try
          {
            String appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appDataDir += "\\Vantor Instruments\\Verifier";
            configDir = appDataDir + "\\Transwin32";
            if (!Directory.Exists(configDir))
            {
              Directory.CreateDirectory(configDir);
            }
          }
          catch (Exception ex)
          {
            DebuggingDataServerDLL.DebugTranswin32("Transwin32 Configure Dir could not be created. " + ex.Message);
          }
          _configureFilePath = configDir + "\\config.xml";
        }

        if (noReallyLoad)
        {
          return;
        }
      }

      try
      {
        try
        {
          // A missing per-user file is seeded from the Default folder; strict mode never copies.
          if (!VrfDataServerDllClient.IsStrictMode && !File.Exists(_configureFilePath))
          {
            File.Copy(DefaultTw32Dir + "\\config.xml", _configureFilePath, true);
          }
        }
        catch
        {
        }

        _config = new Setting(_configureFilePath, applicationsection);
        _configapplication = new ConfigApplication(_config.KeyNode);

        String currentUser = user;
        // The user is chosen from the argument, else USERS CURRENT, else the Windows user name.
        if (String.IsNullOrEmpty(currentUser))
        {
          if (_config["USERS"].Attributes["CURRENT"] != null)
          {
            currentUser = _config["USERS"].Attributes["CURRENT"].Value;
          }
          else
          {
            currentUser = SystemInformation.UserName;
          }
        }

        _isVeriCubeFileNameTobeImported = false;
        try
        {
          // The import flag is one-shot: when true it is reset to False and the document is saved
          // directly, so neither Save's comment handling nor the saved hash is involved.
          _isVeriCubeFileNameTobeImported = bool.Parse(_config["INSTALL"].Attributes["IMPORTVERICUBEDATA"].Value);
          if (_isVeriCubeFileNameTobeImported)
          {
            _config["INSTALL"].Attributes["IMPORTVERICUBEDATA"].Value = "False";
            _config.Owner.Document.Save(_config.Owner.Filename);
          }
        }
        catch
        {
        }

        // Defaults to true when FIRSTSTART is missing or unparsable, so such a file counts as a
        // first start; the flag is then written as False and saved through Save with a first-start
        // action comment.
        _isFirstStartAfterInstall = true;
        try
        {
          _isFirstStartAfterInstall = bool.Parse(_config["INSTALL"].Attributes["FIRSTSTART"].Value);
        }
        catch
        {
        }

        if (_isFirstStartAfterInstall)
        {
          try
          {
            SettingFile.InsertNode(_config.Document, _config.Root, "INSTALL");
            SettingFile.EditAttribute(_config.Document, _config["INSTALL"], "FIRSTSTART", "False");
            String comment = "First start after installation.";
            String detail = "";
            comment = Actions.createTextActionText(ActionIDs.FirstStartAfterInstall, true, comment, "", ref detail);
            Save(comment, detail);
          }
          catch
          {
          }
        }

        // Always selects in standard-user mode: the USER node named Standard is used, and
        // currentUser only becomes the display name.
        SetCurrentUser(currentUser, true);
        // Taken after the user is set, so any node SetCurrentUser appended belongs to the rollback
        // state.
        _oldXmlDocument = (XmlDocument)_config.Owner.Document.CloneNode(true);
      }
      catch (Exception ex)
      {
        // Every loading failure ends here and is rethrown with a message chosen by mode.
        StringBuilder message = new StringBuilder(1024);
        if (!VrfDataServerDllClient.IsStrictMode)
        {
          message.Append("The installation may be corrupted!\n\n");
          message.Append("The configuration contains an error in configuration data!\n");
          message.Append("Software must be stopped. Please try to re-install or repair the software.\n");
          message.Append(ex.Message);
        }
        else
        {
          message.Append("Can not read configuration file on Dataserver\n\n");
          message.Append("Software must be stopped.\n");
          message.Append("Please check of the dataserver, then start Transwin32 again.\n");
          message.Append(ex.Message);
        }
        throw new Exception(message.ToString());
      }
    }

    /// <summary>
    /// Replaces the current ConfigUser. In standard mode the lookup name becomes Standard while the
    /// given name is kept for display. The first USER with a matching NAME wins; if none matches,
    /// the ConfigUser built from the null node has Xml null and a clone is made below.
    /// </summary>
    public static void SetCurrentUser(String username, bool isStandardUser)
    {
      if (_configuser != null)
      {
        _configuser.Dispose();
      }
      _configuser = null;

      String winUserName = username;
      if (isStandardUser)
      {
        username = "Standard";
      }

      XmlNode usernode = null;
      foreach (XmlNode node in _config["USERS"].SelectNodes("USER"))
      {
        if (node.Attributes != null && node.Attributes["NAME"] != null && node.Attributes["NAME"].Value == username)
        {
          usernode = node;
          break;
        }
      }

      _configuser = new ConfigUser(usernode, isStandardUser, winUserName);

      if (_configuser.Xml == null)
      {
        XmlNode defaultNode = null;
        XmlNode otherNode = null;
        XmlNode newNode = null;
        String name = "";

        XmlNodeList userNodes = Config["USERS"].SelectNodes("USER");
        // With exactly two USER nodes the one not named Default is cloned, otherwise the Default
        // node. Example: users Default and Admin with no Standard give a Standard copy of Admin;
        // with Default, A and B, Default is copied.
        for (int i = 0; i < userNodes.Count; i++)
        {
          try
          {
            name = userNodes[i].Attributes["NAME"].Value;
            if (name.CompareTo("Default") == 0)
            {
              defaultNode = userNodes[i];
            }
            else if (userNodes.Count == 2)
            {
              otherNode = userNodes[i];
            }
          }
          catch
          {
          }
        }

        if (otherNode != null)
        {
          // ImportNode makes a deep copy within the same document; it is renamed and appended in
          // memory only and reaches the file at the next Save.
          newNode = _config.Document.ImportNode(otherNode, true);
          newNode.Attributes["NAME"].Value = username;
          Config["USERS"].AppendChild(newNode);
          _configuser = new ConfigUser(newNode, isStandardUser, winUserName);
          return;
        }

        if (defaultNode != null)
        {
          newNode = _config.Document.ImportNode(defaultNode, true);
          newNode.Attributes["NAME"].Value = username;
          Config["USERS"].AppendChild(newNode);
          _configuser = new ConfigUser(newNode, isStandardUser, winUserName);
          return;
        }

        // No matching, Default or second user node exists; Initialize wraps this in its error
        // message.
        throw new Exception();
      }
    }

    public static void Save(String svnComment, String svnDetail)
    {
      // On success the new hash and a fresh snapshot are stored and ReInintUser decodes
      // permissions that RefreshPermission may have changed. On failure the document and hash are
      // restored from the snapshot, ReInintUser runs again, and the exception is rethrown after
      // logging.
      String savedHash = _config.Owner.SavedHash;
      try
      {
        bool isStrict = VrfDataServerDllClient.IsStrictMode;
        String newHash = "";
        VrfDataServerDllClient.SaveXmlDocumentToFile(_config.Owner.Document, out newHash, _config.Owner.Filename, svnComment, svnDetail, isStrict, isStrict);
        _config.Owner.SavedHash = newHash;
        _oldXmlDocument = (XmlDocument)_config.Owner.Document.CloneNode(true);
        if (_configuser != null)
        {
          _configuser.ReInintUser();
        }
      }
      catch (Exception ex)
      {
        DebuggingDataServerDLL.DebugTranswin32("Save Configuration file failed");
        DebuggingDataServerDLL.DebugTranswin32("   " + ex.Message);
        _config.Owner.Document = (XmlDocument)_oldXmlDocument.CloneNode(true);
        _config.Owner.SavedHash = savedHash;
        if (_configuser != null)
        {
          _configuser.ReInintUser();
        }
        throw ex;
      }
    }

    public static void Dispose()
    {
      // Releases user, application and settings in that order and clears each, so the properties
      // return null until Initialize runs again.
      if (_configuser != null)
      {
        _configuser.Dispose();
      }
      _configuser = null;

      if (_configapplication != null)
      {
        _configapplication.Dispose();
      }
      _configapplication = null;

      if (_config != null)
      {
        _config.Dispose();
      }
      _config = null;
    }
  }
}
