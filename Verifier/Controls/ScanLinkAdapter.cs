/*
 * Runs an external evaluation executable on a code content string and reports its XML result
 * through EvaluationCompleted. StartEvaluation writes the content to a time-stamped input file in
 * WorkingPath, builds the command line and starts the process, then starts a one-shot timer of
 * WaitingTime milliseconds. Process exit, timer expiry or StopEvaluation all call ReadResult under
 * one lock, and the _isDone flag lets only the first call of a run report. ReadResult wraps the
 * output under a VERIFIER root, deletes the temporary files and raises the event. A busy adapter,
 * a disabled profile or a missing profile folder are reported at once with a STATUS attribute and
 * no process.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;

using Verifier.Device;
using Ixberel.IO.Configuration;
using DataReceivedEventArgs = Verifier.Device.DataReceivedEventArgs;
using DataReceivedEventHandler = Verifier.Device.DataReceivedEventHandler;

namespace Verifier.Controls
{
	public class ScanLinkAdapter: Component
	{
		#region members
		private string _scanLinkEXEFileName;
		private string _workingPath;
		private string _profile;
		private bool _isScanlinkProfileEnabled;
		private int _waitingTime;
		private string _lang;
		private System.Timers.Timer _scanLinkTimer;
		private string _fileInput;
		/// <summary>
		/// Result path handed to the executable with -result. Forward slashes are used, as in the
		/// other file paths on the command line.
		/// </summary>
		private string _fileOutput;
		/// <summary>
		/// Second result path, only passed to and read from the executable when _isNewVersion is
		/// set.
		/// </summary>
		private string _fileOutputEN;

		/// <summary>
		/// Copy of the latest result file, kept after the temporary files are deleted.
		/// </summary>
		private string _lastScanlinkOutput;
		private Process _process;
		/// <summary>
		/// Reset by StartEvaluation and set by the first ReadResult, so later calls in the same run
		/// return without a second report.
		/// </summary>
		private bool _isDone;
		/// <summary>
		/// Set only by the timer. ReadResult kills the process when it is set, and
		/// doDeleteTempFiles logs the timeout.
		/// </summary>
		private bool _isEvalTimeout;
		/// <summary>
		/// Derived from the executable name in the ScanLinkEXEFileName setter. It changes the
		/// language argument and adds the -saveconf and -resulten arguments.
		/// </summary>
		private bool _isNewVersion;

		/// <summary>
		/// Evaluation Completed Event
		/// </summary>
		public event DataReceivedEventHandler EvaluationCompleted;

		#endregion

		#region properties
		public string ScanLinkEXEFileName 
		{
			get 
				{ 
					return _scanLinkEXEFileName; 
				}
			set 
			{ 
				_scanLinkEXEFileName = value;
				// Case-sensitive test, and value must not be null. For example
				// "C:/tools/scanlinkassistent.exe" sets the flag, while "ScanLinkAssistent.exe"
				// does not.
				if(_scanLinkEXEFileName.Contains("scanlinkassistent"))
					_isNewVersion = true;
				else
					_isNewVersion = false;
			}
		}
		public string WorkingPath 
		{ 
			get 
				{ 
					return _workingPath; 
				}
			set 
				{ 
					_workingPath = value; 
				}
		}
		public string Profile 
		{ 
			get 
				{ 
					return _profile; 
				}
			// Normalizes by case-insensitive prefix. "udi-custom" becomes "UDI", "uiid2" or
			// "iuid2" becomes "IUID", and "default set" becomes "Default". Any other text is kept
			// as given, and an empty string means no profile.
			set 
			{
				string lst = value;
				string strtmp = lst.ToUpper();

				if(strtmp.StartsWith("DEFAULT"))
					lst = "Default";
				else if(strtmp.StartsWith("UDI"))
					lst = "UDI";

				else if (strtmp.StartsWith("UIID")|strtmp.StartsWith("IUID"))
					lst = "IUID";

				_profile = lst; 
			}
		}
		public bool IsScanlinkProfileEnabled
		{ 
			get 
			{ 
				return _isScanlinkProfileEnabled; 
			}
			set 
			{ 
				_isScanlinkProfileEnabled = value; 
			}
		}

		/// <summary>
		/// Also updates the live timer, so a change applies to the run in progress.
		/// </summary>
		public int WaitingTime 
		{ 
			get { return _waitingTime; }
			set 
			{ 
				_waitingTime = value;
				if(_scanLinkTimer != null)
					_scanLinkTimer.Interval = _waitingTime; 
			}
		}
		public string Lang 
		{ 
			get { return _lang; }
			set { _lang = value; }
		}

		/// <summary>
		/// True from the timer start in StartEvaluation until ReadResult stops it or it expires.
		/// AutoReset is false, so expiry clears Enabled.
		/// </summary>
		public bool IsBusy
		{
			get
			{
				if(_scanLinkTimer==null) 
					return false; 
				return _scanLinkTimer.Enabled; 
			}
		}
		#endregion

		/// <summary>
		/// Scan Link Adapter
		/// </summary>
		public ScanLinkAdapter()
		{
			// Defaults: a 30 second timeout, language "de" and no profile.
			_waitingTime = 30000;
			_lang = "de";
			_profile = "";
			_isScanlinkProfileEnabled   = false;

			_scanLinkTimer = new System.Timers.Timer(_waitingTime);
			// One-shot, so each Start gives at most one timeout per evaluation.
			_scanLinkTimer.AutoReset = false;
			_scanLinkTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._scanLinkTimer_Elapsed);
			_scanLinkTimer.Enabled = false;
		}
		private readonly object _locker = new object();

		/// <summary>
		/// Raised on whichever thread triggers it: a timer thread, the process exit thread or the
		/// caller's thread. Handlers must be ready for that.
		/// </summary>
		protected virtual void OnEvaluationCompleted(DataReceivedEventArgs e)
		{
			if (EvaluationCompleted != null)
			{
				EvaluationCompleted(this, e);
			}
		}
		
		private void _scanLinkTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) 
		{
			// Set before the lock is taken, so the ReadResult that follows sees the timeout and
			// kills the process.
			_isEvalTimeout = true;
			lock(_locker)
			{
				ReadResult();
			}
		}
		private void _process_Exited(object sender, EventArgs e)
		{
			lock(_locker)
			{
				ReadResult();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if(_scanLinkTimer != null)
				{
					_scanLinkTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this._scanLinkTimer_Elapsed);
					_scanLinkTimer.Dispose();
					_scanLinkTimer = null;
				}				
			}
			
			base.Dispose( disposing );
		}

		public void StartEvaluation(string codeContent)
		{
			#region if ScanLink is running now !!!

			// While a run is pending, a status 6 result is reported and the running evaluation is
			// left untouched.
			if(_scanLinkTimer != null && _scanLinkTimer.Enabled)
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
					"<VERIFIER/>");
				XmlNode node = doc.CreateElement("SCANLINK_RESULT");
				
				XmlAttribute attr = doc.CreateAttribute("STATUS");
				attr.Value = "6"; // Busy
				node.Attributes.Append(attr);

				if(_profile.Length>0) 
				{
					attr = doc.CreateAttribute("PROFILE");
					// The profile is stored as Base64 of its UTF-8 bytes, for example "UDI"
					// becomes "VURJ".
					attr.Value = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(_profile));
					node.Attributes.Append(attr);
				}

				doc.DocumentElement.AppendChild(node);

				OnEvaluationCompleted(new DataReceivedEventArgs("ScanLink", doc));
				return;
			}
			#endregion


			// Re-arms the single-report guard and the timeout flag for the new run.
			_isDone = false;
			_isEvalTimeout = false;


			String strs = codeContent;
			String datadir = "";

			if(_profile.Length>0) 
			{
				if(!_isScanlinkProfileEnabled) 
				{

					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
						"<VERIFIER/>");
					XmlNode node = doc.CreateElement("SCANLINK_RESULT");

					XmlAttribute attr = doc.CreateAttribute("STATUS");
					attr.Value = "11"; // Profil in der UI nicht freigeischaltet
					node.Attributes.Append(attr);

					attr = doc.CreateAttribute("PROFILE");
					attr.Value = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(_profile));
					node.Attributes.Append(attr);
					doc.DocumentElement.AppendChild(node);

					OnEvaluationCompleted(new DataReceivedEventArgs("ScanLink", doc));
					return;

				}

				// With a profile, the executable's data folder is slprofile under the configured
				// path. For example Profile "UDI" gives that path plus "\slprofile\UDI".
				string profileDataDir = ConfigApplication.GetTranswin32EXEPath();
				profileDataDir = profileDataDir + "\\slprofile\\" +  _profile;
				if(!Directory.Exists(profileDataDir))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
						"<VERIFIER/>");
					XmlNode node = doc.CreateElement("SCANLINK_RESULT");

					XmlAttribute attr = doc.CreateAttribute("STATUS");
					attr.Value = "10"; // Profil nicht gefunden
					node.Attributes.Append(attr);

					attr = doc.CreateAttribute("PROFILE");
					attr.Value = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(_profile));
					node.Attributes.Append(attr);

					doc.DocumentElement.AppendChild(node);


					OnEvaluationCompleted(new DataReceivedEventArgs("ScanLink", doc));
					return;
				}
				datadir = profileDataDir;
			}

			DateTime dt = DateTime.Now;
			// No zero padding: 9:05:07 gives "9_5_7". Two runs started in the same second use the
			// same file names.
			string prefix = dt.Hour.ToString() + "_" + dt.Minute.ToString() + "_" + dt.Second.ToString();
			_fileInput = _workingPath + "\\" + prefix + ".dat";
			// Fixed-name copy of the last input, overwritten on each run.
			string _fileInputLast = _workingPath + "\\lastscanlinkinput.dat";
			
			// Converted to forward slashes for the command line; _fileInputLast keeps its
			// backslashes.
			_fileInput = _fileInput.Replace("\\","/");
			
			_fileOutput = _workingPath + "\\" +  prefix + ".xml";
			_fileOutputEN = _workingPath + "\\" +  prefix + "_EN.xml";
			
			_fileOutput = _fileOutput.Replace("\\","/");
			_fileOutputEN = _fileOutputEN.Replace("\\","/");
			
			try 
			{
				if(!Directory.Exists(_workingPath))
					Directory.CreateDirectory(_workingPath);
			}
			catch 
			{
				Debugging.DebugTranswin32("Scank Link: Creation Working Path failed.  " + _workingPath);
			}
			
			// A failed write is only logged, and the process is still started.
			try 
			{
				FileStream inFS = new FileStream(_fileInput, FileMode.Create);
				StreamWriter inSW = new StreamWriter(inFS, Encoding.UTF8);
				inSW.Write(strs);
				inSW.Flush();
				inSW.Close();
				inFS.Close();
			}
			catch(Exception exp) 
			{
				String str = exp.ToString();
				Debugging.DebugTranswin32("Scank Link: Input file failed to be created.  " + str );
			}

			try
			{
				FileStream inFS = new FileStream(_fileInputLast, FileMode.Create);
				StreamWriter inSW = new StreamWriter(inFS, Encoding.UTF8);
				inSW.Write(strs);
				inSW.Flush();
				inSW.Close();
				inFS.Close();
			}
			catch(Exception exp) {
				exp.ToString();
			}


			try
			{
				try
				{
					// The previous run's Process object is released before a new one is made.
					if(_process!=null)
						_process.Dispose();
					_process = null;
				}
				catch
				{}

				_process = new Process();
				_process.EnableRaisingEvents = true;
				string arg = "";
				// For example, with the old version, profile folder "D:/p" and Lang "en", this
				// gives -conf "D:/p" -lang en -type nouitk -barcode "…" -result "…". The new
				// version always passes -lang de and adds -saveconf and -resulten.
				if(datadir.Length>0)
				{
					arg = "-conf \"" + datadir + "\" ";
				}

				if(_isNewVersion) 
				{
					arg += "-lang de ";
				} 
				else
				{
					arg += "-lang " + _lang + " ";
				}						

				// Nouitk Mode
				arg += "-type nouitk ";

				// Use the original setting for profile
				if(_isNewVersion)
				{
					if(datadir.Length>0)
					{
						arg += "-saveconf \"" + _workingPath + "\" ";
					}
					else
					{
						arg += "-saveconf \"\" ";
					}
				}


				
				arg += "-barcode \"" + _fileInput + "\" ";
				
				arg += "-result \"" + _fileOutput + "\" ";

				if(_isNewVersion)
					arg += "-resulten \"" + _fileOutputEN + "\"" ;

	
				_process.StartInfo.Arguments = arg;
				_process.StartInfo.UseShellExecute = false;
				_process.StartInfo.CreateNoWindow = true;
				_process.StartInfo.Domain = "";
				_process.StartInfo.FileName = _scanLinkEXEFileName;
				_process.StartInfo.LoadUserProfile = false;
				_process.StartInfo.UserName = "";
				_process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				
				// The executable runs from its own folder, so relative paths it uses resolve
				// there.
				_process.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(_scanLinkEXEFileName);
				// This fires only because EnableRaisingEvents was set above.
				_process.Exited += new EventHandler(_process_Exited);
				_process.Start();
				

			}
			catch(Exception exp) 
			{
				Debugging.DebugTranswin32("Starting of Scank Link failed: " + exp.ToString());
				Debugging.DebugTranswin32("Scank Link EXE Path: " + _scanLinkEXEFileName);
			}
			
			// The timer starts even if Start threw. ReadResult then runs after WaitingTime and
			// reports status 5, or 7 when the executable file is missing.
			if(_scanLinkTimer.Enabled)
				_scanLinkTimer.Stop();

			_scanLinkTimer.Start();
			
		}

		/// <summary>
		/// Reads the result now. Since the timeout flag is not set, a running process is not
		/// killed.
		/// </summary>
		public void StopEvaluation()
		{
			lock(_locker)
			{
				ReadResult();
			}
		}

		private void ReadResult()
		{			
			// Called under _locker, so of concurrent exit, timeout and stop calls only the first
			// one reports.
			if(_isDone) return;

			_isDone = true;

		
			// Stopped so the timer cannot trigger a further read after an early exit or stop.
			if(_scanLinkTimer != null && _scanLinkTimer.Enabled)
				_scanLinkTimer.Stop();

			XmlDocument doc = new XmlDocument();
			XmlDocument doc_EN = new XmlDocument();

			XmlDocument resultDoc = new XmlDocument();
			resultDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
				"<VERIFIER/>");

			_lastScanlinkOutput = _workingPath + "\\lastscanlinkoutput.dat";

			// The result file's root goes under VERIFIER. The children of the EN file's root go
			// into a SCANLINK_RESULT_EN element inside SCANLINK_RESULT. A failure on the EN file
			// is ignored and the main result is still reported.
			if(_isNewVersion)
			{
				try 
				{
					doc.Load(_fileOutput);
					XmlNode node = resultDoc.ImportNode(doc.DocumentElement, true);
					resultDoc.DocumentElement.AppendChild(node);

					// Append EN result.
					try
					{
						doc_EN.Load(_fileOutputEN);

						node = resultDoc.CreateElement("SCANLINK_RESULT_EN");
						foreach(XmlNode n in doc_EN.DocumentElement.ChildNodes)
						{
							XmlNode newNode = resultDoc.ImportNode(n, true);
							node.AppendChild(newNode);
						}
						resultDoc.DocumentElement["SCANLINK_RESULT"].AppendChild(node);
					}
					catch
					{ }
				}
				catch(Exception exp) 
				{ 
					String str = exp.ToString() ;
					// Status 7 when the executable file does not exist, otherwise 5. Both replace
					// any partial result with a bare SCANLINK_RESULT.
					int statusCode = 5;
					try 
					{
						if (!File.Exists(_scanLinkEXEFileName)) 
							statusCode = 7;
					}
					catch {}
					XmlNode node = resultDoc.CreateElement("SCANLINK_RESULT");
					resultDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
						"<VERIFIER/>");
					
					XmlAttribute attr = resultDoc.CreateAttribute("STATUS");
					attr.Value = statusCode.ToString();
					node.Attributes.Append(attr);		
			
					resultDoc.DocumentElement.AppendChild(node);
				}
			}
			else
			{
				try 
				{
					doc.Load(_fileOutput);
					XmlNode node = resultDoc.ImportNode(doc.DocumentElement, true);
					resultDoc.DocumentElement.AppendChild(node);
				}
				catch(Exception exp) 
				{ 
					String str = exp.ToString() ;
					int statusCode = 5;
					
					try
					{
						if(!File.Exists(_scanLinkEXEFileName))
							statusCode = 7;
					}
					catch {}

					XmlNode node = resultDoc.CreateElement("SCANLINK_RESULT");
					resultDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
						"<VERIFIER/>");
					
					XmlAttribute attr = resultDoc.CreateAttribute("STATUS");
					attr.Value = statusCode.ToString();
					node.Attributes.Append(attr);
			
					resultDoc.DocumentElement.AppendChild(node);
				}
			}

			// Adds the Base64 profile to SCANLINK_RESULT. If that element is absent, the exception
			// is swallowed and no PROFILE attribute is added.
			if(_profile.Length>0) 
			{
				try 
				{
					XmlNode node = resultDoc.DocumentElement["SCANLINK_RESULT"];
					XmlAttribute attr = resultDoc.CreateAttribute("PROFILE");
					attr.Value = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(_profile));
					node.Attributes.Append(attr);
					resultDoc.DocumentElement.AppendChild(node);
				}
				catch
				{}
			}

			// The result is reported after the tool is released and the temporary files are removed.
			

			#region Release process Resource.

			try
			{
				// The Exited handler is removed so a later exit cannot call ReadResult again. The
				// process is killed only after a timeout.
				if(_process != null)
				{
					_process.Exited -= new EventHandler(_process_Exited);
					if(_isEvalTimeout) 
					{
						_process.Kill();
						_process = null;
					}
				}
			}
			catch
			{
				_process = null;
			}					
			#endregion

			#region Start thread to delete temporary Data File

			try
			{
				// Temporary files are removed on a separate thread. It reads the current file name
				// fields and is awaited before the result is reported, so a new StartEvaluation
				// cannot change which files it deletes.
				Thread thrd = new Thread(new ThreadStart(this.doDeleteTempFiles));
				thrd.Start();
				thrd.Join();
			}
			catch
			{}
			#endregion

			// Raised after the temporary files are deleted, so handlers must read resultDoc and
			// not the files.
			OnEvaluationCompleted(new DataReceivedEventArgs("ScanLink", resultDoc));
		}
		/// <summary>
		/// Keeps the result file as lastscanlinkoutput.dat when it exists, and otherwise deletes
		/// the old copy. It then deletes the input file and both result files, each in its own try
		/// so one failure does not stop the rest.
		/// </summary>
		private void doDeleteTempFiles()
		{
			try
			{
				if(_isEvalTimeout) 
					Debugging.DebugTranswin32("Scank Link Evaluation failed because of Time Out.");
			}
			catch
			{}

			try
			{
				if(!File.Exists(_fileOutput))
				{
					File.Delete(_lastScanlinkOutput);
				}
				else
				{
					File.Copy(_fileOutput,_lastScanlinkOutput,true);
				}
			}
			catch
			{}


			try
			{
				File.Delete(_fileInput);
			}
			catch
			{}

			try
			{
				File.Delete(_fileOutput);
			}
			catch
			{}
			try
			{
				File.Delete(_fileOutputEN);
			}
			catch
			{}
		}
	}
}
