/*
 * Reads and writes rows of the ColumnsConfig table through Dapper, mapping the columns Id,
 * ColumnsId, Orders, IsFixed, Visible, CreateTime, CreateId and RoleId onto ColumnsConfig objects.
 * Each method takes a connection from the inherited CalratecDbConnection property, opens it, runs
 * one statement (QueryPage runs two) and disposes it at the end of a using block, so no connection
 * is held between calls. Filtering methods take a raw SQL fragment plus a parameter object: the
 * fragment is pasted into the statement text and the object supplies the @-named values. The SQL
 * is written in SQL Server dialect (TOP, bracketed names, SCOPE_IDENTITY).
 */
using System;
using System.Data;
using System.Linq;

using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Dao;

using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;

using System.Threading.Tasks;
using Dapper;
using MySql.Data.MySqlClient;

namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// Sync and async methods come in pairs with identical SQL, and the column list is repeated in
	/// many statements, so a change to a column or condition has to be made in every copy and in
	/// both members of each pair.
	/// </summary>
	public class ColumnsConfigDao : RepositoryBase<ColumnsConfig>
    {
		#region 获得对象
            /// <summary>
            /// Looks up one row by its Id. QuerySingleOrDefault yields null when no row matches and
            /// throws if more than one does, so the placeholder object created first is always
            /// replaced and never reaches the caller.
            /// </summary>
            public override ColumnsConfig Single(int Id)
            {
                ColumnsConfig model = new ColumnsConfig();
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						FROM ColumnsConfig 
						WHERE Id=@Id ";
					model = conn.QuerySingleOrDefault<ColumnsConfig>(sql, new { Id = Id });
					
                    conn.Close();
                }

                return model;
            }
			public ColumnsConfig Singles(string query, object parameters = null)
            {
                ColumnsConfig model = new ColumnsConfig();
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT  top 1
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						FROM ColumnsConfig 
						WHERE 1=1 " + query;
                    model = conn.QuerySingleOrDefault<ColumnsConfig>(sql, parameters);

                    conn.Close();
                }

                return model;
            }
			/// <summary>
			/// Async twin of Single, with the same null and multiple-row behaviour.
			/// </summary>
			public override async Task<ColumnsConfig> SingleAsync(int Id)
            {
                ColumnsConfig model = new ColumnsConfig();
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId 
						FROM ColumnsConfig 
						WHERE Id=@Id ";
					model =  await conn.QuerySingleOrDefaultAsync<ColumnsConfig>(sql, new { Id = Id });
					
                    conn.Close();
                }

                return model;
            }
		#endregion

        #region 获得对象
			/// <summary>
			/// Reads the whole table with no filter or order. Dapper's Query buffers by default, so
			/// every row has been read before the connection closes, and the returned sequence can
			/// still be enumerated afterwards.
			/// </summary>
			public override IEnumerable<ColumnsConfig> GetAll()
            {
                IEnumerable<ColumnsConfig> list;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId 
						FROM ColumnsConfig";
					list = conn.Query<ColumnsConfig>(sql);
                    conn.Close();
                }

                return list;
            }
			/// <summary>
			/// Async twin of GetAll; QueryAsync also buffers the rows by default before returning.
			/// </summary>
			public override async Task<IEnumerable<ColumnsConfig>> GetAllAsync()
            {
                 IEnumerable<ColumnsConfig> list;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId 
						FROM ColumnsConfig ";
                    list = await conn.QueryAsync<ColumnsConfig>(sql);
                    conn.Close();
                }

                return list;
            }
		#endregion
        #region 分页
            public override Task<IEnumerable<ColumnsConfig>> GetAllPagedAsync(Func<ColumnsConfig, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
            {
                throw new NotImplementedException();
            }
            public override Task<IEnumerable<ColumnsConfig>> GetAllPagedAsync(Func<ColumnsConfig, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ColumnsConfig, object>[] sortingExpression)
            {
                throw new NotImplementedException();
            } 
        #endregion  
		
        #region 总记录数
			/// <summary>
			/// Counts every row in the table regardless of any filter. ExecuteScalar&lt;int&gt;
			/// converts the single COUNT value, so an empty table gives 0.
			/// </summary>
			public override int Count()
            {
                int count = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT COUNT(1) FROM ColumnsConfig ";
                    count = conn.ExecuteScalar<int>(sql);
                    conn.Close();
                }

                return count;
            }
			public override async Task<int> CountAsync()
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT COUNT(1) FROM ColumnsConfig ";
                    rel = await conn.ExecuteScalarAsync<int>(sql);
                    conn.Close();
                }

                return rel;
            }
		#endregion
        #region 获得对象列表
			/// <summary>
			/// Uses the same fragment rule as Singles (leading AND, @-names bound from parameters)
			/// but returns all matches. A null or empty fragment returns the whole table, because
			/// WHERE 1=1 stays true.
			/// </summary>
			public override IEnumerable<ColumnsConfig> Query(string query, object parameters = null)
            {
                IEnumerable<ColumnsConfig> list;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						FROM ColumnsConfig 
						WHERE 1=1 " + query;
                    list = conn.Query<ColumnsConfig>(sql, parameters);
                    conn.Close();
                }

                return list;
            }
			/// <summary>
			/// Runs two statements on one connection. The first is a COUNT with the filter alone,
			/// written to count; the second is the SELECT with the filter, order and pages
			/// fragments appended. Thus count is the number of matching rows before paging: for
			/// example, 57 matches with a ten-row page yields count 57 and at most ten items. Both
			/// statements bind the same parameters object.
			/// </summary>
			public IEnumerable<ColumnsConfig> QueryPage(string query, string pages,string order, out int count, object parameters = null)
            {
                IEnumerable<ColumnsConfig> list;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
					//查询总行数
					sql = @"select count(1) from ColumnsConfig where 1=1" + query;
					count = conn.ExecuteScalar<int>(sql, parameters);
                    // order is appended before pages, so any paging clause in pages that needs an
                    // ORDER BY finds it already in place. Both fragments are used exactly as given
                    // and may be empty.
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						FROM ColumnsConfig 
						WHERE 1=1 " + query + order + pages;
                    list = conn.Query<ColumnsConfig>(sql, parameters);
                    conn.Close();
                }

                return list;
            }
			/// <summary>
			/// Async twin of Query. It has no explicit Close; disposing the connection at the end
			/// of the using block closes it instead.
			/// </summary>
			public override async Task<IEnumerable<ColumnsConfig>> QueryAsync(string query, object parameters = null)
            {
                IEnumerable<ColumnsConfig> list;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"SELECT 
						Id,ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						FROM ColumnsConfig 
						WHERE 1=1 " + query;
                    list = await conn.QueryAsync<ColumnsConfig>(sql, parameters);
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
        #endregion
        #region 执行sql
			/// <summary>
			/// Runs the caller's complete statement as given, with no table name or WHERE prefix
			/// added. It returns the number of rows the database reports as affected.
			/// </summary>
			public override int Execute(string query, object parameters = null)
            {
                int count = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = query;
                    count = conn.Execute(sql, parameters);
                    conn.Close();
                }

                return count;
            }
			/// <summary>
			/// Async twin of Execute, with the same statement and return rules.
			/// </summary>
			public override async Task<int> ExecuteAsync(string query, object parameters = null)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = query;
                    rel = await conn.ExecuteAsync(sql, parameters);
                    conn.Close();
                }

                return rel;
            }
		#endregion
		
		#region 添加对象
            /// <summary>
            /// Id is left out of the column list, so the database must supply it. Dapper binds each
            /// @-name to the same-named property of entity. Returns the affected-row count,
            /// normally 1.
            /// </summary>
            public override int Insert(ColumnsConfig entity)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"INSERT INTO [ColumnsConfig] (
							ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						) VALUES(
							@ColumnsId,@Orders,@IsFixed,@Visible,@CreateTime,@CreateId,@RoleId
						)";
                    rel = conn.Execute(sql, entity);
                    
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Async twin of Insert.
			/// </summary>
			public override async Task<int> InsertAsync(ColumnsConfig entity)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"INSERT INTO [ColumnsConfig] (
							ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						) VALUES(
							@ColumnsId,@Orders,@IsFixed,@Visible,@CreateTime,@CreateId,@RoleId
						)";
                    rel = await conn.ExecuteAsync(sql, entity);
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Appends SELECT SCOPE_IDENTITY() in the same batch, so the identity value generated
			/// by this insert in this scope is returned rather than the affected-row count.
			/// SCOPE_IDENTITY yields a numeric value that arrives boxed as decimal. Convert.ToInt32
			/// turns it into int and throws OverflowException for an Id above int.MaxValue.
			/// </summary>
			public override int InsertAndGetId(ColumnsConfig entity)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"INSERT INTO [ColumnsConfig] (
							ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						) VALUES(
							@ColumnsId,@Orders,@IsFixed,@Visible,@CreateTime,@CreateId,@RoleId
						) Select SCOPE_IDENTITY();";
                    rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Async twin of InsertAndGetId, with the same identity and conversion rules.
			/// </summary>
			public override async Task<int> InsertAndGetIdAsync(ColumnsConfig entity)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"INSERT INTO [ColumnsConfig] (
							ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						) VALUES(
							@ColumnsId,@Orders,@IsFixed,@Visible,@CreateTime,@CreateId,@RoleId
						) Select SCOPE_IDENTITY();";
                    rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Passing a sequence makes Dapper run the INSERT once per element and sum the affected
			/// rows. Three entities normally return 3, and an empty sequence returns 0. This method
			/// opens no transaction of its own, so each row is its own statement.
			/// </summary>
			public override int BatchAdd(IEnumerable<ColumnsConfig> entities)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"INSERT INTO [ColumnsConfig] (
							ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						) VALUES(
							@ColumnsId,@Orders,@IsFixed,@Visible,@CreateTime,@CreateId,@RoleId
						)";
                    rel = conn.Execute(sql, entities);
                    
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Async twin of BatchAdd, with the same per-element execution.
			/// </summary>
			public override async Task<int> BatchAddAsync(IEnumerable<ColumnsConfig> entities)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"INSERT INTO [ColumnsConfig] (
							ColumnsId,Orders,IsFixed,Visible,CreateTime,CreateId,RoleId
						) VALUES(
							@ColumnsId,@Orders,@IsFixed,@Visible,@CreateTime,@CreateId,@RoleId
						)";
                    rel = await conn.ExecuteAsync(sql, entities);
                    conn.Close();
                }
                return rel;
            }
		#endregion

        #region 修改对象
			/// <summary>
			/// Overwrites every column of the row whose Id equals entity.Id, including CreateTime
			/// and CreateId. The entity must therefore carry the stored values for any field that
			/// should stay unchanged, for instance an entity loaded with Single first. Returns 0
			/// when no row has that Id.
			/// </summary>
			public override int Update(ColumnsConfig entity)
            {
                int rel = 0;
                string sql;

                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"UPDATE [ColumnsConfig] SET 
							ColumnsId = @ColumnsId,
							Orders = @Orders,
							IsFixed = @IsFixed,
							Visible = @Visible,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							RoleId = @RoleId
						WHERE Id=@Id ";
					rel = conn.Execute(sql, entity);
                    
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Async twin of Update, with the same overwrite-all-columns rule.
			/// </summary>
			public override async Task<int> UpdateAsync(ColumnsConfig entity)
            {
                int rel = 0;
                string sql;

                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"UPDATE [ColumnsConfig] SET 
							ColumnsId = @ColumnsId,
							Orders = @Orders,
							IsFixed = @IsFixed,
							Visible = @Visible,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							RoleId = @RoleId
						WHERE Id=@Id ";
					rel = await conn.ExecuteAsync(sql, entity);
                    conn.Close();
                }
                return rel;
            }
		#endregion

        #region 删除对象
			/// <summary>
			/// Removes the row with the given Id and returns 0 rather than throwing when no such
			/// row exists.
			/// </summary>
			public override int Delete(int Id)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"DELETE FROM [ColumnsConfig] WHERE Id = @Id ";
                    rel = conn.Execute(sql, new { Id = Id });
                    conn.Close();
                }
                return rel;
            }
			public int DeleteWhere(string query, object parameters = null)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"DELETE FROM [ColumnsConfig] WHERE  " + query;
                    rel = conn.Execute(sql, parameters);
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Async twin of Delete.
			/// </summary>
			public override async Task<int> DeleteAsync(int Id)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"DELETE FROM [ColumnsConfig] WHERE Id = @Id ";
                    rel = await conn.ExecuteAsync(sql, new { Id = Id });
                    conn.Close();
                }
                return rel;
            }
			/// <summary>
			/// Flips the isshow column of one row in a single statement: 1 becomes 0, and any other
			/// value, including 0 or NULL, becomes 1. Doing this in SQL avoids a separate read
			/// before the write. Returns the number of rows changed, 0 when the Id is absent.
			/// </summary>
			public int UpdateIsShow(int Id)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"update ColumnsConfig set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                    rel = conn.Execute(sql, new { Id = Id });
                    conn.Close();
                }
                return rel;
            }
            /// <summary>
            /// Sets only Orders on the row named by Id, so parameters must expose both Orders and
            /// Id. Passing a list of such objects makes Dapper run the statement once per item,
            /// saving a whole reordering in one call. For example,
            /// [{Id=5,Orders=1},{Id=9,Orders=2}] returns 2 when both rows exist.
            /// </summary>
            public int UpdateOrders(object parameters=null)
            {
                int rel = 0;
                string sql;
                using (IDbConnection conn = CalratecDbConnection)
                {
                    conn.Open();
                    sql = @"update [ColumnsConfig] set Orders=@Orders WHERE  Id=@Id";
                    rel = conn.Execute(sql, parameters);
                    conn.Close();
                }
                return rel;
            }
		#endregion
    }
}
