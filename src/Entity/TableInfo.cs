/*
 * Table state: dimension lists for rows, columns, pages and the whole table, a cell coordinate,
 * row and column counts, and the view info. Only Dimensions has a JSON attribute; the others use
 * their property names as keys. FrmViewEdit reads the view name and id through
 * GlobalHelper.TableInfo.TableViewInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace TalneTor.Entity
{
    public class TableInfo

    {
        /// <summary>
        /// 行集合
        /// </summary>
        public List<FactTableDimension> Rows { get; set; }
        /// <summary>
        /// 列集合
        /// </summary>
        public List<FactTableDimension> Columns { get; set; }
        /// <summary>
        /// 页集合
        /// </summary>
        public List<FactTableDimension> Pages { get; set; }

        public CellCoordinate Coordinate { get; set; }

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public TableViewInfo TableViewInfo { get; set; }

        /// <summary>
        /// 表的维度集合
        /// </summary>
        [JsonProperty(PropertyName = "dimensions")]
        public List<FactTableDimension> Dimensions { get; set; }
    }
}
