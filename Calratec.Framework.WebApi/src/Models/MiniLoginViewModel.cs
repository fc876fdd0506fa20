/*
 * Carries a login code, an info string and an introducer from the client.
 */
namespace Calratec.Framework.WebApi.Models
{
    public class MiniLoginViewModel
    {
        public string Code { get; set; }

        public string Info { get; set; }

        public string Introducer { get; set; }

    }
}
