/*
 * Data shapes for one table cell as exchanged in JSON through Newtonsoft, each property bound to a
 * fixed key by its attribute. A Cell carries its value, text, formula and flags. It also holds
 * three lists of CellElementInfo under "colElInfos", "rowElInfos" and "pageElInfos", and a
 * dictionary of TreeElement values under "childrenCells". CellElementInfo ties a dimension id and
 * an element id to a weight and a list of child ids. Missing keys leave int and bool properties at
 * 0 and false, and reference properties at null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace TalneTor.Entity
{
    public class Cell
    {
        [JsonProperty(PropertyName = "weight")]
        public int Weight { get; set; }

        [JsonProperty(PropertyName = "rowColumnElementIds")]
        public string RowColumnElementIds { get; set; }

        [JsonProperty(PropertyName = "editable")]
        public bool Editable { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string text { get; set; }

        [JsonProperty(PropertyName = "formula")]
        public string formula { get; set; }

        [JsonProperty(PropertyName = "style")]
        public int style { get; set; }

        [JsonProperty(PropertyName = "colElInfos")]
        public List<CellElementInfo> ColElInfos { get; set; }

        [JsonProperty(PropertyName = "rowElInfos")]
        public List<CellElementInfo> RowElInfos { get; set; }

        [JsonProperty(PropertyName = "pageElInfos")]
        public List<CellElementInfo> PageElInfos { get; set; }

        [JsonProperty(PropertyName = "parent")]
        public bool Parent { get; set; }
        
        [JsonProperty(PropertyName = "dataId")]
        public int DataId { get; set; }

        [JsonProperty(PropertyName = "title")]
        public bool IsTitle { get; set; }

        [JsonProperty(PropertyName = "columnIndex")]
        public int ColumnIndex { get; set; }

        [JsonProperty(PropertyName = "cellLabel")]
        public string CellLabel { get; set; }

        [JsonProperty(PropertyName = "cellFormulaElementId")]
        public int CellFormulaElementId { get; set; }

 

        /// <summary>
        /// Keyed by int, while JSON object keys are strings, so Newtonsoft converts each key to int
        /// when reading and raises an error on a key that is not a number.
        /// </summary>
        [JsonProperty(PropertyName = "childrenCells")]
        public Dictionary<int,TreeElement> ChildrenCells {  set; get; }

        [JsonProperty(PropertyName = "finalElement")]
        public bool FinalNode { get; set; }

        [JsonProperty(PropertyName = "attrs")]
        public List<string> Attrs { get; set; }

        /// <summary>
        /// Nullable, unlike the int ids such as DataId, so an absent or null key stays apart from
        /// id 0.
        /// </summary>
        [JsonProperty(PropertyName = "elementId")]
        public long? ElementId { get; set; }

        [JsonProperty(PropertyName = "dimensionId")]
        public long? DimensionId { get; set; }
    }

    public class CellElementInfo
    {
        [JsonProperty(PropertyName = "dimensionid")]
        public int Dimensionid { get; set; }

        //元素id
        [JsonProperty(PropertyName = "elementId")]
        public int ElementId { get; set; }

        [JsonProperty(PropertyName = "weight")]
        public int Weight { get; set; }

        [JsonProperty(PropertyName = "childIds")]
        public List<int> ChildIds { get; set; }
    }
}
