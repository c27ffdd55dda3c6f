/*
 * Server reply; FrmViewEdit treats any Code except 20000 as failure and shows message.
 */
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class HttpResult
    {

        public int Code { get; set; }

        public string message { get; set; }

        public object data { get; set; }

        public object item { get; set; }
    }
}
