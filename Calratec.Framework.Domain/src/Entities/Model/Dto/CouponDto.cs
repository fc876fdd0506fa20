using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// Coupon
    /// </summary>
	public partial class CouponDto: Coupon
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CouponDto(){}
    }

    /// <summary>
    /// Coupon
    /// </summary>
    public partial class CouponExcelDto
    {
        /// <summary>
        /// Coupon rows to export.
        /// </summary>
        public List<CouponDto> List { get; set; }
        /// <summary>
        /// 样式设置
        /// </summary>
        public string Props { get; set; }
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// Source of the column definitions for the export.
        /// </summary>
        public string ColumnSource { get; set; }
    }
}
