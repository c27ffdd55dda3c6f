/*
 * Minimal tree node with id, label and a final-node flag, stored as the values of
 * Cell.ChildrenCells.
 */
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class TreeElement
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "label")]
        public string ElementValue { get; set; }

        /// <summary>
        /// 是否是末节点，有些元素即为Leaf叶子结点又为Final，末节点优
        /// </summary>
        [JsonProperty(PropertyName = "finalNode")]
        public bool FinalNode { get; set; }
    }
}
