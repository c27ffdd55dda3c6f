/*
 * Sheet layout in JSON: name, freeze position, merge strings, row and column settings keyed by
 * string with untyped values, and the FixReportCell list under "normalCells".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class Sheet
    {
        /// <summary>
        /// A public field rather than a property; Newtonsoft still binds it to "cols".
        /// </summary>
        [JsonProperty(PropertyName = "cols")]
        public Dictionary<string, object> Cols;

        [JsonProperty(PropertyName = "normalCells")]
        public List<FixReportCell> NormalCells { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// 数据冻结的位置
        /// </summary>
        [JsonProperty(PropertyName = "freeze")]
        public string Freeze { get; set; }

        /// <summary>
        /// 合并的结果
        /// </summary>
        [JsonProperty(PropertyName = "merges")]
        public List<string> Merges { get; set; }

        /// <summary>
        /// 行的设置
        /// </summary>
        [JsonProperty(PropertyName = "rows")]
        public Dictionary<string, object> Rows { get; set; }
    }
}
