/*
 * Serves role-based menu permissions over Web API and saves a role's permissions, handing all the
 * work to one shared PowerService. GetPowerMenu passes the service both the requested role and the
 * caller's role from the claims. GetPowerRoleMenu uses only the caller's role and reshapes each
 * menu into the fields the front end reads. PostPowerSave stamps the creator and the time on the
 * request before saving.
 */
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Calratec.Framework.Infrastructure;
using Calratec.Framework.Infrastructure.Extension;
using SS.WebApi.Models;

namespace Calratec.Framework.WebApi
{
    public class PowerController : BaseController
    {
        /// <summary>
        /// Static, so one instance is created on first use of the class and shared by all requests.
        /// </summary>
        private static readonly PowerService PowerService = new PowerService();

        /// <summary>
        /// 根据角色ID获取菜单权限
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetPowerMenu(int roleId)
        {
            // Passed as returned, without the ToInt conversion used in GetPowerRoleMenu.
            var loginUserRoleId = GetClaimsIdentity("RoleId");
            // The projection limits the response to these menu fields.
            var Power = PowerService.QueryPowerMenu(roleId, loginUserRoleId).Select(item => new
            {
                item.Id,
                item.Value,
                item.Button,
                item.ParentId,
                item.Name,
                item.IsColumns,
                item.Urls,
                item.Params
            });
            return SuccessResult(Power);
        }

        /// <summary>
        /// 根据角色ID获取菜单ID
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetPowerRoleMenuId(int roleId)
        {
            var Power = PowerService.QueryPowerRoleMenuId(roleId);
            return SuccessResult(Power);
        }

        /// <summary>
        /// 获取当前角色菜单
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage GetPowerRoleMenu()
        {
            var roleId = GetClaimsIdentity("RoleId").ToInt();
            // uuid is new for each item on each call, so it is not stable between requests;
            // component drops every slash from Urls, e.g. "/system/user" becomes "systemuser".
            var Power = PowerService.QueryPowerRoleMenu(roleId).Select(item => new
            {
                item.Button,
                item.Id,
                item.Icon,
                item.IsTemplate,
                item.Name,
                item.NameEnglish,
                item.Params,
                item.ParentId,
                item.PinYin,
                uuid=Guid.NewGuid().ToString(),
                url=item.Urls,
                component=item.Urls.Replace("/",""),
                meta=false,
                showCell=item.IsColumns,
                isContent=true,
            });
            return SuccessResult(Power);
        }

        /// <summary>
        /// 保存权限（先删后加）
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [HttpPost]
        public HttpResponseMessage PostPowerSave(PowerRoleDto dto)
        {
            // Any creator or time sent by the client is overwritten with the logged-in user and
            // server time.
            dto.CreateId = userId;
            dto.CreateTime = DateTime.Now;
            var flag = PowerService.PostPowerSave(dto);
            // Any positive count from the service means Success, and zero or less means Error; the
            // data is an empty string either way.
            return SuccessResult("", flag > 0 ? ResultCode.Success : ResultCode.Error);
        }
    }
}
