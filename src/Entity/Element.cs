/*
 * Tree node with id, label, order index and dimension id from JSON; Children nests further Element
 * nodes to any depth.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace TalneTor.Entity
{
    public class Element
    {
        /// <summary>
        /// Element srv_id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        [JsonProperty(PropertyName = "label")]
        public string ElementValue { get; set; }
        [JsonProperty(PropertyName = "children")]
        public List<Element> Children { get; set; }

        /// <summary>
        /// Returns the label, so controls that list items through ToString show the label text.
        /// </summary>
        public override string ToString()
        {
            return ElementValue;
        }

        [JsonProperty(PropertyName = "index")]
        public int Index { get; set; }

        [JsonProperty(PropertyName = "dimensionId")]
        public long DimensionId { get; set; }
        /// <summary>
        /// No JSON attribute, so Newtonsoft uses the key "DimensionName".
        /// </summary>
        public string DimensionName { get; set; }
    }

}
