using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    public partial class ArticleDto : Article
    {
        /// <summary>
        /// 当前用户是否已收藏
        /// </summary>
        public bool IsLike { get; set; }
        /// <summary>
        /// 是否已解锁
        /// </summary>
        public bool Unlock { get; set; }
        /// <summary>
        /// 发布用户的昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 发布用户的头像
        /// </summary>
        public string AvatarUrl { get; set; }
        /// <summary>
        /// 订单排序字段
        /// </summary>
        public int Orders2 { get; set; }
        /// <summary>
        /// 扩展信息
        /// </summary>
        public List<ArticleItemDto> List { get; set; }
        /// <summary>
        ///  评价
        /// </summary>
        public IEnumerable<Comment> ListComment { get; set; }
        /// <summary>
        /// 推荐列表
        /// </summary>
        public IEnumerable<Article> ListRecommend { get; set; }
        /// <summary>
        /// 字典列表
        /// </summary>
        public IEnumerable<ArticleDictDto> ListDict { get; set; }
        /// <summary>
        /// Readable label for the Status codes on an article. Any other code, including zero, gives
        /// an empty string rather than null, so a new status has to be added here or it will show
        /// up blank.
        /// </summary>
        public string StatusText
        {
            get
            {
                switch (Status)
                {
                    case 30: return "课程";
                    case 20: return "任务";
                    case 10: return "社群";
                }
                return "";
            }
        }
    }

    /// <summary>
    /// Article
    /// </summary>
    public partial class ArticleExcelDto
    {
        /// <summary>
        /// Article rows to export.
        /// </summary>
        public List<ArticleDto> List { get; set; }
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
    /// <summary>
    /// ArticleDictDto
    /// </summary>
    public partial class ArticleDictDto
    {
        /// <summary>
        /// Stored value of a dictionary entry, with Text as its display label.
        /// </summary>
        public string Value { get; set; }
        public string Text { get; set; }
    }
    /// <summary>
    /// 排序Dto
    /// </summary>
    public partial class ArticleOrdersDto
    {
        /// <summary>
        /// 订单记录的Id
        /// </summary>
        public string Id2 { get; set; }
        /// <summary>
        /// 当前记录的排序
        /// </summary>
        public int Orders2 { get; set; }
    }
    /// <summary>
    /// 文章对象包含订单记录
    /// </summary>
    public partial class ArticleOrdersJoinDto : Article
    {
        /// <summary>
        /// 订单记录的Id
        /// </summary>
        public string Id2 { get; set; }
        /// <summary>
        /// 当前记录的排序
        /// </summary>
        public int Orders2 { get; set; }
    }
}
