/*
 * Exposes user-coupon persistence to callers by forwarding each call to one UserCouponDao held in
 * a static field, so all instances share it. Reads return entities, except Querys, which yields
 * UserCouponDto rows. GetAll and GetAllAsync serialize every row, with record counts, into a JSON
 * string. Copy and CopyAsync clone a row under a new Id by reading it and then inserting it.
 * Writes return the DAO's integer result.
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
	public class UserCouponService
	{
		/// <summary>
		/// One DAO object serves every instance and thread of this service.
		/// </summary>
		private static readonly UserCouponDao dao = new UserCouponDao();

		public UserCoupon Single(string Id)
		{
			return dao.Single(Id);
		}

		public async Task<UserCoupon> SingleAsync(string Id)
		{
			return await dao.SingleAsync(Id);
		}

		public UserCoupon Singles(string query, object parameters = null)
		{
			return dao.Singles(query, parameters);
		}

		public string GetAll()
		{
			// Both totals are set to the same row count because no filter applies; 5 coupons give
			// aaData of 5 items and totals of 5 and 5.
			var data = new TableDataMaster<UserCoupon>();
			var models = dao.GetAll();
			data.aaData = models.ToList();
			data.iTotalDisplayRecords = data.iTotalRecords = models.Count();
			// The converter fixes every DateTime in the output to year-month-day plus a 24-hour
			// time to whole seconds, space-separated, with no offset.
			var timeConvert = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			return JsonConvert.SerializeObject(data, timeConvert);
		}

		public async Task<string> GetAllAsync()
		{
			var data = new TableDataMaster<UserCoupon>();
			// Awaits the fetch, then builds the same JSON as GetAll.
			var models = await dao.GetAllAsync();
			data.aaData = models.ToList();
			data.iTotalDisplayRecords = data.iTotalRecords = models.Count();
			var timeConvert = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			return JsonConvert.SerializeObject(data, timeConvert);
		}

		public Task<IEnumerable<UserCoupon>> GetAllPagedAsync(Func<UserCoupon, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
		{
			return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
		}

		/// <summary>
		/// Sort selectors come last as a params array; because ascending sits before them with a
		/// default, positional callers must still supply it.
		/// </summary>
		public Task<IEnumerable<UserCoupon>> GetAllPagedAsync(
		   Func<UserCoupon, bool> predicate,
			int pageNumber,
			int itemsPerPage,
			bool ascending = true,
			params Func<UserCoupon, object>[] sortingExpression)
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

		public IEnumerable<UserCoupon> Query(string query, object parameters = null)
		{
			return dao.Query(query, parameters);
		}

		/// <summary>
		/// Unlike Query, the rows come back as UserCouponDto, so the query's columns map to the DTO
		/// rather than to UserCoupon.
		/// </summary>
		public IEnumerable<UserCouponDto> Querys(string query, object parameters = null)
		{
			return dao.Querys(query, parameters);
		}

		/// <summary>
		/// The total for paging comes back through count, set by the DAO.
		/// </summary>
		public IEnumerable<UserCoupon> QueryPage(string query, string pages, string order, out int count, object parameters = null)
		{
			return dao.QueryPage(query, pages, order, out count, parameters);
		}

		public async Task<IEnumerable<UserCoupon>> QueryAsync(string query, object parameters = null)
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

		public int Insert(UserCoupon entity)
		{
			return dao.Insert(entity);
		}

		public async Task<int> InsertAsync(UserCoupon entity)
		{
			return await dao.InsertAsync(entity);
		}

		public int InsertAndGetId(UserCoupon entity)
		{
			return dao.InsertAndGetId(entity);
		}

		public async Task<int> InsertAndGetIdAsync(UserCoupon entity)
		{
			return await dao.InsertAndGetIdAsync(entity);
		}

		public int BatchAdd(IEnumerable<UserCoupon> entities)
		{
			return dao.BatchAdd(entities);
		}

		public async Task<int> BatchAddAsync(IEnumerable<UserCoupon> entities)
		{
			return await dao.BatchAddAsync(entities);
		}

		public int Update(UserCoupon entity)
		{
			return dao.Update(entity);
		}

		public async Task<int> UpdateAsync(UserCoupon entity)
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
		/// The fetched object is changed in place: only Id is replaced, and the same object is
		/// inserted, so all other coupon fields are duplicated. A null result from Single makes the
		/// assignment throw NullReferenceException, and nothing is inserted.
		/// </summary>
		public int Copy(string Id, string newId)
		{
			var model = dao.Single(Id);
			model.Id = newId;
			return dao.Insert(model);
		}

		/// <summary>
		/// Same read, re-key and insert order as Copy; the insert starts only after the read
		/// completes.
		/// </summary>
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
		/// The query runs without parameters and yields true if any row is returned, false on an
		/// empty result.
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
		/// Forwards the export DTO, userId and query to the DAO, which builds the returned string.
		/// </summary>
		public string ExcelData(UserCouponExcelDto t, string userId, string query, object parameters = null)
		{
			return dao.ExcelData(t, userId, query, parameters);
		}
	}
}
