using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// Adinfo
    /// </summary>
	public partial class AdinfoDto: Adinfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AdinfoDto(){}
    }

    /// <summary>
    /// Adinfo
    /// </summary>
    public partial class AdinfoExcelDto
    {
        /// <summary>
        /// Advertisement rows to export.
        /// </summary>
        public List<AdinfoDto> List { get; set; }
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
