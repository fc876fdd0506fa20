/*
 * Forwards each read, query, insert, update and delete call for TemplateColumn records to one
 * shared TemplateColumnDao, mostly unchanged. A few methods add logic of their own. GetAll and
 * GetAllAsync load every record into a TableDataMaster and serialize it to JSON with a fixed date
 * format. Copy and CopyAsync read a record, give it a new Id and insert it. GetExistQuery turns a
 * query result into true or false. Synchronous and asynchronous variants sit side by side and pair
 * up method by method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Repositories;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;

namespace Calratec.Framework.Application.Services {
    public class TemplateColumnService {
        /// <summary>
        /// Static and readonly, so it is created once when the type initializes and every instance
        /// of the service, on any thread, uses this same DAO object and whatever state it holds.
        /// </summary>
        private static readonly TemplateColumnDao dao = new TemplateColumnDao ();
        /// <summary>
        /// GetSingle
        /// </summary>
        public TemplateColumn Single (Int32 Id) {
            return dao.Single (Id);
        }
        public async Task<TemplateColumn> SingleAsync (Int32 Id) {
            return await dao.SingleAsync (Id);
        }

        /// <summary>
        /// Unlike Single, which looks up by integer Id, this runs a caller-supplied query with an
        /// optional parameters object and returns one entity.
        /// </summary>
        public TemplateColumn Singles (string query, object parameters = null) {
            return dao.Singles (query, parameters);
        }

        /// <summary>
        /// GetAll
        /// </summary>
        public string GetAll () {
            // Builds the table payload: aaData holds all rows, and iTotalRecords and
            // iTotalDisplayRecords both get the row count because nothing is filtered here, so 12
            // rows give totals of 12 and 12.
            TableDataMaster<TemplateColumn> model = new TableDataMaster<TemplateColumn> ();
            var data = dao.GetAll ();
            model.aaData = data.ToList ();
            model.iTotalDisplayRecords = model.iTotalRecords = data.Count ();
            // Replaces Json.NET's default ISO output, so DateTime values are written as
            // year-month-day, a space, then 24-hour time, with no 'T', no fractional seconds and
            // no offset.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject (model, timeConverter);
        }

         /// <summary>
         /// Same payload and date format as GetAll; only the DAO read is awaited, and serialization
         /// runs after it completes.
         /// </summary>
         public async Task<string> GetAllAsync () {
            TableDataMaster<TemplateColumn> model = new TableDataMaster<TemplateColumn> ();
            var data = await dao.GetAllAsync ();
            model.aaData = data.ToList ();
            model.iTotalDisplayRecords = model.iTotalRecords = data.Count ();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject (model, timeConverter);
        }

        /// <summary>
        /// This overload sorts by a property given by name; the next one takes one or more key
        /// selector delegates through params, so it can also be called with none. Both pass every
        /// argument straight to the DAO.
        /// </summary>
        public Task<IEnumerable<TemplateColumn>> GetAllPagedAsync (Func<TemplateColumn, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true) {
            return dao.GetAllPagedAsync (predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<TemplateColumn>> GetAllPagedAsync (Func<TemplateColumn, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<TemplateColumn, object>[] sortingExpression) {
            return dao.GetAllPagedAsync (predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }

        /// <summary>
        /// Count
        /// </summary>
        public int Count () {
            return dao.Count ();
        }
        public async Task<int> CountAsync () {
            return await dao.CountAsync ();
        }

        /// <summary>
        /// GetList
        /// </summary>
        public IEnumerable<TemplateColumn> Query (string query, object parameters = null) {
            return dao.Query (query, parameters);

        }

        /// <summary>
        /// GetPageSql
        /// </summary>
        public IEnumerable<TemplateColumn> QueryPage (string query,
            string pages, string order, out int count, object parameters = null) {
            // count is an out parameter filled in by the DAO call; pages and order are handed over
            // as plain strings.
            return dao.QueryPage (query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<TemplateColumn>> QueryAsync (string query, object parameters = null) {
            return await dao.QueryAsync (query, parameters);
        }

        /// <summary>
        /// ExecuteSql
        /// </summary>
        public int Execute (string query, object parameters = null) {
            return dao.Execute (query, parameters);
        }
        public async Task<int> ExecuteAsync (string query, object parameters = null) {
            return await dao.ExecuteAsync (query, parameters);
        }

        /// <summary>
        /// Insert
        /// </summary>
        public int Insert (TemplateColumn entity) {
            return dao.Insert (entity);
        }

        public async Task<int> InsertAsync (TemplateColumn entity) {
            return await dao.InsertAsync (entity);
        }

        /// <summary>
        /// Returns whatever int the DAO's InsertAndGetId yields, unchanged, where Insert returns
        /// the DAO's Insert result.
        /// </summary>
        public int InsertAndGetId (TemplateColumn entity) {
            return dao.InsertAndGetId (entity);
        }

        public async Task<int> InsertAndGetIdAsync (TemplateColumn entity) {
            return await dao.InsertAndGetIdAsync (entity);
        }

        /// <summary>
        /// BatchAdd
        /// </summary>
        public int BatchAdd (IEnumerable<TemplateColumn> entities) {
            return dao.BatchAdd (entities);
        }
        public async Task<int> BatchAddAsync (IEnumerable<TemplateColumn> entities) {
            return await dao.BatchAddAsync (entities);
        }

        /// <summary>
        /// Update
        /// </summary>
        public int Update (TemplateColumn entity) {
            return dao.Update (entity);
        }

        public async Task<int> UpdateAsync (TemplateColumn entity) {
            return await dao.UpdateAsync (entity);
        }

        /// <summary>
        /// Delete
        /// </summary>
        public int Delete (Int32 Id) {
            return dao.Delete (Id);
        }
        /// <summary>
        /// Takes the Id as a string where Delete takes an Int32; each is forwarded to its own DAO
        /// method.
        /// </summary>
        public int Delete1 (string Id) {
            return dao.Delete1 (Id);
        }
        public async Task<int> DeleteAsync (Int32 Id) {
            return await dao.DeleteAsync (Id);
        }

        /// <summary>
        /// Loads record Id, overwrites its Id with newId and inserts that same object, so Copy(5,
        /// 9) inserts a record with Id 9 and every other field taken from record 5. The Id must be
        /// set before Insert, or the insert would carry the old key.
        /// </summary>
        public int Copy (Int32 Id, Int32 newId) {
            var model = dao.Single (Id);
            model.Id = newId;
            return dao.Insert (model);
        }

        /// <summary>
        /// Async form of Copy with the same order: await the read, change the Id, then await the
        /// insert.
        /// </summary>
        public async Task<int> CopyAsync (Int32 Id, Int32 newId) {
            var model = await dao.SingleAsync (Id);
            model.Id = newId;
            return await dao.InsertAsync (model);
        }
        public int DeleteWhere (string query, object parameters = null) {
            return dao.DeleteWhere (query, parameters);
        }
        /// <summary>
        /// GetExistResult
        /// </summary>
        public bool GetExistQuery (string query) {
            // Passes null parameters, so the query text must be complete on its own; Any() is true
            // as soon as one row comes back.
            var model = dao.Query (query, null);
            return model.Any ();
        }
        public async Task<bool> GetExistQueryAsync (string query) {
            var model = await dao.QueryAsync (query, null);
            return model.Any ();
        }

        public int UpdateIsShow (Int32 Id) {
            return dao.UpdateIsShow (Id);
        }
        public int UpdateOrders (object parameters = null) {
            return dao.UpdateOrders (parameters);
        }
        /// <summary>
        /// Returns the query result as a DataTable rather than entities.
        /// </summary>
        public DataTable QueryExcelTable (string query, object parameters = null) {
            return dao.QueryExcelTable (query, parameters);
        }
        /// <summary>
        /// Maps rows to the caller's type T instead of TemplateColumn.
        /// </summary>
        public List<T> QueryList<T> (string query, object parameters = null) {
            return dao.QueryList<T> (query, parameters);
        }
        /// <summary>
        /// Overload of Count that counts through a caller-supplied query and parameters rather than
        /// over all records.
        /// </summary>
        public int Count (string query, object parameters = null) {
            return dao.Count (query, parameters);
        }

    }
}
