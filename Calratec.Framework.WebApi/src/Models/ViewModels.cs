/*
 * Request and response shapes for the Web API: a sort-order submission, a generic paging container
 * that carries both the query and its result page, the /token answer, login and password-change
 * inputs, and two result codes. They carry no logic, and with the default contract resolver their
 * property names become the JSON names unchanged.
 */
using System.Collections.Generic;

namespace SS.WebApi.Models
{
    /// <summary>
    /// 排序提交
    /// </summary>
    public class PostOrdersViewModel
    {
        public string id { get; set; }
        public int orders { get; set; }
    }

    /// <summary>
    /// 分页参数与结果
    /// </summary>
    public class PageViewModel<T>
    {
        public string where { get; set; }
        public string orders { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
        /// <summary>
        /// pageMax and pageTotal are plain settable values; nothing here derives them from pageSize
        /// or pageData.
        /// </summary>
        public int pageMax { get; set; }
        public int pageTotal { get; set; }
        public List<T> pageData { get; set; }
    }

    /// <summary>
    /// /token 的应答
    /// </summary>
    public class OwinTokenViewModel
    {
        /// <summary>
        /// Lower-case names with underscores match the OAuth token answer fields, such as
        /// access_token, one for one.
        /// </summary>
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string error { get; set; }
        public string session_key { get; set; }
        public string openid { get; set; }
    }

    /// <summary>
    /// 取 token 时附带的登录方式
    /// </summary>
    public class OpenTokenViewModel
    {
        public string OpenId { get; set; }
        public string OpenType { get; set; }
        public string Platform { get; set; }
    }

    public class PswLoginViewModel
    {
        public string Account { get; set; }
        public string Tel { get; set; }
        public string Password { get; set; }
    }

    public class AccountPasswordViewModel
    {
        public string Password { get; set; }
        public string NewPassword { get; set; }
        public string OkPassword { get; set; }
    }

    public static class ResultCode
    {
        /// <summary>
        /// The values equal the HTTP status numbers for OK and internal server error.
        /// </summary>
        public const int Success = 200;
        public const int Error = 500;
    }
}
