/*
 * Base for Web API controllers that wraps results as JSON or plain text and reads the query
 * string, headers and token claims of the current request. It turns paging and export query
 * parameters into SQL fragments, passing column names only when they match Identifier. It gets
 * tokens by posting to this site's own /token endpoint, and it starts, checks and refunds WeChat
 * and Alipay payments with keys read from app settings. The three services are static, so every
 * controller instance and request shares them.
 */
using AlipaySDKNet.Standard;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.WebApi.App_Auth;
using Calratec.Framework.WebApi.App_Class;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Senparc.Weixin.TenPay;
using Senparc.Weixin.TenPay.V3;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// 控制器基类：统一返回、分页参数、当前用户、导出与支付
    /// </summary>
    public abstract class BaseController : ApiController
    {
        protected static readonly UsersService UsersService = new UsersService();
        protected static readonly UserCouponService UserCouponService = new UserCouponService();
        protected static readonly TemplateColumnService TemplateColumnService = new TemplateColumnService();

        /// <summary>
        /// 导出的最大行数
        /// </summary>
        protected int maxTable = 10000;
        /// <summary>
        /// 每页的最大条数
        /// </summary>
        protected int maxSize = 200;

        /// <summary>
        /// Admits a letter or underscore followed by letters, digits, underscores or dots, so
        /// "o.CreateTime" passes and "Name desc" or "Name;x" does not.
        /// </summary>
        private static readonly Regex Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_.]*$");

        /// <summary>
        /// 当前用户Id（token 的 nameidentifier）
        /// </summary>
        protected string userId => GetClaimsIdentity(ClaimTypes.NameIdentifier);

        /// <summary>
        /// Like origin, this is the first value of the header, or null when the header is absent.
        /// </summary>
        protected string platform => Header("platform");

        protected string origin => Header("Origin");

        protected string domain => StringExtension.ValueOfAppSetting("domain");

        protected HttpResponseMessage SuccessResult(object data = null, int code = ResultCode.Success, string datetimeformat = "yyyy-MM-dd HH:mm:ss")
        {
            // The body is always {code, data}, with dates written in datetimeformat; the HTTP
            // status stays the default 200 whatever code says.
            var json = JsonConvert.SerializeObject(new { code, data }, new IsoDateTimeConverter { DateTimeFormat = datetimeformat });
            return new HttpResponseMessage { Content = new StringContent(json, Encoding.UTF8, "application/json") };
        }

        /// <summary>
        /// 原样返回文本（支付回调的应答）
        /// </summary>
        protected HttpResponseMessage TextResult(string text, string mediaType = "text/plain")
        {
            return new HttpResponseMessage { Content = new StringContent(text, Encoding.UTF8, mediaType) };
        }

        protected string QueryString(string name)
        {
            // Matches the name case-insensitively and returns the first value, or null when the
            // parameter is absent.
            return Request.GetQueryNameValuePairs().Where(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase)).Select(x => x.Value).FirstOrDefault();
        }

        private string Header(string name)
        {
            return Request.Headers.TryGetValues(name, out var values) ? values.FirstOrDefault() : null;
        }

        protected string GetClaimsIdentity(string claimType)
        {
            // Null when there is no claims principal or no claim of that type, so userId is null
            // for anonymous calls.
            return (User as ClaimsPrincipal)?.FindFirst(claimType)?.Value;
        }

        /// <summary>
        /// 分页参数：pageIndex 从0开始，pageSize 不超过 maxSize，pageSort/pageOrder 只取列名与 asc/desc
        /// </summary>
        protected PageViewModel<T> GetPageParam<T>(string defaultSort = "", string initialWhere = "", string defaultOrder = "")
        {
            var pageSize = QueryString("pageSize").ToInt(20);
            var sort = QueryString("pageSort");
            var order = QueryString("pageOrder");
            // A missing or non-matching sort falls back to defaultSort, and then to CreateTime.
            if (string.IsNullOrWhiteSpace(sort) || !Identifier.IsMatch(sort))
                sort = string.IsNullOrWhiteSpace(defaultSort) ? "CreateTime" : defaultSort.Trim();
            // Only asc or desc is taken from the query; anything else gives the trimmed
            // defaultOrder, so with an empty default the clause is " order by CreateTime ".
            if (!string.Equals(order, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase))
                order = defaultOrder.Trim();
            // Example: pageIndex=-3 becomes 0, and pageSize=500 with maxSize 200 becomes 20 rather
            // than 200, the same as 0 or a negative size.
            return new PageViewModel<T>
            {
                where = initialWhere,
                orders = " order by " + sort + " " + order,
                pageIndex = Math.Max(0, QueryString("pageIndex").ToInt(0)),
                pageSize = pageSize <= 0 || pageSize > maxSize ? 20 : pageSize
            };
        }

        protected List<T> QueryList<T>(string sql, object param = null)
        {
            return TemplateColumnService.QueryList<T>(sql, param);
        }

        protected int Count(string sql, object param = null)
        {
            return TemplateColumnService.Count(sql, param);
        }

        /// <summary>
        /// "a,b" → "'a','b'"（用于 in (...)）
        /// </summary>
        protected string GetStrs(string ids)
        {
            // Blank items are dropped and single quotes are doubled, so " a, b,,c's" gives
            // 'a','b','c''s'.
            var items = (ids ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "");
            // An empty or null list gives '' so that an in (...) clause built from it stays
            // well-formed and matches only empty strings.
            return items.Any() ? string.Join(",", items.Select(x => "'" + x.Replace("'", "''") + "'")) : "''";
        }

        /// <summary>
        /// 导出列：columnSource 为列名，columnName 为对应的标题，都以逗号分隔；没有时导出全部列
        /// </summary>
        protected string GetQueryExcelTable()
        {
            var columns = (QueryString("columnSource") ?? "").Split(',').Select(x => x.Trim()).ToList();
            var titles = (QueryString("columnName") ?? "").Split(',');
            // Columns are paired with titles by position; a missing or blank title falls back to
            // the column name, and columns failing Identifier are dropped. Example: columnSource
            // "Code,Price" with columnName "No" gives Code AS 'No',Price AS 'Price'.
            var select = columns.Select((c, i) => Identifier.IsMatch(c) ? c + " AS '" + (i < titles.Length && titles[i].Trim() != "" ? titles[i].Trim() : c).Replace("'", "''") + "'" : null)
                .Where(x => x != null).ToList();
            // With no columnSource the split yields one empty entry, which fails Identifier, so
            // the select is *.
            return select.Count > 0 ? string.Join(",", select) : "*";
        }

        protected string GetExcelName(string name = "")
        {
            var controller = ControllerContext.ControllerDescriptor.ControllerName;
            // The suffix keeps only ASCII letters, digits, underscores and hyphens, so "orders 2"
            // adds "_orders2"; the time stamp is local server time.
            return $"Calratec.Framework.WebApi_{controller}_{DateTime.Now:yyyyMMddHHmmss}" + (string.IsNullOrEmpty(name) ? "" : "_" + Regex.Replace(name, "[^A-Za-z0-9_-]", ""));
        }

        protected UsersDto GetUserInfo(string where, object param)
        {
            return UsersService.Singles(where, param);
        }

        protected string GetAddress(string ip)
        {
            return AuthServerProvider.GetAddress(ip);
        }

        /// <summary>
        /// 向本站的 /token 申请 token
        /// </summary>
        protected async Task<OwinTokenViewModel> GetOwinToken(Dictionary<string, string> form, OpenTokenViewModel open)
        {
            var request = HttpContext.Current?.Request;
            var query = HttpUtility.ParseQueryString("");
            query["openType"] = open.OpenType;
            query["platform"] = open.Platform;
            query["openid"] = open.OpenId;
            query["ip"] = Common.GetIP();
            query["browser"] = request?.Browser?.Browser ?? "";
            query["userAgent"] = request?.UserAgent ?? "";
            // The login details go as a form body to this host's /token, and the open-login
            // details and client info go in the query string.
            var url = Request.RequestUri.GetLeftPart(UriPartial.Authority) + "/token?" + query;
            using (var client = new HttpClient())
            {
                var response = await client.PostAsync(url, new FormUrlEncodedContent(form));
                var text = await response.Content.ReadAsStringAsync();
                // When the answer deserializes to null, the raw text is returned in error so the
                // caller still sees what /token said.
                return JsonConvert.DeserializeObject<OwinTokenViewModel>(text) ?? new OwinTokenViewModel { error = text };
            }
        }

        private string NotifyUrl(string notifyPath)
        {
            // Callbacks go to the same scheme, host and port as the current request.
            return Request.RequestUri.GetLeftPart(UriPartial.Authority) + notifyPath;
        }

        /// <summary>
        /// 微信支付统一下单，返回下单参数加上 JSAPI 调起支付的参数
        /// </summary>
        protected Dictionary<string, string> PayWeChat(Dictionary<string, string> d, string notifyPath, TenPayV3Type type = TenPayV3Type.JSAPI)
        {
            var appId = StringExtension.ValueOfAppSetting("appid");
            var mchId = StringExtension.ValueOfAppSetting("TenPayV3_MchId");
            var key = StringExtension.ValueOfAppSetting("TenPayV3_Key");
            var nonceStr = TenPayV3Util.GetNoncestr();
            // The amount is converted from yuan to fen with Math.Round on a decimal, which rounds
            // half to even: "12.345" gives 1234.5, then 1234. d must hold price and payNo, or the
            // indexer throws.
            var totalFee = (int)Math.Round(d["price"].ToDecimal() * 100);
            var data = new TenPayV3UnifiedorderRequestData(appId, mchId, d.ContainsKey("title") ? d["title"] : "订单支付", d["payNo"], totalFee,
                Common.GetIP(), NotifyUrl(notifyPath), type, GetClaimsIdentity("Openid"), key, nonceStr);
            var result = TenPayV3.Unifiedorder(data);
            d["return_code"] = result.return_code;
            d["return_msg"] = result.return_msg;
            // On failure the caller gets only return_code and return_msg added to d.
            if (!result.IsResultCodeSuccess()) return d;
            d["appId"] = appId;
            d["timeStamp"] = TenPayV3Util.GetTimestamp();
            d["nonceStr"] = nonceStr;
            d["package"] = "prepay_id=" + result.prepay_id;
            d["signType"] = "MD5";
            // The JSAPI sign joins the five fields in ASCII key order as k=v with & and appends
            // &key=; the MD5 hash is written as uppercase hex without dashes.
            var sign = string.Join("&", new[] { "appId", "nonceStr", "package", "signType", "timeStamp" }.Select(k => k + "=" + d[k])) + "&key=" + key;
            using (var md5 = MD5.Create())
                d["paySign"] = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sign))).Replace("-", "");
            return d;
        }

        /// <summary>
        /// 支付宝 App 支付：返回下单参数加上订单串 body
        /// </summary>
        protected Dictionary<string, string> PayAlipay(Dictionary<string, string> d, string notifyPath)
        {
            // The order string covers payNo, title (default 订单支付), price and the callback URL;
            // AlipayClient.AppPay throws if payNo is empty or price is not a positive number.
            d["body"] = Alipay().AppPay(d["payNo"], d.ContainsKey("title") ? d["title"] : "订单支付", d["price"], NotifyUrl(notifyPath));
            return d;
        }

        /// <summary>
        /// 支付宝异步通知验签（RSA2，支付宝公钥）
        /// </summary>
        protected bool AlipayNotifySigned()
        {
            var form = HttpContext.Current.Request.Form;
            // Every posted form field goes in; RSACheckV1 leaves out sign, sign_type and empty
            // values, sorts the rest in ordinal order and returns false when sign or the public
            // key setting is empty.
            return AlipaySignature.RSACheckV1(form.AllKeys.ToDictionary(k => k, k => form[k]), StringExtension.ValueOfAppSetting("Alipay_PublicKey"), "utf-8", "RSA2");
        }

        protected RefundResult RefundWeChat(string transactionId, string outTradeNo, int totalFee)
        {
            // The request carries outTradeNo with "R" + outTradeNo as the refund number, and
            // passes totalFee in two places.
            var data = new TenPayV3RefundRequestData(StringExtension.ValueOfAppSetting("appid"), StringExtension.ValueOfAppSetting("TenPayV3_MchId"),
                StringExtension.ValueOfAppSetting("TenPayV3_Key"), outTradeNo, "R" + outTradeNo, totalFee, totalFee, TenPayV3Util.GetNoncestr());
            return TenPayV3.Refund(data);
        }

        protected AlipayResponse RefundAlipay(string outTradeNo, string tradeNo, string amount)
        {
            // AlipayClient.Refund answers IsError with Code 40004 unless
            // AlipayClient.AcceptRefunds is set.
            return Alipay().Refund(outTradeNo, amount, "订单退款");
        }

        private static AlipayClient Alipay()
        {
            // A new client is built on each call from the gateway, app id and private key
            // settings.
            return new AlipayClient(StringExtension.ValueOfAppSetting("Alipay_Gateway"), StringExtension.ValueOfAppSetting("Alipay_AppId"), StringExtension.ValueOfAppSetting("Alipay_PrivateKey"));
        }
    }
}
