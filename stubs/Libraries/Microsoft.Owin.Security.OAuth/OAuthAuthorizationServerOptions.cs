// Stand-in for Microsoft.Owin.Security.OAuth.OAuthAuthorizationServerOptions (Katana), which NuGet does not serve here.
using System;
using Microsoft.Owin.Security.Infrastructure;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerOptions
    {
        /// <summary>Path of the token endpoint, e.g. new PathString("/token"). Required.</summary>
        public PathString TokenEndpointPath { get; set; }

        /// <summary>Decides client authentication and the grants. Defaults to a provider that grants nothing.</summary>
        public OAuthAuthorizationServerProvider Provider { get; set; }

        /// <summary>Writes the access_token. Required (this stand-in has no default data protection).</summary>
        public ISecureDataFormat<AuthenticationTicket> AccessTokenFormat { get; set; }

        /// <summary>Creates and receives refresh tokens; without it no refresh_token is issued or accepted.</summary>
        public IAuthenticationTokenProvider RefreshTokenProvider { get; set; }

        /// <summary>Lifetime of an access token (and, unless the refresh token provider changes it, of the refresh ticket).</summary>
        public TimeSpan AccessTokenExpireTimeSpan { get; set; } = TimeSpan.FromMinutes(20);

        /// <summary>When false, the token endpoint answers plain-http requests with 400 invalid_request.</summary>
        public bool AllowInsecureHttp { get; set; }
    }
}
