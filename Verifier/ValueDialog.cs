/*
 * Shows a label and a numeric field whose precision, step and range come from the caller, then
 * exposes the entered number through Value once the OK or Cancel button closes the dialog.
 */
using System;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;

namespace Verifier
{
    /// <summary>
    /// Asks the one number a command of the Device menu sends (aperture, selected grade, number
    /// of scans) in a NumericUpDown within its range, as the device's configuration dialogs ask
    /// these values.
    /// </summary>
    public class ValueDialog : DialogForm
    {
        private Label labelValue;
        private NumericUpDown textValue;
        private Button buttonOK;
        private Button buttonCancel;

        public ValueDialog(string title, string label, decimal minimum, decimal maximum, int decimals, decimal value)
        {
            InitializeComponent();
            this.Text = title;
            labelValue.Text = label;
            textValue.DecimalPlaces = decimals;
            // With any decimals the arrows step by 0.1, so two decimals still step by 0.1.
            textValue.Increment = decimals > 0 ? 0.1m : 1m;
            textValue.Minimum = minimum;
            textValue.Maximum = maximum;
            // Clamped after the range is set, since NumericUpDown throws for out-of-range values;
            // minimum 1, maximum 10, value 15 gives 10.
            textValue.Value = Math.Max(minimum, Math.Min(maximum, value));
            Localizator.Translate(this);
        }

        public decimal Value
        {
            get { return textValue.Value; }
        }

        private void InitializeComponent()
        {
            this.labelValue = new System.Windows.Forms.Label();
            this.textValue = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.textValue)).BeginInit();
            this.SuspendLayout();
            PlaceField(this.labelValue, this.textValue, "Value", "", 12, 0, 190, 80);
            PlaceOKCancel(this.buttonOK, this.buttonCancel, 138, 44, 2, (s, e) => CloseWith(DialogResult.OK), (s, e) => CloseWith(DialogResult.Cancel));
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(312, 79);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.textValue);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValueDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.textValue)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
