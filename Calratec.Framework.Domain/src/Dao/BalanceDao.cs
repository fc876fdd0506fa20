/*
 * Reads and writes rows of the SQL Server Balance table through Dapper, which maps result columns
 * onto the Balance entity by name. Each implemented method opens the connection from
 * CalratecDbConnection inside a using block, runs its SQL and disposes the connection when the
 * block ends, so no state carries from one call to the next. Many methods take a SQL fragment from
 * the caller and append it to fixed SELECT, COUNT or DELETE text. Values travel separately in a
 * Dapper parameter object whose property names match the @names in the SQL. Sync and async pairs
 * run identical statements, and the import path alone groups its inserts in a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Overrides the RepositoryBase&lt;Balance&gt; data members with hand-written SQL. The column
    /// list Id through ArticleId is repeated in every SELECT, INSERT and UPDATE, so a column added
    /// to Balance must be added to each statement before it is read or written.
    /// </summary>
    public class BalanceDao : RepositoryBase<Balance>
    {
        #region 查询
        /// <summary>
        /// Dapper's QuerySingleOrDefault returns null when no row has this key, replacing the empty
        /// Balance created first, so callers must check for null. It throws if the key matches more
        /// than one row.
        /// </summary>
        public Balance Single(string Id)
        {
            Balance model = new Balance();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Balance 
						WHERE Id=@Id ";
                model = conn.QuerySingleOrDefault<Balance>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

        public Balance Singles(string query, object parameters = null)
        {
            Balance model = new Balance();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT  top 1
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Balance 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<Balance>(sql, parameters);
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Async twin of Single(string), with the same SQL and the same null result when no row
        /// matches.
        /// </summary>
        public async Task<Balance> SingleAsync(string Id)
        {
            Balance model = new Balance();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId 
						FROM Balance 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<Balance>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Returns every row with no filter or ordering. Dapper buffers query results by default,
        /// so all rows are read before the connection is disposed.
        /// </summary>
        public override IEnumerable<Balance> GetAll()
        {
            IEnumerable<Balance> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId 
						FROM Balance";
                list = conn.Query<Balance>(sql, null);
                conn.Close();
            }
            return list;
        }

        public override async Task<IEnumerable<Balance>> GetAllAsync()
        {
            IEnumerable<Balance> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId 
						FROM Balance ";
                list = await conn.QueryAsync<Balance>(sql, null);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// COUNT(1) over the whole table comes back as one value, read by ExecuteScalar; an empty
        /// table gives 0.
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Balance ";
                rel = conn.ExecuteScalar<int>(sql, null);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Balance ";
                rel = await conn.ExecuteScalarAsync<int>(sql, null);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Uses the same fragment convention as Singles but returns every match. Because C#
        /// concatenates a null string as empty, a null or empty query leaves "WHERE 1=1" and
        /// returns the whole table.
        /// </summary>
        public override IEnumerable<Balance> Query(string query, object parameters = null)
        {
            IEnumerable<Balance> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Balance 
						WHERE 1=1 " + query;
                list = conn.Query<Balance>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        public IEnumerable<Balance> QueryPage(string query, string pages,string order, out int count, object parameters = null)
        {
            IEnumerable<Balance> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                //分页SQL
                string countSql = @"select count(1) from Balance where 1=1" + query;
                count = conn.ExecuteScalar<int>(countSql, parameters);
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Balance 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<Balance>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Async counterpart of Query with the same fragment rules; disposal at the end of the
        /// using block closes the connection.
        /// </summary>
        public override async Task<IEnumerable<Balance>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Balance> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Balance 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Balance>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// Runs the caller's complete SQL unchanged, with nothing prepended, and returns the
        /// affected-row count Dapper reports. If parameters is a collection, Dapper executes once
        /// per element and sums the counts.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of Execute with the same behaviour for single and collection parameters.
        /// </summary>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Writes every column, Id included, from the entity's same-named properties, so the caller
        /// supplies the key value. Returns the number of rows inserted, which is 1 on success.
        /// </summary>
        public override int Insert(Balance entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Balance] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> InsertAsync(Balance entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Balance] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// The SELECT SCOPE_IDENTITY() in the same batch returns the identity value generated by
        /// this insert in this scope, and ExecuteScalar reads it. SQL Server returns that value as
        /// a decimal, hence Convert.ToInt32.
        /// </summary>
        public override int InsertAndGetId(Balance entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Balance] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of InsertAndGetId, reading the identity from the same batch.
        /// </summary>
        public override async Task<int> InsertAndGetIdAsync(Balance entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Balance] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Dapper treats an IEnumerable parameter as a list of rows and runs the INSERT once per
        /// entity, returning the summed count: 3 entities give 3, and an empty collection gives 0.
        /// The executions share no transaction here, so a failure partway leaves earlier rows
        /// inserted.
        /// </summary>
        public override int BatchAdd(IEnumerable<Balance> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Balance] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of BatchAdd, with one INSERT per entity and a summed result.
        /// </summary>
        public override async Task<int> BatchAddAsync(IEnumerable<Balance> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Balance] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Overwrites every column except Id on the row whose Id matches. A property left null on
        /// the entity writes NULL, so load the row first when changing only some fields. Returns 0
        /// when no row has that Id.
        /// </summary>
        public override int Update(Balance entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Balance] SET 
							PayName = @PayName,
							PayNo = @PayNo,
							PayCode = @PayCode,
							PayTime = @PayTime,
							CreateTime = @CreateTime,
							CreateName = @CreateName,
							CreateId = @CreateId,
							UnionId = @UnionId,
							Title = @Title,
							SubTitle = @SubTitle,
							Status = @Status,
							Types = @Types,
							Groups = @Groups,
							Tag = @Tag,
							Ext = @Ext,
							Price = @Price,
							Prices = @Prices,
							UserId = @UserId,
							ArticleId = @ArticleId
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of Update, with the same full-row overwrite.
        /// </summary>
        public override async Task<int> UpdateAsync(Balance entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Balance] SET 
							PayName = @PayName,
							PayNo = @PayNo,
							PayCode = @PayCode,
							PayTime = @PayTime,
							CreateTime = @CreateTime,
							CreateName = @CreateName,
							CreateId = @CreateId,
							UnionId = @UnionId,
							Title = @Title,
							SubTitle = @SubTitle,
							Status = @Status,
							Types = @Types,
							Groups = @Groups,
							Tag = @Tag,
							Ext = @Ext,
							Price = @Price,
							Prices = @Prices,
							UserId = @UserId,
							ArticleId = @ArticleId
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Returns 1 when a row with this key existed and was removed, 0 otherwise.
        /// </summary>
        public int Delete(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Balance] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();                
                string sql = @"DELETE FROM [Balance] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of Delete(string), returning 1 or 0 the same way.
        /// </summary>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Balance] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 常用方法
		  /// <summary>
		  /// Flips the flag in a single statement: 1 becomes 0, and 0 or NULL becomes 1. Two calls
		  /// on a row holding 1 therefore leave it at 1 again. Returns 0 when no row has this Id.
		  /// </summary>
		  public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update Balance set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// parameters must expose both Orders and Id, for example new { Orders = 5, Id = "a" }.
        /// Passing a collection of such objects updates several rows, one execution per element.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [Balance] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 直接执行SQL

        /// <summary>
        /// Runs the caller's complete SQL as-is and copies the result set into a DataTable.
        /// DataTable.Load reads the reader to its end, so the table is filled before the connection
        /// closes. Column names and types come from the result set.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                IDataReader dr = conn.ExecuteReader(query, parameters);
                dt.Load(dr);
                conn.Close();
            }
            return dt;
        }

		/// <summary>
		/// Inserts the rows in dto.List into Balance, using only the columns named in
		/// dto.ColumnSource. Returns an empty string on success or the exception message on
		/// failure, rather than throwing.
		/// </summary>
		public string ExcelData(BalanceExcelDto dto,string userId,string query, object parameters = null)
		{
			string msg = "";
					 
			List<BalanceDto> list = dto.List; //导出数据
			// The lowered, comma-split names serve as both the column list and the @parameter
			// names. For example, "PayName,Price" gives "insert into [Balance] (payname,price)
			// values (@payname,@price)". Names are not trimmed, so ColumnSource must not have
			// spaces around the commas.
			List<string> columnSource = dto.ColumnSource.ToLower().Split(',').ToList();//需要导出的字段
			List<string> columnName = dto.ColumnName.Split(',').ToList(); //标题
			
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();

				// The transaction makes the import all-or-nothing. If any BalanceDto fails,
				// Rollback discards the rows already inserted in this call.
				using (IDbTransaction tran = conn.BeginTransaction())
				{
					try
					{
						// With list as the parameter, Dapper runs this insert once per element.
						// The transaction is passed explicitly because ADO.NET providers such as
						// SqlClient reject commands on a connection with a pending transaction
						// unless the command is enlisted in it.
						conn.Execute($"insert into [Balance] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, tran);
						tran.Commit();
					}
					catch (Exception e)
					{
						tran.Rollback();
						msg = e.Message;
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

        public override Task<IEnumerable<Balance>> GetAllPagedAsync(Func<Balance, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Balance, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Balance>> GetAllPagedAsync(Func<Balance, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Balance Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Balance> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
