/*
 * Turns a Scan2DResult into caption and value rows and shows them in a two-column list without
 * headers, while keeping the same rows as tab-separated text for the reports. Setting ScanResult2D
 * changes nothing on screen. Only Reload reads the result, calls CreateRows, and rebuilds the list
 * and TableString in the same pass, so both always match the last Reload. CreateRows decides which
 * rows appear: a cross-row stacked result shows rows by columns instead of matrix size and
 * reflectance, and the mask, erasure, bit-error and pad rows appear only when they have a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ixberel.IO.Localization;
using Verifier.Device;
using Verifier.SymbolResult;

namespace Verifier.Controls
{
    /// <summary>
    /// The detailed information of a 2D result (matrix size, reflectance, codeword budget, error
    /// correction, bit errors, pads): shown as a two-column list, and as TableString, one
    /// "caption\tvalue" line a row with SpecialSymbol format tags, for the text reports.
    /// </summary>
    public class Result2DDetail : UserControl
    {
        private Scan2DResult _scanResult2D;
        private string _tableString = "";
        private ListView _listView;

        public Result2DDetail()
        {
            _listView = new ListView();
            _listView.Dock = DockStyle.Fill;
            _listView.View = System.Windows.Forms.View.Details;
            _listView.HeaderStyle = ColumnHeaderStyle.None;
            _listView.FullRowSelect = true;
            // Each row is a two-string array, so ListViewItem(row) puts the caption in the first
            // column and the value in the second. The header is hidden, so the column captions
            // stay empty.
            _listView.Columns.Add("", 260);
            _listView.Columns.Add("", 260);
            this.Controls.Add(_listView);
        }

        [Browsable(false)]
        public Scan2DResult ScanResult2D
        {
            get { return _scanResult2D; }
            set { _scanResult2D = value; }
        }

        /// <summary>The rows of the last Reload, empty without a result.</summary>
        [Browsable(false)]
        public string TableString
        {
            get { return _tableString; }
        }

        /// <summary>Builds the rows anew from ScanResult2D.</summary>
        public void Reload()
        {
            List<string[]> rows = CreateRows(_scanResult2D);
            // The text is reset before the loop, so a null result leaves TableString empty rather
            // than holding the previous result's lines.
            _tableString = "";
            // BeginUpdate and EndUpdate keep the list from redrawing for each cleared or added
            // item while it is rebuilt.
            _listView.BeginUpdate();
            _listView.Items.Clear();
            foreach (string[] row in rows)
            {
                // Both cells go through SpecialSymbol.SetFormatString with the same alignment and
                // sizes. Captions are tagged black and values blue, and one row becomes one
                // "caption\tvalue\n" line.
                _tableString += SpecialSymbol.SetFormatString(row[0], "Left", 300, "Black", 10) + "\t"
                    + SpecialSymbol.SetFormatString(row[1], "Left", 300, "Blue", 10) + "\n";
                _listView.Items.Add(new ListViewItem(row));
            }
            _listView.EndUpdate();
        }

        private static void Add(List<string[]> rows, string key, string caption, string value)
        {
            // Translate is given the key and the English caption, and a colon is added to its
            // result. A null or empty value becomes a single space, so neither the list cell nor
            // the report line is left empty.
            rows.Add(new string[] { Localizator.Translate(key, caption) + ":", string.IsNullOrEmpty(value) ? " " : value });
        }

        private static string WithIndex(string value, string unit, string x, string y)
        {
            // An empty value returns a single space without its unit, so no bare "%" is shown.
            if (string.IsNullOrEmpty(value))
            {
                return " ";
            }
            value += unit;
            // The position is added only when both indexes are given. For example, "78", "%", "12"
            // and "40" gives "78% (X: 12, Y: 40)", while a null Y gives just "78%".
            if (x != null && y != null)
            {
                value += " (X: " + x + ", Y: " + y + ")";
            }
            return value;
        }

        private static List<string[]> CreateRows(Scan2DResult info)
        {
            List<string[]> rows = new List<string[]>();
            if (info == null)
            {
                return rows;
            }
            // Cross-row stacked results skip the matrix size and the Rmax/Rmin rows and show their
            // row and column counts instead.
            if (info.MeasureType == MeasureTypes.CrossRowStacked)
            {
                Add(rows, "SymbolResult.Text.RowsXColumns", "Rows X Columns", info.Rows + " X " + info.Columns);
            }
            else
            {
                Add(rows, "SymbolResult.Text.MatrixSize", "Matrix Size", info.MatrixSize);
                // Non-DPM values always get "%". DPM values get it only when IsRmaxRminPercent is
                // set, and their rows are labelled as mean light and dark values.
                string unit = (!info.IsDPM || info.IsRmaxRminPercent) ? "%" : "";
                Add(rows, info.IsDPM ? "SymbolResult.Text.MeanLight" : "SymbolResult.Text.Rmax", info.IsDPM ? "Mean Light Value" : "Rmax",
                    WithIndex(info.Rmax, unit, info.RmaxIndexX, info.RmaxIndexY));
                Add(rows, info.IsDPM ? "SymbolResult.Text.MeanDark" : "SymbolResult.Text.Rmin", info.IsDPM ? "Mean Dark Value" : "Rmin",
                    WithIndex(info.Rmin, unit, info.RminIndexX, info.RminIndexY));
            }
            Add(rows, "SymbolResult.Text.TotalCodeWords", "Total Codewords", info.TotalCodeWords.ToString());
            Add(rows, "SymbolResult.Text.DataCodeWords", "Data Codewords", info.DataCodeWords.ToString());
            string check = info.CheckCodeWords.ToString();
            // A CheckCWmin of zero means no range is appended. Otherwise, for example, "24
            // (Min:20, Max:28)".
            if (info.CheckCWmin != 0)
            {
                check += " (Min:" + info.CheckCWmin + ", Max:" + info.CheckCWmax + ")";
            }
            Add(rows, "SymbolResult.Text.CheckCodeWords", "Check Codewords", check);
            if (!string.IsNullOrEmpty(info.DataMask))
            {
                Add(rows, "SymbolResult.Text.MaskPattern", "Mask Pattern", info.DataMask);
            }
            string budget = info.ErroCorrectBudget.ToString();
            if (!string.IsNullOrEmpty(info.CorrLevel))
            {
                // The word "Level" is translated separately and joined with CorrLevel, for example
                // "10 (Level M)".
                budget += " (" + Localizator.Translate("SymbolResult.Text.Level", "Level") + " " + info.CorrLevel + ")";
            }
            Add(rows, "SymbolResult.Text.ErrorCorrectionBudget", "Error Correction Budget", budget);
            Add(rows, "SymbolResult.Text.ErrorCorrected", "Error Corrected", info.CorrectedErrors.ToString());
            if (info.ErasureWords > 0)
            {
                Add(rows, "SymbolResult.Text.ErrorErasured", "Error Erasured", info.ErasureWords.ToString());
            }
            Add(rows, "SymbolResult.Text.UnsedErrorCorrectionCapacity", "Unused Error Correction Capacity", info.UnusedErrorCorrection.ToString());
            if (info.DataBitError > 0)
            {
                Add(rows, "SymbolResult.Text.DataBitError", "Corrected bit errors of data", info.DataBitError.ToString());
            }
            if (info.MinBitError > 0)
            {
                // The range uses a translated format string that takes MinBitError and MaxBitError
                // as {0} and {1}.
                Add(rows, "SymbolResult.Text.CorrectableDataBitErrors", "Correctable bit errors of data",
                    string.Format(Localizator.Translate("SymbolResult.Text.FromTo", "from {0} to {1}"), info.MinBitError, info.MaxBitError));
            }
            if (info.PadBitError > 0)
            {
                Add(rows, "SymbolResult.Text.PadBitError", "Corrected bit errors of pad", info.PadBitError.ToString());
            }
            if (info.FPDBitError > 0)
            {
                Add(rows, "SymbolResult.Text.FPDBitError", "Corrected bit errors of search pattern", info.FPDBitError.ToString());
            }
            if (info.TotalPadeChars > 0)
            {
                Add(rows, "SymbolResult.Text.PadCharsInfo", "Total (correct, incorrect) Pads",
                    info.TotalPadeChars + " (" + info.CorrectPadeChars + ", " + info.ErrorPadeChars + ")");
            }
            return rows;
        }
    }
}
