using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 账户优惠卷
	/// </summary>
	[Serializable]
	public partial class UserCoupon
	{
		/// <summary>
		/// Links a user to one coupon. OnDate and OffDate are both nullable, so a missing bound has
		/// to be read as unbounded by whoever checks validity. UseDate stays null until the coupon
		/// is used. HashExt is meant to tell records apart.
		/// </summary>
		public UserCoupon(){}
  
		/// <summary>
		/// GUID
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 账户Id
		/// </summary>
		public string UserId{get;set;}
		/// <summary>
		/// 优惠编号
		/// </summary>
		public string CouponId{get;set;}
		/// <summary>
		/// 是否使用中
		/// </summary>
		public bool IsUse{get;set;}
		/// <summary>
		/// 有效开始时间
		/// </summary>
		public System.Nullable<DateTime> OnDate{get;set;}
		/// <summary>
		/// 有效结束时间
		/// </summary>
		public System.Nullable<DateTime> OffDate{get;set;}
		/// <summary>
		/// 使用时间
		/// </summary>
		public System.Nullable<DateTime> UseDate{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public System.Nullable<DateTime> CreateTime{get;set;}
		/// <summary>
		/// 状态
		/// </summary>
		public int Status{get;set;}
		/// <summary>
		/// 扩展
		/// </summary>
		public string Ext{get;set;}
		/// <summary>
		/// 唯一码
		/// </summary>
		public string HashExt{get;set;}
	}
}
