/*
 * Sends a GET or POST to an application server and reads the body as an HttpResult, in a blocking
 * form and an awaitable form that follow the same steps. Every address except one containing
 * user/login carries the logged-in user's tokens as headers. Transport failures and any reply
 * whose Code is not 20000 become AlteTixException, so callers only ever get successful results
 * back.
 */
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalneTor.Entity;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TalneTor.Service
{
    /// <summary>
    /// 应用Http服务类
    /// </summary>
    public class HttpService
    {
        /// <summary>
        /// 放送应用Http请求
        /// </summary>
        /// <param name="serverUrl">应用Url地址</param>
        /// <param name="parms">请求参数</param>
        /// <returns></returns>
        public HttpResult HttpActionSync(EMethod method, string serverUrl, Object parms, User loginUser)
        {
            HttpResult result = null ;
            Url url = new Url(serverUrl);
            IFlurlRequest request = null;
            //用户登陆不需认证
            if (!(serverUrl.Contains("user/login")))
            {
                // Any address without user/login needs a logged-in user; without one, no request
                // is built and UserNotLoginException is raised.
                if (loginUser == null)
                {
                    throw new UserNotLoginException();
                }         
                request = url.WithHeader("M-TOKEN", loginUser.MainToken).WithHeader("R-TOKEN", loginUser.RefreshToken);
            }
            else
            {
                request = new FlurlRequest(url);
            }
            try
            {
                if (method == EMethod.POST)
                {
                    // The async call runs on the thread pool and is then waited on, so a caller on
                    // the Windows Forms UI thread does not block on a continuation that needs that
                    // same thread. Any method other than POST is sent as GET with no body, so
                    // parms is ignored there.
                    result = Task.Run(() => request.PostJsonAsync(parms).ReceiveJson<HttpResult>()).GetAwaiter().GetResult();
                }
                else
                {
                    result = Task.Run(() => request.GetJsonAsync<HttpResult>()).GetAwaiter().GetResult();
                }
            }catch(FlurlHttpException)
            {
                // Flurl transport and HTTP status errors all become one generic message, without
                // the inner exception.
                throw new AlteTixException("服务器地址错误或网络错误");
            }
                        
            if (result.Code != 20000)
            {
                throw new AlteTixException(result.message);
            }
            return result;
        }

        /// <summary>
        /// 放送应用Http请求
        /// </summary>
        /// <param name="serverUrl">应用Url地址</param>
        /// <param name="parms">请求参数</param>
        /// <returns></returns>
        public async Task<HttpResult> HttpActionAsync(EMethod method, string serverUrl, Object parms, User loginUser)
        {
            Url url = new Url(serverUrl);
            IFlurlRequest request = null;
            //用户登陆不需认证
            if (!(serverUrl.Contains("user/login")))
            {
                if (loginUser == null)
                {
                    throw new UserNotLoginException();
                }
                request = url.WithHeader("M-TOKEN", loginUser.MainToken).WithHeader("R-TOKEN", loginUser.RefreshToken);
            }
            else
            {
                request = new FlurlRequest(url);
            }
            HttpResult result;
            try
            {
                if (method == EMethod.POST)
                {
                    // Awaited directly, so this version does not tie up a thread while the request
                    // is in flight.
                    result = await request.PostJsonAsync(parms).ReceiveJson<HttpResult>();
                }
                else
                {
                    result = await request.GetJsonAsync<HttpResult>();
                }
            }catch(FlurlHttpException)
            {
                throw new AlteTixException("服务器地址错误或网络错误");
            }

            if (result.Code != 20000)
            {
                throw new AlteTixException(result.message);
            }
            return result;
        }
    }
}
