/*
 * Reads and writes rows of the SQL Server table Classify through Dapper, mapping each row to a
 * Classify entity by column name. Every method follows the same pattern: it takes the connection
 * from CalratecDbConnection, opens it, runs one statement (or a count plus a page), and lets the
 * using block dispose the connection before returning. Several readers take a caller-written SQL
 * fragment that is pasted straight after "WHERE 1=1", with values bound by name from the
 * parameters object. The Excel import is the one path that wraps its work in a transaction, so a
 * failing row rolls back the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Repositories;
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Dapper repository for Classify rows; the same column list is repeated in every SELECT,
    /// INSERT and UPDATE, so adding a column means editing each statement.
    /// </summary>
    public class ClassifyDao : RepositoryBase<Entities.Model.Classify>
    {
        /// <summary>
        /// 根据查询条件获取对象
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Classify Single(string Id)
        {
            // The placeholder instance is replaced by the query result, so callers get null, not
            // an empty Classify, when no row has this Id.
            var model = new Classify();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						FROM Classify 
						WHERE Id=@Id ";
                // QuerySingleOrDefault returns null for zero rows but throws if more than one row
                // shares the Id.
                model = conn.QuerySingleOrDefault<Classify>(sql, new { Id });
                conn.Close();
            }
            return model;
        }

        public Classify Singles(string query, object parameters = null)
        {
            var model = new Classify();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 caps the result at one row so QuerySingleOrDefault cannot throw on
                // multiple matches; which row comes back is only fixed if the fragment ends with
                // an ORDER BY.
                string sql = $@"SELECT  top 1
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						FROM Classify 
						WHERE 1=1 {query}";
                model = conn.QuerySingleOrDefault<Classify>(sql, parameters);
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// 根据查询条件获取对象异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<Classify> SingleAsync(string Id)
        {
            var model = new Classify();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext 
						FROM Classify 
						WHERE Id=@Id ";
                // Same lookup as Single but awaited; no row still yields null.
                model = await conn.QuerySingleOrDefaultAsync<Classify>(sql, new { Id });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// 获取所有对象
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Classify> GetAll()
        {
            IEnumerable<Classify> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext 
						FROM Classify";
                // Dapper's Query buffers by default, so all rows are read into memory before the
                // connection is closed and the returned sequence stays usable afterwards.
                list = conn.Query<Classify>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 获取所有对象异步
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Classify>> GetAllAsync()
        {
            IEnumerable<Classify> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext 
						FROM Classify ";
                list = await conn.QueryAsync<Classify>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 获取数据条数
        /// </summary>
        /// <returns></returns>
        public override int Count()
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Counts every row with no filter; use QueryPage's count for a filtered total.
                const string sql = @"SELECT COUNT(1) FROM Classify ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 获取数据条数异步
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"SELECT COUNT(1) FROM Classify ";
                rel =await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 根据查询条件获取对象合集
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override IEnumerable<Classify> Query(string query, object parameters = null)
        {
            IEnumerable<Classify> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The fragment is appended after "WHERE 1=1", so it must begin with " AND ..." or
                // be empty, in which case every row is returned, as in GetAll.
                string sql = $@"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						FROM Classify 
						WHERE 1=1 {query}";
                list = conn.Query<Classify>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 根据查询条件分页获取对象合集
        /// </summary>
        /// <param name="query"></param>
        /// <param name="pages"></param>
        /// <param name="order"></param>
        /// <param name="count"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<Classify> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Classify> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // No space follows "1=1" here, so the query fragment must carry its own leading
                // space; " AND Status=@Status" gives "where 1=1 AND Status=@Status".
                string countSql = $@"select count(1) from Classify where 1=1{query}";
                // The total is taken before paging, so count is the number of all matching rows,
                // not the size of the page returned.
                count = conn.ExecuteScalar<int>(countSql, parameters);
                string sql = $@"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						FROM Classify 
						WHERE 1=1 {query}{order}{pages}";
                list = conn.Query<Classify>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 根据查询条件获取对象合集异步
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override async Task<IEnumerable<Classify>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Classify> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = $@"SELECT 
						Id,Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						FROM Classify 
						WHERE 1=1 {query}";
                // The awaited buffered result is complete before the using block disposes the
                // connection.
                list =await conn.QueryAsync<Classify>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// 执行数据库语句
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override int Execute(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The query is a complete statement, not a fragment; nothing is prepended.
                var sql = query;
                // Returns Dapper's affected-row count; if parameters is a sequence, Dapper runs
                // the statement once per element and the counts are summed.
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        ///异步执行数据库语句
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Insert(Classify entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Id is inserted from the entity, so the caller must set it; every property named
                // in the VALUES list is bound from the entity by name.
                const string sql = @"INSERT INTO [Classify] (
Id,							Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						) VALUES(
@Id,							@Title,@SubTitle,@Orders,@Urls,@Groups,@Types,@ParentId,@ParentName,@ParentIds,@IsShow,@Status,@Tag,@Brief,@Imgurl,@CreateName,@CreateId,@CreateTime,@ExtFlag,@ExtMore,@Ext
						)";
                // Returns the affected-row count, 1 for a successful single insert.
                rel = conn.Execute(sql,entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 添加对象异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAsync(Classify entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"INSERT INTO [Classify] (
Id,							Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						) VALUES(
@Id,							@Title,@SubTitle,@Orders,@Urls,@Groups,@Types,@ParentId,@ParentName,@ParentIds,@IsShow,@Status,@Tag,@Brief,@Imgurl,@CreateName,@CreateId,@CreateTime,@ExtFlag,@ExtMore,@Ext
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 添加对象并返回ID
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int InsertAndGetId(Classify entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The trailing SELECT SCOPE_IDENTITY() runs in the same batch, so the scalar
                // returned is the identity value it yields for this insert scope.
                const string sql = @"INSERT INTO [Classify] (
Id,							Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						) VALUES(
@Id,							@Title,@SubTitle,@Orders,@Urls,@Groups,@Types,@ParentId,@ParentName,@ParentIds,@IsShow,@Status,@Tag,@Brief,@Imgurl,@CreateName,@CreateId,@CreateTime,@ExtFlag,@ExtMore,@Ext
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar returns the first column of the first result row, here the
                // SCOPE_IDENTITY value converted to int, instead of an affected-row count.
                rel = conn.ExecuteScalar<int>(sql,entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 添加对象并返回Id
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAndGetIdAsync(Classify entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"INSERT INTO [Classify] (
Id,							Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						) VALUES(
@Id,							@Title,@SubTitle,@Orders,@Urls,@Groups,@Types,@ParentId,@ParentName,@ParentIds,@IsShow,@Status,@Tag,@Brief,@Imgurl,@CreateName,@CreateId,@CreateTime,@ExtFlag,@ExtMore,@Ext
						) Select SCOPE_IDENTITY();";
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override int BatchAdd(IEnumerable<Classify> entities)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same single-row INSERT as Insert; batching comes from passing a sequence to
                // Execute.
                const string sql = @"INSERT INTO [Classify] (
Id,							Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						) VALUES(
@Id,							@Title,@SubTitle,@Orders,@Urls,@Groups,@Types,@ParentId,@ParentName,@ParentIds,@IsShow,@Status,@Tag,@Brief,@Imgurl,@CreateName,@CreateId,@CreateTime,@ExtFlag,@ExtMore,@Ext
						)";
                // Dapper executes the INSERT once per entity and sums the results, so three
                // entities give 3 and an empty sequence gives 0. No transaction is opened here, so
                // rows written before a failing element remain.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 批量添加异步
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override async Task<int> BatchAddAsync(IEnumerable<Classify> entities)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"INSERT INTO [Classify] (
Id,							Title,SubTitle,Orders,Urls,Groups,Types,ParentId,ParentName,ParentIds,IsShow,Status,Tag,Brief,Imgurl,CreateName,CreateId,CreateTime,ExtFlag,ExtMore,Ext
						) VALUES(
@Id,							@Title,@SubTitle,@Orders,@Urls,@Groups,@Types,@ParentId,@ParentName,@ParentIds,@IsShow,@Status,@Tag,@Brief,@Imgurl,@CreateName,@CreateId,@CreateTime,@ExtFlag,@ExtMore,@Ext
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Update(Classify entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Every column except Id is overwritten from the entity, including the Create*
                // columns, so the entity must carry all current values; unset properties are
                // written as their defaults or NULL.
                const string sql = @"UPDATE [Classify] SET 
							Title = @Title,
							SubTitle = @SubTitle,
							Orders = @Orders,
							Urls = @Urls,
							Groups = @Groups,
							Types = @Types,
							ParentId = @ParentId,
							ParentName = @ParentName,
							ParentIds = @ParentIds,
							IsShow = @IsShow,
							Status = @Status,
							Tag = @Tag,
							Brief = @Brief,
							Imgurl = @Imgurl,
							CreateName = @CreateName,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext
						WHERE Id=@Id ";
                // Returns 0 when no row has the entity's Id, since the WHERE clause matches
                // nothing.
                rel = conn.Execute(sql,entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改对象异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> UpdateAsync(Classify entity)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same full-column overwrite as Update; load the existing row first if only some
                // fields should change.
                const string sql = @"UPDATE [Classify] SET 
							Title = @Title,
							SubTitle = @SubTitle,
							Orders = @Orders,
							Urls = @Urls,
							Groups = @Groups,
							Types = @Types,
							ParentId = @ParentId,
							ParentName = @ParentName,
							ParentIds = @ParentIds,
							IsShow = @IsShow,
							Status = @Status,
							Tag = @Tag,
							Brief = @Brief,
							Imgurl = @Imgurl,
							CreateName = @CreateName,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext
						WHERE Id=@Id ";
                rel =await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(string Id)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"DELETE FROM [Classify] WHERE Id = @Id ";
                // Returns the number of rows removed, 0 if the Id does not exist.
                rel = conn.Execute(sql,new{Id});
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Unlike Query, there is no "1=1" prefix, so the fragment is the whole condition
                // and must not start with AND: "Status=@Status" gives "WHERE  Status=@Status". An
                // empty fragment leaves "WHERE " with nothing after it, which SQL Server rejects.
                string sql = $@"DELETE FROM [Classify] WHERE  {query}";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 删除对象异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<int> DeleteAsync(string Id)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                const string sql = @"DELETE FROM [Classify] WHERE Id = @Id ";
                // Awaited form of Delete(string); same 0 when nothing matches.
                rel =await conn.ExecuteAsync(sql, new {Id});
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 点击事件isshow修改
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Flips the flag in one statement: 1 becomes 0, and 0 or NULL becomes 1, so
                // repeated calls alternate without reading the row first.
                const string sql = @"update Classify set isshow=CASE WHEN isshow=1 THEN 0 ELSE 1 END where Id=@Id";
                rel = conn.Execute(sql,new{Id});
                conn.Close();
            }
            return rel;
        }


        /// <summary>
        /// 修改排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int UpdateOrders(object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The parameters object must expose Orders and Id, e.g. new { Orders = 5, Id = id
                // }; a sequence of such objects makes Dapper run the update once per element and
                // return the summed count.
                const string sql = @"update [Classify] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Runs a complete caller-supplied SELECT and returns its rows as a DataTable whose columns
        /// follow the result set, not the Classify entity.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            var dt = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                IDataReader dr = conn.ExecuteReader(query, parameters);
                // DataTable.Load consumes the whole reader, so all rows are in memory before the
                // connection is closed.
                dt.Load(dr);
                conn.Close();
            }
            return dt;
        }

        /// <summary>
        /// Inserts the rows in dto.List in one transaction and returns an empty string on success
        /// or the exception message on failure. ColumnSource and ColumnName are split before any
        /// database work, so both must be non-null.
        /// </summary>
        public string ExcelData(ClassifyExcelDto dto, string userId, string query, object parameters = null)
        {
            var s = "";
            var list = dto.List;
            // ColumnSource is lowercased and split on commas, so "Title,Orders" becomes the list
            // title, orders, used for both column names and parameter names.
            var columnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            var columnName = dto.ColumnName.Split(',').ToList();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                using (IDbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // For that example the statement is "insert into [Classify] (title,orders)
                        // values (@title,@orders)"; with a sequence as parameters Dapper runs it
                        // once per list item inside the transaction.
                        conn.Execute($"insert into [Classify] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, tran);
                        // Commit happens only after every item is inserted, so a failure on any
                        // item leaves none of them committed.
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The rollback undoes all rows inserted so far, and the message is
                        // returned instead of rethrown, so callers must check for a non-empty
                        // result to detect failure.
                        tran.Rollback();
                        s = ex.Message;
                    }
                }
                conn.Close();
            }
            return s;
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Classify>> GetAllPagedAsync(Func<Classify, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Classify, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Classify>> GetAllPagedAsync(Func<Classify, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Classify Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Classify> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
