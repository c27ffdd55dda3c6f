/*
 * Builds a fact table or view on a temporary worksheet and copies it onto the active sheet. The
 * data comes from two service calls: one returns the cell grid and the page members, the other
 * returns the row and column dimension lists. Grid rows are written one at a time. Title cells
 * then get PF_Name formulas, two blank rows are inserted on top, and the block is recalculated,
 * copied, pasted at A1, and the temporary sheet is deleted. The shared GlobalHelper.TableInfo is
 * replaced and filled so later code can read the pasted layout.
 */
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;
using TalneTor.Helper;
using TalneTor.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace TalneTor.Service
{
    public partial class ExcelHandler
    {
        /// <summary>
        /// 把表或视图粘贴到当前工作表
        /// </summary>
        /// <param name="tvi">表视图信息</param>
        /// <param name="selPages">选中的页轴成员列表</param>
        /// <param name="hideToTop">是否将隐藏的数据移到最前面</param>
        /// <param name="clearAllFormatAndDatas">是否清除当前表上的所有样式和数据</param>
        public async Task PasteTableOrView(TableViewInfo tvi, List<FactTableDimension> selPages, bool hideToTop, bool clearAllFormatAndDatas)
        {
            // Forwards the table, page selection and clear flag, and completes when the build and
            // paste completes.
            await buildAndPasteTable(tvi, selPages, clearAllFormatAndDatas);
        }

        /// <summary>
        /// 在临时工作表上生成表格，再复制到当前工作表
        /// </summary>
        /// <param name="tvi">表视图信息</param>
        /// <param name="selPages">选中的页轴成员列表</param>
        /// <param name="clearAllFormatAndDatas">是否清除当前表上的所有样式和数据</param>
        /// <returns></returns>
        public async Task buildAndPasteTable(TableViewInfo tvi, List<FactTableDimension> selPages, bool clearAllFormatAndDatas)
        {
            #region 初始化表格结构
            Worksheet ws = exApp.ActiveSheet;
            // Worksheets.Add makes the new sheet active, so the next line reactivates the user's
            // sheet, which receives the paste later.
            Worksheet wsInit = (Worksheet)exApp.ActiveWorkbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            ws.Activate();
            Range rangeInit = wsInit.Cells[1, 1];
            rangeInit.Value = tvi.Name;
            // The data response carries a "data" array of sheets and a "pages" list; only the
            // first sheet is used, and an empty array makes sheets[0] throw.
            HttpResult httpResult = await netFunctionService.GetTableOrViewDatas(tvi.Id, selPages);
            JObject resultObject = JsonConvert.DeserializeObject<JObject>(httpResult.data.ToString());
            List<Entity.Sheet> sheets = JsonConvert.DeserializeObject<List<Entity.Sheet>>(resultObject["data"].ToString());
            List<FactTableDimension> factTableDimensionPages = JsonConvert.DeserializeObject<List<FactTableDimension>>(resultObject["pages"].ToString());
            Entity.Sheet sheet = sheets[0];

            // Both dictionaries hold a "len" entry giving the grid size next to their numbered
            // entries.
            int colLength = Convert.ToInt32(sheet.Cols["len"]);
            int rowLength = Convert.ToInt32(sheet.Rows["len"]);
            int rowStart = 1;
            int colStart = 1;

            HttpResult httpResult2 = await netFunctionService.GetFactTableInfo(tvi.Id);
            JObject resultObject2 = JsonConvert.DeserializeObject<JObject>(httpResult2.data.ToString());

            // rows.Count is the number of header columns at the left and columns.Count the number
            // of header rows at the top; several ranges below are offset by them.
            List<FactTableDimension> rows = JsonConvert.DeserializeObject<List<FactTableDimension>>(resultObject2["item"]["rows"].ToString());
            List<FactTableDimension> columns = JsonConvert.DeserializeObject<List<FactTableDimension>>(resultObject2["item"]["columns"].ToString());
            // Manual calculation keeps Excel from recalculating after each write while the grid
            // and formulas are filled in.
            exApp.Calculation = XlCalculation.xlCalculationManual;
            if (clearAllFormatAndDatas)
            {
                wsInit.Cells.ClearContents();
                wsInit.Cells.ClearFormats();
                wsInit.Cells.ClearComments();
                wsInit.Cells.Clear();
                wsInit.Cells.Columns.Hidden = false;
                wsInit.Cells.Rows.Hidden = false;
                wsInit.Cells.Columns.AutoFit();
            }
            #region 设置行头
            // Each entry other than "len" is one grid row, keyed by its row index as a string;
            // int.Parse throws on any other non-numeric key.
            foreach (KeyValuePair<string, dynamic> item in sheet.Rows)
            {
                if (item.Key == "len")
                {//跳过长度
                    continue;
                }
                JObject sheetItem = (JObject)JsonConvert.DeserializeObject(item.Value.ToString());
                Dictionary<int, Cell> cellList = JsonConvert.DeserializeObject<Dictionary<int, Cell>>(sheetItem["cells"].ToString());
                int srowIndex = int.Parse(item.Key);
                foreach (KeyValuePair<int, Cell> cellItem in cellList)
                {
                    // Title cells that are not final nodes are bolded, and every title is
                    // left-aligned.
                    Range range = wsInit.Cells[srowIndex + rowStart, cellItem.Key + colStart];
                    if (cellItem.Value.IsTitle)
                    {
                        if (!cellItem.Value.FinalNode)
                        {
                            range.Font.Bold = true;
                        }
                        range.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                    }
                }
                List<dynamic> rowData = new List<dynamic>();
                // The loop runs colLength + 1 times, producing one value per column index 0
                // through colLength.
                for (int i = 0; i <= colLength; i++)
                {
                    if (cellList.Keys.Contains(i))
                    {
                        // A present cell with empty text is written as 0 rather than left blank.
                        if (string.IsNullOrEmpty(cellList[i].text))
                        {
                            rowData.Add(0d);
                        }
                        else
                        {
                            rowData.Add(cellList[i].text);
                        }
                    }
                    else
                    {
                        // A missing cell in the header band (the column header rows and the row
                        // header columns) is left blank. Elsewhere it becomes 0.
                        if (srowIndex < columns.Count || i < rows.Count)
                        {// 如果是行头维度
                            rowData.Add(null);
                        }
                        else
                        {
                            rowData.Add(0d);
                        }
                    }
                }
                // The whole row is assigned in one call instead of cell by cell.
                wsInit.Range[wsInit.Cells[srowIndex + rowStart, colStart], wsInit.Cells[srowIndex + rowStart, colLength]].Value = rowData.ToArray();

                // This runs after the value write so the formulas replace the plain text in title
                // cells.
                foreach (KeyValuePair<int, Cell> cellItem in cellList)
                {
                    if (cellItem.Value.IsTitle)
                    {
                        Range range = wsInit.Cells[srowIndex + rowStart, cellItem.Key + colStart];
                        range.Formula = string.Format(@"=PF_Name({0},""{1}"",""{2}"",""{3}"",""{4}"",""{5}"",""{6}"")", (int)SheetNodeTypeEnum.DimensionElement, tvi.Id, tvi.Name.EscapeQuotes(), cellItem.Value.DimensionId, "", cellItem.Value.ElementId, cellItem.Value.text.EscapeQuotes());
                    }
                }
            }
            #endregion

            #region 格式化数据区域

            // With columns.Count 1 and rows.Count 2, the two-decimal format starts at row 2,
            // column 3.
            wsInit.Range[wsInit.Cells[rowStart + columns.Count, colStart + rows.Count], wsInit.Cells[rowStart+ columns.Count + rowLength, colStart + rows.Count + colLength]].NumberFormatLocal = "0.00_ ";
            #endregion
            CellCoordinate cellCoordinate = new CellCoordinate(1, 1);
            // A new TableInfo replaces the shared one; cellCoordinate is the same object that the
            // row shift below updates.
            GlobalHelper.TableInfo = new TableInfo();
            TableInfo tableInfo = GlobalHelper.TableInfo;
            tableInfo.TableViewInfo = tvi;
            tableInfo.Coordinate = cellCoordinate;
            tableInfo.RowCount = rowLength;
            tableInfo.ColumnCount = colLength;

            Range titleRange = wsInit.Range[wsInit.Cells[1, 1], wsInit.Cells[sheet.Rows.Count-1, colLength]];
            int addLength = 2;
            // Each insert at row 1 shifts everything down, so the table ends up starting at row 3
            // and cellCoordinate.Row moves from 1 to 3 to match.
            for (int i = 0; i < addLength; i++)
            {
                Range insertRowData = wsInit.Rows[1];
                insertRowData.Insert(XlInsertShiftDirection.xlShiftDown, false);
            }
            cellCoordinate.Row+= addLength;
            Range dataRange = wsInit.Range[wsInit.Cells[cellCoordinate.Row, cellCoordinate.Column], wsInit.Cells[sheet.Rows.Count-1 + cellCoordinate.Row, colLength + cellCoordinate.Column]];


            exApp.Calculation = XlCalculation.xlCalculationAutomatic;
            // Recalculating before the copy makes the PF_Name results available when only values
            // are pasted.
            wsInit.Calculate();
            dataRange.EntireColumn.AutoFit();

            // The copied block counts the two inserted rows plus the header offsets; with
            // rowLength 10, columns.Count 1, colLength 5 and rows.Count 2 it covers 13 rows by 7
            // columns.
            Range calcRange = wsInit.Range[wsInit.Cells[1, 1], wsInit.Cells[rowLength+2+columns.Count, colLength+ rows.Count]];
            calcRange.Copy();
            ws.Activate();
            Range paste = ws.Cells[1, 1];
            paste.Select();
            // With clearing, formats and formulas are pasted and columns fitted; without it only
            // values are pasted, so the target's existing formatting stays and formulas become
            // their results.
            if (clearAllFormatAndDatas)
            {
                paste.PasteSpecial(XlPasteType.xlPasteAll);
                ws.Range[ws.Cells[1, 1], ws.Cells[rowLength + 2 + columns.Count, colLength + rows.Count]].Columns.AutoFit();
            }
            else
            {
                paste.PasteSpecial(XlPasteType.xlPasteValues);
            }
            // A string beginning with "=" assigned to Value is entered as a formula, so A1 becomes
            // a PF_Name formula naming the table.
            ws.Cells[1, 1].Value=  $"=PF_Name(1,\"{tvi.Id}\",\"{tvi.Name.EscapeQuotes()}\")";
            // Alerts are turned off so deleting the temporary sheet asks for no confirmation, then
            // turned back on.
            exApp.DisplayAlerts = false;
            wsInit.Delete();
            exApp.DisplayAlerts = true;

            if (clearAllFormatAndDatas)
            {
                // Hiding uses the shifted cellCoordinate, so it works on the table's position on
                // the target sheet.
                hideChildrenRowsAndColumns(ws, rows, columns, colLength, cellCoordinate, ERowColumnType.COLUMN);
                hideChildrenRowsAndColumns(ws, rows, columns, rowLength, cellCoordinate, ERowColumnType.ROW); 
            }

            // Page members are written after the paste so the paste does not overwrite them.
            fillPages(ws, cellCoordinate, factTableDimensionPages);
            tableInfo.Columns = columns;
            tableInfo.Rows = rows;
            tableInfo.Pages = factTableDimensionPages;
            
            #endregion

        }
    }
}
