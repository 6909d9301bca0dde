/*
 * Wraps one USER element of the configuration XML and derives from it the paths and permissions a
 * user session needs. The constructor first decodes the encrypted PERMISSIONS value into a
 * separate permissions document through ReInintUser. It then settles a name, a documents folder
 * and a jobs folder, trying the XML, per-user or registry defaults and the temp folder in turn,
 * and creates folders as it goes. When the node held no documents path, the chosen path and
 * default export, culture and language settings are written back into the node, which
 * Configuration.Save writes out with the rest of the document.
 */
using System;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Xml;

namespace Ixberel.IO.Configuration
{
  using Ixberel.VrfDataServerClient;

  /// <summary>
  /// Instances are created by Configuration.SetCurrentUser. The constructor accepts a null node and
  /// then leaves Xml null, so that caller can detect a missing user and retry with a cloned node.
  /// </summary>
  public class ConfigUser : IDisposable
  {
    private XmlNode _usernode;
    private XmlNode _permissionNode;
    /// <summary>
    /// Created on the first decode only; later ReInintUser calls reuse it and just replace the
    /// inner XML of _permissionNode.
    /// </summary>
    private XmlDocument _permissionDoc;
    private String _userName;
    private String _userDocPath;
    private String _userJobPath;
    private bool _isStandardUser;


    /// <summary>
    /// The public fields below remember the last inputs of several dialogs for this session;
    /// nothing here reads them from or writes them to the XML.
    /// </summary>
    public String LastDirectoryInputForWindowsFilesInFileDialogInGMPMode = "";
    public String LastDirectoryInputForBackupFileInGMPMode = "";
    public int AutoEditOrdernumber;
    public string LastInputUserNameInUserDialog;
    public String OldApplicationDateTimeSetting = "";
    public string LastInputAIInFileDialog;
    public string LastInputDIInFileDialog;
    public int LastInputExportTypeInExportDeviceDataDialog;
    public int LastInputImportTypeInImportDeviceDataDialog;

    public XmlNode Xml
    {
      get
      {
        return _usernode;
      }
    }

    public XmlNode PermissionNode
    {
      get
      {
        return _permissionNode;
      }
    }

    public String UserName
    {
      get
      {
        return _userName;
      }
    }

    public String UserDocPath
    {
      get
      {
        // Checked on every read: if the cached folder is reported missing, the default path of the
        // user currently held by Configuration replaces it and is kept for later reads.
        if (!VrfDataServerDllClient.isDirectoyExists(_userDocPath, VrfDataServerDllClient.IsStrictMode))
        {
          _userDocPath = Configuration.User.GetDefaultDocPath();
        }
        return _userDocPath;
      }
      set { _userDocPath = value; }
    }

    /// <summary>
    /// Die Ordner für dieses Nutzers übernahm bisher netconfig
    /// Hier werden erst mal nur Pfade gestellt
    /// Geht auch in GMPM-Umgebung
    /// </summary>
    public string UserDefaultPrivateFolder
    {
      get
      {
        try
        {
          // Built from _userName, so the constructor must set the name before reading this. Any
          // exception from the folder lookup yields the fixed fallback path.
          return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Vantor Verifier_" + _userName + "\\Data";
        }
        catch
        {
          return "C:\\Vantor\\Data";
        }
      }
    }

    /// <summary>
    /// Hier die DesktopAdresse für Exports, nicht Daten !!!
    /// Geht auch in GMPM-Umgebung
    /// </summary>
    public static string UserDesktopFolder
    {
      get
      {
        try
        {
          return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        }
        catch
        {
          return "C:\\Vantor\\Data";
        }
      }
    }

    public String UserJobPath
    {
      get
      {
        return _userJobPath;
      }
      set
      {
        _userJobPath = value;
      }
    }

    private ConfigUser()
    {
    }

    public ConfigUser(XmlNode usernode, Boolean isStandard, String winusername)
    {
       // The node must be stored before ReInintUser reads its PERMISSIONS. A null node is
       // accepted: every lookup on it throws inside a try block, so construction still completes
       // with default paths.
       _usernode = usernode;
      _isStandardUser = isStandard;

      ReInintUser();

      LastInputUserNameInUserDialog = "";
      AutoEditOrdernumber = 0;

      LastInputAIInFileDialog = "";
      LastInputDIInFileDialog = "";

      LastInputExportTypeInExportDeviceDataDialog = (int)ExportDataEnum.csv;
      LastInputImportTypeInImportDeviceDataDialog = (int)ImportDataEnum.cur;
      //INIT fuer Nutzernamen
      try
      {
        // A missing NAME attribute leaves _userName null unless the standard-user override below
        // replaces it.
        _userName = _usernode.Attributes["NAME"].Value;
      }
      catch
      {
      }
      if (isStandard)
      {
        // überschreibe den Benutzernamen, wenn Windows Eigenschaft aktiviert ist
        _userName = winusername;
      }

      string tmpuserdocpath = "";
      string tmpuserjobpath = "";
      string tmpdoc = "";

      try
      {
        tmpdoc = usernode["DOCUMENTS"].Attributes["PATH"].Value;
      }
      catch
      {
        tmpdoc = "";
      }

      //ggf zuerst ungeprüft nehmen, damit Daten nicht an transwin32 umziehen
      tmpuserdocpath = tmpdoc;

      bool isVal;
      string expexp;
      // Outside strict mode the XML path is taken as is; an empty one becomes the private folder
      // for single-user installs or the registry data path for all-user installs.
      if (!VrfDataServerDllClient.IsStrictMode)
      {
        if (String.IsNullOrEmpty(tmpuserdocpath))
        {
          //Trotzdem den Pfad alternativ immer erst mal setzen
          if (!Configuration.IsInstallAlluser)
          {
            tmpuserdocpath = UserDefaultPrivateFolder;
          }
          else
          {
            try
            {
              tmpuserdocpath = ConfigApplication.GetTranswin32DataPathFromRegistery();
            }
            catch
            {
              tmpuserdocpath = "";
            }
          }
        }

        //bei leerem Pfad nicht setzen
        try
        {
          if (!String.IsNullOrEmpty(tmpuserdocpath))
          {
            isVal = true;
            // A UNC path, starting with two backslashes, is not created unless isDirectoryValid
            // accepts it; local paths are created directly, and failures are ignored, leaving the
            // path set even if the folder is missing.
            if (tmpuserdocpath.StartsWith("\\\\") && !VrfDataServerDllClient.isDirectoryValid(tmpuserdocpath, false))
            {
              isVal = false;
            }

            if (isVal && (!Directory.Exists(tmpuserdocpath)))
            {
              Directory.CreateDirectory(tmpuserdocpath);
            }
          }
        }
        catch
        {
        }

        // expexp is the base of the images export folder written below: the documents path here,
        // the data server export path in strict mode.
        expexp = tmpuserdocpath;
      }
      else
      {
        // In strict mode GetDefaultDocPath replaces an XML path that lies outside the data root
        // with the data root itself.
        tmpuserdocpath = GetDefaultDocPath();

        //es darf keinen weiteren Klon geben GMPM Wizards laufen sonst 2 mal gleicher Pfad

        VrfDataServerDllClient.DataDefaultDirectory = tmpuserdocpath;
        VrfDataServerDllClient.DataCurrentDirectory = tmpuserdocpath;
        _userDocPath = tmpuserdocpath;               //das ist der einzige entscheidende Schritt

        //...und brauchen auch das lokale
        try
        {
          if (!Directory.Exists(UserDefaultPrivateFolder))
          {
            Directory.CreateDirectory(UserDefaultPrivateFolder);
          }
        }
        catch
        {
        }

        expexp = VrfDataServerDllClient.DataServerDefaultExportPath;
      }

      // Last resort when every source gave nothing: a fixed subfolder of the system temp path,
      // created here; a temp path without a trailing backslash gets one first. If even this fails,
      // the documents path stays empty.
      if (String.IsNullOrEmpty(tmpuserdocpath))
      {
        //temp-Dir benötigen wir als alternativ Lösung, wenn kein anderer Dir lesbar ist.
        string tempc = "";
        try
        {
          tempc = System.IO.Path.GetTempPath();
          if (!tempc.EndsWith("\\"))
          {
            tempc += "\\";
          }
          tempc += "Vantor_VRF\\TransWin32\\Data";

          if (!Directory.Exists(tempc))
          {
            Directory.CreateDirectory(tempc);
          }
        }
        catch
        {
          tempc = "";
        }

        if (tempc.Length > 0)
        {
          tmpuserdocpath = tempc;
        }
      }

      _userDocPath = tmpuserdocpath;

      //INIT der Datumseinstellung
      if (tmpdoc.Length == 0 && tmpuserdocpath.Length > 0)
      {
        if (VrfDataServerDllClient.IsStrictMode)
        {
          try
          {
            usernode["CULTURE"].Attributes["DATETIMEFORMAT"].Value = "LANG";
          }
          catch
          {
          }
        }

        //init des neuen Pfades
        try
        {
          usernode["DOCUMENTS"].Attributes["PATH"].Value = tmpuserdocpath;
        }
        catch
        {
        }

        //Neustandardisierender Name
        try
        {
          usernode["CSVEXPORT"]["AUTOMATIC"].Attributes["USERFILE"].Value = "export.csv";
        }
        catch
        {
        }

        try
        {
          usernode["CSVEXPORT"]["SAVEIMAGES"].Attributes["DIRECTORY"].Value = expexp + "\\Images";
        }
        catch
        {
        }

        //Protection der config setzen
        try
        {
          SettingFile.EditAttribute(usernode.OwnerDocument, usernode["VIEW"], "TW32CONFIGPROTECT", VrfDataServerDllClient.IsStrictMode ? "True" : "False");
        }
        catch
        {
        }

        //Custom Language index korrigieren, wenn sie nicht vorhanden ist dann PFAD erfinden
        tmpuserdocpath = "";

        // The application's language index is kept only if that file exists; otherwise it is
        // pointed at index.xml in the language folder under the executable path.
        try
        {
          tmpuserdocpath = Configuration.Application.Xml["CULTURE"].Attributes["LANGUAGEINDEX"].Value;
          if (!File.Exists(tmpuserdocpath))
          {
            tmpuserdocpath = "";
          }
        }
        catch
        {
          tmpuserdocpath = "";
        }

        try
        {
          if (String.IsNullOrEmpty(tmpuserdocpath))
          {
            SettingFile.EditAttribute(Configuration.Application.Xml.OwnerDocument, Configuration.Application.Xml["CULTURE"], "LANGUAGEINDEX", ConfigApplication.GetTranswin32EXEPath() + "\\language\\index.xml");
          }
        }
        catch
        {
        }
      }
      //INIT fuer tmpuserjobpath
      try
      {
        // A configured jobs path is created when missing; any failure, including a missing JOBS
        // node, clears it so the temp fallback below applies.
        tmpuserjobpath = usernode["JOBS"].Attributes["PATH"].Value;
        if (!Directory.Exists(tmpuserjobpath))
        {
          Directory.CreateDirectory(tmpuserjobpath);
        }
      }
      catch
      {
        tmpuserjobpath = "";
      }

      tmpuserdocpath = tmpuserjobpath;

      if (String.IsNullOrEmpty(tmpuserdocpath))
      {
        // Fallback: a Job folder under the temp path from DebuggingDataServerDLL, written back
        // into JOBS PATH only if the folder could be created.
        tmpuserdocpath = DebuggingDataServerDLL.GetTempPath_TW32() + "\\Job";

        try
        {
          if (!Directory.Exists(tmpuserdocpath))
          {
            Directory.CreateDirectory(tmpuserdocpath);
          }
        }
        catch
        {
          tmpuserdocpath = "";
        }

        if (tmpuserdocpath.Length > 0)
        {
          try
          {
            usernode["JOBS"].Attributes["PATH"].Value = tmpuserdocpath;
          }
          catch
          {
          }
        }
      }

      _userJobPath = tmpuserdocpath;
    }

    /// <summary>
    /// Decodes the PERMISSIONS VALUE attribute again into PermissionNode; Configuration.Save calls
    /// this after saving and after rolling back. A missing attribute passes an empty string on to
    /// the decode.
    /// </summary>
    public void ReInintUser()
    {
      String tmpuserpermission = "";

      try
      {
        tmpuserpermission = _usernode["PERMISSIONS"].Attributes["VALUE"].Value;
      }
      catch
      {
      }

      ConvertFromPMValueStringToXml(ref _permissionDoc, ref _permissionNode, tmpuserpermission);
    }

    /// <summary>
    /// Decrypts a stored permissions string with Crypto in TripleDES mode and places the resulting
    /// XML inside xNode. A null xNode gets a new document with an empty PERMISSIONS root; an
    /// existing node is reused, so references to it see the new content. If decryption or parsing
    /// fails, the node is emptied.
    /// </summary>
    public static void ConvertFromPMValueStringToXml(ref XmlDocument xdoc, ref XmlNode xNode, String pmstring)
    {
      try
      {
        if (xNode == null)
        {
          xdoc = new XmlDocument();
          xdoc.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><PERMISSIONS/>");
          xNode = xdoc.DocumentElement;
        }

        byte[] key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        Crypto crypto = new Crypto(CryptoTypes.TripleDES);

        try
        {
          String xmlstring = crypto.Decrypt(pmstring, key);
          xNode.InnerXml = xmlstring;
        }
        catch
        {
          xNode.InnerXml = "";
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Counterpart of ConvertFromPMValueStringToXml: encrypts an XML fragment into the string kept
    /// in PERMISSIONS VALUE, or yields an empty string if that fails.
    /// </summary>
    public static void ConvertFromXmlStringToPMValueString(String xmlstring, ref String pmValstring)
    {
      try
      {
        byte[] key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        Crypto crypto = new Crypto(CryptoTypes.TripleDES);
        pmValstring = crypto.Encrypt(xmlstring, key);
      }
      catch
      {
        pmValstring = "";
      }
    }


    public void Dispose()
    {
    }

    /// <summary>
    /// Encrypts newText and writes it to PERMISSIONS VALUE only when it differs from the stored
    /// string, returning true only after a successful write. PermissionNode is not refreshed here;
    /// that happens when Configuration.Save calls ReInintUser.
    /// </summary>
    public Boolean RefreshPermission(String newText)
    {
      Boolean isChange = false;
      Crypto crypto = new Crypto(CryptoTypes.TripleDES);
      String tmppm = "";

      ConvertFromXmlStringToPMValueString(newText, ref tmppm);

      String oldppm = "";
      try
      {
        oldppm = _usernode["PERMISSIONS"].Attributes["VALUE"].Value;
      }
      catch
      {
      }

      if (tmppm.CompareTo(oldppm) != 0)
      {
        try
        {
          SettingFile.InsertNode(_usernode.OwnerDocument, _usernode, "PERMISSIONS");
          SettingFile.EditAttribute(_usernode.OwnerDocument, _usernode["PERMISSIONS"], "VALUE", tmppm);

          isChange = true;
        }
        catch
        {
        }
      }
      return isChange;
    }

    /// <summary>
    /// Resolves the documents folder without creating it. Browse-backup mode returns the data root
    /// at once, and strict mode keeps the XML path only if it contains the data root. An empty or
    /// missing path lands in the catch, which uses the data root in strict mode and otherwise tries
    /// the private folder or registry path, then a temp subfolder, then the current directory.
    /// </summary>
    public String GetDefaultDocPath()
    {
      String tmpuserdocpath = "";
      String tempdir;

      try
      {
        if (VrfDataServerDllClient.IsBrowsBackupMode)
          return VrfDataServerDllClient.DataRootDirectory;

        tmpuserdocpath = _usernode["DOCUMENTS"].Attributes["PATH"].Value;

        if ((VrfDataServerDllClient.IsStrictMode) && (!tmpuserdocpath.Contains(VrfDataServerDllClient.DataRootDirectory)))
          // Alter Pfad aus DokumentenOrdner
          tmpuserdocpath = VrfDataServerDllClient.DataRootDirectory;

        if (tmpuserdocpath.Length == 0)
        {
          throw new Exception("data path empty");
        }
      }
      catch
      {
        if (VrfDataServerDllClient.IsStrictMode)
        {
          tmpuserdocpath = VrfDataServerDllClient.DataRootDirectory;
        }
        else
        {
          try
          {
            //Versuch eins :  Heimatverzeichnis und Benutzernamen aufbauen
            if (!Configuration.IsInstallAlluser)
            {
              tmpuserdocpath = UserDefaultPrivateFolder;
            }
            else
            {
              tmpuserdocpath = ConfigApplication.GetTranswin32DataPathFromRegistery();
            }
          }
          catch
          {

          }


          if (String.IsNullOrEmpty(tmpuserdocpath))
          {
            try
            {
              tempdir = System.IO.Path.GetTempPath();
              if (!tempdir.EndsWith("\\"))
              {
                tempdir += "\\";
              }
              tempdir += "Vantor_VRF\\TransWin32\\Data";
              tmpuserdocpath = tempdir;
            }
            catch
            {
              try
              {
                tmpuserdocpath = Directory.GetCurrentDirectory();
              }
              catch
              {
              }
            }
          }
        }
      }

      return tmpuserdocpath;
    }

    /// <summary>
    /// Holt den Benutzer-Name, der zwar nicht gewünscht wird
    /// aber wenigstens im Formular angelegt ist
    /// </summary>
    public String GetUserReadableName()
    {
      String ret = "";

      try
      {
        // Looks for an attribute named after the user name with spaces removed, upper-cased and
        // prefixed, so "ab c" becomes WINUSERNAME-ABC; a null name throws here and falls through
        // to returning _userName.
        String st = _userName;
        st = st.Replace(" ", "");
        st = st.ToUpper();
        st = "WINUSERNAME-" + st;

        if (_usernode.Attributes[st] != null)
          ret = _usernode.Attributes[st].Value;
      }
      catch
      {
      }

      if (String.IsNullOrEmpty(ret))
        ret = _userName;

      return ret;
    }
  }
}
