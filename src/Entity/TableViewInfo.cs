/*
 * Holds one table view record mapped by Json.NET to camel-case JSON keys; the creation and
 * modification times stay plain strings, so any date parsing or ordering by them falls to callers.
 */
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class TableViewInfo
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "tableType")]
        public string TableType { get; set; }

        [JsonProperty(PropertyName = "groupId")]
        public string GroupId { get; set; }

        [JsonProperty(PropertyName = "gmtCreate")]
        public string GmtCreate { get; set; }

        [JsonProperty(PropertyName = "gmtModified")]
        public string GmtModified { get; set; }

        [JsonProperty(PropertyName = "sortIndex")]
        public int SortIndex { get; set; }
        
    }
}
