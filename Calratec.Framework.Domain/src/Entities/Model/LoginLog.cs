/*
 * Serializable record keyed by an int Id, holding login IP, address, OS, browser and platform as
 * free strings and LoginGroup as an int; CreateTime may be null.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class LoginLog {
        public int Id { set; get; }
        public string CreateId { set; get; }
        public string LoginIp { set; get; }
        public DateTime? CreateTime { set; get; }
        public string IpAddress { set; get; }
        public string OsInfo { set; get; }
        public string LoginType { set; get; }
        public string Ext { set; get; }
        public string Remarks { set; get; }
        public int LoginGroup { set; get; }
        public string Browser { set; get; }
        public string Platform { set; get; }

    }
}
