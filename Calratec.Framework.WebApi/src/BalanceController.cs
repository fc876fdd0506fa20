/*
 * Exposes HTTP endpoints for creating, editing, listing, deleting, reordering and exporting
 * balance records, each delegating storage to a shared BalanceService. The caller's identity
 * (userId) and client type (platform) come from BaseController and decide both ownership stamps
 * and access filters. On the "h5" and "mp" platforms, update, delete and paging are restricted to
 * records the caller created; other platforms skip those checks. Results are wrapped by
 * SuccessResult with a code chosen from the service's affected-row count or return flag.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using SS.WebApi.Models;

namespace Calratec.Framework.WebApi
{
    public class BalanceController : BaseController
    {
        /// <summary>
        /// One static service instance is shared by every controller instance and request.
        /// </summary>
        private static readonly BalanceService BalanceService = new BalanceService();

        public HttpResponseMessage PostBalanceAppend(BalanceDto model)
        {
            var nowTime = DateTime.Now;
            // Both creator and owner are stamped with the current caller, ignoring whatever the
            // client posted.
            model.CreateId = userId;
            model.UserId= userId;
            model.Id = Guid.NewGuid().ToString();
            model.CreateTime = nowTime;
            var result = BalanceService.Insert(model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);            
        }

        public HttpResponseMessage PostBalanceUpdate(BalanceDto model)
        {
            // The stored row is loaded first; a missing id ends with an error code before anything
            // is written.
            Balance oldModel = BalanceService.Single(model.Id);
            if (oldModel == null) return SuccessResult("", ResultCode.Error);
            if ((platform == "h5" || platform == "mp") && oldModel.CreateId != userId) return SuccessResult("", ResultCode.Error);
            // Creator, owner and creation time are copied from the stored row, so posted values
            // for these fields are discarded while every other field comes from the request.
            model.CreateId = oldModel.CreateId;
            model.UserId = oldModel.UserId;
            model.CreateTime = oldModel.CreateTime;
            oldModel = model.ToDtoMapper<BalanceDto, Balance>();            
            int result = BalanceService.Update(oldModel);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);            
        }

        [HttpGet]
        public HttpResponseMessage GetBalancePage()
        {
            var pageModel = GetPageParam<BalanceDto>("", "", " desc ");
            int pageTotal = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            int isPrice = QueryString("isPrice").ToInt(-1);
            // The time-range filter is appended only when ToDateTimes returns false for both stime
            // and etime; the values are bound as parameters, not spliced in.
            if (!stime.ToDateTimes(DateTime.MinValue) && !etime.ToDateTimes(DateTime.MinValue))
            {
                pageModel.where += string.Format(" and CreateTime>=@stime and CreateTime<=@etime");
            }

            // Any isPrice other than 1 or 0, including the -1 default for a missing value, adds no
            // price filter.
            if (isPrice == 1) pageModel.where += " and Price>0";
            if (isPrice == 0) pageModel.where += " and Price<0";

            if (platform == "h5") pageModel.where += " and CreateId=@userId";
            // The mp filter uses its own parameter name, bound below to the same userId value as
            // the h5 filter.
            if (platform == "mp") pageModel.where += " and CreateId=@userIds";

            // The offset is pageIndex times pageSize, so pageIndex counts from zero: index 2 with
            // size 10 skips 20 rows.
            pageModel.pageData = BalanceService.QueryPage(pageModel.where, $" OFFSET {pageModel.pageIndex * pageModel.pageSize} ROWS FETCH NEXT {pageModel.pageSize} ROWS ONLY", pageModel.orders, out pageTotal, new { stime, etime, userId, userIds = userId }).ToDtoMapperList<Balance, BalanceDto>();
            // Ceiling division: 45 rows at size 10 gives 4 + 1 = 5 pages, while 40 rows gives
            // exactly 4.
            pageModel.pageMax = pageTotal % pageModel.pageSize == 0 ? pageTotal / pageModel.pageSize : (pageTotal / pageModel.pageSize) + 1;
            pageModel.pageTotal = pageTotal;
            // The SQL fragments are cleared so they are not echoed back in the response.
            pageModel.where = string.Empty;
            pageModel.orders = string.Empty;
            return SuccessResult(pageModel, ResultCode.Success);
        }

        [HttpGet]
        public HttpResponseMessage GetBalance(string id)
        {
            var oldModel = BalanceService.Single(id);
            return SuccessResult(oldModel, ResultCode.Success);
        }

        [HttpGet]
        public HttpResponseMessage GetBalanceQuery()
        {
            // This endpoint and GetBalanceAll make the identical call.
            var tModel = BalanceService.Query("");
            return SuccessResult(tModel, ResultCode.Success);
        }

        [HttpGet]
        public HttpResponseMessage GetBalanceAll()
        {
            var tModel = BalanceService.Query("");
            return SuccessResult(tModel, ResultCode.Success);
        }

        [HttpPost]
        public HttpResponseMessage PostBalanceDelete([FromBody] string id)
        {
            var oldModel = BalanceService.Single(id);
            // On h5/mp a missing or foreign record is rejected; on other platforms Delete runs
            // directly and its row count decides the result.
            if ((platform == "h5" || platform == "mp") && (oldModel == null || oldModel.CreateId != userId)) return SuccessResult("", ResultCode.Error);
            var result = BalanceService.Delete(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostBalanceIsShow([FromBody] string id)
        {
            var result = BalanceService.UpdateIsShow(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostBalanceOrders([FromBody] SS.WebApi.Models.PostOrdersViewModel models)
        {
            var result = BalanceService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetBalanceExcel()
        {
            string pageOrder = QueryString("pageOrder");
            string pageSort = QueryString("pageSort");
            string orders = " order by CreateTime desc";
            // A client sort is used only when the column matches an identifier pattern and the
            // direction is asc or desc, case-insensitively; otherwise creation time descending
            // applies.
            if (!string.IsNullOrWhiteSpace(pageOrder) && !string.IsNullOrWhiteSpace(pageSort)
                && Regex.IsMatch(pageSort, "^[A-Za-z_][A-Za-z0-9_]*$")
                && (pageOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) || pageOrder.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                orders = " order by " + pageSort + " " + pageOrder;
            }
            string colList = GetQueryExcelTable();
            string excelName = GetExcelName("");
            DataTable dataTable = BalanceService.QueryExcelTable("select " + colList + " from Balance where 1=1  " + orders);
            var rootDir = HostingEnvironment.MapPath("~/");
            // The workbook is written under the site root, and the file name is returned either
            // way, with the code reporting success.
            bool isOk = NPOIHelper.ExportCommon(excelName, "", dataTable, rootDir);
            return SuccessResult(excelName, isOk ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostBalanceExcelList([FromBody] BalanceExcelDto model)
        {
            var result = BalanceService.ExcelData(model, userId, "");
            return SuccessResult(result, ResultCode.Success);
        }
    }
}
