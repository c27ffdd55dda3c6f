/*
 * Startup is wired by InternalStartup, which FinishInitialization calls before OnStartup raises
 * it. At startup the Excel application is published to GlobalHelper and sheet double-clicks are
 * hooked.
 */
using Microsoft.Office.Interop.Excel;
using TalneTor.Service;

namespace TalneTor
{
    public partial class ThisAddIn
    {
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // This is set before the handler is attached, so code reached from a double-click
            // finds it in place.
            GlobalHelper.ExcelApp = Application;
            Application.SheetBeforeDoubleClick += Application_SheetBeforeDoubleClick;
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 双击粘贴元素生成的单元格时，打开粘贴元素窗口并选中该元素
        /// </summary>
        private void Application_SheetBeforeDoubleClick(object Sh, Range Target, ref bool Cancel)
        {
            string formula = Target.Formula;
            // The prefix test is case-sensitive and exact, so "=pf_name(5," or "=PF_Name( 5," is
            // not matched, and the double-click then works as usual.
            if (!string.IsNullOrEmpty(formula) && formula.StartsWith("=PF_Name(5,"))
            {
                // Setting Cancel stops Excel from going on to edit the cell in place after the
                // handler returns.
                Cancel = true;
                new ExcelHandler(Application).PasteElements(formula);
            }
        }

        #region VSTO 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
