// Stand-in for Microsoft.Owin.Security.AuthenticationTicket, AuthenticationProperties and ISecureDataFormat<T>
// (Katana), which NuGet does not serve here.
using System;
using System.Security.Claims;

namespace Microsoft.Owin.Security
{
    /// <summary>A signed-in identity plus its issue/expiry times.</summary>
    public class AuthenticationTicket
    {
        public AuthenticationTicket(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties ?? new AuthenticationProperties();
        }

        public ClaimsIdentity Identity { get; private set; }

        public AuthenticationProperties Properties { get; private set; }
    }

    public class AuthenticationProperties
    {
        public DateTimeOffset? IssuedUtc { get; set; }

        public DateTimeOffset? ExpiresUtc { get; set; }
    }

    /// <summary>Turns a value into a string token and back.</summary>
    public interface ISecureDataFormat<TData>
    {
        string Protect(TData data);

        TData Unprotect(string protectedText);
    }
}
