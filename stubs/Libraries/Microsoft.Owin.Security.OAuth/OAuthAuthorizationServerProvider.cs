// Stand-in for Microsoft.Owin.Security.OAuth.OAuthAuthorizationServerProvider (Katana), which NuGet does not serve here.
// The token endpoint calls ValidateClientAuthentication first, then the Grant* method matching grant_type.
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerProvider
    {
        private static readonly Task Done = Task.FromResult<object>(null);

        /// <summary>Default: the client is not validated, so the token endpoint answers invalid_client.</summary>
        public virtual Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context) => Done;

        /// <summary>Only for an authorize endpoint, which this stand-in does not serve; never called by the host.</summary>
        public virtual Task ValidateClientRedirectUri(OAuthValidateClientRedirectUriContext context) => Done;

        /// <summary>grant_type=password. Default: nothing granted (invalid_grant).</summary>
        public virtual Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context) => Done;

        /// <summary>grant_type=client_credentials. Default: nothing granted (unauthorized_client).</summary>
        public virtual Task GrantClientCredentials(OAuthGrantClientCredentialsContext context) => Done;

        /// <summary>grant_type=refresh_token, after the refresh token provider found the ticket.
        /// Default: the found ticket is granted again.</summary>
        public virtual Task GrantRefreshToken(OAuthGrantRefreshTokenContext context)
        {
            if (context.Ticket != null) context.Validated(context.Ticket);
            return Done;
        }
    }
}
