/*
 * One fact table dimension as read from JSON: id, name, element tree and id lists for selected and
 * partial elements. ElementList flattens the tree once through ExpandTreeElement, which takes each
 * root and, via addChildren, every descendant.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalneTor.Entity
{
    public class FactTableDimension
    {
        /// <summary>
        /// Cache behind ElementList; null until the first read.
        /// </summary>
        private List<Element> _elementList;

        /// <summary>
        /// srv_id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "dimensionName")]
        public string DimensionName { get; set; }

        [JsonProperty(PropertyName = "elements")]
        public List<Element> Elements { get; set; }

        [JsonProperty(PropertyName = "selElementIds")]
        public List<int> selElementIds { get; set; }

        /// <summary>
        /// 已选择的元素名称集合
        /// </summary>
        [JsonProperty(PropertyName = "selElementNames")]
        public string SelElementName { get; set; }

        //已选择的所必选元素名称
        [JsonProperty(PropertyName = "realSelElementIds")]
        public List<int> RealSelElementIds { get; set; }

        [JsonProperty(PropertyName = "partialElementIds ")]
        public List<int> PartialElementIds { get; set; }

        

        public List<Element> ElementList
        {
            get
            {
                // Built on first read only, so later changes to Elements are not reflected.
                // Elements must be non-null at that moment, or the foreach in ExpandTreeElement
                // throws.
                if (_elementList == null)
                {
                    _elementList = ExpandTreeElement(Elements);
                }
                return _elementList;
            }
        }

        /// <summary>
        /// Depth-first pre-order: a node comes before its descendants, and its whole subtree before
        /// its next sibling. For roots A (children A1, and A2 with child A3) and B, the result is
        /// A, A1, A2, A3, B.
        /// </summary>
        public static List<Element> ExpandTreeElement(List<Element> elements)
        {
            List<Element> ret = new List<Element>();
            foreach (var e in elements)
            {
                ret.Add(e);
                addChildren(ret, e);
                
            }
            return ret;
        }

        private static void addChildren(List<Element> list, Element e)
        {
            // Null Children marks a leaf and ends the recursion.
            if (e.Children != null)
            {
                foreach (var p in e.Children)
                {
                    list.Add(p);
                    addChildren(list, p);
                }
            }
        }
    }
}
