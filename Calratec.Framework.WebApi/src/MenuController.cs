/*
 * Exposes HTTP endpoints for menu records: add, update, paged listing, single and full lookups,
 * single and bulk deletion, a visibility toggle, ordering, and Excel export and import. Every
 * action calls one static MenuService shared by all requests, and every action answers through
 * SuccessResult with the same "yyyy-MM-dd HH:mm" date format. Filters are SQL fragments starting
 * with " and ", and their values are passed as named parameters. Most write actions report Success
 * only when the service returns a positive affected-row count.
 */
using log4net;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using SS.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
   /// <summary>
   /// 菜单表接口控制器
   /// </summary>
   public class MenuController : BaseController
   {
       readonly static MenuService MenuService = new MenuService();
       /// <summary>
       /// 添加
       /// </summary>
       public HttpResponseMessage PostMenuAppend(MenuDto model)
       {
           // Rejects the insert when any row already has the same Name.
           if (MenuService.Singles("   and Name=@Name", new { Name = model.Name }) != null) return SuccessResult("填写的名称已存在", ResultCode.Error, "yyyy-MM-dd HH:mm");
           // Creation time and creator are set on the server, so values sent by the client for
           // these fields are overwritten.
           model.CreateTime = DateTime.Now;
           model.CreateId = userId;
        
           var i = MenuService.InsertAndButton(model);

           return SuccessResult("", i > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
       }
         /// <summary>
       /// 修改
       /// </summary>
       public HttpResponseMessage PostMenuUpdate(MenuDto model)
       {
           // The id<>@id clause leaves out the row being edited, so saving a menu with its
           // unchanged name passes the duplicate check.
           if (MenuService.Singles("  and Name=@Name and id<>@id", new { Name = model.Name,id=model.Id }) != null) return SuccessResult("填写的名称已存在", ResultCode.Error, "yyyy-MM-dd HH:mm");
           var i = MenuService.UpdateAndButton(model);

           return SuccessResult("", i > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
       }
        /// <summary>
       /// 分页查询
       /// </summary>
      [HttpGet]
       public HttpResponseMessage GetMenuPage()
       {
           var m = GetPageParam<Calratec.Framework.Domain.Entities.Model.Menu>("", "", " desc ");
        int count = 0;
        // The raw query-string values are bound as @name, @stime and @etime. The time range is
        // added only when both times pass the ToDateTimes check. The name filter uses charindex,
        // which makes it a substring match.
        var name = QueryString("name");
        var stime = QueryString("stime");
        var etime = QueryString("etime");
 //时间查询
 if (!stime.ToDateTimes(default(DateTime)) && !etime.ToDateTimes(default(DateTime)))m.where += " and CreateTime>=@stime and CreateTime<=@etime";
 
   //开始构造模糊查询

 if (!string.IsNullOrEmpty(name))m.where += "  and charindex(@name,name)>0" ;
        
    //结束构造模糊查询

 var pageData = MenuService.QueryPage(m.where, string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", m.pageIndex * m.pageSize, m.pageSize), m.orders, out count, new { name =name , stime =stime , etime =etime  }).ToList();
        // OFFSET is pageIndex*pageSize, so pageIndex is zero-based: pageIndex 2 with pageSize 10
        // skips 20 rows.
        m.pageData = pageData;
        // This is a ceiling division. With count 25 and pageSize 10, 25%10 is 5, so pageMax is
        // 2+1=3. With count 20 it is exactly 2.
        m.pageMax = count % m.pageSize == 0 ? count / m.pageSize : (count / m.pageSize) + 1;
        m.pageTotal = count;
        // Clears the SQL fragments before m is serialized into the response.
        m.where = string.Empty; m.orders = string.Empty;
        return SuccessResult(m, ResultCode.Success, "yyyy-MM-dd HH:mm");
      
       }


      #region 
      
      /// <summary>
       /// 获取菜单表一条数据
       /// </summary>
      [HttpGet]
       public HttpResponseMessage GetMenu(int id)
       {
           // Reports Success even when no row matches and model is null.
           var model = MenuService.Single(id);
           return SuccessResult(model, ResultCode.Success, "yyyy-MM-dd HH:mm");
       }

           /// <summary>
       /// 获取菜单表所有数据
       /// </summary>
      [HttpGet]
       public HttpResponseMessage GetMenuAll()
       {
           // A missing or non-numeric id becomes 0, and then no row is excluded. A positive id
           // leaves that row out of the list.
           int tempId = QueryString("id").ToInt(0);
           string otherWhere="";
           if(tempId>0){otherWhere=" and id<>@id";}
           // Only Id, ParentId, Name and NameEnglish are returned for each row.
           var model = MenuService.Query(otherWhere,new{id=tempId}).ToList().Select(item=>new{item.Id,item.ParentId,item.Name,item.NameEnglish});
           return SuccessResult(model, ResultCode.Success, "yyyy-MM-dd HH:mm");
       }
            /// <summary>
       /// 删除
       /// </summary>
       [HttpPost]
       public HttpResponseMessage PostMenuDelete([FromBody] int id)
       {
           // Deletion is refused while any row has this id as its ParentId.
           if(MenuService.Query(" and ParentId=@ParentId",new{ParentId=id}).ToList().Count>0) return SuccessResult("请先删除子级数据", ResultCode.Error, "yyyy-MM-dd HH:mm");
           var i = MenuService.Delete(id);
           return SuccessResult("", i > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
       }
       /// <summary>
       /// 批量删除
       /// </summary>
       [HttpPost]
       public HttpResponseMessage PostMenuDeleteWhere([FromBody] string id)
       {
        // The id body parameter is not read. The ids come from the "ids" request header as a
        // comma-separated list.
        var ids=HttpContext.Current.Request.Headers["ids"];
        var idList = new List<int>();
        int parsedId;
        // Entries that do not parse as integers are dropped. For example, the header "3, x,7"
        // yields 3 and 7, which are joined as "3,7".
        foreach (var item in (ids ?? string.Empty).Split(','))
        {
            if (int.TryParse(item.Trim(), out parsedId)) idList.Add(parsedId);
        }
        // An empty result returns Error without calling the service.
        if (idList.Count == 0) return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
        var safeIds = string.Join(",", idList);
      
       var i = MenuService.DeleteWhere("  id in("+safeIds+")", null);
        // Removes rows whose ParentId is one of the listed ids. The count from this call is added
        // to the first count, so Success needs at least one deletion across both calls.
        i+= MenuService.DeleteWhere("  ParentId in(" + safeIds + ")", null);
           return SuccessResult("", i > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
       }

        /// <summary>
        /// 显示/隐藏
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostMenuIsShow([FromBody] int id)
        {
            var model = MenuService.Single(id);
            if (model == null) return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
            // Toggles the flag, so calling twice restores the original state.
            model.IsShow =!model.IsShow;
             var i = MenuService.Update(model);
           return SuccessResult("", i > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
       }

       /// <summary>
       /// 排序
       /// </summary>
       [HttpPost]
       public HttpResponseMessage PostMenuOrders([FromBody]PostOrdersViewModel models)
       {
           // The id is converted with ToInt(0). If no row matches, the action returns Error before
           // any update.
           var model = MenuService.Single(models.id.ToInt(0));
           if (model == null) return SuccessResult("", ResultCode.Error, "yyyy-MM-dd HH:mm");
           model.Orders = models.orders;
           var i = MenuService.Update(model);
           return SuccessResult("", i > 0 ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");
       }
       #endregion

       #region  excel-导入导出模板

       /// <summary>
       /// excel导出模板
       /// </summary>
       [HttpGet]
       public HttpResponseMessage GetMenuExcel()
       {
           var m = GetPageParam<Calratec.Framework.Domain.Entities.Model.Menu>("", "", " desc ");
                int count = 0;
                var name = QueryString("name");
                var stime = QueryString("stime");
                var etime = QueryString("etime");
                var selectids = QueryString("selectids");

                // Uses the same time and name filters as GetMenuPage, but there is no OFFSET, so
                // every matching row is exported.
                if (!stime.ToDateTimes(default(DateTime)) && !etime.ToDateTimes(default(DateTime))) m.where += " and CreateTime>=@stime and CreateTime<=@etime";

                if (!string.IsNullOrEmpty(name)) m.where += "  and charindex(@name,name)>0";
                if (!string.IsNullOrWhiteSpace(selectids))
                {
                    string strId = string.Empty;
                    // Spaces are removed and each entry is quoted with embedded single quotes
                    // doubled. For example, "1, 2" becomes '1','2'.
                    foreach (var item in selectids.Replace(" ", "").Split(','))
                    {
                        strId += "'" + item.Replace("'", "''") + "',";
                    }
                    m.where += " and id in(" + strId.TrimEnd(',') + ")";
                }

               var columns= GetQueryExcelTable();
              var excelFileName=GetExcelName("");
             // The column list and the filters go into one SELECT, with the ordering appended
             // after the where fragment.
             var dt = MenuService.QueryExcelTable("select "+ columns + " from Menu where 1=1 " +
                            m.where + " " + m.orders, new { name = name, stime = stime, etime = etime });
             

             // The workbook is written under the site root. Only the file name goes back to the
             // client, and the result code follows the boolean from ExportCommon.
             var path = HostingEnvironment.MapPath("~/");
             var result = NPOIHelper.ExportCommon(excelFileName, "", dt, path);

			
             return SuccessResult(excelFileName, result ? ResultCode.Success : ResultCode.Error, "yyyy-MM-dd HH:mm");

       }

       /// <summary>
       /// excel导入数据
       /// </summary>
       [HttpPost]
       public HttpResponseMessage PostMenuExcelList([FromBody] List<MenuDto> list)
       {
           
           // ExcelData returns a message string. Any non-empty message is reported as Error.
           var msg = MenuService.ExcelData(list, userId, "", null);
                return SuccessResult("", msg.Length > 0 ? ResultCode.Error : ResultCode.Success, "yyyy-MM-dd HH:mm");
       }

       #endregion

   }

  

}
