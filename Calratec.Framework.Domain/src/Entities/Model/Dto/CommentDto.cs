using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// Comment
    /// </summary>
	public partial class CommentDto: Comment
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CommentDto(){}
    }

    /// <summary>
    /// Comment
    /// </summary>
    public partial class CommentExcelDto
    {
        /// <summary>
        /// Comment rows to export.
        /// </summary>
        public List<CommentDto> List { get; set; }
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
