/*
 * Report cell serialized with short JSON keys such as "v", "r" and "c", carrying a value, a nested
 * Ps holder and a zero-based position.
 */
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class FixReportCell
    {
        [JsonProperty(PropertyName = "pf")]
        public string PFFunction { get; set; }

        /// <summary>
        /// No attribute, so its JSON key is "ExcelFormula".
        /// </summary>
        public string ExcelFormula { get; set; }

        /// <summary>
        /// JsonIgnore leaves ResultCell out of both reading and writing JSON.
        /// </summary>
        [JsonIgnore]
        public string ResultCell { get; set; }

        [JsonProperty(PropertyName = "m")]
        public string Monitor { get; set; }

        [JsonProperty(PropertyName = "v")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "ps")]
        public Ps Ps { get; set; }

        /// <summary>
        /// 单元格行号，从0开始（excel右键单元格查看的为从1开始的绝对值）
        /// </summary>
        [JsonProperty(PropertyName = "r")]
        public int Row { get; set; }

        /// <summary>
        /// 单元格列号，从0开始（excel右键单元格查看的为从1开始的绝对值）
        /// </summary>
        [JsonProperty(PropertyName = "c")]
        public int Column { get; set; }
    }
}
