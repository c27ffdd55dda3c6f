/*
 * Shows a dialog where the user picks a cube and moves checked elements from that cube's dimension
 * trees into a flat selected list. On paste, the dialog returns that list as SelectedElements,
 * plus an orientation in RowColumnType, and closes with DialogResult.OK for the caller to read.
 * When a non-empty formula is passed in, init reads table, dimension and element ids from it,
 * selects and locks the cube, and shows only the matching dimension. It also pre-checks the
 * matching element and copies it to the selected list. fillElementToNode records that node in
 * selectedInitNode, and fillDimensionAndElements then scrolls to it once every tree is built.
 */
using CCWin.SkinControl;
using TalneTor.Entity;
using TalneTor.Service;
using TalneTor.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TX.Framework.WindowUI.Controls;

namespace TalneTor.Forms
{
    public partial class FrmPasteElements : FrmBase
    {
        public TableInfo TableInfo { get; set; }
        public TableViewInfo TableViewInfo { get; set; }
        /// <summary>
        /// Filled only by btnPaste_Click, in the order the nodes appear in tvwSelectedElements.
        /// </summary>
        public List<Element> SelectedElements { get; set; }

        public ERowColumnType RowColumnType { get; set; }
        private FormHelper formHelper = new FormHelper();
        private NetFunctionService netFunctionService = new NetFunctionService();

        /// <summary>
        /// A non-null, non-empty value switches the fill methods into formula mode, which filters
        /// and preselects.
        /// </summary>
        private string PFFormula { get; set; }

        private int selectedTableId { get; set; }

        private int selectedDimensionId { get; set; }

        private int selectedElementId { get; set; }
        /// <summary>
        /// Stays null unless a loaded element's Id matches selectedElementId, and then scrollToNode
        /// finds nothing.
        /// </summary>
        private TreeNode selectedInitNode = null;
        public FrmPasteElements(string pfFormula = null)
        {
            InitializeComponent();
            this.PFFormula = pfFormula;
            // init is async void, so the constructor can return before the cubes are loaded.
            this.init();
        }

        private async void init()
        {
            try
            {
                // A failure here shows the message and skips the formula handling, leaving the
                // combo box enabled.
                await formHelper.FillCubesToCombobox(this.cbxCubes);
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!string.IsNullOrEmpty(this.PFFormula))
            {
                // Fields 1, 3 and 5 are the quoted ids, counted from zero. For example, a formula
                // of a,"12",b,"3",c,"45" gives table 12, dimension 3 and element 45.
                string[] arr = this.PFFormula.Split(',');
                this.selectedTableId = Convert.ToInt32(arr[1].Trim('"'));
                this.selectedDimensionId = Convert.ToInt32(arr[3].Trim('"'));
                this.selectedElementId = Convert.ToInt32(arr[5].Trim('"'));
                for (int i = 0; i < this.cbxCubes.Items.Count; i++)
                {
                    var tvi = this.cbxCubes.Items[i] as TableViewInfo;
                    if (tvi.Id == this.selectedTableId)
                    {
                        // Setting SelectedIndex fires cbxCubes_SelectedIndexChanged, which loads
                        // and fills the trees. There is no break, so if several items match, the
                        // last one wins.
                        this.cbxCubes.SelectedIndex = i;
                    }
                }
                // The combo box is disabled so the cube stays fixed in formula mode.
                this.cbxCubes.Enabled = false;
            }
        }

        private async void cbxCubes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both trees are cleared first, so elements already moved right from another cube are
            // dropped.
            this.tvwElements.Nodes.Clear();
            this.tvwSelectedElements.Nodes.Clear();

            if (this.cbxCubes.SelectedItem != null)
            {
                TableViewInfo tvi = this.cbxCubes.SelectedItem as TableViewInfo;
                HttpResult result;
                try
                {
                    result = await netFunctionService.GetFactTableInfo(tvi.Id);
                }
                catch (AlteTixException ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The properties are set only after a successful fetch. A failed call leaves both
                // trees empty and keeps the previous TableInfo.
                TableInfo = HttpJsonTool.GetItemFromHttpResult<TableInfo>(result, "item");
                this.fillDimensionAndElements(TableInfo.Dimensions);
                TableViewInfo = (TableViewInfo)this.cbxCubes.SelectedItem;
            }
        }

        private void fillDimensionAndElements(List<FactTableDimension> dimensions)
        {
            this.tvwElements.Nodes.Clear();
            this.tvwSelectedElements.Nodes.Clear();
            for (int i = 0; i < dimensions.Count; i++)
            {
                var item = dimensions[i];
                // With no formula every dimension is shown. Otherwise only the one whose Id equals
                // selectedDimensionId is shown.
                if (string.IsNullOrEmpty(this.PFFormula) || dimensions[i].Id == this.selectedDimensionId)
                {
                    TreeNode node = new TreeNode();
                    node.Text = item.DimensionName;
                    node.Tag = item;
                    this.tvwElements.Nodes.Add(node);
                    for (int j = 0; j < item.Elements.Count; j++)
                    {
                        var ele = item.Elements[j];
                        this.fillElementToNode(node, ele);
                    }
                    // Expanding and then collapsing in the else branch leaves trees collapsed when
                    // there is no formula.
                    node.ExpandAll();
                }
            }

            if (!string.IsNullOrEmpty(this.PFFormula))
            {
                // This runs after every node exists, because selectedInitNode is only assigned
                // while filling.
                for (int i = 0; i < this.tvwElements.Nodes.Count; i++)
                {
                    TreeNode node = this.tvwElements.Nodes[i];
                    this.scrollToNode(node);
                }
            }
            else
            {
                this.tvwElements.CollapseAll();
            }
        }

        /// <summary>
        /// Does a depth-first search for selectedInitNode. EnsureVisible expands its ancestors and
        /// scrolls the tree to it.
        /// </summary>
        private void scrollToNode(TreeNode node)
        {
            if (node.Equals(this.selectedInitNode))
            {
                node.EnsureVisible();
            }
            else
            {
                if (node.Nodes != null)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        this.scrollToNode(node.Nodes[i]);
                    }
                }
            }
        }

        private void fillElementToNode(TreeNode parentNode, Element el)
        {
            TreeNode node = new TreeNode();
            node.Tag = el;
            node.Text = el.ElementValue;
            // In formula mode the matching element is checked on the left, and a copy sharing the
            // same Element Tag goes into the selected tree.
            if (!string.IsNullOrEmpty(this.PFFormula))
            {
                if (el.Id == this.selectedElementId)
                {
                    TreeNode node2 = new TreeNode();
                    node2.Text = node.Text;
                    node2.Tag = el;
                    node.Checked = true;
                    this.tvwSelectedElements.Nodes.Add(node2);
                    this.selectedInitNode = node;
                }
            }
            parentNode.Nodes.Add(node);

            // Recursing into children builds the whole element hierarchy under each dimension
            // node.
            if (el.Children != null && el.Children.Count > 0)
            {
                for (int i = 0; i < el.Children.Count; i++)
                {
                    this.fillElementToNode(node, el.Children[i]);
                }
            }
        }

        private void btnToRight_Click(object sender, EventArgs e)
        {
            // Checked nodes are gathered from every depth, not just from leaves.
            var list = this.getCheckedNodes(this.tvwElements);
            for (int i = 0; i < list.Count; i++)
            {
                bool isExists = false;
                for (int j = 0; j < this.tvwSelectedElements.Nodes.Count; j++)
                {
                    var item = this.tvwSelectedElements.Nodes[j];
                    // The duplicate test compares Element Ids against the top-level selected nodes
                    // only, which is enough because the selected tree is kept flat.
                    if ((item.Tag as Element).Id == (list[i].Tag as Element).Id)
                    {
                        isExists = true;
                        break;
                    }
                }
                if (!isExists)
                {
                    TreeNode node = new TreeNode();
                    node.Text = list[i].Text;
                    node.Tag = list[i].Tag;
                    this.tvwSelectedElements.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Works in pre-order, so a parent is listed before its descendants. Checking a parent does
        /// not add its children. An argument that is neither a TreeView nor a TreeNode returns the
        /// list unchanged.
        /// </summary>
        private List<TreeNode> getCheckedNodes(object tvwOrNode, List<TreeNode> list = null)
        {
            if (list == null)
            {
                list = new List<TreeNode>();
            }
            TreeNodeCollection nodes = null;
            if (tvwOrNode is TreeNode)
            {
                nodes = (tvwOrNode as TreeNode).Nodes;
            }
            else if (tvwOrNode is TreeView)
            {
                nodes = (tvwOrNode as TreeView).Nodes;
            }
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Checked)
                    {
                        list.Add(nodes[i]);
                    }
                    this.getCheckedNodes(nodes[i], list);
                }
            }
            return list;
        }

        private void tvwElements_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Top-level nodes are dimensions, so their checks are undone at once. Unchecking fires
            // AfterCheck again, but Checked is then false, so the handler does not loop.
            if(e.Node.Parent == null)
            {
                if(e.Node.Checked)
                {
                    e.Node.Checked = false;
                }
            }
        }

        private void btnToLeft_Click(object sender, EventArgs e)
        {
            // Looping from the end keeps the indexes that are still unvisited valid after each
            // removal.
            for (int i = this.tvwSelectedElements.Nodes.Count - 1; i >= 0; i--)
            {
                if (this.tvwSelectedElements.Nodes[i].Checked)
                {
                    this.tvwSelectedElements.Nodes.Remove(this.tvwSelectedElements.Nodes[i]);
                }
            }
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // With nothing selected, the dialog stays open and SelectedElements is not assigned.
            if ((this.tvwSelectedElements.Nodes == null || this.tvwSelectedElements.Nodes.Count == 0))
            {
                return;
            }
            this.SelectedElements = new List<Element>();
            for (int i = 0; i < this.tvwSelectedElements.Nodes.Count; i++)
            {
                this.SelectedElements.Add(this.tvwSelectedElements.Nodes[i].Tag as Element);
            }
            // Vertical paste maps to ROW and horizontal, checked by default, to COLUMN.
            if (this.rdoVerticalPaste.Checked)
            {
                this.RowColumnType = ERowColumnType.ROW;
            }
            else
            {
                this.RowColumnType = ERowColumnType.COLUMN;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// Does nothing; all setup runs from the constructor through init.
        /// </summary>
        private void FrmPasteElements_Load(object sender, EventArgs e)
        {

        }
    }
}
