using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Entities.Model.Dto;

namespace Calratec.Framework.Application.Services
{
    public class ColumnsAccountService
    { 
         /// <summary>
         /// One data-access object is shared by every instance of this service through a static
         /// field, so it must not hold per-request state.
         /// </summary>
         private static readonly ColumnsAccountDao dao=new ColumnsAccountDao();
          #region 查询  

        #region 查询单个
          /// <summary>
          /// ID查询单个
          /// </summary>
          /// <param name="Id"></param>
          /// <returns></returns>
        public ColumnsAccount Single(int Id)
        {
           return  dao.Single(Id);
        }
        /// <summary>
        /// ID查询单个-异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<ColumnsAccount> SingleAsync(int Id)
        {
           
           return await dao.SingleAsync(Id);
        }
        /// <summary>
        /// 查询单个
        /// </summary>
        /// <param name="query">SQL语句</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public ColumnsAccount Singles(string query, object parameters = null)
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
           TableDataMaster<ColumnsAccount> model=new TableDataMaster<ColumnsAccount>();
           IEnumerable<ColumnsAccount> l = dao.GetAll(); 
            model.aaData= l.ToList();
           // Both totals get the full row count because this list is neither filtered nor paged,
           // so the table reports as many records displayed as exist.
           model.iTotalDisplayRecords = model.iTotalRecords = l.Count();
           // Dates are written as text like 2024-03-05 14:07:09 to match the format of the
           // category table output.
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
            TableDataMaster<ColumnsAccount> model = new TableDataMaster<ColumnsAccount>();
            IEnumerable<ColumnsAccount> l = await dao.GetAllAsync();
            model.aaData = l.ToList();
            // Both totals get the full row count, the same as in GetAll.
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
        public Task<IEnumerable<ColumnsAccount>> GetAllPagedAsync(Func<ColumnsAccount, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            // Paging, filtering and sorting are all done by the data-access layer; this method
            // passes the arguments through unchanged.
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
        public  Task<IEnumerable<ColumnsAccount>> GetAllPagedAsync(Func<ColumnsAccount, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ColumnsAccount, object>[] sortingExpression)
        {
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
        public IEnumerable<ColumnsAccount> Query(string query, object parameters = null)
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
        public IEnumerable<ColumnsAccount> QueryPage(string query, string pages, string order, out int count, object parameters = null)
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
        public async Task<IEnumerable<ColumnsAccount>> QueryAsync(string query, object parameters = null)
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
        public int Insert(ColumnsAccount entity)
        {
            // Depending on the table, the result is either the new auto-increment key or the
            // number of affected rows.
            return dao.Insert(entity);
        }
        /// <summary> 
        /// 插入数据，返回自增字段/影响的条数-异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<int> InsertAsync(ColumnsAccount entity)
        {
            return await dao.InsertAsync(entity);
        }
        /// <summary>
        /// 插入数据，返回插入后新的自增字段
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertAndGetId(ColumnsAccount entity)
        {
            // Use this instead of Insert when the caller needs the generated key of the new row.
            return dao.InsertAndGetId(entity);
        }
        /// <summary> 
        /// 插入数据，返回插入后新的自增字段-异步
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public async Task<int> InsertAndGetIdAsync(ColumnsAccount entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }
        #endregion

        #region 批量添加
        /// <summary>
        /// 批量插入，返回影响的条数
        /// </summary>
        /// <param name="entities"></param>
        public int BatchAdd(IEnumerable<ColumnsAccount> entities)
        {
            return dao.BatchAdd(entities);
        }
        /// <summary> 
        /// 批量插入，返回影响的条数-异步
        /// </summary>
        /// <param name="entities"></param>
        public async Task<int> BatchAddAsync(IEnumerable<ColumnsAccount> entities)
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
        public int Update(ColumnsAccount entity)
        {
            return dao.Update(entity);
        }
        /// <summary>
        /// 更新数据，返回更新的条数-异步
        /// </summary>
        /// <param name="entity"></param>
        public async Task<int> UpdateAsync(ColumnsAccount entity)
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
        public int Delete(int Id)
        {
            // A result of zero means no row had that key.
            return dao.Delete(Id);
        }
        /// <summary>
        /// 主键-删除-异步
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<int> DeleteAsync(int Id)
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
        public int Copy(int Id, int newId)
        {
            // The copy is the fetched row itself with only its integer key replaced, so every
            // other field is inserted unchanged.
            ColumnsAccount model = dao.Single(Id);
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
        public async Task<int> CopyAsync(int Id, int newId)
        {
            ColumnsAccount model = await dao.SingleAsync(Id);
            // This follows the same rule as Copy: only the key changes and all other fields are
            // inserted as read.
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
            // row.
            IEnumerable<ColumnsAccount> model = dao.Query(query);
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
            IEnumerable<ColumnsAccount> model = await dao.QueryAsync(query);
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
        public int UpdateIsShow(int Id)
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
        #endregion
    }
}
