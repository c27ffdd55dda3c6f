/*
 * Dialog that rearranges the dimensions of the current view, taken from
 * GlobalHelper.TableInfo.TableViewInfo. On Load the three panels are wired for drops and the
 * server's rows, columns and pages are fetched, each dimension becoming a button whose Tag holds
 * its FactTableDimension. A press records the button; moving more than 10 pixels starts a drag
 * that the target panel completes by taking that button, while a release without a drag opens
 * FrmSelectTableElements for the dimension. OK reads the Tags back panel by panel, checks the
 * layout and sends it through ModifyView, closing with DialogResult.OK on success.
 */
using Flurl.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinClass;
using CCWin.SkinControl;
using TalneTor.Entity;
using TalneTor.Enums;
using TalneTor.Properties;
using TalneTor.Service;

namespace TalneTor.Forms
{
    public class FrmViewEdit : CCWin.CCSkinMain
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.FlowLayoutPanel fPnlPages;
        private System.Windows.Forms.FlowLayoutPanel fPnlColumns;
        private System.Windows.Forms.FlowLayoutPanel fPnlRows;
        private System.Windows.Forms.Label lblViewName;
        private CCWin.SkinControl.SkinButton btnOK;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// One service instance used for both the fetch on Load and the save on OK.
        /// </summary>
        NetFunctionService netFunctionService = new NetFunctionService();

        List<FlowLayoutPanel> fPnlList = new List<FlowLayoutPanel>();

        public FrmViewEdit()
        {
            InitializeComponent();
        }

        private void FrmViewEdit_Load(object sender, EventArgs e)
        {
            // Fixed order rows, columns, pages; btnOK_Click relies on it for index 0 as rows and
            // for the names in dimensionNames.
            fPnlList = new[] { fPnlRows, fPnlColumns, fPnlPages }.ToList();
            foreach (var p in fPnlList)
            {
                p.AllowDrop = true;
                p.DragEnter += FPnl_DragEnter;
                p.DragDrop += FPnl_DragDrop;
            }
            // GlobalHelper.TableInfo and its TableViewInfo must be set before the form loads; this
            // name and the id in getFactTableInfo both come from it.
            lblViewName.Text = "视图：" + GlobalHelper.TableInfo.TableViewInfo.Name;

            getFactTableInfo();
        }

        /// <summary>
        /// The button being dragged: set on each press, moved into the target panel on drop, then
        /// cleared.
        /// </summary>
        Button btnDragButton = null;

        private void FPnl_DragDrop(object sender, DragEventArgs e)
        {
            FlowLayoutPanel p = sender as FlowLayoutPanel;
            // Adding a control to another panel's Controls takes it out of its old parent, so the
            // button moves rather than being copied, and lands at the end of the target panel.
            p.Controls.Add(btnDragButton);
            btnDragButton = null;
        }

        private void FPnl_DragEnter(object sender, DragEventArgs e)
        {
            // Takes any drag entering a panel as a move; the drag data itself is not read, since
            // FPnl_DragDrop uses btnDragButton.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Runs on Load as async void, so buttons appear only after the server answers; a failed
        /// request shows its message here, as the caller does not wait for it.
        /// </summary>
        private async void getFactTableInfo()
        {
            HttpResult result;
            try
            {
                result = await netFunctionService.GetFactTableInfo(GlobalHelper.TableInfo.TableViewInfo.Id);
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            if (result.Code != 20000)
            {
                MessageBox.Show(result.message);
                return;
            }
            // The payload is parsed again from its string form; the three arrays sit under
            // data.item.
            var jData = JsonConvert.DeserializeObject<JObject>(result.data.ToString());
            var item = JsonConvert.DeserializeObject<JObject>(jData["item"].ToString());
            var rows = JsonConvert.DeserializeObject<List<FactTableDimension>>(item["rows"].ToString());
            var pages = JsonConvert.DeserializeObject<List<FactTableDimension>>(item["pages"].ToString());
            var columns = JsonConvert.DeserializeObject<List<FactTableDimension>>(item["columns"].ToString());
            // Buttons appear in the order the server lists the dimensions, which is the order OK
            // sends back unless the user drags them.
            fillDimensions(rows, ETableDimensionType.ROW);
            fillDimensions(columns, ETableDimensionType.COLUMN);
            fillDimensions(pages, ETableDimensionType.PAGE);
        }

        private void fillDimensions(List<FactTableDimension> dimensions, ETableDimensionType tableDimensionType)
        {
            FlowLayoutPanel fPnl = null;
            switch (tableDimensionType)
            {
                case ETableDimensionType.COLUMN:
                    fPnl = fPnlColumns;
                    break;
                case ETableDimensionType.ROW:
                    fPnl = fPnlRows;
                    break;
                case ETableDimensionType.PAGE:
                    fPnl = fPnlPages;
                    break;
            }
            fPnl.AutoScroll = true;
            foreach (var dimension in dimensions)
            {
                // Each button copies btnOK's look; Size is set to 102×27 and then overridden by
                // Height and Width, so it ends 80×30.
                var btn = new CCWin.SkinControl.SkinButton();
                btn.BackColor = System.Drawing.SystemColors.MenuHighlight;
                btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                btn.BaseColor = System.Drawing.SystemColors.MenuHighlight;
                btn.ControlState = CCWin.SkinClass.ControlState.Normal;
                btn.DownBack = null;
                btn.DrawType = CCWin.SkinControl.DrawStyle.Img;
                btn.ForeColor = System.Drawing.Color.White;
                btn.InheritColor = false;
                btn.MouseBack = null;
                btn.NormlBack = null;
                btn.Size = new System.Drawing.Size(102, 27);
                btn.TabIndex = 13;
                btn.UseVisualStyleBackColor = false;
                btn.Height = 30;
                btn.Width = 80;
                btn.Margin = new Padding(9);
                btn.Text = dimension.DimensionName;
                btn.MouseDown += btn_MouseDown;
                btn.MouseUp += Btn_MouseUp;
                btn.MouseMove += Btn_MouseMove;
                // Tag is the only link from a button back to its dimension; Btn_MouseUp and
                // btnOK_Click read it back.
                btn.Tag = dimension;
                fPnl.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Press state shared by all dimension buttons: isMouseDown holds from press until release
        /// or the end of a drag, isDrag marks that the current press became a drag, and
        /// btnMouseLocation is the press point in the button's own coordinates.
        /// </summary>
        bool isMouseDown = false;
        bool isDrag = false;
        Point btnMouseLocation = new Point();
        private void Btn_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Drag starts once the pointer moves more than 10 pixels on either axis: pressed
                // at (5, 5), moving to (16, 5) gives 11 and starts it, while (15, 5) gives 10 and
                // does not.
                if(Math.Abs(e.X - btnMouseLocation.X) > 10 || Math.Abs(e.Y - btnMouseLocation.Y) > 10)
                {
                    Button btn = sender as Button;
                    isDrag = true;
                    // DoDragDrop blocks until the drop ends and may swallow the release, so the
                    // press ends here; a MouseUp that still comes sees isDrag set and skips the
                    // dialog, and the next press clears isDrag.
                    btn.DoDragDrop(btn, DragDropEffects.Move);
                    isMouseDown = false;
                }
            }
        }

        private void Btn_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            // A release that ends a drag only resets the flag and opens nothing.
            if(isDrag)
            {
                isDrag = false;
            } else
            {
                Button button = sender as Button;
                var dimension = button.Tag as FactTableDimension;

                // Modal, so the handler waits here; ShowDialog does not dispose the form on close,
                // so it is disposed below.
                var frm = new FrmSelectTableElements(dimension);
                frm.ShowDialog();
                frm.Dispose();

                Debug.WriteLine("mouseUp, md = " + isMouseDown.ToString());
            }
        }

        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            // Clears a drag flag left by an earlier press that got no MouseUp.
            isDrag = false;
            Debug.WriteLine("mouseDonwn, md = " + isMouseDown.ToString());
            // Recorded on every press, so a drop moves whichever button was pressed last.
            btnDragButton = (Button)sender;
            btnMouseLocation = e.Location;
        }

        /// <summary>
        /// Checks before sending: every panel must hold at least one button, tested in rows,
        /// columns, pages order, and the rows panel at most one. With two row buttons and one in
        /// each other panel, the loop fills all three lists and the later check still stops the
        /// save.
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            ModifyViewModel model = new ModifyViewModel();
            model.Table = GlobalHelper.TableInfo.TableViewInfo;
            // Names follow fPnlList's order for the empty-panel message.
            var dimensionNames = new[] { "行", "列", "页" };
            for (var i = 0; i < fPnlList.Count; i++)
            {
                if(fPnlList[i].Controls.Count == 0)
                {
                    MessageBox.Show(string.Format("{0}维度为空", dimensionNames[i]));
                    return;
                }
                var dimensions = new List<FactTableDimension>();
                for(var j = 0;j < fPnlList[i].Controls.Count;++j)
                {
                    // Controls order is the order the panel lays the buttons out in, so each list
                    // keeps the on-screen arrangement.
                    FactTableDimension ftd = fPnlList[i].Controls[j].Tag as FactTableDimension;
                    dimensions.Add(ftd);
                }
                // i selects the model list by the same fixed panel order.
                switch (i)
                {
                    case 0:
                        model.Rows = dimensions;
                        break;
                    case 1:
                        model.Columns = dimensions;
                        break;
                    case 2:
                        model.Pages = dimensions;
                        break;
                }
            }
            if(fPnlList[0].Controls.Count>1)
            {
                MessageBox.Show("行维度不能大于1个");
                return;
            }
            HttpResult result;
            try
            {
                // Only AlteTixException is caught here; a refusal by the server comes back as a
                // Code other than 20000.
                result = await netFunctionService.ModifyView(model);
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            if(result.Code != 20000)
            {
                MessageBox.Show(result.message);
                return;
            }
            MessageBox.Show("修改成功");
            // Sets DialogResult.OK for whoever showed this dialog, then closes it.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmViewEdit_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: pages box on top, columns in the middle, rows at the bottom, so the
        /// screen order is the reverse of fPnlList's order; each panel fills its box, and Load and
        /// the OK click are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fPnlPages = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fPnlColumns = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.fPnlRows = new System.Windows.Forms.FlowLayoutPanel();
            this.lblViewName = new System.Windows.Forms.Label();
            this.btnOK = new CCWin.SkinControl.SkinButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fPnlPages);
            this.groupBox1.Location = new System.Drawing.Point(12, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(671, 78);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "pages";
            // 
            // fPnlPages
            // 
            this.fPnlPages.AllowDrop = true;
            this.fPnlPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fPnlPages.Location = new System.Drawing.Point(3, 17);
            this.fPnlPages.Name = "fPnlPages";
            this.fPnlPages.Size = new System.Drawing.Size(665, 58);
            this.fPnlPages.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fPnlColumns);
            this.groupBox2.Location = new System.Drawing.Point(12, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(671, 78);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "columns";
            // 
            // fPnlColumns
            // 
            this.fPnlColumns.AllowDrop = true;
            this.fPnlColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fPnlColumns.Location = new System.Drawing.Point(3, 17);
            this.fPnlColumns.Name = "fPnlColumns";
            this.fPnlColumns.Size = new System.Drawing.Size(665, 58);
            this.fPnlColumns.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.fPnlRows);
            this.groupBox3.Location = new System.Drawing.Point(12, 238);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(671, 78);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "rows";
            // 
            // fPnlRows
            // 
            this.fPnlRows.AllowDrop = true;
            this.fPnlRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fPnlRows.Location = new System.Drawing.Point(3, 17);
            this.fPnlRows.Name = "fPnlRows";
            this.fPnlRows.Size = new System.Drawing.Size(665, 58);
            this.fPnlRows.TabIndex = 5;
            // 
            // lblViewName
            // 
            this.lblViewName.AutoSize = true;
            this.lblViewName.Font = new System.Drawing.Font("宋体", 12F);
            this.lblViewName.Location = new System.Drawing.Point(13, 22);
            this.lblViewName.Name = "lblViewName";
            this.lblViewName.Size = new System.Drawing.Size(55, 16);
            this.lblViewName.TabIndex = 4;
            this.lblViewName.Text = "label1";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.BaseColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = null;
            this.btnOK.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.InheritColor = false;
            this.btnOK.Location = new System.Drawing.Point(578, 327);
            this.btnOK.MouseBack = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = null;
            this.btnOK.Size = new System.Drawing.Size(102, 27);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmViewEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(695, 372);
            this.CloseBoxSize = new System.Drawing.Size(16, 16);
            this.CloseDownBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseMouseBack = global::TalneTor.Properties.Resources.close__5_1;
            this.CloseNormlBack = global::TalneTor.Properties.Resources.close__5_1;
            this.ControlBoxOffset = new System.Drawing.Point(10, 8);
            this.ControlBoxSpace = 8;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblViewName);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MiniDownBack = global::TalneTor.Properties.Resources.m;
            this.MiniMouseBack = global::TalneTor.Properties.Resources.m;
            this.MiniNormlBack = global::TalneTor.Properties.Resources.m;
            this.MiniSize = new System.Drawing.Size(16, 16);
            this.Name = "FrmViewEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "视图编辑";
            this.Load += new System.EventHandler(this.FrmViewEdit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
