/*
 * Partial serializable record pairing a string ColumnsId and TableName with an int RoleId, order
 * and visibility flags; CreateTime defaults to DateTime.MinValue when unset.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class ColumnsConfig {
        public int Id { set; get; }
        public string ColumnsId { set; get; }
        public int Orders { set; get; }
        public bool IsFixed { set; get; }
        public bool Visible { set; get; }
        public DateTime CreateTime { set; get; }
        public string CreateId { set; get; }
        public string TableName { set; get; }
        public int RoleId { set; get; }

    }
}
