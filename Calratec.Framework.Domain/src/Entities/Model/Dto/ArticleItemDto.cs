/*
 * Adds an Unlock flag to the ArticleItem entity, and ArticleItemExcelDto pairs a list of these
 * extended items with three string settings.
 */
using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public partial class ArticleItemDto: ArticleItem
    {
        /// <summary>
        /// 是否解锁
        /// </summary>
        public bool Unlock { get; set;}
    }

    /// <summary>
    /// ArticleItem
    /// </summary>
    public partial class ArticleItemExcelDto
    {
        /// <summary>
        /// Typed as ArticleItemDto rather than ArticleItem, so each listed row keeps its Unlock
        /// flag.
        /// </summary>
        public List<ArticleItemDto> List { get; set; }
        /// <summary>
        /// 样式设置
        /// </summary>
        public string Props { get; set; }
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName { get; set; }
        public string ColumnSource { get; set; }
    }
}
