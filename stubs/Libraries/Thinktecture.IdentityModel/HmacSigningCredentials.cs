// Stand-in for Thinktecture.IdentityModel.Tokens.HmacSigningCredentials, which NuGet does not serve here.
// Made for the served System.IdentityModel.Tokens.Jwt 5.x, whose JwtSecurityToken takes
// Microsoft.IdentityModel.Tokens.SigningCredentials: HMAC-SHA256 over the given key (at least 16 bytes).
using Microsoft.IdentityModel.Tokens;

namespace Thinktecture.IdentityModel.Tokens
{
    public class HmacSigningCredentials : SigningCredentials
    {
        public HmacSigningCredentials(byte[] key)
            : base(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256)
        {
        }
    }
}
