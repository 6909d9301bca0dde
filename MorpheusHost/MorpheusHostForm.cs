/*
 * Runs as a tray-only Windows Forms host that starts PC driver executables named on its command
 * line, keeps track of them, and kills them on request, at logoff or when the form closes. The
 * constructor loads the language index and Setup.config. Load then creates the close timer, builds
 * the tray menu, adopts driver processes that are already running, and passes the command line to
 * ProcessMainCommandLineArgs and on to ProcessCommandLineArgs. That method either stops drivers or
 * resolves an exe path in up to four ways and launches it. Every tracked Process sits in
 * _processes and has a tray menu item tagged with it. All stop paths go through
 * SendMorpheusCloseEvent, and RemoveProcess starts the one-shot timer that closes the form once
 * the list is empty.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Ixberel.IO.Configuration;
using Ixberel.VrfDataServerClient;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using System.Threading;
using System.Xml;
using Ixberel.IO.Localization;


namespace MorpheusHost
{
	public class MorpheusHostForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Line count above which DebugTranswin32 copies its log to a backup file and starts the
		/// log over.
		/// </summary>
		private static int _maxLines = 8000;
		/// <summary>
		/// Culture identifier read by SetCurrentLanguage and replaced by -LangID:. If no
		/// CultureInfo can be built from it, the code falls back to 0x409, which equals this
		/// default of 1033.
		/// </summary>
		private static int _languageID = 1033;
		/// <summary>
		/// Set by -SHOWERROR:; when false, launch failures are swallowed without any message box.
		/// </summary>
		private bool _showError = true;  // 显示错误信息。 20200427 Add
		/// <summary>
		/// Raw text after the -USRFORLOGIN= prefix; static, so it outlives a single form instance.
		/// </summary>
		private static string _userNameForLogin = "";
		/// <summary>
		/// Parsed from -USRFORLOGINENCODE=; stays at its previous value if the text is not an
		/// integer.
		/// </summary>
		private static int _userNameEncoding = 0;
		/// <summary>
		/// Parsed from -USRFORLOGINPWD=; the debug log line shows that argument masked.
		/// </summary>
		private static int _accessInt = 0;
		/// <summary>
		/// Parsed from -GMPMODE=; a parse failure keeps the previous value.
		/// </summary>
		private static int _isGMPMode = 0;
		/// <summary>
		/// Win32 error codes compared with Win32Exception.NativeErrorCode to pick the message shown
		/// after a failed launch.
		/// </summary>
		private const int ERROR_FILE_NOT_FOUND = 2;
		private const int ERROR_ACCESS_DENIED = 5;
		/// <summary>
		/// Windows logoff and shutdown messages; WndProc kills every tracked driver on either one.
		/// </summary>
		private const int WM_QUERYENDSESSION = 0x0011;
		private const int WM_ENDSESSION = 0x0016;
		/// <summary>
		/// Drivers started or adopted by this host. Each entry has a tray menu item whose Tag is
		/// the same Process, and RemoveProcess keeps the two in step.
		/// </summary>
		private List<Process> _processes;
		/// <summary>
		/// Set by -DEBUG: and never cleared, so later calls on this form also write the per-call
		/// log.
		/// </summary>
		private bool _debug;
		/// <summary>
		/// One-shot timer whose Elapsed handler closes the form. It is created in Load, so the
		/// -STOP:ALL path and RemoveProcess depend on Load having run first.
		/// </summary>
		private System.Timers.Timer _closeMeTimer;
		/// <summary>
		/// Stays empty when loading fails; the first lookup in ProcessCommandLineArgs then throws
		/// on the missing document element and falls through to the registry.
		/// </summary>
		private XmlDocument _morpheusSetupConfig;

		/// <summary>
		/// Looks for Setup.config next to the exe, then in the folder the registry reports. Any
		/// load error leaves the document empty rather than failing construction.
		/// </summary>
		public MorpheusHostForm()
		{
			_processes = new List<Process>();
			InitializeComponent();
			this.LoadLanguageIndex();
			this._morpheusSetupConfig = new XmlDocument();
			string setupconfig = System.Windows.Forms.Application.StartupPath + "\\Setup.config";
			try
			{
				// The throw only routes control to the catch below, which blanks the path.
				if (!System.IO.File.Exists(setupconfig))
				{
					throw new System.Exception("No config file");
				}
			}
			catch
			{
				//如果不存在需要的xml文件,设置路径为空,以后使用注册表查询
				setupconfig = "";
			}
			// An empty path means the local file was missing. If the registry lookup also throws,
			// the path stays empty and the Load call below fails quietly.
			if (setupconfig.Length == 0)
			{
				try
				{
					string runpath = Ixberel.IO.Configuration.ConfigApplication.GetTranswin32EXEPathFromRegistery();
					setupconfig = runpath + "\\Setup.config";
				}
				catch
				{
				}
			}
			try
			{
				this._morpheusSetupConfig.Load(setupconfig);
			}
			catch
			{ }

			// Minimized, hidden from the taskbar, so only the tray icon is visible.
			this.WindowState = FormWindowState.Minimized;
			this.ShowInTaskbar = false;
			this.Visible = true;
		}

		#region Morpheus Events


		/// <summary>
		/// With no SynchronizingObject set, System.Timers.Timer raises Elapsed on a pool thread, so
		/// the handler re-invokes itself on the UI thread before calling Close. Errors such as a
		/// disposed form are ignored.
		/// </summary>
		private void _closeMeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new System.Timers.ElapsedEventHandler(_closeMeTimer_Elapsed), new object[] { sender, e });
				}
				else
				{
					this.Close();
				}

			}
			catch { }
		}

		/// <summary>
		/// The order matters: the timer is built before anything that can start it, and running
		/// drivers are adopted before the command line is read.
		/// </summary>
		private void MorpheusHostForm_Load(object sender, System.EventArgs e)
		{
			if (_closeMeTimer == null)
			{
				// AutoReset false makes each Start fire exactly once, one second later.
				this._closeMeTimer = new System.Timers.Timer(1000);
				this._closeMeTimer.AutoReset = false;
				this._closeMeTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._closeMeTimer_Elapsed);
				this._closeMeTimer.Enabled = false;
			}
			this.SetCurrentLanguage();

			this.WindowState = FormWindowState.Minimized;
			this.Visible = false;
			this.notifyIcon.Text = this.Text;
			System.Windows.Forms.ToolStripMenuItem contextmenuItem = new System.Windows.Forms.ToolStripMenuItem();
			// The string tag "CloseAll" is how contextmenuNotifyClose_Click tells this item apart
			// from per-driver items, whose Tag is a Process.
			contextmenuItem.Tag = "CloseAll"; // NotificationIcon's STRING
			// Index 0 places it above the hidden designer "Close" item. AddProcess also inserts at
			// 0, so the newest driver appears first.
			this.menuNotify.Items.Insert(0, contextmenuItem);
			contextmenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			contextmenuItem.Name = this.menuContextNotifyClose.Name + "CloseAll";
			contextmenuItem.Size = new System.Drawing.Size(100, 22);
			string str = "Close All PC Driver";
			// Translate may replace the English default through the ref argument.
			Ixberel.IO.Localization.Localizator.Translate("MorpheusHostForm.CloseAllDriver", ref str);
			contextmenuItem.Text = str;
			contextmenuItem.Click += new EventHandler(this.contextmenuNotifyClose_Click);

			// Adopting first means a -NAME: for a driver that is already running only shows the
			// "started" balloon instead of launching a second copy.
			this.CollectAbandonedProcesses();

			// Element 0 is the program path, so the real arguments start at index 1, which is why
			// later code reads args[1].
			string[] cmdargs = System.Environment.GetCommandLineArgs();

			ProcessMainCommandLineArgs(cmdargs);

		}

		/// <summary>
		/// Passing false detaches each Exited handler before the kill, so morpheus_Exited does not
		/// fire for these shutdown kills.
		/// </summary>
		private void MorpheusHostForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			foreach (Process process in this._processes)
			{
				try
				{
					this.SendMorpheusCloseEvent(process, false);
				}
				catch
				{ }
			}
			this._processes.Clear();
		}

		/// <summary>
		/// Drivers are killed on both messages, and the message is still passed to the base class
		/// for normal handling.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_QUERYENDSESSION || m.Msg == WM_ENDSESSION)
			{
				foreach (Process process in this._processes)
				{
					try
					{
						this.SendMorpheusCloseEvent(process, false);
					}
					catch
					{ }
				}
				this._processes.Clear();
			}
			base.WndProc(ref m);
		}

		#endregion

		#region Context menu events
		/// <summary>
		/// A Process-tagged item closes only that driver. Any other item is read as a string tag;
		/// "CloseAll" kills every driver first, and the form is then closed.
		/// </summary>
		private void contextmenuNotifyClose_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem contextmenuClicked = sender as ToolStripMenuItem;
			if (contextmenuClicked != null)
			{
				Process processToClose = contextmenuClicked.Tag as Process;

				if (processToClose == null)
				{
					string item = contextmenuClicked.Tag as string;
					if (item.CompareTo("CloseAll") == 0)
					{
						try
						{
							foreach (Process process in this._processes)
							{
								try
								{
									this.SendMorpheusCloseEvent(process, false);
								}
								catch
								{ }
							}
							this._processes.Clear();
						}
						catch
						{ }
					}

					this.Close();
					return;
				}
				// RemoveProcess also drops the menu item and may start the close timer.
				this.RemoveProcess(processToClose);
			}
		}

		#endregion

		#region Manage processes

		/// <summary>
		/// Exited arrives on the UI thread because SynchronizingObject is the form. The balloon is
		/// followed by a four-second wait on that thread. The break matters because RemoveProcess
		/// changes _processes, and continuing the foreach afterwards would throw.
		/// </summary>
		private void morpheus_Exited(object sender, System.EventArgs e)
		{
			Process process = sender as Process;
			if (process != null)
			{
				foreach (Process p in this._processes)
				{
					if (p.Id == process.Id)
					{
						string title = "Device canceled";
						string message = "A device associated software has been terminated!\n\n To reuse try to start this host again from menu or desktop";
						Localizator.Translate("MorpheusHostForm.notifyIcon.BallonTip.Title", ref title);
						Localizator.Translate("MorpheusHostForm.notifyIcon.BallonTip", ref message);
						this.notifyIcon.ShowBalloonTip(4000, title, message, ToolTipIcon.Warning);
						System.Threading.Thread.Sleep(4000);
						this.RemoveProcess(p);
						break;
					}
				}
			}
		}
		/* Morpheus---MorpheusHost通信协议
		1.1“-STOP:ALL”表示结束所有Morpheus软件。
		1.2“-STOP:LD”、“-STOP:MLV”、“-STOP:VERICUBE”表示结束对应平台的Morpheus软件。
 
		2.1“-NAME:ALLDRIVERS”表示先启动VeriCube，等待3秒钟后再启动MLV。
		2.2“-NAME:MORPHEUSLD_DEFAULT”、“-NAME:MORPHEUSMLV_DEFAULT”、“-NAME:MORPHEUSVERICUBE_DEFAULT”表示启动对应的软件。

		4.1后面可加显示或隐藏错误信息的参数，如 -NAME:MORPHEUSLD_DEFAULT -SHOWERROR:false
		*/
		public void ProcessMainCommandLineArgs(string[] args)
		{
			// If args has only the program path, args[1] throws, the catch leaves allflag false,
			// and the full args go to ProcessCommandLineArgs with stopme true.
			bool allflag = false;
			try
			{
				//特殊判断
				if (args[1].Contains("-NAME:ALLDRIVERS"))
				{
					allflag = true;
					// Only element 1 is replaced in the copy, so options after it, such as
					// -SHOWERROR:, reach both launches.
					string[] tmpArgs = new string[args.Length];
					Array.Copy(args, tmpArgs, args.Length);
					tmpArgs[1] = "-NAME:MORPHEUSVERICUBE_DEFAULT";
					// stopme false for the first launch keeps a failed VeriCube start from closing
					// the form before MLV is tried.
					ProcessCommandLineArgs(tmpArgs, false);
					// The three-second wait runs on the calling thread, which is the UI thread
					// when called from Load.
					Thread.Sleep(3000);
					tmpArgs[1] = "-NAME:MORPHEUSMLV_DEFAULT";
					ProcessCommandLineArgs(tmpArgs, true);
				}
			}
			catch { }

			if (!allflag)
			{
				ProcessCommandLineArgs(args, true);
			}
		}

		/// <summary>
		/// Handles one stop or launch request. With stopme true, the form closes if no driver is
		/// tracked at the end. The lock on the form serializes concurrent calls.
		/// </summary>
		private void ProcessCommandLineArgs(string[] args, bool stopme)
		{
			// Written to the TransWin32 debug file whether or not -DEBUG: is given.
			string argstr = string.Format("MorpheusHost ist started. \r\n Argument: {0} \r\n Stop: {1}", args.ToString(), stopme.ToString());
			DebugTranswin32(argstr);
			lock (this)
			{
				StreamWriter sw = null;
				string testArgs = "";
				string tmpstr = "";
				// The first pass scans every argument, including args[0], for option prefixes.
				// Matching uses Contains, so a prefix is found anywhere inside an argument.
				for (int i = 0; i < args.Length; i++)
				{
					if (args[i].Contains("-USRFORLOGINPWD="))
						testArgs += "-USRFORLOGINPWD=*** ";
					else
						testArgs += args[i] + " ";
					if (args[i].Contains("-DEBUG:"))
					{
						_debug = true;
						continue;
					}
					if (args[i].Contains("-LangID:"))
					{
						try
						{
							tmpstr = args[i].Replace("-LangID:", "");
							// A parse failure keeps the old ID and skips reapplying the language.
							_languageID = Int32.Parse(tmpstr);
							this.SetCurrentLanguage();
						}
						catch { }
						continue;
					}
					if (args[i].Contains("-GMPMODE="))
					{
						try
						{
							tmpstr = args[i].Replace("-GMPMODE=", "");
							_isGMPMode = Int32.Parse(tmpstr);
						}
						catch { }
						continue;
					}
					if (args[i].Contains("-USRFORLOGIN="))
					{
						try
						{
							_userNameForLogin = args[i].Replace("-USRFORLOGIN=", "");
						}
						catch { }
						continue;
					}
					if (args[i].Contains("-USRFORLOGINENCODE="))
					{
						try
						{
							tmpstr = args[i].Replace("-USRFORLOGINENCODE=", "");
							_userNameEncoding = Int32.Parse(tmpstr);
						}
						catch { }
						continue;
					}
					if (args[i].Contains("-USRFORLOGINPWD="))
					{
						try
						{
							tmpstr = args[i].Replace("-USRFORLOGINPWD=", "");
							_accessInt = Int32.Parse(tmpstr);
						}
						catch { }
					}
				}

				// The log is recreated on each call. Any failure, such as a missing BRARIVO_VRF
				// folder, leaves sw null. _debug stays true for later calls on this form.
				if (_debug)
				{
					try
					{
						// FileShare.Read lets the log be read while this call holds it open.
						string path = Path.GetTempPath();
						if (!path.EndsWith("\\"))
						{
							path += "\\";
						}
						path += "BRARIVO_VRF\\MorpheusHostDebug.log";
						sw = new StreamWriter(System.IO.File.Open(path, FileMode.Create, FileAccess.Write, FileShare.Read), Encoding.UTF8);
					}
					catch
					{
					}
				}
				// DebugToFile ignores a null writer, so logging calls work with or without
				// -DEBUG:.
				this.DebugToFile(sw, testArgs);
				//first check for a stop argument
				for (int i = 0; i < args.Length; i++)
				{
					// Stop requests are handled before any launch. The first -STOP: argument ends
					// the call, so a -NAME: in the same command line is never processed.
					if (args[i].Contains("-STOP:"))
					{
						this.DebugToFile(sw, "args: " + args[i]);
						string found = args[i].Replace("-STOP:", "");
						string exenames = "";
						this.DebugToFile(sw, "foundconfig: " + found);
						// For example, "-STOP:MLV" maps to "mlv_control_pc.exe", which is compared
						// with the lowercased DriverModuleName. Unknown values leave exenames
						// empty, so nothing is killed.
						if (found.CompareTo("LD") == 0)
							exenames = "ld_control_pc.exe";
						else if (found.CompareTo("MLV") == 0)
							exenames = "mlv_control_pc.exe";
						else if (found.CompareTo("VERICUBE") == 0)
							exenames = "vericube_control_pc.exe";
						else if (found.CompareTo("ALL") == 0)
						{
							try
							{
								foreach (Process process in this._processes)
								{
									try
									{
										this.SendMorpheusCloseEvent(process, false);
									}
									catch
									{ }
								}
								this._processes.Clear();
							}
							catch (System.Exception e)
							{
								this.DebugToFile(sw, "Exception: " + e.ToString());
							}
							// The form closes one second later through the timer; the call returns
							// here.
							this._closeMeTimer.Start();
							return;
						}
						this.DebugToFile(sw, "exenames: " + exenames);
						if (exenames.Length > 0)
						{
							try
							{
								foreach (Process process in this._processes)
								{
									if (DriverModuleName(process).ToLower().CompareTo(exenames) == 0)
									{
										this.DebugToFile(sw, "process found: " + process.Id.ToString());
										// Passing true keeps the Exited handler attached, so
										// morpheus_Exited later removes the process from the list
										// and the menu.
										this.SendMorpheusCloseEvent(process, true);
									}

								}
							}
							catch (System.Exception e)
							{
								this.DebugToFile(sw, "Exception: " + e.ToString());
							}
						}
						try
						{
							if (sw != null)
							{
								sw.Flush();
								sw.Close();
							}
						}
						catch { }
						return;
					}
				}

				// isPT is set only for VeriCube and adds PT_LOG_CONFIG to the child's environment.
				// isFound becomes true once a lookup method finds an existing file.
				string exename = "";
				string arguments = "";

				bool isPT = false;

				string paraname = "";
				string exeFilename = "";
				string settingPathname = "";
				string titleString = "";
				string configPath = "";
				string tmpDataPath = "";
				bool isFound = false;
				try
				{
					tmpDataPath = ConfigApplication.GetVRFConfigPathFromRegistery(false);
				}
				catch { }
				// With no data path in the registry, driver data goes under the temp folder's
				// BRARIVO_VRF.
				if (string.IsNullOrEmpty(tmpDataPath))
				{
					tmpDataPath = Path.GetTempPath();
					if (!tmpDataPath.EndsWith("\\"))
					{
						tmpDataPath += "\\";
					}
					tmpDataPath += "BRARIVO_VRF";
				}


				// Starts at 1 to skip the program path. For example, "-NAME:MORPHEUSMLV_DEFAULT"
				// gives MLV_CONTROL_PC.exe, registry value MLVPath, and
				// -DATAPATH="<data>\MorpheusMLV". An unknown name leaves these empty.
				for (int i = 1; i < args.Length; i++)
				{
					if (args[i].Contains("-NAME:"))
					{
						//如果有-NAME:，不一定传输了绝对路径EXE文件名，即有了文件名，但不一定有路径
						string item = args[i].Replace("-NAME:", "");
						if (item.CompareTo("MORPHEUSLD_DEFAULT") == 0)
						{
							exeFilename = "LD_CONTROL_PC.exe";
							paraname = "LDPath";
							titleString = "LD PC Driver";
							settingPathname = "\\Morpheus" + "\\" + exeFilename;
							// tmpDataPath is extended in place, so this suffix is added onto
							// whatever the variable already holds.
							tmpDataPath += "\\Morpheus";
							arguments = "-DATAPATH=\"" + tmpDataPath + "\"";
						}
						else if (item.CompareTo("MORPHEUSMLV_DEFAULT") == 0)
						{
							exeFilename = "MLV_CONTROL_PC.exe";
							paraname = "MLVPath";
							titleString = "MLV PC Driver";
							settingPathname = "\\MorpheusMLV" + "\\" + exeFilename;
							tmpDataPath += "\\MorpheusMLV";
							arguments = "-DATAPATH=\"" + tmpDataPath + "\"";
						}
						else if (item.CompareTo("MORPHEUSVERICUBE_DEFAULT") == 0)
						{
							exeFilename = "VERICUBE_CONTROL_PC.exe";
							isPT = true;
							paraname = "VeriCubePath";
							titleString = "VeriCube Driver";
							settingPathname = "\\MorpheusVeriCube" + "\\" + exeFilename;
							tmpDataPath += "\\MorpheusVeriCube";
							arguments = "-DATAPATH=\"" + tmpDataPath + "\"";
						}
						try
						{
							// The data folder is created up front so the driver can write there;
							// failures are ignored.
							if (!Directory.Exists(tmpDataPath))
							{
								Directory.CreateDirectory(tmpDataPath);
							}
						}
						catch
						{ }

						this.DebugToFile(sw, "Run the EXE:" + exeFilename);
						this.DebugToFile(sw, "arguments is: " + arguments);

						//第1种方法：先找专门配置文件
						this.DebugToFile(sw, "1 read it from the configuraition file");
						// Method 1 reads Setup.config element MORPHEUSHOST/<NAME in upper case>
						// with its NAME, RUN and ConfigPath attributes. A missing node throws, is
						// caught below, and leads to method 2.
						try
						{
							this.DebugToFile(sw, "1.0 " + Configuration.Config?.Filename);

							XmlNode config;
							config = this._morpheusSetupConfig.DocumentElement["MORPHEUSHOST"][item.ToUpper()];
							if (config != null)
							{
								if (config.Attributes["NAME"] != null)
								{
									titleString = config.Attributes["NAME"].Value;
								}

								if (config.Attributes["RUN"] != null)
								{
									exename = config.Attributes["RUN"].Value;
								}
								if (config.Attributes["ConfigPath"] != null)
								{
									configPath = config.Attributes["ConfigPath"].Value;
								}
								this.DebugToFile(sw, "Config Path in configuration file: " + configPath);
								try
								{
									if (configPath.Length > 0)
									{
										// Quotes are stripped because the path is quoted again in
										// -DATAPATH. If creating the folder throws, the earlier
										// -DATAPATH value is kept.
										configPath = configPath.Replace(@"""", "");
										if (!Directory.Exists(configPath))
										{
											Directory.CreateDirectory(configPath);
										}
										arguments = "-DATAPATH=\"" + configPath + "\"";
									}

								}
								catch
								{ }

								this.DebugToFile(sw, "1.1 " + exename);
								//check if the path is relative, then get the relative path from here (the host)
								if (exename.StartsWith(".."))
								{
									//remove the ..
									exename = exename.Substring(3);
									//System.Windows.Forms.Application.StartupPath starts from drive letter
									//so we remove the last folder from the start path so we get the installation path
									string tmpstart = System.Windows.Forms.Application.StartupPath;
									// Example: StartupPath C:\App\Host and RUN "..\Drv\x.exe".
									// Substring(3) gives "Drv\x.exe", the parent folder is
									// "C:\App", and the result is "C:\App\Drv\x.exe". Only one
									// leading "..\" is resolved this way.
									int index = tmpstart.LastIndexOf(Path.DirectorySeparatorChar);
									tmpstart = tmpstart.Substring(0, index);
									exename = tmpstart + "\\" + exename;
									this.DebugToFile(sw, "1.2 " + exename);
								}
								// A missing file leaves isFound false; method 2 or 3 then assigns
								// exename again.
								if (!File.Exists(exename))
									throw new Exception("No EXE Files");
								isFound = true;
								this.DebugToFile(sw, "1 OK");


							}

						}
						catch
						{
						}

						if (!isFound)
						{
							//第2种方法：在注册表查询
							this.DebugToFile(sw, "2 read EXE Path in Windows Regestery");
							// Method 2 reads the value named by paraname under the VERIFIER key in
							// HKLM, trying the Wow6432Node path first. If both keys are missing,
							// GetValue on null throws and is caught.
							try
							{
								RegistryKey regkey = Registry.LocalMachine;
								RegistryKey subkey = regkey.OpenSubKey("SOFTWARE\\Wow6432Node\\BRARIVO\\VERIFIER");
								if (subkey == null)
								{
									subkey = regkey.OpenSubKey("SOFTWARE\\BRARIVO\\VERIFIER");
								}
								object tmpod = subkey.GetValue(paraname);
								exename = (string)tmpod;
								if (!File.Exists(exename))
									throw new Exception("No EXE Files");
								isFound = true;
								this.DebugToFile(sw, "2 OK");
							}
							catch
							{
							}
						}


						if (!isFound)
						{
							//第3种方法：采用固定格式，与当前exe文件在相同目录的上级目录里

							this.DebugToFile(sw, "3 read it from relative path acording the start path of MopheusHost.exe");
							//System.Windows.Forms.Application.StartupPath starts from drive letter
							//so we remove the last folder from the start path so we get the installation path
							try
							{
								// Method 3 replaces the last folder of StartupPath with
								// settingPathname. For example, C:\App\Host becomes
								// C:\App\MorpheusMLV\MLV_CONTROL_PC.exe.
								string tmpstart = System.Windows.Forms.Application.StartupPath;
								this.DebugToFile(sw, "3.1 Startup " + tmpstart);
								int index = tmpstart.LastIndexOf(Path.DirectorySeparatorChar);
								tmpstart = tmpstart.Substring(0, index);
								exename = tmpstart + settingPathname;
								this.DebugToFile(sw, "3.2 " + exename);
								if (!File.Exists(exename))
									throw new Exception("No EXE Files");
								isFound = true;
								this.DebugToFile(sw, "3 OK");
							}
							catch
							{ }
						}
						// The writer is closed after each -NAME:, so later DebugToFile calls in
						// this call write nothing; their exceptions are swallowed.
						try
						{
							if (sw != null)
							{
								sw.Flush();
								sw.Close();
							}
						}
						catch { }
						continue;
					}
					// _showError is read only after this loop, so the option's position on the
					// command line does not matter. Boolean.Parse accepts true or false in any
					// case; other text keeps the old value.
					if (args[i].Contains("-SHOWERROR:"))
					{
						// 显示与不显示任何错误信息
						// 200427 20200427 Add
						string item = args[i].Replace("-SHOWERROR:", "");
						try
						{
							_showError = Boolean.Parse(item);
						}
						catch (Exception) { }
					}
				}

				// Method 0 treats args[1] itself as the exe path, for example "MorpheusHost.exe
				// C:\Drv\x.exe", resolved against the current directory. With no args[1], exename
				// stays empty.
				if (!isFound)
				{
					//处理第0种方法，作为EXE的参数传入的直接是全路径全文件名
					try
					{
						if (args.Length > 1)
						{
							exename = Path.GetFullPath(args[1]);
						}

					}
					catch (System.Exception) { }

				}
				// Every argument from index 2 on is appended after -DATAPATH, options included.
				// For example, "-NAME:MORPHEUSLD_DEFAULT -SHOWERROR:false" passes
				// -DATAPATH="<data>\Morpheus" -SHOWERROR:false to the driver.
				if (args.Length > 2)
				{
					arguments += " ";
					for (int i = 2; i < args.Length; i++)
					{

						arguments += args[i] + " ";
					}
				}
				// If a tracked driver has the same file name, ignoring case, only the balloon is
				// shown and the call returns without launching, whatever stopme is.
				foreach (Process process in this._processes)
				{
					string strtmp = Path.GetFileName(exename);
					strtmp = strtmp.ToLower();
					if (DriverModuleName(process).ToLower().CompareTo(strtmp) == 0)
					{
						try
						{
							string title = "Device started";
							string message = "A Verifer PC driver has been started.";
							Localizator.Translate("MorpheusHostForm.notifyIcon.BallonTip.StartDeviceTitle", ref title);
							Localizator.Translate("MorpheusHostForm.notifyIcon.BallonTip.StartDeviceInfo", ref message);
							if (!string.IsNullOrEmpty(titleString))
							{
								message += " " + titleString;
							}
							else if (process != null && process.MainModule != null && process.MainModule.ModuleName != null)
							{
								message += " " + process.MainModule.ModuleName;
							}
							this.notifyIcon.ShowBalloonTip(5000, title, message, ToolTipIcon.Info);
						}
						catch { }
						return;
					}
				}

				// Starts the driver hidden, without the shell, in the exe's own folder.
				// EnableRaisingEvents plus SynchronizingObject deliver Exited to morpheus_Exited
				// on the UI thread.
				Process newProcess = null;
				try
				{
					newProcess = new Process();
					newProcess.EnableRaisingEvents = true;
					newProcess.StartInfo.Arguments = arguments;
					newProcess.StartInfo.UseShellExecute = false;
					try
					{
						if (isPT)
						{
							string ptConfigpath = Path.GetTempPath();
							if (!ptConfigpath.EndsWith("\\"))
							{
								ptConfigpath += "\\";
							}
							ptConfigpath += "BRARIVO_VRF\\absPA\\PT_log_cfg.txt";
							// Failures while adding the variable are ignored, and the launch goes
							// ahead.
							newProcess.StartInfo.EnvironmentVariables.Add("PT_LOG_CONFIG", ptConfigpath);
						}
					}
					catch (System.Exception exp)
					{
						exp.ToString();
					}

					newProcess.StartInfo.CreateNoWindow = true;
					newProcess.StartInfo.Domain = "";
					newProcess.StartInfo.FileName = exename;
					newProcess.StartInfo.LoadUserProfile = false;
					newProcess.StartInfo.Password = null;
					newProcess.StartInfo.StandardErrorEncoding = null;
					newProcess.StartInfo.StandardOutputEncoding = null;
					newProcess.StartInfo.UserName = "";
					newProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					newProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(exename);
					newProcess.SynchronizingObject = this;
					newProcess.Exited += new EventHandler(morpheus_Exited);
					// Start returning false is turned into the file-not-found path. An empty
					// FileName makes Start throw InvalidOperationException instead, which reaches
					// the general catch below.
					bool success = newProcess.Start();
					if (!success)
					{
						throw new Win32Exception(ERROR_FILE_NOT_FOUND);
					}

				}
				catch (Win32Exception exc)
				{
					// Only these two native codes produce dialogs; any other Win32 code is silent
					// apart from releasing the process.
					if (exc.NativeErrorCode == ERROR_FILE_NOT_FOUND)
					{
						string title = System.Windows.Forms.Application.ProductName;
						string message = "A file error occured:&#xA;&#xA;{0}";

						Localizator.Translate(this.Name, ref title);
						Localizator.Translate("MorpheusHostForm.ErrorMsg.FileNotFound", ref message);

						//显示与不显示错误信息
						if (_showError)
						{
							FlexibleMessagingBox.Show(string.Format(message, exc.Message), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else if (exc.NativeErrorCode == ERROR_ACCESS_DENIED)
					{
						string title = System.Windows.Forms.Application.ProductName;
						string message = "An error in Permissions occured:&#xA;&#xA;{0}";
						Localizator.Translate(this.Name, ref title);
						Localizator.Translate("MorpheusHostForm.ErrorMsg.AccessDenied", ref message);

						//显示与不显示错误信息
						if (_showError)
						{
							FlexibleMessagingBox.Show(string.Format(message, exc.Message), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					// Setting this to null keeps the failed process out of AddProcess below.
					if (newProcess != null)
					{
						newProcess.Close();
						newProcess = null;
					}
				}
				catch (System.Exception exc)
				{
					string title = System.Windows.Forms.Application.ProductName;
					Localizator.Translate(this.Name, ref title);
					//显示与不显示错误信息
					if (_showError)
					{
						FlexibleMessagingBox.Show(exc.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					if (newProcess != null)
					{
						newProcess.Close();
						newProcess = null;
					}
				}

				if (newProcess != null)
				{
					this.AddProcess(newProcess, titleString);
				}

				// After a failed launch with stopme true, the form closes directly rather than
				// through the timer.
				if (this._processes.Count == 0)
				{
					if (stopme)
						this.Close();
				}
			}
		}

		/// <summary>
		/// Tracks the process and adds a menu item tagged with it. When name is empty, the item
		/// shows ProcessName. The menu text comes from a key built from control names, such as
		/// "MorpheusHostForm.menuNotify.menuContextNotifyClose".
		/// </summary>
		private void AddProcess(Process process, string name)
		{
			this._processes.Add(process);

			ToolStripMenuItem contextmenuItem = new System.Windows.Forms.ToolStripMenuItem();
			contextmenuItem.Tag = process; // 进程类对象
			this.menuNotify.Items.Insert(0, contextmenuItem);
			contextmenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			contextmenuItem.Name = this.menuContextNotifyClose.Name + process.ProcessName;
			contextmenuItem.Size = new System.Drawing.Size(100, 22);
			string testString = "Close {0}";
			Localizator.Translate(this.Name + "." + this.menuNotify.Name + "." + this.menuContextNotifyClose.Name, ref testString);
			if (name.Length > 0)
				contextmenuItem.Text = string.Format(testString, name);
			else
				contextmenuItem.Text = string.Format(testString, process.ProcessName);
			contextmenuItem.Click += new EventHandler(this.contextmenuNotifyClose_Click);
			try
			{
				string title = "Device started";
				string message = "A Verifer PC driver has been started.";
				Localizator.Translate("MorpheusHostForm.notifyIcon.BallonTip.StartDeviceTitle", ref title);
				Localizator.Translate("MorpheusHostForm.notifyIcon.BallonTip.StartDeviceInfo", ref message);
				if (!string.IsNullOrEmpty(name))
				{
					message += " " + name;
				}
				else if (process != null && process.MainModule != null && process.MainModule.ModuleName != null)
				{
					message += " " + process.MainModule.ModuleName;
				}
				this.notifyIcon.ShowBalloonTip(5000, title, message, ToolTipIcon.Info);
			}
			catch { }
		}

		/// <summary>
		/// Finds the menu item by process Id and removes only the first match. Kills the process
		/// only if it is still running, and starts the close timer when the last driver is removed.
		/// </summary>
		private void RemoveProcess(Process process)
		{
			if (process == null)
				return;
			for (int index = 0; index < this.menuNotify.Items.Count; index++)
			{
				ToolStripItem item = this.menuNotify.Items[index];
				if (item != null)
				{
					Process itemProcess = item.Tag as Process;
					if (itemProcess != null && itemProcess.Id == process.Id)
					{
						this.menuNotify.Items.Remove(item);
						break;
					}
				}
			}
			try
			{
				if (!process.HasExited)
				{
					this.SendMorpheusCloseEvent(process, true);
				}
			}
			catch (Exception e) { e.ToString(); }
			this._processes.Remove(process);

			if (this._processes.Count == 0)
			{
				_closeMeTimer.Start();
			}
		}
		#endregion

		#region Utils

		/// <summary>
		/// Sets the dictionary language, retranslates the form and the tray menu, then sets both
		/// thread cultures. Every error is swallowed.
		/// </summary>
		private void ApplyCulture(CultureInfo culture)
		{
			try
			{
				if (Localizator.Dictionary != null)
				{
					Localizator.Dictionary.CurrentLanguage = culture;
					Localizator.Translate(this);
					Localizator.Translate(this.Name, this.menuNotify);
				}
				try
				{
					Thread.CurrentThread.CurrentUICulture = culture;
					Thread.CurrentThread.CurrentCulture = culture;
				}
				catch { }
			}
			catch
			{

			}
		}
		/// <summary>
		/// Points Localizator at language\index.xml next to the exe, or under the folder the
		/// registry reports when that file is missing.
		/// </summary>
		private void LoadLanguageIndex()
		{
			string filename = System.Windows.Forms.Application.StartupPath + "\\language\\index.xml";
			try
			{
				if (!System.IO.File.Exists(filename))
				{
					throw new System.Exception("File not found");
				}
			}
			catch
			{
				try
				{
					filename = System.Windows.Forms.Application.StartupPath + "\\language\\index.xml";
					if (!System.IO.File.Exists(filename))
					{
						throw new System.Exception("File not found");
					}
				}
				catch
				{
					try
					{
						string runpath = Ixberel.IO.Configuration.ConfigApplication.GetTranswin32EXEPathFromRegistery();
						filename = runpath + "\\language\\index.xml";
					}
					catch
					{
					}
				}
			}
			try
			{
				Localizator.LanguageIndexFile = filename;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// CultureInfo throws for identifiers it does not know, which triggers the 0x409 fallback.
		/// </summary>
		private void SetCurrentLanguage()
		{
			try
			{
				this.ApplyCulture(new CultureInfo(_languageID));
			}
			catch (Exception)
			{
				this.ApplyCulture(new CultureInfo(0x409));
			}
		}

		/// <summary>
		/// Writes nothing for a null writer and swallows write errors, so debug logging never
		/// affects the calling flow.
		/// </summary>
		private void DebugToFile(StreamWriter sw, string contentToSave)
		{
			try
			{
				if (sw != null)
				{
					sw.WriteLine(contentToSave);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Appends a timestamp, the content and a separator line to _debug.txt in the temp
		/// TransWin32 folder. testPath stays empty only if GetTempPath throws, and then nothing is
		/// written.
		/// </summary>
		public static void DebugTranswin32(string content)
		{
			string testPath = "";
			try
			{
				string path = Path.GetTempPath();
				if (!path.EndsWith("\\"))
				{
					path += "\\";
				}
				testPath = path + "BRARIVO_VRF\\TransWin32";
				if (!Directory.Exists(testPath))
				{
					try
					{

						Directory.CreateDirectory(testPath);
					}
					catch { }
				}
			}
			catch { }
			string debugPath = "_debug.txt";
			if (testPath.Length > 0)
			{
				debugPath = testPath + "\\" + debugPath;
			}
			else
			{
				debugPath = "";
			}
			if (debugPath.Length == 0)
				return;
			int lines = 0;
			try
			{
				// A missing or unreadable file leaves lines at 0, and FileMode.Append below
				// creates the file.
				FileStream fs = File.Open(debugPath, FileMode.Open, FileAccess.Read);
				StreamReader sr = new StreamReader(fs);
				while (sr.ReadLine() != null)
				{
					lines++;
				}
				sr.Close();
				fs.Close();
			}
			catch { }
			try
			{
				FileStream fs = null;
				// With _maxLines at 8000, a file of 8001 lines is copied to _debugtmp.txt and
				// truncated; one of exactly 8000 lines is still appended to.
				if (lines > _maxLines)
				{
					string debugPath_bak = "_debugtmp.txt";
					debugPath_bak = testPath + "\\" + debugPath_bak;
					try
					{
						File.Copy(debugPath, debugPath_bak, true);
					}
					catch { }
					fs = File.Open(debugPath, FileMode.Create, FileAccess.Write);
				}
				else
				{
					fs = File.Open(debugPath, FileMode.Append, FileAccess.Write);
				}
				StreamWriter sw = new StreamWriter(fs);

				sw.WriteLine(DateTime.Now.ToString());
				sw.WriteLine(content);
				sw.WriteLine("---------------------------------");
				sw.Flush();
				sw.Close();
				fs.Close();
			}
			catch { }
		}
		#endregion

		#region Debuggen
		/// <summary>
		/// For module names containing "mlv" or "cube", writes "Stopped" in ASCII, replacing the
		/// file, to RunState_MLVPC.txt or RunState_Cube.txt in the temp data folder before killing.
		/// "ld" and other names skip the file. Kill is outside the try, so its exceptions reach the
		/// caller, and every caller wraps this call in try/catch.
		/// </summary>
		private void SendMorpheusCloseEvent(System.Diagnostics.Process MorpheusProcess, bool shouldNotify)
		{
			try
			{
				string modulename = DriverModuleName(MorpheusProcess).ToLower();
				
				string filePath = System.IO.Path.GetTempPath();
				if (!filePath.EndsWith("\\"))
				{
					filePath += "\\";
				}
				filePath += "BRARIVO_VRF";
				string testPath = filePath;
				if (modulename.Contains("mlv"))
				{
					testPath += "\\RunState_MLVPC.txt";
				}
				else if (modulename.Contains("cube"))
				{
					testPath += "\\RunState_Cube.txt";
				}
				else if (modulename.Contains("ld"))
				{
					testPath = "";
				}
				else
				{
					testPath = "";
				}
				if (testPath.Length > 0)
				{
					StreamWriter sw = new StreamWriter(File.Open(testPath, FileMode.Create, FileAccess.Write, FileShare.Read), Encoding.ASCII);
					sw.Write("Stopped");
					sw.Close();
				}
			}
			catch { }
			// Detaching first keeps the kill from triggering the balloon and RemoveProcess in
			// morpheus_Exited.
			if (!shouldNotify)
				MorpheusProcess.Exited -= morpheus_Exited;
			MorpheusProcess.Kill();
		}
		/// <summary>
		/// The driver's module name, e.g. "ld_control_pc.exe". Under Mono a driver runs inside the
		/// runtime, whose module is mono-sgen; the driver's own file is then the first .exe on its
		/// command line.
		/// </summary>
		private static string DriverModuleName(Process process)
		{
			string name = process.MainModule.ModuleName;
			if (name.StartsWith("mono", StringComparison.OrdinalIgnoreCase) && File.Exists("/proc/" + process.Id + "/cmdline"))
			{
				// /proc cmdline is NUL-separated. For example, "/opt/drv/LD_CONTROL_PC.exe" yields
				// "LD_CONTROL_PC.exe", which callers lowercase. With no .exe argument, the
				// runtime's module name is returned.
				foreach (string arg in File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0'))
				{
					if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
						return arg.Substring(arg.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
				}
			}
			return name;
		}
		/// <summary>
		/// Adopts running drivers not yet tracked. Each process is checked in its own try, so ones
		/// whose MainModule cannot be read are skipped. Only the first instance of each driver name
		/// is adopted, because later ones match an entry already in _processes.
		/// </summary>
		private void CollectAbandonedProcesses()
		{
			Process[] abandonedProcesses = Process.GetProcesses();

			foreach (Process abandonedProcess in abandonedProcesses)
			{
				try
				{
					if (DriverModuleName(abandonedProcess).ToLower() == "ld_control_pc.exe" || DriverModuleName(abandonedProcess).ToLower() == "vericube_control_pc.exe" || DriverModuleName(abandonedProcess).ToLower() == "mlv_control_pc.exe")
					{
						bool isfind = false;
						foreach (Process _process in this._processes)
						{
							if (DriverModuleName(_process).ToLower() == DriverModuleName(abandonedProcess).ToLower())
							{
								isfind = true;
								break;
							}
						}
						if (!isfind)
						{
							// EnableRaisingEvents is needed before Exited can fire for a process
							// this host did not start.
							abandonedProcess.EnableRaisingEvents = true;
							abandonedProcess.SynchronizingObject = this;
							abandonedProcess.Exited += new EventHandler(this.morpheus_Exited);
							this.AddProcess(abandonedProcess, "");
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer components disposed by Dispose; the notify icon and menu are created in this
		/// container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip menuNotify;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.ToolStripMenuItem menuContextNotifyClose;
		/// <summary>
		/// Builds the tray menu with a hidden "Close" item that later items are inserted above, and
		/// a form with zero client height whose only control is the startup label.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MorpheusHostForm));
			this.menuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuContextNotifyClose = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.labelStartup = new System.Windows.Forms.Label();
			this.menuNotify.SuspendLayout();
			this.SuspendLayout();

			// 
			// menuNotify
			// 
			this.menuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContextNotifyClose});
			this.menuNotify.Name = "menuNotify";
			this.menuNotify.Size = new System.Drawing.Size(153, 48);
			// 
			// menuContextNotifyClose
			// 
			this.menuContextNotifyClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuContextNotifyClose.Name = "menuContextNotifyClose";
			this.menuContextNotifyClose.Size = new System.Drawing.Size(152, 22);
			this.menuContextNotifyClose.Text = "Close";
			this.menuContextNotifyClose.Visible = false;
			this.menuContextNotifyClose.Click += new System.EventHandler(this.contextmenuNotifyClose_Click);
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.menuNotify;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Visible = true;
			// 
			// labelStartup
			// 
			this.labelStartup.AutoSize = true;
			this.labelStartup.Location = new System.Drawing.Point(12, 9);
			this.labelStartup.Name = "labelStartup";
			this.labelStartup.Size = new System.Drawing.Size(102, 13);
			this.labelStartup.TabIndex = 1;
			this.labelStartup.Text = "Starting Morpheus...";
			// 
			// MorpheusHostForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(155, 0);
			this.ControlBox = false;
			this.Controls.Add(this.labelStartup);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MorpheusHostForm";
			this.ShowInTaskbar = false;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(155, 0);
			this.Text = "MorpheusHost";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MorpheusHostForm_FormClosing);
			this.Load += new System.EventHandler(this.MorpheusHostForm_Load);
			this.menuNotify.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.Label labelStartup;
	}
}
