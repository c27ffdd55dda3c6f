// Stand-in for Excel's window: the add-in's ribbon as a tool strip, a formula bar, a grid of the
// active sheet and sheet tabs. It reads the workbook on a timer (the add-in may change it from
// thread-pool threads) and passes clicks, typing and double-clicks through the Loader.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using static ExcelStandIn.Book;

namespace ExcelStandIn
{
    public class MainWindow : Form
    {
        private readonly Loader loader;
        private readonly TextBox address = new TextBox { ReadOnly = true, Dock = DockStyle.Left, Width = 90 };
        private readonly TextBox formula = new TextBox { Dock = DockStyle.Fill };
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, ColumnCount = 26, RowCount = 100, RowHeadersWidth = 56,
            EditMode = DataGridViewEditMode.EditProgrammatically, SelectionMode = DataGridViewSelectionMode.CellSelect,
        };
        private readonly ToolStrip sheetTabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        private readonly Timer timer = new Timer { Interval = 300 };
        private Font boldFont;
        private (int Row, int Column)? editing;
        private bool startingEdit;

        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new MainWindow(new Loader()));
        }

        public MainWindow(Loader loader)
        {
            this.loader = loader;
            Text = "Excel (stand-in) - TalneTor";
            Size = new Size(1100, 700);
            boldFont = new Font(grid.Font, FontStyle.Bold);
            for (int c = 0; c < grid.ColumnCount; c++) SetUpColumn(c);
            var bar = new Panel { Dock = DockStyle.Top, Height = formula.PreferredHeight };
            bar.Controls.Add(formula);
            bar.Controls.Add(address);
            Controls.Add(grid);
            Controls.Add(bar);
            Controls.Add(Ribbon());
            Controls.Add(sheetTabs);

            grid.CellValueNeeded += (s, e) => e.Value = editing == (e.RowIndex + 1, e.ColumnIndex + 1)
                ? Sheet.get_Range(Address(e.RowIndex, e.ColumnIndex)).Formula
                : Sheet.Show(e.RowIndex + 1, e.ColumnIndex + 1).Text;
            grid.CellFormatting += (s, e) => { if (Sheet.Show(e.RowIndex + 1, e.ColumnIndex + 1).Bold) e.CellStyle.Font = boldFont; };
            grid.CellBeginEdit += (s, e) =>
            {
                e.Cancel = !startingEdit;   // Mono's grid also begins editing on a click of the current cell
                if (!e.Cancel) editing = (e.RowIndex + 1, e.ColumnIndex + 1);
            };
            grid.CellEndEdit += (s, e) => editing = null;
            grid.CellValuePushed += (s, e) => Try(() => loader.Type(Address(e.RowIndex, e.ColumnIndex), Convert.ToString(e.Value)));
            grid.SelectionChanged += (s, e) => SelectionToSheet();
            grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
                bool cancelled = false;
                Try(() => cancelled = loader.DoubleClick(Address(e.RowIndex, e.ColumnIndex)));
                if (!cancelled) StartEdit();
            };
            grid.MouseDown += (s, e) => grid.Focus();
            grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.F2) StartEdit(); };
            grid.KeyPress += (s, e) =>
            {
                if (char.IsControl(e.KeyChar) || grid.IsCurrentCellInEditMode || !StartEdit()) return;
                grid.EditingControl.Text = e.KeyChar.ToString();
                ((TextBox)grid.EditingControl).SelectionStart = 1;
                e.Handled = true;
            };
            formula.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                e.SuppressKeyPress = true;
                Try(() => loader.Type(address.Text, formula.Text));
                grid.Focus();
            };
            timer.Tick += (s, e) => RefreshFromWorkbook();
            timer.Start();
            FormClosed += (s, e) => loader.AddIn.OnShutdown();
            RefreshFromWorkbook();
        }

        private ExcelWorksheet Sheet => loader.Application.ActiveSheet;

        /// <summary>Edits the current cell in place, showing its formula.</summary>
        private bool StartEdit()
        {
            startingEdit = true;
            try
            {
                if (!grid.BeginEdit(false)) return false;
                ((TextBox)grid.EditingControl).SelectionStart = grid.EditingControl.Text.Length;
                return true;
            }
            finally { startingEdit = false; }
        }

        private static string Address(int rowIndex, int columnIndex) { return ColumnName(columnIndex + 1) + (rowIndex + 1); }

        private void SetUpColumn(int c)
        {
            grid.Columns[c].HeaderText = ColumnName(c + 1);
            grid.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>Tabs, groups, buttons and menus of the add-in's ribbons, labels as text.</summary>
        private ToolStrip Ribbon()
        {
            var strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            foreach (RibbonTab tab in loader.Ribbons.SelectMany(r => r.Tabs))
            {
                strip.Items.Add(new ToolStripLabel(tab.Label) { Font = new Font(strip.Font, FontStyle.Bold) });
                foreach (RibbonGroup group in tab.Groups)
                {
                    strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(new ToolStripLabel(group.Label + ":") { ForeColor = Color.Gray });
                    foreach (RibbonControl item in group.Items.Where(i => !string.IsNullOrEmpty(i.Label)))
                    {
                        if (item is RibbonButton button)
                            strip.Items.Add(new ToolStripButton(button.Label, null, (s, e) => Try(() => loader.Click(button))));
                        else if (item is RibbonMenu menu)
                        {
                            var drop = new ToolStripDropDownButton(menu.Label);
                            foreach (RibbonButton inner in menu.Items.OfType<RibbonButton>())
                                drop.DropDownItems.Add(inner.Label, null, (s, e) => Try(() => loader.Click(inner)));
                            strip.Items.Add(drop);
                        }
                    }
                }
            }
            return strip;
        }

        /// <summary>The grid's rectangular selection becomes the sheet's Selection (and ActiveCell).</summary>
        private void SelectionToSheet()
        {
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            if (cells.Count == 0) return;
            ExcelWorksheet sheet = Sheet;
            sheet.get_Range(Address(cells.Min(c => c.RowIndex), cells.Min(c => c.ColumnIndex)),
                Address(cells.Max(c => c.RowIndex), cells.Max(c => c.ColumnIndex))).Select();
            ShowActiveCell();
        }

        private void ShowActiveCell()
        {
            ExcelRange cell = loader.Application.ActiveCell;
            address.Text = ColumnName(cell.Column) + cell.Row;
            if (!formula.Focused) formula.Text = cell.Formula;
        }

        /// <summary>Redraws from the workbook: size, hidden rows and columns, sheet tabs, cells.</summary>
        private void RefreshFromWorkbook()
        {
            if (grid.IsCurrentCellInEditMode) return;
            editing = null;
            ExcelWorksheet sheet = Sheet;
            ExcelRange used = sheet.UsedRange;
            // Rows and columns grow with the used range. Rows are raised to 50 past the last used
            // row once it comes within 20 of the end, and columns are added one at a time until 5
            // spare remain. This differs from Excel, whose sheets always have 1,048,576 rows and
            // 16,384 columns.
            if (used.LastRow + 20 > grid.RowCount) grid.RowCount = used.LastRow + 50;
            while (used.LastColumn + 5 > grid.ColumnCount) { grid.ColumnCount++; SetUpColumn(grid.ColumnCount - 1); }
            var (hiddenRows, hiddenColumns) = Locked(() => (new HashSet<int>(sheet.HiddenRows), new HashSet<int>(sheet.HiddenColumns)));
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.HeaderCell.Value == null) row.HeaderCell.Value = (row.Index + 1).ToString();
                bool visible = !hiddenRows.Contains(row.Index + 1);
                if (row.Visible != visible) row.Visible = visible;
            }
            foreach (DataGridViewColumn column in grid.Columns)
            {
                bool visible = !hiddenColumns.Contains(column.Index + 1);
                if (column.Visible != visible) column.Visible = visible;
            }
            var names = loader.Application.ActiveWorkbook.Cast<ExcelWorksheet>().ToList();
            if (!names.Select(s => s.Name).SequenceEqual(sheetTabs.Items.Cast<ToolStripItem>().Select(i => i.Text)))
            {
                sheetTabs.Items.Clear();
                foreach (ExcelWorksheet s in names) sheetTabs.Items.Add(s.Name, null, (o, e) => s.Activate());
            }
            foreach (ToolStripButton tab in sheetTabs.Items) tab.Checked = tab.Text == sheet.Name;
            ShowActiveCell();
            grid.Invalidate();
        }

        /// <summary>Shows what an add-in call threw, as Excel shows an add-in's unhandled error.</summary>
        private void Try(Action action)
        {
            try { action(); }
            catch (Exception e) { MessageBox.Show(this, e.ToString(), "Add-in error"); }
        }
    }
}
