using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 模板列管理
	/// </summary>
	[Serializable]
	public partial class TemplateColumn
	{
		/// <summary>
		/// A field definition for a template. Orders sets the display order, and Required marks
		/// whether input is mandatory. Id is an int while TemplateId is a string, so the two keys
		/// are of different kinds.
		/// </summary>
		public TemplateColumn(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public int Id{get;set;}
		/// <summary>
		/// 模板编号
		/// </summary>
		public string TemplateId{get;set;}
		/// <summary>
		/// 样式设置
		/// </summary>
		public string Props{get;set;}
		/// <summary>
		/// 列名称
		/// </summary>
		public string ColumnName{get;set;}
		/// <summary>
		/// 别名
		/// </summary>
		public string AsName{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public System.Nullable<DateTime> CreateTime{get;set;}
		/// <summary>
		/// Account id of whoever created this column.
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 列类型
		/// </summary>
		public string ColumnType{get;set;}
		/// <summary>
		/// 是否必填
		/// </summary>
		public bool Required{get;set;}
		/// <summary>
		/// 排序
		/// </summary>
		public int Orders{get;set;}
	}
}
