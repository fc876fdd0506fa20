/*
 * Serves the user table by passing each call straight to one shared UsersDao, in sync and async
 * pairs, for reading, paging, counting, inserting, updating, deleting and Excel export. Most
 * methods return the DAO result unchanged. GetAll and GetAllAsync wrap the full row list in a
 * TableDataMaster and serialize it to JSON with a fixed date format. Copy and CopyAsync load a
 * row, give it a new Id and insert it again. GetExistQuery and GetExistQueryAsync run a query and
 * report whether it returned any row. The class keeps no state of its own beyond the static DAO.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
	/// <summary>
	/// 管理端 用户表[Users] 服务类
	/// </summary>
	public class UsersService
	{
        /// <summary>
        /// Being static readonly, this single UsersDao is created once for the class and shared by
        /// every UsersService instance and every caller.
        /// </summary>
        private static readonly UsersDao dao = new UsersDao();

        #region AutoGenerate 由代码工具生成

        #region Select methods 查询类方法体

        /// <summary>
        /// 根据一个ID获取对象
        /// </summary>
        public Users Single(string Id)
        {
            return dao.Single(Id);
        }

        /// <summary>
        /// 根据一个ID获取对象(异步)
        /// </summary>
        public async Task<Users> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// 根据条件获取一个对象
        /// </summary>
        public UsersDto Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public string GetAll()
        {
           // Builds the table-shaped result in memory, so every row returned by dao.GetAll is
           // loaded before serialization.
           var table = new TableDataMaster<Users>();
           var list = dao.GetAll();
           table.aaData = list.ToList();
           // The chained assignment runs right to left: iTotalRecords gets the count first, then
           // iTotalDisplayRecords gets the same value. Nothing is filtered, so both totals are
           // always equal; three rows give 3 and 3.
           table.iTotalDisplayRecords = table.iTotalRecords = list.Count();
           // Every DateTime in the JSON is written as year-month-day, then a 24-hour
           // hour:minute:second, instead of the converter's default ISO form.
           var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

           return JsonConvert.SerializeObject(table, timeConverter);
        }

        /// <summary>
        /// 获取全部数据(异步)
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            
            // Same steps as GetAll, but the rows are awaited from dao.GetAllAsync; the list
            // handling and JSON shape are identical.
            var table = new TableDataMaster<Users>();
            var list = await dao.GetAllAsync();
            table.aaData = list.ToList();
            table.iTotalDisplayRecords = table.iTotalRecords = list.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

            return JsonConvert.SerializeObject(table, timeConverter);
        }

        /// <summary>
        /// 根据条件分页查询数据(异步)
        /// </summary>
        public Task<IEnumerable<Users>> GetAllPagedAsync(Func<Users, bool> predicate,
            int pageNumber,
            int itemsPerPage,
            string sortingProperty,
            bool ascending = true) 
        {
            // The predicate is a Func delegate, not an Expression, so it cannot be read as SQL
            // text here. The sort key is given by property name as a string, and how it is applied
            // is decided by the DAO.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// 根据条件分页查询数据(异步)
        /// </summary>
        public Task<IEnumerable<Users>> GetAllPagedAsync(Func<Users, bool> predicate,
            int pageNumber,
            int itemsPerPage,
            bool ascending = true,
            params Func<Users, object>[] sortingExpression)
        {
            // This overload sorts by key selector delegates instead of a property name. Because
            // sortingExpression is a params array after the optional ascending, a caller passing
            // selectors positionally must supply ascending first.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }

        /// <summary>
        /// 获取总行数
        /// </summary>
        public int Count()
        {
            return dao.Count();
        }

        /// <summary>
        /// 获取总行数(异步)
        /// </summary>
        public async Task<int> CountAsync()
        {
            return await dao.CountAsync();
        }

        /// <summary>
        /// 根据 where条件 和 参数 执行SQL查询语句
        /// </summary>
        public IEnumerable<Users> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// 根据 where条件 和 参数 执行SQL查询语句(分页)
        /// </summary>
        public IEnumerable<Users> QueryPage(string query,string pages, string order,out int count, object parameters = null)
        {
            // The total row count reaches the caller only through the out parameter count, which
            // the DAO sets. The pages and order strings are passed through as they stand.
            return dao.QueryPage(query,pages,order,out count, parameters);
        }

        /// <summary>
        /// 根据 where条件 和 参数 执行SQL查询语句(异步)
        /// </summary>
        public async Task<IEnumerable<Users>> QueryAsync(string query, object parameters = null)
        {
            return await dao.QueryAsync(query, parameters);
        }
        #endregion

        #region Insert methods 插入类方法体
        /// <summary>
        /// 根据 Sql 语句和参数执行
        /// </summary>
        public int Execute(string query, object parameters = null)
        {
            // The returned int is whatever the DAO reports for the statement; no check is made on
            // it here.
            return dao.Execute(query, parameters);
        }

        /// <summary>
        /// 根据 Sql 语句和参数执行(异步)
        /// </summary>
        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync(query, parameters);
        }

        /// <summary>
        /// 新增 单笔数据 将Sql 组建为insert 存储过程
        /// </summary>
        public int Insert(Users entity)
        {
            return dao.Insert(entity);
        }

        /// <summary>
        /// 新增 单笔数据 将Sql 组建为insert 存储过程(异步)
        /// </summary>
        public async Task<int> InsertAsync(Users entity)
        {
            return await dao.InsertAsync(entity);
        }

        /// <summary>
        /// 新增 单笔数据 将Sql 组建为insert 存储过程，并返回自增量Id
        /// </summary>
        public int InsertAndGetId(Users entity)
        {
            // Unlike Insert, whose int comes straight from dao.Insert, this returns the value the
            // DAO gives as the new auto-increment Id.
            return dao.InsertAndGetId(entity);
        }

        /// <summary>
        /// 新增 单笔数据 将Sql 组建为insert 存储过程，并返回自增量Id(异步)
        /// </summary>
        public async Task<int> InsertAndGetIdAsync(Users entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        /// <summary>
        /// 批量执行 集合插入
        /// </summary>
        public int BatchAdd(IEnumerable<Users> entities)
        {
            // The whole collection goes to the DAO in one call, and the int result is returned
            // unchanged.
            return dao.BatchAdd(entities);
        }

        /// <summary>
        /// 批量执行 集合插入(异步)
        /// </summary>
        public async Task<int> BatchAddAsync(IEnumerable<Users> entities)
        {
            return await dao.BatchAddAsync(entities);
        }
        #endregion

        #region Update methods 更新类方法体
        /// <summary>
        /// 根据实体内容统一更新
        /// </summary>
        public int Update(Users entity)
        {
            return dao.Update(entity);
        }

        /// <summary>
        /// 根据实体内容统一更新(异步)
        /// </summary>
        public async Task<int> UpdateAsync(Users entity)
        {
            return await dao.UpdateAsync(entity);
        }
        #endregion

        #region Delete methods 删除类方法体

        /// <summary>
        /// 根据一个ID删除指定数据
        /// </summary>
        public int Delete(string Id)
        {
            return dao.Delete(Id);
        }

        /// <summary>
        /// 根据一个ID删除指定数据(异步)
        /// </summary>
        public async Task<int> DeleteAsync(string Id)
        {
            return await dao.DeleteAsync(Id);
        }

        /// <summary>
        /// 根据一个ID复制指定数据，生成新的数据
        /// </summary>
        public int Copy(string Id, string newId)
        {
            // The loaded entity object itself is reused, so every field except Id carries over
            // into the new row. Id is overwritten just before the insert, and the result is what
            // dao.Insert reports.
            var entity = dao.Single(Id);
            entity.Id = newId;
            return dao.Insert(entity);
        }

        /// <summary>
        /// 根据一个ID复制指定数据，生成新的数据(异步)
        /// </summary>
        public async Task<int> CopyAsync(string Id, string newId)
        {
            // Same copy steps as Copy. The load is awaited before Id is changed, so the insert
            // always sees the new Id.
            var entity = await dao.SingleAsync(Id);
            entity.Id = newId;
            return await dao.InsertAsync(entity);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query,parameters);
        }
        #endregion

        /// <summary>
        /// 根据条件查询数据库 如果有一行记录，返回True
        /// </summary>
        public bool GetExistQuery(string query)
        {
            // Parameters are passed as null, so any condition values must be written into the
            // query text itself. Any() returns true as soon as one row is enumerated.
            return dao.Query(query,null).Any();
        }

        /// <summary>
        /// 根据条件查询数据库 如果有一行记录，返回True(异步)
        /// </summary>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            // The query result is awaited first, then Any() tests it for a row, matching
            // GetExistQuery.
            var model = await dao.QueryAsync(query, null);
            return model.Any();
        }

        #endregion

        #region Additional methods 补充重写方法体

        /// <summary>
        /// 根据一个ID设置状态
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            // Only the Id is passed. Which column changes and to what value is decided inside the
            // DAO.
            return dao.UpdateIsShow(Id);
        }

        /// <summary>
        /// 批量更新排序
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            // The parameters object goes to the DAO unchanged, and the int result is returned as
            // is.
            return dao.UpdateOrders(parameters);
        }

        /// <summary>
        /// 查询 Excel 数据返回 Table 数据类型
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            // Returns a DataTable rather than Users entities, so the columns follow the query's
            // own result shape.
            return dao.QueryExcelTable(query, parameters);
        }

        /// <summary>
        /// 根据条件查询数据 输出 Excel
        /// </summary>
        public string ExcelData(UsersExcelDto t, string userId, string query, object parameters = null)
        {
            // Passes the export settings t, the userId and the query to the DAO, and returns its
            // string result unchanged.
            return dao.ExcelData(t, userId, query, parameters);
        }

        #endregion
    }
}
