using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 产品规格
	/// </summary>
	[Serializable]
	public partial class ProductSku
	{
		/// <summary>
		/// Each row is one variant of a product, joined to its parent through SpuId. The prices are
		/// kept apart so each channel can read its own field. Stock and Limit are plain integers,
		/// so nothing here stops a negative count or a limit of zero. IsDelete marks the row as
		/// removed while keeping it, which lets order items that point to this SkuId still resolve.
		/// The nullable CreateTime means a row loaded without a date stays null rather than taking
		/// a default.
		/// </summary>
		public ProductSku(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 产品规格SPU
		/// </summary>
		public string SpuId{get;set;}
		/// <summary>
		/// 名称
		/// </summary>
		public string Title{get;set;}
		/// <summary>
		/// 名称2
		/// </summary>
		public string Titles{get;set;}
		/// <summary>
		/// 图片
		/// </summary>
		public string Imgurl{get;set;}
		/// <summary>
		/// 多图数组
		/// </summary>
		public string Imgurls{get;set;}
		/// <summary>
		/// 规格Json
		/// </summary>
		public string Param{get;set;}
		/// <summary>
		/// 规格Json名称
		/// </summary>
		public string ParamName{get;set;}
		/// <summary>
		/// 扩展属性Json
		/// </summary>
		public string AttrPara{get;set;}
		/// <summary>
		/// 属性名称
		/// </summary>
		public string AttrName{get;set;}
		/// <summary>
		/// 属性英文
		/// </summary>
		public string AttrEnglish{get;set;}
		/// <summary>
		/// 浏览数量
		/// </summary>
		public int Hits{get;set;}
		/// <summary>
		/// 时间
		/// </summary>
		public DateTime? CreateTime{get;set;}
		/// <summary>
		/// 销售原价
		/// </summary>
		public decimal Price{get;set;}
		/// <summary>
		/// 销售价
		/// </summary>
		public decimal PriceSelling{get;set;}
		/// <summary>
		/// 会员价
		/// </summary>
		public decimal PriceMembershi{get;set;}
		/// <summary>
		/// 采购价格
		/// </summary>
		public decimal PriceBuying{get;set;}
		/// <summary>
		/// 批发价格
		/// </summary>
		public decimal PriceTrade{get;set;}
		/// <summary>
		/// 进口价格
		/// </summary>
		public decimal PriceImport{get;set;}
		/// <summary>
		/// 优惠价格
		/// </summary>
		public decimal PriceSpecial{get;set;}
		/// <summary>
		/// 其他价格
		/// </summary>
		public decimal PriceExt{get;set;}
		/// <summary>
		/// 限购数量
		/// </summary>
		public int Limit{get;set;}
		/// <summary>
		/// 单位
		/// </summary>
		public string Unit{get;set;}
		/// <summary>
		/// 单位组
		/// </summary>
		public string UnitGroup{get;set;}
		/// <summary>
		/// 其他字段的名称
		/// </summary>
		public string UnitExt{get;set;}
		/// <summary>
		/// 代码扩展
		/// </summary>
		public string CodeExt{get;set;}
		/// <summary>
		/// 条形码组多个+隔开
		/// </summary>
		public string Codes{get;set;}
		/// <summary>
		/// 条形码
		/// </summary>
		public string Code{get;set;}
		/// <summary>
		/// 倍数
		/// </summary>
		public decimal Multiple{get;set;}
		/// <summary>
		/// 创建人ID
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 是否显示
		/// </summary>
		public bool IsShow{get;set;}
		/// <summary>
		/// 库存
		/// </summary>
		public int Stock{get;set;}
		/// <summary>
		/// 是否删除
		/// </summary>
		public bool IsDelete{get;set;}
	}
}
