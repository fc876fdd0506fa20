/*
 * Plain serializable record that ties an account to a classify entry through the string ids
 * ClassifyId and AccountId; it carries no logic and checks no link between them.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public class AccountClassify {
        public string Id { set; get; }
        public string ClassifyId { set; get; }
        public string AccountId { set; get; }
        public DateTime? CreateTime { set; get; }
        public string CreateId { set; get; }
        public int Status { set; get; }
        public string Imgurl { set; get; }
        public string Title { set; get; }
        public int Orders { set; get; }
        public bool IsShow { set; get; }
        public string ParentId { set; get; }

    }
}
