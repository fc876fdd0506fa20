using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class Columns
	{
		/// <summary>
		/// Column definition tied to a role and menu, and the source for ColumnsDto.
		/// </summary>
		public Columns(){}
  
		/// <summary>
		/// 模块Id
		/// </summary>
		public int MenuId{get;set;}
		/// <summary>
		/// 列表页列名
		/// </summary>
		public string ColumnName{get;set;}
		/// <summary>
		/// 别名
		/// </summary>
		public string AsName{get;set;}
		/// <summary>
		/// 左侧距离
		/// </summary>
		public int Left{get;set;}
	}
}
