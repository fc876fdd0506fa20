/*
 * Returns the child regions of one parent region through two GET endpoints: one takes the parent
 * code from the query string, the other finds the parent by its title. Both pass a SQL condition
 * with named parameters to a shared RegionService and wrap the list in a success result with
 * minute-precision dates.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.Infrastructure.Helper;
using Calratec.Framework.WebApi;
using SS.WebApi.Models;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// 字典区域管理
    /// </summary>
    public partial class RegionController : BaseController
    {
        #region Service
        /// <summary>
        /// Static, so every request and controller instance uses this one service.
        /// </summary>
        static readonly RegionService RegionService = new RegionService();
        #endregion

        #region RESTfulAPI

        /// <summary>
        /// 查询实体
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRegionQuery()
        {
            int code = QueryString("code").ToInt();
            // The condition begins with "and", so it extends a filter inside Query; @code binds to
            // the anonymous object's code property.
            var l = RegionService.Query(" and Parentcode=@code", new { code = code });
            return SuccessResult(l, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 查询实体
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetRegionQueryTitle(string title)
        {
            // "top 1" keeps the subquery to one code when titles repeat; if no title matches, it
            // yields NULL, Parentcode = NULL matches nothing, and the list is empty.
            var l = RegionService.Query(" and Parentcode=(select top 1  code from  Region where  title=@title)", new { title = title });
            return SuccessResult(l, ResultCode.Success, datetimeformat: "yyyy-MM-dd HH:mm");
        }

        #endregion
    }
}
