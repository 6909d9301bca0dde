using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Verifier.UpdateServer
{
    /// <summary>
    /// The service tool's window: the index, digit and value tables that the user fills. Each
    /// filled line is made into its row class, and the rows are shown below the lines with their
    /// derived names and encoded terms.
    /// </summary>
    public class UpdateServerForm : Form
    {
        private DataGridView _indexInput;
        private DataGridView _indexRows;
        private DataGridView _digitInput;
        private DataGridView _digitRows;
        private DataGridView _valueInput;
        private DataGridView _valueRows;
        private Label _labelArguments;

        public UpdateServerForm()
        {
            SymbologyParser.GenerateCodeList();

            this.Text = Application.ProductName;
            this.Size = new Size(800, 600);
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            _indexInput = AddTable(tabs, "IndexTable", new String[] { "DigitTableID", "ValueTableID", "Barcode", "AnalyseType" }, out _indexRows);
            _digitInput = AddTable(tabs, "DigitTable", new String[] { "DigitID", "From", "To", "ValueID" }, out _digitRows);
            _valueInput = AddTable(tabs, "ValueTable", new String[] { "ValueTableID", "ValueID", "Value", "ValueTerm" }, out _valueRows);
            _labelArguments = new Label();
            _labelArguments.Name = "labelArguments";
            _labelArguments.Dock = DockStyle.Bottom;
            this.Controls.Add(tabs);
            this.Controls.Add(_labelArguments);
        }

        /// <summary>
        /// Takes the arguments of a later launch; the first is that launch's program path, the
        /// others are shown in the window.
        /// </summary>
        public void ProcessCommandLineArgs(string[] args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string[]>(ProcessCommandLineArgs), new object[] { args });
                return;
            }
            _labelArguments.Text = String.Join(" ", args.Skip(1));
        }

        private DataGridView AddTable(TabControl tabs, String name, String[] columns, out DataGridView rows)
        {
            DataGridView input = new DataGridView();
            input.Name = name + "Input";
            input.Dock = DockStyle.Fill;
            foreach (String column in columns)
            {
                input.Columns.Add(column, column);
            }
            input.CellValueChanged += delegate { UpdateRows(); };
            input.RowsAdded += delegate { UpdateRows(); };
            input.RowsRemoved += delegate { UpdateRows(); };

            rows = new DataGridView();
            rows.Name = name + "Rows";
            rows.Dock = DockStyle.Fill;
            rows.ReadOnly = true;
            rows.AllowUserToAddRows = false;

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(input);
            split.Panel2.Controls.Add(rows);
            TabPage page = new TabPage(name);
            page.Controls.Add(split);
            tabs.TabPages.Add(page);
            return input;
        }

        /// <summary>
        /// Makes the rows of all three tables anew from their filled lines; digit rows are sorted
        /// by their own order (From).
        /// </summary>
        private void UpdateRows()
        {
            // The grids raise their events while they are being built.
            if (_valueRows == null)
            {
                return;
            }

            List<IndexTableRow> indexRows = new List<IndexTableRow>();
            foreach (String[] line in FilledLines(_indexInput))
            {
                indexRows.Add(new IndexTableRow(line[0], line[1], line[2], line[3]));
            }
            _indexRows.DataSource = indexRows;

            List<DigitTableRow> digitRows = new List<DigitTableRow>();
            foreach (String[] line in FilledLines(_digitInput))
            {
                int from, to;
                if (int.TryParse(line[1], out from) && int.TryParse(line[2], out to))
                {
                    digitRows.Add(new DigitTableRow(line[0], from, to, line[3]));
                }
            }
            digitRows.Sort();
            _digitRows.DataSource = digitRows;

            List<ValueTableRow> valueRows = new List<ValueTableRow>();
            foreach (String[] line in FilledLines(_valueInput))
            {
                valueRows.Add(new ValueTableRow(line[0], line[1], line[2], line[3]));
            }
            _valueRows.DataSource = valueRows;
        }

        /// <summary>
        /// The lines of a table whose every cell holds text.
        /// </summary>
        private static List<String[]> FilledLines(DataGridView input)
        {
            List<String[]> lines = new List<String[]>();
            foreach (DataGridViewRow row in input.Rows)
            {
                String[] line = row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
                if (!row.IsNewRow && line.All(s => s.Length > 0))
                {
                    lines.Add(line);
                }
            }
            return lines;
        }
    }
}
