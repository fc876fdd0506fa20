/*
 * Serializable coupon record whose limits, counts and modes are plain ints and whose time fields
 * are nullable; no rule here ties them together.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Coupon {
        public string Id { set; get; }
        public string Title { set; get; }
        public string SubTitle { set; get; }
        public string Brief { set; get; }
        public int Types { set; get; }
        public int Groups { set; get; }
        public int Status { set; get; }
        /// <summary>
        /// PriceLimit, CouponVal, UpperLimit and Percentage are ints, not decimals, so they hold
        /// whole numbers only; a fractional amount such as 9.5 cannot be stored in them.
        /// </summary>
        public int PriceLimit { set; get; }
        public int CouponVal { set; get; }
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public bool IsShow { set; get; }
        public int DeductionWay { set; get; }
        public int UpperLimit { set; get; }
        public int Percentage { set; get; }
        public int UseWay { set; get; }
        public int CouponNum { set; get; }
        public DateTime? UseTime { set; get; }
        public DateTime? CloseTime { set; get; }
        public string ProductClass { set; get; }
        public string ProductType { set; get; }
        public string ProductIds { set; get; }
        public string Ext { set; get; }
        public string HashExt { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        public bool TimeLimit { set; get; }

    }
}
