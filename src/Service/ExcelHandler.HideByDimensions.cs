/*
 * Hides the sheet rows or columns of a laid-out fact table whose header cell text is not among a
 * dimension's Elements values. It handles each dimension on the chosen axis in turn. It walks that
 * dimension's header cells in blocks, where a block's size is the product of the ElementList
 * counts of the dimensions nested after it, and hides the whole block when its header text does
 * not match.
 */
using Microsoft.Office.Interop.Excel;
using TalneTor.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneTor.Service
{
    public partial class ExcelHandler
    {
        private void hideChildrenRowsAndColumns(Worksheet xlsSheet, List<FactTableDimension> rows, List<FactTableDimension> columns, int sheetRowOrColumnCount, CellCoordinate cdnOrigin, ERowColumnType rowColumnType)
        {
            CellCoordinate cdnSampleDimension = new CellCoordinate(cdnOrigin.Row, cdnOrigin.Column);
            List<FactTableDimension> ftdHiddenDimension = null;

            if (rowColumnType == ERowColumnType.ROW)
            {
                ftdHiddenDimension = rows;
                // Turns the count into the last sheet index to scan; for example, a count of 10
                // with origin row 3 gives row 12.
                sheetRowOrColumnCount = sheetRowOrColumnCount + cdnOrigin.Row - 1;
            }
            else
            {
                ftdHiddenDimension = columns;
                sheetRowOrColumnCount = sheetRowOrColumnCount + cdnOrigin.Column - 1;
            }

            // Skips past the header area of the other axis, one row or column per dimension on
            // that axis.
            if (rowColumnType == ERowColumnType.COLUMN)
            {
                cdnSampleDimension.Column = cdnSampleDimension.Column + rows.Count;
            }
            else
            {
                cdnSampleDimension.Row = cdnSampleDimension.Row + columns.Count;
            }

            for (int i = 0; i < ftdHiddenDimension.Count; i++)
            {
                int dmsRow = cdnSampleDimension.Row;
                int dmsColumn = cdnSampleDimension.Column;

                // Each dimension owns one header line: column dimensions stack downward, while row
                // dimensions sit side by side.
                if (rowColumnType == ERowColumnType.COLUMN)
                {
                    dmsRow = dmsRow + i;
                }
                else
                {
                    dmsColumn = dmsColumn + i;
                }

                Range dmsCell = xlsSheet.Cells[dmsRow, dmsColumn];
                int elementCount = 1;
                List<string> listHiddenElements = ftdHiddenDimension[i].Elements.Select(e => e.ElementValue).ToList();
                // For example, if the later dimensions have 2 and 3 elements, each header cell of
                // dimension i spans 6 rows or columns; the last dimension always gets 1.
                for (int j = i+1; j < ftdHiddenDimension.Count; j++)
                {
                    elementCount *= ftdHiddenDimension[j].ElementList.Count;
                }

                int iSheetPosition = 0;

                if (rowColumnType == ERowColumnType.COLUMN)
                {
                    iSheetPosition = dmsColumn;
                }
                else
                {
                    iSheetPosition = dmsRow;
                }
                while (iSheetPosition <= sheetRowOrColumnCount)
                {
                    // Text is trimmed before matching, and any value not in the list hides the
                    // full block of elementCount rows or columns.
                    if (!listHiddenElements.Contains(xlsSheet.Cells[dmsCell.Row, dmsCell.Column].Text.Trim()))
                    {
                        if (rowColumnType == ERowColumnType.ROW)
                        {
                            xlsSheet.Range[xlsSheet.Cells[iSheetPosition, 1], xlsSheet.Cells[iSheetPosition + elementCount - 1, 1]].Rows.Hidden = true;
                        }
                        else
                        {
                            xlsSheet.Range[xlsSheet.Cells[1, iSheetPosition], xlsSheet.Cells[1, iSheetPosition + elementCount - 1]].Columns.Hidden = true;
                        }
                    }
                    // Steps to the next block's header cell on the same header line.
                    iSheetPosition = iSheetPosition + elementCount;
                    if (rowColumnType == ERowColumnType.COLUMN)
                    {
                        dmsCell = xlsSheet.Cells[dmsCell.Row, iSheetPosition];
                    }
                    else
                    {
                        dmsCell = xlsSheet.Cells[iSheetPosition, dmsCell.Column];
                    }

                }
            }
        }
    }
}
