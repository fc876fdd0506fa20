using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class OrderAddress
	{
		/// <summary>
		/// Delivery and note details for an order. The block of What3words fields holds text that
		/// has been looked up. Lat and Lon are doubles that default to zero, so an address that was
		/// never located reads as 0,0. WdsN, WdsW, WdsS and WdsE are stored as strings, and their
		/// summaries say postcode, which the code does not bear out.
		/// </summary>
		public OrderAddress(){}
  
		/// <summary>
		/// 备注字段
		/// </summary>
		public string Content{get;set;}
		/// <summary>
		/// 收货人
		/// </summary>
		public string Receive{get;set;}
		/// <summary>
		/// 确认收货时间
		/// </summary>
		public DateTime? ReceiveTime{get;set;}
		/// <summary>
		/// 快递号 编号
		/// </summary>
		public string ExpressNumber{get;set;}
		/// <summary>
		/// 快递公司
		/// </summary>
		public string ExpressCompany{get;set;}
	    /// <summary>
		/// What3word 地址前3个字
		/// </summary>
		public string What3words { get; set; }
		/// <summary>
		/// What3word 地址简称
		/// </summary>
		public string Wdsname { get; set; }
		/// <summary>
		/// What3word 地址长度
		/// </summary>
		public string Wdslen { get; set; }
		/// <summary>
		/// What3word 地址简称位置
		/// </summary>
		public string Wdspair { get; set; }
		/// <summary>
		/// What3word 是否城镇
		/// </summary>
		public string Wdsurban { get; set; }
		/// <summary>
		/// What3word 城市
		/// </summary>
		public string Wdscity { get; set; }
		/// <summary>
		/// What3word 国家代码
		/// </summary>
		public string Wdscountry { get; set; }
		/// <summary>
		/// What3word SquareName
		/// </summary>
		public string WdSquareName { get; set; }
		/// <summary>
		/// 邮编
		/// </summary>
		public double Lat { get; set; }
		/// <summary>
		/// 邮编
		/// </summary>
		public double Lon { get; set; }
		/// <summary>
		/// 邮编
		/// </summary>
		public string WdsN { get; set; }
		/// <summary>
		/// 邮编
		/// </summary>
		public string WdsW { get; set; }
		/// <summary>
		/// 邮编
		/// </summary>
		public string WdsS { get; set; }
		/// <summary>
		/// 邮编
		/// </summary>
		public string WdsE { get; set; }
	}
}
