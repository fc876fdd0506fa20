using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 充值
	/// </summary>
	[Serializable]
	public partial class Recharge
	{
		/// <summary>
		/// One top-up record. Price and Prices are kept apart, so the amount asked for and the
		/// amount received can differ, and any reconciliation has to compare both. PayTime stays
		/// null until a payment is recorded, while CreateTime is set when the row is made. Status,
		/// Types and Groups are bare integers with no labels in this class.
		/// </summary>
		public Recharge(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 交易方式
		/// </summary>
		public string PayName{get;set;}
		/// <summary>
		/// 单据编号
		/// </summary>
		public string PayNo{get;set;}
		/// <summary>
		/// 交易编号
		/// </summary>
		public string PayCode{get;set;}
		/// <summary>
		/// 交易时间
		/// </summary>
		public DateTime? PayTime{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime{get;set;}
		/// <summary>
		/// 创建人
		/// </summary>
		public string CreateName{get;set;}
		/// <summary>
		/// 创建编辑人
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 联合服务器
		/// </summary>
		public string UnionId{get;set;}
		/// <summary>
		/// 充值商品名
		/// </summary>
		public string Title{get;set;}
		/// <summary>
		/// 副标题说明
		/// </summary>
		public string SubTitle{get;set;}
		/// <summary>
		/// 状态
		/// </summary>
		public int Status{get;set;}
		/// <summary>
		/// 类型
		/// </summary>
		public int Types{get;set;}
		/// <summary>
		/// 交易内容
		/// </summary>
		public int Groups{get;set;}
		/// <summary>
		/// 标签
		/// </summary>
		public string Tag{get;set;}
		/// <summary>
		/// 其它扩展
		/// </summary>
		public string Ext{get;set;}
		/// <summary>
		/// 充值金额
		/// </summary>
		public decimal Price{get;set;}
		/// <summary>
		/// 收款金额
		/// </summary>
		public decimal Prices{get;set;}
		/// <summary>
		/// 用户Id
		/// </summary>
		public string UserId{get;set;}
		/// <summary>
		/// 文章ID
		/// </summary>
		public string ArticleId{get;set;}
	}
}
