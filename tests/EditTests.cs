/*
 * Drives the add-in through its view-editing, subset-pasting and element-pasting dialogs, then
 * checks the formulas and cell text those dialogs leave in the sheet. Each test calls
 * Reset(loggedIn: true), opens a dialog by its button label and changes that dialog's controls
 * inside addIn.On(frm, ...). Before each assertion it waits with addIn.Until, because trees and
 * sheet cells fill in only after the server answers. The view-editing test saves a new layout on
 * the server, so it restarts the server in its finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TalneTor.Entity;
using Xunit;

namespace TalneTor.Tests
{
    /// <summary>
    /// R8-R11: edit the view, paste a subset, paste elements, and double-click a pasted element.
    /// </summary>
    [Collection("AddIn")]
    public class EditTests
    {
        /// <summary>
        /// One AddIn instance comes in through the constructor and is shared by every test in the
        /// "AddIn" xUnit collection, so each test begins with Reset instead of relying on state
        /// another test left behind.
        /// </summary>
        private readonly AddIn addIn;

        public EditTests(AddIn addIn)
        {
            this.addIn = addIn;
        }

        private static FlowLayoutPanel panel(Form frm, string name) => AddIn.Find<FlowLayoutPanel>(frm, name);

        /// <summary>
        /// Single throws unless exactly one button across the three axis panels carries the name,
        /// so every dimension name must appear once in the dialog.
        /// </summary>
        private static Control dimension(Form frm, string name) =>
            new[] { "fPnlRows", "fPnlColumns", "fPnlPages" }.SelectMany(p => panel(frm, p).Controls.Cast<Control>()).Single(b => b.Text == name);

        [Fact]
        public void R8_edit_view_saves_the_layout_and_the_chosen_elements_and_lays_it_out_again()
        {
            addIn.Reset(loggedIn: true);
            addIn.Click("编辑视图");
            Assert.Equal("请先选择一个视图", addIn.Message());
            ReportTests.OpenView(addIn, table: true);
            addIn.Click("编辑视图");
            Assert.Equal("只能修改视图", addIn.Message());

            try
            {
                ReportTests.OpenView(addIn);
                addIn.Click("编辑视图");
                Form frm = addIn.Dialog("FrmViewEdit");
                // Wait until the pages panel holds its one button before moving any, so the moves
                // below act on the loaded layout.
                addIn.Until(() => panel(frm, "fPnlPages").Controls.Count == 1);
                // Dragging a dimension button to another axis moves it into that panel.
                addIn.On(frm, () => panel(frm, "fPnlRows").Controls.Add(dimension(frm, "Measure")));
                addIn.Press(frm, "btnOK");
                Assert.Equal("行维度不能大于1个", addIn.Message());
                addIn.On(frm, () =>
                {
                    panel(frm, "fPnlPages").Controls.Add(dimension(frm, "Region"));
                    panel(frm, "fPnlPages").Controls.Add(dimension(frm, "Measure"));
                });
                addIn.Press(frm, "btnOK");
                Assert.Equal("行维度为空", addIn.Message());
                addIn.On(frm, () => panel(frm, "fPnlRows").Controls.Add(dimension(frm, "Region")));

                // A click on a dimension button picks its elements: North and its children go.
                // With a login the server no longer knows, the element list shows its message.
                Control region = dimension(frm, "Region");
                User user = GlobalHelper.LoginUser;
                // With the session expired, the next request carries a token the server no longer
                // knows, and the server's route check answers it with the expired-login message
                // asserted below.
                addIn.ExpireSession();
                // BeginInvoke queues the mouse-up on the form's thread and returns at once, so the
                // test thread stays free to wait for the message and the dialog that follow.
                frm.BeginInvoke(new Action(() => AddIn.Raise(region, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))));
                Assert.Equal("登录已失效，请重新登录", addIn.Message());
                Form failed = addIn.Dialog("FrmSelectTableElements");
                addIn.On(failed, () => failed.Close());
                addIn.Until(() => !addIn.IsOpen("FrmSelectTableElements"));
                // Restoring the saved login sends the known token again, so the second click below
                // loads the element tree.
                GlobalHelper.LoginUser = user;

                frm.BeginInvoke(new Action(() => AddIn.Raise(region, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))));
                Form elements = addIn.Dialog("FrmSelectTableElements");
                TreeView tree = AddIn.Find<TreeView>(elements, "tvwElements");
                addIn.Until(() => AddIn.Node(tree.Nodes, "North") != null);
                addIn.On(elements, () => AddIn.Node(tree.Nodes, "North").Checked = false);
                addIn.Press(elements, "btnOK");
                addIn.Until(() => !addIn.IsOpen("FrmSelectTableElements"));

                addIn.Press(frm, "btnOK");
                Assert.Equal("修改成功", addIn.Message());
                addIn.Until(() => addIn.Text("A1") == "Sales by Region" && addIn.Text("E2") == "Revenue");
                // Columns C and D (Phone and Laptop, children) are hidden, so the second page selector skips them.
                Assert.Equal(new[] { false, true, true, false }, Enumerable.Range(2, 4).Select(addIn.ColumnHidden));
                Assert.Equal("2025", addIn.Text("B2"));
                Assert.Equal(new[] { "All Products", "Phone", "Laptop" }, new[] { "B3", "C3", "D3" }.Select(addIn.Text));
                Assert.Equal(new[] { "Total", "East", "Shanghai", "Hangzhou", "" }, new[] { "A4", "A5", "A6", "A7", "A8" }.Select(addIn.Text));
                Assert.Equal(4900.5, double.Parse(addIn.Text("B4")));
            }
            finally
            {
                // The server keeps a saved layout only in memory, and it reads data.json once when
                // it is built; the restart runs whether the test passed or failed, so later tests
                // see the stored view.
                addIn.RestartServer();
            }
        }

        [Fact]
        public void R9_paste_subset_fills_the_selection_in_preview_order()
        {
            addIn.Reset(loggedIn: true);
            addIn.FunctionsLogin();
            addIn.Select("A1:A3");
            addIn.Click("粘贴子集");
            Form frm = addIn.Dialog("FrmPasteSubset");
            TreeView preview = AddIn.Find<TreeView>(frm, "tvwPreview");
            // The seven nodes are the Region tree taken depth first, with each set of siblings
            // sorted by label ascending: East before North, Hangzhou before Shanghai, Beijing
            // before Tianjin.
            addIn.Until(() => preview.Nodes.Count == 7);
            Assert.Equal(new[] { "Total", "East", "Hangzhou", "Shanghai", "North", "Beijing", "Tianjin" }, preview.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // A value filter that matches nothing leaves nothing to paste; the dialog stays.
            addIn.On(frm, () =>
            {
                AddIn.Set(frm, "tbxElementValue", "zzz");
                AddIn.Find<CheckBox>(frm, "chkActiveElementValueFilter").Checked = true;
            });
            addIn.Until(() => preview.Nodes.Count == 0);
            addIn.Press(frm, "btnPaste");
            Assert.Equal("没有可以粘贴的元素", addIn.Message());
            Assert.True(addIn.IsOpen("FrmPasteSubset"));
            addIn.On(frm, () => AddIn.Find<CheckBox>(frm, "chkActiveElementValueFilter").Checked = false);
            addIn.Until(() => preview.Nodes.Count == 7);

            addIn.Press(frm, "btnPaste");
            addIn.Until(() => addIn.Formula("A3") != "");
            // The last argument is the depth-first number of the element. Tracing the order above
            // gives 1 = Total, 2 = East and 3 = Hangzhou, so A1..A3 receive 1..3 and show the
            // first three preview nodes.
            Assert.Equal("=PF_Subset(1,\"elementValue\",\"asc\",\"\",1)", addIn.Formula("A1"));
            Assert.Equal("=PF_Subset(1,\"elementValue\",\"asc\",\"\",3)", addIn.Formula("A3"));
            Assert.Equal(new[] { "Total", "East", "Hangzhou" }, new[] { "A1", "A2", "A3" }.Select(addIn.Text));
        }

        /// <summary>Checks the elements in the dialog's tree and moves them right.</summary>
        private void moveRight(Form frm, params string[] names)
        {
            TreeView tree = AddIn.Find<TreeView>(frm, "tvwElements");
            addIn.Until(() => names.All(n => AddIn.Node(tree.Nodes, n) != null));
            addIn.On(frm, () =>
            {
                foreach (string name in names) AddIn.Node(tree.Nodes, name).Checked = true;
                AddIn.Find<Button>(frm, "btnToRight").PerformClick();
            });
        }

        [Fact]
        public void R10_R11_paste_elements_along_the_row_and_double_click_to_replace_one()
        {
            addIn.Reset(loggedIn: true);
            addIn.Select("C3");
            addIn.Click("粘贴元素");
            Form frm = addIn.Dialog("FrmPasteElements");
            // Pasting before any element has been moved right does not close the dialog, as the
            // IsOpen check after the move confirms.
            addIn.Press(frm, "btnPaste");
            moveRight(frm, "East", "Beijing");
            Assert.True(addIn.IsOpen("FrmPasteElements"));
            addIn.Press(frm, "btnPaste");
            addIn.Until(() => addIn.Text("D3") != "");
            Assert.Equal("=PF_Name(5,\"1\",\"Sales\",\"1\",\"Region\",\"102\",\"East\")", addIn.Formula("C3"));
            // East lands in C3 and Beijing in D3 while C4 stays blank, which shows the elements
            // are laid along the row from the selected cell.
            Assert.Equal(new[] { "East", "Beijing", "" }, new[] { "C3", "D3", "C4" }.Select(addIn.Text));

            // Double-clicking a pasted cell reopens the dialog for that one cell: the cube cannot
            // be changed, only Region is offered, and the cell's element, Beijing, is already on
            // the right.
            addIn.Start(() => addIn.Excel.DoubleClick("D3"));
            frm = addIn.Dialog("FrmPasteElements");
            TreeView selected = AddIn.Find<TreeView>(frm, "tvwSelectedElements");
            addIn.Until(() => selected.Nodes.Count > 0);
            Assert.False(AddIn.Find<ComboBox>(frm, "cbxCubes").Enabled);
            Assert.Equal(new[] { "Region" }, AddIn.Find<TreeView>(frm, "tvwElements").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Beijing" }, selected.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The preselected element is checked on the left too: the user swaps it for another.
            addIn.On(frm, () =>
            {
                AddIn.Node(AddIn.Find<TreeView>(frm, "tvwElements").Nodes, "Beijing").Checked = false;
                selected.Nodes[0].Checked = true;
                AddIn.Find<Button>(frm, "btnToLeft").PerformClick();
            });
            // Tianjin replaces Beijing on the right, so pasting rewrites only D3.
            moveRight(frm, "Tianjin");
            addIn.Press(frm, "btnPaste");
            addIn.Until(() => addIn.Text("D3") == "Tianjin");
            Assert.Equal("=PF_Name(5,\"1\",\"Sales\",\"1\",\"Region\",\"107\",\"Tianjin\")", addIn.Formula("D3"));
            // An empty E3 shows that replacing one element writes just that cell and does not
            // spill further along the row.
            Assert.Equal("", addIn.Text("E3"));
        }
    }
}
