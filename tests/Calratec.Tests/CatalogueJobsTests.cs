/*
 * Tests the catalogue endpoints for the home page, product browsing and search, product detail,
 * admin product upkeep and regions. Each test seeds its own rows in SQL, and Catalogue() tags
 * every Id with a fresh prefix. Assertions can then pick out this run's rows even though the
 * database is shared. Orders values are chosen so every expected sequence is fixed: p2 (1) before
 * p1 (2), and c40 before c30.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calratec.Tests
{
    public class CatalogueJobsTests
    {
        /// <summary>
        /// Passed as Site.Get's third argument. The detail endpoint gives IsLike and CommentList
        /// only when it is sent.
        /// </summary>
        private static readonly Dictionary<string, string> H5 = new Dictionary<string, string> { ["platform"] = "h5" };

        /// <summary>
        /// Keeps element order, so array equality on the result also checks ordering.
        /// </summary>
        private static string[] Ids(JToken list) => list.Select(x => (string)x["Id"]).ToArray();

        /// <summary>Categories and products of one test: status-30 class c30, status-40 class c40, shown p1/p2 and hidden p3.</summary>
        private static string Catalogue()
        {
            // A 12-character prefix unique to this call. The root Id is never inserted; it serves
            // only as the two classes' ParentId.
            var x = Guid.NewGuid().ToString("N").Substring(0, 12);
            Site.Execute("insert into Classify (Id, Title, IsShow, Status, Orders, ParentId) values (@c30, 'c30', 1, 30, 2, @root), (@c40, 'c40', 1, 40, 1, @root)",
                new { c30 = x + "-c30", c40 = x + "-c40", root = x + "-root" });
            // p1 and p2 are shown with ClassExt c40. p3 is hidden (IsShow 0) with ClassExt 'none'.
            // By Orders the sequence is p2, p1, p3.
            Site.Execute(@"insert into ProductSpu (Id, Title, ClassId, ClassIds, ClassExt, Attr, IsShow, Status, Orders, CreateTime) values
                (@p1, 'P1', @c30, @c30, @c40, 'red apple', 1, 10, 2, getdate()), (@p2, 'P2', @c30, @c30, @c40, 'green pear', 1, 10, 1, getdate()), (@p3, 'P3', @c30, @c30, 'none', 'blue plum', 0, 10, 3, getdate())",
                new { p1 = x + "-p1", p2 = x + "-p2", p3 = x + "-p3", c30 = x + "-c30", c40 = x + "-c40" });
            return x;
        }

        [Fact]
        public void HomePageGroupsBannersZonesCategoriesAndFeaturedProducts()
        {
            var x = Catalogue();
            Site.Execute("insert into Adinfo (Id, Title, IsShow, Position, Orders) values (@a1, 'banner', 1, '首页轮播', 1), (@a2, 'zone', 1, '首页专区', 1), (@a3, 'ad', 1, '首页广告', 1), (@a4, 'hidden', 0, '首页轮播', 1)",
                new { a1 = x + "-a1", a2 = x + "-a2", a3 = x + "-a3", a4 = x + "-a4" });
            // Sets c40's Orders one below the lowest among all shown status-40 classes. That puts
            // it at the head of list5 whatever other rows exist.
            var lowest = Site.Scalar<int>("select min(Orders) from Classify where IsShow = 1 and Status = 40");
            Site.Execute("update Classify set Orders = @orders where Id = @c40", new { orders = lowest - 1, c40 = x + "-c40" });
            // Banners, zones and ads land in list1, list3 and list4 by Position, with the hidden
            // banner a4 left out. Status-30 classes go to list2 and status-40 classes to list5.
            var data = Site.Get("/api/ProductSpu/GetProductSpuIndex", Site.NewUser().Token)["data"];
            Assert.Contains(x + "-a1", Ids(data["list1"]));
            Assert.DoesNotContain(x + "-a4", Ids(data["list1"]));
            Assert.Contains(x + "-a2", Ids(data["list3"]));
            Assert.Contains(x + "-a3", Ids(data["list4"]));
            Assert.Contains(x + "-c30", Ids(data["list2"]));
            Assert.Equal(x + "-c40", (string)data["list5"][0]["Id"]);
            // With c40 first in list5, list6 is exactly the two shown products whose ClassExt is
            // c40, ascending by Orders; hidden p3 is absent.
            Assert.Equal(new[] { x + "-p2", x + "-p1" }, Ids(data["list6"]));
        }

        [Fact]
        public void BrowseAndSearchProducts()
        {
            var x = Catalogue();
            var token = Site.NewUser().Token;
            // pageTotal 3 includes hidden p3. pageMax is 3 rows over a pageSize of 2, rounded up
            // to 2. Page 0 ascending by Orders holds p2, p1.
            var page = Site.Get($"/api/ProductSpu/GetProductSpuPage?classId={x}-c30&pageIndex=0&pageSize=2&pageSort=Orders&pageOrder=asc", token)["data"];
            Assert.Equal(3, (int)page["pageTotal"]);
            Assert.Equal(2, (int)page["pageMax"]);
            Assert.Equal(new[] { x + "-p2", x + "-p1" }, Ids(page["pageData"]));
            // No title contains 'pear'; the only column holding it is p2's Attr 'green pear', and
            // p2 alone matches.
            var search = Site.Get($"/api/ProductSpu/GetProductSpuPage?classId={x}-c30&title=pear&pageSize=10", token, H5)["data"];
            Assert.Equal(new[] { x + "-p2" }, Ids(search["pageData"]));

            // Query by class returns the shown products only, in ascending Orders.
            Assert.Equal(new[] { x + "-p2", x + "-p1" }, Ids(Site.Get($"/api/ProductSpu/GetProductSpuQuery?classId={x}-c30", token, H5)["data"]));
            // Children of root come back as classes ordered by Orders, c40 (1) before c30 (2).
            // Each class carries a list of its products; c30's list is p2, p1.
            var perClass = Site.Get($"/api/ProductSpu/GetProductSpuQuerys?classId={x}-root", token, H5)["data"];
            Assert.Equal(new[] { x + "-c40", x + "-c30" }, Ids(perClass));
            Assert.Equal(new[] { x + "-p2", x + "-p1" }, Ids(perClass[1]["list"]));
            Assert.Equal(new[] { x + "-p2", x + "-p1" }, Ids(Site.Get($"/api/ProductSpu/GetProductSpuClassExt?classExt={x}-c40", token)["data"]));

            // Between one and ten products, every one shown.
            var random = Site.Get("/api/ProductSpu/GetProductSpuNewid", token)["data"];
            Assert.InRange(random.Count(), 1, 10);
            Assert.All(random, p => Assert.True((bool)p["IsShow"]));
        }

        [Fact]
        public void ProductDetailCarriesSkusSalesLikeCommentsAndArticles()
        {
            var x = Catalogue();
            var user = Site.NewUser();
            var spu = x + "-p2";
            // Ext names art2 before art1. ArticleList keeps that order although art1 has the lower
            // Orders.
            Site.Execute("update ProductSpu set Ext = @ext where Id = @spu", new { ext = x + "-art2," + x + "-art1", spu });
            Site.Execute("insert into Article (Id, Title, Status, Orders) values (@a1, 'A1', 110, 1), (@a2, 'A2', 110, 2)", new { a1 = x + "-art1", a2 = x + "-art2" });
            // s3 is hidden and deleted. The two live SKUs sort by No, giving s2 (1) then s1 (2).
            Site.Execute("insert into ProductSku (Id, SpuId, Title, Price, IsShow, IsDelete, No) values (@s1, @spu, 'S1', 10, 1, 0, 2), (@s2, @spu, 'S2', 20, 1, 0, 1), (@s3, @spu, 'S3', 30, 0, 1, 3)",
                new { s1 = x + "-s1", s2 = x + "-s2", s3 = x + "-s3", spu });
            // Two order lines with quantities 1 and 2. HitsTrue is asserted as 2, so it counts
            // lines, not units.
            Site.Execute("insert into OrderItem (OrderId, SpuId, Quantity, CreateTime) values ('o1', @spu, 1, getdate()), ('o2', @spu, 2, getdate())", new { spu });
            Site.Execute("insert into UserLike (UserId, TagId, CreateTime) values (@uid, @spu, getdate())", new { uid = user.Id, spu });
            Site.Execute("insert into Comment (Id, UnionId, Content, CreateTime) values (@id, @spu, 'good', getdate())", new { id = x + "-cm", spu });

            var h5 = Site.Get("/api/ProductSpu/GetProductSpu?id=" + spu, user.Token, H5)["data"];
            Assert.Equal(new[] { x + "-s2", x + "-s1" }, Ids(h5["SkuList"]));
            Assert.Equal(2, (int)h5["HitsTrue"]);
            Assert.True((bool)h5["IsLike"]);
            Assert.Equal(new[] { x + "-cm" }, Ids(h5["CommentList"]));
            // The product itself is kept out of its own related-products list.
            Assert.DoesNotContain(spu, Ids(h5["SpuList"]));
            Assert.Equal(new[] { x + "-art2", x + "-art1" }, Ids(h5["ArticleList"]));

            // Without the H5 entry, IsLike is false and CommentList is null, but the two articles
            // still come back.
            var plain = Site.Get("/api/ProductSpu/GetProductSpu?id=" + spu, user.Token)["data"];
            Assert.False((bool)plain["IsLike"]);
            Assert.Equal(JTokenType.Null, plain["CommentList"].Type);
            Assert.Equal(2, plain["ArticleList"].Count());
            Assert.Equal(new[] { x + "-s2", x + "-s1" }, Ids(Site.Get("/api/ProductSpu/GetProductSpuSku?id=" + spu, user.Token)["data"]));
        }

        [Fact]
        public void AdminManagesProductsAndGeneratesSpecCombinations()
        {
            var staff = Site.StaffToken;
            var title = "spu-" + Guid.NewGuid().ToString("N");
            // SKU prices 5 and 9 become PriceMin and PriceMax; PriceExt plays no part.
            Assert.Equal(200, (int)Site.Post("/api/ProductSpu/PostProductSpuAppend", new
            {
                Title = title,
                SkuList = new[] { new { Title = "k1", Price = 5m, PriceExt = 3m }, new { Title = "k2", Price = 9m, PriceExt = 4m } }
            }, staff)["code"]);
            var spu = Site.Scalar<string>("select Id from ProductSpu where Title = @title", new { title });
            Assert.Equal(5m, Site.Scalar<decimal>("select PriceMin from ProductSpu where Id = @spu", new { spu }));
            Assert.Equal(9m, Site.Scalar<decimal>("select PriceMax from ProductSpu where Id = @spu", new { spu }));
            var k1 = Site.Scalar<string>("select Id from ProductSku where SpuId = @spu and Title = 'k1'", new { spu });
            var k2 = Site.Scalar<string>("select Id from ProductSku where SpuId = @spu and Title = 'k2'", new { spu });

            // k1 is matched by Id and renamed, k3 has no Id and is added, and k2 is named in
            // HashExt. Afterwards k2 is marked deleted and hidden, and the price range becomes 7
            // to 12.
            Site.Post("/api/ProductSpu/PostProductSpuUpdate", new
            {
                Id = spu, Title = title, HashExt = k2, IsShow = true,
                SkuList = new object[] { new { Id = k1, SpuId = spu, Title = "k1b", Price = 7m, PriceExt = 2m, IsShow = true }, new { Title = "k3", Price = 12m, PriceExt = 6m, IsShow = true } }
            }, staff);
            Assert.Equal(7m, Site.Scalar<decimal>("select PriceMin from ProductSpu where Id = @spu", new { spu }));
            Assert.Equal(12m, Site.Scalar<decimal>("select PriceMax from ProductSpu where Id = @spu", new { spu }));
            Assert.Equal(1, Site.Scalar<int>("select count(1) from ProductSku where Id = @k2 and IsDelete = 1 and IsShow = 0", new { k2 }));
            Assert.Equal(2, Site.Scalar<int>("select count(1) from ProductSku where SpuId = @spu and IsDelete = 0 and Title in ('k1b', 'k3')", new { spu }));

            // The update left the product shown; posting only its id leaves it hidden.
            Site.Post("/api/ProductSpu/PostProductSpuIsShow", spu, staff);
            Assert.False(Site.Scalar<bool>("select IsShow from ProductSpu where Id = @spu", new { spu }));
            Site.Post("/api/ProductSpu/PostProductSpuOrders", new { id = spu, orders = 42 }, staff);
            Assert.Equal(42, Site.Scalar<int>("select Orders from ProductSpu where Id = @spu", new { spu }));
            Assert.Contains(spu, Ids(Site.Get("/api/ProductSpu/GetProductSpuAll", staff)["data"]));

            var x = Catalogue();
            // Removes p1 and p3, named in the extra dictionary, so this catalogue's query is left
            // with p2 alone.
            Site.Post("/api/ProductSpu/PostProductSpuDeleteWhere", "", staff, new Dictionary<string, string> { ["ids"] = x + "-p1," + x + "-p3" });
            Assert.Equal(new[] { x + "-p2" }, Site.Get($"/api/ProductSpu/GetProductSpuQuery?classId={x}-c30", staff)["data"].Select(p => (string)p["Id"]).ToArray());
            // Unlike the hide flag, this removes the row outright.
            Site.Post("/api/ProductSpu/PostProductSpuDelete", spu, staff);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from ProductSpu where Id = @spu", new { spu }));

            // Options are split into groups on '|' and within a group on ','; empty pieces are
            // dropped. "a,b|c,d,|e|" gives [a,b] [c,d] [e], whose cross product is four
            // combinations in that order.
            Assert.Equal(new[] { "a|c|e", "a|d|e", "b|c|e", "b|d|e" }, Site.Post("/api/ProductSpu/PostProductSpuSpecs", "a,b|c,d,|e|", staff)["data"].ToObject<string[]>());
        }

        [Fact]
        public void AProductWithoutSkusIsRefused()
        {
            var title = "spu-" + Guid.NewGuid().ToString("N");
            // An empty SkuList answers 500 with the message in data, and no product row is stored.
            var answer = Site.Post("/api/ProductSpu/PostProductSpuAppend", new { Title = title, SkuList = new object[0] }, Site.StaffToken);
            Assert.Equal(500, (int)answer["code"]);
            Assert.Equal("没有规格信息", (string)answer["data"]);
            Assert.Equal(0, Site.Scalar<int>("select count(1) from ProductSpu where Title = @title", new { title }));
        }

        [Fact]
        public void RegionsCascadeByCodeAndByTitle()
        {
            // A random nine-digit code, with +1 and +2 for the city and district, so each run's
            // three regions chain by ParentCode.
            var code = new Random().Next(100000000, 900000000);
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            Site.Execute("insert into Region (Title, Code, ParentCode, Level) values (@p, @c0, '0', 1), (@c, @c1, @c0, 2), (@d, @c2, @c1, 3)",
                new { p = "省" + tag, c = "市" + tag, d = "区" + tag, c0 = code.ToString(), c1 = (code + 1).ToString(), c2 = (code + 2).ToString() });
            var token = Site.NewUser().Token;
            var cities = Site.Get("/api/Region/GetRegionQuery?code=" + code, token)["data"];
            Assert.Equal(new[] { "市" + tag }, cities.Select(r => (string)r["Title"]).ToArray());
            // Lookup by title returns the children of the named city, matched by its code.
            var districts = Site.Get("/api/Region/GetRegionQueryTitle?title=" + Uri.EscapeDataString("市" + tag), token)["data"];
            Assert.Equal(new[] { "区" + tag }, districts.Select(r => (string)r["Title"]).ToArray());
            Assert.Equal((code + 2).ToString(), (string)districts[0]["Code"]);
        }
    }
}
