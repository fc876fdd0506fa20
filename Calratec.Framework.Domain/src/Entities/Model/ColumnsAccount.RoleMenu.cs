using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class ColumnsAccount
	{
		/// <summary>
		/// Marks whether a column is visible for a merchant role within a menu. ColumnsId is a
		/// string here while Columns.Id is an int, so any join between the two has to convert the
		/// value.
		/// </summary>
		public ColumnsAccount(){}
  
		/// <summary>
		/// 商户角色
		/// </summary>
		public int RoleId{get;set;}
		/// <summary>
		/// 模块Id
		/// </summary>
		public int MenuId{get;set;}
	}
}
