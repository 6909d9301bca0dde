/*
 * Writes a size-limited Transwin32 debug log under the path from BasicFunctions.GetTempPath_TW32.
 * InitTranswin32DebugFile saves the current log as the old copy and deletes it. DebugTranswin32
 * appends entries made of a timestamp, the content and a dashed line. Both methods return silently
 * on an empty path and swallow every exception.
 */
using System;
using System.Linq;
using Verifier.Device;
using System.IO;

namespace Verifier
	{
	public class Debugging
		{
		/// <summary>
		/// Byte limit checked against FileInfo.Length before each write; a log larger than this is
		/// restarted.
		/// </summary>
		private static int _maxFileSize = 500000;
		private static string _debugfile = "_debugTW32.txt";
		private static string _debugOldfile = "_debugTW32Old.txt";

		public static void InitTranswin32DebugFile()
			{

			string pathToWriteTo = "";

			try
				{
				pathToWriteTo = BasicFunctions.GetTempPath_TW32();

				String file = "";
				String fileOldCopy = "";
				if (pathToWriteTo.Length > 0)
					{
					file = pathToWriteTo + _debugfile;
					fileOldCopy = pathToWriteTo + _debugOldfile;
					}
				else
					{
					file = "";
					}
				if (file.Length == 0)
					return;

				try
					{
					// Overwrites any older copy; if this copy fails the error is ignored and the
					// delete below still runs.
					File.Copy(file, fileOldCopy, true);
					}
				catch
					{
					}
					
				try
					{
					File.Delete(file);
					}
				catch
					{
					}

				}
			catch
				{
				}
			}

		/// <summary>
		/// Writes debug-Information for Transwin32 to file if debug is set.
		/// </summary>
		/// <param name="content">The content.</param>
		public static void DebugTranswin32(string content)
			{
			string pathToWriteTo = "";

			try
				{
				pathToWriteTo = BasicFunctions.GetTempPath_TW32();

				String file = "";
				if (pathToWriteTo.Length > 0)
					{
					file = pathToWriteTo + _debugfile;
					}
				else
					{
					file = "";
					}
				if (file.Length == 0)
					return;

				bool newFile = false;

				try
					{
					// A missing log makes FileInfo.Length throw, which leaves newFile false, so
					// the append below creates the file.
					FileInfo fi = new FileInfo(file);
					if (fi.Length > _maxFileSize)
						{
						newFile = true;
						}
					}
				catch (Exception e)
					{
					e.ToString();
					}

				try
					{
					FileStream fs = null;

					if (newFile)
						{
						String tmpFileName = "_debugtmp.txt";
						tmpFileName = pathToWriteTo + "\\" + tmpFileName;

						try
							{
							File.Copy(file, tmpFileName, true);
							}
						catch
							{
							}

						// The oversized log is copied to _debugtmp.txt first, then FileMode.Create
						// truncates it so this entry starts a fresh file.
						fs = File.Open(file, FileMode.Create, FileAccess.Write);
						}
					else
						{

						fs = File.Open(file, FileMode.Append, FileAccess.Write);
						}

					StreamWriter sw = new StreamWriter(fs);
					sw.WriteLine(DateTime.Now.ToString());
					sw.WriteLine(content);
					sw.WriteLine("---------------------------------");
					sw.Flush();
					sw.Close();
					fs.Close();
					}
				catch (Exception e)
					{
					e.ToString();
					}
				}
			catch
				{
				}
			}
		}
	}
