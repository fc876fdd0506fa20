// Part of the stand-in for Katana (Microsoft.Owin.Security), which NuGet does not serve here.
// Own format for a ticket kept on the server (refresh tokens): JSON of the identity's claims and the
// ticket's times, then base64. It is not encrypted or signed: it is only meant to be stored server-side.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Claims;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Microsoft.Owin.Security
{
    /// <summary>
    /// Katana's TicketSerializer, in its DataHandler.Serializer namespace, writes a versioned
    /// binary format that also carries the ticket's property dictionary, while this one keeps only
    /// the claims, the three identity names and the two times as base64 JSON.
    /// </summary>
    internal static class TicketSerializer
    {
        public static string Serialize(AuthenticationTicket ticket)
        {
            if (ticket == null) throw new ArgumentNullException(nameof(ticket));
            var identity = ticket.Identity ?? new ClaimsIdentity();
            var claims = new JArray();
            foreach (var c in identity.Claims)
            {
                claims.Add(new JObject
                {
                    ["type"] = c.Type,
                    ["value"] = c.Value,
                    ["valueType"] = c.ValueType,
                    ["issuer"] = c.Issuer,
                    ["originalIssuer"] = c.OriginalIssuer,
                });
            }
            var json = new JObject
            {
                ["authenticationType"] = identity.AuthenticationType,
                ["nameClaimType"] = identity.NameClaimType,
                ["roleClaimType"] = identity.RoleClaimType,
                ["claims"] = claims,
                ["issuedUtc"] = Format(ticket.Properties.IssuedUtc),
                ["expiresUtc"] = Format(ticket.Properties.ExpiresUtc),
            };
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json.ToString(Newtonsoft.Json.Formatting.None)));
        }

        /// <summary>Returns null when the text is not a ticket written by Serialize.</summary>
        public static AuthenticationTicket Deserialize(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            try
            {
                var json = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(text)));
                var claims = new List<Claim>();
                foreach (JObject c in (JArray)json["claims"])
                {
                    claims.Add(new Claim((string)c["type"], (string)c["value"] ?? "", (string)c["valueType"],
                        (string)c["issuer"], (string)c["originalIssuer"]));
                }
                var identity = new ClaimsIdentity(claims, (string)json["authenticationType"],
                    (string)json["nameClaimType"], (string)json["roleClaimType"]);
                var properties = new AuthenticationProperties
                {
                    IssuedUtc = Parse((string)json["issuedUtc"]),
                    ExpiresUtc = Parse((string)json["expiresUtc"]),
                };
                return new AuthenticationTicket(identity, properties);
            }
            catch (Exception e) when (e is FormatException || e is Newtonsoft.Json.JsonException
                                      || e is InvalidCastException || e is NullReferenceException || e is ArgumentException)
            {
                return null;
            }
        }

        private static string Format(DateTimeOffset? value) =>
            value?.ToString("o", CultureInfo.InvariantCulture);

        private static DateTimeOffset? Parse(string value) =>
            string.IsNullOrEmpty(value)
                ? (DateTimeOffset?)null
                : DateTimeOffset.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
    }
}
