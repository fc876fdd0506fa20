/*
 * Serves Role data by passing almost every call to one RoleDao kept in a static field, so every
 * RoleService uses the same DAO object. Reads, counts, paging, raw queries and writes return the
 * DAO's result as it is. GetAll and GetAllAsync put the whole table into a TableDataMaster and
 * return it as JSON. Copy reads a row and inserts it again under a new key. The Excel region
 * passes export requests straight to the DAO, one returning a DataTable and the other a string.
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
using System.Data;
using Calratec.Framework.Domain.Entities.Model.Dto;


namespace Calratec.Framework.Application.Services
{
    public class RoleService
    {
        /// <summary>
        /// Created once for the class, not for each instance, so callers can make new RoleService
        /// objects freely and still use this one DAO.
        /// </summary>
        private static readonly RoleDao dao = new RoleDao();

        public Role Single(int Id)
        {
            return dao.Single(Id);
        }

        public async Task<Role> SingleAsync(int Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// Takes a free-form query and optional parameters; which single Role is returned is left
        /// to the DAO.
        /// </summary>
        public Role Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// Both totals get the full row count because no filter is applied, so a table of 5 roles
        /// yields iTotalRecords and iTotalDisplayRecords of 5, with all 5 in aaData.
        /// </summary>
        public string GetAll()
        {
            TableDataMaster<Role> TableData = new TableDataMaster<Role>();
            var data = dao.GetAll();
            TableData.aaData = data.ToList();
            TableData.iTotalRecords = TableData.iTotalDisplayRecords = data.Count();
            // Gives every DateTime in the output a year-month-day and 24-hour time format, for
            // example 08:30:00 rather than a 12-hour form.
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(TableData, iso);
        }

        public async Task<string> GetAllAsync()
        {
            TableDataMaster<Role> TableData = new TableDataMaster<Role>();
            var data = await dao.GetAllAsync();
            TableData.aaData = data.ToList();
            TableData.iTotalRecords = TableData.iTotalDisplayRecords = data.Count();
            IsoDateTimeConverter iso = new IsoDateTimeConverter();
            iso.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(TableData, iso);
        }

        /// <summary>
        /// Passes the predicate, page number, page size and a sort property name to the DAO, which
        /// does the work.
        /// </summary>
        public Task<IEnumerable<Role>> GetAllPagedAsync(Func<Role, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// Takes sort keys as delegates; with several given, the DAO receives them all in the order
        /// the caller passed them.
        /// </summary>
        public Task<IEnumerable<Role>> GetAllPagedAsync(Func<Role, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Role, object>[] sortingExpression)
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

        public IEnumerable<Role> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// The page of rows comes back as the result, and the DAO fills count through the out
        /// parameter.
        /// </summary>
        public IEnumerable<Role> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            return dao.QueryPage(query, pages, order, out count, parameters);
        }

        public async Task<IEnumerable<Role>> QueryAsync(string query, object parameters = null)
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

        public int Insert(Role entity)
        {
            return dao.Insert(entity);
        }

        public async Task<int> InsertAsync(Role entity)
        {
            return await dao.InsertAsync(entity);
        }

        public int InsertAndGetId(Role entity)
        {
            return dao.InsertAndGetId(entity);
        }

        public async Task<int> InsertAndGetIdAsync(Role entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        public int BatchAdd(IEnumerable<Role> entities)
        {
            return dao.BatchAdd(entities);
        }

        public async Task<int> BatchAddAsync(IEnumerable<Role> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        public int Update(Role entity)
        {
            return dao.Update(entity);
        }

        public async Task<int> UpdateAsync(Role entity)
        {
            return await dao.UpdateAsync(entity);
        }

        public int Delete(int Id)
        {
            return dao.Delete(Id);
        }

        public async Task<int> DeleteAsync(int Id)
        {
            return await dao.DeleteAsync(Id);
        }

        /// <summary>
        /// Fetches the role by Id, sets its Id to newId on that same object, and inserts it, so a
        /// second row is made and the first is left alone.
        /// </summary>
        public int Copy(int Id, int newId)
        {
            var model = dao.Single(Id);
            model.Id = newId;
            return dao.Insert(model);
        }
        public async Task<int> CopyAsync(int Id, int newId)
        {
            var model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        //get
        public Boolean GetExistQuery(string query)
        {
            // The query runs with null parameters, so it must carry any values in its own text;
            // the method reports only whether at least one row came back.
            var model = dao.Query(query, null);
            return model.Any();
        }
        public async Task<Boolean> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query, null);
            return model.Any();
        }

        #region 导出excel
        /// <summary>
        /// Returns the query result as a DataTable rather than Role objects, with the optional
        /// parameters passed on unchanged.
        /// </summary>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }
        /// <summary>
        /// Passes the export settings in dto, the userId, and the query with its parameters to the
        /// DAO, and returns the DAO's string unchanged.
        /// </summary>
        public string ExcelData(RoleExcelDto dto, string userId, string query, object parameters = null)
        {
            return dao.ExcelData(dto, userId, query, parameters);
        }
        #endregion
    }
}
