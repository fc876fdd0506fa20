// Stand-in for Microsoft.Owin.Security.Infrastructure.IAuthenticationTokenProvider and its two contexts (Katana),
// which NuGet does not serve here. The OAuth token endpoint uses it for refresh tokens.
using System;
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.Infrastructure
{
    public interface IAuthenticationTokenProvider
    {
        void Create(AuthenticationTokenCreateContext context);
        Task CreateAsync(AuthenticationTokenCreateContext context);
        void Receive(AuthenticationTokenReceiveContext context);
        Task ReceiveAsync(AuthenticationTokenReceiveContext context);
    }

    /// <summary>Asks the provider for a token (SetToken) standing for Ticket.</summary>
    public class AuthenticationTokenCreateContext
    {
        public AuthenticationTokenCreateContext(AuthenticationTicket ticket)
        {
            Ticket = ticket ?? throw new ArgumentNullException(nameof(ticket));
        }

        public AuthenticationTicket Ticket { get; private set; }

        public string Token { get; private set; }

        public void SetToken(string tokenValue)
        {
            Token = tokenValue ?? throw new ArgumentNullException(nameof(tokenValue));
        }

        /// <summary>The ticket as text, for the provider to keep and hand back to DeserializeTicket later.</summary>
        public string SerializeTicket() => TicketSerializer.Serialize(Ticket);
    }

    /// <summary>Asks the provider for the ticket a token stands for (DeserializeTicket or SetTicket).</summary>
    public class AuthenticationTokenReceiveContext
    {
        public AuthenticationTokenReceiveContext(string token)
        {
            Token = token ?? throw new ArgumentNullException(nameof(token));
        }

        public string Token { get; private set; }

        /// <summary>Null until the provider found the token.</summary>
        public AuthenticationTicket Ticket { get; private set; }

        public void DeserializeTicket(string protectedData)
        {
            Ticket = TicketSerializer.Deserialize(protectedData);
        }

        public void SetTicket(AuthenticationTicket ticket)
        {
            Ticket = ticket ?? throw new ArgumentNullException(nameof(ticket));
        }
    }
}
