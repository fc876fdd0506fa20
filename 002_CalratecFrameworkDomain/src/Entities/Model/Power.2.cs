using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	[Serializable]
	public partial class Power
	{
		/// <summary>
		/// Grants a role access to one menu, keyed by RoleId and MenuId. Nothing here stops the
		/// same pair from being stored twice.
		/// </summary>
		public Power(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public int Id{get;set;}
		/// <summary>
		/// 角色Id
		/// </summary>
		public int RoleId{get;set;}
		/// <summary>
		/// 菜单MenuId
		/// </summary>
		public int MenuId{get;set;}
		/// <summary>
		/// 创建人账号Id
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime{get;set;}
	}
}
