using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// AccountClassify
    /// </summary>
	public partial class AccountClassifyDto: AccountClassify
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AccountClassifyDto(){}
    }

    /// <summary>
    /// AccountClassify
    /// </summary>
    public partial class AccountClassifyExcelDto
    {
        /// <summary>
        /// Export wrapper for the rows of this type. Props and ColumnName carry the layout of the
        /// sheet.
        /// </summary>
        public List<AccountClassifyDto> List { get; set; }
        /// <summary>
        /// 样式设置
        /// </summary>
        public string Props { get; set; }
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// Source of the column definitions used for the export.
        /// </summary>
        public string ColumnSource { get; set; }
    }
}
