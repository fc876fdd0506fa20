/*
 * xUnit tests that drive the customer-facing endpoints, and the admin ones for the same records,
 * through the Site helper: reviews, coupon definitions, coupons held by users, delivery addresses,
 * invoice titles and favourites. Each test checks the JSON replies and reads the database
 * directly. Rows that the API cannot put into a given state are seeded with raw SQL and GUID ids:
 * completed orders, expired coupons, reviews dated days back and replies to reviews. Customer
 * calls use a token from Site.NewUser, admin calls use Site.StaffToken or a Site.NewStaff token,
 * and some calls add a platform value of h5. Several tests also check ownership and the rule that
 * each user keeps a single default address and a single default invoice title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    public class CustomerJobsTests
    {
        /// <summary>
        /// Extra name/value pair that some customer calls pass: the address, invoice and favourite
        /// lists, and the customer's review delete, which must act as a soft delete.
        /// </summary>
        private static readonly Dictionary<string, string> H5 = new Dictionary<string, string> { ["platform"] = "h5" };

        /// <summary>
        /// Returns each element's Id as a string, keeping the reply's order, so lists can be
        /// compared with expected id arrays by position.
        /// </summary>
        private static string[] Ids(JToken list) => list.Select(x => (string)x["Id"]).ToArray();

        private static string NewId() => Guid.NewGuid().ToString();

        /// <summary>
        /// Inserts a visible product with PriceMin 9.5 and the given title and returns its GUID id.
        /// The review test reads the title back, and the favourites test expects the 9.5 as Ext.
        /// </summary>
        private static string Spu(string title = "Goods")
        {
            var id = NewId();
            Site.Execute("insert into ProductSpu (Id, Title, IsShow, PriceMin, CreateTime) values (@id, @title, 1, 9.5, getdate())", new { id, title });
            return id;
        }

        [Fact]
        public void ReviewingACompletedOrderMarksItAndGrants200Points()
        {
            var user = Site.NewUser();
            var order = NewId();
            var spu = Spu("Cleaning");
            // The order is seeded with Status 60 for the completed state. The review append is
            // then expected to copy the product title into the review's TableName, set the order's
            // RecNum to 1 and add a Recharge row worth 200 for the reviewer.
            Site.Execute("insert into Orders (Id, UserId, Status, CreateTime) values (@order, @uid, 60, getdate())", new { order, uid = user.Id });
            Assert.Equal(200, (int)Site.Post("/api/Comment/PostCommentAppend", new { ParentId = order, UnionId = spu, Status = 10, Content = "nice", Ext = 5, ExtFlag = 4, ExtMore = 3 }, user.Token)["code"]);

            Assert.Equal("Cleaning", Site.Scalar<string>("select TableName from Comment where ParentId = @order and CreateId = @uid and UnionId = @spu", new { order, uid = user.Id, spu }));
            Assert.Equal(1, Site.Scalar<int>("select RecNum from Orders where Id = @order", new { order }));
            Assert.Equal(200m, Site.Scalar<decimal>("select Price from Recharge where UnionId = @order and CreateId = @uid and Title = '用户评价'", new { order, uid = user.Id }));

            // A second review on the same order must not grant points again: only one Recharge row
            // with the review title may exist for the order.
            Site.Post("/api/Comment/PostCommentAppend", new { ParentId = order, UnionId = spu, Status = 10, Content = "again" }, user.Token);
            Assert.Equal(1, Site.Scalar<int>("select count(1) from Recharge where UnionId = @order and Title = '用户评价'", new { order }));
        }

        [Fact]
        public void CustomerReadsReviewsAndSoftDeletesOwn()
        {
            var user = Site.NewUser();
            var other = Site.NewUser();
            var spu = Spu();
            string mine = NewId(), theirs = NewId();
            // Two reviews on one product: the caller's own, and another user's dated one minute
            // earlier, so a CreateTime-descending sort lists mine first.
            Site.Execute("insert into Comment (Id, UnionId, CreateId, Content, CreateTime) values (@mine, @spu, @uid, 'mine', getdate()), (@theirs, @spu, @oid, 'theirs', dateadd(minute, -1, getdate()))",
                new { mine, theirs, spu, uid = user.Id, oid = other.Id });

            var page = Site.Get($"/api/Comment/GetCommentPage?unionId={spu}&pageSort=CreateTime&pageOrder=desc", user.Token)["data"];
            Assert.Equal(2, (int)page["pageTotal"]);
            Assert.Equal(new[] { mine, theirs }, Ids(page["pageData"]));
            // status=1 must leave out the caller's own review and return only the other user's.
            // GetCommentQuery with no filter must return only the caller's own.
            Assert.Equal(new[] { theirs }, Ids(Site.Get($"/api/Comment/GetCommentPage?unionId={spu}&status=1", user.Token)["data"]["pageData"]));
            Assert.Equal(new[] { mine }, Ids(Site.Get("/api/Comment/GetCommentQuery", user.Token)["data"]));

            // A customer delete sent with platform h5 keeps the row and sets Tags to "1". After
            // that, the review no longer appears in the caller's list.
            Assert.Equal(200, (int)Site.Post("/api/Comment/PostCommentDelete", mine, user.Token, H5)["code"]);
            Assert.Equal("1", Site.Scalar<string>("select Tags from Comment where Id = @mine", new { mine }));
            Assert.Empty(Site.Get("/api/Comment/GetCommentQuery", user.Token)["data"]);
        }

        [Fact]
        public void AdminManagesReviewsAndRanksScoresByDay()
        {
            var staff = Site.StaffToken;
            var tech = Site.NewUser();
            var nick = "tech" + tech.Tel;
            Site.Execute("update Users set NickName = @nick where Id = @id", new { nick, id = tech.Id });
            string today = NewId(), earlier = NewId();
            var threeDaysAgo = DateTime.Now.AddDays(-3);
            // The today row's Ext, ExtFlag and ExtMore sum to 50000+40000+30000 = 120000, and the
            // older row's to 3 × 10000 = 30000. Each ranking Ext is expected to be the sum over
            // the rows in the day window.
            Site.Execute("insert into Comment (Id, CreateId, Content, Ext, ExtFlag, ExtMore, CreateTime) values (@today, @uid, 'a', 50000, 40000, 30000, getdate()), (@earlier, @uid, 'b', 10000, 10000, 10000, @threeDaysAgo)",
                new { today, earlier, uid = tech.Id, threeDaysAgo });
            // Reads this technician's summed Ext from the ranking for a day window, finding the
            // row by its unique nickname. day=0 covers today only, giving 120000, and day=7 adds
            // the row from three days ago, giving 150000.
            decimal Score(int day) => (decimal)Site.Get("/api/Comment/GetCommentPages?pageSize=200&day=" + day, staff)["data"]["pageData"].Single(r => (string)r["NickName"] == nick)["Ext"];
            Assert.Equal(120000m, Score(0));
            var ranking = Site.Get("/api/Comment/GetCommentPages?pageSize=200&day=7", staff)["data"];
            // With a page size of 200, pageTotal must equal the number of ranked rows returned.
            Assert.Equal(ranking["pageData"].Count(), (int)ranking["pageTotal"]);
            Assert.Equal(150000m, Score(7));
            // day=30 is expected to cover the current calendar month only. The older row therefore
            // counts only when three days ago falls in this month: 150000 if it does, 120000 if it
            // does not.
            Assert.Equal(threeDaysAgo.Month == DateTime.Now.Month ? 150000m : 120000m, Score(30));

            // The update sends only Id, Content and Ext. The next checks confirm the new content
            // and that CreateId and CreateTime are still set.
            Site.Post("/api/Comment/PostCommentUpdate", new { Id = today, Content = "edited", Ext = 1 }, staff);
            Assert.Equal("edited", (string)Site.Get("/api/Comment/GetComment?id=" + today, staff)["data"]["Content"]);
            Assert.Equal(tech.Id, Site.Scalar<string>("select CreateId from Comment where Id = @today and CreateTime is not null", new { today }));
            Assert.Equal(200, (int)Site.Post("/api/Comment/PostCommentIsShow", today, staff)["code"]);
            Site.Post("/api/Comment/PostCommentOrders", new { id = today, orders = 7 }, staff);
            // Checks the new order and the earlier hide (IsShow=0) in one query.
            Assert.Equal(7, Site.Scalar<int>("select Orders from Comment where Id = @today and IsShow=0", new { today }));
            Assert.Contains(earlier, Ids(Site.Get("/api/Comment/GetCommentAll", staff)["data"]));

            // An admin delete without h5 removes the row outright, unlike the customer's soft
            // delete above.
            Site.Post("/api/Comment/PostCommentDelete", earlier, staff);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Comment where Id = @earlier", new { earlier }));
            var other = NewId();
            Site.Execute("insert into Comment (Id, Content, CreateTime) values (@other, 'c', getdate())", new { other });
            // The bulk delete sends an empty body and passes the comma-joined ids as an extra
            // "ids" value.
            Site.Post("/api/Comment/PostCommentDeleteWhere", "", staff, new Dictionary<string, string> { ["ids"] = today + "," + other });
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Comment where Id in (@today, @other)", new { today, other }));
        }

        [Fact]
        public void AReviewThatHasRepliesCannotBeDeleted()
        {
            string parent = NewId(), reply = NewId();
            // The second row's ParentId points at the first. Because of this reply, deleting the
            // parent is refused with 500 and a message, and the count afterwards shows the parent
            // still exists.
            Site.Execute("insert into Comment (Id, Content, CreateTime) values (@parent, 'p', getdate()); insert into Comment (Id, ParentId, Content, CreateTime) values (@reply, @parent, 'r', getdate())", new { parent, reply });
            var answer = Site.Post("/api/Comment/PostCommentDelete", parent, Site.StaffToken);
            Assert.Equal(500, (int)answer["code"]);
            Assert.Equal("评论被用户评论不能删除", (string)answer["data"]);
            Assert.Equal(1, Site.Scalar<int>("select count(1) from Comment where Id = @parent", new { parent }));
        }

        [Fact]
        public void AdminManagesCouponDefinitions()
        {
            var staff = Site.NewStaff();
            var title = "coupon-" + NewId();
            // The window starts 2 seconds before the append and ends 60 seconds after it. Both
            // ends use yyyy-MM-dd HH:mm:ss and are URL-escaped for the space and colons. A window
            // in the distant past must return no coupons.
            var before = DateTime.Now.AddSeconds(-2).ToString("yyyy-MM-dd HH:mm:ss");
            Site.Post("/api/Coupon/PostCouponAppend", new { Title = title, CouponVal = 10, PriceLimit = 100, IsShow = true }, staff.Token);
            var id = Site.Scalar<string>("select Id from Coupon where Title = @title and CreateId = @sid", new { title, sid = staff.Id });
            var after = DateTime.Now.AddSeconds(60).ToString("yyyy-MM-dd HH:mm:ss");
            var page = Site.Get($"/api/Coupon/GetCouponPage?pageSize=200&stime={Uri.EscapeDataString(before)}&etime={Uri.EscapeDataString(after)}", staff.Token)["data"];
            Assert.Contains(id, Ids(page["pageData"]));
            Assert.Empty(Site.Get("/api/Coupon/GetCouponPage?stime=2000-01-01&etime=2000-01-02", staff.Token)["data"]["pageData"]);
            // The update sends the whole record with CouponVal changed from 10 to 20, and the
            // fetch confirms the new value.
            Site.Post("/api/Coupon/PostCouponUpdate", new { Id = id, Title = title, CouponVal = 20, PriceLimit = 100, IsShow = true }, staff.Token);
            Assert.Equal(20, (int)Site.Get("/api/Coupon/GetCoupon?id=" + id, staff.Token)["data"]["CouponVal"]);
            Assert.Contains(id, Ids(Site.Get("/api/Coupon/GetCouponQuery", staff.Token)["data"]));
            Assert.Contains(id, Ids(Site.Get("/api/Coupon/GetCouponAll", staff.Token)["data"]));

            Site.Post("/api/Coupon/PostCouponIsShow", id, staff.Token);
            Assert.False(Site.Scalar<bool>("select IsShow from Coupon where Id = @id", new { id }));
            Site.Post("/api/Coupon/PostCouponOrders", new { id, orders = 3 }, staff.Token);
            Assert.Equal(3, Site.Scalar<int>("select Orders from Coupon where Id = @id", new { id }));
            Site.Post("/api/Coupon/PostCouponDelete", id, staff.Token);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Coupon where Id = @id", new { id }));

            // Two bare coupons are seeded so the bulk delete must remove both ids in its comma
            // list.
            string a = NewId(), b = NewId();
            Site.Execute("insert into Coupon (Id, Title, CreateTime) values (@a, 'a', getdate()), (@b, 'b', getdate())", new { a, b });
            Site.Post("/api/Coupon/PostCouponDeleteWhere", "", staff.Token, new Dictionary<string, string> { ["ids"] = a + "," + b });
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Coupon where Id in (@a, @b)", new { a, b }));
        }

        [Fact]
        public void CustomerSeesCouponStateForAnAmount()
        {
            var user = Site.NewUser();
            var coupon = NewId();
            // One coupon worth 20 off, usable at a price limit of 100. The user holds three
            // copies: unused and still valid, used, and unused but past its OffDate.
            Site.Execute("insert into Coupon (Id, Title, CouponVal, PriceLimit, CreateTime) values (@coupon, 'c20', 20, 100, getdate())", new { coupon });
            string fresh = NewId(), used = NewId(), expired = NewId();
            Site.Execute("insert into UserCoupon (Id, UserId, CouponId, IsUse, OffDate) values (@fresh, @uid, @coupon, 0, '2099-01-01'), (@used, @uid, @coupon, 1, '2099-01-01'), (@expired, @uid, @coupon, 0, '2000-01-01')",
                new { fresh, used, expired, uid = user.Id, coupon });

            // Maps each held coupon's Id to its state Text for the order amount val.
            Dictionary<string, string> States(int val) => Site.Get("/api/Coupon/GetCouponUsers?val=" + val, user.Token)["data"].ToDictionary(x => (string)x["Id"], x => (string)x["Text"]);
            // At 50, below the 100 limit, all three copies are listed and each gets its own state
            // text. At 150 the fresh copy's text changes to the one shown when it can be applied.
            var small = States(50);
            Assert.Equal(3, small.Count);
            Assert.Equal("未生效", small[fresh]);
            Assert.Equal("已使用", small[used]);
            Assert.Equal("已失效", small[expired]);
            Assert.Equal("去使用", States(150)[fresh]);
        }

        [Fact]
        public void UserHeldCouponsAreClaimedEditedListedAndDeleted()
        {
            var user = Site.NewUser();
            var coupon = NewId();
            // The coupon id matches no Coupon row. The append is still expected to store it
            // against the caller's UserId, which the lookup below relies on.
            Site.Post("/api/UserCoupon/PostUserCouponAppend", new { CouponId = coupon, IsUse = false }, user.Token);
            var id = Site.Scalar<string>("select Id from UserCoupon where CouponId = @coupon and UserId = @uid", new { coupon, uid = user.Id });
            Assert.NotNull(id);

            // A full update that sets IsUse to true, which the fetch then confirms.
            Site.Post("/api/UserCoupon/PostUserCouponUpdate", new { Id = id, UserId = user.Id, CouponId = coupon, IsUse = true, IsShow = true }, user.Token);
            Assert.True((bool)Site.Get("/api/UserCoupon/GetUserCoupon?id=" + id, user.Token)["data"]["IsUse"]);
            var page = Site.Get("/api/UserCoupon/GetUserCouponPage?pageSize=200&pageSort=CreateTime&pageOrder=desc", user.Token)["data"];
            Assert.Contains(id, Ids(page["pageData"]));
            Assert.Contains(id, Ids(Site.Get("/api/UserCoupon/GetUserCouponQuery", user.Token)["data"]));
            Assert.Contains(id, Ids(Site.Get("/api/UserCoupon/GetUserCouponAll", user.Token)["data"]));

            Site.Post("/api/UserCoupon/PostUserCouponIsShow", id, user.Token);
            Assert.False(Site.Scalar<bool>("select IsShow from UserCoupon where Id = @id", new { id }));
            Site.Post("/api/UserCoupon/PostUserCouponOrders", new { id, orders = 5 }, user.Token);
            Assert.Equal(5, Site.Scalar<int>("select Orders from UserCoupon where Id = @id", new { id }));
            Site.Post("/api/UserCoupon/PostUserCouponDelete", id, user.Token);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from UserCoupon where Id = @id", new { id }));
        }

        [Fact]
        public void DeliveryAddressesKeepOneDefault()
        {
            var user = Site.NewUser();
            // Both appends ask to be the default (Status 1). The 1.1-second sleep keeps the two
            // creation times apart, so the later address sorts first.
            Site.Post("/api/UserAddress/PostUserAddressAppend", new { Name = "first", City = "SH", Status = 1 }, user.Token);
            Thread.Sleep(1100);
            Site.Post("/api/UserAddress/PostUserAddressAppend", new { Name = "second", City = "BJ", Status = 1 }, user.Token);
            var first = Site.Scalar<string>("select Id from UserAddress where UserId = @uid and Name = 'first'", new { uid = user.Id });
            var second = Site.Scalar<string>("select Id from UserAddress where UserId = @uid and Name = 'second'", new { uid = user.Id });

            // The later default wins: second is returned as the default, and the h5 list puts it
            // first.
            Assert.Equal(second, (string)Site.Get("/api/UserAddress/GetUserAddressDefault", user.Token)["data"]["Id"]);
            Assert.Equal(new[] { second, first }, Ids(Site.Get("/api/UserAddress/GetUserAddressQuery", user.Token, H5)["data"]));
            // Staff see both addresses when paging by this userId.
            var page = Site.Get("/api/UserAddress/GetUserAddressPage?userId=" + user.Id, Site.StaffToken)["data"];
            Assert.Equal(2, (int)page["pageTotal"]);

            // Updating first with Status 1 must make it the default and reset second's Status to
            // 0, so the user keeps one default.
            Site.Post("/api/UserAddress/PostUserAddressUpdate", new { Id = first, UserId = user.Id, Name = "first*", City = "SH", Status = 1 }, user.Token);
            Assert.Equal("first*", (string)Site.Get("/api/UserAddress/GetUserAddress?id=" + first, user.Token)["data"]["Name"]);
            Assert.Equal(first, (string)Site.Get("/api/UserAddress/GetUserAddressDefault", user.Token)["data"]["Id"]);
            Assert.Equal(0, Site.Scalar<int>("select Status from UserAddress where Id = @second", new { second }));
            Assert.Contains(first, Ids(Site.Get("/api/UserAddress/GetUserAddressAll", Site.StaffToken)["data"]));
            var other = Site.NewUser();
            // Another user's token may not update, delete or read this address; each call returns
            // 500.
            Assert.Equal(500, (int)Site.Post("/api/UserAddress/PostUserAddressUpdate", new { Id = first, UserId = other.Id, Name = "theirs" }, other.Token)["code"]);
            Assert.Equal(500, (int)Site.Post("/api/UserAddress/PostUserAddressDelete", first, other.Token)["code"]);
            Assert.Equal(500, (int)Site.Get("/api/UserAddress/GetUserAddress?id=" + first, other.Token)["code"]);

            Assert.Equal(200, (int)Site.Post("/api/UserAddress/PostUserAddressIsShow", first, user.Token)["code"]);
            Site.Post("/api/UserAddress/PostUserAddressOrders", new { id = first, orders = 4 }, user.Token);
            // The query checks the new order and the hide together.
            Assert.Equal(4, Site.Scalar<int>("select Orders from UserAddress where Id = @first and IsShow=0", new { first }));
            Site.Post("/api/UserAddress/PostUserAddressDelete", first, user.Token);
            // After first is deleted, the user's list holds only second.
            Assert.Equal(new[] { second }, Ids(Site.Get("/api/UserAddress/GetUserAddressQuery", user.Token, H5)["data"]));
            // A staff bulk delete removes the last address, so the user has none left.
            Site.Post("/api/UserAddress/PostUserAddressDeleteWhere", "", Site.StaffToken, new Dictionary<string, string> { ["ids"] = second });
            Assert.Equal(0, Site.Scalar<int>("select count(1) from UserAddress where UserId = @uid", new { uid = user.Id }));
        }

        [Fact]
        public void InvoiceTitlesKeepOneDefault()
        {
            var user = Site.NewUser();
            var old = NewId();
            // An older default title is seeded one minute back. Appending a new default returns
            // the new id in data and must set the old title's Status to 0.
            Site.Execute("insert into UserInvoice (Id, UserId, CompanyName, Status, CreateTime) values (@old, @uid, 'old', 1, dateadd(minute, -1, getdate()))", new { old, uid = user.Id });
            var id = (string)Site.Post("/api/UserInvoice/PostUserInvoiceAppend", new { CompanyName = "new", Status = 1 }, user.Token)["data"];
            Assert.Equal(0, Site.Scalar<int>("select Status from UserInvoice where Id = @old", new { old }));
            // The list puts the new default first and the older title after it.
            Assert.Equal(new[] { id, old }, Ids(Site.Get("/api/UserInvoice/GetUserInvoiceQuery", user.Token, H5)["data"]));
            Assert.Equal(2, (int)Site.Get("/api/UserInvoice/GetUserInvoicePage?userId=" + user.Id, Site.StaffToken)["data"]["pageTotal"]);
            Assert.Contains(old, Ids(Site.Get("/api/UserInvoice/GetUserInvoiceAll", Site.StaffToken)["data"]));

            // Making the old title the default again must turn the new one's Status to 0, keeping
            // one default.
            Site.Post("/api/UserInvoice/PostUserInvoiceUpdate", new { Id = old, UserId = user.Id, CompanyName = "old*", Status = 1 }, user.Token);
            Assert.Equal("old*", (string)Site.Get("/api/UserInvoice/GetUserInvoice?id=" + old, user.Token)["data"]["CompanyName"]);
            Assert.Equal(0, Site.Scalar<int>("select Status from UserInvoice where Id = @id", new { id }));

            Site.Post("/api/UserInvoice/PostUserInvoiceIsShow", old, user.Token);
            Assert.False(Site.Scalar<bool>("select IsShow from UserInvoice where Id = @old", new { old }));
            Site.Post("/api/UserInvoice/PostUserInvoiceOrders", new { id = old, orders = 4 }, user.Token);
            Assert.Equal(4, Site.Scalar<int>("select Orders from UserInvoice where Id = @old", new { old }));
            // After the delete, the list holds only the newer title.
            Site.Post("/api/UserInvoice/PostUserInvoiceDelete", old, user.Token);
            Assert.Equal(new[] { id }, Ids(Site.Get("/api/UserInvoice/GetUserInvoiceQuery", user.Token, H5)["data"]));
        }

        [Fact]
        public void CustomerFavouritesAndUnfavouritesProducts()
        {
            var user = Site.NewUser();
            var spu = Spu("Liked");
            // Seeds two orders on the product, with Status 20 and Status 5. The favourite list
            // below must report Status 1 for the product.
            Site.Execute("insert into Orders (Id, UserId, UnionId, Status, CreateTime) values (@o1, @uid, @spu, 20, getdate()), (@o2, @uid, @spu, 5, getdate())", new { o1 = NewId(), o2 = NewId(), uid = user.Id, spu });
            // Favouriting takes the product id as TagId. The count below must then be 1 for this
            // user and product.
            Site.Post("/api/UserLike/PostUserLikeAppend", new { TagId = spu }, user.Token);
            Assert.Equal(1, Site.Scalar<int>("select count(1) from UserLike where UserId = @uid and TagId = @spu", new { uid = user.Id, spu }));

            var likes = Site.Get("/api/UserLike/GetUserLikeQuery", user.Token, H5)["data"];
            var like = Assert.Single(likes);
            Assert.Equal(spu, (string)like["TagId"]);
            Assert.Equal("Liked", (string)like["Title"]);
            Assert.Equal(1, (int)like["Status"]);
            // Ext must carry the product's PriceMin of 9.5 set by Spu, and Title the product
            // title.
            Assert.Equal(9.5m, (decimal)like["Ext"]);

            // Unfavouriting is a GET that takes the product id (TagId), not the favourite row's
            // own id.
            Assert.Equal(200, (int)Site.Get("/api/UserLike/GetUserLikeDeleteWhere?id=" + spu, user.Token)["code"]);
            Assert.Empty(Site.Get("/api/UserLike/GetUserLikeQuery", user.Token, H5)["data"]);
        }

        [Fact]
        public void AdminManagesFavouriteRecords()
        {
            var staff = Site.StaffToken;
            var user = Site.NewUser();
            var spu = Spu();
            // UserLike rows use integer identity ids, read back through SCOPE_IDENTITY in the same
            // batch.
            var first = Site.Scalar<int>("insert into UserLike (UserId, TagId, Title, CreateTime) values (@uid, @spu, 't1', getdate()); select SCOPE_IDENTITY()", new { uid = user.Id, spu });
            var second = Site.Scalar<int>("insert into UserLike (UserId, TagId, Title, CreateTime) values (@uid, @spu, 't2', getdate()); select SCOPE_IDENTITY()", new { uid = user.Id, spu });

            // The date filter runs from yesterday to tomorrow in yyyy-MM-dd, so rows created today
            // fall inside it.
            var range = "&stime=" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "&etime=" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            var page = Site.Get("/api/UserLike/GetUserLikePage?pageSort=Id&pageOrder=asc&userId=" + user.Id + range, staff)["data"];
            Assert.Equal(2, (int)page["pageTotal"]);
            // Sorting by Id ascending lists the first insert before the second.
            Assert.Equal(new[] { first, second }, page["pageData"].Select(x => (int)x["Id"]).ToArray());
            Site.Post("/api/UserLike/PostUserLikeUpdate", new { Id = first, UserId = user.Id, TagId = spu, Title = "t1*" }, staff);
            Assert.Equal("t1*", (string)Site.Get("/api/UserLike/GetUserLike?id=" + first, staff)["data"]["Title"]);
            Assert.Contains(second, Site.Get("/api/UserLike/GetUserLikeAll", staff)["data"].Select(x => (int)x["Id"]));

            Assert.Equal(200, (int)Site.Post("/api/UserLike/PostUserLikeIsShow", first, staff)["code"]);
            // Orders takes the integer id as a string; the check below also confirms the hide.
            Site.Post("/api/UserLike/PostUserLikeOrders", new { id = first.ToString(), orders = 6 }, staff);
            Assert.Equal(6, Site.Scalar<int>("select Orders from UserLike where Id = @first and IsShow=0", new { first }));
            Site.Post("/api/UserLike/PostUserLikeDelete", first, staff);
            // The single delete removes first and the bulk delete removes second, so the user has
            // no favourites left.
            Site.Post("/api/UserLike/PostUserLikeDeleteWhere", "", staff, new Dictionary<string, string> { ["ids"] = second.ToString() });
            Assert.Equal(0, Site.Scalar<int>("select count(1) from UserLike where UserId = @uid", new { uid = user.Id }));
        }
    }
}
