/*
 * Partial serializable record with a string Id, int MenuId and RoleId, and a non-nullable
 * CreateTime.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class Power {
        public string Id { set; get; }
        public int MenuId { set; get; }
        public int RoleId { set; get; }
        public DateTime CreateTime { set; get; }
        public string CreateId { set; get; }
        public string Button { set; get; }

    }
}
