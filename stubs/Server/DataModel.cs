// Stand-in for the report server's data store (see shared/server-api.md): users, dimensions with
// element trees, fact tables with leaf values, views with their layouts, and groups, read from
// data.json and changed in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace TalneTor.Stubs
{
    /// <summary>A request the server refuses; its message goes to the add-in as the reply's message.</summary>
    public class Failure : Exception
    {
        public Failure(string message) : base(message) { }
    }

    /// <summary>A user who may log in.</summary>
    public class UserRec
    {
        public string Name;
        public string Password;
    }

    /// <summary>An attribute of a dimension (only its id and name are served).</summary>
    public class AttributeRec
    {
        public int Id;
        public string Name;
    }

    /// <summary>An element of a dimension tree; it is a leaf when it has no children.</summary>
    public class ElementRec
    {
        public int Id;
        public string Label;
        public int SortIndex;
        public List<ElementRec> Children = new List<ElementRec>();

        /// <summary>The dimension holding this element; set on load.</summary>
        [JsonIgnore] public DimensionRec Dimension;

        [JsonIgnore] public bool IsLeaf => Children.Count == 0;

        /// <summary>This element and everything below it, parent before children.</summary>
        public IEnumerable<ElementRec> SelfAndDescendants()
        {
            yield return this;
            foreach (var c in Children)
                foreach (var d in c.SelfAndDescendants())
                    yield return d;
        }
    }

    /// <summary>A dimension: id, name, attributes and its element tree.</summary>
    public class DimensionRec
    {
        public int Id;
        public string Name;
        public List<AttributeRec> Attributes = new List<AttributeRec>();
        public List<ElementRec> Elements = new List<ElementRec>();

        /// <summary>Every element of the tree, depth first, parent before children.</summary>
        public IEnumerable<ElementRec> AllElements() => Elements.SelectMany(e => e.SelfAndDescendants());

        /// <summary>The first element (depth first) with this exact label, or null.</summary>
        public ElementRec ByLabel(string label) => AllElements().FirstOrDefault(e => e.Label == label);
    }

    /// <summary>What tables and views share: the fields of a TableViewInfo.</summary>
    public abstract class TableViewRec
    {
        public int Id;
        public string Name;
        public int GroupId;
        public int SortIndex;
        public string GmtCreate;
        public string GmtModified;

        /// <summary>"t" for a fact table, "v" for a view.</summary>
        [JsonIgnore] public abstract string TableType { get; }
    }

    /// <summary>A fact table: its dimensions in order and the values at leaf tuples.</summary>
    public class TableRec : TableViewRec
    {
        public List<int> DimensionIds = new List<int>();

        /// <summary>Leaf tuple key (element ids in the table's dimension order, joined by ",") to value.</summary>
        public Dictionary<string, double> Values = new Dictionary<string, double>();

        public override string TableType => "t";
    }

    /// <summary>One dimension on an axis of a layout; an empty selection means all elements.</summary>
    public class AxisRec
    {
        public int DimensionId;
        public List<int> SelElementIds = new List<int>();
    }

    /// <summary>A view on a table with its stored layout.</summary>
    public class ViewRec : TableViewRec
    {
        public int TableId;
        public List<AxisRec> Rows = new List<AxisRec>();
        public List<AxisRec> Columns = new List<AxisRec>();
        public List<AxisRec> Pages = new List<AxisRec>();

        public override string TableType => "v";
    }

    /// <summary>A group of the group tree; tables and views name their group by groupId.</summary>
    public class GroupRec
    {
        public int Id;
        public string Label;
        public List<GroupRec> Children = new List<GroupRec>();
    }

    /// <summary>A selected element on an axis, under its nearest selected ancestor.</summary>
    public class AxisNode
    {
        public ElementRec Element;
        public List<AxisNode> Children = new List<AxisNode>();

        /// <summary>This node and its descendants, parent before children (the axis order).</summary>
        public IEnumerable<AxisNode> Flatten()
        {
            yield return this;
            foreach (var c in Children)
                foreach (var d in c.Flatten())
                    yield return d;
        }
    }

    /// <summary>The whole data set and the sums computed from it.</summary>
    public class CubeData
    {
        public List<UserRec> Users = new List<UserRec>();
        public List<DimensionRec> Dimensions = new List<DimensionRec>();
        public List<TableRec> Tables = new List<TableRec>();
        public List<ViewRec> Views = new List<ViewRec>();
        public List<GroupRec> Groups = new List<GroupRec>();

        /// <summary>Reads a data file and links every element to its dimension.</summary>
        public static CubeData Load(string file)
        {
            var data = JsonConvert.DeserializeObject<CubeData>(File.ReadAllText(file));
            foreach (var d in data.Dimensions)
                foreach (var e in d.AllElements())
                    e.Dimension = d;
            return data;
        }

        public DimensionRec Dimension(int id) =>
            Dimensions.FirstOrDefault(d => d.Id == id) ?? throw new Failure("维度不存在: " + id);

        /// <summary>A table or a view by id.</summary>
        public TableViewRec TableOrView(int id) =>
            (TableViewRec)Tables.FirstOrDefault(t => t.Id == id) ?? Views.FirstOrDefault(v => v.Id == id)
            ?? throw new Failure("表或视图不存在: " + id);

        /// <summary>The fact table behind a table or view.</summary>
        public TableRec TableOf(TableViewRec tv) =>
            tv as TableRec ?? Tables.FirstOrDefault(t => t.Id == ((ViewRec)tv).TableId)
            ?? throw new Failure("视图的表不存在: " + tv.Id);

        /// <summary>A view's stored layout; a table's own: rows = first dimension, columns = second, pages = the rest.</summary>
        public void LayoutOf(TableViewRec tv, out List<AxisRec> rows, out List<AxisRec> columns, out List<AxisRec> pages)
        {
            if (tv is ViewRec v)
            {
                rows = v.Rows; columns = v.Columns; pages = v.Pages;
                return;
            }
            var all = ((TableRec)tv).DimensionIds.Select(id => new AxisRec { DimensionId = id }).ToList();
            rows = all.Take(1).ToList();
            columns = all.Skip(1).Take(1).ToList();
            pages = all.Skip(2).ToList();
        }

        /// <summary>
        /// The selected elements as a tree, each under its nearest selected ancestor, roots in tree
        /// order; an empty selection selects every element.
        /// </summary>
        public static List<AxisNode> AxisTree(DimensionRec d, ICollection<int> selected)
        {
            return Build(d.Elements, e => selected == null || selected.Count == 0 || selected.Contains(e.Id));
        }

        private static List<AxisNode> Build(IEnumerable<ElementRec> elements, Func<ElementRec, bool> isSelected)
        {
            var result = new List<AxisNode>();
            foreach (var e in elements)
            {
                var below = Build(e.Children, isSelected);
                if (isSelected(e))
                    result.Add(new AxisNode { Element = e, Children = below });
                else
                    result.AddRange(below);
            }
            return result;
        }

        /// <summary>The key under which a leaf tuple's value is stored.</summary>
        public static string Key(IEnumerable<ElementRec> leafTuple) => string.Join(",", leafTuple.Select(e => e.Id));

        /// <summary>The value at a tuple (one element per table dimension, in order): the sum of the leaf values under it.</summary>
        public static double Value(TableRec table, IList<ElementRec> tuple)
        {
            var leafSets = tuple.Select(e => new HashSet<int>(e.SelfAndDescendants().Where(x => x.IsLeaf).Select(x => x.Id))).ToList();
            double sum = 0;
            foreach (var kv in table.Values)
            {
                var ids = kv.Key.Split(',').Select(int.Parse).ToList();
                bool inside = ids.Count == leafSets.Count;
                for (int i = 0; inside && i < ids.Count; i++)
                    inside = leafSets[i].Contains(ids[i]);
                if (inside)
                    sum += kv.Value;
            }
            return sum;
        }
    }
}
