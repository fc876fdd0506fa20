using Calratec.Framework.Infrastructure.Extension;
using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// 订单扩展
    /// </summary>
    public partial class OrdersDto : Orders
    {
        /// <summary>
        /// 商品订单Item
        /// </summary>
        public List<OrderItemDto> ItemList { get; set; }
        /// <summary>
        /// 所属文章数据
        /// </summary>
        public IEnumerable<ArticleDto> ArticleList { get; set; }
        /// <summary>
        /// 所属文章数据
        /// </summary>
        public IEnumerable<ArticleOrdersJoinDto> ArticleLists { get; set; }
        /// <summary>
        /// 节点操作日志
        /// </summary>
        public List<OrderNode> NodeList { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 单一评价
        /// </summary>
        public Comment Comment { get; set; }
        /// <summary>
        /// Order lifecycle codes rise in steps of 10 from 10 (awaiting payment) to 60 (completed),
        /// and 100 means cancelled. Any other value gives an empty string, so a new status needs a
        /// case here.
        /// </summary>
        public string StatusText
        {
            get
            {
                switch (Status)
                {
                    case 10: return "待支付";
                    case 20: return "已支付";
                    case 30: return "已分配";
                    case 40: return "已接单";
                    case 50: return "待完结";
                    case 60: return "已完成";
                    case 100: return "已取消";
                }
                return "";
            }
        }
        /// <summary>
        /// Gives null when RecTimes is null, because the null-conditional skips ToString.
        /// </summary>
        public string RecTimesText { get { return RecTimes?.ToString("yyyy年MM月dd日"); } }
        /// <summary>
        /// Gives null when RecTimee is null, in the same way as the start date.
        /// </summary>
        public string RecTimeeText { get { return RecTimee?.ToString("yyyy年MM月dd日"); } }
        /// <summary>
        /// Label for the after-sale flag. 10 means pending and 20 means handled, and zero or any
        /// other value gives an empty string.
        /// </summary>
        public string AfterStatusText
        {
            get
            {
                switch (AfterStatus)
                {
                    case 10: return "待处理";
                    case 20: return "已处理";
                }
                return "";
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
    }
    /// <summary>
    /// 修改状态
    /// </summary>
    public partial class OrdersStatusDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// The target order status, using the same codes as OrdersDto.StatusText.
        /// </summary>
        public int Status { get; set; }
    }
    /// <summary>
    /// 添加
    /// </summary>
    public partial class OrdersAddDto : OrdersDto
    {
        /// <summary>
        /// 多条
        /// </summary>
        public List<OrderItemAddDto> List { get; set; }
        /// <summary>
        /// 自提或配送
        /// </summary>
        public string Way { get; set; }
        /// <summary>
        /// 是否手机
        /// </summary>
        public bool IsMobile { get; set; }
    }
    /// <summary>
    /// Order excel merge
    /// </summary>
    public partial class OrdersExcelDto
    {
        /// <summary>
        /// Order rows to export.
        /// </summary>
        public List<OrdersDto> List { get; set; }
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
    /// 添加
    /// </summary>
    public partial class OrderItemAddDto 
    {
        /// <summary>
        /// 明细的标题 或推荐人账号Id
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 产品SPU
        /// </summary>
        public string SpuId { get; set; }
        /// <summary>
        /// 产品SKUId
        /// </summary>
        public string SkuId { get; set; }
        /// <summary>
        /// Image for the line item.
        /// </summary>
        public string Imgurl { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public OrderAddressDto OrderAddress { get; set; }
    }
}
