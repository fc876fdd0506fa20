// Stand-in for Senparc.Weixin.MP's web sign-in API (OAuthApi: authorize URL, code -> access token, user info),
// which NuGet does not serve here. WeChat sign-in cannot be had here, so this is a plain stand-in: it builds the
// authorize URL, and answers the code and user-info calls locally with values derived from the code
// (openid = "mp_" + first 16 hex digits of SHA-1(code)); it never calls WeChat.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Senparc.Weixin.MP
{
    public enum OAuthScope
    {
        /// <summary>Only the openid, silently.</summary>
        snsapi_base,
        /// <summary>The openid and the user's profile, after the user agrees.</summary>
        snsapi_userinfo,
    }
}

namespace Senparc.Weixin.MP.AdvancedAPIs
{
    public class OAuthAccessTokenResult
    {
        public ReturnCode errcode { get; set; }
        public string errmsg { get; set; }
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        public string scope { get; set; }
        public string unionid { get; set; }
    }

    public class OAuthUserInfo
    {
        public string openid { get; set; }
        public string nickname { get; set; }
        /// <summary>0 unknown, 1 male, 2 female.</summary>
        public int sex { get; set; }
        public string language { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string headimgurl { get; set; }
        public string unionid { get; set; }
    }

    public static class OAuthApi
    {
        /// <summary>The WeChat page to send the user to; WeChat comes back to redirectUrl with ?code=…&amp;state=….</summary>
        public static string GetAuthorizeUrl(string appId, string redirectUrl, string state, OAuthScope scope,
            string responseType = "code")
        {
            return "https://open.weixin.qq.com/connect/oauth2/authorize"
                   + "?appid=" + HttpUtility.UrlEncode(appId ?? "")
                   + "&redirect_uri=" + HttpUtility.UrlEncode(redirectUrl ?? "")
                   + "&response_type=" + HttpUtility.UrlEncode(responseType)
                   + "&scope=" + scope
                   + "&state=" + HttpUtility.UrlEncode(state ?? "")
                   + "#wechat_redirect";
        }

        /// <summary>Stand-in: a non-empty code always succeeds, with an openid derived from the code.</summary>
        public static OAuthAccessTokenResult GetAccessToken(string appId, string secret, string code,
            string grantType = "authorization_code")
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return new OAuthAccessTokenResult
                {
                    errcode = ReturnCode.不合法的oauth_code,
                    errmsg = "invalid code (empty)",
                };
            }
            var openid = "mp_" + Sha1Hex(code).Substring(0, 16);
            return new OAuthAccessTokenResult
            {
                errcode = ReturnCode.请求成功,
                errmsg = "ok",
                openid = openid,
                access_token = AccessTokenFor(openid),
                refresh_token = "rt_" + Sha1Hex("refresh:" + openid).Substring(0, 32),
                expires_in = 7200,
                scope = OAuthScope.snsapi_userinfo.ToString(),
                unionid = UnionIdFor(openid),
            };
        }

        /// <summary>Stand-in: a plain profile derived from the openid. The access token must be the one
        /// GetAccessToken gave for that openid.</summary>
        public static OAuthUserInfo GetUserInfo(string accessToken, string openId)
        {
            if (string.IsNullOrEmpty(openId)) throw new ArgumentException("openid is empty", nameof(openId));
            if (accessToken != AccessTokenFor(openId))
                throw new InvalidOperationException("access_token does not belong to this openid ("
                                                    + (int)ReturnCode.不合法的access_token + ")");
            var suffix = openId.Length > 6 ? openId.Substring(openId.Length - 6) : openId;
            return new OAuthUserInfo
            {
                openid = openId,
                nickname = "微信用户" + suffix,
                sex = 0,
                language = "zh_CN",
                province = "",
                city = "",
                country = "",
                headimgurl = "",
                unionid = UnionIdFor(openId),
            };
        }

        private static string AccessTokenFor(string openid) => "at_" + Sha1Hex("access:" + openid);

        private static string UnionIdFor(string openid) => "un_" + Sha1Hex("union:" + openid).Substring(0, 16);

        private static string Sha1Hex(string text)
        {
            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
