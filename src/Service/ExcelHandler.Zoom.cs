/*
 * Hides or shows the rows or columns under a header cell the user picked in a table laid out from
 * GlobalHelper.TableInfo, collapsing or expanding that header's child elements. Zoom works out
 * whether the active cell lies in the column-header band or the row-header band. It finds the
 * matching Element by text with getMatchElement and gathers the child names to act on with
 * getChildrenElementNames. It then walks the header cells after the active one and sets Hidden on
 * each matching span, and finally refills the page fields through fillPages.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using TalneTor.Entity;
using ExcelDna.Integration;
using TalneTor;
using AutoMapper;
using TalneTor.Enums;

namespace TalneTor.Service
{
    public partial class ExcelHandler
    {
        #region 缩放表格
        /// <summary>
        ///  缩放表格
        /// </summary>
        /// <param name="zoomType">放大缩小</param>
        /// <param name="zoomLevel">单元格级别</param>
        public void Zoom(EZoomType zoomType, EZoomLevel zoomLevel)
        {
            // Any zoom type other than ZoomIn hides; ZoomIn unhides the child spans.
            bool isHidden = zoomType != EZoomType.ZoomIn;

            if (GlobalHelper.TableInfo == null)
            {
                MessageBox.Show("请获取区刷新表格");
                return;
            }
            TableInfo info = GlobalHelper.TableInfo;
            Worksheet worksheet = exApp.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range activeCell = exApp.ActiveCell;
            if (string.IsNullOrEmpty(activeCell.Text))
            {
                MessageBox.Show("当前选中的单元格值为空，请选择正确的单元格");
                return;
            }
            int row = activeCell.Row;
            int clm = activeCell.Column;
            ERowColumnType type = ERowColumnType.COLUMN;
            List<FactTableDimension> dims = null;
            int count = 1;

            int top = 0;

            // Column headers take Columns.Count rows from Coordinate.Row, right of the Rows.Count
            // row-header columns; the row-header band is the mirror case below them. A cell in
            // neither band, such as the top-left corner, is rejected.
            if (row >= info.Coordinate.Row && row < info.Coordinate.Row + info.Columns.Count && clm >= info.Coordinate.Column + info.Rows.Count)
            {
                type = ERowColumnType.COLUMN;
                dims = info.Columns;
                // top is the depth of the dimension the active cell belongs to, 0 for the
                // outermost.
                top = activeCell.Row - info.Coordinate.Row;
            }
            else if (clm >= info.Coordinate.Column && clm < info.Coordinate.Column + info.Rows.Count && row >= info.Coordinate.Row + info.Columns.Count)
            {
                type = ERowColumnType.ROW;
                dims = info.Rows;
                top = activeCell.Column - info.Coordinate.Column;
            }
            else
            {
                MessageBox.Show("请选择正确的单元格");
                return;
            }

            // Each element of dims[top] spans one cell per combination of the deeper dimensions;
            // ElementList counts 3, 2 and 4 with top 0 give 2*4 = 8 cells, so count becomes 7
            // extra cells after each match. At the innermost depth the loop does not run and count
            // ends as 0.
            for (int i = top; i < dims.Count - 1; i++)
            {
                count = count * dims[i + 1].ElementList.Count;
            }
            count = count - 1;

            string activeCellText = activeCell.Text.Trim();
            Element el = null;
            getMatchElement(ref el, activeCellText, dims[top].Elements);
            List<string> elementNames = new List<string>();
            getChildrenElementNames(elementNames, el, zoomLevel);

            // Only an element with children has anything to toggle; otherwise only the page fields
            // are refilled.
            if (el != null && el.Children != null && el.Children.Count > 0)
            {
                int from = 0;
                int to = 0;
                if (type == ERowColumnType.COLUMN)
                {
                    from = activeCell.Column + 1;
                    to = info.Coordinate.Column + info.ColumnCount;
                }
                else
                {
                    from = activeCell.Row + 1;
                    to = info.Coordinate.Row + info.RowCount;
                }
                // Scans header cells from just past the active cell to the table's last column or
                // row; after a match, i skips the count cells already handled.
                for (int i = from; i <= to; i++)
                {
                    Microsoft.Office.Interop.Excel.Range cell = null;
                    if (type == ERowColumnType.COLUMN)
                    {
                        cell = worksheet.Cells[row, i];
                        // The column branch reads Value and skips empty cells, while the row
                        // branch compares the displayed Text.
                        if (cell.Value != null && elementNames.Contains(Convert.ToString(cell.Value).Trim()))
                        {
                            cell.Columns.Hidden = isHidden;
                            if (count > 0)
                            {
                                for (int j = 1; j <= count; j++)
                                {
                                    cell = worksheet.Cells[row, i + j];
                                    cell.Columns.Hidden = isHidden;
                                }
                                i = i + count;
                            }
                        }
                    }
                    else
                    {
                        cell = worksheet.Cells[i, clm];
                        if (elementNames.Contains(cell.Text.Trim()))
                        {
                            cell.Rows.Hidden = isHidden;
                            if (count > 0)
                            {
                                for (int j = 1; j <= count; j++)
                                {
                                    cell = worksheet.Cells[i + j, clm];
                                    cell.Rows.Hidden = isHidden;
                                }
                                i = i + count;
                            }
                        }
                    }
                    // Each iteration checks the last cell it touched; once that cell's text equals
                    // the active cell's, the scan ends and no further cells are toggled.
                    if (cell.Text.Trim().Equals(activeCellText))
                    {
                        break;
                    }

                }
            }

            // Runs on every path that passes validation, whether or not anything was toggled.
            fillPages(worksheet, GlobalHelper.TableInfo.Coordinate, GlobalHelper.TableInfo.Pages);

        }


        /// <summary>
        /// Appends the ElementValue of each direct child of el; with EZoomLevel.All it also
        /// descends, listing every descendant with each parent before its own children. A null el
        /// or null Children adds nothing.
        /// </summary>
        private void getChildrenElementNames(List<string> list, Element el, EZoomLevel zoomLevel)
        {
            if (el != null && el.Children != null)
            {
                for (int i = 0; i < el.Children.Count; i++)
                {
                    list.Add(el.Children[i].ElementValue);
                    if (zoomLevel == EZoomLevel.All)
                    {
                        getChildrenElementNames(list, el.Children[i], zoomLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Searches the element tree depth-first, testing each element before its children, and
        /// stores a match in el; an el that is already set makes the call return without searching.
        /// </summary>
        private void getMatchElement(ref Element el, string text, List<Element> elements)
        {
            if (el != null)
            {
                return;
            }
            else if (elements != null && elements.Count != 0)
            {
                for (int i = 0; i < elements.Count; i++)
                {
                    // Both sides are trimmed and compared case-sensitively.
                    if (text.Trim().Equals(elements[i].ElementValue.Trim()))
                    {
                        el = elements[i];
                        return;
                    }
                    if (elements[i].Children != null)
                    {
                        // Once a nested call sets el, later nested calls return at once through
                        // the check at the top.
                        getMatchElement(ref el, text, elements[i].Children);
                    }
                }
            }
        }

        #endregion
    }
}
