// Stand-in for Excel's object model: the application, one workbook with its worksheets and sparse
// cells. All workbook state is guarded by one lock (Book.Sync): the add-in's continuations reach it
// from thread-pool threads, as COM calls reach Excel, and the window redraws from it on a timer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Excel;
using static ExcelStandIn.Book;

namespace ExcelStandIn
{
    /// <summary>The lock, the sheet's size and the helpers every workbook class uses.</summary>
    internal static class Book
    {
        public const int MaxRow = 1048576, MaxColumn = 16384;
        public static readonly object Sync = new object();
        public static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static T Locked<T>(Func<T> read) { lock (Sync) return read(); }
        public static void Locked(Action write) { lock (Sync) write(); }

        /// <summary>What Excel throws for a bad address, index or argument.</summary>
        public static COMException Fail() { return new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC)); }

        public static bool IsMissing(object o) { return o == null || o is Missing; }

        /// <summary>A value as Excel stores it: numbers as double, "" as empty.</summary>
        public static object Normalize(object v)
        {
            if (v is string s && s.Length == 0) return null;
            if (v != null && v.GetType().IsPrimitive && !(v is bool) && !(v is char)) return Convert.ToDouble(v, Invariant);
            return v;
        }

        /// <summary>The shown text of a value: general format, or two decimals for a "0.00" format.</summary>
        public static string Display(object v, string numberFormat)
        {
            if (v is bool b) return b ? "TRUE" : "FALSE";
            if (v is double d) return d.ToString(numberFormat != null && numberFormat.StartsWith("0.00") ? "0.00" : "G15", Invariant);
            return Convert.ToString(v, Invariant) ?? "";
        }

        public static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }

    /// <summary>One cell: a constant or a formula with its last value, and its formats.</summary>
    internal class ExcelCell
    {
        public object Value;
        public string Formula;
        /// <summary>Set while calculation is manual; calculated when it turns automatic.</summary>
        public bool Dirty;
        public bool Bold;
        public object HorizontalAlignment;
        public string NumberFormat;

        public bool IsEmpty => Value == null && Formula == null && !Bold && HorizontalAlignment == null && NumberFormat == null;
        public ExcelCell Clone() { return (ExcelCell)MemberwiseClone(); }
    }

    /// <summary>Excel's Application: the workbook, calculation mode, clipboard, worksheet functions
    /// and the SheetBeforeDoubleClick event.</summary>
    public class ExcelApplication
    {
        private object calculation = Enum.ToObject(Bridge.Interop("XlCalculation"), -4105);
        private Delegate sheetBeforeDoubleClick;
        internal Dictionary<string, MethodInfo> Functions = new Dictionary<string, MethodInfo>();
        /// <summary>What Range.Copy put on the clipboard: its size and copies of its cells, at offsets from its top-left.</summary>
        internal (int Rows, int Columns, List<(int Row, int Column, ExcelCell Cell)> Cells) Clipboard;

        protected ExcelApplication() { }

        /// <summary>A new application with one workbook of one sheet.</summary>
        public static ExcelApplication Create()
        {
            ExcelApplication app = Bridge.New<ExcelApplication>(typeof(Application));
            app.ActiveWorkbook = new ExcelWorkbook(app);
            return app;
        }

        public ExcelWorkbook ActiveWorkbook { get; private set; }
        public ExcelWorksheet ActiveSheet => Locked(() => ActiveWorkbook.ActiveSheet);
        public ExcelRange Selection => Locked(() => ActiveSheet.Selection);
        public ExcelRange ActiveCell => Locked(() => ActiveSheet.Cells[Selection.Row, Selection.Column]);
        public ExcelRange Cells => Locked(() => ActiveSheet.Cells);
        public bool DisplayAlerts { get; set; } = true;

        /// <summary>An XlCalculation; turning it back to automatic calculates the formulas set meanwhile.</summary>
        public object Calculation
        {
            get => Locked(() => calculation);
            set => Locked(() =>
            {
                bool was = Automatic;
                calculation = Enum.ToObject(calculation.GetType(), Convert.ToInt32(value));
                if (!was && Automatic)
                    foreach (ExcelWorksheet sheet in ActiveWorkbook.List)
                        sheet.Recalculate(1, 1, MaxRow, MaxColumn, onlyDirty: true);
            });
        }

        internal bool Automatic => Convert.ToInt32(calculation) == -4105;

        /// <summary>The add and remove of the event SheetBeforeDoubleClick (its delegate type is the add-in's).</summary>
        public void add_SheetBeforeDoubleClick(Delegate handler) { Locked(() => sheetBeforeDoubleClick = Delegate.Combine(sheetBeforeDoubleClick, handler)); }
        public void remove_SheetBeforeDoubleClick(Delegate handler) { Locked(() => sheetBeforeDoubleClick = Delegate.Remove(sheetBeforeDoubleClick, handler)); }

        /// <summary>Raises SheetBeforeDoubleClick(Sh, Target, ref Cancel); true when a handler cancelled.</summary>
        internal bool RaiseSheetBeforeDoubleClick(ExcelRange target)
        {
            object[] args = { target.Sheet, target, false };
            Delegate handlers = Locked(() => sheetBeforeDoubleClick);
            foreach (Delegate handler in handlers?.GetInvocationList() ?? new Delegate[0])
            {
                try { handler.DynamicInvoke(args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            return (bool)args[2];
        }
    }

    /// <summary>Excel's Workbook, which is also its Sheets collection.</summary>
    public class ExcelWorkbook : Workbook, Sheets
    {
        internal readonly List<ExcelWorksheet> List = new List<ExcelWorksheet>();
        internal readonly ExcelApplication App;
        private int added;

        internal ExcelWorkbook(ExcelApplication app)
        {
            App = app;
            Add();
        }

        public ExcelWorkbook Worksheets => this;
        public ExcelWorksheet ActiveSheet { get; internal set; }
        public int Count => Locked(() => List.Count);

        /// <summary>1-based index or sheet name.</summary>
        public ExcelWorksheet this[object Index] => Locked(() =>
        {
            if (Index is string name)
                return List.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw Fail();
            int i = Convert.ToInt32(Index);
            return i >= 1 && i <= List.Count ? List[i - 1] : throw Fail();
        });

        /// <summary>A new sheet "SheetN" before the active sheet, made active.</summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            return Locked(() =>
            {
                ExcelWorksheet sheet = ExcelWorksheet.New(this, "Sheet" + ++added);
                List.Insert(ActiveSheet == null ? 0 : List.IndexOf(ActiveSheet), sheet);
                ActiveSheet = sheet;
                return sheet;
            });
        }

        internal void Remove(ExcelWorksheet sheet)
        {
            int i = List.IndexOf(sheet);
            if (i < 0 || List.Count == 1) throw Fail();
            List.RemoveAt(i);
            if (ActiveSheet == sheet) ActiveSheet = List[Math.Min(i, List.Count - 1)];
        }

        public IEnumerator GetEnumerator() { return Locked(() => List.ToList()).GetEnumerator(); }

        Sheets Workbook.Worksheets => this;
        dynamic Workbook.ActiveSheet => ActiveSheet;
        dynamic Sheets.this[object Index] => this[Index];
    }

    /// <summary>Excel's Worksheet: sparse cells, hidden rows and columns, its selection.</summary>
    public class ExcelWorksheet
    {
        internal ExcelWorkbook Owner;
        internal ExcelApplication App => Owner.App;
        internal Dictionary<(int Row, int Column), ExcelCell> Store = new Dictionary<(int, int), ExcelCell>();
        internal HashSet<int> HiddenRows = new HashSet<int>(), HiddenColumns = new HashSet<int>();
        internal ExcelRange Selection;
        private string name;

        protected ExcelWorksheet() { }

        internal static ExcelWorksheet New(ExcelWorkbook book, string name)
        {
            ExcelWorksheet sheet = Bridge.New<ExcelWorksheet>(typeof(Worksheet));
            sheet.Owner = book;
            sheet.name = name;
            sheet.Selection = ExcelRange.Of(sheet, 1, 1, 1, 1);
            return sheet;
        }

        public string Name { get => Locked(() => name); set => Locked(() => name = value); }
        public void Activate() { Locked(() => Owner.ActiveSheet = this); }
        public void Delete() { Locked(() => Owner.Remove(this)); }
        public void Calculate() { Locked(() => Recalculate(1, 1, MaxRow, MaxColumn, onlyDirty: false)); }

        public ExcelRange Cells => ExcelRange.Of(this, 1, 1, MaxRow, MaxColumn);
        public ExcelRange Rows => ExcelRange.Of(this, 1, 1, MaxRow, MaxColumn, RangeKind.Rows);
        public ExcelRange Columns => ExcelRange.Of(this, 1, 1, MaxRow, MaxColumn, RangeKind.Columns);
        /// <summary>Range[...]: its indexer takes addresses ("A1", "A1:B2", "1:5100") or two corners.</summary>
        public ExcelRange Range => Cells;

        /// <summary>The bounding box of the cells with content or format (A1 when there are none).</summary>
        public ExcelRange UsedRange => Locked(() =>
        {
            var used = Store.Where(kv => !kv.Value.IsEmpty).Select(kv => kv.Key).ToList();
            return used.Count == 0 ? ExcelRange.Of(this, 1, 1, 1, 1)
                : ExcelRange.Of(this, used.Min(k => k.Row), used.Min(k => k.Column), used.Max(k => k.Row), used.Max(k => k.Column));
        });

        /// <summary>Range(Cell1, Cell2): an address, or the box spanning two corners (addresses or ranges).</summary>
        public ExcelRange get_Range(object Cell1, object Cell2 = null)
        {
            return Locked(() =>
            {
                ExcelRange a = Resolve(Cell1), b = IsMissing(Cell2) ? a : Resolve(Cell2);
                return ExcelRange.Of(this, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column),
                    Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn));
            });
        }

        private static readonly Regex CellAddress = new Regex(@"^\$?([A-Za-z]{1,3})\$?(\d+)$");

        private ExcelRange Resolve(object cell)
        {
            if (cell is ExcelRange range) return range;
            string[] parts = (cell as string ?? throw Fail()).Split(':');
            if (parts.Length == 2 && parts.All(p => p.All(char.IsDigit)))
                return ExcelRange.Of(this, int.Parse(parts[0]), 1, int.Parse(parts[1]), MaxColumn);
            var corners = parts.Select(p => CellAddress.Match(p.Trim())).ToList();
            if (parts.Length > 2 || corners.Any(m => !m.Success)) throw Fail();
            int[] rows = corners.Select(m => int.Parse(m.Groups[2].Value)).ToArray();
            int[] columns = corners.Select(m => m.Groups[1].Value.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1)).ToArray();
            return ExcelRange.Of(this, rows.Min(), columns.Min(), rows.Max(), columns.Max());
        }

        // Cell store; callers hold the lock.
        internal ExcelCell Find(int row, int column) { return Store.TryGetValue((row, column), out ExcelCell c) ? c : null; }

        internal ExcelCell Get(int row, int column)
        {
            if (!Store.TryGetValue((row, column), out ExcelCell c)) Store[(row, column)] = c = new ExcelCell();
            return c;
        }

        internal List<KeyValuePair<(int Row, int Column), ExcelCell>> CellsIn(int r1, int c1, int r2, int c2)
        {
            return Store.Where(kv => kv.Key.Row >= r1 && kv.Key.Row <= r2 && kv.Key.Column >= c1 && kv.Key.Column <= c2).ToList();
        }

        /// <summary>What typing does: "=..." is a formula (calculated now when automatic), other text a constant.</summary>
        internal void Enter(int row, int column, object input)
        {
            ExcelCell cell = Get(row, column);
            if (input is string text && text.StartsWith("="))
            {
                cell.Formula = text;
                cell.Dirty = !App.Automatic;
                cell.Value = cell.Dirty ? null : Formulas.Evaluate(this, text);
                return;
            }
            cell.Formula = null;
            cell.Dirty = false;
            cell.Value = input is string s && double.TryParse(s, NumberStyles.Float, Invariant, out double d) ? d : Normalize(input);
        }

        internal void Recalculate(int r1, int c1, int r2, int c2, bool onlyDirty)
        {
            foreach (var kv in CellsIn(r1, c1, r2, c2))
            {
                if (kv.Value.Formula == null || onlyDirty && !kv.Value.Dirty) continue;
                kv.Value.Value = Formulas.Evaluate(this, kv.Value.Formula);
                kv.Value.Dirty = false;
            }
        }

        /// <summary>Moves the cells at or below the row in columns c1..c2 down by count; whole rows also move their hidden flags.</summary>
        internal void InsertRows(int row, int count, int c1, int c2)
        {
            var moved = CellsIn(row, c1, MaxRow, c2);
            foreach (var kv in moved) Store.Remove(kv.Key);
            foreach (var kv in moved) Store[(kv.Key.Row + count, kv.Key.Column)] = kv.Value;
            if (c1 > 1 || c2 < MaxColumn) return;
            var hidden = HiddenRows.Where(r => r >= row).ToList();
            HiddenRows.ExceptWith(hidden);
            HiddenRows.UnionWith(hidden.Select(r => r + count));
        }

        /// <summary>The shown text and boldness of a cell, for the window.</summary>
        internal (string Text, bool Bold) Show(int row, int column)
        {
            return Locked(() => Find(row, column) is ExcelCell c ? (Display(c.Value, c.NumberFormat), c.Bold) : ("", false));
        }
    }
}
