/*
 * Drives the login, token and role-menu endpoints end to end through the Site helper against the
 * live database. Each test makes its own staff or account rows. The first test also seeds Menu,
 * Power and Operate rows in SQL after logging in, then reads them back through the menu endpoint
 * using the bearer token that login issued.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    public class AuthTests
    {
        [Fact]
        public void StaffLogsInAndLoadsTheRoleMenu()
        {
            var staff = Site.NewStaff();
            // Login answers with data holding owinToken.access_token and a user object; the menu
            // call below reuses that token.
            var answer = Site.Post("/api/Account/PostAccountPswLogin", new { Account = staff.Tel, Password = "pw123456" })["data"];
            Assert.False(string.IsNullOrEmpty((string)answer["owinToken"]["access_token"]));
            var user = answer["user"];
            // The phone comes back masked: the first three digits, four asterisks, then everything
            // from the eighth character on, so 13912345678 reads 139****5678.
            Assert.Equal(staff.Tel.Substring(0, 3) + "****" + staff.Tel.Substring(7), (string)user["Tel"]);
            Assert.Equal(staff.RoleId, (int)user["RoleList"][0]["Id"]);

            // A top-level menu (ParentId 0); its identity value is read back so the Power and
            // Operate rows can point at it.
            var menuId = Site.Scalar<int>("insert into Menu (Name, Urls, Orders, IsShow, ParentId, CreateTime) values ('订单', '/orders', 1, 1, 0, getdate()); select SCOPE_IDENTITY()");
            var powerId = Guid.NewGuid().ToString();
            Site.Execute("insert into Power (Id, MenuId, RoleId, CreateTime) values (@powerId, @menuId, @roleId, getdate())", new { powerId, menuId, roleId = staff.RoleId });
            Site.Execute("insert into Operate (MenuId, PowerId, Button, ButtonId, RoleId) values (@menuId, @powerId, 'add', 'add', @roleId), (@menuId, @powerId, 'edit', 'edit', @roleId)", new { menuId, powerId, roleId = staff.RoleId });

            var menu = Site.Get("/api/Power/GetPowerRoleMenu", (string)answer["owinToken"]["access_token"])["data"];
            Assert.Single(menu);
            Assert.Equal(menuId, (int)menu[0]["Id"]);
            // The component is the menu's Urls without its leading slash: '/orders' becomes
            // 'orders'.
            Assert.Equal("orders", (string)menu[0]["component"]);
            // Both Operate buttons arrive as one comma-joined string, in the order add, edit.
            Assert.Equal(new[] { "add", "edit" }, ((string)menu[0]["Button"]).Split(','));
        }

        [Fact]
        public void CallsWithoutAValidTokenAreRefused()
        {
            // A missing token and a malformed one are each refused with 401.
            Assert.Equal(401, Site.Send(HttpMethod.Get, "/api/Power/GetPowerRoleMenu").Status);
            Assert.Equal(401, Site.Send(HttpMethod.Get, "/api/Power/GetPowerRoleMenu", token: "not.a.token").Status);
        }

        [Fact]
        public void ARefreshTokenGivesANewWorkingTokenOnce()
        {
            var staff = Site.NewStaff();
            // A password grant sent as form fields to /token, with client details in the query
            // string.
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = staff.Tel, ["password"] = "pw123456" });
            var first = JObject.Parse(Site.Send(HttpMethod.Post, "/token?openType=mp&ip=127.0.0.1&browser=b&userAgent=u&platform=x", form).Body);
            var refresh = new Dictionary<string, string> { ["grant_type"] = "refresh_token", ["refresh_token"] = (string)first["refresh_token"] };
            var second = Site.Send(HttpMethod.Post, "/token", new FormUrlEncodedContent(refresh));
            Assert.Equal(200, second.Status);
            Assert.Equal(200, (int)Site.Get("/api/Power/GetPowerRoleMenu", (string)JObject.Parse(second.Body)["access_token"])["code"]);
            // Posting the same refresh token a second time gives 400, so each refresh token works
            // once.
            Assert.Equal(400, Site.Send(HttpMethod.Post, "/token", new FormUrlEncodedContent(refresh)).Status);
        }

        [Fact]
        public void AWrongPasswordAnswersTheProvidersError()
        {
            var tel = Site.Tel();
            // The stored password is 'right', so logging in with 'wrong' yields the mismatch
            // message in data instead of a token.
            Site.Execute("insert into Account (Id, Tel, Password, RoleId, IsShow, CreateTime) values (@id, @tel, 'right', 1, 1, getdate())", new { id = Guid.NewGuid().ToString(), tel });
            var answer = Site.Post("/api/Account/PostAccountPswLogin", new { Account = tel, Password = "wrong" });
            Assert.Equal("账号密码不匹配", (string)answer["data"]);
        }
    }
}
