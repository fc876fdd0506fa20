/*
 * Implements the TemplateColumn repository over Dapper and a SQL Server connection taken from the
 * CalratecDbConnection property of RepositoryBase. Each method opens that connection, runs one
 * statement (or a count then a select in QueryPage), and disposes the connection when its using
 * block ends, so no connection or transaction spans two calls. Several methods append
 * caller-supplied SQL fragments after a fixed "WHERE 1=1" prefix, so callers pass conditions that
 * start with a space and a conjunction, with values bound through the parameters object.
 * Generic-type queries and predicate-based paging overrides throw NotSupportedException, so
 * callers page through QueryPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model;
using System.Data;
using Dapper;
using System.Collections;
namespace Calratec.Framework.Domain.Dao
{
    public class TemplateColumnDao : RepositoryBase<TemplateColumn>
    {
        /// <summary>
        /// Returns the row whose primary key equals Id, or null when none matches, since
        /// QuerySingleOrDefault yields the default for zero rows.
        /// </summary>
        public override TemplateColumn Single(int Id)
        {
            TemplateColumn o = new TemplateColumn();
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						FROM TemplateColumn 
						WHERE Id=@Id ";
                o = con.QuerySingleOrDefault<TemplateColumn>(sql, new { Id =Id });
                con.Close();
            }
            return o;
        }
        public TemplateColumn Singles(string query, object parameters=null)
        {
            TemplateColumn o = new TemplateColumn();
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"SELECT  top 1
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						FROM TemplateColumn 
						WHERE 1=1 " + query; 
                o = con.QuerySingleOrDefault<TemplateColumn>(sql, parameters);
                con.Close();
            }
            return o;
        }

        public override async Task<TemplateColumn> SingleAsync(int Id)
        {
            TemplateColumn model = new TemplateColumn();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required 
						FROM TemplateColumn 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<TemplateColumn>(sql, new { Id =Id });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Dapper's Query buffers rows by default, so the returned sequence stays readable after
        /// the connection is disposed.
        /// </summary>
        public override IEnumerable<TemplateColumn> GetAll()
        {
            IEnumerable<TemplateColumn> o;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required 
						FROM TemplateColumn";
                o = con.Query<TemplateColumn>(sql);
                con.Close();
            }
            return o;
        }

        public override async Task<IEnumerable<TemplateColumn>> GetAllAsync()
        {
            IEnumerable<TemplateColumn> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required 
						FROM TemplateColumn ";
                list = await conn.QueryAsync<TemplateColumn>(sql);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// Predicate-based paging is not offered here; QueryPage takes SQL fragments for the
        /// filter, order and page instead.
        /// </summary>
        public override Task<IEnumerable<TemplateColumn>> GetAllPagedAsync(Func<TemplateColumn, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotSupportedException();
        }

        public override Task<IEnumerable<TemplateColumn>> GetAllPagedAsync(Func<TemplateColumn, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<TemplateColumn, object>[] sortingExpression)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// COUNT(1) counts every row of the table; ExecuteScalar&lt;int&gt; converts the single
        /// result cell.
        /// </summary>
        public override int Count()
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = "SELECT COUNT(1) FROM TemplateColumn ";
                o = con.ExecuteScalar<int>(sql);
                con.Close();
            }
            return o;
        }
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "SELECT COUNT(1) FROM TemplateColumn ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Unlike the other selects here, this one also reads the Orders column, so only results
        /// from this method carry the value written by UpdateOrders.
        /// </summary>
        public override IEnumerable<TemplateColumn> Query(string query, object parameters=null)
        {
            IEnumerable<TemplateColumn> o;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required,Orders
						FROM TemplateColumn 
						WHERE 1=1 " + query;  
                o = con.Query<TemplateColumn>(sql, parameters);
                con.Close();
            }
            return o; 
        }
        public IEnumerable<TemplateColumn> QueryPage(string query, string pages, string order,out int count, object parameters=null)
        {
            IEnumerable<TemplateColumn> o;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();

                 // The count SQL has no space after "1=1", so query must start with whitespace for
                 // the two fragments to join correctly.
                 string csql = "select count(1) from TemplateColumn where 1=1" + query;//计数
                 count = con.ExecuteScalar<int>(csql, parameters);
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						FROM TemplateColumn 
						WHERE 1=1 " + query + order + pages;
                o = con.Query<TemplateColumn>(sql, parameters);
                con.Close();
            }
            return o;
        }
        /// <summary>
        /// Same filter convention as Query, but without the Orders column; the using block disposes
        /// the connection after the awaited query completes.
        /// </summary>
        public override async Task<IEnumerable<TemplateColumn>> QueryAsync(string query, object parameters=null)
        {
            IEnumerable<TemplateColumn> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						FROM TemplateColumn 
						WHERE 1=1 " + query ;
                list = await conn.QueryAsync<TemplateColumn>(sql, parameters);
            }
            return list;
        }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotSupportedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs the caller's complete statement unchanged and returns Dapper's affected-row count,
        /// so any table can be touched, not only TemplateColumn.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = query;
                o = con.Execute(sql, parameters);
                con.Close();
            }
            return o;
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

        /// <summary>
        /// Id is left out of the column list because the database assigns it; the entity's matching
        /// properties fill the named parameters, and the result is the affected-row count (1 on
        /// success), not the new key.
        /// </summary>
        public override int Insert(TemplateColumn entity)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required
						)";
                o = con.Execute(sql, entity);
                con.Close();
            }
            return o;
        }

        public override async Task<int> InsertAsync(TemplateColumn entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// SCOPE_IDENTITY returns the identity created by the INSERT in the same batch; SQL Server
        /// types it as numeric, which reaches C# as a decimal, hence Convert.ToInt32 on the untyped
        /// ExecuteScalar result.
        /// </summary>
        public override int InsertAndGetId(TemplateColumn entity)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required
						) Select SCOPE_IDENTITY();";
                o = Convert.ToInt32(con.ExecuteScalar(sql, entity));
                con.Close();
            }
            return o;
        }

       

        public override async Task<int> InsertAndGetIdAsync(TemplateColumn entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Passing an enumerable makes Dapper execute the INSERT once per element and sum the
        /// affected rows, so three entities give 3 and an empty sequence gives 0. The inserts are
        /// not wrapped in a transaction here, so a failure part way leaves earlier rows stored.
        /// </summary>
        public override int BatchAdd(IEnumerable<TemplateColumn> entities)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required
						)";
                o = con.Execute(sql, entities);
                con.Close();
            }
            return o;
        }

        public override async Task<int> BatchAddAsync(IEnumerable<TemplateColumn> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [TemplateColumn] (
							TemplateId,Props,ColumnName,AsName,CreateTime,CreateId,ColumnType,Required
						) VALUES(
							@TemplateId,@Props,@ColumnName,@AsName,@CreateTime,@CreateId,@ColumnType,@Required
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Every listed column is overwritten, including CreateTime and CreateId, so the entity
        /// must carry their current values; Orders is not touched here. Returns 0 when no row has
        /// the entity's Id.
        /// </summary>
        public override int Update(TemplateColumn entity)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = @"UPDATE [TemplateColumn] SET 
							TemplateId = @TemplateId,
							Props = @Props,
							ColumnName = @ColumnName,
							AsName = @AsName,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							ColumnType = @ColumnType,
							Required = @Required
						WHERE Id=@Id ";
                o = con.Execute(sql, entity);
                con.Close();
            }
            return o;
        }

        public override async Task<int> UpdateAsync(TemplateColumn entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [TemplateColumn] SET 
							TemplateId = @TemplateId,
							Props = @Props,
							ColumnName = @ColumnName,
							AsName = @AsName,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							ColumnType = @ColumnType,
							Required = @Required
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

       
        /// <summary>
        /// Returns the number of rows removed, 0 when Id does not exist.
        /// </summary>
        public override int Delete(int Id)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = "DELETE FROM [TemplateColumn] WHERE Id = @Id ";
                o = con.Execute(sql, new { Id = Id });
                con.Close();
            }
            return o;
        }
        /// <summary>
        /// Despite its parameter name, this matches on TemplateId and so removes all columns of one
        /// template, returning how many were deleted.
        /// </summary>
        public int Delete1(string Id)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = "DELETE FROM [TemplateColumn] WHERE TemplateId = @Id ";
                o = con.Execute(sql, new { Id = Id });
                con.Close();
            }
            return o;
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = "DELETE FROM [TemplateColumn] WHERE  " + query;
                o = con.Execute(sql,parameters);
                con.Close();
            }
            return o;
        }
        public override async Task<int> DeleteAsync(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [TemplateColumn] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Flips the isshow flag in the database: 1 becomes 0, and 0 or any other value, including
        /// NULL through the ELSE branch, becomes 1.
        /// </summary>
        public int UpdateIsShow(int Id)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = "update TemplateColumn set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                o = con.Execute(sql, new { Id = Id });
                con.Close();
            }
            return o;
        }

        /// <summary>
        /// parameters must expose Orders and Id; if it is an enumerable of such objects, Dapper
        /// runs the update once per element, which lets a caller reorder many columns in one call
        /// and get the summed row count.
        /// </summary>
        public int UpdateOrders(object parameters=null)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                string sql = "update [TemplateColumn] set Orders=@Orders WHERE  Id=@Id";
                o = con.Execute(sql, parameters);
                con.Close();
            }
            return o;
        }
        /// <summary>
        /// Runs any caller-supplied SQL and copies the whole result set into a DataTable through
        /// DataTable.Load, so the rows stay available after the connection closes; column names
        /// come from the query's result set.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable o = new DataTable();
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                IDataReader reader = con.ExecuteReader(query, parameters);
                o.Load(reader);
                con.Close();
            }
            return o; 
        }
        /// <summary>
        /// Maps each row of an arbitrary query onto T and materializes the list before the
        /// connection is disposed.
        /// </summary>
        public List<T> QueryList<T>(string query, object parameters = null)
        {
            List<T> o;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                o = con.Query<T>(query, parameters).ToList();
                con.Close();
            }
            return o;
        }

        /// <summary>
        /// Expects a full scalar query, such as a SELECT COUNT(1) with its own filter;
        /// ExecuteScalar&lt;int&gt; reads the first column of the first row.
        /// </summary>
        public int Count(string query, object parameters = null)
        {
            int o = 0;
            using (IDbConnection con = CalratecDbConnection)
            {
                con.Open();
                o = con.ExecuteScalar<int>(query, parameters);
                con.Close();
            }
            return o;
        }
    }
}
