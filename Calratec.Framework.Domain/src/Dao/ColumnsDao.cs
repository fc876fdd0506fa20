/*
 * Reads and writes the Columns table and the per-role and per-user column-layout tables
 * (ColumnsConfig, ColumnsAccount, Template, TemplateColumn) on SQL Server through Dapper extension
 * methods. Every method gets a connection from the inherited CalratecDbConnection property, opens
 * it, runs its statements and lets the using block dispose it, so calls share no state beyond what
 * the base class supplies. The layout queries build column lists from sys.tables, sys.columns and
 * sys.extended_properties, reading each column's description text for its display name and flags,
 * then narrow or annotate that list with role rows from ColumnsConfig or user rows from
 * ColumnsAccount. InsertAndConfig replaces a role's layout and clears the user and template rows
 * stored under the same table, menu and role, while InsertColumnsAccount replaces one user's rows.
 */
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Repository for Columns rows. Dapper maps each selected column onto the Columns property with
    /// the same name, so the column lists in the SQL below must keep matching the entity's property
    /// names.
    /// </summary>
    public class ColumnsDao : RepositoryBase<Columns>
    {
        #region 查询实体

        /// <summary>
        /// 查询单个实体 Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Columns Single(string Id)
        {
            // The result of QuerySingleOrDefault replaces this instance, so when no row matches,
            // the caller gets null rather than an empty Columns.
            Columns model = new Columns();
            // The using block disposes the connection even when the query throws; the explicit
            // Close further down runs only on success.
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						FROM Columns 
						WHERE Id=@Id ";

                // Dapper binds the anonymous object's Id property to the @Id placeholder by name.
                var parameters = new { Id = Id };

                // QuerySingleOrDefault returns null for zero rows and throws if more than one row
                // comes back, so this relies on Id being unique in the table.
                model = conn.QuerySingleOrDefault<Columns>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 查询单个实体
        /// </summary>
        /// <param name="query">参数</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public Columns Singles(string query, object parameters = null)
        {
            // As in Single, this instance is replaced by the query result, and the method returns
            // null when nothing matches.
            Columns model = new Columns();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // The caller's fragment is appended after "WHERE 1=1 ", so it must begin with AND,
                // for example " AND TableName=@TableName" with parameters new { TableName =
                // "Orders" }. TOP 1 keeps QuerySingleOrDefault from throwing when several rows
                // match. Unless the fragment ends with an ORDER BY, SQL Server does not define
                // which matching row is returned.
                string sql = @"SELECT  top 1
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						FROM Columns 
						WHERE 1=1 " + query;

                model = conn.QuerySingleOrDefault<Columns>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        /// <summary>
        /// 异步查询单个实体 Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<Columns> SingleAsync(string Id)
        {
            // Async form of Single(string). It also returns null when no row has the given Id.
            Columns model = new Columns();
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId 
						FROM Columns 
						WHERE Id=@Id ";

                var parameters = new { Id = Id };

                // Awaiting inside the using block keeps the connection open until the row has been
                // read.
                model = await conn.QuerySingleOrDefaultAsync<Columns>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        #endregion

        #region 查询列表

        /// <summary>
        /// 查询所有实体
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Columns> GetAll()
        {
            // Returns every row in the table with no filter and no ordering.
            IEnumerable<Columns> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId 
						FROM Columns";

                // Dapper's Query buffers by default, so all rows are read into memory before the
                // connection is closed and disposed. The returned sequence therefore stays usable
                // after this method returns.
                list = conn.Query<Columns>(sql);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 异步查询所有实体
        /// </summary>
        /// <returns></returns>
        public override async Task<IEnumerable<Columns>> GetAllAsync()
        {
            IEnumerable<Columns> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId 
						FROM Columns ";

                // QueryAsync is buffered by default as well, so the awaited list is fully read
                // before the connection is disposed.
                list = await conn.QueryAsync<Columns>(sql);
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 统计数量
        /// </summary>
        /// <returns></returns>
        public override int Count()
        {
            // Counts every row in Columns; an empty table gives 0.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT COUNT(1) FROM Columns ";

                // ExecuteScalar reads the first column of the first row and converts it to int.
                rel = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 异步统计数量
        /// </summary>
        /// <returns></returns>
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"SELECT COUNT(1) FROM Columns ";

                // Same count as Count(), read asynchronously.
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <param name="query">字段</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override IEnumerable<Columns> Query(string query, object parameters = null)
        {
            IEnumerable<Columns> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // The caller's fragment follows "WHERE 1=1 ", so an empty or null query returns
                // every row, and a filter must start with AND, for example " AND
                // MenuName=@MenuName".
                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						FROM Columns 
						WHERE 1=1 " + query;

                list = conn.Query<Columns>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 分布查询 as ，分页
        /// </summary>
        /// <param name="query">字段</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<Columns> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // Returns one page of matching rows and, through count, the number of rows that match
            // before paging.
            IEnumerable<Columns> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // No space follows "1=1" here, so query must begin with whitespace, such as " and
                // Status=1". Otherwise the words run together into invalid SQL. The count uses
                // only the filter, without order or pages, so count is the total number of
                // matches.
                var sqlCount = "select count(1) from Columns where 1=1" + query;
                count = conn.ExecuteScalar<int>(sqlCount, parameters);
                // order and pages are appended as raw SQL after the filter. For example, order "
                // ORDER BY Orders" and pages " OFFSET 20 ROWS FETCH NEXT 10 ROWS ONLY" return rows
                // 21 to 30. SQL Server accepts OFFSET only after an ORDER BY, so pages needs a
                // non-empty order.
                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						FROM Columns 
						WHERE 1=1 " + query + order + pages;

                // The same parameters object serves both statements, so every placeholder in query
                // must be bound by it.
                list = conn.Query<Columns>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 异步查询 as 
        /// </summary>
        /// <param name="query">字段</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public override async Task<IEnumerable<Columns>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Columns> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // As in Query, the fragment follows "WHERE 1=1 " and must start with AND when it
                // is not empty.
                string sql = @"SELECT 
						Id,Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						FROM Columns 
						WHERE 1=1 " + query;
                list = await conn.QueryAsync<Columns>(sql, parameters);
            }
            return list;
        }

        #endregion

        #region 添加 修改 删除

        /// <summary>
        /// Runs the caller's SQL unchanged and returns the affected-row count reported by Dapper.
        /// If parameters is a collection, Dapper runs the statement once per element and adds the
        /// counts together.
        /// </summary>
        public override int Execute(string query, object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = query;

                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// Async counterpart of Execute with the same handling of parameters and the same return
        /// value.
        /// </summary>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = query;

                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #region 添加
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Insert(Columns entity)
        {
            // Returns the affected-row count, which is 1 when the row is inserted.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // Id is written from the entity, so the caller sets the key. Every placeholder is
                // filled from the entity property with the same name.
                string sql = @"INSERT INTO [Columns] (
Id,							Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						) VALUES(
@Id,							@Name,@NameEnglish,@Orders,@Status,@IsShow,@MenuName,@TableName,@IsFixed,@Width,@Props,@IsOrders,@IsTranslate,@IsColor,@StatusExt,@StatusType,@CreateTime,@CreateId
						)";

                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAsync(Columns entity)
        {
            // Async form of Insert, using the same column list and bound the same way.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [Columns] (
Id,							Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						) VALUES(
@Id,							@Name,@NameEnglish,@Orders,@Status,@IsShow,@MenuName,@TableName,@IsFixed,@Width,@Props,@IsOrders,@IsTranslate,@IsColor,@StatusExt,@StatusType,@CreateTime,@CreateId
						)";

                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 添加实体，并返回主键ID
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int InsertAndGetId(Columns entity)
        {
            // Returns the value of SCOPE_IDENTITY() from the same batch, converted to int, instead
            // of an affected-row count.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // Because SELECT SCOPE_IDENTITY() follows the INSERT in one batch, ExecuteScalar
                // returns the first column of that SELECT.
                string sql = @"INSERT INTO [Columns] (
Id,							Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						) VALUES(
@Id,							@Name,@NameEnglish,@Orders,@Status,@IsShow,@MenuName,@TableName,@IsFixed,@Width,@Props,@IsOrders,@IsTranslate,@IsColor,@StatusExt,@StatusType,@CreateTime,@CreateId
						) Select SCOPE_IDENTITY();";

                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 添加实体，并返回主键ID
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> InsertAndGetIdAsync(Columns entity)
        {
            // Async form of InsertAndGetId, using the same batch.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [Columns] (
Id,							Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						) VALUES(
@Id,							@Name,@NameEnglish,@Orders,@Status,@IsShow,@MenuName,@TableName,@IsFixed,@Width,@Props,@IsOrders,@IsTranslate,@IsColor,@StatusExt,@StatusType,@CreateTime,@CreateId
						) Select SCOPE_IDENTITY();";

                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override int BatchAdd(IEnumerable<Columns> entities)
        {
            // Inserts each entity with the single-row INSERT and returns the total number of rows
            // inserted. An empty collection runs no statement and returns 0.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [Columns] (
Id,							Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						) VALUES(
@Id,							@Name,@NameEnglish,@Orders,@Status,@IsShow,@MenuName,@TableName,@IsFixed,@Width,@Props,@IsOrders,@IsTranslate,@IsColor,@StatusExt,@StatusType,@CreateTime,@CreateId
						)";

                // Passing a collection makes Dapper execute the INSERT once per element. This
                // method opens no transaction, so rows inserted before a failing element stay in
                // the table.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override async Task<int> BatchAddAsync(IEnumerable<Columns> entities)
        {
            // Async form of BatchAdd, with the same per-element execution and the same summed
            // count.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"INSERT INTO [Columns] (
Id,							Name,NameEnglish,Orders,Status,IsShow,MenuName,TableName,IsFixed,Width,Props,IsOrders,IsTranslate,IsColor,StatusExt,StatusType,CreateTime,CreateId
						) VALUES(
@Id,							@Name,@NameEnglish,@Orders,@Status,@IsShow,@MenuName,@TableName,@IsFixed,@Width,@Props,@IsOrders,@IsTranslate,@IsColor,@StatusExt,@StatusType,@CreateTime,@CreateId
						)";

                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 修改

        /// <summary>
        /// 修改 Columns
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override int Update(Columns entity)
        {
            // Returns 0 when no row has the entity's Id, and 1 when that row is updated.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // Every non-key column is overwritten, including CreateTime and CreateId. A
                // partially filled entity therefore writes its default values over the stored
                // ones.
                string sql = @"UPDATE [Columns] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							Orders = @Orders,
							Status = @Status,
							IsShow = @IsShow,
							MenuName = @MenuName,
							TableName = @TableName,
							IsFixed = @IsFixed,
							Width = @Width,
							Props = @Props,
							IsOrders = @IsOrders,
							IsTranslate = @IsTranslate,
							IsColor = @IsColor,
							StatusExt = @StatusExt,
							StatusType = @StatusType,
							CreateTime = @CreateTime,
							CreateId = @CreateId
						WHERE Id=@Id ";

                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改 Columns
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override async Task<int> UpdateAsync(Columns entity)
        {
            // Async form of Update, which also overwrites every non-key column matched by Id.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"UPDATE [Columns] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							Orders = @Orders,
							Status = @Status,
							IsShow = @IsShow,
							MenuName = @MenuName,
							TableName = @TableName,
							IsFixed = @IsFixed,
							Width = @Width,
							Props = @Props,
							IsOrders = @IsOrders,
							IsTranslate = @IsTranslate,
							IsColor = @IsColor,
							StatusExt = @StatusExt,
							StatusType = @StatusType,
							CreateTime = @CreateTime,
							CreateId = @CreateId
						WHERE Id=@Id ";

                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 根据主键 Id 删除
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int  Delete(string Id)
        {
            // Removes only the Columns row. Unlike Delete(int), it leaves the ColumnsConfig and
            // ColumnsAccount rows in place. Returns the number of rows removed, 0 if the Id is not
            // found.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"DELETE FROM [Columns] WHERE Id = @Id ";

                var parameters = new { Id = Id };

                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            // The fragment follows "WHERE " directly, without "1=1", so it must be a complete
            // condition such as "TableName=@TableName". An empty query leaves a bare WHERE, which
            // SQL Server rejects.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"DELETE FROM [Columns] WHERE  "+query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 异步根据主键 Id 删除
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<int> DeleteAsync(string Id)
        {
            // Async form of Delete(string); it also removes only the Columns row.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Columns] WHERE Id = @Id ";
                var parameters = new { Id = Id };
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改isShow状态
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            // Flips the stored IsShow flag for one row and returns the affected count.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
                // The CASE sets 0 only when the value is 1. Both 0 and NULL become 1, so the first
                // toggle of a NULL row shows the column.
                string sql = @"update Columns set isshow=case when isshow=1 then 0 else 1 end where Id=@Id";
                var parameters = new { Id = Id };
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        /// <summary>
        /// 修改 Orders
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int UpdateOrders(object parameters = null)
        {
            // Sets the display order of one or more Columns rows.
            var rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // parameters must expose Id and Orders. For example, new { Id = "a1", Orders = 3 }
                // updates one row, and a list of such objects updates each one in turn, with the
                // counts added together.
                string sql = @"update [Columns] set Orders=@Orders WHERE  Id=@Id";

                rel = conn.Execute(sql,parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #endregion
        #region 列设置
        /// <summary>
        /// 添加列、修改列设置和账号列设置
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public int InsertAndConfig(ColumnsAndConfigDto dto)
        {
            // Replaces a role's column layout for one table and menu. It then removes the user
            // layouts and templates stored under the same keys, so later reads fall back to the
            // new role layout.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();
               
                // With an empty ListDto, no statement runs and 0 is returned. ListDto[0] supplies
                // TableName, MenuName and RoleId for every delete below, while ListSelect supplies
                // the rows that are inserted.
                if (dto.ListDto.Count() > 0)
                {
                    #region 修改列设置
                    string sql = @"INSERT INTO [ColumnsConfig] (
									Orders,IsFixed,TableName,CreateTime,CreateId,RoleId,menuName,props,IsOrders,Width
								) VALUES(
									@Orders,@IsFixed,@TableName,@CreateTime,@CreateId,@RoleId,@menuName,@props,@IsOrders,@Width)";
                    // The old role rows are deleted before the new ones are inserted, so the role
                    // never holds both old and new layouts. rel starts with this delete count and
                    // then accumulates the counts of every later statement.
                    rel = conn.Execute(@"delete from ColumnsConfig where TableName=@TableName and MenuName=@MenuName and RoleId=@RoleId", dto.ListDto[0]);

                    // All inserted rows get one shared timestamp, taken once before the loop.
                    DateTime now = System.DateTime.Now;
                    foreach (ColumnsDto item in dto.ListSelect)
                    {
                        item.CreateTime = now;
                    }
                    // Dapper inserts each ListSelect item separately; an empty ListSelect inserts
                    // nothing but still leaves the role's old rows deleted.
                    rel += conn.Execute(sql, dto.ListSelect);

                    #endregion
                  
                    #region 修改账号设置

                    string sql1 = @"delete from ColumnsAccount where TableName=@TableName and MenuName=@MenuName and RoleId=@RoleId";
                    // Deleting every user's ColumnsAccount rows for this role makes QueryRole
                    // switch to its ColumnsConfig branch for those users.
                    rel+= conn.Execute(sql1, dto.ListDto[0]);
                    #endregion
                    #region 修改模板设置

                                   string sql2 = @"delete from TemplateColumn where TemplateId in(select id from Template where TableName=@TableName and MenuName=@MenuName and RoleId=@RoleId)";
                    // TemplateColumn rows are removed first because their subquery finds template
                    // ids in Template. Deleting Template first would leave the subquery empty and
                    // the TemplateColumn rows in place.
                    rel += conn.Execute(sql2, dto.ListDto[0]);

                    string sql3 = @"delete from Template where TableName=@TableName and MenuName=@MenuName and RoleId=@RoleId";
                    // The Template rows go last, once nothing left in TemplateColumn is selected
                    // through them.
                    rel += conn.Execute(sql3, dto.ListDto[0]);
                    #endregion

                }

                conn.Close();
            }
            // The return value adds deleted and inserted rows across all five statements, so it is
            // not the number of columns saved.
            return rel;

        }
        /// <summary>
        /// 自动索引列
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<ColumnsDto> QueryColumn(string query, object parameters = null)
        {
            // Lists the editable columns of a database table from SQL Server's catalog and marks
            // which ones the role has already configured.
            IEnumerable<ColumnsDto> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // The catalog table is chosen by A.name = @menuName, while @tableName and @roleId
                // only match ColumnsConfig rows. Columns whose names contain "id" in any case (Id,
                // RoleId, Guid) are skipped. So are columns without a description or whose
                // description contains '扩展'. From a description, Name drops spaces and the '*翻译'
                // and '*必填' markers, and IsTranslate and Required record which marker was present.
                // Descriptions are cut to 100 characters before these checks. Props lowercases the
                // first letter, so CreateTime becomes createTime. Only the first branch, used when
                // the role has config rows, returns IsShow, which is 1 for configured props.
                string sql = @"if (select count(id) from ColumnsConfig  where  roleId=@roleId and tableName=@tableName and MenuName=@menuName)>0  
BEGIN
SELECT
case  when  CHARINDEX('*翻译', CONVERT(nvarchar(100),C.value)  )!=0 then 1 else 0  end AS IsTranslate,
case  when TYPE_NAME(system_type_id)='bit' then 1 else 0  end AS IsBoolean ,
lower(left(A.name,1))+ right(A.name,LEN(A.name)-1)  AS tableName,
lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) AS Props,
replace (replace ( replace ( CONVERT(nvarchar(100),C.value),' ',''),'*翻译',''),'*必填','')  AS Name,
case  when charindex('*必填', CONVERT(nvarchar(100),C.value) )>0 then 1 else 0  end AS Required ,
TYPE_NAME(system_type_id) DataType,
case  when (select count(1) from columnsConfig where props=lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) and roleId=@roleId and tableName=@tableName and MenuName=@menuName)>0 then 1 else 0 end IsShow 
FROM sys.tables A
INNER JOIN sys.columns B ON B.object_id = A.object_id
LEFT JOIN sys.extended_properties C ON C.major_id = B.object_id AND C.minor_id = B.column_id
left join columnsConfig  v on v.props=lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) and roleId=@roleId and tableName=@tableName and MenuName=@menuName
WHERE 1=1  and  CHARINDEX('id', b.name COLLATE Latin1_General_CI_AS)=0   and C.value is not null and C.value!='' and  CHARINDEX('扩展', CONVERT(nvarchar(100),C.value)  )=0  and A.name =@menuName order by Props 

END
else
BEGIN
SELECT
case  when  CHARINDEX('*翻译', CONVERT(nvarchar(100),C.value)  )!=0 then 1 else 0  end AS IsTranslate,
case  when TYPE_NAME(system_type_id)='bit' then 1 else 0  end AS IsBoolean ,
lower(left(A.name,1))+ right(A.name,LEN(A.name)-1)  AS tableName,
lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) AS Props,
replace (replace ( replace ( CONVERT(nvarchar(100),C.value),' ',''),'*翻译',''),'*必填','')  AS Name,
case  when charindex('*必填', CONVERT(nvarchar(100),C.value) )>0 then 1 else 0  end AS Required ,
TYPE_NAME(system_type_id) DataType
FROM sys.tables A
INNER JOIN sys.columns B ON B.object_id = A.object_id
LEFT JOIN sys.extended_properties C ON C.major_id = B.object_id AND C.minor_id = B.column_id
WHERE 1=1 and  CHARINDEX('id', b.name COLLATE Latin1_General_CI_AS)=0   and C.value is not null and C.value!=''  and  CHARINDEX('扩展', CONVERT(nvarchar(100),C.value)  )=0  and A.name = @menuName order by Props 

END
";
                // parameters must bind roleId, tableName and menuName, as the SQL uses them in
                // both branches.
                list = conn.Query<ColumnsDto>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 角色已经分配的列
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<Columns> QueryRole(string query, object parameters = null)
        {
            // Returns only the columns assigned to a role, taking order, width and sort flag from
            // the user's own layout when the user has one.
            IEnumerable<Columns> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // When ColumnsAccount holds rows for this user, menu, table and role, the first
                // branch joins those rows. Otherwise the role's ColumnsConfig rows are used. Both
                // branches use inner joins, so catalog columns without a layout row are left out.
                // The catalog filters match QueryColumn's, and parameters must bind menuName,
                // tableName, userId and roleId.
                string sql = @"    


  if (select count(id) from ColumnsAccount  where MenuName=@menuName and  tableName=@tableName and CreateId=@userId and RoleId=@roleId)>0  
  BEGIN
select
	   v.IsOrders,
    v.Width,
     v.orders,
case  when  CHARINDEX('*翻译', CONVERT(nvarchar(100),C.value)  )!=0 then 1 else 0  end AS IsTranslate,
case  when TYPE_NAME(system_type_id)='bit' then 1 else 0  end AS IsBoolean ,
lower(left(A.name,1))+ right(A.name,LEN(A.name)-1)  AS tableName,
lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) AS Props,
replace (replace ( replace ( CONVERT(nvarchar(100),C.value),' ',''),'*翻译',''),'*必填','')  AS Name,
case  when charindex('*必填', CONVERT(nvarchar(100),C.value) )>0 then 1 else 0  end AS Required ,
TYPE_NAME(system_type_id) DataType
FROM sys.tables A
INNER JOIN sys.columns B ON B.object_id = A.object_id
LEFT JOIN sys.extended_properties C ON C.major_id = B.object_id AND C.minor_id = B.column_id
inner join ColumnsAccount  v on v.props=lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) 
WHERE 1=1 and  CHARINDEX('id', b.name COLLATE Latin1_General_CI_AS)=0 
and v.tablename=@tableName and v.RoleId=@roleId and v.MenuName=@menuName and CreateId=@userId
 and A.name = @menuName and C.value is not null and C.value!=''  and  CHARINDEX('扩展', CONVERT(nvarchar(100),C.value)  )=0 order by Props
	 			
  end
  else
    BEGIN
 SELECT
   v.IsOrders,
    v.Width,
     v.orders,
case  when  CHARINDEX('*翻译', CONVERT(nvarchar(100),C.value)  )!=0 then 1 else 0  end AS IsTranslate,
case  when TYPE_NAME(system_type_id)='bit' then 1 else 0  end AS IsBoolean ,
lower(left(A.name,1))+ right(A.name,LEN(A.name)-1)  AS tableName,
lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) AS Props,
replace (replace ( replace ( CONVERT(nvarchar(100),C.value),' ',''),'*翻译',''),'*必填','')  AS Name,
case  when charindex('*必填', CONVERT(nvarchar(100),C.value) )>0 then 1 else 0  end AS Required ,
TYPE_NAME(system_type_id) DataType
FROM sys.tables A
INNER JOIN sys.columns B ON B.object_id = A.object_id
LEFT JOIN sys.extended_properties C ON C.major_id = B.object_id AND C.minor_id = B.column_id
inner join columnsConfig  v on v.props=lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) 
WHERE 1=1 and  CHARINDEX('id', b.name COLLATE Latin1_General_CI_AS)=0 
and v.tablename=@tableName and v.RoleId=@roleId and v.MenuName=@menuName
 and A.name = @menuName and C.value is not null and C.value!='' and  CHARINDEX('扩展', CONVERT(nvarchar(100),C.value)  )=0 order by Props 
	 
	  end
";


                // Rows map onto Columns, so only result columns whose names match Columns
                // properties are filled.
                list = conn.Query<Columns>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 角色账户共同列
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IEnumerable<ColumnsDto> QueryAccount(string query, object parameters = null)
        {
            // Lists every column in the role's layout and marks which ones the given user has kept
            // in their own layout.
            IEnumerable<ColumnsDto> list;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // The rows come from the role's ColumnsConfig, with its IsOrders, Width and
                // orders. IsShow is 1 when the user has a ColumnsAccount row with the same prop.
                // IsFixed is taken from that user row and is NULL when there is none. The IsFixed
                // subquery must find at most one row per prop, otherwise SQL Server raises an
                // error. The result has no ORDER BY, so its row order is not defined.
                string sql = @"  
    SELECT
case  when (select count(1) from ColumnsAccount s  where tablename=@tableName and RoleId=@roleId and MenuName=@menuName and CreateId=@userId and s.props= v. props)>0 then 1 else 0  end AS IsShow ,
   (select IsFixed from ColumnsAccount s  where tablename=@tableName and RoleId=@roleId and MenuName=@menuName and CreateId=@userId and s.props= v. props)
 IsFixed,  
v.IsOrders,
    v.Width,
     v.orders,
case  when  CHARINDEX('*翻译', CONVERT(nvarchar(100),C.value)  )!=0 then 1 else 0  end AS IsTranslate,
case  when TYPE_NAME(system_type_id)='bit' then 1 else 0  end AS IsBoolean ,
lower(left(A.name,1))+ right(A.name,LEN(A.name)-1)  AS tableName,
lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) AS Props,
replace (replace ( replace ( CONVERT(nvarchar(100),C.value),' ',''),'*翻译',''),'*必填','')  AS Name,
case  when charindex('*必填', CONVERT(nvarchar(100),C.value) )>0 then 1 else 0  end AS Required ,
TYPE_NAME(system_type_id) DataType
FROM sys.tables A
INNER JOIN sys.columns B ON B.object_id = A.object_id
LEFT JOIN sys.extended_properties C ON C.major_id = B.object_id AND C.minor_id = B.column_id
inner join columnsConfig  v on v.props=lower(left(b.name,1))+ right(b.name,LEN(b.name)-1) 
WHERE 1=1 and  CHARINDEX('id', b.name COLLATE Latin1_General_CI_AS)=0 
and v.tablename=@tableName and v.RoleId=@roleId and v.MenuName=@menuName 
 and A.name = @menuName and C.value is not null and C.value!='' and  CHARINDEX('扩展', CONVERT(nvarchar(100),C.value)  )=0 

";
                // parameters must bind tableName, roleId, menuName and userId.
                list = conn.Query<ColumnsDto>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 添加账号设置
        /// </summary>
        /// <param name="list"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int InsertColumnsAccount(List<ColumnsDto> list, object parameters = null)
        {
            // Replaces one user's layout for a table, menu and role with the given rows. Returns
            // the number of rows inserted, without the deleted rows.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                // An empty list changes nothing and returns 0. Otherwise list[0] supplies the keys
                // for the delete, so every element is expected to share its TableName, CreateId,
                // RoleId and menuName.
                if (list.Count() > 0)
                {
                    string sql = "delete from ColumnsAccount where tableName=@TableName and createId=@CreateId and RoleId=@RoleId and menuName=@menuName";
                    // The delete is keyed on createId as well, so layouts saved by other users
                    // under the same role stay untouched.
                    conn.Execute(sql, list[0]);
                    string sql1 = @"INSERT INTO [ColumnsAccount] (
								Orders,IsFixed,TableName,CreateTime,CreateId,RoleId,menuName,props,IsOrders,Width
							) VALUES(
								@Orders,@IsFixed,@TableName,@CreateTime,@CreateId,@RoleId,@menuName,@props,@IsOrders,@Width
							)";
                    // Dapper inserts each element in turn, and rel becomes the number of rows
                    // inserted.
                    rel = conn.Execute(sql1, list);
                }
                conn.Close();
            }
            return rel;

        }

        public override int Delete(int Id)
        {
            // Deletes the Columns row together with the ColumnsConfig and ColumnsAccount rows
            // linked to it through ColumnsId. Returns the sum of all three counts.
            int rel = 0;
            using (var conn = CalratecDbConnection)
            {
                conn.Open();

                string sql = @"DELETE FROM [Columns] WHERE Id = @Id ";

                var parameters = new { Id = Id };

                // The three deletes run one after another without a transaction, so a failure in a
                // later delete leaves the earlier deletes in effect.
                rel = conn.Execute(sql, parameters);
                rel += conn.Execute("delete from ColumnsConfig where ColumnsId=@Id", parameters);
                rel += conn.Execute("delete from ColumnsAccount where ColumnsId=@Id", parameters);
                conn.Close();
            }
            return rel;
        }

        #endregion

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Columns>> GetAllPagedAsync(Func<Columns, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Columns, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Columns>> GetAllPagedAsync(Func<Columns, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Columns Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Columns> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
