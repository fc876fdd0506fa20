using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 收藏
	/// </summary>
	[Serializable]
	public partial class UserLike
	{
		/// <summary>
		/// A favourite. TableName together with TagId names the record that was saved, so the same
		/// TagId can turn up under different tables. The nickname, avatar, title and image are
		/// copies kept at the time of saving and will not follow later changes. PostTime and
		/// CreateTime are separate dates.
		/// </summary>
		public UserLike(){}
  
		/// <summary>
		/// 表Id
		/// </summary>
		public int Id{get;set;}
		/// <summary>
		/// 用户Id
		/// </summary>
		public string UserId{get;set;}
		/// <summary>
		/// 表名称
		/// </summary>
		public string TableName{get;set;}
		/// <summary>
		/// 收藏名称
		/// </summary>
		public string TagName{get;set;}
		/// <summary>
		/// 收藏对应Id
		/// </summary>
		public string TagId{get;set;}
		/// <summary>
		/// 收藏人
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 收藏时间
		/// </summary>
		public System.Nullable<DateTime> CreateTime{get;set;}
		/// <summary>
		/// 显示状态
		/// </summary>
		public int Status{get;set;}
		/// <summary>
		/// 组id
		/// </summary>
		public int Groups{get;set;}
		/// <summary>
		/// 类型
		/// </summary>
		public int Types{get;set;}
		/// <summary>
		/// 所在页面
		/// </summary>
		public string Pages{get;set;}
		/// <summary>
		/// 超链接
		/// </summary>
		public string Urls{get;set;}
		/// <summary>
		/// 收藏图
		/// </summary>
		public string Imgurl{get;set;}
		/// <summary>
		/// 用户昵称
		/// </summary>
		public string NickName{get;set;}
		/// <summary>
		/// 用户头像
		/// </summary>
		public string AvatarUrl{get;set;}
		/// <summary>
		/// 标题
		/// </summary>
		public string Title{get;set;}
		/// <summary>
		/// 副标题、摘要
		/// </summary>
		public string SubTitle{get;set;}
		/// <summary>
		/// 收藏时间
		/// </summary>
		public System.Nullable<DateTime> PostTime{get;set;}
		/// <summary>
		/// 其他标识
		/// </summary>
		public string ExtFlag{get;set;}
		/// <summary>
		/// 记录
		/// </summary>
		public string ExtMore{get;set;}
		/// <summary>
		/// 其他扩展
		/// </summary>
		public string Ext{get;set;}
	}
}
