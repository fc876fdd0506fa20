/*
 * Serializable order record that flattens recipient, shipping, payment, coupon, score, invoice and
 * after-sale data into one object of public auto-properties. It is partial, so other declarations
 * of Orders can add members. Status values and amounts are plain ints and decimals with no checks,
 * and the nullable DateTime fields stay null until set.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class Orders {
        public string Id { set; get; }
        public string Code { set; get; }
        public string CodeExt { set; get; }
        public int Groups { set; get; }
        public int Types { set; get; }
        public int Status { set; get; }
        public DateTime? CreateTime { set; get; }
        public string RecName { set; get; }
        public string RecTel { set; get; }
        public string RecZip { set; get; }
        public string RecProvince { set; get; }
        public string RecCity { set; get; }
        public string RecArea { set; get; }
        public string RecStreet { set; get; }
        public string RecAddress { set; get; }
        public string RecAddressx { set; get; }
        /// <summary>
        /// RecTimes and RecTimee are nullable and not checked against each other.
        /// </summary>
        public DateTime? RecTimes { set; get; }
        public int RecNum { set; get; }
        public DateTime? RecTimee { set; get; }
        public string RecExt { set; get; }
        public DateTime? WayTime { set; get; }
        public string WayName { set; get; }
        public string WayCode { set; get; }
        public decimal WayCost { set; get; }
        public DateTime? PayTime { set; get; }
        public string PayCode { set; get; }
        public string PayName { set; get; }
        public string PayNo { set; get; }
        /// <summary>
        /// CostPrice, TolCost, CouponCost, ScoreCost, Discount, WayCost and AfterRefund are
        /// independent decimals; no property derives one from the others, so any total must be
        /// computed and stored by the code that fills this object.
        /// </summary>
        public decimal CostPrice { set; get; }
        public decimal TolCost { set; get; }
        public string CouponId { set; get; }
        public decimal CouponCost { set; get; }
        public string CouponTitle { set; get; }
        /// <summary>
        /// Score is an int while ScoreCost is decimal, so a points count and its money value are
        /// held apart.
        /// </summary>
        public int Score { set; get; }
        public decimal ScoreCost { set; get; }
        public decimal Discount { set; get; }
        public string Brief { set; get; }
        public string Title { set; get; }
        public DateTime? FinishTime { set; get; }
        public DateTime? CancelTime { set; get; }
        public string InvoiceId { set; get; }
        public string Invoice { set; get; }
        public int AfterStatus { set; get; }
        public DateTime? AfterTime { set; get; }
        public DateTime? AfterDate { set; get; }
        public string AfterMessage { set; get; }
        public string AfterRemarks { set; get; }
        public decimal AfterRefund { set; get; }
        public string Remarks { set; get; }
        public string Platform { set; get; }
        public string ImgurlArray { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string Ext { set; get; }
        public string NickName { set; get; }
        public string AvatarUrl { set; get; }
        public string UserId { set; get; }
        /// <summary>
        /// Counts is an int that reads as 0 until set.
        /// </summary>
        public int Counts { set; get; }
        public string UnionId { set; get; }

    }
}
