/*
 * Edits the deviation and detail-rounding settings of the shared XML setup held in Config, which
 * this file reads and writes but does not create. Load replaces the designer's combo items with
 * translated On, Display and Off texts. Each time visibility changes, VisibleChanged copies ACTION
 * attributes under CONFIGCODESPEC and the DETAIL attributes under CONFIGVERIFY into the controls,
 * and Validated writes them back. _isMilUnit is set during VisibleChanged and then decides which
 * rounding list the checkbox handler and Validated use, so VisibleChanged must run before either
 * of them.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.SymbolResult;

namespace Verifier.Device {
  /// <summary>
  /// Control set up of the evaluation of a the 1D code.
  /// </summary>
  internal partial class ConfigEvaluationDeviation1DControl : ConfigEvaluationControl {
    /// <summary>
    /// True when the DETAIL UNIT attribute parses to a number above zero (mil); false when it is
    /// zero, negative, missing or unparsable (micrometer). It keeps its previous value if the
    /// CONFIGVERIFY/DETAIL lookup itself throws.
    /// </summary>
    private bool _isMilUnit;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ConfigEvaluationDeviation1DControl() {
      InitializeComponent();
    }

    /// <summary>
    /// Load this control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ConfigEvaluationDeviation1DControl_Load(object sender, EventArgs e) {
      // load items
      comboBoxBarDeviation.Items.Clear();
      comboBoxAverageBarDeviation.Items.Clear();
      comboBoxSpaceDeviation.Items.Clear();
      comboBoxEValueDeviation.Items.Clear();
      comboBoxPValueDeviation.Items.Clear();

      // load items
      string strItem = "ON";
      // strItem carries the English default into Translate by ref. The same text is added to all
      // five lists in the same order, so index 0, 1 and 2 mean On, Display and Off in every box,
      // which Validated relies on when it passes SelectedIndex.
      Localizator.Translate("SymbolResult.Text.ConfigParameterOn", ref strItem);
      comboBoxBarDeviation.Items.Add(strItem);
      comboBoxAverageBarDeviation.Items.Add(strItem);
      comboBoxSpaceDeviation.Items.Add(strItem);
      comboBoxEValueDeviation.Items.Add(strItem);
      comboBoxPValueDeviation.Items.Add(strItem);

      strItem = "Display";
      Localizator.Translate("SymbolResult.Text.ConfigParameterDisplay", ref strItem);
      comboBoxBarDeviation.Items.Add(strItem);
      comboBoxAverageBarDeviation.Items.Add(strItem);
      comboBoxSpaceDeviation.Items.Add(strItem);
      comboBoxEValueDeviation.Items.Add(strItem);
      comboBoxPValueDeviation.Items.Add(strItem);

      strItem = "Off";
      Localizator.Translate("SymbolResult.Text.ConfigParameterOff", ref strItem);
      comboBoxBarDeviation.Items.Add(strItem);
      comboBoxAverageBarDeviation.Items.Add(strItem);
      comboBoxSpaceDeviation.Items.Add(strItem);
      comboBoxEValueDeviation.Items.Add(strItem);
      comboBoxPValueDeviation.Items.Add(strItem);
    }

    /// <summary>
    /// Load this control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ConfigEvaluationDeviation1DControl_VisibleChanged(object sender, EventArgs e) {
      // load items
      XmlNode xmlSetup = null;

      // Each node has its own try block, so a missing ACTION attribute, which makes the Value
      // access throw, skips only that one box.
      try {
        // load items
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/BAR");

        if (xmlSetup != null) {
          comboBoxBarDeviation.SelectedItem = GetActionFromXml(xmlSetup.Attributes["ACTION"].Value);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/MEANVALUE");
        if (xmlSetup != null) {
          comboBoxAverageBarDeviation.SelectedItem = GetActionFromXml(xmlSetup.Attributes["ACTION"].Value);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/SPACE");
        if (xmlSetup != null) {
          comboBoxSpaceDeviation.SelectedItem = GetActionFromXml(xmlSetup.Attributes["ACTION"].Value);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/EVALUE");
        if (xmlSetup != null) {
          comboBoxEValueDeviation.SelectedItem = GetActionFromXml(xmlSetup.Attributes["ACTION"].Value);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PVALUE");
        if (xmlSetup != null) {
          comboBoxPValueDeviation.SelectedItem = GetActionFromXml(xmlSetup.Attributes["ACTION"].Value);
        }
      } catch (System.Exception) {
      }

      xmlSetup = null;
      try {
        // The element indexer returns null for a missing child, so a missing CONFIGVERIFY throws
        // on ["DETAIL"]; the outer catch then leaves _isMilUnit and every detail control
        // unchanged.
        xmlSetup = Config.DocumentElement["CONFIGVERIFY"]["DETAIL"];
        _isMilUnit = false;
        if (xmlSetup != null) {
          try {
            int unit = int.Parse(xmlSetup.Attributes["UNIT"].Value);
            _isMilUnit = unit > 0;
          } catch {
          }

          try {
            // Any RELATIV value other than "0" counts as checked. If this changes Checked,
            // checkDetailsRelative_CheckedChanged runs and rebuilds comboBoxRounded with a
            // default, which the code below then overwrites with the stored value.
            checkDetailsRelative.Checked = xmlSetup.Attributes["RELATIV"].Value != "0";
          } catch (System.Exception) {
          }

          // The label is set here as well because the CheckedChanged handler does not run when
          // Checked keeps its old value.
          if (checkDetailsRelative.Checked) {
            this.labelUnit.Text = "%";
          } else {
            if (!_isMilUnit) {
              this.labelUnit.Text = ResultNode.MicrometerShort;
            } else {
              this.labelUnit.Text = ResultNode.MilSymbol;
            }
          }
        }

        if (xmlSetup != null) {
          try {
            // If ROUNDING is missing, this throws and skips the whole rounding block, including
            // the mil case that only needs MILPRECISION.
            string strRounded = xmlSetup.Attributes["ROUNDING"].Value;
            int milPrecision = 2;
            try {
              // MILPRECISION defaults to 2 when it is missing or unparsable.
              milPrecision = int.Parse(xmlSetup.Attributes["MILPRECISION"].Value);
            } catch {
            }

            if (checkDetailsRelative.Checked) {
              this.comboBoxRounded.Items.Clear();
              this.comboBoxRounded.Items.Add("1");
              this.comboBoxRounded.Items.Add("5");
              this.comboBoxRounded.Text = strRounded;
            } else {
              this.comboBoxRounded.Items.Clear();
              if (_isMilUnit) {
                // ToString uses the current culture, for example "0,1" under a comma-decimal
                // culture. Validated parses with float.Parse in the same culture, so the texts
                // round-trip.
                string strMil = 0.1f.ToString();
                this.comboBoxRounded.Items.Add(strMil);
                string strHalfMil = 0.01f.ToString();
                this.comboBoxRounded.Items.Add(strHalfMil);

                // MILPRECISION 2 selects 0.01; any other value, for example 1, selects 0.1.
                this.comboBoxRounded.Text = milPrecision == 2 ? strHalfMil : strMil;
              } else {
                this.comboBoxRounded.Items.Add("1");
                this.comboBoxRounded.Items.Add("5");

                // In micrometer mode Validated stores ROUNDING multiplied by 1000. Values above
                // 100 are scaled back, so "5000" gives 5, while "5" stays 5. A result of zero or
                // less leaves the text unchanged.
                int converted = int.Parse(strRounded);
                if (converted > 100) {
                  converted = converted / 1000;
                }
                if (converted > 0) {
                  this.comboBoxRounded.Text = converted.ToString();
                }
              }
            }
          } catch {
          }
        }
      } catch {
      }
    }

    /// <summary>
    /// Accept or validate user data.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ConfigEvaluationDeviation1DControl_Validated(object sender, EventArgs e) {
      // Validated only updates attributes that already exist; missing nodes or attributes are
      // skipped, never created.
      XmlNode xmlSetup = null;

      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/BAR");
        if (xmlSetup != null) {
          xmlSetup.Attributes["ACTION"].Value = SetActionToXml(comboBoxBarDeviation.SelectedIndex);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/MEANVALUE");
        if (xmlSetup != null) {
          xmlSetup.Attributes["ACTION"].Value = SetActionToXml(comboBoxAverageBarDeviation.SelectedIndex);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/SPACE");
        if (xmlSetup != null) {
          xmlSetup.Attributes["ACTION"].Value = SetActionToXml(comboBoxSpaceDeviation.SelectedIndex);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/EVALUE");
        if (xmlSetup != null) {
          xmlSetup.Attributes["ACTION"].Value = SetActionToXml(comboBoxEValueDeviation.SelectedIndex);
        }
      } catch (System.Exception) {
      }
      try {
        xmlSetup = Config.DocumentElement.SelectSingleNode("CONFIGCODESPEC/PVALUE");
        if (xmlSetup != null) {
          xmlSetup.Attributes["ACTION"].Value = SetActionToXml(comboBoxPValueDeviation.SelectedIndex);
        }
      } catch (System.Exception) {
      }

      xmlSetup = null;
      try {
        xmlSetup = Config.DocumentElement["CONFIGVERIFY"]["DETAIL"];

        if (xmlSetup != null) {
          try {
            // Stored as "1" or "0"; VisibleChanged reads any value other than "0" as checked.
            xmlSetup.Attributes["RELATIV"].Value = checkDetailsRelative.Checked ? "1" : "0";
          } catch (System.Exception) {
          }
          try {
            // An empty text means no rounding item is chosen, so the stored rounding is left as it
            // is.
            if (this.comboBoxRounded.Text != string.Empty) {
              if (checkDetailsRelative.Checked) {
                // In relative mode the percent step is stored as it is shown, "1" or "5".
                xmlSetup.Attributes["ROUNDING"].Value = this.comboBoxRounded.Text;
              } else {
                if (!_isMilUnit) {
                  // Mirrors the division in VisibleChanged: "5" is stored as "5000". A non-integer
                  // text throws and is swallowed, leaving ROUNDING unchanged.
                  xmlSetup.Attributes["ROUNDING"].Value = (int.Parse(this.comboBoxRounded.Text) * 1000).ToString();
                } else {
                  var fParsed = float.Parse(this.comboBoxRounded.Text);
                  // Only MILPRECISION is written in mil mode and ROUNDING is left alone. 0.1 gives
                  // "1" and any other value, such as 0.01, gives "2", which matches the reading in
                  // VisibleChanged.
                  xmlSetup.Attributes["MILPRECISION"].Value = fParsed == 0.1f ? "1" : "2";
                }
              }
            }
          } catch (System.Exception) {
          }
        }
      } catch {
      }
    }

    /// <summary>
    /// Changed flag of "as relative values".
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void checkDetailsRelative_CheckedChanged(object sender, EventArgs e) {
      // _devType comes from outside this file and is only read here. The four DPM variants choose
      // the finer default step below.
      bool doubleDigitDpm = (_devType == DeviceTypes.DPM) || (_devType == DeviceTypes.DPM_DOT) || (_devType == DeviceTypes.DPM_DOT_VIEW) || (_devType == DeviceTypes.DPM_VIEW);
      if (this.checkDetailsRelative.Checked) {
        this.labelUnit.Text = "%";
        // change the items in the list
        this.comboBoxRounded.Items.Clear();
        this.comboBoxRounded.Items.Add("1");
        this.comboBoxRounded.Items.Add("5");
        // Example: a DPM device defaults to a 1 % step, while any other device type defaults to 5
        // %.
        this.comboBoxRounded.Text = doubleDigitDpm ? "1" : "5";
      } else {
        // change the items in the list
        this.comboBoxRounded.Items.Clear();
        // The list and unit follow _isMilUnit as it was last set by VisibleChanged.
        if (!_isMilUnit) {
          this.labelUnit.Text = ResultNode.MicrometerShort;
          this.comboBoxRounded.Items.Add("1");
          this.comboBoxRounded.Items.Add("5");
          this.comboBoxRounded.Text = doubleDigitDpm ? "1" : "5";
        } else {
          this.labelUnit.Text = ResultNode.MilSymbol;
          string strMil = 0.1f.ToString();
          this.comboBoxRounded.Items.Add(strMil);
          string strHalfMil = 0.01f.ToString();
          this.comboBoxRounded.Items.Add(strHalfMil);

          // In mil mode DPM devices default to 0.1 and the other device types default to 0.01.
          this.comboBoxRounded.Text = doubleDigitDpm ? strMil : strHalfMil;
        }
      }
    }
  } // end of ConfigEvaluationDeviation1DControl
} // end of Verifier.Device
