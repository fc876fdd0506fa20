using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 模板管理
	/// </summary>
	[Serializable]
	public partial class Template
	{
		/// <summary>
		/// A page template. NameEnglish is described as unique, but nothing in this class enforces
		/// it; any check has to happen where templates are saved. RoleId and State are plain
		/// integers.
		/// </summary>
		public Template(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 模板名称
		/// </summary>
		public string Name{get;set;}
		/// <summary>
		/// 英文名称(唯一)
		/// </summary>
		public string NameEnglish{get;set;}
		/// <summary>
		/// 菜单地址
		/// </summary>
		public string MenuName{get;set;}
		/// <summary>
		/// 数据表名称
		/// </summary>
		public string TableName{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime{get;set;}
		/// <summary>
		/// 创建人账号Id
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 角色编号
		/// </summary>
		public int RoleId{get;set;}
		/// <summary>
		/// 状态
		/// </summary>
		public int State{get;set;}
	}
}
