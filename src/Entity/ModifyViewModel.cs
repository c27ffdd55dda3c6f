/*
 * Request body FrmViewEdit sends to ModifyView: the view's table info plus row, column and page
 * dimensions, each in on-screen panel order.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalneTor.Entity
{
    public class ModifyViewModel
    {
        [JsonProperty(PropertyName = "table")]
        public TableViewInfo Table { get; set; }

        [JsonProperty(PropertyName = "rows")]
        public List<FactTableDimension> Rows { get; set; }

        [JsonProperty(PropertyName = "columns")]
        public List<FactTableDimension> Columns { get; set; }

        [JsonProperty(PropertyName = "pages")]
        public List<FactTableDimension> Pages { get; set; }

    }
}
