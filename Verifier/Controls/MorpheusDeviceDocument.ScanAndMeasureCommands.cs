/*
 * Turns user scan, measure, live-image, recall and job commands into messages sent through
 * morpheusDevice, and handles some of the device replies. Many requests that expect a reply add a
 * marker to _pendingCommands, which holds both CommandType and PendingCommandTypes values;
 * handlers such as ReceivedProcessScanAck and ProcessConfigJobs act only while their markers are
 * present and remove them afterwards. _scanDelayTimer.Enabled works as a busy flag: StopScanning,
 * SingleMeasure and NextMeasure set it, and the two measure methods do nothing while it is set.
 * Job execution runs from RequestConfigJobs through ProcessConfigJobs and ConfigJobDialog into
 * RequestExecuteJob, which sends one file of the DOJOB list per call; RequestStopExecutingJobs
 * ends it by dropping that list. Most GUI side effects sit in empty catch blocks, so a failing
 * view or dialog step does not undo a command already sent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Timers;

using Ixberel.IO.Configuration;
using Ixberel.IO.Localization;
using Ixberel.IO.Report;
using Ixberel.VrfDataServerClient;
using Verifier.Device;
using Verifier.Network.Morpheus;

namespace Verifier.Controls
{
	public partial class MorpheusDeviceDocument : Verifier.Controls.DocumentBase, IDocument, IDocumentDevice, IDocumentExport
	{   
        #region IDocumentDevice .....

        /// <summary>
        /// Sends the scan command first. A device that exists but is not opened ends the call here,
        /// so the GUI switch and the waiting dialog never appear without a scan having been sent.
        /// The device type parsed from the serial number then decides whether that extra feedback
        /// is shown.
        /// </summary>
        public void SingleScan()
        {
            if( morpheusDevice != null )
            {
                if( morpheusDevice.Opened ) 
                    morpheusDevice.Send( CommandType.SingleScan );
                else
                    return;
            }

            Verifier.Device.DeviceTypes type=DeviceType.Parse(morpheusDevice.SerialNumber);

            // Only these six MLV and CK2D types get the GUI switch, overlay text and waiting
            // dialog. Every other type receives only the SingleScan command above.
            if(type==DeviceTypes.DevMLV || type==DeviceTypes.DevMLVPlus
                || type ==DeviceTypes.DevMLVCube || type==DeviceTypes.DevMLVCubePlus
                || type==DeviceTypes.DevCK2D ||type== DeviceTypes.DevCK2DPlus)
            {
            #region Bei Software automatisch von Live-BIld auf Scan-Bild umschalten
            try
            {
                // A TARGETGUI node with ACTION=DoScan under a fresh VERIFIER root switches the
                // device GUI to the scan image. A failure here is swallowed, so the overlay and
                // dialog steps still run.
                System.Xml.XmlDocument xmlData=new XmlDocument();
                xmlData.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
                System.Xml.XmlNode nodeTargetGui=Ixberel.IO.Configuration.SettingFile.InsertNode(xmlData,xmlData.DocumentElement,"TARGETGUI");
                Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,nodeTargetGui,"ACTION","DoScan");

                morpheusDevice.Send((CommandType) CommandType.TargetGUI,xmlData);					
            }
            catch{}
            #endregion Bei Software automatisch von Live-BIld auf Scan-Bild umschalten

            #region WarteFenster auf userControl einblenden 

            try
            {
                // The leading semicolon is part of the overlay text. RequestStartLiveScan uses the
                // same form with WaitForLive, and RequestStopLiveScan clears the overlay with an
                // empty string.
                string actionText=";WaitForScan";
                ((MorpheusDeviceView)this.View).AddTextOnImage(actionText);
            }
            catch{}

            try
            {
                #region WarteDialog schließen, wenn aktiv
                // Any dialog left from an earlier scan is closed and dropped. After this block a
                // new ActionWaitingWithTimeOutDialog is therefore always created, bound to the
                // current device and owned by the main form.
                if( this._waitingDialog!=null )
                {
                    ((System.Windows.Forms.Form)this._waitingDialog).Close();
                    this._waitingDialog = null;
                }
                #endregion WarteDialog schließen, wenn aktiv

                if( this._waitingDialog == null ) 
                {
                    this._waitingDialog = new ActionWaitingWithTimeOutDialog(this.morpheusDevice);
                    ((System.Windows.Forms.Form)this._waitingDialog).Owner = DocumentManager.MainFormApp;
                }
                string message="Scanning, Please wait...";
                // The English text is the default value, and Translate may replace it through the
                // ref parameter.
                Localizator.Translate("Report.Status.Morpheus.Scanning",ref message);
                this._waitingDialog.MessageString = message;
                // The dialog cannot be closed by the user and is placed manually 100 pixels right
                // of and below the main form's corner. For example, a main form at (200,150) puts
                // the dialog at (300,250).
                this._waitingDialog.CanBeClosed = false;
                ((System.Windows.Forms.Form)this._waitingDialog).Owner.Focus();
                ((System.Windows.Forms.Form)this._waitingDialog).StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                ((System.Windows.Forms.Control)this._waitingDialog).Left = DocumentManager.MainFormApp.Location.X+100;
                ((System.Windows.Forms.Control)this._waitingDialog).Top  = DocumentManager.MainFormApp.Location.Y+100;
                ((System.Windows.Forms.Control)this._waitingDialog).Show();

                // Stopping first makes the interval start again for this scan. The counters
                // restart at 1 of a maximum of 4.
                this._waitingDialogTimer.Stop();
                this._waitingMaxTimes=4;
                this._waitingTimes =1;
                this._waitingDialogTimer.Start();
            }
            catch{}
            #endregion WarteFenster auf userControl einblenden
            }
        }
        public void StartScanning() 
		{
			if( morpheusDevice != null ) 
			{   
				morpheusDevice.Send( CommandType.StartScan );
			}
		}
		/// <summary>
		/// After StopScan the busy flag _scanDelayTimer is enabled, so SingleMeasure and
		/// NextMeasure ignore calls until it is disabled again.
		/// </summary>
		public void StopScanning() 
		{
			if( morpheusDevice != null ) 
			{    
				morpheusDevice.Send( CommandType.StopScan );
					
				this._scanDelayTimer.Enabled=true;
			}
		}
		/// <summary>
		/// Returns false after an error box when the user lacks the scan right. It also returns
		/// false when no profile is selected and the user cannot configure the device; that case
		/// additionally opens profile management. Any exception inside leaves hasRight at true, so
		/// the measure is allowed.
		/// </summary>
		public bool CheckHasRightToMeasureCode()
		{
			bool hasRight = true;

			try
			{
			    if(!this.HasRightToScan())
				{
					string str;
					str="Current User has no right to evaluate codes!";
					str = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.UserNoRightEvaluateCodes",str,"");
					FlexibleMessagingBox.Show(str, Application.ProductName, MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return false;
				} 
        
				// A user with the configure right may measure without a profile; everyone else
				// needs a non-empty _profileName.
				if( String.IsNullOrEmpty(this._profileName) && !this.HasRightToConfigureMorpheus() )
				{
					string str;
					str="Current user must work with one selected profile. Please select one Profile.";
					str = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.NoProfileSelectedForCurrentUser",str,"");
					FlexibleMessagingBox.Show(str, Application.ProductName, MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					this.RequestManageProfiles();
					return false;
				}
			}
			catch
			{}
			return hasRight;
		}
		/// <summary>
		/// Runs the rights check, then acts only when the busy flag is clear. The flag stays set on
		/// every path below, including the early returns.
		/// </summary>
		public void SingleMeasure() 
		{
			if(!CheckHasRightToMeasureCode())return;

			// just execute, if no multi-measure-command was come before
			if( !this._scanDelayTimer.Enabled )
			{
   				// Set this flag
				this._scanDelayTimer.Enabled=true;
                #region Behandlung der Bestellnummer-automatisch-vor-jeder-messung-abfragen-Konfiguration
                try
                {
                    int autoEditOrdernumber=Ixberel.IO.Configuration.Configuration.User.AutoEditOrdernumber;
                    // With the BeforeMeasure setting the measure command is never sent from this
                    // branch. An unfinished measure on the active document blocks it with a
                    // warning. Otherwise the order number dialog is requested, and
                    // AutoOrderNumberBeforeSingleMeasure is added to the pending commands instead
                    // of the measure.
                    if(autoEditOrdernumber==(int)MorpheusUserConfig.AutoEditOrdernumberCommands.BeforeMeasure)
                    {
                        bool hasNotCompleteMeasure=HasDeviceNotCompleteMeasure(this._documentmanager,this._documentmanager.ActiveDocument,false);
                        if(hasNotCompleteMeasure)
                        {
                            string str="The current measurement has been not finished and the order number has been configured as 'Ask order number automatically before each measurement'. Single measurement is therefore not allowed.";
                            str = Localizator.TranslateWithMessageID("TransWin32.ErrorMsg.SingleMeasureNotAllowBecauseOfAskOrderNumberBeforeMeasure",str,"");
                            DocumentManager.ShowErrorMessage(null,str,Verifier.Device.MessageTypes.Warning,true);
                            return;
                        }
                        // info to gui, that the hardware target must wait with next measurement
                        try
                        {
                            System.Xml.XmlDocument xmlData=new XmlDocument();
                            xmlData.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
                            System.Xml.XmlNode nodeTargetGui=Ixberel.IO.Configuration.SettingFile.InsertNode(xmlData,xmlData.DocumentElement,"TARGETGUI");
                            Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,nodeTargetGui,"ACTION","OpenOrderNumberDialogBeforeMeasure");
                            this.morpheusDevice.Send((CommandType) CommandType.TargetGUI,xmlData);					
                        }
                        catch{}
                        // eintrag in commandlist, further request and commands are blocked now
                        this._pendingCommands.Add(PendingCommandTypes.AutoOrderNumberBeforeSingleMeasure);
                        // Returning here keeps CommandType.SingleMeasure from being sent in this
                        // call.
                        this.RequestConfigOrdernumber(false);
                        return;
                    }
                    else if(autoEditOrdernumber==(int)MorpheusUserConfig.AutoEditOrdernumberCommands.OnOrderNumberChange)
                    {
                        // With OnOrderNumberChange, an order number dialog that is still open is
                        // closed before the measure command goes out.
                        if(this._ordernumberDialog!=null)this._ordernumberDialog.Close();
                    }
                }
                catch{}
                #endregion Behandlung der Bestellnummer-automatisch-vor-jeder-messung-abfragen-Konfiguration
                // Reached for OnOrderNumberChange, for any other setting value, or when reading
                // the setting threw, since the empty catch falls through to the send.
                if( this.morpheusDevice != null )
					this.morpheusDevice.Send( CommandType.SingleMeasure );
			}
		}
		/// <summary>
		/// Follows the same flow as SingleMeasure, but the unfinished-measure test is inverted.
		/// With BeforeMeasure the order number is requested only when no measure is open, that is
		/// before the first step of a new multi-measure. Later steps go straight to NextMeasure.
		/// </summary>
		public void NextMeasure() 
		{
			if(!CheckHasRightToMeasureCode())return;
			
			// just execute, if no multi-measure-command was come before
			if( !this._scanDelayTimer.Enabled )
			{
				// Set this flag
				this._scanDelayTimer.Enabled=true;
                #region Behandlung der Bestellnummer-automatisch-vor-jeder-messung-abfragen-Konfiguration
                try
                {
                    int autoEditOrdernumber=Ixberel.IO.Configuration.Configuration.User.AutoEditOrdernumber;
                    if(autoEditOrdernumber==(int)MorpheusUserConfig.AutoEditOrdernumberCommands.BeforeMeasure)
                    {
                        bool hasNotCompleteMeasure=HasDeviceNotCompleteMeasure(this._documentmanager,this._documentmanager.ActiveDocument,false);
                        // For example, a first call with no open measure requests the dialog, adds
                        // AutoOrderNumberBeforeMultiMeasure and sends nothing. A call while a
                        // measure is open skips this block and sends NextMeasure.
                        if(!hasNotCompleteMeasure)
                        {
                            // info to gui, that the hardware target must wait with next measurement
                            try
                            {
                                System.Xml.XmlDocument xmlData=new XmlDocument();
                                xmlData.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
                                System.Xml.XmlNode nodeTargetGui=Ixberel.IO.Configuration.SettingFile.InsertNode(xmlData,xmlData.DocumentElement,"TARGETGUI");
                                Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,nodeTargetGui,"ACTION","OpenOrderNumberDialogBeforeMeasure");
                                this.morpheusDevice.Send((CommandType) CommandType.TargetGUI,xmlData);					
                            }
                            catch{}
                            // eintrag in commandlist, further request and commands are blocked now
                            this._pendingCommands.Add(PendingCommandTypes.AutoOrderNumberBeforeMultiMeasure);
                            this.RequestConfigOrdernumber(false);
                            return;
                        }
                    }
                    else if(autoEditOrdernumber==(int)MorpheusUserConfig.AutoEditOrdernumberCommands.OnOrderNumberChange)
                    {
                        if(this._ordernumberDialog!=null)this._ordernumberDialog.Close();
                    }
                }
                catch{}
                #endregion Behandlung der Bestellnummer-automatisch-vor-jeder-messung-abfragen-Konfiguration
                if( this.morpheusDevice != null )
					this.morpheusDevice.Send( CommandType.NextMeasure );
			}
		}
		/// <summary>
		/// StartMeasure is gated only by the rights check, not by the busy flag or the order number
		/// setting.
		/// </summary>
		public void StartMeasuring() 
		{
			if(!CheckHasRightToMeasureCode())return;
			
			if( this.morpheusDevice != null ) 
			{
				this.morpheusDevice.Send( CommandType.StartMeasure );				
			}
		}
		/// <summary>
		/// While a job list runs, stopping only ends that list through RequestStopExecutingJobs and
		/// sends nothing to the device. Otherwise the command depends on whether the last progress
		/// state was eBusy.
		/// </summary>
		public void StopMeasuring() 
		{
			if(this._pendingCommands.Contains(PendingCommandTypes.ExecutingJobList))
			{   
					this.RequestStopExecutingJobs();
			}
			else
			{
				if( this.morpheusDevice != null ) 
				{   // ist Device auf busy? 
					// dann fuege "STOP" in MessageQueue ein für Controlling-Window : "progress"
					if(_deviceBusy==(int)Verifier.Device.MorpheusProgress.State.eBusy )
					{	
						this.morpheusDevice.Send( CommandType.StopEvaluation );
						// A progress dialog that exists but is hidden is closed and replaced,
						// while a visible one is reused as it is.
						if(this._evalProgressDialog!=null && !this._evalProgressDialog.Visible)
						{
							this._evalProgressDialog.Close();
							this._evalProgressDialog=null;
						}                   
						if( this._evalProgressDialog==null )
						{
							this._evalProgressDialog= new EvaluationProgressDialog(this.morpheusDevice);
							this._evalProgressDialog.Owner = DocumentManager.MainFormApp;
						}
						this._evalProgressDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
						this._evalProgressDialog.Show();
						this._evalProgressDialog.StopEvaluation();
					}
					else
						this.morpheusDevice.Send( CommandType.StopMeasure );
				}
			}
		} 
		
		// scan data
		public void ProcessScan( XmlDocument xmlScan ) 
		{   
			// Accepts two input shapes. A document whose root already has a PROCESSSCAN child is
			// sent as it is. One with only a SCAN child is wrapped into a new VERIFIER/PROCESSSCAN
			// document. Either way the send happens only when SettingFile.ReplaceNode returns true
			// for SCAN, and the ProcessScan marker lets ReceivedProcessScanAck accept the reply.
			if(xmlScan==null)
			{
				xmlScan=null;
				return;
			}

			if( morpheusDevice != null ) 
			{
				// PROCESSSCAN takes precedence when both children exist, because the SCAN branch
				// is tried only when it is missing.
				XmlNode node=xmlScan.DocumentElement["PROCESSSCAN"];
				if( node != null )
				{
					if( SettingFile.ReplaceNode( "SCAN", xmlScan.DocumentElement, node) ) 
					{
						this.morpheusDevice.Send( CommandType.ProcessScan, xmlScan );					
						this._pendingCommands.Add( CommandType.ProcessScan );
					};
				}
				else if( xmlScan.DocumentElement["SCAN"] != null )
				{
					// The new document holds an empty PROCESSSCAN node as the ReplaceNode target
					// for the input's SCAN node, and this new document, not xmlScan, is what gets
					// sent.
					XmlDocument docProcessing=new XmlDocument();
					docProcessing.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");

					node=Ixberel.IO.Configuration.SettingFile.InsertNode(docProcessing,docProcessing.DocumentElement,"PROCESSSCAN");
					if( SettingFile.ReplaceNode( "SCAN", xmlScan.DocumentElement, node) ) 
					{
						this.morpheusDevice.Send( CommandType.ProcessScan, docProcessing );					
						this._pendingCommands.Add( CommandType.ProcessScan );
					}
				}
			}
			xmlScan=null;
		}
		private void ReceivedProcessScanAck(DataReceivedEventArgs e)
		{	
			// An acknowledgement without a pending ProcessScan marker is ignored. Each marked send
			// is therefore handled at most once here.
			if( this._pendingCommands.Contains( CommandType.ProcessScan ) ) 
			{
				this._pendingCommands.Remove( CommandType.ProcessScan );

				try 
				{
					// Builds a progress document at ITER 0 of MAX 100 with STATE and MSG 0, plus a
					// TARGETGUI DoEvaluation action. It is first passed to
					// ReceivedProcessEvaluation as if an EVAL message had arrived, and then the
					// same document is sent to the device as TargetGUI.
					XmlDocument xmlData=new XmlDocument();
					xmlData.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
					XmlNode node=Ixberel.IO.Configuration.SettingFile.InsertNode(xmlData,xmlData.DocumentElement,"PROGRESS");
					Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,node,"MAX","100");
					Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,node,"ITER","0");	
					Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,node,"STATE","0");	
					Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,node,"MSG","0");	
					System.Xml.XmlNode nodeTargetGui=Ixberel.IO.Configuration.SettingFile.InsertNode(xmlData,xmlData.DocumentElement,"TARGETGUI");
					Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,nodeTargetGui,"ACTION","DoEvaluation");

					this.ReceivedProcessEvaluation( new DataReceivedEventArgs( "EVAL", xmlData ) );
      
					this.morpheusDevice.Send( CommandType.TargetGUI, xmlData );					
				}
				catch{}
			}
		}
		// recall data
		public void RecentScan() 
		{
			// RecentScan and RecentMeasurement both send RequestRecent, and neither adds a pending
			// marker.
			if(  this.morpheusDevice != null ) 
			{
				this.morpheusDevice.Send( CommandType.RequestRecent );
			}
		}
		public void RecentMeasurement() 
		{
			if(  this.morpheusDevice != null ) 
			{
				this.morpheusDevice.Send( CommandType.RequestRecent );
			}
		}
		
		#region Recall-Request - API
		public void RequestStoredFileList()
		{
			// Both recall requests add their CommandType to _pendingCommands so the reply can be
			// matched. A null device sends nothing and adds no marker.
			if( this.morpheusDevice != null ) 
			{
				this.morpheusDevice.Send( CommandType.RequestStoredFileList );
				this._pendingCommands.Add( CommandType.RequestStoredFileList );
			}
		}
		public void RequestDocumentList()
		{
			if( this.morpheusDevice != null ) 
			{
				this.morpheusDevice.Send( CommandType.RequestDocumentList );
				this._pendingCommands.Add( CommandType.RequestDocumentList );
			}
		}
		#endregion Recall-Request - API
		#region Montiere - API 
		public void RequestIXRORIOMeasure()
		{
			if( this.morpheusDevice != null ) 
			{
				lock(this._pendingCommands)
				{
					// The lock and the pending check keep only one IXRORIO measure request open at a
					// time, and none while the static IXRORIO dialog is shown.
					if( !this._pendingCommands.Contains( CommandType.StartStaticIXRORIO ) && !(_dialog is StaticIXRORIODialog) )
					{
						this.morpheusDevice.Send( CommandType.StartStaticIXRORIO );					
						this._pendingCommands.Add( CommandType.StartStaticIXRORIO );
					}
				}
			}
		}
		#endregion Montiere - API

		public void RequestStartLiveScan(bool calibMode)
		{
			// In normal mode StartLiveScan is sent without a payload and followed by a TARGETGUI
			// DoLiveImage action. In calibration mode the payload carries STARTLIVESCAN
			// MODE=Calibration and no GUI switch is sent. Both modes put the WaitForLive text on
			// the image.
			if( this.morpheusDevice != null ) 
			{
				if(!calibMode)
				{
					this.morpheusDevice.Send( CommandType.StartLiveScan );			
					#region Bei Software automatisch von Scan-Bild auf Live-BIld umschalten
					System.Xml.XmlDocument xmlData=new XmlDocument();
					xmlData.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1""?><VERIFIER/>");
					System.Xml.XmlNode nodeTargetGui=Ixberel.IO.Configuration.SettingFile.AddNode(xmlData,xmlData.DocumentElement,"TARGETGUI");
					Ixberel.IO.Configuration.SettingFile.EditAttribute(xmlData,nodeTargetGui,"ACTION","DoLiveImage");
					morpheusDevice.Send((CommandType) CommandType.TargetGUI,xmlData);					
					#endregion Bei Software automatisch von Scan-Bild auf Live-BIld umschalten
				}
				else
				{
					System.Xml.XmlDocument docMode=new XmlDocument();
					docMode.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1""?><VERIFIER><STARTLIVESCAN MODE=""Calibration"" /></VERIFIER>");
					this.morpheusDevice.Send( CommandType.StartLiveScan , docMode);
				}

				#region WarteFenster auf userControl einblenden 
				try
				{
					string actionText=";WaitForLive";
					((MorpheusDeviceView)this.View).AddTextOnImage(actionText);
				}
				catch{}
				#endregion WarteFenster auf userControl einblenden
			}        			
		}

		public void RequestStopLiveScan()
		{
			if( this.morpheusDevice != null ) 
			{   
                // After the stop command, the overlay text set by RequestStartLiveScan or
                // SingleScan is cleared.
                this.morpheusDevice.Send( CommandType.StopLiveScan );
			 
				#region aktionstext im bild wieder ausblenden
				try
				{
					((MorpheusDeviceView)this.View).AddTextOnImage("");
				}
				catch{}
				#endregion aktionstext im bild wieder ausblenden
			}
		}

		public void RequestConfigJobs()
		{
			try 
			{
				System.Version minVersion=new Version("1.0.8.2");
				if(this.morpheusDevice.SWVersion<minVersion)
				{ 
					string errStr="The used execution of jobs is not compatible to the used version\nof software on device\n\nThe actual used version on device is {0},\nat least version {1} is required.";
					errStr = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.IncompatibleJobFormat",errStr,"");
					// {0} receives the device version and {1} the minimum. If a translation drops
					// either placeholder, string.Format throws, and the catch then lets the
					// requests be sent.
					errStr=string.Format(errStr,this.morpheusDevice.SWVersion.ToString(),minVersion.ToString());
					DocumentManager.ShowErrorMessage(null,errStr,Verifier.Device.MessageTypes.Warning,true);
					return;
				}
			}
			catch{}

			// send
			this.morpheusDevice.Send( CommandType.RequestConfigVerify );               
			this.morpheusDevice.Send( CommandType.RequestConfigCodeSpec ); 
			this.morpheusDevice.Send( CommandType.RequestConfigDecode ); 
			this.morpheusDevice.Send( CommandType.RequestConfigControl ); 

			// store to list
            this._pendingCommands.Add( PendingCommandTypes.RequestConfigJobs );
            // The timer is enabled while the four replies are awaited. ProcessConfigJobs disables
            // it once all of them are in and restarts it otherwise.
            this.timer.Enabled=true;
		}

		/// <summary>
		/// Waits until the job request marker and all four reply markers are pending. It then
		/// copies the matching sections of _config into a fresh VERIFIER document for the modal
		/// ConfigJobDialog. Section names are the enum names in upper case, for example
		/// ConfigVerify becomes CONFIGVERIFY.
		/// </summary>
		private void ProcessConfigJobs( )
		{
			if( this._pendingCommands.Contains( PendingCommandTypes.RequestConfigJobs )
				&& this._pendingCommands.Contains( CommandType.ConfigVerify )
				&& this._pendingCommands.Contains( CommandType.ConfigCodeSpec )
				&& this._pendingCommands.Contains( CommandType.ConfigDecode )
				&& this._pendingCommands.Contains( CommandType.ConfigControl ) )
			{
				this._pendingCommands.Remove( PendingCommandTypes.RequestConfigJobs );

				this.timer.Enabled=false;

				Verifier.Device.ConfigJobDialog configJobDialog = new ConfigJobDialog();		
				configJobDialog.Config = new XmlDocument();
				configJobDialog.Config.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?><VERIFIER/>");
				// The copies are nested, so the dialog opens only when all four sections were
				// copied. If one copy fails, RequestConfigJobs has already been removed and the
				// four reply markers stay in the list.
				if( SettingFile.ReplaceNode( CommandType.ConfigVerify.ToString().ToUpper(),   
					this._config.DocumentElement,
					configJobDialog.Config.DocumentElement ) )
				{
					if( SettingFile.ReplaceNode( CommandType.ConfigCodeSpec.ToString().ToUpper(), 
						this._config.DocumentElement,
						configJobDialog.Config.DocumentElement ) )
					{
						if( SettingFile.ReplaceNode( CommandType.ConfigDecode.ToString().ToUpper(), 
							this._config.DocumentElement,
							configJobDialog.Config.DocumentElement ) )
						{
							if( SettingFile.ReplaceNode( CommandType.ConfigControl.ToString().ToUpper(), 
								this._config.DocumentElement,
								configJobDialog.Config.DocumentElement ) )
							{
								System.Windows.Forms.DialogResult result = configJobDialog.ShowDialog();
								// The reply markers are removed after the dialog closes, whatever
								// its result, so the next RequestConfigJobs waits for new replies.
								this._pendingCommands.Remove( CommandType.ConfigVerify );
								this._pendingCommands.Remove( CommandType.ConfigCodeSpec );
								this._pendingCommands.Remove( CommandType.ConfigDecode );
								this._pendingCommands.Remove( CommandType.ConfigControl );
								// Jobs start only for OK together with the Execute action. The
								// dialog's DOJOB section is then copied back into _config, and
								// RequestExecuteJob sends its first file.
								if( result == System.Windows.Forms.DialogResult.OK 
									&& configJobDialog.Action == ConfigJobDialog.DialogActions.Execute  )
								{    
									this._implizitHideAndSave=configJobDialog.ImplizitHideAndSave;
									if( SettingFile.ReplaceNode( CommandType.DoJob.ToString().ToUpper(),
										configJobDialog.Config.DocumentElement,
										this._config.DocumentElement ) )
									{	// execute
										this.RequestExecuteJob();
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Stop followed by Start restarts the interval, so the check runs again one full
				// period later.
				this.timer.Stop();
				this.timer.Start();
			}
		}

		/// <summary>
		/// Each call takes the first FILE entry of DOJOB/FILELIST in _config, loads that file,
		/// fills in storage defaults, removes the entry and sends the file as DoJob. Repeated calls
		/// therefore work through the list in order. An empty list removes DOJOB and both job
		/// markers and resets the implicit hide-and-save flag. Any exception, such as an unreadable
		/// file or a missing JOB element, is swallowed before removal, so nothing is sent and the
		/// entry stays.
		/// </summary>
		public void RequestExecuteJob()
		{
			try
			{
				XmlNode node=this._config.DocumentElement[CommandType.DoJob.ToString().ToUpper()];
				if( node!=null )
				{
					XmlNode nodeFileList=node["FILELIST"];
					if(nodeFileList!=null)
					{
						XmlNodeList fileList = nodeFileList.SelectNodes("FILE");
						if( fileList.Count > 0 )
						{
							XmlNode nodeFile = fileList[0];
							// The job file path is the text of the FILE node's first child.
							String fn= nodeFile.ChildNodes[0].Value;
							XmlDocument doc = new XmlDocument();
							// With no XmlResolver, external DTDs and entities referenced by the
							// job file are not fetched during Load.
							doc.XmlResolver = null;
							doc.Load(fn);
							XmlNode nodeInstructions=doc.DocumentElement["JOB"]["INSTRUCTIONS"];
							// A job without INSTRUCTIONS is still sent, just without the storage
							// and PRE handling.
							if( nodeInstructions != null )
							{
												
								Verifier.Device.InstructionStorageData storageData =new InstructionStorageData("STORAGE",nodeInstructions);
								
								#region Für Storage Ergebnisdatei die "*"Werte gegen Defaults ersetzen
								try
								{
									// A value of * means a default taken from the job file path.
									// For example, C:\Jobs\lot7.xml gives directory C:\Jobs and
									// file name lot7.tws. Each replacement has its own try, so a
									// failure in one does not block the other.
									if(storageData.UseDirectory.CompareTo("*")==0)
                                        storageData.UseDirectory = Path.GetDirectoryName(@fn);
								}
								catch(Exception){}

								try
								{
									if(storageData.UseFilename.CompareTo("*")==0)
                                        storageData.UseFilename = Path.GetFileNameWithoutExtension(@fn) + ".tws";
								}
								catch(Exception){}
								#endregion Für Storage Ergebnisdatei die "*"Werte gegen Defaults ersetzen

								// The storage data is exported into the STORAGE node of the loaded
								// job document before that document is sent.
								storageData.ExportNode( nodeInstructions["STORAGE"] );

								#region Vor-Nachricht ausgeben
								try
								{
									// An optional PRE instruction is shown as a message before
									// sending, and a failure there does not stop the send.
									if(nodeInstructions["PRE"]!=null)
									{
										InstructionMsgData preMsg =new InstructionMsgData("PRE",nodeInstructions);
										FlexibleMessagingBox.Show(preMsg.Text,preMsg.Caption);
									}
								}
								catch(Exception) 
								{}
								#endregion Vor-Nachricht ausgebeben
							}

							// Removing the entry before sending means the next call picks the
							// following file.
							nodeFileList.RemoveChild( nodeFile );
                           
							this.morpheusDevice.Send( CommandType.DoJob , doc );
							// Each marker is added only when missing, so this method adds at most
							// one of each, however many files run.
							if( !this._pendingCommands.Contains( PendingCommandTypes.ExecutingJobList ) )
								this._pendingCommands.Add( PendingCommandTypes.ExecutingJobList );
							if( !this._pendingCommands.Contains( PendingCommandTypes.ExecutingJob ) )
								this._pendingCommands.Add( PendingCommandTypes.ExecutingJob );
						}
						else
						{
							this._implizitHideAndSave=false;
							this._config.DocumentElement.RemoveChild( node );
							if( this._pendingCommands.Contains( PendingCommandTypes.ExecutingJob ) )
								this._pendingCommands.Remove( PendingCommandTypes.ExecutingJob );
							if( this._pendingCommands.Contains( PendingCommandTypes.ExecutingJobList ) )
								this._pendingCommands.Remove( PendingCommandTypes.ExecutingJobList );
						}
					}
				}
			}
			catch(Exception) 
			{}
		}

		/// <summary>
		/// Removing the DOJOB section leaves RequestExecuteJob nothing more to send, and both job
		/// markers are cleared. The info message is shown even when no job list was present.
		/// </summary>
		public void RequestStopExecutingJobs()
		{
			// Device-Jobliste wird gelöscht, d.h. es werden nach dem stoppen des Jobs
			// keine weiteren Jobs mehr automatisch gestartet

			System.Xml.XmlNode node;

			try
			{
				node=this._config.DocumentElement[CommandType.DoJob.ToString().ToUpper()];
				if( node!=null )
				{
					this._config.DocumentElement.RemoveChild( node );
					if( this._pendingCommands.Contains( PendingCommandTypes.ExecutingJob ) )
								this._pendingCommands.Remove( PendingCommandTypes.ExecutingJob );
					if( this._pendingCommands.Contains( PendingCommandTypes.ExecutingJobList ) )
						this._pendingCommands.Remove( PendingCommandTypes.ExecutingJobList );
				}
			}
			catch(Exception){}

			// don't send CMD_MEASURE_STOP -> just close job-set

			string info="Process of executing jobs has been successfully cancelled";
			info = Localizator.TranslateWithMessageID("MorpheusDeviceDocument.ErrorMsg.StopExecutingJobs",info,"");
			DocumentManager.ShowErrorMessage(null,info,Verifier.Device.MessageTypes.Info,true);
		}
		#endregion IDocumentDevice .....

		public void RefreshConfig() 
		{
			if( morpheusDevice != null ) 
			{
				// Requests the full configuration without adding a pending marker.
				this.morpheusDevice.Send( CommandType.RequestConfig );		
			}
		}
        public void RequestConfigDevice()
        {
            if (morpheusDevice != null)
            {
                // Only RequestConfigDevice is marked pending. RequestConfigControl is sent right
                // after it without a marker.
                this.morpheusDevice.Send(CommandType.RequestConfigDevice);
                this._pendingCommands.Add(CommandType.RequestConfigDevice);
                #region must be now on orderref-list
                this.morpheusDevice.Send(CommandType.RequestConfigControl);
                #endregion must be now on orderref-list
            }
        }
	}
}
