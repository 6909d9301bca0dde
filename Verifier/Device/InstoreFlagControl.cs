using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Verifier.Device {
  /// <summary>
  /// Flag for Instore mode printing.
  /// </summary>
  internal partial class InstoreFlagControl : UserControl {
    private int _number; // number of the flag

    /// <summary>
    /// Number of the flag.
    /// </summary>
    [Category("Value"), Browsable(true), Description("Number of the flag")]
    public int Number {
      get { return _number; }
      set {
        _number = value;
        // "D2" pads to two digits, so 3 shows as "03 :".
        this.labelInstore.Text = _number.ToString("D2") + " :";
      }
    }

    /// <summary>
    /// Get or set the instore type.
    /// </summary>
    [Category("Value"), Browsable(true), Description("Value of Type of Instore")]
    public InstoreTypes Instore {
      get {
        // EAN is checked first. With no button checked, the result is None.
        if (this.radioForEAN.Checked) {
          return InstoreTypes.ForEAN;
        } else if (this.radioForUPC.Checked) {
          return InstoreTypes.ForUPC;
        }

        return InstoreTypes.None;
      }
      set {
        // All three buttons are assigned. A value that is none of the three unchecks them all, and
        // the getter then returns None.
        this.radioForEAN.Checked = (value == InstoreTypes.ForEAN);
        this.radioForUPC.Checked = (value == InstoreTypes.ForUPC);
        this.radioNone.Checked = (value == InstoreTypes.None);
      }
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public InstoreFlagControl() {
      InitializeComponent();
      // The label keeps its designer text until Number is set.
      _number = 0;
    }
  } // End of InstoreFlagControl
} // End of Verifier.Device
