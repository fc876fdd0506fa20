/*
 * Serves menu records through a service that mirrors the login log service: each CRUD, query,
 * paging, count and export member, sync or async, forwards to one static MenuDao instance. GetAll
 * and GetAllAsync are the exceptions that build output: they pack all rows into a TableDataMaster
 * and serialise it with a fixed date pattern. Copy duplicates a row under a new Id.
 * InsertAndButton and UpdateAndButton hand a MenuDto together with its listButton collection to
 * the dao in a single call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Calratec.Framework.Domain.Dao;
using Calratec.Framework.Domain.Entities;
using Calratec.Framework.Domain.Entities.Model;
using Calratec.Framework.Domain.Entities.Model.Dto;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace Calratec.Framework.Application.Services
{
	public class MenuService
	{
		/// <summary>
		/// This one static field is shared by every MenuService object, so no instance carries
		/// state of its own.
		/// </summary>
		private static readonly MenuDao dao = new MenuDao();

		/// <summary>
		/// 根据Id获取实体
		/// </summary>
		public Menu Single(int Id)
		{
			return dao.Single(Id);
		}
        public async Task<Menu> SingleAsync(int Id)
		{
			return await dao.SingleAsync(Id);
		}
		/// <summary>
		/// 根据查询条件查询实体
		/// </summary>
		public Menu Singles(string query, object parameters = null)
		{
			return dao.Singles(query, parameters);
		}
		/// <summary>
		/// 查询全部数据包
		/// </summary>
		public string GetAll()
		{
			// aaData receives every row, and iTotalRecords and iTotalDisplayRecords are both set
			// to the same count, since no filter applies.
			TableDataMaster<Menu> entity = new TableDataMaster<Menu>();
			var data = dao.GetAll();
			entity.aaData = data.ToList();
			entity.iTotalDisplayRecords = entity.iTotalRecords = data.Count();
			// The pattern writes dates as four-digit year, month, day, then 24-hour time to the
			// second, with no offset.
			IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			return JsonConvert.SerializeObject(entity, dateTimeConverter);
		}

		/// <summary>
		/// 查询全部异步数据包
		/// </summary>
		public async Task<string> GetAllAsync()
		{
			// Async version of GetAll; the awaited dao result is wrapped and serialised the same
			// way.
			TableDataMaster<Menu> entity = new TableDataMaster<Menu>();
			var data = await dao.GetAllAsync();
			entity.aaData = data.ToList();
			entity.iTotalDisplayRecords = entity.iTotalRecords = data.Count();
			IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			return JsonConvert.SerializeObject(entity, dateTimeConverter);
		}

		/// <summary>
		/// 查询全部异步分页数据
		/// </summary>
		public Task<IEnumerable<Menu>> GetAllPagedAsync(Func<Menu, Boolean> predicate, Int32 pageNumber, Int32 itemsPerPage, String sortingProperty, Boolean ascending = true)
		{
			// The dao's task is passed back without awaiting, so this method adds no work of its
			// own to the paging.
			return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, sortingProperty, ascending);
		}

		/// <summary>
		/// 查询全部异步分页数据
		/// </summary>
		public Task<IEnumerable<Menu>> GetAllPagedAsync(Func<Menu, Boolean> predicate, Int32 pageNumber, Int32 itemsPerPage, Boolean ascending = true, params Func<Menu, Object>[] sortingExpression)
		{
			// The sorting selectors are forwarded as one array, and the order in which they were
			// given is kept.
			return dao.GetAllPagedAsync(predicate, pageNumber, itemsPerPage, ascending, sortingExpression);
		}

		/// <summary>
		/// 获取数量
		/// </summary>
		public int Count()
		{
			return dao.Count();
		}

		/// <summary>
		/// 获取数量
		/// </summary>
		public async Task<int> CountAsync()
		{
			return await dao.CountAsync();
		}
		public IEnumerable<Menu> Query(string query, object parameters = null)
		{
			   return dao.Query(query, parameters);
		}
        public IEnumerable<Menu> QueryPage(string query,string pages,string order ,out int count, object parameters = null)
		{
			// The out parameter is assigned by the dao and flows straight back to the caller.
			return dao.QueryPage(query, pages,  order, out count, parameters);
		}

		public async Task<IEnumerable<Menu>> QueryAsync(string query, object parameters = null)
		{
			return await dao.QueryAsync(query, parameters);
		}

		/// <summary>
		/// 执行 sql 语句
		/// </summary>
		public int Execute(string query, object parameters = null)
		{
			return dao.Execute(query, parameters);
		}
		/// <summary>
		/// 执行 sql 语句
		/// </summary>
		public async Task<int> ExecuteAsync(string query, object parameters = null)
		{
			return await dao.ExecuteAsync(query, parameters);
		}

		/// <summary>
		/// 新增
		/// </summary>
		public int Insert(Menu entity)
		{
			return dao.Insert(entity);
		}

		/// <summary>
		/// 新增
		/// </summary>
		public async Task<int> InsertAsync(Menu entity)
		{
			return await dao.InsertAsync(entity);
		}

		/// <summary>
		/// 新增并返回ID
		/// </summary>
		public int InsertAndGetId(Menu entity)
		{
			return dao.InsertAndGetId(entity);
		}

		/// <summary>
		/// 新增并返回ID
		/// </summary>
		public async Task<int> InsertAndGetIdAsync(Menu entity)
		{
			return await dao.InsertAndGetIdAsync(entity);
		}

		/// <summary>
		/// 批量新增
		/// </summary>
		public int BatchAdd(IEnumerable<Menu> entities)
		{
			return dao.BatchAdd(entities);
		}

		/// <summary>
		/// 批量新增
		/// </summary>
		public async Task<int> BatchAddAsync(IEnumerable<Menu> entities)
		{
			return await dao.BatchAddAsync(entities);
		}


		/// <summary>
		/// 更新
		/// </summary>
		public int Update(Menu entity)
		{
			return dao.Update(entity);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public async Task<int> UpdateAsync(Menu entity)
		{
			return await dao.UpdateAsync(entity);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public int Delete(int Id)
		{
			return dao.Delete(Id);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public async Task<int> DeleteAsync(int Id)
		{
			return await dao.DeleteAsync(Id);
		}

		/// <summary>
		/// 拷贝数据
		/// </summary>
		public int Copy(int Id, int newId)
		{
			// The fetched Menu is reused: only its Id changes to newId before it is inserted, so
			// all other fields are copied as they were.
			var model = dao.Single(Id);
			model.Id = newId;
			return dao.Insert(model);
		}
		/// <summary>
		/// 拷贝数据
		/// </summary>
		public async Task<int> CopyAsync(int Id, int newId)
		{
			// The read and the insert run one after the other; the insert starts only after the
			// read has finished and Id has been set.
			var model = await dao.SingleAsync(Id);
			model.Id = newId;
			return await dao.InsertAsync(model);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public int DeleteWhere(string query, object parameters = null)
		{
			return dao.DeleteWhere(query, parameters);
		}

		/// <summary>
		/// 查询是否存在
		/// </summary>
		public bool GetExistQuery(string query)
		{
			// The dao runs the query with no parameter object; any returned row makes the answer
			// true.
			var model = dao.Query(query);
			return model.Any();
		}

		public async Task<bool> GetExistQueryAsync(string query)
		{
			var model = await dao.QueryAsync(query);
			return model.Any();
		}

		public int InsertAndButton(MenuDto entity)
		{
		    // The dto is passed along with its own listButton collection, so the menu and its
		    // button list reach the dao together in one call.
		    return dao.InsertAndButton( entity,entity.listButton);
		}

		public int UpdateAndButton(MenuDto entity)
		{
		    // As in InsertAndButton, the dto and its listButton collection go to the dao as
		    // separate arguments of one update call.
		    return dao.UpdateAndButton( entity,entity.listButton);
		}

        public DataTable QueryExcelTable(string query, object parameters = null)
        {
            return dao.QueryExcelTable( query, parameters);
        }

        public string ExcelData(List<MenuDto> list,string userId, string query, object parameters = null)
        {
            return dao.ExcelData(list, userId, query, parameters);
        }
    }
}
