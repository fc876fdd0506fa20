/*
 * Reads and writes rows of the OrderItem table through Dapper on top of RepositoryBase<OrderItem>.
 * Each method takes CalratecDbConnection in its own using block, opens it, runs one or two
 * commands and disposes it, so no connection or transaction is shared between calls. Several
 * methods build SQL by appending caller-supplied fragments after a fixed SELECT, DELETE or INSERT
 * head, so callers supply both the clause text and a matching parameters object. Write methods
 * return Dapper's affected-row count, and the insert variants that read SCOPE_IDENTITY return the
 * new key instead.
 */
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Sync and async pairs carry the same SQL, so a column change must be made in both methods of
    /// a pair and in every column list.
    /// </summary>
    public class OrderItemDao : RepositoryBase<OrderItem>
    {
        /// <summary>
        /// Looks up one row by primary key with a fixed parameterised statement.
        /// </summary>
        public override OrderItem Single(int Id)
        {
            OrderItem model = new OrderItem();
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						FROM OrderItem 
						WHERE Id=@Id ";
                // The placeholder object created above is replaced here, so a missing row yields
                // null rather than an empty OrderItem; QuerySingleOrDefault throws if more than
                // one row carries the same Id.
                model = conn.QuerySingleOrDefault<OrderItem>(sql, new { Id });
                conn.Close();
            }
            return model;
        }
        public OrderItem Singles(string query, object parameters = null)
        {
            OrderItem model = new OrderItem();
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();

                // TOP 1 keeps QuerySingleOrDefault from throwing when the filter matches several
                // rows; without an ORDER BY in the fragment, which row comes back is up to the
                // database.
                string sql = @"SELECT  top 1
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						FROM OrderItem 
						WHERE 1=1 " + query;
                // Returns null when nothing matches.
                model = conn.QuerySingleOrDefault<OrderItem>(sql,parameters);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// Async twin of Single; also returns null when no row has that Id.
        /// </summary>
        public override async Task<OrderItem> SingleAsync(int Id)
        {
            OrderItem model = new OrderItem();
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime 
						FROM OrderItem 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<OrderItem>(sql, new { Id });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// Returns every row of the table with no filter or limit.
        /// </summary>
        public override IEnumerable<OrderItem> GetAll()
        {
            IEnumerable<OrderItem> list;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime 
						FROM OrderItem";
                // buffered:true reads all rows into memory before the connection is disposed,
                // which the returned sequence depends on because it is enumerated after the using
                // block ends.
                list = conn.Query<OrderItem>(sql,buffered:true);
                conn.Close();
            }
            return list;
        }

        public override async Task<IEnumerable<OrderItem>> GetAllAsync()
        {
            IEnumerable<OrderItem> list;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime 
						FROM OrderItem ";
                // Dapper's QueryAsync buffers by default, so the list is complete before the
                // connection is closed.
                list = await conn.QueryAsync<OrderItem>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// COUNT(1) over the whole table; returns 0 for an empty table.
        /// </summary>
        public override int Count()
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM OrderItem ";
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM OrderItem ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Same fragment rules as Singles: the text is appended after "WHERE 1=1 ", so it needs a
        /// leading connector and its parameter names must match properties of parameters.
        /// </summary>
        public override IEnumerable<OrderItem> Query(string query, object parameters = null)
        {
            IEnumerable<OrderItem> list;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						FROM OrderItem 
						WHERE 1=1 " + query;
                list = conn.Query<OrderItem>(sql,parameters,buffered:true);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// Runs two statements on one open connection: a count with the filter only, then the row
        /// query with filter, order and pages appended in that order. count is the total number of
        /// matching rows, not the size of the returned page.
        /// </summary>
        public IEnumerable<OrderItem> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<OrderItem> list;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                // There is no space after "1=1", so query must begin with its own space, for
                // example " AND OrderId=@OrderId" gives "... where 1=1 AND OrderId=@OrderId".
                string CountSQL = "select count(1) from OrderItem where 1=1" + query;
                count = conn.ExecuteScalar<int>(CountSQL, parameters);
                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						FROM OrderItem 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<OrderItem>(sql, parameters, buffered: true);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Async twin of Query with the same fragment rules; the using block disposes the
        /// connection once the awaited query completes.
        /// </summary>
        public override async Task<IEnumerable<OrderItem>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<OrderItem> list;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						FROM OrderItem 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<OrderItem>(sql, parameters);
            }
            return list;
        }

        /// <summary>
        /// Runs the caller's statement exactly as given, so it is not limited to the OrderItem
        /// table; returns the affected-row count Dapper reports.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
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
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Id is left out of the column list, so the database assigns it and any Id on the entity
        /// is ignored; each listed column is bound from the same-named property of entity.
        /// </summary>
        public override int Insert(OrderItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderItem] (
							OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						) VALUES(
							@OrderId,@SpuId,@SkuId,@Price,@Quantity,@Imgurl,@Title,@AfterStatus,@AfterTime,@AfterRemarks,@AfterRefund,@AfterQuantity,@CreateTime,@Status,@Groups,@Types,@ExtFlag,@ExtMore,@Ext,@EndTime
						)";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> InsertAsync(OrderItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderItem] (
							OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						) VALUES(
							@OrderId,@SpuId,@SkuId,@Price,@Quantity,@Imgurl,@Title,@AfterStatus,@AfterTime,@AfterRemarks,@AfterRefund,@AfterQuantity,@CreateTime,@Status,@Groups,@Types,@ExtFlag,@ExtMore,@Ext,@EndTime
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// SCOPE_IDENTITY runs in the same batch as the INSERT, so it returns the key generated by
        /// this statement; SQL Server returns it as a decimal, and Convert.ToInt32 turns it into
        /// the int result.
        /// </summary>
        public override int InsertAndGetId(OrderItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderItem] (
							OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						) VALUES(
							@OrderId,@SpuId,@SkuId,@Price,@Quantity,@Imgurl,@Title,@AfterStatus,@AfterTime,@AfterRemarks,@AfterRefund,@AfterQuantity,@CreateTime,@Status,@Groups,@Types,@ExtFlag,@ExtMore,@Ext,@EndTime
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> InsertAndGetIdAsync(OrderItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderItem] (
							OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						) VALUES(
							@OrderId,@SpuId,@SkuId,@Price,@Quantity,@Imgurl,@Title,@AfterStatus,@AfterTime,@AfterRemarks,@AfterRefund,@AfterQuantity,@CreateTime,@Status,@Groups,@Types,@ExtFlag,@ExtMore,@Ext,@EndTime
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// When given a sequence, Dapper runs the INSERT once per element and sums the counts, so
        /// three items return 3 and an empty sequence returns 0.
        /// </summary>
        public override int BatchAdd(IEnumerable<OrderItem> entities)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderItem] (
							OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						) VALUES(
							@OrderId,@SpuId,@SkuId,@Price,@Quantity,@Imgurl,@Title,@AfterStatus,@AfterTime,@AfterRemarks,@AfterRefund,@AfterQuantity,@CreateTime,@Status,@Groups,@Types,@ExtFlag,@ExtMore,@Ext,@EndTime
						)";
                // No transaction wraps the loop, so rows inserted before a failing element stay in
                // the table.
                rel = conn.Execute(sql,entities);
                conn.Close();
            }
            return rel;
        }

        public override async Task<int> BatchAddAsync(IEnumerable<OrderItem> entities)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderItem] (
							OrderId,SpuId,SkuId,Price,Quantity,Imgurl,Title,AfterStatus,AfterTime,AfterRemarks,AfterRefund,AfterQuantity,CreateTime,Status,Groups,Types,ExtFlag,ExtMore,Ext,EndTime
						) VALUES(
							@OrderId,@SpuId,@SkuId,@Price,@Quantity,@Imgurl,@Title,@AfterStatus,@AfterTime,@AfterRemarks,@AfterRefund,@AfterQuantity,@CreateTime,@Status,@Groups,@Types,@ExtFlag,@ExtMore,@Ext,@EndTime
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Overwrites every column except Id with the entity's values, so fields left at their
        /// defaults are written as such; returns 0 when no row has that Id.
        /// </summary>
        public override int Update(OrderItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [OrderItem] SET 
							OrderId = @OrderId,
							SpuId = @SpuId,
							SkuId = @SkuId,
							Price = @Price,
							Quantity = @Quantity,
							Imgurl = @Imgurl,
							Title = @Title,
							AfterStatus = @AfterStatus,
							AfterTime = @AfterTime,
							AfterRemarks = @AfterRemarks,
							AfterRefund = @AfterRefund,
							AfterQuantity = @AfterQuantity,
							CreateTime = @CreateTime,
							Status = @Status,
							Groups = @Groups,
							Types = @Types,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext,
							EndTime = @EndTime
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Runs once per element of entities, setting AfterQuantity from the element and
        /// AfterStatus to 10 for the row with the element's Id; the return value is the sum of
        /// affected rows over the list.
        /// </summary>
        public int Updates(List<OrderItemDto> entities)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [OrderItem] SET 
AfterQuantity = @AfterQuantity,
AfterStatus=10
						WHERE Id=@Id ";
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }
        public override async Task<int> UpdateAsync(OrderItem entity)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [OrderItem] SET 
							OrderId = @OrderId,
							SpuId = @SpuId,
							SkuId = @SkuId,
							Price = @Price,
							Quantity = @Quantity,
							Imgurl = @Imgurl,
							Title = @Title,
							AfterStatus = @AfterStatus,
							AfterTime = @AfterTime,
							AfterRemarks = @AfterRemarks,
							AfterRefund = @AfterRefund,
							AfterQuantity = @AfterQuantity,
							CreateTime = @CreateTime,
							Status = @Status,
							Groups = @Groups,
							Types = @Types,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Ext = @Ext,
							EndTime = @EndTime
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Removes at most the row with the given key and returns 0 when it does not exist.
        /// </summary>
        public override int Delete(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [OrderItem] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id });
                conn.Close();
            }
            return rel;
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [OrderItem] WHERE  " + query;
                rel = conn.Execute(sql,parameters);
                conn.Close();
            }
            return rel;
        }
        public override async Task<int> DeleteAsync(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [OrderItem] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Flips the isshow column for one row: a value of 1 becomes 0, and any other value, NULL
        /// included, becomes 1, so two calls return a row holding 0 or 1 to where it was.
        /// </summary>
        public int UpdateIsShow(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "update OrderItem set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                rel = conn.Execute(sql, new { Id });
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// parameters must expose Orders and Id members, since both names are bound by the fixed
        /// statement.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = "update [OrderItem] set Orders=@Orders WHERE  Id=@Id";
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Executes the caller's full SQL and loads the result set into a DataTable, reading it
        /// completely before the connection closes; a query with no rows still yields the columns
        /// with no rows.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable rel = new DataTable();
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();
                var reader = conn.ExecuteReader(query, parameters);
                rel.Load(reader);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Inserts the rows in dto.List into columns named by dto.ColumnSource inside one
        /// transaction, returning an empty string on success or the exception message after rolling
        /// back, in which case none of the rows remain.
        /// </summary>
        public  string ExcelData(OrderItemExcelDto dto ,string userId, string query, object parameters = null)
        {
            string rel = "";
            var list = dto.List;
            // Names are lowercased and split on commas, so "OrderId,Title" becomes orderid and
            // title, and each one serves as both the column name and the parameter name.
            var columnSource = dto.ColumnSource.ToLower().Split(',').ToList();
            var columnName = dto.ColumnName.Split(',').ToList();
            using (IDbConnection conn = this.CalratecDbConnection)
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // For ColumnSource "OrderId,Title" the statement is "insert into
                        // [OrderItem] (orderid,title) values (@orderid,@title)"; when List is a
                        // sequence, Dapper runs it once per element inside trans.
                        conn.Execute($"insert into [OrderItem] ({string.Join(",", columnSource)}) values (@{string.Join(",@", columnSource)})", list, trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolling back undoes every insert made so far in this call, so a failure
                        // on a late row leaves the table as it was before the call.
                        trans.Rollback();
                        rel = ex.Message;
                    }
                }

                conn.Close();
            }
            return rel;
        }

        public override Task<IEnumerable<OrderItem>> GetAllPagedAsync(Func<OrderItem, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<OrderItem, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<OrderItem>> GetAllPagedAsync(Func<OrderItem, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
