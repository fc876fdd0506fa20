/*
 * Serializable property-only record for a user's invoice details, mixing company and bank fields
 * with a contact address and free Ext fields; it performs no validation.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class UserInvoice {
        public string Id { set; get; }
        /// <summary>
        /// A plain int with no enum behind it, so the meaning of each number is set by the code
        /// that writes it.
        /// </summary>
        public int Types { set; get; }
        public string CompanyName { set; get; }
        public string CompanyCode { set; get; }
        public string CompanyAddress { set; get; }
        public string CompanyTel { set; get; }
        public string Bank { set; get; }
        public string Account { set; get; }
        public string Name { set; get; }
        public string Tel { set; get; }
        public string Address { set; get; }
        public string Addressx { set; get; }
        public string Province { set; get; }
        public string City { set; get; }
        public string Area { set; get; }
        public string Street { set; get; }
        public int Status { set; get; }
        public string ExtTag { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string UserId { set; get; }
        /// <summary>
        /// Nullable, so a record without a creation time keeps null.
        /// </summary>
        public DateTime? CreateTime { set; get; }
    }
}
