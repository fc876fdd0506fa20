/*
 * Gives callers access to OrderItem records by forwarding each call to a single OrderItemDao
 * shared by the whole process, with rows keyed by an int Id. Nearly every member returns the DAO
 * result as is, in matching blocking and awaitable versions. The exceptions are GetAll, which
 * packs all rows and their count into a TableDataMaster and serializes it as JSON; Copy, which
 * re-inserts a fetched row under a new Id; and GetExistQuery, which reduces a query to whether any
 * row came back. Updates takes a list of OrderItemDto rather than OrderItem.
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
	public class OrderItemService
	{
        /// <summary>
        /// Held statically, so one DAO object serves all instances of this service and all threads
        /// that use them.
        /// </summary>
        private static readonly OrderItemDao dao = new OrderItemDao();

        public OrderItem Single(int Id)
        {
            return dao.Single(Id);
        }

        public async Task<OrderItem> SingleAsync(int Id)
        {
            return await dao.SingleAsync(Id);
        }

        public OrderItem Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        public string GetAll()
        {
            // aaData receives the full row list. Both counts are set to the row count, since no
            // filter narrows the display. For 7 items both are 7; for none, both are 0 and aaData
            // is empty.
            TableDataMaster<OrderItem> t = new TableDataMaster<OrderItem>();
            var result = dao.GetAll();
            t.aaData = result.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = result.Count();
            // DateTime values are written as year-month-day and 24-hour time to the second,
            // instead of Json.NET's default ISO text with fractions and offset.
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeFormat);
        }

        /// <summary>
        /// Only the row fetch is awaited; the wrapping and JSON output are the same as in GetAll.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            TableDataMaster<OrderItem> t = new TableDataMaster<OrderItem>();
            var result = await dao.GetAllAsync();
            t.aaData = result.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = result.Count();
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeFormat);
        }

        /// <summary>
        /// Passes the DAO's task straight back without awaiting it. One overload takes a sort
        /// property name; the other takes params key selectors.
        /// </summary>
        public Task<IEnumerable<OrderItem>> GetAllPagedAsync(Func<OrderItem, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<OrderItem>> GetAllPagedAsync(Func<OrderItem, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<OrderItem, object>[] sortingExpression)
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

        public IEnumerable<OrderItem> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
		
		/// <summary>
		/// The count out parameter is filled by the DAO, next to the page of rows chosen by pages
		/// and order.
		/// </summary>
		public IEnumerable<OrderItem> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
		
        public async Task<IEnumerable<OrderItem>> QueryAsync(string query, object parameters = null)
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

        public int Insert(OrderItem entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(OrderItem entity)
        {
            return await dao.InsertAsync(entity);
        }

        public int InsertAndGetId(OrderItem entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(OrderItem entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<OrderItem> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<OrderItem> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(OrderItem entity)
        {
            return dao.Update(entity);
        }

        /// <summary>
        /// Unlike Update, this takes OrderItemDto objects and hands the whole list to the DAO in
        /// one call.
        /// </summary>
        public int Updates(List<OrderItemDto> entities)
        {
            return dao.Updates(entities);
        }

        public async Task<int> UpdateAsync(OrderItem entity)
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
            // Changes the Id on the fetched object itself and then inserts it, so the copy keeps
            // all other field values of the source. A null result from dao.Single for a missing Id
            // makes the assignment throw a NullReferenceException.
            OrderItem model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }

        public async Task<int> CopyAsync(int Id, int newId)
        {
            // The read must complete before the insert begins, because the insert uses the object
            // that the read returned.
            OrderItem model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        public bool GetExistQuery(string query)
        {
            // The query is run without parameters. The method returns true as soon as one row
            // exists and false for an empty result.
            var model = dao.Query(query);
            return model.Any();
        }

        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            return model.Any();
        }

        public int UpdateIsShow(int Id)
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
        /// The DTO, user Id, query and parameters go to the DAO unchanged, and the DAO's string is
        /// returned.
        /// </summary>
        public string ExcelData(OrderItemExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }
	}
}
