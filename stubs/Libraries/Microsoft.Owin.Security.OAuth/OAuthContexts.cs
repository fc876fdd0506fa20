// Stand-in for the Katana OAuth provider contexts (Microsoft.Owin.Security.OAuth), which NuGet does not serve here.
using System;
using System.Collections.Specialized;
using System.Security.Claims;
using System.Text;

namespace Microsoft.Owin.Security.OAuth
{
    /// <summary>A step the provider either validates or fails with SetError.</summary>
    public abstract class BaseValidatingContext
    {
        protected BaseValidatingContext(IOwinRequest request, OAuthAuthorizationServerOptions options)
        {
            Request = request;
            Options = options;
        }

        public IOwinRequest Request { get; private set; }

        public OAuthAuthorizationServerOptions Options { get; private set; }

        public bool IsValidated { get; private set; }

        public bool HasError => Error != null;

        /// <summary>The "error" value of the token endpoint's 400 answer.</summary>
        public string Error { get; private set; }

        public string ErrorDescription { get; private set; }

        /// <summary>
        /// Katana's Validated clears only HasError and leaves Error and ErrorDescription as they
        /// were, while this stub clears both strings as well.
        /// </summary>
        public virtual bool Validated()
        {
            IsValidated = true;
            Error = null;
            ErrorDescription = null;
            return true;
        }

        /// <summary>
        /// Katana's Rejected also clears HasError, whereas here HasError follows Error, so it stays
        /// true after SetError.
        /// </summary>
        public void Rejected()
        {
            IsValidated = false;
        }

        public void SetError(string error)
        {
            SetError(error, null);
        }

        public void SetError(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
            Rejected();
        }
    }

    /// <summary>A grant step: validated together with the ticket to issue.</summary>
    public abstract class BaseValidatingTicketContext : BaseValidatingContext
    {
        protected BaseValidatingTicketContext(IOwinRequest request, OAuthAuthorizationServerOptions options, string clientId)
            : base(request, options)
        {
            ClientId = clientId;
        }

        public string ClientId { get; private set; }

        public AuthenticationTicket Ticket { get; protected set; }

        public bool Validated(AuthenticationTicket ticket)
        {
            Ticket = ticket ?? throw new ArgumentNullException(nameof(ticket));
            return Validated();
        }

        /// <summary>
        /// Katana builds this ticket with the current Ticket's properties when there is one, which
        /// for a refresh grant are the found ticket's times, while this stub always starts from
        /// empty properties.
        /// </summary>
        public bool Validated(ClaimsIdentity identity) =>
            Validated(new AuthenticationTicket(identity, new AuthenticationProperties()));
    }

    public class OAuthValidateClientAuthenticationContext : BaseValidatingContext
    {
        private readonly NameValueCollection _form;
        private readonly string _authorizationHeader;

        public OAuthValidateClientAuthenticationContext(IOwinRequest request, OAuthAuthorizationServerOptions options,
            NameValueCollection form, string authorizationHeader)
            : base(request, options)
        {
            _form = form ?? new NameValueCollection();
            _authorizationHeader = authorizationHeader;
            string id, secret;
            ClientId = TryGetBasicCredentials(out id, out secret) ? id : _form["client_id"];
        }

        /// <summary>client_id of the form or of an "Authorization: Basic" header (null when neither).</summary>
        public string ClientId { get; private set; }

        /// <summary>The token request's form fields.</summary>
        public NameValueCollection Parameters => _form;

        public bool TryGetFormCredentials(out string clientId, out string clientSecret)
        {
            clientId = _form["client_id"];
            clientSecret = _form["client_secret"];
            return !string.IsNullOrEmpty(clientId);
        }

        public bool TryGetBasicCredentials(out string clientId, out string clientSecret)
        {
            clientId = clientSecret = null;
            var header = _authorizationHeader;
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            try
            {
                var text = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                var colon = text.IndexOf(':');
                if (colon <= 0) return false;
                clientId = Uri.UnescapeDataString(text.Substring(0, colon));
                clientSecret = Uri.UnescapeDataString(text.Substring(colon + 1));
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>Accepts the client under the given id.</summary>
        public bool Validated(string clientId)
        {
            ClientId = clientId;
            return base.Validated();
        }
    }

    public class OAuthValidateClientRedirectUriContext : BaseValidatingContext
    {
        public OAuthValidateClientRedirectUriContext(IOwinRequest request, OAuthAuthorizationServerOptions options,
            string clientId, string redirectUri)
            : base(request, options)
        {
            ClientId = clientId;
            RedirectUri = redirectUri;
        }

        public string ClientId { get; private set; }

        public string RedirectUri { get; private set; }
    }

    public class OAuthGrantResourceOwnerCredentialsContext : BaseValidatingTicketContext
    {
        public OAuthGrantResourceOwnerCredentialsContext(IOwinRequest request, OAuthAuthorizationServerOptions options,
            string clientId, string userName, string password)
            : base(request, options, clientId)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }

    public class OAuthGrantClientCredentialsContext : BaseValidatingTicketContext
    {
        public OAuthGrantClientCredentialsContext(IOwinRequest request, OAuthAuthorizationServerOptions options, string clientId)
            : base(request, options, clientId)
        {
        }
    }

    public class OAuthGrantRefreshTokenContext : BaseValidatingTicketContext
    {
        /// <param name="ticket">The ticket the refresh token provider found.</param>
        public OAuthGrantRefreshTokenContext(IOwinRequest request, OAuthAuthorizationServerOptions options,
            AuthenticationTicket ticket, string clientId)
            : base(request, options, clientId)
        {
            Ticket = ticket;
        }
    }
}
