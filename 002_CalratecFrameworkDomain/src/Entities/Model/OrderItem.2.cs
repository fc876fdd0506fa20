using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 订单副表数据
	/// </summary>
	[Serializable]
	public partial class OrderItem
	{
		/// <summary>
		/// One line of an order, keyed to its order through OrderId. Price is the unit price, so a
		/// line total is Price times Quantity: 2 at 15.50 gives 31.00. Status uses 10 for unpaid
		/// and 20 for paid. Title can hold either a line caption or a referrer account id, so
		/// readers must know which one is in use before showing it.
		/// </summary>
		public OrderItem(){}

		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 订单
		/// </summary>
		public string OrderId{get;set;}
		/// <summary>
		/// 明细的标题 或推荐人账号Id
		/// </summary>
		public string Title{get;set;}
		/// <summary>
		/// 标题副标题
		/// </summary>
		public string SubTitle{get;set;}
		/// <summary>
		/// 产品SPUId
		/// </summary>
		public string SpuId{get;set;}
		/// <summary>
		/// 产品SKUId
		/// </summary>
		public string SkuId{get;set;}
		/// <summary>
		/// 自定义属性组合
		/// </summary>
		public string Parameter{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime{get;set;}
		/// <summary>
		/// 图片数量
		/// </summary>
		public string Imgurl{get;set;}
		/// <summary>
		/// 状态 20 :付款 10:未付款
		/// </summary>
		public int Status{get;set;}
		/// <summary>
		/// 数量
		/// </summary>
		public int Quantity{get;set;}
		/// <summary>
		/// 单价
		/// </summary>
		public decimal Price{get;set;}
		/// <summary>
		/// 进货价格
		/// </summary>
		public decimal PriceBuying{get;set;}
		/// <summary>
		/// 批发价格
		/// </summary>
		public decimal PriceTrade{get;set;}
		/// <summary>
		/// 进口价格
		/// </summary>
		public decimal PriceImport{get;set;}
		/// <summary>
		/// 优惠价格
		/// </summary>
		public decimal PriceSpecial{get;set;}
		/// <summary>
		/// 提成价
		/// </summary>
		public decimal PriceExt{get;set;}
		/// <summary>
		/// 平台佣金
		/// </summary>
		public decimal PriceCommission{get;set;}
		/// <summary>
		/// 其他标识
		/// </summary>
		public string ExtFlag{get;set;}
		/// <summary>
		/// 相关记录
		/// </summary>
		public string ExtMore{get;set;}
		/// <summary>
		/// 扩展
		/// </summary>
		public string Ext{get;set;}
	}
}
