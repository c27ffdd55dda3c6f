/*
 * Plain dimension record: an int id and a name, bound to JSON keys "id" and "dimensionName".
 */
using Newtonsoft.Json;


namespace TalneTor.Entity
{
    public class Dimension
    {
        /// <summary>
        /// srv_id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "dimensionName")]
        public string DimensionName { get; set; }
    }
}
