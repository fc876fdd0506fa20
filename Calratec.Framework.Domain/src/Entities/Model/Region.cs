/*
 * Serializable property-only record for a region; it has no behaviour, defaults or checks, so
 * unset fields stay null or zero.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class Region {
        public int ID { set; get; }
        public string Title { set; get; }
        public string Code { set; get; }
        public string ParentCode { set; get; }
        public int Level { set; get; }
        public string Ext { set; get; }
        public string Exts { set; get; }
    }
}
