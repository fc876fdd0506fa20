/*
 * End-to-end xUnit tests that drive the back-office HTTP API through the shared Site helper and
 * check each result twice: once in the JSON reply and once directly in the database. Each test
 * makes its own rows, using fresh phone numbers from Site.Tel(), GUIDs or names built from them,
 * so it can find its rows among those other tests leave behind. Most tests take one record through
 * the same path: create it, find it in a filtered page, fetch it, edit it and post it back, hide
 * it, then delete it. Replies carry a numeric code (200 when accepted, 500 when refused) and a
 * data payload. Site.Execute and Site.Scalar run raw SQL to seed states the API does not create
 * and to read columns the replies do not expose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    /// <summary>
    /// Covers the staff-side screens: customers, staff accounts, the dashboard, roles, role menu
    /// permissions, menus, per-role and personal column settings, column templates and login logs.
    /// </summary>
    public class BackOfficeJobsTests
    {
        /// <summary>
        /// Builds the extra argument that the bulk DeleteWhere calls pass to Site.Post next to a
        /// null body. It holds a single "ids" entry with the values joined by commas, so Ids("a",
        /// "b") gives ids = "a,b".
        /// </summary>
        private static Dictionary<string, string> Ids(params object[] ids) => new Dictionary<string, string> { ["ids"] = string.Join(",", ids) };

        [Fact]
        public void AdminManagesCustomers()
        {
            // The shared staff token is enough when the test only needs an authorised caller.
            // Tests that check CreateId use Site.NewStaff instead, so the creator's id is known.
            var token = Site.StaffToken;
            var tel = Site.Tel();
            // The append reply does not return the new Id, so the next line looks it up by the
            // phone number, which is unique to this test.
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersAppend", new { Tel = tel, RealName = "Zed", NickName = "nick", Status = 1, IsShow = true }, token)["code"]);
            var id = Site.Scalar<string>("select Id from Users where Tel=@tel", new { tel });

            // Filtering by that phone number narrows the page to this single user, so both
            // pageTotal and pageMax are expected to be 1 even with a page size of 5.
            var page = Site.Get("/api/Users/GetUsersPage?status=1&pageSize=5&tel=" + tel, token)["data"];
            Assert.Equal(1, (int)page["pageTotal"]);
            Assert.Equal(1, (int)page["pageMax"]);
            Assert.Equal(id, (string)page["pageData"][0]["Id"]);

            // The whole fetched record is posted back with only RealName changed, rather than a
            // partial object.
            var user = (JObject)Site.Get("/api/Users/GetUsers?id=" + id, token)["data"];
            user["RealName"] = "Zed2";
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersUpdate", user, token)["code"]);
            // The IsShow call takes the bare id as its body. The database check below shows that
            // it leaves IsShow false for a user created with IsShow true.
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersIsShow", id, token)["code"]);
            Assert.Equal("Zed2", Site.Scalar<string>("select RealName from Users where Id=@id", new { id }));
            Assert.False(Site.Scalar<bool>("select IsShow from Users where Id=@id", new { id }));

            // A second user is added so the bulk delete must remove every id in the comma list,
            // not only the first; the count over both ids must reach 0.
            var other = Site.NewUser();
            Assert.Equal(200, (int)Site.Post("/api/Users/PostUsersDeleteWhere", null, token, Ids(id, other.Id))["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Users where Id in (@id, @other)", new { id, other = other.Id }));
        }

        [Fact]
        public void AdminManagesStaffAccounts()
        {
            var staff = Site.NewStaff();
            var tel = Site.Tel();
            var name = "Ann" + tel;
            // RoleIds repeats the role id as a string. The checks below expect the stored password
            // to equal the phone number and CreateId to equal the calling staff member's id.
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountAppend", new { Tel = tel, RealName = name, RoleId = staff.RoleId, RoleIds = staff.RoleId.ToString(), IsShow = true }, staff.Token)["code"]);
            var id = Site.Scalar<string>("select Id from Account where Tel=@tel", new { tel });
            Assert.Equal(tel, Site.Scalar<string>("select Password from Account where Id=@id", new { id }));
            Assert.Equal(staff.Id, Site.Scalar<string>("select CreateId from Account where Id=@id", new { id }));

            // The real name includes the unique phone number, so the name filter matches exactly
            // one account.
            var page = Site.Get("/api/Account/GetAccountPage?realName=" + name, staff.Token)["data"];
            Assert.Equal(1, (int)page["pageTotal"]);
            Assert.Equal(id, (string)page["pageData"][0]["Id"]);

            var account = (JObject)Site.Get("/api/Account/GetAccount?id=" + id, staff.Token)["data"];
            // Single() fails if the account lists no roles or several, so this asserts it holds
            // exactly the role it was created with.
            Assert.Equal(staff.RoleId, (int)account["CurrentRoleList"].Single()["Id"]);
            account["RealName"] = name + "b";
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountUpdate", account, staff.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountIsShow", id, staff.Token)["code"]);
            Assert.Equal(name + "b", Site.Scalar<string>("select RealName from Account where Id=@id", new { id }));
            Assert.False(Site.Scalar<bool>("select IsShow from Account where Id=@id", new { id }));

            Assert.Equal(200, (int)Site.Post("/api/Account/PostAccountDeleteWhere", null, staff.Token, Ids(id))["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Account where Id=@id", new { id }));
        }

        [Fact]
        public void DashboardCountsOrdersAndMerchants()
        {
            // The merchant is a Users row with Status 30, inserted directly. It then gets six
            // orders with Status 20 and TolCost 10 each, so this month's totals must rise by at
            // least 6 orders and 60 in cost.
            var merchant = Guid.NewGuid().ToString();
            var nick = "m" + Site.Tel();
            Site.Execute("insert into Users (Id, Tel, NickName, IsShow, Status, Level, Groups, Types, CreateTime) values (@merchant, @tel, @nick, 1, 30, 0, 0, 0, getdate())", new { merchant, tel = Site.Tel(), nick });
            for (var i = 0; i < 6; i++)
                Site.Execute("insert into Orders (Id, Status, TolCost, ScoreCost, UnionId, CreateTime) values (@id, 20, 10, 0, @merchant, getdate())", new { id = Guid.NewGuid().ToString(), merchant });

            var data = Site.Get("/api/Account/GetAccountData", Site.StaffToken)["data"];
            // The month totals are checked with >= because other tests' orders count too. The two
            // per-merchant lists are matched exactly by the unique nickname, and each must show 6.
            Assert.True((int)data["Counts"]["OrdersMonth"] >= 6);
            Assert.True((decimal)data["Counts"]["TolCostMonth"] >= 60m);
            Assert.Equal(6, (int)data["AccountSpuDtoList"].Single(x => (string)x["Title"] == nick)["Counts"]);
            Assert.Equal(6, (int)data["AccountSpuDto2List"].Single(x => (string)x["Title"] == nick)["Counts"]);
            // The month label has no zero padding: a year Y and month 3 give "Y-3", not "Y-03". It
            // must match a CreateName in the monthly list exactly.
            var month = DateTime.Now.Year + "-" + DateTime.Now.Month;
            Assert.True((int)data["AccountOrdDtoDtoList"].Single(x => (string)x["CreateName"] == month)["Counts"] >= 6);

            // The order news call passes no token, and its dand count must also include the six
            // new orders.
            var news = Site.Get("/api/Orders/GetOrdersNews")["data"];
            Assert.True((int)news["dand"] >= 6);
        }

        [Fact]
        public void AdminManagesRolesAndARepeatedNameIsRefused()
        {
            var staff = Site.NewStaff();
            var name = "r" + Site.Tel();
            // Appending a role whose Name already exists is expected to fail with code 500 and the
            // duplicate-name message in data. Only the first role is stored, so the Id lookup
            // finds one row.
            Assert.Equal(200, (int)Site.Post("/api/Role/PostRoleAppend", new { Name = name, NameEnglish = "x", IsShow = true }, staff.Token)["code"]);
            var again = Site.Post("/api/Role/PostRoleAppend", new { Name = name, NameEnglish = "x", IsShow = true }, staff.Token);
            Assert.Equal(500, (int)again["code"]);
            Assert.Equal("填写的名称已存在", (string)again["data"]);
            var id = Site.Scalar<int>("select Id from Role where Name=@name", new { name });

            var page = Site.Get("/api/Role/GetRolePage?name=" + name, staff.Token)["data"];
            Assert.Equal(1, (int)page["pageTotal"]);
            Assert.Equal(id, (int)page["pageData"][0]["Id"]);
            // GetRoleAll takes a comma list of ids. The expected descending order assumes the new
            // role's id is larger than the staff member's role id.
            Assert.Equal(new[] { id, staff.RoleId }, Site.Get($"/api/Role/GetRoleAll?ids={id},{staff.RoleId}", staff.Token)["data"].Select(x => (int)x["Id"]).OrderByDescending(x => x));

            var role = (JObject)Site.Get("/api/Role/GetRole?id=" + id, staff.Token)["data"];
            role["Description"] = "desc";
            Assert.Equal(200, (int)Site.Post("/api/Role/PostRoleUpdate", role, staff.Token)["code"]);
            // This IsShow call sends the integer id as a string body, while the menu and login log
            // calls send it as a number.
            Assert.Equal(200, (int)Site.Post("/api/Role/PostRoleIsShow", id.ToString(), staff.Token)["code"]);
            Assert.Equal("desc", Site.Scalar<string>("select Description from Role where Id=@id", new { id }));
            Assert.False(Site.Scalar<bool>("select IsShow from Role where Id=@id", new { id }));

            // Deleting the role that the calling staff member holds is refused with 500. The new
            // role, which no account uses, deletes with 200, and its row is gone afterwards.
            Assert.Equal(500, (int)Site.Post("/api/Role/PostRoleDelete", staff.RoleId, staff.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Role/PostRoleDelete", id, staff.Token)["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Role where Id=@id", new { id }));
        }

        [Fact]
        public void AdminSavesARolesMenusAndButtons()
        {
            var staff = Site.NewStaff();
            // Inserts a top-level menu (ParentId 0) directly and reads back its integer identity
            // through SCOPE_IDENTITY in the same batch.
            var menuId = Site.Scalar<int>("insert into Menu (Name, Urls, Orders, IsShow, ParentId, CreateTime) values (@name, '/p', 1, 1, 0, getdate()); select SCOPE_IDENTITY()", new { name = "p" + Site.Tel() });
            // Button is a comma string. The save is expected to store one Operate row per button,
            // so "add,del" yields the 2 rows counted below.
            var save = new { RoleId = staff.RoleId, ListMenu = new[] { new { Id = menuId, Button = "add,del" } } };
            Assert.Equal(200, (int)Site.Post("/api/Power/PostPowerSave", save, staff.Token)["code"]);

            // The role must end up with exactly this one menu id after the save.
            Assert.Equal(new[] { menuId }, Site.Get("/api/Power/GetPowerRoleMenuId?roleId=" + staff.RoleId, staff.Token)["data"].Select(x => (int)x));
            var menu = Site.Get("/api/Power/GetPowerMenu?roleId=" + staff.RoleId, staff.Token)["data"].Single(x => (int)x["Id"] == menuId);
            // GetPowerMenu returns the saved buttons as the same comma string in Value, in the
            // order they were sent.
            Assert.Equal(new[] { "add", "del" }, ((string)menu["Value"]).Split(','));
            Assert.Equal(2, Site.Scalar<int>("select count(1) from Operate where RoleId=@RoleId and MenuId=@menuId", new { staff.RoleId, menuId }));
        }

        [Fact]
        public void AdminManagesMenus()
        {
            var token = Site.StaffToken;
            var name = "mm" + Site.Tel();
            // The parent is appended first so its identity can be read back. The child then names
            // it through both ParentId and ParentName.
            Assert.Equal(200, (int)Site.Post("/api/Menu/PostMenuAppend", new { Name = name, Urls = "/x", Orders = 1, IsShow = true, ParentId = 0 }, token)["code"]);
            var id = Site.Scalar<int>("select Id from Menu where Name=@name", new { name });
            Assert.Equal(200, (int)Site.Post("/api/Menu/PostMenuAppend", new { Name = name + "c", Urls = "/y", ParentId = id, ParentName = name }, token)["code"]);
            var child = Site.Scalar<int>("select Id from Menu where Name=@name", new { name = name + "c" });

            // The name filter is expected to match the child too, whose name is the parent's name
            // plus "c". Sorting by Id ascending puts the parent before the child.
            var page = Site.Get("/api/Menu/GetMenuPage?pageSort=Id&pageOrder=asc&name=" + name, token)["data"];
            Assert.Equal(2, (int)page["pageTotal"]);
            Assert.Equal(new[] { id, child }, page["pageData"].Select(x => (int)x["Id"]));

            var menu = (JObject)Site.Get("/api/Menu/GetMenu?id=" + id, token)["data"];
            menu["Name"] = name + "p";
            // Renaming the parent is expected to carry the new name into the child's ParentName
            // column, as the next check reads it from the child row.
            Assert.Equal(200, (int)Site.Post("/api/Menu/PostMenuUpdate", menu, token)["code"]);
            Assert.Equal(name + "p", Site.Scalar<string>("select ParentName from Menu where Id=@child", new { child }));
            Assert.Equal(200, (int)Site.Post("/api/Menu/PostMenuIsShow", id, token)["code"]);
            // Orders takes the id as a string plus the new order value. The query below checks
            // both the order of 7 and the earlier hide (IsShow=0) at once.
            Assert.Equal(200, (int)Site.Post("/api/Menu/PostMenuOrders", new { id = id.ToString(), orders = 7 }, token)["code"]);
            Assert.Equal(7, Site.Scalar<int>("select Orders from Menu where Id=@id and IsShow=0", new { id }));

            // A single delete of a menu that still has a child is refused with a message in data.
            // The bulk DeleteWhere on the parent alone then removes both rows, as the count over
            // both ids shows.
            Assert.Equal("请先删除子级数据", (string)Site.Post("/api/Menu/PostMenuDelete", id, token)["data"]);
            Assert.Equal(200, (int)Site.Post("/api/Menu/PostMenuDeleteWhere", null, token, Ids(id))["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Menu where Id in (@id, @child)", new { id, child }));
        }

        [Fact]
        public void AdminConfiguresARolesColumnsFromTheSchema()
        {
            var staff = Site.NewStaff();
            // Column settings are keyed by table name, menu name and role. ListDto gives the key,
            // and ListSelect picks two LoginLog columns with their order and width; browser gets
            // width 0.
            var row = new { TableName = "LoginLog", MenuName = "LoginLog", RoleId = staff.RoleId };
            var body = new
            {
                ListDto = new[] { row },
                ListSelect = new object[] { new { row.TableName, row.MenuName, row.RoleId, Props = "loginIp", Orders = 1, Width = 100 }, new { row.TableName, row.MenuName, row.RoleId, Props = "browser", Orders = 2, Width = 0 } }
            };
            Assert.Equal(200, (int)Site.Post("/api/Columns/PostColumnsAppend", body, staff.Token)["code"]);

            var all = Site.Get("/api/Columns/GetColumnsQuery?tableName=LoginLog&menuName=LoginLog&roleId=" + staff.RoleId, staff.Token)["data"];
            // The request sends no Name for loginIp, yet the reply carries one, so display names
            // come from the server side.
            Assert.Equal("登录IP", (string)all.Single(x => (string)x["Props"] == "loginIp")["Name"]);
            // Exactly these two columns must come back with IsShow true, in this order.
            Assert.Equal(new[] { "browser", "loginIp" }, all.Where(x => (bool)x["IsShow"]).Select(x => (string)x["Props"]));

            var chosen = Site.Get("/api/Columns/GetColumnsRoleQuery?tableName=LoginLog&roleId=" + staff.RoleId, staff.Token)["data"];
            Assert.Equal(new[] { "browser", "loginIp" }, chosen.Select(x => (string)x["Props"]));
            // chosen[1] is loginIp, given the order asserted above, so its width must be the 100
            // that was sent.
            Assert.Equal(100, (int)chosen[1]["Width"]);
        }

        [Fact]
        public void StaffPersonalisesTheirColumns()
        {
            var staff = Site.NewStaff();
            // Seeds the role-level settings for loginIp and browser with SQL. The staff member
            // then saves a personal list that keeps only loginIp, marked as fixed.
            Site.Execute("insert into ColumnsConfig (Orders, IsFixed, TableName, CreateTime, RoleId, MenuName, Props, IsOrders, Width) values (1, 0, 'LoginLog', getdate(), @RoleId, 'LoginLog', 'loginIp', 0, 100), (2, 0, 'LoginLog', getdate(), @RoleId, 'LoginLog', 'browser', 0, 0)", new { staff.RoleId });
            var mine = new[] { new { TableName = "LoginLog", MenuName = "LoginLog", RoleId = staff.RoleId, Props = "loginIp", Orders = 1, IsFixed = true } };
            Assert.Equal(200, (int)Site.Post("/api/Columns/PostColumnsAccount", mine, staff.Token)["code"]);
            // The personal row must record the caller's id as CreateId.
            Assert.Equal(staff.Id, Site.Scalar<string>("select CreateId from ColumnsAccount where RoleId=@RoleId", new { staff.RoleId }));

            // In the merged view, loginIp must be shown and fixed, while browser, left out of the
            // personal list, must be hidden.
            var columns = Site.Get("/api/Columns/GetColumnsAccountQuery?tableName=LoginLog&menuName=LoginLog&roleId=" + staff.RoleId, staff.Token)["data"];
            var ip = columns.Single(x => (string)x["Props"] == "loginIp");
            Assert.True((bool)ip["IsShow"]);
            Assert.True((bool)ip["IsFixed"]);
            Assert.False((bool)columns.Single(x => (string)x["Props"] == "browser")["IsShow"]);
        }

        [Fact]
        public void AdminManagesColumnsRecords()
        {
            var token = Site.StaffToken;
            // Columns rows use string ids, so a GUID is inserted. The random table name limits
            // GetColumnsAll to this one row, which Single() requires.
            var id = Guid.NewGuid().ToString();
            var table = "t" + Site.Tel();
            Site.Execute("insert into Columns (Id, Name, TableName, Props, Orders, IsShow, CreateTime) values (@id, '列', @table, 'p', 1, 1, getdate())", new { id, table });

            var list = Site.Get("/api/Columns/GetColumnsAll?tableName=" + table, token)["data"];
            Assert.Equal(id, (string)list.Single()["Id"]);
            var column = (JObject)Site.Get("/api/Columns/GetColumns?id=" + id, token)["data"];
            column["Name"] = "列2";
            Assert.Equal(200, (int)Site.Post("/api/Columns/PostColumnsUpdate", column, token)["code"]);
            // This page returns its rows under "Users" rather than "pageData". The name is
            // URL-escaped because it holds non-ASCII characters.
            Assert.Equal(id, (string)Site.Get("/api/Columns/GetColumnsPage?name=" + Uri.EscapeDataString("列2"), token)["data"]["Users"].Single()["Id"]);
            Assert.Equal(200, (int)Site.Post("/api/Columns/PostColumnsIsShow", id, token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Columns/PostColumnsOrders", new { id, orders = 5 }, token)["code"]);
            // One query checks the new order (5), the hide (IsShow=0) and the edited name
            // together.
            Assert.Equal(5, Site.Scalar<int>("select Orders from Columns where Id=@id and IsShow=0 and Name='列2'", new { id }));

            Assert.Equal(200, (int)Site.Post("/api/Columns/PostColumnsDelete", id, token)["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Columns where Id=@id", new { id }));
        }

        [Fact]
        public void StaffSavesAndRemovesAColumnTemplate()
        {
            var staff = Site.NewStaff();
            // The template name takes the staff phone number so the lookups below find only this
            // template. ColumnList is sent out of order, with Orders 2 before Orders 1.
            var name = "tp" + staff.Tel;
            var template = new { Name = name, MenuName = "LoginLog", TableName = "LoginLog", RoleId = staff.RoleId, ColumnList = new[] { new { Props = "browser", Orders = 2 }, new { Props = "loginIp", Orders = 1 } } };
            Assert.Equal(200, (int)Site.Post("/api/Template/PostTemplateAppend", template, staff.Token)["code"]);

            var found = Site.Get("/api/Template/GetTemplateColumnsQuery?menuName=LoginLog&tableName=LoginLog&roleId=" + staff.RoleId, staff.Token)["data"].Single();
            Assert.Equal(name, (string)found["Name"]);
            var id = (string)found["Id"];
            var saved = (JObject)Site.Get("/api/Template/GetTemplate?id=" + id, staff.Token)["data"];
            // The fetched template must list its columns by Orders, so loginIp (1) comes before
            // browser (2), the reverse of the order they were sent in.
            Assert.Equal(new[] { "loginIp", "browser" }, saved["ColumnList"].Select(x => (string)x["Props"]));

            saved["Name"] = name + "b";
            Assert.Equal(200, (int)Site.Post("/api/Template/PostTemplateUpdate", saved, staff.Token)["code"]);
            Assert.Equal(id, (string)Site.Get("/api/Template/GetTemplatePage?name=" + name + "b", staff.Token)["data"]["pageData"].Single()["Id"]);
            // A name that matches nothing gives an empty pageData rather than an error.
            Assert.Empty(Site.Get("/api/Template/GetTemplatePage?name=" + name + "c", staff.Token)["data"]["pageData"]);
            Assert.Equal(200, (int)Site.Post("/api/Template/PostTemplateIsShow", id, staff.Token)["code"]);
            Assert.Equal(name + "b", Site.Scalar<string>("select Name from Template where Id=@id", new { id }));

            Assert.Equal(200, (int)Site.Post("/api/Template/PostTemplateDelete", id, staff.Token)["code"]);
            // The delete must also remove the template's TemplateColumn rows, so the sum of both
            // counts must be 0.
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Template where Id=@id", new { id }) + Site.Scalar<int>("select count(1) from TemplateColumn where TemplateId=@id", new { id }));
        }

        [Fact]
        public void AdminReviewsLoginLogs()
        {
            var staff = Site.NewStaff();
            Assert.Equal(200, (int)Site.Post("/api/LoginLog/PostLoginLogAppend", new { LoginIp = "10.0.0.9", Browser = "ff", Platform = "p" }, staff.Token)["code"]);

            var page = Site.Get("/api/LoginLog/GetLoginLogPage?pageSort=Id&pageOrder=asc&userId=" + staff.Id, staff.Token)["data"];
            Assert.Equal(2, (int)page["pageTotal"]);
            Assert.Equal(new[] { "127.0.0.1", "10.0.0.9" }, page["pageData"].Select(x => (string)x["LoginIp"]));
            // With the ascending Id sort, ids[1] is the row appended above.
            var ids = page["pageData"].Select(x => (int)x["Id"]).ToArray();

            var log = (JObject)Site.Get("/api/LoginLog/GetLoginLog?id=" + ids[1], staff.Token)["data"];
            log["Browser"] = "chrome";
            Assert.Equal(200, (int)Site.Post("/api/LoginLog/PostLoginLogUpdate", log, staff.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/LoginLog/PostLoginLogIsShow", ids[1], staff.Token)["code"]);
            Assert.Equal("chrome", Site.Scalar<string>("select Browser from LoginLog where Id=@id and IsShow=0", new { id = ids[1] }));

            // Unlike the other bulk deletes, which pass an extra "ids" value, this one sends the
            // comma-joined ids as the body.
            Assert.Equal(200, (int)Site.Post("/api/LoginLog/PostLoginLogDeleteWhere", string.Join(",", ids), staff.Token)["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from LoginLog where CreateId=@Id", new { staff.Id }));
        }
    }
}
