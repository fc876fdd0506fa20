/*
 * Serves ColumnsConfig records, keyed by integer Id, by handing every call to one static
 * ColumnsConfigDao shared by all instances. Most members pass their arguments and results straight
 * through, mostly in sync and async pairs. GetAll wraps the whole table in a TableDataMaster and
 * returns it as JSON with a fixed date format. Copy reads a row and inserts it again under an Id
 * the caller supplies, and GetExistQuery reduces a query to true or false. The service keeps no
 * state of its own, so calls need no set order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    public class ColumnsConfigService
    {
        /// <summary>
        /// Static and readonly: it is built once, when the class is first used, and every
        /// ColumnsConfigService instance shares it.
        /// </summary>
        private static readonly ColumnsConfigDao dao = new ColumnsConfigDao();

        public ColumnsConfig Single(int Id)
        {
            return dao.Single(Id);
        }

        public async Task<ColumnsConfig> SingleAsync(int Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// Takes raw query text and an optional parameter object, and returns the single entity the
        /// dao picks; Single looks a row up by its integer Id instead.
        /// </summary>
        public ColumnsConfig Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        public string GetAll()
        {
            // The grid payload puts every row in aaData and gives both totals the same count,
            // because nothing is filtered here; 3 rows give iTotalRecords = 3 and
            // iTotalDisplayRecords = 3.
            var t = new TableDataMaster<ColumnsConfig>();
            var data = dao.GetAll();
            t.aaData = data.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = data.Count();
            // DateTime values are written as year-month-day and 24-hour hour:minute:second, so the
            // JSON carries no 'T' separator, offset or fractional seconds.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(t, new JsonConverter[] { timeConverter });
        }

        public async Task<string> GetAllAsync()
        {
            // Builds the same payload as GetAll, except that the fetch is awaited; keep the two in
            // step when changing the JSON shape or the date format.
            var t = new TableDataMaster<ColumnsConfig>();
            var data = await dao.GetAllAsync();
            t.aaData = data.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = data.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(t, new JsonConverter[] { timeConverter });
        }

        /// <summary>
        /// Returns the dao's task without awaiting it, so no extra async state machine is built.
        /// This overload sorts by a property named in a string, and the next one sorts by one or
        /// more key selectors.
        /// </summary>
        public Task<IEnumerable<ColumnsConfig>> GetAllPagedAsync(Func<ColumnsConfig, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<ColumnsConfig>> GetAllPagedAsync(Func<ColumnsConfig, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ColumnsConfig, object>[] sortingExpression)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }

        public int Count()
        {
            return dao.Count();
        }

        public async Task<int> CountAsync()
        {
            return await dao.CountAsync();
        }

        public IEnumerable<ColumnsConfig> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// The out count is filled by the dao call itself, so it holds whatever total the dao works
        /// out for the query.
        /// </summary>
        public IEnumerable<ColumnsConfig> QueryPage(string query,string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query,pages, order, out count, parameters);
        }

        public async Task<IEnumerable<ColumnsConfig>> QueryAsync(string query, object parameters = null)
        {
            return await dao.QueryAsync(query, parameters);
        }

        public int Execute(string query, object parameters = null)
        {
            return dao.Execute(query, parameters);
        }

        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync(query, parameters);
        }

        public int Insert(ColumnsConfig entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(ColumnsConfig entity)
        {
            return await dao.InsertAsync(entity);
        }

        /// <summary>
        /// 插入 并 返回自增Id
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertAndGetId(ColumnsConfig entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(ColumnsConfig entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<ColumnsConfig> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<ColumnsConfig> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(ColumnsConfig entity)
        {
            return dao.Update(entity);
        }

        public async Task<int> UpdateAsync(ColumnsConfig entity)
        {
            return await dao.UpdateAsync(entity);
        }

        public int Delete(int Id)
        {
            return dao.Delete(Id);
        }

        public async Task<int> DeleteAsync(int Id)
        {
            return await dao.DeleteAsync(Id);
        }

        public int Copy(int Id, int newId)
        {
            // Copy reads the source row, sets its Id to newId and inserts that same object. The
            // stored source row is left unchanged, and the method returns Insert's result, not an
            // id. If the read yields null, the assignment throws a NullReferenceException.
            var model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }

        public async Task<int> CopyAsync(int Id, int newId)
        {
            var model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="query">条件</param>
        /// <returns>存在返回True</returns>
        public bool GetExistQuery(string query)
        {
            // Sends the condition with no parameters. Any() is true when at least one row comes
            // back and false when the result is empty.
            var model = dao.Query(query);
            return model.Any();
        }

        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="query">条件</param>
        /// <returns>存在返回True</returns>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            return model.Any();
        }

        public int UpdateIsShow(int Id)
        {
            return dao.UpdateIsShow(Id);
        }

        /// <summary>
        /// parameters goes to the dao unchanged; it may be null, which is its default.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }
    }
}
