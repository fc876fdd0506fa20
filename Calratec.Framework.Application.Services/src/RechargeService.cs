/*
 * Exposes recharge record operations by forwarding each call to one shared RechargeDao and
 * returning its result unchanged, except in GetAll, GetAllAsync, Copy, CopyAsync and the two
 * existence checks. GetAll and GetAllAsync put every row the DAO returns into a TableDataMaster,
 * set both totals to the row count, and serialise it to JSON with dates written to the second.
 * Copy and CopyAsync read one record, give it a new Id and insert it again. The only state is the
 * static DAO, so calls need no setup and no fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
namespace Calratec.Framework.Application.Services
{
	/// <summary>
	/// 海外充值记录:服务类
	/// </summary>
	public class RechargeService
	{
		/// <summary>
		/// Created once when the type is initialised and shared by every RechargeService instance
		/// and thread, so any state the DAO holds is shared by all callers.
		/// </summary>
		readonly static RechargeDao dao = new RechargeDao();
		
		#region Get方法

		/// <summary>
		/// 获得一条数据实体
		/// </summary>
		/// <param name="id">主Id</param>
		public Recharge Single(string Id)
		{
			return dao.Single(Id);
		}

		/// <summary>
		/// 获得一条数据实体Async
		/// </summary>
		/// <param name="id">主Key</param>
		public async Task<Recharge> SingleAsync(string Id)
		{
			return await dao.SingleAsync(Id);
		}

		/// <summary>
		/// 获得第一条数据实体
		/// </summary>
		public Recharge Singles(string query, object parameters = null)
		{
			return dao.Singles(query, parameters);
		}
		
		/// <summary>
		/// 获取Recharge表的所有数据
		/// </summary>
		public string GetAll()
		{
			// Builds the envelope that GetAll serialises: the row list plus the two totals.
			TableDataMaster<Recharge> tdm = new TableDataMaster<Recharge>();
			var rows = dao.GetAll();
			// The rows are copied into a list so that aaData holds concrete items when serialised;
			// both totals then get the same count because no filter is applied, e.g. 25 rows give
			// 25 items and 25 in each total.
			tdm.aaData = rows.ToList();
			tdm.iTotalDisplayRecords = tdm.iTotalRecords = rows.Count();
			// The HH pattern is a 24-hour clock, so 3:05:09 PM is written as 15:05:09, and
			// fractions of a second and any time zone are left out of the JSON.
			IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
			timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
			return JsonConvert.SerializeObject(tdm, timeFormat);
		}
		/// <summary>
		/// 获取Recharge表的所有数据Async
		/// </summary>
		public async Task<string> GetAllAsync()
		{
			TableDataMaster<Recharge> tdm = new TableDataMaster<Recharge>();
			// Awaiting before building the envelope means the list and the count come from the
			// finished result; the steps after it match GetAll.
			var rows = await dao.GetAllAsync();
			tdm.aaData = rows.ToList();
			tdm.iTotalDisplayRecords = tdm.iTotalRecords = rows.Count();
			IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
			timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
			return JsonConvert.SerializeObject(tdm, timeFormat);
		}
		/// <summary>
		/// 获取Recharge分页数据Async
		/// </summary>
		public Task<IEnumerable<Recharge>> GetAllPagedAsync(Func<Recharge, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
		{
			// Returns the DAO's task without awaiting it, so an exception thrown synchronously by
			// the DAO call is raised here rather than stored in the task.
			return dao.GetAllPagedAsync(predicate,pageNumber, itemsPerPage, sortingProperty ,ascending);
		}

		/// <summary>
		/// 获取Recharge分页数据Async
		/// </summary>
		public Task<IEnumerable<Recharge>> GetAllPagedAsync(Func<Recharge, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<Recharge, object>[] sortingExpression)
		{
			// The params array may hold zero or more sort keys; it is passed on unchanged.
			return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
		}
		/// <summary>
		/// 获取Recharge表记录数
		/// </summary>
		public int Count()
		{
			return dao.Count();
		}
		/// <summary>
		/// 获取Recharge表记录数Async
		/// </summary>
		public async Task<int> CountAsync()
		{
			return await dao.CountAsync();
		}
		/// <summary>
		/// 执行参数化查询
		/// </summary>
		/// <param name="query">参数化SQL</param>
		public IEnumerable<Recharge> Query(string query, object parameters = null)
		{
			 return dao.Query(query,parameters);
		}
		/// <summary>
		/// 按分页查询
		/// </summary>
		/// <param name="query">参数化SQL</param>
		/// <param name="pages">判断页数 例子:2,10</param>
		/// <param name="count">返回总记录数</param>
		public IEnumerable<Recharge> QueryPage(string query, string pages, string order, out int count,object parameters = null)
		{
			// The pages text, such as "2,10", is parsed by the DAO, which also fills count.
			return dao.QueryPage(query, pages, order, out count, parameters);
		}

		/// <summary>
		/// 执行参数化查询Async
		/// </summary>
		/// <param name="query">参数化SQL</param>
		public async Task<IEnumerable<Recharge>> QueryAsync(string query, object parameters = null)
		{
			return await dao.QueryAsync(query,parameters);
		}
		/// <summary>
		/// 执行参数化SQL
		/// </summary>
		/// <param name="query">参数化SQL</param>
		public int Execute(string query, object parameters = null)
		{
			return dao.Execute(query,parameters);
		}
		/// <summary>
		/// 执行参数化SQLAsync
		/// </summary>
		/// <param name="query">参数化SQL</param>
		public async Task<int> ExecuteAsync(string query, object parameters = null)
		{
			return await dao.ExecuteAsync(query,parameters);
		}

		#endregion
		
		#region 添加方法

		/// <summary>
		/// 添加一条数据实体
		/// </summary>
		public int Insert(Recharge entity)
		{
			return dao.Insert(entity);
		}
		/// <summary>
		/// 添加一条数据实体
		/// </summary>
		public async Task<int> InsertAsync(Recharge entity)
		{
			return await dao.InsertAsync(entity);
		}
		/// <summary>
		/// 添加一条数据实体并返回Id
		/// </summary>
		public int InsertAndGetId(Recharge entity)
		{
			// The int returned is the one the DAO reports for the new row.
			return dao.InsertAndGetId(entity);
		}
		/// <summary>
		/// 添加一条数据实体并返回IdAsync
		/// </summary>
		public async Task<int> InsertAndGetIdAsync(Recharge entity)
		{
			return await dao.InsertAndGetIdAsync(entity);
		}
		/// <summary>
		/// 批量添加
		/// </summary>
		public int BatchAdd(IEnumerable<Recharge> entities)
		{
			return dao.BatchAdd(entities);
		}
		/// <summary>
		/// 批量添加Async
		/// </summary>
		public async Task<int> BatchAddAsync(IEnumerable<Recharge> entities)
		{
			return await dao.BatchAddAsync(entities);
		}
		#endregion
		
		#region 修改方法

		/// <summary>
		/// 修改一条数据实体
		/// </summary>
		public int Update(Recharge entity)
		{
			return dao.Update(entity);
		}
		/// <summary>
		/// 修改一条数据实体Async
		/// </summary>
		public async Task<int> UpdateAsync(Recharge entity)
		{
			return await dao.UpdateAsync(entity);
		}
		#endregion
		
		#region 删除方法

		/// <summary>
		/// 移除一条数据实体
		/// </summary>
		public int Delete(string Id)
		{
			return dao.Delete(Id);
		}

		/// <summary>
		/// 移除一条数据实体Async
		/// </summary>
		public async Task<int> DeleteAsync(string Id)
		{
			return await dao.DeleteAsync(Id);
		}
		/// <summary>
		/// 复制指定的数据
		/// </summary>
		public int Copy(string Id, string newId)
		{
			// If this lookup yields null, setting Id below throws NullReferenceException before
			// anything is inserted.
			var model = dao.Single(Id);
			// Only Id is changed on the loaded object, so every other column value is carried over
			// unchanged into the inserted copy.
			model.Id = newId;
			return dao.Insert(model);
		}
		/// <summary>
		/// 复制指定的数据Async
		/// </summary>
		public async Task<int> CopyAsync(string Id, string newId)
		{
			// Same sequence as Copy: load, replace Id, insert; each DAO call is awaited before the
			// next one starts.
			var model = await dao.SingleAsync(Id);
			model.Id = newId;
			return await dao.InsertAsync(model);
		}
		/// <summary>
		/// 按条件删除
		/// </summary>
		/// <param name="query">删除sql语句</param>
		public int DeleteWhere(string query,object parameters = null)
		{
			return dao.DeleteWhere(query,parameters);
		}
		#endregion

		#region 判断

		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="query">查询sql</param>
		public bool GetExistQuery(string query)
		{
			// No parameters are passed, so the query text must be complete on its own; Any returns
			// true as soon as one row exists and false for an empty result.
			var model = dao.Query(query);
			return model.Any();
		}
		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="query">查询sql</param>
		public async Task<bool> GetExistQueryAsync(string query)
		{
			var model = await dao.QueryAsync(query);
			return model.Any();
		}

		#endregion
		
		#region 公共方法

		/// <summary>
		/// 修改字段IsShow
		/// </summary>
		public int UpdateIsShow(string Id)
		{
			// Only the Id is passed; the DAO decides the new IsShow value.
			return dao.UpdateIsShow(Id);
		}
		/// <summary>
		/// 批量更新对象属性排序
		/// </summary>
		public int UpdateOrders(object parameters = null)
		{
			return dao.UpdateOrders(parameters);
		}
		/// <summary>
		/// 查询Excel数据
		/// </summary>
		public System.Data.DataTable QueryExcelTable(string query, object parameters = null)
		{
			return dao.QueryExcelTable(query, parameters);
		}
		/// <summary>
		/// 导出Excel数据
		/// </summary>
		public string ExcelData(Calratec.Framework.Domain.Entities.Model.Dto.RechargeExcelDto t, string userId, string query, object parameters = null)
		{
			// The export DTO, user id and query go to the DAO unchanged, and its string result is
			// returned as is.
			return dao.ExcelData(t, userId, query, parameters);
		}
		
		#endregion
	}
}
