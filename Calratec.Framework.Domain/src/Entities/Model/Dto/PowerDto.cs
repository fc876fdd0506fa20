using System;
using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public partial class PowerDto: Power
    {
        /// <summary>
        /// The permission row carries no fields of its own beyond Power.
        /// </summary>
        public PowerDto(){}
    }
    public partial class PowerMenuDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 英文名称(唯一)
        /// </summary>
        public string NameEnglish { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public string PinYin { get; set; }
        /// <summary>
        /// 父级编号
        /// </summary>
        public int ParentId { get; set; }
        /// <summary>
        /// 父级名称
        /// </summary>
        public string ParentName { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Orders { get; set; }
        /// <summary>
        /// 是否菜单显示
        /// </summary>
        public bool IsShow { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Urls { get; set; }
        /// <summary>
        /// 是否拥有模板
        /// </summary>
        public bool IsTemplate { get; set; }
        /// <summary>
        /// 是否动态列表
        /// </summary>
        public bool IsColumns { get; set; }
        /// <summary>
        /// 自定义参数Json对象
        /// </summary>
        public string Params { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        public string Icon { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创建人账号Id
        /// </summary>
        public string CreateId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 按钮权限
        /// </summary>
        public string Button { get; set; }
        /// <summary>
        /// 按钮权限拓展
        /// </summary>
        public string Value { get; set; }

    }
    /// <summary>
    /// 角色菜单
    /// </summary>
    public partial class PowerRoleDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int RoleId { get; set; }
        /// <summary>
        /// 创建人账号Id
        /// </summary>
        public string CreateId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 角色菜单
        /// </summary>
        public List<PowerRoleMenuDto> ListMenu { get; set; }
    }
    /// <summary>
    /// 角色菜单Item
    /// </summary>
    public partial class PowerRoleMenuDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 按钮权限
        /// </summary>
        public string Button { get; set; }
    }
}
