using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// Columns
    /// </summary>
	public partial class ColumnsDto: Columns
    {
        /// <summary>
        /// 是否可以添加
        /// </summary>
        public bool IsAdd { get; set; }
        /// <summary>
        /// 需求增加角色id
        /// </summary>
        public int RoleId { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public string ColumnsId { get; set; }
        /// <summary>
        /// 是否允许商户拥有
        /// </summary>
        public bool AccountShow { get; set; }
    }
    
    /// <summary>
    /// ColumnsAndConfig
    /// </summary>
    public partial class ColumnsAndConfigDto {
        /// <summary>
        /// 已配置
        /// </summary>
        public List<ColumnsDto> ListDto { get; set; }
        /// <summary>
        /// 未配置
        /// </summary>
        public List<ColumnsDto> ListSelect { get; set; }
    }
}
