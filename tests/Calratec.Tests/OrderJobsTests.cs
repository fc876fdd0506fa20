/*
 * Drives the order endpoints over HTTP through an order's life: cart and stock checks, creation
 * with coupon and points, WeChat Pay and Alipay notifications, admin edits, dispatch to a merchant
 * and a technician, appointment, check-in and check-out, extra charges, cancellation, invoices and
 * refunds. NewSku and NewOrder write rows straight to the database, so each test starts at the
 * status it needs (10 unpaid, 20 paid, 30 dispatched, 40 assigned, 50 extra items pending, 60
 * finished, 100 cancelled), and results are read back with Site.Scalar. Payment notifications are
 * sent without a token and take effect only when signed by Site's helpers.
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
    public class OrderJobsTests
    {
        /// <summary>
        /// The platform header sent with the customer and technician list and detail calls; the
        /// staff list call goes without it.
        /// </summary>
        private static readonly Dictionary<string, string> H5 = new Dictionary<string, string> { ["platform"] = "h5" };

        /// <summary>
        /// Inserts an SPU and one SKU under it and returns the SKU id; show false makes the SKU
        /// hidden.
        /// </summary>
        private static string NewSku(decimal price, int stock, bool show = true)
        {
            var spuId = Guid.NewGuid().ToString();
            var skuId = Guid.NewGuid().ToString();
            Site.Execute("insert into ProductSpu (Id, Title, IsShow, CreateTime) values (@spuId, 'spu', 1, getdate())", new { spuId });
            Site.Execute("insert into ProductSku (Id, SpuId, Titles, Imgurls, Param, Price, Stock, IsShow, CreateTime) values (@skuId, @spuId, 'sku', '/a.png', 'p', @price, @stock, @show, getdate())",
                new { skuId, spuId, price, stock, show });
            return skuId;
        }

        /// <summary>An order made straight in the DB, with one item of the given SKU.</summary>
        private static string NewOrder(string userId, int status, decimal tolCost, string skuId = null, int quantity = 1, string couponId = null)
        {
            var id = Guid.NewGuid().ToString();
            // CostPrice equals TolCost and the coupon, discount and points costs are zero, so
            // later amounts trace from TolCost alone; Code is 16 hex characters of a GUID.
            Site.Execute("insert into Orders (Id, Code, UserId, Status, TolCost, CostPrice, CouponCost, Discount, ScoreCost, CouponId, RecName, RecTel, Types, CreateTime) " +
                         "values (@id, @code, @userId, @status, @tolCost, @tolCost, 0, 0, 0, @couponId, 'Rec', '13900000000', 0, getdate())",
                new { id, code = Guid.NewGuid().ToString("N").Substring(0, 16), userId, status, tolCost, couponId });
            // The one item is priced at the whole TolCost with the given quantity, which
            // cancellation uses to restock.
            Site.Execute("insert into OrderItem (OrderId, SpuId, SkuId, Price, Quantity, Title, CreateTime) values (@id, 'spu', @skuId, @tolCost, @quantity, 'item', getdate())",
                new { id, skuId, tolCost, quantity });
            return id;
        }

        /// <summary>
        /// Posts without a token, as a payment service would, and returns the raw body, which is
        /// empty when the notification is refused.
        /// </summary>
        private static string Notify(string path, HttpContent notification) => Site.Send(HttpMethod.Post, path, notification).Body;

        [Fact]
        public void CartCheckReturnsTheShownSkusInCartOrder()
        {
            var user = Site.NewUser();
            var a = NewSku(10, 5);
            var b = NewSku(20, 5);
            var hidden = NewSku(30, 5, false);
            // The hidden SKU is dropped and the rest come back ordered by No, b (No 1) before a
            // (No 2), with Quantity and Checked as sent.
            var list = (JArray)Site.Post("/api/Orders/PostOrdersChecks", new[]
            {
                new { SkuId = a, Checked = true, Quantity = 2, No = 2 },
                new { SkuId = b, Checked = false, Quantity = 3, No = 1 },
                new { SkuId = hidden, Checked = true, Quantity = 1, No = 0 },
            }, user.Token)["data"];
            Assert.Equal(new[] { b, a }, list.Select(x => (string)x["Id"]));
            Assert.Equal(3, (int)list[0]["Quantity"]);
            Assert.True((bool)list[1]["Checked"]);

            var spuId = Site.Scalar<string>("select SpuId from ProductSku where Id=@a", new { a });
            var item = new { SpuId = spuId, SkuId = a, Title = "灯", Quantity = 6 };
            // Asking for 6 of a SKU stocked with 5 is refused with a message naming the title and
            // the stock; asking for 5 passes.
            Assert.Equal("灯,商品库存只有5", (string)Site.Post("/api/ProductSpu/PostProductSpuChecks", new[] { item }, user.Token)["data"]);
            Assert.Equal(200, (int)Site.Post("/api/ProductSpu/PostProductSpuChecks", new[] { new { SpuId = spuId, SkuId = a, Title = "灯", Quantity = 5 } }, user.Token)["code"]);
            // The singular check refuses with another message until an OrderAddress row for the
            // SKU exists with IsLock 0 and Status 0.
            Assert.Equal("灯,商品没有座位", (string)Site.Post("/api/ProductSpu/PostProductSpuCheck", new[] { item }, user.Token)["data"]);
            Site.Execute("insert into OrderAddress (Id, SkuId, IsLock, Status, CreateTime) values (@id, @a, 0, 0, getdate())", new { id = Guid.NewGuid().ToString(), a });
            Assert.Equal(200, (int)Site.Post("/api/ProductSpu/PostProductSpuCheck", new[] { item }, user.Token)["code"]);
        }

        [Fact] // also the code's refusal of a second unpaid order
        public void CreatingAnOrderPricesItemsCouponAndPointsAndRefusesASecondUnpaidOne()
        {
            var user = Site.NewUser();
            var sku = NewSku(50, 10);
            var couponId = Guid.NewGuid().ToString();
            Site.Execute("insert into Coupon (Id, Title, CouponVal, IsShow, CreateTime) values (@couponId, 'c10', 10, 1, getdate())", new { couponId });
            Site.Execute("insert into UserCoupon (Id, UserId, CouponId, IsUse, CreateTime) values (@id, @uid, @couponId, 0, getdate())", new { id = Guid.NewGuid().ToString(), uid = user.Id, couponId });
            // Two units at 50 make CostPrice 100; the order spends Score 500 points worth
            // ScoreCost 5, and the coupon is worth 10.
            var order = new { List = new[] { new { SkuId = sku, Quantity = 2 } }, RecName = "Rec", RecTel = user.Tel, CouponId = couponId, ScoreCost = 5, Score = 500 };

            // The user has no Recharge rows yet, so the points are refused; the 600 inserted next
            // covers the 500.
            Assert.Equal("积分不足", (string)Site.Post("/api/Orders/PostOrdersAppend", order, user.Token)["data"]);
            Site.Execute("insert into Recharge (Id, CreateId, Price, Title, CreateTime) values (@id, @uid, 600, '用户订单', getdate())", new { id = Guid.NewGuid().ToString(), uid = user.Id });
            System.Threading.Thread.Sleep(1100); // the action is throttled to 1/s
            // The same order with a coupon id the user doesn't hold, which is refused.
            var notMine = new { order.List, order.RecName, order.RecTel, CouponId = Guid.NewGuid().ToString(), order.ScoreCost, order.Score };
            Assert.Equal("优惠券不可用", (string)Site.Post("/api/Orders/PostOrdersAppend", notMine, user.Token)["data"]);
            System.Threading.Thread.Sleep(1100);

            var answer = Site.Post("/api/Orders/PostOrdersAppend", order, user.Token);
            Assert.Equal(200, (int)answer["code"]);
            var id = (string)answer["data"];
            // 100 minus the coupon's 10 minus the points' 5 gives 85, and the new order waits at
            // status 10.
            Assert.Equal(85m, Site.Scalar<decimal>("select TolCost from Orders where Id=@id and UserId=@uid and Status=10 and CostPrice=100", new { id, uid = user.Id }));
            Assert.Equal(2, Site.Scalar<int>("select Quantity from OrderItem where OrderId=@id and SkuId=@sku", new { id, sku }));
            Assert.True(Site.Scalar<bool>("select IsUse from UserCoupon where UserId=@uid", new { uid = user.Id }));
            // The 500 points spent are recorded as a negative Recharge row tied to the order by
            // UnionId.
            Assert.Equal(-500m, Site.Scalar<decimal>("select Price from Recharge where UnionId=@id and Title='积分抵扣'", new { id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Status=10", new { id }));

            System.Threading.Thread.Sleep(1100); // the action is throttled to 1/s
            // The first order is still at status 10, so a second append by the same user is
            // refused.
            var again = Site.Post("/api/Orders/PostOrdersAppend", order, user.Token);
            Assert.Equal(500, (int)again["code"]);
            Assert.Equal("您有订单未支付", (string)again["data"]);

            // The second user gets the same coupon so the other user's unpaid order doesn't block
            // this append.
            var other = Site.NewUser(); // a coupon worth more than the items leaves nothing to pay
            Site.Execute("insert into UserCoupon (Id, UserId, CouponId, IsUse, CreateTime) values (@id, @uid, @couponId, 0, getdate())", new { id = Guid.NewGuid().ToString(), uid = other.Id, couponId });
            var small = new { List = new[] { new { SkuId = NewSku(4, 10), Quantity = 1 } }, RecName = "Rec", RecTel = other.Tel, CouponId = couponId, ScoreCost = 0, Score = 0 };
            System.Threading.Thread.Sleep(1100);
            var free = (string)Site.Post("/api/Orders/PostOrdersAppend", small, other.Token)["data"];
            // An item of 4 with the 10 coupon gives TolCost 0 rather than -6, while CostPrice
            // stays 4.
            Assert.Equal(0m, Site.Scalar<decimal>("select TolCost from Orders where Id=@free and CostPrice=4", new { free }));
        }

        [Fact]
        public void WeChatPayStaysUnpaidUntilTheNotifyThenPaysOut()
        {
            var user = Site.NewUser();
            var introducer = Site.NewUser();
            Site.Execute("update Users set Introducer=@i where Id=@u", new { i = introducer.Id, u = user.Id });
            var id = NewOrder(user.Id, 10, 100);

            // Choosing WeChat stores a PayNo on the order but leaves the status at 10.
            Site.Get("/api/Orders/GetOrdersPay?id=" + id + "&way=wechat", user.Token);
            var payNo = Site.Scalar<string>("select PayNo from Orders where Id=@id", new { id });
            Assert.False(string.IsNullOrEmpty(payNo));
            Assert.Equal("10", (string)Site.Get("/api/Orders/GetOrdersStatus?id=" + id, user.Token)["data"]);

            // Lacks the signature Site.WeChatNotify adds; the empty reply and unchanged status
            // show it is ignored. WeChat Pay's total_fee is in fen, so 10000 is the order's 100.
            var unsigned = $"<xml><result_code>SUCCESS</result_code><out_trade_no>{payNo}</out_trade_no><total_fee>10000</total_fee></xml>";
            Assert.Equal("", Notify("/api/Orders/Callback", new StringContent(unsigned, Encoding.UTF8, "text/xml")));
            Assert.Equal("10", (string)Site.Get("/api/Orders/GetOrdersStatus?id=" + id, user.Token)["data"]);

            // The signed notification marks the order paid (20), stores the transaction id as
            // PayCode, and writes 100 for the buyer and 200 for the introducer in Recharge and 80
            // in Balance.
            var reply = Notify("/api/Orders/Callback", Site.WeChatNotify(payNo, "wx-tx-1", 10000));
            Assert.StartsWith("<xml><return_code><![CDATA[SUCCESS]]>", reply);
            Assert.Equal("20", (string)Site.Get("/api/Orders/GetOrdersStatus?id=" + id, user.Token)["data"]);
            Assert.Equal("wx-tx-1", Site.Scalar<string>("select PayCode from Orders where Id=@id and PayName='微信支付'", new { id }));
            Assert.Equal(100m, Site.Scalar<decimal>("select Price from Recharge where UnionId=@id and CreateId=@u", new { id, u = user.Id }));
            Assert.Equal(200m, Site.Scalar<decimal>("select Price from Recharge where UnionId=@id and CreateId=@i", new { id, i = introducer.Id }));
            Assert.Equal(80m, Site.Scalar<decimal>("select Price from Balance where UnionId=@id", new { id }));

            Notify("/api/Orders/Callback", Site.WeChatNotify(payNo, "wx-tx-1", 10000)); // WeChat Pay sends a notification again
            // Two Recharge rows, one Balance row and one node remain, so the repeated notification
            // pays nothing twice.
            Assert.Equal(2, Site.Scalar<int>("select count(1) from Recharge where UnionId=@id", new { id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from Balance where UnionId=@id", new { id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Title='待接单'", new { id }));
        }

        [Fact]
        public void AlipayNotifyMarksTheOrderPaid()
        {
            var user = Site.NewUser();
            var id = NewOrder(user.Id, 10, 12.5m);
            // The Alipay answer carries a body whose escaped notify URL points back at
            // PostOrdersAlipay on this site.
            var body = (string)Site.Get("/api/Orders/GetOrdersPay?id=" + id + "&way=alipay", user.Token)["data"]["body"];
            Assert.Contains(Uri.EscapeDataString(Site.Url + "/api/Orders/PostOrdersAlipay"), body);
            var payNo = Site.Scalar<string>("select PayNo from Orders where Id=@id", new { id });

            var unsigned = new FormUrlEncodedContent(new Dictionary<string, string> { ["out_trade_no"] = payNo, ["trade_no"] = "ali-1", ["trade_status"] = "TRADE_SUCCESS" });
            // An unsigned form post gets an empty reply; the signed one from Site.AlipayNotify
            // gets success and marks the order paid with trade_no as PayCode.
            Assert.Equal("", Notify("/api/Orders/PostOrdersAlipay", unsigned));
            Assert.Equal("success", Notify("/api/Orders/PostOrdersAlipay", Site.AlipayNotify(payNo, "ali-1")));
            Assert.Equal(20, Site.Scalar<int>("select Status from Orders where Id=@id and PayName='支付宝支付' and PayCode='ali-1'", new { id }));
        }

        [Fact]
        public void OrderListsAndDetail()
        {
            var user = Site.NewUser();
            var tech = Site.NewUser();
            var sku = NewSku(10, 5);
            var mine = NewOrder(user.Id, 20, 10, sku);
            var other = NewOrder(user.Id, 60, 10, sku);
            // ExtFlag holds the technician's user id, and the extra item line gives this order two
            // items of the same SKU.
            Site.Execute("update Orders set ExtFlag=@t where Id=@other", new { t = tech.Id, other });
            Site.Execute("insert into OrderItem (OrderId, SpuId, SkuId, Price, Quantity, Title, CreateTime) values (@other, 'spu2', @sku, 1, 1, 'item2', getdate())", new { other, sku });

            // my=1 lists the customer's two orders, which fit one page of size 10.
            var my = Site.Get("/api/Orders/GetOrdersPage?pageIndex=0&pageSize=10&my=1", user.Token, H5)["data"];
            Assert.Equal(2, (int)my["pageTotal"]);
            Assert.Equal(1, (int)my["pageMax"]);
            Assert.Equal(2, (int)Site.Get("/api/Orders/GetOrdersPage?pageIndex=0&pageSize=10&my=2", user.Token, H5)["data"]["pageTotal"]);
            // my=0 with the technician's token lists only the order whose ExtFlag is that
            // technician.
            var assigned = (JArray)Site.Get("/api/Orders/GetOrdersPage?pageIndex=0&pageSize=10&my=0", tech.Token, H5)["data"]["pageData"];
            Assert.Equal(other, (string)assigned.Single()["Id"]);
            var code = Site.Scalar<string>("select Code from Orders where Id=@mine", new { mine });
            // With the staff token the list filters by status and code, finding only mine.
            var admin = (JArray)Site.Get("/api/Orders/GetOrdersPage?pageIndex=0&pageSize=10&status=20&code=" + code, Site.StaffToken)["data"]["pageData"];
            Assert.Equal(mine, (string)admin.Single()["Id"]);

            var detail = Site.Get("/api/Orders/GetOrders?id=" + other, user.Token, H5)["data"];
            // The detail lists both item lines for the SKU, and Mobile is the technician's Tel,
            // found through ExtFlag.
            Assert.Equal(2, detail["ItemList"].Count(x => (string)x["SkuId"] == sku));
            Assert.Equal(tech.Tel, (string)detail["Mobile"]);
        }

        [Fact]
        public void AdminEditsListsReordersAndDeletesOrders()
        {
            var user = Site.NewUser();
            var a = NewOrder(user.Id, 20, 10);
            var b = NewOrder(user.Id, 20, 10);
            var c = NewOrder(user.Id, 20, 10);
            var single = Site.Get("/api/Orders/GetOrders?id=" + a, Site.StaffToken)["data"];
            // The staff detail is posted back whole with only Remarks changed.
            single["Remarks"] = "edited";
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersUpdate", single, Site.StaffToken)["code"]);
            Assert.Equal("edited", Site.Scalar<string>("select Remarks from Orders where Id=@a", new { a }));
            Assert.Contains(a, ((JArray)Site.Get("/api/Orders/GetOrdersAll", Site.StaffToken)["data"]).Select(x => (string)x["Id"]));
            // The body is the bare id; afterwards IsShow reads 0, as the check below shows.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersIsShow", a, Site.StaffToken)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersOrders", new { id = a, orders = 7 }, Site.StaffToken)["code"]);
            Assert.Equal(7, Site.Scalar<int>("select Orders from Orders where Id=@a and IsShow=0", new { a }));

            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersDelete", a, Site.StaffToken)["code"]);
            // DeleteWhere takes comma-separated ids from an ids header and an empty body.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersDeleteWhere", "", Site.StaffToken, new Dictionary<string, string> { ["ids"] = b + "," + c })["code"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from Orders where Id in (@a, @b, @c)", new { a, b, c }));
        }

        [Fact]
        public void CancellingRestocksAndReversesPointsEarningsAndCoupon()
        {
            var user = Site.NewUser();
            var sku = NewSku(10, 4);
            var couponId = Guid.NewGuid().ToString();
            // The coupon is already marked used, so cancelling must free it.
            Site.Execute("insert into UserCoupon (Id, UserId, CouponId, IsUse, CreateTime) values (@id, @uid, @couponId, 1, getdate())", new { id = Guid.NewGuid().ToString(), uid = user.Id, couponId });
            var id = NewOrder(user.Id, 20, 30, sku, 3, couponId);
            // Earnings rows tied to the order by UnionId: 30 in Recharge and 24 in Balance.
            Site.Execute("insert into Recharge (Id, UnionId, Price, CreateTime) values (@r, @id, 30, getdate())", new { r = Guid.NewGuid().ToString(), id });
            Site.Execute("insert into Balance (Id, UnionId, Price, CreateTime) values (@b, @id, 24, getdate())", new { b = Guid.NewGuid().ToString(), id });

            // The customer cancels by moving the order to 100, which stamps CancelTime.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersStatus", new { Id = id, Status = 100 }, user.Token)["code"]);
            Assert.Equal(100, Site.Scalar<int>("select Status from Orders where Id=@id and CancelTime is not null", new { id }));
            // The SKU's stock of 4 gains back the 3 ordered, giving 7; both earnings rows are
            // deleted and the coupon is unused again.
            Assert.Equal(7, Site.Scalar<int>("select Stock from ProductSku where Id=@sku", new { sku }));
            Assert.Equal(0, Site.Scalar<int>("select (select count(1) from Recharge where UnionId=@id) + (select count(1) from Balance where UnionId=@id)", new { id }));
            Assert.False(Site.Scalar<bool>("select IsUse from UserCoupon where UserId=@uid", new { uid = user.Id }));
        }

        [Fact]
        public void AdminDispatchesAPaidOrderToAMerchant()
        {
            var merchant = Site.NewUser();
            var id = NewOrder(Site.NewUser().Id, 20, 10);
            // Dispatching a paid order (20) sets UnionId to the merchant, moves it to 30 and adds
            // a status-30 node.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersUnionId", new { Id = id, UnionId = merchant.Id }, Site.StaffToken)["code"]);
            Assert.Equal(30, Site.Scalar<int>("select Status from Orders where Id=@id and UnionId=@m", new { id, m = merchant.Id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Status=30", new { id }));
        }

        [Fact]
        public void MerchantAssignsATechnician()
        {
            var merchant = Site.NewUser();
            var tech = Site.NewUser();
            var id = NewOrder(Site.NewUser().Id, 30, 10);
            // The merchant's call sets ExtFlag to the technician, moves 30 to 40, stamps WayTime
            // and adds the accepted node.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersExtflag", new { Id = id, ExtFlag = tech.Id }, merchant.Token)["code"]);
            Assert.Equal(40, Site.Scalar<int>("select Status from Orders where Id=@id and ExtFlag=@t and WayTime is not null", new { id, t = tech.Id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Title='工程师已接单'", new { id }));
        }

        [Fact]
        public void TechnicianBooksTheAppointmentTime()
        {
            var tech = Site.NewUser();
            var id = NewOrder(Site.NewUser().Id, 40, 10);
            // RecExt starts with a period of the day; the booking appends the sent time after a
            // space.
            Site.Execute("update Orders set RecExt='上午', ExtFlag=@t, UnionId='m1' where Id=@id", new { t = tech.Id, id });
            // A Balance row tied to the order, which the booking gives the technician as UserId
            // and the merchant id m1 as CreateId.
            Site.Execute("insert into Balance (Id, UnionId, Price, CreateTime) values (@b, @id, 8, getdate())", new { b = Guid.NewGuid().ToString(), id });
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersRecTimee", new { Id = id, RecTimee = "2030-01-02 00:00:00", RecExt = "9:00" }, tech.Token)["code"]);
            // Only the date of RecTimee is compared, and RecZip must be filled.
            Assert.Equal("上午 9:00", Site.Scalar<string>("select RecExt from Orders where Id=@id and RecZip is not null and RecTimee='2030-01-02'", new { id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from Balance where UnionId=@id and UserId=@t and CreateId='m1'", new { id, t = tech.Id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Title='预约时间'", new { id }));
        }

        [Fact]
        public void TechnicianChecksInAndOutWhichCompletesAnOrderWithoutSurcharge()
        {
            var tech = Site.NewUser();
            var id = NewOrder(Site.NewUser().Id, 40, 10);
            // Check-in records the node title in ExtMore; check-out with no extra items finishes
            // the order at 60, leaving nodes at 42 and 44.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersNodeStart", new { OrderId = id, SubTitle = "31.2,121.4" }, tech.Token)["code"]);
            Assert.Equal("开始打卡", Site.Scalar<string>("select ExtMore from Orders where Id=@id", new { id }));
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersNodeEnd", new { OrderId = id, SubTitle = "31.2,121.4" }, tech.Token)["code"]);
            Assert.Equal(60, Site.Scalar<int>("select Status from Orders where Id=@id and FinishTime is not null", new { id }));
            Assert.Equal(2, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Status in (42, 44)", new { id }));
        }

        [Fact]
        public void TechnicianAddsExtraItemsThenCompletesWithoutThem()
        {
            var tech = Site.NewUser();
            var id = NewOrder(Site.NewUser().Id, 40, 10);
            var articleId = Guid.NewGuid().ToString();
            // An article worth 15 that the technician adds as an extra item.
            Site.Execute("insert into Article (Id, Title, Price, CreateTime) values (@articleId, '换滤芯', 15, getdate())", new { articleId });

            // Two units move the order to 50, unfinished, and record the item with SpuId null and
            // the article's title and price.
            Site.Post("/api/Orders/PostOrdersItem", new { Id = id, List = new[] { new { SpuId = articleId, Quantity = 2 } }, ScoreCost = 0, ExtMore = "/i.png" }, tech.Token);
            Assert.Equal(50, Site.Scalar<int>("select Status from Orders where Id=@id and FinishTime is null", new { id }));
            Assert.Equal(15m, Site.Scalar<decimal>("select Price from OrderItem where OrderId=@id and SpuId is null and Title='换滤芯' and Quantity=2", new { id }));

            // Posting again with no list finishes the order at 60 and adds one status-60 node.
            Site.Post("/api/Orders/PostOrdersItem", new { Id = id, ScoreCost = 0 }, tech.Token);
            Assert.Equal(60, Site.Scalar<int>("select Status from Orders where Id=@id and FinishTime is not null", new { id }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from OrderNode where OrderId=@id and Status=60", new { id }));
        }

        [Fact]
        public void ExtraChargePaysTheTechnicianAfterTheNotify()
        {
            var user = Site.NewUser();
            var tech = Site.NewUser();
            var id = NewOrder(user.Id, 50, 100);
            // ScoreCost 40 is the extra charge the customer pays through the item payment below.
            Site.Execute("update Orders set ScoreCost=40, ExtFlag=@t where Id=@id", new { t = tech.Id, id });

            // The item payment creates an unpaid (status 0) Balance row of 32 for the technician,
            // carrying its own PayNo.
            Site.Get("/api/Orders/GetOrdersPayitem?id=" + id + "&way=wechat", user.Token);
            var payNo = Site.Scalar<string>("select PayNo from Balance where UnionId=@id and Title='订单服务' and Price=32 and UserId=@t", new { id, t = tech.Id });
            Assert.Equal(0, Site.Scalar<int>("select Status from Balance where PayNo=@payNo", new { payNo }));

            // 4000 fen is 40, the extra charge; after the signed notify the Balance row is at 20,
            // CostPrice is 100 + 40 = 140, the order is finished, and a Recharge of 40 is written.
            Assert.StartsWith("<xml><return_code><![CDATA[SUCCESS]]>", Notify("/api/Orders/Callbackitem", Site.WeChatNotify(payNo, "wx-item", 4000)));
            Assert.Equal(20, Site.Scalar<int>("select Status from Balance where PayNo=@payNo", new { payNo }));
            Assert.Equal(140m, Site.Scalar<decimal>("select CostPrice from Orders where Id=@id and FinishTime is not null", new { id }));
            Assert.Equal(40m, Site.Scalar<decimal>("select Price from Recharge where UnionId=@id and Title='服务项目'", new { id }));
            Assert.Equal("", Notify("/api/Orders/Callbackitem", Site.WeChatNotify(payNo, "wx-item", 4000))); // a resend pays nothing again
            Assert.Equal(140m, Site.Scalar<decimal>("select CostPrice from Orders where Id=@id", new { id }));
            // Still one Recharge row after the resend.
            Assert.Equal(1, Site.Scalar<int>("select count(1) from Recharge where UnionId=@id", new { id }));
        }

        [Fact]
        public void ShippingInfoIsRecorded()
        {
            var id = NewOrder(Site.NewUser().Id, 20, 10);
            // CodeExt and the carrier's name and code are stored by two separate calls.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersCodeext", new { Id = id, CodeExt = "SF123" }, Site.StaffToken)["code"]);
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersWay", new { Id = id, WayName = "顺丰", WayCode = "SF" }, Site.StaffToken)["code"]);
            Assert.Equal("SF123|顺丰|SF", Site.Scalar<string>("select concat(CodeExt, '|', WayName, '|', WayCode) from Orders where Id=@id", new { id }));
        }

        [Fact]
        public void InvoiceTitleIsSnapshottedOnTheOrder()
        {
            var user = Site.NewUser();
            var id = NewOrder(user.Id, 60, 10);
            var invoiceId = Guid.NewGuid().ToString();
            Site.Execute("insert into UserInvoice (Id, UserId, CompanyName, CompanyCode, CreateTime) values (@invoiceId, @u, 'ACME', '9131', getdate())", new { invoiceId, u = user.Id });
            // The chosen invoice is stored on the order as JSON in Invoice, beside InvoiceId.
            Assert.Equal(200, (int)Site.Post("/api/Orders/PostOrdersInvoice", new { Id = id, InvoiceId = invoiceId }, user.Token)["code"]);
            var snapshot = JObject.Parse(Site.Scalar<string>("select Invoice from Orders where Id=@id and InvoiceId=@invoiceId", new { id, invoiceId }));
            Assert.Equal("ACME", (string)snapshot["CompanyName"]);
        }

        [Fact]
        public void CustomerRequestsARefund()
        {
            var user = Site.NewUser();
            var id = NewOrder(user.Id, 20, 10, quantity: 3);
            var itemId = Site.Scalar<int>("select Id from OrderItem where OrderId=@id", new { id });
            // Asks for 2 of the item's 3 units back; the order gets AfterStatus 10 and Types 10,
            // the item AfterQuantity 2 and AfterStatus 10.
            var answer = Site.Post("/api/Orders/PostOrdersRefund", new { Id = id, AfterRemarks = "坏了", ItemList = new[] { new { Id = itemId, Quantity = 3, AfterQuantity = 2, Title = "item" } } }, user.Token);
            Assert.Equal(200, (int)answer["code"]);
            Assert.Equal(10, Site.Scalar<int>("select AfterStatus from Orders where Id=@id and Types=10 and AfterRemarks='坏了'", new { id }));
            Assert.Equal(2, Site.Scalar<int>("select AfterQuantity from OrderItem where Id=@itemId and AfterStatus=10", new { itemId }));
        }

        [Fact]
        public void RefundApprovalAnswersTheRefusalOfTheBillingService()
        {
            var user = Site.NewUser();
            var wechat = NewOrder(user.Id, 20, 10);
            // With these pay numbers the billing services refuse the refund.
            Site.Execute("update Orders set PayName='微信支付', PayNo='p1', PayCode='t1' where Id=@wechat", new { wechat });
            var alipay = NewOrder(user.Id, 20, 10);
            Site.Execute("update Orders set PayName='支付宝支付', PayNo='p2', PayCode='t2' where Id=@alipay", new { alipay });

            // Each answer names the payment way whose refund failed, and both orders stay at
            // status 20.
            var w = Site.Post("/api/Orders/PostOrdersRefundResult", new { Id = wechat, AfterRefund = 10, AfterMessage = "ok", AfterStatus = 20 }, Site.StaffToken);
            Assert.Equal("微信退款失败", (string)w["data"]);
            var a = Site.Post("/api/Orders/PostOrdersRefundResult", new { Id = alipay, AfterRefund = 10, AfterMessage = "ok", AfterStatus = 20 }, Site.StaffToken);
            Assert.Equal("支付宝退款失败", (string)a["data"]);
            Assert.Equal(2, Site.Scalar<int>("select count(1) from Orders where Id in (@wechat, @alipay) and Status=20", new { wechat, alipay }));
        }
    }
}
