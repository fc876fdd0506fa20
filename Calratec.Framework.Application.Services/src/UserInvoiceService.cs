/*
 * Serves user invoice records by handing each request to one shared UserInvoiceDao, with records
 * keyed by a string Id. Most members pass their arguments straight through, in synchronous and
 * awaited asynchronous pairs. The list, copy and existence methods add steps of their own. GetAll
 * and GetAllAsync wrap every record in a TableDataMaster and serialize it to JSON with a fixed
 * date pattern. Copy reads a record, replaces its Id in memory and inserts it, so the read must
 * finish before the insert.
 */
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    /// <summary>
    /// 用户发票服务类
    /// </summary>
    public class UserInvoiceService
    {
        /// <summary>
        /// Static and readonly, so one dao is created with the type and shared by every instance of
        /// this service and every calling thread; any state the dao holds is shared the same way.
        /// </summary>
        private static readonly UserInvoiceDao dao = new UserInvoiceDao();

        #region 基础方法

        /// <summary>
        /// 根据ID查询用户发票
        /// </summary>
        /// <param name="Id">查询的ID</param>
        public UserInvoice Single(string Id)
        {
            return dao.Single(Id);
        }
        /// <summary>
        /// 根据ID查询用户发票
        /// </summary>
        /// <param name="Id">查询的ID</param>
        public async Task<UserInvoice> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }
        /// <summary>
        /// 根据查询条件获取某个实体
        /// </summary>
        public UserInvoice Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }
        /// <summary>
        /// 获取用户发票全部列表
        /// </summary>
        public string GetAll()
        {
            var t = new TableDataMaster<UserInvoice>();
            // r is used twice below, once to fill the list and once to count it, so the dao's
            // result is enumerated two times.
            var r = dao.GetAll();
            t.aaData = r.ToList();
            // Both totals get the same full count because nothing here filters or pages the rows;
            // for 12 rows, aaData holds 12 items and both totals are 12.
            t.iTotalDisplayRecords = t.iTotalRecords = r.Count();
            // The custom pattern replaces the converter's default ISO output, so DateTime values
            // become a dash-joined year, month and day, then a space and 24-hour time, with no T
            // separator, fraction or offset.
            var timeFormat = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            // The wrapper, with its list and counts, becomes one JSON string, so callers receive
            // text rather than entities.
            return Newtonsoft.Json.JsonConvert.SerializeObject(t, timeFormat);
        }
        /// <summary>
        /// 异步获取用户发票全部列表
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            // Same steps as GetAll with the dao read awaited; keep the JSON shape and date pattern
            // identical so callers can treat both versions alike.
            var t = new TableDataMaster<UserInvoice>();
            var r = await dao.GetAllAsync();
            t.aaData = r.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = r.Count();
            var timeFormat = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return Newtonsoft.Json.JsonConvert.SerializeObject(t, timeFormat);
        }
        /// <summary>
        /// 根据过滤条件异步获取所有关联的实体对象,分页并排序.
        /// </summary>
        public Task<IEnumerable<UserInvoice>> GetAllPagedAsync(Func<UserInvoice, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            // The dao's task is returned without await, so this method adds no async state of its
            // own; ordering here is chosen by property name.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        /// <summary>
        /// 根据过滤条件异步获取所有关联的实体对象,分页并排序.
        /// </summary>
        public Task<IEnumerable<UserInvoice>> GetAllPagedAsync(Func<UserInvoice, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<UserInvoice, object>[] sortingExpression)
        {
            // This overload orders by key selectors instead of a name; because ascending precedes
            // the params array, callers passing selectors positionally must supply ascending
            // first.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }
        /// <summary>
        /// 获取记录数
        /// </summary>
        public int Count()
        {
            return dao.Count();
        }
        /// <summary>
        /// 异步获取记录数
        /// </summary>
        public async Task<int> CountAsync()
        {
            return await dao.CountAsync();
        }
        /// <summary>
        /// 根据查询条件获取数据列表
        /// </summary>
        public IEnumerable<UserInvoice> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        /// <summary>
        /// 根据查询条件分页获取数据列表
        /// </summary>
        public IEnumerable<UserInvoice> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // count is an out parameter filled by the dao, so it only holds a value after this
            // call returns; pages and order are strings in the form the dao expects.
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
        /// <summary>
        /// 异步根据查询条件获取数据列表
        /// </summary>
        public async Task<IEnumerable<UserInvoice>> QueryAsync(string query, object parameters = null)
        {
            return await dao.QueryAsync(query, parameters);
        }
        /// <summary>
        /// 根据查询条件执行增删改SQL
        /// </summary>
        public int Execute(string query, object parameters = null)
        {
            return dao.Execute(query, parameters);
        }
        /// <summary>
        /// 根据查询条件异步执行增删改SQL
        /// </summary>
        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync(query, parameters);
        }
        /// <summary>
        /// 增加用户发票
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Insert(UserInvoice entity)
        {
            return dao.Insert(entity);
        }
        /// <summary>
        /// 异步增加用户发票
        /// </summary>
        /// <param name="entity">实体对象</param>
        public async Task<int> InsertAsync(UserInvoice entity)
        {
            return await dao.InsertAsync(entity);
        }
        /// <summary>
        /// 增加用户发票一并查询其自增ID
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>自增ID</returns>
        public int InsertAndGetId(UserInvoice entity)
        {
            return dao.InsertAndGetId(entity);
        }
        /// <summary>
        /// 异步增加一并查询其自增ID
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>自增ID</returns>
        public async Task<int> InsertAndGetIdAsync(UserInvoice entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        /// <summary>
        /// 批量添加
        /// </summary>
        public int BatchAdd(IEnumerable<UserInvoice> entities)
        {
            return dao.BatchAdd(entities);
        }
        /// <summary>
        /// 批量添加
        /// </summary>
        public async Task<int> BatchAddAsync(IEnumerable<UserInvoice> entities)
        {
            return await dao.BatchAddAsync(entities);
        }
        /// <summary>
        /// 修改用户发票
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Update(UserInvoice entity)
        {
            return dao.Update(entity);
        }
        /// <summary>
        /// 异步修改用户发票
        /// </summary>
        /// <param name="entity">实体对象</param>
        public async Task<int> UpdateAsync(UserInvoice entity)
        {
            return await dao.UpdateAsync(entity);
        }
        /// <summary>
        /// 根据ID删除用户发票
        /// </summary>
        /// <param name="Id">删除的ID</param>
        public int Delete(string Id)
        {
            return dao.Delete(Id);
        }
        /// <summary>
        /// 根据ID异步删除用户发票
        /// </summary>
        /// <param name="Id">删除的ID</param>
        public async Task<int> DeleteAsync(string Id)
        {
            return await dao.DeleteAsync(Id);
        }

        /// <summary>
        /// 复制为新ID的记录
        /// </summary>
        /// <param name="Id">复制的ID</param>
        /// <param name="newId">新增的ID</param>
        public int Copy(string Id, string newId)
        {
            // The order matters: the source record is read, its Id is overwritten in memory, then
            // that same object is inserted, so every other property loaded for Id goes to Insert.
            var model = dao.Single(Id);
            model.Id = newId;
            // Only this call writes, so an exception during the read or the Id assignment leaves
            // the stored data as it was.
            return dao.Insert(model);
        }

        /// <summary>
        /// 异步复制为新ID的记录
        /// </summary>
        /// <param name="Id">复制的ID</param>
        /// <param name="newId">新增的ID</param>
        public async Task<int> CopyAsync(string Id, string newId)
        {
            // Same read, reassign and insert order as Copy; the insert starts only after the
            // awaited read completes.
            var model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }
        /// <summary>
        /// 根据条件删除用户发票
        /// </summary>
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }
        /// <summary>
        /// 根据查询条件获取是否有记录
        /// </summary>
        public bool GetExistQuery(string query)
        {
            // No parameter object is passed, so query must carry every value it needs; the fetched
            // rows are only tested for presence.
            var model = dao.Query(query);
            // Any stops at the first element: true for one or more rows, false for an empty
            // result.
            return model.Any();
        }
        /// <summary>
        /// 异步根据查询条件获取是否有记录
        /// </summary>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            // The awaited query returns a sequence, and Any then runs on it in memory.
            var model = await dao.QueryAsync(query);
            return model.Any();
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// 修改显示属性
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }

        /// <summary>
        /// 修改列表顺序
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }
        /// <summary>
        /// 根据查询条件导出Excel返回表table
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            // Rows come back as a DataTable rather than UserInvoice objects, with columns as the
            // dao builds them from the query.
            return dao.QueryExcelTable(query, parameters);
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="t">导出参数</param>
        /// <param name="userId">当前用户ID</param>
        /// <param name="query">查询条件sql</param>
        /// <param name="parameters">查询参数</param>
        public string ExcelData(UserInvoiceExcelDto t, string userId, string query, object parameters = null)
        {
            // Export settings, the current user Id and the query are forwarded together; the
            // returned string is produced entirely by the dao.
            return dao.ExcelData(t, userId, query, parameters);
        }

        #endregion
    }
}
