/*
 * Partial serializable order line keyed by an int Id that refers to its order only through the
 * string OrderId.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class OrderItem {
        public int Id { set; get; }
        public string OrderId { set; get; }
        public string SpuId { set; get; }
        public string SkuId { set; get; }
        /// <summary>
        /// Price is decimal and Quantity an int; no line total is computed here, so for Price 12.50
        /// and Quantity 3 any caller needing 37.50 must multiply itself.
        /// </summary>
        public decimal Price { set; get; }
        public int Quantity { set; get; }
        public string Imgurl { set; get; }
        public string Title { set; get; }
        public int AfterStatus { set; get; }
        public DateTime? AfterTime { set; get; }
        public string AfterRemarks { set; get; }
        public decimal AfterRefund { set; get; }
        public int AfterQuantity { set; get; }
        public DateTime? CreateTime { set; get; }
        public int Status { set; get; }
        public int Groups { set; get; }
        public int Types { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string Ext { set; get; }
        public DateTime? EndTime { set; get; }

    }
}
