/*
 * Exposes user-address persistence to the application layer by forwarding each call to one
 * UserAddressDao that every instance of the service shares. Most methods return the DAO's result
 * unchanged. GetAll and GetAllAsync instead wrap the full row set in a TableDataMaster and
 * serialize it to JSON. Copy and CopyAsync combine a read with an insert. Query text and parameter
 * objects pass straight through to the DAO as given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;


namespace Calratec.Framework.Application.Services
{
	public class UserAddressService
	{
		/// <summary>
		/// Static, so every UserAddressService instance and every thread goes through this one DAO
		/// object, and any state it keeps is shared by all of them.
		/// </summary>
		private static readonly UserAddressDao dao = new UserAddressDao();

		public UserAddress Single(string Id)
		{
			return dao.Single(Id);
		}

		public async Task<UserAddress> SingleAsync(string Id)
		{
			return await dao.SingleAsync(Id);
		}

		public UserAddress Singles(string query, object parameters = null)
		{
			return dao.Singles(query, parameters);
		}

		public string GetAll()
		{
			// The JSON carries the rows in aaData plus two totals; nothing is filtered, so both
			// totals equal the row count, for example 3 rows give 3 and 3.
			var data = new TableDataMaster<UserAddress>();
			var models = dao.GetAll();
			data.aaData = models.ToList();
			data.iTotalDisplayRecords = data.iTotalRecords = models.Count();
			// Dates are written as year-month-day and a 24-hour time to whole seconds, with a
			// space instead of a 'T', no fractional seconds and no time-zone offset.
			var timeConvert = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			return JsonConvert.SerializeObject(data, timeConvert);
		}

		public async Task<string> GetAllAsync()
		{
			var data = new TableDataMaster<UserAddress>();
			// Same JSON shape and date format as GetAll; only the fetch is awaited.
			var models = await dao.GetAllAsync();
			data.aaData = models.ToList();
			data.iTotalDisplayRecords = data.iTotalRecords = models.Count();
			var timeConvert = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			return JsonConvert.SerializeObject(data, timeConvert);
		}

		public Task<IEnumerable<UserAddress>> GetAllPagedAsync(Func<UserAddress, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
		{
			return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
		}

		/// <summary>
		/// ascending has a default but comes before the params array, so a caller passing sort
		/// selectors positionally must also pass ascending; the overload above sorts by a property
		/// name instead.
		/// </summary>
		public Task<IEnumerable<UserAddress>> GetAllPagedAsync(
		   Func<UserAddress, bool> predicate,
			int pageNumber,
			int itemsPerPage,
			bool ascending = true,
			params Func<UserAddress, object>[] sortingExpression)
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

		public IEnumerable<UserAddress> Query(string query, object parameters = null)
		{
			return dao.Query(query, parameters);
		}

		/// <summary>
		/// The DAO fills count; the format of pages and order is defined there.
		/// </summary>
		public IEnumerable<UserAddress> QueryPage(string query, string pages, string order, out int count, object parameters = null)
		{
			return dao.QueryPage(query, pages, order, out count, parameters);
		}

		public async Task<IEnumerable<UserAddress>> QueryAsync(string query, object parameters = null)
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

		public int Insert(UserAddress entity)
		{
			return dao.Insert(entity);
		}

		public async Task<int> InsertAsync(UserAddress entity)
		{
			return await dao.InsertAsync(entity);
		}

		public int InsertAndGetId(UserAddress entity)
		{
			return dao.InsertAndGetId(entity);
		}

		public async Task<int> InsertAndGetIdAsync(UserAddress entity)
		{
			return await dao.InsertAndGetIdAsync(entity);
		}

		public int BatchAdd(IEnumerable<UserAddress> entities)
		{
			return dao.BatchAdd(entities);
		}

		public async Task<int> BatchAddAsync(IEnumerable<UserAddress> entities)
		{
			return await dao.BatchAddAsync(entities);
		}

		public int Update(UserAddress entity)
		{
			return dao.Update(entity);
		}

		public async Task<int> UpdateAsync(UserAddress entity)
		{
			return await dao.UpdateAsync(entity);
		}

		public int Delete(string Id)
		{
			return dao.Delete( Id);
		}

		public async Task<int> DeleteAsync(string Id)
		{
			return await dao.DeleteAsync( Id);
		}

		/// <summary>
		/// Reads the row, sets only Id on the returned object and inserts that object, so every
		/// other field is carried over; the result is whatever Insert returns. If Single yields
		/// null, the assignment throws NullReferenceException before any insert.
		/// </summary>
		public int Copy(string Id, string newId)
		{
			var model = dao.Single(Id);
			model.Id = newId;
			return dao.Insert(model);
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
		/// No parameters are passed, so the query text must be complete; returns true when at least
		/// one row comes back.
		/// </summary>
		public bool GetExistQuery(string query)
		{
			var model = dao.Query(query);
			return (model.Any());
		}

		public async Task<bool> GetExistQueryAsync(string query)
		{
			var model = await dao.QueryAsync(query);
			return (model.Any());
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
		/// The export DTO and userId are forwarded untouched; the DAO decides what the returned
		/// string holds.
		/// </summary>
		public string ExcelData(UserAddressExcelDto t, string userId, string query, object parameters = null)
		{
			return dao.ExcelData(t, userId, query, parameters);
		}
	}
}
