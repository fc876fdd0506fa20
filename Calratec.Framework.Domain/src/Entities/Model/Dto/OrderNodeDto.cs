using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// OrderNode
    /// </summary>
	public partial class OrderNodeDto: OrderNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderNodeDto(){}
    }

    /// <summary>
    /// OrderNode
    /// </summary>
    public partial class OrderNodeExcelDto
    {
        /// <summary>
        /// Order step rows to export.
        /// </summary>
        public List<OrderNodeDto> List { get; set; }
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
