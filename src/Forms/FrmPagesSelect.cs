/*
 * Lets the user pick one element for each page-axis dimension in GlobalHelper.TableInfo.Pages. On
 * load each dimension gets a label and a drop-down list in pnlPages. Each box's Tag holds its
 * dimension object, and cbxPages keeps the boxes in load order. On OK the chosen element is
 * written back into that same dimension object, so the dimensions in TableInfo.Pages are changed
 * in place, and Pages lists them in the same order.
 */
using CCWin;
using CCWin.SkinControl;
using TalneTor.Entity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneTor.Forms
{
    /// <summary>
    /// 选择页轴维度的元素
    /// </summary>
    public partial class FrmPagesSelect : CCSkinMain
    {
        /// <summary>
        /// 选好元素的页轴维度，确定后才有值
        /// </summary>
        public List<FactTableDimension> Pages { get; set; }

        private List<SkinComboBox> cbxPages = new List<SkinComboBox>();

        public FrmPagesSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 每个页轴维度一行：维度名称和它的元素下拉框，选中当前页面的元素
        /// </summary>
        private void FrmPagesSelect_Load(object sender, EventArgs e)
        {
            foreach (FactTableDimension page in GlobalHelper.TableInfo.Pages)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Text = page.DimensionName;
                SkinComboBox cbx = new SkinComboBox();
                // DropDownList blocks typed text, so SelectedItem can only be one of the Element
                // items added below, or nothing.
                cbx.DropDownStyle = ComboBoxStyle.DropDownList;
                cbx.Width = 220;
                cbx.Tag = page;
                foreach (Element el in page.ElementList)
                {
                    cbx.Items.Add(el);
                    // Only the first selected id is matched. For example, if selElementIds is [7,
                    // 9], the element with Id 7 is preselected. If no element matches, the check
                    // after the loop falls back to the first element.
                    if (page.selElementIds != null && page.selElementIds.Count > 0 && el.Id == page.selElementIds[0])
                    {
                        cbx.SelectedItem = el;
                    }
                }
                // A dimension with no elements leaves its box empty, with SelectedIndex at -1.
                if (cbx.SelectedIndex < 0 && cbx.Items.Count > 0)
                {
                    cbx.SelectedIndex = 0;
                }
                // The label is added before the box, so in the two-column panel the name lands in
                // the 110-pixel column and the box in the column beside it, on the same row.
                pnlPages.Controls.Add(label);
                pnlPages.Controls.Add(cbx);
                cbxPages.Add(cbx);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Pages = new List<FactTableDimension>();
            foreach (SkinComboBox cbx in cbxPages)
            {
                FactTableDimension page = cbx.Tag as FactTableDimension;
                Element el = cbx.SelectedItem as Element;
                // The list is replaced by a one-item list, so any further ids the dimension held
                // are dropped.
                page.selElementIds = new List<int>() { el.Id };
                page.SelElementName = el.ElementValue;
                Pages.Add(page);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
