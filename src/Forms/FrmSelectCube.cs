/*
 * Shows a dialog that loads the fact-table group hierarchy from the service into a tree, lists the
 * tables and views of the clicked group in the combo box, and returns the chosen one. The Load
 * handler fills the tree asynchronously, and node clicks rebind the combo box. OK publishes the
 * choice through SelectedTableViewInfo and closes with DialogResult.OK, while Cancel only closes.
 */
using CCWin;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;
using TalneTor.Service;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;

namespace TalneTor.Forms
{
    public partial class FrmSelectCube : CCSkinMain
    {
        /// <summary>
        /// Assigned only in the OK handler, so callers should read it after checking for
        /// DialogResult.OK.
        /// </summary>
        public TableViewInfo SelectedTableViewInfo { get; set; }

        public FrmSelectCube()
        {
            InitializeComponent();

            exApp = Globals.ThisAddIn.Application;

        }
        private NetFunctionService netFunctionService = new NetFunctionService();
        private Microsoft.Office.Interop.Excel.Application exApp;


        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbxReports.SelectedItem == null)
            {
                MessageBox.Show("没有选择报表");
            }
            else
            {
                SelectedTableViewInfo = (cbxReports.SelectedItem as TableViewInfo);
                DialogResult = DialogResult.OK;
                Close();
            }


        }

        /// <summary>
        /// Recurses through the group's Children and adds one node per child, with the child group
        /// in Tag, so each level of the hierarchy becomes a tree level. A null or empty Children
        /// list ends the recursion.
        /// </summary>
        private void addTreeNode(TreeNode parent, FactTableGroup group)
        {
            if (group.Children != null && group.Children.Count > 0)
            {
                for (int i = 0; i < group.Children.Count; i++)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = group.Children[i].Name;
                    tn.Tag = group.Children[i];

                    parent.Nodes.Add(tn);


                    addTreeNode(tn, group.Children[i]);

                }
            }

        }

        private async void FrmSelectCube_Load(object sender, EventArgs e)
        {

            tvwGroups.Nodes.Clear();

            HttpResult result;
            try
            {
                result = await netFunctionService.GetAllFactTableGroups();
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The response payload is parsed as a JSON object whose items array holds the group
            // list.
            JObject jObject = JsonConvert.DeserializeObject(result.data.ToString()) as JObject;
            var items = jObject["items"];
            List<FactTableGroup> groups = JsonConvert.DeserializeObject<List<FactTableGroup>>(items.ToString());


            if (groups == null || groups.Count == 0) return;
           
            // Only the first group becomes the tree root, so any further top-level groups are not
            // shown.
            FactTableGroup root = groups[0];

            TreeNode rootNode = new TreeNode();

            rootNode.Text = root.Name;
            rootNode.Tag = root;


            tvwGroups.Nodes.Add(rootNode);

            addTreeNode(rootNode, root);

        }

        private void tvwGroups_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clearing the data source drops the previous group's binding before the new list is
            // bound. An empty list leaves nothing selected.
            cbxReports.DataSource = null;
            var group = e.Node.Tag as FactTableGroup;
            cbxReports.DataSource = group.TablesAndViews;
            cbxReports.DisplayMember = "Name";
            cbxReports.ValueMember = "Id";
            if (cbxReports.Items.Count > 0)
            {
                cbxReports.SelectedIndex = 0;
            }


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
