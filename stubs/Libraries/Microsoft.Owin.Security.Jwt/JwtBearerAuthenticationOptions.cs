// Stand-in for Microsoft.Owin.Security.Jwt (Katana's JWT bearer authentication), which NuGet does not serve here.
// Simpler options shape than Katana's: one issuer and one symmetric secret (HMAC-SHA256).
using System;
using System.Collections.Generic;

namespace Microsoft.Owin.Security.Jwt
{
    public class JwtBearerAuthenticationOptions
    {
        /// <summary>Audiences ("aud") a token may carry; required.</summary>
        public IEnumerable<string> AllowedAudiences { get; set; }

        /// <summary>The only accepted issuer ("iss"); required.</summary>
        public string Issuer { get; set; }

        /// <summary>The HMAC-SHA256 key the tokens are signed with; required.</summary>
        public byte[] Secret { get; set; }

        /// <summary>Tolerance on "exp"/"nbf".</summary>
        public TimeSpan ClockSkew { get; set; } = TimeSpan.FromMinutes(5);

        /// <summary>AuthenticationType of the resulting ClaimsIdentity.</summary>
        public string AuthenticationType { get; set; } = "Bearer";
    }
}
