/*
 * Serializable comment record holding the author's details, a table name, a parent id, the content
 * text and several int and decimal fields, with no logic of its own; CreateTime stays null until
 * set.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Comment {
        public string Id { set; get; }
        public string UnionId { set; get; }
        public int Groups { set; get; }
        public int Types { set; get; }
        public int Status { set; get; }
        public string TableName { set; get; }
        public string CommentType { set; get; }
        public string ParentId { set; get; }
        public string Title { set; get; }
        public string Imgurl { set; get; }
        public string UserId { set; get; }
        public string NickName { set; get; }
        public string AvatarUrl { set; get; }
        public string Tags { set; get; }
        public string RoomType { set; get; }
        public string Tel { set; get; }
        public string Email { set; get; }
        public string Address { set; get; }
        public string Ip { set; get; }
        public string Content { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        /// <summary>
        /// Ext, ExtFlag and ExtMore are decimal here, while several other models in this namespace
        /// declare properties of the same names as string, so values cannot be copied across by
        /// name without conversion.
        /// </summary>
        public decimal Ext { set; get; }
        public decimal ExtFlag { set; get; }
        public decimal ExtMore { set; get; }
        public string Urls { set; get; }

    }
}
