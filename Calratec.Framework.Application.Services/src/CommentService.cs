/*
 * Serves coupon records to callers as a thin layer over one data-access object. Most methods pass
 * their arguments to the CouponDao method of the same name and return its result unchanged,
 * usually in a synchronous and an asynchronous form. Only a few methods add logic of their own.
 * The GetAll pair wraps every row in a table envelope and serializes it to JSON. The Copy pair
 * re-inserts a loaded row under a new key. The existence checks turn a query result into a
 * boolean.
 */
using Calratec.Framework.Domain.Dao;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    public class CommentService
    {
        /// <summary>
        /// Static, so one CommentDao instance serves every CommentService object and every thread
        /// using them, and any state that DAO keeps is shared across all of them.
        /// </summary>
        private static readonly CommentDao dao = new CommentDao();


        public Comment Single(string Id)
        {
            return dao.Single(Id);
        }
        public async Task<Comment> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// Unlike Single, which looks a row up by key, this takes raw query text and an optional
        /// parameter object and returns whatever single Comment the DAO resolves.
        /// </summary>
        public Comment Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }
        /// <summary>
        /// Loads every comment into a TableDataMaster envelope: aaData holds the rows, and
        /// iTotalRecords and iTotalDisplayRecords both get the full count because nothing is
        /// filtered here, so 25 rows give 25 in both. Dates follow a fixed pattern of a four-digit
        /// year, month and day joined by dashes, then a 24-hour time to the second, with no
        /// fraction and no time zone.
        /// </summary>
        public string GetAll()
        {
            var model = new TableDataMaster<Comment>();
            IEnumerable<Comment> rsList = dao.GetAll();
            model.aaData = rsList.ToList<Calratec.Framework.Domain.Entities.Model.Comment>();
            model.iTotalDisplayRecords = model.iTotalRecords = rsList.Count<Calratec.Framework.Domain.Entities.Model.Comment>();
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(model, iso);
        }
        /// <summary>
        /// Builds the same envelope with the same date pattern as GetAll; only the fetch is
        /// awaited.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            var model = new TableDataMaster<Comment>();
            IEnumerable<Comment> rsList = await dao.GetAllAsync();
            model.aaData = rsList.ToList<Calratec.Framework.Domain.Entities.Model.Comment>();
            model.iTotalDisplayRecords = model.iTotalRecords = rsList.Count<Calratec.Framework.Domain.Entities.Model.Comment>();
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(model, iso);
        }
        /// <summary>
        /// Returns the DAO's task as it is, without awaiting it. This overload names the sort
        /// column as a string, while the next one takes one or more key-selector delegates; there,
        /// ascending comes before them because a params array must be last.
        /// </summary>
        public Task<IEnumerable<Comment>> GetAllPagedAsync(Func<Comment, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        public Task<IEnumerable<Comment>> GetAllPagedAsync(Func<Comment, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Comment, object>[] sortingExpression)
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

        public IEnumerable<Comment> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        /// <summary>
        /// The DAO writes the total row count into count; the pages and order strings are passed
        /// through untouched.
        /// </summary>
        public IEnumerable<Comment> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
        /// <summary>
        /// Has the same signature as QueryPage but calls the DAO's QueryPages, so any difference
        /// between the two is decided in the DAO.
        /// </summary>
        public IEnumerable<Comment> QueryPages(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPages(query, pages, order, out count, parameters);
        }
        public async Task<IEnumerable<Comment>> QueryAsync(string query, object parameters = null)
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

        public int Insert(Comment entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(Comment entity)
        {
            return await dao.InsertAsync(entity);
        }
        public int InsertAndGetId(Comment entity)
        {
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(Comment entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<Comment> entities)
        {
            return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<Comment> entities)
        {
            return await dao.BatchAddAsync(entities);
        }


        public int Update(Comment entity)
        {
            return dao.Update(entity);
        }
        public async Task<int> UpdateAsync(Comment entity)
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
        /// Duplicates a row by loading it, replacing only Id on the loaded object and inserting
        /// that object. Every other field carries over, and the source row stays as it was because
        /// no update is issued. The result is the value Insert returns.
        /// </summary>
        public int Copy(string Id, string newId)
        {
            var model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }
        /// <summary>
        /// The read is awaited before Id is changed, so the insert always works on the loaded
        /// object.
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
        /// The query runs with no parameters, so all its values must sit in its text. Any(t =&gt;
        /// true) returns true at the first row and false for an empty result.
        /// </summary>
        public bool GetExistQuery(string query)
        {

            IEnumerable<Comment> list = dao.Query(query, null);
            return list.Any(t => true);

        }
        /// <summary>
        /// Async form of GetExistQuery, under the same rule that the query takes no parameters.
        /// </summary>
        public async Task<bool> GetExistQueryAsync(string query)
        {

            IEnumerable<Comment> list = await dao.QueryAsync(query, null);
            return list.Any(t => true);

        }

        /// <summary>
        /// Passes only the key on; the DAO decides how the show flag changes.
        /// </summary>
        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }

        /// <summary>
        /// Gives the rows back as an untyped DataTable rather than Comment objects, so column names
        /// and types come from the query.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }
        /// <summary>
        /// Forwards the export DTO and userId together with the query; the string result comes
        /// straight from the DAO.
        /// </summary>
        public string ExcelData(Domain.Entities.Model.Dto.CommentExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }

    }
}
