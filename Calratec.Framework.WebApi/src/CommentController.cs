/*
 * Exposes HTTP endpoints for comments: posting, editing, listing with filters and paging,
 * deleting, reordering, toggling display, and Excel export and import. Every action delegates
 * storage to the static CommentService, and the controller builds SQL WHERE fragments with named
 * parameters for it. Posting a comment also touches the orders table and RechargeService, so one
 * request can write to three places. The userId, platform and paging helpers come from
 * BaseController.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi.App_Class;
using SS.WebApi.Models;
using System;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Calratec.Framework.Domain.Entities.Model;

namespace Calratec.Framework.WebApi
{
    public class CommentController : BaseController
    {


        /// <summary>
        /// These services are static, so one instance of each is shared by every request and every
        /// controller instance.
        /// </summary>
        private static readonly CommentService CommentService = new CommentService();
        private static readonly RechargeService RechargeService = new RechargeService();
        private static readonly ProductSpuService ProductSpuService = new ProductSpuService();
        public HttpResponseMessage PostCommentAppend(Domain.Entities.Model.Dto.CommentDto model)
        {
            var now = DateTime.Now;
            model.CreateId = userId;
            model.Id = Guid.NewGuid().ToString();
            model.Ip = Common.GetIP();
            model.Address = GetAddress(model.Ip);
            model.CreateTime = now;
            // If no product matches UnionId, goods is null and TableName is stored as null.
            var goods =  ProductSpuService.Single(model.UnionId);
            model.TableName = goods?.Title;
            // A nonzero count means the parent order already has recNum set, which marks it as
            // already reviewed.
            int isExist = Count("select count(1) from orders where recNum>0 and id=@ParentId", new { ParentId = model.ParentId });

                // Only status 10 on a not-yet-reviewed order is saved; any other request still
                // falls through to the success result without writing anything.
                if (isExist == 0 && model.Status == 10) CommentService.Insert(model);

                if (isExist == 0 && model.Status == 10)
                {
                    // Setting recNum to 1 makes the count above return 1 next time, so a second
                    // comment on the same order gets neither an insert nor another credit.
                    CommentService.Execute(" update orders set recNum=1 where id=@ParentId", new { ParentId = model.ParentId });
                    //评价成功赠送200元
                    Domain.Entities.Model.Dto.RechargeDto rm = new Domain.Entities.Model.Dto.RechargeDto();
                    rm.CreateId = userId;
                    rm.Id = Guid.NewGuid().ToString();
                    rm.Price = 200;
                    rm.Title = "用户评价";
                    rm.CreateTime = DateTime.Now;
                    // The credit is linked to the order id, not to the new comment's id.
                    rm.UnionId = model.ParentId;
                    RechargeService.Insert(rm);
                }
           

            return SuccessResult("");
        }

        public HttpResponseMessage PostCommentUpdate(Domain.Entities.Model.Dto.CommentDto model)
        {
            // The stored row is loaded first so that CreateId and CreateTime can be carried over,
            // which stops a caller from changing who wrote the comment or when.
            var curr = CommentService.Single(model.Id);
            if (curr == null) return SuccessResult("", ResultCode.Error);
            model.CreateId = curr.CreateId;
            model.CreateTime = curr.CreateTime;
            curr = model.ToDtoMapper<Domain.Entities.Model.Dto.CommentDto, Comment>();

            int result = CommentService.Update(curr);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);

        }

        [HttpGet]
        public HttpResponseMessage GetCommentPage()
        {
            // The WHERE and ORDER fragments start from GetPageParam, and the filters below append
            // to them.
            var page = GetPageParam<Domain.Entities.Model.Dto.CommentDto>("", "", " desc ");

            int totalRecord = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            var status = ObjectExtension.ToInt(QueryString("status"), 0);
            if (status > 0)
            {
                // This is an assignment rather than an append, so with a positive status the where
                // clause is replaced and now only excludes the caller's own comments.
                page.where = " and CreateId!=@userId";
            }
            string unionId = QueryString("unionId");
            string tableName = QueryString("tableName");
            if (!string.IsNullOrEmpty(unionId))
                page.where += " and UnionId=@unionId";
            if (!string.IsNullOrWhiteSpace(tableName))
                page.where += "  and charindex(@tableName,tableName)>0  ";
            // The date-range clause is added only when both ToDateTimes calls return false;
            // otherwise stime and etime are still passed as parameters but nothing references
            // them.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and CreateTime>=@stime and CreateTime<=@etime";
            
            // The offset is pageIndex times pageSize, so pageIndex counts from zero: with
            // pageIndex 2 and pageSize 10 this fetches rows 21 to 30.
            page.pageData = CommentService.QueryPage(page.@where,
                string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", page.pageIndex * page.pageSize, page.pageSize), page.orders, out totalRecord, new
                {
                    stime = stime,          //开始时间，2018/1/1
                    etime = etime,          //结束时间，2018/1/1
                    userId = userId,
                    unionId = unionId,
                    tableName = tableName
                }).ToDtoMapperList<Comment, Domain.Entities.Model.Dto.CommentDto>();

            // This is ceiling division, so 25 records at size 10 give 3 pages and 20 give 2.
            // pageSize must be nonzero or the modulo throws.
            page.pageMax = totalRecord % page.pageSize == 0 ? totalRecord / page.pageSize : totalRecord / page.pageSize + 1;
            page.pageTotal = totalRecord;
            // The SQL fragments are cleared so that the page object returned to the caller carries
            // no query text.
            page.where = string.Empty;
            page.orders = string.Empty;

            return SuccessResult(page);
        }
        [HttpGet]
        public HttpResponseMessage GetCommentPages()
        {
            var page = GetPageParam<Domain.Entities.Model.Dto.CommentDto>(" ext ", "", " desc");

            int totalRecord = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            // A missing or unparsable day becomes 0, which means today's comments. Values other
            // than 0, 7 and 30 leave the where clause as GetPageParam set it.
            int day=QueryString("day").ToInt(0);
            if (day == 0)
            {
              page.where=" and DateDiff(dd,CreateTime,getdate())=0 ";
            }
            if (day == 7)
            {
                // DateDiff in days of 7 or less covers today plus the seven previous calendar
                // days, which is eight dates in all.
                page.where = " and DateDiff(dd,CreateTime,getdate())<=7 ";
            }
            if (day == 30)
            {
                // Despite the value 30, this selects the current calendar month, because it
                // compares the month difference with zero.
                page.where = " and DateDiff(mm,CreateTime,getdate())=0 ";
            }
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and CreateTime>=@stime and CreateTime<=@etime";

            page.pageData = CommentService.QueryPages(page.@where,
                string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", page.pageIndex * page.pageSize, page.pageSize), page.orders, out totalRecord, new
                {
                    stime = stime,          //开始时间，2018/1/1
                    etime = etime,          //结束时间，2018/1/1
                    userId=userId
                }).ToDtoMapperList<Comment, Domain.Entities.Model.Dto.CommentDto>();

            page.pageMax = totalRecord % page.pageSize == 0 ? totalRecord / page.pageSize : totalRecord / page.pageSize + 1;
            page.pageTotal = totalRecord;
            page.where = string.Empty;
            page.orders = string.Empty;

            return SuccessResult(page);
        }
        [HttpGet]
        public HttpResponseMessage GetComment(string id)
        {
            var model = CommentService.Single(id);
            return SuccessResult(model);
        }

        [HttpGet]
        public HttpResponseMessage GetCommentQuery()
        {
            // The filter tags is null hides comments that were soft-deleted through the h5 branch
            // of PostCommentDelete.
            var list = CommentService.Query(" and CreateId=@userId and tags is null order by CreateTime desc",new { userId = userId});
            return SuccessResult(list);
        }

        [HttpGet]
        public HttpResponseMessage GetCommentAll()
        {
            var list = CommentService.Query("");
            return SuccessResult(list);
        }
        [HttpPost]
        public HttpResponseMessage PostCommentDelete([FromBody] string id)
        {
            // A comment that has any child comment, meaning a row whose ParentId is this id, is
            // refused before any delete happens.
            var item = CommentService.Singles(" and ParentId=@id", new { id });
            if (item != null)
            {
                   return SuccessResult("评论被用户评论不能删除", ResultCode.Error);
            }
            var result = 0;
            // h5 clients only mark the row with tags='1', so it disappears from GetCommentQuery
            // but stays in the table. Other platforms remove the row.
            if (platform == "h5")
            {
                result = CommentService.Execute("update comment set tags='1' where id=@id", new { id });

            }
            else
            {
                result = CommentService.Delete(id);

            }
           
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }
        [HttpPost]
        public HttpResponseMessage PostCommentDeleteWhere([FromBody] string id)
        {
            // The ids are read from the request header named ids rather than from the body, and
            // GetStrs turns them into the contents of the IN list.
            var ids = HttpContext.Current.Request.Headers["ids"];
            var result=CommentService.DeleteWhere(" id in ("+GetStrs(ids)+")");
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostCommentIsShow([FromBody]string id)
        {
            // The lookup first makes a missing id return Error without calling UpdateIsShow.
            var model = CommentService.Single(id);
            if (model == null) return SuccessResult("", ResultCode.Error);

            int result = CommentService.UpdateIsShow(id);
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostCommentOrders([FromBody] PostOrdersViewModel models)
        {
            int result = CommentService.UpdateOrders(new { id = models.id, orders = models.orders });
            return SuccessResult("", result > 0 ? ResultCode.Success : ResultCode.Error);
        }

        [HttpGet]
        public HttpResponseMessage GetCommentExcel()
        {
            var page = GetPageParam<Comment>("", "", " desc ");

            string stime = QueryString("stime");
            string etime = QueryString("etime");


            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                page.where += " and CreateTime>=@stime and CreateTime<=@etime";
           

            string queryColumns = GetQueryExcelTable();
            string excelName = GetExcelName("");

            // The clause where 1=1 lets every appended filter begin with and. The top clause caps
            // the export at maxTable rows.
            var excelTable = CommentService.QueryExcelTable(string.Format("select top {0} {1} from Comment where 1=1 {2} {3}", maxTable, queryColumns, page.where, page.orders), new
            {
                stime = stime,
                etime = etime
            });
            string siteRoot = HttpContext.Current.Server.MapPath("~/");
            // The workbook is written under the site root, and the file name is returned so the
            // client can fetch it.
            bool result = NPOIHelper.ExportCommon(excelName, string.Empty, excelTable, siteRoot);

            return SuccessResult(excelName, result ? ResultCode.Success : ResultCode.Error);
        }

        [HttpPost]
        public HttpResponseMessage PostCommentExcelList([FromBody] Domain.Entities.Model.Dto.CommentExcelDto model)
        {
            // Whatever ExcelData returns is sent back as the response data, and the result code is
            // always the default.
            var error = CommentService.ExcelData(model, userId, "");


            return SuccessResult(error);
        }
    }
}
