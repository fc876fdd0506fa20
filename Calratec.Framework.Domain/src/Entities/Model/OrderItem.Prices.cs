using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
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
		/// 标题副标题
		/// </summary>
		public string SubTitle{get;set;}
		/// <summary>
		/// 自定义属性组合
		/// </summary>
		public string Parameter{get;set;}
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
	}
}
