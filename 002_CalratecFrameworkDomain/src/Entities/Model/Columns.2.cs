using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 列配置列
	/// </summary>
	[Serializable]
	public partial class Columns
	{
		/// <summary>
		/// Column definition tied to a role and menu, and the source for ColumnsDto.
		/// </summary>
		public Columns(){}
  
		/// <summary>
		/// Primary key.
		/// </summary>
		public int Id{get;set;}
		/// <summary>
		/// 角色Id
		/// </summary>
		public int RoleId{get;set;}
		/// <summary>
		/// 模块Id
		/// </summary>
		public int MenuId{get;set;}
		/// <summary>
		/// 模块表名
		/// </summary>
		public string TableName{get;set;}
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
		/// <summary>
		/// 列宽
		/// </summary>
		public int Width{get;set;}
		/// <summary>
		/// 是否显示
		/// </summary>
		public bool IsShow{get;set;}
	}
}
