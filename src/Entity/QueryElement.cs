/*
 * Declares Json.NET data objects for an element query: QueryElement holds the request settings,
 * each mapped to the JSON key named in its attribute, and ElementQueryResult extends Element with
 * a list of ElementAttribute records, each carrying an id, a value and two related ids.
 */
using System;
using System.Collections.Generic;
using TalneTor.Enums;
using Newtonsoft.Json;
namespace TalneTor.Entity
{
    /// <summary>
    /// Has only a parameterless constructor, so every setting is filled in through properties after
    /// creation; with Json.NET defaults, unset nullable ones serialize as null.
    /// </summary>
    public  class QueryElement
    {
        public QueryElement() { }

        [JsonProperty(PropertyName = "index")]
        public int? Index { get; set; }
        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }
        [JsonProperty(PropertyName = "dimensionId")]
        public long DimensionId { get; set; }
        [JsonProperty(PropertyName = "resultElementAttrIds")]
        public List<long> ResultElementAttrIds { get; set; }
        /// <summary>
        /// Json.NET writes the long keys as JSON property-name strings, so key 12 becomes "12", and
        /// parses them back to long on read.
        /// </summary>
        [JsonProperty(PropertyName = "queryElementAttrMap")]
        public Dictionary<long, string> QueryElementAttrMap { get; set; }
        [JsonProperty(PropertyName = "queryElementAttrType")]
        public string QueryElementAttrType { get; set; }
        [JsonProperty(PropertyName ="queryByLevel" )]
        public bool QueryByLevel { get; set; } 
        [JsonProperty(PropertyName = "queryWithLevelLimit")]
        public bool QueryWithLevelLimit { get; set; }
        /// <summary>
        /// The JSON key is exactly "QueryCount" as written; Json.NET writes that casing and matches
        /// it case-insensitively on read.
        /// </summary>
        [JsonProperty(PropertyName ="QueryCount" )]
        public int QueryCount { get; set; } = 0;
        [JsonProperty(PropertyName ="levelQueryRoot" )]
        public long LevelQueryRoot { get; set; }
        [JsonProperty(PropertyName = "levelQueryOrientation")]
        public int? LevelQueryOrientation { get; set; }
        [JsonProperty(PropertyName ="levelStart" )]
        public int? LevelStart { get; set; }
        [JsonProperty(PropertyName ="levelEnd" )]
        public int? LevelEnd { get; set; }
        /// <summary>
        /// The setter is internal, so code outside this assembly can read CubeId but cannot assign
        /// it; ValueFilter is the same.
        /// </summary>
        [JsonProperty(PropertyName ="cubeId" )]
        public int CubeId { get; internal set; }
        [JsonProperty(PropertyName ="valueFilter")]
        public string ValueFilter { get; internal set; }
        /// <summary>
        /// OrderName and OrderType are public fields rather than properties, and their JsonProperty
        /// attributes still put them into the JSON.
        /// </summary>
        [JsonProperty("orderName")]
        public string OrderName;
        [JsonProperty("orderType")]
        public string OrderType;
    }


    public class ElementQueryResult:Element
    {
        [JsonProperty(PropertyName = "resultAttributes")]
        public List<ElementAttribute> ResultAttributes { get; set; }
    }

    public class ElementAttribute
    {
       
        [JsonProperty(PropertyName = "id")]
        public long Id { get; set; }

       
        [JsonProperty(PropertyName = "attrValue")]
        public string AttrValue { get; set; }
       
        [JsonProperty(PropertyName = "dimensionAttrId")]
        public long DimensionAttrId { get; set; }

        
        [JsonProperty(PropertyName = "elementId")]
        public long ElementId { get; set; }

        
       
    }


}
