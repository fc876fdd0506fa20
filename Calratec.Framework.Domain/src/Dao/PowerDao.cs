/*
 * Reads and writes rows of the Power table through Dapper. Each row ties a RoleId to a MenuId and
 * carries a comma-separated Button string. Every method takes a connection from
 * CalratecDbConnection inside its own using block, runs its statements, and returns mapped
 * entities, a count or an affected-row number, so no state is kept between calls. The generic
 * query helpers append caller-written SQL after a fixed prefix and bind values from a
 * caller-supplied parameters object. The custom methods at the end join Menu, Power and Operate,
 * where Operate stores one button per row. They rebuild comma lists from those rows when reading,
 * and PostPowerSave replaces a role's Power and Operate rows inside one transaction.
 */
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Dapper;
using MySql.Data.MySqlClient;
using System.Linq;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Domain.Dao
{
    /// <summary>
    /// Repository for Power, built on RepositoryBase&lt;Power&gt;. The string-keyed members here
    /// (Single, SingleAsync, Delete, DeleteAsync) are separate overloads from the int-keyed
    /// overrides at the end of the class.
    /// </summary>
    public class PowerDao : RepositoryBase<Power>
    {
        #region 公共方法

        #region 获取【Power】单条记录
        /// <summary>获取【Power】单条记录</summary>
        /// <param name="Id">Id</param>
        /// <returns>Power</returns>
        public Power Single(string Id)
        {
            // The new Power() is replaced by the query result, so the caller receives null when no
            // row has this Id, not an empty entity.
            Power model = new Power();
            // The connection is opened and disposed within this one call, so each repository call
            // uses its own connection.
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button
						FROM Power 
						WHERE Id=@Id ";
                // Dapper's QuerySingleOrDefault returns null for zero rows and throws if the
                // statement returns more than one row.
                model = conn.QuerySingleOrDefault<Power>(sql, new { Id });
                conn.Close();
            }
            return model;
        }
        /// <summary>获取【Power】单条记录</summary>
        /// <param name="query">where后面多出的sql语句</param>
        /// <param name="parameters">扩展参数，可以为null,对象属性要与命名参数一致</param>
        /// <returns>Power</returns>
        public Power Singles(string query, object parameters = null)
        {
            // Overwritten below, so a miss still yields null rather than this empty instance.
            Power model = new Power();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // query is appended straight after "WHERE 1=1 ", so it must start with AND, for
                // example " AND RoleId=@RoleId" with parameters new { RoleId = 3 }. An empty query
                // leaves the condition always true.
                string sql = @"SELECT  top 1
						Id,MenuId,RoleId,CreateTime,CreateId,Button
						FROM Power 
						WHERE 1=1 " + query;
                // Named parameters in query are resolved from the properties of parameters.
                // Passing null is fine when the fragment has no @ names.
                model = conn.QuerySingleOrDefault<Power>(sql, parameters);
                conn.Close();
            }
            return model;
        }

        #endregion

        #region 获取一个Power实体
        /// <summary>获取一个Power实体</summary>
        /// <param name="Id">Id</param>
        public async Task<Power> SingleAsync(string Id)
        {
            // Same lookup as Single, but awaited. The result is null when no row has this Id.
            Power model = new Power();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button 
						FROM Power 
						WHERE Id=@Id ";
                // QuerySingleOrDefaultAsync keeps the same rule: null for no row, an exception for
                // more than one.
                model = await conn.QuerySingleOrDefaultAsync<Power>(sql, new { Id });
                conn.Close();
            }
            return model;
        }
        #endregion

        #region 获取所有的Power
        public override IEnumerable<Power> GetAll()
        {
            IEnumerable<Power> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button 
						FROM Power";
                // Dapper's Query buffers by default, so the rows are already read into memory
                // before the connection is disposed at the end of the using block.
                list = conn.Query<Power>(sql);
                conn.Close();
            }
            return list;
        }
        #endregion

        #region 获取所有的PowerAsync
        public override async Task<IEnumerable<Power>> GetAllAsync()
        {
            IEnumerable<Power> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button 
						FROM Power ";
                // Buffered like the synchronous version, so the returned sequence can be
                // enumerated after the connection closes.
                list = await conn.QueryAsync<Power>(sql);
                conn.Close();
            }
            return list;
        }
        #endregion

        #region 统计所有的Power总数
        public override int Count()
        {
            int row = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Power ";
                // COUNT(1) counts every row in the table, and ExecuteScalar<int> converts the
                // single value it returns.
                row = conn.ExecuteScalar<int>(sql);
                conn.Close();
            }
            return row;
        }
        #endregion

        #region 统计所有的PowerAsync总数
        public override async Task<int> CountAsync()
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT COUNT(1) FROM Power ";
                // Awaited form of Count. It returns 0 only when the table is empty.
                rel = await conn.ExecuteScalarAsync<int>(sql);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 根据自定义条件查询不带分页数据带命名参数
        /// <summary>
        /// 根据自定义条件查询不带分页数据带命名参数
        /// </summary>
        /// <param name="query">where后面多出的sql语句</param>
        /// <param name="parameters">扩展参数，可以为null,对象属性要与命名参数一致</param>
        /// <returns></returns>
        public override IEnumerable<Power> Query(string query, object parameters = null)
        {
            IEnumerable<Power> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Same "WHERE 1=1 " + query pattern as Singles, without a row limit. Every
                // matching Power row is returned.
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button
						FROM Power 
						WHERE 1=1 " + query;
                list = conn.Query<Power>(sql, parameters);
                conn.Close();
            }
            return list;
        }
        #endregion

        #region 根据自定义条件查询带分页数据带命名参数
        /// <summary>
        /// 根据自定义条件查询带分页数据带命名参数
        /// </summary>
        /// <param name="query">where后面多出的sql语句</param>
        /// <param name="pages">分页sql语句</param>
        /// <param name="order">排序sql语句</param>
        /// <param name="count">传出返回总条数参数名称</param>
        /// <param name="parameters">扩展参数，可以为null,对象属性要与命名参数一致</param>
        /// <returns></returns>
        public IEnumerable<Power> QueryPage(string query, string pages, string order, out int count,
            object parameters = null)
        {
            IEnumerable<Power> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // This count statement has no space after "1=1", so query must begin with a space,
                // as in " and RoleId=@r". The count uses only query, so it gives the total matches
                // before order and pages narrow the list.
                var sqlcount = @"select count(1) from Power where 1=1" + query;
                // The same parameters object binds both the count and the page statement, so their
                // named parameters must line up.
                count = conn.ExecuteScalar<int>(sqlcount, parameters);

                // The pieces are joined in this order: condition, then order, then pages. Each
                // fragment should start with a space and hold complete SQL for its position.
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button
						FROM Power 
						WHERE 1=1 " + query + order + pages;
                list = conn.Query<Power>(sql, parameters);
                conn.Close();
            }
            return list;
        }

        #endregion

        #region 根据自定义条件查询不带分页数据带命名参数异步方法
        /// <summary>
        /// 根据自定义条件查询不带分页数据带命名参数异步方法
        /// </summary>
        /// <param name="query">where后面多出的sql语句</param>
        /// <param name="parameters">扩展参数，可以为null,对象属性要与命名参数一致</param>
        /// <returns></returns>
        public override async Task<IEnumerable<Power>> QueryAsync(string query, object parameters = null)
        {
            IEnumerable<Power> list;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"SELECT 
						Id,MenuId,RoleId,CreateTime,CreateId,Button
						FROM Power 
						WHERE 1=1 " + query;
                // The rows come back buffered, so they stay usable after the using block disposes
                // the connection.
                list = await conn.QueryAsync<Power>(sql, parameters);
            }
            return list;
        }
        #endregion

        #region 执行自定义语句
        /// <summary>     
        /// 执行自定义语句
        /// </summary>
        /// <param name="query">自定义sql语句,例like concat('%',@custinfo,'%')</param>
        /// <param name="parameters">参数对像各参数名与sql命名参数名匹配</param>
        /// <returns></returns>
        public override int Execute(string query, object parameters = null)
        {
            int row = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // query is the full statement, not a fragment. Nothing is prepended, so the caller
                // writes the whole INSERT, UPDATE or DELETE.
                string sql = query;
                // Dapper returns the affected-row count the provider reports for the statement.
                row = conn.Execute(sql, parameters);
                conn.Close();
            }
            return row;
        }
        #endregion

        #region 执行自定义语句异步方法
        /// <summary>     
        /// 执行自定义语句异步方法
        /// </summary>
        /// <param name="query">自定义sql语句,例like concat('%',@custinfo,'%')</param>
        /// <param name="parameters">参数对像各参数名与sql命名参数名匹配</param>
        /// <returns></returns>
        public override async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Awaited counterpart of Execute. The whole statement comes from query.
                string sql = query;
                rel = await conn.ExecuteAsync(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 插入, 返回影响行数
        /// <summary>插入, 返回影响行数</summary>
        /// <param name="entity">实体</param>
        public override int Insert(Power entity)
        {
            int row = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The caller supplies Id. The table does not generate it here, so each entity
                // needs a unique Id before it is inserted.
                string sql = @"INSERT INTO [Power] (
Id,							MenuId,RoleId,CreateTime,CreateId,Button
						) VALUES(
@Id,							@MenuId,@RoleId,@CreateTime,@CreateId,@Button
						)";
                // Dapper reads each @name from the matching property of entity, so the Power
                // property names must match these placeholders.
                row = conn.Execute(sql, entity);
                conn.Close();
            }
            return row;
        }
        #endregion

        #region 插入, 返回影响行数异步方法
        /// <summary>插入, 返回影响行数异步方法</summary>
        /// <param name="entity">实体</param>
        public override async Task<int> InsertAsync(Power entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Power] (
Id,							MenuId,RoleId,CreateTime,CreateId,Button
						) VALUES(
@Id,							@MenuId,@RoleId,@CreateTime,@CreateId,@Button
						)";
                // Same mapping as Insert. The result is the affected-row count, 1 for a single
                // row.
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 插入并返回主键, 返回影响行数
        /// <summary>插入并返回主键, 返回影响行数</summary>
        /// <param name="entity">实体</param>
        public override int InsertAndGetId(Power entity)
        {
            int id = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The trailing "Select SCOPE_IDENTITY();" runs in the same batch, so the scalar
                // returned is the identity value from this scope rather than a row count.
                string sql = @"INSERT INTO [Power] (
Id,							MenuId,RoleId,CreateTime,CreateId,Button
						) VALUES(
@Id,							@MenuId,@RoleId,@CreateTime,@CreateId,@Button
						) Select SCOPE_IDENTITY();";
                // ExecuteScalar returns the first column of the first row, here the SCOPE_IDENTITY
                // value, which Convert.ToInt32 turns into the method's result.
                id = Convert.ToInt32(conn.ExecuteScalar(sql, entity));
                conn.Close();
            }
            return id;
        }
        #endregion

        #region 插入并返回主键, 返回影响行数异步方法
        /// <summary>插入并返回主键, 返回影响行数异步方法</summary>
        /// <param name="entity">实体</param>
        public override async Task<int> InsertAndGetIdAsync(Power entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Power] (
Id,							MenuId,RoleId,CreateTime,CreateId,Button
						) VALUES(
@Id,							@MenuId,@RoleId,@CreateTime,@CreateId,@Button
						) Select SCOPE_IDENTITY();";
                // Awaited form of InsertAndGetId. It returns the converted SCOPE_IDENTITY scalar.
                rel = Convert.ToInt32(await conn.ExecuteScalarAsync(sql, entity));
                conn.Close();
            }
            return rel;
        }
        #endregion


        #region 插入批量实体
        /// <summary>插入批量实体</summary>
        /// <param name="entities">实体数组</param>
        public override int BatchAdd(IEnumerable<Power> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // One parameterized statement serves the whole batch. Dapper runs it once for each
                // entity in the sequence.
                string sql = @"INSERT INTO [Power] (
Id,							MenuId,RoleId,CreateTime,CreateId,Button
						) VALUES(
@Id,							@MenuId,@RoleId,@CreateTime,@CreateId,@Button
						)";
                // Given an IEnumerable, Dapper executes the statement per element and adds up the
                // affected rows, so 3 entities give 3 and an empty sequence gives 0.
                rel = conn.Execute(sql, entities);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 插入批量实体 异步方法
        /// <summary>插入批量实体 异步方法</summary>
        /// <param name="entities">实体数组</param>
        public override async Task<int> BatchAddAsync(IEnumerable<Power> entities)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"INSERT INTO [Power] (
Id,							MenuId,RoleId,CreateTime,CreateId,Button
						) VALUES(
@Id,							@MenuId,@RoleId,@CreateTime,@CreateId,@Button
						)";
                // Awaited batch insert, with the same per-element execution and summed count.
                rel = await conn.ExecuteAsync(sql, entities);
                conn.Close();
            }
            return rel;
        }
        #endregion


        #region 更新方法
        /// <summary>更新方法</summary>
        /// <param name="entity">实体</param>
        public override int Update(Power entity)
        {
            int row = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Every non-key column is overwritten from entity, including CreateTime and
                // CreateId. Callers must pass the full current values, not just the changed
                // fields.
                string sql = @"UPDATE [Power] SET 
							MenuId = @MenuId,
							RoleId = @RoleId,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							Button = @Button
						WHERE Id=@Id ";
                // Returns 0 when no row has entity.Id, so a missing row is reported as 0 and no
                // error is raised.
                row = conn.Execute(sql, entity);
                conn.Close();
            }
            return row;
        }
        #endregion

        #region 更新方法异步方法
        /// <summary>更新方法异步方法</summary>
        /// <param name="entity">实体</param>
        public override async Task<int> UpdateAsync(Power entity)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"UPDATE [Power] SET 
							MenuId = @MenuId,
							RoleId = @RoleId,
							CreateTime = @CreateTime,
							CreateId = @CreateId,
							Button = @Button
						WHERE Id=@Id ";
                rel = await conn.ExecuteAsync(sql, entity);
                conn.Close();
            }
            return rel;
        }
        #endregion


        #region 根据主键删除一条数据
        /// <summary>根据主键删除一条数据</summary>
        /// <param name="Id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Deletes by string Id. Returns 1 when the row existed and 0 otherwise.
                string sql = @"DELETE FROM [Power] WHERE Id = @Id ";
                rel = conn.Execute(sql, new { Id });
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 根据一定条件删除一条数据
        /// <summary>根据一定条件删除一条数据</summary>
        /// <param name="query">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Unlike the query helpers, no "1=1" prefix is added, so query must be a complete
                // condition such as "RoleId=@RoleId". It must not start with AND.
                string sql = @"DELETE FROM [Power] WHERE  " + query;
                rel = conn.Execute(sql, parameters);
                conn.Close();
            }
            return rel;
        }
        #endregion

        #region 根据主键删除一条数据异步方法
        /// <summary>根据主键删除一条数据异步方法</summary>
        /// <param name="Id">主键</param>
        /// <returns>影响行数</returns>
        public async Task<int> DeleteAsync(string Id)
        {
            int rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                string sql = @"DELETE FROM [Power] WHERE Id = @Id ";
                // Awaited counterpart of Delete(string). It returns the affected-row count.
                rel = await conn.ExecuteAsync(sql, new { Id });
                conn.Close();
            }
            return rel;
        }
        #endregion
        #endregion
        #region 自定义公共方法
        /// <summary>
        /// 查询菜单按钮表,按创建时间倒序排序
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public List<PowerMenuDto> QueryPowerMenu(int roleid, string roleids)
        {
            // Returns every menu row, not only those granted to the role. For each menu, Value
            // collects that role's Operate buttons. FOR XML PATH('') joins ',' + Button across
            // rows, and STUFF(...,1,1,'') strips the leading comma, so "add" and "edit" become
            // ",add,edit" and then "add,edit". Value is NULL when the role has no Operate rows for
            // the menu.
            var sql = @"select a.Id, Name, NameEnglish, PinYin, ParentId, ParentName, Orders, IsShow, Urls, IsTemplate, Params, Icon,
a.Button,
IsColumns,
urls,
Value=(SELECT  STUFF((SELECT ',' + c.Button FROM Operate c WHERE c.menuId=a.id  and c.roleid=@roleid FOR XML PATH('')), 1, 1, '') ) 
from menu a  order by a.CreateTime desc
";
            List<PowerMenuDto> list = new List<PowerMenuDto>();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // The anonymous object binds @roleid. ToList materializes the rows before the
                // connection is disposed.
                list = conn.Query<PowerMenuDto>(sql, new { roleid = roleid, roleids }).ToList();
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 查询与角色关联的权限菜单ID
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public List<int> QueryPowerRoleMenuId(int roleId)
        {
            // Returns one MenuId per Power row for the role. If two Power rows share a menu, that
            // MenuId appears twice.
            var sql =
                @"select  a.MenuId from power a where roleid=@roleId";
            List<int> list = new List<int>();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                // Query<int> maps the single selected column straight to int.
                list = conn.Query<int>(sql, new { roleId = roleId }).ToList();
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 查询角色菜单关联的菜单数据
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public List<Menu> QueryPowerRoleMenu(int roleId)
        {
            // The inner join keeps only menus that have a Power row for the role, ordered by
            // orders descending. Button is rebuilt from the Operate rows of that exact Power row
            // (c.powerid=b.id), using the same STUFF/FOR XML comma join as QueryPowerMenu.
            var sql = @"select a.Id, Name, NameEnglish, PinYin, ParentId, ParentName, Orders, IsShow, Urls, IsTemplate, Params, Icon,
Button=(SELECT  STUFF((SELECT ',' + c.Button FROM Operate c WHERE c.menuId=a.id and c.powerid=b.id FOR XML PATH('')), 1, 1, '') )
from menu a inner join power b on a.id=b.menuId
where b.RoleId=@RoleId order by a.orders desc
";
            List<Menu> list = new List<Menu>();
            using (IDbConnection conn = CalratecDbConnection)
            {
                conn.Open();
                list = conn.Query<Menu>(sql, new { RoleId = roleId }).ToList();
                conn.Close();
            }
            return list;
        }
        /// <summary>
        /// 保存菜单权限操作
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public int PostPowerSave(PowerRoleDto dto)
        {
            var rel = 0;
            using (IDbConnection conn = CalratecDbConnection)
            {

                conn.Open();
                // The deletes and inserts below all run on this transaction, so their changes take
                // effect together at Commit.
                IDbTransaction tran = conn.BeginTransaction();
                string sql = @"delete from power where roleid=@roleid";
                // The Operate rows are found through the role's current Power ids. This delete
                // must run before the Power delete, otherwise the subquery finds no ids and the
                // old Operate rows stay behind.
                string sqlDeleteOp = @"delete from operate where powerid in(select id from power where roleid=@roleid)";
                rel = conn.Execute(sqlDeleteOp, new { roleId = dto.RoleId }, transaction: tran);
                rel = conn.Execute(sql, new { roleId = dto.RoleId }, transaction: tran);

                string sqlPower = @"insert into power(id,MenuId,RoleId,CreateId,CreateTime,Button)VALUES(@Id,@MenuId,@RoleId,@CreateId,@CreateTime,@Button)";
                string sqlOperate = @"insert into operate(MenuId,powerId,Button,RoleId)VALUES(@MenuId,@PowerId,@Button,@RoleId)";

                List<Power> list = new List<Power>();
                List<Operate> listOp = new List<Operate>();
                // Each menu in dto.ListMenu becomes one new Power row. A null ListMenu makes this
                // foreach throw after the deletes, before Commit.
                foreach (var menu in dto.ListMenu)
                {
                    // A fresh Guid string per menu becomes the Power Id. The same value is used as
                    // PowerId for that menu's Operate rows, linking the two tables.
                    var powerId = Guid.NewGuid().ToString();
                    list.Add(new Power()
                    {
                        Id = powerId,
                        CreateId = dto.CreateId,
                        CreateTime = dto.CreateTime,
                        MenuId = menu.Id,
                        RoleId = dto.RoleId,
                        Button = menu.Button
                    });

                    // The Power row keeps the raw comma string, while Operate gets one row per
                    // button. An empty or null Button adds no Operate rows.
                    if (!string.IsNullOrEmpty(menu.Button))
                    {
                        // String.Split keeps empty entries, so "add,edit" gives two Operate rows
                        // and "add,,edit" gives three, one of them with an empty Button.
                        foreach (var button in menu.Button.Split(new char[] { ',' }))
                        {
                            listOp.Add(new Operate()
                            {
                                MenuId = menu.Id,
                                PowerId = powerId,
                                Button = button,
                                RoleId = dto.RoleId
                            });
                        }
                    }
                }
                // Power rows are inserted before Operate rows, matching the PowerId links built
                // above. Passing a list makes Dapper run the insert once per element.
                rel = conn.Execute(sqlPower, list, transaction: tran);
                rel = conn.Execute(sqlOperate, listOp, transaction: tran);
                tran.Commit();
                // After a successful Commit the method reports 1, whatever the earlier statements
                // returned.
                rel = 1;
                conn.Close();
            }
            return rel;
        }
        #endregion

        public override int Delete(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<int> DeleteAsync(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Power>> GetAllPagedAsync(Func<Power, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Power, object>[] sortingExpression)
        {
            throw new NotImplementedException();
        }

        public override Task<IEnumerable<Power>> GetAllPagedAsync(Func<Power, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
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

        public override Power Single(int id)
        {
            throw new NotImplementedException();
        }

        public override Task<Power> SingleAsync(int id)
        {
            throw new NotImplementedException();
        }
    }
}
