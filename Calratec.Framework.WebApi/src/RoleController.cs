/*
 * Provides HTTP endpoints to list, view, create, edit, toggle, delete and export role records.
 * Each action reads its input from the query string, the body or a header, and builds an SQL
 * filter that begins with " and ..." so it can follow a base condition. Values are passed as named
 * parameters in an anonymous object. Two static service instances are shared by all requests. Each
 * response goes through SuccessResult, with a ResultCode chosen from the row count or flag the
 * service returns.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure;
using Calratec.Framework.Infrastructure.Helper;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using System.Web.UI;
using SS.WebApi.Models;
using Calratec.Framework.Infrastructure.Extension;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// 角色模块
    /// </summary>
    public class RoleController : BaseController
    {
        /// <summary>
        /// Static readonly, so one RoleService instance serves every request and every controller
        /// instance.
        /// </summary>
        private static readonly RoleService RoleService = new RoleService();
        /// <summary>
        /// Used only to check whether any account still references a role before that role is
        /// deleted.
        /// </summary>
        private static readonly AccountService AccountService = new AccountService();
        /// <summary>
        /// 获取角色所有
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetRoleAll()
        {
            // A positive id removes that one role from the returned list.
            int id = QueryString("id").ToInt();
            var ids = QueryString("ids");
            string where = " and isshow=1";
            if (id > 0)
                where += " and id<>@id";
            if (!string.IsNullOrEmpty(ids))
                where += " and charindex(','+cast(id as varchar(20))+',', ','+replace(@ids,' ','')+',')>0";
            var data = RoleService.Query(where, new { id, ids, userId = userId })
                .ToList().Select(item => new { item.Id, item.Name, item.NameEnglish, item.Level, item.ParentId });
            return SuccessResult(data);
        }


        /// <summary>
        /// 详情
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetRole(int id)
        {
            var data = RoleService.Single(id);
            return SuccessResult(data);
        }

        /// <summary>
        /// 新增
        /// </summary>
        public HttpResponseMessage PostRoleAppend(RoleDto model)
        {
            // Names must be unique only among roles created by the same user, so two different
            // users may each have a role with the same name.
            var role = RoleService.Singles($@"   and Name=@Name and CreateId=@userId", new { model.Name, userId = userId });
            if (role != null)
                return SuccessResult("填写的名称已存在", ResultCode.Error);

            // The creation time and creator are set on the server, replacing any values in the
            // posted model.
            model.CreateTime = DateTime.Now;
            model.CreateId = userId;
            var data = RoleService.Insert(model);
            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);
        }


        /// <summary>
        /// 编辑角色保存
        /// </summary> 
        public HttpResponseMessage PostRoleUpdate(RoleDto model)
        {
            // This applies the same per-creator name check, but id<>@id leaves out the role being
            // edited, so keeping its current name does not count as a clash.
            var role = RoleService.Singles($@"  and Name=@Name and id<>@id and CreateId=@userId", new { model.Name, model.Id, userId = userId });
            if (role != null)
                return SuccessResult("填写的名称已存在", ResultCode.Error);

            Role roleEntity = RoleService.Single(model.Id);
            if (roleEntity == null)
                return SuccessResult("", ResultCode.Error);

            // The stored CreateTime is copied onto the model before mapping, so the update keeps
            // the original creation time instead of the posted one.
            model.CreateTime = roleEntity.CreateTime;
            roleEntity = model.ToDtoMapper<RoleDto, Role>();
            var ret = RoleService.Update(roleEntity);
            return SuccessResult("", ret > 0 ? ResultCode.Success : ResultCode.Error);
        }



        /// <summary>
        /// 开关
        /// </summary>
        public HttpResponseMessage PostRoleIsShow([FromBody] string id)
        {
            // The id arrives as a raw body string and is converted with ToInt.
            var role = RoleService.Single(id.ToInt()); ;
            if (role == null)
                return SuccessResult("", ResultCode.Error);

            // GetRoleAll only lists roles with isshow=1, so flipping this flag hides the role from
            // that list or brings it back.
            role.IsShow = !role.IsShow;
            var data = RoleService.Update(role);
            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);
        }




        /// <summary>
        /// 角色列表
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetRolePage()
        {
            // GetPageParam supplies the where, orders, pageIndex and pageSize values used below.
            var pageParam = GetPageParam<Role>("", "", " desc ");
            var total = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string name = QueryString("name");


            // The time range filter is added only when ToDateTimes returns false for both stime
            // and etime.
            if (!stime.ToDateTimes() && !etime.ToDateTimes())
                pageParam.where += " and createTime>=@stime and createTime<=@etime";
            if (!string.IsNullOrWhiteSpace(name))
                pageParam.where += $@"  and  charindex(@name,name)>0";

            // OFFSET is pageIndex * pageSize, so pageIndex counts from zero. For example,
            // pageIndex 2 with pageSize 10 skips 20 rows and fetches the next 10.
            pageParam.pageData = RoleService.QueryPage(pageParam.where, $@" OFFSET {pageParam.pageIndex * pageParam.pageSize} ROWS FETCH NEXT {pageParam.pageSize} ROWS ONLY", pageParam.orders, out total, new { stime, etime, name = name, userId = userId }).ToList();
            pageParam.pageTotal = total;
            // This rounds total / pageSize up and needs a nonzero pageSize. For example, 25 rows
            // at size 10 gives 2 remainder 5, so 3 pages, while 20 rows gives exactly 2.
            pageParam.pageMax = total % pageParam.pageSize == 0 ? total / pageParam.pageSize : total / pageParam.pageSize + 1;
            // The SQL fragments are cleared so they are not sent back to the client inside
            // pageParam.
            pageParam.where = string.Empty;
            pageParam.orders = string.Empty;
            return SuccessResult(pageParam);
        }


        /// <summary>
        /// 删除
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostRoleDelete([FromBody] int id)
        {

            // A role cannot be deleted while any account still uses it.
            var useCount = AccountService.Query(" and roleId=@roleId", new { roleId = id }).ToList().Count;
            if (useCount > 0)
            {
                return SuccessResult("请先删除账户数据", ResultCode.Error);
            }

            // It also cannot be deleted while any role names it as ParentId, so only a leaf role
            // with no accounts is removed.
            var childCount = RoleService.Query(" and ParentId=@ParentId", new { ParentId = id }).ToList().Count;
            if (childCount > 0)
            {
                return SuccessResult("请先删除子级数据", ResultCode.Error);
            }
            var data = RoleService.Delete(id);
            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);

        }


        /// <summary>
        /// 删除
        /// </summary>
        [NonAction]
        public HttpResponseMessage PostRoleDelete([FromBody] string id)
        {
            // Marked NonAction, so this overload is not routed as an endpoint.
            string ids = GetStrs(id);
            var data = RoleService.DeleteWhere($@" id in({ids})");
            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);
        }


        /// <summary>
        /// 删除（多选）where条件
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostRoleDeleteWhere([FromBody] string id)
        {
            // The comma-separated "ids" header is split, and each part is trimmed and converted to
            // an int, so the IN list holds numbers only.
            string ids = string.Join(",", (HttpContext.Current.Request.Headers["ids"] ?? string.Empty).Split(',').Select(p => p.Trim().ToInt()));
            var data = RoleService.DeleteWhere($@" id in({ids})");
            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 角色列表
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetRoleExcel()
        {
            // This applies the same date and name filters as GetRolePage, but without OFFSET/FETCH
            // paging, so every matching row is exported.
            var pageParam = GetPageParam<Role>("", "", " desc ");
            var total = 0;
            string stime = QueryString("stime");
            string etime = QueryString("etime");
            string name = QueryString("name");
            string selectids = QueryString("selectids");

            if ((!stime.ToDateTimes() && !etime.ToDateTimes()))
                pageParam.where += " and createTime>=@stime and createTime<=@etime";
            if (!string.IsNullOrWhiteSpace(name))
                pageParam.where += $@"  and  charindex(@name,name)>0";

            if (!string.IsNullOrWhiteSpace(selectids))
            {
                string _selectids = string.Empty;
                // Each selected id is quoted and any single quote inside it is doubled. For
                // example, "1, 2" becomes '1','2'.
                foreach (var p in selectids.Replace(" ", "").Split(','))
                {
                    _selectids += "'" + p.Replace("'", "''") + "',";
                }
                pageParam.where += $@" and id in({_selectids.TrimEnd(',')})";
            }
            string columns = GetQueryExcelTable();
            string ExcelName = GetExcelName("");
            // The "where 1=1" base lets the " and ..." fragments be appended directly.
            DataTable dt = RoleService.QueryExcelTable($@"select {columns} from Role where 1=1 {pageParam.where} {pageParam.orders}"
                , new { stime, etime, name = name });
            // The application root path and the generated name go to the export helper, and the
            // name is returned to the client.
            string serverpath = HostingEnvironment.MapPath("~/");//获取应用根目录
            var flag = NPOIHelper.ExportCommon(ExcelName, "", dt, serverpath); ;
            return SuccessResult(ExcelName, flag ? ResultCode.Success : ResultCode.Error);
        }


        /// <summary>
        /// 导出Excel
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostRoleExcelList(RoleExcelDto list)
        { 
            // The posted rows go to ExcelData with the current userId, and the result code depends
            // on the Length of what it returns.
            var data = RoleService.ExcelData(list, userId, "", null);
            return SuccessResult("", data.Length > 0 ? ResultCode.Error : ResultCode.Success);
        }
    }
}
