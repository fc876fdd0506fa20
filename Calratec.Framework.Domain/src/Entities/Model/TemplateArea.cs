using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 模板区域
	/// </summary>
	[Serializable]
	public partial class TemplateArea
	{
		/// <summary>
		/// A rectangular area inside a template, held as percentages of the page. The four values
		/// are decimals with no bounds given, so an area with LeftPer 80 and WidthPer 30 would
		/// reach past the edge unless callers clamp it.
		/// </summary>
		public TemplateArea(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public int Id{get;set;}
		/// <summary>
		/// 模板编号
		/// </summary>
		public string TemplateId{get;set;}
		/// <summary>
		/// 占比高度
		/// </summary>
		public decimal HeightPer{get;set;}
		/// <summary>
		/// 占比左侧
		/// </summary>
		public decimal LeftPer{get;set;}
		/// <summary>
		/// 占比顶部
		/// </summary>
		public decimal TopPer{get;set;}
		/// <summary>
		/// 占比宽度
		/// </summary>
		public decimal WidthPer{get;set;}
		/// <summary>
		/// 扩展字段
		/// </summary>
		public string Extra{get;set;}
		/// <summary>
		/// 区域名称
		/// </summary>
		public string Name{get;set;}
		/// <summary>
		/// 图标地址
		/// </summary>
		public string Urls{get;set;}
	}
}
