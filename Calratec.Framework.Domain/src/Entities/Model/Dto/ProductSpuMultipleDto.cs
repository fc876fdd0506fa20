/*
 * Holds a multiple value, its id, and stored recommend, show and order fields, plus account and
 * creation data, as settable values rather than computed fallbacks.
 */
using System;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class ProductSpuMultipleDto
	{
		public decimal Multiple { get; set; }
		public string MultipleId { get; set; }
		public string Id { get; set; }
		public string MultipleRecommend { get; set; }
		public bool MultipleIsShow { get; set; }
		public int MultipleOrders { get; set; }
		public string AccountId { get; set; }
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime { get; set; }
		/// <summary>
		/// 操作人
		/// </summary>
		public string CreateId { get; set; }
	}
}
