/*
 * Serializable record for one ad entry, made only of auto-properties; Orders, Types, Groups and
 * Status are ints that read as 0 and IsShow as false until set.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Adinfo {
        public string Id { set; get; }
        public string Title { set; get; }
        public string SubTitle { set; get; }
        public string Urls { set; get; }
        public int Orders { set; get; }
        public string Imgurl { set; get; }
        public bool IsShow { set; get; }
        public string Position { set; get; }
        public string Linktype { set; get; }
        /// <summary>
        /// StartTime and EndTime are nullable, so either can be absent, and nothing here checks
        /// that StartTime comes before EndTime.
        /// </summary>
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string Ext { set; get; }
        public string CreateName { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        public int Types { set; get; }
        public int Groups { set; get; }
        public int Status { set; get; }

    }
}
