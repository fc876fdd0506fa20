using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// 模板管理
    /// </summary>
	public partial class AccountTemplateDto: AccountTemplate
    {
        /// <summary>
        /// 详细设置
        /// </summary>
        public List<TemplateAreaDto> List { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDelete { get; set; }
    }

    /// <summary>
    /// 模板管理
    /// </summary>
    public partial class AccountTemplateExcelDto
    {
        /// <summary>
        /// Template rows to export.
        /// </summary>
        public List<AccountTemplateDto> List { get; set; }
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
