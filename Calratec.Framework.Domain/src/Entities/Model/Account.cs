/*
 * Holds one account record as a flat set of public auto-properties with no logic, validation or
 * defaults of its own, so every rule about these values lives in whatever code fills or reads it.
 * The Serializable attribute lets runtime serializers that honour it write out every field,
 * Password and Salt included, as plain strings.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Account {
        public string Id { set; get; }
        public string Password { set; get; }
        public string RealName { set; get; }
        public string NameEnglish { set; get; }
        public string Salt { set; get; }
        /// <summary>
        /// Value types such as this int start at 0 and the bools at false, so an object built
        /// without setting them reads as 0 or false rather than as missing.
        /// </summary>
        public int Status { set; get; }
        public int RoleId { set; get; }
        public string RoleIds { set; get; }
        public string Gender { set; get; }
        public DateTime? Birthday { set; get; }
        public string ServerTel { set; get; }
        public string Tel { set; get; }
        public string Email { set; get; }
        public string Remark { set; get; }
        public DateTime? LoginTime { set; get; }
        public string CreateName { set; get; }
        public DateTime? CreateTime { set; get; }
        public string CreateId { set; get; }
        public string Tag { set; get; }
        public string Ext { set; get; }
        public string Language { set; get; }
        public bool IsShow { set; get; }
        public string MediaUrl { set; get; }
        public string MediaImage { set; get; }
        public string Imgurl { set; get; }
        public string Image { set; get; }
        public bool OpenPrice { set; get; }
        public string Title { set; get; }
        public string Contact { set; get; }
        public string Address { set; get; }
        public string Addressx { set; get; }
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public int ProductNum { set; get; }
        public int CaseNum { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string ExtTag { set; get; }

    }
}
