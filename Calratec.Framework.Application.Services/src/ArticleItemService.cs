/*
 * Gives the application layer access to ArticleItem records through one static ArticleItemDao,
 * with paired sync and async methods. Most members forward their arguments and return the DAO's
 * result untouched. GetAll and GetAllAsync build a TableDataMaster holding every row and its
 * totals, then serialize it to JSON with a fixed date format. Copy duplicates a stored record
 * under a new Id by reading it and inserting it again. Updates hands a whole list to the DAO in a
 * single call. The only shared state is the DAO, so no call depends on another having run first.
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
    public class ArticleItemService
    {
        /// <summary>
        /// Static, so every ArticleItemService instance and every call reach the same DAO object.
        /// </summary>
        private static readonly ArticleItemDao dao = new ArticleItemDao();

        #region 基本
        public ArticleItem Single(string Id)
        {
            return dao.Single(Id);
        }

        public async Task<ArticleItem> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        public ArticleItem Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// Builds the full-table envelope: aaData holds the list, and both totals are set from the
        /// same count.
        /// </summary>
        public string GetAll()
        {
            TableDataMaster<ArticleItem> t = new TableDataMaster<ArticleItem>();
            IEnumerable<ArticleItem> model = dao.GetAll();
            t.aaData = model.ToList();
            // The displayed total equals the overall total because no filter is applied; 40 rows
            // give 40 for both, and an empty table gives 0 for both.
            t.iTotalDisplayRecords = t.iTotalRecords = model.Count();
            // Without this converter, dates would use Json.NET's default ISO form. With it, they
            // use a dash-separated date, a space and hours:minutes:seconds.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeConverter);
        }

        /// <summary>
        /// Produces the same JSON as GetAll, but awaits the DAO read.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            TableDataMaster<ArticleItem> t = new TableDataMaster<ArticleItem>();
            IEnumerable<ArticleItem> model = await dao.GetAllAsync();
            t.aaData = model.ToList();
            t.iTotalDisplayRecords = t.iTotalRecords = model.Count();
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(t, timeConverter);
        }

        /// <summary>
        /// Passes everything to the DAO and returns its task without awaiting it. The predicate
        /// runs as an in-memory delegate, and the sort is chosen by property name.
        /// </summary>
        public Task<IEnumerable<ArticleItem>> GetAllPagedAsync(Func<ArticleItem, Boolean> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// This overload takes one or more key selector delegates for sorting; ascending must be
        /// passed before them because they are a params array.
        /// </summary>
        public Task<IEnumerable<ArticleItem>> GetAllPagedAsync(Func<ArticleItem, Boolean> predicate, int pageNumber, int itemsPerPage, Boolean ascending = true, params Func<ArticleItem, Object>[] sortingExpression)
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

        public IEnumerable<ArticleItem> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// The count out value comes from the DAO. The pages and order strings are handed over
        /// untouched.
        /// </summary>
        public IEnumerable<ArticleItem> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }


        public async Task<IEnumerable<ArticleItem>> QueryAsync(string query, object parameters = null)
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

        public int Insert(ArticleItem entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(ArticleItem entity)
        {
            return await dao.InsertAsync(entity);
        }

        public int InsertAndGetId(ArticleItem entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(ArticleItem entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<ArticleItem> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<ArticleItem> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(ArticleItem entity)
        {
            return dao.Update(entity);
        }
        /// <summary>
        /// Passes the whole list to the DAO in one call; the return is whatever count the DAO
        /// reports, not checked against entities.Count.
        /// </summary>
        public int Updates(List<ArticleItem> entities)
        {
            return dao.Updates(entities);
        }

        public async Task<int> UpdateAsync(ArticleItem entity)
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
        /// The loaded object itself gets newId and is inserted, so all other fields of the source
        /// are carried over. A null result from the lookup makes the Id assignment throw a
        /// NullReferenceException.
        /// </summary>
        public int Copy(string Id, string newId)
        {
            ArticleItem entity = dao.Single(Id);
            entity.Id = newId;
            return dao.Insert(entity);
        }

        /// <summary>
        /// Follows the same read, rename and insert order as Copy, awaiting each DAO step.
        /// </summary>
        public async Task<int> CopyAsync(string Id, string newId)
        {
            ArticleItem model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }

        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        /// <summary>
        /// No parameters are passed, so the query text must be complete on its own. The result is
        /// true for one or more rows and false for none.
        /// </summary>
        public bool GetExistQuery(string query)
        {
            IEnumerable<ArticleItem> model = dao.Query(query, null);
            return model.Any();
        }

        public async Task<bool> GetExistQueryAsync(string query)
        {
            IEnumerable<ArticleItem> model = await dao.QueryAsync(query, null);
            return model.Any();
        }

        #endregion

        #region 扩展
        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }
        /// <summary>
        /// Takes only a parameters object; the DAO holds the statement that decides which rows
        /// change.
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
        /// Forwards the DTO, user id, query and parameters to the DAO and returns its string
        /// unchanged.
        /// </summary>
        public string ExcelData(ArticleItemExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }
        #endregion
    }
}
