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
using System.Threading.Tasks;

namespace Calratec.Framework.Application.Services
{
    /// <summary>
    /// ArticleService 业务逻辑层
    /// </summary>
    public class ArticleService
    {
        /// <summary>
        /// ArticleDao
        /// </summary>
        private static readonly ArticleDao dao = new ArticleDao();

        /// <summary>
        /// 根据Id获得实体
        /// </summary>
        /// <param name="Id">主键ID</param>
        /// <returns>返回Model</returns>
        public Article Single(string Id)
        {
            return dao.Single(Id);
        }

        /// <summary>
        /// 根据Id获得实体
        /// </summary>
        /// <param name="Id">主键ID</param>
        /// <returns>返回Model</returns>
        public async Task<Article> SingleAsync(string Id)
        {
            return await dao.SingleAsync(Id);
        }

        /// <summary>
        /// 根据Id获得实体
        /// 使用：var model = new ArticleService().Singles(" Where Id='ab29171f51e24344d1f64f23da9165db'");
        /// 使用：var model = new ArticleService().Singles("select * from [dbo].[Article] Where Id=@Id", new { Id = 'ab29171f51e24344d1f64f23da9165db' });
        /// 说明：括号里面写SQL语句如果有SQL参数 SELECT column FROM [dbo].[Article] WHERE column =@column，则第2个参数，写成匿名对象
        /// 匿名对象的属性名字必须和SQL参数的名字一样，一模一样，有多少个SQL参数，就写多少个属性
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <param name="parameters">SQL匿名参数</param>
        /// <returns>返回Model</returns>
        public Article Singles(string query, object parameters = null)
        {
            return dao.Singles(query, parameters);
        }

        /// <summary>
        /// 获得所有实体
        /// </summary>
        /// <returns>返回List</returns>
        public string GetAll()
        {
            // TableDataMaster wraps the rows in aaData with iTotalRecords and
            // iTotalDisplayRecords, the shape a table widget reads directly from the returned JSON
            // string.
            TableDataMaster<Article> t = new TableDataMaster<Article>();
            IEnumerable<Article> models = dao.GetAll();
            // The sequence is materialized once into a list here; the count on the next line walks
            // the same sequence again, so if the dao ever returns a lazy query it would run twice.
            t.aaData = models.ToList();
            // Both counters get the same value because the whole result set is returned
            // unfiltered, so the total and the displayed total always match; an empty table gives
            // 0 for both and an empty aaData list.
            t.iTotalDisplayRecords = t.iTotalRecords = models.Count();
            // Dates are written as local wall-clock text without a zone or fraction, for example
            // 2019-03-05 14:07:09, so milliseconds are dropped and the client cannot tell the
            // offset.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            // The converter is passed per call, so this format applies only to this output and not
            // to any global serializer settings.
            return JsonConvert.SerializeObject(t, new JsonConverter[] { timeConverter });
        }

        /// <summary>
        /// 获得所有实体
        /// </summary>
        /// <returns>返回List</returns>
        public async Task<string> GetAllAsync()
        {
            TableDataMaster<Article> t = new TableDataMaster<Article>();
            IEnumerable<Article> models = await dao.GetAllAsync();
            t.aaData = models.ToList();
            // Same rule as the synchronous version: both totals equal the full row count because
            // no filter or paging is applied before serializing.
            t.iTotalDisplayRecords = t.iTotalRecords = models.Count();
            // Same fixed date format as GetAll, so both paths must change together to keep client
            // parsing consistent.
            var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return JsonConvert.SerializeObject(t, new JsonConverter[] { timeConverter });
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        /// <param name="predicate">查询条件</param>
        /// <param name="pageNumber">页数</param>
        /// <param name="itemsPerPage">每页显示多少条</param>
        /// <param name="sortingProperty">按指定的字段排序</param>
        /// <param name="ascending">排序条件</param>
        /// <returns></returns>
        public Task<IEnumerable<Article>> GetAllPagedAsync(Func<Article, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
        {
            // This overload sorts by a property name given as text, while the next one takes key
            // selectors; the predicate is a compiled delegate, not an expression.
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        /// <param name="predicate">查询条件</param>
        /// <param name="pageNumber">页数</param>
        /// <param name="itemsPerPage">每页显示多少条</param>
        /// <param name="ascending">排序条件</param>
        /// <param name="sortingExpression">排序字段的表达式</param>
        /// <returns></returns>
        public Task<IEnumerable<Article>> GetAllPagedAsync(Func<Article, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Article, object>[] sortingExpression)
        {
            return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
        }

        /// <summary>
        /// 数据集合总数
        /// </summary>
        /// <returns>返回集合数量</returns>
        public int Count()
        {
            return dao.Count();
        }

        /// <summary>
        /// 数据集合总数
        /// </summary>
        /// <returns>返回集合数量</returns>
        public async Task<int> CountAsync()
        {
            return await dao.CountAsync();
        }

        /// <summary>
        /// 根据SQL条件获得实体 
        /// 使用：var models = new ArticleService().Query(" Where Id='ab29171f51e24344d1f64f23da9165db'");
        /// 使用：var models = new ArticleService().Query("select * from [dbo].[Article] Where Id=@Id", new { Id = 'ab29171f51e24344d1f64f23da9165db' });
        /// 说明：括号里面写SQL语句如果有SQL参数 SELECT column FROM [dbo].[Article] WHERE column =@column，则第2个参数，写成匿名对象
        /// 匿名对象的属性名字必须和SQL参数的名字一样，一模一样，有多少个SQL参数，就写多少个属性
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <param name="parameters">SQL匿名参数</param>
        /// <returns>IEnumerable<Article>实体集合</returns>
        public IEnumerable<Article> Query(string query, object parameters = null)
        {
            return dao.Query(query, parameters);
        }

        /// <summary>
        /// 调用分页存储过程查询结果
        /// </summary>
        /// <param name="query">返回字段和查询条件</param>
        /// <param name="pages">每页记录数及当前页，格式:每页记录数，当前页数</param>
        /// <param name="order">排序条件，传排序条件，默认主键排序</param>
        /// <param name="count">总记录数</param>
        /// <param name="parameters">query中的名称参数对象</param>
        /// <returns></returns>
        public IEnumerable<Article> QueryPage(string query, string pages, string order, out int count, object parameters = null)
        {
            // count is filled by the dao as an out value alongside the page, so callers get the
            // total and the page in one call.
            return dao.QueryPage(query, pages, order, out count, parameters);
        }

        /// <summary>
        /// 根据SQL条件获得实体 
        /// 使用：var models = await new ArticleService().QueryAsync(" Where Id='ab29171f51e24344d1f64f23da9165db'");
        /// 使用：var models = await new ArticleService().QueryAsync("select * from [dbo].[Article] Where Id=@Id", new { Id = 'ab29171f51e24344d1f64f23da9165db' });
        /// 说明：括号里面写SQL语句如果有SQL参数 SELECT column FROM [dbo].[Article] WHERE column =@column，则第2个参数，写成匿名对象
        /// 匿名对象的属性名字必须和SQL参数的名字一样，一模一样，有多少个SQL参数，就写多少个属性
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <param name="parameters">SQL匿名参数</param>
        /// <returns>IEnumerable<Article>实体集合</returns>
        public async Task<IEnumerable<Article>> QueryAsync(string query, object parameters = null)
        {
            return await dao.QueryAsync(query, parameters);
        }

        /// <summary>
        /// 插入，更新，执行SQL 
        /// 使用：var rows = new ArticleService().Execute("Insert into Article(列1,列2,列3) VALUES ('a','b',100)");
        /// 使用：var rows = new ArticleService().Execute("UPDATE Article SET 列1='a' WHERE 列2='b'");
        /// 使用：var rows = new ArticleService().Execute("DELETE from [dbo].[Article] Where Id=@Id", new { Id = 'ab29171f51e24344d1f64f23da9165db' });
        /// 说明：括号里面写SQL语句如果有SQL参数 SELECT column FROM [dbo].[Article] WHERE column =@column，则第2个参数，写成匿名对象
        /// 匿名对象的属性名字必须和SQL参数的名字一样，一模一样，有多少个SQL参数，就写多少个属性
        /// 如果语句有Rows asrows 返回的 就是影响的行数，类似DataTable.Rows.Count
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <param name="parameters">SQL匿名参数</param>
        /// <returns>int值</returns>
        public int Execute(string query, object parameters = null)
        {
            return dao.Execute(query, parameters);
        }

        /// <summary>
        /// 插入，更新，执行SQL 
        /// 使用：var rows = new ArticleService().ExecuteAsync("Insert into Article(列1,列2,列3) VALUES ('a','b',100)");
        /// 使用：var rows = new ArticleService().ExecuteAsync("UPDATE Article SET 列1='a' WHERE 列2='b'");
        /// 使用：var rows = new ArticleService().ExecuteAsync("DELETE from [dbo].[Article] Where Id=@Id", new { Id = 'ab29171f51e24344d1f64f23da9165db' });
        /// 说明：括号里面写SQL语句如果有SQL参数 SELECT column FROM [dbo].[Article] WHERE column =@column，则第2个参数，写成匿名对象
        /// 匿名对象的属性名字必须和SQL参数的名字一样，一模一样，有多少个SQL参数，就写多少个属性
        /// 如果语句有Rows asrows 返回的 就是影响的行数，类似DataTable.Rows.Count
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <param name="parameters">SQL匿名参数</param>
        /// <returns>int值</returns>
        public async Task<int> ExecuteAsync(string query, object parameters = null)
        {
            return await dao.ExecuteAsync(query, parameters);
        }

        /// <summary>
        /// 保存新实体
        /// </summary>
        /// <param name="entity">Article实体</param>
        /// <returns>主键Id</returns>
        public int Insert(Article entity)
        {
            return dao.Insert(entity);
        }

        /// <summary>
        /// 保存新实体
        /// </summary>
        /// <param name="entity">Article实体</param>
        /// <returns>主键Id</returns>
        public async Task<int> InsertAsync(Article entity)
        {
            return await dao.InsertAsync(entity);
        }

        /// <summary>
        /// 新增数据，返回主键值
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>主键值</returns>
        public int InsertAndGetId(Article entity)
        {
            return dao.InsertAndGetId(entity);
        }

        /// <summary>
        /// 新增数据，返回主键值
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>主键值</returns>
        public async Task<int> InsertAndGetIdAsync(Article entity)
        {
            return await dao.InsertAndGetIdAsync(entity);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities">IEnumerable集合中存储Article</param>
        /// <returns>影响行数</returns>
        public int BatchAdd(IEnumerable<Article> entities)
        {
            return dao.BatchAdd(entities);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="entities">IEnumerable集合中存储Article</param>
        /// <returns>影响行数</returns>
        public async Task<int> BatchAddAsync(IEnumerable<Article> entities)
        {
            return await dao.BatchAddAsync(entities);
        }

        /// <summary>
        /// 保存修改实体
        /// </summary>
        /// <param name="entity">Article实体</param>
        /// <returns>修改数量</returns>
        public int Update(Article entity)
        {
            return dao.Update(entity);
        }

        /// <summary>
        /// 保存修改实体
        /// </summary>
        /// <param name="entity">Article实体</param>
        /// <returns>修改数量</returns>
        public async Task<int> UpdateAsync(Article entity)
        {
            return await dao.UpdateAsync(entity);
        }

        /// <summary>
        /// 根据ID删除对像
        /// </summary>
        /// <param name="Id">主键Id</param>
        /// <returns>删除数量</returns>
        public int Delete(string Id)
        {
            return dao.Delete(Id);
        }

        /// <summary>
        /// 根据ID删除对像
        /// </summary>
        /// <param name="Id">主键Id</param>
        /// <returns>删除数量</returns>
        public async Task<int> DeleteAsync(string Id)
        {
            return await dao.DeleteAsync(Id);
        }

        /// <summary>
        /// 复制实体，以新的Id保存
        /// </summary>
        /// <param name="Id">主键Id</param>
        /// <param name="newId">传入新的Id</param>
        public int Copy(string Id, string newId)
        {
            // The source row is read first; nothing here checks the result, so a missing Id leaves
            // model null and the next line throws a NullReferenceException before any insert
            // happens.
            var model = dao.Single(Id);
            // Only the key is replaced; every other field is inserted as read, and the same object
            // instance returned by the dao is mutated.
            model.Id = newId;
            // Returns whatever dao.Insert returns, not newId; if newId is already used the insert
            // fails as the dao and database decide.
            return dao.Insert(model);
        }

        /// <summary>
        /// 复制实体，以新的Id保存
        /// </summary>
        /// <param name="Id">主键Id</param>
        /// <param name="newId">传入新的Id</param>
        public async Task<int> CopyAsync(string Id, string newId)
        {
            // Same order as Copy: read, replace the key, then insert, so a failed read never
            // writes a row.
            var model = await dao.SingleAsync(Id);
            model.Id = newId;
            return await dao.InsertAsync(model);
        }

        /// <summary>
        /// 根据SQL语句删除记录
        /// 使用：int rows = new ArticleService().DeleteWhere(" WHERE Uid = 1");
        /// 使用：int rows5 = new ArticleService().DeleteWhere(" WHERE Uid =@Uid;;", new { Uid = 1 });
        /// 说明：括号里面写SQL语句如果有SQL参数 WHERE column =@column，则第2个参数，写成匿名对象
        /// 匿名对象的属性名字必须和SQL参数的名字一样，一模一样，有多少个SQL参数，就写多少个属性
        /// </summary>
        /// <param name="query">where条件（sql语句）</param>
        /// <param name="parameters">匿名条件</param>
        /// <returns>删除数量</returns>
        public int DeleteWhere(string query, object parameters = null)
        {
            return dao.DeleteWhere(query, parameters);
        }

        /// <summary>
        /// 根据SQL条件 判断是否存在记录
        /// 使用：bool IsExist = new ArticleService().GetExistQuery(" Where Id='ab29171f51e24344d1f64f23da9165db' and Name = 'aaa'");
        /// 说明：括号里面写SQL条件
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <returns>是否存在</returns>
        public bool GetExistQuery(string query)
        {
            // The full matching rows are loaded just to test for one, so a broad condition pulls
            // the whole result before Any answers; no parameters are passed, so the condition text
            // must be complete on its own.
            var model = dao.Query(query, null);
            return model.Any();
        }

        /// <summary>
        /// 根据SQL条件 判断是否存在记录
        /// 使用：bool IsExist = await new ArticleService().GetExistQueryAsync(" Where Id='ab29171f51e24344d1f64f23da9165db' and Name = 'aaa'");
        /// 说明：括号里面写SQL条件
        /// </summary>
        /// <param name="query">SQL条件</param>
        /// <returns>是否存在</returns>
        public async Task<bool> GetExistQueryAsync(string query)
        {
            // Same as GetExistQuery: all matching rows are fetched and then checked for at least
            // one.
            var model = await dao.QueryAsync(query, null);
            return model.Any();
        }

        /// <summary>
        /// 更新是否启用
        /// </summary>
        /// <param name="Id">Id值</param>
        /// <returns>受影响的行数</returns>
        public int UpdateIsShow(string Id)
        {
            return dao.UpdateIsShow(Id);
        }

        /// <summary>
        /// 批量排序更新排序值
        /// </summary>
        /// <param name="parameters">排序参数</param>
        /// <returns>受影响的行数</returns>
        public int UpdateOrders(object parameters = null)
        {
            return dao.UpdateOrders(parameters);
        }

        /// <summary>
        /// 查询数据生成Excel数据集
        /// </summary>
        /// <param name="query">返回字段和查询条件</param>
        /// <param name="parameters">query中的名称参数对象</param>
        /// <returns>数据表</returns>
        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable(query, parameters);
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="t">Dto</param>
        /// <param name="userId">userId</param>
        /// <param name="query">查询条件</param>
        /// <param name="parameters">SQL参数</param>
        public string ExcelData(ArticleExcelDto t, string userId, string query, object parameters = null)
        {
            // Returns the string produced by the dao for the export; userId is passed through
            // unchanged.
            return dao.ExcelData(t, userId, query, parameters);
        }

    }
}
