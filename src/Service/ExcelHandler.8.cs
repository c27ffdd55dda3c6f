using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;

namespace TalneTor.Service
{
    /// <summary>
    /// EXCEL操作实现类
    /// </summary>
    public partial class ExcelHandler
    {
        
    }
}
