/*
 * Loads the fact tables from the server and binds them to a ComboBox, which shows each table's
 * Name and uses its Id as the selected value.
 */
using TalneTor.Entity;
using TalneTor.Service;
using TalneTor.Tools;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneTor.Forms
{
    public class FormHelper
    {
        private NetFunctionService netFunctionService = new NetFunctionService();

        /// <summary>
        /// 将所有的表放到cube选择框中
        /// </summary>
        public async Task FillCubesToCombobox(ComboBox cbx)
        {
            HttpResult result = await netFunctionService.GetAllFactTables();
            // The response data must hold a "list" property, whose entries become TableViewInfo
            // objects.
            var tables = HttpJsonTool.GetListFromHttpResult<TableViewInfo>(result, "list");
            cbx.DataSource = tables;
            cbx.DisplayMember = "Name";
            cbx.ValueMember = "Id";
        }
    }
}
