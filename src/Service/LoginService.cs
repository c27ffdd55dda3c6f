/*
 * Logs a user in against a host and port, and keeps the resulting User with its tokens in
 * GlobalHelper.LoginUser. It also saves and restores the login form's fields through setup.ini.
 * The password is stored encrypted for the current Windows user, so only that account can read it
 * back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalneTor.Entity;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FlurlHttpException = Flurl.Http.FlurlHttpException;
using IniParser;
using IniParser.Model;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TalneTor.Service
{
    /// <summary>
    /// 用户登录服务类
    /// </summary>
    public class LoginService
    {
        /// <summary>
        /// Http服务对象
        /// </summary>
        private HttpService httpService = new HttpService();

        /// <summary>
        /// 用户登陆跳转方法
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public async Task<User> LoginAsync(String userName,String password,String host,int port)
        {
            //1.拼接用户登陆地址
            String url = String.Format("http://{0}:{1}/user/login",host,port);
            
            // GlobalHelper.LoginUser may still be null here, which is allowed because the address
            // contains user/login. Failures and non-20000 codes arrive as exceptions from
            // HttpActionAsync.
            HttpResult result = await httpService.HttpActionAsync(EMethod.POST, url, new { userName,password},GlobalHelper.LoginUser);

            if (result.Code != 20000)
            {
                return null;
            }
                
            User user = new User();
            user.UserName = userName;
            user.Password = password;
            user.Host = host;
            user.port = port;

            //对返回的json对象进行反序列化
            JObject oUser = JsonConvert.DeserializeObject<JObject>(result.data.ToString());
            // data must hold mainToken and refreshToken; if either is missing, ToString throws
            // before the global user is replaced, so the previous login stays in place.
            user.MainToken = oUser.GetValue("mainToken").ToString();
            user.RefreshToken = oUser.GetValue("refreshToken").ToString();

            GlobalHelper.LoginUser = user;
                
            return user;
        }

        /// <summary>
        /// 用户登陆信息写入文件
        /// </summary>
        public void WriteLoginUserInfoToIni(User user)
        {
            //创建INI操作对象
            FileIniDataParser parser = new FileIniDataParser();
            IniData iniData = new IniData();

            //写入用户信息
            iniData["login"]["user-name"] = user.UserName;
            //密码按当前Windows用户加密后保存
            iniData["login"]["password"] = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(user.Password), null, DataProtectionScope.CurrentUser));
            iniData["login"]["host"] = user.Host;
            iniData["login"]["port"] = user.port.ToString ();

            //INI文件写入
            parser.WriteFile("setup.ini", iniData);
        }
        
        /// <summary>
        /// 将配置文件的信息读取到用户登陆窗体
        /// </summary>
        public User ReadUserInfoFromIni()
        {
            if (File.Exists ("setup.ini"))
            {
                FileIniDataParser parser = new FileIniDataParser();
                IniData parsedData = parser.ReadFile("setup.ini");

                string tempStr = "";
                // Saved settings count as present only if login has a user-name key; otherwise
                // null is returned, as if the file were absent.
                if (parsedData.TryGetKey("login.user-name", out tempStr))
                {
                    User user = new User();
                    user.UserName = parsedData["login"]["user-name"];
                    try
                    {
                        // If the value cannot be decoded or decrypted, including one saved under
                        // another Windows account, the password is left empty while the other
                        // fields are still restored.
                        user.Password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(parsedData["login"]["password"]), null, DataProtectionScope.CurrentUser));
                    }
                    catch (Exception)
                    {
                        //无法解密（如旧版本保存的明文密码）时需重新输入密码
                        user.Password = "";
                    }
                    user.Host = parsedData["login"]["host"];
                    // A port that is not a whole number makes Convert.ToInt32 throw, and that is
                    // not caught here.
                    user.port = Convert.ToInt32(parsedData["login"]["port"]);
                    return user;
                }
            }
            return null;
        }
    }
}
