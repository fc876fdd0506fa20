/*
 * Reads and writes rows of the SQL Server Article table through Dapper, which maps result columns
 * onto Article properties by name and binds Article properties to @-parameters of the same names.
 * Each method gets a connection from the inherited CalratecDbConnection inside a using block,
 * opens it, runs its statement and closes it, so no connection or transaction outlives a call.
 * Most read methods take a SQL fragment written by the caller and append it after "WHERE 1=1",
 * with values passed separately in a parameters object. ExcelData is the one method that wraps its
 * inserts in a transaction; BatchAdd and BatchAddAsync insert row by row without one.
 */
using System;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using Dapper;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// 数据访问类:Article
    /// 文章内容表
	/// </summary>
	public class ArticleDao : RepositoryBase<Article>
	{
        /// <summary>
        /// 单个获取
        /// </summary>
        /// <returns></returns>
        public Article Single(string Id)
        {
            var model = new Article();
            // The using block disposes the connection even when the query throws, so the explicit
            // Close below only runs on the normal path.
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The columns are listed by name rather than with *, so Dapper fills exactly these
                // properties. A new Article property must be added here and to every other SELECT,
                // INSERT and UPDATE list in this class before this class will read or save it.
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM Article 
						WHERE Id=@Id ";
                // QuerySingleOrDefault returns null when no row has this Id and throws if more
                // than one does, so callers must check for null.
                model = conn.QuerySingleOrDefault<Article>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 根据条件获取一个对象
        /// </summary>
        /// <param name="query">条件(带and)</param>
        /// <param name="parameters">条件参数</param>
        /// <returns></returns>
        public Article Singles(string query, object parameters = null)
        {
            var model = new Article();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // "top 1" keeps the result to at most one row, so QuerySingleOrDefault never sees
                // two rows and never throws for that reason. With no ORDER BY, which matching row
                // comes back is left to the database. The query text is appended verbatim after
                // "WHERE 1=1", so it must start with a space and "and", e.g. " and Code=@Code"
                // with parameters new { Code = "x" }. An empty query matches every row.
                var sql = @"SELECT  top 1
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM Article 
						WHERE 1=1 " + query;
                // Returns null when no row matches the fragment.
                model = conn.QuerySingleOrDefault<Article>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 单个获取异步
        /// </summary>
        /// <returns></returns>
        public async Task<Article> SingleAsync(string Id)
        {
            var model = new Article();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude 
						FROM Article 
						WHERE Id=@Id ";
                // Same lookup as Single, awaited; the result is null when no row has this Id.
                model = await conn.QuerySingleOrDefaultAsync<Article>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Article> GetAll()
        {
            IEnumerable<Article> rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude 
						FROM Article";
                // Dapper buffers rows by default, so the whole table is read into memory before
                // the connection closes, and the returned sequence stays usable afterwards.
                rel = conn.Query<Article>(sql);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 获取全部异步
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Article>> GetAllAsync()
        {
            IEnumerable<Article> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude 
						FROM Article ";
                // The read is awaited here rather than blocking as in GetAll, but the rows are
                // likewise fully loaded before the connection is disposed.
                list = await conn.QueryAsync<Article>(sql);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 分页获取
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="itemsPerPage"></param>
        /// <param name="sortingProperty"></param>
        /// <param name="ascending"></param>
        /// <returns></returns>
        public override Task<IEnumerable<Article>> GetAllPagedAsync(Func<Article, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 分页2
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        public override Task<IEnumerable<Article>> GetAllPagedAsync(Func<Article, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Article, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 统计条数
        /// </summary>
        /// <returns></returns>
        public override int Count()
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // There is no filter, so this is the size of the whole table. COUNT(1) counts rows
                // whatever their column values.
                var sql = @"SELECT COUNT(1) FROM Article ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 统计条数异步
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM Article ";
                // Same unfiltered count as Count, awaited.
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Article> Query(string query, object parameters = null)
        {
            IEnumerable<Article> rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Only this SELECT gives the table the alias "a", so a fragment passed to Query
                // may qualify columns as "a.Status". Singles, QueryPage and QueryAsync have no
                // alias and would reject such a fragment.
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM Article  a
						WHERE 1=1 " + query;
                // parameters may be null when the fragment has no @-placeholders; otherwise each
                // placeholder in query must match a property of parameters.
                rel = conn.Query<Article>(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 条件查询分页
        /// </summary>
        /// <param name="query">条件</param>
        /// <param name="pages">页码显示</param>
        /// <param name="order">排序</param>
        /// <param name="count">总条数</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public IEnumerable<Article> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Article> rel;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The count reuses the same filter but leaves out order and pages, so count is the
                // number of matching rows across all pages. There is no space after "1=1", so
                // query must begin with one, e.g. " and ClassId=@ClassId".
                var sqlCount = @"select count(1) from Article where 1=1" + query;
                // The same parameters object serves both statements, so it must carry every
                // placeholder used in query.
                count = conn.ExecuteScalar<int>(sqlCount, parameters);
                // With query " and ClassId=@ClassId" and order " order by Orders desc", the text
                // becomes "WHERE 1=1  and ClassId=@ClassId order by Orders desc", followed by
                // pages. If pages holds an OFFSET/FETCH clause, order must not be empty, because
                // SQL Server accepts OFFSET only after ORDER BY.
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM Article 
						WHERE 1=1 " + query + order + pages;
                rel = conn.Query<Article>(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 条件查询异步
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Article>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Article> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Same fragment rules as Query, but without the "a" alias.
                var sql = @"SELECT 
						Id,MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						FROM Article 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Article>(sql, parameters);
            }
            return list;
        }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 执行Sql
        /// </summary>
        /// <param name="query">Sql语句</param>
        /// <returns></returns>
        public override int Execute(string query, object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query runs as given, with no table or WHERE added, so it can be any statement.
                // The result is the affected-row count from ADO.NET, which is -1 for a plain
                // SELECT. If parameters is a sequence, Dapper runs the statement once per element
                // and sums the counts.
                var sql = query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 执行Sql异步
        /// </summary>
        /// <param name="query">Sql语句</param>
        /// <returns></returns>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Same as Execute, awaited.
                var sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 新增一个对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Insert(Article entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Id is inserted explicitly along with every other column, so the caller supplies
                // it. Each @name is read from the Article property of that name, and a null
                // property writes NULL. A successful insert returns 1.
                var sql = @"INSERT INTO [Article] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 新增一个对象异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAsync(Article entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Article] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";
                // Same INSERT as Insert, awaited; returns 1 when the row is written.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 新增一个对象返回数据Id
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int InsertAndGetId(Article entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // "Select SCOPE_IDENTITY()" runs in the same batch as the INSERT, so it returns
                // the identity value that this insert generated, not one from another session or a
                // trigger. ExecuteScalar<int> converts that numeric value to int.
                var sql = @"INSERT INTO [Article] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						) Select SCOPE_IDENTITY();";
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 新增一个对象返回数据Id异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAndGetIdAsync(Article entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Article] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						) Select SCOPE_IDENTITY();";
                // Same batch as InsertAndGetId, so the identity comes from this INSERT's scope.
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns></returns>
        public override int BatchAdd(IEnumerable<Article> entities)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Article] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";
                // Because entities is a sequence, Dapper runs the INSERT once per element and
                // returns the summed row count: three articles give 3, and an empty sequence runs
                // nothing and gives 0. No transaction wraps the loop, so if the fourth insert
                // fails, the first three rows stay and the exception propagates.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 批量新增异步
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns></returns>
        public override async Task<int> BatchAddAsync(IEnumerable<Article> entities)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"INSERT INTO [Article] (
Id,							MediaUrl,MediaImage,ClassId,ClassIds,Types,Groups,Status,Orders,Title,SubTitle,Urls,Tag,Code,Recommend,IsShow,PostTime,StartTime,EndTime,PostName,Dict,Params,Price,Source,Brief,Imgurl,Imgurls,ImgurlArray,FileName,Tel,FileUrl,Content,Hits,HitsTrue,ExtFlag,ExtMore,CreateName,Ext,CreateId,CreateTime,Addressx,Address,Province,City,Area,Street,Longitude,Latitude
						) VALUES(
@Id,							@MediaUrl,@MediaImage,@ClassId,@ClassIds,@Types,@Groups,@Status,@Orders,@Title,@SubTitle,@Urls,@Tag,@Code,@Recommend,@IsShow,@PostTime,@StartTime,@EndTime,@PostName,@Dict,@Params,@Price,@Source,@Brief,@Imgurl,@Imgurls,@ImgurlArray,@FileName,@Tel,@FileUrl,@Content,@Hits,@HitsTrue,@ExtFlag,@ExtMore,@CreateName,@Ext,@CreateId,@CreateTime,@Addressx,@Address,@Province,@City,@Area,@Street,@Longitude,@Latitude
						)";
                // Same per-element insert as BatchAdd, awaited; rows inserted before a failure
                // stay.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Update(Article entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Every column except Id is overwritten from entity, so properties left null on
                // entity are written as NULL. Id only selects the row to change.
                var sql = @"UPDATE [Article] SET 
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
                // Returns 1 when a row with entity.Id is updated and 0 when no such row exists.
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 更新数据异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> UpdateAsync(Article entity)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"UPDATE [Article] SET 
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
                // Same full-row overwrite as Update, awaited; the result is 0 when Id matches
                // nothing.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 删除一个对象
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(string Id)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"DELETE FROM [Article] WHERE Id = @Id ";
                // Returns the number of rows deleted, 0 when Id is absent.
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // There is no "1=1" here, unlike the query methods, so query must be a complete
                // condition without a leading "and", e.g. "Status=@Status". An empty query leaves
                // "WHERE" with nothing after it, and the statement fails.
                var sql = @"DELETE FROM [Article] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 删除一个对象异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"DELETE FROM [Article] WHERE Id = @Id ";
                // Same delete by Id as Delete, awaited.
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        public override Article Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Article> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 修改是否显示
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Toggles the flag: a row with isshow 1 becomes 0, and a row with 0 or NULL
                // becomes 1. Called twice on a NULL row, it goes NULL to 1 to 0.
                var sql = @"update Article set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        public int UpdateOrders(object parameters=null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must expose Orders and Id, e.g. new { Id = "x", Orders = 5 }. A
                // sequence of such objects makes Dapper run the update once per element and sum
                // the counts.
                var sql = @"update [Article] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable rel = new DataTable();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query is a complete statement from the caller. DataTable.Load reads every row
                // from the reader and builds the columns from its schema, so the table's shape
                // follows whatever SELECT is passed.
                var mycursor = conn.ExecuteReader(query, parameters);
                rel.Load(mycursor);
                conn.Close();
            }
            return rel;
        }

        public string ExcelData(ArticleExcelDto dto, string userId, string query,  object parameters=null)
        {
            // Stays empty on success, so callers detect failure by a non-empty result.
            string rel = "";

            var list = dto.List;
            // ColumnSource is lowercased and split on commas, and each name becomes both a column
            // and a parameter name: "Title,Tel" yields "insert into [Article] (title,tel) values
            // (@title,@tel)". A null ColumnSource throws here, outside the try, so that exception
            // propagates instead of being returned.
            var ColumnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            
            var ColumnName = dto.ColumnName.Split(',').ToList();

            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Dapper runs the INSERT once per element of list inside trans. Passing
                        // trans is required because SqlClient rejects a command on a connection
                        // that has an open local transaction unless the command is enlisted in it.
                        conn.Execute($"insert into [Article] ({string.Join(",", ColumnSource)}) values (@{string.Join(",@", ColumnSource)})", list, trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // A failing row rolls back every row of the batch. The message is returned
                        // rather than rethrown, so an empty result means all rows were inserted.
                        trans.Rollback();
                        rel = ex.Message;
                    }
                }
                conn.Close();
            }
            return rel;
        }
	}
}
