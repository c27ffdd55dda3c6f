/*
 * Defines the Excel ribbon tab for the add-in and routes each button click to one shared
 * ExcelHandler. The Load event first copies the current user's Office add-in registry entries into
 * a second set of AddinsWL keys, then captures the Excel application and builds the handler that
 * every click handler relies on. Login runs through a modal form. Opening a cube and selecting
 * pages first check the static login user and table state in GlobalHelper, then await the
 * handler's paste methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using TalneTor.Entity;
using TalneTor.Enums;
using TalneTor.Forms;
using TalneTor.Service;
using TalneTor.Tools;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Microsoft.Win32;
using Flurl.Http.Content;

namespace TalneTor
{
    public partial class AlteTixRibbon : RibbonBase
    {
        /// <summary>
        /// Captured in the Load handler and handed to ExcelHandler.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application exApp;

        NetFunctionService netFunctionService = new NetFunctionService();

        /// <summary>
        /// Null until AlteTixRibbon_Load runs. No click handler checks it for null, so they all
        /// rely on Load having fired first.
        /// </summary>
        private ExcelHandler excelHandler = null;

        private System.ComponentModel.IContainer components = null;

        internal RibbonTab tabMain;
        internal RibbonGroup grpLogin;
        internal RibbonGroup grpFunc;
        internal RibbonGroup grpViews;
        internal RibbonGroup grpSubset;
        internal RibbonButton btnLogin;
        internal RibbonButton btnRefresh;
        internal RibbonButton btnWrite;
        internal RibbonButton btnOpenCube;
        internal RibbonButton btnZoomIn;
        internal RibbonButton btnZoomOut;
        internal RibbonMenu mnuZoomin;
        internal RibbonButton btnZoomInOne;
        internal RibbonButton btnZoomInAll;
        internal RibbonMenu mnuZoomout;
        internal RibbonButton btnZoomoutOne;
        internal RibbonButton btnZoomoutAll;
        internal RibbonButton btnSelectPage;
        internal RibbonButton btnRefreshData;
        internal RibbonButton btnPivotTable;
        internal RibbonButton btnPasteSubset;
        internal RibbonButton btnPasteElement;

        public AlteTixRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then suspends layout on the tab and groups while it assigns
        /// labels, icons, sizes and Click handlers, and finally resumes and lays them out. It also
        /// attaches the Load handler, which is where excelHandler gets its value.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMain = this.Factory.CreateRibbonTab();
            this.grpLogin = this.Factory.CreateRibbonGroup();
            this.btnLogin = this.Factory.CreateRibbonButton();
            this.grpFunc = this.Factory.CreateRibbonGroup();
            this.btnRefresh = this.Factory.CreateRibbonButton();
            this.btnWrite = this.Factory.CreateRibbonButton();
            this.grpViews = this.Factory.CreateRibbonGroup();
            this.btnOpenCube = this.Factory.CreateRibbonButton();
            this.btnZoomIn = this.Factory.CreateRibbonButton();
            this.btnZoomOut = this.Factory.CreateRibbonButton();
            this.mnuZoomin = this.Factory.CreateRibbonMenu();
            this.btnZoomInOne = this.Factory.CreateRibbonButton();
            this.btnZoomInAll = this.Factory.CreateRibbonButton();
            this.mnuZoomout = this.Factory.CreateRibbonMenu();
            this.btnZoomoutOne = this.Factory.CreateRibbonButton();
            this.btnZoomoutAll = this.Factory.CreateRibbonButton();
            this.btnSelectPage = this.Factory.CreateRibbonButton();
            this.btnRefreshData = this.Factory.CreateRibbonButton();
            this.btnPivotTable = this.Factory.CreateRibbonButton();
            this.grpSubset = this.Factory.CreateRibbonGroup();
            this.btnPasteSubset = this.Factory.CreateRibbonButton();
            this.btnPasteElement = this.Factory.CreateRibbonButton();
            this.tabMain.SuspendLayout();
            this.grpLogin.SuspendLayout();
            this.grpFunc.SuspendLayout();
            this.grpViews.SuspendLayout();
            this.grpSubset.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Groups.Add(this.grpLogin);
            this.tabMain.Groups.Add(this.grpFunc);
            this.tabMain.Groups.Add(this.grpViews);
            this.tabMain.Groups.Add(this.grpSubset);
            this.tabMain.Label = "AlteTix";
            this.tabMain.Name = "tabMain";
            // 
            // grpLogin
            // 
            this.grpLogin.Items.Add(this.btnLogin);
            this.grpLogin.Label = "登录";
            this.grpLogin.Name = "grpLogin";
            // 
            // btnLogin
            // 
            this.btnLogin.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnLogin.Image = global::TalneTor.Properties.Resources._1;
            this.btnLogin.Label = "系统登录";
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.ShowImage = true;
            this.btnLogin.Click += new RibbonControlEventHandler(this.btnLogin_Click);
            // 
            // grpFunc
            // 
            this.grpFunc.Items.Add(this.btnRefresh);
            this.grpFunc.Items.Add(this.btnWrite);
            this.grpFunc.Label = "功能";
            this.grpFunc.Name = "grpFunc";
            // 
            // btnRefresh
            // 
            this.btnRefresh.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnRefresh.Image = global::TalneTor.Properties.Resources._2;
            this.btnRefresh.Label = "刷新数据";
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ShowImage = true;
            this.btnRefresh.Click += new RibbonControlEventHandler(this.btnRefresh_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnWrite.Image = global::TalneTor.Properties.Resources._3;
            this.btnWrite.Label = "写入数据";
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.ShowImage = true;
            this.btnWrite.Click += new RibbonControlEventHandler(this.btnWrite_Click);
            // 
            // grpViews
            // 
            this.grpViews.Items.Add(this.btnOpenCube);
            this.grpViews.Items.Add(this.btnZoomIn);
            this.grpViews.Items.Add(this.btnZoomOut);
            this.grpViews.Items.Add(this.mnuZoomin);
            this.grpViews.Items.Add(this.mnuZoomout);
            this.grpViews.Items.Add(this.btnSelectPage);
            this.grpViews.Items.Add(this.btnRefreshData);
            this.grpViews.Items.Add(this.btnPivotTable);
            this.grpViews.Label = "即席查询";
            this.grpViews.Name = "grpViews";
            // 
            // btnOpenCube
            // 
            this.btnOpenCube.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnOpenCube.Image = global::TalneTor.Properties.Resources._4;
            this.btnOpenCube.Label = "打开报表";
            this.btnOpenCube.Name = "btnOpenCube";
            this.btnOpenCube.ShowImage = true;
            this.btnOpenCube.Click += new RibbonControlEventHandler(this.btnOpenCube_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Label = "";
            this.btnZoomIn.Name = "btnZoomIn";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Label = "";
            this.btnZoomOut.Name = "btnZoomOut";
            // 
            // mnuZoomin
            // 
            this.mnuZoomin.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.mnuZoomin.Image = global::TalneTor.Properties.Resources._5;
            this.mnuZoomin.Items.Add(this.btnZoomInOne);
            this.mnuZoomin.Items.Add(this.btnZoomInAll);
            this.mnuZoomin.Label = "展开";
            this.mnuZoomin.Name = "mnuZoomin";
            this.mnuZoomin.ShowImage = true;
            // 
            // btnZoomInOne
            // 
            this.btnZoomInOne.Image = global::TalneTor.Properties.Resources.zoomone;
            this.btnZoomInOne.Label = "一级";
            this.btnZoomInOne.Name = "btnZoomInOne";
            this.btnZoomInOne.ShowImage = true;
            this.btnZoomInOne.Click += new RibbonControlEventHandler(this.btnZoomInOne_Click);
            // 
            // btnZoomInAll
            // 
            this.btnZoomInAll.Image = global::TalneTor.Properties.Resources.zoomall;
            this.btnZoomInAll.Label = "所有";
            this.btnZoomInAll.Name = "btnZoomInAll";
            this.btnZoomInAll.ShowImage = true;
            this.btnZoomInAll.Click += new RibbonControlEventHandler(this.btnZoomInAll_Click);
            // 
            // mnuZoomout
            // 
            this.mnuZoomout.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.mnuZoomout.Image = global::TalneTor.Properties.Resources._6;
            this.mnuZoomout.Items.Add(this.btnZoomoutOne);
            this.mnuZoomout.Items.Add(this.btnZoomoutAll);
            this.mnuZoomout.Label = "收缩";
            this.mnuZoomout.Name = "mnuZoomout";
            this.mnuZoomout.ShowImage = true;
            // 
            // btnZoomoutOne
            // 
            this.btnZoomoutOne.Image = global::TalneTor.Properties.Resources.zoomone;
            this.btnZoomoutOne.Label = "一层";
            this.btnZoomoutOne.Name = "btnZoomoutOne";
            this.btnZoomoutOne.ShowImage = true;
            this.btnZoomoutOne.Click += new RibbonControlEventHandler(this.btnZoomoutOne_Click);
            // 
            // btnZoomoutAll
            // 
            this.btnZoomoutAll.Image = global::TalneTor.Properties.Resources.zoomall;
            this.btnZoomoutAll.Label = "所有";
            this.btnZoomoutAll.Name = "btnZoomoutAll";
            this.btnZoomoutAll.ShowImage = true;
            this.btnZoomoutAll.Click += new RibbonControlEventHandler(this.btnZoomoutAll_Click);
            // 
            // btnSelectPage
            // 
            this.btnSelectPage.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSelectPage.Image = global::TalneTor.Properties.Resources._7;
            this.btnSelectPage.Label = "选择页面";
            this.btnSelectPage.Name = "btnSelectPage";
            this.btnSelectPage.ShowImage = true;
            this.btnSelectPage.Click += new RibbonControlEventHandler(this.btnSelectPage_Click);
            // 
            // btnRefreshData
            // 
            this.btnRefreshData.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnRefreshData.Image = global::TalneTor.Properties.Resources._8;
            this.btnRefreshData.Label = "刷新数据";
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.ShowImage = true;
            this.btnRefreshData.Click += new RibbonControlEventHandler(this.btnRefreshData_Click);
            // 
            // btnPivotTable
            // 
            this.btnPivotTable.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnPivotTable.Image = global::TalneTor.Properties.Resources._9;
            this.btnPivotTable.Label = "编辑视图";
            this.btnPivotTable.Name = "btnPivotTable";
            this.btnPivotTable.ShowImage = true;
            this.btnPivotTable.Click += new RibbonControlEventHandler(this.btnPivotTable_Click);
            // 
            // grpSubset
            // 
            this.grpSubset.Items.Add(this.btnPasteSubset);
            this.grpSubset.Items.Add(this.btnPasteElement);
            this.grpSubset.Label = "子集";
            this.grpSubset.Name = "grpSubset";
            // 
            // btnPasteSubset
            // 
            this.btnPasteSubset.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnPasteSubset.Image = global::TalneTor.Properties.Resources._2;
            this.btnPasteSubset.Label = "粘贴子集";
            this.btnPasteSubset.Name = "btnPasteSubset";
            this.btnPasteSubset.ShowImage = true;
            this.btnPasteSubset.Click += new RibbonControlEventHandler(this.btnPasteSubset_Click);
            // 
            // btnPasteElement
            // 
            this.btnPasteElement.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnPasteElement.Image = global::TalneTor.Properties.Resources._3;
            this.btnPasteElement.Label = "粘贴元素";
            this.btnPasteElement.Name = "btnPasteElement";
            this.btnPasteElement.ShowImage = true;
            this.btnPasteElement.Click += new RibbonControlEventHandler(this.btnPasteElement_Click);
            // 
            // AlteTixRibbon
            // 
            this.Name = "AlteTixRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tabMain);
            this.Load += new RibbonUIEventHandler(this.AlteTixRibbon_Load);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            this.grpLogin.ResumeLayout(false);
            this.grpLogin.PerformLayout();
            this.grpFunc.ResumeLayout(false);
            this.grpFunc.PerformLayout();
            this.grpViews.ResumeLayout(false);
            this.grpViews.PerformLayout();
            this.grpSubset.ResumeLayout(false);
            this.grpSubset.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 把菜单也注册到WPS
        /// </summary>
        private static void AddRegisterToWPS()
        {
            try
            {
                // Works only under HKEY_CURRENT_USER, so only the current Windows user's
                // registration changes.
                RegistryKey rootKey = Registry.CurrentUser;
                // Pairs the add-in key of each Office application (Excel, PowerPoint, Word) with
                // the AddinsWL key that receives its add-in names.
                Dictionary<string, string> officeKeys = new Dictionary<string, string>()
                {
                    { @"Software\Microsoft\Office\Excel\Addins", @"Software\Kingsoft\Office\ET\AddinsWL" },
                    { @"Software\Microsoft\Office\PowerPoint\Addins", @"Software\Kingsoft\Office\WPP\AddinsWL" },
                    { @"Software\Microsoft\Office\Word\Addins", @"Software\Kingsoft\Office\WPS\AddinsWL" }
                };

                foreach (KeyValuePair<string, string> keyPair in officeKeys)
                {
                    // OpenSubKey returns null when that application has no add-in key.
                    // GetSubKeyNames then throws, the empty catch absorbs it, and any pairs not
                    // yet processed are skipped.
                    RegistryKey msOfficeKey = rootKey.OpenSubKey(keyPair.Key, true);
                    // CreateSubKey opens the key if it already exists, so repeated loads reuse it
                    // instead of failing.
                    RegistryKey wpsOfficeKey = rootKey.CreateSubKey(keyPair.Value);
                    string[] subMsKeyNames = msOfficeKey.GetSubKeyNames();
                    foreach (string subMsKeyName in subMsKeyNames)
                    {
                        // Writes one string value per registered add-in, with the subkey name as
                        // both the value name and the data. For example, a subkey MyAddIn gives
                        // the value MyAddIn = "MyAddIn". Rerunning overwrites the same values
                        // rather than adding duplicates.
                        wpsOfficeKey.SetValue(subMsKeyName, subMsKeyName, RegistryValueKind.String);
                    }
                    msOfficeKey.Close();
                    wpsOfficeKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs when the ribbon loads. excelHandler has to be assigned here, because no button
        /// handler creates it.
        /// </summary>
        private void AlteTixRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            AddRegisterToWPS();
            exApp = Globals.ThisAddIn.Application;
            excelHandler = new ExcelHandler(exApp);
        }

        private void btnRefresh_Click(object sender, RibbonControlEventArgs e)
        {
            // Passes "bpf", while btnWrite passes "bentrypf". These are the same prefixes that
            // Functions.BPF and Functions.BEntryPF write into their formula text.
            excelHandler.HandleFunctions("bpf");
        }

     
        private void btnLogin_Click(object sender, RibbonControlEventArgs e)
        {
            FrmLogin frmLogin = new FrmLogin();
            // Only an OK result shows the success message, and a cancelled dialog does nothing
            // more. This handler stores no user itself, while btnOpenCube checks
            // GlobalHelper.LoginUser.
            if (frmLogin.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("登录成功");
            }
        }

        private void btnWrite_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.HandleFunctions("bentrypf");
        }

        /// <summary>
        /// An async void handler that catches only AlteTixException. Any other exception from the
        /// paste is not caught here.
        /// </summary>
        private async void btnOpenCube_Click(object sender, RibbonControlEventArgs e)
        {
            if (GlobalHelper.LoginUser == null)
            {
                MessageBox.Show("还没有登录，请先登录");
                return;
            }
            FrmSelectCube frmSelectCube = new FrmSelectCube();
            if (frmSelectCube.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Passes an empty FactTableDimension list and true for both flags.
                    // btnSelectPage instead passes the pages chosen in its form and false for the
                    // last flag.
                    await excelHandler.PasteTableOrView(frmSelectCube.SelectedTableViewInfo, new List<FactTableDimension>(), true, true);
                }
                catch (AlteTixException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnZoomInOne_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.Zoom(EZoomType.ZoomIn, EZoomLevel.One);
        }

        private void btnZoomInAll_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.Zoom(EZoomType.ZoomIn, EZoomLevel.All);
        }

        private void btnZoomoutOne_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.Zoom(EZoomType.ZoomOut, EZoomLevel.One);
        }

        private void btnZoomoutAll_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.Zoom(EZoomType.ZoomOut, EZoomLevel.All);
        }

        private async void btnSelectPage_Click(object sender, RibbonControlEventArgs e)
        {
            // Requires GlobalHelper.TableInfo to be set. Otherwise the user is asked to refresh
            // first and the handler is not called.
            if (GlobalHelper.TableInfo == null)
            {
                MessageBox.Show("请先刷新数据");
                return;
            }
            try
            {
                //获取数据
                await excelHandler.GetPasteTableOrView();

                // The page form opens only after GetPasteTableOrView has completed. An
                // AlteTixException from that call skips the form and is shown as a message.
                FrmPagesSelect frmPagesSelect = new FrmPagesSelect();
                if (frmPagesSelect.ShowDialog() == DialogResult.OK)
                {
                    // Re-pastes the table or view already held in GlobalHelper.TableInfo, using
                    // the pages selected in the form.
                    await excelHandler.PasteTableOrView(GlobalHelper.TableInfo.TableViewInfo, frmPagesSelect.Pages, true, false);
                }
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private async void btnRefreshData_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Awaited so that an AlteTixException thrown by RefreshDatas is caught and shown
                // here.
                await excelHandler.RefreshDatas();
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnPivotTable_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.PivotTable();
        }

        private void btnPasteSubset_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.PasteSubset();
        }

        private void btnPasteElement_Click(object sender, RibbonControlEventArgs e)
        {
            excelHandler.PasteElements(null);
        }
    }
}
