/*
 * Partial serializable record linking an int MenuId and RoleId with a string PowerId and Button.
 */
using System;
namespace Calratec.Framework.Domain.Entities.Model
{
    [Serializable]
    public partial class Operate {
        public int Id { set; get; }
        public int MenuId { set; get; }
        public int RoleId { set; get; }
        public string PowerId { set; get; }
        public string Button { set; get; }

    }
}
