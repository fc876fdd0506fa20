/*
 * Reads and writes rows of the ArticleItem table in a SQL Server database through Dapper, mapping
 * each row to an ArticleItem by matching column names to property names. Every method takes a
 * connection from CalratecDbConnection, opens it, runs one statement or batch and disposes it at
 * the end of its using block, so no connection or transaction is kept between calls. Read methods
 * share one fixed column list, and write methods bind the entity's properties to @-parameters of
 * the same names. Filtered reads and deletes append caller-supplied SQL text to a fixed prefix, so
 * the caller's fragment must fit after that prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using Dapper;
using System.Data.Common;
namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Data access for ArticleItem built on RepositoryBase. Each method is independent and can be
    /// called in any order; only QueryPage issues two statements over one connection.
    /// </summary>
    public class ArticleItemDao : RepositoryBase<ArticleItem>
    {
        /// <summary>
        /// 同步-通过ID获取一个实例
        /// </summary>
        public ArticleItem Single(string Id)
        {
            // This instance is only a placeholder: the query result replaces it, so the caller
            // never receives it.
            var model = new ArticleItem();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM ArticleItem 
						WHERE Id=@Id ";

                // Dapper's QuerySingleOrDefault returns null when no row has this Id and throws
                // when more than one row does, so callers must check for null.
                model = conn.QuerySingleOrDefault<ArticleItem>(sql, new { Id = Id });
                // Disposal at the end of the using block would also close the connection; closing
                // here just ends it before the return.
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 同步-通过sql获取一个实例
        /// </summary>
        /// <returns>ArticleItem</returns>
        public ArticleItem Singles(string query, object parameters = null)
        {
            // As in Single, this instance is replaced by the query result, and the method returns
            // null when nothing matches.
            var model = new ArticleItem();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The fragment in query follows "WHERE 1=1 " directly, so it should start with a
                // connective, e.g. "and ClassId=@ClassId order by Orders". TOP 1 limits the result
                // to one row, so several matches do not make QuerySingleOrDefault throw; without
                // an ORDER BY in the fragment, which match is returned is not defined.
                string sql = @"SELECT  top 1
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM ArticleItem 
						WHERE 1=1 " + query;

                // Names in parameters must match the @-placeholders used in query; with no
                // placeholders, parameters can stay null.
                model = conn.QuerySingleOrDefault<ArticleItem>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 异步-通过ID获取一个实例
        /// </summary>
        public async Task<ArticleItem> SingleAsync(string Id)
        {
            var model = new ArticleItem();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude 
						FROM ArticleItem 
						WHERE Id=@Id ";

                // Awaits the same single-row lookup as Single: null when the Id is absent, an
                // exception when it appears more than once.
                model = await conn.QuerySingleOrDefaultAsync<ArticleItem>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 获取全部数据
        /// </summary>
        public override IEnumerable<ArticleItem> GetAll()
        {
            IEnumerable<ArticleItem> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude 
						FROM ArticleItem";
                // Dapper's Query buffers by default, so every row of the table is read into memory
                // before the connection is closed below, and the returned sequence stays usable
                // after that.
                list = conn.Query<ArticleItem>(sql, null);
                conn.Close();
            }
            return list;
        }

        public async override Task<IEnumerable<ArticleItem>> GetAllAsync()
        {
            IEnumerable<ArticleItem> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude 
						FROM ArticleItem ";
                // QueryAsync also buffers by default, so the whole table is loaded before the
                // connection is released.
                list = await conn.QueryAsync<ArticleItem>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 同步-总数
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM ArticleItem ";
                // COUNT(1) counts every row without a filter; an empty table returns 0.
                rel = conn.ExecuteScalar<int>(sql, null);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 异步-总数
        /// </summary>
        public async override Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM ArticleItem ";
                // Same unfiltered count as Count, awaited.
                rel = await conn.ExecuteScalarAsync<int>(sql, null);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// 同步-通过sql获取数据
        /// </summary>
        public override IEnumerable<ArticleItem> Query(string query, object parameters = null)
        {
            IEnumerable<ArticleItem> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The caller's fragment is appended after "WHERE 1=1 ". An empty or null query
                // therefore returns every row, and a non-empty one must begin with "and" or "or".
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM ArticleItem 
						WHERE 1=1 " + query;

                // Example: query " and Status=@Status" with parameters new { Status = 1 } returns
                // all rows whose Status is 1, buffered before the connection closes.
                list = conn.Query<ArticleItem>(sql, parameters);

                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 同步-通过sql分页获取数据
        /// </summary>
        public IEnumerable<ArticleItem> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<ArticleItem> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // No space separates "1=1" from query here, so the fragment must start with
                // whitespace, e.g. " and Status=1"; otherwise the words run together and the
                // statement fails. The count ignores order and pages, so it is the total of all
                // matches, not the size of one page.
                string sqlCount = @"select count(1) from ArticleItem where 1=1" + query;
                // count is set before the page is read, and it comes from a separate statement, so
                // rows written in between can make it differ from the page contents.
                count = conn.ExecuteScalar<int>(sqlCount, parameters);


                // The text is concatenated as filter, then order, then pages, with no separators
                // added. order must hold the sorting clause and pages the text that limits the
                // rows, each with its own leading space, and the same parameters object serves
                // both statements.
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM ArticleItem 
						WHERE 1=1 " + query + order + pages;

                list = conn.Query<ArticleItem>(sql, parameters);

                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 异步-通过sql获取数据
        /// </summary>
        public async override Task<IEnumerable<ArticleItem>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<ArticleItem> list;
            using (IDbConnection conn = CalratecDbConnection)
            {

                conn.Open();
                // Builds the same statement as Query: everything after "WHERE 1=1 " comes from the
                // caller's fragment.
                string sql = @"SELECT 
						Id,ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM ArticleItem 
						WHERE 1=1 " + query;

                // No explicit Close follows here; the using block's disposal releases the
                // connection once the buffered result has been awaited.
                list = await conn.QueryAsync<ArticleItem>(sql, parameters);

            }
            return list;
        }

        /// <summary>
        /// 同步-通过sql执行
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The caller's text is run unchanged as the whole statement, with no table or
                // WHERE prefix.
                string sql = query;

                // Returns the number of rows affected. If parameters is a sequence of objects,
                // Dapper runs the statement once per element and adds up the counts.
                rel = conn.Execute(sql, parameters);

                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步-通过sql执行
        /// </summary>	
        public async override Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;

                // Async form of Execute with the same row-count result and per-element behavior
                // for sequences.
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-新增
        /// </summary>
        /// <returns>int</returns>	
        public override int Insert(ArticleItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Id is listed among the inserted columns, so the caller must set it on the
                // entity. Each @-name is read from the entity property of the same name.
                string sql = @"INSERT INTO [ArticleItem] (
Id,							ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@ArticleId,@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";
                // A single-row insert, so 1 is returned on success; a database error is thrown,
                // not returned as 0.
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步-新增
        /// </summary>
        /// <returns>int</returns>	
        public async override Task<int> InsertAsync(ArticleItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same statement as Insert, with each value taken from the entity.
                string sql = @"INSERT INTO [ArticleItem] (
Id,							ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@ArticleId,@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-新增并获取新增ID
        /// </summary>
        /// <returns>int</returns>	
        public override int InsertAndGetId(ArticleItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                // The INSERT and SELECT SCOPE_IDENTITY() run in one batch. SCOPE_IDENTITY returns
                // the last identity value generated in the same scope, which is this insert and
                // not an insert made by a trigger.
                string sql = @"INSERT INTO [ArticleItem] (
Id,							ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@ArticleId,@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						) Select SCOPE_IDENTITY();";

                // ExecuteScalar reads the first column of the first row, here the SCOPE_IDENTITY
                // value, and converts it to int.
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步-新增并获取新增ID
        /// </summary>
        /// <returns>int</returns>
        public async override Task<int> InsertAndGetIdAsync(ArticleItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same insert-then-select batch as InsertAndGetId, awaited.
                string sql = @"INSERT INTO [ArticleItem] (
Id,							ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@ArticleId,@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						) Select SCOPE_IDENTITY();";

                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-批量新增
        /// </summary>
        /// <returns>int</returns>	
        public override int BatchAdd(IEnumerable<ArticleItem> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [ArticleItem] (
Id,							ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@ArticleId,@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";

                // With a sequence, Dapper runs the INSERT once per element and returns the sum of
                // affected rows, so 3 items give 3 and an empty sequence gives 0. No transaction
                // is passed, so rows inserted before a failing element stay in the table.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步-批量新增
        /// </summary>
        /// <returns>int</returns>
        public async override Task<int> BatchAddAsync(IEnumerable<ArticleItem> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [ArticleItem] (
Id,							ArticleId,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@ArticleId,@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";

                // Async form of BatchAdd, with the per-element execution and summed count.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-修改
        /// </summary>
        /// <returns>int</returns>
        public override int Update(ArticleItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Every column except Id is overwritten with the entity's values, so a property
                // left unset on the entity writes its default or null. Id only selects the row.
                string sql = @"UPDATE [ArticleItem] SET 
							ArticleId = @ArticleId,
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							ClassId = @ClassId,
							ClassIds = @ClassIds,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Orders = @Orders,
							Title = @Title,
							SubTitle = @SubTitle,
							Urls = @Urls,
							Tag = @Tag,
							Code = @Code,
							Recommend = @Recommend,
							IsShow = @IsShow,
							PostTime = @PostTime,
							StartTime = @StartTime,
							EndTime = @EndTime,
							PostName = @PostName,
							Dict = @Dict,
							Params = @Params,
							Price = @Price,
							Source = @Source,
							Brief = @Brief,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							ImgurlArray = @ImgurlArray,
							FileName = @FileName,
							Tel = @Tel,
							FileUrl = @FileUrl,
							Content = @Content,
							Hits = @Hits,
							HitsTrue = @HitsTrue,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							CreateName = @CreateName,
							Ext = @Ext,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Addressx = @Addressx,
							Address = @Address,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							Longitude = @Longitude,
							Latitude = @Latitude
						WHERE Id=@Id ";

                // Returns 1 when the Id matches a row and 0 when none does, so 0 means nothing was
                // updated and is not an error.
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-批量修改
        /// </summary>
        /// <returns>int</returns>
        public int Updates(List<ArticleItem> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same UPDATE text as Update, applied to each element of the list in turn.
                string sql = @"UPDATE [ArticleItem] SET 
							ArticleId = @ArticleId,
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							ClassId = @ClassId,
							ClassIds = @ClassIds,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Orders = @Orders,
							Title = @Title,
							SubTitle = @SubTitle,
							Urls = @Urls,
							Tag = @Tag,
							Code = @Code,
							Recommend = @Recommend,
							IsShow = @IsShow,
							PostTime = @PostTime,
							StartTime = @StartTime,
							EndTime = @EndTime,
							PostName = @PostName,
							Dict = @Dict,
							Params = @Params,
							Price = @Price,
							Source = @Source,
							Brief = @Brief,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							ImgurlArray = @ImgurlArray,
							FileName = @FileName,
							Tel = @Tel,
							FileUrl = @FileUrl,
							Content = @Content,
							Hits = @Hits,
							HitsTrue = @HitsTrue,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							CreateName = @CreateName,
							Ext = @Ext,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Addressx = @Addressx,
							Address = @Address,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							Longitude = @Longitude,
							Latitude = @Latitude
						WHERE Id=@Id ";

                // Dapper runs the UPDATE once per list element and sums the counts. Example: three
                // items with one unknown Id return 2. No transaction is used, so earlier updates
                // remain if a later one fails.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步-修改
        /// </summary>
        /// <returns>int</returns>
        public async override Task<int> UpdateAsync(ArticleItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same full-column overwrite as Update, keyed by Id.
                string sql = @"UPDATE [ArticleItem] SET 
							ArticleId = @ArticleId,
							MediaUrl = @MediaUrl,
							MediaImage = @MediaImage,
							ClassId = @ClassId,
							ClassIds = @ClassIds,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Orders = @Orders,
							Title = @Title,
							SubTitle = @SubTitle,
							Urls = @Urls,
							Tag = @Tag,
							Code = @Code,
							Recommend = @Recommend,
							IsShow = @IsShow,
							PostTime = @PostTime,
							StartTime = @StartTime,
							EndTime = @EndTime,
							PostName = @PostName,
							Dict = @Dict,
							Params = @Params,
							Price = @Price,
							Source = @Source,
							Brief = @Brief,
							Imgurl = @Imgurl,
							Imgurls = @Imgurls,
							ImgurlArray = @ImgurlArray,
							FileName = @FileName,
							Tel = @Tel,
							FileUrl = @FileUrl,
							Content = @Content,
							Hits = @Hits,
							HitsTrue = @HitsTrue,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							CreateName = @CreateName,
							Ext = @Ext,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Addressx = @Addressx,
							Address = @Address,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							Longitude = @Longitude,
							Latitude = @Latitude
						WHERE Id=@Id ";

                // 0 means no row had the entity's Id.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-通过ID删除
        /// </summary>
        /// <returns>int</returns>
        public int Delete(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Deletes the row whose Id matches; the result is 0 when the Id is absent.
                string sql = @"DELETE FROM [ArticleItem] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-通过条件删除
        /// </summary>
        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Unlike the query methods, no "1=1" comes first: query follows "WHERE " directly,
                // so it must be a complete condition such as "Status=@Status", not one starting
                // with "and". An empty query leaves a bare WHERE, which the database rejects.
                string sql = @"DELETE FROM [ArticleItem] WHERE  " + query;
                // Returns how many rows the condition removed, which can be any number, including
                // every row the condition matches.
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步-通过ID删除
        /// </summary>
        /// <returns>int</returns>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Async form of Delete(string), returning 0 when nothing matched.
                string sql = @"DELETE FROM [ArticleItem] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 同步-修改发布
        /// </summary>
        /// <returns>int</returns>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Flips the flag in one statement. A row with IsShow 1 becomes 0, and a row with
                // 0, or any other value including NULL, becomes 1, so two calls in a row restore 1
                // only if the value started as 1.
                string sql = @"update ArticleItem set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                // Returns 1 when the row was found and toggled, 0 when the Id is absent.
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 同步-修改序号
        /// </summary>
        /// <returns>int</returns>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must expose both Orders and Id, e.g. new { Orders = 5, Id = "x" }. A
                // sequence of such objects updates each row in turn and returns the summed count.
                string sql = @"update [ArticleItem] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 同步-通过sql获取数据
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            // The table is created empty, so a query returning no rows still yields a DataTable;
            // Load gives it the result's columns.
            System.Data.DataTable rel = new System.Data.DataTable();

            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                // query is the complete SQL text, not a fragment. Its result columns, with their
                // names and types, become the DataTable's columns.
                var reader = conn.ExecuteReader(query, parameters);

                // Load reads the reader to the end, copying every row into memory before the
                // connection is closed.
                rel.Load(reader);

                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Inserts every row of dto.List into ArticleItem in one transaction, using only the
        /// columns named in dto.ColumnSource. It returns an empty string on success or the
        /// exception message after rolling back.
        /// </summary>
        public string ExcelData(ArticleItemExcelDto dto, string userId,string query,object parameters=null)
        {
            string Msg = "";
            List<ArticleItemDto> list = dto.List;
            // Lowercases the comma-separated column names before splitting. Example: "Title,Price"
            // becomes ["title","price"], and these names serve both as SQL columns and as Dapper
            // parameter names.
            List<string> columnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> columnName = dto.ColumnName.Split(',').ToList();

            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                // One transaction covers all rows, so either every element of the list is inserted
                // or, after an error, none is.
                using (IDbTransaction trans = con.BeginTransaction())
                {
                    // The statement is built from the column list. For ["title","price"] it
                    // becomes "insert into [ArticleItem] (title,price) values (@title,@price)",
                    // and Dapper runs it once per ArticleItemDto in the list within the
                    // transaction.
                    try
                    {
                        //成功提交
                        con.Execute($"insert into [ArticleItem] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, trans);
                        // The commit runs only after the last element's insert, so a failure on
                        // any row skips it and goes to the rollback.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        //回滚
                        trans.Rollback();
                        // The failure is reported through the return value, not thrown, so callers
                        // must check for a non-empty message.
                        Msg = ex.Message;
                    }
                }
                con.Close();
            }

            // An empty string signals that all rows were committed.
            return Msg;
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<ArticleItem>> GetAllPagedAsync(Func<ArticleItem, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ArticleItem, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<ArticleItem>> GetAllPagedAsync(Func<ArticleItem, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override ArticleItem Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<ArticleItem> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
