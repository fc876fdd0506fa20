/*
 * Gives the application layer access to Adinfo records. Almost every method passes its arguments
 * to one shared AdinfoDao and returns the DAO's result unchanged. A few methods add logic of their
 * own. GetAll and GetAllAsync wrap every row in a TableDataMaster and serialize it to JSON. Copy
 * and CopyAsync read a record and insert it again under a new Id. GetExistQuery turns a query
 * result into a boolean. Sync and async methods come in pairs, and no state other than the static
 * DAO is kept, so the calls need no particular order.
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
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    public class AdinfoService
    {
        /// <summary>
        /// Created once, when the class is first used, and shared by every AdinfoService instance
        /// and every call.
        /// </summary>
        private static readonly AdinfoDao dao = new AdinfoDao();

        #region 基本
        public Adinfo Single(string Id)
        {
            return dao.Single(Id);
        }

        public async Task<Adinfo> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        public Adinfo Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// Loads all rows, copies them into aaData and serializes the whole envelope; no paging or
        /// filtering happens here.
        /// </summary>
        public string GetAll()
        {
            TableDataMaster<Adinfo> t = new TableDataMaster<Adinfo>();
            IEnumerable<Adinfo> model = dao.GetAll();
            t.aaData = model.ToList();
            // Both totals get the same value because nothing is filtered. With 25 rows, each total
            // is 25; with no rows, both are 0 and aaData is an empty list.
            t.iTotalDisplayRecords = t.iTotalRecords = model.Count();
            // Dates in the entities are written as year-month-day and 24-hour time to the second,
            // with no time zone or fraction.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeConverter);
        }

        public async Task<string> GetAllAsync()
        {
            TableDataMaster<Adinfo> t = new TableDataMaster<Adinfo>();
            IEnumerable<Adinfo> model = await dao.GetAllAsync();
            t.aaData = model.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = model.Count();
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeConverter);
        }

        /// <summary>
        /// Returns the DAO task without awaiting it. The filter is a compiled delegate, not an
        /// expression, and the sort key is named as a string.
        /// </summary>
        public Task<IEnumerable<Adinfo>> GetAllPagedAsync(Func<Adinfo, Boolean> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// This overload sorts by key selector delegates instead of a property name. The ascending
        /// flag precedes the params array, so it must be given before any selectors.
        /// </summary>
        public Task<IEnumerable<Adinfo>> GetAllPagedAsync(Func<Adinfo, Boolean> predicate, int pageNumber, int itemsPerPage, Boolean ascending = true, params Func<Adinfo, Object>[] sortingExpression)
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

        public IEnumerable<Adinfo> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// The DAO fills count, and it is handed straight back to the caller.
        /// </summary>
        public IEnumerable<Adinfo> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }


        public async Task<IEnumerable<Adinfo>> QueryAsync(string query, object parameters = null)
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

        public int Insert(Adinfo entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(Adinfo entity)
        {
            return await dao.InsertAsync(entity);
        }

        public int InsertAndGetId(Adinfo entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(Adinfo entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<Adinfo> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<Adinfo> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(Adinfo entity)
        {
            return dao.Update(entity);
        }

        public async Task<int> UpdateAsync(Adinfo entity)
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

        /// <summary>
        /// Reads the record with Id, sets newId on that same object and inserts it, so the new row
        /// keeps every other field of the source. If the lookup yields null, setting Id throws a
        /// NullReferenceException.
        /// </summary>
        public int Copy(string Id, string newId)
        {
            Adinfo entity = dao.Single(Id);
            entity.Id = newId;
            return dao.Insert(entity);
        }

        public async Task<int> CopyAsync(string Id, string newId)
        {
            Adinfo model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        /// <summary>
        /// Runs the query with null parameters, so any values must already be in the query text.
        /// Returns true when at least one row comes back.
        /// </summary>
        public bool GetExistQuery(string query)
        {
            IEnumerable<Adinfo> model = dao.Query(query, null);
            return model.Any();
        }

        public async Task<bool> GetExistQueryAsync(string query)
        {
            IEnumerable<Adinfo> model = await dao.QueryAsync(query, null);
            return model.Any();
        }

        #endregion

        #region 扩展
        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }
        /// <summary>
        /// No query text is given here; the DAO alone decides from parameters which rows change.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }

        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }

        /// <summary>
        /// The DTO, user id and query go to the DAO unchanged, and the DAO's string is returned as
        /// is.
        /// </summary>
        public string ExcelData(AdinfoExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }
        #endregion
    }
}
