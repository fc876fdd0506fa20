using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// Classify
    /// </summary>
	public partial class ClassifyDto: Classify
    {
        /// <summary>
        /// 账户Id
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// 分类Id
        /// </summary>
        public string ClassifyId { get { return Id;} }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string StatusText
        {
            // The 6x codes mark categories and the 7x codes mark tags for the same four areas,
            // course, task, community and product, with each tag equal to its category plus 10.
            // For example, 61 is the course category and 71 the course tag. Code 80 is city tags.
            // Any unknown code returns an empty string.
            get
            {
                switch (Status)
                {
                    case 61: return "课程分类";
                    case 62: return "任务分类";
                    case 63: return "社群分类";
                    case 64: return "产品分类";
                    case 74: return "产品标签";
                    case 73: return "社群标签";
                    case 72: return "任务标签";
                    case 71: return "课程标签";
                    case 80: return "城市标签";
                }
                return "";
            }
        }
    }

    /// <summary>
    /// 分类授权
    /// </summary>
    public partial class ClassifyAuthorizeDto
    {
        /// <summary>
        /// 分类编号
        /// </summary>
        public string Id { get; set; }
        /// <summary> 
        /// 名称
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// 父编号
        /// </summary>
        public string ParentId { get; set; }
        /// <summary>
        /// 下级分类
        /// </summary>
        public List<ClassifyAuthorizeDto> List { get; set; }
        /// <summary>
        /// 选中值
        /// </summary>
        public List<string> Value { get; set; } 
    }

    /// <summary>
    /// 保存
    /// </summary>
    public partial class ClassifySaveDto
    {
        /// <summary>
        /// 账户Id
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// 选中值
        /// </summary>
        public List<string> List { get; set; }
    }

    /// <summary>
    /// Classify
    /// </summary>
    public partial class ClassifyExcelDto
    {
        /// <summary>
        /// Category rows to export.
        /// </summary>
        public List<ClassifyDto> List { get; set; }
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
