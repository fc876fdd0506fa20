/*
 * Web API controller for column-configuration records, covering create, update, paged listing,
 * lookups by table, menu, role and account, show toggling, reordering, and Excel export and
 * import. Each action reads its input from the query string or the request body, and write actions
 * stamp the current user and creation time. The work is handed to a static ColumnsService, or to
 * MenuService for the menu lookup. Most write actions report through SuccessResult, mapping an
 * affected-row count above zero to ResultCode.Success and anything else to ResultCode.Error.
 */
using System.Collections.Generic;using System.Data;using System.Linq;using System.Net.Http;using System.Web.Http;using System.Web.Http.Description;using Calratec.Framework.Domain.Entities.Model;using Calratec.Framework.Application.Services;using System;using Calratec.Framework.Domain.Entities.Model.Dto;using Calratec.Framework.Infrastructure.Extension;using System.Web;using System.Web.Hosting;using System.Text.RegularExpressions;using Calratec.Framework.Infrastructure.Helper;using SS.WebApi.Models;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// ColumnsController
    /// </summary>
    public class ColumnsController : BaseController
    {
        #region 构造函数
        /// <summary>
        /// Static and created once, so every request and controller instance shares this one
        /// service object.
        /// </summary>
        private static readonly ColumnsService ColumnsService = new ColumnsService();
        public ColumnsController() { }

        private static readonly MenuService MenuService = new MenuService();

        #endregion

        #region 增删改查

        /// <summary>
        /// Completes each incoming item before one InsertAndConfig call: the creator is set to the
        /// current user, a blank Id gets a new GUID, and a default CreateTime gets the request
        /// time.
        /// </summary>
        public HttpResponseMessage PostColumnsAppend(ColumnsAndConfigDto list)
        {
            // Read once so every item in the batch carries an identical timestamp.
            DateTime dtNow = DateTime.Now;
            foreach (var item in list.ListDto)
            {

                // Always overwritten, so any creator sent by the client is ignored.
                item.CreateId = this.userId;
                if (string.IsNullOrEmpty(item.Id))
                {
                    item.Id = Guid.NewGuid().ToString();
                }
                if (item.CreateTime == DateTime.MinValue)
                {
                    item.CreateTime = dtNow;
                }
            }
            var effectRow = ColumnsService.InsertAndConfig(list);
            return SuccessResult("", effectRow > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// The stored row is fetched only to confirm that the Id exists. The update then uses a
        /// fresh mapping of the posted model, so fields the client leaves out are not carried over
        /// from the stored row.
        /// </summary>
        public HttpResponseMessage PostColumnsUpdate(ColumnsDto model)
        {
            var oldModel = ColumnsService.Single(model.Id);
            if (oldModel == null)
                return SuccessResult("", ResultCode.Error);
            // Replaces the fetched record, so its values are not merged into the update.
            oldModel = model.ToDtoMapper<ColumnsDto, Columns>();
            var effectRow = ColumnsService.Update(oldModel);
            return SuccessResult("", effectRow > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumnsPage()
        {
            string where = QueryString("name");
            string pageOrder = QueryString("pageOrder");
            string pageSort = QueryString("pageSort");
            // pageIndex is zero-based: it is multiplied by the page size to get the row offset.
            int page_index = QueryString("pageIndex").ToInt(0);
            int page_size = QueryString("pageSize").ToInt(0) > maxSize ? 20 : QueryString("pageSize").ToInt(20);
            // Any size that comes out zero or negative falls back to 20.
            if (page_size <= 0) page_size = 20;
            var defOrder = " order by id desc";
            // pageSort and pageOrder are joined into the SQL text, not bound as parameters, so
            // they are used only when the sort name looks like an identifier and the order is asc
            // or desc. Otherwise sorting stays id desc.
            if (!string.IsNullOrWhiteSpace(pageOrder) && !string.IsNullOrWhiteSpace(pageSort)
                && Regex.IsMatch(pageSort, "^[A-Za-z_][A-Za-z0-9_.]*$")
                && (pageOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) || pageOrder.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                defOrder = " order by " + pageSort + " " + pageOrder;
            }
            int total_count;
            // The name filter is bound as @name, and charindex>0 makes it a substring match.
            // Example: pageIndex 2 with size 20 gives OFFSET 40 ROWS FETCH NEXT 20 ROWS ONLY.
            var datalist = ColumnsService.QueryPage(string.IsNullOrWhiteSpace(where) ? "" : " and charindex(@name,name)>0", string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", page_index * page_size, page_size), defOrder, out total_count, new { name = where });
            // If the total is below the page size the result is the integer quotient, 0 (5 rows at
            // size 20 gives 0). Otherwise it rounds up (45 rows at size 20 gives 2 with remainder
            // 5, so 3).
            int page_count = total_count / page_size == 0 ? total_count / page_size : (total_count % page_size == 0 ? total_count / page_size : total_count / page_size + 1);//计算总页数
            // The page of records is returned under the key Users. The requested sort values are
            // echoed back as received.
            var rlt = new
            {
                Users = datalist,
                TotalCount = total_count,  //总记录数
                PageIndex = page_index,   //页码
                PageSize = page_size,      //每页数
                PageCount = page_count,     //总页数
                PageOrder = pageOrder,
                PageSort = pageSort
            };
            return SuccessResult(rlt);
        }

        /// <summary>
        /// 获取配置By id
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumns(string id)
        {
            var oldModel = ColumnsService.Single(id);
            return SuccessResult(oldModel);
        }

        /// <summary>
        /// 查询表配置
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumnsQuery()
        {
            var tableName = QueryString("tableName");
            var menuName = QueryString("menuName");
            var roleId = QueryString("roleId").ToInt(0);
            // Only the menu-name condition is added here. tableName and roleId are passed as
            // parameters for the service's own query text.
            var oldModel = ColumnsService.QueryColumn(" and A.name = @menuName", new { tableName = tableName, roleId = roleId, menuName = menuName });
            return SuccessResult(oldModel);
        }

        /// <summary>
        /// 查询表配置 角色
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumnsRoleQuery()
        {
            // Coalesced to empty so the Split below has a string to work on.
            var tableName = QueryString("tableName") ?? "";
            var roleId = QueryString("roleId").ToInt(0);
            // Drops any query part, so "list?type=1" becomes "list" for menuName, while tableName
            // keeps the full value.
            var url = tableName.Split('?')[0];
            var oldModel = ColumnsService.QueryRole("", new { tableName = tableName, roleId = roleId, userId = userId, menuName = url });
            return SuccessResult(oldModel);
        }

        /// <summary>
        /// 查询表配置 账户
        /// </summary>
        /// <returns></returns>
        public HttpResponseMessage GetColumnsAccountQuery()
        {
            var tableName = QueryString("tableName");
            var menuName = QueryString("menuName");
            var roleId = QueryString("roleId").ToInt(0);
            // The account is the current user from the base controller, not a value from the
            // request.
            var oldModel = ColumnsService.QueryAccount("", new { tableName = tableName, roleId = roleId, userId = userId, menuName = menuName });
            return SuccessResult(oldModel);
        }

        /// <summary>
        /// 废弃，保留，查询表配置 账户
        /// </summary>
        /// <returns></returns>
        public HttpResponseMessage PostColumnsAccount(List<ColumnsDto> list)
        {
            DateTime dtNow = DateTime.Now;
            foreach (var item in list)
            {

                // Same stamping as PostColumnsAppend, except that no Id is generated here.
                item.CreateId = this.userId;
                if (item.CreateTime == DateTime.MinValue)
                {
                    item.CreateTime = dtNow;
                }
            }
            var effectRow = ColumnsService.InsertColumnsAccount(list);
            return SuccessResult("", effectRow > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 获取Columns By tableName
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumnsAll()
        {
            var tableName = QueryString("tableName");
            var oldModel = ColumnsService.Query(" and tableName = @tableName", new { tableName = tableName });
            // Drops columns whose Name contains either of the two marker words.
            oldModel = oldModel.Where(item => !item.Name.Contains("扩展") && !item.Name.Contains("专用"));
            return SuccessResult(oldModel);
        }

        /// <summary>
        /// 获取Columns By tableName
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumnsAlls()
        {
            var id = QueryString("id").ToInt(0);
            // A missing or non-numeric id becomes 0. The menu record is used without a null check.
            var menuModel = MenuService.Single(id);
            // The table name is the menu's Urls followed by Params with every slash removed.
            // Example: Urls "/sys/user" and empty Params give "sysuser".
            var oldModel = ColumnsService.Query(" and tableName = @tableName", new { tableName = (menuModel.Urls + menuModel.Params).Replace("/", "") });
            oldModel = oldModel.Where(item => !item.Name.Contains("扩展") && !item.Name.Contains("专用"));
            return SuccessResult(oldModel);
        }

        /// <summary>
        /// 删除配置
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostColumnsDelete([FromBody]string id)
        {
            // The id arrives as a raw JSON string in the body.
            var effectRow = ColumnsService.Delete(id);
            return SuccessResult("", effectRow > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostColumnsIsShow([FromBody]string id)
        {
            // Passes only the id; the service decides the new show state.
            var effectRow = ColumnsService.UpdateIsShow(id);
            return SuccessResult("", effectRow > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostColumnsOrders([FromBody]PostOrdersViewModel models)
        {
            // Wraps id and orders in an anonymous object, which the service receives as its
            // parameters.
            var effectRow = ColumnsService.UpdateOrders(new
            {
                id = models.id, orders = models.orders
            });
            return SuccessResult("", effectRow > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 导出Columns By 当前Columns
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetColumnsExcel()
        {
            // Exports every row, with no filter or paging.
            var list = ColumnsService.Query("", null).ToList();
            var siteRoot =  HostingEnvironment.MapPath("~/");
            var templatePath = siteRoot+ "/Excel/ExcelTemplate/Columns.xls";
            // Fills the template and writes to one fixed file under the site root, so each export
            // replaces the previous one. The relative path is returned for download.
            var result = NPOIHelper.Export<Columns>(siteRoot+"/Excel/Columns.xls", templatePath,list);
            return SuccessResult("/Excel/Columns.xls", result ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// Excel导入：写入提交的列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostColumnsExcelList(List<Columns> list)
        {
            // Adds the rows as posted, without the Id, creator or time stamping the other insert
            // actions perform.
            var x = ColumnsService.BatchAdd(list);
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error);
        }
        #endregion
    }
}
