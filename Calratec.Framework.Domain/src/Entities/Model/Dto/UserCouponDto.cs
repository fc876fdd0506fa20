/*
 * Extends UserCoupon with display text, a coupon value, a title, a subtitle and a price limit.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class UserCouponDto : UserCoupon
	{
        public string Text { get; set; }
        public decimal CouponVal { get; set; }
        public string Title { get; set; }
        public decimal PriceLimit { get; set; }
        public string SubTitle { get; set; }
	}
}
