/*
 * Serves Columns records, keyed by string Id, by handing every call to one static ColumnsDao
 * shared by all instances. Most members are one-line pass-throughs, mostly in sync and async
 * pairs. GetAll packs all rows into a TableDataMaster and serializes it to JSON with a fixed date
 * format. Copy inserts a row again under an Id the caller supplies, and GetExistQuery turns a
 * query into true or false. The last two methods pass a combined DTO, or a list of DTOs, to the
 * dao's insert methods. The service keeps no state of its own, so calls need no set order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    /// <summary>
    /// Holds no instance state, so every instance works through the same static dao and creating
    /// several services adds no data-access objects.
    /// </summary>
    public class ColumnsService
    {
        /// <summary>
        /// Static and readonly: it is created once, when the class is first used, and shared by
        /// every ColumnsService instance.
        /// </summary>
        private static readonly ColumnsDao dao = new ColumnsDao();

        /// <summary>
        /// Keys are strings here, unlike the integer keys of ColumnsConfigService, so Single,
        /// Delete, Copy and UpdateIsShow all take text Ids.
        /// </summary>
        public Columns Single(string Id)
        {
            return dao.Single(Id);
        }

        public async Task<Columns> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        public Columns Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        public string GetAll()
        {
            // All rows go into aaData, and both totals get the same count because nothing is
            // filtered; for example, 5 rows give iTotalRecords = 5 and iTotalDisplayRecords = 5.
            var t = new TableDataMaster<Columns>();
            var data = dao.GetAll();
            t.aaData = data.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = data.Count();
            // The fixed pattern writes DateTime values as year-month-day and 24-hour
            // hour:minute:second, with no 'T', offset or fractional seconds.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(t, new JsonConverter[] { timeConverter });
        }

        public async Task<string> GetAllAsync()
        {
            // Mirrors GetAll with an awaited fetch; a change to the payload or the date format has
            // to be made in both methods.
            var t = new TableDataMaster<Columns>();
            var data = await dao.GetAllAsync();
            t.aaData = data.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = data.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(t, new JsonConverter[] { timeConverter });
        }

        /// <summary>
        /// Hands back the dao's task directly instead of awaiting it. This overload sorts by a
        /// property name given as a string, and the next one sorts by key-selector delegates.
        /// </summary>
        public Task<IEnumerable<Columns>> GetAllPagedAsync(Func<Columns, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        public Task<IEnumerable<Columns>> GetAllPagedAsync(Func<Columns, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Columns, object>[] sortingExpression)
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

        public IEnumerable<Columns> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        /// <summary>
        /// QueryColumn, QueryRole and QueryAccount have the same signature as Query; the method
        /// chosen, not the arguments, decides which dao query runs the text.
        /// </summary>
        public IEnumerable<Columns> QueryColumn(string query, object parameters = null)
        {
            return dao.QueryColumn(query, parameters);
        }

        public IEnumerable<Columns> QueryRole(string query, object parameters = null)
        {
            return dao.QueryRole(query, parameters);
        }

        public IEnumerable<Columns> QueryAccount(string query, object parameters = null)
        {
            return dao.QueryAccount(query, parameters);
        }

        /// <summary>
        /// count is an out parameter that the dao call fills, so its value is whatever total the
        /// dao computes.
        /// </summary>
        public IEnumerable<Columns> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<Columns>> QueryAsync(string query, object parameters = null)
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

        public int Insert(Columns entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(Columns entity)
        {
            return await dao.InsertAsync(entity);
        }

        /// <summary>
        /// 插入 并 返回自增Id
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertAndGetId(Columns entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(Columns entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<Columns> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<Columns> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(Columns entity)
        {
            return dao.Update(entity);
        }

        public async Task<int> UpdateAsync(Columns entity)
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
            // Fetches the row, sets its Id to newId and inserts that same object. The source row
            // in the store stays as it was, and the return value is Insert's result rather than
            // the new key. A null read makes the assignment throw a NullReferenceException.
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
        /// 根据条件查询
        /// </summary>
        /// <param name="query">条件</param>
        /// <returns>存在返回True</returns>
        public bool GetExistQuery(string query)
        {
            // The condition is sent without parameters. Any() gives true for one or more rows and
            // false for an empty result.
            var model = dao.Query(query);
            return model.Any();
        }

        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="query">条件</param>
        /// <returns>存在返回True</returns>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            return model.Any();
        }

        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }

        /// <summary>
        /// parameters reaches the dao unchanged and defaults to null.
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }

        /// <summary>
        /// 插入渲染列导出列表栏
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public int InsertAndConfig(ColumnsAndConfigDto dto)
        {
            // Makes one dao call with the whole DTO and returns that call's integer result
            // unchanged; the DTO is neither checked nor split here.
            return dao.InsertAndConfig(dto);
        }

        /// <summary>
        /// 插入账户表列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertColumnsAccount(List<ColumnsDto> list)
        { 
            // The list is passed on as it is, so only the dao decides how a null or empty list is
            // handled.
            return dao.InsertColumnsAccount(list);   
        }
    }
}
