/*
 * Finds the first cell on the active sheet whose formula is a PF_Name call with 1 as its first
 * argument, loads that view's definition from the service, and reads each page's chosen element
 * from the PF_Name(5,...) formulas in row 2. The result is stored in GlobalHelper.TableInfo.
 * RefreshDatas runs this scan only while GlobalHelper.TableInfo is null. It then asks the user to
 * confirm and pastes the view again from that cached state, so later refreshes skip the scan.
 */
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;
using TalneTor.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace TalneTor.Service
{
    public partial class ExcelHandler
    {
        // 获取剪切板的表或视图
        public async Task<bool> GetPasteTableOrView()
        {
            Worksheet xlsSheet = exApp.ActiveSheet;
            Range rng = xlsSheet.UsedRange;
            // Bounds are absolute sheet indices starting at the used range's corner; rows are
            // scanned outermost, so the topmost match wins, then the leftmost one in that row.
            for (int r = rng.Row; r < rng.Row + rng.Rows.Count; r++)
            {
                for (int c = rng.Column; c < rng.Column + rng.Columns.Count; c++)
                {
                    string formula = xlsSheet.Cells[r, c].Formula;
                    if (!string.IsNullOrEmpty(formula) && formula.StartsWith("=PF_Name(1,"))
                    {
                        // Arguments are split on raw commas, so arr[1] is the second argument with
                        // its quotes trimmed, e.g. =PF_Name(1,"42",...) gives id 42.
                        string[] arr = formula.Split(',');
                        // TableInfo is replaced only once the view and every page are read, so a
                        // failed scan leaves it as it was and RefreshDatas scans again.
                        TableInfo tableInfo = new TableInfo();
                        // 拿到表或视图的信息
                        int id = Convert.ToInt32(arr[1].Trim('"'));
                        HttpResult result = await netFunctionService.GetFactTableInfo(id);
                        var jData = JsonConvert.DeserializeObject<JObject>(result.data.ToString());
                        TableViewInfo tvi = JsonConvert.DeserializeObject<TableViewInfo>(jData["item"]["table"].ToString());
                        tableInfo.TableViewInfo = tvi;

                        CellCoordinate cellCoordinate = new CellCoordinate(r, c);
                        tableInfo.Coordinate = cellCoordinate;

                        tableInfo.Pages = JsonConvert.DeserializeObject<List<FactTableDimension>>(jData["item"]["pages"].ToString());
                        // 解析页面所设置的元素
                        int column = 2;
                        Range pageRange = xlsSheet.Cells[2, column];
                        int noHideCellsCount = 0;
                        // Walks row 2 rightward from column B, skipping hidden columns without
                        // counting them, and stops after Pages.Count + 1 visible columns. With 2
                        // pages it reads until 3 visible columns are counted; empty or unrelated
                        // formulas still count.
                        while (noHideCellsCount <= tableInfo.Pages.Count)
                        {
                            if (!pageRange.EntireColumn.Hidden)
                            {
                                string fml = pageRange.Formula;
                                if (!string.IsNullOrEmpty(fml))
                                {
                                    if (fml.StartsWith("=PF_Name(5,"))
                                    {
                                        string[] fmlArr = fml.Split(',');
                                        // In a page formula, fmlArr[3] is the page id matched
                                        // against Pages, fmlArr[4] the name shown on failure and
                                        // fmlArr[5] the selected element id.
                                        FactTableDimension ftd = tableInfo.Pages.FirstOrDefault(p => p.Id == Convert.ToInt32(fmlArr[3].Trim('"')));
                                        if (ftd == null)
                                        {
                                            MessageBox.Show(string.Format("没有找到页面【{0}】", fmlArr[4].Trim('"')));
                                            // RefreshDatas then shows its own not-found message as
                                            // well.
                                            return false;
                                        }
                                        ftd.selElementIds = new List<int>() { Convert.ToInt32(fmlArr[5].Trim('"')) };
                                    }
                                }
                                noHideCellsCount++;
                            }
                            column++;
                            pageRange = xlsSheet.Cells[2, column];
                        }
                        GlobalHelper.TableInfo = tableInfo;
                        return true;
                    }
                }
            }
            return false;
        }

        public async Task RefreshDatas()
        {
            if (GlobalHelper.TableInfo == null)
            {
                // 拿到表或者视图的行列和页面
                bool b = await GetPasteTableOrView();
                if (!b)
                {
                    MessageBox.Show("没有找到有效的视图");
                    return;
                }
            }
            // When TableInfo is already set, the sheet is not scanned again, so page selections
            // edited in row 2 since the last scan are not picked up.
            await refreshDatas();
        }

        private async Task refreshDatas()
        {
            if (MessageBox.Show("确实要刷新数据吗?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Answering No leaves the sheet untouched.
                await PasteTableOrView(GlobalHelper.TableInfo.TableViewInfo, GlobalHelper.TableInfo.Pages, true, false);
            }
        }
    }
}
