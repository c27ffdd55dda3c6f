// Stand-in for Excel's Range and Font: a rectangle of a worksheet, seen as cells, whole rows or
// whole columns. Every member takes the workbook lock (see Workbook.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using static ExcelStandIn.Book;

namespace ExcelStandIn
{
    /// <summary>How a range counts, indexes and hides: by cell, by row (Rows) or by column (Columns).</summary>
    internal enum RangeKind { Cells, Rows, Columns }

    /// <summary>Excel's Range: rows Row..LastRow and columns Column..LastColumn of one sheet.</summary>
    public class ExcelRange
    {
        internal ExcelWorksheet Sheet;
        internal int LastRow, LastColumn;
        internal RangeKind Kind;

        protected ExcelRange() { }

        internal static ExcelRange Of(ExcelWorksheet sheet, int r1, int c1, int r2, int c2, RangeKind kind = RangeKind.Cells)
        {
            if (r1 < 1 || c1 < 1 || r2 < r1 || c2 < c1 || r2 > MaxRow || c2 > MaxColumn) throw Fail();
            ExcelRange range = Bridge.New<ExcelRange>(typeof(Range));
            range.Sheet = sheet;
            range.Row = r1;
            range.Column = c1;
            range.LastRow = r2;
            range.LastColumn = c2;
            range.Kind = kind;
            return range;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public string Address => "$" + ColumnName(Column) + "$" + Row + (Row == LastRow && Column == LastColumn ? "" : ":$" + ColumnName(LastColumn) + "$" + LastRow);

        public ExcelRange Cells => Of(Sheet, Row, Column, LastRow, LastColumn);
        public ExcelRange Rows => Of(Sheet, Row, Column, LastRow, LastColumn, RangeKind.Rows);
        public ExcelRange Columns => Of(Sheet, Row, Column, LastRow, LastColumn, RangeKind.Columns);
        public ExcelRange EntireColumn => Of(Sheet, 1, Column, MaxRow, LastColumn, RangeKind.Columns);

        public int Count => Kind == RangeKind.Rows ? LastRow - Row + 1
            : Kind == RangeKind.Columns ? LastColumn - Column + 1
            : checked((LastRow - Row + 1) * (LastColumn - Column + 1));

        /// <summary>[row, column] offsets from the top-left; one index picks a row (Rows), a column
        /// (Columns) or the n-th cell row by row; addresses or corner ranges are resolved on the sheet.</summary>
        public ExcelRange this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (RowIndex is string || RowIndex is ExcelRange) return Sheet.get_Range(RowIndex, ColumnIndex);
                int i = Convert.ToInt32(RowIndex);
                if (!IsMissing(ColumnIndex))
                {
                    int r = Row + i - 1, c = Column + Convert.ToInt32(ColumnIndex) - 1;
                    return Of(Sheet, r, c, r, c);
                }
                if (Kind == RangeKind.Rows) return Of(Sheet, Row + i - 1, Column, Row + i - 1, LastColumn, RangeKind.Rows);
                if (Kind == RangeKind.Columns) return Of(Sheet, Row, Column + i - 1, LastRow, Column + i - 1, RangeKind.Columns);
                int width = LastColumn - Column + 1;
                return this[(i - 1) / width + 1, (i - 1) % width + 1];
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= Count; i++) yield return this[i];
        }

        /// <summary>The top-left cell's value; setting fills every cell, or an array's items row by row.</summary>
        public dynamic Value
        {
            get => Locked(() => Sheet.Find(Row, Column)?.Value);
            set => Locked(() =>
            {
                var items = value is Array array ? array.Cast<object>().ToList() : null;
                int k = 0;
                foreach (var (r, c) in Positions())
                {
                    if (items != null && k == items.Count) break;
                    Sheet.Enter(r, c, items != null ? items[k++] : (object)value);
                }
            });
        }

        /// <summary>The top-left cell's formula, or its constant as text; setting works like typing into every cell.</summary>
        public dynamic Formula
        {
            get => Locked(() => Sheet.Find(Row, Column) is ExcelCell c ? c.Formula ?? Display(c.Value, null) : "");
            set => Locked(() => { foreach (var (r, c) in Positions()) Sheet.Enter(r, c, (object)value); });
        }

        /// <summary>The top-left cell as shown.</summary>
        public dynamic Text => Sheet.Show(Row, Column).Text;

        /// <summary>Whether all its rows (Rows, or whole rows) or all its columns are hidden.</summary>
        public dynamic Hidden
        {
            get => Locked(() => ByRows() ? Enumerable.Range(Row, LastRow - Row + 1).All(Sheet.HiddenRows.Contains)
                : Enumerable.Range(Column, LastColumn - Column + 1).All(Sheet.HiddenColumns.Contains));
            set => Locked(() =>
            {
                bool hide = Convert.ToBoolean(value);
                HashSet<int> set = ByRows() ? Sheet.HiddenRows : Sheet.HiddenColumns;
                int from = ByRows() ? Row : Column, to = ByRows() ? LastRow : LastColumn;
                if (hide) set.UnionWith(Enumerable.Range(from, to - from + 1));
                else set.RemoveWhere(i => i >= from && i <= to);
            });
        }

        private bool ByRows()
        {
            bool wholeRows = Column == 1 && LastColumn == MaxColumn, wholeColumns = Row == 1 && LastRow == MaxRow;
            if (Kind == RangeKind.Cells && !wholeRows && !wholeColumns) throw Fail();
            return Kind == RangeKind.Rows || Kind == RangeKind.Cells && wholeRows;
        }

        public ExcelFont Font => ExcelFont.Of(this);

        /// <summary>An XlHAlign value (xlHAlignGeneral = 1 when unset).</summary>
        public dynamic HorizontalAlignment
        {
            get => Locked(() => Sheet.Find(Row, Column)?.HorizontalAlignment ?? 1);
            set => Locked(() => { foreach (var (r, c) in Positions()) Sheet.Get(r, c).HorizontalAlignment = (object)value; });
        }

        public dynamic NumberFormatLocal
        {
            get => Locked(() => Sheet.Find(Row, Column)?.NumberFormat ?? "G/通用格式");
            set => Locked(() => { foreach (var (r, c) in Positions()) Sheet.Get(r, c).NumberFormat = (string)value; });
        }

        public object Calculate() { Locked(() => Sheet.Recalculate(Row, Column, LastRow, LastColumn, onlyDirty: false)); return true; }
        public object Clear() { Locked(() => { foreach (var kv in Existing()) Sheet.Store.Remove(kv.Key); }); return true; }

        public object ClearContents()
        {
            Locked(() => { foreach (var kv in Existing()) { kv.Value.Value = null; kv.Value.Formula = null; kv.Value.Dirty = false; } });
            return true;
        }

        public object ClearFormats()
        {
            Locked(() => { foreach (var kv in Existing()) { kv.Value.Bold = false; kv.Value.HorizontalAlignment = null; kv.Value.NumberFormat = null; } });
            return true;
        }

        public void ClearComments() { }
        public object AutoFit() { return true; }

        /// <summary>Insert(xlShiftDown): moves the cells from the first row down by the range's row count.</summary>
        public object Insert(object Shift = null, object CopyOrigin = null)
        {
            Locked(() => Sheet.InsertRows(Row, LastRow - Row + 1, Column, LastColumn));
            return true;
        }

        /// <summary>Puts copies of the cells on the clipboard, or pastes them all at Destination.</summary>
        public object Copy(object Destination = null)
        {
            Locked(() => Sheet.App.Clipboard = (LastRow - Row + 1, LastColumn - Column + 1,
                Existing().Select(kv => (kv.Key.Row - Row, kv.Key.Column - Column, kv.Value.Clone())).ToList()));
            if (Destination is ExcelRange to) to.PasteSpecial();
            return true;
        }

        /// <summary>Pastes the clipboard at the top-left: xlPasteAll (-4104) cells with formulas and formats
        /// (formulas unchanged), xlPasteValues (-4163) only the values.</summary>
        public object PasteSpecial(object Paste = null, object Operation = null, object SkipBlanks = null, object Transpose = null)
        {
            bool valuesOnly = !IsMissing(Paste) && Convert.ToInt32(Paste) == -4163;
            Locked(() =>
            {
                var (rows, columns, copied) = Sheet.App.Clipboard;
                if (copied == null) throw Fail();
                foreach (var kv in Sheet.CellsIn(Row, Column, Row + rows - 1, Column + columns - 1))
                {
                    if (!valuesOnly) Sheet.Store.Remove(kv.Key);
                    else { kv.Value.Value = null; kv.Value.Formula = null; kv.Value.Dirty = false; }
                }
                foreach (var (r, c, cell) in copied)
                {
                    if (valuesOnly) Sheet.Get(Row + r, Column + c).Value = cell.Value;
                    else Sheet.Store[(Row + r, Column + c)] = cell.Clone();
                }
            });
            return true;
        }

        /// <summary>Makes this the sheet's selection (and the sheet active).</summary>
        public object Select()
        {
            Locked(() => { Sheet.Selection = Cells; Sheet.Activate(); });
            return true;
        }

        /// <summary>xlCellTypeLastCell: the bottom-right cell of the used range.</summary>
        public ExcelRange SpecialCells(XlCellType Type, object Value = null)
        {
            return Locked(() => { ExcelRange used = Sheet.UsedRange; return Of(Sheet, used.LastRow, used.LastColumn, used.LastRow, used.LastColumn); });
        }

        internal IEnumerable<(int Row, int Column)> Positions()
        {
            for (int r = Row; r <= LastRow; r++)
                for (int c = Column; c <= LastColumn; c++)
                    yield return (r, c);
        }

        private List<KeyValuePair<(int Row, int Column), ExcelCell>> Existing() { return Sheet.CellsIn(Row, Column, LastRow, LastColumn); }
    }

    /// <summary>Excel's Font of a range: Bold.</summary>
    public class ExcelFont
    {
        private ExcelRange range;

        protected ExcelFont() { }

        internal static ExcelFont Of(ExcelRange range)
        {
            ExcelFont font = Bridge.New<ExcelFont>(Bridge.Interop("Font"));
            font.range = range;
            return font;
        }

        /// <summary>The top-left cell's boldness; setting applies to every cell.</summary>
        public object Bold
        {
            get => Locked(() => range.Sheet.Find(range.Row, range.Column)?.Bold ?? false);
            set => Locked(() => { foreach (var (r, c) in range.Positions()) range.Sheet.Get(r, c).Bold = Convert.ToBoolean(value); });
        }
    }
}
