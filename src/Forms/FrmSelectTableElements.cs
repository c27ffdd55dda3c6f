/*
 * Lets the user tick elements of one fact-table dimension in a checkbox tree, then writes the
 * result back into the dimension object passed in. The constructor labels the dialog with the
 * current table and dimension names and starts an asynchronous load. That load builds the tree
 * under a synthetic root and pre-checks ids already in selElementIds. Checking a node cascades to
 * its descendants. OK stores the checked ids and, separately, the unchecked ancestors of checked
 * nodes.
 */
using CCWin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;
using TalneTor.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TalneTor.Forms
{
    public partial class FrmSelectTableElements : CCSkinMain
    {
        public FactTableDimension FactTableDimension;
        private NetFunctionService netFunctionService = new NetFunctionService();


        public FrmSelectTableElements(FactTableDimension ftd)
        {
            InitializeComponent();

            FactTableDimension = ftd;

            lblName.Text = string.Format("{0}-{1}", GlobalHelper.TableInfo.TableViewInfo.Name, ftd.DimensionName);

            // fillAllElements is async void, so the constructor returns at the first await and the
            // tree is filled after the request completes.
            fillAllElements();
        }

        private async void fillAllElements()
        {

            HttpResult result;
            try
            {
                result = await netFunctionService.GetTableElementsByDimensionId(FactTableDimension.Id);
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            var jData = JsonConvert.DeserializeObject<JObject>(result.data.ToString());

            var els = JsonConvert.DeserializeObject<List<Element>>(jData["items"].ToString());


            TreeNode rootNode = new TreeNode();
            // Synthetic root with Id -1. If it is checked, -1 lands in selElementIds, and if it is
            // only an ancestor of checked nodes, -1 lands in PartialElementIds.
            Element rootElement = new Element();
            rootElement.Id = -1;
            rootElement.ElementValue = "所有元素";

            rootNode.Tag = rootElement;
            rootNode.Text = rootElement.ElementValue;

            tvwElements.Nodes.Add(rootNode);

            // bindElements adds only the children of the element it is given, so each returned
            // item contributes its children, not itself, under the root.
            foreach (var el in els)
            {
                bindElements(el, rootNode);
            }
        }



        private void bindElements(Element element, object treeOrNode)
        {

            if (element.Children != null && element.Children.Count > 0)
            {
                for (int i = 0; i < element.Children.Count; i++)
                {
                    var child = element.Children[i];
                    TreeNode tn = new TreeNode();
                    tn.Text = child.ElementValue;
                    tn.Tag = child;



                    // Nodes whose ids are already in the dimension's selElementIds start checked.
                    if (FactTableDimension.selElementIds.Contains(child.Id))
                    {
                        tn.Checked = true;
                    }

                    if (treeOrNode is TreeView)
                    {
                        (treeOrNode as TreeView).Nodes.Add(tn);
                    }
                    else
                    {
                        (treeOrNode as TreeNode).Nodes.Add(tn);
                    }
                    bindElements(child, tn);

                }


            }
        }

        private void tvwElements_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void tvwElements_AfterCheck(object sender, TreeViewEventArgs e)
        {

            TreeNode parent = e.Node;

            // The handler is detached while descendants are updated, so each cascaded Checked
            // change does not fire it again and re-walk its own subtree. It is reattached
            // afterwards.
            tvwElements.AfterCheck -= tvwElements_AfterCheck;
            foreach (TreeNode node in parent.Nodes)
            {
                checkedNodeToAll(node, parent.Checked);
            }
            tvwElements.AfterCheck += tvwElements_AfterCheck;

        }


        private void checkedNodeToAll(TreeNode node, bool checkedStatus)
        {
            // 将当前节点的选中状态设置为与父节点相同
            node.Checked = checkedStatus;

            // 递归地对当前节点的所有子节点进行相同的操作
            foreach (TreeNode childNode in node.Nodes)
            {
                checkedNodeToAll(childNode, checkedStatus);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<TreeNode> checkedNodes = new List<TreeNode>();

            foreach (TreeNode node in tvwElements.Nodes)
            {
                getAllCheckedNodes(checkedNodes, node);
            }

            if (checkedNodes.Count == 0)
            {
                MessageBox.Show("没有选择元素");
            }
            else
            {
                // The unchecked ancestors of each checked node are collected. For example, with
                // the root and A unchecked and A's child A1 checked, the checked list is [A1] and
                // the partial list is [A, root], which gives PartialElementIds [A.Id, -1].
                List<TreeNode> allPartialNodes = new List<TreeNode>();
                foreach (var item in checkedNodes)
                {
                    getAllPartialCheckedNodes(allPartialNodes, item);
                }


                this.FactTableDimension.selElementIds = checkedNodes.Select(n => (n.Tag as Element).Id).ToList();

                this.FactTableDimension.PartialElementIds = allPartialNodes.Select(n => (n.Tag as Element).Id).ToList();

                DialogResult = DialogResult.OK;

                Close();
            }

        }

        /// <summary>
        /// Climbs from the node to its parent and stops at a checked parent or one already
        /// recorded. A checked parent is in the checked list and gets its own climb, and a recorded
        /// parent's ancestors were handled when it was added.
        /// </summary>
        private void getAllPartialCheckedNodes(List<TreeNode> allNodes, TreeNode node)
        {

            TreeNode parent = node.Parent;

            if (parent != null && !parent.Checked && !allNodes.Contains(parent))
            {
                allNodes.Add(parent);

                getAllPartialCheckedNodes(allNodes, parent);
            }
        }

        /// <summary>
        /// Collects every checked node, including the synthetic root, in depth-first pre-order.
        /// </summary>
        private void getAllCheckedNodes(List<TreeNode> allNodes, TreeNode node)
        {
            if (node.Checked)
            {
                allNodes.Add(node);
            }
            foreach (TreeNode childNode in node.Nodes)
            {
                getAllCheckedNodes(allNodes, childNode);
            }
        }

    }
}
