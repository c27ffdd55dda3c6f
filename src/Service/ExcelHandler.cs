/*
 * Drives spreadsheet actions on a running Excel instance. It can scan the active sheet for custom
 * function cells, send them to a remote service and write the results back. It can also rebuild a
 * view, and fill selections with PF_Name or PF_Subset formulas picked in dialogs. Each method
 * reads ActiveSheet or Selection from the shared Application when it is called, so what it acts on
 * depends on the user's current selection. The dialog-driven methods change the sheet only when
 * their dialog returns OK.
 */
using TalneTor.Entity;
using TalneTor.Tools;
using TalneTor.Forms;
using TalneTor.Helper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;

namespace TalneTor.Service
{
    /// <summary>
    /// EXCEL操作实现类
    /// </summary>
    public partial class ExcelHandler
    {
        /// <summary>
        /// Application that every method works through. The sheet and selection are taken from it
        /// on each call, not cached.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application exApp;
        private NetFunctionService netFunctionService = new NetFunctionService();
        public ExcelHandler(Microsoft.Office.Interop.Excel.Application app)
        {
            this.exApp = app;
        }

        /// <summary>
        /// Collects matching function cells, posts them to the service in one blocking call, then
        /// writes each returned result into the cell named by that formula's first argument.
        /// </summary>
        public void HandleFunctions(string pf)
        {
            if (GlobalHelper.LoginUser == null)
            {
                MessageBox.Show("还没有登录，请先登录");
            }
            else
            {
                Worksheet activeSheet = exApp.ActiveSheet;
                List<FixReportCell> funcCells = new List<FixReportCell>();

                // UsedRange limits the scan to the occupied block, so cells outside it are never
                // checked.
                foreach (Range rangeCell in activeSheet.UsedRange.Cells)
                {
                    if (!string.IsNullOrEmpty(rangeCell.Formula))
                    {
                        // The test below is on the computed Value, not on Formula, so a cell
                        // matches only when it evaluates to text starting with "=pf(". Value is
                        // lowercased first, so pf must be passed in lowercase to match anything.
                        rangeCell.Calculate();
                        string value = Convert.ToString(rangeCell.Value).ToLower();
                        if (value.StartsWith("=" + pf + "("))
                        {
                            Regex regex = new Regex("^=[Bb]");
                            FixReportCell cell = new FixReportCell();
                            // Takes the text between the first '(' and the first ','. For example,
                            // "=BPF(C5,x)" gives "C5", which is the address that later receives
                            // the result.
                            cell.ResultCell = rangeCell.Formula.Split('(')[1].Split(',')[0];
                            // Strips a leading B or b after '=', so "=BPF(C5,x)" is sent as
                            // "=PF(C5,x)".
                            cell.ExcelFormula = regex.Replace(rangeCell.Value, "=");
                            cell.PFFunction = cell.ExcelFormula;
                            cell.Column = rangeCell.Column;
                            cell.Row = rangeCell.Row;
                            funcCells.Add(cell);
                        }
                    }
                }
                // Drops the first character of pf, so "bpf" becomes "pf". Wait blocks the calling
                // thread until the request finishes, and an empty cell list is still sent.
                Task<HttpResult> task = netFunctionService.PFFunctionAsync(funcCells, GlobalHelper.LoginUser, pf.Substring(1));
                task.Wait();
                HttpResult httpResult = task.Result;
                // Any code other than 20000 counts as failure and the server's message is shown.
                // The sheet is left untouched in that case.
                if (httpResult.Code != 20000)
                {
                    MessageBox.Show(httpResult.message);
                }
                else
                {
                    // The data payload is a JSON object whose "cells" property holds the result
                    // list.
                    JObject json = (JObject)JsonConvert.DeserializeObject(httpResult.data.ToString());
                    List<FixReportCell> list = JsonConvert.DeserializeObject<List<FixReportCell>>(json.GetValue("cells").ToString());
                    string sheetName = activeSheet.Name + "报表";
                    // Removes at most one existing sheet named after the active sheet plus a fixed
                    // suffix. Alerts are switched off around Delete so Excel shows no confirmation
                    // prompt, then switched back on.
                    for (int i = 1; i <= exApp.ActiveWorkbook.Worksheets.Count; i++)
                    {
                        Worksheet sheet = exApp.ActiveWorkbook.Worksheets[i];
                        if (sheet.Name.Equals(sheetName))
                        {
                            exApp.DisplayAlerts = false;
                            sheet.Delete();
                            exApp.DisplayAlerts = true;
                            break;
                        }
                    }

                    foreach(FixReportCell cell in list)
                    {
                        Range range = null;
                        // Results are matched to the scanned cells by row and column, and the
                        // target is that cell's ResultCell address.
                        foreach(FixReportCell tmp in funcCells)
                        {
                            if(tmp.Row == cell.Row && tmp.Column == cell.Column)
                            {
                                range = activeSheet.Range[tmp.ResultCell];
                                break;
                            }
                        }
                        // A non-null Ps.value takes priority. Otherwise "bpf" writes the returned
                        // Value and every other pf writes a fixed success text.
                        if(cell.Ps != null && cell.Ps.value != null)
                        {
                            range.Value = cell.Ps.value;
                        }
                        else
                        {
                            if (pf.Equals("bpf"))
                            {
                                range.Value = cell.Value;
                            }
                            else
                            {
                                range.Value = "成功";
                            }
                        }
                    }
                }
            }
        }

        public void ShowElements(Range range, Range target)
        {
            // Convert.ToString turns a null value into an empty string, so an empty cell shows a
            // blank box.
            MessageBox.Show(Convert.ToString(target.Value));
        }

        public void PivotTable()
        {
            if(GlobalHelper.TableInfo == null)
            {
                MessageBox.Show("请先选择一个视图");
                return;
            }
            // A TableType of "t", in any case, is refused, so only views can be edited.
            if(GlobalHelper.TableInfo.TableViewInfo.TableType.ToLower().Equals("t"))
            {
                MessageBox.Show("只能修改视图");
                return;
            }
            FrmViewEdit frm = new FrmViewEdit();
            if(frm.ShowDialog() == DialogResult.OK)
            {
                Worksheet sheet = exApp.ActiveSheet;

                //清除所有
                sheet.Cells.Clear();
                sheet.get_Range("1:" + GlobalHelper.TableInfo.ColumnCount + 100).Columns.Hidden = false;
                // Unhides rows from 1 to RowCount plus 100 after clearing, before the view is
                // pasted again.
                sheet.Range[sheet.Cells[1, 1], sheet.Cells[GlobalHelper.TableInfo.RowCount + 100, 1]].Rows.Hidden = false;

                // Repaints the selected view through PasteTableOrView with an empty dimension
                // list.
                PasteTableOrView(GlobalHelper.TableInfo.TableViewInfo, new List<FactTableDimension>(), true, true);
            }
        }

        public void PasteElements(string pfFormula = null)
        {
            FrmPasteElements frm = new FrmPasteElements(pfFormula);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                TableInfo tableInfo = frm.TableInfo;
                TableViewInfo tableViewInfo = frm.TableViewInfo;
                List<Element> elements = frm.SelectedElements;

                Range firstRange = exApp.Selection.Cells[1, 1];
                int firstRow = firstRange.Row;
                int firstColumn = firstRange.Column;
                // Offsets are measured from the fixed firstRow and firstColumn, not from the
                // reassigned firstRange. With an anchor at B3 and three elements, COLUMN mode
                // fills B3, C3 and D3, and any other mode fills B3, B4 and B5.
                for (int i = 0; i < elements.Count; i++)
                {
                    int tmpRow = firstRow;
                    int tmpColumn = firstColumn;
                    if (frm.RowColumnType == ERowColumnType.COLUMN)
                    {
                        tmpColumn = firstColumn + i;
                    }
                    else
                    {
                        tmpRow = firstRow + i;
                    }
                    firstRange = exApp.Cells[tmpRow, tmpColumn];
                    // The view name, dimension name and element value go through EscapeQuotes
                    // before being placed inside quoted formula arguments.
                    firstRange.Formula = string.Format("=PF_Name({0},\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\")", new object[] { (int)SheetNodeTypeEnum.DimensionElement, tableViewInfo.Id, tableViewInfo.Name.EscapeQuotes(), elements[i].DimensionId, elements[i].DimensionName.EscapeQuotes(), elements[i].Id, elements[i].ElementValue.EscapeQuotes() });
                }
            }
        }

        public void PasteSubset()
        {
            FrmPasteSubset frm = new FrmPasteSubset();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Worksheet sheet = exApp.ActiveSheet;
                Range selectionRange = exApp.Selection;
                List<Element> list = frm.PasteElements;
                // Stops before any cell is written when the dialog returns no elements.
                if (list.Count == 0)
                {
                    MessageBox.Show("没有可以粘贴的元素");
                    return;
                }

                // The order number starts at the first element's Index and rises once per cell,
                // row by row. For a 2x2 selection at A1 with Index 0, A1 gets 0, B1 gets 1, A2
                // gets 2 and B2 gets 3.
                int order = list[0].Index;
                for (int i = selectionRange.Row; i < selectionRange.Row + selectionRange.Rows.Count; i++)
                {
                    for (int j = selectionRange.Column; j < selectionRange.Column + selectionRange.Columns.Count; j++)
                    {
                        Range tmpRange = sheet.Cells[i, j];
                        QueryElement queryElement = frm.QueryElement;
                        // Every cell uses the first element's DimensionId and the same order and
                        // filter settings. Only the trailing order number differs from cell to
                        // cell.
                        tmpRange.Formula = string.Format("=PF_Subset({0},\"{1}\",\"{2}\",\"{3}\",{4})", new object[] { list[0].DimensionId, queryElement.OrderName, queryElement.OrderType, queryElement.ValueFilter.EscapeQuotes(), order });
                        order++;
                    }
                }
            }
        }
    }
}
