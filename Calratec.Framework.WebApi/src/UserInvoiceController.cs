/*
 * Serves HTTP endpoints for user invoice records: each action calls one shared UserInvoiceService
 * and wraps the outcome in SuccessResult with a ResultCode. Creating or updating an invoice with
 * Status 1 first resets every invoice of the calling user to status 0, and only then writes the
 * record. Creation is throttled and returns the new GUID Id. Listing depends on the caller's
 * platform: "h5" callers see only their own invoices, sorted status first, while the paging action
 * can filter by any userId from the query string. Export works as for the other tables: either a
 * full-table spreadsheet under the site root, or a request handed to the service.
 */
using AlipaySDKNet.Standard;
using log4net;
using Newtonsoft.Json;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using RestSharp;
using SS.WebApi.Models;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using Thinktecture.IdentityModel.Tokens;
using WebApiThrottle;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// 发票表   
    /// 注意接口权限验证：
    /// 1 基类权限验证
    /// 2 每个接口自带验证 （is_super用于判断是否超级管理员不受限制）
    /// </summary>
    public class UserInvoiceController : BaseController
    {
        /// <summary>
        /// A single static instance is shared by all requests to this controller, so the service
        /// must not hold per-request state.
        /// </summary>
        private static readonly UserInvoiceService UserInvoiceService = new UserInvoiceService();
        /// <summary>
        /// 发票表
        /// 范例 @"/UserInvoice/postUserInvoiceAppend
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [EnableThrottling(PerSecond =1,PerMinute = 20)]//接口限流设置器
        public HttpResponseMessage PostUserInvoiceAppend(UserInvoiceDto model)
        {

            // The throttling attribute above limits this action to one call per second and twenty
            // per minute. UserId, Id and CreateTime are then set on the server, overriding client
            // values.
            DateTime dt = DateTime.Now;
            model.UserId = userId;
            model.Id = Guid.NewGuid().ToString();
            model.CreateTime = dt;
            // The reset runs before the insert. Running it afterwards would also reset the new
            // row, so a new Status 1 invoice would never end up as the caller's status-1 record.
            if (model.Status == 1)
            {
                UserInvoiceService.Execute(" update UserInvoice set status=0 where userId=@userId", new { userId = userId });
            }
            int result = UserInvoiceService.Insert(model);
            // The new Id is returned so the client can refer to the invoice it just created; the
            // status follows the affected-row count.
            return SuccessResult(model.Id, (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }


        /// <summary>
        /// 发票表     默认传字段是只做为条件，要改什么字段就传什么
        /// /UserInvoice/postUserInvoiceUpdate
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HttpResponseMessage PostUserInvoiceUpdate(UserInvoiceDto model)
        {
            // The lookup is only an existence check, and a missing Id returns Error before the
            // reset below can run.
            var a = UserInvoiceService.Single(model.Id);
            if (a == null)
                return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
            // The mapped DTO replaces the loaded entity, so the posted values are what Update
            // writes.
            a = model.ToDtoMapper<UserInvoiceDto, UserInvoice>();
            if (a.Status == 1)
            {
                // The reset uses the caller's userId, not the invoice's stored UserId, and it runs
                // before Update so that the record being saved with Status 1 is not cleared again.
                UserInvoiceService.Execute(" update UserInvoice set status=0 where userId=@userId", new { userId = userId });
            }
            int result = UserInvoiceService.Update(a);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 发票表   /UserInvoice/getUserInvoicePage?pageIndex=0&pageSize=1&where=and xx=1&sid=xx(isFirst) 用于开始查询给一个唯一标识 如guid  ，也可手动看返回结果回传，若遇到问题可用该字段排查错误,用unix 36进制时间戳，数据库存储时间应为DateTime.Now
        /// 输出格式为{"status":200,"totalCount":0,"totalPage":0,"message":"","customMessage":"","resultData":[],"aggregateData":null,"fiterSign":"","executeTime":"2018/11/05 20:29:15","executeTimes":0.1872,"executeSql":null}
        /// 若遇到问题可用sql语句参考定位问题
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserInvoicePage()
        {
            // The paging values, the where fragment and the orders clause come from GetPageParam,
            // and this model becomes the response body.
            PageViewModel<UserInvoiceDto> returnData = this.GetPageParam<UserInvoiceDto>("", "", " desc ");
            int totalCount = 0;

            //拼接查询条件
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string queryUserId = QueryString("userId");
            // The CreateTime range is added only when ToDateTimes returns false for both values;
            // stime and etime are bound in every case.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
            {
                returnData.where += " and CreateTime>=@stime and CreateTime<=@etime";
            }
            // The userId filter comes from the query string, not from the caller's identity, so a
            // blank value lists every user's invoices.
            if (!string.IsNullOrWhiteSpace(queryUserId))
                returnData.where += "  and userId=@userId";
            // With pageIndex 0 and pageSize 10 the clause is OFFSET 0 ROWS FETCH NEXT 10 ROWS
            // ONLY. The anonymous object binds @stime, @etime and @userId, including any that the
            // where fragment does not use.
            returnData.pageData = UserInvoiceService.QueryPage(returnData.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", returnData.pageIndex * returnData.pageSize, returnData.pageSize), returnData.orders, out totalCount, new { stime = stime, etime = etime,userId= queryUserId }).ToDtoMapperList<UserInvoice, UserInvoiceDto>();
            // Ceiling division: 41 rows at pageSize 20 give 2 + 1 = 3 pages, and 40 rows give 2.
            returnData.pageMax = totalCount % returnData.pageSize == 0 ? totalCount / returnData.pageSize : totalCount / returnData.pageSize + 1;
            returnData.pageTotal = totalCount;
            // The SQL fragments are blanked so they are not returned in the response.
            returnData.where = string.Empty;
            returnData.orders = string.Empty;
            return SuccessResult(returnData, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 发票表匹配对象  /UserInvoice/getUserInvoice?id=1
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserInvoice(string id)
        {
            // Success is returned even when Single finds nothing.
            var result = UserInvoiceService.Single(id);

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 发票表匹配所有对象  /UserInvoice/getUserInvoices
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserInvoiceQuery()
        {
            string w = string.Empty;
            // Only "h5" callers get the userId filter; "status desc" puts an invoice with status 1
            // ahead of those reset to 0, and newer ones come first after that. Other platforms
            // pass an empty condition and receive every row, while the userId parameter goes
            // unused.
            if (platform == "h5")
                w += " and userId=@userId order by status desc,CreateTime desc";
            var result = UserInvoiceService.Query(w,new { userId = userId });

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 发票表匹配所有对象  /UserInvoice/getUserInvoiceAll
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserInvoiceAll()
        {
            // No condition and no parameters, so every invoice of every user is returned.
            var result = UserInvoiceService.Query("",null);

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 发票表删除 数据传id如string
        /// 范例 @"/UserInvoice/postUserInvoiceDelete
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserInvoiceDelete([FromBody]string id)
        {
            // An id that matches nothing affects zero rows and yields Error.
            int result = UserInvoiceService.Delete(id);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 发票表展示 实现本着从简原则  需要多个字段直接添加同理
        /// 范例 @"/UserInvoice/postUserInvoiceIsShow
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserInvoiceIsShow([FromBody]string id)
        {
            int result = UserInvoiceService.UpdateIsShow(id);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }


        /// <summary>
        /// 发票表排序 范例 @"/UserInvoice/postUserInvoiceOrders
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserInvoiceOrders([FromBody]PostOrdersViewModel models)
        {
            // id and orders are bound by these property names through the anonymous object.
            int result = UserInvoiceService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 开启导出 /UserInvoice/getUserInvoiceExcel?pageSort=xx&pageOrder=desc 导出表，用于excel所有数据
        /// 如果在此处要添加管理员验证
        /// 输出格式为{"status":200,"message":"Calratec.Framework.WebApi_UserInvoice_20190508124428",代表文件名不带后缀，文件可以http+header-中文件名变量域名访问得到}
        /// 使用excel2007版本导出
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetUserInvoiceExcel()
        {
            string pageOrder = QueryString("pageOrder");  //使用前端的sortName
            string pageSort = QueryString("pageSort");
            string orders = " order by CreateTime desc";
            // Both values are concatenated into the SQL rather than bound, so they must pass the
            // regexes, a single word-character column name and asc or desc in any case; otherwise
            // the default CreateTime desc order stays.
            if (!string.IsNullOrWhiteSpace(pageOrder) && !string.IsNullOrWhiteSpace(pageSort)
                && Regex.IsMatch(pageSort, @"^\w+$") && Regex.IsMatch(pageOrder, @"^(?i:asc|desc)$"))
            {
                orders = " order by " + pageSort + " " + pageOrder;
            }
            string columns = GetQueryExcelTable();
            string excelName = GetExcelName("");
            // With no condition beyond 1=1, the spreadsheet holds all invoices in the chosen
            // order, restricted to the columns from GetQueryExcelTable.
            DataTable dt = UserInvoiceService.QueryExcelTable("select " + columns + " from UserInvoice where 1=1  " + orders, null);
            string filePath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            // The spreadsheet is saved under the site root, and the client receives excelName
            // without an extension, with Success only if ExportCommon returned true.
            bool b = NPOIHelper.ExportCommon(excelName, "", dt, filePath);
            return SuccessResult(excelName, (b ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 开启导出 /UserInvoice/postUserInvoiceExcelList?where= and xx=1 导出表 与分页同理 ，用于excel所有数据
        /// 如果在此处要添加管理员验证
        /// 指定表格名，指定时间格式，指定表头（表头需要指定2个表头，第一个是英文注解，可在控制器中自行设定过滤字段），导出前50列
        /// 返回可访问路径
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostUserInvoiceExcelList([FromBody]UserInvoiceExcelDto model)
        {
            // The service's string is returned as the payload, and the status is Success
            // regardless of that string.
            string error = UserInvoiceService.ExcelData(model, userId, "", null);
            return SuccessResult(error, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }


    }
}
