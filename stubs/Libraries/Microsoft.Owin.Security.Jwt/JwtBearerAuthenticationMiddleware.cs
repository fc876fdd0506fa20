// Part of the stand-in for Microsoft.Owin.Security.Jwt (Katana), which NuGet does not serve here.
// Validates "Authorization: Bearer <jwt>" with the served System.IdentityModel.Tokens.Jwt package and makes the
// resulting ClaimsPrincipal the request's user. A missing, invalid or expired token leaves the request anonymous.
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Web;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Host.SystemWeb;

namespace Microsoft.Owin.Security.Jwt
{
    /// <summary>
    /// Only a token whose validated header names HMAC-SHA256 yields a principal here, whereas
    /// Katana's JWT bearer middleware makes no algorithm check and accepts any algorithm its
    /// configured signing keys validate.
    /// </summary>
    internal sealed class JwtBearerAuthenticationMiddleware : StandInMiddleware
    {
        internal const string PrincipalItemKey = "stand-in.owin.bearer-principal";

        private readonly TokenValidationParameters _parameters;
        private readonly JwtSecurityTokenHandler _handler = new JwtSecurityTokenHandler();

        public JwtBearerAuthenticationMiddleware(JwtBearerAuthenticationOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            var audiences = options.AllowedAudiences?.ToArray();
            if (audiences == null || audiences.Length == 0)
                throw new ArgumentException("JwtBearerAuthenticationOptions.AllowedAudiences must be set.", nameof(options));
            if (string.IsNullOrEmpty(options.Issuer))
                throw new ArgumentException("JwtBearerAuthenticationOptions.Issuer must be set.", nameof(options));
            if (options.Secret == null || options.Secret.Length == 0)
                throw new ArgumentException("JwtBearerAuthenticationOptions.Secret must be set.", nameof(options));

            _parameters = new TokenValidationParameters
            {
                ValidIssuer = options.Issuer,
                ValidAudiences = audiences,
                IssuerSigningKey = new SymmetricSecurityKey(options.Secret),
                RequireSignedTokens = true,
                RequireExpirationTime = true,
                ValidateIssuer = true,
                ValidateAudience = true,
                ValidateLifetime = true,
                ValidateIssuerSigningKey = true,
                ClockSkew = options.ClockSkew,
                AuthenticationType = options.AuthenticationType,
            };
        }

        public override bool Invoke(HttpContextBase context)
        {
            var principal = Authenticate(context.Request.Headers["Authorization"]);
            if (principal != null)
            {
                context.Items[PrincipalItemKey] = principal;
                context.User = principal;
                Thread.CurrentPrincipal = principal;
            }
            return false;
        }

        /// <summary>The principal of a valid bearer token, else null.</summary>
        internal ClaimsPrincipal Authenticate(string authorizationHeader)
        {
            if (string.IsNullOrEmpty(authorizationHeader)
                || !authorizationHeader.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            var token = authorizationHeader.Substring(7).Trim();
            if (token.Length == 0) return null;
            try
            {
                var principal = _handler.ValidateToken(token, _parameters, out var validated);
                return (validated as JwtSecurityToken)?.SignatureAlgorithm == SecurityAlgorithms.HmacSha256 ? principal : null;
            }
            catch (Exception) // bad signature, issuer, audience, lifetime or a malformed token: stay anonymous
            {
                return null;
            }
        }
    }
}
