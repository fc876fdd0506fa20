/*
 * Reads and writes rows of the Region table through Dapper, mapping the columns ID, Title, Code,
 * ParentCode, Level, Ext and Exts onto the Region entity. Every method follows the same pattern.
 * It takes a connection from the base class's CalratecDbConnection, opens it, runs one SQL
 * statement (two in QueryPage), and lets the using block dispose it before returning. No state is
 * kept between calls, so the methods can be called in any order. Filtered reads and deletes splice
 * a caller-supplied SQL fragment after a fixed WHERE clause and bind parameters from an anonymous
 * or entity object.
 */
using Dapper;
using System.Data;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Repositories;
using System.Collections.Generic;
namespace Calratec.Framework.Domain.Dao
{
	/// <summary>
	/// Region-specific implementation of the repository base. Each sync method and its async
	/// variant issue the same SQL and differ only in whether the Dapper call is awaited.
	/// </summary>
	public class RegionDao : RepositoryBase<Calratec.Framework.Domain.Entities.Model.Region>
	{

		/// <summary>
		/// Returns the row whose ID matches, or null when none does. QuerySingleOrDefault yields
		/// default for zero rows, so the empty Region created first is discarded, and it throws if
		/// more than one row shares the ID.
		/// </summary>
		public override Calratec.Framework.Domain.Entities.Model.Region Single(int ID)
		{
			Calratec.Framework.Domain.Entities.Model.Region model=new Calratec.Framework.Domain.Entities.Model.Region();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts
						FROM Region 
						WHERE ID=@ID ";
				
				model = conn.QuerySingleOrDefault<Calratec.Framework.Domain.Entities.Model.Region>(sql, new { ID= ID });
				conn.Close();
			}
			return model;
		}
		public Calratec.Framework.Domain.Entities.Model.Region Singles(string query, object parameters = null)
		{
			Calratec.Framework.Domain.Entities.Model.Region model=new Calratec.Framework.Domain.Entities.Model.Region();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT  top 1
						ID,Title,Code,ParentCode,Level,Ext,Exts
						FROM Region 
						WHERE 1=1 " + query;
				
				model = conn.QuerySingleOrDefault<Calratec.Framework.Domain.Entities.Model.Region>(sql, parameters);
				conn.Close();
			}
			return model;
		}

		/// <summary>
		/// Async counterpart of Single, with the same null result when no row has the ID.
		/// </summary>
		public override async Task<Calratec.Framework.Domain.Entities.Model.Region> SingleAsync(int ID)
		{
			Calratec.Framework.Domain.Entities.Model.Region model=new Calratec.Framework.Domain.Entities.Model.Region();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts 
						FROM Region 
						WHERE ID=@ID ";
				
				model = await conn.QuerySingleOrDefaultAsync<Calratec.Framework.Domain.Entities.Model.Region>(sql, new { ID= ID });
				conn.Close();
			}
			return model;
		}

		/// <summary>
		/// Returns every row with no filter. Dapper's Query buffers by default, so the rows are
		/// read into memory before the connection is disposed, and the result stays usable after
		/// return.
		/// </summary>
		public override IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> GetAll()
		{
			IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts 
						FROM Region";
				list = conn.Query<Calratec.Framework.Domain.Entities.Model.Region>(sql);
				conn.Close();
			}
			return list;
		}

		public override async Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Region>> GetAllAsync()
		{
			IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts 
						FROM Region ";
				list = await conn.QueryAsync<Calratec.Framework.Domain.Entities.Model.Region>(sql);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// Counts all rows in the table, with no filter applied.
		/// </summary>
		public override int Count()
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT COUNT(1) FROM Region ";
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
				string sql = @"SELECT COUNT(1) FROM Region ";
				rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Same fragment rule as Singles, but returns every matching row. A null or empty query
		/// concatenates to nothing and returns the whole table.
		/// </summary>
		public override IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> Query(string query, object parameters = null)
		{
			IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts
						FROM Region 
						WHERE 1=1 " + query;
				list = conn.Query<Calratec.Framework.Domain.Entities.Model.Region>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		public IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> QueryPage(string query, string pages, string order, out int count, object parameters = null)
		{
			IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				var sqlCount = "select count(1) from Region where 1=1" + query;

				count = conn.ExecuteScalar<int>(sqlCount, parameters);

				var sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts
						FROM Region 
						WHERE 1=1 " + query + order + pages;

				list = conn.Query<Calratec.Framework.Domain.Entities.Model.Region>(sql, parameters);
				conn.Close();
			}
			return list;
		}

		/// <summary>
		/// Async form of Query. There is no explicit Close here; disposing the connection at the
		/// end of the using block ends it after the awaited, buffered read.
		/// </summary>
		public override async Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Region>> QueryAsync(string query, object parameters = null)
		{
			IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> list;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"SELECT 
						ID,Title,Code,ParentCode,Level,Ext,Exts
						FROM Region 
						WHERE 1=1 " + query;

				list = await conn.QueryAsync<Calratec.Framework.Domain.Entities.Model.Region>(sql, parameters);
			}
			return list;
		}

		/// <summary>
		/// Runs the statement exactly as given, which is not limited to the Region table, and
		/// returns Dapper's rows-affected count.
		/// </summary>
		public override int Execute(string query, object parameters = null)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				rel = conn.Execute(query, parameters);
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
				rel = await conn.ExecuteAsync(query, parameters);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Inserts one row from the entity's properties. ID is left out so the database assigns it,
		/// and the return value is the affected row count, not the new ID.
		/// </summary>
		public override int Insert(Calratec.Framework.Domain.Entities.Model.Region entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Region] (
							Title,Code,ParentCode,Level,Ext,Exts
						) VALUES(
							@Title,@Code,@ParentCode,@Level,@Ext,@Exts
						)";
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		public override async Task<int> InsertAsync(Calratec.Framework.Domain.Entities.Model.Region entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Region] (
							Title,Code,ParentCode,Level,Ext,Exts
						) VALUES(
							@Title,@Code,@ParentCode,@Level,@Ext,@Exts
						)";
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Appends SELECT SCOPE_IDENTITY() in the same batch, so the identity generated by this
		/// insert is read back as the scalar and returned as the new ID.
		/// </summary>
		public override int InsertAndGetId(Calratec.Framework.Domain.Entities.Model.Region entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Region] (
							Title,Code,ParentCode,Level,Ext,Exts
						) VALUES(
							@Title,@Code,@ParentCode,@Level,@Ext,@Exts
						) Select SCOPE_IDENTITY();";
				rel = conn.ExecuteScalar<int>(sql, entity);
				conn.Close();
			}
			return rel;
		}

		public override async Task<int> InsertAndGetIdAsync(Calratec.Framework.Domain.Entities.Model.Region entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Region] (
							Title,Code,ParentCode,Level,Ext,Exts
						) VALUES(
							@Title,@Code,@ParentCode,@Level,@Ext,@Exts
						) Select SCOPE_IDENTITY();";
				rel = await conn.ExecuteScalarAsync<int>(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// When the parameter is a sequence, Dapper runs the insert once per element and sums the
		/// affected counts, so three entities yield 3 on success. An empty sequence runs nothing
		/// and returns 0.
		/// </summary>
		public override int BatchAdd(IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Region] (
							Title,Code,ParentCode,Level,Ext,Exts
						) VALUES(
							@Title,@Code,@ParentCode,@Level,@Ext,@Exts
						)";
				rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Async per-element insert, returning the same summed count.
		/// </summary>
		public override async Task<int> BatchAddAsync(IEnumerable<Calratec.Framework.Domain.Entities.Model.Region> entities)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"INSERT INTO [Region] (
							Title,Code,ParentCode,Level,Ext,Exts
						) VALUES(
							@Title,@Code,@ParentCode,@Level,@Ext,@Exts
						)";
				rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Overwrites every non-ID column of the row whose ID equals entity.ID. Returns 0 when no
		/// row has that ID, which lets callers detect a missing row.
		/// </summary>
		public override int Update(Calratec.Framework.Domain.Entities.Model.Region entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"UPDATE [Region] SET 
							Title = @Title,
							Code = @Code,
							ParentCode = @ParentCode,
							Level = @Level,
							Ext = @Ext,
							Exts = @Exts
						WHERE ID=@ID ";
				rel = conn.Execute(sql, entity);
				conn.Close();
			}
			return rel;
		}

		public override async Task<int> UpdateAsync(Calratec.Framework.Domain.Entities.Model.Region entity)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"UPDATE [Region] SET 
							Title = @Title,
							Code = @Code,
							ParentCode = @ParentCode,
							Level = @Level,
							Ext = @Ext,
							Exts = @Exts
						WHERE ID=@ID ";
				rel = await conn.ExecuteAsync(sql, entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
		/// Deletes by ID and returns the affected count, which is 0 when nothing matched.
		/// </summary>
		public override int Delete(int ID)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = @"DELETE FROM [Region] WHERE ID = @ID ";
				rel = conn.Execute(sql, new { ID= ID });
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
				string sql = @"DELETE FROM [Region] WHERE  " + query;				
				rel = conn.Execute(sql, parameters);
				conn.Close();
			}
			return rel;
		}
		/// <summary>
		/// Async form of Delete, with the same affected-count result.
		/// </summary>
		public override async Task<int> DeleteAsync(int ID)
		{
			int rel = 0;
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();				
				string sql = @"DELETE FROM [Region] WHERE ID = @ID ";
				rel = await conn.ExecuteAsync(sql, new { ID = ID });
				conn.Close();
			}
			return rel;
		}

        public override Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Region>> GetAllPagedAsync(System.Func<Calratec.Framework.Domain.Entities.Model.Region, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params System.Func<Calratec.Framework.Domain.Entities.Model.Region, object>[] sortingExpression)
        {
            throw new System.NotImplementedException();
        }

        public override Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Region>> GetAllPagedAsync(System.Func<Calratec.Framework.Domain.Entities.Model.Region, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new System.NotImplementedException();
        }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new System.NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new System.NotImplementedException();
        }
    }
}
