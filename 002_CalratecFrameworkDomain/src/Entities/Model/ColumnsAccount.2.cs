using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 账户列表权限
	/// </summary>
	[Serializable]
	public partial class ColumnsAccount
	{
		/// <summary>
		/// Marks whether a column is visible for a merchant role within a menu. ColumnsId is a
		/// string here while Columns.Id is an int, so any join between the two has to convert the
		/// value.
		/// </summary>
		public ColumnsAccount(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 商户角色
		/// </summary>
		public int RoleId{get;set;}
		/// <summary>
		/// 模块Id
		/// </summary>
		public int MenuId{get;set;}
		/// <summary>
		/// 权限列Id
		/// </summary>
		public string ColumnsId{get;set;}
		/// <summary>
		/// 是否允许显示
		/// </summary>
		public bool IsShow{get;set;}
	}
}
