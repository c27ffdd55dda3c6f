/*
 * Writes the page-axis dimension captions into the row just above the table origin on the active
 * sheet, after that sheet has been cleared. clearSheetAndFillPages clears the sheet, then goes
 * through getPageCaption to fillPages, using the origin in GlobalHelper.TableInfo. fillPages puts
 * one PF_Name formula per page into successive visible columns.
 */
using ExcelDna.Integration;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json.Linq;
using TalneTor;
using TalneTor.Entity;
using TalneTor.Tools;
using TalneTor.Helper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Threading.Tasks;

namespace TalneTor.Service
{
	public partial class ExcelHandler
	{
		private void fillPages(Worksheet xlsSheet, CellCoordinate cdnOrigin, List<FactTableDimension> pages)
		{
			// Clears the whole row above the origin first, so captions left by an earlier fill
			// with more pages do not remain; the origin must be below row 1.
			Range range = xlsSheet.Range[xlsSheet.Cells[cdnOrigin.Row - 1, 1], xlsSheet.Cells[cdnOrigin.Row - 1, xlsSheet.Columns.Count]];
			range.ClearContents();

			var tableInfo = GlobalHelper.TableInfo;

			int fillRow = cdnOrigin.Row - 1;
			int fillColumn = cdnOrigin.Column + 1;

			for (int i = 0; i < pages.Count; i++)
			{
				Range xlsPage = xlsSheet.Cells[fillRow, fillColumn];
				// Skips hidden columns so each caption lands in a visible cell: with the origin in
				// column 3 and column 4 hidden, the first caption goes to column 5.
				for (; xlsPage.Columns.Hidden;)
				{
					fillColumn++;
					xlsPage = xlsSheet.Cells[fillRow, fillColumn];
				}
				// Only the first selected element id is used, so each page needs at least one
				// selection; names have their quotes escaped for the formula string.
				xlsPage.Formula = string.Format("=PF_Name({0},\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\")",
					(int)SheetNodeTypeEnum.DimensionElement,
					tableInfo.TableViewInfo.Id, tableInfo.TableViewInfo.Name.EscapeQuotes(),
					pages[i].Id, pages[i].DimensionName.EscapeQuotes(), pages[i].selElementIds[0], pages[i].SelElementName.EscapeQuotes());

				// Calculates before AutoFit so the column is sized to the formula's result.
				xlsPage.Calculate();
				xlsPage.EntireColumn.AutoFit();
				fillColumn++;
			}
		}

		/// <summary>
		/// 在表格位置上方写入页轴维度的标题
		/// </summary>
		private Task getPageCaption(List<FactTableDimension> pages, Worksheet xlsSheet)
		{
			fillPages(xlsSheet, GlobalHelper.TableInfo.Coordinate, pages);
			// The work is synchronous; the returned task is already complete.
			return Task.CompletedTask;
		}

		/// <summary>
		/// 清除当前工作表，再写入页轴维度的标题
		/// </summary>
		/// <param name="tvi">表视图信息</param>
		/// <param name="selPages">选中的页轴成员列表</param>
		/// <param name="hideToTop">是否将隐藏的数据移到最前面</param>
		/// <param name="clearAllFormatAndDatas">是否清除当前表上的所有样式和数据，比如隐藏的行列、标签</param>
		/// <returns></returns>   
		private async Task clearSheetAndFillPages(TableViewInfo tvi, List<FactTableDimension> selPages
			, bool hideToTop, bool clearAllFormatAndDatas)
		{
			Workbook xlsWorkbook = GlobalHelper.ExcelApp.ActiveWorkbook;
			Worksheet xlsOutputSheet = xlsWorkbook.ActiveSheet;
			//清除格式和数据，比如冻结行列会影响填充后的效果、有合并列时
			if (clearAllFormatAndDatas)
				//不能只清除xlsOutputSheet.UsedRange，缓存的区域，比如隐藏的列不会被清除
				xlsOutputSheet.Range["A1", xlsOutputSheet.Cells.SpecialCells(XlCellType.xlCellTypeLastCell)].Clear();
			else
				xlsOutputSheet.UsedRange.Clear();

			await getPageCaption(selPages, xlsOutputSheet);//获取页轴维度信息
		}

	}
}
