/*
 * Turns an OWIN authentication ticket into an HMAC-signed JWT string, using the issuer and shared
 * secret fixed at construction.
 */
using Microsoft.Owin.Security;
using System;
using System.IdentityModel.Tokens.Jwt;
using Thinktecture.IdentityModel.Tokens;
using Calratec.Framework.Infrastructure.Helper;

namespace Calratec.Framework.WebApi.App_Auth
{
    public class AuthFormatProvider : ISecureDataFormat<AuthenticationTicket>
    {
        private readonly byte[] _secret;
        private readonly string _issuer;

        public AuthFormatProvider(string issuer, byte[] secret)
        {
            _issuer = issuer;
            _secret = secret;
        }

        public string Protect(AuthenticationTicket data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            string audienceId = "Any";

            // The same secret bytes sign every token, so whatever validates these tokens must hold
            // an identical key.
            var signingKey = new HmacSigningCredentials(_secret);

            // Both times must be set on the ticket before Protect runs; a null IssuedUtc or
            // ExpiresUtc makes the .Value calls below throw InvalidOperationException.
            var issued = data.Properties.IssuedUtc;
            var expires = data.Properties.ExpiresUtc;
            return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(_issuer, audienceId, data.Identity.Claims, issued.Value.UtcDateTime, expires.Value.UtcDateTime, signingKey));
        }

        public AuthenticationTicket Unprotect(string protectedText)
        {
            throw new NotImplementedException();
        }
    }
}
