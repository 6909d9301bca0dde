using System;
using System.Windows.Forms;

namespace Ixberel.Controls {
    public class ToolStripNumericUpDown : ToolStripControlHost {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown()) {
        }

        public NumericUpDown NumericUpDownControl {
            get { return Control as NumericUpDown; }
        }

        /// <summary>
        /// NumericUpDown rejects values outside Minimum..Maximum, so set the limits before the
        /// value.
        /// </summary>
        public decimal Value {
            get { return NumericUpDownControl.Value; }
            set { NumericUpDownControl.Value = value; }
        }

        /// <summary>
        /// Changing a limit pulls the current value into the new range, which can raise
        /// ValueChanged.
        /// </summary>
        public decimal Minimum {
            set { NumericUpDownControl.Minimum = value; }
        }

        public decimal Maximum {
            set { NumericUpDownControl.Maximum = value; }
        }

        public int DecimalPlaces {
            set { NumericUpDownControl.DecimalPlaces = value; }
        }

        public decimal IncrementValue {
            set { NumericUpDownControl.Increment = value; }
        }


        /// <summary>
        /// The tool strip calls this when the control is hosted. The base call hooks the standard
        /// events first.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control c) {
            base.OnSubscribeControlEvents(c);

            // Cast the control to a NumericUpDown control.
            NumericUpDown _numericUpDown = (NumericUpDown) c;

            // Add event handler for the ValueChanged event.
            _numericUpDown.ValueChanged += OnValueChanged;
        }

        protected override void OnUnsubscribeControlEvents(Control c) {
            // Call the base method so the basic events are unsubscribed.
            base.OnUnsubscribeControlEvents(c);

            // Cast the control to a NumericUpDown control.
            NumericUpDown _numericUpDown = (NumericUpDown) c;

            // Remove the event handler for the ValueChanged event.
            _numericUpDown.ValueChanged -= OnValueChanged;
        }

        // Declare the Value changed event.
        public event EventHandler ValueChanged;

        // This will raise the Value changed event bubbling it up to the 
        // container of the NumericUpDown control.
        private void OnValueChanged(object sender, EventArgs e) {
            // The event is raised again with this item as sender, so handlers see the tool strip
            // item rather than the inner control. Nothing happens when no handler is attached.
            if (ValueChanged != null)
                ValueChanged(this, e);
        }
    }
}
