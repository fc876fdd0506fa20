using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 账户信息
	/// </summary>
	[Serializable]
	public partial class Users
	{
		/// <summary>
		/// An end-user account. Password is stored together with Salt, so any code that checks or
		/// resets a password has to read both fields as a pair. Gender holds M or F as text. The
		/// fields for each external login are independent and may all be null. Longitude and
		/// Latitude are decimals that default to zero, so an unset location cannot be told apart
		/// from the point 0,0.
		/// </summary>
		public Users(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 账户账号
		/// </summary>
		public string Code{get;set;}
		/// <summary>
		/// 账户代码扩展
		/// </summary>
		public string CodeExt{get;set;}
		/// <summary>
		/// 密码
		/// </summary>
		public string Password{get;set;}
		/// <summary>
		/// 密钥
		/// </summary>
		public string Salt{get;set;}
		/// <summary>
		/// /*微信用户的openId*/
		/// </summary>
		public string Openid{get;set;}
		/// <summary>
		/// /*微信用户的unionid*/
		/// </summary>
		public string Unionid{get;set;}
		/// <summary>
		/// /*微信支付的payid*/
		/// </summary>
		public string Payid{get;set;}
		/// <summary>
		/// 微博
		/// </summary>
		public string Wbid{get;set;}
		/// <summary>
		/// 公众号
		/// </summary>
		public string Mpid{get;set;}
		/// <summary>
		/// QQId
		/// </summary>
		public string Qqid{get;set;}
		/// <summary>
		/// 手机号
		/// </summary>
		public string Tel{get;set;}
		/// <summary>
		/// 账户类型
		/// </summary>
		public int Types{get;set;}
		/// <summary>
		/// 账户所属
		/// </summary>
		public int Groups{get;set;}
		/// <summary>
		/// 账户状态
		/// </summary>
		public int Status{get;set;}
		/// <summary>
		/// 等级
		/// </summary>
		public int Level{get;set;}
		/// <summary>
		/// 介绍人
		/// </summary>
		public string Introducer{get;set;}
		/// <summary>
		/// 登录时间
		/// </summary>
		public System.Nullable<DateTime> LoginTime{get;set;}
		/// <summary>
		/// 创建编辑人
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 创建人姓名
		/// </summary>
		public string CreateName{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public System.Nullable<DateTime> CreateTime{get;set;}
		/// <summary>
		/// 电子邮件
		/// </summary>
		public string Email{get;set;}
		/// <summary>
		/// 性别 M F
		/// </summary>
		public string Gender{get;set;}
		/// <summary>
		/// 生日
		/// </summary>
		public System.Nullable<DateTime> Birthday{get;set;}
		/// <summary>
		/// 真实姓名
		/// </summary>
		public string RealName{get;set;}
		/// <summary>
		/// 支付密码
		/// </summary>
		public string PayPassword{get;set;}
		/// <summary>
		/// 是否允许显示
		/// </summary>
		public bool IsShow{get;set;}
		/// <summary>
		/// 昵称
		/// </summary>
		public string NickName{get;set;}
		/// <summary>
		/// 头像URL
		/// </summary>
		public string AvatarUrl{get;set;}
		/// <summary>
		/// 简介/备注
		/// </summary>
		public string Content{get;set;}
		/// <summary>
		/// 语言
		/// </summary>
		public string Language{get;set;}
		/// <summary>
		/// 省
		/// </summary>
		public string Province{get;set;}
		/// <summary>
		/// 市
		/// </summary>
		public string City{get;set;}
		/// <summary>
		/// 国
		/// </summary>
		public string Country{get;set;}
		/// <summary>
		/// 区
		/// </summary>
		public string Area{get;set;}
		/// <summary>
		/// 街道
		/// </summary>
		public string Street{get;set;}
		/// <summary>
		/// 地址
		/// </summary>
		public string Address{get;set;}
		/// <summary>
		/// 详细地址
		/// </summary>
		public string AddressDetail{get;set;}
		/// <summary>
		/// 登录IP
		/// </summary>
		public string LoginIp{get;set;}
		/// <summary>
		/// 登录平台
		/// </summary>
		public string Platform{get;set;}
		/// <summary>
		/// 手机端校验Hash密码
		/// </summary>
		public string MobileParams{get;set;}
		/// <summary>
		/// 身份证
		/// </summary>
		public string IdentityCode{get;set;}
		/// <summary>
		/// 银行卡号
		/// </summary>
		public string BankCard{get;set;}
		/// <summary>
		/// 其它扩展
		/// </summary>
		public string Ext{get;set;}
		/// <summary>
		/// 账户标签
		/// </summary>
		public string ExtTag{get;set;}
		/// <summary>
		/// 其他标识
		/// </summary>
		public string ExtFlag{get;set;}
		/// <summary>
		/// 其他操作记录
		/// </summary>
		public string ExtMore{get;set;}
		/// <summary>
		/// 经度
		/// </summary>
		public decimal Longitude{get;set;}
		/// <summary>
		/// 纬度
		/// </summary>
		public decimal Latitude{get;set;}
	}
}
