/*
 * Shows a non-modal window with a header, a timestamp and a wrapped message whose lines can carry
 * colour and size markers, and reports its closing through BasicFunctions.OnMessageBoxDialog.
 * ShowMessage sets the header, icon and wrapped text, sizes the inner panel to the line count, may
 * start a 180-second one-shot timer and shows the form. Resize rewraps the saved raw message to
 * the new width, and panelInfo_Paint draws _msgString line by line. The OK button, the timer and
 * the first closing attempt share one report path, guarded by _hasbeenClosed so it runs once. Each
 * of them stores the window size in static fields for later instances.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing; 
using System.Windows.Forms;
using System.Timers;
using System.Resources;

using Ixberel.IO.Configuration;
using io = Ixberel.IO;
using Ixberel.IO.Localization;


namespace Verifier.Device 
{
	/// <summary>
	/// Summary description for MessageBoxWithTimer.
	/// </summary>
	public class MessageBoxWithTimer : System.Windows.Forms.Form
	{
        private string _lastMsg = "";   // if resized the window, I need the unformatted-argument-msg, so it is saved in ShowMessage-routine!!
        private string _titelStr = "";  // resize panel uses titelstr to make _msgString
        private string _msgString = ""; // resize and paint function take _msgString
        
        /// <summary>
        /// Holds the header text built in ShowMessage; it becomes the window title and the first
        /// line of _titelStr.
        /// </summary>
        private string _formLabel = "";

        /// <summary>
        /// Only controls whether the OK button is visible; the closing handlers do not read it.
        /// </summary>
        private bool _canBeClosed = true;
        /// <summary>
        /// Stored by ShowMessage, but whether the timer starts depends on the withtimer argument
        /// itself, not on this field.
        /// </summary>
        private bool _withTimer = true;

		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelHideIcon;
        private System.Windows.Forms.UserControl panelouter;
        private System.Windows.Forms.UserControl panelDocument;

        private MessageTypes _messageType;
        private uint _messageID;
        /// <summary>
        /// Set by whichever comes first of OK, timer or closing; afterwards Resize and Paint return
        /// at once, and FormClosing no longer cancels, so a second close attempt really closes the
        /// form.
        /// </summary>
        private bool _hasbeenClosed;
        
        /// <summary>
        /// The three icons are converted to bitmaps once per instance, shown through
        /// labelHideIcon.Image and disposed in Dispose.
        /// </summary>
        private System.Drawing.Bitmap _infoBitmap = System.Drawing.SystemIcons.Information.ToBitmap();
        private System.Drawing.Bitmap _warningBitmap = System.Drawing.SystemIcons.Warning.ToBitmap();
        private System.Drawing.Bitmap _errorBitmap = System.Drawing.SystemIcons.Error.ToBitmap(); // system.icons sind icons, da muss man das "tobitmap" anhaengen

        private System.Timers.Timer _countDownTimer;

        private Font _printFont = new Font("Arial", 12);
        /// <summary>
        /// Divides the panel width in pixels to get the width limit handed to
        /// PrintStringWithManyRows, e.g. (433 - 5) / 1.12 = 382.1, truncated to 382.
        /// </summary>
        private float _displayFactor = 1.12f;

        private IDevice _mydevcie;

        /// <summary>
        /// Shared by all instances; both stay 0 until the first window reports closing, and then
        /// they size every new window.
        /// </summary>
        static int _dialogWidth;
        static int _dialogHeight;

        /// <summary>
        /// Tick count taken at construction and passed in every DeviceEventArgs this window sends
        /// when it reports closing.
        /// </summary>
        public long MessageDateTime;
        public bool IsTriggerdByMorpheus;

        static MessageBoxWithTimer()
		{
		}

		public MessageBoxWithTimer()
		{
			DoInitMessageBoxWithTimer(false);
		}

		public MessageBoxWithTimer(bool triggeredByMorpheus)
		{
		    DoInitMessageBoxWithTimer(triggeredByMorpheus);
		}


		/// <summary>
		/// Both public constructors run this; the designer setup must come first because it creates
		/// the controls and subscribes the Resize handler that the Size assignments below can raise
		/// while _lastMsg is still empty.
		/// </summary>
		private void DoInitMessageBoxWithTimer(bool triggeredByMorpheus)
		{
            InitializeComponent();

            this.MessageDateTime = DateTime.Now.Ticks;
            this.IsTriggerdByMorpheus = triggeredByMorpheus;

			this._messageID = 0;

            this._lastMsg = "";
            this._titelStr = "";
            this._msgString = "";

            this.Visible = false;

            int width = Screen.PrimaryScreen.Bounds.Width;
            int width_dialog = (width * 3) / 4;
            int height = Screen.PrimaryScreen.Bounds.Height;
            int height_dialog = (height / 2);

            // On a 1920 x 1080 primary screen the first window is 1440 x 540; later windows take
            // the saved size, clipped to screen size minus 30, e.g. 2000 wide becomes 1890.
            if ((_dialogWidth != 0) && (_dialogHeight != 0))
            {
                this.Size = new Size(Math.Min(_dialogWidth, width - 30), Math.Min(_dialogHeight, height - 30));
            }
            else
            {
                this.Size = new Size(width_dialog, height_dialog);
            }

            // A one-shot countdown that stays off until ShowMessage starts it; because no
            // SynchronizingObject is set, Elapsed is raised on a thread-pool thread.
            _countDownTimer = new System.Timers.Timer(180000);            // 180 sec
            _countDownTimer.AutoReset = false;
            _countDownTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._countDownTimer_Elapsed);
            _countDownTimer.Enabled = false;

		}

       
		/// <summary>
		/// The cleanup runs only when components is non-null, which InitializeComponent always
		/// creates. Removing a new delegate works because delegates compare by target and method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
                if (_countDownTimer != null)
                {
                    _countDownTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this._countDownTimer_Elapsed);
                    _countDownTimer.Dispose();
                }

                _countDownTimer = null;

                if (_infoBitmap != null)
                { 
                    _infoBitmap.Dispose();
                }
                _infoBitmap = null;

                if (_warningBitmap != null)
                {
                    _warningBitmap.Dispose();
                }
                _warningBitmap = null;

                if (_errorBitmap != null)
                {
                    _errorBitmap.Dispose();
                }
                _errorBitmap = null;
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// panelDocument sits inside the scrolling panelouter; the document panel is later resized
        /// to the full text height so that the outer panel provides the scroll bars.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelHideIcon = new System.Windows.Forms.Label();
            this.panelouter = new System.Windows.Forms.UserControl();
            this.panelDocument = new System.Windows.Forms.UserControl();
            this.panelouter.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new Point(383, 324);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(149, 30);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelHideIcon
            // 
            this.labelHideIcon.Location = new Point(5, 16);
            this.labelHideIcon.Name = "labelHideIcon";
            this.labelHideIcon.Size = new System.Drawing.Size(49, 60);
            this.labelHideIcon.TabIndex = 2;
            // 
            // panelouter
            // 
            this.panelouter.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelouter.AutoScroll = true;
            this.panelouter.BackColor = System.Drawing.Color.Ivory;
            this.panelouter.Controls.Add(this.panelDocument);
            this.panelouter.Cursor = Cursors.Default;
            this.panelouter.Location = new Point(70, 12);
            this.panelouter.Name = "panelouter";
            this.panelouter.Size = new System.Drawing.Size(462, 294);
            this.panelouter.TabIndex = 25;
            // 
            // panelDocument
            // 
            this.panelDocument.AutoScroll = true;
            this.panelDocument.BackColor = System.Drawing.Color.Ivory;
            this.panelDocument.Cursor = Cursors.Default;
            this.panelDocument.Font = new System.Drawing.Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panelDocument.Location = new Point(81, 26);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(433, 213);
            this.panelDocument.TabIndex = 26;
            this.panelDocument.Paint += new System.Windows.Forms.PaintEventHandler(this.panelInfo_Paint);
            // 
            // MessageBoxWithTimer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 366);
            this.Controls.Add(this.panelouter);
            this.Controls.Add(this.labelHideIcon);
            this.Controls.Add(this.buttonOk);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 400);
            this.Name = "MessageBoxWithTimer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Message...";
            this.Load += new System.EventHandler(this.MessageBoxWithTimer_Load);
            this.Resize += new System.EventHandler(this.MessageBoxWithTimer_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessageBoxWithTimer_FormClosing);
            this.panelouter.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        //#################################################################################
        //properties used for this dialog
        //
        //#################################################################################
        [Browsable(false)]
        public MessageTypes MessageType
        {
            get { return this._messageType; }
            // Any other value keeps the icon currently shown; ShowMessage then picks it from the
            // message text.
            set 
            {
                this._messageType = value;
                if (value == MessageTypes.Info)
                {
                    this.labelHideIcon.Image = _infoBitmap;
                }
                else if (value == MessageTypes.Warning)
                {
                    this.labelHideIcon.Image = _warningBitmap;
                }
                else if (value == MessageTypes.Error)
                {
                    this.labelHideIcon.Image = _errorBitmap;
                }      
                this.Invalidate();
            }
        }

        [Browsable(false)]
        public uint MessageID
        {
            get { return this._messageID; }
            set 
            {
                this._messageID = value; 
            }

        }

        [Browsable(false)]
        public string FormLabelString
        {
            get { return this._formLabel; }
            set 
            { 
                this._formLabel = value;
                this.Text = value;
            }

        }

        [Browsable(false)]
        public bool CanBeClosed
        {
            get { return this._canBeClosed; }
            set 
            {
                this._canBeClosed = value;
                this.buttonOk.Visible = this._canBeClosed;
            }
        }

        [Browsable(false)]
        public bool WithTimer
        {
            get { return this._withTimer; }
            set { this._withTimer = value; }

        }

        [Browsable(false)]
        public bool StopWaiting
        {
            set
            {
                // there is no stop condition anymore yet!!
            
            }
        }



        //#################################################################################
        //
        //	Callbacks to Buttons and q on form
        //
        //#################################################################################

        private void MessageBoxWithTimer_Load(object sender, System.EventArgs e)
        {
            // Labels are translated here on the first Show, so the title set by ShowMessage is
            // replaced by the translated "Message..." text. The document panel is made at least
            // 300 wide, otherwise outer width minus 5, e.g. 462 gives 457.
            Localizator.Translate(this);
            this.buttonOk.Text = Localizator.Translate("Global.buttonOK", "OK");
            this.Text = Localizator.Translate("MorpheusDeviceView.loglist.listViewLogMessage.columnHeaderMsgText", "Message") + "...";

            int newPanelWidth = 300;
            newPanelWidth = Math.Max(newPanelWidth, this.panelouter.Width - 5);
            this.panelDocument.Width = newPanelWidth;
        }

        /// <summary>
        /// Records the size and reports closing, but neither hides nor closes the form; any
        /// exception is swallowed.
        /// </summary>
        private void _countDownTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!this._hasbeenClosed)
                {
                    _dialogWidth = this.Width;
                    _dialogHeight = this.Height;
                    this._hasbeenClosed = true;
                    BasicFunctions.OnMessageBoxDialog(new DeviceEventArgs(null, this.MessageDateTime));
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Stops a running countdown so the timer cannot report a second time, though
        /// _hasbeenClosed would block that as well.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            if ((!this._hasbeenClosed))	
            {
                _dialogWidth = this.Width;
                _dialogHeight = this.Height;
                this._hasbeenClosed = true;
                if (this._countDownTimer.Enabled)
                {
                    this._countDownTimer.Stop();
                }
                BasicFunctions.OnMessageBoxDialog(new DeviceEventArgs(null, this.MessageDateTime));
            }
		}

        /// <summary>
        /// The first close attempt hides the window, reports closing and cancels, so the form
        /// object survives.
        /// </summary>
        private void MessageBoxWithTimer_FormClosing(object sender,
        System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!this._hasbeenClosed)
            {
                this._hasbeenClosed = true;
                this.Hide();

                _dialogWidth = this.Width;
                _dialogHeight = this.Height;
                this._hasbeenClosed = true;

                if (this._countDownTimer.Enabled)
                {
                    this._countDownTimer.Stop();
                }
                BasicFunctions.OnMessageBoxDialog(new DeviceEventArgs(null, this.MessageDateTime));

                e.Cancel = true;
            }
        }

        //#################################################################################
        //
        //	Here all the stuff to give it to the labels
        //
        //#################################################################################

        

        public void ShowMessage(IDevice dev, string messagestr, uint messageid, MessageTypes messagetype, bool withtimer)
        {
            Localizator.Translate(this);

            int languageID;
            try
            {
                languageID = Int32.Parse(Configuration.User.Xml["CULTURE"].Attributes["LCID"].Value);
            }
            catch
            { }

            string actDateShort = DateTimeFormatHelper.FormatDateAndTime(DateTime.Now);
            string devString = "";

            // Without a device the header carries the application name, version and build number
            // instead of device data.
            if (dev == null)
            {
                // non device related messageboxes will return the actual 
                // software version and the build number.
                devString = Application.ProductName + " V. " + Application.ProductVersion.ToString() + "/" + BuildNumber.BRARIVO_VRF_BUILD_NUMBER;
            }
            else
            {
                // A missing software version becomes an empty string, so the header reads "(V.)".
                string devSwVer = dev.SWVersion==null ? "" : dev.SWVersion.ToString();

                devString = string.Format("{0} (V.{1}) {2}", DeviceType.Text(dev.SerialNumber), devSwVer, dev.Name);
            }

            _mydevcie = dev;

            _formLabel = devString;
            this.Text = this._formLabel;
            _messageID = messageid;
            // Assigned through the property so that the icon for Info, Warning or Error is set as
            // well.
            this.MessageType = messagetype;
            // The unwrapped text is kept so that Resize can rewrap it for a new width.
            _lastMsg = messagestr;

            int maxNrOfCharacters;
            try
            {
                string messageSymbol = "";
                if (_messageType == MessageTypes.Error)
                {
                    messageSymbol = SpecialSymbols.RedSymbol;
                }
                else if (_messageType == MessageTypes.Warning)
                {
                    messageSymbol = SpecialSymbols.BrownSymbol;
                }
                else if (_messageType == MessageTypes.Info)
                {
                    messageSymbol = SpecialSymbols.BlueSymbol;
                }
                else
                {
                    // without an own message type the icon follows
                    // the colour symbols within the message.
                    if (messagestr.Contains(SpecialSymbols.RedSymbol))
                    {
                        this.labelHideIcon.Image = _errorBitmap;
                    }
                    else if (messagestr.Contains(SpecialSymbols.BrownSymbol))
                    {
                        this.labelHideIcon.Image = _warningBitmap;
                    }
                    else
                    {
                        this.labelHideIcon.Image = _infoBitmap;
                    }
                }

                // Uses the width the panel has now; before the first Show that is the designer
                // width, since Load adjusts it only afterwards.
                maxNrOfCharacters = (int)((panelDocument.Width - 5) / _displayFactor);
                // If wrapping throws, the catch keeps messagestr unwrapped and the rest of the
                // method continues.
                messagestr = BasicFunctions.PrintStringWithManyRows(messagestr, maxNrOfCharacters, _printFont, false, messageSymbol);

            }
            catch
            {

            }

            // Each "\n \n" adds a line holding one space, so the title always counts as four lines
            // in the height calculation.
            this._titelStr = _formLabel + "\n \n" + actDateShort + "\n \n";
            this._msgString = this._titelStr + messagestr;
            // If GetHeight returns 18.4, the spacing is 23; four title lines plus six message
            // lines give 30 + 10 * 23 = 260 pixels.
            int newheight = MessageBoxWithTimer.GetHeightOfPanel(_msgString, _printFont);
            // Places the document panel at the top left of panelouter with its full text height,
            // overriding the designer location.
            this.panelDocument.SetBounds(0, 0, this.panelDocument.Width, newheight);

            this.Invalidate(true);

            this._withTimer = withtimer;
            // Every call restarts the countdown, so a reused window gets a full 180 seconds again.
            if (this._countDownTimer.Enabled)
            {
                this._countDownTimer.Stop();
            }
            if (withtimer)
            {        
                this._countDownTimer.Start();
            }

            if (this.Owner != null)
            {
                this.Show(Owner);
            }
            else
            {
                this.Show();
            }

        }


        /// <summary>
        /// Returns false when this window has no device or dev is null. If dev has a MAC address,
        /// the MAC addresses are compared; otherwise the serial numbers are, and equality means
        /// CompareTo returns 0.
        /// </summary>
        public bool isTheSameDevciceMessage(IDevice dev)
        {
            bool isThisDevice = false;

            if (this._mydevcie == null)
            {
                return isThisDevice;
            }


            if (dev != null)
            {
                bool isMacAdress = false;
                string currentSN = dev.SerialNumber;
                if (!string.IsNullOrEmpty(dev.MacAdress))
                {
                    currentSN = dev.MacAdress;
                    isMacAdress = true;
                }

                // DoubleClick on serialnumber and macadress is the same! So look ob device is the same. But not how it is shown!
                if (isMacAdress)
                {
                    try
                    {
                        isThisDevice = (currentSN.CompareTo(this._mydevcie.MacAdress) == 0);
                    }
                    catch
                    { }

                }
                else
                {
                    isThisDevice = (currentSN.CompareTo(this._mydevcie.SerialNumber) == 0);
                }

            }

            return isThisDevice;
        }



        // ------- Form-Control

        private void MessageBoxWithTimer_Resize(object sender, System.EventArgs e)
        {
            // Uses the same width rule as Load and the same symbol choice as ShowMessage, but does
            // not repeat the icon selection based on the message text.
            if (this._hasbeenClosed) { return; }

            int newPanelWidth = 300;
            newPanelWidth = Math.Max(newPanelWidth, this.panelouter.Width - 5);
            this.panelDocument.Width = newPanelWidth;

            int maxNrOfCharacters = (int)((panelDocument.Width - 5) / _displayFactor);

            string messageSymbol = "";
            if (_messageType == MessageTypes.Error)
            {
                messageSymbol = SpecialSymbols.RedSymbol;
            }
            else if (_messageType == MessageTypes.Warning)
            {
                messageSymbol = SpecialSymbols.BrownSymbol;
            }
            else if (_messageType == MessageTypes.Info)
            {
                messageSymbol = SpecialSymbols.BlueSymbol;
            }
            string messagestr = BasicFunctions.PrintStringWithManyRows(this._lastMsg, maxNrOfCharacters, _printFont, false, messageSymbol);
            this._msgString = this._titelStr + messagestr;
            int newheight = MessageBoxWithTimer.GetHeightOfPanel(_msgString, _printFont);
            this.panelDocument.SetBounds(0, 0, this.panelDocument.Width, newheight);

            this.Invalidate(true);
        }

        // ------- Print routines
        private void panelInfo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Lines start at x 0 and y 5 and use the same spacing as GetHeightOfPanel, so the
            // drawn text fits the panel height set earlier.
            if (this._hasbeenClosed) { return; }

            int reallyLeftMargin = 5;
            int myLeftMargin = 0;
            int myTopMargin = reallyLeftMargin;
            int LineSpacing = (int)(_printFont.GetHeight() + 5);

            string line = null;

            StringReader reader = new StringReader(_msgString);
            StringFormat format = new StringFormat();

            Font printFont = _printFont;
            // Brush and font are not reset for each line, so a colour or the large font stays in
            // effect for the following lines until another marker changes the colour; only
            // TableSymbol switches back to black.
            Brush printBrush = Brushes.Black;

            do
            {
                line = reader.ReadLine();

                if (line != null)
                {
                    // colour markers at the beginning of a line
                    if ( line.StartsWith(SpecialSymbols.RedSymbol) )
                    {
                        line = line.Substring(SpecialSymbols.RedSymbol.Length);
                        printBrush = Brushes.Red;
                    }
                    else if (line.StartsWith(SpecialSymbols.BlueSymbol))
                    {
                        line = line.Substring(SpecialSymbols.BlueSymbol.Length);
                        printBrush = Brushes.Blue;
                    }
                    else if (line.StartsWith(SpecialSymbols.BrownSymbol))
                    {
                        line = line.Substring(SpecialSymbols.BrownSymbol.Length);
                        printBrush = Brushes.Brown;
                    }
                    else if (line.StartsWith(SpecialSymbols.TableSymbol))
                    {
                        line = line.Substring(SpecialSymbols.TableSymbol.Length);
                        printBrush = Brushes.Black;
                    }
                    // Checked after the colour markers, so a line may start with a colour symbol
                    // followed by LargeSymbol and get both.
                    if (line.StartsWith(SpecialSymbols.LargeSymbol))
                    {
                        line = line.Substring(SpecialSymbols.LargeSymbol.Length);

                        printFont = new Font(_printFont.FontFamily, 14, FontStyle.Bold);   // WHENEVER I CHANGE SIZES, I HAVE TO KEEP THE SIZE ON TOP-BAR!
                    }

                    e.Graphics.DrawString(line, printFont, printBrush, myLeftMargin, myTopMargin, format);
                    myTopMargin = myTopMargin + LineSpacing;
                }

            } while (line != null);

            if (reader != null)
                reader.Close();
        }

        /// <summary>
        /// Returns 30 plus one line spacing per line, e.g. an empty string gives 0 lines and 30; a
        /// null string makes StringReader throw, which is caught, so the result is also 30.
        /// </summary>
        private static int GetHeightOfPanel(string msgstring, Font drawFont)
        {
            int newheight = 30;
            int LineSpacing = (int)(drawFont.GetHeight() + 5);

            int rows = 0;

            // count the lines of the message
            try
            {
                string liner = "";

                StringReader Reader = new StringReader(msgstring);
                do
                {
                    liner = Reader.ReadLine();

                    if (liner != null)
                    {
                        rows++;
                    }

                } while (liner != null);
                Reader.Close();
            }
            catch
            {
            }

            return newheight + rows * LineSpacing;            
            
        }



    }
}
