/*
 * Gives callers access to Account records through one static AccountDao, and most operations come
 * in both a synchronous and a Task-returning form. GetAll and GetAllAsync serialize every row into
 * a TableDataMaster JSON string. Copy reloads a row and inserts it again under a new Id, and the
 * existence checks turn a query result into a bool. Singles and QueryPages return AccountDto
 * instead of Account, and GetAccountData returns an AccountDatalDto, so the result type depends on
 * which lookup is called.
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
    public class AccountService
    {
        /// <summary>
        /// Static, so a single DAO serves every AccountService instance and thread, and any state
        /// it holds is shared across all of them.
        /// </summary>
        static readonly AccountDao dao = new AccountDao();
        #region 普通操作

        public Account Single(string Id) { return dao.Single(Id); }

        public async Task<Account> SingleAsync(string Id) { return await dao.SingleAsync(Id); }

        /// <summary>
        /// Unlike Single, which takes an Id and returns an Account, this runs a caller-supplied
        /// query with optional parameters and returns the DAO's AccountDto.
        /// </summary>
        public AccountDto Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// Puts every row into aaData and sets both total fields to the same count, so the JSON
        /// never describes a filtered view. For five rows, aaData has five items and both totals
        /// are 5.
        /// </summary>
        public string GetAll()
        {
            var t = new TableDataMaster<Account>();

            var rows = dao.GetAll();

            t.aaData = rows.ToList();
            // Counts rows a second time after ToList has already enumerated it.
            t.iTotalDisplayRecords = t.iTotalRecords = rows.Count();
            // The format string gives a four-digit year, month and day, then 24-hour time to the
            // second, with no fraction or time zone.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

            return JsonConvert.SerializeObject(t, timeConverter);
        }
        /// <summary>
        /// Awaits the DAO's GetAllAsync, then builds the same JSON payload as GetAll; the list,
        /// count and serialization all run after the await completes.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            var t = new TableDataMaster<Account>();

            var rows = await dao.GetAllAsync();

            t.aaData = rows.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = rows.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

            return JsonConvert.SerializeObject(t, timeConverter);
        }

        /// <summary>
        /// Hands back the DAO task directly, so an exception the DAO throws while starting the call
        /// reaches the caller here, not at the await.
        /// </summary>
        public Task<IEnumerable<Account>> GetAllPagedAsync(System.Func<Account, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<Account>> GetAllPagedAsync(System.Func<Account, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params System.Func<Account, object>[] sortingExpression)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }

        public int Count() { return dao.Count(); }

        public async Task<int> CountAsync() { return await dao.CountAsync(); }

        public IEnumerable<Account> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        public IEnumerable<Account> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }

        /// <summary>
        /// Paging counterpart of QueryPage that yields AccountDto items. As an out parameter, count
        /// is always assigned by the DAO before the sequence is returned.
        /// </summary>
        public IEnumerable<AccountDto> QueryPages(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPages(query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<Account>> QueryAsync(string query, object parameters = null)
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

        public int Insert(Account entity) { return dao.Insert(entity); }

        public async Task<int> InsertAsync(Account entity) { return await dao.InsertAsync(entity); }

        public int InsertAndGetId(Account entity) { return dao.InsertAndGetId(entity); }

        public async Task<int> InsertAndGetIdAsync(Account entity) { return await dao.InsertAndGetIdAsync(entity); }

        public int BatchAdd(IEnumerable<Account> entities) { return dao.BatchAdd(entities); }

        public async Task<int> BatchAddAsync(IEnumerable<Account> entities) { return await dao.BatchAddAsync(entities); }

        public int Update(Account entity) { return dao.Update(entity); }

        public async Task<int> UpdateAsync(Account entity) { return await dao.UpdateAsync(entity); }

        public int Delete(string Id) { return dao.Delete(Id); }

        public async Task<int> DeleteAsync(string Id) { return await dao.DeleteAsync(Id); }

        /// <summary>
        /// Loads the record, replaces only its Id on that same object and inserts it, so all other
        /// fields are copied. A null lookup result makes the Id assignment throw before any insert.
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

        public bool GetExistQuery(string query)
        {
            var model = dao.Query(query);
            return model.Any();
        }

        /// <summary>
        /// Awaits the query with no parameters and reports whether it produced at least one row;
        /// Any stops at the first element it finds.
        /// </summary>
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
        public string ExcelData(AccountExcelDto dto, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(dto, userId, query, parameters);
        }
        /// <summary>
        /// Takes no arguments, so the aggregate it returns is decided entirely by the DAO and
        /// cannot be narrowed by the caller.
        /// </summary>
        public AccountDatalDto GetAccountData()
        {
            return dao.GetAccountData();
        }
    }
}
