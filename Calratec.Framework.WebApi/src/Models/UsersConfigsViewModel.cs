/*
 * Holds content, agreement text and a phone number as plain string properties.
 */
using System.Web;

namespace Calratec.Framework.WebApi.Models
{
    public class UsersConfigsViewModel
    {
        public string Content { get; set; }

        public string Agreement { get; set; }

        public string Tel { get; set; }
    }
}
