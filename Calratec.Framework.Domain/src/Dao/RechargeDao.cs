/*
 * Reads and writes rows of the Recharge table with Dapper, using the connection that the base
 * repository exposes as CalratecDbConnection. Each method takes a fresh connection in a using
 * block, opens it, and runs one statement, or one statement per item of a collection. No
 * connection or transaction is shared between calls. Readers select a fixed column list and map
 * columns to Recharge properties by name; the filtered readers append caller-supplied SQL text
 * after WHERE 1=1 and bind the caller's parameter object. Writers return the affected-row count
 * that Dapper reports, and ExcelData wraps its inserts in a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Recharge
    /// </summary>
    public class RechargeDao : RepositoryBase<Recharge>
    {
        /// <summary>
        /// 获得单条数据
        /// </summary>
        public Recharge Single(string Id)
        {
            var model = new Recharge();
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Recharge 
						WHERE Id=@Id ";
                // QuerySingleOrDefault yields null when no row has this Id and throws if more than
                // one row does, so a missing Id comes back as null rather than as the empty
                // Recharge created above.
                model = conn.QuerySingleOrDefault<Recharge>(sql,new { Id=Id});
                conn.Close();
            }
            return model; 
        }  
        public Recharge Singles(string query,object parameters = null)
        {
            var model = new Recharge();
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 keeps QuerySingleOrDefault from throwing when the appended condition
                // matches several rows. The text in query follows "WHERE 1=1 " directly, so it
                // should start with AND, for example " and PayNo=@PayNo" together with new { PayNo
                // = value } as parameters.
                string sql = @"SELECT  top 1
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Recharge 
						WHERE 1=1 " + query;
                // Returns null when the condition matches nothing.
                model = conn.QuerySingleOrDefault<Recharge>(sql, parameters);
                conn.Close();
            }
            return model; 
        }
        /// <summary>
        /// 异步查询单条数据
        /// </summary>
        public async Task<Recharge> SingleAsync(string Id)
        {
            var model = new Recharge();
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices 
						FROM Recharge 
						WHERE Id=@Id ";
                // This is the awaited counterpart of Single and also returns null when no row has
                // the given Id.
                model = await conn.QuerySingleOrDefaultAsync<Recharge>(sql, new { Id=Id });
                conn.Close();
            }
            return model;
        }
        public override IEnumerable<Recharge> GetAll()
        {
            IEnumerable<Recharge> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices 
						FROM Recharge";
                // buffered: true makes Dapper read every row into a list before returning, so the
                // sequence can still be enumerated after the using block disposes the connection.
                list = conn.Query<Recharge>(sql,null, buffered: true);
                conn.Close();
            }
            return list;
        }
        public override async Task<IEnumerable<Recharge>> GetAllAsync()
        {
            IEnumerable<Recharge> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices 
						FROM Recharge ";
                // QueryAsync buffers by default, so every row is in memory before the connection
                // is disposed.
                list = await conn.QueryAsync<Recharge>(sql);
                conn.Close();
            }
            return list;
        }

        public override Task<IEnumerable<Recharge>> GetAllPagedAsync(Func<Recharge, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty,
            bool ascending = true)
        {
            throw new System.NotImplementedException();
        }

        public override Task<IEnumerable<Recharge>> GetAllPagedAsync(Func<Recharge, bool> predicate, int pageNumber, int itemsPerPage,
            bool ascending = true, params Func<Recharge, object>[] sortingExpression)
        {
            throw new System.NotImplementedException();
        }

        public override int Count()
        {
            var rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // COUNT(1) counts every row with no filter, so an empty table gives 0.
                string sql = @"SELECT COUNT(1) FROM Recharge ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> CountAsync()
        {
            var rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Recharge ";
                // Same unfiltered count as Count, awaited.
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }
		public override IEnumerable<Recharge> Query(string query,object parameters = null)
        {
            IEnumerable<Recharge> list;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // WHERE 1=1 lets query be empty, which returns every row, or a chain of conditions
                // that each begin with AND. Names written as @name inside query are bound from the
                // matching members of parameters.
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Recharge 
						WHERE 1=1 " + query;
                list = conn.Query<Recharge>(sql,parameters,buffered: true);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 查询并且最后返回总数量
        /// </summary>
        /// <param name="query">sql语句不包含where条件筛选</param>
        /// <param name="order">sql排序语句</param>
        /// <param name="count">数据总数</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<Recharge> QueryPage(string query,string pages,string order, out int count,object parameters = null)
        {
            IEnumerable<Recharge> list;    
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The count uses the same filter but no ordering or paging, so it is the total
                // number of matches. With 45 matching rows and a 10-row page, count is 45 while
                // the list holds at most 10 rows. There is no space after 1=1 here, so query has
                // to begin with a space.
                var countSql = "select count(1) from Recharge where 1=1" + query;
                count = conn.ExecuteScalar<int>(countSql, parameters);
                // The statement is joined as query, then order, then pages, with no separators
                // added, so each piece needs its own leading space. The same parameters object
                // binds both this statement and the count above.
                var sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Recharge 
						WHERE 1=1 " + query + order+pages;
                list = conn.Query<Recharge>(sql, parameters, buffered: true);
                conn.Close();
            }
            return list;
        }


        public override async Task<IEnumerable<Recharge>> QueryAsync(string query,object parameters = null)
        {
            IEnumerable<Recharge> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						FROM Recharge 
						WHERE 1=1 " + query;
                // The awaited query buffers its rows, and the using block disposes the connection
                // once the results are in memory.
                list = await conn.QueryAsync<Recharge>(sql, parameters);
            }
            return list;
        }

        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new System.NotImplementedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new System.NotImplementedException();
        }

        public override int Execute(string query,object parameters = null)
        {
            var rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query runs exactly as given, so it can target any table. If parameters is an
                // enumerable of objects, Dapper runs the statement once per element and adds up
                // the affected-row counts.
                string sql = query;
                rel = conn.Execute(sql,parameters);
                conn.Close();
            }
            return rel;
        }
        public override async Task<int> ExecuteAsync(string query,object parameters = null)
        {
            var rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                // Awaited form of Execute with the same per-element behaviour for enumerable
                // parameters.
                rel = await conn.ExecuteAsync(sql,parameters);
                conn.Close();
            }
            return rel;
        }
		
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Insert(Recharge entity)
        {
            var rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Id is part of the column list, so the caller must assign it before inserting.
                // Each @name is bound from the Recharge property of the same name, so column and
                // property names must stay aligned.
                string sql = @"INSERT INTO [Recharge] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                // Returns the number of rows inserted, which is 1 for a single entity.
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAsync(Recharge entity)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Recharge] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                // Awaited form of Insert with the same column binding.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 添加数据并返回Id
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int InsertAndGetId(Recharge entity)
        {
            var rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // SCOPE_IDENTITY() returns the identity value generated in this scope by this
                // batch, so values produced by triggers on other tables do not affect it.
                // ExecuteScalar<int> converts that value to int.
                string sql = @"INSERT INTO [Recharge] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						) Select SCOPE_IDENTITY();";
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 添加数据并返回Id
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAndGetIdAsync(Recharge entity)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Recharge] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						) Select SCOPE_IDENTITY();";
                // Awaited form of InsertAndGetId using the same batch.
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 批量添加数据
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override int BatchAdd(IEnumerable<Recharge> entities)
        {
            var rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Recharge] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                // Passing a collection makes Dapper run the INSERT once per entity on this
                // connection and sum the counts. Three entities give 3, and an empty sequence
                // gives 0. No transaction wraps the loop, so rows inserted before a failing item
                // remain in the table.
                rel = conn.Execute(sql,entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步批量添加数据
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override async Task<int> BatchAddAsync(IEnumerable<Recharge> entities)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Recharge] (
Id,							PayName,PayNo,PayCode,PayTime,CreateTime,CreateName,CreateId,UnionId,Title,SubTitle,Status,Types,Groups,Tag,Ext,Price,Prices,UserId,ArticleId
						) VALUES(
@Id,							@PayName,@PayNo,@PayCode,@PayTime,@CreateTime,@CreateName,@CreateId,@UnionId,@Title,@SubTitle,@Status,@Types,@Groups,@Tag,@Ext,@Price,@Prices,@UserId,@ArticleId
						)";
                // Awaited batch insert that behaves like BatchAdd, one INSERT per entity.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Update(Recharge entity)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The SET list leaves out Id, UserId and ArticleId, so those columns keep their
                // stored values; Id only selects the row. The method returns 0 when no row has
                // that Id.
                string sql = @"UPDATE [Recharge] SET 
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
							Prices = @Prices
						WHERE Id=@Id ";
                rel = conn.Execute(sql,entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步修改数据并返回修改的条数
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> UpdateAsync(Recharge entity)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Same column set as Update. The awaited count is 1 when the row exists and 0 when
                // it does not.
                string sql = @"UPDATE [Recharge] SET 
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
							Prices = @Prices
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(string Id)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // Returns 1 when a row was removed and 0 when the Id is not found.
                string sql = @"DELETE FROM [Recharge] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id=Id});
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 按条件进行删除
        /// </summary>
        /// <param name="query">sql语句</param>
        /// <param name="parameters">sql预编译参数</param>
        /// <returns>返回受影响行数，可自行判断操作是否成功</returns>
        public int DeleteWhere(string query,object parameters = null)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query follows WHERE directly, with no 1=1 guard, so it must be a complete
                // condition such as "PayNo=@PayNo". An empty string leaves a bare WHERE that the
                // server rejects, and Execute then throws.
                string sql = @"DELETE FROM [Recharge] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步删除数据
        /// </summary>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Recharge] WHERE Id = @Id ";
                // Awaited form of Delete, returning 0 when the Id is absent.
                rel = await conn.ExecuteAsync(sql, new { Id=Id});
                conn.Close();
            }
            return rel;
        }

        public override Recharge Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Recharge> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 修改是否显示
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            int rel = 0;
			using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The CASE flips the flag: 1 becomes 0, and any other value, including 0 or NULL,
                // becomes 1. The method returns the affected-row count, which is 0 for an unknown
                // Id.
                string sql = @"update Recharge set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改排序
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // parameters must expose Orders and Id. Passing a list of such objects updates one
                // row per element, and the per-row counts are summed.
                string sql = @"update [Recharge] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 查询数据DataTable
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            var dt = new DataTable();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // query runs as written, so it decides the table and columns. DataTable.Load takes
                // its schema from the reader and copies every row, which leaves dt usable after
                // the connection is disposed.
                IDataReader reader = conn.ExecuteReader(query, parameters);
                dt.Load(reader);
                conn.Close();
            }
            return dt;
        }        
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="query">条件</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string ExcelData(RechargeExcelDto dto,string userId, string query, object parameters = null)
        {
            var rel = "";
            List<RechargeDto> list = dto.List; //要导出的集合
            // ColumnSource is lower-cased and split on commas, and each entry serves as both a
            // column name and a parameter name. Every entry therefore has to be a Recharge column
            // that also exists as a RechargeDto property.
            List<string> columnSourceList = dto.ColumnSource.ToLower().Split(',').ToList(); //字段集合
            List<string> columnNameList = dto.ColumnName.Split(',').ToList();   //列名集合

            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        // For ColumnSource "PayNo,Price" the statement becomes insert into
                        // [Recharge] (payno,price) values (@payno,@price). Dapper runs it once per
                        // item in list. Passing tran enlists every command in the transaction
                        // opened above.
                        conn.Execute($"insert into [Recharge] ({string.Join(",", columnSourceList)}) values (@{string.Join(",@", columnSourceList)})", list, tran);
                        tran.Commit();
                    }
                    catch (Exception err)
                    {
                        // A failure on any item rolls back the whole batch, so either every item
                        // is inserted or none is. The error message is returned, while a
                        // successful run returns the empty string set at the start.
                        tran.Rollback();
                        rel = err.Message;
                    }
                }
                conn.Close();
            }
            return rel;
        }
    }
}
