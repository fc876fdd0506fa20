using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class OrderNode
	{
		/// <summary>
		/// A step in an order's progress log. Orders gives the priority of the step. CreateTime is
		/// not nullable, so a step read with no date gets DateTime.MinValue.
		/// </summary>
		public OrderNode(){}
  
		/// <summary>
		/// OrderItem
		/// </summary>
		public string OrderItemId{get;set;}
		/// <summary>
		/// 角色
		/// </summary>
		public int RoleId{get;set;}
		/// <summary>
		/// 节点排序、优先级
		/// </summary>
		public int Orders{get;set;}
		/// <summary>
		/// 状态
		/// </summary>
		public int Status2 { get; set; }
		/// <summary>
		/// 状态
		/// </summary>
		public int Status3 { get; set; }
		/// <summary>
		/// 状态
		/// </summary>
		public int Status4 { get; set; }
		/// <summary>
		/// 标签
		/// </summary>
		public string Tag{get;set;}
		/// <summary>
		/// 备注、摘要
		/// </summary>
		public string Tag2{get;set;}
		/// <summary>
		/// 创建人
		/// </summary>
		public string CreateName{get;set;}
		/// <summary>
		/// 链接地址
		/// </summary>
		public string Urls{get;set;}
		/// <summary>
		/// 文件名称
		/// </summary>
		public string FileName{get;set;}
		/// <summary>
		/// 文件地址
		/// </summary>
		public string FileUrl{get;set;}
		/// <summary>
		/// hash密钥
		/// </summary>
		public string HashExt{get;set;}
	}
}
