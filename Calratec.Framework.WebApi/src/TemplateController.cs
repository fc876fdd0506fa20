/*
 * Exposes HTTP endpoints that create, edit, list, page, delete, reorder, toggle, export and
 * bulk-import templates and their column lists, passing each request to a single shared
 * TemplateService instance and to TemplateColumnService. Each action reads its input from the body
 * or the query string and builds SQL filter fragments with named parameters. Each returns
 * SuccessResult, whose code is Success when the service reports a positive affected-row count and
 * Error otherwise. One anonymous endpoint fetches a remote list and passes its body through
 * unchanged.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure;
using Calratec.Framework.Infrastructure.Helper;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using System.Linq;
using SS.WebApi.Models;
using Calratec.Framework.Infrastructure.Extension;
using RestSharp;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// 模版
    /// </summary>
    public class TemplateController : BaseController
    {
        /// <summary>
        /// Created once per application domain and shared by every request, so the service must not
        /// hold per-request state.
        /// </summary>
        static readonly TemplateService TemplateService = new TemplateService();


        /// <summary>
        /// 模版新增
        /// </summary>
        public HttpResponseMessage PostTemplateAppend(TemplateDto model)
        {
            // One timestamp is taken up front so the template and all of its columns get an
            // identical CreateTime.
            DateTime dt = DateTime.Now;
            model.CreateId = userId;
            model.Id = Guid.NewGuid().ToString();
            // An empty column list is rejected with Error before anything is inserted.
            if (model.ColumnList.Count == 0)
            {
                return SuccessResult("", ResultCode.Error);
            }
            else
            {
                // Each column is stamped with the creator, the shared time and the new template
                // Id, which links the columns to the template row.
                foreach (var item in model.ColumnList)
                {
                    item.CreateId = userId;
                    item.CreateTime = dt;
                    item.TemplateId = model.Id;
                }
                model.CreateTime = dt;
                //插入数据
                int retTemp = TemplateService.InsertAndTemplate(model);
                return SuccessResult("", retTemp > 0 ? ResultCode.Success : ResultCode.Error);
            }
        }


        /// <summary>
        /// 模版编辑保存
        /// </summary>
        public HttpResponseMessage PostTemplateUpdate(TemplateDto model)
        {
            // The loaded row is only used as an existence check; a missing Id returns Error.
            var entity = TemplateService.Single(model.Id);

            if (entity == null)
                return SuccessResult("", ResultCode.Error);

            // The entity is replaced by a mapping of the submitted DTO, so every saved field comes
            // from the request rather than from the stored row.
            entity = model.ToDtoMapper<TemplateDto, Template>();
            var ret = TemplateService.Update(entity);
            return SuccessResult("", ret > 0 ? ResultCode.Success : ResultCode.Error);
        }


        /// <summary>
        /// 模板列表
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetTemplatePage()
        {
            string name = QueryString("name");
            string pageOrder = QueryString("pageOrder");
            string pageSort = QueryString("pageSort");
            int pageIndex = QueryString("pageIndex").ToInt(0);
            // The default size is 20, and a size above maxSize falls back to 20 rather than to
            // maxSize.
            int pageSize = QueryString("pageSize").ToInt(20) > maxSize ? 20 : QueryString("pageSize").ToInt(20);
            // This default sort is used unless both sort parameters pass the check below.
            string orders = $" order by id desc";

            // The column name may hold only letters, digits and underscores, and the direction
            // must be asc or desc in any case; for example, pageSort "name;" keeps the default
            // "order by id desc".
            if (!string.IsNullOrWhiteSpace(pageOrder) && !string.IsNullOrWhiteSpace(pageSort)
                && pageSort.All(ch => char.IsLetterOrDigit(ch) || ch == '_')
                && (pageOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) || pageOrder.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                orders = $" order by {pageSort} {pageOrder}";
            }

            var total = 0;
            // pageIndex is zero-based: pageIndex 2 with pageSize 20 gives OFFSET 40. The name
            // filter is a substring match through charindex, is bound as a parameter, and is added
            // only when a name is given. The total row count comes back through the out parameter.
            var pageData = TemplateService.QueryPage(string.IsNullOrWhiteSpace(name) ? "" : " and charindex(@name,name)>0", $@" OFFSET {pageIndex * pageSize} ROWS FETCH NEXT {pageSize} ROWS ONLY", orders, out total, new { name });


            // Ceiling division: a total of 45 with a size of 20 gives 2 full pages plus a
            // remainder, so 3 pages; a total of 40 gives 2.
            var pageMax = total % pageSize == 0 ? total / pageSize : total / pageSize + 1;  // 总页数

            return SuccessResult(new
            {
                pageData,
                pageTotal = total,
                pageIndex,
                pageSize,
                pageMax,
                pageOrder,
                pageSort
            });
        }

        /// <summary>
        /// 模板详情
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetTemplate(string id)
        {
            var data = TemplateService.Single(id).ToDtoMapper<Template, TemplateDto>();
            // Columns are sorted by orders and then by Props, the same order that
            // GetTemplateColumnsId uses.
            data.ColumnList = TemplateColumnService.Query(@" and TemplateId=@TemplateId order by orders ,Props  ", new { TemplateId = data.Id }).ToDtoMapperList<TemplateColumn, TemplateColumnDto>().ToList();
            return SuccessResult(data);
        }


        /// <summary>
        /// 根据菜单名称和表名获得对应模版
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetTemplateQuery()
        {

            string menuName = QueryString("menuName");
            string tableName = QueryString("tableName");
            string queryUserId = QueryString("userId");

            // The creator is resolved indirectly, as the account whose tel matches that of the
            // given user. If the userId query value is absent, the caller's userId is used.
            // Results come oldest first and are reduced to Name and Id.
            var data = TemplateService.Query(" and menuName=@menuName and tableName=@tableName and CreateId=(select top 1 id from account where tel=(select tel from users where id=@userId)) order by CreateTime", new { menuName, tableName, userId = queryUserId ?? userId }).ToList()
                    .Select(t => new
                    {
                        t.Name,
                        t.Id,
                    });

            return SuccessResult(data);
        }

        /// <summary>
        /// 获取需要的字段配置
        /// </summary> 
        [HttpGet]
        public HttpResponseMessage GetTemplateColumnsQuery()
        {

            string menuName = QueryString("menuName");
            string tableName = QueryString("tableName");
            string roleId = QueryString("roleId");
            int state = QueryString("state").ToInt();

            // Results are limited to templates the current user created for the given menu, table
            // and role, then reduced to Id and Name.
            var data = TemplateService.Query(@" and menuName=@menuName and tableName=@tableName and roleId=@roleId and CreateId=@userId ", new { menuName, tableName, roleId, userId = userId, state })
                .ToDtoMapperList<Template, TemplateDto>()
                .ToList().Select(item => new { item.Id, item.Name });
            return SuccessResult(data);
        }

        /// <summary>
        /// 根据ID查询所有字段
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetTemplateColumnsId()
        {
            string id = QueryString("id");
            // Returns the columns of the given template Id without loading the template itself.
            var data = TemplateColumnService.Query(@" and TemplateId=@TemplateId order by orders ,Props  ", new { TemplateId = id }).ToDtoMapperList<TemplateColumn, TemplateColumnDto>().ToList();
            return SuccessResult(data);
        }
        /// <summary>
        /// 模版列表
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetTemplateAll()
        {
            // An empty filter with no parameters returns every template.
            var data = TemplateService.Query("", null);
            return SuccessResult(data);
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostTemplateDelete([FromBody] string id)
        {
            var ret = TemplateService.Delete(id);

            var ret1 = 0;
            var flag = ResultCode.Error;

            // Columns are deleted only after the template delete affects rows.
            if (ret > 0)
            {
                ret1 = TemplateColumnService.Delete1(id);
            }
            // Success needs both deletes to affect rows, so a template that had no columns reports
            // Error even though its row was removed.
            if (ret > 0 && ret1 > 0)
            {
                flag = ResultCode.Success;
            }

            return SuccessResult("", flag);
        }



        /// <summary>
        /// 状态开关切换
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostTemplateIsShow([FromBody] string id)
        {
            var data = TemplateService.UpdateIsShow(id);
            // A positive affected-row count maps to Success.
            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);
        }


        /// <summary>
        /// 排序
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostTemplateOrders([FromBody] PostOrdersViewModel models)
        {
            // Only id and orders from the view model are passed on to the service.
            var data = TemplateService.UpdateOrders(new { id = models.id, orders = models.orders });

            return SuccessResult("", data > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 模板列表
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetTemplateExcel()
        {
            var templates = TemplateService.Query("", null).ToList();

            string serverpath = HostingEnvironment.MapPath("~/");//获取应用根目录
            // The .xls under ExcelTemplate is used as the layout, and the filled workbook is
            // written to /Excel/Template.xls.
            string templatePath = serverpath + "/Excel/ExcelTemplate/Template.xls";

            var exported = NPOIHelper.Export<Template>(serverpath + "/Excel/Template.xls", templatePath, templates);


            // The relative path of the generated file is returned so the client can download it.
            return SuccessResult("/Excel/Template.xls", exported ? ResultCode.Success : ResultCode.Error);
        }


        /// <summary>
        /// Excel导入：写入提交的列表
        /// </summary>
        [HttpPost]
        public HttpResponseMessage PostTemplateExcelList(List<Template> list)
        {
            // The posted list goes to BatchAdd as submitted, with no mapping or stamping.
            var x = TemplateService.BatchAdd(list);
            return SuccessResult("", x > 0 ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// 获取growthbooks列表
        /// </summary>
        [HttpGet, AllowAnonymous]
        public HttpResponseMessage gets()
        {

            // The base address comes from the BookListUrl app setting, with a fixed query string
            // appended.
            string urlLink = StringExtension.ValueOfAppSetting("BookListUrl") + "?platform=6&productname=mht&platformname=weixin_applet&productId=2&platformId=6&client-type=weixin_applet&client-channel=weixin_applet&client-version=1.0.0&_t=1704162249541&page=1&pagesize=50&booktype=132&_=1704162249541";
            RestClient restClient = new RestClient(urlLink); //创建访问的url对象
            RestRequest restRequest = new RestRequest(Method.GET);//创建并设置访问的类型

            // The call is synchronous and has no status check, and AllowAnonymous lets it run
            // without a login.
            var response = restClient.Execute(restRequest);

            // The remote body is returned as UTF-8 JSON without being parsed.
            return new HttpResponseMessage { Content = new StringContent(response.Content, System.Text.Encoding.GetEncoding("UTF-8"), "application/json") };
        }
    }
}
