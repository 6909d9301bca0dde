/*
 * Shows a modal dialog in place of a standard message box and returns the result of the button
 * that closed it. Show builds a form from three parts: a read-only text box filling the window, an
 * optional system icon at the left, and a bottom row of buttons. ButtonResults picks the buttons
 * from the MessageBoxButtons value, and IconOf picks the icon. The shorter overloads fill in an OK
 * button, no icon and the first button as default. The shared ShowLinkInMessageBox flag is read
 * each time a dialog is built, so a change to it affects only dialogs opened afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Ixberel.VrfDataServerClient
{
    /// <summary>
    /// A message box whose window can be resized and whose text can be selected and scrolled.
    /// With ShowLinkInMessageBox set, web links in the text are shown as links that open on a
    /// click.
    /// </summary>
    public static class FlexibleMessagingBox
    {
        private static bool _showLinkInMessageBox = false;

        public static bool ShowLinkInMessageBox
        {
            get
            {
                return _showLinkInMessageBox;
            }
            set
            {
                _showLinkInMessageBox = value;
            }
        }

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (Form form = new Form())
            {
                form.Text = caption;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowIcon = false;
                form.MinimumSize = new Size(260, 140);

                RichTextBox textBox = new RichTextBox();
                textBox.ReadOnly = true;
                textBox.BorderStyle = BorderStyle.None;
                // The text box takes the form's colour, so the text appears on the dialog's own
                // background.
                textBox.BackColor = form.BackColor;
                textBox.DetectUrls = _showLinkInMessageBox;
                // Null text shows as an empty box, and each CRLF pair becomes a single line break.
                textBox.Text = (text ?? "").Replace("\r\n", "\n");
                textBox.Dock = DockStyle.Fill;
                // This handler runs only when DetectUrls made a link. A link that cannot be opened
                // is ignored, so the dialog stays open.
                textBox.LinkClicked += delegate(object sender, LinkClickedEventArgs e)
                {
                    try
                    {
                        Process.Start(e.LinkText);
                    }
                    catch (Exception)
                    {
                    }
                };

                FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
                buttonPanel.FlowDirection = FlowDirection.RightToLeft;
                buttonPanel.Dock = DockStyle.Bottom;
                buttonPanel.Height = 36;
                DialogResult[] results = ButtonResults(buttons);
                Button[] buttonControls = new Button[results.Length];
                // Added right to left, so the first button ends up leftmost.
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    Button button = new Button();
                    button.Text = results[i].ToString();
                    button.DialogResult = results[i];
                    buttonPanel.Controls.Add(button);
                    buttonControls[i] = button;
                    // The loop runs from the last button to the first, so the Esc/close button is
                    // the last Cancel or No button in the list, or the only button of a one-button
                    // box. For YesNoCancel that is Cancel, found at i = 2. AbortRetryIgnore
                    // matches none of these, so it gets no cancel button.
                    if (form.CancelButton == null && (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1))
                    {
                        form.CancelButton = button;
                    }
                }
                // Button1, Button2 and Button3 are 0, 0x100 and 0x200, so shifting by 8 gives
                // indexes 0, 1 and 2. The index is then capped at the last button: Button3 on an
                // OK-only box gives 0.
                int defaultIndex = Math.Min((int)defaultButton >> 8, buttonControls.Length - 1);
                form.AcceptButton = buttonControls[defaultIndex];
                // The fill text box is added before the icon and the button panel, so those two
                // dock at the left and bottom and the text takes the space that remains.
                form.Controls.Add(textBox);

                Icon systemIcon = IconOf(icon);
                if (systemIcon != null)
                {
                    PictureBox picture = new PictureBox();
                    picture.Image = systemIcon.ToBitmap();
                    picture.SizeMode = PictureBoxSizeMode.CenterImage;
                    picture.Dock = DockStyle.Left;
                    picture.Width = 56;
                    form.Controls.Add(picture);
                }
                form.Controls.Add(buttonPanel);

                Size textSize = TextRenderer.MeasureText(textBox.Text, textBox.Font);
                // The width is the text width plus a margin (90 with an icon, 30 without), held
                // between 300 and 800. The height is the text height plus 36 + 30, capped at 600.
                // For example, text 150 wide with no icon gives 180, which is raised to 300.
                form.ClientSize = new Size(
                    Math.Min(Math.Max(textSize.Width + (systemIcon != null ? 90 : 30), 300), 800),
                    Math.Min(textSize.Height + buttonPanel.Height + 30, 600));
                // Focus is set once the window is shown, so the default button starts focused
                // rather than the text box.
                form.Shown += delegate
                {
                    buttonControls[defaultIndex].Focus();
                };

                DialogResult result = form.ShowDialog();
                // Closing the window of an OK-only box answers OK, as a message box does.
                if (result == DialogResult.Cancel && buttons == MessageBoxButtons.OK)
                {
                    result = DialogResult.OK;
                }
                return result;
            }
        }

        /// <summary>
        /// Buttons are listed left to right. Any value not listed, OK included, gives a single OK
        /// button.
        /// </summary>
        private static DialogResult[] ButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new DialogResult[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// None and any value not listed give null, so no picture is added and the narrower width
        /// margin applies.
        /// </summary>
        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }
    }
}
