/*
 * Hides the child rows or columns of an indented outline on a worksheet. It finds the first
 * non-blank title cell next to the origin, then counts the cells in a line from it whose formula
 * begins with =PF_Name(5, to get the number of outline levels. Each level's band is walked
 * backwards, grouping cells into runs by their GetLeftSpaceCount values, and a run is hidden
 * whenever an earlier cell has a smaller value.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using TalneTor.Entity;
using TalneTor.Tools;
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using W = Microsoft.Office.Interop.Excel;

namespace TalneTor.Service
{
    public partial class ExcelHandler
    {
        private void hideChildrenRowsAndColumns(W.Worksheet xlsSheet, CellCoordinate cdnOrigin, int sheetRowOrColumnCount, ERowColumnType rowColumnType)
        {
            CellCoordinate cdnTitleCell = new CellCoordinate(cdnOrigin.Row, cdnOrigin.Column);
            int intLevel = 0;
            int intLoopTimes = 1;  // 取这一行（列）的后30行（列），看是否存在合并的提纲
            // For COLUMN the title is one column right of the origin, levels stack downward and
            // each band runs along a row; for ROW everything is transposed.
            if (rowColumnType == ERowColumnType.COLUMN)
            {
                cdnTitleCell.Column = cdnTitleCell.Column + 1;
            }
            else
            {
                cdnTitleCell.Row = cdnTitleCell.Row + 1;
            }

            W.Range rngTitleCell = xlsSheet.Cells[cdnTitleCell.Row, cdnTitleCell.Column];
            // intLoopTimes reaches 31 only after the 30th move, so 31 cells in all are tried
            // before the message and return.
            while (string.IsNullOrEmpty(rngTitleCell.Value))
            {
                if (intLoopTimes > 30)
                {
                    MessageBox.Show("没有有效数据");
                    return;
                }
                if (rowColumnType == ERowColumnType.COLUMN)
                {
                    cdnTitleCell.Row++;
                }
                else
                {
                    cdnTitleCell.Column++;
                }
                rngTitleCell = xlsSheet.Cells[cdnTitleCell.Row, cdnTitleCell.Column];
                intLoopTimes++;
            }

            string strFormula = xlsSheet.Cells[cdnTitleCell.Row, cdnTitleCell.Column].Formula;
            // If the title cell lacks this prefix, intLevel stays 0 and nothing is hidden.
            while (strFormula != null && strFormula.StartsWith("=PF_Name(5,"))
            {
                intLevel++;
                if (rowColumnType == ERowColumnType.COLUMN)
                {
                    strFormula = xlsSheet.Cells[cdnTitleCell.Row + intLevel, cdnTitleCell.Column].Formula;
                }
                else
                {
                    strFormula = xlsSheet.Cells[cdnTitleCell.Row, cdnTitleCell.Column + intLevel].Formula;
                }
            }

            W.Range range1 = null;

            for (int offset = 0; offset < intLevel; offset++)
            {
                // range1 is the last non-blank cell seen, lying after the current one, and
                // intConsecutiveCount is how many further rows or columns past it belong to its
                // run; both restart for each level.
                range1 = null;
                int intConsecutiveCount = 0;
                for (int i = sheetRowOrColumnCount - 2; i >= 0; i--) // 前面已经做过一次了，这次从倒数第二行（列）开始
                {
                    int intN = 0;
                    W.Range cell;
                    if (rowColumnType == ERowColumnType.COLUMN)
                    {
                        cell = xlsSheet.Cells[cdnTitleCell.Row + offset, cdnTitleCell.Column + i];
                    }
                    else
                    {
                        cell = xlsSheet.Cells[cdnTitleCell.Row + i, cdnTitleCell.Column + offset];
                    }
                    // Skips blank cells backwards and counts them in intN, moving i past them,
                    // but not below the start of the band.
                    while (i >= 0 && string.IsNullOrEmpty(cell.Value))
                    { // 如果不为空，那就是一个分支的终点
                        intN++;
                        i--; // 用于循环的变量，这里往前跳着走
                        if (rowColumnType == ERowColumnType.COLUMN)
                        {
                            cell = xlsSheet.Cells[cdnTitleCell.Row + offset, cdnTitleCell.Column + i];
                        }
                        else
                        {
                            cell = xlsSheet.Cells[cdnTitleCell.Row + i, cdnTitleCell.Column + offset];
                        }
                    }
                    // Reaching the band start ends this level, so a run still open at the top is
                    // never hidden.
                    if (i < 0)
                    {
                        break;
                    }
                    if (range1 != null)
                    { // 第一次进循环是null，表示是最末端一层，不用继续，正常应该再跑一轮，效果一样
                        string strTmp = range1.Value;
                        int intLeftSpaceCount = strTmp.GetLeftSpaceCount();
                        int intCurrentLeftSpaceCount = StringHelper.GetLeftSpaceCount(cell.Value);
                        if (intLeftSpaceCount == intCurrentLeftSpaceCount)
                        { // 与下层的最后一个在同一缩进下，这不是一个分支的终点
                            // Example: range1 at index 5 with count 0 and one blank at 4 gives
                            // count 2 for the cell at 3, so the run covers 3 to 5.
                            intConsecutiveCount += intN + 1; // 分支的终点范围内包含的subMenu数量
                        }
                        else if (intCurrentLeftSpaceCount < intLeftSpaceCount)
                        { // 缩进少了，不是一个分支的终点，说明与上一个连续的subMenu不是一个大项
                            W.Range range2; // 隐藏线上方的范围
                            if (rowColumnType == ERowColumnType.COLUMN)
                            {
                                // Row 1 plus .Columns widens the span to whole columns; range1 in
                                // column 8 with count 2 hides columns 8 to 10.
                                range2 = xlsSheet.Range[xlsSheet.Cells[1, range1.Column], xlsSheet.Cells[1, (range1.Column + intConsecutiveCount)]].Columns;
                            }
                            else
                            {
                                range2 = xlsSheet.Range[xlsSheet.Cells[range1.Row, 1], xlsSheet.Cells[range1.Row + intConsecutiveCount, 1]].Rows;
                            }
                            range2.Hidden = true; // 隐藏线上方的范围
                            intConsecutiveCount = intN; // 隐藏完成后，接下去就很多重新开始计算，因为跳过非连续终点不重新取cell，i做了标记（处于循环中）
                        }
                        else
                        {// 缩进多了，不是一个分支的终点，代表不是一个大项
                            // The open run is dropped without hiding, and a new run starts at this
                            // cell plus the intN blanks after it.
                            intConsecutiveCount = intN;
                        }
                    } // 最后一个cell一定会跑到下面来
                    else
                    {
                        intConsecutiveCount = intN;
                    }
                    // i already points at this cell, so the for loop's decrement moves on to the
                    // cell before it.
                    range1 = cell;
                }
            }
        }
    }
}
