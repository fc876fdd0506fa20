/*
 * Reads and writes rows of the OrderNode table in SQL Server through Dapper, mapping each row to
 * the OrderNode entity by matching column names to property names. Every method takes a fresh
 * connection from the inherited CalratecDbConnection, opens it, runs one statement or one batch,
 * and lets the using block dispose it, so no connection or transaction is shared between calls.
 * Several methods append a caller-written SQL fragment after "WHERE 1=1", so the fragment must
 * begin with a space and a conjunction such as " AND", and its values are bound by name from the
 * parameters object. The integer-key and generic overrides from RepositoryBase throw
 * NotImplementedException, so callers work through the string-Id methods.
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
	/// OrderNodeDao operations.
	/// </summary>
	public class OrderNodeDao : RepositoryBase<Entities.Model.OrderNode>
	{
		#region OrderNode

		/// <summary>
		/// Signles the specified Id.
		/// </summary>
		/// <param name="Id">The entity Id.</param>
		public Entities.Model.OrderNode Single(string Id)
		{
            Entities.Model.OrderNode model = new Entities.Model.OrderNode();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						FROM OrderNode 
						WHERE Id=@Id ";

				// QuerySingleOrDefault returns null when no row has this Id and throws if more
				// than one row matches, so the result is null for a missing record rather than an
				// empty entity.
				model = conn.QuerySingleOrDefault<Entities.Model.OrderNode>(sql, new { Id = Id}); 
				conn.Close();
			}
			return model;
		}
        /// <summary>
        /// 根据条件获取一个排产详细
        /// </summary>
        public Entities.Model.OrderNode Singles(string query, object parameters = null)
        {
            Entities.Model.OrderNode model = new Entities.Model.OrderNode();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 caps the result at one row, so unlike Single this never throws for several
                // matches; without an ORDER BY in the fragment, which matching row comes back is
                // up to the server. An empty query returns the first row of the table.
                string sql = @"SELECT  top 1
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						FROM OrderNode 
						WHERE 1=1 " + query; 

                // Returns null when the fragment matches no row.
                model = conn.QuerySingleOrDefault<Entities.Model.OrderNode>(sql, parameters);
                conn.Close();
            }
            return model;
        }

		/// <summary>
        /// Gets the specified Id asynchronously.
        /// </summary>
        /// <returns>The async task.</returns>
		public async Task<Entities.Model.OrderNode> SingleAsync(string Id)
		{
            Entities.Model.OrderNode model = new Entities.Model.OrderNode();
			using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle 
						FROM OrderNode 
						WHERE Id=@Id ";

				// Same lookup as Single, but awaited; null when the Id is not found.
				model = await conn.QuerySingleOrDefaultAsync<Entities.Model.OrderNode>(sql, new { Id = Id}); 
				conn.Close();
			}
			return model;
		}

        
        /// <summary>
        /// Gets the all OrderNode.
        /// </summary>
        public override IEnumerable<Entities.Model.OrderNode> GetAll()
        {
            IEnumerable < Entities.Model.OrderNode > rel = new List<OrderNode>();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql =
                    @"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle 
						FROM OrderNode";

                // Dapper buffers by default, so the rows are fully read into a list before the
                // connection is closed and the returned sequence stays usable after the method
                // returns.
                rel = conn.Query<Entities.Model.OrderNode>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Gets the all OrderNode asynchronously.
        /// </summary>
        /// <returns>The all async task.</returns>
        public override async Task<IEnumerable<Entities.Model.OrderNode>> GetAllAsync()
        {
            IEnumerable<Entities.Model.OrderNode> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql =
                    @"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle 
						FROM OrderNode ";

                // Also buffered, so enumerating the result after the connection is disposed is
                // fine.
                list = await conn.QueryAsync<Entities.Model.OrderNode>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Gets the OrderNode count.
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // COUNT(1) counts every row in the table, with no filter.
                string sql = "SELECT COUNT(1) FROM OrderNode ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
        /// Gets the OrderNode count asynchronously.
        /// </summary>
        /// <returns>The count.</returns>
		public override async Task<int> CountAsync()
		{
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "SELECT COUNT(1) FROM OrderNode ";
				rel = await conn.ExecuteScalarAsync<int>(sql);
				conn.Close();
			}
			return rel;
		}
        
        
        /// <summary>
        /// Quries the specified OrderNode.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        public override IEnumerable<Entities.Model.OrderNode> Query(string query, object parameters = null)
        {
            IEnumerable<Entities.Model.OrderNode> rel = new List<OrderNode>();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql =
					@"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						FROM OrderNode 
						WHERE 1=1 " + query;

                // The fragment is appended after "WHERE 1=1 ", so an empty string returns the
                // whole table and " AND OrderId=@OrderId" with new { OrderId = x } narrows it.
                rel = conn.Query<Entities.Model.OrderNode>(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Quries the specified OrderNode.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        public IEnumerable<Entities.Model.OrderNode> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Entities.Model.OrderNode> rel = new List<OrderNode>();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The count uses the same filter and parameters as the page query but ignores
                // order and pages, so count is the total number of matches across all pages. There
                // is no space after "1=1" here, so query must itself start with a space or be
                // empty.
                string countSql = "select count(1) from OrderNode where 1=1" + query;

                // The count runs before the page query on the same open connection; the out
                // parameter is always assigned before any rows are read.
                count = conn.ExecuteScalar<int>(countSql, parameters);

                string sql =
                        @"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						FROM OrderNode 
						WHERE 1=1 " + query + order + pages;

                rel = conn.Query<Entities.Model.OrderNode>(sql, parameters);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
        /// Quries the OrderNode asynchronously.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        public async override Task<IEnumerable<Entities.Model.OrderNode>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Entities.Model.OrderNode> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
				string sql =
					@"SELECT 
						Id,OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						FROM OrderNode 
						WHERE 1=1 " + query;

                // No explicit Close here; disposing the connection at the end of the using block
                // closes it.
                list = await conn.QueryAsync<Entities.Model.OrderNode>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// Executes the specified OrderNode.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
        public override int Execute(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // query is the complete statement, with no table or WHERE prefix added, so any
                // INSERT, UPDATE or DELETE on any table can run through this method.
                string sql = query;
                // Returns the affected-row count Dapper reports for the statement.
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

		/// <summary>
        /// Executes the OrderNode asynchronously.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="parameters">The parameters.</param>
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
        /// Inserts the specified OrderNode entity.
        /// </summary>
        /// <returns>The number of affected records.</returns>
        /// <param name="entity">The entity.</param>
        public override int Insert(Entities.Model.OrderNode entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"INSERT INTO [OrderNode] (
Id,							OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						) VALUES(
@Id,							@OrderId,@ExtFlag,@ExtMore,@Ext,@CreateId,@CreateTime,@Types,@Groups,@Status,@Content,@Imgurls,@Title,@SubTitle
						)";

				// Dapper reads each @name from the entity property of the same name. Id is
				// supplied by the caller rather than generated, so inserting an Id that already
				// exists fails if the table enforces a unique key.
				rel = conn.Execute(sql, entity); 
				conn.Close();
			}
			return rel;
        }

        /// <summary>
        /// Inserts the specified OrderNode entity asynchronously.
        /// </summary>
        /// <returns>The number of affected records.</returns>
        /// <param name="entity">The entity.</param>
        public override async Task<int> InsertAsync(Entities.Model.OrderNode entity)
		{
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"INSERT INTO [OrderNode] (
Id,							OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						) VALUES(
@Id,							@OrderId,@ExtFlag,@ExtMore,@Ext,@CreateId,@CreateTime,@Types,@Groups,@Status,@Content,@Imgurls,@Title,@SubTitle
						)";

				rel = await conn.ExecuteAsync(sql, entity); 
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// Inserts the specified OrderNode entity and return inserted object id.
        /// </summary>
        /// <returns>The inserted Id.</returns>
        /// <param name="entity">The entity.</param>
        public override int InsertAndGetId(Entities.Model.OrderNode entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"INSERT INTO [OrderNode] (
Id,							OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						) VALUES(
@Id,							@OrderId,@ExtFlag,@ExtMore,@Ext,@CreateId,@CreateTime,@Types,@Groups,@Status,@Content,@Imgurls,@Title,@SubTitle
						) Select SCOPE_IDENTITY();";

				// SCOPE_IDENTITY runs in the same batch as the insert, so it reports the identity
				// value created by this statement and not one created by a trigger or another
				// session. Its decimal result is converted to int by ExecuteScalar.
				rel = conn.ExecuteScalar<int>(sql, entity); 
				conn.Close();
			}
			return rel;
        }

        /// <summary>
        /// Inserts the specified OrderNode entity and return inserted object id asynchronously.
        /// </summary>
        /// <returns>The inserted Id.</returns>
        /// <param name="entity">The entity.</param>
        public override async Task<int> InsertAndGetIdAsync(Entities.Model.OrderNode entity)
		{
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"INSERT INTO [OrderNode] (
Id,							OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						) VALUES(
@Id,							@OrderId,@ExtFlag,@ExtMore,@Ext,@CreateId,@CreateTime,@Types,@Groups,@Status,@Content,@Imgurls,@Title,@SubTitle
						) Select SCOPE_IDENTITY();";

				rel = await conn.ExecuteScalarAsync<int>(sql, entity); 
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// Batchs the add.
        /// </summary>
        /// <returns>The effect row.</returns>
        /// <param name="entities">The entities.</param>
        public override int BatchAdd(IEnumerable<Entities.Model.OrderNode> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"INSERT INTO [OrderNode] (
Id,							OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						) VALUES(
@Id,							@OrderId,@ExtFlag,@ExtMore,@Ext,@CreateId,@CreateTime,@Types,@Groups,@Status,@Content,@Imgurls,@Title,@SubTitle
						)";
				// Given a sequence, Dapper runs the insert once per element and adds up the
				// affected rows, so three entities normally return 3. There is no transaction, so
				// if a later row fails, earlier rows stay inserted and the exception propagates.
				rel = conn.Execute(sql, entities);
				conn.Close();
			}
			return rel;
        }

        /// <summary>
        /// Batchs the add.
        /// </summary>
        /// <returns>The effect row.</returns>
        /// <param name="entities">The entities.</param>
        public override async Task<int> BatchAddAsync(IEnumerable<Entities.Model.OrderNode> entities)
		{
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"INSERT INTO [OrderNode] (
Id,							OrderId,ExtFlag,ExtMore,Ext,CreateId,CreateTime,Types,Groups,Status,Content,Imgurls,Title,SubTitle
						) VALUES(
@Id,							@OrderId,@ExtFlag,@ExtMore,@Ext,@CreateId,@CreateTime,@Types,@Groups,@Status,@Content,@Imgurls,@Title,@SubTitle
						)";
				// Same per-element execution as BatchAdd, awaited; partial inserts remain if an
				// element fails.
				rel = await conn.ExecuteAsync(sql, entities);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// Updates the specified OrderNode entity.
        /// </summary>
        /// <returns>The number of affected records.</returns>
        /// <param name="entity">The entity.</param>
        public override int Update(Entities.Model.OrderNode entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"UPDATE [OrderNode] SET 
							OrderId = @OrderId,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Content = @Content,
							Imgurls = @Imgurls,
							Title = @Title,
							SubTitle = @SubTitle
						WHERE Id=@Id ";
				// Every column except Id is overwritten from the entity, so properties left unset
				// on the entity are written as their defaults. Returns 0 when no row has the
				// entity's Id.
				rel = conn.Execute(sql,entity);
				conn.Close();
			}
			return rel;
        }

        /// <summary>
        /// Updates the specified OrderNode entity asynchronously.
        /// </summary>
        /// <returns>The number of affected records.</returns>
        /// <param name="entity">The entity.</param>
        public override async Task<int> UpdateAsync(Entities.Model.OrderNode entity)
		{
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql=@"UPDATE [OrderNode] SET 
							OrderId = @OrderId,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext,
							CreateId = @CreateId,
							CreateTime = @CreateTime,
							Types = @Types,
							Groups = @Groups,
							Status = @Status,
							Content = @Content,
							Imgurls = @Imgurls,
							Title = @Title,
							SubTitle = @SubTitle
						WHERE Id=@Id ";
				// Same full-row overwrite as Update; 0 means no row matched the Id.
				rel = await conn.ExecuteAsync(sql,entity);
				conn.Close();
			}
			return rel;
		}

		/// <summary>
        /// Deletes the specified Id.
        /// </summary>
        /// <returns>The number of affected records.</returns>
        /// <param name="Id">The entity Id.</param>
        public int Delete(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "DELETE FROM [OrderNode] WHERE Id = @Id ";
                // Returns 0 when the Id does not exist, and no exception is raised.
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Deletes the specified sql where.
        /// </summary>
        /// <returns>The number of affected records.</returns>
        /// <param name="query">where.</param>
        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Unlike the query methods there is no "1=1" prefix, so query is the whole
                // condition, for example "OrderId=@OrderId". An empty query leaves a bare WHERE
                // and the statement fails on the server.
                string sql = "DELETE FROM [OrderNode] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Deletes the specified Id asynchronously.
        /// </summary>
        /// <returns>The async task.</returns>
        /// <param name="Id">The entity Id.</param>
        public async Task<int> DeleteAsync(string Id)
		{
			int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
			{
				conn.Open();
				string sql = "DELETE FROM [OrderNode] WHERE Id = @Id ";
				rel = await conn.ExecuteAsync(sql, new { Id = Id });
				conn.Close();
			}
			return rel;
		}

        /// <summary>
        /// Flips the isshow flag of one row and returns the number of rows changed.
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The CASE turns 1 into 0 and any other value, including 0 and NULL, into 1, so
                // calling it twice on a row that starts at 1 ends at 1 again.
                string sql = "update OrderNode set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;            
        }
        /// <summary>
        /// 修改实体
        /// </summary>
        /// <returns>影响的行数</returns>
        /// <param name="parameters">参数.</param>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must expose both Orders and Id; the row whose Id matches gets the new
                // Orders value, and 0 is returned when none matches.
                string sql = @"update [OrderNode] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Runs a complete caller-written SELECT, which may name any table, and copies the result
        /// into a DataTable whose columns follow the result set.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable dt = new DataTable(); ;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                IDataReader dr = conn.ExecuteReader(query, parameters);
                // DataTable.Load reads the reader to the end, so all rows are in memory before the
                // connection closes.
                dt.Load(dr);
                conn.Close();
            }
            return dt;
        }

        #endregion

        #region 导入导出
        /// <summary>
        /// Bulk-inserts the rows of dto.List into OrderNode inside one transaction and returns an
        /// empty string on success or the error message on failure, never throwing for a database
        /// error.
        /// </summary>
        public string ExcelData(OrderNodeExcelDto dto, string userId, string query, object parameters = null)
        {
            string str = "";
            List<OrderNodeDto> List = dto.List;
            // ColumnSource is lower-cased and split on commas; each entry is used both as a column
            // name and as the @parameter name read from every OrderNodeDto, so entries must name
            // OrderNode columns and match DTO properties.
            List<string> ColumnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            List<string> ColumnName = dto.ColumnName.Split(',').ToList();

            using (IDbConnection conn = CalratecDbConnection)
            {
                //打开连接
                conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        //提交事物            
                        conn.Execute($"insert into [OrderNode] ({string.Join(",", ColumnSource)}) values (@{string.Join(",@", ColumnSource)})", List, trans);
                        // Commit is reached only when every row has been inserted, so the import
                        // is all or nothing.
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        //回滚事物
                        trans.Rollback();
                        // The message is returned to the caller instead of rethrowing; a non-empty
                        // result is the only sign that the import failed.
                        str = e.Message;
                    }
                }
                conn.Close();
            }
            return str;
        }

        #endregion

        /// <summary>
        /// The integer-key overloads required by RepositoryBase throw; rows are deleted through
        /// Delete(string) or DeleteWhere.
        /// </summary>
        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Paged retrieval with predicates is not provided here; QueryPage serves that purpose with
        /// SQL fragments.
        /// </summary>
        public override Task<IEnumerable<OrderNode>> GetAllPagedAsync(Func<OrderNode, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<OrderNode, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<OrderNode>> GetAllPagedAsync(Func<OrderNode, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Generic mapping to other result types throws; Query without a type argument returns
        /// OrderNode only.
        /// </summary>
        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lookups by integer key throw; use Single(string) or SingleAsync(string), since Id is
        /// handled as a string throughout.
        /// </summary>
        public override OrderNode Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<OrderNode> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
