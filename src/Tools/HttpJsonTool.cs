/*
 * Extension methods that parse an HttpResult's data as a JSON object, take one named property, and
 * deserialize it into a list or a single object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;
using System.Collections.Generic;

namespace TalneTor.Tools
{
    public static class HttpJsonTool
    {
        public static List<T> GetListFromHttpResult<T>(this HttpResult result, string itemsName = "items")
        {
            var jsonObj = (JObject)JsonConvert.DeserializeObject(result.data.ToString());
            // If the named property is absent, items is null and the ToString call below throws.
            // The cast above also fails if data is not a JSON object.
            var items = jsonObj[itemsName];
            var model = JsonConvert.DeserializeObject<List<T>>(items.ToString());
            return model;
        }

        public static T GetItemFromHttpResult<T>(this HttpResult result, string itemName = "item")
        {
            var jsonObj = (JObject)JsonConvert.DeserializeObject(result.data.ToString());
            // The rules match GetListFromHttpResult: a missing property makes item null, and the
            // next line throws.
            var item = jsonObj[itemName];
            var model = JsonConvert.DeserializeObject<T>(item.ToString());
            return model;
        }
    }
}
