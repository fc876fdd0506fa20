/*
 * Sets up OWIN token authentication: an OAuth authorization server answers /token with access
 * tokens valid for one day, written in a JWT format signed with the JwtSecret setting under the
 * JwtIssuer name, plus refresh tokens, and JWT bearer authentication then checks incoming tokens
 * against the same issuer and secret.
 */
using System;
using System.Text;
using Calratec.Framework.Infrastructure.Extension;
using Calratec.Framework.WebApi.App_Auth;
using Microsoft.Owin;
using Microsoft.Owin.Security.Jwt;
using Microsoft.Owin.Security.OAuth;
using Owin;

[assembly: OwinStartup(typeof(Calratec.Framework.WebApi.Startup))]

namespace Calratec.Framework.WebApi
{
    /// <summary>
    /// OAuth：/token 发放 JWT 与 refresh token，API 接受 bearer token
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            var issuer = StringExtension.ValueOfAppSetting("JwtIssuer");
            // Signing and verification share these bytes, so changing JwtSecret makes every token
            // already issued fail verification.
            var secret = Encoding.UTF8.GetBytes(StringExtension.ValueOfAppSetting("JwtSecret"));
            app.UseOAuthAuthorizationServer(new OAuthAuthorizationServerOptions
            {
                TokenEndpointPath = new PathString("/token"),
                Provider = new AuthServerProvider(),
                AccessTokenFormat = new AuthFormatProvider(issuer, secret),
                RefreshTokenProvider = new RefreshTokenProvider(),
                AccessTokenExpireTimeSpan = TimeSpan.FromDays(1),
                AllowInsecureHttp = true
            });
            // Only the audience "Any" is allowed, so issued tokens must carry that audience to
            // pass.
            app.UseJwtBearerAuthentication(new JwtBearerAuthenticationOptions
            {
                AllowedAudiences = new[] { "Any" },
                Issuer = issuer,
                Secret = secret
            });
        }
    }
}
