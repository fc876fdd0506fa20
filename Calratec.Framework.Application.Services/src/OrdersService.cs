/*
 * Exposes order persistence by forwarding each call to one static OrdersDao, so the service holds
 * no state of its own. Most members are sync and async pairs that return the dao result as is.
 * GetAll and GetAllAsync package every row into a TableDataMaster envelope and serialize it to
 * JSON with a fixed date format. Copy and CopyAsync read a row by key and insert it again under a
 * new key. Query text and parameter objects go to the dao untouched, so their expected form is set
 * there.
 */
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Newtonsoft.Json;
using System.Data;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using Calratec.Framework.Domain.Repositories;
using Newtonsoft.Json.Converters;
namespace Calratec.Framework.Application.Services
{
    /// <summary>
    /// Instances carry nothing but access to the shared dao, so creating several costs nothing
    /// extra.
    /// </summary>
    public class OrdersService
    {
        /// <summary>
        /// Initialized once when the type is first used and shared by all instances and threads,
        /// together with any state the dao itself holds.
        /// </summary>
        private static readonly OrdersDao dao = new OrdersDao();

        public Calratec.Framework.Domain.Entities.Model.Orders Single(string Id)
        {
            return dao.Single(Id);
        }
        public async Task<Calratec.Framework.Domain.Entities.Model.Orders> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }
        /// <summary>
        /// Returns a single row chosen by a query and its parameters, rather than by key as in
        /// Single.
        /// </summary>
        public Calratec.Framework.Domain.Entities.Model.Orders Singles(string query, object parameters = null)
        {
            return dao.Singles( query,  parameters);
        }
        public string  GetAll()
        {
            // The envelope puts the rows in aaData and the totals in iTotalRecords and
            // iTotalDisplayRecords.
            var t = new TableDataMaster<Calratec.Framework.Domain.Entities.Model.Orders>();
            var q = dao.GetAll();
            t.aaData = q.ToList();
            // No filtering happens here, so both totals equal the number of rows; 5 rows, for
            // instance, yield 5 in each total and 5 items in aaData.
            t.iTotalDisplayRecords = t.iTotalRecords = q.Count() ;
            // Formats DateTime values as year-month-day and then 24-hour time with seconds,
            // replacing the serializer's default ISO layout with its T separator.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return  JsonConvert.SerializeObject(t, timeConverter);
        }
        public async Task<string> GetAllAsync()
        {
            var t = new TableDataMaster<Calratec.Framework.Domain.Entities.Model.Orders>();
            // Builds the same envelope as GetAll, once the dao's rows have been awaited.
            var q = await dao.GetAllAsync();
            t.aaData = q.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = q.Count() ;
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return  JsonConvert.SerializeObject(t,timeConverter);
        }
        /// <summary>
        /// Sorting is by a property given as a string. The dao task is passed straight back, so
        /// errors appear only when the caller awaits it.
        /// </summary>
        public Task<System.Collections.Generic.IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders>> GetAllPagedAsync(Func<Calratec.Framework.Domain.Entities.Model.Orders, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber,itemsPerPage, sortingProperty,ascending);
        }
        /// <summary>
        /// Sorts with key selector delegates instead of a property name. Since ascending precedes
        /// the params array, callers supplying selectors must state ascending or name the
        /// arguments.
        /// </summary>
        public Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders>> GetAllPagedAsync(Func<Calratec.Framework.Domain.Entities.Model.Orders, bool> predicate, int pageNumber, int itemsPerPage,bool ascending = true ,params Func<Calratec.Framework.Domain.Entities.Model.Orders, object>[] sortingExpression)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber,itemsPerPage,ascending ,sortingExpression);
        }
        public int Count()
        {
            return dao.Count();
        }
        public async Task<int> CountAsync()
        {
            return await dao.CountAsync();
        }
        public IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        /// <summary>
        /// Calls the dao's Querys, a member separate from Query, with the same query and
        /// parameters.
        /// </summary>
        public IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders> Querys(string query, object parameters = null)
        {
            return dao.Querys(query, parameters);
        }
        /// <summary>
        /// The dao writes the count through the out parameter; pages and order are plain strings
        /// interpreted by the dao.
        /// </summary>
        public IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders> QueryPage(string query, string pages, string order, out int count,  object parameters = null)
        {
            return dao.QueryPage(query ,pages,order,out count,parameters );
        }
        public async Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders>> QueryAsync(string query, object parameters = null)
        {
            return await dao.QueryAsync(query, parameters);
        }
        public int Execute(string query, object parameters = null)
        {
            return dao.Execute( query,  parameters);
        }
        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync( query,  parameters);
        }
        public int Insert(Calratec.Framework.Domain.Entities.Model.Orders entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(Calratec.Framework.Domain.Entities.Model.Orders entity)
        {
            return await dao.InsertAsync(entity);
        }
        public int InsertAndGetId(Calratec.Framework.Domain.Entities.Model.Orders entity)
        {
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(Calratec.Framework.Domain.Entities.Model.Orders entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        public int BatchAdd(IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders> entities)
        {
             return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<Calratec.Framework.Domain.Entities.Model.Orders> entities)
        {
             return await dao.BatchAddAsync(entities);
        }
        public int Update(Calratec.Framework.Domain.Entities.Model.Orders entity)
        {
             return dao.Update(entity);
        }
        public async Task<int> UpdateAsync(Calratec.Framework.Domain.Entities.Model.Orders entity)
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
            // Fetches the source order by key. A null result for a missing key makes the following
            // assignment throw NullReferenceException.
            var model = dao.Single(Id);
            // Only the key is replaced, so the inserted row repeats every other field of the
            // source; the return value is the insert's.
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
           return dao.DeleteWhere(query,parameters );
        }
        /// <summary>
        /// Returns true if the query returns any row. It takes no parameter object, so values must
        /// be embedded in the query text.
        /// </summary>
        public bool GetExistQuery(string query)
        {
            return dao.Query(query).Any();
        }
        public async Task<bool> GetExistQueryAsync(string query)
        {
            // Awaits the full query result before checking whether it holds any row.
            var model =  await dao.QueryAsync(query);
            return model.Any() ;
        }
        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }
        /// <summary>
        /// 批量更新排序
        /// </summary>
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }
        /// <summary>
        /// 获取excel数据表
        /// </summary>
        public System.Data.DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }
        /// <summary>
        /// 生成Excel文件，并返回下载路径
        /// </summary>
        public string ExcelData(Calratec.Framework.Domain.Entities.Model.Dto.OrdersExcelDto t, string userId, string query, object parameters = null)
        {
             return dao.ExcelData(t, userId, query, parameters);
        }
    }
}
