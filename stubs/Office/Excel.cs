// Stand-in for Excel's interop types (Microsoft.Office.Interop.Excel) that the add-in calls and that
// its embedded declarations (src/Microsoft/...) lack: only the members the add-in uses. The Excel
// stand-in (stubs/Excel) implements them. VARIANT members are dynamic, as embedded interop makes them.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        dynamic ActiveSheet { get; }
        Workbook ActiveWorkbook { get; }
        Range ActiveCell { get; }
        dynamic Selection { get; }
        Range Cells { get; }
        bool DisplayAlerts { get; set; }
        XlCalculation Calculation { get; set; }
        event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
        dynamic ActiveSheet { get; }
    }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        /// <summary>1-based index or sheet name.</summary>
        dynamic this[object Index] { get; }
        /// <summary>Adds a sheet before the active one and activates it.</summary>
        object Add(object Before = null, object After = null, object Count = null, object Type = null);
    }

    public interface Worksheet : _Worksheet
    {
        /// <summary>A range whose indexer takes addresses ("A1", "A1:B2", "1:5100") or two corner ranges.</summary>
        Range Range { get; }
        Range get_Range(object Cell1, object Cell2 = null);
    }

    public interface Range : IEnumerable
    {
        /// <summary>Cells[r, c] offsets from the top-left; on Rows or Columns one index picks a row or column.</summary>
        dynamic this[object RowIndex, object ColumnIndex = null] { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range EntireColumn { get; }
        int Count { get; }
        int Row { get; }
        int Column { get; }
        dynamic Value { get; set; }
        dynamic Formula { get; set; }
        dynamic Text { get; }
        dynamic Hidden { get; set; }
        Font Font { get; }
        dynamic HorizontalAlignment { get; set; }
        dynamic NumberFormatLocal { get; set; }
        object Calculate();
        object Clear();
        object ClearContents();
        object ClearFormats();
        void ClearComments();
        object AutoFit();
        object Insert(object Shift = null, object CopyOrigin = null);
        object Copy(object Destination = null);
        object Select();
        object PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null);
        Range SpecialCells(XlCellType Type, object Value = null);
    }

    public enum XlCellType
    {
        xlCellTypeLastCell = 11,
    }
}
