/*
 * Drives the sign-in, registration, profile, team, referral and ranking endpoints, checking their
 * effects in the JSON answers, in SQL tables and in a Redis on localhost. A small hand-written
 * RESP client reads the SMS codes the server keeps under the phone number, and also writes known
 * codes before a code-based login. Sha1Hex lets tests predict the openid or mpid they expect the
 * server to derive from a login code. MiniLogin is shared by the tests that need a mini-program
 * session; its session_key is then used as the AES key to encrypt the phone data sent at
 * registration.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    /// <summary>Sign-in, account and profile jobs.</summary>
    public class SignInJobsTests
    {
        /// <summary>
        /// Header set marking a request as coming from the h5 platform; GetUsers answers with the
        /// public card view under it.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> H5 = new System.Collections.Generic.Dictionary<string, string> { ["platform"] = "h5" };

        /// <summary>One Redis command over RESP (the tests carry no Redis client); answers the bulk/int/status reply as text.</summary>
        private static string Redis(params string[] args)
        {
            // Each call opens a new connection to the default Redis port and closes it when the
            // using block ends, once the reply has been read.
            using (var tcp = new TcpClient("127.0.0.1", 6379))
            {
                var s = tcp.GetStream();
                // RESP request: an array header "*n", then each argument as a bulk string whose
                // "$len" is its UTF-8 byte count, not its char count, so Chinese text is sized
                // correctly. For example, GET abc is sent as *2, $3, GET, $3, abc, each followed
                // by CRLF.
                var cmd = new StringBuilder("*" + args.Length + "\r\n");
                foreach (var a in args) cmd.Append("$" + Encoding.UTF8.GetByteCount(a) + "\r\n" + a + "\r\n");
                var bytes = Encoding.UTF8.GetBytes(cmd.ToString());
                s.Write(bytes, 0, bytes.Length);
                var reader = new StreamReader(s, Encoding.UTF8);
                // Only the first reply line is parsed. A bulk reply "$6" has its text on the next
                // line, and "$-1" means the key is missing, giving null. Integer and status
                // replies keep their value after the one-char prefix, so a TTL reply of ":300"
                // returns "300".
                var line = reader.ReadLine();
                if (line.StartsWith("$")) return line == "$-1" ? null : reader.ReadLine();
                return line.Substring(1);
            }
        }

        /// <summary>
        /// Lowercase hex of the SHA-1 over the UTF-8 text, two digits per byte and 40 characters in
        /// all; tests take prefixes of it.
        /// </summary>
        private static string Sha1Hex(string text)
        {
            using (var sha1 = SHA1.Create())
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void SmsCodeIsSentAndKeptInRedisFor300Seconds()
        {
            // PostAccountCode takes the phone as a bare body and stores a six-digit code with the
            // phone itself as the Redis key and a 300-second expiry. The 290 lower bound allows
            // for time passing before TTL is read. PostAccountCodes does the same from a query
            // string.
            var tel = Site.Tel();
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountCode", tel)["code"]);
            Assert.Matches("^[0-9]{6}$", Redis("GET", tel));
            Assert.InRange(int.Parse(Redis("TTL", tel)), 290, 300);

            var tel2 = Site.Tel();
            Assert.Equal(200, (int)Site.Get("/api/Account/PostAccountCodes?tel=" + tel2)["code"]);
            Assert.Matches("^[0-9]{6}$", Redis("GET", tel2));
        }

        [Fact]
        public void StaffSwitchesRoleAndGetsItsMenuAndANewToken()
        {
            var staff = Site.NewStaff();
            // SCOPE_IDENTITY returns the new identity value, so the role and the menu get int ids.
            // The phone suffix keeps the role name distinct for each staff member made.
            var roleId = Site.Scalar<int>("insert into Role (Name, NameEnglish, IsShow, Status, CreateTime) values (@name, 'second', 1, 0, getdate()); select SCOPE_IDENTITY()", new { name = "role2" + staff.Tel });
            var menuId = Site.Scalar<int>("insert into Menu (Name, Urls, Orders, IsShow, ParentId, CreateTime) values ('客户', '/users', 1, 1, 0, getdate()); select SCOPE_IDENTITY()");
            Site.Execute("insert into Power (Id, MenuId, RoleId, CreateTime) values (@id, @menuId, @roleId, getdate())", new { id = Guid.NewGuid().ToString(), menuId, roleId });

            // Switching to the new role returns exactly the one menu linked through Power, plus a
            // fresh access token, and rewrites Account.RoleId.
            var answer = Site.Post("/api/Account/PostAccountRole", roleId, staff.Token);
            Assert.Equal(200, (int)answer["code"]);
            Assert.Equal(new[] { menuId }, answer["data"]["menu"].Select(m => (int)m["Id"]).ToArray());
            Assert.False(string.IsNullOrEmpty((string)answer["data"]["owinToken"]["access_token"]));
            Assert.Equal(roleId, Site.Scalar<int>("select RoleId from Account where Id=@id", new { id = staff.Id }));
        }

        [Fact]
        public void StaffBindsEmailAndPhoneAndChangesPassword()
        {
            var staff = Site.NewStaff();
            var tel = Site.Tel();
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountEmail", "me@calratec.test", staff.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountTel", tel, staff.Token)["code"]);
            // Password, NewPassword and OkPassword go in one request, the last two equal.
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountPassword", new { Password = "pw123456", NewPassword = "new654321", OkPassword = "new654321" }, staff.Token)["code"]);

            // Email, phone and password are read back as one concatenated string, so the password
            // column is expected to hold the new value exactly as posted.
            var row = Site.Scalar<string>("select concat(Email, '|', Tel, '|', Password) from Account where Id=@id", new { id = staff.Id });
            Assert.Equal("me@calratec.test|" + tel + "|new654321", row);
        }

        [Fact]
        public void CustomerLogsInWithPhoneAndPassword()
        {
            var user = Site.NewUser("secret1");
            // PostUsersPsw answers with the token and the user's id under usersDto; the pc account
            // login takes the same phone as Account and answers under user.
            var answer = Site.Post("/api/Users/PostUsersPsw", new { Tel = user.Tel, Password = "secret1" })["data"];
            Assert.False(string.IsNullOrEmpty((string)answer["owinToken"]["access_token"]));
            Assert.Equal(user.Id, (string)answer["usersDto"]["Id"]);

            var pc = Site.Post("/api/Account/PostAccountPswLoginpc", new { Account = user.Tel, Password = "secret1" })["data"];
            Assert.False(string.IsNullOrEmpty((string)pc["owinToken"]["access_token"]));
            Assert.Equal(user.Id, (string)pc["user"]["Id"]);
            Assert.Equal(3, Site.Scalar<int>("select count(1) from LoginLog where CreateId=@id", new { id = user.Id }));
        }

        [Fact]
        public void SmsCodeLoginRegistersANewCustomer()
        {
            var tel = Site.Tel();
            // The code is written under the phone key with the same 300-second expiry
            // PostAccountCode uses, so the login can be checked without sending an SMS.
            Redis("SET", tel, "246810", "EX", "300");
            // A phone with no Users row plus the right code creates the user with the given
            // nickname, and the login log records the platform string checked below.
            var answer = Site.Post("/api/Users/PostUsersCode", new { Tel = tel, Code = "246810", NickName = "新人", AvatarUrl = "a.png" })["data"];
            Assert.False(string.IsNullOrEmpty((string)answer["owinToken"]["access_token"]));
            var id = Site.Scalar<string>("select Id from Users where Tel=@tel", new { tel });
            Assert.Equal(id, (string)answer["usersDto"]["Id"]);
            Assert.Equal("新人", (string)answer["usersDto"]["NickName"]);
            Assert.Equal("pc验证码登录", Site.Scalar<string>("select Platform from LoginLog where CreateId=@id", new { id }));
        }

        [Fact]
        public void AWrongSmsCodeIsRefused()
        {
            var tel = Site.Tel();
            Redis("SET", tel, "135790", "EX", "300");
            // A mismatched code answers 500 with a message in data and must not create a user.
            var answer = Site.Post("/api/Users/PostUsersCode", new { Tel = tel, Code = "000000" });
            Assert.Equal(500, (int)answer["code"]);
            Assert.Equal("验证码不确认", (string)answer["data"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Users where Tel=@tel", new { tel }));
        }

        [Fact]
        public void CustomerRegistersWithSmsCodeAndPassword()
        {
            var tel = Site.Tel();
            Redis("SET", tel, "112233", "EX", "300");
            // The Origin header value is stored as the user's Platform and IsShow is set to 1; the
            // password is expected back in the column as posted.
            var answer = Site.Post("/api/Users/PostUsersRegistTel", new { Tel = tel, Code = "112233", Password = "pw1", OkPassword = "pw1" }, headers: new System.Collections.Generic.Dictionary<string, string> { ["Origin"] = "http://shop.test" });
            Assert.Equal(200, (int)answer["code"]);
            var row = Site.Scalar<string>("select concat(Password, '|', Platform, '|', IsShow) from Users where Tel=@tel", new { tel });
            Assert.Equal("pw1|http://shop.test|1", row);
        }

        /// <summary>
        /// Posts a mini-program login code with fixed device info "iPhone"; a null introducer sends
        /// no inviter.
        /// </summary>
        private static JToken MiniLogin(string code, string introducer = null)
            => Site.Post("/api/Users/PostUsersToken", new { Code = code, Info = "iPhone", Introducer = introducer })["data"];

        [Fact]
        public void MiniProgramLoginRegistersByOpenid()
        {
            var inviter = Site.NewUser();
            var code = Guid.NewGuid().ToString("N");
            // The expected openid is "o" plus the first 27 hex digits of SHA-1 over the code, 28
            // characters in all. The same code always maps to the same openid, which lets the
            // second login below show that no second Users row is made.
            var openid = "o" + Sha1Hex(code).Substring(0, 27);
            var answer = MiniLogin(code, inviter.Id);
            Assert.Equal(openid, (string)answer["openid"]);
            Assert.False(string.IsNullOrEmpty((string)answer["session_key"]));
            Assert.False(string.IsNullOrEmpty((string)answer["access_token"]));
            // The new row stores Platform miniprogram, the inviter's id as Introducer, and the
            // Info text as MobileParams.
            var row = Site.Scalar<string>("select concat(Platform, '|', Introducer, '|', MobileParams) from Users where Openid=@openid", new { openid });
            Assert.Equal("miniprogram|" + inviter.Id + "|iPhone", row);

            MiniLogin(code);
            Assert.Equal(1, Site.Scalar<int>("select count(1) from Users where Openid=@openid", new { openid }));
        }

        [Fact]
        public void OfficialAccountOAuthLoginRegistersByMpid()
        {
            // The OAuth URL must carry the app id and the return URL escaped with lowercase
            // percent codes, so a change to uppercase escaping would fail this check.
            var url = (string)Site.Get("/api/Users/GetUserWechatLogin?url=" + Uri.EscapeDataString("http://h5.test/back"))["data"];
            Assert.Contains("appid=wx1111111111111111", url);
            Assert.Contains("redirect_uri=http%3a%2f%2fh5.test%2fback", url);

            var code = Guid.NewGuid().ToString("N");
            // The expected mpid is "mp_" plus the first 16 hex digits of SHA-1 over the code. The
            // new user gets Groups 10, Platform subscribe and a nickname ending in the mpid's last
            // six characters.
            var mpid = "mp_" + Sha1Hex(code).Substring(0, 16);
            var answer = Site.Post("/api/Users/GetUserWechatRedirect", new { Code = code, Info = "wechat" })["data"];
            Assert.Equal(mpid, (string)answer["result"]["mpid"]);
            Assert.False(string.IsNullOrEmpty((string)answer["owinToken"]["access_token"]));
            var row = Site.Scalar<string>("select concat(Groups, '|', Platform, '|', NickName) from Users where Mpid=@mpid", new { mpid });
            Assert.Equal("10|subscribe|微信用户" + mpid.Substring(mpid.Length - 6), row);

            // Back-dating CreateTime and then logging in with the same code shows that the
            // existing row is reused, neither replaced nor created again.
            Site.Execute("update Users set CreateTime='2020-01-02' where Mpid=@mpid", new { mpid });
            Site.Post("/api/Users/GetUserWechatRedirect", new { Code = code, Info = "wechat" });
            Assert.Equal(new DateTime(2020, 1, 2), Site.Scalar<DateTime>("select CreateTime from Users where Mpid=@mpid", new { mpid }));
        }

        [Fact]
        public void KnownOpenidIsExchangedForAToken()
        {
            var user = Site.NewUser();
            var openid = "o" + Guid.NewGuid().ToString("N");
            Site.Execute("update Users set Openid=@openid where Id=@id", new { openid, id = user.Id });
            // GetUsersToken is called with no token: the openid alone yields one. GetUsersInfo
            // resolves that token to this user, and the platform query value lands in a LoginLog
            // row of type mini.
            var answer = Site.Get("/api/Users/GetUsersToken?openId=" + openid + "&platform=mini-test")["data"];
            var token = (string)answer["access_token"];
            Assert.False(string.IsNullOrEmpty(token));
            Assert.Equal(user.Id, (string)Site.Get("/api/Users/GetUsersInfo", token)["data"]["Id"]);
            Assert.Equal("mini-test", Site.Scalar<string>("select Platform from LoginLog where CreateId=@id and LoginType='mini'", new { id = user.Id }));
        }

        [Fact]
        public void MiniProgramRegistrationDecryptsThePhoneRewardsTheInviterAndGivesCoupons()
        {
            var inviter = Site.NewUser();
            var couponId = Guid.NewGuid().ToString();
            // A shown coupon with Status 30, UseWay 20 and UpperLimit 7. The check below expects
            // the new user to receive it with an OffDate 7 days ahead, matching UpperLimit.
            Site.Execute("insert into Coupon (Id, Title, IsShow, Status, UseWay, UpperLimit, CreateTime) values (@couponId, '新人券', 1, 30, 20, 7, getdate())", new { couponId });
            var code = Guid.NewGuid().ToString("N");
            var login = MiniLogin(code);
            var openid = (string)login["openid"];

            var tel = Site.Tel();
            string encrypted, iv;
            // The phone payload is encrypted with the Base64-decoded session_key as key and a
            // random IV, under the Aes defaults of CBC with PKCS7 padding. The server must decrypt
            // it the same way to recover the phone.
            using (var aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String((string)login["session_key"]);
                aes.GenerateIV();
                var plain = Encoding.UTF8.GetBytes(new JObject { ["phoneNumber"] = tel, ["countryCode"] = "86" }.ToString());
                encrypted = Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
                iv = Convert.ToBase64String(aes.IV);
            }
            // Registration sends the ciphertext, IV and session_key under the mini-login token;
            // the answer's Tel must equal the phone that was encrypted.
            var answer = Site.Post("/api/Users/PostUsersRegist", new { Openid = openid, NickName = "小程序用户", AvatarUrl = "m.png", Introducer = inviter.Id, encryptedData = encrypted, iv, session_key = (string)login["session_key"] }, (string)login["access_token"])["data"];

            Assert.Equal(tel, (string)answer["Tel"]);
            Assert.Equal("小程序用户", (string)answer["NickName"]);
            var id = (string)answer["Id"];
            Assert.Equal(inviter.Id, Site.Scalar<string>("select Introducer from Users where Id=@id", new { id }));
            // The inviter is credited with rows under the invite title summing to 100, and each
            // points at the new user through UnionId.
            Assert.Equal(100m, Site.Scalar<decimal>("select sum(Price) from Recharge where CreateId=@inviter and Title='邀请好友'", new { inviter = inviter.Id }));
            Assert.Equal(id, Site.Scalar<string>("select UnionId from Recharge where CreateId=@inviter and Title='邀请好友'", new { inviter = inviter.Id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from UserCoupon where UserId=@id and CouponId=@couponId and datediff(day, getdate(), OffDate)=7", new { id, couponId }));
            // Moves the coupon off Status 30 once the checks are done.
            Site.Execute("update Coupon set Status=0 where Id=@couponId", new { couponId });
        }

        [Fact]
        public void CustomerEditsProfileAndPhoneAndShowsPublicCard()
        {
            var user = Site.NewUser();
            var tel = Site.Tel();
            // Birthday goes in as a plain date and comes back from GetUsersInfo with a zero time
            // part.
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersInfo", new { AvatarUrl = "me.png", NickName = "阿明", Content = "你好", Gender = "男", Birthday = "1990-05-06", Ext = "{}" }, user.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersTel", new { Tel = tel }, user.Token)["code"]);

            var me = Site.Get("/api/Users/GetUsersInfo", user.Token)["data"];
            Assert.Equal("阿明", (string)me["NickName"]);
            Assert.Equal(tel, (string)me["Tel"]);
            Assert.Equal("1990-05-06 00:00:00", (string)me["Birthday"]);

            var card = Site.Get("/api/Users/GetUsers?id=" + user.Id, user.Token, H5)["data"];
            // Under h5, GetUsers returns only these six public fields in this order; the check
            // compares names and order together.
            Assert.Equal(new[] { "NickName", "Content", "Id", "AvatarUrl", "ExtTag", "Ext" }, ((JObject)card).Properties().Select(p => p.Name).ToArray());
            Assert.Equal("你好", (string)card["Content"]);
        }

        [Fact]
        public void CustomerAppliesAsMerchant()
        {
            var user = Site.NewUser();
            // The myName value inside the Ext JSON is copied to RealName, and Status becomes 10.
            // ExtMore is stored exactly as given.
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersExt", new { Ext = "{\"myName\":\"王师傅\",\"shop\":\"修理\"}" }, user.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersExtMore", new { Id = user.Id, ExtMore = "license.png" }, user.Token)["code"]);
            var row = Site.Scalar<string>("select concat(RealName, '|', Status, '|', ExtMore) from Users where Id=@id", new { id = user.Id });
            Assert.Equal("王师傅|10|license.png", row);
        }

        [Fact]
        public void AdminDemotesAMerchantAndItsTechniciansAreDetached()
        {
            var merchant = Site.NewUser();
            var tech = Site.NewUser();
            // Status 30 for the merchant and 40 for a technician linked by ExtFlag, the same pair
            // the team test builds. Demoting the merchant to 20 must leave the technician's
            // ExtFlag empty or null (concat shows either as empty) and its Status at 0.
            Site.Execute("update Users set Status=30 where Id=@id", new { id = merchant.Id });
            Site.Execute("update Users set Status=40, ExtFlag=@m where Id=@id", new { m = merchant.Id, id = tech.Id });

            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersStatus", new { Id = merchant.Id, Status = 20 }, Site.StaffToken)["code"]);
            Assert.Equal(20, Site.Scalar<int>("select Status from Users where Id=@id", new { id = merchant.Id }));
            Assert.Equal("|0", Site.Scalar<string>("select concat(ExtFlag, '|', Status) from Users where Id=@id", new { id = tech.Id }));
        }

        [Fact]
        public void TechnicianJoinsAndLeavesAMerchantTeam()
        {
            var merchant = Site.NewUser();
            var tech = Site.NewUser();
            // Joining with extFlag set to the merchant's id moves the technician to Status 40.
            Assert.Equal(200, (int)Site.Get("/api/Users/GetUsersextFlagid?extFlag=" + merchant.Id, tech.Token)["code"]);
            Assert.Equal(40, Site.Scalar<int>("select Status from Users where Id=@id", new { id = tech.Id }));

            // my=1 lists only the team members. Without it the merchant is listed too, so the ids
            // are compared after sorting.
            Assert.Equal(new[] { tech.Id }, Site.Get("/api/Users/GetUsersextFlag?my=1", merchant.Token)["data"].Select(x => (string)x["Id"]).ToArray());
            Assert.Equal(new[] { merchant.Id, tech.Id }.OrderBy(x => x), Site.Get("/api/Users/GetUsersextFlag", merchant.Token)["data"].Select(x => (string)x["Id"]).OrderBy(x => x));
            // someone outside the team cannot change the technician's team
            Assert.Equal(500, (int)Site.Get("/api/Users/GetUsersextFlagid?unionId=" + tech.Id, Site.NewUser().Token)["code"]);
            Assert.Equal(40, Site.Scalar<int>("select Status from Users where Id=@id", new { id = tech.Id }));

            // With no parameters the caller leaves their team: the merchant's team list becomes
            // empty and the technician's Status returns to 0.
            Assert.Equal(200, (int)Site.Get("/api/Users/GetUsersextFlagid", tech.Token)["code"]);
            Assert.Empty(Site.Get("/api/Users/GetUsersextFlag?my=1", merchant.Token)["data"]);
            Assert.Equal(0, Site.Scalar<int>("select Status from Users where Id=@id", new { id = tech.Id }));
        }

        [Fact]
        public void ReferralSummaryCountsInviteesOrdersAndRewards()
        {
            var inviter = Site.NewUser();
            var invitee = Site.NewUser();
            Site.Execute("update Users set Introducer=@i where Id=@id", new { i = inviter.Id, id = invitee.Id });
            // The reward row points at the invitee through Ext, not CreateId; dprice adds up such
            // rows, here 50.
            Site.Execute("insert into Recharge (Id, Price, Ext, Title, CreateTime) values (@id, 50, @ext, '奖励', getdate())", new { id = Guid.NewGuid().ToString(), ext = invitee.Id });
            // The order code is made distinct per invitee by using the invitee's phone. For
            // TolCost 10 and ScoreCost 5, the summary is expected to report Price 30 and RigPrice
            // 15.
            Site.Execute("insert into Orders (Id, Code, UserId, TolCost, ScoreCost, CreateTime) values (@id, @code, @userId, 10, 5, getdate())", new { id = Guid.NewGuid().ToString(), code = "R" + invitee.Tel, userId = invitee.Id });

            var data = Site.Get("/api/Users/GetUsersIntroducer", inviter.Token)["data"];
            Assert.Equal(50m, (decimal)data["dprice"]);
            Assert.Equal(1, (int)data["listCount"]);
            Assert.Equal(invitee.Tel, (string)data["almList"][0]["Tel"]);
            Assert.Equal(1, (int)data["orderCount"]);
            Assert.Equal(30m, (decimal)data["orderList"][0]["Price"]);
            Assert.Equal(15m, (decimal)data["orderList"][0]["RigPrice"]);
        }

        [Fact]
        public void LeaderboardsRankMerchantsByOrders()
        {
            var merchant = Site.NewUser();
            var nick = "榜" + merchant.Tel;
            Site.Execute("update Users set NickName=@nick where Id=@id", new { nick, id = merchant.Id });
            // Three orders whose UnionId is the merchant give the merchant a count of 3, which
            // each ranking entry reports in its Latitude field.
            for (var i = 0; i < 3; i++)
                Site.Execute("insert into Orders (Id, UnionId, CreateTime) values (@id, @m, getdate())", new { id = Guid.NewGuid().ToString(), m = merchant.Id });

            // The orders were made just now, so the day, week and month boards each list the
            // merchant at 3, and each must be sorted by count, highest first.
            foreach (var action in new[] { "GetUsersDaytop", "GetUsersWeektop", "GetUsersMonthtop" })
            {
                var list = Site.Get("/api/Users/" + action, merchant.Token)["data"];
                Assert.Equal(3m, (decimal)list.Single(x => (string)x["NickName"] == nick)["Latitude"]);
                var counts = list.Select(x => (decimal)x["Latitude"]).ToList();
                Assert.Equal(counts.OrderByDescending(x => x), counts);
            }
        }

        [Fact]
        public void ChatAnswersTheQuestion()
        {
            // The chat answer is expected to echo the question after a fixed prefix.
            var data = Site.Get("/api/Users/GetUsersChat?text=" + Uri.EscapeDataString("怎么预约"), Site.NewUser().Token)["data"];
            Assert.Equal("你问的是：怎么预约", (string)data["data"]["content"]);
        }

        [Fact]
        public void ConfigurationTextIsSavedInRedisAndReadBack()
        {
            var user = Site.NewUser();
            // Serialized without indentation so the text stored in Redis can be compared exactly.
            // It is saved under a fixed key, and GetUsersConfigs returns it parsed, so the
            // agreement field can be read back.
            var content = new JObject { ["agreement"] = "协议" + user.Tel, ["tel"] = user.Tel }.ToString(Newtonsoft.Json.Formatting.None);
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersConfigs", new { Content = content }, user.Token)["code"]);
            Assert.Equal(content, Redis("GET", "wx0000000000000000"));
            Assert.Equal("协议" + user.Tel, (string)Site.Get("/api/Users/GetUsersConfigs", user.Token)["data"]["agreement"]);
        }
    }
}
