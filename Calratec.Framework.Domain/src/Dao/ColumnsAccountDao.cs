/*
 * Gives the ColumnsAccount table create, read, update and delete access through Dapper, with sync
 * and async forms of most operations. Each method opens and closes its own connection, builds one
 * SQL statement and passes either an entity or an anonymous object as parameters, so Dapper binds
 * @Name placeholders to properties with the same name. Filtered reads take a SQL fragment that is
 * appended after "WHERE 1=1". Rows are mapped back to ColumnsAccount by matching column names to
 * properties. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Calratec.Framework.Domain.Entities.Model;
using Dapper;
using Calratec.Framework.Domain.Repositories;
using System.Threading.Tasks;

namespace Calratec.Framework.Domain.Dao {
    /// <summary>
    /// 表-【ColumnsAccount】 数据访问
    /// </summary>
    public class ColumnsAccountDao : RepositoryBase<ColumnsAccount> {

        /// <summary>
        /// 物理表-【ColumnsAccount】 单个查询根据Id
        /// </summary>
        /// <param name="Id">主键</param>
        public override ColumnsAccount Single(int Id) {
            // QuerySingleOrDefault returns null when no row has this Id, so the empty instance
            // created here is replaced and callers get null for a missing Id. It throws if more
            // than one row matches; filtering on the key Id keeps that to at most one.
            var result = new ColumnsAccount();
            // Each call opens its own connection from CalratecDbConnection, and the using block
            // disposes it even when the query throws. No connection or transaction is shared
            // between calls, so a Count followed by a Query may see different data.
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();

                var sql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						FROM ColumnsAccount 
						WHERE Id=@Id ";

                result = conn.QuerySingleOrDefault<ColumnsAccount>(sql, new { Id = Id });

                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 单个查询
        /// 以查询语句的方式
        /// </summary>
        /// <param name="query">
        /// 查询语句
        /// 默认为"WHERE 1=1 " + query
        /// </param>
        /// <param name="parameters">
        /// 查询语句参数
        /// 若无条件查询传递null 即可
        /// </param>
        public ColumnsAccount Singles(string query, object parameters = null) {
            var result = new ColumnsAccount();
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();

                // The query fragment is appended straight after "1=1", so it should start with a
                // space and a connector, e.g. " AND ConfigId=@ConfigId", which gives "WHERE 1=1
                // AND ConfigId=@ConfigId". TOP 1 means QuerySingleOrDefault never sees more than
                // one row and so does not throw on several matches. Which row comes back depends
                // on any ORDER BY inside the fragment. An empty fragment selects from the whole
                // table.
                var sql = @"SELECT  top 1
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						FROM ColumnsAccount 
						WHERE 1=1 " + query;
                // When parameters is null, no values are bound, so the fragment must not contain
                // @placeholders.
                result = conn.QuerySingleOrDefault<ColumnsAccount>(sql, parameters);
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 单个查询异步方式
        /// </summary>
        /// <param name="Id">主键</param>
        public override async Task<ColumnsAccount> SingleAsync(int Id) {
            var model = new ColumnsAccount();
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId 
						FROM ColumnsAccount 
						WHERE Id=@Id ";

                // Same null-on-missing result as Single. Only the query is awaited; conn.Open is
                // still a blocking call.
                model = await conn.QuerySingleOrDefaultAsync<ColumnsAccount>(sql, new { Id = Id });

                conn.Close();
            }

            return model;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 查询所有
        /// </summary>
        public override IEnumerable<ColumnsAccount> GetAll() {
            var result = new List<ColumnsAccount>();
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId 
						FROM ColumnsAccount";
                // Dapper buffers by default and ToList materializes the rows, so the list is
                // complete before the connection is disposed. An empty table gives an empty list,
                // not null.
                result = conn.Query<ColumnsAccount>(sql).ToList();
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 查询所有 异步方式
        /// </summary>
        public override async Task<IEnumerable<ColumnsAccount>> GetAllAsync() {
            IEnumerable<ColumnsAccount> list;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId 
						FROM ColumnsAccount ";

                // QueryAsync is buffered by default, so the returned sequence already holds every
                // row and stays usable after the using block closes the connection.
                list = await conn.QueryAsync<ColumnsAccount>(sql);

                conn.Close();
            }

            return list;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 返回记录数
        /// </summary>
        public override int Count() {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM ColumnsAccount ";
                // COUNT(1) returns one scalar, and ExecuteScalar<int> converts it. An empty table
                // gives 0.
                result = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 返回记录数 异步方式
        /// </summary>
        public override async Task<int> CountAsync() {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT COUNT(1) FROM ColumnsAccount ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }

            return rel;
        }


        /// <summary>
        /// 物理表-【ColumnsAccount】 查询多条数据
        /// 以查询语句的方式
        /// </summary>
        /// <param name="query">
        /// 查询语句
        /// 默认为"WHERE 1=1 " + query
        /// </param>
        /// <param name="parameters">
        /// 查询语句参数
        /// 若无条件查询传递null 即可
        /// </param>
        public override IEnumerable<ColumnsAccount> Query(string query, object parameters = null) {
            var result = new List<ColumnsAccount>();
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						FROM ColumnsAccount 
						WHERE 1=1 " + query;
                // Same fragment rules as Singles: start with a space and AND/OR, and bind every
                // @placeholder through parameters. No match gives an empty list.
                result = conn.Query<ColumnsAccount>(sql, parameters).ToList();

                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 查询多条数据
        /// 以查询语句的方式 含分页
        /// </summary>
        /// <param name="query">
        /// 查询语句
        /// 默认为"WHERE 1=1 " + query
        /// </param>
        /// <param name="pages">
        ///  分页语句 如果pages 不为空执行分页方法。查询出的list 要转ToList此功能先支持sql2012以上
        /// “ORDER BY [Id] desc OFFSET " + (pageIndex - 1) * pageSize + " ROW FETCH NEXT " + pageSize + " ROWS ONLY”
        /// </param> 
        /// <param name="order">
        /// 排序语句 例如 ORDER BY desc
        /// </param>
        /// <param name="count">
        /// 返回count(1)记录数
        /// </param> 
        /// <param name="parameters">
        /// 查询语句参数
        /// 若无条件查询传递null 即可
        /// </param>
        public IEnumerable<ColumnsAccount> QueryPage(string query, string pages, string order, out int count, object parameters = null) {

            var result = new List<ColumnsAccount>();
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // The count reuses only the filter, without order or pages, so it is the total
                // number of matching rows and not the page size. "where 1=1" has no trailing space
                // here, so the fragment must begin with whitespace, e.g. " AND IsShow=1".
                var sql = @"select count(1) from ColumnsAccount where 1=1" + query;
                // The count and the page query run as two separate statements on the same
                // connection with no transaction, so a row changed in between can make the count
                // differ from what the pages add up to.
                count = conn.ExecuteScalar<int>(sql, parameters);

                // The pieces are joined in the order filter, order, pages. For pageIndex 3 and
                // pageSize 10, order " ORDER BY [Id] desc" plus pages " OFFSET 20 ROW FETCH NEXT
                // 10 ROWS ONLY" ((3-1)*10 = 20) returns rows 21 to 30. SQL Server accepts
                // OFFSET/FETCH only after an ORDER BY, so a non-empty pages needs an ORDER BY from
                // order. With both empty, every matching row is returned.
                var pageSql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						FROM ColumnsAccount 
						WHERE 1=1 " + query + order + pages;
                result = conn.Query<ColumnsAccount>(pageSql, parameters).ToList();

                conn.Close();
            }

            return result;
        }


        /// <summary>
        /// 物理表-【ColumnsAccount】 查询多条数据
        /// 以查询语句的方式 异步方式
        /// </summary>
        /// <param name="query">
        /// 查询语句
        /// 默认为"WHERE 1=1 " + query
        /// </param>
        /// <param name="parameters">
        /// 查询语句参数
        /// 若无条件查询传递null 即可
        /// </param>
        public override async Task<IEnumerable<ColumnsAccount>> QueryAsync(string query, object parameters = null) {
            IEnumerable<ColumnsAccount> list;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"SELECT 
						Id,Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						FROM ColumnsAccount 
						WHERE 1=1 " + query;

                // This follows the same fragment rules as Query. The buffered result is fully read
                // before the using block disposes the connection.
                list = await conn.QueryAsync<ColumnsAccount>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 数据库操作语句
        /// 增加 修改 删除  
        /// </summary>
        /// <param name="query">
        /// 查询语句
        /// </param>
        /// <param name="parameters">
        /// 查询语句参数
        /// </param>
        public override int Execute(string query, object parameters = null) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // Nothing is added to the text, so query must be a complete statement. The result
                // is Dapper's affected-row count for that statement.
                string sql = query;
                result = conn.Execute(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 数据库操作语句 异步方式
        /// 增加 修改 删除  
        /// </summary>
        /// <param name="query">
        /// 查询语句
        /// </param>
        /// <param name="parameters">
        /// 查询语句参数
        /// </param>
        public override async Task<int> ExecuteAsync(string query, object parameters = null) {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                string sql = query;
                // The async form of Execute: it takes the same complete statement and returns the
                // affected-row count.
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 增加
        /// </summary>
        public override int Insert(ColumnsAccount entity) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // Id is left out of the column list, so the database assigns it. The return value
                // is the affected-row count, 1 for one row, and entity.Id is not updated; use
                // InsertAndGetId to get the new key.
                var sql = @"INSERT INTO [ColumnsAccount] (
							Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						) VALUES(
							@Orders,@ConfigId,@IsFixed,@IsShow,@ColumnsId,@TableName,@CreateTime,@CreateId
						)";
                // Dapper reads @Orders, @ConfigId and the other placeholders from the entity's
                // properties of the same names.
                result = conn.Execute(sql, entity);
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 增加 异步方式
        /// </summary>
        public override async Task<int> InsertAsync(ColumnsAccount entity) {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"INSERT INTO [ColumnsAccount] (
							Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						) VALUES(
							@Orders,@ConfigId,@IsFixed,@IsShow,@ColumnsId,@TableName,@CreateTime,@CreateId
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 增加 并返回主键Id
        /// </summary>
        public override int InsertAndGetId(ColumnsAccount entity) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // The INSERT and the SELECT run as one batch, so SCOPE_IDENTITY() returns the
                // identity created by this INSERT and not one from a trigger or another session.
                var sql = @"INSERT INTO [ColumnsAccount] (
							Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						) VALUES(
							@Orders,@ConfigId,@IsFixed,@IsShow,@ColumnsId,@TableName,@CreateTime,@CreateId
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar reads the first column of the first row, which here comes from the
                // SELECT, since the INSERT returns no rows. SCOPE_IDENTITY() is returned as a
                // numeric, so Convert.ToInt32 turns it into the int key. A value above
                // int.MaxValue would make the conversion throw.
                result = Convert.ToInt32(conn.ExecuteScalar(sql, entity));

                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 增加 异步方式 并返回主键Id
        /// </summary>
        public override async Task<int> InsertAndGetIdAsync(ColumnsAccount entity) {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"INSERT INTO [ColumnsAccount] (
							Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						) VALUES(
							@Orders,@ConfigId,@IsFixed,@IsShow,@ColumnsId,@TableName,@CreateTime,@CreateId
						) Select SCOPE_IDENTITY();";
                // The async form of InsertAndGetId, with the same batch and the same
                // numeric-to-int conversion of the new key.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 批量增加
        /// </summary>
        public override int BatchAdd(IEnumerable<ColumnsAccount> entities) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"INSERT INTO [ColumnsAccount] (
							Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						) VALUES(
							@Orders,@ConfigId,@IsFixed,@IsShow,@ColumnsId,@TableName,@CreateTime,@CreateId
						)";
                // When the parameter is an enumerable, Dapper runs the INSERT once per element and
                // adds up the affected counts, so 3 entities return 3. No transaction wraps the
                // loop, so if it fails partway the rows already inserted stay.
                result = conn.Execute(sql, entities);
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 批量增加 异步方式
        /// </summary>
        public override async Task<int> BatchAddAsync(IEnumerable<ColumnsAccount> entities) {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"INSERT INTO [ColumnsAccount] (
							Orders,ConfigId,IsFixed,IsShow,ColumnsId,TableName,CreateTime,CreateId
						) VALUES(
							@Orders,@ConfigId,@IsFixed,@IsShow,@ColumnsId,@TableName,@CreateTime,@CreateId
						)";
                // Same per-element execution and summing as BatchAdd. An empty sequence inserts
                // nothing and returns 0.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 修改
        /// </summary>
        public override int Update(ColumnsAccount entity) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // Every column is overwritten, including CreateTime and CreateId, so the entity
                // must carry their current values or they are replaced. Id chooses the row and is
                // not changed. 0 is returned when no row has that Id.
                var sql = @"UPDATE [ColumnsAccount] SET 
							Orders = @Orders,
							ConfigId = @ConfigId,
							IsFixed = @IsFixed,
							IsShow = @IsShow,
							ColumnsId = @ColumnsId,
							TableName = @TableName,
							CreateTime = @CreateTime,
							CreateId = @CreateId
						WHERE Id=@Id ";
                result = conn.Execute(sql, entity);
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 修改 异步方式
        /// </summary>
        public override async Task<int> UpdateAsync(ColumnsAccount entity) {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                var sql = @"UPDATE [ColumnsAccount] SET 
							Orders = @Orders,
							ConfigId = @ConfigId,
							IsFixed = @IsFixed,
							IsShow = @IsShow,
							ColumnsId = @ColumnsId,
							TableName = @TableName,
							CreateTime = @CreateTime,
							CreateId = @CreateId
						WHERE Id=@Id ";
                // The async form of Update, with the same rule that every column except Id is
                // written from the entity.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }

            return rel;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 删除
        /// </summary>
        /// <param name="Id">主键</param>
        public override int Delete(int Id) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();

                var sql = @"DELETE FROM [ColumnsAccount] WHERE Id = @Id ";

                // Returns 1 when the row existed and 0 when no row had this Id, which is not
                // treated as an error.
                result = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 删除 条件
        /// </summary>
        /// <param name="query">
        /// 条件语句
        /// 类似:"Id=@Id"
        /// </param>
        /// <param name="parameters">
        /// 查询语句参数
        /// </param>
        public int DeleteWhere(string query, object parameters = null) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();

                // Unlike Query and Singles, nothing like "1=1" comes before the fragment, so it
                // must be a complete condition with no leading AND, e.g. "Id=@Id". An empty
                // fragment leaves a bare WHERE, which the database rejects.
                var sql = @"DELETE FROM [ColumnsAccount] WHERE  " + query;

                result = conn.Execute(sql, parameters);
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 物理表-【ColumnsAccount】 删除 异步方式
        /// </summary>
        /// <param name="Id">主键</param>
        public override async Task<int> DeleteAsync(int Id) {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();

                var sql = @"DELETE FROM [ColumnsAccount] WHERE Id = @Id ";

                // The async form of Delete, returning 1 when the row existed and 0 otherwise.
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }


        /// <summary>
        /// 物理表-【ColumnsAccount】 设置显示隐藏
        /// </summary>
        /// <param name="Id">编号</param>
        public int UpdateIsShow(int Id) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // Toggles the flag in one statement: a stored 1 becomes 0, and any other value,
                // including 0 or NULL, becomes 1. Doing it in SQL means no value is read first, so
                // two calls always flip the flag twice. Returns 0 if the Id does not exist.
                var sql = @"update ColumnsAccount set isshow=CASE WHEN isshow=1 THEN 0 ELSE 1 END where Id=@Id";
                result = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return result;
        }
        /// <summary>
        /// 物理表-【ColumnsAccount】 排序
        /// </summary>
        public int UpdateOrders(object parameters = null) {
            var result = 0;
            using (IDbConnection conn = CalratecDbConnection) {
                conn.Open();
                // parameters needs Orders and Id properties. It can be one object or an enumerable
                // of them, and Dapper runs the update once per element. For example, two items
                // {Id=5, Orders=1} and {Id=7, Orders=2} return 2. A null parameters leaves @Orders
                // and @Id unbound, and the statement fails.
                var sql = @"update [ColumnsAccount] set Orders=@Orders WHERE  Id=@Id";
                result = conn.Execute(sql, parameters);
                conn.Close();
            }
            return result;
        }

        public override Task<IEnumerable<ColumnsAccount>> GetAllPagedAsync(Func<ColumnsAccount, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ColumnsAccount, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<ColumnsAccount>> GetAllPagedAsync(Func<ColumnsAccount, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
    }
}
