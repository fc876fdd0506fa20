using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 产品SPU
	/// </summary>
	[Serializable]
	public partial class ProductSpu
	{
		/// <summary>
		/// Parent record for the variants in ProductSku. The price fields mirror those on the
		/// variant, while PriceMin and PriceMax are stored on their own and are never worked out
		/// here from the variants. When a variant price changes, both must be updated by whoever
		/// writes them, or listing filters will show a stale range: with variants at 30 and 80 the
		/// range should read 30 to 80. StartTime and EndTime are nullable, so a missing bound has
		/// to be read as open by callers. HitsTrue and Hits are two separate counters, and neither
		/// one is derived from the other.
		/// </summary>
		public ProductSpu(){}
  
		/// <summary>
		/// 主键
		/// </summary>
		public string Id{get;set;}
		/// <summary>
		/// 视屏链接
		/// </summary>
		public string MediaUrl{get;set;}
		/// <summary>
		/// 视屏封面图片
		/// </summary>
		public string MediaImage{get;set;}
		/// <summary>
		/// 分类编号
		/// </summary>
		public string ClassId{get;set;}
		/// <summary>
		/// 分类组
		/// </summary>
		public string ClassIds{get;set;}
		/// <summary>
		/// 多分类
		/// </summary>
		public string ClassMore{get;set;}
		/// <summary>
		/// 其他分类
		/// </summary>
		public string ClassExt{get;set;}
		/// <summary>
		/// 类型
		/// </summary>
		public int Types{get;set;}
		/// <summary>
		/// 组合
		/// </summary>
		public int Groups{get;set;}
		/// <summary>
		/// 排序
		/// </summary>
		public int Orders{get;set;}
		/// <summary>
		/// 状态
		/// </summary>
		public int Status{get;set;}
		/// <summary>
		/// 类型名称
		/// </summary>
		public string Title{get;set;}
		/// <summary>
		/// 副标题
		/// </summary>
		public string SubTitle{get;set;}
		/// <summary>
		/// 标签
		/// </summary>
		public string Tag{get;set;}
		/// <summary>
		/// 代码扩展
		/// </summary>
		public string CodeExt{get;set;}
		/// <summary>
		/// 产品编号
		/// </summary>
		public string Code{get;set;}
		/// <summary>
		/// 推荐产品
		/// </summary>
		public string Recommend{get;set;}
		/// <summary>
		/// 是否前台显示
		/// </summary>
		public bool IsShow{get;set;}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime? StartTime{get;set;}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime? EndTime{get;set;}
		/// <summary>
		/// 类型关联(主题 x 产品)
		/// </summary>
		public string Tags{get;set;}
		/// <summary>
		/// 自定义属性
		/// </summary>
		public string Dict{get;set;}
		/// <summary>
		/// 所有属性
		/// </summary>
		public string Attr{get;set;}
		/// <summary>
		/// 属性参数
		/// </summary>
		public string AttrParams{get;set;}
		/// <summary>
		/// 参数
		/// </summary>
		public string Params{get;set;}
		/// <summary>
		/// 简介、摘要
		/// </summary>
		public string Brief{get;set;}
		/// <summary>
		/// 多图Json数组
		/// </summary>
		public string ImgurlArray{get;set;}
		/// <summary>
		/// 图片地址
		/// </summary>
		public string Imgurl{get;set;}
		/// <summary>
		/// 多图
		/// </summary>
		public string Imgurls{get;set;}
		/// <summary>
		/// 文件名
		/// </summary>
		public string FileName{get;set;}
		/// <summary>
		/// 文件地址
		/// </summary>
		public string FileUrl{get;set;}
		/// <summary>
		/// 详细内容
		/// </summary>
		public string Content{get;set;}
		/// <summary>
		/// 显示浏览总数
		/// </summary>
		public int HitsTrue{get;set;}
		/// <summary>
		/// 浏览总数
		/// </summary>
		public int Hits{get;set;}
		/// <summary>
		/// 其它扩展
		/// </summary>
		public string Ext{get;set;}
		/// <summary>
		/// 账变唯一标识
		/// </summary>
		public string HashExt{get;set;}
		/// <summary>
		/// 其他标识
		/// </summary>
		public string ExtFlag{get;set;}
		/// <summary>
		/// 其他操作记录
		/// </summary>
		public string ExtMore{get;set;}
		/// <summary>
		/// 创建人
		/// </summary>
		public string CreateName{get;set;}
		/// <summary>
		/// 创建人账号ID
		/// </summary>
		public string CreateId{get;set;}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime{get;set;}
		/// <summary>
		/// 零售价(原价)
		/// </summary>
		public decimal Price{get;set;}
		/// <summary>
		/// 当前销售价
		/// </summary>
		public decimal PriceSelling{get;set;}
		/// <summary>
		/// 会员价
		/// </summary>
		public decimal PriceMembershi{get;set;}
		/// <summary>
		/// 进货价
		/// </summary>
		public decimal PriceBuying{get;set;}
		/// <summary>
		/// 批发价
		/// </summary>
		public decimal PriceTrade{get;set;}
		/// <summary>
		/// 进口价
		/// </summary>
		public decimal PriceImport{get;set;}
		/// <summary>
		/// 优惠价
		/// </summary>
		public decimal PriceSpecial{get;set;}
		/// <summary>
		/// 日结/提成价
		/// </summary>
		public decimal PriceExt{get;set;}
		/// <summary>
		/// 其他价格 个性
		/// </summary>
		public decimal PriceExts{get;set;}
		/// <summary>
		/// 限购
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
		/// 单位指定的名称
		/// </summary>
		public string UnitExt{get;set;}
		/// <summary>
		/// 品牌
		/// </summary>
		public string Brand{get;set;}
		/// <summary>
		/// 品牌制造商
		/// </summary>
		public string Make{get;set;}
		/// <summary>
		/// 车型
		/// </summary>
		public string Model{get;set;}
		/// <summary>
		/// 规格
		/// </summary>
		public string Specs{get;set;}
		/// <summary>
		/// 最小价格区间
		/// </summary>
		public decimal PriceMin{get;set;}
		/// <summary>
		/// 最大价格区间
		/// </summary>
		public decimal PriceMax{get;set;}
	}
}
