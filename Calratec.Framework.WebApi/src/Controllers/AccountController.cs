/*
 * Exposes account endpoints over ASP.NET Web API: password login for two client types, SMS code
 * sending, account create, edit, paging, delete, Excel export and import, role switching and
 * profile edits. Logins build an OAuth password-grant form, pass it to GetOwinToken, then attach
 * user and role data to the token reply. Most handlers call the three static services and wrap the
 * outcome with SuccessResult, using ResultCode to flag success or error. Several handlers act on
 * userId, the calling user's own account. SMS codes are kept in a local Redis for 300 seconds,
 * keyed by phone number.
 */
using Newtonsoft.Json;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi.Models;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using WebApiThrottle;

namespace Calratec.Framework.WebApi.Controllers
{
    public class AccountController : BaseController
    {
        /// <summary>
        /// Static, so one instance of each service serves every request and thread in the
        /// application domain.
        /// </summary>
        private static readonly AccountService AccountService = new AccountService();
        private static readonly RoleService RoleService = new RoleService();
        private static readonly PowerService PowerService = new PowerService();

        /// <summary>
        /// 账号密码登录
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        [EnableThrottling(PerMinute = 5)]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PostAccountPswLogin(PswLoginViewModel model)
        {
            // Builds an OAuth password-grant form; the account field may be a phone number or an
            // email, matching the Tel/Email lookups below.
            var dict = new Dictionary<string, string>();
            dict.Add("grant_type", "password");
            dict.Add("username", model.Account);
            dict.Add("password", model.Password);

            OwinTokenViewModel owinToken = await GetOwinToken(dict, new OpenTokenViewModel() { OpenType = "mp", Platform = $"mp密码登录" });
            // A missing access token means the grant failed; the token server's error text, or a
            // fixed fallback message, is returned instead of user data.
            if (string.IsNullOrEmpty(owinToken.access_token))
                return SuccessResult(owinToken.error ?? "账号验证码不匹配");
            // Roles come from the roleids column of the first account whose Tel or Email equals
            // the login name, passed with ',' to dbo.f_split; only Id, Name and NameEnglish are
            // kept.
            var roleList = RoleService.Query($@" and id in(select * from dbo.f_split(
(select top 1 roleids from Account where  Tel=@Tel or Email=@Email)
,','))", new { Tel = model.Account, Email = model.Account }).Select(item => new { item.Id, item.Name, item.NameEnglish });
            var account = AccountService.Singles("and (Tel=@Tel or Email=@Email) ", new { Tel = model.Account, Email = model.Account, Password = model.Password });
            // Masks the middle four digits of an 11-digit run: 12345678901 becomes 123****8901. A
            // null Tel becomes an empty string.
            if (account != null)
                account.Tel = Regex.Replace(account?.Tel ?? "", "(\\d{3})\\d{4}(\\d{4})", "$1****$2");
            //通过验证
            return SuccessResult(new { owinToken, user = new { AvatarUrl = account?.AvatarUrl, RealName = account?.RealName, NickName = account?.NickName, NameEnglish = account?.NameEnglish, Tel = account?.Tel, Gender = account?.Gender, Email = account?.Email, UserLevel = account?.UserLevel, Mpid = account?.Mpid, RoleList = roleList, RoleId = account?.RoleId, TreeRowExpanded = "" } });
        }

        /// <summary>
        /// 账号密码登录
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        [EnableThrottling(PerMinute = 5)]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PostAccountPswLoginpc(PswLoginViewModel model)
        {
            var dict = new Dictionary<string, string>();
            dict.Add("grant_type", "password");
            dict.Add("username", model.Account);
            dict.Add("password", model.Password);

            // Same grant as the mp login but tagged as pc; user details are then fetched by phone
            // number only.
            OwinTokenViewModel owinToken = await GetOwinToken(dict, new OpenTokenViewModel() { OpenType = "pc", Platform = "pc密码登录" });
            if (string.IsNullOrEmpty(owinToken.access_token))
                return SuccessResult(owinToken.error ?? "账号验证码不匹配");
            //通过验证
            return SuccessResult(new { owinToken, user = GetUserInfo($" and tel=@newstr", new { newstr = model.Account }) });
        }

        /// <summary>
        /// Each call sends an SMS, and throttling caps it at two calls per minute.
        /// </summary>
        [EnableThrottling(PerMinute = 2)]
        [HttpPost]
        [AllowAnonymous]
        public HttpResponseMessage PostAccountCode([FromBody]string tel)
        {
            Log4NetHelper.WriteDebug(MethodBase.GetCurrentMethod().DeclaringType, tel);
            // Null becomes empty and colons are removed, so null, empty or whitespace input
            // reaches the error reply without sending anything.
            tel = tel ?? "";
            tel = tel.Replace(":", "");
            //发送短信

            if (!string.IsNullOrWhiteSpace(tel))
            {
                var smss = AliYunSMSS.SendSMSS(tel);
                if (smss.Code == "OK")
                {
                    // The code goes into Redis database 0 on the local machine's port 6379, keyed
                    // by phone number and expiring after 300 seconds; a second request for the
                    // same number overwrites it.
                    using (var r = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
                    {
                        r.Select(0);
                        r.Set(tel, smss.Info, 300);
                        return SuccessResult("", code: ResultCode.Success);
                    }
                }
            }


            // Reached both for blank input and for any SMS result other than OK, so the message
            // does not tell the two apart.
            return SuccessResult("手机号格式不正确", ResultCode.Error);
        }

        [EnableThrottling(PerMinute = 2)]
        [HttpGet]
        [AllowAnonymous]
        public HttpResponseMessage PostAccountCodes(string tel)
        {
            Log4NetHelper.WriteDebug(MethodBase.GetCurrentMethod().DeclaringType, tel);
            tel = tel ?? "";
            tel = tel.Replace(":", "");
            //发送短信

            if (!string.IsNullOrWhiteSpace(tel))
            {
                var smss = AliYunSMSS.SendSMSS(tel);
                if (smss.Code == "OK")
                {
                    using (var r = new CSRedis.RedisClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 6379)))
                    {
                        r.Select(0);
                        r.Set(tel, smss.Info, 300);
                        return SuccessResult("", code: ResultCode.Success);
                    }
                }
            }


            return SuccessResult("手机号格式不正确", ResultCode.Error);
        }

        /// <summary>
        /// 账号新增
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountAppend(AccountDto model)
        {
            // Phone numbers must be unique; an existing match returns a message and nothing is
            // inserted.
            var account = AccountService.Singles("   and Tel=@Tel", new { Tel = model.Tel });
            if (account != null)
                return SuccessResult("手机号已经存在");
            //存储
            model.CreateTime = DateTime.Now;
            // New accounts get the creation time as birthday and the phone number as initial
            // password.
            model.Birthday = model.CreateTime;
            model.Password = model.Tel;
            // Salt and Id are independent fresh GUID strings; CreateId records the calling user.
            model.Salt = Guid.NewGuid().ToString();
            model.Id = Guid.NewGuid().ToString();
            model.CreateId = userId;
            int tag = AccountService.Insert(model);
            // Insert's count decides the code: any positive value is success.
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 账号编辑
        /// </summary>
        /// <returns></returns>
        public HttpResponseMessage PostAccountUpdate(AccountDto model)
        {
            // Loads the stored row first so an unknown Id returns early and CreateTime can be
            // carried over instead of taken from the client.
            var m = AccountService.Single(model.Id);
            //主键不存在
            if (m == null)
                return SuccessResult("");
            model.CreateTime = m.CreateTime;
            int tag;
            //更改了账号
            if (m.Tel != model.Tel)
            {
                var account = AccountService.Singles(" and tel=@tel", new { tel = model.Tel });
                if (account != null)
                    return SuccessResult("手机号已经存在");
            }
            // Every other field comes from the submitted model and replaces the stored values.
            m = model.ToDtoMapper<AccountDto, Account>();
            //更新主键
            tag = AccountService.Update(m);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 分页表 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetAccountPage()
        {
            // GetPageParam supplies pageIndex, pageSize, orders and the starting where clause; the
            // filters below append fragments that use named parameters.
            PageViewModel<AccountDto> param = GetPageParam<AccountDto>(initialWhere: "");

            var pageTotal = 0;//总页数
            var realName = QueryString("realName");
            var stime = QueryString("stime");
            var etime = QueryString("etime");
            var tel = QueryString("tel");
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                param.@where += " and createTime>=@stime and createTime<=@etime";
            if (!string.IsNullOrWhiteSpace(realName))
                param.@where += "  and charindex(@realName,realName)>0  ";
            if (!string.IsNullOrWhiteSpace(tel))
                param.@where += " and charindex(@tel,tel)>0 ";

            // pageIndex is zero-based here: pageIndex 2 with pageSize 10 gives OFFSET 20 ROWS
            // FETCH NEXT 10 ROWS ONLY. QueryPage reports the total row count through pageTotal.
            param.pageData = AccountService.QueryPage(param.@where,
                    $" OFFSET {param.pageIndex * param.pageSize} ROWS FETCH NEXT {param.pageSize} ROWS ONLY",
                    param.orders, out pageTotal, new { stime = stime, etime = etime, realName = realName, tel = tel })
                .ToDtoMapperList<Account, AccountDto>();
            // Ceiling division: 23 rows at 10 per page gives 23 % 10 = 3, so 2 + 1 = 3 pages;
            // pageSize must be non-zero.
            param.pageMax = pageTotal % param.pageSize == 0 ? pageTotal / param.pageSize : (pageTotal / param.pageSize) + 1;
            param.pageTotal = pageTotal; ;
            // Where and orders are blanked so the returned object carries no SQL fragments.
            param.@where = string.Empty;
            param.orders = string.Empty;
            return SuccessResult(param);
        }

        /// <summary>
        /// 读取所有
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetAccountQuery()
        {
            // An empty where and null parameters return every account; GetAccountAll below does
            // the same.
            var list = AccountService.Query("", null);
            return SuccessResult(list);
        }

        /// <summary>
        /// 根据查询条件读取所有
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetAccountAll()
        {
            var list = AccountService.Query("", null);
            return SuccessResult(list);
        }

        /// <summary>
        /// 单个删除
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountDelete([FromBody]string id)
        {
            var tag = AccountService.Delete(id);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountDeleteWhere([FromBody]string id)
        {
            // The ids come from the request header named ids and are turned into an IN list by
            // GetStrs.
            var ids = System.Web.HttpContext.Current.Request.Headers["ids"];
            var tag = AccountService.DeleteWhere($" id in ({GetStrs(ids)})", null);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 启停用
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountIsShow([FromBody]string id)
        {
            // Flips IsShow, so two calls restore the original state; an unknown id returns early
            // without an update.
            var m = AccountService.Single(id);
            if (m == null)
                return SuccessResult("");
            m.IsShow = !m.IsShow;
            int tag = AccountService.Update(m);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 保存排序
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountOrders([FromBody]PostOrdersViewModel models)
        {
            // Forwards the id and orders pair to UpdateOrders; success means a positive count came
            // back.
            var tag = AccountService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetAccountExcel()
        {
            PageViewModel<AccountDto> param = GetPageParam<AccountDto>(initialWhere: "");
            var pageTotal = 0;//总页数
            var stime = QueryString("stime");
            var etime = QueryString("etime");
            var realName = QueryString("realName");
            var tel = QueryString("tel");
            // selectids limits the export to chosen rows on top of the same filters GetAccountPage
            // uses.
            var selectids = QueryString("selectids");
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                param.@where += " and createTime>=@stime and createTime<=@etime";
            if (!string.IsNullOrWhiteSpace(realName))
                param.@where += "  and charindex(@realName,realName)>0  ";
            if (!string.IsNullOrWhiteSpace(tel))
                param.@where += " and charindex(@tel,tel)>0 ";
            if (!string.IsNullOrWhiteSpace(selectids))
            {
                var strs = string.Empty;
                foreach (var item in selectids.Replace(" ", "").Split(','))
                {
                    // Spaces are stripped and single quotes doubled: input a, b'c becomes and id
                    // in('a','b''c').
                    strs += $"'{item.Replace("'", "''")}',";
                }
                param.@where += $" and id in({strs.TrimEnd(',')})";
            }

            // Column list and file name come from GetQueryExcelTable and GetExcelName; the
            // filtered rows are read as a DataTable, written by NPOIHelper under the site root,
            // and the file name is returned.
            var select = GetQueryExcelTable();
            var name = GetExcelName();
            System.Data.DataTable list = AccountService.QueryExcelTable($"select {select} from Account where 1=1 {param.@where} {param.orders}", new { tel = tel, realName = realName, stime = stime, etime = etime });
            //项目下文件夹
            var wwwPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            var tag = NPOIHelper.ExportCommon(name, "", list, wwwPath);
            return SuccessResult(name, code: tag ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountExcelList([FromBody]AccountExcelDto list)
        {
            // ExcelData returns a string; any non-empty text marks the import as failed.
            var strs = AccountService.ExcelData(list, userId, "");
            return SuccessResult("", code: strs.Length > 0 ? ResultCode.Error : ResultCode.Success);
        }


        /// <summary>
        /// 通过账号ID,读取信息
        /// </summary>
        /// <returns>类</returns>
        [HttpGet]
        public HttpResponseMessage GetAccount([FromUri]string id)
        {
            // RoleIds feeds the same dbo.f_split lookup used at login to fill CurrentRoleList.
            AccountDto model = AccountService.Single(id)?.ToDtoMapper<Account, AccountDto>();
            model.CurrentRoleList = RoleService
                .Query($@" and id in(select * from dbo.f_split( @ids,','))", new { ids = model.RoleIds }).ToDtoMapperList<Role, RoleDto>();
            return SuccessResult(model);
        }

        /// <summary>
        /// 切换当前登录的权限角色
        /// </summary>
        /// <returns>类</returns>
        [HttpPost]
        public async System.Threading.Tasks.Task<HttpResponseMessage> PostAccountRole([FromBody]int roleId)
        {

            // Stores the chosen role on the caller's account, then builds that role's menu with a
            // fresh UID per item, Expanded false and IsLoading true; the LINQ projection runs when
            // the reply is serialized.
            var model = AccountService.Single(userId);
            model.RoleId = roleId;
            int tag = AccountService.Update(model);

            //菜单
            var list = PowerService.QueryPowerRoleMenu(roleId).Select(item => new
            {
                item.Button,
                item.Id,
                item.Icon,
                item.IsTemplate,
                item.Name,
                item.NameEnglish,
                item.Params,
                item.ParentId,
                item.PinYin,
                UID = Guid.NewGuid().ToString(),
                item.IsColumns,
                item.Urls,
                Expanded = false,
                IsLoading = true
            });

            //切换权限返回token-创建角色token
            var dict = new Dictionary<string, string>();
            // A new password-grant token is requested with the account's stored phone number and
            // password; the role update's count, not the token, decides the result code.
            dict.Add("grant_type", "password");
            dict.Add("username", model.Tel);
            dict.Add("password", model.Password);
            OwinTokenViewModel owinToken = await GetOwinToken(dict, new OpenTokenViewModel() { OpenType = "mp", Platform = $"mp密码登录" });
            return SuccessResult(new { menu = list, owinToken }, code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 绑定邮箱
        /// </summary>
        /// <returns>类</returns>
        [HttpPost]
        public HttpResponseMessage PostAccountEmail([FromBody]string email)
        {
            // Sets the email on the calling user's own account; the reply reports whether a row
            // was updated.
            var model = AccountService.Single(userId);
            model.Email = email;
            int tag = AccountService.Update(model);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 绑定手机
        /// </summary>
        /// <returns>类</returns>
        [HttpPost]
        public HttpResponseMessage PostAccountTel([FromBody]string tel)
        {
            // Same pattern as PostAccountEmail for the phone number, the field login looks up by.
            var model = AccountService.Single(userId);
            model.Tel = tel;
            int tag = AccountService.Update(model);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostAccountPassword([FromBody]AccountPasswordViewModel models)
        {
            // The stored password is compared directly with the submitted one; only after that
            // passes is the new password checked against its confirmation, so a wrong original is
            // reported first.
            var m = AccountService.Single(userId);
            //判断原密码是否相等
            if (models.Password != m.Password)
                return SuccessResult("原密码不正确");
            //判断密码输入和确认密码是否一致
            if (models.NewPassword != models.OkPassword)
                return SuccessResult("新密码与确认密码不一致");
            m.Password = models.NewPassword;
            int tag = AccountService.Update(m);
            return SuccessResult(code: tag > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 统计数据
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetAccountData()
        {
            // Passes the service's statistics straight through.
            var list = AccountService.GetAccountData();
            return SuccessResult(list);
        }
    }
}
