/*
 * Extends ProductSpu with related SKU, SPU, article and comment lists, plus nullable Right*
 * overrides that the Multiple* getters read before falling back to defaults.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class ProductSpuDto : ProductSpu
	{
		public List<ProductSkuDto> SkuList { get; set; }
		public List<ProductSpu> SpuList { get; set; }
		public IEnumerable<ArticleDto> ArticleList { get; set; }
		public List<Comment> CommentList { get; set; }
		public decimal Multiple { get; set; }
		public string MultipleId { get; set; }
		public string SpuId { get; set; }
		/// <summary>
		/// Returns RightRecommend when it is set; when it is null, returns the inherited Recommend.
		/// </summary>
		public string MultipleRecommend { get { return RightRecommend ?? Recommend; } }
		/// <summary>
		/// A null RightIsShow counts as shown, so this getter returns true.
		/// </summary>
		public bool MultipleIsShow { get { return RightIsShow ?? true; } }
		/// <summary>
		/// A null RightOrders yields 0.
		/// </summary>
		public int MultipleOrders { get { return RightOrders ?? 0; } }
		public string RightRecommend { get; set; }
		public bool? RightIsShow { get; set; }
		public int? RightOrders { get; set; }
		public bool IsLike { get; set; }
		public string AccountId { get; set; }
	}
}
