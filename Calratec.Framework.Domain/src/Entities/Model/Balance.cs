/*
 * Serializable payment-style record of auto-properties; PayTime and CreateTime stay null until
 * set, and the int fields read as 0.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Balance {
        public string Id { set; get; }
        public string PayName { set; get; }
        public string PayNo { set; get; }
        public string PayCode { set; get; }
        public DateTime? PayTime { set; get; }
        public DateTime? CreateTime { set; get; }
        public string CreateName { set; get; }
        public string CreateId { set; get; }
        public string UnionId { set; get; }
        public string Title { set; get; }
        public string SubTitle { set; get; }
        public int Status { set; get; }
        public int Types { set; get; }
        public int Groups { set; get; }
        public string Tag { set; get; }
        public string Ext { set; get; }
        /// <summary>
        /// Price and Prices are both decimal and default to 0; nothing here relates one to the
        /// other.
        /// </summary>
        public decimal Price { set; get; }
        public decimal Prices { set; get; }
        public string UserId { set; get; }
        public string ArticleId { set; get; }

    }
}
