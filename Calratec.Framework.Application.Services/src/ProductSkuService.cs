/*
 * Gives the application layer access to ProductSku records through one ProductSkuDao held in a
 * static field, so every ProductSkuService instance uses the same DAO. Most methods forward their
 * arguments and return the DAO result unchanged. GetAll and GetAllAsync wrap the rows in a
 * TableDataMaster and return JSON, and Copy reads a record and inserts it under a new id. Beyond
 * the shared CRUD surface there are list updates, display and ordering updates, and Excel-oriented
 * queries that return a DataTable or a string.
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
using System.Data;

namespace Calratec.Framework.Application.Services
{
    public class ProductSkuService
    {
        /// <summary>
        /// Static readonly, so it is created once on first use of the type and shared by every
        /// instance and thread using this service.
        /// </summary>
        private static readonly ProductSkuDao dao = new ProductSkuDao();
        public ProductSku Single(string Id)
        {
            return dao.Single(Id);
        }
        public async Task<ProductSku> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }
        public ProductSku Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }
        public ProductSkuDto SinglesMultiple(string query, object parameters = null)
        {
            // Returns a ProductSkuDto rather than the ProductSku entity that Singles returns for
            // the same kind of query.
            return dao.SinglesMultiple(query, parameters);
        }


        public string GetAll()
        {
            // aaData receives every row, and the total and display counts are both set to the row
            // count, so 5 rows give 5 and 5.
            var table = new TableDataMaster<ProductSku>();
            var rows = dao.GetAll().ToList();
            table.aaData = rows;
            table.iTotalDisplayRecords = table.iTotalRecords = rows.Count();
            // Dates are serialized as year-month-day and 24-hour time with seconds instead of the
            // default ISO form.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(table, timeConverter);
        }
        public async Task<string> GetAllAsync()
        {
            // Produces the same envelope and JSON as GetAll after awaiting the DAO.
            var table = new TableDataMaster<ProductSku>();
            var rows = await dao.GetAllAsync();
            table.aaData = rows.ToList();
            table.iTotalDisplayRecords = table.iTotalRecords = rows.Count();
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(table, timeConverter);
        }
        /// <summary>
        /// Sorting is by property name here, and the DAO's task is returned without awaiting.
        /// </summary>
        public Task<IEnumerable<ProductSku>> GetAllPagedAsync(Func<ProductSku, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        /// <summary>
        /// This overload sorts by zero or more key selectors passed through params.
        /// </summary>
        public Task<IEnumerable<ProductSku>> GetAllPagedAsync(Func<ProductSku, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ProductSku, object>[] sortingExpression)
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
        public IEnumerable<ProductSku> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        public IEnumerable<ProductSku> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // The out count comes from the DAO and is returned to the caller unchanged with the
            // rows.
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
        public async Task<IEnumerable<ProductSku>> QueryAsync(string query, object parameters = null)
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
        public int Insert(ProductSku entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(ProductSku entity)
        {
            return await dao.InsertAsync(entity);
        }
        public int InsertAndGetId(ProductSku entity)
        {
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(ProductSku entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        public int BatchAdd(IEnumerable<ProductSku> entities)
        {
            return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<ProductSku> entities)
        {
            return await dao.BatchAddAsync(entities);
        }
        public int Update(ProductSku entity)
        {
            return dao.Update(entity);
        }

        /// <summary>
        /// There are two list-based updates, Update(List) and Updates, and they reach different DAO
        /// methods. This layer adds nothing to either, so the choice between them rests on the DAO.
        /// </summary>
        public int Update(List<ProductSku> entities)
        {
            return dao.Update(entities);
        }
        public int Updates(List<ProductSku> entities)
        {
            return dao.Updates(entities);
        }


        public async Task<int> UpdateAsync(ProductSku entity)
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
            // The loaded object's Id is overwritten with newId and the object is passed to Insert.
            // This method never updates the row read under Id.
            ProductSku model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }
        public async Task<int> CopyAsync(string Id, string newId)
        {
            ProductSku model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }
        public bool GetExistQuery(string query)
        {
            // No parameters can be supplied, so any values must be written into the query. Any
            // returns false for an empty result and stops after the first row.
            return dao.Query(query).Any();
        }
        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            return model.Any();
        }
        public int UpdateIsShow(string Id)
        {
            // Takes only the record id, so the value written is decided by the DAO, not the
            // caller.
            return dao.UpdateIsShow(Id);
        }
        public int UpdateOrders(object parameters = null)
        {
            // All input comes through the parameters object, which defaults to null.
            return dao.UpdateOrders(parameters);
        }
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            // Returns a DataTable instead of entities, so the columns follow the query rather than
            // ProductSku.
            return dao.QueryExcelTable(query, parameters);
        }
        public string ExcelData(ProductSkuExcelDto t, string userId, string query, object parameters = null)
        {
            // Forwards the Excel dto, the user id and the query with its parameters, and returns
            // the DAO's string result unchanged.
            return dao.ExcelData(t, userId, query, parameters);
        }
    }
}
