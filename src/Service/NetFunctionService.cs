using TalneTor.Entity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TalneTor.Service
{
    public class NetFunctionService
    {
        /// <summary>
        /// The single HttpService instance that every request in this class goes through.
        /// </summary>
        private HttpService httpService = new HttpService();

        /// <summary>
        /// Only the exact, case-sensitive value "pf" selects getPFFunctions. Any other value
        /// selects writePFFunctionsValue, and a null func throws on the Equals call.
        /// </summary>
        public async Task<HttpResult> PFFunctionAsync(List<FixReportCell> cellList, User loginUser, string func)
        {
            string handler;
            if (func.Equals("pf"))
            {
                handler = "getPFFunctions";
            }
            else
            {
                handler = "writePFFunctionsValue";
            }
            string url = string.Format("http://{0}:{1}/fix-report/{2}", loginUser.Host, loginUser.port, handler);
            HttpResult result = await httpService.HttpActionAsync(EMethod.POST, url, cellList, loginUser);
            return result;
        }

        /// <summary>
        /// 获取所有的维度
        /// </summary>
        public async Task<HttpResult> GetAllDimensions()
        {
            string url = string.Format("http://{0}:{1}/dimension/list", GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            HttpResult result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// 获取所有的表或视图组
        /// </summary>
        public async Task<HttpResult> GetAllFactTableGroups()
        {
            // The ParentId query parameter is sent with an empty value.
            string url = string.Format("{0}{1}:{2}/factTableGroup/getAll?ParentId="
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            var result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        public async Task<HttpResult> GetPropertiesByDimensionId(int id)
        {
            // The dimension id goes into the query string. For example, id 5 ends in
            // dimension-attr/list?dimensionId=5.
            string url = string.Format("{0}{1}:{2}/dimension-attr/list?dimensionId={3}"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port, id);
            var result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        public async Task<HttpResult> GetTableOrViewDatas(int id, List<FactTableDimension> pages)
        {
            string url = string.Format("{0}{1}:{2}/factTable/getDatas"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            // Both values travel in one anonymous object as the POST body rather than in the query
            // string.
            var result = await httpService.HttpActionAsync(EMethod.POST, url, new { id = id, pages = pages }, GlobalHelper.LoginUser);
            return result;
        }

        public async Task<HttpResult> GetFactTableInfo(int id)
        {
            string url = string.Format("{0}{1}:{2}/factTable/getFactTableInfo?id={3}"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port, id);
            var result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// 根据维度id获取表或视图
        /// </summary>
        public async Task<HttpResult> GetTableElementsByDimensionId(int dimensionId)
        {
            // The endpoint expects the id under the short parameter name dId, not dimensionId.
            string url = string.Format("{0}{1}:{2}/factTable/getElements?dId={3}"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port, dimensionId);
            var result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// 修改视图
        /// </summary>
        public async Task<HttpResult> ModifyView(ModifyViewModel model)
        {
            string url = string.Format("{0}{1}:{2}/factTable/modify"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            var result = await httpService.HttpActionAsync(EMethod.POST, url, model, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// 获取所有的表
        /// </summary>
        public async Task<HttpResult> GetAllFactTables()
        {
            // The fixed type=t parameter is part of every request this method makes; callers
            // cannot change it.
            string url = string.Format("{0}{1}:{2}/factTable/getSimpleList?type=t"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            var result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// 通过表的Id获取所有的维度
        /// </summary>
        public async Task<HttpResult> GetAllDimensionsByTableId(int tableId)
        {
            string url = string.Format("{0}{1}:{2}/dimension/getDimensionByTableId?tableId={3}"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port, tableId);
            var result = await httpService.HttpActionAsync(EMethod.GET, url, null, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// This shares its endpoint and body with QueryElementsSync; only the HttpService call
        /// differs.
        /// </summary>
        public async Task<HttpResult> QueryElementsAsync(QueryElement queryElement)
        {
            string url = string.Format("{0}{1}:{2}/element/queryElements"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            HttpResult result = await httpService.HttpActionAsync(EMethod.POST, url, queryElement, GlobalHelper.LoginUser);
            return result;
        }

        /// <summary>
        /// It returns the HttpResult directly instead of a Task, for callers that cannot await. It
        /// calls HttpActionSync rather than HttpActionAsync.
        /// </summary>
        public HttpResult QueryElementsSync(QueryElement queryElement)
        {
            string url = string.Format("{0}{1}:{2}/element/queryElements"
                , Constants.URL_HTTP_PREFIX, GlobalHelper.LoginUser.Host, GlobalHelper.LoginUser.port);
            HttpResult result = httpService.HttpActionSync(EMethod.POST, url, queryElement, GlobalHelper.LoginUser);
            return result;
        }

    }
}
