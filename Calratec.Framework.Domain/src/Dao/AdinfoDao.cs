/*
 * Reads and writes rows of the Adinfo table through Dapper, one SQL statement per method. Each
 * method takes a connection from the inherited CalratecDbConnection inside a using block, opens
 * it, runs its statement and returns the mapped result before the block disposes the connection.
 * Most methods come in sync and async pairs that share identical SQL. Filtering methods append the
 * caller's SQL fragment after a fixed WHERE 1=1 and hand the caller's parameter object to Dapper,
 * so values bind as parameters while the fragment itself is taken verbatim. Writes bind entity
 * properties by name to the matching @ placeholders, and the spreadsheet import wraps its batch
 * insert in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using System.Data;
using System.Dynamic;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{	
	/// <summary>
	/// 广告位管理
	/// </summary>
	public class AdinfoDao : RepositoryBase<Adinfo>
	{
		/// <summary>
		/// 通过Id得到一个对象实体
		/// </summary>
		public Adinfo Single(string Id) 
		{
			Adinfo model = new Adinfo();
					
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						FROM Adinfo 
						WHERE Id=@Id ";
				// QuerySingleOrDefault replaces the placeholder created above, so Single returns
				// null when no row has this Id and throws if more than one row shares it.
				model = conn.QuerySingleOrDefault<Adinfo>(sql, new { @Id=Id});
				conn.Close();
			}
			return model;
		}

		/// <summary>
		/// 通过条件得到一个对象实体
		/// </summary>
		public Adinfo Singles(string query,object parameters = null)
		{
			Adinfo model = new Adinfo();
			
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// TOP 1 caps the result at one row, so unlike Single this never throws for several
				// matches; without an ORDER BY in query, which matching row comes back is left to
				// the database. query follows the trailing space of WHERE 1=1, so it is expected
				// to read like " AND Status=@Status", with its values supplied through parameters;
				// null is returned when nothing matches.
				string sql = @"SELECT  top 1
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						FROM Adinfo 
						WHERE 1=1 " + query;

				model = conn.QuerySingleOrDefault<Adinfo>(sql, parameters);
				conn.Close();
			}
			
			return model;
		}
		
		/// <summary>
		/// 通过Id得到一个对象实体
		/// </summary>
		public async Task<Adinfo> SingleAsync(string Id) 
		{
			Adinfo model = new Adinfo();
					
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status 
						FROM Adinfo 
						WHERE Id=@Id ";
				// Same SQL and null-on-no-match behavior as Single, with the query awaited.
				model = await conn.QuerySingleOrDefaultAsync<Adinfo>(sql, new { @Id=Id});
				conn.Close();
			}
			return model;
		}

		/// <summary>
		/// 所有的数据，请尽量少用此方法，避免返回太多数据
		/// </summary>
		public override IEnumerable<Adinfo> GetAll()
		{
			IEnumerable<Adinfo> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status 
						FROM Adinfo";
				// No filter or limit applies, and Dapper's default buffered query reads every row
				// before returning, so the whole table sits in memory and the list stays usable
				// after the connection is disposed.
				list = conn.Query<Adinfo>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 所有的数据，请尽量少用此方法，避免返回太多数据
		/// </summary>
		public override async Task<IEnumerable<Adinfo>> GetAllAsync()
		{
			IEnumerable<Adinfo> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status 
						FROM Adinfo ";
				// Awaited form of GetAll with the same unfiltered SELECT.
				list = await conn.QueryAsync<Adinfo>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
        /// 返回数据总数
        /// </summary>
        /// <returns></returns>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                // COUNT(1) counts every row regardless of IsShow or Status; ExecuteScalar<int>
                // maps the single value to the result.
                string sql = "SELECT COUNT(1) FROM Adinfo ";
                rel = con.ExecuteScalar<int>(sql);
                con.Close();
            }
            return rel;
        }

        /// <summary>
        /// 返回数据总数
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT COUNT(1) FROM Adinfo ";
				// Awaited form of Count over the same unfiltered table.
				rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
            return rel;
        }
		
		/// <summary>
		/// 根据条件得到一组数据
		/// </summary>
		public override IEnumerable<Adinfo> Query(string query,object parameters = null)
		{
			IEnumerable<Adinfo> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();				
				// An empty query returns all rows; otherwise it must start with a conjunction such
				// as " AND Groups=@Groups" because it is glued after WHERE 1=1.
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						FROM Adinfo 
						WHERE 1=1 "+query;
				list = conn.Query<Adinfo>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 根据条件得到一组数据
		/// </summary>
		public IEnumerable<Adinfo> QueryPage(string  query, string pages,string order,out int count,object parameters = null)
		{
			IEnumerable<Adinfo> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// The count runs first with the same filter and parameters but without order and
				// pages, so count holds the total across all pages while the list holds only one
				// slice. Here query is appended straight after 1=1 with no space between, so a
				// fragment must begin with its own leading space.
				string countsql = "select count(1) from Adinfo where 1=1" + query;
				count = conn.ExecuteScalar<int>(countsql, parameters);
				// order and pages are appended raw after the filter, order first, so together they
				// must form valid trailing clauses for this SELECT.
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						FROM Adinfo 
						WHERE 1=1 "+query + order + pages;
				list = conn.Query<Adinfo>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// 根据条件得到一组数据
		/// </summary>
		public override async Task<IEnumerable<Adinfo>> QueryAsync(string query,object parameters = null)
		{
			IEnumerable<Adinfo> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();				
				string sql = @"SELECT 
						Id,Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						FROM Adinfo 
						WHERE 1=1 "+query;
				// Same SELECT and fragment rules as Query, with the query awaited.
				list = await conn.QueryAsync<Adinfo>(sql, parameters);
			}
			return list;            
		}

		/// <summary>
		/// Runs the caller's complete statement unchanged, not a fragment; the result is the
		/// affected-row count Dapper reports, so it suits INSERT, UPDATE or DELETE statements.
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
		/// Same contract as Execute: the full statement is sent as given and the affected-row count
		/// is awaited.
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
		/// 添加一个对象实体，并返回受影响行数
		/// </summary>
		public override int Insert(Adinfo entity)
		{
			int rel = 0;
          
		  	using (IDbConnection con = CalratecDbConnection)
		  	{
				con.Open();
				// Id is written explicitly from the entity along with every other column, so the
				// value the caller placed in Id is the one stored; each @ name binds to the Adinfo
				// property of the same name.
				string sql =@"INSERT INTO [Adinfo] (
Id,							Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						) VALUES(
@Id,							@Title,@SubTitle,@Urls,@Orders,@Imgurl,@IsShow,@Position,@Linktype,@StartTime,@EndTime,@ExtFlag,@ExtMore,@Ext,@CreateName,@CreateId,@CreateTime,@Types,@Groups,@Status
						)";
				rel = con.Execute(sql, entity);
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 添加一个对象实体，并返回受影响行数
		/// </summary>
		public override async Task<int> InsertAsync(Adinfo entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql =@"INSERT INTO [Adinfo] (
Id,							Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						) VALUES(
@Id,							@Title,@SubTitle,@Urls,@Orders,@Imgurl,@IsShow,@Position,@Linktype,@StartTime,@EndTime,@ExtFlag,@ExtMore,@Ext,@CreateName,@CreateId,@CreateTime,@Types,@Groups,@Status
						)";
				// Awaited form of Insert with the same column list.
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 添加一个对象实体，并返回自增ID
		/// </summary>
		public override int InsertAndGetId(Adinfo entity)
		{
			int rel = 0;
          
            using (IDbConnection con = CalratecDbConnection)
            {
				con.Open();
				// The trailing SELECT SCOPE_IDENTITY() runs in the same batch, so ExecuteScalar
				// returns the identity value generated by this INSERT; SQL Server yields it as a
				// decimal, which Convert.ToInt32 turns into the int result.
				string sql =@"INSERT INTO [Adinfo] (
Id,							Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						) VALUES(
@Id,							@Title,@SubTitle,@Urls,@Orders,@Imgurl,@IsShow,@Position,@Linktype,@StartTime,@EndTime,@ExtFlag,@ExtMore,@Ext,@CreateName,@CreateId,@CreateTime,@Types,@Groups,@Status
						) Select SCOPE_IDENTITY();";
				rel = Convert.ToInt32(con.ExecuteScalar(sql, entity));
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 添加一个对象实体，并返回自增ID
		/// </summary>
		public override async Task<int> InsertAndGetIdAsync(Adinfo entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql =@"INSERT INTO [Adinfo] (
Id,							Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						) VALUES(
@Id,							@Title,@SubTitle,@Urls,@Orders,@Imgurl,@IsShow,@Position,@Linktype,@StartTime,@EndTime,@ExtFlag,@ExtMore,@Ext,@CreateName,@CreateId,@CreateTime,@Types,@Groups,@Status
						) Select SCOPE_IDENTITY();";
				// Awaited form of InsertAndGetId; the scalar is converted the same way.
				rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 批量添加实体列表，并返回受影响行数
		/// </summary>
		public override int BatchAdd(IEnumerable<Adinfo> entities)
		{
			int rel = 0;

			using (IDbConnection con = CalratecDbConnection)
			{
				con.Open();
				string sql = @"INSERT INTO [Adinfo] (
Id,							Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						) VALUES(
@Id,							@Title,@SubTitle,@Urls,@Orders,@Imgurl,@IsShow,@Position,@Linktype,@StartTime,@EndTime,@ExtFlag,@ExtMore,@Ext,@CreateName,@CreateId,@CreateTime,@Types,@Groups,@Status
						)";
				// Given a sequence, Dapper runs the INSERT once per element and sums the affected
				// counts, so three entities yield 3 and an empty sequence yields 0. No transaction
				// wraps the loop, so rows inserted before a failing element remain.
				rel = con.Execute(sql, entities);
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 批量添加实体列表，并返回受影响行数
		/// </summary>
		public override async Task<int> BatchAddAsync(IEnumerable<Adinfo> entities)
		{
			int rel = 0;

			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Adinfo] (
Id,							Title,SubTitle,Urls,Orders,Imgurl,IsShow,Position,Linktype,StartTime,EndTime,ExtFlag,ExtMore,Ext,CreateName,CreateId,CreateTime,Types,Groups,Status
						) VALUES(
@Id,							@Title,@SubTitle,@Urls,@Orders,@Imgurl,@IsShow,@Position,@Linktype,@StartTime,@EndTime,@ExtFlag,@ExtMore,@Ext,@CreateName,@CreateId,@CreateTime,@Types,@Groups,@Status
						)";
				// Awaited form of BatchAdd with the same per-element execution.
				rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 修改一个对象实体，并返回受影响行数
		/// </summary>
		public override int Update(Adinfo entity)
		{
			int rel = 0;

			using (IDbConnection con = CalratecDbConnection)
			{
				con.Open();
				// Every column but Id is overwritten, including CreateName, CreateId and
				// CreateTime, so an entity filled only partly writes its default values into the
				// missing columns; Id only selects the row, and 0 is returned when no row has it.
				string sql = @"UPDATE [Adinfo] SET 
							Title = @Title,
							SubTitle = @SubTitle,
							Urls = @Urls,
							Orders = @Orders,
							Imgurl = @Imgurl,
							IsShow = @IsShow,
							Position = @Position,
							Linktype = @Linktype,
							StartTime = @StartTime,
							EndTime = @EndTime,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext,
							CreateName = @CreateName,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Types = @Types,
							Groups = @Groups,
							Status = @Status
						WHERE Id=@Id ";
				rel = con.Execute(sql, entity);
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 修改一个对象实体，并返回受影响行数
		/// </summary>
		public override async Task<int> UpdateAsync(Adinfo entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"UPDATE [Adinfo] SET 
							Title = @Title,
							SubTitle = @SubTitle,
							Urls = @Urls,
							Orders = @Orders,
							Imgurl = @Imgurl,
							IsShow = @IsShow,
							Position = @Position,
							Linktype = @Linktype,
							StartTime = @StartTime,
							EndTime = @EndTime,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext,
							CreateName = @CreateName,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Types = @Types,
							Groups = @Groups,
							Status = @Status
						WHERE Id=@Id ";
				// Awaited form of Update with the same full-column overwrite.
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// 通过Id删除一个对象实体，并返回受影响行数
		/// </summary>
		public int Delete(string Id)
		{
			int rel = 0;
           
            using (IDbConnection con = CalratecDbConnection)
            {
				con.Open();
				// new {Id} creates an anonymous object whose property name Id binds to @Id; 0 is
				// returned when no row matches.
				string sql =@"DELETE FROM [Adinfo] WHERE Id = @Id ";
				rel = con.Execute(sql, new {Id});
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 根据条件删除一个对象实体，并返回受影响行数
		/// </summary>
		public int DeleteWhere(string query, object parameters = null)
		{
			int rel = 0;

			using (IDbConnection con = CalratecDbConnection)
			{
				con.Open();
				// query follows WHERE directly, so it must be a complete condition such as
				// "Status=@Status" rather than an AND fragment; an empty string leaves the
				// statement ending in WHERE, which the database rejects.
				string sql = @"DELETE FROM [Adinfo] WHERE  " + query;
				rel = con.Execute(sql, parameters);
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 通过Id删除一个对象实体，并返回受影响行数
		/// </summary>
		public async Task<int> DeleteAsync(string Id)
		{
			int rel = 0;
           
            using (IDbConnection conn = CalratecDbConnection)
            {
				conn.Open();
				string sql =@"DELETE FROM [Adinfo] WHERE Id = @Id ";
				// Awaited form of Delete, binding Id the same way.
				rel = await conn.ExecuteAsync(sql, new {Id});
				conn.Close();
			}
			return rel;
		}
		
		/// <summary>
		/// 批量修改状态,是否显示
		/// </summary>
		public int UpdateIsShow(string Id)
		{
			int rel = 0;

			using (IDbConnection con = CalratecDbConnection)
			{
				con.Open();
				// Flips one row's flag: 1 becomes 0, 0 becomes 1, and NULL also becomes 1 because
				// NULL=1 is not true and falls to the ELSE branch.
				string sql = @"update Adinfo set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
				rel = con.Execute(sql,new {Id});
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 修改顺序
		/// </summary>
		public int UpdateOrders(object parameters = null)
		{
			int rel = 0;
			using (IDbConnection con = CalratecDbConnection)
			{
				con.Open();
				// parameters must expose Orders and Id properties; passing a sequence of such
				// objects makes Dapper run the update once per element and return the summed
				// count.
				string sql = @"update [Adinfo] set Orders=@Orders WHERE  Id=@Id";
				rel = con.Execute(sql, parameters);
				con.Close();
			}
			return rel;
		}

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="query"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public DataTable QueryExcelTable(string query,object parameters = null)
		{
			DataTable dt = new DataTable();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// query is a whole SELECT, not a fragment; DataTable.Load reads the reader to its
				// end and builds columns from the result's schema, so the table is filled before
				// the connection closes.
				IDataReader rdr = conn.ExecuteReader(query, parameters);
				dt.Load(rdr);
				conn.Close();
			}
			return dt;
		}

		public string ExcelData(AdinfoExcelDto dto, string userId, string query, object parameters = null)
		{
			string msg = "";
			List<AdinfoDto> list = dto.List;
			// ColumnSource is lower-cased and split on commas to give both the column list and the
			// parameter names, so "Title,Orders" becomes insert into [Adinfo] (title,orders)
			// values (@title,@orders); names must not carry spaces around the commas.
			List<string> nameSource = dto.ColumnSource.ToLower().Split(',').ToList();
			List<string> names = dto.ColumnName.Split(',').ToList();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// Passing the list makes Dapper run the INSERT once per AdinfoDto inside this
				// transaction, so either every row is committed or, on the first failure, all are
				// rolled back; an empty list inserts nothing and commits.
				using (var transaction = conn.BeginTransaction())
				{
					try
					{
						//全部正常执行
						conn.Execute($"insert into [Adinfo] ({string.Join(",", nameSource)}) values (@{string.Join(",@", nameSource)})", list, transaction);
						transaction.Commit();
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						// The exception is not rethrown, so this message is the only failure
						// signal and callers must treat a non-empty return as failure and an empty
						// string as success.
						msg = ex.Message;
					}
				}
				conn.Close();
			}

			return msg;
		}

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Adinfo>> GetAllPagedAsync(Func<Adinfo, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Adinfo, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Adinfo>> GetAllPagedAsync(Func<Adinfo, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Adinfo Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Adinfo> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
