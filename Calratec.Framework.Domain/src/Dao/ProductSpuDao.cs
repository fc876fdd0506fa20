/*
 * Reads and writes rows of the ProductSpu table in SQL Server through Dapper, mapping them to
 * ProductSpu or, where a ProductMultiple row is joined in, to ProductSpuDto. Each method opens
 * CalratecDbConnection inside a using block, runs one statement or batch, and lets the block
 * dispose the connection, so no connection state carries over between calls. Lookups by string Id,
 * filtered lists, paged lists with a total, counts, inserts, full-row updates, deletes and two
 * single-column updates follow the same open, run, close pattern. Several methods take a
 * caller-built SQL fragment that is appended after "WHERE 1=1", with values passed separately as
 * Dapper parameters. An Excel path can load any query into a DataTable and bulk-insert a list of
 * DTOs inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Repositories;
using Dapper;
using Calratec.Framework.Domain.Entities.Model.Dto;
using System.Data.Common;
namespace Calratec.Framework.Domain.Dao
{
    public class ProductSpuDao : RepositoryBase<ProductSpu>
    {
        /// <summary>
        /// Fetches one product by Id with the full column list; Dapper's QuerySingleOrDefault
        /// returns null when no row matches and throws if the filter matches more than one row.
        /// </summary>
        public ProductSpu Single(string Id)
        {
            ProductSpu model = new ProductSpu();

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu 
						WHERE Id=@Id ";
                // The anonymous object supplies @Id, so the value goes to the server as a
                // parameter and is not spliced into the SQL text.
                model = conn.QuerySingleOrDefault<ProductSpu>(sql, new { Id });
                conn.Close();

            }

            return model;
        }
        public ProductSpuDto SingleLeft(object parameters = null)
        {
            ProductSpuDto model = new ProductSpuDto();
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // The left join keeps the product even when the account has no ProductMultiple
                // row, in which case Multiple, MultipleId, RightOrders, RightRecommend and
                // RightIsShow come back null. Columns that exist in both tables, such as Orders,
                // IsShow, Recommend, CreateId and CreateTime, are qualified with a or aliased with
                // a Right prefix so the DTO can hold both sides.
                string sql = @"SELECT 
				a.Orders,a.IsShow,a.Recommend,	Multiple,b.id MultipleId,	a.Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,b.Orders RightOrders,Status,Title,SubTitle,Tag,CodeExt,Code,b.Recommend RightRecommend,b.IsShow RightIsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,a.CreateId,a.CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu  a
						left join ProductMultiple b
						on a.id=b.spuid and b.accountId=@AccountId
						WHERE a.Id=@Id ";
                model = conn.QuerySingleOrDefault<ProductSpuDto>(sql, parameters);
                conn.Close();

            }

            return model;
        }

        /// <summary>
        /// Returns the first product that matches a caller-supplied filter, or null when none
        /// match; "top 1" keeps QuerySingleOrDefault from throwing when several rows match.
        /// </summary>
        public ProductSpu Singles(string query, object parameters = null)
        {
            ProductSpu model = new ProductSpu();

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // query is appended right after "1=1", so it must start with a space and a
                // conjunction, e.g. " and Code=@Code", and it must not include an ORDER BY because
                // "top 1" is applied with no order given here.
                string sql = @"SELECT  top 1
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu 
						WHERE 1=1 " + query + "";
                model = conn.QuerySingleOrDefault<ProductSpu>(sql, parameters);
                conn.Close();

            }

            return model;
        }

        /// <summary>
        /// Same lookup as Single, but awaits the query; the connection is still opened
        /// synchronously before the await.
        /// </summary>
        public async Task<ProductSpu> SingleAsync(string Id)
        {
            ProductSpu model = new ProductSpu();

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax 
						FROM ProductSpu 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<ProductSpu>(sql, new { Id });
                conn.Close();

            }

            return model;
        }

        /// <summary>
        /// Returns every product row with no filter or order; Dapper buffers results by default, so
        /// the list can still be read after the using block has disposed the connection.
        /// </summary>
        public override IEnumerable<ProductSpu> GetAll()
        {
            IEnumerable<ProductSpu> list;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax 
						FROM ProductSpu";
                list = conn.Query<ProductSpu>(sql);
                conn.Close();

            }

            return list;
        }

        public override async Task<IEnumerable<ProductSpu>> GetAllAsync()
        {
            IEnumerable<ProductSpu> list;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax 
						FROM ProductSpu ";
                list = await conn.QueryAsync<ProductSpu>(sql);
                conn.Close();

            }

            return list;
        }

        /// <summary>
        /// Counts all rows in ProductSpu; COUNT(1) includes every row regardless of column nulls,
        /// and an empty table yields 0.
        /// </summary>
        public override int Count()
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = "SELECT COUNT(1) FROM ProductSpu ";
                count = conn.ExecuteScalar<int>(sql);
                conn.Close();

            }

            return count;
        }

        /// <summary>
        /// Async form of Count with the same statement and result.
        /// </summary>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = "SELECT COUNT(1) FROM ProductSpu ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();

            }

            return rel;
        }

        public override IEnumerable<ProductSpu> Query(string query, object parameters = null)
        {
            IEnumerable<ProductSpu> list;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // HitsTrue is not read from its stored column here; it is computed per product as
                // the number of orderitem rows whose spuid equals the product Id, so a product
                // with 3 order lines reports HitsTrue = 3 whatever the stored value is.
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,(select count(1) from orderitem where spuid=a.id)HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu a
						WHERE 1=1 " + query + "";
                list = conn.Query<ProductSpu>(sql,parameters);
                conn.Close();

            }

            return list;
        }
        /// <summary>
        /// Runs two statements on one connection: a count over the filter, written to the out
        /// parameter, then the page of rows; count is the total for the filter, not the number of
        /// rows in the returned page.
        /// </summary>
        public IEnumerable<ProductSpu> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<ProductSpu> list;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // The fragment follows "1=1" with no space, so query must begin with its own
                // leading space, e.g. " and a.Status=1", or the SQL text runs together.
                string sqlCount = "select count(1) from ProductSpu a where 1=1" + query + "";
                count = conn.ExecuteScalar <int>(sqlCount,parameters);
                // order and pages are concatenated in that sequence after the filter, e.g. " order
                // by a.Orders desc" then " offset 20 rows fetch next 10 rows only" for page 3 of
                // size 10; SQL Server accepts OFFSET/FETCH only after an ORDER BY, so pages
                // depends on order being non-empty.
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,(select count(1) from orderitem where spuid=a.id)HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu  a
						WHERE 1=1 " + query + order+ pages;
                list = conn.Query<ProductSpu>(sql, parameters);
                conn.Close();

            }

            return list;
        }
        /// <summary>
        /// Paged list of ProductSpuDto with the account's ProductMultiple columns joined in;
        /// parameters must include userId for the join as well as whatever the filter fragment
        /// references.
        /// </summary>
        public IEnumerable<ProductSpuDto> QueryPages(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<ProductSpuDto> list;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // The count runs against ProductSpu alone, without the join, so a filter that
                // references b columns would fail here even though the page query could resolve
                // them; conditions must stay on alias a.
                string sqlCount = "select count(1) from ProductSpu a where 1=1" + query + "";
                count = conn.ExecuteScalar<int>(sqlCount, parameters);
                // Unlike Query and QueryPage, HitsTrue here is the stored column, not an orderitem
                // count.
                string sql = @"SELECT 
				a.Orders,a.IsShow,a.Recommend,	Multiple,b.id MultipleId,	a.Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,b.Orders RightOrders,Status,Title,SubTitle,Tag,CodeExt,Code,b.Recommend RightRecommend,b.IsShow RightIsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,a.CreateId,a.CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu  a
						left join ProductMultiple b
						on a.id=b.spuid and b.AccountId=@userId
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<ProductSpuDto>(sql, parameters);
                conn.Close();

            }

            return list;
        }
        /// <summary>
        /// Async filtered list with the plain column list; the table is not aliased, so the
        /// fragment cannot qualify columns with a, and HitsTrue is the stored value.
        /// </summary>
        public override async Task<IEnumerable<ProductSpu>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<ProductSpu> list;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						FROM ProductSpu 
						WHERE 1=1 " + query + "";
                list = await conn.QueryAsync<ProductSpu>(sql, parameters);

            }

            return list;
        }

        /// <summary>
        /// Runs any caller-supplied SQL text with its parameters and returns the affected-row count
        /// as reported by the server.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = query;
                count = conn.Execute(sql, parameters);
                conn.Close();

            }

            return count;
        }

        /// <summary>
        /// Async form of Execute; returns the same affected-row count.
        /// </summary>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();

            }

            return rel;
        }

        /// <summary>
        /// Inserts one product with every column, Id included, taken from the entity's matching
        /// properties; returns rows affected, normally 1, and a duplicate key or constraint failure
        /// surfaces as an exception from Dapper.
        /// </summary>
        public override int Insert(ProductSpu entity)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"INSERT INTO [ProductSpu] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@ClassMore,@ClassExt,@Types,@Groups,@Orders,@Status,@Title,@SubTitle,@Tag,@CodeExt,@Code,@Recommend,@IsShow,@StartTime,@EndTime,@Tags,@Dict,@Attr,@AttrParams,@Params,@Brief,@ImgurlArray,@Imgurl,@Imgurls,@FileName,@FileUrl,@Content,@HitsTrue,@Hits,@Ext,@HashExt,@ExtFlag,@ExtMore,@CreateName,@CreateId,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@PriceExts,@Limit,@Unit,@UnitGroup,@UnitExt,@Brand,@Make,@Model,@Specs,@PriceMin,@PriceMax
						)";
                count = conn.Execute(sql, entity);
                conn.Close();

            }

            return count;
        }

        /// <summary>
        /// Async form of Insert with the identical column list and parameter mapping.
        /// </summary>
        public override async Task<int> InsertAsync(ProductSpu entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"INSERT INTO [ProductSpu] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@ClassMore,@ClassExt,@Types,@Groups,@Orders,@Status,@Title,@SubTitle,@Tag,@CodeExt,@Code,@Recommend,@IsShow,@StartTime,@EndTime,@Tags,@Dict,@Attr,@AttrParams,@Params,@Brief,@ImgurlArray,@Imgurl,@Imgurls,@FileName,@FileUrl,@Content,@HitsTrue,@Hits,@Ext,@HashExt,@ExtFlag,@ExtMore,@CreateName,@CreateId,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@PriceExts,@Limit,@Unit,@UnitGroup,@UnitExt,@Brand,@Make,@Model,@Specs,@PriceMin,@PriceMax
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();

            }

            return rel;
        }

        /// <summary>
        /// Same insert as Insert, followed in the same batch by SCOPE_IDENTITY(), which returns the
        /// last identity value generated in this scope; ExecuteScalar converts that value to int
        /// and returns it.
        /// </summary>
        public override int InsertAndGetId(ProductSpu entity)
        {
            int id = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"INSERT INTO [ProductSpu] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@ClassMore,@ClassExt,@Types,@Groups,@Orders,@Status,@Title,@SubTitle,@Tag,@CodeExt,@Code,@Recommend,@IsShow,@StartTime,@EndTime,@Tags,@Dict,@Attr,@AttrParams,@Params,@Brief,@ImgurlArray,@Imgurl,@Imgurls,@FileName,@FileUrl,@Content,@HitsTrue,@Hits,@Ext,@HashExt,@ExtFlag,@ExtMore,@CreateName,@CreateId,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@PriceExts,@Limit,@Unit,@UnitGroup,@UnitExt,@Brand,@Make,@Model,@Specs,@PriceMin,@PriceMax
						) Select SCOPE_IDENTITY();";
                id = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();

            }

            return id;
        }

        /// <summary>
        /// Async form of InsertAndGetId; the insert and the SCOPE_IDENTITY select run as one batch,
        /// so the identity read comes from the same scope as the insert.
        /// </summary>
        public override async Task<int> InsertAndGetIdAsync(ProductSpu entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"INSERT INTO [ProductSpu] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@ClassMore,@ClassExt,@Types,@Groups,@Orders,@Status,@Title,@SubTitle,@Tag,@CodeExt,@Code,@Recommend,@IsShow,@StartTime,@EndTime,@Tags,@Dict,@Attr,@AttrParams,@Params,@Brief,@ImgurlArray,@Imgurl,@Imgurls,@FileName,@FileUrl,@Content,@HitsTrue,@Hits,@Ext,@HashExt,@ExtFlag,@ExtMore,@CreateName,@CreateId,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@PriceExts,@Limit,@Unit,@UnitGroup,@UnitExt,@Brand,@Make,@Model,@Specs,@PriceMin,@PriceMax
						) Select SCOPE_IDENTITY();";
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();

            }

            return rel;
        }

        /// <summary>
        /// Bulk-inserts products by handing the whole sequence to Dapper, which runs the insert
        /// once per element and sums the affected rows, so 4 entities give 4 and an empty sequence
        /// gives 0.
        /// </summary>
        public override int BatchAdd(IEnumerable<ProductSpu> entities)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"INSERT INTO [ProductSpu] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@ClassMore,@ClassExt,@Types,@Groups,@Orders,@Status,@Title,@SubTitle,@Tag,@CodeExt,@Code,@Recommend,@IsShow,@StartTime,@EndTime,@Tags,@Dict,@Attr,@AttrParams,@Params,@Brief,@ImgurlArray,@Imgurl,@Imgurls,@FileName,@FileUrl,@Content,@HitsTrue,@Hits,@Ext,@HashExt,@ExtFlag,@ExtMore,@CreateName,@CreateId,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@PriceExts,@Limit,@Unit,@UnitGroup,@UnitExt,@Brand,@Make,@Model,@Specs,@PriceMin,@PriceMax
						)";
                // No transaction is passed, so each row is committed as it is inserted; if the
                // third of five inserts throws, the first two remain in the table.
                count = conn.Execute(sql, entities);
                conn.Close();

            }

            return count;

        }

        /// <summary>
        /// Async form of BatchAdd, with the same per-element execution and summed count.
        /// </summary>
        public override async Task<int> BatchAddAsync(IEnumerable<ProductSpu> entities)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"INSERT INTO [ProductSpu] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,ClassMore,ClassExt,Types,Groups,Orders,Status,Title,SubTitle,Tag,CodeExt,Code,Recommend,IsShow,StartTime,EndTime,Tags,Dict,Attr,AttrParams,Params,Brief,ImgurlArray,Imgurl,Imgurls,FileName,FileUrl,Content,HitsTrue,Hits,Ext,HashExt,ExtFlag,ExtMore,CreateName,CreateId,CreateTime,Price,PriceSelling,PriceMembershi,PriceBuying,PriceTrade,PriceImport,PriceSpecial,PriceExt,PriceExts,Limit,Unit,UnitGroup,UnitExt,Brand,Make,Model,Specs,PriceMin,PriceMax
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@ClassMore,@ClassExt,@Types,@Groups,@Orders,@Status,@Title,@SubTitle,@Tag,@CodeExt,@Code,@Recommend,@IsShow,@StartTime,@EndTime,@Tags,@Dict,@Attr,@AttrParams,@Params,@Brief,@ImgurlArray,@Imgurl,@Imgurls,@FileName,@FileUrl,@Content,@HitsTrue,@Hits,@Ext,@HashExt,@ExtFlag,@ExtMore,@CreateName,@CreateId,@CreateTime,@Price,@PriceSelling,@PriceMembershi,@PriceBuying,@PriceTrade,@PriceImport,@PriceSpecial,@PriceExt,@PriceExts,@Limit,@Unit,@UnitGroup,@UnitExt,@Brand,@Make,@Model,@Specs,@PriceMin,@PriceMax
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();

            }

            return rel;

        }

        /// <summary>
        /// Overwrites every column except Id for the row whose Id equals entity.Id; returns 1 when
        /// it is found and 0 when no row has that Id.
        /// </summary>
        public override int Update(ProductSpu entity)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // Every property is written, so a partially filled entity sets the missing fields
                // to null or their default values; load the row first with Single when only a few
                // fields are meant to change.
                string sql = @"UPDATE [ProductSpu] SET 
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							ClassId = @ClassId,
							ClassIds = @ClassIds,
							ClassMore = @ClassMore,
							ClassExt = @ClassExt,
							Types = @Types,
							Groups = @Groups,
							Orders = @Orders,
							Status = @Status,
							Title = @Title,
							SubTitle = @SubTitle,
							Tag = @Tag,
							CodeExt = @CodeExt,
							Code = @Code,
							Recommend = @Recommend,
							IsShow = @IsShow,
							StartTime = @StartTime,
							EndTime = @EndTime,
							Tags = @Tags,
							Dict = @Dict,
							Attr = @Attr,
							AttrParams = @AttrParams,
							Params = @Params,
							Brief = @Brief,
							ImgurlArray = @ImgurlArray,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							FileName = @FileName,
							FileUrl = @FileUrl,
							Content = @Content,
							HitsTrue = @HitsTrue,
							Hits = @Hits,
							Ext = @Ext,
							HashExt = @HashExt,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							CreateName = @CreateName,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Price = @Price,
							PriceSelling = @PriceSelling,
							PriceMembershi = @PriceMembershi,
							PriceBuying = @PriceBuying,
							PriceTrade = @PriceTrade,
							PriceImport = @PriceImport,
							PriceSpecial = @PriceSpecial,
							PriceExt = @PriceExt,
							PriceExts = @PriceExts,
							Limit = @Limit,
							Unit = @Unit,
							UnitGroup = @UnitGroup,
							UnitExt = @UnitExt,
							Brand = @Brand,
							Make = @Make,
							Model = @Model,
							Specs = @Specs,
							PriceMin = @PriceMin,
							PriceMax = @PriceMax
						WHERE Id=@Id ";
                count = conn.Execute(sql, entity);
                conn.Close();

            }

            return count;

        }

        /// <summary>
        /// Async form of Update with the same full-row overwrite.
        /// </summary>
        public override async Task<int> UpdateAsync(ProductSpu entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = @"UPDATE [ProductSpu] SET 
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							ClassId = @ClassId,
							ClassIds = @ClassIds,
							ClassMore = @ClassMore,
							ClassExt = @ClassExt,
							Types = @Types,
							Groups = @Groups,
							Orders = @Orders,
							Status = @Status,
							Title = @Title,
							SubTitle = @SubTitle,
							Tag = @Tag,
							CodeExt = @CodeExt,
							Code = @Code,
							Recommend = @Recommend,
							IsShow = @IsShow,
							StartTime = @StartTime,
							EndTime = @EndTime,
							Tags = @Tags,
							Dict = @Dict,
							Attr = @Attr,
							AttrParams = @AttrParams,
							Params = @Params,
							Brief = @Brief,
							ImgurlArray = @ImgurlArray,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							FileName = @FileName,
							FileUrl = @FileUrl,
							Content = @Content,
							HitsTrue = @HitsTrue,
							Hits = @Hits,
							Ext = @Ext,
							HashExt = @HashExt,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							CreateName = @CreateName,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Price = @Price,
							PriceSelling = @PriceSelling,
							PriceMembershi = @PriceMembershi,
							PriceBuying = @PriceBuying,
							PriceTrade = @PriceTrade,
							PriceImport = @PriceImport,
							PriceSpecial = @PriceSpecial,
							PriceExt = @PriceExt,
							PriceExts = @PriceExts,
							Limit = @Limit,
							Unit = @Unit,
							UnitGroup = @UnitGroup,
							UnitExt = @UnitExt,
							Brand = @Brand,
							Make = @Make,
							Model = @Model,
							Specs = @Specs,
							PriceMin = @PriceMin,
							PriceMax = @PriceMax
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();

            }

            return rel;

        }

        /// <summary>
        /// Removes the product with the given string Id and returns rows deleted, 0 when it is
        /// absent.
        /// </summary>
        public int Delete(string Id)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = "DELETE FROM [ProductSpu] WHERE Id = @Id ";
                count = conn.Execute(sql, new { Id });
                conn.Close();

            }
            return count;
        }

        /// <summary>
        /// Deletes all rows matching a caller-built condition and returns how many were removed.
        /// </summary>
        public int DeleteWhere(string query, object parameters = null)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // Here the fragment directly follows WHERE with no "1=1", so it must be a complete
                // condition without a leading AND, e.g. "ClassId=@ClassId"; an empty string leaves
                // a bare WHERE that the server rejects.
                string sql = "DELETE FROM [ProductSpu] WHERE  " + query;
                count = conn.Execute(sql, parameters);
                conn.Close();

            }

            return count;
        }

        /// <summary>
        /// Async form of Delete(string).
        /// </summary>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = "DELETE FROM [ProductSpu] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id });
                conn.Close();

            }

            return rel;
        }

        /// <summary>
        /// Flips the visibility flag of one product in a single statement, so no read is needed
        /// first; returns 1 when the Id exists, else 0.
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                // The CASE maps 1 to 0 and anything else to 1: 1 becomes 0, 0 becomes 1, and a
                // NULL becomes 1 because NULL=1 is not true.
                string sql = "update ProductSpu set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                count = conn.Execute(sql, new { Id });
                conn.Close();

            }

            return count;


        }

        /// <summary>
        /// Sets the sort value of one product; parameters must expose Orders and Id, e.g. new {
        /// Orders = 10, Id = "x" }, and the result is 1 if that Id exists, else 0.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int count = 0;

            using (var conn = CalratecDbConnection)
            {

                conn.Open();
                string sql = "update [ProductSpu] set Orders=@Orders WHERE  Id=@Id";
                count = conn.Execute(sql, parameters);
                conn.Close();

            }

            return count;


        }
        #region
        /// <summary>
        /// Runs arbitrary SQL text and copies the full result set into a DataTable; DataTable.Load
        /// reads the reader to the end, building columns from the result's schema, and the table
        /// remains usable after the connection is disposed.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable dt = new DataTable();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var dr =conn.ExecuteReader( query, parameters);
                dt.Load(dr);
                conn.Close();
            }
            return dt;
        }
        /// <summary>
        /// Inserts a list of DTOs in one transaction and returns an empty string on success or the
        /// exception message on failure.
        /// </summary>
        public string ExcelData(ProductSpuExcelDto dto, string userId, string query, object parameters = null)
        {
            string msg = "";
            List<ProductSpuDto> List = dto.List;
            // ColumnSource is lowercased and split on commas; each piece becomes both a column
            // name and an @parameter, so "Title,Code" becomes insert into [ProductSpu]
            // (title,code) values (@title,@code).
            List<string> ColumnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> ColumnName = dto.ColumnName.Split(',').ToList();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                using (IDbTransaction idbTransaction = conn.BeginTransaction())
                {
                    try
                    {
                        // Passing the list makes Dapper run the insert once per DTO on the same
                        // transaction, so every row either commits together with the rest or not
                        // at all.
                        conn.Execute($"insert into [ProductSpu] ({string.Join(",", ColumnSource)}) values (@{string.Join(",@", ColumnSource)})", List, idbTransaction);
                        idbTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any failure, such as an unknown column name or a constraint violation,
                        // rolls back every row already inserted in this call and reports only
                        // ex.Message to the caller.
                        idbTransaction.Rollback();
                        msg = ex.Message;
                    }
                }

                conn.Close();
            }
            return msg;
        }
        #endregion

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<ProductSpu>> GetAllPagedAsync(Func<ProductSpu, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ProductSpu, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<ProductSpu>> GetAllPagedAsync(Func<ProductSpu, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotImplementedException();
        }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override ProductSpu Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<ProductSpu> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
