using System;
using System.Windows.Forms;
using Ixberel.VrfDataServerClient;

namespace Verifier.Device
{
    /// <summary>
    /// Base of the dialogs whose controls are built in code: it disposes of the components their
    /// controls need (a timer) with the dialog, closes with a result, shows errors, and places
    /// rows of a label and its field and the OK and Cancel buttons.
    /// </summary>
    public class DialogForm : System.Windows.Forms.Form
    {
        protected System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> Closes the dialog with result. </summary>
        protected void CloseWith(DialogResult result)
        {
            this.DialogResult = result;
            this.Close();
        }

        /// <summary> Shows an error message with the dialog's title. </summary>
        protected void ShowError(string message)
        {
            FlexibleMessagingBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Places a label ("label" + name) and its field ("text" + name) in one row at top: the label
        /// at the left margin, labelWidth wide, the field beside it, boxWidth wide. The field takes
        /// the tab index after the label's.
        /// </summary>
        protected static void PlaceField(Label label, Control box, string name, string text, int top, int tab, int labelWidth, int boxWidth)
        {
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Name = "label" + name;
            label.Size = new System.Drawing.Size(labelWidth, 18);
            label.TabIndex = tab;
            label.Text = text;
            box.Location = new System.Drawing.Point(18 + labelWidth, top);
            box.Name = "text" + name;
            box.Size = new System.Drawing.Size(boxWidth, 20);
            box.TabIndex = tab + 1;
        }

        /// <summary>
        /// Places buttonOK at left and top and buttonCancel beside it, with the tab indexes tab and
        /// tab + 1 and their click handlers.
        /// </summary>
        protected static void PlaceOKCancel(Button buttonOK, Button buttonCancel, int left, int top, int tab, EventHandler okClick, EventHandler cancelClick)
        {
            buttonOK.Location = new System.Drawing.Point(left, top);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = tab;
            buttonOK.Text = "OK";
            buttonOK.Click += okClick;
            buttonCancel.Location = new System.Drawing.Point(left + 81, top);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = tab + 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += cancelClick;
        }
    }
}
