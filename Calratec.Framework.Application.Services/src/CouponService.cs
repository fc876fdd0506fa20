/*
 * Serves coupon records to callers as a thin layer over one data-access object. Most methods
 * forward their arguments to the matching CouponDao method and return its result as is, in paired
 * blocking and awaitable forms. Only GetAll and GetAllAsync do more, building a serialized table
 * envelope. Copy and CopyAsync re-insert a loaded record under a new key. GetExistQuery and its
 * async form reduce a query result to true or false.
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
    public class CouponService
    {
        /// <summary>
        /// One static CouponDao is shared by every CouponService instance and every thread, so
        /// whatever state that object holds is common to all callers.
        /// </summary>
        private static readonly CouponDao dao = new CouponDao();


        public Coupon Single(string Id)
        {
            return dao.Single(Id);
        }
        public async Task<Coupon> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// Takes query text plus an optional parameter object instead of a key, and returns the one
        /// Coupon the DAO picks from the result.
        /// </summary>
        public Coupon Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }
        /// <summary>
        /// Wraps all coupons in a TableDataMaster: aaData gets the rows, and both total fields get
        /// the same count since no filter is applied, so 40 rows give 40 in each. The converter
        /// writes DateTime values as year-month-day with dashes, then hours on a 24-hour clock,
        /// minutes and seconds, without fractions or a zone.
        /// </summary>
        public string GetAll()
        {
            var model = new TableDataMaster<Coupon>();
            IEnumerable<Coupon> rsList = dao.GetAll();
            model.aaData = rsList.ToList<Calratec.Framework.Domain.Entities.Model.Coupon>();
            model.iTotalDisplayRecords = model.iTotalRecords = rsList.Count<Calratec.Framework.Domain.Entities.Model.Coupon>();
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(model, iso);
        }
        /// <summary>
        /// Builds the same envelope and date format as GetAll after awaiting the DAO fetch.
        /// </summary>
        public async Task<string> GetAllAsync()
        {
            var model = new TableDataMaster<Coupon>();
            IEnumerable<Coupon> rsList = await dao.GetAllAsync();
            model.aaData = rsList.ToList<Calratec.Framework.Domain.Entities.Model.Coupon>();
            model.iTotalDisplayRecords = model.iTotalRecords = rsList.Count<Calratec.Framework.Domain.Entities.Model.Coupon>();
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(model, iso);
        }
        /// <summary>
        /// Passes the DAO task through without awaiting it. Sorting here is by a property name
        /// given as a string; the overload below sorts by delegate key selectors, with ascending
        /// placed before them because params must come last.
        /// </summary>
        public Task<IEnumerable<Coupon>> GetAllPagedAsync(Func<Coupon, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        public Task<IEnumerable<Coupon>> GetAllPagedAsync(Func<Coupon, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Coupon, object>[] sortingExpression)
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

        public IEnumerable<Coupon> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }
        /// <summary>
        /// The total row count comes back through the out parameter, filled by the DAO; pages and
        /// order reach the DAO as given.
        /// </summary>
        public IEnumerable<Coupon> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
        public async Task<IEnumerable<Coupon>> QueryAsync(string query, object parameters = null)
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

        public int Insert(Coupon entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(Coupon entity)
        {
            return await dao.InsertAsync(entity);
        }
        public int InsertAndGetId(Coupon entity)
        {
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(Coupon entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<Coupon> entities)
        {
            return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<Coupon> entities)
        {
            return await dao.BatchAddAsync(entities);
        }


        public int Update(Coupon entity)
        {
            return dao.Update(entity);
        }
        public async Task<int> UpdateAsync(Coupon entity)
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
        /// Loads the coupon, sets only its Id to newId and inserts the same object, so all other
        /// fields are copied. The original row is not changed because nothing is updated. The
        /// method returns Insert's result.
        /// </summary>
        public int Copy(string Id, string newId)
        {
            var model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }
        /// <summary>
        /// Changes Id only after the awaited read completes, so the insert sees the loaded data.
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
        /// Passes null as parameters, so the query text must be complete on its own. Any(t =&gt;
        /// true) stops at the first row it finds, and an empty result gives false.
        /// </summary>
        public bool GetExistQuery(string query)
        {

            IEnumerable<Coupon> list = dao.Query(query, null);
            return list.Any(t => true);

        }
        /// <summary>
        /// Awaitable form of GetExistQuery, with the same parameterless query.
        /// </summary>
        public async Task<bool> GetExistQueryAsync(string query)
        {

            IEnumerable<Coupon> list = await dao.QueryAsync(query, null);
            return list.Any(t => true);

        }

        /// <summary>
        /// Only the key is forwarded; how the show flag changes is decided in the DAO.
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
        /// Returns an untyped DataTable instead of Coupon objects, so its columns follow the query.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }
        /// <summary>
        /// Hands the export DTO, userId, query and parameters to the DAO and returns its string
        /// unchanged.
        /// </summary>
        public string ExcelData(Domain.Entities.Model.Dto.CouponExcelDto t, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(t, userId, query, parameters);
        }

    }
}
