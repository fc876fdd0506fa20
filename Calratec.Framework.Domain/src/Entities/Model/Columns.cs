/*
 * Serializable column-definition record of auto-properties for table, data type, width and display
 * flags. Because it is partial, other partial declarations of Columns in the same assembly and
 * namespace can add members to this type.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class Columns {
        public string Id { set; get; }
        public string Name { set; get; }
        public int Orders { set; get; }
        public bool IsShow { set; get; }
        public string TableName { set; get; }
        public bool Required { set; get; }
        public string DataType { set; get; }
        public string MenuName { set; get; }
        public bool IsFixed { set; get; }
        public bool IsBoolean { set; get; }
        public int Width { set; get; }
        public string Props { set; get; }
        public bool IsOrders { set; get; }
        public bool IsTranslate { set; get; }
        public int RoleId { set; get; }
        /// <summary>
        /// CreateTime is a non-nullable DateTime here, unlike most other models, so an unset value
        /// reads as DateTime.MinValue instead of null.
        /// </summary>
        public DateTime CreateTime { set; get; }
        public string CreateId { set; get; }
        public string NameEnglish { set; get; }
        public int Status { set; get; }
        public bool IsColor { set; get; }
        public string StatusExt { set; get; }
        public string StatusType { set; get; }

    }
}
