/*
 * Small serializable record with an id, name, creator and image path; CreateTime stays null until
 * assigned.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class AccountTemplate {
        public string Id { set; get; }
        public string Name { set; get; }
        public string CreateId { set; get; }
        public DateTime? CreateTime { set; get; }
        public string Imgurl { set; get; }

    }
}
