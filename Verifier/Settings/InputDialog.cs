using System.Windows.Forms;
using Ixberel.VrfDataServerClient;
using Verifier.Device;

namespace Verifier.Settings
{
    /// <summary>
    /// Base of the small dialogs of the settings that ask for an input: a fixed dialog whose OK
    /// closes it only for an input that is taken, and whose Cancel closes it.
    /// </summary>
    public class InputDialog : DialogForm
    {
        /// <summary>
        /// Closes the dialog with OK while msg is empty. Otherwise msg tells why the input is not
        /// taken, the focus goes back to field and the dialog stays open.
        /// </summary>
        protected void AcceptInput(string msg, Control field)
        {
            if (msg.Length > 0)
            {
                FlexibleMessagingBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                field.Focus();
                return;
            }
            CloseWith(DialogResult.OK);
        }

        /// <summary>
        /// Sets up OK at (left, top) and Cancel 8 pixels right of it, each width wide; tab indices
        /// tabIndex and tabIndex + 1. Cancel closes the dialog with DialogResult.Cancel.
        /// </summary>
        protected static void InitializeButtonsOKCancel(Button buttonOK, Button buttonCancel, int left, int top, int width, int tabIndex)
        {
            buttonOK.Location = new System.Drawing.Point(left, top);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(width, 26);
            buttonOK.TabIndex = tabIndex;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(left + width + 8, top);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(width, 26);
            buttonCancel.TabIndex = tabIndex + 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// A fixed dialog without icon, taskbar button, minimize and maximize box; Enter clicks
        /// buttonOK and Escape buttonCancel.
        /// </summary>
        protected void InitializeFixedDialog(Button buttonOK, Button buttonCancel)
        {
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
        }
    }
}
