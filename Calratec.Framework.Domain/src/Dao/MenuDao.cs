/*
 * Reads and writes rows of the Menu table through Dapper, with synchronous and asynchronous forms
 * of most operations built on RepositoryBase<Menu>. Each implemented method takes a connection
 * from the inherited connection property, opens it, runs one or more SQL statements and lets its
 * using block dispose the connection. Mapping is by name: selected columns fill same-named Menu
 * properties, and each @ parameter is bound from a same-named property of the entity or anonymous
 * object passed in. Several methods append caller-supplied SQL text after a fixed WHERE clause, so
 * the caller's text decides the filter, ordering and paging.
 */
using Dapper;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// The column list Id through IsColumns is repeated in every SELECT, INSERT and UPDATE below,
    /// so a column added to Menu must be added to each statement that should carry it.
    /// </summary>
    public class MenuDao : RepositoryBase<Menu>
    {
        #region 根据主键，获得数据实体 —— public override Menu Single(int Id)
        /// <summary>
        /// 根据主键，获得数据实体
        /// </summary>
        /// <param name="Id">主键</param>
        public override Menu Single(int Id)
        {
            // The empty Menu is replaced by the query result, so a missing Id yields null, not
            // this instance.
            var model = new Menu();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						FROM Menu 
						WHERE Id=@Id ";
                // QuerySingleOrDefault returns null when no row matches and throws if more than
                // one row matches the WHERE clause.
                model = conn.QuerySingleOrDefault<Menu>(sql, new { @Id = @Id });
                conn.Close();
            }
            return model;
        }
        #endregion
        #region 按条件，获得数据实体 —— public Menu Singles(string query,object parameters = null)
        /// <summary>
        /// 按条件，获得数据实体
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
        public  Menu Singles(string query, object parameters = null)
        {
            var model = new Menu();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // TOP 1 limits the result to at most one row, so QuerySingleOrDefault cannot throw
                // for several matches, and without an ORDER BY the row picked among several is not
                // fixed. The fragment follows "WHERE 1=1 " directly, so it must be empty or begin
                // with AND, e.g. query = "and Name=@Name" with parameters = new { Name = "Home" }.
                string sql = @"SELECT  top 1
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						FROM Menu 
						WHERE 1=1 "+@query;
                // A null result means no row met the condition.
                model = conn.QuerySingleOrDefault<Menu>(sql, parameters);
                conn.Close();
            }
            return model;
        }
        #endregion
        #region 根据主键，获得数据实体 —— public override async Task<Menu> SingleAsync(int Id)
        /// <summary>
        /// 根据主键，获得数据实体
        /// </summary>
        /// <param name="Id">主键</param>
        public async override Task<Menu> SingleAsync(int Id)
        {
            var model = new Menu();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns 
						FROM Menu 
						WHERE Id=@Id ";
                // Same rules as Single: null when the Id is missing, an exception when more than
                // one row matches.
                model = await conn.QuerySingleOrDefaultAsync<Menu>(sql, new { @Id = @Id });
                conn.Close();
            }
            return model;
        }
        #endregion

        #region 获取所有数据 —— public override IEnumerable<Menu> GetAll()
        /// <summary>
        /// 获取所有数据
        /// </summary>
        public override IEnumerable<Menu> GetAll()
        {
            IEnumerable<Menu> rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns 
						FROM Menu";
                // Dapper buffers results by default, so all rows are read into memory before the
                // connection closes and the returned sequence stays usable afterwards.
                rel = conn.Query<Menu>(sql);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 获取所有数据 —— public async override Task<IEnumerable<Menu>> GetAllAsync()
        /// <summary>
        /// 获取所有数据
        /// </summary>
        public override async Task<IEnumerable<Menu>> GetAllAsync()
        {
            IEnumerable<Menu> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns 
						FROM Menu ";
                // Awaited inside the using block, so the rows are read before the connection is
                // disposed.
                list = await conn.QueryAsync<Menu>(sql);
                conn.Close();
            }
            return list;
        }
        #endregion 

        #region 获取总记录数 —— public override int Count()
        /// <summary>
        /// 获取总记录数
        /// </summary>
        public override int Count()
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Menu ";
                // COUNT(1) counts every row whatever its column values; an empty table gives 0.
                rel = conn.ExecuteScalar<int>(sql, null);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 获取总记录数 —— public async override Task<int> CountAsync()
        /// <summary>
        /// 获取总记录数
        /// </summary>
        public async override Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Menu ";
                // Same count as Count, awaited before the connection is disposed.
                rel = await conn.ExecuteScalarAsync<int>(sql, null);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 按条件查询数据 —— public override IEnumerable<Menu> Query(string query, object parameters = null)
        /// <summary>
        /// 按条件查询数据
        /// 如:(query="where id=@id",parameters=new { @id=id })
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
        public override IEnumerable<Menu> Query(string query, object parameters = null)
        {
            IEnumerable<Menu> rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // As in Singles, the fragment is appended after "WHERE 1=1 ". With query = ""
                // every row is returned, and with query = "and ParentId=@ParentId" only the
                // children of that parent are returned.
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						FROM Menu 
						WHERE 1=1 "+@query;
                rel = conn.Query<Menu>(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        /// <summary>
        /// Runs two statements on one open connection. The first writes the number of rows matching
        /// the filter to count, and the second fetches the rows with order and pages appended.
        /// count covers the whole filtered set, not the page: 45 matches read 10 at a time still
        /// give count = 45, from which a caller derives 5 pages.
        /// </summary>
        public IEnumerable<Menu> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            IEnumerable<Menu> rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                //按条件查询分页
                string sqlCount = "select count(1) from Menu where 1=1" + @query;
                // count is assigned before the data query runs, so a page past the end still
                // reports the full filtered total.
                count = conn.ExecuteScalar<int>(sqlCount, parameters);
                //按条件查询数据
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						FROM Menu 
						WHERE 1=1 " + @query + @order + @pages;
                rel = conn.Query<Menu>(sql, parameters);
                conn.Close();

            }
            return rel;
        }
        #region 按条件查询数据 —— public async override Task<IEnumerable<Menu>> QueryAsync(string query, object parameters = null)
        /// <summary>
        /// 按条件查询数据
        /// 如:(query="where id=@id",parameters=new { @id=id })
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
        public async override Task<IEnumerable<Menu>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Menu> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						FROM Menu 
						WHERE 1=1 " + @query;
                // Awaited inside the using block, so the rows are buffered before the connection
                // is disposed.
                list = await conn.QueryAsync<Menu>(sql, parameters);
            }
            return list;
        }
        #endregion

        #region 按条件执行 —— public override int Execute(string query, object parameters = null)
        /// <summary>
        /// 按条件执行
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
        public override int Execute(string query, object parameters = null)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The statement runs exactly as given, with no table or WHERE prefix, so it can
                // target any table.
                string sql = query;
                // Returns the affected-row count reported by the provider.
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 按条件执行 —— public async override Task<int> ExecuteAsync(string query, object parameters = null)
        /// <summary>
        /// 按条件执行
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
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
        #endregion 

        #region 新增 —— public override int Insert(Menu entity)
        /// <summary>
        /// 新增
        /// </summary>
        public override int Insert(Menu entity)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Id is left out of the column list, so the database supplies it and any Id
                // already on the entity is ignored.
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						)";
                // Returns the rows affected (1 on success), not the new Id; InsertAndGetId returns
                // the Id.
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 新增 —— public override async Task<int> InsertAsync(Menu entity)
        /// <summary>
        /// 新增
        /// </summary>
        public override async Task<int> InsertAsync(Menu entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						)";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 新增返回ID —— public override int InsertAndGetId(Menu entity)
        /// <summary>
        /// 新增返回ID
        /// </summary>
        public override int InsertAndGetId(Menu entity)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						) Select SCOPE_IDENTITY();";
                // SCOPE_IDENTITY() returns the identity generated by the INSERT in this same
                // batch, so an insert on another connection cannot change it. ExecuteScalar reads
                // the first column of the first row: if the new row gets Id 42, the method returns
                // 42, converted to int from the numeric value SQL Server returns.
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 新增返回ID —— public override async Task<int> InsertAndGetIdAsync(Menu entity)
        /// <summary>
        /// 新增
        /// </summary>
        public override async Task<int> InsertAndGetIdAsync(Menu entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						) Select SCOPE_IDENTITY();";
                // The awaited scalar is the new row's identity, obtained the same way as in
                // InsertAndGetId.
                rel = await conn.ExecuteScalarAsync<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 新增 —— public override int BatchAdd(IEnumerable<Menu> entities)
        /// <summary>
        /// 新增
        /// </summary>
        public override int BatchAdd(IEnumerable<Menu> entities)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						)";
                // Given a sequence, Dapper runs the INSERT once per element and sums the affected
                // rows, so 3 menus return 3 and an empty sequence returns 0. No transaction wraps
                // the executions, so rows inserted before a failing element remain in the table.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 新增 —— public async override Task<int> BatchAddAsync(IEnumerable<Menu> entities)
        /// <summary>
        /// 新增
        /// </summary>
        public async override Task<int> BatchAddAsync(IEnumerable<Menu> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						)";
                // Same per-element execution and summed count as BatchAdd, awaited.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 更新 —— public override int Update(Menu entity)
        /// <summary>
        /// 更新
        /// </summary>
        public override int Update(Menu entity)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Every column except Id is overwritten, including CreateTime and CreateId. The
                // entity must carry their stored values or they are replaced; UpdateAndButton
                // leaves those two columns alone.
                string sql = @"UPDATE [Menu] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							PinYin = @PinYin,
							ParentId = @ParentId,
							ParentName = @ParentName,
							Orders = @Orders,
							IsShow = @IsShow,
							Urls = @Urls,
							IsTemplate = @IsTemplate,
							Params = @Params,
							Icon = @Icon,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							Status = @Status,
							Button = @Button,
							IsColumns = @IsColumns
						WHERE Id=@Id ";
                // Returns 0 when no row has entity.Id, so a missing row can be detected from the
                // result.
                rel = conn.Execute(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 更新 —— public async override Task<int> UpdateAsync(Menu entity)
        /// <summary>
        /// 更新
        /// </summary>
        public async override Task<int> UpdateAsync(Menu entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Menu] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							PinYin = @PinYin,
							ParentId = @ParentId,
							ParentName = @ParentName,
							Orders = @Orders,
							IsShow = @IsShow,
							Urls = @Urls,
							IsTemplate = @IsTemplate,
							Params = @Params,
							Icon = @Icon,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							Status = @Status,
							Button = @Button,
							IsColumns = @IsColumns
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 根据Id删除 —— public override int Delete(int Id)
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Id">主键</param>
        public override int Delete(int Id)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Menu] WHERE Id = @Id ";
                // Deletes the menu, then the power and Operate rows that reference it by MenuId,
                // and sums all three counts. A menu with 2 power rows and 3 Operate rows returns 1
                // + 2 + 3 = 6, so a result above 1 does not mean several menus were removed. The
                // statements run one after another without a transaction.
                rel = conn.Execute(sql, new { @Id = Id });
                rel += conn.Execute("delete from power where MenuId=@Id", new { @Id = Id });
                // Child menus whose ParentId is this Id are not deleted or changed here.
                rel += conn.Execute("delete from Operate where MenuId=@Id", new { @Id = Id });
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 按条件删除 —— public int DeleteWhere(string query, object parameters = null)
        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
        public int DeleteWhere(string query, object parameters = null)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The condition follows WHERE directly with no 1=1 prefix, so query must be a
                // complete predicate such as "ParentId=@ParentId", not an AND fragment as in
                // Query.
                string sql = @"DELETE FROM [Menu] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion 

        #region 根据Id删除 —— public async override Task<int> DeleteAsync(int Id)
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Id">主键</param>
        public async override Task<int> DeleteAsync(int Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Menu] WHERE Id = @Id ";
                // Removes only the Menu row: unlike Delete, it leaves power and Operate rows in
                // place and returns just this row count.
                rel = await conn.ExecuteAsync(sql, new { @Id = Id });
                conn.Close();
            }
            return rel;
        }
        #endregion 

        /// <summary>
        /// Flips the IsShow flag of one menu in a single statement, so no read is needed first.
        /// </summary>
        public int UpdateIsShow(int Id)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The CASE maps 1 to 0 and anything else, including 0 and NULL, to 1. A missing Id
                // updates nothing and returns 0.
                string sql = @"update Menu set isshow=(case when isshow=1 then 0 else 1 end) where Id=@Id";
                rel = conn.Execute(sql, new { @Id = Id });
                conn.Close();
            }
            return rel;
        }

        /// <summary>
        /// 修改排序
        /// </summary>
        /// <param name="parameters">参数</param>
        public int UpdateOrders(object parameters = null)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"update [Menu] set Orders=@Orders WHERE  Id=@Id";
                // parameters must expose Id and Orders. Passing a sequence of such objects makes
                // Dapper run the update once per item and return the total, so several menus can
                // be reordered in one call.
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }

        public int InsertAndButton(Menu entity, List<string> button)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                //插入menu表返回id
                string sql = @"INSERT INTO [Menu] (
							Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,isColumns
						) VALUES(
							@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns
						)Select SCOPE_IDENTITY();";
                // Returns the new row's identity through SCOPE_IDENTITY(), as InsertAndGetId does,
                // rather than an affected-row count.
                rel = conn.ExecuteScalar<int>(sql, entity);
                conn.Close();
            }
            return rel;
        }


        public int UpdateAndButton(Menu entity, List<string> button)
        {
            int rel;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sqlExisting = @"SELECT 
						Id,Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status
						FROM Menu 
						WHERE Id=@Id ";
                // Loads the row first to confirm it exists; when entity.Id matches nothing, the
                // method returns 0 before any update runs.
                var existing = conn.QuerySingleOrDefault<Menu>(sqlExisting, new { @Id = entity.Id});
                if (existing == null)
                {
                    // Returning here still disposes the connection through the using block.
                    return 0;
                }
                // Unlike Update, CreateTime and CreateId are not in the SET list, so the stored
                // creation data is kept.
                string sql = @"UPDATE [Menu] SET 
							Name = @Name,
							NameEnglish = @NameEnglish,
							PinYin = @PinYin,
							ParentId = @ParentId,
							ParentName = @ParentName,
							Orders = @Orders,
							IsShow = @IsShow,
							Urls = @Urls,
							IsTemplate = @IsTemplate,
							Params = @Params,
							Icon = @Icon,
Button = @Button,
IsColumns = @IsColumns,
							Status = @Status
						WHERE Id=@Id ";
                // rel holds only this row's count; the children update below is not added to it.
                rel = conn.Execute(sql, entity);


                // Keeps the ParentName copy stored on direct children in step with this menu's
                // Name: every row whose ParentId equals entity.Id gets entity.Name. Deeper
                // descendants are not touched, because only ParentId = this Id is matched.
                conn.Execute("update Menu set ParentName=@ParentName   where ParentId=@MenuId", new { @MenuId = entity.Id,@ParentName=entity.Name });

                conn.Close();
            }
            return rel;
        }

        #region excel
        /// <summary>
        /// 将数据读取到DataTable中
        /// </summary>
        /// <param name="query">语句</param>
        /// <param name="parameters">参数</param>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // query is a complete statement run as given. DataTable.Load reads every row and
                // builds the columns from the result's schema, so the table holds whatever the
                // statement selects.
                var reader = conn.ExecuteReader(query, parameters);
                dt.Load(reader);
                conn.Close();
            }
            return dt;
        }

        /// <summary>
        /// excel 批量修改
        /// </summary>
        public string ExcelData(List<MenuDto> list, string userId, string query, object parameters = null)
        {
            // An empty string is the success result; any other value is an error message.
            string rel = "";
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // All inserts share one transaction, so either every item in list is stored or
                // none is.
                using (IDbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Dapper runs the INSERT once per MenuDto, binding each @ name from the
                        // same-named property of the item. Passing tran makes every execution join
                        // the transaction.
                        conn.Execute("INSERT INTO [Menu] (Name,NameEnglish,PinYin,ParentId,ParentName,Orders,IsShow,Urls,IsTemplate,Params,Icon,CreateTime,CreateId,Status,Button,IsColumns) VALUES(@Name,@NameEnglish,@PinYin,@ParentId,@ParentName,@Orders,@IsShow,@Urls,@IsTemplate,@Params,@Icon,@CreateTime,@CreateId,@Status,@Button,@IsColumns)", list, tran);
                        tran.Commit();
                    }
                    catch (Exception e)
                    {
                        // On any exception the inserts made so far are rolled back and the
                        // exception message becomes the return value, so callers test the result
                        // for emptiness.
                        tran.Rollback();
                        rel = e.Message;
                    }
                }
                conn.Close();
            }
            return rel;
        }
        #endregion

        public override Task<IEnumerable<Menu>> GetAllPagedAsync(Func<Menu, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Menu, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Menu>> GetAllPagedAsync(Func<Menu, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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
