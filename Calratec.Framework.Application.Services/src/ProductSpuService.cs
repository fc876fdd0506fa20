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
	/// 产品SPU:服务类
	/// </summary>
	public class ProductSpuService
	{
		/// <summary>
		/// One DAO instance is shared by every ProductSpuService and every thread, so any state the
		/// DAO keeps is shared across requests too.
		/// </summary>
		readonly static ProductSpuDao dao = new ProductSpuDao();
		
		#region Get方法

		/// <summary>
		/// 获得一条数据实体
		/// </summary>
		/// <param name="parameters">sql列和值</param>
		public Calratec.Framework.Domain.Entities.Model.Dto.ProductSpuDto SingleLeft(object parameters = null)
		{
			return dao.SingleLeft(parameters);
		}
		/// <summary>
		/// 获得一条数据实体
		/// </summary>
		/// <param name="id">主Id</param>
		public ProductSpu Single(string Id)
		{
			return dao.Single(Id);
		}

		/// <summary>
		/// 获得一条数据实体Async
		/// </summary>
		/// <param name="id">主Key</param>
		public async Task<ProductSpu> SingleAsync(string Id)
		{
			return await dao.SingleAsync(Id);
		}

		/// <summary>
		/// 获得第一条数据实体
		/// </summary>
		public ProductSpu Singles(string query, object parameters = null)
		{
			return dao.Singles(query, parameters);
		}
		
		/// <summary>
		/// 获取ProductSpu表的所有数据
		/// </summary>
		public string GetAll()
		{
			// Builds the envelope a data table expects: the rows plus total and displayed counts,
			// both equal because nothing is filtered here.
			TableDataMaster<ProductSpu> tdm = new TableDataMaster<ProductSpu>();
			// Every row of the table is loaded into memory, so the response grows with the table
			// and the method does no paging.
			var rows = dao.GetAll();
			// The result is materialized once into aaData; the count below enumerates rows again,
			// which may repeat work if the DAO returns a deferred sequence.
			tdm.aaData = rows.ToList();
			tdm.iTotalDisplayRecords = tdm.iTotalRecords = rows.Count();
			// Dates are written as "yyyy-MM-dd HH:mm:ss" with no offset or zone, e.g. 2020-03-05
			// 14:07:09, so readers must assume the server's local time.
			IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
			timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
			return JsonConvert.SerializeObject(tdm, timeFormat);
		}
		/// <summary>
		/// 获取ProductSpu表的所有数据Async
		/// </summary>
		public async Task<string> GetAllAsync()
		{
			TableDataMaster<ProductSpu> tdm = new TableDataMaster<ProductSpu>();
			// Same envelope and date format as GetAll; only the load is awaited.
			var rows = await dao.GetAllAsync();
			tdm.aaData = rows.ToList();
			tdm.iTotalDisplayRecords = tdm.iTotalRecords = rows.Count();
			IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
			timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
			return JsonConvert.SerializeObject(tdm, timeFormat);
		}
		/// <summary>
		/// 获取ProductSpu分页数据Async
		/// </summary>
		public Task<IEnumerable<ProductSpu>> GetAllPagedAsync(Func<ProductSpu, bool> predicate, int pageNumber, int itemsPerPage, string sortingProperty, bool ascending = true)
		{
			// Returns the DAO task directly without awaiting it, so exceptions surface when the
			// caller awaits. The predicate is a Func, not an expression, so the DAO can only
			// filter it in memory.
			return dao.GetAllPagedAsync(predicate,pageNumber, itemsPerPage, sortingProperty ,ascending);
		}

		/// <summary>
		/// 获取ProductSpu分页数据Async
		/// </summary>
		public Task<IEnumerable<ProductSpu>> GetAllPagedAsync(Func<ProductSpu, bool> predicate, int pageNumber, int itemsPerPage, bool ascending = true, params Func<ProductSpu, object>[] sortingExpression)
		{
			// Overload that sorts by one or more key selectors instead of a property name;
			// ascending applies to all of them.
			return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
		}
		/// <summary>
		/// 获取ProductSpu表记录数
		/// </summary>
		public int Count()
		{
			return dao.Count();
		}
		/// <summary>
		/// 获取ProductSpu表记录数Async
		/// </summary>
		public async Task<int> CountAsync()
		{
			return await dao.CountAsync();
		}
		/// <summary>
		/// 执行参数化查询
		/// </summary>
		/// <param name="query">参数化SQL</param>
		public IEnumerable<ProductSpu> Query(string query, object parameters = null)
		{
			 return dao.Query(query,parameters);
		}
		/// <summary>
		/// 按分页查询
		/// </summary>
		/// <param name="query">参数化SQL</param>
		/// <param name="pages">判断页数 例子:2,10</param>
		/// <param name="count">返回总记录数</param>
		public IEnumerable<ProductSpu> QueryPage(string query, string pages, string order, out int count,object parameters = null)
		{
			// pages is a "page,size" string such as "2,10" for the second page of ten rows; count
			// receives the total before paging.
			return dao.QueryPage(query, pages, order, out count, parameters);
		}
		/// <summary>
		/// 按分页查询
		/// </summary>
		/// <param name="query">参数化SQL</param>
		/// <param name="pages">判断页数 例子:2,10</param>
		/// <param name="count">返回总记录数</param>
		public IEnumerable<Calratec.Framework.Domain.Entities.Model.Dto.ProductSpuDto> QueryPages(string query, string pages, string order, out int count,object parameters = null)
		{
			// Same paging as QueryPage but maps rows to ProductSpuDto, the shape SingleLeft also
			// returns.
			return dao.QueryPages(query, pages, order, out count, parameters);
		}
		/// <summary>
		/// 执行参数化查询Async
		/// </summary>
		/// <param name="query">参数化SQL</param>
		public async Task<IEnumerable<ProductSpu>> QueryAsync(string query, object parameters = null)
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
		public int Insert(ProductSpu entity)
		{
			return dao.Insert(entity);
		}
		/// <summary>
		/// 添加一条数据实体
		/// </summary>
		public async Task<int> InsertAsync(ProductSpu entity)
		{
			return await dao.InsertAsync(entity);
		}
		/// <summary>
		/// 添加一条数据实体并返回Id
		/// </summary>
		public int InsertAndGetId(ProductSpu entity)
		{
			return dao.InsertAndGetId(entity);
		}
		/// <summary>
		/// 添加一条数据实体并返回IdAsync
		/// </summary>
		public async Task<int> InsertAndGetIdAsync(ProductSpu entity)
		{
			return await dao.InsertAndGetIdAsync(entity);
		}
		/// <summary>
		/// 批量添加
		/// </summary>
		public int BatchAdd(IEnumerable<ProductSpu> entities)
		{
			return dao.BatchAdd(entities);
		}
		/// <summary>
		/// 批量添加Async
		/// </summary>
		public async Task<int> BatchAddAsync(IEnumerable<ProductSpu> entities)
		{
			return await dao.BatchAddAsync(entities);
		}
		#endregion
		
		#region 修改方法

		/// <summary>
		/// 修改一条数据实体
		/// </summary>
		public int Update(ProductSpu entity)
		{
			return dao.Update(entity);
		}
		/// <summary>
		/// 修改一条数据实体Async
		/// </summary>
		public async Task<int> UpdateAsync(ProductSpu entity)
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
			// If no row has this Id, model may be null and the next line throws instead of
			// returning 0.
			var model = dao.Single(Id);
			// The loaded entity itself is re-keyed and inserted, so every other column is copied
			// unchanged; newId must not already exist.
			model.Id = newId;
			return dao.Insert(model);
		}
		/// <summary>
		/// 复制指定的数据Async
		/// </summary>
		public async Task<int> CopyAsync(string Id, string newId)
		{
			// Same copy as Copy, with both the read and the insert awaited in order.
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
			// Runs the query with no parameters, so any values must already be in the SQL text. It
			// loads all matching rows just to test for one.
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
			// Acts on the single row with this Id; the returned number is the DAO's affected-row
			// count.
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
		public string ExcelData(Calratec.Framework.Domain.Entities.Model.Dto.ProductSpuExcelDto t, string userId, string query, object parameters = null)
		{
			// userId is passed through to the DAO together with the filter query; the returned
			// string comes from the DAO unchanged.
			return dao.ExcelData(t, userId, query, parameters);
		}
		
		#endregion
	}
}
