/*
 * Partial serializable address record that carries location parts, contact details and references
 * to order, user, SKU and SPU as separate strings. Nothing here builds Address or AddressDetail
 * from Country, Province, City, Area and Street, so each must be filled on its own.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class OrderAddress {
        public string Id { set; get; }
        public string Country { set; get; }
        public string Province { set; get; }
        public string City { set; get; }
        public string Area { set; get; }
        public string Street { set; get; }
        public string AddressExt { set; get; }
        public string Address { set; get; }
        public string AddressDetail { set; get; }
        public string Name { set; get; }
        public int Status { set; get; }
        public string Tel { set; get; }
        public DateTime? CreateTime { set; get; }
        public string SkuId { set; get; }
        /// <summary>
        /// No, Nos and Length are ints that default to 0 when not set.
        /// </summary>
        public int No { set; get; }
        public string OrderId { set; get; }
        public DateTime? Birthday { set; get; }
        public string UserId { set; get; }
        /// <summary>
        /// StartTime, EndTime and Birthday are nullable, so unset dates stay null; nothing checks
        /// their order.
        /// </summary>
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public string Title { set; get; }
        public bool IsLock { set; get; }
        public string Remarks { set; get; }
        public int Nos { set; get; }
        public int Length { set; get; }
        public string SpuId { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string Titles { set; get; }

    }
}
