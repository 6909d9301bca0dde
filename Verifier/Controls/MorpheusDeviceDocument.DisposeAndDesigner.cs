/*
 * Holds three parts of the device document control: a static check for unfinished measurements,
 * disposal, and designer setup. The check finds the device document for a given document and scans
 * the manager's ScanDocuments bound to it for an unfinished data type whose XML result is still
 * incomplete. While scanning it can also close the finished ones. Dispose first detaches the
 * handlers from the timers, the device, the dialogs and the scan link adapter, then disposes those
 * objects. It relies on the components container that InitializeComponent creates, together with
 * the polling timer and the device component.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Timers;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;

using Verifier.Device;
using Ixberel.IO.Report;
using Ixberel.IO.Localization;
using Ixberel.IO.Configuration;


namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : Verifier.Controls.DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{
		#region Public Member

		/// <summary>
		/// Static readonly, so it is read from BasicFunctions.DefaultCulture once, when the type is
		/// initialized.
		/// </summary>
		public static readonly CultureInfo EnCulture = BasicFunctions.DefaultCulture;

		#endregion


		#region Property

		// If one exists and is not finished yet, return true.
		public static bool HasDeviceNotCompleteMeasure(IDocumentManager documentManager, IDocument document, bool closeFinishedDocument)
		{
			if(document == null)
				return false;
			
			if(document.DeviceDocument == null)
				return false;
			if(document.DeviceDocument.Device == null)
				return false;

			bool bret = false;
			// Without a device document the method returns false, so only documents attached to a
			// live device are scanned.
			IDocument devDocu = documentManager.GetDeviceDocument(document);
			if(devDocu != null) 
			{
				int documentCount = documentManager.Documents.Count;
				IDocument documentOfDevice = null;
				if(documentCount>0)
				{
					// Walks from the last index down, so a document closed at the current index
					// does not shift the indices still to be visited.
					for(int idx = documentCount-1;idx>=0 ;idx --) 
					{
						// An exception on one document is swallowed and the loop goes on with the
						// next lower index.
						try
						{
							documentOfDevice = documentManager.Documents[idx];
							// If document is ScanDocument will check whether the measure is completed
							if(documentOfDevice is Verifier.Controls.ScanDocument && 
							   documentOfDevice.DeviceDocument == devDocu) 
							{
								DocumentDataTypes measureDataType = (documentOfDevice as ScanDocument).DataType;
								// Only the five Unfinished data types are checked. Any other type
								// counts as finished and is skipped, and when
								// closeFinishedDocument is set it is first closed silently.
								switch(measureDataType)
								{
								case DocumentDataTypes.MultiUnfinished:
								case DocumentDataTypes.StackedUnfinished:
								case DocumentDataTypes.Multi2DUnfinished:
								case DocumentDataTypes.CompositeUnfinished:
								case DocumentDataTypes.StaticModuleUnfinished:
									// The helper reports completeness of the first child of the
									// result root, so its value is negated to mean "still
									// unfinished".
									bret = !ScanDocument.IsCompleteMeasureDocumentIgnoreDocument((documentOfDevice as ScanDocument).XmlResult.DocumentElement.FirstChild);
									break;
								default:
									if(closeFinishedDocument)
									{
										documentManager.CloseDocument(documentOfDevice,RequireSaveTypes.Silent, true, false);
										documentCount = devDocu.Documents.Count;
									}									
									continue;
								}
								// The first unfinished document ends the scan, and true is
								// returned.
								if(bret)
									break;
							}
						}
						catch(System.Exception exp)
						{
							exp.ToString();
						}
					}
				}
			}
			else
				return false;

			return bret;
		}
		#endregion
	

		/// <summary>
		/// Cleanup runs only when disposing and after InitializeComponent has created components.
		/// Handlers are removed before each object is disposed, so no late timer, device or dialog
		/// callback reaches a document that is being torn down.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) 
			{
				
				// Cleared first, so code that checks this flag treats the connection as gone for
				// the rest of the teardown.
				_connectionAccepted = false;

				timer.Tick -= new System.EventHandler(this.timer_Tick);

				if(_transwin32ActiveTimer != null)
				{
					_transwin32ActiveTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_transwin32ActiveTimer_Elapsed);
					_transwin32ActiveTimer.Dispose();
					_transwin32ActiveTimer = null;
				}


				if(morpheusDevice != null) 
				{
					morpheusDevice.Received -= new Verifier.Device.DataReceivedEventHandler(this.morpheusDevice_Received);
					morpheusDevice.StateChanged -= new Verifier.Device.DeviceEventHandler(this.morpheusDevice_StateChanged);
					morpheusDevice.ConnectionControl -= new Verifier.Device.ConnectionControlEventHandler(morpheusDevice_ConnectionControl);
				}

				if(_waitingDialogTimer != null) 
				{
					_waitingDialogTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_waitingDialogTimer_Elapsed);
					_waitingDialogTimer.Dispose();
					_waitingDialogTimer = null;
				}

				if(_dialog != null) 
				{
					_dialog.FormClosing -= new FormClosingEventHandler(_dialog_FormClosing);
					_dialog.Dispose();
					_dialog = null;
				}
				if(_evalProgressDialog != null) 
				{
					_evalProgressDialog.Dispose();
				}
				if(_calibrateDialog != null) 
				{
					_calibrateDialog.Dispose();
				}
				if(_dialog != null)
				{
					_dialog.Dispose();
				}

				if(_loginDialog != null)
				{
					_loginDialog.Dispose();				
				}

				if(_waitingDialog != null)
				{
					_waitingDialog.Dispose();				
				}

				if(_scanLinkAdapter != null)
				{									
					_scanLinkAdapter.EvaluationCompleted -= new Verifier.Device.DataReceivedEventHandler(_scanLinkAdapter_EvaluationCompleted);					
					_scanLinkAdapter.Dispose();
					_scanLinkAdapter = null;
				}

				if(_waitingDialogTimer != null) 
				{
					_waitingDialogTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_waitingDialogTimer_Elapsed);
					_waitingDialogTimer.Dispose();
					_waitingDialogTimer = null;
				}
				if(_scanDelayTimer != null) 
				{
					_scanDelayTimer.Dispose();
					_scanDelayTimer = null;
				}
				if(_serialPortWithWritingTimeOut != null) 
				{
					_serialPortWithWritingTimeOut.Dispose();
				}

				// The view is disposed here only when it is the device view type, and before the
				// container.
				if(this.View is Verifier.Controls.MorpheusDeviceView)
				{
					(this.View as Verifier.Controls.MorpheusDeviceView).Dispose();
				}

				// Disposes the timer and morpheusDevice, because both were created with this
				// container in InitializeComponent.
				components.Dispose();
			}
			
			// Runs whether or not disposing is set, so the base class always releases its own
			// resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the polling timer with an 8000 ms interval and the device component inside the
		/// components container, which Dispose later releases. The device starts unconnected and of
		/// unknown type, and its received, state and connection events are wired to this document.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.morpheusDevice = new Verifier.Device.MorpheusDevice(this.components);
			// 
			// timer
			// 
			this.timer.Interval = 8000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// morpheusDevice
			// 
			this.morpheusDevice.Name = "Unknown";
			this.morpheusDevice.SerialNumber = "";
			this.morpheusDevice.State = Verifier.Device.DeviceStates.Unconnected;
			this.morpheusDevice.SWVersion = null;
			this.morpheusDevice.BuildNumber = null;
			this.morpheusDevice.Type = Verifier.Device.DeviceTypes.Unknown;
			this.morpheusDevice.Received += new Verifier.Device.DataReceivedEventHandler(this.morpheusDevice_Received);
			this.morpheusDevice.StateChanged += new Verifier.Device.DeviceEventHandler(this.morpheusDevice_StateChanged);
			this.morpheusDevice.ConnectionControl += new Verifier.Device.ConnectionControlEventHandler(this.morpheusDevice_ConnectionControl);

		}

		#endregion





	}
}
