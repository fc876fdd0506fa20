/*
 * Reads and writes rows of the AccountClassify table through Dapper, over the connection that the
 * CalratecDbConnection property supplies. Each method that touches the database opens a connection
 * in a using block, runs one statement or one transaction, and lets the block dispose it, so calls
 * share no open connection and need no set order. Filtering methods take a caller-written SQL
 * fragment that is appended after "WHERE 1=1", with its values bound from the parameters object.
 * Excel export runs a caller-supplied query into a DataTable, and Excel import inserts a list of
 * DTOs using the columns named in the DTO.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;
using System.Linq;
using System;
using System.Threading.Tasks;
using Calratec.Framework.Infrastructure;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using System.Data.OleDb;








namespace Calratec.Framework.Domain.Dao
{
	public class AccountClassifyDao : RepositoryBase<AccountClassify>
	{

		/// <summary>
		/// Fetches one row by its string key. QuerySingleOrDefault gives null when no row has that
		/// Id and throws if more than one does.
		/// </summary>
		public AccountClassify Single (string Id)
		{
			AccountClassify model = new AccountClassify () ;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						FROM AccountClassify 
						WHERE Id=@Id " ;
				model = conn.QuerySingleOrDefault<AccountClassify> (sql, new{ Id = Id}) ;
				conn.Close ();
			}
			return model ;
		}
		
		public AccountClassify Singles (string query, object parameters = null)
		{
			AccountClassify model = new AccountClassify () ;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT  top 1
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						FROM AccountClassify 
						WHERE 1=1 " + query ;
				model = conn.QuerySingleOrDefault<AccountClassify> (sql, parameters) ;
				conn.Close ();
			}
			return model ;
		}
		
		/// <summary>
		/// Async form of Single by Id, with the same null-on-no-match and throw-on-duplicate
		/// behaviour.
		/// </summary>
		public async Task<AccountClassify> SingleAsync (string Id)
		{
			AccountClassify model = new AccountClassify ();
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
	 			string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId 
						FROM AccountClassify 
						WHERE Id=@Id " ;
				model = await conn.QuerySingleOrDefaultAsync<AccountClassify> (sql, new{ Id =Id }) ;
				conn.Close ();
			}
			return model;
		}






		/// <summary>
		/// Dapper's Query buffers by default, so the returned rows stay readable after the using
		/// block has disposed the connection.
		/// </summary>
		public override IEnumerable<AccountClassify> GetAll ()
		{
			IEnumerable<AccountClassify> list ;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId 
						FROM AccountClassify";
				list = conn.Query<AccountClassify> (sql) ;
				conn.Close ();
			}
			return list;
		}
		
		public override async Task<IEnumerable<AccountClassify>> GetAllAsync ()
		{
			IEnumerable<AccountClassify> list ;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId 
						FROM AccountClassify " ;
				list = await conn.QueryAsync<AccountClassify> (sql) ;
				conn.Close ();
			}
			return list;
		}
		
		
		
		
		/// <summary>
		/// COUNT(1) counts every row of the table, with no filter applied.
		/// </summary>
		public override int Count ()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT COUNT(1) FROM AccountClassify " ;
				rel = conn.ExecuteScalar<int> (sql) ;
				conn.Close ();
			}
			return rel;
		}
		
		public override async Task<int> CountAsync ()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT COUNT(1) FROM AccountClassify " ;
				rel = await conn.ExecuteScalarAsync<int> (sql) ;
				conn.Close ();
			}
			return rel;
		}
		
		
		/// <summary>
		/// The fragment rules are the same as in Singles: it needs a leading space and is appended
		/// after "WHERE 1=1", so an empty string returns every row.
		/// </summary>
		public override IEnumerable<AccountClassify> Query (string query, object parameters = null)
		{
			IEnumerable<AccountClassify> list ;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						FROM AccountClassify 
						WHERE 1=1 " + query ;
				list = conn.Query<AccountClassify> (sql, parameters) ;
				conn.Close ();
			}
			return list;
		}
		
		
		/// <summary>
		/// Runs two statements on one connection. The first counts the filtered rows for the out
		/// parameter, and the second fetches the page. Order and pages are appended raw after the
		/// filter, for example " ORDER BY Orders" then " OFFSET 0 ROWS FETCH NEXT 10 ROWS ONLY".
		/// With those values, count reports all matches while the list holds at most 10.
		/// </summary>
		public IEnumerable<AccountClassify> QueryPage(string query,string pages,string order, out int  count,object parameters = null)
		{
			IEnumerable<AccountClassify> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// There is no space after "1=1" here, so the query fragment itself must start with
				// a space, or the SQL is malformed.
				string countsql = @"select count(1) from AccountClassify where 1=1"+query;
				count = conn.ExecuteScalar<int>(countsql, parameters);
				string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						FROM AccountClassify 
						WHERE 1=1 " + query +order+pages;
				list = conn.Query<AccountClassify>(sql, parameters);
				conn.Close();
			}
			return list;
		}


		/// <summary>
		/// Disposing the connection at the end of the using block closes it, even though there is
		/// no explicit Close call here.
		/// </summary>
		public override  async Task<IEnumerable<AccountClassify>> QueryAsync(string query, object parameters = null)
		{
			IEnumerable<AccountClassify> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						FROM AccountClassify 
						WHERE 1=1 " + query;
				list = await conn.QueryAsync<AccountClassify>(sql, parameters);
			}
			return list;
		}
		
		
		/// <summary>
		/// The query is the complete SQL text, sent as is, and the return value is Dapper's
		/// affected-row count.
		/// </summary>
		public override int Execute (string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = query ;
				rel = conn.Execute (sql, parameters) ;
				conn.Close ();
			}
			return rel;
		}
		
		public override async Task<int> ExecuteAsync (string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = query ;
				rel = await conn.ExecuteAsync (sql, parameters) ;
				conn.Close ();
			}
			return rel;
		}


		
		public override int Insert (AccountClassify entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"INSERT INTO [AccountClassify] (
Id,							ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						) VALUES(
@Id,							@ClassifyId,@AccountId,@CreateTime,@CreateId,@Status,@Imgurl,@Title,@Orders,@IsShow,@ParentId
						)" ;
				rel = conn.Execute (sql, entity) ;
				conn.Close ();
			}
			return rel;
		}
		
		public override async Task<int> InsertAsync (AccountClassify entity)
		{
			int  rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"INSERT INTO [AccountClassify] (
Id,							ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						) VALUES(
@Id,							@ClassifyId,@AccountId,@CreateTime,@CreateId,@Status,@Imgurl,@Title,@Orders,@IsShow,@ParentId
						)" ;
				rel = await conn.ExecuteAsync (sql, entity) ;
				conn.Close ();
			}
			return rel;
		}

		
		/// <summary>
		/// The trailing SELECT SCOPE_IDENTITY() returns the identity value that this insert
		/// produced in the same scope. ExecuteScalar&lt;int&gt; converts that value, and it becomes
		/// the return value in place of a row count.
		/// </summary>
		public override int InsertAndGetId (AccountClassify entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"INSERT INTO [AccountClassify] (
Id,							ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						) VALUES(
@Id,							@ClassifyId,@AccountId,@CreateTime,@CreateId,@Status,@Imgurl,@Title,@Orders,@IsShow,@ParentId
						) Select SCOPE_IDENTITY();";
				rel = conn.ExecuteScalar<int> (sql, entity);
				conn.Close ();
			}
			return rel;
		}
		
		public override async Task<int> InsertAndGetIdAsync (AccountClassify entity)
		{
			int  rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"INSERT INTO [AccountClassify] (
Id,							ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						) VALUES(
@Id,							@ClassifyId,@AccountId,@CreateTime,@CreateId,@Status,@Imgurl,@Title,@Orders,@IsShow,@ParentId
						) Select SCOPE_IDENTITY();";
				rel = await conn.ExecuteScalarAsync<int> (sql, entity);
				conn.Close ();
			}
			return rel;
		}
		
		
		public override int BatchAdd (IEnumerable<AccountClassify> entities)
		{
			int rel = 0;
			using (IDbConnection conn = this.CalratecDbConnection) {
				conn.Open ();
				string sql = @"INSERT INTO [AccountClassify] (
Id,							ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						) VALUES(
@Id,							@ClassifyId,@AccountId,@CreateTime,@CreateId,(select top 1 Status from Classify where id=@ClassifyId),(select top 1  Imgurl from Classify where id=@ClassifyId),(select top 1 title Imgurl from Classify where id=@ClassifyId),(select top 1 orders Imgurl from Classify where id=@ClassifyId),1,(select top 1 ParentId Imgurl from Classify where id=@ClassifyId)
						)" ;
				rel = conn.Execute (sql, entities) ;
				conn.Close ();
			}
			return rel;
		}
		
		/// <summary>
		/// This method inserts every column from each entity's own properties, unlike BatchAdd,
		/// which fills several columns from Classify. Dapper executes the statement once per
		/// element and returns the total row count.
		/// </summary>
		public override async Task<int> BatchAddAsync (IEnumerable<AccountClassify> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"INSERT INTO [AccountClassify] (
Id,							ClassifyId,AccountId,CreateTime,CreateId,Status,Imgurl,Title,Orders,IsShow,ParentId
						) VALUES(
@Id,							@ClassifyId,@AccountId,@CreateTime,@CreateId,@Status,@Imgurl,@Title,@Orders,@IsShow,@ParentId
						)" ;
				rel = await conn.ExecuteAsync (sql, entities) ;
				conn.Close ();
			}
			return rel;
		}
		
		/// <summary>
		/// Overwrites every column except Id, including CreateTime and CreateId, so the entity must
		/// carry their current values. The return value is 0 when no row has that Id.
		/// </summary>
		public override int Update (AccountClassify entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"UPDATE [AccountClassify] SET 
						ClassifyId = @ClassifyId,
						AccountId = @AccountId,
						CreateTime = @CreateTime,
						CreateId = @CreateId,
						Status = @Status,
						Imgurl = @Imgurl,
						Title = @Title,
						Orders = @Orders,
						IsShow = @IsShow,
						ParentId = @ParentId
					WHERE Id=@Id " ;
				rel = conn.Execute (sql, entity) ;
				conn.Close ();
			}
			return rel;
		}
		
		public override async Task<int> UpdateAsync (AccountClassify entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"UPDATE [AccountClassify] SET 
						ClassifyId = @ClassifyId,
						AccountId = @AccountId,
						CreateTime = @CreateTime,
						CreateId = @CreateId,
						Status = @Status,
						Imgurl = @Imgurl,
						Title = @Title,
						Orders = @Orders,
						IsShow = @IsShow,
						ParentId = @ParentId
					WHERE Id=@Id " ;
				rel = await conn.ExecuteAsync (sql, entity) ;
				conn.Close ();
			}
			return rel;
		}
		





		/// <summary>
		/// Removes the row with this string key and returns 1, or 0 when no row matches.
		/// </summary>
		public int Delete (string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"DELETE FROM [AccountClassify] WHERE Id = @Id " ;
				rel = conn.Execute (sql, new{ Id = Id }) ;
				conn.Close ();
			}
			return rel;
		}
		
		/// <summary>
		/// Unlike the query methods, the fragment follows WHERE directly with no "1=1" before it,
		/// so it must be a complete condition.
		/// </summary>
		public int DeleteWhere (string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"DELETE FROM [AccountClassify] WHERE  " + query ;
				rel = conn.Execute (sql, parameters) ;
				conn.Close ();
			}
			return rel;
		}
		
		public async Task<int> DeleteAsync (string Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				string sql = @"DELETE FROM [AccountClassify] WHERE Id = @Id " ;
				rel = await conn.ExecuteAsync (sql, new{ Id =Id}) ;
				conn.Close ();
			}
			return rel;
		}
		
		#region 更改是否显示

/// <summary>
/// 更改是否显示
/// </summary>
/// <param name="Id">主键</param>
		public int UpdateIsShow(string Id)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
			{
				conn.Open();
				// Flips the flag. A 1 becomes 0, and any other value, including 0 or NULL, becomes
				// 1. Calling it twice on a row that starts at 1 ends at 1 again.
				string sql = @"update AccountClassify set isshow=case when isshow=1 then 0 else 1 end where Id=@Id" ;
				rel = conn.Execute(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}
		#endregion
		#region 更新排序
/// <summary>
///更新排序
/// </summary>
		public int UpdateOrders(object parameters = null)
		{
			int rel = 0;
			using (var conn = CalratecDbConnection)
			{
				conn.Open();
				// The parameters object must expose Id and Orders. When it is a collection of such
				// objects, Dapper runs the update once per item, which lets several sort positions
				// be saved in one call.
				string sql = @"update [AccountClassify] set Orders=@Orders WHERE  Id=@Id";
				rel = conn.Execute(sql,parameters);
				conn.Close();
			}
			return rel;
		}
		#endregion

		#region 导出excel

		/// <summary>
		/// 导出excel传值
		/// </summary>
		public DataTable QueryExcelTable(string query, object parameters = null)
		{
			// The query is complete SQL, not a fragment. DataTable.Load reads the result into
			// memory before the connection closes, so the table stays usable afterwards.
			DataTable dt = new DataTable();
			using (IDbConnection conn = CalratecDbConnection) {
				conn.Open ();
				IDataReader reader = conn.ExecuteReader(query, parameters);
				dt.Load(reader);
				conn.Close ();
			}

			return dt;
		}
		/// <summary>
		/// 导入excel
		/// </summary>
		public string ExcelData(AccountClassifyExcelDto dto, string userId,string query, object parameters = null)
		{
			string rel = "";
			List<AccountClassifyDto> list = dto.List;
			// The lowercased source columns supply both the column list and the parameter names.
			// For example, "Id,Title" produces "insert into [AccountClassify] (id,title) values
			// (@id,@title)".
			List <string> columnSource = dto.ColumnSource.ToLower().Split(',').ToList();
			List<string> columnName = dto.ColumnName.Split(',').ToList();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				using (var trans = conn.BeginTransaction())
				{
					try
					{
						// Passing the list runs the insert once per DTO inside the single
						// transaction. If any row fails, the rollback undoes all of them, and the
						// method returns the exception message instead of an empty string.
						conn.Execute($"insert into [AccountClassify] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, trans);
						trans.Commit();
					}
					catch (Exception ex)
					{
						trans.Rollback();
						rel = ex.Message;
					}
				}
				conn.Close();
			} 


					

			return rel;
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

        public override Task<IEnumerable<AccountClassify>> GetAllPagedAsync(Func<AccountClassify, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<AccountClassify, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<AccountClassify>> GetAllPagedAsync(Func<AccountClassify, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override AccountClassify Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<AccountClassify> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
