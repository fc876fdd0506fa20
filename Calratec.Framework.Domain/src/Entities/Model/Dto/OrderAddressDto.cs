using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// OrderAddress
    /// </summary>
	public partial class OrderAddressDto: OrderAddress
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderAddressDto(){}
    }
    
    /// <summary>
    /// OrderAddress
    /// </summary>
    public partial class OrderAddressExcelDto
    {
        /// <summary>
        /// Order address rows to export.
        /// </summary>
        public List<OrderAddressDto> List { get; set; }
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
