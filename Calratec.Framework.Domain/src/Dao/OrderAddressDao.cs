/*
 * Reads and writes rows of the OrderAddress table through Dapper, with a separate connection
 * opened, used and disposed inside every method, so no connection or transaction is shared between
 * calls. Rows are keyed by a string Id, so the int-keyed base members throw NotSupportedException
 * and string overloads do the work instead. Several methods take a raw SQL fragment and append it
 * to a fixed statement, so the shape that fragment must have differs by method. Excel import runs
 * all of its inserts in one transaction, while the batch add and batch update methods run one
 * statement per entity with no transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities.Model;
using Dapper;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{ 
    #region 实体类
    /// <summary>
    /// Repository for OrderAddress built on RepositoryBase; each method gets its connection from
    /// the base class's connection property and wraps it in a using block, so the connection is
    /// disposed even when a query throws.
    /// </summary>
    public class OrderAddressDao : RepositoryBase<OrderAddress>
    {
        /// <summary>
        /// Looks up one address by its string Id. QuerySingleOrDefault returns null when no row
        /// matches and throws when more than one does, so the empty instance created first is
        /// always replaced and never returned.
        /// </summary>
        public OrderAddress Single(string Id)
        { 
            OrderAddress model = new OrderAddress();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						FROM OrderAddress 
						WHERE Id=@Id ";
                model = conn.QuerySingleOrDefault<OrderAddress>(sql, new
                {
                    Id = Id,

                });
                conn.Close();
            }
            return model;
        }
        public OrderAddress Singles(string query, object parameters = null)
        {
            OrderAddress model = new OrderAddress();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT  top 1
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						FROM OrderAddress 
						WHERE 1=1 " + query;
                model = conn.QuerySingleOrDefault<OrderAddress>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// Async form of Single(string); it likewise yields null when the Id is absent.
        /// </summary>
        public async Task<OrderAddress> SingleAsync(string Id)
        { 
            OrderAddress model = new OrderAddress();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles 
						FROM OrderAddress 
						WHERE Id=@Id ";
                model = await conn.QuerySingleOrDefaultAsync<OrderAddress>(sql, new
                {
                    Id = Id,

                });
                conn.Close();
            }
            return model;
        }

        /// <summary>
        /// buffered: true loads every row into memory before the connection is disposed, so the
        /// caller can enumerate the result after this method returns.
        /// </summary>
        public override IEnumerable<OrderAddress> GetAll()
        { 
            IEnumerable<OrderAddress> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles 
						FROM OrderAddress";
                list = conn.Query<OrderAddress>(sql, buffered: true);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// Dapper's QueryAsync buffers by default, so the returned sequence is already fully read
        /// when the connection closes.
        /// </summary>
        public override async Task<IEnumerable<OrderAddress>> GetAllAsync()
        { 
            IEnumerable<OrderAddress> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles 
						FROM OrderAddress ";
                list = await conn.QueryAsync<OrderAddress>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Paging with a predicate and a sorting property is not offered; QueryPage takes raw SQL
        /// fragments instead.
        /// </summary>
        public override Task<IEnumerable<OrderAddress>> GetAllPagedAsync(Func<OrderAddress, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            throw new NotSupportedException();
        }

        public override Task<IEnumerable<OrderAddress>> GetAllPagedAsync(Func<OrderAddress, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<OrderAddress, object>[] sortingExpression)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// COUNT(1) counts every row in the table with no filter, giving 0 for an empty table.
        /// </summary>
        public override int Count()
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM OrderAddress ";
                o = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return o;
        }
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM OrderAddress ";
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// The fragment follows "WHERE 1=1 ", so an empty string returns all rows and a non-empty
        /// one must start with "AND" or "OR". Results are buffered before the connection is
        /// disposed.
        /// </summary>
        public override IEnumerable<OrderAddress> Query(string query, object parameters = null)
        {
            IEnumerable<OrderAddress> list; 
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						FROM OrderAddress 
						WHERE 1=1 " + query;
                list = conn.Query<OrderAddress>(sql, parameters, buffered: true);
                conn.Close();
            }
            return list;
        }
        public IEnumerable<OrderAddress> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<OrderAddress> list; 
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // There is no space after "1=1" here, so a query fragment without a leading space
                // would run into "1=1" and break the count statement.
                string countSql = @"select count(1) from OrderAddress where 1=1" + query;
                count = conn.ExecuteScalar<int>(countSql, parameters);

                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						FROM OrderAddress 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<OrderAddress>(sql, parameters, buffered: true);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// Same filter rules as Query(string); the connection is released by the using block when
        /// the awaited query finishes.
        /// </summary>
        public override async Task<IEnumerable<OrderAddress>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<OrderAddress> list; 
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						FROM OrderAddress 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<OrderAddress>(sql, parameters);
            }
            return list;
        }
        /// <summary>
        /// Queries projecting to another type are not offered by this repository.
        /// </summary>
        public override IEnumerable<TAny> Query<TAny>(string query, object parameters = null)
        {
            throw new NotSupportedException();
        }

        public override Task<IEnumerable<TAny>> QueryAsync<TAny>(string query, object parameters = null)
        {
            throw new NotSupportedException();
        }
 
        /// <summary>
        /// Sends the caller's statement to the database unchanged, with no prefix added, and
        /// returns the affected-row count that Dapper reports.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = query;
                o = conn.Execute(sql, parameters);
                conn.Close();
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
        /// Writes every column including Id, so the caller must set Id before inserting; the return
        /// value is the affected-row count, 1 for a successful single insert.
        /// </summary>
        public override int Insert(OrderAddress entity)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderAddress] (
Id,							Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						) VALUES(
@Id,							@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@Status,@Tel,@CreateTime,@SkuId,@No,@OrderId,@Birthday,@UserId,@StartTime,@EndTime,@Title,@IsLock,@Remarks,@Nos,@Length,@SpuId,@ExtFlag,@ExtMore,@Titles
						)";
                o = conn.Execute(sql, entity);
                conn.Close();
            }
            return o;
        }
        public override async Task<int> InsertAsync(OrderAddress entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderAddress] (
Id,							Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						) VALUES(
@Id,							@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@Status,@Tel,@CreateTime,@SkuId,@No,@OrderId,@Birthday,@UserId,@StartTime,@EndTime,@Title,@IsLock,@Remarks,@Nos,@Length,@SpuId,@ExtFlag,@ExtMore,@Titles
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }


        /// <summary>
        /// Runs the insert and SCOPE_IDENTITY() in one batch on one connection, so the identity
        /// value read belongs to this insert and not to one from another session. The scalar is
        /// converted with Convert.ToInt32 to give the int result.
        /// </summary>
        public override int InsertAndGetId(OrderAddress entity)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderAddress] (
Id,							Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						) VALUES(
@Id,							@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@Status,@Tel,@CreateTime,@SkuId,@No,@OrderId,@Birthday,@UserId,@StartTime,@EndTime,@Title,@IsLock,@Remarks,@Nos,@Length,@SpuId,@ExtFlag,@ExtMore,@Titles
						) Select SCOPE_IDENTITY();";
                o = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return o;
        }
        public override async Task<int> InsertAndGetIdAsync(OrderAddress entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderAddress] (
Id,							Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						) VALUES(
@Id,							@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@Status,@Tel,@CreateTime,@SkuId,@No,@OrderId,@Birthday,@UserId,@StartTime,@EndTime,@Title,@IsLock,@Remarks,@Nos,@Length,@SpuId,@ExtFlag,@ExtMore,@Titles
						) Select SCOPE_IDENTITY();";
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Dapper runs the insert once for each element of an enumerable parameter and returns the
        /// sum of the affected rows, so an empty sequence inserts nothing and returns 0. No
        /// transaction is used, so rows inserted before a failing one stay in the table.
        /// </summary>
        public override int BatchAdd(IEnumerable<OrderAddress> entities)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderAddress] (
Id,							Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						) VALUES(
@Id,							@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@Status,@Tel,@CreateTime,@SkuId,@No,@OrderId,@Birthday,@UserId,@StartTime,@EndTime,@Title,@IsLock,@Remarks,@Nos,@Length,@SpuId,@ExtFlag,@ExtMore,@Titles
						)";
                o = conn.Execute(sql, entities);
                conn.Close();
            }
            return o;
        }
        public override async Task<int> BatchAddAsync(IEnumerable<OrderAddress> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [OrderAddress] (
Id,							Country,Province,City,Area,Street,AddressExt,Address,AddressDetail,Name,Status,Tel,CreateTime,SkuId,No,OrderId,Birthday,UserId,StartTime,EndTime,Title,IsLock,Remarks,Nos,Length,SpuId,ExtFlag,ExtMore,Titles
						) VALUES(
@Id,							@Country,@Province,@City,@Area,@Street,@AddressExt,@Address,@AddressDetail,@Name,@Status,@Tel,@CreateTime,@SkuId,@No,@OrderId,@Birthday,@UserId,@StartTime,@EndTime,@Title,@IsLock,@Remarks,@Nos,@Length,@SpuId,@ExtFlag,@ExtMore,@Titles
						)";
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// Overwrites every column except Id with the entity's values, including CreateTime, so
        /// properties left unset on the entity are written over the stored data. It returns 0 when
        /// no row has the entity's Id.
        /// </summary>
        public override int Update(OrderAddress entity)
        { 
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [OrderAddress] SET 
							Country = @Country,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							AddressExt = @AddressExt,
							Address = @Address,
							AddressDetail = @AddressDetail,
							Name = @Name,
							Status = @Status,
							Tel = @Tel,
							CreateTime = @CreateTime,
							SkuId = @SkuId,
							No = @No,
							OrderId = @OrderId,
							Birthday = @Birthday,
							UserId = @UserId,
							StartTime = @StartTime,
							EndTime = @EndTime,
							Title = @Title,
							IsLock = @IsLock,
							Remarks = @Remarks,
							Nos = @Nos,
							Length = @Length,
							SpuId = @SpuId,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Titles = @Titles
						WHERE Id=@Id ";
                o = conn.Execute(sql, entity);
                conn.Close();
            }
            return o;
        }
        public override async Task<int> UpdateAsync(OrderAddress entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [OrderAddress] SET 
							Country = @Country,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							AddressExt = @AddressExt,
							Address = @Address,
							AddressDetail = @AddressDetail,
							Name = @Name,
							Status = @Status,
							Tel = @Tel,
							CreateTime = @CreateTime,
							SkuId = @SkuId,
							No = @No,
							OrderId = @OrderId,
							Birthday = @Birthday,
							UserId = @UserId,
							StartTime = @StartTime,
							EndTime = @EndTime,
							Title = @Title,
							IsLock = @IsLock,
							Remarks = @Remarks,
							Nos = @Nos,
							Length = @Length,
							SpuId = @SpuId,
							ExtFlag = @ExtFlag,
							ExtMore = @ExtMore,
							Titles = @Titles
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Deletes by string Id and returns 0 when the Id does not exist.
        /// </summary>
        public int Delete(string Id)
        { 
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [OrderAddress] WHERE Id = @Id ";
                o = conn.Execute(sql, new {  
					Id = Id,
				 });
                conn.Close();
            }
            return o;
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [OrderAddress] WHERE  " + query;
                o = conn.Execute(sql, parameters);
                conn.Close();
            }
            return o;
        }
        public async Task<int> DeleteAsync(string Id)
        { 
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [OrderAddress] WHERE Id = @Id ";
                rel = await conn.ExecuteAsync(sql, new { 
					Id = Id,
				 });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Single, SingleAsync, Delete and DeleteAsync with an int key always throw; the
        /// string-keyed overloads above are the working ones.
        /// </summary>
        public override OrderAddress Single(int id)
        {
            throw new NotSupportedException();
        }

        public override Task<OrderAddress> SingleAsync(int id)
        {
            throw new NotSupportedException();
        }

        public override int Delete(int id)
        {
            throw new NotSupportedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Flips the isshow flag: a stored 1 becomes 0, and any other value, including 0 or NULL,
        /// becomes 1. Calling it twice on a row that started at 1 brings it back to 1.
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update OrderAddress set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                o = conn.Execute(sql, new { Id });
                conn.Close();
            }
            return o;
        }

        /// <summary>
        /// The parameters object must supply both Orders and Id, for example new { Orders = 5, Id =
        /// "a1" }. It returns the affected-row count.
        /// </summary>
        public int UpdateOrders( object parameters = null)
        {
            int o = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [OrderAddress] set Orders=@Orders WHERE  Id=@Id";
                o = conn.Execute(sql,parameters);
                conn.Close();
            }
            return o;
        }

        #endregion
        
        #region 列表导出Execel
        /// <summary>
        /// Excel导出数据
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            // The table's columns are not fixed here; DataTable.Load creates them from whatever
            // the caller's statement selects.
            DataTable dt = new DataTable();

            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The query is a complete SQL statement supplied by the caller, not a filter
                // fragment. The reader is fully drained by Load before the connection closes, so
                // the DataTable stays usable afterwards.
                IDataReader reader = conn.ExecuteReader(query, parameters);
                dt.Load(reader);
                conn.Close();
            }
            return dt;

        }
        #endregion
        #region 按Excel表格导入数据
        /// <summary>
        /// Excel导入数据
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="userId"></param>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string ExcelData(OrderAddressExcelDto dto, string userId, string query, object parameters = null)
        {
            // Stays empty on success; on failure it carries the exception message, so an empty
            // return means every row was inserted.
            string msg = "";
            List<OrderAddressDto> list = dto.List;
            //每个字段名拆解成 列表数据
            List<string> column = dto.ColumnSource.ToLower().Split(',').ToList();
            // The column source is lower-cased before splitting, so "Name,Tel" becomes the columns
            // name and tel.
            List<string> columnName = dto.ColumnName.Split(',').ToList();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                //1,定义事务
                using (IDbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Builds one insert from the column list, for example "insert into
                        // [OrderAddress] (name,tel) values (@name,@tel)". Dapper then runs it once
                        // per DTO in the list inside the transaction, so all rows are inserted or,
                        // on any error, none are.
                        conn.Execute($"insert into [OrderAddress] ({string.Join(",", column)}) values (@{string.Join(",@", column)})", list, tran);
                        tran.Commit();//完成事务提交
                    }
                    catch (Exception e)
                    {
                        // Rolls back every row inserted so far in this import and returns the
                        // message instead of throwing, so callers must check the returned string.
                        tran.Rollback();//出现异常事务回滚
                        msg = e.Message;
                    }
                }
                conn.Close();
            }
            return msg;
        }
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新，返回受影响行数
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int Updates(List<OrderAddress> entities)
        {
            // Updates only a subset of columns. SkuId, No, Birthday, Title, IsLock, Nos, Length,
            // SpuId, ExtFlag, ExtMore and Titles are not written and keep their stored values,
            // unlike in Update.
            int o = 0;
            using(IDbConnection conn=CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [OrderAddress] SET 
							Country = @Country,
							Province = @Province,
							City = @City,
							Area = @Area,
							Street = @Street,
							AddressExt = @AddressExt,
							Address = @Address,
							AddressDetail = @AddressDetail,
							Name = @Name,
							Status = @Status,
							Tel = @Tel,
							CreateTime = @CreateTime,
							UserId = @UserId,
							StartTime = @StartTime,
							EndTime = @EndTime,
OrderId = @OrderId,
							Remarks = @Remarks
						WHERE Id=@Id ";
                // Dapper runs the statement once per entity and sums the affected rows, so
                // entities whose Id is not in the table add 0. With no transaction, rows updated
                // before a failing entity stay updated.
                o = conn.Execute(sql, entities);
                conn.Close();
            }            
            return o;
        }

        #endregion

    }

}
