/*
 * Shows four groups of verification messages (main errors, errors, warnings, information), each as
 * a heading above a read-only text box. Callers set the message strings through the properties and
 * then call Reload, which also runs on Load; setting a property alone changes nothing on screen.
 * Reload fills in translated headings, picks colours, and hides the main-error and information
 * groups when their strings are empty. On every resize, textBoxError_SizeChanged stacks the groups
 * from the top and shares the height between them, choosing one of four layouts from which of
 * those two strings are empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Verifier.Controls
{
    public partial class ErrorList : UserControl
    {
        /// <summary>
        /// Message strings shown by Reload and read by the resize handler; both call Length on
        /// them, so they must not be null when either runs.
        /// </summary>
        private string _warnings;
        private string _errors;
        private string _mainErrors;
        private string _infomsg;

        public string Warnings
        {
            get { return _warnings; }
            set { _warnings = value; }
        }
        public string Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }
        public string MainErrors
        {
            get { return _mainErrors; }
            set { _mainErrors = value; }
        }
        public string InfoMessage
        {
            get { return _infomsg; }
            set { _infomsg = value; }
        }
        public ErrorList()
        {
            InitializeComponent();
            _warnings = "";
            _errors = "";
            _mainErrors = "";
            _infomsg = "";
        }
        /// <summary>
        /// The given warnings and errors must be non-null for the same reason; the main-error and
        /// information strings start empty, so those groups stay hidden until they are set and
        /// Reload runs.
        /// </summary>
        public ErrorList(string warnings, string errors)
        {
            InitializeComponent();
            _warnings = warnings;
            _errors = errors;
            _mainErrors = "";
            _infomsg = "";
        }
        /// <summary>
        /// Runs once the control is first shown, so text set before that point appears without an
        /// explicit Reload call.
        /// </summary>
        private void ErrorList_Load(object sender, EventArgs e)
        {
            Reload();
        }
        /// <summary>
        /// Call after changing any message property; it is the only method that copies the strings
        /// into the text boxes.
        /// </summary>
        public void Reload()
        {
            // name holds the built-in default and is passed by ref to Translate; whatever it holds
            // afterwards becomes the text, with a colon added for headings.
            string name = "Warnings";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Warning", ref name);
            this.labelWarning.Text = name + ":";
            // An empty warning string shows a translated placeholder in blue instead of a blank
            // box; real warnings are brown.
            if (_warnings.Length == 0)
            {
                name = "No warning";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.NoWarning", ref name);
                this.textBoxWarning.Text = name;
                this.textBoxWarning.ForeColor = Color.Blue;
            }
            else
            {
                this.textBoxWarning.Text = _warnings;
                this.textBoxWarning.ForeColor = Color.Brown;
            }
            name = "Errors";
            Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Error", ref name);
            this.labeError.Text = name + ":";
            // Errors follow the same rule, but real errors are red.
            if (_errors.Length == 0)
            {
                name = "No error";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.NoError", ref name);
                this.textBoxError.Text = name;
                this.textBoxError.ForeColor = Color.Blue;
            }
            else
            {
                this.textBoxError.Text = _errors;
                this.textBoxError.ForeColor = Color.Red;
            }
            // With no main errors, both the heading and the box are hidden. The else branches
            // below make them visible again.
            if (_mainErrors.Length == 0)
            {
                this.labelMainErorr.Visible = false;
                this.textBoxMainErrors.Visible = false;
            }
            else
            {
                name = "Main Errors";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.MainErrors", ref name);
                this.labelMainErorr.Text = name + ":";
                this.textBoxMainErrors.Text = _mainErrors;
                this.labelMainErorr.Visible = true;
                this.textBoxMainErrors.Visible = true;
            }
            // Information is handled like main errors: hidden when empty, otherwise shown with a
            // translated heading and blue text.
            if (_infomsg.Length == 0)
            {
                this.labelInfo.Visible = false;
                this.textBoxInformation.Visible = false;
            }
            else
            {
                name = "Info";
                Ixberel.IO.Localization.Localizator.Translate("SymbolResult.Text.Info", ref name);
                this.labelInfo.Text = name + ":";
                this.textBoxInformation.Text = _infomsg;
                this.labelInfo.Visible = true;
                this.textBoxInformation.Visible = true;
                this.textBoxInformation.ForeColor = Color.Blue;
            }
        }
        /// <summary>
        /// Each branch subtracts the label heights and the 2-pixel gaps, then splits what is left.
        /// For the default size 185x610 with 20-pixel labels and no main errors or information: h =
        /// 610 - 40 - 6 = 564, the error box gets 564*5/7 = 402, and the warning box gets 564*2/7 -
        /// 5 = 156. The box is placed at top 448, so it ends at 604. Integer division rounds down,
        /// and the extra 5 pixels leave a small margin at the bottom.
        /// </summary>
        private void textBoxError_SizeChanged(object sender, EventArgs e)
        {
            int h = this.Height;
            int w = this.Width;
            int s = 2;
            int hTemp;
            try
            {
                // Widths are set directly because the designer anchors are left/right and only
                // track the width the designer gave.
                this.labelMainErorr.Width = w;
                this.textBoxMainErrors.Width = w;
                this.labeError.Width = w;
                this.textBoxError.Width = w;
                this.labelWarning.Width = w;
                this.textBoxWarning.Width = w;
                this.labelInfo.Width = w;
                this.textBoxInformation.Width = w;
                // Hidden groups get no space. Only the four combinations of empty and non-empty
                // main errors and information are possible, so the final else means both are
                // present.
                if (_mainErrors.Length == 0 && _infomsg.Length == 0)
                {
                    // Every label is assumed to be as tall as labeError; the designer makes all
                    // four 20 pixels high.
                    h -= 2 * this.labeError.Height;
                    h -= 3 * s;
                    this.labeError.SetBounds(0, 0, this.labeError.Width, this.labeError.Height);
                    hTemp = (int)(h * 5 / 7);
                    this.textBoxError.Top = this.labeError.Height + s;
                    this.textBoxError.Height = hTemp;
                    this.labelWarning.Top = this.textBoxError.Top + this.textBoxError.Height + s;
                    this.textBoxWarning.Top = this.labelWarning.Top + this.labelWarning.Height + s;
                    this.textBoxWarning.Height = (int)(h * 2 / 7) - 5;
                }
                else if (_mainErrors.Length > 0 && _infomsg.Length == 0)
                {
                    // With main errors only, the heights are split 1:2:1. At 610 pixels: h = 610 -
                    // 60 - 10 = 540, so hTemp = 135 and the three boxes are 135, 270 and 130
                    // pixels high.
                    h -= 3 * this.labeError.Height;
                    h -= 5 * s;
                    this.labelMainErorr.SetBounds(0, 0, this.labelMainErorr.Width, this.labelMainErorr.Height);
                    hTemp = (int)(h / 4);
                    this.textBoxMainErrors.Top = this.labelMainErorr.Height + s;
                    this.textBoxMainErrors.Height = hTemp;
                    this.labeError.Top = this.textBoxMainErrors.Top + this.textBoxMainErrors.Height + s;
                    this.textBoxError.Top = this.labeError.Top + this.labeError.Height + s;
                    this.textBoxError.Height = 2 * hTemp;
                    this.labelWarning.Top = this.textBoxError.Top + this.textBoxError.Height + s;
                    this.textBoxWarning.Top = this.labelWarning.Top + this.labelWarning.Height + s;
                    this.textBoxWarning.Height = hTemp - 5;
                }
                else if (_mainErrors.Length == 0 && _infomsg.Length > 0)
                {
                    // With information only, the error, warning and information boxes share h/4
                    // units in the ratio 2:1:1.
                    h -= 3 * this.labeError.Height;
                    h -= 5 * s;
                    hTemp = (int)(h / 4);
                    this.labeError.SetBounds(0, 0, this.labeError.Width, this.labeError.Height);
                    this.textBoxError.Top = this.labeError.Height + s;
                    this.textBoxError.Height = 2 * hTemp;
                    this.labelWarning.Top = this.textBoxError.Top + this.textBoxError.Height + s;
                    this.textBoxWarning.Top = this.labelWarning.Top + this.labelWarning.Height + s;
                    this.textBoxWarning.Height = hTemp;
                    this.labelInfo.Top = this.textBoxWarning.Top + this.textBoxWarning.Height + s;
                    this.textBoxInformation.Top = this.labelInfo.Top + this.labelInfo.Height + s;
                    this.textBoxInformation.Height = hTemp - 5;
                }
                else
                {
                    // With all four groups, h = 610 - 80 - 14 = 516 and hTemp = 103. The boxes are
                    // 103, 206, 103 and 98 pixels high.
                    h -= 4 * this.labeError.Height;
                    h -= 7 * s;
                    hTemp = (int)(h / 5);
                    this.labelMainErorr.SetBounds(0, 0, this.labelMainErorr.Width, this.labelMainErorr.Height);
                    this.textBoxMainErrors.Top = this.labelMainErorr.Height + s;
                    this.textBoxMainErrors.Height = hTemp;
                    this.labeError.Top = this.textBoxMainErrors.Top + this.textBoxMainErrors.Height + s;
                    this.textBoxError.Top = this.labeError.Top + this.labeError.Height + s;
                    this.textBoxError.Height = 2 * hTemp;
                    this.labelWarning.Top = this.textBoxError.Top + this.textBoxError.Height + s;
                    this.textBoxWarning.Top = this.labelWarning.Top + this.labelWarning.Height + s;
                    this.textBoxWarning.Height = hTemp;
                    this.labelInfo.Top = this.textBoxWarning.Top + this.textBoxWarning.Height + s;
                    this.textBoxInformation.Top = this.labelInfo.Top + this.labelInfo.Height + s;
                    this.textBoxInformation.Height = hTemp - 5;
                }
            }
            catch { }

        }
    }
}
