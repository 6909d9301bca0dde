/*
 * Keeps the state of one Morpheus device session: the device object, its timers and dialogs, login
 * and connection flags, and the address it was reached at. It exposes that state through
 * properties and events. Device replies arrive as DataReceivedEventArgs whose Tag holds an
 * XmlDocument. Each handler here reads one element of it, updates _deviceBusy, _pendingCommands or
 * a dialog, and then raises an event or sends follow-up commands through morpheusDevice.
 * _deviceBusy links the handlers: progress replies set it, a measurement result clears it, and an
 * update recommendation is reported at once only while it is 0.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Ixberel.IO.Configuration;
using Ixberel.IO.Report;
using Verifier.Device;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
	/// <summary>
	/// Fields, properties and events of the device session, and the replies that DispatchReceived
	/// hands on and no other piece holds.
	/// </summary>
	public partial class MorpheusDeviceDocument : DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer;
		private Verifier.Device.MorpheusDevice morpheusDevice;

		/// <summary>
		/// Holds CommandType and PendingCommandTypes values: what was asked for and what has
		/// arrived.
		/// </summary>
		private ArrayList _pendingCommands;
		private XmlDocument _config;

		private System.Timers.Timer _scanDelayTimer;
		/// <summary>
		/// ReceivedHardWareInfo stops this timer in the same step that closes _waitingDialog, so
		/// both end the wait together.
		/// </summary>
		private System.Timers.Timer _waitingDialogTimer;
		private System.Timers.Timer _transwin32ActiveTimer;

		private Form _dialog;
		private CalibrateDeviceDialog _calibrateDialog;
		private UserLoginDialog _loginDialog;
		private ActionWaitingWithTimeOutDialog _waitingDialog;
		private ConfigOrdernumberDialog _ordernumberDialog;
		private ManageOnlineCubeDialog _manageOnlineCubeDialog;
		private ConfigLicenceDialog _inputLicenceDialog;
		private GenerateCalibReferenceDialog _generateReferenceDialog;
		/// <summary>
		/// The first progress reply of an evaluation creates this dialog and later replies reuse
		/// it; CloseEvaluationProgress closes it and sets it back to null, so the next evaluation
		/// builds a new dialog.
		/// </summary>
		private EvaluationProgressDialog _evalProgressDialog;
		private Verifier.Device.DataMatrixCheckerEvalDialog _dataMatrixCheckerEvalDialog;
		private ScanLinkAdapter _scanLinkAdapter;
		private SerialPortWithWriteTimeOut _serialPortWithWritingTimeOut;

		private User _activeUser;
		private bool _isUserManagePossible;
		private bool _isUserManageActive;
		private bool _hasUserMangeFunction;
		private bool _isAutoConnection;
		private bool _connectionAccepted;
		private bool _passWordRequired;
		private string _deviceSavedPassWord;
		private bool _normalUserCanCalibrate;
		private bool _implizitHideAndSave;
		private bool _vrfVersionMissmatchMsgIsShown;
		private bool _createByLoadMeasure;
		/// <summary>
		/// 0 idle, 1 busy, 2 calibrating (MorpheusProgress.State).
		/// </summary>
		private int _deviceBusy;
		private uint _adjustmentResultError;
		private string _lastErrorMsg;
		/// <summary>
		/// Holds an update recommendation that came while the device was busy;
		/// ReceivedRecommendUpdate sets it back to null once it has reported it.
		/// </summary>
		private DeviceVersionInfo _recommendUpdate;
		private DateTime _generatedTime;
		private DateTime _disconnectedTime;

		private string _profileName;
		private string _deviceIp;
		private string _devicePort;
		private string _deviceMacAdresse;

		#endregion

		#region Properties

		public IDevice Device
		{
			// Device and Morpheus return the same object, one typed as the IDevice interface and
			// one as MorpheusDevice.
			get { return morpheusDevice; }
		}

		public Verifier.Device.MorpheusDevice Morpheus
		{
			get { return morpheusDevice; }
		}

		public bool Opened
		{
			// Returns false, rather than throwing, when there is no device object.
			get { return morpheusDevice != null && morpheusDevice.Opened; }
		}

		public bool PassWordRequired
		{
			get { return _passWordRequired; }
		}

		/// <summary>
		/// Connection state lives only in _pendingCommands: the property is true while the
		/// ConnectionPending marker is in the list. ArrayList.Contains compares with Equals, so a
		/// boxed enum value matches.
		/// </summary>
		public bool IsConnectionPending
		{
			get { return _pendingCommands.Contains(PendingCommandTypes.ConnectionPending); }
		}

		/// <summary>
		/// Both flags must be set; _isUserManageActive alone does not count when user management is
		/// not possible.
		/// </summary>
		public bool IsUserManageActive
		{
			get { return _isUserManagePossible && _isUserManageActive; }
		}

		public bool IsAdjustmentDialogOpened
		{
			get { return _pendingCommands.Contains(PendingCommandTypes.IsAdjustmentDlgOpen); }
		}

		public bool IsAutoConnection
		{
			get { return _isAutoConnection; }
		}

		/// <summary>
		/// Returns the raw MorpheusProgress.State number, so callers compare it with 0, 1 or 2
		/// rather than with true or false.
		/// </summary>
		public int IsDeviceBusy
		{
			get { return _deviceBusy; }
		}

		public string ProfileName
		{
			get { return _profileName; }
		}

		public string DeviceIp
		{
			get { return _deviceIp; }
			set { _deviceIp = value; }
		}

		public string DevicePort
		{
			get { return _devicePort; }
			set { _devicePort = value; }
		}

		public string DeviceMacAdresse
		{
			get { return _deviceMacAdresse; }
			set { _deviceMacAdresse = value; }
		}

		public bool CreateByLoadMeasure
		{
			get { return _createByLoadMeasure; }
			set { _createByLoadMeasure = value; }
		}

		public bool VrfVersionMissmatchMsgIsShown
		{
			get { return _vrfVersionMissmatchMsgIsShown; }
			set { _vrfVersionMissmatchMsgIsShown = value; }
		}

		public System.Timers.Timer Transwin32ActiveTimer
		{
			get { return _transwin32ActiveTimer; }
		}

		#endregion

		#region Events

		public event ConnectionControlEventHandler DeviceConnectionControl;
		public event DeviceEventHandler DeviceLoginAck;
		public event DeviceEventHandler DeviceLogoutAck;
		public event ReportEventHandler ErrorReceived;
		public event ReportEventHandler StatusReceived;
		public event ReportEventHandler LogReceived;
		public event DeviceEventHandler DeviceVersionChanged;
		public event DeviceEventHandler DeviceInfoChanged;
		public event DeviceEventHandler UserInfoChanged;
		public event DeviceEventHandler UserListRefreshed;
		public event DeviceEventHandler ConfigChanged;
		public event DeviceEventHandler ConfigDeviceChanged;
		public event DeviceEventHandler ConfigControlChanged;
		public event DeviceEventHandler ConfigDecodeChanged;
		public event DeviceEventHandler ConfigCodeSpecChanged;
		public event DeviceEventHandler ConfigPreferencesChanged;
		public event DeviceEventHandler DeviceKillPCMorpheus;
		public event DeviceEventHandler ViewActionEvent;

		/// <summary>
		/// Each raiser checks for subscribers first, because invoking an event that has no handlers
		/// throws a NullReferenceException.
		/// </summary>
		protected void OnDeviceConnectionControl(ConnectionControlEventArgs e)
		{
			if (this.DeviceConnectionControl != null) this.DeviceConnectionControl(this, e);
		}
		protected void OnDeviceLoginAck(DeviceEventArgs e)
		{
			if (this.DeviceLoginAck != null) this.DeviceLoginAck(this, e);
		}
		protected void OnDeviceLogoutAck(DeviceEventArgs e)
		{
			if (this.DeviceLogoutAck != null) this.DeviceLogoutAck(this, e);
		}
		/// <summary>
		/// Report handlers take only the arguments, so no sender is passed to them.
		/// </summary>
		protected void OnErrorReceived(ReportEventArgs e)
		{
			if (this.ErrorReceived != null) this.ErrorReceived(e);
		}
		protected void OnStatusReceived(ReportEventArgs e)
		{
			if (this.StatusReceived != null) this.StatusReceived(e);
		}
		protected void OnLogReceived(ReportEventArgs e)
		{
			if (this.LogReceived != null) this.LogReceived(e);
		}
		protected void OnDeviceVersionChanged(DeviceEventArgs e)
		{
			if (this.DeviceVersionChanged != null) this.DeviceVersionChanged(this, e);
		}
		protected void OnDeviceInfoChanged(DeviceEventArgs e)
		{
			if (this.DeviceInfoChanged != null) this.DeviceInfoChanged(this, e);
		}
		protected void OnUserInfoChanged(DeviceEventArgs e)
		{
			if (this.UserInfoChanged != null) this.UserInfoChanged(this, e);
		}
		protected void OnUserListRefreshed(DeviceEventArgs e)
		{
			if (this.UserListRefreshed != null) this.UserListRefreshed(this, e);
		}
		protected void OnConfigChanged(DeviceEventArgs e)
		{
			if (this.ConfigChanged != null) this.ConfigChanged(this, e);
		}
		protected void OnConfigDeviceChanged(DeviceEventArgs e)
		{
			if (this.ConfigDeviceChanged != null) this.ConfigDeviceChanged(this, e);
		}
		protected void OnConfigControlChanged(DeviceEventArgs e)
		{
			if (this.ConfigControlChanged != null) this.ConfigControlChanged(this, e);
		}
		protected void OnConfigDecodeChanged(DeviceEventArgs e)
		{
			if (this.ConfigDecodeChanged != null) this.ConfigDecodeChanged(this, e);
		}
		protected void OnConfigCodeSpecChanged(DeviceEventArgs e)
		{
			if (this.ConfigCodeSpecChanged != null) this.ConfigCodeSpecChanged(this, e);
		}
		protected void OnConfigPreferencesChanged(DeviceEventArgs e)
		{
			if (this.ConfigPreferencesChanged != null) this.ConfigPreferencesChanged(this, e);
		}
		protected void OnDeviceKillPCMorpheus(DeviceEventArgs e)
		{
			if (this.DeviceKillPCMorpheus != null) this.DeviceKillPCMorpheus(this, e);
		}

		/// <summary>
		/// Lets a view raise ViewActionEvent through the document.
		/// </summary>
		public void FireViewActionEvent(DeviceEventArgs e)
		{
			if (this.ViewActionEvent != null) this.ViewActionEvent(this, e);
		}

		/// <summary>
		/// Sends a command without data to the device.
		/// </summary>
		public void SendCommand(CommandType cmd)
		{
			// Without a device object the command is dropped without notice.
			if (morpheusDevice != null)
			{
				morpheusDevice.Send(cmd);
			}
		}

		#endregion

		#region Replies without their own piece

		/// <summary>
		/// Hardware data requested by RequestHardWareInfo: ends the waiting dialog and hands the
		/// data on as a device info change. Called with null when the device is not open.
		/// </summary>
		private void ReceivedHardWareInfo(DataReceivedEventArgs e)
		{
			// The timer is stopped and the dialog closed whether or not data came, so a call with
			// null only ends the wait.
			if (_waitingDialogTimer != null)
			{
				_waitingDialogTimer.Stop();
			}
			if (_waitingDialog != null)
			{
				_waitingDialog.Close();
				_waitingDialog = null;
			}
			// Only an XmlDocument tag is handed on; any other tag ends the wait without raising an
			// event.
			if (e != null && e.Tag is XmlDocument)
			{
				OnDeviceInfoChanged(new DeviceEventArgs(morpheusDevice, e.Tag));
			}
		}

		/// <summary>
		/// An update recommendation (RECOMMENDUPDATE: ACTUALVERSION, REQUIREDVERSION,
		/// PCMORPHEUSVERSION, FILENAME) is kept and reported as a config change; while the device is
		/// busy it waits for the ready acknowledgement or the disconnect.
		/// </summary>
		private void ReceivedRecommendUpdate(DataReceivedEventArgs e)
		{
			XmlDocument doc = e.Tag as XmlDocument;
			// A reply without RECOMMENDUPDATE is ignored and leaves any recommendation already
			// kept as it is.
			if (doc == null || doc.DocumentElement["RECOMMENDUPDATE"] == null) return;
			XmlNode node = doc.DocumentElement["RECOMMENDUPDATE"];
			// AttributeValue passes missing attributes through as null. The user name is empty
			// when no one is logged in, and the device name and serial number are read from
			// morpheusDevice.
			_recommendUpdate = new DeviceVersionInfo(
				AttributeValue(node, "ACTUALVERSION"), AttributeValue(node, "REQUIREDVERSION"),
				AttributeValue(node, "PCMORPHEUSVERSION"), morpheusDevice.Name,
				_activeUser != null ? _activeUser.Name : "", AttributeValue(node, "FILENAME"),
				_deviceIp, morpheusDevice.SerialNumber);
			// Only an idle device (0) reports at once; while it is busy (1) or calibrating (2),
			// the recommendation stays in _recommendUpdate. After it is reported, the field is
			// cleared so nothing is left waiting.
			if (_deviceBusy == 0)
			{
				OnConfigChanged(new DeviceEventArgs(morpheusDevice, new DeviceVersionInfo(_recommendUpdate)));
				_recommendUpdate = null;
			}
		}

		/// <summary>
		/// Returns null rather than throwing when the attribute is absent.
		/// </summary>
		private static string AttributeValue(XmlNode node, string name)
		{
			return (node.Attributes[name] != null) ? node.Attributes[name].Value : null;
		}

		/// <summary>
		/// The device confirms a reset (laser exchange or default configuration); RESULT other
		/// than 0 means it failed.
		/// </summary>
		private void ReceivedResetAck(DataReceivedEventArgs e)
		{
			// success starts as true, so the empty catch leaves it true when RESETACK or RESULT is
			// missing or is not a number. RESULT="0" gives true and RESULT="3" gives false.
			bool success = true;
			try
			{
				success = int.Parse((e.Tag as XmlDocument).DocumentElement["RESETACK"].Attributes["RESULT"].Value) == 0;
			}
			catch { }
			HandleResetAck(ref success);
		}

		/// <summary>
		/// After a successful reset the configuration is read again so dialogs and views show the
		/// device's values; a failed one is reported.
		/// </summary>
		private void HandleResetAck(ref bool success)
		{
			// On success the config request goes out before the status request, and both need a
			// device object. On failure nothing is sent, and the error event is raised instead of
			// the log event.
			ReportEventArgs args = new ReportEventArgs();
			if (success)
			{
				args.TextID = "MorpheusDeviceDocument.Reset.Done";
				args.ErrorLevel = LogLevels.Info;
				OnLogReceived(args);
				if (morpheusDevice != null)
				{
					morpheusDevice.Send(CommandType.RequestConfig);
					morpheusDevice.Send(CommandType.RequestStatus);
				}
			}
			else
			{
				args.TextID = "MorpheusDeviceDocument.Reset.Failed";
				args.ErrorLevel = LogLevels.Error;
				OnErrorReceived(args);
			}
		}

		/// <summary>
		/// Acknowledgement of StopScanning: a device error in it is shown.
		/// </summary>
		private void ReceivedStopScanAck(DataReceivedEventArgs e)
		{
			ShowAckError(e, "STOPSCANACK", "Stop Scan");
		}

		/// <summary>
		/// Acknowledgement of StopMeasuring: the measurement and its progress dialog end.
		/// </summary>
		private void ReceivedStopMeasureAck(DataReceivedEventArgs e)
		{
			// ArrayList.Remove takes out the first ExecutingJob marker and does nothing when there
			// is none. The progress dialog is closed before any device error is shown.
			_pendingCommands.Remove(PendingCommandTypes.ExecutingJob);
			CloseEvaluationProgress();
			ShowAckError(e, "STOPMEASUREACK", "Stop Measure");
		}

		private void ShowAckError(DataReceivedEventArgs e, string nodeName, string caption)
		{
			// Nothing is shown unless the reply has the named acknowledgement element and that
			// element has an ERRMSG child.
			XmlDocument doc = e.Tag as XmlDocument;
			if (doc == null || doc.DocumentElement[nodeName] == null) return;
			XmlNode node = doc.DocumentElement[nodeName]["ERRMSG"];
			if (node != null)
			{
				ShowErrorMessage(node, caption);
			}
		}

		/// <summary>
		/// Evaluation progress (PROGRESS: MAX, ITER, MSG). While ITER is below MAX the device is
		/// busy and the progress dialog shows the state; at MAX the dialog closes.
		/// </summary>
		private void ReceivedProcessEvaluation(DataReceivedEventArgs e)
		{
			XmlDocument doc = e.Tag as XmlDocument;
			if (doc == null || doc.DocumentElement["PROGRESS"] == null) return;
			XmlNode node = doc.DocumentElement["PROGRESS"];
			// MAX falls back to 100 and ITER to 0 when they are missing or are not numbers, so a
			// PROGRESS node without them counts as busy at 0 of 100.
			int max = 100;
			int iter = 0;
			try { max = int.Parse(node.Attributes["MAX"].Value); } catch { }
			try { iter = int.Parse(node.Attributes["ITER"].Value); } catch { }
			string msg = AttributeValue(node, "MSG") ?? "";
			// With MAX=10 and ITER=3 the device becomes busy and the dialog shows 3 of 10. ITER=10
			// or more makes it idle and closes the dialog.
			if (iter < max)
			{
				_deviceBusy = (int)MorpheusProgress.State.eBusy;
				// The main form owns the dialog, and Show does not block, so further progress
				// replies can update it.
				if (_evalProgressDialog == null)
				{
					_evalProgressDialog = new EvaluationProgressDialog(this.morpheusDevice);
					_evalProgressDialog.Owner = DocumentManager.MainFormApp;
					_evalProgressDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				}
				_evalProgressDialog.SetProgress(max, iter, msg);
				if (!_evalProgressDialog.Visible)
				{
					_evalProgressDialog.Show();
				}
			}
			else
			{
				_deviceBusy = (int)MorpheusProgress.State.eIdle;
				CloseEvaluationProgress();
			}
		}

		private void CloseEvaluationProgress()
		{
			if (_evalProgressDialog != null)
			{
				_evalProgressDialog.Close();
				_evalProgressDialog = null;
			}
		}

		/// <summary>
		/// The result of a measurement: the evaluation has ended and the result becomes a scan
		/// document.
		/// </summary>
		private void ReceivedMeasureResult(DataReceivedEventArgs e)
		{
			// Only busy is reset to idle; a calibrating state (2) is left as it is. The progress
			// dialog is closed in every case before the result is processed.
			if (_deviceBusy == (int)MorpheusProgress.State.eBusy)
			{
				_deviceBusy = (int)MorpheusProgress.State.eIdle;
			}
			CloseEvaluationProgress();
			ProcessSymbolresult(e);
		}

		#endregion
	}
}
