/*
 * Exposes AccountClassify records by forwarding nearly every call to one shared
 * AccountClassifyDao, mostly in pairs of a synchronous method and a Task-returning one. Most
 * methods return the DAO result unchanged. GetAll and GetAllAsync put the rows into a
 * TableDataMaster and serialize it to JSON with a fixed date format. Copy reads a row and inserts
 * it again under a new Id, and the existence checks reduce a query result to a bool. The only
 * state is the static DAO, which every instance shares.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;
using System.Data;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Calratec.Framework.Application.Services
{
    public class AccountClassifyService
    {
        /// <summary>
        /// Because the field is static, one DAO is created when the type is first used, and every
        /// service instance and thread goes through it; any state the DAO holds is shared the same
        /// way.
        /// </summary>
        static readonly AccountClassifyDao dao = new AccountClassifyDao();
        #region 普通操作

        public AccountClassify Single(string Id) { return dao.Single(Id); }

        public async Task<AccountClassify> SingleAsync(string Id) { return await dao.SingleAsync(Id); }

        public AccountClassify Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// Returns the whole table as one JSON string. All rows go into aaData and both total
        /// fields get the same count, so the payload never reports a filtered subset. For three
        /// rows, aaData holds three items and iTotalRecords and iTotalDisplayRecords are both 3.
        /// </summary>
        public string GetAll()
        {
            var t = new TableDataMaster<AccountClassify>();

            var rows = dao.GetAll();

            t.aaData = rows.ToList();
            // rows is enumerated twice, once by ToList and once by Count; counting t.aaData would
            // read the data only once.
            t.iTotalDisplayRecords = t.iTotalRecords = rows.Count();
            // Dates are written as year-month-day, a space, then 24-hour hours, minutes and
            // seconds, with no fraction or time zone. This replaces the converter's default ISO
            // layout.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

            return JsonConvert.SerializeObject(t, timeConverter);
        }
        public async Task<string> GetAllAsync()
        {
            var t = new TableDataMaster<AccountClassify>();

            var rows = await dao.GetAllAsync();

            t.aaData = rows.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = rows.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

            return JsonConvert.SerializeObject(t, timeConverter);
        }

        /// <summary>
        /// Returns the DAO task without awaiting it, so no extra state machine is added. An
        /// exception the DAO throws before it creates its task surfaces at this call, not when the
        /// task is awaited.
        /// </summary>
        public Task<IEnumerable<AccountClassify>> GetAllPagedAsync(System.Func<AccountClassify, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// Works like the overload above but sorts by one or more key selectors instead of a
        /// property name. The params array may be empty, and that case is passed to the DAO as is.
        /// </summary>
        public Task<IEnumerable<AccountClassify>> GetAllPagedAsync(System.Func<AccountClassify, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params System.Func<AccountClassify, object>[] sortingExpression)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }

        public int Count() { return dao.Count(); }

        public async Task<int> CountAsync() { return await dao.CountAsync(); }

        public IEnumerable<AccountClassify> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// The count out value comes straight from the DAO, and the pages and order strings are
        /// handed over without any check here.
        /// </summary>
        public IEnumerable<AccountClassify> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<AccountClassify>> QueryAsync(string query, object parameters = null)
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

        public int Insert(AccountClassify entity) { return dao.Insert(entity); }

        public async Task<int> InsertAsync(AccountClassify entity) { return await dao.InsertAsync(entity); }

        public int InsertAndGetId(AccountClassify entity) { return dao.InsertAndGetId(entity); }

        public async Task<int> InsertAndGetIdAsync(AccountClassify entity) { return await dao.InsertAndGetIdAsync(entity); }

        public int BatchAdd(IEnumerable<AccountClassify> entities) { return dao.BatchAdd(entities); }

        public async Task<int> BatchAddAsync(IEnumerable<AccountClassify> entities) { return await dao.BatchAddAsync(entities); }

        public int Update(AccountClassify entity) { return dao.Update(entity); }

        public async Task<int> UpdateAsync(AccountClassify entity) { return await dao.UpdateAsync(entity); }

        public int Delete(string Id) { return dao.Delete(Id); }

        public async Task<int> DeleteAsync(string Id) { return await dao.DeleteAsync(Id); }

        /// <summary>
        /// Duplicates a record by loading it, overwriting its Id on that same object and inserting
        /// it, so every other field is kept. If the lookup yields null, the Id assignment throws a
        /// NullReferenceException before anything is inserted.
        /// </summary>
        public int Copy(string Id, string newId)
        {
            var t = dao.Single(Id);
            t.Id = newId;
            return dao.Insert(t);
        }
        public async Task<int> CopyAsync(string Id, string newId)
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
        /// Runs the query with no parameters and returns true as soon as one row is found, because
        /// Any stops at the first element.
        /// </summary>
        public bool GetExistQuery(string query)
        {
            var model = dao.Query(query);
            return model.Any();
        }

        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            return model.Any();
        }

        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }

        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }
        #endregion
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }
        public string ExcelData(AccountClassifyExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }
    }
}
