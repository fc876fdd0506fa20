using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// Balance
    /// </summary>
	public partial class BalanceDto: Balance
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BalanceDto(){}
    }

    /// <summary>
    /// Balance
    /// </summary>
    public partial class BalanceExcelDto
    {
        /// <summary>
        /// Balance rows to export.
        /// </summary>
        public List<BalanceDto> List { get; set; }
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
