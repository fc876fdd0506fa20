// Part of the stand-in for Microsoft.Owin.Security.OAuth (Katana), which NuGet does not serve here:
// the token endpoint. POST <TokenEndpointPath> with a form body grant_type=password (username, password) |
// client_credentials (client_id, client_secret) | refresh_token (refresh_token).
// Success: 200 {"access_token","token_type":"bearer","expires_in","refresh_token"?}; failure: 400 {"error"[,"error_description"]}.
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Owin.Host.SystemWeb;
using Microsoft.Owin.Security.Infrastructure;
using Newtonsoft.Json.Linq;

namespace Microsoft.Owin.Security.OAuth
{
    internal sealed class OAuthAuthorizationServerMiddleware : StandInMiddleware
    {
        private readonly OAuthAuthorizationServerOptions _options;

        public OAuthAuthorizationServerMiddleware(OAuthAuthorizationServerOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
            if (!options.TokenEndpointPath.HasValue)
                throw new ArgumentException("OAuthAuthorizationServerOptions.TokenEndpointPath must be set.", nameof(options));
            // Katana fills a null AccessTokenFormat with a ticket format protected by the
            // application's data protector, while this stub has no such default and throws at
            // construction.
            if (options.AccessTokenFormat == null)
                throw new ArgumentException("OAuthAuthorizationServerOptions.AccessTokenFormat must be set "
                    + "(this stand-in has no default data protection).", nameof(options));
            if (options.Provider == null) options.Provider = new OAuthAuthorizationServerProvider();
        }

        public override bool Invoke(HttpContextBase http)
        {
            var request = new SystemWebOwinRequest(http.Request);
            // Only the token endpoint is served here, whereas Katana also answers its authorize
            // endpoint path when one is configured.
            if (request.Path != _options.TokenEndpointPath) return false;
            if (!string.Equals(request.Method, "POST", StringComparison.OrdinalIgnoreCase)) return false;

            Answer answer;
            // Katana ignores a plain-http request when AllowInsecureHttp is false and passes it on
            // down the pipeline, while this stub answers it with 400 and ends the request.
            if (!_options.AllowInsecureHttp && !request.IsSecure)
                answer = Answer.Error("invalid_request", "the token endpoint requires https (AllowInsecureHttp is false)");
            else if (!(http.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                answer = Answer.Error("invalid_request", "the token request must be an application/x-www-form-urlencoded form");
            else
            {
                // Unvalidated: a password such as "<abc" must reach the provider, not trip ASP.NET request validation.
                var form = new NameValueCollection(http.Request.Unvalidated.Form);
                var authorization = http.Request.Headers["Authorization"];
                answer = RunSync(() => HandleAsync(request, form, authorization));
            }

            var response = http.Response;
            response.Clear();
            response.StatusCode = answer.Status;
            response.ContentType = "application/json";
            response.Charset = "utf-8";
            response.AppendHeader("Cache-Control", "no-cache");
            response.AppendHeader("Pragma", "no-cache");
            response.AppendHeader("Expires", "-1");
            response.TrySkipIisCustomErrors = true;
            response.Write(answer.Body.ToString(Newtonsoft.Json.Formatting.None));
            return true;
        }

        private async Task<Answer> HandleAsync(IOwinRequest request, NameValueCollection form, string authorization)
        {
            var provider = _options.Provider;

            var client = new OAuthValidateClientAuthenticationContext(request, _options, form, authorization);
            await provider.ValidateClientAuthentication(client);
            if (!client.IsValidated)
                return Answer.Error(client.Error ?? "invalid_client", client.ErrorDescription);

            var now = DateTimeOffset.UtcNow;
            BaseValidatingTicketContext grant;
            string defaultError;
            switch (form["grant_type"])
            {
                case "password":
                    grant = new OAuthGrantResourceOwnerCredentialsContext(request, _options, client.ClientId,
                        form["username"], form["password"]);
                    defaultError = "invalid_grant";
                    await provider.GrantResourceOwnerCredentials((OAuthGrantResourceOwnerCredentialsContext)grant);
                    break;

                case "client_credentials":
                    if (string.IsNullOrEmpty(client.ClientId))
                        return Answer.Error("invalid_client", "client_id is missing");
                    grant = new OAuthGrantClientCredentialsContext(request, _options, client.ClientId);
                    defaultError = "unauthorized_client";
                    await provider.GrantClientCredentials((OAuthGrantClientCredentialsContext)grant);
                    break;

                case "refresh_token":
                    var refreshToken = form["refresh_token"];
                    if (string.IsNullOrEmpty(refreshToken))
                        return Answer.Error("invalid_request", "refresh_token is missing");
                    if (_options.RefreshTokenProvider == null)
                        return Answer.Error("unsupported_grant_type", null);
                    var receive = new AuthenticationTokenReceiveContext(refreshToken);
                    await _options.RefreshTokenProvider.ReceiveAsync(receive);
                    var found = receive.Ticket;
                    if (found == null)
                        return Answer.Error("invalid_grant", "unknown refresh token");
                    if (found.Properties.ExpiresUtc.HasValue && found.Properties.ExpiresUtc.Value < now)
                        return Answer.Error("invalid_grant", "expired refresh token");
                    grant = new OAuthGrantRefreshTokenContext(request, _options, found, client.ClientId);
                    defaultError = "invalid_grant";
                    await provider.GrantRefreshToken((OAuthGrantRefreshTokenContext)grant);
                    break;

                case null:
                case "":
                    return Answer.Error("invalid_request", "grant_type is missing");

                default:
                    // Katana serves authorization_code and hands any other grant_type to the
                    // provider's GrantCustomExtension, while here each gives
                    // unsupported_grant_type.
                    return Answer.Error("unsupported_grant_type", null);
            }

            // Katana also calls the provider's ValidateTokenRequest before the grant and
            // TokenEndpoint after it, and this stub has neither step.
            if (!grant.IsValidated || grant.Ticket == null)
                return Answer.Error(grant.Error ?? defaultError, grant.ErrorDescription);

            var ticket = grant.Ticket;
            ticket.Properties.IssuedUtc = now;
            ticket.Properties.ExpiresUtc = now + _options.AccessTokenExpireTimeSpan;
            var accessToken = _options.AccessTokenFormat.Protect(ticket);

            var body = new JObject
            {
                ["access_token"] = accessToken,
                ["token_type"] = "bearer",
                ["expires_in"] = (long)_options.AccessTokenExpireTimeSpan.TotalSeconds,
            };

            if (_options.RefreshTokenProvider != null)
            {
                // The refresh ticket starts with the access token's times; the provider may change them.
                var refreshTicket = new AuthenticationTicket(ticket.Identity, new AuthenticationProperties
                {
                    IssuedUtc = ticket.Properties.IssuedUtc,
                    ExpiresUtc = ticket.Properties.ExpiresUtc,
                });
                var create = new AuthenticationTokenCreateContext(refreshTicket);
                await _options.RefreshTokenProvider.CreateAsync(create);
                if (!string.IsNullOrEmpty(create.Token)) body["refresh_token"] = create.Token;
            }

            return new Answer(200, body);
        }

        private sealed class Answer
        {
            public Answer(int status, JObject body)
            {
                Status = status;
                Body = body;
            }

            public int Status { get; }

            public JObject Body { get; }

            public static Answer Error(string error, string description)
            {
                var body = new JObject { ["error"] = error };
                if (!string.IsNullOrEmpty(description)) body["error_description"] = description;
                return new Answer(400, body);
            }
        }
    }
}
