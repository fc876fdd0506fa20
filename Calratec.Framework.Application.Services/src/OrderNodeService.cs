/*
 * Exposes order node persistence by forwarding each call to one static OrderNodeDao, so the
 * service keeps no state of its own. Most members come in sync and async pairs that return the dao
 * result unchanged. GetAll and GetAllAsync instead wrap the rows in a TableDataMaster envelope and
 * serialize it to JSON with a fixed date format. Copy and CopyAsync chain a keyed read and an
 * insert to duplicate a row under a new key. Query strings and parameter objects are passed
 * through as given, so their form is whatever the dao accepts.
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
    /// Any number of instances can be created, and all of them work through the same dao field.
    /// </summary>
    public class OrderNodeService
    {
        /// <summary>
        /// Static and created once when the type is first used, so every instance and every thread
        /// share this one dao, along with any state the dao keeps.
        /// </summary>
        private static readonly OrderNodeDao dao = new OrderNodeDao();

        public Calratec.Framework.Domain.Entities.Model.OrderNode Single(string Id)
        {
            return dao.Single(Id);
        }
        public async Task<Calratec.Framework.Domain.Entities.Model.OrderNode> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }
        /// <summary>
        /// Unlike Single, the row is picked by a caller-written query and its parameters rather
        /// than by key.
        /// </summary>
        public Calratec.Framework.Domain.Entities.Model.OrderNode Singles(string query, object parameters = null)
        {
            return dao.Singles( query,  parameters);
        }
        public string  GetAll()
        {
            // The envelope carries the rows in aaData and the counts in iTotalRecords and
            // iTotalDisplayRecords.
            var t = new TableDataMaster<Calratec.Framework.Domain.Entities.Model.OrderNode>();
            var q = dao.GetAll();
            t.aaData = q.ToList();
            // Both totals are set to the number of rows returned because no filter is applied
            // here; for example, 3 rows give 3 items in aaData and 3 in each total.
            t.iTotalDisplayRecords = t.iTotalRecords = q.Count() ;
            // Dates are written as year-month-day and then 24-hour time to the second, instead of
            // the serializer's default ISO form with a T separator.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return  JsonConvert.SerializeObject(t, timeConverter);
        }
        public async Task<string> GetAllAsync()
        {
            var t = new TableDataMaster<Calratec.Framework.Domain.Entities.Model.OrderNode>();
            // Builds the same envelope as GetAll, but the rows are awaited from the dao first.
            var q = await dao.GetAllAsync();
            t.aaData = q.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = q.Count() ;
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return  JsonConvert.SerializeObject(t,timeConverter);
        }
        /// <summary>
        /// Sorts by a property named in a string. The dao task is returned without awaiting, so any
        /// exception surfaces when the caller awaits it.
        /// </summary>
        public Task<System.Collections.Generic.IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode>> GetAllPagedAsync(Func<Calratec.Framework.Domain.Entities.Model.OrderNode, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber,itemsPerPage, sortingProperty,ascending);
        }
        /// <summary>
        /// Sorts by one or more key selectors instead of a property name. Because ascending comes
        /// before the params array, callers that pass selectors must give ascending explicitly or
        /// use named arguments.
        /// </summary>
        public Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode>> GetAllPagedAsync(Func<Calratec.Framework.Domain.Entities.Model.OrderNode, bool> predicate, int pageNumber, int itemsPerPage,bool ascending = true ,params Func<Calratec.Framework.Domain.Entities.Model.OrderNode, object>[] sortingExpression)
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
        public IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        /// <summary>
        /// count is filled by the dao through the out parameter; pages and order are handed over as
        /// strings in whatever form the dao reads.
        /// </summary>
        public IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode> QueryPage(string query, string pages, string order, out int count,  object parameters = null)
        {
            return dao.QueryPage(query ,pages,order,out count,parameters );
        }
        public async Task<IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode>> QueryAsync(string query, object parameters = null)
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
        public int Insert(Calratec.Framework.Domain.Entities.Model.OrderNode entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(Calratec.Framework.Domain.Entities.Model.OrderNode entity)
        {
            return await dao.InsertAsync(entity);
        }
        public int InsertAndGetId(Calratec.Framework.Domain.Entities.Model.OrderNode entity)
        {
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(Calratec.Framework.Domain.Entities.Model.OrderNode entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        public int BatchAdd(IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode> entities)
        {
             return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<Calratec.Framework.Domain.Entities.Model.OrderNode> entities)
        {
             return await dao.BatchAddAsync(entities);
        }
        public int Update(Calratec.Framework.Domain.Entities.Model.OrderNode entity)
        {
             return dao.Update(entity);
        }
        public async Task<int> UpdateAsync(Calratec.Framework.Domain.Entities.Model.OrderNode entity)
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
            // Loads the source row by key. If the dao returns null for a missing key, the next
            // line throws NullReferenceException.
            var model = dao.Single(Id);
            // Only the key changes, so every other field of the inserted row matches the source;
            // the method returns what the insert returns.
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
        /// Returns true when the query yields at least one row. No parameters can be passed, so any
        /// values must already be in the query text.
        /// </summary>
        public bool GetExistQuery(string query)
        {
            return dao.Query(query).Any();
        }
        public async Task<bool> GetExistQueryAsync(string query)
        {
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
        public string ExcelData(Calratec.Framework.Domain.Entities.Model.Dto.OrderNodeExcelDto t, string userId, string query, object parameters = null)
        {
             return dao.ExcelData(t, userId, query, parameters);
        }
    }
}
