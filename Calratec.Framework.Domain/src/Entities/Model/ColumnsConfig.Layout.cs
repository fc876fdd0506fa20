using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class ColumnsConfig
	{
		/// <summary>
		/// Column layout for each role and menu. Left and Width are plain integers with no range
		/// check.
		/// </summary>
		public ColumnsConfig(){}
  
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
