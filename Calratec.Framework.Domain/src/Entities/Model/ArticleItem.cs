/*
 * Has the same properties as Article plus an ArticleId string; the two classes share no base type,
 * so a property added to one must be added to the other by hand to keep them alike. Like Article,
 * it is a serializable bag of auto-properties with no logic or validation.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class ArticleItem {
        public string Id { set; get; }
        /// <summary>
        /// ArticleId is a plain string, so nothing here makes sure it matches the Id of any
        /// existing Article.
        /// </summary>
        public string ArticleId { set; get; }
        public string MediaUrl { set; get; }
        public string MediaImage { set; get; }
        public string ClassId { set; get; }
        public string ClassIds { set; get; }
        public int Types { set; get; }
        public int Groups { set; get; }
        public int Status { set; get; }
        public int Orders { set; get; }
        public string Title { set; get; }
        public string SubTitle { set; get; }
        public string Urls { set; get; }
        public string Tag { set; get; }
        public string Code { set; get; }
        public string Recommend { set; get; }
        public bool IsShow { set; get; }
        public DateTime? PostTime { set; get; }
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public string PostName { set; get; }
        public string Dict { set; get; }
        public string Params { set; get; }
        /// <summary>
        /// Price is decimal and defaults to 0, so an item with no price set cannot be told apart
        /// from one priced at zero.
        /// </summary>
        public decimal Price { set; get; }
        public int Source { set; get; }
        public string Brief { set; get; }
        public string Imgurl { set; get; }
        public string Imgurls { set; get; }
        public string ImgurlArray { set; get; }
        public string FileName { set; get; }
        public string Tel { set; get; }
        public string FileUrl { set; get; }
        public string Content { set; get; }
        public int Hits { set; get; }
        public int HitsTrue { set; get; }
        public string ExtFlag { set; get; }
        public string ExtMore { set; get; }
        public string CreateName { set; get; }
        public string Ext { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        public string Addressx { set; get; }
        public string Address { set; get; }
        public string Province { set; get; }
        public string City { set; get; }
        public string Area { set; get; }
        public string Street { set; get; }
        /// <summary>
        /// Longitude and Latitude are non-nullable decimals, so an item with no location set reads
        /// as 0, 0.
        /// </summary>
        public decimal Longitude { set; get; }
        public decimal Latitude { set; get; }

    }
}
