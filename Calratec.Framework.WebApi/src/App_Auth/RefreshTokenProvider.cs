/*
 * Issues refresh tokens as random strings and keeps each serialized ticket in an in-memory
 * dictionary owned by this instance, so a token only works against the provider object that
 * created it.
 */
using Microsoft.Owin.Security.Infrastructure;

using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Calratec.Framework.WebApi.App_Auth
{
    public class RefreshTokenProvider : IAuthenticationTokenProvider
    {
        private readonly ConcurrentDictionary<string, string> _refreshTokens =
            new ConcurrentDictionary<string, string>(StringComparer.Ordinal);

        public void Create(AuthenticationTokenCreateContext context)
        {
            // Two 32-hex-digit GUIDs give a 64-character token.
            context.SetToken(Guid.NewGuid().ToString("n")+ Guid.NewGuid().ToString("n"));

            _refreshTokens[context.Token] = context.SerializeTicket();
        }

        public async Task CreateAsync(AuthenticationTokenCreateContext context)
        {
            await Task.Run(() => Create(context));
        }

        public void Receive(AuthenticationTokenReceiveContext context)
        {
            string value;
            // TryRemove makes each token single-use; an unknown or already used token leaves the
            // context without a ticket.
            if (_refreshTokens.TryRemove(context.Token, out value))
            {
                context.DeserializeTicket(value);
            }
        }

        public async Task ReceiveAsync(AuthenticationTokenReceiveContext context)
        {
            await Task.Run(() => Receive(context));
        }
    }
}
