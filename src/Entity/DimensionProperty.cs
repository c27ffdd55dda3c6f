/*
 * Id and name pair bound to JSON keys "id" and "name".
 */
using Newtonsoft.Json;


namespace TalneTor.Entity
{
    public class DimensionProperty
    {

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

}
