/*
 * Gives callers access to OrderAddress records by passing each request to one shared
 * OrderAddressDao, with rows keyed by a string Id. Most methods return the DAO result unchanged,
 * and most come in both a blocking and an awaitable form. The DAO is the class's only state. A few
 * methods add logic on top of the DAO calls: GetAll wraps every row in a TableDataMaster and
 * serializes it to JSON, Copy reads a row and inserts it again under a new Id, and GetExistQuery
 * turns a query result into a true or false answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Repositories;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data;

namespace Calratec.Framework.Application.Services
{
	public class OrderAddressService
	{
        /// <summary>
        /// The DAO is created once per process and kept in a static field. Every instance of this
        /// service, on every thread, therefore goes through the same DAO object.
        /// </summary>
        private static readonly OrderAddressDao dao = new OrderAddressDao();

        public OrderAddress Single(string Id)
        {
            return dao.Single(Id);
        }

        public async Task<OrderAddress> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        public OrderAddress Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        public string GetAll()
        {
            // Loads every row and then fills the wrapper. aaData gets the rows, and both totals
            // get the same number because nothing is filtered or paged here. For 12 rows,
            // iTotalRecords and iTotalDisplayRecords are both 12. If the DAO returns no rows,
            // aaData is an empty list and both totals are 0.
            TableDataMaster<OrderAddress> t = new TableDataMaster<OrderAddress>();
            var result = dao.GetAll();
            t.aaData = result.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = result.Count();
            // The custom format replaces Json.NET's default ISO output for DateTime values. It
            // gives a four-digit year, a 24-hour clock and whole seconds, with no fractional part
            // and no time zone offset.
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeFormat);
        }

        /// <summary>
        /// Gives the same JSON as GetAll. Only the DAO read is awaited; the wrapping and
        /// serialization run after that read completes.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            TableDataMaster<OrderAddress> t = new TableDataMaster<OrderAddress>();
            var result = await dao.GetAllAsync();
            t.aaData = result.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = result.Count();
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeFormat);
        }

        /// <summary>
        /// The DAO's task is returned as is, without an await, so this method adds no async step of
        /// its own. This overload sorts by a property named in a string. The next overload sorts by
        /// one or more key selectors passed as params.
        /// </summary>
        public Task<IEnumerable<OrderAddress>> GetAllPagedAsync(Func<OrderAddress, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<OrderAddress>> GetAllPagedAsync(Func<OrderAddress, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<OrderAddress, object>[] sortingExpression)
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

        public IEnumerable<OrderAddress> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
		
		/// <summary>
		/// The DAO sets the out parameter count, which is returned alongside the rows selected by
		/// pages and order.
		/// </summary>
		public IEnumerable<OrderAddress> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
		
        public async Task<IEnumerable<OrderAddress>> QueryAsync(string query, object parameters = null)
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

        public int Insert(OrderAddress entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(OrderAddress entity)
        {
            return await dao.InsertAsync(entity);
        }

        public int InsertAndGetId(OrderAddress entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(OrderAddress entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<OrderAddress> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<OrderAddress> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(OrderAddress entity)
        {
            return dao.Update(entity);
        }

        public int Updates(List<OrderAddress> entities)
        {
            return dao.Updates(entities);
        }

        public async Task<int> UpdateAsync(OrderAddress entity)
        {
            return await dao.UpdateAsync(entity);
        }

        public int Delete(string Id)
        {
            return dao.Delete(Id);
        }

        public async Task<int> DeleteAsync(string Id)
        {
            return await dao.DeleteAsync(Id);
        }

        public int Copy(string Id, string newId)
        {
            // Reads the source row, overwrites the Id on that same object with newId, and inserts
            // it. Every other field of the new row therefore matches the source. If dao.Single
            // returns null for an unknown Id, assigning model.Id throws a NullReferenceException.
            OrderAddress model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }

        public async Task<int> CopyAsync(string Id, string newId)
        {
            // The insert starts only after the awaited read has finished, because it needs the
            // fetched object.
            OrderAddress model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        public bool GetExistQuery(string query)
        {
            // Runs the raw query with no parameters and reports whether it produced at least one
            // row. An empty result gives false.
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

        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }

        /// <summary>
        /// Passes the export DTO, user Id, query and parameters to the DAO unchanged, and returns
        /// the string the DAO builds.
        /// </summary>
        public string ExcelData(OrderAddressExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }
	}
}
