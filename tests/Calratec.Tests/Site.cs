/*
 * Gives tests one entry point to the running site and its database. Send posts requests and Get
 * and Post unwrap the JSON envelope, while Execute and Scalar run SQL on fresh connections.
 * WeChatNotify and AlipayNotify build signed payment callbacks. NewStaff and NewUser insert rows
 * straight into the database and then log in through Token, using phone numbers from a shared
 * counter so accounts don't clash. The staff token is made once, on first read of StaffToken, and
 * every later caller reuses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Dapper;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Calratec.Tests
{
    /// <summary>
    /// The started site (start.sh) and its database, as the tests reach them.
    /// </summary>
    public static class Site
    {
        public const string Url = "http://127.0.0.1:8080";
        public const string Db = "Server=127.0.0.1;Port=11433;Database=calratec;Uid=calratec;Pwd=calratec;SslMode=None;CharSet=utf8mb4;";
        /// <summary>
        /// One client is reused for all requests; a request that takes longer than 100 seconds
        /// fails, and the error surfaces through .Result in Send.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(100) };
        /// <summary>
        /// Lazy runs NewStaff at most once, on the first read, and its default mode is thread-safe,
        /// so parallel tests share one account and one login.
        /// </summary>
        private static readonly Lazy<string> Staff = new Lazy<string>(() => NewStaff().Token);
        /// <summary>
        /// The counter starts at a random value below 10,000,000 so separate runs are unlikely to
        /// reuse numbers left in the database. Tel increments it atomically: from 1234566 it gives
        /// 1234567, padded by "D8" to "01234567", so the result is "13901234567". The number stays
        /// 11 digits while the counter is below 100,000,000.
        /// </summary>
        private static int _tel = new Random().Next(10000000);

        /// <summary>The started site's folder (the checkout's Calratec.Framework.WebApi), where File/ and Excel/ are written.</summary>
        public static string Folder
        {
            get
            {
                // Walks up from the test binaries' folder and returns the first ancestor that
                // holds a Calratec.Framework.WebApi folder. Parent is null at the root, which ends
                // the loop.
                for (var dir = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    var site = System.IO.Path.Combine(dir.FullName, "Calratec.Framework.WebApi");
                    if (System.IO.Directory.Exists(site)) return site;
                }
                // Reached only when no ancestor has that folder.
                throw new System.IO.DirectoryNotFoundException("Calratec.Framework.WebApi");
            }
        }

        /// <summary>A fresh 11-digit phone number.</summary>
        public static string Tel() => "139" + System.Threading.Interlocked.Increment(ref _tel).ToString("D8");

        public static int Execute(string sql, object param = null)
        {
            // Each call opens and disposes its own connection, so no transaction or session state
            // carries over between calls.
            using (var conn = new MySqlConnection(Db)) return conn.Execute(sql, param);
        }

        public static T Scalar<T>(string sql, object param = null)
        {
            // ExecuteScalar converts the first column of the first row to T; NewStaff uses it to
            // read the new role's id.
            using (var conn = new MySqlConnection(Db)) return conn.ExecuteScalar<T>(sql, param);
        }

        /// <summary>
        /// Returns the status and raw body without checking them, so tests can assert on error
        /// responses; Get and Post add the check.
        /// </summary>
        public static (int Status, string Body) Send(HttpMethod method, string path, object body = null, string token = null, IDictionary<string, string> headers = null)
        {
            var request = new HttpRequestMessage(method, Url + path);
            if (token != null) request.Headers.Add("Authorization", "Bearer " + token);
            // Headers.Add throws for content headers such as Content-Type, so only request headers
            // can be passed here.
            foreach (var h in headers ?? new Dictionary<string, string>()) request.Headers.Add(h.Key, h.Value);
            // Ready-made content such as the form and XML bodies below is sent unchanged; any
            // other non-null object is serialized to JSON.
            if (body is HttpContent content) request.Content = content;
            else if (body != null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            // Blocks with .Result so tests stay synchronous.
            var response = Client.SendAsync(request).Result;
            return ((int)response.StatusCode, response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>GET/POST through SuccessResult's envelope {code, data}.</summary>
        public static JObject Get(string path, string token = null, IDictionary<string, string> headers = null) => Envelope(Send(HttpMethod.Get, path, null, token, headers));

        public static JObject Post(string path, object body, string token = null, IDictionary<string, string> headers = null) => Envelope(Send(HttpMethod.Post, path, body, token, headers));

        /// <summary>
        /// Any status other than 200 becomes an exception that carries the body. A 200 response
        /// whose body isn't JSON makes Parse throw instead.
        /// </summary>
        private static JObject Envelope((int Status, string Body) r)
        {
            if (r.Status != 200) throw new Exception($"HTTP {r.Status}: {r.Body}");
            return JObject.Parse(r.Body);
        }

        /// <summary>A WeChat Pay notification (XML) of a paid trade, signed with the site's merchant key (Web.config TenPayV3_Key).</summary>
        public static StringContent WeChatNotify(string payNo, string transactionId, int totalFee)
        {
            // Ordinal sorting puts the keys in the order the sign string needs: key=value pairs
            // joined by "&", with the merchant key appended last.
            var fields = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["return_code"] = "SUCCESS", ["result_code"] = "SUCCESS", ["out_trade_no"] = payNo, ["transaction_id"] = transactionId, ["total_fee"] = totalFee.ToString(),
            };
            // The digest is uppercase hex with the dashes removed. "sign" is added only after
            // hashing, so it is not part of its own input.
            using (var md5 = MD5.Create())
                fields["sign"] = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => f.Key + "=" + f.Value)) + "&key=tenpay-local-key-0123456789abcdef"))).Replace("-", "");
            // Every field, sign included, goes into CDATA under a single xml root.
            return new StringContent("<xml>" + string.Concat(fields.Select(f => $"<{f.Key}><![CDATA[{f.Value}]]></{f.Key}>")) + "</xml>", Encoding.UTF8, "text/xml");
        }

        /// <summary>An Alipay notification (form) of a paid trade, signed (RSA2) with the key whose public half is Web.config's Alipay_PublicKey.</summary>
        public static FormUrlEncodedContent AlipayNotify(string payNo, string tradeNo)
        {
            // Same ordinal ordering as above. sign and sign_type are added only after signing, so
            // neither is in the signed string.
            var fields = new SortedDictionary<string, string>(StringComparer.Ordinal) { ["out_trade_no"] = payNo, ["trade_no"] = tradeNo, ["trade_status"] = "TRADE_SUCCESS" };
            using (var rsa = RSA.Create())
            {
                // Loads a full key pair, private parts included, from RSA XML parameters.
                rsa.FromXmlString("<RSAKeyValue><Modulus>qim9wDi4hjSZbET9w4DSP9tHM5HhCWyvGdJy74SRb/qfly6rgD/S9seYwtgC35+tJJE+xNdhDQU0TxwZp7Ot5ugEJlvC66THvKGXrYZC0LioDLCVUZDNv3Tm7vuPGIPvacFbgYdJYeyXHXccdw++EwnqGc9HlR2g2IS1ERSDdk0=</Modulus><Exponent>AQAB</Exponent>" +
                    "<P>08o2DFzNarDGyovdq22uPpyGphg3gsldWYlD1r7wDJFoUFN8GtrT6+KIn7zYEDwuLFfwbJG6/ex4XfVRyzCugw==</P><Q>za8LKyKm9Vs83iF5c20fNBtD4cb4zKK+U41aR3w6SHZpXm82vTyAgIPcgkGXFKskhJx8yN/VS3Jj4QjbJGcu7w==</Q>" +
                    "<DP>gUEu3TqiD1QV7rWPsrj8l6+1qZasAkDcnPFeGqhrHnB7xlI9MrKMlbCqizqYbsgbsep1i/0grynriARZR/XM+w==</DP><DQ>Q3a+uw9Ko/+hH1rrcyi/q1+mDFAvGy/mLZGXowrkMxBjz027LqbBn2Wg1jidTXI1MCoD4/9G/tAuYol9F5ugkQ==</DQ>" +
                    "<InverseQ>Jx0EueKSa41URJH2+Fp6ohA3TV1KUdNTmB8ycCaczW2knWL1PxEn9d+6JCN53b5dkJljv/IWe8HYewbNryRSSg==</InverseQ>" +
                    "<D>C2amjwV934gQq39n3Tx5WcvwVlU01bPRe5JtHv0r3WvWW4PF+97K3Lv80Tk14BPLvwJ4SSoBF6U8nvxL/797LDxwu++VEZ2qUjdjRAzDnEyIT3Z41XuS9i1CGNjrca7012yPjnGQkfT/zqntTCyA3PxY4YqhG0u5bBSjr1+F5YU=</D></RSAKeyValue>");
                var content = Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => f.Key + "=" + f.Value)));
                // RSA2 here means SHA-256 with PKCS#1 v1.5 padding, and the signature is sent as
                // base64.
                fields["sign"] = Convert.ToBase64String(rsa.SignData(content, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
            fields["sign_type"] = "RSA2";
            return new FormUrlEncodedContent(fields);
        }

        /// <summary>A back-office token, shared (the login action is throttled).</summary>
        public static string StaffToken => Staff.Value;

        /// <summary>A bearer token from the site's own token endpoint (not throttled, unlike the login actions).</summary>
        public static string Token(string username, string password, string openType, string platform)
        {
            // OAuth password grant; the password is sent exactly as it was stored by NewStaff or
            // NewUser.
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = username, ["password"] = password });
            // Only platform is escaped, because callers pass non-ASCII labels in it.
            var r = Send(HttpMethod.Post, "/token?openType=" + openType + "&ip=127.0.0.1&browser=tests&userAgent=tests&platform=" + Uri.EscapeDataString(platform), form);
            // The status isn't checked. A failed login with a JSON body gives null here; a body
            // that isn't JSON makes Parse throw.
            return (string)JObject.Parse(r.Body)["access_token"];
        }

        /// <summary>A new staff account with a new role, and its token.</summary>
        public static (string Id, string Tel, int RoleId, string Token) NewStaff(string password = "pw123456")
        {
            var tel = Tel();
            var id = Guid.NewGuid().ToString();
            // The role is inserted first so its id can fill both RoleId and RoleIds; "role" plus
            // the phone number keeps the name unique.
            var roleId = Scalar<int>("insert into Role (Name, NameEnglish, IsShow, Status, CreateTime) values (@name, 'staff', 1, 0, getdate()); select SCOPE_IDENTITY()", new { name = "role" + tel });
            Execute("insert into Account (Id, Tel, Password, RealName, RoleId, RoleIds, IsShow, Status, CreateTime) values (@id, @tel, @password, 'Staff', @roleId, @roleIds, 1, 0, getdate())",
                new { id, tel, password, roleId, roleIds = roleId.ToString() });
            // Staff log in with openType "mp", while NewUser uses "pc".
            return (id, tel, roleId, Token(tel, password, "mp", "mp密码登录"));
        }

        /// <summary>A new customer and its token.</summary>
        public static (string Id, string Tel, string Token) NewUser(string password = "pw123456")
        {
            var tel = Tel();
            var id = Guid.NewGuid().ToString();
            // Code is the phone number without its "139" prefix, so "13901234567" gives
            // "01234567".
            Execute("insert into Users (Id, Code, Tel, Password, IsShow, Status, Level, Groups, Types, CreateTime) values (@id, @code, @tel, @password, 1, 0, 0, 0, 0, getdate())",
                new { id, code = tel.Substring(3), tel, password });
            return (id, tel, Token(tel, password, "pc", "pc密码登录"));
        }
    }
}
