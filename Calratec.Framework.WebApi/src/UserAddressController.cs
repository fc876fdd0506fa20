/*
 * Serves the caller's saved delivery addresses over Web API: adding, editing, paging, looking up,
 * deleting, reordering and exporting them to Excel. Each action reads the caller's identity from
 * the inherited userId and platform fields and passes SQL fragments with named parameters to a
 * single shared UserAddressService. The Status column marks the default address: add and update
 * first reset Status to 0 on all of the caller's rows, and GetUserAddressDefault reads the row
 * with Status 1. Every action answers through SuccessResult with a result code and the same date
 * format.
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
    /// 用户地址表   
    /// 注意接口权限验证：
    /// 1 基类权限验证
    /// 2 每个接口自带验证 （is_super用于判断是否超级管理员不受限制）
    /// </summary>
    public class UserAddressController : BaseController
    {
        /// <summary>
        /// Static, so one service instance is shared by every controller instance and every
        /// request.
        /// </summary>
        private static readonly UserAddressService UserAddressService = new UserAddressService();

        /// <summary>
        /// 用户地址表
        /// 范例 @"/UserAddress/postUserAddressAppend
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [EnableThrottling(PerSecond =1,PerMinute = 20)]   //接口限流设置器
        public HttpResponseMessage PostUserAddressAppend(UserAddressDto model)
        {            
            DateTime dt = DateTime.Now;
            // Overwrites any UserId or Id sent by the client, so the new row belongs to the caller
            // and gets a fresh GUID key.
            model.UserId = userId;
            model.Id = Guid.NewGuid().ToString();
            model.CreateTime = dt;
            // When the new address is to be the default, all of the caller's existing rows are
            // reset to Status 0 first. After the insert, the new row is then the caller's only
            // Status 1 row.
            if (model.Status==1)
            {
                UserAddressService.Execute(" update UserAddress set status=0 where userId=@userId",new { userId = userId });
            }
            // Insert returns an affected-row count. Any count above zero is reported as Success
            // and zero as Error.
            int result = UserAddressService.Insert(model);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }


        /// <summary>
        /// 用户地址表     默认传字段是只做为条件，要改什么字段就传什么
        /// /UserAddress/postUserAddressUpdate
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HttpResponseMessage PostUserAddressUpdate(UserAddressDto model)
        {
            // The stored row is loaded only to check that it exists and belongs to the caller; a
            // missing or foreign id ends with Error before anything is written.
            var a = UserAddressService.Single(model.Id);
            if (a == null || a.UserId != userId)
                return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
            // Replaces the loaded entity with one mapped from the posted DTO, so the update writes
            // the client's values rather than merging them into the stored row.
            a = model.ToDtoMapper<UserAddressDto, UserAddress>();
            // Same default-address reset as in PostUserAddressAppend, run before the update so the
            // updated row can end up as the caller's single default.
            if (a.Status == 1)
            {
                UserAddressService.Execute(" update UserAddress set status=0 where userId=@userId", new { userId = userId });
            }
            int result = UserAddressService.Update(a);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }



        /// <summary>
        /// 用户地址表   /UserAddress/getUserAddressPage?pageIndex=0&pageSize=1&where=and xx=1&sid=xx(isFirst) 用于开始查询给一个唯一标识 如guid  ，也可手动看返回结果回传，若遇到问题可用该字段排查错误,用unix 36进制时间戳，数据库存储时间应为DateTime.Now
        /// 输出格式为{"status":200,"totalCount":0,"totalPage":0,"message":"","customMessage":"","resultData":[],"aggregateData":null,"fiterSign":"","executeTime":"2018/11/05 20:29:15","executeTimes":0.1872,"executeSql":null}
        /// 若遇到问题可用sql语句参考定位问题
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserAddressPage()
        {
            // Builds paging, filter and order values from the request. The where string grows
            // below and is passed as SQL.
            PageViewModel<UserAddressDto> returnData = this.GetPageParam<UserAddressDto>("", "", " desc ");
            int totalCount = 0;
            //拼接查询条件
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string queryUserId = QueryString("userId");
            if (!string.IsNullOrWhiteSpace(queryUserId))
                returnData.where += "  and userId=@userId";
            // The CreateTime range is added only when ToDateTimes returns false for both stime and
            // etime.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
            {
                returnData.where += " and CreateTime>=@stime and CreateTime<=@etime";
            }
            // pageIndex counts from zero: with pageIndex 2 and pageSize 10 the suffix becomes "
            // OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY". The total row count comes back through
            // totalCount.
            returnData.pageData = UserAddressService.QueryPage(returnData.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", returnData.pageIndex * returnData.pageSize, returnData.pageSize), returnData.orders, out totalCount, new { stime = stime, etime = etime,userId= queryUserId }).ToDtoMapperList<UserAddress, UserAddressDto>();
            // Rounds the page count up: 25 rows at pageSize 10 gives 25 % 10 = 5, so 25 / 10 + 1 =
            // 3 pages, while 20 rows gives exactly 2.
            returnData.pageMax = totalCount % returnData.pageSize == 0 ? totalCount / returnData.pageSize : totalCount / returnData.pageSize + 1;
            returnData.pageTotal = totalCount;
            // The SQL fragments are cleared so they are not sent back in the response body.
            returnData.where = string.Empty;
            returnData.orders = string.Empty;
            return SuccessResult(returnData, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }




        /// <summary>
        /// 用户地址表匹配默认地址  /UserAddress/getUserAddressDefault
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserAddressDefault()
        {
            // Looks up the caller's row with Status 1, the address that add and update mark as
            // default.
            var result = UserAddressService.Singles(" and Status=1 and userId=@userId",new { userId = userId });

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 用户地址表匹配对象  /UserAddress/getUserAddress?id=1
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserAddress(string id)
        {
            var result = UserAddressService.Single(id);
            // Another user's address returns Error. An unknown id still returns Success, with null
            // data.
            if (result != null && result.UserId != userId)
                return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 用户地址表匹配所有对象  /UserAddress/getUserAddresss
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserAddressQuery()
        {
            string w = string.Empty;
            // Only the "h5" platform gets the caller filter, with defaults first and then newest
            // first. Any other platform leaves w empty, so Query gets no condition.
            if (platform == "h5")
                w += " and userId=@userId order by status desc,CreateTime desc";

            var result = UserAddressService.Query(w,new { userId = userId });

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 用户地址表匹配所有对象  /UserAddress/getUserAddressAll
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserAddressAll()
        {
            // Passes an empty condition and no parameters to Query.
            var result = UserAddressService.Query("",null);

            return SuccessResult(result, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 用户地址表删除 数据传id如string
        /// 范例 @"/UserAddress/postUserAddressDelete
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserAddressDelete([FromBody]string id)
        {
            // Same existence and ownership check as the update, done before the delete.
            var a = UserAddressService.Single(id);
            if (a == null || a.UserId != userId)
                return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
            int result = UserAddressService.Delete(id);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }


        /// <summary>
        /// 用户地址表批量删除 在header中设置ids,多个用,分割
        /// 范例 @"/UserAddress/postUserAddressDeleteWhere
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserAddressDeleteWhere([FromBody]string id)
        {
            // The ids come from the "ids" request header as a comma-separated list. GetStrs turns
            // it into the contents of the IN list.
            string str = HttpContext.Current.Request.Headers["ids"];
            int result = UserAddressService.DeleteWhere(" id in (" + GetStrs(str) + ")", null);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 用户地址表展示 实现本着从简原则  需要多个字段直接添加同理
        /// 范例 @"/UserAddress/postUserAddressIsShow
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserAddressIsShow([FromBody]string id)
        {
            // Only checks that the row exists before UpdateIsShow runs for that id.
            var model = UserAddressService.Single(id);
            if (model == null)
                return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
            int result = UserAddressService.UpdateIsShow(id);
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }



        /// <summary>
        /// 用户地址表排序 范例 @"/UserAddress/postUserAddressOrders
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserAddressOrders([FromBody]PostOrdersViewModel models)
        {
            // The id and orders values from the posted model are passed on together as one
            // anonymous parameter object.
            int result = UserAddressService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", (result > 0 ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 开启导出 /UserAddress/getUserAddressExcel?pageSort=xx&pageOrder=desc&stime=xx&etime=xx 导出表，用于excel所有数据
        /// 如果在此处要添加管理员验证
        /// 输出格式为{"status":200,"message":"Calratec.Framework.WebApi_UserAddress_20190508124428",代表文件名不带后缀，文件可以http+header-中文件名变量域名访问得到}
        /// 使用excel2007版本导出
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetUserAddressExcel()
        {
            string pageOrder = QueryString("pageOrder");  //使用前端的sortName
            string pageSort = QueryString("pageSort");
            string orders = " order by CreateTime desc";
            // Caller-supplied sorting is used only if pageSort is made of word characters and
            // pageOrder is asc or desc in any case. "Name" with "DESC" gives " order by Name
            // DESC", while "Name;x" fails the pattern and keeps the CreateTime default.
            if (!string.IsNullOrWhiteSpace(pageOrder) && !string.IsNullOrWhiteSpace(pageSort)
                && Regex.IsMatch(pageSort, @"^\w+$") && Regex.IsMatch(pageOrder, @"^(?i:asc|desc)$"))
            {
                orders = " order by " + pageSort + " " + pageOrder;
            }
            string where = string.Empty;
            //拼接查询条件
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            // Same date-range rule as in GetUserAddressPage.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
            {
                where += " and CreateTime>=@stime and CreateTime<=@etime";
            }
            string columns = GetQueryExcelTable();
            string excelName = GetExcelName("");
            // The row limit is maxTable, and columns comes from GetQueryExcelTable. "where 1=1"
            // lets the optional " and ..." fragment be appended directly; stime and etime are
            // bound as parameters.
            DataTable dt = UserAddressService.QueryExcelTable(string.Format("select top {0} {1} from UserAddress where 1=1 {2} {3}", maxTable, columns, where, orders),new { stime=stime,etime=etime});
            // NPOIHelper writes the workbook under the site's root folder.
            string filePath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            bool b = NPOIHelper.ExportCommon(excelName, "", dt, filePath);
            // The response carries the generated name without extension. Success or Error depends
            // only on whether ExportCommon returns true.
            return SuccessResult(excelName, (b ? ResultCode.Success : ResultCode.Error), "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 开启导出 /UserAddress/postUserAddressExcelList?where= and xx=1 导出表 与分页同理 ，用于excel所有数据
        /// 如果在此处要添加管理员验证
        /// 指定表格名，指定时间格式，指定表头（表头需要指定2个表头，第一个是英文注解，可在控制器中自行设定过滤字段），导出前50列
        /// 返回可访问路径
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostUserAddressExcelList([FromBody]UserAddressExcelDto model)
        {
            // ExcelData receives the posted model together with the caller's userId. Its returned
            // string is sent back as data, always with ResultCode.Success.
            string error = UserAddressService.ExcelData(model, userId, "", null);
            return SuccessResult(error, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }


    }
}
