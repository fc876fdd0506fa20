/*
 * Serializable classification record with title, order, grouping, visibility and image fields;
 * Orders, Groups, Types and Status read as 0 until set.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Classify {
        public string Id { set; get; }
        public string Title { set; get; }
        public string SubTitle { set; get; }
        public int Orders { set; get; }
        public string Urls { set; get; }
        public int Groups { set; get; }
        public int Types { set; get; }
        /// <summary>
        /// ParentId, ParentName and ParentIds are plain strings stored side by side, so the class
        /// itself does not keep them consistent with each other or with the parent record.
        /// </summary>
        public string ParentId { set; get; }
        public string ParentName { set; get; }
        public string ParentIds { set; get; }
        public bool IsShow { set; get; }
        public int Status { set; get; }
        public string Tag { set; get; }
        public string Brief { set; get; }
        public string Imgurl { set; get; }
        public string CreateName { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string Ext { set; get; }

    }
}
