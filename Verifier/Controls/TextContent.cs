/*
 * Shows a titled, read-only text box whose text colour marks an error, a warning or plain content.
 * Callers set Titel, Content and the flags, then call Reload, which also runs on Load; it copies
 * the text in, picks the colour, and hides the whole control when Content is empty. The Paint
 * handler copies the title and content into the controls again on every repaint. Mouse presses in
 * the text box are forwarded through TextBoxMouseDownEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public partial class TextContent : UserControl
    {
        private string _content;
        private string _titel;
        private bool _isError;
        private bool _isWarning;


        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        public string Titel
        {
            get { return _titel; }
            set { _titel = value; }
        }
        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }
        
        public bool IsWarning
        {
            get { return _isWarning; }
            set { _isWarning = value; }
        }
        /// <summary>
        /// Write-only: it switches the vertical scroll bar on or off right away, with no Reload
        /// needed.
        /// </summary>
        public bool IsScrollable
        {
            set
            {
                if (value)
                {
                    this.textBoxContent.ScrollBars = ScrollBars.Vertical;

                }
                else
                {
                    this.textBoxContent.ScrollBars = ScrollBars.None;
                }
            }
        }
        /// <summary>
        /// Only false has an effect; setting true does not show a hidden header again. With the
        /// designer sizes, the box moves from top 28 to 0 and grows by 25 + 3 = 28 to 91 pixels, so
        /// its bottom stays where it was. The Top check stops a second call from growing it again.
        /// </summary>
        public bool IsShowHeader
        {
            set
            {
                if (!value)
                {
                    if (this.textBoxContent.Top > this.labelTitel.Top)
                    {
                        this.textBoxContent.Top = this.labelTitel.Top;
                        this.textBoxContent.Height += this.labelTitel.Height + 3;
                    }
                    this.labelTitel.Visible = false;
                }
            }
        }
        public TextContent()
        {
            InitializeComponent();
            _content = "";
        }
        /// <summary>
        /// Only the content is set here; the title stays null until Titel is assigned.
        /// </summary>
        public TextContent(string contents)
        {
            _content = contents;
            InitializeComponent();
        }
        private void TextContent_Load(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// On every repaint the fields are copied back into the controls, so a changed property
        /// appears at the next paint even without Reload. Colour and visibility are not updated
        /// here.
        /// </summary>
        private void TextContent_Paint(object sender, PaintEventArgs e)
        {
            textBoxContent.Text = "";
            textBoxContent.Text= _content ;
            labelTitel.Text = _titel;
        }
        #region gui
        public event EventHandler<MouseEventArgs> TextBoxMouseDownEvent;
        /// <summary>
        /// The text box itself, not this control, is passed on as sender.
        /// </summary>
        private void textBoxContent_MouseDown(object sender, MouseEventArgs e)
        {
            if (TextBoxMouseDownEvent != null)
            {
                TextBoxMouseDownEvent(sender, e);
            }
        }
        #endregion gui
        #region public member
        public void Reload()
        {
            labelTitel.Text = _titel;
            textBoxContent.Text = _content;
            // Error takes precedence over warning when both flags are set; with neither set, the
            // text is blue.
            if (_isError)
            {
                textBoxContent.ForeColor = Color.Red;
            }
            else if (_isWarning)
            {
                textBoxContent.ForeColor = Color.Brown;
            }
            else
            {
                textBoxContent.ForeColor = Color.Blue;
            }
            // An empty Content hides the whole control, title included.
            if (_content != "")
            {
                this.Visible = true;
            }
            else
            {
                this.Visible = false;
            }
        }
        #endregion public member
    }
}
