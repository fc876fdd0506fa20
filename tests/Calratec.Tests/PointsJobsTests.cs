/*
 * Exercises the Recharge and Balance HTTP endpoints end to end. Each test seeds rows with SQL
 * through the three insert helpers, calls the API as a buyer, author, merchant or staff member,
 * and then checks both the JSON answer and the stored rows. In these assertions a Recharge row at
 * Status 10 is unpaid and one at Status 20 is paid. Balance rows carry money moved by balance
 * payments and by settled purchases. Every helper draws a fresh Guid id and each test creates its
 * own users, so a test only asserts on rows it made itself, except where a count is bounded from
 * below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    public class PointsJobsTests
    {
        /// <summary>
        /// Inserts an Article owned by authorId at the given price and returns the new Guid id,
        /// which the purchase endpoint takes as UnionId.
        /// </summary>
        private static string NewArticle(string authorId, decimal price)
        {
            var id = Guid.NewGuid().ToString();
            Site.Execute("insert into Article (Id, Title, Price, CreateId, CreateTime) values (@id, 'course', @price, @authorId, getdate())", new { id, price, authorId });
            return id;
        }

        /// <summary>
        /// createId is the payer and userId the payee. A null userId gives a points record with no
        /// counterparty, as the listing tests use. Status defaults to 10, the unpaid state the pay
        /// endpoints start from, and PayNo stays null until a payment is started.
        /// </summary>
        private static string NewRecharge(string createId, string userId, decimal price, int status = 10, string title = "r", string payNo = null)
        {
            var id = Guid.NewGuid().ToString();
            Site.Execute("insert into Recharge (Id, CreateId, UserId, Price, Status, Title, PayNo, CreateTime) values (@id, @createId, @userId, @price, @status, @title, @payNo, getdate())",
                new { id, createId, userId, price, status, title, payNo });
            return id;
        }

        /// <summary>
        /// Writes createId into both CreateId and UserId, so the row counts as the user's own
        /// money. Status defaults to 20; the balance payment test adds a 50 row of this kind so
        /// that a 30 order can pass the balance check.
        /// </summary>
        private static string NewBalance(string createId, decimal price, int status = 20)
        {
            var id = Guid.NewGuid().ToString();
            Site.Execute("insert into Balance (Id, CreateId, UserId, Price, Status, Title, CreateTime) values (@id, @createId, @createId, @price, @status, 'b', getdate())", new { id, createId, price, status });
            return id;
        }

        /// <summary>
        /// PostRechargeAppend turns a purchase into one unpaid Recharge row whose payee is the
        /// content's author. Groups 20 targets an Article and stores one tag; Groups 10 targets an
        /// ArticleItem and stores the other tag checked below.
        /// </summary>
        [Fact]
        public void BuyingContentMakesOnePreOrderAtTheArticlePrice()
        {
            var buyer = Site.NewUser();
            var author = Site.NewUser();
            var article = NewArticle(author.Id, 30);
            // The caller becomes CreateId (payer), the article's author becomes UserId (payee),
            // and the stored price is the article's 30.
            var first = Site.Post("/api/Recharge/PostRechargeAppend", new { UnionId = article, Groups = 20, Price = 30 }, buyer.Token)["data"];
            var id = (string)first["id"];
            Assert.Equal(30m, Site.Scalar<decimal>("select Price from Recharge where Id=@id and Status=10 and CreateId=@b and UserId=@a and Tag='任务支付'", new { id, b = buyer.Id, a = author.Id }));

            // Repeating the same purchase must return the id of the existing unpaid row instead of
            // adding a second row.
            var again = Site.Post("/api/Recharge/PostRechargeAppend", new { UnionId = article, Groups = 20, Price = 30 }, buyer.Token)["data"];
            Assert.Equal(id, (string)again["id"]);

            var item = Guid.NewGuid().ToString();
            // A lesson under the article priced at 15. When it is bought, the row's ArticleId
            // holds the lesson id itself, not the parent article id, as the query below requires.
            Site.Execute("insert into ArticleItem (Id, ArticleId, Title, Price, CreateId, CreateTime) values (@item, @article, 'lesson', 15, @authorId, getdate())", new { item, article, authorId = author.Id });
            var bought = (string)Site.Post("/api/Recharge/PostRechargeAppend", new { UnionId = item, Groups = 10, Price = 15 }, buyer.Token)["data"]["id"];
            Assert.Equal(15m, Site.Scalar<decimal>("select Price from Recharge where Id=@bought and ArticleId=@item and UserId=@a and Tag='社群支付'", new { bought, item, a = author.Id }));
        }

        [Fact]
        public void PayingContentByBalanceWeChatAndAlipay()
        {
            var buyer = Site.NewUser();
            var author = Site.NewUser();
            var byBalance = NewRecharge(buyer.Id, author.Id, 30);

            // With no Balance rows the buyer has nothing to spend, so the balance way puts a
            // refusal message in data and leaves the order unpaid.
            var refused = Site.Get("/api/Recharge/GetRechargePay?id=" + byBalance + "&way=balance", buyer.Token);
            Assert.Equal("您的支付余额不足", (string)refused["data"]);
            // A 50 credit covers the 30 order. Paying marks the order 20 and debits the buyer with
            // a -30 Balance row that reuses the order's id, which is why the queries below look up
            // Balance by the Recharge id.
            NewBalance(buyer.Id, 50);
            Assert.Equal("20", (string)Site.Get("/api/Recharge/GetRechargePay?id=" + byBalance + "&way=balance", buyer.Token)["data"]["status"]);
            Assert.Equal(-30m, Site.Scalar<decimal>("select Price from Balance where Id=@byBalance and CreateId=@b and Status=20", new { byBalance, b = buyer.Id }));
            Assert.Equal("20", (string)Site.Get("/api/Recharge/GetRechargeStatus?id=" + byBalance, buyer.Token)["data"]);

            var byWeChat = NewRecharge(buyer.Id, author.Id, 12);
            // The WeChat way only starts a payment: it fills PayNo and leaves the order at 10
            // until the payment notice reaches Callback.
            Site.Get("/api/Recharge/GetRechargePay?id=" + byWeChat + "&way=wechat", buyer.Token);
            var payNo = Site.Scalar<string>("select PayNo from Recharge where Id=@byWeChat", new { byWeChat });
            Assert.False(string.IsNullOrEmpty(payNo));
            Assert.Equal("10", (string)Site.Get("/api/Recharge/GetRechargeStatus?id=" + byWeChat, buyer.Token)["data"]);
            // The simulated notice carries the stored PayNo and an amount of 1200, the 12 price in
            // cents as WeChat Pay counts. An XML SUCCESS reply, status 20 and a +12 Balance row
            // for the author under the same id show that the order settled.
            Assert.StartsWith("<xml><return_code><![CDATA[SUCCESS]]>", Site.Send(HttpMethod.Post, "/api/Recharge/Callback", Site.WeChatNotify(payNo, "wx-r", 1200)).Body);
            Assert.Equal("20", (string)Site.Get("/api/Recharge/GetRechargeStatus?id=" + byWeChat, buyer.Token)["data"]);
            Assert.Equal(12m, Site.Scalar<decimal>("select Price from Balance where Id=@byWeChat and CreateId=@a", new { byWeChat, a = author.Id }));

            var byAlipay = NewRecharge(buyer.Id, author.Id, 8);
            // For Alipay, data holds a request body whose notify address is the URL-escaped
            // PostRechargeAlipay endpoint on this site; the order again stays at 10 until that
            // endpoint is called.
            var body = (string)Site.Get("/api/Recharge/GetRechargePay?id=" + byAlipay + "&way=alipay", buyer.Token)["data"]["body"];
            Assert.Contains(Uri.EscapeDataString(Site.Url + "/api/Recharge/PostRechargeAlipay"), body);
            Assert.Equal("10", (string)Site.Get("/api/Recharge/GetRechargeStatus?id=" + byAlipay, buyer.Token)["data"]);
            payNo = Site.Scalar<string>("select PayNo from Recharge where Id=@byAlipay", new { byAlipay });
            // The notify endpoint answers the plain text "success". Settlement stores the payment
            // name and the trade number ali-r as PayCode, and credits the author with 8.
            Assert.Equal("success", Site.Send(HttpMethod.Post, "/api/Recharge/PostRechargeAlipay", Site.AlipayNotify(payNo, "ali-r")).Body);
            Assert.Equal(20, Site.Scalar<int>("select Status from Recharge where Id=@byAlipay and PayName='支付宝支付' and PayCode='ali-r'", new { byAlipay }));
            Assert.Equal(8m, Site.Scalar<decimal>("select Price from Balance where Id=@byAlipay and CreateId=@a", new { byAlipay, a = author.Id }));
        }

        [Fact]
        public void CustomerSeesTheirOwnEarnedOrSpentPoints()
        {
            // The user has a +100 and a -40 points row; the +70 row belongs to another user and
            // must never be listed.
            var user = Site.NewUser();
            var earned = NewRecharge(user.Id, null, 100, 20);
            NewRecharge(user.Id, null, -40, 20);
            NewRecharge(Site.NewUser().Id, null, 70, 20);
            var h5 = new Dictionary<string, string> { ["platform"] = "h5" };
            // isPrice=1 keeps only positive amounts, so the single row listed is the +100 one.
            var page = Site.Get("/api/Recharge/GetRechargePage?pageIndex=0&pageSize=10&isPrice=1&userId=" + user.Id, user.Token, h5)["data"];
            Assert.Equal(earned, (string)((JArray)page["pageData"]).Single()["Id"]);
            // Without the filter both of the user's rows count: pageTotal 2 at pageSize 2 gives
            // pageMax 1.
            var all = Site.Get("/api/Recharge/GetRechargePage?pageIndex=0&pageSize=2&userId=" + user.Id, user.Token, h5)["data"];
            Assert.Equal(2, (int)all["pageTotal"]);
            Assert.Equal(1, (int)all["pageMax"]);

            // GetRechargeQuery with isCreate=1 searches the caller's own rows by title text. Only
            // this unpaid row's title matches; the others are titled "r".
            var pending = NewRecharge(user.Id, null, 5, 10, "待付课程");
            var mine = (JArray)Site.Get("/api/Recharge/GetRechargeQuery?isCreate=1&text=待付", user.Token)["data"];
            Assert.Equal(pending, (string)mine.Single()["Id"]);
        }

        [Fact]
        public void AdminManagesPointsRecords()
        {
            var user = Site.NewUser();
            var a = NewRecharge(user.Id, null, 10, 20);
            var b = NewRecharge(user.Id, null, 20, 20);
            var c = NewRecharge(user.Id, null, 30, 20);
            var staff = Site.StaffToken;
            var mp = new Dictionary<string, string> { ["platform"] = "pc" };
            // A staff token on the pc platform sees every user's rows, so the check is only a
            // lower bound of the three made here.
            Assert.True((int)Site.Get("/api/Recharge/GetRechargePage?pageIndex=0&pageSize=5", staff, mp)["data"]["pageTotal"] >= 3);
            var single = Site.Get("/api/Recharge/GetRecharge?id=" + a, staff)["data"];
            // The record from GetRecharge is posted back whole with only Title changed.
            single["Title"] = "调整";
            Assert.Equal(200, (int)Site.Post("/api/Recharge/PostRechargeUpdate", single, staff)["code"]);
            Assert.Equal("调整", Site.Scalar<string>("select Title from Recharge where Id=@a", new { a }));
            Assert.Contains(b, ((JArray)Site.Get("/api/Recharge/GetRechargeAll", staff)["data"]).Select(x => (string)x["Id"]));
            // PostRechargeIsShow takes a bare id as its body; the Orders check below also requires
            // IsShow=0 afterwards.
            Assert.Equal(200, (int)Site.Post("/api/Recharge/PostRechargeIsShow", a, staff)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Recharge/PostRechargeOrders", new { id = a, orders = 4 }, staff)["code"]);
            Assert.Equal(4, Site.Scalar<int>("select Orders from Recharge where Id=@a and IsShow=0", new { a }));
            Assert.Equal(200, (int)Site.Post("/api/Recharge/PostRechargeDelete", a, staff)["code"]);
            // Batch delete takes its ids comma-separated in an ids header and sends an empty body;
            // together with the single delete, all three rows must be gone.
            Assert.Equal(200, (int)Site.Post("/api/Recharge/PostRechargeDeleteWhere", "", staff, new Dictionary<string, string> { ["ids"] = b + "," + c })["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Recharge where Id in (@a, @b, @c)", new { a, b, c }));
        }

        [Fact]
        public void MerchantSeesTheirOwnEarnings()
        {
            var merchant = Site.NewUser();
            // GetBalancePage limits a merchant to the Balance rows they own: isPrice=1 keeps the
            // +80 income and drops the -30 row. Another user's +50 row appears on neither page.
            var income = NewBalance(merchant.Id, 80);
            NewBalance(merchant.Id, -30);
            NewBalance(Site.NewUser().Id, 50);
            var h5 = new Dictionary<string, string> { ["platform"] = "h5" };
            var page = Site.Get("/api/Balance/GetBalancePage?pageIndex=0&pageSize=10&isPrice=1", merchant.Token, h5)["data"];
            Assert.Equal(income, (string)((JArray)page["pageData"]).Single()["Id"]);
            Assert.Equal(2, (int)Site.Get("/api/Balance/GetBalancePage?pageIndex=0&pageSize=10", merchant.Token, h5)["data"]["pageTotal"]);
        }

        [Fact]
        public void AdminManagesBalanceRecords()
        {
            var staff = Site.NewStaff();
            // PostBalanceAppend fills both CreateId and UserId with the caller's id. The lookup
            // below depends on that, together with the price 66.
            Assert.Equal(200, (int)Site.Post("/api/Balance/PostBalanceAppend", new { Id = Guid.NewGuid().ToString(), Price = 66, Title = "奖励", Status = 20 }, staff.Token)["code"]);
            var id = Site.Scalar<string>("select Id from Balance where CreateId=@s and UserId=@s and Price=66", new { s = staff.Id });
            var single = Site.Get("/api/Balance/GetBalance?id=" + id, staff.Token)["data"];
            single["Title"] = "改";
            var customer = Site.NewUser();
            // A customer on h5 gets code 500 for the same update, while the staff update succeeds
            // and changes the title.
            Assert.Equal(500, (int)Site.Post("/api/Balance/PostBalanceUpdate", single, customer.Token, new Dictionary<string, string> { ["platform"] = "h5" })["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Balance/PostBalanceUpdate", single, staff.Token)["code"]);
            Assert.Equal("改", Site.Scalar<string>("select Title from Balance where Id=@id", new { id }));
            Assert.Contains(id, ((JArray)Site.Get("/api/Balance/GetBalanceAll", staff.Token)["data"]).Select(x => (string)x["Id"]));
            Assert.Contains(id, ((JArray)Site.Get("/api/Balance/GetBalanceQuery", staff.Token)["data"]).Select(x => (string)x["Id"]));
            // The bare-id body form matches PostRechargeIsShow; deleting afterwards must leave no
            // row with this id.
            Assert.Equal(200, (int)Site.Post("/api/Balance/PostBalanceIsShow", id, staff.Token)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Balance/PostBalanceOrders", new { id, orders = 3 }, staff.Token)["code"]);
            Assert.Equal(3, Site.Scalar<int>("select Orders from Balance where Id=@id", new { id }));
            Assert.Equal(200, (int)Site.Post("/api/Balance/PostBalanceDelete", id, staff.Token)["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Balance where Id=@id", new { id }));
        }
    }
}
