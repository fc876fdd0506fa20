/*
 * Exercises the data services directly against the test database: inserting and paging users,
 * reading back identity keys, paging products joined to per-account multiples, and reading one
 * account with columns taken from the matching user. Each test keys or tags its rows with fresh
 * GUIDs, so rows written by other tests or runs don't match its filters.
 */
using System;
using System.Linq;
using Calratec.Framework.Application.Services;
using Calratec.Framework.Domain.Entities.Model;
using Xunit;

namespace Calratec.Tests
{
    /// <summary>
    /// The services as the program calls them, on the SQL Server stand-in and db/schema.sql.
    /// </summary>
    public class DataTests
    {
        [Fact]
        public void UsersInsertSingleAndAFilteredPage()
        {
            var service = new UsersService();
            // Ten hex characters of a GUID; the charindex filter below matches only nick names
            // containing this tag, so the count covers just the three rows inserted here.
            var tag = Guid.NewGuid().ToString("n").Substring(0, 10);
            // CreateTime is now plus 1, 2 and 3 minutes, so the descending order below ranks tag3,
            // tag2, tag1.
            foreach (var i in new[] { 1, 2, 3 })
                Assert.Equal(1, service.Insert(new Users { Id = Guid.NewGuid().ToString(), NickName = tag + i, Tel = Site.Tel(), IsShow = true, CreateTime = DateTime.Now.AddMinutes(i) }));
            // The arguments are a where fragment, a paging clause and an order clause; count is
            // the total before paging (3), while OFFSET 1 skips tag3 and FETCH NEXT 1 keeps only
            // tag2.
            var page = service.QueryPage(" and charindex(@tag,nickName)>0", " OFFSET 1 ROWS FETCH NEXT 1 ROWS ONLY", " order by CreateTime desc", out var count, new { tag }).ToList();
            Assert.Equal(3, count);
            Assert.Equal(tag + 2, page.Single().NickName);
            // Reads the same row again by its key, so paging and Single must agree.
            Assert.Equal(tag + 2, service.Single(page[0].Id).NickName);
        }

        [Fact]
        public void InsertAndGetIdReturnsTheIdentity()
        {
            var service = new MenuService();
            var first = service.InsertAndGetId(new Menu { Name = "a", Urls = "/a", CreateTime = DateTime.Now });
            var second = service.InsertAndGetId(new Menu { Name = "b", Urls = "/b", CreateTime = DateTime.Now });
            // Identity keys grow with each insert, so the second key exceeds the first and both
            // are positive.
            Assert.True(second > first && first > 0);
            Assert.Equal("a", service.Single(first).Name);
            Assert.Equal("b", service.Single(second).Name);
        }

        [Fact]
        public void ProductPagesListAProductOnceWithTheCallersMultiple()
        {
            var id = Guid.NewGuid().ToString();
            var account = Guid.NewGuid().ToString();
            Site.Execute("insert into ProductSpu (Id, Title, IsShow, CreateTime) values (@id, 'spu', 1, getdate())", new { id });
            // Two multiples for the same SPU, 2 for this account and 3 for another; the query
            // receives the account as userId.
            Site.Execute("insert into ProductMultiple (Id, SpuId, AccountId, Multiple) values (@m1, @id, @account, 2), (@m2, @id, 'another', 3)",
                new { m1 = Guid.NewGuid().ToString(), m2 = Guid.NewGuid().ToString(), id, account });
            var list = new ProductSpuService().QueryPages(" and a.id=@id", "", " order by a.id", out var count, new { id, userId = account }).ToList();
            // A count of 1 shows the join to ProductMultiple doesn't repeat the SPU once per
            // account row, and the Multiple returned is the caller's 2, not 3.
            Assert.Equal(1, count);
            Assert.Equal(2m, list.Single().Multiple);
        }

        [Fact]
        public void SinglesTakesTheFirstRowWithItsSubqueryColumns()
        {
            var tel = Site.Tel();
            Site.Execute("insert into Users (Id, Tel, NickName, AvatarUrl, CreateTime) values (@id, @tel, 'nick', '/a.png', getdate())", new { id = Guid.NewGuid().ToString(), tel });
            // Both accounts share the tel; the filter text carries its own order by RealName,
            // which puts 'first' ahead, and Singles keeps that first row.
            Site.Execute("insert into Account (Id, Tel, RealName, CreateTime) values (@id, @tel, 'first', getdate()), (@id2, @tel, 'second', getdate())",
                new { id = Guid.NewGuid().ToString(), id2 = Guid.NewGuid().ToString(), tel });
            var account = new AccountService().Singles(" and tel=@tel order by RealName", new { tel });
            Assert.Equal("first", account.RealName);
            // AvatarUrl and NickName weren't given on the Account rows; they match the Users row
            // inserted with the same tel.
            Assert.Equal("/a.png", account.AvatarUrl);
            Assert.Equal("nick", account.NickName);
        }
    }
}
