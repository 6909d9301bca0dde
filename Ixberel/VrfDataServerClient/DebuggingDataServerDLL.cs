/*
 * Appends timestamped debug text to a log file in an IXTERIX\TransWin32 folder under the user's
 * temp directory. Every file-system step is wrapped in an empty catch, so logging failures never
 * reach the caller. Before each write, the log's size is checked against _maxFileSize. A log over
 * the limit is copied to _debugtmp.txt and then started fresh, so at most one older log is kept.
 * GetTempPath_TW32 builds the same folder path on its own, and only the size limit is shared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Ixberel.VrfDataServerClient
{
    public class DebuggingDataServerDLL
    {
        /// <summary>
        /// Size limit in bytes. It is checked before a write, so the file can exceed it by one
        /// entry.
        /// </summary>
        private static int _maxFileSize = 500000;


        /// <summary>
        /// Returns the folder path with a trailing backslash, creating the folder if missing. A
        /// failed creation still returns the path. A failure in GetTempPath returns "".
        /// </summary>
        public static String GetTempPath_TW32()
        {
            string debugDir = "";

            try
            {
                string tmp = System.IO.Path.GetTempPath();
                // Guards against a missing separator so the subfolder name joins cleanly.
                if (tmp.EndsWith("\\") == false)
                {
                    tmp = tmp + "\\";
                }
                debugDir = tmp + "IXTERIX\\TransWin32\\";
                try
                {
                    if (System.IO.Directory.Exists(debugDir) == false)
                    {
                        System.IO.Directory.CreateDirectory(debugDir);
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            return debugDir;
        }


        public static void DebugTranswin32(String content)
        {
            string debugDir = "";

            try
            {
                string tmp = System.IO.Path.GetTempPath();
                if (tmp.EndsWith("\\") == false)
                {
                    tmp = tmp + "\\";
                }
                // No trailing backslash here, unlike GetTempPath_TW32, so the file name is joined
                // with one at 131.
                debugDir = tmp + "IXTERIX\\TransWin32";
                if (System.IO.Directory.Exists(debugDir) == false)
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(debugDir);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            try
            {
                string debugFile = "_debugTW32.txt";

                if (debugDir.Length > 0)
                {
                    debugFile = debugDir + "\\" + debugFile;
                }
                else
                {
                    debugFile = "";
                }

                // The path is empty only when building the folder path failed; nothing is logged
                // then.
                if (debugFile.Length == 0)
                {
                    return;
                }


                bool isCopyFile = false;
                try
                {
                    // On the first call the log does not exist yet, so reading Length throws. The
                    // empty catch leaves isCopyFile false, and the log is opened for append.
                    System.IO.FileInfo debugFileInfo = new System.IO.FileInfo(debugFile);
                    if (debugFileInfo.Length > _maxFileSize)
                    {
                        isCopyFile = true;
                    }
                }
                catch
                {
                }


                try
                {
                    System.IO.FileStream fileHandle = null;



                    if (isCopyFile)
                    {
                        String OldDebugFile;
                        OldDebugFile = "_debugtmp.txt";

                        OldDebugFile = debugDir + "\\" + OldDebugFile;

                        try
                        {
                            // The overwrite flag replaces the earlier backup, keeping only one
                            // older generation.
                            System.IO.File.Copy(debugFile, OldDebugFile, true);
                        }
                        catch
                        {
                        }


                        // FileMode.Create truncates the oversized log once it has been copied.
                        fileHandle = System.IO.File.Open(debugFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    }
                    else
                    {
                        // FileMode.Append also creates the file when it is absent.
                        fileHandle = System.IO.File.Open(debugFile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                    }

                    System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileHandle);

                    streamWriter.WriteLine(System.DateTime.Now.ToString());
                    streamWriter.WriteLine(content);
                    streamWriter.WriteLine("---------------------------------");

                    streamWriter.Flush();
                    streamWriter.Close();

                    fileHandle.Close();
                }
                catch
                {
                }
            }
            catch
            {

            }
        }

    }
}
