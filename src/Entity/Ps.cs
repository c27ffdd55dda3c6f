/*
 * Holds one string, serialized under the default key "value".
 */
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class Ps
    {
        public string value { get; set; }
    }
}
