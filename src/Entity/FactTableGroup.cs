/*
 * Group of tables and views read from JSON, nested through Children to any depth; TablesAndViews
 * merges the two lists for callers that need both.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalneTor.Entity
{
    /// <summary>
    /// 事实表分组
    /// </summary>
    public class FactTableGroup
    {
        /// <summary>
        /// group的id 
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        /// <summary>
        /// group的子集
        /// </summary>
        [JsonProperty(PropertyName = "children")]
        public List<FactTableGroup> Children { get; set; }
        /// <summary>
        /// group的名称
        /// </summary>
        [JsonProperty(PropertyName = "label")]
        public string Name { get; set; }
        /// <summary>
        /// 视图集合
        /// </summary>
        [JsonProperty(PropertyName = "views")]
        public List<TableViewInfo> Views { get; set; }

        /// <summary>
        /// 事实表集合
        /// </summary>
        [JsonProperty(PropertyName = "tables")]
        public List<TableViewInfo> Tables { get; set; }

        /// <summary>
        /// 视图集合和事实表集合合
        /// </summary>
        public List<TableViewInfo> TablesAndViews { 
            get {
                // A new list on each read, so adding to it never changes Tables or Views. Tables
                // come first, then views, each in its own order, and a null list is skipped. With
                // both null the result is empty, not null.
                List<TableViewInfo> result = new List<TableViewInfo>();
                if(Tables != null)
                {
                    result.AddRange(Tables);
                }
                if(Views != null)
                {
                    result.AddRange(Views);
                }
                return result;
            } 
        }
    }
}
