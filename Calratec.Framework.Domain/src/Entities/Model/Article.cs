/*
 * Serializable article record built only from public auto-properties, with classification, media,
 * pricing, counters, contact and location fields side by side. No value is derived or validated
 * here: ClassId and ClassIds, Imgurl, Imgurls and ImgurlArray are separate strings that no code in
 * this class keeps in step with each other.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Article {
        public string Id { set; get; }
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
        /// Price uses decimal, which keeps base-ten amounts exact, so 0.1 plus 0.2 gives exactly
        /// 0.3, unlike double.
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
        /// <summary>
        /// Hits and HitsTrue are separate ints with no link kept between them here.
        /// </summary>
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
        /// Longitude and Latitude are decimal and not nullable, so an article with no location
        /// reads as 0, 0 rather than as missing.
        /// </summary>
        public decimal Longitude { set; get; }
        public decimal Latitude { set; get; }

    }
}
