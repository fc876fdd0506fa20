// Stand-in for the Katana IAppBuilder extension methods UseOAuthAuthorizationServer (Microsoft.Owin.Security.OAuth)
// and UseJwtBearerAuthentication (Microsoft.Owin.Security.Jwt), which NuGet does not serve here.
using System;
using Microsoft.Owin.Security.Jwt;
using Microsoft.Owin.Security.OAuth;

namespace Owin
{
    public static class OAuthAuthorizationServerExtensions
    {
        /// <summary>Serves the token endpoint (options.TokenEndpointPath) for the password, client_credentials
        /// and refresh_token grants.</summary>
        public static IAppBuilder UseOAuthAuthorizationServer(this IAppBuilder app, OAuthAuthorizationServerOptions options)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            return app.Use(new OAuthAuthorizationServerMiddleware(options));
        }
    }

    public static class JwtBearerAuthenticationExtensions
    {
        /// <summary>Accepts "Authorization: Bearer &lt;jwt&gt;" (HMAC-SHA256, issuer, audience, lifetime checked) and makes
        /// the token's claims the request's user. Invalid or expired tokens leave the request anonymous.</summary>
        public static IAppBuilder UseJwtBearerAuthentication(this IAppBuilder app, JwtBearerAuthenticationOptions options)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            return app.Use(new JwtBearerAuthenticationMiddleware(options));
        }
    }
}
