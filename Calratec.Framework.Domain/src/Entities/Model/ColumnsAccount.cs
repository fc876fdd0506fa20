/*
 * Partial serializable record with an int Id but a string ColumnsId and an int ConfigId;
 * CreateTime is non-nullable and defaults to DateTime.MinValue.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class ColumnsAccount {
        public int Id { set; get; }
        public int Orders { set; get; }
        public int ConfigId { set; get; }
        public string ColumnsId { set; get; }
        public string TableName { set; get; }
        public bool IsShow { set; get; }
        public bool IsFixed { set; get; }
        public DateTime CreateTime { set; get; }
        public string CreateId { set; get; }

    }
}
