/*
 * Exposes HTTP endpoints for a user's liked items, passing each request to one shared
 * UserLikeService and wrapping every outcome with SuccessResult and a date format. Writes stamp
 * the caller's userId and creation time, and success depends on whether the service reports a
 * positive affected-row count. List and Excel endpoints build a SQL where fragment from
 * query-string values and pass the values separately as named parameters. Paging turns a
 * zero-based page index into an OFFSET/FETCH clause, and the export writes a file under the
 * application root.
 */
using Newtonsoft.Json.Linq;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using SS.WebApi.Models;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Web;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    public class UserLikeController : BaseController
    { 
        /// <summary>
        /// A single static instance serves every request and every controller instance.
        /// </summary>
        readonly static UserLikeService UserLikeService = new UserLikeService();
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HttpResponseMessage PostUserLikeAppend(UserLikeDto model)
        {
            DateTime createTime = System.DateTime.Now;
            // The caller's userId overwrites whatever UserId the client sent, so a record is
            // always attributed to the signed-in user.
            model.UserId = this.userId;
            model.CreateTime = createTime;
            int rs = UserLikeService.Insert(model);
            // An insert that affects zero rows becomes ResultCode.Error instead of an exception.
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        ///  修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HttpResponseMessage PostUserLikeUpdate(UserLikeDto model)
        {
            var EntityModel = UserLikeService.Single(model.Id);

            // The lookup only checks that the row exists, and a missing id returns Error before
            // any update runs.
            if (EntityModel == null) return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");

            // The fetched entity is replaced entirely by the mapped DTO, so the update writes the
            // client's field values, not a merge with the stored row.
            EntityModel = model.ToDtoMapper<UserLikeDto, UserLike>();

            int rs = UserLikeService.Update(EntityModel);
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserLikePage()
        {
            var pageParam = this.GetPageParam<UserLikeDto>("");

            int totalCount = 0;
             
            string stime = this.QueryString("stime");
            string etime = this.QueryString("etime");
            string customerId = this.QueryString("userId");

          
            // The filter is added only when a userId query value is present, and that value is
            // bound to the @customerId parameter passed below.
            if (!string.IsNullOrWhiteSpace(customerId)) pageParam.where += "  and userId=@customerId";

            // The date range is applied only when ToDateTimes returns false for both stime and
            // etime, and then both bounds are inclusive.
            if (!stime.ToDateTimes() && !etime.ToDateTimes()) pageParam.where += " and a.CreateTime>=@stime and a.CreateTime<=@etime";
            // The page index is zero-based, so pageIndex 2 with pageSize 10 yields OFFSET 20 ROWS
            // FETCH NEXT 10 ROWS ONLY.
            var list = UserLikeService.QueryPage(pageParam.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", pageParam.pageIndex * pageParam.pageSize, pageParam.pageSize), pageParam.orders, out totalCount, new { stime = stime, etime = etime, customerId = customerId });


            pageParam.pageData = list.ToDtoMapperList<UserLike, UserLikeDto>();

            // The page count is rounded up, so 25 rows at 10 per page gives 2 whole pages plus 1,
            // or 3.
            pageParam.pageMax = totalCount % pageParam.pageSize == 0 ? totalCount / pageParam.pageSize : totalCount / pageParam.pageSize + 1;
            pageParam.pageTotal = totalCount;

            //clear
            pageParam.where = string.Empty;
            // pageParam itself is the response body, so clearing where and orders keeps the SQL
            // fragments built above out of the returned JSON.
            pageParam.orders = string.Empty;

            return SuccessResult(pageParam, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserLike(int id)
        {
            var model = UserLikeService.Single(id);

            return SuccessResult(model, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// APP商品收藏列表
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public  HttpResponseMessage GetUserLikeQuery()
        {
            string sql = string.Empty;
            // The userId filter applies only when the platform is "h5", and other callers get the
            // query without a user restriction.
            if(platform== "h5") sql += " and a.userId=@userId";
            var ls = UserLikeService.QueryProductSpu(sql, new { userId= userId }); 
            return SuccessResult(ls, ResultCode.Success, "yyyy-MM-dd HH:mm");

        }


        /// <summary>
        /// APP商品收藏列表
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserLikeAll()
        {        
            // An empty condition string is passed, so no filter is added.
            var ls = UserLikeService.Query(""); 
            return SuccessResult(ls, ResultCode.Success, "yyyy-MM-dd HH:mm");

        }



        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserLikeDelete([FromBody]int id)
        {
            int rs = UserLikeService.Delete(id);
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }

        [HttpGet]
        public HttpResponseMessage GetUserLikeDeleteWhere(string id)
        {
            // Matching is on tagId, not the row id, and only the current user's rows qualify.
            int rs = UserLikeService.DeleteWhere("  tagId=@id and userId=@userId ", new { id = id ,userId= this.userId });
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }

        [HttpPost]
        public HttpResponseMessage PostUserLikeDeleteWhere([FromBody]string id)
        {
            string ids = HttpContext.Current.Request.Headers["ids"];
            // The "ids" header is split on commas, trimmed, and reduced to integer entries, so "
            // 3, x,5" becomes "3,5" and a missing header becomes an empty string.
            ids = string.Join(",", (ids ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => { int n; return int.TryParse(s, out n); }));
            // The id list is built into the SQL text itself, so it relies on the integer filtering
            // above, and no parameters are passed.
            int rs = UserLikeService.DeleteWhere(" id in ("+ GetStrs(ids) +")",null );
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }
          
        [HttpPost]
        public HttpResponseMessage PostUserLikeIsShow([FromBody] int id)
        {
            var EntityModel = UserLikeService.Single(id);

            if (EntityModel == null) return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
             
            // The existence check above returns Error for an unknown id before this update is
            // attempted.
            int rs =  UserLikeService.UpdateIsShow(id);
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostUserLikeOrders([FromBody]PostOrdersViewModel models)
        {
            // models.id is converted with ToInt, while orders is passed through as received.
            int rs = UserLikeService.UpdateOrders(new { id = models.id.ToInt(), orders = models.orders });
            return SuccessResult("", rs > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }

       /// <summary>
       ///  导出excel
       /// </summary>
       /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetUserLikeExcel()
        {
            var pageParam = this.GetPageParam<UserLike>("");

            string stime = this.QueryString("stime");
            string etime = this.QueryString("etime"); 
            // The columns here have no "a." prefix because the query below reads UserLike directly
            // instead of a joined alias.
            if (!stime.ToDateTimes() && !etime.ToDateTimes()) pageParam.where += " and CreateTime>=@stime and CreateTime<=@etime"; 

            var columns = GetQueryExcelTable();

            string excelName = GetExcelName("");
            // maxTable caps the exported row count, and the where fragment starts with "and", so
            // it follows the "1=1" placeholder.
            var dtTable = UserLikeService.QueryExcelTable(string.Format("select top {0} {1} from UserLike where 1=1 {2} {3}",maxTable, columns, pageParam.where, pageParam.orders), new { stime = stime, etime = etime});
            string strPath = System.Web.Hosting.HostingEnvironment.MapPath("~/");
            // The workbook is written under the application root, and the response carries the
            // generated file name whether or not the export succeeded.
            bool success = NPOIHelper.ExportCommon(excelName,"", dtTable, strPath);
            return SuccessResult(excelName, success ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
        }

       
        
        [HttpPost]
        public HttpResponseMessage PostUserLikeExcelList([FromBody] UserLikeExcelDto model)
        {
            string error = UserLikeService.ExcelData(model, userId, "");
            // Whatever message the service returns is sent with ResultCode.Success, so the caller
            // must inspect the text to detect import errors.
            return SuccessResult(error, ResultCode.Success, "yyyy-MM-dd HH:mm");
        }

    }
}
