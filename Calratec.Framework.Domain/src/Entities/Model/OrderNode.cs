/*
 * Partial serializable record that refers to an order only through the string OrderId, with title,
 * content and image strings plus int Types, Groups and Status that default to 0.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class OrderNode {
        public string Id { set; get; }
        public string OrderId { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string Ext { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        public int Types { set; get; }
        public int Groups { set; get; }
        public int Status { set; get; }
        public string Content { set; get; }
        public string Imgurls { set; get; }
        public string Title { set; get; }
        public string SubTitle { set; get; }

    }
}
