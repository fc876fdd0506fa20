/*
 * Reads and writes rows of the LoginLog table with Dapper, mapping the twelve listed columns onto
 * LoginLog objects by name. Each data method takes the connection from the inherited
 * CalratecDbConnection property, opens it, runs one statement or a short fixed sequence, and lets
 * the using block dispose it, so no connection or transaction is kept between calls. Filtered
 * reads take a raw SQL fragment that is appended after "WHERE 1=1 ", while Execute, DeleteWhere
 * and QueryExcelTable take SQL text as given. Parameter values travel separately as an object
 * whose property names match the @ names in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// Implements the RepositoryBase&lt;LoginLog&gt; operations with hand-written T-SQL for SQL
	/// Server, as the bracketed table names and SCOPE_IDENTITY show.
	/// </summary>
	public class LoginLogDao: RepositoryBase<LoginLog>
	{
		#region 公共方法

		/// <summary>
		/// 获取对象实体
		/// </summary>
		/// <param name="Id">LoginLogId</param>
		public override LoginLog Single(int Id)
		{
            // The new LoginLog is always replaced by the query result, so the caller gets null,
            // not an empty object, when no row has this Id; QuerySingleOrDefault throws if more
            // than one row matches.
            LoginLog model = new LoginLog();
		    using (IDbConnection conn = CalratecDbConnection)
		    {
		        conn.Open();
		        var sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						FROM LoginLog 
						WHERE Id=@Id ";
		        // Id is passed as an anonymous object so Dapper binds it to @Id instead of
		        // splicing the number into the SQL text.
		        model = conn.QuerySingleOrDefault<LoginLog>(sql, new {Id});
		        conn.Close();
		    }
		    return model;
		}

        public LoginLog Singles(string query, object parameters = null)
        {
            var model = new LoginLog();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 caps the result at one row, so QuerySingleOrDefault cannot throw for
                // several matches; which row comes back is up to the database because there is no
                // ORDER BY. The fragment must bring its own connector, e.g. query " AND
                // LoginType=@LoginType" with parameters new { LoginType = 1 } gives "... WHERE 1=1
                // AND LoginType=@LoginType"; a null or empty fragment returns the first row of the
                // table.
                var sql = @"SELECT  top 1
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						FROM LoginLog 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<LoginLog>(sql, parameters);
                conn.Close();
            }
            return model;
        }

		public override async Task<LoginLog> SingleAsync(int Id)
		{
            var model = new LoginLog();
			using (IDbConnection conn = CalratecDbConnection)
			{
			    conn.Open();
			    string sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform 
						FROM LoginLog 
						WHERE Id=@Id ";
			    // Same lookup as Single but awaited; null again means no row has this Id.
			    model = await conn.QuerySingleOrDefaultAsync<LoginLog>(sql, new {Id});
			    conn.Close();
			}
		    return model;
		}

		public override IEnumerable<LoginLog> GetAll()
		{
            IEnumerable<LoginLog> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform 
						FROM LoginLog";
                // Dapper buffers results by default, so the rows are already read into a list
                // before the connection closes and the returned sequence stays usable after the
                // using block.
                list = conn.Query<LoginLog>(sql);
                conn.Close();
            }
            return list;
		}

		public override async Task<IEnumerable<LoginLog>> GetAllAsync()
		{
            IEnumerable<LoginLog> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform 
						FROM LoginLog ";
            // The same buffering applies to the awaited query, so enumeration after return does
            // not touch the closed connection.
            list =await conn.QueryAsync<LoginLog>(sql);
                conn.Close();
            }
            return list;
		}

        public override int Count()
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM LoginLog ";
                // COUNT(1) counts every row whatever its column values; ExecuteScalar converts the
                // single returned value to int.
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> CountAsync()
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM LoginLog ";
                rel =await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        public override IEnumerable<LoginLog> Query(string query, object parameters = null)
        {
            IEnumerable<LoginLog> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // "WHERE 1=1 " lets callers always append conditions that start with AND, as in
                // Singles; the result holds every matching row, or an empty sequence when none
                // match.
                var sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						FROM LoginLog 
						WHERE 1=1 " + query;
                list = conn.Query<LoginLog>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        public IEnumerable<LoginLog> QueryPage(string query,string pages,string order, out int count, object parameters = null)
        {
            IEnumerable<LoginLog> list; 
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The count uses the same filter and parameters as the page query, so count is the
                // total number of matching rows before paging, from which a caller can derive the
                // number of pages. This string has no space after "1=1", so query must begin with
                // a space, as in " AND CreateId=@CreateId".
                var sqlc = "select count(1) from LoginLog where 1=1" + query;
                count = conn.ExecuteScalar<int>(sqlc, parameters);
                // order is appended before pages because SQL Server requires ORDER BY ahead of an
                // OFFSET ... FETCH clause; for example order " ORDER BY CreateTime DESC" with
                // pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY" returns rows 21 to 30 of the
                // sorted set.
                var sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						FROM LoginLog 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<LoginLog>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        public override async Task<IEnumerable<LoginLog>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<LoginLog> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = @"SELECT 
						Id,CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						FROM LoginLog 
						WHERE 1=1 " + query;
                // There is no explicit Close here; disposal at the end of the using block closes
                // the connection.
                list =await conn.QueryAsync<LoginLog>(sql, parameters);
            }
            return list;
        }

        public override int Execute(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The text is run unchanged, so it must be a complete statement; the return value
                // is the number of rows affected as reported by the database.
                var sql = query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                var sql = query;
                rel =await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// 插入新记录
		/// </summary>
		/// <param name="entity">实体类</param>
		public override int Insert(LoginLog entity)
		{
            var rel = 0;
		    using (IDbConnection conn = CalratecDbConnection)
		    {
		        conn.Open();
		        // Id is left out so the database assigns it; Dapper reads each @ value from the
		        // property of the same name on entity, and the result is the affected row count, 1
		        // for a successful insert.
		        string sql = @"INSERT INTO [LoginLog] (
							CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						) VALUES(
							@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
		}

		/// <summary>
		/// 插入新记录
		/// </summary>
		/// <param name="entity">实体类</param>
		public override async Task<int> InsertAsync(LoginLog entity)
		{
			var rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
			    conn.Open();
			    string sql = @"INSERT INTO [LoginLog] (
							CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						) VALUES(
							@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform
						)";
			    rel =await conn.ExecuteAsync(sql, entity);
			    conn.Close();
			}
		    return rel;
		}

		public override int InsertAndGetId(LoginLog entity)
		{
		    var rel = 0;
		    using (IDbConnection conn = CalratecDbConnection)
		    {
		        conn.Open();
		        string sql = @"INSERT INTO [LoginLog] (
							CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						) VALUES(
							@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform
						) Select SCOPE_IDENTITY();";
		        // The INSERT and SELECT SCOPE_IDENTITY() run as one batch, so the identity
		        // returned belongs to this insert and not to one made by a trigger or another
		        // session; SQL Server returns it as a decimal, which Convert.ToInt32 turns into
		        // the int result.
		        rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
		        conn.Close();
		    }
		    return rel;
		}

		public override async Task<int> InsertAndGetIdAsync(LoginLog entity)
		{
			var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [LoginLog] (
							CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						) VALUES(
							@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform
						) Select SCOPE_IDENTITY();";
                // Same single batch as InsertAndGetId; the scalar is converted only after the
                // await completes.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
		}
        public override int BatchAdd(IEnumerable<LoginLog> entities)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [LoginLog] (
							CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						) VALUES(
							@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform
						)";
                // Given a collection, Dapper runs the INSERT once per element and sums the
                // affected counts, so three entities give 3 and an empty collection gives 0. No
                // transaction wraps the loop, so rows inserted before a failing element stay in
                // the table.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> BatchAddAsync(IEnumerable<LoginLog> entities)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [LoginLog] (
							CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform
						) VALUES(
							@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform
						)";
                // Same per-element execution as BatchAdd, awaited, with the same lack of an
                // enclosing transaction.
                rel =await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="entity">实体类</param>
		public override int Update(LoginLog entity)
		{
		    var rel = 0;
		    using (IDbConnection conn = CalratecDbConnection)
		    {
		        conn.Open();
		        // Every column except Id is overwritten from entity, so fields left null or
		        // default on the object are written as such; the row is chosen by entity.Id and
		        // the result is 0 when no row has that Id.
		        var sql = @"UPDATE [LoginLog] SET 
							CreateId = @CreateId,
							LoginIp = @LoginIp,
							CreateTime = @CreateTime,
							IpAddress = @IpAddress,
							OsInfo = @OsInfo,
							LoginType = @LoginType,
							Ext = @Ext,
							Remarks = @Remarks,
							LoginGroup = @LoginGroup,
							Browser = @Browser,
							Platform = @Platform
						WHERE Id=@Id ";
		        rel = conn.Execute(sql, entity);
		        conn.Close();
		    }
		    return rel;
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="entity">实体类</param>
		public override async Task<int> UpdateAsync(LoginLog entity)
		{
		    var rel = 0;
		    using (IDbConnection conn = CalratecDbConnection)
		    {
		        conn.Open();
		        string sql = @"UPDATE [LoginLog] SET 
							CreateId = @CreateId,
							LoginIp = @LoginIp,
							CreateTime = @CreateTime,
							IpAddress = @IpAddress,
							OsInfo = @OsInfo,
							LoginType = @LoginType,
							Ext = @Ext,
							Remarks = @Remarks,
							LoginGroup = @LoginGroup,
							Browser = @Browser,
							Platform = @Platform
						WHERE Id=@Id ";
                rel =await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="Id">LoginLogId</param>
		public override int Delete(int Id)
		{
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [LoginLog] WHERE Id = @Id ";
                // Returns 1 when the row existed and 0 otherwise; a missing Id does not throw.
                rel = conn.Execute(sql, new {Id});
                conn.Close();
            }
            return rel;
		}
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="query">删除条件</param>
        public int DeleteWhere(string query, object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Unlike the reads there is no "1=1" prefix, so query must be a full condition
                // such as "CreateId=@CreateId"; an empty query leaves "WHERE " with nothing after
                // it and the database rejects the statement.
                var sql = @"DELETE FROM [LoginLog] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="Id">LoginLogId</param>
		public override async Task<int> DeleteAsync(int Id)
		{
		    var rel = 0;
		    using (IDbConnection conn = CalratecDbConnection)
		    {
		        conn.Open();
		        string sql = @"DELETE FROM [LoginLog] WHERE Id = @Id ";
		        rel =await conn.ExecuteAsync(sql, new {Id});
		        conn.Close();
		    }
		    return rel;
		}

		public int UpdateIsShow(int Id)
		{
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Flips the flag: a row with isshow 1 gets 0, and any other value, including 0 or
                // NULL, becomes 1.
                string sql = @"update LoginLog set isshow=CASE WHEN isshow=1 THEN 0 ELSE 1 END where Id=@Id";
                rel = conn.Execute(sql, new {Id});
                conn.Close();
            }
            return rel;
		}
        public int UpdateOrders(object parameters = null)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must carry both Orders and Id, e.g. new { Orders = 5, Id = 12 } sets
                // Orders to 5 on row 12 and returns 1 if that row exists.
                var sql = "update [LoginLog] set Orders=@Orders " +
                       "WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }


        public System.Data.DataTable QueryExcelTable(string query, object parameters = null)
        {
            var rel = new System.Data.DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // query is a complete SELECT, not a fragment; DataTable.Load takes its columns and
                // rows from the reader, so the table's shape follows whatever columns the query
                // returns.
                var reader=conn.ExecuteReader(query,parameters);
                rel.Load(reader);
                conn.Close();
            }
            return rel;
        }
        public string ExcelData(List<LoginLogDto> list, string userId, string query, object parameters = null)
        {
            var returnmessages = "";
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The whole list is inserted inside one transaction, so either every row is
                // committed or, on any exception, all of them are rolled back.
                using (var transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // Dapper binds each LoginLogDto by property name and runs the statement
                        // once per element, so the DTO must expose every @ parameter in the
                        // statement.
                        conn.Execute("INSERT INTO [LoginLog] (CreateId,LoginIp,CreateTime,IpAddress,OsInfo,LoginType,Ext,Remarks,LoginGroup,Browser,Platform) VALUES(@CreateId,@LoginIp,@CreateTime,@IpAddress,@OsInfo,@LoginType,@Ext,@Remarks,@LoginGroup,@Browser,@Platform)", list, transaction);
                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        // On success the initial value is returned unchanged; on failure the
                        // exception's message is returned to the caller instead of the exception
                        // being thrown.
                        returnmessages = e.Message;
                    }
                }
                conn.Close();
            }
            return returnmessages;

        }
		#endregion

        public override Task<IEnumerable<LoginLog>> GetAllPagedAsync(Func<LoginLog, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<LoginLog, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<LoginLog>> GetAllPagedAsync(Func<LoginLog, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
