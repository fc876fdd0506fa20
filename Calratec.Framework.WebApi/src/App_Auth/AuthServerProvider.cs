/*
 * Checks logins for the OAuth token endpoint and turns a matched user or account into a bearer
 * ticket. Both grant handlers read openType, platform, openid, ip, browser and userAgent from the
 * request query string. They look the caller up through the static UsersService or AccountService
 * and stop with SetError on any miss. On success they build a similar set of claims, validate the
 * ticket, then write a LoginLog row whose location comes from GetAddress. Client authentication is
 * accepted without checks, while redirect URIs must equal the site root.
 */
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;
using Calratec.Framework.Application.Services;
using System;
using System.Collections.Specialized;
using System.Net.NetworkInformation;
using Calratec.Framework.Domain.Entities.Model;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using Calratec.Framework.Infrastructure.Helper;
using RestSharp;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace Calratec.Framework.WebApi.App_Auth
{
    public class AuthServerProvider : OAuthAuthorizationServerProvider
    {
        /// <summary>
        /// Shared by every request through this provider, since they are static and created once
        /// with the type.
        /// </summary>
        private static readonly AccountService AccountService = new AccountService();
        private static readonly UsersService UsersService = new UsersService();
        private static readonly LoginLogService LoginLogService = new LoginLogService();
        public override Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {

            string username = context.UserName;
            string password = context.Password;
            Log4NetHelper.WriteError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, username);
            // A missing query string becomes an empty collection, so each lookup below yields null
            // rather than throwing.
            NameValueCollection parsedQueryString = HttpUtility.ParseQueryString(context.Request.QueryString.Value ?? "");

            // Both start as objects rather than null, so the claim code after the try can test
            // account.Id to tell which branch matched: an account with no Id means a Users path
            // ran.
            var account = new Account();
            var user = new Users();
            try
            {

                // PC password login matches the username against tel and the password column
                // together in Users.
                if (parsedQueryString["openType"] == "pc" && parsedQueryString["platform"] == "pc密码登录")
                {
                    user = UsersService.Singles(" and tel=@username and password=@password", new
                    {
                        username          = username,   
                        password = password
                    });
                    if (user == null)
                    {
                        context.SetError("账号密码不匹配");
                        return Task.FromResult<object>(null);

                    };
                }
                else if (parsedQueryString["openType"] == "pc" && parsedQueryString["platform"] == "pc验证码登录")
                {
                    // PC code login: the password field carries a code that must equal the value
                    // stored in local Redis database 0 under the phone number, and any mismatch
                    // stops here before Users is queried.
                    using (var redisClient = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
                    {

                        redisClient.Select(0);
                        var vCode = redisClient.Get(username);
                        if (vCode != password)
                        {
                            context.SetError("验证码不确认");
                            return Task.FromResult<object>(null);
                        }
                    }
                    // Only tel is matched here; the code check above stands in for the password.
                    user = UsersService.Singles(" and tel=@username", new
                    {
                        username = username,
                        password = password
                    });
                    if (user == null)
                    {
                        context.SetError("手机号不确认");
                        return Task.FromResult<object>(null);

                    };

                }
                else if (parsedQueryString["openType"] == "mp")
                {

                    // The mp login checks the Account table instead, and also refuses accounts
                    // whose IsShow flag is false.
                    account = AccountService.Singles(" and tel=@username and  password=@password", new
                    {
                        username = username,
                        password = password
                    });
                    if (account == null)
                    {
                        context.SetError("账号密码不匹配");
                        return Task.FromResult<object>(null);

                    };
                    if (account.IsShow == false)
                    {
                        context.SetError("账号已经失效");
                        return Task.FromResult<object>(null);

                    }

                }
                else
                {
                    // Any other openType and platform pair is refused.
                    context.SetError("授权登录错误");
                    return Task.FromResult<object>(null);
                }

            }
            catch (Exception ex)
            {
                // Errors from any lookup are logged and their message is returned to the client as
                // the OAuth error.
                Log4NetHelper.WriteError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);

                context.SetError(ex.Message);
                return Task.FromResult<object>(null);

            }



            // Claims carry the Account Id when an account matched, else the Users Id; RoleId is
            // empty for Users logins, and ip, browser and userAgent are copied straight from the
            // query string.
            var identity = new ClaimsIdentity("Bearer");

            identity.AddClaim(new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier", string.IsNullOrEmpty(account.Id) ? user.Id : account.Id));
            identity.AddClaim(new Claim("RoleId", string.IsNullOrEmpty(account.Id) ? "" : account.RoleId.ToString()));
            identity.AddClaim(new Claim("IpAddress", parsedQueryString["ip"]));
            identity.AddClaim(new Claim("Openid", user.Openid??""));
            identity.AddClaim(new Claim("Browser", parsedQueryString["browser"]));
            identity.AddClaim(new Claim("UserAgent", parsedQueryString["userAgent"]));
            
            var ticket = new AuthenticationTicket(identity, new AuthenticationProperties());

            // Logging runs after Validated and outside the try, so its errors are not turned into
            // SetError messages.
            context.Validated(ticket);
            LoginLog loginLog = new LoginLog();
            loginLog.CreateId = string.IsNullOrEmpty(account.Id) ? user.Id : account.Id;
            loginLog.LoginIp = parsedQueryString["ip"];
            loginLog.LoginType = parsedQueryString["openType"];
            loginLog.Browser = parsedQueryString["browser"];
            loginLog.OsInfo = parsedQueryString["userAgent"];
            loginLog.Platform = parsedQueryString["platform"];
            loginLog.IpAddress = (parsedQueryString["ip"] == "127.0.0.1" || parsedQueryString["ip"].Contains("192.168")) ? "" : GetAddress(parsedQueryString["ip"]);
            // Local server time, not UTC.
            loginLog.CreateTime = DateTime.Now;
            LoginLogService.Insert(loginLog);

            return Task.FromResult<object>(null);
        }
        /// <summary>
        /// mini小程序  pc扫码登录
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task GrantClientCredentials(OAuthGrantClientCredentialsContext context)
        {
            // Same query-string contract as the password grant, but the identity is found by
            // openid alone, with no password.
            NameValueCollection parsedQueryString = HttpUtility.ParseQueryString(context.Request.QueryString.Value ?? "");
            var account = new Account();
            var user = new Users();
            try
            {
                if (parsedQueryString["openType"] == "mp")
                {
                    // For mp, the openid is first resolved to a phone number in users via mpid,
                    // then the account with that Tel is loaded; IsShow false is refused as in the
                    // password grant.
                    account = AccountService.Singles(" and Tel=(select top 1 tel from users where mpid=@openid)", new
                    {
                        openid = parsedQueryString["openid"]
                    });
                    if (account == null)
                    {
                        context.SetError("扫码登录失败");
                        return Task.FromResult<object>(null);

                    };
                    if (account.IsShow == false)
                    {
                        context.SetError("账号已经失效");
                        return Task.FromResult<object>(null);

                    }
                }
                else if (parsedQueryString["openType"] == "pc" || parsedQueryString["openType"] == "mini")
                {

                    // pc and mini match the openid against either the openid or the mpid column of
                    // Users.
                    user = UsersService.Singles(" and (openid=@openid or mpid=@openid)", new
                    {
                        openid = parsedQueryString["openid"]
                    });
                    if (user == null)
                    {
                        context.SetError("授权登录失败");
                        return Task.FromResult<object>(null);

                    };
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex.Message);

                context.SetError(ex.Message);
                return Task.FromResult<int>(0);
            }
            
            var identity = new ClaimsIdentity("Bearer");
            // Claims match the password grant except that UserAgent is not added.
            identity.AddClaim(new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier", string.IsNullOrEmpty(account.Id) ? user.Id : account.Id));
            identity.AddClaim(new Claim("RoleId", string.IsNullOrEmpty(account.Id) ? "" : account.RoleId.ToString()));
            identity.AddClaim(new Claim("IpAddress", parsedQueryString["ip"]));
            identity.AddClaim(new Claim("Openid", user?.Openid??""));
            identity.AddClaim(new Claim("Browser", parsedQueryString["browser"]));
            var ticket = new AuthenticationTicket(identity, new AuthenticationProperties());
            context.Validated(ticket);
            LoginLog loginLog = new LoginLog();
            loginLog.CreateId = string.IsNullOrEmpty(account.Id) ? user.Id : account.Id;
            loginLog.LoginIp = parsedQueryString["ip"];
            loginLog.LoginType = parsedQueryString["openType"];
            loginLog.Browser = parsedQueryString["browser"];
            loginLog.OsInfo = parsedQueryString["userAgent"];
            loginLog.IpAddress = (parsedQueryString["ip"] == "127.0.0.1" || parsedQueryString["ip"].Contains("192.168")) ? "" : GetAddress(parsedQueryString["ip"]);
            loginLog.Platform = parsedQueryString["platform"];
            loginLog.CreateTime = DateTime.Now;
            LoginLogService.Insert(loginLog);
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Every client is accepted without inspecting a client id or secret, so the grant handlers
        /// above run for any caller.
        /// </summary>
        public override Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            context.Validated();

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Only a redirect URI exactly equal to the absolute root of the request's own scheme and
        /// host, ending in a single slash, is validated; anything else, including one with a path,
        /// stays unvalidated.
        /// </summary>
        public override Task ValidateClientRedirectUri(OAuthValidateClientRedirectUriContext context)
        {
            var expectedRootUri = new Uri(context.Request.Uri, "/");
            if (expectedRootUri.AbsoluteUri == context.RedirectUri)
            {
                context.Validated();
            }
            return Task.FromResult<object>(null);
        }
        /// <summary>
        /// Looks up a province-city string for an IP through the service at the MapIpUrl app
        /// setting. A status of "0" in the JSON reply turns province A and city B into "A-B"; any
        /// other status returns "", and any exception returns its message, which callers then store
        /// as the location.
        /// </summary>
        public static string GetAddress(string ip)
        {
            try
            {
                var client = new RestClient(Calratec.Framework.Infrastructure.Extension.StringExtension.ValueOfAppSetting("MapIpUrl") + "?ip=" + ip + "&key=YOUR_MAP_API_KEY");
                var request = new RestRequest(Method.GET);
                var result = client.Execute(request);
                JObject jObject = JsonConvert.DeserializeObject<JObject>(result.Content);

                if (jObject["status"].ToString() == "0")
                    return jObject["result"]["ad_info"]["province"].ToString() + "-" + jObject["result"]["ad_info"]["city"].ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "";
        }
    }
}
