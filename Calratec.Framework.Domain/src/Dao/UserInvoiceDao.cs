/*
 * Reads and writes rows of the UserInvoice table in SQL Server through Dapper, which maps result
 * columns to UserInvoice properties by name and binds @name parameters from the properties of the
 * object passed in. Every method takes a fresh connection from CalratecDbConnection inside a using
 * block, opens it, runs its statement and disposes it, so calls share no connection. The one
 * transaction, in the bulk import, lives and ends within its single call. Filtered reads and
 * deletes take raw SQL fragments from the caller and concatenate them into the statement, while
 * values travel separately as Dapper parameters. Many synchronous methods have an async twin that
 * runs the same SQL.
 */
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;

using Dapper;
using Calratec.Framework.Domain.Repositories;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using System;
using Calratec.Framework.Infrastructure;

namespace Calratec.Framework.Domain.Dao
{
	 /// <summary>
	 /// Fills in the RepositoryBase&lt;UserInvoice&gt; overrides with hand-written SQL. It adds
	 /// string-keyed lookup and delete, a counted page query, a visibility toggle, an ordering
	 /// update and a column-driven bulk insert.
	 /// </summary>
	 public class UserInvoiceDao: RepositoryBase<UserInvoice>
	 {

	 /// <summary>
	 /// Looks up one row by its string Id with the full column list.
	 /// </summary>
	 public  UserInvoice Single(string Id)
		{
			UserInvoice mode = new UserInvoice();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						FROM UserInvoice 
						WHERE Id=@Id ";
				// The placeholder object is replaced by the query result, so a missing Id returns
				// null rather than an empty UserInvoice; more than one matching row makes
				// QuerySingleOrDefault throw.
				mode = conn.QuerySingleOrDefault<UserInvoice>(sql, new { Id = Id });
				conn.Close();
			}
			return mode;
		}
        public UserInvoice Singles(string query, object parameters = null)
		{
			UserInvoice mode = new UserInvoice();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT  top 1
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						FROM UserInvoice 
						WHERE 1=1 " + query;
				// TOP 1 keeps QuerySingleOrDefault from throwing when several rows match, but with
				// no ORDER BY the row picked among several is not fixed; no match gives null.
				mode = conn.QuerySingleOrDefault<UserInvoice>(sql, parameters);
				conn.Close();
			}
			return mode;
		}
        /// <summary>
        /// Async twin of Single(string): same SQL, and null when no row has that Id.
        /// </summary>
        public async Task<UserInvoice> SingleAsync(string Id)
        {
            UserInvoice model = new UserInvoice();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime 
						FROM UserInvoice 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<UserInvoice>(sql, new { Id = Id });
                conn.Close();
            }
            return model;
        }
        public override  IEnumerable<UserInvoice> GetAll()
		{
			IEnumerable<UserInvoice> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime 
						FROM UserInvoice";
                // Dapper's Query buffers by default, so the rows are fully read into the list
                // before the using block disposes the connection.
                list = conn.Query<UserInvoice>(sql);
				conn.Close();
			}
			return list;
		}
        public override async Task<IEnumerable<UserInvoice>> GetAllAsync()
        {
            IEnumerable<UserInvoice> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime 
						FROM UserInvoice ";
                list = await conn.QueryAsync<UserInvoice>(sql);
                conn.Close();
            }
            return list;
        }
        public override int Count()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// COUNT(1) counts every row of the table, so an empty table gives 0.
				string sql = @"SELECT COUNT(1) FROM UserInvoice ";
                rel = conn.ExecuteScalar<int>(sql);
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
                string sql = @"SELECT COUNT(1) FROM UserInvoice ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }
        public override IEnumerable<UserInvoice> Query(string query, object parameters = null)
		{
			IEnumerable<UserInvoice> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						FROM UserInvoice 
						WHERE 1=1 " + query;
                list = conn.Query<UserInvoice>(sql, parameters);
				conn.Close();
			}
			return list;
		}
        /// <summary>
        /// Returns one page of matching rows and, through count, the total number of matches across
        /// all pages.
        /// </summary>
        public  IEnumerable<UserInvoice> QueryPage(string query, string pages, string order, out int count, object parameters = null)
		{
			IEnumerable<UserInvoice> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
                // Unlike the main select, this string has no space after "1=1", so query must
                // begin with a space, e.g. " AND Status=@Status". The count ignores order and
                // pages, so it is the full match total.
                string findSql = "select count(1) from UserInvoice where 1=1" + query;
                count = conn.ExecuteScalar<int>(findSql, parameters);
                // Fragments are appended as query, then order, then pages. For example, order "
                // ORDER BY CreateTime DESC" with pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY"
                // yields rows 21 to 30; SQL Server accepts OFFSET/FETCH only after an ORDER BY.
                string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						FROM UserInvoice 
						WHERE 1=1 " + query + order + pages;
				list = conn.Query<UserInvoice>(sql, parameters);
				conn.Close();
			}
			return list;
		}
        /// <summary>
        /// Async twin of Query: identical SQL and the same leading-connective rule for the query
        /// fragment.
        /// </summary>
        public override async Task<IEnumerable<UserInvoice>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<UserInvoice> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						FROM UserInvoice 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<UserInvoice>(sql, parameters);
            }
            return list;
        }
        /// <summary>
        /// Runs query as a complete statement, with no prefix added. It returns the affected-row
        /// count Dapper reports.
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
        public override int Insert(UserInvoice entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [UserInvoice] (
Id,							Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						) VALUES(
@Id,							@Types,@CompanyName,@CompanyCode,@CompanyAddress,@CompanyTel,@Bank,@Account,@Name,@Tel,@Address,@Addressx,@Province,@City,@Area,@Street,@Status,@ExtTag,@ExtFlag,@ExtMore,@UserId,@CreateTime
						)";
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}
        public override async Task<int> InsertAsync(UserInvoice entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserInvoice] (
Id,							Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						) VALUES(
@Id,							@Types,@CompanyName,@CompanyCode,@CompanyAddress,@CompanyTel,@Bank,@Account,@Name,@Tel,@Address,@Addressx,@Province,@City,@Area,@Street,@Status,@ExtTag,@ExtFlag,@ExtMore,@UserId,@CreateTime
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Inserts like Insert, then in the same batch selects SCOPE_IDENTITY(), the identity value
        /// produced by this insert's scope.
        /// </summary>
        public override int InsertAndGetId(UserInvoice entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [UserInvoice] (
Id,							Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						) VALUES(
@Id,							@Types,@CompanyName,@CompanyCode,@CompanyAddress,@CompanyTel,@Bank,@Account,@Name,@Tel,@Address,@Addressx,@Province,@City,@Area,@Street,@Status,@ExtTag,@ExtFlag,@ExtMore,@UserId,@CreateTime
						) Select SCOPE_IDENTITY();";
                // SCOPE_IDENTITY() comes back as a decimal, so the untyped scalar is converted
                // with Convert.ToInt32 instead of being read as int directly.
                rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
				conn.Close();
			}
			return rel;
		}
        public override async Task<int> InsertAndGetIdAsync(UserInvoice entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserInvoice] (
Id,							Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						) VALUES(
@Id,							@Types,@CompanyName,@CompanyCode,@CompanyAddress,@CompanyTel,@Bank,@Account,@Name,@Tel,@Address,@Addressx,@Province,@City,@Area,@Street,@Status,@ExtTag,@ExtFlag,@ExtMore,@UserId,@CreateTime
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// When given an enumerable, Dapper runs the insert once per element and sums the affected
        /// rows. Three entities give 3, and an empty sequence gives 0.
        /// </summary>
        public override int BatchAdd(IEnumerable<UserInvoice> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [UserInvoice] (
Id,							Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						) VALUES(
@Id,							@Types,@CompanyName,@CompanyCode,@CompanyAddress,@CompanyTel,@Bank,@Account,@Name,@Tel,@Address,@Addressx,@Province,@City,@Area,@Street,@Status,@ExtTag,@ExtFlag,@ExtMore,@UserId,@CreateTime
						)";
                // Each element is a separate statement on this connection with no transaction, so
                // an error partway leaves the earlier rows inserted.
                rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}
        public override async Task<int> BatchAddAsync(IEnumerable<UserInvoice> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [UserInvoice] (
Id,							Types,CompanyName,CompanyCode,CompanyAddress,CompanyTel,Bank,Account,Name,Tel,Address,Addressx,Province,City,Area,Street,Status,ExtTag,ExtFlag,ExtMore,UserId,CreateTime
						) VALUES(
@Id,							@Types,@CompanyName,@CompanyCode,@CompanyAddress,@CompanyTel,@Bank,@Account,@Name,@Tel,@Address,@Addressx,@Province,@City,@Area,@Street,@Status,@ExtTag,@ExtFlag,@ExtMore,@UserId,@CreateTime
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Overwrites every non-key column, including UserId and CreateTime, with the entity's
        /// values for the row whose Id matches. A partly filled entity therefore writes its nulls
        /// or defaults, and no match returns 0.
        /// </summary>
        public override int Update(UserInvoice entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"UPDATE [UserInvoice] SET 
							Types = @Types,
							CompanyName = @CompanyName,
							CompanyCode = @CompanyCode,
							CompanyAddress = @CompanyAddress,
							CompanyTel = @CompanyTel,
							Bank = @Bank,
							Account = @Account,
							Name = @Name,
							Tel = @Tel,
							Address = @Address,
							Addressx = @Addressx,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							Status = @Status,
							ExtTag = @ExtTag,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							UserId = @UserId,
							CreateTime = @CreateTime
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}
        public override async Task<int> UpdateAsync(UserInvoice entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [UserInvoice] SET 
							Types = @Types,
							CompanyName = @CompanyName,
							CompanyCode = @CompanyCode,
							CompanyAddress = @CompanyAddress,
							CompanyTel = @CompanyTel,
							Bank = @Bank,
							Account = @Account,
							Name = @Name,
							Tel = @Tel,
							Address = @Address,
							Addressx = @Addressx,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							Status = @Status,
							ExtTag = @ExtTag,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							UserId = @UserId,
							CreateTime = @CreateTime
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Deletes by string Id and returns the rows removed, 0 when the Id is absent.
        /// </summary>
        public  int Delete(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"DELETE FROM [UserInvoice] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id = Id});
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
                string sql = @"DELETE FROM [UserInvoice] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async twin of Delete(string), with the same SQL and return value.
        /// </summary>
        public  async Task<int> DeleteAsync(string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"DELETE FROM [UserInvoice] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id});
				conn.Close();
			}
			return rel;
		}
        
        /// <summary>
        /// Flips the isshow column of one row and returns the affected rows.
        /// </summary>
        public  int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The CASE maps 1 to 0 and every other value, including 0 and NULL, to 1. So a
                // NULL flag becomes 1 on the first call and 0 on the second.
                string sql = @"update UserInvoice set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// The parameters object must expose Orders and Id, e.g. new { Orders = 5, Id = "x" }. It
        /// sets that one row's Orders value and returns the affected rows.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [UserInvoice] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Runs query as a complete statement and copies the result set into a DataTable. The
        /// columns are whatever the SQL selects.
        /// </summary>
        public System.Data.DataTable QueryExcelTable(string query, object parameters = null)
        {
        
            System.Data.DataTable dt = new System.Data.DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                IDataReader idr = conn.ExecuteReader(query, parameters);
                // DataTable.Load reads the whole reader here, while the connection is still open;
                // the filled table stays usable after the connection is disposed.
                dt.Load(idr);
                conn.Close();
            }
            return dt;
        }

        /// <summary>
        /// Bulk-inserts dto.List into UserInvoice using only the columns named in dto.ColumnSource.
        /// It returns an empty string on success or the exception message on failure.
        /// </summary>
        public string ExcelData(UserInvoiceExcelDto dto, string userId, string query, object parameters = null)
        {
            string value = "";
            List<UserInvoiceDto> listData = dto.List;
            // Column names are lower-cased and split on commas with no trimming, so "Name, Tel"
            // yields "name" and " tel" with a leading space.
            List<string> columnSourceList = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> columnNameList = dto.ColumnName.Split(',').ToList();
            using (IDbConnection _DbConnection = CalratecDbConnection)
            {
                _DbConnection.Open();
                using (IDbTransaction tran = _DbConnection.BeginTransaction())
                {
                    try
                    {
                        // Each listed name serves as both column and parameter. ColumnSource
                        // "Name,Tel" becomes insert into [UserInvoice] (name,tel) values
                        // (@name,@tel), run once per list element inside the transaction.
                        _DbConnection.Execute($"insert into [UserInvoice] ({string.Join(",", columnSourceList)}) values (@{string.Join(",@", columnSourceList)})", listData, tran);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any failing row rolls back the whole transaction, so either every
                        // element is inserted or none is.
                        tran.Rollback();
                        value = ex.Message;
                    }
                }
                _DbConnection.Close();
            }
            return value;
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<UserInvoice>> GetAllPagedAsync(Func<UserInvoice, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<UserInvoice, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<UserInvoice>> GetAllPagedAsync(Func<UserInvoice, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override UserInvoice Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<UserInvoice> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
