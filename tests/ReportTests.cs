/*
 * Drives the ribbon and its dialogs against a running Excel and server to open the view "Sales by
 * Region", expand and collapse it, switch its page and refresh it, then reads back formulas, cell
 * text and hidden rows and columns. OpenView is the shared first step, and later asserts depend on
 * its layout. GlobalHelper.TableInfo holds the view the add-in has loaded. Tests clear it either
 * to wait for a fresh load or to act as if the workbook had just been reopened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalneTor.Entity;
using TalneTor.Service;
using Xunit;

namespace TalneTor.Tests
{
    /// <summary>
    /// R4-R7: open the view on the sheet, expand and collapse its headers, choose a page, refresh.
    /// The view "Sales by Region" lands with its name in A1, the page selector in B2, Product and
    /// Measure headers in rows 3 and 4 from column B, Region headers in A5:A11, values from B5.
    /// </summary>
    [Collection("AddIn")]
    public class ReportTests
    {
        private readonly AddIn addIn;

        public ReportTests(AddIn addIn)
        {
            this.addIn = addIn;
        }

        /// <summary>R4 as the user does it: 打开报表, the group "Sales Views" (or "Reports" for the
        /// table "Sales"), its first report, 确定.</summary>
        internal static void OpenView(AddIn addIn, bool table = false)
        {
            // Clearing it first stops the wait at the end from passing on pages left by an earlier
            // open; that wait only ends once this open has loaded its own pages.
            GlobalHelper.TableInfo = null;
            addIn.Click("打开报表");
            Form frm = addIn.Dialog("FrmSelectCube");
            TreeView groups = AddIn.Find<TreeView>(frm, "tvwGroups");
            addIn.Until(() => groups.Nodes.Count > 0);
            addIn.On(frm, () =>
            {
                TreeNode node = table ? groups.Nodes[0] : groups.Nodes[0].Nodes[0];
                AddIn.Raise(groups, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            });
            addIn.Press(frm, "btnOK");
            addIn.Until(() => GlobalHelper.TableInfo?.Pages != null);
        }

        [Fact]
        public async Task R4_open_lays_the_view_out_with_child_rows_and_columns_hidden()
        {
            addIn.Reset(loggedIn: true);
            OpenView(addIn);
            // A1 keeps the view's id "2" and its name in a type 1 PF_Name formula, so the sheet
            // itself records which view is shown; the refresh in R7 reads it back from there.
            Assert.Equal("=PF_Name(1,\"2\",\"Sales by Region\")", addIn.Formula("A1"));
            Assert.Equal("Sales by Region", addIn.Text("A1"));
            Assert.StartsWith("=PF_Name(5,\"2\",\"Sales by Region\",\"3\",\"Year\",\"301\"", addIn.Formula("B2"));
            Assert.Equal("2025", addIn.Text("B2"));
            Assert.Equal(new[] { "All Products", "", "Phone", "", "Laptop", "" }, new[] { "B3", "C3", "D3", "E3", "F3", "G3" }.Select(addIn.Text));
            Assert.Equal(new[] { "Revenue", "Cost" }, new[] { "B4", "C4" }.Select(addIn.Text));
            Assert.StartsWith("=PF_Name(5,\"2\",\"Sales by Region\",\"1\"", addIn.Formula("A5"));
            Assert.Equal("Total", addIn.Text("A5"));
            Assert.Equal("Tianjin", addIn.Text("A11"));
            Assert.Equal(4900.5, double.Parse(addIn.Text("B5")));
            // Rows 5 to 11 and columns B to G open collapsed: only Total in row 5, and the Revenue
            // and Cost columns of All Products in B and C, stay visible.
            Assert.Equal(new[] { false, true, true, true, true, true, true }, Enumerable.Range(5, 7).Select(addIn.RowHidden));
            Assert.Equal(new[] { false, false, true, true, true, true }, Enumerable.Range(2, 6).Select(addIn.ColumnHidden));

            // Laid out elsewhere with two row dimensions: below the outer header, where its block
            // goes on, the row header cells stay blank.
            try
            {
                FactTableDimension[] dimensions = Enumerable.Range(1, 4).Select(id => new FactTableDimension { Id = id, Elements = new List<Element>() }).ToArray();
                await new NetFunctionService().ModifyView(new ModifyViewModel
                {
                    Table = GlobalHelper.TableInfo.TableViewInfo,
                    Rows = new List<FactTableDimension> { dimensions[0], dimensions[1] },
                    Columns = new List<FactTableDimension> { dimensions[3] },
                    Pages = new List<FactTableDimension> { dimensions[2] },
                });
                OpenView(addIn);
                // With two row dimensions, Total moves up to A4 and the inner headers fill B4 to
                // B6. A5 and A6 stay blank because Total's block goes on below it.
                Assert.Equal(new[] { "Total", "All Products", "", "Phone", "", "Laptop" }, new[] { "A4", "B4", "A5", "B5", "A6", "B6" }.Select(addIn.Text));
            }
            finally
            {
                // The view was changed on the server, so the finally block restarts the server
                // whether or not the asserts above pass.
                addIn.RestartServer();
            }
        }

        [Fact]
        public void R4_needs_a_login_and_a_chosen_report()
        {
            addIn.Reset(loggedIn: false);
            addIn.Click("打开报表");
            Assert.Equal("还没有登录，请先登录", addIn.Message());

            addIn.Reset(loggedIn: true);
            addIn.Click("打开报表");
            Form frm = addIn.Dialog("FrmSelectCube");
            // Pressing OK with no node clicked gives the no-report-chosen message and leaves the
            // dialog open for the Cancel below.
            addIn.Press(frm, "btnOK");
            Assert.Equal("没有选择报表", addIn.Message());
            addIn.Press(frm, "btnCancel");

            // A login the server no longer knows gets the server's message, not an empty tree.
            addIn.ExpireSession();
            addIn.Click("打开报表");
            Assert.Equal("登录已失效，请重新登录", addIn.Message());
            // The dialog still opens after the expired-session message, so it is cancelled here.
            addIn.Press(addIn.Dialog("FrmSelectCube"), "btnCancel");
        }

        [Fact]
        public void R5_expand_and_collapse_show_and_hide_child_blocks_one_level_or_all()
        {
            addIn.Reset(loggedIn: true);
            OpenView(addIn);
            addIn.Select("A5");
            addIn.Click("展开", "一级");
            addIn.Until(() => !addIn.RowHidden(6));
            // Expanding Total one level shows rows 6 and 9, its two children. Rows 7 and 8, and
            // rows 10 and 11, sit one level further down and stay hidden until Expand all.
            Assert.Equal(new[] { false, false, true, true, false, true, true }, Enumerable.Range(5, 7).Select(addIn.RowHidden));
            addIn.Click("展开", "所有");
            addIn.Until(() => !addIn.RowHidden(7));
            Assert.All(Enumerable.Range(5, 7), r => Assert.False(addIn.RowHidden(r)));
            addIn.Click("收缩", "所有");
            addIn.Until(() => addIn.RowHidden(6));
            Assert.Equal(new[] { false, true, true, true, true, true, true }, Enumerable.Range(5, 7).Select(addIn.RowHidden));

            // A Product header spans its Measure block of two columns.
            addIn.Select("B3");
            addIn.Click("展开", "一级");
            // D is the first column of Phone's two-column block, so its showing means the expand
            // reached past All Products; after that, B to G are all visible.
            addIn.Until(() => !addIn.ColumnHidden(4));
            Assert.All(Enumerable.Range(2, 6), c => Assert.False(addIn.ColumnHidden(c)));
        }

        [Fact]
        public void R5_needs_a_report_and_a_header_cell()
        {
            addIn.Reset(loggedIn: true);
            addIn.Click("展开", "一级");
            Assert.Equal("请获取区刷新表格", addIn.Message());
            OpenView(addIn);
            addIn.Select("H20");
            addIn.Click("展开", "一级");
            // H20 is empty and outside the view, and B5 is a value cell rather than a header; each
            // case gets its own message.
            Assert.Equal("当前选中的单元格值为空，请选择正确的单元格", addIn.Message());
            addIn.Select("B5");
            addIn.Click("展开", "一级");
            Assert.Equal("请选择正确的单元格", addIn.Message());
        }

        [Fact]
        public void R6_select_page_pastes_the_values_of_the_chosen_page()
        {
            addIn.Reset(loggedIn: true);
            addIn.Click("选择页面");
            Assert.Equal("请先刷新数据", addIn.Message());
            OpenView(addIn);
            addIn.Click("选择页面");
            Form frm = addIn.Dialog("FrmPagesSelect");
            addIn.On(frm, () =>
            {
                // The view has a single page dimension, Year, so the panel holds one ComboBox;
                // index 1 is 2026.
                ComboBox years = frm.Controls.Find("pnlPages", true)[0].Controls.OfType<ComboBox>().Single();
                Assert.Equal("2025", years.Text);
                years.SelectedIndex = 1;
            });
            addIn.Press(frm, "btnOK");
            addIn.Until(() => addIn.Text("B2") == "2026");
            // Choosing a page rewrites B2 with element "302" and fetches the values again, so B5
            // goes from 4900.5 to 4840. Row 6 stays hidden, so the collapse state survives the
            // change.
            Assert.StartsWith("=PF_Name(5,\"2\",\"Sales by Region\",\"3\",\"Year\",\"302\"", addIn.Formula("B2"));
            addIn.Until(() => double.Parse(addIn.Text("B5")) != 4900.5);
            Assert.Equal(4840, double.Parse(addIn.Text("B5")));
            Assert.True(addIn.RowHidden(6));
        }

        [Fact]
        public void R7_refresh_reads_the_view_and_its_page_from_the_sheet()
        {
            addIn.Reset(loggedIn: true);
            addIn.Click("即席查询", "刷新数据");
            Assert.Equal("没有找到有效的视图", addIn.Message());

            OpenView(addIn);
            // As after reopening the workbook: nothing cached, the page selector says 2026.
            GlobalHelper.TableInfo = null;
            addIn.Excel.Type("B2", "=PF_Name(5,\"2\",\"Sales by Region\",\"3\",\"Year\",\"302\",\"2026\")");
            addIn.Click("即席查询", "刷新数据");
            Assert.Equal("确实要刷新数据吗?", addIn.Message("Yes"));
            addIn.Until(() => double.Parse(addIn.Text("B5")) != 4900.5);
            Assert.Equal(4840, double.Parse(addIn.Text("B5")));
            Assert.Equal("2026", addIn.Text("B2"));

            // A login the server no longer knows: its message, and nothing half read is kept.
            GlobalHelper.TableInfo = null;
            addIn.ExpireSession();
            addIn.Click("即席查询", "刷新数据");
            Assert.Equal("登录已失效，请重新登录", addIn.Message());
            // The failed refresh leaves TableInfo null rather than holding a partly read view.
            Assert.Null(GlobalHelper.TableInfo);
        }
    }
}
