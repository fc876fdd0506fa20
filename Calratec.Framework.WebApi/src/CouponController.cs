/*
 * Web API endpoints for coupons. Each action reads request data and calls one static CouponService
 * instance. It then wraps the outcome with SuccessResult, where a positive affected-row count
 * means ResultCode.Success and anything else means ResultCode.Error. Paging adds optional time
 * bounds to a where clause, sends the values as named parameters, and derives the page count from
 * the total the service reports. Excel export builds a select with an order clause and writes the
 * file under the site root. GetCouponUsers labels each coupon matching the controller's userId by
 * expiry, use and a query amount.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi.App_Class;
using SS.WebApi.Models;
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using Calratec.Framework.Domain.Entities.Model;

namespace Calratec.Framework.WebApi
{
    public class CouponController : BaseController
    {
        /// <summary>
        /// One service instance lives in the static field and is used by every request to this
        /// controller.
        /// </summary>
        private static readonly CouponService CouponService = new CouponService();
        public HttpResponseMessage PostCouponAppend(Domain.Entities.Model.Dto.CouponDto model)
        {
            var now = DateTime.Now;
            model.CreateId = userId;
            // The Id is always a new GUID string, and CreateId and CreateTime are stamped here, so
            // any values the client sends for these three fields are overwritten.
            model.Id = Guid.NewGuid().ToString();
            model.CreateTime = now;
            int result = CouponService.Insert(model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        public HttpResponseMessage PostCouponUpdate(Domain.Entities.Model.Dto.CouponDto model)
        {
            var curr = CouponService.Single(model.Id);
            // The lookup only checks that the record exists; an unknown Id returns Error and
            // nothing is updated.
            if (curr == null) return SuccessResult("", ResultCode.Error);

            // curr is replaced by a fresh mapping of the incoming DTO, so the update writes what
            // the client sent rather than merging it into the loaded record.
            curr = model.ToDtoMapper<Domain.Entities.Model.Dto.CouponDto, Coupon>();

            int result = CouponService.Update(curr);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);

        }

        [HttpGet]
        public HttpResponseMessage GetCouponPage()
        {
            var page = GetPageParam<Domain.Entities.Model.Dto.CouponDto>("", "", " desc ");

            int totalRecord = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");


            // The time clause is appended only when ToDateTimes returns false for both strings;
            // the values travel as @stime and @etime parameters rather than being concatenated.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and CreateTime>=@stime and CreateTime<=@etime";
          
            // The offset is pageIndex times pageSize, so pageIndex 2 with pageSize 10 gives OFFSET
            // 20 ROWS FETCH NEXT 10 ROWS ONLY, the third page if counting from zero.
            page.pageData = CouponService.QueryPage(page.@where,
                string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", page.pageIndex * page.pageSize, page.pageSize), page.orders, out totalRecord, new
                {
                    stime = stime,          //开始时间，2018/1/1
                    etime = etime          //结束时间，2018/1/1
                }).ToDtoMapperList<Coupon, Domain.Entities.Model.Dto.CouponDto>();

            // Ceiling division: 25 records at pageSize 10 leave remainder 5, so 2 + 1 = 3 pages,
            // while 20 records give exactly 2. A pageSize of zero throws DivideByZeroException
            // here.
            page.pageMax = totalRecord % page.pageSize == 0 ? totalRecord / page.pageSize : totalRecord / page.pageSize + 1;
            page.pageTotal = totalRecord;
            // where and orders are cleared before the page object is returned, so the response
            // carries the data and counts without the query text.
            page.where = string.Empty;
            page.orders = string.Empty;

            return SuccessResult(page);
        }

        [HttpGet]
        public HttpResponseMessage GetCoupon(string id)
        {
            var model = CouponService.Single(id);
            return SuccessResult(model);
        }

        [HttpGet]
        public HttpResponseMessage GetCouponQuery()
        {
            var list = CouponService.Query("");
            return SuccessResult(list);
        }

        [HttpGet]
        public HttpResponseMessage GetCouponAll()
        {
            // Same empty-condition Query call as GetCouponQuery.
            var list = CouponService.Query("");
            return SuccessResult(list);
        }
        [HttpPost]
        public HttpResponseMessage PostCouponDelete([FromBody] string id)
        {
            int result = CouponService.Delete(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostCouponDeleteWhere([FromBody] string id)
        {
            // The ids come from the request header named ids; the body parameter id is not read.
            var ids = HttpContext.Current.Request.Headers["ids"];
            // GetStrs turns the header text into the list placed inside the IN clause, which is
            // concatenated into the condition.
            var result=CouponService.DeleteWhere(" id in ("+GetStrs(ids)+")");
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostCouponIsShow([FromBody]string id)
        {
            var model = CouponService.Single(id);
            if (model == null) return SuccessResult("", ResultCode.Error);
            // IsShow is flipped on the loaded record, and the whole record is then saved.
            model.IsShow = !model.IsShow;
            int result = CouponService.Update(model);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostCouponOrders([FromBody] PostOrdersViewModel models)
        {
            int result = CouponService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetCouponExcel()
        {
            string pageOrder = QueryString("pageOrder");
            string pageSort = QueryString("pageSort");

            string order = " order by CreateTime desc";

            // The client's sort is used only when both values are present and each matches ^\w+$,
            // meaning word characters only; otherwise the newest-first default stays.
            if (!string.IsNullOrWhiteSpace(pageOrder) && !string.IsNullOrWhiteSpace(pageSort)
                && Regex.IsMatch(pageOrder, @"^\w+$") && Regex.IsMatch(pageSort, @"^\w+$"))
            {
                // For example, pageSort Name and pageOrder asc give " order by Name asc".
                order = " order by " + pageSort + " " + pageOrder;
            }

            string queryColumns = GetQueryExcelTable();
            string excelName = GetExcelName("");

            // where 1=1 gives a fixed clause ahead of the order text.
            var excelTable = CouponService.QueryExcelTable("select " + queryColumns + " from Coupon where 1=1  " + order);
            string siteRoot = HttpContext.Current.Server.MapPath("~/");
            bool result = NPOIHelper.ExportCommon(excelName, string.Empty, excelTable, siteRoot);

            // The file name is returned whether or not ExportCommon succeeded; only the result
            // code depends on its bool.
            return SuccessResult(excelName, result ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostCouponExcelList([FromBody] Domain.Entities.Model.Dto.CouponExcelDto model)
        {
            var error = CouponService.ExcelData(model, userId, "");

            return SuccessResult(error);
        }
        [HttpGet]
        public HttpResponseMessage GetCouponUsers()
        {
            // val is the amount from the query string that each coupon is judged against.
            var val = QueryString("val").ToDecimal();
            var list = UserCouponService.Querys(" and userId=@userId ",new {userId=userId}).ToList();
            foreach (var item in list)
            {
                // Every item starts with the default label, and the checks below may override it.
                item.Text = "去使用";
                // Expiry is checked first, so a coupon whose OffDate is past is labeled expired
                // even if IsUse is true.
                if (item.OffDate != null && item.OffDate.Value < DateTime.Now)
                {
                    item.Text = "已失效";
                }
                else if (item.IsUse)
                {
                    item.Text = "已使用";
                }
                else
                {
                    // Either a coupon value or a price limit above val sets the not-yet-effective
                    // label; with val 50, a PriceLimit of 100 sets it.
                    if (item.CouponVal > val && val != null)
                        item.Text = "未生效";
                    if (item.PriceLimit > val && val != null)
                        item.Text = "未生效";
                }
            }
            return SuccessResult(list);
        }
    }
}
