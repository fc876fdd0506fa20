using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// OrderItem
    /// </summary>
    public partial class OrderItemDto : OrderItem
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Select { get; set; }
    }

    /// <summary>
    /// OrderItem
    /// </summary>
    public partial class OrderItemExcelDto
    {
        /// <summary>
        /// Order item rows to export.
        /// </summary>
        public List<OrderItemDto> List { get; set; }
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
