/*
 * Lets the user pick a cube, a dimension, level and value filters and a sort order, shows the
 * matching elements in a preview tree, and on paste hands them back as a flat list along with the
 * query settings. Selecting a cube loads its dimensions. Selecting a dimension loads its alias
 * properties, queries the element tree into elementList, refills the level combo and redraws the
 * preview. elementList is the shared state: getDatas writes it, while refreshControllers and
 * bindPreviewDatas only read it, so nothing appears until a query has run. Layout and level-filter
 * controls only redraw from elementList; sort and value-filter changes query again first. btnPaste
 * fills PasteElements and QueryElement, then closes with DialogResult.OK.
 */
using Newtonsoft.Json;
using TalneTor.Entity;
using TalneTor.Service;
using TalneTor.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalneTor.Forms
{
    public partial class FrmPasteSubset : CCWin.CCSkinMain
    {
        /// <summary>
        /// 粘贴的元素集
        /// </summary>
        public List<Element> PasteElements { get; set; }

        /// <summary>
        /// net查询的请求条件
        /// </summary>
        public QueryElement QueryElement { get; set; }


        /// <summary>
        /// Issues the server calls for dimensions, dimension properties and elements.
        /// </summary>
        NetFunctionService netFunctionService = new NetFunctionService();

        /// <summary>
        /// Element tree from the latest getDatas call, with children nested under their parents. It
        /// stays null until the first query and is reused by every redraw until the next query.
        /// </summary>
        List<Element> elementList = null;

        /// <summary>
        /// Fills the cube combo when the form loads.
        /// </summary>
        FormHelper formHelper = new FormHelper();
        public FrmPasteSubset()
        {
            InitializeComponent();           
        }
        #region 单选按钮变化状态改变
        /// <summary>
        /// These handlers only rebuild the preview from the cached elementList and send no new
        /// query. The new direction, filter toggle or selected level is read inside
        /// bindPreviewDatas.
        /// </summary>
        private void rdoLevelToBottom_CheckedChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
        }
        private void rdoLevelToTop_CheckedChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
        }
        private void chkActiveLevelFilter_CheckedChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
        }
        private void cbxLevelElements_SelectedValueChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
        }
        /// <summary>
        /// 选择了一个不同的维度后,触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxDimensions_SelectedIndexChanged(object sender, EventArgs e)
        {
            Debug.WriteLine("选择的索引" + cbxDimensions.SelectedIndex.ToString());
            // handleDimensionChanged returns at its first await, so the bindPreviewDatas below
            // draws from the element list held before this change. The preview for the new
            // dimension is drawn when handleDimensionChanged resumes and queries.
            handleDimensionChanged(cbxDimensions.SelectedItem as Dimension);
            bindPreviewDatas();

        }

        /// <summary>
        /// 选择了排序方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoSort(object sender, EventArgs e )
        {
            // Shared by all four sort radio buttons, so one click can run it for both the button
            // that is cleared and the one that is set. getDatas has no await, so it finishes its
            // query before the combo and preview are rebuilt. With no dimension selected, it shows
            // a message and the old list is reused.
            getDatas();
            refreshControllers();
            bindPreviewDatas();
        }
        private void FrmPasteSubset_Load(object sender, EventArgs e)
        {
            // Only the cube list is loaded here. Dimensions, elements and the preview follow from
            // the cube combo's selection handler.
            fillAllCubes();
        }
        private void rdoPlane_CheckedChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
        }

        private void chkShowLower_CheckedChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
            
        }

        private void rdoGraded_CheckedChanged(object sender, EventArgs e)
        {
            bindPreviewDatas();
        }

       
        private void tbxSelectCube_Click(object sender, EventArgs e)
        {
            // Opens the cube picker dialog; see handleSelectCube.
            handleSelectCube();
        }

        /// <summary>
        /// 选择了一个立方体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxCubes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection can be null while the combo's list is being replaced, and such events
            // are ignored.
            if (cbxCubes.SelectedItem!=null)
            {
                TableViewInfo item = cbxCubes.SelectedItem as TableViewInfo;
                // The returned dimensions become the data source of cbxDimensions, and its
                // selection handler then takes over loading.
                bindAllDimensions(item);

            }
        }
        private async void fillAllCubes()
        {
            formHelper.FillCubesToCombobox(this.cbxCubes);
        }
        private async void handleDimensionChanged(Dimension selectedItem)
        {
            // With no dimension selected, both alias combos are emptied and no element query is
            // run.
            if (selectedItem == null)
            {
                cbxProperties1.DataSource = null;
                cbxProperties2.DataSource = null;
            }
            else
            {
                HttpResult httpResult;
                try
                {
                    // If the request throws AlteTixException, the message is shown and the combos,
                    // elementList and preview keep their earlier contents.
                    httpResult = await netFunctionService.GetPropertiesByDimensionId(selectedItem.Id);
                }
                catch (AlteTixException ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // Each alias combo is bound to its own list, so choosing an alias in one combo
                // does not move the selection in the other.
                var properties1 = httpResult.GetListFromHttpResult<DimensionProperty>("items");
                var properties2 = httpResult.GetListFromHttpResult<DimensionProperty>("items");
                // An entry with Id -1 and an empty name is put at index 0, so the first row of
                // each combo is blank.
                properties1.Insert(0, new DimensionProperty() { Id = -1, Name = "" });
                properties2.Insert(0, new DimensionProperty() { Id = -1, Name = "" });
                cbxProperties1.DataSource = properties1;
                cbxProperties2.DataSource = properties2;
                cbxProperties1.ValueMember = cbxProperties2.ValueMember = "Id";
                cbxProperties1.DisplayMember = cbxProperties2.DisplayMember = "Name";

                // The order matters: query first, then rebuild the level combo and preview from
                // the new elementList.
                getDatas();
                refreshControllers();
                bindPreviewDatas();
            }
        }


        private void refreshControllers()
        {
            // DataSource is cleared before Items.Clear because WinForms does not allow the Items
            // collection to be changed while a data source is bound.
            cbxLevelElements.Text = null;
            cbxLevelElements.SelectedValue = null;
            cbxLevelElements.DataSource = null;
            cbxLevelElements.Items.Clear();
            // With no query result yet, the combo is left empty.
            if (elementList == null)
            {
                return;
            }

            // Only top-level elements start at level 0; their descendants are added recursively
            // with deeper indentation.
            foreach (var item in elementList)
            {
                fillElementToCombobox(item, 0);
            }

        }

        /// <summary>
        /// Adds element and then its descendants depth-first, so the combo lists the tree in
        /// pre-order. Each level adds two spaces to ShowName, so a grandchild named X is shown as
        /// four spaces followed by X.
        /// </summary>
        private void fillElementToCombobox(Element element, int level)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < level; i++)
            {
                sb.Append("  ");
            }
            sb.Append(element.ElementValue);
            // The combo holds LevelElement copies made through the global mapper, so ShowName can
            // be set without touching the Element in elementList.
            var levelElement = GlobalHelper.Mapper.Map(element, typeof(Element), typeof(LevelElement)) as LevelElement;
            levelElement.ShowName = sb.ToString();
            cbxLevelElements.Items.Add(levelElement); 
            if (element.Children != null)
            {
                for (int i = 0; i < element.Children.Count; i++)
                {
                    fillElementToCombobox(element.Children[i], level + 1);
                }
            }
        }

        /// <summary>
        /// Sends a blocking query for the selected dimension and replaces elementList with the
        /// result. Nothing in it is awaited, so it completes before it returns to its caller.
        /// </summary>
        private async void getDatas()
        {
            Debug.WriteLine("准备获取数据");
            Dimension dimension = cbxDimensions.SelectedItem as Dimension;
            if (dimension == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选择任何维度");
                return;
            }

            QueryElement q = new Entity.QueryElement();
            q.DimensionId = dimension.Id;
            q.UserName = GlobalHelper.LoginUser.UserName;
            // The defaults are sort by element value and descending order. The radio buttons below
            // can switch them to sortIndex and to ascending.
            q.OrderName = "elementValue";
            // The value filter is sent only when the filter checkbox is on and the text box is not
            // empty. Editing the text alone does not start a query.
            if (this.chkActiveElementValueFilter.Checked)
            {
                if (!string.IsNullOrEmpty(tbxElementValue.Text))
                {
                    q.ValueFilter = tbxElementValue.Text;
                }
            }
            if (this.rdoSortByIndex.Checked)
            {
                q.OrderName = "sortIndex";
            }
            q.OrderType = "desc";
            if (this.rdoAsc.Checked)
            {
                q.OrderType = "asc";
            }
            var httpResult = netFunctionService.QueryElementsSync(q);
            var list = httpResult.GetListFromHttpResult<Element>("items");
            this.elementList = list;
            Debug.WriteLine("获取了" + list.Count.ToString() + "条数据");
        }

        /// <summary>
        /// Adds nodes in pre-order until the element whose Id matches el has been added, then sets
        /// isEnd to stop every level of the recursion. For [A(A1,A2), B] with el = A2 it adds A, A1
        /// and A2, but neither B nor A2's children. If no element matches, the whole tree is added.
        /// </summary>
        private void fillTreeToEnd(object parent, Element el, List<Element> list, ref bool isEnd)
        {
            if (list == null || isEnd)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if(isEnd)
                {
                    return;
                }
                TreeNode node = new TreeNode();
                node.Text = list[i].ElementValue;
                node.Tag = list[i];
                // In plane mode every node goes to the tree root, so the preview becomes a flat
                // list. In graded mode the node is nested under parent, which is either the
                // TreeView or a TreeNode.
                if (rdoPlane.Checked)
                {
                    tvwPreview.Nodes.Add(node);
                }
                else
                {
                    if (parent is TreeView)
                    {
                        (parent as TreeView).Nodes.Add(node);
                    }
                    else
                    {
                        (parent as TreeNode).Nodes.Add(node);
                    }
                }
                if (list[i].Id == el.Id)
                {
                    isEnd = true;
                    return;
                }
                else
                {
                    // Without "show lower", only the given level is walked, so a target deeper
                    // down is never reached.
                    if (this.chkShowLower.Checked)
                    {
                        fillTreeToEnd(node, el, list[i].Children, ref isEnd);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the element whose Id matches el and every later sibling in the same list, each with
        /// its full subtree when "show lower" is checked. Earlier siblings are skipped, but their
        /// children are searched and any match is attached to the same parent. For [A(A1,A2,A3), B]
        /// with el = A2 the preview is A2 then A3. When el is null, everything is added.
        /// </summary>
        private void fillTreeFromStart(object parent, Element el, List<Element> list)
        {
            bool isEnd = false;
            if (list == null )
            {
                return;
            }
            bool start = false;
            for (int i = 0; i < list.Count; i++)
            {
                // start is local to this call, so a match found inside one sibling's children does
                // not mark the siblings that follow it at this level.
                if ((start || el == null) || (list[i].Id == el.Id))
                {
                    start = true;
                    TreeNode node = new TreeNode();
                    node.Text = list[i].ElementValue;
                    node.Tag = list[i];
                    if (rdoPlane.Checked)
                    {
                        tvwPreview.Nodes.Add(node);
                    }
                    else
                    {
                        if (parent is TreeView)
                        {
                            (parent as TreeView).Nodes.Add(node);
                        }
                        else
                        {
                            (parent as TreeNode).Nodes.Add(node);
                        }
                    }
                    if (this.chkShowLower.Checked)
                    {
                        // endElement is null here, so fillChild copies the whole subtree and never
                        // sets isEnd.
                        fillChild(node, list[i], ref isEnd, null);
                    }
                }
                else
                {
                    if (this.chkShowLower.Checked)
                    {
                        fillTreeFromStart(parent, el, list[i].Children);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the children of element below node, recursing only while "show lower"
        /// is checked. Returns true once endElement has been reached or isEnd was already set.
        /// </summary>
        private bool fillChild(TreeNode node, Element element, ref bool isEnd, Element endElement=null)
        {
            if(isEnd)
            {
                return true;
            }

            if (element.Children != null)
            {
                foreach (var item in element.Children)
                {
                    TreeNode n = new TreeNode();
                    n.Text =item.ElementValue;
                    n.Tag = item;
                    if(this.rdoPlane.Checked)
                    {
                        this.tvwPreview.Nodes.Add(n);
                    }
                    else
                    {
                        node.Nodes.Add(n);
                    }
                    if(endElement!=null && endElement.Id==item.Id)
                    {
                        isEnd = true;
                        return true;
                    }
                    else
                    {
                        if (this.chkShowLower.Checked)
                        {
                            fillChild(n, item, ref isEnd,endElement);                            
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// The preview is cleared and rebuilt on each call. When the level filter is on but no
        /// level element is selected, the current preview is left unchanged.
        /// </summary>
        private async void bindPreviewDatas()
        {
            if(chkActiveLevelFilter.Checked)
            {
                if (cbxLevelElements.SelectedItem != null)
                {
                    if(cbxLevelElements.SelectedItem!=null)
                    {
                        // "Below" shows the chosen element and what follows it
                        // (fillTreeFromStart). "Above" shows everything up to and including it
                        // (fillTreeToEnd).
                        if(rdoLevelToBottom.Checked)
                        {
                            this.tvwPreview.Nodes.Clear();
                            fillTreeFromStart(tvwPreview, cbxLevelElements.SelectedItem as Element, elementList);
                            tvwPreview.ExpandAll();
                        }
                        else
                        {
                            this.tvwPreview.Nodes.Clear();
                            bool isEnd = false;
                            fillTreeToEnd(tvwPreview, cbxLevelElements.SelectedItem as Element, elementList, ref isEnd);
                            tvwPreview.ExpandAll();

                        }                        
                    }

                }
                
            }
            else
            {
                this.tvwPreview.Nodes.Clear();
                // With no level filter, a null start element makes fillTreeFromStart add the whole
                // element tree.
                fillTreeFromStart(tvwPreview, null, elementList);
                tvwPreview.ExpandAll();
            }
        }

        /// <summary>
        /// 获取这个立方体上的所有维度,并绑定到指定的combobox
        /// </summary>
        /// <param name="table"></param>
        private async void bindAllDimensions(TableViewInfo table)
        {
            HttpResult httpResult;
            try
            {
                httpResult = await netFunctionService.GetAllDimensionsByTableId(table.Id);
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The response's data is parsed as JSON, and its "items" array is deserialized into
            // the dimension list.
            dynamic jo = JsonConvert.DeserializeObject(httpResult.data.ToString());
            dynamic fd = jo["items"];
            List<Dimension> dimensions = JsonConvert.DeserializeObject<List<Dimension>>(fd.ToString());
            this.cbxDimensions.DataSource = dimensions;
            this.cbxDimensions.ValueMember = "Id";
            // Rows show DimensionName, and the selected value is the dimension Id.
            this.cbxDimensions.DisplayMember = "DimensionName";          
        }

        private void handleSelectCube()
        {
            FrmSelectCube frm = new FrmSelectCube();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The chosen cube is only kept in selectTableView. The combos are not reloaded
                // here.
                selectTableView = frm.SelectedTableViewInfo;               
            }
        }

        #endregion

        private void btnPaste_Click(object sender, EventArgs e)
        {
            //进行粘贴
            if(this.tvwPreview.Nodes.Count==0)
            {
                System.Windows.Forms.MessageBox.Show("没有可以粘贴的元素");
                return;
            }
            List<Element> elements = new List<Element>();
            // The tree, not elementList, is the source, so the pasted elements are exactly the
            // previewed ones in preview order.
            pasteElements(this.tvwPreview, elements);
            this.PasteElements = elements;
            // Only the sort settings and the value filter are set here. The dimension and user
            // fields that getDatas fills stay at their defaults.
            this.QueryElement = new Entity.QueryElement();
            QueryElement.OrderName = rdoSortByValue.Checked ? "elementValue" : "sortIndex";
           
            QueryElement.OrderType = rdoAsc.Checked ? "asc" : "desc";
            if (this.chkActiveElementValueFilter.Checked&&!string.IsNullOrEmpty(this.tbxElementValue.Text))
            {
                this.QueryElement.ValueFilter = tbxElementValue.Text;
            }
            // Setting DialogResult before Close lets a modal caller see OK and then read
            // PasteElements and QueryElement.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 扁平化treeview
        /// </summary>
        /// <param name="treeViewOrNode"></param>
        /// <param name="elements"></param>
        private void pasteElements(Object treeViewOrNode, List<Element> elements)
        {
            // Walks nodes depth-first in pre-order and collects each node's Tag, so a tree A(A1),
            // B yields [A, A1, B]. In plane mode all nodes are roots, so the list keeps insertion
            // order.
            TreeNodeCollection collection = null;
            if (treeViewOrNode is TreeView)
            {
                collection = (treeViewOrNode as TreeView).Nodes;
            }
            else
            {
                collection = (treeViewOrNode as TreeNode).Nodes;
            }
            for (int i = 0; i < collection.Count; i++)
            {
                elements.Add(collection[i].Tag as Element);
                if (collection[i].Nodes != null && collection[i].Nodes.Count > 0)
                {
                    pasteElements(collection[i], elements);
                }
            }
        }

        private void chkActiveElementValueFilter_CheckedChanged(object sender, EventArgs e)
        {
            // The list is queried again with the new filter state. refreshControllers is not
            // called here, so the level combo keeps its items from the previous list.
            getDatas();
            bindPreviewDatas();            
        }
    }
}
