/*
 * Serializable menu record keyed by an int Id; ParentId is an int, so an unset parent reads as 0,
 * and ParentName is a separate string that is not kept in step with the parent record here.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Menu {
        public int Id { set; get; }
        public string Name { set; get; }
        public string NameEnglish { set; get; }
        public string PinYin { set; get; }
        public int ParentId { set; get; }
        public string ParentName { set; get; }
        public int Orders { set; get; }
        public bool IsShow { set; get; }
        public string Urls { set; get; }
        public bool IsTemplate { set; get; }
        public string Params { set; get; }
        public string Icon { set; get; }
        public DateTime CreateTime { set; get; }
        public string CreateId { set; get; }
        public int Status { set; get; }
        public string Button { set; get; }
        public bool IsColumns { set; get; }

    }
}
