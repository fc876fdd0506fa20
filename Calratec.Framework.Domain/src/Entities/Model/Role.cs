/*
 * Serializable property-only record for a role, with no behaviour or checks; unset numbers stay
 * zero and IsShow stays false.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Role {
        public int Id { set; get; }
        public string Name { set; get; }
        public string NameEnglish { set; get; }
        public string Description { set; get; }
        public int Level { set; get; }
        public int ParentId { set; get; }
        public string ParentName { set; get; }
        public bool IsShow { set; get; }
        public int Status { set; get; }
        /// <summary>
        /// Nullable, so a role with no recorded creation time keeps null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? CreateTime { set; get; }
        public string CreateId { set; get; }
        public string CreateName { set; get; }
    }
}
