/*
 * Exposes worksheet functions to Excel through Excel-DNA and turns their arguments into report
 * formula strings. PF and EntryPF collect up to thirty dimension arguments, build the formula text
 * and send it synchronously to the server through handlePfFunction, which returns the single
 * resulting cell's value. BPF and BEntryPF only build and return that text. PF_Login keeps its own
 * static session user, which PF_Subset and handlePfFunction check before any request. Until a
 * PF_Login call succeeds, those two return the not-logged-in text instead of querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ExcelDna.Integration;
using TalneTor.Tools;
using TalneTor.Entity;
using TalneTor.Service;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace TalneTor
{
    public static class Functions
    {
        static LoginService loginService = new LoginService();
        static HttpService httpService = new HttpService();
        /// <summary>
        /// Private, set only by PF_Login and read by PF_Subset and handlePfFunction. It is separate
        /// from GlobalHelper.LoginUser, so the ribbon login form cannot change it.
        /// </summary>
        private static User loginUser;
        private static NetFunctionService netFunctionService = new NetFunctionService();
        /// <summary>
        /// Host and port come from the latest PF_Login call. They are stored before the login
        /// attempt, so they hold the new values even when that login fails.
        /// </summary>
        static string host;
        static int port;

        [ExcelFunction(Description = "表示该单元格是一个立方体或视图的名称")]
        public static string PF_Name(int type, string tableOrViewId, string tableOrViewName, string dimensionId, string dimensionName,
            string elementId, string elementValue)
        {
            // Chooses which passed-in name to show by cell type. 1 gives the table or view name, 2
            // to 4 give the dimension name, 5 gives the element value, and any other number gives
            // an empty string. For example, type 5 with elementValue "East" returns "East".
            switch (type)
            {
                case 1:
                    return tableOrViewName;
                case 2:
                    return dimensionName;
                case 3:
                    return dimensionName;
                case 4:
                    return dimensionName;
                case 5:
                    return elementValue;
                default:
                    return "";
            }
        }

        [ExcelFunction(Description = "AlteTix登录")]
        public static async void PF_Login(string userName, string password, string host, string portStr)
        {
            // Because the method is async void, Excel receives no value and the call returns at
            // the first await. loginUser changes only when the login task finishes.
            try
            {
                // A non-numeric portStr makes Convert.ToInt32 throw, and the catch leaves the
                // session logged out. This local port shadows the static field, which is why
                // Functions.port is assigned explicitly.
                int port = Convert.ToInt32(portStr);
                Functions.host = host;
                Functions.port = port;
                loginUser = await loginService.LoginAsync(userName, password, host, port);
            }
            catch (Exception)
            {
                // 登录失败时保持未登录，公式单元格显示“用户未登录”
                loginUser = null;
            }
        }


        [ExcelFunction(Description = "Subset公式")]
        public static string PF_Subset(int dimensionId, string orderName, string orderType, string valueFilter,
            int index)
        {
            // Checked before building the query, so without a login the cell shows the message and
            // the server is not called.
            if (loginUser == null)
                return "用户未登录";
            QueryElement queryParams = new QueryElement();
            queryParams.UserName = loginUser.UserName;
            queryParams.DimensionId = dimensionId;
            queryParams.OrderName = orderName;
            queryParams.OrderType = orderType;
            queryParams.Index = index;
            queryParams.ValueFilter = valueFilter;
            // Blocks worksheet calculation until the server replies. The "items" array of the
            // response is then read as a list of Element.
            HttpResult result = netFunctionService.QueryElementsSync(queryParams);
            List<Element> allData = HttpJsonTool.GetListFromHttpResult<Element>(result, "items");
            // Returns only the first element's value, and an empty result gives an empty string.
            if (allData.Count > 0)
            {
                return allData[0].ElementValue;
            }
            else {
                return "";
            }
           
        }

        #region 报表公式
        [ExcelFunction(Description = "PF公式")]
        public static string PF(string cubeName, object d1, object d2,
            object d3, object d4, object d5, object d6,
            object d7, object d8, object d9, object d10,
            object d11, object d12, object d13, object d14,
            object d15, object d16, object d17, object d18,
            object d19, object d20, object d21, object d22,
            object d23, object d24, object d25, object d26,
            object d27, object d28, object d29, object d30)
        {
            // Collects filters only up to the first missing argument, so the list always runs from
            // d1 without gaps.
            List<string> dimensionFilters = getParamsList(d1, d2, d3, d4, d5, d6, d7, d8, d9, d10, d11, d12, d13, d14,
                d15, d16, d17, d18, d19,
                d20, d21, d22, d23, d24, d25, d26, d27, d28, d29, d30);
            StringBuilder sb = new StringBuilder();
            // For cube Sales with d1 A and d2 B this builds =pf("Sales","A","B"). Each filter is
            // quoted and followed by a comma except the last. With no filters the text is
            // =pf("Sales",), keeping the comma after the cube name.
            sb.Append("=pf(\"").Append(cubeName).Append("\",");
            for (int i = 0; i < dimensionFilters.Count; i++)
            {
                var item = dimensionFilters[i];
                sb.Append("\"").Append(item).Append("\"");
                if (i < dimensionFilters.Count - 1)
                    sb.Append(",");
            }
            sb.Append(")");
            return handlePfFunction(sb.ToString(), "pf");
        }

        [ExcelFunction(Description = "EntryPF公式")]
        public static string EntryPF(string value, string cubeName, object d1, object d2,
            object d3, object d4, object d5, object d6,
            object d7, object d8, object d9, object d10,
            object d11, object d12, object d13, object d14,
            object d15, object d16, object d17, object d18,
            object d19, object d20, object d21, object d22,
            object d23, object d24, object d25, object d26,
            object d27, object d28, object d29, object d30)
        {
            List<string> dimensionFilters = getParamsList(d1, d2, d3, d4, d5, d6, d7, d8, d9, d10, d11, d12, d13, d14,
                d15, d16, d17, d18, d19,
                d20, d21, d22, d23, d24, d25, d26, d27, d28, d29, d30);
            StringBuilder sb = new StringBuilder();
            // Same layout as PF, with the value as the first quoted argument. Value 10, cube Sales
            // and d1 A give =entrypf("10","Sales","A").
            sb.Append("=entrypf(\"").Append(value).Append("\",\"");
            sb.Append(cubeName).Append("\",");

            for (int i = 0; i < dimensionFilters.Count; i++)
            {
                var item = dimensionFilters[i];
                sb.Append("\"").Append(item).Append("\"");
                if (i < dimensionFilters.Count - 1)
                    sb.Append(",");
            }
            sb.Append(")");

            return handlePfFunction(sb.ToString(), "entrypf");
        }

        /// <summary>
        /// 调用HTTP接口返回公式计算结果
        /// </summary>
        /// <param name="func">公式</param>
        /// <param name="funcType">函数类型</param>
        /// <returns></returns>
        private static string handlePfFunction(string func, string funcType)
        {
            // Wraps the formula in a one-element FixReportCell list, which is the request shape
            // PFFunctionAsync takes.
            FixReportCell fixReportCell = new FixReportCell();
            fixReportCell.PFFunction = func;
            List<FixReportCell> list = new List<FixReportCell>();
            list.Add(fixReportCell);
            // The login check comes after the list is built, but still before any request, so
            // nothing is sent when loginUser is null.
            if (loginUser == null)
                return "用户未登录";
            Task<HttpResult> task = null;
            try
            {
                task = netFunctionService.PFFunctionAsync(list, loginUser, funcType);
                // Wait blocks the calling thread until the request finishes. A failure arrives
                // wrapped in an AggregateException, and that exception's message becomes the cell
                // text.
                task.Wait();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            // The response data is turned back into a string and reparsed as a JObject, whose
            // "cells" array is read as FixReportCell objects.
            var responseObj = JsonConvert.DeserializeObject<JObject>(task.Result.data.ToString());
            var cells = responseObj.GetValue("cells");
            var cellList = cells.ToObject<List<FixReportCell>>();
            // One cell is expected for the one formula sent. Its Ps.value is used when present,
            // and otherwise its Value is converted to text. Any other cell count returns 异常.
            if (cellList.Count == 1)
            {
                var cell = cellList[0];
                if (cell.Ps != null && cell.Ps.value != null)
                    return cell.Ps.value;
                else
                    return Convert.ToString(cellList[0].Value);
            }
            else
            {
                return "异常";
            }
        }

        /// <summary>
        /// Returns the =bpf(...) text built the same way as in PF, without checking login or
        /// contacting the server.
        /// </summary>
        [ExcelFunction(Description = "BPF公式")]
        public static string BPF(string resultCell, string cubeName, object d1, object d2,
            object d3, object d4, object d5, object d6,
            object d7, object d8, object d9, object d10,
            object d11, object d12, object d13, object d14,
            object d15, object d16, object d17, object d18,
            object d19, object d20, object d21, object d22,
            object d23, object d24, object d25, object d26,
            object d27, object d28, object d29, object d30)
        {
            List<string> dimensionFilters = getParamsList(d1, d2, d3, d4, d5, d6, d7, d8, d9, d10, d11, d12, d13, d14,
                d15, d16, d17, d18, d19,
                d20, d21, d22, d23, d24, d25, d26, d27, d28, d29, d30);
            StringBuilder sb = new StringBuilder();
            sb.Append("=bpf(\"").Append(cubeName).Append("\",");
            for (int i = 0; i < dimensionFilters.Count; i++)
            {
                var item = dimensionFilters[i];
                sb.Append("\"").Append(item).Append("\"");
                if (i < dimensionFilters.Count - 1)
                    sb.Append(",");
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Builds text laid out like EntryPF's but starting with =bentrypf, and returns it as-is
        /// with no login check or server call.
        /// </summary>
        [ExcelFunction(Description = "BEntryPF公式")]
        public static string BEntryPF(string resultAddress, string value, string cubeName,
            object d1, object d2,
            object d3, object d4, object d5, object d6,
            object d7, object d8, object d9, object d10,
            object d11, object d12, object d13, object d14,
            object d15, object d16, object d17, object d18,
            object d19, object d20, object d21, object d22,
            object d23, object d24, object d25, object d26,
            object d27, object d28, object d29, object d30)
        {
            List<string> dimensionFilters = getParamsList(d1, d2, d3, d4, d5, d6, d7, d8, d9, d10, d11, d12, d13, d14,
                d15, d16, d17, d18, d19,
                d20, d21, d22, d23, d24, d25, d26, d27, d28, d29, d30);
           
            StringBuilder sb = new StringBuilder();
            sb.Append("=bentrypf(\"").Append(value).Append("\",\"");
            sb.Append(cubeName).Append("\",");

            for (int i = 0; i < dimensionFilters.Count; i++)
            {
                var item = dimensionFilters[i];
                sb.Append("\"").Append(item).Append("\"");
                if (i < dimensionFilters.Count - 1)
                    sb.Append(",");
            }
            sb.Append(")");
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// 把参数转化为List
        /// </summary>
        /// <param name="dimensions"></param>
        /// <returns></returns>
        private static List<string> getParamsList(params object[] dimensions)
        {
            List<string> dimensionFilterList = new List<string>();

            // Null or empty input gives an empty list.
            if (dimensions == null || dimensions.Length < 1)
            {
                return dimensionFilterList;
            }
            for (int i = 0; i < dimensions.Length; i++)
            {
                var item = dimensions[i];
                // Stops at the first null or ExcelMissing argument instead of skipping it, so d1
                // A, d2 omitted and d3 C give just [A]. Each kept argument is converted with
                // ToString.
                if (item != null && !(item is ExcelMissing))
                {
                    dimensionFilterList.Add(item.ToString());
                }
                else
                {
                    break;
                }
            }
            return dimensionFilterList;
        }


    }
}
