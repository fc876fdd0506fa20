/*
 * Exposes a service for `Operate` records that hands every call to one static `OperateDao`, shared
 * by all instances. Lookups, counts, paging, SQL execution and inserts, updates and deletes come
 * in sync and async pairs that return the DAO's results unchanged. `GetAll` and `Query` (and their
 * async forms) wrap the rows in a `TableDataMaster` with both totals set to the row count. They
 * then serialize it to JSON with a fixed date format. `Copy` and `GetExistQuery` combine two DAO
 * steps: read then re-insert, and query then test for any row.
 */
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities.Model;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;
using Newtonsoft.Json.Converters;

namespace Calratec.Framework.Application.Services
{
    /// <summary>
    /// Instances keep no state of their own, since every member goes through the static DAO, so any
    /// number of instances behave the same.
    /// </summary>
    public class OperateService
    {
        //使用静态变量
        private static readonly OperateDao dao = new OperateDao();

        #region 查询
        /// <summary>
        /// 查询实体对象
        /// </summary>
        public Operate Single(int Id)
        {
            return dao.Single(Id);
        }
        public async Task<Operate> SingleAsync(int Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// 实体对象
        /// </summary>
        public Operate Singles(string query, object parameters = null)
        {
            // The caller's SQL text and parameter object are passed through untouched, so the
            // query must yield a row that maps to `Operate`.
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// 用来获取全部数据，不推荐使用
        /// </summary>
        /// <returns></returns>
        public string GetAll()
        {
            // The JSON envelope carries the rows in `aaData` plus two totals that the client reads
            // as all records and records after filtering.
            var jsonTable = new TableDataMaster<Operate>();

            var list = dao.GetAll();
            // `ToList` copies the rows into the list that gets serialized.
            jsonTable.aaData = list.ToList();
            // No filtering or paging happens here, so both totals get the same value; for example,
            // 25 rows give 25 and 25.
            jsonTable.iTotalDisplayRecords = jsonTable.iTotalRecords = list.Count();

            // Dates are written with a 24-hour clock, to the second, with no fraction or time zone
            // part, instead of the serializer's default ISO form.
            var timeFormat = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(jsonTable, new JsonConverter[] { timeFormat });
        }
        public async Task<string> GetAllAsync()
        {
            var jsonTable = new TableDataMaster<Operate>();

            // The async path builds the same envelope as `GetAll`, only awaiting the DAO read.
            var list = await dao.GetAllAsync();
            jsonTable.aaData = list.ToList();
            jsonTable.iTotalDisplayRecords = jsonTable.iTotalRecords = list.Count();

            var timeFormat = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(jsonTable, new JsonConverter[] { timeFormat });
        }

        /// <summary>
        /// Sorts by a property named in a string; the predicate, page number, page size and
        /// direction reach the DAO unchanged, and the DAO defines how pages are numbered.
        /// </summary>
        public Task<IEnumerable<Operate>> GetAllPagedAsync(System.Func<Operate, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        /// <summary>
        /// Sorts by one or more key selector delegates instead of a property name; `ascending`
        /// comes before the `params` array so the selectors can be listed last.
        /// </summary>
        public Task<IEnumerable<Operate>> GetAllPagedAsync(System.Func<Operate, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params System.Func<Operate, object>[] sortingExpression)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }


        /// <summary>
        /// 计算数量
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return dao.Count();
        }
        public async Task<int> CountAsync()
        {
            return await dao.CountAsync();
        }

        /// <summary>
        /// 使用SQL语句查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public string Query(string query, object parameters = null)
        {
            var jsonTable = new TableDataMaster<Operate>();

            // The rows come from caller-supplied SQL, so the two totals describe whatever that
            // query returned, not the whole table.
            var list = dao.Query(query, parameters);
            jsonTable.aaData = list.ToList();
            jsonTable.iTotalDisplayRecords = jsonTable.iTotalRecords = list.Count();

            var timeFormat = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(jsonTable, new JsonConverter[] { timeFormat });
        }
        public IEnumerable<Operate> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // `count` is filled by the DAO; `pages` and `order` are strings whose format the DAO
            // decides.
            return dao.QueryPage(query, pages, order, out count, parameters);
        }
        /// <summary>
        /// 使用SQL语句查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public async Task<string> QueryAsync(string query, object parameters = null)
        {
            var jsonTable = new TableDataMaster<Operate>();

            var list = await dao.QueryAsync(query, parameters);
            jsonTable.aaData = list.ToList();
            jsonTable.iTotalDisplayRecords = jsonTable.iTotalRecords = list.Count();

            var timeFormat = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(jsonTable, new JsonConverter[] { timeFormat });
        }
        #endregion

        #region 执行
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public int Execute(string query, object parameters = null)
        {
            // Returns the DAO's integer result for the statement, which the caller reads.
            return dao.Execute(query, parameters);
        }
        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync(query, parameters);
        }
        #endregion

        #region 增删改
        /// <summary>
        /// 添加实体对象
        /// </summary>
        public int Insert(Operate entity)
        {
            return dao.Insert(entity);
        }
        public async Task<int> InsertAsync(Operate entity)
        {
            return await dao.InsertAsync(entity);
        }

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertAndGetId(Operate entity)
        {
            // Unlike `Insert`, the result is the DAO's returned identifier rather than its plain
            // insert result.
            return dao.InsertAndGetId(entity);
        }
        public async Task<int> InsertAndGetIdAsync(Operate entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int BatchAdd(IEnumerable<Operate> entities)
        {
            // The whole sequence goes to the DAO in one call, and the DAO's integer result is
            // returned.
            return dao.BatchAdd(entities);
        }
        public async Task<int> BatchAddAsync(IEnumerable<Operate> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        /// <summary>
        /// 更新实体对象
        /// </summary>
        public int Update(Operate entity)
        {
            return dao.Update(entity);
        }

        public async Task<int> UpdateAsync(Operate entity)
        {
            return await dao.UpdateAsync(entity);
        }

        /// <summary>
        /// 删除实体对象
        /// </summary>
        public int Delete(int Id)
        {
             return dao.Delete(Id);
        }
        public async Task<int> DeleteAsync(int Id)
        {
             return await dao.DeleteAsync(Id);
        }
        #endregion

        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="newId"></param>
        /// <returns></returns>
        public int Copy(int Id, int newId)
        {
            // `Copy` works on the loaded object itself: the row read for `Id` becomes the row to
            // insert.
            var model = dao.Single(Id);
            // The key is overwritten before inserting, so the new row carries `newId` while every
            // other field matches the source.
            model.Id = newId;
            // The return value is the result of `dao.Insert`, not `newId`.
            return dao.Insert(model);
        }
        /// <summary>
        /// 复制数据-异步
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="newId"></param>
        /// <returns></returns>
        public async Task<int> CopyAsync(int Id, int newId)
        {
            // Same read, rekey and insert sequence as `Copy`, with both DAO calls awaited in
            // order.
            var model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }
        /// <summary>
        /// 条件删除数据
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            // The condition text and parameters go to the DAO as given, and its integer result is
            // returned.
            return dao.DeleteWhere(query, parameters);
        }

        #region 扩展
        /// <summary>
        /// 判断重复的code
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public bool GetExistQuery(string query)
        {
            // No parameter object is passed, so any values must already be part of the query text;
            // the query must return rows that map to `Operate`.
            var model = dao.Query(query);
            // Returns true as soon as at least one row comes back, false for an empty result.
            return model.Any();
        }
        /// <summary>
        /// 判断重复的code
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            var model = await dao.QueryAsync(query);
            // Same test as `GetExistQuery`, after awaiting the query.
            return model.Any();
        }

        #endregion

    }


}
