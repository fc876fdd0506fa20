/*
 * Reads and writes rows of the Operate table (Id, MenuId, ButtonId, PowerId) as Operate entities
 * through Dapper, with most operations offered as a synchronous and an awaitable pair. Every
 * method takes a connection from CalratecDbConnection, opens it, runs one statement and lets the
 * using block dispose it, so no state is kept between calls. Filtered reads append a
 * caller-written SQL fragment after "WHERE 1=1", and its @-named placeholders are bound from the
 * parameters object.
 */
using System.Data;
using Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Repositories;
using System;
using Calratec.Framework.Domain.Entities;
using Operate = Calratec.Framework.Domain.Entities.Model.Operate;

namespace Calratec.Framework.Domain.Dao
{
	public class OperateDao : RepositoryBase<Operate>
	{
		/// <summary>
		/// Returns the row whose Id matches; QuerySingleOrDefault overwrites the pre-built Operate,
		/// so a missing Id yields the type's default rather than an empty entity.
		/// </summary>
		public override Operate Single(int Id)
		{
			Operate model = new Operate();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId
						FROM Operate 
						WHERE Id=@Id ";
				model = conn.QuerySingleOrDefault<Operate>(sql, new { Id = Id });
				conn.Close();
			}
			return model;
		}

		public Operate Singles(string query, object parameters = null)
		{
			Operate model = new Operate();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT  top 1
						Id,MenuId,ButtonId,PowerId
						FROM Operate 
						WHERE 1=1 " + query;
				model = conn.QuerySingleOrDefault<Operate>(sql, parameters);
				conn.Close();
			}
			return model;
		}
		
		public async override Task<Operate> SingleAsync(int Id)
		{
			Operate model = new Operate();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId 
						FROM Operate 
						WHERE Id=@Id ";
				model = await conn.QuerySingleOrDefaultAsync<Operate>(sql, new { Id = Id });
				conn.Close();
			}
			return model;
		}

		
		/// <summary>
		/// Dapper's Query buffers by default, so the rows are already read into memory before the
		/// connection is disposed.
		/// </summary>
		public override IEnumerable<Operate> GetAll()
		{
			IEnumerable<Operate> rel = new List<Operate>();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId 
						FROM Operate";

				rel = conn.Query<Operate>(sql);
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<IEnumerable<Operate>> GetAllAsync()
		{
			IEnumerable<Operate> list = new List<Operate>();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId 
						FROM Operate ";

				list = await conn.QueryAsync<Operate>(sql);
				conn.Close();
			}
			return list;
		}
	
		/// <summary>
		/// Counts every row in the table with no filter.
		/// </summary>
		public override int Count()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT COUNT(1) FROM Operate ";
				rel = conn.ExecuteScalar<int>(sql);
				conn.Close();
			}
			return rel;
		}
	
		public async override Task<int> CountAsync()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT COUNT(1) FROM Operate ";
				rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Same fragment rule as Singles: query must start with whitespace and a connective such as
		/// " AND ", and an empty query returns all rows.
		/// </summary>
		public override IEnumerable<Operate> Query(string query, object parameters = null)
		{
			IEnumerable<Operate> rel = new List<Operate>();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId
						FROM Operate 
						WHERE 1=1 " + query;

				rel = conn.Query<Operate>(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		/// <summary>
		/// Runs two statements on one connection, so count is the total matching rows before paging
		/// while the returned rows are only one page.
		/// </summary>
		public IEnumerable<Operate> QueryPage(string query, string pages, string order, out int count, object parameters = null)
		{
			IEnumerable<Operate> rel = new List<Operate>();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				// There is no space after "1=1" here, so query must begin with whitespace or the
				// count SQL is malformed.
				string sqlCount = @"select count(1) from Operate where 1=1" + query;
				count = conn.ExecuteScalar<int>(sqlCount, parameters);
				// Text is joined as query, then order, then pages; pages follows order directly,
				// so a SQL Server OFFSET/FETCH clause in pages needs an ORDER BY in order.
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId
						FROM Operate 
						WHERE 1=1 " + query + order + pages;

				rel = conn.Query<Operate>(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<IEnumerable<Operate>> QueryAsync(string query, object parameters = null)
		{
			IEnumerable<Operate> list = new List<Operate>();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						Id,MenuId,ButtonId,PowerId
						FROM Operate 
						WHERE 1=1 " + query;

				list = await conn.QueryAsync<Operate>(sql, parameters);
			}
			return list;
		}

		/// <summary>
		/// Sends query verbatim with its parameters and returns the affected-row count Dapper
		/// reports.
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
	
		public async override Task<int> ExecuteAsync(string query, object parameters = null)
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
		/// Id is not in the column list, so its value is left to the database; the result is the
		/// number of rows inserted.
		/// </summary>
		public override int Insert(Operate entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Operate] (
							MenuId,ButtonId,PowerId
						) VALUES(
							@MenuId,@ButtonId,@PowerId
						)";

				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<int> InsertAsync(Operate entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Operate] (
							MenuId,ButtonId,PowerId
						) VALUES(
							@MenuId,@ButtonId,@PowerId
						)";

				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

	
		/// <summary>
		/// SCOPE_IDENTITY() returns the identity created by this INSERT in the same batch, as a
		/// decimal, which Convert.ToInt32 turns into the new Id.
		/// </summary>
		public override int InsertAndGetId(Operate entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Operate] (
							MenuId,ButtonId,PowerId
						) VALUES(
							@MenuId,@ButtonId,@PowerId
						) Select SCOPE_IDENTITY();";

				rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<int> InsertAndGetIdAsync(Operate entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Operate] (
							MenuId,ButtonId,PowerId
						) VALUES(
							@MenuId,@ButtonId,@PowerId
						) Select SCOPE_IDENTITY();";

				rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Given a sequence, Dapper's Execute runs the INSERT once per element and sums the counts,
		/// so three entities return 3 and an empty sequence returns 0.
		/// </summary>
		public override int BatchAdd(IEnumerable<Operate> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
			conn.Open();
			// No transaction wraps the per-element inserts, so rows added before a failing element
			// stay in the table.
			string sql = @"INSERT INTO [Operate] (
							MenuId,ButtonId,PowerId
						) VALUES(
							@MenuId,@ButtonId,@PowerId
						)";

			rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<int> BatchAddAsync(IEnumerable<Operate> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Operate] (
							MenuId,ButtonId,PowerId
						) VALUES(
							@MenuId,@ButtonId,@PowerId
						)";

				rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}
	
		/// <summary>
		/// Matches on entity.Id, so Id must be set; an Id with no row returns 0 and changes
		/// nothing.
		/// </summary>
		public override int Update(Operate entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"UPDATE [Operate] SET 
							MenuId = @MenuId,
							ButtonId = @ButtonId,
							PowerId = @PowerId
						WHERE Id=@Id ";
						
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<int> UpdateAsync(Operate entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"UPDATE [Operate] SET 
							MenuId = @MenuId,
							ButtonId = @ButtonId,
							PowerId = @PowerId
						WHERE Id=@Id ";

				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}
	
		/// <summary>
		/// Returns 1 when the row existed and 0 when no row had that Id.
		/// </summary>
		public override int Delete(int Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"DELETE FROM [Operate] WHERE Id = @Id ";
						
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
				string sql = @"DELETE FROM [Operate] WHERE  " + query;

				rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		
		public async override Task<int> DeleteAsync(int Id)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"DELETE FROM [Operate] WHERE Id = @Id ";

				rel = await conn.ExecuteAsync(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}

        public override Task<IEnumerable<Operate>> GetAllPagedAsync(Func<Operate, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Operate, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Operate>> GetAllPagedAsync(Func<Operate, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
