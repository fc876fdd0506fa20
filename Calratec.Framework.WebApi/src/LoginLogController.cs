/*
 * Actions for login log records pass request data to a static LoginLogService and turn positive
 * affected-row counts into ResultCode.Success and anything else into Error. Ids are ints here, and
 * Insert does not assign one. Paging and Excel export build the same optional time and creator
 * filters and send the values as parameters. Export can also narrow to a comma-separated list of
 * selected ids quoted into an IN clause. Imported rows go through ExcelData, whose returned string
 * only decides the result code.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi.App_Class;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Calratec.Framework.Domain.Entities.Model;

namespace Calratec.Framework.WebApi
{
    public class LoginLogController : BaseController
    {
        private static readonly LoginLogService LoginLogService = new LoginLogService();
        public HttpResponseMessage PostLoginLogAppend(Domain.Entities.Model.Dto.LoginLogDto model)
        {
            var now = DateTime.Now;
            // Only CreateId and CreateTime are stamped; Id is left as sent.
            model.CreateId = userId;
            model.CreateTime = now;
            int result = LoginLogService.Insert(model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        public HttpResponseMessage PostLoginLogUpdate(Domain.Entities.Model.Dto.LoginLogDto model)
        {
            var curr = LoginLogService.Single(model.Id);
            if (curr == null) return SuccessResult("", ResultCode.Error);

            // The loaded record only proves existence; the update writes a new mapping of the
            // incoming DTO.
            curr = model.ToDtoMapper<Domain.Entities.Model.Dto.LoginLogDto, LoginLog>();

            int result = LoginLogService.Update(curr);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);

        }

        [HttpGet]
        public HttpResponseMessage GetLoginLogPage()
        {
            var page = GetPageParam<Domain.Entities.Model.Dto.LoginLogDto>("", "", " desc ");

            int totalRecord = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string queryUserId = QueryString("userId");


            // The time clause is added only when ToDateTimes returns false for both stime and
            // etime.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and createTime>=@stime and createTime<=@etime";
            // The creator filter is added only when the userId query value is not blank.
            if (!string.IsNullOrWhiteSpace(queryUserId))
                page.where += " and CreateId=@userid";
            // The offset is pageIndex times pageSize: pageIndex 1 with pageSize 20 skips 20 rows
            // and fetches the next 20.
            page.pageData = LoginLogService.QueryPage(page.@where,
                string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", page.pageIndex * page.pageSize, page.pageSize), page.orders, out totalRecord, new
                {
                   userId=queryUserId,
                    stime = stime,          //开始时间，2018/1/1
                    etime = etime          //结束时间，2018/1/1
                }).ToDtoMapperList<LoginLog, Domain.Entities.Model.Dto.LoginLogDto>();

            // Ceiling division, as in the paging above: 7 records at pageSize 5 give 2 pages, and
            // a pageSize of zero throws.
            page.pageMax = totalRecord % page.pageSize == 0 ? totalRecord / page.pageSize : totalRecord / page.pageSize + 1;
            page.pageTotal = totalRecord;
            page.where = string.Empty;
            page.orders = string.Empty;

            return SuccessResult(page);
        }

        [HttpGet]
        public HttpResponseMessage GetLoginLog(int id)
        {
            var model = LoginLogService.Single(id);
            return SuccessResult(model);
        }

        [HttpGet]
        public HttpResponseMessage GetLoginLogQuery()
        {
            var list = LoginLogService.Query("");
            return SuccessResult(list);
        }

        [HttpGet]
        public HttpResponseMessage GetLoginLogAll()
        {
            var list = LoginLogService.Query("");
            return SuccessResult(list);
        }
        [HttpPost]
        public HttpResponseMessage PostLoginLogDelete([FromBody] int id)
        {
            int result = LoginLogService.Delete(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostLoginLogDeleteWhere([FromBody] string id)
        {
            // Unlike header-based deletion, the comma-separated ids come from the body value
            // itself and pass through GetStrs into the IN clause.
            var result=LoginLogService.DeleteWhere(" id in ("+GetStrs(id)+")");
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostLoginLogIsShow([FromBody]int id)
        {
            // The toggle is left to the service's UpdateIsShow, which takes only the id.
            int result =LoginLogService.UpdateIsShow(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostLoginLogOrders([FromBody] PostOrdersViewModel models)
        {
            // The view model's id is converted with ToInt, which is given 0, before being passed
            // with orders.
            int result = LoginLogService.UpdateOrders(new { id = models.id.ToInt(0), orders = models.orders });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetLoginLogExcel()
        {
            // GetPageParam supplies the where and orders text here; the export adds no OFFSET, so
            // every matching row is exported.
            var page = GetPageParam<Domain.Entities.Model.Dto.LoginLogDto>("", "", " desc ");

            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string queryUserId = QueryString("userId");
            string selectids = QueryString("selectids");


            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and createTime>=@stime and createTime<=@etime";
            if (!string.IsNullOrWhiteSpace(queryUserId))
                page.where += " and CreateId=@userid";
            if (!string.IsNullOrWhiteSpace(selectids))
            {
                var ids=string.Empty;
                // Spaces are removed before splitting, so "3, 5" becomes the values 3 and 5.
                foreach (var val in selectids.Replace(" ", "").Split(','))
                {
                    // Each value is wrapped in single quotes with any inner quote doubled, so 3,5
                    // builds '3','5', and the trailing comma is trimmed below.
                    ids += "'"+val.Replace("'", "''")+"',";
                }
                page.where += " and id in(" + ids.TrimEnd(',') + ")";
            }
            string queryColumns = GetQueryExcelTable();
            string excelName = GetExcelName("");

            // The filters and page orders are appended after where 1=1, and the anonymous object
            // supplies the parameter values they name.
            var excelTable = LoginLogService.QueryExcelTable("select " + queryColumns + " from LoginLog where 1=1 " + page.where + " " + page.orders, new
            {
                userId = queryUserId,
                stime = stime,
                etime = etime
            });
            string siteRoot = HttpContext.Current.Server.MapPath("~/");
            bool result = NPOIHelper.ExportCommon(excelName, string.Empty, excelTable, siteRoot);

            return SuccessResult(excelName, result ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostLoginLogExcelList([FromBody] List<Domain.Entities.Model.Dto.LoginLogDto> list)
        {
            var error = LoginLogService.ExcelData(list, userId, "");

            // Any non-empty error text means Error; the text itself is not returned to the caller.
            return SuccessResult("", error.Length > 0 ? ResultCode.Error : ResultCode.Success);
        }
    }
}
