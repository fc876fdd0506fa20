/*
 * Forwards calls for Template records to one shared TemplateDao and adds a little logic of its
 * own. Records are keyed by a String Id. GetAll and GetAllAsync wrap every record in a
 * TableDataMaster and serialize it to JSON with a fixed date format. Copy and CopyAsync clone a
 * record under a new Id, and GetExistQuery reports whether a query returns any row.
 * InsertAndTemplate passes a TemplateDto to the DAO's own method of that name. Synchronous and
 * asynchronous variants pair up method by method.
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
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Application.Services {
    public class TemplateService {
        /// <summary>
        /// One static DAO, created once when the type initializes, is shared by all service
        /// instances and threads.
        /// </summary>
        private static readonly TemplateDao dao = new TemplateDao ();
        /// <summary>
        /// GetSingle
        /// </summary>
        public Template Single (String Id) {
            // Lookup by String Id, unlike the integer key used for TemplateColumn.
            return dao.Single (Id);
        }
        public async Task<Template> SingleAsync (String Id) {
            return await dao.SingleAsync (Id);
        }

        public Template Singles (string query, object parameters = null) {
            return dao.Singles (query, parameters);
        }

        /// <summary>
        /// GetAll
        /// </summary>
        public string GetAll () {
            // aaData gets every row, and both totals get the same count because no filter is
            // applied; 7 rows give iTotalRecords 7 and iTotalDisplayRecords 7.
            TableDataMaster<Template> model = new TableDataMaster<Template> ();
            var data = dao.GetAll ();
            model.aaData = data.ToList ();
            model.iTotalDisplayRecords = model.iTotalRecords = data.Count ();
            // DateTime values come out as year-month-day, a space and 24-hour time, without the
            // 'T', fractional seconds or offset of Json.NET's default.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject (model, timeConverter);
        }

         /// <summary>
         /// Mirrors GetAll, with the DAO read awaited before the payload is built and serialized.
         /// </summary>
         public async Task<string> GetAllAsync () {
            TableDataMaster<Template> model = new TableDataMaster<Template> ();
            var data = await dao.GetAllAsync ();
            model.aaData = data.ToList ();
            model.iTotalDisplayRecords = model.iTotalRecords = data.Count ();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject (model, timeConverter);
        }

        /// <summary>
        /// Two overloads: one sorts by a property name, the other by any number of key selector
        /// delegates given through params; both are forwarded without checks.
        /// </summary>
        public Task<IEnumerable<Template>> GetAllPagedAsync (Func<Template, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true) {
            return dao.GetAllPagedAsync (predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<Template>> GetAllPagedAsync (Func<Template, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Template, object>[] sortingExpression) {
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
        public IEnumerable<Template> Query (string query, object parameters = null) {
            return dao.Query (query, parameters);

        }

        /// <summary>
        /// GetPageSql
        /// </summary>
        public IEnumerable<Template> QueryPage (string query,
            string pages, string order, out int count, object parameters = null) {
            // The DAO fills the out count; pages and order are passed through as strings.
            return dao.QueryPage (query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<Template>> QueryAsync (string query, object parameters = null) {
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
        public int Insert (Template entity) {
            return dao.Insert (entity);
        }

        public async Task<int> InsertAsync (Template entity) {
            return await dao.InsertAsync (entity);
        }

        public int InsertAndGetId (Template entity) {
            return dao.InsertAndGetId (entity);
        }

        public async Task<int> InsertAndGetIdAsync (Template entity) {
            return await dao.InsertAndGetIdAsync (entity);
        }

        /// <summary>
        /// BatchAdd
        /// </summary>
        public int BatchAdd (IEnumerable<Template> entities) {
            return dao.BatchAdd (entities);
        }
        public async Task<int> BatchAddAsync (IEnumerable<Template> entities) {
            return await dao.BatchAddAsync (entities);
        }

        /// <summary>
        /// Update
        /// </summary>
        public int Update (Template entity) {
            return dao.Update (entity);
        }

        public async Task<int> UpdateAsync (Template entity) {
            return await dao.UpdateAsync (entity);
        }

        /// <summary>
        /// Delete
        /// </summary>
        public int Delete (String Id) {
            return dao.Delete (Id);
        }
        public async Task<int> DeleteAsync (String Id) {
            return await dao.DeleteAsync (Id);
        }

        /// <summary>
        /// Reads record Id, sets its Id to newId and inserts that object, so Copy("A", "B") inserts
        /// a record keyed "B" with all other fields from "A". The key is changed before Insert so
        /// the insert does not reuse the old one; the int returned is Insert's result.
        /// </summary>
        public int Copy (String Id, String newId) {
            var model = dao.Single (Id);
            model.Id = newId;
            return dao.Insert (model);
        }

        /// <summary>
        /// Same steps as Copy, each DAO call awaited in turn.
        /// </summary>
        public async Task<int> CopyAsync (String Id, String newId) {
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
            // Runs the query with null parameters, so values must already be in the text; the
            // result is true when at least one row is returned.
            var model = dao.Query (query, null);
            return model.Any ();
        }
        public async Task<bool> GetExistQueryAsync (string query) {
            var model = await dao.QueryAsync (query, null);
            return model.Any ();
        }

        /// <summary>
        /// Forwards the String Id to the DAO method of the same name and returns its int.
        /// </summary>
        public int UpdateIsShow (String Id) {
            return dao.UpdateIsShow (Id);
        }
        public int UpdateOrders (object parameters = null) {
            return dao.UpdateOrders (parameters);
        }
        /// <summary>
        /// Gives the raw query result as a DataTable rather than Template entities.
        /// </summary>
        public DataTable QueryExcelTable (string query, object parameters = null) {
            return dao.QueryExcelTable (query, parameters);
        }
        /// <summary>
        /// Takes a TemplateDto rather than a Template entity and returns the DAO's int result as
        /// is.
        /// </summary>
        public int InsertAndTemplate (TemplateDto entity) {
            return dao.InsertAndTemplate (entity);
        }
    }
}
