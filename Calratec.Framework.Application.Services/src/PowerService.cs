/*
 * Gives the application layer access to Power records by forwarding each call to one PowerDao held
 * in a static field, so every PowerService instance uses the same DAO. Most methods hand back the
 * DAO result unchanged. GetAll and GetAllAsync wrap the rows in a TableDataMaster and return JSON.
 * Copy combines a read with an insert, and GetExistQuery turns a query into a yes/no answer. Sync
 * and async methods mirror each other one for one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Calratec.Framework.Domain.Repositories;

namespace Calratec.Framework.Application.Services
{
    public class PowerService
    {
        /// <summary>
        /// Static readonly, so it is created once when the type is first used and is shared by all
        /// instances and all threads calling this service.
        /// </summary>
        private static readonly PowerDao dao = new PowerDao();
        public Power Single(string Id)
        {
            return dao.Single(Id);
        }
        public async Task<Power> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }
        public Power Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }
        public string GetAll()
        {
            // Puts every row into aaData and sets both iTotalRecords and iTotalDisplayRecords to
            // the row count, so 12 rows give 12 for each. No filtering happens here.
            var table = new TableDataMaster<Power>();
            var rows = dao.GetAll().ToList();
            table.aaData = rows;
            table.iTotalDisplayRecords = table.iTotalRecords = rows.Count();
            // Date-time values are written as year-month-day and 24-hour time with seconds,
            // instead of the serializer's default ISO form with a T separator.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(table, timeConverter);
        }
        public async Task<string> GetAllAsync()
        {
            // Builds the same envelope and JSON as GetAll, awaiting the DAO first.
            var table = new TableDataMaster<Power>();
            var rows = await dao.GetAllAsync();
            table.aaData = rows.ToList();
            table.iTotalDisplayRecords = table.iTotalRecords = rows.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(table, timeConverter);
        }
        /// <summary>
        /// The sort key is given as a property name, and the DAO's task is returned directly rather
        /// than awaited here.
        /// </summary>
        public Task<IEnumerable<Power>> GetAllPagedAsync(Func<Power, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        /// <summary>
        /// This overload sorts by key selectors instead of a name. Because sortingExpression is
        /// params, callers may pass none, one or several.
        /// </summary>
        public Task<IEnumerable<Power>> GetAllPagedAsync(Func<Power, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Power, object>[] sortingExpression)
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
        public IEnumerable<Power> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        public IEnumerable<Power> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // count is an out parameter filled by the DAO and passed straight back to the caller
            // along with the rows.
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
        public async Task<IEnumerable<Power>> QueryAsync(string query, object parameters = null)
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
        public int Insert(Power entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(Power entity)
        {
            return await dao.InsertAsync(entity);
        }
        public int InsertAndGetId(Power entity)
        {
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(Power entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        public int BatchAdd(IEnumerable<Power> entities)
        {
            return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<Power> entities)
        {
            return await dao.BatchAddAsync(entities);
        }
        public int Update(Power entity)
        {
            return dao.Update(entity);
        }
        public async Task<int> UpdateAsync(Power entity)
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
            // Loads the source record, gives the loaded object newId, and passes it to Insert.
            // This method never calls Update, so nothing here rewrites the source row.
            Power model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }
        public async Task<int> CopyAsync(string Id, string newId)
        {
            Power model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }
        public bool GetExistQuery(string query)
        {
            // No parameters are passed, so any values must already be in the query text. Any stops
            // at the first row and returns false for an empty result.
            return dao.Query(query).Any();
        }
        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            return model.Any();
        }
        public List<PowerMenuDto> QueryPowerMenu(int roleId, string roleIds)
        {
            // QueryPowerMenu takes a single role id and also a string of role ids. Both are
            // forwarded unchanged.
            return dao.QueryPowerMenu(roleId, roleIds);
        }
        public List<int> QueryPowerRoleMenuId(int roleId)
        {
            return dao.QueryPowerRoleMenuId(roleId);
        }
        public List<Menu> QueryPowerRoleMenu(int roleId)
        {
            return dao.QueryPowerRoleMenu(roleId);
        }
        public int PostPowerSave(PowerRoleDto dto)
        {
            // The whole role-power dto goes to the DAO, and its integer result is returned as is.
            return dao.PostPowerSave(dto);
        }
    }
}
