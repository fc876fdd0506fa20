using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
namespace Calratec.Framework.Application.Services
{
    public class ClassifyService
    { 
         /// <summary>
         /// One data-access object is shared by every instance of this service through a static
         /// field, so it must not hold per-request state.
         /// </summary>
         private static readonly ClassifyDao dao=new ClassifyDao();
          #region 查询  

        #region 查询单个
          /// <summary>
          /// ID查询单个
          /// </summary>
          /// <param name="Id"></param>
          /// <returns></returns>
        public Classify Single(string Id)
        {
           return  dao.Single(Id);
        }
        /// <summary>
        /// ID查询单个-异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<Classify> SingleAsync(string Id)
        {
           
           return await dao.SingleAsync(Id);
        }
        /// <summary>
        /// 查询单个
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public Classify Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        } 
  
        #endregion

        #region 查询列表

        /// <summary>
        /// 查询所有内容-普通返回字符串
        /// </summary>
        /// <returns></returns>
        public string GetAll()
        {
           TableDataMaster<Classify> model=new TableDataMaster<Classify>();
           IEnumerable<Classify> l = dao.GetAll(); 
            model.aaData= l.ToList();
           // Both totals get the full row count because this list is neither filtered nor paged,
           // so the table reports as many records displayed as exist.
           model.iTotalDisplayRecords = model.iTotalRecords = l.Count();
           // Dates are written as text like 2024-03-05 14:07:09 rather than the serializer's
           // default ISO form, so the table shows them without client-side formatting.
           return JsonConvert.SerializeObject(model, new IsoDateTimeConverter
            {
               DateTimeFormat = "yyyy-MM-dd HH:mm:ss"
            });
        }
        /// <summary>
        /// 查询所有内容-普通返回字符串-异步
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetAllAsync()
        {
            TableDataMaster<Classify> model = new TableDataMaster<Classify>();
            IEnumerable<Classify> l = await dao.GetAllAsync();
            model.aaData = l.ToList();
            model.iTotalDisplayRecords = model.iTotalRecords = l.Count();
            return JsonConvert.SerializeObject(model, new IsoDateTimeConverter
            {
                DateTimeFormat = "yyyy-MM-dd HH:mm:ss"
            });
        }
        /// <summary>
        /// 按排序字符串字段查询分页数据库查询条件-异步
        /// </summary>
        /// <param name="pageNumber">第几页</param>
        /// <param name="itemsPerPage">每页多少条</param>
        /// <param name="sortingProperty">排序属性</param>
        /// <param name="ascending">True is ascending, false is descending.</param>
        /// <returns></returns>
        public Task<IEnumerable<Classify>> GetAllPagedAsync(Func<Classify, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            // Paging, filtering and sorting are all done by the data-access layer; this method
            // passes the arguments through and does not validate them.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }
        /// <summary>
        /// 按排序属性功能查询数据库分页。
        /// </summary>
        /// <param name="pageNumber">第几页</param>
        /// <param name="itemsPerPage">每页多少条</param>
        /// <param name="ascending">默认升序</param> 
        /// <param name="sortingExpression">排序表达式</param>
        /// <returns></returns>
        public  Task<IEnumerable<Classify>> GetAllPagedAsync(Func<Classify, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Classify, object>[] sortingExpression)
        {
            // When no sorting expressions are given, the ordering is left to the data-access
            // layer.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression); 
        }
         /// <summary>
        /// 查询全部数据 
        /// </summary>
        /// <returns></returns>
        public int Count()
        { 
           return dao.Count(); 
        }
        /// <summary>
        /// 查询全部数据 -异步
        /// </summary>
        /// <returns></returns>
        public async Task<int> CountAsync()
        {
           return await dao.CountAsync();
        }
         /// <summary>
        /// 查询
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public IEnumerable<Classify> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// 查询分页
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="pages">分页</param>
        /// <param name="order">排序</param>
        /// <param name="count">总数量</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public IEnumerable<Classify> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // count receives the total number of matching rows, not just the rows on the returned
            // page.
            return dao.QueryPage(query, pages, order, out count, parameters);
        }



        /// <summary>
        /// 查询-异步
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public async Task<IEnumerable<Classify>> QueryAsync(string query, object parameters = null)
        {
           return await dao.QueryAsync(query, parameters);
        }
         /// <summary>
        /// 同步-增删改
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int Execute(string query, object parameters = null)
        {
            // This runs any insert, update or delete statement as given and returns the number of
            // affected rows.
            return dao.Execute(query, parameters);
        }
        /// <summary>
        /// 异步-增删改
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync(query, parameters);
        }
        #endregion
        #endregion
          #region 添加
        #region 插入Insert
        /// <summary> 
        /// 插入数据，返回自增字段/影响的条数
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(Classify entity)
        {
            // Depending on the table, the result is either the new auto-increment key or the
            // number of affected rows, so callers must not assume which one.
            return dao.Insert(entity);
        }
        /// <summary> 
        /// 插入数据，返回自增字段/影响的条数-异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<int> InsertAsync(Classify entity)
        {
            return await dao.InsertAsync(entity);
        }
        /// <summary>
        /// 插入数据，返回插入后新的自增字段
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertAndGetId(Classify entity)
        {
            // Use this instead of Insert when the caller needs the generated key of the new row.
            return dao.InsertAndGetId(entity);
        }
        /// <summary> 
        /// 插入数据，返回插入后新的自增字段-异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<int> InsertAndGetIdAsync(Classify entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        #endregion

        #region 批量添加
        /// <summary>
        /// 批量插入，返回影响的条数
        /// </summary>
        /// <param name="entities"></param>
        public int BatchAdd(IEnumerable<Classify> entities)
        {
            // The result is the number of rows inserted, which may be less than the number of
            // entities passed in.
            return dao.BatchAdd(entities);
        }
        /// <summary> 
        /// 批量插入，返回影响的条数-异步
        /// </summary>
        /// <param name="entities"></param>
        public async Task<int> BatchAddAsync(IEnumerable<Classify> entities)
        {
            return await dao.BatchAddAsync(entities);
        }
        #endregion
        #endregion

        #region 修改

        #region 更新-Update
        /// <summary>
        /// 更新数据，返回更新的条数
        /// </summary>
        /// <param name="entity"></param>
        public int Update(Classify entity)
        {
            return dao.Update(entity);
        }
        /// <summary>
        /// 更新数据，返回更新的条数-异步
        /// </summary>
        /// <param name="entity"></param>
        public async Task<int> UpdateAsync(Classify entity)
        {
            return await dao.UpdateAsync(entity);
        }

        #endregion
        #endregion

        #region 删除

        #region 根据主键删除

        #region 删除
        /// <summary>
        /// 主键-删除
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(string Id)
        {
            // A result of zero means no row had that key.
            return dao.Delete(Id);
        }
        /// <summary>
        /// 主键-删除-异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<int> DeleteAsync(string Id)
        {
            return await dao.DeleteAsync(Id);
        }

        #endregion

        #region 复制
        /// <summary>
        /// 复制1行Id已经存在的,新增1行数据
        /// </summary>
        /// <param name="Id">本行Id</param>
        /// <param name="newId">新Id</param>
        /// <returns></returns>
        public int Copy(string Id, string newId)
        {
            // The copy is the fetched row itself with only its key replaced, so every other
            // column, including display and order values, is inserted unchanged.
            Classify model = dao.Single(Id);
            // newId must not already exist; the insert that follows does not check for it.
            model.Id = newId;
            // This returns the insert's result, not the key of the new row.
            return dao.Insert(model);

        }/// <summary>
         /// 复制1行Id已经存在的,新增1行数据-异步
         /// </summary>
         /// <param name="Id">本行Id</param>
         /// <param name="newId">新Id</param>
         /// <returns></returns>
        public async Task<int> CopyAsync(string Id, string newId)
        {
            // This follows the same rule as Copy: only the key changes and all other fields are
            // inserted as read.
            Classify model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);

        }
        #endregion
        #endregion

        #region 按条件删除

        /// <summary>
        /// 按查询条件删除-普通
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            // The query supplies the condition for which rows are deleted.
            return dao.DeleteWhere(query, parameters);
        }

        #endregion

        #endregion

        #region 其他

        #region 是否存在Query
        /// <summary>
        /// 同步-是否存在
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <returns></returns>
        public bool GetExistQuery(string query)
        {
            // Existence is decided by running the caller's full SQL and checking for any returned
            // row, so the statement must select from this entity's table.
            IEnumerable<Classify> model = dao.Query(query);
            // An empty result gives false, and one or more rows give true.
            if (model.Any())
                return true;
            return false;
        }

        /// <summary>
        /// 异步-是否存在
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <returns></returns>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            // This works like GetExistQuery, but reads the rows without blocking the calling
            // thread.
            IEnumerable<Classify> model = await dao.QueryAsync(query);
            if (model.Any())
                return true;
            return false;
        }
        #endregion

        #region 是否始终显示||NULL

        /// <summary>
        /// 是否始终显示(如果值为0则显示1,为0则显示0)
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int UpdateIsShow(string Id)
        {
            // The display flag is flipped between 0 and 1 for the given row, so calling this twice
            // restores the original value.
            return dao.UpdateIsShow(Id);
        }


        /// <summary>
        /// 修改排序的方法
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int UpdateOrders(object parameters = null)
        {
            // The content of parameters is defined by the data-access layer, and this method only
            // forwards it.
            return dao.UpdateOrders(parameters);
        }
        #endregion

        #region  查询DataTable
         
        /// <summary>
        /// 查询DataTable
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            // Returns the raw rows as a DataTable so they can be written to a spreadsheet.
            return dao.QueryExcelTable(query, parameters);
        }



        /// <summary>
        /// 获取Excel数据表格
        /// </summary>
        /// <param name="t">数据</param>
        /// <param name="userId">登录用户Id</param>
        /// <param name="query">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public string ExcelData(ClassifyExcelDto t, string userId, string query, object parameters = null)
        {
            // The login user id is passed to the data-access layer along with the export settings
            // in t, and the result is returned as a string.
            return dao.ExcelData(t,userId,query,parameters);
        }
        #endregion
        #endregion
    }
}
