/*
 * Serves Region data by passing almost every call to one RegionDao held in a static field, so all
 * RegionService instances share it. Most methods hand back the DAO's result unchanged. GetAll and
 * GetAllAsync instead wrap the full list in a TableDataMaster and turn it into a JSON string. Copy
 * and GetExistQuery each add one step after a DAO read. Each synchronous method has an Async twin
 * that awaits the matching DAO call.
 */
using Calratec.Framework.Domain.Entities.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    public class RegionService
    {
        /// <summary>
        /// Built once, when the class is first used, and shared by every RegionService, so no
        /// method needs any setup call first.
        /// </summary>
        private static readonly RegionDao dao = new RegionDao();

        public Region Single(int ID)
        {
            return dao.Single(ID);
        }

        public async Task<Region> SingleAsync(int ID)
        {
            return await dao.SingleAsync(ID);
        }

        /// <summary>
        /// Unlike Single, this takes a caller-written query with optional parameters, and the DAO
        /// decides which single Region comes back.
        /// </summary>
        public Region Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// Reads every row, copies them into aaData, and sets both totals to the same count because
        /// nothing is filtered; for example, 12 rows give iTotalRecords = iTotalDisplayRecords =
        /// 12.
        /// </summary>
        public string GetAll()
        {
            TableDataMaster<Region> TableData = new TableDataMaster<Region>();
            var data = dao.GetAll();
            TableData.aaData = data.ToList();
            TableData.iTotalRecords = TableData.iTotalDisplayRecords = data.Count();
            // Dates in the JSON use a 24-hour clock with seconds, so a time of 3:07:09 PM is
            // written as 15:07:09.
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(TableData, iso);
        }

        /// <summary>
        /// Builds the same JSON shape with the same date format as GetAll; only the DAO read is
        /// awaited.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            TableDataMaster<Region> TableData = new TableDataMaster<Region>();
            var data = await dao.GetAllAsync();
            TableData.aaData = data.ToList();
            TableData.iTotalRecords = TableData.iTotalDisplayRecords = data.Count();
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(TableData, iso);
        }

        /// <summary>
        /// Filtering, paging and sorting are all done by the DAO; this overload picks the sort key
        /// by a property name given as a string.
        /// </summary>
        public Task<IEnumerable<Region>> GetAllPagedAsync(Func<Region, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// Sorts by key selector delegates rather than a property name, and the params array lets a
        /// caller pass several of them in order.
        /// </summary>
        public Task<IEnumerable<Region>> GetAllPagedAsync(Func<Region, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Region, object>[] sortingExpression)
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

        public IEnumerable<Region> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// The DAO returns one page of rows and sets count through the out parameter.
        /// </summary>
        public IEnumerable<Region> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<Region>> QueryAsync(string query, object parameters = null)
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

        //insert, update, delete

        public int Insert(Region entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(Region entity)
        {
            return await dao.InsertAsync(entity);
        }

        public int InsertAndGetId(Region entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(Region entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        /// <summary>
        /// Returns the single integer the DAO reports for the whole batch.
        /// </summary>
        public int BatchAdd(IEnumerable<Region> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<Region> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(Region entity)
        {
            return dao.Update(entity);
        }

        public async Task<int> UpdateAsync(Region entity)
        {
            return await dao.UpdateAsync(entity);
        }

        public int Delete(int ID)
        {
            return dao.Delete(ID);
        }

        public async Task<int> DeleteAsync(int ID)
        {
            return await dao.DeleteAsync(ID);
        }
        /// <summary>
        /// Reads the row for ID, changes its key in memory to newId, and inserts that object as a
        /// new row, so the source row stays as it was; the result is whatever Insert returns.
        /// </summary>
        public int Copy(int ID, int newId)
        {
            var model = dao.Single(ID);
            model.ID = newId;
            return dao.Insert(model);
        }
        public async Task<int> CopyAsync(int ID, int newId)
        {
            var model = await dao.SingleAsync(ID);
            model.ID = newId;
            return await dao.InsertAsync(model);
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        //get
        public Boolean GetExistQuery(string query)
        {
            // No parameters are passed, so the query text must be complete on its own; Any returns
            // true once one row is found and false for an empty result.
            var model = dao.Query(query, null);
            return model.Any();
        }
        public async Task<Boolean> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query, null);
            return model.Any();
        }
       
    }
}
