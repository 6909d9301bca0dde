/*
 * Keeps one process-wide PrinterSettings in MyPrinterSetting and stores it as Base64 text of its
 * BinaryFormatter serialization. The file is "_printerSetting.bin" in the directory of the
 * configuration file. In strict data-server mode the file is read and written through
 * VrfDataServerDllClient instead, and a save also sends an action text naming the new and old
 * printer. ReadSetting loads MyPrinterSetting and remembers the loaded Base64 in _oldSetting;
 * SaveSetting compares against it to skip unchanged writes, so ReadSetting is expected to run
 * first. ReadPageSetting separately applies margins from the user configuration to a
 * PrintDocument.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Verifier.Device
{
    public static class PrinterSettingHelper
    {
        /// <summary>
        /// Base64 text of the last successful read; null makes the next save count as modified.
        /// </summary>
        static string _oldSetting = "";
        /// <summary>
        /// Printer name from the last successful read, sent as the old name in strict-mode save
        /// actions.
        /// </summary>
        static string _oldPrinterName = "";
        static string _printerSettingFileName = "_printerSetting.bin";
        public static PrinterSettings MyPrinterSetting;

        /// <summary>
        /// During deserialization this allows only System.Drawing.Printing types from the
        /// PrinterSettings assembly, plus primitives, strings and arrays of these. Any other type,
        /// or a name that can't be resolved, throws SerializationException, which makes ReadSetting
        /// fail.
        /// </summary>
        private sealed class PrinterSettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null)
                {
                    if (type.Assembly == typeof(PrinterSettings).Assembly && type.Namespace == "System.Drawing.Printing")
                    {
                        return type;
                    }
                    Type elementType = type.IsArray ? type.GetElementType() : type;
                    if (elementType.IsPrimitive || elementType == typeof(string))
                    {
                        return type;
                    }
                }
                throw new SerializationException("Unexpected type in printer setting: " + typeName);
            }
        }

        /// <summary>
        /// Returns true when the setting was written or is unchanged, and false when
        /// MyPrinterSetting is null or any step throws. isModified tells whether the serialized
        /// form differs from _oldSetting.
        /// </summary>
        public static bool SaveSetting(ref bool isModified)
        {
            bool ret = true;
            if (MyPrinterSetting == null)
            {
                // Clearing the remembered state makes the next save that has a setting treat it as
                // modified.
                PrinterSettingHelper._oldSetting = null;
                PrinterSettingHelper._oldPrinterName = "";
                Debugging.DebugTranswin32("PrinterSettingHelper.SaveSetting() failed because MyPrinterSetting == null");
                return false;
            }
            MemoryStream ms = null;
            FileStream fs = null;
            try
            {
                string path = Ixberel.IO.Configuration.Configuration.ConfigureFilePath;
                string dir = Path.GetDirectoryName(path);
                // The local directory is created only outside strict mode. A failure is ignored
                // here and surfaces when the file is opened.
                if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch { }
                }
                if (!dir.EndsWith("\\")) dir += "\\";
                path = dir + PrinterSettingHelper._printerSettingFileName;
                BinaryFormatter bf = new BinaryFormatter();
                ms = new MemoryStream();
                bf.Serialize(ms, MyPrinterSetting);
                // Change detection compares this Base64 text with _oldSetting; equal text means
                // identical serialized settings.
                string base64encoded = System.Convert.ToBase64String(ms.ToArray());
                try
                {
                    if (_oldSetting == null)
                    {
                        isModified = true;
                    }
                    else
                    {
                        isModified = (_oldSetting.CompareTo(base64encoded) != 0);
                    }
                }
                catch { }
                if (!isModified)
                {
                    // When nothing changed, neither the file nor the data server is touched.
                    return true;
                }
                if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                {
                    // FileMode.Create overwrites any existing file.
                    fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.Write(base64encoded);
                    sw.Flush();
                    sw.Close();
                }
                else
                {
                    string text = "Change Printer Settings.";
                    string parameters = "";
                    System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                    list.Add("Printer name;" + PrinterSettingHelper.MyPrinterSetting.PrinterName);
                    if (_oldPrinterName == null) _oldPrinterName = "";
                    list.Add("Old printer name;" + _oldPrinterName);

                    // The data server client builds the action text and its parameters, and both
                    // are sent with the upload.
                    text = Ixberel.VrfDataServerClient.Actions.createListActionText(Ixberel.VrfDataServerClient.ActionIDs.Change_PrinterSetting, list, false, "", "", ref parameters);
                    MemoryStream fs2 = new MemoryStream();
                    StreamWriter sw2 = new StreamWriter(fs2, System.Text.Encoding.ASCII);
                    sw2.Write(base64encoded);
                    sw2.Flush();
                    bool writeOk = Ixberel.VrfDataServerClient.VrfDataServerDllClient.VcomDSClntWrapper_putMemoryStreamToFile(fs2, path, text, parameters);
                    if (!writeOk)
                    {
                        // Thrown inside the try block, so the catch logs it and SaveSetting
                        // returns false.
                        throw new Exception("Saving printer setting on Dataserver failed");
                    }
                    sw2.Close();
                }
            }
            catch (Exception ex)
            {
                string msg = BasicFunctions.GetExeptionMsg(ex.Message);
                Debugging.DebugTranswin32("PrinterSettingHelper.SaveSetting() failed\n" + msg);
                ret = false;
            }
            finally
            {
                if (ms != null) ms.Close();
                if (fs != null) fs.Close();
            }
            return ret;
        }
        /// <summary>
        /// Never throws; failures are only logged. The finally block ensures MyPrinterSetting is
        /// non-null: it keeps an existing instance or creates a default PrinterSettings when
        /// nothing was loaded.
        /// </summary>
        public static void ReadSetting()
        {

            MemoryStream ms = null;
            FileStream fs = null;
            try
            {
                string path = Ixberel.IO.Configuration.Configuration.ConfigureFilePath;
                string dir = Path.GetDirectoryName(path);
                if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch { }
                }
                if (!dir.EndsWith("\\")) dir += "\\";
                path = dir + PrinterSettingHelper._printerSettingFileName;
                string base64encoded = "";
                if (!Ixberel.VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                {
                    // FileShare.ReadWrite lets the file be opened while other handles have it open
                    // for reading or writing.
                    fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader sr = new StreamReader(fs, System.Text.Encoding.ASCII);
                    base64encoded = sr.ReadToEnd();
                    sr.Close();
                }
                else
                {
                    MemoryStream mstream = null;
                    bool readOk = Ixberel.VrfDataServerClient.VrfDataServerDllClient.VcomDSClntWrapper_getMemoryStreamFromFile(out mstream, path);
                    byte[] istream = mstream.ToArray();
                    if (!readOk)
                    {
                        throw new Exception("can not read file on dataserver");
                    }
                    base64encoded = System.Text.Encoding.ASCII.GetString(istream);
                }
                ms = new MemoryStream(System.Convert.FromBase64String(base64encoded));
                BinaryFormatter bf = new BinaryFormatter();
                // The binder must be set before Deserialize so that every type in the stream
                // passes through PrinterSettingsBinder.
                bf.Binder = new PrinterSettingsBinder();
                MyPrinterSetting = (System.Drawing.Printing.PrinterSettings)bf.Deserialize(ms);
                // A setting whose printer is not valid is discarded, and the exception leads to
                // the default instance created in finally.
                if (!MyPrinterSetting.IsValid)
                {
                    Debugging.DebugTranswin32("PrinterSettingHelper.ReadSetting() Read printer Setting invalid!");
                    MyPrinterSetting = null;
                    throw new Exception("Read PrinterSetting invalid");
                }
                // Updated only after a valid read, so a failed read keeps the previous
                // change-detection state.
                PrinterSettingHelper._oldPrinterName = MyPrinterSetting.PrinterName;
                _oldSetting = base64encoded;

            }
            catch (Exception ex)
            {
                Debugging.DebugTranswin32("PrinterSettingHelper.ReadSetting() failed\n" + ex.ToString());
            }
            finally
            {
                if (PrinterSettingHelper.MyPrinterSetting == null)
                {
                    PrinterSettingHelper.MyPrinterSetting = new PrinterSettings();
                }
                if (ms != null) ms.Close();
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// Each of the four margins is read separately from the PRINT element. A missing attribute,
        /// non-integer text or a value of zero or less leaves that margin unchanged.
        /// </summary>
        public static void ReadPageSetting(ref PrintDocument textPrintDocument)
        {
            int result_i = 0;
            try
            {
                result_i = int.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["MARGINTOP"].Value);
                if (result_i > 0)
                {
                    // The value is treated as millimetres and converted to the hundredths of an
                    // inch that PrintDocument uses, truncating: 10 gives 1000 / 25.4 = 39.37,
                    // stored as 39.
                    textPrintDocument.DefaultPageSettings.Margins.Top = (int)(result_i * 100 / 25.4);
                }
            }
            catch { }
            try
            {
                result_i = int.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["MARGINLEFT"].Value);
                if (result_i > 0)
                {
                    textPrintDocument.DefaultPageSettings.Margins.Left = (int)(result_i * 100 / 25.4);
                }
            }
            catch { }
            try
            {
                result_i = int.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["MARGINBOTTOM"].Value);
                if (result_i > 0)
                {
                    textPrintDocument.DefaultPageSettings.Margins.Bottom = (int)(result_i * 100 / 25.4);
                }
            }
            catch { }
            try
            {
                result_i = int.Parse(Ixberel.IO.Configuration.Configuration.User.Xml["PRINT"].Attributes["MARGINRIGHT"].Value);
                if (result_i > 0)
                {
                    textPrintDocument.DefaultPageSettings.Margins.Right = (int)(result_i * 100 / 25.4);
                }
            }
            catch { }
        }
    }
}
