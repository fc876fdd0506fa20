/*
 * Serializable property-only record for a user's address, pairing place names with code fields and
 * adding contact details and coordinates; nothing validates the fields or keeps the names and
 * codes consistent.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class UserAddress {
        public string Id { set; get; }
        public string UserId { set; get; }
        public string Country { set; get; }
        public string Province { set; get; }
        public string City { set; get; }
        public string Area { set; get; }
        public string Street { set; get; }
        public string AddressExt { set; get; }
        public string Address { set; get; }
        public string AddressDetail { set; get; }
        public string Name { set; get; }
        public string ZipCode { set; get; }
        public int Status { set; get; }
        public string Tel { set; get; }
        public string ProvinceCode { set; get; }
        public string CityCode { set; get; }
        public string AreaCode { set; get; }
        public string StreetCode { set; get; }
        /// <summary>
        /// Longitude and Latitude are non-nullable decimals, so an address without coordinates
        /// reads as 0, 0.
        /// </summary>
        public decimal Longitude { set; get; }
        public decimal Latitude { set; get; }
        /// <summary>
        /// The only nullable field; every other value-type property defaults to zero.
        /// </summary>
        public DateTime? CreateTime { set; get; }
    }
}
